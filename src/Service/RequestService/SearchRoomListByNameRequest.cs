/*
 * Searches chat rooms by name with a P326 request and stores the result under a key that depends
 * on the search type. Each search type has its own cached instance. "A" uses ChatInstance, "B"
 * uses PrjInstance, and every other value, including empty or null, uses MarkInstance.
 * SetRepository uses the same three-way split to pick its output key. Both SetSearchRoomListByName
 * overloads end by stamping the protocol id and running DoService, which posts, checks the code,
 * refreshes cookies and stores the result.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class SearchRoomListByNameRequest : BaseRequest
    {
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One instance per search type, each created on first access by the getters below.
        /// </summary>
        private static SearchRoomListByNameRequest chat = null;
        private static SearchRoomListByNameRequest prj = null;
        private static SearchRoomListByNameRequest mark = null;
        private static SearchRoomListByNameRequest ChatInstance
        {
            get
            {
                if (chat == null)
                    chat = new SearchRoomListByNameRequest();

                return chat;
            }
        }

        private static SearchRoomListByNameRequest PrjInstance
        {
            get
            {
                if (prj == null)
                    prj = new SearchRoomListByNameRequest();

                return prj;
            }
        }

        private static SearchRoomListByNameRequest MarkInstance
        {
            get
            {
                if (mark == null)
                    mark = new SearchRoomListByNameRequest();

                return mark;
            }
        }

        /// <summary>
        /// 대화방 목록 조회를 요청한다.
        /// </summary>
        /// <param name="word">검색 단어</param>
        /// <param name="search">빈값: 전체, A:채팅, B:할일</param>
        /// <param name="timeStamp">검색 기준일</param>
        /// <param name="page">페이지 사이즈</param>
        public static void SetSearchRoomListByName(string word, string search, string timeStamp, int page, Dictionary<string, object> objDictionary)
        {
            // Example: search "B" picks PrjInstance, while "" or "C" picks MarkInstance. page is
            // sent as its decimal string, so 20 becomes "20".
            SearchRoomListByNameRequest instacne = search == "A" ? ChatInstance : search == "B" ? PrjInstance : MarkInstance;

            Dictionary<string, string> paramDic = new Dictionary<string, string>();
            paramDic["searchWord"] = word;
            paramDic["timeStamp"] = timeStamp;
            paramDic["searchType"] = search;
            paramDic["pageSize"] = page.ToString();

            instacne.AddBaseParam(paramDic);
            instacne.DoService(paramDic, objDictionary);
        }/// <summary>
        /// 대화방 목록 조회를 요청한다.
        /// </summary>
        public static void SetSearchRoomListByName(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            string search = paramDic["searchType"];
            SearchRoomListByNameRequest instance = search == "A" ? ChatInstance : search == "B" ? PrjInstance : MarkInstance;

            instance.AddBaseParam(paramDic);
            instance.DoService(paramDic, objDic);
        }

        /// <summary>
        /// 대화방 목록 조회기본정보
        /// </summary>
        /// <param name="paramDictionary"></param>
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Removing before adding keeps exactly one pId entry, because Dictionary.Add throws on
            // a duplicate key.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P326");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext context = null;

            try
            {
                context = this.MakeHttpContext(paramDictionary, null);
                var response = this.DoPost<SearchRoomListResponse>(context);

                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;

                // Any code other than SUCCESS becomes a DefaultServiceException carrying the
                // server's message and code.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }
                else
                {
                    if (context.Cookie != null)
                    {
                        UserInfo.SeesionCookies = context.Cookie.Cast<Cookie>().ToArray();
                    }

                    this.SetRepository(response, paramDictionary, objDictionary);
                }
            }
            catch (DefaultServiceException defEx)
            {
                // The two login-on-another-device codes are not rethrown and store nothing. Every
                // other failure is logged and rethrown.
                if (defEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && defEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(defEx);
                    throw defEx;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
            finally
            {
                context?.Dispose();
            }
        }

        /// <summary>
        /// BizMob URL
        /// </summary>
        /// <returns></returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P326");
        }
        /// <summary>
        /// 요청 패킷.
        /// </summary>
        /// <param name="paramDictionary"></param>
        /// <param name="objDictionary"></param>
        /// <returns></returns>
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            try
            {
                string timeStamp = paramDictionary["timeStamp"];
                // FirstOrDefault yields null when no company matches the logged-in seqs, and null
                // is sent as companyInfo.
                Company company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                requestBody["companyInfo"] = company;

                requestBody["timeStamp"] = timeStamp;
                requestBody["searchWord"] = paramDictionary["searchWord"];
                requestBody["searchType"] = paramDictionary["searchType"];
                // pageSize stays a string in the body, exactly as stored in the dictionary.
                requestBody["pageSize"] = paramDictionary["pageSize"];

            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", this.GetType().Name, ex);
                throw ex;
            }
            return requestBody;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            SearchRoomListResponse getResponse = serviceObject as SearchRoomListResponse;
            if (getResponse == null)
            {
                return;
            }
            SearchRoomListResult result = getResponse.result;
            // DecryptLastChat runs before the result is stored, so callers only ever see it after
            // that call. A null result throws here, and DoService logs and rethrows the exception.
            result.DecryptLastChat();
            string searchType = paramDictionary["searchType"];
            // Example: "A" gives "searchRoomChatListResult", "B" gives
            // "searchRoomProjectListResult", and anything else gives "searchRoomMarkListResult",
            // matching the instance choice. Both dictionaries must be non-null despite their
            // defaults.
            objDictionary[searchType == "A" ? "searchRoomChatListResult" : searchType == "B" ? "searchRoomProjectListResult" : "searchRoomMarkListResult"] = result;
        }
    }
}
