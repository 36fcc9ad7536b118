/*
 * Holds an employee's profile image together with its height, width and a LAST_ORG_SYNC_TIME
 * string.
 */
using System.Windows.Media.Imaging;

namespace CysaRex.ObjData
{
    public class ProfileImgObj
    {
        public int ImgHeight { get; set; }
        public int ImgWidth { get; set; }
        public string EmpSeq { get; set; }
        public string LAST_ORG_SYNC_TIME { get; set; }
        public BitmapImage Img { get; set; }
    }
}
