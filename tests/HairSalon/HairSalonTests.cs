/*
 * Tests the hair salon library against a test database and the local web services. It covers
 * finding the company's salon and searching its stores, saving products and offers and switching
 * them on or off, importing points from a spreadsheet, asking for customer results, and exporting
 * data to a workbook. The database tests build a TestDb with preset tables, hand it to the objects
 * as their SqlFactory, and check the queries and parameter values recorded in Writes, in order.
 * The service tests reset LocalServices, set the JSON answer for a path, then read back the
 * request body the code sent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using BririLor;
using HairSalonLib;
using Newtonsoft.Json;
using OfficeOpenXml;
using Xunit;
using static HairSalonLib.ApiHelperLib;

namespace Enterprise.Tests.HairSalon
{
    public class HairSalonTests
    {
        /// <summary>
        /// Made once per run and shared by every row and object in the tests, so the lookups by
        /// company find them.
        /// </summary>
        static readonly Guid Company = Guid.NewGuid();

        /// <summary>
        /// Each store gets a new branch id, so its inserts can be checked against that id and
        /// Company.
        /// </summary>
        static HairSalonStore NewStore(TestDb f, string name)
        {
            return new HairSalonStore(new Branch_Ex { _ID = Guid.NewGuid(), _CompanyID = Company, _Name = name, SqlFactory = f });
        }

        [Fact]
        public void The_company_salon_is_found_and_its_stores_are_searched_by_name_or_code()
        {
            TestDb f = new TestDb();
            // The one salon row for Company that FindByCompany reads.
            f.Tables["HsHairSalon"] = TestDb.Table("ID,CompanyID,Name,AppID,TemplateID", new object[] { Guid.NewGuid(), Company, "Salon", Guid.NewGuid(), DBNull.Value });
            f.Tables["Branch"] = TestDb.Table("ID,Name,Code,CompanyID",
                new object[] { Guid.NewGuid(), "North", "N1", Company }, new object[] { Guid.NewGuid(), "Center", "C1", Company });

            // The start of HairSalonHostControl and HsHairSalon_Ex.LoadDataAsync (whose app record
            // is a WPF type, so the load itself does not run here).
            HsHairSalon_Ex hs = HsHairSalon_Ex.FindByCompany(f, Company);
            Assert.Equal("Salon", hs._Name);
            // Stores are sorted by name here, so the unfiltered search lists Center before North.
            hs._AllStores = Branch_Ex.FindByCompany(f, Company).Select(b => new HairSalonStore(b)).OrderBy(i => i._Name).ToList();

            // With no search text, every store is listed.
            Assert.Equal(new[] { "Center", "North" }, hs._SearchedDataStores.Select(s => s._Name));
            // The search matches codes as well as names and ignores case, so "n1" finds North by
            // its code N1.
            hs._SearchDataStoreText = "n1";
            Assert.Equal("North", hs._SearchedDataStores.Single()._Name);
            // The leading space does not stop the match: " CENT" still finds Center, whose code is
            // then checked.
            hs._SearchDataStoreText = " CENT";
            Assert.Equal("C1", hs._SearchedDataStores.Single()._Code);
        }

        [Fact]
        public void A_new_product_is_saved_active_and_is_not_inactivated_while_it_is_in_an_offer()
        {
            TestDb f = new TestDb();
            HairSalonStore store = NewStore(f, "Center");
            store._NewProductName = "Shampoo";
            store._NewProductCode = "SH1";
            store._NewProductPoints = 5;

            // SaveProduct inserts one row from the _NewProduct fields, and that insert is the only
            // write so far.
            HsProduct_Ex prod = store.SaveProduct();
            TestDb.Command insert = f.Writes.Single();
            Assert.StartsWith("Insert into HsProduct", insert.Query, StringComparison.OrdinalIgnoreCase);
            Assert.Equal(store._ID.Value, insert.Values["@BranchID"]);
            Assert.Equal(Company, insert.Values["@CompanyID"]);
            Assert.Equal("SH1", insert.Values["@Code"]);
            Assert.Equal(5, insert.Values["@Points"]);
            // A new product is stored active.
            Assert.Equal(true, insert.Values["@Active"]);

            // A link row naming the product puts it in an offer.
            f.Tables["HsOfferProduct"] = TestDb.Table("HsOfferID,HsProductID", new object[] { Guid.NewGuid(), prod._ID.Value });
            // While the link exists, the product stays active and nothing is written.
            Assert.Equal(HairSalonStore.ActivateInactivateProductResult.EXIST_IN_OFFER, store.ActivateInactivateProduct(prod, false));
            Assert.True(prod._Active);
            Assert.Single(f.Writes);

            // Clearing the tables removes the link, so the same call now writes the update.
            f.Tables.Clear();
            Assert.Equal(HairSalonStore.ActivateInactivateProductResult.SUCCESS, store.ActivateInactivateProduct(prod, false));
            // Writes[1] is the update; Writes[0] is the insert before it.
            Assert.StartsWith("Update HsProduct", f.Writes[1].Query, StringComparison.OrdinalIgnoreCase);
            Assert.Equal(false, f.Writes[1].Values["@Active"]);
            Assert.False(prod._Active);

            // A refused write leaves the product inactive.
            f.FailWrites = true;
            // FailWrites makes the database refuse the update, so the result is FAILED and the
            // product keeps the inactive state set above.
            Assert.Equal(HairSalonStore.ActivateInactivateProductResult.FAILED, store.ActivateInactivateProduct(prod, true));
            Assert.False(prod._Active);
        }

        [Fact]
        public void An_offer_is_saved_with_its_product_links_and_keeps_its_state_when_activation_fails()
        {
            TestDb f = new TestDb();
            HairSalonStore store = NewStore(f, "Center");
            // The product is never saved; only its id is needed for the link row.
            HsProduct_Ex prod = new HsProduct_Ex { _ID = Guid.NewGuid(), _Name = "Shampoo", _Points = 5 };
            // _IsNew makes Save insert the offer row instead of updating it.
            HsOffer_Ex offer = new HsOffer_Ex { SqlFactory = f, _ID = Guid.NewGuid(), _CompanyID = Company, _BranchID = store._ID, _Active = true, _IsNew = true };
            // With an empty old list, the one product in _MyProducts is written as a new link.
            offer._MyProductsOld = new List<HsProduct_Ex>();
            offer._MyProducts = new ObservableCollection<HsProduct_Ex> { prod };
            offer._NewName = "Wash and cut";
            // Zero points are stored as DBNull, and a non-empty product list makes @HasProducts
            // true.
            offer._NewPoints = 0;

            Assert.True(offer.Save());
            // The offer row is written before the link rows that name it.
            Assert.StartsWith("Insert into HsOffer ", f.Writes[0].Query, StringComparison.OrdinalIgnoreCase);
            Assert.Equal(DBNull.Value, f.Writes[0].Values["@Points"]);
            Assert.Equal(true, f.Writes[0].Values["@HasProducts"]);
            Assert.StartsWith("Insert into HsOfferProduct", f.Writes[1].Query, StringComparison.OrdinalIgnoreCase);
            Assert.Equal(prod._ID.Value, f.Writes[1].Values["@HsProductID"]);
            Assert.Equal(offer._ID.Value, f.Writes[1].Values["@HsOfferID"]);

            // Deactivating writes an update with @Active false as the third write.
            Assert.True(store.ActivateInactivateOffer(offer, false));
            Assert.StartsWith("Update HsOffer ", f.Writes[2].Query, StringComparison.OrdinalIgnoreCase);
            Assert.Equal(false, f.Writes[2].Values["@Active"]);

            f.FailWrites = true;
            // The refused write leaves the offer inactive, as the previous call left it.
            Assert.False(store.ActivateInactivateOffer(offer, true));
            Assert.False(offer._Active);
        }

        [Fact]
        public void Imported_points_update_the_store_products_and_create_the_missing_ones()
        {
            TestDb f = new TestDb();
            HairSalonStore center = NewStore(f, "Center");
            HairSalonStore north = NewStore(f, "North");
            Guid shampoo = Guid.NewGuid();
            // Center already has Shampoo under code SH1 with 1 point; North has no products.
            f.Tables["HsProduct"] = TestDb.Table("ID,CompanyID,BranchID,Name,Code,Points,Active",
                new object[] { shampoo, Company, center._ID.Value, "Shampoo", "SH1", 1, true });
            // The salon writes through f and imports only into the stores in _AllStores.
            HsHairSalon_Ex hs = new HsHairSalon_Ex { SqlFactory = f, _CompanyID = Company };
            hs._AllStores = new List<HairSalonStore> { center, north };

            // Row 1 holds the codes, row 2 the names, and each further row a store's points.
            string path = TestFiles.Sheet(new object[] { "Code", "SH1", "CT1" }, new object[] { "Store", "Shampoo", "Cut" },
                new object[] { "Center", 5, 8 }, new object[] { "North", null, 3 });
            // Trace: Center's SH1 cell of 5 updates the existing Shampoo row, and its CT1 cell of
            // 8 inserts a new product. North has neither product, so SH1 is inserted with no
            // points and CT1 with 3. That gives one update and three inserts, in row then column
            // order.
            Assert.True(hs.importProducts(path));

            Assert.Equal(4, f.Writes.Count);
            Assert.StartsWith("Update HsProduct", f.Writes[0].Query, StringComparison.OrdinalIgnoreCase);
            Assert.Equal(shampoo, f.Writes[0].Values["@ID"]);
            Assert.Equal(5, f.Writes[0].Values["@Points"]);
            // The same name in another store is another product; an empty cell leaves its points unset.
            foreach (TestDb.Command w in f.Writes.Skip(1))
                Assert.StartsWith("Insert into HsProduct", w.Query, StringComparison.OrdinalIgnoreCase);
            Assert.Equal(new object[] { "CT1", center._ID.Value, 8 }, new[] { f.Writes[1].Values["@Code"], f.Writes[1].Values["@BranchID"], f.Writes[1].Values["@Points"] });
            Assert.Equal(new object[] { "SH1", north._ID.Value, DBNull.Value }, new[] { f.Writes[2].Values["@Code"], f.Writes[2].Values["@BranchID"], f.Writes[2].Values["@Points"] });
            Assert.Equal(3, f.Writes[3].Values["@Points"]);
            // After the last row is imported, the progress text reads 100%.
            Assert.Equal("100%", hs._ImportProductsProgressPerc);

            // A row naming no loaded store is skipped; the rows after it are still imported.
            path = TestFiles.Sheet(new object[] { "Code", "SH1" }, new object[] { "Store", "Shampoo" },
                new object[] { "South", 7 }, new object[] { "Center", 6 });
            // South matches no loaded store, so only Center's row writes, adding one more write
            // with 6 points.
            Assert.True(hs.importProducts(path));
            Assert.Equal(5, f.Writes.Count);
            Assert.Equal(6, f.Writes[4].Values["@Points"]);
        }

        [Fact]
        public async Task Customer_results_ask_only_for_a_partial_selection_and_come_back_by_store_and_mobile()
        {
            TestDb f = new TestDb();
            HairSalonStore center = NewStore(f, "Center");
            HairSalonStore north = NewStore(f, "North");
            // No SqlFactory is needed; the request goes over the ApiLink setting that
            // LocalServices points at itself.
            HsHairSalon_Ex hs = new HsHairSalon_Ex { _CompanyID = Company, _Environment = "test" };
            hs._AllStores = new List<HairSalonStore> { center, north };
            hs._AllUsers = new List<HsUser_Ex> { new HsUser_Ex { _ID = Guid.NewGuid(), _Mobile = "6901" }, new HsUser_Ex { _ID = Guid.NewGuid(), _Mobile = "6902" } };
            // Only one of the two stores is ticked, while every user is ticked.
            center._CustomersFilterSel = true;
            hs._AllUsers.ForEach(u => u._CustomersFilterSel = true);

            GetDashboardUsersResponse response = new GetDashboardUsersResponse();
            response.Users.Add(new HsDashboardUser { BranchName = "North", Mobile = "6902" });
            response.Users.Add(new HsDashboardUser { BranchName = "Center", Mobile = "6901", TermsAccepted = true });
            LocalServices.Reset();
            LocalServices.Answer("api/HairSalonController/getDashboardUsers", new JavaScriptSerializer().Serialize(response));
            // The answer lists North first; the result comes back ordered by store name.
            List<HsDashboardUser> result = await hs.LoadCustomersResults();

            string sent = LocalServices.Calls("api/HairSalonController/getDashboardUsers").Single().Body;
            GetDashboardUsersRequest request = JsonConvert.DeserializeObject<GetDashboardUsersRequest>(sent);
            // A partial store selection is sent as ids, and with every user ticked no user ids are
            // sent.
            Assert.Equal(new[] { center._ID.ToString() }, request.StoreIDs);
            Assert.Empty(request.UserIDs);
            Assert.Equal(new[] { "Center", "North" }, result.Select(u => u.BranchName));
            // TermsAccepted is turned into Yes or No text.
            Assert.Equal(new[] { "Yes", "No" }, result.Select(u => u.TermsAcceptedText));

            // Every store of a searched list ticked is still only that store, sent by id.
            hs._SearchDashCustStoreText = "cent";
            await hs.LoadCustomersResults();
            // Last() takes this second call's body, because Reset was not called between the two
            // loads.
            sent = LocalServices.Calls("api/HairSalonController/getDashboardUsers").Last().Body;
            Assert.Equal(new[] { center._ID.ToString() }, JsonConvert.DeserializeObject<GetDashboardUsersRequest>(sent).StoreIDs);
        }

        [Fact]
        public async Task The_export_writes_customers_offers_and_rewards_sheets()
        {
            // One row for each of the three sheets the export writes.
            ExportDataResponse response = new ExportDataResponse();
            DateTime registered = new DateTime(2020, 1, 2, 10, 0, 0, DateTimeKind.Utc);
            response.Users.Add(new HsDashboardUser { BranchName = "Center", Mobile = "6901", ValidUserPoints = 12, TermsAccepted = true, RegTimestamp = registered });
            response.Offers.Add(new HsDashboardOffer { StoreName = "Center", UserMobile = "6901", OfferName = "Wash and cut", Points = 10 });
            response.Redemptions.Add(new HsDashboardRedemption { StoreName = "Center", UserMobile = "6901", RewardName = "Free wash", Points = 30 });
            HsHairSalon_Ex hs = new HsHairSalon_Ex { _CompanyID = Company, _Environment = "test" };
            string path = TestFiles.New(".xlsx");
            // The file already exists with other content; the export replaces it with a workbook
            // that ExcelPackage can open.
            File.WriteAllText(path, "an older file");

            LocalServices.Reset();
            LocalServices.Answer("api/HairSalonController/exportData", new JavaScriptSerializer().Serialize(response));
            // No end is given, so the request carries To as null.
            Assert.True(await hs.ExportData(path, new DateTime(2020, 1, 1), null));

            string sent = LocalServices.Calls("api/HairSalonController/exportData").Single().Body;
            ExportDataRequest request = JsonConvert.DeserializeObject<ExportDataRequest>(sent);
            // The company id is sent as a string.
            Assert.Equal(Company.ToString(), request.CompanyID);
            Assert.Equal(new DateTime(2020, 1, 1), request.From);
            Assert.Null(request.To);
            using (ExcelPackage excel = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheets sheets = excel.Workbook.Worksheets;
                // The sheets come in this order, each with a header row, so the data starts at row
                // 2.
                Assert.Equal(new[] { "Customers", "Offers", "Rewards" }, sheets.Select(s => s.Name));
                Assert.Equal("Registered", sheets["Customers"].Cells[1, 5].Value);
                Assert.Equal("6901", sheets["Customers"].Cells[2, 2].Value);
                Assert.Equal("Yes", sheets["Customers"].Cells[2, 4].Value);
                // The registration time comes back in UTC and is written to the sheet in local
                // time.
                Assert.Equal(registered.ToLocalTime(), sheets["Customers"].Cells[2, 5].GetValue<DateTime>());
                Assert.Equal("Wash and cut", sheets["Offers"].Cells[2, 3].Value);
                Assert.Equal("Free wash", sheets["Rewards"].Cells[2, 3].Value);
                Assert.Equal(30, sheets["Rewards"].Cells[2, 4].GetValue<int>());
            }
        }
    }
}
