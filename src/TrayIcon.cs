/*
 * Builds the tray icon, whose menu offers logout and exit and whose double click brings the login
 * or main window forward. On its first show the hidden form opens the login window, which it owns.
 * When login finishes, CreateMain builds the main window on this form's thread. MainClose, which
 * the logout item and DefaultServiceException can call from any thread, closes every other open
 * form and opens a new login window. Exit releases the single-instance lock before the application
 * ends.
 */
using CysaRex.Etc_Module;
using CysaRex.Login;
using CysaRex.Main;
using CysaRex.Service;
using System;
using System.Linq;
using System.Windows.Forms;

namespace CysaRex
{
    /// <summary>
    /// The hidden window that Program runs: it keeps the tray icon, owns the login and main
    /// windows, opens the main window after login and goes back to the login window on logout.
    /// </summary>
    public class TrayIcon : Form
    {
        public enum ChildForm { Empty, Login, Main }

        public delegate void Logout();
        public delegate void RecvAlarmEvent(string eventType);

        /// <summary>
        /// Nothing in this class sets this, yet the tray's Logout item acts only when it is Main.
        /// </summary>
        public ChildForm ShowForm { get; set; }
        public string CurrentEventType { get; private set; }

        private readonly NotifyIcon m_notify = new NotifyIcon();

        public TrayIcon()
        {
            ShowInTaskbar = false;
            Text = Application.ProductName;
            m_notify.Text = Text;
            m_notify.Icon = Icon;
            m_notify.ContextMenu = new ContextMenu(new[]
            {
                new MenuItem(Properties.Resources.InfoCtrl_MenuItem_Logout, (s, e) => { if (ShowForm == ChildForm.Main) MainClose(); }),
                new MenuItem(Properties.Resources.InfoCtrl_MenuItem_Close, (s, e) => Exit())
            });
            m_notify.DoubleClick += (s, e) => ShowChild();
            m_notify.Visible = true;
            // MainClose marshals itself onto this form's thread, so a service error on any thread
            // can use it to return to login.
            DefaultServiceException.ShowLoginForm = MainClose;
            // Stores CheckModule's answer in UseCRPIMON and sends STATUS only when it is true;
            // later LOGIN and LOGOUT reports check the same flag.
            if (CRPIMONAgent.UseCRPIMON = CRPIMONAgent.CheckModule())
                CRPIMONAgent.SendMsg(CRPIMONAgent.PackType.STATUS);
        }

        protected override void SetVisibleCore(bool value)
        {
            // The tray window itself is never shown: its first show opens the login window.
            if (!IsHandleCreated)
            {
                CreateHandle();
                ShowLogin(false);
            }
            // Passing false on every call keeps this form hidden, while the handle created above
            // lets Invoke and BeginInvoke work.
            base.SetVisibleCore(false);
        }

        private void ShowLogin(bool logout)
        {
            LoginForm login = new LoginForm(logout);
            // Invoke runs this body on the tray's thread, so the main window is created there
            // whatever thread raises CreateMain.
            login.CreateMain += () => Invoke(new Action(() =>
            {
                login.MainForm = new MainForm();
                login.LoginConnect = login.MainForm.LoginComplete;
                if (CRPIMONAgent.UseCRPIMON)
                    CRPIMONAgent.SendMsg(CRPIMONAgent.PackType.LOGIN);
            }));
            // Owning the login window puts it in OwnedForms, which is where ShowChild looks for
            // it.
            login.Show(this);
        }

        internal void ShowChild()
        {
            // Only windows owned by this form are searched; with none there, the call does
            // nothing.
            Form form = OwnedForms.FirstOrDefault(f => f is MainForm || f is LoginForm);
            if (form == null)
                return;
            form.Show();
            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;
            form.Activate();
        }

        public void SetAlarmEvent(string eventType)
        {
            CurrentEventType = eventType;
        }

        /// <summary>
        /// Logout: the main window and the windows it opened close, and the login window opens.
        /// </summary>
        public void MainClose()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(MainClose));
                return;
            }
            // ToList copies the list first, because closing a form removes it from OpenForms
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != this).ToList())
                form.Close();
            SetAlarmEvent(null);
            if (CRPIMONAgent.UseCRPIMON)
                CRPIMONAgent.SendMsg(CRPIMONAgent.PackType.LOGOUT);
            ShowLogin(true);
        }

        private void Exit()
        {
            m_notify.Visible = false;
            // Releases the lock file so a later copy can start as the first instance.
            SingleInstance.Stop();
            Application.Exit();
        }
    }
}
