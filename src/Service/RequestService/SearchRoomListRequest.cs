/*
 * Fetches a page of rooms for the list named by a search type and prepares each room for display.
 * SetSearchRoomList picks one of three cached instances by that type, builds the parameter
 * dictionary and runs DoService, which requests the P077 URL, updates the session cookies and
 * hands the reply to SetRepository. SetRepository files the result in objDictionary under a key
 * chosen by the same type and decrypts last messages. It then walks every room to adjust its last
 * message text, flag its leader and fill one profile picture per MainPics slot.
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
    public class SearchRoomListRequest : BaseRequest
    {
        private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One instance per search type, each created on first use: search "A" uses chat, "B" uses
        /// prj, and anything else uses mark.
        /// </summary>
        private static SearchRoomListRequest chat = null;
        private static SearchRoomListRequest prj = null;
        private static SearchRoomListRequest mark = null;
        
        private static SearchRoomListRequest ChatInstance
        {
            get
            {
                if (chat == null)
                {
                    chat = new SearchRoomListRequest();
                }
                return chat;
            }
            
        }

        private static SearchRoomListRequest PrjInstance
        {
            get
            {
                if (prj == null)
                {
                    prj = new SearchRoomListRequest();
                }
                return prj;
            }
        }

        private static SearchRoomListRequest MarkInstance
        {
            get
            {
                if (mark == null)
                {
                    mark = new SearchRoomListRequest();
                }
                return mark;
            }
        }

        public static void SetSearchRoomList(string search, string timeStamp, string req, string reqSubType, int page, Dictionary<string, object> objDictionary)
        {           
            // Any value other than "A" or "B", including null, selects MarkInstance and later the
            // searchRoomMarkListResult key.
            SearchRoomListRequest request = search == "A" ? ChatInstance : search == "B" ? PrjInstance : MarkInstance;
            
            // A fresh dictionary is built per call, so no parameters carry over between calls on
            // the same instance.
            Dictionary<string, string> paramDictionary = new Dictionary<string, string>();
            paramDictionary["timeStamp"] = timeStamp;
            paramDictionary["reqType"] = req;
            paramDictionary["reqSubType"] = reqSubType;
            paramDictionary["searchType"] = search;
            // Example: search "B" and page 30 give PrjInstance and pageSize "30", and the result
            // lands under searchRoomProjectListResult.
            paramDictionary["pageSize"] = page.ToString();

            request.AddBaseParam(paramDictionary);
            request.DoService(paramDictionary, objDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId")) 
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P077");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            Service.Http.HttpContext client = null;
            try
            {
                client = MakeHttpContext(paramDictionary);

                Service.ResponseService.SearchRoomListResponse response
                        = DoPost<Service.ResponseService.SearchRoomListResponse>(client);

                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                // Replaces the stored session cookies only when the reply carries a cookie
                // collection.
                if (client.Cookie != null)
                {
                    UserInfo.SeesionCookies = client.Cookie.Cast<Cookie>().ToArray();
                }

                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException ex)
            {
                // Codes other than UC6200 and UC6001 are logged and rethrown.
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
            return ProtocolInfo.GetProtocolUrl("P077");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyParam = new Dictionary<string, object>();
            try
            {
                string timeStamp = paramDictionary["timeStamp"];

                // Null when no company matches the user's business, company and department
                // sequences; the null is sent as companyInfo.
                Company companyInfo
                    = UserInfo.loginInfo.companyList
                        .Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq &&
                                    c.compSeq == UserInfo.loginInfo.compSeq &&
                                    c.deptSeq == UserInfo.loginInfo.deptSeq)
                        .FirstOrDefault();

                bodyParam["companyInfo"] = companyInfo;
                bodyParam["timeStamp"] = timeStamp;
                // All keys set by SetSearchRoomList must be present; otherwise
                // KeyNotFoundException is logged and rethrown.
                bodyParam["reqType"] = paramDictionary["reqType"];
                bodyParam["reqSubType"] = paramDictionary["reqSubType"];
                bodyParam["searchType"] = paramDictionary["searchType"];
                bodyParam["pageSize"] = paramDictionary["pageSize"];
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
            var so = serviceObject as Service.ResponseService.SearchRoomListResponse;
            if (so == null) { return; }
            SearchRoomListResult result = so.result;

            string type = paramDictionary["searchType"];
            // Uses the same A/B/other split as SetSearchRoomList, so each instance writes its own
            // key.
            string key = type == "A" ? "searchRoomChatListResult" : type == "B" ? "searchRoomProjectListResult" : "searchRoomMarkListResult";
            
            objDictionary[key] = result;
            // Decryption runs before setProfileImg, whose checks may overwrite lastChat, so their
            // replacement texts are what remains.
            result.DecryptLastChat();
            setProfileImg(result);
        }

        /// <summary>
        /// Acts only on contentType 9 or 10 when the last sender is the logged-in user: MISSED and
        /// CANCELED show VTalkCallDescription, and DENIED with description "default" shows the
        /// CommonCtrl_Cancel resource; other call types, descriptions and senders keep lastChat.
        /// </summary>
        private void CheckVSMgs(Room r)
        {
            if (r.contentType == "9" || r.contentType == "10")
            {
                var sendMe = r.sendEmpSeq == UserInfo.loginInfo.empSeq;
                switch (r.VTalkCallType)
                {
                    case "MISSED":
                        r.lastChat = sendMe ? r.VTalkCallDescription : r.lastChat;
                        break;
                    case "CANCELED":
                        r.lastChat = sendMe ? r.VTalkCallDescription : r.lastChat;
                        break;
                    case "DENIED":
                        r.lastChat = sendMe && r.VTalkCallDescription.Equals("default") ? CysaRex.Properties.Resources.CommonCtrl_Cancel : r.lastChat;
                        break;
                }
            }
        }

        /// <summary>
        /// Rooms of type 5 or 6 with contentType 0 or 4 get the resource text in place of lastChat.
        /// </summary>
        private void CheckSecuMsg(Room r)
        {
            if (r.roomType == "5" || r.roomType == "6")
            {
                if (r.contentType == "0" || r.contentType == "4")
                {
                    r.lastChat = CysaRex.Properties.Resources.비밀_메시지;
                }
            }
        }

        /// <summary>
        /// Same leader rule as in the room-info request: with a leader set, RoomOwner is true only
        /// for receivers whose empSeq matches it.
        /// </summary>
        private void CheckRoomLeaderInfo(Room r)
        {
            if (!string.IsNullOrEmpty(r.roomLeaderEmpSeq))
            {
                foreach (var recv in r.receiver)
                {
                    recv.RoomOwner = recv.empSeq == r.roomLeaderEmpSeq;
                }
            }
        }

        /// <summary>
        /// Despite its name, it also runs the three text and leader checks per room, in that order,
        /// before filling the pictures; each MainPics index i maps to SenderPics[i] and
        /// SenderEmpSeqs[i].
        /// </summary>
        private void setProfileImg(SearchRoomListResult result)
        {
            foreach (var r in result.roomList)
            {
                CheckVSMgs(r);
                CheckSecuMsg(r);
                CheckRoomLeaderInfo(r);

                for (int i = 0; i < r.MainPics.Length; i++)
                {
                    try
                    {
                        string empSeq = r.MainPics[i];
                        
                        // A null or empty empSeq clears both values of slot i.
                        if (empSeq != null && !string.IsNullOrEmpty(empSeq))
                        {
                            // An employee not in UserInfo.OrgEmpList gets a null picture, but its
                            // empSeq is still recorded in the slot.
                            var emp = UserInfo.OrgEmpList.Where(o => o.EmpSeq == empSeq).FirstOrDefault();
                            string originImgPath = emp == null ? null : Common.GetPrfImg(emp.PicFileId, emp.EmpSeq);
                            r.SenderPics[i] = originImgPath == null ? null : Common.ToImage(ImgCachedInfo.GetCachedImg(originImgPath, ImgCachedInfo.Type.Profile));
                            r.SenderEmpSeqs[i] = empSeq;
                        }
                        else
                        {
                            r.SenderPics[i] = null;
                            r.SenderEmpSeqs[i] = null;
                        }
                    }
                    catch(Exception ex)
                    {
                        // A failure clears only slot i and is logged; the loop goes on with the
                        // next slot and the next room.
                        r.SenderPics[i] = null;
                        r.SenderEmpSeqs[i] = null;
                        logger.Error(ex);
                    }
                }
            }
        }
    }
}
