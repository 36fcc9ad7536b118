using Microsoft.Win32;
using NLog;
using CysaRex.Info;
using CysaRex.PopupWin;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using CysaRex.Main;
using CysaRex.Win_Chat;
using CysaRex.Win_FileUpDown;
using CysaRex.Win_MsgBox;
using CysaRex.Win_PostBox;
using CysaRex.Win_PostBox.Control;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using CysaRex.DB;
using CysaRex.DB.Org;
using BizboxA.PushMqtt.PushModel;
using CysaRex.Properties;
using FileInfo = CysaRex.Service.ResponseService.FileInfo;


namespace CysaRex.Win_Post.Control
{
	public partial class PostControl : UserControl, IComponentConnector, IStyleConnector
	{
		private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();

		// The XAML compiler generates these members from PostControl.xaml (PostControl.g.cs, same
		// connection ids); this copy of them stays out of the build.
#if POSTCONTROL_HAND_GENERATED
		internal Thumb thumbMsg;
		internal Button btnClose;
		internal Popup popText;
		internal RadioButton radioX1;
		internal RadioButton radioX2;
		internal RadioButton radioX3;
		internal RadioButton radioUser;
		private bool _contentLoaded;
#endif

		private MessageInfo m_msgInfo = null;
		private MsgDetailInfo m_msgDetailInfo = null;
		private PostForm m_parent = null;
		private BtnTheme m_btnTheme = null;
		private System.ComponentModel.BackgroundWorker bg;
		private Notice m_notice = null;

		public PostControl(PostForm _parent, MessageInfo _msgInfo, MsgDetailInfo _msgDetailInfo)
		{
			InitializeComponent();
			m_parent = _parent;
			m_msgInfo = _msgInfo;
			btnClose.DataContext = m_btnTheme = new BtnTheme();

			if (_msgDetailInfo != null && _msgInfo.msgId == _msgDetailInfo.msgId && _msgInfo.msgType == _msgDetailInfo.msgType && _msgDetailInfo.recvEmpSeqCollection.Count > 0)
			{
				thumbMsg.DataContext = m_msgDetailInfo = _msgDetailInfo.Clone() as MsgDetailInfo;
			}
			else
			{
				bg = new System.ComponentModel.BackgroundWorker();
				bg.WorkerSupportsCancellation = true;
				bg.DoWork += Bg_DoWork;
				bg.RunWorkerCompleted += Bg_RunWorkerCompleted;

				SetPostFromMsgInfo();
			}
		}

		public PostControl(PostForm _parent, Notice _notice)
		{
			InitializeComponent();
			m_parent = _parent;
			m_notice = _notice;
			btnClose.DataContext = m_btnTheme = new BtnTheme();

			bg = new System.ComponentModel.BackgroundWorker();
			bg.WorkerSupportsCancellation = true;
			bg.DoWork += Bg_DoWork;
			bg.RunWorkerCompleted += Bg_RunWorkerCompleted;
		}

		private void Bg_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled == false)
			{
				bg.Dispose();
			}
		}

		public void UpdateUserState(string empSeq)
		{
			if (m_msgDetailInfo != null && m_msgDetailInfo.sendEmpSeq == empSeq)
			{
				m_msgDetailInfo.UserState = UserInfo.GetUserState(empSeq);
			}
		}

		public void SetPost()
		{
			Dictionary<string, string> paramDic = new Dictionary<string, string>();
			paramDic["msgId"] = ((Dictionary<string, object>)m_notice.data)["msgId"] as string;
			paramDic["msgType"] = ((Dictionary<string, object>)m_notice.data)["msgType"] as string;
			paramDic["secuYn"] = ((Dictionary<string, object>)m_notice.data)["secuYn"] as string;
			paramDic["searchType"] = ((Dictionary<string, object>)m_notice.data)["msgType"] as string;
			bg.RunWorkerAsync(paramDic); //비동기
		}

		private void SetPostFromMsgInfo()
		{
			Dictionary<string, string> paramDic = new Dictionary<string, string>();
			paramDic["msgId"] = m_msgInfo.msgId;
			paramDic["msgType"] = m_msgInfo.msgType;
			paramDic["secuYn"] = m_msgInfo.secuYn;
			paramDic["searchType"] = (m_msgInfo.IsReserveMsg) && !string.IsNullOrEmpty(m_msgInfo.reserveState) ? "5" : m_msgInfo.msgType;
			bg.RunWorkerAsync(paramDic); //비동기
		}

		public bool HasPostParent(string _msgId, string _msgType)
		{
			return m_msgDetailInfo.msgId == _msgId && m_msgDetailInfo.msgType == _msgType;
		}

		private void Bg_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			if (m_msgDetailInfo == null)
			{
				m_msgDetailInfo = new MsgDetailInfo();
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					thumbMsg.DataContext = m_msgDetailInfo;
				}));
			}

			m_msgDetailInfo.ClearVal();

			var urlDic = new Dictionary<string, object>();

			Dictionary<string, string> paramDic = e.Argument as Dictionary<string, string>;

			if (paramDic["secuYn"] == "N")
			{
				paramDic["passWord"] = string.Empty;
			}
			else
			{
				m_msgDetailInfo.IsSecu = Visibility.Visible;
				this.Dispatcher.Invoke(new Action(() =>
				{
					var pw = new PopupPw();
					if (pw.ShowDialog(m_parent) == System.Windows.Forms.DialogResult.OK)
					{
						paramDic["passWord"] = pw.PW;
					}
					else
					{
						bg.CancelAsync();
					}
				}), null);
				if (bg.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
			}

			try
			{
				var msgDetailReq = new MessageDetailRequest();
				msgDetailReq.SetMessageDetail(paramDic, urlDic);
				var msgDetailRes = urlDic["msgDetailResult"] as MessageDetailResult;

				m_msgDetailInfo.content = string.IsNullOrEmpty(msgDetailRes.content) ? " " : msgDetailRes.content;
				m_msgDetailInfo.contentType = msgDetailRes.contentType;
				m_msgDetailInfo.createDate = msgDetailRes.createDate;
				m_msgDetailInfo.IsFile = msgDetailRes.IsFile;
				m_msgDetailInfo.IsReceipt = msgDetailRes.IsReceipt;
				m_msgDetailInfo.IsSecu = System.Windows.Visibility.Collapsed;
				m_msgDetailInfo.msgId = msgDetailRes.msgId;
				m_msgDetailInfo.sendEmpSeq = msgDetailRes.sendEmpSeq;
				m_msgDetailInfo.SortTimeStamp = msgDetailRes.SortTimeStamp;
				m_msgDetailInfo.timeStamp = msgDetailRes.timeStamp;
				m_msgDetailInfo.MemCnt = msgDetailRes.recvEmpSeq.Length > 4 ? 4 : msgDetailRes.recvEmpSeq.Length;
				m_msgDetailInfo.msgType = msgDetailRes.msgType;
				m_msgDetailInfo.IsMark = msgDetailRes.markYn == "Y" ? true : false;
				m_msgDetailInfo.IsReserveMsg = msgDetailRes.IsReserveMsg;
				m_msgDetailInfo.reserveState = msgDetailRes.reserveState;
				m_msgDetailInfo.reserveStateCode = msgDetailRes.reserveStateCode;
				m_msgDetailInfo.reserveYn = msgDetailRes.reserveYn;
				m_msgDetailInfo.reserveYn = msgDetailRes.reserveYn;
				m_msgDetailInfo.collectCallYn = msgDetailRes.collectCallYn;
				m_msgDetailInfo.collectYn = msgDetailRes.collectYn;

				string[] recvEmpArr = msgDetailRes.recvEmpSeq;
				var sendEmp = Common.FindEmpInfo(msgDetailRes.sendEmpSeq);
				if (msgDetailRes.sendEmpSeq == UserInfo.loginInfo.empSeq) sendEmp = UserInfo.OrgEmpList.Where(u => u.EmpSeq == UserInfo.loginInfo.empSeq && u.DeptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
				if (sendEmp != null)
				{
					m_msgDetailInfo.SendEmpNm = sendEmp.EmpName;
					m_msgDetailInfo.SendEmpPosition = sendEmp.Position;
					m_msgDetailInfo.SendEmpDuty = sendEmp.Duty;
					m_msgDetailInfo.SenderLoginId = sendEmp.LoginId;
					m_msgDetailInfo.SenderTip = $"{sendEmp.PathName}\r\n[{sendEmp.LoginId}] {sendEmp.EmpName}\r\nE-Mail : {sendEmp.EmailAddr}\r\nT. {sendEmp.TelNum}\r\nH. {sendEmp.MobileTelNum}";
				}
				else
				{
					m_msgDetailInfo.SendEmpNm = Common.GetResignedUserList(new List<string> { msgDetailRes.sendEmpSeq }, "");
					m_msgDetailInfo.SendEmpDuty = string.Empty;
					m_msgDetailInfo.SendEmpPosition = string.Empty;
					m_msgDetailInfo.SenderLoginId = string.Empty;
				}

				string addEncEmpSeq = string.Join(",", Emp.GetGhostEmpInfo(string.Join(",", recvEmpArr.Select(u => "'" + (u ?? string.Empty).Replace("'", "''") + "'"))).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).Select(u => u.EmpName).Take(100));

				m_msgDetailInfo.RecvEmpNm = Common.GetResignedUserList(recvEmpArr.ToList(), addEncEmpSeq);

				if (msgDetailRes.msgType == "1")
				{
					List<string> LRecvEmpSeqs = msgDetailRes.recvEmpSeq.ToList();
					m_msgDetailInfo.SetReceiverPic(LRecvEmpSeqs.Take(4).ToList());
				}
				else
				{
					m_msgDetailInfo.SetSenderPic();
				}

				#region 첨부파일

				if (msgDetailRes.IsFile == System.Windows.Visibility.Visible)
				{
					foreach (FileInfo file in msgDetailRes.file)
					{
						this.Dispatcher.BeginInvoke(new Action(() =>
						{
							m_msgDetailInfo.fileInfoCollection.Add(file);
						}));
					}
				}
				#endregion

				if (msgDetailRes.recvEmpSeq.Length > 0)
				{
					List<RecvEmpInfo> recvEmpInfo = Emp.GetGhostEmpInfo(string.Join(",", recvEmpArr.Select(u => "'" + (u ?? string.Empty).Replace("'", "''") + "'"))).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).Select(u => new RecvEmpInfo() { empSeq = u.EmpSeq, EmpNm = u.EmpName, UserState = UserInfo.GetUserState(u.EmpSeq) }).ToList();
					m_msgDetailInfo.recvEmpSeqCollection = recvEmpInfo.Concat(Common.GetRecvEmpInfo(recvEmpArr.ToList())).ToList(); //재직중인 사람은 서버에서.
				}

				m_msgDetailInfo.IsMsgDetail = System.Windows.Visibility.Collapsed;

				#region total unread count search => MainForm

				var readCntReq = new MessageUnReadCountRequest();
				readCntReq.SetMessageUnReadCount(paramDic, urlDic);
				var cntResult = urlDic["msgUnreadCnt"] as MessageUnReadCountResult;

				MainForm main = System.Windows.Forms.Application.OpenForms.OfType<MainForm>().FirstOrDefault();
				if (main != null)
				{
					this.Dispatcher.BeginInvoke(new Action(() =>
					{
						main.infoControl.RefreshUnreadCount(cntResult.count);
					}));
				}
				#endregion

				m_msgDetailInfo.UserState = UserInfo.GetUserState(m_msgDetailInfo.sendEmpSeq);
			}
			catch (Exception ex)
			{
				MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parent);
				Common.WriteErrorLog("_parent_Shown", this.GetType().Name, ex);
			}
		}

		private void DeletePost(string msgId, string msgType)
		{
			if (MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Delete, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.Cancel) return;
			ThreadPool.QueueUserWorkItem(new WaitCallback((o) =>
			{
				DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
				try
				{
					var paramDic = new Dictionary<string, string>();

					var urlDic = new Dictionary<string, object>();

					if (!string.IsNullOrEmpty(m_msgDetailInfo.reserveStateCode))
					{
						if (m_msgDetailInfo.reserveStateCode.Equals("0"))
						{
							urlDic["msgIds"] = new string[] { msgId };
							MessageCancelRequest msgCancelReq = new MessageCancelRequest();
							msgCancelReq.CancelReserveMessage(urlDic);
							urlDic.Clear();
						}

						urlDic["sendMsgIds"] = new string[0];
						urlDic["recvMsgIds"] = new string[0];
						urlDic["reserveMsgIds"] = new string[1] { msgId };

						msgType = "reserved";
					}
					else if (msgType == "1")
					{
						urlDic["sendMsgIds"] = new string[1] { msgId };
						urlDic["recvMsgIds"] = new string[0];
					}
					else
					{
						urlDic["sendMsgIds"] = new string[0];
						urlDic["recvMsgIds"] = new string[1] { msgId };
					}

					var msgDelMsg = new MessageDeleteRequest();
					msgDelMsg.SetMessageDelete(paramDic, urlDic);

					PostBoxForm postBox = Common.GetPostBox();
					if (postBox != null)
					{
						this.Dispatcher.BeginInvoke(new Action(() =>
						{
							postBox.RemovePostList(msgId, msgType);
						}));
					}

					MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Delete_Done, MsgBoxForm.MsgShow.Ok, m_parent);
					this.Dispatcher.BeginInvoke(new Action(() => m_parent.Close()));
				}
				catch (Exception ex)
				{
					MsgBox.Show(string.Empty, Properties.Resources.MsgBox_Failed_DeleteMsg, MsgBoxForm.MsgShow.Ok, m_parent);
					Common.WriteErrorLog("DeletePost", this.GetType().Name, ex);
				}
			}));
		}

		private void FileDefDownLoad(IEnumerable<FileInfo> fileList, FileUpDownInfo info, string path = null)
		{
			FileUpDownForm fileInFo = new FileUpDownForm(fileList, info, path, "810");
			fileInFo.Show(m_parent);
		}

		private void FileOpen(IEnumerable<FileInfo> fileList)
		{
			DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
			try
			{
				List<FileInfo> fileInfoList = new List<FileInfo>();
				foreach (var file in fileList)
				{
					bool isDirectSave = true;
					var savePath = Path.Combine(DB.SettingInfo.AppSettingInfo.FILE_DOWN_PATH, file.originalFileName + "." + file.fileExtsn);
					if (IsInsideFolder(DB.SettingInfo.AppSettingInfo.FILE_DOWN_PATH, savePath) && File.Exists(savePath))
					{
						isDirectSave = MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Exists_File, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.OK ? true : false;
					}

					if (isDirectSave == true)
					{
						fileInfoList.Add(file);
					}
					else if (string.Equals(file.fileExtsn, "exe", StringComparison.OrdinalIgnoreCase) || string.Equals(file.fileExtsn, "com", StringComparison.OrdinalIgnoreCase) || string.Equals(file.fileExtsn, "bat", StringComparison.OrdinalIgnoreCase))
					{
						MsgBox.Show(file.originalFileName + "." + file.fileExtsn, Properties.Resources.PostBox_MsgBox_Secu_Issue, MsgBoxForm.MsgShow.Ok, m_parent);
					}
					else
					{
						Common.SetProcessStart(savePath);
					}
				}
				if (fileInfoList.Count > 0)
				{
					FileDefDownLoad(fileInfoList, FileUpDownInfo.Open, null);
				}
			}
			catch (Exception ex)
			{
				Common.WriteErrorLog("FileOpen", this.GetType().Name, ex);
			}
		}

		private static bool IsInsideFolder(string baseDir, string path)
		{
			try
			{
				string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
				if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					root += Path.DirectorySeparatorChar;
				}
				string full = Path.GetFullPath(path);
				return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		internal void ChangedTheme(SELECT_THEME theme)
		{
			m_btnTheme.Theme = theme;
		}

		private void SetOneOnOneChat(string _empSeq)
		{
			if (_empSeq == UserInfo.loginInfo.empSeq) return;

			var recvList = new List<InsertRoomReceiver>();

			var pUser = new InsertRoomReceiver { empSeq = UserInfo.loginInfo.empSeq };
			recvList.Add(pUser);
			var pDest = new InsertRoomReceiver { empSeq = _empSeq };
			recvList.Add(pDest);

			if (Common.ShowOneOnOneChatRoom(m_parent, Common.GetOneOnOneRoomId(recvList, m_parent, false))) return;

			string empList = "'" + (UserInfo.loginInfo.empSeq ?? string.Empty).Replace("'", "''") + "', '" + (_empSeq ?? string.Empty).Replace("'", "''") + "'";
			var recvers = Emp.EmpSearchInfo(OrgData.RecvList, empList);

			if (recvers.Count() == 2)
			{
				if (FormsMgr.CheckOneOnOneChat(recvers.Select(r => r.EmpSeq).ToList(), false)) return;

				var receverInfos = recvers.Select(r => new Receiver
				{
					empSeq = r.EmpSeq,
					empName = r.EmpName,
					positionName = r.Position
				}).ToList();

				var chatRoom = new ChattingRoom(RoomType.OneOnOne, receverInfos, string.Empty, true);
				var main = System.Windows.Forms.Application.OpenForms.OfType<MainForm>().FirstOrDefault();
				if (main != null)
					chatRoom.RoomStatus = new MainForm.OpenOrCloseRoom(main.SetChatRoomInfo);

				FormsMgr.AddChatRoom(chatRoom);
				chatRoom.Show();
			}
		}

		private void Chat_Click(object sender, RoutedEventArgs e)
		{
			SetOneOnOneChat(this.m_msgDetailInfo.sendEmpSeq);
		}

		private void Reply_Click(object sender, RoutedEventArgs e)
		{
			Common.ReplyPost(m_parent, m_msgDetailInfo, false);
		}

		private void AllReply_Click(object sender, RoutedEventArgs e)
		{
			Common.ReplyPost(m_parent, m_msgDetailInfo, true);
		}

		private void Forward_Click(object sender, RoutedEventArgs e)
		{
			Common.FwdPost(m_parent, m_msgDetailInfo, true);
		}

		private void Reward_Click(object sender, RoutedEventArgs e)
		{
			Common.FwdPost(m_parent, m_msgDetailInfo, false);
		}

		private void Profile_Click(object sender, RoutedEventArgs e)
		{

			Profile.SetProfile(m_msgDetailInfo.sendEmpSeq, m_parent);
		}

		private void Print_Click(object sender, RoutedEventArgs e)
		{
			Common.Print(m_msgDetailInfo);
		}

		private void Close_Click(object sender, RoutedEventArgs e)
		{
			m_parent.Close();
		}

		private async void btnMsgWithDraw_Click(object sender, RoutedEventArgs e)
		{
			MsgDetailInfo detailInfo = (sender as ImgButton).DataContext as MsgDetailInfo;
			if (MsgBox.Show("", Properties.Resources.MsgCollection_DoUMsgCollection, MsgBoxForm.MsgShow.OkOrCancel, m_parent) == System.Windows.Forms.DialogResult.OK)
			{
				var collectResult = await CommonUtils.asyncFunc<Tuple<bool, string>>(() =>
				{
					try
					{
						var collectReq = new MessageCollectRequest();
						collectReq.RequestMessageCollect(detailInfo.msgId);
						return new Tuple<bool, string>(true, "");
					}
					catch (Exception ex)
					{
						return new Tuple<bool, string>(false, ex.Message);
					}
				});
				if (collectResult.Item1)
				{
					MsgBox.Show("", Properties.Resources.MsgCollection_CollectedDone, MsgBoxForm.MsgShow.Ok, m_parent);
					detailInfo.collectCallYn = "N";
					detailInfo.collectYn = "Y";
				}
				else
				{
					MsgBox.Show("", collectResult.Item2, MsgBoxForm.MsgShow.Ok, m_parent);
				}
			}
		}

		private void Delete_Click(object sender, RoutedEventArgs e)
		{
			DeletePost(m_msgDetailInfo.msgId, m_msgDetailInfo.msgType);
		}

		private void FileOpen_Click(object sender, RoutedEventArgs e)
		{
			var lst = (sender as ImgButton).Tag as ListBox;
			var aliveFiles = lst.SelectedItems.OfType<FileInfo>().Where(f => f.fileDelYn == "N");
			var deletedFiles = lst.SelectedItems.OfType<FileInfo>().Where(f => f.fileDelYn == "Y");

			if (lst.SelectedItems.Count == 0)
			{
				MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Select_File, MsgBoxForm.MsgShow.Ok, null);
				return;
			}

			if (deletedFiles.Count() >= 1 && aliveFiles.Count() == 0)
			{
				MsgBox.Show(string.Empty, Properties.Resources.MsgMain_CannotLoadFile, MsgBoxForm.MsgShow.Ok, m_parent);                
				return;
			}

			if (aliveFiles.Count() >= 1 && deletedFiles.Count() >= 1)
			{
				MsgBox.Show(string.Empty, Properties.Resources.만료파일제외열기, MsgBoxForm.MsgShow.Ok, m_parent);
			}

			FileOpen(aliveFiles);
		}

		private void FileDown_Click(object sender, RoutedEventArgs e)
		{
			var lst = (sender as ImgButton).Tag as ListBox;
			var aliveFiles = lst.SelectedItems.OfType<FileInfo>().Where(f => f.fileDelYn == "N");
			var deletedFiles = lst.SelectedItems.OfType<FileInfo>().Where(f => f.fileDelYn == "Y");
		
			if (lst.SelectedItems.Count > 0)
			{
				if (deletedFiles.Count() >= 1 && aliveFiles.Count() == 0)
				{
					MsgBox.Show(string.Empty, Properties.Resources.MsgMain_CannotLoadFile, MsgBoxForm.MsgShow.Ok, m_parent);
					return;
				}

				if (aliveFiles.Count() >= 1 && deletedFiles.Count() >= 1)
				{
					MsgBox.Show(string.Empty, Properties.Resources.만료파일제외다운로드, MsgBoxForm.MsgShow.Ok, m_parent);
				}

				FileDefDownLoad(aliveFiles, FileUpDownInfo.Save, null);
			}
			else {

				var expiredFiles = lst.Items.OfType<FileInfo>().Where(f => f.fileDelYn == "Y").FirstOrDefault();
				if (expiredFiles != null)
				{
					MsgBox.Show(string.Empty, Properties.Resources.만료파일제외다운로드, MsgBoxForm.MsgShow.Ok, m_parent);
				}

				FileDefDownLoad(lst.Items.OfType<FileInfo>().Where(f => f.fileDelYn == "N"), FileUpDownInfo.Save, null);
			}
		}

		private void itemFileDn_Click(object sender, RoutedEventArgs e)
		{
			var lst = ((sender as MenuItem).Parent as ContextMenu).PlacementTarget as ListBox;
			FileDefDownLoad(lst.SelectedItems.OfType<FileInfo>(), FileUpDownInfo.Save, null);
		}

		private void itemFileOpen_Click(object sender, RoutedEventArgs e)
		{
			var lst = ((sender as MenuItem).Parent as ContextMenu).PlacementTarget as ListBox;
			FileOpen(lst.SelectedItems.OfType<FileInfo>());
		}

		private void itemAllFileDn_Click(object sender, RoutedEventArgs e)
		{
			var lst = ((sender as MenuItem).Parent as ContextMenu).PlacementTarget as ListBox;
			FileDefDownLoad(lst.Items.OfType<FileInfo>(), FileUpDownInfo.Save, null);
		}

		private void itemFileNm_Loaded(object sender, RoutedEventArgs e)
		{
			if (OptionInfo.UseMsgFileDown == false) return;

			var mi = sender as MenuItem;
			var lst = ((sender as MenuItem).Parent as ContextMenu).PlacementTarget as ListBox;
			if (lst.SelectedItems.Count == 1)
			{
				mi.IsEnabled = true;
			}
			else
			{
				mi.IsEnabled = false;
			}
		}

		private void itemFileNm_Click(object sender, RoutedEventArgs e)
		{
			var lst = ((sender as MenuItem).Parent as ContextMenu).PlacementTarget as ListBox;
			var item = lst.SelectedItem as FileInfo;

			SaveFileDialog sfd = new SaveFileDialog();

			sfd.FileName = item.originalFileName + "." + item.fileExtsn;
			sfd.DefaultExt = "." + item.fileExtsn;
			sfd.Filter = "All files (*.*)|*.*";

			if (DB.SettingInfo.AppSettingInfo.SAV_DIR_ENABLE)
			{
				sfd.InitialDirectory = DB.SettingInfo.AppSettingInfo.FILE_DOWN_PATH;
			}

			if (OptionInfo.UseFixedFolderPath)
			{
				sfd.InitialDirectory = OptionInfo.FixedFolderPath;
			}

			var result = sfd.ShowDialog();
			if (result ?? false == true)
			{
				List<FileInfo> LFile = new List<FileInfo>();
				LFile.Add(item);
				FileDefDownLoad(LFile, FileUpDownInfo.NameSave, sfd.FileName);
			}
		}

		private void itemFileDir_Click(object sender, RoutedEventArgs e)
		{
			var lst = ((sender as MenuItem).Parent as ContextMenu).PlacementTarget as ListBox;

			System.Windows.Forms.FolderBrowserDialog fld = null;

			if (MsgInfo.VirtualYn == "Y" && !string.IsNullOrEmpty(MsgInfo.VirtualPath))
			{
				fld = new System.Windows.Forms.FolderBrowserDialog();
				fld.SelectedPath = MsgInfo.VirtualPath;
			}
			else
			{
				fld = new System.Windows.Forms.FolderBrowserDialog();
			}

			if (fld.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				FileDefDownLoad(lst.SelectedItems.OfType<FileInfo>(), FileUpDownInfo.PathSave, fld.SelectedPath);
			}
		}

		private void itemFileDirOpen_Click(object sender, RoutedEventArgs e)
		{
			Common.SetProcessStart(DB.SettingInfo.AppSettingInfo.FILE_DOWN_PATH);
		}

		private void runPw_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var paramDic = new Dictionary<string, string>();
			if (bg == null)
			{
				bg = new System.ComponentModel.BackgroundWorker();
				bg.WorkerSupportsCancellation = true;
				bg.DoWork += Bg_DoWork;
				bg.RunWorkerCompleted += Bg_RunWorkerCompleted;
			}

			if (this.m_msgInfo != null)
			{
				paramDic["msgId"] = m_msgInfo.msgId;
				paramDic["msgType"] = m_msgInfo.msgType;
				paramDic["secuYn"] = m_msgInfo.secuYn;
				paramDic["searchType"] = m_msgInfo.msgType;
			}
			else
			{
				paramDic["msgId"] = ((Dictionary<string, object>)m_notice.data)["msgId"] as string;
				paramDic["msgType"] = ((Dictionary<string, object>)m_notice.data)["msgType"] as string;
				paramDic["secuYn"] = ((Dictionary<string, object>)m_notice.data)["secuYn"] as string;
				paramDic["searchType"] = ((Dictionary<string, object>)m_notice.data)["msgType"] as string;
			}
			if (!bg.IsBusy) bg.RunWorkerAsync(paramDic); //비동기
		}


		/// <summary>
		/// Double Click 이벤트 Handler
		/// </summary>
		/// <param name="sender">이벤트 발생 개체</param>
		/// <param name="e">이벤트</param>
		private void FileItem_DoublClick(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (OptionInfo.UseMsgFileDown == false) return;

				var lbItem = sender as ListBoxItem;
				List<FileInfo> LFile = new List<FileInfo>() { lbItem.DataContext as FileInfo };
			
				var deletedFiles = LFile.Where(f => f.fileDelYn == "Y").FirstOrDefault();
				if (deletedFiles != null)
				{
					MsgBox.Show(string.Empty, Properties.Resources.MsgMain_CannotLoadFile, MsgBoxForm.MsgShow.Ok, m_parent);
					return;
				}

				FileOpen(LFile);
			}
			catch (Exception ex)
			{
				MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parent);
			}
		}

		private void FavoritePost_Click(object sender, RoutedEventArgs e)
		{
			ToggleButton toggleInfo = sender as ToggleButton;
			string chkYn = toggleInfo.IsChecked == true ? "Y" : "N";

			ThreadPool.QueueUserWorkItem(new WaitCallback((o) =>
			{
				try
				{
					var paramDic = new Dictionary<string, string>();
					var urlDic = new Dictionary<string, object>();

					paramDic["msgId"] = m_msgDetailInfo.msgId;
					paramDic["msgType"] = m_msgDetailInfo.msgType;
					paramDic["markYn"] = chkYn;

					var msgMarkReq = new MessageMarkRequest();
					msgMarkReq.SetMessageMark(paramDic, urlDic);
					var markResult = urlDic["msgMark"] as MessageMarkResult;

					m_msgDetailInfo.timeStamp = markResult.timeStamp;
					this.SyncFavoritePostBox();
				}
				catch (Exception ex)
				{
					this.Dispatcher.BeginInvoke(new Action(() => toggleInfo.IsChecked = !toggleInfo.IsChecked));
					MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, m_parent);
				}
			}), toggleInfo);
		}

		public void SetFavoriteMsg(bool bChk)
		{
			m_msgDetailInfo.IsMark = bChk;
		}

		private void SyncFavoritePostBox()
		{
			PostBoxForm postBox = Common.GetPostBox();
			if (postBox != null)
			{
				if (m_msgInfo == null)
				{
					m_msgInfo = new MessageInfo()
					{
						timeStamp = m_msgDetailInfo.timeStamp,
						IsDateConvert = false,
						createDate = m_msgDetailInfo.createDate,
						msgId = m_msgDetailInfo.msgId,
						msgType = m_msgDetailInfo.msgType,
						content = m_msgDetailInfo.content,
						contentType = m_msgDetailInfo.contentType,
						sendEmpSeq = m_msgDetailInfo.sendEmpSeq,
						recvEmpSeq = m_msgDetailInfo.recvEmpSeqCollection.Select(r => r.empSeq).ToArray(),
						secuYn = m_msgDetailInfo.IsSecu == Visibility.Visible ? "Y" : "N",
						receiptYn = m_msgDetailInfo.IsReceipt == Visibility.Visible ? "Y" : "N",
						readYn = "Y",
						fileYn = m_msgDetailInfo.IsFile == Visibility.Visible ? "Y" : "N",
						collectYn = m_msgDetailInfo.collectYn,
						collectCallYn = m_msgDetailInfo.collectCallYn
					};
				}
				else
				{
					m_msgInfo.timeStamp = m_msgDetailInfo.timeStamp;
				}

				postBox.SetFavortePost(m_msgInfo, m_msgDetailInfo.IsMark ? "Y" : "N");
			}
		}

		private void ReplyClose()
		{
			if (SettingInfo.AppSettingInfo != null && SettingInfo.AppSettingInfo.HAS_REPLY_CLOSE)
			{
				m_parent.Close();
			}
		}
        
		//미리보기 처리
		private void itemHtmlView_Loaded(object sender, RoutedEventArgs e)
		{
		}

		private void itemHtmlView_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				var MenuLVw = ((sender as MenuItem).Parent as ContextMenu).PlacementTarget as ListBox;

				FileInfo item = MenuLVw.SelectedItem as FileInfo;
				if (item != null)
				{
					Service.Common.ShowDocViewer(item, "810", "");
				}
			}
			catch (Exception exp)
			{
				Common.WriteErrorLog("itemHtmlView_Click", this.GetType().Name, exp);
			}
		}

		private void btnFontSize_Click(object sender, RoutedEventArgs e)
		{
			popText.PlacementTarget = thumbMsg.Template.FindName("btnFontSize", thumbMsg) as Button;
			popText.IsOpen = !popText.IsOpen;
		}

		private void Grid_Loaded(object sender, RoutedEventArgs e)
		{
			if (sender is Grid)
			{
				switch (OptionInfo.MsgFontSize)
				{
					case 12:
						this.radioX1.IsChecked = true;
						break;
					case 14:
						this.radioX2.IsChecked = true;
						break;
					case 16:
						this.radioX3.IsChecked = true;
						break;
					default:
						this.radioUser.IsChecked = true;
						break;
				}
			}
		}

		private void MsgFontSize_Click(object sender, RoutedEventArgs e)
		{
			RadioButton radioBtn = sender as RadioButton;
			if (radioBtn != null)
			{
				if (radioBtn.Name == "radioX1")
				{
					OptionInfo.MsgFontSize = 12;
				}
				else if (radioBtn.Name == "radioX2")
				{
					OptionInfo.MsgFontSize = 14;
				}
				else if (radioBtn.Name == "radioX3")
				{
					OptionInfo.MsgFontSize = 16;
				}
				else if (radioBtn.Name == "radioUser")
				{
					FormsMgr.MainWindow.OpenSettingForm();
					return;
				}
				this.ChangeMsgFontSize();
				DataBase.DbInsert("ENVIRONMENT_SETTING", DbSelect.Setting);
			}
		}

		public void ChangeMsgFontSize()
		{
			var rtb = thumbMsg.Template.FindName("contentText", thumbMsg);
			if (rtb != null)
			{
				(rtb as System.Windows.Controls.RichTextBox).FontSize = (double)OptionInfo.MsgFontSize;
			}
		}

		private void radioUser_Loaded(object sender, RoutedEventArgs e)
		{
			//실시간으로 변경될때마다 바인딩이 너무 많아져서... 처음 로딩될때만 툴팁 정보를 새로잡는걸로 한다.
			radioUser.ToolTip = OptionInfo.MsgFontSizeTooltip;
		}

		/// <summary>
		/// OnCmdkey()
		/// </summary>
		/// <param name="kData">입력 키 값</param>
		public void InCmdKey(System.Windows.Forms.Keys kData)
		{
			try
			{
				// 요건 반영
				if (m_msgDetailInfo.msgType == "1")
				{
					if (kData == (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C)
						|| kData == (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A)
						|| kData == (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P))
						return;
				}

				switch (kData)
				{
					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C):
						this.SetOneOnOneChat(m_msgDetailInfo.sendEmpSeq);
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.R):
						if (m_msgDetailInfo.msgType == "1")
						{
							Common.FwdPost(m_parent, m_msgDetailInfo, false);
						}
						else
						{
							Common.ReplyPost(m_parent, m_msgDetailInfo, false);
						}
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A):
						Common.ReplyPost(m_parent, m_msgDetailInfo, true);
						break;
 
					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.T):
						this.btnFontSize_Click(null, null);
						break;
                
					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F):
						Common.FwdPost(m_parent, m_msgDetailInfo, true);
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D):
						DeletePost(m_msgDetailInfo.msgId, m_msgDetailInfo.msgType);
						break;
                    
					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P):
						Profile.SetProfile(m_msgDetailInfo.sendEmpSeq, m_parent);
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I):
						Common.Print(m_msgDetailInfo);
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.M):
						ToggleButton favTgbtn = this.FindItem("favofiteToggleBtn") as ToggleButton;
						if (favTgbtn != null) Common.InvokeToggleButton(favTgbtn);
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.B):
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E):
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.G):
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.H):
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Q):
						break;

					case (System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S):
						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{
				logger.Error(ex);
			}
		}

		private object FindItem(string name)
		{
			return thumbMsg.Template.FindName(name, thumbMsg);
		}

		private void ContextMenu_Opened(object sender, RoutedEventArgs e)
		{
			try
			{
				var LView = (sender as ContextMenu).PlacementTarget as ListBox;
				var file = LView.SelectedItems.OfType<FileInfo>();

				if (file != null && file.Count() == 1)
				{
					FileInfo info = file.FirstOrDefault();
					if (info != null)
					{
						ContextMenu ct = sender as ContextMenu;

						if (info.fileDelYn == "Y")
						{
							ct.Opacity = 0;
							MsgBox.Show("", Properties.Resources.삭제된_파일_안내, CysaRex.Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
							return;
						}
						else
						{
							ct.Opacity = 1;
						}
					}
				}
				ContextMenu menu = sender as ContextMenu;
				if (menu != null)
				{
					MenuItem itemHtmlView = menu.Items.Cast<MenuItem>().Where(m => m.Name == "itemHtmlView").FirstOrDefault();
					if (LView.SelectedItems.Count == 1)
					{
						if (OptionInfo.UseMsgFileViewer)
						{
							itemHtmlView.IsEnabled = true;
						}

						FileInfo item = LView.SelectedItem as FileInfo;
						string[] arrViewerExt = { "hwp", "doc", "docx", "ppt", "pptx", "xls", "xlsx" };
						bool hasExt = arrViewerExt.Contains(item.fileExtsn);
						itemHtmlView.Visibility = hasExt ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; //지원하지 않는 확장자는 숨기기
					}
					else
					{
						itemHtmlView.IsEnabled = false;
					}
				}
			}
			catch (Exception exp)
			{
				Common.WriteErrorLog("ContextMenu_Opened", this.GetType().Name, exp);
			}
		}

		// The XAML compiler generates these members from PostControl.xaml (PostControl.g.cs, same
		// connection ids); this copy of them stays out of the build.
#if POSTCONTROL_HAND_GENERATED
		/// <summary>
		/// InitializeComponent
		/// </summary>
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri("/CysaRex;component/win_post/control/postcontrol.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocator);
		}

		#region Gene
		/// <summary>
		/// Connect
		/// </summary>
		/// <param name="connectionId"></param>
		/// <param name="target"></param>
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					((ContextMenu)target).Opened += new RoutedEventHandler(this.ContextMenu_Opened);
					return;
				case 2:
					((MenuItem)target).Loaded += new RoutedEventHandler(this.itemHtmlView_Loaded);
					((MenuItem)target).Click += new RoutedEventHandler(this.itemHtmlView_Click);
					return;
				case 3:
					((MenuItem)target).Click += new RoutedEventHandler(this.itemFileDn_Click);
					return;
				case 4:
					((MenuItem)target).Click += new RoutedEventHandler(this.itemFileOpen_Click);
					return;
				case 5:
					((MenuItem)target).Click += new RoutedEventHandler(this.itemAllFileDn_Click);
					return;
				case 6:
					((MenuItem)target).Loaded += new RoutedEventHandler(this.itemFileNm_Loaded);
					((MenuItem)target).Click += new RoutedEventHandler(this.itemFileNm_Click);
					return;
				case 7:
					((MenuItem)target).Click += new RoutedEventHandler(this.itemFileDir_Click);
					return;
				case 8:
					((MenuItem)target).Click += new RoutedEventHandler(this.itemFileDirOpen_Click);
					return;
				case 14:
					this.thumbMsg = (Thumb)target;
					return;
				case 15:
					this.btnClose = (Button)target;
					this.btnClose.Click += new RoutedEventHandler(this.Close_Click);
					return;
				case 16:
					this.popText = (Popup)target;
					return;
				case 17:
					((Grid)target).Loaded += new RoutedEventHandler(this.Grid_Loaded);
					return;
				case 18:
					this.radioX1 = (RadioButton)target;
					this.radioX1.Click += new RoutedEventHandler(this.MsgFontSize_Click);
					return;
				case 19:
					this.radioX2 = (RadioButton)target;
					this.radioX2.Click += new RoutedEventHandler(this.MsgFontSize_Click);
					return;
				case 20:
					this.radioX3 = (RadioButton)target;
					this.radioX3.Click += new RoutedEventHandler(this.MsgFontSize_Click);
					return;
				case 21:
					this.radioUser = (RadioButton)target;
					this.radioUser.Click += new RoutedEventHandler(this.MsgFontSize_Click);
					this.radioUser.Loaded += new RoutedEventHandler(this.radioUser_Loaded);
					return;
			}
			this._contentLoaded = true;
		}

		//Connect GeneratedCode set 메서드
		[DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IStyleConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 9:
					var eventSetter = new EventSetter();
					eventSetter.Event = ListViewItem.MouseDoubleClickEvent;
					eventSetter.Handler = new MouseButtonEventHandler(FileItem_DoublClick);
					(target as Style).Setters.Add(eventSetter);
					return;

				case 10:
					((ToggleButton)target).Click += new RoutedEventHandler(this.FavoritePost_Click);
					return;
				case 11:
					((Run)target).MouseLeftButtonDown += new MouseButtonEventHandler(this.runPw_MouseLeftButtonDown);
					return;
				case 12:
					((ToggleButton)target).Click += new RoutedEventHandler(this.FavoritePost_Click);
					return;
				case 13:
					((Run)target).MouseLeftButtonDown += new MouseButtonEventHandler(this.runPw_MouseLeftButtonDown);
					return;
			}
		}
		#endregion
	#endif
	}
}
