using CysaRex.Service.ResponseService;
using System.Windows;
using CysaRex.Service;


namespace CysaRex.Win_Search.Control
{
}
