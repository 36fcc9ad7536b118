/*
 * Static helpers used across the program: finding the program folder and reading flags from XML
 * files kept there, picking the machine's IPv4 address, hashing, fetching images and XML over
 * HTTP, and searching the WPF visual tree. Groupware calls go through CallBizService, which builds
 * the address, and GetData, which fetches it with the session cookies. GetElementInXml,
 * VerifyMd5Hash, GetImgFromWeb and GetUpateListFromServer catch failures, log them and return
 * empty text, false or null, so callers must check results. GetData and GetLocalIP have no catch
 * of their own, and CollectMessage's exceptions fault its task.
 */
using static CysaRex.DB.SettingInfo;
using CysaRex.ObjData;
using CysaRex.Properties;
using CysaRex.Service;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace CysaRex.Info
{
    public static class CommonUtils
    {
        /// <summary>
        /// Cache for Dir, filled by GetDir on first read.
        /// </summary>
        private static string m_dir;
        public static string MobileID { get; set; }

        /// <summary>
        /// Computed lazily; an empty result counts as unset, so GetDir would run again on the next
        /// read.
        /// </summary>
        public static string Dir
        {
            get
            {
                if (string.IsNullOrEmpty(m_dir))
                {
                    m_dir = GetDir();
                }
                return m_dir;
            }
        }

        private static ILogger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Assembly.CodeBase is a file URI and Uri.LocalPath turns it into a plain path, so the
        /// result is the folder of the entry assembly, where the XML files read below are looked
        /// up.
        /// </summary>
        public static string GetDir()
        {
            string path = new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath;
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Loads the whole file on each call and returns the text of the root's first direct child
        /// with that name. A missing file, bad XML or a missing element (Element gives null, so
        /// .Value throws) all end in the catch and give an empty string.
        /// </summary>
        public static string GetElementInXml(string xmlName, string elemName)
        {
            try
            {
                return XElement.Load(Path.Combine(CysaRex.Info.CommonUtils.Dir, xmlName)).Element(elemName).Value;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Only an exact, case-sensitive "Y" counts; "y", a missing file or a missing element give
        /// false. IsVirtual follows the same rule for virtualYn.
        /// </summary>
        public static bool IsCludMode()
        {
            return GetElementInXml("baseinfo.xml", "cloudYn").Equals("Y");
        }

        public static bool IsVirtual()
        {
            return GetElementInXml("baseinfo.xml", "virtualYn").Equals("Y");
        }
        public static string GetLocalIP()
        {
            string strReturn = string.Empty;
            Dictionary<NetworkInterfaceType, string> addr = new Dictionary<NetworkInterfaceType, string>();
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (var sGateway in n.GetIPProperties().GatewayAddresses)
                {
                    if (sGateway != null && !sGateway.Address.ToString().Equals("0.0.0.0"))
                    {
                        if (n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || n.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                        {
                            foreach (UnicastIPAddressInformation address in n.GetIPProperties().UnicastAddresses)
                            {

                                if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    Common.WriteInfoLog("IP status", $"network name: {n.NetworkInterfaceType.ToString()} status: {n.OperationalStatus.ToString()}, ipaddress: {address.Address.ToString()}");
                                    // ContainsKey keeps the first address found for a type, so a
                                    // second gateway, adapter or address of the same type never
                                    // reaches Add and cannot throw on a duplicate key.
                                    if (n.OperationalStatus == OperationalStatus.Up && !addr.ContainsKey(n.NetworkInterfaceType))
                                    {
                                        addr.Add(n.NetworkInterfaceType, address.Address.ToString());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Ethernet wins when both types have an address, e.g. a machine on both a cable and
            // Wi-Fi reports the cable address.
            if (addr.ContainsKey(NetworkInterfaceType.Ethernet))
            {
                return addr[NetworkInterfaceType.Ethernet];
            }

            if (addr.ContainsKey(NetworkInterfaceType.Wireless80211))
            {
                return addr[NetworkInterfaceType.Wireless80211];
            }
            // Not an address: callers that need an IP must test for this text.
            return "unknown type interface";
        }

        /// <summary>
        /// Milliseconds, not seconds, since the Unix epoch, with fractions cut off by the cast.
        /// DateTime subtraction ignores Kind, so a local time is measured as if it were UTC.
        /// Example: one second past the epoch gives 1000.
        /// </summary>
        public static long GetUnixTimeStamp(DateTime date)
        {
            DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (long)(date - unixEpoch).TotalMilliseconds;
        }

        public static string GetAppType()
        {
            return Common.GetConfigSection("AppInfo")["appType"];
        }

        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes of input as lowercase hex; a null input throws from
        /// GetBytes, as nothing here catches it.
        /// </summary>
        public static string MakeMd5Hash(string input)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                // Convert the input string to a byte array and compute the hash.
                byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

                // Create a new Stringbuilder to collect the bytes
                // and create a string.
                StringBuilder sBuilder = new StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                for (int i = 0; i < data.Length; i++)
                {
                    // x2 pads each byte to two lowercase hex digits, e.g. 10 becomes 0a, so the
                    // 16-byte hash always gives 32 characters.
                    sBuilder.Append(data[i].ToString("x2"));
                }

                // Return the hexadecimal string.
                return sBuilder.ToString();
            }
        }

        // Verify a hash against a string.
        public static bool VerifyMd5Hash(string input, string hashedInput)
        {
            // Recomputes the hash as MakeMd5Hash does, then compares ignoring case, so an
            // uppercase stored hash still matches. A null hashedInput simply compares unequal, and
            // a null input throws inside the try and is logged as a mismatch.
            try
            {
                using (MD5 md5Hash = MD5.Create())
                {
                    // Hash the input.
                    byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

                    // Create a new Stringbuilder to collect the bytes
                    // and create a string.
                    StringBuilder sBuilder = new StringBuilder();

                    // Loop through each byte of the hashed data 
                    // and format each one as a hexadecimal string.
                    for (int i = 0; i < data.Length; i++)
                    {
                        sBuilder.Append(data[i].ToString("x2"));
                    }

                    // Create a StringComparer an compare the hashes.
                    StringComparer comparer = StringComparer.OrdinalIgnoreCase;

                    if (comparer.Compare(sBuilder.ToString(), hashedInput) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Downloads through TimeOutWebClient, so each request gives up after 2000 ms, with no
        /// proxy and the process's default credentials. Any download or decode failure is logged
        /// and gives null. Disposing the returned image is left to the caller.
        /// </summary>
        public static System.Drawing.Image GetImgFromWeb(string url)
        {
            System.Drawing.Image image = null;
            try
            {
                using (var request = new TimeOutWebClient() { Proxy = null })
                {
                    request.Headers.Add(HttpRequestHeader.UserAgent, "Zalvinor ICT Group PC Messenger");
                    request.Credentials = CredentialCache.DefaultCredentials;

                    Uri uri = new Uri(url);
                    // The stream stays open for the image's lifetime, as GDI+ reads from it later.
                    var data = new MemoryStream(request.DownloadData(uri));
                    image = System.Drawing.Image.FromStream(data);
                }
            }
            catch (Exception ex)
            {
                image = null;
                logger.Error(ex);
            }
            return image;
        }

        /// <summary>
        /// Sends a plain GET with a 30-second timeout and parses the response body as an XML
        /// element. HttpWebRequest throws on error statuses; those, timeouts and bad XML are all
        /// logged and give null.
        /// </summary>
        public static XElement GetUpateListFromServer(string url)
        {
            XElement xResultList = null;
            string sResultText = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Proxy = null;
                request.ContentType = "application/x-www-form-urlencoded";
                request.ServicePoint.Expect100Continue = false;
                request.UserAgent = "Zalvinor ICT Group PC Messenger";
                request.Method = "GET";
                request.Timeout = 30000;
                request.Credentials = CredentialCache.DefaultCredentials;
                request.KeepAlive = true;

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    var status = response.StatusCode;

                    Stream stream = response.GetResponseStream();
                    // Parsing happens inside the using, while the response and its stream are
                    // still open.
                    xResultList = XElement.Load(stream);

                    using (StreamReader sr = new StreamReader(stream))
                    {
                        sResultText = sr.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                xResultList = null;
            }
            return xResultList;
        }


        /// <summary>
        /// Depth-first search: child i is tested, then its whole subtree, before child i+1, and the
        /// first match in that order is returned. Gives default(T), i.e. null, when nothing
        /// matches. For parent → [Border → [Button A], Button B], searching for a Button returns A.
        /// </summary>
        public static T GetVisualChild<T>(DependencyObject parent) where T : System.Windows.Media.Visual
        {
            T child = default(T);

            int nC = (System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent));
            for (int i = 0; i < nC; i++)
            {
                var childDepend = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);

                var childVisual = childDepend as System.Windows.Media.Visual;

                child = (childVisual) as T;

                if (child == null)
                {
                    child = GetVisualChild<T>(childVisual);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// Starts the action as a task through Task.Factory.StartNew with default options;
        /// exceptions it throws end up in the returned task, not at the call site. The overload
        /// below does the same for a function with a result.
        /// </summary>
        public static Task asyncFunc(Action action)
        {
            return Task.Factory.StartNew(action);
        }

        public static Task<T> asyncFunc<T>(Func<T> function)
        {
            return Task.Factory.StartNew(function);
        }

        public static string GetAtText(string content)
        {
            Regex reg = new Regex(@"\|>@empseq=""([^""]+)?"",name=""([^""]+)?""@<\|");

            var matchObj = reg.Match(content);

            if (!matchObj.Success)
                return content;

            var atObj = new AtObj(matchObj.Value);

            // The replacement goes in at the index where the tag started, and the next call scans
            // the new text from its start, so n tags take n+1 calls.
            content = content.Remove(matchObj.Index, matchObj.Length);
            content = content.Insert(matchObj.Index, atObj.EmpName);

            return GetAtText(content);
        }

        /// <summary>
        /// The address of a groupware service by its name, under the company domain of the login
        /// (or the given domain), with the query values appended.
        /// </summary>
        public static string CallBizService(string serviceName, IDictionary<string, string> query, string domain)
        {
            // With no domain, the login's company domain is used; trailing slashes are trimmed so
            // none doubles. Example: domain "host/", service "list" and query {a: "x y"} give
            // "host/gw/msg/list.do?a=x%20y".
            StringBuilder url = new StringBuilder(string.Format("{0}/gw/msg/{1}.do", (domain ?? UserInfo.loginInfo.compDomain).TrimEnd('/'), serviceName));
            if (query != null && query.Count > 0)
            {
                // Only values are escaped, with EscapeDataString; keys go in as given, and a null
                // value becomes empty, e.g. {k: null} gives "k=".
                url.Append("?").Append(string.Join("&", query.Select(q => q.Key + "=" + Uri.EscapeDataString(q.Value ?? string.Empty))));
            }
            return url.ToString();
        }

        /// <summary>
        /// The text the address answers, sent with the session cookies: a GET, or a JSON POST when
        /// a body is given.
        /// </summary>
        public static async Task<string> GetData(string url, CookieContainer cookies, string jsonBody)
        {
            // A null jsonBody means GET; anything else, even empty text, means a POST with a UTF-8
            // JSON body. The shared CookieContainer both sends the session cookies and keeps any
            // the server sets.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            request.CookieContainer = cookies;
            request.Method = jsonBody == null ? "GET" : "POST";
            if (jsonBody != null)
            {
                request.ContentType = "application/json; charset=utf-8";
                byte[] data = Encoding.UTF8.GetBytes(jsonBody);
                // The body must be fully written and its stream closed before GetResponseAsync is
                // called, which this using block ensures.
                using (Stream stream = await request.GetRequestStreamAsync())
                {
                    await stream.WriteAsync(data, 0, data.Length);
                }
            }
            // The answer is decoded as UTF-8 whatever charset the server names. Error statuses and
            // network failures throw to the caller, as nothing here catches them.
            using (WebResponse response = await request.GetResponseAsync())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return await reader.ReadToEndAsync();
            }
        }

        /// <summary>
        /// Centers a window on its owner, or on its screen when it has none.
        /// </summary>
        public static void FormMoveCenterParent(System.Windows.Forms.Form form)
        {
            // The owner's Bounds cover its whole window. Without an owner, the working area of the
            // form's screen is used, which leaves out the taskbar.
            System.Drawing.Rectangle area = form.Owner != null ? form.Owner.Bounds : System.Windows.Forms.Screen.FromControl(form).WorkingArea;
            // Example: an owner at (100,100) sized 800x600 and a 400x300 form give location
            // (300,250). A form larger than the area gets a negative offset and starts before the
            // area's top-left corner.
            form.Location = new System.Drawing.Point(area.X + (area.Width - form.Width) / 2, area.Y + (area.Height - form.Height) / 2);
        }

        /// <summary>
        /// Adds a chat's text to the user's chat collection: a note the user sends to himself.
        /// </summary>
        public static Task<bool> CollectMessage(string content)
        {
            // Sends the text as an ordinary message whose only receiver is the logged-in user, on
            // a task started by asyncFunc. SetSendMessage fills result, and success is judged only
            // by whether it added a SendMessageResult entry.
            return asyncFunc(() =>
            {
                Dictionary<string, string> param = new Dictionary<string, string>
                {
                    { "content", content },
                    { "contentType", "0" },
                    { "secuYn", "N" },
                    { "receiptYn", "N" },
                    { "reserveDate", string.Empty },
                    { "fileId", string.Empty },
                    { "linkMsgId", string.Empty },
                };
                Dictionary<string, object> result = new Dictionary<string, object> { { "recvEmpSeq", new[] { UserInfo.loginInfo.empSeq } } };
                Service.RequestService.SendMessageRequest.SetSendMessage(param, result);
                return result.ContainsKey("SendMessageResult");
            });
        }

        /// <summary>
        /// Does nothing unless alarm sounds are enabled in the settings; IsMention picks the
        /// mention sound over the general one. Play returns at once while the sound plays in the
        /// background.
        /// </summary>
        public static void PlayNoti(bool IsMention = false)
        {
            if (AppSettingInfo.USE_ALARM_SOUND)
            {
                SoundPlayer player = new System.Media.SoundPlayer((IsMention ? Resources.mention : Resources.notification));
                player.Play();
            }
        }
    }
}
