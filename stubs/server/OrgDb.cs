// Stand-in for the messenger server (stubs/): writes the org chart database file that the client
// downloads (P062 orgChartURL), with the tables and columns that the client's DB/Org queries read,
// from the server's own companies, departments and people.
using Microsoft.Data.Sqlite;

namespace StubServer;

public static class OrgDb
{
    public const string LangCode = "kr";

    private const string Schema = @"
CREATE TABLE t_co_groupping (groupping_seq TEXT, use_yn TEXT);
CREATE TABLE t_co_groupping_comp (groupping_seq TEXT, comp_seq TEXT, use_yn TEXT);
CREATE TABLE t_co_comp (group_seq TEXT, comp_seq TEXT, parent_comp_seq TEXT, email_domain TEXT, use_yn TEXT, order_num INTEGER);
CREATE TABLE t_co_comp_multi (group_seq TEXT, comp_seq TEXT, lang_code TEXT, comp_name TEXT, comp_display_name TEXT);
CREATE TABLE t_co_biz (comp_seq TEXT, biz_seq TEXT, display_yn TEXT, use_yn TEXT, order_num INTEGER, member_messenger_display INTEGER);
CREATE TABLE t_co_biz_multi (biz_seq TEXT, lang_code TEXT, biz_name TEXT);
CREATE TABLE t_co_dept (comp_seq TEXT, biz_seq TEXT, dept_seq TEXT, parent_dept_seq TEXT, path TEXT, member_orgchart INTEGER, member_messenger INTEGER, member_messenger_display INTEGER, use_yn TEXT, display_yn TEXT, ea_yn TEXT, order_num INTEGER);
CREATE TABLE t_co_dept_multi (dept_seq TEXT, lang_code TEXT, dept_name TEXT, path_name TEXT);
CREATE TABLE t_co_emp (emp_seq TEXT, login_id TEXT, bday TEXT, mobile_tel_num TEXT, email_addr TEXT, out_mail TEXT, out_domain TEXT, pic_file_id TEXT, main_comp_seq TEXT, use_yn TEXT, private_yn TEXT);
CREATE TABLE t_co_emp_multi (emp_seq TEXT, lang_code TEXT, emp_name TEXT, main_work TEXT);
CREATE TABLE t_co_emp_dept (group_seq TEXT, emp_seq TEXT, comp_seq TEXT, biz_seq TEXT, dept_seq TEXT, main_dept_yn TEXT, messenger_display_yn TEXT, tel_num TEXT, fax_num TEXT, duty_code TEXT, position_code TEXT, order_text TEXT);
CREATE TABLE t_co_emp_dept_multi (emp_seq TEXT, dept_seq TEXT, lang_code TEXT, addr TEXT, detail_addr TEXT);
CREATE TABLE t_co_emp_comp (emp_seq TEXT, comp_seq TEXT, work_status TEXT);
CREATE TABLE t_co_comp_duty_position (dp_seq TEXT, dp_type TEXT, comp_seq TEXT, order_num INTEGER);
CREATE TABLE t_co_comp_duty_position_multi (dp_seq TEXT, dp_type TEXT, comp_seq TEXT, lang_code TEXT, dp_name TEXT);
CREATE TABLE t_co_emp_resign (emp_seq TEXT, emp_name TEXT, work_status TEXT, path_name TEXT, join_day TEXT, resign_day TEXT, lang_code TEXT);";

    public static void Write(Store s, string path)
    {
        if (File.Exists(path)) File.Delete(path);
        using var con = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        con.Open();
        using var tx = con.BeginTransaction();
        Exec(con, Schema);

        string group = s.GroupSeq, comp = s.CompSeq, biz = (string)s.Company["bizSeq"];
        Insert(con, "t_co_groupping", group, "Y");
        Insert(con, "t_co_groupping_comp", group, comp, "Y");
        Insert(con, "t_co_comp", group, comp, "0", (string)s.Company["emailDomain"], "Y", 1);
        Insert(con, "t_co_comp_multi", group, comp, LangCode, (string)s.Company["compName"], (string)s.Company["compName"]);
        Insert(con, "t_co_biz", comp, biz, "Y", "Y", 1, 1);
        Insert(con, "t_co_biz_multi", biz, LangCode, (string)s.Company["bizName"]);

        for (int i = 0; i < s.Depts.Count; i++)
        {
            Dept d = s.Depts[i];
            var chain = new List<Dept>();
            for (Dept p = d; p != null; p = s.Dept(p.Parent)) chain.Insert(0, p);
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
