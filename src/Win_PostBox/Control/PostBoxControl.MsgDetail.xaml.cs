/*
 * Loads the detail of the message double-clicked in the post box and lets the user recall a sent
 * message. The current tab picks which detail object is filled and the searchType sent with the
 * request, and secured messages first ask for a password. The request runs as a task on a token
 * from _msgDetailTokeSource, which is disposed and cleared when the handler ends. Sender and
 * receiver names are then resolved from employee lookups or the logged-in user's info. The recall
 * handler confirms with the user, sends the request and updates the collect flags on success.
 */
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Win_MsgBox;
using CysaRex.PopupWin;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CysaRex.Service.ResponseService;
using CysaRex.Service.RequestService;
using System.Security.Cryptography;
using System.Dynamic;
using DZEncrypt;
using CysaRex.DB.Org;

namespace CysaRex.Win_PostBox.Control
{
    /// <summary>
    /// PostBoxControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PostBoxControl : UserControl
    {
        /// <summary>
        /// Fills the detail object of the current tab for the selected message. Any exception,
        /// including one from a failed lookup, is logged rather than shown.
        /// </summary>
        private async void PreviewDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A new source is made on every double-click, because the finally block disposes
                // and clears the previous one.
                this._msgDetailTokeSource = new CancellationTokenSource();
                CancellationToken token = this._msgDetailTokeSource.Token;

                MsgDetailInfo detailInfo = null;
                Dictionary<string, object> objDic = new Dictionary<string, object>();
                Dictionary<string, string> paramDic = new Dictionary<string, string>();

                var info = this.GetSelectedMsg();

                int tabIndex = this.tabControl.SelectedIndex;

                // Tab to searchType mapping: received "1", sent "2", unread "3", favorite "4",
                // reserved "5", all "0". If the tab matches none of these, detailInfo stays null
                // and the ClearVal call below throws, which the catch logs.
                if (tabIndex == this.TabItemRecvIndex)
                {
                    detailInfo = this.m_recvMsgDetail;
                    paramDic["searchType"] = "1";
                }
                else if (tabIndex == this.TabItemSendIndex)
                {
                    detailInfo = this.m_sendMsgDetail;
                    paramDic["searchType"] = "2";
                }
                else if (tabIndex == this.TabItemUnreadIndex)
                {
                    detailInfo = this.m_unreadMsgDetail;
                    paramDic["searchType"] = "3";
                }
                else if (tabIndex == this.TabItemFavoriteIndex)
                {
                    detailInfo = this.m_favoriteMsgDetail;
                    paramDic["searchType"] = "4";
                }
                else if (tabIndex == this.TabItemReservIndex)
                {
                    detailInfo = this.m_reservMsgDetail;
                    paramDic["searchType"] = "5";
                }
                else if (tabIndex == this.TabItemAllIndex)
                {
                    detailInfo = this.m_allMsgDetail;
                    paramDic["searchType"] = "0";
                }

                detailInfo.ClearVal();

                paramDic["msgId"] = info.msgId;
                paramDic["msgType"] = info.msgType;

                // For a secured message, msgId and msgType are set on the detail before the
                // password prompt. If the dialog is not confirmed, the handler returns before any
                // request is sent and before IsMsgDetail is made visible.
                if (info.secuYn == "Y")
                {
                    detailInfo.IsSecu = System.Windows.Visibility.Visible;
                    detailInfo.msgId = info.msgId;
                    detailInfo.msgType = info.msgType;

                    PopupPw popPw = new PopupPw();
                    var result = popPw.ShowDialog(this.m_parent);

                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        paramDic["passWord"] = popPw.PW;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    paramDic["passWord"] = String.Empty;
                }
                detailInfo.IsMsgDetail = System.Windows.Visibility.Visible;
                detailInfo.fileInfoCollection.Clear();
                MsgDetailParam param = new MsgDetailParam()
                {
                    Token = token,
                    ParamDic = paramDic,
                    ObjDic = objDic,
                    ReadYN = info.readYn,
                };

                // ReqMessageDetail runs as a task with param as its state. The same token is
                // passed both inside param and to StartNew, so cancelling before the task starts
                // keeps it from running.
                var msgDetail = await System.Threading.Tasks.Task.Factory.StartNew<object>(ReqMessageDetail, param, param.Token);

                this.logger.Info(@"-- END requet msg detail -- ");

                if (msgDetail != null)
                {
                    this.logger.Info(@"-- SET msg degail info --");
                    var result = msgDetail as CysaRex.Service.ResponseService.MessageDetailResult;

                    // Empty or null content is replaced with a single space, so the detail never
                    // holds an empty body.
                    detailInfo.content = string.IsNullOrEmpty(result.content) ? " " : result.content;
                    detailInfo.contentType = result.contentType;
                    detailInfo.createDate = result.createDate;
                    detailInfo.IsFile = result.IsFile;
                    detailInfo.IsReceipt = result.IsReceipt;
                    detailInfo.IsSecu = Visibility.Collapsed;
                    detailInfo.msgId = result.msgId;
                    detailInfo.sendEmpSeq = result.sendEmpSeq;
                    
                    detailInfo.SortTimeStamp = result.SortTimeStamp;
                    detailInfo.timeStamp = result.timeStamp;
                    // The receiver count is capped at 4 to match the at most four pictures passed
                    // to SetReceiverPic. For example, 7 receivers give 4 and 2 receivers give 2.
                    detailInfo.MemCnt = result.recvEmpSeq.Length > 4 ? 4 : result.recvEmpSeq.Length;
                    detailInfo.msgType = result.msgType;
                    detailInfo.IsMark = result.markYn == "Y";
                    detailInfo.reserveState = result.reserveStateCode;
                    detailInfo.reserveYn = result.IsReserveMsg ? "Y" : "N";

                    detailInfo.SenderImg = result.senderImg;
                    detailInfo.collectCallYn = result.collectCallYn;
                    detailInfo.collectYn = result.collectYn;
                    List<string> recvEmpSeq = result.recvEmpSeq.ToList();

                    string[] ghostCheck = new string[recvEmpSeq.Count];
                    // Wraps each receiver sequence in single quotes, doubling any quote inside it,
                    // and joins the results with commas. For example, ["12", "O'x"] becomes
                    // "'12','O''x'". A null entry becomes ''.
                    ghostCheck = recvEmpSeq.Select(x => "'" + (x ?? string.Empty).Replace("'", "''") + "'").ToArray();
                    string ghostString = string.Join(",", ghostCheck);
                    // GroupBy keeps only the first entry for each EmpSeq, so an employee returned
                    // more than once appears once.
                    var scanResult = Emp.GetGhostEmpInfo(ghostString).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault());

                    // The join keeps the receivers' original order but drops sequences the lookup
                    // did not return, then takes at most 100 names.
                    List<string> emp = recvEmpSeq.Join(scanResult, r => r, o => o.EmpSeq, (r, o) => o).Select(r => r.EmpName).Take(100).ToList();
                    // When msgType is "1", the sender fields are taken directly from the logged-in
                    // user's info instead of an employee lookup.
                    if (result.msgType == "1")
                    {
                        detailInfo.sendEmpSeq = UserInfo.loginInfo.empSeq;
                        detailInfo.SendEmpNm = UserInfo.loginInfo.empName;                        
                        detailInfo.SendEmpPosition = UserInfo.loginInfo.positionName;
                        detailInfo.SendEmpDuty = UserInfo.loginInfo.dutyName;
                        detailInfo.SenderLoginId = UserInfo.loginInfo.loginId;

                        string empText = String.Join(", ", emp);
                        detailInfo.RecvEmpNm = Service.Common.GetResignedUserList(recvEmpSeq, empText);
                        detailInfo.SetReceiverPic(recvEmpSeq.Take(4).ToList());
                    }
                    else
                    {
                        //send user
                        var senEmpResult = Service.Common.FindEmpInfo(result.sendEmpSeq);
                        
                        // When the sender is the logged-in user, the lookup result is replaced by
                        // the OrgEmpList entry that matches both the login emp seq and the login
                        // dept seq. If no such entry exists, the result is null and the else
                        // branch below runs.
                        if (result.sendEmpSeq == UserInfo.loginInfo.empSeq)
                        {
                            senEmpResult = UserInfo.OrgEmpList.Where(u => u.EmpSeq == UserInfo.loginInfo.empSeq
                                && u.DeptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                        }

                        if(senEmpResult != null)
                        {
                            detailInfo.SendEmpNm = senEmpResult.EmpName;
                            detailInfo.SendEmpPosition = senEmpResult.Position;
                            detailInfo.SendEmpDuty = senEmpResult.Duty;
                            detailInfo.SenderLoginId = senEmpResult.LoginId;
                            detailInfo.SenderTip = String.Format("{0}\r\n[{1}] {2}\r\nE-Mail : {3}\r\nT. {4}\r\nH. {5}",
                                                                                 senEmpResult.PathName,
                                                                                 senEmpResult.LoginId,
                                                                                 senEmpResult.EmpName,
                                                                                 senEmpResult.EmailAddr,
                                                                                 senEmpResult.TelNum,
                                                                                 senEmpResult.MobileTelNum);
                        }
                        else
                        {
                            // An unknown sender goes through the same helper as the receivers,
                            // with one sequence and empty text. The other sender fields are
                            // blanked.
                            detailInfo.SendEmpNm = Service.Common.GetResignedUserList(new List<string> { result.sendEmpSeq }, "");
                            detailInfo.SendEmpPosition = string.Empty;
                            detailInfo.SendEmpDuty = string.Empty;
                            detailInfo.SenderLoginId = string.Empty;
                        }

                        //recv
                        string empText = String.Join(", ", emp);
                        detailInfo.RecvEmpNm = Service.Common.GetResignedUserList(recvEmpSeq, empText);
                        detailInfo.SetSenderPic();
                    }

                    // Attachments are copied into the bound collection only when IsFile is 0. The
                    // collection was cleared before the request, so files from the previous
                    // message do not remain.
                    if (result.IsFile == 0)
                    {
                        foreach (var item in result.file)
                        {
                            detailInfo.fileInfoCollection.Add(item);
                        }
                    }

                    if (result.recvEmpSeq.Length > 0)
                    {
                        // The receivers found by the lookup are sorted by name, then by OrderText,
                        // and each gets a tooltip in the same layout as the sender's.
                        // GetRecvEmpInfo's entries are appended after them.
                        var condition480Emp = scanResult.OrderBy(x => x.EmpName).ThenBy(x => x.OrderText).ToList().Select(u => new RecvEmpInfo()
                        {
                            empSeq = u.EmpSeq,
                            EmpNm = u.EmpName,
                            UserState = UserInfo.GetUserState(u.EmpSeq),
                            ReceiverTip = String.Format("{0}\r\n[{1}] {2}\r\nE-Mail : {3}\r\nT. {4}\r\nH. {5}",
                                                        u.PathName,
                                                        u.LoginId,
                                                        u.EmpName,
                                                        u.EmailAddr,
                                                        u.TelNum,
                                                        u.MobileTelNum),
                        }).ToList();

                        var ghostInfo = Service.Common.GetRecvEmpInfo(result.recvEmpSeq.ToList());

                        detailInfo.recvEmpSeqCollection = condition480Emp.Concat(ghostInfo).ToList();
                    }

                    // This runs after the branches above, so for msgType "1" it reads the
                    // logged-in user's state.
                    detailInfo.UserState = UserInfo.GetUserState(detailInfo.sendEmpSeq);

                    this.bSelectionChange = true;
                    this.ChangeMsgFontSize();
                }

                detailInfo = null;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }
            finally
            {
                // The source is disposed and set to null on every exit, including the early return
                // after a cancelled password prompt and any caught exception.
                if (this._msgDetailTokeSource != null)
                {
                    this._msgDetailTokeSource.Dispose();
                    this._msgDetailTokeSource = null;
                }
            }
        }

        /// <summary>
        /// Recalls the message bound to the clicked button after the user confirms. Nothing is sent
        /// if the dialog returns anything other than OK.
        /// </summary>
        private async void CollectMsg(object sender, MouseButtonEventArgs e)
        {
            ImgButton colBtn = sender as ImgButton;
            var detailInfo = colBtn.DataContext as MsgDetailInfo;
            if (MsgBox.Show("", Properties.Resources.MsgCollection_DoUMsgCollection, MsgBoxForm.MsgShow.OkOrCancel, this.m_parent) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // Exceptions from the recall request are caught inside the delegate and returned as
            // (false, message), so the caller shows the message text instead of failing.
            var colResult = await CommonUtils.asyncFunc<Tuple<bool, string>>(delegate () {
                try
                {
                    MessageCollectRequest req = new MessageCollectRequest();
                    req.RequestMessageCollect(detailInfo.msgId);
                    return new Tuple<bool, string>(true, "");
                }
                catch (Exception ex)
                {
                    return new Tuple<bool, string>(false, ex.Message);
                }
            });

            if (colResult.Item1)
            {
                MsgBox.Show("", Properties.Resources.MsgCollection_CollectedDone, MsgBoxForm.MsgShow.Ok, this.m_parent);
                // On success, the flags are updated directly on the bound detail object, so the
                // view reflects the recall without a new detail request.
                detailInfo.collectCallYn = "N";
                detailInfo.collectYn = "Y";
            }
            else
            {
                MsgBox.Show("", colResult.Item2, MsgBoxForm.MsgShow.Ok, this.m_parent);
            }
        }
    }
}
