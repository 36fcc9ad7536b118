/*
 * Plain holder of three string properties and no logic.
 */
namespace CysaRex.Service.ResponseService
{
    public class AlertInfo
    {
        public string eventType { get; set; }
        public string eventSubType { get; set; }
        public string alertYN { get; set; }
    }
}
