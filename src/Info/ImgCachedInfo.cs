using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CysaRex.Info
{
    /// <summary>
    /// Server images kept on disk by kind, so a profile photo or a file thumbnail is fetched once
    /// and read from LocalApplicationData afterwards. The URL (with its fileId query) names the
    /// entry, so a changed photo gets a new entry.
    /// </summary>
    public static class ImgCachedInfo
    {
        public enum Type
        {
            Profile,
            Thumbnail,
        }

        private static readonly object _lock = new object();

        public static byte[] GetCachedImg(string url, Type type)
        {
            if (string.IsNullOrEmpty(url)) return null;

            string path = GetCachePath(url, type);
            lock (_lock)
            {
                if (File.Exists(path))
                {
                    return File.ReadAllBytes(path);
                }
            }

            byte[] data = Service.Common.GetImgBytes(url);
            if (data != null && data.Length > 0)
            {
                lock (_lock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, data);
                }
            }
            return data;
        }

        private static string GetCachePath(string url, Type type)
        {
            string name;
            using (SHA1 sha = SHA1.Create())
            {
                name = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(url))).Replace("-", "");
            }
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                Constant.DIR_BIZBOXA_ID, "ImgCache", type.ToString(), name);
        }
    }
}
