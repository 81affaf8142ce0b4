/*
 * Edits the TV size and resolution of the one device held in the DataContext, a
 * TvAdvisorDeviceData. Typing in a value box marks that value as changed. Revert reloads the
 * stored data. Save runs SaveData on a worker thread with _SavingData set, then shows a message
 * box for the "EXIST" and "FAILED" results.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BririLor;
using TvAdvisorLib;

namespace TvAdvisor
{
    /// <summary>
    /// Interaction logic for TvAdvisorDeviceDataControl.xaml: the TV size and resolution of one device.
    /// </summary>
    public partial class TvAdvisorDeviceDataControl : UserControl
    {
        private TvAdvisorDeviceData DeviceData
        {
            // The "as" cast gives null when the DataContext is missing or of another type, so both
            // button handlers check for null and do nothing in that case.
            get { return DataContext as TvAdvisorDeviceData; }
        }

        public TvAdvisorDeviceDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An emptied box is stored as null, and _HasChanged is true only while the typed value
        /// differs from the stored one.
        /// </summary>
        private void ValueTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each value box is bound to its own PmAppData_Ex item, so the item comes from the
            // box's DataContext and not from the control's.
            PmAppData_Ex data = (sender as TextBox).DataContext as PmAppData_Ex;
            if (data == null) return;

            if (data._NewValue == "")
                data._NewValue = null;
            // Because of the null step above, clearing a box whose stored value is null does not
            // count as a change.
            data._HasChanged = data._Value != data._NewValue;
            data.SendPropertyChanged("_HasChanged");
        }

        private void RevertTvDataBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DeviceData != null)
                DeviceData.LoadDataAsync();
        }

        private void SaveTvDataBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DeviceData != null)
                SaveTvDataAsync(DeviceData);
        }

        public async void SaveTvDataAsync(TvAdvisorDeviceData deviceData)
        {
            // SaveData runs on the thread pool, so the UI stays responsive while awaiting it; its
            // string result picks which message appears.
            Task<string> t = Task<string>.Factory.StartNew(() => deviceData.SaveData());
            deviceData._SavingData = true;
            try
            {
                string res = await t;
                // Any result other than "EXIST" or "FAILED" shows no message.
                if (res == "EXIST")
                {
                    MessageBox.Show("TV is in a group, so its size and resolution can not be removed.", "Save", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else if (res == "FAILED")
                {
                    MessageBox.Show("Save TV data failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                // The finally block clears the flag even when the awaited save throws.
                deviceData._SavingData = false;
            }
        }
    }
}
