using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BririLor;
using BririLor.MyServices;
using BriveTec.Helpers;
using Xunit;

namespace Enterprise.Tests.BririLor
{
    public class WorkspaceTests
    {
        [Fact]
        public void Employee_search_needs_both_name_and_code_to_match_ignoring_case()
        {
            Workspace space = new Workspace();
            space._AllEmployees = new List<Employee_Ex>
            {
                new Employee_Ex { _FName = "Anna", _LName = "Berg", _Code = "A-100" },
                new Employee_Ex { _FName = "Arne", _LName = "Dahl", _Code = "B-200" },
                new Employee_Ex { _FName = "Anna", _LName = "Lind", _Code = null },
            };

            Assert.Equal(3, space._SearchedEmployeeList.Count);

            space._ManagementEmployeeNameSearch = "anna";
            space._ManagementEmployeeCodeSearch = "a-";
            Assert.Equal(new[] { "A-100" }, space._SearchedEmployeeList.Select(e => e._Code));
        }

        [Fact]
        public void Sync_chart_lists_synced_then_pending_and_is_rebuilt_only_when_counts_change()
        {
            Workspace space = new Workspace();
            StoreStatusChartsResponse result = new StoreStatusChartsResponse { _Synced = 13, _NoSynced = 7, _SyncCount = 20 };

            space.LoadStatusChartsDetails(result, "Sync");
            ObservableCollection<StatusData> first = space._StatusSyncDataList;
            Assert.Equal(new[] { "Synced 65%", "Pending Sync 35%" }, first.Select(i => i.Status));
            Assert.Equal(new[] { 13, 7 }, first.Select(i => i.Number));

            space.LoadStatusChartsDetails(new StoreStatusChartsResponse { _Synced = 13, _NoSynced = 7, _SyncCount = 20 }, "Sync");
            Assert.Same(first, space._StatusSyncDataList);

            space.LoadStatusChartsDetails(new StoreStatusChartsResponse { _Synced = 1, _NoSynced = 2, _SyncCount = 3 }, "Sync");
            Assert.Equal(new[] { "Synced 33%", "Pending Sync 66%" }, space._StatusSyncDataList.Select(i => i.Status));
        }

        [Fact]
        public void Device_state_log_request_goes_to_json_and_back_with_the_whole_day_range()
        {
            Workspace space = new Workspace();
            space._Company = new Company_Ex { _ID = Guid.NewGuid() };
            space._DslFromDate = new DateTime(2024, 3, 5, 14, 30, 0);
            space._DslToDate = new DateTime(2024, 3, 6);
            Branch_Ex store = new Branch_Ex { _ID = Guid.NewGuid() };
            space._DslSelectedStore = store;

            Workspace.GetDeviceSteLogsRequest request = space.getDeviceSteLogsRequest();
            string json = JsonHelper.Serialize(request);
            Workspace.GetDeviceSteLogsRequest back = (Workspace.GetDeviceSteLogsRequest)JsonHelper.Deserialize(json, typeof(Workspace.GetDeviceSteLogsRequest));

            Assert.Equal(space._Company._ID.ToString(), back.CompanyID);
            Assert.Equal(new DateTime(2024, 3, 5, 0, 0, 0), DateTime.Parse(back.fromDate, System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(new DateTime(2024, 3, 6, 23, 59, 59), DateTime.Parse(back.toDate, System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(255, back.reason);
            Assert.True(back.oneStoreSelected);
            Assert.False(back.allStoresSelected);
            Assert.Equal(store._ID.ToString(), back.storeId);
            Assert.True(back.allDevicesSelected);
        }

        [Fact]
        public void Store_plan_sheet_is_read_into_numbered_rows_without_blank_ones()
        {
            string path = TestFiles.Sheet(new[] { "Spot", "No", "IsPaired", "Device" },
                new[] { "Entrance", "1", "false", "TAB-01" },
                new string[] { null, null, null, null },
                new[] { "Entrance", "2", "true", "TAB-02" });
            Workspace space = new Workspace();
            Assert.True(space.ReadStorePlanImportExcel(path));

            List<ImportSpRow> rows = space._ImportStorePlanDataList.ToList();
            Assert.Equal(new[] { 1, 2 }, rows.Select(r => r._Index));
            Assert.Equal(new[] { "TAB-01", "TAB-02" }, rows.Select(r => r._Device));
            Assert.Equal("true", rows[1]._IsPaired);
            Assert.Equal(3, space._ImportStorePlanDataSet.Tables[0].Rows.Count);
        }

        [Fact]
        public void Store_plan_sheet_with_other_headers_is_refused()
        {
            Workspace space = new Workspace();
            Assert.False(space.ReadStorePlanImportExcel(TestFiles.Sheet(new[] { "Spot", "Number", "IsPaired", "Device" }, new[] { "Entrance", "1", "false", "TAB-01" })));
            Assert.Equal("Invalid columns. Please check column headers of your file.", space._ImportSpErrorMessage);
            Assert.Empty(space._ImportStorePlanDataList);
        }
    }
}
