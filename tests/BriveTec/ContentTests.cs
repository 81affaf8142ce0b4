using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BririLor;
using Enterprise.Tests.BririLor;
using Newtonsoft.Json;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The contents and campaigns screens and the wizards that put them on stores and devices. (The
    /// media library's own rules are its storage paths, tested with the records; the rest of it is
    /// blob storage.)
    /// </summary>
    public class ContentTests
    {
        static readonly Guid CompanyID = Guid.NewGuid(), CountryID = Guid.NewGuid();
        const string CampaignColumns = "ID,CountryID,Name,StartDay,FinishDay,IsContent,LastChangeTimestamp,Consecutive,FinishTime,StartTime,WhereChangeTimestamp,IsVideoWall";

        public ContentTests()
        {
            LocalServices.Reset();
        }

        static Workspace Space(RecordsFactory f)
        {
            return new Workspace
            {
                _SqlFactory = f,
                _Company = new Company_Ex { _ID = CompanyID, _CountryID = CountryID },
                _SelectedCountry = new Country_Ex { _ID = CountryID },
                _User = new PmUser_Ex { _ID = Guid.NewGuid() },
                _Environment = "test"
            };
        }

        static object[] Campaign(Guid id, string name, bool isContent, bool isVideoWall = false)
        {
            return new object[] { id, CountryID, name, new DateTime(2024, 6, 1), new DateTime(2024, 8, 31), isContent, 5L, false, "20/0", "8/0", null, isVideoWall };
        }

        static BoLog Log(BundleOperationsLog_Ex log)
        {
            return JsonConvert.DeserializeObject<BoLog>(log._Json);
        }

        [Fact]
        public void A_content_is_saved_once_per_name_and_copied_or_deleted_through_the_services()
        {
            Guid summerID = Guid.NewGuid();
            WhereFactory f = new WhereFactory();
            f.Tables["Campaign"] = RecordsFactory.Table(CampaignColumns, Campaign(summerID, "Summer", true), Campaign(Guid.NewGuid(), "Winter", false));
            Workspace space = Space(f);

            // A campaign's name is taken too.
            space._NewContentName = " Winter ";
            Assert.False(space.SaveContent(false)._ID.HasValue);
            Assert.Empty(f.Writes);
            Assert.Equal(new[] { "Summer" }, space._AllContents.Select(c => c._Name));

            space._NewContentName = " Autumn ";
            Campaign_Ex autumn = space.SaveContent(true);
            Assert.True(autumn._ID.HasValue);
            RecordsFactory.Command insert = f.Writes.Single();
            Assert.Equal("Autumn", insert.Values["@Name"]);
            Assert.Equal(true, insert.Values["@IsContent"]);
            Assert.Equal(true, insert.Values["@IsVideoWall"]);
            Assert.Equal(CountryID, insert.Values["@CountryID"]);

            Campaign_Ex summer = space._AllContents.Single();
            Assert.Equal("EXIST", space.CopyContentCampaign(summer, false, "Summer"));
            Assert.Empty(LocalServices.Calls("CopyContentCampaign"));
            LocalServices.Answer("CopyContentCampaign", "OK");
            Assert.Equal("OK", space.CopyContentCampaign(summer, false, "Spring"));
            Assert.Contains("<name>Spring</name>", LocalServices.Calls("CopyContentCampaign").Single().Body);

            LocalServices.Answer("DeleteContent", "Deleted");
            Assert.Equal("Deleted", space.DeleteContent(summer));
            Assert.Same(summer, space._SelectedContent);
            Assert.Contains(summerID.ToString(), LocalServices.Calls("DeleteContent").Single().Body);
        }

        [Fact]
        public void A_video_wall_content_is_in_use_by_its_walls_other_contents_by_their_devices()
        {
            RecordsFactory f = new RecordsFactory();
            f.Tables["VideoWallWhere"] = RecordsFactory.Table("VideoWallID,BranchID,ContentID", new object[] { 3, Guid.NewGuid(), Guid.NewGuid() });
            Workspace space = Space(f);

            Assert.Equal(Workspace.ContentUsed.Yes, space.ContentIsUsed(new Campaign_Ex { _ID = Guid.NewGuid(), _IsVideoWall = true }));
            Assert.Equal(Workspace.ContentUsed.No, space.ContentIsUsed(new Campaign_Ex { _ID = Guid.NewGuid(), _IsVideoWall = false }));
            Assert.StartsWith("SELECT DeviceCampaign.*", f.Selects.Last().Query.Trim());
            Assert.Equal(Workspace.ContentUsed.Failed, space.ContentIsUsed(new Campaign_Ex { _ID = Guid.NewGuid() }));
        }

        [Fact]
        public void A_campaign_schedule_writes_the_changed_removed_and_added_times_once()
        {
            Guid campaignID = Guid.NewGuid(), monday = Guid.NewGuid(), morning = Guid.NewGuid(), afternoon = Guid.NewGuid();
            WhereFactory f = new WhereFactory();
            f.Tables["Campaign"] = RecordsFactory.Table(CampaignColumns, Campaign(campaignID, "Summer", false), Campaign(Guid.NewGuid(), "Promo", true));
            f.Tables["CampaignDay"] = RecordsFactory.Table("ID,CampaignID,Day,Name,Active,AllDay",
                new object[] { monday, campaignID, (byte)1, "Monday", true, false },
                new object[] { Guid.NewGuid(), campaignID, (byte)2, "Tuesday", false, true });
            f.Tables["CampaignTime"] = RecordsFactory.Table("ID,DayID,StartTime,FinishTime",
                new object[] { morning, monday, "9/0", "12/0" },
                new object[] { afternoon, monday, "14/30", "18/0" });
            Workspace space = Space(f);

            space.LoadAsyncCampaigns();
            Wait.Until(() => space._CampaignsResolved);
            Campaign_Ex campaign = space._Campaigns.Single();
            Assert.Equal(campaignID, campaign._ID);
            campaign.CopyCampaignWhenData2Old();
            Assert.True(campaign.SaveSchedule());
            Assert.Empty(f.Writes);

            CampaignDay_Ex day = campaign._Days[0];
            BindingList<CampaignTime_Ex> times = day._MyTimes;
            Assert.Equal(DateTime.Today.AddHours(14.5), times[1]._MyStartTime);
            times[0]._MyStartTime = DateTime.Today.AddHours(10.25);
            times.RemoveAt(1);
            // A period added as the day's screen adds it.
            CampaignTime_Ex evening = new CampaignTime_Ex { _ID = Guid.NewGuid(), _DayID = day._ID, _IsNew = true, SqlFactory = day.SqlFactory };
            evening._MyStartTime = DateTime.Today.AddHours(19);
            evening._MyFinishTime = DateTime.Today.AddHours(21);
            times.Add(evening);

            Assert.True(campaign.SaveSchedule());
            Assert.Equal(afternoon, f.Writes.Single(w => w.Query.StartsWith("Delete", StringComparison.OrdinalIgnoreCase)).Values["@ID"]);
            Assert.Equal("10/15", f.Writes.Single(w => w.Values.ContainsKey("@StartTime") && morning.Equals(w.Values["@ID"])).Values["@StartTime"]);
            RecordsFactory.Command added = f.Writes.Single(w => w.Query.StartsWith("Insert", StringComparison.OrdinalIgnoreCase));
            Assert.Equal(monday, added.Values["@DayID"]);
            Assert.Equal("19/0", added.Values["@StartTime"]);
            Assert.Contains(campaignID.ToString(), LocalServices.WaitFor("UpdatePositionsLastSynecTimestamp").Body);
            Assert.False(evening._IsNew);

            int written = f.Writes.Count;
            Assert.True(campaign.SaveSchedule());
            Assert.Equal(written, f.Writes.Count);
        }

        [Fact]
        public void A_content_put_on_selected_stores_devices_is_logged_and_sent_as_one_bundle_operation()
        {
            Campaign_Ex summer = new Campaign_Ex { _ID = Guid.NewGuid(), _Name = "Summer", _IsContent = true };
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North", _ContentWhereSelected = true };
            Device_Ex tab1 = new Device_Ex { _ID = Guid.NewGuid(), _Name = "Tab 1", _ContentWhereSelected = true }, tab2 = new Device_Ex { _ID = Guid.NewGuid(), _Name = "Tab 2" };
            RecordsFactory f = new RecordsFactory();
            Workspace space = Space(f);
            space._Branches = new ObservableCollection<Branch_Ex> { north, new Branch_Ex { _ID = Guid.NewGuid(), _Name = "South" } };
            space._Devices = new ObservableCollection<Device_Ex> { tab1, tab2 };
            space._AllContents = new ObservableCollection<Campaign_Ex> { summer };
            space._ContentWhereByStore = true;
            space._ContentWhereAddDevices = true;
            space._ContentWhereDevices = new ObservableCollection<Device_Ex> { tab1, tab2 };
            space._ContentWhereSelectedContent = summer;

            BundleOperationsLog_Ex log = space.SaveContentWhere();

            Assert.Equal("Where Add", log._Type);
            Assert.Equal(log._ID, f.Writes.Single().Values["@ID"]);
            BoLog steps = Log(log);
            Assert.Equal(new[] { "Selected Content", "Selected Store(s)", "Selected Device(s)" }, steps._BoSteps.Select(s => s._Name));
            Assert.Equal(new[] { "Summer", "North", "Tab 1" }, steps._BoSteps.Select(s => s._BoObjects.Single()._Name));
            string sent = LocalServices.WaitFor("AddWhere").Body;
            foreach (Guid? id in new[] { summer._ID, north._ID, tab1._ID, log._ID })
                Assert.Contains(id.ToString(), sent);
            Assert.DoesNotContain(tab2._ID.ToString(), sent);
        }

        [Fact]
        public void A_campaign_taken_off_the_main_positions_of_spots_is_logged_spots_first_and_sent_with_its_positions_type()
        {
            Campaign_Ex winter = new Campaign_Ex { _ID = Guid.NewGuid(), _Name = "Winter", _IsContent = false };
            Spot_Ex door = new Spot_Ex { _ID = Guid.NewGuid(), _Name = "Door", _WhereRemoveSelected = true };
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North", _WhereRemoveSelected = true };
            Workspace space = Space(new RecordsFactory());
            space._Branches = new ObservableCollection<Branch_Ex> { north };
            space._Spots = new ObservableCollection<Spot_Ex> { door };
            space._AllCampaigns = new ObservableCollection<Campaign_Ex> { winter };
            space._WhereRemoveBySpot = true;
            space._WhereRemoveSpotMainPositions = true;
            space._WhereRemoveSpots = new ObservableCollection<Spot_Ex> { door, new Spot_Ex { _ID = Guid.NewGuid(), _Name = "Desk" } };
            space._WhereRemoveStores = new ObservableCollection<Branch_Ex> { north };
            space._WhereRemoveSelectedCampaign = winter;

            BundleOperationsLog_Ex log = space.SaveWhereRemove();

            Assert.Equal("Where Remove", log._Type);
            BoLog steps = Log(log);
            Assert.Equal(new[] { "Selected Campaign", "Selected Spot(s) Main Positions", "Selected Store(s)" }, steps._BoSteps.Select(s => s._Name));
            Assert.Equal(new[] { 1, 2, 3 }, steps._BoSteps.Select(s => s._No));
            Assert.Equal(new[] { "Winter", "Door", "North" }, steps._BoSteps.Select(s => s._BoObjects.Single()._Name));
            string sent = LocalServices.WaitFor("RemoveWhere").Body;
            Assert.Contains("<positionsType>1</positionsType>", sent);
            Assert.Contains("<campaignID>" + winter._ID + "</campaignID>", sent);
        }
    }
}
