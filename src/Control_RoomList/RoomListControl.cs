/*
 * Shows a room list and a find bar by hosting a Rooms view and a FindControl in two ElementHosts
 * under a search-category combo. The constructor builds both hosted views, sets the IME mode from
 * the input language and fills the combo in an order that depends on the list type.
 * OnCreateControl then hands the parent MainForm's SetChatRoomInfo to this control and to Rooms,
 * so the parent form must be a MainForm. RefreshRoom and RefreshRoomList merge fresh room data
 * into the matching item of RoomList.roomData by roomId, then re-sort it, drop it or add it as
 * new. The search handlers fill request dictionaries and read each result back from an output
 * dictionary under a fixed key.
 */
using CysaRex.ButtonControl;
using CysaRex.Info;
using CysaRex.Main;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_MsgBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Panel = System.Windows.Forms.Panel;
using CysaRex.Control_Find;

namespace CysaRex.Control_RoomList
{
	public class RoomListControl : UserControl
	{
		private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();
		public Rooms RoomList;
		/// <summary>
		/// The list type decides the combo item order, the letter passed to FindControl and the
		/// searchType sent by the chat search.
		/// </summary>
		public enum ChatListType : int
		{
			Normal = 0,
			Project = 1,
			Mark = 2,
		}
		private ChatListType ListType;

		private FindControl findCtrl;
		private CysaRex.Main.MainForm.OpenOrCloseRoom _ChatStatus;
		/// <summary>
		/// After OnCreateControl this holds the parent MainForm's SetChatRoomInfo, and the same
		/// delegate is given to RoomList.ChatStatus.
		/// </summary>
		public CysaRex.Main.MainForm.OpenOrCloseRoom ChatStatus
		{
			get
			{
				return _ChatStatus;
			}
			set
			{
				_ChatStatus = value;
			}
		}

		public RoomListControl(ChatListType _type)
		{
			InitializeComponent();

			// Only Japanese and Korean input cultures change ImeMode; any other culture keeps the
			// default on both the control and the find host.
			var currInputLang = Application.CurrentInputLanguage;
			if (currInputLang.Culture.Name == "ja-JP")
				this.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			else if (currInputLang.Culture.Name == "ko-KR")
				this.ImeMode = System.Windows.Forms.ImeMode.Hangul;

			if (currInputLang.Culture.Name == "ja-JP")
				elementFind.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			else if (currInputLang.Culture.Name == "ko-KR")
				elementFind.ImeMode = System.Windows.Forms.ImeMode.Hangul;

			this.Disposed += new EventHandler(ChatRoomControl_Disposed);
			// 채팅방 리스트 데이터와 연결
			RoomList = new Rooms(this, _type);


			// FirstOrDefault yields null when no MainForm is open; OnCreateControl later sets
			// findCtrl.parentForm to the real parent form. The letter maps Project to "B", Normal
			// to "A" and Mark to "C".
			this.findCtrl = new FindControl(
			    Application.OpenForms.OfType<MainForm>().FirstOrDefault(),
			    this.comboItem,
			    _type == ChatListType.Project ? "B" :
			    _type == ChatListType.Normal ? "A" : "C"
			    );

			// The hosts exist only after InitializeComponent, so these assignments must follow it.
			elementHost.Child = RoomList;                  //컨트롤을 Host에 뜨게 한다.
			elementFind.Child = findCtrl;                  //컨트롤을 Host에 뜨게 한다.

			this.ListType = _type;
			// SelectIndex is sent as searchKind, so the order here fixes what each index means.
			// Normal and Mark put Contents at index 0, while Project puts ProjectName at 0 and
			// Sender at 1.
			if (_type == ChatListType.Normal || _type == ChatListType.Mark)
			{
				comboItem.ComboItems.Add(Properties.Resources.RoomListCtrl_ComboItem_Contents);
				comboItem.ComboItems.Add(Properties.Resources.RoomListCtrl_ComboItem_Sender);
				comboItem.ComboItems.Add(Properties.Resources.RoomListCtrl_ComboItem_Recipient);
				comboItem.ComboItems.Add(Properties.Resources.RoomListCtrl_ComboItem_AttachFileName);
				comboItem.ComboItems.Add(Properties.Resources.RoomListCtrl_ComboItem_RoomName);
			}
			else
			{
				comboItem.ComboItems.Add(Properties.Resources.RoomListCtrl_ComboItem_ProjectName);
				comboItem.ComboItems.Add(Properties.Resources.RoomListCtrl_ComboItem_Sender);
				comboItem.ComboItems.Add(Properties.Resources.RoomListCtrl_ComboItem_Recipient);
				comboItem.ComboItems.Add(Properties.Resources.RoomListCtrl_ComboItem_Contents);
				comboItem.ComboItems.Add(Properties.Resources.RoomListCtrl_ComboItem_AttachFileName);
			}
		}

		/// <summary>
		/// Each host is removed from Controls, has its Child detached, is disposed and has its
		/// field nulled, so the null checks make a second call do nothing.
		/// </summary>
		private void ClearElement()
		{
			if (elementHost != null)
			{
				this.Controls.Remove(elementHost);
				elementHost.Child = null;
				elementHost.Dispose();
				elementHost.Parent = null;
				elementHost = null;
			}
			if (elementFind != null)
			{
				this.Controls.Remove(elementFind);
				elementFind.Child = null;
				elementFind.Dispose();
				elementFind.Parent = null;
				elementFind = null;
			}
		}

		/// <summary>
		/// The find zone's left panel is widened from the designer's 100 to 115 pixels. The `as`
		/// cast gives null for a parent that is not a MainForm, and reading SetChatRoomInfo on it
		/// then throws.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			panelFZoneL.Width = 115;
			this.findCtrl.parentForm = this.ParentForm;
			_ChatStatus = ((this.ParentForm as MainForm).SetChatRoomInfo);
			RoomList.ChatStatus = _ChatStatus;
		}

		private void ChatRoomControl_Disposed(object sender, EventArgs e)
		{
		}

		#region 채팅 찾기
		private void FindChatList()
		{
		}
		#endregion

		#region [찾기 결과]

		/// <summary>
		/// 찾기 결과
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SearchChatList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// The runtime type of Result picks the handler. A null Result, as set when DoWork
				// fails, matches neither branch, and a failure reading Result is only logged.
				if (e.Result is SearchChatListResult)
				{
					this.SetSearchChatList(e.Result as SearchChatListResult);
				}
				else if (e.Result is SearchProjectRoomListResult)
				{
					this.SetSearchPrjRoomList(e.Result as SearchProjectRoomListResult);
				}
			}
			catch (Exception ex)
			{
				logger.Error(ex);
			}
		}

		private void SetSearchPrjRoomList(SearchProjectRoomListResult result)
		{
			if (result != null)
			{
				int rowCount = result.roomList.Count;
			}
		}

		private void SetSearchChatList(SearchChatListResult result)
		{

		}

		/// <summary>
		/// 찾기 시작
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SearchChatList_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// The language code is set before the request is built.
				DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
				var paramDic = new Dictionary<string, string>();
				var objDic = new Dictionary<string, object>();

				// 프로젝트일 경우
				if (this.ListType == ChatListType.Project && this.comboItem.SelectIndex == 1)
				{
					paramDic["timeStamp"] = "0";
					paramDic["searchWord"] = e.Argument as string;
					paramDic["pageSize"] = "20";
					e.Result = GetSearchPrjRoomList(paramDic, objDic);
				}
				else
				{
					paramDic["timeStamp"] = "0";
					paramDic["searchKind"] = this.comboItem.SelectIndex.ToString();
					paramDic["searchType"] = this.ListType == ChatListType.Normal ? "A" : "B";
					paramDic["searchWord"] = e.Argument as string;
					paramDic["pageSize"] = "20";

					e.Result = GetSearChatList(paramDic, objDic);
				}
			}
			catch (Exception ex)
			{
				logger.Error(ex);
				e.Result = null;
			}
		}

		/// <summary>
		/// The request writes into objDic, and the result is read from the "searchChatListResult"
		/// key. A missing key or a value of another type returns null. An exception is logged, its
		/// message is shown in a box owned by ParentForm, and null is returned.
		/// </summary>
		private SearchChatListResult GetSearChatList(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
		{
			try
			{
				SearchChatListRequest.SetSearchChatList(paramDic, objDic);
				if (!objDic.ContainsKey("searchChatListResult"))
					return null;

				return objDic["searchChatListResult"] as SearchChatListResult;
			}
			catch (Exception ex)
			{
				logger.Error(ex);
				// MsgBox shows the box on the owner form's thread, also when called from DoWork.
				MsgBox.Show(String.Empty, ex.Message, MsgBoxForm.MsgShow.Ok,
				    (this.ParentForm));
				return null;
			}
		}

		/// <summary>
		/// Same contract as GetSearChatList, but the result is read from the
		/// "searchPrjRoomListResult" key.
		/// </summary>
		private SearchProjectRoomListResult GetSearchPrjRoomList(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
		{
			try
			{
				SearchProjectRoomListRequest.SetSearchProjectList(paramDic, objDic);
				if (!objDic.ContainsKey("searchPrjRoomListResult"))
					return null;

				return objDic["searchPrjRoomListResult"] as SearchProjectRoomListResult;
			}
			catch (Exception ex)
			{
				logger.Error(ex);
				MsgBox.Show(String.Empty, ex.Message, MsgBoxForm.MsgShow.Ok,
				    (this.ParentForm));
				return null;
			}
		}
		#endregion

		#region 채팅방 리스트 갱신
		/// <summary>
		/// 대화 목록의 채팅방 정보를 갱신...신규 AddRoom 기능을 추가
		/// </summary>
		/// <param name="refRoom">갱신 될 정보, null일 경우 갱신을 하지 않음</param>
		public void RefreshRoom(Room refRoom)
		{
			try
			{
				if (refRoom == null)
					return;

				Room room;

				// With a leader set, every receiver's RoomOwner becomes true only when its empSeq
				// equals the leader's. With an empty leader the flags are left as they were.
				if (!string.IsNullOrEmpty(refRoom.roomLeaderEmpSeq))
				{
					foreach (var item in refRoom.receiver)
					{
						item.RoomOwner = item.empSeq == refRoom.roomLeaderEmpSeq;
					}
				}
				// The existing item is updated field by field below rather than replaced, so the
				// object held in roomData stays the same instance.
				room = RoomList.roomData.Items.OfType<Room>().FirstOrDefault(c => c.roomId == refRoom.roomId);

				if (room != null)
				{
					// 1:1, Group 대화
					room.lastChatTimeStamp = refRoom.lastChatTimeStamp;
					room.timeStamp = refRoom.timeStamp;
					room.roomTitle = refRoom.roomTitle;
					room.roomType = refRoom.roomType;
					room.roomAlarmYn = refRoom.roomAlarmYn;
					room.unReadCount = refRoom.unReadCount;
					room.contentType = refRoom.contentType;
					room.lastChat = refRoom.lastChat;
					room.emoticonId = refRoom.emoticonId;
					room.MainPicInfo = refRoom.MainPicInfo;
					room.receiver = refRoom.receiver;
					room.roomLeaderEmpSeq = refRoom.roomLeaderEmpSeq;
					room.file = refRoom.file;
					room.markYn = refRoom.markYn;
					room.projectId = refRoom.projectId;
					room.lastReadTime = refRoom.lastReadTime;
					room.lastReadChatId = refRoom.lastReadChatId;
					room.SortTimeStamp = refRoom.SortTimeStamp;
					room.SenderPics = refRoom.SenderPics;
					room.SenderEmpSeqs = refRoom.SenderEmpSeqs;


					// First cannot throw here, because room was just found in the same Items. The
					// room is re-sorted only when it is not already at the top.
					var firstRoom = RoomList.roomData.Items.OfType<Room>().First();
					if (room.roomId != firstRoom.roomId)
						RoomList.SortRoom(room);

					// 즐겨찾기 탭에서 즐겨찾기가 해제되면 리스트에서 삭제
					if (this.ListType == ChatListType.Mark && room.markYn == "N") RoomList.RemoveRoom(room);
				}
				else
				{
					// 신규 대화가 왔을 경우 추가..
					RoomList.AddRoom(refRoom);
				}
			}
			catch (Exception ex)
			{
				logger.Error(ex);
			}
		}

		/// <summary>
		/// The fetch runs through CommonUtils.asyncFunc. A missing "searchRoomInfoResult" key
		/// throws KeyNotFoundException inside the lambda, which is caught and becomes null, so
		/// nothing is changed.
		/// </summary>
		public async void RefreshRoomList(string _roomId, bool bInvite = false)
		{
			SearchRoomInfoResult result = await CommonUtils.asyncFunc(() =>
			{
				try
				{
					var paramDic = new Dictionary<string, string>();
					var objDic = new Dictionary<string, object>();
					paramDic["roomId"] = _roomId;
					var service = new SearchRoomInfoRequest();
					service.SetRoomInfo(paramDic, objDic);

					return objDic["searchRoomInfoResult"] as SearchRoomInfoResult;
				}
				catch (Exception ex)
				{
					logger.Error(ex);
					return null;
				}
			});

			if (result != null)
			{
				Room room;
				var res = result.roomInfo;
				if (res == null)
					return;

				if (!string.IsNullOrEmpty(res.roomLeaderEmpSeq))
				{
					foreach (var item in res.receiver)
					{
						item.RoomOwner = item.empSeq == res.roomLeaderEmpSeq;
					}
				}

				// The lookup uses the requested _roomId, not the roomId in the response.
				room = RoomList.roomData.Items.OfType<Room>().FirstOrDefault(c => c.roomId == _roomId);

				if (room != null)
				{
					// 1:1, Group 대화
					room.lastChatTimeStamp = res.lastChatTimeStamp;
					room.timeStamp = res.timeStamp;
					room.roomTitle = res.roomTitle;
					room.roomType = res.roomType;
					room.roomAlarmYn = res.roomAlarmYn;
					room.unReadCount = res.unReadCount;
					room.contentType = res.contentType;
					room.lastChat = res.lastChat;
					room.emoticonId = res.emoticonId;
					room.MainPicInfo = res.MainPicInfo;
					room.receiver = res.receiver;
					room.roomLeaderEmpSeq = res.roomLeaderEmpSeq;
					room.file = res.file;
					room.markYn = res.markYn;
					room.projectId = res.projectId;
					room.lastReadTime = res.lastReadTime;
					room.lastReadChatId = res.lastReadChatId;
					room.SortTimeStamp = res.SortTimeStamp;
					room.SenderPics = res.SenderPics;
					room.SenderEmpSeqs = res.SenderEmpSeqs;


					var firstRoom = RoomList.roomData.Items.OfType<Room>().First();
					// An invite updates every field but skips re-sorting, while removal from the
					// Mark list still applies.
					if (bInvite == false && room.roomId != firstRoom.roomId)
						RoomList.SortRoom(room);

					// 즐겨찾기 탭에서 즐겨찾기가 해제되면 리스트에서 삭제
					if (this.ListType == ChatListType.Mark && room.markYn == "N") RoomList.RemoveRoom(room);
				}
				else
				{
					// 신규 대화가 왔을 경우 추가..
					RoomList.AddRoom(res);
				}
			}
		}

		/// <summary>
		/// Each room is added through AddRoom in the order of the list. A null list throws.
		/// </summary>
		public void RefData(List<Room> roomList)
		{
			foreach (var item in roomList)
			{
				RoomList.AddRoom(item);
			}
		}
		#endregion

		#region Component Event
		/// <summary>
		/// 생성버튼 Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAdd_OnBtnClick(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// 찾기 클릭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnFind_Click(object sender, EventArgs e)
		{
			FindChatList();

		}
		
		private void comboItem_MouseDown(object sender, MouseEventArgs e)
		{
		}
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private Panel panelFind;
		private Panel panelFindZone;
		private Panel panelTxtFind;
		private Panel panelFZoneB;
		private Panel panelFZoneT;
		private Panel panelFZoneR2;
		private Panel panelFZoneL;
		private Panel panelCombo;
		private ComboControl comboItem;
		private Panel panel7;
		private Panel panel8;
		private Panel panel6;
		private Panel panel9;
		private Splitter splitNoticeT;
		private System.Windows.Forms.Integration.ElementHost elementHost;
		private System.Windows.Forms.Integration.ElementHost elementFind;

		/// <summary>
		/// The hosts are torn down before the component container and before base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				ClearElement();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Controls dock in reverse of the order they are added, so elementHost, added first, takes
		/// whatever space is left above the 1-pixel splitter and the 34-pixel find bar. Inside the
		/// find bar, the combo panel is on the left, the text host fills the middle, 5-pixel strips
		/// sit above and below it, and a 13-pixel strip sits on the right.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelFind = new Panel();
			this.panelFindZone = new Panel();
			this.panelTxtFind = new Panel();
			this.elementFind = new System.Windows.Forms.Integration.ElementHost();
			this.panelFZoneB = new Panel();
			this.panelFZoneT = new Panel();
			this.panelFZoneR2 = new Panel();
			this.panelFZoneL = new Panel();
			this.panelCombo = new Panel();
			this.comboItem = new ComboControl();
			this.panel7 = new Panel();
			this.panel8 = new Panel();
			this.panel6 = new Panel();
			this.panel9 = new Panel();
			this.splitNoticeT = new Splitter();
			this.elementHost = new System.Windows.Forms.Integration.ElementHost();
			this.panelFind.SuspendLayout();
			this.panelFindZone.SuspendLayout();
			this.panelTxtFind.SuspendLayout();
			this.panelFZoneL.SuspendLayout();
			this.panelCombo.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelFind
			// 
			this.panelFind.BackColor = Color.Transparent;
			this.panelFind.Controls.Add(this.panelFindZone);
			this.panelFind.Dock = DockStyle.Bottom;
			this.panelFind.Location = new Point(0, 401);
			this.panelFind.Name = "panelFind";
			this.panelFind.Size = new Size(538, 34);
			this.panelFind.TabIndex = 2;
			// 
			// panelFindZone
			// 
			this.panelFindZone.BackColor = Color.FromArgb(251, 252, 252);
			this.panelFindZone.Controls.Add(this.panelTxtFind);
			this.panelFindZone.Controls.Add(this.panelFZoneB);
			this.panelFindZone.Controls.Add(this.panelFZoneT);
			this.panelFindZone.Controls.Add(this.panelFZoneR2);
			this.panelFindZone.Controls.Add(this.panelFZoneL);
			this.panelFindZone.Dock = DockStyle.Top;
			this.panelFindZone.Location = new Point(0, 0);
			this.panelFindZone.Name = "panelFindZone";
			this.panelFindZone.Size = new Size(538, 34);
			this.panelFindZone.TabIndex = 12;
			// 
			// panelTxtFind
			// 
			this.panelTxtFind.BackColor = Color.White;
			this.panelTxtFind.Controls.Add(this.elementFind);
			this.panelTxtFind.Dock = DockStyle.Fill;
			this.panelTxtFind.Location = new Point(100, 5);
			this.panelTxtFind.Name = "panelTxtFind";
			this.panelTxtFind.Size = new Size(425, 24);
			this.panelTxtFind.TabIndex = 26;
			// 
			// elementFind
			// 
			this.elementFind.AutoSize = true;
			this.elementFind.Dock = DockStyle.Fill;
			this.elementFind.Location = new Point(0, 0);
			this.elementFind.Name = "elementFind";
			this.elementFind.Size = new Size(425, 24);
			this.elementFind.TabIndex = 10;
			this.elementFind.Text = "element1";
			this.elementFind.Child = null;
			// 
			// panelFZoneB
			// 
			this.panelFZoneB.BackColor = Color.Transparent;
			this.panelFZoneB.Dock = DockStyle.Bottom;
			this.panelFZoneB.Enabled = false;
			this.panelFZoneB.Location = new Point(100, 29);
			this.panelFZoneB.Name = "panelFZoneB";
			this.panelFZoneB.Size = new Size(425, 5);
			this.panelFZoneB.TabIndex = 8;
			// 
			// panelFZoneT
			// 
			this.panelFZoneT.BackColor = Color.Transparent;
			this.panelFZoneT.Dock = DockStyle.Top;
			this.panelFZoneT.Enabled = false;
			this.panelFZoneT.Location = new Point(100, 0);
			this.panelFZoneT.Name = "panelFZoneT";
			this.panelFZoneT.Size = new Size(425, 5);
			this.panelFZoneT.TabIndex = 7;
			// 
			// panelFZoneR2
			// 
			this.panelFZoneR2.BackColor = Color.Transparent;
			this.panelFZoneR2.Dock = DockStyle.Right;
			this.panelFZoneR2.Enabled = false;
			this.panelFZoneR2.Location = new Point(525, 0);
			this.panelFZoneR2.Name = "panelFZoneR2";
			this.panelFZoneR2.Size = new Size(13, 34);
			this.panelFZoneR2.TabIndex = 2;
			// 
			// panelFZoneL
			// 
			this.panelFZoneL.BackColor = Color.Transparent;
			this.panelFZoneL.Controls.Add(this.panelCombo);
			this.panelFZoneL.Dock = DockStyle.Left;
			this.panelFZoneL.Location = new Point(0, 0);
			this.panelFZoneL.Name = "panelFZoneL";
			this.panelFZoneL.Size = new Size(100, 34);
			this.panelFZoneL.TabIndex = 1;
			// 
			// panelCombo
			// 
			this.panelCombo.Controls.Add(this.comboItem);
			this.panelCombo.Controls.Add(this.panel7);
			this.panelCombo.Controls.Add(this.panel8);
			this.panelCombo.Controls.Add(this.panel6);
			this.panelCombo.Controls.Add(this.panel9);
			this.panelCombo.Dock = DockStyle.Fill;
			this.panelCombo.Location = new Point(0, 0);
			this.panelCombo.Name = "panelCombo";
			this.panelCombo.Size = new Size(100, 34);
			this.panelCombo.TabIndex = 0;
			// 
			// comboItem
			// 
			this.comboItem.BackColor = Color.White;
			this.comboItem.Dock = DockStyle.Fill;
			this.comboItem.ForeColor = Color.Black;
			this.comboItem.Location = new Point(13, 5);
			this.comboItem.Name = "comboItem";
			this.comboItem.SelectIndex = 0;
			this.comboItem.Size = new Size(81, 24);
			this.comboItem.TabIndex = 41;
			this.comboItem.MouseDown += new MouseEventHandler(this.comboItem_MouseDown);
			// 
			// panel7
			// 
			this.panel7.BackColor = Color.Transparent;
			this.panel7.Dock = DockStyle.Bottom;
			this.panel7.Enabled = false;
			this.panel7.Location = new Point(13, 29);
			this.panel7.Name = "panel7";
			this.panel7.Size = new Size(81, 5);
			this.panel7.TabIndex = 10;
			// 
			// panel8
			// 
			this.panel8.BackColor = Color.Transparent;
			this.panel8.Dock = DockStyle.Top;
			this.panel8.Enabled = false;
			this.panel8.Location = new Point(13, 0);
			this.panel8.Name = "panel8";
			this.panel8.Size = new Size(81, 5);
			this.panel8.TabIndex = 9;
			// 
			// panel6
			// 
			this.panel6.BackColor = Color.Transparent;
			this.panel6.Dock = DockStyle.Left;
			this.panel6.Enabled = false;
			this.panel6.Location = new Point(0, 0);
			this.panel6.Name = "panel6";
			this.panel6.Size = new Size(13, 34);
			this.panel6.TabIndex = 4;
			// 
			// panel9
			// 
			this.panel9.BackColor = Color.Transparent;
			this.panel9.Dock = DockStyle.Right;
			this.panel9.Enabled = false;
			this.panel9.Location = new Point(94, 0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new Size(6, 34);
			this.panel9.TabIndex = 3;
			// 
			// splitNoticeT
			// 
			this.splitNoticeT.BackColor = Color.FromArgb(206, 206, 206);
			this.splitNoticeT.Dock = DockStyle.Bottom;
			this.splitNoticeT.Enabled = false;
			this.splitNoticeT.Location = new Point(0, 400);
			this.splitNoticeT.Name = "splitNoticeT";
			this.splitNoticeT.Size = new Size(538, 1);
			this.splitNoticeT.TabIndex = 67;
			this.splitNoticeT.TabStop = false;
			// 
			// elementHost
			// 
			this.elementHost.AutoSize = true;
			this.elementHost.BackColor = Color.White;
			this.elementHost.Dock = DockStyle.Fill;
			this.elementHost.ForeColor = Color.Black;
			this.elementHost.Location = new Point(0, 0);
			this.elementHost.Name = "elementHost";
			this.elementHost.Size = new Size(538, 400);
			this.elementHost.TabIndex = 70;
			this.elementHost.Child = null;
			// 
			// RoomListControl
			// 
			this.AutoScaleDimensions = new SizeF(7F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Controls.Add(this.elementHost);
			this.Controls.Add(this.splitNoticeT);
			this.Controls.Add(this.panelFind);
			this.ForeColor = SystemColors.ButtonShadow;
			this.Name = "RoomListControl";
			this.Size = new Size(538, 435);
			this.panelFind.ResumeLayout(false);
			this.panelFindZone.ResumeLayout(false);
			this.panelTxtFind.ResumeLayout(false);
			this.panelTxtFind.PerformLayout();
			this.panelFZoneL.ResumeLayout(false);
			this.panelCombo.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
