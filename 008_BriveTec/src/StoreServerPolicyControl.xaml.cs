using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for StoreServerPolicyControl.xaml
    /// </summary>
    public partial class StoreServerPolicyControl : UserControl
    {
        /// <summary>
        /// Only loads the XAML-defined content; no further logic here.
        /// </summary>
        public StoreServerPolicyControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each time the screen is shown the stores of the login are sorted into the policy lists again.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            BririLor.Workspace space = DataContext as BririLor.Workspace;
            if (IsVisible && space != null)
            {
                space.FilterSyncPolicyStores();
                space.FilterUpdatePolicyStores();
            }
        }
    }
}
