/*
 * Defines an observable collection of MessageInfo items, so bound views are told when messages are
 * added or removed.
 */
using NLog;

using System.Collections.ObjectModel;
using System.Web;
using System.Windows;
using System.Windows.Controls;

using CysaRex.Info;
using CysaRex.Service.ResponseService;

namespace  CysaRex.Win_PostBox.Control
{

    public class MsgList : ObservableCollection<MessageInfo>
    {
        public MsgList()
        {
        }
    }
}
