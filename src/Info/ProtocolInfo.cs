using System.Collections.Generic;
using CysaRex.Service.ResponseService;

namespace CysaRex.Info
{
    /// <summary>
    /// The protocol table that GetProtocolCheckRequest fetches and stores: each protocol id's URL,
    /// and the app version the server announces.
    /// </summary>
    public static class ProtocolInfo
    {
        public static AppVer AppInfo { get; set; }

        public static Dictionary<string, Protocol> Protocol { get; set; }

        /// <summary>
        /// The URL of a protocol id; an id the server did not list gives an empty string.
        /// </summary>
        public static string GetProtocolUrl(string pId)
        {
            Protocol protocol;
            if (Protocol == null || pId == null || !Protocol.TryGetValue(pId, out protocol) || protocol == null)
            {
                return string.Empty;
            }
            return protocol.protocolUrl ?? string.Empty;
        }
    }
}
