using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CysaRex.Notify
{
    /// <summary>
    /// Wraps a form so it animates through the Win32 AnimateWindow call when it loads. Only the
    /// Load handler is attached; the VisibleChanged and Closing handlers are never subscribed here.
    /// </summary>
    public sealed class FormAnimator
    {
        // Activates the window and displays it in its current size and position. 
        const int AW_ACTIVATE = 0x00020000;

        // Uses slide animation. By default, roll animation is used. This flag is ignored when used with the AW_CENTER flag. 
        const int AW_SLIDE = 0x00040000;

        // Makes the window appear to collapse inward if AW_HIDE is used or expand outward if the AW_HIDE is not used. The various direction flags have no effect. 
        const int AW_CENTER = 0x00000010;

        // Makes the window appear to fade in. The various direction flags and AW_CENTER are ignored. 
        const int AW_BLEND = 0x00080000;

        // Makes the window appear to slide from right to left. 
        const int AW_HOR_NEGATIVE = 0x00000002;

        // Makes the window appear to slide from left to right. 
        const int AW_HOR_POSITIVE = 0x00000001;

        // Hides the window. By default, shows the window. 
        const int AW_HIDE = 0x00010000;

        // Makes the window appear to slide from bottom to top. 
        const int AW_VER_POSITIVE = 0x00000004;

        // Makes the window appear to slide from top to bottom. 
        const int AW_VER_NEGATIVE = 0x00000008;

        /// <summary>
        /// Binds to AnimateWindow in user32. The flags combine one method value with optional
        /// direction bits.
        /// </summary>
        [DllImport("user32")]
        static extern bool AnimateWindow(IntPtr hWnd, int dwTime, int dwFlags);

        /// <summary>
        /// Duration is in milliseconds, so 250 means a quarter-second animation.
        /// </summary>
        const int DEFAULT_DURATION = 250;

        Form _form;
        AnimationMethod _method;
        AnimationDirection _direction;
        int _duration;

        /// <summary>
        /// Each value is the matching AW_* flag, so it can be OR'ed straight into dwFlags. Roll is
        /// zero, meaning no method bit is set.
        /// </summary>
        public enum AnimationMethod
        {
            Roll = 0x00000000,
            Centre = 0x00000010,
            Slide = 0x00040000,
            Blend = 0x00080000,
        }

        /// <summary>
        /// These values match AW_HOR_POSITIVE, AW_HOR_NEGATIVE, AW_VER_POSITIVE and
        /// AW_VER_NEGATIVE, so combining them builds diagonal slides. Right|Up gives 0x9.
        /// </summary>
        [Flags]
        public enum AnimationDirection
        {
            Right = 0x00000001,
            Left = 0x00000002,
            Down = 0x00000004,
            Up = 0x00000008,
        }

        #region Properties

        public AnimationMethod Method
        {
            get { return _method; }
            set { _method = value; }
        }

        public AnimationDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public Form Form
        {
            get { return _form; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Subscribes to Load, so the animator must be created before the form is shown or the
        /// opening animation never runs.
        /// </summary>
        public FormAnimator(Form form)
        {
            _form = form;

            _form.Load += new EventHandler(Form_Load);

            _duration = DEFAULT_DURATION;
        }

        /// <summary>
        /// Leaves Direction at zero, which sets no direction bits. That suits Blend and Centre,
        /// which ignore direction.
        /// </summary>
        public FormAnimator(Form form, AnimationMethod method, int duration) : this(form)
        {
            _method = method;
            _duration = duration;
        }

        public FormAnimator(Form form, AnimationMethod method, AnimationDirection direction, int duration)
            : this(form, method, duration)
        {
            _direction = direction;
        }

        #endregion Constructors

        #region Private Methods

        void Form_Load(object sender, EventArgs e)
        {
            // Blend is skipped for MDI children; every other method animates whether or not the
            // form has an MDI parent.
            if (_form.MdiParent == null || _method != AnimationMethod.Blend)
            {
                AnimateWindow(_form.Handle, _duration, (int) _method | (int) _direction);
            }
        }

        void Form_VisibleChanged(object sender, EventArgs e)
        {
            if (_form.MdiParent == null)
            {
                // Visible adds AW_BLEND to the configured method, and hidden adds AW_HIDE.
                int flags = (int) _method | (int) _direction;
                if (_form.Visible)
                    flags |= AW_BLEND;
                else
                    flags |= AW_HIDE;

                AnimateWindow(_form.Handle, _duration, flags);
            }
        }

        void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Animates only when no other handler has cancelled the close, so a cancelled close
            // leaves the window shown.
            if (!e.Cancel)
            {
                if (_form.MdiParent == null || _method != AnimationMethod.Blend)
                {
                    AnimateWindow(_form.Handle, _duration, AW_HIDE | (int) _method | (int) _direction);
                }
            }
        }

        #endregion Private Methods
    }
}
