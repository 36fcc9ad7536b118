/*
 * WinForms tree whose multi-selection is kept by hand in m_nodeList and shown by painting node
 * colors, as the native control selects one node at a time. For a click, OnBeforeSelect runs
 * first: it cancels a Ctrl-click on an already listed node and records the anchor for Shift.
 * OnAfterSelect then updates the list: a plain click replaces it with the clicked node, Ctrl
 * toggles that node, and Shift adds the run of siblings between the anchor and the clicked node.
 * Removals reset every listed node to white before the list changes and then repaint the ones
 * still listed, so a dropped node ends up white.
 */
using CysaRex.Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CysaRex.Item
{
    public class TreeView : System.Windows.Forms.TreeView
    {
        /// <summary>
        /// Selected nodes in the order added; SelectedNode holds only the one the native control
        /// last selected.
        /// </summary>
        protected List<TreeNode> m_nodeList;
        /// <summary>
        /// Anchor for Shift ranges: set on every selection made without Shift, and moved to the
        /// clicked node after each Shift range, so the next Shift-click starts from there.
        /// </summary>
        protected TreeNode m_firstNode;
        protected TreeNode m_lastNode;
        protected TreeNode m_prevNode;
        protected TreeNode m_CurrentNode;
        /// <summary>
        /// Setting unpaints the old selection, stores the given list itself rather than a copy, and
        /// paints the new one; the getter hands out the live list.
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get
            {
                return m_nodeList;
            }
            set
            {
                RemovePaintFromNode();
                m_nodeList = value;

                PaintSelectNodes();
            }
        }

        /// <summary>
        /// Win32 tree-view messages and the native double-buffering extended style.
        /// </summary>
        private const int TVM_SETEXTENDEDSTYLE = 0x1100 + 44;
        private const int TVM_GETEXTENDEDSTYLE = 0x1100 + 45;
        private const int TVS_EX_DOUBLEBUFFER = 0x0004;
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        public TreeView()
        {
            m_nodeList = new List<TreeNode>();
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            // wParam is the mask and lParam the value, so only the double-buffer bit changes. It
            // is sent on every handle creation, because a recreated handle starts without extended
            // styles.
            SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
            base.OnHandleCreated(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TreeNode node = GetNodeAt(e.X, e.Y);
            // Exact comparison: Ctrl together with Shift or Alt does not count as Ctrl here, and
            // the same holds everywhere in this class.
            bool bCtrl = ModifierKeys == Keys.Control;

            // A Ctrl-click on a listed node clears the native selection instead of selecting the
            // node again.
            if (m_nodeList.Contains(node) && bCtrl)
            {
                SelectedNode = null;
            }
            else
            {
                SelectedNode = node;
            }
        }
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            try
            {
                base.OnAfterSelect(e);
                // Ctrl plus Shift matches neither test and falls to the plain branch, replacing
                // the whole selection.
                bool bCtrl = ModifierKeys == Keys.Control;
                bool bShift = ModifierKeys == Keys.Shift;

                if (bCtrl)
                {
                    if (!m_nodeList.Contains((e.Node)))
                    {
                        m_nodeList.Add(e.Node);
                    }
                    else
                    {
                        // Unpaint everything before removing, so the removed node is reset too;
                        // PaintSelectNodes below then repaints only what remains.
                        RemovePaintFromNode();
                        m_nodeList.Remove(e.Node);
                    }

                    PaintSelectNodes();
                }
                else if (bShift)
                {
                    Queue<TreeNode> selectQueue = new Queue<TreeNode>();
                    TreeNode useNode1 = m_firstNode;
                    TreeNode useNode2 = e.Node;

                    // Ranges are built only when the anchor and the clicked node share a parent.
                    if (CheckParent(m_firstNode, e.Node))
                    {
                        if ((useNode1.Parent == null && useNode2.Parent == null)
                            || (useNode1.Parent != null && useNode1.Parent.Nodes.Contains(useNode2)))
                        {
                            int index1 = useNode1.Index;
                            int index2 = useNode2.Index;

                            // Orders the ends by Index so the walk always goes forward. Example:
                            // an anchor at index 5 and a click at index 2 swap, and the walk
                            // visits 2, 3, 4, 5, queuing those not already listed.
                            if (index2 < index1)
                            {

                                TreeNode node = useNode1;
                                useNode1 = useNode2;
                                useNode2 = node;

                                index1 = useNode1.Index;
                                index2 = useNode2.Index;
                            }
                            TreeNode tn = useNode1;
                            for (; index1 <= index2; index1++)
                            {
                                if (!m_nodeList.Contains(tn))
                                {
                                    selectQueue.Enqueue(tn);
                                }
                                tn = tn.NextNode;
                            }
                        }
                        else
                        {
                            if (!m_nodeList.Contains(useNode1))
                            {
                                selectQueue.Enqueue(useNode1);
                            }

                            if (!m_nodeList.Contains(useNode2))
                            {
                                selectQueue.Enqueue(useNode2);
                            }
                        }
                    }
                    else //다른 부모의 밑에 있는 형제임
                    {
                        if (CheckParent(useNode2, useNode1))
                        {
                            TreeNode node = useNode1;
                            useNode1 = useNode2;
                            useNode2 = node;
                        }
                    }

                    // A Shift range is added to the existing selection; nothing listed before is
                    // dropped.
                    m_nodeList.AddRange(selectQueue);
                    PaintSelectNodes();
                    m_firstNode = e.Node; //이전 선택 노드로 저장
                }
                else
                {
                    // A plain click drops the old selection: colors are reset and the list
                    // cleared, then only the clicked node is painted and listed.
                    if (m_nodeList != null && m_nodeList.Count > 0)
                    {
                        RemovePaintFromNode();
                        m_nodeList.Clear();
                    }

                    e.Node.BackColor = Color.FromArgb(183, 212, 232);
                    e.Node.ForeColor = Color.Black;

                    m_nodeList.Add(e.Node);
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog(nameof(OnAfterSelect), GetType().Name, ex);
            }
        }
        /// <summary>
        /// Runs before the native selection changes; cancelling here keeps the control's current
        /// node.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            try
            {
                base.OnBeforeSelect(e);
                bool bCtrl = ModifierKeys == Keys.Control;
                bool bShift = ModifierKeys == Keys.Shift;

                // Deselects the node and cancels the native selection, so OnAfterSelect does not
                // run for this click and cannot add the node back.
                if (bCtrl && m_nodeList.Contains(e.Node))
                {
                    e.Cancel = true;
                    RemovePaintFromNode();
                    m_nodeList.Remove(e.Node);
                    PaintSelectNodes();
                    return;
                }

                m_lastNode = e.Node;
                // Shift leaves the anchor in place, so the range starts from the last selection
                // made without Shift.
                if (!bShift)
                    m_firstNode = e.Node;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog(nameof(OnBeforeSelect), GetType().Name, ex);
            }
        }

        /// <summary>
        /// True when both nodes have the same Parent reference, so two root nodes, whose parents
        /// are both null, count as siblings.
        /// </summary>
        protected bool CheckParent(TreeNode node1, TreeNode node2)
        {
            if (node1.Parent != node2.Parent)
                return false;

            return true;
        }

        protected void PaintSelectNodes()
        {
            try
            {
                foreach (TreeNode node in m_nodeList)
                {
                    node.BackColor = Color.FromArgb(183, 212, 232);
                    node.ForeColor = Color.Black;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog(nameof(PaintSelectNodes), GetType().Name, ex);
            }
        }
        /// <summary>
        /// Resets listed nodes to a white background with black text without changing the list.
        /// Does nothing when the list is empty or when its first node is no longer in a tree, which
        /// a null TreeView shows.
        /// </summary>
        protected void RemovePaintFromNode()
        {
            if (m_nodeList.Count == 0)
                return;

            if (m_nodeList[0].TreeView != null)
            {
                foreach (TreeNode node in m_nodeList)
                {
                    node.BackColor = Color.White;
                    node.ForeColor = Color.Black;
                }
            }
        }
    }
}
