using System;
using System.Collections.ObjectModel;
using System.Linq;
using BririLor;
using Enterprise.Tests.BririLor;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The console's own apps on the Apps screen: TeachMe (lessons in categories) and PlayMe (music in
    /// categories). The media files themselves are blobs; their rows and order are not.
    /// </summary>
    public class AppsTests
    {
        static readonly Guid CompanyID = Guid.NewGuid();

        public AppsTests()
        {
            LocalServices.Reset();
        }

        static Workspace Space(RecordsFactory f)
        {
            return new Workspace { _SqlFactory = f, _Company = new Company_Ex { _ID = CompanyID }, _Environment = "test" };
        }

        [Fact]
        public void TeachMe_lists_the_company_packets_by_name_and_saves_a_category_once_per_name()
        {
            RecordsFactory f = new RecordsFactory();
            f.Tables["TeachMe"] = RecordsFactory.Table("ID,CompanyID,Name,Description,Type,IdentifyUser,AskForAck,TemplateID,AppID",
                new object[] { Guid.NewGuid(), CompanyID, "Safety", null, (byte)0, false, false, null, null },
                new object[] { Guid.NewGuid(), CompanyID, "Onboarding", null, (byte)0, false, false, null, null });
            f.Tables["TMCateg"] = RecordsFactory.Table("ID,CompanyID,Name,Description", new object[] { Guid.NewGuid(), CompanyID, "Tools", null });
            Workspace space = Space(f);

            space.LoadTeachMeAsync();
            Wait.Until(() => space._TeachMeResolved);
            Assert.Equal(new[] { "Onboarding", "Safety" }, space._AllTeachMe.Select(t => t._Name));
            space._SearchTeachMeText = " SAFE";
            Assert.Equal(new[] { "Safety" }, space._SearchedteachMeList.Select(t => t._Name));

            space._NewTMCategName = " Tools ";
            space._NewTMCategDescription = "";
            Assert.False(space.SaveTMCateg()._ID.HasValue);
            space._NewTMCategName = " Cleaning ";
            space._NewTMCategDescription = " Floors and shelves ";
            TMCateg_Ex saved = space.SaveTMCateg();
            Assert.True(saved._ID.HasValue);
            RecordsFactory.Command insert = f.Writes.Single();
            Assert.Equal("Cleaning", insert.Values["@Name"]);
            Assert.Equal("Floors and shelves", insert.Values["@Description"]);
            Assert.Equal(CompanyID, insert.Values["@CompanyID"]);
        }

        [Fact]
        public void TeachMe_category_media_load_in_order_and_only_moved_media_are_renumbered()
        {
            Guid teachMe = Guid.NewGuid(), categ = Guid.NewGuid();
            Guid[] media = { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
            WhereFactory f = new WhereFactory();
            f.Tables["TeachMe"] = RecordsFactory.Table("ID,CompanyID,Name,Description,Type,IdentifyUser,AskForAck,TemplateID,AppID",
                new object[] { teachMe, CompanyID, "Safety", null, (byte)0, false, false, null, null });
            f.Tables["TMMedia"] = RecordsFactory.Table("ID,TeachMeID,TMCategID,CompanyID,Name,Description,Path,Hash,Type,No",
                new object[] { media[2], teachMe, categ, CompanyID, "c.mp4", null, "cont/c.mp4", "h3", (byte)1, (short)2 },
                new object[] { media[0], teachMe, categ, CompanyID, "a.mp4", null, "cont/a.mp4", "h1", (byte)1, (short)0 },
                new object[] { media[1], teachMe, categ, CompanyID, "b.mp4", null, "cont/b.mp4", "h2", (byte)1, (short)1 },
                new object[] { Guid.NewGuid(), teachMe, Guid.NewGuid(), CompanyID, "other.mp4", null, "cont/o.mp4", "h4", (byte)1, (short)0 });
            TMCateg_Ex category = new TMCateg_Ex { _ID = categ, _CompanyID = CompanyID, SqlFactory = f };

            category.LoadDataAsync(teachMe);
            Wait.Until(() => category._AllEmployees != null);
            Assert.Equal(new[] { "a.mp4", "b.mp4", "c.mp4" }, category._MyMedia.Select(m => m._Name));
            Assert.Equal(teachMe, category._MyTeachMe._ID);

            category._MyMedia.Move(2, 1);
            Assert.Empty(category.SaveMedia(null));
            Assert.Equal(new object[] { media[2], media[1] }, f.Writes.Select(w => w.Values["@ID"]));
            Assert.Equal(new object[] { (short)1, (short)2 }, f.Writes.Select(w => w.Values["@No"]));
            Assert.Contains(teachMe.ToString(), LocalServices.WaitFor("UpdatePositionsLastSyncTimestampFromAppPacket").Body);
        }

        [Fact]
        public void PlayMe_lists_the_company_packets_by_name_saves_a_category_once_and_deletes_a_packet_with_its_rows()
        {
            Guid partyID = Guid.NewGuid();
            RecordsFactory f = new RecordsFactory();
            f.Tables["PlayMe"] = RecordsFactory.Table("ID,CompanyID,Name,AppID,TemplateID,CurrencyID,DefaultSoundVolume,IdleTime",
                new object[] { partyID, CompanyID, "Party", null, null, null, 70, 120 },
                new object[] { Guid.NewGuid(), CompanyID, "Lounge", null, null, null, 70, 120 });
            f.Tables["PlayMeCateg"] = RecordsFactory.Table("ID,CompanyID,Name", new object[] { Guid.NewGuid(), CompanyID, "Jazz" });
            Workspace space = Space(f);

            space.LoadPlayMeAsync();
            Wait.Until(() => space._PlayMeResolved);
            Assert.Equal(new[] { "Lounge", "Party" }, space._AllPlayMe.Select(p => p._Name));

            space._NewPlayMeCategName = "Jazz ";
            Assert.False(space.SavePlayMeCateg()._ID.HasValue);
            space._NewPlayMeCategName = " Rock ";
            Assert.True(space.SavePlayMeCateg()._ID.HasValue);
            Assert.Equal("Rock", f.Writes.Single().Values["@Name"]);

            f.Writes.Clear();
            PlayMe_Ex party = space._AllPlayMe[1];
            Assert.True(space.DeletePlayMe(party));
            Assert.Equal(partyID, f.Writes.Last().Values["@ID"]);
            Assert.StartsWith("Delete", f.Writes.Last().Query, StringComparison.OrdinalIgnoreCase);
            // Its categories' links, devices, data, packet devices and button icon go before it.
            Assert.Equal(6, f.Selects.Concat(f.Writes).Count(c => c.Query.TrimStart().StartsWith("Delete", StringComparison.OrdinalIgnoreCase) && c.Values.Values.Contains(partyID)));
            Assert.Contains(partyID.ToString(), LocalServices.WaitFor("DeleteAppPacketAndFromContentAndUpdateTimestamps").Body);
        }

        [Fact]
        public void PlayMe_category_shows_its_music_in_order_with_its_icon_renumbers_moved_music_and_is_used_while_linked()
        {
            Guid playMe = Guid.NewGuid(), categ = Guid.NewGuid();
            Guid[] music = { Guid.NewGuid(), Guid.NewGuid() };
            WhereFactory f = new WhereFactory();
            f.Tables["PlayMe"] = RecordsFactory.Table("ID,CompanyID,Name,AppID,TemplateID,CurrencyID,DefaultSoundVolume,IdleTime",
                new object[] { playMe, CompanyID, "Party", null, null, null, 70, 120 });
            f.Tables["PmAppData"] = RecordsFactory.Table("ID,AppContentID,Type,Value,AppObjectID,IsFile,Name,Hash,No,IsPacketMedia",
                new object[] { music[1], playMe, PlayMe_Ex.DataObjectType.MUSIC_FILES, "cont/b.mp3", categ, true, "b.mp3", "h2", 1, true },
                new object[] { Guid.NewGuid(), playMe, PlayMe_Ex.DataObjectType.MUSIC_CATEG_ICON, "cont/i.png", categ, true, "i.png", "h3", 0, false },
                new object[] { music[0], playMe, PlayMe_Ex.DataObjectType.MUSIC_FILES, "cont/a.mp3", categ, true, "a.mp3", "h1", 0, false });
            PlayMeCateg_Ex category = new PlayMeCateg_Ex { _ID = categ, _CompanyID = CompanyID, SqlFactory = f };

            category.LoadDataAsync(playMe);
            Wait.Until(() => category._MyMedia != null && !category._LoadingData);
            Assert.Equal(new[] { "a.mp3", "b.mp3" }, category._MyMedia.Select(m => m._Name));
            Assert.Equal("i.png", category._ButtonIcon._Name);

            category._MyMedia.Move(1, 0);
            Assert.Empty(category.SaveMedia(null));
            Assert.Equal(new object[] { music[1], music[0] }, f.Writes.Select(w => w.Values["@ID"]));
            Assert.Equal(new object[] { 0, 1 }, f.Writes.Select(w => w.Values["@No"]));
            Assert.Contains(playMe.ToString(), LocalServices.WaitFor("UpdatePositionsLastSyncTimestampFromAppPacket").Body);

            Assert.Equal("ok", category.CheckUsedInPlayMe());
            f.Tables["PlayMeCategPlayMe"] = RecordsFactory.Table("PlayMeID,PlayMeCategID,No", new object[] { playMe, categ, 0 });
            Assert.Equal("used", category.CheckUsedInPlayMe());
        }
    }
}
