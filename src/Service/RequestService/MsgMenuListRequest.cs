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
    /// Fetches the menu links (left bar and top buttons) and stores them in the caller's object
    /// dictionary under "msgLinkListResult".
    /// </summary>
    public class MsgMenuListRequest : BaseRequest
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// One shared instance serves every call; Lazy creates it on first use and guarantees only
        /// one is built even under concurrent first calls.
        /// </summary>
        private static MsgMenuListRequest Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        private static readonly System.Lazy<MsgMenuListRequest> lazy = new System.Lazy<MsgMenuListRequest>(() => new MsgMenuListRequest());

        /// <summary>
        /// objectDictionary must be non-null, because SetRepository writes the result into it.
        /// </summary>
        public static void SetMsgMenuList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            var doService = Instance;
            doService.AddBaseParam(paramDictionary);
            doService.DoService(paramDictionary, objectDictionary);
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
            paramDictionary.Add("pId", "P206");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;

            try
            {
                httpContext = MakeHttpContext(paramDictionary, null);
                var response = DoPost<MsgMenuListResponse>(httpContext);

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
            return ProtocolInfo.GetProtocolUrl("P206");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> paramObjDic = new Dictionary<string, object>();

            try
            {
                var company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                paramObjDic["companyInfo"] = company;
                paramObjDic["langCode"] = UserInfo.loginInfo.nativeLangCode;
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
            var result = serviceObject as MsgMenuListResponse;
            if (result == null) return;
            objDictionary["msgLinkListResult"] = result.result;
        }
    }
}
