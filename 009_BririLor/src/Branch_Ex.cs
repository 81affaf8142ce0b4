using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BririLor.Helpers;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

namespace BririLor
{
    /// <summary>
    /// A store of a company (Branch row), with its store plan (the positions of its spots, each
    /// holding a device), its floor plans in the company's blob container and the selection state
    /// the screens keep on it. A write made with _LogUserID set is also recorded in BranchLog.
    /// </summary>
    [Serializable]
    public class Branch_Ex : Branch, IComparable<Branch_Ex>
    {
        /// <summary>
        /// Stores are listed by name.
        /// </summary>
        public int CompareTo(Branch_Ex that)
        {
            return String.Compare(_Name, that._Name, StringComparison.CurrentCulture);
        }

        #region UI state
        /// <summary>
        /// Set when the store is picked as a "where" of the selected content.
        /// </summary>
        [XmlIgnore]
        public bool _ContentWhereSelected
        {
            get { return _p_ContentWhereSelected; }
            set { _p_ContentWhereSelected = value; SendPropertyChanged("_ContentWhereSelected"); }
        }
        private bool _p_ContentWhereSelected;

        /// <summary>
        /// Set when the store is picked for removal from the "where" of contents.
        /// </summary>
        [XmlIgnore]
        public bool _WhereRemoveSelected
        {
            get { return _p_WhereRemoveSelected; }
            set { _p_WhereRemoveSelected = value; SendPropertyChanged("_WhereRemoveSelected"); }
        }
        private bool _p_WhereRemoveSelected;

        /// <summary>
        /// Set when the store is attached to the selected campaign.
        /// </summary>
        [XmlIgnore]
        public bool _IsAttached
        {
            get { return _p_IsAttached; }
            set { _p_IsAttached = value; SendPropertyChanged("_IsAttached"); }
        }
        private bool _p_IsAttached;

        /// <summary>
        /// Set when the selected video wall shows the content in this store.
        /// </summary>
        [XmlIgnore]
        public bool _IsWallContentAttached
        {
            get { return _p_IsWallContentAttached; }
            set { _p_IsWallContentAttached = value; SendPropertyChanged("_IsWallContentAttached"); }
        }
        private bool _p_IsWallContentAttached;

        /// <summary>
        /// Set while the store is being attached to or detached from a video wall content.
        /// </summary>
        [XmlIgnore]
        public bool _SelectingWhere
        {
            get { return _p_SelectingWhere; }
            set { _p_SelectingWhere = value; SendPropertyChanged("_SelectingWhere"); }
        }
        private bool _p_SelectingWhere;

        /// <summary>
        /// Set when the store is picked for a bulk device insert.
        /// </summary>
        [XmlIgnore]
        public bool _StorePlanInsertSelected
        {
            get { return _p_StorePlanInsertSelected; }
            set { _p_StorePlanInsertSelected = value; SendPropertyChanged("_StorePlanInsertSelected"); }
        }
        private bool _p_StorePlanInsertSelected;

        /// <summary>
        /// Set when the store is picked for a bulk device removal.
        /// </summary>
        [XmlIgnore]
        public bool _StorePlanRemoveSelected
        {
            get { return _p_StorePlanRemoveSelected; }
            set { _p_StorePlanRemoveSelected = value; SendPropertyChanged("_StorePlanRemoveSelected"); }
        }
        private bool _p_StorePlanRemoveSelected;

        /// <summary>
        /// Set when the store is picked for a bulk device replacement.
        /// </summary>
        [XmlIgnore]
        public bool _StorePlanReplaceSelected
        {
            get { return _p_StorePlanReplaceSelected; }
            set { _p_StorePlanReplaceSelected = value; SendPropertyChanged("_StorePlanReplaceSelected"); }
        }
        private bool _p_StorePlanReplaceSelected;

        /// <summary>
        /// Set when the store is picked for a bulk spot replacement.
        /// </summary>
        [XmlIgnore]
        public bool _StorePlanReplaceSpotSelected
        {
            get { return _p_StorePlanReplaceSpotSelected; }
            set { _p_StorePlanReplaceSpotSelected = value; SendPropertyChanged("_StorePlanReplaceSpotSelected"); }
        }
        private bool _p_StorePlanReplaceSpotSelected;

        /// <summary>
        /// Set when the store is picked for a store plan import.
        /// </summary>
        [XmlIgnore]
        public bool _ImportStorePlanSelected
        {
            get { return _p_ImportStorePlanSelected; }
            set { _p_ImportStorePlanSelected = value; SendPropertyChanged("_ImportStorePlanSelected"); }
        }
        private bool _p_ImportStorePlanSelected;

        /// <summary>
        /// Set when the store is picked on the device details (pricing) screen.
        /// </summary>
        [XmlIgnore]
        public bool _BdDetailsSelected
        {
            get { return _p_BdDetailsSelected; }
            set { _p_BdDetailsSelected = value; SendPropertyChanged("_BdDetailsSelected"); }
        }
        private bool _p_BdDetailsSelected;

        [XmlIgnore]
        public bool _BdDetailsCanSelectMultiple
        {
            get { return _p_BdDetailsCanSelectMultiple; }
            set { _p_BdDetailsCanSelectMultiple = value; SendPropertyChanged("_BdDetailsCanSelectMultiple"); }
        }
        private bool _p_BdDetailsCanSelectMultiple;

        /// <summary>
        /// Set when the store has the selected store hours (as stored).
        /// </summary>
        [XmlIgnore]
        public bool _IsStoreHoursSelected
        {
            get { return _p_IsStoreHoursSelected; }
            set { _p_IsStoreHoursSelected = value; SendPropertyChanged("_IsStoreHoursSelected"); }
        }
        private bool _p_IsStoreHoursSelected;

        /// <summary>
        /// Set when the store is picked for the selected store hours (as edited).
        /// </summary>
        [XmlIgnore]
        public bool _IsStoreHoursSelectedNew
        {
            get { return _p_IsStoreHoursSelectedNew; }
            set { _p_IsStoreHoursSelectedNew = value; SendPropertyChanged("_IsStoreHoursSelectedNew"); }
        }
        private bool _p_IsStoreHoursSelectedNew;

        /// <summary>
        /// Set when the store is picked on the questionnaire dashboard.
        /// </summary>
        [XmlIgnore]
        public bool _IsQuest
        {
            get { return _p_IsQuest; }
            set { _p_IsQuest = value; SendPropertyChanged("_IsQuest"); }
        }
        private bool _p_IsQuest;

        /// <summary>
        /// Set when the store is picked on the CountMe dashboard.
        /// </summary>
        [XmlIgnore]
        public bool _IsCountMe
        {
            get { return _p_IsCountMe; }
            set { _p_IsCountMe = value; SendPropertyChanged("_IsCountMe"); }
        }
        private bool _p_IsCountMe;

        [XmlIgnore]
        public bool _RemovingFromWeldevikReportPerson
        {
            get { return _p_RemovingFromWeldevikReportPerson; }
            set { _p_RemovingFromWeldevikReportPerson = value; SendPropertyChanged("_RemovingFromWeldevikReportPerson"); }
        }
        private bool _p_RemovingFromWeldevikReportPerson;

        [XmlIgnore]
        public bool _SelectingButlerPriceRight
        {
            get { return _p_SelectingButlerPriceRight; }
            set { _p_SelectingButlerPriceRight = value; SendPropertyChanged("_SelectingButlerPriceRight"); }
        }
        private bool _p_SelectingButlerPriceRight;

        [XmlIgnore]
        public bool _SyncingBranch
        {
            get { return _p_SyncingBranch; }
            set { _p_SyncingBranch = value; SendPropertyChanged("_SyncingBranch"); }
        }
        private bool _p_SyncingBranch;

        [XmlIgnore]
        public bool _SavingEdit
        {
            get { return _p_SavingEdit; }
            set { _p_SavingEdit = value; SendPropertyChanged("_SavingEdit"); }
        }
        private bool _p_SavingEdit;

        /// <summary>
        /// Set while a change of the store plan runs.
        /// </summary>
        [XmlIgnore]
        public bool _ChangingStorePlan
        {
            get { return _p_ChangingStorePlan; }
            set { _p_ChangingStorePlan = value; SendPropertyChanged("_ChangingStorePlan"); }
        }
        private bool _p_ChangingStorePlan;

        /// <summary>
        /// Set when the positions of the selected spot have unsaved changes.
        /// </summary>
        [XmlIgnore]
        public bool _HasPosChanges
        {
            get { return _p_HasPosChanges; }
            set { _p_HasPosChanges = value; SendPropertyChanged("_HasPosChanges"); }
        }
        private bool _p_HasPosChanges;

        [XmlIgnore]
        public bool _UploadingFloorPlan
        {
            get { return _p_UploadingFloorPlan; }
            set { _p_UploadingFloorPlan = value; SendPropertyChanged("_UploadingFloorPlan"); }
        }
        private bool _p_UploadingFloorPlan;

        #endregion

        #region related rows
        [XmlIgnore]
        public Country_Ex _MyCountry
        {
            get
            {
                if (_p_MyCountry == null && _CountryID.HasValue && SqlFactory != null)
                {
                    _p_MyCountry = Country_Ex.Find(SqlFactory, _CountryID.Value);
                }
                return _p_MyCountry;
            }
            set { _p_MyCountry = value; SendPropertyChanged("_MyCountry"); }
        }
        private Country_Ex _p_MyCountry;

        [XmlIgnore]
        public Category_Ex _MyCategory
        {
            get
            {
                if (_p_MyCategory == null && _CategoryID.HasValue && SqlFactory != null)
                {
                    _p_MyCategory = Category_Ex.Find(SqlFactory, _CategoryID.Value);
                }
                return _p_MyCategory;
            }
            set { _p_MyCategory = value; SendPropertyChanged("_MyCategory"); }
        }
        private Category_Ex _p_MyCategory;

        /// <summary>
        /// The spots of the store's category, by name, each with the number of its positions.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Spot_Ex> _MySpots
        {
            get
            {
                if (_p_MySpots == null && _CategoryID.HasValue && SqlFactory != null)
                {
                    _p_MySpots = new ObservableCollection<Spot_Ex>(Spot_Ex.FindByCategory(SqlFactory, _CategoryID.Value).OrderBy(i => i._Name));
                    CountSpotPositions();
                }
                return _p_MySpots;
            }
            set { _p_MySpots = value; SendPropertyChanged("_MySpots"); }
        }
        private ObservableCollection<Spot_Ex> _p_MySpots;

        /// <summary>
        /// The company's blob container (named after the company id), where the floor plans are
        /// kept.
        /// </summary>
        [XmlIgnore]
        public CloudBlobContainer _Container
        {
            get
            {
                if (_p_Container == null && _CompanyID.HasValue)
                {
                    _p_Container = CloudStorageAccount.Parse(MyGlobal.StorageKey).CreateCloudBlobClient()
                        .GetContainerReference(_CompanyID.Value.ToString("N"));
                }
                return _p_Container;
            }
            set { _p_Container = value; SendPropertyChanged("_Container"); }
        }
        private CloudBlobContainer _p_Container;
        #endregion

        #region editing and change log
        [XmlIgnore]
        public string _NewName
        {
            get { if (_p_NewName == null) _p_NewName = _Name; return _p_NewName; }
            set { _p_NewName = value; SendPropertyChanged("_NewName"); }
        }
        private string _p_NewName;

        [XmlIgnore]
        public string _NewManagerName
        {
            get { if (_p_NewManagerName == null) _p_NewManagerName = _ManagerName; return _p_NewManagerName; }
            set { _p_NewManagerName = value; SendPropertyChanged("_NewManagerName"); }
        }
        private string _p_NewManagerName;

        [XmlIgnore]
        public string _NewEmail
        {
            get { if (_p_NewEmail == null) _p_NewEmail = _Email; return _p_NewEmail; }
            set { _p_NewEmail = value; SendPropertyChanged("_NewEmail"); }
        }
        private string _p_NewEmail;

        [XmlIgnore]
        public string _NewPhone
        {
            get { if (_p_NewPhone == null) _p_NewPhone = _Phone; return _p_NewPhone; }
            set { _p_NewPhone = value; SendPropertyChanged("_NewPhone"); }
        }
        private string _p_NewPhone;

        [XmlIgnore]
        public string _NewMobile
        {
            get { if (_p_NewMobile == null) _p_NewMobile = _Mobile; return _p_NewMobile; }
            set { _p_NewMobile = value; SendPropertyChanged("_NewMobile"); }
        }
        private string _p_NewMobile;

        [XmlIgnore]
        public string _NewAddress
        {
            get { if (_p_NewAddress == null) _p_NewAddress = _Address; return _p_NewAddress; }
            set { _p_NewAddress = value; SendPropertyChanged("_NewAddress"); }
        }
        private string _p_NewAddress;

        [XmlIgnore]
        public string _NewCity
        {
            get { if (_p_NewCity == null) _p_NewCity = _City; return _p_NewCity; }
            set { _p_NewCity = value; SendPropertyChanged("_NewCity"); }
        }
        private string _p_NewCity;

        [XmlIgnore]
        public string _NewPostalCode
        {
            get { if (_p_NewPostalCode == null) _p_NewPostalCode = _PostalCode; return _p_NewPostalCode; }
            set { _p_NewPostalCode = value; SendPropertyChanged("_NewPostalCode"); }
        }
        private string _p_NewPostalCode;

        /// <summary>
        /// The user a write is recorded for in BranchLog; no record is made while it is null.
        /// </summary>
        [XmlIgnore]
        public Guid? _LogUserID { get; set; }

        /// <summary>
        /// What made the change, e.g. "Update|CentralApp".
        /// </summary>
        [XmlIgnore]
        public string _LogSource { get; set; }

        /// <summary>
        /// Writes the edited fields, recording the change for the user. Returns false on a
        /// failure.
        /// </summary>
        public bool Save(Guid userID)
        {
            try
            {
                _Name = _NewName.Trim();
                _ManagerName = _NewManagerName;
                _Email = _NewEmail;
                _Phone = _NewPhone;
                _Mobile = _NewMobile;
                _Address = _NewAddress;
                _City = _NewCity;
                _PostalCode = _NewPostalCode;
                _LogUserID = userID;
                _LogSource = "Update|CentralApp";
                Update();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Records the row as it was written in BranchLog, for _LogUserID and _LogSource.
        /// </summary>
        private void WriteLog()
        {
            if (!_LogUserID.HasValue) return;
            BranchLog_Ex log = new BranchLog_Ex();
            log.SqlFactory = SqlFactory;
            log._BranchID = _ID;
            log._Name = _Name;
            log._CountryID = _CountryID;
            log._CategoryID = _CategoryID;
            log._ManagerName = _ManagerName;
            log._Email = _Email;
            log._CompanyID = _CompanyID;
            log._HasFP = _HasFP;
            log._Phone = _Phone;
            log._Mobile = _Mobile;
            log._Address = _Address;
            log._City = _City;
            log._PostalCode = _PostalCode;
            log._Latitude = _Latitude;
            log._Longitude = _Longitude;
            log._Code = _Code;
            log._SubscriptionID = _SubscriptionID;
            log._NextSubscriptionID = _NextSubscriptionID;
            log._Timestamp = DateTime.UtcNow;
            log._UserID = _LogUserID;
            log._Source = _LogSource;
            log.Insert();
        }
        #endregion

        #region store plan
        /// <summary>
        /// Every position of the store, the paired ones too.
        /// </summary>
        [XmlIgnore]
        public List<Position_Ex> _MyPositions
        {
            get
            {
                if (_p_MyPositions == null && _ID.HasValue && SqlFactory != null)
                {
                    _p_MyPositions = Position_Ex.FindByBranch(SqlFactory, _ID.Value);
                }
                return _p_MyPositions;
            }
            set { _p_MyPositions = value; SendPropertyChanged("_MyPositions"); }
        }
        private List<Position_Ex> _p_MyPositions;

        /// <summary>
        /// The main (not paired) positions of the selected spot, in their order.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Position_Ex> _Positions
        {
            get { return _p_Positions; }
            set { _p_Positions = value; SendPropertyChanged("_Positions"); }
        }
        private ObservableCollection<Position_Ex> _p_Positions;

        /// <summary>
        /// Choosing a spot shows its positions.
        /// </summary>
        [XmlIgnore]
        public Spot_Ex _SelectedSpot
        {
            get { return _p_SelectedSpot; }
            set
            {
                _p_SelectedSpot = value;
                _Positions = value == null ? null : SpotPositions(value);
                SendPropertyChanged("_SelectedSpot");
            }
        }
        private Spot_Ex _p_SelectedSpot;

        /// <summary>
        /// How many positions AddPositions adds.
        /// </summary>
        [XmlIgnore]
        public int _NumOfPositions
        {
            get { return _p_NumOfPositions; }
            set { _p_NumOfPositions = value; SendPropertyChanged("_NumOfPositions"); }
        }
        private int _p_NumOfPositions;

        /// <summary>
        /// The store's floor plan file, once looked up.
        /// </summary>
        [XmlIgnore]
        public CloudBlockBlob _MyFloorPlanBlob
        {
            get { return _p_MyFloorPlanBlob; }
            set { _p_MyFloorPlanBlob = value; SendPropertyChanged("_MyFloorPlanBlob"); }
        }
        private CloudBlockBlob _p_MyFloorPlanBlob;

        /// <summary>
        /// The version of the floor plan (blob metadata "Version"); each upload raises it.
        /// </summary>
        [XmlIgnore]
        public short _MyFloorPlanVersion
        {
            get { return _p_MyFloorPlanVersion; }
            set { _p_MyFloorPlanVersion = value; SendPropertyChanged("_MyFloorPlanVersion"); }
        }
        private short _p_MyFloorPlanVersion;

        private ObservableCollection<Position_Ex> SpotPositions(Spot_Ex spot)
        {
            List<Position_Ex> all = _MyPositions ?? new List<Position_Ex>();
            return new ObservableCollection<Position_Ex>(all
                .Where(i => i._SpotID == spot._ID && i._IsPaired != true)
                .OrderBy(i => i._Code));
        }

        private void CountSpotPositions()
        {
            if (_p_MySpots == null || _MyPositions == null) return;
            foreach (Spot_Ex spot in _p_MySpots)
            {
                spot._MyPosCount = _MyPositions.Count(i => i._SpotID == spot._ID && i._IsPaired != true);
            }
        }

        /// <summary>
        /// Reads the store plan and its change time again (after a change by another user, or to
        /// drop unsaved changes), keeping the selected spot.
        /// </summary>
        public bool ReloadStorePlanAndTimestamp()
        {
            try
            {
                Branch_Ex stored = Find(SqlFactory, _ID.Value);
                if (stored != null && stored != this)
                {
                    _SpChangeTimestamp = stored._SpChangeTimestamp;
                }
                _MyPositions = Position_Ex.FindByBranch(SqlFactory, _ID.Value);
                CountSpotPositions();
                if (_SelectedSpot != null)
                {
                    _Positions = SpotPositions(_SelectedSpot);
                }
                _HasPosChanges = false;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts _NumOfPositions new positions after the last one of the selected spot and
        /// returns them (the caller adds them to the lists), or null on a failure.
        /// </summary>
        public List<Position_Ex> AddPositions(DateTime timestamp, SqlServerFactory sf)
        {
            List<Position_Ex> created = new List<Position_Ex>();
            int code = _Positions == null || _Positions.Count == 0 ? 0 : _Positions.Max(i => i._Code ?? 0);
            for (int n = 0; n < _NumOfPositions; n++)
            {
                Position_Ex position = StorePlanHelper.createPosition(this, _SelectedSpot._ID.Value, ++code, timestamp, sf);
                if (position == null) return null;
                created.Add(position);
            }
            return created;
        }

        /// <summary>
        /// Deletes the positions with their paired positions and makes the devices they held sync
        /// again. Returns the positions that could not be deleted.
        /// </summary>
        public List<Position_Ex> DeletePositions(List<Position_Ex> positions, DateTime timestamp, string companyID, string environment)
        {
            List<Position_Ex> failed = new List<Position_Ex>();
            List<string> deviceIDs = new List<string>();
            foreach (Position_Ex position in positions)
            {
                try
                {
                    foreach (Position_Ex p in new[] { position, Paired(position) })
                    {
                        if (p == null) continue;
                        if (p._DeviceID.HasValue) deviceIDs.Add(p._DeviceID.ToString());
                        p.SqlFactory = SqlFactory;
                        p.Delete();
                    }
                }
                catch
                {
                    failed.Add(position);
                }
            }
            if (failed.Count < positions.Count)
            {
                try
                {
                    StorePlanHelper.updateSpChangeTimestamp(this, timestamp);
                    if (deviceIDs.Count > 0)
                    {
                        StorePlanHelper.forceSyncTabletsForTvAdvisorFromClient(environment, companyID, deviceIDs);
                    }
                }
                catch
                {
                }
            }
            return failed;
        }

        /// <summary>
        /// Numbers the positions of the selected spot 1, 2, ... in their shown order (a paired
        /// position takes the number of its main one) and writes the ones that changed.
        /// </summary>
        public bool UpdatePositionsNo()
        {
            try
            {
                if (_Positions == null) return true;
                for (int i = 0; i < _Positions.Count; i++)
                {
                    foreach (Position_Ex p in new[] { _Positions[i], Paired(_Positions[i]) })
                    {
                        if (p == null || p._Code == i + 1) continue;
                        p._Code = i + 1;
                        p.SqlFactory = SqlFactory;
                        p.Update();
                    }
                }
                _HasPosChanges = false;
                return true;
            }
            catch
            {
                return false;
            }
        }

        private Position_Ex Paired(Position_Ex position)
        {
            if (!position._PairPositionID.HasValue || _MyPositions == null) return null;
            return _MyPositions.FirstOrDefault(i => i._ID == position._PairPositionID);
        }

        /// <summary>
        /// Shows the stored device on the position in both lists.
        /// </summary>
        public void AddDeviceToAllPositionsList(Position_Ex position, Device_Ex device)
        {
            foreach (Position_Ex p in SamePositions(position))
            {
                p._DeviceID = device._ID;
                p._MyDevice = device;
            }
        }

        /// <summary>
        /// Shows the position empty in both lists after its device was removed.
        /// </summary>
        public void RemovePosDeviceFromLists(Position_Ex position)
        {
            foreach (Position_Ex p in SamePositions(position))
            {
                p._DeviceID = null;
                p._MyDevice = null;
            }
        }

        /// <summary>
        /// The position and the entries for it in _MyPositions and _Positions, which may be
        /// other objects.
        /// </summary>
        private List<Position_Ex> SamePositions(Position_Ex position)
        {
            List<Position_Ex> same = new List<Position_Ex> { position };
            if (_MyPositions != null) same.AddRange(_MyPositions.Where(i => i._ID == position._ID && !same.Contains(i)));
            if (_Positions != null) same.AddRange(_Positions.Where(i => i._ID == position._ID && !same.Contains(i)));
            return same;
        }
        #endregion

        #region floor plans
        /// <summary>
        /// Blob folder of the store's floor plan: "Country/FloorPlans/storeid/".
        /// </summary>
        private string FloorPlanFolder()
        {
            return _MyCountry._Name + "/FloorPlans/" + _ID.ToString() + "/";
        }

        /// <summary>
        /// Blob folder of a spot's floor plan: "Country/FloorPlans/storeid-spotid/".
        /// </summary>
        private string SpotFloorPlanFolder(Spot_Ex spot)
        {
            return _MyCountry._Name + "/FloorPlans/" + _ID.ToString() + "-" + spot._ID.ToString() + "/";
        }

        /// <summary>
        /// Puts the file in the folder as its only file, one version above the one it replaces.
        /// </summary>
        private CloudBlockBlob UploadFloorPlanFile(string folder, string filepath, out short version)
        {
            version = 0;
            foreach (CloudBlockBlob old in _Container.GetDirectoryReference(folder).ListBlobs(false, BlobListingDetails.Metadata).OfType<CloudBlockBlob>())
            {
                string stored;
                short number;
                if ((old.Metadata.TryGetValue("Version", out stored) || old.Metadata.TryGetValue("version", out stored))
                    && short.TryParse(stored, out number) && number > version)
                {
                    version = number;
                }
                old.DeleteIfExists();
            }
            version++;
            CloudBlockBlob blob = _Container.GetBlockBlobReference(folder + Path.GetFileName(filepath));
            blob.UploadFromFile(filepath);
            blob.Metadata["Version"] = version.ToString();
            blob.SetMetadata();
            return blob;
        }

        private void DeleteFloorPlanFiles(string folder, string localFolder)
        {
            foreach (CloudBlockBlob old in _Container.GetDirectoryReference(folder).ListBlobs(false).OfType<CloudBlockBlob>())
            {
                old.DeleteIfExists();
            }
            if (Directory.Exists(localFolder))
            {
                Directory.Delete(localFolder, true);
            }
        }

        /// <summary>
        /// Uploads the store's floor plan; returns its blob, or null on a failure.
        /// </summary>
        public CloudBlockBlob UploadFloorPlan(string filepath)
        {
            try
            {
                short version;
                CloudBlockBlob blob = UploadFloorPlanFile(FloorPlanFolder(), filepath, out version);
                _MyFloorPlanVersion = version;
                return blob;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes the store's floor plan and its copy under the work folder.
        /// </summary>
        public bool DeleteFloorPlan(string workFolder)
        {
            try
            {
                DeleteFloorPlanFiles(FloorPlanFolder(), workFolder + @"\FloorPlans\" + _ID.ToString());
                _MyFloorPlanVersion = 0;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Uploads a spot's floor plan; returns its blob, or null on a failure.
        /// </summary>
        public CloudBlockBlob UploadSpotFloorPlan(string filepath, Spot_Ex spot)
        {
            try
            {
                short version;
                CloudBlockBlob blob = UploadFloorPlanFile(SpotFloorPlanFolder(spot), filepath, out version);
                spot._MyFloorPlanVersion = version;
                return blob;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes a spot's floor plan and its copy under the work folder.
        /// </summary>
        public bool DeleteSpotFloorPlan(string workFolder, Spot_Ex spot)
        {
            try
            {
                DeleteFloorPlanFiles(SpotFloorPlanFolder(spot), workFolder + @"\FloorPlans\" + _ID.ToString() + "-" + spot._ID.ToString());
                spot._MyFloorPlanBlob = null;
                spot._MyFloorPlanVersion = 0;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        public override object RowID { get { return _ID; } }

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// Key condition for Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";

        /// <summary>
        /// The finders select every column of the table, so the row is read by column name
        /// through the record's own reader.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((Branch)item).ReadReader(item, reader);
        }

        private static string SelectBy_ID = "select * from Branch where ID=@ID";
        private static string SelectBy_CountryID = "select * from Branch where CountryID=@CountryID";
        private static string SelectBy_CompanyID = "select * from Branch where CompanyID=@CompanyID";
        private static string SelectBy_DeviceID_StorePlan = "select * from Branch where ID in (select BranchID from Position where DeviceID=@DeviceID)";
        private static string SelectBy_CompanyID_VideoWallID_AllDevices =
            "select * from Branch where CompanyID=@CompanyID " +
            "and exists (select 1 from VideoWallTile where VideoWallID=@VideoWallID and DeviceID is not null) " +
            "and not exists (select 1 from VideoWallTile where VideoWallID=@VideoWallID and DeviceID is not null " +
            "and DeviceID not in (select DeviceID from Position where Position.BranchID=Branch.ID and DeviceID is not null))";
        private static string UpdateButlerPriceRight_CompanyID = "update Branch set ButlerPriceRight=@ButlerPriceRight where CompanyID=@CompanyID";

        public static Branch_Ex Find(ISqlFactory sf, Guid id)
        {
            Branch_Ex item = new Branch_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            return item.SelectSingleRow<Branch_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
        }

        public static List<Branch_Ex> FindByCountry(ISqlFactory sf, Guid countryid)
        {
            Branch_Ex item = new Branch_Ex();
            item.SqlFactory = sf;
            item._CountryID = countryid;
            return item.SelectList<Branch_Ex>(SelectBy_CountryID, item.BuildParams__CountryID, ReadReader_ALL);
        }

        public static List<Branch_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            Branch_Ex item = new Branch_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            return item.SelectList<Branch_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
        }

        /// <summary>
        /// The stores whose store plan holds the device.
        /// </summary>
        public static List<Branch_Ex> FindByDeviceStorePlan(ISqlFactory sf, Guid deviceid)
        {
            Branch_Ex item = new Branch_Ex();
            item.SqlFactory = sf;
            return item.SelectList<Branch_Ex>(SelectBy_DeviceID_StorePlan,
                () => new List<IDbDataParameter> { Param(sf, "@DeviceID", SqlDbType.UniqueIdentifier, deviceid) }, ReadReader_ALL);
        }

        /// <summary>
        /// The stores of the company whose store plan holds every device of the video wall.
        /// </summary>
        public static List<Branch_Ex> FindWithAllDevicesOfVideoWall(ISqlFactory sf, int videowallid, Guid companyid)
        {
            Branch_Ex item = new Branch_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            return item.SelectList<Branch_Ex>(SelectBy_CompanyID_VideoWallID_AllDevices, () =>
            {
                List<IDbDataParameter> paramlist = item.BuildParams__CompanyID();
                paramlist.Add(Param(sf, "@VideoWallID", SqlDbType.Int, videowallid));
                return paramlist;
            }, ReadReader_ALL);
        }

        /// <summary>
        /// Gives (or takes away) the Butler pricing right of every store of the company.
        /// </summary>
        public static int UpdateButlerPriceRightForCompany(ISqlFactory sf, Guid companyid, bool butlerpriceright)
        {
            Branch_Ex item = new Branch_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            item._ButlerPriceRight = butlerpriceright;
            return sf.ExecuteNonQuery(UpdateButlerPriceRight_CompanyID, item.BuildParams__ButlerPriceRight_CompanyID());
        }

        private static IDbDataParameter Param(ISqlFactory sf, string name, SqlDbType type, object value)
        {
            IDbDataParameter param = sf.CreateParam(name, type);
            SetParameterValue(param, value);
            return param;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CountryID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CountryID_param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CountryID_param, _CountryID);
            paramlist.Add(CountryID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param, _CompanyID);
            paramlist.Add(CompanyID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ButlerPriceRight_CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter ButlerPriceRight_param = SqlFactory.CreateParam("@ButlerPriceRight", SqlDbType.Bit);
            SetParameterValue(ButlerPriceRight_param, _ButlerPriceRight);
            paramlist.Add(ButlerPriceRight_param);
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param, _CompanyID);
            paramlist.Add(CompanyID_param);
            return paramlist;
        }

        public override int Insert()
        {
            int count = base.Insert();
            WriteLog();
            return count;
        }

        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int count = Update(null, pk);
            WriteLog();
            if (On_Updated != null) { On_Updated(); }
            return count;
        }

        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            int count = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return count;
        }
    }
}
