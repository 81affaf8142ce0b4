/*
 * Narrows the branch list shown through the "BranchesVS" CollectionViewSource resource as the user
 * types in tbBranchFilter. The TextChanged handler installs BranchFilter as the view's predicate
 * and refreshes the view, and BranchFilter reads the box's current text each time it runs.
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
    /// Interaction logic for CustCountDashboardCtrl.xaml
    /// </summary>
    public partial class CustCountDashboardCtrl : UserControl
    {
        public CustCountDashboardCtrl()
        {
            InitializeComponent();
        }

        private void tbBranchFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The view source comes from the control's resources by key, so the handler does
            // nothing until that resource and its View exist.
            CollectionViewSource view = this.FindResource("BranchesVS") as CollectionViewSource;
            if (view != null)
            {
                ICollectionView branchesView = view.View;
                if (branchesView != null)
                {
                    // The predicate is installed once and then reused; Refresh is what re-runs it
                    // over every item, since the filter reads the current text rather than a saved
                    // copy.
                    if (branchesView.Filter != BranchFilter)
                        branchesView.Filter = BranchFilter;
                    branchesView.Refresh();
                }
            }
        }

        /// <summary>
        /// An empty box keeps every branch; otherwise a branch stays when its _Name contains the
        /// text in any case, so "nor" keeps "North".
        /// </summary>
        private bool BranchFilter(object item)
        {
            if (string.IsNullOrEmpty(tbBranchFilter.Text))
                return true;

            Branch_Ex branch = item as Branch_Ex;
            string condition = tbBranchFilter.Text;
            if (!string.IsNullOrEmpty(branch._Name)
                && branch._Name.IndexOf(condition, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            return false;
        }
    }
}
