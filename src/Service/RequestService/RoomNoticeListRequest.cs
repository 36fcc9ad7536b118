/*
 * Fetches a page of room notices with protocol P595 and hands the parsed response back to the
 * caller. SetRoomNoticeList creates a fresh object dictionary and lets DoService post the request.
 * On success, SetRepository stores the response under the "result" key, which SetRoomNoticeList
 * then reads and casts to T. The fields roomId, timeStamp and pageSize come from the caller's
 * string dictionary, which also receives pId.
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
    public class RoomNoticeListRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// T must be a reference type that RoomNoticeListResponse converts to, such as itself. For
        /// any other T the as-cast yields null instead of throwing.
        /// </summary>
        public T SetRoomNoticeList<T>(Dictionary<string, string> paramDic) where T : class // 전달 사항 목록 조회(P595)
        {
            Dictionary<string, object> objDic = new Dictionary<string, object>();
            AddBaseParam(paramDic);
            DoService(paramDic, objDic);
            return objDic["result"] as T;
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            paramDictionary["pId"] = "P595";
        }
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {

            HttpContext context = null;
            try
            {
                context = MakeHttpContext(paramDictionary, objDictionary);
                RoomNoticeListResponse response = DoPost<RoomNoticeListResponse>(context);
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

                // This runs last, after the result-code check and the cookie save, so only a
                // successful response is stored.
                SetRepository(response, paramDictionary, objDictionary);

            }
            catch (DefaultServiceException e)
            {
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
            return ProtocolInfo.GetProtocolUrl("P595");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> reqeustBody = new Dictionary<string, object>();
            try
            {
                // Only roomId is checked up front. timeStamp and pageSize are read with the
                // indexer, so a missing one raises KeyNotFoundException, which the catch logs and
                // rethrows the same way as the explicit check. All three values are sent as the
                // strings given.
                if (!paramDictionary.ContainsKey("roomId"))
                {
                    throw new Exception("필수 정보가 부족합니다.");
                }
                string roomId = paramDictionary["roomId"];
                string timeStamp = paramDictionary["timeStamp"];
                string pageSize = paramDictionary["pageSize"];
                reqeustBody.Add("roomId", roomId);
                reqeustBody.Add("timeStamp", timeStamp);
                reqeustBody.Add("pageSize", pageSize);
            }
            catch (Exception e)
            {
                logger.Error(e);
                throw e;
            }
            return reqeustBody;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            // With a null objDictionary, which DoService allows by default, nothing is stored. A
            // response of another type passes the null check, but the as-cast turns it into null,
            // and that null is still written under "result".
            if (serviceObject != null && objDictionary != null)
            {
                objDictionary["result"] = serviceObject as RoomNoticeListResponse;
            }
        }
    }
}
