/*
 * Sends the P598 request that hides a room notice, identified by the caller's noticeId parameter.
 * SetRoomNoticeDown writes pId into the caller's dictionary and then runs DoService. DoService
 * posts the request, checks the result code, saves the session cookies and disposes the HTTP
 * context. Nothing is returned: failures surface as exceptions, except the two login-other-device
 * result codes, which end the call quietly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using NLog;

namespace CysaRex.Service.RequestService
{
    public class RoomNoticeDownRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The caller's paramDic is changed in place. Afterwards it carries pId, and it must
        /// already hold noticeId or building the body fails.
        /// </summary>
        public void SetRoomNoticeDown(Dictionary<string, string> paramDic) // 전달사항 숨김(P598)
        {
            AddBaseParam(paramDic);
            DoService(paramDic);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            paramDictionary["pId"] = "P598";
        }
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {

            HttpContext context = null;
            try
            {
                context = MakeHttpContext(paramDictionary, objDictionary);
                RoomNoticeDownResponse response = DoPost<RoomNoticeDownResponse>(context);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                // A non-success code is turned into DefaultServiceException so the catch below
                // decides between rethrowing and returning quietly. In that case the session
                // cookies stay as they were.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                // This is reached only on success. The response cookies replace the shared session
                // cookie array held on UserInfo.
                if (context.Cookie != null)
                {
                    UserInfo.SeesionCookies = context.Cookie.Cast<Cookie>().ToArray();
                }

            }
            catch (DefaultServiceException e)
            {
                // For LOGIN_OTHER_DEVICE or LOGIN_OTHER_DEVICE_OLD the exception is neither logged
                // nor rethrown, so the caller sees an ordinary return.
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
                context?.Dispose();
            }
        }
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P598");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> reqeustBody = new Dictionary<string, object>();
            try
            {
                // A missing noticeId throws here, and the catch below logs it before rethrowing.
                // The body has exactly one field.
                if (!paramDictionary.ContainsKey("noticeId"))
                {
                    throw new Exception("필수 정보가 부족합니다.");
                }
                string noticeId = paramDictionary["noticeId"];

                reqeustBody.Add("noticeId", noticeId);
            }
            catch (Exception e)
            {
                logger.Error(e);
                throw e;
            }
            return reqeustBody;
        }

        /// <summary>
        /// Empty, so the hide call hands no response data back to the caller.
        /// </summary>
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}
