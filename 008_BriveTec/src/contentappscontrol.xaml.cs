/*
 * Edits the list of apps attached to the campaign bound as DataContext. Packets dragged from
 * AppPacketsList and dropped on the apps list become new PmAppCnt_Ex entries in content._MyApps.
 * If the first dropped packet belongs to the PickUp app, a dialog is shown first, and its OK
 * button picks which ID the entries store before AddApps runs. Save, remove and revert call the
 * campaign's own methods on a background task while a busy flag is set, then report any failed
 * apps. Up and Down reorder entries and re-mark which ones changed by comparing each entry's _No
 * with its new position.
 */
using PersistentLib;
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace BriveTec
{
    public partial class ContentAppsControl : UserControl
    {
        /// <summary>
        /// Mouse-down position relative to the window (GetPosition(null)). The mouse-move handler
        /// compares against it to decide whether a drag has started.
        /// </summary>
        private System.Windows.Point startPoint;

        /// <summary>
        /// Null when DataContext is not a Campaign_Ex. The handlers below use it without checking,
        /// so the control must be bound to a campaign before any button or drop is used.
        /// </summary>
        private Campaign_Ex content { get { return this.DataContext as Campaign_Ex; } }

        public ContentAppsControl()
        {
            InitializeComponent();
        }

        #region drag and drop

        /// <summary>
        /// Packets the next drag will carry. Rebuilt on every mouse down and handed to the
        /// DataObject as the drag payload.
        /// </summary>
        List<Campaign_Ex.ContentAppPacket> _selItems = new List<Campaign_Ex.ContentAppPacket>();
        private bool isDraging = false;
        /// <summary>
        /// -1 means no pick-up choice. 0 makes AddApps store _PmAppPacketID and 1 makes it store
        /// _PickUpSecondaryID. AddApps resets it to -1 when it finishes.
        /// </summary>
        private int pickUpMode = -1;
        /// <summary>
        /// Holds the dropped PickUp packets while the ID dialog is open, until OK passes them to
        /// AddApps or Cancel clears them.
        /// </summary>
        private List<Campaign_Ex.ContentAppPacket> pickUpsToAdd = null;

        private void AppPacketsList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement fe = (FrameworkElement)e.OriginalSource;
            Campaign_Ex.ContentAppPacket myItem = null;

            // A press on a row's element yields its packet. The cast throws for any other
            // DataContext type, and the empty catch leaves myItem null so nothing is picked up.
            try { myItem = (Campaign_Ex.ContentAppPacket)fe.DataContext; }
            catch { }

            _selItems.Clear();

            if (myItem != null)
            {
                startPoint = e.GetPosition(null);

                // If the pressed row is already part of the selection, the whole selection is
                // dragged. Otherwise only the pressed row is dragged.
                if (AppPacketsList.SelectedItems.Cast<Campaign_Ex.ContentAppPacket>().Contains(myItem))
                {
                    _selItems.AddRange(AppPacketsList.SelectedItems.Cast<Campaign_Ex.ContentAppPacket>());
                }

                // Adds the pressed packet unless one with the same _PmAppPacketID is already
                // present. With A and B selected, pressing C gives {C}, while pressing A gives {A,
                // B}.
                if (myItem != null && _selItems.FirstOrDefault(i => i._PmAppPacketID == myItem._PmAppPacketID) == null)
                    _selItems.Add(myItem);
            }
        }
        private void AppPacketsList_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Point mousePos = e.GetPosition(null);
            Vector diff = startPoint - mousePos;

            // Both axes must pass the system minimum drag distance, so a move along only one axis
            // does not start a drag.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed && _selItems.Count > 0 &&
                Math.Abs(diff.X) > System.Windows.SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(diff.Y) > System.Windows.SystemParameters.MinimumVerticalDragDistance)
            {
                try
                {
                    // DoDragDrop blocks until the drop ends. The flag stops this handler from
                    // starting a second drag meanwhile.
                    if (!isDraging)
                    {
                        isDraging = true;
                        // The mouse down may have changed the list selection, so the dragged
                        // packets are reselected to keep the highlighted rows matching the
                        // payload.
                        AppPacketsList.SelectedItems.Clear();

                        foreach (var item in _selItems)
                        {
                            if (!AppPacketsList.SelectedItems.Contains(item))
                                AppPacketsList.SelectedItems.Add(item);
                        }
                        if (AppPacketsList.SelectedItems.Count == 0) return;

                        // FileDrop is used only as a format key shared with AppsList_Drop; the
                        // payload is the in-memory packet list, not file paths, so both ends must
                        // use the same key.
                        // The live _selItems list is passed, not a copy; the next mouse down
                        // clears it, so the drop handler must consume it before another press on
                        // the packet list.
                        var dataObject = new DataObject(DataFormats.FileDrop, _selItems);
                        DragDrop.DoDragDrop(AppPacketsList, dataObject, DragDropEffects.Copy);
                    }

                    isDraging = false;
                }
                catch
                {
                    isDraging = false;
                }
            }
            // Cleared on every move, so only a move that is inside an active DoDragDrop call sees
            // the flag set.
            isDraging = false;
        }

        private void AppsList_Drop(object sender, DragEventArgs e)
        {
            // Clears any pick-up state left over from an earlier drop before this drop is
            // classified.
            pickUpsToAdd = null;
            pickUpMode = -1;

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<Campaign_Ex.ContentAppPacket> appPackets = e.Data.GetData(DataFormats.FileDrop) as List<Campaign_Ex.ContentAppPacket>;
                if (appPackets != null && appPackets.Count > 0)
                {
                    // The whole drop is classified by its first packet, whose app must be present
                    // in _AllApps. A mixed drop follows the first packet's path.
                    if (content._AllApps.FirstOrDefault(i => i._ID == appPackets.First()._PmAppID)._UiID == PmAppsHelper.PmAppsUiID.PickUp)
                    {
                        pickUpsToAdd = appPackets;
                        PickUpSelectIdDialogGrid.Visibility = Visibility.Visible;
                        // The player option is preselected, so pressing OK without changing it
                        // gives pickUpMode 0.
                        pickUpModeRadioPlayer.IsChecked = true;
                    }
                    else
                    {
                        AddApps(appPackets);
                    }
                }
            }
        }

        private void CancelPickUpModeBtn_Click(object sender, RoutedEventArgs e)
        {
            pickUpMode = -1;
            pickUpsToAdd = null;
            PickUpSelectIdDialogGrid.Visibility = Visibility.Collapsed;
        }

        private void OkPickUpModeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Player maps to 0 (_PmAppPacketID) and the other option to 1 (_PickUpSecondaryID).
            // AddApps reads this field when it builds each entry.
            if (pickUpModeRadioPlayer.IsChecked.Value) pickUpMode = 0;
            else pickUpMode = 1;

            PickUpSelectIdDialogGrid.Visibility = Visibility.Collapsed;
            AddApps(pickUpsToAdd);
        }

        /// <summary>
        /// Turns each packet into a new unsaved PmAppCnt_Ex. A packet is skipped with a message
        /// when an existing entry already has the same name and app ID. _AddingApps is set for the
        /// whole loop.
        /// </summary>
        private void AddApps(List<Campaign_Ex.ContentAppPacket> appPackets)
        {
            content._AddingApps = true;
            try
            {
                foreach (Campaign_Ex.ContentAppPacket item in appPackets)
                {
                    bool foundAlready = false;
                    if (content._MyApps != null)
                    {
                        foreach (PmAppCnt_Ex app in content._MyApps)
                        {
                            if (app._Name == item._Name && app._AppID == item._PmAppID)
                            {
                                foundAlready = true;
                                break;
                            }
                        }
                    }
                    if (!foundAlready)
                    {
                        // The app whose _UiID is PlayMe is limited to a single entry per campaign,
                        // regardless of packet.
                        PmApp_Ex playMeApp = content._AllApps.FirstOrDefault(i => i._UiID == PmAppsHelper.PmAppsUiID.PlayMe);
                        // The PlayMe check is by app ID. A second PlayMe packet is refused even if
                        // its packet ID differs.
                        if (playMeApp != null && item._PmAppID == playMeApp._ID)
                        {
                            if (content._MyApps.FirstOrDefault(i => i._AppID == playMeApp._ID) != null)
                                MessageBox.Show("You can add only one PlayMe app.", "Add Apps", MessageBoxButton.OK, MessageBoxImage.Information);
                            else
                            {
                                PmAppCnt_Ex pmAppCnt_Ex = new PmAppCnt_Ex();
                                pmAppCnt_Ex._ContentID = content._ID;
                                pmAppCnt_Ex._AppContentID = item._PmAppPacketID;
                                pmAppCnt_Ex._AppID = item._PmAppID;
                                pmAppCnt_Ex._AppName = item._Name;
                                pmAppCnt_Ex._Name = item._Name;
                                // An empty list starts at 0, otherwise the entry gets Count + 1.
                                // With two entries present the new one gets 3, so a later Up/Down
                                // pass, which compares _No with the index, will mark it changed.
                                if (content._MyApps.Count == 0) pmAppCnt_Ex._No = 0;
                                else pmAppCnt_Ex._No = content._MyApps.Count + 1;
                                pmAppCnt_Ex._IsNew = true;
                                // New entries are marked both new and changed, so the reorder pass
                                // in Up/Down never clears their changed flag.
                                pmAppCnt_Ex._HasChanged = true;
                                pmAppCnt_Ex.SqlFactory = content.SqlFactory;
                                content._MyApps.Add(pmAppCnt_Ex);
                                content.SendPropertyChanged("_MyApps");
                                content.SendPropertyChanged("_HasApps");
                            }
                        }
                        else
                        {
                            PmAppCnt_Ex pmAppCnt_Ex = new PmAppCnt_Ex();
                            pmAppCnt_Ex._ContentID = content._ID;
                            // pickUpMode is above -1 only after the dialog's OK. Packets added by
                            // a plain drop always store _PmAppPacketID.
                            if (pickUpMode > -1)
                            {
                                if (pickUpMode == 0) pmAppCnt_Ex._AppContentID = item._PmAppPacketID;
                                else pmAppCnt_Ex._AppContentID = item._PickUpSecondaryID;
                            }
                            else
                            {
                                pmAppCnt_Ex._AppContentID = item._PmAppPacketID;
                            }
                            pmAppCnt_Ex._AppID = item._PmAppID;
                            pmAppCnt_Ex._AppName = item._Name;
                            pmAppCnt_Ex._Name = item._Name;
                            if (content._MyApps.Count == 0) pmAppCnt_Ex._No = 0;
                            else pmAppCnt_Ex._No = content._MyApps.Count + 1;
                            pmAppCnt_Ex._IsNew = true;
                            pmAppCnt_Ex._HasChanged = true;
                            pmAppCnt_Ex.SqlFactory = content.SqlFactory;
                            content._MyApps.Add(pmAppCnt_Ex);
                            content.SendPropertyChanged("_MyApps");
                            content.SendPropertyChanged("_HasApps");
                        }
                    }
                    else
                        MessageBox.Show("App " + item._Name + " already exists.", "Add Apps", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            finally
            {
                // Resetting in finally means an exception or a later plain drop cannot reuse the
                // pick-up choice or the pending list.
                pickUpMode = -1;
                pickUpsToAdd = null;
                content._AddingApps = false;
            }
        }
        #endregion

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveAppsAsync(content);
        }
        /// <summary>
        /// SaveApps runs on a thread-pool task. The await resumes on the UI thread, so the message
        /// box and the flag reset run there.
        /// </summary>
        public async void SaveAppsAsync(Campaign_Ex Content)
        {
            Task<List<PmAppCnt_Ex>> t = Task<List<PmAppCnt_Ex>>.Factory.StartNew(() =>
            {
                return Content.SaveApps();
            });
            Content._SavingApps = true;

            try
            {
                List<PmAppCnt_Ex> result = await t;

                // SaveApps returns the apps that failed to save. A null or empty result means
                // there is nothing to report.
                if (result != null && result.Count > 0)
                {
                    string msg = "";
                    foreach (PmAppCnt_Ex m in result)
                        msg += m._Name + "\n";
                    MessageBox.Show("Saving below Apps failed. Please try again.\n\n" + msg, "Warning",
                                     MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            finally
            {
                Content._SavingApps = false;
            }
        }

        private void AppsCntxRemove_Click(object sender, RoutedEventArgs e)
        {
            if (MyAppsList.SelectedItems.Count > 0)
            {
                List<PmAppCnt_Ex> list = new List<PmAppCnt_Ex>();
                // SelectedItems is copied into a separate list, so the removal step works from a
                // fixed set even though removing from _MyApps changes the selection.
                foreach (PmAppCnt_Ex p in MyAppsList.SelectedItems)
                    list.Add(p);
                if (list.Count > 0)
                    RemoveSelectedAppsAsync(content, list);
            }
            else
            {
                MessageBox.Show("Please select Apps and try again.", "Removing Apps",
                                     MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        private void RemoveBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MyAppsList.SelectedItems.Count > 0)
            {
                List<PmAppCnt_Ex> list = new List<PmAppCnt_Ex>();
                foreach (PmAppCnt_Ex p in MyAppsList.SelectedItems)
                {
                    list.Add(p);
                }
                if (list.Count > 0)
                {
                    RemoveSelectedAppsAsync(content, list);
                }
            }
            else
            {
                MessageBox.Show("Please select Apps and try again.", "Removing Apps",
                                     MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        /// <summary>
        /// RemoveSelectedApps returns the items it could not remove, matched back by _ContentID and
        /// _AppContentID. Only the matched failures stay in _MyApps. If A and B are removed and B
        /// fails, A leaves the list and the message names B.
        /// </summary>
        public async void RemoveSelectedAppsAsync(Campaign_Ex Content, List<PmAppCnt_Ex> items)
        {
            Task<List<PmAppCnt_Ex>> t = Task<List<PmAppCnt_Ex>>.Factory.StartNew(() =>
            {
                return Content.RemoveSelectedApps(items);
            });
            Content._RemovingApps = true;
            try
            {
                List<PmAppCnt_Ex> result = await t;

                string msg = "";

                foreach (PmAppCnt_Ex item in items)
                {
                    // Removal from _MyApps happens after the await, on the UI thread, not inside
                    // the background task.
                    if (!result.Exists(i => i._ContentID == item._ContentID && i._AppContentID == item._AppContentID))
                        Content._MyApps.Remove(item);
                    else msg += item._Name + "\n";
                }

                // Raised once after the loop, so bound views refresh together with _HasApps.
                Content.SendPropertyChanged("_MyApps");
                Content.SendPropertyChanged("_HasApps");

                if (msg != "")
                {
                    MessageBox.Show("Removing below Apps failed. Please try again.\n\n" + msg,
                        "Removing Apps", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            finally
            {
                Content._RemovingApps = false;
            }
        }

        private void RevertBtn_Click(object sender, RoutedEventArgs e)
        {
            RevertAppsAsync(content);
        }
        public async void RevertAppsAsync(Campaign_Ex Content)
        {
            // Any exception from RevertApps is caught inside the task and returned as false, so
            // the await does not throw and the flag is always cleared.
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    Content.RevertApps();
                    return true;
                }
                catch { return false; }
            });
            Content._RevertingApps = true;
            try
            {
                bool ok = await t;
            }
            finally
            {
                Content._RevertingApps = false;
            }
        }

        private void UpBtn_Click(object sender, RoutedEventArgs e)
        {
            if (content._SelectedApp != null)
            {
                // Index 0 is not moved, but the re-marking loop still runs.
                int index = content._MyApps.IndexOf(content._SelectedApp);
                if (index > 0)
                    content._MyApps.Move(index, index - 1);
                // After the move, an entry whose _No differs from its index is marked changed, and
                // an entry back at its own index is cleared unless it is new. With _No 0,1,2,
                // moving the third entry up gives the order 0,2,1, so the entries at positions 1
                // and 2 are marked changed.
                for (int i = 0; i < content._MyApps.Count; i++)
                {
                    if (content._MyApps[i]._No != i)
                        content._MyApps[i]._HasChanged = true;
                    else
                    {
                        if (!content._MyApps[i]._IsNew) content._MyApps[i]._HasChanged = false;
                    }
                }
            }
        }

        private void DownBtn_Click(object sender, RoutedEventArgs e)
        {
            if (content._SelectedApp != null)
            {
                int index = content._MyApps.IndexOf(content._SelectedApp);
                // The last entry is not moved down, and the same re-marking pass as Up follows.
                if (index < content._MyApps.Count - 1)
                    content._MyApps.Move(index, index + 1);
                for (int i = 0; i < content._MyApps.Count; i++)
                {
                    if (content._MyApps[i]._No != i)
                        content._MyApps[i]._HasChanged = true;
                    else
                    {
                        if (!content._MyApps[i]._IsNew) content._MyApps[i]._HasChanged = false;
                    }
                }
            }
        }
    }
}
