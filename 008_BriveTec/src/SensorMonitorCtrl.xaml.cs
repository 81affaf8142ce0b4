/*
 * Code-behind for the sensor monitor view. Picking an item in either store combo closes its
 * drop-down button, and on load the control passes itself to its SensorMonitorVM DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for SensorMonitorCtrl.xaml
    /// </summary>
    public partial class SensorMonitorCtrl : UserControl
    {
        public SensorMonitorCtrl()
        {
            InitializeComponent();
        }

        private void StoreCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection, as when the items are cleared, leaves the drop-down open.
            if (StoreCombo.SelectedItem != null) StoreDropBtn.IsOpen = false;
        }

        private void StoreGroupCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (StoreGroupCombo.SelectedItem != null) StoreGroupDropBtn.IsOpen = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as ViewModels.SensorMonitorVM).host = this;
        }
    }
}
