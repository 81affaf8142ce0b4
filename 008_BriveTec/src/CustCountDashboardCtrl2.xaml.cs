/*
 * Drives a tabbed customer-count dashboard in which each tab hosts a CustCountChartCtrl whose
 * DataContext is a CustCountChartVM. Refresh and export act on the view model of the tab the
 * TabCtrl's item view treats as current. Export runs at once in compare mode. Otherwise it toggles
 * an export-parameters panel while the main panel is disabled and dimmed. The panel's Export and
 * Cancel buttons both hide it and restore the main panel. Export settings are read from the
 * ExportOptions of the control's CustCountDashboardVM2 DataContext. The branch list filter works
 * like the one on CustCountDashboardCtrl.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;

using BririLor;
using BriveTec.ViewModels;
using System.Windows.Controls.DataVisualization.Charting;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for CustCountDashboardCtrl2.xaml
    /// </summary>
    public partial class CustCountDashboardCtrl2 : UserControl
    {
        public CustCountDashboardCtrl2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each load selects the first tab.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            TabCtrl.SelectedIndex = 0;
        }

        private void tbBranchFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource view = this.FindResource("BranchesVS") as CollectionViewSource;
            if (view != null)
            {
                ICollectionView branchesView = view.View;
                if (branchesView != null)
                {
                    // BranchFilter is installed on first use; later keystrokes only re-run it over
                    // the branches.
                    if (branchesView.Filter != BranchFilter)
                        branchesView.Filter = BranchFilter;
                    branchesView.Refresh();
                }
            }
        }

        private bool BranchFilter(object item)
        {
            // An empty filter keeps all branches; otherwise a case-insensitive substring match on
            // _Name decides.
            if (string.IsNullOrEmpty(tbBranchFilter.Text))
                return true;

            Branch_Ex branch = item as Branch_Ex;
            string condition = tbBranchFilter.Text;
            if (!string.IsNullOrEmpty(branch._Name)
                && branch._Name.IndexOf(condition, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reloading touches only the chart of the current tab.
        /// </summary>
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            CustCountChartVM ctrl = GetCurrentChartVM();
            ctrl.Refresh();
        }

        /// <summary>
        /// A chart without data gets a warning and nothing is exported or shown.
        /// </summary>
        private void ExportExcelBtn_Click(object sender, RoutedEventArgs e)
        {
            CustCountChartVM ctrl = GetCurrentChartVM();
            if (!ctrl.HasData)
            {
                MessageBox.Show("Graph has no data to export.", "Export", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // In compare mode the current ExportOptions are used directly, without showing the
            // parameters panel.
            if (ctrl.IsCompare)
                ctrl.Export(this.GetExportParams());
            else
            {
                // A second click on this button closes the panel again.
                dlgExportParams.Visibility = dlgExportParams.Visibility == System.Windows.Visibility.Visible ?
                    System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

                if (dlgExportParams.Visibility == System.Windows.Visibility.Visible)
                {
                    // While the panel is visible the rest of the dashboard is disabled and faded
                    // so the panel acts like a modal dialog.
                    mainPanel.IsEnabled = false;
                    mainPanel.Opacity = 0.4;
                }
                else
                {
                    mainPanel.IsEnabled = true;
                    mainPanel.Opacity = 1.0;
                }
            }            
        }

        /// <summary>
        /// Confirms the panel: exports the current chart with the chosen options, then hides the
        /// panel and re-enables the dashboard.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            CustCountChartVM ctrl = GetCurrentChartVM();
            ctrl.Export(this.GetExportParams());

            dlgExportParams.Visibility = System.Windows.Visibility.Collapsed;
            mainPanel.IsEnabled = true;
            mainPanel.Opacity = 1.0;
        }

        /// <summary>
        /// Hides the panel and restores the main panel without exporting.
        /// </summary>
        private void btnExpCancel_Click(object sender, RoutedEventArgs e)
        {
            dlgExportParams.Visibility = System.Windows.Visibility.Collapsed;
            mainPanel.IsEnabled = true;
            mainPanel.Opacity = 1.0;
        }

        private CustCountChartVM GetCurrentChartVM()
        {
            // Uses the CurrentItem of the TabCtrl's Items view, which must be a TabItem whose
            // Content is a CustCountChartCtrl.
            TabItem currTab = TabCtrl.Items.CurrentItem as TabItem;
            CustCountChartCtrl chartCtrl = currTab.Content as CustCountChartCtrl;
            return chartCtrl.DataContext as CustCountChartVM;
        }

        private Helpers.CuCExportParams GetExportParams()
        {
            CustCountDashboardVM2 vm = this.DataContext as CustCountDashboardVM2;
            CCountExportOptions opts = vm.ExportOptions;
            // FilterDirection packs two flags into one code. It is 0 when Filter is off, 1 when
            // Filter and FltIn are on, and 2 when Filter is on and FltIn is off.
            Helpers.CuCExportParams param = new Helpers.CuCExportParams
            {
                Pivot = opts.Pivot,
                FilterDirection = opts.Filter ? (opts.FltIn ? 1 : 2) : 0,
                GroupByMonth = opts.GroupByMonth,
                OpenInExcel = opts.OpenInExcel
            };
            return param;
        }
    }
}
