/*
 * Posts a request identified as P355 and stores the typed response result in the caller's object
 * dictionary. SetAlertCntNew stamps pId into the parameter dictionary and then runs DoService.
 * DoService builds an HttpContext, posts it, rejects any non-success result code, replaces the
 * shared Info.UserInfo.SeesionCookies with the returned cookies and passes the response to
 * SetRepository.
 */
using CysaRex.Service.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class AlertCntNewRequest : BaseRequest
    {

        #region public
        /// <summary>
        /// Mutates paramDic in place, so the caller sees the added pId afterwards; objDic must be
        /// non-null because a successful call writes into it.
        /// </summary>
        public void SetAlertCntNew(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            AddBaseParam(paramDic);
            DoService(paramDic, objDic);
        }
        #endregion


        #region override

        /// <summary>
        /// Remove-then-Add overwrites any pId the caller supplied, so a dictionary holding pId
        /// "P100" leaves with "P355", and Add never throws on a duplicate key.
        /// </summary>
        override public void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P355");
        }

        override public void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, null);

                Service.ResponseService.AlertCntNewResponse serviceResponse = DoPost<Service.ResponseService.AlertCntNewResponse>(httpContext);
                string resultCode = serviceResponse.resultCode;
                string resultMsg = serviceResponse.resultMessage;

                // Any code other than ERROR.SUCCESS becomes a DefaultServiceException carrying the
                // server message, so SetRepository runs only for successful responses.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMsg, resultCode);
                }

                if (httpContext.Cookie != null)
                {
                    Info.UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }

                SetRepository(serviceResponse, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException defaultEx)
            {
                // The two login-on-other-device codes are swallowed here without logging or
                // rethrow, so the caller returns normally with nothing stored in objDictionary.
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
            return Info.ProtocolInfo.GetProtocolUrl("P355");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyObj = new Dictionary<string, object>();

            try
            {
                // 공통파라미터
                Service.ResponseService.Company companyInfo = Info.UserInfo.loginInfo.companyList.Where(
                    c => c.bizSeq == Info.UserInfo.loginInfo.bizSeq && c.compSeq == Info.UserInfo.loginInfo.compSeq && c.deptSeq == Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();
                // FirstOrDefault yields null when no company in the login list matches all of
                // bizSeq, compSeq and deptSeq, and that null still goes into the body; among
                // duplicates the first match wins.
                bodyObj["companyInfo"] = companyInfo;
                bodyObj["mentionYn"] = paramDictionary["mentionYn"];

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
            Service.ResponseService.AlertCntNewResponse response = serviceObject as Service.ResponseService.AlertCntNewResponse;
            if (response == null)
            {
                return;
            }
            Service.ResponseService.AlertCntNewResult alertCntNewResult = response.result;
            objDictionary["alertCntNewResult"] = alertCntNewResult;
        }


        #endregion
    }
}
