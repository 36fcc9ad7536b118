/*
 * Fetches a page of one chat room's message history from the server and prepares each message for
 * display. SetChatList records whether the room is secret, stamps the protocol id into the
 * caller's parameters and runs DoService. DoService posts the request, turns a failing result code
 * into an exception, refreshes the shared session cookies and passes the response to
 * SetRepository. SetRepository rewrites deleted, secure and call-state messages in place, stores
 * the result under chatListResult in the caller's object dictionary, then attaches sender profile
 * images. Decryption uses the room id that makeServiceRequsetBody last stored in _roomId.
 */
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.ObjData;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// 채팅방 대화 내역 목록 불러오기 요청 관련 클래스
    /// </summary>
    public class ChatListRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Secret-room flag from the most recent SetChatList call; it stays false if DoService is
        /// called directly on a fresh instance. SetRepository uses it to set talkSecuYn on deleted
        /// and plain messages.
        /// </summary>
        private bool _bSecret;
        /// <summary>
        /// Assigned only in makeServiceRequsetBody and read in SetRepository as the key for
        /// decrypting secure messages, so it holds the room of the last body this instance built.
        /// </summary>
        private string _roomId;

        // 대화 내역 목록 조회 서비스를 호출합니다.
        public void SetChatList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary, bool bSecret = false)
        {
            // Stored before the request runs because SetRepository reads it while processing the
            // response.
            _bSecret = bSecret;
            AddBaseParam(paramDictionary);
            DoService(paramDictionary, objectDictionary);
        }

        // paramDictionary에 기본 Parameter 추가
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            //Add proto-id paramater        
            if(paramDictionary.ContainsKey("pId"))
            {
                // Dictionary.Add throws on an existing key, so any earlier pId is removed first;
                // the caller's dictionary is changed in place.
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P082");
        }
        
        // 서비스 호출
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext context = null;

            try
            {
                // Passes null for the object dictionary; this request's body is built from
                // paramDictionary alone.
                context = MakeHttpContext(paramDictionary, null);
                ChatListResponse response = DoPost<ChatListResponse>(context);

                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;

                // A non-success code becomes a DefaultServiceException that the first catch
                // handles, so the cookie update and SetRepository run only for successful
                // responses.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                if(context.Cookie != null)
                {
                    // Replaces the shared UserInfo.SeesionCookies with the cookies now held by
                    // this context.
                    UserInfo.SeesionCookies = context.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
                                
                //대화 내역 데이터를 Set한다.
                SetRepository(response, paramDictionary, objDictionary);                
            }
            catch (DefaultServiceException e)
            {
                // The two other-device login codes are swallowed: nothing is logged or rethrown
                // and SetRepository never runs, so the caller's dictionary gets no chatListResult
                // and callers must allow for that key being absent.
                if(e.ResultCode == ERROR.LOGIN_OTHER_DEVICE || e.ResultCode == ERROR.LOGIN_OTHER_DEVICE_OLD)
                {

                }
                else
                {
                    logger.Error(e);
                    throw e;
                }
            }
            catch (Exception e)
            {
                //throw에서 프로세스 처리
                logger.Error(e);
                throw e;
            }
            finally
            {
                // Runs on every path; the null check covers a failure inside MakeHttpContext
                // before context is assigned.
                context?.Dispose();
            }
        }

        //ProtocolInfo에서 Url정보를 가져옴
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P082");
        }

        //web-server로 요청하는 json body 생성
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> makeServiceRequestBodyResult = new Dictionary<string, object>();
            
            try
            {
                //user info중 회사정보 get
                Company companyInfo = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                // All five keys are required, and a missing one raises KeyNotFoundException, which
                // is logged and rethrown below. companyInfo is null when no company in the login's
                // list matches its biz, company and department sequence, and that null goes into
                // the body as is.
                _roomId = paramDictionary["roomId"];
                string timeStamp = paramDictionary["timeStamp"];
                string reqType = paramDictionary["reqType"];
                string reqSubType = paramDictionary["reqSubType"];
                string pageSize = paramDictionary["pageSize"];

                makeServiceRequestBodyResult["companyInfo"] = companyInfo;
                makeServiceRequestBodyResult["roomId"] = _roomId;
                makeServiceRequestBodyResult["timeStamp"] = timeStamp;
                makeServiceRequestBodyResult["reqType"] = reqType;
                makeServiceRequestBodyResult["reqSubType"] = reqSubType;
                makeServiceRequestBodyResult["pageSize"] = pageSize;
            }
            catch (Exception e)
            {
                //throw에서 프로세스 처리
                logger.Error(e);
                throw e;
            }

            return makeServiceRequestBodyResult;
        }

        /// <summary>
        /// Sets SenderImg for each chat from the sender's cached profile image, found through
        /// UserInfo.OrgEmpList by sendEmpSeq. Each step gives null when the step before did (no
        /// employee, no URL, no cached bytes). An exception for one chat is logged and the loop
        /// goes on, leaving that chat's image unset.
        /// </summary>
        private void setProfilImg(ChatListResult result)
        {
            foreach (Chat chat in result.chatList)
            {
                try
                {
                    Emp emp = UserInfo.OrgEmpList.Where(o => o.EmpSeq == chat.sendEmpSeq).FirstOrDefault();
                    string senderImgUrl = emp != null ? Common.GetPrfImg(emp.PicFileId, emp.EmpSeq) : null;
                    byte[] senderImg = senderImgUrl != null ? ImgCachedInfo.GetCachedImg(senderImgUrl, ImgCachedInfo.Type.Profile) : null;
                    chat.SenderImg = senderImg != null ? Common.ToImage(senderImg) : null;
                }
                catch (Exception e)
                {
                    logger.Error(e);
                    //프로필 이미지는 오류 발생시 넘어간다
                }
            }
        }
        
        //공통의 리턴값을 파라미터로 받아 서비스에 따른 전역변수 셋
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            // A response of any other type is ignored, leaving objDictionary untouched.
            ChatListResponse response = serviceObject as ChatListResponse;
            if (response == null)
            {
                return;
            }

            ChatListResult result = response.result;

            // Messages are changed in place, and each takes at most one of the three branches
            // below, tested in order.
            foreach (Chat chat in result.chatList)
            {
                //삭제된 메시지인 경우
                if (chat.contentType.Equals("7"))
                {
                    // Deleted messages get placeholder text, lose the file flag and follow the
                    // room's secret flag; continue skips decryption and call parsing for them.
                    chat.content = Properties.Resources.대화없음;
                    chat.IsFile = false;
                    chat.talkSecuYn = _bSecret ? "Y" : "N";
                    chat.IsDeleteContent = true;
                    continue;
                }
                else if (chat.talkSecuYn.Equals("Y") && !string.IsNullOrEmpty(chat.content))
                {
                    //복호화
                    chat.content = DZEncrypt.DZAES.DecryptSecuMsg(_roomId, chat.content, true);
                }
                else if (_bSecret)
                {
                    // In a secret room, a plain message is marked secure for display while its
                    // content stays as received.
                    chat.talkSecuYn = "Y";
                }
                
                // For call-state messages the text shown depends on whether the logged-in user
                // sent the message. For example, a MISSED call sent by this user shows
                // callDescription, while the same message seen by the other party keeps its own
                // content.
                if (chat.UseRVStateChat)
                { 
                    /// 툭통화 관련 내용 Parsing
                    string callType = chat.link.data["callType"] as string;
                    string callDescription = chat.link.data["callDescription"] as string;
                    bool isSendEmp = chat.sendEmpSeq == UserInfo.loginInfo.empSeq;
                    
                    switch (callType)
                    {
                        case "MISSED":
                            chat.content = isSendEmp ? callDescription : chat.content;
                            break;
                        case "CANCELED":
                            chat.content = isSendEmp ? callDescription : chat.content;
                            break;
                        case "DENIED":
                            // DENIED is rewritten only for the sender and only when
                            // callDescription is exactly default: sender plus default gives the
                            // cancel resource text, and any other description keeps the content.
                            chat.content = isSendEmp && callDescription.Equals("default") ? Properties.Resources.CommonCtrl_Cancel : chat.content;
                            break;
                        // Any other call type keeps its content unchanged.
                        default:
                            break;
                    }
                }
            }

            // objDictionary must not be null here. The result is stored before profile images are
            // attached.
            objDictionary["chatListResult"] = result;

            //senderEmpSeq로 프로필이미지 set
            this.setProfilImg(result);
        }
    }
}
