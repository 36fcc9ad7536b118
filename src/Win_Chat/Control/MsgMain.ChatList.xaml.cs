/*
 * Manages a chat room's participant list and its message list. SetRecvList builds the participant
 * collection from an employee lookup plus resigned receivers and binds it to ReceiverListBox.
 * RefRecvList then keeps that collection in step with later member lists by comparing empSeq
 * values. Message pages are requested through the ChatUpdateBg worker and merged into the shared
 * chatCollection: SetChat and BringChat add whole pages, UpdateChat merges server updates, and
 * LocalWriteChat appends locally written chats. Changes to chatCollection are mostly sent to the
 * UI thread through ViewSource.Dispatcher, and SetInsertChat and SetAddChat fill in file images
 * asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service;
using ResponseService = CysaRex.Service.ResponseService;

namespace CysaRex.Win_Chat.Control
{
    /// <summary>
    /// 메신저 채팅룸 메인 페이지
    /// </summary>
    public partial class MsgMain : UserControl
    {
        /// <summary>
        /// 대화상대 설정
        /// </summary>
        /// <param name="_recvList"></param>
        private void SetRecvList(List<ResponseService.Receiver> _recvList)
        {
            // Any failure in the lookup, mapping or resigned-receiver step is logged, and
            // RecvCollection and the list box keep their previous contents.
            try
            {
                // empSeq values are kept in incoming order, and nulls are kept too; the same list
                // feeds both the employee lookup and the resigned-receiver lookup.
                List<string> empList = _recvList.Select(r => r.empSeq).ToList();
                // Each empSeq is wrapped in single quotes with inner quotes doubled, and a null
                // becomes an empty string, so ["A1","O'K"] becomes 'A1','O''K'. The result keeps
                // the first row per EmpSeq and is sorted by EmpName, then OrderText.
                List<Emp> list = Emp.GetGhostEmpInfo(String.Join(",", empList.Select(r => "'" + (r ?? string.Empty).Replace("'", "''") + "'"))).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).OrderBy(x => x.EmpName).ThenBy(x => x.OrderText).ToList();
                // When the lookup returns no employees nothing is bound, so resigned receivers
                // alone never replace the current list.
                if (list != null && list.Count() > 0)
                {
                    // RoomOwner starts as a comparison with m_parent.RoomOwer; the loop below may
                    // overwrite it.
                    List<ResponseService.Receiver> receiverList = list.Select(r => new ResponseService.Receiver
                    {
                        positionName = r.Position,
                        empName = r.EmpName,
                        empSeq = r.EmpSeq,
                        email = r.EmailAddr,
                        mobile = r.MobileTelNum,
                        UserState = UserInfo.GetUserState(r.EmpSeq),
                        RoomOwner = r.EmpSeq == m_parent.RoomOwer
                    }).ToList();
                    // Resigned receivers are appended after the sorted active ones, so they always
                    // appear at the end of the list.
                    List<ResponseService.Receiver> removeEmp = Common.GetResignedReceiver(empList);
                    if (removeEmp != null && removeEmp.Count() > 0)
                    {   // 퇴사 대상자 추가
                        receiverList.AddRange(removeEmp);
                    }

                    // For every built receiver whose empSeq appears in the incoming list, the
                    // caller's RoomOwner flag replaces the computed one. Receivers without a match
                    // keep the RoomOwer comparison.
                    foreach (var r in receiverList)
                    {
                        var found = _recvList.Where(rcvr => rcvr.empSeq == r.empSeq).FirstOrDefault();
                        if (found != null)
                        {
                            r.RoomOwner = found.RoomOwner;
                        }
                    }

                    // The collection is replaced on the calling thread, but binding and SetExit
                    // run later on the UI thread through BeginInvoke, so SetExit sees the new
                    // count.
                    RecvCollection = new ObservableCollection<ResponseService.Receiver>(receiverList);
                    Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // 대화방 퇴장하기 설정
                        SetExit();
                        ReceiverListBox.ItemsSource = RecvCollection;
                    }));
                }
            }
            catch (Exception ex)
            {
                CysaRex.Service.Common.WriteErrorLog("SetRecvList", "MsgMain", ex);
            }
        }
        /// <summary>
        /// Walks the bound items and refreshes UserState for every Receiver whose empSeq matches.
        /// Duplicates are all updated and items of other types are skipped.
        /// </summary>
        public void UpdateUserState(string empSeq)
        {
            foreach (object item in ReceiverListBox.Items)
            {
                if (item != null && item is CysaRex.Service.ResponseService.Receiver)
                {

                    CysaRex.Service.ResponseService.Receiver receiver = item as CysaRex.Service.ResponseService.Receiver;

                    if (receiver.empSeq == empSeq)
                        receiver.UserState = CysaRex.Info.UserInfo.GetUserState(empSeq);

                }
            }
        }
        /// <summary>
        /// userType 에 따른 대화방 퇴장하기 텍스트
        /// 참여자가 없을 경우도 퇴장하기 추가 (신규 대화방에서 퇴장 후 본인이 다시 대화방 열었을 때의 경우)
        /// </summary>
        public void SetExit()
        {
            // 프로젝트 대화방 예외
            if (m_roomType != RoomType.System && m_roomType != RoomType.Project)
            {
                // The 99-participant threshold: 99 members gives true and 98 gives false. The
                // result is stored in info and also passed to SetAddAble.
                info.ExitDisable = RecvCollection.Count >= 99;
                m_parent.SetAddAble(info.ExitDisable);
                // Every room type other than System and Project passes false here, whatever the
                // count.
                m_parent.SetBusimanaAble(false);
            }
            else
            {
                // 프로젝트 이름 변경
                if (!string.IsNullOrEmpty(this.RoomId) && m_roomType != RoomType.OneOnOne && m_roomType != RoomType.Group) // 1:1, 그룹 대화방 강제 퇴장 못하도록 수정
                {
                    // System and Project rooms with a RoomId reuse the stored info.ExitDisable
                    // without recomputing it from the current count.
                    m_parent.SetExitAble(info.ExitDisable);
                    m_parent.SetRenameAble(info.ExitDisable);
                }
            }
        }

        /// <summary>
        /// Syncs participants by comparing counts only. A longer refList adds members whose empSeq
        /// is new, a shorter one removes members no longer present, and equal counts change
        /// nothing.
        /// </summary>
        public void RefRecvList(ObservableCollection<ResponseService.Receiver> refList)
        {
            // Nothing to sync until SetRecvList has created the collection.
            if (RecvCollection == null)
                return;

            if (refList.Count > RecvCollection.Count)
            {
                // New members are refList entries whose empSeq is not yet in RecvCollection.
                IEnumerable<string> empList = refList.Where(u => !RecvCollection.Select(r => r.empSeq).Contains(u.empSeq)).Select(u => u.empSeq);
                // Only employees found in OrgEmpList are added, so a new empSeq with no org entry
                // is skipped.
                foreach (Emp r in Info.UserInfo.OrgEmpList.Where(r => empList.Contains(r.EmpSeq)))
                    Dispatcher.Invoke(new Action(() =>
                    {
                        // Each add runs synchronously on the UI thread because the collection is
                        // bound. RoomOwner comes from RoomOwer, not from refList.
                        RecvCollection.Add(new ResponseService.Receiver { positionName = r.Position, empName = r.EmpName, empSeq = r.EmpSeq, UserState = UserInfo.GetUserState(r.EmpSeq), RoomOwner = r.EmpSeq == m_parent.RoomOwer });
                    }));

                // The participant threshold is re-evaluated after additions only; removals do not
                // call SetExit.
                SetExit();
            }
            else if (refList.Count < RecvCollection.Count)
            {
                // Snapshotting into an array lets the removals below change RecvCollection without
                // disturbing this query.
                ResponseService.Receiver[] removeEmp = RecvCollection.Where(r => !refList.Select(u => u.empSeq).Contains(r.empSeq)).ToArray();
                for (int i = 0; i < removeEmp.Length; i++)
                {
                    ResponseService.Receiver r = removeEmp[i];
                    // r is a fresh local on each iteration, so each queued action removes its own
                    // receiver.
                    Dispatcher.Invoke(new Action(() =>
                    {
                        RecvCollection.Remove(r);
                    }));
                }
            }
        }

        /// <summary>
        /// Clears the message list and asks the worker for ten messages of the given room around
        /// the given timestamp and chat id. If the worker is busy the request is dropped.
        /// </summary>
        public void SetSearchChat(string chatId, string _roomId, string _timeStamp)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data["roomId"] = _roomId;
            data["timeStamp"] = _timeStamp;
            data["reqType"] = "2";
            data["reqSubType"] = "Y";
            data["pageSize"] = "10";
            data["ChatId"] = chatId;

            // The clear happens only when the request is actually started, so a dropped request
            // leaves the view intact.
            if (!ChatUpdateBg.IsBusy)
            {
                chatCollection.Clear();
                ChatUpdateBg.RunWorkerAsync(data);
            }
        }

        /// <summary>
        /// Requests another page of the current room from the given timestamp, 20 messages by
        /// default, without clearing. Nothing happens while the worker is busy.
        /// </summary>
        private void MoveSearchChat(string _timeStamp, string _count = "20")
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data["roomId"] = RoomId;
            data["timeStamp"] = _timeStamp;
            data["reqType"] = "1";
            data["reqSubType"] = "N";
            data["pageSize"] = _count;
            if (!ChatUpdateBg.IsBusy)
            {
                ChatUpdateBg.RunWorkerAsync(data);
            }
        }

        /// <summary>
        /// Two chats share a file only when the old one is a file chat with the same fileId;
        /// _ref.file is read for every candidate.
        /// </summary>
        private bool HasFile(ResponseService.Chat _old, ResponseService.Chat _ref)
        {
            return _old.IsFile && _old.file.fileId == _ref.file.fileId;
        }

        private bool HasChatId(ResponseService.Chat _old, ResponseService.Chat _ref)
        {
            return _old.chatId == _ref.chatId;
        }

        /// <summary>
        /// Profile images are loaded on the calling thread, except in System rooms. Each chat is
        /// then inserted at index 0 on the UI thread, so [a, b, c] ends up at the top as c, b, a.
        /// </summary>
        private void SetChat(List<ResponseService.Chat> _chatList, RoomType _roomType)
        {
            if (_roomType != RoomType.System)
                CysaRex.Service.Common.SetChatPrfImages(_chatList);

            ViewSource.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                foreach (var r in _chatList)
                {
                    SetInsertChat(r);

                    // SetInsertChat returns at its first await, so the size is copied only for
                    // chats whose fileImg was already set before the call.
                    if (r.IsFile && r.fileImg != null)
                    {
                        r.fileImgWidth = r.fileImg.Width;
                        r.fileImgHeight = r.fileImg.Height;
                    }

                    r.IsDeleteMode = _IsSelDel;
                    chatCollection.Insert(0, r);
                }
            }));
        }

        public void CheckFileContent(ResponseService.Chat chat)
        {
            if (chat.contentType == "1" && chat.IsWrite)
            {
                if (chat.SendFail)
                {
                }
            }
        }

        public Boolean HasSendFile { get; set; }

        /// <summary>
        /// Merges chats from the server. Each one is either matched to an existing entry and
        /// updated in place, or inserted as new just before the first IsWrite chat. The view then
        /// scrolls to the bottom.
        /// </summary>
        public void UpdateChat(List<ResponseService.Chat> _chatList, RoomType _roomType)
        {
            if (_roomType != RoomType.System)
            {
                // Profile images are loaded for the whole batch, but only when at least one chat
                // was sent by someone other than the logged-in user.
                IEnumerable<ResponseService.Chat> refChatList = _chatList.Where(u => u.sendEmpSeq != UserInfo.loginInfo.empSeq);
                if (refChatList.Count() > 0)
                {
                    Common.SetChatPrfImages(_chatList);
                }
            }

            for (int i = 0; i < _chatList.Count; i++)
            {
                ResponseService.Chat refChat = _chatList[i];
                refChat.IsDeleteMode = _IsSelDel;
                ResponseService.Chat oldChat = null;
                // Text and emoticon chats (contentType "0" or "4") match by chatId, and all others
                // match by fileId through HasFile. SingleOrDefault throws if two entries match.
                oldChat = chatCollection.SingleOrDefault(c => refChat.contentType.Equals("0") || refChat.contentType.Equals("4") ? c.chatId == refChat.chatId : HasFile(c, refChat));
                if (oldChat == null)
                {
                    // 업데이트 된 채팅이 해당 채팅창의 최근 채팅일 경우 날짜 표시 ON / OFF 로직 변경
                    // 1. 최근 데이터의 날짜가 오늘일 경우에는 Index 0째 인 사람이 날짜만 표시)
                    if (i == 0)
                    {
                        // The first new chat is compared with the entry that has the latest
                        // SortTimeStamp. For example, latest yesterday and new today turns the
                        // date header on; an empty list always turns it on.
                        var chatData = chatCollection.FirstOrDefault(c => c.SortTimeStamp == chatCollection.Max(c1 => c1.SortTimeStamp));
                        if (chatData != null)
                        {
                            refChat.DateEnable = chatData.Date != _chatList[i].Date;
                        }
                        else
                        {
                            refChat.DateEnable = true;
                        }
                    }
                    else
                    {
                        // Later chats compare with the previous chat in the incoming batch, even
                        // if that one was matched rather than inserted.
                        refChat.DateEnable = _chatList[i - 1].Date != refChat.Date;
                    }
                    // 유효하지 않은 채팅 : 전송 실패, 전송중 ~
                    ResponseService.Chat emptyInvalidChat = chatCollection.FirstOrDefault(c => c.IsWrite == false && string.IsNullOrEmpty(c.chatId));
                    // Only the first entry that has IsWrite false and no chatId is removed per
                    // inserted chat.
                    if (emptyInvalidChat != null)
                    {
                        ViewSource.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            chatCollection.Remove(emptyInvalidChat);
                        }));
                    }
                    // SetAddChat is async void, so a file image may be assigned after the chat is
                    // already shown.
                    ViewSource.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        SetAddChat(refChat);
                    }));
                    // New chats go before the first IsWrite entry. For example, [x, y(IsWrite), z]
                    // gives index 1, placing the chat between x and y; with no IsWrite entry it is
                    // appended.
                    int refIndex = chatCollection.IndexOf(chatCollection.FirstOrDefault(c => c.IsWrite));

                    if (refIndex < 0)
                    {
                        ViewSource.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            chatCollection.Add(refChat);
                        }));
                    }
                    else
                    {
                        ViewSource.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            chatCollection.Insert(refIndex, refChat);
                        }));
                    }

                }
                else
                {
                    // A match keeps the existing bound object and copies the new values into it.
                    RefreshChat(oldChat, refChat);
                }

                // Old-side values are logged as empty strings when no existing chat matched.
                logger.Debug("UpdateChat() : old => {0}|{1}|{2}, ref => {3}|{4}|{5}", oldChat != null ? oldChat.content : string.Empty, oldChat != null ? oldChat.unReadUserCount : string.Empty, oldChat != null ? oldChat.chatId : string.Empty, refChat.content, refChat.unReadUserCount, refChat.chatId);
            }

            // 읽지 않은 카운트 확인 -> 카운트(0)
            if (PopupChat.IsPopup)
            {
                // An incoming update clears the popup flag and resets the notification count.
                PopupChat.IsPopup = false;
                m_nNotifyCnt = 0;
            }
            // 컨트롤에 따른 맨 밑으로 스크롤
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(ScrollChat.ScrollToBottom));
        }

        /// <summary>
        /// 채팅 목록에 아이템 추가
        /// </summary>
        /// <param name="_chatList"></param>
        /// <param name="_roomType"></param>
        private void BringChat(List<ResponseService.Chat> _chatList, RoomType _roomType, bool _bAfter = false)
        {
            // As in SetChat, profile images are loaded for every room type except System.
            if (_roomType != RoomType.System)
            {
                Common.SetChatPrfImages(_chatList);
            }

            ViewSource.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                // Without _bAfter, an older page is prepended in reverse order, as in SetChat.
                // With it, a newer page is appended using the same date-header rule as UpdateChat,
                // but without matching existing entries.
                if (_bAfter == false)
                {
                    foreach (var r in _chatList)
                    {
                        SetInsertChat(r);

                        if (r.IsFile && r.fileImg != null)
                        {
                            r.fileImgWidth = r.fileImg.Width;
                            r.fileImgHeight = r.fileImg.Height;
                        }
                        r.IsDeleteMode = _IsSelDel;
                        chatCollection.Insert(0, r);
                    }
                }
                else
                {
                    for (int i = 0; i < _chatList.Count; i++)
                    {
                        // 날짜 표시 ON/OFF 처리
                        if (i == 0)
                        {
                            // Only the first appended chat looks at the collection's latest entry;
                            // the rest compare with their predecessor in _chatList.
                            var chatDataOld = chatCollection.FirstOrDefault(c => c.SortTimeStamp == chatCollection.Max(c1 => c1.SortTimeStamp));
                            if (chatDataOld != null)
                            {
                                _chatList[i].DateEnable = chatDataOld.Date != _chatList[i].Date;
                            }
                            else
                            {
                                _chatList[i].DateEnable = true;
                            }
                        }
                        else
                        {
                            _chatList[i].DateEnable = _chatList[i - 1].Date != _chatList[i].Date;
                        }
                        _chatList[i].IsDeleteMode = _IsSelDel;
                        SetAddChat(_chatList[i]);
                        chatCollection.Add(_chatList[i]);
                    }
                }
            }));
        }

        /// <summary>
        /// Sets fileImg for file chats that have none. Image files get a downloaded thumbnail, and
        /// other files get a bundled placeholder picked by extension plus an icon. Being async
        /// void, the caller continues at the first await and the image arrives later.
        /// </summary>
        private async void SetInsertChat(ResponseService.Chat chat)
        {
            if (chat.IsFile && chat.fileImg == null)
            {
                if (chat.IsImgFile)
                {
                    // An image chat with a null fileId is left without fileImg.
                    if (chat.file.fileId != null)
                        chat.fileImg = await Task.Factory.StartNew<BitmapImage>(() => GetFileImg(chat.file.fileId, chat.chatId));
                }
                else if (chat.IsExceptionImgFile)
                {
                    // The extension is the text after the last dot, uppercased. Split always
                    // returns at least one element, so a name without a dot is used whole.
                    string[] fileName = chat.file.fileName.Split('.');

                    if (fileName.Length <= 0)
                        return;

                    string ext = fileName.Last().ToUpper();
                    // For example, "scan.tiff" gives "TIFF", which matches the second test;
                    // "a.psdx" gives "PSDX" and goes to the PSD branch.
                    if (ext.EndsWith("TIF") || ext.EndsWith("TIFF"))
                    {
                        chat.fileImg = await Task.Factory.StartNew(() => GetFilePath("Img/Chat/talk_tif2.png"));
                        chat.imgIcon = Common.GetImgIcon(chat.file.fileName);
                    }
                    else if (ext.EndsWith("PSD") || ext.EndsWith("PSDX"))
                    {
                        chat.fileImg = await Task.Factory.StartNew(() => GetFilePath("Img/Chat/talk_psd.png"));
                        chat.imgIcon = Common.GetImgIcon(chat.file.fileName);
                    }
                    else
                    {
                        chat.fileImg = await Task.Factory.StartNew(() => GetFilePath("Img/Chat/talk_exception.png"));
                        chat.imgIcon = Common.GetImgIcon(chat.file.fileName);
                    }
                }
                else
                {
                    chat.fileImg = await Task.Factory.StartNew(() => GetFilePath("Img/Chat/talk_etc.png"));
                    chat.imgIcon = Common.GetImgIcon(chat.file.fileName);
                }
            }
        }

        /// <summary>
        /// Same branches as SetInsertChat, except the image is loaded even when fileImg is already
        /// set. Used for chats added at the bottom.
        /// </summary>
        private async void SetAddChat(ResponseService.Chat chat)
        {
            if (chat.IsFile)
            {
                if (chat.IsImgFile)
                {
                    if (chat.file.fileId != null)
                        chat.fileImg = await Task.Factory.StartNew<BitmapImage>(() => GetFileImg(chat.file.fileId, chat.chatId));
                }
                else if (chat.IsExceptionImgFile)
                {
                    string[] fileName = chat.file.fileName.Split('.');

                    if (fileName.Length <= 0)
                        return;

                    string ext = fileName.Last().ToUpper();
                    if (ext.EndsWith("TIF") || ext.EndsWith("TIFF"))
                    {
                        chat.fileImg = await Task.Factory.StartNew(() => GetFilePath("Img/Chat/talk_tif2.png"));
                        chat.imgIcon = Common.GetImgIcon(chat.file.fileName);
                    }
                    else if (ext.EndsWith("PSD") || ext.EndsWith("PSDX"))
                    {
                        chat.fileImg = await Task.Factory.StartNew(() => GetFilePath("Img/Chat/talk_psd.png"));
                        chat.imgIcon = Common.GetImgIcon(chat.file.fileName);
                    }
                    else
                    {
                        chat.fileImg = await Task.Factory.StartNew(() => GetFilePath("Img/Chat/talk_exception.png"));
                        chat.imgIcon = Common.GetImgIcon(chat.file.fileName);
                    }
                }
                else
                {
                    chat.fileImg = await Task.Factory.StartNew(() => GetFilePath("Img/Chat/talk_etc.png"));
                    chat.imgIcon = Common.GetImgIcon(chat.file.fileName);
                }
            }
        }

        /// <summary>
        /// Appends a chat written in this window. When IsRefRoom is set, it first reloads the
        /// newest 20 messages synchronously through GetChatResult and rebuilds the list.
        /// </summary>
        public void LocalWriteChat(ResponseService.Chat chat, bool bLocal = true)
        {
            if (IsRefRoom == true)
            {
                // 채팅 대화상자 강제 패치
                IsRefRoom = false;
                // The flag is cleared before fetching, so only one rebuild happens per IsRefRoom
                // request.
                chatCollection.Clear();

                Dictionary<string, string> data = new Dictionary<string, string>();
                data["roomId"] = this.RoomId;
                data["timeStamp"] = "0";
                data["reqType"] = "2";
                data["reqSubType"] = "N";
                data["pageSize"] = "20";

                ResponseService.ChatListResult chatResult = GetChatResult(data);
                List<ResponseService.Chat> list = chatResult.chatList;

                // Each fetched chat is inserted at index 0, reversing the order in which the
                // result lists them, as in SetChat.
                foreach (var r in list)
                {
                    SetInsertChat(r);

                    if (r.IsFile && r.fileImg != null)
                    {
                        r.fileImgWidth = r.fileImg.Width;
                        r.fileImgHeight = r.fileImg.Height;
                    }
                    r.IsDeleteMode = _IsSelDel;
                    chatCollection.Insert(0, r);
                }
            }

            // Missing image data for image chats is loaded synchronously here, not in the
            // background.
            if (chat.IsImgFile)
            {
                if (chat.fileImg == null && chat.file.fileId != null)
                    chat.fileImg = GetImgData(chat.file.fileId);
            }

            chat.prfImg = null;
            // Compared with the last entry, so an empty list or a date change shows the date
            // header.
            chat.DateEnable = chatCollection.Count == 0 || chat.Date != chatCollection[chatCollection.Count - 1].Date;
            chat.roomType = ((int)m_roomType).ToString();

            // Secret room types mark the chat with talkSecuYn "Y".
            if (m_roomType == RoomType.SecretOne || m_roomType == RoomType.SecretGroup)
                chat.talkSecuYn = "Y";
            // The chat is added only when the view is scrolled to the very top or the chat is
            // IsWrite; the scroll to the end below runs either way.
            if (ScrollChat.VerticalOffset == 0 || chat.IsWrite)
            {
                chat.IsDeleteMode = _IsSelDel;
                chatCollection.Add(chat);
                // Editing and committing just this item lets the collection view reposition it
                // without refreshing the whole view.
                SortChat(chat);
                ScrollChat.ScrollToBottom();
            }
            ScrollChat.ScrollToEnd();
            // 읽지 않은 카운트 확인 -> 카운트(0)
            if (PopupChat.IsPopup)
            {
                PopupChat.IsPopup = false;
                m_nNotifyCnt = 0;
            }
        }

        /// <summary>
        /// With a chat, any pending edit is committed, then an edit/commit cycle is run on that
        /// chat so the view re-places it. Without one, the whole view is refreshed. Failures are
        /// only logged.
        /// </summary>
        public void SortChat(ResponseService.Chat _chat = null)
        {
            try
            {
                if (_chat != null)
                {
                    IEditableCollectionView items = ListViewChat.Items;
                    // EditeChat starts an edit only when no item is being edited, so a pending
                    // edit has to be committed first.
                    items.CommitEdit();
                    // 대화 입력 중단하는 것
                    EditeChat(_chat);

                    CommitChat(_chat);
                }
                else
                {
                    ViewSource.View.Refresh();
                }
            }
            catch (Exception e)
            {
                CysaRex.Service.Common.WriteErrorLog("SortChat", "MsgMain", e);
            }
        }


        private void EditeChat(ResponseService.Chat _chat)
        {
            IEditableCollectionView items = ListViewChat.Items;
            if (_chat != null && items.IsEditingItem == false)
            {
                items.EditItem(_chat);
            }
        }

        private void CommitChat(ResponseService.Chat _chat)
        {
            IEditableCollectionView items = ListViewChat.Items;
            if (_chat != null && items.IsEditingItem == true)
            {
                items.CommitEdit();
            }
        }

        /// <summary>
        /// RefChat touches the bound collection, so calls from other threads are sent synchronously
        /// to the UI thread.
        /// </summary>
        private void RefreshChat(ResponseService.Chat _oldChat, ResponseService.Chat _refChat)
        {
            if (!Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new System.Action(() =>
                {
                    RefChat(_oldChat, _refChat);
                }));
                return;
            }

            RefChat(_oldChat, _refChat);

        }

        private void RefChat(ResponseService.Chat _oldChat, ResponseService.Chat _refChat)
        {
            try
            {
                // Compared before timeStamp is overwritten below, so it reflects whether the
                // server moved the chat in time.
                bool isTimeChanged = !_oldChat.SortTimeStamp.Equals(_refChat.timeStamp); // 시간체크
                _oldChat.chatId = _refChat.chatId;
                _oldChat.timeStamp = _refChat.timeStamp;
                _oldChat.receiver = _refChat.receiver;
                _oldChat.unReadUserCount = _refChat.unReadUserCount;
                _oldChat.file = _refChat.file;
                _oldChat.IsWrite = _refChat.IsWrite;
                _oldChat.content = _refChat.content;
                _oldChat.emoticonId = _refChat.emoticonId;
                // Only contentType "4" with non-blank content counts as emoticon content.
                _oldChat.IsEmoticonContent = _refChat.contentType.Equals("4") && string.IsNullOrWhiteSpace(_refChat.content) == false;

                if (_refChat.IsImgFile && _refChat.fileDelYn.Equals("Y") == false)
                {
                }

                // The re-sort runs only when the time changed and at least one chat has both a
                // chatId and a timeStamp.
                IEnumerable<ResponseService.Chat> list = chatCollection.Where(c => !string.IsNullOrEmpty(c.chatId) && !string.IsNullOrEmpty(c.timeStamp));
                if (list != null && list.Count() > 0)
                {
                    if (isTimeChanged)
                    {
                        SortChat(_oldChat);
                    }
                }
            }
            catch (Exception ex)
            {
                CysaRex.Service.Common.WriteErrorLog("RefChat", "Error", ex);
            }
        }

        /// <summary>
        /// Builds a thumbnail request and reads the URL back from the same dictionary under
        /// "getUrl". A missing key or any other exception yields the bundled no-image picture when
        /// Program.Dir is set, and null otherwise.
        /// </summary>
        private BitmapImage GetFileImg(string _fileId, string _chatId)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data["fileId"] = _fileId;
            data["chatId"] = _chatId;
            data["fileSn"] = "0";
            data["pathSeq"] = "800";
            data["imgSizeType"] = "thum";

            BitmapImage img = null;

            try
            {
                CysaRex.Service.RequestService.AttachFileDownloadRequest attachfile = new CysaRex.Service.RequestService.AttachFileDownloadRequest();
                attachfile.GetAttachFile(data);

                string url = data["getUrl"];
                // A URL that HasWebFile rejects returns null, without the fallback picture.
                if (!Common.HasWebFile(url))
                    return null;

                // The image comes from ImgCachedInfo's thumbnail cache, not directly from the URL.
                img = url == null ? null : Common.ToImage(Info.ImgCachedInfo.GetCachedImg(url, Info.ImgCachedInfo.Type.Thumbnail));
            }
            catch (Exception) { if (!String.IsNullOrEmpty(Program.Dir))  img = GetImgData(System.IO.Path.Combine(Program.Dir, "Resources\\Img\\Chat\\talk_noimage.png")); }

            return img;
        }

        /// <summary>
        /// Gets the bytes through GetImgBytes and converts them with ToImage.
        /// </summary>
        private BitmapImage GetImgData(String url, Int32 size = 0)
        {
            Byte[] bytes = Service.Common.GetImgBytes(url, null);
            return Service.Common.ToImage(bytes);
        }

        /// <summary>
        /// 이미지 변환.
        /// </summary>
        /// <param name="chatId"></param>
        public void ThumbnailImageComplete(string chatId)
        {
            // Chat ids are queued and handled by the timer. The timer is started only when it is
            // not already running, so a burst of ids is drained by the same run.
            _queueThumbnailChat.Enqueue(chatId);
            if (!_thumbNailTimer.IsEnabled)
            {
                _thumbNailTimer.Start();
            }
        }

        /// <summary>
        /// 읽음 표시 추가
        /// </summary>
        /// <param name="_toTimeStamp"></param>
        public void RefUserRead(String _toTimeStamp, String _fromTimeStamp, String _empSeq, String _timeStamp)
        {
            // RefUserReadNew runs on the UI thread; calls from other threads are sent there
            // synchronously.
            if (!Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new System.Action(() =>
                {
                    RefUserReadNew(_toTimeStamp, _fromTimeStamp, _empSeq, _timeStamp);
                }));
                return;
            }

            RefUserReadNew(_toTimeStamp, _fromTimeStamp, _empSeq, _timeStamp);
        }



    }
}
