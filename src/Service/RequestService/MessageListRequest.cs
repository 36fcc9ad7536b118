/*
 * Loads a page of messages with protocol P245 and returns it through the caller's object
 * dictionary, with sender or recipient names filled in. SetMessageList first sets the language
 * code from the login's native language, then adds pId and calls DoService. DoService posts,
 * throws on a non-SUCCESS code, refreshes the session cookies and calls SetRepository.
 * SetRepository runs ConvertData to resolve names from employee sequences through
 * Emp.GetGhostEmpInfo, then runs the result's own ConvertCollectMessage, and stores the result
 * under msgListResult.
 */
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Properties;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    public class MessageListRequest : BaseRequest
    {

        public MessageListRequest() { }


        public void SetMessageList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            // The language code is set on every call, before pId is added and the request is
            // posted.
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            AddBaseParam(paramDictionary);

            DoService(paramDictionary, objectDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }

            paramDictionary.Add("pId", "P245");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;

            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                MessageListResponse response = DoPost<MessageListResponse>(httpContext);

                String resultCode = response.resultCode;
                String resultMessage = response.resultMessage;

                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);

                }




                

                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }

                // Reached only after a SUCCESS code. It writes into objDictionary, which therefore
                // must not be null.
                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException de)
            {
                // Other-device login codes return quietly, leaving no msgListResult in
                // objDictionary.
                if (de.ResultCode == ERROR.LOGIN_OTHER_DEVICE || de.ResultCode == ERROR.LOGIN_OTHER_DEVICE_OLD) { }
                else
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, de);
                    throw de;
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

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P245");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {

            Dictionary<string, object> requestBody = new Dictionary<string, object>();

            try
            {
                Company company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                requestBody["companyInfo"] = company;

                // Every one of these keys must be present. searchEmpSeq alone comes from
                // objDictionary, so a call without objDictionary fails here, and the error is
                // logged and rethrown.
                requestBody["timeStamp"] = paramDictionary["timeStamp"];
                requestBody["reqType"] = paramDictionary["reqType"];
                requestBody["reqSubType"] = paramDictionary["reqSubType"];
                requestBody["searchType"] = paramDictionary["searchType"];
                requestBody["searchKind"] = paramDictionary["searchKind"];
                requestBody["searchWord"] = paramDictionary["searchWord"];
                requestBody["searchEmpSeq"] = objDictionary["searchEmpSeq"];
                requestBody["pageSize"] = paramDictionary["pageSize"];
            }
            catch(Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);

                throw e;
            }

            return requestBody;
        }


        void ConvertData(MsgListResult result)
        {

            // Only entries of msgType "1" and "2" are changed; entries of other types keep the
            // names they arrived with.
            foreach (MessageInfo messageInfo in result.messageList)
            {
                if (messageInfo.msgType == "1")
                {

                    // Recipient sequences are quoted and joined for a single GetGhostEmpInfo
                    // lookup. For example, ["10", "2'3"] becomes '10', '2''3'.
                    List<String> recvEmpSeq = messageInfo.recvEmpSeq.ToList<String>();

                    // Duplicate rows by EmpSeq collapse to their first row, and at most 30 names
                    // are kept, in the order returned.
                    IEnumerable<String> getToNmByIdList = Emp.GetGhostEmpInfo(string.Join(", ", recvEmpSeq.Select(u => QuoteLiteral(u))))
                        .GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).Select(r => r.EmpName).Take(30); ;

                    //인원수 나타낼 퇴사자 리스트
                    string userList = string.Join(", ", getToNmByIdList);

                    //특정 직원 정보 가져오기
                    messageInfo.RecvEmpNm = Common.GetResignedUserList(recvEmpSeq, userList);
                    
                }
                else if (messageInfo.msgType == "2")
                {
                    // The sender's first row by EmpSeq supplies the name. When no row comes back,
                    // GetResignedUserList gets the lone sequence and an empty name list.
                    Emp getAllUsersEmpNm = Emp.GetGhostEmpInfo(QuoteLiteral(messageInfo.sendEmpSeq)).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).FirstOrDefault();
                    if (getAllUsersEmpNm != null)
                    {
                        messageInfo.SendEmpNm = getAllUsersEmpNm.EmpName;
                    }
                    else
                    {
                        messageInfo.SendEmpNm = Common.GetResignedUserList(new List<string> { messageInfo.sendEmpSeq }, "");
                    }
                    
                }

                

            }



        }


        /// <summary>
        /// Wraps a value in single quotes and doubles any quote inside it. For example, a'b becomes
        /// 'a''b', and null becomes ''.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }


        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {

            MessageListResponse response = serviceObject as MessageListResponse;

            // The as-cast gives null for any other response type; nothing is then converted or
            // stored.
            if (response == null)
            {
                return;
            }

            MsgListResult listResult = response.result;

            // Names are filled in before ConvertCollectMessage runs on the same result object.
            ConvertData(listResult);

            listResult.ConvertCollectMessage();


            // Overwrites any earlier msgListResult entry.
            objDictionary["msgListResult"] = listResult;
        }
    }
}
