/*
 * Sends a P331 request that sets a mark flag (markYn) on the rooms listed in roomIds. Every call
 * uses one lazily created shared instance. The static SetRoomMark sets pId in the caller's
 * parameters and runs DoService. DoService builds the HTTP context from both dictionaries, posts,
 * checks the result code and refreshes UserInfo.SeesionCookies. The body joins the current user's
 * company entry with roomIds from the object dictionary and markYn from the parameters. No
 * response data is kept. Errors are logged and rethrown, except the two other-device login codes.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    public class RoomMarkRequest : BaseRequest
    {
        private static RoomMarkRequest Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the instance once, on the first read of
        /// Instance, even when the first calls come from several threads.
        /// </summary>
        private static readonly System.Lazy<RoomMarkRequest> lazy = new System.Lazy<RoomMarkRequest>(() => new RoomMarkRequest());

        /// <summary>
        /// objDic must be non-null and hold roomIds, because the request body reads that value from
        /// it rather than from paramDic.
        /// </summary>
        public static void SetRoomMark(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            var doService = Instance;
            doService.AddBaseParam(paramDic);
            doService.DoService(paramDic, objDic);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Removing the key first keeps Add from throwing on a duplicate key when pId is
            // already set.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }

            paramDictionary.Add("pId", "P331");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                var response = DoPost<RoomMarkResponse>(httpContext);
                var resultCode = response.resultCode;
                var resultMessage = response.resultMessage;
                // A non-success code becomes a DefaultServiceException, so the cookie refresh
                // below is skipped.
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
                    // Only codes other than the two other-device ones reach this line. For those
                    // two, the catch ends and the method returns normally.
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, ex);
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoService", GetType().Name, ex);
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
            return ProtocolInfo.GetProtocolUrl("P331");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> paramObjDic = new Dictionary<string, object>();
            try
            {
                // FirstOrDefault yields null when no company matches the current bizSeq, compSeq
                // and deptSeq, and that null is sent as companyInfo.
                var company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                paramObjDic["companyInfo"] = company;
                // roomIds is taken from objDictionary as whatever object the caller stored there,
                // while markYn stays a string. A null objDictionary or a missing key throws, and
                // the exception is logged and rethrown.
                paramObjDic["roomIds"] = objDictionary["roomIds"];
                paramObjDic["markYn"] = paramDictionary["markYn"];
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, ex);
                throw ex;
            }

            return paramObjDic;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}
