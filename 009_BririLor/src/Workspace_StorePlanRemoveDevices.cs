/*
 * Drives the remove-device flow. The user picks devices and stores through searchable lists,
 * summary getters turn the selection into text and toggle which selection panels and buttons show,
 * and StorePlanRemoveDevices sends the removal. Selection lives in the _StorePlanRemoveSelected
 * flag on each device and store object, so the filtered lists, rebuilt on every read, keep it
 * across searches. The summary getters both compute their text and set several show flags, so
 * reading them changes state and raises more change events. The request and its log entry share
 * one new id, which bo_StorePlanRemoveCompleted uses to update the active task when the service
 * replies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Collections.ObjectModel;
using BririLor;
using System.ComponentModel.Design;
using BririLor.BundleOperations;
using Humanizer;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        /// <summary>
        /// Text for step 1: the device name when one device is selected, the count when more are,
        /// and null when none are. It counts only devices in _StorePlanRemoveDevices, which applies
        /// the current search, so a selected device hidden by the search is not counted here
        /// although it is still sent. Example: three selected, visible devices give "3", fill
        /// _StorePlanRemoveSelectedDevices sorted by name and show the button.
        /// </summary>
        public string _StorePlanRemoveStep1Summary
        {
            get
            {
                if (_StorePlanRemoveDevices != null)
                {
                    int count = _StorePlanRemoveDevices.ToList().FindAll(i => i._StorePlanRemoveSelected == true).Count;
                    if (count == 1)
                    {
                        _p_StorePlanRemoveStep1Summary = _StorePlanRemoveDevices.FirstOrDefault(i => i._StorePlanRemoveSelected == true)._Name;
                        // A single device is already named in the summary, so the selected-list
                        // panel and its button are hidden.
                        _ShowSelectedStorePlanRemoveDevices = false;
                        _ShowSelectedStorePlanRemoveDevicesBtn = false;
                    }
                    else if (count > 1)
                    {
                        _p_StorePlanRemoveStep1Summary = count + "";
                        // Rebuilt on each read so the panel behind the button lists the current
                        // selection, sorted by name.
                        _StorePlanRemoveSelectedDevices = new ObservableCollection<Device_Ex>(_StorePlanRemoveDevices.ToList().FindAll(i => i._StorePlanRemoveSelected == true).OrderBy(i => i._Name));
                        _ShowSelectedStorePlanRemoveDevicesBtn = true;
                    }
                    else
                    {
                        _p_StorePlanRemoveStep1Summary = null;
                        _ShowSelectedStorePlanRemoveDevices = false;
                        _ShowSelectedStorePlanRemoveDevicesBtn = false;
                    }
                }
                else
                {
                    _p_StorePlanRemoveStep1Summary = null;
                    _ShowSelectedStorePlanInsertStores = false;
                    _ShowSelectedStorePlanInsertStoresBtn = false;
                }
                return _p_StorePlanRemoveStep1Summary;
            }
            set
            {
                // Setting only stores the value, and the next read recomputes it from the
                // selection; raising the change makes bound views pull the fresh text.
                _p_StorePlanRemoveStep1Summary = value;
                SendPropertyChanged("_StorePlanRemoveStep1Summary");
            }
        }

        /// <summary>
        /// Follows the same rules as the step 1 summary, for stores. It reads
        /// _StorePlanRemoveStores, the unfiltered list, so selected stores hidden by the store
        /// search are counted. Example: one selected store gives its name; none, or no store list
        /// yet, gives null and hides the panel and button.
        /// </summary>
        public string _StorePlanRemoveStep2Summary
        {
            get
            {
                if (_StorePlanRemoveStores != null)
                {
                    int count = _StorePlanRemoveStores.ToList().FindAll(i => i._StorePlanRemoveSelected == true).Count;
                    if (count == 1)
                    {
                        _p_StorePlanRemoveStep2Summary = _StorePlanRemoveStores.FirstOrDefault(i => i._StorePlanRemoveSelected == true)._Name;
                        _ShowSelectedStorePlanRemoveStores = false;
                        _ShowSelectedStorePlanRemoveStoresBtn = false;
                    }
                    else if (count > 1)
                    {
                        _p_StorePlanRemoveStep2Summary = count + "";
                        _StorePlanRemoveSelectedStores = new ObservableCollection<Branch_Ex>(_StorePlanRemoveStores.ToList().FindAll(i => i._StorePlanRemoveSelected == true).OrderBy(i => i._Name));
                        _ShowSelectedStorePlanRemoveStoresBtn = true;
                    }
                    else
                    {
                        _p_StorePlanRemoveStep2Summary = null;
                        _ShowSelectedStorePlanRemoveStores = false;
                        _ShowSelectedStorePlanRemoveStoresBtn = false;
                    }
                }
                else
                {
                    _p_StorePlanRemoveStep2Summary = null;
                    _ShowSelectedStorePlanRemoveStores = false;
                    _ShowSelectedStorePlanRemoveStoresBtn = false;
                }
                return _p_StorePlanRemoveStep2Summary;
            }
            set
            {
                _p_StorePlanRemoveStep2Summary = value;
                SendPropertyChanged("_StorePlanRemoveStep2Summary");
            }
        }

        /// <summary>
        /// True only when more than one device is selected; set by the step 1 summary getter.
        /// </summary>
        public bool _ShowSelectedStorePlanRemoveDevicesBtn
        {
            get
            {
                return _p_ShowSelectedStorePlanRemoveDevicesBtn;
            }
            set
            {
                _p_ShowSelectedStorePlanRemoveDevicesBtn = value;
                SendPropertyChanged("_ShowSelectedStorePlanRemoveDevicesBtn");
            }
        }

        /// <summary>
        /// True only when more than one store is selected; set by the step 2 summary getter.
        /// </summary>
        public bool _ShowSelectedStorePlanRemoveStoresBtn
        {
            get
            {
                return _p_ShowSelectedStorePlanRemoveStoresBtn;
            }
            set
            {
                _p_ShowSelectedStorePlanRemoveStoresBtn = value;
                SendPropertyChanged("_ShowSelectedStorePlanRemoveStoresBtn");
            }
        }

        /// <summary>
        /// Sorted copy of the selected stores, replaced only when more than one store is selected.
        /// It can therefore hold an earlier selection after the count drops, while the panel flag
        /// is cleared.
        /// </summary>
        public ObservableCollection<Branch_Ex> _StorePlanRemoveSelectedStores
        {
            get
            {
                return _p_StorePlanRemoveSelectedStores;
            }
            set
            {
                _p_StorePlanRemoveSelectedStores = value;
                SendPropertyChanged("_StorePlanRemoveSelectedStores");
            }
        }

        /// <summary>
        /// Cleared by the step 2 summary getter whenever fewer than two stores are selected.
        /// </summary>
        public bool _ShowSelectedStorePlanRemoveStores
        {
            get
            {
                return _p_ShowSelectedStorePlanRemoveStores;
            }
            set
            {
                _p_ShowSelectedStorePlanRemoveStores = value;
                SendPropertyChanged("_ShowSelectedStorePlanRemoveStores");
            }
        }

        public ObservableCollection<Device_Ex> _StorePlanRemoveSelectedDevices
        {
            get
            {
                return _p_StorePlanRemoveSelectedDevices;
            }
            set
            {
                _p_StorePlanRemoveSelectedDevices = value;
                SendPropertyChanged("_StorePlanRemoveSelectedDevices");
            }
        }

        /// <summary>
        /// Cleared by the step 1 summary getter whenever fewer than two devices are selected.
        /// </summary>
        public bool _ShowSelectedStorePlanRemoveDevices
        {
            get
            {
                return _p_ShowSelectedStorePlanRemoveDevices;
            }
            set
            {
                _p_ShowSelectedStorePlanRemoveDevices = value;
                SendPropertyChanged("_ShowSelectedStorePlanRemoveDevices");
            }
        }

        public bool _RemovingStorePlanDevicesGridEnable
        {
            get
            {
                return _p_RemovingStorePlanDevicesGridEnable;
            }
            set
            {
                _p_RemovingStorePlanDevicesGridEnable = value;
                SendPropertyChanged("_RemovingStorePlanDevicesGridEnable");
            }
        }

        public int _StorePlanRemoveActiveStep
        {
            get
            {
                return _p_StorePlanRemoveActiveStep;
            }
            set
            {
                _p_StorePlanRemoveActiveStep = value;
                SendPropertyChanged("_StorePlanRemoveActiveStep");
            }
        }

        /// <summary>
        /// Changing either device search text raises the change of _StorePlanRemoveDevices, so the
        /// grid reads the filtered list again.
        /// </summary>
        public string _StorePlanRemoveDeviceCodeSearch
        {
            get
            {
                return _p_StorePlanRemoveDeviceCodeSearch;
            }
            set
            {
                _p_StorePlanRemoveDeviceCodeSearch = value;
                SendPropertyChanged("_StorePlanRemoveDeviceCodeSearch");
                SendPropertyChanged("_StorePlanRemoveDevices");
            }
        }

        public string _StorePlanRemoveDeviceNameSearch
        {
            get
            {
                return _p_StorePlanRemoveDeviceNameSearch;
            }
            set
            {
                _p_StorePlanRemoveDeviceNameSearch = value;
                SendPropertyChanged("_StorePlanRemoveDeviceNameSearch");
                SendPropertyChanged("_StorePlanRemoveDevices");
            }
        }

        /// <summary>
        /// Active devices filtered by both search texts, compared upper-case after trimming the
        /// texts; each read returns a new collection holding the same device objects.
        /// </summary>
        public ObservableCollection<Device_Ex> _StorePlanRemoveDevices
        {
            get
            {
                if (_ActiveDevices != null)
                {
                    // With both texts blank, every active device is returned, including those
                    // without a code. Otherwise a device with a null code is left out even when
                    // only the name is searched. For example, name search "pump" with a blank code
                    // search skips a "Pump" device whose code is null.
                    if ((_StorePlanRemoveDeviceCodeSearch ?? "").Trim() == "" && (_StorePlanRemoveDeviceNameSearch ?? "").Trim() == "")
                        return new ObservableCollection<Device_Ex>(_ActiveDevices);
                    else
                        return new ObservableCollection<Device_Ex>((_ActiveDevices.ToList() ?? new List<Device_Ex>()).FindAll(c => (c._Code != null ? c._Code.ToUpper().Contains((_StorePlanRemoveDeviceCodeSearch ?? "").Trim().ToUpper()) : false) && c._Name.ToUpper().Contains((_StorePlanRemoveDeviceNameSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Device_Ex>();
                }
            }
        }

    

        /// <summary>
        /// Setting the store list refreshes the searched list and the step 2 summary, which both
        /// read it.
        /// </summary>
        public ObservableCollection<Branch_Ex> _StorePlanRemoveStores
        {
            get
            {
                return _p_StorePlanRemoveStores;
            }
            set
            {
                _p_StorePlanRemoveStores = value;
                SendPropertyChanged("_StorePlanRemoveStores");
                SendPropertyChanged("_StorePlanRemoveSearchedStores");
                SendPropertyChanged("_StorePlanRemoveStep2Summary");
            }
        }

        public string _StorePlanRemoveStoreSearch
        {
            get
            {
                return _p_StorePlanRemoveStoreSearch;
            }
            set
            {
                _p_StorePlanRemoveStoreSearch = value;
                SendPropertyChanged("_StorePlanRemoveStoreSearch");
                SendPropertyChanged("_StorePlanRemoveSearchedStores");
            }
        }

        /// <summary>
        /// Stores whose name contains the trimmed search, compared upper-case; a blank search
        /// returns all of them.
        /// </summary>
        public ObservableCollection<Branch_Ex> _StorePlanRemoveSearchedStores
        {
            get
            {
                if (_StorePlanRemoveStores != null)
                {
                    if ((_StorePlanRemoveStoreSearch ?? "").Trim() == "")
                        return new ObservableCollection<Branch_Ex>(_StorePlanRemoveStores);
                    else
                        return new ObservableCollection<Branch_Ex>((_StorePlanRemoveStores.ToList() ?? new List<Branch_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_StorePlanRemoveStoreSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Branch_Ex>();
                }
            }
        }

        public bool _RemovingStorePlanDevices
        {
            get
            {
                return _p_RemovingStorePlanDevices;
            }
            set
            {
                _p_RemovingStorePlanDevices = value;
                SendPropertyChanged("_RemovingStorePlanDevices");
            }
        }

        public bool _LoadingStorePlanRemoveStores
        {
            get
            {
                return _p_LoadingStorePlanRemoveStores;
            }
            set
            {
                _p_LoadingStorePlanRemoveStores = value;
                SendPropertyChanged("_LoadingStorePlanRemoveStores");
            }
        }

        /// <summary>
        /// Collects the selected devices and stores, writes a log entry, and starts the
        /// asynchronous remove. It returns that log entry, or null if anything throws. Devices are
        /// read from all active devices, so a selected device hidden by the current search is still
        /// sent.
        /// </summary>
        public BundleOperationsLog_Ex StorePlanRemoveDevices()
        {
            try
            {
                List<string> storesId = new List<string>();
                List<string> devicesId = new List<string>();

                // Stores come from the full list, not the searched one; a null list makes ToList
                // throw and the method return null.
                List<Branch_Ex> l_branches = _StorePlanRemoveStores.ToList().FindAll(i => i._StorePlanRemoveSelected == true);
                foreach (Branch_Ex branch in l_branches)
                {
                    storesId.Add(branch._ID.ToString());
                }

                // Devices come from all active devices; with none loaded, the list is empty and
                // the request is still sent.
                List<Device_Ex> l_devices = (_ActiveDevices != null ? _ActiveDevices.ToList() : new List<Device_Ex>()).FindAll(i => i._StorePlanRemoveSelected == true);
                foreach (Device_Ex device in l_devices)
                {
                    devicesId.Add(device._ID.ToString());
                }

                // The same id is used for the log entry, the request and the completion callback.
                Guid IDLog = Guid.NewGuid();
                BundleOperationsLog_Ex log = LogStorePlanRemove(IDLog, _User._ID.ToString(), _SelectedCountry._ID.ToString(), devicesId, storesId);

                BundleOperations.BundleOperations bo = new BundleOperations.BundleOperations();
                // The lambda carries IDLog to the handler so the task can be updated even when the
                // reply has no result.
                bo.StorePlanRemoveCompleted += (sender, e) => bo_StorePlanRemoveCompleted(IDLog, e);
                bo.StorePlanRemoveAsync(_User._ID.ToString(), _SelectedCountry._ID.ToString(), devicesId.ToArray(), storesId.ToArray(), _Environment, IDLog);

                return log;
            }
            catch
            {
                // Any exception before or while starting the call ends here; the caller gets null
                // and no further signal.
                return null;
            }
        }

        private void bo_StorePlanRemoveCompleted(Guid logID, BundleOperations.StorePlanRemoveCompletedEventArgs e)
        {
            try 
            {
                // Uses the service result only when the call neither failed nor was cancelled, and
                // otherwise the id it was started with. Exceptions from updating the task are
                // swallowed so the callback does not throw.
                ChangeActiveTaskState(e.Error == null && !e.Cancelled ? e.Result : logID);
            }
            catch { }
        }

        /// <summary>
        /// Offers every branch for removal, not filtered by category as the insert flow is. The
        /// result is a new list, and a null _Branches makes ToList throw.
        /// </summary>
        public List<Branch_Ex> LoadStorePlanRemoveStores()
        {
            List<Branch_Ex> l_return = _Branches.ToList();

            return l_return;
        }
    }
}
