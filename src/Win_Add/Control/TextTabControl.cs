/*
 * Lets the user pick members. Four tabs (user search, org chart, my group and position list) each
 * swap a view into panelView, and picks from any of them are added as MemberInfo entries to
 * addMemCollection. The entries come from the add button, double-clicks, drag-and-drop or the
 * child lists' own add events. The hosted WPF MemberList on the right is bound to that collection,
 * and entries are taken out again with the remove button or the list's own remove event. Every add
 * path assumes addMemCollection was created by SetMemberList, which OnCreateControl runs only when
 * the parent form is an AddForm. OK copies the collection into that form's MemberList and closes
 * it.
 */
using CysaRex.Control.ItemControl;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace CysaRex.Win_Add.Control
{
    public partial class TextTabControl : UserControl
    {
        /// <summary>
        /// Builds the Emp lists for the user-search and position tabs away from the UI thread; it
        /// is started in the constructor and disposed when the control is disposed.
        /// </summary>
        private BackgroundWorker m_bgUeserList;
        /// <summary>
        /// Resolved in OnCreateControl from ParentForm. Its MemberAddType decides whether org
        /// department nodes are expanded into employees (Message) or kept as single node entries.
        /// </summary>
        private AddForm m_parent;

        /// <summary>
        /// Backing collection of the right-hand member list and the result read by the OK button;
        /// it stays null until SetMemberList assigns it.
        /// </summary>
        public AddMemCollection addMemCollection { get; private set; }

        /// <summary>
        /// WPF list placed inside elementAddList; its drag and remove events all edit
        /// addMemCollection.
        /// </summary>
        private MemberList m_memberList;
        /// <summary>
        /// Org and my-group views are fetched from Service.Common; the constructor subscribes to
        /// their events only when they are non-null.
        /// </summary>
        private OrgControl m_org;
        private MyGroupControl m_myGroup;

        private Control_UserList.UserListControl m_userList;
        private Control_UserList.PositionListControl m_posList;
        
        /// <summary>
        /// Tab selected last. TextTabItem_ChangeItems calls ChangeItem on it before calling it on
        /// the new tab, and btnAdd_Click picks its source by this tab's Name.
        /// </summary>
        private TabItems.TextTabItem m_beforeTabItem;

        /// <summary>
        /// The two list controls are created before the worker starts, because bgUeserList_DoWork
        /// writes their EmpCollection.
        /// </summary>
        public TextTabControl()
        {
            InitializeComponent();

            m_userList = new Control_UserList.UserListControl() { Dock = DockStyle.Fill };
            m_posList = new Control_UserList.PositionListControl() { Dock = DockStyle.Fill };

            m_bgUeserList = new BackgroundWorker();
            m_bgUeserList.DoWork += bgUeserList_DoWork;
            if (!m_bgUeserList.IsBusy)
            {
                m_bgUeserList.RunWorkerAsync();
            }

            m_org = Service.Common.GetShallowOrg();
            if(m_org != null)
            {
                m_org.treeUserList.MouseDoubleClick += TreeUserList_MouseDoubleClick;
                m_org.treeOrg.MouseDoubleClick += TreeOrg_MouseDoubleClick;
            }

            m_myGroup = Service.Common.GetShallowMyGrp();
            if (m_myGroup != null)
            {
                m_myGroup.UserTrans += myGroup_UserTrans;
            }
            this.Disposed += TextTabControl_Disposed;

            // Both list controls report picked employees through UserAdd, so their adds also get a
            // user state from AddMemberItems.
            m_userList.UserAddList.UserAdd += UserAdd;
            m_posList.PosAddList.UserAdd += UserAdd;

            m_memberList = new MemberList();
            m_memberList.RemoveAddUser += memberList_RemoveAddUser;
            m_memberList.Drop += MemberList_Drop;
            m_memberList.DragEnter += MemberList_DragEnter;

            elementAddList.Child = m_memberList;
        }

        #region Client Member List

        /// <summary>
        /// Called from Dispose before components are disposed. It detaches the host from this
        /// control and from its WPF child, disposes it and nulls the field, so a second call does
        /// nothing.
        /// </summary>
        private void ClearElement()
        {
            if (elementAddList != null)
            {
                this.Controls.Remove(elementAddList);
                elementAddList.Child = null;
                elementAddList.Dispose();
                elementAddList.Parent = null;
                elementAddList = null;
            }
        }

        /// <summary>
        /// Lets the member list remove an entry on its own; removing it from the bound collection
        /// also removes it from the view.
        /// </summary>
        private void memberList_RemoveAddUser(MemberInfo mem)
        {
            addMemCollection.Remove(mem);
        }

        #endregion

        #region Drag Drop

        /// <summary>
        /// Offers Copy|Scroll only for the "Emp", "EmpList" and "SelectedNodes" formats; any other
        /// format keeps the default effects.
        /// </summary>
        private void MemberList_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Emp") || e.Data.GetDataPresent("EmpList") || e.Data.GetDataPresent("SelectedNodes"))
            {
                e.Effects = System.Windows.DragDropEffects.Copy | System.Windows.DragDropEffects.Scroll;
            }
        }

        /// <summary>
        /// Formats are tried in order: "MultiList", then "Emp", "EmpList", "SelectedNodes", and
        /// only the first present one is used. Entries are added straight to addMemCollection, so
        /// unlike AddMemberItems they carry no UserState lookup.
        /// </summary>
        private void MemberList_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if(e.Data.GetDataPresent("MultiList"))
            {
                if((e.Data.GetData("MultiList") as List<object>) is List<object> objList)
                {
                    // Each inner list of a MultiList is handled by its element type: Emp lists
                    // become user entries, and TreeOrgNodeInfo lists follow the same
                    // Message-or-node choice as a "SelectedNodes" drop.
                    foreach (var list in objList)
                    {
                        if (list is List<Emp> empList)
                        {
                            if (empList != null)
                            {
                                if (empList.Count == 1)
                                {
                                    addMemCollection.Add(SetMemberEmp(empList.FirstOrDefault()));
                                }
                                else
                                {
                                    foreach (var item in empList.Select(i => SetMemberEmp(i)))
                                    {
                                        addMemCollection.Add(item);
                                    }
                                }
                            }
                        }
                        else if (list is List<TreeOrgNodeInfo> list2)
                        {
                            if (list2 != null)
                            {
                                // For Message adds, org nodes are resolved into the employees they
                                // contain; otherwise each node becomes one department/company
                                // entry.
                                if (m_parent.MemberAddType == AddType.Message)
                                {
                                    SetEmpList(list2);
                                }
                                else
                                {
                                    foreach (var item in list2.Select(i => SetMemberNode(i)))
                                    {
                                        addMemCollection.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if(e.Data.GetDataPresent("Emp"))
            {
                if ((e.Data.GetData("Emp") as Emp) is Emp emp)
                {
                    addMemCollection.Add(SetMemberEmp(emp));
                }
            }
            else if(e.Data.GetDataPresent("EmpList"))
            {
                if ((e.Data.GetData("EmpList") as List<Emp>) is List<Emp> empList)
                {
                    foreach (var item in empList.Select(i => SetMemberEmp(i)))
                    {
                        addMemCollection.Add(item);
                    }
                }
            }
            else if (e.Data.GetDataPresent("SelectedNodes"))
            {
                if(m_parent.MemberAddType == AddType.Message)
                {
                    if (e.Data.GetData("SelectedNodes") is List<TreeOrgNodeInfo>)
                    {
                        if((e.Data.GetData("SelectedNodes") as List<TreeOrgNodeInfo>) is List<TreeOrgNodeInfo> nodeList)
                        {
                            SetEmpList(nodeList);
                        }
                    }
                }
                else
                {
                    if (e.Data.GetData("SelectedNodes") is List<TreeOrgNodeInfo>)
                    {
                        if((e.Data.GetData("SelectedNodes") as List<TreeOrgNodeInfo>) is List<TreeOrgNodeInfo> nodeList)
                        {
                            foreach (var item in nodeList.Select(i => SetMemberNode(i)))
                            {
                                addMemCollection.Add(item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 선택된 항목 가져오기
        /// </summary>
        /// <param name="nodeList"></param>
        private void SetEmpList( List<TreeOrgNodeInfo> nodeList )
        {
            // Groups the dropped nodes by Tag into a dictionary keyed "c", "b" and "d", and only
            // keys with a non-empty value are stored. Example: nodes A and B tagged "c" give
            // list["c"] = "'A', 'B'". Department names are not quoted; they are the tree nodes
            // found plus all their descendants. Emp.SelOrgDragChatEmp resolves the dictionary, and
            // the Distinct result is added as user entries.
            Dictionary<string, string> list = new Dictionary<string, string>();

            string cStr = string.Join(", ", nodeList.Where(n => n.Tag == "c")
                                                    .Select(n => $"'{n.Name}'"));
            string bStr = string.Join(", ", nodeList.Where(n => n.Tag == "b")
                                                    .Select(n => $"'{n.Name}'"));

            string dStr = null;

            var dNodes = nodeList.Where(n => n.Tag == "d");
            if (dNodes.Count() > 0)
            {
                List<TreeNode> deptList = new List<TreeNode>();

                List<TreeNode> nList = new List<TreeNode>();
                foreach (var item in dNodes.Select(n => n.Name))
                {
                    // Find with searchAllChildren true matches nodes by their Name key anywhere in
                    // treeOrg, so one name can yield several nodes.
                    var nodes = m_org.treeOrg.Nodes.Find(item, true);
                    nList.AddRange(nodes);
                }

                AddDeptNode(deptList, nList);

                dStr = string.Join(", ", deptList.Select(n => n.Name));
            }

            if (!string.IsNullOrEmpty(cStr))
            {
                list["c"] = cStr;
            }
            if (!string.IsNullOrEmpty(bStr))
            {
                list["b"] = bStr;
            }
            if (!string.IsNullOrEmpty(dStr))
            {
                list["d"] = dStr;
            }
            
            var emps = Emp.SelOrgDragChatEmp(list).Distinct();
            foreach (var item in emps.Select(e => SetMemberEmp(e)))
            {
                addMemCollection.Add(item);
            }
        }

        /// <summary>
        /// Walks the tree one level at a time. It appends the given nodes, then recurses on all
        /// their children, and stops at a level with no children. Example: D1 with children D2 and
        /// D3, where D3 has child D4, gives D1, D2, D3, D4. A node reached twice, such as a
        /// department picked along with its own subdepartment, is listed twice.
        /// </summary>
        private void AddDeptNode( List<TreeNode> deptList, IEnumerable<TreeNode> deptNodes )
        {
            deptList.AddRange(deptNodes);

            var child = deptNodes.SelectMany(n => n.Nodes.OfType<TreeNode>());

            if (child.Count() > 0)
            {
                AddDeptNode(deptList, child);
            }
        }

        #endregion

        #region Double Click

        /// <summary>
        /// Adds the employee directly, without the UserState lookup done by AddMemberItems.
        /// </summary>
        private void myGroup_UserTrans(Emp emp)
        {
            addMemCollection.Add(SetMemberEmp(emp));
        }

        private void UserAdd(IEnumerable<Emp> empList)
        {
            AddMemberItems(empList.Select(m => SetMemberEmp(m)));
        }

        /// <summary>
        /// Every selected node of the user pane is cast to Emp, so its Tag must hold an Emp.
        /// </summary>
        private void TreeUserList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sender is CTreeViewEx tree)
            {
                var empList = tree.SelectedNodes.Select(n => (Emp)n.Tag);
                var members = empList.Select(m => SetMemberEmp(m));
                AddMemberItems(members);
            }
        }

        private void TreeOrg_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // When ORG_SHOW_TYPE is 0, double-clicks on the org tree add nothing.
            if(SettingInfo.AppSettingInfo.ORG_SHOW_TYPE == 0) return;

            // Acts only on a left double-click whose focused node is an employee; it then adds
            // every selected Emp node, skipping department nodes.
            if(e.Button == MouseButtons.Left && m_org.treeOrg.SelectedNode?.Tag is Emp)
            {
                var emps = m_org.treeOrg.SelectedNodes
                                        .Where(n => n.Tag is Emp)
                                        .Select(n => SetMemberEmp(n.Tag as Emp));
                AddMemberItems(emps);
            }
        }

        #endregion

        #region UserList

        private void bgUeserList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           
        }

        /// <summary>
        /// Sets the language code, then copies each org employee into a new Emp whose UserState
        /// comes from one copied state dictionary, sorted by OrderText. The sort is deferred, so
        /// each ObservableCollection below re-sorts the same materialized Emp objects. Both tabs
        /// therefore share instances but not collections.
        /// </summary>
        private void bgUeserList_DoWork(object sender, DoWorkEventArgs e)
        {
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);

            var orgUserList = UserInfo.OrgEmpList;

            var copiedDic = UserInfo.CopiedUserStateList();

            var userList = orgUserList.Select(u => new Emp {
                Addr = u.Addr,
                Birth = u.Birth,
                CompName = u.CompName,
                DeptName = u.DeptName,
                DeptSeq = u.DeptSeq,
                DetailAddr = u.DetailAddr,
                Duty = u.Duty,
                DutyOrder = u.DutyOrder,
                EmailAddr = u.EmailAddr,
                EmpName = u.EmpName,
                EmpSeq = u.EmpSeq,
                FaxNum = u.FaxNum,
                LoginId = u.LoginId,
                MainWork = u.MainWork,
                MobileTelNum = u.MobileTelNum,
                PathName = u.PathName,
                PicFileId = u.PicFileId,
                Position = u.Position,
                PositionOrder = u.PositionOrder,
                PrfImg = u.PrfImg,
                RecvList = u.RecvList,
                TelNum = u.TelNum,
                UserState = UserInfo.GetClientStateFromCopiedData(ref copiedDic, u.EmpSeq),
                OrderText = u.OrderText
            })
                .ToList()
                .OrderBy(emp => emp.OrderText);                        

            m_userList.EmpCollection = new System.Collections.ObjectModel.ObservableCollection<Emp>(userList);
            m_posList.EmpCollection = new System.Collections.ObjectModel.ObservableCollection<Emp>(userList);
        }

        #endregion
        
        /// <summary>
        /// Releases the worker once the control is disposed.
        /// </summary>
        private void TextTabControl_Disposed(object sender, EventArgs e)
        {
            m_bgUeserList.Dispose();
        }

        /// <summary>
        /// Re-invokes itself on the UI thread when needed. Picking the current tab again calls
        /// ChangeItem twice on the same item. The static AddForm.selectedTabIndex records the tab
        /// as 0 to 3 in the order user search, org, my group, position.
        /// </summary>
        private void TextTabItem_ChangeItems( TabItems.TextTabItem tabItem )
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => TextTabItem_ChangeItems(tabItem)));
                return;
            }

            if (m_beforeTabItem != null)
            {
                m_beforeTabItem.ChangeItem();
            }

            tabItem.ChangeItem();

            m_beforeTabItem = tabItem;

            switch (tabItem.Name)
            {
                case "tabUserFind":
                    AddForm.selectedTabIndex = 0;
                    SetPanelView(m_userList);
                    // Focuses the search box so typing starts a search right after switching to
                    // this tab.
                    m_userList.textBox.Select();
                    m_userList.textBox.Focus();
                    break;
                case "tabOrg":
                    AddForm.selectedTabIndex = 1;
                    SetPanelView(m_org);
                    // Scrolls the tree to the previously selected node, if any.
                    if(m_org.treeOrg.SelectedNode != null)
                        m_org.treeOrg.SelectedNode.EnsureVisible();
                    break;
                case "tabMyGroup":
                    AddForm.selectedTabIndex = 2;
                    SetPanelView(m_myGroup);
                    break;
                case "tabLevel":
                    AddForm.selectedTabIndex = 3;
                    SetPanelView(m_posList);
                    break;
            }
        }

        /// <summary>
        /// panelView keeps at most one view. The new control is appended, and when that makes two,
        /// the older one at index 0 is removed.
        /// </summary>
        private void SetPanelView(UserControl control)
        {
            panelView.Controls.Add(control);
            if(panelView.Controls.Count == 2)
            {
                panelView.Controls.Remove(panelView.Controls[0]);
            }
        }

        /// <summary>
        /// The parent is resolved here rather than in the constructor, because ParentForm is only
        /// known once the control sits in a form. The user-search tab is always opened first.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            m_parent = this.ParentForm as AddForm;
            if(m_parent != null)
            {
                SetMemberList();
            }

            TextTabItem_ChangeItems(tabUserFind);
        }

        private void SetMemberList()
        {
            // An existing member list for a Post add is wrapped on a thread-pool thread, and the
            // list view is bound on the UI thread via Invoke. Until then addMemCollection is still
            // null.
            if(m_parent.MemberAddType == AddType.Post && m_parent.MemberList != null && m_parent.MemberList.Count > 0)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(o => {
                    addMemCollection = new AddMemCollection(m_parent.MemberList);
                    this.Invoke(new Action(() => {
                        m_memberList.ItemsSource = addMemCollection;
                    }));
                });
            }
            else
            {
                // Starts an empty collection; the flag passed tells the collection whether this is
                // a Post add.
                addMemCollection = new AddMemCollection(m_parent.MemberAddType == AddType.Post);
                m_memberList.ItemsSource = addMemCollection;
            }
        }

        /// <summary>
        /// Acts only when the direct Parent is an AddForm. It copies the entries to a plain list,
        /// sets DialogResult to OK, then closes the form.
        /// </summary>
        private void btnOk_OnBtnClick(object sender, EventArgs e)
        {
            if (this.Parent is AddForm addForm)
            {
                addForm.MemberList = addMemCollection.ToList();
                addForm.DialogResult = DialogResult.OK;

                addForm.Close();
            }
        }

        private void btnCancel_OnBtnClick(object sender, EventArgs e)
        {
            if (this.Parent is AddForm addForm)
            {
                addForm.DialogResult = DialogResult.Cancel;
                addForm.Close();
            }
        }

        /// <summary>
        /// Adds whatever is selected in the current tab's view. On the org tab, a selection in the
        /// user pane takes precedence over the department tree.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            switch (m_beforeTabItem.Name)
            {
                case "tabUserFind":
                    AddMemberItems(m_userList.GetSelectItems().Select(m => SetMemberEmp(m)));
                    break;
                case "tabOrg":
                    if (m_org.treeUserList.SelectedNodes.Count > 0)
                    {
                        var emps = m_org.treeUserList.SelectedNodes.Select(n => (Emp)n.Tag);
                        AddMemberItems(emps.Select(m => SetMemberEmp(m)));
                    }
                    else
                    {
                        if(m_parent.MemberAddType == AddType.Message)
                        {
                            // For Message adds, employee nodes are added one by one. Department
                            // nodes are expanded through Emp.AddDeptEmp using the node's string
                            // Tag and Name, with duplicates removed per node.
                            foreach (var item in m_org.treeOrg.SelectedNodes)
                            {
                                if (item.Tag is Emp emp)
                                {
                                    AddMemberItems(new List<MemberInfo> { SetMemberEmp(emp) });
                                }
                                else
                                {
                                    AddMemberItems(Emp.AddDeptEmp(item.Tag as string, item.Name).Distinct().Select(m => SetMemberEmp(m)));
                                }
                            }
                        }
                        else
                        {
                            // Otherwise employee nodes become user entries. String-tagged nodes
                            // become node entries, where StateImageKey is the display name, Name
                            // the sequence and Tag the type.
                            var emps1 = m_org.treeOrg.SelectedNodes.Where(n => n.Tag is Emp);
                            if(emps1.Count() > 0)
                            {
                                AddMemberItems(emps1.Select(u => SetMemberEmp(u.Tag as Emp)));
                            }

                            var emps2 = m_org.treeOrg.SelectedNodes.Where(n => n.Tag is string);
                            if(emps2.Count() > 0)
                            {
                                AddMemberItems(emps2.Select(d => SetMemberNode(new TreeOrgNodeInfo
                                {
                                    Name = d.Name,
                                    StateImageKey = d.StateImageKey,
                                    Tag = d.Tag as string
                                })));
                            }
                        }
                    }
                    break;
                case "tabMyGroup":
                    AddSelectMyGrpItems();
                    break;
                case "tabLevel":
                    AddMemberItems(m_posList.GetSelectItems().Select(m => SetMemberEmp(m)));
                    break;
            }
        }

        /// <summary>
        /// Every employee maps to type "u", with its name, sequence and position.
        /// </summary>
        private MemberInfo SetMemberEmp( Emp emp )
        {
            return new MemberInfo
            {
                InfoType = "u",
                InfoNm = emp.EmpName,
                InfoSeq = emp.EmpSeq,
                PosNm = emp.Position
            };
        }

        /// <summary>
        /// Node entries take InfoType from Tag, InfoNm from StateImageKey and InfoSeq from Name;
        /// PosNm is left unset.
        /// </summary>
        private MemberInfo SetMemberNode( TreeOrgNodeInfo node )
        {
            return new MemberInfo
            {
                InfoType = node.Tag,
                InfoNm = node.StateImageKey,
                InfoSeq = node.Name
            };
        }

        /// <summary>
        /// Employee nodes add their Emp directly. Group nodes tagged with member lists contribute
        /// their distinct empSeq values, joined as "'1', '2'" and resolved through
        /// Emp.EmpSearchInfo against OrgData.RecvList. Both sets are then added together.
        /// </summary>
        private void AddSelectMyGrpItems()
        {
            var emps = m_myGroup.treeGroup.SelectedNodes.Where(m => m.Tag is Emp).Select(u => u.Tag as Emp);
            var members = emps.Select(m => SetMemberEmp(m));

            var empSeqs = m_myGroup.treeGroup.SelectedNodes.Where(m => m.Tag is List<Service.ResponseService.Member>)
                                                              .SelectMany(m => m.Tag as List<Service.ResponseService.Member>)
                                                              .Select(m2 => m2.empSeq).Distinct();
            if (empSeqs.Count() > 0)
            {
                string infoSeq = string.Join(", ", empSeqs.Select(r => "'" + r + "'"));

                var delEmps = Emp.EmpSearchInfo(OrgData.RecvList, infoSeq);
                var delemps = delEmps.Select(m => SetMemberEmp(m));

                AddMemberItems(members.Concat(delemps));
            }
            else
            {
                AddMemberItems(members);
            }
        }

        /// <summary>
        /// Copies each entry and fills UserState from the entry's InfoSeq. Because the input is
        /// enumerated here, any Select feeding it runs during this loop.
        /// </summary>
        private void AddMemberItems( IEnumerable<MemberInfo> list )
        {
            foreach (var emp in list.Select(m => new MemberInfo
            {
                InfoNm = m.InfoNm,
                InfoSeq = m.InfoSeq,
                InfoType = m.InfoType,
                PosNm = m.PosNm,
                UserState = UserInfo.GetUserState(m.InfoSeq)
            }))
            {
                addMemCollection.Add(emp);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if(m_memberList.SelectedItems.Count > 0)
            {
                // Takes a snapshot first, because removing from the bound collection also changes
                // SelectedItems during the loop.
                foreach (var item in m_memberList.SelectedItems.OfType<MemberInfo>().ToArray())
                {
                    addMemCollection.Remove(item);
                }
            }
        }

        /// <summary>
        /// All four tab items are wired to this handler, so a mouse press on any of them switches
        /// tabs.
        /// </summary>
        private void tabItem_MouseDown(object sender, MouseEventArgs e)
        {
            if(sender is TabItems.TextTabItem tabItem)
            {
                TextTabItem_ChangeItems(tabItem);
            }
        }
    }
}
