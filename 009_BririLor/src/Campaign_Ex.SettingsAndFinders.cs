/*
 * Extends the campaign entity with settings and first-page persistence, UI-bound flags, a lazily
 * loaded country and static finders. SaveSettings writes or inserts the first-page record from the
 * selection in _Pages and _MyApps, then writes or inserts the settings record. It writes settings
 * only when CheckIfDifferentContentSettings finds a difference from the _OldSettings snapshot,
 * refreshes that snapshot through CopyContentSettings, and bumps the change timestamp once if
 * anything was written. Each finder builds a throwaway probe, sets the key fields its parameter
 * builder binds, and hands a ReaderHandler that maps columns by position.
 */
using PersistentLib;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace BririLor
{
    public partial class Campaign_Ex : Campaign
    {
        /// <summary>
        /// Returns true when item.Delete() completes; any exception, including the one a null item
        /// causes, is swallowed and turned into false, so callers learn nothing about the cause.
        /// </summary>
        public bool DeleteApp(PmAppCnt_Ex item)
        {
            try
            {
                item.Delete();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Live settings the UI edits; the setter raises a change notification on every assignment,
        /// even when the same object is assigned again.
        /// </summary>
        [XmlIgnore]
        public CntSetting_Ex _MySettings
        {
            get { return _p_MySettings; }
            set
            {
                _p_MySettings = value;
                SendPropertyChanged("_MySettings");
            }
        }
        /// <summary>
        /// Snapshot of the last saved settings, used by CheckIfDifferentContentSettings to decide
        /// whether a write is needed.
        /// </summary>
        [XmlIgnore]
        public CntSetting_Ex _OldSettings
        {
            get
            {
                // Built once, on the first read after _MySettings is set. It copies only the IDs
                // and six flags; the other compared fields keep a fresh CntSetting_Ex's values
                // until CopyContentSettings runs. Replacing _MySettings later does not rebuild it;
                // only this property's setter does.
                if (_MySettings != null && _p_OldSettings == null)
                {
                    _p_OldSettings = new CntSetting_Ex();
                    _p_OldSettings._ID = _MySettings._ID;
                    // The content ID is taken from the campaign's own _ID, not from
                    // _MySettings._ContentID.
                    _p_OldSettings._ContentID = _ID;
                    _p_OldSettings._TryMe = _MySettings._TryMe;
                    _p_OldSettings._Animation = _MySettings._Animation;
                    _p_OldSettings._CallAssistant = _MySettings._CallAssistant;
                    _p_OldSettings._SocialMe = _MySettings._SocialMe;
                    _p_OldSettings._FirstTouch = _MySettings._FirstTouch;
                    _p_OldSettings._HideButtons = _MySettings._HideButtons;
                }
                return _p_OldSettings;
            }
            set
            {
                _p_OldSettings = value;
                SendPropertyChanged("_OldSettings");
            }
        }

        /// <summary>
        /// Unlike the other setters here, this one notifies only when the value actually changes.
        /// </summary>
        [XmlIgnore]
        public bool _SavingSettings
        {
            get { return _p_SavingSettings; }
            set
            {
                if (_p_SavingSettings != value)
                {
                    _p_SavingSettings = value;
                    SendPropertyChanged("_SavingSettings");
                }
            }
        }

        /// <summary>
        /// Returns false on any exception, including a NullReferenceException when no page is
        /// selected or no app is flagged. Writes made before the failure stay written, since this
        /// method does no rollback. True means no exception, not that anything was saved.
        /// </summary>
        public bool SaveSettings()
        {
            // Collects whether any insert or update happened, so the timestamp is bumped once at
            // the end.
            Boolean changeDone = false;
            try
            {
                #region Manage First Page
                if (_MyFirstPage != null)
                {
                    // _ID.Value throws when _ID is null, and the catch turns that into false. A
                    // null lookup means the in-memory record has no stored row, so the else branch
                    // inserts one.
                    ContentFirstPage_Ex firstpage_DB = ContentFirstPage_Ex.FindByContent(SqlFactory, _ID.Value);
                    if (firstpage_DB != null)
                    {
                        #region Alreday exists firstpage_db
                        // Is choose to show a Page other than Apps Page
                        if (_Pages.FirstOrDefault(i => i._IsSelected)._Name != "App")
                        {
                            // Is CHANGED to another Page
                            if (_Pages.FirstOrDefault(i => i._IsSelected)._Name != _OldFirstPage._Name)
                            {
                                // Taken when a non-App page is selected and its _Name differs from
                                // _OldFirstPage._Name. Pages are compared by name, so two pages
                                // with the same name count as unchanged.
                                _MyFirstPage._PageID = _Pages.FirstOrDefault(i => i._IsSelected)._ID;
                                _MyFirstPage.Update();
                                // Moving the baseline to the saved page keeps the next save from
                                // seeing this selection as a change again.
                                _OldFirstPage = _Pages.FirstOrDefault(i => i._IsSelected);
                                changeDone = true;
                            }
                        }
                        else
                        {
                            // Is CHANGED to the APPS Page
                            if (_Pages.FirstOrDefault(i => i._IsSelected)._Name != _OldFirstPage._Name)
                            {
                                // Switching to the App page stores the content ID of the first app
                                // flagged _IsSelectedAsFirstPage, not a page ID. With no flagged
                                // app, FirstOrDefault returns null and the access throws.
                                _MyFirstPage._PageID = _MyApps.FirstOrDefault(i => i._IsSelectedAsFirstPage)._AppContentID;
                                _MyFirstPage.Update();
                                _OldFirstPage = _Pages.FirstOrDefault(i => i._IsSelected);
                                changeDone = true;
                            }
                            else
                            {
                                // Was and is choose Apps Page, change APP
                                if (_MyFirstPage._PageID != _MyApps.FirstOrDefault(i => i._IsSelectedAsFirstPage)._AppContentID)
                                {
                                    // The App page stayed selected, so only the flagged app can
                                    // have changed. Example: stored _PageID is app A, and the user
                                    // flags app B; B differs from A, so _PageID becomes B and the
                                    // record is updated.
                                    _MyFirstPage._PageID = _MyApps.FirstOrDefault(i => i._IsSelectedAsFirstPage)._AppContentID;
                                    _MyFirstPage.Update();
                                    _OldFirstPage = _Pages.FirstOrDefault(i => i._IsSelected);
                                    changeDone = true;
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region Create New firstpage_DB
                        // Builds a fresh record with a new Guid, keyed to this campaign. _PageID
                        // follows the same App-versus-page rule as the update path.
                        ContentFirstPage_Ex new_firstpage_db = new ContentFirstPage_Ex();
                        new_firstpage_db._ID = Guid.NewGuid();
                        new_firstpage_db._ContentID = _ID;
                        if (_Pages.FirstOrDefault(i => i._IsSelected)._Name != "App")
                            new_firstpage_db._PageID = _Pages.FirstOrDefault(i => i._IsSelected)._ID;
                        else
                            new_firstpage_db._PageID = _MyApps.FirstOrDefault(i => i._IsSelectedAsFirstPage)._AppContentID;

                        // _MyPage holds the selected Page_Ex even when _PageID holds an app
                        // content ID, so _OldFirstPage becomes the "App" entry and later saves
                        // compare by that name.
                        new_firstpage_db._MyPage = _Pages.FirstOrDefault(i => i._IsSelected);
                        new_firstpage_db.SqlFactory = SqlFactory;
                        new_firstpage_db.Insert();

                        // Assigning _MyFirstPage raises notifications for both first-page
                        // properties.
                        _MyFirstPage = new_firstpage_db;
                        _OldFirstPage = new_firstpage_db._MyPage;
                        changeDone = true;
                        #endregion
                    }
                }
                else
                {
                    #region Always doesn't exist firstpage_db


                    // With no first-page object in memory, no lookup is made and a new record is
                    // inserted, as in the branch above.
                    ContentFirstPage_Ex new_firstpage_db = new ContentFirstPage_Ex();
                    new_firstpage_db._ID = Guid.NewGuid();
                    new_firstpage_db._ContentID = _ID;
                    if (_Pages.FirstOrDefault(i => i._IsSelected)._Name != "App")
                        new_firstpage_db._PageID = _Pages.FirstOrDefault(i => i._IsSelected)._ID;
                    else
                        new_firstpage_db._PageID = _MyApps.FirstOrDefault(i => i._IsSelectedAsFirstPage)._AppContentID;

                    new_firstpage_db._MyPage = _Pages.FirstOrDefault(i => i._IsSelected);
                    new_firstpage_db.SqlFactory = SqlFactory;
                    new_firstpage_db.Insert();

                    _MyFirstPage = new_firstpage_db;
                    _OldFirstPage = new_firstpage_db._MyPage;
                    changeDone = true;
                    #endregion
                }
                #endregion

                #region Manage Settings
                // With existing settings, the database is touched only when a compared field
                // differs from the snapshot.
                if (_MySettings != null)
                {
                    // Only change if different
                    if (CheckIfDifferentContentSettings())
                    {
                        // Keeps the first-touch targets consistent with the mode before Update. A
                        // mode other than APP clears the app packet ID. APP with a flagged app
                        // stores that app's content ID. APP with no flagged app keeps the previous
                        // value.
                        if (_MySettings._FirstTouch != (int)EnumFirstTouch.APP)
                            _MySettings._FirstTouchAppPacketID = null;
                        else if (_MyApps.FirstOrDefault(i => i._IsSelectedAsFirstTouch) != null)
                            _MySettings._FirstTouchAppPacketID = _MyApps.FirstOrDefault(i => i._IsSelectedAsFirstTouch)._AppContentID;

                        // An external app target is kept only when the mode is EXTERNAL.
                        if (_MySettings._FirstTouch != (int)EnumFirstTouch.EXTERNAL)
                            _MySettings._FirstTouchExternalApp = null;

                        _MySettings.Update();

                        // Refreshes the snapshot after the write, so an immediate second save
                        // finds no difference.
                        CopyContentSettings();
                        changeDone = true;
                    }
                }
                else
                {
                    // No settings exist yet, so a record is inserted carrying only its new ID and
                    // content ID; every other field keeps the defaults of a new CntSetting_Ex.
                    _MySettings = new CntSetting_Ex();
                    _MySettings._ID = Guid.NewGuid();
                    _MySettings._ContentID = _ID;
                    _MySettings.SqlFactory = SqlFactory;
                    _MySettings.Insert();

                    // The _OldSettings getter builds the snapshot from the new object here if none
                    // existed, and CopyContentSettings then fills the remaining fields.
                    CopyContentSettings();
                    changeDone = true;
                }
                #endregion

                if (changeDone)
                {
                    UpdateLastChangeTimestamp();
                }

                // Reached whether or not changeDone is set.
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Pages offered for the first page. SaveSettings uses the first one with _IsSelected and
        /// expects one to exist.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Page_Ex> _Pages
        {
            get { return _p_Pages; }
            set
            {
                _p_Pages = value;
                SendPropertyChanged("_Pages");
            }
        }
        /// <summary>
        /// Current first-page record. The setter also announces _OldFirstPage, which has no
        /// notification of its own.
        /// </summary>
        [XmlIgnore]
        public ContentFirstPage_Ex _MyFirstPage
        {
            get { return _p_MyFirstPage; }
            set
            {
                _p_MyFirstPage = value;
                SendPropertyChanged("_MyFirstPage");
                SendPropertyChanged("_OldFirstPage");
            }
        }
        /// <summary>
        /// Page last written as first page, compared by _Name in SaveSettings. Its setter raises no
        /// notification.
        /// </summary>
        [XmlIgnore]
        public Page_Ex _OldFirstPage
        {
            get { return _p_OldFirstPage; }
            set { _p_OldFirstPage = value; }
        }

        /// <summary>
        /// Copies every field CheckIfDifferentContentSettings compares, plus
        /// _FirstTouchAppPacketID. The two field lists must stay in step: a field compared but not
        /// copied keeps reporting a difference, and one copied but not compared never triggers a
        /// write.
        /// </summary>
        private void CopyContentSettings()
        {
            _OldSettings._TryMe = _MySettings._TryMe;
            _OldSettings._Animation = _MySettings._Animation;
            _OldSettings._CallAssistant = _MySettings._CallAssistant;
            _OldSettings._SocialMe = _MySettings._SocialMe;
            _OldSettings._DefaultContent = _MySettings._DefaultContent;
            _OldSettings._HideButtons = _MySettings._HideButtons;

            _OldSettings._FirstTouch = _MySettings._FirstTouch;
            _OldSettings._FirstTouchAppPacketID = _MySettings._FirstTouchAppPacketID;

            _OldSettings._FirstPageTimeout = _MySettings._FirstPageTimeout;

            //STREAM GLOBAL INPUT
            _OldSettings._HdmiInputSelected = _MySettings._HdmiInputSelected;
            _OldSettings._IsStreamServer = _MySettings._IsStreamServer;
            _OldSettings._IsStreamSlave = _MySettings._IsStreamSlave;
            _OldSettings._FirstTouchExternalApp = _MySettings._FirstTouchExternalApp;

            _OldSettings._NtpVideoSync = _MySettings._NtpVideoSync;
        }

        /// <summary>
        /// Returns false only when all listed fields match the snapshot and either no app is
        /// flagged as first touch or the flagged app's content ID equals
        /// _MySettings._FirstTouchAppPacketID. That last check uses the live settings, because
        /// SaveSettings fills that ID from the flag just before Update. Example: all fields equal,
        /// app X flagged, stored ID Y, so the method returns true and a save follows.
        /// </summary>
        private bool CheckIfDifferentContentSettings()
        {
            if (_OldSettings._TryMe == _MySettings._TryMe &&
                _OldSettings._Animation == _MySettings._Animation &&
                _OldSettings._CallAssistant == _MySettings._CallAssistant &&
                _OldSettings._SocialMe == _MySettings._SocialMe &&
                _OldSettings._DefaultContent == _MySettings._DefaultContent &&
                _OldSettings._HideButtons == _MySettings._HideButtons &&

                _OldSettings._FirstPageTimeout == _MySettings._FirstPageTimeout &&

                _OldSettings._FirstTouch == _MySettings._FirstTouch &&

                _OldSettings._HdmiInputSelected == _MySettings._HdmiInputSelected &&
                _OldSettings._IsStreamServer == _MySettings._IsStreamServer &&
                _OldSettings._IsStreamSlave == _MySettings._IsStreamSlave &&
                _OldSettings._FirstTouchExternalApp == _MySettings._FirstTouchExternalApp &&

                _OldSettings._NtpVideoSync == _MySettings._NtpVideoSync &&

                (_MyApps.FirstOrDefault(i => i._IsSelectedAsFirstTouch) == null ||
                    _MyApps.FirstOrDefault(i => i._IsSelectedAsFirstTouch)._AppContentID == _MySettings._FirstTouchAppPacketID))
                return false;

            return true;
        }

        /// <summary>
        /// The flags below are plain UI state with no effect in SaveSettings, and each setter
        /// notifies on every assignment.
        /// </summary>
        [XmlIgnore]
        public bool _MustShowExternalAppFirstTouch
        {
            get { return _p_MustShowExternalAppFirstTouch; }
            set
            {
                _p_MustShowExternalAppFirstTouch = value;
                SendPropertyChanged("_MustShowExternalAppFirstTouch");
            }
        }

        [XmlIgnore]
        public bool _MustShowAppsFirstTouch
        {
            get { return _p_MustShowAppsFirstTouch; }
            set
            {
                _p_MustShowAppsFirstTouch = value;
                SendPropertyChanged("_MustShowAppsFirstTouch");
            }
        }

        [XmlIgnore]
        public bool _MustShowAppsFirstPage
        {
            get { return _p_MustShowAppsFirstPage; }
            set
            {
                _p_MustShowAppsFirstPage = value;
                SendPropertyChanged("_MustShowAppsFirstPage");
            }
        }

        /// <summary>
        /// Decides what _ForegroundColor returns; this setter announces only _IsDefaultContent
        /// itself.
        /// </summary>
        [XmlIgnore]
        public bool _IsDefaultContent
        {
            get { return _p_IsDefaultContent; }
            set
            {
                _p_IsDefaultContent = value;
                SendPropertyChanged("_IsDefaultContent");
            }
        }

        [XmlIgnore]
        public bool _IsSettingDefaultContent
        {
            get { return _p_IsSettingDefaultContent; }
            set
            {
                _p_IsSettingDefaultContent = value;
                SendPropertyChanged("_IsSettingDefaultContent");
            }
        }

        [XmlIgnore]
        public string _ForegroundColor
        {
            // Recomputed on every read from _IsDefaultContent, choosing between two fixed ARGB
            // strings, so a value passed to the setter lasts only until the next read.
            get
            {
                if (_IsDefaultContent)
                {
                    _p_ForegroundColor = "#FFEE3F35";
                }
                else
                {
                    _p_ForegroundColor = "#FF000000";
                }

                return _p_ForegroundColor;
            }
            set
            {
                _p_ForegroundColor = value;
                SendPropertyChanged("_ForegroundColor");
            }
        }


        //MyCountry
        [XmlIgnore]
        [JsonIgnoreAttribute]
        public virtual Country_Ex _MyCountry
        {
            // A null _CountryID yields null without touching the cache. Otherwise the country is
            // loaded once through Country_Ex.Find and cached. Without a SqlFactory the cached
            // field is returned and the flag stays unset, so a later read with a factory loads it.
            get
            {
                if (_CountryID == null)
                {
                    return null;
                }
                if ((!_MyCountryResolved) && SqlFactory != null)
                {
                    _p_MyCountry = Country_Ex.Find(SqlFactory, _CountryID.Value);
                    _MyCountryResolved = true;
                    SendPropertyResolved("_MyCountry");
                }
                return _p_MyCountry;
            }
            set
            {
                // Assigning null clears the resolved flag so the next read reloads from
                // _CountryID. A non-null value is taken as already resolved. Assigning the current
                // value does nothing.
                if (value != _p_MyCountry)
                {
                    SendPropertyChanging("_MyCountry");
                    if (value == null)
                    {
                        _MyCountryResolved = false;
                    }
                    else
                    {
                        _MyCountryResolved = true;
                    }
                    _p_MyCountry = value;
                    SendPropertyChanged("_MyCountry");
                }
            }
        }
        [Column("CountryID", typeof(Nullable<Guid>), false)]
        [Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
        public override Guid? _CountryID
        {
            get
            {
                return base._CountryID;
            }
            set
            {
                Guid? vNew = value;
                if (base._CountryID != vNew)
                {
                    // Changing the ID drops the cached country so the next _MyCountry read loads
                    // the new one.
                    _MyCountryResolved = false;
                    base._CountryID = value;
                    _MyCountry = null;
                    // Raised explicitly because assigning null when the cache is already null hits
                    // the no-change guard in the _MyCountry setter and sends nothing.
                    SendPropertyChanged("_MyCountry");
                }
            }
        }



        /// <summary>
        /// Set once _p_MyCountry matches _CountryID, and cleared when the ID changes or null is
        /// assigned.
        /// </summary>
        private bool _MyCountryResolved;
        /// <summary>
        /// Carries no Column attribute, and the row readers never fill it. FindByVideoSyncWallWhere
        /// stamps it on results, and the setter notifies on every assignment.
        /// </summary>
        public virtual int? _VideoWallID
        {
            get { return _p_videowallid; }
            set
            {
                SendPropertyChanging("_VideoWallID", value);
                _p_videowallid = value;
                SendPropertyChanged("_VideoWallID");
            }
        }

        /// <summary>
        /// Carries no Column attribute, and the row readers never fill it. FindByDeviceWhere stamps
        /// it on its results.
        /// </summary>
        public virtual Guid? _DeviceID
        {
            get { return _p_deviceid; }
            set
            {
                SendPropertyChanging("_DeviceID", value);
                _p_deviceid = value;
                SendPropertyChanged("_DeviceID");
            }
        }

        /// <summary>
        /// Carries no Column attribute, and the row readers never fill it. FindByVideoSyncWallWhere
        /// stamps it from its argument.
        /// </summary>
        public virtual Guid? _BranchID
        {
            get { return _p_branchid; }
            set
            {
                SendPropertyChanging("_BranchID", value);
                _p_branchid = value;
                SendPropertyChanged("_BranchID");
            }
        }

        /// <summary>
        /// Reports _ID as the row key to the base class.
        /// </summary>
        public override object RowID { get { return _ID; } }
        #region Notification events
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
        #endregion
        #region Generated Code. SQL and SP based data access methods for table 'dbo.Campaigns'.

        /*****************************************************************************/

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        /// <summary>
        /// The probe carries only the factory; each row is mapped by ReadReader_ALL.
        /// </summary>
        public static List<Campaign_Ex> FindAll(ISqlFactory sf)
        {
            Campaign_Ex curObj = new Campaign_Ex();
            curObj.SqlFactory = sf;

            List<Campaign_Ex> r_objlist = curObj.SelectList<Campaign_Ex>(SelectAll, new ParamsBuilder(curObj.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return r_objlist;
        }

        /// <summary>
        /// Maps DataRow columns 0 to 11 by position, so the select's column order must match. The
        /// casts throw if a column's type differs.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((Campaign_Ex)(item))._ID = (System.Guid?)GetRowValue(row, 0);
            ((Campaign_Ex)(item))._CountryID = (System.Guid?)GetRowValue(row, 1);
            ((Campaign_Ex)(item))._Name = (System.String)GetRowValue(row, 2);
            ((Campaign_Ex)(item))._StartDay = (System.DateTime?)GetRowValue(row, 3);
            ((Campaign_Ex)(item))._FinishDay = (System.DateTime?)GetRowValue(row, 4);
            ((Campaign_Ex)(item))._IsContent = (System.Boolean?)GetRowValue(row, 5);
            ((Campaign_Ex)(item))._LastChangeTimestamp = (System.Int64?)GetRowValue(row, 6);
            ((Campaign_Ex)(item))._Consecutive = (System.Boolean?)GetRowValue(row, 7);
            ((Campaign_Ex)(item))._FinishTime = (System.String)GetRowValue(row, 8);
            ((Campaign_Ex)(item))._StartTime = (System.String)GetRowValue(row, 9);
            ((Campaign_Ex)(item))._WhereChangeTimestamp = (System.DateTime?)GetRowValue(row, 10);
            ((Campaign_Ex)(item))._IsVideoWall = (System.Boolean?)GetRowValue(row, 11);
        }

        /// <summary>
        /// Same positional map as ParseRow_ALL, for a live reader. _BranchID, _VideoWallID and
        /// _DeviceID are not among the columns.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((Campaign_Ex)(item))._ID = (System.Guid?)reader.GetField(0);
            ((Campaign_Ex)(item))._CountryID = (System.Guid?)reader.GetField(1);
            ((Campaign_Ex)(item))._Name = (System.String)reader.GetField(2);
            ((Campaign_Ex)(item))._StartDay = (System.DateTime?)reader.GetField(3);
            ((Campaign_Ex)(item))._FinishDay = (System.DateTime?)reader.GetField(4);
            ((Campaign_Ex)(item))._IsContent = (System.Boolean?)reader.GetField(5);
            ((Campaign_Ex)(item))._LastChangeTimestamp = (System.Int64?)reader.GetField(6);
            ((Campaign_Ex)(item))._Consecutive = (System.Boolean?)reader.GetField(7);
            ((Campaign_Ex)(item))._FinishTime = (System.String)reader.GetField(8);
            ((Campaign_Ex)(item))._StartTime = (System.String)reader.GetField(9);
            ((Campaign_Ex)(item))._WhereChangeTimestamp = (System.DateTime?)reader.GetField(10);
            ((Campaign_Ex)(item))._IsVideoWall = (System.Boolean?)reader.GetField(11);
        }
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);

        }
        /// <summary>
        /// This function basically does positional binding. 
        /// You may modify data types if needed
        /// </summary>
        public static Campaign_Ex Find(ISqlFactory sf, System.Guid id)
        {
            // The key travels on the probe, and SelectSingleRow gets its parameters through the
            // probe's BuildParams__ID.
            Campaign_Ex curObj = new Campaign_Ex();
            curObj.SqlFactory = sf;
            curObj._ID = id;

            Campaign_Ex r_obj = curObj.SelectSingleRow<Campaign_Ex>((SelectBy_ID), new ParamsBuilder(curObj.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
            return r_obj;
        }
        /// <summary>
        /// Binds the country and content flag for FindByCountry.
        /// </summary>
        public virtual void UpdateParams__CountryID_IsContent(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CountryID", _CountryID);
            SetParameterValue(paramlist, "@IsContent", _IsContent);

        }
        /// <summary>
        /// This function basically does positional binding. 
        /// You may modify data types if needed
        /// </summary>
        public static List<Campaign_Ex> FindByCountry(ISqlFactory sf, System.Guid countryid, System.Boolean iscontent)
        {
            // Both filters sit on the probe. Setting _CountryID here also goes through the
            // cache-resetting override.
            Campaign_Ex curObj = new Campaign_Ex();
            curObj.SqlFactory = sf;
            curObj._CountryID = countryid;
            curObj._IsContent = iscontent;

            List<Campaign_Ex> r_objlist = curObj.SelectList<Campaign_Ex>((SelectBy_CountryID_IsContent), new ParamsBuilder(curObj.BuildParams__CountryID_IsContent), new ReaderHandler(ReadReader_ALL));
            return r_objlist;
        }
        /// <summary>
        /// Binds only the country, for FindByCountryAll.
        /// </summary>
        public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CountryID", _CountryID);

        }
        /// <summary>
        /// This function basically does positional binding. 
        /// You may modify data types if needed
        /// </summary>
        public static List<Campaign_Ex> FindByCountryAll(ISqlFactory sf, System.Guid countryid)
        {
            // Filters by country alone, so both content and non-content campaigns are returned.
            Campaign_Ex curObj = new Campaign_Ex();
            curObj.SqlFactory = sf;
            curObj._CountryID = countryid;

            List<Campaign_Ex> r_objlist = curObj.SelectList<Campaign_Ex>((SelectBy_CountryID), new ParamsBuilder(curObj.BuildParams__CountryID), new ReaderHandler(ReadReader_ALL));
            return r_objlist;
        }

        /// <summary>
        /// Binds country and name for FindByCompanyName.
        /// </summary>
        public virtual void UpdateParams__CountryID_Name(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CountryID", _CountryID);
            SetParameterValue(paramlist, "@Name", _Name);

        }
        /// <summary>
        /// This function basically does positional binding. 
        /// You may modify data types if needed
        /// </summary>
        public static Campaign_Ex FindByCompanyName(ISqlFactory sf, System.Guid countryid, System.String name)
        {
            // Expects a single row for the country and name pair.
            Campaign_Ex curObj = new Campaign_Ex();
            curObj.SqlFactory = sf;
            curObj._CountryID = countryid;
            curObj._Name = name;

            Campaign_Ex r_obj = curObj.SelectSingleRow<Campaign_Ex>((SelectBy_CountryID_Name), new ParamsBuilder(curObj.BuildParams__CountryID_Name), new ReaderHandler(ReadReader_ALL));
            return r_obj;
        }
        /// <summary>
        /// Binds branch and video wall for FindByVideoSyncWallWhere.
        /// </summary>
        public virtual void UpdateParams__BranchID_VideoWallID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@VideoWallID", _VideoWallID);

        }
        /// <summary>
        /// This function basically does positional binding. 
        /// You may modify data types if needed
        /// </summary>
        public static List<Campaign_Ex> FindByVideoSyncWallWhere(ISqlFactory sf, System.Guid branchid, System.Int32 videowallid)
        {
            // Both filters sit on the probe, and the query returns a list.
            Campaign_Ex curObj = new Campaign_Ex();
            curObj.SqlFactory = sf;
            curObj._BranchID = branchid;
            curObj._VideoWallID = videowallid;

            List<Campaign_Ex> r_objlist = curObj.SelectList<Campaign_Ex>((SelectBy_BranchID_VideoWallID), new ParamsBuilder(curObj.BuildParams__BranchID_VideoWallID), new ReaderHandler(ReadReader_ALL));
            // The reader does not map these two values, so each result gets the arguments it was
            // found by. Every assignment raises notifications on that object.
            foreach (Campaign_Ex campaign in r_objlist)
            {
                campaign._BranchID = branchid;
                campaign._VideoWallID = videowallid;
            }
            return r_objlist;
        }
        /// <summary>
        /// Binds device and content flag for FindByDeviceWhere.
        /// </summary>
        public virtual void UpdateParams__DeviceID_IsContent(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
            SetParameterValue(paramlist, "@IsContent", _IsContent);

        }

        /// <summary>
        /// This function basically does positional binding. 
        /// You may modify data types if needed
        /// </summary>
        public static List<Campaign_Ex> FindByDeviceWhere(ISqlFactory sf, System.Guid deviceid, System.Boolean iscontent)
        {
            // Device and content flag sit on the probe for the parameter builder.
            Campaign_Ex curObj = new Campaign_Ex();
            curObj.SqlFactory = sf;
            curObj._DeviceID = deviceid;
            curObj._IsContent = iscontent;

            List<Campaign_Ex> r_objlist = curObj.SelectList<Campaign_Ex>((SelectBy_DeviceID_IsContent), new ParamsBuilder(curObj.BuildParams__DeviceID_IsContent), new ReaderHandler(ReadReader_ALL));
            // Only the device is stamped; _IsContent already comes from column 5.
            foreach (Campaign_Ex campaign in r_objlist)
            {
                campaign._DeviceID = deviceid;
            }
            return r_objlist;
        }
        /// <summary>
        /// Binds device, branch and content flag together.
        /// </summary>
        public virtual void UpdateParams__DeviceID_BranchID_IsContent(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@IsContent", _IsContent);

        }

        #endregion

	}
}
