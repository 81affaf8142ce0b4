using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using BririLor;
using Enterprise.Tests.BririLor;
using OfficeOpenXml;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The management jobs: device details and pricing, the store plan, the bundle-operation log and
    /// video walls. What these screens send to the back-end services (store and position sync, the
    /// detail-list request, the overlay update) needs those services and is not driven.
    /// </summary>
    public class ManagementTests
    {
        static readonly Guid CompanyID = Guid.NewGuid();
        static readonly DateTime Day = new DateTime(2024, 5, 6);

        static Workspace Space(RecordsFactory f, params Branch_Ex[] stores)
        {
            return new Workspace
            {
                _SqlFactory = f,
                _Company = new Company_Ex { _ID = CompanyID },
                _User = new PmUser_Ex { _ID = Guid.NewGuid(), _UserName = "anna" },
                _Branches = new ObservableCollection<Branch_Ex>(stores)
            };
        }

        static Device_Ex Device(string name) { return new Device_Ex { _ID = Guid.NewGuid(), _Name = name, _Code = name.Replace(" ", "") }; }

        [Fact]
        public void Device_details_list_every_device_of_the_store_and_a_value_changed_meanwhile_is_not_overwritten()
        {
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North" };
            Device_Ex tabA = Device("Tab A"), tabB = Device("Tab B");
            RecordsFactory f = new RecordsFactory();
            Workspace space = Space(f, north);
            space._Devices = new ObservableCollection<Device_Ex> { tabA, tabB };

            // The service's answer, as LoadBdDetailsData formats it: once for the snapshot, once for the grid.
            DataSet answer = new DataSet();
            DataTable rows = answer.Tables.Add();
            foreach (var c in new[] { Tuple.Create("CompanyID", typeof(Guid)), Tuple.Create("BranchID", typeof(Guid)), Tuple.Create("DeviceID", typeof(Guid)),
                Tuple.Create("ChangeTimestamp", typeof(long)), Tuple.Create("Price", typeof(string)) })
                rows.Columns.Add(c.Item1, c.Item2);
            rows.Rows.Add(CompanyID, north._ID, tabA._ID, 100L, "9.90");
            var devices = new List<Device_Ex> { tabA, tabB };
            space._BdDetailsListOld = space.formatBdDetailsData(true, north, devices, null, null, answer);
            List<BranchDeviceDetail_Ex> shown = space.formatBdDetailsData(true, north, devices, null, null, answer.Copy());

            Assert.Equal(new[] { "North/Tab A/TabA:9.90", "North/Tab B/TabB:" }, shown.Select(d => d._StoreName + "/" + d._DeviceName + "/" + d._DeviceCode + ":" + d._Price));
            Assert.Equal(new object[] { north._ID, tabB._ID, CompanyID, null }, new object[] { shown[1]._BranchID, shown[1]._DeviceID, shown[1]._CompanyID, shown[1]._ChangeTimestamp });
            Assert.NotSame(space._BdDetailsListOld[0], shown[0]);
            space._GetBdDetailsWithDataOnly = true;
            Assert.Equal(new[] { north._ID }, space.formatBdDetailsData(false, null, null, tabA, new List<Branch_Ex> { north, new Branch_Ex { _ID = Guid.NewGuid() } }, answer).Select(d => d._BranchID));

            // Another user saved 9.95 since the list was read.
            f.Tables["BranchDeviceDetail"] = RecordsFactory.Table("CompanyID,BranchID,DeviceID,EmailTimestamp,EmailSent,ChangeTimestamp,ButlerPrice,Price,Detail1,Detail2,Detail3,Detail4,Detail5",
                new object[] { CompanyID, north._ID, tabA._ID, 150L, false, 150L, null, "9.95", null, null, null, null, null });
            Assert.Equal("OTHER_CHANGES", space.saveBdDetail(shown[0], "_Price", "10.50", 200));
            Assert.Empty(f.Writes);
            Assert.Equal("9.90", shown[0]._Price);
            Assert.Equal("North/Tab A:9.95", space._BdDetailToUpdateInUiWithChanges._StoreName + "/" + space._BdDetailToUpdateInUiWithChanges._DeviceName + ":" + space._BdDetailToUpdateInUiWithChanges._Price);
            Assert.Equal(150L, space._BdDetailsListOld.Single(d => d._DeviceID == tabA._ID)._ChangeTimestamp);

            // With the stored time the price is written and logged as this program's edit of the price
            // (the overlay update that follows needs the services, not run here).
            shown[0]._ChangeTimestamp = 150L;
            space.saveBdDetail(shown[0], "_Price", "10.50", 200);
            Assert.Equal(new object[] { "10.50", 200L }, new[] { "@Price", "@ChangeTimestamp" }.Select(p => f.Writes[0].Values[p]));
            Assert.StartsWith("Update BranchDeviceDetail", f.Writes[0].Query, StringComparison.OrdinalIgnoreCase);
            Assert.Equal(new object[] { "10.50", "anna", "0", "0" }, new[] { "@Price", "@UserName", "@Source", "@PriceType" }.Select(p => f.Writes[1].Values[p].ToString()));
        }

        static string Sheet(params object[][] rows)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            using (ExcelPackage p = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheet ws = p.Workbook.Worksheets.Add("Details");
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        ws.Cells[r + 1, c + 1].Value = rows[r][c];
                p.Save();
            }
            return path;
        }

        [Fact]
        public void Detail_import_reads_price_and_configured_columns_flags_unknown_names_and_bad_prices_and_refuses_other_headers()
        {
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North" };
            Device_Ex tabA = Device("Tab A");
            Workspace space = Space(new RecordsFactory(), north);
            space._Devices = new ObservableCollection<Device_Ex> { tabA };
            space._BdDetailsColumns = new List<CompanyBranchDeviceColumn_Ex> { new CompanyBranchDeviceColumn_Ex { _DetailName = "Colour", _Detail = "_Detail1" } };

            List<BranchDeviceDetail_Ex> rows = space.CheckBdDetailsImportData(Sheet(
                new object[] { "Store", "Device", "Price", "Colour" },
                new object[] { "North", "Tab A", "9.90", "red" },
                new object[] { "Nowhere", "Tab A", "cheap", "blue" },
                new object[] { "North", "Tab Z", null, null }));

            Assert.Equal(new[] { "1", "2", "3" }, rows.Select(r => r._Index));
            Assert.Equal(new object[] { north._ID, tabA._ID, "9.90", "red", CompanyID }, new object[] { rows[0]._BranchID, rows[0]._DeviceID, rows[0]._Price, rows[0]._Detail1, rows[0]._CompanyID });
            Assert.Equal(new[] { "---", "SP-", "--D" }, rows.Select(r => (r._ImportStoreNameError ? "S" : "-") + (r._ImportPriceValueError ? "P" : "-") + (r._ImportDeviceNameError ? "D" : "-")));
            Assert.Null(rows[1]._BranchID);

            foreach (object[] headers in new[] { new object[] { "Store", "Price", "Device" }, new object[] { "Store", "Device", "Price", "Size" } })
            {
                space._ImportBdDetailsHasErrorMessage = false;
                Assert.Null(space.CheckBdDetailsImportData(Sheet(headers, new object[] { "North", "Tab A", "1", "1" })));
                Assert.True(space._ImportBdDetailsHasErrorMessage);
                Assert.Equal("Invalid columns. Please check column headers of your file.", space._ImportBdDetailsErrorMessage);
            }
        }

        static object[] Position(Guid spot, int code, bool paired = false)
        {
            object[] row = new object[27];
            row[0] = Guid.NewGuid();
            row[1] = code;
            row[2] = spot;
            row[22] = paired;
            return row;
        }

        [Fact]
        public void Reloading_the_store_plan_takes_the_stored_positions_and_change_time_and_keeps_the_selected_spot()
        {
            Spot_Ex door = new Spot_Ex { _ID = Guid.NewGuid() }, desk = new Spot_Ex { _ID = Guid.NewGuid() };
            RecordsFactory f = new RecordsFactory();
            Branch_Ex store = new Branch_Ex { _ID = Guid.NewGuid(), SqlFactory = f, _SpChangeTimestamp = Day, _MySpots = new ObservableCollection<Spot_Ex> { door, desk } };
            store._MyPositions = new List<Position_Ex>();
            store._SelectedSpot = door;
            store._HasPosChanges = true;

            // Another user's change: a later store-plan time and the spot's positions renumbered.
            DateTime changed = Day.AddMinutes(5);
            f.Tables["Branch"] = RecordsFactory.Table("ID,SpChangeTimestamp", new object[] { store._ID, changed });
            f.Tables["Position"] = RecordsFactory.Table(string.Join(",", Enumerable.Range(0, 27).Select(i => "C" + i)),
                Position(door._ID.Value, 2), Position(door._ID.Value, 1), Position(door._ID.Value, 1, true), Position(desk._ID.Value, 1));

            Assert.True(store.ReloadStorePlanAndTimestamp());

            Assert.Equal(changed, store._SpChangeTimestamp);
            Assert.Same(door, store._SelectedSpot);
            Assert.Equal(new int?[] { 1, 2 }, store._Positions.Select(p => p._Code));
            Assert.Equal(new[] { 2, 1 }, new[] { door._MyPosCount, desk._MyPosCount });
            Assert.False(store._HasPosChanges);
            Assert.Equal(store._ID, f.Selects.Last().Values["@BranchID"]);
        }

        [Fact]
        public void Bundle_operation_log_lists_the_countrys_operations_newest_first_and_reads_a_summary_when_shown()
        {
            Guid country = Guid.NewGuid(), user = Guid.NewGuid(), insert = Guid.NewGuid();
            RecordsFactory f = new RecordsFactory();
            // The list's query: the operations without their summary.
            f.Tables["BundleOperationsLog"] = RecordsFactory.Table("ID,UserID,CountryID,Type,Timestamp,FinishTime,TaskState",
                new object[] { insert, user, country, "StorePlanInsert", Day.AddHours(9), Day.AddHours(10), "Finished" },
                new object[] { Guid.NewGuid(), user, country, "StorePlanRemove", Day.AddHours(11), null, "Checked" });
            f.Tables["PmUser"] = RecordsFactory.Table("ID,UserName,Password,RoleID,CompanyID,BranchID,CountryID,Email,FirstName,LastName,LastLogin,SaltedPassword,PasswordLastChanged,EmailVerified,TOTPSecret",
                new object[] { user, "anna@shop.example", "x", null, CompanyID, null, country, null, null, null, null, null, null, null, null });
            Workspace space = new Workspace { _SqlFactory = f, _SelectedCountry = new Country_Ex { _ID = country } };

            space.LoadBoLogAsync();

            Assert.True(SpinWait.SpinUntil(() => space._BoLogResolved && !space._BoLogResolving, 5000));
            Assert.Equal(country, f.Selects[0].Values["@CountryID"]);
            Assert.Equal(new[] { "StorePlanRemove", "StorePlanInsert" }, space._BoLogs.Select(l => l._Type));
            BundleOperationsLog_Ex done = space._BoLogs[1];
            Assert.Equal(new object[] { Day.AddHours(10), "Finished", null }, new object[] { done._FinishTime, done._TaskState, done._Json });
            space._SearchBoOperation = "insert";
            space._SearchBoUser = "ANNA";
            Assert.Equal(new[] { done }, space._SearchedBoLogs);

            // Shown, the operation reads its steps.
            f.Tables["BundleOperationsLog"] = RecordsFactory.Table("ID,UserID,CountryID,Type,Timestamp,Json,FinishTime,TaskState,TypeGroup",
                new object[] { insert, user, country, "StorePlanInsert", Day.AddHours(9),
                    "{\"_BoSteps\":[{\"_No\":1,\"_Name\":\"Insert\",\"_Text\":\"Insert device\",\"_BoObjects\":[{\"_Type\":\"Store\",\"_ID\":\"1\",\"_Name\":\"North\",\"_Code\":\"N1\"}]}]}",
                    Day.AddHours(10), "Finished", (byte)1 });
            _ = done._MySummary;
            Assert.True(SpinWait.SpinUntil(() => done._SummaryResolved, 5000));
            Assert.Equal("North", done._MySummary._BoSteps.Single()._BoObjects.Single()._Name);
        }

        [Fact]
        public void A_new_video_wall_takes_the_next_port_past_the_reserved_range_and_a_master_tile_and_a_taken_name_is_refused()
        {
            RecordsFactory f = new RecordsFactory();
            f.Tables["VideoWall"] = RecordsFactory.Table("ID,CompanyID,Name,ChangeTimestamp,IsWall,Port",
                new object[] { 2, CompanyID, "Windows", Day, true, "4499" },
                new object[] { 1, CompanyID, "Entrance", Day, true, "1666" });
            Workspace space = Space(f);
            space._NewVideoWallName = "Checkout";

            VideoWall_Ex wall = space.SaveVideoWall(true);

            Assert.Equal(new object[] { "Checkout", "4521", true }, new object[] { wall._Name, wall._Port, wall._IsWall });
            Assert.Equal(new[] { "Entrance", "Windows" }, space._VideoWalls.Select(w => w._Name));
            Assert.Equal(new object[] { "Checkout", "4521", CompanyID }, new[] { "@Name", "@Port", "@CompanyID" }.Select(p => f.Writes[0].Values[p]));
            RecordsFactory.Command tile = f.Writes[1];
            Assert.StartsWith("Insert into VideoWallTile", tile.Query);
            Assert.Equal(new[] { "True", "0", "0" }, new[] { "@IsMaster", "@AxisX", "@AxisY" }.Select(p => tile.Values[p].ToString()));

            f.Writes.Clear();
            space._NewVideoWallName = "Windows";
            Assert.False(space.SaveVideoWall(false)._ID.HasValue);
            Assert.Empty(f.Writes);
        }
    }
}
