/*
 * One search history entry: the employee, the search word and a date string.
 */
using System;
using CysaRex.DB.Org;

namespace CysaRex.ObjData
{
    public class SearchHistoryData
    {
        public Emp User { get; set; }

        public String SWord { get; set; }

        public String Date { get; set; }
    }
}
