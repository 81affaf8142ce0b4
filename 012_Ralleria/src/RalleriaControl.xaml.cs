/*
 * Lets a user create, delete, refresh and search Ralleria entries held in the RalleriaSpace bound
 * as DataContext. Create and delete run their database work on a thread-pool task and set a busy
 * flag while awaiting it. They then update the space's list on the UI thread and reload packets
 * for the selected content or campaign when either is showing the Ralleria app. Deletion has two
 * stages: a usage check decides whether a second confirmation is needed before the delete itself.
 * The search box filters the list through the "YamahasVS" CollectionViewSource by case-insensitive
 * name match.
 */
namespace Ralleria {
    using PersistentLib;
    using BririLor;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using QuameVio;

    /// <summary>
    /// Interaction logic for RalleriaControl.xaml
    /// </summary>    
    public partial class RalleriaControl : UserControl {

        /// <summary>
        /// Null when the DataContext is not a RalleriaSpace; the handlers use it without a check.
        /// </summary>
        private RalleriaSpace Space { get { return this.DataContext as RalleriaSpace; } }

        public RalleriaControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Names of only whitespace are rejected. The name passed on is trimmed, so "  Alpha " is
        /// both checked for duplicates and stored as "Alpha".
        /// </summary>
        private void SaveNewRalleriaBtn_Click(object sender, RoutedEventArgs e) {
            if (!String.IsNullOrWhiteSpace(Space._NewRalleriaName)) {
                SaveNewRalleriaAsync(Space, Space._NewRalleriaName.Trim());
            }
            else {
                MessageBox.Show("Please fill Name first", "Save", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// The worker returns three kinds of result: null on an exception, an empty Ralleria_Ex with
        /// no ID when the name already exists in the company, or the inserted entry.
        /// </summary>
        public async void SaveNewRalleriaAsync(RalleriaSpace space, string name) {
            // The worker reads the space passed in as an argument, not the Space property, so it
            // never touches the control's DataContext off the UI thread.
            Task<Ralleria_Ex> t = Task<Ralleria_Ex>.Factory.StartNew(() => {
                try {
                    var exist = QuameVio.Ralleria_Ex.FindByCompanyName(space.PmSpace._SqlFactory, space.PmSpace._Company._ID.Value, name);
                    if (exist != null) { return new Ralleria_Ex(); }

                    var newRalleria = new QuameVio.Ralleria_Ex();
                    // The ID is generated here rather than by the database, so the returned object
                    // already carries the non-empty ID that the caller tests to tell success from
                    // a duplicate.
                    newRalleria._ID = Guid.NewGuid();
                    newRalleria._CompanyID = space.PmSpace._Company._ID;
                    newRalleria._Name = name;
                    newRalleria._AppID = space.MyPmApp._ID;
                    newRalleria._AutoDetectDevices = true;
                    newRalleria.SqlFactory = space.PmSpace._SqlFactory;

                    newRalleria.Insert();

                    return newRalleria;
                }
                catch (Exception) {
                    return null;
                }
            });

            // The busy flag is raised after the task has started, so the work may already be
            // running. The finally clears it on every outcome, including an exception from the UI
            // updates.
            Space._SavingNewRalleria = true;
            try {
                var ralleria = await t;
                if (ralleria != null) {
                    // A duplicate comes back with a null or empty ID and falls to the "already
                    // exist" message. A null result means the worker caught an exception.
                    if (ralleria._ID != null && ralleria._ID != Guid.Empty) {
                        // The new entry is added in order, made the selection, and the pending
                        // name is cleared.
                        Space._RalleriaList.AddSorted(ralleria);
                        Space._SelectedRalleria = ralleria;
                        Space._NewRalleriaName = null;

                        // Packets are reloaded only when the selected content's chosen app is the
                        // Ralleria app; otherwise its packet list does not include these entries.
                        if (Space.PmSpace._SelectedContent != null && Space.PmSpace._SelectedContent._SelectedAppForPackets != null &&
                            Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.Ralleria) {

                            Space.PmSpace._SelectedContent.LoadAppPacketsAsync(Space.PmSpace._SelectedContent._SelectedAppForPackets._ID.Value, Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID.Value);
                        }

                        // This test is separate from the content test above, so both the content
                        // and the campaign packet lists can reload after one save.
                        if (Space.PmSpace._SelectedCampaign != null && Space.PmSpace._SelectedCampaign._SelectedAppForPackets != null &&
                            Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.Ralleria) {

                            Space.PmSpace._SelectedCampaign.LoadAppPacketsAsync(Space.PmSpace._SelectedCampaign._SelectedAppForPackets._ID.Value, Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID.Value);
                        }
                    }
                    else {
                        MessageBox.Show("App with same name already exist", "Save", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else {
                    MessageBox.Show("Create App failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally {
                Space._SavingNewRalleria = false;
            }
        }

        /// <summary>
        /// The entry is the DataContext of the menu item, which is the list row it was opened on.
        /// If that is not a Ralleria_Ex, nothing happens.
        /// </summary>
        private void CntxDelete_Click(object sender, RoutedEventArgs e) {
            var ralleria = (sender as MenuItem).DataContext as Ralleria_Ex;
            if (ralleria != null) {
                var result = MessageBox.Show("Are you sure you want to delete " + ralleria._Name + "?", "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes) {
                    this.CheckUsedInContent(ralleria);
                }
            }
        }

        /// <summary>
        /// The usage check returns a status string. "used" asks again before deleting, "ok" deletes
        /// at once, "failed" shows an error, and any other value does nothing.
        /// </summary>
        public async void CheckUsedInContent(Ralleria_Ex ralleria) {
            Task<string> t = Task<string>.Factory.StartNew(() => {
                return ralleria.CheckUsedInContent();
            });

            ralleria._Deleting = true;
            try {
                string used = await t;
                // This test is a separate if. The chain below cannot match "failed", so only this
                // message appears.
                if (used == "failed") {
                    MessageBox.Show("Delete Ralleria has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                if (used == "used") {
                    var result = MessageBox.Show("Ralleria is used in Contents - Campaigns. You want to continue and delete also from Contents and Campaigns?", "Confirm Delete", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (result == MessageBoxResult.Yes) {
                        DeleteRalleriaAsync(Space, ralleria);
                    }
                }
                else if (used == "ok") {
                    DeleteRalleriaAsync(Space, ralleria);
                }
            }
            finally {
                // This finally can run while DeleteRalleriaAsync is still working, because that
                // call is not awaited; the delete sets the flag again itself.
                ralleria._Deleting = false;
            }
        }

        /// <summary>
        /// The delete runs through the space passed in, but the list and packet updates afterwards
        /// go through the Space property. On false, an error is shown and the list is left
        /// unchanged.
        /// </summary>
        public async void DeleteRalleriaAsync(RalleriaSpace _Space, Ralleria_Ex ralleria) {
            Task<bool> t = Task<bool>.Factory.StartNew(() => {
                return _Space.DeleteRalleria(ralleria);
            });

            ralleria._Deleting = true;
            try {
                if (await t == false) {
                    MessageBox.Show("Delete Ralleria has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // The entry leaves the list only after the database delete has reported true. The
                // packet reloads then mirror those done after a create.
                Space._RalleriaList.Remove(ralleria);
                if (Space.PmSpace._SelectedContent != null && Space.PmSpace._SelectedContent._SelectedAppForPackets != null &&
                    Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.Ralleria) {

                    Space.PmSpace._SelectedContent.LoadAppPacketsAsync(Space.PmSpace._SelectedContent._SelectedAppForPackets._ID.Value, Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID.Value);
                }

                if (Space.PmSpace._SelectedCampaign != null && Space.PmSpace._SelectedCampaign._SelectedAppForPackets != null &&
                    Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.Ralleria) {

                    Space.PmSpace._SelectedCampaign.LoadAppPacketsAsync(Space.PmSpace._SelectedCampaign._SelectedAppForPackets._ID.Value, Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID.Value);
                }
            }
            finally {
                ralleria._Deleting = false;
            }
        }

        /// <summary>
        /// Refresh reloads only the entry under the menu item. Its LoadDataAsync is not awaited
        /// here.
        /// </summary>
        private void CntxRefresh_Click(object sender, RoutedEventArgs e) {
            var ralleria = (sender as MenuItem).DataContext as Ralleria_Ex;
            if (ralleria != null) {
                ralleria.LoadDataAsync();
            }
        }

        /// <summary>
        /// The filter delegate is assigned only once. Later keystrokes just call Refresh, which
        /// runs RalleriaListFilter over every item again. If the resource or its view is missing,
        /// typing has no effect.
        /// </summary>
        private void searchListTxt_TextChanged(object sender, TextChangedEventArgs e) {
            var cvs = FindResource("YamahasVS") as CollectionViewSource;
            if (cvs != null) {
                var cv = cvs.View;
                if (cv != null) {
                    if (cv.Filter != RalleriaListFilter) {
                        cv.Filter = RalleriaListFilter;
                    }
                    cv.Refresh();
                }
            }
        }

        /// <summary>
        /// Empty search text lets every item through. Otherwise the match is a substring test that
        /// ignores case: "ral" matches "Ralleria Main" because IndexOf returns 0. An item with an
        /// empty name never matches non-empty text.
        /// </summary>
        private bool RalleriaListFilter(object item) {
            if (String.IsNullOrEmpty(searchListTxt.Text) && String.IsNullOrEmpty(searchListTxt.Text)) {
                return true;
            }

            var i = item as Ralleria_Ex;
            var text = this.searchListTxt.Text;
                        
            if (!String.IsNullOrEmpty(i._Name) && i._Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0) {
                return true;
            }

            return false;
        }

    }
}
