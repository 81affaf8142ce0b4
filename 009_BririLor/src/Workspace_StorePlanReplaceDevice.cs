using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BririLor
{
    /// <summary>
    /// The store-plan wizard that puts one device in place of another in the chosen stores.
    /// </summary>
    public partial class Workspace : INotifyPropertyChanged
    {
        public int _StorePlanReplaceActiveStep { get { return _p_StorePlanReplaceActiveStep; } set { _p_StorePlanReplaceActiveStep = value; SendPropertyChanged("_StorePlanReplaceActiveStep"); } }
        private int _p_StorePlanReplaceActiveStep = 1;

        public bool _StorePlanReplaceGridEnabled { get { return _p_StorePlanReplaceGridEnabled; } set { _p_StorePlanReplaceGridEnabled = value; SendPropertyChanged("_StorePlanReplaceGridEnabled"); } }
        private bool _p_StorePlanReplaceGridEnabled = true;

        public string _StorePlanReplaceDeviceCodeSearch { get { return _p_StorePlanReplaceDeviceCodeSearch; } set { _p_StorePlanReplaceDeviceCodeSearch = value; SendPropertyChanged("_StorePlanReplaceDeviceCodeSearch"); SendPropertyChanged("_StorePlanReplaceDevices"); } }
        private string _p_StorePlanReplaceDeviceCodeSearch;
        public string _StorePlanReplaceDeviceNameSearch { get { return _p_StorePlanReplaceDeviceNameSearch; } set { _p_StorePlanReplaceDeviceNameSearch = value; SendPropertyChanged("_StorePlanReplaceDeviceNameSearch"); SendPropertyChanged("_StorePlanReplaceDevices"); } }
        private string _p_StorePlanReplaceDeviceNameSearch;
        public string _StorePlanReplaceStoreNameSearch { get { return _p_StorePlanReplaceStoreNameSearch; } set { _p_StorePlanReplaceStoreNameSearch = value; SendPropertyChanged("_StorePlanReplaceStoreNameSearch"); } }
        private string _p_StorePlanReplaceStoreNameSearch;

        /// <summary>
        /// The devices of steps 1 and 3: the active devices whose code and name contain the search texts.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Device_Ex> _StorePlanReplaceDevices
        {
            get { return ActiveDevicesMatching(_StorePlanReplaceDeviceCodeSearch, _StorePlanReplaceDeviceNameSearch); }
        }

        /// <summary>
        /// The stores of the country whose store plan holds the device to replace.
        /// </summary>
        public List<Branch_Ex> LoadStorePlanReplaceStores()
        {
            return Branch_Ex.FindByDeviceStorePlan(_SqlFactory, _SelectedDevice2Replace._ID.Value).FindAll(i => _Branches.Any(b => b._ID == i._ID));
        }

        /// <summary>
        /// Sends the replace of _SelectedDevice2Replace by _SelectedDevice2Insert in the selected stores to
        /// the bundle-operation service and returns its log entry; null on error.
        /// </summary>
        public BundleOperationsLog_Ex StorePlanReplaceDevice()
        {
            try
            {
                List<string> storesId = _StorePlanReplaceStores.ToList().FindAll(i => i._StorePlanReplaceSelected).Select(i => i._ID.ToString()).Distinct().ToList();
                string oldDeviceId = _SelectedDevice2Replace._ID.ToString();
                string newDeviceId = _SelectedDevice2Insert._ID.ToString();

                Guid IDLog = Guid.NewGuid();
                BundleOperationsLog_Ex log = LogStorePlanReplace(IDLog, _User._ID.ToString(), _SelectedCountry._ID.ToString(), oldDeviceId, newDeviceId, storesId);

                BundleOperations.BundleOperations bo = new BundleOperations.BundleOperations();
                bo.StorePlanReplaceCompleted += (sender, e) => bo_StorePlanReplaceCompleted(IDLog, e);
                bo.StorePlanReplaceAsync(_User._ID.ToString(), _SelectedCountry._ID.ToString(), oldDeviceId, newDeviceId, storesId.ToArray(), _Environment, IDLog);

                return log;
            }
            catch
            {
                return null;
            }
        }

        private void bo_StorePlanReplaceCompleted(Guid logID, BundleOperations.StorePlanReplaceCompletedEventArgs e)
        {
            try
            {
                ChangeActiveTaskState(e.Error == null && !e.Cancelled ? e.Result : logID);
            }
            catch { }
        }
    }
}
