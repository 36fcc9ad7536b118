/*
 * Fetches a board article list from a URL given at construction, outside the BaseRequest flow the
 * other requests use. The constructor turns a header-and-body object built from UserInfo.loginInfo
 * into JSON once, so later login changes do not reach an already built request. SendRequest posts
 * that JSON, deserializes the reply into BoardListResult and returns it only when its result code
 * is "SUCCESS". The remaining classes are plain data shapes whose property names become the JSON
 * field names of the request and response.
 */
using CysaRex.Info;
using CysaRex.Service.RequestService;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class BoardListRequest
    {
        private string targetURL { get; set; }
        private string json { get; set; }

        /// <summary>
        /// Reads UserInfo.loginInfo at construction time; pId and tId are sent as empty strings.
        /// </summary>
        public BoardListRequest(string url)
        {
            this.targetURL = url;

            BoardReqObj body = new BoardReqObj()
            {
                header = new Header()
                {
                    groupSeq = UserInfo.loginInfo.groupSeq,
                    loginId = UserInfo.loginInfo.loginId,
                    pId = string.Empty,
                    tId = string.Empty
                },
                body = new Body()
                {
                    langCode = UserInfo.loginInfo.nativeLangCode,
                    companyInfo = new CompanyInfo()
                    {
                        compSeq = UserInfo.loginInfo.compSeq,
                        bizSeq = UserInfo.loginInfo.bizSeq,
                        deptSeq = UserInfo.loginInfo.deptSeq
                    }
                }
            };

            this.json = JsonConvert.SerializeObject(body);
        }

        /// <summary>
        /// Returns null on every failure path rather than throwing: a network or parse error or a
        /// non-success code is logged by the catch, and a null deserialized body falls through to
        /// the final return.
        /// </summary>
        public BoardListResult SendRequest()
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(this.targetURL);
                // Setting Proxy to null bypasses any system proxy, so the request goes straight to
                // the target URL.
                webRequest.Proxy = null;
                webRequest.ContentType = "application/json";
                webRequest.Method = "POST";
                // Disabling Expect100Continue sends the body at once instead of first waiting for
                // a 100 Continue reply.
                webRequest.ServicePoint.Expect100Continue = false;
                webRequest.UserAgent = "Zalvinor ICT Group PC Messenger";
                webRequest.Credentials = CredentialCache.DefaultCredentials;
                webRequest.KeepAlive = true;
                // The body is written and its stream closed before GetResponse is called, since
                // HttpWebRequest needs the request body finished before it reads the response.
                using (StreamWriter writer = new StreamWriter(webRequest.GetRequestStream()))
                {
                    writer.Write(this.json);
                    writer.Flush();
                    writer.Close();
                }
                // Reads the whole response body as one string before deserializing; a body that is
                // not valid JSON throws and lands in the catch below.
                using (StreamReader reader = new StreamReader(((HttpWebResponse)webRequest.GetResponse()).GetResponseStream()))
                {
                    BoardListResult response = JsonConvert.DeserializeObject<BoardListResult>(reader.ReadToEnd());
                    if (response != null)
                    {
                        string resultCode = string.Empty;

                        resultCode = response.resultCode;
                        // Compared with the literal "SUCCESS" rather than ERROR.SUCCESS; a failure
                        // code throws with the server's message, which the catch logs before null
                        // is returned.
                        if (resultCode != "SUCCESS")
                        {
                            throw new Exception(response.resultMessage);
                        }
                        return response;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("BoardListRequest SendRequest", GetType().Name, ex);
            }

            return null;
        }
    }

    /// <summary>
    /// requestbody
    /// </summary>
    public class BoardReqObj
    {
        public Header header { get; set; }
        public Body body { get; set; }
    }
    /// <summary>
    /// header
    /// </summary>
    public class Header
    {
        public string groupSeq { get; set; }
        public string loginId { get; set; }
        public string tId { get; set; }
        public string pId { get; set; }
    }

    /// <summary>
    /// body
    /// </summary>
    public class Body
    {
        public string langCode { get; set; }
        public CompanyInfo companyInfo { get; set; }
    }

    /// <summary>
    /// companyInfo
    /// </summary>
    public class CompanyInfo
    {
        public string compSeq { get; set; }
        public string deptSeq { get; set; }
        public string bizSeq { get; set; }
    }

    /// <summary>
    /// result object
    /// </summary>
    public class BoardObject
    {
        public string artTitle { get; set; }
        public string eventSubType { get; set; }
        public string subSeq { get; set; }
        public string seq { get; set; }
        public string linkType { get; set; }
        public string urlPath { get; set; }
        public string eventType { get; set; }
        public string lSeq { get; set; }
    }

    /// <summary>
    /// Response
    /// </summary>
    public class BoardListResult
    {
        public string resultCode { get; set; }
        /// <summary>
        /// A public field rather than a property; Json.NET fills both, so the response's "result"
        /// array lands here.
        /// </summary>
        public List<BoardObject> result;
        public string resultMessage { get; set; }
    }
}
