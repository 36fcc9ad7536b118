/*
 * Binds the menu-link list response. Each MsgMenuLink holds per-language names, target and icon
 * data, and child links in subLinkList. Two setters derive values on assignment: linkNm copies the
 * login language's name into linkNativeNm, and compDomain makes sure a scheme prefix is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.ResponseService
{
    public class MsgMenuListResponse : CommonResponse
    {
        public MsgMenuListResult result { get; set; }
    }

    public class MsgMenuListResult
    {
        public List<MsgMenuLink> linkList { get; set; }
    }

    public class MsgMenuLink
    {
        public string linkSeq { get; set; }
        public string linkPosition { get; set; }
        public string linkKind { get; set; }
        public string linkNmKr { get; set; }
        public string linkNmEn { get; set; }
        public string linkNmJp { get; set; }
        public string linkNmCn { get; set; }
        
        private string m_linkNativeNm;
        public string linkNativeNm 
        {
            get => m_linkNativeNm;
            set
            {
                m_linkNativeNm = value;
            }
        }

        private Dictionary<string, string> m_linkNm;
        /// <summary>
        /// The login language code is read when the map is assigned. A later direct write to
        /// linkNativeNm overrides the name picked here.
        /// </summary>
        public Dictionary<string, string> linkNm
        {
            get => m_linkNm;
            set
            {
                m_linkNm = value;
                // A null map, or one without the current login language code, leaves
                // linkNativeNm unchanged.
                if (m_linkNm != null && m_linkNm.TryGetValue(Info.UserInfo.loginInfo.nativeLangCode, out string nativeNm)) linkNativeNm = nativeNm;
            }
        }

        public string msgTarget { get; set; }
        public string targetUrl { get; set; }
        public string linkParam { get; set; }
        public string encryptSeq { get; set; }

        private string m_compDomain;
        public string compDomain 
        {
            get => m_compDomain;
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (!(value.Contains("http://") || value.Contains("https://")))
                    {
                        m_compDomain = "http://" + value;
                        return;
                    }
                    m_compDomain = value;
                    return;
                }
                m_compDomain = value;
            }
        }
        public string iconPath { get; set; }
        public string iconVer { get; set; }
        public long subCnt { get; set; }
        /// <summary>
        /// The list holds the same type recursively, so menus can nest to any depth. subCnt is
        /// carried separately and is not derived from this list.
        /// </summary>
        public List<MsgMenuLink> subLinkList { get; set; }
        public string mapKey { get; set; }
    }
}
