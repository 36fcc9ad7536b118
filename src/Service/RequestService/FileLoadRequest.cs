using CysaRex.Info;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// The addresses, under the company domain, of a person's profile picture.
    /// </summary>
    public static class ProfileImageRequest
    {
        public const string thumbnailImagePath = "/gw/msg/profileThumbnail.do";
        public const string originalImagePath = "/gw/msg/profileOriginal.do";
    }

    /// <summary>
    /// Downloads a sender's profile picture (body: pickPath, pickFile) into the user's local
    /// picture folder: the thumbnail as "mg_" and the file's name, the original under its name.
    /// </summary>
    public class FileLoadRequest
    {
        public static string PicDir
        {
            get { return Path.Combine(OptionInfo.DefaultDbPath, UserInfo.loginInfo.compSeq, UserInfo.ENCRYPTED_EMAIL, "pic"); }
        }

        public async Task FileRequest(Dictionary<string, string> body, string url, string empSeq)
        {
            Dictionary<string, string> form = new Dictionary<string, string>(body) { { "empSeq", empSeq } };
            byte[] data = Encoding.UTF8.GetBytes(string.Join("&", form.Select(f => f.Key + "=" + WebUtility.UrlEncode(f.Value ?? string.Empty))));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.CookieContainer = Common.GetCookies();
            using (Stream stream = await request.GetRequestStreamAsync())
            {
                await stream.WriteAsync(data, 0, data.Length);
            }
            string name = (url.EndsWith(ProfileImageRequest.thumbnailImagePath) ? "mg_" : string.Empty) + body["pickFile"];
            Directory.CreateDirectory(PicDir);
            using (WebResponse response = await request.GetResponseAsync())
            using (Stream file = File.Create(Path.Combine(PicDir, name)))
            {
                await response.GetResponseStream().CopyToAsync(file);
            }
        }
    }
}
