/*
 * Starts the built program as a separate Mono process in a temporary home and checks its start-up
 * work from outside. The checks cover moving the old data folder to Constant.DIR_BIZBOXA_ID,
 * dropping a damaged org database, writing an encrypted log, and a second instance exiting while
 * the first keeps running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using CysaRex.Info;
using Xunit;

namespace CysaRex.Tests
{
    /// <summary>The program's start, run as CysaRex.exe under Mono (the display comes from xvfb-run).</summary>
    public class StartTests
    {
        private static Process Start(string home)
        {
            var info = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" /none-update") { UseShellExecute = false };
            // HOME, XDG_DATA_HOME and TMPDIR all point inside the temporary home, so the program's
            // folders and temporary files stay there.
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, "data");
            info.EnvironmentVariables["TMPDIR"] = home;
            // MONO_IOMAP=all lets Mono resolve Windows-style paths regardless of case and
            // separators.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        [Fact]
        public void StartMovesTheOldFolderDropsADamagedOrgFileLogsAndRunsOnlyOnce()
        {
            string home = Path.Combine(Path.GetTempPath(), "start_" + Guid.NewGuid().ToString("N"));
            string data = Path.Combine(home, "data");
            Directory.CreateDirectory(Path.Combine(data, "BizboxA", "DB"));
            // The 1024 zero bytes lack a SQLite header, which makes this the damaged org file that
            // start-up must drop.
            File.WriteAllBytes(Path.Combine(data, "BizboxA", "DB", "BizBoxAOrg.sqlite"), new byte[1024]);
            string log = Path.Combine(data, "BizboxA_local", "bizboxALog", "BizboxA.bbox");

            Process first = Start(home);
            try
            {
                // The test waits at most 300 × 100 ms, 30 s, for the log to appear, then 2 s more
                // for the start-up work to finish.
                for (int i = 0; i < 300 && !File.Exists(log); i++) Thread.Sleep(100);
                Thread.Sleep(2000);

                Assert.False(Directory.Exists(Path.Combine(data, "BizboxA")));
                Assert.True(Directory.Exists(Path.Combine(data, Constant.DIR_BIZBOXA_ID, "DB")));
                Assert.False(File.Exists(Path.Combine(data, Constant.DIR_BIZBOXA_ID, "DB", "BizBoxAOrg.sqlite")));
                // The log's lines are written encrypted.
                Assert.DoesNotContain("NLogInit Complete!", File.ReadAllText(log));

                using (Process second = Start(home))
                    Assert.True(second.WaitForExit(30000));
                Assert.False(first.HasExited);
            }
            finally
            {
                // The first process is killed if it is still running, so a failed assertion leaves
                // no program behind before the home folder is deleted.
                if (!first.HasExited) first.Kill();
                first.Dispose();
                Directory.Delete(home, true);
            }
        }
    }
}
