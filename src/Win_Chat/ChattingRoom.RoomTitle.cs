/*
 * Finds this chat room's details, first from FormsMgr and otherwise through an awaited room-info
 * request. When the room has no title, it offers a date-based name in a naming popup and sends the
 * confirmed name to Service.Common.UpdateRoomTitle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NLog;

using CysaRex.Theme;
using CysaRex.Info;
using CysaRex.PopupWin;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Properties;

namespace CysaRex.Win_Chat {
    public partial class ChattingRoom : Form, ITheme {
        private static ILogger logger = LogManager.GetCurrentClassLogger();
        public enum ChatFlag {
            Update = 0,
            Reconnect,
            Send,
        }

        /// <summary>
        /// Returns null if the response has no SearchRoomInfoResult or the request throws; the
        /// exception is logged and not rethrown.
        /// </summary>
        private Room LoadRoomInfo() {
            try {
                Dictionary<string, string> req = new Dictionary<string, string>();
                Dictionary<string, object> res = new Dictionary<string, object>();

                req["roomId"] = RoomId;

                SearchRoomInfoRequest request = new SearchRoomInfoRequest();
                request.SetRoomInfo(req, res);
                var room = res["searchRoomInfoResult"] as SearchRoomInfoResult;
                return room == null ? null : room.roomInfo;
            }
            catch (Exception ex) {
                logger.Error(ex);
            }
            return null;
        }
        private async void InitRoomTitle() {
            var room = FormsMgr.GetRoomInfo(this.RoomId);
            // The service is queried only when FormsMgr knows no room for this id.
            if (room == null)
                room = await CommonUtils.asyncFunc(LoadRoomInfo);
            if (room == null)
                return;

            string roomTitle = room.roomTitle;
            if (string.IsNullOrEmpty(roomTitle)) {
                // The resource string, already filled in with the month and day, is used as a
                // DateTime format pattern. The result only pre-fills the popup.
                roomTitle = DateTime.Now.ToString(
                    string.Format(Resources.Rooms_ChangeRoom_InitDate, DateTime.Now.Month, DateTime.Now.Day)
                );

                var pWin = new PopupRoomName();
                pWin.RoomTitle = roomTitle;
                if (pWin.ShowDialog(this) == DialogResult.OK) {
                    // The title is sent only on OK, with "1" for one-on-one rooms and "2" for any
                    // other room type.
                    Service.Common.UpdateRoomTitle(this.RoomId, pWin.RoomTitle, m_RoomType == RoomType.OneOnOne ? "1" : "2");
                    pWin.Dispose();
                }
            }
        }

        private delegate bool ResetFile();
    }
}
