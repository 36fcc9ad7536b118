/*
 * Static helpers that the client's windows share: local paths, image fetch and decode, file reads,
 * chat room windows, push-notice routing, SSO links, notification popups, printing and logging.
 * Server calls follow one pattern: string inputs go in lDic, and a request class writes its result
 * object back into rDic under a key such as 'roomCheckResult', which the caller then reads. Work
 * that touches a form checks InvokeRequired and moves to that form's UI thread with BeginInvoke or
 * Invoke. Slow work runs on MakeThread threads, the thread pool or CommonUtils.asyncFunc. Shared
 * static state: the image cache, the print text fields, the cached MAC address and profile base
 * URL, and UserInfo's session cookies, which every HTTP call here sends.
 */
using BizboxA.PushMqtt.PushModel;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Main;
using CysaRex.ObjData;
using CysaRex.Properties;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Chat;
using CysaRex.Win_LogViewer;
using CysaRex.Win_MsgBox;
using CysaRex.Win_Post;
using CysaRex.Win_PostBox;
using CysaRex.Win_PostBox.Control;
using CysaRex.Win_PostWrite;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;
using static CysaRex.Info.FormsMgr;
using MessageBox = System.Windows.Forms.MessageBox;
using WinForms = System.Windows.Forms;
using PushModel = BizboxA.PushMqtt.PushModel;
using FileInfo = CysaRex.Service.ResponseService.FileInfo;
using Room = CysaRex.Service.ResponseService.Room;

namespace CysaRex.Service
{
    public class Common
    {
        /// <summary>
        /// Shared NLog logger for every static method here; the Write*Log helpers write to it after
        /// echoing the text to the log viewer window.
        /// </summary>
        private static ILogger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Text still to be printed; PrintPage cuts each page's characters off its front, and Print
        /// reloads it before each preview.
        /// </summary>
        private static string stringToPrint = string.Empty;
        /// <summary>
        /// Full print text, kept so PrintPage can restore stringToPrint after the last page and the
        /// preview can be rendered or printed again from the start.
        /// </summary>
        private static string originToPrint = string.Empty;
        /// <summary>
        /// Created signaled, so the first WaitOne on it would pass without blocking.
        /// </summary>
        private static AutoResetEvent m_createChatRoom = new AutoResetEvent(true);
        /// <summary>
        /// Document of the current print preview; Print disposes and replaces it on each call, so
        /// PrintPage handlers from earlier previews stay on the old object.
        /// </summary>
        private static PrintDocument printDoc;
        /// <summary>
        /// Downloaded image bytes keyed by URL plus any form fields; GetImgBytes stores only
        /// non-empty results and no code here removes entries, so each key is fetched once for the
        /// life of the process.
        /// </summary>
        private static Dictionary<string, byte[]> _cachedImg = new Dictionary<string, byte[]>();

        /// <summary>
        /// Matches a URL that has the path named in the pattern followed by at least one more
        /// character, such as a query string; a URL that ends exactly at that path doesn't match.
        /// SetLink swaps matching URLs for an SSO logon URL.
        /// </summary>
        private const string onefficePattern = @"^.+/oneffice/oneffice.do.+$";

        /// <summary>
        /// Returns the name of the method that called it: frame 0 is this method and frame 1 its
        /// caller; NoInlining keeps this method as its own frame so index 1 still points at the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentMethod()
        {
            StackTrace st = new StackTrace();
            StackFrame sf = st.GetFrame(1);

            return sf.GetMethod().Name;
        }
        public static List<AtObj> GetMentionList(string content)
        {
            // Both quoted groups are optional, so a token with empty quotes, as in empseq="",
            // still matches.
            Regex pattern = new Regex(@"\|>@empseq=""([^""]+)?"",name=""([^""]+)?""@<\|");
            List<AtObj> rList = new List<AtObj>();

            foreach (Match m in pattern.Matches(content))
            {
                AtObj obj = new AtObj(m.Value);
                rList.Add(obj);
            }

            return rList;
        }
        /// <summary>
        /// Each read creates a new GUID string in the default hyphenated form, so repeated reads
        /// give different values.
        /// </summary>
        public static string GetGuid
        {
            get
            {
                return Guid.NewGuid().ToString();
            }
        }
        /// <summary>
        /// Builds the profile image folder under the user's local application data; with a user id
        /// it appends id + '.jpg' straight onto that path with no separator added here, so
        /// PRF_IMG_PATH decides whether the name lands inside the folder. Any exception is logged
        /// and whatever was built so far is returned, which can be an empty string.
        /// </summary>
        public static string GetPrfImgPath(string userId = "")
        {
            string returnVal = string.Empty;
            try
            {
                returnVal = Path.Combine(
                   Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                   CysaRex.Info.Constant.PRF_IMG_PATH
                );
                if (!string.IsNullOrEmpty(userId))
                {
                    returnVal += userId + ".jpg";
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            return returnVal;
        }
        /// <summary>
        /// Same scheme as GetPrfImgPath for the SQLite folder: without a name it returns the folder
        /// path, and with a name 'x' it appends 'x.sqlite' with no separator added here.
        /// </summary>
        public static string GetSqlite(string fileNm = "")
        {
            string returnVal = string.Empty;
            try
            {
                returnVal = Path.Combine(
                   Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                   CysaRex.Info.Constant.SQLITE_PATH
                );
                if (!string.IsNullOrEmpty(fileNm))
                {
                    returnVal += fileNm + ".sqlite";
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            return returnVal;
        }

        /// <summary>
        /// Reads a section of the application config; the 'as' cast gives null both when the
        /// section is missing and when it isn't a NameValueCollection.
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection GetConfigSection(string sectionName)
        {
            return System.Configuration.ConfigurationManager.GetSection(sectionName) as System.Collections.Specialized.NameValueCollection;
        }

        /// <summary>
        /// Cache behind MacAddress; stays null until an interface with a non-empty physical address
        /// is found.
        /// </summary>
        private static string macAddress;
        public static string MacAddress
        {
            get
            {
                // Scans interfaces in the order GetAllNetworkInterfaces returns them and keeps the
                // first non-empty address, whose ToString is the hex digits with no separators.
                // When no interface has one, nothing is cached, the property returns null, and the
                // next read scans again.
                if (string.IsNullOrEmpty(macAddress))
                {
                    NetworkInterface[] networkInterface = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface x in networkInterface)
                    {
                        PhysicalAddress address = x.GetPhysicalAddress();
                        if (address == null || address.ToString().Equals(""))
                        {
                            continue;
                        }
                        else
                        {
                            macAddress = address.ToString();
                            break;
                        }
                    }
                }
                return macAddress;
            }
        }


        /// <summary>
        /// Maps employees to profile thumbnail URLs for a list of employee seqs. The seqs are
        /// quoted and comma-joined for GetGhostEmpInfo, and its rows are cut to one per EmpSeq.
        /// Without bIsMsg the login user is left out; with it the login user stays. Keys are EmpSeq
        /// + '_' + PicFileId, so a changed picture gives a new key. Any exception is logged and an
        /// empty dictionary returned.
        /// </summary>
        public static Dictionary<string, string> GetMainPrfImgList(List<string> _searchParam, bool bIsMsg = false)
        {
            try
            {
                IEnumerable<Emp> usersByEmpSeq = null;
                // For seqs 1 and 2 the argument becomes "'1','2'"; the grouping keeps the first
                // row per EmpSeq.
                IEnumerable<Emp> ghostEmpInfo = Emp.GetGhostEmpInfo(string.Join(",", _searchParam.Select(r => "'" + r + "'"))).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault());

                if (!bIsMsg)
                {
                    // This join runs over _searchParam, so a seq repeated in the input yields the
                    // same employee twice; ToDictionary then throws on the repeated key, and the
                    // generic catch returns an empty dictionary.
                    usersByEmpSeq = (from r in _searchParam
                                     where r != UserInfo.loginInfo.empSeq
                                     join o in ghostEmpInfo on r equals o.EmpSeq
                                     select o);
                }
                else
                {
                    // Here the joined rows are grouped again by EmpSeq, so repeated input seqs
                    // still give unique dictionary keys.
                    usersByEmpSeq = (from r in _searchParam
                                     join o in ghostEmpInfo on r equals o.EmpSeq
                                     select o).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault());
                }

                if (usersByEmpSeq.Count() > 0)
                {
                    // Each value is the thumbnail URL from GetUserPrfImgUrl(true, ...); the
                    // employee's seq and picture id go into both the key and the URL.
                    return usersByEmpSeq.ToDictionary(x => x.EmpSeq + "_" + x.PicFileId, x => Common.GetUserPrfImgUrl(true, x.EmpSeq, x.PicFileId));
                }

                return new Dictionary<string, string>();
            }
            catch (DefaultServiceException dE)
            {
                WriteErrorLog("GetMainPrfImgList(Default)", string.Empty, dE);
                return new Dictionary<string, string>();
            }
            catch (Exception e)
            {
                WriteErrorLog("GetMainPrfImgList", string.Empty, e);
                return new Dictionary<string, string>();
            }
        }
        public static void SetChatPrfImages(List<Chat> _chatList)
        {
        }
        public static void SetChatPrfImages(List<SearchChat> _chatList)
        {
        }

        /// <summary>
        /// Builds a frozen BitmapImage from a URL or a file path. IgnoreImageCache makes WPF reload
        /// the source instead of reusing an earlier decode of the same URI. A non-zero size decodes
        /// to size by size pixels, which stretches non-square images. Freezing lets the image be
        /// used from threads other than the one that made it.
        /// </summary>
        public static BitmapImage GetImgData(string url, int size = 0)
        {
            Uri urlUri = new Uri(url, UriKind.RelativeOrAbsolute);
            BitmapImage image = new BitmapImage();

            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad; //바인딩 오류 방지를 위해 이미지를 완전히 캐시한다.
            image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            if (size != 0) { image.DecodePixelHeight = image.DecodePixelWidth = size; }
            image.UriSource = urlUri;
            image.EndInit();
            if (image.CanFreeze) { image.Freeze(); }

            return image;
        }

        /// <summary>
        /// Opens office documents in the HTML document viewer. Only the listed extensions pass, and
        /// the check is case-sensitive, so 'DOCX' returns without opening. The request gets the
        /// file id, serial, path seq, view page and, when set, the chat id. The code then reads
        /// dic["getUrl"] from the same dictionary after GetAttachFile; if that key is absent, the
        /// KeyNotFoundException is logged and nothing opens.
        /// </summary>
        public static void ShowDocViewer(FileInfo fileInfo, string pathSeq, string chatId = "")
        {
            try
            {
                _logger.Info(GetCurrentMethod());
                if (fileInfo != null)
                {
                    if (!(new[] { "hwp", "doc", "docx", "ppt", "pptx", "xls", "xlsx" }.Contains(fileInfo.fileExtsn)))
                    {
                        return;
                    }


                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic["fileId"] = fileInfo.fileId;
                    dic["fileSn"] = fileInfo.fileSn;
                    dic["pathSeq"] = pathSeq;
                    dic["htmlView"] = "document.html";
                    if (!string.IsNullOrEmpty(chatId))
                    {
                        dic["chatId"] = chatId;
                    }


                    AttachFileDownloadRequest req = new AttachFileDownloadRequest();
                    req.GetAttachFile(dic);

                    Win_HtmlView.DocViewer viewer = new Win_HtmlView.DocViewer(dic["getUrl"]);
                    viewer.Show();

                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        private static bool IsLocalPath(string p)
        {
            if (p.StartsWith(@"http:\") || p.StartsWith(@"https:\"))
            {
                return false;
            }

            return new Uri(p).IsFile;
        }

        /// <summary>
        /// Returns image bytes, or null for an empty URL or when nothing usable comes back. Local
        /// files are scaled down and re-encoded as BMP, without caching. Remote URLs are looked up
        /// in _cachedImg first, then fetched as a POST of _coll or a plain GET with the session
        /// cookies.
        /// </summary>
        public static byte[] GetImgBytes(string url, System.Collections.Specialized.NameValueCollection _coll = null)
        {
            if (string.IsNullOrEmpty(url)) return null;

            byte[] returnBT = null;

            if (IsLocalPath(url))
            {
                try
                {
                    using (System.Drawing.Image img = System.Drawing.Image.FromFile(url))
                    {
                        int width = img.Width;
                        int height = img.Height;

                        // Caps the width at 300 and keeps the aspect ratio with integer math:
                        // 1200x800 becomes 300x200, and 1000x333 becomes 300x99 because 99900/1000
                        // truncates. Narrower images keep their size.
                        if (width > 300)
                        {
                            width = 300;
                            height = (width * img.Height) / img.Width;
                        }

                        using (Bitmap bitmap = new Bitmap(width, height))
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                            // SourceCopy replaces the new bitmap's pixels rather than blending the
                            // drawn image with them.
                            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                            g.DrawImage(img, 0, 0, width, height);

                            using (MemoryStream ms = new MemoryStream())
                            {
                                // BMP keeps the bytes uncompressed; any failure while loading or
                                // scaling the file leaves returnBT null, so the method returns
                                // null rather than throwing.
                                bitmap.Save(ms, ImageFormat.Bmp);
                                returnBT = ms.ToArray();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    returnBT = null;
                }

                return returnBT == null || returnBT.Length == 0 ? null : returnBT;
            }

            // The cache key is the URL with the form fields appended as k=v pairs joined by '&',
            // and nothing between URL and fields: url 'u' with a=1 and b=2 gives 'ua=1&b=2'.
            // Without fields the key is the URL alone.
            string colStr = _coll != null ? string.Join("&", _coll.AllKeys.Select(k => k + "=" + _coll[k])) : "";
            string keyStr = string.Format("{0}{1}", url, colStr);
            if (_cachedImg.ContainsKey(keyStr)) { return _cachedImg[keyStr]; }

            // A new WebClient per call, with no proxy, a fixed user-agent header and the default
            // Windows credentials; finally disposes it whether the request succeeds or not.
            WebClient wc = new WebClient();
            wc.Proxy = null;
            wc.Headers.Add("user-agent", "Zalvinor ICT Group PC Messenger");
            wc.Credentials = CredentialCache.DefaultCredentials;

            try
            {
                // All session cookies go into one Cookie header joined with '; ', so the server
                // sees the request as part of the logged-in session.
                if (UserInfo.SeesionCookies != null)
                {
                    wc.Headers.Add(HttpRequestHeader.Cookie, string.Join("; ", UserInfo.SeesionCookies.Select(c => c.ToString())));
                }

                DateTime beginTime = DateTime.Now;

                // With form fields the request is a POST of those values through UploadValues;
                // otherwise it is a GET through DownloadData.
                if (_coll != null)
                {
                    returnBT = wc.UploadValues(url, _coll);
                }
                else
                {
                    returnBT = wc.DownloadData(url);
                }

                // Only non-empty results are cached, so a failed or empty download is tried again
                // on the next call.
                if (returnBT != null && returnBT.Length > 0) { _cachedImg[keyStr] = returnBT; }

                DateTime endTime = DateTime.Now;
                // Logs each network fetch with start, end and total milliseconds; cache hits
                // return earlier and write no log line.
                _logger.Info(string.Format("[Img Download time] {0} (start: {1}, end: {2}, total: {3})", url, beginTime.ToString("HH:mm:ss.fff"), endTime.ToString("HH:mm:ss.fff"), (endTime - beginTime).TotalMilliseconds));
            }
            catch (Exception exc)
            {
                returnBT = null;
                _logger.Error(exc);
            }
            finally
            {
                wc.Dispose();
            }

            if (returnBT != null && returnBT.Length > 0) { return returnBT; }
            return null;
        }

        /// <summary>
        /// Reads the default value of the chrome.exe App Paths key under HKEY_LOCAL_MACHINE, which
        /// holds the browser's full path; a missing key or any error gives an empty string.
        /// </summary>
        public static string GetChromePath()
        {
            try
            {
                string ret = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe";
                Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ret);
                if (reg == null)
                {
                    _logger.Info("Not found key: chrome.exe");
                    return string.Empty;
                }

                return reg.GetValue("", string.Empty) as string;
            }
            catch (Exception e)
            {
                _logger.Error(e);

                return string.Empty;
            }
        }

        /// <summary>
        /// Decodes bytes into a frozen BitmapImage. Null or empty input gives null, and decode
        /// errors are logged and also give null.
        /// </summary>
        public static BitmapImage ToImage(byte[] array)
        {
            try
            {
                if (array == null || array.Length == 0)
                {
                    return null;
                }

                BitmapImage image = new BitmapImage();
                using (MemoryStream stream = new MemoryStream(array))
                {
                    stream.Position = 0;
                    image.BeginInit();
                    image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                    // OnLoad makes EndInit read the whole stream at once; without it the image
                    // would read the MemoryStream later, after the using block has disposed it.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = null;
                    image.StreamSource = stream;
                    image.EndInit();
                    if (image.CanFreeze) { image.Freeze(); }
                }
                return image;
            }
            catch (Exception e)
            {
                WriteErrorLog("ToImage", "Error", e);
                return null;
            }
        }
        /// <summary>
        /// Appends labelled names, for the employees SearchResignedEmp returns, to an existing name
        /// list. WorkStatus '999' adds the bare name, '004' prefixes Leave_Text, and any other
        /// status prefixes Retirement_Text. With empNmList 'A, B' and one '004' result the output
        /// is 'A, B, ' + Leave_Text + name; if both parts are empty the output is 'Unknown'.
        /// </summary>
        public static string GetResignedUserList(List<string> empList, string empNmList = "")
        {
            IEnumerable<ResignedEmp> retiredUsers = Emp.SearchResignedEmp(empList);
            string retireEmpNmList = string.Join(", ", retiredUsers.Select(r => r.WorkStatus != "999" ? (r.WorkStatus == "004" ? Resources.Leave_Text + r.EmpName : Resources.Retirement_Text + r.EmpName) : r.EmpName));

            // Joins with ', ' only when both sides have text, so there is no leading or trailing
            // separator; otherwise the non-empty side, or an empty string, is kept.
            if (!string.IsNullOrEmpty(empNmList) && !string.IsNullOrEmpty(retireEmpNmList))
            {
                empNmList = string.Join(", ", empNmList, retireEmpNmList);
            }
            else
            {
                empNmList += retireEmpNmList;
            }

            if (string.IsNullOrEmpty(empNmList))
            {
                empNmList = "Unknown";
            }

            return empNmList;
        }

        /// <summary>
        /// From the loaded organisation list, returns the given seqs whose WorkStatus is '004', one
        /// per seq; seqs absent from the list are dropped.
        /// </summary>
        public static List<string> GetLeaveUserEmpList(List<string> empList)
        {
            return UserInfo.OrgEmpList.Where(u => empList.Contains(u.EmpSeq) && u.WorkStatus.Equals("004")).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).Select(u => u.EmpSeq).ToList();
        }

        /// <summary>
        /// Builds Receiver entries for the employees SearchResignedEmp returns, labelled as in
        /// GetResignedUserList, shown as logged off and flagged IsResignedUser, with empty
        /// position, email and mobile.
        /// </summary>
        public static List<Receiver> GetResignedReceiver(List<string> empList)
        {
            IEnumerable<ResignedEmp> retiredUsers = Emp.SearchResignedEmp(empList);
            return retiredUsers.Select(r => new Receiver()
            {
                empName = r.WorkStatus != "999" ? (r.WorkStatus == "004" ? Resources.Leave_Text + r.EmpName : Resources.Retirement_Text + r.EmpName) : r.EmpName,
                empSeq = r.EmpSeq,
                positionName = string.Empty,
                email = string.Empty,
                mobile = string.Empty,
                UserState = Win_PostBox.Control.USER_STATE.LOGOFF,
                IsResignedUser = true
            }).ToList();
        }

        /// <summary>
        /// Same labelling as GetResignedReceiver, in the RecvEmpInfo shape that MakeMsgDetailInfo
        /// appends after the active receivers.
        /// </summary>
        public static List<RecvEmpInfo> GetRecvEmpInfo(List<string> empList)
        {
            IEnumerable<ResignedEmp> retiredUsers = Emp.SearchResignedEmp(empList);
            return retiredUsers.Select(r => new RecvEmpInfo()
            {
                EmpNm = r.WorkStatus != "999" ? (r.WorkStatus == "004" ? Resources.Leave_Text + r.EmpName : Resources.Retirement_Text + r.EmpName) : r.EmpName,
                empSeq = r.EmpSeq,
                UserState = Win_PostBox.Control.USER_STATE.LOGOFF,
                ReceiverTip = string.Empty
            }).ToList();
        }

        /// <summary>
        /// The session cookies the server set, for a call made outside the protocol requests.
        /// </summary>
        public static CookieContainer GetCookies()
        {
            // Builds a new container on each call; with no session cookies it is returned empty.
            CookieContainer container = new CookieContainer();
            if (UserInfo.SeesionCookies != null)
            {
                foreach (Cookie cookie in UserInfo.SeesionCookies)
                {
                    container.Add(cookie);
                }
            }
            return container;
        }

        /// <summary>
        /// Sends a HEAD request with the session cookies to check whether a file exists with
        /// content. Only a positive Content-Length gives true. A response without that header
        /// reports -1 and gives false. Errors such as a 404, which GetResponse raises as a
        /// WebException, are logged and also give false.
        /// </summary>
        public static bool HasWebFile(string path)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(path);
                req.Proxy = null;
                req.Method = "HEAD";
                CookieContainer container = new CookieContainer();
                if (CysaRex.Info.UserInfo.SeesionCookies != null)
                {
                    foreach (Cookie cookie in CysaRex.Info.UserInfo.SeesionCookies)
                    {
                        container.Add(cookie);
                    }
                }
                req.CookieContainer = container;
                using (WebResponse response = req.GetResponse())
                {
                    long blockLength = response.ContentLength;

                    response.Close();

                    return blockLength > 0 ? true : false;
                }
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e);
                return false;
            }
        }


        /// <summary>
        /// Returns the employee's profile thumbnail URL when a HEAD request finds it with a
        /// positive Content-Length, else null. A missing id of either kind returns null before any
        /// request. The lambda performs the same check as HasWebFile but logs failures through
        /// WriteErrorLog.
        /// </summary>
        public static string GetPrfImg(string _picFileId, string _empSeq)
        {
            if (string.IsNullOrEmpty(_picFileId) || string.IsNullOrEmpty(_empSeq))
            {
                return null;
            }

            Func<string, bool> _hasImage = new Func<string, bool>(s =>
            {
                try
                {
                    HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(s);
                    req.Proxy = null;
                    req.Method = "HEAD";
                    CookieContainer container = new CookieContainer();
                    if (CysaRex.Info.UserInfo.SeesionCookies != null)
                    {
                        foreach (Cookie cookie in CysaRex.Info.UserInfo.SeesionCookies)
                        {
                            container.Add(cookie);
                        }
                    }
                    req.CookieContainer = container;
                    using (WebResponse response = req.GetResponse())
                    {
                        long blockLength = response.ContentLength;

                        response.Close();

                        return blockLength > 0 ? true : false;
                    }
                }
                catch (Exception e)
                {
                    WriteErrorLog("GetPrfImg", "Error", e);
                    return false;
                }
            });
            string _path = GetUserPrfImgUrl(true, _empSeq, _picFileId);
            if (_hasImage(_path)) { return _path; }

            return null;
        }
        /// <summary>
        /// Case-insensitive check of an extension, given without its dot, against jpg, png, gif,
        /// bmp and jpeg. 'JPG' passes; '.jpg' and 'tiff' don't; null or empty gives false.
        /// </summary>
        public static bool HasThumImage(string extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }

            extension = extension.ToLower();
            return (
                ("jpg".Equals(extension)) ||
                ("png".Equals(extension)) ||
                ("gif".Equals(extension)) ||
                ("bmp".Equals(extension)) ||
                ("jpeg".Equals(extension))
            );
        }
        /// <summary>
        /// Returns the FileInfo only when the file exists, else null; an invalid path string still
        /// throws from the FileInfo constructor.
        /// </summary>
        public static System.IO.FileInfo GetFileInfo(string filePath)
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);

            if (fileInfo.Exists) return fileInfo;

            return null;
        }
        /// <summary>
        /// Returns a file's length in bytes, or 0 when it doesn't exist. Opening with
        /// FileShare.ReadWrite lets it measure a file that another handle has open for writing.
        /// Errors are logged and rethrown, and finally closes the stream either way.
        /// </summary>
        public static long GetFileBlockSize(string filePath)
        {
            FileStream fileStream = null;
            long blockLength = 0;

            try
            {
                System.IO.FileInfo file = new System.IO.FileInfo(filePath);
                if (file.Exists)
                {
                    fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    if (fileStream.CanRead && fileStream.CanSeek)
                    {
                        blockLength = fileStream.Length;
                    }
                }
            }
            catch (Exception e)
            {
                WriteErrorLog("GetFileBlockSize", "Common", e);
                throw e;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return blockLength;
        }
        /// <summary>
        /// Reads a whole file into a new array sized by GetFileBlockSize. A missing or empty file
        /// gives null; errors are logged and rethrown. The file is opened again after measuring, so
        /// the array has the length seen at measuring time and one Read fills it from offset 0.
        /// </summary>
        public static byte[] GetFileBlockBuffer(string filePath)
        {
            byte[] buffer = null;
            FileStream fileStream = null;
            BinaryReader reader = null;

            try
            {
                long length = GetFileBlockSize(filePath);
                if (length > 0)
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(filePath);
                    if (file.Exists)
                    {
                        fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                        if (fileStream.CanRead && fileStream.CanSeek)
                        {
                            reader = new BinaryReader(fileStream);
                            buffer = new byte[length];

                            reader.BaseStream.Seek(0, SeekOrigin.Begin);
                            reader.Read(buffer, 0, buffer.Length);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                WriteErrorLog("GetFileBlockBuffer", "Common", e);
                throw e;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return buffer;
        }

        /// <summary>
        /// Concatenates several files into one array in the given order. The array is sized by the
        /// sum of their lengths, and each file's bytes follow the previous file's bytes: files of
        /// 10 and 5 bytes fill indexes 0-9 and 10-14.
        /// </summary>
        public static byte[] GetFileBlockBuffer(string[] filePaths)
        {
            byte[] buffer = null;
            FileStream fileStream = null;
            BinaryReader reader = null;

            try
            {
                // FileInfo.Length throws for a missing file, so a missing path fails here, before
                // anything is read, and the exception is rethrown to the caller.
                buffer = new byte[GetFileBlockSize(filePaths)];
                int offset = 0;

                for (int i = 0; i < filePaths.Length; i++)
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(filePaths[i]);
                    if (file.Exists)
                    {
                        fileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                        if (fileStream.CanRead && fileStream.CanSeek)
                        {
                            reader = new BinaryReader(fileStream);
                            reader.BaseStream.Seek(0, SeekOrigin.Begin);
                            // Each Read is limited to the space left in the array, and offset
                            // advances by the count that Read actually returned.
                            offset += reader.Read(buffer, offset, buffer.Length - offset);
                        }
                        fileStream.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return buffer;
        }

        /// <summary>
        /// Copies source into destination in chunks of size bytes until Read returns 0; with size 0
        /// every Read asks for nothing and returns 0, so nothing is copied.
        /// </summary>
        private static void CopyStream(long size, System.IO.Stream destination, System.IO.Stream source)
        {
            int read;
            byte[] buffer = new byte[size];

            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, read);
            }
        }

        /// <summary>
        /// Sums the lengths of the given files without opening them; a missing file throws
        /// FileNotFoundException from FileInfo.Length, which is logged and rethrown.
        /// </summary>
        public static long GetFileBlockSize(string[] filePaths)
        {
            FileStream fileStream = null;
            long blockLength = 0;

            try
            {
                blockLength = filePaths.Select(f => new System.IO.FileInfo(f).Length).Sum();
            }
            catch (Exception e)
            {
                WriteErrorLog("GetFileBlockSize", "Common", e);
                throw e;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return blockLength;
        }
        /// <summary>
        /// Looks up a chat window by room id through FormsMgr; the callers here treat null as no
        /// open window for that room.
        /// </summary>
        public static Win_Chat.ChattingRoom GetChattingRoom(string _roomId)
        {
            return FormsMgr.GetChatRoom(_roomId);
        }
        /// <summary>
        /// Returns MyGrpShallowCopy from the first main window that isn't disposed, or null when
        /// none is open.
        /// </summary>
        public static Control.ItemControl.MyGroupControl GetShallowMyGrp()
        {
            MainForm mainForm = WinForms.Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => !f.IsDisposed);
            if (mainForm != null)
            {
                return mainForm.mainTab.MyGroup.MyGrpShallowCopy(); ;
            }
            return null;
        }
        /// <summary>
        /// Same lookup as GetShallowMyGrp, returning the organisation tab's OrgShallowCopy.
        /// </summary>
        public static Control.ItemControl.OrgControl GetShallowOrg()
        {
            MainForm mainForm = WinForms.Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => !f.IsDisposed);
            if (mainForm != null)
            {
                return mainForm.mainTab.Org.OrgShallowCopy();
            }
            return null;
        }
        /// <summary>
        /// Formats a byte count in the largest 1024-based unit it reaches, using '##.#': 1536 gives
        /// '1.5KB', and 1048576 gives '1MB' because a whole value drops the decimal. Below 1024,
        /// 500 gives '500.0Byte'. Zero or less stays '0B'.
        /// </summary>
        public static string GetFileSizeDesc(double fileSize)
        {
            string resultDesc = "0B";

            if (fileSize >= 1073741824)
            {
                resultDesc = string.Format("{0:##.#}", fileSize / 1073741824) + "GB";
            }
            else if (fileSize >= 1048576)
            {
                resultDesc = string.Format("{0:##.#}", fileSize / 1048576) + "MB";
            }
            else if (fileSize >= 1024)
            {
                resultDesc = string.Format("{0:##.#}", fileSize / 1024) + "KB";
            }
            else if (fileSize > 0 && fileSize < 1024)
            {
                resultDesc = fileSize.ToString("f1") + "Byte";
            }

            return resultDesc;
        }
        /// <summary>
        /// Formats fileSize in the unit that maxFileSize reaches, with no suffix, so a value and
        /// its limit can be shown in one unit: 524288 against a 2097152 maximum is shown in MB as
        /// '.5', since '##.#' drops the zero before the point. A maximum below 1024 shows bytes
        /// with one decimal only when fileSize is also below 1024; other cases, including a maximum
        /// of 0 or less, give '0'.
        /// </summary>
        public static string GetFileSize(double fileSize, double maxFileSize)
        {
            string resultDesc = "0";

            if (maxFileSize >= 1073741824)
            {
                resultDesc = string.Format("{0:##.#}", fileSize / 1073741824);
            }
            else if (maxFileSize >= 1048576)
            {
                resultDesc = string.Format("{0:##.#}", fileSize / 1048576);
            }
            else if (maxFileSize >= 1024)
            {
                resultDesc = string.Format("{0:##.#}", fileSize / 1024);
            }
            else if (maxFileSize > 0 && fileSize < 1024)
            {
                resultDesc = fileSize.ToString("f1");
            }

            return resultDesc;
        }

        /// <summary>
        /// Modal WinForms box with an OK button and the exclamation icon; this helper takes the
        /// title first, while MessageBox.Show takes the text first.
        /// </summary>
        public static void ShowOKMsgBox(string title, string msg)
        {
            MessageBox.Show(msg, title, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Sends a line to the log viewer window when FormsMgr returns one; BeginInvoke posts it to
        /// the viewer's UI thread without waiting, so callers on worker threads don't block on the
        /// UI.
        /// </summary>
        private static void SendLogToViewer(string msg)
        {
            LogViewerForm logView = FormsMgr.GetLogViewForm();
            if (logView != null)
            {
                if (logView.InvokeRequired)
                {
                    logView.BeginInvoke(new Action(() =>
                    {
                        logView.SetLogMsg(msg);
                    }));
                }
                else
                    logView.SetLogMsg(msg);
            }
        }
        /// <summary>
        /// Writes the exception to the viewer as one block with the comment, method name, message
        /// and stack trace, then to NLog.
        /// </summary>
        public static void WriteErrorLog(string methodName, string comment, Exception ex)
        {
            SendLogToViewer(string.Format("Error {0}-Method[{1}] {2}\r\n    TRACE[\r\n{3}\r\n]", comment, methodName, ex.Message, ex.StackTrace));
            _logger.Error(ex);
        }

        /// <summary>
        /// Passes straight to WriteErrorLog, so exceptions logged through this name also go in at
        /// error level.
        /// </summary>
        public static void WriteLog(string methodName, string comment, Exception ex)
        {
            WriteErrorLog(methodName, comment, ex);
        }

        /// <summary>
        /// Text-only form: the message goes to the viewer without a trace, and to NLog at error
        /// level.
        /// </summary>
        public static void WriteErrorLog(string methodName, string comment, string msg)
        {
            SendLogToViewer(string.Format("Error {0}-Method[{1}] {2}", comment, methodName, msg));
            _logger.Error(msg);
        }

        /// <summary>
        /// Writes only when MsgInfo.DebugYn equals Constant.YES; otherwise the call does nothing.
        /// </summary>
        public static void WriteDebugLog(string methodName, string message)
        {
            if (MsgInfo.DebugYn == Constant.YES)
            {
                SendLogToViewer(string.Format("Debug -Method[{0}] [{1}]", methodName, message));
                _logger.Debug(message);
            }
        }

        /// <summary>
        /// Echoes to the viewer with the method name, and to NLog at info level with the message
        /// alone.
        /// </summary>
        public static void WriteInfoLog(string methodName, string message)
        {
            SendLogToViewer(string.Format("Info -Method[{0}] [{1}]", methodName, message));
            _logger.Info(message);
        }

        public static void WriteInfoLog(string msg)
        {
        }

        /// <summary>
        /// Opens or brings forward the chat window for a room. An open window is restored or
        /// activated. Otherwise room info comes from FormsMgr's cache or a SearchRoomInfo request,
        /// and a new window is built with the given timestamp and chat id. Being async void, it
        /// returns to its caller at the first await; errors are logged and shown in a box over f.
        /// </summary>
        public static async void ShowSearchChatRoom(WinForms.Form f, string roomId, string timeStamp = "0", string chatId = null)
        {
            try
            {
                ChattingRoom chatRoom = GetChattingRoom(roomId);
                if (chatRoom == null)
                {
                    Room room = FormsMgr.GetRoomInfo(roomId);
                    if (room == null)
                    {
                        // The request runs through CommonUtils.asyncFunc and is awaited, so the
                        // calling thread isn't held during the network call; any failure inside
                        // yields null, and the method then returns without opening anything.
                        SearchRoomInfoResult res = await CommonUtils.asyncFunc<SearchRoomInfoResult>(() =>
                        {
                            try
                            {
                                Dictionary<string, string> lDic = new Dictionary<string, string>();
                                Dictionary<string, object> rDic = new Dictionary<string, object>();
                                lDic["roomId"] = roomId;

                                SearchRoomInfoRequest req = new SearchRoomInfoRequest();
                                req.SetRoomInfo(lDic, rDic);

                                return rDic["searchRoomInfoResult"] as SearchRoomInfoResult;
                            }
                            catch (Exception e)
                            {
                                _logger.Error(e);
                                return null;
                            }
                        });

                        if (res == null)
                        {
                            return;
                        }

                        room = res.roomInfo;
                    }

                    // Marks the receiver whose empSeq equals roomLeaderEmpSeq as RoomOwner and
                    // clears the flag on every other receiver; with no leader the flags stay as
                    // received.
                    if (!string.IsNullOrEmpty(room.roomLeaderEmpSeq))
                    {
                        foreach (Receiver r in room.receiver)
                        {
                            r.RoomOwner = r.empSeq == room.roomLeaderEmpSeq;
                        }
                    }

                    // The title passed on is the room title when set, else ToFrom; GetChatRoom
                    // prefixes it with the member count for rooms of more than two.
                    chatRoom = GetChatRoom(room.receiver, room.roomId, room.roomType, room.roomAlarmYn, !string.IsNullOrEmpty(room.roomTitle) ? room.roomTitle : room.ToFrom, timeStamp, chatId);
                    chatRoom.RoomOwer = room.roomLeaderEmpSeq;
                    chatRoom.MarkYn = room.markYn;
                    chatRoom.ProjectId = room.projectId;
                    chatRoom.Show();
                }
                else
                {
                    // A minimized window goes back to maximized when its btnWinState toggle is
                    // checked and to normal otherwise, then is activated; InvokeRequired routes
                    // the change to the window's own thread.
                    if (chatRoom.WindowState == WinForms.FormWindowState.Minimized)
                    {
                        if (chatRoom.InvokeRequired)
                        {
                            chatRoom.BeginInvoke(new Action(() =>
                            {
                                chatRoom.WindowState = chatRoom.btnWinState.Checked ? WinForms.FormWindowState.Maximized : WinForms.FormWindowState.Normal;
                                chatRoom.Activate();
                            }));
                        }
                        else
                        {
                            chatRoom.WindowState = chatRoom.btnWinState.Checked ? WinForms.FormWindowState.Maximized : WinForms.FormWindowState.Normal;
                            chatRoom.Activate();
                        }
                    }
                    else
                    {
                        if (chatRoom.InvokeRequired)
                        {
                            chatRoom.BeginInvoke(new Action(chatRoom.Activate));
                        }
                        else
                        {
                            chatRoom.Activate();
                        }
                    }
                }
            }
            catch (DefaultServiceException dE)
            {
                WriteErrorLog("SetSearchPrjRoomList(Default)", f.GetType().Name, dE);
                MsgBox.Show(string.Empty, dE.Message, MsgBoxForm.MsgShow.Ok, f);
            }
            catch (Exception e)
            {
                WriteErrorLog("SetSearchPrjRoomList", f.GetType().Name, e);
                MsgBox.Show(string.Empty, e.Message, MsgBoxForm.MsgShow.Ok, f);
            }
        }

        /// <summary>
        /// Asks the server for the id of the one-to-one room with the given receivers. At least two
        /// receivers with an empSeq are needed; otherwise the case is logged and null returned.
        /// Errors are shown in a box over f and also give null, as does a response without
        /// 'roomCheckResult'.
        /// </summary>
        public static string GetOneOnOneRoomId(List<InsertRoomReceiver> recvList, WinForms.Form f, bool secret = false)
        {
            try
            {
                Dictionary<string, string> lDic = new Dictionary<string, string>();
                Dictionary<string, object> rDic = new Dictionary<string, object>();

                if (recvList.Where(r => !string.IsNullOrEmpty(r.empSeq)).Count() < 2)
                {
                    WriteErrorLog("GetOneOnOneRoomId", "empSeq is null", new Exception("1:1 대화 roomcheck : empSeq is null"));
                    return null;
                }

                //1:1 대화인 경우 roomType 1을 추가해준다.
                //일반 :1 , 보안 : 5
                lDic["roomType"] = secret ? "5" : "1";
                // The receiver list goes in rDic, the object dictionary, because lDic holds only
                // strings; the result is read back from the same rDic under 'roomCheckResult'.
                rDic["receiver"] = recvList;

                RoomCheckRequest.SetRoomCheck(lDic, rDic);
                if (rDic.ContainsKey("roomCheckResult"))
                {
                    string roomId = (rDic["roomCheckResult"] as RoomCheckResult).roomId;
                    return roomId;
                }
                else
                {
                    return null;
                }
            }
            catch (DefaultServiceException dE)
            {
                MsgBox.Show(string.Empty, dE.Message, MsgBoxForm.MsgShow.Ok, f);
                return null;
            }
            catch (Exception e)
            {
                MsgBox.Show(string.Empty, e.Message, MsgBoxForm.MsgShow.Ok, f);
                return null;
            }
        }

        /// <summary>
        /// Shows the chat window for a known room id. With no open window it fetches RoomDetail
        /// synchronously on the calling thread, marks the owner and builds the window with the
        /// default timestamp; an open window is restored or activated. Returns true once a window
        /// is shown or activated, and false for an empty id or after an error, which is shown in a
        /// box over f.
        /// </summary>
        public static bool ShowOneOnOneChatRoom(WinForms.Form f, string roomId)
        {
            try
            {
                if (!string.IsNullOrEmpty(roomId))
                {
                    ChattingRoom chatRoom = GetChattingRoom(roomId);
                    if (chatRoom == null)
                    {
                        Dictionary<string, string> lDic = new Dictionary<string, string>();
                        Dictionary<string, object> rDic = new Dictionary<string, object>();

                        lDic["roomId"] = roomId;

                        RoomDetailRequest.SetRoomDetail(lDic, rDic);

                        // When the response lacks 'roomDetailResult' this indexer throws
                        // KeyNotFoundException, which lands in the generic catch.
                        RoomDetailResult result = rDic["roomDetailResult"] as RoomDetailResult;

                        if (!string.IsNullOrEmpty(result.roomLeaderEmpSeq))
                        {
                            foreach (Receiver r in result.receiver)
                            {
                                r.RoomOwner = r.empSeq == result.roomLeaderEmpSeq;
                            }
                        }

                        chatRoom = GetChatRoom(result.receiver, result.roomId, result.roomType, result.roomAlarmYn, !string.IsNullOrEmpty(result.roomTitle) ? result.roomTitle : result.ToFrom);
                        chatRoom.RoomOwer = result.roomLeaderEmpSeq;
                        chatRoom.MarkYn = result.markYn;
                        chatRoom.Show();
                    }
                    else
                    {
                        if (chatRoom.WindowState == WinForms.FormWindowState.Minimized)
                        {
                            if (chatRoom.InvokeRequired)
                            {
                                chatRoom.BeginInvoke(new Action(() =>
                                {
                                    chatRoom.WindowState = chatRoom.btnWinState.Checked ? WinForms.FormWindowState.Maximized : WinForms.FormWindowState.Normal;
                                    chatRoom.Activate();
                                }));
                            }
                            else
                            {
                                chatRoom.WindowState = chatRoom.btnWinState.Checked ? WinForms.FormWindowState.Maximized : WinForms.FormWindowState.Normal;
                                chatRoom.Activate();
                            }
                        }
                        else
                        {
                            if (chatRoom.InvokeRequired)
                            {
                                chatRoom.BeginInvoke(new Action(chatRoom.Activate));
                            }
                            else
                            {
                                chatRoom.Activate();
                            }

                        }
                    }
                    return true;
                }
                return false;
            }
            catch (DefaultServiceException dE)
            {
                MsgBox.Show(string.Empty, dE.Message, MsgBoxForm.MsgShow.Ok, f);
                return false;
            }
            catch (Exception e)
            {
                MsgBox.Show(string.Empty, e.Message, MsgBoxForm.MsgShow.Ok, f);
                return false;
            }
        }

        /// <summary>
        /// Creates a chat window. roomType must be the name or number of a RoomType member, or
        /// Enum.Parse throws. With more than two receivers the title gets a count prefix: five
        /// receivers and ToFrom 'X' give '(5)X'. RoomStatus is wired to the first open MainForm's
        /// SetChatRoomInfo when one exists, and AddChatRoom is called with the window before it is
        /// returned, as OnChat also does.
        /// </summary>
        private static ChattingRoom GetChatRoom(List<Receiver> receiver, string roomId, string roomType, string roomAlarmYn, string ToFrom, string timeStamp = "0", string chatId = null)
        {
            string chatName = receiver.Count > 2 ? string.Format("({0}){1}", receiver.Count, ToFrom) : ToFrom;
            ChattingRoom chatRoom = new ChattingRoom((RoomType)Enum.Parse(typeof(RoomType), roomType), receiver, chatName, roomId, "Y".Equals(roomAlarmYn), timeStamp, chatId);

            MainForm mForm = WinForms.Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            if (mForm != null)
            {
                chatRoom.RoomStatus += new MainForm.OpenOrCloseRoom(mForm.SetChatRoomInfo);
            }

            AddChatRoom(chatRoom);
            return chatRoom;
        }

        /// <summary>
        /// Handles a chat push notice and does nothing while the messenger is locked. When the room
        /// has an open window, that window flashes if it isn't the active form; on a click it
        /// flashes again with the second argument set and is restored. Otherwise the room is
        /// loaded, and a new window is built and shown according to the chat alarm settings.
        /// </summary>
        private static void OnChat(PushModel.Notice notice, bool IsClick = false)
        {
            if (FormsMgr.IsMessengerLocked)
            {
                return;
            }

            System.Windows.Forms.Form activeForm = System.Windows.Forms.Form.ActiveForm;
            bool activeChat = activeForm is Win_Chat.ChattingRoom ||
                              activeForm is Win_PostWrite.PostWriteForm;

            // notice.data must be a Dictionary<string, object> holding a string 'roomId'; a
            // missing key throws KeyNotFoundException here, outside any try.
            ChattingRoom chatRoom = GetChattingRoom((string)((Dictionary<string, object>)notice.data)["roomId"]);

            if (chatRoom != null)
            {
                if (chatRoom != activeForm)
                {
                    Win32Utils.FlashWindowEx(chatRoom);
                }

                if (IsClick)
                {
                    Win32Utils.FlashWindowEx(chatRoom, true);
                    chatRoom.BeginInvoke(new Action(() =>
                    {
                        chatRoom.Activate();
                        chatRoom.WindowState = WinForms.FormWindowState.Normal;
                    }));
                }
                else
                {
                    // Without a click the open window is activated only when ALARM_ENABLE_CHAT and
                    // ALARM_SHOW_CHAT_MINIMIZE are both false; Invoke runs Activate on the
                    // window's thread and waits for it.
                    if (!CysaRex.DB.SettingInfo.AppSettingInfo.ALARM_ENABLE_CHAT && !CysaRex.DB.SettingInfo.AppSettingInfo.ALARM_SHOW_CHAT_MINIMIZE)
                    {
                        chatRoom.Invoke(new Action(() => { chatRoom.Activate(); }));
                    }
                }
            }
            else
            {
                try
                {
                    Room room;

                    // Room info comes from FormsMgr's cache first and from a synchronous
                    // SearchRoomInfo request otherwise; a missing or null result makes the
                    // following lines throw into the catch blocks, which show the message over the
                    // main window.
                    Room roomInfo = FormsMgr.GetRoomInfo((string)((Dictionary<string, object>)notice.data)["roomId"]);
                    if (roomInfo == null)
                    {
                        Dictionary<string, string> lDic = new Dictionary<string, string>();
                        Dictionary<string, object> rDic = new Dictionary<string, object>();
                        lDic["roomId"] = (string)((Dictionary<string, object>)notice.data)["roomId"];

                        SearchRoomInfoRequest req = new SearchRoomInfoRequest();
                        req.SetRoomInfo(lDic, rDic);

                        room = (rDic["searchRoomInfoResult"] as SearchRoomInfoResult).roomInfo;
                    }
                    else
                    {
                        room = roomInfo;
                    }

                    // Returns when FormsMgr reports this room as being prepared, so a second
                    // notice for the same room doesn't build another window.
                    if (FormsMgr.IsPreparingRoom(room.roomId)) return;


                    // The title is the room title when set; otherwise ToFrom, prefixed with the
                    // member count when there are more than two, as in GetChatRoom.
                    string chatName = !String.IsNullOrEmpty(room.roomTitle) ? room.roomTitle : room.receiver.Count > 2 ? string.Format("({0}){1}", room.receiver.Count, room.ToFrom) : room.ToFrom;

                    if (!string.IsNullOrEmpty(room.roomLeaderEmpSeq))
                    {
                        foreach (Receiver r in room.receiver)
                        {
                            r.RoomOwner = r.empSeq == room.roomLeaderEmpSeq;
                        }
                    }

                    // This path builds the window itself with timestamp '0' and hooks RoomStatus
                    // to FormsMgr.MainWindow, which must not be null here.
                    chatRoom = new ChattingRoom((RoomType)Enum.Parse(typeof(RoomType), room.roomType), room.receiver, chatName, room.roomId, "Y".Equals(room.roomAlarmYn), "0");
                    chatRoom.RoomStatus += new MainForm.OpenOrCloseRoom(FormsMgr.MainWindow.SetChatRoomInfo);
                    chatRoom.RoomOwer = room.roomLeaderEmpSeq;

                    AddChatRoom(chatRoom);

                    // IsImmediatelyNotice is true for a notice that arrived by itself and false
                    // when the user clicked one.
                    chatRoom.IsImmediatelyNotice = !IsClick;

                    // With the chat alarm disabled, the window may start minimized when
                    // ALARM_SHOW_CHAT_MINIMIZE is set, and a notification popup is raised through
                    // RefNoticeNotifyForm, posted to the main window's UI thread from a new STA
                    // thread.
                    if (!CysaRex.DB.SettingInfo.AppSettingInfo.ALARM_ENABLE_CHAT)
                    {
                        if (CysaRex.DB.SettingInfo.AppSettingInfo.ALARM_SHOW_CHAT_MINIMIZE)
                        {
                            chatRoom.WindowState = WinForms.FormWindowState.Minimized;
                        }

                        MakeThread(new ThreadStart(() =>
                        {
                            try
                            {
                                FormsMgr.MainWindow.BeginInvoke(new Action(() =>
                                {
                                    RefNoticeNotifyForm(notice, FormsMgr.MainWindow);
                                }));
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }));
                    }
                    // Shown after the alarm handling, so a Minimized WindowState set above applies
                    // when the window first appears.
                    chatRoom.SetClientSize();
                    chatRoom.Show();

                    if (IsClick)
                    {
                        chatRoom.Activate();
                    }
                    else
                    {
                        // Same rule as for an open window: without a click the new window is
                        // activated only when both alarm settings are off.
                        if (!CysaRex.DB.SettingInfo.AppSettingInfo.ALARM_ENABLE_CHAT && !CysaRex.DB.SettingInfo.AppSettingInfo.ALARM_SHOW_CHAT_MINIMIZE)
                        {
                            chatRoom.Activate();
                        }
                    }
                }
                catch (DefaultServiceException dE)
                {
                    MsgBox.Show(string.Empty, dE.Message, MsgBoxForm.MsgShow.Ok, FormsMgr.MainWindow);
                }
                catch (Exception e)
                {
                    MsgBox.Show(string.Empty, e.Message, MsgBoxForm.MsgShow.Ok, FormsMgr.MainWindow);
                }
            }
        }
        /// <summary>
        /// Opens a groupware notice in the browser through an SSO link. The token request gets the
        /// language, link type 'A', lSeq '0', the event type and subtype, and seq and subSeq when
        /// the notice data has them. When a token comes back, SetLink opens
        /// '{compDomain}/gw/MsgLogOn.do?linkType=A&amp;ssoToken=...&amp;groupSeq=...'.
        /// </summary>
        private static void StartLink(PushModel.Notice notice, MainForm mForm)
        {
            try
            {
                Dictionary<string, string> lDic = new Dictionary<string, string>();
                Dictionary<string, object> rDic = new Dictionary<string, object>();

                lDic["langCode"] = UserInfo.loginInfo.nativeLangCode;
                lDic["linkType"] = "A";
                lDic["lSeq"] = "0";
                lDic["eventType"] = notice.eventType;
                lDic["eventSubType"] = notice.eventSubType;
                if (((Dictionary<string, object>)notice.data).ContainsKey("seq"))
                {
                    lDic["seq"] = (((Dictionary<string, object>)notice.data)["seq"] as string);
                }
                if (((Dictionary<string, object>)notice.data).ContainsKey("subSeq"))
                {
                    lDic["subSeq"] = (((Dictionary<string, object>)notice.data)["subSeq"] as string);
                }

                // For mail subtype MA001, notice.url is used as a format string: {0} gets 'muid='
                // and {1} gets 'email=' from the recvList entry whose empSeq is the login user.
                // Without such an entry urlPath stays unset; data without a recvList throws into
                // the catch.
                if (notice.eventType == "MAIL" && notice.eventSubType == "MA001")
                {
                    JToken recvEmp = (((Dictionary<string, object>)notice.data)["recvList"] as JArray).FirstOrDefault(u => u.Value<string>("empSeq") == UserInfo.loginInfo.empSeq);

                    if (recvEmp != null)
                    {
                        lDic["urlPath"] =
                            string.Format(notice.url, "muid=" + recvEmp.Value<string>("muid"), "email=" + recvEmp.Value<string>("email"));
                    }
                }
                else
                {

                    lDic["urlPath"] =
                        notice.url;
                }

                // A false return from SetMsgLinkToken ends the method with nothing opened; a true
                // one without 'msgLinkTokenResult' raises OnlyLogException, which is logged with
                // no message box.
                if (MsgLinkTokenRequest.SetMsgLinkToken(lDic, rDic))
                {
                    if (rDic.ContainsKey("msgLinkTokenResult"))
                    {
                        MsgLinkTokenResult result = rDic["msgLinkTokenResult"] as MsgLinkTokenResult;
                        Common.SetLink(string.Format("{0}{1}?linkType=A&ssoToken={2}&groupSeq={3}", UserInfo.loginInfo.compDomain, "/gw/MsgLogOn.do", result.ssoToken, UserInfo.loginInfo.groupSeq));
                    }
                    else
                    {
                        throw new OnlyLogException("SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                    }
                }
            }
            catch (DefaultServiceException dE)
            {
                WriteErrorLog("StartLink(Default)", "Common", dE);
                MsgBox.Show(string.Empty, dE.Message, MsgBoxForm.MsgShow.Ok, mForm);
            }
            catch (OnlyLogException oE)
            {
                WriteErrorLog("StartLink", "Common", oE);
            }
            catch (Exception e)
            {
                WriteErrorLog("StartLink", "Common", e);
                MsgBox.Show(string.Empty, e.Message, MsgBoxForm.MsgShow.Ok, mForm);
            }
        }

        /// <summary>
        /// Queues StartLink on the thread pool, which hands it to mForm's UI thread with
        /// BeginInvoke when called off that thread; the caller returns at once.
        /// </summary>
        private static void OnDetailedGW(PushModel.Notice notice, MainForm mForm, string subType)
        {
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    if (mForm.InvokeRequired)
                    {
                        mForm.BeginInvoke(new Action(() =>
                        {
                            StartLink(notice, mForm);

                        }));
                    }
                    else
                    {
                        StartLink(notice, mForm);
                    }
                }
                catch (Exception e)
                {
                    WriteErrorLog("DetailedGW", "error", e);
                }
            });
        }

        /// <summary>
        /// Opens a configured menu link by its msgTarget. The link row comes from LINK_LIST_INFO in
        /// the local SQLite file, read into a DataSet, and the first match is used; no match does
        /// nothing. A token request follows, with link type 'L' and the row's link_seq, and the
        /// browser gets compDomain + target_url with the link type, token and group seq.
        /// </summary>
        public static void SetLinkMenu(string msgTarget, WinForms.Form parent)
        {
            //DB에서 해당 msgTarget 정보를 조회한다.
            string dbPath = Path.Combine(DataBase.Dir, "BizboxADbVer1_36.sqlite");
            string query = "select * from LINK_LIST_INFO where msg_target = @msgTarget";
            string ConnectionString = string.Format("Data source={0}{1}", dbPath, DataBase.GetEncryptPassword(dbPath));

            try
            {
                MsgMenuLink getLinkInfo = null;
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection(ConnectionString))
                using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(query, connection))
                using (System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(command))
                {
                    // Passing msgTarget as the @msgTarget parameter keeps quotes in it from
                    // changing the SQL text.
                    command.Parameters.AddWithValue("@msgTarget", msgTarget);

                    System.Data.DataSet set = new System.Data.DataSet();
                    adapter.Fill(set);
                    // Field<long> for sub_cnt needs the column to hold an integer; a NULL there
                    // throws InvalidCastException, which the generic catch logs and shows.
                    getLinkInfo = set.Tables[0].AsEnumerable().Select(d =>
                        new MsgMenuLink()
                        {
                            linkSeq = d.Field<string>("link_seq"),
                            linkPosition = d.Field<string>("link_position"),
                            linkKind = d.Field<string>("link_kind"),
                            linkNativeNm = d.Field<string>("link_nm"),
                            msgTarget = d.Field<string>("msg_target"),
                            targetUrl = d.Field<string>("target_url"),
                            linkParam = d.Field<string>("link_param"),
                            encryptSeq = d.Field<string>("encrypt_seq"),
                            compDomain = d.Field<string>("comp_domain"),
                            iconPath = d.Field<string>("icon_path"),
                            iconVer = d.Field<string>("icon_ver"),
                            mapKey = d.Field<string>("map_key"),
                            subCnt = d.Field<long>("sub_cnt")
                        }).FirstOrDefault();

                    set.Dispose();
                }

                if (getLinkInfo != null)
                {
                    Dictionary<string, string> lDic = new Dictionary<string, string>();
                    Dictionary<string, object> rDic = new Dictionary<string, object>();

                    lDic["langCode"] = UserInfo.loginInfo.nativeLangCode;
                    lDic["linkType"] = "L";
                    lDic["lSeq"] = getLinkInfo.linkSeq;

                    // From a chat window with msgTarget 'project' the request becomes link type
                    // 'R' for that window's ProjectId, with event PROJECT/PR002 and the project
                    // view page as urlPath.
                    if (msgTarget == "project" && (parent as Win_Chat.ChattingRoom) != null)
                    {
                        lDic["linkType"] = "R";
                        lDic["seq"] = ((Win_Chat.ChattingRoom)parent).ProjectId;
                        lDic["subSeq"] = "";
                        lDic["eventType"] = "PROJECT";
                        lDic["eventSubType"] = "PR002";
                        lDic["urlPath"] = string.Format("/Views/Common/project/projectView.do?pSeq={0}&wSeq=22&jSeq=25&type=P", lDic["seq"]);
                    }

                    if (MsgLinkTokenRequest.SetMsgLinkToken(lDic, rDic))
                    {
                        if (rDic.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult result = rDic["msgLinkTokenResult"] as MsgLinkTokenResult;
                            Common.SetLink(string.Format("{0}{1}?linkType={2}&ssoToken={3}&groupSeq={4}", getLinkInfo.compDomain, getLinkInfo.targetUrl, lDic["linkType"], result.ssoToken, UserInfo.loginInfo.groupSeq));
                        }
                        else
                        {
                            throw new OnlyLogException("SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }
                    }
                }
            }
            catch (DefaultServiceException dE)
            {
                WriteErrorLog("StarLink(Default)", "Common", dE);
                MsgBox.Show(string.Empty, dE.Message, MsgBoxForm.MsgShow.Ok, parent);
            }
            catch (OnlyLogException oE)
            {
                WriteErrorLog("StartLink", "Common", oE);
            }
            catch (Exception e)
            {
                WriteErrorLog("StarLink", "Common", e);
                MsgBox.Show(string.Empty, e.Message, MsgBoxForm.MsgShow.Ok, parent);
            }
        }

        /// <summary>
        /// Opens a URL in the browser the settings choose. URLs matching onefficePattern are first
        /// exchanged for a '/gw/MsgLogOn.do?linkType=S' SSO URL on the company domain; if that
        /// request throws, the error is logged and nothing opens.
        /// </summary>
        public static void SetLink(string url, bool bAlawysNewSession = false)
        {
            Regex rgx = new Regex(onefficePattern);
            if (rgx.Match(url).Success)
            {
                _logger.Info("this is oneffice document!!");

                Dictionary<string, string> lDic = new Dictionary<string, string>();
                Dictionary<string, object> rDic = new Dictionary<string, object>();
                lDic["langCode"] = UserInfo.loginInfo.nativeLangCode;
                lDic["linkType"] = "S";
                lDic["lSeq"] = string.Empty;
                lDic["urlPath"] = url;

                try
                {
                    // When SetMsgLinkToken returns false, the original URL is kept and opened
                    // below.
                    if (MsgLinkTokenRequest.SetMsgLinkToken(lDic, rDic))
                    {
                        if (rDic.ContainsKey("msgLinkTokenResult"))
                        {
                            MsgLinkTokenResult result = rDic["msgLinkTokenResult"] as MsgLinkTokenResult;
                            url = string.Format("{0}/gw/MsgLogOn.do?linkType=S&ssoToken={1}&groupSeq={2}", UserInfo.loginInfo.compDomain, result.ssoToken, UserInfo.loginInfo.groupSeq);
                        }
                        else
                        {
                            throw new OnlyLogException("SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                        }
                    }
                }
                catch (DefaultServiceException dE)
                {
                    WriteErrorLog("SetLink", "Error Oneffice link", dE);
                    return;
                }
                catch (OnlyLogException oE)
                {
                    WriteErrorLog("StartLink", "Error Oneffice link", oE);
                    return;
                }
                catch (Exception e)
                {
                    WriteErrorLog("SetLink", "Error Oneffice link", e);
                    return;
                }
            }

            // Browser choice: a forced new session, or LINK_OPEN_NEW equal to Constant.NO with
            // MsgInfo.VirtualYn NO, starts IEXPLORE.EXE with -noframemerging, which gives it its
            // own process and session. LINK_OPEN_NEW 'C' with VirtualYn NO uses the configured
            // Chrome path. Every other case hands the URL to the shell's default handler.
            if (bAlawysNewSession || (CysaRex.DB.SettingInfo.AppSettingInfo != null && (CysaRex.DB.SettingInfo.AppSettingInfo.LINK_OPEN_NEW.Equals(CysaRex.Info.Constant.NO) &&
                CysaRex.Info.MsgInfo.VirtualYn == CysaRex.Info.Constant.NO)))
            {
                Process.Start("IEXPLORE.EXE", "-noframemerging " + url);
            }
            else if (CysaRex.DB.SettingInfo.AppSettingInfo != null && CysaRex.DB.SettingInfo.AppSettingInfo.LINK_OPEN_NEW.Equals("C") &&
                CysaRex.Info.MsgInfo.VirtualYn == CysaRex.Info.Constant.NO)
            {
                string userDataDir = System.IO.Path.Combine(
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                    "Temp"
                    );

                // Chrome gets LocalApplicationData\Temp as its user data folder, a profile kept
                // apart from the user's usual one, and runs with the TSFImeSupport feature
                // disabled.
                Process.Start(CysaRex.DB.SettingInfo.AppSettingInfo.ChromeBrowserPath, string.Format("--disable-features=TSFImeSupport --user-data-dir={0} {1}", userDataDir, url));
            }
            else
            {
                Process.Start(url);
            }
        }

        /// <summary>
        /// Opens a file or folder with its associated program on a new thread; the quotes keep a
        /// path with spaces as one argument. If that start fails, Explorer is started on its own
        /// instead.
        /// </summary>
        public static void SetProcessStart(string _path)
        {
            MakeThread(new ThreadStart(() =>
            {
                try
                {
                    WriteInfoLog("ps start", _path);
                    Process.Start('\"' + _path + '\"');
                }
                catch (Exception)
                {
                    Process.Start("explorer.exe");
                }
            }));

        }

        /// <summary>
        /// Deletes one older profile image: the part of currentPath before its first '_' is the
        /// search key, and the first file in the profile folder whose full path contains that key,
        /// other than currentPath, is removed. For '...\100_thum.jpg' the key is '...\100', which
        /// '...\100.jpg' and also '...\1000.jpg' contain. Only one file is deleted per call.
        /// </summary>
        public static void DeleteOldPrfImg(string currentPath)
        {
            string rootPath = Path.Combine(
              Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
              CysaRex.Info.Constant.PRF_IMG_PATH
           );


            string searchPath = currentPath.Split('_')[0];

            string find = Directory.GetFiles(rootPath).FirstOrDefault(f => f.Contains(searchPath) && f != currentPath);
            if (find != null)
            {
                File.Delete(find);
            }

        }

        public static string GetOrgPrfImg(string empSeq, string picFileId)
        {
            return empSeq;
        }
        /// <summary>
        /// Shows a received message notice in a new PostForm and, when the post box is open and the
        /// notice data has a 'msgId', marks that message read there; Invoke waits until the post
        /// box's UI thread has done it. Does nothing while the messenger is locked.
        /// </summary>
        public static void OnPost(PushModel.Notice notice, bool IsClick = false)
        {
            if (FormsMgr.IsMessengerLocked)
            {
                return;
            }

            PostForm post = new Win_Post.PostForm(notice, IsClick);
            post.SetPost();
            post.Show();

            PostBoxForm postBox = WinForms.Application.OpenForms.OfType<PostBoxForm>().FirstOrDefault(p => !p.IsDisposed);
            if (postBox != null)
            {
                postBox.Invoke(new Action(() =>
                {
                    if (((Dictionary<string, object>)notice.data).ContainsKey("msgId"))
                    {
                        postBox.SetReadMsg((((Dictionary<string, object>)notice.data)["msgId"] as string));
                    }
                }));
            }
        }
        /// <summary>
        /// Routes a push notice by eventType: TALK goes to OnChat only for roomType 'A' or 'B';
        /// MESSAGE goes to OnPost; MAIL goes to the SSO link and also calls mForm.RecvAlarm(null);
        /// any other type goes to the SSO link alone. Does nothing while the messenger is locked.
        /// </summary>
        public static void NoticeOpen(PushModel.Notice notice, MainForm mForm, bool IsClick = false)
        {
            if (FormsMgr.IsMessengerLocked)
            {
                return;
            }

            switch (notice.eventType)
            {
                case "TALK":
                    //대화할 경우는 여기서 방을 연다.
                    if ((((Dictionary<string, object>)notice.data)["roomType"] as string) == "A" ||
                        (((Dictionary<string, object>)notice.data)["roomType"] as string) == "B")
                    {
                        OnChat(notice, IsClick);
                    }
                    return;
                case "MESSAGE":
                    //쪽지인 경우
                    OnPost(notice, IsClick);
                    return;
                case "MAIL":
                    OnDetailedGW(notice, mForm, notice.eventSubType);
                    mForm.RecvAlarm(null);
                    return;
                default:
                    //전자우편 및 나머지 GW 함 넘어감
                    OnDetailedGW(notice, mForm, notice.eventSubType);
                    return;
            }
        }

        /// <summary>
        /// Cache behind UserPrfUrl; built on first use and kept for the rest of the process.
        /// </summary>
        private static string m_userPrfUrl;

        private static string UserPrfUrl
        {
            get
            {
                if (string.IsNullOrEmpty(m_userPrfUrl))
                {
                    // Built from the P293 protocol URL and the login group seq: base 'B' and group
                    // 'g' give 'Bimg/profile/g/', with the base used as given and no separator
                    // added.
                    m_userPrfUrl = string.Format("{0}img/profile/{1}/", ProtocolInfo.GetProtocolUrl("P293"), UserInfo.loginInfo.groupSeq);
                }
                return m_userPrfUrl;
            }
        }

        /// <summary>
        /// A code listed in EmoticonInfo.EmoticonList uses its stored URL; any other code falls
        /// back to 'img/emoticon/13/emoti{code}.png' under the P293 base, so code '05' ends in
        /// 'emoti05.png'.
        /// </summary>
        public static string GetEmoticonImsgUrl(string codeName)
        {
            if (EmoticonInfo.EmoticonList.ContainsKey(codeName))
            {
                return EmoticonInfo.EmoticonList[codeName];
            }

            return string.Format("{0}img/emoticon/13/emoti{1}.png", ProtocolInfo.GetProtocolUrl("P293"), codeName);
        }

        /// <summary>
        /// 파일 Header 정보로 이미지로의 접근 여부 체크
        /// </summary>
        /// <param name="url">파일 URL</param>
        /// <returns>이미지 체크 여부</returns>
        public static bool IsNotFoundEmoticonUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return true;
            }

            HttpStatusCode status = 0;
            try
            {
                // UriBuilder fills in a missing scheme, taking 'host/a.png' as http, before the
                // HEAD request is created.
                UriBuilder uB = new UriBuilder(url);
                WebRequest req = HttpWebRequest.Create(uB.Uri);
                req.Proxy = null;
                req.Method = "HEAD";
                CookieContainer container = new CookieContainer();
                if (UserInfo.SeesionCookies != null)
                {
                    foreach (Cookie cookie in UserInfo.SeesionCookies)
                    {
                        container.Add(cookie);
                    }
                }
                using (WebResponse response = req.GetResponse())
                {
                    if (response is FileWebResponse)
                    {
                        var res = response as FileWebResponse;
                        if (res != null && response.ContentLength > 0)
                        {
                            status = HttpStatusCode.OK;
                        }
                        else
                        {
                            status = HttpStatusCode.NotFound;
                        }
                    }
                    else
                    {
                        if (response.ContentLength > 0)
                        {
                            status = HttpStatusCode.OK;
                        }
                        else
                        {
                            status = HttpStatusCode.NotFound;
                        }
                    }
                    response.Close();
                }
                // The result is the inverse of found: false only when a positive length came back;
                // an empty URL, a zero or unknown length and any exception all give true.
                return status == HttpStatusCode.OK ? false : true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            return true;
        }

        /// <summary>
        /// Builds the profile image URL under UserPrfUrl: '{empSeq}_thum.jpg' for the thumbnail and
        /// '{empSeq}.jpg' otherwise, with picFileId in the 'fildId' query. Because the id is part
        /// of the URL, a changed picture yields a new URL and so a new key in GetImgBytes' cache.
        /// </summary>
        public static string GetUserPrfImgUrl(bool bThum, string empSeq, string picFileId)
        {
            if (bThum)
            {
                return string.Format("{0}{1}_thum.jpg?fildId={2}", UserPrfUrl, empSeq, picFileId);
            }
            else
            {
                return string.Format("{0}{1}.jpg?fildId={2}", UserPrfUrl, empSeq, picFileId);
            }
        }
        /// <summary>
        /// Accent colour for a theme name; a name that isn't listed, including null, gets the
        /// default. GetDeactivateColor uses the same names with its own values.
        /// </summary>
        public static System.Drawing.Color GetActivateColor(string theme)
        {
            switch (theme)
            {
                case "cust_red":
                    return System.Drawing.Color.FromArgb(230, 30, 43);
                case "cust_blue":
                    return System.Drawing.Color.FromArgb(0, 181, 226);
                case "brown":
                    return System.Drawing.Color.FromArgb(172, 129, 90);
                case "gray":
                    return System.Drawing.Color.FromArgb(106, 121, 131);
                case "green":
                    return System.Drawing.Color.FromArgb(91, 165, 92);
                case "orange":
                    return System.Drawing.Color.FromArgb(221, 125, 82);
                default:
                    return System.Drawing.Color.FromArgb(27, 166, 238);
            }
        }

        public static System.Drawing.Color GetDeactivateColor(string theme)
        {
            switch (theme)
            {
                case "cust_red":
                    return System.Drawing.Color.FromArgb(210, 82, 82);
                case "cust_blue":
                    return System.Drawing.Color.FromArgb(104, 159, 181);
                case "brown":
                    return System.Drawing.Color.FromArgb(160, 133, 108);
                case "gray":
                    return System.Drawing.Color.FromArgb(112, 112, 112);
                case "green":
                    return System.Drawing.Color.FromArgb(105, 153, 105);
                case "orange":
                    return System.Drawing.Color.FromArgb(204, 129, 91);
                default:
                    return System.Drawing.Color.FromArgb(76, 142, 194);
            }
        }


        /// <summary>
        /// First post box window that isn't disposed, or null when none is open.
        /// </summary>
        public static PostBoxForm GetPostBox()
        {
            PostBoxForm postBox = WinForms.Application.OpenForms.OfType<PostBoxForm>().FirstOrDefault(p => !p.IsDisposed);
            if (postBox != null)
            {
                return postBox;
            }
            return null;
        }

        public static IEnumerable<PostForm> GetPostForms()
        {
            return WinForms.Application.OpenForms.OfType<PostForm>();
        }

        public static IEnumerable<PostWriteForm> GetPostWriteForms()
        {
            return WinForms.Application.OpenForms.OfType<PostWriteForm>();
        }
        public static void ShowPost(WinForms.Form _parent)
        {
            PostWriteForm newPost = new PostWriteForm(_parent, false);
            newPost.Show();
        }

        /// <summary>
        /// Puts receivers into a write window: with no window a new top-most one is created with
        /// them; otherwise the list is set on the given window through its UI thread.
        /// </summary>
        public static void ShowRecvPost(PostWriteForm _post, WinForms.Form _parent, IEnumerable<Win_Add.Control.MemberInfo> _memList)
        {
            if (_post == null)
            {
                _post = new PostWriteForm(_parent, false);
                _post.SetRecvList(_memList);
                _post.TopMost = true;
                _post.Show();
            }
            else
            {
                if (_post.InvokeRequired)
                {
                    _post.BeginInvoke(new Action(() =>
                    {
                        _post.SetRecvList(_memList);
                    }));
                }
                else
                    _post.SetRecvList(_memList);
            }
        }

        /// <summary>
        /// Opens a reply window for a message, passing bAll on to SetReply; a null message does
        /// nothing, and errors are logged.
        /// </summary>
        public static void ReplyPost(WinForms.Form _parent, MsgDetailInfo _msgDetailInfo, bool bAll)
        {
            try
            {
                if (_msgDetailInfo == null)
                {
                    return;
                }

                PostWriteForm newPost = new PostWriteForm(_parent, true);
                newPost.SetReply(_msgDetailInfo, bAll);
                newPost.Show();
            }
            catch (Exception e) { WriteErrorLog("ReplyPost", "Error", e); }

        }
        /// <summary>
        /// Opens a top-most forward window, passing bFwd on to SetForward; a null message does
        /// nothing, and errors are logged.
        /// </summary>
        public static void FwdPost(WinForms.Form _parent, MsgDetailInfo _msgDetailInfo, bool bFwd)
        {
            try
            {
                if (_msgDetailInfo == null)
                {
                    return;
                }

                PostWriteForm newPost = new PostWriteForm(_parent, true);
                newPost.SetForward(_msgDetailInfo, bFwd);
                newPost.TopMost = true;
                newPost.Show();
            }
            catch (Exception e) { WriteErrorLog("FwdPost", "Error", e); }
        }

        /// <summary>
        /// Opens a top-most write window filled by SetModify for a reserved message; a null message
        /// does nothing.
        /// </summary>
        public static void ModifyReservePost(WinForms.Form _parent, MsgDetailInfo _msgDetailInfo)
        {
            try
            {
                if (_msgDetailInfo == null)
                {
                    return;
                }

                PostWriteForm newPost = new PostWriteForm(_parent, false);
                newPost.SetModify(_msgDetailInfo);
                newPost.TopMost = true;
                newPost.Show();
            }
            catch (Exception e) { WriteErrorLog("ModifyReservePost", "Error", e); }
        }


        /// <summary>
        /// Only when HAS_OLD_POST is set: takes the most recently opened write window that isn't
        /// disposed, restores or activates it in the same way as the chat windows, and returns it.
        /// Otherwise, or when none is open, it returns null.
        /// </summary>
        public static PostWriteForm GetCheckPost()
        {
            PostWriteForm post = null;
            if (CysaRex.DB.SettingInfo.AppSettingInfo != null && CysaRex.DB.SettingInfo.AppSettingInfo.HAS_OLD_POST)
            {
                post = WinForms.Application.OpenForms.OfType<PostWriteForm>().LastOrDefault(p => !p.IsDisposed);
                if (post != null)
                {
                    if (post.WindowState == WinForms.FormWindowState.Minimized)
                    {
                        if (post.InvokeRequired)
                        {
                            post.BeginInvoke(new Action(() =>
                            {
                                post.WindowState = post.btnWinState.Checked ? WinForms.FormWindowState.Maximized : WinForms.FormWindowState.Normal;
                                post.Activate();
                            }));
                        }
                        else
                        {
                            post.WindowState = post.btnWinState.Checked ? WinForms.FormWindowState.Maximized : WinForms.FormWindowState.Normal;
                            post.Activate();
                        }
                    }
                    else
                    {
                        if (post.InvokeRequired)
                        {
                            post.BeginInvoke(new Action(post.Activate));
                        }
                        else
                            post.Activate();
                    }
                }
            }

            return post;
        }

        #region Project Notification

        /// <summary>
        /// The four event subtypes counted as project alarms, whose new popups RefNoticeNotifyForm
        /// skips while Program.ProjectAlarmOff is set.
        /// </summary>
        private static bool IsPrjAlarm(string eventSubType)
        {
            if (eventSubType == "TA101"
                || eventSubType == "AMMT101"
                || eventSubType == "TA102"
                || eventSubType == "AMMT102")
            {
                return true;
            }

            return false;
        }
        #endregion


        /// <summary>
        /// Shows or updates a notification popup for a push notice. With ALARM_OVERLAP each notice
        /// gets its own popup; otherwise an open popup of the same group (TALK, MESSAGE, or any
        /// other type) takes the notice through RefCurrentData and no new popup appears. Does
        /// nothing while the messenger is locked.
        /// </summary>
        public static void RefNoticeNotifyForm(PushModel.Notice notice, MainForm parent)
        {
            if (FormsMgr.IsMessengerLocked)
            {
                return;
            }

            Notify.NotifyForm notify = null;

            System.Action disp = () =>
            {
                // The project alarm check sits inside disp, so it only stops a new popup; a notice
                // passed to an existing popup through RefCurrentData is not checked.
                if (IsPrjAlarm(notice.eventSubType) && Program.ProjectAlarmOff)
                {
                    // 프로젝트 알림이 꺼져 있으면 무시한다
                    return;
                }

                notify = new Notify.NotifyForm(notice, parent);
                notify.Show();
            };

            if (CysaRex.DB.SettingInfo.AppSettingInfo.ALARM_OVERLAP)
            {
                disp(); //겹치더라도 알림을 표시
                return;
            }

            switch (notice.eventType)
            {
                case "TALK":
                    notify = WinForms.Application.OpenForms.OfType<Notify.NotifyForm>().FirstOrDefault(n => !n.IsDisposed && "TALK" == n.EventType());
                    if (notify != null)
                    {
                        notify.RefCurrentData(notice);
                        return;
                    }

                    disp();
                    return;
                case "MESSAGE":
                    notify = WinForms.Application.OpenForms.OfType<Notify.NotifyForm>().FirstOrDefault(n => !n.IsDisposed && "MESSAGE" == n.EventType());
                    if (notify != null)
                    {
                        notify.RefCurrentData(notice);
                        return;
                    }

                    disp();
                    return;
                default:     //전자우편 및 나머지 GW 함 넘어감
                    // Every event type other than TALK and MESSAGE shares one popup, the first
                    // live one whose HasOtherEventType is true.
                    notify = WinForms.Application.OpenForms.OfType<Notify.NotifyForm>().FirstOrDefault(n => !n.IsDisposed && n.HasOtherEventType());
                    if (notify != null)
                    {
                        notify.RefCurrentData(notice);
                        return;
                    }

                    disp();
                    return;
            }
        }

        /// <summary>
        /// Popup for a receipt check, reusing an open popup whose HasRecvNotify is true unless
        /// ALARM_OVERLAP is set; does nothing while the messenger is locked.
        /// </summary>
        public static void RefRecvNotifyForm(CheckPostReceive recv, MainForm parent)
        {
            if (FormsMgr.IsMessengerLocked)
            {
                return;
            }

            Notify.NotifyForm notify = null;

            System.Action disp = () =>
            {
                // The popup object is created on a new STA thread and, when parent requires it,
                // shown through parent.BeginInvoke on parent's thread.
                MakeThread(new ThreadStart(() =>
                {
                    notify = new Notify.NotifyForm(recv, parent);

                    // 메인 스레드에서 처리하도록 유도하였습니다
                    if (parent.InvokeRequired)
                    {
                        parent.BeginInvoke(new Action(notify.Show));
                        return;
                    }

                    notify.Show();
                }));
            };

            if (CysaRex.DB.SettingInfo.AppSettingInfo.ALARM_OVERLAP)
            {
                disp(); //겹치더라도 알림을 표시
                return;
            }

            notify = WinForms.Application.OpenForms.OfType<Notify.NotifyForm>().FirstOrDefault(n => !n.IsDisposed && n.HasRecvNotify());
            if (notify != null)
            {
                notify.RefCurrentData(recv);
                return;
            }

            disp();
        }

        /// <summary>
        /// Prints a message through a printer dialog and then a preview. The text from GetPrintBody
        /// goes into both static print fields, and a new PrintDocument is made each time, so
        /// previews share this static state one at a time. The chosen printer settings are set on
        /// the document before the preview opens.
        /// </summary>
        public static void Print(MsgDetailInfo msg)
        {
            _logger.Info(GetCurrentMethod());
            WinForms.PrintDialog pDialog = new WinForms.PrintDialog();
            if (pDialog.ShowDialog() == WinForms.DialogResult.OK)
            {
                stringToPrint = string.Empty;
                originToPrint = GetPrintBody(msg);
                stringToPrint = originToPrint;

                if (printDoc != null)
                {
                    printDoc.Dispose();
                    printDoc = null;
                    printDoc = new PrintDocument();
                }
                else
                {
                    printDoc = new PrintDocument();
                }

                WinForms.PrintPreviewDialog dialog = new WinForms.PrintPreviewDialog();
                dialog.Document = printDoc;
                dialog.Document.PrinterSettings = pDialog.PrinterSettings;
                // Attached to the document created just above, so each page runs one handler.
                printDoc.PrintPage += (s, e) => PrintPage(null, e);

                // Wheel up sends Page Up and wheel down sends Page Down to the active window,
                // moving through the preview pages.
                dialog.MouseWheel += (s, e) =>
                {
                    if (e.Delta > 0)
                    {
                        WinForms.SendKeys.Send("{PGUP}");
                    }
                    else
                    {
                        WinForms.SendKeys.Send("{PGDN}");
                    }
                };

                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Prints as many characters as fit inside the margins in 12-point Gulim, then removes them
        /// from stringToPrint. With 5000 characters of which 1800 fit, the next call starts at
        /// character 1800 with 3200 left and HasMorePages true; after the last page the full text
        /// is restored, so the next render starts from the beginning.
        /// </summary>
        private static void PrintPage(object sender, PrintPageEventArgs e)
        {
            _logger.Info(GetCurrentMethod());
            int charactersOnPage = 0;
            int linesPerPage = 0;
            System.Drawing.Font printFont = new System.Drawing.Font("Gulim", 12);

            e.Graphics.MeasureString(stringToPrint, printFont, e.MarginBounds.Size, StringFormat.GenericTypographic,
                out charactersOnPage, out linesPerPage);

            e.Graphics.DrawString(stringToPrint, printFont, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);

            stringToPrint = stringToPrint.Substring(charactersOnPage);
            e.HasMorePages = stringToPrint.Length > 0;

            if (!e.HasMorePages)
            {
                stringToPrint = originToPrint;
            }
        }

        /// <summary>
        /// Builds plain text: sender name with the login id in brackets, send time and receivers, a
        /// blank line, the content, and, when IsFile is 0, an attachment heading with one
        /// 'name.ext' line per file. IsFile 0 is also the value for which MakeMsgDetailInfo copies
        /// attachments.
        /// </summary>
        public static string GetPrintBody(MsgDetailInfo msg)
        {
            _logger.Info(GetCurrentMethod());
            string printStr = string.Empty;
            printStr += Resources.PrintPreview_Sender + msg.SendEmpNm + "[" + msg.SenderLoginId + "]" + "\n";
            printStr += Resources.PrintPreview_SentTime + msg.createDate + "\n";
            printStr += Resources.PrintPreview_Receiver + msg.RecvEmpNm + "\n\n";
            printStr += msg.content;

            if (msg.IsFile == 0)
            {
                string fileList = string.Empty;
                foreach (FileInfo info in msg.fileInfoCollection)
                {
                    fileList = string.Format("{0}{1}.{2}\n", fileList, info.originalFileName, info.fileExtsn);
                }

                printStr += "\n\n";
                printStr += Resources.PrintPreview_Attachment + "\n";
                printStr += fileList;
            }

            return printStr;
        }

        /// <summary>
        /// Returns the first file in the logo folder whose full path contains logoType, or null
        /// when the folder doesn't exist or nothing matches; the match is tested against the whole
        /// path, folder included.
        /// </summary>
        public static string GetLogo(string logoType)
        {
            string logoPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            CysaRex.Info.Constant.LOGO_PATH
            );

            if (Directory.Exists(logoPath))
            {
                string find = Directory.GetFiles(logoPath).FirstOrDefault(f => f.Contains(logoType));

                return find;
            }

            return null;
        }

        #region [ GW 공동함수 이동 ]

        /// <summary>
        /// Logs the state change and sends its type and value to the server on a new thread, so the
        /// caller isn't held by the request; the result dictionary is not read.
        /// </summary>
        public static void SendMyState(ClientStateUpdateObj obj)
        {
            string msg = string.Format("SendMyState connect: {0}, type: {1}, value: {2}", obj.connect, obj.type, obj.value);

            _logger.Info(msg);

            Common.MakeThread(new ThreadStart(() =>
            {
                Dictionary<string, string> lDic = new Dictionary<string, string>();
                Dictionary<string, object> rDic = new Dictionary<string, object>();
                lDic["type"] = obj.type;
                lDic["value"] = obj.value;

                ClientInfoUpdateRequest req = new ClientInfoUpdateRequest();
                req.SetClientInfoUpdate(lDic, rDic);
            }));
        }

        /// <summary>
        /// Pushes a user's new state into every window that shows it. Connect 'Y' uses the numeric
        /// State, and any other value uses 6; a non-numeric State makes int.Parse throw before any
        /// window is touched. Each window is updated on its own UI thread.
        /// </summary>
        public static void ChangeUserState(ClientInfoObj userState)
        {
            int nState = int.Parse(userState.Connect == "Y" ? userState.State : "6");
            MainForm Mform = WinForms.Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => !f.IsDisposed);
            if (Mform != null)
            {
                try
                {
                    if (Mform.InvokeRequired)
                    {
                        Mform.BeginInvoke(new Action(() =>
                        {
                            Mform.mainTab.Org.UpdateUserState(userState.EmpSeq, nState);
                            Mform.mainTab.MyGroup.UpdateUserState(userState.EmpSeq, nState);
                        }));
                    }
                    else
                    {
                        Mform.mainTab.Org.UpdateUserState(userState.EmpSeq, nState);
                        Mform.mainTab.MyGroup.UpdateUserState(userState.EmpSeq, nState);
                    }
                }
                catch (Exception e) { _logger.Error(e); }
            }

            PostBoxForm postBoxForm = WinForms.Application.OpenForms.OfType<PostBoxForm>().FirstOrDefault(f => !f.IsDisposed);
            if (postBoxForm != null)
            {
                try
                {
                    if (postBoxForm.InvokeRequired)
                    {
                        postBoxForm.BeginInvoke(new Action(() =>
                        {
                            // IsDisposed is checked again inside the posted action because the
                            // form can close between BeginInvoke and the action running.
                            if (!postBoxForm.IsDisposed) { postBoxForm.UpdateUserState(userState.EmpSeq); }
                        }));
                    }
                    else if (!postBoxForm.IsDisposed) { postBoxForm.UpdateUserState(userState.EmpSeq); }
                }
                catch (Exception e) { _logger.Error(e); }
            }

            // Every open PostForm, PostWriteForm and ChattingRoom is updated, while the post box,
            // main window and profile popup use only their first live instance.
            foreach (Win_Post.PostForm postForm in WinForms.Application.OpenForms.OfType<Win_Post.PostForm>())
            {
                if (postForm != null && !postForm.IsDisposed)
                {
                    try
                    {
                        if (postForm.InvokeRequired)
                        {
                            postForm.BeginInvoke(new Action(() =>
                            {
                                if (!postForm.IsDisposed) { postForm.UpdateUserState(userState.EmpSeq); }
                            }));
                        }
                        else if (!postForm.IsDisposed) { postForm.UpdateUserState(userState.EmpSeq); }
                    }
                    catch (Exception e) { _logger.Error(e); }
                }
            }

            foreach (PostWriteForm postWForm in WinForms.Application.OpenForms.OfType<PostWriteForm>())
            {
                if (postWForm != null && !postWForm.IsDisposed)
                {
                    try
                    {
                        if (postWForm.InvokeRequired)
                        {
                            postWForm.BeginInvoke(new Action(() =>
                            {
                                if (!postWForm.IsDisposed) { postWForm.UpdateUserState(userState.EmpSeq); }
                            }));
                        }
                        else if (!postWForm.IsDisposed) { postWForm.UpdateUserState(userState.EmpSeq); }
                    }
                    catch (Exception e) { _logger.Error(e); }
                }
            }

            foreach (ChattingRoom chatR in WinForms.Application.OpenForms.OfType<ChattingRoom>())
            {
                if (chatR != null && !chatR.IsDisposed)
                {
                    try
                    {
                        if (chatR.InvokeRequired)
                        {
                            chatR.BeginInvoke(new Action(() =>
                            {
                                if (!chatR.IsDisposed) { chatR.UpdateUserState(userState.EmpSeq); }
                            }));
                        }
                        else if (!chatR.IsDisposed) { chatR.UpdateUserState(userState.EmpSeq); }
                    }
                    catch (Exception e) { _logger.Error(e); }
                }
            }

            //열려있는 프로필창들도 변경되도록 요청요청.
            CysaRex.PopupWin.Profile profileForm = WinForms.Application.OpenForms.OfType<CysaRex.PopupWin.Profile>().FirstOrDefault(f => !f.IsDisposed);
            if (profileForm != null)
            {
                try
                {
                    if (profileForm.InvokeRequired)
                    {
                        profileForm.BeginInvoke(new Action(() =>
                        {
                            if (!profileForm.IsDisposed) { profileForm.SetUserState(userState.EmpSeq); }
                        }));
                    }
                    else if (!profileForm.IsDisposed) { profileForm.SetUserState(userState.EmpSeq); }
                }
                catch (Exception e) { _logger.Error(e); }
            }

        }
        #endregion

        #region [ Thread, ThreadPool 생성]
        /// <summary>
        /// 작업스레드를 기동함..
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static Thread MakeThread(ThreadStart pt)
        {
            _logger.Info(string.Format("{0}: method=> {1}", GetCurrentMethod(), pt.Method.Name));

            try
            {
                string guid = Guid.NewGuid().ToString();

                // Each thread is STA, which WinForms and WPF need for windows and COM-based
                // controls created on it, and is named with a new GUID that the log line below
                // repeats.
                Thread th = new Thread(pt);
                th.SetApartmentState(ApartmentState.STA);
                th.Name = guid;
                th.Start();

                _logger.Info(string.Format("Thread guid: {0}", guid));
                return th;
            }
            catch (Exception e)
            {
                WriteErrorLog("MakeThread", "Error", e);
            }

            // Returns null after logging when the thread can't be created or started.
            return null;
        }

        /// <summary>
        /// Queues work on the shared pool; unlike MakeThread the work runs on a background MTA
        /// thread and no handle is returned.
        /// </summary>
        public static void MakeThreadPool(WaitCallback callBack, object param = null)
        {
            _logger.Info(string.Format("{0}: method=> {1}", GetCurrentMethod(), callBack.Method.Name));

            ThreadPool.QueueUserWorkItem(callBack, param);
        }
        #endregion

        #region [ Button, Toggle Button Mark On/Off ]
        /// <summary>
        /// evnet대신 동작 처리해줌..
        /// </summary>
        /// <param name="btn"></param>
        public static void InvokeButton(Button btn)
        {
            // Create the peer and provider
            ButtonAutomationPeer peer = new ButtonAutomationPeer(btn);
            IInvokeProvider invokeProv =
                peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;

            // Call the Invoke.Invoke() method
            if (invokeProv != null)
            {
                invokeProv.Invoke();
            }
        }

        /// <summary>
        /// event대신 동작 처리해줌...
        /// </summary>
        /// <param name="btn"></param>
        public static void InvokeToggleButton(ToggleButton btn)
        {
            ToggleButtonAutomationPeer automationPeer = new ToggleButtonAutomationPeer(btn);
            //"Toggle" pattern of elementToggleButton
            IToggleProvider toggleProvider =
                             automationPeer.GetPattern(PatternInterface.Toggle) as IToggleProvider;
            // Toggle changes the checked state through the automation peer; Click is then raised
            // by hand so handlers attached to Click also run.
            if (toggleProvider != null)
            {
                toggleProvider.Toggle();
            }

            //발생 toggle event
            btn.RaiseEvent(new RoutedEventArgs(ToggleButton.ClickEvent));
        }
        #endregion

        /// <summary>
        /// Applies a room's mark flag locally: in the main window's normal, marked and project room
        /// lists, and in the room's open chat window. The list edits run on the main window's UI
        /// thread, and the method returns at once. Does nothing without a live main window.
        /// </summary>
        public static void SetMakrRoom(string sRoomId, string markYn)
        {
            MainForm Mform = WinForms.Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => !f.IsDisposed);
            if (Mform != null)
            {
                CommonUtils.asyncFunc(new Action(() =>
                {
                    try
                    {
                        if (Mform.InvokeRequired)
                        {
                            Mform.BeginInvoke(new Action(() =>
                            {
                                Room roomInfoNormal =
                                    Mform.mainTab.NormalChatRoomList.RoomList.roomCollection.FirstOrDefault(
                                    r => r.roomId == sRoomId);

                                Room roomInfoMark =
                                    Mform.mainTab.MarkCharRoomList.RoomList.roomCollection.FirstOrDefault(
                                    r => r.roomId == sRoomId);

                                Room roomInfoProject =
                                    Mform.mainTab.ProjectChatRoomList.RoomList.roomCollection.FirstOrDefault(
                                    r => r.roomId == sRoomId);

                                if (roomInfoNormal != null)
                                {
                                    roomInfoNormal.markYn = markYn;
                                }

                                if (roomInfoMark != null)
                                {
                                    roomInfoMark.markYn = markYn;
                                }

                                if (roomInfoProject != null)
                                {
                                    roomInfoProject.markYn = markYn;
                                }

                                // Only the marked list is refreshed after the change; the other
                                // lists just receive the new flag value.
                                Mform.mainTab.MarkCharRoomList.RefreshRoomList(sRoomId, false);
                            }));
                        }
                        else
                        {
                            Room roomInfoNormal =
                            Mform.mainTab.NormalChatRoomList.RoomList.roomCollection.FirstOrDefault(
                                r => r.roomId == sRoomId);

                            Room roomInfoStar =
                                Mform.mainTab.MarkCharRoomList.RoomList.roomCollection.FirstOrDefault(
                                r => r.roomId == sRoomId);

                            Room roomInfoProject = Mform.mainTab.ProjectChatRoomList.RoomList.roomCollection.FirstOrDefault(r => r.roomId == sRoomId);

                            if (roomInfoNormal != null)
                            {
                                roomInfoNormal.markYn = markYn;
                            }

                            if (roomInfoStar != null)
                            {
                                roomInfoStar.markYn = markYn;
                            }

                            if (roomInfoProject != null)
                            {
                                roomInfoProject.markYn = markYn;
                            }

                            Mform.mainTab.MarkCharRoomList.RefreshRoomList(sRoomId, false);
                        }

                        // The open chat window's MarkYn is set from the background task, after the
                        // list update has been posted.
                        ChattingRoom roomForRefMark = GetChattingRoom(sRoomId);
                        if (roomForRefMark != null)
                        {
                            roomForRefMark.MarkYn = markYn;
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                }));
            }
        }

        /// <summary>
        /// Applies a new title to the matching room in the normal and marked lists on the main
        /// window's UI thread; the project list is left alone. An empty title is stored as given,
        /// and GetChatName is then called on that room.
        /// </summary>
        public static void ChangeChatTitle(string sRoomId, string sRoomTitle)
        {
            MainForm Mform = WinForms.Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => !f.IsDisposed);
            if (Mform != null)
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        if (Mform.InvokeRequired)
                        {
                            Mform.BeginInvoke(new Action(() =>
                            {
                                Room roomInfoNormal =
                                Mform.mainTab.NormalChatRoomList.RoomList.roomCollection.FirstOrDefault(r => r.roomId == sRoomId);
                                Room roomInfoMark =
                                    Mform.mainTab.MarkCharRoomList.RoomList.roomCollection.FirstOrDefault(r => r.roomId == sRoomId);

                                if (roomInfoNormal != null)
                                {
                                    if (!string.IsNullOrEmpty(sRoomTitle))
                                    {
                                        roomInfoNormal.roomTitle = sRoomTitle;
                                    }
                                    else
                                    {
                                        roomInfoNormal.roomTitle = sRoomTitle;
                                        roomInfoNormal.GetChatName();
                                    }
                                }

                                if (roomInfoMark != null)
                                {
                                    if (!string.IsNullOrEmpty(sRoomTitle))
                                    {
                                        roomInfoMark.roomTitle = sRoomTitle;
                                    }
                                    else
                                    {
                                        roomInfoMark.roomTitle = sRoomTitle;
                                        roomInfoMark.GetChatName();
                                    }
                                }
                            }));
                        }
                        else
                        {
                            Room roomInfoNormal =
                            Mform.mainTab.NormalChatRoomList.RoomList.roomCollection.FirstOrDefault(r => r.roomId == sRoomId);

                            Room roomInfoMark =
                                Mform.mainTab.MarkCharRoomList.RoomList.roomCollection.FirstOrDefault(r => r.roomId == sRoomId);

                            if (roomInfoNormal != null)
                            {
                                if (!string.IsNullOrEmpty(sRoomTitle))
                                {
                                    roomInfoNormal.roomTitle = sRoomTitle;
                                }
                                else
                                {
                                    roomInfoNormal.roomTitle = sRoomTitle;
                                    roomInfoNormal.GetChatName();
                                }
                            }

                            if (roomInfoMark != null)
                            {
                                if (!string.IsNullOrEmpty(sRoomTitle))
                                {
                                    roomInfoMark.roomTitle = sRoomTitle;
                                }
                                else
                                {
                                    roomInfoMark.roomTitle = sRoomTitle;
                                    roomInfoMark.GetChatName();
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                });
            }
        }

        /// <summary>
        /// Sends the new title to the server. Returns true when the request doesn't throw;
        /// otherwise it shows the error over the main window, logs it and returns false.
        /// </summary>
        public static bool UpdateRoomTitle(string sRoomId, string sRoomTitle, string sRoomType)
        {
            Dictionary<string, string> lDic = new Dictionary<string, string>();
            Dictionary<string, object> rDic = new Dictionary<string, object>();
            lDic["roomId"] = sRoomId;
            lDic["roomTitle"] = sRoomTitle;
            lDic["roomType"] = sRoomType;

            try
            {
                RoomTitleUpdateRequest.SetRoomTitle(lDic, rDic);
                return true;
            }
            catch (Exception exc)
            {
                MsgBox.Show(string.Empty, exc.Message, MsgBoxForm.MsgShow.Ok, FormsMgr.MainWindow);
                WriteErrorLog("UpdateRoomTitle", "Common", exc);
                return false;
            }
        }

        /// <summary>
        /// markYn is the rooms' current state and the request carries its opposite: 'Y' sends 'N',
        /// and anything else sends 'Y'. Errors are shown over the main window and logged.
        /// </summary>
        public static void SetMarkRoom(string[] roomIds, string markYn)
        {
            Dictionary<string, string> lDic = new Dictionary<string, string>();
            Dictionary<string, object> rDic = new Dictionary<string, object>();
            rDic["roomIds"] = roomIds;
            lDic["markYn"] = (markYn == "Y") ? "N" : "Y";

            try
            {
                RoomMarkRequest.SetRoomMark(lDic, rDic);
            }
            catch (Exception exc)
            {
                MsgBox.Show(string.Empty, exc.Message, MsgBoxForm.MsgShow.Ok, FormsMgr.MainWindow);
                WriteErrorLog("SetMarkRoom", "Common", exc);
            }
        }

        /// <summary>
        /// Extracts every entry of a zip into the zip's own folder. Each target is resolved to a
        /// full path and must start with that folder plus a separator; entries that resolve
        /// elsewhere are logged and skipped.
        /// </summary>
        public static void DecompressByZipStorer(System.IO.FileInfo fi)
        {
            ZipStorer zip = ZipStorer.Open(fi.FullName, FileAccess.Read);
            string baseDir = Path.GetFullPath(fi.DirectoryName);
            // The trailing separator keeps a sibling with a longer name from passing: with the zip
            // in 'C:\a', 'C:\ab\x' fails the 'C:\a\' test, and an entry '..\b.txt' that resolves
            // to 'C:\b.txt' is skipped too.
            string basePrefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
            foreach (ZipStorer.ZipFileEntry entry in zip.ReadCentralDir())
            {
                string targetPath = Path.GetFullPath(Path.Combine(baseDir, entry.FilenameInZip));
                if (!targetPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    _logger.Error(string.Format("Skipped zip entry outside of target directory: {0}", entry.FilenameInZip));
                    continue;
                }

                zip.ExtractFile(entry, targetPath);
                _logger.Info(entry.FilenameInZip);
            }

            zip.Close();
        }

        /// <summary>
        /// A local time as the post box lists its dates.
        /// </summary>
        public static string GetDateTimeString(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// The small icon of a file's type, by the extension of its name; null when there is none.
        /// </summary>
        public static System.Windows.Media.ImageSource GetImgIcon(string fileName)
        {
            // The extension is passed without its dot and keeps its case, so 'report.PDF' gives
            // 'PDF'; null and names without an extension pass an empty string.
            return new ExtentionToCachedImageConverter().Convert(Path.GetExtension(fileName ?? string.Empty).TrimStart('.'), typeof(object), null, null) as System.Windows.Media.ImageSource;
        }

        /// <summary>
        /// Records the automatic attendance at login through the main window's attendance job.
        /// </summary>
        public static Task AutoAttData()
        {
            MainForm main = FormsMgr.MainWindow;
            if (main == null || main.IsDisposed)
            {
                return Task.FromResult(0);
            }
            // Runs SetAutoAttend on the main window's thread through Invoke from a pool thread, so
            // the returned task completes when SetAutoAttend finishes.
            return Task.Run(() => main.Invoke(new Action(main.SetAutoAttend)));
        }

        public static long GetLocalTimeStamp()
        {
            // Milliseconds since the Unix epoch, computed from UTC, with the fraction dropped by
            // the cast.
            return (long)((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds * 1000);
        }

        /// <summary>
        /// Extracts the organisation zip: every entry is written to one fixed '.sqlite_' file name
        /// in the zip's folder, so with several entries the last one extracted is what remains.
        /// </summary>
        public static void DecompressOrgZipFile(System.IO.FileInfo fi)
        {
            var zip = ZipStorer.Open(fi.FullName, FileAccess.Read);
            foreach (ZipStorer.ZipFileEntry entry in zip.ReadCentralDir())
            {
                zip.ExtractFile(entry, string.Format(@"{0}\{1}_", fi.DirectoryName, "BizBoxAOrg.sqlite"));
            }

            zip.Close();
        }


        /// <summary>
        /// 작업 영역 반환함.
        /// </summary>
        /// <param name="rt"></param>
        /// <returns></returns>
        public static System.Drawing.Rectangle GetWorkArea(System.Drawing.Rectangle rt)
        {
            // Returns the working area's size with an origin taken from the gap between the
            // screen's bounds and its working area. On a screen at 0,0 with a 40-pixel taskbar on
            // the left, bounds X is 0 and working X is 40, so the gap is |0-40| = 40 and the
            // rectangle starts at 40,0.
            WinForms.Screen s = WinForms.Screen.FromRectangle(rt);
            int gap_width = Math.Abs(s.Bounds.X) - Math.Abs(s.WorkingArea.X);
            int gap_height = Math.Abs(s.Bounds.Y) - Math.Abs(s.WorkingArea.Y);

            return new System.Drawing.Rectangle(Math.Abs(gap_width), Math.Abs(gap_height), s.WorkingArea.Width, s.WorkingArea.Height);
        }

        /// <summary>
        /// Fetches a message's details and turns them into a MsgDetailInfo; returns null when rDic
        /// has no 'msgDetailResult' or it isn't a MessageDetailResult. A message with secuYn 'Y'
        /// sends UserInfo.ENCRYPTED_PWD with the request.
        /// </summary>
        public static MsgDetailInfo GetMsgDetailInfo(MessageInfo msgInfo, string searchType)
        {
            Dictionary<string, string> lDic = new Dictionary<string, string>();
            Dictionary<string, object> rDic = new Dictionary<string, object>();
            lDic["msgId"] = msgInfo.msgId;
            lDic["msgType"] = msgInfo.msgType;
            lDic["passWord"] = msgInfo.secuYn == "Y" ? UserInfo.ENCRYPTED_PWD : string.Empty;
            lDic["searchType"] = searchType;

            MessageDetailRequest req = new MessageDetailRequest();
            req.SetMessageDetail(lDic, rDic);

            if (rDic.ContainsKey("msgDetailResult"))
            {
                MessageDetailResult res = rDic["msgDetailResult"] as MessageDetailResult;
                if (res != null)
                {
                    return MakeMsgDetailInfo(res);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the view model of a message. msgType '1' means the login user sent it, so the
        /// sender comes from the login info and the picture from up to four receivers; otherwise
        /// FindEmpInfo finds the sender. Receiver names are joined and extended with labelled names
        /// from SearchResignedEmp, and the receiver list puts the found employees, sorted by name
        /// and then OrderText, before those entries.
        /// </summary>
        public static MsgDetailInfo MakeMsgDetailInfo(MessageDetailResult result)
        {
            MsgDetailInfo msg = new MsgDetailInfo();

            msg.IsSecu = result.IsSecu;
            msg.msgId = result.msgId;
            msg.msgType = result.msgType;

            msg.originCreateDate = result.originCreateDate;
            // Empty content becomes a single space rather than an empty string.
            msg.content = !string.IsNullOrEmpty(result.content) ? result.content : " ";
            msg.contentType = result.contentType;
            msg.createDate = result.createDate;
            msg.IsFile = result.IsFile;
            msg.IsReceipt = result.IsReceipt;
            msg.msgId = result.msgId;
            msg.sendEmpSeq = result.sendEmpSeq;
            msg.SortTimeStamp = result.SortTimeStamp;
            msg.timeStamp = result.timeStamp;
            // MemCnt counts receivers up to 4: seven receivers give 4, and two give 2.
            msg.MemCnt = result.recvEmpSeq.Length > 4 ? 4 : result.recvEmpSeq.Length;
            msg.msgType = result.msgType;
            msg.IsMark = result.markYn == CysaRex.Info.Constant.YES;

            msg.reserveState = result.reserveStateCode;
            msg.reserveYn = result.IsReserveMsg ? CysaRex.Info.Constant.YES : CysaRex.Info.Constant.NO;

            msg.SenderImg = result.senderImg;
            msg.collectCallYn = result.collectCallYn; //수신확인 콜 여부
            msg.collectYn = result.collectYn; //수신확인 or 발신확인 여부

            List<string> recvEmpSeq = result.recvEmpSeq.ToList();
            // The grouping and selection are deferred, so they run again each time ghostEmpInfo is
            // enumerated below.
            IEnumerable<Emp> ghostEmpInfo = Emp.GetGhostEmpInfo(string.Join(",", recvEmpSeq.Select(r => "'" + r + "'"))).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault());
            // Names follow the order of recvEmpSeq, skip seqs with no row, and stop after 100.
            List<string> recvEmpNm = (from r in recvEmpSeq
                                      join o in ghostEmpInfo on r equals o.EmpSeq
                                      select o.EmpName).Take(100).ToList();

            if (result.msgType == "1")
            {
                msg.sendEmpSeq = UserInfo.loginInfo.empSeq;
                msg.SendEmpNm = UserInfo.loginInfo.empName;
                msg.SendEmpPosition = UserInfo.loginInfo.positionName;
                msg.SendEmpDuty = UserInfo.loginInfo.dutyName;
                msg.SenderLoginId = UserInfo.loginInfo.loginId;

                string empNmList = string.Join(", ", recvEmpNm);
                msg.RecvEmpNm = GetResignedUserList(recvEmpSeq, empNmList);
                msg.SetReceiverPic(recvEmpSeq.Take(4).ToList());
            }
            else
            {
                // For the login user's own seq the sender is the org list entry in the login
                // department, which can be null; null leads to the resigned-list name below.
                Emp senderInfo = FindEmpInfo(result.sendEmpSeq);
                if (result.sendEmpSeq == UserInfo.loginInfo.empSeq)
                {
                    senderInfo = UserInfo.OrgEmpList.Where(u => u.EmpSeq == UserInfo.loginInfo.empSeq && u.DeptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                }

                if (senderInfo != null)
                {
                    msg.SendEmpNm = senderInfo.EmpName;
                    msg.SendEmpPosition = senderInfo.Position;
                    msg.SendEmpDuty = senderInfo.Duty;
                    msg.SenderLoginId = senderInfo.LoginId;
                    msg.SenderTip = string.Format("{0}\r\n[{1}] {2}\r\nE-Mail : {3}\r\nT. {4}\r\nH. {5}", senderInfo.PathName, senderInfo.LoginId, senderInfo.EmpName, senderInfo.EmailAddr, senderInfo.TelNum, senderInfo.MobileTelNum);
                }
                else
                {
                    // An unmatched sender's name comes from GetResignedUserList, which yields
                    // 'Unknown' when nothing is found.
                    msg.SendEmpNm = GetResignedUserList(new List<string>() { result.sendEmpSeq }, "");
                    msg.SendEmpPosition = string.Empty;
                    msg.SendEmpDuty = string.Empty;
                    msg.SenderLoginId = string.Empty;
                }

                string empNmList = string.Join(", ", recvEmpNm);
                msg.RecvEmpNm = GetResignedUserList(recvEmpSeq, empNmList);
                msg.SetSenderPic();
            }

            // IsFile 0 is the case in which the attachment list is copied.
            if (result.IsFile == 0)
            {
                foreach (FileInfo file in result.file)
                {
                    msg.fileInfoCollection.Add(file);
                }
            }

            if (result.recvEmpSeq.Length > 0)
            {
                List<RecvEmpInfo> nList = (from u in ghostEmpInfo.OrderBy(x => x.EmpName).ThenBy(x => x.OrderText).ToList()
                                           select new RecvEmpInfo()
                                           {
                                               empSeq = u.EmpSeq,
                                               EmpNm = u.EmpName,
                                               UserState = UserInfo.GetUserState(u.EmpSeq),
                                               ReceiverTip = string.Format("{0}\r\n[{1}] {2}\r\nE-Mail : {3}\r\nT. {4}\r\nH. {5}", u.PathName, u.LoginId, u.EmpName, u.EmailAddr, u.TelNum, u.MobileTelNum)
                                           }).ToList();

                // The found receivers come first, followed by RecvEmpInfo entries for the
                // employees SearchResignedEmp returns.
                msg.recvEmpSeqCollection = nList.Concat(GetRecvEmpInfo(recvEmpSeq.ToList())).ToList();
            }


            // The sender's state is read after msgType '1' may have replaced sendEmpSeq with the
            // login user's seq.
            msg.UserState = UserInfo.GetUserState(msg.sendEmpSeq);

            return msg;
        }

        /// <summary>
        /// Finds an employee through a chain of fallbacks, stopping at the first hit: the org list
        /// entry in the main company and main department; the same filter over GetGhostEmpInfo; a
        /// ghost row with MainDeptYn 'Y'; any ghost row; a resigned record turned into a logged-off
        /// Emp; and finally a logged-off 'Unknown' placeholder with the given seq. Only an
        /// exception returns null.
        /// </summary>
        public static Emp FindEmpInfo(string empSeq)
        {
            try
            {
                Emp senderInfo = UserInfo.OrgEmpList.Where(u => u.EmpSeq == empSeq && u.MainCompSeq == u.CompSeq && u.MainDeptYn == "Y").FirstOrDefault();

                if (senderInfo == null)
                {
                    // empSeq is wrapped in single quotes, the same quoted form that
                    // GetMainPrfImgList builds for several seqs.
                    senderInfo = Emp.GetGhostEmpInfo("'" + empSeq + "'").Where(u => u.MainCompSeq == u.CompSeq && u.MainDeptYn == "Y").GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).FirstOrDefault();
                }

                if (senderInfo == null)
                {
                    // Each group keeps its first main-department row, which is null when it has
                    // none; FirstOrDefault then returns that null and the next fallback runs.
                    senderInfo = Emp.GetGhostEmpInfo("'" + empSeq + "'").GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault(u => u.MainDeptYn == "Y")).FirstOrDefault();
                }

                if (senderInfo == null)
                {
                    senderInfo = Emp.GetGhostEmpInfo("'" + empSeq + "'").GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).FirstOrDefault();
                }

                if (senderInfo == null)
                {
                    ResignedEmp retiredSender = Emp.SearchResignedEmp(new List<string>() { empSeq }).FirstOrDefault();
                    if (retiredSender != null)
                    {
                        senderInfo = new Emp()
                        {
                            EmpName = retiredSender.EmpName,
                            EmpSeq = retiredSender.EmpSeq,
                            WorkStatus = retiredSender.WorkStatus,
                            PathName = retiredSender.PathName,
                            Position = string.Empty,
                            Duty = string.Empty,
                            LoginId = string.Empty,
                            Addr = string.Empty,
                            Birth = string.Empty,
                            EmailAddr = string.Empty,
                            DetailAddr = string.Empty,
                            UserState = USER_STATE.LOGOFF,
                            TelNum = string.Empty,
                            MobileTelNum = string.Empty
                        };
                    }
                    else
                    {
                        senderInfo = new Emp()
                        {
                            EmpName = "Unknown",
                            EmpSeq = empSeq,
                            Position = string.Empty,
                            Duty = string.Empty,
                            PathName = string.Empty,
                            LoginId = string.Empty,
                            Addr = string.Empty,
                            Birth = string.Empty,
                            EmailAddr = string.Empty,
                            DetailAddr = string.Empty,
                            TelNum = string.Empty,
                            MobileTelNum = string.Empty,
                            UserState = USER_STATE.LOGOFF
                        };
                    }
                }

                return senderInfo;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return null;
            }

        }
    }
}
