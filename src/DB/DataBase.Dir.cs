using System;
using System.IO;

namespace CysaRex.DB
{
    public static partial class DataBase
    {
        static DataBase()
        {
            Dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Info.Constant.SQLITE_PATH);
        }
    }
}
