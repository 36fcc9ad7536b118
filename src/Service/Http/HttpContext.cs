/*
 * Mutable per-request state passed to HttpClient. Callers fill in the URL, content type, body,
 * encoding and file fields, and HttpClient writes the response text, cookies, byte counts and
 * streams back into the same object. Dispose drops the buffers and closes the response objects,
 * and only the first call has any effect.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace CysaRex.Service.Http
{
    public class HttpContext : IDisposable
    {
        /// <summary>
        /// Makes repeated Dispose calls do nothing.
        /// </summary>
        private bool disposedValue;

        #region Property

        public string URL { get; set; }

        public string ContentType { get; set; }

        public string Connection { get; set; }

        public string RequestBody { get; set; }

        public Encoding Encoding { get; set; }

        public string Response { get; set; }

        public string LocalFilePath { get; set; }

        public string[] LocalFilePaths { get; set; }

        public Stream ResponseStream { get; set; }

        public byte[] FileBuffer { get; set; }

        public Dictionary<string, string> FileDictionary { get; set; }

        public WebRequest WebRequest { get; set; }

        public DateTime TransferStart { get; set; }

        public HttpWebResponse WebResponse { get; set; }       

        public long TotalBytes { get; set; }

        public byte[] ResponseBufferRead { get; set; }

        public int BytesRead { get; set; }

        public CookieCollection Cookie { get; set; }
        #endregion
        public HttpContext()
        {
            URL = "";
            // DoMultipart and DoFileDownload overwrite this JSON default with their own content
            // types.
            ContentType = "application/json; charset=utf-8";
            Connection = "Close";
            Encoding = Encoding.UTF8;
            Response = "";
            ResponseStream = null;
            TransferStart = DateTime.Now;
        }

        /// <summary>
        /// Closes WebResponse and ResponseStream, but WebRequest is only unreferenced, not aborted.
        /// ResponseStream is closed but not set to null. Dispose(false) only marks the object as
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {

                    FileBuffer = null;
                    ResponseBufferRead = null;

                    if (WebResponse != null)
                    {
                        WebResponse.Close();
                        WebResponse = null;
                    }


                    if (WebRequest != null)
                    {
                        WebRequest = null;
                    }

                    if (ResponseStream != null)
                    {
                        ResponseStream.Close();
                    }

                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }
    }
    
}
