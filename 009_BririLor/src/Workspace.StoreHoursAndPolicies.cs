/*
 * Deletes a company's questionnaire style together with its stored blobs and local cache, and
 * reads sensor status through the remote service. It also creates, searches, loads, deletes, maps
 * and exports store-hours entries, and sorts stores into lists by their device sync and update
 * policy. Most public properties wrap a backing field and raise PropertyChanged, and setters of
 * search text or selections also raise the derived list property or re-run a filter so bound views
 * refresh. Derived lists are rebuilt on every read from _StoreHours, _Branches or _StoreGroups,
 * while the six policy lists are cached and rebuilt by FilterSyncPolicyStores or
 * FilterUpdatePolicyStores. Policy changes go through MyServices, and the local branch objects are
 * updated only after the service reports success.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.ObjectModel;
using PersistentLib;
using System.Linq;
using BriveTec.Helpers;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.Storage;
using BririLor.Helpers;
using Microsoft.WindowsAzure.Storage.Blob;
using Humanizer;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        /// <summary>
        /// When the style has no SqlFactory, this returns true without touching anything. Otherwise
        /// it removes the style's blobs, then the style record, then the files in
        /// _QuestStyleLocalDir, and finally reports the country change. Any exception after that
        /// point returns false, and every step finished before it stays done.
        /// </summary>
        public bool DeleteQuestStyle(){
            try{
                if(_QuestionnaireStyle.SqlFactory != null){
                    // storage
                    string __Container = _Company._ContainerName;
                    // The helper is used only to create the container-level access policy below.
                    AzureStorageHelper __AzureStorageHelper = new AzureStorageHelper();
                    // A malformed connection string makes Parse throw, so the method returns false
                    // before any deletion.
                    CloudStorageAccount __StorageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                    // Create the blob client.
                    CloudBlobClient __BlobClient = __StorageAccount.CreateCloudBlobClient();
                    // Retrieve a reference to a container.
                    CloudBlobContainer __CloudBlobContainer = __BlobClient.GetContainerReference(__Container);
                    // Create the container if it doesn't already exist.
                    __CloudBlobContainer.CreateIfNotExists(null, null);
                    // shared access policy at container level for basic rest operation
                    string __SharedAccessPolicyName = __Container;
                    // The policy is named after the container and is created before the deletes,
                    // which then run against this container reference.
                    __AzureStorageHelper.CreateSharedAccessPolicy(__BlobClient, __CloudBlobContainer, __SharedAccessPolicyName);
                    // delete logo, font and previous icon
                    _QuestionnaireStyle.DeleteLogo(__CloudBlobContainer, _Company._ContainerName, _Company._MyCountry._Name);
                    // All three blob deletes get the same container and the company's container
                    // and country names. An exception in any of them reaches the outer catch,
                    // which skips the rest, the record delete and the cache cleanup.
                    _QuestionnaireStyle.DeleteFont(__CloudBlobContainer, _Company._ContainerName, _Company._MyCountry._Name);
                    // This is the last blob step. Once it finishes, the database record is
                    // removed.
                    _QuestionnaireStyle.DeletePreviousIcon(__CloudBlobContainer, _Company._ContainerName, _Company._MyCountry._Name);
                    // delete pmStyle
                    _QuestionnaireStyle.Delete();
                    // delete cache
                    string[] __Files = System.IO.Directory.GetFiles(_QuestStyleLocalDir);
                    // Each file delete has its own try, so a locked or vanished file is skipped,
                    // the remaining cache files are still removed, and the country update still
                    // runs. If the directory itself is missing, GetFiles throws into the outer
                    // catch after the record is already deleted.
                    foreach(string __File in __Files){
                        try{
                            System.IO.File.Delete(__File);
                        }catch{}
                    }
                    // update country's last change
                    MyServices.MyServices __MyServices = new BririLor.MyServices.MyServices();
                    // This runs last and uses _SelectedCountry's ID, not _Company._MyCountry. The
                    // service is told about the change only after the blobs, record and cache have
                    // been handled.
                    __MyServices.UpdateCountryLastChange(_SelectedCountry._ID.ToString(), _Environment);
                }
                // This is also reached when SqlFactory is null, so true does not mean anything was
                // deleted.
                return true;
            }catch{
                return false;
            }
        }

        /// <summary>
        /// Sends the IDs as an array with _Environment, takes back a JSON string, deserializes it
        /// into GetSensorStatusResponse and returns its Data. Nothing is caught, so service or
        /// deserialization errors, or a null sensorIDs list at ToArray, reach the caller.
        /// </summary>
        public SensorStatusInfo[] GetSensorStatus(List<string> sensorIDs) {
            MyServices.MyServices __MyServices = new BririLor.MyServices.MyServices();
            string __Result = __MyServices.GetSensorStatus(sensorIDs.ToArray(), this._Environment);
            // JsonHelper.Deserialize returns an object typed by the second argument, so the cast
            // must match that type.
            GetSensorStatusResponse __GetSensorStatusResponse = (GetSensorStatusResponse)JsonHelper.Deserialize(__Result, typeof(GetSensorStatusResponse));
            return __GetSensorStatusResponse.Data;
        }

        private ObservableCollection< StoreHours_Ex > _p_StoreHours ;
        /// <summary>
        /// Holds the full or narrowed list of entries. The setter also raises _StoreHoursSearched
        /// because that list is computed from this one on every read.
        /// </summary>
        public ObservableCollection<StoreHours_Ex > _StoreHours{
            get {
                return _p_StoreHours;
            }
            set {
                _p_StoreHours = value;
                SendPropertyChanged("_StoreHours");
                SendPropertyChanged("_StoreHoursSearched");
            }
        }

        private string _p_StoreHoursSearchNameTxt ;
        /// <summary>
        /// Changing the text only raises notifications. The filtered list is recomputed when a view
        /// next reads _StoreHoursSearched.
        /// </summary>
        public string _StoreHoursSearchNameTxt{
            get {
                return _p_StoreHoursSearchNameTxt;
            }
            set {
                _p_StoreHoursSearchNameTxt = value;
                SendPropertyChanged("_StoreHoursSearchNameTxt");
                SendPropertyChanged("_StoreHoursSearched");
            }
        }

        /// <summary>
        /// Builds a new collection on every read. Blank or whitespace-only text gives a copy of
        /// _StoreHours. Otherwise the text is trimmed and compared case-insensitively as a
        /// substring of each name, by upper-casing both sides. For example, " mall " keeps "North
        /// Mall" and "SMALL SHOP" but drops "Outlet". A null _StoreHours gives an empty collection.
        /// </summary>
        public ObservableCollection< StoreHours_Ex > _StoreHoursSearched {
            get {
                if (_StoreHours != null) {
                    if ((_StoreHoursSearchNameTxt ?? "").Trim() == "")
                        return new ObservableCollection<StoreHours_Ex> (_StoreHours);
                    else
                        return new ObservableCollection<StoreHours_Ex> ((_StoreHours.ToList () ?? new List<StoreHours_Ex> ()).FindAll (c => c._Name.ToUpper ().Contains ((_StoreHoursSearchNameTxt ?? "").Trim ().ToUpper ())));
                }  else {
                        return new ObservableCollection<StoreHours_Ex> ();
                }
            }
        }

        private string _p_NewStoreHoursName ;
        /// <summary>
        /// Read by SaveStoreHours as both the duplicate check value and, trimmed, the new entry's
        /// name.
        /// </summary>
        public string _NewStoreHoursName{
            get {
                return _p_NewStoreHoursName;
            }
            set {
                _p_NewStoreHoursName = value;
                SendPropertyChanged("_NewStoreHoursName");
            }
        }

        private bool _p_SavingStoreHours ;
        /// <summary>
        /// A flag for binding. Setting it raises only its own name.
        /// </summary>
        public bool _SavingStoreHours{
            get {
                return _p_SavingStoreHours;
            }
            set {
                _p_SavingStoreHours = value;
                SendPropertyChanged("_SavingStoreHours");
            }
        }

        /// <summary>
        /// Has three outcomes that callers tell apart. An existing entry with the same name gives a
        /// new, unsaved StoreHours_Ex with no ID. Success gives the inserted entry. Any exception,
        /// including a null _NewStoreHoursName at Trim, gives null. The new entry is not added to
        /// _StoreHours here.
        /// </summary>
        public StoreHours_Ex SaveStoreHours() {
            try {
                // This is an exact, case-sensitive comparison against the untrimmed
                // _NewStoreHoursName. An empty or null _StoreHours skips the check.
                if (_StoreHours != null && _StoreHours.Count > 0 && _StoreHours.FirstOrDefault(i => i._Name == _NewStoreHoursName) != null) {
                    // This blank object is the duplicate signal. It is returned without being
                    // inserted, and its _ID is left unset.
                    return new StoreHours_Ex ();
                }
                StoreHours_Ex __StoreHours = new StoreHours_Ex ();
                __StoreHours._ID = Guid.NewGuid ();
                // The stored name is trimmed, so "  Summer " is saved as "Summer".
                __StoreHours._Name = _NewStoreHoursName.Trim ();
                __StoreHours._CompanyID = this._Company._ID;
                // Every new entry starts at version 1.
                __StoreHours._Version = 1;
                StoreHoursJsonDb __StoreHoursJsonDb = new StoreHoursJsonDb ();
                // Builds seven default StoreHoursDay objects with _Day values 1 through 7, in
                // order. They are serialized below as the entry's _Schedule JSON.
                for (int i = 1; i <= 7; i++) {
                    StoreHoursDay __StoreHoursDay = new StoreHoursDay ();
                    __StoreHoursDay._Day = i;
                    __StoreHoursJsonDb._Days.Add(__StoreHoursDay);
                }
                __StoreHours._Schedule = JsonHelper.Serialize (__StoreHoursJsonDb);
                // SqlFactory must be assigned before Insert, because the entry uses it for the
                // database write.
                __StoreHours.SqlFactory = this._SqlFactory;
                __StoreHours.Insert ();
                return __StoreHours;
            } catch {
                return null;
            }
        }

        private StoreHours_Ex _p_SelectedStoreHours ;
        public StoreHours_Ex _SelectedStoreHours{
            get {
                return _p_SelectedStoreHours;
            }
            set {
                // Assigning a new selection also hands the entry the workspace's stores, then
                // starts loading its assignments.
                _p_SelectedStoreHours = value;
                SendPropertyChanged("_SelectedStoreHours");
                // The selected entry gets the stores it can be assigned to, then its assignments.
                if (_p_SelectedStoreHours != null && _Branches != null) {
                    // The new List copies the references, so adding or removing stores in
                    // _Branches later does not change the entry's list, but the Branch_Ex objects
                    // themselves are shared.
                    _p_SelectedStoreHours._Branches = new List<Branch_Ex>(_Branches);
                    // Called without waiting here, so the setter returns before the entry's data
                    // has loaded.
                    _p_SelectedStoreHours.LoadDataAsync();
                }
            }
        }

        /// <summary>
        /// Uses the same rules as _StoreHoursSearched, applied to _Branches with
        /// _StoreHoursMapStoreNameSearch. Blank text returns every store, and a null _Branches
        /// returns an empty collection.
        /// </summary>
        public ObservableCollection< Branch_Ex > _StoreHoursMapStores {
            get {
                if (_Branches != null) {
                    if ((_StoreHoursMapStoreNameSearch ?? "").Trim() == "")
                        return new ObservableCollection<Branch_Ex> (_Branches);
                    else
                        return new ObservableCollection<Branch_Ex> ((_Branches.ToList () ?? new List<Branch_Ex> ()).FindAll (c => c._Name.ToUpper ().Contains ((_StoreHoursMapStoreNameSearch ?? "").Trim ().ToUpper ())));
                }  else {
                        return new ObservableCollection<Branch_Ex> ();
                }
            }
        }

        private string _p_StoreHoursMapStoreNameSearch ;
        public string _StoreHoursMapStoreNameSearch{
            get {
                return _p_StoreHoursMapStoreNameSearch;
            }
            set {
                // Raising _StoreHoursMapStores makes bound views re-read the filtered store list.
                _p_StoreHoursMapStoreNameSearch = value;
                SendPropertyChanged("_StoreHoursMapStoreNameSearch");
                SendPropertyChanged("_StoreHoursMapStores");
            }
        }

        private Branch_Ex _p_SelectedStoreHoursMapStore ;
        public Branch_Ex _SelectedStoreHoursMapStore{
            get {
                return _p_SelectedStoreHoursMapStore;
            }
            set {
                // Setting null only clears the selection. _StoreHours stays narrowed until
                // something such as LoadAsyncStoreHours replaces it.
                _p_SelectedStoreHoursMapStore = value;
                SendPropertyChanged("_SelectedStoreHoursMapStore");
                // Picking a store narrows the list to the store hours it uses.
                if (_p_SelectedStoreHoursMapStore != null)
                    FindStoreHoursByStoreAsync(_p_SelectedStoreHoursMapStore);
            }
        }

        private bool _p_FindingStoreHoursByStore ;
        public bool _FindingStoreHoursByStore{
            get {
                return _p_FindingStoreHoursByStore;
            }
            set {
                _p_FindingStoreHoursByStore = value;
                SendPropertyChanged("_FindingStoreHoursByStore");
            }
        }

        /// <summary>
        /// Because this is async void, callers cannot await it or catch its errors;
        /// _FindingStoreHoursByStore shows progress. The link lookup runs on the thread pool and
        /// turns its own exceptions into null. _StoreHours is then replaced by the matching entry
        /// alone, or emptied. The match is searched within the current _StoreHours. For example,
        /// with entries [A, B, C], a store linked to B gives [B]. Picking another store linked to C
        /// afterward searches only [B], so the list becomes empty.
        /// </summary>
        public async void FindStoreHoursByStoreAsync(Branch_Ex b){
            var task = Task<BranchStoreHours_Ex>.Factory.StartNew(() => {
                try {
                    // A store with a null _ID throws at .Value. This is caught, gives null, and
                    // empties the list.
                    return BranchStoreHours_Ex.FindByBranch(_SqlFactory, b._ID.Value);
                } catch {
                    return null;
                }
            });
            try {
                // The busy flag is set after the task has started. It is cleared in finally, so it
                // resets whatever the outcome.
                _FindingStoreHoursByStore = true;
                var result = await task;
                if (result != null) {
                    // Finds the entry whose _ID equals the link's _StoreHoursID. A link to an
                    // entry that is not in the current list leaves item null.
                    var item = (_StoreHours.ToList()).Find(delegate(StoreHours_Ex i) {
                        return i._ID == result._StoreHoursID;
                    });
                    // Assigning a new collection through the setter already raises both list
                    // notifications.
                    _StoreHours = new ObservableCollection<StoreHours_Ex>();
                    if (item != null) {
                        _StoreHours.Add(item);
                    }
                } else {
                    _StoreHours = new ObservableCollection<StoreHours_Ex>();
                }
            } finally {
                _FindingStoreHoursByStore = false;
                // Raised again in finally, so bound views refresh even when an exception left the
                // try before the setter ran.
                SendPropertyChanged("_StoreHours");
                SendPropertyChanged("_StoreHoursSearched");
            }
        }


        private bool _p_ClearingStoreHoursMapSelection ;
        /// <summary>
        /// A flag for binding. Setting it raises only its own name.
        /// </summary>
        public bool _ClearingStoreHoursMapSelection{
            get {
                return _p_ClearingStoreHoursMapSelection;
            }
            set {
                _p_ClearingStoreHoursMapSelection = value;
                SendPropertyChanged("_ClearingStoreHoursMapSelection");
            }
        }

        /// <summary>
        /// Deletes every store link that references the selected entry, then the entry, so no link
        /// rows that refer to it are left behind. If a link delete throws, the earlier links stay
        /// deleted, the entry stays, and false is returned. A null selection also returns false.
        /// _StoreHours is not changed here.
        /// </summary>
        public bool DeleteStoreHours() {
            try {
                List<BranchStoreHours_Ex> __BranchStoreHoursList = BranchStoreHours_Ex.FindBySchedule(_SqlFactory, _SelectedStoreHours._ID.Value);
                foreach (var __BranchStoreHours in __BranchStoreHoursList) {
                    __BranchStoreHours.Delete();
                }
                _SelectedStoreHours.Delete();
                return true;
            } catch {
                return false;
            }
        }

        private string _p_StoreSyncPolicyNameSearch ;
        /// <summary>
        /// Unlike the store-hours search, this setter re-runs the filter straight away, so the
        /// three sync lists are rebuilt on every keystroke.
        /// </summary>
        public string _StoreSyncPolicyNameSearch{
            get {
                return _p_StoreSyncPolicyNameSearch;
            }
            set {
                _p_StoreSyncPolicyNameSearch = value;
                SendPropertyChanged("_StoreSyncPolicyNameSearch");
                FilterSyncPolicyStores();
            }
        }

        private PmGroup_Ex _p_StoreSyncPolicySelectedGroup ;
        /// <summary>
        /// Choosing a group, including the one named "None", rebuilds the three sync lists at once.
        /// </summary>
        public PmGroup_Ex _StoreSyncPolicySelectedGroup{
            get {
                return _p_StoreSyncPolicySelectedGroup;
            }
            set {
                _p_StoreSyncPolicySelectedGroup = value;
                SendPropertyChanged("_StoreSyncPolicySelectedGroup");
                FilterSyncPolicyStores();
            }
        }

        /// <summary>
        /// Splits _Branches into three new collections by _DeviceSyncPolicy: 0, 1 and 2 each go to
        /// their own list, and any other value is left out. A store must pass both the name test
        /// and the group test. For example, text "north" and group "None" put "North Mall" with
        /// policy 1 into _OnlyLocalStoresSyncPolicy. The flag stops the three getters from starting
        /// a nested filter when a binding reads a list that is still null during the rebuild.
        /// </summary>
        public void FilterSyncPolicyStores() {
            try {
                // Each collection is assigned, and its change announced, before it is filled.
                // Views bound to it then receive each Add as it happens.
                _filteringSyncPolicyStores = true;
                if (_Branches != null && _Branches.Count > 0) {
                    _OnlyCoudStoresSyncPolicy = new ObservableCollection<Branch_Ex>();
                    _OnlyLocalStoresSyncPolicy = new ObservableCollection<Branch_Ex>();
                    _LocalAndCloudStoresSyncPolicy = new ObservableCollection<Branch_Ex>();
                    foreach (var branch in _Branches) {
                        // name
                        bool __NameMatch = false;
                        // The text is not trimmed here, and only null or empty counts as no
                        // filter. Whitespace-only text such as " " therefore keeps only names that
                        // contain a space.
                        if (!string.IsNullOrEmpty(_StoreSyncPolicyNameSearch)) {
                            if (branch._Name.ToUpper().Contains(_StoreSyncPolicyNameSearch.ToUpper()))
                                __NameMatch = true;
                        }else{
                            __NameMatch = true;
                        }
                        // group
                        bool __GroupMatch = false;
                        // A null group, or one named "None", disables the group test. Otherwise a
                        // store passes when one of the group's _MyItems has an _ItemID equal to
                        // the store's _ID.
                        if (_StoreSyncPolicySelectedGroup != null && _StoreSyncPolicySelectedGroup._Name != "None") {
                            if (_StoreSyncPolicySelectedGroup._MyItems.FirstOrDefault(i => i._ItemID == branch._ID) != null)
                                __GroupMatch = true;
                        }else{
                            __GroupMatch = true;
                        }
                        if (__NameMatch && __GroupMatch) {
                            // The policy value alone decides which of the three lists the store
                            // joins.
                            if (branch._DeviceSyncPolicy == 0)
                                _OnlyCoudStoresSyncPolicy.Add(branch);
                            else if (branch._DeviceSyncPolicy == 1)
                                _OnlyLocalStoresSyncPolicy.Add(branch);
                            else if (branch._DeviceSyncPolicy == 2)
                                _LocalAndCloudStoresSyncPolicy.Add(branch);
                        }
                    }
                }else{
                    // Empty but non-null lists keep the lazy getters from calling the filter again
                    // on every read.
                    _OnlyCoudStoresSyncPolicy = new ObservableCollection<Branch_Ex>();
                    _OnlyLocalStoresSyncPolicy = new ObservableCollection<Branch_Ex>();
                    _LocalAndCloudStoresSyncPolicy = new ObservableCollection<Branch_Ex>();
                }
                _filteringSyncPolicyStores = false;
            } catch (Exception ex) {
                // The flag is cleared here too, so later reads can retry. The lists may hold only
                // the stores added before the exception.
                Console.WriteLine(ex.Message);
                _filteringSyncPolicyStores = false;
            }
        }


        private ObservableCollection< Branch_Ex > _p_OnlyCoudStoresSyncPolicy ;
        public ObservableCollection<Branch_Ex > _OnlyCoudStoresSyncPolicy{
            get {
                // The first read of any of the three lists builds all three. Later reads return
                // the cached list until a filter runs again.
                if (_p_OnlyCoudStoresSyncPolicy == null && !_filteringSyncPolicyStores) {
                    FilterSyncPolicyStores();
                }
                return _p_OnlyCoudStoresSyncPolicy;
            }
            set {
                _p_OnlyCoudStoresSyncPolicy = value;
                SendPropertyChanged("_OnlyCoudStoresSyncPolicy");
            }
        }

        private ObservableCollection<Branch_Ex> _p_OnlyLocalStoresSyncPolicy;
        public ObservableCollection<Branch_Ex> _OnlyLocalStoresSyncPolicy{
            get {
                // Uses the same lazy rule as _OnlyCoudStoresSyncPolicy. The filter fills this list
                // together with the other two.
                if (_p_OnlyLocalStoresSyncPolicy == null && !_filteringSyncPolicyStores) {
                    FilterSyncPolicyStores();
                }
                return _p_OnlyLocalStoresSyncPolicy;
            }
            set {
                _p_OnlyLocalStoresSyncPolicy = value;
                SendPropertyChanged("_OnlyLocalStoresSyncPolicy");
            }
        }

        private ObservableCollection<Branch_Ex> _p_LocalAndCloudStoresSyncPolicy;
        public ObservableCollection<Branch_Ex> _LocalAndCloudStoresSyncPolicy{
            get {
                // Uses the same lazy rule. A null field outside a running filter triggers
                // FilterSyncPolicyStores.
                if (_p_LocalAndCloudStoresSyncPolicy == null && !_filteringSyncPolicyStores) {
                    FilterSyncPolicyStores();
                }
                return _p_LocalAndCloudStoresSyncPolicy;
            }
            set {
                _p_LocalAndCloudStoresSyncPolicy = value;
                SendPropertyChanged("_LocalAndCloudStoresSyncPolicy");
            }
        }

        private bool _p_ChangingStoreSyncPolicy ;
        /// <summary>
        /// A flag for binding. Setting it raises only its own name.
        /// </summary>
        public bool _ChangingStoreSyncPolicy{
            get {
                return _p_ChangingStoreSyncPolicy;
            }
            set {
                _p_ChangingStoreSyncPolicy = value;
                SendPropertyChanged("_ChangingStoreSyncPolicy");
            }
        }

        /// <summary>
        /// Sends every store ID with the new policy to the service in one call. Only when it
        /// returns true is each matching local branch updated. The three sync lists are not rebuilt
        /// here, so a caller must run FilterSyncPolicyStores to move stores between them. Returns
        /// false when the service declines or anything throws.
        /// </summary>
        public bool ChangeStoreSyncPolicy(List<Branch_Ex> stores, int policy) {
            try {
                List<string> __StoreIDs = new List<string> ();
                foreach (var store in stores) {
                    __StoreIDs.Add (store._ID.ToString ());
                }
                MyServices.MyServices __MyServices = new MyServices.MyServices ();
                // This call passes 0 as the third argument, and ChangeStoreUpdatePolicy passes 1;
                // that value is all that separates the two service requests.
                if (__MyServices.ChangeStoreServerPolicies(__StoreIDs.ToArray(), policy, 0, _Environment)) {
                    foreach (var store in stores) {
                        // Matches by _ID in _Branches, because the passed stores may be different
                        // instances. Stores that are not found are skipped. The (byte) cast below
                        // keeps only the low 8 bits, so 258 would store 2.
                        var item = _Branches.FirstOrDefault(i => i._ID == store._ID);
                        if (item != null)
                            item._DeviceSyncPolicy = (byte)policy;
                    }
                    return true;
                } else
                    return false;
            } catch (Exception ex) {
                // Only the message is written, without a newline, and the method reports failure
                // through its false result.
                Console.Write (ex.Message);
                return false;
            }
        }

        private string _p_StoreUpdatePolicyNameSearch ;
        /// <summary>
        /// The update-policy screen has its own search text, so it filters independently of the
        /// sync-policy screen.
        /// </summary>
        public string _StoreUpdatePolicyNameSearch{
            get {
                return _p_StoreUpdatePolicyNameSearch;
            }
            set {
                _p_StoreUpdatePolicyNameSearch = value;
                SendPropertyChanged("_StoreUpdatePolicyNameSearch");
                FilterUpdatePolicyStores();
            }
        }

        private PmGroup_Ex _p_StoreUpdatePolicySelectedGroup ;
        /// <summary>
        /// A separate group selection for the update-policy lists. Setting it rebuilds them
        /// immediately.
        /// </summary>
        public PmGroup_Ex _StoreUpdatePolicySelectedGroup{
            get {
                return _p_StoreUpdatePolicySelectedGroup;
            }
            set {
                _p_StoreUpdatePolicySelectedGroup = value;
                SendPropertyChanged("_StoreUpdatePolicySelectedGroup");
                FilterUpdatePolicyStores();
            }
        }

        /// <summary>
        /// Mirrors FilterSyncPolicyStores but reads _DeviceUpdatePolicy and uses
        /// _StoreUpdatePolicyNameSearch, _StoreUpdatePolicySelectedGroup and its own
        /// _filteringUpdatePolicyStores flag. For example, a store with sync policy 0 and update
        /// policy 2 is in the sync screen's first list and this screen's third list.
        /// </summary>
        public void FilterUpdatePolicyStores() {
            try {
                _filteringUpdatePolicyStores = true;
                if (_Branches != null && _Branches.Count > 0) {
                    _OnlyCoudStoresUpdatePolicy = new ObservableCollection<Branch_Ex>();
                    _OnlyLocalStoresUpdatePolicy = new ObservableCollection<Branch_Ex>();
                    _LocalAndCloudStoresUpdatePolicy = new ObservableCollection<Branch_Ex>();
                    foreach (var branch in _Branches) {
                        // name
                        bool __NameMatch = false;
                        // Like the sync filter, the text is untrimmed and the comparison is
                        // case-insensitive, and only null or empty text matches every store.
                        if (!string.IsNullOrEmpty(_StoreUpdatePolicyNameSearch)) {
                            if (branch._Name.ToUpper().Contains(_StoreUpdatePolicyNameSearch.ToUpper()))
                                __NameMatch = true;
                        } else {
                            __NameMatch = true;
                        }
                        // group
                        bool __GroupMatch = false;
                        // A null group, or one named "None", means no group restriction.
                        if (_StoreUpdatePolicySelectedGroup != null && _StoreUpdatePolicySelectedGroup._Name != "None") {
                            if (_StoreUpdatePolicySelectedGroup._MyItems.FirstOrDefault(i => i._ItemID == branch._ID) != null)
                                __GroupMatch = true;
                        } else {
                            __GroupMatch = true;
                        }
                        if (__NameMatch && __GroupMatch) {
                            // Values 0, 1 and 2 each select one list, and other values are left
                            // out of all three.
                            if (branch._DeviceUpdatePolicy == 0)
                                _OnlyCoudStoresUpdatePolicy.Add(branch);
                            else if (branch._DeviceUpdatePolicy == 1)
                                _OnlyLocalStoresUpdatePolicy.Add(branch);
                            else if (branch._DeviceUpdatePolicy == 2)
                                _LocalAndCloudStoresUpdatePolicy.Add(branch);
                        }
                    }
                } else {
                    _OnlyCoudStoresUpdatePolicy = new ObservableCollection<Branch_Ex>();
                    _OnlyLocalStoresUpdatePolicy = new ObservableCollection<Branch_Ex>();
                    _LocalAndCloudStoresUpdatePolicy = new ObservableCollection<Branch_Ex>();
                }
                _filteringUpdatePolicyStores = false;
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
                // The flag is reset so the lazy getters can try again; the lists may be partly
                // filled.
                _filteringUpdatePolicyStores = false;
            }
        }


        private ObservableCollection< Branch_Ex > _p_OnlyCoudStoresUpdatePolicy ;
        public ObservableCollection<Branch_Ex > _OnlyCoudStoresUpdatePolicy{
            get {
                // The first read builds all three update lists. Reads while the filter is running
                // return the field as it stands.
                if (_p_OnlyCoudStoresUpdatePolicy == null && !_filteringUpdatePolicyStores) {
                    FilterUpdatePolicyStores();
                }
                return _p_OnlyCoudStoresUpdatePolicy;
            }
            set {
                _p_OnlyCoudStoresUpdatePolicy = value;
                SendPropertyChanged("_OnlyCoudStoresUpdatePolicy");
            }
        }

        private ObservableCollection<Branch_Ex> _p_OnlyLocalStoresUpdatePolicy;
        public ObservableCollection<Branch_Ex> _OnlyLocalStoresUpdatePolicy {
            get {
                // Uses the same lazy rule, guarded by _filteringUpdatePolicyStores.
                if (_p_OnlyLocalStoresUpdatePolicy == null && !_filteringUpdatePolicyStores) {
                    FilterUpdatePolicyStores();
                }
                return _p_OnlyLocalStoresUpdatePolicy;
            }
            set {
                _p_OnlyLocalStoresUpdatePolicy = value;
                SendPropertyChanged("_OnlyLocalStoresUpdatePolicy");
            }
        }

        private ObservableCollection<Branch_Ex> _p_LocalAndCloudStoresUpdatePolicy;
        public ObservableCollection<Branch_Ex> _LocalAndCloudStoresUpdatePolicy {
            get {
                // Uses the same lazy rule as the other two update lists.
                if (_p_LocalAndCloudStoresUpdatePolicy == null && !_filteringUpdatePolicyStores) {
                    FilterUpdatePolicyStores();
                }
                return _p_LocalAndCloudStoresUpdatePolicy;
            }
            set {
                _p_LocalAndCloudStoresUpdatePolicy = value;
                SendPropertyChanged("_LocalAndCloudStoresUpdatePolicy");
            }
        }

        private bool _p_ChangingStoreUpdatePolicy ;
        /// <summary>
        /// A flag for binding. Setting it raises only its own name.
        /// </summary>
        public bool _ChangingStoreUpdatePolicy{
            get {
                return _p_ChangingStoreUpdatePolicy;
            }
            set {
                _p_ChangingStoreUpdatePolicy = value;
                SendPropertyChanged("_ChangingStoreUpdatePolicy");
            }
        }

        /// <summary>
        /// Mirrors ChangeStoreSyncPolicy but writes _DeviceUpdatePolicy locally on success. The
        /// update lists are not re-filtered here.
        /// </summary>
        public bool ChangeStoreUpdatePolicy(List<Branch_Ex> stores, int policy) {
            try {
                List<string> __StoreIDs = new List<string>();
                foreach (var store in stores) {
                    __StoreIDs.Add(store._ID.ToString());
                }
                MyServices.MyServices __MyServices = new MyServices.MyServices();
                // The third argument is 1 here, against 0 in the sync version.
                if (__MyServices.ChangeStoreServerPolicies(__StoreIDs.ToArray(), policy, 1, _Environment)) {
                    foreach (var store in stores) {
                        // Only branches found by _ID in _Branches are updated locally, so the
                        // cached lists see the change after the next filter run.
                        var item = _Branches.FirstOrDefault(i => i._ID == store._ID);
                        if (item != null)
                            item._DeviceUpdatePolicy = (byte)policy;
                    }
                    return true;
                } else
                    return false;
            } catch (Exception ex) {
                Console.Write(ex.Message);
                return false;
            }
        }

        private string _p_ServerStatusStoreSearchText ;
        /// <summary>
        /// Raising _ServerStatusStores makes bound views re-read the filtered list.
        /// </summary>
        public string _ServerStatusStoreSearchText{
            get {
                return _p_ServerStatusStoreSearchText;
            }
            set {
                _p_ServerStatusStoreSearchText = value;
                SendPropertyChanged("_ServerStatusStoreSearchText");
                SendPropertyChanged("_ServerStatusStores");
            }
        }

        /// <summary>
        /// Uses the same trimmed, case-insensitive substring filter as the other store lists,
        /// rebuilt on every read. A null _Branches gives an empty collection.
        /// </summary>
        public ObservableCollection< Branch_Ex > _ServerStatusStores {
            get {
                if (_Branches != null) {
                    if ((_ServerStatusStoreSearchText ?? "").Trim() == "")
                        return new ObservableCollection<Branch_Ex> (_Branches);
                    else
                        return new ObservableCollection<Branch_Ex> ((_Branches.ToList () ?? new List<Branch_Ex> ()).FindAll (c => c._Name.ToUpper ().Contains ((_ServerStatusStoreSearchText ?? "").Trim ().ToUpper ())));
                }  else {
                        return new ObservableCollection<Branch_Ex> ();
                }
            }
        }

        private Branch_Ex _p_ServerStatusSelectedStore ;
        /// <summary>
        /// Reading a non-null store clears the group selection through its setter, and the group
        /// getter does the reverse. The two selections therefore exclude each other, and whichever
        /// getter runs first wins. For example, with both set, reading the store first keeps the
        /// store and nulls the group.
        /// </summary>
        public Branch_Ex _ServerStatusSelectedStore{
            get {
                if (_p_ServerStatusSelectedStore != null) {
                    // This write happens inside a getter and raises PropertyChanged for the group.
                    _ServerStatusSelectedStoreGroup = null;
                }
                return _p_ServerStatusSelectedStore;
            }
            set {
                _p_ServerStatusSelectedStore = value;
                SendPropertyChanged("_ServerStatusSelectedStore");
            }
        }

        private string _p_ServerStatusStoreGroupSearchText ;
        public string _ServerStatusStoreGroupSearchText{
            get {
                return _p_ServerStatusStoreGroupSearchText;
            }
            set {
                _p_ServerStatusStoreGroupSearchText = value;
                SendPropertyChanged("_ServerStatusStoreGroupSearchText");
                SendPropertyChanged("_ServerStatusStoreGroups");
            }
        }

        /// <summary>
        /// Copies _StoreGroups, drops its first element, filters the rest by the trimmed,
        /// case-insensitive search text, and puts a new group named "All Stores" at index 0. For
        /// example, [A, B, C] with text "c" gives [All Stores, C], and with blank text gives [All
        /// Stores, B, C]. A new placeholder is made on every read, so it is never the same object
        /// as one taken from an earlier read.
        /// </summary>
        public ObservableCollection< PmGroup_Ex > _ServerStatusStoreGroups {
            get {
                if (_StoreGroups != null) {
                    List<PmGroup_Ex> __StoreGroups = new List<PmGroup_Ex>(_StoreGroups);
                    if(__StoreGroups.Count > 0){
                        // The first group is dropped only when at least one exists, so an empty
                        // list does not throw.
                        __StoreGroups.RemoveAt(0);
                    }
                    if ((_ServerStatusStoreGroupSearchText ?? "").Trim() == "") {
                        ObservableCollection<PmGroup_Ex> __Collection = new ObservableCollection<PmGroup_Ex>(__StoreGroups);
                        // The placeholder has only _Name set; its other members keep their
                        // defaults.
                        PmGroup_Ex __PmGroup_Ex = new PmGroup_Ex();
                        __PmGroup_Ex._Name = "All Stores";
                        __Collection.Insert(0, __PmGroup_Ex);
                        return __Collection;
                    } else {
                        ObservableCollection<PmGroup_Ex> __Collection = new ObservableCollection<PmGroup_Ex>((__StoreGroups.ToList() ?? new List<PmGroup_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_ServerStatusStoreGroupSearchText ?? "").Trim().ToUpper())));
                        PmGroup_Ex __PmGroup_Ex = new PmGroup_Ex();
                        __PmGroup_Ex._Name = "All Stores";
                        __Collection.Insert(0, __PmGroup_Ex);
                        return __Collection;
                    }
                }  else {
                    // With no groups loaded, the list holds only the placeholder.
                    ObservableCollection<PmGroup_Ex> __Collection = new ObservableCollection<PmGroup_Ex>();
                    PmGroup_Ex __PmGroup_Ex = new PmGroup_Ex();
                    __PmGroup_Ex._Name = "All Stores";
                    __Collection.Insert(0, __PmGroup_Ex);
                    return __Collection;
                }
            }
        }

        private PmGroup_Ex _p_ServerStatusSelectedStoreGroup ;
        /// <summary>
        /// Reading a non-null group nulls _ServerStatusSelectedStore, the counterpart of the store
        /// getter's rule.
        /// </summary>
        public PmGroup_Ex _ServerStatusSelectedStoreGroup{
            get {
                if (_p_ServerStatusSelectedStoreGroup != null) {
                    _ServerStatusSelectedStore = null;
                }
                return _p_ServerStatusSelectedStoreGroup;
            }
            set {
                _p_ServerStatusSelectedStoreGroup = value;
                SendPropertyChanged("_ServerStatusSelectedStoreGroup");
            }
        }

        private bool _p_ServerStatusOnline ;
        /// <summary>
        /// The status flags from here on raise only their own names. They do not re-raise
        /// _ServerStatusStores, so changing one does not refresh that list by itself.
        /// </summary>
        public bool _ServerStatusOnline{
            get {
                return _p_ServerStatusOnline;
            }
            set {
                _p_ServerStatusOnline = value;
                SendPropertyChanged("_ServerStatusOnline");
            }
        }

        private bool _p_ServerStatusOffline ;
        public bool _ServerStatusOffline{
            get {
                return _p_ServerStatusOffline;
            }
            set {
                _p_ServerStatusOffline = value;
                SendPropertyChanged("_ServerStatusOffline");
            }
        }

        private bool _p_ServerStatusSynced ;
        public bool _ServerStatusSynced{
            get {
                return _p_ServerStatusSynced;
            }
            set {
                _p_ServerStatusSynced = value;
                SendPropertyChanged("_ServerStatusSynced");
            }
        }

        private bool _p_ServerStatusNoSynced ;
        public bool _ServerStatusNoSynced{
            get {
                return _p_ServerStatusNoSynced;
            }
            set {
                _p_ServerStatusNoSynced = value;
                SendPropertyChanged("_ServerStatusNoSynced");
            }
        }

        private bool _p_ServerAppUpdated ;
        public bool _ServerAppUpdated{
            get {
                return _p_ServerAppUpdated;
            }
            set {
                _p_ServerAppUpdated = value;
                SendPropertyChanged("_ServerAppUpdated");
            }
        }

        private bool _p_ServerAppNotUpdated ;
        public bool _ServerAppNotUpdated{
            get {
                return _p_ServerAppNotUpdated;
            }
            set {
                _p_ServerAppNotUpdated = value;
                SendPropertyChanged("_ServerAppNotUpdated");
            }
        }

        private bool _p_StoreServerStatusResolved ;
        /// <summary>
        /// A flag for binding. Setting it raises only its own name.
        /// </summary>
        public bool _StoreServerStatusResolved{
            get {
                return _p_StoreServerStatusResolved;
            }
            set {
                _p_StoreServerStatusResolved = value;
                SendPropertyChanged("_StoreServerStatusResolved");
            }
        }

        /// <summary>
        /// The store hours of the company, sorted by name; failures are caught, and resolved is set even on failure.
        /// </summary>
        public async void LoadAsyncStoreHours() {
            // The query runs on the thread pool and reads _Company._ID.Value when the task runs.
            // An exception inside the task surfaces at the await and is swallowed, leaving
            // _StoreHours as it was. As async void, this cannot be awaited, so callers watch
            // _LoadingStoreHours and _StoreHoursResolved.
            var loadTask = Task<List<StoreHours_Ex>>.Factory.StartNew(() => {
                return StoreHours_Ex.FindByCompany(_SqlFactory, _Company._ID.Value);
            });
            _LoadingStoreHours = true;
            try {
                var result = await loadTask;
                // Assigning through the setter raises both _StoreHours and _StoreHoursSearched.
                // This replaces any list narrowed by FindStoreHoursByStoreAsync.
                _StoreHours = new ObservableCollection<StoreHours_Ex>(result.OrderBy(i => i._Name));
            } catch { } finally {
                _LoadingStoreHours = false;
                _StoreHoursResolved = true;
            }
        }

        /// <summary>
        /// Writes one row a store (code, name and the name of its store hours, empty when it has none) into
        /// a new workbook at filePath. Returns false when the file cannot be written.
        /// </summary>
        public bool exportStoreHours(string filePath) {
            // All company store hours are loaded once, and each store's link is then looked up
            // with one query per store. Any exception, such as a null _Branches, a locked file or
            // a failed save, returns false; by then an existing file may already have been
            // deleted.
            try {
                List<StoreHours_Ex> hours = StoreHours_Ex.FindByCompany(_SqlFactory, _Company._ID.Value);
                // An existing file is removed first, because ExcelPackage given the path of an
                // existing file would open that workbook rather than start an empty one.
                if (System.IO.File.Exists(filePath))
                    System.IO.File.Delete(filePath);
                using (OfficeOpenXml.ExcelPackage p = new OfficeOpenXml.ExcelPackage(new System.IO.FileInfo(filePath))) {
                    var ws = p.Workbook.Worksheets.Add("Store hours");
                    string[] headers = new string[] { "Store Code", "Store Name", "Store Hours" };
                    // EPPlus cells are 1-based, so the headers fill row 1, columns 1 to 3.
                    for (int j = 0; j < headers.Length; j++)
                        ws.Cells[1, 1 + j].Value = headers[j];
                    // Bolds the header range from row 1, column 1 to row 1, column 3.
                    ws.Cells[1, 1, 1, headers.Length].Style.Font.Bold = true;
                    int row = 2;
                    // Stores are written in name order, with data starting at row 2 below the
                    // headers.
                    foreach (Branch_Ex store in _Branches.OrderBy(i => i._Name)) {
                        BranchStoreHours_Ex link = BranchStoreHours_Ex.FindByBranch(_SqlFactory, store._ID.Value);
                        // A store with no link, or with a link to an ID not in this company's
                        // list, gets an empty third cell.
                        StoreHours_Ex storeHours = link != null ? hours.FirstOrDefault(i => i._ID == link._StoreHoursID) : null;
                        ws.Cells[row, 1].Value = store._Code;
                        ws.Cells[row, 2].Value = store._Name;
                        ws.Cells[row, 3].Value = storeHours != null ? storeHours._Name : "";
                        row++;
                    }
                    // Nothing reaches the disk until Save, so an exception before this line leaves
                    // no new file.
                    p.Save();
                }
                return true;
            } catch {
                return false;
            }
        }
    }
}
