/*
 * Loads the collectors of the bound Workspace when their tab is selected and the Workspace does
 * not yet report them as resolved.
 */
namespace BriveTec
{
    using System.Windows;
    using System.Windows.Controls;
    using MahApps.Metro.Controls;
    using PersistentLib;
    using BririLor;

    public partial class ManageSensorsCtrl : UserControl
    {
        public Workspace Space { get { return DataContext as Workspace; } }
        public ManageSensorsCtrl() { InitializeComponent(); }
        /// <summary>
        /// SelectionChanged is a bubbling routed event, so selection changes in nested list
        /// controls also reach this handler; only the tab state is checked.
        /// </summary>
        private void ccTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //New tab selected?
            if (CollectorsTab.IsSelected && !Space._CollectorsResolved)
            {
                CollectorsUserControl.LoadCollectorsAsync(Space);
            }
        }
    }
}
