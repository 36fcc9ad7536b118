using System.Windows;
using System.Windows.Controls;

namespace CysaRex.Win_Add.Control
{
    /// <summary>
    /// The picked members, one row each with a remove mark that raises RemoveAddUser; members are
    /// dropped onto it from the org chart and the lists.
    /// </summary>
    public partial class MemberList : ListBox
    {
        public delegate void RemoveAddUserHandler(MemberInfo mem);
        public event RemoveAddUserHandler RemoveAddUser;

        public MemberList()
        {
            InitializeComponent();
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as FrameworkElement)?.DataContext is MemberInfo mem)
            {
                RemoveAddUser?.Invoke(mem);
            }
        }
    }
}
