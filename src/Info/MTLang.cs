/*
 * Declares an empty public class with no members.
 */
using CysaRex.Service;
using CysaRex.Service.ResponseService;

namespace CysaRex.Info
{
    public class MTLang
    {

    }
}
