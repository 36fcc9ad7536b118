/*
 * A hyperlink over a range of document text. When its Tag holds an employee record, ToString
 * writes it as a marked-up mention carrying the sequence number and name; otherwise ToString
 * returns an empty string.
 */
using System.Windows.Documents;

namespace CysaRex.Item
{
    public class MyHyperLink : System.Windows.Documents.Hyperlink
    {
        public MyHyperLink(TextPointer start, TextPointer end) : base(start, end)
        {
        }

        public override string ToString()
        {
            string result = string.Empty;
            DB.Org.Emp emp = this.Tag as DB.Org.Emp;

            if (emp != null)
            {
                result = string.Format("|>@empseq=\"{0}\",name=\"{1}\"@<|", emp.EmpSeq, emp.EmpName);

            }

            return result;
        }


    }
}
