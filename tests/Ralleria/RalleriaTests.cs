/*
 * Tests the app records (Ralleria_Ex) and their workspace against the in-memory TestDb: listing,
 * creating and deleting apps, loading a selected app's devices, category songs and button icon,
 * renumbering devices, and sorting media by whether its blob exists. Apps() seeds fresh tables for
 * each test. Space wires a Workspace to that database and the company, and Selected then loads the
 * list and selects Terrace. Loaders run on their own, so the tests poll with Wait.Until before
 * asserting. Writes are checked afterwards through TestDb.Sent, which gives the parameters of the
 * matching commands in the order they were sent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using BririLor;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using QuameVio;
using Xunit;

namespace Enterprise.Tests.Ralleria
{
	public class RalleriaTests
	{
		/// <summary>
		/// Static ids shared by every test; each test builds its own TestDb, so rows are never
		/// shared.
		/// </summary>
		static readonly Guid Company = Guid.NewGuid(), App = Guid.NewGuid(), Terrace = Guid.NewGuid(), Bar = Guid.NewGuid();
		static readonly Guid Jazz = Guid.NewGuid(), Rock = Guid.NewGuid(), SongA = Guid.NewGuid(), SongB = Guid.NewGuid(), JazzIcon = Guid.NewGuid();
		static readonly Guid Hall = Guid.NewGuid(), Door = Guid.NewGuid(), HallRow = Guid.NewGuid(), DoorRow = Guid.NewGuid(), HallIcon = Guid.NewGuid();

		static void Data(TestDb db, Guid id, string type, string value, Guid obj, string name, int? no, bool packetMedia)
		{
			// Values follow TestDb.PmAppDataColumns: AppContentID is always Terrace, IsFile is
			// true for every type but DEVICE, Hash is null, and a null number goes in as DBNull
			// because a boxed empty int? is null.
			db.Tables["PmAppData"].Rows.Add(id, Terrace, type, value, obj, type != "DEVICE", name, DBNull.Value, (object)no ?? DBNull.Value, packetMedia);
		}

		/// <summary>
		/// Two apps of the company and one of another. Terrace has the devices Door and Hall (Door
		/// first, Hall with an icon) and, in the category Jazz, the songs b and a (b first) and an icon.
		/// </summary>
		static TestDb Apps()
		{
			TestDb db = new TestDb();
			db.Tables["Ralleria"] = TestDb.Table("ID,CompanyID,Name,AppID,TemplateID,AutoDetectDevices,CurrencyID");
			db.Tables["PmAppData"] = TestDb.Table(TestDb.PmAppDataColumns);
			db.Tables["PmAppBtnIcon"] = TestDb.Table("ID,AppID,CompanyID,AppContentID,Name,Path,Hash");
			db.Tables["PmAppCnt"] = TestDb.Table("ContentID,AppContentID,AppID,No,Name");
			db.Tables["Ralleria"].Rows.Add(Terrace, Company, "Terrace", App, DBNull.Value, true, DBNull.Value);
			db.Tables["Ralleria"].Rows.Add(Bar, Company, "Bar", App, DBNull.Value, true, DBNull.Value);
			// Belongs to another company, so it must not appear in the company's list.
			db.Tables["Ralleria"].Rows.Add(Guid.NewGuid(), Guid.NewGuid(), "Other company", App, DBNull.Value, true, DBNull.Value);
			// Hall is stored first but has No 1, so Door (No 0) must be listed before it.
			Data(db, HallRow, "DEVICE", Hall.ToString(), Terrace, "Hall", 1, false);
			Data(db, DoorRow, "DEVICE", Door.ToString(), Terrace, "Door", 0, false);
			// The icon's AppObjectID is the device's row id, not the device id.
			Data(db, HallIcon, "DEVICE_ICON", "media/hall.png", HallRow, "hall.png", null, false);
			Data(db, SongA, "SONG", "media/a.mp3", Jazz, "a.mp3", 1, true);
			Data(db, SongB, "SONG", "media/b.mp3", Jazz, "b.mp3", 0, true);
			Data(db, JazzIcon, "MUSIC_CATEG_ICON", "media/jazz.png", Jazz, "jazz.png", null, true);
			// A song of another category, which selecting Jazz must leave out.
			Data(db, Guid.NewGuid(), "SONG", "media/r.mp3", Rock, "r.mp3", 0, true);
			return db;
		}

		static RalleriaSpace Space(TestDb db)
		{
			// Clears any context an earlier test left set, so the loaders' continuations run on
			// the thread pool.
			SynchronizationContext.SetSynchronizationContext(null);
			Workspace ws = new Workspace();
			ws._SqlFactory = db;
			ws._Company = new Company_Ex { _ID = Company };
			return new RalleriaSpace { PmSpace = ws };
		}

		/// <summary>
		/// Lists the apps and selects Terrace, as the host and the app list do.
		/// </summary>
		static Ralleria_Ex Selected(TestDb db)
		{
			RalleriaSpace space = Space(db);
			space.LoadRalleriaListAsync();
			Wait.Until(() => space._RalleriaList != null);
			Ralleria_Ex terrace = space._RalleriaList.Single(i => i._ID == Terrace);
			space._SelectedRalleria = terrace;
			// Selecting the app starts its data load; the wait ends once the devices are set and
			// the load has finished.
			Wait.Until(() => terrace._MyDevices != null && !terrace._LoadingData);
			return terrace;
		}

		[Fact]
		public void A_failed_app_list_query_ends_the_load_without_an_error()
		{
			// With FailReads set, every select throws, and CatchingContext catches what the async
			// loader throws at its end.
			RalleriaSpace space = Space(new TestDb { FailReads = true });
			CatchingContext context = CatchingContext.Run(() => space.LoadRalleriaListAsync());

			Assert.Null(context.Thrown);
			Assert.False(space._LoadingRalleriaList);
		}

		[Fact]
		public void Apps_are_listed_by_name_created_under_a_new_name_and_their_data_deleted_with_them()
		{
			TestDb db = Apps();
			RalleriaSpace space = Space(db);
			space.LoadRalleriaListAsync();
			Wait.Until(() => space._RalleriaList != null);
			// Sorted by name, Bar comes before Terrace although it was added later, and the other
			// company's app is left out.
			Assert.Equal(new[] { "Bar", "Terrace" }, space._RalleriaList.Select(i => i._Name));

			Assert.Equal(Bar, Ralleria_Ex.FindByCompanyName(db, Company, "Bar")._ID);
			Assert.Null(Ralleria_Ex.FindByCompanyName(db, Company, "Lobby"));
			Ralleria_Ex lobby = new Ralleria_Ex { _ID = Guid.NewGuid(), _CompanyID = Company, _Name = "Lobby", _AppID = App, _AutoDetectDevices = true, SqlFactory = db };
			lobby.Insert();
			Dictionary<string, object> insert = db.Sent("insert", "Ralleria").Single();
			// The insert also adds the row to the Ralleria table, because TestDb stores the rows
			// it is sent.
			Assert.Equal(new object[] { lobby._ID, Company, "Lobby", App, true }, new[] { insert["@ID"], insert["@CompanyID"], insert["@Name"], insert["@AppID"], insert["@AutoDetectDevices"] });
			space._RalleriaList.AddSorted(lobby);
			Assert.Equal(new[] { "Bar", "Lobby", "Terrace" }, space._RalleriaList.Select(i => i._Name));

			// Index 2 is Terrace, since Lobby now sits between Bar and Terrace.
			Ralleria_Ex terrace = space._RalleriaList[2];
			Assert.Equal("ok", terrace.CheckUsedInContent());
			// Any PmAppCnt row whose AppContentID is the app marks it as used.
			db.Tables["PmAppCnt"].Rows.Add(Guid.NewGuid(), Terrace, App, 0, "Terrace");
			Assert.Equal("used", terrace.CheckUsedInContent());

			// LocalServices is static, so calls from earlier tests are cleared first.
			LocalServices.Reset();
			Assert.True(space.DeleteRalleria(terrace));
			Assert.Equal(Terrace, db.Sent("delete", "PmAppData").Single()["@AppContentID"]);
			Assert.Equal(Terrace, db.Sent("delete", "PmAppBtnIcon").Single()["@AppContentID"]);
			Assert.Equal(Terrace, db.Sent("delete", "Ralleria").Single()["@ID"]);
			// WaitFor, because the deletion sends this call without waiting for its answer.
			Assert.Contains(Terrace.ToString(), LocalServices.WaitFor("DeleteAppPacketAndFromContentAndUpdateTimestamps").Body);
		}

		[Fact]
		public void A_category_shows_the_apps_songs_and_icon_and_saving_numbers_them_by_place()
		{
			TestDb db = Apps();
			Ralleria_Ex terrace = Selected(db);
			terrace._SelectedMusicCateg = new PlayMeCateg_Ex { _ID = Jazz, _Name = "Jazz" };
			Wait.Until(() => terrace._CategIcon != null);
			// Ordered by No, so b (0) comes before a (1), and the Rock song is left out.
			Assert.Equal(new[] { "b.mp3", "a.mp3" }, terrace._CategSongs.Select(i => i._Name));
			Assert.Equal(JazzIcon, terrace._CategIcon._ID);

			PmAppData_Ex song = new PmAppData_Ex { _ID = Guid.NewGuid(), _AppContentID = Terrace, _AppObjectID = Jazz, _Type = Ralleria_Ex.DataObjectType.SONG, _Value = "media/c.mp3", _Name = "c.mp3", _IsFile = true, _IsPacketMedia = true, _IsNew = true, _HasChanged = true, SqlFactory = db };
			// The list holds SongB then SongA, so after the new song goes in at 0 they must be
			// renumbered 1 and 2.
			db.SavesInPlaceAndRemoves(terrace._CategSongs, song, terrace.SaveSongs, terrace.RemoveSongs, SongB, SongA);
		}

		[Fact]
		public void Devices_are_listed_in_order_added_last_shown_with_their_icon_and_removed_with_it()
		{
			TestDb db = Apps();
			Ralleria_Ex terrace = Selected(db);
			Assert.Equal(new[] { "Door", "Hall" }, terrace._MyDevices.Select(i => i._Name));

			terrace._SelectedDevice = terrace._MyDevices[1];
			Wait.Until(() => terrace._DeviceIcon != null);
			Assert.Equal(HallIcon, terrace._DeviceIcon._ID);
			terrace._SelectedDevice = terrace._MyDevices[0];
			// Door has no icon row, so its selection clears the icon.
			Assert.Null(terrace._DeviceIcon);

			Guid lamp = Guid.NewGuid();
			// AddDevice writes the row but does not add it to _MyDevices, which is why Hall is
			// still at index 1 below.
			PmAppData_Ex added = terrace.AddDevice(new Device_Ex { _ID = lamp, _Name = "Lamp", _Code = "L1" });
			Dictionary<string, object> insert = db.Sent("insert", "PmAppData").Single();
			// The new number is 2, after Door's 0 and Hall's 1, and a device's AppObjectID is the
			// app itself.
			Assert.Equal(new object[] { added._ID, Terrace, Terrace, "DEVICE", lamp.ToString(), "Lamp", 2 },
				new[] { insert["@ID"], insert["@AppContentID"], insert["@AppObjectID"], insert["@Type"], insert["@Value"], insert["@Name"], insert["@No"] });

			PmAppData_Ex hall = terrace._MyDevices[1];
			Assert.True(terrace.RemoveDevices(new List<PmAppData_Ex> { hall }));
			List<Dictionary<string, object>> deletes = db.Sent("delete", "PmAppData");
			Assert.Equal(2, deletes.Count);
			// The first delete removes the rows attached to the device row (its icon); the second
			// removes the device row itself.
			Assert.Equal(new object[] { Terrace, HallRow, false }, new[] { deletes[0]["@AppContentID"], deletes[0]["@AppObjectID"], deletes[0]["@IsPacketMedia"] });
			Assert.Equal(HallRow, deletes[1]["@ID"]);
		}

		[Fact]
		public void Moved_devices_write_only_the_changed_numbers_and_a_removal_closes_the_gap()
		{
			TestDb db = Apps();
			Ralleria_Ex terrace = Selected(db);
			terrace._MyDevices.Add(terrace.AddDevice(new Device_Ex { _ID = Guid.NewGuid(), _Name = "Lamp" }));

			// Lamp up one place, numbered as the device list does it.
			terrace._MyDevices.Move(2, 1);
			// After Move(2, 1) the order is Door, Lamp, Hall; Lamp goes from 2 to 1 and Hall from
			// 1 to 2, and only those two are marked changed.
			for (int i = 0; i < terrace._MyDevices.Count; i++)
				if (terrace._MyDevices[i]._No != i) { terrace._MyDevices[i]._No = i; terrace._MyDevices[i]._HasChanged = true; }
			Assert.True(terrace.UpdateDeviceNos());
			// Only Lamp and Hall are written, in list order, so Hall's row comes second.
			Assert.Equal(new object[] { 1, 2 }, db.Sent("update", "PmAppData").Select(u => u["@No"]));
			Assert.Equal(HallRow, db.Sent("update", "PmAppData")[1]["@ID"]);
			// The first call cleared the changed flags, so the count stays at 2.
			Assert.True(terrace.UpdateDeviceNos());
			Assert.Equal(2, db.Sent("update", "PmAppData").Count);

			// Door goes: Lamp and Hall move up to 0 and 1.
			terrace._MyDevices.RemoveAt(0);
			// Lamp (1) and Hall (2) are renumbered to 0 and 1, and these updates follow the two
			// from before.
			Assert.True(terrace.ReorderDevices());
			Assert.Equal(new object[] { 1, 2, 0, 1 }, db.Sent("update", "PmAppData").Select(u => u["@No"]));
			Assert.Equal(new[] { 0, 1 }, terrace._MyDevices.Select(i => i._No.Value));
			Assert.True(terrace.ReorderDevices());
			Assert.Equal(4, db.Sent("update", "PmAppData").Count);
		}

		[Fact]
		public void The_button_icon_is_the_apps_own_else_the_default_which_it_falls_back_to_on_removal()
		{
			TestDb db = Apps();
			Guid own = Guid.NewGuid(), fallback = Guid.NewGuid();
			// A default icon has no company or app; Bar's own icon must not be picked for Terrace.
			db.Tables["PmAppBtnIcon"].Rows.Add(fallback, App, DBNull.Value, DBNull.Value, "default.png", "media/default.png", DBNull.Value);
			db.Tables["PmAppBtnIcon"].Rows.Add(Guid.NewGuid(), App, Company, Bar, "bar.png", "media/bar.png", DBNull.Value);
			Ralleria_Ex terrace = Selected(db);
			Assert.Equal(fallback, terrace._ButtonIcon._ID);

			db.Tables["PmAppBtnIcon"].Rows.Add(own, App, Company, Terrace, "terrace.png", "media/terrace.png", DBNull.Value);
			// The reload must pick up the app's own icon in place of the default.
			terrace.LoadDataAsync();
			Wait.Until(() => terrace._ButtonIcon._ID == own && !terrace._LoadingData);

			Assert.True(terrace.RmoveButtonIcon());
			// Only the app's own row is deleted, and the icon falls back to the default.
			Assert.Equal(own, db.Sent("delete", "PmAppBtnIcon").Single()["@ID"]);
			Assert.Equal(fallback, terrace._ButtonIcon._ID);
		}

		[Fact]
		public void Dropped_songs_are_split_into_missing_and_present_files_by_their_blob()
		{
			// Reading ConnectionString starts the local blob service on first use.
			CloudBlobContainer media = CloudStorageAccount.Parse(LocalBlobStorage.ConnectionString).CreateCloudBlobClient().GetContainerReference("media");
			media.CreateIfNotExists();
			CloudBlockBlob stored = media.GetBlockBlobReference("here.mp3");
			stored.UploadText("song");
			LibraryMedia_Ex here = new LibraryMedia_Ex { _MyBlob = stored };
			// Never uploaded, so this blob does not exist.
			LibraryMedia_Ex gone = new LibraryMedia_Ex { _MyBlob = media.GetBlockBlobReference("gone.mp3") };

			// The first list holds the missing files and the second the present ones.
			List<List<LibraryMedia_Ex>> lists = new Ralleria_Ex().CheckFilesExist(new List<LibraryMedia_Ex> { here, gone });
			Assert.Equal(new[] { gone }, lists[0]);
			Assert.Equal(new[] { here }, lists[1]);
		}
	}
}
