using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CysaRex
{
    /// <summary>
    /// One running copy per user. The first copy holds a lock on a file in the user's temp folder;
    /// a later copy fails to take it, writes the "show" file beside it and quits, and the first
    /// copy, which watches that file, brings its window forward.
    /// </summary>
    static class SingleInstance
    {
        private static readonly string LockPath = Path.Combine(Path.GetTempPath(), "CysaRex_" + Environment.UserName + ".lock");
        private static readonly string ShowPath = LockPath + ".show";
        private static FileStream m_lock;
        private static FileSystemWatcher m_watcher;

        public static bool Start()
        {
            try
            {
                m_lock = new FileStream(LockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                m_lock.Lock(0, 1);
            }
            catch (IOException)
            {
                m_lock?.Dispose();
                m_lock = null;
                return false;
            }

            m_watcher = new FileSystemWatcher(Path.GetDirectoryName(ShowPath), Path.GetFileName(ShowPath));
            m_watcher.Created += (s, e) => ShowWindow();
            m_watcher.Changed += (s, e) => ShowWindow();
            m_watcher.EnableRaisingEvents = true;
            return true;
        }

        public static void ShowFirstInstance()
        {
            File.WriteAllText(ShowPath, DateTime.Now.Ticks.ToString());
        }

        public static void Stop()
        {
            m_watcher?.Dispose();
            m_watcher = null;
            m_lock?.Dispose();
            m_lock = null;
        }

        /// <summary>
        /// Shows the tray's window (the login or main window, even when hidden to the tray) as the
        /// tray icon's double click does.
        /// </summary>
        private static void ShowWindow()
        {
            TrayIcon tray = Info.FormsMgr.TrayWnd as TrayIcon;
            tray?.BeginInvoke(new Action(tray.ShowChild));
        }
    }
}
