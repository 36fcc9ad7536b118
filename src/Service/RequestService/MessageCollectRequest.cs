/*
 * Posts protocol P511 for a single message id and reports the outcome only through exceptions.
 * RequestMessageCollect puts msgId and pId into a new parameter set and calls DoService with no
 * object dictionary. makeServiceRequsetBody reads msgId back from that parameter set and pairs it
 * with the current company entry. A non-SUCCESS code becomes a DefaultServiceException, and
 * success refreshes the session cookies in UserInfo.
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
    public class MessageCollectRequest : BaseRequest
    {

        public MessageCollectRequest()
        {
        }

        public void RequestMessageCollect(string msgId)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            // The indexer stores msgId as given, even when it is null or empty. The body reads it
            // back from this key.
            dictionary["msgId"] = msgId;


            AddBaseParam(dictionary);

            // objDictionary stays null here, which this request tolerates because its body reads
            // only paramDictionary.
            DoService(dictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }

            // Uses the same id that GetUrl passes to ProtocolInfo, so the parameter and the
            // endpoint name one protocol.
            paramDictionary.Add("pId", "P511");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;

            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);


                MessageCollectResponse response = DoPost<MessageCollectResponse>(httpContext);

                String resultCode = response.resultCode;
                String resultMessage = response.resultMessage;

                // A failing code throws before the cookie update, so cookies change only after a
                // SUCCESS reply.
                if (resultCode != ERROR.SUCCESS)
                {  
                    throw new DefaultServiceException(resultMessage, resultCode);

                }




                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }

            }
            catch(DefaultServiceException de)
            {
                // Other-device login codes end the call silently with no log entry. All other
                // service errors are logged and rethrown.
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
            return ProtocolInfo.GetProtocolUrl("P511");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {

            Dictionary<string, object> requestBody = new Dictionary<string, object>();

            try
            {
                // Null when no company entry matches all three of the login's bizSeq, compSeq and
                // deptSeq.
                Company company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                requestBody["companyInfo"] = company;

                // A missing msgId key throws KeyNotFoundException, which is logged and rethrown.
                requestBody["msgId"] = paramDictionary["msgId"];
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
