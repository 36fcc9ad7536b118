using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CysaRex.Info
{
    /// <summary>
    /// Window helpers over the Windows API: flashing a window's taskbar button, snapping a window
    /// to the screen edges while it moves, reading a picture metafile from the clipboard, and
    /// trimming the process's memory. Where that API is missing (not Windows) the flash and the
    /// clipboard read do nothing.
    /// </summary>
    public static class Win32Utils
    {
        private const uint FLASHW_STOP = 0;
        private const uint FLASHW_ALL = 3;
        private const uint FLASHW_TIMERNOFG = 12;
        private const uint CF_ENHMETAFILE = 14;

        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct WINDOWPOS
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public uint flags;
        }

        [DllImport("user32.dll")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);
        [DllImport("user32.dll")]
        private static extern bool OpenClipboard(IntPtr hWndNewOwner);
        [DllImport("user32.dll")]
        private static extern bool CloseClipboard();
        [DllImport("user32.dll")]
        private static extern bool IsClipboardFormatAvailable(uint format);
        [DllImport("user32.dll")]
        private static extern IntPtr GetClipboardData(uint uFormat);
        [DllImport("kernel32.dll")]
        private static extern bool SetProcessWorkingSetSize(IntPtr process, IntPtr minimumWorkingSetSize, IntPtr maximumWorkingSetSize);

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>Flashes the form's taskbar button until it comes to the front; stop ends it.</summary>
        public static void FlashWindowEx(Form form, bool stop = false)
        {
            if (form == null || !IsWindows) return;
            FLASHWINFO info = new FLASHWINFO();
            info.cbSize = (uint)Marshal.SizeOf(info);
            info.hwnd = form.Handle;
            info.dwFlags = stop ? FLASHW_STOP : FLASHW_ALL | FLASHW_TIMERNOFG;
            info.uCount = uint.MaxValue;
            FlashWindowEx(ref info);
        }

        /// <summary>
        /// For WM_WINDOWPOSCHANGING: a window that comes within snap pixels of an edge of its
        /// screen's working area is moved onto that edge.
        /// </summary>
        public static void SetDockWindows(Form form, int snap, ref Message m)
        {
            if (m.LParam == IntPtr.Zero) return;
            WINDOWPOS pos = (WINDOWPOS)Marshal.PtrToStructure(m.LParam, typeof(WINDOWPOS));
            if (pos.cx == 0 || pos.cy == 0) return;
            Rectangle area = Screen.FromRectangle(new Rectangle(pos.x, pos.y, pos.cx, pos.cy)).WorkingArea;

            if (Math.Abs(pos.x - area.Left) <= snap) pos.x = area.Left;
            else if (Math.Abs(pos.x + pos.cx - area.Right) <= snap) pos.x = area.Right - pos.cx;
            if (Math.Abs(pos.y - area.Top) <= snap) pos.y = area.Top;
            else if (Math.Abs(pos.y + pos.cy - area.Bottom) <= snap) pos.y = area.Bottom - pos.cy;

            Marshal.StructureToPtr(pos, m.LParam, false);
        }

        /// <summary>The clipboard's enhanced metafile (a picture pasted from an office program), or null.</summary>
        public static Metafile GetMetaFile()
        {
            if (!IsWindows) return null;
            if (!OpenClipboard(IntPtr.Zero)) return null;
            try
            {
                if (!IsClipboardFormatAvailable(CF_ENHMETAFILE)) return null;
                IntPtr handle = GetClipboardData(CF_ENHMETAFILE);
                return handle == IntPtr.Zero ? null : new Metafile(handle, true);
            }
            finally
            {
                CloseClipboard();
            }
        }

        /// <summary>Collects garbage and hands the process's unused pages back to the system.</summary>
        public static void ClearMem()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            if (IsWindows)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, (IntPtr)(-1), (IntPtr)(-1));
            }
        }
    }
}
