/*
 * Code-behind for a list of pick-ups bound to the PickUpSpace in the DataContext: it creates named
 * pick-ups, deletes them after a usage check, refreshes one pick-up, and filters the list as the
 * search text changes. Database work runs on a thread-pool task started with
 * Task.Factory.StartNew. The awaiting method continues on the UI thread, holds a busy flag
 * (_SavingNewPickUp or _Deleting) during the wait, and then updates _PickUpsList and the
 * selection. After a create or delete, the packet list of the selected content and of the selected
 * campaign is reloaded when that item's selected app has the PickUp UI ID, so those views show the
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using PickUpLib;
using BririLor;
using PmCommonUtilsWpf;

namespace PickUp
{
    /// <summary>
    /// Interaction logic for PickUpControl.xaml
    /// </summary>
    public partial class PickUpControl : UserControl
    {
        /// <summary>
        /// Returns null when the DataContext is not a PickUpSpace, and every handler below
        /// dereferences it, so the control must be bound to one before use.
        /// </summary>
        private PickUpSpace Space
        {
            get { return this.DataContext as PickUpSpace; }
        }

        public PickUpControl()
        {
            InitializeComponent();
        }

        private void SaveNewPickUpBtn_Click(object sender, RoutedEventArgs e)
        {
            // The trimmed test rejects names made only of spaces, such as "   ". The name is
            // trimmed again before saving, so "  Depot " is stored as "Depot".
            if (!string.IsNullOrEmpty(Space._NewPickUpName) && !string.IsNullOrEmpty(Space._NewPickUpName.Trim()))
            {
                SaveNewPickUpAsync(Space, Space._NewPickUpName.Trim());
            }
            else
            {
                System.Windows.MessageBox.Show("Please fill Name first", "Save", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Runs the duplicate check and the insert off the UI thread and encodes three outcomes in
        /// the task result. Null means an exception was thrown. A PickUp_Ex whose _ID is null or
        /// Guid.Empty means FindByCompanyName found the name for this company. A PickUp_Ex with an
        /// _ID means a new record was inserted.
        /// </summary>
        public async void SaveNewPickUpAsync(PickUpSpace space, string name)
        {
            Task<PickUp_Ex> t = Task<PickUp_Ex>.Factory.StartNew(() =>
            {
                try
                {
                    // The name is looked up only under the current company's ID, so the same name
                    // under another company is not treated as a duplicate.
                    if (PickUp_Ex.FindByCompanyName(space.PmSpace._SqlFactory, space.PmSpace._Company._ID.Value, name) != null)
                    {
                        // This object is returned without an _ID, which tells the UI side that the
                        // name is already taken.
                        return new PickUp_Ex();
                    }

                    PickUp_Ex gr = new PickUp_Ex();
                    // Every new pick-up gets fresh GUIDs for _ID and _SecID and starts with
                    // _SplitWindow set to true. The space's SQL factory is attached before Insert
                    // is called.
                    gr._ID = Guid.NewGuid();
                    gr._SecID = Guid.NewGuid();
                    gr._CompanyID = space.PmSpace._Company._ID;
                    gr._Name = name;
                    gr._AppID = space.MyPmApp._ID;
                    gr._SplitWindow = true;
                    gr.SqlFactory = space.PmSpace._SqlFactory;
                    gr.Insert();
                    return gr;
                }
                catch
                {
                    // Any exception, including one from the duplicate lookup, becomes null, which
                    // the UI reports as a failed create.
                    return null;
                }
            });

            // The flag is raised only after the task has started. The finally block clears it on
            // every outcome, including an exception thrown while the lists are updated.
            Space._SavingNewPickUp = true;
            try
            {
                PickUp_Ex pickUp = await t;
                if (pickUp != null)
                {
                    if (pickUp._ID != null && pickUp._ID != Guid.Empty)
                    {
                        // The new item is inserted in sorted position and selected, and the typed
                        // name is cleared for the next entry.
                        Space._PickUpsList.AddSorted(pickUp);
                        Space._SelectedPickUp = pickUp;
                        Space._NewPickUpName = null;

                        // The content check and the campaign check are independent, so one save
                        // can reload both packet lists.
                        if (Space.PmSpace._SelectedContent != null && Space.PmSpace._SelectedContent._SelectedAppForPackets != null)
                        {
                            if (Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.PickUp)
                            {
                                Space.PmSpace._SelectedContent.LoadAppPacketsAsync(Space.PmSpace._SelectedContent._SelectedAppForPackets._ID.Value, Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID.Value);
                            }
                        }
                        if (Space.PmSpace._SelectedCampaign != null && Space.PmSpace._SelectedCampaign._SelectedAppForPackets != null)
                        {
                            if (Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID.Value == PmAppsHelper.PmAppsUiID.PickUp)
                            {
                                Space.PmSpace._SelectedCampaign.LoadAppPacketsAsync(Space.PmSpace._SelectedCampaign._SelectedAppForPackets._ID.Value, Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID.Value);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("App with same name already exist", "Save", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Create App failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Space._SavingNewPickUp = false;
            }
        }

        private void CntxDelete_Click(object sender, RoutedEventArgs e)
        {
            // The MenuItem's DataContext is the row the context menu was opened on. If it is any
            // other type, the click does nothing.
            PickUp_Ex pickUp = (sender as MenuItem).DataContext as PickUp_Ex;
            if (pickUp != null)
            {
                if (MessageBox.Show("Are you sure you want to delete " + pickUp._Name + " PickUp ?", "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // This confirmation comes before the usage check, so deleting a pick-up that
                    // is in use asks the user twice.
                    CheckPickUpUsedInContent(pickUp);
                }
            }
        }

        /// <summary>
        /// Asks the model on a background task whether the pick-up is referenced. "failed" shows an
        /// error, "used" asks for a second confirmation before deleting, "ok" deletes at once, and
        /// any other string does nothing.
        /// </summary>
        public async void CheckPickUpUsedInContent(PickUp_Ex pickUp)
        {
            Task<string> t = Task<string>.Factory.StartNew(() =>
            {
                return pickUp.CheckUsedInContent();
            });

            pickUp._Deleting = true;
            try
            {
                string result = await t;
                if (result == "failed")
                {
                    MessageBox.Show("Delete PickUp has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (result == "used")
                {
                    if (MessageBox.Show("PickUp is used in Contents - Campaigns. You want to continue and delete also from Contents and Campaigns?", "Confirm Delete", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        DeletePickUpAsync(Space, pickUp);
                    }
                }
                else if (result == "ok")
                {
                    DeletePickUpAsync(Space, pickUp);
                }
            }
            finally
            {
                pickUp._Deleting = false;
            }
        }

        /// <summary>
        /// Deletes through _Space.DeletePickUp on a background task. Only when that returns true is
        /// the item removed from the bound Space's _PickUpsList and the dependent packet lists
        /// reloaded.
        /// </summary>
        public async void DeletePickUpAsync(PickUpSpace _Space, PickUp_Ex pickUp)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return _Space.DeletePickUp(pickUp);
            });

            pickUp._Deleting = true;
            try
            {
                if (!await t)
                {
                    MessageBox.Show("Delete PickUp has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    // On failure the list is left unchanged, so the row stays visible and the
                    // delete can be tried again.
                    return;
                }

                Space._PickUpsList.Remove(pickUp);
                // This is the same packet reload as after a save, so content and campaign views
                // stop showing the deleted pick-up.
                if (Space.PmSpace._SelectedContent != null && Space.PmSpace._SelectedContent._SelectedAppForPackets != null)
                {
                    if (Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.PickUp)
                    {
                        Space.PmSpace._SelectedContent.LoadAppPacketsAsync(Space.PmSpace._SelectedContent._SelectedAppForPackets._ID.Value, Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID.Value);
                    }
                }
                if (Space.PmSpace._SelectedCampaign != null && Space.PmSpace._SelectedCampaign._SelectedAppForPackets != null)
                {
                    if (Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID.Value == PmAppsHelper.PmAppsUiID.PickUp)
                    {
                        Space.PmSpace._SelectedCampaign.LoadAppPacketsAsync(Space.PmSpace._SelectedCampaign._SelectedAppForPackets._ID.Value, Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID.Value);
                    }
                }
            }
            finally
            {
                pickUp._Deleting = false;
            }
        }

        private void CntxRefresh_Click(object sender, RoutedEventArgs e)
        {
            PickUp_Ex pickUp = (sender as MenuItem).DataContext as PickUp_Ex;
            if (pickUp != null)
            {
                // The reload runs inside the model, and this handler does not wait for it to
                // finish.
                pickUp.LoadDataAsync();
            }
        }

        private void SearchListTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource viewSource = FindResource("PickUpsVS") as CollectionViewSource;
            if (viewSource != null)
            {
                ICollectionView view = viewSource.View;
                if (view != null)
                {
                    // Delegate equality compares both method and target, so a new Predicate for
                    // this method on this instance equals the one already installed, and the
                    // filter is assigned only once. Refresh then re-runs the filter over every
                    // item on each keystroke.
                    if (view.Filter != new Predicate<object>(PickUpsListFilter))
                    {
                        view.Filter = new Predicate<object>(PickUpsListFilter);
                    }

                    view.Refresh();
                }
            }
        }

        /// <summary>
        /// When the search text is empty, every item passes. Otherwise an item passes when its
        /// _Name contains the text, ignoring case; for example, "dep" matches "Main Depot". Items
        /// with an empty name are hidden as soon as any text is typed.
        /// </summary>
        private bool PickUpsListFilter(object item)
        {
            if (string.IsNullOrEmpty(searchListTxt.Text) && string.IsNullOrEmpty(searchListTxt.Text))
            {
                return true;
            }

            PickUp_Ex pickUp = item as PickUp_Ex;
            string stringName = searchListTxt.Text;

            if (!string.IsNullOrEmpty(pickUp._Name) && pickUp._Name.IndexOf(stringName, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }

            return false;
        }
    }
}
