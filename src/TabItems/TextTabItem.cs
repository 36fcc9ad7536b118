/*
 * Draws a text-only tab whose selection is a toggle rather than part of a shared group. Each
 * ChangeItem call flips the selected look, which is marked by the visible underline, so the caller
 * decides which tabs to flip. ChangeTheme sets the selected colours from the configured theme and
 * reapplies the current look. Hover feedback runs only while the tab is unselected, and TabTitle
 * must be set before the control is created.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using CysaRex.Theme;
using CysaRex.DB;
using CysaRex.Properties;

namespace CysaRex.TabItems
{
    public partial class TextTabItem : UserControl, ITheme
    {
        /// <summary>
        /// Set in OnCreateControl from the label's font; m_downFont is the bold copy used for the
        /// selected look.
        /// </summary>
        private Font m_normalFont = null;
        private Font m_downFont;
        /// <summary>
        /// The same font as m_normalFont, so hovering changes only the text colour.
        /// </summary>
        private Font m_overFont = null;

        private Color m_normalFontColor = Color.Empty;
        private Color m_downFontColor = Color.Empty;
        private Color m_overFontColor = Color.Empty;

        /// <summary>
        /// The designer background (247,247,247) captured in the constructor; the mouse handlers
        /// also use it to test for an unselected tab.
        /// </summary>
        private Color m_noneColor = Color.Empty;
        private Color m_onBodyColor;
        private Color m_onLineColor;

        public string TabTitle { get; set; }

        string m_tabItemCurrentName = string.Empty;

        public TextTabItem()
        {
            InitializeComponent();

            // The label fills the control and would receive the mouse itself, so its enter, leave
            // and press are forwarded to the control's own handlers.
            labelTxt.MouseEnter += new EventHandler(labelTxt_MouseEnter);
            labelTxt.MouseLeave += new EventHandler(labelTxt_MouseLeave);
            labelTxt.MouseDown += new MouseEventHandler(labelTxt_MouseDown);

            // m_normalFontColor is the idle text colour; the selected and hover colours come from
            // ChangeTheme.
            m_noneColor = BackColor;
            m_normalFontColor = Color.FromArgb(126, 126, 126);

            this.Disposed += new EventHandler(TextTabItem_Disposed);
        }

        private void TextTabItem_Disposed(object sender, EventArgs e)
        {
        }

        private void TextTabItem_ChangeItems(string name)
        {
            m_tabItemCurrentName = name;
        }

        /// <summary>
        /// Calling this twice restores the previous look. Calls from another thread are marshalled
        /// onto the owning thread with a blocking Invoke.
        /// </summary>
        public void ChangeItem()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(ChangeItem));
            }
            else
            {
                // selectLine.Visible is the only record of selection, and this branch switches to
                // the opposite state.
                if (!selectLine.Visible)
                {
                    labelTxt.Font = m_downFont;
                    BackColor = m_onBodyColor;

                    labelTxt.ForeColor = m_downFontColor;
                    selectLine.Visible = true;
                }
                else
                {
                    labelTxt.Font = m_normalFont;
                    BackColor = m_noneColor;

                    labelTxt.ForeColor = m_normalFontColor;

                    selectLine.Visible = false;
                }
            }
        }

        /// <summary>
        /// The title and fonts are read here, so a TabTitle set later has no effect; a theme error
        /// is logged and does not stop creation.
        /// </summary>
        protected override void OnCreateControl()
        {
            labelTxt.Text = this.TabTitle;
            m_normalFont = labelTxt.Font;
            m_downFont = new Font(labelTxt.Font, FontStyle.Bold);
            m_overFont = m_normalFont;

            try
            {
                ChangeTheme();
            }
            catch(Exception ex)
            {
                Service.Common.WriteErrorLog("OnCreateControl", GetType().Name, ex);    
            }
            
            base.OnCreateControl();
        }

        private void labelTxt_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        private void labelTxt_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }

        private void labelTxt_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void labelTxt_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        /// <summary>
        /// Hover feedback, and the MouseEnter event itself, happen only for an unselected tab
        /// showing the idle background.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (!selectLine.Visible && BackColor == m_noneColor)
            {
                base.OnMouseEnter(e);

                labelTxt.Font = m_overFont;
                BackColor = m_noneColor;

                labelTxt.ForeColor = m_overFontColor;
            }
        }

        /// <summary>
        /// Mirrors OnMouseEnter and restores the idle font and colour under the same guard.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (!selectLine.Visible && BackColor == m_noneColor)
            {
                base.OnMouseLeave(e);

                labelTxt.Font = m_normalFont;
                BackColor = m_noneColor;

                labelTxt.ForeColor = m_normalFontColor;
            } 
        }

        /// <summary>
        /// An unknown theme name still reaches ChangeTab, which then applies the colours set
        /// earlier; these are empty if no theme was ever matched.
        /// </summary>
        public void ChangeTheme()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    string theme = SettingInfo.AppSettingInfo.SELECT_THEME;

                    switch (theme)
                    {
                        case "cust_red":
                            m_onBodyColor = Color.FromArgb(255, 227, 227);
                            m_onLineColor = Color.FromArgb(197, 16, 16);
                            m_overFontColor = m_downFontColor = Color.FromArgb(197, 16, 16);
                            break;
                        case "cust_blue":
                            m_onBodyColor = Color.FromArgb(214, 241, 254);
                            m_onLineColor = Color.FromArgb(0, 76, 126);
                            m_overFontColor = m_downFontColor = Color.FromArgb(0, 76, 126);
                            break;
                        case "blue":
                            m_onBodyColor = Color.FromArgb(208, 232, 251);
                            m_onLineColor = Color.FromArgb(11, 106, 178);
                            m_overFontColor = m_downFontColor = Color.FromArgb(11, 106, 178);
                            break;
                        case "gray":
                            m_onBodyColor = Color.FromArgb(220, 220, 220);
                            m_onLineColor = Color.FromArgb(76, 76, 76);
                            m_overFontColor = m_downFontColor = Color.FromArgb(76, 76, 76);
                            break;
                        case "brown":
                            m_onBodyColor = Color.FromArgb(239, 226, 216);
                            m_onLineColor = Color.FromArgb(136, 102, 71);
                            m_overFontColor = m_downFontColor = Color.FromArgb(136, 102, 71);
                            break;
                        case "green":
                            m_onBodyColor = Color.FromArgb(222, 240, 223);
                            m_onLineColor = Color.FromArgb(67, 128, 68);
                            m_overFontColor = m_downFontColor = Color.FromArgb(67, 128, 68);
                            break;
                        case "orange":
                            m_onBodyColor = Color.FromArgb(247, 228, 217);
                            m_onLineColor = Color.FromArgb(216, 97, 50);
                            m_overFontColor = m_downFontColor = Color.FromArgb(216, 97, 50);
                            break;
                    }

                    ChangeTab();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Reapplies the look that matches selectLine.Visible without changing it, so a theme
        /// switch keeps the selection. For example, a selected tab under "green" gets the
        /// 222,240,223 background and the 67,128,68 underline.
        /// </summary>
        private void ChangeTab()
        {
            if (selectLine.Visible)
            {
                labelTxt.Font = m_downFont;
                BackColor = m_onBodyColor;
                labelTxt.ForeColor = m_downFontColor;
            }
            else
            {
                labelTxt.Font = m_normalFont;
                BackColor = m_noneColor;
                labelTxt.ForeColor = m_normalFontColor;
            }

            if (BackColor != m_noneColor)
            {
                BackColor = m_onBodyColor;
            }

            selectLine.BackColor = m_onLineColor;
        }
    }
}
