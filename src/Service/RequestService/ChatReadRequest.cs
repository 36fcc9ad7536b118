/*
 * Marks chat messages as read on the server under protocol P342 and returns the server's
 * timestamp. SetChatRead stamps the protocol id into the caller's parameters, then DoService posts
 * a body built from "searchType" and "allReadYn" in the parameter dictionary plus "roomIds" in the
 * object dictionary. After a success code it refreshes UserInfo.SeesionCookies and calls
 * SetRepository, which writes the response timestamp into the object dictionary under "timeStamp"
 * for the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using CysaRex.Info;
using System.Net;
using System.Collections.Concurrent;


namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// ChatReadRequest 서비스 (P342)
    /// 대화 메시지 읽음 처리 request
    /// </summary>
    public class ChatReadRequest : BaseRequest
    {
        /// <summary>
        /// Both dictionaries are updated in place; the caller supplies paramDic with "searchType"
        /// and "allReadYn" and objDic with "roomIds", and reads "timeStamp" from objDic afterwards.
        /// </summary>
        public void SetChatRead(Dictionary<string , string> paramDic, Dictionary<string , object> objDic)
        {
            AddBaseParam(paramDic);
            DoService(paramDic, objDic);
        }

        /// <summary>
        /// Base Parameter(공통 파라미터) 추가
        /// </summary>
        /// <param name="paramDictionary">
        /// P342 Parameter Name - Parameter Value
        /// </param>
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            //서비스 점검 중에 관리를 위해 추가한 필드
            paramDictionary.Add("pId", "P342");

        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            // Kept outside the try so the finally block can dispose it whatever happens after it
            // is created.
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                ChatReadResponse response = DoPost<ChatReadResponse>(httpContext);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                // Checked before SetRepository, so "timeStamp" is written only for a success
                // result.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }
                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException serviceEx)
            {
                // A DefaultServiceException is logged and rethrown here unless its
                // ResultCode is UC6200 or UC6001.
                if (serviceEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && serviceEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, serviceEx);
                    throw serviceEx;
                }
            }
            catch (Exception ex)
            {
                // Non-service failures, including a null response or a NullReferenceException from
                // SetRepository, are logged and rethrown.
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

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P342");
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
                // Null when no company entry matches the login's business, company and department
                // sequence; null is then sent as "companyInfo".
                Company company = CysaRex.Info.UserInfo.loginInfo.companyList.Where(c =>
                                                                                           c.bizSeq == CysaRex.Info.UserInfo.loginInfo.bizSeq &&
                                                                                           c.compSeq == CysaRex.Info.UserInfo.loginInfo.compSeq &&
                                                                                           c.deptSeq == CysaRex.Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();
                requsetBody["companyInfo"] = company;
                // The two flags come from the string dictionary while "roomIds" comes from the
                // object dictionary, so it can carry a list; any missing key raises
                // KeyNotFoundException, which is logged and rethrown.
                requsetBody["searchType"] = paramDictionary["searchType"];
                requsetBody["allReadYn"] = paramDictionary["allReadYn"];
                requsetBody["roomIds"] = objDictionary["roomIds"];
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
            try
            {
                // The as-cast yields null for any other response type, and then nothing is
                // written.
                ChatReadResponse response = serviceObject as ChatReadResponse;
                if (response != null)
                {
                    // Needs response.result and objDictionary to be non-null; otherwise the
                    // NullReferenceException reaches DoService's general catch, which logs and
                    // rethrows it.
                    objDictionary["timeStamp"] = response.result.timeStamp;
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace unchanged.
                throw;
            }
        }

    }
}
