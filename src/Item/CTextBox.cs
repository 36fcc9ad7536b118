/*
 * Adds a watermark to a WinForms text box: placeholder text shown in WaterMarkForeColor while the
 * box is empty and unfocused. The control works out once, when it is created, whether watermark
 * mode is on. Gaining focus calls Write, which clears the box only while it still shows the
 * watermark, restores the normal colour, and turns on '●' masking when PwCharEnable is set. Losing
 * focus with empty text puts the watermark back and removes masking so it stays readable. The
 * savText setter goes through Write before assigning real text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace CysaRex.Item
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(System.Windows.Forms.TextBox), "TextBox")]
    public class CTextBox : System.Windows.Forms.TextBox
    {
        private string m_waterMark;
        private bool m_isWaterMarkMode;

        private Font m_currentFont;
        private System.Drawing.Color m_currentForeColor;
        private System.Drawing.Color m_waterMarkForeColor;

        public CTextBox()
            : base()
        {
            this.m_waterMark = string.Empty;
            this.m_isWaterMarkMode = false;
            // The base colour is captured here once. Write always restores this value, so
            // ForeColor changes made after construction are lost on the next focus.
            this.m_currentFont = base.Font;
            this.m_currentForeColor = base.ForeColor;
            this.m_waterMarkForeColor = System.Drawing.Color.DarkGray;
        }

        [Browsable(true)]
        [Description("WaterMark Text")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string WaterMark
        {
            get
            {
                return m_waterMark;
            }
            set
            {
                m_waterMark = value;
            }
        }

        [Description("WaterMark 폰트 색상")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Color WaterMarkForeColor
        {
            get
            {
                return m_waterMarkForeColor;
            }
            set
            {
                m_waterMarkForeColor = value;
            }
        }

        [Description("PW 문자 허용")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool PwCharEnable
        {
            get;
            set;
        }

        /// <summary>
        /// This property is write-only. Calling Write first clears the watermark state and applies
        /// password masking before the real value is assigned.
        /// </summary>
        public string savText
        {
            set
            {
                this.Write();
                this.Text = value;


            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Masking is driven only through PasswordChar, which Write and OnLeave switch on and
            // off.
            UseSystemPasswordChar = false;

            // WaterMark must be set before the control is created for the mode to turn on.
            // Changing it later alters what Write compares against, but never toggles the mode.
            m_isWaterMarkMode = m_waterMark != string.Empty;

            if (m_isWaterMarkMode)
            {
                this.Text = m_waterMark;
                this.ForeColor = m_waterMarkForeColor;
            }
        }

        protected override void OnEnter(System.EventArgs e)
        {
            base.OnEnter(e);
            if (m_isWaterMarkMode)
            {
                this.Write();
            }
        }

        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;

            }
        }

        private void Write()
        {
            // Write only acts while the box displays the watermark string, so text the user has
            // typed is kept.
            if (this.Text != m_waterMark) return;

            if (this.PwCharEnable)
            {
                this.Text = "";
                this.ForeColor = m_currentForeColor;
                this.PasswordChar = '●';
            }
            else
            {
                this.Text = "";
                this.ForeColor = m_currentForeColor;
            }
        }

        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);
            // Only an empty box gets the watermark back. Clearing PasswordChar keeps the
            // placeholder from being shown masked.
            if (this.Text.Length == 0 && m_isWaterMarkMode)
            {
                this.Text = m_waterMark;
                this.ForeColor = m_waterMarkForeColor;
                this.PasswordChar = '\0';
            }
        }
    }
}
