using System;
using System.Collections.Generic;
using System.Linq;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using CysaRex.Info;
using System.Net;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// AlertReadRequest 서비스 (P189)
    /// 알람 메시지 읽음 처리(확인) request
    /// </summary>
    public class AlertReadRequest : BaseRequest
    {
        #region singleton
        /// <summary>
        /// singleton instance
        /// getter 메소드 호출 시 AlertReadRequest 객체를 생성
        /// </summary>
        private static readonly Lazy<AlertReadRequest> lazy = new Lazy<AlertReadRequest>(() => new AlertReadRequest());
        /// <summary>
        /// Private on purpose: callers go through the static SetAlertRead, so every call shares one
        /// lazily created instance.
        /// </summary>
        private static AlertReadRequest Instance
        {
            get { return lazy.Value; }
        }

        /// <summary>
        /// 알람 메시지 읽음 처리(확인) 서비스 호출
        /// </summary>
        public static void SetAlertRead(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            // The shared instance is created on the first call only; later calls reuse it.
            AlertReadRequest service = Instance;

            // pId must be set before DoService, because the request is built from paramDictionary.
            service.AddBaseParam(paramDictionary);

            service.DoService(paramDictionary, objDictionary);
        }
        #endregion

        /// <summary>
        /// Base Parameter(공통 파라미터) 추가
        /// </summary>
        /// <param name="paramDictionary">
        /// P189 Parameter Name - Parameter Value
        /// </param>
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Removing first makes this safe to call on a dictionary that already carries a pId,
            // where Add alone would throw on the duplicate key.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            //서비스 점검 중에 관리를 위해 추가한 필드
            paramDictionary.Add("pId", "P189");
        }

        /// <summary>
        /// 서비스 호출 후 결과를 Repository에 반영
        /// </summary>
        /// <param name="paramDictionary"></param>
        /// <param name="objDictionary"></param>
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                // A result code other than "0" means the server rejected the request, even when
                // the HTTP call itself succeeded.
                AlertReadResponse response = DoPost<AlertReadResponse>(httpContext);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                // Cookies are stored only after a successful result, so a failed call keeps the
                // previous session cookies.
                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }
                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException serviceEx)
            {
                // A DefaultServiceException is logged and rethrown unless its ResultCode is
                // UC6200 or UC6001.
                if (serviceEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && serviceEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, serviceEx);
                    throw serviceEx;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoService", GetType().Name, ex);
                throw ex;
            }
            finally
            {
                // httpContext stays null if MakeHttpContext throws, so it is disposed only when it
                // was created.
                if (httpContext != null)
                {
                    httpContext.Dispose();
                }
            }
        }
        
        /// <summary>
        /// P189 URI 생성
        /// </summary>
        /// <returns></returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P189");
        }

        /// <summary>
        /// Request Body 생성
        /// </summary>
        /// <param name="paramDictionary"></param>
        /// <param name="objDictionary"></param>
        /// <returns></returns>
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> requsetBody = new Dictionary<string, object>();
            try
            {
                // The company entry must match bizSeq, compSeq and deptSeq of the login. With no
                // match, companyInfo is sent as null rather than failing.
                Company company = CysaRex.Info.UserInfo.loginInfo.companyList.Where(c =>
                                                                                           c.bizSeq == CysaRex.Info.UserInfo.loginInfo.bizSeq &&
                                                                                           c.compSeq == CysaRex.Info.UserInfo.loginInfo.compSeq &&
                                                                                           c.deptSeq == CysaRex.Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();
                requsetBody["companyInfo"] = company;
                // The caller must supply "alertSeqList" in objDictionary, or the indexer throws
                // KeyNotFoundException, which is logged and rethrown.
                requsetBody["alertSeqList"] = objDictionary["alertSeqList"];
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, ex);
                throw ex;
            }
            return requsetBody;
        }

        /// <summary>
        /// Request 결과로 생성된 데이터를 Repository에 반영하는 Method
        /// </summary>
        /// <param name="serviceObject"></param>
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }

    }
}
