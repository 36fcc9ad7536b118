/*
 * Lazily builds two static lookups of emoticon resources under the entry assembly's folder. The
 * first is a list of tray entries, one per subdirectory of Resources\Img\Emoticon\TrayIcons. The
 * second is a dictionary from emoticon key to image path for the files in Resources\Img\Emoticon.
 * Each property scans the disk when its collection is missing and otherwise returns the collection
 * it cached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CysaRex.Info
{
    public static class EmoticonInfo
    {
        private static List<Item.EmoticonTrayInfo> m_emoticonTrayList;

        public static List<Item.EmoticonTrayInfo> EmoticonTrayList
        {
            get
            {
                // The list is rebuilt when it is empty as well as when it is null, so a folder
                // with no subdirectories is rescanned on every read; GetDirectories throws if the
                // TrayIcons folder is missing.
                if (m_emoticonTrayList == null || m_emoticonTrayList.Count() <= 0)
                {
                    m_emoticonTrayList = new List<Item.EmoticonTrayInfo>();
                    string trayDir = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath), @"Resources\Img\Emoticon\TrayIcons");
                    string[] dirs = Directory.GetDirectories(trayDir, "*", SearchOption.TopDirectoryOnly); //이모티콘 폴더 목록
                    foreach (string dir in dirs)
                    {
                        Item.EmoticonTrayInfo _del = new Item.EmoticonTrayInfo(dir);
                        m_emoticonTrayList.Add(_del);
                    }
                }

                return m_emoticonTrayList;
            }
        }

        private static Dictionary<String, String> m_emotiDic; //key: emoticonKey (ex. 002_01) , value : emoticonCount (ex.13)
        public static Dictionary<String, String> EmoticonList
        {
            get
            {
                // The dictionary is built only once: if the Emoticon folder is missing, the empty
                // dictionary is still cached and never refilled.
                if (m_emotiDic == null)
                {
                    m_emotiDic = new Dictionary<string, string>();
                    string dir = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath), @"Resources\Img\Emoticon");
                    if (Directory.Exists(dir))
                    {
                        System.IO.DirectoryInfo info = new DirectoryInfo(dir);
                        foreach (System.IO.FileInfo file in info.GetFiles())
                        {
                            switch (file.Name)
                            {
                                case "001-01_en.png":
                                case "001-02_en.png":
                                    break;
                                default:
                                    // The key is the file name without its extension, with hyphens
                                    // turned into underscores, so 002-01.png becomes 002_01; the
                                    // value is the full path, not a count. Add throws on a
                                    // duplicate key, such as 002-01.png next to 002_01.png.
                                    string key = Path.GetFileNameWithoutExtension(file.FullName).Replace("-", "_");
                                    m_emotiDic.Add(key, file.FullName);
                                    break;
                            }
                        }
                        m_emotiDic.Add("no_img", Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath), @"Resources\Img\Chat\talk_noImage.png"));
                    }
                }

                return m_emotiDic;
            }

        }
    }
}
