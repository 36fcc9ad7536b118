using System.Threading.Tasks;

namespace CysaRex.Win_Chat
{
    /// <summary>
    /// Chat file data fetched off the UI thread.
    /// </summary>
    public static class FileService
    {
        /// <summary>
        /// Downloads a chat file's thumbnail from the server into the file's thumbnail image.
        /// </summary>
        public static Task GetFileData(Service.ResponseService.FileInfo file)
        {
            return Task.Run(() =>
            {
                byte[] data = Service.Common.GetImgBytes(file.thumbnailPath200);
                if (data != null)
                    file.SetThumbImg(data);
            });
        }
    }
}
