/*
 * Builds a throwaway org chart database and checks that the Comp, Dept and Emp readers return its
 * companies, departments and people. MakeOrgDb finds the schema by climbing parent folders, writes
 * the schema, the fixed rows and an optional SQL edit into one file under m_dir, then resets the
 * static DataBase.OrgMemSql and UserInfo.loginInfo. Every read afterwards goes through those
 * statics, so MakeOrgDb must run before any reader is called. The second test calls it twice,
 * which shows that dropping optional columns and changing names after a swap reaches the readers.
 */
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service.ResponseService;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;

namespace CysaRex.Tests
{
    public partial class DataBaseTests
    {
        /// <summary>
        /// Company c3 is in t_co_comp but not in group g1's company list, and the first test
        /// expects only c1 and c2 back. d2 sits under d1 (its path is '|d1|d2|'). e2's last
        /// t_co_emp value is 'N', the only one, and it is the only person the second test expects
        /// to be non-public.
        /// </summary>
        private const string ORG_ROWS = @"
INSERT INTO t_co_groupping VALUES ('g1','Y');
INSERT INTO t_co_groupping_comp VALUES ('g1','c1','Y'),('g1','c2','Y');
INSERT INTO t_co_comp VALUES ('grp','c1','0','corp.com','Y',1),('grp','c2','c1','sub.com','Y',2),('grp','c3','0','x.com','Y',3);
INSERT INTO t_co_comp_multi VALUES ('grp','c1','kr','Corp','Corp'),('grp','c2','kr','Sub','Sub'),('grp','c3','kr','Other','Other');
INSERT INTO t_co_biz VALUES ('c1','b1','Y','Y',1,1),('c2','b2','Y','Y',1,1);
INSERT INTO t_co_biz_multi VALUES ('b1','kr','Seoul'),('b2','kr','Busan');
INSERT INTO t_co_dept VALUES ('c1','b1','d1','0','|d1|',2,2,2,'Y','Y','N',1),('c1','b1','d2','d1','|d1|d2|',1,1,1,'Y','Y','N',2),('c2','b2','d3','0','|d3|',1,1,1,'Y','Y','N',1);
INSERT INTO t_co_dept_multi VALUES ('d1','kr','Sales','Sales'),('d2','kr','Team','Sales|Team'),('d3','kr','Ops','Ops');
INSERT INTO t_co_emp VALUES ('e1','kim','1990-03-05','010-1234','kim','','','p1','c1','Y','Y'),('e2','lee','','010-9999','lee','lee2','mail.net','','c1','Y','N'),('e3','choi','','','','','','','c2','Y','Y');
INSERT INTO t_co_emp_multi VALUES ('e1','kr','Kim','sales'),('e2','kr','Lee','support'),('e3','kr','Choi','ops');
INSERT INTO t_co_emp_dept VALUES ('grp','e1','c1','b1','d1','Y','Y','02-111','','DT1','PS1','1|1|1|20200101'),('grp','e2','c1','b1','d2','Y','Y','','','','PS2','2|1|2|20210101'),('grp','e3','c2','b2','d3','Y','Y','','','','PS1','1|1|3|20190101');
INSERT INTO t_co_emp_dept_multi VALUES ('e1','d1','kr','',''),('e2','d2','kr','',''),('e3','d3','kr','','');
INSERT INTO t_co_emp_comp VALUES ('e1','c1','000'),('e2','c1','000'),('e3','c2','000');
INSERT INTO t_co_comp_duty_position VALUES ('PS1','POSITION','0',1),('PS2','POSITION','0',2),('DT1','DUTY','0',1);
INSERT INTO t_co_comp_duty_position_multi VALUES ('PS1','POSITION','0','kr','Manager'),('PS2','POSITION','0','kr','Staff'),('DT1','DUTY','0','kr','Lead');";

        /// <summary>
        /// Writes the org chart file with the tables of stubs/orgdb-schema.sql, as the server
        /// sends it (then runs edit on it), reloads it as an org update does, and logs in to
        /// company c1 in Korean.
        /// </summary>
        private void MakeOrgDb(string edit = null)
        {
            // Walks up from the test binaries' folder one parent at a time until a folder holds
            // stubs/orgdb-schema.sql.
            string dir = System.AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "orgdb-schema.sql")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            string schema = File.ReadAllText(Path.Combine(dir, "stubs", "orgdb-schema.sql"));
            Directory.CreateDirectory(m_dir);
            string path = Path.Combine(m_dir, "BizBoxAOrg.sqlite");
            // Removes the file from an earlier call, so a second call in the same test builds from
            // an empty file.
            File.Delete(path);
            using (var conn = new SQLiteConnection("Data source=" + path))
            using (var cmd = new SQLiteCommand(schema + ORG_ROWS + (edit ?? string.Empty), conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            // Cleared so the next read uses the file just written. The swap test relies on this to
            // see 'Kang' after its edit.
            DataBase.OrgMemSql = null;
            // Person e1 in company c1 with language "kr", which matches the lang code on every
            // *_multi row above.
            UserInfo.loginInfo = new LoginResult { empSeq = "e1", nativeLangCode = "kr", companyList = new List<Company> { new Company { compSeq = "c1" } } };
        }

        [Fact]
        public void OrgChartIsReadFromTheServersFile()
        {
            MakeOrgDb();

            // c3 is missing because group g1 lists only c1 and c2.
            Assert.Equal(new[] { "c1", "c2" }, Comp.AllCompInfo().Select(c => c.CompSeq));
            // Under business b1, only d2 has d1 as its parent.
            Assert.Equal(new[] { "d2" }, Dept.DeptInfo("b1", "d1").Select(d => d.DeptSeq));
            // The argument is a quoted SQL list of company seqs, not a bare seq. d1 comes first,
            // with 2 members and parent "0".
            Dept sales = Dept.AllDeptInfo("'c1'").First();
            Assert.Equal(new object[] { "Sales", 2m, "0" }, new object[] { sales.DeptName, sales.Member, sales.ParentDeptSeq });

            Assert.True(DataBase.IsOrderText());
            List<Emp> people = Emp.OrgEmpList().ToList();
            Assert.Equal(new[] { "e1", "e2", "e3" }, people.Select(e => e.EmpSeq).OrderBy(s => s));
            Emp kim = people.Single(e => e.EmpSeq == "e1");
            // The address joins e1's login "kim" to c1's domain "corp.com". The birth date
            // "1990-03-05" comes back as month and day only.
            Assert.Equal(new object[] { "Kim", "Manager", "Lead", "kim@corp.com", "03 05", 1L }, new object[] { kim.EmpName, kim.Position, kim.Duty, kim.EmailAddr, kim.Birth, kim.OrderNum });
            // e2 is d2's only member, and its outside address joins "lee2" and "mail.net".
            Assert.Equal("lee2@mail.net", Emp.SelDeptEmp("d2").Single().OutMailAddr);
        }

        [Fact]
        public void ASwappedOrgFileIsReadAfterTheReloadWithoutItsOptionalColumns()
        {
            MakeOrgDb();
            Assert.True(DataBase.IsPrivateYn());
            // Sorted e1, e2, e3: only e2, stored with 'N', comes back as not public.
            Assert.Equal(new[] { true, false, true }, Emp.OrgEmpList().OrderBy(e => e.EmpSeq).Select(e => e.IsPublic));

            // Renames e1 and drops the two optional columns, so the flags below must follow the
            // new file's columns.
            MakeOrgDb("UPDATE t_co_emp_multi SET emp_name = 'Kang' WHERE emp_seq = 'e1'; ALTER TABLE t_co_emp DROP COLUMN private_yn; ALTER TABLE t_co_emp_dept DROP COLUMN order_text;");
            Assert.False(DataBase.IsPrivateYn());
            Assert.False(DataBase.IsOrderText());
            Assert.Equal("Kang", Emp.OrgEmpList().Single(e => e.EmpSeq == "e1").EmpName);
        }
    }
}
