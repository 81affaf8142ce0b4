/*
 * Loads, searches, creates, edits, deletes and exports subscription-state entries for the
 * workspace's company. Database and file work runs on a background task, and the shared Workspace
 * is then updated on the UI thread. The Workspace held in the DataContext keeps the loaded list,
 * the new-entry form values, the entry chosen for editing and the busy flags. A load fills each
 * entry's store and device codes and names from the workspace's branch and device lists, then
 * publishes the list with the latest finish first. Saves and edits first reject a period that
 * overlaps another entry for the same store and device.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MahApps.Metro.Controls;
using BririLor;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for SubStateControl.xaml
    /// </summary>
    public partial class SubStateControl : UserControl
    {
        /// <summary>
        /// Workspace taken from the DataContext; it is null when the DataContext is not a
        /// Workspace. It is read on every use, so handlers act on the control's current context.
        /// </summary>
        private Workspace Space
        {
            get{
                return this.DataContext as Workspace;
            }
        }

        public SubStateControl()
        {
            InitializeComponent();
        }

        private void LoadBtn_Click(object sender, RoutedEventArgs e)
        {
            // The combo's selected index picks the query: 0 loads every entry, 1 only active ones
            // and any other index the expired ones.
            LoadAsync(Space, filterCombo.SelectedIndex);
        }

        /// <summary>
        /// Runs the query on a background task. Back on the UI thread it joins each result to its
        /// branch and device, then replaces _SubStates with a new collection so bindings see one
        /// change. _LoadingSubStates is true while the task is awaited and is cleared in finally,
        /// whatever the outcome.
        /// </summary>
        public async void LoadAsync(Workspace space, int filter)
        {
            var task = Task.Factory.StartNew(() =>
            {
                try
                {
                    // One timestamp is taken so the active and expired queries use the same
                    // cut-off.
                    var now = DateTime.Now;

                    if (filter == 0)
                        return SubscriptionState_Ex.FindByCompany(space._SqlFactory, space._Company._ID.Value);
                    else if (filter == 1)
                        return SubscriptionState_Ex.FindByCompanyActive(space._SqlFactory, space._Company._ID.Value, now);
                    else
                        return SubscriptionState_Ex.FindByCompanyExpired(space._SqlFactory, space._Company._ID.Value, now);
                }
                catch
                {
                    // Any query error yields an empty list, so the view is cleared instead of
                    // showing an error.
                    return new List<SubscriptionState_Ex>();
                }
            });

            Space._LoadingSubStates = true;

            try
            {
                var result = await task;

                foreach (var s in result)
                {
                    // Results carry only IDs; the codes and names shown come from the workspace's
                    // already loaded branches and devices. An entry whose branch or device is not
                    // found keeps its existing code and name values.
                    var store = Space._Branches.FirstOrDefault(i => i._ID == s._BranchID);

                    var device = Space._Devices.FirstOrDefault(i => i._ID == s._DeviceID);

                    if (store != null)
                    {
                        s._StoreCode = store._Code;

                        s._StoreName = store._Name;
                    }

                    if (device != null)
                    {
                        s._DeviceCode = device._Code;

                        s._DeviceName = device._Name;
                    }
                }

                // Sorted by _Finish descending, so the entry that ends latest comes first.
                Space._SubStates = new ObservableCollection<SubscriptionState_Ex>(result.OrderByDescending(i => i._Finish));
            }
            finally
            {
                Space._LoadingSubStates = false;
            }
        }

        private void saveNewSubStateBtn_Click(object sender, RoutedEventArgs e)
        {
            // Every field of the new-entry form must be set, and the price must contain more than
            // white space; a price made only of spaces counts as empty.
            if (Space._SubStateSelectedSubForNew != null && Space._SubStateSelectedStoreForNew != null && Space._SubStateSelectedDeviceForNew != null && Space._SubStateFromForNew != null && Space._SubStateToForNew != null && Space._SubStatePriceForNew != null && !string.IsNullOrEmpty(Space._SubStatePriceForNew.Trim()))
            {
                // The comparison uses the picked values as they are, before the times are widened
                // below, so a start and finish with the same date and the same time part are
                // rejected.
                if (Space._SubStateFromForNew < Space._SubStateToForNew)
                {
                    var d1 = Space._SubStateFromForNew.Value;

                    // Start moves to the beginning of its day and finish to 23:59:59 of its day,
                    // so a period covers whole days; a finish picked at 08:15 becomes 23:59:59 of
                    // that date.
                    var fromDate = new DateTime(d1.Year, d1.Month, d1.Day, 0, 0, 0);

                    var d2 = Space._SubStateToForNew.Value;

                    var toDate = new DateTime(d2.Year, d2.Month, d2.Day, 23, 59, 59);

                    SaveNewSubStateAsync(Space, Space._SubStateSelectedSubForNew, Space._SubStateSelectedStoreForNew, Space._SubStateSelectedDeviceForNew, fromDate, toDate, Space._SubStatePriceForNew.Trim());
                }
                else
                    MessageBox.Show("Start date must be smaller than finish date", "Save", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show("You must fill all the fields to create new entry", "Save", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Inserts a new entry on a background task and reports one of three outcomes through the
        /// result. Null means an error. An instance whose _ID this method does not set means
        /// another entry for the same branch and device falls in the period. Otherwise the result
        /// is the inserted entry with its store and device names filled in.
        /// </summary>
        public async void SaveNewSubStateAsync(Workspace space, Subscription_Ex sub, Branch_Ex store, Device_Ex device, DateTime fromDate, DateTime toDate, string price)
        {
            var task = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Any entry found for this branch and device in the period blocks the insert.
                    var states = SubscriptionState_Ex.FindByBranchDeviceInPeriod(space._SqlFactory, store._ID.Value, device._ID.Value, fromDate, toDate);

                    if (states != null && states.Count > 0)
                        return new SubscriptionState_Ex();

                    var subState = new SubscriptionState_Ex();

                    subState._ID = Guid.NewGuid();

                    subState._CompanyID = space._Company._ID;

                    subState._SubscriptionID = sub._ID;

                    subState._BranchID = store._ID;

                    subState._DeviceID = device._ID;

                    subState._Start = fromDate;

                    subState._Finish = toDate;

                    subState._Price = price;

                    // The factory is assigned before Insert so the new object can reach the
                    // database.
                    subState.SqlFactory = space._SqlFactory;

                    subState.Insert();

                    // Display fields are set after the insert from the objects passed in, so the
                    // new row shows codes and names without a reload.
                    subState._StoreCode = store._Code;

                    subState._StoreName = store._Name;

                    subState._DeviceCode = device._Code;

                    subState._DeviceName = device._Name;

                    return subState;

                }
                catch
                {
                    return null;
                }
            });

            // _SavingNewSubState stays true until the task finishes and is reset in finally.
            Space._SavingNewSubState = true;

            try
            {
                var result = await task;

                if (result != null)
                {
                    // A result without an ID is the overlap marker returned by the task.
                    if (result._ID.HasValue)
                    {
                        if (Space._SubStates == null)
                            Space._SubStates = new ObservableCollection<SubscriptionState_Ex>();

                        var nowDt = DateTime.Now;

                        // The new entry is added only if it fits the current filter: index 1 keeps
                        // finishes at or after now, and index 2 keeps finishes before now. A
                        // finish of 23:59:59 today counts as active for the rest of the day.
                        if ((filterCombo.SelectedIndex == 0) || (filterCombo.SelectedIndex == 1 && result._Finish >= nowDt) || (filterCombo.SelectedIndex == 2 && result._Finish < nowDt))
                        {
                            var l = Space._SubStates.ToList();

                            l.Add(result);

                            // The list is rebuilt and re-sorted rather than inserted into, so the
                            // new entry lands at its finish-date position.
                            Space._SubStates = new ObservableCollection<SubscriptionState_Ex>(l.OrderByDescending(i => i._Finish));
                        }

                        // The form is cleared only on success, so after an overlap or an error the
                        // user can correct the input and save again.
                        Space._SubStateSelectedSubForNew = null;

                        Space._SubStateSelectedStoreForNew = null;

                        Space._SubStateSelectedDeviceForNew = null;

                        Space._SubStateFromForNew = null;

                        Space._SubStateToForNew = null;

                        Space._SubStatePriceForNew = null;
                    }
                    else
                        MessageBox.Show("Entry with same store, device and period already exists", "Save", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                    MessageBox.Show("Save failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Space._SavingNewSubState = false;
            }
        }

        private void searchTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            var resource = this.FindResource("SubStatesVS");

            if (resource != null)
            {
                var viewSource = resource as CollectionViewSource;

                if (viewSource != null)
                {
                    var view = viewSource.View;

                    if (view != null)
                    {
                        // Delegates compare equal when they wrap the same method on the same
                        // instance, so the filter is assigned once and later keystrokes only
                        // refresh the view.
                        if (view.Filter != new Predicate<object>(SubStatesFilter))
                            view.Filter = new Predicate<object>(SubStatesFilter);

                        view.Refresh();
                    }
                }
            }
        }

        private bool SubStatesFilter(object item)
        {
            // An empty search box shows every entry.
            if (string.IsNullOrEmpty(searchTxt.Text))
                return true;

            var state = item as SubscriptionState_Ex;

            var searchText = searchTxt.Text;

            // An entry matches when the text occurs, ignoring case, in its subscription ID or in
            // its store or device code or name; for example "ab" matches a store code of "XAB1".
            // Empty fields are skipped.
            if ((state._SubscriptionID.HasValue && state._SubscriptionID.ToString().IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) || (!string.IsNullOrEmpty(state._StoreCode) && state._StoreCode.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) || (!string.IsNullOrEmpty(state._StoreName) && state._StoreName.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) || (!string.IsNullOrEmpty(state._DeviceCode) && state._DeviceCode.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0) || (!string.IsNullOrEmpty(state._DeviceName) && state._DeviceName.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0))
                return true;
            
            return false;
        }

        private void ListStoreTextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double click opens the details popup.
            if (e.ClickCount == 2)
            {
                var tb = sender as TextBlock;

                dynamic dt = tb.DataContext;

                var state = dt as SubscriptionState_Ex;

                // The branch is looked up by ID in the workspace list; nothing opens if it is not
                // found.
                var store = Space._Branches.FirstOrDefault(i => i._ID == state._BranchID);

                if (store != null)
                    Space.showStoreDetailsPopup(store);
            }
        }

        private void ListDeviceTextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                var tb = sender as TextBlock;

                dynamic dt = tb.DataContext;

                var state = dt as SubscriptionState_Ex;

                var store = Space._Branches.FirstOrDefault(i => i._ID == state._BranchID);

                var device = Space._Devices.FirstOrDefault(i => i._ID == state._DeviceID);
                
                // The device popup needs both the device and its branch, so it opens only when
                // both lookups succeed.
                if (device != null && store != null)
                    Space.showDeviceDetailsPopup(device, store);
            }
        }

        private void ContextMenuEdit_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's DataContext is the entry of the row that was right-clicked.
            dynamic dt = (e.Source as MenuItem).DataContext;

            var sub = dt as SubscriptionState_Ex;

            // Values are copied into the edit controls, so the entry itself is not touched until
            // the update succeeds.
            EditSubStartDate.SelectedDate = sub._Start;

            EditSubFinishDate.SelectedDate = sub._Finish;

            EditSubPrice.Text = sub._Price;

            // This selection is what SaveSelectedSubStateBtn_Click later passes to
            // UpdateSubStateAsync.
            Space._SelectedSubStateToEdit = sub;
        }

        private void CancelSelectedSubStateBtn_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the controls and the selection abandons the edit; the entry itself was
            // never changed.
            EditSubStartDate.SelectedDate = null;

            EditSubFinishDate.SelectedDate = null;
            
            EditSubPrice.Text = null;

            Space._SelectedSubStateToEdit = null;
        }

        private void SaveSelectedSubStateBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!EditSubStartDate.SelectedDate.HasValue || !EditSubFinishDate.SelectedDate.HasValue)
            {
                MessageBox.Show("You must fill all the fields to update", "Save", MessageBoxButton.OK, MessageBoxImage.Information);

                return;
            }

            // Dates are widened to whole days before the comparison, so a start and finish on the
            // same day pass, since 00:00:00 is before 23:59:59.
            var fromDate = new DateTime(EditSubStartDate.SelectedDate.Value.Year, EditSubStartDate.SelectedDate.Value.Month, EditSubStartDate.SelectedDate.Value.Day, 0, 0, 0);

            var toDate = new DateTime(EditSubFinishDate.SelectedDate.Value.Year, EditSubFinishDate.SelectedDate.Value.Month, EditSubFinishDate.SelectedDate.Value.Day, 23, 59, 59);

            if (!string.IsNullOrEmpty(EditSubPrice.Text.Trim()))
            {
                if (fromDate < toDate)
                    UpdateSubStateAsync(Space, Space._SelectedSubStateToEdit, fromDate, toDate, EditSubPrice.Text.Trim());
                else
                    MessageBox.Show("Start date must be smaller than finish date", "Save", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show("You must fill all the fields to update", "Save", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Re-reads the entry from the database and rejects the change if another entry for the
        /// same branch and device falls in the new period; otherwise it saves it. The return values
        /// follow the same three outcomes as SaveNewSubStateAsync.
        /// </summary>
        public async void UpdateSubStateAsync(Workspace space, SubscriptionState_Ex sub, DateTime fromDate, DateTime toDate, string price)
        {
            var task = Task.Factory.StartNew(() =>
            {
                try
                {
                    var oSub = SubscriptionState_Ex.Find(space._SqlFactory, sub._ID.Value);

                    if (oSub != null)
                    {
                        var states = SubscriptionState_Ex.FindByBranchDeviceInPeriod(space._SqlFactory, oSub._BranchID.Value, oSub._DeviceID.Value, fromDate, toDate);

                        // The entry itself is in the result when its periods overlap, so it is
                        // excluded by ID; only another entry counts as a clash.
                        if (states != null && states.FirstOrDefault(i => i._ID != oSub._ID) != null)
                            return new SubscriptionState_Ex();

                        oSub._Start = fromDate;

                        oSub._Finish = toDate;

                        oSub._Price = price;

                        oSub.Update();

                        return oSub;
                    }

                    return null;

                }
                catch
                {
                    return null;
                }
            });

            // While the task runs, the save button is hidden and the progress ring is shown;
            // finally restores both.
            SaveSelectedSubStateBtn.Visibility = Visibility.Collapsed;

            SaveEditSubProg.IsActive = true;

            try
            {
                var result = await task;

                if (result != null)
                {
                    if (result._ID.HasValue)
                    {
                        // The matching entry in the shown list is updated in place. The list is
                        // not re-sorted, so a changed finish date keeps its old position until the
                        // next load.
                        var sx = Space._SubStates == null ? null : Space._SubStates.FirstOrDefault(i => i._ID == result._ID);

                        if (sx != null)
                        {
                            sx._Start = fromDate;

                            sx._Finish = toDate;

                            sx._Price = price;
                        }

                        EditSubStartDate.SelectedDate = null;

                        EditSubFinishDate.SelectedDate = null;

                        EditSubPrice.Text = null;

                        Space._SelectedSubStateToEdit = null;
                    }
                    else
                        MessageBox.Show("Entry with same store, device and period already exists", "Save", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                    MessageBox.Show("Save failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                SaveEditSubProg.IsActive = false;

                SaveSelectedSubStateBtn.Visibility = Visibility.Visible;
            }
        }

        private void ContextMenuDelete_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is deleted unless the user answers Yes.
            if (MessageBox.Show("Are you sure you want to delete entry?", "Delete", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                dynamic dt = (e.Source as MenuItem).DataContext;

                var sub = dt as SubscriptionState_Ex;

                if (sub != null)
                    DeleteSubStateAsync(Space, sub);
            }
        }

        public async void DeleteSubStateAsync(Workspace space, SubscriptionState_Ex sub)
        {
            var task = Task.Factory.StartNew(() =>
            {
                try
                {
                    System.Threading.Thread.Sleep(10000);

                    sub.Delete();

                    return true;

                }
                catch
                {
                    return false;
                }
            });

            // _Deleting is set on the entry itself, so the busy state belongs to that row; it is
            // cleared in finally.
            sub._Deleting = true;

            try
            {
                var result = await task;

                // On success the same object is removed from the shown list; on failure it stays
                // and an error is shown.
                if (!result)
                    MessageBox.Show("Delete failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    Space._SubStates.Remove(sub);
            }
            finally
            {
                sub._Deleting = false;
            }
        }

        private void List_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            // Marking the event handled stops the Edit/Delete menu from opening when
            // _SolvatiaOnlyDashboard is set.
            if (Space._SolvatiaOnlyDashboard)
                e.Handled = true;
        }

        private void ExportStoreHours_Click(object sender, RoutedEventArgs e)
        {
            // The dialog suggests the name StoreHours and offers only .xlsx files; nothing is
            // exported if it is cancelled.
            var sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Filter = "Excel Files (*.xlsx)|*.xlsx";
            sfd.RestoreDirectory = true;
            sfd.FileName = "StoreHours";

            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ExportAsync(Space, sfd.FileName);
            }
        }

        /// <summary>
        /// Runs the workspace's exportStoreHours on a background task with _ExportingStoreHours set
        /// meanwhile; a false result shows an error.
        /// </summary>
        public async void ExportAsync(Workspace space, string filePath)
        {
            var task = Task.Factory.StartNew(() =>
            {
                return space.exportStoreHours(filePath);
            });

            Space._ExportingStoreHours = true;

            try
            {
                var result = await task;

                if (!result)
                    MessageBox.Show("Export failed. Please try again", "Export", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    // After a successful export the file is opened with the program the system
                    // associates with it, but only if it exists at the chosen path.
                    var fi = new FileInfo(filePath);

                    if(fi.Exists)
                        System.Diagnostics.Process.Start(filePath);
                }
            }
            finally
            {
                Space._ExportingStoreHours = false;
            }
        }
    }
}
