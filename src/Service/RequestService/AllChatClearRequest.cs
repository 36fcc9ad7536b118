/*
 * Asks the server to clear the whole chat-room list for the room ids a caller supplies, under
 * protocol P408. SetAllChatClear builds a fresh parameter dictionary, stamps the protocol id into
 * it and runs DoService. DoService builds an HTTP context from both dictionaries, posts it, turns
 * a non-success result code into a DefaultServiceException, and copies returned cookies into the
 * shared UserInfo.SeesionCookies. Nothing is handed back to the caller: SetRepository is empty,
 * and DoService here does not call it.
 */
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
    /// AllChatClearRequest 서비스 (P408)
    /// 대화방 목록 전체 정리 request
    /// </summary>
    public class AllChatClearRequest : BaseRequest
    {
        /// <summary>
        /// 대화방 목록 전체 정리 서비스 호출
        /// </summary>
        public void SetAllChatClear(Dictionary<string, object> objDic)
        {
            // A new dictionary is used, so the caller supplies only objDic, which must hold
            // "roomIdList".
            Dictionary<string, string> paramDictionary = new Dictionary<string, string>();
            AddBaseParam(paramDictionary);
            DoService(paramDictionary, objDic);

        }

        /// <summary>
        /// Base Parameter(공통 파라미터) 추가
        /// </summary>
        /// <param name="paramDictionary">
        /// P408 Parameter Name - Parameter Value
        /// </param>
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Removing first keeps Add from throwing ArgumentException on a duplicate key, so the
            // dictionary ends with exactly one "pId" equal to "P408".
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            //서비스 점검 중에 관리를 위해 추가한 필드
            paramDictionary.Add("pId", "P408");
        }

        /// <summary>
        /// 서비스 호출
        /// </summary>
        /// <param name="paramDictionary"></param>
        /// <param name="objDictionary"></param>
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            // Declared outside the try so the finally block can dispose it when DoPost throws; it
            // stays null if MakeHttpContext itself throws, hence the null check there.
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                AllChatClearResponse response = DoPost<AllChatClearResponse>(httpContext);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                // Any code other than ERROR.SUCCESS becomes a DefaultServiceException carrying the
                // server's message and code, which the first catch below handles.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                // Cookies are replaced only after a success code, so a failed call leaves the
                // previous session cookies in UserInfo.
                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }
            }
            catch (DefaultServiceException serviceEx)
            {
                // For the two login-from-another-device codes the exception is swallowed without
                // logging and the method returns normally, so the caller cannot tell that outcome
                // apart from success.
                if (serviceEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && serviceEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, serviceEx);
                    throw serviceEx;
                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as a transport error or a null response, is logged with
                // the class name and rethrown to the caller.
                Common.WriteErrorLog("DoService", GetType().Name, ex);
                throw ex;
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
        /// P408 URI 생성
        /// </summary>
        /// <returns></returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P408");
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
                // Picks the login's own company entry by matching business, company and department
                // sequence; FirstOrDefault gives null when none matches, and that null is then
                // sent as "companyInfo".
                Company company = CysaRex.Info.UserInfo.loginInfo.companyList.Where(c =>
                                                                                           c.bizSeq == CysaRex.Info.UserInfo.loginInfo.bizSeq &&
                                                                                           c.compSeq == CysaRex.Info.UserInfo.loginInfo.compSeq &&
                                                                                           c.deptSeq == CysaRex.Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();
                // Without a "roomIdList" entry no body is built; the thrown exception is logged by
                // the catch below and rethrown.
                if (objDictionary.ContainsKey("roomIdList"))
                {
                    requsetBody["roomIdList"] = objDictionary["roomIdList"];
                    requsetBody["companyInfo"] = company;
                }
                else
                {
                    throw new Exception("Can`t find room id list info!!");
                }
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
