/*
 * Starts loading a dashboard tab's data through the bound workspace when that tab is selected,
 * skipping loads that have already finished or are still running.
 */
using System.Windows;
using System.Windows.Controls;
using De.TorstenMandelkow.MetroChart;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for DashboardControl.xaml
    /// </summary>
    public partial class DashboardControl : UserControl
    {
        
        /// <summary>
        /// Re-reads DataContext on each access and is null when it is not a Workspace.
        /// </summary>
        private BririLor.Workspace Space { get { return this.DataContext as BririLor.Workspace; } }

        public DashboardControl()
        {
            InitializeComponent();
        }

        private void MetroAnimatedTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first matching tab branch runs per selection change.
            if (AskMeTab.IsSelected && !Space._QuestsResolved && !Space._LoadingQuests)
            {
                Space.LoadAsyncQuestionnaires(); 
            }
            else if (CountMeTab.IsSelected && !Space._CountMeFiltersResolved && !Space._LoadingCountMeFilters)
            {
                Space.LoadAsyncCountMeFilters();
            }
            else if (StoreServerTab.IsSelected)
            {
                // Nothing in this control resets this flag.
                Space._StoreServerStatusPageActive = true;
            }
            else if (DeviceStateLogsControlTab.IsSelected && !Space.deviceStateReasonsResolved)
            {
                // Unlike the other loads, no in-progress flag is checked here.
                Space.LoadDeviceStateReasonsAsync();
            }
        }

    }
    
}
