/*
 * Tests Workspace.Login against a TestDb whose rows Tables seeds: one user with its licence, the
 * storage keys, the company and its country. Other test classes reuse Tables, each with its own
 * licence end. Login checks the name and password, then the licence. On success it fills the user,
 * company, selected country, window texts, the company's blob container and the library root, and
 * it reads the company's own lists. A failed login leaves the Workspace with no user or company. A
 * later successful login on the same Workspace replaces every list with the new company's rows.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BririLor;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The login of the main window (Workspace.Login) against the program's own user table.
    /// </summary>
    public class WorkspaceLoginTests
    {
        /// <summary>
        /// These are created once for the class. Tables links the user, licence, company and
        /// country rows through these IDs.
        /// </summary>
        static readonly Guid Company = Guid.NewGuid(), Country = Guid.NewGuid(), User = Guid.NewGuid();

        /// <summary>
        /// licenceFinish becomes the License row's FinishTime. A past value makes Login refuse with
        /// the licence message, and a future one lets it pass. Each call returns a new TestDb, so
        /// callers may change its rows freely.
        /// </summary>
        internal static TestDb Tables(DateTime licenceFinish)
        {
            TestDb f = new TestDb();
            f.Tables["PmUser"] = TestDb.Table("ID,UserName,Password,RoleID,CompanyID,BranchID,CountryID,Email,FirstName,LastName,LastLogin,SaltedPassword,PasswordLastChanged,EmailVerified,TOTPSecret",
                new object[] { User, "anna@shop.example", "s3cret", null, Company, null, Country, "anna@shop.example", "Anna", null, null, null, null, null, null });
            f.Tables["License"] = TestDb.Table("ID,UserID,StartTime,FinishTime,SubscriptionID",
                new object[] { Guid.NewGuid(), User, DateTime.Now.AddYears(-1), licenceFinish, null });
            // Both storage key columns point at the local blob storage, so the company's container
            // and library live there.
            f.Tables["StorageKey"] = TestDb.Table("ID,AzureStorageKey,PmAppsStorageKey",
                new object[] { Guid.NewGuid(), LocalBlobStorage.ConnectionString, LocalBlobStorage.ConnectionString });
            f.Tables["Company"] = TestDb.Table("ID,Title,CountryID,Vat,City,Address,State,PostalCode,Color",
                new object[] { Company, "Shops Ltd", Country, null, null, null, null, null, null });
            f.Tables["Country"] = TestDb.Table("ID,Name,Code,CompanyID,Branches,LastChangeTimestamp",
                new object[] { Country, "Netherlands", "NL", Company, 3, 0L });
            return f;
        }

        [Fact]
        public void A_user_with_a_valid_licence_logs_in_to_its_company_country_and_library()
        {
            // The name is padded with spaces and the login still succeeds, so Login trims it
            // before matching.
            Workspace space = new Workspace { _SqlFactory = Tables(DateTime.Now.AddDays(30)), _Name = " anna@shop.example ", _Passsword = "s3cret" };
            ConcurrentQueue<string> raised = new ConcurrentQueue<string>();
            space.PropertyChanged += (s, e) => raised.Enqueue(e.PropertyName);

            Assert.True(space.Login(), space._LoginMessage);

            Assert.True(space._LogedIn);
            Assert.Equal(User, space._User._ID);
            Assert.Equal(Company, space._Company._ID);
            Assert.Equal(Country, space._SelectedCountry._ID);
            Assert.Equal("Logout", space._LoginBtnGroupHeader);
            Assert.Equal("Central App - Shops Ltd", space._WindowTitle);
            // The container is named after the company ID in its 32-digit form without hyphens,
            // and the library root carries the same name.
            Assert.Equal(Company.ToString("N"), space._Container.Name);
            // The media library is one root folder: the company's container.
            LibraryMedia_Ex root = space._Library.Single();
            Assert.Equal(Company.ToString("N"), root._ContainerName);
            Assert.Same(root, space._LibraryRootItem);
            Assert.NotNull(space._Branches);
            // The contents' and campaigns' filter lists of devices and stores are refreshed.
            Assert.Subset(new HashSet<string>(raised), new HashSet<string> { "_ContentMapDevices", "_ContentMapStores", "_ContentMapCampaignStores" });
        }

        [Fact]
        public void Login_is_refused_without_name_or_password_a_matching_password_or_a_licence_in_force()
        {
            // The licence ended a day ago, so only the attempt with the right password reaches the
            // licence check.
            TestDb f = Tables(DateTime.Now.AddDays(-1));
            Workspace space = new Workspace { _SqlFactory = f, _Name = "anna@shop.example", _Passsword = "" };
            // An empty password is refused before any query runs, which is why Selects stays
            // empty.
            Assert.False(space.Login());
            Assert.Empty(f.Selects);
            Assert.Equal("Fill user name and password.", space._LoginMessage);

            // The password differs only in case, so the comparison is case-sensitive.
            space._Passsword = "S3CRET";
            Assert.False(space.Login());
            Assert.Equal("Wrong user name or password.", space._LoginMessage);

            space._Passsword = "s3cret";
            Assert.False(space.Login());
            Assert.Equal("You have no valid licence.", space._LoginMessage);
            // A refused login leaves _LogedIn false and _User null.
            Assert.False(space._LogedIn);
            Assert.Null(space._User);
        }

        [Fact]
        public void The_next_login_reads_the_spots_detail_columns_subscriptions_devices_stores_and_groups_of_its_own_company_and_a_failed_one_stays_logged_out()
        {
            // The second company and its country ID are not in the Country table yet, so the
            // second user's first login fails.
            Guid other = Guid.NewGuid(), otherCountry = Guid.NewGuid();
            TestDb f = Tables(DateTime.Now.AddDays(30));
            // Bert, of another company whose country is not listed, has none either at first: his login fails in the lists.
            f.Tables["PmUser"].Rows.Add(Guid.NewGuid(), "bert@other.example", "pa55", null, other, null, null, null, null, null, null, null, null, null, null);
            // The licence belongs to the user row just added, so the licence check passes for that
            // user.
            f.Tables["License"].Rows.Add(Guid.NewGuid(), f.Tables["PmUser"].Rows[1]["ID"], DateTime.Now.AddYears(-1), DateTime.Now.AddDays(30), null);
            f.Tables["Company"].Rows.Add(other, "Other Ltd", otherCountry, null, null, null, null, null, null);
            // Each of the following tables holds one row for each company. Every login must
            // therefore read only its own company's or country's rows.
            f.Tables["Spot"] = TestDb.Table("ID,Name,CategoryID,CompanyID", new object[] { Guid.NewGuid(), "Door", null, Company }, new object[] { Guid.NewGuid(), "Desk", null, other });
            f.Tables["CompanyBranchDeviceColumn"] = TestDb.Table("ID,CompanyID,Detail,DetailName,DetailDataType",
                new object[] { Guid.NewGuid(), Company, "_Detail1", "Colour", "string" }, new object[] { Guid.NewGuid(), other, "_Detail1", "Size", "string" });
            f.Tables["Branch"] = TestDb.Table("ID,Name,CountryID,CompanyID", new object[] { Guid.NewGuid(), "North", Country, Company }, new object[] { Guid.NewGuid(), "South", otherCountry, other });
            f.Tables["PmGroup"] = TestDb.Table("ID,CountryID,Name,Type,ForCustomerCount", new object[] { Guid.NewGuid(), Country, "A shops", "Store", null },
                new object[] { Guid.NewGuid(), Country, "A tabs", "Device", null }, new object[] { Guid.NewGuid(), otherCountry, "B shops", "Store", null }, new object[] { Guid.NewGuid(), otherCountry, "B tabs", "Device", null });
            f.Tables["Subscription"] = TestDb.Table("ID,CompanyID,Start,Finish,No,Type,Product,ProductPricePeriod,ProductPriceValue",
                new object[] { 1, Company, new DateTime(2024, 1, 1), new DateTime(2030, 1, 1), 5, "Year", null, null, null },
                new object[] { 2, other, new DateTime(2024, 1, 1), new DateTime(2030, 1, 1), 3, "Year", null, null, null });
            f.Tables["Device"] = TestDb.Table("ID,Name,OsID,BrandID,Active,CompanyID,Code,Description,Price,LastChangeTimestamp",
                new object[] { Guid.NewGuid(), "Tab A", null, null, true, Company, "D1", null, null, 0L },
                new object[] { Guid.NewGuid(), "Tab B", null, null, true, other, "D2", null, null, 0L });
            Workspace space = new Workspace { _SqlFactory = f, _Name = "anna@shop.example", _Passsword = "s3cret" };
            Assert.True(space.Login(), space._LoginMessage);
            Assert.Equal("Door", space._Spots.Single()._Name);
            Assert.Equal("Colour", space._BdDetailsColumns.Single()._DetailName);
            // The lists the new subscription state form offers.
            Assert.Equal(new int?[] { 1 }, space._AllSubscriptions.Select(s => s._ID));
            Assert.Equal(new[] { "Tab A" }, space._Devices.Select(d => d._Name));
            // These flags are set here so the later login can be seen to reset them.
            space._StoreStatusResolved = space._StoreServerStatusResolved = true;
            // Campaigns and contents are read in the background, and the test waits until both are
            // loaded before logging in again.
            Wait.Until(() => space._CampaignsResolved && space._AllContents != null);

            // The other user's logins (after Logout, whose MainWindow parameter does not load without WPF, so it does not run).
            space._Name = "bert@other.example";
            space._Passsword = "pa55";
            Assert.False(space.Login());
            // The failed login resets the user, company, button header, window title and licence
            // details to their logged-out values.
            Assert.Equal(new object[] { null, null, "Login", "Central App", null }, new object[] { space._User, space._Company, space._LoginBtnGroupHeader, space._WindowTitle, space._LicenseDetails });

            // With a Country row for the second company, the same credentials now log in.
            f.Tables["Country"].Rows.Add(otherCountry, "Belgium", "BE", other, 1, 0L);
            ConcurrentQueue<string> raised = new ConcurrentQueue<string>();
            space.PropertyChanged += (s, e) => raised.Enqueue(e.PropertyName);
            Assert.True(space.Login(), space._LoginMessage);
            // The successful login clears the two status flags that were set earlier.
            Assert.False(space._StoreStatusResolved || space._StoreServerStatusResolved);
            Assert.Equal("Desk", space._Spots.Single()._Name);
            Assert.Equal("Size", space._BdDetailsColumns.Single()._DetailName);
            Assert.Equal(new int?[] { 2 }, space._AllSubscriptions.Select(s => s._ID));
            Assert.Equal(new[] { "Tab B" }, space._Devices.Select(d => d._Name));
            // The dashboards' pickers are raised and list B's stores and groups (after their "All" row).
            string[] pickers = { "_StatusStoreGroups", "_ServerStatusStoreGroups", "_DslStoreGroups", "_StatusDeviceGroups", "_DslDeviceGroups", "_ServerStatusStores" };
            Assert.Empty(pickers.Except(raised));
            // Each group picker starts with its All row, so Skip(1).Single() checks that exactly
            // one group of the second company follows it. The server status stores list holds only
            // South.
            Assert.Equal(new[] { "B shops", "B shops", "B shops", "B tabs", "B tabs", "South" }, new[] { space._StatusStoreGroups, space._ServerStatusStoreGroups, space._DslStoreGroups,
                space._StatusDeviceGroups, space._DslDeviceGroups }.Select(g => g.Skip(1).Single()._Name).Concat(space._ServerStatusStores.Select(b => b._Name)));
        }
    }
}
