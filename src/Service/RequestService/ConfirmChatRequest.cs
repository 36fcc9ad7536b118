namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// A chat confirmation the main window would send to the PC client; it holds nothing yet, as
    /// the main window's sender of it does nothing.
    /// </summary>
    public class ConfirmChatRequest
    {
    }
}
