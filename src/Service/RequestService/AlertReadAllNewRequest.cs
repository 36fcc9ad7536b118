/*
 * Posts a request identified as P360 whose body carries only the matched company and the caller's
 * mentionYn. SetAlertReadAllNew stamps pId and runs DoService, which posts, rejects non-success
 * codes and refreshes the shared session cookies. Its SetRepository is empty, so objDictionary is
 * never written and success shows only as DoService returning without an exception, which the
 * swallowed login codes also do.
 */
using CysaRex.Service.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class AlertReadAllNewRequest : BaseRequest
    {

        #region public
        /// <summary>
        /// objDic is only forwarded to the empty SetRepository, so nothing in this class reads or
        /// writes it.
        /// </summary>
        public void SetAlertReadAllNew(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            AddBaseParam(paramDic);
            DoService(paramDic, objDic);
        }
        #endregion


        #region override

        override public void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            // Any caller-supplied pId is replaced by P360.
            paramDictionary.Add("pId", "P360");
        }

        override public void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, null);

                Service.ResponseService.AlertReadAllNewResponse serviceResponse = DoPost<Service.ResponseService.AlertReadAllNewResponse>(httpContext);
                string resultCode = serviceResponse.resultCode;
                string resultMsg = serviceResponse.resultMessage;

                // This check is the only failure signal for this request, since no result is
                // stored afterwards.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMsg, resultCode);
                }

                if (httpContext.Cookie != null)
                {
                    // Cookies are still refreshed even though no result is kept.
                    Info.UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }

                SetRepository(serviceResponse, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException defaultEx)
            {
                // Swallowed login codes return normally, which from the caller's side looks the
                // same as a success.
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
            return Info.ProtocolInfo.GetProtocolUrl("P360");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyObj = new Dictionary<string, object>();

            try
            {
                // 공통파라미터
                Service.ResponseService.Company companyInfo = Info.UserInfo.loginInfo.companyList.Where(
                    c => c.bizSeq == Info.UserInfo.loginInfo.bizSeq && c.compSeq == Info.UserInfo.loginInfo.compSeq && c.deptSeq == Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();
                // companyInfo may be null when the login's bizSeq, compSeq and deptSeq match no
                // listed company; it is sent as is.
                bodyObj["companyInfo"] = companyInfo;
                // A missing mentionYn key throws KeyNotFoundException; the catch logs it under
                // makeServiceRequsetBody and rethrows.
                bodyObj["mentionYn"] = paramDictionary["mentionYn"];
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);
                throw e;
            }
            return bodyObj;
        }

        /// <summary>
        /// Does nothing, so the response is discarded after the result-code check.
        /// </summary>
        override public void SetRepository(Service.ResponseService.CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }


        #endregion
    }
}
