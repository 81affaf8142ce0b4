/*
 * Checks the workspace's settings jobs against an in-memory TestDb and stubbed LocalServices. The
 * tests fill named tables with rows and build a Workspace bound to them through Space. They then
 * drive its load and save jobs and assert on the parameters written, the files produced and the
 * service calls made. The constructor resets LocalServices before every test, so recorded calls
 * and canned answers from one test are not seen by the next. The company and country IDs are
 * static and shared by all tests of the class.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BririLor;
using BririLor.WeldevikReportPersons;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The management screens' settings jobs: the default content template, the devices-report
    /// recipients, the device settings and the subscriptions a new store can take.
    /// </summary>
    public class ContentSettingsTests
    {
        /// <summary>
        /// Static, so every test of the class works with the same company and country, and the
        /// fixture rows tie themselves to these values.
        /// </summary>
        static readonly Guid CompanyID = Guid.NewGuid(), CountryID = Guid.NewGuid();

        public ContentSettingsTests()
        {
            // xUnit creates a new instance for each test, so this runs before each one and clears
            // the stubbed answers and recorded calls.
            LocalServices.Reset();
        }

        /// <summary>
        /// The workspace's company, selected country and user all point at the shared IDs, and the
        /// user's company is the same object as the workspace's.
        /// </summary>
        static Workspace Space(TestDb f)
        {
            Company_Ex company = new Company_Ex { _ID = CompanyID, _CountryID = CountryID, _Color = "#000000" };
            return new Workspace
            {
                _SqlFactory = f,
                _Company = company,
                _SelectedCountry = new Country_Ex { _ID = CountryID, _Name = "NL" },
                _User = new PmUser_Ex { _ID = Guid.NewGuid(), _Company = company },
                _Environment = "test"
            };
        }

        [Fact]
        public void Default_content_loads_the_country_template_writes_its_preview_and_saves_a_changed_style()
        {
            Guid template = Guid.NewGuid();
            Guid[] fields = Enumerable.Range(0, 5).Select(i => Guid.NewGuid()).ToArray();
            Guid[] styles = Enumerable.Range(0, 5).Select(i => Guid.NewGuid()).ToArray();
            TestDb f = new TestDb();
            // One template row for the shared country: no price (HasPrice false), a logo shown
            // (HasLogo true) with no LogoID, and background #FFFFFF.
            f.Tables["TagTemplate"] = TestDb.Table("ID,CountryID,Name,BackgroundColor,HasTitle,Subtitle,HasSubtitle,FontID,HasFont,LogoID,HasLogo,LogoRight,LogoLeft,HasPrice,CurrencyID,SvgUserID,HasUserSvg,HasAppSvg,SvgAppID,Version",
                new object[] { template, CountryID, "Tag", "#FFFFFF", true, "Sub", true, null, false, null, true, false, true, false, null, null, false, false, null, "1" });
            // Five text fields with codes 0 to 4. Each has one style whose size is 10 + i and
            // whose colour is "#FF1122" + i + "3", so code 0 gets size 10 and colour #FF112203.
            f.Tables["TagTextField"] = TestDb.Table("ID,Type,Code", fields.Select((id, i) => new object[] { id, "text", i }).ToArray());
            f.Tables["TagTextFieldStyle"] = TestDb.Table("ID,TagTemplateID,TagTextFieldID,FontColor,FontSize,Weight",
                styles.Select((id, i) => new object[] { id, template, fields[i], "#FF1122" + i + "3", 10 + i, "bold" }).ToArray());
            string work = TestFiles.New("/");
            Directory.CreateDirectory(work + "DefaultContentTemplate");
            // The stored preview script is a row of placeholder words. SaveHtml writes data.js
            // beside it with each placeholder replaced by the template's value.
            File.WriteAllText(work + "DefaultContentTemplate/defaultdata.js", "TitleFontSize TitleFontColor PriceValue PriceVisibility LogoVisibility logoname BackColor _HtmlWidth_");
            Workspace space = Space(f);
            space._WorkFolder = work;

            Assert.True(space.LoadDefaultContent());
            TagTemplate_Ex tag = space._SelectedTagTemplate;
            Assert.Equal(template, tag._ID);
            // 14 is the size of the code-4 style (10 + 4), so the price field is bound to the
            // fifth text field.
            Assert.Equal(14, tag._PriceField._FontSize);

            // The preview script is the stored one with the template's values.
            tag._HtmlWidth = "1080";
            tag.SaveHtml();
            Assert.Equal("10 #112203 100 collapsed visible defaultlogo.png #ffffff 1080", File.ReadAllText(work + "DefaultContentTemplate/data.js"));

            // Only the changed style is written, and the devices are told the country changed.
            tag._TitleField._FontSize = 30;
            Assert.True(tag.Save(space._Company._ContainerName, space._Environment));
            TestDb.Command write = f.Writes.Single();
            Assert.Equal(styles[0], write.Values["@ID"]);
            Assert.Equal(30, write.Values["@FontSize"]);
            Assert.Contains(CountryID.ToString(), LocalServices.WaitFor("UpdateCountryLastChange").Body);

            // The files the template uploads are known by their SHA-1.
            File.WriteAllText(work + "logo.png", "abc");
            // The expected value is the Base64 form of the digest of the three bytes just written
            // to logo.png.
            Assert.Equal("qZk+NkcGgWq6PiVxeFDCbJzQ2J0=", space.GetHash(work + "logo.png"));

            // A subtitle beyond ASCII, as a currency sign, reaches the preview as typed.
            File.WriteAllText(work + "DefaultContentTemplate/defaultdata.js", "SubValue");
            tag._MySubtitle = "Caf\u00e9 \u20ac";
            tag.SaveHtml();
            Assert.Equal("Caf\u00e9 \u20ac", File.ReadAllText(work + "DefaultContentTemplate/data.js"));
        }

        [Fact]
        public void Report_recipients_come_from_the_services_with_their_stores_highest_type_first()
        {
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North" }, south = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "South" }, east = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "East" };
            Workspace space = Space(new TestDb());
            space._Branches = new ObservableCollection<Branch_Ex> { north, south, east };
            // Canned answer: the Type 1 person lists South then North, while the Type 2 person has
            // StoreIDs null.
            LocalServices.Answer("getWeldevikReportPersons", "[{\"ID\":\"1\",\"Email\":\"bert@shop.example\",\"Type\":1,\"StoreIDs\":[\"" + south._ID + "\",\"" + north._ID + "\"]},"
                + "{\"ID\":\"2\",\"Email\":\"anna@shop.example\",\"Type\":2,\"StoreIDs\":null}]");

            space.LoadWeldevikReportPersonsAsync();
            Wait.Until(() => space._WeldevikReportPersonsResolved);

            // The company ID is sent upper-cased, so the check upper-cases it too.
            Assert.Contains(CompanyID.ToString().ToUpper(), LocalServices.Calls("getWeldevikReportPersons").Single().Body);
            // Type 2 comes before Type 1, whatever order the services returned them in.
            Assert.Equal(new[] { "anna@shop.example", "bert@shop.example" }, space._WeldevikReportPersons.Select(p => p._Email));
            WeldevikDeviceReportPerson bert = space._WeldevikReportPersons[1];
            // _Stores follows the order of _Branches (North before South), not the order of
            // StoreIDs. _AllStores keeps the branches not chosen, here only East.
            Assert.Equal(new[] { north, south }, bert._Stores);
            Assert.Equal(new[] { east }, bert._AllStores);
            // With StoreIDs null, no store is chosen, so all three branches stay available.
            Assert.Equal(3, space._WeldevikReportPersons[0]._AllStores.Count);

            // The search text is matched after trimming and regardless of case, and only one email
            // contains it.
            space._SearchWeldevikReportPersonText = " BERT ";
            Assert.Equal(new[] { bert }, space._FilteredWeldevikReportPersons);
            // The store search narrows this person's chosen stores by name, leaving only South.
            bert._SearchStoresTxt = "sou";
            Assert.Equal(new[] { south }, bert._StoresSearched);
        }

        [Fact]
        public void Device_settings_load_and_save_only_what_changed_raising_the_settings_version()
        {
            TestDb f = new TestDb();
            // After ID and CompanyID come 22 boolean columns, all false, so any true value written
            // later must come from an edit.
            f.Tables["DevicePrefs"] = TestDb.Table("ID,CompanyID,Portrait,Landscape,AutoRotate,StretchImages,WiFiAutoConnect,ChargerAlarm,EarphonesAlarm,AutoHideButtons,AutoHideButtonsOnVideo,HideVideoControls,BlockSettings,BlockCamera,BlockPlayStore,BlockBrowsers,SimCardAlarm,EnableStoreHours,TextureViewVideo,FullDeviceLock,ClearDevice,DataAutoConnect,LockDropDown,KioskMode",
                new object[] { Guid.NewGuid(), CompanyID }.Concat(Enumerable.Repeat((object)false, 22)).ToArray());
            f.Tables["SocialMe"] = TestDb.Table("ID,CountryID,Facebook,Youtube,Twitter,GooglePlus,WebPage,Eshop",
                new object[] { Guid.NewGuid(), CountryID, "fb.example/shop", null, null, null, null, null });
            f.Tables["TimeSetting"] = TestDb.Table("ID,CountryID,TryMeTime,SocialMeTime", new object[] { Guid.NewGuid(), CountryID, 30, 60 });
            f.Tables["DeviceDetailSettings"] = TestDb.Table("ID,CountryID,DetailsNo,DetailsToShow", new object[] { Guid.NewGuid(), CountryID, 4, 2 });
            Workspace space = Space(f);
            space._CompanyConfig = new CompanyConfig_Ex { _BatteryTempLimit = 45 };

            space.LoadAsyncSettings(false);
            Wait.Until(() => space._SettingsResolved);
            Assert.Equal("fb.example/shop", space._SocialMe._MyFacebook);
            Assert.Equal(30, space._TimeSetting._MyTryMeTime);

            space._DevicePrefs._KioskMode = true;
            // A save whose write fails is reported as failed, and its edit is written by the next save.
            f.FailWrites = true;
            // With FailWrites set, the save reports false. The final count of two writes shows the
            // failed attempt is not recorded and the kiosk edit stays pending for the next save.
            Assert.False(space.saveDeviceSettings("#000000"));
            f.FailWrites = false;
            space._SocialMe._MyFacebook = "fb.example/shop2";
            Assert.True(space.saveDeviceSettings("#000000"));
            // Two writes: the DevicePrefs row with the kiosk edit carried over from the failed
            // attempt, and the SocialMe row with the new link. The unchanged time and detail
            // settings add none.
            Assert.Equal(2, f.Writes.Count);
            Assert.Equal(true, f.Writes.Single(w => w.Values.ContainsKey("@KioskMode")).Values["@KioskMode"]);
            Assert.Equal("fb.example/shop2", f.Writes.Single(w => w.Values.ContainsKey("@Facebook")).Values["@Facebook"]);
            // Single: the failed save sent no UpdateCountryLastChange notice, and the successful
            // one sent exactly one.
            Assert.Contains(CountryID.ToString(), LocalServices.Calls("UpdateCountryLastChange").Single().Body);

            // Saved settings are not written again.
            Assert.True(space.saveDeviceSettings("#000000"));
            Assert.Equal(2, f.Writes.Count);
            // With nothing changed, a save neither writes nor notifies again.
            Assert.Single(LocalServices.Calls("UpdateCountryLastChange"));
        }

        [Fact]
        public void A_new_store_is_offered_the_unused_active_subscriptions_of_the_company_latest_first()
        {
            TestDb f = new TestDb();
            // Both rows belong to the company and have UsedCount below No (5). ID 2 finishes in
            // 2031 and ID 1 in 2030.
            f.Tables["VSubscriptions"] = TestDb.Table("UsedCount,ID,CompanyID,Start,Finish,No,Type",
                new object[] { 0, 1, CompanyID, new DateTime(2024, 1, 1), new DateTime(2030, 1, 1), 5, "Year" },
                new object[] { 1, 2, CompanyID, new DateTime(2024, 1, 1), new DateTime(2031, 1, 1), 5, "Year" });
            Workspace space = Space(f);

            space.LoadBaseLists();

            // Ordered by finish date, later first: 2 then 1.
            Assert.Equal(new int?[] { 2, 1 }, space._Subscriptions.Select(s => s._ID));
            TestDb.Command select = f.Selects.Single(s => s.Query.Contains("VSubscriptions"));
            Assert.Equal(CompanyID, select.Values["@CompanyID"]);
            // The query receives today's date as @Finish, so the cut-off for active subscriptions
            // is applied in the SQL.
            Assert.Equal(DateTime.Today, select.Values["@Finish"]);
        }
    }
}
