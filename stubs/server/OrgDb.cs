// Stand-in for the messenger server (stubs/): writes the org chart database file that the client
// downloads (P062 orgChartURL), with the tables of stubs/orgdb-schema.sql (the columns that the
// client's DB/Org queries read), from the server's own companies, departments and people, and
// the people who have left.
using Microsoft.Data.Sqlite;

namespace StubServer;

public static class OrgDb
{
    public const string LangCode = "kr";

    public static void Write(Store s, string path)
    {
        if (File.Exists(path)) File.Delete(path);
        using var con = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        con.Open();
        using var tx = con.BeginTransaction();
        Exec(con, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "orgdb-schema.sql")));

        string group = s.GroupSeq, comp = s.CompSeq, biz = (string)s.Company["bizSeq"];
        Insert(con, "t_co_groupping", group, "Y");
        Insert(con, "t_co_groupping_comp", group, comp, "Y");
        Insert(con, "t_co_comp", group, comp, "0", (string)s.Company["emailDomain"], "Y", 1);
        Insert(con, "t_co_comp_multi", group, comp, LangCode, (string)s.Company["compName"], (string)s.Company["compName"]);
        Insert(con, "t_co_biz", comp, biz, "Y", "Y", 1, 1);
        Insert(con, "t_co_biz_multi", biz, LangCode, (string)s.Company["bizName"]);

        List<Dept> Chain(Dept d)
        {
            var chain = new List<Dept>();
            for (Dept p = d; p != null; p = s.Dept(p.Parent)) chain.Insert(0, p);
            return chain;
        }
        for (int i = 0; i < s.Depts.Count; i++)
        {
            Dept d = s.Depts[i];
            var chain = Chain(d);
            Insert(con, "t_co_dept", d.CompSeq, biz, d.DeptSeq, d.Parent, "|" + string.Join("|", chain.Select(c => c.DeptSeq)) + "|", 1, 1, 1, "Y", "Y", "N", i + 1);
            Insert(con, "t_co_dept_multi", d.DeptSeq, LangCode, d.Name, string.Join("|", chain.Select(c => c.Name)));
        }

        for (int i = 0; i < s.Duties.Count; i++)
        {
            Insert(con, "t_co_comp_duty_position", s.Duties[i].Code_, "DUTY", "0", i + 1);
            Insert(con, "t_co_comp_duty_position_multi", s.Duties[i].Code_, "DUTY", "0", LangCode, s.Duties[i].Name);
        }
        for (int i = 0; i < s.Positions.Count; i++)
        {
            Insert(con, "t_co_comp_duty_position", s.Positions[i].Code_, "POSITION", "0", i + 1);
            Insert(con, "t_co_comp_duty_position_multi", s.Positions[i].Code_, "POSITION", "0", LangCode, s.Positions[i].Name);
        }

        for (int i = 0; i < s.Emps.Count; i++)
        {
            Emp e = s.Emps[i];
            int pos = s.Positions.FindIndex(c => c.Code_ == e.PositionCode) + 1, duty = s.Duties.FindIndex(c => c.Code_ == e.DutyCode) + 1;
            Insert(con, "t_co_emp", e.EmpSeq, e.LoginId, "", e.Mobile, e.Email, e.Email, (string)s.Company["emailDomain"], "", comp, "Y", "N");
            Insert(con, "t_co_emp_multi", e.EmpSeq, LangCode, e.Name, "");
            Insert(con, "t_co_emp_dept", group, e.EmpSeq, comp, biz, e.DeptSeq, "Y", "Y", "", "", e.DutyCode, e.PositionCode, $"{pos}|{duty}|{i + 1}|20200101");
            Insert(con, "t_co_emp_dept_multi", e.EmpSeq, e.DeptSeq, LangCode, "", "");
            Insert(con, "t_co_emp_comp", e.EmpSeq, comp, "000");
        }
        foreach (var r in s.Resigned)
            Insert(con, "t_co_emp_resign", (string)r["empSeq"], (string)r["name"], (string)r["workStatus"],
                string.Join("-", Chain(s.Dept((string)r["deptSeq"])).Select(c => c.Name)), (string)r["joinDay"], (string)r["resignDay"], LangCode);
        tx.Commit();
    }

    private static void Exec(SqliteConnection con, string sql)
    {
        using var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    private static void Insert(SqliteConnection con, string table, params object[] values)
    {
        using var cmd = con.CreateCommand();
        cmd.CommandText = $"INSERT INTO {table} VALUES ({string.Join(",", values.Select((v, i) => "$p" + i))})";
        for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("$p" + i, values[i]);
        cmd.ExecuteNonQuery();
    }
}
