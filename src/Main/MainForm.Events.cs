/*
 * Partial MainForm event handlers that react to chat room windows, push notices, window moves and
 * login-time actions. Open chat windows are looked up by room id in the singleton room managers
 * (Normal, Mark, Project). Each handler catches its own exceptions and logs them through the
 * shared class logger, so a failure never reaches the caller. Server calls run inside
 * CommonUtils.asyncFunc or TaskEx.Run, and their results are applied after the await. OutRoom and
 * ExecTimeOut push their window work onto the UI thread through Invoke. Form bounds are saved as
 * JSON on every move or resize, and ReloadUserSetting restores them before calling SetPosition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CysaRex.Model;
using CysaRex.Info;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Chat;
using CysaRex.Theme;
using Newtonsoft.Json;
using NLog;
using System.Data.SQLite;
using CysaRex.DB;
using CysaRex.Service;
using CysaRex.Properties;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using static CysaRex.DB.SettingInfo;
using BizboxA.PushMqtt.PushModel;
using BizboxA.PushMqtt;


namespace CysaRex.Main
{
    public partial class MainForm : Form, ITheme
    {
        /// <summary>
        /// One static NLog logger shared by every MainForm instance; every catch block in this file
        /// writes to it.
        /// </summary>
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public delegate void ChattingListUpdate(string _roomId);
        /// <summary>
        /// Same signature as OpenOrClose below, so that method can be bound to this delegate.
        /// </summary>
        public delegate void OpenOrCloseRoom(string _roomId, bool _bOpen);
        public delegate void LoginSuccess(bool bCon);

        #region 쪽지함으로 부터 호출되는 이벤트
        public void CloseChatRoom(string _roomId)
        {
            try
            {
                // Only the Normal manager is searched. A room id that is not open there makes the
                // indexer throw KeyNotFoundException, which is logged. The null check matters
                // because a Dictionary indexer throws on a null key.
                if (_roomId != null) NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic[_roomId].ChatRoom.Close();
            }
            catch(Exception e)
            {
                logger.Error(e);
            }
        }

        private void NormalRoomInfoManager_LastChatRefresh(string _roomId, bool bMark)
        {            
            try
            {

            }catch(Exception e)
            {
                logger.Error(e);
            }
        }

        public void MoveToLastChat(string _roomId)
        {
            try
            {
                // Rooms open only in the Mark or Project managers are ignored. SetScroll runs
                // before Activate, so the window comes forward already scrolled.
                if(NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic.ContainsKey(_roomId))
                {
                    ChattingRoom cr = NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic[_roomId].ChatRoom;

                    cr.chattingControl.SetScroll();
                    cr.Activate();
                }
            }
            catch(Exception e)
            {
                logger.Error(e);
            }

        }

        /// <summary>
        /// 채팅방 화면 영역이 변경됨.
        /// </summary>
        /// <param name="_roomId"></param>
        public void RoomBoundsChanged(string _roomId)
        {
            try
            {

            }catch(Exception e)
            {
                logger.Error(e);
            }
        }

        public void OpenOrClose(string _roomId, bool _bOpen)
        {
            try
            {
                // Does nothing while the room-blink option is off, and nothing when _bOpen is
                // false.
                if (OptionInfo.IsRoomBlink == false) return;
                if (_bOpen)
                {
                    FindRoomInfo fri;
                    // Managers are checked in the order Normal, Mark, Project. If an id sits in
                    // more than one, the first match wins.
                    if (NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic.ContainsKey(_roomId))
                    {
                        fri = NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic[_roomId];
                    }
                    else if (MarkRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic.ContainsKey(_roomId))
                    {
                        fri = MarkRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic[_roomId];
                    }
                    else if (ProjectRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic.ContainsKey(_roomId))
                    {
                        fri = ProjectRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic[_roomId];
                    }
                    else
                    {
                        // The room is not open in any manager, so there is no window to update.
                        return;
                    }
                    fri.ChatRoom.MeUpdate();
                }

            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }


        public void RetrieveWhenTaskbar(string _roomId)
        {
            try
            {

            }
            catch(Exception e)
            {
                logger.Error(e);
            }
        }
        #endregion

        
        

        #region MenuOpen

        /// <summary>
        /// 메일 팝업 띄우기
        /// </summary>
        /// <param name="item"></param>
        /// <param name="_url"></param>
        public void ShowMailPopup(Model.Item item, string _url)
        {
            try
            {
                Win_Main.MailContentsPopup popup = new Win_Main.MailContentsPopup();
                // The category is the item path without its leading slashes. For example,
                // "/mySendbox" becomes "mySendbox", which matches MailCategory.mySendbox, so the
                // second argument is false; any other path passes true.
                popup.Open(new MailDetailInfo() { CategoryType = item.path.TrimStart('/'), UID = item.uid }, item.path.TrimStart('/') == MailCategory.mySendbox.ToString() ? false : true);
            }
            catch (Exception e) { logger.Error(e); }
        }

        /// <summary>
        /// 메일 작성 팝업 띄우기
        /// </summary>
        /// <param name="mailInfo"></param>
        /// <param name="_uri"></param>
        public void ShowMailSendPopup(MailInfo mailInfo, string _uri)
        {
            try
            {
                Win_Main.MailSendPopup popup = new Win_Main.MailSendPopup(mailInfo, _uri);
                // Shown modeless with Show, so the main form stays usable while the mail is
                // composed.
                popup.Show();                
            }
            catch (Exception e){logger.Error(e);}
        }



        /// <summary>
        /// 문서 팝업 띄우기
        /// </summary>
        /// <param name="_url"></param>
        public void OpenEApprovalDetailPopup(string _url)
        {
            try
            {
                    // i numbers every piece of _url, BoxDocView pieces included. WS_MAXIMIZE is
                    // the window style flag handed to OpenWebBrowser.
                    int i = 0;
                    int workItemCount = 0;
                    const int WS_MAXIMIZE = 0x01000000;

                        // No tab selected means no URL is opened at all.
                        if (SelectedApprTabCount > 0)
                        {
                            // _url may carry several URLs joined by the literal separator "split &
                            // token"; empty pieces are dropped.
                            foreach (string tmp in _url.Split(new string[] { "split & token" }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                i++;
                                if (tmp.Contains("/General/AppDraft/BoxDocView.do?"))
                                {
                                    //호출주소
                                    workItemCount = tmp.IndexOf("WorkItemID");
                                    // Falls back to the DocID parameter when WorkItemID is absent.
                                    // If neither appears, Substring receives -1 and throws, and
                                    // the outer catch logs it and ends the loop.
                                    if (workItemCount < 0)
                                    {
                                        workItemCount = tmp.IndexOf("DocID");
                                    }
                                    string WorkItemIDStr = tmp.Substring(workItemCount);
                                    // Trace: the piece "...?a=1&WorkItemID=77&b=2" gives the
                                    // substring "WorkItemID=77&b=2". Splitting on '&' gives
                                    // "WorkItemID=77", and splitting on '=' gives "77". The result
                                    // is the eApproval domain plus "/InfiniBox/EA/Draft/77",
                                    // opened in the default browser.
                                    var WorkItemID = WorkItemIDStr.Split(new char[] { '&' })[0].Split(new char[] { '=' })[1];
                                    string url = UserInfo.eApprovalDomain + "/InfiniBox/EA/Draft/" + WorkItemID;

                                    System.Diagnostics.Process.Start(url);
                                }
                                else
                                {
                                    // Only a non-BoxDocView piece in first position is opened. Any
                                    // later such piece shows the maximum-count message, and break
                                    // skips every piece after it. For example, with three plain
                                    // URLs the first opens, the second raises the message, and the
                                    // third is never read.
                                    if (i < 2)
                                    {

                                        string getParam = New.AlertControl.ResultManager.AddComSeqParam(tmp);
                                        WebBrowserUtils.OpenWebBrowser(getParam, WS_MAXIMIZE, Config.EAPPBOX_APPROVAL_WORKINGLIST_WIDTH, Config.EAPPBOX_APPROVAL_WORKINGLIST_HEIGHT);
                                    }
                                    else
                                    {
                                        string[] _msg = new string[1] { Resources.Messages.Msg_MaxWorkingCount };
                                        CustomMessageBox.Show(_msg, 1, this);
                                        break;
                                    }
                                }
                            }

                        }
            }
            catch(Exception e) { logger.Error(e); }
        }

        /// <summary>
        /// 일정 팝업 띄우기
        /// </summary>
        private void ShowScheducalCalendar()
        {
            try
            {
                // The calendar is created once and kept in the field; later calls leave the
                // existing instance alone.
                if (ScheduleCalendar == null)
                {
                    ScheduleCalendar = new Win_Schedule.ScheduleCalendar(this);
                }
            }
            catch(Exception e) { logger.Error(e); }
        }
        #endregion

        #region WS_RefreshViewEventHandler

        private void MainForm_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // Bounds are not recorded while minimized, so the saved rectangle stays the last
                // normal position. The Resize handler below repeats this same logic.
                if (this.WindowState != FormWindowState.Minimized)
                {
                    LastFormRect = DesktopBounds;

                    // m_UserSetting is passed by ref, so SetUserSetting can replace it.
                    // SettingFileManager is only called when SetUserSetting returns true.
                    if (UserSettingStorage.SetUserSetting(ref m_UserSetting, "LastMessengerFormChangeBound", JsonConvert.SerializeObject(LastFormRect)))
                    {
                        SettingFileManager.SetUserSettingParseFromJson(m_UserSetting);
                    }
                }
            }
            catch(Exception ex){ logger.Error(ex); }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState != FormWindowState.Minimized)
                {
                    LastFormRect = DesktopBounds;

                    if (UserSettingStorage.SetUserSetting(ref m_UserSetting, "LastMessengerFormChangeBound", JsonConvert.SerializeObject(LastFormRect)))
                    {
                        SettingFileManager.SetUserSettingParseFromJson(m_UserSetting);
                    }
                }
            }
            catch (Exception ex) { logger.Error(ex); }
        }


        public void SetPosition()
        {
            try
            {
                // PersistenceFormPosStatus == false is true only when it holds false; null falls
                // to the else branch. Resetting it to null sends the next call to the else branch,
                // unless the saved-position option is off.
                if (!OptionInfo.IsFormPosUseSaved || PersistenceFormPosStatus == false)
                {
                    PersistenceFormPosStatus = null;

                    // Both values are the gap between the current width and a DPI-scaled target of
                    // 1024 or 1280. The width assigned afterwards is the unscaled constant.
                    float smallCalc = (1024 * DeviceInfo.dpiRatio) - Bounds.Width;
                    float bigCalc = (1280 * DeviceInfo.dpiRatio) - Bounds.Width;

                    if (smallCalc >= 0 && bigCalc <= 0 && smallCalc >= Math.Abs(bigCalc))
                        this.Width = 1280;
                    else
                        this.Width = 1024;
                }
                else
                {
                    if (OpenFirstTimePos == false)
                    {
                        // The flag makes the centering on the parent happen only on the first
                        // call.
                        OpenFirstTimePos = true;
                        CommonUtils.FormMoveCenterParent(this);
                    }
                }
                
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        #endregion

        #region 이벤트_알림 통신
        public void SocketMessageProcess(string pPacketId, string pMessage)
        {
            try
            {
               
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }
        
        /// <summary>
        /// 모바일과 웹 읽음 처리
        /// </summary>
        /// <param name="_roomId"></param>
        /// <param name="_seq"></param>
        private void SendPCConfirmChatInfo(string _roomId, int _seq)
        {
            try
            {

            }
            catch(Exception e)
            {
                logger.Error(e);
            }
        }

        

        private int SendPCConfirmChatRequest(ConfirmChatRequest req)
        {
            try
            {                
            }
            catch (Exception e) { logger.Error(e); return -1; }

            return -1;
        }

        

        private void ExecTimeOut(object o)
        {
            // Accepts a SingleSendTimeOut (total wait and poll interval, both in seconds) or a
            // bare int (total wait, polled every second). Any other argument is logged and
            // ignored.
            int waitSec;
            int checkTerm;

            try
            {
                if (o is SingleSendTimeOut ssto)
                {
                    waitSec = ssto.timeOutWaitSec;
                    checkTerm = ssto.checkTermSec;
                }
                else if (o is int i)
                {
                    waitSec = i;
                    checkTerm = 1;
                }
                else
                {
                    logger.Error("메세지 전송, 파일 업로드 잘못된 매개변수 체크");
                    return;
                }


                // Polls waitSec / checkTerm times using integer division; for example, 10 / 3
                // gives 3 polls, about 9 seconds. A checkTerm of 0 throws DivideByZeroException,
                // which is logged.
                for (int i = 0; i < waitSec / checkTerm; i++)
                {
                    // The pending send finished within the wait, so no timeout handling or message
                    // follows.
                    if (!MasterSendService.HasSendReq())
                        return;


                    // Thread.Sleep blocks the thread that runs this method for each interval.
                    Thread.Sleep(checkTerm * 1000);
                }

                // Reached only when every poll still saw a pending request. Queued sends are
                // cleared first; the disconnect and message then run on the UI thread.
                MasterSendService.ClearSend();
            }
            catch (Exception e) { logger.Error(e); return; }

            // Invoke runs the forced disconnect and the dialog on the form's thread, because the
            // dialog is owned by this form.
            this.Invoke(new MethodInvoker(delegate
            {
                try
                {
                    MasterSendService.TimeOutForceDisconnect();

                    //전송에 실패했습니다.(\r\n1. 작성하신 내용을 확인 후 다시 시도해 주세요.\r\n2. 동일 문제 발생시 네트워크 확인 또는 관리자 문의 후 작업해 주세요.
                    CustomMessageBox.ShowOk(Resources.Messages.Msg_SendMessageFail, this);
                }
                catch (Exception e) { logger.Error(e); }
            }));
        }

        private async void RefreshMainCount()
        {
                // The count request runs inside asyncFunc with empty arguments. Any exception,
                // including a missing "mainCntResult" key, turns into a null result.
                MainCountResult result = await CommonUtils.asyncFunc(() =>
                {
                    try
                    {
                        Dictionary<string, string> args = new Dictionary<string, string>();

                        Dictionary<string, object> reVal = new Dictionary<string, object>();

                        MainCountRequest.SetMainCount(args, reVal, false);

                        return reVal["mainCntResult"] as MainCountResult;

                    }
                    catch (Exception e)
                    {
                        logger.Error(e);
                        return null;
                    }
                });

                // On a null result the counters keep their old values.
                if (result != null)
                {
                    RefMainCount(result.mailCnt, result.eApprovalCnt, result.eApprovalRefCnt, result.messageCnt, result.alertCnt, result.mentionCnt);
                    mainTab.RefreshTalkCount(result.normalCnt, result.projectCnt, result.talkMarkCnt);                    
                }
        }

        private void ResNoticeGetList(object sender)
        {
            try
            {
                // Forwards the notice change to infoControl with the "ADD" marker.
                infoControl.OnTimeChangeNotice("ADD");
            }
            catch (Exception e) { logger.Error(e); }
        }
        
        #endregion


        #region 로그인과 함께 생성되는 이벤트

        public void SetNotify(BizboxA.PushMqtt.PushModel.Notice notice)
        {
            try
            {
                // Notices sent by the logged-in user are dropped. Notices with no sender still go
                // on.
                if (notice.sender != null && notice.sender.empSeq == UserInfo.loginInfo.empSeq) return;

                if (notice.notiType == "chatRoomChange")
                {
                    // Chat room changes are shown whatever the check status is.
                    ChatNotice.ShowChatNotice(notice, this);
                }
                else
                {
                    CheckStatus cs = OptionInfo.GetCheckStatus();
                    // Each branch reads the status a second time and shows a pop-up only if the
                    // status still matches the expected value: GetCheckStatus answers MacOFFUserON
                    // with UserON, MacONUserOFF with UserOFF and MacONUserON with itself. Any other
                    // status shows nothing.
                    switch (cs)
                    {
                        case CheckStatus.MacOFFUserON:
                            cs = OptionInfo.GetCheckStatus();
                            if (cs == CheckStatus.UserON)
                                ShowNoticeControl(notice);
                            break;
                        case CheckStatus.MacONUserOFF:
                            cs = OptionInfo.GetCheckStatus();
                            if (cs == CheckStatus.UserOFF)
                                ShowSfMessageNotice(notice);
                            break;
                        case CheckStatus.MacONUserON:
                            cs = OptionInfo.GetCheckStatus();
                            if (cs == CheckStatus.MacONUserON)
                                ShowNoticeControl(notice);
                            break;
                    }
                }


            }catch(Exception e) { logger.Error(e); }

        }


        public void ShowSfMessageNotice(BizboxA.PushMqtt.PushModel.Notice notice)
        {
            SfMessageNotice ucSfMessageNotice = new SfMessageNotice(notice);
            // TopLevel and TopMost are set before Show so the popup appears above other windows. A
            // new popup is made for each notice and is not tracked by the form.
            ucSfMessageNotice.TopLevel = true;
            ucSfMessageNotice.TopMost = true;
            ucSfMessageNotice.Activate();
            ucSfMessageNotice.Show();
          
        }

        private void ShowNoticeControl(BizboxA.PushMqtt.PushModel.Notice notice)
        {
            // Same pattern as ShowSfMessageNotice, using the NoticeControl popup.
            NoticeControl ucNoticeControl = new NoticeControl(notice);
            ucNoticeControl.TopLevel = true;
            ucNoticeControl.TopMost = true;
            ucNoticeControl.Activate();
            ucNoticeControl.Show();

        }




        public void RemoveRoom(string _roomId)
        {
            try
            {
                // Only windows open in the Normal manager are force-closed; a room open nowhere is
                // left alone.
                if (NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic.ContainsKey(_roomId))
                {
                    NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic[_roomId].ChatRoom.ForceClose();
                }
            }
            catch(Exception e) { logger.Error(e); }
        }

        #endregion

        #region UserSetting
        public void ReloadUserSetting()
        {
            try
            {
                // The settings of the logged-in user are loaded first; the bounds and size values
                // below are read after that.
                m_UserSetting = SettingFileManager.GetUserSettingByUserInfo(UserInfo.loginInfo);

                
                LastFormRect = SettingFileManager.GetLastFormRectOrDefault();
                // Setting DesktopBounds can raise LocationChanged and Resize, whose handlers save
                // the same rectangle back.
                DesktopBounds = LastFormRect;

                // The defaults are the current Width for the main form width and true for the
                // minimum-height flag.
                LastMainFormWidth = SettingFileManager.GetLastMainFormWidthOrDefault(this.Width);
                LastMinimumHeightChange = SettingFileManager.GetLastMinimunHeightChangeOrDefault(true);

                // Runs last, so it can override the restored width or center the form.
                SetPosition();
            }
            catch(Exception e)
            {
                logger.Error(e);
            }
        }
        #endregion

        #region 채팅방 초대, 강퇴로 인한 리프레쉬
        public void InviteRoom(BizboxA.PushMqtt.PushModel.RefreshChatRoomList r)
        {
            try
            {
                // The room type is passed as a string so RefChatRoom can send "B" to the project
                // list.
                RefChatRoom(r.roomId, r.roomType.ToString());
            }
            catch (Exception e) { logger.Error(e); }
        }

        public void OutRoom(BizboxA.PushMqtt.PushModel.RefreshChatRoomList r)
        {
            try
            {

                //내가 나가서 그룹채팅방이 없어진다.
                //roomId를 보내고
                //메모리상에 해당 채팅방이 있다면 List에서 Remove해 준다
                bool itsMe = r.empSeq == UserInfo.loginInfo.empSeq;

                Room room;


                // Someone else left: that member is dropped from the room's receiver list, and the
                // name and image are rebuilt. RG/RP map to the normal list, RM/PP to the mark
                // list, and B to the project list. Any other type changes no list.
                if (!itsMe)
                {
                    switch (r.roomType.ToString())
                    {
                        case "RG":
                        case "RP":
                            // Single throws when the room is missing from the list or appears
                            // twice. The catch then logs it, and the window update below is
                            // skipped.
                            room = mainTab.NormalChatRoomList.RoomList.roomCollection.Single(i => i.roomId == r.roomId);

                            room.receiver = room.receiver.Where(rcv => rcv.empSeq != r.empSeq).ToList();
                            room.GetChatName();
                            room.GetImg();

                            break;

                        case "RM":
                        case "PP":
                            room = mainTab.MarkCharRoomList.RoomList.roomCollection.Single(i => i.roomId == r.roomId);

                            room.receiver = room.receiver.Where(rcv => rcv.empSeq != r.empSeq).ToList();
                            room.GetChatName();
                            room.GetImg();

                            break;


                        case "B":
                            room = mainTab.ProjectChatRoomList.RoomList.roomCollection.Single(i => i.roomId == r.roomId);

                            room.receiver = room.receiver.Where(rcv => rcv.empSeq != r.empSeq).ToList();
                            room.GetChatName();
                            room.GetImg();

                            break;
                    }
                }
                else
                {
                    // The logged-in user left, so the room is removed from the matching list,
                    // using the same type-to-list mapping.
                    switch (r.roomType.ToString())
                    {
                        case "RG":
                        case "RP":
                            mainTab.NormalChatRoomList.RoomList.roomCollection.Remove(mainTab.NormalChatRoomList.RoomList.roomCollection.Single(i => i.roomId == r.roomId));
                            break;
                        case "RM":
                        case "PP":
                            mainTab.MarkCharRoomList.RoomList.roomCollection.Remove(mainTab.MarkCharRoomList.RoomList.roomCollection.Single(i => i.roomId == r.roomId));
                            break;
                        case "B":
                            mainTab.ProjectChatRoomList.RoomList.roomCollection.Remove(mainTab.ProjectChatRoomList.RoomList.roomCollection.Single(i => i.roomId == r.roomId));
                            break;
                    }
                }

                // Window changes run on the UI thread, and only windows open in the Normal manager
                // are touched. The leaver's own window is force-exited and closed; otherwise only
                // the departed member is removed from the open window.
                this.Invoke(new MethodInvoker(delegate () {
                    if (itsMe)
                    {
                        if (NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic.ContainsKey(r.roomId))
                        {
                            ChattingRoom chatRoom = NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic[r.roomId].ChatRoom;
                            chatRoom.ForceOut();
                            chatRoom.Close();
                        }
                    }
                    else
                    {
                        if (NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic.ContainsKey(r.roomId))
                        {
                            ChattingRoom chatRoom = NormalRoomInfoManager.GetInstance.FindOpenChatRoomInfoDic[r.roomId].ChatRoom;
                            chatRoom.ForceExitMember(r.empSeq);
                        }
                    }
                }));
            }
            catch (Exception e) { logger.Error(e); }
        }
        
        #endregion

        #region 채팅방 리프레쉬
        private async void RefChatRoom(string _roomId, string _roomType)
        {
                // A null or empty id triggers no request.
                if (!string.IsNullOrEmpty(_roomId))
                {
                    Room room = await CommonUtils.asyncFunc(() =>
                    {
                        try
                        {
                            Dictionary<string, string> args = new Dictionary<string, string>();

                            Dictionary<string, object> reVal = new Dictionary<string, object>();
                            args["roomId"] = _roomId;

                            SearchRoomInfoRequest req = new SearchRoomInfoRequest();
                            req.SetRoomInfo(args, reVal);

                            SearchRoomInfoResult rs4Data = reVal["searchRoomInfoResult"] as SearchRoomInfoResult;

                            // A failed lookup, a missing result or an exception returns null, and
                            // no list is refreshed.
                            return rs4Data == null ? null : rs4Data.roomInfo;

                        }
                        catch (Exception e)
                        {
                            logger.Error(e);
                            return null;
                        }
                    });

                    if (room != null)
                    {
                        // "B" rooms refresh the project list and every other type refreshes the
                        // normal list. A room with markYn "Y" is also refreshed in the mark list,
                        // so it is updated in two lists.
                        if (_roomType.Equals("B"))
                        {
                            mainTab.ProjectChatRoomList.RefreshRoom(room);
                        }
                        else
                        {
                            mainTab.NormalChatRoomList.RefreshRoom(room);
                        }

                        
                        if (room.markYn == "Y")
                        {
                            mainTab.MarkCharRoomList.RefreshRoom(room);
                        }

                    }

                }
        }
        #endregion

        #region 알림갯수 갱신
        public async void RefreshAlert(BizboxA.PushMqtt.PushModel.Notice notice, bool bIgnoreAlert = false)
        {
            try
            {
                // The key joins type and subtype with an underscore; for example, eventType "A"
                // and eventSubType "B" give "A_B".
                string eventid = notice.eventType + "_" + notice.eventSubType;
                string alertoption = "alertYn";
                string popupoption = "portalYn";

                // With no user preference stored for the key, the notice's own alertYn decides.
                // With one stored, both it and alertYn must be "Y". bIgnoreAlert suppresses the
                // popup either way. A notice without an "alertYn" entry throws on the indexer, and
                // the exception is logged.
                if (!UserInfo.loginInfo.alertDic.ContainsKey(eventid))
                {
                    if (!bIgnoreAlert && notice.setting[alertoption] == "Y")
                    {
                        SetNotify(notice);
                    }
                }
                else if (UserInfo.loginInfo.alertDic[eventid] == "Y" && notice.setting[alertoption] == "Y" && !bIgnoreAlert)
                {                    
                    SetNotify(notice);
                }


                // A portalYn entry that is present but not "Y" stops the method before the count
                // refresh. When the entry is absent, the counts are still refreshed.
                if (notice.setting.ContainsKey(popupoption))
                {
                    if (!(notice.setting.ContainsKey(popupoption) && notice.setting[popupoption] == "Y"))
                    {
                        return;
                    }
                }

                MainCountResult result = await CommonUtils.asyncFunc(() =>
                {
                    try
                    {
                        Dictionary<string, string> args = new Dictionary<string, string>();

                        Dictionary<string, object> reVal = new Dictionary<string, object>();
                        MainCountRequest.SetMainCount(args, reVal, false);

                        return reVal["mainCntResult"] as MainCountResult;

                    }
                    catch (Exception e)
                    {
                        logger.Error(e);
                        return null;
                    }
                });

                // Both calls can run for one result. Zero counts make no call, so this method
                // never clears an alert state.
                if (result != null)
                {
                    if (result.alertCnt > 0)
                    {
                        infoControl.RefreshAlertState(true, false);
                    }

                    if (result.mentionCnt > 0)
                    {
                        infoControl.RefreshAlertState(true, true);
                    }
                }
                
            }
            catch (Exception e) { logger.Error(e); }

        }

        #endregion

        #region 대참 다시 가져오기 (재로그인 타이밍)

        private async Task SearchAgentList()
        {
            // The agent list request runs on a background task. Its exceptions are logged inside,
            // so awaiting this Task never faults.
            await TaskEx.Run(() =>
            {
                try
                {
                    Result reVal = new Result();
                    AgentListRequest.SetAgentList(ref reVal);
                }
                catch (Exception e) { logger.Error(e); }
            });
        }
        #endregion


        #region 자동출근
        internal async void SetAutoAttend()
        {
                    // Auto-attend runs only when the login flag goToWorkYn is "Y", the user option
                    // is on, and the app setting allows it.
                    if (!string.IsNullOrEmpty(UserInfo.loginInfo.goToWorkYn) && UserInfo.loginInfo.goToWorkYn.Equals("Y")
                        && OptionInfo.UseAutoAttend
                        && AppSettingInfo.MSG_AUTO_ATTEND)
                    {
                        // Picks the first menu link with linkKind "A" and linkParam "1". A null
                        // menu list is treated as empty, and no match means no request.
                        MsgMenuLink menu = (MenuLinkInfo.GetMsgMenuList() ?? Enumerable.Empty<MsgMenuLink>()).Where(l => l.linkKind == "A" && l.linkParam == "1").FirstOrDefault();

                        if (menu != null)
                        {
                            // Above setupVersionSeq 3168, a link token is requested first.
                            // Otherwise the attendance request is sent directly with the user's
                            // identifiers and local IP.
                            if (UserInfo.loginInfo.setupVersionSeq > 3168)
                            {
                                MsgLinkTokenResult result = await CommonUtils.asyncFunc(() =>
                                {
                                    try
                                    {
                                        Dictionary<string, string> args = new Dictionary<string, string>();
                                        Dictionary<string, object> reVal = new Dictionary<string, object>();

                                        args["langCode"] = UserInfo.loginInfo.nativeLangCode;
                                        args["linkType"] = "L";
                                        args["lSeq"] = menu.linkSeq;
                                        

                                        // A false return from the token request yields null, and
                                        // no attendance request is sent.
                                        if (MsgLinkTokenRequest.SetMsgLinkToken(args, reVal))
                                        {
                                            return reVal["msgLinkTokenResult"] as MsgLinkTokenResult;
                                        }
                                        else
                                        {
                                            return null;
                                        }

                                        
                                    }
                                    catch( Exception ex )
                                    {
                                        logger.Error(ex);

                                        return null;
                                    }
                                });

                                if (result != null)
                                {
                                    // The URL is compDomain plus targetUrl with the query
                                    // linkType=L, ssoToken and groupSeq appended.
                                    ComeLeaveRequest comeLeaveReq = new ComeLeaveRequest(string.Format("{0}{1}?linkType=L&ssoToken={2}&groupSeq={3}", menu.compDomain, menu.targetUrl, result.ssoToken, UserInfo.loginInfo.groupSeq));

                                    comeLeaveReq.SendGetRequest();
                                }
                                
                            }
                            else
                            {
                                ComeLeaveRequest comeLeaveReq = new ComeLeaveRequest(menu.compDomain + menu.targetUrl
                                , UserInfo.GroupId,
                                UserInfo.loginInfo.empSeq,
                                UserInfo.loginInfo.deptSeq,
                                UserInfo.loginInfo.compSeq,
                                menu.linkParam,
                                CommonUtils.GetLocalIP());
                                // Fired once; the result is not checked here.
                                comeLeaveReq.SendRequest(false);


                            }
                        }
                    }
        }
        #endregion



    }
}
