/*
 * A Windows Forms control that hosts the WPF AddUserList in an ElementHost and uses the position
 * radio button to switch its sort order. The list is attached and bound to EmpCollection only when
 * the control is created, so EmpCollection must be set before then. After that, radio changes
 * drive ChangeSortProperty, and GetSelectItems reads the hosted grid's selection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using CysaRex.DB.Org;
using NLog;

namespace CysaRex.Control_UserList
{
    public partial class PositionListControl : UserControl
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger(); // NLog

        public AddUserList PosAddList { get; private set; }
        public ObservableCollection<Emp> EmpCollection { get; set; }

        public PositionListControl()
        {
            // Runs only when login info exists; otherwise the language setting is left as it is.
            if (Info.UserInfo.loginInfo != null) DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);
            InitializeComponent();
            this.ChangeLangCode();

            SetStyle( ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true );

            PosAddList = new AddUserList();
            this.radPostion.CheckedChanged += RadPostion_CheckedChanged;
        }

        private void ChangeLangCode()
        {
            this.radDuty.Text = Properties.Resources.PositionListCtrl_Position;
            this.radPostion.Text = Properties.Resources.PositionListCtrl_Duty;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // ItemsSource is read once here, so replacing EmpCollection afterwards does not rebind
            // the grid. SetSortProperty must follow the binding so that the view exists.
            elementPositionList.Child = PosAddList;
            PosAddList.Data.ItemsSource = EmpCollection;
            PosAddList.SetSortProperty();
        }

        private void ClearElement()
        {
            if( elementPositionList != null )
            {
                this.Controls.Remove( elementPositionList );
                // The WPF child is detached before the host is disposed. The field is then nulled
                // so a second call does nothing.
                elementPositionList.Child = null;
                elementPositionList.Dispose();
                elementPositionList.Parent = null;
                elementPositionList = null;
            }
        }

        private void RadPostion_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checked clears sorting; unchecked sorts by DutyOrder.
            PosAddList.ChangeSortProperty(radPostion.Checked);
        }

        public IEnumerable<Emp> GetSelectItems()
        {
            // Deferred query: enumerating it later reflects the selection at that time.
            return PosAddList.Data.SelectedItems.OfType<Emp>();
        }
        
    }
}
