/*
 * Static helper around HttpWebRequest that sends GET, POST, multipart-upload and download requests
 * described by an HttpContext and writes the results back into that context. Every request is
 * built by CreateWebRequest, which copies the session cookies from UserInfo unless told not to.
 * Text responses go through GetResponse, which stores the body and any returned cookies in the
 * context and logs timings. Uploads and downloads report progress through the static
 * FileUpDownStatEvent and keep the in-flight request in static fields, so FileUploadCancel and
 * FileDownloadCancel can abort it while the transfer runs. A cancel flag then turns the resulting
 * exception into a quiet return. Because these fields are single statics, only one upload and one
 * download are tracked at a time.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using CysaRex.Info;
using CysaRex.Properties;
using static CysaRex.DB.SettingInfo;
using System.Threading;
using NLog;

namespace CysaRex.Service.Http
{
    public class HttpClient
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger(); 
        /// <summary>
        /// Chunk size used by CreateNewFile when copying a download to disk.
        /// </summary>
        const int BUFFER_SIZE = 4096;


        /// <summary>
        /// The argument is the cumulative number of bytes transferred so far, not the size of the
        /// latest chunk; handlers run on the thread doing the transfer.
        /// </summary>
        public delegate void FileUpDownStateDelegate(long nowFileSize);
        public static event FileUpDownStateDelegate FileUpDownStatEvent;

        /// <summary>
        /// Common setup for every request: no proxy, a 100 s timeout, gzip/deflate decompression,
        /// and Expect100Continue off so a POST body is sent without waiting for a 100 Continue
        /// reply. When _bCookie is false, no CookieContainer is set and no session cookies are
        /// sent.
        /// </summary>
        private static HttpWebRequest CreateWebRequest(HttpContext context, bool _bCookie = true)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(context.URL);
            webRequest.Proxy = null;
            webRequest.ContentType = context.ContentType;
            webRequest.Timeout = 100000;
            webRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            webRequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip");
            webRequest.ServicePoint.Expect100Continue = false;
            webRequest.UserAgent = "Zalvinor ICT Group PC Messenger";
            webRequest.KeepAlive = true;

            if (_bCookie)
            {
                // A fresh container is built for each request from UserInfo.SeesionCookies; this
                // method never writes cookies back there, and response cookies reach the caller
                // only through context.Cookie in GetResponse.
                CookieContainer myContainer = new CookieContainer();
                if (UserInfo.SeesionCookies != null)
                {
                    foreach (Cookie cookie in UserInfo.SeesionCookies)
                    {
                        myContainer.Add(cookie);
                    }
                }

                webRequest.CookieContainer = myContainer;
            }

            return webRequest;
        }

        /// <summary>
        /// Failures are logged and rethrown, so callers still see the exception.
        /// </summary>
        public static void DoGet(HttpContext context)
        {
            try
            {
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

        /// <summary>
        /// When RequestBody is null, no body and no ContentLength are sent. Otherwise ContentLength
        /// is the encoded byte count, not the string length; for example, two non-ASCII letters can
        /// take 6 bytes in UTF-8.
        /// </summary>
        public static void DoPost(HttpContext context)
        {
            try
            {
                HttpWebRequest webRequest = CreateWebRequest(context);
                webRequest.Method = "POST";

                if (context.RequestBody != null)
                {
                    byte[] paramBytes = context.Encoding.GetBytes(context.RequestBody);
                    webRequest.ContentLength = paramBytes.Length;

                    using (Stream requestStream = webRequest.GetRequestStream())
                    {
                        requestStream.Write(paramBytes, 0, paramBytes.Length);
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


        /// <summary>
        /// Upload_ActiveRequest records the request that MultiPartUpload reports, so
        /// FileUploadCancel can abort that upload too.
        /// </summary>
        public static void DoMultiUpload(HttpContext context, Dictionary<string, object> objDic)
        {
            MultiPartUpload mpu = new MultiPartUpload();
            mpu.ActiveRequest += Upload_ActiveRequest;
            mpu.Submit(context, objDic);
        }

        private static HttpWebRequest fileUploadWebReq = null;
        private static void Upload_ActiveRequest(HttpWebRequest webReq)
        {
            fileUploadWebReq = webReq;
        }

        /// <summary>
        /// Set only by FileUploadCancel and read and reset in DoMultipart's catch, where it tells a
        /// user abort apart from a real failure.
        /// </summary>
        private static bool bUploadCancel = false;
        /// <summary>
        /// Builds a multipart/form-data body by hand: one part per FileDictionary entry, then a
        /// file part named after LocalFilePath's file name, then the FileBuffer bytes, then the
        /// closing boundary. The bytes are streamed in 8192-byte chunks with progress events.
        /// </summary>
        public static void DoMultipart(HttpContext context)
        {
            Stream requestStream = null;
            try
            {
                string boundary = Common.GetGuid.Replace("-", "");
                context.ContentType = "multipart/form-data; boundary=" + boundary;

                StringBuilder sb = new StringBuilder();
                string strHead = string.Empty;

                // FileDictionary must not be null; each entry becomes a plain text form field.
                foreach (KeyValuePair<string, string> paramInfo in context.FileDictionary)
                {
                    sb.Append("--" + boundary + "\r\n");
                    sb.Append("Content-Disposition: form-data; ");
                    sb.Append("name=\"" + paramInfo.Key + "\"\r\n\r\n");
                    sb.Append(paramInfo.Value + "\r\n");
                }

                string headerType = Path.GetFileName(context.LocalFilePath);

                sb.Append("--" + boundary + "\r\n");
                sb.Append("Content-Disposition: form-data; ");
                sb.Append("name=\"file\"; filename=\"" + headerType + "\"\r\n");
                sb.Append("Content-Type: application/octet-stream\r\n\r\n");
                // The closing delimiter starts with CRLF, which ends the file content before
                // "--boundary--" closes the body.
                strHead = "\r\n--" + boundary + "--";
                
                HttpWebRequest webRequest = CreateWebRequest(context);
                // Uploads get 600 s instead of the 100 s set in CreateWebRequest.
                webRequest.Timeout = 600000;
                webRequest.Method = "POST";
                webRequest.AllowAutoRedirect = false;
                // With write buffering off, bytes go straight to the network, so ContentLength
                // must be set to the exact total before GetRequestStream is called.
                webRequest.AllowWriteStreamBuffering = false;
                webRequest.Credentials = CredentialCache.DefaultCredentials;

                // RequestBody acts only as a switch here: its text is not sent, and when it is
                // null the request goes out with no body at all.
                if (context.RequestBody != null)
                {
                    Encoding enc = context.Encoding;
                    byte[] paramBytes = enc.GetBytes(sb.ToString());
                    byte[] tmpBytes = enc.GetBytes(strHead);

                    // The total must equal the bytes written below, for example 200 header bytes +
                    // 10000 file bytes + 40 closing bytes = 10240.
                    Int64 iContentLength = 0;
                    iContentLength += paramBytes.Length;

                    if (context.FileBuffer != null)
                    {
                        iContentLength += context.FileBuffer.Length;
                    }

                    iContentLength += tmpBytes.Length;

                    webRequest.ContentLength = iContentLength;

                    using (Stream req_stream = webRequest.GetRequestStream())
                    {
                        long writedBytes = 0;
                        req_stream.Write(paramBytes, 0, paramBytes.Length);
                        // The request is published before the file bytes are written, so a cancel
                        // can abort in the middle of the write loop.
                        fileUploadWebReq = webRequest;
                        requestStream = req_stream;
                        int currentPosition = 0;
                        // The last chunk is shortened to what remains. A 20000-byte buffer is
                        // written as 8192, 8192 and 3616 bytes, and the event reports 8192, 16384
                        // and 20000.
                        int bytesToWrite = 8192;
                        if (context.FileBuffer != null)
                        {
                            while (currentPosition < context.FileBuffer.Length)
                            {
                                if (bytesToWrite > context.FileBuffer.Length - currentPosition)
                                {
                                    bytesToWrite = context.FileBuffer.Length - currentPosition;
                                }
                                req_stream.Write(context.FileBuffer, currentPosition, bytesToWrite);
                                currentPosition = currentPosition + bytesToWrite;
                                writedBytes += bytesToWrite;
                                if (FileUpDownStatEvent != null)
                                {
                                    FileUpDownStatEvent(writedBytes);
                                }
                            }
                        }
                        req_stream.Write(tmpBytes, 0, tmpBytes.Length);
                        req_stream.Flush();
                        req_stream.Close();
                        // Cleared so the catch block does not touch a stream the using block has
                        // already disposed.
                        requestStream = null;
                    }
                }

                GetResponse(webRequest, context);
                // Cleared after a response, so a later FileUploadCancel call does nothing.
                fileUploadWebReq = null;
                Common.WriteDebugLog("DoMultipart", "Complete file upload");
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoMultipart", "HttpClient", ex);
                
                if (requestStream != null)
                {
                    requestStream.Flush();
                    requestStream.Close();
                    requestStream = null;
                }
 
                // When FileUploadCancel aborted the request, the exception is swallowed and the
                // method returns normally, leaving context.Response unchanged.
                if (!bUploadCancel)
                {
                    throw ex;
                }

                bUploadCancel = false;
            }
        }

        /// <summary>
        /// Does nothing when no upload is in flight; Abort makes the blocked write or GetResponse
        /// in the upload thread throw.
        /// </summary>
        public static void FileUploadCancel()
        {
            Common.WriteDebugLog("FileUploadCancel", "Cancel file upload");
            
            if (fileUploadWebReq != null)
            {
                bUploadCancel = true;
                fileUploadWebReq.Abort();
                fileUploadWebReq = null;
            }
        }
        #region Common
        /// <summary>
        /// Reads the whole body as text in context.Encoding. context.Cookie is replaced only when
        /// the response carries at least one cookie. An error status makes webRequest.GetResponse
        /// throw WebException before the try, so that path skips the error log below.
        /// </summary>
        private static void GetResponse(HttpWebRequest webRequest, HttpContext context)
        {
            DateTime tsStart = DateTime.Now;

            using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
            {
                DateTime tsResponse = DateTime.Now;

                try
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        using (StreamReader responseReader = new StreamReader(responseStream, context.Encoding))
                        {
                            string strResponse = responseReader.ReadToEnd();
                            context.Response = strResponse;
                            if (response.Cookies != null && response.Cookies.Count > 0)
                            {
                                context.Cookie = response.Cookies;
                            }
                        }
                    }

                    DateTime tsEnd = DateTime.Now;

                    // responseTime is the wait until headers arrive, readStreamTime is the body
                    // read, and total is their sum.
                    logger.Info(string.Format("[response time] {0} (start: {1}, end: {2}, responseTime: {3}, readStreamTime: {4}, total: {5})",
                        context.URL, tsStart.ToString("HH:mm:ss.fff"), tsResponse.ToString("HH:mm:ss.fff"),
                        (tsResponse - tsStart).TotalMilliseconds, (tsEnd - tsResponse).TotalMilliseconds, (tsEnd - tsStart).TotalMilliseconds));

                    // Full request and response texts are logged only when Program.UseNetLog is
                    // on.
                    if (Program.UseNetLog)
                    {
                        logger.Info(string.Format("url: {0}, request: {1}, response: {2}",
                            context.URL, context.RequestBody, context.Response));
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, string.Format("url: {0}, request: {1}, response: {2}",
                        context.URL, context.RequestBody, context.Response));
                    throw ex;
                }
            }
        } 
        #endregion

        public static void DoFileDownload(HttpContext context)
        {
            if (string.IsNullOrEmpty(context.LocalFilePath))
            {
                string message = Resources.파일없음;

                Common.WriteDebugLog("DoFileDownload", message);
                
                throw new DefaultServiceException(message);
            }
            
            try
            {
                context.ContentType = "application/x-www-form-urlencoded";
                Uri uri = new Uri(context.URL);
                // The URL must carry a query string; Substring(1) drops the leading '?'.
                string param = uri.Query.Substring(1);
                context.URL = string.Format("{0}{1}", uri.GetLeftPart(UriPartial.Authority), uri.AbsolutePath);

                // Existence is checked against the full original URL, query included, before
                // anything is downloaded.
                if (!Common.HasWebFile(uri.OriginalString))
                {
                    throw new DefaultServiceException("PMS_404_NOT_FOUND");
                }

                // Downloads are sent without session cookies.
                HttpWebRequest webRequest = CreateWebRequest(context, false);
                webRequest.Method = "POST";

                // No ContentLength is set, so HttpWebRequest's default write buffering determines
                // it when the request is sent.
                using (StreamWriter writer = new StreamWriter(webRequest.GetRequestStream()))
                {
                    writer.Write(param);
                    writer.Flush();
                    writer.Close();
                }

                CreateNewFile(webRequest, context);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoFileDownload", "HttpClient", ex);
                throw ex;
            }
        }



        /// <summary>
        /// Streams the response to LocalFilePath, overwriting any existing file, in BUFFER_SIZE
        /// chunks with cumulative progress events, then stores the byte count in
        /// context.TotalBytes.
        /// </summary>
        private static void CreateNewFile(WebRequest webRequest, HttpContext context)
        {
            using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())    // HttpWebResponse 리스폰스 스트림 리시브
            {
                FileStream fileStream = null;

                try
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {   
                        byte[] buffer = new byte[BUFFER_SIZE];
                        int bytesRead = 0;
                        long writedBytes = 0;
                        
                        if (responseStream.CanRead)
                        {
                            // The directory is created only when the target file is in the
                            // default download folder.
                            if (Path.GetDirectoryName(context.LocalFilePath) == AppSettingInfo.FILE_DOWN_PATH.TrimEnd('\\', '/') && !Directory.Exists(AppSettingInfo.FILE_DOWN_PATH))
                            {
                                Directory.CreateDirectory(AppSettingInfo.FILE_DOWN_PATH);
                            }

                            // FileShare.ReadWrite lets other code open the file while it is still
                            // being written.
                            using ( fileStream = File.Open(context.LocalFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite) )
                            {   
                                // Stored only after the file is opened, so a cancel issued before
                                // this point does nothing.
                                fileDownloadWebReq = webRequest;
                                while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    fileStream.Write(buffer, 0, bytesRead);
                                    writedBytes = writedBytes + bytesRead;
                                    if (FileUpDownStatEvent != null)
                                    {
                                        FileUpDownStatEvent(writedBytes);
                                    }
                                }
                            } // FileStream fileStream 

                        }

                        // Stays 0 when the stream is not readable, and in that case no file is
                        // created.
                        context.TotalBytes = writedBytes;
                        fileDownloadWebReq = null;

                        if (!File.Exists(context.LocalFilePath))
                        {
                            // The "delayMs" value in the "Common" config section must parse as an
                            // int, or Int32.Parse throws into the catch below.
                            Thread.Sleep(System.Int32.Parse(Common.GetConfigSection("Common")["delayMs"]));
                        }
                        Common.WriteInfoLog("FileDownLoad Complete", string.Format("{0}", context.LocalFilePath));
                    }        
                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("CreateNewFile", "HttpClient", ex);

                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream = null;
                    }

                    // A real failure is rethrown and leaves any partial file on disk; a user
                    // cancel deletes the partial file and returns normally.
                    if (!bDownloadCancel)
                    {
                        throw ex;
                    }
                    if (File.Exists(context.LocalFilePath))
                    {
                        File.Delete(context.LocalFilePath);
                    }

                    bDownloadCancel = false;
                }
            }
        }
        
        /// <summary>
        /// Set only while CreateNewFile is copying data, so FileDownloadCancel can abort it.
        /// </summary>
        private static WebRequest fileDownloadWebReq = null;
        private static bool bDownloadCancel = false;

        /// <summary>
        /// Does nothing when no download is copying; Abort makes the read loop in CreateNewFile
        /// throw.
        /// </summary>
        public static void FileDownloadCancel()
        {
            Common.WriteDebugLog("FileDownloadCancel", "Cancel file download");
            if (fileDownloadWebReq != null)
            {
                bDownloadCancel = true;
                fileDownloadWebReq.Abort();
                fileDownloadWebReq = null;
            }
        }

        /// <summary>
        /// Buffers the entire response in memory and disposes any earlier ResponseStream first. The
        /// result is rewound to position 0 so the caller reads from the start.
        /// </summary>
        private static void CopyFileStream(WebRequest webRequest, HttpContext context)
        {
            using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
            {
                try
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        if (context.ResponseStream != null)
                        {
                            context.ResponseStream.Dispose();
                            context.ResponseStream = null;
                        }

                        Stream memory_resstream = new MemoryStream();
                        responseStream.CopyTo(memory_resstream);
                        context.ResponseStream = memory_resstream;
                        context.ResponseStream.Seek(0, SeekOrigin.Begin);
                    }        
                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("CopyFileStream", "HttpClient", ex);
                    throw ex;
                }
            }
        }
    }
}
