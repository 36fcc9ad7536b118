/*
 * Sends the client's HTTP traffic with HttpWebRequest. It covers GET and form POST calls, whose
 * response text and cookies are written back onto the HttpContext. It also handles a single-file
 * multipart upload from an in-memory buffer, a multi-file upload handed to MultiPartUpload, and a
 * file download streamed to disk. Each request is built by CreateWebRequest, and uploads and
 * downloads report running byte totals through FileUpDownStatEvent. The request in flight is kept
 * in fileUploadWebReq or fileDownloadWebReq so a Cancel method can abort it; the matching flag
 * then lets DoMultipart or the download end without rethrowing.
 */
using CysaRex.DB;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CysaRex.Service.Http
{
    public class HttpClientNew : IDisposable
    {
        /// <summary>
        /// Shared by all instances. GetResponse writes one timing line per call here and, when
        /// Program.UseNetLog is on, the full request and response text.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Chunk size for downloads in CreateNewFile; DoMultipart uses its own 8192-byte chunks.
        /// </summary>
        private const int BUFFER_SIZE = 4096;
        /// <summary>
        /// Raised with the running total of bytes moved, not each chunk's size. For a 20000-byte
        /// upload in 8192-byte chunks the values are 8192, 16384 and 20000.
        /// </summary>
        public event Action<long> FileUpDownStatEvent;

        /// <summary>
        /// Set by FileUploadCancel just before it aborts. DoMultipart's catch reads it to tell a
        /// cancel from a failure, then clears it.
        /// </summary>
        private bool bUploadCancel;
        /// <summary>
        /// Download counterpart of bUploadCancel: set by FileDownloadCancel, then read and cleared
        /// in CreateNewFile's catch.
        /// </summary>
        private bool bDownloadCancel;

        /// <summary>
        /// 파일 업로드 Request
        /// </summary>
        private HttpWebRequest fileUploadWebReq = null;

        /// <summary>
        /// 파일 다운로드 Request
        /// </summary>
        private WebRequest fileDownloadWebReq = null;

        /// <summary>
        /// 공통 WebRequest 생성
        /// </summary>
        /// <param name="context"></param>
        /// <param name="_bCookie">true인경우 CookieContainer를 request에 set함</param>
        private HttpWebRequest CreateWebRequest(HttpContext context, bool _bCookie = true)
        {
            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(context.URL);
            
            // A null Proxy means no proxy is used or looked up for this request.
            webRequest.Proxy = null;
            webRequest.ContentType = context.ContentType;
            // 100000 ms gives 100 seconds for the response; DoMultipart overrides it with 600000
            // ms.
            webRequest.Timeout = 100000;
            webRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            webRequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip");
            // With Expect100Continue off, a POST body is sent straight after the headers instead
            // of waiting for a 100 Continue reply.
            webRequest.ServicePoint.Expect100Continue = false;
            webRequest.UserAgent = "Zalvinor ICT Group PC Messenger";
            webRequest.KeepAlive = true;

            // Each request gets a new container filled from Info.UserInfo, so cookies the server
            // sets are not kept between calls; GetResponse puts them on context.Cookie instead.
            // Without a container, as for downloads, HttpWebResponse.Cookies stays empty.
            if (_bCookie)
            {
                CookieContainer cookieContainer = new CookieContainer();
                if (Info.UserInfo.SeesionCookies != null)
                {
                    foreach (var itemCookies in Info.UserInfo.SeesionCookies)
                    {
                        cookieContainer.Add(itemCookies);
                    }
                }

                webRequest.CookieContainer = cookieContainer;
            }

            return webRequest;
        }


        /// <summary>
        /// HttpWebRequest GET
        /// </summary>
        /// <param name="context"></param>
        public void DoGet(HttpContext context)
        {
            try
            {
                // Failures are logged and rethrown, so callers still see the exception. An HTTP
                // error status surfaces as a WebException from GetResponse.
                HttpWebRequest webRequest = CreateWebRequest(context);
                webRequest.Method = "GET";
                GetResponse(webRequest, context);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoGet", "HttpClient", ex);
                throw ex;
            }
        }

        // == Post ==
        public void DoPost(HttpContext context)
        {
            try
            {
                HttpWebRequest webRequest = CreateWebRequest(context);
                webRequest.Method = "POST";
                
                // The body is encoded with context.Encoding, and ContentLength is the byte count,
                // which exceeds the character count for non-ASCII text in UTF-8. With a null body
                // no request stream is opened.
                if (context.RequestBody != null)
                {
                    byte[] bodyBytes = context.Encoding.GetBytes(context.RequestBody);
                    webRequest.ContentLength = bodyBytes.Length;

                    using (Stream requestStream = webRequest.GetRequestStream())
                    {
                        requestStream.Write(bodyBytes, 0, bodyBytes.Length);
                        requestStream.Close();
                    }
                }

                GetResponse(webRequest, context);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoPost", "HttpClient", ex);
                throw ex;
            }
        }

        public void DoMultiUpload(HttpContext context, Dictionary<string, object> objDic)
        {
            // A new MultiPartUpload is created per call. Subscribing Upload_ActiveRequest lets
            // FileUploadCancel abort its request, and exceptions from Submit reach the caller from
            // here.
            MultiPartUpload fileUploader = new MultiPartUpload();
            fileUploader.ActiveRequest += Upload_ActiveRequest;
            fileUploader.Submit(context, objDic);
        }

        private void Upload_ActiveRequest(HttpWebRequest webReq)
        {
            // Registers MultiPartUpload's request as the one FileUploadCancel aborts.
            fileUploadWebReq = webReq;
        }

        /// <summary>
        /// 요청스트림에 값과 첨부파일 첨부
        /// </summary>
        /// <param name="context"></param>
        public void DoMultipart(HttpContext context)
        {
            Stream postStream = null;
            try
            {
                // Dashes are stripped from Common.GetGuid to form the boundary. The same value
                // goes into the Content-Type header and every delimiter below.
                String boundary = Common.GetGuid.Replace("-", "");
                context.ContentType = "multipart/form-data; boundary=" + boundary;

                StringBuilder formDataStringBuilder = new StringBuilder();
                string formEndBoundaryString = string.Empty;

                // Each FileDictionary entry becomes a plain form field ahead of the file part.
                // FileDictionary is enumerated without a null check, so it must be set.
                foreach (var itemKeyVal in context.FileDictionary)
                {
                    formDataStringBuilder.Append("--" + boundary + "\r\n");
                    formDataStringBuilder.Append("Content-Disposition: form-data; ");
                    formDataStringBuilder.Append("name=\"" + itemKeyVal.Key + "\"\r\n\r\n");
                    formDataStringBuilder.Append(itemKeyVal.Value + "\r\n");
                }

                // Only the file name of LocalFilePath is sent as the part's filename; the bytes
                // themselves come from FileBuffer.
                string fileName = Path.GetFileName(context.LocalFilePath);

                formDataStringBuilder.Append("--" + boundary + "\r\n");
                formDataStringBuilder.Append("Content-Disposition: form-data; ");
                formDataStringBuilder.Append("name=\"file\"; filename=\"" + fileName + "\"\r\n");
                formDataStringBuilder.Append("Content-Type:  /octet-stream\r\n\r\n");

                // The closing delimiter is CRLF, then the boundary with a trailing "--", written
                // after the file bytes.
                formEndBoundaryString = "\r\n--" + boundary + "--";

                HttpWebRequest webRequest = CreateWebRequest(context);
                // 600000 ms, ten minutes, for the longer upload response.
                webRequest.Timeout = 600000;
                webRequest.Method = "POST";
                webRequest.AllowAutoRedirect = false;
                // With write buffering off the body goes straight to the connection, so
                // ContentLength must be exact before GetRequestStream.
                webRequest.AllowWriteStreamBuffering = false;
                webRequest.Credentials = CredentialCache.DefaultCredentials;

                // The whole multipart body, form fields and file alike, is written only when
                // context.RequestBody is non-null.
                if (context.RequestBody != null)
                {
                    Encoding encoding = context.Encoding;
                    byte[] formDataBytes = encoding.GetBytes(formDataStringBuilder.ToString());
                    byte[] formEndBoundaryBytes = encoding.GetBytes(formEndBoundaryString);

                    // Example: 300 bytes of form data, a 20000-byte FileBuffer and a 38-byte end
                    // delimiter give a ContentLength of 20338. A null FileBuffer adds nothing.
                    long reqeustlength = 0;
                    reqeustlength += formDataBytes.Length;

                    if (context.FileBuffer != null)
                    {
                        reqeustlength += context.FileBuffer.Length;
                    }

                    reqeustlength += formEndBoundaryBytes.Length;
                    webRequest.ContentLength = reqeustlength;

                    using (Stream requestStream = webRequest.GetRequestStream())
                    {
                        long nowFileSize = 0;

                        requestStream.Write(formDataBytes, 0, formDataBytes.Length);
                        // The request becomes cancellable only after the form part is written.
                        // postStream is kept so the catch can close the stream if writing fails.
                        fileUploadWebReq = webRequest;
                        postStream = requestStream;
                        int offset = 0;
                        int size = 8192;
                        if (context.FileBuffer != null)
                        {
                            // FileBuffer goes out in chunks of up to 8192 bytes, the last cut to
                            // what remains; 20000 bytes go as 8192, 8192 and 3616, with progress
                            // raised after each.
                            while (offset < context.FileBuffer.Length)
                            {
                                if (size > context.FileBuffer.Length - offset) size = context.FileBuffer.Length - offset;
                                requestStream.Write(context.FileBuffer, offset, size);
                                offset += size;
                                nowFileSize += size;

                                if (FileUpDownStatEvent != null)
                                {
                                    FileUpDownStatEvent(nowFileSize);
                                }
                            }
                        }

                        requestStream.Write(formEndBoundaryBytes, 0, formEndBoundaryBytes.Length);

                        requestStream.Flush();
                        requestStream.Close();
                        postStream = null;
                    }
                }

                // The response is read and stored on context before the request is released from
                // cancelling.
                GetResponse(webRequest, context);
                fileUploadWebReq = null;
                Common.WriteDebugLog("DoMultipart", "Complete file upload");
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoMultipart", "HttpClient", ex);
                // Closes a request stream left open by a failure or an abort during writing.
                if (postStream != null)
                {
                    postStream.Flush();
                    postStream.Close();
                    postStream = null;
                }

                // An abort from FileUploadCancel ends the method quietly and resets the flag for
                // the next upload; any other failure is rethrown.
                if (!bUploadCancel)
                {
                    throw ex;
                }
                else
                {
                    bUploadCancel = false;
                }
            }
        }


        /// <summary>
        /// 파일 업로드 중지
        /// </summary>
        public void FileUploadCancel()
        {
            // Does nothing when no upload request is registered. The flag is set before Abort so
            // the failing upload's catch already sees it.
            Common.WriteDebugLog("FileUploadCancel", "Cancel file upload");

            if (fileUploadWebReq != null)
            {
                bUploadCancel = true;
                fileUploadWebReq.Abort();
                fileUploadWebReq = null;
            }
        }


        /// <summary>
        /// HttpWebResponse
        /// </summary>
        /// <param name="context"></param>
        private void GetResponse(HttpWebRequest webRequest, HttpContext context)
        {
            // requestTimeEnd is taken once the headers arrive, so responseTime covers sending and
            // waiting, and readStreamTime covers reading the body.
            DateTime requestTimeStart = DateTime.Now;
            // An error status or network failure throws here, outside the try below, so this
            // method does not log it and it reaches the caller's catch.
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                DateTime requestTimeEnd = DateTime.Now;

                try
                {
                    using (var responseStream1 = httpWebResponse.GetResponseStream())
                    {
                        using (var stream = new StreamReader(responseStream1, context.Encoding))
                        {
                            string response = stream.ReadToEnd();
                            context.Response = response;

                            // context.Cookie is replaced only when the response carries cookies;
                            // otherwise its earlier value stays.
                            if (httpWebResponse.Cookies != null && httpWebResponse.Cookies.Count > 0)
                            {
                                context.Cookie = httpWebResponse.Cookies;
                            }
                        }
                    }

                    DateTime readEndTime = DateTime.Now;
                    logger.Info($"[response time] {context.URL} (start: {requestTimeStart.ToString("HH:mm:ss.fff")}, end: {requestTimeEnd.ToString("HH:mm:ss.fff")}, responseTime: {(requestTimeEnd - requestTimeStart).TotalMilliseconds}, readStreamTime: {(readEndTime - requestTimeEnd).TotalMilliseconds}, total: {(readEndTime - requestTimeStart).TotalMilliseconds})");

                    // The full request and response text is logged only with Program.UseNetLog on.
                    if (Program.UseNetLog)
                    {
                        logger.Info($"url: {context.URL}, request: {context.RequestBody}, response: {context.Response}");
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, $"url: {context.URL}, request: {context.RequestBody}, response: {context.Response}");
                    throw ex;
                }
            }
        }


        /// <summary>
        /// 파일 다운로드
        /// </summary>
        /// <param name="context"></param>
        public bool DoFileDownload(HttpContext context)
        {
            bool result = false;

            // A null or empty LocalFilePath is rejected before any network call, with the resource
            // message both logged and thrown.
            if (string.IsNullOrEmpty(context.LocalFilePath))
            {
                string message = Properties.Resources.파일없음;
                Common.WriteDebugLog("DoFileDownload", message);

                throw new DefaultServiceException(message);
            }

            try
            {
                // The URL becomes a form POST: its query, minus the leading '?', is the body, and
                // the URL is cut back to scheme, authority and path. For a URL ending in
                // /down?id=7 the body is id=7. A URL without a query has an empty Query, so
                // Substring(1) throws, which is logged and rethrown below.
                context.ContentType = "application/x-www-form-urlencoded";

                Uri uri = new Uri(context.URL);
                var body = uri.Query.Substring(1);
                context.URL = string.Format("{0}{1}", uri.GetLeftPart(UriPartial.Authority), uri.AbsolutePath);

                // 파일 체크
                if (!Common.HasWebFile(uri.OriginalString))
                {
                    // The existence check uses the original URL with its query, and a missing file
                    // is reported with this fixed message.
                    throw new DefaultServiceException("PMS_404_NOT_FOUND");
                }

                // Download requests carry no cookies.
                WebRequest webRequest = CreateWebRequest(context, false);
                webRequest.Method = "POST";

                // StreamWriter writes the body in its default UTF-8, not in context.Encoding.
                using (StreamWriter sw = new StreamWriter(webRequest.GetRequestStream()))
                {
                    sw.Write(body);
                    sw.Flush();
                    sw.Close();
                }

                // true when the file was written, false when the download was cancelled.
                result = CreateNewFile(webRequest, context);

                return result;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoFileDownload", "HttpClient", ex);
                throw ex;
            }
        }


        /// <summary>
        /// 파일 생성 스트림 반환
        /// </summary>
        /// <param name="webRequest"></param>
        /// <param name="context"></param>
        private bool CreateNewFile(WebRequest webRequest, HttpContext context)
        {
            // As in GetResponse, an error status throws here before anything is written to disk.
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                Stream fileWriteStream = null;
                try
                {
                    using (Stream responseStream = httpWebResponse.GetResponseStream())
                    {
                        byte[] bytes = new byte[BUFFER_SIZE];
                        int count = 0;
                        long totalByte = 0;

                        // If the stream cannot be read, no file is created, TotalBytes becomes 0
                        // and the method still returns true.
                        if (responseStream.CanRead)
                        {
                            // The folder is created only when LocalFilePath equals the configured
                            // download path and that folder is missing. For any other path the
                            // folder must already exist, or File.Open throws.
                            if (SettingInfo.AppSettingInfo.FILE_DOWN_PATH == context.LocalFilePath && 
                                !System.IO.Directory.Exists(SettingInfo.AppSettingInfo.FILE_DOWN_PATH))
                            {
                                System.IO.Directory.CreateDirectory(SettingInfo.AppSettingInfo.FILE_DOWN_PATH);
                            }

                            // FileMode.Create overwrites an existing file of the same name, and
                            // FileShare.ReadWrite lets others open it while it is written.
                            using (FileStream fileStream = File.Open(context.LocalFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                            {
                                fileWriteStream = fileStream;

                                // The download becomes cancellable only once the file is open; a
                                // cancel before this point does nothing.
                                fileDownloadWebReq = webRequest;

                                // Copies in chunks of up to 4096 bytes and raises the running
                                // total after each. When every read fills the buffer, a 10000-byte
                                // file reports 4096, 8192 and 10000.
                                while ((count = responseStream.Read(bytes, 0, bytes.Length)) > 0)
                                {
                                    fileWriteStream.Write(bytes, 0, count);

                                    totalByte += count;                                    

                                    if (FileUpDownStatEvent != null)
                                    {
                                        FileUpDownStatEvent(totalByte);
                                    }
                                }
                            }
                        }

                        context.TotalBytes = totalByte;
                        fileDownloadWebReq = null;

                        // Client를 디버그 모드로 실행시 파일 다운로드가 간혹 파일을 찾지 못하는 현상 수정
                        if (!File.Exists(context.LocalFilePath))
                        {
                            // delayMs must be in the Common config section and parse as an
                            // integer, or int.Parse throws and the download is treated as failed.
                            Thread.Sleep(int.Parse(Common.GetConfigSection("Common")["delayMs"]));
                        }
                        Common.WriteInfoLog("FileDownLoad Complete", $"{context.LocalFilePath}");
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("CreateNewFile", "HttpClient", ex);
                    // The file is closed first so a cancelled download's partial file can be
                    // deleted below.
                    if (fileWriteStream != null)
                    {
                        fileWriteStream.Close();
                        fileWriteStream = null;
                    }

                    // A cancel deletes the partial file, clears the flag and falls through to
                    // return false; any other error is rethrown.
                    if (!bDownloadCancel)
                    {
                        throw ex;
                    }
                    else
                    {
                        if (File.Exists(context.LocalFilePath))
                        {
                            File.Delete(context.LocalFilePath);
                        }

                        bDownloadCancel = false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 파일 다운로드 중지
        /// </summary>
        public void FileDownloadCancel()
        {
            Common.WriteDebugLog("FileDownloadCancel", "Cancel file download");

            if (fileDownloadWebReq != null)
            {
                bDownloadCancel = true;
                fileDownloadWebReq.Abort();
                fileDownloadWebReq = null;
            }
        }


        public void Dispose()
        {
            // Only detaches progress handlers; requests in flight are not aborted.
            if (FileUpDownStatEvent != null)
            {
                FileUpDownStatEvent = null;
            }
        }
    }
}
