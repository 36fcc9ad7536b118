/*
 * Drives the chat room's toolbar: classifying the mouse against the window border, picking files,
 * emoticons, the room menu and its actions, the ladder game, video talk and inviting members.
 * Outgoing items become a ChatSendInfo passed to AddSendEvent, with ContentType "1" for files, "4"
 * for emoticons, "6" for ladder results and "8" for video talk. The file, emoticon and ladder
 * paths send only when ChatSendBgWorker is idle and RoomMqtt is true. The invite button's Enabled
 * state doubles as the "invite in progress" flag shared by AddUser, ChangeBtnUserAdd, InvitingUser
 * and IsInviting.
 */
using CysaRex.ButtonControl;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.PopupWin;
using CysaRex.Properties;
using CysaRex.Service;
using CysaRex.Service.ResponseService;
using CysaRex.Theme;
using CysaRex.Win_Add;
using CysaRex.Win_Emoticon;
using CysaRex.Win_Ladder;
using CysaRex.Win_MsgBox;
using CysaRex.Win_TotalFileShow;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Interop;
using FileInfo = System.IO.FileInfo;

namespace CysaRex.Win_Chat
{
	public partial class ChattingRoom : Form, ITheme
	{
		/// <summary>
		/// Returns a code for the border zone of rec that the point is in: edges "a", "r", "u", "l"
		/// need the point within 6 px of that edge and more than 8 px from both ends of it, and the
		/// corners "ra", "ru", "lu", "la" are tested only after them. For a 300x200 rec, (150,3)
		/// gives "a" and (298,3) gives "ra", while (7,3) is in no zone and gives "". The static
		/// flags are set as it goes, so those after the matching test keep their previous values.
		/// </summary>
		private string GetMosuePosition(Point mouse, Rectangle rec)
		{
			IsAbove = mouse.X > 8 && mouse.X < rec.Width - 8 && mouse.Y <= 6;
			if (ChattingRoom.IsAbove)
			{
				return "a";
			}
			IsRight = mouse.Y > 8 && mouse.Y < rec.Height - 8 && mouse.X >= rec.Width - 6;
			if (ChattingRoom.IsRight)
			{
				return "r";
			}
			IsUnder = mouse.X > 8 && mouse.X < rec.Width - 8 && mouse.Y >= rec.Height - 6;
			if (ChattingRoom.IsUnder)
			{
				return "u";
			}
			IsLeft = mouse.Y > 8 && mouse.Y < rec.Height - 8 && mouse.X <= 6;
			if (ChattingRoom.IsLeft)
			{
				return "l";
			}
			IsRight_above = mouse.X >= rec.Width - 6 && mouse.Y <= 6;
			if (ChattingRoom.IsRight_above)
			{
				return "ra";
			}
			IsRight_under = mouse.X >= rec.Width - 6 && mouse.Y >= rec.Height - 6;
			if (ChattingRoom.IsRight_under)
			{
				return "ru";
			}
			IsLeft_under = mouse.X <= 6 && mouse.Y >= rec.Height - 6;
			if (ChattingRoom.IsLeft_under)
			{
				return "lu";
			}
			IsLeft_above = mouse.X <= 6 && mouse.Y <= 6;
			if (ChattingRoom.IsLeft_above)
			{
				return "la";
			}
			return "";
		}

		private void btnSend_MouseDown(object sender, MouseEventArgs e)
		{
		}

		private void btnSend_MouseEnter(object sender, EventArgs e)
		{
		}

		private void btnSend_MouseLeave(object sender, EventArgs e)
		{
		}

		private void btnAttachFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			// Secret rooms can only send images, so the dialog is limited to image types here and
			// SetFile filters again.
			if (m_RoomType == RoomType.SecretGroup || m_RoomType == RoomType.SecretOne)
			{
				openFileDialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF,*.PNG,*.JPEG)|*.BMP;*.JPG;*.GIF;*.PNG;*.JPEG";
			}
			openFileDialog.Multiselect = true;
			if (OptionInfo.UseFixedFolderPath)
			{
				openFileDialog.InitialDirectory = OptionInfo.FixedFolderPath;
			}
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				SetFile(openFileDialog.FileNames);
			}
			// The dialog is not in a using block, so it is disposed here after the result has been
			// read.
			openFileDialog.Dispose();
		}

		/// <summary>
		/// Filters the given paths by room and extension rules, then queues them as one file
		/// message.
		/// </summary>
		public void SetFile(string[] fileArr)
		{
			// Extensions are compared lowercase without the dot, so "Photo.PNG" passes and a file
			// with no extension is dropped; if any path makes FileInfo throw, the exception is
			// swallowed and fileArr stays unfiltered.
			if (m_RoomType == RoomType.SecretGroup || m_RoomType == RoomType.SecretOne)
			{
				string[] permitExtensions = new string[5] { "bmp", "jpg", "jpeg", "png", "gif" };
				try
				{
					List<FileInfo> list = (from f in fileArr
						select new FileInfo(f)).ToList();
					fileArr = (from f in list.Where((FileInfo f) => permitExtensions.Any((string p) => !string.IsNullOrEmpty(f.Extension) && p == f.Extension.Remove(0, 1).ToLower())).ToList()
						select f.FullName).ToArray();
				}
				catch (Exception)
				{
				}
			}
			// Nothing left to send ends the call with no message.
			if (fileArr.Length == 0)
			{
				return;
			}
			List<string> list2 = new List<string>();
			// IsSayExtLimit makes SayExtensionList a block list, otherwise an allow list. With the
			// list {"exe"}, "a.exe" is skipped and "b.txt" kept when limiting; when not limiting
			// only "a.exe" is kept.
			if (OptionInfo.UseSayExtensionRule)
			{
				string[] array = fileArr;
				foreach (string text in array)
				{
					try
					{
						FileInfo fileInfo = new FileInfo(text);
						// For a file with no extension Remove(0, 1) throws on the empty string;
						// the catch logs it and the file is left out.
						string str = fileInfo.Extension.Remove(0, 1).ToLower();
						if (OptionInfo.IsSayExtLimit ? OptionInfo.SayExtensionList.Any((string f) => f == str) : (!OptionInfo.SayExtensionList.Any((string f) => f == str)))
						{
							continue;
						}
						list2.Add(text);
					}
					catch (Exception exception)
					{
						logger.Error(exception);
					}
				}
				// One message is shown if any file was removed, listing the whole configured
				// extension list.
				if (fileArr.Length != list2.Count)
				{
					MsgBox.Show(string.Empty, $"{((OptionInfo.IsSayExtLimit ? ("! " + Resources.제한된_확장자) : ("! " + Resources.허용되지_않은_확장자)))}\n[{((OptionInfo.IsSayExtLimit ? Resources.제한확장자 : Resources.허용확장자))}: {string.Join(", ", OptionInfo.SayExtensionList)}]", MsgBoxForm.MsgShow.Ok, this);
				}
				fileArr = list2.ToArray();
				if (fileArr.Length == 0)
				{
					return;
				}
			}
			StringCollection stringCollection = new StringCollection();
			stringCollection.AddRange(fileArr);
			// If ChatSendBgWorker is busy while FileBgWorker is idle and RoomMqtt is true, none of
			// these branches runs and no message appears.
			if (!ChatSendBgWorker.IsBusy && RoomMqtt)
			{
				ChatSendInfo chatSendInfo = new ChatSendInfo
				{
					ContentType = "1",
					FilePath = stringCollection
				};
				AddSendEvent(chatSendInfo);
			}
			else if (FileBgWorker.IsBusy)
			{
				MsgBox.Show(string.Empty, Resources.MsgBox_NotCompleted, MsgBoxForm.MsgShow.Ok, this);
			}
			else if (!RoomMqtt)
			{
				MsgBox.Show(string.Empty, Resources.MsgBox_CantConnectServer, MsgBoxForm.MsgShow.Ok, this);
			}
		}

		/// <summary>
		/// The button stays disabled until the modeless emoticon form closes, and it is re-enabled
		/// whatever the result.
		/// </summary>
		private void btnEmticon_Click(object sender, EventArgs e)
		{
			ImgBtnControl emotiBtn = sender as ImgBtnControl;
			emotiBtn.Enabled = false;
			EmoticonForm emt = new EmoticonForm();
			emt.EmoticonFormClosedEvt += delegate
			{
				DialogResult dialogResult = emt.DialogResult;
				// OK places the emoticon in the input area and stores its key for a later send;
				// Yes sends it at once as its own message.
				if (dialogResult == DialogResult.OK)
				{
					Activate();
					if (!ChatSendBgWorker.IsBusy && RoomMqtt)
					{
						m_msgMain.ClearPopupEmoticonArea();
						m_msgMain.SetEmoticon(emt.EmoticonKey);
						EmoticonKey = emt.EmoticonKey;
					}
					else if (ChatSendBgWorker.IsBusy)
					{
						MsgBox.Show(string.Empty, Resources.MsgBox_NotCompleted, MsgBoxForm.MsgShow.Ok, this);
					}
					else if (!RoomMqtt)
					{
						MsgBox.Show(string.Empty, Resources.MsgBox_CantConnectServer, MsgBoxForm.MsgShow.Ok, this);
					}
				}
				else if (dialogResult == DialogResult.Yes)
				{
					Activate();
					if (!ChatSendBgWorker.IsBusy && RoomMqtt)
					{
						ChatSendInfo chatSendInfo = new ChatSendInfo
						{
							ContentType = "4",
							Content = string.Empty,
							EmoticonId = emt.EmoticonKey
						};
						AddSendEvent(chatSendInfo);
					}
					else if (ChatSendBgWorker.IsBusy)
					{
						MsgBox.Show(string.Empty, Resources.MsgBox_NotCompleted, MsgBoxForm.MsgShow.Ok, this);
					}
					else if (!RoomMqtt)
					{
						MsgBox.Show(string.Empty, Resources.MsgBox_CantConnectServer, MsgBoxForm.MsgShow.Ok, this);
					}
				}
				emotiBtn.Enabled = true;
			};
			emt.Show(this);
		}

		private void btnUserAdd_Click(object sender, EventArgs e)
		{
			AddUser();
		}

		/// <summary>
		/// The menu items depend on room type, UseSayMark and whether the room has 99 or more
		/// receivers; large rooms lose Invite.
		/// </summary>
		private void btnMenu_Click(object sender, EventArgs e)
		{
			string[] array = null;
			if (m_RoomType == RoomType.Group || m_RoomType == RoomType.OneOnOne)
			{
				if (m_msgMain.RecvCollection.Count >= 99)
				{
					if (OptionInfo.UseSayMark)
					{
						array = new string[5]
						{
							m_bAlarm ? Resources.ChatRoomForm_MenuItem_AlarmOff : Resources.ChatRoomForm_MenuItem_AlarmOn,
							Resources.ChatRoomForm_MenuItem_FileList,
							Resources.ChatRoomForm_MenuItem_ChgRoomName,
							(MarkYn == "Y") ? Resources.ChatRoomForm_MenuItem_UnSetMarkRoom : Resources.ChatRoomForm_MenuItem_SetMarkRoom,
							Resources.ChatRoomForm_MenuItem_Out
						};
					}
					else
					{
						array = new string[2]
						{
							m_bAlarm ? Resources.ChatRoomForm_MenuItem_AlarmOff : Resources.ChatRoomForm_MenuItem_AlarmOn,
							Resources.ChatRoomForm_MenuItem_Out
						};
					}
				}
				else if (OptionInfo.UseSayMark)
				{
					// When btnUserAdd is disabled (an invite is open) the Invite slot holds
					// string.Empty, and clicking it matches no case in Popup_PopupClick.
					array = new string[6]
					{
						btnUserAdd.Enabled ? Resources.ChatRoomForm_MenuItem_Invite : string.Empty,
						m_bAlarm ? Resources.ChatRoomForm_MenuItem_AlarmOff : Resources.ChatRoomForm_MenuItem_AlarmOn,
						Resources.ChatRoomForm_MenuItem_FileList,
						Resources.ChatRoomForm_MenuItem_ChgRoomName,
						(MarkYn == "Y") ? Resources.ChatRoomForm_MenuItem_UnSetMarkRoom : Resources.ChatRoomForm_MenuItem_SetMarkRoom,
						Resources.ChatRoomForm_MenuItem_Out
					};
				}
				else
				{
					array = new string[3]
					{
						btnUserAdd.Enabled ? Resources.ChatRoomForm_MenuItem_Invite : string.Empty,
						m_bAlarm ? Resources.ChatRoomForm_MenuItem_AlarmOff : Resources.ChatRoomForm_MenuItem_AlarmOn,
						Resources.ChatRoomForm_MenuItem_Out
					};
				}
			}
			else if (m_RoomType != RoomType.System && OptionInfo.UseSayMark)
			{
				array = new string[4]
				{
					m_bAlarm ? Resources.ChatRoomForm_MenuItem_AlarmOff : Resources.ChatRoomForm_MenuItem_AlarmOn,
					Resources.ChatRoomForm_MenuItem_FileList,
					Resources.ChatRoomForm_MenuItem_JobReport,
					(MarkYn == "Y") ? Resources.ChatRoomForm_MenuItem_UnSetMarkRoom : Resources.ChatRoomForm_MenuItem_SetMarkRoom
				};
			}
			else
			{
				array = new string[2]
				{
					m_bAlarm ? Resources.ChatRoomForm_MenuItem_AlarmOff : Resources.ChatRoomForm_MenuItem_AlarmOn,
					Resources.ChatRoomForm_MenuItem_JobReport
				};
			}
			// The ladder item is inserted before the last entry so that entry stays at the bottom;
			// with three items it goes to index 2, and the Contains check avoids adding it twice.
			if (m_RoomType != RoomType.System && OptionInfo.UseLadderGame && !array.Contains(Resources.LadderGame))
			{
				List<string> list = array.ToList();
				list.Insert(array.Length - 1, Resources.LadderGame);
				array = list.ToArray();
			}
			int num = 110;
			// The popup is anchored at the button's top-left corner in screen coordinates.
			Point point = (sender as ImgBtnControl).PointToScreen(new Point(0));
			PopupMenu popupMenu = new PopupMenu((m_RoomType == RoomType.Group) ? PopupStyle.Chatting : PopupStyle.ChattingEx, point, num, array);
			popupMenu.PopupClick += Popup_PopupClick;
			popupMenu.Show(this);
		}

		private void Popup_PopupClick(PopupMenu pop, string _clickPopNm)
		{
			// The handler is detached and the menu closed before acting, so a closed menu cannot
			// call back again.
			pop.PopupClick -= Popup_PopupClick;
			pop.Close();
			// Items are matched by displayed text in four languages, so these literals must equal
			// the resource strings used to build the menu.
			switch (_clickPopNm)
			{
			case "사다리 게임":
			case "LADDER GAME":
			case "はしごゲーム":
			case "梯子游戏":
				ShowLadderGame();
				break;
			case "파일 모아보기":
			case "View file in group":
			case "ファイル一斉表示":
			case "查看收集文件":
				ShowFileList();
				break;
			case "招待する":
			case "邀请":
			case "Invite":
			case "초대하기":
				AddUser();
				break;
			case "退室":
			case "退出聊天室":
			case "Get out of chatroom":
			case "대화방 나가기":
				ExitRoom(false);
				break;
			// Both the on and off texts call SetAlarm.
			case "通知オフ":
			case "关闭通知":
			case "Alert off":
			case "알림 끄기":
				SetAlarm();
				break;
			case "打开通知":
			case "通知オン":
			case "Alert on":
			case "알림 켜기":
				SetAlarm();
				break;
			case "业务管理":
			case "業務管理":
			case "Task mgmt.":
			case "업무 관리":
				Common.SetLinkMenu("project", this);
				break;
			case "スケジュール":
			case "日程":
			case "Schedule":
			case "일정":
				Common.SetLinkMenu("schedule", this);
				break;
			case "修改聊天室名称":
			case "ルームタイトル変更":
			case "Change room name":
			case "방이름 변경":
				ChangeRoomTitle();
				break;
			case "お気に入り解除":
			case "收藏关闭":
			case "お気に入り設定":
			case "喜欢的设置":
			case "Mark as favorite":
			case "Cancel favorite":
			case "즐겨찾기 설정":
			case "즐겨찾기 해제":
				SetMark();
				break;
			}
		}

		/// <summary>
		/// Unmarked rooms other than Project rooms go through ChangeRoomTitle first; the current
		/// MarkYn is then passed to Common.SetMarkRoom.
		/// </summary>
		private void SetMark()
		{
			if (MarkYn.Equals("N") && m_RoomType != RoomType.Project)
			{
				ChangeRoomTitle();
			}
			Common.SetMarkRoom(new string[1] { RoomId }, MarkYn);
		}

		private void ShowFileList()
		{
			// A file window already open for this room is focused instead of opening a second one.
			TotalFileView totalFileView = Application.OpenForms.OfType<TotalFileView>().Where((TotalFileView f) => f.RoomId == RoomId).FirstOrDefault();
			if (totalFileView != null)
			{
				totalFileView.Focus();
				return;
			}
			TotalFileView totalFileView2 = new TotalFileView(RoomId, ((int)m_RoomType).ToString());
			totalFileView2.Show(this);
		}

		private void ShowLadderGame()
		{
			// Participants are the room's receivers; owner is "true" only for the logged-in user,
			// and the photo URL is built from the P293 protocol base, group and employee number.
			LadderGame ladderGame = new LadderGame((from u in m_msgMain.GetRecvEmpList()
				select new LadderUser
				{
					owner = (UserInfo.loginInfo.empSeq.Equals(u.EmpSeq) ? "true" : "false"),
					code = u.EmpSeq,
					name = u.EmpName,
					position = u.Position,
					photo = $"{ProtocolInfo.GetProtocolUrl("P293")}img/profile/{UserInfo.loginInfo.groupSeq}/{u.EmpSeq}_thum.jpg?fileId={u.PicFileId}"
				}).ToList());
			ladderGame.LadderResultEvt += delegate(string resultData, string gameName, string gameType)
			{
				// If the room cannot send at that moment, the result is dropped without a message,
				// but the game window is still closed.
				if (!ChatSendBgWorker.IsBusy && RoomMqtt)
				{
					ChatSendInfo chatSendInfo = new ChatSendInfo
					{
						ContentType = "6",
						Content = string.Empty,
						LadderGameResult = resultData,
						LadderGameName = gameName,
						LadderGameType = gameType
					};
					AddSendEvent(chatSendInfo);
				}
				ladderGame.Close();
				ladderGame = null;
			};
			ladderGame.Show(this);
		}

		private void btnVTalk_Click(object sender, EventArgs e)
		{
			try
			{
				// The video talk id joins RoomId and a local timestamp; this path queues without
				// the busy or connection checks used elsewhere.
				ChatSendInfo chatSendInfo = new ChatSendInfo
				{
					ContentType = "8",
					Content = string.Empty,
					VTalkRoomId = $"{RoomId}_{Common.GetLocalTimeStamp()}"
				};
				AddSendEvent(chatSendInfo);
			}
			catch (Exception exception)
			{
				logger.Error(exception);
			}
		}

		private void AddUser()
		{
			// Disabling the button marks an invite in progress until the add form closes.
			ChangeBtnUserAdd(false);
			AddForm addForm = new AddForm(AddType.Chat, false, null, m_RoomType == RoomType.SecretOne || m_RoomType == RoomType.SecretGroup);
			addForm.AddFormClosedEvt += delegate(bool secret)
			{
				if (addForm.DialogResult == DialogResult.OK)
				{
					// For one-on-one rooms the selected members go to InitChatType with the secret
					// flag from the form, instead of being added to the current list.
					if (m_RoomType == RoomType.OneOnOne || m_RoomType == RoomType.SecretOne)
					{
						InitChatType(addForm.MemberList, secret);
						ChangeBtnUserAdd(true);
						return;
					}
					else
					{
						// Group members are turned into Receivers with their current state from
						// UserInfo before being added to the message area.
						IEnumerable<Receiver> recvList = from u in addForm.MemberList
							select new Receiver
							{
								empSeq = u.InfoSeq,
								empName = u.InfoNm,
								positionName = u.PosNm,
								UserState = UserInfo.GetUserState(u.InfoSeq)
							};
						m_msgMain.AddUser(recvList);
					}
				}
				// Reached after cancel and after a group add, so the button is re-enabled on every
				// path.
				ChangeBtnUserAdd(true);
			};
			addForm.Show(this);
		}

		private void ChangeBtnUserAdd(bool bEnabled)
		{
			// The flag may be set from a non-UI thread, so the change is marshalled through Invoke
			// when needed.
			if (InvokeRequired)
			{
				Invoke((Action)delegate
				{
					btnUserAdd.Enabled = bEnabled;
				});
			}
			else
			{
				btnUserAdd.Enabled = bEnabled;
			}
		}

		/// <summary>
		/// Passing true disables the invite button, which IsInviting then reports as inviting.
		/// </summary>
		public void InvitingUser(bool bIsInviting = true)
		{
			ChangeBtnUserAdd(!bIsInviting);
		}

		public bool IsInviting()
		{
			return !btnUserAdd.Enabled;
		}
	}
}
