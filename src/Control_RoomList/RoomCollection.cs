/*
 * Observable list of rooms that notifies bound views whenever rooms are added or removed.
 */
using System.Collections.ObjectModel;

namespace CysaRex.Control_RoomList
{
    public class RoomCollection : ObservableCollection<Service.ResponseService.Room>
    {
        public RoomCollection()
        { }
    }
}
