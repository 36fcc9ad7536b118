using CysaRex.Service;
using CysaRex.Service.ResponseService;
using Core = System.Windows.Controls;

namespace CysaRex.Win_Search.Control
{
}
