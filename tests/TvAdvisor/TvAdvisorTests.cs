/*
 * These tests drive the TV advisor workspace against a TestDb filled table by table, then check
 * the commands it records. Packets() and Tvs() build the two fixture databases. Space wraps one in
 * a workspace for the test company, and Entrance loads the packet list and selects the "Entrance"
 * packet. Loads are started without awaiting, so each check waits on Wait.Until for the property
 * the load sets. DeviceData builds a device's TV values directly, with blank new rows where none
 * are stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using BririLor;
using Newtonsoft.Json.Linq;
using TvAdvisorLib;
using Xunit;

namespace Enterprise.Tests.TvAdvisor
{
	public class TvAdvisorTests
	{
		/// <summary>
		/// These ids are made once per class load and shared by every test; each test builds its
		/// own database around them.
		/// </summary>
		static readonly Guid Company = Guid.NewGuid(), App = Guid.NewGuid(), Packet = Guid.NewGuid();
		static readonly Guid News = Guid.NewGuid(), Sport = Guid.NewGuid(), ClipA = Guid.NewGuid(), ClipB = Guid.NewGuid(), NewsIcon = Guid.NewGuid();
		static readonly Guid Hall = Guid.NewGuid(), Bar = Guid.NewGuid(), Door = Guid.NewGuid();

		static TvAdvisorSpace Space(TestDb db)
		{
			// With no synchronization context, continuations inside the async loads are not posted
			// back to the test thread, which only polls and never pumps messages.
			SynchronizationContext.SetSynchronizationContext(null);
			Workspace ws = new Workspace();
			ws._SqlFactory = db;
			ws._Company = new Company_Ex { _ID = Company };
			return new TvAdvisorSpace { PmSpace = ws };
		}

		/// <summary>
		/// Two packets of the company and one of another; the packet "Entrance" has the categories
		/// Sport and News (News first), News two clips (b before a) and an icon.
		/// </summary>
		static TestDb Packets()
		{
			TestDb db = new TestDb();
			// The third packet belongs to another company, so the list test expects only two
			// names.
			DataTable t = db.Tables["TvAdvisor"] = TestDb.Table("ID,CompanyID,Name,AppID,TemplateID");
			t.Rows.Add(Guid.NewGuid(), Company, "Shop window", App, DBNull.Value);
			t.Rows.Add(Packet, Company, "Entrance", App, DBNull.Value);
			t.Rows.Add(Guid.NewGuid(), Guid.NewGuid(), "Other company", App, DBNull.Value);
			DataTable data = db.Tables["PmAppData"] = TestDb.Table(TestDb.PmAppDataColumns);
			// Categories hang under the packet and clips and the icon under News; the ninth value
			// orders them, so News (0) loads before Sport (1) and b.mp4 (0) before a.mp4 (1).
			data.Rows.Add(Sport, Packet, "VIDEO_CATEG", "Sport", Packet, false, "Sport", DBNull.Value, 1, false);
			data.Rows.Add(News, Packet, "VIDEO_CATEG", "News", Packet, false, "News", DBNull.Value, 0, false);
			data.Rows.Add(ClipA, Packet, "VIDEO", "media/a.mp4", News, true, "a.mp4", DBNull.Value, 1, true);
			data.Rows.Add(ClipB, Packet, "VIDEO", "media/b.mp4", News, true, "b.mp4", DBNull.Value, 0, true);
			data.Rows.Add(NewsIcon, Packet, "VIDEO_CATEG_ICON", "media/news.png", News, true, "news.png", "h", DBNull.Value, true);
			db.Tables["PmAppCnt"] = TestDb.Table("ContentID,AppContentID,AppID,No,Name");
			return db;
		}

		static TvAdvisor_Ex Entrance(TvAdvisorSpace space)
		{
			space.LoadTvAdvisorsListAsync();
			Wait.Until(() => space._TvAdvisorsList != null);
			TvAdvisor_Ex entrance = space._TvAdvisorsList.Single(i => i._ID == Packet);
			// Selecting the packet starts the load of its categories, which the next wait covers.
			space._SelectedTvAdvisor = entrance;
			Wait.Until(() => entrance._VideoCategs != null);
			return entrance;
		}

		static void Row(TestDb db, Guid device, string type, string value)
		{
			// TV values hang under the device, with no order number and no file.
			db.Tables["PmAppData"].Rows.Add(Guid.NewGuid(), App, type, value, device, false, type, DBNull.Value, DBNull.Value, false);
		}

		/// <summary>
		/// Hall has a size and a resolution, Bar only a size.
		/// </summary>
		static TestDb Tvs()
		{
			TestDb db = new TestDb();
			db.Tables["PmAppData"] = TestDb.Table(TestDb.PmAppDataColumns);
			db.Tables["TvAdvisorGroup"] = TestDb.Table("ID,CompanyID,ParentID,DeviceID,DataJson,DeviceName,DeviceCode");
			Row(db, Hall, "TV_SIZE", "55");
			Row(db, Hall, "TV_RES_WIDTH", "3840");
			Row(db, Hall, "TV_RES_HEIGHT", "2160");
			Row(db, Bar, "TV_SIZE", "32");
			return db;
		}

		/// <summary>
		/// The TV data of a device as LoadDataAsync leaves it: its stored rows, and a new blank row
		/// for each missing value. (PmApp_Ex, which LoadDataAsync reads, holds a WPF image and
		/// does not load under Mono.)
		/// </summary>
		static TvAdvisorDeviceData DeviceData(TestDb db, Guid device)
		{
			List<PmAppData_Ex> rows = PmAppData_Ex.FindByAppPacketObjects(db, App, device, false);
			// Find gives null when the device has no row of that type, and a new row marked _IsNew
			// then stands in. For Bar this means the size row is stored while width and height are
			// new.
			Func<string, PmAppData_Ex> value = type => rows.Find(i => i._Type == type)
				?? new PmAppData_Ex { _ID = Guid.NewGuid(), _AppContentID = App, _AppObjectID = device, _Type = type, _Name = type, _IsFile = false, _IsPacketMedia = false, _IsNew = true };
			return new TvAdvisorDeviceData
			{
				_ID = device,
				SqlFactory = db,
				_TvSize = value(TvAdvisor_Ex.DataObjectType.TV_SIZE),
				_TvResWidth = value(TvAdvisor_Ex.DataObjectType.TV_RES_WIDTH),
				_TvResHeight = value(TvAdvisor_Ex.DataObjectType.TV_RES_HEIGHT)
			};
		}

		static void Edit(PmAppData_Ex row, string value)
		{
			row._NewValue = value;
			// A row counts as changed only against its stored _Value; Bar's size "32" edited to
			// "43" is changed, but editing back to "32" would not be.
			row._HasChanged = row._Value != value;
		}

		static string[] Json(Dictionary<string, object> command)
		{
			// A key missing from the JSON yields null in its slot; the order is size, width,
			// height.
			JObject json = JObject.Parse((string)command["@DataJson"]);
			return new[] { (string)json["size"], (string)json["width"], (string)json["height"] };
		}

		[Fact]
		public void Packets_are_listed_by_name_and_one_shown_in_a_content_counts_as_used()
		{
			TestDb db = Packets();
			TvAdvisorSpace space = Space(db);
			space.LoadTvAdvisorsListAsync();
			Wait.Until(() => space._TvAdvisorsList != null);
			// The list is sorted by name although "Shop window" was inserted first.
			Assert.Equal(new[] { "Entrance", "Shop window" }, space._TvAdvisorsList.Select(i => i._Name));

			TvAdvisor_Ex entrance = space._TvAdvisorsList[0];
			Assert.Equal("ok", entrance.CheckUsedInContent());
			// A content row that references the packet makes the same packet report "used".
			db.Tables["PmAppCnt"].Rows.Add(Guid.NewGuid(), Packet, App, 0, "Entrance");
			Assert.Equal("used", entrance.CheckUsedInContent());
		}

		[Fact]
		public void Selecting_a_packet_loads_its_categories_in_order_and_a_move_writes_only_the_moved()
		{
			TestDb db = Packets();
			TvAdvisor_Ex entrance = Entrance(Space(db));
			Assert.Equal(new[] { "News", "Sport" }, entrance._VideoCategs.Select(i => i._Name));

			// Only Sport is flagged after the move; News keeps No 0 unflagged, so exactly one
			// update is expected.
			PmAppData_Ex sport = entrance._VideoCategs[1];
			entrance._VideoCategs.Move(1, 0);
			sport._No = 0;
			sport._HasChanged = true;
			Assert.True(entrance.UpdateVideoCategNos());
			Dictionary<string, object> update = db.Sent("update", "PmAppData").Single();
			Assert.Equal(Sport, update["@ID"]);
			Assert.Equal(0, update["@No"]);

			// Sent is cumulative, so still one update shows the first save cleared Sport's flag.
			Assert.True(entrance.UpdateVideoCategNos());
			Assert.Single(db.Sent("update", "PmAppData"));
		}

		[Fact]
		public void A_category_shows_its_clips_and_icon_saving_numbers_them_by_place_and_removing_deletes_only_the_stored()
		{
			TestDb db = Packets();
			TvAdvisor_Ex entrance = Entrance(Space(db));
			entrance._SelectedVideoCateg = entrance._VideoCategs.Single(i => i._ID == News);
			// Clips and the icon load after the category is chosen; the icon is awaited last.
			Wait.Until(() => entrance._CategIcon != null);
			Assert.Equal(new[] { "b.mp4", "a.mp4" }, entrance._CategVideos.Select(i => i._Name));
			Assert.Equal(NewsIcon, entrance._CategIcon._ID);

			PmAppData_Ex clip = new PmAppData_Ex { _ID = Guid.NewGuid(), _AppContentID = Packet, _AppObjectID = News, _Type = "VIDEO", _Value = "media/c.mp4", _Name = "c.mp4", _IsFile = true, _IsPacketMedia = true, _IsNew = true, _HasChanged = true, SqlFactory = db };
			// The helper gets the clip list, a new clip, the save and remove operations, and the
			// stored clips in list order.
			db.SavesInPlaceAndRemoves(entrance._CategVideos, clip, entrance.SaveVideos, entrance.RemoveVideos, ClipB, ClipA);
		}

		[Fact]
		public void Groups_and_their_child_tvs_are_listed_by_name_and_the_children_go_first_on_delete()
		{
			TestDb db = Tvs();
			Guid group = Guid.NewGuid(), barChild = Guid.NewGuid(), doorChild = Guid.NewGuid();
			DataTable groups = db.Tables["TvAdvisorGroup"];
			groups.Rows.Add(group, Company, DBNull.Value, Hall, "{}", "Hall", "T1");
			groups.Rows.Add(Guid.NewGuid(), Company, DBNull.Value, Bar, "{}", "Bar", "T2");
			TvAdvisorSpace space = Space(db);
			space.LoadTvGroupsAsync();
			Wait.Until(() => space._TvGroups != null);
			// Bar sorts before Hall even though Hall's group was inserted first.
			Assert.Equal(new[] { "Bar", "Hall" }, space._TvGroups.Select(i => i._DeviceName));

			// These children are added after the first load, so finding them shows that selecting
			// a group reloads its children.
			groups.Rows.Add(doorChild, Company, group, Door, "{}", "Door", "T3");
			groups.Rows.Add(barChild, Company, group, Bar, "{}", "Bar", "T2");
			TvAdvisorGroup_Ex hall = space._TvGroups[1];
			space._SelectedTvGroup = hall;
			Wait.Until(() => hall._Childrens != null);
			Assert.Equal(new[] { "Bar", "Door" }, hall._Childrens.Select(i => i._DeviceName));

			// Reset clears earlier local service calls so WaitFor sees only this delete's call.
			LocalServices.Reset();
			Assert.True(space.DeleteTvGroup(hall));
			// The children are deleted before the group, Door before Bar as inserted, not in the
			// Bar-then-Door order shown by name.
			Assert.Equal(new object[] { doorChild, barChild, group }, db.Sent("delete", "TvAdvisorGroup").Select(d => d["@ID"]));
			Assert.Contains(Hall.ToString(), LocalServices.WaitFor("UpdatePositionsLastSyncTimestampFromTvAdvisor").Body);

			// A device heads one group at most.
			Assert.Equal("EXIST", space.CreateTvGroup(new Device_Ex { _ID = Bar, _Name = "Bar", _Code = "T2" }));
			Assert.Empty(db.Sent("insert", "TvAdvisorGroup"));
		}

		[Fact]
		public void Tv_data_is_saved_with_its_group_copy_and_saved_values_are_not_written_again()
		{
			TestDb db = Tvs();
			TvAdvisorDeviceData data = DeviceData(db, Bar);
			Edit(data._TvSize, "43");
			Edit(data._TvResWidth, "1920");
			Edit(data._TvResHeight, "1080");
			// Bar's stored size is updated, while width and height, created blank by DeviceData,
			// are inserted.
			data.SaveData();
			Assert.Equal(new object[] { "1920", "1080" }, db.Sent("insert", "PmAppData").Select(i => i["@Value"]));
			Assert.Equal("43", db.Sent("update", "PmAppData").Single()["@Value"]);
			// The group copy is written even though no TvAdvisorGroup row is set up for Bar in
			// this test.
			Dictionary<string, object> copy = db.Sent("update", "TvAdvisorGroup").Single();
			Assert.Equal(Bar, copy["@DeviceID"]);
			Assert.Equal(new[] { "43", "1920", "1080" }, Json(copy));

			// A second save with nothing edited writes nothing, so the first save cleared the
			// change flags.
			int count = db.Writes.Count;
			Assert.Equal("OK", data.SaveData());
			Assert.Equal(count, db.Writes.Count);
		}

		[Fact]
		public void A_value_is_removed_only_while_the_tv_is_in_no_group()
		{
			TestDb db = Tvs();
			DataTable groups = db.Tables["TvAdvisorGroup"];
			// Hall is placed in a group under a random parent.
			groups.Rows.Add(Guid.NewGuid(), Company, Guid.NewGuid(), Hall, "{}", "Hall", "T1");
			TvAdvisorDeviceData data = DeviceData(db, Hall);

			// The removal stops the whole save, so the changed width is not written either.
			Edit(data._TvSize, null);
			Edit(data._TvResWidth, "1920");
			Assert.Equal("EXIST", data.SaveData());
			Assert.Empty(db.Writes);

			// Once the group row is gone, the same edits go through.
			groups.Clear();
			data.SaveData();
			Assert.Equal(data._TvSize._ID, db.Sent("delete", "PmAppData").Single()["@ID"]);
			// The deleted row is marked new again, so a later value would be inserted rather than
			// updated.
			Assert.True(data._TvSize._IsNew);
			Assert.Equal("1920", db.Sent("update", "PmAppData").Single()["@Value"]);
		}
	}
}
