/*
 * Drives the TeachMe and PlayMe parts of Workspace and their entity classes against a TestDb. Each
 * async load is started, then Wait.Until polls the flag it sets or clears. Reads come from the
 * tables each test fills. Saves and deletes are checked through the queries and @-named values in
 * Selects, Writes and Sent, and calls to the services listener through LocalServices.WaitFor, by
 * call name and body. The constructor resets that listener before each test.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using BririLor;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The console's own apps on the Apps screen: TeachMe (lessons in categories) and PlayMe (music in
    /// categories). The media files themselves are blobs; their rows and order are not.
    /// </summary>
    public class AppsTests
    {
        /// <summary>
        /// Shared by the rows, each Workspace and the entities, so they all belong to one company.
        /// </summary>
        static readonly Guid CompanyID = Guid.NewGuid();

        public AppsTests()
        {
            LocalServices.Reset();
        }

        static Workspace Space(TestDb f)
        {
            // Each test gets its own Workspace, bound to its own TestDb and to CompanyID.
            return new Workspace { _SqlFactory = f, _Company = new Company_Ex { _ID = CompanyID }, _Environment = "test" };
        }

        [Fact]
        public void TeachMe_selected_from_the_list_loads_its_categories_saves_a_category_once_per_name_and_is_deleted_with_its_rows()
        {
            Guid safetyID = Guid.NewGuid();
            TestDb f = new TestDb();
            f.Tables["TeachMe"] = TestDb.Table("ID,CompanyID,Name,Description,Type,IdentifyUser,AskForAck,TemplateID,AppID",
                new object[] { safetyID, CompanyID, "Safety", null, (byte)0, false, false, null, Guid.NewGuid() },
                new object[] { Guid.NewGuid(), CompanyID, "Onboarding", null, (byte)0, false, false, null, null });
            // A category read for a TeachMe carries its link row's TeachMeID and No.
            f.Tables["TMCateg"] = TestDb.Table("ID,CompanyID,Name,Description,TeachMeID,No",
                new object[] { Guid.NewGuid(), CompanyID, "Tools", null, safetyID, (short)0 },
                new object[] { Guid.NewGuid(), CompanyID, "Hygiene", null, null, null });
            Workspace space = Space(f);

            space.LoadTeachMeAsync();
            Wait.Until(() => space._TeachMeResolved);
            // Safety was given first, so this shows the loaded list is sorted by name.
            Assert.Equal(new[] { "Onboarding", "Safety" }, space._AllTeachMe.Select(t => t._Name));
            // The search trims its text and ignores case, so " SAFE" finds only Safety.
            space._SearchTeachMeText = " SAFE";
            TeachMe_Ex safety = space._SearchedteachMeList.Single();

            space._SelectedTeachMe = safety;
            Wait.Until(() => !safety._LoadingData);
            // Only Tools is linked to Safety, so it is Safety's only category. The search list
            // holds every company category, linked or not, sorted by name.
            Assert.Equal(new[] { "Tools" }, safety._MyCategories.Select(c => c._Name));
            Assert.Equal(new[] { "Hygiene", "Tools" }, safety._SearchedTMCategories.Select(c => c._Name));

            // A name equal to an existing one after trimming must not be saved: no ID and, as the
            // Single below shows, no write.
            space._NewTMCategName = " Tools ";
            space._NewTMCategDescription = "";
            Assert.False(space.SaveTMCateg()._ID.HasValue);
            space._NewTMCategName = " Cleaning ";
            space._NewTMCategDescription = " Floors and shelves ";
            // A new name is inserted once, with name and description trimmed and the company set.
            TMCateg_Ex saved = space.SaveTMCateg();
            Assert.True(saved._ID.HasValue);
            TestDb.Command insert = f.Writes.Single();
            Assert.Equal("Cleaning", insert.Values["@Name"]);
            Assert.Equal("Floors and shelves", insert.Values["@Description"]);
            Assert.Equal(CompanyID, insert.Values["@CompanyID"]);

            f.Writes.Clear();
            // Safety is not used in content, so it may be deleted.
            Assert.Equal("ok", safety.CheckUsedInContent());
            Assert.True(space.DeleteTeachMe(safety));
            // Its media, category links, employees' categories and button icon go before it.
            Assert.Equal(safetyID, f.Writes.Last().Values["@ID"]);
            // Four kinds of dependent rows plus Safety itself make five deletes that hold its id.
            // They are counted over Selects and Writes together, so a delete in either list
            // counts.
            Assert.Equal(5, f.Selects.Concat(f.Writes).Count(c => c.Query.TrimStart().StartsWith("Delete", StringComparison.OrdinalIgnoreCase) && c.Values.Values.Contains(safetyID)));
            // Employees' categories are deleted by @TeachMeID.
            Assert.Equal(safetyID, f.Sent("Delete", "EmployeeTMCateg").Single()["@TeachMeID"]);
            // The packet delete must reach the services listener with the TeachMe id in the body.
            Assert.Contains(safetyID.ToString(), LocalServices.WaitFor("DeleteAppPacketAndFromContentAndUpdateTimestamps").Body);
        }

        [Fact]
        public void TeachMe_category_media_load_in_order_and_only_moved_media_are_renumbered()
        {
            Guid teachMe = Guid.NewGuid(), categ = Guid.NewGuid();
            Guid[] media = { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
            TestDb f = new TestDb();
            f.Tables["TeachMe"] = TestDb.Table("ID,CompanyID,Name,Description,Type,IdentifyUser,AskForAck,TemplateID,AppID",
                new object[] { teachMe, CompanyID, "Safety", null, (byte)0, false, false, null, null });
            // Media rows come in No order 2, 0, 1, plus one row of another category that must not
            // load.
            f.Tables["TMMedia"] = TestDb.Table("ID,TeachMeID,TMCategID,CompanyID,Name,Description,Path,Hash,Type,No",
                new object[] { media[2], teachMe, categ, CompanyID, "c.mp4", null, "cont/c.mp4", "h3", (byte)1, (short)2 },
                new object[] { media[0], teachMe, categ, CompanyID, "a.mp4", null, "cont/a.mp4", "h1", (byte)1, (short)0 },
                new object[] { media[1], teachMe, categ, CompanyID, "b.mp4", null, "cont/b.mp4", "h2", (byte)1, (short)1 },
                new object[] { Guid.NewGuid(), teachMe, Guid.NewGuid(), CompanyID, "other.mp4", null, "cont/o.mp4", "h4", (byte)1, (short)0 });
            TMCateg_Ex category = new TMCateg_Ex { _ID = categ, _CompanyID = CompanyID, SqlFactory = f };

            category.LoadDataAsync(teachMe);
            // _AllEmployees turning non-null marks the load as done.
            Wait.Until(() => category._AllEmployees != null);
            Assert.Equal(new[] { "a.mp4", "b.mp4", "c.mp4" }, category._MyMedia.Select(m => m._Name));
            Assert.Equal(teachMe, category._MyTeachMe._ID);

            // Moving c to index 1 gives a, c, b. a keeps No 0, c becomes 1 and b becomes 2, so
            // only c and b are written, in list order, with No as a short.
            category._MyMedia.Move(2, 1);
            Assert.Empty(category.SaveMedia(null));
            Assert.Equal(new object[] { media[2], media[1] }, f.Writes.Select(w => w.Values["@ID"]));
            Assert.Equal(new object[] { (short)1, (short)2 }, f.Writes.Select(w => w.Values["@No"]));
            // A call named UpdatePositionsLastSyncTimestampFromAppPacket must carry the TeachMe
            // id.
            Assert.Contains(teachMe.ToString(), LocalServices.WaitFor("UpdatePositionsLastSyncTimestampFromAppPacket").Body);
        }

        [Fact]
        public void PlayMe_selected_from_the_list_loads_and_takes_a_category_saves_a_category_once_and_deletes_a_packet_with_its_rows()
        {
            Guid partyID = Guid.NewGuid(), jazzID = Guid.NewGuid();
            TestDb f = new TestDb();
            f.Tables["PlayMe"] = TestDb.Table("ID,CompanyID,Name,AppID,TemplateID,CurrencyID,DefaultSoundVolume,IdleTime",
                new object[] { partyID, CompanyID, "Party", Guid.NewGuid(), null, null, 70, 120 },
                new object[] { Guid.NewGuid(), CompanyID, "Lounge", null, null, null, 70, 120 });
            // A category read for a PlayMe carries its link row's PlayMeID and No; Jazz and Blues are in none yet.
            f.Tables["PlayMeCateg"] = TestDb.Table("ID,CompanyID,Name,PlayMeID,No", new object[] { jazzID, CompanyID, "Jazz", null, null },
                new object[] { Guid.NewGuid(), CompanyID, "Blues", null, null });
            Workspace space = Space(f);

            space.LoadPlayMeAsync();
            Wait.Until(() => space._PlayMeResolved);
            // Party was given first, so this shows the list is sorted by name.
            Assert.Equal(new[] { "Lounge", "Party" }, space._AllPlayMe.Select(p => p._Name));

            PlayMe_Ex selected = space._SearchedPlayMeList.Single(p => p._Name == "Party");
            space._SelectedPlayMe = selected;
            Wait.Until(() => !selected._LoadingData);
            // Party has no linked category yet, but Jazz is offered in the search list with its
            // own id.
            Assert.Empty(selected._MyCategories);
            PlayMeCateg_Ex jazz = selected._SearchedCategories.Single(c => c._Name == "Jazz");
            Assert.Equal(jazzID, jazz._ID);
            // Adding Jazz must return a link to Party, write one link row with both ids, and tell
            // the services with Party's id.
            PlayMeCategPlayMe_Ex link = selected.AddCategory(jazz);
            Assert.Equal(partyID, link._PlayMeID);
            TestDb.Command linked = f.Writes.Single();
            Assert.Equal(jazzID, linked.Values["@PlayMeCategID"]);
            Assert.Equal(partyID, linked.Values["@PlayMeID"]);
            Assert.Contains(partyID.ToString(), LocalServices.WaitFor("UpdatePositionsLastSyncTimestampFromAppPacket").Body);
            // Jazz is now read at No 0, so Blues goes after it.
            f.Tables["PlayMeCateg"].Rows[0].ItemArray = new object[] { jazzID, CompanyID, "Jazz", partyID, 0 };
            Assert.Equal(1, selected.AddCategory(selected._SearchedCategories.Single(c => c._Name == "Blues"))._No);
            f.Writes.Clear();

            space._NewPlayMeCategName = "Jazz ";
            // "Jazz " matches Jazz after trimming, so it gets no id; " Rock " is new and is saved
            // trimmed as the only write.
            Assert.False(space.SavePlayMeCateg()._ID.HasValue);
            space._NewPlayMeCategName = " Rock ";
            Assert.True(space.SavePlayMeCateg()._ID.HasValue);
            Assert.Equal("Rock", f.Writes.Single().Values["@Name"]);

            f.Writes.Clear();
            // The list is sorted Lounge, Party, so index 1 is Party.
            PlayMe_Ex party = space._AllPlayMe[1];
            Assert.True(space.DeletePlayMe(party));
            // Five kinds of dependent rows plus Party itself make six deletes that hold Party's
            // id, and the Party row is deleted last.
            Assert.Equal(partyID, f.Writes.Last().Values["@ID"]);
            Assert.StartsWith("Delete", f.Writes.Last().Query, StringComparison.OrdinalIgnoreCase);
            // Its categories' links, devices, data, packet devices and button icon go before it.
            Assert.Equal(6, f.Selects.Concat(f.Writes).Count(c => c.Query.TrimStart().StartsWith("Delete", StringComparison.OrdinalIgnoreCase) && c.Values.Values.Contains(partyID)));
            // Deleting the packet must also reach the services listener with Party's id.
            Assert.Contains(partyID.ToString(), LocalServices.WaitFor("DeleteAppPacketAndFromContentAndUpdateTimestamps").Body);
        }

        [Fact]
        public void PlayMe_category_shows_its_music_in_order_with_its_icon_renumbers_moved_music_and_is_used_while_linked()
        {
            Guid playMe = Guid.NewGuid(), categ = Guid.NewGuid();
            Guid[] music = { Guid.NewGuid(), Guid.NewGuid() };
            TestDb f = new TestDb();
            f.Tables["PlayMe"] = TestDb.Table("ID,CompanyID,Name,AppID,TemplateID,CurrencyID,DefaultSoundVolume,IdleTime",
                new object[] { playMe, CompanyID, "Party", null, null, null, 70, 120 });
            // Rows follow TestDb.PmAppDataColumns by position: two music files with No 1 and 0,
            // and one category icon, all in this category.
            f.Tables["PmAppData"] = TestDb.Table(TestDb.PmAppDataColumns,
                new object[] { music[1], playMe, PlayMe_Ex.DataObjectType.MUSIC_FILES, "cont/b.mp3", categ, true, "b.mp3", "h2", 1, true },
                new object[] { Guid.NewGuid(), playMe, PlayMe_Ex.DataObjectType.MUSIC_CATEG_ICON, "cont/i.png", categ, true, "i.png", "h3", 0, false },
                new object[] { music[0], playMe, PlayMe_Ex.DataObjectType.MUSIC_FILES, "cont/a.mp3", categ, true, "a.mp3", "h1", 0, false });
            PlayMeCateg_Ex category = new PlayMeCateg_Ex { _ID = categ, _CompanyID = CompanyID, SqlFactory = f };

            category.LoadDataAsync(playMe);
            Wait.Until(() => category._MyMedia != null && !category._LoadingData);
            // Music loads in No order, a then b, and the icon row becomes the button icon rather
            // than a media item.
            Assert.Equal(new[] { "a.mp3", "b.mp3" }, category._MyMedia.Select(m => m._Name));
            Assert.Equal("i.png", category._ButtonIcon._Name);

            // Moving b first makes b 0 and a 1. Both change, so both are written, b first, and No
            // is an int here, not a short as for TeachMe media.
            category._MyMedia.Move(1, 0);
            Assert.Empty(category.SaveMedia(null));
            Assert.Equal(new object[] { music[1], music[0] }, f.Writes.Select(w => w.Values["@ID"]));
            Assert.Equal(new object[] { 0, 1 }, f.Writes.Select(w => w.Values["@No"]));
            Assert.Contains(playMe.ToString(), LocalServices.WaitFor("UpdatePositionsLastSyncTimestampFromAppPacket").Body);

            // With no PlayMeCategPlayMe rows the category is unused. Once a link row to the PlayMe
            // exists, the same check says used, so the links are read on each call.
            Assert.Equal("ok", category.CheckUsedInPlayMe());
            f.Tables["PlayMeCategPlayMe"] = TestDb.Table("PlayMeID,PlayMeCategID,No", new object[] { playMe, categ, 0 });
            Assert.Equal("used", category.CheckUsedInPlayMe());
        }

        [Fact]
        public void Removing_a_TeachMe_button_icon_deletes_only_its_own_icon_and_never_the_app_default()
        {
            Guid app = Guid.NewGuid(), packet = Guid.NewGuid(), defaultIcon = Guid.NewGuid(), ownIcon = Guid.NewGuid();
            TestDb f = new TestDb();
            // The app's default icon has no company and no AppContentID.
            f.Tables["PmAppBtnIcon"] = TestDb.Table("ID,AppID,CompanyID,AppContentID,Name,Path,Hash",
                new object[] { defaultIcon, app, null, null, "default.png", "apps/default.png", null });
            TeachMe_Ex teachMe = new TeachMe_Ex { _ID = packet, _AppID = app, _CompanyID = CompanyID, SqlFactory = f };
            teachMe._ButtonIcon = PmAppBtnIcon_Ex.FindByAppDefault(f, app);

            // Removing while only the default icon exists must succeed, delete nothing and keep
            // the default shown.
            Assert.True(teachMe.RmoveButtonIcon());
            Assert.Empty(f.Sent("delete", "PmAppBtnIcon"));
            Assert.Equal(defaultIcon, teachMe._ButtonIcon._ID);

            // Once the packet has its own icon, removing must delete that row only. The held
            // _ButtonIcon is still the default, so the deleted id does not come from it.
            f.Tables["PmAppBtnIcon"].Rows.Add(ownIcon, app, CompanyID, packet, "own.png", "cont/own.png", null);
            Assert.True(teachMe.RmoveButtonIcon());
            Assert.Equal(ownIcon, f.Sent("delete", "PmAppBtnIcon").Single()["@ID"]);
        }
    }
}
