using CysaRex.Service;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Chat.Item.Chatting;
using Core = System.Windows.Controls;

namespace CysaRex.Win_Search.Control
{
}
