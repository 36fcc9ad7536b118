/*
 * Checks how the org chart sorts employees, tree nodes and group nodes, and checks the my-group
 * delete requests against a StubServer. The comparers read Emp's order fields, and which fields
 * count depends on the static Emp.UseOrderText. Each sorting test therefore saves that flag and
 * restores it in finally, so later tests see its old value. The delete test first fills the static
 * protocol table and login, then creates a group with two members. It drops one member, then the
 * whole group, and reads the server's group list after each step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using CysaRex.Control.ItemControl;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service.RequestService;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using Xunit;

namespace CysaRex.Tests
{
    public class OrgAndTabsTests
    {
        /// <summary>
        /// duty fills both OrderDuty and DutyOrder, while pos fills only OrderPosition and posOrder
        /// only PositionOrder.
        /// </summary>
        static Emp E(string name, long? pos, long? duty = null, long? num = null, int? enter = null, long? posOrder = null)
        {
            return new Emp { EmpName = name, OrderPosition = pos, OrderDuty = duty, OrderNum = num, OrderEnterDate = enter, PositionOrder = posOrder, DutyOrder = duty };
        }

        [Fact]
        public void OrgComparerFallsThroughTheOrderKeysThenTheName()
        {
            bool saved = Emp.UseOrderText;
            try
            {
                Emp.UseOrderText = true;
                // With the text order on, POSITION puts e (no position) first. The position-1 rows
                // follow by duty: d (2) comes before a and c (both 5), which tie and fall back to
                // name. b, at position 2, is last. DUTY sorts by duty first: b 1, d 2, then a and
                // c at 5 by name, then e 9.
                var list = new List<Emp> { E("b", 2, 1), E("c", 1, 5), E("a", 1, 5), E("d", 1, 2), E("e", null, 9) };
                Assert.Equal("e d a c b", string.Join(" ", list.OrderBy(x => x, new OrgComparer(OrgComparer.OrderType.POSITION)).Select(x => x.EmpName)));
                Assert.Equal("b d a c e", string.Join(" ", list.OrderBy(x => x, new OrgComparer(OrgComparer.OrderType.DUTY)).Select(x => x.EmpName)));

                Emp.UseOrderText = false;
                // With the text order off, y comes first: its PositionOrder 1 and its
                // OrderPosition 1 are both below x's.
                var plain = new List<Emp> { E("x", 9, posOrder: 3), E("y", 1, posOrder: 1) };
                Assert.Equal("y x", string.Join(" ", plain.OrderBy(x => x, new OrgComparer(OrgComparer.OrderType.POSITION)).Select(x => x.EmpName)));
            }
            finally { Emp.UseOrderText = saved; }
        }

        [Fact]
        public void NodeSortOrdersMemberNodesByDuty()
        {
            bool saved = Emp.UseOrderText;
            try
            {
                Emp.UseOrderText = true;
                // c and b tie on duty 1, and b would come first by name. Position is what puts c
                // ahead: its 1 is lower than b's 2.
                var nodes = new[] { E("a", 1, 3), E("b", 2, 1), E("c", 1, 1) }.Select(x => new TreeNode(x.EmpName) { Tag = x }).ToArray();
                System.Array.Sort(nodes, new NodeSort(NodeSort.OrderType.DUTY));
                Assert.Equal("c b a", string.Join(" ", nodes.Select(n => n.Text)));
            }
            finally { Emp.UseOrderText = saved; }
        }

        [Fact]
        public void GroupSortKeepsGroupsByLabelAndMembersByOrder()
        {
            bool saved = Emp.UseOrderText;
            try
            {
                Emp.UseOrderText = false;
                var sort = new GroupSort(GroupSort.OrderType.POSITION);
                // These nodes carry a member list as their Tag and order by their label, so "Team
                // B" follows "Team A".
                var g1 = new TreeNode("Team B") { Tag = new List<Member>() };
                var g2 = new TreeNode("Team A") { Tag = new List<Member>() };
                Assert.True(sort.Compare(g1, g2) > 0);

                // The members have no position, so with the text order off POSITION follows
                // posOrder (1 before 2). NAME order puts "zz" after "aa".
                var m1 = new TreeNode("zz") { Tag = E("zz", null, posOrder: 1) };
                var m2 = new TreeNode("aa") { Tag = E("aa", null, posOrder: 2) };
                Assert.True(sort.Compare(m1, m2) < 0);
                Assert.True(new GroupSort(GroupSort.OrderType.NAME).Compare(m1, m2) > 0);
                // a member beside a group compares by label
                Assert.True(sort.Compare(m2, g2) < 0);
            }
            finally { Emp.UseOrderText = saved; }
        }

        [Fact]
        public void MyGroupMembersAndGroupsAreDeletedAsTheTreeSendsThem()
        {
            using (var server = new StubServer())
            {
                // Program.Dir is set by reflection. The protocol list from the server's
                // protocolcheck is then keyed by protocolId into ProtocolInfo.Protocol before any
                // request class runs.
                typeof(Program).GetProperty("Dir").SetValue(null, System.AppDomain.CurrentDomain.BaseDirectory);
                using (var web = new WebClient())
                    ProtocolInfo.Protocol = JsonConvert.DeserializeObject<GetProtocolResponse>(web.DownloadString(server.BaseUrl + "protocolcheck"))
                        .result.protocolList.ToDictionary(p => p.protocolId, p => p);
                // The P076 answer becomes UserInfo.loginInfo, whose token the P092 calls below
                // pass.
                UserInfo.loginInfo = JsonConvert.DeserializeObject<LoginResponse>(server.Call("P076", new { loginId = "kim", passwd = "kim1234" }).ToString()).result;

                var rs = new Dictionary<string, object>();
                MyGroupInsertRequest.SetMyGorupInsert(new Dictionary<string, string> { ["myGroupName"] = "A" }, rs);
                // The insert request writes its result into rs under "myGroupInsertResult". The id
                // read from there addresses the member insert and both deletes.
                string id = ((MyGroupInsertResult)rs["myGroupInsertResult"]).myGroupId;
                MyGroupMemberInsertRequest.SetMyGorupMemberInsert(new Dictionary<string, string> { ["myGroupId"] = id },
                    new Dictionary<string, object> { ["members"] = new[] { new Member { empSeq = "101", deptSeq = "11" }, new Member { empSeq = "102", deptSeq = "11" } } });

                // As MyGroupControl.DelMembers: one entry per group with the members to drop.
                MyGroupMemberDeleteRequest.SetMyGorupMemberDelete(new Dictionary<string, string>(), new Dictionary<string, object>
                {
                    ["delList"] = new List<DelMyGroup> { new DelMyGroup { myGroupId = id, members = new List<Member> { new Member { empSeq = "101", deptSeq = "11" } } } }
                });
                // Single also fails if this server holds more than the one group created here.
                var group = server.Call("P092", new { }, UserInfo.loginInfo.token)["result"]["myGroupList"].Single();
                Assert.Equal(new[] { "102" }, group["members"].Select(m => (string)m["empSeq"]));

                // As MyGroupControl.DelGroup: the selected groups by id.
                MyGroupDeleteRequest.SetMyGorupDelete(new Dictionary<string, string>(), new Dictionary<string, object>
                {
                    ["delList"] = new List<DelMyGroup> { new DelMyGroup { myGroupId = id } }
                });
                // After the group delete, P092 lists no group at all.
                Assert.Empty(server.Call("P092", new { }, UserInfo.loginInfo.token)["result"]["myGroupList"]);
            }
        }
    }
}
