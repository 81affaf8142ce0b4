/*
 * Handles the content editor's events. A new DataContext starts the campaign's loads, drops and
 * buttons act on the media list of the selected tab, and store and revert actions go through
 * SaveAsync. Tabs and lists are told apart by their string tag, which Media, Extensions and the
 * switches map to the campaign's collections and methods. Work that touches storage runs on a
 * worker thread while the matching busy flag of the campaign is set. The media collections
 * themselves are changed on the UI thread, either before or after the awaited work.
 */
using BririLor;
using Microsoft.WindowsAzure.Storage.Blob;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for ContentDataControl.xaml: the selected content or campaign (a Campaign_Ex, its
    /// DataContext) with its media, schedule, video-wall places, overlay and apps.
    /// </summary>
    public partial class ContentDataControl : UserControl
    {
        /// <summary>
        /// Supplies the blob container, the questionnaire loading and the selected media type to
        /// the handlers below.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(ContentDataControl));

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        private Campaign_Ex Campaign { get { return DataContext as Campaign_Ex; } }

        public ContentDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each newly selected content loads its parts; a campaign's schedule is loaded too (contents have none).
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Nothing loads when the new value is not a campaign or when Space is not yet set.
            Campaign_Ex c = e.NewValue as Campaign_Ex;
            if (c == null || Space == null)
                return;
            c.LoadWhatDataAsync(Space._Container);
            c.LoadWhenDataAsync();
            c.LoadWhereDataAsync();
            // Questionnaires belong to the workspace and are loaded once, unless they are already
            // resolved or still loading.
            if (!Space._QuestsResolved && !Space._LoadingQuests)
                Space.LoadAsyncQuestionnaires();
        }

        /// <summary>
        /// The media type of the "What" tab shown: "Label", "Offer", "Video", "Html", "Sound" or "Questionnaire".
        /// </summary>
        private string MediaType { get { return (string)((TabItem)MediaTabs.SelectedItem).Tag; } }

        /// <summary>
        /// Maps a tab tag to the campaign's collection. Any tag other than the four listed, Sound
        /// included, gives _Sounds.
        /// </summary>
        private static ObservableCollection<CntMedia_Ex> Media(Campaign_Ex c, string type)
        {
            switch (type)
            {
                case "Label": return c._LabelImages;
                case "Offer": return c._OfferImages;
                case "Video": return c._Videos;
                case "Html": return c._HtmlList;
                default: return c._Sounds;
            }
        }

        private void MediaTabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from the lists inside the tabs, so only changes of the
            // tab control itself are passed on.
            if (e.OriginalSource == MediaTabs && Space != null)
                Space.setSelectedMediaType(MediaTabs.SelectedIndex);
        }

        /// <summary>
        /// The file extensions each media list takes.
        /// </summary>
        private static string[] Extensions(string type)
        {
            // Compared with upper-cased extensions. For example, "photo.jpeg" gives ".JPEG" and is
            // accepted by the Label and Offer lists.
            switch (type)
            {
                case "Video": return new[] { ".MP4" };
                case "Html": return new[] { ".ZIP", ".HTML", ".HTM" };
                case "Sound": return new[] { ".MP3" };
                default: return new[] { ".PNG", ".JPG", ".JPEG" };
            }
        }

        /// <summary>
        /// Library files dropped on a media list join it as new media, saved with Save; files of another
        /// kind, files whose blob is gone and files the list holds already are left out.
        /// </summary>
        private async void MediaList_Drop(object sender, DragEventArgs e)
        {
            // The campaign is read once before the await, so a change of selection during the
            // check does not send the files to another content.
            Campaign_Ex campaign = Campaign;
            // The dragged data is expected to be a list of library items; any other data leaves
            // the handler.
            List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
            if (campaign == null || files == null)
                return;
            files = files.FindAll(i => i != null && i._IsFile);
            string type = (string)((FrameworkElement)sender).Tag;
            string[] extensions = Extensions(type);
            // For example, dropping clip.mp4 and photo.png on the Video list keeps clip.mp4 and
            // names .mp4 as the only type allowed.
            if (files.RemoveAll(i => !extensions.Contains(System.IO.Path.GetExtension(i._Name).ToUpper())) > 0)
                MessageBox.Show("You can add only " + string.Join(", ", extensions).ToLower() + " files here.", "Add media", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            // CheckFilesExist runs on a worker. Its first list holds the files whose data is
            // missing and its second the files found; only the second is added.
            List<List<LibraryMedia_Ex>> found = await Task.Factory.StartNew(() => campaign.CheckFilesExist(files));
            if (found[0].Count > 0)
                MessageBox.Show("Below files missing data from Library. Please upload again.\n\n" + string.Join("\n", found[0].Select(i => i._Name)), "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
            ObservableCollection<CntMedia_Ex> media = Media(campaign, type);
            // A file whose _Path is already in the list is skipped, so dropping it twice adds only
            // one item.
            foreach (LibraryMedia_Ex file in found[1])
                if (media.FirstOrDefault(i => i._Path == file._Path) == null)
                    media.Add(new CntMedia_Ex { _ID = Guid.NewGuid(), _ContentID = campaign._ID, _Path = file._Path, _Type = type, _IsNew = true, SqlFactory = campaign.SqlFactory });
        }

        private void SaveMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            CloudBlobContainer container = Space._Container;
            switch (MediaType)
            {
                // Each media store returns a list that counts as success when empty, while
                // questionnaires return a bool. Each busy setter sets the flag belonging to that
                // tab.
                case "Label": SaveAsync(Campaign, "Save labels", c => c.SaveLabelImages(container).Count == 0, (c, b) => c._SavingLabelImages = b); break;
                case "Offer": SaveAsync(Campaign, "Save offers", c => c.SaveOfferImages(container).Count == 0, (c, b) => c._SavingOfferImages = b); break;
                case "Video": SaveAsync(Campaign, "Save videos", c => c.SaveVideos(container).Count == 0, (c, b) => c._SavingVideos = b); break;
                case "Html": SaveAsync(Campaign, "Save html", c => c.SaveHtmls(container).Count == 0, (c, b) => c._SavingHtml = b); break;
                case "Sound": SaveAsync(Campaign, "Save sounds", c => c.SaveSounds(container).Count == 0, (c, b) => c._SavingSounds = b); break;
                default: SaveAsync(Campaign, "Save questionnaires", c => c.SaveQuestionnaries(), (c, b) => c._SavingQuestionnaries = b); break;
            }
        }

        /// <summary>
        /// Takes the selected media off the content; those that could not be removed stay and are named.
        /// </summary>
        private async void RemoveMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            Campaign_Ex campaign = Campaign;
            string type = MediaType;
            if (campaign == null)
                return;
            if (type == "Questionnaire")
            {
                RemoveQuestionnaire(campaign);
                return;
            }
            // The list is found by name from the tag, for example "VideoList" for the Video tab.
            List<CntMedia_Ex> items = ((ListBox)FindName(type + "List")).SelectedItems.Cast<CntMedia_Ex>().ToList();
            // Media never saved are only taken off the list; the stored ones are removed from the content.
            foreach (CntMedia_Ex item in items.FindAll(i => i._IsNew))
                Media(campaign, type).Remove(item);
            items.RemoveAll(i => i._IsNew);
            if (items.Count == 0)
                return;
            CloudBlobContainer container = Space._Container;
            Func<List<CntMedia_Ex>> remove;
            switch (type)
            {
                case "Label": remove = () => campaign.RemoveSelectedLabels(items, container); break;
                case "Offer": remove = () => campaign.RemoveSelectedOffers(items, container); break;
                case "Video": remove = () => campaign.RemoveSelectedVideos(items, container); break;
                case "Html": remove = () => campaign.RemoveSelectedHtmls(items, container); break;
                default: remove = () => campaign.RemoveSelectedSounds(items, container); break;
            }
            // The removal runs on a worker and returns the items it could not remove. The others
            // leave the collection after the await, back on the UI thread.
            List<CntMedia_Ex> failed = await Task.Factory.StartNew(remove);
            foreach (CntMedia_Ex item in items.Except(failed))
                Media(campaign, type).Remove(item);
            if (failed.Count > 0)
                MessageBox.Show("Removing below files failed. Please try again.\n\n" + string.Join("\n", failed.Select(i => i._FileName)), "Remove media", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void RemoveQuestionnaire(Campaign_Ex campaign)
        {
            // A questionnaire only added to _MyQuestionnaries has no link. A null link with no
            // match left in _Questionnaries therefore just drops it from the list, while a null
            // link with a match still present counts as a failure.
            Questionnarie_Ex quest = campaign._SelectedQuestionnarie;
            if (quest == null)
                return;
            ContentQuestionnaire_Ex link = campaign.RemoveQuestionnarie(quest);
            if (link == null && campaign._Questionnaries.Any(i => i._QuestionnaireID == quest._ID))
            {
                MessageBox.Show("Remove questionnaire has failed. Please try again.", "Remove questionnaire", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            campaign._Questionnaries.Remove(link);
            campaign._MyQuestionnaries.Remove(quest);
        }

        private void Questionnaires_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Questionnarie_Ex quest = ((ListBox)sender).SelectedItem as Questionnarie_Ex;
            // Adds the double-clicked questionnaire to the content's list once, matched by ID.
            if (Campaign != null && quest != null && !Campaign._MyQuestionnaries.Any(i => i._ID == quest._ID))
                Campaign._MyQuestionnaries.Add(quest);
        }

        /// <summary>
        /// Reloads the media list shown as it was saved.
        /// </summary>
        private void RevertMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            // The container is read on the UI thread before the work starts; only the video revert
            // uses it. The Questionnaire tab has nothing to revert.
            CloudBlobContainer container = Space._Container;
            Action<Campaign_Ex> revert;
            switch (MediaType)
            {
                case "Label": revert = c => c.RevertLabelImages(); break;
                case "Offer": revert = c => c.RevertOfferImages(); break;
                case "Video": revert = c => c.RevertVideos(container); break;
                case "Html": revert = c => c.RevertHtml(); break;
                case "Sound": revert = c => c.RevertSounds(); break;
                default: return;
            }
            // An exception from the revert becomes false, so the failure message shows; no busy
            // flag is set.
            SaveAsync(Campaign, "Revert", c => { try { revert(c); return true; } catch { return false; } }, (c, b) => { });
        }

        private void SaveUrlBtn_Click(object sender, RoutedEventArgs e)
        {
            Campaign_Ex campaign = Campaign;
            if (campaign == null || string.IsNullOrWhiteSpace(campaign._HtmlUrlPath))
                return;
            // The URL is trimmed once here and captured, so edits made while saving do not change
            // what is stored.
            string url = campaign._HtmlUrlPath.Trim();
            SaveAsync(campaign, "Save url", c =>
            {
                CntMedia_Ex saved = c.SaveUrlHtml(url);
                if (saved == null)
                    return false;
                c._HtmlUrl = saved;
                return true;
            }, (c, b) => c._SavingHtml = b);
        }

        private void RemoveUrlBtn_Click(object sender, RoutedEventArgs e)
        {
            Campaign_Ex campaign = Campaign;
            // Nothing happens when no URL has been saved.
            if (campaign != null && campaign._HtmlUrl != null)
                SaveAsync(campaign, "Remove url", c =>
                {
                    if (!c.RemoveHtmlUrl())
                        return false;
                    c._HtmlUrl = null;
                    c._HtmlUrlPath = null;
                    return true;
                }, (c, b) => c._RemovingHtmls = b);
        }

        private void SaveScheduleBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveAsync(Campaign, "Save schedule", c => c.SaveSchedule(), (c, b) => c._SavingSchedule = b);
        }

        /// <summary>
        /// A store ticked or unticked under the selected device is saved at once; a failed save puts the
        /// tick back.
        /// </summary>
        private void WhereBranchCheck_Click(object sender, RoutedEventArgs e)
        {
            CheckBox check = (CheckBox)sender;
            Branch_Ex branch = (Branch_Ex)check.DataContext;
            Device_Ex device = Campaign._SelectedDevice;
            // The branch, the device and the new tick are read on the UI thread before the work
            // runs on the worker.
            bool ticked = check.IsChecked == true;
            SaveAsync(Campaign, "Save where", c =>
            {
                if (c.SelectUnselectWhere(branch, device, ticked))
                    return true;
                // A failed save is undone by setting _IsAttached back to its state before the
                // click.
                branch._IsAttached = !ticked;
                return false;
            }, (c, b) => c._SavingWhere = b);
        }

        /// <summary>
        /// Reloads the content's devices, stores and places as saved, and selects the device selected
        /// before again.
        /// </summary>
        private void RevertWhereBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveAsync(Campaign, "Revert", c =>
            {
                if (!c.CancelWhereChanges())
                    return false;
                // The earlier device is looked up by ID in _AllDevices, because the reload may
                // give new objects. _OldSelectedDevice is then cleared, and _Devices is announced
                // as changed.
                if (c._OldSelectedDevice != null)
                    c._SelectedDevice = c._AllDevices.FirstOrDefault(i => i._ID == c._OldSelectedDevice._ID);
                c._OldSelectedDevice = null;
                c.SendPropertyChanged("_Devices");
                return true;
            }, (c, b) => c._RevertingWhere = b);
        }

        private void SaveOverlayBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveAsync(Campaign, "Save overlay", c => c.SaveOverlay(), (c, b) => c._SavingOverlay = b);
        }

        private void RemoveOverlayBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only a Yes answer removes the overlay.
            if (MessageBox.Show("Are you sure you want to remove the overlay?", "Remove overlay", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                SaveAsync(Campaign, "Remove overlay", c => c.DeleteOverlay(), (c, b) => c._RemovingOverlay = b);
        }

        /// <summary>
        /// Runs the store on a worker thread with its busy flag set; false is reported.
        /// </summary>
        public async void SaveAsync(Campaign_Ex campaign, string title, System.Func<Campaign_Ex, bool> save, System.Action<Campaign_Ex, bool> busy)
        {
            if (campaign == null)
                return;
            // The worker starts before the busy flag is set, and finally clears the flag whether
            // the save returns or throws. A false result shows the title in the message, for
            // example "Save schedule has failed. Please try again."
            var t = System.Threading.Tasks.Task<bool>.Factory.StartNew(() => save(campaign));
            busy(campaign, true);
            try
            {
                if (!await t)
                    MessageBox.Show(title + " has failed. Please try again.", title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                busy(campaign, false);
            }
        }
    }
}
