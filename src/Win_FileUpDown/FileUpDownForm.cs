/*
 * Borderless WinForms dialog that hosts the WPF FileUpDownControl in an ElementHost and gives it a
 * themed, draggable title bar. Each constructor builds the control for download or upload and
 * raises CloseEvt once the form has closed. The control starts its work on Shown and closes this
 * form when it is done. Window messages are handled so the title panel acts as a caption and
 * Alt+F4 is ignored, and the hosted control is detached and disposed together with the form.
 * UploadFileId and UploadErrorCode carry upload results back to the caller.
 */
using CysaRex.Info;
using CysaRex.Service;
using CysaRex.Service.Http;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;
using CysaRex.Win_FileUpDown.Control;
using CysaRex.Theme;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;

namespace CysaRex.Win_FileUpDown
{
    public class FileUpDownForm : System.Windows.Forms.Form, ITheme
    {
        private FileUpDownControl m_filControl;
        private FileUpDownInfo m_fileUpDnInfo;
        /// <summary>
        /// Win32 bits OR-ed into CreateParams: the minimize-box window style and the class style
        /// that enables double-click messages.
        /// </summary>
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int CS_DBLCLKS = 0x8;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Splitter splitT;
        private System.Windows.Forms.Splitter splitB;
        private System.Windows.Forms.Splitter splitR;
        private System.Windows.Forms.Splitter splitL;
        private CysaRex.Item.CThemePanel panelTitle;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Integration.ElementHost element;

        /// <summary>
        /// Raised with no arguments from the FormClosed handler added by either constructor.
        /// </summary>
        public event FileUpDownClosedEvt CloseEvt;

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                // Added even though MinimizeBox is false and the form has no border, so the window
                // still carries the minimize style bit.
                cp.Style |= WS_MINIMIZEBOX;
                cp.ClassStyle |= CS_DBLCLKS;
                return cp;
            }
        }

        /// <summary>
        /// Set by the hosted control to the server file id after a successful upload.
        /// </summary>
        public string UploadFileId { get; set; }
        /// <summary>
        /// Set by the hosted control to the service result code when an upload fails with a
        /// DefaultServiceException.
        /// </summary>
        public string UploadErrorCode { get; set; }

        /// <summary>
        /// 게시물 파일 다운로드 생성자
        /// </summary>
        public FileUpDownForm(IEnumerable<FileInfo> fileList, FileUpDownInfo info, string path, string pathSeq = "810")
        {
            // InitializeComponent must run first, because it creates element, which receives the
            // new control below.
            this.InitializeComponent();
            this.m_fileUpDnInfo = info;
            // pathSeq defaults to 810, the same value the upload request hard-codes.
            this.m_filControl = new FileUpDownControl(this, fileList, info, path, pathSeq);
            this.element.Child = this.m_filControl;

            // The null check skips the call when nobody has subscribed to CloseEvt.
            this.FormClosed += (System.Windows.Forms.FormClosedEventHandler)((s, e) => {
                if (this.CloseEvt != null)
                {
                    this.CloseEvt();
                }
            });
        }

        /// <summary>
        /// 게시물 파일 업로드 생성자
        /// </summary>
        public FileUpDownForm(IEnumerable<Win_PostWrite.Control.AddFileInfo> fileList, FileUpDownInfo info, string fileId = "")
        {
            this.InitializeComponent();
            this.m_fileUpDnInfo = info;
            this.m_filControl = new FileUpDownControl(this, fileList, info, fileId);
            this.element.Child = this.m_filControl;

            this.FormClosed += (System.Windows.Forms.FormClosedEventHandler)((s, e) => {
                if (this.CloseEvt != null)
                {
                    this.CloseEvt();
                }
            });
        }

        /// <summary>
        /// Removes the host from Controls, detaches the WPF child, disposes the host and nulls the
        /// field. Thanks to the null check, a second call does nothing.
        /// </summary>
        private void ClearElement()
        {
            if (this.element != null)
            {
                this.Controls.Remove(element);
                this.element.Child = null;
                this.element.Dispose();
                this.element.Parent = null;
                this.element = null;
            }
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Returning true marks Alt+F4 as handled, so the key cannot close the form. Closing
            // happens from the control once the transfer ends.
            if (keyData == (System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            
            // The title follows the mode: UploadPost shows the transferring text, and every other
            // mode shows the receiving text set in InitializeComponent.
            if (this.m_fileUpDnInfo == FileUpDownInfo.UploadPost)
                this.labelTitle.Text = Properties.Resources.FileUpDownForm_TransferringData;
            else
                this.labelTitle.Text = Properties.Resources.FileUpDownForm_RecvingData;

            // Theme errors are only logged, so the form still centres and opens.
            try
            {
                ChangeTheme();
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("OnCreateControl", this.GetType().Name, ex);
            }

            this.CenterToParent();
        }

        private void Top_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A single left click on the title panel or label releases mouse capture and sends
            // WM_NCLBUTTONDOWN (0xA1) with HTCAPTION (2), so Windows starts a normal window drag.
            if (e.Clicks == 1 && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ((System.Windows.Forms.Control)sender).Capture = false;
                System.Windows.Forms.Message msg = System.Windows.Forms.Message.Create(this.Handle, 0xA1, new IntPtr(2), IntPtr.Zero);
                base.WndProc(ref msg);
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // For WM_NCHITTEST (0x84), points inside the title panel report HTCAPTION, except the
            // top 8 pixels and 4 pixels at each side. With the 514-by-34 panel that covers x 5 to
            // 509 and y 9 to 33.
            if (m.Msg == 0x84)
            {
                System.Drawing.Point pn = this.panelTitle.PointToClient(System.Windows.Forms.Cursor.Position);
                if (pn.Y > 8 && pn.Y < this.panelTitle.Height && pn.X > 4 && pn.X < this.panelTitle.Width - 4)
                {
                    m.Result = new IntPtr(2);

                    // Returning without calling the base keeps the default hit test from replacing
                    // the HTCAPTION result.
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Maps the stored theme string to a title colour and the matching control theme. An
        /// unknown string or missing settings leave the designer colours. m_filControl must already
        /// exist, which both constructors ensure.
        /// </summary>
        public void ChangeTheme()
        {
            if (DB.SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    switch (DB.SettingInfo.AppSettingInfo.SELECT_THEME)
                    {
                        case "cust_blue":
                            this.panelTitle.BackColor = System.Drawing.ColorTranslator.FromHtml("#00b5e2");
                            this.m_filControl.ChangedTheme(SELECT_THEME.CustBlue);
                            break;
                        case "cust_red":
                            this.panelTitle.BackColor = System.Drawing.ColorTranslator.FromHtml("#e61e2b");
                            this.m_filControl.ChangedTheme(SELECT_THEME.CustRed);
                            break;
                        case "blue":
                            this.panelTitle.BackColor = System.Drawing.ColorTranslator.FromHtml("#1ba6ee");
                            this.m_filControl.ChangedTheme(SELECT_THEME.Blue);
                            break;
                        case "gray":
                            this.panelTitle.BackColor = System.Drawing.ColorTranslator.FromHtml("#6a7983");
                            this.m_filControl.ChangedTheme(SELECT_THEME.Gray);
                            break;
                        case "brown":
                            this.panelTitle.BackColor = System.Drawing.ColorTranslator.FromHtml("#ac815a");
                            this.m_filControl.ChangedTheme(SELECT_THEME.Brown);
                            break;
                        case "green":
                            this.panelTitle.BackColor = System.Drawing.ColorTranslator.FromHtml("#5ba55c");
                            this.m_filControl.ChangedTheme(SELECT_THEME.Green);
                            break;
                        case "orange":
                            this.panelTitle.BackColor = System.Drawing.ColorTranslator.FromHtml("#dd7d52");
                            this.m_filControl.ChangedTheme(SELECT_THEME.Orange);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Passed on to the caller, and OnCreateControl logs it there.
                    throw ex;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The hosted control is torn down only in the disposing branch, before the base form
            // is disposed.
            if (disposing && this.components != null)
            {
                ClearElement();
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed 516-by-210 client area, since minimum and maximum sizes are equal. Four disabled
        /// 1-pixel Splitters along the edges draw the border, and element fills the space below the
        /// 34-pixel title panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileUpDownForm));
            this.splitT = new System.Windows.Forms.Splitter();
            this.splitB = new System.Windows.Forms.Splitter();
            this.splitR = new System.Windows.Forms.Splitter();
            this.splitL = new System.Windows.Forms.Splitter();
            this.panelTitle = new CysaRex.Item.CThemePanel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.element = new System.Windows.Forms.Integration.ElementHost();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitT
            // 
            this.splitT.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new System.Drawing.Point(0, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new System.Drawing.Size(516, 1);
            this.splitT.TabIndex = 13;
            this.splitT.TabStop = false;
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new System.Drawing.Point(0, 209);
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(516, 1);
            this.splitB.TabIndex = 14;
            this.splitB.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(515, 1);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 208);
            this.splitR.TabIndex = 15;
            this.splitR.TabStop = false;
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(57, 76, 118);
            this.splitL.Enabled = false;
            this.splitL.Location = new System.Drawing.Point(0, 1);
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 208);
            this.splitL.TabIndex = 16;
            this.splitL.TabStop = false;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(11, 106, 178);
            this.panelTitle.Controls.Add(this.labelTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(1, 1);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(514, 34);
            this.panelTitle.TabIndex = 17;
            this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Top_MouseDown);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(14, 11);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(145, 12);
            this.labelTitle.TabIndex = 49;
            this.labelTitle.Text = Properties.Resources.FileUpDownForm_RecvingData;
            this.labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Top_MouseDown);
            // 
            // element
            // 
            this.element.AutoSize = true;
            this.element.BackColor = System.Drawing.Color.White;
            this.element.Dock = System.Windows.Forms.DockStyle.Fill;
            this.element.Location = new System.Drawing.Point(1, 35);
            this.element.Name = "element";
            this.element.Size = new System.Drawing.Size(514, 174);
            this.element.TabIndex = 19;
            this.element.Child = null;
            // 
            // FileUpDownForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(516, 210);
            this.Controls.Add(this.element);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.splitL);
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitB);
            this.Controls.Add(this.splitT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(516, 210);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(516, 210);
            this.Name = "FileUpDownForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Signature of CloseEvt, which carries no arguments.
        /// </summary>
        public delegate void FileUpDownClosedEvt();
    }
}
