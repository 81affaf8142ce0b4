/*
 * Manages a workspace's list of collectors: it loads them, adds new ones, and edits and deletes
 * them, taking the workspace from the control's DataContext. Each button or context-menu handler
 * checks the form fields, then calls an async void method that runs the matching Workspace call on
 * a thread-pool task. While that call is awaited, a busy flag is set on the workspace or the
 * collector, and a finally block resets it. Results come back on the UI thread, which updates the
 * local collection and store names and clears the form. Store links are kept as lowercase branch
 * id strings and resolved to branch names through Space._Branches.
 */
using MahApps.Metro.Controls;
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    public partial class CollectorsControl : UserControl
    {
        /// <summary>
        /// Yields null when the DataContext is not a Workspace; each handler reads the workspace
        /// through this property at the moment it runs.
        /// </summary>
        private Workspace Space { get { return DataContext as Workspace; } }

        public CollectorsControl()
        {
            InitializeComponent();
        }

        private void RefershCollectorsBtn_Click(object sender, RoutedEventArgs e)
        {
            // The call is not awaited, so the handler returns as soon as the async void method
            // reaches its first await.
            LoadCollectorsAsync(Space);
        }

        /// <summary>
        /// Runs space.LoadCollectors off the UI thread, then on the UI thread fills in each
        /// collector's store name and replaces the whole collection, sorted by name. A null result
        /// leaves the current collection unchanged.
        /// </summary>
        public async void LoadCollectorsAsync(BririLor.Workspace space)
        {
            var loadTask = System.Threading.Tasks.Task<List<BririLor.Collector_Ex>>.Factory.StartNew(() =>
            {
                return space.LoadCollectors();
            });
            // The flag is raised only after the task has started, and the finally block below
            // lowers it even if the load throws.
            Space._LoadingCollectors = true;
            try
            {
                var result = await loadTask;
                if(result!= null)
                {
                    foreach (var c in result)
                    {
                        if (!string.IsNullOrEmpty(c._StoreId))
                        {
                            // Branch ids are compared as lowercase strings, the same form this
                            // control writes when it saves a store id; a store id held in upper
                            // case would match no branch and leave _StoreName unset.
                            var store = Space._Branches.FirstOrDefault(i => i._ID.ToString().ToLower() == c._StoreId);
                            if (store != null)
                                c._StoreName = store._Name;
                        }
                    }
                    // A new ObservableCollection is assigned rather than the old one refilled;
                    // collectors named "B" and "A" end up in the order "A", "B".
                    Space._Collectors = new System.Collections.ObjectModel.ObservableCollection<BririLor.Collector_Ex>(result.OrderBy(i => i._Name));
                }                
            }
            finally
            {
                // _CollectorsResolved becomes true whether the load succeeded, returned null or
                // threw.
                Space._CollectorsResolved = true;
                Space._LoadingCollectors = false;
            }
        }

        private void SaveNewCollectorBtn_Click(object sender, RoutedEventArgs e)
        {
            // Serial, name and both time zone fields are required; an empty store combo box gives
            // a null store id.
            if(!string.IsNullOrEmpty(SerialTxt.Text) && !string.IsNullOrEmpty(NameTxt.Text) && !string.IsNullOrEmpty(TimeZoneTxt.Text) && !string.IsNullOrEmpty(TzoneTxt.Text))
            {
                string storeId = null; 
                if (StoreComboBox.SelectedIndex > -1)
                    storeId = (StoreComboBox.SelectedItem as BririLor.Branch_Ex)._ID.ToString().ToLower();

                SaveNewCollectorAsync(Space, NameTxt.Text, SerialTxt.Text, TimeZoneTxt.Text, TzoneTxt.Text, storeId);
            }
            else
            {
                MessageBox.Show("Please fill all the fields. Only store is optional.", "New collector", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// The Workspace call returns a status string. "sameSerial", "sameName" and "failed" each
        /// show a message and keep the form filled; any other value counts as success.
        /// </summary>
        public async void SaveNewCollectorAsync(BririLor.Workspace space, string name, string serial, string timezone, string tzone, string storeId)
        {
            var loadTask = System.Threading.Tasks.Task<string>.Factory.StartNew(()=>
            {
                return space.SaveNewCollector(name, serial, timezone, tzone, storeId);
            });
            Space._SavingNewCollector = true;
            try
            {
                var result = await loadTask;
                if (result == "sameSerial")
                    MessageBox.Show("Collector with same serial already exist.", "New collector", MessageBoxButton.OK, MessageBoxImage.Warning);
                else if (result == "sameName")
                    MessageBox.Show("Collector with same name already exist.", "New collector", MessageBoxButton.OK, MessageBoxImage.Warning);
                else if (result == "failed")
                    MessageBox.Show("Create collector has failed. Please try again.", "New collector", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    BririLor.Collector_Ex c = new BririLor.Collector_Ex();
                    // The local copy stores the serial with eight leading zeros, so an entered
                    // "1234" appears as "000000001234". The collector is built here rather than
                    // reloaded from the workspace.
                    c._Serial = "00000000" + serial;
                    c._Name = name;
                    c._Timezone = timezone;
                    c._Tzone = tzone;
                    c._CompanyId = Space._Company._ID.ToString().ToLower();
                    c._StoreId = storeId;
                    if (!string.IsNullOrEmpty(c._StoreId))
                    {
                        var store = Space._Branches.FirstOrDefault(i => i._ID.ToString().ToLower() == c._StoreId);
                        if (store != null)
                            c._StoreName = store._Name;
                    }
                    // AddSorted inserts into the existing collection, and the notification is
                    // raised by name so views bound to _SearchedCollectors refresh as well.
                    Space._Collectors.AddSorted(c);
                    Space.SendPropertyChanged("_SearchedCollectors");
                    // The form is cleared only after a successful save.
                    NameTxt.Text = null;
                    SerialTxt.Text = null;
                    TimeZoneTxt.Text = null;
                    TzoneTxt.Text = null;
                    StoreComboBox.SelectedIndex = -1;
                }
            }
            finally
            {
                Space._SavingNewCollector = false;
            }
        }

        /// <summary>
        /// Set by the Edit context-menu item and cleared on cancel or after a successful update;
        /// the update button passes it to UpdateCollectorsAsync.
        /// </summary>
        BririLor.Collector_Ex collectorToEdit = null;
        private void CollectorsCntxEdit_Click(object sender, RoutedEventArgs e)
        {
            // The MenuItem's DataContext is the collector of the row whose context menu was
            // opened.
            var collector = (sender as MenuItem).DataContext as BririLor.Collector_Ex;
            collectorToEdit = collector;
            EditCollectorGrid.Visibility = Visibility.Visible;
            EditNameTxt.Text = collector._Name;
            EditTimezoneTxt.Text = collector._Timezone;
            EditTzoneTxt.Text = collector._Tzone;
            // The earlier selection is cleared first, so a collector whose store id matches no
            // branch leaves the combo box empty.
            EditStoreComboBox.SelectedIndex = -1;
            if (!string.IsNullOrEmpty(collector._StoreId))
            {
                var store = Space._Branches.FirstOrDefault(i => i._ID.ToString().ToLower() == collector._StoreId);
                if (store != null)
                    EditStoreComboBox.SelectedItem = store;
            }
        }

        private void CancelEdit_Click(object sender, RoutedEventArgs e)
        {
            collectorToEdit = null;
            EditNameTxt.Text = null;
            EditTimezoneTxt.Text = null;
            EditTzoneTxt.Text = null;
            EditStoreComboBox.SelectedIndex = -1;
            EditCollectorGrid.Visibility = Visibility.Collapsed;
        }

        private void UpdateCollectorBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(EditNameTxt.Text) && !string.IsNullOrEmpty(EditTimezoneTxt.Text) && !string.IsNullOrEmpty(EditTzoneTxt.Text))
            {
                string storeId = null;
                if (EditStoreComboBox.SelectedIndex > -1)
                    storeId = (EditStoreComboBox.SelectedItem as BririLor.Branch_Ex)._ID.ToString().ToLower();

                UpdateCollectorsAsync(Space, collectorToEdit, EditNameTxt.Text, EditTimezoneTxt.Text, EditTzoneTxt.Text, storeId);
            }
            else
            {
                MessageBox.Show("Please fill all the fields. Only store is optional.", "Update collector", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// On "failed" or "sameName" the method returns before touching the collector and leaves
        /// the edit panel open with the entered values; otherwise it changes the collector object
        /// in place.
        /// </summary>
        public async void UpdateCollectorsAsync(BririLor.Workspace space, BririLor.Collector_Ex collector, string name, string timezone, string tzone, string storeId)
        {
            var loadTask = System.Threading.Tasks.Task<string>.Factory.StartNew(() =>
            {
                return space.UpdateCollector(collector, name, timezone, tzone, storeId);
            });
            Space._UpdatingCollector = true;
            try
            {
                var result = await loadTask;
                if(result == "failed")
                {
                    MessageBox.Show("Update collector has failed. Please try again.", "Update collector", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                else if (result == "sameName")
                {
                    MessageBox.Show("Collector with same name already exist.", "New collector", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                collector._Name = name;
                collector._Timezone = timezone;
                collector._Tzone = tzone;
                // A null store id, which comes from an empty combo box or the clear button,
                // removes both the store link and the store name.
                if (storeId == null)
                {
                    collector._StoreId = null;
                    collector._StoreName = null;
                }
                else
                {
                    collector._StoreId = storeId;
                    var store = Space._Branches.FirstOrDefault(i => i._ID.ToString().ToLower() == storeId);
                    if (store != null)
                        collector._StoreName = store._Name;
                }

                collectorToEdit = null;
                EditNameTxt.Text = null;
                EditTimezoneTxt.Text = null;
                EditTzoneTxt.Text = null;
                EditStoreComboBox.SelectedIndex = -1;
                EditCollectorGrid.Visibility = Visibility.Collapsed;
            }
            finally
            {
                Space._UpdatingCollector = false;
            }
        }

        private void CollectorsCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is sent to the workspace unless the user answers Yes.
            if(MessageBox.Show("Are you sure you wnat to delete collector?", "Delete collector", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                var collector = (sender as MenuItem).DataContext as BririLor.Collector_Ex;
                DeleteCollectorsAsync(Space, collector);
            }
        }

        public async void DeleteCollectorsAsync(BririLor.Workspace space, BririLor.Collector_Ex collector)
        {
            var loadTask = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                return space.DeleteCollector(collector);
            });
            // Deletion sets a flag on the collector itself rather than on the workspace, so the
            // busy state belongs to that one row.
            collector._Deleting = true;
            try
            {
                var result = await loadTask;
                if(!result)
                {
                    MessageBox.Show("Delete collector has failed. Please try again.", "Delete collector", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The collector is removed from the local collection only when the workspace
                    // returns true.
                    Space._Collectors.Remove(collector);
                    Space.SendPropertyChanged("_SearchedCollectors");
                }
            }
            finally
            {
                collector._Deleting = false;
            }
        }

        private void ClearEditStoreBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only the selection is cleared here; the store link changes when Update is pressed,
            // where the empty selection gives a null store id.
            EditStoreComboBox.SelectedIndex = -1;
        }
    }
}
