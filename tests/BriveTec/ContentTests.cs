/*
 * Drives the contents and campaigns jobs of Workspace and Campaign_Ex against an in-memory TestDb,
 * stubbed LocalServices and, for label files, a local blob storage container. The tests build
 * Campaign rows with Campaign and CampaignColumns and create the workspace through Space. They set
 * wizard and selection properties in the order the screens set them, then call a save, load or
 * remove job. They assert on the SQL parameters written, the bodies sent to named services and the
 * bundle log entries produced. Async loads are awaited with Wait.Until on a flag, and bundle
 * operations run under HeldContext so the services' answer is handled only when RunAnswer is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BririLor;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Newtonsoft.Json;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The contents and campaigns screens and the wizards that put them on stores and devices.
    /// </summary>
    public class ContentTests
    {
        /// <summary>
        /// Fixed for the class so that rows and workspace agree. CampaignColumns lists the Campaign
        /// columns in the same order that Campaign builds its values.
        /// </summary>
        static readonly Guid CompanyID = Guid.NewGuid(), CountryID = Guid.NewGuid();
        const string CampaignColumns = "ID,CountryID,Name,StartDay,FinishDay,IsContent,LastChangeTimestamp,Consecutive,FinishTime,StartTime,WhereChangeTimestamp,IsVideoWall";

        public ContentTests()
        {
            LocalServices.Reset();
        }

        /// <summary>
        /// Unlike the settings tests, the company here has no colour and the user no company.
        /// </summary>
        static Workspace Space(TestDb f)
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

        /// <summary>
        /// Every campaign runs from 1 June to 31 August 2024, from "8/0" to "20/0". Times are
        /// hour/minute strings, just as "14/30" is read as 14.5 hours in the schedule test.
        /// </summary>
        static object[] Campaign(Guid id, string name, bool isContent, bool isVideoWall = false)
        {
            return new object[] { id, CountryID, name, new DateTime(2024, 6, 1), new DateTime(2024, 8, 31), isContent, 5L, false, "20/0", "8/0", null, isVideoWall };
        }

        /// <summary>
        /// Parses the log entry's Json into BoLog so the steps, their numbers and the objects in
        /// each step can be checked.
        /// </summary>
        static BoLog Log(BundleOperationsLog_Ex log)
        {
            return JsonConvert.DeserializeObject<BoLog>(log._Json);
        }

        [Fact]
        public void A_content_is_saved_once_per_name_and_copied_or_deleted_through_the_services()
        {
            Guid summerID = Guid.NewGuid();
            TestDb f = new TestDb();
            f.Tables["Campaign"] = TestDb.Table(CampaignColumns, Campaign(summerID, "Summer", true), Campaign(Guid.NewGuid(), "Winter", false));
            Workspace space = Space(f);

            // A campaign's name is taken too.
            space._NewContentName = " Winter ";
            Assert.False(space.SaveContent(false)._ID.HasValue);
            Assert.Empty(f.Writes);
            Assert.Equal(new[] { "Summer" }, space._AllContents.Select(c => c._Name));

            space._NewContentName = " Autumn ";
            // With true, the new row gets @IsVideoWall true. The name is stored trimmed and the
            // row is tied to the selected country.
            Campaign_Ex autumn = space.SaveContent(true);
            Assert.True(autumn._ID.HasValue);
            TestDb.Command insert = f.Writes.Single();
            Assert.Equal("Autumn", insert.Values["@Name"]);
            Assert.Equal(true, insert.Values["@IsContent"]);
            Assert.Equal(true, insert.Values["@IsVideoWall"]);
            Assert.Equal(CountryID, insert.Values["@CountryID"]);

            Campaign_Ex summer = space._AllContents.Single();
            // A copy under a name already in use returns "EXIST" before any service call is made.
            Assert.Equal("EXIST", space.CopyContentCampaign(summer, false, "Summer"));
            Assert.Empty(LocalServices.Calls("CopyContentCampaign"));
            // Once a name is free, the copy returns the services' answer as is and sends the new
            // name in its own element.
            LocalServices.Answer("CopyContentCampaign", "OK");
            Assert.Equal("OK", space.CopyContentCampaign(summer, false, "Spring"));
            Assert.Contains("<name>Spring</name>", LocalServices.Calls("CopyContentCampaign").Single().Body);

            // DeleteContent returns the services' answer and sends the content's ID, and the
            // deleted content is left as the selected one.
            LocalServices.Answer("DeleteContent", "Deleted");
            Assert.Equal("Deleted", space.DeleteContent(summer));
            Assert.Same(summer, space._SelectedContent);
            Assert.Contains(summerID.ToString(), LocalServices.Calls("DeleteContent").Single().Body);
        }

        [Fact]
        public void A_video_wall_content_is_in_use_by_its_walls_other_contents_by_their_devices()
        {
            Guid wallContent = Guid.NewGuid();
            TestDb f = new TestDb();
            // Wall 3 shows wallContent in one branch.
            f.Tables["VideoWallWhere"] = TestDb.Table("VideoWallID,BranchID,ContentID", new object[] { 3, Guid.NewGuid(), wallContent });
            Workspace space = Space(f);

            // A video-wall content is looked up in VideoWallWhere. A plain content is looked up
            // through a DeviceCampaign query, which finds no rows here.
            Assert.Equal(Workspace.ContentUsed.Yes, space.ContentIsUsed(new Campaign_Ex { _ID = wallContent, _IsVideoWall = true }));
            Assert.Equal(Workspace.ContentUsed.No, space.ContentIsUsed(new Campaign_Ex { _ID = Guid.NewGuid(), _IsVideoWall = false }));
            Assert.StartsWith("SELECT DeviceCampaign.*", f.Selects.Last().Query.Trim());
            // With _IsVideoWall left unset, the answer is Failed rather than No.
            Assert.Equal(Workspace.ContentUsed.Failed, space.ContentIsUsed(new Campaign_Ex { _ID = Guid.NewGuid() }));
        }

        [Fact]
        public void A_campaign_schedule_writes_the_changed_removed_and_added_times_once()
        {
            Guid campaignID = Guid.NewGuid(), monday = Guid.NewGuid(), morning = Guid.NewGuid(), afternoon = Guid.NewGuid();
            TestDb f = new TestDb();
            // Only Summer (IsContent false) reaches _Campaigns, because Promo is a content.
            f.Tables["Campaign"] = TestDb.Table(CampaignColumns, Campaign(campaignID, "Summer", false), Campaign(Guid.NewGuid(), "Promo", true));
            // Monday is active with two periods; Tuesday is inactive, all day, and has none.
            f.Tables["CampaignDay"] = TestDb.Table("ID,CampaignID,Day,Name,Active,AllDay",
                new object[] { monday, campaignID, (byte)1, "Monday", true, false },
                new object[] { Guid.NewGuid(), campaignID, (byte)2, "Tuesday", false, true });
            f.Tables["CampaignTime"] = TestDb.Table("ID,DayID,StartTime,FinishTime",
                new object[] { morning, monday, "9/0", "12/0" },
                new object[] { afternoon, monday, "14/30", "18/0" });
            Workspace space = Space(f);

            space.LoadAsyncCampaigns();
            Wait.Until(() => space._CampaignsResolved);
            Campaign_Ex campaign = space._Campaigns.Single();
            Assert.Equal(campaignID, campaign._ID);
            // After CopyCampaignWhenData2Old, a save with no edits writes nothing, so every later
            // write comes from the edits below.
            campaign.CopyCampaignWhenData2Old();
            Assert.True(campaign.SaveSchedule());
            Assert.Empty(f.Writes);

            CampaignDay_Ex day = campaign._Days[0];
            BindingList<CampaignTime_Ex> times = day._MyTimes;
            // The stored "14/30" reads as today at 14.5 hours.
            Assert.Equal(DateTime.Today.AddHours(14.5), times[1]._MyStartTime);
            // 10.25 hours is 10:15, written back as "10/15". Minutes are not zero-padded, as the
            // "19/0" of the inserted period shows.
            times[0]._MyStartTime = DateTime.Today.AddHours(10.25);
            // Removing the afternoon period from the bound list is what produces its delete.
            times.RemoveAt(1);
            // A period added as the day's screen adds it.
            CampaignTime_Ex evening = new CampaignTime_Ex { _ID = Guid.NewGuid(), _DayID = day._ID, _IsNew = true, SqlFactory = day.SqlFactory };
            evening._MyStartTime = DateTime.Today.AddHours(19);
            evening._MyFinishTime = DateTime.Today.AddHours(21);
            times.Add(evening);

            Assert.True(campaign.SaveSchedule());
            // Each edit gives one command: a delete with the afternoon's ID, an update of the
            // morning's start, and an insert tied to Monday.
            Assert.Equal(afternoon, f.Writes.Single(w => w.Query.StartsWith("Delete", StringComparison.OrdinalIgnoreCase)).Values["@ID"]);
            Assert.Equal("10/15", f.Writes.Single(w => w.Values.ContainsKey("@StartTime") && morning.Equals(w.Values["@ID"])).Values["@StartTime"]);
            TestDb.Command added = f.Writes.Single(w => w.Query.StartsWith("Insert", StringComparison.OrdinalIgnoreCase));
            Assert.Equal(monday, added.Values["@DayID"]);
            Assert.Equal("19/0", added.Values["@StartTime"]);
            // After writing, the save sends the campaign's ID to
            // UpdatePositionsLastSynecTimestamp.
            Assert.Contains(campaignID.ToString(), LocalServices.WaitFor("UpdatePositionsLastSynecTimestamp").Body);
            // The insert clears _IsNew, which is why the next save does not insert the evening
            // period again.
            Assert.False(evening._IsNew);

            // A save right after a successful one adds no writes.
            int written = f.Writes.Count;
            Assert.True(campaign.SaveSchedule());
            Assert.Equal(written, f.Writes.Count);
        }

        [Fact]
        public void A_content_put_on_selected_stores_devices_is_logged_and_sent_as_one_bundle_operation()
        {
            Campaign_Ex summer = new Campaign_Ex { _ID = Guid.NewGuid(), _Name = "Summer", _IsContent = true };
            // North and Tab 1 are ticked; South and Tab 2 are not, so they must not reach the
            // services.
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North", _ContentWhereSelected = true };
            Device_Ex tab1 = new Device_Ex { _ID = Guid.NewGuid(), _Name = "Tab 1", _ContentWhereSelected = true }, tab2 = new Device_Ex { _ID = Guid.NewGuid(), _Name = "Tab 2" };
            TestDb f = new TestDb();
            Workspace space = Space(f);
            space._Branches = new ObservableCollection<Branch_Ex> { north, new Branch_Ex { _ID = Guid.NewGuid(), _Name = "South" } };
            space._Devices = new ObservableCollection<Device_Ex> { tab1, tab2 };
            space._AllContents = new ObservableCollection<Campaign_Ex> { summer };
            // The by-store path with devices added, which gives the three logged steps checked
            // below.
            space._ContentWhereByStore = true;
            space._ContentWhereAddDevices = true;
            space._ContentWhereDevices = new ObservableCollection<Device_Ex> { tab1, tab2 };
            space._ContentWhereSelectedContent = summer;
            // An empty log table with its columns, so the job has somewhere to insert its log row.
            f.Tables["BundleOperationsLog"] = TestDb.Table("ID,UserID,CountryID,Type,Timestamp,Json,FinishTime,TaskState,TypeGroup");
            // The answer carries no ID, which is the case checked at the end.
            LocalServices.Answer("AddWhere", "no id");

            HeldContext screen = new HeldContext();
            // Start runs the save and hands back its log entry. The services' answer is handled
            // only when RunAnswer is called.
            BundleOperationsLog_Ex log = screen.Start(space.SaveContentWhere);

            Assert.Equal("Where Add", log._Type);
            // The single write is the log row, keyed by the entry's ID.
            Assert.Equal(log._ID, f.Writes.Single().Values["@ID"]);
            BoLog steps = Log(log);
            // One step each for content, stores and devices, each step holding only the ticked
            // object.
            Assert.Equal(new[] { "Selected Content", "Selected Store(s)", "Selected Device(s)" }, steps._BoSteps.Select(s => s._Name));
            Assert.Equal(new[] { "Summer", "North", "Tab 1" }, steps._BoSteps.Select(s => s._BoObjects.Single()._Name));
            string sent = LocalServices.WaitFor("AddWhere").Body;
            // The AddWhere body carries the IDs of the content, the ticked store, the ticked
            // device and the log entry itself.
            foreach (Guid? id in new[] { summer._ID, north._ID, tab1._ID, log._ID })
                Assert.Contains(id.ToString(), sent);
            Assert.DoesNotContain(tab2._ID.ToString(), sent);

            // The services took the job as failed in its log entry and answered with no id: the task shows its log entry.
            space._ActiveTasks.Add(log);
            // Order matters here: the log is in _ActiveTasks and its row is Failed before
            // RunAnswer lets the answer be read.
            f.Tables["BundleOperationsLog"].Rows[0]["TaskState"] = "Failed";
            screen.RunAnswer();
            Assert.True(log._HasFailed);
        }

        [Fact]
        public void A_campaign_taken_off_spots_is_logged_spots_first_and_sent_with_its_positions_type()
        {
            Campaign_Ex winter = new Campaign_Ex { _ID = Guid.NewGuid(), _Name = "Winter", _IsContent = false };
            // Door and North are ticked; Desk is not.
            Spot_Ex door = new Spot_Ex { _ID = Guid.NewGuid(), _Name = "Door", _WhereRemoveSelected = true };
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North", _WhereRemoveSelected = true };
            TestDb f = new TestDb();
            f.Tables["BundleOperationsLog"] = TestDb.Table("ID,UserID,CountryID,Type,Timestamp,Json,FinishTime,TaskState,TypeGroup");
            Workspace space = Space(f);
            space._Branches = new ObservableCollection<Branch_Ex> { north };
            space._Spots = new ObservableCollection<Spot_Ex> { door };
            space._AllCampaigns = new ObservableCollection<Campaign_Ex> { winter };
            // Step 2 as the screen leaves it (ClearSelections(1): by store, all positions), then its spot
            // radio, which unchecks the store radio of its group.
            space._WhereRemoveByStore = true;
            space._WhereRemoveSpotAllPositions = true;
            space._WhereRemoveBySpot = true;
            // Clearing the store flag after setting the spot flag leaves by-spot with all
            // positions as the chosen path. That path is what gives positionsType 0 and the "All
            // Positions" step name.
            space._WhereRemoveByStore = false;
            space._WhereRemoveSpots = new ObservableCollection<Spot_Ex> { door, new Spot_Ex { _ID = Guid.NewGuid(), _Name = "Desk" } };
            space._WhereRemoveStores = new ObservableCollection<Branch_Ex> { north };
            space._WhereRemoveSelectedCampaign = winter;
            LocalServices.Answer("RemoveWhere", "no id");

            HeldContext screen = new HeldContext();
            BundleOperationsLog_Ex log = screen.Start(space.SaveWhereRemove);

            Assert.Equal("Where Remove", log._Type);
            BoLog steps = Log(log);
            Assert.Equal(new[] { "Selected Campaign", "Selected Spot(s) All Positions", "Selected Store(s)" }, steps._BoSteps.Select(s => s._Name));
            // Steps are numbered from 1 in logging order: campaign, spots, then stores.
            Assert.Equal(new[] { 1, 2, 3 }, steps._BoSteps.Select(s => s._No));
            Assert.Equal(new[] { "Winter", "Door", "North" }, steps._BoSteps.Select(s => s._BoObjects.Single()._Name));
            string sent = LocalServices.WaitFor("RemoveWhere").Body;
            // positionsType 0 goes with all positions, and the campaign's ID travels in its own
            // element.
            Assert.Contains("<positionsType>0</positionsType>", sent);
            Assert.Contains("<campaignID>" + winter._ID + "</campaignID>", sent);

            // The services took the job as failed in its log entry and answered with no id: the task shows its log entry.
            space._ActiveTasks.Add(log);
            f.Tables["BundleOperationsLog"].Rows[0]["TaskState"] = "Failed";
            screen.RunAnswer();
            Assert.True(log._HasFailed);
        }

        [Fact]
        public void A_listed_content_is_synced_and_a_library_file_dropped_on_its_labels_is_saved_counted_and_removed_an_unsaved_one_uncounted()
        {
            Guid summerID = Guid.NewGuid();
            TestDb f = new TestDb();
            f.Tables["Campaign"] = TestDb.Table(CampaignColumns, Campaign(summerID, "Summer", true));
            Workspace space = Space(f);
            // A fresh container named by a GUID in N form (32 hex digits, no hyphens) keeps each
            // run's blobs apart.
            space._Container = CloudStorageAccount.Parse(LocalBlobStorage.ConnectionString).CreateCloudBlobClient().GetContainerReference(Guid.NewGuid().ToString("N"));
            space._Container.CreateIfNotExists();
            CloudBlockBlob blob = space._Container.GetBlockBlobReference("Labels/sale.png");
            // USED counts the labels that use a file: sale.png starts at 0 and promo.png at 1.
            blob.Metadata["USED"] = "0";
            blob.UploadText("png");
            CloudBlockBlob other = space._Container.GetBlockBlobReference("Labels/promo.png");
            other.Metadata["USED"] = "1";
            other.UploadText("png");

            space.LoadAsyncContents();
            // _AllContents is set when the load ends, and _Contents then holds Summer alone.
            Wait.Until(() => space._AllContents != null);
            Campaign_Ex summer = space._Contents.Single();
            LocalServices.Answer("SyncContentCampaign", "true");
            // The services' "true" answer makes SyncContent return true, and the content's ID is
            // sent.
            Assert.True(space.SyncContent(summer));
            Assert.Contains(summerID.ToString(), LocalServices.Calls("SyncContentCampaign").Single().Body);

            // Its labels as saved (read here as the Revert button reads them: LoadWhatDataAsync also reads
            // the apps, whose type holds a WPF image), and the library's file dropped on them.
            summer.RevertLabelImages();
            // A library file wrapping the sale.png blob; its _Path becomes the new label's path.
            LibraryMedia_Ex file = new LibraryMedia_Ex { _MyBlob = blob };
            // The dropped file comes back as the only entry of the list at index 1.
            Assert.Same(file, summer.CheckFilesExist(new List<LibraryMedia_Ex> { file })[1].Single());
            CntMedia_Ex label = new CntMedia_Ex { _ID = Guid.NewGuid(), _ContentID = summer._ID, _Path = file._Path, _Type = "Label", _IsNew = true, SqlFactory = summer.SqlFactory };
            summer._LabelImages.Add(label);

            // An empty result with one insert. The path is the container name plus the blob name,
            // the type is Label, @No is 0 as the first label, and the file's USED count rises from
            // 0 to 1.
            Assert.Empty(summer.SaveLabelImages(space._Container));
            Dictionary<string, object> inserted = f.Sent("Insert", "CntMedia").Single();
            Assert.Equal(space._Container.Name + "/Labels/sale.png", inserted["@Path"]);
            Assert.Equal("Label", inserted["@Type"]);
            Assert.Equal(0, inserted["@No"]);
            // FetchAttributes re-reads the metadata from storage; without it, the local blob
            // object would still show the value it uploaded.
            blob.FetchAttributes();
            Assert.Equal("1", blob.Metadata["USED"]);

            // The label's shared link reads its file, and only reads it.
            MyGlobal.StorageKey = LocalBlobStorage.ConnectionString;
            CloudBlockBlob shared = new CloudBlockBlob(new Uri(label.GetBlobSasPath()));
            Assert.Equal("png", shared.DownloadText());
            // The link grants reading only, so an upload through it throws.
            Assert.Throws<StorageException>(() => shared.UploadText("gif"));

            // Removed with a file another content uses, dropped but not saved: the Remove button takes that
            // one off the list and passes the stored one on.
            CntMedia_Ex unsaved = new CntMedia_Ex { _ID = Guid.NewGuid(), _ContentID = summer._ID, _Path = space._Container.Name + "/Labels/promo.png", _Type = "Label", _IsNew = true, SqlFactory = summer.SqlFactory };
            summer._LabelImages.Add(unsaved);
            List<CntMedia_Ex> selected = new List<CntMedia_Ex> { label, unsaved };
            // New items leave both the list and the selection, so only the saved label reaches
            // RemoveSelectedLabels.
            foreach (CntMedia_Ex item in selected.FindAll(i => i._IsNew))
                summer._LabelImages.Remove(item);
            selected.RemoveAll(i => i._IsNew);
            // The result is empty and one delete is sent with the saved label's ID. sale.png's
            // USED drops back to 0, while promo.png, never saved here, stays at 1.
            Assert.Empty(summer.RemoveSelectedLabels(selected, space._Container));
            Assert.Equal(label._ID, f.Sent("Delete", "CntMedia").Single()["@ID"]);
            blob.FetchAttributes();
            other.FetchAttributes();
            Assert.Equal("0", blob.Metadata["USED"]);
            Assert.Equal("1", other.Metadata["USED"]);
        }

        [Fact]
        public void A_store_ticked_under_a_device_on_the_where_tab_is_saved_through_the_services_and_marks_the_device()
        {
            Guid summerID = Guid.NewGuid(), tab1 = Guid.NewGuid(), north = Guid.NewGuid();
            TestDb f = new TestDb();
            f.Tables["Campaign"] = TestDb.Table(CampaignColumns, Campaign(summerID, "Summer", true));
            // Country, company, two devices, one store and an empty DeviceCampaign table, so
            // nothing is attached yet.
            f.Tables["Country"] = TestDb.Table("ID,Name,CompanyID", new object[] { CountryID, "Netherlands", CompanyID });
            f.Tables["Company"] = TestDb.Table("ID,Title,CountryID", new object[] { CompanyID, "Shops Ltd", CountryID });
            f.Tables["Device"] = TestDb.Table("ID,Name,Active,CompanyID,Code",
                new object[] { tab1, "Tab 1", true, CompanyID, "T1" }, new object[] { Guid.NewGuid(), "Tab 2", true, CompanyID, "T2" });
            f.Tables["Branch"] = TestDb.Table("ID,Name,CountryID,CompanyID", new object[] { north, "North", CountryID, CompanyID });
            f.Tables["DeviceCampaign"] = TestDb.Table("ID,BranchID,DeviceID,CampaignID");
            Workspace space = Space(f);
            space.LoadAsyncContents();
            Wait.Until(() => space._AllContents != null);
            Campaign_Ex summer = space._Contents.Single();

            // The tab as a selection loads it: a device found by its code, its stores, one ticked.
            summer.LoadWhereDataAsync();
            Wait.Until(() => !summer._LoadingWhereData);
            // The leading space is trimmed and the lower-case text matches code T1, leaving one
            // device.
            summer._DevicesSearchText = " t1";
            summer._SelectedDevice = summer._Devices.Single();
            Branch_Ex store = summer._SelectedDevice._MyBranches.Single();
            // With no DeviceCampaign row yet, neither the store nor the device starts attached.
            Assert.False(store._IsAttached || summer._SelectedDevice._IsAttached);
            store._IsAttached = true;
            LocalServices.Answer("SaveWhere", "true");
            // The row the services store.
            f.Tables["DeviceCampaign"].Rows.Add(Guid.NewGuid(), north, tab1, summerID);
            // Ticking North under Tab 1 sends SaveWhere the content, store and device IDs with
            // selected true. On the "true" answer, the device is marked attached.
            Assert.True(summer.SelectUnselectWhere(store, summer._SelectedDevice, true));

            string sent = LocalServices.Calls("SaveWhere").Single().Body;
            foreach (Guid id in new[] { summerID, north, tab1 })
                Assert.Contains(id.ToString(), sent);
            Assert.Contains("<selected>true</selected>", sent);
            Assert.True(summer._SelectedDevice._IsAttached);
            // Revert reads it all again as saved.
            Assert.True(summer.CancelWhereChanges());
            Assert.True(summer._AllDevices.Single(d => d._ID == tab1)._IsAttached);
        }

        [Fact]
        public void A_campaign_is_saved_only_under_a_name_no_content_or_campaign_has()
        {
            TestDb f = new TestDb();
            f.Tables["Campaign"] = TestDb.Table(CampaignColumns, Campaign(Guid.NewGuid(), "Summer", true));
            Workspace space = Space(f);

            // Summer is a content, yet it still blocks the trimmed campaign name, because names
            // must be unique across both kinds.
            space._NewCampaignName = " Summer ";
            Assert.False(space.SaveCampaign(false)._ID.HasValue);
            Assert.Empty(f.Writes);

            space._NewCampaignName = " Autumn ";
            // The inserted row carries the returned object's ID and IsContent false, and with the
            // true argument, IsVideoWall true.
            Campaign_Ex autumn = space.SaveCampaign(true);
            Dictionary<string, object> inserted = f.Sent("Insert", "Campaign").Single();
            Assert.Equal(autumn._ID, inserted["@ID"]);
            Assert.Equal("Autumn", inserted["@Name"]);
            Assert.Equal(false, inserted["@IsContent"]);
            Assert.Equal(true, inserted["@IsVideoWall"]);
            Assert.Equal(CountryID, inserted["@CountryID"]);
        }

        [Fact]
        public void A_content_put_on_a_device_ticked_in_the_wizard_s_device_list_is_sent_for_that_device()
        {
            Guid tab1 = Guid.NewGuid(), tab2 = Guid.NewGuid();
            TestDb f = new TestDb();
            // Old tab is inactive, so it is left out of the wizard's device list.
            f.Tables["Device"] = TestDb.Table("ID,Name,OsID,BrandID,Active,CompanyID,Code,Description,Price,LastChangeTimestamp",
                new object[] { tab1, "Tab 1", null, null, true, CompanyID, "T1", null, null, 0L },
                new object[] { tab2, "Tab 2", null, null, true, CompanyID, "T2", null, null, 0L },
                new object[] { Guid.NewGuid(), "Old tab", null, null, false, CompanyID, "T0", null, null, 0L });
            Campaign_Ex summer = new Campaign_Ex { _ID = Guid.NewGuid(), _Name = "Summer", _IsContent = true, _IsVideoWall = false };
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North" };
            Workspace space = Space(f);
            space._Branches = new ObservableCollection<Branch_Ex> { north };
            space._AllContents = new ObservableCollection<Campaign_Ex> { summer };
            // The add wizard starts on step 1.
            Assert.Equal(1, space._ContentWhereActiveStep);

            // Set in screen order: step 1 with the content, by device with devices added, then the
            // first device ticked, the stores loaded for it, and North ticked.
            space._ContentWhereStep1 = true;
            space._ContentWhereSelectedContent = space._WhereAddContents.Single();
            space._ContentWhereByDevice = true;
            space._ContentWhereAddDevices = true;
            Assert.Equal(new[] { "Tab 1", "Tab 2" }, space._WhereAddDevices.Select(d => d._Name));
            space._WhereAddDevices.First()._ContentWhereSelected = true;
            space._ContentWhereStores = new ObservableCollection<Branch_Ex>(space.LoadContentWhereStores());
            north._ContentWhereSelected = true;

            // Only the ticked Tab 1 and North reach AddWhere.
            Assert.Equal("Where Add", space.SaveContentWhere()._Type);
            string sent = LocalServices.WaitFor("AddWhere").Body;
            Assert.Contains(tab1.ToString(), sent);
            Assert.Contains(north._ID.ToString(), sent);
            Assert.DoesNotContain(tab2.ToString(), sent);
        }

        [Fact]
        public void A_content_chosen_in_the_remove_wizard_is_taken_off_the_devices_ticked_in_its_stores()
        {
            Guid summerID = Guid.NewGuid(), tab1 = Guid.NewGuid(), tab2 = Guid.NewGuid();
            Branch_Ex north = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "North" };
            TestDb f = new TestDb();
            f.Tables["Campaign"] = TestDb.Table(CampaignColumns, Campaign(summerID, "Summer", true));
            f.Tables["Device"] = TestDb.Table("ID,Name,OsID,BrandID,Active,CompanyID,Code,Description,Price,LastChangeTimestamp",
                new object[] { tab1, "Tab 1", null, null, true, CompanyID, "T1", null, null, 0L },
                new object[] { tab2, "Tab 2", null, null, true, CompanyID, "T2", null, null, 0L });
            // Summer is placed on both tablets in North.
            f.Tables["DeviceCampaign"] = TestDb.Table("ID,BranchID,DeviceID,CampaignID",
                new object[] { Guid.NewGuid(), north._ID, tab1, summerID },
                new object[] { Guid.NewGuid(), north._ID, tab2, summerID });
            Workspace space = Space(f);
            space._Branches = new ObservableCollection<Branch_Ex> { north, new Branch_Ex { _ID = Guid.NewGuid(), _Name = "South" } };
            space.LoadAsyncContents();
            Wait.Until(() => space._AllContents != null);
            // The remove wizard also starts on step 1.
            Assert.Equal(1, space._WhereRemoveActiveStep);

            // Step 1: the content; step 2: by store; step 3: its stores; step 4: their devices.
            space._WhereRemoveStep1Content = true;
            space._WhereRemoveSelectedContent = space._WhereRemoveContents.Single();
            Assert.True(space.LoadWhereRemoveData());
            space._WhereRemoveByStore = true;
            // Only North holds the content, so the searched store list has a single entry even
            // though South is among the branches.
            space._WhereRemoveStores = new ObservableCollection<Branch_Ex>(space.LoadWhereDataList().Cast<Branch_Ex>());
            space._WhereRemoveSearchedStores.Single()._WhereRemoveSelected = true;
            space._WhereRemoveDevices = new ObservableCollection<Device_Ex>(space.LoadWhereRemoveDevices());
            space._WhereRemoveSearchedDevices.Single(d => d._Name == "Tab 2")._WhereRemoveSelected = true;

            // Only the ticked Tab 2 is sent, and Tab 1 keeps the content.
            Assert.Equal("Where Remove", space.SaveWhereRemove()._Type);
            string sent = LocalServices.WaitFor("RemoveWhere").Body;
            Assert.Contains(summerID.ToString(), sent);
            Assert.Contains(north._ID.ToString(), sent);
            Assert.Contains(tab2.ToString(), sent);
            Assert.DoesNotContain(tab1.ToString(), sent);
        }
    }
}
