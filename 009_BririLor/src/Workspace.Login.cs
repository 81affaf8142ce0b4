using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.WindowsAzure.Storage;

namespace BririLor
{
    public partial class Workspace
    {
        #region Login
        public string _Passsword { get { return _p_Passsword; } set { _p_Passsword = value; SendPropertyChanged("_Passsword"); } }
        public string _LoginMessage { get { return _p_LoginMessage; } set { _p_LoginMessage = value; SendPropertyChanged("_LoginMessage"); } }
        public string _WindowTitle { get { return _p_WindowTitle; } set { _p_WindowTitle = value; SendPropertyChanged("_WindowTitle"); } }
        private string _p_WindowTitle;

        /// <summary>
        /// Logs in with _Name and _Passsword against the program's own user table (PmUser). The user must
        /// hold a licence that is in force now. On success the user, its company and country, the storage
        /// keys, the company's blob container and media library, the global container of the default content
        /// templates (setting ContainerNameGlobal), the window title and the button header are set, and the base
        /// lists the screens read are loaded. Returns false, with _LoginMessage telling why, when the user cannot
        /// log in.
        /// </summary>
        public bool Login()
        {
            _LoginMessage = "";
            if ((_Name ?? "").Trim() == "" || string.IsNullOrEmpty(_Passsword))
            {
                _LoginMessage = "Fill user name and password.";
                return false;
            }
            try
            {
                PmUser_Ex user = PmUser_Ex.FindByUserName(_SqlFactory, _Name.Trim());
                if (user == null || user._Password != _Passsword)
                {
                    _LoginMessage = "Wrong user name or password.";
                    return false;
                }
                License_Ex license = License_Ex.FindByUser(_SqlFactory, user._ID.Value);
                DateTime now = DateTime.Now;
                if (license == null || (license._StartTime.HasValue && license._StartTime.Value > now) || (license._FinishTime.HasValue && license._FinishTime.Value < now))
                {
                    _LoginMessage = "You have no valid licence.";
                    return false;
                }

                StorageKey_Ex keys = StorageKey_Ex.FindAll(_SqlFactory).FirstOrDefault();
                if (keys != null)
                {
                    MyGlobal.StorageKey = keys._AzureStorageKey;
                    MyGlobal.AppsStorageKey = keys._PmAppsStorageKey;
                }

                _User = user;
                _Company = user._Company;
                SendPropertyChanged("_Company");
                _Country = user._Country ?? _Company._MyCountry;
                _SelectedCountry = _Country;
                _CompanyConfig = CompanyConfig_Ex.FindByCompany(_SqlFactory, _Company._ID.Value);
                SendPropertyChanged("_CompanyConfig");
                _Container = CloudStorageAccount.Parse(MyGlobal.StorageKey).CreateCloudBlobClient().GetContainerReference(_Company._ContainerName);
                string globalContainerName = System.Configuration.ConfigurationManager.AppSettings["ContainerNameGlobal"];
                _GlobalContainer = string.IsNullOrEmpty(globalContainerName) ? null : _Container.ServiceClient.GetContainerReference(globalContainerName);
                _LicenseDetails = license._SubscriptionType + (license._FinishTime.HasValue ? " until " + license._FinishTime.Value.ToShortDateString() : "");
                _WindowTitle = "Central App - " + _Company._Title;
                _LoginBtnGroupHeader = "Logout";

                LoadBaseLists();
                LoadLibrary();
                LoadAsyncContents();
                LoadAsyncCampaigns();

                _LogedIn = true;
                return true;
            }
            catch
            {
                // A list that fails to load leaves the workspace logged out, as Logout does.
                _User = null;
                _Company = null;
                _LicenseDetails = null;
                _WindowTitle = "Central App";
                _LoginBtnGroupHeader = "Login";
                _LoginMessage = "Login failed. Please check your connection and try again.";
                return false;
            }
        }

        /// <summary>
        /// The lists nearly every screen reads: the stores of the selected country, the groups, the store
        /// categories, the company's unused active subscriptions and the active bundle operations of the user. The devices,
        /// all the company's subscriptions, its spots and detail columns, the dashboards' store and server status and the
        /// pickers built from the stores and groups are read again on their next read.
        /// </summary>
        public void LoadBaseLists()
        {
            _Devices = null;
            _AllSubscriptions = null;
            _Spots = null;
            _BdDetailsColumns = null;
            _StoreStatusResolved = false;
            _StoreServerStatusResolved = false;
            _ActiveDevices = null;
            _InactiveDevices = null;
            _Branches = new ObservableCollection<Branch_Ex>(Branch_Ex.FindByCountry(_SqlFactory, _SelectedCountry._ID.Value).OrderBy(i => i._Name));
            _Groups = new ObservableCollection<PmGroup_Ex>(PmGroup_Ex.FindByCountry(_SqlFactory, _SelectedCountry._ID.Value).OrderBy(i => i._Name));
            _Categories = new ObservableCollection<Category_Ex>(Category_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Name));
            _Subscriptions = new ObservableCollection<VSubscriptions_Ex>(VSubscriptions_Ex.FindByCompanyUnusedAndActive(_SqlFactory, _Company._ID.Value, DateTime.Today).OrderByDescending(i => i._Finish));
            _ActiveTasks = new ObservableCollection<BundleOperationsLog_Ex>(BundleOperationsLog_Ex.FindActiveByUser(_SqlFactory, _User._ID.Value, BririLor.Helpers.PmHelper.TaskState.Checked.ToString()).OrderByDescending(i => i._Timestamp));
            // The contents' and campaigns' filter lists and the dashboards' pickers are read from the devices, stores and groups.
            SendPropertyChanged("_ContentMapDevices");
            SendPropertyChanged("_ContentMapStores");
            SendPropertyChanged("_ContentMapCampaignStores");
            SendPropertyChanged("_StatusStoreGroups");
            SendPropertyChanged("_StatusDeviceGroups");
            SendPropertyChanged("_ServerStatusStores");
            SendPropertyChanged("_ServerStatusStoreGroups");
            SendPropertyChanged("_DslStoreGroups");
            SendPropertyChanged("_DslDeviceGroups");
        }

        /// <summary>
        /// The media library: one root folder, the company's blob container, whose folders and files are
        /// listed in the background.
        /// </summary>
        public void LoadLibrary()
        {
            LibraryMedia_Ex root = new LibraryMedia_Ex();
            root._MyDirectory = _Container.GetDirectoryReference("");
            root._ContainerName = _Company._ContainerName;
            _LibraryRootItem = null;
            _Library = new ObservableCollection<LibraryMedia_Ex>() { root };
            LoadFolderTreeAsync(root);
        }
        #endregion
    }
}
