/*
 * Recolors the main form's panels from the selected theme name in the application settings, using
 * one of two panel sets chosen by the bSeideMenu flag, and then gives two top panels a translucent
 * black. It also hides the mark list and mark tab when the related option is off, and handles a
 * board timer tick. It disposes the designer components when the form is disposed.
 */
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Main;
using CysaRex.Main.Control;
using CysaRex.Theme;
using DZEncrypt;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Shell;

namespace CysaRex.Main
{
    public partial class MainForm : Form, ITheme
    {
        #region "테마"
        public void ChangeTheme()
        {
            // This branch runs only when settings are loaded and bSeideMenu is true. A theme name
            // that matches no case leaves every panel at its current color, with no error.
            if (SettingInfo.AppSettingInfo != null && bSeideMenu)
            {
                try
                {
                    switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                        case "cust_blue":
                        // Chained assignment gives panel1, panel2 and panelL the same pale tint,
                        // while panel7 gets the darker accent of the same theme.
                        panel1.BackColor = panel2.BackColor = panelL.BackColor = Color.FromArgb(241, 248, 251);
                        panel7.BackColor = ColorTranslator.FromHtml("#0089aa");
                        break;

                        case "cust_red":
                        panel1.BackColor = panel2.BackColor = panelL.BackColor = Color.FromArgb(253, 245, 245);
                        panel7.BackColor = ColorTranslator.FromHtml("#ad0e1b");

                        break;

                        case "blue":
                        panel1.BackColor = panel2.BackColor = panelL.BackColor = Color.FromArgb(240, 245, 249);
                        panel7.BackColor = ColorTranslator.FromHtml("#1374a6");
                        break;

                        case "gray":
                        panel1.BackColor = panel2.BackColor = panelL.BackColor = Color.FromArgb(242, 242, 242);
                        panel7.BackColor = ColorTranslator.FromHtml("#4a545b");
                        break;

                        case "brown":
                        panel1.BackColor = panel2.BackColor = panelL.BackColor = Color.FromArgb(244, 242, 241);
                        panel7.BackColor = ColorTranslator.FromHtml("#785a3f");
                        break;

                        case "green":
                        panel1.BackColor = panel2.BackColor = panelL.BackColor = Color.FromArgb(242, 247, 244);
                        panel7.BackColor = ColorTranslator.FromHtml("#407340");
                        break;

                        case "orange":
                        panel1.BackColor = panel2.BackColor = panelL.BackColor = Color.FromArgb(247, 244, 242);
                        panel7.BackColor = ColorTranslator.FromHtml("#9a5739");
                        break;

                } 
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            //세로형 식
            else if (SettingInfo.AppSettingInfo != null && !bSeideMenu)
            {
                // This branch recolors panelLSide1 and panelLSide2 with a stronger mid tone and
                // gives panelLSide3 and panel7 the same accent as the other branch, so "blue" sets
                // both to #1374a6. If AppSettingInfo is null, neither branch runs and only the top
                // panels below change.
                switch (SettingInfo.AppSettingInfo.SELECT_THEME)
                {
                    case "cust_blue":
                        panelLSide1.BackColor = panelLSide2.BackColor= Color.FromArgb(241, 248, 251);
                        panelLSide3.BackColor = panel7.BackColor = ColorTranslator.FromHtml("#0089aa");
                        break;

                    case "cust_red":
                        panelLSide1.BackColor = panelLSide2.BackColor = Color.FromArgb(253, 245, 245);
                        panelLSide3.BackColor = panel7.BackColor = ColorTranslator.FromHtml("#ad0e1b");
                        break;

                    case "blue":
                        panelLSide1.BackColor = panelLSide2.BackColor = Color.FromArgb(27, 166, 238);
                        panelLSide3.BackColor = panel7.BackColor = ColorTranslator.FromHtml("#1374a6");
                        break;

                    case "gray":
                        panelLSide1.BackColor = panelLSide2.BackColor = Color.FromArgb(106, 121, 131);
                        panelLSide3.BackColor = panel7.BackColor = ColorTranslator.FromHtml("#4a545b");
                        break;

                    case "brown":
                        panelLSide1.BackColor = panelLSide2.BackColor = Color.FromArgb(172, 129, 90);
                        panelLSide3.BackColor = panel7.BackColor = ColorTranslator.FromHtml("#785a3f");
                        break;

                    case "green":
                        panelLSide1.BackColor = panelLSide2.BackColor = Color.FromArgb(91, 165, 92);
                        panelLSide3.BackColor = panel7.BackColor = ColorTranslator.FromHtml("#407340");
                        break;

                    case "orange":
                        panelLSide1.BackColor = panelLSide2.BackColor = Color.FromArgb(221, 125, 82);
                        panelLSide3.BackColor = panel7.BackColor = ColorTranslator.FromHtml("#9a5739");
                        break;

                }
            }
            panel5.BackColor = panelTopLine.BackColor = Color.Transparent;
            // The final color is black with alpha 127 of 255, about half opacity. It is applied to
            // panel5 and panelTopLine after either branch, whatever theme is selected.
            panel5.BackColor = panelTopLine.BackColor = Color.FromArgb(127, Color.Black);
        }


        public void RefreshBoard()
        {
        }

        void BoardTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The index is advanced before SetBoard runs, so SetBoard sees the new value on each
            // tick.
            nBoardIndex++;
            SetBoard();
        }

        void SetBoard()
        {
        }

        #endregion

        #region 추가
        /// <summary>
        /// 설정 값 변경시 처리 위함.
        /// </summary>
        public void CheckOptions()
        {
            // This only hides the mark controls and sets the minimum size to 372 by 400 when
            // UseSayMark is false. Setting the option back to true does not make them visible
            // again here.
            if (!OptionInfo.UseSayMark)
            {
                mainTab.MarkCharRoomList.Visible = false;
                mainTab.tabItemMark.Visible= false;
                this.MinimumSize = new Size(372, 400);
            }
        }

        #endregion

        /// <summary>
        /// Managed components are released only on an explicit dispose, not from a finalizer. The
        /// base form is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
