/*
 * Holds an employee name and sequence, either given directly or parsed from a marked-up text
 * pattern of comma-separated key=value pairs.
 */
using System;

namespace CysaRex.ObjData
{
    public class AtObj
    {
        public String EmpName { get; set; }
        public String EmpSeq { get; set; }

        public AtObj(string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
                return;

            pattern = pattern.Replace("|>@", "").Replace("@<|", "");

            string[] item = pattern.Split(',');
            if (item == null || item.Length < 2)
                return;

            try
            {
                for (int i = 0; i < item.Length; i++)
                {
                    string[] arr = item[i].Split('=');

                    if (arr[0].Equals("empseq"))
                    {
                        EmpSeq = arr[1].Replace("\"", "");
                    }
                    else if (arr[0].Equals("name"))
                    {
                        EmpName = arr[1].Replace("\"", "");
                    }
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }
        }

        public AtObj(string EmpSeq, string Name)
        {
            this.EmpName = Name;
            this.EmpSeq = EmpSeq;
        }
    }
}
