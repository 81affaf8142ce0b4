/*
 * Manages three kinds of attachments on a campaign: ordered questionnaire links, a single display
 * overlay and ordered app links, all backed by database rows. Questionnaire and app order is kept
 * as a _No field equal to each item's position in the bound collections _MyQuestionnaries and
 * _MyApps, and saving writes rows only where that position or newness differs. The overlay is
 * loaded or built as a default by loadOverlayData, edited through its _New* fields in seconds and
 * minutes, and written back in milliseconds by SaveOverlay. Choosing _SelectedAppForPackets starts
 * an asynchronous packet load, where a counter makes sure only the newest request's result is
 * kept. Save and remove methods call UpdateLastChangeTimestamp only when they actually wrote
 * something, and several of them catch every exception and report it as false, null or a list of
 * failed items.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using PersistentLib;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Newtonsoft.Json.Linq;
using OfficeOpenXml;

namespace BririLor
{
    public partial class Campaign_Ex : Campaign
    {
        #region Questionnarie
        /// <summary>
        /// Works in two passes. The first pass sets hasChanged when any questionnaire that already
        /// has a link stores a _No that differs from its current list position. The second pass
        /// inserts a link for each questionnaire that has none and, once hasChanged is true,
        /// rewrites _No on each existing link it reaches. Example: list [A,B] with stored A._No=1
        /// and B._No=0 gives A at position 0, which differs from 1, so both links are updated to
        /// A=0 and B=1. Any exception returns false.
        /// </summary>
        public bool SaveQuestionnaries()
        {
            try
            {
                bool hasChanged = false;
                // This guard covers only the first pass: if _MyQuestionnaries is null, the foreach
                // below throws and the catch returns false.
                if (_MyQuestionnaries != null && _MyQuestionnaries.Count > 0)
                {

                    for (int i = 0; i < _MyQuestionnaries.Count; i++)//Search for any change in _No
                    {
                        if ((_Questionnaries.FirstOrDefault(x => x._QuestionnaireID == _MyQuestionnaries[i]._ID)) != null)
                        {
                            if (_Questionnaries.FirstOrDefault(x => x._QuestionnaireID == _MyQuestionnaries[i]._ID)._No != i)
                            {
                                hasChanged = true;
                                break;
                            }
                        }
                    }
                }
                foreach (Questionnarie_Ex q in _MyQuestionnaries)
                {
                    // Position of the first entry with this _ID, so two entries sharing an _ID
                    // both receive the first one's index.
                    int index = _MyQuestionnaries.IndexOf(_MyQuestionnaries.Where((X => X._ID == q._ID)).First());
                    // No link row yet: insert one with a fresh Guid, this campaign's _ID as
                    // content and the list position as _No, then add it to _Questionnaries so
                    // later lookups in this call find it.
                    if (_Questionnaries.FirstOrDefault(i => i._QuestionnaireID == q._ID) == null)
                    {
                        ContentQuestionnaire_Ex link = new ContentQuestionnaire_Ex();
                        link._ID = Guid.NewGuid();
                        link._ContentID = _ID;
                        link._QuestionnaireID = q._ID;
                        link._No = index;
                        link.SqlFactory = this.SqlFactory;
                        link.Insert();
                        _Questionnaries.Add(link);

                        // An insert counts as a change, so every existing link visited after this
                        // point is renumbered as well.
                        hasChanged = true;
                    }
                    else
                    {
                        ContentQuestionnaire_Ex cq = _Questionnaries.FirstOrDefault(i => i._QuestionnaireID == q._ID);
                        if (cq != null)
                        {
                            // Existing links are written only when some order change or insert was
                            // seen, so saving an unchanged list issues no updates.
                            if (hasChanged)
                            {
                                cq._No = index;
                                cq.Update();
                            }
                        }
                    }
                }
                if (hasChanged)
                {
                    UpdateLastChangeTimestamp();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Deletes the link row for this questionnaire but leaves it in _Questionnaries and returns
        /// it, so the caller can remove it from the collection. Returns null both when no link
        /// matches and on an exception. The timestamp is updated even when no link was found.
        /// </summary>
        public ContentQuestionnaire_Ex RemoveQuestionnarie(Questionnarie_Ex quest)
        {
            try
            {
                ContentQuestionnaire_Ex link = _Questionnaries.FirstOrDefault(i => i._QuestionnaireID == quest._ID);
                if (link != null)
                {
                    link.Delete();
                }
                UpdateLastChangeTimestamp();
                return link;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Current questionnaire selection for binding. XmlIgnore keeps it, like the other UI
        /// properties here, out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public Questionnarie_Ex _SelectedQuestionnarie
        {
            get { return _p_SelectedQuestionnarie; }
            set
            {
                _p_SelectedQuestionnarie = value;
                SendPropertyChanged("_SelectedQuestionnarie");
            }
        }
        /// <summary>
        /// The getter recomputes the value from the first questionnaire on every read and
        /// overwrites the backing field. A value set through the setter therefore lasts only until
        /// the next read. The result is null when the list is null or empty.
        /// </summary>
        [XmlIgnore]
        public string _QuestFirstLanguage
        {
            get
            {
                if (_MyQuestionnaries != null && _MyQuestionnaries.Count > 0)
                {
                    _p_QuestFirstLanguage = _MyQuestionnaries.First()._FirstLanguage;
                }
                else
                {
                    _p_QuestFirstLanguage = null;
                }
                return _p_QuestFirstLanguage;
            }
            set
            {
                _p_QuestFirstLanguage = value;
            }
        }
        /// <summary>
        /// Same as _QuestFirstLanguage, but taken from the first questionnaire's _SecondLanguage.
        /// </summary>
        [XmlIgnore]
        public string _QuestSecondLanguage
        {
            get
            {
                if (_MyQuestionnaries != null && _MyQuestionnaries.Count > 0)
                {
                    _p_QuestSecondLanguage = _MyQuestionnaries.First()._SecondLanguage;
                }
                else
                {
                    _p_QuestSecondLanguage = null;
                }
                return _p_QuestSecondLanguage;
            }
            set
            {
                _p_QuestSecondLanguage = value;
            }
        }
        #endregion Questionnarie
        #region Overlay
        /// <summary>
        /// The overlay currently being edited. loadOverlayData replaces it after every load or
        /// delete.
        /// </summary>
        [XmlIgnore]
        public CntOverlay_Ex _MyOverlay
        {
            get { return _p_MyOverlay; }
            set
            {
                _p_MyOverlay = value;
                SendPropertyChanged("_MyOverlay");
            }
        }
        [XmlIgnore]
        public bool _HasImageOverlay
        {
            get { return _p_HasImageOverlay; }
            set
            {
                _p_HasImageOverlay = value;
                SendPropertyChanged("_HasImageOverlay");
            }
        }
        [XmlIgnore]
        public bool _HasHtmlOverlay
        {
            get { return _p_HasHtmlOverlay; }
            set
            {
                _p_HasHtmlOverlay = value;
                SendPropertyChanged("_HasHtmlOverlay");
            }
        }
        [XmlIgnore]
        public bool _HasDefaultLabelOverlay
        {
            get { return _p_HasDefaultLabelOverlay; }
            set
            {
                _p_HasDefaultLabelOverlay = value;
                SendPropertyChanged("_HasDefaultLabelOverlay");
            }
        }
        [XmlIgnore]
        public bool _RevertingOverlay
        {
            get { return _p_RevertingOverlay; }
            set
            {
                _p_RevertingOverlay = value;
                SendPropertyChanged("_RevertingOverlay");
            }
        }
        [XmlIgnore]
        public bool _SavingOverlay
        {
            get { return _p_SavingOverlay; }
            set
            {
                _p_SavingOverlay = value;
                SendPropertyChanged("_SavingOverlay");
            }
        }
        [XmlIgnore]
        public bool _RemovingOverlay
        {
            get { return _p_RemovingOverlay; }
            set
            {
                _p_RemovingOverlay = value;
                SendPropertyChanged("_RemovingOverlay");
            }
        }
        /// <summary>
        /// Unlike the other flags, this one raises a notification only when the value actually
        /// changes.
        /// </summary>
        [XmlIgnore]
        public bool _AddingOverlay
        {
            get { return _p_AddingOverlay; }
            set
            {
                if (_p_AddingOverlay != value)
                {
                    _p_AddingOverlay = value;
                    SendPropertyChanged("_AddingOverlay");
                }
            }
        }
        /// <summary>
        /// loadOverlayData rebuilds this collection on every load, and it holds only _MyOverlay.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<CntOverlay_Ex> _MyOverlays
        {
            get { return _p_MyOverlays; }
            set
            {
                _p_MyOverlays = value;
                SendPropertyChanged("_MyOverlays");
            }
        }
        [XmlIgnore]
        public bool _cornerSelectionResolved
        {
            get
            {
                return _p_cornerSelectionResolved;
            }
            set
            {
                _p_cornerSelectionResolved = value;
                SendPropertyChanged("_cornerSelectionResolved");
            }
        }
        /// <summary>
        /// Resets the type flags to image, then loads this content's overlay. _Type 1 selects HTML,
        /// 2 selects default label, and any other value keeps image. If no row exists, an unsaved
        /// default is built and marked _IsNew, so SaveOverlay will insert it. Any exception,
        /// including a null _ID, returns false.
        /// </summary>
        public bool loadOverlayData()
        {
            try
            {
                _HasImageOverlay = true;
                _HasHtmlOverlay = false;
                _HasDefaultLabelOverlay = false;
                _MyOverlay = CntOverlay_Ex.FindByContent(SqlFactory, _ID.Value);
                if (_MyOverlay != null)
                {
                    if (_MyOverlay._Type == 1)
                    {
                        _HasHtmlOverlay = true;
                        _HasImageOverlay = false;
                    }
                    else if (_MyOverlay._Type == 2)
                    {
                        _HasDefaultLabelOverlay = true;
                        _HasImageOverlay = false;
                    }
                    _MyOverlay._IsNew = false;
                }
                else
                {
                    // Default overlay: type 0, no path, zero intervals and movement, 15% width,
                    // 70% height, transparency 80, top-left corner only.
                    _MyOverlay = new CntOverlay_Ex();
                    _MyOverlay._ID = Guid.NewGuid();
                    _MyOverlay._ContentID = _ID;
                    _MyOverlay._Type = 0;
                    _MyOverlay._Path = null;
                    _MyOverlay._OverlayInterval = 0;
                    _MyOverlay._CornerChangeInterval = 0;
                    _MyOverlay._DisplayPercentageWidth = 15;
                    _MyOverlay._DisplayPercentageHeight = 70;
                    _MyOverlay._Distance = 0;
                    _MyOverlay._MaxXMove = 0;
                    _MyOverlay._MaxYMove = 0;
                    _MyOverlay._MovementInCorner = false;
                    _MyOverlay._CornersAndMovement = false;
                    _MyOverlay._Transparency = 80;
                    _MyOverlay._TopLeft = true;
                    _MyOverlay._TopRight = false;
                    _MyOverlay._BottomLeft = false;
                    _MyOverlay._BottomRight = false;
                    _MyOverlay._ChangeTimestamp = TimeHelper.TimeInMillis;
                    _MyOverlay.SqlFactory = this.SqlFactory;
                    _MyOverlay._IsNew = true;
                }
                // The selected corner index comes from the first true flag in the order top-left,
                // top-right, bottom-left, bottom-right. If all four are false, the index is left
                // as it was. A null flag throws here.
                if (_MyOverlay._TopLeft.Value)
                {
                    _MyOverlay._SelectedCornerIndex = 0;
                }
                else if (_MyOverlay._TopRight.Value)
                {
                    _MyOverlay._SelectedCornerIndex = 1;
                }
                else if (_MyOverlay._BottomLeft.Value)
                {
                    _MyOverlay._SelectedCornerIndex = 2;
                }
                else if (_MyOverlay._BottomRight.Value)
                {
                    _MyOverlay._SelectedCornerIndex = 3;
                }
                // Must run after _MyOverlay is assigned, because it fills the editable _New*
                // fields from the stored values.
                copyOverlayToNewValues();
                _MyOverlays = new ObservableCollection<CntOverlay_Ex>();
                _MyOverlays.Add(_MyOverlay);
                _MyOverlay.SendPropertyChanged("_CornerIntervalValues");
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Copies stored values into the editable fields, converting milliseconds to seconds for
        /// the overlay interval and to minutes for the corner change interval. Example: 90000 ms
        /// gives 90 and 300000 ms gives 5. The (int) casts drop any fraction, so 1500 ms shows as
        /// 1. Any null nullable field throws on .Value or on the bool cast.
        /// </summary>
        public  void copyOverlayToNewValues()
        {
            _MyOverlay._NewOverlayInterval = (int)(_MyOverlay._OverlayInterval / 1000).Value;
            _MyOverlay._NewCornerChangeInterval = (int)(_MyOverlay._CornerChangeInterval / 60000).Value;
            _MyOverlay._NewDisplayPercentageWidth = (byte)_MyOverlay._DisplayPercentageWidth;
            _MyOverlay._NewDisplayPercentageHeight = (byte)_MyOverlay._DisplayPercentageHeight;
            _MyOverlay._NewDistance = _MyOverlay._Distance.Value;
            _MyOverlay._NewMaxXMove = _MyOverlay._MaxXMove.Value;
            _MyOverlay._NewMaxYMove = _MyOverlay._MaxYMove.Value;
            _MyOverlay._NewTransparency = (byte)_MyOverlay._Transparency;
            _MyOverlay._NewTopLeft = (bool)_MyOverlay._TopLeft;
            _MyOverlay._NewTopRight = (bool)_MyOverlay._TopRight;
            _MyOverlay._NewBottomLeft = (bool)_MyOverlay._BottomLeft;
            _MyOverlay._NewBottomRight = (bool)_MyOverlay._BottomRight;
            _MyOverlay._NewCornersAndMovement = (bool)_MyOverlay._CornersAndMovement;
            _MyOverlay._NewMovementInCorner = (bool)_MyOverlay._MovementInCorner;
        }
        /// <summary>
        /// Deletes the overlay row and then reloads. Since no row is found any more, the editor
        /// falls back to a fresh default overlay. The change timestamp is updated only if the
        /// overlay had been stored before. The return value of loadOverlayData is not checked, so
        /// this still returns true when the reload fails.
        /// </summary>
        public bool DeleteOverlay()
        {
            try
            {
                if (_MyOverlay != null)
                {
                    _MyOverlay.Delete();
                    if (!_MyOverlay._IsNew)
                        UpdateLastChangeTimestamp();
                    loadOverlayData();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Writes only when _HasChanged is set or an editable field differs from the stored value,
        /// and returns true when nothing needed saving. Intervals convert back from seconds times
        /// 1000 and minutes times 60000, so 45 becomes 45000 and 5 becomes 300000. New overlays are
        /// inserted and flagged as no longer new; stored ones are updated. Any exception returns
        /// false.
        /// </summary>
        public bool SaveOverlay()
        {
            try
            {
                if (_MyOverlay._HasChanged || overlaySettingsHasChanged())
                {
                    _MyOverlay._OverlayInterval = _MyOverlay._NewOverlayInterval * 1000;
                    _MyOverlay._CornerChangeInterval = _MyOverlay._NewCornerChangeInterval * 60000;
                    _MyOverlay._DisplayPercentageHeight = (byte)_MyOverlay._NewDisplayPercentageHeight;
                    _MyOverlay._DisplayPercentageWidth = (byte)_MyOverlay._NewDisplayPercentageWidth;
                    _MyOverlay._Distance = (byte)_MyOverlay._NewDistance;
                    _MyOverlay._MaxXMove = (byte)_MyOverlay._NewMaxXMove;
                    _MyOverlay._MaxYMove = (byte)_MyOverlay._NewMaxYMove;
                    _MyOverlay._Transparency = (byte)_MyOverlay._NewTransparency;
                    _MyOverlay._CornersAndMovement = _MyOverlay._NewCornersAndMovement;
                    _MyOverlay._MovementInCorner = _MyOverlay._NewMovementInCorner;
                    // Without corners-and-movement, exactly one corner is set from
                    // _SelectedCornerIndex, and an index outside 0 to 3 leaves all four false.
                    // With it, the four edited flags are copied as they are, so several corners
                    // can be true at once.
                    if (!_MyOverlay._NewCornersAndMovement)
                    {
                        _MyOverlay._TopLeft = false;
                        _MyOverlay._TopRight = false;
                        _MyOverlay._BottomLeft = false;
                        _MyOverlay._BottomRight = false;
                        if (_MyOverlay._SelectedCornerIndex == 0)
                            _MyOverlay._TopLeft = true;
                        if (_MyOverlay._SelectedCornerIndex == 1)
                            _MyOverlay._TopRight = true;
                        if (_MyOverlay._SelectedCornerIndex == 2)
                            _MyOverlay._BottomLeft = true;
                        if (_MyOverlay._SelectedCornerIndex == 3)
                            _MyOverlay._BottomRight = true;
                    }
                    else
                    {

                        _MyOverlay._TopLeft = _MyOverlay._NewTopLeft;
                        _MyOverlay._TopRight = _MyOverlay._NewTopRight;
                        _MyOverlay._BottomLeft = _MyOverlay._NewBottomLeft;
                        _MyOverlay._BottomRight = _MyOverlay._NewBottomRight;
                    }
                    _MyOverlay._ChangeTimestamp = TimeHelper.TimeInMillis;
                    if (_MyOverlay._IsNew)
                    {
                        _MyOverlay.Insert();
                        _MyOverlay._IsNew = false;
                    }
                    else
                        _MyOverlay.Update();
                    _MyOverlay._HasChanged = false;
                    UpdateLastChangeTimestamp();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Compares each edited field with the stored value converted the same way as
        /// copyOverlayToNewValues, so values copied and left untouched compare equal. Example:
        /// stored 1500 ms against edited 1 gives no change. A change to _SelectedCornerIndex alone
        /// is not checked here, so it is saved only when _HasChanged is set.
        /// </summary>
        private bool overlaySettingsHasChanged()
        {
            if (_MyOverlay._NewOverlayInterval == (int)(_MyOverlay._OverlayInterval / 1000).Value &&
            _MyOverlay._NewCornerChangeInterval == (int)(_MyOverlay._CornerChangeInterval / 60000).Value &&
            _MyOverlay._NewDisplayPercentageHeight == (byte)_MyOverlay._DisplayPercentageHeight &&
            _MyOverlay._NewDisplayPercentageWidth == (byte)_MyOverlay._DisplayPercentageWidth &&
            _MyOverlay._NewDistance == _MyOverlay._Distance.Value &&
            _MyOverlay._NewMaxXMove == _MyOverlay._MaxXMove.Value &&
            _MyOverlay._NewMaxYMove == _MyOverlay._MaxYMove.Value &&
            _MyOverlay._NewTransparency == (byte)_MyOverlay._Transparency &&
            _MyOverlay._NewTopLeft == _MyOverlay._TopLeft &&
            _MyOverlay._NewTopRight == _MyOverlay._TopRight &&
            _MyOverlay._NewBottomLeft == _MyOverlay._BottomLeft &&
            _MyOverlay._NewBottomRight == _MyOverlay._BottomRight &&
            _MyOverlay._NewCornersAndMovement == _MyOverlay._CornersAndMovement &&
            _MyOverlay._NewMovementInCorner == _MyOverlay._MovementInCorner)
            {
                return false;
            }
            else
                return true;
        }
        #endregion Overlay
        #region App
        [XmlIgnore]
        public bool _SavingApps
        {
            get { return _p_SavingApps; }
            set
            {
                _p_SavingApps = value;
                SendPropertyChanged("_SavingApps");
            }
        }
        [XmlIgnore]
        public bool _RevertingApps
        {
            get { return _p_RevertingApps; }
            set
            {
                _p_RevertingApps = value;
                SendPropertyChanged("_RevertingApps");
            }
        }
        [XmlIgnore]
        public bool _RemovingApps
        {
            get { return _p_RemovingApps; }
            set
            {
                _p_RemovingApps = value;
                SendPropertyChanged("_RemovingApps");
            }
        }
        [XmlIgnore]
        public bool _AddingApps
        {
            get { return _p_AddingApps; }
            set
            {
                _p_AddingApps = value;
                SendPropertyChanged("_AddingApps");
            }
        }
        /// <summary>
        /// Also raises _HasApps, whose getter derives from this collection. Adding or removing
        /// items does not pass through this setter, so it does not raise either notification.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<PmAppCnt_Ex> _MyApps
        {
            get { return _p_MyApps; }
            set
            {
                _p_MyApps = value;
                SendPropertyChanged("_MyApps");
                SendPropertyChanged("_HasApps");
            }
        }
        [XmlIgnore]
        public PmAppCnt_Ex _SelectedApp
        {
            get { return _p_SelectedApp; }
            set
            {
                _p_SelectedApp = value;
                SendPropertyChanged("_SelectedApp");
            }
        }

        /// <summary>
        /// The getter ignores the stored flag and recomputes it from _MyApps on every read. The
        /// setter only has the effect of raising a notification.
        /// </summary>
        [XmlIgnore]
        public bool _HasApps
        {
            get {
                if (_MyApps != null && _MyApps.Count > 0)
                {
                    _p_HasApps = true;
                }
                else
                {
                    _p_HasApps = false;
                }
                return _p_HasApps; 
            }
            set
            {
                _p_HasApps = value;
                SendPropertyChanged("_HasApps");
            }
        }

        [XmlIgnore]
        public ObservableCollection<PmApp_Ex> _AllApps
        {
            get { return _p_AllApps; }
            set
            {
                _p_AllApps = value;
                SendPropertyChanged("_AllApps");
            }
        }
        /// <summary>
        /// Setting a non-null app starts a fire-and-forget packet load. The app's _ID and _UiID
        /// must both have values.
        /// </summary>
        [XmlIgnore]
        public PmApp_Ex _SelectedAppForPackets 
        {
            get { return _p_SelectedAppForPackets; }
            set
            {
                _p_SelectedAppForPackets = value;
                SendPropertyChanged("_SelectedAppForPackets");
                if (_p_SelectedAppForPackets != null)
                    LoadAppPacketsAsync(_p_SelectedAppForPackets._ID.Value,_p_SelectedAppForPackets._UiID.Value);
            }
        }
        [XmlIgnore]
        public bool _LoadingAppPackets 
        {
            get { return _p_LoadingAppPackets; }
            set
            {
                _p_LoadingAppPackets = value;
                SendPropertyChanged("_LoadingAppPackets");
            }
        }
        /// <summary>
        /// Each call takes a new id from _appPacketsLoadId. After the await, results are dropped if
        /// a newer call has started, and only the newest call clears _LoadingAppPackets. Example:
        /// select A (id 1), then B (id 2). If A finishes last, 1 is not 2, so A's packets are
        /// ignored and loading stays on until B finishes. As an async void method it cannot be
        /// awaited, and an exception from the fetch is not caught here. _Country._CompanyID must
        /// have a value.
        /// </summary>
        public async void LoadAppPacketsAsync(Guid appID, int appUiID)
        {
            int loadId = ++_appPacketsLoadId;
            try
            {
                _LoadingAppPackets = true;
                List<ContentAppPacket> result = await PmAppsHelper.getAppPacketsByAppCompany(appID, appUiID, _Country._CompanyID.Value, _Environment, SqlFactory);
                if (loadId != _appPacketsLoadId)
                    return;

                // Packets are sorted by name, and a null result becomes an empty collection.
                if (result != null)
                    _SelectedAppPackets = new ObservableCollection<ContentAppPacket>(result.OrderBy(i => i._Name));
                else
                    _SelectedAppPackets = new ObservableCollection<ContentAppPacket>();
                SendPropertyChanged("_SelectedAppPackets");
            }
            finally
            {
                if (loadId == _appPacketsLoadId)
                    _LoadingAppPackets = false;
            }
        }
        /// <summary>
        /// Identifies the newest packet load. It is read and incremented only by
        /// LoadAppPacketsAsync.
        /// </summary>
        private int _appPacketsLoadId;
        [XmlIgnore]
        public ObservableCollection<ContentAppPacket> _SelectedAppPackets 
        {
            get { return _p_SelectedAppPackets; }
            set
            {
                _p_SelectedAppPackets = value;
                SendPropertyChanged("_SelectedAppPackets");
            }
        }
        /// <summary>
        /// Collects apps that are new or whose _No differs from their position. If there are none,
        /// nothing is written and an empty list is returned. Otherwise SaveApp runs for every app,
        /// and unchanged ones return true without writing. Example: [X(_No 1), Y(_No 0), Z(_No 2)]
        /// gives two candidates. If one save fails, 1 is less than 2, so the timestamp is still
        /// updated. _MyApps must be non-null, because nothing here catches exceptions.
        /// </summary>
        public List<PmAppCnt_Ex> SaveApps()
        {
            List<PmAppCnt_Ex> failedApps = new List<PmAppCnt_Ex>();
            List<PmAppCnt_Ex> savedApps = new List<PmAppCnt_Ex>();
            for (int i = 0; i < _MyApps.Count; i++)
            {
                if (_MyApps[i]._IsNew || _MyApps[i]._No != i)
                    savedApps.Add(_MyApps[i]);
            }
            if (savedApps.Count > 0)
            {
                for (int i = 0; i < _MyApps.Count; i++)
                {
                    if (!SaveApp(_MyApps[i], i))
                        failedApps.Add(_MyApps[i]);
                }
            }
            if (failedApps.Count < savedApps.Count)
                UpdateLastChangeTimestamp();
            return failedApps;
        }
        /// <summary>
        /// New apps are inserted with _No set to the index of the first entry with the same
        /// _AppContentID and _ContentID, not the no argument. Stored apps are updated only when
        /// their _No differs from no. Returns true when nothing needs writing and false on any
        /// exception.
        /// </summary>
        public bool SaveApp(PmAppCnt_Ex m, int no)
        {
            try
            {
                if (m._IsNew)
                {
                    m._No = _MyApps.IndexOf(_MyApps.Where((X => X._AppContentID == m._AppContentID && X._ContentID == m._ContentID)).First());
                    m.Insert();
                    m._IsNew = false;
                    m._HasChanged = false;
                    return true;
                }
                if (m._No != no && !m._IsNew)
                {
                    m._No = _MyApps.IndexOf(_MyApps.Where((X => X._AppContentID == m._AppContentID && X._ContentID == m._ContentID)).First());
                    m.Update();
                    m._HasChanged = false;
                    return true;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Reloads the app links from the database ordered by _No, discarding unsaved edits and
        /// newness. _AllApps must be non-null. Apps without a match in _AllApps keep the name they
        /// were loaded with. The notification is raised again after names are filled, because the
        /// setter already fired before that loop.
        /// </summary>
        public void RevertApps()
        {
            _MyApps = new ObservableCollection<PmAppCnt_Ex>
                (PmAppCnt_Ex.FindByContent(SqlFactory, _ID.Value).OrderBy(i=>i._No));
            foreach(PmAppCnt_Ex item in _MyApps)
            {
                PmApp_Ex the_app = _AllApps.FirstOrDefault(i => i._ID == item._AppID);
                if (the_app != null)
                    item._AppName = the_app._Name;
            }
            SendPropertyChanged("_MyApps");
        }
        /// <summary>
        /// Deletes each item and returns those that failed. The timestamp is updated only if at
        /// least one delete succeeded and the input contains a stored (not new) item. That check
        /// looks at the whole input list, not only the deleted items. An empty list does nothing
        /// and returns an empty list.
        /// </summary>
        public List<PmAppCnt_Ex> RemoveSelectedApps(List<PmAppCnt_Ex> items)
        {
            List<PmAppCnt_Ex> failedDelete = new List<PmAppCnt_Ex>();
            foreach (PmAppCnt_Ex i in items)
            {
                if (!DeleteApp(i))
                {
                    failedDelete.Add(i);
                }
            }
            if (failedDelete.Count < items.Count)
            {
                if (items.Find(i => i._IsNew == false) != null)
                    UpdateLastChangeTimestamp();
            }
            return failedDelete;
        }
        #endregion App
    }
}
