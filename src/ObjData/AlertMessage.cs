/*
 * Carries an alert's title and body text, copied in by AlertNew.message.
 */
namespace CysaRex.ObjData
{
    public class AlertMessage
    {
        public string alertTitle { get; set; }
        public string alertContent { get; set; }
    }
}
