#pragma warning disable 1591

namespace BririLor.MyServices {
    
    
    /// <summary>
    /// Client of the program's web services (the back end, which is not part of this repository). The service
    /// address is the appSetting "MyServicesUrl". The ...Async calls send and do not wait for the answer.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MyServicesSoap", Namespace="http://services.example/")]
    public partial class MyServices : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private readonly System.Threading.SendOrPostCallback IgnoreCompleted = delegate { };
        
        public MyServices() {
            this.Url = System.Configuration.ConfigurationManager.AppSettings["MyServicesUrl"];
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ActivateDeactivateDevices", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ActivateDeactivateDevices(string[] deviceIDs, bool activate, string environment) {
            object[] results = this.Invoke("ActivateDeactivateDevices", new object[] {deviceIDs, activate, environment});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/addWeldevikReportPerson", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool addWeldevikReportPerson(string json) {
            object[] results = this.Invoke("addWeldevikReportPerson", new object[] {json});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/addWeldevikReportPersonStore", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool addWeldevikReportPersonStore(string json) {
            object[] results = this.Invoke("addWeldevikReportPersonStore", new object[] {json});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ChangeStoreServerPolicies", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangeStoreServerPolicies(string[] storeIDs, int policy, int policyType, string environment) {
            object[] results = this.Invoke("ChangeStoreServerPolicies", new object[] {storeIDs, policy, policyType, environment});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/CleanDeactivatedDeviceData", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CleanDeactivatedDeviceData(string[] deviceIDs, string environment) {
            this.Invoke("CleanDeactivatedDeviceData", new object[] {deviceIDs, environment});
        }

        public void CleanDeactivatedDeviceDataAsync(string[] deviceIDs, string environment) {
            this.InvokeAsync("CleanDeactivatedDeviceData", new object[] {deviceIDs, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/CleanInactivatedEmployeeData", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CleanInactivatedEmployeeData(string[] employeeIDs, string environment) {
            this.Invoke("CleanInactivatedEmployeeData", new object[] {employeeIDs, environment});
        }

        public void CleanInactivatedEmployeeDataAsync(string[] employeeIDs, string environment) {
            this.InvokeAsync("CleanInactivatedEmployeeData", new object[] {employeeIDs, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/CopyContentCampaign", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CopyContentCampaign(string companyID, string contentID, string name, bool copyToContent, string environment) {
            object[] results = this.Invoke("CopyContentCampaign", new object[] {companyID, contentID, name, copyToContent, environment});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/DeleteAppPacketAndFromContentAndUpdateTimestamps", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteAppPacketAndFromContentAndUpdateTimestamps(string appPacketID, string environment) {
            this.Invoke("DeleteAppPacketAndFromContentAndUpdateTimestamps", new object[] {appPacketID, environment});
        }

        public void DeleteAppPacketAndFromContentAndUpdateTimestampsAsync(string appPacketID, string environment) {
            this.InvokeAsync("DeleteAppPacketAndFromContentAndUpdateTimestamps", new object[] {appPacketID, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/DeleteCcSensorSyncInfo", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteCcSensorSyncInfo(string environment, string deviceID) {
            object[] results = this.Invoke("DeleteCcSensorSyncInfo", new object[] {environment, deviceID});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/DeleteContent", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteContent(string contentID, string environment) {
            object[] results = this.Invoke("DeleteContent", new object[] {contentID, environment});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/deleteWeldevikReportPerson", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool deleteWeldevikReportPerson(string json) {
            object[] results = this.Invoke("deleteWeldevikReportPerson", new object[] {json});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/FetchStoreServerStatusPositions", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet FetchStoreServerStatusPositions(string companyID, string countryID, string storeID, string storeGroupID, bool allStores, bool singleStore, bool storeGroup, string filtersQuery, bool online, bool offline, int startIndex, int itemsLimit, System.DateTime time, string environment, string sortColumn, bool ascending) {
            object[] results = this.Invoke("FetchStoreServerStatusPositions", new object[] {companyID, countryID, storeID, storeGroupID, allStores, singleStore, storeGroup, filtersQuery, online, offline, startIndex, itemsLimit, time, environment, sortColumn, ascending});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/FetchStoreStatusPositions", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet FetchStoreStatusPositions(string companyID, string countryID, string branchID, string deviceID, string branchGroupID, string deviceGroupID, bool allStores, bool singleStore, bool storeGroup, bool allDevices, bool singleDevice, bool deviceGroup, string filtersQuery, bool online, bool offline, int startIndex, int itemsLimit, System.DateTime time, string environment, string spotID, string sortColumn, bool ascending, bool appUpdated, bool appNotUpdated) {
            object[] results = this.Invoke("FetchStoreStatusPositions", new object[] {companyID, countryID, branchID, deviceID, branchGroupID, deviceGroupID, allStores, singleStore, storeGroup, allDevices, singleDevice, deviceGroup, filtersQuery, online, offline, startIndex, itemsLimit, time, environment, spotID, sortColumn, ascending, appUpdated, appNotUpdated});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ForceSyncForAndroidIfDeviceIsTvAdvisorDad", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ForceSyncForAndroidIfDeviceIsTvAdvisorDad(string environment, string[] deviceIDs, string companyID) {
            this.Invoke("ForceSyncForAndroidIfDeviceIsTvAdvisorDad", new object[] {environment, deviceIDs, companyID});
        }

        public void ForceSyncForAndroidIfDeviceIsTvAdvisorDadAsync(string environment, string[] deviceIDs, string companyID) {
            this.InvokeAsync("ForceSyncForAndroidIfDeviceIsTvAdvisorDad", new object[] {environment, deviceIDs, companyID}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/getBranchDeviceDetailsData", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet getBranchDeviceDetailsData(string json) {
            object[] results = this.Invoke("getBranchDeviceDetailsData", new object[] {json});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetDeviceSteLogs", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDeviceSteLogs(string json) {
            object[] results = this.Invoke("GetDeviceSteLogs", new object[] {json});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/getFindConflictDevicesOfOtherWallsInSameStores", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int getFindConflictDevicesOfOtherWallsInSameStores(int videoWallID, string deviceID, string environment) {
            object[] results = this.Invoke("getFindConflictDevicesOfOtherWallsInSameStores", new object[] {videoWallID, deviceID, environment});
            return ((int)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/getFindVwMissingPositions", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int getFindVwMissingPositions(int videoWallID, string deviceID, string environment) {
            object[] results = this.Invoke("getFindVwMissingPositions", new object[] {videoWallID, deviceID, environment});
            return ((int)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/getGetStoreConflictOfVideoWallDevices", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getGetStoreConflictOfVideoWallDevices(int videoWallID, string branchID, string environment) {
            object[] results = this.Invoke("getGetStoreConflictOfVideoWallDevices", new object[] {videoWallID, branchID, environment});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetProofOfPlays", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetProofOfPlays(string json) {
            object[] results = this.Invoke("GetProofOfPlays", new object[] {json});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetSensorStatus", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSensorStatus(string[] sensorIDs, string environment) {
            object[] results = this.Invoke("GetSensorStatus", new object[] {sensorIDs, environment});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetStoreServerStatus", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StoreServerStatusResponse GetStoreServerStatus(string companyID, string countryID, string storeID, string storeGroupID, bool allStores, bool singleStore, bool storeGroup, string filtersQuery, bool online, bool offline, string environment) {
            object[] results = this.Invoke("GetStoreServerStatus", new object[] {companyID, countryID, storeID, storeGroupID, allStores, singleStore, storeGroup, filtersQuery, online, offline, environment});
            return ((StoreServerStatusResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetStoreServerStatusChartDetails", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StoreServerStatusChartsResponse GetStoreServerStatusChartDetails(string companyID, string countryID, string storeID, string storeGroupID, bool allStores, bool singleStore, bool storeGroup, bool online, bool offline, string chart, string environment) {
            object[] results = this.Invoke("GetStoreServerStatusChartDetails", new object[] {companyID, countryID, storeID, storeGroupID, allStores, singleStore, storeGroup, online, offline, chart, environment});
            return ((StoreServerStatusChartsResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetStoreStatus", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StoreStatusResponse GetStoreStatus(string companyID, string countryID, string branchID, string deviceID, string branchGroupID, string deviceGroupID, bool allStores, bool singleStore, bool storeGroup, bool deviceGroup, bool singleDevice, bool allDevices, string filtersQuery, bool online, bool offline, string environment, string spotID, bool appUpdated, bool appNotUpdated) {
            object[] results = this.Invoke("GetStoreStatus", new object[] {companyID, countryID, branchID, deviceID, branchGroupID, deviceGroupID, allStores, singleStore, storeGroup, deviceGroup, singleDevice, allDevices, filtersQuery, online, offline, environment, spotID, appUpdated, appNotUpdated});
            return ((StoreStatusResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetStoreStatusChartDetails", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StoreStatusChartsResponse GetStoreStatusChartDetails(string companyID, string countryID, string branchID, string deviceID, string branchGroupID, string deviceGroupID, bool allStores, bool singleStore, bool storeGroup, bool allDevices, bool singleDevice, bool deviceGroup, bool online, bool offline, string chart, string environment, string spotID) {
            object[] results = this.Invoke("GetStoreStatusChartDetails", new object[] {companyID, countryID, branchID, deviceID, branchGroupID, deviceGroupID, allStores, singleStore, storeGroup, allDevices, singleDevice, deviceGroup, online, offline, chart, environment, spotID});
            return ((StoreStatusChartsResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetSubscriptionStates", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSubscriptionStates(string json) {
            object[] results = this.Invoke("GetSubscriptionStates", new object[] {json});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetTryMeSessions", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetTryMeSessions(string json, System.DateTime start, System.DateTime finish) {
            object[] results = this.Invoke("GetTryMeSessions", new object[] {json, start, finish});
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/InsertUpdateCcSensorSyncInfo", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertUpdateCcSensorSyncInfo(string environment, string deviceID, string name, string originalDeviceID) {
            object[] results = this.Invoke("InsertUpdateCcSensorSyncInfo", new object[] {environment, deviceID, name, originalDeviceID});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/removeWeldevikReportPersonStore", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool removeWeldevikReportPersonStore(string json) {
            object[] results = this.Invoke("removeWeldevikReportPersonStore", new object[] {json});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/SaveWallWhere", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveWallWhere(string contentID, string branchID, string videoWallID, bool selected, string environment) {
            object[] results = this.Invoke("SaveWallWhere", new object[] {contentID, branchID, videoWallID, selected, environment});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/SaveWhere", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveWhere(string contentID, string branchID, string deviceID, bool selected, string environment) {
            object[] results = this.Invoke("SaveWhere", new object[] {contentID, branchID, deviceID, selected, environment});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/SyncContentCampaign", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SyncContentCampaign(string contentID, string environment) {
            object[] results = this.Invoke("SyncContentCampaign", new object[] {contentID, environment});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/SyncPosition", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SyncPosition(string positionID, string environment) {
            object[] results = this.Invoke("SyncPosition", new object[] {positionID, environment});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/SyncStore", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SyncStore(string branchID, string environment) {
            object[] results = this.Invoke("SyncStore", new object[] {branchID, environment});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/updateBranchDeviceDetailsFromImport", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool updateBranchDeviceDetailsFromImport(string json) {
            object[] results = this.Invoke("updateBranchDeviceDetailsFromImport", new object[] {json});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdateBranchStoreHours", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateBranchStoreHours(string[] addBranchIDs, string[] removeBranchIDs, string storeHoursID, string environment) {
            object[] results = this.Invoke("UpdateBranchStoreHours", new object[] {addBranchIDs, removeBranchIDs, storeHoursID, environment});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdateCountryLastChange", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateCountryLastChange(string countryID, string environment) {
            this.Invoke("UpdateCountryLastChange", new object[] {countryID, environment});
        }

        public void UpdateCountryLastChangeAsync(string countryID, string environment) {
            this.InvokeAsync("UpdateCountryLastChange", new object[] {countryID, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdateDevicesLastChangeTimestamp", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDevicesLastChangeTimestamp(string[] deviceIDs, string environment) {
            this.Invoke("UpdateDevicesLastChangeTimestamp", new object[] {deviceIDs, environment});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/updateLastChangeOfWallDevices", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateLastChangeOfWallDevices(int videoWallID, string environment) {
            this.Invoke("updateLastChangeOfWallDevices", new object[] {videoWallID, environment});
        }

        public void updateLastChangeOfWallDevicesAsync(int videoWallID, string environment) {
            this.InvokeAsync("updateLastChangeOfWallDevices", new object[] {videoWallID, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdateOverlayTimestampByStoreDevice", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateOverlayTimestampByStoreDevice(string branchID, string deviceID, long timestamp, string environment) {
            this.Invoke("UpdateOverlayTimestampByStoreDevice", new object[] {branchID, deviceID, timestamp, environment});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/updateOverlayTimestampFromBdDetailsChange", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateOverlayTimestampFromBdDetailsChange(string branchID, string deviceID, long timestamp, string environment) {
            this.Invoke("updateOverlayTimestampFromBdDetailsChange", new object[] {branchID, deviceID, timestamp, environment});
        }

        public void updateOverlayTimestampFromBdDetailsChangeAsync(string branchID, string deviceID, long timestamp, string environment) {
            this.InvokeAsync("updateOverlayTimestampFromBdDetailsChange", new object[] {branchID, deviceID, timestamp, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdateOverlayTimestamps", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateOverlayTimestamps(string overlayRootFolderPath, bool isRootFolder, string environment) {
            this.Invoke("UpdateOverlayTimestamps", new object[] {overlayRootFolderPath, isRootFolder, environment});
        }

        public void UpdateOverlayTimestampsAsync(string overlayRootFolderPath, bool isRootFolder, string environment) {
            this.InvokeAsync("UpdateOverlayTimestamps", new object[] {overlayRootFolderPath, isRootFolder, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdatePositionsLastSyncTimestampFromAppPacket", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePositionsLastSyncTimestampFromAppPacket(string appPacketID, string environment) {
            this.Invoke("UpdatePositionsLastSyncTimestampFromAppPacket", new object[] {appPacketID, environment});
        }

        public void UpdatePositionsLastSyncTimestampFromAppPacketAsync(string appPacketID, string environment) {
            this.InvokeAsync("UpdatePositionsLastSyncTimestampFromAppPacket", new object[] {appPacketID, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdatePositionsLastSyncTimestampFromPickUpDeviceData", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePositionsLastSyncTimestampFromPickUpDeviceData(string deviceID, string environment) {
            this.Invoke("UpdatePositionsLastSyncTimestampFromPickUpDeviceData", new object[] {deviceID, environment});
        }

        public void UpdatePositionsLastSyncTimestampFromPickUpDeviceDataAsync(string deviceID, string environment) {
            this.InvokeAsync("UpdatePositionsLastSyncTimestampFromPickUpDeviceData", new object[] {deviceID, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdatePositionsLastSyncTimestampFromTvAdvisor", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePositionsLastSyncTimestampFromTvAdvisor(string deviceID, bool isDevice, string environment) {
            this.Invoke("UpdatePositionsLastSyncTimestampFromTvAdvisor", new object[] {deviceID, isDevice, environment});
        }

        public void UpdatePositionsLastSyncTimestampFromTvAdvisorAsync(string deviceID, bool isDevice, string environment) {
            this.InvokeAsync("UpdatePositionsLastSyncTimestampFromTvAdvisor", new object[] {deviceID, isDevice, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdatePositionsLastSyncTimestampFromTvAdvisorPacket", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePositionsLastSyncTimestampFromTvAdvisorPacket(string appPacketID, string environment) {
            this.Invoke("UpdatePositionsLastSyncTimestampFromTvAdvisorPacket", new object[] {appPacketID, environment});
        }

        public void UpdatePositionsLastSyncTimestampFromTvAdvisorPacketAsync(string appPacketID, string environment) {
            this.InvokeAsync("UpdatePositionsLastSyncTimestampFromTvAdvisorPacket", new object[] {appPacketID, environment}, this.IgnoreCompleted);
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdatePositionsLastSynecTimestamp", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePositionsLastSynecTimestamp(string contentID, bool isVideoWall, string environment) {
            this.Invoke("UpdatePositionsLastSynecTimestamp", new object[] {contentID, isVideoWall, environment});
        }

        public void UpdatePositionsLastSynecTimestampAsync(string contentID, bool isVideoWall, string environment) {
            this.InvokeAsync("UpdatePositionsLastSynecTimestamp", new object[] {contentID, isVideoWall, environment}, this.IgnoreCompleted);
        }
    }
}
#pragma warning restore 1591
