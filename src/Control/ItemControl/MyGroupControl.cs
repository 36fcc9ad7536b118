/*
 * Shows the user's own groups as a tree: top-level nodes are groups, with Name set to myGroupId
 * and Tag set to the List<Member>, and child nodes are people, with Name set to EmpSeq and Tag set
 * to an Emp. SetGroup merges incoming group lists into the tree. Double-clicking a node runs
 * MembersBg, which builds member nodes from UserInfo.OrgEmpList and sends server requests to drop
 * or re-add stored members that no longer match the org chart. The completion step then expands
 * the group or, for a person, opens a message, a chat or the UserTrans event. The context menu
 * creates, renames and deletes groups and members, and starts post, chat, mail or SMS for the
 * current multi-selection in treeGroup.SelectedNodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Image = System.Drawing.Image;
using CysaRex.Service;
using static CysaRex.Service.RequestService.MsgLinkTokenRequest;
using CysaRex.Win_Add.Control;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Control_MyGrp.ControlView;
using static CysaRex.Control_MyGrp.ControlView.GrpFindCtrl;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Chat;
using CysaRex.Main;
using CysaRex.DB;
using CysaRex.DB.Org;

namespace CysaRex.Control.ItemControl
{
    /// <summary>
    /// The handlers tell the two node kinds apart only by Tag type, so any node added to treeGroup
    /// must carry either a List&lt;Member&gt; (group) or an Emp (person) to take part in menus,
    /// drag and loading.
    /// </summary>
    public class MyGroupControl : UserControl
    {
        /// <summary>
        /// Signature of UserTrans; it receives the Emp of a double-clicked person node.
        /// </summary>
        public delegate void AddUser(Emp emp);
        /// <summary>
        /// Takes a list in the same MyGroup shape that SetGroup consumes.
        /// </summary>
        public delegate void MyGrpList(List<MyGroup> grpList);
        /// <summary>
        /// Raised from MembersBg_RunWorkerCompleted, and only when the control was built with
        /// bCreat false and a handler is attached.
        /// </summary>
        public event AddUser UserTrans;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Assigned to both the control and treeGroup by the designer; copy mode detaches it from
        /// both, which removes every create, rename and delete path.
        /// </summary>
        ContextMenuStrip contextMenu;
        ToolStripMenuItem itemNewGrp;
        ToolStripMenuItem itemChangeGrpNm;
        ToolStripSeparator toolStripMenuItem1;
        ToolStripMenuItem itemChat;
        ToolStripMenuItem itemPrfView;
        ToolStripSeparator toolStripMenuItem2;
        ToolStripMenuItem itemDel;
        ToolStripMenuItem itemMail;
        ToolStripMenuItem itemMemCopy;
        ToolStripMenuItem itemMemMove;
        ToolStripSeparator toolStripMenuItem3;
        ToolStripMenuItem itemMemSort;
        ToolStripMenuItem itemPosSort;
        ToolStripMenuItem itemNmSort;
        /// <summary>
        /// One-pixel grey border lines, hidden by the designer and made visible only in copy mode.
        /// </summary>
        Splitter splitL;
        Splitter splitR;
        Splitter splitT;
        Splitter splitB;
        /// <summary>
        /// Transparent, disabled strips that pad the tree away from the control's edges.
        /// </summary>
        Panel panelB;
        Panel panelT;
        Panel panelR;
        Panel panelL;
        /// <summary>
        /// Public so MyGrpShallowCopy can fill another instance's tree; CTreeViewEx supplies
        /// SelectedNodes, the multi-selection list that most menu actions read instead of
        /// SelectedNode.
        /// </summary>
        public CTreeViewEx treeGroup;
        ToolStripMenuItem itemPost;
        ToolStripMenuItem itemSMS;
        /// <summary>
        /// Backing field for MembersBg; one worker is reused for every load, and IsBusy checks on
        /// it keep loads from overlapping.
        /// </summary>
        BackgroundWorker m_membersBg;
        /// <summary>
        /// True for the editable control, false for the read-only copy; it decides whether a
        /// double-clicked person raises UserTrans or opens post or chat.
        /// </summary>
        Boolean m_bCreat;
        ToolStripMenuItem itemDutySort;
        /// <summary>
        /// Node the pending action applies to. MouseDown sets it to the node under the pointer
        /// (null on blank space), double-click sets it to the loading node, and RunWorkerCompleted
        /// and the rename item read it.
        /// </summary>
        TreeNode mySelectedNode;
        /// <summary>
        /// Set to Group.Name by the rename item so AfterLabelEdit sends a rename request, and reset
        /// to Group.None after an accepted edit.
        /// </summary>
        Group m_group;
        /// <summary>
        /// Hosts the WPF GrpFindCtrl search box at the bottom of the control.
        /// </summary>
        ElementHost elemFind;

        /// <summary>
        /// Creates the worker on first use and wires DoWork and RunWorkerCompleted once, so later
        /// calls reuse the same handlers.
        /// </summary>
        BackgroundWorker MembersBg
        {
            get
            {
                if(m_membersBg == null)
                {
                    m_membersBg = new BackgroundWorker();
                    m_membersBg.WorkerSupportsCancellation = true;
                    m_membersBg.DoWork += MembersBg_DoWork;
                    m_membersBg.RunWorkerCompleted += MembersBg_RunWorkerCompleted;
                }
                return m_membersBg;
            }
        }
        /// <summary>
        /// bCreat defaults to true; passing false produces the bordered copy with no menus that
        /// MyGrpShallowCopy builds.
        /// </summary>
        public MyGroupControl(bool bCreat = true)
        {
            InitializeComponent();
            // Double buffering avoids flicker when the centred background image shows behind the
            // hidden tree.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            m_bCreat = bCreat;
            // Double-click is wired in both modes; label editing, tooltips and MouseDown tracking
            // are wired only in the editable mode.
            treeGroup.MouseDoubleClick += TreeGroup_MouseDoubleClick;
            if (bCreat)
            {
                treeGroup.ShowNodeToolTips = true;
                treeGroup.MouseDown += TreeGroup_MouseDown;
                treeGroup.AfterLabelEdit += TreeGroup_AfterLabelEdit;
            }
            else
            {
                // In copy mode the one-pixel splitters become a visible frame.
                splitT.Visible = splitB.Visible = splitL.Visible = splitR.Visible = true;
                ContextMenuStrip = null;
                treeGroup.ContextMenuStrip = null;
           }
            // Dragging is allowed in both modes, so people can be dragged out of a read-only copy
            // too.
            treeGroup.ItemDrag += TreeGroup_ItemDrag;

            // The search box is created here rather than in the designer because it is a WPF
            // control placed into the ElementHost.
            GrpFindCtrl findCtrl = new GrpFindCtrl();
            elemFind.Child = findCtrl;
            findCtrl.WhoIs += GrpFindCtrl_WhoIs;
            
        }

        /// <summary>
        /// Looks up the group only among top-level nodes by id, loads its person nodes if it has
        /// none yet, then searches that group's subtree for the EmpSeq. It selects and scrolls to
        /// that person; if the group or the person is not found, nothing changes.
        /// </summary>
        private void GrpFindCtrl_WhoIs(string grpId, Emp emp)
        {
            TreeNode node = treeGroup.Nodes.Find(grpId, false).FirstOrDefault();
            if(node != null)
            {
                if(node.Nodes == null | node.Nodes.Count == 0)
                {
                    // Builds the person nodes directly, without the server-side member cleanup
                    // that the worker's load performs.
                    TreeNode[] childNodes = GetChildNodes(node);
                    node.Nodes.AddRange(childNodes);
                }
                TreeNode emNode = node.Nodes.Find(emp.EmpSeq, true).FirstOrDefault();
                if(emNode != null)
                {
                    // EnsureVisible expands the parent group, so the person becomes visible even
                    // though the group was collapsed.
                    treeGroup.SelectedNode = emNode;
                    treeGroup.SelectedNode.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// 멤버를 드랍할때 체크를 하고 체크한 멤버를 한명일 경우 1명, 여러명일 경우 설정값이 바뀐 DataObject 생성해서 보낸다.
        /// </summary>
        private void TreeGroup_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                List<Emp> dragEmpList = null;

                // Selected person nodes contribute their Emp objects as they are.
                var selTag = from m in treeGroup.SelectedNodes
                             where m.Tag is Emp
                             select m.Tag as Emp;

                // Selected group nodes contribute member lists, which are flattened into EmpSeq
                // strings.
                var nodeTag = from m in treeGroup.SelectedNodes
                              where m.Tag is List<Member>
                              select m.Tag as List<Member>;
                IEnumerable<string> empList = from m in nodeTag
                                              from m2 in m
                                              select m2.empSeq;

                // A person who belongs to two selected groups is looked up only once.
                empList = empList.Distinct();

                if (empList.Count() > 0)
                {
                    // Grouping by EmpSeq keeps the first OrgEmpList entry per person, because one
                    // person can have several entries under different departments.
                    var ghostList = from s in UserInfo.OrgEmpList
                                    where empList.Contains(s.EmpSeq)
                                    group s by s.EmpSeq into g
                                    select g.FirstOrDefault();
                    dragEmpList = selTag.Concat(ghostList).ToList();
                }
                else
                {
                    dragEmpList = selTag.ToList();
                }

                // One person is sent under the "Emp" format and several under "EmpList"; an empty
                // selection starts no drag. A drop target must check both formats.
                if (dragEmpList.Count == 1)
                {
                    Emp em = dragEmpList.FirstOrDefault();
                    if (em != null)
                    {
                        System.Windows.DataObject data = new System.Windows.DataObject();
                        data.SetData("Emp", em);
                        DoDragDrop(data, DragDropEffects.Move);
                    }
                }
                else if (dragEmpList.Count > 1)
                {
                    System.Windows.DataObject data = new System.Windows.DataObject();
                    data.SetData("EmpList", dragEmpList);
                    DoDragDrop(data, DragDropEffects.Move);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Runs when the control's handle is first created, after login data is available. It picks
        /// the English background image when nativeLangCode is "en" and the default image
        /// otherwise.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            BackgroundImage = UserInfo.loginInfo.nativeLangCode == "en" ? Image.FromFile(Path.Combine(Program.Dir, @"Resources\Img\Main\mygroup_en.png")) : Image.FromFile(Path.Combine(Program.Dir, @"Resources\Img\Main\mygroup.png"));
            treeGroup.ShowLines = true;
            treeGroup.ShowRootLines = false;
            treeGroup.ItemHeight = 20;
            // Labels stay read-only until the rename item turns editing on for a single edit.
            treeGroup.LabelEdit = false;
            // Icon order matters: indices 0 and 1 are folders, and 2 to 8 are status icons. Person
            // nodes use state + 2, so state 0 maps to index 2 and state 6 maps to index 8.
            treeGroup.ImageList = new ImageList() { ImageSize = new System.Drawing.Size(14, 12) };
            treeGroup.ImageList.Images.Add(Properties.Resources.img_tree_folder);
            treeGroup.ImageList.Images.Add(Properties.Resources.img_tree_folder_sele);
            treeGroup.ImageList.Images.Add(Properties.Resources.ico_log_on);
            treeGroup.ImageList.Images.Add(Properties.Resources.ico_log_busy5);
            treeGroup.ImageList.Images.Add(Properties.Resources.ico_log_busy2);
            treeGroup.ImageList.Images.Add(Properties.Resources.ico_log_busy1);
            treeGroup.ImageList.Images.Add(Properties.Resources.ico_log_busy4);
            treeGroup.ImageList.Images.Add(Properties.Resources.ico_log_busy3);
            treeGroup.ImageList.Images.Add(Properties.Resources.ico_log_off);
        }

        /// <summary>
        /// Merges groups into the tree by myGroupId. Unknown ids get a new folder node, and known
        /// ids get a fresh Tag and label. Groups missing from the list are not removed. The label
        /// shows the member count, for example "Team (3)" for three members, or just the name when
        /// there are no members.
        /// </summary>
        public void SetGroup(List<MyGroup> myGroupList)
        {
            try
            {
                TreeNode selNode = treeGroup.SelectedNode;
                foreach (MyGroup grp in myGroupList)
                {
                    int mCnt = 0;
                    if (grp.members.Count > 0)
                    {
                        mCnt = grp.members.Count;
                    }
                    // Top-level node keys are group ids, so this is the lookup for a group that is
                    // already shown.
                    if (!treeGroup.Nodes.ContainsKey(grp.myGroupId))
                    {
                        TreeNode gNode = new TreeNode(mCnt > 0 ? $"{grp.myGroupName} ({mCnt})" : grp.myGroupName, 0, 0)
                        {
                            Name = grp.myGroupId,
                            Tag = grp.members
                        };
                        treeGroup.Nodes.Add(gNode);
                    }
                    else
                    {
                        TreeNode gNode = treeGroup.Nodes[treeGroup.Nodes.IndexOfKey(grp.myGroupId)];
                        gNode.Tag = grp.members;
                        gNode.Text = mCnt > 0 ? $"{grp.myGroupName} ({mCnt})" : grp.myGroupName;
                        // Only an expanded group whose child count differs from the new member
                        // count is rebuilt; collapsed groups load lazily on double-click.
                        if (gNode.IsExpanded && gNode.Nodes.Count != mCnt)
                        {
                            // If the selected person is still in this group, the selected node
                            // object is kept and only its siblings are rebuilt, so the selection
                            // is not lost.
                            if (selNode != null && gNode == selNode.Parent)
                            {
                                if (grp.members.Select(m => m.empSeq).Contains(selNode.Name))
                                {
                                    foreach (TreeNode node in (from m in gNode.Nodes.OfType<TreeNode>()
                                                               where m.Name != selNode.Name
                                                               select m).ToList())
                                    {
                                        gNode.Nodes.Remove(node);
                                    }
                                    TreeNode[] cNodes = (from n in GetChildNodes(gNode)
                                                         where n.Name != selNode.Name
                                                         select n).ToArray();
                                    // The selected person's node stays in place, and continue
                                    // skips the full clear below for this group.
                                    if (cNodes == null) continue;
                                    gNode.Nodes.AddRange(cNodes);
                                    continue;
                                }
                            }
                            // Any other changed, expanded group is rebuilt from scratch from its
                            // new member list.
                            gNode.Nodes.Clear();
                            var childNodes = GetChildNodes(gNode);
                            if (childNodes != null)
                            {
                                gNode.Nodes.AddRange(childNodes);
                            }
                        }
                    }
                }

                // The designer starts the tree hidden so the background image shows; the tree
                // appears once there is at least one group.
                if (!treeGroup.Visible && treeGroup.Nodes.Count > 0)
                {
                    treeGroup.Visible = true;
                }

                // Assigning a sorter re-sorts the whole tree; this call sets the position order.
                treeGroup.TreeViewNodeSorter = new GroupSort(GroupSort.OrderType.POSITION);

                // Selection is restored after the re-sort so the same node stays highlighted and
                // in view.
                if (selNode != null)
                {
                    treeGroup.SelectedNode = selNode;
                    selNode.EnsureVisible();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Clones each top-level node, and with it the node's child nodes, into a new control built
        /// with bCreat false. The result is a copy with no menus in which double-clicking a person
        /// raises UserTrans.
        /// </summary>
        public MyGroupControl MyGrpShallowCopy()
        {
            MyGroupControl myGrpCopy = new MyGroupControl(false) { Dock = DockStyle.Fill };
            myGrpCopy.treeGroup.Visible = true;
            foreach (TreeNode node in treeGroup.Nodes)
            {
                TreeNode copyNode = (TreeNode)node.Clone();
                myGrpCopy.treeGroup.Nodes.Add(copyNode);
            }
            // Clearing the selection stops the copy from opening with the source's highlighted
            // node.
            myGrpCopy.treeGroup.SelectedNode = null;
            return myGrpCopy;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. A TreeNode[] result means a group was loaded, so the
        /// nodes are added and the group is expanded. A null result comes from a person node (its
        /// Tag is not a member list), an empty group or a failure; only the person case then acts.
        /// </summary>
        private void MembersBg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                TreeNode[] nodeResult = e.Result as TreeNode[];
                if (nodeResult != null)
                {
                    // The wait cursor covers adding many nodes at once and is restored when the
                    // using block ends.
                    using (WaitCursor wCursor = new WaitCursor(System.Windows.Input.Cursors.Wait))
                    {
                        mySelectedNode.Nodes.AddRange(nodeResult);
                        mySelectedNode.Expand();
                    }
                    return;
                }
                if (mySelectedNode.Tag is Emp && !m_bCreat && UserTrans != null)
                {
                    UserTrans(mySelectedNode.Tag as Emp);
                }
                else if (mySelectedNode.Tag is Emp && m_bCreat)
                {
                    // With ORG_MOUSE_DOUBLE_CLICK equal to 0 a double-click opens a message; any
                    // other value opens a chat. Both act on the whole SelectedNodes list, not only
                    // on the clicked node.
                    if (SettingInfo.AppSettingInfo.ORG_MOUSE_DOUBLE_CLICK == 0)
                    {
                        SetPost();
                    }
                    else
                    {
                        SetChat();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        
        /// <summary>
        /// Although it runs on the worker, the whole body is marshalled to the UI thread with
        /// Invoke because it reads tree nodes and creates TreeNode objects; the worker thread only
        /// waits for it.
        /// </summary>
        private void MembersBg_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

                // The argument is the node that was double-clicked; a null argument yields a null
                // result.
                TreeNode node = e.Argument as TreeNode;
                if (node != null)
                {
                    Invoke(new Action(() =>
                    {
                        using (WaitCursor wCursor = new WaitCursor(System.Windows.Input.Cursors.Wait))
                        {
                            TreeNode[] nodeResult = GetChildNodes(node);
                            List<Member> meList = node.Tag as List<Member>;
                            List<Member> delList = new List<Member>();
                            // Reconciles stored members with the org chart: a member with no built
                            // node that matches both EmpSeq and DeptSeq goes into delList. For
                            // example, a stored member (E1, D1) whose only org entry is now under
                            // D2 gets no node, so it is deleted.
                            if (meList != null)
                            {
                                foreach (Member mem in meList)
                                {
                                    Boolean bChk = false;
                                    foreach (TreeNode cNode in nodeResult)
                                    {
                                        Emp em = cNode.Tag as Emp;
                                        if (em.EmpSeq == mem.empSeq && em.DeptSeq == mem.deptSeq)
                                        {
                                            bChk = true;
                                            break;
                                        }
                                    }
                                    if (!bChk)
                                    {
                                        delList.Add(mem);
                                    }
                                }
                                if (delList.Count > 0)
                                {
                                    // Stale members who are still in UserAllList are re-added
                                    // under a department they hold now.
                                    List<Member> upCopyList = new List<Member>();
                                    foreach (Member mem in delList)
                                    {
                                        if (UserInfo.UserAllList.Contains(mem.empSeq))
                                        {
                                            // The first choice is the person's entry in the login
                                            // user's company, with entries ordered by MainDeptYn
                                            // descending.
                                            Emp em = (from u in UserInfo.OrgEmpList
                                                      where u.EmpSeq == mem.empSeq && u.MainCompSeq == UserInfo.loginInfo.compSeq
                                                      orderby u.MainDeptYn descending
                                                      select u).FirstOrDefault();
                                            if (em == null)
                                            {
                                                // The fallback uses all of the person's entries. The
                                                // outer orderby is a stable sort, so entries end up
                                                // ordered by CompSeq, and ties keep the inner
                                                // MainDeptYn-descending order.
                                                em = (from u in (from u in UserInfo.OrgEmpList
                                                                 where u.EmpSeq == mem.empSeq
                                                                 orderby u.MainDeptYn descending
                                                                 select u)
                                                      orderby u.CompSeq
                                                      select u).FirstOrDefault();
                                            }
                                            upCopyList.Add(new Member() { deptSeq = em.DeptSeq, empSeq = em.EmpSeq });
                                        }
                                    }
                                    Dictionary<string, string> _headers = new Dictionary<string, string>();
                                    Dictionary<string, object> _result = new Dictionary<string, object>();
                                    // The delete request goes first and names this group
                                    // (node.Name) with every stale member.
                                    _result["delList"] = new List<DelMyGroup>() { new DelMyGroup() { myGroupId = node.Name, members = delList } };
                                    MyGroupMemberDeleteRequest.SetMyGorupMemberDelete(_headers, _result);
                                    // The dictionaries are reused, so they are cleared to keep
                                    // delete data out of the insert request.
                                    _headers.Clear();
                                    _result.Clear();
                                    // The insert is sent only when some stale member could be
                                    // re-added.
                                    if (upCopyList.Count > 0)
                                    {
                                        _headers["myGroupId"] = node.Name;
                                        _result["members"] = upCopyList;
                                        MyGroupMemberInsertRequest.SetMyGorupMemberInsert(_headers, _result);
                                    }
                                }
                            }
                            // These nodes were built before the requests, so the re-added members
                            // are not among them.
                            e.Result = nodeResult;
                        }
                    }));
                }
                else
                {
                    e.Result = null;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);

                e.Result = null;
            }
        }

        /// <summary>
        /// Starts a load only for a selected node that is collapsed, has no children and arrives
        /// while no load is running. A person node also passes this test, which is how a
        /// double-click on a person reaches the post, chat or UserTrans branch. An already loaded
        /// group is left to the tree's own expand and collapse.
        /// </summary>
        private void TreeGroup_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (treeGroup.SelectedNode != null && (!treeGroup.SelectedNode.IsExpanded && treeGroup.SelectedNode.Nodes.Count == 0) && !MembersBg.IsBusy)
            {
                if (treeGroup.SelectedNode.Nodes.Count > 0)
                {
                    treeGroup.SelectedNode.Nodes.Clear();
                }
                MembersBg.RunWorkerAsync(treeGroup.SelectedNode);
                // This is set after the worker starts; RunWorkerCompleted is queued to the UI
                // thread, so it reads this value.
                mySelectedNode = treeGroup.SelectedNode;
            }
        }

        /// <summary>
        /// Unlike the double-click handler, this starts a load for any collapsed node even if the
        /// node already has children.
        /// </summary>
        private void TreeGroup_Click(object sender, EventArgs e)
        {
            var bChk = treeGroup.SelectedNode.Tag;

            if (!treeGroup.SelectedNode.IsExpanded && !MembersBg.IsBusy)
            {
                MembersBg.RunWorkerAsync(treeGroup.SelectedNode);
                mySelectedNode = treeGroup.SelectedNode;
            }
        }

        /// <summary>
        /// Builds a label from an optional bracketed prefix chosen by MEMBER_VIEW_MODE_1 (0 login
        /// id, 1 position, 2 duty, any other value none). The name follows, then MainWork in
        /// brackets ("-" when empty) unless MEMBER_VIEW_MODE_2 is 0, then any status message. For
        /// example, mode 1 and mode 2 = 0 with position Manager and message Away give
        /// "[Manager]Name (Away)".
        /// </summary>
        private String GetName(Emp emp)
        {
            try
            {
                // People with no entry in ClientStateList, or with an empty status message, get no
                // suffix.
                ClientInfoObj who = UserInfo.ClientStateList.ContainsKey(emp.EmpSeq) ? UserInfo.ClientStateList[emp.EmpSeq] : null;
                string msg = who != null && !string.IsNullOrEmpty(who.stateMsg) ? " (" + who.stateMsg + ")" : string.Empty;

                string empNm = String.Empty;
                if (SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 0)
                {
                    empNm = "[" + emp.LoginId + "]";
                }
                else if (SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 1)
                {
                    empNm = "[" + emp.Position + "]";
                }
                else if (SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 == 2)
                {
                    empNm = "[" + emp.Duty + "]";
                }
                empNm += (SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_2 == 0 ? emp.EmpName : $"{emp.EmpName}[{(!string.IsNullOrEmpty(emp.MainWork) ? emp.MainWork : "-")}]");
                return empNm + msg;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds one tooltip line per enabled flag. With TOOLTIP_ID on and TOOLTIP_NAME off, a
        /// bare line break still ends the id line. The e-mail line needs both OptionInfo.UseEmail
        /// and TOOLTIP_EMAIL. The mobile line comes last and has no trailing break.
        /// </summary>
        private String GetToolTip(Emp emp)
        {
            try
            {
                ClientInfoObj who = UserInfo.ClientStateList.ContainsKey(emp.EmpSeq) ? UserInfo.ClientStateList[emp.EmpSeq] : null;
                string msg = who != null && !string.IsNullOrEmpty(who.stateMsg) ? " (" + who.stateMsg + ")" : string.Empty;

                return (SettingInfo.AppSettingInfo.TOOLTIP_ID ? "[" + emp.LoginId + "]" : string.Empty) +
                    (SettingInfo.AppSettingInfo.TOOLTIP_NAME ? emp.EmpName + msg + "\r\n" : SettingInfo.AppSettingInfo.TOOLTIP_ID ? "\r\n" : string.Empty) +
                    (SettingInfo.AppSettingInfo.TOOLTIP_COMP ? emp.PathName + "\r\n" : string.Empty) +
                    ((OptionInfo.UseEmail && SettingInfo.AppSettingInfo.TOOLTIP_EMAIL) ? "e-Mail : " + emp.EmailAddr + "\r\n" : string.Empty) +
                    (SettingInfo.AppSettingInfo.TOOLTIP_TEL ? "T. " + emp.TelNum + "\r\n" : string.Empty) +
                    (SettingInfo.AppSettingInfo.TOOLTIP_MOBILE ? "H. " + emp.MobileTelNum : string.Empty);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Joins stored members with OrgEmpList on EmpSeq and keeps only entries whose DeptSeq
        /// equals the stored one. A membership whose department no longer matches therefore gets no
        /// node. Nodes are ordered by PositionOrder ascending. Returns null for a missing or empty
        /// member list or on error, and an empty array when no member matches.
        /// </summary>
        private TreeNode[] GetChildNodes(TreeNode parentNode)
        {
            try
            {
                List<Member> meList = parentNode.Tag as List<Member>;
                if (meList != null && meList.Count > 0)
                {
                    return (from m in meList
                            join o in UserInfo.OrgEmpList on m.empSeq equals o.EmpSeq
                            select new q<Member, Emp>(m, o) into r
                            where r.meminfo.deptSeq == r.orginfo.DeptSeq
                            select r.orginfo into o
                            orderby o.PositionOrder ascending
                            select new TreeNode(GetName(o))
                            {
                                // Uses the State string from ClientStateList when Connect is "Y",
                                // and "6" when the person is absent or not connected, then adds 2
                                // to skip the folder icons. Connected with State "0" gives index
                                // 2; absent gives 6 + 2 = 8. A non-numeric State makes int.Parse
                                // throw, and the catch returns null.
                                ImageIndex = int.Parse(UserInfo.ClientStateList.ContainsKey(o.EmpSeq) ? UserInfo.ClientStateList[o.EmpSeq].Connect == "Y" ? UserInfo.ClientStateList[o.EmpSeq].State : "6" : "6") + 2,
                                SelectedImageIndex = int.Parse(UserInfo.ClientStateList.ContainsKey(o.EmpSeq) ? UserInfo.ClientStateList[o.EmpSeq].Connect == "Y" ? UserInfo.ClientStateList[o.EmpSeq].State : "6" : "6") + 2,
                                Name = o.EmpSeq,
                                Tag = o,
                                ToolTipText = GetToolTip(o)
                            }).ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Wired only in the editable mode; it records the node under the pointer before the
        /// context menu opens, so the rename item knows its target.
        /// </summary>
        private void TreeGroup_MouseDown(object sender, MouseEventArgs e)
        {
            mySelectedNode = treeGroup.GetNodeAt(e.X, e.Y);
        }

        /// <summary>
        /// e.Label is null when the user leaves the text unchanged or cancels, and that case is
        /// cancelled here. A non-empty label that matches no top-level node's full text is
        /// accepted. A duplicate keeps the node in editing so the user can type again.
        /// </summary>
        private void TreeGroup_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                if (e.Label != null && e.Label.Length > 0)
                {
                    if ((from s in treeGroup.Nodes.OfType<TreeNode>()
                         where s.Text == e.Label
                         select s).Count() == 0)
                    {
                        // The accepted text stays without a member count until SetGroup rewrites
                        // the label.
                        e.Node.EndEdit(false);
                        // Only an edit started by the rename item sends a request to the server.
                        if (m_group == Group.Name)
                        {
                            SetRefGroupNm(e.Label);
                        }
                        m_group = Group.None;
                    }
                    else
                    {
                        e.CancelEdit = true;
                        e.Node.BeginEdit();
                    }
                }
                else
                {
                    e.CancelEdit = true;
                }
                // Editing is switched back off after every attempt; only the rename item turns it
                // on.
                treeGroup.LabelEdit = false;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// The group id is taken from treeGroup.SelectedNode, which the rename item set to the
        /// edited node. On failure a message box is shown and the error is logged, while the tree
        /// keeps the new label.
        /// </summary>
        private void SetRefGroupNm(String grpNm)
        {
            Dictionary<string, string> _headers = new Dictionary<string, string>();
            Dictionary<string, object> _result = new Dictionary<string, object>();
            try
            {
                _headers["myGroupName"] = grpNm;
                _headers["myGroupId"] = treeGroup.SelectedNode.Name;
                MyGroupUpdateRequest.SetMyGorupUpdate(_headers, _result);
            }
            catch (Exception ex)
            {
                Win_MsgBox.MsgBox.Show(String.Empty, ex.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, ParentForm);
                Common.WriteErrorLog("SetRefGroupNm", GetType().Name, ex);
            }
        }

        /// <summary>
        /// Called right after the new node has been added and selected. The returned myGroupId
        /// becomes the node Name, so later SetGroup calls match it by key. An empty id removes the
        /// node again; a missing result only logs and leaves a node with no Name. The node has no
        /// Tag until SetGroup supplies one, so group actions skip it meanwhile.
        /// </summary>
        private void SetNewGroup(String grpNm)
        {
            Dictionary<string, string> _headers = new Dictionary<string, string>();
            Dictionary<string, object> _result = new Dictionary<string, object>();
            _headers["myGroupName"] = grpNm;
            try
            {
                MyGroupInsertRequest.SetMyGorupInsert(_headers, _result);
                if (_result.ContainsKey("myGroupInsertResult"))
                {
                    MyGroupInsertResult mgres = _result["myGroupInsertResult"] as MyGroupInsertResult;
                    if (!String.IsNullOrEmpty(mgres.myGroupId))
                    {
                        treeGroup.SelectedNode.Name = mgres.myGroupId;
                    }
                    else
                    {
                        treeGroup.Nodes.Remove(treeGroup.SelectedNode);
                    }
                }
                else
                {
                    Common.WriteErrorLog("SetNewGroup", GetType().Name, "SetMyGorupInsert response 데이터가 올바르지 않습니다.");
                }

            }
            catch (Exception ex)
            {
                Win_MsgBox.MsgBox.Show(String.Empty, ex.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, ParentForm);
            }
        }

        /// <summary>
        /// SMS and mail items are hidden when their menu-link flags are off, and post and chat
        /// items when their option flags are off. Enabled states follow the selection: with nothing
        /// selected, the member and group actions are disabled.
        /// </summary>
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (MenuLinkInfo.UseSMS == false)
                {
                    itemSMS.Visible = false;
                }
                if (MenuLinkInfo.UseMail == false)
                {
                    itemMail.Visible = false;
                }

                if (treeGroup.SelectedNodes.Count == 0)
                {
                    itemSMS.Enabled = itemChat.Enabled = itemMail.Enabled = itemMemCopy.Enabled = itemMemMove.Enabled = itemDel.Enabled = itemPrfView.Enabled = itemDel.Enabled = itemChangeGrpNm.Enabled = false;
                }
                else if (treeGroup.SelectedNodes.Count == 1)
                {
                    if (treeGroup.SelectedNodes[0].Tag is Emp)
                    {
                        // Chat with a single person is enabled only when that person is someone
                        // other than the logged-in user.
                        itemChat.Enabled = ((treeGroup.SelectedNodes[0].Tag as Emp).EmpSeq != UserInfo.loginInfo.empSeq) ? true : false;
                        itemSMS.Enabled = itemMail.Enabled = itemMemCopy.Enabled = itemMemMove.Enabled = itemDel.Enabled = itemPrfView.Enabled = true; itemChangeGrpNm.Enabled = false;
                    }
                    else if (treeGroup.SelectedNodes[0].Tag is List<Member>)
                    {
                        List<Member> mlist = treeGroup.SelectedNodes[0].Tag as List<Member>;
                        // A single group enables chat when it has two or more members, or exactly
                        // one member who is not the user. An empty group, or one holding only the
                        // user, disables it.
                        itemChat.Enabled = ((mlist.Count == 1 && mlist[0].empSeq != UserInfo.loginInfo.empSeq) || mlist.Count > 1) ? true : false;
                        itemSMS.Enabled = itemMail.Enabled = itemMemCopy.Enabled = itemMemMove.Enabled = itemDel.Enabled = itemChangeGrpNm.Enabled = true; itemPrfView.Enabled = false;
                    }
                }
                else if (treeGroup.SelectedNodes.Count > 1)
                {
                    // For several nodes, chat is enabled if any selected person is someone else,
                    // or if the selected groups hold any members at all. The second query counts
                    // one bool per member, whatever its value.
                    itemChat.Enabled = (from m in treeGroup.SelectedNodes
                                        where m.Tag is Emp
                                        && (m.Tag as Emp).EmpSeq != UserInfo.loginInfo.empSeq
                                        select m.Tag as Emp).Count() > 0 ||
                                        (from m in
                                             from n in treeGroup.SelectedNodes
                                             where n.Tag is List<Member>
                                             select n.Tag as List<Member>
                                         from n in m
                                         select n.empSeq != UserInfo.loginInfo.empSeq).Count() > 0;
                    // Profile view and rename need exactly one node, so both are disabled for
                    // multiple selection.
                    itemSMS.Enabled = itemMail.Enabled = itemMemCopy.Enabled = itemMemMove.Enabled = itemDel.Enabled = true; itemPrfView.Enabled = itemChangeGrpNm.Enabled = false;
                }
                if (!OptionInfo.UseMessage)
                {
                    itemPost.Visible = false;
                }
                if (!OptionInfo.UseChat)
                {
                    itemChat.Visible = false;
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Finds a unique name from the base name. The list holds the top-level labels that start
        /// with the base, with " (n)" counts stripped. With ["N", "N(1)"]: "N" is taken (cnt 1),
        /// "N(1)" is taken (cnt 2 equals the count), so "N(2)" is chosen. With ["N", "N(2)"] the
        /// result is "N(1)". With an empty list the result is "N".
        /// </summary>
        private void itemNewGrp_Click(object sender, EventArgs e)
        {
            try
            {
                string newGroupName = Properties.Resources.MyGroupCtrl_NewGroup;
                var list = (from n in treeGroup.Nodes.OfType<TreeNode>()
                            where n.Text.Substring(0, n.Text.Length > newGroupName.Length ? newGroupName.Length : n.Text.Length) == newGroupName
                            select n.Text.IndexOf(" (") > -1 ? n.Text.Remove(n.Text.IndexOf(" (")) : n.Text).ToList();
                int cnt = 0;
                
                while (list.Count > cnt)
                {
                    var tmp = cnt == 0 ? newGroupName : $"{newGroupName}({cnt})";
                    if (list.Contains(tmp))
                    {
                        if (++cnt == list.Count)
                        {
                            newGroupName += $"({cnt})";
                        }
                        continue;
                    }
                    newGroupName = tmp;
                    // Setting cnt to the list count ends the loop once a free name is found.
                    cnt = list.Count;
                }
                // The node has no Name yet; SetNewGroup fills it with the server id.
                var newNode = new TreeNode(newGroupName, 0, 0);
                treeGroup.Nodes.Add(newNode);
                treeGroup.SelectedNode = newNode;
                SetNewGroup(newGroupName);
                if (!treeGroup.Visible && treeGroup.Nodes.Count > 0)
                {
                    treeGroup.Visible = true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        
        /// <summary>
        /// Works on mySelectedNode from MouseDown, not on SelectedNodes. It strips the " (n)" count
        /// so the user edits the bare name: "Team (3)" becomes "Team". LabelEdit must be true
        /// before BeginEdit can start editing.
        /// </summary>
        private void itemChangeGrpNm_Click(object sender, EventArgs e)
        {
            try
            {
                if (mySelectedNode != null)
                {
                    m_group = Group.Name;
                    int idx = mySelectedNode.Text.IndexOf(" (");
                    mySelectedNode.Text = idx > -1 ? mySelectedNode.Text.Remove(idx) : mySelectedNode.Text;
                    treeGroup.SelectedNode = mySelectedNode;
                    treeGroup.LabelEdit = true;
                    if (!mySelectedNode.IsEditing)
                    {
                        mySelectedNode.BeginEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void itemChat_Click(object sender, EventArgs e)
        {
            SetChat();
        }

        /// <summary>
        /// The menu enables this only for a single person node, whose Tag is the Emp passed to the
        /// profile window.
        /// </summary>
        private void itemPrfView_Click(object sender, EventArgs e)
        {
            var tNode = treeGroup.SelectedNode;
            if (tNode != null)
            {
                PopupWin.Profile.SetProfile((tNode.Tag as Emp), ParentForm);
            }
        }

        /// <summary>
        /// Members are deleted before groups because DelMembers reads each person node's
        /// Parent.Name, which no longer exists once its group node is removed.
        /// </summary>
        private void itemDel_Click(object sender, EventArgs e)
        {
            try
            {
                DelMembers();
                DelGroup();
                if (treeGroup.GetNodeCount(true) == 0 && treeGroup.SelectedNodes != null)
                {
                    treeGroup.SelectedNodes.Clear();
                }
                // Hiding the empty tree brings the background image back, the reverse of SetGroup
                // and itemNewGrp_Click.
                if (treeGroup.Nodes.Count == 0 && treeGroup.Visible)
                {
                    treeGroup.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Win_MsgBox.MsgBox.Show(String.Empty, ex.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, ParentForm);
            }
        }

        /// <summary>
        /// Sends one delete request for every selected group node and then removes the nodes by
        /// key. If the request throws, the error is logged and the tree is left unchanged.
        /// </summary>
        private void DelGroup()
        {
            try
            {
                var list = (from m in treeGroup.SelectedNodes
                            where m.Tag is List<Member>
                            select new DelMyGroup()
                            {
                                myGroupId = m.Name
                            }).ToList();

                if (list.Count > 0)
                {
                    Dictionary<string, string> _headers = new Dictionary<string, string>();
                    Dictionary<string, object> _result = new Dictionary<string, object>();
                    _result["delList"] = list;
                    MyGroupDeleteRequest.SetMyGorupDelete(_headers, _result);
                    foreach (var obj in list)
                    {
                        // Removing from SelectedNodes first keeps the multi-selection from holding
                        // detached nodes.
                        treeGroup.SelectedNodes.Remove((from n in treeGroup.SelectedNodes.OfType<TreeNode>()
                                                        where n.Name == obj.myGroupId
                                                        select n).FirstOrDefault());
                        treeGroup.Nodes.RemoveByKey(obj.myGroupId);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Groups the selected person nodes by their parent group id, one DelMyGroup per group. For
        /// example, A and B in G1 and C in G2 give two entries. One request is sent for all of
        /// them, and the nodes are removed only after the request returns.
        /// </summary>
        private void DelMembers()
        {
            try
            {
                var tmpl = (from n in treeGroup.SelectedNodes.OfType<TreeNode>()
                            where n.Tag is Emp
                            select n).ToList();
                Dictionary<string, List<Member>> membersByGroup = new Dictionary<string, List<Member>>();
                foreach (TreeNode node in tmpl)
                {
                    Emp em = node.Tag as Emp;
                    Member mem = new Member()
                    {
                        deptSeq = em.DeptSeq,
                        empSeq = em.EmpSeq
                    };
                    if (!membersByGroup.ContainsKey(node.Parent.Name))
                    {
                        membersByGroup.Add(node.Parent.Name, new List<Member>() { mem });
                    }
                    else
                    {
                        membersByGroup[node.Parent.Name].Add(mem);
                    }
                }
                if (membersByGroup.Count > 0)
                {
                    Dictionary<string, string> _headers = new Dictionary<string, string>();
                    Dictionary<string, object> _result = new Dictionary<string, object>();
                    List<DelMyGroup> delList = (from m in membersByGroup
                                                select new DelMyGroup() { myGroupId = m.Key, members = m.Value }).ToList();
                    _result["delList"] = delList;
                    MyGroupMemberDeleteRequest.SetMyGorupMemberDelete(_headers, _result);
                    foreach (TreeNode tnode in tmpl)
                    {
                        treeGroup.SelectedNodes.Remove(tnode);
                        tnode.Remove();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Runs on a separate thread. Group members are matched against OrgEmpList by (EmpSeq,
        /// DeptSeq) pairs, and directly selected people add their own addresses. All addresses are
        /// joined with ", " into the to parameter of the mail path. A link token is then requested
        /// and the mail link is opened with it.
        /// </summary>
        private void itemMail_Click(object sender, EventArgs e)
        {
            Common.MakeThread(new ThreadStart(() =>
            {
                try
                {
                    // A member in two selected groups is listed twice and still gets one address.
                    List<KeyValuePair<string, string>> memList = (from m in
                                                              from n in treeGroup.SelectedNodes
                                                              where n.Tag is List<Member>
                                                              select n.Tag as List<Member>
                                                          from m2 in m
                                                          select new KeyValuePair<string, string>(m2.empSeq, m2.deptSeq)).ToList();
                    var ghost = from o in UserInfo.OrgEmpList
                                where memList.Contains(new KeyValuePair<string, string>(o.EmpSeq, o.DeptSeq))
                                select o.EmailAddr;
                    var emails = from u in treeGroup.SelectedNodes
                                 where u.Tag is Emp
                                 select (u.Tag as Emp).EmailAddr;
                    var res = ghost.Concat(emails);

                    string recv = String.Join(", ", res);
                    Dictionary<string, string> _headers = new Dictionary<string, string>();
                    Dictionary<string, object> _result = new Dictionary<string, object>();
                    _headers["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    _headers["linkType"] = "P";
                    _headers["lSeq"] = "0";
                    _headers["urlPath"] = UserInfo.loginInfo.emailDomain + "writeMailViewApi.do?kind=to&to=" + recv;
                    // A false return from the token request means no link is opened and nothing is
                    // logged here.
                    if (SetMsgLinkToken(_headers, _result))
                    {
                        if (_result.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult mltResult = _result["msgLinkTokenResult"] as MsgLinkTokenResult;
                            Common.SetLink(String.Format("{0}{1}?linkType=P&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", mltResult.ssoToken, UserInfo.loginInfo.groupSeq), false);
                        }
                        else
                        {
                            Common.WriteErrorLog("itemMail_Click", GetType().Name, "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
            ));
        }

        private void itemMemMove_Click(object sender, EventArgs e)
        {
        }

        private void itemMemCopy_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The three sort items are kept mutually exclusive by hand, because CheckOnClick only
        /// toggles the clicked item. Assigning the sorter re-sorts the tree at once.
        /// </summary>
        void itemNmSort_Click(object sender, EventArgs e)
        {
            itemNmSort.Checked = true;
            itemPosSort.Checked = false;
            itemDutySort.Checked = false;
            treeGroup.TreeViewNodeSorter = new GroupSort(GroupSort.OrderType.NAME);
        }

        void itemPosSort_Click(object sender, EventArgs e)
        {
            itemNmSort.Checked = false;
            itemPosSort.Checked = true;
            itemDutySort.Checked = false;
            treeGroup.TreeViewNodeSorter = new GroupSort(GroupSort.OrderType.POSITION);
        }

        void itemDutySort_Click(object sender, EventArgs e)
        {
            itemNmSort.Checked = false;
            itemPosSort.Checked = false;
            itemDutySort.Checked = true;
            treeGroup.TreeViewNodeSorter = new GroupSort(GroupSort.OrderType.DUTY);
        }

        /// <summary>
        /// Collects receivers from selected group members and selected people, adds the user if
        /// absent, then picks a path. With two receivers it tries to show an existing one-on-one
        /// room. With 100 or more it shows a refusal. Otherwise it checks for an open one-on-one
        /// chat and then opens a new room.
        /// </summary>
        private void SetChat()
        {
            try
            {
                SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
                if (treeGroup.SelectedNodes.Count == 0)
                {
                    return;
                }

                var s1 = from r in 
                             from m in treeGroup.SelectedNodes
                             where m.Tag is List<Member>
                             select m.Tag as List<Member>
                         from r2 in r
                         select new InsertRoomReceiver { empSeq = r2.empSeq };

                var s2 = from m in treeGroup.SelectedNodes
                         where m.Tag is Emp
                         select new InsertRoomReceiver { empSeq = (m.Tag as Emp).EmpSeq };

                List<InsertRoomReceiver> recvList = s1.Concat(s2).Distinct().ToList();
                if (recvList.Count == 0)
                {
                    return;
                }
                else if (!recvList.Contains(recvList.FirstOrDefault(r => r.empSeq == UserInfo.loginInfo.empSeq)))
                {
                    recvList.Add(new InsertRoomReceiver { empSeq = UserInfo.loginInfo.empSeq });
                }

                // Two receivers means the user plus one other person, so an existing one-on-one
                // room is reused if one can be shown.
                if (recvList.Count == 2)
                {
                    if (Common.ShowOneOnOneChatRoom(ParentForm, Common.GetOneOnOneRoomId(recvList, ParentForm, false)))
                    {
                        return;
                    }
                }
                else if (recvList.Count >= 100)
                {
                    // For example, 99 other people plus the user makes 100 and is refused; only an
                    // OK result from the box stops here.
                    if (Win_MsgBox.MsgBox.Show(String.Empty, Properties.Resources.PostBox_MsgBox_CantSayRoom_Overeat, Win_MsgBox.MsgBoxForm.MsgShow.Ok, ParentForm) == DialogResult.OK)
                    {
                        return;
                    }
                }
                if (FormsMgr.CheckOneOnOneChat(recvList.Select(r => r.empSeq).ToList(), false))
                {
                    return;
                }

                // Each EmpSeq maps to its first OrgEmpList entry, so a person with several
                // departments is named once.
                List<Receiver> list = (from EmpList in
                                       (from UsList in UserInfo.OrgEmpList
                                        where recvList.Select(m => m.empSeq).Contains(UsList.EmpSeq)
                                        select UsList)
                                       group EmpList by EmpList.EmpSeq into g
                                       select g.FirstOrDefault() into m
                                       select new Receiver() { empSeq = m.EmpSeq, empName = m.EmpName, positionName = m.Position }).ToList();

                // The room type is one-on-one only for exactly two receivers. RoomStatus expects
                // ParentForm to be a MainForm; any other parent makes this throw, and the error is
                // logged.
                ChattingRoom room = new ChattingRoom((recvList.Count == 2 ? RoomType.OneOnOne : RoomType.Normal), list, String.Empty, true)
                {
                    RoomStatus = (ParentForm as MainForm).SetChatRoomInfo
                };
                FormsMgr.AddChatRoom(room);
                room.Show();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Member EmpSeq values are quoted and comma-joined, for example "'E1', 'E2'", for
        /// GetGhostEmpInfo. Directly selected people are added, and an empty result opens nothing.
        /// Each receiver is passed as a user-type MemberInfo.
        /// </summary>
        private void SetPost()
        {
            try
            {
                var ghostInfo = Emp.GetGhostEmpInfo(String.Join(", ", (from m in treeGroup.SelectedNodes
                                                                       where m.Tag is List<Member>
                                                                       select m.Tag as List<Member>).SelectMany(m => m).Select(m2 => "'" + m2.empSeq + "'")));
                var emps = from m in treeGroup.SelectedNodes
                           where m.Tag is Emp
                           select m.Tag as Emp;
                var res = ghostInfo.Concat(emps).Distinct().ToList();

                if (res.Count == 0) return;
                Common.ShowRecvPost(Common.GetCheckPost(), ParentForm, res.Select(m =>
                    new MemberInfo()
                    {
                        InfoType = "u",
                        InfoNm = m.EmpName,
                        InfoSeq = m.EmpSeq,
                        PosNm = m.Position,
                    }));
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void itemPost_Click(object sender, EventArgs e)
        {
            SetPost();
        }

        /// <summary>
        /// UseSMS is checked here as well as when the menu opens.
        /// </summary>
        private void itemSMS_Click(object sender, EventArgs e)
        {
            if (MenuLinkInfo.UseSMS == false)
            {
                return;
            }
            Common.MakeThread(new ThreadStart(() =>
            {
                try
                {
                    // GetGhostEmpInfo is called once per selected group, and each result is
                    // reduced to one entry per EmpSeq within that group. The query runs lazily
                    // when String.Join below enumerates it on this thread.
                    var ghost = from u in treeGroup.SelectedNodes
                                where u.Tag is List<Member>
                                from g in
                                    from x in Emp.GetGhostEmpInfo(String.Join(", ", (u.Tag as List<Member>).Select(m => "'" + m.empSeq + "'")))
                                    group x by x.EmpSeq into grp
                                    select grp.FirstOrDefault()
                                select g.EmpSeq;

                    var emp = from u in treeGroup.SelectedNodes
                              where u.Tag is Emp
                              select (u.Tag as Emp).EmpSeq;
                    var res = ghost.Concat(emp);

                    Dictionary<string, string> _headers = new Dictionary<string, string>();
                    Dictionary<string, object> _result = new Dictionary<string, object>();
                    _headers["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    _headers["linkType"] = "S";
                    _headers["lSeq"] = "12";
                    // Group members and directly selected members both contribute EmpSeq to the
                    // same "|||...|" field.
                    _headers["urlPath"] = String.Format("|||{0}|", String.Join(", ", res));
                    if (SetMsgLinkToken(_headers, _result))
                    {
                        if (_result.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult mltResult = _result["msgLinkTokenResult"] as MsgLinkTokenResult;
                            Common.SetLink(String.Format("{0}{1}?linkType=S&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", mltResult.ssoToken, UserInfo.loginInfo.groupSeq), false);
                        }
                        else
                        {
                            Common.WriteErrorLog("itemSMS_Click", GetType().Name, "SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }));
        }

        /// <summary>
        /// Finds every person node with this EmpSeq across all loaded groups, updates its icon to
        /// nState + 2 (state 0 gives index 2) and rebuilds its label to pick up the status message.
        /// Groups that have not been loaded get the state when GetChildNodes builds their nodes.
        /// </summary>
        public void UpdateUserState(string empSeq, int nState)
        {
            foreach (TreeNode item in treeGroup.Nodes.Find(empSeq, true).Where(n => n.Tag is Emp).ToArray())
            {
                item.ImageIndex = nState + 2;
                item.SelectedImageIndex = nState + 2;
                item.Text = GetName(item.Tag as Emp);
            }
        }

        /// <summary>
        /// 사용하는 리소스에 대한 정리를 수행합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, which is created with it; the child controls are
            // disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyGroupControl));
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemPost = new System.Windows.Forms.ToolStripMenuItem();
            this.itemChat = new System.Windows.Forms.ToolStripMenuItem();
            this.itemMail = new System.Windows.Forms.ToolStripMenuItem();
            this.itemSMS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.itemMemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.itemMemMove = new System.Windows.Forms.ToolStripMenuItem();
            this.itemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.itemNewGrp = new System.Windows.Forms.ToolStripMenuItem();
            this.itemChangeGrpNm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.itemPrfView = new System.Windows.Forms.ToolStripMenuItem();
            this.itemMemSort = new System.Windows.Forms.ToolStripMenuItem();
            this.itemPosSort = new System.Windows.Forms.ToolStripMenuItem();
            this.itemDutySort = new System.Windows.Forms.ToolStripMenuItem();
            this.itemNmSort = new System.Windows.Forms.ToolStripMenuItem();
            this.splitL = new System.Windows.Forms.Splitter();
            this.splitR = new System.Windows.Forms.Splitter();
            this.splitT = new System.Windows.Forms.Splitter();
            this.splitB = new System.Windows.Forms.Splitter();
            this.panelB = new System.Windows.Forms.Panel();
            this.panelT = new System.Windows.Forms.Panel();
            this.panelR = new System.Windows.Forms.Panel();
            this.panelL = new System.Windows.Forms.Panel();
            this.elemFind = new System.Windows.Forms.Integration.ElementHost();
            this.treeGroup = new CysaRex.Item.CTreeViewEx();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemPost,
            this.itemChat,
            this.itemMail,
            this.itemSMS,
            this.toolStripMenuItem1,
            this.itemMemCopy,
            this.itemMemMove,
            this.itemDel,
            this.toolStripMenuItem2,
            this.itemNewGrp,
            this.itemChangeGrpNm,
            this.toolStripMenuItem3,
            this.itemPrfView,
            this.itemMemSort});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(180, 264);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // itemPost
            // 
            this.itemPost.Name = "itemPost";
            this.itemPost.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.M)));
            this.itemPost.Size = new System.Drawing.Size(179, 22);
            this.itemPost.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_SendMsg;
            this.itemPost.Click += new System.EventHandler(this.itemPost_Click);
            // 
            // itemChat
            // 
            this.itemChat.Name = "itemChat";
            this.itemChat.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            this.itemChat.Size = new System.Drawing.Size(179, 22);
            this.itemChat.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_Say;
            this.itemChat.Click += new System.EventHandler(this.itemChat_Click);
            // 
            // itemMail
            // 
            this.itemMail.Name = "itemMail";
            this.itemMail.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E)));
            this.itemMail.Size = new System.Drawing.Size(179, 22);
            this.itemMail.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_Mail;
            this.itemMail.Click += new System.EventHandler(this.itemMail_Click);
            // 
            // itemSMS
            // 
            this.itemSMS.Name = "itemSMS";
            this.itemSMS.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.T)));
            this.itemSMS.Size = new System.Drawing.Size(179, 22);
            this.itemSMS.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_SMS;
            this.itemSMS.Click += new System.EventHandler(this.itemSMS_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(176, 6);
            // 
            // itemMemCopy
            // 
            this.itemMemCopy.Name = "itemMemCopy";
            this.itemMemCopy.Size = new System.Drawing.Size(179, 22);
            this.itemMemCopy.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_CopyUser;
            this.itemMemCopy.Visible = false;
            this.itemMemCopy.Click += new System.EventHandler(this.itemMemCopy_Click);
            // 
            // itemMemMove
            // 
            this.itemMemMove.Name = "itemMemMove";
            this.itemMemMove.Size = new System.Drawing.Size(179, 22);
            this.itemMemMove.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_MoveUser;
            this.itemMemMove.Visible = false;
            this.itemMemMove.Click += new System.EventHandler(this.itemMemMove_Click);
            // 
            // itemDel
            // 
            this.itemDel.Name = "itemDel";
            this.itemDel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D)));
            this.itemDel.Size = new System.Drawing.Size(179, 22);
            this.itemDel.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_Delete;
            this.itemDel.Click += new System.EventHandler(this.itemDel_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(176, 6);
            // 
            // itemNewGrp
            // 
            this.itemNewGrp.Name = "itemNewGrp";
            this.itemNewGrp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.N)));
            this.itemNewGrp.Size = new System.Drawing.Size(179, 22);
            this.itemNewGrp.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_NewGroup;
            this.itemNewGrp.Click += new System.EventHandler(this.itemNewGrp_Click);
            // 
            // itemChangeGrpNm
            // 
            this.itemChangeGrpNm.Name = "itemChangeGrpNm";
            this.itemChangeGrpNm.Size = new System.Drawing.Size(179, 22);
            this.itemChangeGrpNm.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_ChangeGroupName;
            this.itemChangeGrpNm.Click += new System.EventHandler(this.itemChangeGrpNm_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(176, 6);
            // 
            // itemPrfView
            // 
            this.itemPrfView.Name = "itemPrfView";
            this.itemPrfView.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P)));
            this.itemPrfView.Size = new System.Drawing.Size(179, 22);
            this.itemPrfView.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_ShowProfile;
            this.itemPrfView.Click += new System.EventHandler(this.itemPrfView_Click);
            // 
            // itemMemSort
            // 
            this.itemMemSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemPosSort,
            this.itemDutySort,
            this.itemNmSort});
            this.itemMemSort.Name = "itemMemSort";
            this.itemMemSort.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.L)));
            this.itemMemSort.ShowShortcutKeys = false;
            this.itemMemSort.Size = new System.Drawing.Size(179, 22);
            this.itemMemSort.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_SortUser;
            // 
            // itemPosSort
            // 
            this.itemPosSort.Checked = true;
            this.itemPosSort.CheckOnClick = true;
            this.itemPosSort.CheckState = System.Windows.Forms.CheckState.Checked;
            this.itemPosSort.Name = "itemPosSort";
            this.itemPosSort.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.G)));
            this.itemPosSort.ShowShortcutKeys = false;
            this.itemPosSort.Size = new System.Drawing.Size(103, 22);
            this.itemPosSort.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_SortByDuty;
            this.itemPosSort.Click += new System.EventHandler(this.itemPosSort_Click);
            // 
            // itemDutySort
            // 
            this.itemDutySort.Name = "itemDutySort";
            this.itemDutySort.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.D)));
            this.itemDutySort.ShowShortcutKeys = false;
            this.itemDutySort.Size = new System.Drawing.Size(103, 22);
            this.itemDutySort.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_SortByDutyOrigin;
            this.itemDutySort.Click += new System.EventHandler(this.itemDutySort_Click);
            // 
            // itemNmSort
            // 
            this.itemNmSort.CheckOnClick = true;
            this.itemNmSort.Name = "itemNmSort";
            this.itemNmSort.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.N)));
            this.itemNmSort.ShowShortcutKeys = false;
            this.itemNmSort.Size = new System.Drawing.Size(103, 22);
            this.itemNmSort.Text = global::CysaRex.Properties.Resources.MyGroupCtrl_MenuItem_SortByName;
            this.itemNmSort.Click += new System.EventHandler(this.itemNmSort_Click);
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitL.Enabled = false;
            this.splitL.Location = new System.Drawing.Point(0, 0);
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 150);
            this.splitL.TabIndex = 6;
            this.splitL.TabStop = false;
            this.splitL.Visible = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(149, 0);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 150);
            this.splitR.TabIndex = 7;
            this.splitR.TabStop = false;
            this.splitR.Visible = false;
            // 
            // splitT
            // 
            this.splitT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new System.Drawing.Point(1, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new System.Drawing.Size(148, 1);
            this.splitT.TabIndex = 8;
            this.splitT.TabStop = false;
            this.splitT.Visible = false;
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new System.Drawing.Point(1, 149);
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(148, 1);
            this.splitB.TabIndex = 9;
            this.splitB.TabStop = false;
            this.splitB.Visible = false;
            // 
            // panelB
            // 
            this.panelB.BackColor = System.Drawing.Color.Transparent;
            this.panelB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelB.Enabled = false;
            this.panelB.Location = new System.Drawing.Point(1, 145);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(148, 4);
            this.panelB.TabIndex = 11;
            // 
            // panelT
            // 
            this.panelT.BackColor = System.Drawing.Color.Transparent;
            this.panelT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelT.Enabled = false;
            this.panelT.Location = new System.Drawing.Point(1, 1);
            this.panelT.Name = "panelT";
            this.panelT.Size = new System.Drawing.Size(148, 4);
            this.panelT.TabIndex = 12;
            // 
            // panelR
            // 
            this.panelR.BackColor = System.Drawing.Color.Transparent;
            this.panelR.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelR.Enabled = false;
            this.panelR.Location = new System.Drawing.Point(141, 5);
            this.panelR.MinimumSize = new System.Drawing.Size(8, 109);
            this.panelR.Name = "panelR";
            this.panelR.Size = new System.Drawing.Size(8, 109);
            this.panelR.TabIndex = 14;
            // 
            // panelL
            // 
            this.panelL.BackColor = System.Drawing.Color.Transparent;
            this.panelL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL.Enabled = false;
            this.panelL.Location = new System.Drawing.Point(1, 5);
            this.panelL.MinimumSize = new System.Drawing.Size(8, 109);
            this.panelL.Name = "panelL";
            this.panelL.Size = new System.Drawing.Size(8, 109);
            this.panelL.TabIndex = 15;
            // 
            // elemFind
            // 
            this.elemFind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.elemFind.Location = new System.Drawing.Point(1, 114);
            this.elemFind.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.elemFind.MinimumSize = new System.Drawing.Size(148, 31);
            this.elemFind.Name = "elemFind";
            this.elemFind.Size = new System.Drawing.Size(148, 31);
            this.elemFind.TabIndex = 17;
            this.elemFind.Text = "elementHost1";
            this.elemFind.Child = null;
            // 
            // treeGroup
            // 
            this.treeGroup.BackColor = System.Drawing.Color.White;
            this.treeGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeGroup.ContextMenuStrip = this.contextMenu;
            this.treeGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeGroup.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeGroup.HideSelection = false;
            this.treeGroup.Location = new System.Drawing.Point(9, 5);
            this.treeGroup.Margin = new System.Windows.Forms.Padding(0);
            this.treeGroup.Name = "treeGroup";
            this.treeGroup.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("treeGroup.SelectedNodes")));
            this.treeGroup.Size = new System.Drawing.Size(132, 109);
            this.treeGroup.TabIndex = 16;
            this.treeGroup.Visible = false;
            // 
            // MyGroupControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.treeGroup);
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.panelR);
            this.Controls.Add(this.panelT);
            this.Controls.Add(this.elemFind);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.splitB);
            this.Controls.Add(this.splitT);
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitL);
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Name = "MyGroupControl";
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Shared by the class's handlers; most catch blocks log here, while SetRefGroupNm and the
        /// request-result checks use Common.WriteErrorLog.
        /// </summary>
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
