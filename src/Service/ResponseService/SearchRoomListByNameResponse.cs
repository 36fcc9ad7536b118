/*
 * Room search by name, reusing SearchRoomListResult and adding the searchWord that produced it.
 */
namespace CysaRex.Service.ResponseService
{
    public class SearchRoomListByNameResponse : CommonResponse
    {
        public SearchRoomListByNameResult result { get; set; }
    }

    public class SearchRoomListByNameResult : SearchRoomListResult
    {
        public SearchRoomListByNameResult()
        {
        }
        /// <summary>
        /// Copies moreYn and the same roomList reference, so later changes to that list show in
        /// both results.
        /// </summary>
        public SearchRoomListByNameResult(SearchRoomListResult result, string searchWord)
        {
            this.moreYn = result.moreYn;
            this.roomList = result.roomList;
            this.searchWord = searchWord;
        }
        public string searchWord { get; set; }
    }
}
