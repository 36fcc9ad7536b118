/*
 * Shows a borderless window that hosts a WPF RoomNoticeControl for one room and places it next to
 * its owner window when it loads. The constructor creates the hosted control and passes it a
 * reference back to this form. The public methods forward theme changes, detail navigation and
 * pushed notice events to that control, and log any exception instead of throwing it. Set Owner
 * before the form loads; without it no placement happens and the centered start position from
 * InitializeComponent stays.
 */
using CysaRex.Theme;
using CysaRex.Win_RoomNotice.Control;
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;

namespace CysaRex.Win_RoomNotice
{
    public class RoomNoticeForm : System.Windows.Forms.Form, ITheme
    {
        private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Standard Win32 window-style and class-style bits, ORed into CreateParams below.
        /// </summary>
        private const int WS_MINIMIZEBOX = 0x00020000;  // MinimizeBox visible
        private const int CS_DBLCLKS = 0x8;             // Double Clicks
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        public String RoomId { get; set; }

        public String RoomLeader { get; set; }


        public void ChangeTheme()
        {
            try
            {
                (this.mainElem.Child as RoomNoticeControl).ChangeTheme();
            }
            catch(Exception e_)
            {
                logger.Error(e_);
            }
        }

        /// <summary>
        /// The hosted control is created after InitializeComponent, because mainElem exists only
        /// from then on. noticeInfo may be null and is passed through unchanged.
        /// </summary>
        public RoomNoticeForm(string roomId, string roomLeader, CysaRex.Win_Chat.Control.NoticeInfo noticeInfo = null)
        {
            InitializeComponent();
            RoomId = roomId;
            RoomLeader = roomLeader;
            this.mainElem.Child = new RoomNoticeControl(this, roomId, RoomLeader, noticeInfo);
            
            // Positioning waits for Load, so that Size and an Owner assigned before showing are
            // both in effect.
            this.Load += (s, e) =>
            {
                SetPosition();
            };
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // These bits take effect when the window handle is created from these parameters.
                CreateParams parms = base.CreateParams;
                parms.Style = parms.Style | WS_MINIMIZEBOX;   // 최소화 버튼만 추가
                parms.ClassStyle = parms.ClassStyle | CS_DBLCLKS;

                return parms;
            }
        }

        protected override void OnCreateControl()
        {
            // The theme is applied to the hosted control before the base handling runs.
            ChangeTheme();
            base.OnCreateControl();
        }

        public void GoToDetailNotice(Win_Chat.Control.NoticeInfo noticeInfo)
        {
            try
            {
                // The null check covers an empty host. A Child of another type turns the cast into
                // null, and the resulting exception is caught and logged.
                if (this.mainElem.Child != null)
                {
                    (this.mainElem.Child as RoomNoticeControl).GoToDetailNotice(noticeInfo);
                }
            }
            catch(Exception e_)
            {
                logger.Error(e_);
            }
        }
        
        public void SetRoomNoticeEvent(BizboxA.PushMqtt.PushModel.RoomNoticeInfo noticeInfo)
        {
            try
            {
                if (this.mainElem.Child != null)
                {
                    (this.mainElem.Child as RoomNoticeControl).SetRoomNoticeEvent(noticeInfo);
                }
            }
            catch (Exception e_)
            {
                logger.Error(e_);
            }
        }

        private void SetPosition()
        {
			if (this.Owner != null)
			{
				// Candidate rectangle flush against the owner's right edge, with the same top and
				// this form's size.
				Rectangle emotiR = new Rectangle(this.Owner.Location.X + this.Owner.Size.Width, this.Owner.Location.Y, Size.Width, Size.Height);
				// The left test and the placement below are both offset by this form's width.
				Rectangle emotiL = new Rectangle(this.Owner.Location.X - Size.Width, this.Owner.Location.Y, Size.Width, Size.Height);

				// Contains needs the whole rectangle inside one screen's bounds, so a side is
				// chosen only if the form fits fully on a single monitor. Example: owner at (100,
				// 50), 300 wide, form 340 wide: the right candidate starts at x 400 and the left
				// at x -240; on one screen spanning x 0 to 1920, the right one fits.
				if(System.Windows.Forms.Screen.AllScreens.Where(s => s.Bounds.Contains(emotiR)).Count() == 0)
				{
                    if (System.Windows.Forms.Screen.AllScreens.Where(s => s.Bounds.Contains(emotiL)).Count() == 0)
                    {
						// Neither side fits, so the form is placed at the owner's top-left, over
						// the owner.
						this.Location = this.Owner.Location;
					}
                    else
                    {
						this.Location = new Point(this.Owner.Location.X - this.Size.Width, this.Owner.Location.Y);
					}
					
				}
				else
				{
					this.Location = new Point(this.Owner.Location.X + this.Owner.Size.Width, this.Owner.Location.Y);
				}
			}
		}
		#region 코드로 UI 만들기
		protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not on the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///// <summary>
        ///// Required method for Designer support - do not modify
        ///// the contents of this method with the code editor.
        ///// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoomNoticeForm));
            this.mainElem = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // mainElem
            // 
            this.mainElem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainElem.Location = new System.Drawing.Point(0, 0);
            this.mainElem.Name = "mainElem";
            this.mainElem.Size = new System.Drawing.Size(340, 430);
            this.mainElem.TabIndex = 0;
            this.mainElem.Text = "elementHost1";
            this.mainElem.Child = null;
            // 
            // RoomNoticeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 430);
            this.Controls.Add(this.mainElem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RoomNoticeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RoomNoticeForm";
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// Host for the WPF content, docked to fill the 340 by 430 client area.
		/// </summary>
		System.Windows.Forms.Integration.ElementHost mainElem;

		#region 디자이너 변수
		private System.ComponentModel.IContainer components;
		#endregion
	}
}
