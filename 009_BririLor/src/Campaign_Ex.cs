/*
 * Extends Campaign with the state and loaders behind a campaign screen. Each bindable property
 * raises a change notification when set. Each Load*Async method runs its database queries on a
 * background task, keeps a loading flag raised while it awaits that task, and turns any exception
 * into a false result. LoadWhatDataAsync fills the country, media, questionnaire, app and settings
 * data, then starts LoadVideosSizeAsync to total the video blob sizes from Azure storage.
 * LoadWhereDataAsync reloads device or video-wall targets and then restores the selected device by
 * ID.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using PersistentLib;
using BririLor.Helpers;

namespace BririLor {
    [Serializable]
    public partial class Campaign_Ex : Campaign {
        bool _p_ContentWhereSelected;
        bool _p_IsSelected;
        Country_Ex _p_Country;
        long? _p_VideosSize;
        string _p_VideosSizeTxt;
        bool _p_LoadingWhatData;
        bool _p_LoadingWhenData;
        bool _p_LoadingWhereData;
        bool _p_SelectingWhere;
        /// <summary>
        /// Holds the selected device while the device list is rebuilt, so LoadWhereDataAsync can
        /// select the same device again from the new list.
        /// </summary>
        Device_Ex _p_OldSelectedDevice;
        bool _p_LoadingSettingsData;

        DateTime _p_OldStartDay;
        DateTime _p_OldFinishDay;
        string _p_OldStartTime;
        string _p_OldFinishTime;
        DateTime _p_MyStartTime;
        DateTime _p_MyFinishTime;
        bool _p_OldConsecutive;
        ObservableCollection<CampaignDay_Ex> _p_OldDays;
        ObservableCollection<CampaignDay_Ex> _p_Days;

        string _p_DevicesSearchText;
        List<Branch_Ex> _p_AllBranches;
        List<Device_Ex> _p_AllDevices;
        Device_Ex _p_SelectedDevice;
        ObservableCollection<DeviceCampaign_Ex> _p_WhereList;

        List<VideoWall_Ex> _p_VideoWalls;
        string _p_VideoWallSerachText;
        VideoWall_Ex _p_SelectedVideoWall;
        VideoWall_Ex _p_OldSelectedVideoWall;
        ObservableCollection<VideoWallWhere_Ex> _p_WallWhereList;

        ObservableCollection<CntMedia_Ex> _p_LabelImages;
        CntMedia_Ex _p_SelectedLabelImage;
        ObservableCollection<CntMedia_Ex> _p_OfferImages;
        CntMedia_Ex _p_SelectedOfferImage;
        ObservableCollection<CntMedia_Ex> _p_Videos;
        CntMedia_Ex _p_SelectedVideo;
        CntMedia_Ex _p_HtmlUrl;
        string _p_HtmlUrlPath;
        ObservableCollection<CntMedia_Ex> _p_HtmlList;
        CntMedia_Ex _p_SelectedHtml;
        ObservableCollection<CntMedia_Ex> _p_Sounds;
        CntMedia_Ex _p_SelectedSound;

        ObservableCollection<ContentQuestionnaire_Ex> _p_Questionnaries;
        ObservableCollection<Questionnarie_Ex> _p_MyQuestionnaries;
        ObservableCollection<Questionnarie_Ex> _p_QuestionnariesToDelete;
        bool _p_SavingQuestionnaries;
        Questionnarie_Ex _p_SelectedQuestionnarie;
        string _p_QuestFirstLanguage;
        string _p_QuestSecondLanguage;

        CntOverlay_Ex _p_MyOverlay;
        bool _p_HasImageOverlay;
        bool _p_HasHtmlOverlay;
        bool _p_HasDefaultLabelOverlay;
        bool _p_RevertingOverlay;
        bool _p_SavingOverlay;
        bool _p_RemovingOverlay;
        ObservableCollection<CntOverlay_Ex> _p_MyOverlays;
        bool _p_cornerSelectionResolved;

        bool _p_SavingApps;
        bool _p_RevertingApps;
        bool _p_RemovingApps;
        bool _p_AddingApps;
        ObservableCollection<PmAppCnt_Ex> _p_MyApps;
        PmAppCnt_Ex _p_SelectedApp;
        ObservableCollection<PmApp_Ex> _p_AllApps;
        PmApp_Ex _p_SelectedAppForPackets;
        bool _p_LoadingAppPackets;
        ObservableCollection<ContentAppPacket> _p_SelectedAppPackets;

        CntSetting_Ex _p_MySettings;
        CntSetting_Ex _p_OldSettings;
        ObservableCollection<Page_Ex> _p_Pages;
        ContentFirstPage_Ex _p_MyFirstPage;
        Page_Ex _p_OldFirstPage;
        bool _p_IsDefaultContent;
        bool _p_IsSettingDefaultContent;
        string _p_ForegroundColor;

        protected Country_Ex _p_MyCountry;
        protected int? _p_videowallid;
        protected Guid? _p_deviceid;
        protected Guid? _p_branchid;

        /// <summary>
        /// The ...Async service call is not awaited, so true only means the call was issued without
        /// throwing. A failure that happens later, after the call returns, does not reach this
        /// catch.
        /// </summary>
        private bool UpdateLastChangeTimestamp() {
            try {
                var serviceClient = new MyServices.MyServices();
                // If _IsVideoWall has no value, .Value throws, and the catch turns that into
                // false.
                serviceClient.UpdatePositionsLastSynecTimestampAsync(_ID.ToString(), _IsVideoWall.Value, _Environment);
                return (true);
            }
            catch {
                return (false);
            }
        }

        [XmlIgnore]
        public bool _ContentWhereSelected {
            get { return _p_ContentWhereSelected; }
            set {
                _p_ContentWhereSelected = value;
                SendPropertyChanged("_ContentWhereSelected");
            }
        }

        /// <summary>
        /// Read from application configuration on every get, and null when the key is absent.
        /// </summary>
        [XmlIgnore]
        public string _Environment => (System.Configuration.ConfigurationManager.AppSettings["Environment"]);

        [XmlIgnore]
        public bool _IsSelected {
            get { return _p_IsSelected; }
            set {
                _p_IsSelected = value;
                SendPropertyChanged("_IsSelected");
            }
        }

        [XmlIgnore]
        public bool _DeletingContent {
            get { return (_p_DeletingContent); }
            set {
                _p_DeletingContent = value;
                SendPropertyChanged("_DeletingContent");
            }
        }

        [XmlIgnore]
        public bool _IsSyncing {
            get { return (_p_IsSyncing); }
            set {
                _p_IsSyncing = value;
                SendPropertyChanged("_IsSyncing");
            }
        }

        [XmlIgnore]
        public bool _LoadingContent {
            get { return (_p_LoadingContent); }
            set {
                _p_LoadingContent = value;
                SendPropertyChanged("_LoadingContent");
            }
        }

        [XmlIgnore]
        public bool _LoadingContentResolved {
            get { return (_p_LoadingContentResolved); }
            set {
                _p_LoadingContentResolved = value;
                SendPropertyChanged("_LoadingContentResolved");
            }
        }

        [XmlIgnore]
        public Country_Ex _Country {
            get { return _p_Country; }
            set {
                _p_Country = value;
                SendPropertyChanged("_Country");
            }
        }

        /// <summary>
        /// The setter raises no notification, so LoadVideosSizeAsync raises "_VideosSizeTxt" itself
        /// once the total is complete.
        /// </summary>
        [XmlIgnore]
        public long? _VideosSize {
            get { return (_p_VideosSize); }
            set {
                _p_VideosSize = value;
            }
        }

        [XmlIgnore]
        public string _VideosSizeTxt {
            // While _VideosSize has a value, the text is rebuilt from it on every read, which
            // overwrites any text assigned through the setter. When _VideosSize is null, the last
            // stored text is returned.
            get {
                if (_VideosSize.HasValue) {
                    _p_VideosSizeTxt = PmHelper.BytesToString(_VideosSize.Value);
                }
                return (_p_VideosSizeTxt);
            }
            set {
                _p_VideosSizeTxt = value;
                SendPropertyChanged("_VideosSizeTxt");
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or observe its exceptions. The
        /// background task reads each video's blob length and stores it on the passed media
        /// objects. The continuation then copies the sizes onto matching items in _Videos and sums
        /// them.
        /// </summary>
        public async void LoadVideosSizeAsync(List<CntMedia_Ex> videos, Microsoft.WindowsAzure.Storage.Blob.CloudBlobContainer container) {
            var t = Task<List<CntMedia_Ex>>.Factory.StartNew(() => {
                try {
                    foreach (var vidMedia in videos) {
                        // Removes the container name and one separator from the front of the
                        // stored path to get the blob name. For example, "videos/a/b.mp4" in
                        // container "videos" (6 characters) becomes "a/b.mp4" after Remove(0, 7).
                        var blobPath = vidMedia._Path.Remove(0, container.Name.Length + 1);
                        var blob = container.GetBlockBlobReference(blobPath);
                        blob.FetchAttributes();
                        vidMedia._BlobSize = blob.Properties.Length;
                    }
                    return (videos);
                }
                catch {
                    return (videos);
                }
            });
            try {
                var result = await t;
                // Reset before summing, so the total reflects only this run and not an earlier
                // one.
                _VideosSize = 0;
                foreach (var item in result) {
                    // Skips videos that are no longer in _Videos. The list passed in can be a
                    // separate copy made before _Videos changed.
                    if (_Videos.FirstOrDefault(i => i._ID == item._ID) == null) continue;
                    _Videos.FirstOrDefault(i => i._ID == item._ID)._BlobSize = item._BlobSize;
                    _Videos.FirstOrDefault(i => i._ID == item._ID).SendPropertyChanged("_BlobSizeTxt");
                    _VideosSize = _VideosSize + item._BlobSize;
                }
                SendPropertyChanged("_VideosSizeTxt");
            }
            finally {
            }
        }

        [XmlIgnore]
        public bool _LoadingWhatData {
            get {
                return _p_LoadingWhatData;
            }
            set {
                _p_LoadingWhatData = value;
                SendPropertyChanged("_LoadingWhatData");
            }
        }

        /// <summary>
        /// Everything up to LoadSettings runs in one background task. A failure at any step leaves
        /// the properties assigned before it in place and skips the rest.
        /// </summary>
        public async void LoadWhatDataAsync(Microsoft.WindowsAzure.Storage.Blob.CloudBlobContainer container) {
            var t = Task<bool>.Factory.StartNew(() => {
                try {
                    // Country
                    _Country = Country_Ex.Find(SqlFactory, _CountryID.Value);
                    // Media
                    var medias = CntMedia_Ex.FindByContent(SqlFactory, _ID.Value);
                    // Media are split by the exact _Type strings and ordered by _No within each
                    // group.
                    _LabelImages = new ObservableCollection<CntMedia_Ex>(medias.FindAll(i => i._Type == "Label").OrderBy(i => i._No));
                    _OfferImages = new ObservableCollection<CntMedia_Ex>(medias.FindAll(i => i._Type == "Offer").OrderBy(i => i._No));
                    _Videos = new ObservableCollection<CntMedia_Ex>(medias.FindAll(i => i._Type == "Video").OrderBy(i => i._No));
                    _HtmlList = new ObservableCollection<CntMedia_Ex>(medias.FindAll(i => i._Type == "Html").OrderBy(i => i._No));
                    // Only the first "UrlMedia" entry is used; any further ones are ignored.
                    _HtmlUrl = medias.FirstOrDefault(i => i._Type == "UrlMedia");
                    // _HasHtmlUrl and _HasHtmlZip are always set to opposite values: a URL medium
                    // means URL mode, and its absence means zip mode.
                    if (_HtmlUrl != null) {
                        _HasHtmlUrl = true;
                        _HasHtmlZip = false;
                        _HtmlUrlPath = _HtmlUrl._Path;
                    }
                    else {
                        _HasHtmlUrl = false;
                        _HasHtmlZip = true;
                    }
                    _cornerSelectionResolved = false;
                    loadOverlayData();
                    _Sounds = new ObservableCollection<CntMedia_Ex>(medias.FindAll(i => i._Type == "Sound").OrderBy(i => i._No));
                    // Questionnarie
                    _MyQuestionnaries = new ObservableCollection<Questionnarie_Ex>(Questionnarie_Ex.FindByContent(SqlFactory, _ID.Value));
                    _Questionnaries = new ObservableCollection<ContentQuestionnaire_Ex>(ContentQuestionnaire_Ex.FindByContent(SqlFactory, _ID.Value));
                    OrderQuest();
                    // Apps
                    List<PmApp_Ex> l = new List<PmApp_Ex>();
                    List<PmApp_Ex> allApps = PmApp_Ex.FindAll(SqlFactory);
                    // _Country must already be loaded at this point, because the company apps are
                    // looked up through _Country._CompanyID.
                    var companyApps = PmAppCompany_Ex.FindByCompany(SqlFactory, _Country._CompanyID.Value);
                    foreach (var app in allApps) {
                        // An app is offered when it is global, or when the company has a
                        // PmAppCompany record with that app's ID. Global app A is always listed;
                        // non-global app B is listed only if companyApps contains _AppID == B._ID.
                        // A null _IsGlobal throws and ends the load with false.
                        if (app._IsGlobal.Value || (!app._IsGlobal.Value && companyApps.Find(i => i._AppID == app._ID) != null)) l.Add(app);
                    }
                    _AllApps = new ObservableCollection<PmApp_Ex>(l.OrderBy(i => i._Name));
                    _MyApps = new ObservableCollection<PmAppCnt_Ex>(PmAppCnt_Ex.FindByContent(SqlFactory, _ID.Value).OrderBy(i => i._No));
                    // Copies display names from the offered apps. An app attached to the content
                    // but not in _AllApps keeps its current _AppName.
                    foreach (var item in _MyApps) {
                        var tmpApp = _AllApps.FirstOrDefault(i => i._ID == item._AppID);
                        if (tmpApp != null) item._AppName = tmpApp._Name;
                    }
                    // Settings load inside the same task, which is why _LoadingSettingsData is
                    // raised and cleared together with _LoadingWhatData.
                    LoadSettings();
                    return (true);
                }
                catch {
                    return (false);
                }
            });
            try {
                // Both flags are cleared in finally, so the busy state ends even if the
                // continuation throws.
                _LoadingWhatData = true;
                _LoadingSettingsData = true;
                var result = await t;
                // This runs even when the load returned false, and is skipped while _Videos is
                // still null.
                if (_Videos != null) LoadVideosSizeAsync(_Videos.ToList(), container);
            }
            finally {
                _LoadingWhatData = false;
                _LoadingSettingsData = false;
            }
        }

        [XmlIgnore]
        public bool _LoadingWhenData {
            get {
                return _p_LoadingWhenData;
            }
            set {
                _p_LoadingWhenData = value;
                SendPropertyChanged("_LoadingWhenData");
            }
        }

        /// <summary>
        /// Only a campaign whose _IsContent is false loads days. For a content item the task
        /// returns true without touching _Days. The bool result is not used.
        /// </summary>
        public async void LoadWhenDataAsync() {
            var t = Task<bool>.Factory.StartNew(() => {
                try {
                    if (!_IsContent.Value) {
                        _Days = new ObservableCollection<CampaignDay_Ex>(CampaignDay_Ex.FindByCampaign(SqlFactory, _ID.Value));
                        foreach (var item in _Days) {
                            // Each day's times are replaced with a new BindingList sorted by
                            // _MyStartTime. Days whose _MyTimes is null are left as they are.
                            if (item._MyTimes != null) item._MyTimes = new BindingList<CampaignTime_Ex>(item._MyTimes.OrderBy(i => i._MyStartTime).ToList());
                        }
                        // Called only after every day's times have been sorted.
                        CopyCampaignWhenData2Old();
                    }
                    return (true);
                }
                catch {
                    return (false);
                }
            });
            try {
                _LoadingWhenData = true;
                var result = await t;
            }
            finally {
                _LoadingWhenData = false;
            }
        }

        [XmlIgnore]
        public bool _LoadingWhereData {
            get {
                return _p_LoadingWhereData;
            }
            set {
                _p_LoadingWhereData = value;
                SendPropertyChanged("_LoadingWhereData");
            }
        }

        [XmlIgnore]
        public bool _SelectingWhere {
            get {
                return _p_SelectingWhere;
            }
            set {
                _p_SelectingWhere = value;
                SendPropertyChanged("_SelectingWhere");
            }
        }

        [XmlIgnore]
        public Device_Ex _OldSelectedDevice {
            get {
                return _p_OldSelectedDevice;
            }
            set {
                _p_OldSelectedDevice = value;
            }
        }

        /// <summary>
        /// Both flags stay raised until the reload and the restore of the selected device are
        /// finished.
        /// </summary>
        public async void LoadWhereDataAsync() {
            var t = Task<bool>.Factory.StartNew(() => {
                try {
                    loadWhereDataGeneric();
                    return (true);
                }
                catch {
                    return (false);
                }
            });
            try {
                _SelectingWhere = true;
                _LoadingWhereData = true;
                var result = await t;
                // Finds the previous selection by ID in the rebuilt _AllDevices, so the selection
                // points at the fresh object. If the device is no longer listed, _SelectedDevice
                // becomes null.
                if (_OldSelectedDevice != null) _SelectedDevice = _AllDevices.FirstOrDefault(i => i._ID == _OldSelectedDevice._ID);
                // Cleared so a later reload does not restore a stale selection.
                _OldSelectedDevice = null;
                // Raised after the restore, so bindings read both the new device list and the new
                // selection.
                SendPropertyChanged("_SelectedDevice");
                SendPropertyChanged("_Devices");
            }
            finally {
                _SelectingWhere = false;
                _LoadingWhereData = false;
            }
        }

        /// <summary>
        /// A null _IsVideoWall throws here, which LoadWhereDataAsync turns into a false result.
        /// </summary>
        public void loadWhereDataGeneric() {
            if (_IsVideoWall.Value) {
                loadWallWhereData();
            }
            else {
                loadWhereData();
            }
        }

        private void loadWhereData() {
            // The current selection is mapped into the current _AllDevices before that list is
            // replaced, so LoadWhereDataAsync can match it by ID afterwards.
            if (_SelectedDevice != null) _OldSelectedDevice = _AllDevices.FirstOrDefault(i => i._ID == _SelectedDevice._ID);
            else _OldSelectedDevice = null;
            _SelectedDevice = null;
            _Country = Country_Ex.Find(SqlFactory, _CountryID.Value);
            var osList = OS_Ex.FindAll(SqlFactory);
            // Lists the active devices of the country's company, ordered by name. The true
            // argument is passed as the code shows it.
            _AllDevices = Device_Ex.FindByCompanyActive(SqlFactory, _Country._MyCompany._ID.Value, true).OrderBy(i => i._Name).ToList();
            foreach (var dev in _AllDevices) {
                // Attaches the OS whose ID equals the device's _OsID, or null when none matches.
                dev._MyOS = osList.FirstOrDefault(i => i._ID == dev._OsID);
            }
            _AllBranches = Branch_Ex.FindByCountry(SqlFactory, _Country._ID.Value).OrderBy(i => i._Name).ToList();
            _WhereList = new ObservableCollection<DeviceCampaign_Ex>(DeviceCampaign_Ex.FindByContentAndStorePlan(SqlFactory, _ID.Value));
            // Re-reads the campaign record only to refresh _WhereChangeTimestamp; no other field
            // of the fresh record is copied.
            var campaign = Find(SqlFactory, _ID.Value);
            _WhereChangeTimestamp = campaign._WhereChangeTimestamp;
        }

        [XmlIgnore]
        public bool _LoadingSettingsData {
            get {
                return _p_LoadingSettingsData;
            }
            set {
                _p_LoadingSettingsData = value;
                SendPropertyChanged("_LoadingSettingsData");
            }
        }
    }
}
