/*
 * Lazily reads three settings and caches them in statics: virtualYn and virtualPath from
 * baseinfo.xml in Program.Dir, and debugYn from the Common config section.
 */
using System;
using System.Xml.Linq;

namespace CysaRex.Info
{
    public class MsgInfo
    {
        private static string m_virtualYn;
        public static string VirtualYn
        {
            get
            {
                // The cache test is IsNullOrEmpty, so an empty value is reread on every access; a
                // missing file or element lands in the catch and gives N.
                if (string.IsNullOrEmpty(m_virtualYn))
                {
                    try
                    {
                        m_virtualYn = XElement.Load(Program.Dir + "\\baseinfo.xml").Element("virtualYn").Value;
                    }
                    catch
                    {
                        m_virtualYn = "N";
                    }
                }

                return m_virtualYn;
            }
        }

        private static string m_virtualPath;
        public static string VirtualPath
        {
            get
            {
                if (string.IsNullOrEmpty(m_virtualPath))
                {
                    try
                    {
                        // Appends BizboxA to the configured folder, so D:\Data becomes
                        // D:\Data\BizboxA; on any failure, the user's Documents folder is used
                        // instead.
                        m_virtualPath = System.IO.Path.Combine(XElement.Load(Program.Dir + "\\baseinfo.xml").Element("virtualPath").Value, "BizboxA");
                    }
                    catch
                    {
                        m_virtualPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"BizboxA");
                    }
                }

                return m_virtualPath;
            }
        }
        private static string m_debugYn;
        public static string DebugYn
        {
            get
            {
                // There is no fallback here, and a null or empty value is not cached, so the
                // section is queried again on the next read.
                if (string.IsNullOrEmpty(m_debugYn))
                {
                    System.Collections.Specialized.NameValueCollection _c = CysaRex.Service.Common.GetConfigSection("Common");
                    m_debugYn = _c["debugYn"];
                }

                return m_debugYn;
            }
        }
    }
}
