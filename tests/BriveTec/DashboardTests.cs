/*
 * Drives the dashboard code of the BriveTec program through xUnit facts. Workspace request
 * builders, record loaders, report builders and Excel exporters get in-memory tables from TestDb
 * or canned service answers from LocalServices. The facts then check the results, the queries that
 * were issued or the workbook that was written. Console008 uses reflection to reach internal
 * helpers and view-models in the assembly that defines UserXML: Type resolves names, Make and
 * ListOf build instances and typed lists, and Call invokes a method picked by name and argument
 * count. Asynchronous loads are started and then polled with Wait.Until on their resolved flags
 * before anything is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml;
using BririLor;
using BririLor.MyServices;
using BririLor.Reporting;
using BriveTec;
using BriveTec.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The console's own view-model and helper code, reached by reflection: the view-models are
    /// dependency objects (WindowsBase) and many helpers are internal to the program.
    /// </summary>
    static class Console008
    {
        /// <summary>
        /// The flag set takes public and non-public, instance and static members at once, so the
        /// same lookups find private fields and static helpers. Call's path for a Type target
        /// depends on the Static flag.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Every lookup goes through this one assembly, so each name passed to Type must belong to
        /// the assembly that defines UserXML.
        /// </summary>
        static readonly Assembly Asm = typeof(UserXML).Assembly;

        /// <summary>
        /// Callers pass names relative to the BriveTec namespace, such as "Helpers.DateUtils". The
        /// true argument makes an unknown name throw instead of returning null.
        /// </summary>
        public static Type Type(string name) { return Asm.GetType("BriveTec." + name, true); }

        public static object Call(object target, string method, params object[] args)
        {
            // A Type passed as the target is searched itself, so its static methods are found
            // rather than the members of the reflection object's own class.
            Type t = target as Type ?? target.GetType();
            // Overloads are told apart only by parameter count. Single throws when no method, or
            // more than one method, has that name and arity.
            MethodInfo m = t.GetMethods(All).Single(i => i.Name == method && i.GetParameters().Length == args.Length);
            // Static methods are invoked with a null target. The wrapping
            // TargetInvocationException is dropped so assertions and test output see the invoked
            // method's own exception type.
            try { return m.Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>
        /// A property is tried first and a field of the same name second. If neither exists,
        /// GetField returns null and the SetValue call throws NullReferenceException.
        /// </summary>
        public static void Set(object target, string member, object value)
        {
            PropertyInfo p = target.GetType().GetProperty(member, All);
            if (p != null) p.SetValue(target, value);
            else target.GetType().GetField(member, All).SetValue(target, value);
        }

        /// <summary>
        /// Only fields are read here, not properties. An unknown name ends in a
        /// NullReferenceException.
        /// </summary>
        public static object Get(object target, string field) { return target.GetType().GetField(field, All).GetValue(target); }

        /// <summary>An instance of an internal struct or class with the given public fields.</summary>
        public static object Make(string type, params object[] fieldValues)
        {
            // Passing true allows a non-public parameterless constructor. For a struct this yields
            // a boxed default value; the Set calls below change that box, and the box is what gets
            // returned.
            object o = Activator.CreateInstance(Type(type), true);
            // The arguments alternate member name and value, so Make("X", "a", 1, "b", 2) sets a
            // to 1 and b to 2. An odd count reads past the end of the array and throws.
            for (int i = 0; i < fieldValues.Length; i += 2)
                Set(o, (string)fieldValues[i], fieldValues[i + 1]);
            return o;
        }

        public static IList ListOf(string type, params object[] items)
        {
            // The list is a real List<T> of the resolved internal type, so it matches a helper
            // parameter typed as that list. Adding an item of another type through IList throws
            // ArgumentException.
            IList l = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(Type(type)));
            foreach (object i in items) l.Add(i);
            return l;
        }
    }

    /// <summary>
    /// The dashboard jobs: proof of play, the Butler log, CountMe, customer count and the questionnaire reports. The
    /// proof-of-play export and the chart view-models of CountMe, customer count, questionnaires and the
    /// sensor monitor are WPF controls or dependency objects built with SetCurrentValue, which the
    /// runtime here lacks; their non-WPF code and the Workspace, record and report code are driven.
    /// </summary>
    public class DashboardTests
    {
        /// <summary>
        /// One random company ID is shared by every fact; requests are compared against its string
        /// form.
        /// </summary>
        static readonly Guid CompanyID = Guid.NewGuid();
        /// <summary>
        /// Tables and periods are built from hours added to this day. The WeekOf assertion expects
        /// it to be the Monday that starts its week.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 5, 6);

        /// <summary>
        /// Each record gets a fresh ID. The selected argument sets _IsCountMe, the flag the CountMe
        /// filter saves and restores.
        /// </summary>
        static Device_Ex Device(string name, bool selected) { return new Device_Ex { _ID = Guid.NewGuid(), _Name = name, _IsCountMe = selected }; }
        static Branch_Ex Store(string name, bool selected) { return new Branch_Ex { _ID = Guid.NewGuid(), _Name = name, _IsCountMe = selected }; }

        [Fact]
        public void Proof_of_play_asks_for_whole_days_of_the_chosen_store_and_reads_service_rows_by_column_name_and_type()
        {
            Guid store = Guid.NewGuid(), device = Guid.NewGuid();
            // Both bounds carry a time of day, so the assertions below can show that the request
            // widens them to whole days.
            Workspace space = new Workspace
            {
                _Company = new Company_Ex { _ID = CompanyID },
                _PofFromDate = new DateTime(2024, 5, 6, 15, 30, 0),
                _PofToDate = new DateTime(2024, 5, 8, 9, 0, 0),
                _PofSelectedStore = new Branch_Ex { _ID = store }
            };

            Workspace.GetProofOfPlaysRequest request = space.getProofOfPlaysRequest();
            Assert.Equal(CompanyID.ToString(), request.CompanyID);
            // The from time of 15:30 drops to midnight and the to time of 9:00 becomes 23:59:59,
            // both written month first.
            Assert.Equal("05/06/2024 00:00:00", request.fromDate);
            Assert.Equal("05/08/2024 23:59:59", request.toDate);
            Assert.Equal(store.ToString(), request.storeId);
            // With no store chosen, the request's storeId is null.
            space._PofSelectedStore = null;
            Assert.Null(space.getProofOfPlaysRequest().storeId);

            // The service's table; CompanyID comes as text, so it is not taken for the Guid? field.
            DataTable logs = new DataTable();
            foreach (var c in new[] { Tuple.Create("StoreID", typeof(Guid)), Tuple.Create("DeviceID", typeof(Guid)), Tuple.Create("Date", typeof(DateTime)),
                Tuple.Create("Name", typeof(string)), Tuple.Create("Count", typeof(int)), Tuple.Create("CompanyID", typeof(string)) })
                logs.Columns.Add(c.Item1, c.Item2);
            logs.Rows.Add(store, device, Day, "Spring promo", 12, CompanyID.ToString());

            // Each column is matched to the field of the same name with a leading underscore, as
            // the assertion on the next line compares them.
            ProofOfPlay_Ex log = MyGlobal.ToList<ProofOfPlay_Ex>(logs).Single();
            Assert.Equal(new object[] { store, device, Day, "Spring promo", 12 }, new object[] { log._StoreID, log._DeviceID, log._Date, log._Name, log._Count });
            Assert.Null(log._CompanyID);
        }

        [Fact]
        public void Butler_log_lists_the_countrys_changes_newest_first_and_deletes_a_chosen_row()
        {
            Guid country = Guid.NewGuid(), older = Guid.NewGuid(), newer = Guid.NewGuid();
            TestDb f = new TestDb();
            // The third row carries another CountryID, so the load must leave it out. The second
            // row is two hours later than the first, so newest-first puts it at the front.
            f.Tables["ButlerSpLog"] = TestDb.Table("ID,CountryID,UserName,Operation,StoreName,Spot,Position,DeviceName,DeviceCode,Timestamp",
                new object[] { older, country, "anna", "Insert", "North", "Door", 1, "Tab 1", "T1", Day },
                new object[] { newer, country, "bert", "Remove", "North", "Door", 1, "Tab 1", "T1", Day.AddHours(2) },
                new object[] { Guid.NewGuid(), Guid.NewGuid(), "carl", "Insert", "Elsewhere", "Desk", 2, "Tab 9", "T9", Day });
            Workspace space = new Workspace { _SqlFactory = f, _SelectedCountry = new Country_Ex { _ID = country } };

            // The tab's first visit loads the list (DashboardLogsControl), which the screen shows searched.
            space.LoadButlerSpLogAsync();
            // The load returns before the list is filled. Polling the resolved flag keeps the
            // assertions from racing it.
            Wait.Until(() => space._ButlerSpLogResolved);
            Assert.Equal(new[] { newer, older }, space._SearchedButlerSpLogs.Select(l => l._ID.Value));

            // Delete selected (ButlerSpLogControl.DeleteLogsAsync): the row goes, then the log leaves the list.
            ButlerSpLog_Ex chosen = space._SearchedButlerSpLogs.Last();
            // Delete issues the SQL write that TestDb records. Removing the log from _ButlerSpLogs
            // is expected to also drop it from _SearchedButlerSpLogs, as the last assertion
            // checks.
            chosen.Delete();
            space._ButlerSpLogs.Remove(chosen);
            // Single also proves that exactly one write happened, keyed by @ID of the older row,
            // which sorts last.
            TestDb.Command delete = f.Writes.Single();
            Assert.StartsWith("delete", delete.Query.Trim(), StringComparison.OrdinalIgnoreCase);
            Assert.Contains("ButlerSpLog", delete.Query);
            Assert.Equal(older, delete.Values["@ID"]);
            Assert.Equal(new[] { newer }, space._SearchedButlerSpLogs.Select(l => l._ID.Value));
        }

        /// <summary>
        /// Each slice is rendered as "label:number", so a whole chart compares as one ordered
        /// string array.
        /// </summary>
        static string[] Slices(IEnumerable<StatusData> chart) { return chart.Select(i => i.Status + ":" + i.Number).ToArray(); }

        [Fact]
        public void Store_status_asks_for_the_chosen_store_and_page_and_its_charts_count_the_status_answers()
        {
            // LocalServices is reached only through static calls, so its answers and call log
            // outlive a fact. Resetting first makes Calls(...).Single() see only this fact's
            // request.
            LocalServices.Reset();
            Branch_Ex north = Store("North", false);
            north._Code = "12";
            Device_Ex screen = Device("Screen 1", false);
            Workspace space = new Workspace { _Company = new Company_Ex { _ID = CompanyID }, _SelectedCountry = new Country_Ex { _ID = Guid.NewGuid() }, _StatusSelectedStore = north, _Interval = "0" };
            space._Branches = new ObservableCollection<Branch_Ex> { north };
            space._Devices = new ObservableCollection<Device_Ex> { screen };
            space._Spots = new ObservableCollection<Spot_Ex>();

            // The second page, as the page buttons fetch it: a device heard from a minute ago and
            // one not heard from for two hours, the first named from the device list.
            DateTime now = DateTime.UtcNow;
            DataSet answer = new DataSet();
            DataTable rows = answer.Tables.Add("Positions");
            rows.Columns.Add("BranchID", typeof(Guid));
            rows.Columns.Add("DeviceID", typeof(Guid));
            rows.Columns.Add("StatusBranchName", typeof(string));
            rows.Columns.Add("ServerTimestamp", typeof(DateTime));
            // The first row's DeviceID is the screen in _Devices, so its name can be looked up;
            // the second row's device is unknown. The assertions expect the one-minute-old row
            // online and the two-hour-old row offline.
            rows.Rows.Add(north._ID, screen._ID, "North", now.AddMinutes(-1));
            rows.Rows.Add(north._ID, Guid.NewGuid(), "North", now.AddHours(-2));
            LocalServices.Answer("FetchStoreStatusPositions", answer);

            // Both 200 arguments are expected in the request, and the list numbers continue from
            // the start index: start index 200 gives 201 and 202.
            ObservableCollection<Position_Ex> positions = space.FetchStatusPositions(now.AddMinutes(-10), 200, 200);
            // Each row's store is labelled as "(code) - name" from the branch's _Code, here 12 and
            // North.
            Assert.Equal(new[] { "(12) - North", "(12) - North" }, positions.Select(p => p._StatusBranchName));
            Assert.Equal("Screen 1", positions[0]._StatusDeviceName);
            Assert.Equal(new[] { true, false }, positions.Select(p => p._Online));
            Assert.Equal(new[] { 201, 202 }, positions.Select(p => p._StoreStatusListNo));
            // Body is the request as sent. The checks look for the branch, the single-store flag
            // and the start index as XML elements.
            string sent = LocalServices.Calls("FetchStoreStatusPositions").Single().Body;
            Assert.Contains("<branchID>" + north._ID + "</branchID>", sent);
            Assert.Contains("<singleStore>true</singleStore>", sent);
            Assert.Contains("<startIndex>200</startIndex>", sent);

            // The status answer and the mode chart's answer, as the screen's refresh hands them on.
            space.LoadStatusChart(new StoreStatusResponse { _Online = 2, _Offline = 1 });
            // Closed and show counts of 1 and 3 out of a mode count of 4 give 25% and 75%. The
            // other four modes still appear, at 0%, in a fixed order of six slices.
            space.LoadStatusChartsDetails(new StoreStatusChartsResponse { _Closed = 1, _Show = 3, _ModeCount = 4 }, "Mode");
            Assert.Equal(new[] { "Online 66%:2", "Offline 33%:1" }, Slices(space._StatusDataList));
            Assert.Equal(new[] { "Not running 25%:1", "Main menu 0%:0", "Show 75%:3", "Protection 0%:0", "Sleep 0%:0", "Alarm 0%:0" }, Slices(space._StatusModeDataList));
            // A refresh with the same counts leaves the chart as it is.
            ObservableCollection<StatusData> mode = space._StatusModeDataList;
            space.LoadStatusChartsDetails(new StoreStatusChartsResponse { _Closed = 1, _Show = 3, _ModeCount = 4 }, "Mode");
            // Same checks object identity, so an unchanged count must not swap in a new
            // collection.
            Assert.Same(mode, space._StatusModeDataList);

            // A double click on a row's store opens MainWindow's store popup (ListStoreTextBlock_MouseLeftButtonDown).
            List<string> raised = new List<string>();
            // Raised names are recorded to prove the popup flag notifies bindings, not just that
            // it changed.
            space.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            // The store is looked up among _Branches by the row's _BranchID. If no branch matched,
            // FirstOrDefault would pass null.
            space.showStoreDetailsPopup(space._Branches.FirstOrDefault(i => i._ID == positions[0]._BranchID));
            Assert.True(space._ShowStoreDetailsPopup);
            Assert.Contains("_ShowStoreDetailsPopup", raised);
            Assert.Same(north, space._SelectedStoreForDetails);
        }

        [Fact]
        public void Store_servers_are_asked_for_by_store_group_and_their_charts_count_the_answers()
        {
            LocalServices.Reset();
            PmGroup_Ex west = new PmGroup_Ex { _ID = Guid.NewGuid(), _Name = "West", _Type = "Store" };
            Workspace space = new Workspace { _Company = new Company_Ex { _ID = CompanyID }, _SelectedCountry = new Country_Ex { _ID = Guid.NewGuid() } };
            space._Groups = new ObservableCollection<PmGroup_Ex> { west };
            space._ServerStatusSelectedStoreGroup = west;

            // No answer is registered for this call, so the fetch is expected to return an empty
            // list while the request is still logged.
            Assert.Empty(space.FetchStoreServerStatus(DateTime.UtcNow, 0, 200));
            string sent = LocalServices.Calls("FetchStoreServerStatusPositions").Single().Body;
            Assert.Contains("<storeGroupID>" + west._ID + "</storeGroupID>", sent);
            Assert.Contains("<storeGroup>true</storeGroup>", sent);

            // 3 online of 4 gives 75% and 1 offline gives 25%. In the second chart, 1 updated of
            // an app count of 4 gives 25% and 3 pending give 75%.
            space.LoadServerStatusChart(new StoreServerStatusResponse { _Online = 3, _Offline = 1 });
            space.LoadServerStatusChartsDetails(new StoreServerStatusChartsResponse { _AppUpdated = 1, _AppNotUpdated = 3, _AppUpdatedCount = 4 }, "AppUpdated");
            Assert.Equal(new[] { "Online 75%:3", "Offline 25%:1" }, Slices(space._ServerStatusDataList));
            Assert.Equal(new[] { "Updated 25%:1", "Pending Update 75%:3" }, Slices(space._ServerStatusAppUpdatedDataList));
        }

        [Fact]
        public void Device_state_logs_cleared_filter_asks_for_every_reason_and_the_extras_offer_the_stored_reasons()
        {
            TestDb f = new TestDb();
            // Reason IDs are stored as bytes; these two rows are the stored reasons.
            f.Tables["DeviceStateReason"] = TestDb.Table("ID,Description", new object[] { (byte)0, "No reason" }, new object[] { (byte)3, "Screen broken" });
            Workspace space = new Workspace { _SqlFactory = f, _Company = new Company_Ex { _ID = CompanyID } };

            // The tab's first visit loads the reasons; Clear then takes the first (DeviceStateLogs.ClearFiltersBtn_Click).
            space.LoadDeviceStateReasonsAsync();
            // The reasons load in the background, so their resolved flag is polled first.
            Wait.Until(() => space.deviceStateReasonsResolved);
            // The first list entry is not one of the stored rows, since Skip(1) yields exactly
            // those two. The request below ties that first entry to reason 255.
            space._SelectedDeviceStateReason = space._DeviceStateReasons.First();
            // The days then chosen are asked for whole, for the chosen store.
            space._DslFromDate = new DateTime(2024, 3, 5, 14, 30, 0);
            space._DslToDate = new DateTime(2024, 3, 6);
            space._DslSelectedStore = new Branch_Ex { _ID = Guid.NewGuid() };
            Workspace.GetDeviceSteLogsRequest request = space.getDeviceSteLogsRequest();
            Assert.Equal(255, request.reason);
            Assert.Equal(new[] { "03/05/2024 00:00:00", "03/06/2024 23:59:59", space._DslSelectedStore._ID.ToString() }, new[] { request.fromDate, request.toDate, request.storeId });
            // A log's extras offer the reasons after the first one.
            Assert.Equal(new[] { "No reason", "Screen broken" }, space._DeviceStateReasons.Skip(1).Select(r => r._Description));
        }

        /// <summary>
        /// Builds a UserCount row in the column order ID, DeviceID, BranchID, CountryID, Timestamp,
        /// Count, Gender, Age. The count is placed at the given hour of Day, and country, gender
        /// and age are null.
        /// </summary>
        static object[] Count(Device_Ex d, Branch_Ex b, int hour, int count)
        {
            return new object[] { Guid.NewGuid(), d._ID, b._ID, null, Day.AddHours(hour), count, null, null };
        }

        [Fact]
        public void CountMe_filter_restores_the_selection_and_a_devices_counts_are_merged_per_hour_and_store_and_exported()
        {
            Device_Ex tabA = Device("Tab A", true), tabB = Device("Tab B", false);
            Branch_Ex north = Store("North", true), south = Store("South", true);
            TestDb f = new TestDb();
            Workspace space = new Workspace
            {
                _SqlFactory = f,
                _User = new PmUser_Ex { _ID = Guid.NewGuid() },
                _Devices = new ObservableCollection<Device_Ex> { tabA, tabB },
                _Branches = new ObservableCollection<Branch_Ex> { north, south },
                _NewFilterName = "Both stores"
            };

            // One row is written holding the current device and store selection under
            // _NewFilterName. Its values are copied into a CountMeFilter table next, so the later
            // load reads back exactly what was saved.
            space.SaveCountMeFilter();
            Dictionary<string, object> row = f.Writes.Single().Values;
            Assert.Equal("Both stores", row["@Name"]);
            f.Tables["CountMeFilter"] = TestDb.Table("ID,UserID,Name,FilterXml", new[] { row["@ID"], row["@UserID"], row["@Name"], row["@FilterXml"] });
            // The selection is changed after saving so that applying the filter has something to
            // restore.
            north._IsCountMe = tabA._IsCountMe = false;
            tabB._IsCountMe = true;
            // The tab's list of saved filters, then what choosing one in it does (CountMeControl's selection handler).
            space.LoadAsyncCountMeFilters();
            Wait.Until(() => space._CountMeFiltersResolved);
            space._SelectedCountMeFilter = space._CountMeFilters.Single();
            space.ApplyCountMeFilter(space._SelectedCountMeFilter);
            // The values are back to those at save time: Tab A and both stores selected, Tab B
            // not.
            Assert.Equal(new[] { true, false, true, true }, new[] { tabA._IsCountMe, tabB._IsCountMe, north._IsCountMe, south._IsCountMe });

            // Tab A has 4 and 6 at North at hour 10 and 3 at South at hour 11. Tab B's row of 9
            // must not reach Tab A's result.
            f.Tables["UserCount"] = TestDb.Table("ID,DeviceID,BranchID,CountryID,Timestamp,Count,Gender,Age",
                Count(tabA, north, 10, 4), Count(tabA, south, 11, 3), Count(tabA, north, 10, 6), Count(tabB, north, 10, 9));
            // Only Space and _rawdata are set. _rawdata starts empty; the export later reads the
            // raw rows the load put there.
            object vm = Activator.CreateInstance(Console008.Type("ViewModels.CountMeCtrlVM"));
            Console008.Set(vm, "Space", space);
            Console008.Set(vm, "_rawdata", new List<UserCount_Ex>());

            // What one device's load does for the chart tab of 6 May: both stores, the day to its last second.
            var counted = (CountMeResult)Console008.Call(vm, "LoadDeviceCountMe", space, tabA, new List<Branch_Ex> { north, south }, Day, Day.AddDays(1).AddSeconds(-1));
            Assert.Equal("2024-05-06 23:59:59", f.Selects.Last().Values["@ToTime"]);
            // Counts are merged per hour and store: North at hour 10 is 4 + 6 = 10, South is 3,
            // and the total is 13.
            Assert.Equal(13, counted._Count);
            Assert.Equal(new int?[] { 10, 3 }, counted._Results.Select(r => r._Count));

            CountMeResultSet results = new CountMeResultSet(null) { Data = { counted }, Devices = { tabA }, Branches = { south, north } };
            string path = TestFiles.New(".xlsx");
            new ExportExcelCountMe().Export("06/05/2024", results, (List<UserCount_Ex>)Console008.Get(vm, "_rawdata"), path);
            using (ExcelPackage p = new ExcelPackage(new FileInfo(path)))
            {
                // The date label's slashes turn into dashes in the sheet name.
                ExcelWorksheet graph = p.Workbook.Worksheets["Graph Data for 06-05-2024"];
                // The graph sheet puts the device name in B1 and each store with its count below
                // it, leaves row 4 empty and totals in row 5. Numbers come back from EPPlus as
                // doubles.
                Assert.Equal(new object[] { "Tab A", "North", 10d, "South", 3d, "Total", 13d },
                    new[] { graph.Cells["B1"], graph.Cells["A2"], graph.Cells["B2"], graph.Cells["A3"], graph.Cells["B3"], graph.Cells["A5"], graph.Cells["B5"] }.Select(c => c.Value));
                ExcelWorksheet pivot = p.Workbook.Worksheets["Pivot Data"];
                // The pivot data sheet holds a header row plus Tab A's three raw rows, so it ends
                // at row 4.
                Assert.Equal(4, pivot.Dimension.End.Row);
                Assert.Equal(new object[] { "Tab A", "South", 3d }, new[] { pivot.Cells["A2"].Value, pivot.Cells["B2"].Value, pivot.Cells["D2"].Value });
            }
        }

        [Fact]
        public void Customer_count_reads_both_directions_of_two_way_sensors_and_halves_one_way_counts()
        {
            TestDb f = new TestDb();
            Sensor_Ex door = new Sensor_Ex { _ID = Guid.NewGuid(), _Bidirectional = true, SqlFactory = f };
            Sensor_Ex aisle = new Sensor_Ex { _ID = Guid.NewGuid(), _Bidirectional = false, SqlFactory = f };
            // The door's rows for directions 1 and 2 are read as they are. For the one-way aisle,
            // the direction 0 count of 7 halves to 3.5 and is expected as 4, and its direction 1
            // row of 99 is not read.
            f.Tables["SensorData"] = TestDb.Table("SensorID,Timestamp,Direction,Count",
                new object[] { door._ID, Day.AddHours(10), (short)1, 5 },
                new object[] { door._ID, Day.AddHours(10), (short)2, 3 },
                new object[] { aisle._ID, Day.AddHours(11), (short)0, 7 },
                new object[] { aisle._ID, Day.AddHours(11), (short)1, 99 });

            // The dashboard's read for a day report (from and to the same date); its state is not read.
            object vm = FormatterServices.GetUninitializedObject(Console008.Type("ViewModels.CustCountDashboardVM2"));
            // Result blocks until the task ends; a failure would surface as an AggregateException.
            var read = ((Task<List<SensorData_Ex>>)Console008.Call(vm, "GetSensorEntriesAsync", new List<Sensor_Ex> { door, aisle }, Day, Day)).Result;

            Assert.Equal(new[] { "1:5", "2:3", "0:4" }, read.Select(d => d._Direction + ":" + d._Count));
            // From goes out as given. To keeps the same date but may carry a time of day, so only
            // its Date part is compared.
            Assert.Equal(Day, f.Selects[0].Values["@FromDate"]);
            Assert.Equal(Day, ((DateTime)f.Selects[0].Values["@ToDate"]).Date);
        }

        [Fact]
        public void Customer_count_presets_of_the_company_are_read_once_login_has_set_the_company()
        {
            // The login fixture's tables are reused; their first Company row is the company that
            // login sets.
            TestDb f = WorkspaceLoginTests.Tables(DateTime.Now.AddDays(30));
            Guid company = (Guid)f.Tables["Company"].Rows[0]["ID"];
            // Of the two presets, only the one carrying that company's ID should come back.
            f.Tables["SensorSel"] = TestDb.Table("ID,CompanyID,Name", new object[] { 1, company, "Entrances" }, new object[] { 2, Guid.NewGuid(), "Elsewhere" });
            Workspace space = new Workspace { _SqlFactory = f, _Name = "anna@shop.example", _Passsword = "s3cret" };
            List<string> presets = null;
            // What the dashboard's view-model does on that change (CustCountDashboardVM2.CompanyChanged, RefreshPresets).
            space.PropertyChanged += (s, e) =>
            {
                // The handler runs when Login raises the _Company change. If it never runs,
                // presets stays null and the last assertion fails.
                if (e.PropertyName == "_Company" && space._Company != null)
                    presets = SensorSel_Ex.FindByCompany(space._SqlFactory, (Guid)space._Company._ID).Select(p => p._Name).ToList();
            };

            // The login message is shown as the failure text if Login returns false.
            Assert.True(space.Login(), space._LoginMessage);
            Assert.Equal(new[] { "Entrances" }, presets);
        }

        /// <summary>
        /// The numbers alternate hour and count, so Counts("S", 1, 10, 4, 12, 2) maps hour 10 to 4
        /// and hour 12 to 2 for direction 1.
        /// </summary>
        static object Counts(string selection, int direction, params int[] hourCounts)
        {
            var counts = new Dictionary<DateTime, int>();
            for (int i = 0; i < hourCounts.Length; i += 2)
                counts[Day.AddHours(hourCounts[i])] = hourCounts[i + 1];
            return Console008.Make("Helpers.CuCExportData", "selection", selection, "direction", direction, "counts", counts);
        }

        [Fact]
        public void Customer_count_export_fills_every_hour_and_pivots_the_counts_showing_only_the_chosen_direction()
        {
            // The door's In data (direction 1) has hours 10 and 12; its Out data (direction 2) has
            // only hour 10.
            IList data = Console008.ListOf("Helpers.CuCExportData", Counts("Sensor 'Door'", 1, 10, 4, 12, 2), Counts("Sensor 'Door'", 2, 10, 3));
            // Filter on with "In" ticked (as CustCountDashboardCtrl2 builds it), no month grouping.
            object options = Console008.Make("Helpers.CuCExportParams", "Pivot", true, "FilterDirection", 1);
            string path = TestFiles.New(".xlsx");

            // The export runs from hour 9 to hour 12, which gives four hour rows (9, 10, 11 and
            // 12) on rows 3 to 6. That is why the grid ends at row 6.
            Console008.Call(Activator.CreateInstance(Console008.Type("Helpers.ExportExcelCuCount"), true), "ExportPlain", data, Day.AddHours(9), Day.AddHours(12), path, options);

            using (ExcelPackage p = new ExcelPackage(new FileInfo(path)))
            {
                // The pivot sheet is expected to come first in the workbook.
                Assert.Equal("Customer Count Pivot", p.Workbook.Worksheets.First().Name);
                ExcelWorksheet grid = p.Workbook.Worksheets["Customer Count Data"];
                // The quotes around the sensor name are dropped in the header. Direction 1 is
                // headed In and direction 2 Out.
                Assert.Equal(new object[] { "Sensor Door", "In", "Out" }, new[] { grid.Cells["B1"].Value, grid.Cells["B2"].Value, grid.Cells["C2"].Value });
                Assert.Equal(6, grid.Dimension.End.Row);
                // Hours without data are filled with zero: the In column reads 0, 4, 0, 2 for
                // hours 9 to 12, and C4 is Out at hour 10, which is 3.
                Assert.Equal(new object[] { 0d, 4d, 0d, 2d }, Enumerable.Range(3, 4).Select(r => grid.Cells[r, 2].Value));
                Assert.Equal(3d, grid.Cells["C4"].Value);

                ExcelWorksheet flat = p.Workbook.Worksheets["Customer Count Pivot Data"];
                // The flat sheet has one row per stored count, three in all, each labelled by its
                // direction.
                Assert.Equal(new object[] { "In", "Out", "In" }, Enumerable.Range(2, 3).Select(r => flat.Cells[r, 2].Value));

                XmlDocument pivot = p.Workbook.Worksheets["Customer Count Pivot"].PivotTables.Single().PivotTableXml;
                var ns = new XmlNamespaceManager(pivot.NameTable);
                ns.AddNamespace("m", pivot.DocumentElement.NamespaceURI);
                // The second pivot field's items: the first is shown, the second carries h="1" and
                // is hidden, and the last carries neither attribute. With FilterDirection 1, only
                // In stays visible.
                XmlNodeList items = pivot.SelectNodes("//m:pivotField[2]/m:items/m:item", ns);
                Assert.Equal(new[] { "0:", "1:1", ":" }, items.Cast<XmlElement>().Select(i => i.GetAttribute("x") + ":" + i.GetAttribute("h")));
            }
        }

        [Fact]
        public void Customer_count_compare_of_a_year_puts_the_counts_under_their_period_header()
        {
            // The period type is parsed by name from the internal enum. One count of 5 is stored
            // on the first day of the year.
            var year = Console008.Make("Helpers.CuCMainCompData", "TimeSpanDesc", "Year 2024", "TimeSpanType", Enum.Parse(Console008.Type("ViewModels.CustCountRepType"), "Year"),
                "FromDate", new DateTime(2024, 1, 1), "ToDate", new DateTime(2024, 12, 31), "SelectionDescr", "Door", "Direction", 1,
                "data", new Dictionary<DateTime, int> { { new DateTime(2024, 1, 1), 5 } });
            using (ExcelPackage p = new ExcelPackage())
            {
                ExcelWorksheet ws = p.Workbook.Worksheets.Add("Compare");
                // The comparison block starts at row 1, column 1 of an empty sheet.
                Console008.Call(Activator.CreateInstance(Console008.Type("Helpers.ExportExcelCuCount"), true), "PutCompData", ws, 1, 1, Console008.ListOf("Helpers.CuCMainCompData", year));

                // Month and day label the rows in A and B; the period's header and counts share C.
                Assert.Equal(new object[] { 1, 1, "Year 2024", 5 }, new[] { ws.Cells["A5"].Value, ws.Cells["B5"].Value, ws.Cells["C1"].Value, ws.Cells["C5"].Value });
            }
        }

        /// <summary>
        /// Calls a static method of DateUtils by name, through Call's Type branch.
        /// </summary>
        static object Dates(string method, params object[] args) { return Console008.Call(Console008.Type("Helpers.DateUtils"), method, args); }

        [Fact]
        public void Report_periods_start_on_monday_quarter_and_month_and_store_times_convert_across_clock_changes()
        {
            // WeekOf takes a Sunday evening back to the Monday that starts its week, at midnight.
            DateTime sunday = new DateTime(2024, 5, 12, 18, 0, 0);
            Assert.Equal(Day, Dates("WeekOf", sunday));
            // QuarterOf gives the first day of the quarter: mid-May maps to April 1 and the last
            // day of December to October 1.
            Assert.Equal(new DateTime(2024, 4, 1), Dates("QuarterOf", sunday));
            Assert.Equal(new DateTime(2024, 10, 1), Dates("QuarterOf", new DateTime(2024, 12, 31)));
            // Months are counted inclusive of both ends: January 15 to March 10 gives 3, although
            // less than two whole months pass.
            Assert.Equal(3, Dates("MonthSpan", new DateTime(2024, 1, 15), new DateTime(2024, 3, 10)));

            // In summer the zone is UTC+2, so 12:00 UTC reads 14:00. In winter it is UTC+1, so
            // 12:00 local is 11:00 UTC.
            Assert.Equal(new DateTime(2024, 7, 1, 14, 0, 0), Dates("UtcToTz", new DateTime(2024, 7, 1, 12, 0, 0, DateTimeKind.Utc), "Europe/Amsterdam"));
            Assert.Equal(new DateTime(2024, 1, 15, 11, 0, 0), Dates("TzToUtc", new DateTime(2024, 1, 15, 12, 0, 0), "Europe/Amsterdam"));
            // A wall time skipped in spring moves on by the gap; one seen twice in autumn takes summer time.
            Assert.Equal(new DateTime(2024, 3, 31, 1, 30, 0), Dates("TzToUtc", new DateTime(2024, 3, 31, 2, 30, 0), "Europe/Amsterdam"));
            // Spring: 2:30 does not exist and becomes 3:30 summer time, which is 1:30 UTC. Autumn:
            // 2:30 taken as summer time is 0:30 UTC.
            Assert.Equal(new DateTime(2024, 10, 27, 0, 30, 0), Dates("TzToUtc", new DateTime(2024, 10, 27, 2, 30, 0), "Europe/Amsterdam"));
        }

        [Fact]
        public void Questionnaire_results_of_the_period_are_narrowed_to_the_chosen_devices_and_stores()
        {
            Guid tab = Guid.NewGuid(), kiosk = Guid.NewGuid(), north = Guid.NewGuid(), south = Guid.NewGuid();
            TestDb f = new TestDb();
            Questionnarie_Ex q = new Questionnarie_Ex { _ID = Guid.NewGuid(), SqlFactory = f };
            // Builds a Qresult row in the column order below: store and device IDs, a timestamp at
            // hour 9 of Day and the count, with nulls elsewhere.
            Func<Guid, Guid, int, object[]> result = (store, device, count) => new object[] { Guid.NewGuid(), q._ID, Guid.NewGuid(), store, null, device, null, Day.AddHours(9), count, null, null };
            f.Tables["Qresult"] = TestDb.Table("ID,QuestionnarieID,AnswerID,BranchID,PositionID,DeviceID,FreeComment,Timestamp,Count,Gender,Age",
                result(north, tab, 3), result(north, kiosk, 2), result(south, tab, 5));

            // Only Tab at North matches both lists, so only its count of 3 is returned.
            Assert.Equal(new int?[] { 3 }, q.GetResults(Day, Day.AddDays(1).AddSeconds(-1), new List<Guid> { tab }, new List<Guid> { north }).Select(r => r._Count));
            // An empty store list applies no store filter, so Tab's rows at both stores are
            // returned, 3 and 5.
            Assert.Equal(new int?[] { 3, 5 }, q.GetResults(Day, Day, new List<Guid> { tab }, new List<Guid>()).Select(r => r._Count));
            // With both lists empty, all three rows are returned.
            Assert.Equal(3, q.GetResults(Day, Day, new List<Guid>(), new List<Guid>()).Count);
            // Selects[0] is the first GetResults call, whose end was passed as one second before
            // the next day.
            Assert.Equal(q._ID, f.Selects[0].Values["@QuestionnarieID"]);
            Assert.Equal(Day.AddDays(1).AddSeconds(-1), f.Selects[0].Values["@End"]);
        }

        [Fact]
        public void Smiley_report_fills_the_store_and_hour_blocks_points_their_charts_at_them_and_drops_the_charts_a_day_lacks()
        {
            // A report template as the code reads it: a "Report" sheet with the five named charts, six series each.
            MemoryStream template = new MemoryStream();
            using (ExcelPackage p = new ExcelPackage())
            {
                ExcelWorksheet report = p.Workbook.Worksheets.Add("Report");
                p.Workbook.Worksheets.Add("Data");
                // Five named charts with six series each all point at placeholder ranges on Data,
                // to be re-pointed by the report.
                foreach (string name in new[] { "ByStore", "ByHour", "ByWeekday", "ByDoM", "Last10" })
                {
                    ExcelChart chart = report.Drawings.AddChart(name, eChartType.ColumnStacked);
                    for (int s = 0; s < 6; s++)
                        chart.Series.Add("Data!B2:B3", "Data!A2:A3");
                }
                p.SaveAs(template);
            }
            // The stream is rewound so SmileyReport reads the template from its start.
            template.Position = 0;
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North" }, south = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "South" };
            // North has three 5-star ratings and one 1-star rating at hour 10; South has two
            // 3-star ratings at hour 15.
            var raw = new List<SmileyRepRaw>
            {
                new SmileyRepRaw { BranchID = north._ID.Value, Rating = 5, Count = 3, Timestamp = Day.AddHours(10) },
                new SmileyRepRaw { BranchID = north._ID.Value, Rating = 1, Count = 1, Timestamp = Day.AddHours(10) },
                new SmileyRepRaw { BranchID = south._ID.Value, Rating = 3, Count = 2, Timestamp = Day.AddHours(15) }
            };

            SmileyReport rep = new SmileyReport(template);
            // A day report runs from Day to Day. Update is expected to return true once the blocks
            // are filled.
            Assert.True(rep.Update(new List<Branch_Ex> { north, south }, new Dictionary<DateTime, List<SmileyRepRaw>> { { Day, raw } }, SmileyReport.RepType.Day, Day, Day));
            MemoryStream saved = new MemoryStream();
            rep.Save(saved);
            // The saved stream is rewound before EPPlus reads it back.
            saved.Position = 0;

            using (ExcelPackage p = new ExcelPackage(saved))
            {
                ExcelWorksheet data = p.Workbook.Worksheets["Data"];
                // Columns B to F count ratings 1 to 5, and the name carries a score. North
                // averages (5·3 + 1·1) / 4 = 4, so (4 − 1) / 4 · 100 gives 75. South's 3 gives 50.
                Assert.Equal(new object[] { "North (75)", 1d, 0d, 0d, 0d, 3d, "South (50)" }, new[] { "A2", "B2", "C2", "D2", "E2", "F2", "A3" }.Select(a => data.Cells[a].Value));
                // The hour block starts at column I: hour 10 on row 12, 3 five-star and 1 one-star ratings.
                Assert.Equal(new object[] { "Hour", 10d, 1d, 3d, 75d }, new[] { "I1", "I12", "J12", "N12", "O12" }.Select(a => data.Cells[a].Value));
                // Only the store and hour charts remain; the weekday, day-of-month and last-ten
                // charts are removed for a day report.
                Assert.Equal(new[] { "ByStore", "ByHour" }, p.Workbook.Worksheets["Report"].Drawings.Select(d => d.Name));
                ExcelChart byHour = (ExcelChart)p.Workbook.Worksheets["Report"].Drawings["ByHour"];
                // The hour chart's series are re-pointed at rows 2 to 25, one row per hour, in
                // column J.
                Assert.Contains("$J$2:$J$25", byHour.ChartXml.OuterXml);
            }
        }
    }
}
