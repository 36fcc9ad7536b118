using CysaRex.Service;
using CysaRex.Service.ResponseService;

namespace CysaRex.Win_Search.Control
{
}
