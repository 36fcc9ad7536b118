/*
 * Opens a chat window for the users picked in the organisation tree, and orders employees for
 * display. The click handler turns the selected tree nodes into a receiver list and adds the
 * logged-in user if missing. With exactly two people it first tries to reopen an existing
 * one-on-one room. Otherwise, at 100 or more people it shows a message and stops once that box
 * returns OK. If no matching one-on-one window is already open, it builds a new ChattingRoom,
 * registers it with FormsMgr and shows it. OrgComparer and NodeSort apply the same ordering rules,
 * the first to Emp objects and the second to tree nodes whose Tag holds an Emp; both use the
 * static Emp.UseOrderText flag to choose between a chain of tie-breaking keys and a single key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using NLog;
using CysaRex.Win_Chat;
using CysaRex.Service;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Win_Add.Control;
using CysaRex.Win_MsgBox;
using CysaRex.Service.ResponseService;
using CysaRex.Main;
using CysaRex.Properties;

namespace CysaRex.Control.ItemControl
{
    public partial class OrgControl : UserControl
    {
        async void CreateOneOnOneChannel_Click(object sender, EventArgs e)
        {
            try
            {
                // This runs before the empty-selection check, so the language code is set on every
                // click, even when nothing is selected.
                DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

                if (treeUserList.SelectedNodes.Count == 0) return;
                
                // Each selected node's Tag is read as an Emp; a node with any other Tag gives null
                // here, and the exception ends in the catch block below.
                var recvList = treeUserList.SelectedNodes.Select(m => new InsertRoomReceiver { empSeq = (m.Tag as Emp).EmpSeq }).ToList();

                // Records whether the current user was appended, so the display list built later
                // gets the same extra member and both lists hold the same people.
                bool isAddSelfUser = false;

                // 사용자 서버에 저장되어 있는 1:1 일 경우 자신을 제외하고 가지고 있으므로 자신을 추가 한다. (그룹이름에 1:1채팅이 표시 된다.)
                if (!recvList.Contains(recvList.FirstOrDefault(r => r.empSeq == UserInfo.loginInfo.empSeq)))
                {
                    // 리스트에 존재하지 않을 경우 추가 한다.
                    recvList.Add(new InsertRoomReceiver { empSeq = UserInfo.loginInfo.empSeq });
                    isAddSelfUser = true;
                }

                // Example: selecting one colleague gives that colleague plus self, a count of 2.
                // Selecting self and one colleague also gives 2, with nothing added. Selecting
                // only self gives 1, which takes the else branch and later becomes a Group room.
                if (recvList.Count == 2)
                {
                    // 선택한 사람까지 2명일 경우 나를 제외하고 한명만 선택했다는 뜻.. 즉 1:1채팅창.
                    string roomId = await CommonUtils.asyncFunc<string>(() => Common.GetOneOnOneRoomId(recvList, ParentForm, false));
                    // An empty or null id means no stored room was found, so control falls through
                    // and a new OneOnOne room is created below.
                    if (!string.IsNullOrEmpty(roomId))
                    {
                        // Returning here keeps a second window from being created for a room that
                        // already exists.
                        await CommonUtils.asyncFunc(() => Common.ShowOneOnOneChatRoom(ParentForm, roomId));
                        return;
                    }
                }

                else
                {
                    // 2명이 아닐 때, 인원 숫자가 100명 이상이면 메세지창 띄우기.
                    if (recvList.Count >= 100) 
                    {
                        // 100명 이상 초대하는 경우 메세지창이 띄워지고, 확인버튼 누를시 종료
                        if (MsgBox.Show(string.Empty, Resources.PostBox_MsgBox_CantSayRoom_Overeat, MsgBoxForm.MsgShow.Ok, ParentForm) == System.Windows.Forms.DialogResult.OK)
                            return;
                    }
                }


                // Every member's id is passed, the current user included; a true result ends the
                // click with no new room.
                if (FormsMgr.CheckOneOnOneChat(recvList.Select(r => r.empSeq).ToList(), false)) return;
                // This list is built from the tree nodes rather than from recvList because the
                // room needs names and position names, not just ids; its order follows the
                // selection.
                List<Receiver> recvListForConstructor = treeUserList.SelectedNodes.Select(m => m.Tag as Emp).Select(m => new Receiver { empSeq = m.EmpSeq, empName = m.EmpName, positionName = m.Position }).ToList();
                if (isAddSelfUser) recvListForConstructor.Add(new Receiver { empSeq = UserInfo.loginInfo.empSeq, empName = UserInfo.loginInfo.empName, positionName = UserInfo.loginInfo.positionName });
                // The room type depends on recvList.Count alone, so two members always give
                // OneOnOne and any other count gives Group. The cast requires ParentForm to be a
                // MainForm.
                ChattingRoom newRoom = new ChattingRoom(recvList.Count == 2 ? RoomType.OneOnOne : RoomType.Group, recvListForConstructor, string.Empty, true)
                {
                    RoomStatus = ((MainForm)ParentForm).SetChatRoomInfo
                };
                // The room is registered with FormsMgr before Show, so it is already tracked when
                // its window appears.
                FormsMgr.AddChatRoom(newRoom);
                newRoom.Show();
            }
            catch (Exception err)
            {
                // Any failure along the way is only logged; because the handler is async void, no
                // caller sees the exception.
                logger.Error(err);
            }
        }
    }

    /// <summary>
    /// Orders Emp objects directly; the same rules are repeated for tree nodes in NodeSort below.
    /// </summary>
    public class OrgComparer : IComparer<Emp>
    {
        public enum OrderType
        {
            POSITION,// 직위 계층형
            DUTY,// 직책 계층형
            NAME// 이름 계층형
        }

        /// <summary>
        /// Set once in the constructor; it picks which key chain Compare follows.
        /// </summary>
        private OrderType m_type;
        public OrgComparer(OrderType _type)
        {
            m_type = _type;
        }

        public int Compare(Emp xEmp, Emp yEmp)
        {
            // When the static flag is set, ties fall through to further keys. When it is clear,
            // each mode compares one key and ties return 0.
            if (Emp.UseOrderText)
            {
                // POSITION order: OrderPosition, then OrderDuty, OrderNum, OrderEnterDate and
                // finally EmpName. Nullable.Compare sorts null before any value, and two nulls
                // count as equal, so the next key decides. Example: equal positions with duties 1
                // and 2 return a negative value, so x sorts first.
                if (m_type == OrderType.POSITION)
                {
                    if (xEmp.OrderPosition == yEmp.OrderPosition) // 정렬순서 동일하면 다음 정렬기준으로
                    {
                        if (xEmp.OrderDuty == yEmp.OrderDuty) // 정렬순서 동일하면 다음 정렬기준으로
                        {
                            if (xEmp.OrderNum == yEmp.OrderNum) // 정렬순서 동일하면 다음 정렬기준으로
                            {
                                if (xEmp.OrderEnterDate == yEmp.OrderEnterDate) // 정렬순서 동일하면 다음 정렬기준으로
                                {
                                    // string.Compare here is culture-sensitive and puts a null
                                    // name before any non-null one.
                                    return string.Compare(xEmp.EmpName, yEmp.EmpName);
                                }
                                else
                                {
                                    return Nullable.Compare(xEmp.OrderEnterDate, yEmp.OrderEnterDate);
                                }
                            }
                            else
                            {
                                return Nullable.Compare(xEmp.OrderNum, yEmp.OrderNum);
                            }
                        }
                        else
                        {
                            return Nullable.Compare(xEmp.OrderDuty, yEmp.OrderDuty);
                        }
                    }
                    else
                    {
                        return Nullable.Compare(xEmp.OrderPosition, yEmp.OrderPosition); 
                    }
                }
                else if (m_type == OrderType.DUTY)
                {
                    if (xEmp.OrderDuty == yEmp.OrderDuty) // 정렬순서 동일하면 다음 정렬기준으로
                    {
                        if (xEmp.OrderPosition == yEmp.OrderPosition) // 정렬순서 동일하면 다음 정렬기준으로
                        {
                            if (xEmp.OrderNum == yEmp.OrderNum) // 정렬순서 동일하면 다음 정렬기준으로
                            {
                                if (xEmp.OrderEnterDate == yEmp.OrderEnterDate) // 정렬순서 동일하면 다음 정렬기준으로
                                {
                                    return string.Compare(xEmp.EmpName, yEmp.EmpName);
                                }
                                else
                                {
                                    return Nullable.Compare(xEmp.OrderEnterDate, yEmp.OrderEnterDate);
                                }
                            }
                            else
                            {
                                return Nullable.Compare(xEmp.OrderNum, yEmp.OrderNum);
                            }
                        }
                        else
                        {
                            return Nullable.Compare(xEmp.OrderPosition, yEmp.OrderPosition);
                        }
                    }
                    else
                    {
                        return Nullable.Compare(xEmp.OrderDuty, yEmp.OrderDuty);
                    }
                }
                else
                {
                    // NAME mode ignores every order field, so the flag makes no difference for it.
                    return string.Compare(xEmp.EmpName, yEmp.EmpName);
                }
            }
            else
            {
                // With the flag clear, only PositionOrder or DutyOrder is compared, and employees
                // with equal values return 0 with no name tie-break.
                if (m_type == OrderType.POSITION)
                {
                    return Nullable.Compare(xEmp.PositionOrder, yEmp.PositionOrder);
                }
                else if (m_type == OrderType.DUTY)
                {
                    return Nullable.Compare(xEmp.DutyOrder, yEmp.DutyOrder);
                }
                else
                {
                    return string.Compare(xEmp.EmpName, yEmp.EmpName);
                }
            }
        }
    }

    /// <summary>
    /// Non-generic IComparer over tree nodes, the form that TreeView.TreeViewNodeSorter accepts;
    /// its rules match OrgComparer key for key.
    /// </summary>
    public class NodeSort : IComparer
    {
        public enum OrderType
        {
            POSITION,// 직위 계층형
            DUTY,// 직책 계층형
            NAME// 이름 계층형
        }

        /// <summary>
        /// Fixed at construction; it picks the key chain in the same way as OrgComparer.
        /// </summary>
        OrderType m_type;
        public NodeSort(OrderType type)
        {
            m_type = type;
        }
        public int Compare(object x, object y)
        {
            // Both arguments must be TreeNodes whose Tag is an Emp; otherwise these casts yield
            // null and the property reads below throw.
            TreeNode nodeX = x as TreeNode;
            TreeNode nodeY = y as TreeNode;
            Emp empX = nodeX.Tag as Emp;
            Emp empY = nodeY.Tag as Emp;
            // From here on, the branches mirror OrgComparer.Compare exactly, using the Emp taken
            // from each node's Tag.
            if (Emp.UseOrderText)
            {
                if (m_type == OrderType.POSITION)
                {
                    if (empX.OrderPosition == empY.OrderPosition) // 정렬순서 동일하면 다음 정렬기준으로
                    {
                        if (empX.OrderDuty == empY.OrderDuty) // 정렬순서 동일하면 다음 정렬기준으로
                        {
                            if (empX.OrderNum == empY.OrderNum) // 정렬순서 동일하면 다음 정렬기준으로
                            {
                                if (empX.OrderEnterDate == empY.OrderEnterDate) // 정렬순서 동일하면 다음 정렬기준으로
                                {
                                    return string.Compare(empX.EmpName, empY.EmpName);
                                }
                                else
                                {
                                    return Nullable.Compare(empX.OrderEnterDate, empY.OrderEnterDate);
                                }
                            }
                            else
                            {
                                return Nullable.Compare(empX.OrderNum, empY.OrderNum);
                            }
                        }
                        else
                        {
                            return Nullable.Compare(empX.OrderDuty, empY.OrderDuty);
                        }
                    }
                    else
                    {
                        return Nullable.Compare(empX.OrderPosition, empY.OrderPosition);
                    }
                }
                else if (m_type == OrderType.DUTY)
                {
                    if (empX.OrderDuty == empY.OrderDuty) // 정렬순서 동일하면 다음 정렬기준으로
                    {
                        if (empX.OrderPosition == empY.OrderPosition) // 정렬순서 동일하면 다음 정렬기준으로
                        {
                            if (empX.OrderNum == empY.OrderNum) // 정렬순서 동일하면 다음 정렬기준으로
                            {
                                if (empX.OrderEnterDate == empY.OrderEnterDate) // 정렬순서 동일하면 다음 정렬기준으로
                                {
                                    return string.Compare(empX.EmpName, empY.EmpName);
                                }
                                else
                                {
                                    return Nullable.Compare(empX.OrderEnterDate, empY.OrderEnterDate);
                                }
                            }
                            else
                            {
                                return Nullable.Compare(empX.OrderNum, empY.OrderNum);
                            }
                        }
                        else
                        {
                            return Nullable.Compare(empX.OrderPosition, empY.OrderPosition);
                        }
                    }
                    else
                    {
                        return Nullable.Compare(empX.OrderDuty, empY.OrderDuty);
                    }
                }
                else
                {
                    return string.Compare(empX.EmpName, empY.EmpName);
                }
            }
            else
            {
                // Without the flag, nodes with equal PositionOrder or DutyOrder compare as 0 and
                // keep whatever order the sort leaves them in.
                if (m_type == OrderType.POSITION)
                {
                    return Nullable.Compare(empX.PositionOrder, empY.PositionOrder);
                }
                else if (m_type == OrderType.DUTY)
                {
                    return Nullable.Compare(empX.DutyOrder, empY.DutyOrder);
                }
                else
                {
                    return string.Compare(empX.EmpName, empY.EmpName);
                }
            }
        }
    }
}
