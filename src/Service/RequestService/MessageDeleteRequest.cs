/*
 * Deletes messages in three separate id groups by posting protocol P248. SetMessageDelete adds pId
 * to the caller's own parameter dictionary, then passes both dictionaries to DoService. The body
 * copies sendMsgIds, recvMsgIds and reserveMsgIds from the object dictionary only where they are
 * present, alongside the current company entry. A non-SUCCESS code becomes a
 * DefaultServiceException, and success replaces the session cookies in UserInfo.
 */
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    public class MessageDeleteRequest : BaseRequest
    {


        public MessageDeleteRequest()
        {
        }

        public void SetMessageDelete(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            // Changes the caller's paramDictionary in place: after the call it holds pId P248,
            // whatever pId it held before.
            AddBaseParam(paramDictionary);
            DoService(paramDictionary, objectDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }

            // Replaces any earlier pId; removing it first keeps Add from throwing on a duplicate
            // key.
            paramDictionary.Add("pId", "P248");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;

            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                MessageDeleteResponse response = DoPost<MessageDeleteResponse>(httpContext);

                String resultCode = response.resultCode;
                String resultMessage = response.resultMessage;

                // The check runs before the cookie step, so a refused delete leaves the session
                // cookies unchanged.
                if (resultCode != ERROR.SUCCESS)
                {

                    throw new DefaultServiceException(resultMessage, resultCode);
                }





                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }

            }
            catch (DefaultServiceException de)
            {
                // Other-device login codes are dropped without logging or rethrow. Any other
                // service error is logged and then rethrown.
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
                // Disposed once created, on success and on failure alike.
                httpContext?.Dispose();
            }
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P248");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {

            Dictionary<string, object> requestBody = new Dictionary<string, object>();

            try
            {
                // companyInfo becomes null when no entry matches the login's bizSeq, compSeq and
                // deptSeq.
                Company company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                requestBody["companyInfo"] = company;

                
                // Each id group is optional. For example, passing only recvMsgIds gives a body
                // with companyInfo and recvMsgIds alone. An empty objDictionary leaves just
                // companyInfo, while a null one throws and is logged and rethrown.
                if(objDictionary.ContainsKey("sendMsgIds"))
                    requestBody["sendMsgIds"] = objDictionary["sendMsgIds"];

                if (objDictionary.ContainsKey("recvMsgIds"))
                    requestBody["recvMsgIds"] = objDictionary["recvMsgIds"];

                if (objDictionary.ContainsKey("reserveMsgIds"))
                    requestBody["reserveMsgIds"] = objDictionary["reserveMsgIds"];


            }
            catch (Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);

                throw e;
            }

            return requestBody;
        }
        
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }

    }
}
