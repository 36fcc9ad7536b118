/*
 * Posts a request identified as P188 whose body carries a sync time, page number and page size,
 * through a lazily created singleton, and stores the typed result under "alertListResult".
 * SetAlertList stamps pId and runs DoService, which posts, rejects non-success codes, refreshes
 * the shared session cookies and calls SetRepository. The body mixes required keys, one optional
 * key and a fixed newYn flag.
 */
using CysaRex.Service.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class AlertListRequest : BaseRequest
    {
        #region Singleton
        static readonly Lazy<AlertListRequest> lazy = new Lazy<AlertListRequest>(() => new AlertListRequest());

        static AlertListRequest Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        #endregion

        #region public
        /// <summary>
        /// Both dictionaries are shared with the caller: pId is added to paramDictionary and the
        /// result is written into objDictionary.
        /// </summary>
        public static void SetAlertList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            AlertListRequest instance = Instance;

            instance.AddBaseParam(paramDictionary);

            instance.DoService(paramDictionary, objDictionary);
        }
        #endregion


        #region override

        override public void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P188");
        }

        override public void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, null);

                Service.ResponseService.AlertListResponse serviceResponse = DoPost<Service.ResponseService.AlertListResponse>(httpContext);
                string resultCode = serviceResponse.resultCode;
                string resultMsg = serviceResponse.resultMessage;

                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMsg, resultCode);
                }

                if (httpContext.Cookie != null)
                {
                    // ToArray copies the cookie references into a new array, so the stored array
                    // does not change if the context's collection changes later.
                    Info.UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }

                SetRepository(serviceResponse, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException defaultEx)
            {                
                // For the two login-on-other-device codes the method returns quietly, so callers
                // can tell that case from a success only by the missing "alertListResult" entry.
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
                httpContext?.Dispose();
            }
        }

        override public string GetUrl()
        {
            return Info.ProtocolInfo.GetProtocolUrl("P188");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyObj = new Dictionary<string, object>();

            try
            {
                // 공통파라미터
                Service.ResponseService.Company companyInfo = Info.UserInfo.loginInfo.companyList.Where(
                    c => c.bizSeq == Info.UserInfo.loginInfo.bizSeq && c.compSeq == Info.UserInfo.loginInfo.compSeq && c.deptSeq == Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();
                // syncTime, pageNum and pageSize are required; a missing key throws
                // KeyNotFoundException, which the catch logs and rethrows.
                string syncTime = paramDictionary["syncTime"];
                string pageNum = paramDictionary["pageNum"];
                string pageSize = paramDictionary["pageSize"];
                // eventType is optional and falls back to string.Empty, so the body always has
                // that key.
                string eventType = paramDictionary.ContainsKey("eventType") ? paramDictionary["eventType"] : string.Empty;
                bodyObj["companyInfo"] = companyInfo;
                bodyObj["syncTime"] = syncTime;
                // Page values travel as integers: pageSize "20" becomes 20, while "" or "abc"
                // throws FormatException and a value above int.MaxValue throws OverflowException,
                // both logged and rethrown.
                bodyObj["pageSize"] = int.Parse(pageSize);
                bodyObj["pageNum"] = int.Parse(pageNum);
                bodyObj["eventType"] = eventType;
                // newYn is fixed to "N"; any newYn in paramDictionary is ignored.
                bodyObj["newYn"] = "N";
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);
                throw e;
            }
            return bodyObj;
        }

        override public void SetRepository(Service.ResponseService.CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            Service.ResponseService.AlertListResponse response = serviceObject as Service.ResponseService.AlertListResponse;
            // A response of another type leaves objDictionary untouched.
            if (response == null)
            {
                return;
            }
            Service.ResponseService.AlertListResult alertListResult = response.result;
            objDictionary["alertListResult"] = alertListResult;
        }


        #endregion
    }
}
