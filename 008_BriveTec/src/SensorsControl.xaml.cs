/*
 * Lists stores and narrows them to those whose name contains the search box text, ignoring case.
 * The filter is attached once when the control loads and is re-run on every text change.
 */
namespace BriveTec
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    public partial class SensorsControl : UserControl
    {
        public SensorsControl()
        {
            InitializeComponent();
        }
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The default view is shared by every control bound to the same collection, so this
            // filter applies to them too.
            CollectionViewSource.GetDefaultView(lvStores.ItemsSource).Filter = BranchFilter;
        }
        private void tbSearchStoresText_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            CollectionViewSource.GetDefaultView(lvStores.ItemsSource).Refresh();
        }
        private bool BranchFilter(object item)
        {
            // An empty search shows every item; for example, the text "no" keeps a store named
            // "North".
            if (String.IsNullOrEmpty(tbSearchStoresText.Text)) return true;
            BririLor.Branch_Ex b = item as BririLor.Branch_Ex;
            string arg = tbSearchStoresText.Text;
            if (b._Name != null &&
                b._Name.IndexOf(arg, StringComparison.OrdinalIgnoreCase) >= 0) return true;
            return false;
        }
    }
}
