/*
 * Code-behind for a log report bound to a Workspace: one button asks the workspace to reload its
 * BoLog, and another empties the three search fields it holds.
 */
using BririLor;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for BundleOperationsLogReport.xaml
    /// </summary>
    public partial class BundleOperationsLogReport : UserControl
    {
        private Workspace Space { get { return DataContext as Workspace; } }

        public BundleOperationsLogReport()
        {
            InitializeComponent();
        }

        private void ReloadLogsBtn_Click(object sender, RoutedEventArgs e)
        {
            // This reloads whether or not _BoLogResolved is set, unlike the tab-selection path,
            // which loads only while it is false.
            Space.LoadBoLogAsync();
        }

        private void ClearSearchBtn_Click(object sender, RoutedEventArgs e)
        {
            // Each search field is set to an empty string rather than null.
            Space._SearchBoDate = "";
            Space._SearchBoUser = "";
            Space._SearchBoOperation = "";
        }

    }
}
