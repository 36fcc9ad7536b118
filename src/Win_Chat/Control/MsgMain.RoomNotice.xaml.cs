/*
 * Fetches the current room's notice from the server and copies it into the control's notice state.
 * DrawingRoomNotice returns early when room notices are turned off in the options. Otherwise it
 * awaits RoomNoticeRequest, which returns null on any failure. Only a notice with both text and an
 * author updates the fields, after which the local notice info is loaded and the top notice is
 * checked.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;

using RoomNoticeInfo = CysaRex.Service.ResponseService.RoomNoticeInfo;

namespace CysaRex.Win_Chat.Control
{
    /// <summary>
    /// MsgMain.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MsgMain : UserControl
    {
        #region 필드

        private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();
        #endregion

        /// <summary>
        ///     대화방 공지 정보 조회
        /// </summary>
        private RoomNoticeInfo RoomNoticeRequest()
        {
            try
            {
                // SetRoomNoticeTop fills this dictionary. A missing "result" key throws
                // KeyNotFoundException, which the catch below turns into a null return. A value of
                // another type also gives null through "as".
                var dt = new Dictionary<string, object> ();
                var param = new Dictionary<string, string> {{"roomId", this.RoomId}};
                var req = new RoomNoticeTopRequest ();
                req.SetRoomNoticeTop (param, dt);
                return dt["result"] as RoomNoticeInfo;
            }
            catch (Exception e)
            {
                logger.Error (e);
            }

            // Callers treat null as "no notice", so a failure leaves the displayed notice
            // unchanged.
            return null;
        }

        /// <summary>
        ///     대화방 공지 덮어쓰기
        /// </summary>
        private async void DrawingRoomNotice()
        {
            if (!OptionInfo.UseRoomNotice)
                return;
            var roomNotice = await CommonUtils.asyncFunc (this.RoomNoticeRequest);
            if (roomNotice != null)
            {
                // A notice with no text or no author is ignored, which keeps the previous values.
                if ((roomNotice != null)
                    && !string.IsNullOrEmpty (roomNotice.note)
                    && !string.IsNullOrEmpty (roomNotice.EmpName))
                {
                    this._roomNoticeInfo.Note = roomNotice.note;
                    this._roomNoticeInfo.NoticeEmpName = roomNotice.EmpName;
                    // Only "Y" shows the notice; any other value, null included, hides it.
                    this._roomNoticeInfo.IsVisible = (roomNotice.noticeYn == "Y") ? true : false;
                    this._roomNoticeInfo.NoticeId = roomNotice.noticeId;
                    this._roomNoticeInfo.TimeStamp = roomNotice.SortTimeStamp.ToString ();
                    this._roomNoticeInfo.EmpSeq = roomNotice.empSeq;
                    // These run after every field is set, so they see the new notice.
                    this.LoadLocalRoomNoticeInfo();
                    this.CheckTopNotice();
                }
            }
        }

        #region 메소드

        /// <summary>
        /// With "\r\n" listed before "\n", a String.Split over these treats a Windows line ending
        /// as one break and leaves no stray "\r".
        /// </summary>
        private static readonly string[] sSeparators = {"\r\n", "\n"};

        #endregion

        #region 함수

        #endregion

    }
}
