namespace CysaRex.Service.ResponseService
{
    /// <summary>
    /// Answer of the main message count call: flag "true" on success, else the server's message
    /// and error code ("002" ends the session).
    /// </summary>
    public class MainMsgCountObj
    {
        public string flag { get; set; }
        public string message { get; set; }
        public MainMsgCountError error { get; set; }
    }

    public class MainMsgCountError
    {
        public string code { get; set; }
    }
}
