/*
 * Cancels reserved messages by posting protocol P319 through the BaseRequest plumbing.
 * CancelReserveMessage builds a fresh parameter set that holds only pId and passes it to DoService
 * together with the caller's objDictionary, which must carry msgIds. makeServiceRequsetBody pairs
 * those ids with the login's current company entry. A non-SUCCESS result code becomes a
 * DefaultServiceException, and on success the session cookies in UserInfo are replaced.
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
    public class MessageCancelRequest : BaseRequest
    {
        public MessageCancelRequest()
        {
        }

        public void CancelReserveMessage(Dictionary<string, object> objDictionary)
        {

            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            // Only pId travels as a parameter; the message ids come from objDictionary.
            AddBaseParam(dictionary);

            DoService(dictionary, objDictionary);

        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Removing the key first lets an existing pId be replaced, since Dictionary.Add throws
            // ArgumentException on a duplicate key.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }

            paramDictionary.Add("pId", "P319");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;

            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);


                MessageCancelResponse response = DoPost<MessageCancelResponse>(httpContext);

                String resultCode = response.resultCode;
                String resultMessage = response.resultMessage;

                // Any code other than SUCCESS, including the two other-device login codes, leaves
                // through the DefaultServiceException handler, so the cookie step below is
                // skipped.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);

                }





                if (httpContext.Cookie != null)
                {
                    // Copies the context's cookies into an array and overwrites the session
                    // cookies held in UserInfo.
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }



            }
            catch (DefaultServiceException de)
            {
                // The two other-device login codes are swallowed: nothing is logged and the caller
                // sees a normal return. Every other service error is logged and rethrown.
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
                // Runs on every path. The null check covers a throw from MakeHttpContext before
                // httpContext was assigned.
                httpContext?.Dispose();
            }
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P319");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {

            Dictionary<string, object> requestBody = new Dictionary<string, object>();

            try
            {
                // Picks the company entry that matches the login's bizSeq, compSeq and deptSeq.
                // With no match, FirstOrDefault gives null and companyInfo is set to null.
                Company company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                requestBody["companyInfo"] = company;

                // A missing msgIds key throws KeyNotFoundException and a null objDictionary throws
                // as well. Either error is logged and rethrown.
                requestBody["msgIds"] = objDictionary["msgIds"];
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);

                throw e;
            }

            return requestBody;
        }

        /// <summary>
        /// Nothing from the reply is stored, so callers learn only whether the call returned or
        /// threw.
        /// </summary>
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}
