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
    }
}
