/*
 * Sends one multipart/form-data POST carrying the form values of context.FileDictionary followed
 * by every file in context.LocalFilePaths. UploadFiles first turns each value and file into a
 * MimePart, then sums the parts' sizes so ContentLength is known before any byte is sent. It then
 * streams each part's header, data and trailing CRLF and ends with the closing delimiter. Before
 * sending, it hands the request to ActiveRequest subscribers so it can be aborted, and it updates
 * the FileUpDnState found under "FILE_STATE" as each file goes out. The response text and any
 * cookies end up on the HttpContext.
 */
using CysaRex.Win_FileUpDown.Control;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace CysaRex.Service.Http
{
    public class MultiPartUpload
    {

        #region Override Param

        /// <summary>
        /// The current upload's request, the same object handed to ActiveRequest subscribers.
        /// </summary>
        public HttpWebRequest UploadReq { get; set; }
        public static event FileUploadStateDelegate FileUploadStatEvent;
        public delegate void FileUploadStateDelegate(long nowFileSize);

        /// <summary>
        /// Invoked with the new request before any data is sent and without a null check, so Submit
        /// needs a subscriber.
        /// </summary>
        public event SetUpdateRequest ActiveRequest;
        public delegate void SetUpdateRequest(HttpWebRequest webReq);

        #endregion Override Param

        #region Class MustPart

        /// <summary>
        /// One multipart section: its headers, the bytes of its header block, and a Data stream
        /// with the content. The CRLF after the data is written by UploadFiles.
        /// </summary>
        private class MimePart
        {
            public NameValueCollection Headers
            {
                get
                {
                    return _headers;
                }
            }

            public byte[] Header { get; protected set; }

            /// <summary>
            /// Builds "--boundary", each header as "name: value", then a blank line, and stores the
            /// UTF-8 bytes in Header. AppendLine adds Environment.NewLine, which is CRLF on
            /// Windows.
            /// </summary>
            public long GenerateHeaderFooterData(string boundary)
            {
                // Build the header for this part
                StringBuilder stringData = new StringBuilder();
                stringData.Append("--");
                stringData.Append(boundary);
                stringData.AppendLine();
                foreach (var key in _headers.AllKeys)
                {
                    stringData.Append(key);
                    stringData.Append(": ");
                    stringData.AppendLine(_headers[key]);
                }
                stringData.AppendLine();

                // Set the UTF-8 bytes for the header
                Header = Encoding.UTF8.GetBytes(stringData.ToString());
                // Header plus data plus 2 for the CRLF written after the data; a 120-byte header
                // and a 5000-byte file give 5122. Data must be set and have a known Length.
                return Header.Length + Data.Length + 2;
            }

            public Stream Data { get; set; }
            private NameValueCollection _headers = new NameValueCollection();
        }
        #endregion Class MustPart

        #region Method
        /// <summary>
        /// 발신
        /// </summary>
        /// <param name="context"></param>
        /// <param name="objDic"></param>
        public void Submit(HttpContext context, Dictionary<string, object> objDic)
        {
            // objDic must hold "FILE_STATE". A missing key throws, and a value of another type
            // leaves state null, which fails once the first part is written.
            FileUpDnState state = objDic["FILE_STATE"] as FileUpDnState;
            
            UploadFiles(context, state);
        }
        #endregion Method

        #region UploadTask
        private void UploadFiles(HttpContext context, FileUpDnState state)
        {
            const int bufferSize = 8192;
            String boundary = Common.GetGuid.Replace("-", "");
            // One boundary is shared by Content-Type, every part header and the closing delimiter.
            context.ContentType = "multipart/form-data; boundary=" + boundary;

            UploadReq = CreateWebRequest(context);
            // Reported before the body is sent, so a cancel during the transfer aborts this
            // request.
            ActiveRequest(UploadReq);
            // 10000000 ms, about 2.8 hours, for large uploads.
            UploadReq.Timeout = 10000000;
            UploadReq.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
            UploadReq.Method = "POST";
            UploadReq.KeepAlive = true;
            UploadReq.AllowAutoRedirect = false;
            // With write buffering off, the ContentLength set below must match the bytes written
            // exactly.
            UploadReq.AllowWriteStreamBuffering = false;
            UploadReq.ServicePoint.Expect100Continue = false;
            UploadReq.Credentials = CredentialCache.DefaultCredentials;

            // Build multipart
            List<MimePart> mimeParts = new List<MimePart>();

            try
            {
                // Build pre-part (Form Value)
                if (context.FileDictionary != null)
                {
                    // Form values come first, each sent as a UTF-8 field named by its key.
                    foreach (string key in context.FileDictionary.Keys)
                    {
                        MimePart mpValue = new MimePart();
                        mpValue.Headers["Content-Disposition"] = "form-data; name=\"" + key + "\"";
                        mpValue.Data = new MemoryStream(Encoding.UTF8.GetBytes(context.FileDictionary[key]));
                        mimeParts.Add(mpValue);
                    }
                }

                // Build file part (File)
                if (context.LocalFilePaths != null)
                {
                    int uploadCnt = 0;
                    // Files are named file0, file1 and so on in LocalFilePaths order. Each file is
                    // opened now and stays open until it is sent or the upload fails.
                    foreach (string filePath in context.LocalFilePaths)
                    {
                        FileInfo fileInfo = new FileInfo(filePath);

                        MimePart mpFile = new MimePart();
                        mpFile.Headers["Content-Disposition"] = "form-data; name=\"file" + uploadCnt++ + "\"; filename=\"" + fileInfo.Name + "\"";
                        mpFile.Headers["Content-Type"] = "application/octet-stream";
                        mpFile.Data = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        mimeParts.Add(mpFile);
                    }
                }


                // Calculate length of all parts
                long length = 0;
                // No leading CRLF here, because each part is already followed by one.
                byte[] endBoundaryBytes = Encoding.UTF8.GetBytes("--" + boundary + "--");

                // Each part must run GenerateHeaderFooterData before writing, since that fills
                // Header. Sizes are fixed now, so a file must not change length before it is sent.
                foreach (MimePart mimePart in mimeParts)
                {
                    length += mimePart.GenerateHeaderFooterData(boundary);
                }

                // Two parts of 5122 and 60 bytes with a 38-byte closing delimiter give 5220.
                UploadReq.ContentLength = length + endBoundaryBytes.Length;

                byte[] buffer = new byte[bufferSize];
                byte[] NEW_LINE = System.Text.Encoding.UTF8.GetBytes("\r\n");
                
                int bytesRead = 0;

                using (Stream requestStream = UploadReq.GetRequestStream())
                {
                    int thisFileIndex = 0;
                    foreach (MimePart mimePart in mimeParts)
                    {
                        // Progress is reset for each part. For a file it grows by the buffer size
                        // per read and is set to the exact length when done, with FileEa counting
                        // finished files.
                        state.FileUpDnVal = 0;

                        requestStream.Write(mimePart.Header, 0, mimePart.Header.Length);

                        if (mimePart.Data is FileStream)
                        {
                            FileInfo fileInfo = new FileInfo(((FileStream)mimePart.Data).Name);
                            state.FileSize = fileInfo.Length;
                            state.FileNm = fileInfo.Name;

                            while ((bytesRead = mimePart.Data.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                requestStream.Write(buffer, 0, bytesRead);

                                state.FileUpDnVal += bufferSize;
                            }
                            state.FileEa = ++thisFileIndex;
                            state.FileUpDnVal = fileInfo.Length;
                        }
                        else
                        {
                            while ((bytesRead = mimePart.Data.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                requestStream.Write(buffer, 0, bytesRead);
                            }
                        }
                        // Each part's stream is closed as soon as it has been sent.
                        mimePart.Data.Flush();
                        mimePart.Data.Close();
                        mimePart.Data.Dispose();

                        // This CRLF is the 2 bytes counted by GenerateHeaderFooterData.
                        requestStream.Write(NEW_LINE, 0, NEW_LINE.Length);
                    }

                    requestStream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
                }

                // Stores the response text and cookies on context as HttpClientNew.GetResponse
                // does, without the timing log.
                GetResponse(UploadReq, context);
            }
            catch (Exception ex)
            {
                // On failure every part's stream is closed before rethrowing. A stream already
                // closed has CanRead false, so Flush is skipped for it.
                foreach (MimePart mimePart in mimeParts)
                {
                    if (mimePart.Data != null)
                    {
                        if (mimePart.Data.CanRead)
                            mimePart.Data.Flush();
                        mimePart.Data.Close();
                        mimePart.Data.Dispose();
                    }
                }
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike and drops every Data reference; closing an
                // already closed stream has no effect.
                foreach (MimePart mimePart in mimeParts)
                {
                    if (mimePart.Data != null)
                    {
                        mimePart.Data.Close();
                        mimePart.Data = null;
                    }
                }
            }
        }
        #endregion UploadTask

        #region Call For Service

        /// <summary>
        /// Sets only the shared basics; timeout, method and buffering are set by UploadFiles.
        /// </summary>
        private HttpWebRequest CreateWebRequest(HttpContext context, bool _bCookie = true)
        {
            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(context.URL);

            webRequest.Proxy = null;
            webRequest.ContentType = context.ContentType;
            webRequest.UserAgent = "Zalvinor ICT Group PC Messenger";
            webRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
            webRequest.ServicePoint.Expect100Continue = false;
            webRequest.KeepAlive = true;

            // Session cookies from Info.UserInfo go into a new container for each request.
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
        /// HttpWebResponse
        /// </summary>
        /// <param name="context"></param>
        private void GetResponse(HttpWebRequest webRequest, HttpContext context)
        {
            // An error status throws here, outside the try, so this method logs only failures
            // while reading the body.
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                try
                {
                    using (var responseStream1 = httpWebResponse.GetResponseStream())
                    {
                        using (var stream = new StreamReader(responseStream1, context.Encoding))
                        {
                            string response = stream.ReadToEnd();
                            context.Response = response;

                            if (httpWebResponse.Cookies != null && httpWebResponse.Cookies.Count > 0)
                            {
                                context.Cookie = httpWebResponse.Cookies;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("GetResponse", "HttpClient", ex);
                    throw ex;
                }
            }
        }

        #endregion Call For Service


    }
}
