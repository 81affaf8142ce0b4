/*
 * WPF control showing workspace logs; it starts loading the Butler log only when that tab is
 * selected.
 */
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Логика взаимодействия для DashboardLogsControl.xaml
    /// </summary>
    public partial class DashboardLogsControl : UserControl
    {
        /// <summary>
        /// Re-reads DataContext on every access, so it follows rebinding.
        /// </summary>
        BririLor.Workspace Space => DataContext as BririLor.Workspace;

        public DashboardLogsControl()
        {
            InitializeComponent();
        }

        private void MetroAnimatedTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Starts the load unawaited, only while the workspace's resolved flag is unset.
            if (ButlerSpLogControlTab.IsSelected && !Space._ButlerSpLogResolved)
            {
                Space.LoadButlerSpLogAsync();
            }
        }
    }
}
