/*
 * Holds the bound state of Workspace for the app, PlayMe and PlayMe category lists and the PlayMe
 * device picker. Each list follows one pattern: a Load...Async method queries the database for the
 * current company on a pool thread and stores the sorted result in an _All... property. That
 * setter raises change notification for a _Searched... property, which rebuilds a filtered
 * ObservableCollection from the search text on every read. The Save methods reload the list,
 * refuse a name already present and insert a new record. _Company and _SqlFactory must be set
 * before any of these run.
 */
using BririLor.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
namespace BririLor
{
    public partial class Workspace
    {
        #region NAVITGATION        
        public PmApp_Ex _SelectedAdminPmApp
        {
            get { return _p_SelectedAdminPmApp; }
            set { _p_SelectedAdminPmApp = value; SendPropertyChanged("_SelectedAdminPmApp"); }
        }
        public bool _AppsResolved { get { return _p_AppsResolved; } set { _p_AppsResolved = value; SendPropertyChanged("_AppsResolved"); } }
        public bool _LoadingApps { get { return _p_LoadingApps; } set { _p_LoadingApps = value; SendPropertyChanged("_LoadingApps"); } }
        /// <summary>
        /// Fire-and-forget loader: the query runs on a pool thread, and only the awaited part
        /// touches bound properties. Any failure inside the query yields null, so the list and
        /// _AppsResolved keep their previous values. An app still selected from the last login is
        /// selected again in the new list (by _SelectedAppUiID), so its screen loads for this company.
        /// </summary>
        public async void LoadAppsAsync()
        {
            // The query runs on a pool thread and reads _Company._ID.Value there, so a missing
            // company ID fails inside the try and comes back as null.
            var loadTask = System.Threading.Tasks.Task<List<PmApp_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    var retVal = new List<PmApp_Ex>();
                    var all = PmApp_Ex.FindAll(_SqlFactory);
                    var myApps = PmAppCompany_Ex.FindByCompany(_SqlFactory, _Company._ID.Value);
                    // An app is kept when it is global or linked to this company: with apps A
                    // (global), B (linked) and C (neither), the list holds A and B.
                    foreach (var app in all)
                        if (app._IsGlobal.Value || (myApps.Find(i => i._AppID == app._ID) != null))
                            retVal.Add(app);
                    return retVal;
                }
                catch { return null; }
            });
            try
            {
                // Set after the task has started and cleared in finally once the await completes.
                _LoadingApps = true;
                var result = await loadTask;
                if (result != null)
                {
                    // _SelectedAppUiID is 0 for TeachMe and for no selection; the old selection tells them apart.
                    var selected = _SelectedApp;
                    // Assigning the list raises _SearchedApps, so the filtered view is rebuilt
                    // from the new apps.
                    _AllAppsList = result.OrderBy(i => i._Name).ToList();
                    // If no app in the new list has that UI ID, the selection becomes null.
                    _SelectedApp = selected == null ? null : _AllAppsList.Find(i => i._UiID == _SelectedAppUiID);
                    _AppsResolved = true;
                }
            }
            finally { _LoadingApps = false; }
        }
        public List<PmApp_Ex> _AllAppsList { get { return _p_AllAppsList; } set { _p_AllAppsList = value; SendPropertyChanged("_SearchedApps"); } }
        public string _SearchAppNameTxt { get { return _p_SearchAppNameTxt; } set { _p_SearchAppNameTxt = value; SendPropertyChanged("_SearchAppNameTxt"); SendPropertyChanged("_SearchedApps"); } }
        /// <summary>
        /// Returns a new collection on each read. When the trimmed search text is empty it holds
        /// the whole list. Otherwise it holds the apps whose name contains that text, ignoring
        /// case, so " pla " matches PlayMe. It is empty when no list has been loaded.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PmApp_Ex> _SearchedApps { get { if (_AllAppsList != null) { if ((_SearchAppNameTxt ?? "").Trim() == "") { return new System.Collections.ObjectModel.ObservableCollection<PmApp_Ex>(_AllAppsList); } else { return new System.Collections.ObjectModel.ObservableCollection<PmApp_Ex>((_AllAppsList.ToList() ?? new List<PmApp_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_SearchAppNameTxt ?? "").Trim().ToUpper()))); } } else { return new System.Collections.ObjectModel.ObservableCollection<PmApp_Ex>(); } } }
        public PmApp_Ex _SelectedApp
        {
            get { return _p_SelectedApp; }
            set
            {
                _p_SelectedApp = value;
                SendPropertyChanged("_SelectedApp");
                // Selecting the PlayMe app raises _SearchedPlayMeDevices so the device list is
                // read again.
                if (_p_SelectedApp != null && _p_SelectedApp._UiID == PmAppsHelper.PmAppsUiID.PlayMe)
                {
                    SendPropertyChanged("_SearchedPlayMeDevices");
                }
            }
        }
        public int _SelectedAppUiID
        {
            get { return _p_SelectedAppUiID; }
            set { _p_SelectedAppUiID = value; SendPropertyChanged("_SelectedAppUiID"); }
        }
        public bool _LoadingPlayMeList { get { return _p_LoadingPlayMeList; } set { _p_LoadingPlayMeList = value; SendPropertyChanged("_LoadingPlayMeList"); } }
        /// <summary>
        /// Unlike the loading flag, this setter raises no change notification.
        /// </summary>
        public bool _PlayMeResolved { get { return _p_PlayMeResolved; } set { _p_PlayMeResolved = value; } }
        /// <summary>
        /// As in the app loader, an exception from the query is caught: it leaves
        /// _AllPlayMe unchanged, but finally still marks the list resolved.
        /// </summary>
        public async void LoadPlayMeAsync()
        {
            var loadTask = System.Threading.Tasks.Task<List<PlayMe_Ex>>.Factory.StartNew(() =>
            {
                // A failure here, including a missing company ID, faults the task; the await below
                // rethrows it into the empty catch, and _AllPlayMe keeps its previous value.
                return PlayMe_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Name).ToList();
            });
            _LoadingPlayMeList = true;
            try
            {
                var result = await loadTask;
                // The setter of _AllPlayMe also raises _SearchedPlayMeList, so the filtered view
                // refreshes.
                _AllPlayMe = result.OrderBy(i => i._Name).ToList();
            }
            catch { }
            finally
            {
                _LoadingPlayMeList = false;
                _PlayMeResolved = true;
            }
        }
        public List<PlayMe_Ex> _AllPlayMe { get { return _p_AllPlayMe; } set { _p_AllPlayMe = value; SendPropertyChanged("_AllPlayMe"); SendPropertyChanged("_SearchedPlayMeList"); } }
        public string _SearchPlayMeText { get { return _p_SearchPlayMeText; } set { _p_SearchPlayMeText = value; SendPropertyChanged("_SearchPlayMeText"); SendPropertyChanged("_SearchedPlayMeList"); } }
        /// <summary>
        /// Unlike the app search, the empty test here uses the untrimmed text. Whitespace-only text
        /// therefore takes the filter branch, where it trims to an empty string. Every name
        /// contains that, so all PlayMes are still listed.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PlayMe_Ex> _SearchedPlayMeList { get { if (_AllPlayMe != null) { if (string.IsNullOrEmpty(_SearchPlayMeText)) { return new System.Collections.ObjectModel.ObservableCollection<PlayMe_Ex>(_AllPlayMe); } else { return new System.Collections.ObjectModel.ObservableCollection<PlayMe_Ex>((_AllPlayMe ?? new List<PlayMe_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_SearchPlayMeText ?? "").Trim().ToUpper()))); } } else { return new System.Collections.ObjectModel.ObservableCollection<PlayMe_Ex>(); } } }
        public PlayMe_Ex _SelectedPlayMe
        {
            get { return _p_SelectedPlayMe; }
            set
            {
                _p_SelectedPlayMe = value;
                SendPropertyChanged("_SelectedPlayMe");
                // Selecting a PlayMe loads its data; assigning null only clears the selection.
                if (_p_SelectedPlayMe != null)
                    _p_SelectedPlayMe.LoadDataAsync();
            }
        }
        //PlayMe Category
        public bool _LoadingPlayMeCategList { get { return _p_LoadingPlayMeCategList; } set { _p_LoadingPlayMeCategList = value; SendPropertyChanged("_LoadingPlayMeCategList"); } }
        public bool _PlayMeCategResolved { get { return _p_PlayMeCategResolved; } set { _p_PlayMeCategResolved = value; } }
        /// <summary>
        /// Same pattern as LoadPlayMeAsync: failures are caught, and resolved is set even on failure.
        /// </summary>
        public async void LoadPlayMeCategAsync()
        {
            var loadTask = System.Threading.Tasks.Task<List<PlayMeCateg_Ex>>.Factory.StartNew(() =>
            {
                return PlayMeCateg_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Name).ToList();
            });
            _LoadingPlayMeCategList = true;
            try
            {
                var result = await loadTask;
                _AllPlayMeCategs = result.OrderBy(i => i._Name).ToList();
            }
            catch { }
            finally
            {
                _LoadingPlayMeCategList = false;
                _PlayMeCategResolved = true;
            }
        }
        public List<PlayMeCateg_Ex> _AllPlayMeCategs
        {
            get { return _p_AllPlayMeCategs; }
            // Also raises _SearchedPlayMeCategs, since that collection is built from this list.
            set { _p_AllPlayMeCategs = value; SendPropertyChanged("_AllPlayMeCategs");  SendPropertyChanged("_SearchedPlayMeCategs"); }
                                    
        }
        public string _SearchPlayMeCategsText
        {
            get { return _p_SearchPlayMeCategsText; }
            set { _p_SearchPlayMeCategsText = value; SendPropertyChanged("_SearchPlayMeCategsText"); SendPropertyChanged("_SearchedPlayMeCategs"); }
        }
        /// <summary>
        /// Same filter as the app search: trimmed, case-insensitive containment, and an empty
        /// collection when no categories are loaded.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PlayMeCateg_Ex> _SearchedPlayMeCategs { get { if (_AllPlayMeCategs != null) { if ((_SearchPlayMeCategsText ?? "").Trim() == "") { return new System.Collections.ObjectModel.ObservableCollection<PlayMeCateg_Ex>(_AllPlayMeCategs); } else { return new System.Collections.ObjectModel.ObservableCollection<PlayMeCateg_Ex>((_AllPlayMeCategs ?? new List<PlayMeCateg_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_SearchPlayMeCategsText ?? "").Trim().ToUpper()))); } } else { return new System.Collections.ObjectModel.ObservableCollection<PlayMeCateg_Ex>(); } } }



        #endregion      
        #region PLAYME

        public string _NewPlayMeName { get { return _p_NewPlayMeName; } set { _p_NewPlayMeName = value; SendPropertyChanged("_NewPlayMeName"); } }

        public bool _SavingPlayMe { get { return _p_SavingPlayMe; } set { _p_SavingPlayMe = value; SendPropertyChanged("_SavingPlayMe"); } }
        /// <summary>
        /// Returns one of three results. If the trimmed name already exists, it returns a PlayMe_Ex
        /// from the default constructor. If anything throws, for instance a null _NewPlayMeName or
        /// _SelectedApp, it returns null. Otherwise it returns the inserted record.
        /// </summary>
        public PlayMe_Ex SavePlayMe()
        {
            try
            {
                // Reloads from the database first so the duplicate check sees records added since
                // the last load; assigning the list also refreshes the search view.
                _AllPlayMe = PlayMe_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Name).ToList();
                // Only the new name is trimmed and the match is case-sensitive: "Lobby " clashes
                // with an existing "Lobby", but "lobby" does not.
                if (_AllPlayMe.FirstOrDefault(i => i._Name == _NewPlayMeName.Trim()) != null)
                    return new PlayMe_Ex();
                // New PlayMes belong to the selected app and start with sound volume 70 and idle
                // time 120.
                var playMe =
                    new PlayMe_Ex()
                    {
                        _ID = Guid.NewGuid(),
                        _CompanyID = _Company._ID,
                        _Name = _NewPlayMeName.Trim(),
                        _AppID = _SelectedApp._ID,
                        _DefaultSoundVolume = 70,
                        _IdleTime = 120,
                        SqlFactory = _SqlFactory 
                    };
                // _AllPlayMe was loaded before this insert, so it does not list the new PlayMe
                // until it is loaded again.
                playMe.Insert();
                return playMe;
            }
            catch { return null; }
        }
        /// <summary>
        /// Deletes rows tied to the PlayMe ID in five tables and asks the remote service to remove
        /// the packet. Only then does it delete the PlayMe row. An exception at any step returns
        /// false and leaves the steps already done in place.
        /// </summary>
        public bool DeletePlayMe(PlayMe_Ex playMe)
        {
            try
            {
                PlayMeCategPlayMe_Ex.DeleteByPlayMe(_SqlFactory, playMe._ID.Value);
                PlayMeDevice_Ex.DeleteByPlayMe(_SqlFactory, playMe._ID.Value);
                // The PlayMe ID also serves as the app packet ID in the three DeleteByAppPacket
                // calls.
                PmAppData_Ex.DeleteByAppPacket(_SqlFactory, playMe._ID.Value);
                PmAppPacketDevice_Ex.DeleteByAppPacket(_SqlFactory, playMe._ID.Value);
                PmAppBtnIcon_Ex.DeleteByAppPacket(_SqlFactory, playMe._ID.Value);
                MyServices.MyServices services = new MyServices.MyServices();
                // The ID is passed as a string together with _Environment; the returned value is
                // not used.
                services.DeleteAppPacketAndFromContentAndUpdateTimestampsAsync(playMe._ID.ToString(),_Environment);
                playMe.Delete();
                return true;
            }
            catch { return false; }
        }

        public string _NewPlayMeCategName { get { return _p_NewPlayMeCategName; } set { _p_NewPlayMeCategName = value; SendPropertyChanged("_NewPlayMeCategName"); } }

        public bool _SavingPlayMeCateg { get { return _p_SavingPlayMeCateg; } set { _p_SavingPlayMeCateg = value; SendPropertyChanged("_SavingPlayMeCateg"); } }
        /// <summary>
        /// Same outcomes as SavePlayMe: a default PlayMeCateg_Ex for a duplicate trimmed name, null
        /// on any exception, and the inserted category otherwise.
        /// </summary>
        public PlayMeCateg_Ex SavePlayMeCateg()
        {
            try
            {
                _AllPlayMeCategs = PlayMeCateg_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Name).ToList();
                if (_AllPlayMeCategs.FirstOrDefault(i => i._Name == _NewPlayMeCategName.Trim()) != null)
                    return new PlayMeCateg_Ex();
                var playMeCateg =
                    new PlayMeCateg_Ex()
                    {
                        _ID = Guid.NewGuid(),
                        _CompanyID = _Company._ID,
                        _Name = _NewPlayMeCategName.Trim(),
                        SqlFactory = _SqlFactory
                    };
                playMeCateg.Insert();
                return playMeCateg;
            }
            catch { return null; }
        }
        #endregion

        #region PLAYMEDEVICE

        public string _SearchPlayMeDeviceCodeText
        {
            get { return _p_SearchPlayMeDeviceCodeText; }
            set { _p_SearchPlayMeDeviceCodeText = value; SendPropertyChanged("_SearchPlayMeDeviceCodeText"); SendPropertyChanged("_SearchedPlayMeDevices"); }
        }
        public string _SearchPlayMeDeviceNameText
        {
            get { return _p_SearchPlayMeDeviceNameText; }
            set { _p_SearchPlayMeDeviceNameText = value; SendPropertyChanged("_SearchPlayMeDeviceNameText"); SendPropertyChanged("_SearchedPlayMeDevices"); }
        }
        /// <summary>
        /// Both filters must match, ignoring case: the code must contain the trimmed code text and
        /// the name must contain the trimmed name text. With code text "ab" and empty name text,
        /// any device whose code contains AB and whose name is not null is listed. Devices with a
        /// null code or name drop out once either text is non-empty.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Device_Ex> _SearchedPlayMeDevices { get { if (_Devices != null) { if (string.IsNullOrEmpty(_SearchPlayMeDeviceNameText) && string.IsNullOrEmpty(_SearchPlayMeDeviceCodeText)) { return new System.Collections.ObjectModel.ObservableCollection<Device_Ex>(_Devices); } else { return new System.Collections.ObjectModel.ObservableCollection<Device_Ex>((_Devices.ToList() ?? new List<Device_Ex>()).FindAll(c => c._Code != null && c._Code.ToUpper().Contains((_SearchPlayMeDeviceCodeText ?? "").Trim().ToUpper()) && c._Name != null && c._Name.ToUpper().Contains((_SearchPlayMeDeviceNameText ?? "").Trim().ToUpper()))); } } else { return new System.Collections.ObjectModel.ObservableCollection<Device_Ex>(); } } }
        public Device_Ex _SelectedPlayMeDevice
        {
            get { return _p_SelectedPlayMeDevice; }
            set
            {
                _p_SelectedPlayMeDevice = value;
                SendPropertyChanged("_SelectedPlayMeDevice");
                if (_p_SelectedPlayMeDevice != null)
                {
                    // Builds a custom-data holder for this device, tied to the PlayMe app from
                    // _AllAppsList, and starts its load. _AllAppsList must already be loaded,
                    // because Find on a null list throws here.
                    _SelectedPlayMeCustomDataDevice = new PlayMeCustomDataDevice()
                    {
                        _ID = _p_SelectedPlayMeDevice._ID.Value,
                        SqlFactory = _SqlFactory,
                        _MyPmApp = _AllAppsList.Find(i => i._UiID == PmAppsHelper.PmAppsUiID.PlayMe)
                    };
                    _SelectedPlayMeCustomDataDevice.LoadDataAsync();
                    SendPropertyChanged("_SelectedPlayMeCustomDataDevice");
                }
                else
                {
                    // Clearing the device selection also clears its custom data.
                    _SelectedPlayMeCustomDataDevice = null;
                    SendPropertyChanged("_SelectedPlayMeCustomDataDevice");
                }

            }
        }
        public PlayMeCustomDataDevice _SelectedPlayMeCustomDataDevice { get { return _p_SelectedPlayMeCustomDataDevice; } set { _p_SelectedPlayMeCustomDataDevice = value; SendPropertyChanged("_SelectedPlayMeCustomDataDevice"); } }
        #endregion
    }    
}
