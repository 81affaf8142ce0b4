/*
 * Drives the company-setup parts of the Workspace against an in-memory TestDb that holds only the
 * tables each screen reads. Each test then checks what the code wrote (f.Writes), the service
 * calls LocalServices recorded, and the lists the Workspace rebuilt. The static company and
 * country ids tie together the rows seeded by hand and the workspaces that Space builds. The
 * constructor resets LocalServices before every test. The default-content test also uses the local
 * blob storage and a work folder on disk, and the sensor import runs its PrescanFile and Import
 * steps through Console008.Call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BririLor;
using BriveTec.Helpers;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The management screens that set a company up: default content, sensors and their data,
    /// employees, users, devices-report recipients, server policies and subscription states.
    /// </summary>
    public class ManagementSetupTests
    {
        /// <summary>
        /// Static, so every test and every seeded row in this class share one company and one
        /// country, and Space-built workspaces find the rows keyed by them. OtherCompanyID marks
        /// rows that a company-filtered query must leave out.
        /// </summary>
        static readonly Guid CompanyID = Guid.NewGuid(), CountryID = Guid.NewGuid(), OtherCompanyID = Guid.NewGuid();

        /// <summary>
        /// xUnit creates a new instance for each test, so this reset runs before every test and
        /// keeps one test's service answers and recorded calls out of the next.
        /// </summary>
        public ManagementSetupTests()
        {
            LocalServices.Reset();
        }

        /// <summary>
        /// Skips Login: the company, country and environment are set directly, so methods that read
        /// them can run against the given TestDb alone.
        /// </summary>
        static Workspace Space(TestDb f)
        {
            return new Workspace
            {
                _SqlFactory = f,
                _Company = new Company_Ex { _ID = CompanyID, _CountryID = CountryID },
                _SelectedCountry = new Country_Ex { _ID = CountryID },
                _Environment = "test"
            };
        }

        /// <summary>
        /// syncPolicy defaults to 0. In the sync-policy test, 0 puts a store in
        /// _OnlyCoudStoresSyncPolicy and 2 puts it in _LocalAndCloudStoresSyncPolicy.
        /// </summary>
        static Branch_Ex Store(string name, byte syncPolicy = 0)
        {
            return new Branch_Ex { _ID = Guid.NewGuid(), _Name = name, _CountryID = CountryID, _DeviceSyncPolicy = syncPolicy };
        }

        [Fact]
        public void After_login_default_content_fetches_the_template_files_of_the_global_container_and_the_country_logo()
        {
            // Login reads this setting, and the assertion after login shows it names
            // _GlobalContainer.
            TestSettings.Set("ContainerNameGlobal", "global");
            Guid template = Guid.NewGuid(), logo = Guid.NewGuid();
            // Five text fields with codes 0 to 4, each given a style row for the template below.
            Guid[] fields = Enumerable.Range(0, 5).Select(i => Guid.NewGuid()).ToArray();
            // The login test's user, of this class's company and country.
            TestDb f = WorkspaceLoginTests.Tables(DateTime.Now.AddDays(30));
            // A chained assignment sets all three columns to one value, so the login user, its
            // company row and its country row match the static ids.
            f.Tables["PmUser"].Rows[0]["CompanyID"] = f.Tables["Country"].Rows[0]["CompanyID"] = f.Tables["Company"].Rows[0]["ID"] = CompanyID;
            f.Tables["PmUser"].Rows[0]["CountryID"] = f.Tables["Company"].Rows[0]["CountryID"] = f.Tables["Country"].Rows[0]["ID"] = CountryID;
            // The single template has a logo (LogoID is the Media row below, HasLogo true,
            // LogoLeft true) and no font, price or svg.
            f.Tables["TagTemplate"] = TestDb.Table("ID,CountryID,Name,BackgroundColor,HasTitle,Subtitle,HasSubtitle,FontID,HasFont,LogoID,HasLogo,LogoRight,LogoLeft,HasPrice,CurrencyID,SvgUserID,HasUserSvg,HasAppSvg,SvgAppID,Version",
                new object[] { template, CountryID, "Tag", "#FFFFFF", true, "Sub", true, null, false, logo, true, false, true, false, null, null, false, false, null, "1" });
            f.Tables["TagTextField"] = TestDb.Table("ID,Type,Code", fields.Select((id, i) => new object[] { id, "text", i }).ToArray());
            f.Tables["TagTextFieldStyle"] = TestDb.Table("ID,TagTemplateID,TagTextFieldID,FontColor,FontSize,Weight",
                fields.Select(id => new object[] { Guid.NewGuid(), template, id, "#000000", 10, "bold" }).ToArray());
            // The Path starts with the company container's name, and the rest, with backslashes,
            // is the name of the logo blob uploaded below in that container.
            f.Tables["Media"] = TestDb.Table("ID,Type,Name,CountryID,Data,DeviceID,CompanyID,No,Path,Hash",
                new object[] { logo, "Logo", "logo.png", CountryID, null, null, CompanyID, null, CompanyID.ToString("N") + "\\NL\\DefaultContentTemplate\\Logo\\logo.png", "h" });
            CloudBlobClient blobs = CloudStorageAccount.Parse(LocalBlobStorage.ConnectionString).CreateCloudBlobClient();
            CloudBlobContainer global = blobs.GetContainerReference("global");
            global.CreateIfNotExists();
            // The script's placeholders are filled by SaveHtml. With a width of 432 the preview
            // reads "logo.png visible 432", so logoname becomes the logo's file name,
            // LogoVisibility becomes visible and _HtmlWidth_ becomes the width.
            global.GetBlockBlobReference("DefaultContentTemplate/defaultdata.js").UploadText("logoname LogoVisibility _HtmlWidth_");
            global.GetBlockBlobReference("DefaultContentTemplate/index.html").UploadText("<html/>");
            // The company's container is named by its id in "N" format (32 hex digits, no dashes),
            // the same form as the Media path's first part.
            CloudBlobContainer company = blobs.GetContainerReference(CompanyID.ToString("N"));
            company.CreateIfNotExists();
            company.GetBlockBlobReference("NL/DefaultContentTemplate/Logo/logo.png").UploadText("png");
            // The work folder is used as a prefix with no separator added: the checks below read
            // work + "DefaultContentTemplate/...".
            string work = TestFiles.New("/");
            Workspace space = new Workspace { _SqlFactory = f, _Name = "anna@shop.example", _Passsword = "s3cret", _WorkFolder = work };
            Assert.True(space.Login(), space._LoginMessage);
            Assert.Equal("global", space._GlobalContainer.Name);

            // LoadDefaultContent puts the template's files from the global container and the
            // country's logo from the company container into the work folder's
            // DefaultContentTemplate.
            Assert.True(space.LoadDefaultContent());
            Assert.Equal("<html/>", File.ReadAllText(work + "DefaultContentTemplate/index.html"));
            Assert.Equal("png", File.ReadAllText(work + "DefaultContentTemplate/logo.png"));
            Assert.Equal("global", space._SelectedTagTemplate._GlobalContainer.Name);

            // The preview the screen writes on each change is made from the fetched script.
            TagTemplate_Ex tag = space._SelectedTagTemplate;
            tag._HtmlHeight = "768";
            tag._HtmlWidth = "432";
            // The height of 768 does not appear in the result because the fetched script has no
            // placeholder for it.
            tag.SaveHtml();
            Assert.Equal("logo.png visible 432", File.ReadAllText(work + "DefaultContentTemplate/data.js"));

            // Revert logo puts the stored logo back in place of the preview's.
            File.WriteAllText(work + "DefaultContentTemplate/logo.png", "dropped");
            // The local logo is overwritten first, so that the stored "png" text coming back shows
            // RevertLogo copied the blob again.
            Assert.True(tag.RevertLogo(space._Container));
            Assert.Equal("png", File.ReadAllText(work + "DefaultContentTemplate/logo.png"));
        }

        [Fact]
        public void A_new_sensor_is_valid_only_with_its_interval()
        {
            // The editor's new sensor, as its form reads (its empty device id box) and fills it; SensorsCtrlVM.SaveSensor
            // refuses it while it has errors (the view-model, a dependency object showing message boxes, does not load here).
            Sensor_Ex sensor = new Sensor_Ex();
            // A new sensor's device id starts null, the value an empty device id box gives.
            Assert.Null(sensor._NewDeviceID);
            sensor._Name = "Front door";
            sensor._NewDeviceID = "40001076";
            // A name and a device id are not enough; only the interval clears the errors.
            Assert.True(sensor.HasErrors());
            sensor._IntervalLength = 900;
            Assert.False(sensor.HasErrors());
        }

        /// <summary>
        /// One StorageEnter record with its interval fixed at 3600. The tests show TimeRecord is
        /// read day first.
        /// </summary>
        static string Entry(string sensor, string time, int countIn, int countOut)
        {
            return "<StorageEnter><ID_Enter>" + sensor + "</ID_Enter><TimeRecord>" + time + "</TimeRecord><_Interval>3600</_Interval><SumIn>" + countIn + "</SumIn><SumOut>" + countOut + "</SumOut></StorageEnter>";
        }

        [Fact]
        public void Sensor_data_import_stores_both_directions_of_a_known_sensor_keeps_higher_counts_and_skips_unknown_sensors()
        {
            // The stored hour. An 11:00 record lands on 10:00, and a 00:30 record lands on 23:30
            // of the previous day, so records are stored one hour before their TimeRecord.
            Guid door = Guid.NewGuid();
            DateTime ten = new DateTime(2024, 5, 6, 10, 0, 0);
            TestDb f = new TestDb();
            // Bidirectional with ReverseInOut, so SumIn and SumOut go to the two directions
            // swapped.
            f.Tables["Sensor"] = TestDb.Table("ID,BranchID,Name,DeviceId,Bidirectional,ReverseInOut,IntervalLength,Notes",
                new object[] { door, Guid.NewGuid(), "Door", "40001076", true, true, 3600, null });
            // A count of 9 already stored for direction 2 at that hour, higher than the 7 the file
            // brings for it.
            f.Tables["SensorData"] = TestDb.Table("SensorID,Timestamp,Direction,Count", new object[] { door, ten, (short)2, 9 });
            string xml = TestFiles.New(".xml");
            // The records stand one after another, as an export without line breaks writes them.
            File.WriteAllText(xml, "<Data>" + Entry("40001076", "06/05/2024 11:00:00", 7, 5) + Entry("99", "06/05/2024 11:00:00", 1, 1) + "</Data>");
            ImportSensorData import = new ImportSensorData(Space(f));
            // The prescan counts both records, including the one whose sensor is unknown.
            Assert.Equal(2, Console008.Call(import, "PrescanFile", xml));
            Console008.Call(import, "Import", xml, null);

            Assert.Null(import.myException);
            // In and out are reversed for this sensor; the stored 9 of direction 2 stays above the 7 read.
            TestDb.Command insert = f.Writes.Single();
            Assert.Equal(new object[] { door, ten, (short)1, 5 }, new[] { insert.Values["@SensorID"], insert.Values["@Timestamp"], insert.Values["@Direction"], insert.Values["@Count"] });
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { import.RecordsCreated, import.RecordsNotUpdated, import.SensorsFound, import.SensorsNotFound });

            // A record of the midnight hour is stored in the last hour of the day before.
            File.WriteAllText(xml, "<Data>" + Entry("40001076", "07/05/2024 00:30:00", 3, 2) + "</Data>");
            Console008.Call(import, "Import", xml, null);
            Assert.Null(import.myException);
            Assert.Equal(new DateTime(2024, 5, 6, 23, 30, 0), f.Writes.Last().Values["@Timestamp"]);
        }

        [Fact]
        public void Employees_load_by_activity_a_taken_code_is_not_saved_and_an_import_updates_known_codes_and_adds_new_ones()
        {
            Guid anna = Guid.NewGuid(), bert = Guid.NewGuid();
            TestDb f = new TestDb();
            f.Tables["Employee"] = TestDb.Table("ID,CompanyID,Code,FName,LName,Phone,Email,Inactive",
                new object[] { anna, CompanyID, "E2", "Anna", "Lee", "", "", false },
                new object[] { bert, CompanyID, "E1", "Bert", "Moe", "", "", true });
            Workspace space = Space(f);

            // Loads in the background. _EmployeesResolved is the flag to wait on before reading
            // the lists.
            space.LoadAsyncEmployees();
            Wait.Until(() => space._EmployeesResolved);
            // Listed in code order, E1 before E2, although the table holds E2 first.
            Assert.Equal(new[] { "E1", "E2" }, space._AllEmployees.Select(e => e._Code));
            Assert.Equal(new[] { anna }, space._ActiveEmployees.Select(e => e._ID.Value));
            Assert.Equal(new[] { bert }, space._InactiveEmployees.Select(e => e._ID.Value));

            // Anna, selected in the list, is deactivated (the services clear her data) and activated again.
            List<Employee_Ex> selected = space._SearchedEmployeeList.Where(e => e._ID == anna).ToList();
            // Deactivating moves the employee into _InactiveEmployees and makes the services get a
            // CleanInactivatedEmployeeData call that carries the employee's id.
            Assert.True(space.SetEmployeesInactive(selected, true));
            Assert.Equal(new[] { anna, bert }, space._InactiveEmployees.Select(e => e._ID.Value));
            Assert.Contains(anna.ToString(), LocalServices.WaitFor("CleanInactivatedEmployeeData").Body);
            Assert.True(space.SetEmployeesInactive(selected, false));
            Assert.Equal(new[] { anna }, space._ActiveEmployees.Select(e => e._ID.Value));
            // Each change is one write of the Inactive flag: true, then false.
            Assert.Equal(new object[] { true, false }, f.Writes.Select(w => w.Values["@Inactive"]));
            // Cleared so that the save and import below are checked from an empty write log and a
            // fresh call record.
            f.Writes.Clear();
            LocalServices.Reset();

            // Padded values: SaveEmployee trims them, as the written "E3", "Carl" and "Ng" show.
            space._NewEmployeeName = " Carl ";
            space._NewEmployeeLastName = " Ng ";
            space._NewEmployeeCode = " E2 ";
            space._NewEmployeePhone = "";
            space._NewEmployeeEmail = "";
            // Trimmed, " E2 " is the active employee's code, so the save is refused with no id and
            // writes nothing; the Single() below depends on that.
            Assert.False(space.SaveEmployee()._ID.HasValue);
            space._NewEmployeeCode = " E3 ";
            Assert.True(space.SaveEmployee()._ID.HasValue);
            Assert.Equal(new object[] { "E3", "Carl", "Ng", false }, new[] { "@Code", "@FName", "@LName", "@Inactive" }.Select(p => f.Writes.Single().Values[p]));

            // Anna is made inactive and the services clear her data; E4 is new.
            string sheet = TestFiles.Sheet(new object[] { "Code", "FirstName", "LastName", "Active", "Phone", "Email" },
                new object[] { "E2", "Anna", "Lee", 0, "", "" },
                new object[] { "E4", "Dana", "Oak", 1, "555", "" });
            List<Employee_Ex> imported = space.ImportEmployees(sheet);
            Assert.Equal(new[] { "E2", "E4" }, imported.Select(e => e._Code));
            // The import keeps the existing id for a known code instead of making a new one.
            Assert.Equal(anna, imported[0]._ID);
            Assert.Equal(new[] { true, false }, imported.Select(e => e._Inactive.Value));
            Assert.Equal(3, f.Writes.Count);
            Assert.Contains(anna.ToString(), LocalServices.WaitFor("CleanInactivatedEmployeeData").Body);
        }

        [Fact]
        public void A_butler_administrator_is_deleted_with_its_roles_and_the_store_plan_right_is_saved()
        {
            Guid last = Guid.NewGuid(), other = Guid.NewGuid(), role = Guid.NewGuid();
            TestDb f = new TestDb();
            f.Tables["ButlerUser"] = TestDb.Table("ID,BranchID,Email,Password,ComID,PassChanged,Name",
                new object[] { last, Guid.NewGuid(), "b@north.example", "x", CompanyID.ToString(), false, "b@north.example" },
                new object[] { other, Guid.NewGuid(), "a@south.example", "x", CompanyID.ToString(), false, "a@south.example" });
            f.Tables["ButlerUserRole"] = TestDb.Table("UserID,RoleID", new object[] { last, role });
            Workspace space = Space(f);

            space.LoadButlerUsersAsync();
            Wait.Until(() => space._ButlerUsersResolved);
            // The list is ordered by name: the second seeded row's name sorts first, so index 1 is
            // the first row, the one with a role.
            ButlerUser_Ex user = space._ButlerUsers[1];
            Assert.Equal(last, user._ID);
            Assert.True(space.CheckLastButlerUser(user));
            Assert.True(space.DeleteButlerUser(user));
            // The role row is deleted first, then the user row by its id.
            Assert.Equal(new object[] { last, role }, new[] { f.Writes[0].Values["@UserID"], f.Writes[0].Values["@RoleID"] });
            Assert.Matches("(?i)^delete .*ButlerUser .*ID = @ID", f.Writes[1].Query);
            Assert.Equal(last, f.Writes[1].Values["@ID"]);

            // With writes failing, the delete reports false instead of throwing.
            f.FailWrites = true;
            Assert.False(space.DeleteButlerUser(space._ButlerUsers[0]));

            // The "can change the store plan" box writes the company's setting.
            f.FailWrites = false;
            space._CompanyConfig = new CompanyConfig_Ex { SqlFactory = f, _ID = Guid.NewGuid(), _CompanyID = CompanyID };
            space._CompanyConfig._ButlerChangeSp = true;
            space._CompanyConfig.Update();
            Assert.Equal(true, f.Writes.Last().Values["@ButlerChangeSp"]);
        }

        [Fact]
        public void A_store_moves_between_sync_policies_only_when_the_services_take_the_change()
        {
            // North and South use the default policy 0; East uses 2.
            Branch_Ex north = Store("North"), south = Store("South"), east = Store("East", 2);
            Workspace space = Space(new TestDb());
            space._Branches = new ObservableCollection<Branch_Ex> { north, south, east };
            Assert.Equal(new[] { north, south }, space._OnlyCoudStoresSyncPolicy);
            Assert.Equal(new[] { east }, space._LocalAndCloudStoresSyncPolicy);

            LocalServices.Answer("ChangeStoreServerPolicies", "true");
            // With the services answering "true", the change is kept locally.
            // FilterSyncPolicyStores has to be called to rebuild the lists.
            Assert.True(space.ChangeStoreSyncPolicy(new List<Branch_Ex> { north }, 1));
            space.FilterSyncPolicyStores();
            Assert.Equal(new[] { south }, space._OnlyCoudStoresSyncPolicy);
            Assert.Equal(new[] { north }, space._OnlyLocalStoresSyncPolicy);
            string sent = LocalServices.Calls("ChangeStoreServerPolicies").Single().Body;
            Assert.Contains(north._ID.ToString(), sent);
            Assert.Contains("<policyType>0</policyType>", sent);

            LocalServices.Answer("ChangeStoreServerPolicies", "false");
            // With the answer "false" the call returns false and the store keeps its old policy.
            Assert.False(space.ChangeStoreSyncPolicy(new List<Branch_Ex> { south }, 2));
            Assert.Equal((byte)0, south._DeviceSyncPolicy);

            // The name search filters both lists case-insensitively without another Filter call:
            // "ORT" matches North but not South.
            space._StoreSyncPolicyNameSearch = "ORT";
            Assert.Empty(space._OnlyCoudStoresSyncPolicy);
            Assert.Equal(new[] { north }, space._OnlyLocalStoresSyncPolicy);
        }

        [Fact]
        public void A_subscription_state_is_saved_while_its_store_and_device_are_free_and_listed_for_its_company()
        {
            Guid north = Guid.NewGuid(), tab = Guid.NewGuid();
            // A 30-day period that ends one second before midnight.
            DateTime from = DateTime.Today, to = DateTime.Today.AddDays(30).AddSeconds(-1);
            TestDb f = new TestDb();
            // A state of another company, store and device, which the company finds must leave
            // out.
            f.Tables["SubscriptionState"] = TestDb.Table("ID,CompanyID,SubscriptionID,BranchID,DeviceID,Start,Finish,Price",
                new object[] { Guid.NewGuid(), OtherCompanyID, 2, Guid.NewGuid(), Guid.NewGuid(), from, to, "3" });

            // The new-entry form's save (SubStateControl.SaveNewSubStateAsync): the store and device have no state in
            // the period, so one is inserted; after it the period is taken and the next save is refused.
            Assert.Empty(SubscriptionState_Ex.FindByBranchDeviceInPeriod(f, north, tab, from, to));
            // Inserted once the period check above finds no state for this store and device, as
            // the form's save does.
            new SubscriptionState_Ex { SqlFactory = f, _ID = Guid.NewGuid(), _CompanyID = CompanyID, _SubscriptionID = 1, _BranchID = north, _DeviceID = tab, _Start = from, _Finish = to, _Price = "5" }.Insert();
            Assert.Single(SubscriptionState_Ex.FindByBranchDeviceInPeriod(f, north, tab, from, to));

            // Load with the filter on All and on Active (SubStateControl.LoadAsync) lists the company's state.
            foreach (List<SubscriptionState_Ex> listed in new[] { SubscriptionState_Ex.FindByCompany(f, CompanyID), SubscriptionState_Ex.FindByCompanyActive(f, CompanyID, DateTime.Now) })
                Assert.Equal(new object[] { 1, north, tab, from, to, "5" }, listed.Select(s => new object[] { s._SubscriptionID, s._BranchID, s._DeviceID, s._Start, s._Finish, s._Price }).Single());
        }
    }
}
