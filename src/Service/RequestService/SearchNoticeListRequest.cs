/*
 * Posts a notice search for a given message id under protocol P294, using one shared instance that
 * is created on first use. SetSearchNoticeList writes pId and runs DoService. DoService posts,
 * turns a non-success code into DefaultServiceException, saves the session cookies and passes the
 * response to SetRepository. SetRepository is empty here, so the caller's object dictionary
 * receives nothing and the only outcome is success or failure. The body holds the login's matching
 * company record and the caller's msgId.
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

namespace CysaRex.Service.RequestService
{
    public class SearchNoticeListRequest : BaseRequest
    {
        /// <summary>
        /// Built once on first use and reused by every SetSearchNoticeList call.
        /// </summary>
        private static readonly Lazy<SearchNoticeListRequest> lazy = new Lazy<SearchNoticeListRequest>(() => new SearchNoticeListRequest());

        private static SearchNoticeListRequest Instance { get { return lazy.Value; } }
        public static void SetSearchNoticeList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            SearchNoticeListRequest var = SearchNoticeListRequest.Instance;
            var.AddBaseParam(paramDictionary);
            var.DoService(paramDictionary, objectDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            // This is the same protocol id as SearchMessengerNoticeListRequest uses, but the body
            // carries msgId instead of countPerPage.
            paramDictionary.Add("pId", "P294");
        }
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                SearchNoticeListResponse response = DoPost<SearchNoticeListResponse>(httpContext);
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
                // This is called only after the success check and the cookie save. Because
                // SetRepository is empty, the response goes no further.
                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException defaultServiceException)
            {
                // Login-other-device codes return quietly. Other codes are logged under
                // "DoService(Default)" and rethrown.
                if (defaultServiceException.ResultCode != ERROR.LOGIN_OTHER_DEVICE &&
                    defaultServiceException.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, defaultServiceException);
                    throw defaultServiceException;
                }

            }
            catch(Exception e)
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
            return ProtocolInfo.GetProtocolUrl("P294");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> reqeustBody = new Dictionary<string, object>();
            try
            {
                // Takes the first company whose bizSeq, compSeq and deptSeq equal the login's
                // values. FirstOrDefault gives null when none match, and that null is then sent.
                Company targetCompany = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault(); // 타겟 회사 정보 추출

                reqeustBody["companyInfo"] = targetCompany;
                // msgId is read without a check. If it is absent, the resulting
                // KeyNotFoundException is logged and rethrown.
                reqeustBody["msgId"] = paramDictionary["msgId"];
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);
                throw e;
            }
            return reqeustBody;
        }

        /// <summary>
        /// Empty, so the parsed response is dropped once DoService's checks are done.
        /// </summary>
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}
