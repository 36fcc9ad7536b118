/*
 * A drop-down selector built from a label, an arrow picture, four 1px splitters forming the
 * border, and a transparent overlay on top that takes all mouse input. The overlay's mouse events
 * are forwarded to the control's own OnMouse overrides, which swap the arrow image and the
 * background color. A click opens a PopupMenu of ComboItems below the control and disables the
 * overlay, which shows the disabled look until a pick. Picking an entry sets SelectItem and the
 * label text, re-enables the overlay and raises SelectChanged. The arrow images are loaded from
 * Program.Dir in the constructor and disposed along with the item list.
 */
using CysaRex.Control;
using CysaRex.PopupWin;
using CysaRex.Service;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace CysaRex.ButtonControl
{
    public class ComboControl : UserControl
    {
        /// <summary>
        /// Raised only after a pick in the popup; SetIndex, SetItem and the first-entry default in
        /// OnCreateControl do not raise it.
        /// </summary>
        public event Change SelectChanged;
        public string SelectItem { get; private set; }

        /// <summary>
        /// The list has no setter, so the designer serializes its items rather than the collection
        /// itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<string> ComboItems
        {
            get
            {
                // Created on first read; after Dispose clears the field, a later read yields a new
                // empty list.
                if (m_comboItems == null)
                {
                    m_comboItems = new Collection<string>();
                }

                return m_comboItems;
            }
        }

        /// <summary>
        /// One-based: with items {"A","B","C"} and "B" selected this gives 2, and no selection or
        /// an item not in the list gives 0. The setter ignores the value.
        /// </summary>
        public int SelectIndex
        {
            get
            {
                return ComboItems.IndexOf(this.SelectItem) + 1;
            }
            set
            {

            }
        }

        Color m_DefaultBg = Color.White;
        /// <summary>
        /// The disabled and pressed backgrounds use the same gray.
        /// </summary>
        Color m_DisableBg = Color.FromArgb(156,163,171);
        Color m_OverBg = Color.FromArgb(195,201,208);
        Color m_DownBg = Color.FromArgb(156, 163, 171);


        public ComboControl()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);


            // The disabled arrow reuses the pressed image. Each image is null when Program.Dir is
            // empty, and Image.FromFile throws if a file is missing.
            m_imgDisable = GetImg(@"Resources\Img\Common\ico_arr_bt_down.png");
            m_imgDef = GetImg(@"Resources\Img\Common\ico_arr_bt_normal.png");
            m_imgOver = GetImg(@"Resources\Img\Common\ico_arr_bt_over.png");
            m_imgDown = GetImg(@"Resources\Img\Common\ico_arr_bt_down.png");

            overlay.EnabledChanged += Overlay_EnabledChanged;
        }

        /// <summary>
        /// overlay_Click disables the overlay while the popup is open, so this gives the disabled
        /// look and blocks a second popup until a pick re-enables it.
        /// </summary>
        private void Overlay_EnabledChanged(object sender, EventArgs e)
        {
            if (overlay.Enabled)
            {
                imgArrow.Image = m_imgDef;
                this.BackColor = m_DefaultBg;
            }
            else
            {
                imgArrow.Image = m_imgDisable;
                this.BackColor = m_DisableBg;
            }
        }

        protected override void OnCreateControl()
        {
            imgArrow.Image = m_imgDef;

            // Shows the first entry when the control is created, unless one was chosen before;
            // SelectItem stays null when the list is empty.
            if (this.ComboItems.Count > 0 && SelectItem == null)
            {
                labelNm.Text = SelectItem = this.ComboItems[0];
            }
            base.OnCreateControl();
        }

        /// <summary>
        /// Zero-based, unlike SelectIndex; an index outside ComboItems throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void SetIndex(int _index)
        {
            labelNm.Text = SelectItem = this.ComboItems[_index];
        }

        /// <summary>
        /// Accepts any text, even one not in ComboItems; SelectIndex then reads 0.
        /// </summary>
        public void SetItem(string _nm)
        {
            labelNm.Text = SelectItem = _nm;
        }

        private Image GetImg(string path)
        {
            if (!string.IsNullOrEmpty(Program.Dir))
            {
                return Image.FromFile(Path.Combine(Program.Dir, path));
            }

            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button changes the look, and OnMouseUp restores it only for the left
            // button.
            if (e.Button == MouseButtons.Left)
            {
                imgArrow.Image = m_imgDown;
                this.BackColor = m_DownBg;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {
                imgArrow.Image = m_imgDef;
                this.BackColor = m_DefaultBg;
            }

            base.OnMouseUp(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            imgArrow.Image = m_imgOver;
            this.BackColor = m_OverBg;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            imgArrow.Image = m_imgDef;
            this.BackColor = m_DefaultBg;
            base.OnMouseLeave(e);
        }

        #region Overlay Event

        private void overlay_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void overlay_Click(object sender, EventArgs e)
        {
            // Anchors the popup at the control's lower-left corner. At designer size the label is
            // at 0 with width 59 and height 22, giving (-60, 23) from the arrow. The arrow sits
            // 59px into the panel, which sits 1px into the control, so the popup lands at control
            // point (0, 24).
            Point pt = imgArrow.PointToScreen(new Point(labelNm.Location.X - labelNm.Width - 1, labelNm.Location.Y + labelNm.Height + 1));
            // The popup is as wide as the control and lists a snapshot of ComboItems.
            PopupMenu pop = new PopupMenu(PopupStyle.Main, pt, this.Width, ComboItems.ToArray<string>());
            pop.PopupClick += Popup_PopupClick;
            pop.Show(this.ParentForm);
            overlay.Enabled = false;
            // Raises the control's own Click, since the overlay covers the whole surface and the
            // user never clicks the control directly.
            OnClick(e);
        }

        private void Popup_PopupClick(PopupWin.PopupMenu sender, string _clickPopNm)
        {
            PopupMenu pop = sender;

            // An empty or null pick keeps the current text, and SelectItem takes that text.
            labelNm.Text = SelectItem = string.IsNullOrEmpty(_clickPopNm) ? labelNm.Text : _clickPopNm;
            pop.Close();
            overlay.Enabled = true;

            if (this.SelectChanged != null)
            {
                this.SelectChanged(this.SelectItem);
            }
        }

        private void overlay_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(e);
        }

        private void overlay_MouseLeave(object sender, EventArgs e)
        {
            OnMouseLeave(e);
        }

        private void overlay_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        #endregion

        public delegate void Change(String selectName);

        private Image m_imgDisable; //비활성화
        private Image m_imgDef;
        private Image m_imgOver;
        private Image m_imgDown;
        private Collection<string> m_comboItems;

        private IContainer components;
        private Splitter splitter1;
        private Splitter splitter2;
        private Splitter splitter3;
        private Splitter splitter4;
        private OverlayControl overlay;
        private Panel panelAdd;
        private Label labelNm;
        private PictureBox imgArrow;

        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, so the images and the item list are released
            // on both paths.
            ClearImage();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ClearImage()
        {

            if (m_comboItems != null)
            {
                m_comboItems.Clear();
                m_comboItems = null;
            }
            if (m_imgDisable != null)
            {
                m_imgDisable.Dispose();
                m_imgDisable = null;
            }
            if (m_imgDef != null)
            {
                m_imgDef.Dispose();
                m_imgDef = null;
            }
            if (m_imgOver != null)
            {
                m_imgOver.Dispose();
                m_imgOver = null;
            }
            if (m_imgDown != null)
            {
                m_imgDown.Dispose();
                m_imgDown = null;
            }
        }

        private void InitializeComponent()
        {
            this.splitter1 = new Splitter();
            this.splitter2 = new Splitter();
            this.splitter3 = new Splitter();
            this.splitter4 = new Splitter();
            this.panelAdd = new Panel();
            this.labelNm = new Label();
            this.imgArrow = new PictureBox();
            this.overlay = new OverlayControl();
            this.panelAdd.SuspendLayout();
            ((ISupportInitialize)(this.imgArrow)).BeginInit();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = Color.FromArgb(195, 195, 195);
            this.splitter1.Enabled = false;
            this.splitter1.Location = new Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(1, 24);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = Color.FromArgb(195, 195, 195);
            this.splitter2.Dock = DockStyle.Right;
            this.splitter2.Enabled = false;
            this.splitter2.Location = new Point(80, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new Size(1, 24);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = Color.FromArgb(195, 195, 195);
            this.splitter3.Dock = DockStyle.Top;
            this.splitter3.Enabled = false;
            this.splitter3.Location = new Point(1, 0);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new Size(79, 1);
            this.splitter3.TabIndex = 2;
            this.splitter3.TabStop = false;
            // 
            // splitter4
            // 
            this.splitter4.BackColor = Color.FromArgb(195, 195, 195);
            this.splitter4.Dock = DockStyle.Bottom;
            this.splitter4.Enabled = false;
            this.splitter4.Location = new Point(1, 23);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new Size(79, 1);
            this.splitter4.TabIndex = 3;
            this.splitter4.TabStop = false;
            // 
            // panelAdd
            // 
            this.panelAdd.BackColor = Color.Transparent;
            this.panelAdd.Controls.Add(this.labelNm);
            this.panelAdd.Controls.Add(this.imgArrow);
            this.panelAdd.Dock = DockStyle.Fill;
            this.panelAdd.Location = new Point(1, 1);
            this.panelAdd.Name = "panelAdd";
            this.panelAdd.Size = new Size(79, 22);
            this.panelAdd.TabIndex = 11;
            // 
            // labelNm
            // 
            this.labelNm.BackColor = Color.White;
            this.labelNm.Dock = DockStyle.Fill;
            this.labelNm.Font = new Font("굴림", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.labelNm.Location = new Point(0, 0);
            this.labelNm.Margin = new Padding(0);
            this.labelNm.Name = "labelNm";
            this.labelNm.Padding = new Padding(5, 0, 0, 0);
            this.labelNm.Size = new Size(59, 22);
            this.labelNm.TabIndex = 10;
            this.labelNm.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // imgArrow
            // 
            this.imgArrow.BackColor = Color.Transparent;
            this.imgArrow.Dock = DockStyle.Right;
            this.imgArrow.Location = new Point(59, 0);
            this.imgArrow.Name = "imgArrow";
            this.imgArrow.Size = new Size(20, 22);
            this.imgArrow.SizeMode = PictureBoxSizeMode.CenterImage;
            this.imgArrow.TabIndex = 9;
            this.imgArrow.TabStop = false;
            // 
            // overlay
            // 
            this.overlay.Dock = DockStyle.Fill;
            this.overlay.Location = new Point(1, 1);
            this.overlay.Name = "overlay";
            this.overlay.Size = new Size(79, 22);
            this.overlay.TabIndex = 10;
            this.overlay.Text = "overlayControl1";
            this.overlay.Click += new EventHandler(this.overlay_Click);
            this.overlay.MouseDown += new MouseEventHandler(this.overlay_MouseDown);
            this.overlay.MouseEnter += new EventHandler(this.overlay_MouseEnter);
            this.overlay.MouseLeave += new EventHandler(this.overlay_MouseLeave);
            this.overlay.MouseUp += new MouseEventHandler(this.overlay_MouseUp);
            // 
            // ComboControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.overlay);
            this.Controls.Add(this.panelAdd);
            this.Controls.Add(this.splitter4);
            this.Controls.Add(this.splitter3);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.splitter1);
            this.Name = "ComboControl";
            this.Size = new Size(81, 24);
            this.panelAdd.ResumeLayout(false);
            ((ISupportInitialize)(this.imgArrow)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
