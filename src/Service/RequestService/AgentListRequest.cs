/*
 * Requests run through one lazily created instance. SetAgentList fills the parameters, and
 * DoService posts them and checks the result code. SetRepository then puts the answer into the
 * object dictionary, and SetAgentList reads it back under the same key. Session cookies from the
 * response replace the stored ones only after a successful result code.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// Asks the server again, after a new login, for the people who stand in for the user (P253).
    /// </summary>
    public class AgentListRequest : BaseRequest
    {
        /// <summary>
        /// Lazy&lt;T&gt; creates the instance on first use and, by default, only once even with
        /// concurrent callers.
        /// </summary>
        private static readonly Lazy<AgentListRequest> lazy = new Lazy<AgentListRequest>(() => new AgentListRequest());

        /// <summary>
        /// Replaces result with the server's answer; a failure throws DefaultServiceException.
        /// </summary>
        public static void SetAgentList(ref Result result)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            Dictionary<string, object> obj = new Dictionary<string, object>();
            lazy.Value.AddBaseParam(param);
            lazy.Value.DoService(param, obj);
            // Never null when reached, since SetRepository substitutes an empty Result for a
            // missing one.
            result = obj["agentListResult"] as Result;
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            paramDictionary["pId"] = "P253";
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            // The using block disposes the context even when the exception below leaves the
            // method.
            using (HttpContext httpContext = MakeHttpContext(paramDictionary, null))
            {
                AgentListResponse response = DoPost<AgentListResponse>(httpContext);
                if (response.resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(response.resultMessage, response.resultCode);
                }
                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
                SetRepository(response, paramDictionary, objDictionary);
            }
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P253");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            // Chooses the login's company entry whose business, company and department numbers all
            // match; with no match, the value sent is null.
            return new Dictionary<string, object>
            {
                { "companyInfo", UserInfo.loginInfo.companyList.FirstOrDefault(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq) },
            };
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            objDictionary["agentListResult"] = (serviceObject as AgentListResponse).result ?? new Result();
        }
    }
}
