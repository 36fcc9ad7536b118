/*
 * Sends a P594 request carrying only roomId and note for a room notice. SetRoomNoticeAdd sets pId
 * in the caller's parameters and runs DoService with no object dictionary. DoService builds the
 * HTTP context, posts, checks the result code and refreshes UserInfo.SeesionCookies. No response
 * data is kept. Errors are logged through NLog and rethrown, except the two other-device login
 * codes, which end the call silently.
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
    public class RoomNoticeAddRequest : BaseRequest
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        public void SetRoomNoticeAdd(Dictionary<string, string> paramDic)
        {
            AddBaseParam(paramDic);
            DoService(paramDic);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // The indexer overwrites any existing pId, so calling again with the same dictionary
            // cannot raise a duplicate-key error.
            paramDictionary["pId"] = "P594";
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                var response = DoPost<RoomNoticeAddResponse>(httpContext);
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
                // Any other failure, including errors thrown while building the context or body,
                // is logged and rethrown.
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
            return ProtocolInfo.GetProtocolUrl("P594");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> paramObjDic = new Dictionary<string, object>();
            try
            {
                // Only roomId is checked. note is read by indexer below, so a missing note throws
                // KeyNotFoundException instead of this exception. An empty note string passes
                // both.
                if (paramDictionary.ContainsKey("roomId") == false)
                {
                    throw new Exception("필수 정보가 부족합니다.");
                }

                string roomId = paramDictionary["roomId"];
                string note = paramDictionary["note"];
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
