using System.IO;

namespace CysaRex.Info
{
    /// <summary>
    /// Fixed values: the Y/N flags the server uses, and the local folders under
    /// LocalApplicationData (each folder path ends with a separator, as its callers append file
    /// names to it).
    /// </summary>
    public static class Constant
    {
        public const string YES = "Y";
        public const string NO = "N";

        public const string DIR_BIZBOXA_ID = "CysaRex_Messenger";
        public const string DIR_RENLEDEX_ID = DIR_BIZBOXA_ID;

        private static readonly string S = Path.DirectorySeparatorChar.ToString();
        public static readonly string SQLITE_PATH = DIR_BIZBOXA_ID + S + "DB" + S;
        public static readonly string PRF_IMG_PATH = DIR_BIZBOXA_ID + S + "PrfImg" + S;
        public static readonly string LOGO_PATH = DIR_BIZBOXA_ID + S + "Logo" + S;
        public static readonly string MENU_IMG_PATH = DIR_BIZBOXA_ID + S + "MenuImg" + S;
    }
}
