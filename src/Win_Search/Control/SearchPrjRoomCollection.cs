/*
 * Holds the Room items that the project room search list shows; as an ObservableCollection it
 * raises change notifications when items are added or removed.
 */
using CysaRex.Service;
using CysaRex.Service.ResponseService;
using System.Windows;
using CysaRex.DB;
using System.Windows.Media.Animation;

namespace CysaRex.Win_Search.Control
{ 
    /// <summary>
    /// 검색 리스트 아이템들을 담아 컨트롤
    /// </summary>
    public class SearchPrjRoomCollection : System.Collections.ObjectModel.ObservableCollection<Room>
    {
        public SearchPrjRoomCollection() { }
    }
}
