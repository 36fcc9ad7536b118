/*
 * Adds owner-drawn multi-selection to a WinForms tree view, keeping the selected nodes in
 * m_nodeList. Mouse down records whether the right button was used and toggles SelectedNode.
 * Before a selection changes, a plain or Shift selection resets the listed nodes' colours and
 * empties the list, unless the click was a right-click. After it changes, Ctrl toggles the node in
 * the list, Shift adds the visible range from the anchor m_prevNode, and no modifier adds the
 * node. Drawing highlights every listed node, shows m_CurrentNode in bold on a dark fill, and
 * relies on native double buffering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using NLog;

namespace CysaRex.Item
{
    public class CTreeViewEx : TreeView
    {
        /// <summary>
        /// m_prevNode is the anchor for Shift ranges and is updated only by Ctrl or unmodified
        /// selections. m_CurrentNode is the node drawn bold.
        /// </summary>
        private List<TreeNode> m_nodeList;
        private TreeNode m_prevNode;
        private TreeNode m_CurrentNode;
        private bool m_bClick_MouseR;

        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        /// <summary>
        /// Common-control tree messages are offsets from the 0x1100 base.
        /// </summary>
        const int TVM_SETEXTENDEDSTYLE = 0x1100 + 44;
        const int TVM_GETEXTENDEDSTYLE = 0x1100 + 45;
        const int TVS_EX_DOUBLEBUFFER = 0x0004;

        private ILogger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The setter clears the old list before taking the caller's list. From then on, the
        /// control's own Clear and Add calls change that caller's list directly.
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get { return m_nodeList; }
            set
            {
                m_nodeList.Clear();
                m_nodeList = value;
            }
        }

        public CTreeViewEx()
        {
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.m_nodeList = new List<TreeNode>();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // wParam is the mask and lParam the value, so only the double-buffer bit is set.
            SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
            base.OnHandleCreated(e);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds one window style bit to the native tree's creation parameters.
                cp.Style |= 0x8000;
                return cp;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeNode mouseNode = this.GetNodeAt(e.X, e.Y);

            // The flag stays set until the next mouse down, and both selection handlers read it.
            m_bClick_MouseR = (e.Button == MouseButtons.Right);

            // A single left click on the node that is already selected deselects it. Any other
            // click selects the node under the pointer, which is null over empty space.
            if (SelectedNode == mouseNode && e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                SelectedNode = null;
            }
            else
            {
                SelectedNode = mouseNode;
            }

            base.OnMouseDown(e);
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            try
            {
                var md = ModifierKeys;
                // The comparisons are exact, so Ctrl+Shift counts as neither and leaves the list
                // untouched.
                bool multiSelection = (ModifierKeys == Keys.Shift);
                bool singleSelection = (ModifierKeys == Keys.None);
                //check right-click on selection
                if (m_bClick_MouseR && m_nodeList.Contains(e.Node))
                {
                    return;
                }
                else if (m_bClick_MouseR && multiSelection)
                {
                    return;
                }
                // Shift also empties the list, because OnAfterSelect rebuilds the whole range from
                // the anchor.
                if (multiSelection || singleSelection)
                {
                    foreach (TreeNode node in m_nodeList)
                    {
                        node.BackColor = System.Drawing.Color.White;
                        node.ForeColor = System.Drawing.Color.Black;
                    }
                    m_nodeList.Clear();
                }
                base.OnBeforeSelect(e);
            }
            catch (Exception ex)
            {
                // A failure empties the selection, and the base handler is not called.
                m_nodeList.Clear();
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            try
            {

                // Ctrl adds or removes the node. A right-click with Ctrl or Shift changes no
                // membership.
                bool bExpand = ModifierKeys == Keys.Control;
                bool bCheck = ModifierKeys == Keys.Shift;
                bool bSelect = ModifierKeys == Keys.None;

                //check right-click on selection
                if (m_bClick_MouseR && m_nodeList.Contains(e.Node))
                {
                    return;
                }

                if (bExpand && !m_bClick_MouseR)
                {
                    if (m_nodeList.Contains(e.Node))
                    {
                        m_nodeList.Remove(e.Node);
                    }
                    else
                    {
                        m_nodeList.Add(e.Node);
                    }
                }
                else if (bCheck && !m_bClick_MouseR)
                {
                    // The range search walks visible nodes forward from the anchor and, if the
                    // target is not found, walks backward. With visible A, B, C, D and anchor B,
                    // Shift-clicking D gives B, C, D, and Shift-clicking A gives B, A. The anchor
                    // does not move, so repeated Shift-clicks extend from the same node.
                    if (m_prevNode != e.Node)
                    {
                        //Add Child Nodes
                        Queue<TreeNode> childQueue = new Queue<TreeNode>();
                        bool isParent = false;
                        TreeNode pNode = m_prevNode;
                        TreeNode cNode = m_prevNode.NextVisibleNode;
                        while (cNode != null)
                        {
                            childQueue.Enqueue(cNode);
                            if (cNode == e.Node)
                            {
                                isParent = true;
                                break;
                            }
                            cNode = cNode.NextVisibleNode;
                        }
                        if (isParent)
                        {
                            m_nodeList.Add(pNode);
                            m_nodeList.AddRange(childQueue);
                        }
                        else
                        {
                            childQueue.Clear();
                            cNode = m_prevNode.PrevVisibleNode;
                            while (cNode != null)
                            {
                                childQueue.Enqueue(cNode);
                                if (cNode == e.Node)
                                {
                                    isParent = true;
                                    break;
                                }
                                cNode = cNode.PrevVisibleNode;
                            }
                            if (isParent)
                            {
                                m_nodeList.Add(pNode);
                                m_nodeList.AddRange(childQueue);
                            }
                        }
                        childQueue.Clear();
                    }
                    else
                    {
                        // Shift-clicking the anchor itself selects only that node.
                        m_nodeList.Add(e.Node);                        
                    }
                }
                else if (bSelect && !m_nodeList.Contains(e.Node))
                {
                    m_nodeList.Add(e.Node);
                }

                // Only Ctrl or unmodified selections move the Shift anchor.
                if (bExpand || bSelect)
                {
                    SelectedNode = m_prevNode = e.Node;
                }

                // A right-click with Ctrl or Shift keeps the bold current node where it was.
                if (!(bExpand && m_bClick_MouseR) && !(bCheck && m_bClick_MouseR))
                {
                    m_CurrentNode = e.Node;
                }

                // A full repaint is needed because highlights on other nodes may have changed, not
                // just on e.Node.
                this.Refresh();

                base.OnAfterSelect(e);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            try
            {
                // Nodes scrolled out of view or inside collapsed parents are not painted.
                if (!e.Node.IsVisible)
                {
                    return;
                }
                System.Drawing.Color selectedColor = System.Drawing.Color.FromArgb(76, 83, 89);
                System.Drawing.Color checkColor = System.Drawing.ColorTranslator.FromHtml("#cfcfd0");
                System.Drawing.Color defaultColor = System.Drawing.Color.White;
                using (Font boldFont = new Font("굴림", this.Font.Size, FontStyle.Bold))
                {
                    using (Font defaultFont = new Font("굴림", this.Font.Size, FontStyle.Regular))
                    {
                        if (m_nodeList.Contains(e.Node))
                        {
                            // The highlight width is the measured text width plus twice the font's
                            // point size. For example, 40 px of text at 9 pt gives 58 px. The
                            // current node is measured in bold.
                            var textSize = e.Graphics.MeasureString(e.Node.Text, m_CurrentNode == e.Node ? boldFont : defaultFont);
                            Rectangle r = new Rectangle(e.Bounds.Left, e.Bounds.Top, (int)textSize.Width + (m_CurrentNode == e.Node ? (int)boldFont.SizeInPoints : (int)defaultFont.SizeInPoints) * 2, e.Bounds.Height);
                            e.Graphics.FillRectangle(new System.Drawing.SolidBrush(m_CurrentNode == e.Node ? selectedColor : checkColor), r);
                            ControlPaint.DrawBorder(e.Graphics, r, m_CurrentNode == e.Node ? selectedColor : checkColor, ButtonBorderStyle.None);
                            TextRenderer.DrawText(e.Graphics, e.Node.Text, m_CurrentNode == e.Node ? boldFont : defaultFont,
                                new Point(e.Bounds.Left, e.Bounds.Top + 4), m_CurrentNode == e.Node ? System.Drawing.Color.White : System.Drawing.Color.Black, TextFormatFlags.NoPrefix);
                        }
                        else
                        {
                            // Unselected nodes are filled white over their bounds and drawn in
                            // regular black text.
                            Rectangle r = new Rectangle(e.Bounds.Left, e.Bounds.Top, ClientSize.Width - e.Bounds.Left, e.Bounds.Height);
                            e.Graphics.FillRectangle(new System.Drawing.SolidBrush(defaultColor), e.Bounds);
                            ControlPaint.DrawBorder(e.Graphics, r, defaultColor, ButtonBorderStyle.None);
                            TextRenderer.DrawText(e.Graphics, e.Node.Text, defaultFont, new Point(e.Bounds.Left, e.Bounds.Top + 4), System.Drawing.Color.Black, TextFormatFlags.NoPrefix);
                        }
                    }
                }
                // The base call raises the DrawNode event after this custom painting.
                base.OnDrawNode(e);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                // Unlike the selection handlers, a drawing failure is logged and then rethrown.
                throw;
            }
        }
    }
}
