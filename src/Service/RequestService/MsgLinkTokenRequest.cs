using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// Asks the server for a single sign-on token for a groupware link (linkType, lSeq, urlPath,
    /// langCode, and for a notice its eventType, eventSubType, seq, subSeq); the token comes back
    /// in the caller's object dictionary under "msgLinkTokenResult".
    /// </summary>
    public class MsgLinkTokenRequest : BaseRequest
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// One shared instance serves every call; Lazy creates it on first use and guarantees only
        /// one is built even under concurrent first calls.
        /// </summary>
        private static MsgLinkTokenRequest Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        private static readonly System.Lazy<MsgLinkTokenRequest> lazy = new System.Lazy<MsgLinkTokenRequest>(() => new MsgLinkTokenRequest());

        /// <summary>
        /// True when the server answered with result code "0"; the two session codes the service
        /// lets pass (UC6200, UC6001) give false.
        /// </summary>
        public static bool SetMsgLinkToken(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            var doService = Instance;
            doService.AddBaseParam(paramDictionary);
            doService.DoService(paramDictionary, objectDictionary);
            return objectDictionary.ContainsKey("msgLinkTokenResult");
        }

        /// <summary>
        /// Any caller-supplied pId is removed first, because Dictionary.Add throws on a duplicate
        /// key.
        /// </summary>
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P208");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;

            try
            {
                httpContext = MakeHttpContext(paramDictionary, null);
                var response = DoPost<MsgLinkTokenResponse>(httpContext);

                var resultCode = response.resultCode;
                var resultMessage = response.resultMessage;

                // Any code other than "0" is a server-side failure and goes through the
                // DefaultServiceException path below.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }
                //upateSessionCookies
                if (httpContext.Cookie != null)
                {
                    // The cookies from this response replace the stored session cookies, so later
                    // requests reuse the newest session.
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }

                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException ex)
            {
                // UC6200 and UC6001 are swallowed with no log, so the call returns normally and
                // SetRepository is skipped.
                if (ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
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
                httpContext?.Dispose();
            }

        }


        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P208");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> paramObjDic = new Dictionary<string, object>();

            try
            {
                foreach (string key in new[] { "langCode", "linkType", "lSeq", "urlPath", "eventType", "eventSubType", "seq", "subSeq" })
                {
                    if (paramDictionary.ContainsKey(key))
                    {
                        paramObjDic[key] = paramDictionary[key];
                    }
                }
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
            var result = serviceObject as MsgLinkTokenResponse;
            if (result == null) return;
            objDictionary["msgLinkTokenResult"] = result.result;
        }
    }
}
