/*
 * Sends one update to the logged-in user's client info under protocol P323, carrying "type" and
 * "value" from the parameter dictionary along with the matched company entry. SetClientInfoUpdate
 * adds the protocol id and runs DoService, which posts the request, discards the returned response
 * and refreshes UserInfo.SeesionCookies. Only a DefaultServiceException with a code other than the
 * two login-from-another-device codes reaches the caller. Other exceptions are only logged, and
 * the call then returns normally.
 */
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using CysaRex.Info;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{

    /// <summary>
    /// ClientInfoUpdateRequest 서비스 (P323)
    /// 사용자 정보 갱신 request
    /// </summary>
    public class ClientInfoUpdateRequest : BaseRequest
    {
        /// <summary>
        /// 사용자 정보 갱신 request 서비스 호출
        /// </summary>
        /// <param name="paramDictionary"></param>
        /// <param name="objectDictionary"></param>
        public void SetClientInfoUpdate(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            // The caller's parameter dictionary gains "pId" and must already hold "type" and
            // "value".
            AddBaseParam(paramDictionary);

            DoService(paramDictionary, objectDictionary);
        }

        /// <summary>
        /// Base Parameter(공통 파라미터) 추가
        /// </summary>
        /// <param name="paramDictionary">
        /// P323 Parameter Name - Parameter Value
        /// </param>
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Replacing any existing pId keeps Add from throwing on a duplicate key.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P323");

        }

        /// <summary>
        /// 서비스 호출
        /// </summary>
        /// <param name="paramDictionary"></param>
        /// <param name="objDictionary"></param>
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            // Kept outside the try so the finally block can dispose it even after an exception.
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                // The response is not kept and no result code is read, so the cookie refresh below
                // runs whenever DoPost returns without throwing.
                DoPost<ClientInfoUpdateResponse>(httpContext);
                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
            }
            catch (DefaultServiceException serviceEx)
            {
                // A DefaultServiceException with any code other than the two tolerated ones is logged and rethrown here.
                if (serviceEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && serviceEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, serviceEx);
                    throw serviceEx;
                }
            }
            catch (Exception ex)
            {

                // Not rethrown: after a transport or body-building error the method returns
                // normally, and the error shows only in the log.
                Common.WriteErrorLog("DoService", GetType().Name, ex);
            }
            finally
            {
                if (httpContext != null)
                {
                    httpContext.Dispose();
                }
            }
        }

        /// <summary>
        /// P323 URI 생성
        /// </summary>
        /// <returns></returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P323");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> requsetBody = new Dictionary<string, object>();
            try
            {
                Company company = CysaRex.Info.UserInfo.loginInfo.companyList.Where(c =>
                                                                                           c.bizSeq == CysaRex.Info.UserInfo.loginInfo.bizSeq &&
                                                                                           c.compSeq == CysaRex.Info.UserInfo.loginInfo.compSeq &&
                                                                                           c.deptSeq == CysaRex.Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();
                // A null company, when no entry matches the login's sequences, is sent as is.
                requsetBody["companyInfo"] = company;
                // A missing "type" or "value" key throws KeyNotFoundException, which this method
                // logs and rethrows into DoService, where it is logged again and not rethrown.
                requsetBody["type"] = paramDictionary["type"];
                requsetBody["value"] = paramDictionary["value"];
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, ex);
                throw ex;
            }
            return requsetBody;
        }

        /// <summary>
        /// Empty, and DoService does not call it, so nothing is written back to either dictionary.
        /// </summary>
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}
