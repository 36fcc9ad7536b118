/*
 * Stores a chat room's id together with its saved x, y, width and height as a database record.
 */
using System;

namespace CysaRex.DB
{
    public class ChatRoomsInfo : DbInfo
    {
        public string roomid { set; get; }

        public Int64 x { set; get; }
        public Int64 y { set; get; }
        public Int64 width { set; get; }
        public Int64 height { set; get; }
    }


}
