/*
 * Sends one HTTP request to a URL and turns the JSON reply into text shown in a message box over
 * the main window. The seven-argument constructor serializes the group, employee, department and
 * company sequences, a gbnCode and the client IP into the json field, which SendRequest POSTs. The
 * URL-only constructor leaves json null and pairs with SendGetRequest, which sends no body. Both
 * send methods parse the reply as ComeLeaveResult and map resultCode to text: SUCCESS uses the
 * server's own message, and four UC codes use resource strings. Every exception is caught and
 * logged with the URL and payload, so callers never see a failure.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;
using Newtonsoft.Json;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// 출퇴근 연결 리퀘스트 클래스
    /// </summary>
    public class ComeLeaveRequest
    {
        /// <summary>
        /// Shared by all instances and written to by both catch blocks and by the raw-reply log in
        /// SendRequest.
        /// </summary>
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set once by either constructor, then read by both send methods and by the error log
        /// lines.
        /// </summary>
        private string targetURL { get; set; }
        /// <summary>
        /// Holds the POST body. It stays null after the URL-only constructor, and string.Format
        /// then prints an empty data part in the error log.
        /// </summary>
        private string json { get; set; }

        /// <summary>
        /// POST 방식 생성
        /// </summary>
        public ComeLeaveRequest(string url, string grpSeq, string empSeq, string deptSeq, string compSeq, string gbnCode, string connectIP)
        {
            targetURL = url;
            ComeLeaveObject obj = new ComeLeaveObject()
            {
                groupSeq = grpSeq,
                empSeq = empSeq,
                deptSeq = deptSeq,
                compSeq = compSeq,
                gbnCode = gbnCode,
                connectIp = connectIP
            };

            // Newtonsoft writes the property names as they are, so the body keys are groupSeq,
            // empSeq, deptSeq, compSeq, gbnCode and connectIp.
            json = JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// GET 방식 생성
        /// </summary>
        public ComeLeaveRequest(string url)
        {
            targetURL = url;
        }


        public void SendGetRequest()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(targetURL);
                // A null proxy sends the request straight to the host and bypasses any system
                // proxy setting.
                request.Proxy = null;
                request.ServicePoint.Expect100Continue = false;
                request.UserAgent = "Zalvinor ICT Group PC Messenger";
                // Offers the credentials of the current security context if the server asks for
                // authentication.
                request.Credentials = CredentialCache.DefaultCredentials;
                request.KeepAlive = true;

                // Stays empty unless a listed result code is parsed, and an empty value suppresses
                // the message box below.
                string responseStr = string.Empty;
                using (StreamReader streamReader = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream()))
                {
                    string result = streamReader.ReadToEnd();
                    ComeLeaveResult resultObj = JsonConvert.DeserializeObject<ComeLeaveResult>(result);

                    if (resultObj != null)
                    {
                        // Codes not listed leave responseStr empty. For example, a reply with
                        // resultCode "UC9999" shows no box at all.
                        switch (resultObj.resultCode)
                        {
                            case "SUCCESS":
                                responseStr = resultObj.resultMessage;
                                break;
                            case "UC0002":
                                responseStr = Properties.Resources.ComeLeaveMessage_UC0002;
                                break;
                            case "UC0000":
                                responseStr = Properties.Resources.ComeLeaveMessage_UC0000;
                                break;
                            case "UC6000":
                                responseStr = Properties.Resources.ComeLeaveMessage_UC6000;
                                break;
                            case "UC0001":
                                responseStr = Properties.Resources.ComeLeaveMessage_UC0001;
                                break;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(responseStr))
                {
                    Win_MsgBox.MsgBox.Show("BizboxAlpha", responseStr, Win_MsgBox.MsgBoxForm.MsgShow.Ok, Info.FormsMgr.MainWindow);
                }

            }
            catch (Exception e)
            {
                // The error is logged and not rethrown, so the caller returns normally whether or
                // not the request succeeded.
                logger.Error(string.Format("ComeLeaveRequest: {0} \n data: {1}", this.targetURL, this.json));
                Common.WriteErrorLog("ComeLeave", this.GetType().Name, e);
            }
        }

        /// <summary>
        /// 출퇴근 웹 API 호출
        /// </summary>
        public void SendRequest(bool bAuto = false)
        {
            try{
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(targetURL);
                request.Proxy = null;
                request.ContentType = "application/json";
                request.Method = "POST";
                // With this off, the body goes out at once instead of after a 100-Continue
                // handshake with the server.
                request.ServicePoint.Expect100Continue = false;
                request.UserAgent = "Zalvinor ICT Group PC Messenger";
                request.Credentials = CredentialCache.DefaultCredentials;
                request.KeepAlive = true;

                // The body must be written and the request stream closed before GetResponse, which
                // sends the request and waits for the reply.
                using (StreamWriter streamwriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamwriter.Write(json);
                    streamwriter.Flush();
                    streamwriter.Close();
                }

                using (StreamReader streamReader = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream()))
                {
                    string result = streamReader.ReadToEnd();
                    ComeLeaveResult resultObj = JsonConvert.DeserializeObject<ComeLeaveResult>(result);

                    if (resultObj != null)
                    {
                        string messageTo = string.Empty;
                        // Uses the same mapping as SendGetRequest, but here the box is shown for
                        // every parsed reply, with empty text when the code is not listed.
                        switch(resultObj.resultCode)
                        {
                            case "SUCCESS":
                                messageTo = resultObj.resultMessage;
                                break;
                            case "UC0002":
                                messageTo = Properties.Resources.ComeLeaveMessage_UC0002;
                                break;
                            case "UC0000":
                                messageTo = Properties.Resources.ComeLeaveMessage_UC0000;
                                break;
                            case "UC6000":
                                messageTo = Properties.Resources.ComeLeaveMessage_UC6000;
                                break;
                            case "UC0001":
                                messageTo = Properties.Resources.ComeLeaveMessage_UC0001;
                                break;
                        }
                        Win_MsgBox.MsgBox.Show("BizboxAlpha", messageTo, Win_MsgBox.MsgBoxForm.MsgShow.Ok, Info.FormsMgr.MainWindow);
                    }

                    // The raw reply is logged even when it deserialized to null.
                    logger.Info(result);
                }
            }
            catch (Exception e)
            {
                logger.Error(string.Format("ComeLeaveRequest: {0} \n data: {1}", this.targetURL, this.json));
                Common.WriteErrorLog("ComeLeave", this.GetType().Name, e);
            }
        }
    }

    /// <summary>
    /// Request body for the POST constructor. Every value is passed through as a string, unchanged.
    /// </summary>
    public class ComeLeaveObject
    {
        public string groupSeq { get; set; }
        public string empSeq { get; set; }
        public string deptSeq { get; set; }
        public string compSeq { get; set; }
        public string gbnCode { get; set; }
        public string connectIp { get; set; }
    }

    /// <summary>
    /// Reply shape read by both send methods. resultCode picks the text to show, and on SUCCESS
    /// resultMessage is that text.
    /// </summary>
    public class ComeLeaveResult
    {
        public string result { get; set; }
        public string resultCode { get; set; }
        public string resultMessage { get; set; }
    }
}
