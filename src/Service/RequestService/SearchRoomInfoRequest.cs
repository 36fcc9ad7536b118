/*
 * Fetches one room's details by roomId and prepares them for display. SetRoomInfo sets pId P169
 * and calls DoService, which requests the P169 URL, updates the session cookies and passes the
 * reply to SetRepository. SetRepository stores the result under searchRoomInfoResult and then
 * adjusts its room: rooms of type 5 or 6 get a resource text as their last message, up to four
 * other members get profile pictures, and the leader among the receivers is flagged. Failures are
 * written with Common.WriteErrorLog, labelled by method and type name.
 */
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;

namespace CysaRex.Service.RequestService
{
    public class SearchRoomInfoRequest : BaseRequest
    {
        private NLog.ILogger _logger = LogManager.GetCurrentClassLogger();
        private static readonly Lazy<SearchRoomInfoRequest> lazy = new Lazy<SearchRoomInfoRequest>(() => new SearchRoomInfoRequest());
        private static SearchRoomInfoRequest Instance
        {
            get { return lazy.Value; }
        }

        /// <summary>
        /// Rewrites pId in the caller's dictionary, then runs the request; the result arrives in
        /// objectDictionary.
        /// </summary>
        public void SetRoomInfo(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            AddBaseParam(paramDictionary);
            DoService(paramDictionary, objectDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P169");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            Service.Http.HttpContext client = null;
            try
            {
                client = MakeHttpContext(paramDictionary);

                Service.ResponseService.SearchRoomInfoResponse response = DoPost<Service.ResponseService.SearchRoomInfoResponse>(client);

                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                if (client.Cookie != null)
                {
                    UserInfo.SeesionCookies = client.Cookie.Cast<Cookie>().ToArray();
                }

                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException ex)
            {
                // The two other-device login codes are swallowed without logging, so SetRepository
                // has not run and objDictionary stays unchanged.
                if (ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, ex);
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoService", GetType().Name, ex);
                throw ex;
            }
            finally
            {
                client?.Dispose();
            }
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P169");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyParam = new Dictionary<string, object>();
            try
            {
                // FirstOrDefault yields null when no company matches all three sequences, and that
                // null is sent as companyInfo.
                Company companyInfo
                    = UserInfo.loginInfo.companyList
                        .Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && 
                                    c.compSeq == UserInfo.loginInfo.compSeq && 
                                    c.deptSeq == UserInfo. loginInfo.deptSeq)
                        .FirstOrDefault();

                // A missing roomId throws KeyNotFoundException, which is logged and rethrown.
                string roomId = paramDictionary["roomId"];

                bodyParam["companyInfo"] = companyInfo;
                bodyParam["roomId"] = roomId;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, ex);
                throw ex;
            }
            return bodyParam;
        }

        /// <summary>
        /// Only when a leader is set: each receiver's RoomOwner becomes true exactly when its
        /// empSeq equals the leader's; with no leader, the flags are left untouched.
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

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            var so = serviceObject as Service.ResponseService.SearchRoomInfoResponse;
            if (so == null) { return; }
            SearchRoomInfoResult result = so.result;
            
            // The result is stored before the adjustments below, which edit the properties of its
            // roomInfo directly.
            objDictionary["searchRoomInfoResult"] = result;

            CheckSecuMsg(result.roomInfo);
            SetProfileImg(result.roomInfo);
            CheckRoomLeaderInfo(result.roomInfo);
        }

        private void CheckSecuMsg(Room room)
        {
            // Sets the language code from the user's native language before the resource string
            // below is read.
            CysaRex.DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            // Only rooms of type 5 or 6 with contentType 0 or 4 get the replacement text.
            if (room.roomType == "5" || room.roomType == "6")
            {
                if (room.contentType == "0" || room.contentType == "4")
                {
                    room.lastChat = CysaRex.Properties.Resources.비밀_메시지;
                }
            }
        }

        private void SetProfileImg(Room room)
        {
            // An empty receiver list leaves the picture slots as they are.
            if (room.receiver.Count == 0) return;
            // Excludes the logged-in user, so a room holding only that user gets no pictures.
            var receivers = room.receiver.Where(u => u.empSeq != UserInfo.loginInfo.empSeq);

            if (receivers.Count() > 0)
            {
                try
                {
                    // At most four others are kept; example: receivers me, A, B fill slot 0 with A
                    // and slot 1 with B, leaving slots 2 and 3 unchanged.
                    var tmpReceivers = receivers.Select(e => e.empSeq).Take(4);
                    var arrEmp = tmpReceivers.ToArray();
                    for (int i = 0; i < arrEmp.Length; i++)
                    {
                        if (arrEmp[i] != null)
                        {
                            // An employee missing from UserInfo.OrgEmpList, or without a profile
                            // path, gets a null picture, while its empSeq is still recorded.
                            var emp = UserInfo.OrgEmpList.Where(o => o.EmpSeq == arrEmp[i]).FirstOrDefault();
                            string originImgPath = emp == null ? null : Common.GetPrfImg(emp.PicFileId, emp.EmpSeq);
                            room.SenderPics[i] = originImgPath == null ? null : Common.ToImage(ImgCachedInfo.GetCachedImg(originImgPath, ImgCachedInfo.Type.Profile));
                            room.SenderEmpSeqs[i] = arrEmp[i];
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and swallowed; slots filled before it keep their new
                    // values, and the rest stay unchanged.
                    _logger.Error(ex);
                }
            }
        }
    }
}
