/*
 * A WPF user control that edits the StoreHours_Ex taken from its DataContext. The save and cancel
 * buttons run one of the model's SaveDetails, CancelDetailChanges, SaveWhere or CancelWhereChanges
 * methods on a thread-pool task. While that task runs, the control sets a matching busy flag on
 * the model, and it shows an error box when the call returns false. The checkbox handlers keep
 * each store's pending selection flag and the model's all-stores flag in step. They use the
 * unCheckOneStore field so that unchecking one store doesn't deselect every store. Choosing a
 * store group replaces the pending selection with that group's members.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BririLor;
using System.Windows.Threading;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for StoreHoursDataControl.xaml
    /// </summary>
    public partial class StoreHoursDataControl : UserControl
    {
        public static readonly DependencyProperty SpaceProperty =
                    DependencyProperty.Register("Space", typeof(Workspace), typeof(StoreHoursDataControl));

        /// <summary>
        /// Reads DataContext on every access and yields null when it is not a StoreHours_Ex; only
        /// StoresGroupCombo_SelectionChanged tests for null.
        /// </summary>
        private StoreHours_Ex storeHours { get {return  DataContext as StoreHours_Ex; } }
        /// <summary>
        /// Set when a single store is unchecked, so that a following Unchecked event on the
        /// select-all box clears this flag instead of deselecting every store.
        /// </summary>
        private Boolean unCheckOneStore = false;
        
        public StoreHoursDataControl()
        {
            InitializeComponent();
        }

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }


        private void SaveStoreHoursDetailsBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveStoreHoursDetailsAsync(storeHours);
        }

        /// <summary>
        /// SaveDetails runs off the UI thread while _SavingDetails stays true; the finally block
        /// resets it even if SaveDetails throws.
        /// </summary>
        public async void SaveStoreHoursDetailsAsync(StoreHours_Ex storeHours)
        {
            var t = Task<Boolean>.Factory.StartNew(() =>
            {
                return storeHours.SaveDetails();
            });
            storeHours._SavingDetails = true;
            try
            {
                // The await resumes on the WPF dispatcher context, so the message box and the flag
                // reset run on the UI thread.
                if (!await t)
                {
                    MessageBox.Show("Saving store hours has failed. Please try again.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                storeHours._SavingDetails = false;
            }
        }

        private void CancelDetailChangesBtn_Click(object sender, RoutedEventArgs e)
        {
            CancelDetailChangesAsync(storeHours);
        }

        /// <summary>
        /// Same pattern as SaveStoreHoursDetailsAsync, for CancelDetailChanges with the
        /// _CancelingDetailChanges flag.
        /// </summary>
        public async void CancelDetailChangesAsync(StoreHours_Ex storeHours)
        {
            var t = Task<Boolean>.Factory.StartNew(() =>
            {
                return storeHours.CancelDetailChanges();
            });
            storeHours._CancelingDetailChanges = true;
            try
            {
                if (!await t)
                {
                    MessageBox.Show("Cancel changes has failed. Please try again.", "Cancel changes", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                storeHours._CancelingDetailChanges = false;
            }
        }

        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (Branch_Ex b in storeHours._StoreHoursStores)
            {
                b._IsStoreHoursSelectedNew = true;
            }
            unCheckOneStore = false;
        }

        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Example: with stores A, B and C all checked, unchecking B sets unCheckOneStore and
            // clears _AllStoresChecked; if the select-all box then unchecks, this branch only
            // resets the flag, so A and C stay selected.
            if (!unCheckOneStore)
            {
                foreach (Branch_Ex s in storeHours._StoreHoursStores)
                {
                    s._IsStoreHoursSelectedNew = false;
                }
            }
            else
            {
                unCheckOneStore = false;
            }
        }

        private void StoreCheck_Checked(object sender, RoutedEventArgs e)
        {
            // Find returns null only when no store has a false pending flag, so an empty store
            // list also sets _AllStoresChecked.
            if (storeHours._StoreHoursStores.ToList().Find(i => !i._IsStoreHoursSelectedNew) == null)
            {
                storeHours._AllStoresChecked = true;
            }
            unCheckOneStore = false;
        }

        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneStore = true;
            storeHours._AllStoresChecked = false;
        }


        private void SaveStoreHoursWhereBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveStoreHoursWhereAsync(storeHours);
        }

        /// <summary>
        /// Same busy-flag pattern, using _SavingWhere; on success, the pending selection is also
        /// committed.
        /// </summary>
        public async void SaveStoreHoursWhereAsync(StoreHours_Ex storeHours)
        {
            var t = Task<Boolean>.Factory.StartNew(() =>
            {
                return storeHours.SaveWhere();
            });
            try
            {
                storeHours._SavingWhere = true;
                if (!await t)
                {
                    MessageBox.Show("Save where data has failed. Please try again.", "Save where", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // Copies the pending flag to the committed _IsStoreHoursSelected for every
                    // entry in _Branches; after a failed SaveWhere, the committed flags are left
                    // as they were.
                    foreach (Branch_Ex branch in storeHours._Branches)
                    {
                        branch._IsStoreHoursSelected = branch._IsStoreHoursSelectedNew;
                    }
                }
            }
            finally
            {
                storeHours._SavingWhere = false;
            }
        }

        private void CancelWhereChangesBtn_Click(object sender, RoutedEventArgs e)
        {
            CancelWhereChangesAsync(storeHours);
        }

        /// <summary>
        /// Same pattern for CancelWhereChanges with _CancelingWhereChanges; this method itself
        /// changes no selection flags.
        /// </summary>
        public async void CancelWhereChangesAsync(StoreHours_Ex storeHours)
        {
            var t = Task<Boolean>.Factory.StartNew(() =>
            {
                return storeHours.CancelWhereChanges();
            });
            try
            {
                storeHours._CancelingWhereChanges = true;
                if (!await t)
                {
                    MessageBox.Show("Cancel changes has failed. Please try again.", "Cancel changes", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                storeHours._CancelingWhereChanges = false;
            }
        }


        private void StoresGroupCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var storesGroup = StoresGroupCombo.SelectedItem as PmGroup_Ex;
            if (storesGroup != null && storesGroup._MyItems != null && storeHours != null)
            {
                // The search text is cleared before the group's selection is applied.
                storeHours._StoreHoursStortesSearchText = "";
                foreach (Branch_Ex store in storeHours._StoreHoursStores)
                {
                    // A store is selected exactly when the group holds an item whose _ItemID
                    // equals the store's _ID; for example, group items 2 and 5 against stores 1, 2
                    // and 5 select 2 and 5 and deselect 1.
                    if (storesGroup._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null)
                        store._IsStoreHoursSelectedNew = true;
                    else
                        store._IsStoreHoursSelectedNew = false;
                }
                // Continuing that example, store 1 is unselected, so _AllStoresChecked becomes
                // false; it becomes true only when every store belongs to the group.
                if (storeHours._StoreHoursStores.FirstOrDefault(i => i._IsStoreHoursSelectedNew == false) == null)
                {
                    storeHours._AllStoresChecked = true;
                }
                else
                {
                    storeHours._AllStoresChecked = false;
                }
            }
        }


    }
}
