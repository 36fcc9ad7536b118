/*
 * Hosts WPF content in WinForms and sizes itself to that content. Exceptions thrown while handling
 * window messages are logged and discarded. After every resize the window is told to redraw and is
 * shown without being activated. The WinForms side paints neither background nor content. On
 * disposal the hosted element is detached first and the parent link is cleared afterwards.
 */
using CysaRex.Service;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms.Integration;

namespace CysaRex.Item
{
    public class Element : ElementHost
    {
        [DllImport("user32.dll")]
        static extern Int32 SendMessage(IntPtr hWnd, UInt32 Msg, Int32 wParam, Int32 lParam);

        [DllImport("user32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, Int32 X, Int32 Y, Int32 cx, Int32 cy, UInt32 uFlags);

        /// <summary>
        /// Of these flags, only WM_SETREDRAW, SHOWWINDOW, NOACTIVATE, NOZORDER, NOSIZE and NOMOVE
        /// are used.
        /// </summary>
        const uint WM_SETREDRAW = 0x000B;
        const uint NOSIZE = 0x0001;
        const uint NOMOVE = 0x0002;
        const uint NOZORDER = 0x0004;
        const uint NOREDRAW = 0x0008;
        const uint NOACTIVATE = 0x0010;
        const uint DRAWFRAME = 0x0020;
        const uint FRAMECHANGED = 0x0020;
        const uint SHOWWINDOW = 0x0040;
        const uint HIDEWINDOW = 0x0080;
        const uint NOCOPYBITS = 0x0100;
        const uint NOOWNERZORDER = 0x0200;
        const uint NOREPOSITION = 0x0200;
        const uint NOSENDCHANGING = 0x0400;
        const uint DEFERERASE = 0x2000;
        const uint ASYNCWINDOWPOS = 0x4000;

        public Element()
        {
            this.AutoSize = true;
        }
        
        protected override void Dispose(bool disposing)
        {
            // The WPF child is detached before base disposal, so it is not disposed along with the
            // host.
            Child = null;
            base.Dispose(disposing);
            this.Parent = null;
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                // Any message that throws is logged and dropped instead of propagating into the
                // WinForms message loop.
                Common.WriteErrorLog("WndProc(Element)", GetType().Name, ex);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Redraw is turned off and then straight back on. The SetWindowPos call below keeps
            // the size, position and z-order and only shows the window without activating it.
            SendMessage(this.Handle, WM_SETREDRAW, 0, 0);
            SendMessage(this.Handle, WM_SETREDRAW, 1, 0);

            SetWindowPos(this.Handle, IntPtr.Zero, 0, 0, 0, 0,
            SHOWWINDOW | NOACTIVATE | NOZORDER | NOSIZE | NOMOVE);
        }

        /// <summary>
        /// This override and OnPaint are left empty, so WinForms draws nothing under or over the
        /// hosted WPF content.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {

        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {

        }
    }
}
