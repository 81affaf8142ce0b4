/*
 * Backs a store-server status screen by turning the workspace's filter flags and store or
 * store-group selection into calls on MyServices for a status summary, paged status rows and
 * per-chart counts. Summary and chart results become two-entry StatusData lists for the charts,
 * and fetched rows get a computed online flag and a running list number. Sort-state properties are
 * all derived from the single selected SortColumnItem through getState. A second path reads a
 * jar's manifest through GetJarInfo, checks its version code and environment in
 * LoadStoreServerJarNewVersion, and then UpdateStoreServerVersion uploads the jar to Azure blob
 * storage and inserts a version row. Most setters raise SendPropertyChanged so bound views
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BririLor.MyServices;
using BririLor.Helpers;
using System.ComponentModel;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage;
using System.Net.Http;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;
using System.IO;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using System.Data;
using PersistentLib;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        public bool _LoadingServerStatusData
        {
            get { return _p_LoadingServerStatusData; }
            set
            {
                _p_LoadingServerStatusData = value;
                this.SendPropertyChanged("_LoadingServerStatusData");
            }
        }

        public bool _LoadingServerStatusDataList
        {
            get { return _p_LoadingServerStatusDataList; }
            set
            {
                _p_LoadingServerStatusDataList = value;
                this.SendPropertyChanged("_LoadingServerStatusDataList");
            }
        }

        /// <summary>
        /// Kept as text and passed as-is to each row's UpdateBeforeTimeColumn in
        /// FetchStoreServerStatus, together with the same cut-off time.
        /// </summary>
        public string _StoreServerStatusInterval
        {
            get { return _p_StoreServerStatusInterval; }
            set
            {
                _p_StoreServerStatusInterval = value;
                this.SendPropertyChanged("_StoreServerStatusInterval");
            }
        }

        /// <summary>
        /// Returns the summary for the current scope and filters, or null when anything throws,
        /// including missing _Company or _SelectedCountry. Callers must check for null before
        /// handing the result on, because LoadServerStatusChart reads it without a check.
        /// </summary>
        public StoreServerStatusResponse GetStoreServerStatusResponse()
        {
            try
            {
                string statusStoreFilterString = buildStoreServerFiltersQuery();
                string storeID = null;
                string storegroupID = null;
                bool all = false;
                bool store = false;
                bool storeGroup = false;
                // && binds tighter than ||, so this reads as "nothing selected" or "the selected
                // group has the same name as the first entry of _ServerStatusStoreGroups"; that
                // first entry therefore means all stores. Exactly one of all, store and storeGroup
                // ends up true. A selected store outranks a selected group unless the group is
                // that first entry. When a group is selected and the group list is empty, First()
                // throws and the method returns null.
                if (_ServerStatusSelectedStore == null && _ServerStatusSelectedStoreGroup == null || (_ServerStatusSelectedStoreGroup != null && _ServerStatusSelectedStoreGroup._Name == _ServerStatusStoreGroups.First()._Name))
                {
                    all = true;
                    store = false;
                    storeGroup = false;
                    storeID = null;
                    storegroupID = null;
                }
                else if (_ServerStatusSelectedStore != null)
                {
                    all = false;
                    store = true;
                    storeGroup = false;
                    storeID = _ServerStatusSelectedStore._ID.ToString();
                    storegroupID = null;
                }
                else if (_ServerStatusSelectedStoreGroup != null)
                {
                    all = false;
                    store = false;
                    storeGroup = true;
                    storeID = null;
                    storegroupID = _ServerStatusSelectedStoreGroup._ID.ToString();
                }

                // The ids go to the service as strings; the one unused id stays null and the three
                // flags tell the service which scope applies.
                MyServices.MyServices myServices = new MyServices.MyServices();
                StoreServerStatusResponse response = myServices.GetStoreServerStatus(_Company._ID.ToString(), _SelectedCountry._ID.ToString(), storeID, storegroupID, all, store, storeGroup, statusStoreFilterString, _ServerStatusOnline, _ServerStatusOffline, _Environment);
                return response;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the extra filter text from the Synced and AppUpdated checkboxes, each as a
        /// SqlQueryPart holding the quoted values '1' and/or '0'. Synced always comes before
        /// AppUpdated in the result.
        /// </summary>
        public string buildStoreServerFiltersQuery()
        {
            SqlQueryPart appUpdateQueryPart = new SqlQueryPart("AppUpdated", new List<string>(), "and");
            if (_ServerAppUpdated)
                appUpdateQueryPart._Values.Add("'1'");

            if (_ServerAppNotUpdated)
                appUpdateQueryPart._Values.Add("'0'");

            // Ticking both options gives the same result as ticking neither, because clearing the
            // values drops that constraint entirely.
            if (_ServerAppUpdated && _ServerAppNotUpdated)
                appUpdateQueryPart._Values.Clear();

            SqlQueryPart syncedQueryPart = new SqlQueryPart("Synced", new List<string>(), "and");
            if (_ServerStatusSynced)
                syncedQueryPart._Values.Add("'1'");

            if (_ServerStatusNoSynced)
                syncedQueryPart._Values.Add("'0'");

            if (_ServerStatusSynced && _ServerStatusNoSynced)
                syncedQueryPart._Values.Clear();

            List<SqlQueryPart> allQueryParts = new List<SqlQueryPart>();
            // A part is kept only when its _QueryPart text is non-empty, so a filter with no
            // values adds nothing to the query.
            if (!string.IsNullOrEmpty(syncedQueryPart._QueryPart))
                allQueryParts.Add(syncedQueryPart);
            if (!string.IsNullOrEmpty(appUpdateQueryPart._QueryPart))
                allQueryParts.Add(appUpdateQueryPart);

            string queryParts = "";
            // The loop amounts to joining the kept parts with " and ": two parts give "Synced-part
            // and AppUpdated-part", one part gives only itself, and none gives "". allQueryParts
            // is never null here, so only the count matters.
            if (allQueryParts != null && allQueryParts.Count > 0)
            {
                for (int i = 0; i < allQueryParts.Count; i++)
                {
                    if (i == 0 && allQueryParts.Count > 1)
                        queryParts = queryParts + allQueryParts[i]._QueryPart + " and ";
                    else if (i == allQueryParts.Count - 1)
                        queryParts = queryParts + allQueryParts[i]._QueryPart;
                    else
                        queryParts = queryParts + allQueryParts[i]._QueryPart + " and ";
                }
            }
            return queryParts;
        }

        /// <summary>
        /// Fetches one page of status rows. startindex and itemslimit set the page, time is the
        /// online cut-off, and the column and direction come from
        /// _StoreServerSortColumnSelectedItem. The result is an empty collection when the service
        /// returns no table, or null when any step throws, so callers can tell "no rows" apart from
        /// "failed".
        /// </summary>
        public ObservableCollection<StoreServerStatus_Ex> FetchStoreServerStatus(DateTime time, int startindex, int itemslimit)
        {
            try
            {
                ObservableCollection<StoreServerStatus_Ex> collection = new ObservableCollection<StoreServerStatus_Ex>();
                string statusStoreFilterString = buildStoreServerFiltersQuery();
                string storeID = null;
                string storegroupID = null;
                bool all = false;
                bool store = false;
                bool storeGroup = false;
                
                if (_ServerStatusSelectedStore == null && _ServerStatusSelectedStoreGroup == null || (_ServerStatusSelectedStoreGroup != null && _ServerStatusSelectedStoreGroup._Name == _ServerStatusStoreGroups.First()._Name))
                {
                    all = true;
                    store = false;
                    storeGroup = false;
                    storeID = null;
                    storegroupID = null;
                }
                else if(_ServerStatusSelectedStore!=null)
                {
                    all = false;
                    store = true;
                    storeGroup = false;
                    storeID = _ServerStatusSelectedStore._ID.ToString();
                    storegroupID = null;
                }
                else if (_ServerStatusSelectedStoreGroup != null)
                {
                    all = false;
                    store = false;
                    storeGroup = true;
                    storeID = null;
                    storegroupID = _ServerStatusSelectedStoreGroup._ID.ToString();
                }

                MyServices.MyServices myServices = new MyServices.MyServices();
                // The call builds scope and filters exactly as GetStoreServerStatusResponse does,
                // so the page and the summary counts describe the same set of servers.
                DataSet dataSet = myServices.FetchStoreServerStatusPositions(_Company._ID.ToString(), _SelectedCountry._ID.ToString(), storeID, storegroupID, all, store, storeGroup, statusStoreFilterString,_ServerStatusOnline,_ServerStatusOffline, startindex, itemslimit, time,_Environment, _StoreServerSortColumnSelectedItem._column, _StoreServerSortColumnSelectedItem._ascending);

                if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0)
                {
                    // Only the first table is read, and its rows are mapped onto
                    // StoreServerStatus_Ex through the ToList extension.
                    List<StoreServerStatus_Ex> StoreStatusToConvert = dataSet.Tables[0].ToList<StoreServerStatus_Ex>();
                    foreach(StoreServerStatus_Ex status in StoreStatusToConvert)
                    {
                        // The online flag is decided here rather than taken from the service. A
                        // row is online when its timestamp, converted to UTC, is at or after time.
                        // For example, with time at 10:00 UTC, a 10:02 stamp is online and a
                        // missing stamp is offline. DateTime comparison ignores Kind, so time must
                        // already be UTC.
                        if(status._Timestamp.HasValue && status._Timestamp.Value.ToUniversalTime() >= time)
                            status._Online = true;
                        else
                            status._Online = false;
                        status.UpdateBeforeTimeColumn(time, _StoreServerStatusInterval);
                    }
                    collection = new ObservableCollection<StoreServerStatus_Ex>(StoreStatusToConvert);
                    foreach (StoreServerStatus_Ex item in collection)
                    {
                        // List numbers keep counting across pages: with startindex 50, the first
                        // item becomes 51, the second 52, and so on. IndexOf searches the
                        // collection from the start for each item.
                        item._StatusListNo = collection.IndexOf(item) + 1 + startindex;
                    }

                }
                return collection;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Loads the counts for one chart, named by Chart, over the same store or group scope as
        /// the list. It sends no Synced or AppUpdated filter string, only the online and offline
        /// flags. Returns null on any exception.
        /// </summary>
        public StoreServerStatusChartsResponse GetServerStatusChartData(string Chart)
        {
            try
            {
                string storeID = null;
                string storegroupID = null;
                bool all = false;
                bool store = false;
                bool storeGroup = false;
                if (_ServerStatusSelectedStore == null && _ServerStatusSelectedStoreGroup == null || (_ServerStatusSelectedStoreGroup != null && _ServerStatusSelectedStoreGroup._Name == _ServerStatusStoreGroups.First()._Name))
                {
                    all = true;
                    store = false;
                    storeGroup = false;
                    storeID = null;
                    storegroupID = null;
                }
                else if (_ServerStatusSelectedStore != null)
                {
                    all = false;
                    store = true;
                    storeGroup = false;
                    storeID = _ServerStatusSelectedStore._ID.ToString();
                    storegroupID = null;
                }
                else if (_ServerStatusSelectedStoreGroup != null)
                {
                    all = false;
                    store = false;
                    storeGroup = true;
                    storeID = null;
                    storegroupID = _ServerStatusSelectedStoreGroup._ID.ToString();
                }

                MyServices.MyServices myServices = new MyServices.MyServices();
                StoreServerStatusChartsResponse response = myServices.GetStoreServerStatusChartDetails(_Company._ID.ToString(), _SelectedCountry._ID.ToString(), storeID, storegroupID, all, store, storeGroup, _ServerStatusOnline, _ServerStatusOffline, Chart, _Environment);
                return response;
            }
            catch
            {
                return null;
            }
        }
        

        public ObservableCollection<StatusData> _ServerStatusDataList
        {
            get { return _p_ServerStatusDataList; }
            set
            {
                _p_ServerStatusDataList = value;
                this.SendPropertyChanged("_ServerStatusDataList");
            }
        }

        
        public ObservableCollection<StatusData> _ServerStatusSyncDataList
        {
            get { return _p_ServerStatusSyncDataList; }
            set
            {
                _p_ServerStatusSyncDataList = value;
                this.SendPropertyChanged("_ServerStatusSyncDataList");
            }
        }

        public ObservableCollection<StatusData>  _ServerStatusAppUpdatedDataList
        {
            get { return _p_ServerStatusAppUpdatedDataList; }
            set
            {
                _p_ServerStatusAppUpdatedDataList = value;
                this.SendPropertyChanged("_ServerStatusAppUpdatedDataList");
            }
        }

        /// <summary>
        /// Sends a chart response to the builder for "Sync" or "AppUpdated". A null result or any
        /// other chart name changes nothing.
        /// </summary>
        public void LoadServerStatusChartsDetails(StoreServerStatusChartsResponse result, string Chart)
        {
            if (result != null)
            {
                switch (Chart)
                {
                    case "Sync":
                        LoadServerSyncChart(result);
                        break;
                        
                    case "AppUpdated":
                        LoadServerAppUpdatedChart(result);
                        break;
                        
                }
            }
        }

        /// <summary>
        /// Rebuilds the two-slice sync chart only when no list exists yet or either stored count
        /// differs from the response, so an unchanged refresh does not replace the bound
        /// collection. The slices are found by label text, which works because "Pending Sync …"
        /// does not contain "Synced".
        /// </summary>
        public void LoadServerSyncChart(StoreServerStatusChartsResponse result)
        {
            if (_ServerStatusSyncDataList == null || _ServerStatusSyncDataList.FirstOrDefault(i => i.Status.Contains("Synced")).Number != result._Synced ||
                _ServerStatusSyncDataList.FirstOrDefault(i => i.Status.Contains("Pending Sync")).Number != result._NoSynced)
            {
                // The percentage base is the service's _SyncCount rather than the sum of both
                // counts. Each share is truncated toward zero: 1 synced out of 3 gives 33.33,
                // shown as "Synced 33%", so the two labels can add up to less than 100.
                int total = result._SyncCount;

                string NotSyncedStatusString = "";
                // Only a positive count reaches the division; a zero count gets a fixed 0% label
                // without dividing.
                if (result._NoSynced > 0)
                {
                    int noSyncedPerc = (int)((100f * result._NoSynced) / total);
                    NotSyncedStatusString = "Pending Sync " + noSyncedPerc + "%";
                }
                else
                {
                    NotSyncedStatusString = "Pending Sync 0%";
                }

                string syncedStatusString = "";
                if (result._Synced > 0)
                {
                    int syncedPerc = (int)((100f * result._Synced) / total);
                    syncedStatusString = "Synced " + syncedPerc + "%";
                }
                else
                {
                    syncedStatusString = "Synced 0%";
                }

                _ServerStatusSyncDataList = new ObservableCollection<StatusData>();
                _ServerStatusSyncDataList.Add(new StatusData()
                {
                    Status = syncedStatusString,
                    Number = result._Synced
                });
                _ServerStatusSyncDataList.Add(new StatusData()
                {
                    Status = NotSyncedStatusString,
                    Number = result._NoSynced
                });
                SendPropertyChanged("_ServerStatusSyncDataList");
            }
        }

        /// <summary>
        /// Mirrors LoadServerSyncChart for app updates. The slices are matched by "Updated" and
        /// "Pending Update", which stay distinct because "Pending Update …" does not contain
        /// "Updated".
        /// </summary>
        public void LoadServerAppUpdatedChart(StoreServerStatusChartsResponse result)
        {
            if (_ServerStatusAppUpdatedDataList == null || _ServerStatusAppUpdatedDataList.FirstOrDefault(i => i.Status.Contains("Updated")).Number != result._AppUpdated ||
                _ServerStatusAppUpdatedDataList.FirstOrDefault(i => i.Status.Contains("Pending Update")).Number != result._AppNotUpdated)
            {

                // Percentages are based on the service's _AppUpdatedCount. For example, 4 updated
                // out of 5 gives "Updated 80%" and 1 pending gives "Pending Update 20%".
                int total = result._AppUpdatedCount;

                string NotUpdatedStatusString = "";
                if (result._AppNotUpdated > 0)
                {
                    int notUpdatedPerc = (int)((100f * result._AppNotUpdated) / total);
                    NotUpdatedStatusString = "Pending Update " + notUpdatedPerc + "%";
                }
                else
                {
                    NotUpdatedStatusString = "Pending Update 0%";
                }

                string updatedStatusString = "";
                if (result._AppUpdated > 0)
                {
                    int UpdatedPerc = (int)((100f * result._AppUpdated) / total);
                    updatedStatusString = "Updated " + UpdatedPerc + "%";
                }
                else
                {
                    updatedStatusString = "Updated 0%";
                }

                // As with the sync chart, the updated entry comes first and the pending entry
                // second, and change is raised both by the setter and explicitly at the end.
                _ServerStatusAppUpdatedDataList = new ObservableCollection<StatusData>();
                _ServerStatusAppUpdatedDataList.Add(new StatusData()
                {
                    Status = updatedStatusString,
                    Number = result._AppUpdated
                });
                _ServerStatusAppUpdatedDataList.Add(new StatusData()
                {
                    Status = NotUpdatedStatusString,
                    Number = result._AppNotUpdated
                });
                SendPropertyChanged("_ServerStatusAppUpdatedDataList");
            }
        }

        /// <summary>
        /// Builds the online/offline summary chart from a GetStoreServerStatusResponse result. The
        /// list is replaced only when it is missing or either count has changed.
        /// </summary>
        public void LoadServerStatusChart(StoreServerStatusResponse result)
        {
            if (_ServerStatusDataList == null || _ServerStatusDataList.FirstOrDefault(i => i.Status.Contains("Online")).Number != result._Online ||
                _ServerStatusDataList.FirstOrDefault(i => i.Status.Contains("Offline")).Number != result._Offline)
            {

                // Here the base is the sum of the two counts. Each division runs only when its own
                // count is positive, so total is at least 1 there. For example, 7 online and 3
                // offline give "Online 70%" and "Offline 30%".
                int total = result._Online + result._Offline;

                string offlineStatusString = "";
                if (result._Offline > 0)
                {
                    int offlinePerc = (int)((100f * result._Offline) / total);
                    offlineStatusString = "Offline " + offlinePerc + "%";
                }
                else
                {
                    offlineStatusString = "Offline 0%";
                }

                string onlineStatusString = "";
                if (result._Online > 0)
                {
                    int onlinePerc = (int)((100f * result._Online) / total);
                    onlineStatusString = "Online " + onlinePerc + "%";
                }
                else
                {
                    onlineStatusString = "Online 0%";
                }

                // The online entry is added first and the offline entry second.
                _ServerStatusDataList = new ObservableCollection<StatusData>();
                _ServerStatusDataList.Add(new StatusData()
                {
                    Status = onlineStatusString,
                    Number = result._Online
                });
                _ServerStatusDataList.Add(new StatusData()
                {
                    Status = offlineStatusString,
                    Number = result._Offline
                });
                SendPropertyChanged("_ServerStatusDataList");
            }
        }

        public bool _ServerChartGridAll
        {
            get { return _p_ServerChartGridAll; }
            set
            {
                _p_ServerChartGridAll = value;
                this.SendPropertyChanged("_ServerChartGridAll");
            }
        }

        public bool _LoadingServerStatusChart
        {
            get { return _p_LoadingServerStatusChart; }
            set
            {
                _p_LoadingServerStatusChart = value;
                this.SendPropertyChanged("_LoadingServerStatusChart");
            }
        }

        public bool _LoadingServerSyncChart
        {
            get { return _p_LoadingServerSyncChart; }
            set
            {
                _p_LoadingServerSyncChart = value;
                this.SendPropertyChanged("_LoadingServerSyncChart");
            }
        }

        public bool _LoadingServerAppUpdatedChart
        {
            get { return _p_LoadingServerAppUpdatedChart; }
            set
            {
                _p_LoadingServerAppUpdatedChart = value;
                this.SendPropertyChanged("_LoadingServerAppUpdatedChart");
            }
        }

        /// <summary>
        /// Also raises _StoreServerActivePageText, so the page label is read again whenever paging
        /// is switched.
        /// </summary>
        public bool _StoreServerStatusHasPaging
        {
            get { return _p_StoreServerStatusHasPaging; }
            set
            {
                _p_StoreServerStatusHasPaging = value;
                this.SendPropertyChanged("_StoreServerStatusHasPaging");
                this.SendPropertyChanged("_StoreServerActivePageText");
            }
        }

        /// <summary>
        /// Raising _StoreServerActivePageText here makes the "/N" label follow the new page count.
        /// </summary>
        public int _StoreServerStatusNumOfPages
        {
            get { return _p_StoreServerStatusNumOfPages; }
            set
            {
                _p_StoreServerStatusNumOfPages = value;
                this.SendPropertyChanged("_StoreServerStatusNumOfPages");
                this.SendPropertyChanged("_StoreServerActivePageText");
            }
        }

        public int _StoreServerStatusActivePage
        {
            get { return _p_StoreServerStatusActivePage; }
            set
            {
                _p_StoreServerStatusActivePage = value;
                this.SendPropertyChanged("_StoreServerStatusActivePage");
                this.SendPropertyChanged("_StoreServerActivePageText");
            }
        }

        public int _StoreServerFetchCount
        {
            get { return _p_StoreServerFetchCount; }
            set
            {
                _p_StoreServerFetchCount = value;
                this.SendPropertyChanged("_StoreServerFetchCount");
            }
        }

        /// <summary>
        /// The getter rebuilds the text on every read from _HasPaging and the page count: 5 pages
        /// with paging on give "/5", and paging off gives "". A value stored through the setter is
        /// therefore overwritten on the next read.
        /// </summary>
        public string _StoreServerActivePageText
        {
            get
            {
                if (_HasPaging)
                {
                    _p_StoreServerActivePageText = "/" + _StoreServerStatusNumOfPages;
                }
                else
                {
                    _p_StoreServerActivePageText = "";
                }
                return this._p_StoreServerActivePageText;
            }
            set
            {
                this._p_StoreServerActivePageText = value;
                this.SendPropertyChanged("_StoreServerActivePageText");
            }
        }

        public bool _StoreServerStatusAutoRefresh
        {
            get { return _p_StoreServerStatusAutoRefresh; }
            set
            {
                _p_StoreServerStatusAutoRefresh = value;
                this.SendPropertyChanged("_StoreServerStatusAutoRefresh");
            }
        }

        public bool _StoreServerStatusPageActive
        {
            get { return _p_StoreServerStatusPageActive; }
            set
            {
                _p_StoreServerStatusPageActive = value;
                this.SendPropertyChanged("_StoreServerStatusPageActive");
            }
        }

        /// <summary>
        /// Created on first read with Store ascending as the default sort, so getState and
        /// FetchStoreServerStatus always have a column and a direction.
        /// </summary>
        public SortColumnItem _StoreServerSortColumnSelectedItem
        {
            get
            {
                if (_p_StoreServerSortColumnSelectedItem == null)
                {
                    _p_StoreServerSortColumnSelectedItem = new SortColumnItem();
                    _p_StoreServerSortColumnSelectedItem._ascending = true;
                    _p_StoreServerSortColumnSelectedItem._column = StoreServerSortColumn.Store.ToString();
                }
                return this._p_StoreServerSortColumnSelectedItem;
            }
            set
            {
                this._p_StoreServerSortColumnSelectedItem = value;
                this.SendPropertyChanged("_StoreServerSortColumnSelectedItem");
            }
        }
        /// <summary>
        /// Each sort-state getter ignores any stored value and recomputes it from the selected sort
        /// item. After changing _StoreServerSortColumnSelectedItem, a view only updates if change
        /// is raised for these state properties.
        /// </summary>
        public StoreServerSortState _ServerStatusSortState
        {
            get 
            {
                _p_ServerStatusSortState = getState(StoreServerSortColumn.Status);
                return this._p_ServerStatusSortState;
            }
            set
            {
                this._p_ServerStatusSortState = value;
                this.SendPropertyChanged("_ServerStatusSortState");
            }

        }
        /// <summary>
        /// With the default sort, this reports Ascending while every other column reports Nothing.
        /// </summary>
        public StoreServerSortState _ServerStoreSortState
        {
            get 
            {
                _p_ServerStoreSortState = getState(StoreServerSortColumn.Store);
                return this._p_ServerStoreSortState;
            }
            set
            {
                this._p_ServerStoreSortState = value;
                this.SendPropertyChanged("_ServerStoreSortState");
            }

        }
        public StoreServerSortState _ServerSyncedSortState
        {
            get 
            {
                _p_ServerSyncedSortState = getState(StoreServerSortColumn.Sync);
                return this._p_ServerSyncedSortState;
            }
            set
            {
                this._p_ServerSyncedSortState = value;
                this.SendPropertyChanged("_ServerSyncedSortState");
            }

        }
        public StoreServerSortState _ServerAppUpdatedSortState
        {
            get 
            {
                _p_ServerAppUpdatedSortState = getState(StoreServerSortColumn.AppUpdated);
                return this._p_ServerAppUpdatedSortState;
            }
            set
            {
                this._p_ServerAppUpdatedSortState = value;
                this.SendPropertyChanged("_ServerAppUpdatedSortState");
            }

        }
        public StoreServerSortState _ServerLastOnlineSortState
        {
            get 
            {
                _p_ServerLastOnlineSortState = getState(StoreServerSortColumn.LastOnline);
                return this._p_ServerLastOnlineSortState;
            }
            set
            {
                this._p_ServerLastOnlineSortState = value;
                this.SendPropertyChanged("_ServerLastOnlineSortState");
            }

        }
        public StoreServerSortState _ServerCpuSortState
        {
            get 
            {
                _p_ServerCpuSortState = getState(StoreServerSortColumn.CpuColumn);
                return this._p_ServerCpuSortState;
            }
            set
            {
                this._p_ServerCpuSortState = value;
                this.SendPropertyChanged("_ServerCpuSortState");
            }

        }
        public StoreServerSortState _ServerRamSortState
        {
            get 
            {
                _p_ServerRamSortState = getState(StoreServerSortColumn.RamColumn);
                return this._p_ServerRamSortState;
            }
            set
            {
                this._p_ServerRamSortState = value;
                this.SendPropertyChanged("_ServerRamSortState");
            }

        }
        public StoreServerSortState _ServerSpaceSortState
        {
            get 
            {
                _p_ServerSpaceSortState = getState(StoreServerSortColumn.SpaceColumn);
                return this._p_ServerSpaceSortState;
            }
            set
            {
                this._p_ServerSpaceSortState = value;
                this.SendPropertyChanged("_ServerSpaceSortState");
            }

        }

        /// <summary>
        /// Compares column names as strings. The selected column reports Ascending or Descending
        /// according to _ascending, and every other column reports Nothing. For example, selecting
        /// Sync descending makes _ServerSyncedSortState Descending and all the others Nothing.
        /// </summary>
        public StoreServerSortState getState(StoreServerSortColumn column)
        {
            if (_StoreServerSortColumnSelectedItem._column == column.ToString())
            {
                if (_StoreServerSortColumnSelectedItem._ascending)
                    return StoreServerSortState.Ascending;
                else
                    return StoreServerSortState.Descending;
            }
            else
                return StoreServerSortState.Nothing;
        }

        public ObservableCollection<StoreServerVersion_Ex> _StoreServerVersions
        {
            get { return _p_StoreServerVersions; }
            set
            {
                _p_StoreServerVersions = value;
                this.SendPropertyChanged("_StoreServerVersions");
            }
        }

        /// <summary>
        /// The upload helper receives this workspace in UpdateStoreServerVersion. The percentage
        /// text and the numeric value are both reset there before each upload.
        /// </summary>
        public string _JarUploadProgPerc
        {
            get { return _p_JarUploadProgPerc; }
            set
            {
                _p_JarUploadProgPerc = value;
                this.SendPropertyChanged("_JarUploadProgPerc");
            }
        }

        public int _JarUploadProg
        {
            get { return _p_JarUploadProg; }
            set
            {
                _p_JarUploadProg = value;
                this.SendPropertyChanged("_JarUploadProg");
            }
        }

        /// <summary>
        /// Uploads a jar to the download container and, only when the upload succeeds, inserts a
        /// StoreServerVersion_Ex row for it. The method returns the new row, or null when the
        /// container is unavailable, the upload fails or anything throws. The container name and
        /// connection string come from app settings.
        /// </summary>
        public StoreServerVersion_Ex UpdateStoreServerVersion(string jarPath, string jarName, int versionCode, string versionNumber, string versionComment)
        {
            try
            {
                _JarUploadProgPerc = "0%";
                _JarUploadProg = 0;
                string ContainerName = ConfigurationManager.AppSettings["ContainerNameStoreServerDownload"];

                bool exists = false;
                AzureStorageHelper azureHelper = new AzureStorageHelper();
                CloudStorageAccount storageAccountPmUpload = CloudStorageAccount.Parse(ConfigurationManager.AppSettings["StorageConnectionStringPmDownload"]);
                // Create the blob client.
                CloudBlobClient blobClient = storageAccountPmUpload.CreateCloudBlobClient();

                // Retrieve reference to a previously created container.
                CloudBlobContainer container = blobClient.GetContainerReference(ContainerName);
                // exists becomes true only when the container was already there or this call
                // created it. When CreateIfNotExists returns false, the method returns null
                // without uploading.
                if (!container.Exists())
                {
                    if (container.CreateIfNotExists())
                    {
                        exists = true;
                    }
                }
                else
                {
                    exists = true;
                }

                if (exists)
                {
                    // The blob name within the container is environment/code/PmStoreServer.jar.
                    // The stored path adds the container name in front: for environment "Test" and
                    // code 12, the blob is "Test/12/PmStoreServer.jar" and _Path is that text
                    // prefixed by the container name and "/". Uploading again with the same
                    // environment and code targets the same blob name.
                    string store_jarUri = ContainerName + "/" + _AdminEnvironment + "/" + versionCode +"/PmStoreServer.jar";                    
                    string jarFromPath = _AdminEnvironment + "/" + versionCode + "/PmStoreServer.jar";                    
                    if (azureHelper.UploadBlobWithoutSaS(container, jarFromPath, jarPath, null, "Jar", null, this))
                    {
                        StoreServerVersion_Ex version = new StoreServerVersion_Ex();
                        version._ID = Guid.NewGuid();
                        version._Code = versionCode;
                        version._Version = versionNumber;
                        version._Path = store_jarUri;
                        version._Timestamp = DateTime.UtcNow;                        
                        version._Comment = versionComment;
                        // SqlFactory must be set before Insert so the row is written through the
                        // workspace's factory. The timestamp is UTC and the id is a fresh Guid for
                        // every call.
                        version.SqlFactory = _SqlFactory;                        
                        version.Insert();
                        return version;
                    }
                    return null;
                }
                else
                    return null;
            }
            catch (Exception)
            {   
                return null;
            }
        }

        public bool _LoadingJar
        {
            get { return _p_LoadingJar; }
            set
            {
                _p_LoadingJar = value;
                this.SendPropertyChanged("_LoadingJar");
            }
        }

        /// <summary>
        /// This setter and the version-number setter raise no change notification, so bindings do
        /// not see new values on their own.
        /// </summary>
        public string _NewStoreServerVersionCode
        {
            get { return _p_NewStoreServerVersionCode; }
            set
            {
                _p_NewStoreServerVersionCode = value;
            }
        }

        public string _NewStoreServerVersionNumber
        {
            get { return _p_NewStoreServerVersionNumber; }
            set
            {
                _p_NewStoreServerVersionNumber = value;
            }
        }

        /// <summary>
        /// Checks a picked jar and returns a status word. "ok" means the jar is newer and matches
        /// the admin environment. "environment" means the version code is newer but the environment
        /// differs. "code" means the version is not newer, and both pending fields are cleared.
        /// "error" covers an unreadable manifest, a non-numeric or out-of-range code, an unknown
        /// admin environment and any other exception.
        /// </summary>
        public string LoadStoreServerJarNewVersion(String jarFilePath)
        {
            try
            {
                PmStoreServerManifest manifest = GetJarInfo(jarFilePath);

                _NewStoreServerVersionCode = manifest.appVersionCode;
                _NewStoreServerVersionNumber = manifest.appVersionName;
                int oldstoreServerVersionCode = -2;
                // Also refreshes _StoreServerVersions from storage, newest code first, so its
                // first entry holds the highest stored code.
                _StoreServerVersions = new ObservableCollection<StoreServerVersion_Ex>(StoreServerVersion_Ex.FindAll(_SqlFactory).OrderByDescending(i => i._Code));
                if (_StoreServerVersions.Count > 0)
                {
                    oldstoreServerVersionCode = (int)_StoreServerVersions.First()._Code;

                }
                else
                {
                    // With no stored versions the baseline is -1, so any non-negative manifest
                    // code counts as newer.
                    oldstoreServerVersionCode = -1;
                }

                if (oldstoreServerVersionCode > -2)
                {
                    // Convert.ToInt16 caps codes at 32767; larger or non-numeric codes throw and
                    // end in "error". For example, a stored maximum of 12 with a manifest code of
                    // 13 passes this check, while 12 falls through to "code".
                    if (oldstoreServerVersionCode < Convert.ToInt16(_NewStoreServerVersionCode))
                {
                        // The environment names must match exactly, including case; an admin
                        // environment other than these three returns "error".
                        switch (_AdminEnvironment)
                        {
                            case "Development":
                                if (manifest.Environment == "Development")
                                    return "ok";
                                else
                                    return "environment";
                            case "Test":
                                if (manifest.Environment == "Test")
                                    return "ok";
                                else
                                    return "environment";
                            case "Production":
                                if (manifest.Environment == "Production")
                                    return "ok";
                                else
                                    return "environment";
                            default:
                                return "error";
                        }
                    }
                
                    _NewStoreServerVersionCode = "";
                    _NewStoreServerVersionNumber = "";
                    return "code";
                }
                else
                    return "error";
                
            }
            catch
            {
                return "error";
            }
        }

        /// <summary>
        /// Unzips the jar into _WorkFolder + "StoreServerJar" by plain concatenation, so
        /// _WorkFolder must end with a path separator. The method reads resources/manifest.json and
        /// deletes the folder again. It returns null when extraction, reading or any of the three
        /// keys fails.
        /// </summary>
        private PmStoreServerManifest GetJarInfo(String jarFilePath)
        {
            PmStoreServerManifest manifest = null;

            string FolderPath = _WorkFolder + "StoreServerJar";

            try
            {
                FastZip fz = new FastZip();
                fz.ExtractZip(jarFilePath, FolderPath, "");

                // The reader is disposed before Directory.Delete runs, so the manifest file is
                // closed when the folder is removed.
                using (StreamReader r = new StreamReader(Path.Combine(FolderPath, "resources", "manifest.json")))
                {
                    string json = r.ReadToEnd();
                    // The manifest is scanned line by line rather than parsed as JSON. All spaces
                    // are removed, lines starting with "//" are dropped, and each key must start
                    // its own line. Removing spaces also joins words inside values, so "1.2 beta"
                    // becomes "1.2beta".
                    string fixedstring = json.Replace(" ", "");
                    var fixedstrings = Regex.Split(fixedstring, "\r\n|\r|\n");

                    var splitedstrings = fixedstrings
                                        .Where(line => !line.ToString().StartsWith("//"));
                    var query = splitedstrings
                                        .Where(line => line.ToString().StartsWith("\"appVersionCode\""));

                    var query2 = splitedstrings
                                        .Where(line => line.ToString().StartsWith("\"appVersionName\""));

                    var query3 = splitedstrings
                                        .Where(line => line.ToString().StartsWith("\"Environment\""));


                    // Each value is the text after the first colon with quotes and commas
                    // stripped: "appVersionCode": 13, becomes "13". Anything after a second colon
                    // in the line is lost. A missing key makes First() throw, so the manifest
                    // stays null.
                    var storeServerVersionCode = query.First()
                                                                  .Split(':')[1]
                                                                  .Replace("\"", "")
                                                                  .Replace(",", "");
                    var storeServerVersionName = query2.First()
                                                                  .Split(':')[1]
                                                                  .Replace("\"", "")
                                                                  .Replace(",", "");
                    var storeServerEnvironment = query3.First()
                                                                  .Split(':')[1]
                                                                  .Replace("\"", "")
                                                                  .Replace(",", "");

                    manifest = new PmStoreServerManifest();
                    manifest.appVersionCode = storeServerVersionCode;
                    manifest.appVersionName = storeServerVersionName;
                    manifest.Environment = storeServerEnvironment;
                    
                }
                
                // Because manifest is assigned before this delete, a failing delete still lets the
                // parsed manifest be returned through the catch.
                Directory.Delete(FolderPath, true);

            }
            catch(Exception)
            {
                // Cleanup after a failure is best effort; errors while deleting are swallowed so
                // the caller still receives null.
                try
                {
                    if (Directory.Exists(FolderPath))
                        Directory.Delete(FolderPath, true);
                }
                catch (Exception)
                {
                }
            }
            return manifest;
        }

        public bool _StatusStoreFiltersOpened
        {
            get
            {
                return _p_StatusStoreFiltersOpened;
            }
            set
            {
                _p_StatusStoreFiltersOpened = value;
                this.SendPropertyChanged("_StatusStoreFiltersOpened");
            }
        }

        /// <summary>
        /// The setter also raises _StatusStores, because that list is recomputed from this text on
        /// every read.
        /// </summary>
        public string _StatusStoreSearchText
        {
            get
            {
                return _p_StatusStoreSearchText;
            }
            set
            {
                _p_StatusStoreSearchText = value;
                this.SendPropertyChanged("_StatusStoreSearchText");
                this.SendPropertyChanged("_StatusStores");
            }
        }

        /// <summary>
        /// Returns a new collection on every read. An empty or whitespace search gives all of
        /// _Branches; otherwise a branch matches when its name or its non-null code contains the
        /// trimmed text, ignoring case, so " cab " matches a branch named "Cabin". A null _Branches
        /// gives an empty list.
        /// </summary>
        public ObservableCollection<Branch_Ex> _StatusStores
        {
            get
            {
                if (_Branches != null)
                {
                    if ((_StatusStoreSearchText ?? "").Trim() == "")
                        return new ObservableCollection<Branch_Ex>(_Branches);
                    else
                        return new ObservableCollection<Branch_Ex>((_Branches.ToList<Branch_Ex>() ?? new List<Branch_Ex>()).FindAll(c =>
                    (c._Name.ToUpper().Contains((_StatusStoreSearchText ?? "").Trim().ToUpper()) ||
                    (c._Code != null && c._Code.ToUpper().Contains((_StatusStoreSearchText ?? "").Trim().ToUpper()))
                    )));
                }
                else
                {
                    return new ObservableCollection<Branch_Ex>();
                }
            }
        }

        /// <summary>
        /// Reading a non-null store clears _StatusSelectedStoreGroup as a side effect, so store and
        /// group selection stay exclusive. That exclusivity is enforced when the store is read, not
        /// when it is set.
        /// </summary>
        public Branch_Ex _StatusSelectedStore
        {
            get
            {
                if (this._p_StatusSelectedStore != null)
                {
                    this._StatusSelectedStoreGroup = null;
                }
                return this._p_StatusSelectedStore;
            }
            set
            {
                this._p_StatusSelectedStore = value;
                this.SendPropertyChanged("_StatusSelectedStore");
            }
        }

        /// <summary>
        /// Also raises _StatusStoreGroups so the filtered group list is read again with the new
        /// text.
        /// </summary>
        public string _StatusStoreGroupSearchText
        {
            get
            {
                return _p_StatusStoreGroupSearchText;
            }
            set
            {
                _p_StatusStoreGroupSearchText = value;
                this.SendPropertyChanged("_StatusStoreGroupSearchText");
                this.SendPropertyChanged("_StatusStoreGroups");
            }
        }

        
    }
}
