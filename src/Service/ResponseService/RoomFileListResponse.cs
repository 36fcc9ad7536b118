/*
 * Response for a room's file list: a set of FileItem entries plus a moreYn flag string.
 */
using CysaRex.ObjData;
using System.Collections.Generic;

namespace CysaRex.Service.ResponseService
{
    public class RoomFileListResponse : CommonResponse
    {
        public RoomFileListResult result { get; set; }
    }

    public class RoomFileListResult
    {
        public List<FileItem> fileList { get; set; }
        public string moreYn { get; set; }
    }
}
