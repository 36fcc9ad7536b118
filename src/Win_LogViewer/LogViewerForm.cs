using System;
using System.Drawing;
using System.Windows.Forms;

namespace CysaRex.Win_LogViewer
{
    /// <summary>
    /// Shows the log messages written while it is open (Ctrl+Alt+Shift+L in the main window);
    /// Common.WriteErrorLog and the other log writers hand each message to SetLogMsg.
    /// </summary>
    public class LogViewerForm : Form
    {
        private readonly TextBox txtLog = new TextBox
        {
            Dock = DockStyle.Fill,
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Both,
            WordWrap = false,
        };

        public LogViewerForm()
        {
            Text = "Log";
            ClientSize = new Size(800, 500);
            Controls.Add(txtLog);
        }

        public void SetLogMsg(string msg)
        {
            txtLog.AppendText(msg + Environment.NewLine);
        }
    }
}
