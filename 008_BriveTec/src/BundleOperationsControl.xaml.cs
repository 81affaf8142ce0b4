/*
 * Code-behind for a tabbed view over the Workspace in its DataContext, which starts loading the
 * BoLog only when the logs tab is selected and the workspace still reports it as unresolved.
 */
using MahApps.Metro.Controls;
using BririLor;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for BundleOperationsControl.xaml
    /// </summary>
    public partial class BundleOperationsControl : UserControl
    {
        private Workspace Space { get { return DataContext as Workspace; } }

        public BundleOperationsControl()
        {
            InitializeComponent();
        }

        private void MetroAnimatedTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This runs on every tab switch, so the _BoLogResolved check limits the load call to
            // times when the log is unresolved.
            if (LogsTab.IsSelected)
            {
                if (!Space._BoLogResolved)
                {
                    Space.LoadBoLogAsync();
                }
            }
        }
    }
}
