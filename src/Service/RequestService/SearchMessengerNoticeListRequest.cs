/*
 * Loads the messenger notice list with protocol P294 through one shared instance that is created
 * on first use. The list is returned in the caller's object dictionary under
 * "searchNoticeListResult". SetNoticeList writes pId, then DoService posts, checks the result
 * code, saves the session cookies and calls SetRepository with the parsed response. The request
 * body pairs the login's matching company record with a page size taken from the object
 * dictionary, not from the string parameters.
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
    public class SearchMessengerNoticeListRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The instance is created once on first access. Lazy's default mode keeps two callers
        /// arriving together from building two instances.
        /// </summary>
        private static readonly Lazy<SearchMessengerNoticeListRequest> lazy = new Lazy<SearchMessengerNoticeListRequest>(() => new SearchMessengerNoticeListRequest());

        private static SearchMessengerNoticeListRequest Instance { get { return lazy.Value; } }
        /// <summary>
        /// objectDictionary must hold countPerPage before the call. After a successful call it also
        /// holds searchNoticeListResult.
        /// </summary>
        public static void SetNoticeList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            SearchMessengerNoticeListRequest var = SearchMessengerNoticeListRequest.Instance;
            var.AddBaseParam(paramDictionary);
            var.DoService(paramDictionary, objectDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P294");
        }
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                SearchMessengerNoticeListResponse response = DoPost<SearchMessengerNoticeListResponse>(httpContext);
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
                // This is reached only after a success code, so the caller's dictionary is filled
                // only for successful responses.
                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException defaultServiceException)
            {
                // On a login-other-device code nothing is logged or thrown, and
                // searchNoticeListResult is not written.
                if (defaultServiceException.ResultCode != ERROR.LOGIN_OTHER_DEVICE &&
                    defaultServiceException.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(defaultServiceException);
                    throw defaultServiceException;
                }

            }
            catch (Exception e)
            {
                logger.Error(e);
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
                // Takes the first company matching the login's bizSeq, compSeq and deptSeq. If
                // none match the value is null, and that null is sent as companyInfo.
                Company targetCompany = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault(); // 타겟 회사 정보 추출
                reqeustBody["companyInfo"] = targetCompany;
                // countPerPage is read from objDictionary as an object, so its type passes through
                // unchanged. A missing key throws KeyNotFoundException, which is logged through
                // Common.WriteErrorLog and rethrown.
                reqeustBody["countPerPage"] = objDictionary["countPerPage"];
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);
                throw e;
            }
            return reqeustBody;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            SearchMessengerNoticeListResponse response = serviceObject as SearchMessengerNoticeListResponse;
            // A response of any other type leaves the dictionary untouched. Otherwise only its
            // result member is stored, replacing any earlier value under the same key.
            if (response == null) return;

            objDictionary["searchNoticeListResult"] = response.result;
        }
    }
}
