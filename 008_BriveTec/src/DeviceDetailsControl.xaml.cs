/*
 * Code-behind for a WPF panel that edits one device (the Device_Ex in DataContext) together with
 * the Workspace bound through Space. It covers the device's detail rows, its barcodes, reverting
 * and saving. Each button handler checks input or asks for confirmation, then calls an async void
 * worker. The worker starts the device call on a thread-pool task, sets a busy flag on the device
 * or barcode, and awaits the task. After the await it shows any error, updates the bound
 * collections and clears the flag in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BririLor;
using System.Windows.Threading;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for DeviceDetailsControl.xaml
    /// </summary>
    public partial class DeviceDetailsControl : UserControl
    {
        public DeviceDetailsControl()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Null when DataContext is not a Device_Ex; every handler dereferences it without a check.
        /// </summary>
        Device_Ex Device { get { return this.DataContext as Device_Ex; } }

        /// <summary>
        /// Dependency property so the XAML host can bind the current Workspace, whose country,
        /// environment, content and campaign the save path reads.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(DeviceDetailsControl));
        public Workspace Space { get { return (Workspace)this.GetValue(SpaceProperty); } set { this.SetValue(SpaceProperty, value); } }
        
        private void AddDetailsBtn_Click(object sender, RoutedEventArgs e)
        {
            Device.AddDetails();
        }
        private void DeleteDetailsBtn_Click(object sender, RoutedEventArgs e)
        {
            // Copies SelectedItems into a separate list so the set to delete stays fixed while the
            // dialog is open and the background delete runs.
            List<DeviceDetail_Ex> itemsToDelete = new List<DeviceDetail_Ex>();
            foreach (DeviceDetail_Ex item in this.DetailsList.SelectedItems)
            {
                itemsToDelete.Add(item);
            }
            if (itemsToDelete.Count > 0)
            {
                MessageBoxResult result = MessageBox.Show("Delete selected details ?", "Delete details", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    this.DeleteDetailsAsync(this.Device, itemsToDelete);
                }
            }
        }
        /// <summary>
        /// The thread-pool task is created before the busy flag is set. The await resumes on the UI
        /// thread, so the message boxes and collection removals run there. A null result means the
        /// whole call failed. Otherwise index 0 holds the details that were deleted and index 1 the
        /// ones that failed, and the two can both be non-empty.
        /// </summary>
        public async void DeleteDetailsAsync(Device_Ex device, List<DeviceDetail_Ex> details)
        {
            Task<List<List<DeviceDetail_Ex>>> t = Task<List<List<DeviceDetail_Ex>>>.Factory.StartNew(() =>
            {
                return device.DeleteDetails(details);
            });
            this.Device._DeletingDetails = true;
            try
            {
                List<List<DeviceDetail_Ex>> result = await t;
                if (result == null)
                {
                    MessageBox.Show("Delete details has failed. Please try again.", "Delete details", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    List<DeviceDetail_Ex> deleted = result[0];
                    List<DeviceDetail_Ex> failed = result[1];
                    if (failed != null && failed.Count > 0)
                    {
                        MessageBox.Show("Failed to delete some of the selected details. Please try again.", "Delete details", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    if (deleted != null && deleted.Count > 0)
                    {
                        foreach (DeviceDetail_Ex detail in deleted)
                        {
                            // Each deleted detail is removed from both _MyDetails and _Details,
                            // and _Details change notification is raised once per removed item.
                            this.Device._MyDetails.Remove(detail);
                            this.Device._Details.Remove(detail);
                            this.Device.SendPropertyChanged("_Details");
                        }
                    }
                }
            }
            finally
            {
                this.Device._DeletingDetails = false;
            }
        }
        /// <summary>
        /// Indexes come from the list view's Items, so MoveAll assumes Items is in the same order
        /// as _Details. For example, selecting rows 2 and 4 passes [2, 4] with direction Up.
        /// </summary>
        private void MoveUpDetailsBtn_Click(object sender, RoutedEventArgs e)
        {
            List<DeviceDetail_Ex> itemsToMove = new List<DeviceDetail_Ex>();
            List<int> indexes = new List<int>();
            foreach (DeviceDetail_Ex item in this.DetailsList.SelectedItems)
            {
                indexes.Add(this.DetailsList.Items.IndexOf(item));
                itemsToMove.Add(item);
            }
            this.Device._Details.MoveAll(indexes, Extensions.MoveDirection.Up);
            // Marks every moved item as UI-selected again through _IsUiSelected after the reorder.
            foreach (DeviceDetail_Ex item in itemsToMove)
            {
                item._IsUiSelected = true;
            }

        }
        /// <summary>
        /// Mirror of the move-up handler with MoveDirection.Down; the same ordering assumption
        /// between Items and _Details applies.
        /// </summary>
        private void MoveDownDetailsBtn_Click(object sender, RoutedEventArgs e)
        {
            List<DeviceDetail_Ex> itemsToMove = new List<DeviceDetail_Ex>();
            List<int> indexes = new List<int>();
            foreach (DeviceDetail_Ex item in this.DetailsList.SelectedItems)
            {
                indexes.Add(this.DetailsList.Items.IndexOf(item));
                itemsToMove.Add(item);
            }
            this.Device._Details.MoveAll(indexes, Extensions.MoveDirection.Down);
            foreach (DeviceDetail_Ex item in itemsToMove)
            {
                item._IsUiSelected = true;
            }
        }
        private void RevertChangesBtn_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Revert changes will discard unsaved details.", "Revert changes", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            if (result == MessageBoxResult.OK)
            {
                this.RevertChangesAsync(this.Device);
            }
        }
        /// <summary>
        /// RevertChanges runs off the UI thread and returns false on failure. On success, change
        /// notifications are raised for the details, price, new name, description, code and OS so
        /// that bindings read the reverted values again.
        /// </summary>
        public async void RevertChangesAsync(Device_Ex device)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return device.RevertChanges();
            });
            this.Device._RevertingChanges = true;
            try
            {
                bool result = await t;
                if (!result)
                {
                    MessageBox.Show("Reverting changes has failed. Please try again.", "Revert details", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    this.Device.SendPropertyChanged("_Details");
                    this.Device.SendPropertyChanged("_Price");
                    this.Device.SendPropertyChanged("_NewName");
                    this.Device.SendPropertyChanged("_NewDescription");
                    this.Device.SendPropertyChanged("_NewCode");
                    this.Device.SendPropertyChanged("_MyOS");
                }
            }
            finally
            {
                this.Device._RevertingChanges = false;
            }
        }

        /// <summary>
        /// Rejects checking a detail whose description is null or only whitespace. For example, "
        /// " trims to "", so _Selected is set back to false and a message is shown.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            DeviceDetail_Ex detail = (sender as CheckBox).DataContext as DeviceDetail_Ex;
            if (detail != null)
            {
                if (detail._Description == null || detail._Description.Trim() == "")
                {
                    detail._Selected = false;
                    MessageBox.Show("You can't select a detail with empty description.", "Select detail", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }
        
        private void SaveDetailsBtn_Click(object sender, RoutedEventArgs e)
        {
            bool hasEmptyNameWithDesc = false;
            // Stops at the first detail with a blank name but a non-blank description. Only that
            // combination triggers the warning; rows blank in both fields pass silently.
            foreach (DeviceDetail_Ex detail in this.Device._Details)
            {
                if ((detail._Name == null || detail._Name.Trim() == "") && detail._Description != null && detail._Description.Trim() != "")
                {
                    hasEmptyNameWithDesc = true;
                    break;
                }
            }
            if (hasEmptyNameWithDesc)
            {
                MessageBoxResult result = MessageBox.Show("Details without name will not be saved.", "Save details", MessageBoxButton.OKCancel, MessageBoxImage.Information);
                if (result == MessageBoxResult.OK)
                {
                    // _MyOS._ID.Value is read here on the UI thread before the save starts, so
                    // _MyOS must be set when the button is pressed.
                    this.SaveDetailsAsync(this.Device, this.Space, this.Device._MyOS._ID.Value);
                }
            }
            else
            {
                this.SaveDetailsAsync(this.Device, this.Space, this.Device._MyOS._ID.Value);
            }
        }
        /// <summary>
        /// SaveBasicDetails returns a status string. "failed" and the duplicate markers "exist" and
        /// "sameCode" are handled one by one, and any other value counts as success. The country ID
        /// is passed as its string form together with the workspace environment.
        /// </summary>
        public async void SaveDetailsAsync(Device_Ex device, Workspace Space, Guid OsID)
        {
            Task<string> t = Task<string>.Factory.StartNew(() =>
            {
                return device.SaveBasicDetails(OsID, Space._SelectedCountry._ID.ToString(), Space._Environment);
            });
            this.Device._SavingDetails = true;
            try
            {
                string result = await t;
                // The busy flag is cleared as soon as the result arrives, before any dialog is
                // shown; the finally block clears it again on every path.
                this.Device._SavingDetails = false;

                if (result == "failed")
                {
                    MessageBox.Show("Saving has failed. Please try again.", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (result == "exist")
                {
                    MessageBox.Show("Device with name " + this.Device._NewName + " already exist. Please try again with another name.", "Save", MessageBoxButton.OK, MessageBoxImage.Warning);
                    // After a duplicate-name answer, the edited name is reset to the device's
                    // stored _Name. The duplicate-code branch does the same with _Code.
                    this.Device._NewName = device._Name;
                }
                else if (result == "sameCode")
                {
                    MessageBox.Show("Device with code " + this.Device._NewCode + " already exist. Please try again with another code.", "Save", MessageBoxButton.OK, MessageBoxImage.Warning);
                    this.Device._NewCode = device._Code;
                }
                else
                {
                    // The selected content and selected campaign each keep their own Device_Ex
                    // lists. Entries with the same _ID get the saved _Name copied in so those
                    // views show the new name.
                    if (Space._SelectedContent != null && Space._SelectedContent._Devices != null && Space._SelectedContent._Devices.Count > 0)
                    {
                        Device_Ex dev = Space._SelectedContent._Devices.FirstOrDefault(i => i._ID == device._ID);
                        if (dev != null)
                        {
                            dev._Name = device._Name;
                        }
                    }
                    if (Space._SelectedCampaign != null && Space._SelectedCampaign._Devices != null && Space._SelectedCampaign._Devices.Count > 0)
                    {
                        Device_Ex dev = Space._SelectedCampaign._Devices.FirstOrDefault(i => i._ID == device._ID);
                        if (dev != null)
                        {
                            dev._Name = device._Name;
                        }
                    }
                }
            }
            finally
            {
                this.Device._SavingDetails = false;
            }
        }

        private void SaveNewBarcodeBtn_Click(object sender, RoutedEventArgs e)
        {
            // The emptiness check runs on the untrimmed text, and the value is trimmed only when
            // it is passed on.
            if (!String.IsNullOrEmpty(Device._NewBarcode))
                SaveNewBarcodeAsync(Device, Device._NewBarcode.Trim());
            else
                MessageBox.Show("Please fill new barcode field.", "New Barcode", MessageBoxButton.OK, MessageBoxImage.Information);
        }
        /// <summary>
        /// The task result has three meanings. Null means an exception occurred. A new
        /// DeviceBarcode_Ex with nothing set marks an existing duplicate, which the UI side
        /// recognises by a null _Barcode. A populated barcode means it was inserted.
        /// </summary>
        public async void SaveNewBarcodeAsync(Device_Ex device, string barcode)
        {
            Task<DeviceBarcode_Ex> t = Task<DeviceBarcode_Ex>.Factory.StartNew(() =>
            {
                try
                {
                    List<DeviceBarcode_Ex> codes = DeviceBarcode_Ex.GetByDevice(device.SqlFactory, device._ID.Value);
                    if (codes != null && codes.Count > 0)
                    {
                        // Compares with string ==, which is an ordinal, case-sensitive match
                        // against the device's stored barcodes.
                        DeviceBarcode_Ex existBarcode = codes.FirstOrDefault(i => i._Barcode == barcode);
                        if (existBarcode != null)
                            return new DeviceBarcode_Ex();
                    }

                    DeviceBarcode_Ex newBarcode = new DeviceBarcode_Ex();
                    newBarcode._DeviceID = device._ID;
                    newBarcode._Barcode = barcode;
                    newBarcode.SqlFactory = device.SqlFactory;
                    newBarcode.Insert();

                    // After a successful insert, the device's last-change timestamp is set to
                    // TimeHelper.TimeInMillis in the same background call.
                    Device_Ex.UpdateLastChangeTimestamp(device.SqlFactory, TimeHelper.TimeInMillis, device._ID.Value);
                    return newBarcode;
                }
                catch
                {
                    return null;
                }
            });
            this.Device._SavingBarcode = true;
            try
            {
                DeviceBarcode_Ex result = await t;
                if (result == null)
                    MessageBox.Show("Saving new barcode has failed. Please try again.", "New Barcode", MessageBoxButton.OK, MessageBoxImage.Error);
                else if (result != null && result._Barcode == null)
                    MessageBox.Show("Same barcode already exist for this device.", "New Barcode", MessageBoxButton.OK, MessageBoxImage.Warning);
                else
                {
                    // Only a genuinely inserted barcode is added to the bound list, and the input
                    // field is cleared for the next entry.
                    this.Device._Barcodes.Add(result);
                    this.Device._NewBarcode = null;
                }
            }
            finally
            {
                this.Device._SavingBarcode = false;
            }
        }

        private void DeleteBarcodeBtn_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult deleteConfirmation = MessageBox.Show("Are you sure you want to delete barcode?", "Delete Barcode", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (deleteConfirmation == MessageBoxResult.Yes)
            {
                // The barcode comes from the clicked button's DataContext, which is the row it
                // sits in.
                DeviceBarcode_Ex barcode = (sender as Button).DataContext as DeviceBarcode_Ex;
                this.DeleteBarcodeAsync(this.Device, barcode);
            }
        }
        /// <summary>
        /// The busy flag lives on the barcode itself, so only that row shows as deleting. The
        /// delete and the device timestamp update run together on a thread-pool task, and any
        /// exception there is turned into false. The barcode is removed from Device._Barcodes only
        /// after the task succeeds.
        /// </summary>
        public async void DeleteBarcodeAsync(Device_Ex device, DeviceBarcode_Ex barcode)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    barcode.Delete();
                    Device_Ex.UpdateLastChangeTimestamp(device.SqlFactory, TimeHelper.TimeInMillis, device._ID.Value);
                    return true;
                }
                catch
                {
                    return false;
                }
            });
            barcode._DeletingBarcode = true;
            try
            {
                bool result = await t;
                if (!result)
                    MessageBox.Show("Delete barcode has failed. Please try again.", "Delete Barcode", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    this.Device._Barcodes.Remove(barcode);
            }
            finally
            {
                barcode._DeletingBarcode = false;
            }
        }
    }
}
