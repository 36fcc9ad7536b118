-- Org chart database (BizBoxAOrg.sqlite) as the client reads it: the tables and columns that the
-- queries in src/DB/Org/*.cs and src/DB/DataBase.Org.cs use. The server writes this file; the
-- client only reads it. Flags are 'Y'/'N'; *_multi tables hold one row per lang_code.
-- member_messenger_display (t_co_biz), private_yn (t_co_emp) and order_text (t_co_emp_dept)
-- are optional: the client asks for them only when the column exists.
CREATE TABLE t_co_groupping (groupping_seq TEXT, use_yn TEXT);
CREATE TABLE t_co_groupping_comp (groupping_seq TEXT, comp_seq TEXT, use_yn TEXT);
CREATE TABLE t_co_comp (group_seq TEXT, comp_seq TEXT, parent_comp_seq TEXT, email_domain TEXT, use_yn TEXT, order_num INTEGER);
CREATE TABLE t_co_comp_multi (group_seq TEXT, comp_seq TEXT, lang_code TEXT, comp_name TEXT, comp_display_name TEXT);
CREATE TABLE t_co_biz (comp_seq TEXT, biz_seq TEXT, display_yn TEXT, use_yn TEXT, order_num INTEGER, member_messenger_display INTEGER);
CREATE TABLE t_co_biz_multi (biz_seq TEXT, lang_code TEXT, biz_name TEXT);
-- path: '|'-separated dept_seq chain from the top department (parent_dept_seq '0') down to this
-- one, e.g. '|10|11|'; the people searches find people of departments below a top department
CREATE TABLE t_co_dept (comp_seq TEXT, biz_seq TEXT, dept_seq TEXT, parent_dept_seq TEXT, path TEXT, member_orgchart INTEGER, member_messenger INTEGER, member_messenger_display INTEGER, use_yn TEXT, display_yn TEXT, ea_yn TEXT, order_num INTEGER);
-- path_name: '|'-separated department names, shown with '-'
CREATE TABLE t_co_dept_multi (dept_seq TEXT, lang_code TEXT, dept_name TEXT, path_name TEXT);
-- bday: 'yyyy-mm-dd' or a time in milliseconds; email_addr/out_mail: the part before '@'
CREATE TABLE t_co_emp (emp_seq TEXT, login_id TEXT, bday TEXT, mobile_tel_num TEXT, email_addr TEXT, out_mail TEXT, out_domain TEXT, pic_file_id TEXT, main_comp_seq TEXT, use_yn TEXT, private_yn TEXT);
CREATE TABLE t_co_emp_multi (emp_seq TEXT, lang_code TEXT, emp_name TEXT, main_work TEXT);
-- order_text: 'position order|duty order|emp order|enter date'
CREATE TABLE t_co_emp_dept (group_seq TEXT, emp_seq TEXT, comp_seq TEXT, biz_seq TEXT, dept_seq TEXT, main_dept_yn TEXT, messenger_display_yn TEXT, tel_num TEXT, fax_num TEXT, duty_code TEXT, position_code TEXT, order_text TEXT);
CREATE TABLE t_co_emp_dept_multi (emp_seq TEXT, dept_seq TEXT, lang_code TEXT, addr TEXT, detail_addr TEXT);
-- work_status: 000 working, 001 resigned, 004 on leave
CREATE TABLE t_co_emp_comp (emp_seq TEXT, comp_seq TEXT, work_status TEXT);
-- dp_type 'DUTY' or 'POSITION'; comp_seq '0' holds the defaults for every company
CREATE TABLE t_co_comp_duty_position (dp_seq TEXT, dp_type TEXT, comp_seq TEXT, order_num INTEGER);
CREATE TABLE t_co_comp_duty_position_multi (dp_seq TEXT, dp_type TEXT, comp_seq TEXT, lang_code TEXT, dp_name TEXT);
-- people who have left: work_status as in t_co_emp_comp; path_name the department path, shown as it is
CREATE TABLE t_co_emp_resign (emp_seq TEXT, emp_name TEXT, work_status TEXT, path_name TEXT, join_day TEXT, resign_day TEXT, lang_code TEXT);
