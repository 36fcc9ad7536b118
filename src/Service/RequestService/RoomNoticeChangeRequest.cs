/*
 * Sends a P597 request carrying noticeId, roomId and note for a room notice. SetRoomNoticeChange
 * sets pId in the caller's parameters and runs DoService with no object dictionary. DoService
 * builds the HTTP context, posts, checks the result code and refreshes UserInfo.SeesionCookies. No
 * response data is kept. Errors are logged through NLog and rethrown, except the two other-device
 * login codes, which end the call silently.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    public class RoomNoticeChangeRequest : BaseRequest
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        public void SetRoomNoticeChange(Dictionary<string, string> paramDic)
        {
            AddBaseParam(paramDic);
            DoService(paramDic);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // The indexer overwrites any existing pId, so a reused parameter dictionary does not
            // cause a duplicate-key error.
            paramDictionary["pId"] = "P597";
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                var response = DoPost<RoomNoticeChangeResponse>(httpContext);
                var resultCode = response.resultCode;
                var resultMessage = response.resultMessage;
                // A non-success code becomes a DefaultServiceException and skips the cookie
                // refresh.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }
                //upateSessionCookies
                if (httpContext.Cookie != null)
                {
                    // Replaces the whole cookie array in UserInfo with the cookies from this
                    // response.
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
            }
            catch (DefaultServiceException ex)
            {
                //위변조 등의 부정로그인 에러가 아니면 오류패킷을 띄운다.
                if (ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(ex);
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
            finally
            {
                // Disposes the context on success and on failure. The null check covers a failure
                // inside MakeHttpContext.
                httpContext?.Dispose();
            }
        }


        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P597");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> paramObjDic = new Dictionary<string, object>();
            try
            {
                // noticeId and roomId are checked up front, but note is not. A missing note throws
                // KeyNotFoundException at the indexer below instead of this exception. Both kinds
                // are logged and rethrown.
                if (paramDictionary.ContainsKey("noticeId") == false || paramDictionary.ContainsKey("roomId") == false)
                {
                    throw new Exception("필수 정보가 부족합니다.");
                }

                string noticeId = paramDictionary["noticeId"];
                string roomId = paramDictionary["roomId"];
                string note = paramDictionary["note"];
                // The body holds only these three string values. Unlike the company-based
                // requests, it carries no companyInfo.
                paramObjDic.Add("noticeId", noticeId);
                paramObjDic.Add("roomId", roomId);
                paramObjDic.Add("note", note);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }

            return paramObjDic;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}
