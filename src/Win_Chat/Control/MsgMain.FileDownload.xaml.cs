/*
 * Handles the chat view's menu and button actions: opening SMS and external links through a
 * single-sign-on token, showing profiles, downloading attached files, jumping to new messages, and
 * turning organization-tree drags into receivers. The file-download handlers share the field
 * m_fileDnInfo. Each handler sets it, and LocalDownPath where needed, before calling
 * SetFileDownload, which reads the mode to pick the target path and to decide whether to open the
 * file afterwards. Download progress comes back through the static HttpClient.FileUpDownStatEvent
 * into the chat item at m_nChatIndex. Network requests run on thread-pool threads or inside the
 * delegate passed to CommonUtils.asyncFunc.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BizboxA.PushMqtt.PushModel;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.ObjData;
using CysaRex.PopupWin;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.Http;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_MsgBox;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using DialogResult = System.Windows.Forms.DialogResult;

using FileDownInfo = CysaRex.Win_TotalFileShow.FileListView.FileDownInfo;

namespace CysaRex.Win_Chat.Control
{
	public partial class MsgMain : UserControl
	{
		/// <summary>
		/// Requests a message-link token for the selected receiver on a thread-pool thread and, if
		/// that succeeds, opens the gateway log-on URL with linkType S. Nothing happens when SMS is
		/// disabled or no receiver is selected.
		/// </summary>
		private void itemSms_Click(object sender, RoutedEventArgs e)
		{
			if (!MenuLinkInfo.UseSMS)
			{
				return;
			}
			Receiver user = ReceiverListBox.SelectedItem as Receiver;
			if (user == null)
			{
				return;
			}
			ThreadPool.QueueUserWorkItem(delegate
			{
				try
				{
					Dictionary<string, string> param = new Dictionary<string, string>();
					Dictionary<string, dynamic> result = new Dictionary<string, dynamic>();
					param["langCode"] = UserInfo.loginInfo.nativeLangCode;
					param["linkType"] = "S";
					param["lSeq"] = "12";
					// The receiver's empSeq is placed inside a fixed pipe-delimited pattern, so
					// empSeq 1001 gives "|||1001|".
					param["urlPath"] = string.Format("|||{0}|", user.empSeq);
					// A false return from SetMsgLinkToken is neither logged nor shown. Only a true
					// reply that lacks the expected key is logged.
					if (MsgLinkTokenRequest.SetMsgLinkToken(param, result))
					{
						if (result.ContainsKey("msgLinkTokenResult"))
						{
							MsgLinkTokenResult msgLinkTokenResult = result["msgLinkTokenResult"] as MsgLinkTokenResult;
							// The URL is compDomain followed by "/gw/MsgLogOn.do", with the token
							// and groupSeq as query values.
							Common.SetLink(string.Format("{0}{1}?linkType=S&ssoToken={2}&groupSeq={3}", new object[]
							{
								UserInfo.loginInfo.compDomain,
								"/gw/MsgLogOn.do",
								msgLinkTokenResult.ssoToken,
								UserInfo.loginInfo.groupSeq
							}), false);
						}
						else
						{
							Common.WriteErrorLog("itemSms_Click", "MsgMain", "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
						}
					}
				}
				catch (Exception ex)
				{
					// Exceptions on the worker thread are only logged and are never shown to the
					// user.
					Common.WriteErrorLog("itemSms_Click", GetType().Name, ex);
				}
			});
		}

		/// <summary>
		/// Both profile menu items go through here, so the profile popup always receives m_parent
		/// as its owner.
		/// </summary>
		private void SetProfileFromEmp(string empSeq)
		{
			Profile.SetProfile<string>(empSeq, this.m_parent);
		}

		private void prfItemProfile_Click(object sender, RoutedEventArgs e)
		{
			// This item shows the sender of the selected message, while itemProfile_Click shows
			// the selected receiver.
			Chat chat = this.ListViewChat.SelectedItem as Chat;
			if (chat == null)
			{
				return;
			}
			this.SetProfileFromEmp(chat.sendEmpSeq);
		}

		private void itemProfile_Click(object sender, RoutedEventArgs e)
		{
			Receiver rcObj = this.ReceiverListBox.SelectedItem as Receiver;
			if (rcObj == null)
			{
				return;
			}
			this.SetProfileFromEmp(rcObj.empSeq);
		}

		/// <summary>
		/// Runs when m_fileDownloadBg finishes. If the worker was not cancelled and its result is a
		/// Chat, it clears that chat's busy flags and detaches the progress handler. A null result
		/// leaves the flags and the subscription as they are.
		/// </summary>
		private void FileDownloadBg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.m_fileDownloadBg.CancellationPending)
			{
				return;
			}
			Chat chat = e.Result as Chat;
			if (chat != null)
			{
				chat.IsWrite = false;
				chat.IsFileDn = false;
				// The event is static, so a handler left attached would keep writing progress into
				// chatCollection[m_nChatIndex] during later transfers.
				HttpClient.FileUpDownStatEvent -= this.HttpClient_FileUpDownStatEvent;
			}
		}

		/// <summary>
		/// Runs on the worker thread. It sets the language code, then requests the attachment by
		/// the chat's fileId, fileSn and chatId. e.Argument must be a Chat with a non-null file,
		/// otherwise a NullReferenceException ends the work.
		/// </summary>
		private void FileDownloadBg_DoWork(object sender, DoWorkEventArgs e)
		{
			SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
			Chat selChat = e.Argument as Chat;
			Dictionary<string, string> paramMap = new Dictionary<string, string>
			{
				{
					"fileId",
					selChat.file.fileId
				},
				{
					"fileSn",
					selChat.file.fileSn
				},
				{
					"chatId",
					selChat.chatId
				},
				{
					"pathSeq",
					"800"
				},
				{
					"imgSizeType",
					string.Empty
				}
			};
			AttachFileDownloadRequest request = new AttachFileDownloadRequest();
			request.GetAttachFile(paramMap);
			// The result is always null, so the completion handler finds no Chat to reset.
			e.Result = null;
		}

		/// <summary>
		/// Starts a download from _filePath into _localPath and logs any exception. It records the
		/// chat's position first, so progress reports update the right list item.
		/// </summary>
		private void FileSave(string _filePath, string _localPath, Chat _chat, object _result)
		{
			try
			{
				HttpContext httpContext = new HttpContext();
				httpContext.URL = _filePath;
				httpContext.LocalFilePath = _localPath;
				// IndexOf returns -1 when the chat is not in chatCollection, and
				// HttpClient_FileUpDownStatEvent then ignores the progress reports.
				this.m_nChatIndex = this.chatCollection.IndexOf(_chat);
				// The handler is attached before DoFileDownload so it receives any events raised
				// while that call runs.
				HttpClient.FileUpDownStatEvent += this.HttpClient_FileUpDownStatEvent;
				HttpClient.DoFileDownload(httpContext);
			}
			catch (Exception ex)
			{
				Common.WriteErrorLog("FileSave", "", ex);
				_result = null;
			}
		}

		/// <summary>
		/// Works like FileSave, but first asks before overwriting an existing file and stores the
		/// target path in LocalDownPath. The open step runs even after the user declines the
		/// overwrite, in which case the existing file is opened.
		/// </summary>
		private void FileOpen(string _filePath, string _localPath, Chat _chat, object _result)
		{
			try
			{
				bool result = true;
				if (File.Exists(_localPath))
				{
					result = (MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Exists_File, MsgBoxForm.MsgShow.OkOrCancel, this.m_parent) == DialogResult.OK);
				}
				if (result)
				{
					_chat.LocalDownPath = _localPath;
					HttpContext httpContext = new HttpContext();
					httpContext.URL = _filePath;
					httpContext.LocalFilePath = _localPath;
					this.m_nChatIndex = this.chatCollection.IndexOf(_chat);
					HttpClient.FileUpDownStatEvent += this.HttpClient_FileUpDownStatEvent;
					HttpClient.DoFileDownload(httpContext);
				}
				else
				{
					_result = null;
				}
				// The single | operator evaluates all three comparisons; the outcome is the same
				// as with ||.
				if (string.Equals(_chat.file.fileExtsn, "exe", StringComparison.OrdinalIgnoreCase) | string.Equals(_chat.file.fileExtsn, "com", StringComparison.OrdinalIgnoreCase) | string.Equals(_chat.file.fileExtsn, "bat", StringComparison.OrdinalIgnoreCase))
				{
					MsgBox.Show(_chat.file.originalFileName + "." + _chat.file.fileExtsn, Properties.Resources.PostBox_MsgBox_Secu_Issue, MsgBoxForm.MsgShow.Ok, this.m_parent);
				}
				else
				{
					Common.SetProcessStart(_localPath);
				}
			}
			catch (Exception ex)
			{
				Common.WriteErrorLog("FileOpen", "", ex);
				_result = null;
			}
		}

		/// <summary>
		/// Copies each reported size into RefFileSize of the chat at m_nChatIndex. The range check
		/// drops reports when the index is -1 or past the end of the list.
		/// </summary>
		private void HttpClient_FileUpDownStatEvent(long fileSize)
		{
			if (this.m_nChatIndex < this.chatCollection.Count && this.m_nChatIndex >= 0)
			{
				this.chatCollection[this.m_nChatIndex].RefFileSize = fileSize;
			}
		}

		/// <summary>
		/// Chooses the target by m_fileDnInfo. Save writes to the default download folder, Open
		/// downloads there and then opens the file, and PathSave uses the path already in
		/// _chat.LocalDownPath. Any other mode, or a null or empty _filePath, does nothing.
		/// </summary>
		private void FileDownload(string _filePath, Chat _chat, object _result)
		{
			if (!string.IsNullOrEmpty(_filePath))
			{
				FileDownInfo fileDnInfo = this.m_fileDnInfo;
				if (fileDnInfo != FileDownInfo.Save)
				{
					if (fileDnInfo != FileDownInfo.Open)
					{
						if (fileDnInfo != FileDownInfo.PathSave)
						{
							return;
						}
						this.FileSave(_filePath, _chat.LocalDownPath, _chat, _result);
					}
					else
					{
						this.FileOpen(_filePath, GetDownFilePath(SettingInfo.AppSettingInfo.FILE_DOWN_PATH, _chat), _chat, _result);
					}
				}
				else
				{
					this.FileSave(_filePath, GetDownFilePath(SettingInfo.AppSettingInfo.FILE_DOWN_PATH, _chat), _chat, _result);
				}
			}
		}

		/// <summary>
		/// Builds folder\name.ext from the attachment's original name and extension, replacing
		/// every invalid file-name character with '_'. For example, folder C:\Down, name a:b and
		/// extension txt give C:\Down\a_b.txt. The folder is joined with a literal backslash and is
		/// not cleaned, so it must already be a valid directory.
		/// </summary>
		private static string GetDownFilePath(string folder, Chat chat)
		{
			string fileName = string.Format("{0}.{1}", chat.file.originalFileName, chat.file.fileExtsn);
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				fileName = fileName.Replace(c, '_');
			}
			return string.Format("{0}\\{1}", folder, fileName);
		}

		/// <summary>
		/// Common entry for every download menu item and for the file button. It takes
		/// LocalDownPath in PathSave mode and the default folder otherwise, then runs the download
		/// inside the CommonUtils.asyncFunc delegate. Callers set m_fileDnInfo and LocalDownPath
		/// before the call and set IsWrite and IsFileDn right after it.
		/// </summary>
		private void SetFileDownload(Chat chat)
		{
			string downPath = GetDownFilePath(SettingInfo.AppSettingInfo.FILE_DOWN_PATH, chat);
			if (this.m_fileDnInfo == FileDownInfo.PathSave)
			{
				downPath = chat.LocalDownPath;
			}
			// The delegate reads m_fileDnInfo again when it runs, so a handler that changes the
			// mode before then also changes this download's open step.
			CommonUtils.asyncFunc(delegate
			{
				// Only Open mode asks about overwriting here: Save mode asked in itemFileDn_Click,
				// and PathSave targets come from a dialog. On Cancel the busy flags are cleared,
				// but control still reaches the open step below, so the existing file is opened.
				if (this.m_fileDnInfo == FileDownInfo.Open && File.Exists(downPath) && MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Exists_File, MsgBoxForm.MsgShow.OkOrCancel, this.m_parent) == DialogResult.Cancel)
				{
					chat.IsWrite = false;
					chat.IsFileDn = false;
				}
				else
				{
					try
					{
						// When chat.FileDownload returns false, the delegate ends without opening
						// anything. An exception is shown to the user in a message box.
						if (!chat.FileDownload(downPath))
						{
							return;
						}
					}
					catch (Exception ex)
					{
						MsgBox.Show(string.Empty, ex.Message, MsgBoxForm.MsgShow.Ok, this.m_parent);
						return;
					}
				}
				if (this.m_fileDnInfo == FileDownInfo.Open)
				{
					// The extensions exe, com and bat are never launched; the user sees a warning
					// instead. The comparison ignores case, so "EXE" also matches.
					if (string.Equals(chat.file.fileExtsn, "exe", StringComparison.OrdinalIgnoreCase) | string.Equals(chat.file.fileExtsn, "com", StringComparison.OrdinalIgnoreCase) | string.Equals(chat.file.fileExtsn, "bat", StringComparison.OrdinalIgnoreCase))
					{
						MsgBox.Show(chat.file.originalFileName + "." + chat.file.fileExtsn, Properties.Resources.PostBox_MsgBox_Secu_Issue, MsgBoxForm.MsgShow.Ok, this.m_parent);
						return;
					}
					// Only Open mode launches the file; Save and PathSave stop once the download
					// is done.
					Common.SetProcessStart(downPath);
				}
			});
		}

		/// <summary>
		/// Saves to the default folder. If a file with that name already exists, OK overwrites it
		/// and Cancel opens a Save dialog instead; a file chosen there switches the mode to
		/// PathSave.
		/// </summary>
		private void itemFileDn_Click(object sender, RoutedEventArgs e)
		{
			Chat chat = this.ListViewChat.SelectedItem as Chat;
			if (chat == null)
			{
				return;
			}
			bool result = true;
			if (File.Exists(GetDownFilePath(SettingInfo.AppSettingInfo.FILE_DOWN_PATH, chat)))
			{
				result = (MsgBox.Show(string.Empty, Properties.Resources.PostBox_MsgBox_Exists_File, MsgBoxForm.MsgShow.OkOrCancel, this.m_parent) == DialogResult.OK);
			}
			if (result)
			{
				this.m_fileDnInfo = FileDownInfo.Save;
			}
			else
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.FileName = chat.file.originalFileName + "." + chat.file.fileExtsn;
				saveFileDialog.DefaultExt = "." + chat.file.fileExtsn;
				saveFileDialog.Filter = "All files (*.*)|*.*";
				saveFileDialog.InitialDirectory = SettingInfo.AppSettingInfo.FILE_DOWN_PATH;
				if (OptionInfo.UseFixedFolderPath)
				{
					saveFileDialog.InitialDirectory = OptionInfo.FixedFolderPath;
				}
				// ShowDialog returns null or false when the user closes or cancels the dialog, and
				// both cases return without downloading.
				bool? flag = saveFileDialog.ShowDialog();
				if (flag == null)
				{
					return;
				}
				if (!flag.GetValueOrDefault())
				{
					return;
				}
				this.m_fileDnInfo = FileDownInfo.PathSave;
				chat.LocalDownPath = saveFileDialog.FileName;
			}
			this.SetFileDownload(chat);
			chat.IsWrite = true;
			chat.IsFileDn = true;
		}

		/// <summary>
		/// Downloads to the default folder and opens the file once the download completes.
		/// </summary>
		private void itemFileOpen_Click(object sender, RoutedEventArgs e)
		{
			Chat chat = this.ListViewChat.SelectedItem as Chat;
			if (chat == null)
			{
				return;
			}
			this.m_fileDnInfo = FileDownInfo.Open;
			this.SetFileDownload(chat);
			chat.IsWrite = true;
			chat.IsFileDn = true;
		}

		/// <summary>
		/// Always asks for a target file name. The dialog starts in the default download folder
		/// only when SAV_DIR_ENABLE is set, and the fixed-folder option overrides both.
		/// </summary>
		private void itemFileNm_Click(object sender, RoutedEventArgs e)
		{
			Chat chat = this.ListViewChat.SelectedItem as Chat;
			if (chat == null)
			{
				return;
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.FileName = chat.file.originalFileName + "." + chat.file.fileExtsn;
			saveFileDialog.DefaultExt = "." + chat.file.fileExtsn;
			saveFileDialog.Filter = "All files (*.*)|*.*";
			if (SettingInfo.AppSettingInfo.SAV_DIR_ENABLE)
			{
				saveFileDialog.InitialDirectory = SettingInfo.AppSettingInfo.FILE_DOWN_PATH;
			}
			if (OptionInfo.UseFixedFolderPath)
			{
				saveFileDialog.InitialDirectory = OptionInfo.FixedFolderPath;
			}
			bool? flag = saveFileDialog.ShowDialog();
			if (flag == null)
			{
				return;
			}
			if (!flag.GetValueOrDefault())
			{
				return;
			}
			this.m_fileDnInfo = FileDownInfo.PathSave;
			chat.LocalDownPath = saveFileDialog.FileName;
			this.SetFileDownload(chat);
			chat.IsWrite = true;
			chat.IsFileDn = true;
		}

		/// <summary>
		/// Lets the user pick a folder, and the file keeps its cleaned original name inside it.
		/// When MsgInfo.VirtualYn is "Y" and VirtualPath is set, the dialog starts in that path.
		/// </summary>
		private void itemFileDir_Click(object sender, RoutedEventArgs e)
		{
			Chat chat = this.ListViewChat.SelectedItem as Chat;
			if (chat == null)
			{
				return;
			}
			System.Windows.Forms.FolderBrowserDialog fbd;
			if (MsgInfo.VirtualYn == "Y" && !string.IsNullOrEmpty(MsgInfo.VirtualPath))
			{
				fbd = new System.Windows.Forms.FolderBrowserDialog
				{
					SelectedPath = MsgInfo.VirtualPath
				};
			}
			else
			{
				fbd = new System.Windows.Forms.FolderBrowserDialog();
			}
			if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.m_fileDnInfo = FileDownInfo.PathSave;
				chat.LocalDownPath = GetDownFilePath(fbd.SelectedPath, chat);
				this.SetFileDownload(chat);
				chat.IsWrite = true;
				chat.IsFileDn = true;
			}
		}

		private void itemFileDirOpen_Click(object sender, RoutedEventArgs e)
		{
			// Passes the default download folder itself, not a file, to Common.SetProcessStart.
			Common.SetProcessStart(SettingInfo.AppSettingInfo.FILE_DOWN_PATH);
		}

		/// <summary>
		/// Handles a click on the new-message notice. In a ref room it leaves that mode, clears
		/// IsRecentMore, hides the popup, adds an empty ChatEvent and scrolls to the end. Otherwise
		/// it sets bNotifyClick, scrolls to the end, hides the popup and resets the notice counter
		/// to zero.
		/// </summary>
		private void SetNotify()
		{
			if (this.IsRefRoom)
			{
				// The chained assignment sets IsRecentMore, IsRefRoom and IsPopup to false.
				this.PopupChat.IsPopup = (this.IsRefRoom = (this.IsRecentMore = false));
				this.AddUpdateChateEvent(new ChatEvent());
				this.ScrollChat.ScrollToEnd();
				return;
			}
			this.bNotifyClick = true;
			this.ScrollChat.ScrollToEnd();
			this.PopupChat.IsPopup = false;
			this.m_nNotifyCnt = 0;
		}

		private void gridNotify_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			this.SetNotify();
		}

		private void btnNewMsg_Click(object sender, RoutedEventArgs e)
		{
			this.SetNotify();
		}

		/// <summary>
		/// Does nothing unless UseSayFileDown is on. A deleted file (fileDelYn "Y") only shows a
		/// message. An idle item starts an Open-mode download, and an item with IsWrite set asks
		/// whether to cancel its transfer.
		/// </summary>
		private void btnFile_Click(object sender, RoutedEventArgs e)
		{
			if (!OptionInfo.UseSayFileDown)
			{
				return;
			}
			// The sender must be a Button whose DataContext is a Chat.
			Chat chat = (sender as Button).DataContext as Chat;
			if (chat.fileDelYn == "Y")
			{
				MsgBox.Show(string.Empty, Properties.Resources.MsgMain_CannotLoadFile, MsgBoxForm.MsgShow.Ok, this.m_parent);
				return;
			}
			if (!chat.IsWrite)
			{
				this.m_fileDnInfo = FileDownInfo.Open;
				this.SetFileDownload(chat);
				chat.IsWrite = true;
				chat.IsFileDn = true;
				return;
			}
			if (MsgBox.Show(string.Empty, Properties.Resources.MsgMain_StopTransferFile, MsgBoxForm.MsgShow.OkOrCancel, this.m_parent) == DialogResult.OK)
			{
				chat.CancelFileDownload();
			}
		}

		/// <summary>
		/// Opens the link attached to a chat item. MESSAGE events are posted as a Notice on the UI
		/// thread through Dispatcher.BeginInvoke. Other event types get an SSO token and open the
		/// gateway log-on URL with linkType R.
		/// </summary>
		private void btnLink_Click(object sender, RoutedEventArgs e)
		{
			Button button = sender as Button;
			Chat link = button.DataContext as Chat;
			if (link == null)
			{
				return;
			}

			ThreadPool.QueueUserWorkItem((o) =>
			{
				if (link.link.eventType == "MESSAGE")
				{
					Notice notice = new Notice();
					notice.data = link.link.data;
					this.Dispatcher.BeginInvoke(new Action(() =>
					{
						Common.OnPost(notice, true);
					}));
					return;
				}

				try
				{
					Dictionary<string, string> param = new Dictionary<string, string>();
					Dictionary<string, dynamic> result = new Dictionary<string, dynamic>();

					param["langCode"] = UserInfo.loginInfo.nativeLangCode;
					param["linkType"] = "R";
					param["lSeq"] = "0";
					param["eventType"] = link.link.eventType;
					param["eventSubType"] = link.link.eventSubType;

					// seq and subSeq are copied only when they are present; a value that is not a
					// string becomes null through the as cast.
					if (link.link.data != null && link.link.data.ContainsKey("seq"))
						param["seq"] = link.link.data["seq"] as string;

					if (link.link.data != null && link.link.data.ContainsKey("subSeq"))
						param["subSeq"] = link.link.data["subSeq"] as string;

					// For mail events of subtype MA001, url is a format string filled with the
					// current user's muid and email taken from recvList. If the user is not in
					// that list, urlPath stays unset.
					if (link.link.eventType == "MAIL" && link.link.eventSubType == "MA001")
					{
						var recv = (link.link.data["recvList"] as JArray).Where(u => u.Value<string>("empSeq") == UserInfo.loginInfo.empSeq).FirstOrDefault();
						if (recv != null)
						{
							param["urlPath"] = string.Format(link.link.url, "muid=" + recv.Value<string>("muid"), "email=" + recv.Value<string>("email"));
						}
					}
					else
					{
						param["urlPath"] = link.link.url;
					}

					if (MsgLinkTokenRequest.SetMsgLinkToken(param, result))
					{
						if (result.ContainsKey("msgLinkTokenResult"))
						{
							MsgLinkTokenResult resultData = result["msgLinkTokenResult"] as MsgLinkTokenResult;
							Common.SetLink(string.Format("{0}{1}?linkType=R&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", resultData.ssoToken, UserInfo.loginInfo.groupSeq), false);
						}
						else
						{
							// A true reply without msgLinkTokenResult throws OnlyLogException,
							// which the handler below only logs. Service errors and other
							// exceptions are logged and also shown to the user.
							throw new OnlyLogException("SetMsgLinkToken response 데이터가 올바르지 않습니다.");
						}
					}
				}
				catch (DefaultServiceException exe)
				{
					Common.WriteErrorLog("btnLink_Click(Default)", this.GetType().Name, exe);
					MsgBox.Show(string.Empty, exe.Message, MsgBoxForm.MsgShow.Ok, m_parent);
				}
				catch (OnlyLogException expt)
				{
					Common.WriteErrorLog("btnLink_Click", this.GetType().Name, expt);
				}
				catch (Exception err)
				{
					Common.WriteErrorLog("btnLink_Click", this.GetType().Name, err);
					MsgBox.Show(string.Empty, err.Message, MsgBoxForm.MsgShow.Ok, m_parent);
				}
			});
		}

		/// <summary>
		/// Flattens department nodes level by level. It appends the given nodes, then recurses on
		/// all their direct children until a level has none. For example, A with children B and C,
		/// where B has child D, yields A, B, C, D. Nodes that appear twice in the input stay
		/// duplicated.
		/// </summary>
		private void AddDeptNode(List<System.Windows.Forms.TreeNode> deptList, IEnumerable<System.Windows.Forms.TreeNode> deptNodes)
		{
			deptList.AddRange(deptNodes);

			var subNodes = from n in deptNodes
						   from System.Windows.Forms.TreeNode x in n.Nodes
						   select x;

			if (subNodes.Count() > 0)
			{
				AddDeptNode(deptList, subNodes);
			}
		}

		/// <summary>
		/// 조직도(드래그)에서 받은 항목(깊이별 항목)으로, 입력창에 추가 시킬 직원(수신자 구성)을 넣어 준다.
		/// </summary>
		/// <param name="nodeList">선택한 조직도 항목들</param>
		private void SetEmpList(List<TreeOrgNodeInfo> nodeList)
		{
			Dictionary<string, string> param = new Dictionary<string, string>();

			// Builds a comma-separated list of quoted names for each tag; company nodes 10 and 20
			// give '10', '20'. When no node has the tag, the result is an empty string and that
			// key is left out of param.
			string compSeqResult = string.Join(", ", from n in nodeList
													 where n.Tag == "c"
													 select "'" + n.Name + "'");
			string bizSeqResult = string.Join(", ", from n in nodeList
													where n.Tag == "b"
													select "'" + n.Name + "'");

			string deptSeqResult = null;

			var deptNodes = from n in nodeList
							where n.Tag == "d"
							select n;

			if (deptNodes.Count() > 0)
			{
				List<System.Windows.Forms.TreeNode> deptList = new List<System.Windows.Forms.TreeNode>();
				List<System.Windows.Forms.TreeNode> deptNodeList = new List<System.Windows.Forms.TreeNode>();

				// Each selected department is looked up by name across the whole organization
				// tree, with Find searching all children. Every match is then expanded to all its
				// sub-departments.
				foreach (string deptName in from n in deptNodes
											select n.Name)
				{
					System.Windows.Forms.TreeNode[] nodes = FormsMgr.MainWindow.mainTab.Org.treeOrg.Nodes.Find(deptName, true);
					deptNodeList.AddRange(nodes);
				}

				AddDeptNode(deptList, deptNodeList);

				deptSeqResult = string.Join(", ", from n in deptList
												  select "'" + n.Name + "'");
			}

			if (!string.IsNullOrEmpty(compSeqResult))
				param["c"] = compSeqResult;
			if (!string.IsNullOrEmpty(bizSeqResult))
				param["b"] = bizSeqResult;
			if (!string.IsNullOrEmpty(deptSeqResult))
				param["d"] = deptSeqResult;

			// Distinct uses the Emp type's own equality to drop repeated employees before they
			// become receivers.
			IEnumerable<Receiver> recvList = from r in Emp.SelOrgDragChatEmp(param).Distinct<DB.Org.Emp>() select new Receiver
			{
				empSeq = r.EmpSeq,
				empName = r.EmpName,
				positionName = r.Position,
				UserState = UserInfo.GetUserState(r.EmpSeq)
			};

			AddUser(recvList);
		}

		/// <summary>
		/// 조직도 정보로 수신자 정보를 등록하는 메서드
		/// </summary>
		/// <param name="emp">조직도 정보</param>
		private Receiver SetMember(DB.Org.Emp emp)
		{
			Receiver recv = new Receiver
			{
				empSeq = emp.EmpSeq,
				empName = emp.EmpName,
				positionName = emp.Position,
				UserState = UserInfo.GetUserState(emp.EmpSeq)
			};

			return recv;
		}

		private void ReceiverListBox_DragEnter(object sender, DragEventArgs e)
		{
			// 조직도(드래그)에서 넘어온 데이터인지 확인
			if (e.Data.GetDataPresent("Emp") || e.Data.GetDataPresent("EmpList") ||
				e.Data.GetDataPresent("SelectedNodes"))
			{
				// Only drags that carry Emp, EmpList or SelectedNodes data get Copy with Scroll;
				// any other data leaves e.Effects as it arrived.
				e.Effects = System.Windows.DragDropEffects.Copy | System.Windows.DragDropEffects.Scroll;
			}
		}
	}
}
