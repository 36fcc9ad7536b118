/*
 * Starts the desktop application. Main finds its install directory and version, sets up NLog,
 * moves or creates the per-user local data folder and creates the other folders it needs. It may
 * then start a launcher executable and exit, unless the first argument is "/none-update".
 * Otherwise it keeps one running instance and runs a tray-icon form as the message loop. NLogInit
 * must run before anything logs, because DZLogger stays null until it finishes.
 */
using CysaRex.DB;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CysaRex
{
    static class Program
    {
        /// <summary>
        /// Root used by NLogInit for log files when VirtualYn is "N".
        /// </summary>
        public static readonly string BaseLogDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData); //폴더 이동 - 내문서/BizboxA -> C:/Users/[유저]/AppData/Local/BizboxA
        public const string BASE_INFO_XML = @"\baseinfo.xml";
        static NLog.ILogger DZLogger = null;
        /// <summary>
        /// Written only by CheckDBEncrypt, which falls back to false when the check throws.
        /// </summary>
        public static bool IsEnvDBEncrypt = false;
        public static bool ProjectAlarmOff
        {
            get;
            set;
        }
        public static string Dir { get; private set; }
        public static string MsgVer { get; private set; }
        /// <summary>
        /// Set by NLogInit, and true only when the netlog element is exactly "true", compared
        /// case-sensitively.
        /// </summary>
        public static bool UseNetLog = false;
        /// <summary>
        /// Overwritten by NLogInit with 2, or with the parsed maxachivefiles value, before the
        /// "all" file target reads it.
        /// </summary>
        public static int MaxArchiveFiles = 1;

        [STAThread]
        static void Main(string[] args)
        {
            string launchFlag = string.Empty;
            if (args.Length > 0)
                launchFlag = args[0];

            // CodeBase is a URI, so it goes through Uri.LocalPath to get a file path. Dir and
            // MsgVer come from the entry assembly.
            string LocalPath = new Uri(System.Reflection.Assembly.GetEntryAssembly().CodeBase).LocalPath;
            Dir = Path.GetDirectoryName(LocalPath);
            MsgVer = FileVersionInfo.GetVersionInfo(LocalPath).FileVersion;

            string newLocal = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Info.Constant.DIR_BIZBOXA_ID); //폴더 이동 - 내문서/BizboxA -> C:/Users/[유저]/AppData/Local/BizboxA/Dep_BizboxA_ID
            // With VirtualYn "N" this is a fixed folder under Personal; any other value uses
            // VirtualPath. The folder is created further down if it is missing.
            var localfolder = Info.MsgInfo.VirtualYn == "N" ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "BizboxA") : Info.MsgInfo.VirtualPath;

            // Runs before OldLocalDataCopy and the size check, both of which depend on DZLogger or
            // the folder layout being ready.
            NLogInit(); // 새로운 path에 로그파일 생성.
            OldLocalDataCopy(newLocal); // 로컬(old:내문서 new: LocalAppdata) 폴더 - 복사 or 생성.

            var fileInfo = new FileInfo(Path.Combine(newLocal, "DB\\BizBoxAOrg.sqlite"));
            // A database file of 1024 bytes or less is deleted. For example, 1024 bytes is removed
            // and 1025 bytes is kept. A missing file is skipped.
            if (fileInfo.Exists && fileInfo.Length <= 1024) //파일 용량 1KB이하일시 에러.
            {
                DZLogger.Info("조직도 파일용량 에러..");
                File.Delete(Path.Combine(newLocal, "DB\\BizBoxAOrg.sqlite"));
            }

            if (!Directory.Exists(localfolder))
                Directory.CreateDirectory(localfolder);

            string appdataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Info.Constant.PRF_IMG_PATH);
            if (!Directory.Exists(appdataFolder))
                Directory.CreateDirectory(appdataFolder);

            //사용자 정의 저장 경로(BizboxAData)
            Info.OptionInfo.FixedFolderPath = Info.CommonUtils.GetElementInXml("baseinfo.xml", "fixedFolderPath");
            // True whenever the fixedFolderPath element gives any non-empty text.
            Info.OptionInfo.UseFixedFolderPath =  (String.IsNullOrEmpty(Info.OptionInfo.FixedFolderPath) ? false : true);

            try
            {
                //서버 인증서 신뢰 여부 체크
                ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;
                // The update check is skipped when the first argument is "/none-update" or the
                // launcher executable is absent.
                if (launchFlag != "/none-update" && File.Exists(Path.Combine(Dir, "BizboxALauncher.exe")))
                {
                    try
                    {
                        // With no local UpdateList.xml, control passes straight to the launcher.
                        // Environment.Exit ends the process here, so the single-instance check
                        // never runs.
                        if (!File.Exists(Path.Combine(Dir, "UpdateList.xml"))) //서버에 업데이트 파일 정보가 없는경우 - 경험상 기본 파일정보는 exe, 다른 파일 있음.
                        {
                            Process.Start(Path.Combine(Dir, "BizboxALauncher.exe"));
                            Application.ExitThread();
                            Environment.Exit(0);
                        }
                        // Dir + BASE_INFO_XML forms a path because the constant begins with a
                        // backslash. fileList is fetched from the update URL in the update
                        // element, and serverInfo is read from the local UpdateList.xml.
                        var fileList = Info.CommonUtils.GetUpateListFromServer(XElement.Load(Dir + BASE_INFO_XML).Element("update").Value + "/UpdateList.xml").DescendantsAndSelf("Info");
                        var serverInfo = XElement.Load(Path.Combine(Dir, "UpdateList.xml")).DescendantsAndSelf("Info");
                        // Compares the numeric date attribute of the first Info element in each
                        // list. When the fetched list's date is larger, the launcher starts and
                        // this process exits. A parse failure, a missing element or a network
                        // failure is logged by the catch below, and startup continues.
                        if (Int64.Parse(fileList.ToArray()[0].Attribute("date").Value) > Int64.Parse(serverInfo.ToArray()[0].Attribute("date").Value)) //서버 업데이트 리스트파일 날짜정보가 더 과거인 경우
                        {
                            Process.Start(Path.Combine(Dir, "BizboxALauncher.exe"));
                            Application.ExitThread();
                            Environment.Exit(0);
                        }
                    }
                    catch (Exception ex)
                    {
                        DZLogger.Error(ex);
                    }
                }

                // When Start returns false, ShowFirstInstance is called and Main returns without
                // creating any UI.
                if (!SingleInstance.Start()) //이미 실행중일 경우
                {
                    SingleInstance.ShowFirstInstance();
                    return;
                }

                try
                {
                    // Uses the executing assembly's Location, while MsgVer uses the entry
                    // assembly's CodeBase.
                    var fvi = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    DZLogger.Info(string.Format("Messenger Version: {0}", fvi.FileVersion));
                }
                catch (Exception ex)
                {
                    DZLogger.Error(ex);
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                TrayIcon tray = new TrayIcon();
                Info.FormsMgr.TrayWnd = tray;
                // Blocks until the tray form's message loop ends. FormsMgr.TrayWnd is set first,
                // so other code can reach the form during the loop.
                Application.Run(tray);
            }
            catch (Exception ex)
            {
                DZLogger.Error(ex);
                // Any exception escaping startup or the message loop is logged and shown in a
                // message box, and the process then exits with code 0.
                Win_MsgBox.MsgBox.Show(String.Empty, Properties.Resources.MsgBox_MessengerError + " [" + ex.Message + "]", Win_MsgBox.MsgBoxForm.MsgShow.Ok, null);
                Application.ExitThread();
                SingleInstance.Stop();
                Environment.Exit(0);
            }
        }

        public static bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Returns true only when SslPolicyErrors is None. Any name, chain or availability
            // error makes the TLS connection fail.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        private static void CheckDBEncrypt()
        {
            try
            {
                IsEnvDBEncrypt = DataBase.IsEnCryptDatabase(Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite"));
            }
            catch (Exception ex)
            {
                DZLogger.Error(ex);
                IsEnvDBEncrypt = false;
            }
        }

        private static void NLogInit()
        {
            // Same choice as Main's local folder: LocalApplicationData when VirtualYn is "N",
            // otherwise VirtualPath.
            var localfolder = Info.MsgInfo.VirtualYn == "N" ? BaseLogDir : Info.MsgInfo.VirtualPath;
            var groupid = Info.CommonUtils.GetElementInXml("baseinfo.xml", "groupid");

            UseNetLog = Info.CommonUtils.GetElementInXml("baseinfo.xml", "netlog") == "true" ? true : false;

            var maxArchiveFiles = Info.CommonUtils.GetElementInXml("baseinfo.xml", "maxachivefiles");

            // An empty or absent element gives 2, and "5" gives 5 kept daily archives for the
            // "all" target. Any other text goes through int.Parse.
            MaxArchiveFiles = string.IsNullOrEmpty(maxArchiveFiles) ? 2 : int.Parse(maxArchiveFiles);

            NLog.Common.InternalLogger.LogFile = Path.Combine(localfolder, string.Format("BizboxA_{0}\\bizboxALog\\nlog-internal.log", groupid));
            NLog.Common.InternalLogger.LogLevel = NLog.LogLevel.Error;
            // Registered before the configuration is built, so the ${Encrypt:...} layouts below
            // can resolve. The "all" target encrypts the whole line, while "mqtt" encrypts only
            // the message and exception.
            NLog.LayoutRenderers.LayoutRenderer.Register("Encrypt", typeof(DZCommon.NLogEncrypt.EncryptLayoutRendererWrapper));

            var config = new NLog.Config.LoggingConfiguration();

            var fileTarget = new NLog.Targets.FileTarget("all")
            {
                FileName = Path.Combine(localfolder, string.Format("BizboxA_{0}\\bizboxALog\\BizboxA.bbox", groupid)),
                Layout = @"${Encrypt:${longdate}└┤${uppercase:${level}}└┤${stacktrace}└┤${message} ${exception}}",
                EnableArchiveFileCompression = true,
                ArchiveEvery = NLog.Targets.FileArchivePeriod.Day,
                MaxArchiveFiles = MaxArchiveFiles,
                ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Date,
            };

            var errorTarget = new NLog.Targets.FileTarget("error")
            {
                FileName = Path.Combine(localfolder, string.Format("BizboxA_{0}\\bizboxALog\\error.bbox", groupid)),
                Layout = @"${longdate}└┤${level:uppercase=true}└┤${logger}└┤${stacktrace}└┤${message} ${exception}",
                EnableArchiveFileCompression = true,
                ArchiveEvery = NLog.Targets.FileArchivePeriod.Day,
                MaxArchiveFiles = 7,
                ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Date,
            };

            var encErrorTarget = new NLog.Targets.FileTarget("mqtt")
            {
                FileName = Path.Combine(localfolder, string.Format("BizboxA_{0}\\bizboxALog\\mqtt.bbox", groupid)),
                Layout = @"${longdate}└┤${level:uppercase=true}└┤${logger}└┤${stacktrace}└┤${Encrypt:${message} ${exception}}",
                EnableArchiveFileCompression = true,
                ArchiveEvery = NLog.Targets.FileArchivePeriod.Day,
                MaxArchiveFiles = 7,
                ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.Date,
            };

            var consoleTarget = new NLog.Targets.ConsoleTarget()
            {
                Layout = @"${longdate}└┤${level:uppercase=true}└┤${logger}└┤${stacktrace}└┤${message} ${exception}",
            };

            // The rules are not final, so one event can reach several targets. An Error from a
            // logger named "mqtt" is written to all four targets, while an Info from other loggers
            // goes only to "all".
            config.AddRule(NLog.LogLevel.Info, NLog.LogLevel.Fatal, fileTarget);
            config.AddRule(NLog.LogLevel.Error, NLog.LogLevel.Fatal, errorTarget);
            config.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Fatal, consoleTarget);
            // The "mqtt" target receives events only from loggers whose name matches "mqtt".
            config.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Fatal, encErrorTarget, "mqtt");

            NLog.LogManager.Configuration = config;

            // Assigned last, so any logging call made before this point would hit a null DZLogger.
            DZLogger = NLog.LogManager.GetCurrentClassLogger();
            DZLogger.Info("NLogInit Complete!");
        }

        //20230613 폴더명(BizboxA -> BizboxA_XXXXXX) 변경. 신규 환경에서는 기존 LocalAppData/BizboxA폴더를 이동, 아예 환경이 없을 시에는 폴더만 생성.
        private static void OldLocalDataCopy(string newLocal)
        {
            // Cases: same path, so the folder is just ensured; old folder only, so it is moved;
            // both exist, so the new folder is deleted recursively and the old one moved in its
            // place; neither exists, so the new folder is created.
            string oldLocal = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BizboxA");

            if (newLocal == oldLocal)
            {
                if (!Directory.Exists(oldLocal))
                    Directory.CreateDirectory(oldLocal);
                return;
            }
                
            if (Directory.Exists(oldLocal) && !Directory.Exists(newLocal))
            {
                Directory.Move(oldLocal, newLocal);
                return;
            }
            if (Directory.Exists(oldLocal) && Directory.Exists(newLocal))  // 기존 Local파일, 신규Local파일 있을 시에는 신규Local 폴더 삭제 후 복사.
            {
                // Recursive delete is required because Directory.Move fails when the destination
                // already exists.
                Directory.Delete(newLocal, true);
                Directory.Move(oldLocal, newLocal);
                return;
            }
                       
            if (!Directory.Exists(newLocal))
                Directory.CreateDirectory(newLocal);
        }
    }
}
