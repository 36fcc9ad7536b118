/*
 * Sends a chat-message collect request for one room under protocol P461 and hands the server's
 * result back to the caller. SetChatCollect stamps the protocol id into the caller's parameter
 * dictionary and runs DoService. DoService posts a body built from the object dictionary's
 * "delList", "collectType" and "roomId" entries, checks the result code, refreshes
 * UserInfo.SeesionCookies, and stores response.result under "ChatCollectResult" in that same
 * object dictionary. Errors go to this class's NLog logger, not the shared error log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaRex.Info;
using CysaRex.Service.ResponseService;
using CysaRex.Service.Http;
using NLog;
namespace CysaRex.Service.RequestService
{
    public class ChatMessageCollectRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Both dictionaries change in place: paramDic gains "pId" and objDic gains
        /// "ChatCollectResult", so the caller reads the result from objDic afterwards; objDic must
        /// not be null, since DoService writes into it.
        /// </summary>
        public void SetChatCollect(Dictionary<string ,string> paramDic, Dictionary<string,object> objDic)
        {
            AddBaseParam(paramDic);
            DoService(paramDic, objDic);
        }
        /// <summary>
        /// Base Parameter(공통 파라미터) 추가
        /// </summary>
        /// <param name="paramDictionary">
        /// P461 Parameter Name - Parameter Value
        /// </param>
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Replacing any existing pId keeps Add from throwing on a duplicate key.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P461");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                ChatMessageCollectResponse response = DoPost<ChatMessageCollectResponse>(httpContext);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
                // Set only after the success check, so a failed call or a swallowed
                // login-from-another-device error leaves "ChatCollectResult" unset.
                objDictionary["ChatCollectResult"] = response.result;

                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException serviceEx)
            {
                // Every DefaultServiceException except UC6200 and UC6001 is logged and rethrown under this condition.
                if (serviceEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && serviceEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(serviceEx);
                    throw serviceEx;
                }
            }
            catch (Exception ex)
            {
                // Transport errors, a null response or a missing dictionary key are logged and
                // rethrown to the caller.
                logger.Error(ex);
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
        /// 대화 메시지 보관 서비스 URI 생성 (P461)
        /// </summary>
        /// <returns></returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P461");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            try
            {
                // Null when no company entry matches the login's business, company and department
                // sequence.
                Company company = UserInfo.loginInfo.companyList.Where(
                                                                        c => c.bizSeq == UserInfo.loginInfo.bizSeq &&
                                                                        c.compSeq == UserInfo.loginInfo.compSeq &&
                                                                        c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                requestBody["companyInfo"] = company;
                // Indexing throws KeyNotFoundException when any of the three keys is missing; the
                // catch logs it and rethrows.
                requestBody["delList"] = objDictionary["delList"];
                requestBody["collectType"] = objDictionary["collectType"];
                requestBody["roomId"] = objDictionary["roomId"];
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
            return requestBody;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}
