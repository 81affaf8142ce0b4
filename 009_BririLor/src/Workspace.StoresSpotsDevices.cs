/*
 * Holds the form state and save operations behind the store, spot, category and device screens,
 * and raises change notifications so bound views refresh. Company-scoped collections are read from
 * the database through _SqlFactory on first access, once _Company is set. Assigning null to one of
 * them drops the cache, so the next read queries again. Search properties raise change for their
 * derived lists, which are rebuilt from the cached collections on every read. The Save methods
 * take their input from the bound fields, check for duplicates against the loaded collections and
 * insert through the entity's Insert, reporting the outcome through sentinel return values instead
 * of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Windows;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        /// <summary>
        /// Like the other guarded setters here, this one raises a change when the new value differs
        /// under != and also whenever null is assigned, even if the field already held null.
        /// </summary>
        public Country_Ex _BranchCountry
        {
            get
            {
                return _p_BranchCountry;
            }
            set
            {
                if (_p_BranchCountry != value || value == null)
                {
                    _p_BranchCountry = value;
                    this.SendPropertyChanged("_BranchCountry");
                }
            }
        }

        public string _SpotName
        {
            get
            {
                return _p_SpotName;
            }
            set
            {
                // String != compares content, so assigning an equal string raises nothing, while
                // assigning null always raises.
                if (_p_SpotName != value || value == null)
                {
                    _p_SpotName = value;
                    this.SendPropertyChanged("_SpotName");
                }
            }
        }

        public Category_Ex _SpotCategory
        {
            get
            {
                return _p_SpotCategory;
            }
            set
            {
                if (_p_SpotCategory != value || value == null)
                {
                    _p_SpotCategory = value;
                    this.SendPropertyChanged("_SpotCategory");
                }
            }
        }

        string _p_SpotPositions;
        public string _SpotPositions
        {
            get
            {
                return _p_SpotPositions;
            }
            set
            {
                if (_p_SpotPositions != value || value == null)
                {
                    _p_SpotPositions = value;
                    this.SendPropertyChanged("_SpotPositions");
                }
            }
        }

        public ObservableCollection<Spot_Ex> _Spots
        {
            get
            {
                // The query runs only while the cache is empty and a company is selected. With no
                // company the getter returns null and tries again on the next read. Results are
                // sorted by _Name before wrapping.
                if (_p_Spots == null && _Company != null)
                {
                    _p_Spots = new ObservableCollection<Spot_Ex>(Spot_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Name));
                }
                return _p_Spots;
            }
            set
            {
                // Assigning null always passes this check, so setting _Spots to null both raises a
                // change and makes the next read reload from the database.
                if (_p_Spots != value || value == null)
                {
                    _p_Spots = value;
                    this.SendPropertyChanged("_Spots");
                }
            }
        }

        public ObservableCollection<OS_Ex> _OSes
        {
            get
            {
                // This list is not scoped by company, so it loads on first read even before
                // _Company is set.
                if (_p_OSes == null)
                {
                    _p_OSes = new ObservableCollection<OS_Ex>(OS_Ex.FindAll(_SqlFactory).OrderBy(i => i._Name));
                }

                return _p_OSes;

            }
            set
            {
                if (_p_OSes != value || value == null)
                {
                    _p_OSes = value;
                    this.SendPropertyChanged("_OSes");
                }
            }
        }

        public ObservableCollection<Device_Ex> _Devices
        {
            get
            {
                if (_p_Devices == null && _Company != null)
                {
                    _p_Devices = new ObservableCollection<Device_Ex>(
                        Device_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Name));
                }
                return _p_Devices;
            }
            set
            {
                if (_p_Devices != value || value == null)
                {
                    _p_Devices = value;
                    // manage SendPropertyChanged here because we need to update dependent fields
                    this.SendPropertyChanged("_Devices");
                    // _ManagementSearchedDevices is rebuilt from _Devices on each read, so raising
                    // its name makes bound views re-read it against the new source list.
                    this.SendPropertyChanged("_ManagementSearchedDevices");
                    this.SendPropertyChanged("_GroupDevices");
                }
            }
        }

        public ObservableCollection<Device_Ex> _ActiveDevices
        {
            get
            {
                if (_p_ActiveDevices == null && _Company != null)
                {
                    // Same cache rule as _Devices, but the query passes true to select active
                    // devices, while _InactiveDevices passes false.
                    _p_ActiveDevices = new ObservableCollection<Device_Ex>(
                        Device_Ex.FindByCompanyActive(_SqlFactory, _Company._ID.Value, true).OrderBy(i => i._Name));
                }
                return _p_ActiveDevices;
            }
            set
            {
                if (_p_ActiveDevices != value || value == null)
                {
                    _p_ActiveDevices = value;
                    // manage SendPropertyChanged here because we need to update dependent fields
                    this.SendPropertyChanged("_ActiveDevices");
                    // _StorePlanSearchedDevices filters _ActiveDevices on every read, so these
                    // notifications are what make the store-plan views refilter after the source
                    // list is replaced.
                    this.SendPropertyChanged("_StatusDevices");
                    this.SendPropertyChanged("_StorePlanInsertDevices");
                    this.SendPropertyChanged("_StorePlanSearchedDevices");
                }
            }
        }

        public ObservableCollection<Device_Ex> _InactiveDevices
        {
            get
            {
                if (_p_InactiveDevices == null && _Company != null)
                {
                    _p_InactiveDevices = new ObservableCollection<Device_Ex>(
                        Device_Ex.FindByCompanyActive(_SqlFactory, _Company._ID.Value, false).OrderBy(i => i._Name));
                }
                return _p_InactiveDevices;
            }
            set
            {
                if (_p_InactiveDevices != value || value == null)
                {
                    _p_InactiveDevices = value;
                    // Only its own name is raised here, unlike the _Devices and _ActiveDevices
                    // setters.
                    this.SendPropertyChanged("_InactiveDevices");
                }
            }
        }

        public bool _StorePlanShowDevices
        {
            get
            {
                return _p_StorePlanShowDevices;
            }
            set
            {
                // There is no equality check, so every assignment raises a change, even with the
                // same value.
                _p_StorePlanShowDevices = value;
                this.SendPropertyChanged("_StorePlanShowDevices");
            }
        }



        public string _StorePlanDeviceCodeSearch
        {
            get
            {
                return _p_StorePlanDeviceCodeSearch;
            }
            set
            {
                _p_StorePlanDeviceCodeSearch = value;
                SendPropertyChanged("_StorePlanDeviceCodeSearch");
                // Raising this name makes bound views re-read the searched list, which reruns the
                // filter with the new code term.
                SendPropertyChanged("_StorePlanSearchedDevices");
            }
        }

        public string _StorePlanDeviceNameSearch
        {
            get
            {
                return _p_StorePlanDeviceNameSearch;
            }
            set
            {
                _p_StorePlanDeviceNameSearch = value;
                SendPropertyChanged("_StorePlanDeviceNameSearch");
                // Raising this name makes bound views re-read the searched list, which reruns the
                // filter with the new name term.
                SendPropertyChanged("_StorePlanSearchedDevices");
            }
        }

        public ObservableCollection<Device_Ex> _StorePlanSearchedDevices
        {
            get
            {
                // A fresh copy of the active devices is built on every read, filtered by the code
                // and name search terms in the same way as the management search.
                if (_ActiveDevices != null)
                {
                    // Filtering is skipped only when both terms are null or empty. Otherwise both
                    // tests run, and an unset term becomes "", which every string contains.
                    // Example: code term " ab " with no name term keeps a device coded "XAB1" but
                    // drops any device whose _Name is null. A whitespace-only term also enters the
                    // filter, trims to "" and keeps every device with non-null code and name.
                    if (String.IsNullOrEmpty(_StorePlanDeviceNameSearch) &&
                        String.IsNullOrEmpty(_StorePlanDeviceCodeSearch))
                        _p_StorePlanSearchedDevices = new ObservableCollection<Device_Ex>(_ActiveDevices);
                    else
                        _p_StorePlanSearchedDevices = new ObservableCollection<Device_Ex>(_ActiveDevices
                            .Where(c => c._Code != null &&
                                        c._Code.ToUpper().Contains((_StorePlanDeviceCodeSearch ?? "")
                                            .Trim().ToUpper()) &&
                                        c._Name != null &&
                                        c._Name.ToUpper().Contains((_StorePlanDeviceNameSearch ?? "")
                                            .Trim().ToUpper())));
                    return _p_StorePlanSearchedDevices;
                }
                else
                {
                    // With no active devices loaded, for example before a company is chosen, an
                    // empty list is returned rather than null, so bindings always get a
                    // collection.
                    _p_StorePlanSearchedDevices = new ObservableCollection<Device_Ex>();
                    return _p_StorePlanSearchedDevices;
                }
            }
            set
            {
                // The stored value is never handed back: each read replaces the field with a
                // freshly filtered list.
                _p_StorePlanSearchedDevices = value;
                SendPropertyChanged("_StorePlanSearchedDevices");
            }
        }

        public string _ManagementDeviceNameSearch
        {
            get
            {
                return _p_ManagementDeviceNameSearch;
            }
            set
            {
                _p_ManagementDeviceNameSearch = value;
                SendPropertyChanged("_ManagementDeviceNameSearch");
                // Raising the derived list's name makes bindings rerun the management filter with
                // the new term.
                SendPropertyChanged("_ManagementSearchedDevices");
            }
        }

        public string _ManagementDeviceCodeSearch
        {
            get
            {
                return _p_ManagementDeviceCodeSearch;
            }
            set
            {
                _p_ManagementDeviceCodeSearch = value;
                SendPropertyChanged("_ManagementDeviceCodeSearch");
                SendPropertyChanged("_ManagementSearchedDevices");
            }
        }

        /// <summary>
        /// The stores of the management list, by name.
        /// </summary>
        public ObservableCollection<Branch_Ex> _ManagementSearchedBranches
        {
            get
            {
                // A null _Branches yields an empty collection instead of null. Each read builds a
                // new collection.
                if (_Branches == null)
                    return new ObservableCollection<Branch_Ex>();
                return new ObservableCollection<Branch_Ex>(_Branches.OrderBy(i => i._Name));
            }
        }

        public ObservableCollection<Device_Ex> _ManagementSearchedDevices
        {
            get
            {
                if (_Devices != null)
                {
                    // This is the same filter as the store-plan search, applied to all devices
                    // instead of active ones. Example: name term "till" keeps "Till 2", since both
                    // sides are upper-cased. It still drops a device whose _Code is null, because
                    // the code test runs even when the code term is empty.
                    if (String.IsNullOrEmpty(_ManagementDeviceNameSearch) &&
                        String.IsNullOrEmpty(_ManagementDeviceCodeSearch))
                        return new ObservableCollection<Device_Ex>(_Devices);
                    else
                        return new ObservableCollection<Device_Ex>((_Devices.ToList() ?? new List<Device_Ex>())
                            .FindAll(c => c._Code != null &&
                                          c._Code.ToUpper().Contains((_ManagementDeviceCodeSearch ?? "")
                                              .Trim().ToUpper()) &&
                                          c._Name != null &&
                                          c._Name.ToUpper().Contains((_ManagementDeviceNameSearch ?? "")
                                              .Trim().ToUpper())));
                }
                else
                {
                    // An empty list rather than null is returned when no company's devices are
                    // loaded.
                    return new ObservableCollection<Device_Ex>();
                }
            }
        }

        public string _DeviceName
        {
            get
            {
                return _p_DeviceName;
            }
            set
            {
                if (_p_DeviceName != value || value == null)
                {
                    _p_DeviceName = value;
                    this.SendPropertyChanged("_DeviceName");
                }
            }
        }

        public string _DeviceModelNo
        {
            get
            {
                return _p_DeviceModelNo;
            }
            set
            {
                if (_p_DeviceModelNo != value || value == null)
                {
                    _p_DeviceModelNo = value;
                    this.SendPropertyChanged("_DeviceModelNo");
                }
            }
        }

        public OS_Ex _DeviceOs
        {
            get
            {
                return _p_DeviceOs;
            }
            set
            {
                if (_p_DeviceOs != value || value == null)
                {
                    _p_DeviceOs = value;
                    this.SendPropertyChanged("_DeviceOs");
                }
            }
        }


        public string _BranchPassword
        {
            get
            {
                return _p_BranchPassword;
            }
            set
            {
                // Password fields keep the raw text, with no trimming, comparison or equality
                // check in these setters.
                _p_BranchPassword = value;
                this.SendPropertyChanged("_BranchPassword");
            }
        }

        public string _BranchPasswordConfirm
        {
            get
            {
                return _p_BranchPasswordConfirm;
            }
            set
            {
                _p_BranchPasswordConfirm = value;
                this.SendPropertyChanged("_BranchPasswordConfirm");
            }
        }

        public bool _SavingCategory
        {
            get
            {
                return _p_SavingCategory;
            }
            set
            {
                _p_SavingCategory = value;
                this.SendPropertyChanged("_SavingCategory");
            }
        }

        /// <summary>
        /// There are three outcomes. An empty Category_Ex is returned when a loaded category
        /// already has the trimmed name (exact, case-sensitive match). The inserted category is
        /// returned on success. Null is returned if anything throws, including a null _CategoryName
        /// or _Company.
        /// </summary>
        public Category_Ex SaveCategory()
        {
            try
            {
                if (_Categories != null && _Categories.Count > 0 && _Categories.FirstOrDefault(i => i._Name == _CategoryName.Trim()) != null)
                {
                    return new Category_Ex();
                }
                else
                {
                    // The ID is generated with Guid.NewGuid before Insert, so the returned object
                    // already carries the key it was stored under.
                    Category_Ex newCategory = new Category_Ex();
                    newCategory._ID = Guid.NewGuid();
                    newCategory._Name = _CategoryName.Trim();
                    newCategory._CompanyID = _Company._ID;
                    newCategory.SqlFactory = _SqlFactory;
                    newCategory.Insert();
                    return newCategory;
                }
                
            }
            catch
            {
                return null;
            }
        }

        public void DeleteCategory(Category_Ex category)
        {

        }

        /// <summary>
        /// Scans _Branches for an exact, case-sensitive match of _BranchName as it stands. A null
        /// _Branches throws, which SaveBranch turns into a null result.
        /// </summary>
        public bool BranchExists()
        {
            foreach (Branch_Ex branch in _Branches)
            {
                if (branch._Name == _BranchName)
                {
                    return true;
                }
            }
            return false;
        }

        public bool _SavingStore
        {
            get
            {
                return _p_SavingStore;
            }
            set
            {
                _p_SavingStore = value;
                this.SendPropertyChanged("_SavingStore");
            }
        }

        /// <summary>
        /// Returns a Branch_Ex named "notActive" when the selected subscription is outside its
        /// window, and an empty Branch_Ex when BranchExists finds the name. Returns null on any
        /// exception, for example with no subscription, category or country selected; otherwise it
        /// returns the inserted branch.
        /// </summary>
        public Branch_Ex SaveBranch(int syncPolicy,int updatePolicy)
        {

            try
            {
                // Both ends are inclusive and compared in local time. A subscription running from
                // today 00:00 to tomorrow 00:00 passes at any time today.
                if (_SelectedSubscription._Finish>= DateTime.Now && _SelectedSubscription._Start <= DateTime.Now)
                {
                    if (!BranchExists())
                    {
                        Branch_Ex branch = new Branch_Ex();
                        branch._ID = Guid.NewGuid();
                        branch._Name = _BranchName.Trim();
                        branch._Code = _BranchCode.Trim();
                        branch._ManagerName = _ManagerName;
                        branch._Email = _BranchEmail;
                        branch._CategoryID = _BranchCategory._ID;
                        branch._CountryID = _SelectedCountry._ID;
                        branch._CompanyID = _Company._ID;
                        branch._Phone = _BranchPhone;
                        branch._Mobile = _BranchMobile;
                        branch._Address = _BranchAddress;
                        branch._City = _BranchCity;
                        branch._PostalCode = _BranchPostalCode;
                        branch._SubscriptionID = _SelectedSubscription._ID;
                        // In the default unchecked context these casts keep only the low byte, so
                        // a policy of 256 would be stored as 0.
                        branch._DeviceSyncPolicy = (byte)syncPolicy;
                        branch._DeviceUpdatePolicy = (byte)updatePolicy;
                        branch._ButlerPriceRight = false;
                        // This timestamp is taken in UTC, while the subscription window above is
                        // checked against local time.
                        branch._SpChangeTimestamp = DateTime.UtcNow;
                        branch.SqlFactory = _SqlFactory;

                        // Geocoding is tried only when both address and city are present. The
                        // postal code is appended when available, giving
                        // "Address,City,PostalCode".
                        if (!String.IsNullOrEmpty(branch._Address) && !String.IsNullOrEmpty(branch._City))
                        {
                            try
                            {
                                String address = branch._Address + "," + branch._City;
                                if (!String.IsNullOrEmpty(branch._PostalCode))
                                {
                                    address += "," + branch._PostalCode;
                                }
                                // Any failure of the lookup falls into the empty catch below, so
                                // the branch is still inserted, just without coordinates.
                                GoogleMaps.LocationServices.GoogleLocationService locationService = new GoogleMaps.LocationServices.GoogleLocationService();
                                var geoCode = locationService.GetLatLongFromAddress(address);
                                if (geoCode != null)
                                {
                                    double latitude = geoCode.Latitude;
                                    double longitude = geoCode.Longitude;
                                    // ToString follows the current culture, which may write a
                                    // decimal comma. Replacing it stores a dot-separated value, so
                                    // 45,5 becomes "45.5".
                                    branch._Latitude = latitude.ToString().Replace(',', '.');
                                    branch._Longitude = longitude.ToString().Replace(',', '.');
                                }
                            }
                            catch
                            {

                            }
                        }

                        // These log fields record who created the branch and from where. A null
                        // _User or _ID throws here, before Insert, so nothing is stored and null
                        // is returned.
                        branch._LogUserID = _User._ID.Value;
                        branch._LogSource = "Create|CentralApp";

                        branch.Insert();

                        // Midnight of the local date is the reference day for the subscription
                        // query. The list is re-read after the insert and sorted with the latest
                        // _Finish first.
                        DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                        _Subscriptions = new ObservableCollection<VSubscriptions_Ex>(
                            VSubscriptions_Ex.FindByCompanyUnusedAndActive(_SqlFactory, _Company._ID.Value, today).OrderByDescending(i => i._Finish));
                        return branch;
                    }
                    else
                    {
                        return new Branch_Ex();
                    }
                }
                else
                {
                    return new Branch_Ex { _Name = "notActive" };
                }
                
            }
            catch
            {
                return null;
            }
        }

        public void DeleteBranch(Branch_Ex branch)
        {

        }

        public bool _SavingSpot
        {
            get
            {
                return _p_SavingSpot;
            }
            set
            {
                _p_SavingSpot = value;
                this.SendPropertyChanged("_SavingSpot");
            }
        }

        /// <summary>
        /// A spot counts as a duplicate only when both the trimmed name and the category match an
        /// existing one, so the same name may exist under two categories. Returns an empty Spot_Ex
        /// on a duplicate, the inserted spot on success, or null on any exception, such as no
        /// _SpotCategory selected.
        /// </summary>
        public Spot_Ex SaveSpot()
        {

            try
            {
                // Reading _Spots here may trigger its first database load.
                if (_Spots != null && _Spots.Count > 0 &&
                    _Spots.FirstOrDefault(
                        i => i._Name == _SpotName.Trim() && i._CategoryID == _SpotCategory._ID) != null)
                {
                    return new Spot_Ex();
                }
                else
                {
                    Spot_Ex newSpot = new Spot_Ex();
                    newSpot._ID = Guid.NewGuid();
                    newSpot._Name = _SpotName.Trim();
                    newSpot._CompanyID = _Company._ID;
                    newSpot._CategoryID = _SpotCategory._ID;
                    newSpot.SqlFactory = _SqlFactory;
                    newSpot.Insert();

                    return newSpot;
                }
                
            }
            catch
            {
                return null;
            }
        }

        public void DeleteCorner(Spot_Ex spot)
        {

        }

        public bool _SavingDevice
        {
            get
            {
                return _p_SavingDevice;
            }
            set
            {
                _p_SavingDevice = value;
                this.SendPropertyChanged("_SavingDevice");
            }
        }

        public Device_Ex _CreatedDevice
        {
            get
            {
                return _p_CreatedDevice;
            }
            set
            {
                // This setter raises no change notification, unlike most properties here, so
                // bindings do not see a newly created device through it.
                _p_CreatedDevice = value;
            }
        }

        /// <summary>
        /// Returns "sameCode", "saved" or "failed". Every exception ends in "failed", including a
        /// null _Devices, _DeviceName or _DeviceOs.
        /// </summary>
        public string SaveDevice()
        {
            try
            {
                Device_Ex devCheck = null;
                // The code lookup runs only when a model number was entered. It matches the
                // trimmed number exactly against stored codes.
                if (!String.IsNullOrEmpty(_DeviceModelNo))
                {
                    devCheck = _Devices.ToList().Find(d => d._Code == _DeviceModelNo.Trim());
                }
                // Duplicate codes are rejected only for the one company whose ID is compared here.
                // For any other company a repeated code is allowed.
                if (((_Company._ID.ToString().ToUpper() == "E66D9488-6096-4EAC-BF69-16FDE1BC1AD8") && (devCheck != null)))
                {
                    return "sameCode";
                }

                var deviceName = _DeviceName.Trim();
                int count = 0;

                // Existing names are compared after trimming, and a counter suffix is added until
                // the name is free. With "Till" and "Till_1" taken, the loop tries "Till_1" and
                // then settles on "Till_2". A device with a null _Name in the list makes this
                // throw.
                while (_Devices.FirstOrDefault(x => x._Name.Trim() == deviceName) != null)
                {
                    count += 1;
                    deviceName = _DeviceName.Trim() + "_" + count.ToString();
                }

                Device_Ex newDevice = new Device_Ex();
                newDevice._ID = Guid.NewGuid();
                newDevice._CompanyID =      _Company._ID;
                newDevice._Name =           deviceName;
                // The description keeps the typed name without the counter suffix.
                newDevice._Description =    _DeviceName.Trim();
                // A missing model number is stored as an empty code rather than null.
                newDevice._Code = (_DeviceModelNo != null) ? _DeviceModelNo.Trim() : "";
                newDevice._OsID =           _DeviceOs._ID;
                newDevice._Active =         true;
                newDevice._LastChangeTimestamp= 0;
                newDevice.SqlFactory = _SqlFactory;
                newDevice.Insert();

                // This is set only on success, so after "failed" or "sameCode" it still holds the
                // previously created device.
                _CreatedDevice = newDevice;

                return "saved";
                
            }
            catch
            {
                return "failed";
            }
        }

        public void DeleteDevice(Device_Ex device)
        {

        }

        public bool _ActivateDeactivateDevicesRunning
        {
            get
            {
                return _p_ActivateDeactivateDevicesRunning;
            }
            set
            {
                _p_ActivateDeactivateDevicesRunning = value;
                this.SendPropertyChanged("_ActivateDeactivateDevicesRunning");
            }
        }

        /// <summary>
        /// Sends the device IDs as strings to the service together with _Environment. After a
        /// successful deactivation a cleanup call follows, and its result is not checked. If that
        /// cleanup throws, the catch still returns the earlier true. If the first call throws,
        /// false is returned.
        /// </summary>
        public bool ActivateDeactivateDevices(List<Device_Ex> devices, Boolean activate)
        {
            bool success = false;
            try
            {
                BririLor.MyServices.MyServices service = new BririLor.MyServices.MyServices();
                success = service.ActivateDeactivateDevices(devices.Select(i => i._ID.ToString()).ToArray(), activate, _Environment);
                if (!activate & success)
                {
                    service.CleanDeactivatedDeviceDataAsync(devices.Select(i => i._ID.ToString()).ToArray(), _Environment);
                }

                return success;
            }
            catch
            {
                return success;
            }

        }

        public string _ImportDevicesFilePath
        {
            get
            {
                return _p_ImportDevicesFilePath;
            }
            set
            {
                _p_ImportDevicesFilePath = value;
                SendPropertyChanged("_ImportDevicesFilePath");
            }
        }

        public bool _ImportingDevices
        {
            get
            {
                return _p_ImportingDevices;
            }
            set
            {
                _p_ImportingDevices = value;
                SendPropertyChanged("_ImportingDevices");
            }
        }

        public string _ImportProgressTxt
        {
            get
            {
                return _p_ImportProgressTxt;
            }
            set
            {
                _p_ImportProgressTxt = value;
                SendPropertyChanged("_ImportProgressTxt");
            }
        }

        public string _ImportProgressPerc
        {
            get
            {
                return _p_ImportProgressPerc;
            }
            set
            {
                _p_ImportProgressPerc = value;
                SendPropertyChanged("_ImportProgressPerc");
            }
        }

        public int _ImportProgress
        {
            get
            {
                return _p_ImportProgress;
            }
            set
            {
                _p_ImportProgress = value;
                SendPropertyChanged("_ImportProgress");
            }
        }

        public string _ImportErrorMessage
        {
            get
            {
                return _p_ImportErrorMessage;
            }
            set
            {
                // No change notification is raised, so bound views must re-read this value
                // themselves.
                _p_ImportErrorMessage = value;
            }
        }

        public bool _ImportHasErrorMessage
        {
            get
            {
                return _p_ImportHasErrorMessage;
            }
            set
            {
                // Like _ImportErrorMessage, this setter raises no change notification.
                _p_ImportHasErrorMessage = value;
            }
        }
    }
}
