using System;
using System.Collections.Generic;
using System.IO;

namespace CysaRex.Service.ResponseService
{
    /// <summary>
    /// A file attached to a chat or a post, as the server describes it; a downloaded copy's local
    /// path and the thumbnail bytes are kept beside it.
    /// </summary>
    public class FileInfo
    {
        public string fileId { get; set; }
        public string fileSn { get; set; }
        public string pathSeq { get; set; }
        public string originalFileName { get; set; }
        /// <summary>The chat window reads the file's name under this name.</summary>
        public string fileName { get { return originalFileName; } }
        public string fileExtsn { get; set; }
        public string fileSize { get; set; }
        public string fileDelYn { get; set; }
        public string thumbnailPath200 { get; set; }

        /// <summary>Where the file was saved on this machine, once downloaded.</summary>
        public string downFilePath { get; set; }

        public byte[] ThumbImg { get; private set; }

        public void SetThumbImg(byte[] img)
        {
            ThumbImg = img;
        }

        /// <summary>Reads the thumbnail from a local file, or fetches it from a server URL.</summary>
        public void SetThumbImg(string path)
        {
            if (string.IsNullOrEmpty(path)) return;
            Uri uri;
            if (Uri.TryCreate(path, UriKind.Absolute, out uri) && !uri.IsFile)
            {
                ThumbImg = Info.ImgCachedInfo.GetCachedImg(path, Info.ImgCachedInfo.Type.Thumbnail);
            }
            else if (File.Exists(path))
            {
                ThumbImg = File.ReadAllBytes(path);
            }
        }
    }
}
