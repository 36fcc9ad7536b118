/*
 * Builds one chat room window and wires it to a message-list control created for this room's
 * receivers, type and id. Each constructor sets the input method from the current keyboard
 * culture, creates that control, copies its read-count and remove callbacks into public fields,
 * and then shows or hides toolbar buttons by room type and global options. Both constructors store
 * the room type before assigning RoomId, because the RoomId setter reads the type to keep the find
 * panel off for secret rooms. Receive and send work runs on lazily recreated foreground threads
 * and background workers. SetClientSize restores saved window bounds, or centres the window when
 * those bounds are unusable.
 */
using BizboxA.PushMqtt;
using CysaRex.ButtonControl;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Main;
using CysaRex.ObjData;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Theme;
using CysaRex.Win_Ladder;
using CysaRex.Win_Setting;
using DZEncrypt;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CysaRex.Win_Chat
{
	public partial class ChattingRoom : Form, ITheme
	{
		public string ProjectId { get; set; }
		public bool IsImmediatelyNotice { get; set; } = false;
		public Main.MainForm.OpenOrCloseRoom RoomStatus { get; set; } = null;

		const int WS_MINIMIZEBOX = 0x20000;           // Winuser.h 에서 정의되어 있음.
		const int CS_DBLCLKS = 0x8;                 // Winuser.h 에서 정의되어 있음.

		/// <summary>
		/// Created by both constructors before the message control is built; no locking around it
		/// appears in this class.
		/// </summary>
		public Queue<Action> UpdateQueue;

		private Thread _thdRecvEvent;
		/// <summary>
		/// Returns the current receive thread while it is alive; otherwise it creates a new,
		/// unstarted thread that the caller must Start. An unstarted thread also reports not alive,
		/// so two reads before Start give two different threads. Because IsBackground is false, a
		/// running worker keeps the process alive after the window closes.
		/// </summary>
		private Thread ThreadRecvEvent
		{
			get
			{
				if (_thdRecvEvent == null || !_thdRecvEvent.IsAlive)
				{
					_thdRecvEvent = new Thread(() => { ChatRecvEventWorker(); });
					_thdRecvEvent.SetApartmentState(ApartmentState.STA);
					_thdRecvEvent.Name = "ThreadAggregateEvent";
					_thdRecvEvent.IsBackground = false;
				}
				return _thdRecvEvent;
			}
		}

		private Thread _thdSendEvent;
		/// <summary>
		/// Same lazy pattern as the receive thread, running the send worker under its own thread
		/// name.
		/// </summary>
		private Thread ThreadSendEvent
		{
			get
			{
				if (_thdSendEvent == null || !_thdSendEvent.IsAlive)
				{
					_thdSendEvent = new Thread(() => { ChatSendEventWorker(); });
					_thdSendEvent.SetApartmentState(ApartmentState.STA);
					_thdSendEvent.Name = "ThreadSendChat";
					_thdSendEvent.IsBackground = false;
				}
				return _thdSendEvent;
			}
		}

		private const string SEND_INFO_KEY = "SendInfo";

		/// <summary>
		/// 채팅 메시지 컨트롤
		/// </summary>
		Control.MsgMain m_msgMain;

		public Control.MsgMain chattingControl
		{
			get { return m_msgMain; }
		}

		/// <summary>
		/// 채팅방 종류(1:1,그룹,프로젝트,공지)
		/// </summary>
		private RoomType m_RoomType;

		public RoomType GetRoomType()
		{
			return m_RoomType;
		}

		/// <summary>
		/// Projects the message control's receiver collection to employee sequence ids, one per
		/// receiver and in collection order; duplicates are kept as they appear.
		/// </summary>
		public List<string> GetRecvEmpList()
		{
			return m_msgMain.RecvCollection.Select(r => r.empSeq).ToList();
		}

		/// <summary>
		/// NAS 전송
		/// </summary>
		bool m_bNAS;
		/// <summary>
		/// NAS 전송
		/// </summary>
		public bool NoActivatedStart
		{
			get
			{
				return m_bNAS;
			}
			// Also copies the flag onto the rich input box; SetClientSize reads it to skip
			// centring when the window opens without activation.
			set
			{
				m_bNAS = value;
				m_wpfRich.NoActivatedStart = m_bNAS;
			}
		}

		[DefaultValue(null)]
		public Form CurrentActivatedForm { get; set; } = null;

		private string m_markYn = "N";

		public string MarkYn
		{
			get
			{
				return m_markYn;
			}
			// Only the exact string "Y" checks the bookmark button, and any other value unchecks
			// it. The update goes through Invoke, which blocks the caller until the UI thread runs
			// it, and is skipped while the button is hidden.
			set
			{
				m_markYn = value;
				if (btnBookmark.Visible)
					Invoke(new Action(() =>
					{
						btnBookmark.ChangeCheked(m_markYn.Equals("Y"));
					}));
			}
		}

		/// <summary>
		/// Local time in 100-nanosecond ticks, taken when a constructor runs.
		/// </summary>
		public long CreatedRoomDate { get; set; }

		bool m_bAlarm;
		/// <summary>
		/// 채팅방 ID
		/// </summary>
		string m_roomId;
		public string RoomId
		{
			get
			{
				return m_roomId;
			}
			// An empty or null id hides the find panel and notice button and disables the alarm,
			// bookmark and name buttons. A real id enables those buttons, shows the find panel
			// unless the room is one of the two secret types, and shows the notice button only
			// when both the room-owner and room-notice options are on. A real id never hides the
			// notice button itself.
			set
			{
				m_roomId = value;
				// The same two branches run through Invoke when the setter is called from a worker
				// thread, and run directly on the UI thread.
				if (InvokeRequired)
				{
					if (string.IsNullOrEmpty(m_roomId))
					{
						Invoke(new Action(() =>
						{
							panelFindZone.Visible = false;
							btnAlarm.Enabled = false;
							btnBookmark.Enabled = false;
							btnChatname.Enabled = false;
							btnNotice.Visible = false;
						}));
					}
					else
					{
						Invoke(new Action(() =>
						{
							//프로젝트도 찾기 기능 켜기
							{
								// Reads m_RoomType, so the room type has to be set before RoomId;
								// both constructors keep that order.
								if (m_RoomType != RoomType.SecretOne && m_RoomType != RoomType.SecretGroup)
								{ 
									panelFindZone.Visible = true;
								}
							}
							btnAlarm.Enabled = true;
							btnBookmark.Enabled = true;
							btnChatname.Enabled = true;
							if (OptionInfo.UseRoomOwner && OptionInfo.UseRoomNotice)
							{
								btnNotice.Visible = true;
							}
						}));
					}
				}
				else
				{
					if (string.IsNullOrEmpty(m_roomId))
					{
						panelFindZone.Visible = false;
						btnAlarm.Enabled = false;
						btnBookmark.Enabled = false;
						btnChatname.Enabled = false;
						btnNotice.Visible = false;
					}
					else
					{
						//프로젝트도 찾기 기능 켜기
						{
							if (m_RoomType != RoomType.SecretOne && m_RoomType != RoomType.SecretGroup)
							{
								panelFindZone.Visible = true;
							}
						}
						btnAlarm.Enabled = true;
						btnBookmark.Enabled = true;
						btnChatname.Enabled = true;
						if (OptionInfo.UseRoomOwner && OptionInfo.UseRoomNotice)
						{
							btnNotice.Visible = true;
						}
					}
				}
			}
		}

		public string RoomOwer { get; set; }

		public bool RoomMqtt { get; set; }

		public long CreateTime { get; set; }

		/// <summary>
		/// DefaultValue only informs designers and serializers and does not initialize anything, so
		/// these two properties start as null.
		/// </summary>
		[DefaultValue("")]
		private string DeactivatedChatSenderEmpseq { get; set; }

		[DefaultValue("")]
		private string DeactivatedChatId { get; set; }

		private bool m_bUpdateComplete = true;
		/// <summary>
		/// Starts true; only code inside this class can change it.
		/// </summary>
		public bool UpdateComplete
		{
			get
			{
				return m_bUpdateComplete;
			}
			private set
			{
				m_bUpdateComplete = value;
			}
		}

		/// <summary>
		/// Forwards to the message control, and does nothing while no control exists.
		/// </summary>
		public void UpdateUserState(string empSeq)
		{
			if (m_msgMain != null)
				m_msgMain.UpdateUserState(empSeq);
		}
		#region Worker 생성 프로퍼티

		/// <summary>
		/// Set on the first Activated event; IsFirstShownCompleted reports it.
		/// </summary>
		[DefaultValue(false)]
		private bool FirstShown
		{
			get;
			set;
		}

		/// <summary>
		/// Toggled by the Activated and Deactivate handlers.
		/// </summary>
		private bool IsActivated
		{
			get;
			set;
		}

		/// <summary>
		/// Created on first read and reused afterwards; unlike the threads, a finished worker is
		/// not replaced.
		/// </summary>
		private AbortableBackgroundWorker ChatSendBgWorker
		{
			get
			{
				if (m_chatSendBgWorker == null)
				{
					m_chatSendBgWorker = new AbortableBackgroundWorker();
				}
				return m_chatSendBgWorker;
			}
		}
		private AbortableBackgroundWorker FileBgWorker
		{
			get
			{
				if (m_fileBgWorker == null)
				{
					m_fileBgWorker = new AbortableBackgroundWorker();
				}
				return m_fileBgWorker;
			}
		}
		/// <summary>
		/// Both constructors read this property to enable cancellation and attach the DoWork and
		/// completion handlers, so the worker already exists once construction ends.
		/// </summary>
		public AbortableBackgroundWorker UpdateBgWorker
		{
			get
			{
				if (m_updateBgWorker == null)
				{
					m_updateBgWorker = new AbortableBackgroundWorker();
				}
				return m_updateBgWorker;
			}
		}

		/// <summary>
		/// 채팅 건
		/// </summary>
		private AbortableBackgroundWorker m_chatSendBgWorker;
		/// <summary>
		/// 파일 처리
		/// </summary>
		private AbortableBackgroundWorker m_fileBgWorker;
		/// <summary>
		/// 리스트 업데이트
		/// </summary>
		private AbortableBackgroundWorker m_updateBgWorker;

		private Dictionary<string, string> m_updateParam;
		private Dictionary<string, object> updateResult;
		private AbortableBackgroundWorker bgUp;
		#endregion Worker 생성 프로퍼티

		/// <summary>
		/// Public handles to the message control's own read-count and remove methods, assigned in
		/// both constructors.
		/// </summary>
		public Control.MsgMain.RefReadCount RefReadCount;
		public Control.MsgMain.MultiRefReadCount MultiRefReadCount;
		public Control.MsgMain.RemoveItem RemoveChat;

		//현재 프로그램에서 수신에서 메신져 에 대해서 전송처리한 목록
		public Queue<ChatEvent> ChatEventRecvQueue = new Queue<ChatEvent>();
		public Queue<ChatEvent> ChatEventSendQueue = new Queue<ChatEvent>();

		#region 채팅방 알림설정
		/// <summary>
		/// Each alarm image is loaded on first read from a themed path under Program.Dir and then
		/// cached in its backing field.
		/// </summary>
		private Image m_imgAlarmBlue = null;
		private Image imgAlarmBlue
		{
			get
			{
				if (m_imgAlarmBlue == null)
					m_imgAlarmBlue = GetAlarmDetailImg(System.IO.Path.Combine(Program.Dir, @"Resources\Img\Common\Gray\btn_win_alert_normal.png"));
				return m_imgAlarmBlue;
			}
		}

		private Image m_imgAlarmBrown = null;
		private Image imgAlarmBrown
		{
			get
			{
				if (m_imgAlarmBrown == null)
					m_imgAlarmBrown = GetAlarmDetailImg(System.IO.Path.Combine(Program.Dir, @"Resources\Img\Common\Brown\btn_win_alert_normal.png"));
				return m_imgAlarmBrown;
			}
		}

		private Image m_imgAlarmGray = null;
		private Image imgAlarmGray
		{
			get
			{
				if (m_imgAlarmGray == null)
					m_imgAlarmGray = GetAlarmDetailImg(System.IO.Path.Combine(Program.Dir, @"Resources\Img\Common\Gray\btn_win_alert_normal.png"));
				return m_imgAlarmGray;
			}
		}

		private Image m_imgAlarmGreen = null;
		private Image imgAlarmGreen
		{
			get
			{
				if (m_imgAlarmGreen == null)
					m_imgAlarmGreen = GetAlarmDetailImg(System.IO.Path.Combine(Program.Dir, @"Resources\Img\Common\Green\btn_win_alert_normal.png"));
				return m_imgAlarmGreen;
			}
		}

		private Image m_imgAlarmOrange = null;
		private Image imgAlarmOrange
		{
			get
			{
				if (m_imgAlarmOrange == null)
					m_imgAlarmOrange = GetAlarmDetailImg(System.IO.Path.Combine(Program.Dir, @"Resources\Img\Common\Orange\btn_win_alert_normal.png"));
				return m_imgAlarmOrange;
			}
		}
		#endregion 채팅방 알림설정

		#region 채팅창 크기 조절

		private delegate void timerDelegate();
		/// <summary>
		/// Standard Win32 values. WM_NCLBUTTONDOWN with HT_CAPTION, sent after ReleaseCapture,
		/// makes the system start a caption drag, and WM_NCHITTEST with the HT codes reports which
		/// part of the window is under the cursor.
		/// </summary>
		private const int WM_NCLBUTTONDOWN = 0x00A1;
		private const int HT_CAPTION = 0x0002;
		private const int HTLEFT = 10;
		private const int HTRIGHT = 11;
		private const int WM_NCHITTEST = 0x0084;
		private const int WM_SYSCOMMAND = 0x0112;
		/// <summary>
		/// SC_ codes are WM_SYSCOMMAND command values.
		/// </summary>
		private const int SC_SIZE = 0xF000;
		private const int SC_MOVE = 0xF010;
		private const int SC_MINIMIZE = 0xF020;
		private const int SC_MAXIMIZE = 0xF030;
		private const int SC_CLOSE = 0xF060;
		private const int SC_RESTORE = 0xF120;

		private const int cGrip = 16;      // Grip size
		private const int cCaption = 32;   // Caption bar height;

		// ReSharper disable InconsistentNaming
		[StructLayout(LayoutKind.Sequential)]
		private struct RECT
		{
			public int Left;                        // x position of upper-left corner
			public int Top;                         // y position of upper-left corner
			public int Right;                       // x position of lower-right corner
			public int Bottom;                      // y position of lower-right corner
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct WINDOWPOS
		{
			public IntPtr hwnd;
			public IntPtr hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public uint flags;
		}
		// ReSharper restore InconsistentNaming

		private const int Thickness = 6;
		private const int Area = 8;
		/// <summary>
		/// These edge flags are static, so every open room window shares them instead of keeping
		/// its own.
		/// </summary>
		private static bool IsAbove, IsRight, IsUnder, IsLeft, IsRight_above, IsRight_under, IsLeft_under, IsLeft_above;

		// ReSharper disable InconsistentNaming
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();
		// ReSharper restore InconsistentNaming
		#endregion 채팅창 크기 조절

		#region 채팅 이미지 삽입

		/// <summary>
		/// 파일 쓰는 도중에 상대방 클라이언트 쓰레드 응답이 왔을때, 일단 기다려 보도록
		/// </summary>
		private ResetFile waitChatUpload;
		#endregion 채팅 이미지 삽입

		private AutoResetEvent m_resetEvent;

		Service.ResponseService.Chat currentChat = null;

		#region 맴버 속성 변수

		string _roomTitle = string.Empty;
		#endregion

		//딥러닝 결과 전달하기 위해 외부에서 이모티콘 명칭을 받아서 무조건 변경 전송해 주도록 한다.
		public string EmoticonKey = "";

		/// <summary>
		/// Field initializers run before any constructor body, so the input box exists before
		/// NoActivatedStart or the constructors touch it.
		/// </summary>
		private Control.ChatRichTextBox m_wpfRich = new Control.ChatRichTextBox();

		public ChattingRoom(RoomType _roomType, List<Receiver> _recvList, string _title, string _roomId, bool _bAlarm, string _searchTimeStamp = "0", string chatId = null, string lastReadChatId = null)
		{
			DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
			InitializeComponent();

			// Japanese and Korean keyboard layouts put the form and the input host into Hiragana
			// or Hangul mode; any other culture keeps the designer's IME setting.
			InputLanguage iLang = Application.CurrentInputLanguage;
			var cultureName = iLang.Culture.Name;
			if (cultureName == "ja-JP")
			{
				this.ImeMode = ImeMode.Hiragana;
				this.inputElemHost.ImeMode = ImeMode.Hiragana;
			}
			else if (cultureName == "ko-KR")
			{
				this.ImeMode = ImeMode.Hangul;
				this.inputElemHost.ImeMode = ImeMode.Hangul;
			}

			this.AutoScaleMode = AutoScaleMode.Dpi;
			
			CreatedRoomDate = DateTime.Now.Ticks;

			// The find control gets "B1" for project rooms and "A1" for every other room type.
			elementFind.Child = new Control_Find.FindControl(this, comboItem, _roomType == RoomType.Project ? "B1" : "A1");
			RoomMqtt = true;

			if (_roomType == RoomType.Project)
			{
				btnUserAdd.Visible = false;
			}

			UpdateQueue = new Queue<Action>();

			// Unlike the second constructor, this one passes the search timestamp and chat ids
			// through and takes its title from the caller.
			m_msgMain = new Control.MsgMain(this, _recvList, _roomType, _roomId, _searchTimeStamp, chatId, lastReadChatId);
			m_msgMain.Tag = this;

			RefReadCount = m_msgMain.RefUserRead;
			MultiRefReadCount = m_msgMain.MultiRefUserRead;
			RemoveChat = m_msgMain.RemoveFlag;
			m_msgMain.AddUpdateChateEvent += M_msgMain_AddUpdateChateEvent;
			m_msgMain.SetPublicRoomTitleEvent += M_msgMain_SetPublicRoomTitleEvent;

			// The caller's title goes to the window caption, the title label and _roomTitle in one
			// assignment chain.
			this.Text = labelRoomTitle.Text = _roomTitle = _title;
			m_RoomType = _roomType;
			RoomId = _roomId;

			m_bAlarm = _bAlarm;

			SettingRoom(_roomType);

			#region worker 객체 생성 테스트
			UpdateBgWorker.WorkerSupportsCancellation = true;
			UpdateBgWorker.DoWork += new DoWorkEventHandler(this.UpdateBgWorker_DoWork);
			UpdateBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.UpdateBgWorker_RunWorkerCompleted);
			#endregion

			this.FormClosing += new FormClosingEventHandler(ChattingRoom_FormClosing);
			this.Activated += new EventHandler(ChattingRoom_Activated);
			this.Deactivate += new EventHandler(ChattingRoom_Deactivate);

			// Attachments are hidden only when common options are on and uploads are off.
			if (OptionInfo.UseCommonOpt && !OptionInfo.UseSayUpload)
			{
				btnAttachFile.Visible = false;
			}

			if (OptionInfo.UseLadderGame)
			{
				btnLadder.Visible = true;
			}

			// The video button stays visible for permitted users, or when setupVersionSeq is
			// 999999 or more.
			if (!OptionInfo.IsPermitUser && UserInfo.loginInfo.setupVersionSeq < 999999)
			{
				btnVTalk.Visible = false;
				btnVTalk.Enabled = false;
			}

			// Dropping a file onto the message list gives focus back to this window.
			m_msgMain.evtFileDrop += ()=> {
				this.Focus();
			};

			// Runs after the option checks above, so secret rooms hide the ladder button even when
			// the ladder option showed it. They also show the secret panel and the second leave
			// button.
			if (_roomType == RoomType.SecretOne || _roomType == RoomType.SecretGroup)
			{
				panelFindZone.Visible = false;
				btnFileview.Visible = false;
				btnLadder.Visible = false;
				btnChatout2.Visible = true;
				panelSecret.Visible = true;
			}
			
			if(OptionInfo.UseRoomNotice == false && string.IsNullOrEmpty(RoomId))
			{
				btnNotice.Visible = false;
			}
		}
		/// <summary>
		/// 창 초기 응답
		/// </summary>
		/// <param name="_roomType"></param>
		/// <param name="_recvList"></param>
		/// <param name="_roomId"></param>
		/// <param name="_bAlarm"></param>
		public ChattingRoom(RoomType _roomType, List<Receiver> _recvList, string _roomId, bool _bAlarm = true)
		{
			DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
			InitializeComponent();

			InputLanguage iLang = Application.CurrentInputLanguage;
			var cultureName = iLang.Culture.Name;
			if (cultureName == "ja-JP")
			{
				this.ImeMode = ImeMode.Hiragana;
				this.inputElemHost.ImeMode = ImeMode.Hiragana;
			}
			else if (cultureName == "ko-KR")
			{
				this.ImeMode = ImeMode.Hangul;
				this.inputElemHost.ImeMode = ImeMode.Hangul;
			}

			this.AutoScaleMode = AutoScaleMode.Dpi;

			CreatedRoomDate = DateTime.Now.Ticks;

			elementFind.Child = new Control_Find.FindControl(this, comboItem, _roomType == RoomType.Project ? "B1" : "A1");
			RoomMqtt = true;

			if (_roomType == RoomType.Project)
			{
				btnUserAdd.Visible = false;
			}

			// The title leaves out the signed-in user. With more than two receivers it is
			// "(count)names", where count includes the user and at most 100 other names are joined
			// by commas. With two or fewer receivers it is the first other name, or the no-user
			// resource text when no one else is listed. Example: receivers me, A and B give "(3)A,
			// B"; me and A give "A".
			Service.ResponseService.Receiver[] friend = _recvList.Where(u => u.empSeq != UserInfo.loginInfo.empSeq).ToArray();
			var title = _recvList.Count > 2 ? string.Format("({0}){1}", _recvList.Count, string.Join(", ", friend.Select(u => u.empName).Take(100))) : (friend.Length == 0 ? Resources.ChatRoomForm_NoneUser : friend[0].empName);
			// _roomTitle is not assigned here and stays empty until the message control raises its
			// public-title event.
			labelRoomTitle.Text = this.Text = title;

			UpdateQueue = new Queue<Action>();

			// Built without a search timestamp or chat ids, so the message control uses its own
			// defaults for them.
			m_msgMain = new Control.MsgMain(this, _recvList, _roomType, _roomId);
			m_msgMain.Tag = this;
			m_msgMain.AddUpdateChateEvent += M_msgMain_AddUpdateChateEvent;
			m_msgMain.SetPublicRoomTitleEvent += M_msgMain_SetPublicRoomTitleEvent;
			RefReadCount = m_msgMain.RefUserRead;
			MultiRefReadCount = m_msgMain.MultiRefUserRead;
			RemoveChat = m_msgMain.RemoveFlag;

			m_RoomType = _roomType;
			RoomId = _roomId;

			m_bAlarm = _bAlarm;
			
			SettingRoom(_roomType);

			#region worker 객체 생성 테스트
			UpdateBgWorker.WorkerSupportsCancellation = true;
			UpdateBgWorker.DoWork += new DoWorkEventHandler(this.UpdateBgWorker_DoWork);
			UpdateBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.UpdateBgWorker_RunWorkerCompleted);
			#endregion

			this.FormClosing += new FormClosingEventHandler(ChattingRoom_FormClosing);
			this.Activated += new EventHandler(ChattingRoom_Activated);
			this.Deactivate += new EventHandler(ChattingRoom_Deactivate);

			if (OptionInfo.UseCommonOpt && !OptionInfo.UseSayUpload)
			{
				btnAttachFile.Visible = false;
			}

			if (OptionInfo.UseLadderGame)
			{
				btnLadder.Visible = true;
			}

			if (!OptionInfo.IsPermitUser && UserInfo.loginInfo.setupVersionSeq < 999999)
			{
				btnVTalk.Visible = false;
				btnVTalk.Enabled = false;
			}

			m_msgMain.evtFileDrop+= ()=> {
				this.Focus();
			};

			if (_roomType == RoomType.SecretOne || _roomType == RoomType.SecretGroup)
			{
				panelFindZone.Visible = false;
				btnFileview.Visible = false;
				btnLadder.Visible = false;
				btnChatout2.Visible = true;
				panelSecret.Visible = true;
			}
			if (OptionInfo.UseRoomNotice == false && string.IsNullOrEmpty(RoomId))
			{
				btnNotice.Visible = false;
			}
		}

		/// <summary>
		/// Raised by the message control to replace the shown title; keeps _roomTitle in step and
		/// recomputes the label width.
		/// </summary>
		private void M_msgMain_SetPublicRoomTitleEvent(string obj)
		{
			_roomTitle = obj;
			labelRoomTitle.Text = obj;
			SetLabelRoomTitleWidth();
		}

		/// <summary>
		/// Routes update events raised by the message control into AddRecvEvent, the same entry
		/// used for received events.
		/// </summary>
		private void M_msgMain_AddUpdateChateEvent(ChatEvent obj)
		{
			AddRecvEvent(obj);
		}

		/// <summary>
		/// Showing the form does not take focus from the window that is currently active.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// Enter is consumed only while the rich input box has focus, and sends its content instead
		/// of inserting a line. Shift+Enter is a different keyData value, so it is not caught here.
		/// Escape and Alt+F4 close the room, and all other keys take the normal path.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Return && m_wpfRich.IsFocused)
			{
				SendTextContent();
				return true;
			}
			else if (keyData == Keys.Escape ||
				keyData == (Keys.F4 | Keys.Alt))
			{
				this.Close();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		public bool IsFirstShownCompleted()
		{
			return FirstShown;
		}

		/// <summary>
		/// Uses this room's saved bounds when width and height are positive. A rectangle at the
		/// saved position with half the saved size must fit fully inside one screen. Example: saved
		/// (1500,100) at 400x600 tests (1500,100,200,300); that fits a 1920x1080 screen, so the
		/// saved place and size are used. Otherwise the window is centred.
		/// </summary>
		public void SetClientSize()
		{
			try
			{
				ChatRoomsInfo winInfo = DataBase.GetChatRoomsWinInfo(false, RoomId).FirstOrDefault();
				if (winInfo != null)
				{
					if (winInfo.width > 0 && winInfo.height > 0)
					{
						Rectangle postRt = new Rectangle((int)winInfo.x, (int)winInfo.y, (int)winInfo.width / 2, (int)winInfo.height / 2);
						if (Screen.AllScreens.Where(s => s.Bounds.Contains(postRt)).Count() == 0)
						{
							CenterToScreen();
						}
						else
						{
							Location = DesktopLocation = new Point((int)winInfo.x, (int)winInfo.y);
							ClientSize = new Size((int)winInfo.width, (int)winInfo.height);
						}
					}
					else
					{
						CenterToScreen();
					}
				}
				else if (DB.LastWinInfo.AppWinInfo != null && DB.LastWinInfo.AppWinInfo.CHAT_WIDTH > 0 && DB.LastWinInfo.AppWinInfo.CHAT_HEIGHT > 0) // 마지막 창의 위치 불러오기
				{
					ClientSize = new Size(DB.LastWinInfo.AppWinInfo.CHAT_WIDTH, DB.LastWinInfo.AppWinInfo.CHAT_HEIGHT);
					if (!NoActivatedStart)
						CenterToScreen();
				}

				// Runs after the position is settled, so the maximized bounds come from the work
				// area of the final rectangle.
				this.MaximizedBounds = Common.GetWorkArea(new Rectangle(Location, Size));

				// Reached only when no exception occurred; the catch path logs, centres and leaves
				// CreateTime unchanged.
				CreateTime = System.DateTime.Now.Ticks;
			}
			catch (Exception e)
			{
				Common.WriteErrorLog("SetClientSize", GetType().Name, e);
				CenterToScreen();
			}
		}

		/// <summary>
		/// Paints the title bar and the three sizing bars with the theme's inactive colour.
		/// </summary>
		private void ChattingRoom_Deactivate(object sender, EventArgs e)
		{
			IsActivated = false;
			panelTopBar.BackColor =
			panelSizeBarR.BackColor =
			panelSizeBarL.BackColor =
			panelSizeBarT.BackColor = Common.GetDeactivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);

		}

		private void ChattingRoom_Activated(object sender, EventArgs e)
		{
			if (!FirstShown)
			{
				FirstShown = true;
				//다른사람의 채팅방을 연 상태에서 최소화 하고 다시 열었을때 대화가 밀리는 경우가 발생하여
				//최소화 상태(WindowState are Minimized)인 경우만 처음 대화 목록을 불러온다.
				if (this.WindowState == FormWindowState.Minimized)
					m_msgMain.FirstChatListLoad();
			}
			IsActivated = true;
			// Same four panels as Deactivate, switched to the active colour of the selected theme.
			panelTopBar.BackColor =
			panelSizeBarR.BackColor =
			panelSizeBarL.BackColor =
			panelSizeBarT.BackColor = Common.GetActivateColor(SettingInfo.AppSettingInfo.SELECT_THEME);
			
			// Called with true on activation, while MeUpdate calls it with false.
			Info.Win32Utils.FlashWindowEx(this, true);
		}

		/// <summary>
		/// While a member popup of this room is open, the room itself takes no input.
		/// </summary>
		public void TakeRightToParentForm(object sender, EventArgs e)
		{
			Enabled = false;
		}

		/// <summary>
		/// Re-enables input; pairs with TakeRightToParentForm.
		/// </summary>
		public void ReturnRightFromParentFormAfterWarningWindowClosed(object sender, EventArgs e)
		{
			Enabled = true;
		}

		/// <summary>
		/// The menu's room name change starts the title edit of the title bar.
		/// </summary>
		private void ChangeRoomTitle()
		{
			if (btnChatname.Enabled && !btnChatname.Checked)
				btnChatname_Click(btnChatname, EventArgs.Empty);
		}

		/// <summary>
		/// The room was opened behind the active window (it opens without taking focus): with room
		/// blinking on, its window flashes to be noticed.
		/// </summary>
		public void MeUpdate()
		{
			if (IsDisposed) return;
			// BeginInvoke queues the flash without waiting. The disposed check repeats inside
			// because the window can close before the queued action runs.
			BeginInvoke(new Action(() => { if (!IsDisposed) Info.Win32Utils.FlashWindowEx(this, false); }));
		}

		/// <summary>
		/// The room was removed for this user (left or closed elsewhere): its window closes.
		/// </summary>
		public void ForceClose()
		{
			if (IsDisposed) return;
			// Same queued pattern as MeUpdate, so a caller on any thread does not wait for the
			// form to close.
			BeginInvoke(new Action(() => { if (!IsDisposed) Close(); }));
		}

		private IContainer components;
		private ImgBtnControl btnBusimana;
		private ImgBtnControl btnVTalk;
		private ImgBtnControl btnChatout;
	}
}
