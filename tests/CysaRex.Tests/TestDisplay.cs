using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace CysaRex.Tests
{
    /// <summary>
    /// Windows Forms under Mono needs an X display: when DISPLAY is unset, one Xvfb is started for
    /// the test run and DISPLAY points at it; it ends with the test process.
    /// </summary>
    internal static class TestDisplay
    {
        private static readonly object s_gate = new object();
        private static Process s_xvfb;

        public static void Ensure()
        {
            lock (s_gate)
            {
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                {
                    return;
                }
                // The shell ends Xvfb when the test process closes its input, as it does on exit.
                var psi = new ProcessStartInfo("sh", "-c \"Xvfb -displayfd 1 -screen 0 1024x768x24 -nolisten tcp 2>/dev/null & read x; kill $!\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true
                };
                s_xvfb = Process.Start(psi);
                Environment.SetEnvironmentVariable("DISPLAY", ":" + s_xvfb.StandardOutput.ReadLine().Trim());
            }
        }

        /// <summary>
        /// Calls act on the UI thread as soon as the first open form of type T is found.
        /// </summary>
        public static void WhenOpen<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T t && t.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        act(t);
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
