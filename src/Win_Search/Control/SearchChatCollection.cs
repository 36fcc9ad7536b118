using CysaRex.Service;
using CysaRex.Service.ResponseService;

namespace CysaRex.Win_Search.Control
{
    /// <summary>
    /// 검색 리스트 아이템들을 담아 컨트롤
    /// </summary>
    public class SearchChatCollection : System.Collections.ObjectModel.ObservableCollection<SearchChat>
    {
        /// <summary>
        /// Observable list of chat results so bound WPF views update as items are added or removed.
        /// </summary>
        public SearchChatCollection() { }
    }
}
