using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class SearchChatListRequest : BaseRequest
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        private static readonly Lazy<SearchChatListRequest> lazy = new Lazy<SearchChatListRequest>(() => new SearchChatListRequest());
        private static SearchChatListRequest Instance { get { return lazy.Value; } }


        public static void SetSearchChatList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            SearchChatListRequest searchChatListRequest = SearchChatListRequest.Instance;
            searchChatListRequest.AddBaseParam(paramDictionary);
            searchChatListRequest.DoService(paramDictionary, objectDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId")) paramDictionary.Remove("pId");
            paramDictionary.Add("pId", "P081");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                SearchChatListResponse serviceObject = DoPost<SearchChatListResponse>(httpContext);
                if (serviceObject.resultCode != ERROR.SUCCESS) throw new DefaultServiceException(serviceObject.resultMessage, serviceObject.resultCode);
                if (httpContext.Cookie != null) UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                SetRepository(serviceObject, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException ex) {             
                if(ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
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
                httpContext?.Dispose();
            }
        }

        /// <summary>
        /// 환경별 서비스 주소
        /// </summary>
        /// <returns>전체 서비스 주소</returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P081");
        }


        /// <summary>
        /// 바디에 사용될 파라메터 구성
        /// </summary>
        /// <param name="paramDictionary">입력 파라메터</param>
        /// <param name="objDictionary">입력 object 파라메터</param>
        /// <returns>바디에 사용될 파라메터</returns>
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> dicBody = new Dictionary<string, object>();

            try
            {
                //공통영역
                Company myCompanyInfo = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                string timeStamp = paramDictionary["timeStamp"]; //현재 타임스탬프

                string searchKind = paramDictionary["searchKind"]; // 검색 종류(최근답장::1, 안읽은쪽지::2, 통합조회::3, 전체쪽지::4 , 쪽지함::5)

                string searchType = paramDictionary["searchType"]; // 검색 type(일반::0)

                string pageSize = paramDictionary["pageSize"]; // 한번에 가져올 목록 수


                dicBody["companyInfo"] = myCompanyInfo; // 회사정보

                dicBody["timeStamp"] = timeStamp;

                dicBody["searchKind"] = searchKind;

                dicBody["searchType"] = searchType;

                dicBody["pageSize"] = pageSize;


                if (paramDictionary.ContainsKey("roomId")) dicBody["roomId"] = paramDictionary["roomId"];


                if (objDictionary.ContainsKey("searchEmpSeq") 
                    && (objDictionary["searchEmpSeq"] as string[]).Count() > 0)  //검색 empseq가 있는 경우
                {
                    dicBody["searchEmpSeq"] = objDictionary["searchEmpSeq"]; // 부서의 경우 부서를 구성하는 empSeq 목록
                    dicBody["searchWord"] = string.Empty;
                }
                else
                {
                    dicBody["searchEmpSeq"] = null;
                    dicBody["searchWord"] = paramDictionary["searchWord"]; // 쪽지 검색시 한글을 그대로 넘길 경우 깨지는 문제가 있어 검색어는 차후 패러매터 단계에서 base64 적용

                }
            }
            catch (Exception e) { logger.Error(e);  throw e; }
            return dicBody;
        }

        private void ConvertData(SearchChatListResult result)
        {
            if (result == null) return;

            foreach(SearchChat item in result.chatList)
            {
                try
                {                    
                    if(item.roomReceiver != null && item.roomReceiver.Count() > 1) // 쪽지방
                    {
                        item.IsNewSearchType = true;
                        if (!string.IsNullOrEmpty(item.roomTitle))
                        {
                            item.title = item.roomTitle;
                        }
                        else
                        {
                            List<string> list = new List<string>();
                            List<string> validNameList = new List<string>();

                            foreach (RoomReceiver recv in item.roomReceiver.Where(r => r.empSeq != UserInfo.loginInfo.empSeq))
                            {
                                Emp emp = UserInfo.OrgEmpList.Where(u => u.EmpSeq == recv.empSeq).FirstOrDefault();

                                if (emp != null)
                                    validNameList.Add(emp.EmpName);
                                else
                                    list.Add(recv.empSeq);
                            }

                            string validNames = string.Empty;
                            if (list.Count > 0)
                            {
                                validNames = Common.GetResignedUserList(list, "");
                            }
                            
                            item.title = string.Join(",", validNameList) + ((validNameList.Count > 0 && !string.IsNullOrEmpty(validNames)) ? "," : string.Empty) + validNames;
                        }
                        item.prfImages = string.Join(",", item.roomReceiver.Where(r => UserInfo.loginInfo.empSeq != r.empSeq).Select(r => r.empSeq).ToArray());
                    }
                    else
                    {
                        item.title = item.sendEmpName;
                        item.prfImages = item.sendEmpSeq;
                    }
                }
                catch (Exception e) { logger.Error(e); item.title = item.sendEmpName; item.prfImages = item.sendEmpSeq; }
            }
        }

        /// <summary>
        /// 응답값을 통해 셋하는 방법
        /// </summary>
        /// <param name="serviceObject">서비스 응답값</param>
        /// <param name="paramDictionary">입력 파라메터</param>
        /// <param name="objDictionary">입력 object 파라메터</param>
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            SearchChatListResponse chatListResponse = serviceObject as SearchChatListResponse;

            if (chatListResponse == null) return;

            ConvertData(chatListResponse.result);
            chatListResponse.result.DecryptContent();
            chatListResponse.result.searchWord = paramDictionary["searchWord"];
            objDictionary["searchChatListResult"] = chatListResponse.result;
        }
    }
}
