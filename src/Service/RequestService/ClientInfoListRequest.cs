/*
 * Fetches status information for a set of employees under protocol P322 and rebuilds the shared
 * client-state table from it. SetClientInfoList adds the protocol id and runs DoService, turning
 * any exception into a false return. DoService posts "empSeqs" from the object dictionary, checks
 * the result code, refreshes UserInfo.SeesionCookies and calls SetRepository. SetRepository
 * replaces UserInfo.ClientStateList with the returned list keyed by EmpSeq, forces the logged-in
 * user's own entry to connected with state "0", and puts the returned list in the object
 * dictionary under "clientInfoListResult".
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// ClientInfoListRequest 서비스 (P322)
    /// 사용자 정보 리스트 request
    /// </summary>
    public class ClientInfoListRequest : BaseRequest
    {

        /// <summary>
        /// 사용자 정보 리스트 request 서비스 호출
        /// </summary>
        /// <param name="paramDictionary"></param>
        /// <param name="objectDictionary"></param>
        public bool SetClientInfoList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            // Returns true also when DoService swallows a login-from-another-device code, since
            // nothing is thrown in that case.
            try
            {
                AddBaseParam(paramDictionary);

                DoService(paramDictionary, objectDictionary);
            }
            catch (Exception ex)
            {
                // Logs with "Error" as the second argument, where the other calls pass the class
                // name.
                Common.WriteErrorLog("SetClientInfoList", "Error", ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Base Parameter(공통 파라미터) 추가
        /// </summary>
        /// <param name="paramDictionary">
        /// P322 Parameter Name - Parameter Value
        /// </param>
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            //서비스 점검 중에 관리를 위해 추가한 필드
            paramDictionary.Add("pId", "P322");
        }

        /// <summary>
        /// 사용자 정보 리스트 request 서비스 호출
        /// </summary>
        /// <returns></returns>
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                ClientInfoListResponse response = DoPost<ClientInfoListResponse>(httpContext);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                // Checked before SetRepository, so a failed call leaves UserInfo.ClientStateList
                // as it was.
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
                if (httpContext != null)
                {
                    httpContext.Dispose();
                }
            }
        }

        /// <summary>
        /// P322 URI 생성
        /// </summary>
        /// <returns></returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P322");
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
                Company company = CysaRex.Info.UserInfo.loginInfo.companyList.Where(c =>
                                                                                           c.bizSeq == CysaRex.Info.UserInfo.loginInfo.bizSeq &&
                                                                                           c.compSeq == CysaRex.Info.UserInfo.loginInfo.compSeq &&
                                                                                           c.deptSeq == CysaRex.Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();
                requsetBody["companyInfo"] = company;
                requsetBody["empSeqs"] = objDictionary["empSeqs"];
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
            // Any other response type leaves both the state table and the dictionary unchanged.
            ClientInfoListResponse response = serviceObject as ClientInfoListResponse;
            if (response == null)
            {
                return;
            }
            ClientInfoListResult result = response.result;

            // The table is replaced, not merged, so employees missing from this response drop out
            // of ClientStateList. ToDictionary throws ArgumentException when two entries share an
            // EmpSeq, for example entries A, B, A; the assignment then never happens and the old
            // table stays.
            UserInfo.ClientStateList = new ConcurrentDictionary<string, ClientInfoObj>(result.ClientInfoList.ToDictionary(c => c.EmpSeq, c => c));

            // The user's own entry always ends with Connect "Y" and State "0", whatever the server
            // reported for it.
            if ( UserInfo.ClientStateList.ContainsKey( UserInfo.loginInfo.empSeq ) )
            {
                UserInfo.ClientStateList[UserInfo.loginInfo.empSeq].Connect = "Y";
                UserInfo.ClientStateList[UserInfo.loginInfo.empSeq].State = "0";
                // Here MyNickName is refreshed from the state table; in the else branch it works
                // the other way, and the current MyNickName seeds the new entry's stateMsg.
                UserInfo.MyNickName = UserInfo.GetUserStateMsg(UserInfo.loginInfo.empSeq);
            }
            else
            {
                // Adds the user when the server's list lacks them; an empty list, for example,
                // leaves a table holding only the user.
                UserInfo.ClientStateList.TryAdd(UserInfo.loginInfo.empSeq, new ClientInfoObj() { EmpSeq = UserInfo.loginInfo.empSeq, Connect = "Y", State = "0", stateMsg = UserInfo.MyNickName});
            }
            // These are the same objects that were put into ClientStateList, so when the user was
            // in the response the Connect and State changes above show here too; an entry added by
            // TryAdd does not appear in this list.
            objDictionary["clientInfoListResult"] = result.ClientInfoList;

        }

    }
}
