/*
 * Checks Workspace's search filters and its store plan import. Each search test fills the list a
 * filter reads, sets the search text and reads the filtered list back. The import test reads
 * sheets written by TestFiles.Sheet and then checks that the files are free again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BririLor;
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

            // With both searches empty, every employee is listed, including the one without a
            // code.
            Assert.Equal(3, space._SearchedEmployeeList.Count);

            // Name and code must both match, ignoring case. The name fits both rows with that
            // first name, but the code fits only A-100, so the row with a null code drops out
            // instead of failing.
            space._ManagementEmployeeNameSearch = "anna";
            space._ManagementEmployeeCodeSearch = "a-";
            Assert.Equal(new[] { "A-100" }, space._SearchedEmployeeList.Select(e => e._Code));
        }

        [Fact]
        public void Store_plan_sheet_is_read_into_numbered_rows_without_blank_ones_and_one_with_other_headers_is_refused()
        {
            // A header row and two device rows, with a blank row between them.
            string path = TestFiles.Sheet(new[] { "Spot", "No", "IsPaired", "Device" },
                new[] { "Entrance", "1", "false", "TAB-01" },
                new string[] { null, null, null, null },
                new[] { "Entrance", "2", "true", "TAB-02" });
            Workspace space = new Workspace();
            Assert.True(space.ReadStorePlanImportExcel(path));

            List<ImportSpRow> rows = space._ImportStorePlanDataList.ToList();
            // The blank row is skipped and the kept rows are numbered 1 and 2. The data set's
            // table still holds all three rows, so blank rows are dropped only when the list is
            // built.
            Assert.Equal(new[] { 1, 2 }, rows.Select(r => r._Index));
            Assert.Equal(new[] { "TAB-01", "TAB-02" }, rows.Select(r => r._Device));
            Assert.Equal("true", rows[1]._IsPaired);
            Assert.Equal(3, space._ImportStorePlanDataSet.Tables[0].Rows.Count);
            // Opening with FileShare.None throws an IOException while any other handle to the file
            // is open, so this shows the import closed the sheet.
            using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }

            // Only the second header differs, Number instead of No, and that alone must refuse the
            // sheet.
            string refusedPath = TestFiles.Sheet(new[] { "Spot", "Number", "IsPaired", "Device" }, new[] { "Entrance", "1", "false", "TAB-01" });
            Assert.False(space.ReadStorePlanImportExcel(refusedPath));
            Assert.Equal("Invalid columns. Please check column headers of your file.", space._ImportSpErrorMessage);
            // The list still held two rows from the first import, so a refused sheet must also
            // clear it.
            Assert.Empty(space._ImportStorePlanDataList);
            using (File.Open(refusedPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
        }

        [Fact]
        public void Job_log_search_by_finish_date_alone_filters_the_list()
        {
            Workspace space = new Workspace();
            space._BoLogs = new ObservableCollection<BundleOperationsLog_Ex>(new[] { 2023, 2024 }.Select(y => new BundleOperationsLog_Ex
                { _Type = "Replace Spot", _Timestamp = new DateTime(2022, 1, 1), _FinishTime = new DateTime(y, 6, 20, 10, 0, 0), _MyUSer = new PmUser_Ex { _UserName = "anna" } }));

            // Both logs share the 2022 start timestamp, so only their finish years differ, and the
            // spaces around the year must be ignored.
            space._SearchBoFinishDate = " 2024 ";
            Assert.Equal(new DateTime(2024, 6, 20, 10, 0, 0), space._SearchedBoLogs.Single()._FinishTime);
        }

        [Fact]
        public void Status_device_search_by_code_alone_filters_by_code_and_by_name_alone_keeps_devices_without_code()
        {
            Workspace space = new Workspace();
            space._ActiveDevices = new ObservableCollection<Device_Ex>
            {
                new Device_Ex { _Name = "Tab A", _Code = "D1" },
                new Device_Ex { _Name = "Tab B", _Code = "D2" },
                new Device_Ex { _Name = "Tab C", _Code = null },
            };

            // A code alone filters by code, ignoring case, so d2 finds D2.
            space._StatusDeviceCodeSearch = "d2";
            Assert.Equal(new[] { "Tab B" }, space._StatusDevices.Select(d => d._Name));
            space._StatusDeviceCodeSearch = "";
            // A name alone must still keep a device whose code is null.
            space._StatusDeviceNameSearch = "tab c";
            Assert.Equal(new[] { "Tab C" }, space._StatusDevices.Select(d => d._Name));
        }
    }
}
