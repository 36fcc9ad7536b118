using CysaRex.Service.ResponseService;
using System.Windows;
using CysaRex.Service;
using Core = System.Windows.Controls;


namespace CysaRex.Win_Search.Control
{
}
