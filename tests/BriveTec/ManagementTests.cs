/*
 * Drives the Workspace's management jobs: device details and their import, the store plan reload
 * and insert, the bundle-operation log, video walls, the category, spot, device and store forms,
 * sync calls, and store hours. Space builds a Workspace with a fixed company, a user and the given
 * stores, without logging in. TestDb supplies the rows and records each select and write with its
 * parameters, and LocalServices answers and records the back-end service calls. The checks read
 * those records together with the lists and flags the Workspace leaves behind, and several tests
 * wait on a resolved flag because the loads run in the background.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using BririLor;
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

        static Workspace Space(TestDb f, params Branch_Ex[] stores)
        {
            return new Workspace
            {
                _SqlFactory = f,
                _Company = new Company_Ex { _ID = CompanyID },
                _User = new PmUser_Ex { _ID = Guid.NewGuid(), _UserName = "anna" },
                _Branches = new ObservableCollection<Branch_Ex>(stores)
            };
        }

        /// <summary>
        /// The code is the name without spaces, so "Tab A" has the code "TabA".
        /// </summary>
        static Device_Ex Device(string name) { return new Device_Ex { _ID = Guid.NewGuid(), _Name = name, _Code = name.Replace(" ", "") }; }

        [Fact]
        public void Device_details_list_every_device_of_the_store_and_a_value_changed_meanwhile_is_not_overwritten()
        {
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North" };
            Device_Ex tabA = Device("Tab A"), tabB = Device("Tab B");
            TestDb f = new TestDb();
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
            // Formatted twice from separate copies of the answer, so the snapshot in
            // _BdDetailsListOld and the grid's list hold different objects, and editing the grid
            // leaves the snapshot alone.
            space._BdDetailsListOld = space.formatBdDetailsData(true, north, devices, null, null, answer);
            List<BranchDeviceDetail_Ex> shown = space.formatBdDetailsData(true, north, devices, null, null, answer.Copy());

            // Every device of the store is listed. Tab B has an empty price but still gets the
            // store, device and company ids, with a null change time.
            Assert.Equal(new[] { "North/Tab A/TabA:9.90", "North/Tab B/TabB:" }, shown.Select(d => d._StoreName + "/" + d._DeviceName + "/" + d._DeviceCode + ":" + d._Price));
            Assert.Equal(new object[] { north._ID, tabB._ID, CompanyID, null }, new object[] { shown[1]._BranchID, shown[1]._DeviceID, shown[1]._CompanyID, shown[1]._ChangeTimestamp });
            Assert.NotSame(space._BdDetailsListOld[0], shown[0]);
            // With _GetBdDetailsWithDataOnly set and a device given across two stores, only the
            // store with a data row is returned.
            space._GetBdDetailsWithDataOnly = true;
            Assert.Equal(new[] { north._ID }, space.formatBdDetailsData(false, null, null, tabA, new List<Branch_Ex> { north, new Branch_Ex { _ID = Guid.NewGuid() } }, answer).Select(d => d._BranchID));

            // Another user saved 9.95 since the list was read.
            f.Tables["BranchDeviceDetail"] = TestDb.Table("CompanyID,BranchID,DeviceID,EmailTimestamp,EmailSent,ChangeTimestamp,ButlerPrice,Price,Detail1,Detail2,Detail3,Detail4,Detail5",
                new object[] { CompanyID, north._ID, tabA._ID, 150L, false, 150L, null, "9.95", null, null, null, null, null });
            // saveBdDetail compares the row's time with the stored one. On the mismatch it returns
            // "OTHER_CHANGES", writes nothing and leaves the grid value alone. It puts the stored
            // values (price 9.95) in _BdDetailToUpdateInUiWithChanges and updates the snapshot's
            // time to 150.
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
            // The second write is the price log, with the user from Space.
            Assert.Equal(new object[] { "10.50", "anna", "0", "0" }, new[] { "@Price", "@UserName", "@Source", "@PriceType" }.Select(p => f.Writes[1].Values[p].ToString()));
        }

        [Fact]
        public void Detail_import_reads_price_and_configured_columns_flags_unknown_names_and_bad_prices_and_refuses_other_headers()
        {
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North" };
            Device_Ex tabA = Device("Tab A");
            TestDb f = new TestDb();
            // The company's detail columns, read by the import itself.
            f.Tables["CompanyBranchDeviceColumn"] = TestDb.Table("ID,CompanyID,Detail,DetailName,DetailDataType",
                new object[] { Guid.NewGuid(), CompanyID, "_Detail1", "Colour", "string" }, new object[] { Guid.NewGuid(), Guid.NewGuid(), "_Detail2", "Size", "string" });
            Workspace space = Space(f, north);
            space._Devices = new ObservableCollection<Device_Ex> { tabA };

            List<BranchDeviceDetail_Ex> rows = space.CheckBdDetailsImportData(TestFiles.Sheet(
                new object[] { "Store", "Device", "Price", "Colour" },
                new object[] { "North", "Tab A", "9.90", "red" },
                new object[] { "Nowhere", "Tab A", "cheap", "blue" },
                new object[] { "North", "Tab Z", null, null }));

            // _Index numbers the data rows from 1.
            Assert.Equal(new[] { "1", "2", "3" }, rows.Select(r => r._Index));
            Assert.Equal(new object[] { north._ID, tabA._ID, "9.90", "red", CompanyID }, new object[] { rows[0]._BranchID, rows[0]._DeviceID, rows[0]._Price, rows[0]._Detail1, rows[0]._CompanyID });
            // Row 2 has an unknown store and a price that is not a number. Row 3 has an unknown
            // device. An empty price is not flagged.
            Assert.Equal(new[] { "---", "SP-", "--D" }, rows.Select(r => (r._ImportStoreNameError ? "S" : "-") + (r._ImportPriceValueError ? "P" : "-") + (r._ImportDeviceNameError ? "D" : "-")));
            // An unknown store leaves the row's store id empty.
            Assert.Null(rows[1]._BranchID);

            // Price before Device, and another company's column, are each refused. The flag is
            // reset first so each case has to set it again.
            foreach (object[] headers in new[] { new object[] { "Store", "Price", "Device" }, new object[] { "Store", "Device", "Price", "Size" } })
            {
                space._ImportBdDetailsHasErrorMessage = false;
                Assert.Null(space.CheckBdDetailsImportData(TestFiles.Sheet(headers, new object[] { "North", "Tab A", "1", "1" })));
                Assert.True(space._ImportBdDetailsHasErrorMessage);
                Assert.Equal("Invalid columns. Please check column headers of your file.", space._ImportBdDetailsErrorMessage);
            }
        }

        static object[] Position(Guid spot, int code, bool paired = false)
        {
            // 27 columns to match the C0 to C26 table below. Only the id (0), the code (1), the
            // spot (2) and the paired flag (22) are set; the rest stay null.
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
            TestDb f = new TestDb();
            Branch_Ex store = new Branch_Ex { _ID = Guid.NewGuid(), SqlFactory = f, _SpChangeTimestamp = Day, _MySpots = new ObservableCollection<Spot_Ex> { door, desk } };
            store._MyPositions = new List<Position_Ex>();
            store._SelectedSpot = door;
            // Set beforehand so the reload can be seen clearing it.
            store._HasPosChanges = true;

            // Another user's change: a later store-plan time and the spot's positions renumbered.
            DateTime changed = Day.AddMinutes(5);
            f.Tables["Branch"] = TestDb.Table("ID,SpChangeTimestamp", new object[] { store._ID, changed });
            // Door has three rows: codes 2 and 1 unpaired, and a paired code 1. Desk has one row.
            f.Tables["Position"] = TestDb.Table(string.Join(",", Enumerable.Range(0, 27).Select(i => "C" + i)),
                Position(door._ID.Value, 2), Position(door._ID.Value, 1), Position(door._ID.Value, 1, true), Position(desk._ID.Value, 1));

            Assert.True(store.ReloadStorePlanAndTimestamp());

            Assert.Equal(changed, store._SpChangeTimestamp);
            Assert.Same(door, store._SelectedSpot);
            // The selected spot's positions, ordered by code. The paired row is not among them.
            Assert.Equal(new int?[] { 1, 2 }, store._Positions.Select(p => p._Code));
            // Door counts 2 of its 3 rows, which leaves out the paired one.
            Assert.Equal(new[] { 2, 1 }, new[] { door._MyPosCount, desk._MyPosCount });
            Assert.False(store._HasPosChanges);
            // The last query is filtered by this store's id.
            Assert.Equal(store._ID, f.Selects.Last().Values["@BranchID"]);
        }

        [Fact]
        public void Bundle_operation_log_lists_the_countrys_operations_newest_first_and_reads_a_summary_when_shown()
        {
            Guid country = Guid.NewGuid(), user = Guid.NewGuid(), insert = Guid.NewGuid();
            TestDb f = new TestDb();
            // The list's query: the operations without their summary.
            f.Tables["BundleOperationsLog"] = TestDb.Table("ID,UserID,CountryID,Type,Timestamp,FinishTime,TaskState",
                new object[] { insert, user, country, "StorePlanInsert", Day.AddHours(9), Day.AddHours(10), "Finished" },
                new object[] { Guid.NewGuid(), user, country, "StorePlanRemove", Day.AddHours(11), null, "Checked" });
            f.Tables["PmUser"] = TestDb.Table("ID,UserName,Password,RoleID,CompanyID,BranchID,CountryID,Email,FirstName,LastName,LastLogin,SaltedPassword,PasswordLastChanged,EmailVerified,TOTPSecret",
                new object[] { user, "anna@shop.example", "x", null, CompanyID, null, country, null, null, null, null, null, null, null, null });
            Workspace space = new Workspace { _SqlFactory = f, _SelectedCountry = new Country_Ex { _ID = country } };

            space.LoadBoLogAsync();

            // Both flags are checked, so the wait ends only after the background load has
            // finished.
            Wait.Until(() => space._BoLogResolved && !space._BoLogResolving);
            Assert.Equal(country, f.Selects[0].Values["@CountryID"]);
            // Newest first by Timestamp: the 11:00 operation before the 9:00 one.
            Assert.Equal(new[] { "StorePlanRemove", "StorePlanInsert" }, space._BoLogs.Select(l => l._Type));
            BundleOperationsLog_Ex done = space._BoLogs[1];
            Assert.Equal(new object[] { Day.AddHours(10), "Finished", null }, new object[] { done._FinishTime, done._TaskState, done._Json });
            // Both searches match case-insensitively: the operation type and the user's name,
            // which is read from PmUser.
            space._SearchBoOperation = "insert";
            space._SearchBoUser = "ANNA";
            Assert.Equal(new[] { done }, space._SearchedBoLogs);

            // Shown, the operation reads its steps.
            f.Tables["BundleOperationsLog"] = TestDb.Table("ID,UserID,CountryID,Type,Timestamp,Json,FinishTime,TaskState,TypeGroup",
                new object[] { insert, user, country, "StorePlanInsert", Day.AddHours(9),
                    "{\"_BoSteps\":[{\"_No\":1,\"_Name\":\"Insert\",\"_Text\":\"Insert device\",\"_BoObjects\":[{\"_Type\":\"Store\",\"_ID\":\"1\",\"_Name\":\"North\",\"_Code\":\"N1\"}]}]}",
                    Day.AddHours(10), "Finished", (byte)1 });
            // Reading _MySummary starts its background load, and _SummaryResolved signals the end
            // of it.
            _ = done._MySummary;
            Wait.Until(() => done._SummaryResolved);
            Assert.Equal("North", done._MySummary._BoSteps.Single()._BoObjects.Single()._Name);
        }

        [Fact]
        public void A_new_video_wall_takes_the_next_port_past_the_reserved_range_and_a_master_tile_and_a_taken_name_is_refused()
        {
            TestDb f = new TestDb();
            f.Tables["VideoWall"] = TestDb.Table("ID,CompanyID,Name,ChangeTimestamp,IsWall,Port",
                new object[] { 2, CompanyID, "Windows", Day, true, "4499" },
                new object[] { 1, CompanyID, "Entrance", Day, true, "1666" });
            Workspace space = Space(f);
            space._NewVideoWallName = "Checkout";

            VideoWall_Ex wall = space.SaveVideoWall(true);

            Assert.Equal(new object[] { "Checkout", "4521", true }, new object[] { wall._Name, wall._Port, wall._IsWall });
            // Listed in name order, whatever order the ids and rows are in.
            Assert.Equal(new[] { "Entrance", "Windows" }, space._VideoWalls.Select(w => w._Name));
            Assert.Equal(new object[] { "Checkout", "4521", CompanyID }, new[] { "@Name", "@Port", "@CompanyID" }.Select(p => f.Writes[0].Values[p]));
            // After the wall itself, a master tile is inserted at the origin.
            TestDb.Command tile = f.Writes[1];
            Assert.StartsWith("Insert into VideoWallTile", tile.Query);
            Assert.Equal(new[] { "True", "0", "0" }, new[] { "@IsMaster", "@AxisX", "@AxisY" }.Select(p => tile.Values[p].ToString()));

            f.Writes.Clear();
            space._NewVideoWallName = "Windows";
            // The name is already taken, so the save returns an entity with no id and nothing is
            // written.
            Assert.False(space.SaveVideoWall(false)._ID.HasValue);
            Assert.Empty(f.Writes);
        }

        [Fact]
        public void Categories_spots_devices_and_stores_are_saved_from_their_forms_and_a_store_keeps_the_policies_its_combos_give()
        {
            Guid android = Guid.NewGuid();
            TestDb f = new TestDb();
            f.Tables["OS"] = TestDb.Table("ID,Name,Code", new object[] { Guid.NewGuid(), "Windows", 7 }, new object[] { android, "Android", 1 });
            Workspace space = Space(f, new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North", _DeviceSyncPolicy = 0 });
            space._SelectedCountry = new Country_Ex { _ID = Guid.NewGuid() };
            space._Categories = new ObservableCollection<Category_Ex> { new Category_Ex { _ID = Guid.NewGuid(), _Name = "Shoes" } };
            space._Spots = new ObservableCollection<Spot_Ex>();
            space._Devices = new ObservableCollection<Device_Ex> { Device("Tab A") };

            // Trimmed, the name equals an existing category, so nothing is saved. That is why
            // f.Writes[0] is the "Bags" insert.
            space._CategoryName = " Shoes ";
            Assert.False(space.SaveCategory()._ID.HasValue);
            space._CategoryName = " Bags ";
            Assert.Equal("Bags", space.SaveCategory()._Name);
            space._SpotCategory = space._Categories[0];
            space._SpotName = " Door ";
            Assert.Equal("Door", space.SaveSpot()._Name);
            Assert.Equal(new object[] { "Bags", "Door", space._Categories[0]._ID }, new[] { f.Writes[0].Values["@Name"], f.Writes[1].Values["@Name"], f.Writes[1].Values["@CategoryID"] });

            // The operating system is picked from the combo's list.
            space._DeviceName = "Tab A";
            space._DeviceModelNo = " T2 ";
            space._DeviceOs = space._OSes.Single(o => o._Name == "Android");
            // The device name is already taken, so it is stored with the suffix "_1". The trimmed
            // model number is written as @Code, together with the chosen OS id.
            Assert.Equal("saved", space.SaveDevice());
            Assert.Equal(new object[] { "Tab A_1", "T2", android }, new[] { "@Name", "@Code", "@OsID" }.Select(p => f.Writes.Last().Values[p]));

            // "Sync: only local" and "Update: local and cloud" are the combos' items 1 and 2.
            space._BranchName = "South";
            space._BranchCode = "S1";
            space._BranchCategory = space._Categories[0];
            // The subscription's period spans the current time.
            space._SelectedSubscription = new VSubscriptions_Ex { _ID = 4, _Start = DateTime.Now.AddDays(-1), _Finish = DateTime.Now.AddDays(1) };
            // The combo indices 1 and 2 are written as the sync and update policies.
            Branch_Ex south = space.SaveBranch(1, 2);
            Assert.Equal(new object[] { (byte)1, (byte)2, 4 }, new[] { "@DeviceSyncPolicy", "@DeviceUpdatePolicy", "@SubscriptionID" }.Select(p => f.Sent("Insert", "Branch").Single()[p]));
            // Added here so that FilterSyncPolicyStores, which reads _Branches, places the new
            // store: policy 1 puts it in the only-local list.
            space._Branches.Add(south);
            space.FilterSyncPolicyStores();
            Assert.Equal(new[] { "South" }, space._OnlyLocalStoresSyncPolicy.Select(b => b._Name));
        }

        [Fact]
        public void Syncing_a_store_or_a_position_asks_the_services_and_gives_their_answer()
        {
            LocalServices.Reset();
            Workspace space = Space(new TestDb());
            string store = Guid.NewGuid().ToString(), position = Guid.NewGuid().ToString();
            LocalServices.Answer("SyncStore", "true");
            LocalServices.Answer("SyncPosition", "false");

            // Each call returns the answer set for its own service method, so "true" and "false"
            // reach the two calls separately.
            Assert.True(space.SyncBranch(store));
            Assert.False(space.SyncPosition(position));

            Assert.Contains(store, LocalServices.Calls("SyncStore").Single().Body);
            Assert.Contains(position, LocalServices.Calls("SyncPosition").Single().Body);
        }

        [Fact]
        public void Store_plan_insert_sends_the_device_spot_stores_and_position_picked_in_its_steps_and_logs_them()
        {
            LocalServices.Reset();
            Guid shoes = Guid.NewGuid();
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North", _CategoryID = shoes }, south = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "South", _CategoryID = shoes };
            Device_Ex tabA = Device("Tab A"), tabB = Device("Tab B");
            Spot_Ex door = new Spot_Ex { _ID = Guid.NewGuid(), _Name = "Door", _CategoryID = shoes };
            TestDb f = new TestDb();
            // East has another category, so it is not offered for the spot's category.
            Workspace space = Space(f, north, south, new Branch_Ex { _ID = Guid.NewGuid(), _Name = "East", _CategoryID = Guid.NewGuid() });
            space._SelectedCountry = new Country_Ex { _ID = Guid.NewGuid() };
            space._Devices = space._ActiveDevices = new ObservableCollection<Device_Ex> { tabA, tabB };
            space._Spots = new ObservableCollection<Spot_Ex> { new Spot_Ex { _ID = Guid.NewGuid(), _Name = "Desk" }, door };

            // The device and spot searches match case-insensitively, each leaving one choice.
            space._StorePlanInsertDeviceNameSearch = "tab b";
            space._StorePlanInsertDevice = space._StorePlanInsertDevices.Single();
            space._StorePlanInsertSpotNameSearch = "DOOR";
            space._StorePlanInsertSpot = space._StorePlanInsertSpots.Single();
            // Only North and South share the spot's category; the "sou" search then picks South
            // alone.
            space._StorePlanInsertStores = new ObservableCollection<Branch_Ex>(space.LoadStorePlanInsertStores());
            space._StorePlanInsertStoreNameSearch = "sou";
            space._StorePlanInsertSearchedStores.Single()._StorePlanInsertSelected = true;
            space._InsertMainPositionSelected = true;
            space._CreatePositionNumber = true;
            space._PositionNumberToCreate = "3";
            // An empty log table, into which the insert's log row is written and from which its
            // state is read back.
            f.Tables["BundleOperationsLog"] = TestDb.Table("ID,UserID,CountryID,Type,Timestamp,Json,FinishTime,TaskState,TypeGroup");
            LocalServices.Answer("StorePlanInsert", "no id");

            HeldContext screen = new HeldContext();
            // Start returns the log entry at once. The services' answer is handled only when
            // RunAnswer runs, so the test can first change the log row.
            BundleOperationsLog_Ex log = screen.Start(space.StorePlanInsertDevices);

            Dictionary<string, object> row = f.Sent("Insert", "BundleOperationsLog").Single();
            Assert.Equal(new object[] { log._ID, "StorePlan Insert" }, new[] { row["@ID"], row["@Type"] });
            Assert.Contains("Create Position (3) - Main Position", (string)row["@Json"]);
            string sent = LocalServices.WaitFor("StorePlanInsert").Body;
            foreach (string value in new[] { tabB._ID.ToString(), door._ID.ToString(), south._ID.ToString(), ">Create<", ">3<", log._ID.ToString() })
                Assert.Contains(value, sent);
            // North was offered but not selected, so it is not sent.
            Assert.DoesNotContain(north._ID.ToString(), sent);

            // The services took the job as failed in its log entry and answered with no id: the task shows its log entry.
            space._ActiveTasks.Add(log);
            // The log row is marked Failed before the "no id" answer is handled, and the task then
            // takes that state.
            f.Tables["BundleOperationsLog"].Rows[0]["TaskState"] = "Failed";
            screen.RunAnswer();
            Assert.True(log._HasFailed);
        }

        [Fact]
        public void A_selected_store_hours_entry_shows_its_stores_and_saves_the_ones_assigned_and_a_picked_store_shows_its_entry()
        {
            LocalServices.Reset();
            Guid weekdaysID = Guid.NewGuid(), weekendID = Guid.NewGuid();
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North" }, south = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "South" };
            TestDb f = new TestDb();
            // North is already assigned to the weekdays entry.
            f.Tables["BranchStoreHours"] = TestDb.Table("BranchID,StoreHoursID", new object[] { north._ID, weekdaysID });
            Workspace space = Space(f, north, south);
            StoreHours_Ex weekdays = new StoreHours_Ex { _ID = weekdaysID, _Name = "Weekdays", SqlFactory = f };
            space._StoreHours = new ObservableCollection<StoreHours_Ex> { weekdays, new StoreHours_Ex { _ID = weekendID, _Name = "Weekend", SqlFactory = f } };

            // Selecting the entry starts a background load; _WhereList being set marks its end.
            space._SelectedStoreHours = weekdays;
            Wait.Until(() => weekdays._WhereList != null);
            Assert.Equal(new[] { "North:True", "South:False" }, weekdays._StoreHoursStores.Select(s => s._Name + ":" + s._IsStoreHoursSelectedNew));
            Assert.False(weekdays._AllStoresChecked);

            weekdays._StoreHoursStores.Single(s => s._Name == "South")._IsStoreHoursSelectedNew = true;
            LocalServices.Answer("UpdateBranchStoreHours", "true");
            // Only the newly assigned South is sent with the entry's id. North, already assigned,
            // is not sent again.
            Assert.True(weekdays.SaveWhere());
            string sent = LocalServices.Calls("UpdateBranchStoreHours").Single().Body;
            Assert.Contains(south._ID.ToString(), sent);
            Assert.Contains(weekdaysID.ToString(), sent);
            Assert.DoesNotContain(north._ID.ToString(), sent);

            // Picking a store reloads _StoreHours with the entries of that store only, and the
            // search list holds the existing weekdays object.
            space._SelectedStoreHoursMapStore = north;
            Wait.Until(() => space._StoreHours.Count == 1);
            Assert.Same(weekdays, space._StoreHoursSearched.Single());
        }
    }
}
