/*
 * Data holder for connection settings; two of its flags, authYn and sslYn, default to "N" and fall
 * back to "N" when set to null or empty.
 */
namespace CysaRex.Service.ResponseService
{
    public class MqttInfo
    {
        public string ip { get; set; }
        public string port { get; set; }
        public string id { get; set; }
        public string password { get; set; }
        private string _authYn = "N";
        public string authYn
        {
            get { return _authYn; }
            // Example: setting "" or null stores "N", "Y" stays "Y", and " " is kept as is because
            // only null and empty are replaced.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "N";
                    _authYn = value;
                }
                else
                {
                    _authYn = value;
                }
            }
        }
        private string _sslYn = "N";
        public string sslYn
        {
            get { return _sslYn; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "N";
                    _sslYn = value;
                }
                else
                {
                    _sslYn = value;
                }
            }
        }
        /// <summary>
        /// encryptionYn has no such fallback and stays null unless assigned.
        /// </summary>
        public string encryptionYn { get; set; }
        public string encryptionKey { get; set; }
        public string encryptionVer { get; set; }
    }
}
