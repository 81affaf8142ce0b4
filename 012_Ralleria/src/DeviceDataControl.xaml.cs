/*
 * Lets the user set or remove the icon of the selected device in a bound Ralleria_Ex, by dropping
 * a .png library media item or by pressing a remove button. A drop is checked for extension and
 * name length. AddDeviceIcon then either updates the existing icon record or builds a new one,
 * raises change notification and hands the record to AddDeviceIconAsync. That method runs the
 * insert or update and a sync-timestamp service call on a background task, while the UI thread
 * awaits the result, sets progress flags and shows a message on failure. Removal follows the same
 * pattern: it deletes on a background task and clears the icon only on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using QuameVio;
using BririLor;
using System.IO;
using System.Threading.Tasks;
using PersistentLib;
using System.Net.NetworkInformation;

namespace Ralleria
{
    /// <summary>
    /// Interaction logic for DeviceDataControl.xaml
    /// </summary>
    public partial class DeviceDataControl : UserControl
    {
        /// <summary>
        /// Resolves the bound app on every access, so it is null whenever the DataContext is not a
        /// Ralleria_Ex.
        /// </summary>
        private Ralleria_Ex Ralleria
        {
            get
            {
                return this.DataContext as Ralleria_Ex;
            }
        }

        public DeviceDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Acts only on drops whose file-drop data comes back as a list of library media items;
        /// anything else, or an empty list, is ignored without a message.
        /// </summary>
        private void DeviceIconBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> droppedMedia = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;

                if (droppedMedia != null && droppedMedia.Count > 0)
                {
                    // Only the first dropped item is used, and any further items are ignored.
                    LibraryMedia_Ex file = droppedMedia.First();

                    // Both sides are upper-cased before the compare, so icon.PNG and icon.png both
                    // pass.
                    if (Path.GetExtension(file._Name).ToUpper() != ".PNG")
                    {
                        MessageBox.Show("You can add only .png for Device Icon", "Device Icon", MessageBoxButton.OK,MessageBoxImage.Information);
                        return;
                    }

                    // The limit applies to the whole stored _Name, so a 51-character name is
                    // refused before anything is changed.
                    if (file._Name.Length > 50)
                    {
                        MessageBox.Show("File name length can not be more than 50 characters.", "Category Icon", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                    AddDeviceIcon(file);
                }
            }
        }

        /// <summary>
        /// Writes the dropped file into the app's single device icon record and reuses the existing
        /// record when there is one, so its ID and ownership are kept.
        /// </summary>
        private void AddDeviceIcon(LibraryMedia_Ex file)
        {
            if (Ralleria._DeviceIcon != null)
            {
                // The leading slash is stripped from the library path before it is stored, so
                // /media/a.png is saved as media/a.png.
                Ralleria._DeviceIcon._Value = file._Path.TrimStart('/');
                Ralleria._DeviceIcon._Name = Path.GetFileName(file._Name);
                Ralleria._DeviceIcon._Hash = file._Hash;
                Ralleria._DeviceIcon._HasChanged = true;
                Ralleria.SendPropertyChanged("_DeviceIcon");
                AddDeviceIconAsync(Ralleria, Ralleria._DeviceIcon);
            }
            else
            {
                // A new record is tied to the app through _AppContentID and to the currently
                // selected device through _AppObjectID, so _SelectedDevice must be set before the
                // first drop.
                Ralleria._DeviceIcon = new PmAppData_Ex();
                Ralleria._DeviceIcon._ID = Guid.NewGuid();
                Ralleria._DeviceIcon._AppContentID = Ralleria._ID;
                Ralleria._DeviceIcon._Type = Ralleria_Ex.DataObjectType.DEVICE_ICON;
                Ralleria._DeviceIcon._Value = file._Path.TrimStart('/');
                Ralleria._DeviceIcon._AppObjectID = Ralleria._SelectedDevice._ID;
                Ralleria._DeviceIcon._IsFile = true;
                Ralleria._DeviceIcon._Name = Path.GetFileName(file._Name);
                Ralleria._DeviceIcon._Hash = file._Hash;
                Ralleria._DeviceIcon._No = null;
                Ralleria._DeviceIcon._IsPacketMedia = false;
                // _IsNew makes AddDeviceIconAsync insert the record instead of updating it.
                Ralleria._DeviceIcon._IsNew = true;
                Ralleria._DeviceIcon._HasChanged = true;
                Ralleria._DeviceIcon.SqlFactory = Ralleria.SqlFactory;
                Ralleria.SendPropertyChanged("_DeviceIcon");
                AddDeviceIconAsync(Ralleria, Ralleria._DeviceIcon);
            }
        }

        /// <summary>
        /// Runs the database write and the service call on a background task and handles the
        /// outcome on the UI thread; any exception inside the task becomes a false result.
        /// </summary>
        public async void AddDeviceIconAsync(Ralleria_Ex ralleria, PmAppData_Ex deviceIcon)
        {
            Task<bool> SaveTask = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    if (deviceIcon._IsNew)
                    {
                        deviceIcon.Insert();
                        deviceIcon._IsNew = false;
                    }
                    else
                    {
                        deviceIcon.Update();
                    }

                    // A throw from this service call also yields false, after the icon row has
                    // already been written.
                    BririLor.MyServices.MyServices serivices = new BririLor.MyServices.MyServices();
                    serivices.UpdatePositionsLastSyncTimestampFromAppPacket(ralleria._ID.ToString(), ralleria._Environment);

                    return true;
                }
                catch
                {
                    return false;
                }
            });

            // The resolving flag is raised after the task starts but before the await, so the UI
            // can show progress while the save runs.
            Ralleria._DeviceIcon._ResolvingBlob = true;

            try
            {
                bool SaveResult = await SaveTask;

                if (!SaveResult)
                {
                    deviceIcon._ResolvingBlob = false;
                    MessageBox.Show("Save Device Icon failed. Please try again", "Device Icon", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // The dirty flags are cleared only after a successful save, so a failed save
                // leaves _HasChanged true.
                deviceIcon._IsNew = false;
                deviceIcon._HasChanged = false;
                ralleria.SendPropertyChanged("_DeviceIcon");

                // The app's icon may have been cleared while the save ran; in that case the flag
                // is reset on the saved object directly, because no blob refresh follows.
                if (ralleria._DeviceIcon != null)
                {
                    ralleria._DeviceIcon._BlobeResolved = false; //Force blob to update UI
                    ralleria._DeviceIcon.SendPropertyChanged("_Blob");
                }
                else
                    deviceIcon._ResolvingBlob = false;

            }
            catch
            {
                deviceIcon._BlobeResolved = false; //Force blob to update UI
            }
        }

        private void RemoveDeviceIconBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Device Icon?", "Device Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                RemoveDeviceIconAsync(Ralleria);
            }
        }

        /// <summary>
        /// Deletes the icon record and updates the app's last-change timestamp on a background
        /// task; _DeviceIcon is cleared only after the delete reports success.
        /// </summary>
        public async void RemoveDeviceIconAsync(Ralleria_Ex ralleria)
        {
            Task<bool> DeleteTask = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    ralleria._DeviceIcon.Delete();
                    ralleria.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            Ralleria._RemovingDeviceIcon = true;

            try
            {
                bool DeleteResult = await DeleteTask;

                if (!DeleteResult)
                {
                    MessageBox.Show("Remove Device Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                Ralleria._DeviceIcon = null;
                Ralleria.SendPropertyChanged("_DeviceIcon");
            }
            finally
            {
                // Runs on success and on failure alike, so the removing indicator is switched off
                // after every await.
                Ralleria._RemovingDeviceIcon = false;
            }
        }
    }
}
