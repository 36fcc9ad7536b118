/*
 * Requests a page of project rooms matching a search word and hands the result back through the
 * caller's object dictionary. SetSearchProjectList runs on one shared instance: AddBaseParam sets
 * pId P083, then DoService sends the request, and GetUrl resolves the P083 protocol URL. A
 * successful reply updates the session cookies and is stored under searchPrjRoomListResult, tagged
 * with the search word that produced it.
 */
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using CysaRex;
using CysaRex.Info;
using CysaRex.Service.Http;

namespace CysaRex.Service.RequestService
{
    public class SearchProjectRoomListRequest : BaseRequest
    {
        private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// With the default Lazy mode, the factory runs once even if several threads read Instance
        /// at the same moment.
        /// </summary>
        private static readonly Lazy<SearchProjectRoomListRequest> lazy = new Lazy<SearchProjectRoomListRequest>(() => new SearchProjectRoomListRequest());
        private static SearchProjectRoomListRequest Instance
        {
            get { return lazy.Value; }
        }

        public static void SetSearchProjectList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            SearchProjectRoomListRequest request = Instance;
            request.AddBaseParam(paramDictionary);
            request.DoService(paramDictionary, objectDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            // Any earlier pId is dropped first, since Add throws on an existing key.
            paramDictionary.Add("pId", "P083");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            Service.Http.HttpContext client = null;
            try
            {
                
                client = MakeHttpContext(paramDictionary);

                Service.ResponseService.SearchProjectRoomListResponse response
                        = DoPost<Service.ResponseService.SearchProjectRoomListResponse>(client);

                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;

                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                // Stores the reply's cookies as an array on UserInfo, replacing the previous set;
                // with no cookie collection, the old ones are kept.
                if (client.Cookie != null)
                {
                    UserInfo.SeesionCookies = client.Cookie.Cast<Cookie>().ToArray();
                }

                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException ex)
            {
                // The two other-device login codes end the call quietly, with nothing stored in
                // objDictionary; every other code is logged and rethrown.
                if (ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(ex);
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
            finally
            {
                client?.Dispose();
            }
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P083");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyParam = new Dictionary<string, object>();
            try
            {
                // Picks the first company whose business, company and department sequences all
                // match the logged-in user's; with no match, companyInfo is null and is sent as
                // such.
                Company companyInfo
                    = UserInfo.loginInfo.companyList
                        .Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq &&
                                    c.compSeq == UserInfo.loginInfo.compSeq &&
                                    c.deptSeq == UserInfo.loginInfo.deptSeq)
                        .FirstOrDefault();

                // timeStamp, searchWord and pageSize must all be present; a missing key throws
                // KeyNotFoundException, which is logged and rethrown below.
                string timeStamp = paramDictionary["timeStamp"];
                string searchWord = paramDictionary["searchWord"];
                string pageSize = paramDictionary["pageSize"];

                bodyParam["companyInfo"] = companyInfo;
                bodyParam["timeStamp"] = timeStamp;
                bodyParam["searchWord"] = searchWord;
                bodyParam["pageSize"] = pageSize;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
            return bodyParam;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            var so = serviceObject as Service.ResponseService.SearchProjectRoomListResponse;
            if (so == null) { return; }

            SearchProjectRoomListResult result = so.result;
            // Both dictionaries are needed here despite the null defaults: searchWord is read back
            // from the parameters, and the result is written into objDictionary.
            result.searchWord = paramDictionary["searchWord"];

            objDictionary["searchPrjRoomListResult"] = result;
        }
    }
}
