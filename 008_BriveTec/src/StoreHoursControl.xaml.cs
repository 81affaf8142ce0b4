/*
 * Lets the user save, reload and delete the store hours of the bound Workspace, and shows a popup
 * while the mouse is over an image. Each operation runs its database call on a thread-pool task,
 * sets a busy flag, and awaits the task on the UI thread. It then updates the Workspace's
 * store-hours collection and raises property-change notifications by name, so bindings refresh.
 * The click handlers do not await these async void methods.
 */
namespace BriveTec
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    using System.Threading.Tasks;
    using PersistentLib;
    using BririLor;

    public partial class StoreHoursControl : UserControl
    {
        private Workspace Space { get { return DataContext as Workspace; } }
        public StoreHoursControl()
        {
            InitializeComponent();
        }
        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            storehoursPopup.IsOpen = true;
        }
        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            storehoursPopup.IsOpen = false;
        }
        private void SaveStoreHoursBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveStoreHoursAsync(Space);
        }
        /// <summary>
        /// A null result from SaveStoreHours counts as a failure, and a result with a null _ID
        /// means a store-hours entry with that name already exists. Otherwise the saved entry is
        /// added and the list is re-sorted by name.
        /// </summary>
        public async void SaveStoreHoursAsync(Workspace Space)
        {
            Task<StoreHours_Ex> t = Task<StoreHours_Ex>.Factory.StartNew(() =>
            {
                return Space.SaveStoreHours();
            });
            Space._SavingStoreHours = true;
            try
            {
                StoreHours_Ex result = await t;
                if (result == null)
                {
                    Space._SavingStoreHours = false;
                    MessageBox.Show("Saving store hours has failed. Please try again.", "Save store hours", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    if ((result._ID == null))
                    {
                        MessageBox.Show("Store hours with same name already exist.", "Warning", MessageBoxButton.OK);
                    }
                    else
                    {
                        Space._StoreHours.Add(result);
                        // This replaces the collection with a new sorted instance, which is why
                        // the notifications below are needed for bindings to pick it up; for
                        // example, adding "B" to [A, C] yields [A, B, C].
                        Space._StoreHours = new ObservableCollection<StoreHours_Ex>(Space._StoreHours.OrderBy(i => i._Name));
                        Space.SendPropertyChanged("_StoreHours");
                        Space.SendPropertyChanged("_StoreHoursSearched");
                        Space._SelectedStoreHours = result;
                        Space.SendPropertyChanged("_SelectedStoreHours");
                        Space._NewStoreHoursName = "";
                    }
                    return;
                }
            }
            finally
            {
                // Clears the busy flag whether the save succeeded, failed or threw.
                Space._SavingStoreHours = false;
            }
        }

        private void ClearMapSelection_Click(object sender, RoutedEventArgs e)
        {
            ClearMapSelectionAsync(Space);
        }
        /// <summary>
        /// Drops the map-store selection and reloads all store hours of the company, replacing the
        /// list with one sorted by name. A null result leaves the list and selection unchanged.
        /// </summary>
        public async void ClearMapSelectionAsync(Workspace Space)
        {
            Task<List<StoreHours_Ex>> t = Task<List<StoreHours_Ex>>.Factory.StartNew(() => { 
                // A company without an ID makes .Value throw inside the task, and the exception is
                // rethrown at the await below.
                return StoreHours_Ex.FindByCompany(Space._SqlFactory, Space._Company._ID.Value); 
            });
            Space._ClearingStoreHoursMapSelection = true;
            try
            {
                List<StoreHours_Ex> result = await t;
                if (result == null)
                {
                    MessageBox.Show("Clear selection has failed. Please try again.", "Clear selection", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    Space._SelectedStoreHoursMapStore = null;
                    Space._StoreHours = new ObservableCollection<StoreHours_Ex>(result.OrderBy(i => i._Name));
                    Space.SendPropertyChanged("_StoreHours");
                    Space.SendPropertyChanged("_StoreHoursSearched");
                    Space._SelectedStoreHours = null;
                    Space.SendPropertyChanged("_SelectedStoreHours");
                }
                return;
            }
            finally
            {
                Space._ClearingStoreHoursMapSelection = false;
            }
        }


        //============================Store hours Context menu handlers===================================
        //                                  StoreHours store management 
        //==============================================================================================
        private void StoreHoursCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to delete selected store hours?", "Delete store hours", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                DeleteStoreHoursAsync(Space);
        }
        /// <summary>
        /// Deletes the selected store hours and, on success, removes that entry from the list. The
        /// entry's _Deleting flag marks it as busy while the delete runs.
        /// </summary>
        public async void DeleteStoreHoursAsync(Workspace Space)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return Space.DeleteStoreHours();
            });
            // A store-hours entry must be selected before this is called; with no selection this
            // line throws.
            Space._SelectedStoreHours._Deleting = true;
            try
            {
                bool result = await t;
                if (!result)
                {
                    Space._SelectedStoreHours._Deleting = false;
                    MessageBox.Show("Delete store hours has failed. Please try again.", "Delete store hours", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The entry is removed from the existing collection rather than replaced, so
                    // only _StoreHoursSearched is notified; the ObservableCollection reports the
                    // removal itself.
                    Space._StoreHours.Remove(Space._SelectedStoreHours);
                    Space.SendPropertyChanged("_StoreHoursSearched");
                    Space._SelectedStoreHours = null;
                }
                return;
            }
            finally
            {
            }
        }
    }
}
