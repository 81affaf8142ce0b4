/*
 * Tests the Workspace members behind the management and dashboard screens without a real database.
 * Each test hands the Workspace a TestDb of in-memory tables through _SqlFactory, calls one
 * member, and then checks the return value and the statements the fake recorded in Writes and
 * Selects. Space and Store stamp the same company and country IDs that the seeded rows carry, so
 * the members' company and country filters find those rows. Tests that need no tables assign the
 * Workspace's collections directly instead. The export tests read the written workbook back with
 * OfficeOpenXml.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BririLor;
using OfficeOpenXml;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The Workspace members the management and dashboard screens call, over in-memory tables.
    /// </summary>
    public class WorkspaceJobsTests
    {
        /// <summary>
        /// These IDs are created once for the class and shared by every test. The Workspace from
        /// Space, each Store branch and the seeded rows all use the same values.
        /// </summary>
        static readonly Guid CompanyID = Guid.NewGuid(), CountryID = Guid.NewGuid();

        /// <summary>
        /// Only the company and the selected country are set, with no logged-in user. This is
        /// enough for the members tested here to scope their queries to CompanyID and CountryID.
        /// </summary>
        static Workspace Space(TestDb f)
        {
            return new Workspace
            {
                _SqlFactory = f,
                _Company = new Company_Ex { _ID = CompanyID, _CountryID = CountryID },
                _SelectedCountry = new Country_Ex { _ID = CountryID }
            };
        }

        /// <summary>
        /// The code stays null unless it is given. The store hours export passes one, so the first
        /// column of its row has a value to check.
        /// </summary>
        static Branch_Ex Store(string name, string code = null)
        {
            return new Branch_Ex { _ID = Guid.NewGuid(), _Name = name, _Code = code, _CountryID = CountryID };
        }

        [Fact]
        public void Butler_log_search_matches_every_filled_field_ignoring_case_and_newest_first_order_stays()
        {
            // No TestDb is set, because the search runs only over the collection assigned below.
            Workspace space = new Workspace();
            space._ButlerSpLogs = new ObservableCollection<ButlerSpLog_Ex>
            {
                new ButlerSpLog_Ex { _UserName = "anna", _Operation = "Insert", _StoreName = "North", _Spot = "Door", _DeviceName = "Tab 1" },
                new ButlerSpLog_Ex { _UserName = "bert", _Operation = "Remove", _StoreName = "North", _Spot = null, _DeviceName = "Tab 2" },
                new ButlerSpLog_Ex { _UserName = "anna", _Operation = "Remove", _StoreName = "South", _Spot = "Desk", _DeviceName = "Tab 3" }
            };

            // The store filter ignores padding and case, so " north " matches both North logs.
            // They come back in the order they were listed.
            space._SearchButlerSpLogStoreName = " north ";
            Assert.Equal(new[] { "Tab 1", "Tab 2" }, space._SearchedButlerSpLogs.Select(l => l._DeviceName));
            // Filters combine. With the store still set, "REM" leaves only the second log. The
            // third log is also Remove, but its store is South.
            space._SearchButlerSpLogOperation = "REM";
            Assert.Equal(new[] { "Tab 2" }, space._SearchedButlerSpLogs.Select(l => l._DeviceName));
            // A log without a spot only matches an empty spot search.
            space._SearchButlerSpLogSpot = "d";
            Assert.Empty(space._SearchedButlerSpLogs);
        }

        [Fact]
        public void A_group_name_is_unique_per_type_and_only_new_items_are_inserted()
        {
            // The table seeds one Store-type group named North in the test country. This makes the
            // first save below a duplicate.
            TestDb f = new TestDb();
            f.Tables["PmGroup"] = TestDb.Table("ID,CountryID,Name,Type,ForCustomerCount",
                new object[] { Guid.NewGuid(), CountryID, "North", "Store", false });
            Workspace space = Space(f);

            // Once trimmed, the padded name equals the existing Store group's name. SaveGroup then
            // returns a group without an ID and nothing is written.
            space._NewGroupName = " North ";
            Assert.False(space.SaveGroup()._ID.HasValue);
            Assert.Empty(f.Writes);

            // With the type switched to Device, the same name is free. The single insert carries
            // @Type Device and the trimmed @Name North.
            space._NewGroupStore = false;
            PmGroup_Ex group = space.SaveGroup();
            Assert.True(group._ID.HasValue);
            Assert.Equal("Device", f.Writes.Single().Values["@Type"]);
            Assert.Equal("North", f.Writes.Single().Values["@Name"]);

            f.Writes.Clear();
            // The saved item has no _IsNew flag and the added one has. GroupAddItems writes only
            // the added item, then clears its _IsNew and _Saving flags.
            GroupItem_Ex saved = new GroupItem_Ex { _ID = Guid.NewGuid(), _GroupID = group._ID, _ItemID = Guid.NewGuid() };
            GroupItem_Ex added = new GroupItem_Ex { _ID = Guid.NewGuid(), _GroupID = group._ID, _ItemID = Guid.NewGuid(), _IsNew = true, _Saving = true };
            group._MyItems = new ObservableCollection<GroupItem_Ex> { saved, added };
            Assert.True(space.GroupAddItems(group));
            Assert.Equal(added._ItemID, f.Writes.Single().Values["@ItemID"]);
            Assert.False(added._IsNew || added._Saving);

            // A group goes with its items.
            f.Writes.Clear();
            Assert.True(space.DeleteGroup(group));
            // The group's items are removed by a statement recorded among the Selects, keyed on
            // @GroupID. The group row itself is the single Write, keyed on @ID.
            Assert.Equal(group._ID, f.Selects.Last().Values["@GroupID"]);
            Assert.StartsWith("Delete GroupItem", f.Selects.Last().Query);
            Assert.Equal(group._ID, f.Writes.Single().Values["@ID"]);
        }

        [Fact]
        public void A_store_user_is_created_once_per_store_and_brings_its_butler_administrator_when_asked()
        {
            // The TestDb starts empty. No user exists for the store yet, so the first save
            // succeeds.
            TestDb f = new TestDb();
            Workspace space = Space(f);
            Branch_Ex store = Store("North");
            space._NewBranchUser = store;
            // The email is padded with spaces, and the stored user name is the trimmed value.
            space._NewBranchUserEmail = " manager@north.example ";
            space._CreateButlerUser = true;

            Assert.Equal("ok", space.SaveBranchUser());
            Assert.Equal("manager@north.example", space._NewStoreUser._UserName);
            Assert.Equal(store._ID, space._NewStoreUser._BranchID);
            Assert.Equal("ok", space._NewButlerUser._CreateMessage);
            Assert.Equal(store._ID, space._NewButlerUser._BranchID);
            // The two writes are the store user and the butler user that _CreateButlerUser asked
            // for. Both carry the store's BranchID.
            Assert.Equal(2, f.Writes.Count);

            // The store has its user now.
            f.Tables["PmUser"] = TestDb.Table("ID,UserName,Password,RoleID,CompanyID,BranchID,CountryID,Email,FirstName,LastName,LastLogin,SaltedPassword,PasswordLastChanged,EmailVerified,TOTPSecret",
                new object[] { space._NewStoreUser._ID, "manager@north.example", "x", null, CompanyID, store._ID, CountryID, null, null, null, null, null, null, null, null });
            // The PmUser row above now holds the store's BranchID, so a second save for the same
            // store returns "storeexist" instead of creating another user.
            Assert.Equal("storeexist", space.SaveBranchUser());

            // CheckLastStoreUser is true while the user is the only entry in _BranchUsers with its
            // store's BranchID; the other entry has an unrelated BranchID. It turns false once a
            // second user of the same store is added.
            space._BranchUsers = new ObservableCollection<PmUser_Ex> { space._NewStoreUser, new PmUser_Ex { _BranchID = Guid.NewGuid() } };
            Assert.True(space.CheckLastStoreUser(space._NewStoreUser));
            space._BranchUsers.Add(new PmUser_Ex { _BranchID = store._ID });
            Assert.False(space.CheckLastStoreUser(space._NewStoreUser));
        }

        [Fact]
        public void A_new_collector_is_refused_when_its_serial_or_name_is_taken()
        {
            // Only _Collectors is checked, so no TestDb is needed. Both the serial and the name
            // are compared against this list.
            Workspace space = new Workspace();
            space._Collectors = new ObservableCollection<Collector_Ex> { new Collector_Ex { _Name = "Front", _Serial = "000000001234" } };

            // The services keep serials with eight zeros in front.
            Assert.Equal("sameSerial", space.SaveNewCollector("Back", "1234", "Europe/Amsterdam", "+1", null));
            // The serial is free here but the name is taken, which gives "sameName".
            Assert.Equal("sameName", space.SaveNewCollector("Front", "5678", "Europe/Amsterdam", "+1", null));
            // UpdateCollector refuses to rename a collector to a name another collector already
            // holds, in the same way.
            Assert.Equal("sameName", space.UpdateCollector(new Collector_Ex { _Name = "Back" }, "Front", "Europe/Amsterdam", "+1", null));
        }

        [Fact]
        public void Device_import_creates_the_new_codes_keeps_the_known_ones_and_refuses_bad_sheets()
        {
            Guid known = Guid.NewGuid();
            TestDb f = new TestDb();
            // D1 already exists under the known ID, which the import has to keep rather than
            // create a new row.
            f.Tables["Device"] = TestDb.Table("ID,Name,OsID,BrandID,Active,CompanyID,Code,Description,Price,LastChangeTimestamp",
                new object[] { known, "Tablet 1", null, null, true, CompanyID, "D1", null, "10", 0L });
            Workspace space = Space(f);

            // The sheet has a header row, the known code, an empty row and a new code. The empty
            // row yields no device, D1 returns with its stored ID, and only D2 is inserted.
            List<Device_Ex> saved = space.ImportDevices(TestFiles.Sheet(
                new object[] { "Code", "Name", "Active", "Price" },
                new object[] { "D1", "Tablet 1", 1, "10" },
                new object[] { null, null, null, null },
                new object[] { "D2", "Tablet 2", 0, "12" }));

            Assert.Equal(new[] { "D1", "D2" }, saved.Select(d => d._Code));
            Assert.Equal(known, saved[0]._ID);
            // Active 0 in the sheet reads back as false.
            Assert.False(saved[1]._Active.Value);
            Assert.Equal("Tablet 2", f.Writes.Single().Values["@Name"]);

            // Without a Code column the import returns null.
            Assert.Null(space.ImportDevices(TestFiles.Sheet(new object[] { "Name" }, new object[] { "Tablet" })));
            // Repeated codes also give null, and they set the message checked next.
            Assert.Null(space.ImportDevices(TestFiles.Sheet(new object[] { "Code" }, new object[] { "D3" }, new object[] { "D3" })));
            Assert.Equal("Code values must be unique and not empty. Please check data of column Code.", space._ImportErrorMessage);
        }

        [Fact]
        public void Store_hours_are_exported_one_row_a_store_with_the_name_of_its_store_hours()
        {
            Guid weekend = Guid.NewGuid();
            Branch_Ex north = Store("North", "N1");
            TestDb f = new TestDb();
            // There are two store hours, but BranchStoreHours links only Weekend to North. The
            // exported row must name Weekend and not Weekdays.
            f.Tables["StoreHours"] = TestDb.Table("ID,Name,CompanyID,Schedule,Version",
                new object[] { Guid.NewGuid(), "Weekdays", CompanyID, null, 1 },
                new object[] { weekend, "Weekend", CompanyID, null, 1 });
            f.Tables["BranchStoreHours"] = TestDb.Table("BranchID,StoreHoursID", new object[] { north._ID, weekend });
            Workspace space = Space(f);
            space._Branches = new ObservableCollection<Branch_Ex> { north };

            string hours = TestFiles.New(".xlsx");
            Assert.True(space.exportStoreHours(hours));
            using (ExcelPackage p = new ExcelPackage(new FileInfo(hours)))
            {
                var ws = p.Workbook.Worksheets["Store hours"];
                // Row 2 is the first row below the headers. It holds the store code, the store
                // name and the name of its linked store hours.
                Assert.Equal(new object[] { "N1", "North", "Weekend" }, new[] { ws.Cells[2, 1].Value, ws.Cells[2, 2].Value, ws.Cells[2, 3].Value });
            }
        }

        [Fact]
        public void Device_state_logs_are_exported_with_their_statistics()
        {
            Workspace space = new Workspace();
            DateTime from = new DateTime(2024, 5, 6, 8, 0, 0);
            // The log spans 3725 seconds, which is 1 h 2 min 5 s. The Logs sheet shows it as
            // 01:02:05 in column 8.
            var log = new DeviceStateLog_Ex { _No = 1, _StoreName = "North", _DeviceName = "Tab", _FromDate = from, _ToDate = from.AddSeconds(3725), _Show = true };
            var stats = new DslStatistic();
            stats.Items.Add(new DslStatisticItem { StoreName = "North", DeviceName = "Tab", ShowPerc = 75 });
            string logs = TestFiles.New(".xlsx");
            // The request's fromDate text is written to cell B1 of the Statistics sheet.
            Assert.True(space.exportDslData(logs, new List<DeviceStateLog_Ex> { log }, new List<DslStatistic> { stats }, new DslGeneralStats { ShowPerc = 75 }, new Workspace.GetDeviceSteLogsRequest { fromDate = "2024-05-06" }));
            using (ExcelPackage p = new ExcelPackage(new FileInfo(logs)))
            {
                var ws = p.Workbook.Worksheets["Logs"];
                Assert.Equal("01:02:05", ws.Cells[2, 8].Value);
                ws = p.Workbook.Worksheets["Statistics"];
                Assert.Equal("2024-05-06", ws.Cells[1, 2].Value);
                // The ShowPerc value of 75 lands at row 4, column 7, and the row after it starts
                // with Total.
                Assert.Equal(75d, ws.Cells[4, 7].Value);
                Assert.Equal("Total", ws.Cells[5, 1].Value);
            }
        }
    }
}
