// Stand-in for the push client library's message and options classes (stubs/: the real library
// cannot be had). A push arrives as the JSON {"type":"003","data":{...}}; the To...() methods
// read "data" as the model class of that type.
using System;
using BizboxA.PushMqtt.PushModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BizboxA.PushMqtt
{
    public class PushData
    {
        public string type { get; set; }
        public JToken data { get; set; }

        public static PushData Parse(string json)
        {
            return JsonConvert.DeserializeObject<PushData>(json);
        }

        private T To<T>()
        {
            return data == null ? default(T) : data.ToObject<T>();
        }

        public Notice ToNotice() { return To<Notice>(); }
        public CheckReadChat ToCheckReadChat() { return To<CheckReadChat>(); }
        public RefreshChatRoom ToRefreshChatRoom() { return To<RefreshChatRoom>(); }
        public RefreshChatRoomList ToRefreshChatRoomList() { return To<RefreshChatRoomList>(); }
        public RefreshReadCount ToRefreshReadCount() { return To<RefreshReadCount>(); }
        public CheckPostReceive ToCheckPostReceive() { return To<CheckPostReceive>(); }
        public RefreshChatRooms ToRefreshChatRooms() { return To<RefreshChatRooms>(); }
        public MsgWithDraw ToMsgWithDraw() { return To<MsgWithDraw>(); }
        public RefreshOrg ToRefreshOrg() { return To<RefreshOrg>(); }
        public UpdateUserState ToUpdateUserState() { return To<UpdateUserState>(); }
        public RefreshLoginToken ToRefreshLoginToken() { return To<RefreshLoginToken>(); }
    }

    public class PushEventArgs : EventArgs
    {
        public PushData receiveData { get; set; }
    }

    /// <summary>Connection settings from the login answer's mqttInfo.</summary>
    public class Options
    {
        public string groupSeq { get; set; }
        public string empSeq { get; set; }
        public string appType { get; set; }
        public string connId { get; set; }
        public string id { get; set; }
        public string password { get; set; }
        public string authYn { get; set; }
        public string encryptionKey { get; set; }
        public string encryptionVer { get; set; }
        public string encryptionYn { get; set; }
        public string sslYn { get; set; }
    }
}
