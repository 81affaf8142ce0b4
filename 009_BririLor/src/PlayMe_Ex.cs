/*
 * Adds view-model state and editing operations to the PlayMe record for one packet. LoadDataAsync
 * runs the database queries on a worker task, then raises change notifications and picks the
 * current template and currency after the await. The template and currency selection setters start
 * a background save when the new choice differs from the stored baseline, and roll the selection
 * back if the save fails. Category, device and video edits write link or data rows and then call
 * UpdateLastChangeTimestamp to tell a web service the packet changed. Saving and removing videos
 * also raises or lowers a use counter kept in blob metadata under a short lease.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PersistentLib;
using BririLor.MyServices;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Configuration;

namespace BririLor
{
    /// <summary>
    /// Most view-state properties below carry XmlIgnore, which keeps them out of XML serialization
    /// of this serializable record.
    /// </summary>
    [Serializable()]
    public class PlayMe_Ex : PlayMe
    {
        
        /// <summary>
        /// Read from the application's settings on every access rather than cached;
        /// UpdateLastChangeTimestamp sends it along with the packet ID.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string _Environment
        {
            get { return System.Configuration.ConfigurationManager.AppSettings["Environment"]; }
        }

        /// <summary>
        /// The service's Async method is not awaited, so true means only that the proxy was built
        /// and the call started without throwing. False covers any exception raised while doing so.
        /// No caller in this class reads the return value.
        /// </summary>
        public bool UpdateLastChangeTimestamp()
        {
            try
            {
                // A new service proxy is created for each call; nothing is kept between calls.
                MyServices.MyServices ws = new MyServices.MyServices();
                ws.UpdatePositionsLastSyncTimestampFromAppPacketAsync(this._ID.ToString(), _Environment);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Busy flag that LoadDataAsync raises while it awaits its worker task; the setter notifies
        /// so bound controls can show progress.
        /// </summary>
        private bool _p_LoadingData;
        [System.Xml.Serialization.XmlIgnore]
        public bool _LoadingData
        {
            get { return _p_LoadingData; }
            set
            {
                _p_LoadingData = value;
                SendPropertyChanged("_LoadingData");
            }
        }

        /// <summary>
        /// Declared async void, so callers can neither await it nor catch its errors. The queries
        /// run on a thread-pool task. The code after the await resumes on the caller's context and
        /// only raises notifications and picks selections from what the task loaded.
        /// </summary>
        public async void LoadDataAsync()
        {
            // Everything in this lambda runs off the calling thread, and the properties it sets
            // raise their change notifications from that thread.
            Task<LoadDataResult> StartTask = Task<LoadDataResult>.Factory.StartNew(() =>
            {
                // The video list starts empty, so a failure partway through still hands an empty,
                // usable list back to the continuation.
                LoadDataResult result = new LoadDataResult();
                result.result = true;
                result._videos = new List<PmAppData_Ex>();

                try
                {
                    // Categories linked to this packet, in their stored _No order.
                    _MyCategories = new ObservableCollection<PlayMeCateg_Ex>(PlayMeCateg_Ex.FindByPlayMe(SqlFactory, _ID.Value).OrderBy(i => i._No));
                    // Setting _AllCategories also notifies _SearchedCategories, so the filtered
                    // view refreshes with the new list.
                    _AllCategories = PlayMeCateg_Ex.FindByCompany(SqlFactory, _CompanyID.Value).OrderBy(i => i._Name).ToList();
                    // Only the company's active devices are offered as candidates to add.
                    _AllDevices = Device_Ex.FindByCompanyActive(SqlFactory, _CompanyID.Value, true);
                    _MyDevices = new ObservableCollection<PlayMeDevice_Ex>(PlayMeDevice_Ex.FindByPlayMe(SqlFactory, _ID.Value).OrderBy(i => i._No));

                    // Templates
                    List<PmAppTemplate_Ex> GlobalTemplates = PmAppTemplate_Ex.FindByAppGlobalAll(SqlFactory, _AppID.Value);
                    // Global templates come first in the order they were loaded, then this
                    // company's templates sorted by name. For example, two global and three local
                    // templates give five entries, with the globals at indexes 0 and 1.
                    List<PmAppTemplate_Ex> LocalTemplates = PmAppTemplate_Ex.FindByAppCustomer(SqlFactory, _AppID.Value, _CompanyID.Value).OrderBy(i => i._Name).ToList();
                    List<PmAppTemplate_Ex> AllTemplates = new List<PmAppTemplate_Ex>();
                    AllTemplates.AddRange(GlobalTemplates);
                    AllTemplates.AddRange(LocalTemplates);
                    _Templates = new ObservableCollection<PmAppTemplate_Ex>(AllTemplates);

                    // Currencies
                    _CurrencyList = new ObservableCollection<Currency_Ex>(Currency_Ex.FindAll(SqlFactory).OrderBy(i => i._Country));

                    // Buttons Icon
                    PmAppBtnIcon_Ex DefaultBtnIcon = PmAppBtnIcon_Ex.FindByAppDefault(SqlFactory, _AppID.Value);
                    // The packet's own icon wins over the app default. If neither exists,
                    // _ButtonIcon ends up null.
                    PmAppBtnIcon_Ex AppBtnIcon = PmAppBtnIcon_Ex.FindByAppPacket(SqlFactory, _ID.Value);
                    if (AppBtnIcon != null)
                        _ButtonIcon = AppBtnIcon;
                    else
                        _ButtonIcon = DefaultBtnIcon;

                    // Custom images and Sounds
                    List<PmAppData_Ex> objects = PmAppData_Ex.FindByAppPacketFiles(SqlFactory, _ID.Value);
                    // When the packet has no files, _Logo and _DefaultMusicFile keep their
                    // previous values instead of being cleared. List.Find returns null when no
                    // entry has the wanted type.
                    if (objects != null && objects.Count > 0)
                    {
                        _Logo = objects.Find(i => i._Type == PlayMe_Ex.DataObjectType.LOGO_ICON);
                        _DefaultMusicFile = objects.Find(i => i._Type == PlayMe_Ex.DataObjectType.DEFAULT_SOUND);
                    }

                    // Videos
                    List<PmAppData_Ex> entries = PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _ID.Value, _ID.Value, false);
                    // The same query also returns other data types; only VIDEO_FILE entries are
                    // kept, sorted by _No. RevertVideos repeats exactly this selection.
                    result._videos = entries.FindAll(i => i._Type == PlayMe_Ex.DataObjectType.VIDEO_FILE).OrderBy(i => i._No).ToList();

                    return result;
                }
                catch
                {
                    // The continuation never reads result.result. After a failure it shows
                    // whatever the task loaded before the exception, and the video list stays
                    // empty.
                    result.result = false;
                    return result;
                }
            });

            // The flag is set after the task has already started, so it covers the await rather
            // than the start of the work.
            _LoadingData = true;
            try
            {
                LoadDataResult result = await StartTask;

                // Images and Sounds
                SendPropertyChanged("_Logo");
                // _Logo and _DefaultMusicFile were already notified by their setters on the worker
                // thread; these calls repeat the notifications from the resumed context.
                SendPropertyChanged("_DefaultMusicFile");

                // Videos
                _MyVideos = new ObservableCollection<PmAppData_Ex>(result._videos);
                // The _MyVideos setter has already raised this notification and the one for
                // _HasVideos, so this call repeats it.
                SendPropertyChanged("_MyVideos");

                // Templates
                if (_Templates != null)
                {
                    // With a stored _TemplateID the matching template is picked. Without one, the
                    // first template flagged _IsDefault is picked, which is how a null ID written
                    // by SaveTemplateAsync is read back.
                    if (this._TemplateID.HasValue)
                        _MyTemplate = _Templates.FirstOrDefault(i => i._ID == this._TemplateID);
                    else
                        _MyTemplate = _Templates.FirstOrDefault(i => i._IsDefault.Value == true);

                    // Because _MyTemplate already holds the same object, the _SelectedTemplate
                    // setter sees no change and starts no save. Reversing these two assignments
                    // would write the template back to the database on every load.
                    _SelectedTemplate = _MyTemplate;
                }
                SendPropertyChanged("_SelectedTemplate");

                // Currencies
                if (_CurrencyList != null)
                {
                    // Without a stored _CurrencyID nothing is preselected; unlike templates, there
                    // is no default fallback. _MyCurrency is set first so that the setter does not
                    // trigger SaveCurrencyAsync.
                    if (this._CurrencyID.HasValue)
                    {
                        _MyCurrency = _CurrencyList.FirstOrDefault(i => i._ID == this._CurrencyID);
                        _SelectedCurrency = _MyCurrency;
                    }
                }
                SendPropertyChanged("_SelectedCurrency");

                // Buttons Icon
                SendPropertyChanged("_ButtonIcon");
                // The icon's _Blob and _CompanyID notifications are raised as well, so bindings on
                // the nested object refresh. They are skipped when no icon was found.
                if (_ButtonIcon != null)
                {
                    _ButtonIcon.SendPropertyChanged("_Blob");
                    _ButtonIcon.SendPropertyChanged("_CompanyID");
                }
            }
            finally
            {
                _LoadingData = false;
            }
        }

        /// <summary>
        /// Busy flag without XmlIgnore, so XML serialization writes it out with the record.
        /// </summary>
        private bool _p_Deleting;
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set
            {
                _p_Deleting = value;
                SendPropertyChanged("_Deleting");
            }
        }

        /// <summary>
        /// Returns a status word rather than a bool. It returns "used" when content rows reference
        /// this packet or when the lookup returns null, "ok" only for an empty list, and "failed"
        /// if the query throws.
        /// </summary>
        public string CheckUsedInContent()
        {
            try
            {
                List<PmAppCnt_Ex> list = PmAppCnt_Ex.FindByAppPacket(SqlFactory, this._ID.Value);
                if (list == null || (list != null && list.Count > 0))
                    return "used";

                return "ok";
            }
            catch
            {
                return "failed";
            }
        }

        /// <summary>
        /// Categories linked to this packet in display order. UpdateCategNos and ReorderCategories
        /// walk this collection and write its positions back to the link rows.
        /// </summary>
        private ObservableCollection<PlayMeCateg_Ex> _p_MyCategories;
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<PlayMeCateg_Ex> _MyCategories
        {
            get { return _p_MyCategories; }
            set
            {
                _p_MyCategories = value;
                SendPropertyChanged("_MyCategories");
            }
        }

        /// <summary>
        /// The company's full category list, sorted by name, which _SearchedCategories filters.
        /// </summary>
        private List<PlayMeCateg_Ex> _p_AllCategories;
        [System.Xml.Serialization.XmlIgnore]
        public List<PlayMeCateg_Ex> _AllCategories
        {
            get { return _p_AllCategories; }
            set
            {
                _p_AllCategories = value;
                SendPropertyChanged("_AllCategories");
                SendPropertyChanged("_SearchedCategories");
            }
        }

        /// <summary>
        /// Setting the filter text re-notifies _SearchedCategories, which is rebuilt on each read.
        /// </summary>
        private string _p_SearchCategoriesText;
        [System.Xml.Serialization.XmlIgnore]
        public string _SearchCategoriesText
        {
            get { return _p_SearchCategoriesText; }
            set
            {
                _p_SearchCategoriesText = value;
                SendPropertyChanged("_SearchCategoriesText");
                SendPropertyChanged("_SearchedCategories");
            }
        }

        /// <summary>
        /// Built fresh on every read, so bindings see changes only through the notifications raised
        /// by _AllCategories and _SearchCategoriesText. Matching is a case-insensitive substring
        /// test on the trimmed text: "  pop " becomes "POP" and matches a category named "Pop
        /// Hits". Blank or whitespace-only text returns every category; a null _AllCategories
        /// returns an empty collection.
        /// </summary>
        public ObservableCollection<PlayMeCateg_Ex> _SearchedCategories
        {
            get
            {
                if (_AllCategories != null)
                {
                    if ((_SearchCategoriesText ?? "").Trim() == "")
                        return new ObservableCollection<PlayMeCateg_Ex>(_AllCategories);
                    else
                        return new ObservableCollection<PlayMeCateg_Ex>((_AllCategories ?? new List<PlayMeCateg_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_SearchCategoriesText ?? "").Trim().ToUpper())));
                }
                else
                    return new ObservableCollection<PlayMeCateg_Ex>();
            }
        }

        /// <summary>
        /// Selecting a category starts that category's LoadDataAsync for this packet before
        /// notifying. The setter does not wait for that call.
        /// </summary>
        private PlayMeCateg_Ex _p_SelectedCateg;
        [System.Xml.Serialization.XmlIgnore]
        public PlayMeCateg_Ex _SelectedCateg
        {
            get { return _p_SelectedCateg; }
            set
            {
                _p_SelectedCateg = value;
                if (_p_SelectedCateg != null)
                    _p_SelectedCateg.LoadDataAsync(this._ID.Value);

                SendPropertyChanged("_SelectedCateg");
            }
        }

        /// <summary>
        /// Reloads _MyCategories from the database first, so the duplicate check and the next
        /// position use stored state rather than unsaved edits. Returns the inserted link on
        /// success, an empty new PlayMeCategPlayMe_Ex when the category is already linked, and null
        /// if anything throws. Callers must tell the empty object apart from a real one.
        /// </summary>
        public PlayMeCategPlayMe_Ex AddCategory(PlayMeCateg_Ex categ)
        {
            try
            {
                this._MyCategories = new ObservableCollection<PlayMeCateg_Ex>(PlayMeCateg_Ex.FindByPlayMe(this.SqlFactory, _ID.Value).OrderBy(i => i._No));

                // The duplicate check compares category _ID values.
                if (this._MyCategories.FirstOrDefault(i => i._ID == categ._ID) == null)
                {
                    PlayMeCategPlayMe_Ex unit = new PlayMeCategPlayMe_Ex();
                    unit._PlayMeID = this._ID;
                    unit._PlayMeCategID = categ._ID;
                    // The new link goes after the highest existing position: positions 0, 1 and 4
                    // give 5, and an empty list starts at 0. The byte cast keeps only the low
                    // eight bits, so a maximum of 255 wraps to 0.
                    if (this._MyCategories.Count > 0)
                        unit._No = (byte)(this._MyCategories.Max(i => i._No) + 1);
                    else
                        unit._No = 0;

                    // Insert runs through the SqlFactory assigned here, which is the packet's own.
                    unit.SqlFactory = this.SqlFactory;
                    unit.Insert();

                    UpdateLastChangeTimestamp();
                    return unit;
                }
                else
                    return new PlayMeCategPlayMe_Ex();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes positions only for categories flagged _HasChanged, copying each category's _No
        /// into the link row found by packet and category ID. Each flag is cleared after its row is
        /// written. If a later row throws, the earlier rows stay written and unflagged, and the
        /// method returns false. The timestamp is sent only when at least one row changed.
        /// </summary>
        public bool UpdateCategNos()
        {
            try
            {
                bool updated = false;

                foreach (PlayMeCateg_Ex categ in this._MyCategories)
                {
                    if (categ._HasChanged)
                    {
                        PlayMeCategPlayMe_Ex unit = PlayMeCategPlayMe_Ex.Find(this.SqlFactory, _ID.Value, categ._ID.Value);
                        unit._No = categ._No;
                        unit.Update();
                        categ._HasChanged = false;
                        updated = true;
                    }
                }

                if (updated)
                    UpdateLastChangeTimestamp();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// For each category, deletes this packet's data objects under that category and then the
        /// link row. It passes true here, where RemoveDevices passes false to the same call. The
        /// timestamp is sent even for an empty list. A throw stops the loop, leaves the earlier
        /// categories removed, and returns false.
        /// </summary>
        public bool RemoveCategories(List<PlayMeCateg_Ex> list)
        {
            try
            {
                foreach (PlayMeCateg_Ex categ in list)
                {
                    PmAppData_Ex.DeleteByAppPacketObjects(this.SqlFactory, this._ID.Value, categ._ID.Value, true);
                    PlayMeCategPlayMe_Ex.DeleteByPlayMeCateg(this.SqlFactory, _ID.Value, categ._ID.Value);
                }

                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Makes each category's stored _No equal its current index in _MyCategories. Example:
        /// after the category at index 2 is moved to the top, the items now at 0, 1 and 2 have
        /// stored _No 2, 0 and 1. All three are rewritten; positions that did not move cause no
        /// write.
        /// </summary>
        public bool ReorderCategories()
        {
            try
            {
                bool updated = false;
                foreach (PlayMeCateg_Ex categ in this._MyCategories)
                {
                    // The index is that of the first entry with the same _ID, so two entries
                    // sharing an ID would both get the first one's index.
                    int CurrentIndex = this._MyCategories.IndexOf(this._MyCategories.Where(X => X._ID == categ._ID).First());
                    if (categ._No != CurrentIndex)
                    {
                        categ._No = CurrentIndex;
                        PlayMeCategPlayMe_Ex unit = PlayMeCategPlayMe_Ex.Find(SqlFactory, _ID.Value, categ._ID.Value);
                        unit._No = categ._No;
                        unit.Update();
                        updated = true;
                    }
                }

                if (updated)
                    UpdateLastChangeTimestamp();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The setter notifies only _SearchedDevices, not _AllDevices itself.
        /// </summary>
        private List<Device_Ex> _p_AllDevices;
        [System.Xml.Serialization.XmlIgnore]
        public List<Device_Ex> _AllDevices
        {
            get { return _p_AllDevices; }
            set
            {
                _p_AllDevices = value;
                SendPropertyChanged("_SearchedDevices");
            }
        }

        private string _p_SearchDeviceNameText;
        [System.Xml.Serialization.XmlIgnore]
        public string _SearchDeviceNameText
        {
            get { return _p_SearchDeviceNameText; }
            set
            {
                _p_SearchDeviceNameText = value;
                SendPropertyChanged("_SearchDeviceNameText");
                SendPropertyChanged("_SearchedDevices");
            }
        }

        private string _p_SearchDeviceCodeText;
        [System.Xml.Serialization.XmlIgnore]
        public string _SearchDeviceCodeText
        {
            get { return _p_SearchDeviceCodeText; }
            set
            {
                _p_SearchDeviceCodeText = value;
                SendPropertyChanged("_SearchDeviceCodeText");
                SendPropertyChanged("_SearchedDevices");
            }
        }

        /// <summary>
        /// A device matches only if its code contains the trimmed code text and its name contains
        /// the trimmed name text, ignoring case. Once either filter has text, devices with a null
        /// code or name drop out, even for the empty filter, because empty text matches any
        /// non-null string. Text made only of spaces counts as non-empty here. Both filters null or
        /// empty return every device.
        /// </summary>
        public ObservableCollection<Device_Ex> _SearchedDevices
        {
            get
            {
                if (_AllDevices != null)
                {
                    if (string.IsNullOrEmpty(_SearchDeviceNameText) && string.IsNullOrEmpty(_SearchDeviceCodeText))
                        return new ObservableCollection<Device_Ex>(_AllDevices);
                    else
                        return new ObservableCollection<Device_Ex>((_AllDevices.ToList() ?? new List<Device_Ex>()).FindAll(c => c._Code != null && c._Code.ToUpper().Contains((_SearchDeviceCodeText ?? "").Trim().ToUpper()) && c._Name != null && c._Name.ToUpper().Contains((_SearchDeviceNameText ?? "").Trim().ToUpper())));
                }
                else
                    return new ObservableCollection<Device_Ex>();
            }
        }

        /// <summary>
        /// Device links for this packet in display order. Each PlayMeDevice_Ex is itself a row,
        /// which UpdateDeviceNos and ReorderDevices update directly.
        /// </summary>
        private ObservableCollection<PlayMeDevice_Ex> _p_MyDevices;
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<PlayMeDevice_Ex> _MyDevices
        {
            get { return _p_MyDevices; }
            set
            {
                _p_MyDevices = value;
                SendPropertyChanged("_MyDevices");
            }
        }

        /// <summary>
        /// Selecting a device link starts that link's LoadDataAsync for this packet before
        /// notifying, without waiting for it.
        /// </summary>
        private PlayMeDevice_Ex _p_SelectedDevice;
        [System.Xml.Serialization.XmlIgnore]
        public PlayMeDevice_Ex _SelectedDevice
        {
            get { return _p_SelectedDevice; }
            set
            {
                _p_SelectedDevice = value;
                if (_p_SelectedDevice != null)
                    _p_SelectedDevice.LoadDataAsync(this._ID.Value);

                SendPropertyChanged("_SelectedDevice");
            }
        }

        /// <summary>
        /// Reloads _MyDevices from the database, then builds a link row with a fresh Guid and a
        /// copy of the device's name and code. Unlike AddCategory, it does not look for an existing
        /// link, so each call inserts a new row. Positions follow the same max-plus-one rule and
        /// byte cast. Returns the inserted row, or null if any step throws.
        /// </summary>
        public PlayMeDevice_Ex AddDevice(Device_Ex dev)
        {
            try
            {
                _MyDevices = new ObservableCollection<PlayMeDevice_Ex>(PlayMeDevice_Ex.FindByPlayMe(this.SqlFactory, _ID.Value).OrderBy(i => i._No));

                PlayMeDevice_Ex unit = new PlayMeDevice_Ex();
                unit._ID = Guid.NewGuid();
                unit._PlayMeID = this._ID;
                unit._DeviceID = dev._ID;
                unit._DeviceName = dev._Name;
                unit._DeviceCode = dev._Code;
                if (_MyDevices.Count > 0)
                    unit._No = (byte)(_MyDevices.Max(i => i._No) + 1);
                else
                    unit._No = 0;

                // Insert in PmAppPacketDevices if required
                PmAppPacketDevice_Ex PmAppPacketDevice = PmAppPacketDevice_Ex.Find(this.SqlFactory, dev._ID.Value, _ID.Value);
                // Find takes the device ID before the packet ID. The packet-device row is inserted
                // only when missing, so a second link for the same device reuses the existing row.
                if (PmAppPacketDevice == null)
                {
                    PmAppPacketDevice = new PmAppPacketDevice_Ex();
                    PmAppPacketDevice._DeviceID = dev._ID;
                    PmAppPacketDevice._PmAppPacketID = _ID;
                    PmAppPacketDevice.SqlFactory = SqlFactory;
                    PmAppPacketDevice.Insert();
                }

                // The packet-device row is inserted before the link row. If the link insert
                // throws, that row remains and the method returns null.
                unit.SqlFactory = this.SqlFactory;
                unit.Insert();

                UpdateLastChangeTimestamp();
                return unit;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same pattern as UpdateCategNos, except the links are the collection's own objects, so
        /// each flagged one is saved with its own Update and no lookup is needed.
        /// </summary>
        public bool UpdateDeviceNos()
        {
            try
            {
                bool updated = false;

                foreach (PlayMeDevice_Ex dev in this._MyDevices)
                {
                    if (dev._HasChanged)
                    {
                        dev.Update();
                        dev._HasChanged = false;
                        updated = true;
                    }
                }

                if (updated)
                    UpdateLastChangeTimestamp();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// For each link, deletes this packet's data objects keyed by the link's own _ID, then the
        /// link itself, then the packet-device row looked up by the link's _DeviceID. The timestamp
        /// is sent even for an empty list. A throw stops the loop and returns false, leaving the
        /// earlier removals done.
        /// </summary>
        public bool RemoveDevices(List<PlayMeDevice_Ex> list)
        {
            try
            {
                foreach (PlayMeDevice_Ex dev in list)
                {
                    PmAppData_Ex.DeleteByAppPacketObjects(this.SqlFactory, this._ID.Value, dev._ID.Value, false);
                    dev.Delete();

                    // Delete in PmAppPacketDevices if required
                    PmAppPacketDevice_Ex PmAppPacketDevice = PmAppPacketDevice_Ex.Find(this.SqlFactory, dev._DeviceID.Value, _ID.Value);
                    // The packet-device row is deleted only when it is found; a missing row is not
                    // treated as an error.
                    if (PmAppPacketDevice != null)
                        PmAppPacketDevice.Delete();
                }

                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same index rule as ReorderCategories, but each changed link is written directly. For
        /// example, swapping two adjacent devices rewrites only those two rows.
        /// </summary>
        public bool ReorderDevices()
        {
            try
            {
                bool updated = false;
                foreach (PlayMeDevice_Ex dev in this._MyDevices)
                {
                    int CurrentIndex = this._MyDevices.IndexOf(this._MyDevices.Where(X => X._ID == dev._ID).First());
                    if (dev._No != CurrentIndex)
                    {
                        dev._No = CurrentIndex;
                        dev.Update();
                        updated = true;
                    }
                }

                if (updated)
                    UpdateLastChangeTimestamp();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This flag and the other bool properties of the same shape below are busy flags whose
        /// setters raise change notifications for the UI.
        /// </summary>
        private bool _p_SavingDefaultMusicVolume;
        [System.Xml.Serialization.XmlIgnore]
        public bool _SavingDefaultMusicVolume
        {
            get { return _p_SavingDefaultMusicVolume; }
            set
            {
                _p_SavingDefaultMusicVolume = value;
                SendPropertyChanged("_SavingDefaultMusicVolume");
            }
        }

        private bool _p_SavingIdleTime;
        [System.Xml.Serialization.XmlIgnore]
        public bool _SavingIdleTime
        {
            get { return _p_SavingIdleTime; }
            set
            {
                _p_SavingIdleTime = value;
                SendPropertyChanged("_SavingIdleTime");
            }
        }

        /// <summary>
        /// The packet's LOGO_ICON data object, or null, as filled by LoadDataAsync.
        /// </summary>
        private PmAppData_Ex _p_Logo;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _Logo
        {
            get { return _p_Logo; }
            set
            {
                _p_Logo = value;
                SendPropertyChanged("_Logo");
            }
        }

        private bool _p_RemovingLogo;
        [System.Xml.Serialization.XmlIgnore]
        public bool _RemovingLogo
        {
            get { return _p_RemovingLogo; }
            set
            {
                _p_RemovingLogo = value;
                SendPropertyChanged("_RemovingLogo");
            }
        }

        /// <summary>
        /// Global templates followed by company templates, in the order LoadDataAsync builds them.
        /// </summary>
        ObservableCollection<PmAppTemplate_Ex> _p_Templates;
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<PmAppTemplate_Ex> _Templates
        {
            get { return _p_Templates; }
            set
            {
                _p_Templates = value;
                SendPropertyChanged("_Templates");
            }
        }

        /// <summary>
        /// The template last known to be stored for this packet. Its setter raises no notification;
        /// it serves only as the baseline the _SelectedTemplate setter compares against.
        /// </summary>
        private PmAppTemplate_Ex _p_MyTemplate;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppTemplate_Ex _MyTemplate
        {
            get { return _p_MyTemplate; }
            set { _p_MyTemplate = value; }
        }

        private PmAppTemplate_Ex _p_SelectedTemplate;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppTemplate_Ex _SelectedTemplate
        {
            get { return _p_SelectedTemplate; }
            set
            {
                _p_SelectedTemplate = value;
                SendPropertyChanged("_SelectedTemplate");
                // A save starts only when the new selection is non-null and differs from the
                // baseline. Setting the baseline back, as the rollback in SaveTemplateAsync does,
                // therefore starts no second save.
                if (_p_SelectedTemplate != null && _p_SelectedTemplate != _MyTemplate)
                    SaveTemplateAsync(_p_SelectedTemplate);
            }
        }

        /// <summary>
        /// Runs the update on a worker task and then settles the baseline. On success the new
        /// selection becomes the stored one. On failure the selection returns to _MyTemplate, which
        /// equals the baseline and so starts no further save. Callers get no completion signal
        /// other than the _SavingSelectedTemplate flag.
        /// </summary>
        public async void SaveTemplateAsync(PmAppTemplate_Ex template)
        {
            Task<bool> StartTask = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // The global default template (default flag set and no company) is stored as a
                    // null _TemplateID, which LoadDataAsync maps back to the default-flagged
                    // template. Any other template is stored by its ID.
                    if (template._IsDefault.Value == true && template._CompanyID.HasValue == false)
                        _TemplateID = null;
                    else
                        _TemplateID = template._ID;

                    // Writes the whole PlayMe row through the overridden Update, which raises the
                    // On_Updating and On_Updated events around the write.
                    this.Update();

                    UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            // Set after the task has started, in the same order as in LoadDataAsync.
            _SavingSelectedTemplate = true;

            try
            {
                bool result = await StartTask;
                if (result)
                    _MyTemplate = _SelectedTemplate;
                else
                    _SelectedTemplate = _MyTemplate;
            }
            finally
            {
                _SavingSelectedTemplate = false;
            }
        }

        /// <summary>
        /// The packet's own icon when it has one, otherwise the app default; RmoveButtonIcon resets
        /// it to the default.
        /// </summary>
        private PmAppBtnIcon_Ex _p_ButtonIcon;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppBtnIcon_Ex _ButtonIcon
        {
            get { return _p_ButtonIcon; }
            set
            {
                _p_ButtonIcon = value;
                SendPropertyChanged("_ButtonIcon");
            }
        }

        private bool _p_RemovingButtonIcon;
        [System.Xml.Serialization.XmlIgnore]
        public bool _RemovingButtonIcon
        {
            get { return _p_RemovingButtonIcon; }
            set
            {
                _p_RemovingButtonIcon = value;
                SendPropertyChanged("_RemovingButtonIcon");
            }
        }

        /// <summary>
        /// Deletes the packet's own icon, if it has one, and falls back to the app default. The app
        /// default icon itself is never deleted.
        /// </summary>
        public bool RmoveButtonIcon()
        {
            try
            {
                // Only the packet's own icon is deleted; the shared app default icon is kept.
                PmAppBtnIcon_Ex mycustomicon = PmAppBtnIcon_Ex.FindByAppPacket(this.SqlFactory, _ID.Value);
                if (mycustomicon != null)
                    mycustomicon.Delete();
                // The app default may be absent, in which case _ButtonIcon becomes null.
                this._ButtonIcon = PmAppBtnIcon_Ex.FindByAppDefault(this.SqlFactory, _AppID.Value);

                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool _p_SavingSelectedTemplate;
        [System.Xml.Serialization.XmlIgnore]
        public bool _SavingSelectedTemplate
        {
            get { return _p_SavingSelectedTemplate; }
            set
            {
                _p_SavingSelectedTemplate = value;
                SendPropertyChanged("_SavingSelectedTemplate");
            }
        }

        /// <summary>
        /// All currencies, sorted by country, as loaded by LoadDataAsync.
        /// </summary>
        ObservableCollection<Currency_Ex> _p_CurrencyList;
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<Currency_Ex> _CurrencyList
        {
            get { return _p_CurrencyList; }
            set
            {
                _p_CurrencyList = value;
                SendPropertyChanged("_CurrencyList");
            }
        }

        /// <summary>
        /// Baseline for the currency selection, playing the same role as _MyTemplate; its setter
        /// raises no notification.
        /// </summary>
        private Currency_Ex _p_MyCurrency;
        [System.Xml.Serialization.XmlIgnore]
        public Currency_Ex _MyCurrency
        {
            get { return _p_MyCurrency; }
            set { _p_MyCurrency = value; }
        }

        private Currency_Ex _p_SelectedCurrency;
        [System.Xml.Serialization.XmlIgnore]
        public Currency_Ex _SelectedCurrency
        {
            get { return _p_SelectedCurrency; }
            set
            {
                _p_SelectedCurrency = value;
                SendPropertyChanged("_SelectedCurrency");
                // Same rule as for templates: only a non-null selection that differs from
                // _MyCurrency starts a save.
                if (_p_SelectedCurrency != null && _p_SelectedCurrency != _MyCurrency)
                    SaveCurrencyAsync(_p_SelectedCurrency);
            }
        }

        private bool _p_SavingCurrency;
        [System.Xml.Serialization.XmlIgnore]
        public bool _SavingCurrency
        {
            get { return _p_SavingCurrency; }
            set
            {
                _p_SavingCurrency = value;
                SendPropertyChanged("_SavingCurrency");
            }
        }

        /// <summary>
        /// Same shape as SaveTemplateAsync, but with no special case: the currency's _ID is always
        /// stored. The rollback sets _SelectedCurrency to _MyCurrency, which can be null when
        /// nothing was stored, and the setter skips saving for null.
        /// </summary>
        public async void SaveCurrencyAsync(Currency_Ex currency)
        {
            Task<bool> StartTask = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    _CurrencyID = currency._ID;
                    this.Update();

                    UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            _SavingCurrency = true;

            try
            {
                bool result = await StartTask;
                if (result)
                    _MyCurrency = _SelectedCurrency;
                else
                    _SelectedCurrency = _MyCurrency;
            }
            finally
            {
                _SavingCurrency = false;
            }
        }

        /// <summary>
        /// String tags compared with PmAppData_Ex._Type by ordinal string equality in the filters
        /// of this class; each value matches its field name.
        /// </summary>
        public class DataObjectType
        {
            public static string MUSIC_FILES = "MUSIC_FILES";
            public static string MUSIC_CATEG_ICON = "MUSIC_CATEG_ICON";
            public static string BUTTON_ICON = "BUTTON_ICON";
            public static string BUTTON_TEXT = "BUTTON_TEXT";
            public static string DESCRIPTION = "DESCRIPTION";
            public static string MEDIA_IMAGE = "MEDIA_IMAGE";
            public static string MEDIA_VIDEO = "MEDIA_VIDEO";
            public static string LOGO_ICON = "LOGO_ICON";
            public static string DEFAULT_SOUND = "DEFAULT_SOUND";
            public static string VIDEO_FILE = "VIDEO_FILE";
        }

        private bool _p_SavingDefaultMusic;
        [System.Xml.Serialization.XmlIgnore]
        public bool _SavingDefaultMusic
        {
            get { return _p_SavingDefaultMusic; }
            set
            {
                _p_SavingDefaultMusic = value;
                SendPropertyChanged("_SavingDefaultMusic");
            }
        }

        private bool _p_DeletingDefaultMusicFile;
        [System.Xml.Serialization.XmlIgnore]
        public bool _DeletingDefaultMusicFile
        {
            get { return _p_DeletingDefaultMusicFile; }
            set
            {
                _p_DeletingDefaultMusicFile = value;
                SendPropertyChanged("_DeletingDefaultMusicFile");
            }
        }

        /// <summary>
        /// The packet's DEFAULT_SOUND data object, or null.
        /// </summary>
        private PmAppData_Ex _p_DefaultMusicFile;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _DefaultMusicFile
        {
            get { return _p_DefaultMusicFile; }
            set
            {
                _p_DefaultMusicFile = value;
                SendPropertyChanged("_DefaultMusicFile");
            }
        }

        /// <summary>
        /// Splits the files by whether their blob exists, making one storage request per file. The
        /// result always holds two lists: index 0 has the missing files and index 1 the existing
        /// ones, each in input order. For example, files A, B and C where only B exists give [[A,
        /// C], [B]]. Storage errors are not caught here and propagate to the caller.
        /// </summary>
        public List<List<LibraryMedia_Ex>> CheckFilesExist(List<LibraryMedia_Ex> files)
        {
            List<List<LibraryMedia_Ex>> lists = new List<List<LibraryMedia_Ex>>();
            List<LibraryMedia_Ex> NotCopied = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> Copied = new List<LibraryMedia_Ex>();

            foreach (LibraryMedia_Ex file in files)
            {
                if (file._MyBlob.Exists())
                    Copied.Add(file);
                else
                    NotCopied.Add(file);
            }

            lists.Add(NotCopied);
            lists.Add(Copied);

            return lists;
        }

        private bool _p_AddingVideos;
        [System.Xml.Serialization.XmlIgnore]
        public bool _AddingVideos
        {
            get { return _p_AddingVideos; }
            set
            {
                _p_AddingVideos = value;
                SendPropertyChanged("_AddingVideos");
            }
        }

        /// <summary>
        /// Computed from _MyVideos on each read. The getter overwrites the backing field, so a
        /// value set through the setter lasts only until the next read. The _MyVideos setter raises
        /// this property's notification.
        /// </summary>
        private bool _p_HasVideos;
        [System.Xml.Serialization.XmlIgnore]
        public bool _HasVideos
        {
            get
            {
                if (_MyVideos != null && _MyVideos.Count > 0)
                    _p_HasVideos = true;
                else
                    _p_HasVideos = false;

                return _p_HasVideos;
            }
            set
            {
                _p_HasVideos = value;
                SendPropertyChanged("_HasVideos");
            }
        }

        /// <summary>
        /// Videos in display order; a video's index in this collection is the position SaveVideos
        /// writes to its _No.
        /// </summary>
        private ObservableCollection<PmAppData_Ex> _p_MyVideos;
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<PmAppData_Ex> _MyVideos
        {
            get { return _p_MyVideos; }
            set
            {
                _p_MyVideos = value;
                SendPropertyChanged("_MyVideos");
                SendPropertyChanged("_HasVideos");
            }
        }

        private PmAppData_Ex _p_SelectedVideo;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _SelectedVideo
        {
            get { return _p_SelectedVideo; }
            set
            {
                _p_SelectedVideo = value;
                SendPropertyChanged("_SelectedVideo");
            }
        }

        private bool _p_SavingVideos;
        [System.Xml.Serialization.XmlIgnore]
        public bool _SavingVideos
        {
            get { return _p_SavingVideos; }
            set
            {
                _p_SavingVideos = value;
                SendPropertyChanged("_SavingVideos");
            }
        }

        /// <summary>
        /// First gathers the videos that are new or whose _No differs from their index; if there
        /// are none, nothing is written. Otherwise every video goes through SaveMed, which leaves
        /// alone those already in place. Returns the videos that failed. The timestamp is sent when
        /// fewer videos failed than needed saving: with one new and one moved video, save holds
        /// two, and a single failure still sends it.
        /// </summary>
        public List<PmAppData_Ex> SaveVideos(CloudBlobContainer container)
        {
            List<PmAppData_Ex> failed = new List<PmAppData_Ex>();
            List<PmAppData_Ex> save = new List<PmAppData_Ex>();
            for (int x = 0; x < this._MyVideos.Count; x++)
            {
                if (this._MyVideos[x]._IsNew || this._MyVideos[x]._No != x)
                    save.Add(this._MyVideos[x]);
            }

            if (save.Count > 0)
            {
                for (int x = 0; x < this._MyVideos.Count; x++)
                {
                    if (!SaveMed(this._MyVideos[x], x, container))
                        failed.Add(this._MyVideos[x]);
                }
            }

            if (failed.Count < save.Count)
                UpdateLastChangeTimestamp();

            return failed;
        }

        /// <summary>
        /// For a new entry, sets _No to its index, raises the blob's use counter, and inserts the
        /// row with the blob's hash. For a stored entry whose _No differs from no, rewrites _No
        /// from its current index and updates the row. Any other entry is left as it is and reports
        /// true. Exceptions become false.
        /// </summary>
        public bool SaveMed(PmAppData_Ex m, int no, CloudBlobContainer container)
        {
            try
            {
                if (m._IsNew)
                {
                    // The position comes from _MyVideos rather than from the no parameter; the two
                    // agree when SaveVideos passes the loop index.
                    int curnum = _MyVideos.IndexOf(_MyVideos.Where(X => X._ID == m._ID).First());
                    m._No = (short)curnum;

                    // Update used counter on library
                    string hash = SetFileUsed(m._Value, container);
                    // The counter has already been raised at this point. A blob without hash
                    // metadata still gets its count increased but yields null, so the row is not
                    // inserted and the method returns false.
                    if (hash != null)
                    {
                        m._Hash = hash;
                        m.Insert();
                        m._IsNew = false;
                        m._HasChanged = false;
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    if (m._No != no && !m._IsNew)
                    {
                        int curnum = _MyVideos.IndexOf(_MyVideos.Where(X => X._ID == m._ID).First());
                        m._No = curnum;
                        m.Update();
                        m._HasChanged = false;
                        return true;
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Raises the use counter kept in the library blob's metadata and returns the blob's hash.
        /// The read-modify-write happens under a 60-second lease taken with a fresh operation ID.
        /// Both the attribute read and the metadata write pass that lease as their access
        /// condition.
        /// </summary>
        private string SetFileUsed(string path, CloudBlobContainer container)
        {
            // The stored path begins with the container name and one separator, which are stripped
            // off. With container "media" and path "media/clips/a.mp4", the first six characters
            // go, leaving "clips/a.mp4". A shorter path makes Remove throw before the try, which
            // SaveMed turns into false.
            string blobpath = path.Remove(0, container.Name.Length + 1);
            CloudBlockBlob TempBlob = container.GetBlockBlobReference(blobpath);
            string OpearionID = System.Guid.NewGuid().ToString();

            try
            {
                TempBlob.AcquireLease(TimeSpan.FromSeconds(60), OpearionID);
                TempBlob.FetchAttributes(AccessCondition.GenerateLeaseCondition(OpearionID));

                // Upper-case keys are checked first, then lower-case ones. Convert.ToInt32 turns a
                // missing (null) count into 0, so a blob with no counter gets "1". A non-numeric
                // value throws and lands in the catch.
                string hash = TempBlob.Metadata.ContainsKey("HASH") ? TempBlob.Metadata["HASH"] : (TempBlob.Metadata.ContainsKey("hash") ? TempBlob.Metadata["hash"] : null);
                string used = TempBlob.Metadata.ContainsKey("USED") ? TempBlob.Metadata["USED"] : (TempBlob.Metadata.ContainsKey("used") ? TempBlob.Metadata["used"] : null);
                string newUsed = (Convert.ToInt32(used) + 1).ToString();

                // The new count is written back under the key that already exists, or under "USED"
                // when the blob has neither "USED" nor "used".
                if (TempBlob.Metadata.ContainsKey("USED"))
                    TempBlob.Metadata["USED"] = newUsed;
                else if (TempBlob.Metadata.ContainsKey("used"))
                    TempBlob.Metadata["used"] = newUsed;
                else
                    TempBlob.Metadata["USED"] = newUsed;

                TempBlob.SetMetadata(AccessCondition.GenerateLeaseCondition(OpearionID));
                // Breaking the lease with a zero period releases it at once instead of waiting out
                // the 60 seconds.
                TempBlob.BreakLease(TimeSpan.FromSeconds(0));
                return hash;
            }
            catch
            {
                // On any failure the lease is broken so the blob is not left leased for the rest
                // of the period. If breaking it also throws, null is still returned.
                try
                {
                    TempBlob.BreakLease(TimeSpan.FromSeconds(0));
                    return null;
                }
                catch
                {
                    return null;
                }
            }
        }

        private bool _p_RemovingVideos;
        [System.Xml.Serialization.XmlIgnore]
        public bool _RemovingVideos
        {
            get { return _p_RemovingVideos; }
            set
            {
                _p_RemovingVideos = value;
                SendPropertyChanged("_RemovingVideos");
            }
        }

        /// <summary>
        /// Entries still marked _IsNew have no row, so they are dropped without storage or database
        /// work and never count as failures. The timestamp goes out when fewer items failed than
        /// were passed and at least one item was stored. Passing one new and one stored video
        /// therefore sends it even if the stored one failed, because one failure is fewer than two
        /// items.
        /// </summary>
        public List<PmAppData_Ex> RemoveVideos(List<PmAppData_Ex> items, CloudBlobContainer container)
        {
            List<PmAppData_Ex> failed = new List<PmAppData_Ex>();
            foreach (PmAppData_Ex med in items)
            {
                if (!med._IsNew && !DeleteMedia(med, container))
                    failed.Add(med);
            }

            if (failed.Count < items.Count && items.Find(i => !i._IsNew) != null)
                UpdateLastChangeTimestamp();

            return failed;
        }

        /// <summary>
        /// The row is deleted only after the counter update succeeds. When RemoveFileUsed returns
        /// false, the row stays and the method reports false.
        /// </summary>
        public bool DeleteMedia(PmAppData_Ex media, CloudBlobContainer container)
        {
            try
            {
                if (RemoveFileUsed(media._Value, container))
                    media.Delete();
                else
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Counterpart to SetFileUsed: it lowers the counter under the same lease pattern and uses
        /// the same path stripping. A blob that no longer exists counts as success, so its row can
        /// still be deleted.
        /// </summary>
        private bool RemoveFileUsed(string path, CloudBlobContainer container)
        {
            string blobpath = path.Remove(0, container.Name.Length + 1);
            CloudBlockBlob TempBlob = container.GetBlockBlobReference(blobpath);
            string OpearionID = System.Guid.NewGuid().ToString();

            try
            {
                if (TempBlob.Exists())
                {
                    TempBlob.AcquireLease(TimeSpan.FromSeconds(60), OpearionID);
                    TempBlob.FetchAttributes(AccessCondition.GenerateLeaseCondition(OpearionID));

                    // Update used counter on library
                    string used = TempBlob.Metadata.ContainsKey("USED") ? TempBlob.Metadata["USED"] : (TempBlob.Metadata.ContainsKey("used") ? TempBlob.Metadata["used"] : null);
                    // The count never goes below zero. A value of 0, or a missing key read as 0,
                    // leaves the metadata untouched. Example: "3" becomes "2" and is written back
                    // under whichever key held it.
                    if (Convert.ToInt32(used) > 0)
                    {
                        string newUsed = (Convert.ToInt32(used) - 1).ToString();

                        if (TempBlob.Metadata.ContainsKey("USED"))
                            TempBlob.Metadata["USED"] = newUsed;
                        else if (TempBlob.Metadata.ContainsKey("used"))
                            TempBlob.Metadata["used"] = newUsed;

                        TempBlob.SetMetadata(AccessCondition.GenerateLeaseCondition(OpearionID));
                    }

                    // Reached whether or not the count changed, so the lease is released in both
                    // cases.
                    TempBlob.BreakLease(TimeSpan.FromSeconds(0));
                    return true;
                }
                else
                    return true;
            }
            catch
            {
                try
                {
                    TempBlob.BreakLease(TimeSpan.FromSeconds(0));
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Discards unsaved edits to the video list by reloading it with the same query and filter
        /// LoadDataAsync uses, on the calling thread. Never-saved entries disappear because they
        /// have no row. The two explicit notifications repeat what the _MyVideos setter already
        /// raised.
        /// </summary>
        public void RevertVideos()
        {
            List<PmAppData_Ex> entries = PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _ID.Value, _ID.Value, false);
            _MyVideos = new ObservableCollection<PmAppData_Ex>(entries.FindAll(i => i._Type == PlayMe_Ex.DataObjectType.VIDEO_FILE).OrderBy(i => i._No));
            SendPropertyChanged("_MyVideos");
            SendPropertyChanged("_HasVideos");
        }

        private bool _p_RevertingVideos;
        [System.Xml.Serialization.XmlIgnore]
        public bool _RevertingVideos
        {
            get { return _p_RevertingVideos; }
            set
            {
                _p_RevertingVideos = value;
                SendPropertyChanged("_RevertingVideos");
            }
        }

        //
        // OTHER PROPERTIES
        //
        public override object RowID
        {
            // Identifies the row by its ID column, the same key the pk clause below matches on.
            get { return _ID; }
        }

        //
        //
        // TABLE CODE GENERATED HAND CODE (NEW)  WILL BE WIPED OUT
        // ON SUBSEQUENT CODE GENERATIONS AND YOU CAN LOSE YOUR CODES.
        //
        //
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

        /// <summary>
        /// Loads every PlayMe row with no filter; BuildParams_ supplies an empty parameter list to
        /// match SelectAll, which has no placeholders.
        /// </summary>
        public static List<PlayMe_Ex> FindAll(ISqlFactory sf)
        {
            PlayMe_Ex searchparam = new PlayMe_Ex();
            searchparam.SqlFactory = sf;
            return searchparam.SelectList<PlayMe_Ex>(SelectAll, searchparam.BuildParams_, ReadReader_ALL);
        }

        /// <summary>
        /// Maps a DataRow by column position. Ordinals 0 to 7 must follow the column order of
        /// SelectAll, and each cast expects the column's database type or null.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            (item as PlayMe_Ex)._ID = (Guid?)GetRowValue(row, 0);
            (item as PlayMe_Ex)._CompanyID = (Guid?)GetRowValue(row, 1);
            (item as PlayMe_Ex)._Name = (string)GetRowValue(row, 2);
            (item as PlayMe_Ex)._AppID = (Guid?)GetRowValue(row, 3);
            (item as PlayMe_Ex)._TemplateID = (Guid?)GetRowValue(row, 4);
            (item as PlayMe_Ex)._CurrencyID = (Guid?)GetRowValue(row, 5);
            (item as PlayMe_Ex)._DefaultSoundVolume = (int?)GetRowValue(row, 6);
            (item as PlayMe_Ex)._IdleTime = (int?)GetRowValue(row, 7);
        }

        /// <summary>
        /// Same mapping as ParseRow_ALL, but over a reader. It is used by FindAll, Find and
        /// FindByCompany, so all three queries must return these eight columns in this order.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            (item as PlayMe_Ex)._ID = (Guid?)reader.GetField(0);
            (item as PlayMe_Ex)._CompanyID = (Guid?)reader.GetField(1);
            (item as PlayMe_Ex)._Name = (string)reader.GetField(2);
            (item as PlayMe_Ex)._AppID = (Guid?)reader.GetField(3);
            (item as PlayMe_Ex)._TemplateID = (Guid?)reader.GetField(4);
            (item as PlayMe_Ex)._CurrencyID = (Guid?)reader.GetField(5);
            (item as PlayMe_Ex)._DefaultSoundVolume = (int?)reader.GetField(6);
            (item as PlayMe_Ex)._IdleTime = (int?)reader.GetField(7);
        }

        /// <summary>
        /// The order of this column list is the order ParseRow_ALL and ReadReader_ALL read by
        /// index.
        /// </summary>
        private static string SelectAll = @"Select PlayMe.ID, PlayMe.CompanyID, PlayMe.Name, PlayMe.AppID, PlayMe.TemplateID, PlayMe.CurrencyID, PlayMe.DefaultSoundVolume, PlayMe.IdleTime from PlayMe ";


        //
        // TableCodeGenerator COMMENT: { "SelectClause": " Select PlayMe.ID, PlayMe.CompanyID, PlayMe.Name, PlayMe.AppID, PlayMe.TemplateID, PlayMe.CurrencyID, PlayMe.DefaultSoundVolume, PlayMe.IdleTime ", "FromClause": " PlayMe " } 
        //


        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        public static PlayMe_Ex Find(ISqlFactory sf, Guid id)
        {
            PlayMe_Ex searchparam = new PlayMe_Ex();
            searchparam.SqlFactory = sf;
            searchparam._ID = id;
            return searchparam.SelectSingleRow<PlayMe_Ex>(SelectBy_ID, searchparam.BuildParams__ID, ReadReader_ALL);
        }

        private static string SelectBy_ID = @"Select PlayMe.ID, PlayMe.CompanyID, PlayMe.Name, PlayMe.AppID, PlayMe.TemplateID, PlayMe.CurrencyID, PlayMe.DefaultSoundVolume, PlayMe.IdleTime from PlayMe where ID = @ID ";


        //
        // TableCodeGenerator COMMENT: { "SelectClause": "Select PlayMe.ID, PlayMe.CompanyID, PlayMe.Name, PlayMe.AppID, PlayMe.TemplateID, PlayMe.CurrencyID, PlayMe.DefaultSoundVolume, PlayMe.IdleTime from PlayMe ", "WhereClause": "where ID = @ID ", "PkList": [ "ID" ] } 
        //


        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// Its query selects * rather than listing columns, so ReadReader_ALL's ordinals depend on
        /// the table's own column order matching SelectAll's list.
        /// </summary>
        public static List<PlayMe_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            PlayMe_Ex searchparam = new PlayMe_Ex();
            searchparam.SqlFactory = sf;
            searchparam._CompanyID = companyid;
            return searchparam.SelectList<PlayMe_Ex>(SelectBy_CompanyID, searchparam.BuildParams__CompanyID, ReadReader_ALL);
        }

        private static string SelectBy_CompanyID = @"Select * from PlayMe where CompanyID=@CompanyID";

        /// <summary>
        /// Empty parameter list for queries without placeholders, such as SelectAll.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }


        /// <summary>
        /// Reads _ID when called, which is why Find sets _ID on the search object before running
        /// the query; BuildParams__CompanyID works the same way with _CompanyID.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_ID, _ID);
            paramlist.Add(param_ID);

            return paramlist;
        }


        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_CompanyID, _CompanyID);
            paramlist.Add(param_CompanyID);

            return paramlist;
        }


        /// <summary>
        /// Raises On_Updating, writes the row matched by the pk clause, then raises On_Updated and
        /// returns the base call's integer result. If the write throws, On_Updated is not raised.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }
            int retint = Update(null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return retint;

        }

        /// <summary>
        /// Same event pattern as Update, around the base delete matched by pk.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            int retint = Delete(pk);
            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return retint;

        }

        private static string pk = @"ID = @ID ";

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// Carries the worker task's outcome to the continuation in LoadDataAsync: a success flag
        /// and the loaded videos. The rest of the loaded data goes straight into properties
        /// instead.
        /// </summary>
        public class LoadDataResult
        {
            public bool result;
            public List<PmAppData_Ex> _videos;
        }
    }
}
