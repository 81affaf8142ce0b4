/*
 * A WPF user control that creates and deletes TeachMe items and their categories in the bound
 * Workspace. Button and context-menu handlers check input on the UI thread, then call async void
 * helpers. Each helper runs a persistence call on a thread-pool task. After the await it updates
 * the Workspace's in-memory lists, raises change notifications by property name and shows a
 * MessageBox on failure. Deletes run a usage check first, and its string result decides whether to
 * stop, ask again or go on to the delete.
 */
using PersistentLib;
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for TeachMeControl.xaml
    /// </summary>
    public partial class TeachMeControl : UserControl
    {
        public TeachMeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads DataContext on every access, so it follows whichever Workspace is bound at that
        /// moment. It yields null when the DataContext is not a Workspace.
        /// </summary>
        private Workspace Space
        {
            get { return DataContext as Workspace; }
        }

        private void SaveNewTeachMeBtn_Click(object sender, RoutedEventArgs e)
        {
            // A null or whitespace-only name is rejected. The duplicate test compares the trimmed
            // input with each _Name using case-sensitive string equality. For example, "  Intro "
            // matches an existing "Intro", but "intro" does not.
            if (Space._NewTeachMeName != null && Space._NewTeachMeName.Trim() != "")
            {
                TeachMe_Ex TeachMe = Space._AllTeachMe.FirstOrDefault(i => i._Name == Space._NewTeachMeName.Trim());
                if (TeachMe != null)
                {
                    MessageBox.Show("TeachMe " + Space._NewTeachMeName + " already exists.", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    // Not awaited: the helper runs synchronously up to its first await and then
                    // returns, so this handler finishes while the save is still pending.
                    SaveTeachMeAsync(Space);
                }
            }
            else
            {
                MessageBox.Show("Fill TeachMe Name.", "Warning", MessageBoxButton.OK);
            }
        }

        public async void SaveTeachMeAsync(Workspace Space)
        {
            // The persistence call runs on a thread-pool thread so the UI stays responsive. The
            // task is already started when the busy flag is set below.
            var t = Task<TeachMe_Ex>.Factory.StartNew(() =>
            {
                return Space.SaveTeachMe();
            });

            Space._SavingTeachMe = true;
            try
            {
                // The await resumes on the UI thread's captured context, because the chain started
                // in a click handler. That is why the list edits and message boxes after it can
                // touch the UI.
                TeachMe_Ex TeachMe = await t;

                // A null result is treated as a failed save. The typed name is kept so the user
                // can retry.
                if (TeachMe == null)
                {
                    Space._SavingTeachMe = false;
                    MessageBox.Show("TeachMe is not saved. Try again.", "Warning", MessageBoxButton.OK);

                }
                else
                {
                    // A result with no _ID is reported as a same-name conflict. Only a result with
                    // an _ID is added to the in-memory list.
                    if (TeachMe._ID != null)
                    {
                        Space._AllTeachMe.Add(TeachMe);
                        Space._AllTeachMe.OrderBy(i => i._Name);

                        // Bindings are notified by this exact string, so it must match the name
                        // the searched list is bound under, including its lower-case "t".
                        Space.SendPropertyChanged("_SearchedteachMeList");
                        // The input box is cleared only after a successful save.
                        Space._NewTeachMeName = "";

                        // Packets are reloaded for the app selected in the content and in the
                        // campaign, each only when both the owner and its app are set. The casts
                        // require that app's _ID and _UiID to hold values.
                        if (Space._SelectedContent != null && Space._SelectedContent._SelectedAppForPackets != null)
                            Space._SelectedContent.LoadAppPacketsAsync((Guid)Space._SelectedContent._SelectedAppForPackets._ID, (int)Space._SelectedContent._SelectedAppForPackets._UiID);

                        if (Space._SelectedCampaign != null
                            && Space._SelectedCampaign._SelectedAppForPackets != null)
                            Space._SelectedCampaign.LoadAppPacketsAsync((Guid)Space._SelectedCampaign._SelectedAppForPackets._ID, (int)Space._SelectedCampaign._SelectedAppForPackets._UiID);

                    }
                    else
                    {
                        Space._SavingTeachMe = false;

                        MessageBox.Show("TeachMe with same name already exist.", "Warning", MessageBoxButton.OK);
                    }
                }
            }
            finally
            {
                Space._SavingTeachMe = false;
            }
        }

        private void TeachMeCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's DataContext is the row it was opened on. Anything other than a
            // TeachMe_Ex is ignored.
            TeachMe_Ex TeachMe = (e.Source as MenuItem).DataContext as TeachMe_Ex;
            if (TeachMe != null)
            {
                if (MessageBox.Show("Are you sure you want to delete " + TeachMe._Name + " content ?", "Confirm delete",
                      MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // A confirmed delete goes to the usage check first, not straight to the
                    // delete.
                    CheckTeachMeUsedInContent(TeachMe);
                }
            }
        }

        public async void CheckTeachMeUsedInContent(TeachMe_Ex teachMe)
        {
            var t = Task<string>.Factory.StartNew(() =>
            {
                return teachMe.CheckUsedInContent();
            });

            teachMe._Deleting = true;
            try
            {
                string result = await t;
                // Only "failed", "used" and "ok" are acted on; any other string ends the flow with
                // no message.
                if (result == "failed")
                    MessageBox.Show("Delete teachMe has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                else if (result == "used")
                {
                    // When the item is in use, a second confirmation is required before it is
                    // deleted along with its uses in contents and campaigns.
                    if (MessageBox.Show("teachMe is used in Contents - Campaigns. You want to continue and delete also from Contents and Campaigns?", "Confirm Delete",
                        MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                        DeleteTeachMeAsync(Space, teachMe);
                }
                else if (result == "ok")
                    DeleteTeachMeAsync(Space, teachMe);
            }
            finally
            {
                teachMe._Deleting = false;
            }
        }

        public async void DeleteTeachMeAsync(Workspace _Space, TeachMe_Ex teachMe)
        {
            // The delete goes through the _Space argument, while the list updates below go through
            // the Space property.
            var t = Task<bool>.Factory.StartNew(() =>
            {
                return _Space.DeleteTeachMe(teachMe);
            });

            teachMe._Deleting = true;
            try
            {
                bool result = await t;

                // On a false result the in-memory list is left unchanged, so the item stays
                // visible.
                if (result == false)
                    MessageBox.Show("Delete TeachMe has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    // The item is removed from the in-memory list only after the delete reports
                    // success.
                    Space._AllTeachMe.Remove(teachMe);
                    Space._AllTeachMe.OrderBy(i => i._Name);

                    Space.SendPropertyChanged("_SearchedteachMeList");
                    // After a delete, packets are reloaded only when the selected app's _UiID is
                    // PlayMe. After a save, they are reloaded for any app.
                    if (Space._SelectedContent != null && Space._SelectedContent._SelectedAppForPackets != null
                        && Space._SelectedContent._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.PlayMe)
                        Space._SelectedContent.LoadAppPacketsAsync((Guid)Space._SelectedContent._SelectedAppForPackets._ID, (int)Space._SelectedContent._SelectedAppForPackets._UiID);

                    if (Space._SelectedCampaign != null
                        && Space._SelectedCampaign._SelectedAppForPackets != null
                        && Space._SelectedCampaign._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.PlayMe)
                        Space._SelectedCampaign.LoadAppPacketsAsync((Guid)Space._SelectedCampaign._SelectedAppForPackets._ID, (int)Space._SelectedCampaign._SelectedAppForPackets._UiID);
                }
            }
            finally
            {
                teachMe._Deleting = false;
            }
        }

        private void TeachMeCntxRefresh_Click(object sender, RoutedEventArgs e)
        {
            TeachMe_Ex TeachMe = (e.Source as MenuItem).DataContext as TeachMe_Ex;
            if (TeachMe != null)
            {
                // Assigning null first makes the second assignment a real change even when this
                // item is already selected. Whatever reacts to a new selection therefore runs
                // again.
                Space._SelectedTeachMe = null;
                Space._SelectedTeachMe = TeachMe;
            }
        }
        private void TeachMeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void SaveNewTeachMeCategBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same validation as for TeachMe names: the trimmed input is compared case-sensitively
            // against each category _Name.
            if (Space._NewTMCategName != null && Space._NewTMCategName.Trim() != "")
            {
                TMCateg_Ex tmCateg = Space._AllTMCategories.FirstOrDefault(i => i._Name == Space._NewTMCategName.Trim());
                if (tmCateg != null)
                {
                    MessageBox.Show("TeachMe Category " + Space._NewTMCategName + " already exists.", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    // Not awaited; the handler returns once the helper reaches its first await.
                    SaveTeachMeCategAsync(Space);
                }
            }
            else
            {
                MessageBox.Show("Fill TeachMe Category Name.", "Warning", MessageBoxButton.OK);
            }
        }

        public async void SaveTeachMeCategAsync(Workspace Space)
        {
            var t = Task<TMCateg_Ex>.Factory.StartNew(() =>
            {
                return Space.SaveTMCateg();
            });

            Space._SavingTMCateg = true;
            try
            {
                TMCateg_Ex tmCateg = await t;

                if (tmCateg == null)
                {
                    Space._SavingTMCateg = false;
                    MessageBox.Show("TeachMe Category is not saved. Try again.", "Warning", MessageBoxButton.OK);

                }
                else
                {
                    // As with TeachMe saves, a returned category with no _ID is reported as a
                    // same-name conflict.
                    if (tmCateg._ID != null)
                    {
                        Space._AllTMCategories.Add(tmCateg);
                        Space._AllTMCategories.OrderBy(i => i._Name);

                        Space.SendPropertyChanged("_SearchedTMCategories");
                        Space._NewTMCategName = "";
                        // The new category is also added to the selected TeachMe's own category
                        // list, so it can be picked there at once.
                        if(Space._SelectedTeachMe != null)
                        {
                            Space._SelectedTeachMe._AllTMCategories.Add(tmCateg);
                            Space._SelectedTeachMe._AllTMCategories.OrderBy(i => i._Name);

                            Space._SelectedTeachMe.SendPropertyChanged("_SearchedTMCategories");
                        }
                    }
                    else
                    {
                        Space._SavingTMCateg = false;

                        MessageBox.Show("TeachMe Category with same name already exist.", "Warning", MessageBoxButton.OK);
                    }
                }
            }
            finally
            {
                Space._SavingTMCateg = false;
            }
        }

        private void TeachMeCategDelete_Click(object sender, RoutedEventArgs e)
        {
            TMCateg_Ex tmCateg = (e.Source as MenuItem).DataContext as TMCateg_Ex;
            if (tmCateg != null)
            {
                // A confirmed delete goes first to the check for use in TeachMe items.
                if (MessageBox.Show("Are you sure you want to delete '" + tmCateg._Name + "' Category ?", "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    CheckCategUsedInTeachMe(tmCateg);
            }
        }

        /// <summary>
        /// A category that a TeachMe still holds is not deleted; the user is only told. Only the
        /// "ok" result hands off to DeleteTeachMeCategAsync.
        /// </summary>
        public async void CheckCategUsedInTeachMe(TMCateg_Ex tmCateg)
        {
            var t = Task<string>.Factory.StartNew(() =>
            {
                return tmCateg.CheckUsedInTeachMe();
            });

            // Unlike the TeachMe flow, no busy flag is set around the category check or delete.
            string result = await t;
            if (result == "failed")
                MessageBox.Show("Delete Category has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
            else if (result == "used")
                MessageBox.Show("Category is used in TeachMe apps.", "Delete", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            else if (result == "ok")
                DeleteTeachMeCategAsync(tmCateg);
        }

        public async void DeleteTeachMeCategAsync(TMCateg_Ex tmCateg)
        {
            // Any exception from Delete is caught inside the task and turned into false, so it is
            // reported through the failure message rather than thrown at the await.
            var t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    tmCateg.Delete();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            bool result = await t;
            if (!result)
                MessageBox.Show("Delete Category has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
            else
            {
                // The category leaves the Workspace list and its searched view is re-notified. The
                // selected TeachMe's list is handled below.
                Space._AllTMCategories.Remove(tmCateg);
                Space.SendPropertyChanged("_SearchedTMCategories");
                // The selected TeachMe's own category list drops it too, as a saved category is
                // added to both.
                if (Space._SelectedTeachMe != null && Space._SelectedTeachMe._AllTMCategories != null)
                {
                    Space._SelectedTeachMe._AllTMCategories.RemoveAll(i => i._ID == tmCateg._ID);
                    Space._SelectedTeachMe.SendPropertyChanged("_SearchedTMCategories");
                }
            }
        }
    }
}
