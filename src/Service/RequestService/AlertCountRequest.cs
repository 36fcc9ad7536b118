/*
 * Posts a request identified as P187 through one shared, lazily created instance and stores the
 * typed result under "alertCountResult" in the caller's object dictionary. The static
 * SetAlertCount is the only public entry: it takes the singleton, stamps pId, then runs DoService,
 * which posts, checks the result code, refreshes the shared session cookies and calls
 * SetRepository.
 */
using CysaRex.Service.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;

namespace CysaRex.Service.RequestService
{
    public class AlertCountRequest : BaseRequest
    {
        #region Singleton
        /// <summary>
        /// Lazy with its default thread-safety mode builds the single instance on first use of
        /// Instance, even when several threads race for it.
        /// </summary>
        static readonly Lazy<AlertCountRequest> lazy = new Lazy<AlertCountRequest>(() => new AlertCountRequest());

        /// <summary>
        /// Private by default, so outside code reaches the singleton only through SetAlertCount.
        /// </summary>
        static AlertCountRequest Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        #endregion

        #region public
        public static void SetAlertCount(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            AlertCountRequest instance = Instance;

            instance.AddBaseParam(paramDictionary);

            instance.DoService(paramDictionary, objDictionary);
        }

        #endregion


        #region override

        override public void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if(paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P187");
        }

        override public void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, null);

                Service.ResponseService.AlertCountResponse serviceResponse = DoPost<Service.ResponseService.AlertCountResponse>(httpContext);
                string resultCode = serviceResponse.resultCode;
                string resultMsg = serviceResponse.resultMessage;

                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMsg, resultCode);
                }

                // Cookies are copied only after a successful result code; a failed call leaves the
                // previous session cookies in place.
                if (httpContext.Cookie != null)
                {
                    Info.UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }

                SetRepository(serviceResponse, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException defaultEx)
            {                
                // Any other service code is logged under "DoService(Default)" and rethrown;
                // exceptions of other types fall to the general catch below.
                if (defaultEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && defaultEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, defaultEx);
                    throw defaultEx;
                }
            }
            catch (Exception e)
            {                
                Common.WriteErrorLog("DoService", GetType().Name, e);
                throw e;
            }
            finally
            {
                // Runs on every path, including the swallowed login-on-other-device case; the null
                // check covers a throw from MakeHttpContext itself.
                httpContext?.Dispose();
            }
        }

        override public string GetUrl()
        {
            return Info.ProtocolInfo.GetProtocolUrl("P187");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyObj = new Dictionary<string, object>();

            try
            {
                // 공통파라미터
                Service.ResponseService.Company companyInfo = Info.UserInfo.loginInfo.companyList.Where(
                    c => c.bizSeq == Info.UserInfo.loginInfo.bizSeq && c.compSeq == Info.UserInfo.loginInfo.compSeq && c.deptSeq == Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();
                // The indexer throws KeyNotFoundException when eventType is missing, unlike the
                // optional eventType in AlertListRequest; the catch logs and rethrows it.
                string eventType = paramDictionary["eventType"];
                bodyObj["companyInfo"] = companyInfo;
                bodyObj["eventType"] = eventType;
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);
                throw e;
            }
            return bodyObj;
        }

        /// <summary>
        /// Relies on objDictionary being non-null despite its null default; DoService forwards the
        /// caller's dictionary as is.
        /// </summary>
        override public void SetRepository(Service.ResponseService.CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            Service.ResponseService.AlertCountResponse response = serviceObject as Service.ResponseService.AlertCountResponse;
            if (response == null)
            {
                return;
            }
            Service.ResponseService.AlertCountResult alertCountResult = response.result;
            // A second call overwrites the previous entry under the same key rather than failing.
            objDictionary["alertCountResult"] = alertCountResult;
        }


        #endregion
    }
}
