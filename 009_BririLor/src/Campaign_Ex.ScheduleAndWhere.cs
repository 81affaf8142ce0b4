/*
 * Adds to Campaign_Ex the editing state for a campaign's content settings, its schedule ("when")
 * and its device and branch placement ("where"). Schedule edits use snapshots:
 * CopyCampaignWhenData2Old copies the current day and time values into the _Old* properties,
 * CompareWhen looks for differences against them, and SaveSchedule writes the changes and then
 * takes a new snapshot. Placement state keeps _AllDevices, _WhereList and _SelectedDevice in step
 * through property setters that set _IsAttached flags on devices and branches. SelectUnselectWhere
 * and CancelWhereChanges reload that state from the store, and several setters also raise change
 * notifications for dependent properties so that bindings refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Collections.ObjectModel;
using PersistentLib;
using System.Xml.Serialization;

namespace BririLor
{
    public partial class Campaign_Ex : Campaign
    {
        /// <summary>
        /// Returns true on success; any exception is swallowed and yields false, which can leave
        /// the fields half set. _MyApps must already be loaded for the first-touch and first-page
        /// app flags to be set.
        /// </summary>
        private bool LoadSettings()
        {
            bool _Result;
            try
            {
                // When no stored settings exist for this content, a default row is built and
                // inserted at once, so later reads always find one.
                _MySettings = CntSetting_Ex.FindByContent(this.SqlFactory, this._ID.Value);
                if (_MySettings == null)
                {
                    _MySettings = new CntSetting_Ex();
                    _MySettings._ID = new Guid?(Guid.NewGuid());
                    _MySettings._ContentID = this._ID;
                    _MySettings._TryMe = true;
                    _MySettings._Animation = false;
                    _MySettings._CallAssistant = false;
                    _MySettings._SocialMe = false;
                    _MySettings._DefaultContent = true;
                    _MySettings._FirstTouch = -1;
                    _MySettings._HideButtons = false;
                    _MySettings._FirstPageTimeout = 15;
                    _MySettings._HdmiInputSelected = false;
                    _MySettings._FirstTouchExternalApp = null;
                    _MySettings._IsStreamServer = false;
                    _MySettings._IsStreamSlave = false;
                    _MySettings._NtpVideoSync = false;
                    _MySettings.SqlFactory = this.SqlFactory;
                    _MySettings.Insert();
                }
                // Field-by-field copy into a separate object, so _OldSettings stays a fixed
                // snapshot while _MySettings is edited.
                _OldSettings = new CntSetting_Ex();
                _OldSettings._ID = _MySettings._ID;
                _OldSettings._ContentID = this._ID;
                _OldSettings._TryMe = _MySettings._TryMe;
                _OldSettings._Animation = _MySettings._Animation;
                _OldSettings._CallAssistant = _MySettings._CallAssistant;
                _OldSettings._SocialMe = _MySettings._SocialMe;
                _OldSettings._DefaultContent = _MySettings._DefaultContent;
                _OldSettings._FirstTouch = _MySettings._FirstTouch;
                _OldSettings._FirstTouchAppPacketID = _MySettings._FirstTouchAppPacketID;
                _OldSettings._HideButtons = _MySettings._HideButtons;
                _OldSettings._FirstPageTimeout = _MySettings._FirstPageTimeout;
                _OldSettings._HdmiInputSelected = _MySettings._HdmiInputSelected;
                _OldSettings._IsStreamServer = _MySettings._IsStreamServer;
                _OldSettings._IsStreamSlave = _MySettings._IsStreamSlave;
                _OldSettings._FirstTouchExternalApp = _MySettings._FirstTouchExternalApp;
                _OldSettings._NtpVideoSync = _MySettings._NtpVideoSync;
                // Marks the app whose content ID equals the first-touch packet ID and turns on the
                // first-touch app list; otherwise that list is hidden.
                if (_MySettings._FirstTouchAppPacketID != null && _MyApps != null && _MyApps.FirstOrDefault(i => i._AppContentID == _MySettings._FirstTouchAppPacketID) != null)
                {
                    _MyApps.FirstOrDefault(i => i._AppContentID == _MySettings._FirstTouchAppPacketID)._IsSelectedAsFirstTouch = true;
                    _MustShowAppsFirstTouch = true;
                }
                else
                {
                    _MustShowAppsFirstTouch = false;
                }
                // Pages are ordered by _No. The branches below mark exactly one of them
                // _IsSelected and set _OldFirstPage to it.
                _Pages = new ObservableCollection<Page_Ex>(Page_Ex.FindAll(this.SqlFactory).OrderBy(i => i._No));
                _MyFirstPage = ContentFirstPage_Ex.FindByContent(this.SqlFactory, this._ID.Value);
                if (_MyFirstPage == null)
                {
                    // With no stored first page, the page named "Label" becomes the default. This
                    // record is only built in memory and is not inserted here. If no "Label" page
                    // exists, the null dereference is caught and the method returns false.
                    _Pages.FirstOrDefault(i => i._Name == "Label")._IsSelected = true;
                    _OldFirstPage = _Pages.FirstOrDefault(i => i._Name == "Label");
                    _MyFirstPage = new ContentFirstPage_Ex();
                    _MyFirstPage._ID = new Guid?(Guid.NewGuid());
                    _MyFirstPage._ContentID = this._ID;
                    _MyFirstPage._PageID = _Pages.FirstOrDefault(i => i._Name == "Label")._ID;
                    _MyFirstPage._MyPage = _Pages.FirstOrDefault(i => i._Name == "Label");
                }
                else if (_MyFirstPage._MyPage != null && _MyFirstPage._MyPage._Name != "App")
                {
                    _Pages.FirstOrDefault(i => i._ID == _MyFirstPage._MyPage._ID)._IsSelected = true;
                    _OldFirstPage = _MyFirstPage._MyPage;
                }
                else
                {
                    // For an app first page, _PageID holds the app's content ID rather than a page
                    // ID, which is why it is matched against _AppContentID.
                    _Pages.FirstOrDefault(i => i._Name == "App")._IsSelected = true;
                    _OldFirstPage = _Pages.FirstOrDefault(i => i._Name == "App");
                    if (_MyApps != null)
                    {
                        PmAppCnt_Ex appToMarkAsSelected = _MyApps.FirstOrDefault(i => i._AppContentID == _MyFirstPage._PageID);
                        if (appToMarkAsSelected != null)
                            appToMarkAsSelected._IsSelectedAsFirstPage = true;
                    }
                }
                // This check reads _NameToShow of the selected page, not _Name. The app list for
                // the first page is shown only when that display name is "App".
                if (_Pages.FirstOrDefault(i => i._IsSelected)._NameToShow == "App")
                {
                    _MustShowAppsFirstPage = true;
                    if (_MyApps != null && _MyApps.FirstOrDefault(i => i._AppContentID == _MyFirstPage._PageID) != null)
                        _MyApps.FirstOrDefault(i => i._AppContentID == _MyFirstPage._PageID)._IsSelectedAsFirstPage = true;
                }
                else
                {
                    _MustShowAppsFirstPage = false;
                }
                
                _Result = true;
            }
            catch
            {
                _Result = false;
            }
            return _Result;
        }
        /// <summary>
        /// The _Old* properties hold the schedule snapshot that CopyCampaignWhenData2Old writes and
        /// CompareWhen reads. XmlIgnore keeps them out of XmlSerializer output.
        /// </summary>
        [XmlIgnore]
        public DateTime _OldStartDay
        {
            get
            {
                return _p_OldStartDay;
            }
            set
            {
                _p_OldStartDay = value;
            }
        }
        [XmlIgnore]
        public DateTime _OldFinishDay
        {
            get
            {
                return _p_OldFinishDay;
            }
            set
            {
                _p_OldFinishDay = value;
            }
        }
        [XmlIgnore]
        public string _OldStartTime
        {
            get
            {
                return _p_OldStartTime;
            }
            set
            {
                _p_OldStartTime = value;
            }
        }
        [XmlIgnore]
        public string _OldFinishTime
        {
            get
            {
                return _p_OldFinishTime;
            }
            set
            {
                _p_OldFinishTime = value;
            }
        }
        /// <summary>
        /// The getter rebuilds the value from _StartTime, stored as "hour/minute", on every read.
        /// For example, "9/30" becomes today at 09:30:00. The cached field is returned unchanged
        /// only while _StartTime is null.
        /// </summary>
        public DateTime _MyStartTime
        {
            get
            {
                if (_StartTime != null)
                {
                    _p_MyStartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt16(_StartTime.Split('/')[0]), Convert.ToInt16(_StartTime.Split('/')[1]),0);
                }
                return _p_MyStartTime; 
            }
            set
            {
                // The setter keeps only hour and minute, without zero padding. For example, 14:05
                // is stored as "14/5", and the date part is discarded.
                _p_MyStartTime = value;
                SendPropertyChanged("_MyStartTime");
                _StartTime = value.Hour.ToString() + "/" + value.Minute.ToString();
            }
        }
        public DateTime _MyFinishTime
        {
            get
            {
                // Same "hour/minute" parsing as _MyStartTime: "18/0" becomes today at 18:00:00.
                if (_FinishTime != null)
                {
                    _p_MyFinishTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt16(_FinishTime.Split('/')[0]), Convert.ToInt16(_FinishTime.Split('/')[1]), 0);
                }
                return _p_MyFinishTime;
            }
            set
            {
                _p_MyFinishTime = value;
                SendPropertyChanged("_MyFinishTime");
                // Stored as "hour/minute" with no padding, so 07:45 becomes "7/45".
                _FinishTime = value.Hour.ToString() + "/" + value.Minute.ToString();
            }
        }
        [XmlIgnore]
        public bool _OldConsecutive
        {
            get
            {
                return _p_OldConsecutive;
            }
            set
            {
                _p_OldConsecutive = value;
            }
        }
        [XmlIgnore]
        public ObservableCollection<CampaignDay_Ex> _OldDays
        {
            get
            {
                return _p_OldDays;
            }
            set
            {
                _p_OldDays = value;
                SendPropertyChanged("_OldDays");
            }
        }
        [XmlIgnore]
        public ObservableCollection<CampaignDay_Ex> _Days
        {
            get
            {
                // Days are loaded lazily from the store on the first read and then cached until
                // the setter replaces them. The first read needs a non-null _ID.
                if (_p_Days == null)
                {
                    _p_Days = new ObservableCollection<CampaignDay_Ex>(CampaignDay_Ex.FindByCampaign(SqlFactory, _ID.Value));
                }
                return _p_Days;
            }
            set
            {
                _p_Days = value;
                SendPropertyChanged("_Days");
            }
        }
        /// <summary>
        /// _SavingSchedule, _RevertingWhere and _SavingWhere are bindable busy flags that only
        /// store the value and notify.
        /// </summary>
        [XmlIgnore]
        public bool _SavingSchedule
        {
            get
            {
                return _p_SavingSchedule;
            }
            set
            {
                _p_SavingSchedule = value;
                SendPropertyChanged("_SavingSchedule");
            }
        }
        /// <summary>
        /// Returns true without writing anything when CompareWhen finds no change. Returns false if
        /// any step throws, and earlier writes are not rolled back. _OldDays must hold a snapshot,
        /// or the lookup below throws.
        /// </summary>
        public bool SaveSchedule()
        {
            bool _Result;
            List<CampaignTime_Ex> TimesToDelete;
            CampaignDay_Ex OldDay;
            try
            {
                // Only days present in _Days are visited. A day that exists only in the snapshot
                // is neither updated nor cleaned up.
                if (CompareWhen() == true)
                {
                    this.Update();
                    foreach (CampaignDay_Ex day in _Days)
                    {
                        // The current day is paired with its snapshot by the _Day value, and the
                        // snapshot's times are used to find rows to delete.
                        OldDay = _OldDays.FirstOrDefault(i => i._Day == day._Day);
                        TimesToDelete = new List<CampaignTime_Ex>();
                        if (OldDay != null)
                        {
                            if (OldDay._MyTimes != null)
                            {
                                foreach (CampaignTime_Ex time in OldDay._MyTimes)
                                {
                                    // If the current day has no time list, every old time is
                                    // deleted. Otherwise only old times whose ID no longer appears
                                    // in the current list are deleted.
                                    if (day._MyTimes == null)
                                    {
                                        time.SqlFactory = this.SqlFactory;
                                        time.Delete();
                                    }
                                    else
                                    {
                                        if (day._MyTimes.FirstOrDefault(i => i._ID == time._ID) == null)
                                        {
                                            time.SqlFactory = this.SqlFactory;
                                            time.Delete();
                                        }
                                    }
                                }
                            }
                        }
                        if (day._MyTimes != null && day._MyTimes.Count() > 0)
                        {
                            foreach (CampaignTime_Ex time in day._MyTimes)
                            {
                                // New times are inserted and have _IsNew cleared, so a second save
                                // updates them instead of inserting them again. Existing times are
                                // always updated, even when unchanged.
                                if (time._IsNew == true)
                                {
                                    time.Insert();
                                    time._IsNew = false;
                                }
                                else
                                {
                                    time.Update();
                                }
                            }
                        }
                        day.Update();
                    }
                    // A new snapshot is taken after the writes, so an immediate CompareWhen
                    // returns false. The change timestamp is bumped last.
                    CopyCampaignWhenData2Old();
                    UpdateLastChangeTimestamp();
                    _Result = true;
                }
                else
                {
                    _Result = true;
                }
            }
            catch
            {
                _Result = false;
            }
            return _Result;
        }
        /// <summary>
        /// Returns true at the first difference found. The campaign-level fields are checked first,
        /// then each day and time.
        /// </summary>
        public bool CompareWhen()
        {
            if (this._StartDay != this._OldStartDay || this._FinishDay != this._OldFinishDay || this._Consecutive != this._OldConsecutive || this._StartTime != this._OldStartTime || this._FinishTime != this._OldFinishTime)
            {
                return true;
            }
            else
            {
                // Days are paired by _Day, and times are paired by _ID. A day found in only one of
                // the two lists is not counted as a change. The time-count check catches times
                // that were added or removed.
                foreach (CampaignDay_Ex day in _Days)
                {
                    foreach (CampaignDay_Ex oldDay in _OldDays)
                    {
                        if (day._Day == oldDay._Day)
                        {
                            if (day._Active != oldDay._Active)
                            {
                                return true;
                            }
                            if (day._AllDay != oldDay._AllDay)
                            {
                                return true;
                            }
                            if (day._MyTimes.Count != oldDay._MyTimes.Count)
                            {
                                return true;
                            }
                            foreach (CampaignTime_Ex time in day._MyTimes)
                            {
                                // Any time still flagged _IsNew counts as a change, even if its
                                // values match a snapshot entry.
                                if (time._IsNew == true)
                                {
                                    return true;
                                }
                                foreach (CampaignTime_Ex oldTime in oldDay._MyTimes)
                                {
                                    if (time._ID == oldTime._ID)
                                    {
                                        if (time._StartTime != oldTime._StartTime | time._FinishTime != oldTime._FinishTime)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Nullable fields are copied only when they have a value. Clearing a field therefore
        /// leaves its old snapshot value in place.
        /// </summary>
        public void CopyCampaignWhenData2Old()
        {
            if (this._StartDay != null)
                this._OldStartDay = this._StartDay.Value;
            if (this._FinishDay != null)
                this._OldFinishDay = this._FinishDay.Value;
            if (this._StartTime != null)
                this._OldStartTime = this._StartTime;
            if (this._FinishTime != null)
                this._OldFinishTime = this._FinishTime;
            if (this._Consecutive != null)
                this._OldConsecutive = this._Consecutive.Value;
            // Builds new day and time objects rather than sharing references, so later edits to
            // _Days cannot change the snapshot. Each day's _MyTimes must be non-null here.
            _OldDays = new ObservableCollection<CampaignDay_Ex>();
            foreach (CampaignDay_Ex day in _Days)
            {
                CampaignDay_Ex _Day = new CampaignDay_Ex();
                _Day._Active = day._Active;
                _Day._CampaignID = day._CampaignID;
                _Day._Day = day._Day;
                _Day._ID = day._ID;
                _Day._Name = day._Name;
                _Day._AllDay = day._AllDay;
                _Day._MyTimes = new BindingList<CampaignTime_Ex>();
                foreach (CampaignTime_Ex time in day._MyTimes)
                {
                    CampaignTime_Ex _Time = new CampaignTime_Ex();
                    _Time._DayID = time._DayID;
                    _Time._FinishTime = time._FinishTime;
                    _Time._ID = time._ID;
                    _Time._IsNew = time._IsNew;
                    _Time._StartTime = time._StartTime;
                    _Day._MyTimes.Add(_Time);
                }
                _OldDays.Add(_Day);
            }
        }
        [XmlIgnore]
        public string _DevicesSearchText
        {
            get
            {
                return _p_DevicesSearchText;
            }
            // Also notifies _Devices, because that list is computed from this text on every read.
            set
            {
                _p_DevicesSearchText = value;
                this.SendPropertyChanged("_DevicesSearchText");
                this.SendPropertyChanged("_Devices");
            }
        }
        /// <summary>
        /// Each read builds a new filtered collection. It is empty while _AllDevices is null.
        /// </summary>
        public ObservableCollection<Device_Ex> _Devices
        {
            get
            {
                if (_AllDevices != null)
                {
                    ObservableCollection<Device_Ex> _Results = filterDeviceBySearch();
                    return _Results;
                }
                else
                {
                    return new ObservableCollection<Device_Ex>();
                }
            }
        }
        /// <summary>
        /// Matching ignores case and surrounding spaces. A device matches if its code (when
        /// present) or its name contains the text. For example, " ab " matches code "xAB1" or name
        /// "Cab". An empty search returns every device.
        /// </summary>
        private ObservableCollection<Device_Ex> filterDeviceBySearch()
        {
            if (String.IsNullOrEmpty(_DevicesSearchText))
                return new ObservableCollection<Device_Ex>(_AllDevices);
            else
                return new ObservableCollection<Device_Ex>((_AllDevices.ToList() ?? new List<Device_Ex>()).FindAll(c =>
                    (c._Code != null && c._Code.ToUpper().Contains((_DevicesSearchText ?? "").Trim().ToUpper()))
                        || c._Name.ToUpper().Contains((_DevicesSearchText ?? "").Trim().ToUpper())));
        }
        [XmlIgnore]
        public List<Branch_Ex> _AllBranches
        {
            get
            {
                return _p_AllBranches;
            }
            set
            {
                _p_AllBranches = value;
            }
        }
        [XmlIgnore]
        public List<Device_Ex> _AllDevices
        {
            get
            {
                return _p_AllDevices;
            }
            set
            {
                _p_AllDevices = value;
            }
        }
        [XmlIgnore]
        public Device_Ex _SelectedDevice
        {
            get 
            {
                return _p_SelectedDevice;
            }
            // A device's branches are loaded only when its list is null or empty. Otherwise the
            // existing list and its flags are kept, which is why CancelWhereChanges clears them.
            // _WhereList must be set before a device is selected.
            set 
            {
                _p_SelectedDevice = value;
                if (_p_SelectedDevice != null)
                {
                    if (_p_SelectedDevice._MyBranches == null | (_p_SelectedDevice._MyBranches != null && _p_SelectedDevice._MyBranches.Count == 0))
                    {
                        _p_SelectedDevice._MyBranches = new ObservableCollection<Branch_Ex>(Branch_Ex.FindByDeviceStorePlan(SqlFactory, _p_SelectedDevice._ID.Value).OrderBy(i => i._Name));
                        bool hayCheck = false;
                        if (_p_SelectedDevice._MyBranches != null)
                        {
                            foreach (Branch_Ex branch in _p_SelectedDevice._MyBranches)
                            {
                                // A branch counts as attached when _WhereList has an entry for
                                // this device and branch pair. The device is marked attached if at
                                // least one of its branches is.
                                if (_WhereList.FirstOrDefault(i => i._DeviceID == _p_SelectedDevice._ID && i._BranchID == branch._ID) != null)
                                {
                                    branch._IsAttached = true;
                                    hayCheck = true;
                                }
                                else
                                {
                                    branch._IsAttached = false;
                                }
                            }
                        }
                        if (hayCheck)
                            _p_SelectedDevice._IsAttached = true;
                        else
                            _p_SelectedDevice._IsAttached = false;
                    }
                }
                SendPropertyChanged("_SelectedDevice");
            } 
        }
        [XmlIgnore]
        public bool _RevertingWhere
        {
            get
            {
                return _p_RevertingWhere;
            }
            set
            {
                _p_RevertingWhere = value;
                SendPropertyChanged("_RevertingWhere");
            }
        }
        /// <summary>
        /// Discards unsaved placement edits by reloading devices, branches and the where list from
        /// the store. Returns false if anything throws, for example when _CountryID is null.
        /// </summary>
        public bool CancelWhereChanges()
        {
            bool _Result;
            List<OS_Ex> _OSes;
            Campaign_Ex _Campaign;
            try
            {
                // Clearing the cached branch lists forces the _SelectedDevice setter to reload
                // them on the next selection.
                foreach (Device_Ex device in _AllDevices)
                {
                    device._MyBranches = null;
                }
                // Remembers the current selection by ID before the device list is replaced, then
                // clears the selection.
                if (_SelectedDevice != null)
                    _OldSelectedDevice = _AllDevices.FirstOrDefault(i => i._ID == _SelectedDevice._ID);
                else
                    _OldSelectedDevice = null;
                _SelectedDevice = null;
                _Country = Country_Ex.Find(SqlFactory, _CountryID.Value);
                _OSes = OS_Ex.FindAll(SqlFactory);
                // Only active devices of the country's company are loaded, sorted by name, and
                // each one is given its OS object by _OsID.
                _AllDevices = Device_Ex.FindByCompanyActive(SqlFactory, _Country._MyCompany._ID.Value, true).OrderBy(i => i._Name).ToList();
                foreach (Device_Ex dev in _AllDevices)
                {
                    dev._MyOS = _OSes.FirstOrDefault(i => i._ID == dev._OsID);
                }
                _AllBranches = Branch_Ex.FindByCountry(SqlFactory, _Country._ID.Value).OrderBy(i => i._Name).ToList();
                // Set after _AllDevices, because the _WhereList setter marks _IsAttached on
                // whatever device list is current at that moment.
                _WhereList = new ObservableCollection<DeviceCampaign_Ex>(DeviceCampaign_Ex.FindByContentAndStorePlan(SqlFactory, _ID.Value));
                _Campaign = Campaign_Ex.Find(SqlFactory, _ID.Value);
                this._WhereChangeTimestamp = _Campaign._WhereChangeTimestamp;
                _Result = true;
            }
            catch
            {
                _Result = false;
            }
            return _Result;
        }
        [XmlIgnore]
        public bool _SavingWhere
        {
            get
            {
                return _p_SavingWhere;
            }
            set
            {
                _p_SavingWhere = value;
                SendPropertyChanged("_SavingWhere");
            }
        }
        /// <summary>
        /// Saves one branch and device attachment through the web service. It then reloads the
        /// where list, which refreshes the device flags, and the where timestamp. Returns the
        /// service result. An exception returns false if it happens before the call, or the service
        /// result if it happens after.
        /// </summary>
        public bool SelectUnselectWhere(Branch_Ex branch, Device_Ex device, bool _checked)
        {
            bool _Result = false;
            try
            {
                MyServices.MyServices _Ws = new MyServices.MyServices();
                _Result = _Ws.SaveWhere(_ID.ToString(), branch._ID.ToString(), device._ID.ToString(), _checked, _Environment);
                _WhereList = new ObservableCollection<DeviceCampaign_Ex>(DeviceCampaign_Ex.FindByContentAndStorePlan(SqlFactory, _ID.Value));
                this._WhereChangeTimestamp = Campaign_Ex.Find(this.SqlFactory, this._ID.Value)._WhereChangeTimestamp;
                return _Result;
            }
            catch
            {
                return _Result;
            }
        }
        [XmlIgnore]
        public ObservableCollection<DeviceCampaign_Ex> _WhereList
        {
            get
            {
                return _p_WhereList;
            }
            // Each device is marked attached when the list has any entry for its ID, regardless of
            // branch. A null list clears every flag. The setter walks _AllDevices, so that list
            // must be set first.
            set
            {
                _p_WhereList = value;
                foreach (Device_Ex device in _AllDevices)
                {
                    if (_p_WhereList != null && _p_WhereList.FirstOrDefault(i => i._DeviceID == device._ID) != null)
                    {
                        device._IsAttached = true;
                    }
                    else
                    {
                        device._IsAttached = false;
                    }
                }
                SendPropertyChanged("_WhereList");
            }
        }
        [XmlIgnore]
        public List<VideoWall_Ex> _VideoWalls
        {
            get { return _p_VideoWalls; }
            // Also notifies _SearchedVideoWalls, so bindings to that derived list refresh when the
            // walls change.
            set 
            {
                this._p_VideoWalls = value;
                this.SendPropertyChanged("_VideoWalls");
                this.SendPropertyChanged("_SearchedVideoWalls");
            }
        }
        [XmlIgnore]
        public string _VideoWallSerachText
        {
            get
            {
                return _p_VideoWallSerachText;
            }
            // Also notifies _SearchedVideoWalls, so the search results are reevaluated whenever
            // the search text changes.
            set
            {
                _p_VideoWallSerachText = value;
                this.SendPropertyChanged("_VideoWallSerachText");
                this.SendPropertyChanged("_SearchedVideoWalls");
            }
        }
    }
}
