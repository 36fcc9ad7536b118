/*
 * Posts a request identified as P357 whose body can carry an alertIds value taken from the object
 * dictionary, and stores the typed result under "alertReadNewResult". The class has no access
 * modifier, so it is internal to its assembly. SetAlertReadNew stamps pId and runs DoService;
 * unlike the other requests, DoService passes objDictionary on to MakeHttpContext as well as to
 * SetRepository.
 */
using CysaRex.Service.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    class AlertReadNewRequest : BaseRequest
    {

        #region public
        /// <summary>
        /// objDic is handed to MakeHttpContext and later written by SetRepository, so it serves as
        /// both input and output.
        /// </summary>
        public void SetAlertReadNew(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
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
            paramDictionary.Add("pId", "P357");
        }

        override public void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                Service.ResponseService.AlertReadNewResponse serviceResponse = DoPost<Service.ResponseService.AlertReadNewResponse>(httpContext);
                string resultCode = serviceResponse.resultCode;
                string resultMsg = serviceResponse.resultMessage;

                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMsg, resultCode);
                }

                // The shared cookies are replaced only after a successful result code.
                if (httpContext.Cookie != null)
                {
                    Info.UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }

                SetRepository(serviceResponse, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException defaultEx)
            {
                // For the two login-on-other-device codes nothing is logged or stored, and the
                // caller sees a normal return.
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
                // Runs after both rethrows, so the context is released before the exception leaves
                // the method.
                httpContext?.Dispose();
            }
        }

        override public string GetUrl()
        {
            return Info.ProtocolInfo.GetProtocolUrl("P357");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyObj = new Dictionary<string, object>();

            try
            {
                // 공통파라미터
                Service.ResponseService.Company companyInfo = Info.UserInfo.loginInfo.companyList.Where(
                    c => c.bizSeq == Info.UserInfo.loginInfo.bizSeq && c.compSeq == Info.UserInfo.loginInfo.compSeq && c.deptSeq == Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();                
                // companyInfo is null when no company matches the login's bizSeq, compSeq and
                // deptSeq together.
                bodyObj["companyInfo"] = companyInfo;

                // alertIds is optional: without the key the body holds only companyInfo, and the
                // value is forwarded as the same object with no type check; if objDictionary
                // itself is null, ContainsKey throws NullReferenceException, which the catch logs
                // and rethrows.
                if (objDictionary.ContainsKey("alertIds"))
                {
                    bodyObj["alertIds"] = objDictionary["alertIds"];
                }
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
            Service.ResponseService.AlertReadNewResponse response = serviceObject as Service.ResponseService.AlertReadNewResponse;
            if (response == null)
            {
                return;
            }
            Service.ResponseService.AlertReadNewResult alertReadNewResult = response.result;
            // The same dictionary may hold "alertIds" on input; the result is added beside it
            // under its own key.
            objDictionary["alertReadNewResult"] = alertReadNewResult;
        }


        #endregion
    }
}
