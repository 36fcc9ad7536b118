/*
 * Fetches personnel card information for another employee under protocol P426 and returns it
 * through the caller's object dictionary. SetCheckPersonalInfo writes pId, then DoService posts,
 * checks the result code and saves the session cookies. DoService then writes the result under
 * "PersonnellCardInfoResult" itself, leaving SetRepository empty. The request body combines the
 * logged-in user's empSeq and compSeq with the caller's targetEmpSeq.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using NLog;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Threading;

namespace CysaRex.Service.RequestService
{
    // 사원증 드로어 표시
    public class SearchPersonnelCardInfoRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// paramDic needs targetEmpSeq. objDic receives the result and must not be null, because
        /// DoService writes into it with the indexer.
        /// </summary>
        public void SetCheckPersonalInfo(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            AddBaseParam(paramDic);
            DoService(paramDic, objDic);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            // Removing and then adding replaces any earlier pId with P426, exactly as the indexer
            // would.
            paramDictionary.Add("pId", "P426");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            // 스레드 다운됌

            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                SearchPersonnelCardInfoResponse response = DoPost<SearchPersonnelCardInfoResponse>(httpContext);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);

                }

                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }
                // This is written only after the success check. Any earlier entry under this key
                // is overwritten, and whatever reads it must use the same spelling.
                objDictionary["PersonnellCardInfoResult"] = response.result;
            }
            catch (DefaultServiceException defaultServiceException)
            {
                // For the two login-other-device codes the call returns quietly and no result
                // entry is written.
                if (defaultServiceException.ResultCode != ERROR.LOGIN_OTHER_DEVICE &&
                    defaultServiceException.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Degfault)", GetType().Name, defaultServiceException);
                    throw defaultServiceException;
                }
            }
            catch(Exception e)
            {
                // A thread abort skips the error log. The runtime still raises
                // ThreadAbortException again when this catch block ends, unless the abort is
                // reset.
                if (e is ThreadAbortException) return;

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
            return ProtocolInfo.GetProtocolUrl("P426");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> reqeustBody = new Dictionary<string, object>();
            try
            {
                // Both identity fields come from the shared login info, so the request always goes
                // out as the currently logged-in user.
                reqeustBody["empSeq"] = UserInfo.loginInfo.empSeq;
                reqeustBody["compSeq"] = UserInfo.loginInfo.compSeq;
                reqeustBody["targetEmpSeq"] = paramDictionary["targetEmpSeq"];
            }
            catch (Exception e)
            {
                logger.Error(e);
                // A bare throw keeps the original stack trace after logging through NLog. A
                // missing targetEmpSeq ends up here as a KeyNotFoundException.
                throw;
            }
            return reqeustBody;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}
