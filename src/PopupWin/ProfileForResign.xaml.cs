using System.Windows.Controls;
using CysaRex.DB.Org;

namespace CysaRex.PopupWin
{
    /// <summary>
    /// The profile's detail area for a resigned or on-leave employee: name, department path,
    /// join day and resign day.
    /// </summary>
    public partial class ProfileForResign : UserControl
    {
        public ProfileForResign(ResignedEmp emp)
        {
            InitializeComponent();
            tbName.Text = emp.EmpName;
            tbPath.Text = emp.PathName;
            tbJoinDay.Text = emp.JoinDay;
            tbResignDay.Text = emp.resignDay;
        }
    }
}
