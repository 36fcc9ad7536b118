/*
 * Keeps a bindable list of members alongside a list of "InfoSeq|InfoType" keys, so that this
 * class's Add skips a member whose key is already present. Add and Remove hide the base methods
 * rather than override them, so calls made through an ObservableCollection reference bypass both
 * the key list and the filter.
 */
using CysaRex.Info;
using CysaRex.Win_Add.Control;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CysaRex.Service
{
    public class AddMemCollection : ObservableCollection<MemberInfo>
    {
        private List<string> m_key;
        public List<string> Key
        {
            get
            {
                if (m_key == null)
                {
                    m_key = new List<string>();
                }
                return m_key;
            }
            set
            {
                m_key = value;
            }
        }
        private bool IsPost
        {
            get;
            set;
        }
        public AddMemCollection(bool bPost)
        {
            IsPost = bPost;
        }
        /// <summary>
        /// The list constructors accept every member given and build the keys from it, so later
        /// Adds are checked against those entries.
        /// </summary>
        public AddMemCollection(List<MemberInfo> memList)
            : base(memList)
        {
            IsPost = true;

            SetKeyList(memList);
        }

        public AddMemCollection(IEnumerable<MemberInfo> memList)
            : base(memList)
        {
            IsPost = true;
            
            SetKeyList(memList);
        }

        private void SetKeyList(IEnumerable<MemberInfo> memList)
        {
            // For example, InfoSeq 12 with InfoType "u" gives the key "12|u".
            Key = memList.Select(m => string.Format("{0}|{1}", m.InfoSeq, m.InfoType)).ToList();
        }

        public new void Add(MemberInfo mem)
        {
            string key = string.Format("{0}|{1}", mem.InfoSeq, mem.InfoType);

            if(!Key.Contains(key))
            {
                // Without IsPost, Add keeps only type "u" entries other than the logged-in user,
                // and drops all others silently.
                if (IsPost || (mem.InfoType == "u" && UserInfo.loginInfo.empSeq != mem.InfoSeq))
                {
                    Key.Add(key);
                    base.Add(mem);
                }
            }

        }
        public new void Remove(MemberInfo mem)
        {
            string key = string.Format("{0}|{1}", mem.InfoSeq, mem.InfoType);

            if(Key.Contains(key))
            {
                Key.Remove(key);
                base.Remove(mem);
            }
        }
    }
}
