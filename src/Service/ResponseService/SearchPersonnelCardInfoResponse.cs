/*
 * Response for a personnel card lookup: viewAuthYn and cardRegYn flag strings plus a filePath.
 */
namespace CysaRex.Service.ResponseService
{
    public class SearchPersonnelCardInfoResponse : CommonResponse
    {
        public PersonalInfoResult result { get; set; }
    }

    public class PersonalInfoResult
    {
        public string viewAuthYn { get; set; }
        public string cardRegYn { get; set; }
        public string filePath { get; set; }
    }
}
