/*
 * Checks, without a server, how answer JSON maps onto the client's static tables: the protocol
 * list becomes ProtocolInfo's dictionary keyed by protocol id with an empty URL for unlisted ids,
 * and client state strings map onto USER_STATE values.
 */
using System.Linq;
using CysaRex.Info;
using CysaRex.Service.ResponseService;
using CysaRex.Win_PostBox.Control;
using Newtonsoft.Json;
using Xunit;

namespace CysaRex.Tests
{
    public partial class ServiceTests
    {
        [Fact]
        public void TheProtocolTableGivesEachIdItsUrlAndAnUnlistedIdNone()
        {
            // The answer of the protocol check, stored as GetProtocolCheckRequest.SetRepository does.
            var response = JsonConvert.DeserializeObject<GetProtocolResponse>(
                "{\"resultCode\":\"0\",\"result\":{\"appVer\":{\"ver\":\"1.0\"},\"protocolList\":[" +
                "{\"protocolId\":\"P076\",\"protocolUrl\":\"http://127.0.0.1:18080/api/P076\"}," +
                "{\"protocolId\":\"P408\",\"protocolUrl\":\"http://127.0.0.1:18080/api/P408\"}]}}");
            ProtocolInfo.AppInfo = response.result.appVer;
            // ToDictionary throws on a duplicate protocolId, so the table holds exactly one entry
            // per id.
            ProtocolInfo.Protocol = response.result.protocolList.ToDictionary(x => x.protocolId, x => x);

            Assert.Equal("http://127.0.0.1:18080/api/P076", ProtocolInfo.GetProtocolUrl("P076"));
            // Features whose protocol the server does not list are switched off by an empty URL.
            Assert.Equal(string.Empty, ProtocolInfo.GetProtocolUrl("P396"));
            Assert.Equal("1.0", ProtocolInfo.AppInfo.ver);
        }

        [Fact]
        public void AClientStateOfEasyReadsAsOnlineAndAnEmptyOneAsOffline()
        {
            var response = JsonConvert.DeserializeObject<ClientInfoListResponse>(
                "{\"resultCode\":\"0\",\"result\":{\"ClientInfoList\":[" +
                "{\"EmpSeq\":\"1\",\"Connect\":\"Y\",\"State\":\"7\"}," +
                "{\"EmpSeq\":\"2\",\"Connect\":\"Y\",\"State\":\"\"}," +
                "{\"EmpSeq\":\"3\",\"Connect\":\"Y\",\"State\":\"3\"}]}}");
            // Each State string is parsed as an int and cast to USER_STATE; the cast itself
            // accepts any int, named or not.
            var states = response.result.ClientInfoList.ToDictionary(c => c.EmpSeq, c => (USER_STATE)int.Parse(c.State));

            Assert.Equal(USER_STATE.LOGIN, states["1"]);
            Assert.Equal(USER_STATE.OFFLINE, states["2"]);
            Assert.Equal(USER_STATE.METTING, states["3"]);
        }
    }
}
