/*
 * Binds to a Workspace DataContext and lets the user save device settings and pick replacement PNG
 * icons. Saving passes the trimmed background colour text to saveDeviceSettings on a worker task.
 * The workspace's _SavingDeviceSettings flag is raised while the task runs, and an error box
 * appears if the call returns false. Browsing only changes the icon object bound to the clicked
 * button.
 */
using BririLor;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for DeviceSettingsControl.xaml: the settings the company's devices load
    /// (Workspace.DeviceSettings.cs), filled by LoadAsyncSettings and stored by saveDeviceSettings.
    /// </summary>
    public partial class DeviceSettingsControl : UserControl
    {
        private Workspace Space { get { return DataContext as Workspace; } }

        public DeviceSettingsControl()
        {
            InitializeComponent();
        }

        private void SaveSettingsBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveSettingsAsync(Space, BackgroundColorTxt.Text.Trim());
        }

        public async void SaveSettingsAsync(Workspace space, string backgroundColor)
        {
            // StartNew runs saveDeviceSettings off the UI thread, and the await below resumes on
            // the UI thread, where the MessageBox is shown.
            var t = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                return space.saveDeviceSettings(backgroundColor);
            });

            space._SavingDeviceSettings = true;

            try
            {
                if (!await t)
                    MessageBox.Show("Saving settings has failed. Please try again.", "Settings", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // The finally clears the flag whether the save returned true, returned false or
                // threw.
                space._SavingDeviceSettings = false;
            }
        }

        /// <summary>
        /// The chosen image replaces the icon on the next save (Country_Ex.SaveButtonIcons).
        /// </summary>
        private void BrowseIconBtn_Click(object sender, RoutedEventArgs e)
        {
            ButtonIcon_Ex icon = (sender as Button).DataContext as ButtonIcon_Ex;
            var dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "PNG images (*.png)|*.png";
            // ShowDialog returns bool?, so only an explicit OK counts. Cancel leaves the icon
            // untouched, and without a bound ButtonIcon_Ex no dialog opens.
            if (icon != null && dlg.ShowDialog() == true)
            {
                icon._FilePath = dlg.FileName;
                icon._IsChanged = true;
                icon.SendPropertyChanged("_FilePath");
            }
        }
    }
}
