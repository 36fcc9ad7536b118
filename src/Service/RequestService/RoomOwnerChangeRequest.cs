/*
 * Asks the server, through protocol P592, to give the room leader role to another employee.
 * SetRoomOwnerChange writes pId into the caller's dictionary and calls DoService without an object
 * dictionary, so the outcome is reported only by returning or throwing. DoService posts the
 * request and turns a non-success code into DefaultServiceException. It then stores the returned
 * cookies on UserInfo, and it disposes the HTTP context in every case.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using NLog;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;


namespace CysaRex.Service.RequestService
{
    public class RoomOwnerChangeRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// paraDic must contain roomId, roomLeaderEmpSeq and roomLeaderEmpName, and it is left
        /// holding pId afterwards.
        /// </summary>
        public void SetRoomOwnerChange(Dictionary<string, string> paraDic) // 방장을 변경할 수 있도록 하는 프로토콜(P592)
        {
            AddBaseParam(paraDic);
            DoService(paraDic);
        }
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            paramDictionary["pId"] = "P592";
        }
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {

            HttpContext context = null;
            try
            {
                context = MakeHttpContext(paramDictionary, objDictionary);
                RoomOwnerChangeResponse response = DoPost<RoomOwnerChangeResponse>(context);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                if (context.Cookie != null)
                {
                    UserInfo.SeesionCookies = context.Cookie.Cast<Cookie>().ToArray();
                }

            }
            catch (DefaultServiceException e)
            {
                // For the two login-other-device codes the call just returns, so the caller sees
                // the same plain return as on success.
                if (e.ResultCode != ERROR.LOGIN_OTHER_DEVICE && e.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(e);
                    throw e;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                throw e;
            }
            finally
            {
                // This runs on success, on a quiet return and on a rethrow alike. The null check
                // covers a failure inside MakeHttpContext, before context has been assigned.
                context?.Dispose();
            }
        }
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P592");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> reqeustBody = new Dictionary<string, object>();
            try
            {
                // Only roomId and roomLeaderEmpSeq are checked. roomLeaderEmpName is read with the
                // indexer, so if it is absent the error is a KeyNotFoundException, not the message
                // thrown here. The catch logs and rethrows both kinds.
                if (!paramDictionary.ContainsKey("roomId") || !paramDictionary.ContainsKey("roomLeaderEmpSeq"))
                {
                    throw new Exception("필수 정보가 부족합니다.");
                }
                string roomId = paramDictionary["roomId"];
                string roomLeaderEmpSeq = paramDictionary["roomLeaderEmpSeq"];
                string roomLeaderEmpName = paramDictionary["roomLeaderEmpName"];
                reqeustBody.Add("roomId", roomId);
                reqeustBody.Add("roomLeaderEmpSeq", roomLeaderEmpSeq);
                reqeustBody.Add("roomLeaderEmpName", roomLeaderEmpName);

            }
            catch (Exception e)
            {
                logger.Error(e);
                throw e;
            }
            return reqeustBody;
        }

        /// <summary>
        /// Empty: DoService never calls it, and no response data is kept.
        /// </summary>
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}
