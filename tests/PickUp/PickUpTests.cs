/*
 * Tests pick-up points and their positions against an in-memory TestDb. xUnit builds a new
 * instance for each test, so the constructor resets the recorded local service calls before every
 * test. NewPickUp, PmAppDataRow and Position build a pick-up, a PmAppData row and a position bound
 * to a pick-up and its database. Tests then run loads, saves, reorders, deletes and button or mode
 * updates, and inspect the statements through Sent and Writes or the service calls through
 * LocalServices.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BririLor;
using PickUpLib;
using Xunit;

namespace Enterprise.Tests.PickUp
{
    public class PickUpTests
    {
        static readonly Guid Company = Guid.NewGuid();
        static readonly Guid App = Guid.NewGuid();

        /// <summary>
        /// This is the column order of the PickUp rows built below; values must match it position
        /// by position.
        /// </summary>
        const string PickUpColumns = "ID,SecID,CompanyID,Name,AppID,TemplateID,CurrencyID,SplitWindow,VideoOnlyMode";

        public PickUpTests()
        {
            LocalServices.Reset();
        }

        static PickUp_Ex NewPickUp(TestDb f)
        {
            return new PickUp_Ex { _ID = Guid.NewGuid(), _SecID = Guid.NewGuid(), _CompanyID = Company, _AppID = App, _Name = "North", SqlFactory = f };
        }

        /// <summary>
        /// Values follow TestDb.PmAppDataColumns by position. Only ID, content ID, type, value,
        /// object ID, name and number vary here; the remaining columns are fixed.
        /// </summary>
        static object[] PmAppDataRow(Guid id, Guid? appContentId, string type, string value, Guid? appObjectId, string name, int? no)
        {
            return new object[] { id, appContentId, type, value, appObjectId, false, name, null, no, false };
        }

        static PickUpPosition Position(PickUp_Ex pickUp, int no)
        {
            // Value and Name get fresh GUID strings, so a new position names no known device and
            // no registered button. It shares the pick-up's database and holds a back reference to
            // it.
            PickUpPosition p = new PickUpPosition { _ID = Guid.NewGuid(), _AppContentID = pickUp._ID, _AppObjectID = pickUp._ID, _Type = PickUp_Ex.DataObjectType.POSITION, _Value = Guid.NewGuid().ToString(), _Name = Guid.NewGuid().ToString(), _No = no };
            p.SqlFactory = pickUp.SqlFactory;
            p._MyPickUp = pickUp;
            return p;
        }

        [Fact]
        public void A_failed_pick_up_list_query_ends_the_load_without_an_error()
        {
            Workspace ws = new Workspace();
            // All reads fail. The load must end with the flag cleared, and CatchingContext.Run
            // reports anything that escapes.
            ws._SqlFactory = new TestDb { FailReads = true };
            ws._Company = new Company_Ex { _ID = Company };
            PickUpSpace space = new PickUpSpace { PmSpace = ws };

            Assert.Null(CatchingContext.Run(space.LoadPickUpsListAsync).Thrown);
            Assert.False(space._LoadingPickUpsList);
        }

        [Fact]
        public void A_position_whose_pick_up_is_missing_ends_its_load_without_an_error()
        {
            PickUpPosition position = Position(NewPickUp(new TestDb()), 0);

            // With an unknown pick-up ID, the load still ends with the flag cleared and nothing
            // thrown.
            Assert.Null(CatchingContext.Run(() => position.LoadDataAsync(Guid.NewGuid())).Thrown);
            Assert.False(position._LoadingData);
        }

        [Fact]
        public void Pick_ups_are_listed_per_company_a_taken_name_is_found_and_content_use_is_checked_under_both_ids()
        {
            TestDb f = new TestDb();
            Guid north = Guid.NewGuid(), northSec = Guid.NewGuid();
            // The second row belongs to another company, so FindByCompany returns only North.
            f.Tables["PickUp"] = TestDb.Table(PickUpColumns,
                new object[] { north, northSec, Company, "North", App, null, null, true, false },
                new object[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), "Other", App, null, null, true, false });

            PickUp_Ex pickUp = PickUp_Ex.FindByCompany(f, Company).Single();
            Assert.Equal("North", pickUp._Name);
            Assert.Equal(northSec, pickUp._SecID);
            Assert.Equal(true, pickUp._SplitWindow);

            Assert.NotNull(PickUp_Ex.FindByCompanyName(f, Company, "North"));
            Assert.Null(PickUp_Ex.FindByCompanyName(f, Company, "South"));

            // Nothing in PmAppCnt refers to the pick-up yet, so the check reports "ok".
            Assert.Equal("ok", pickUp.CheckUsedInContent());
            // Client-mode content refers to the pick-up by its secondary ID.
            f.Tables["PmAppCnt"] = TestDb.Table("ContentID,AppContentID,AppID,No,Name", new object[] { Guid.NewGuid(), northSec, App, 0, "North" });
            // The content row names only the secondary ID, yet the check reports "used".
            Assert.Equal("used", pickUp.CheckUsedInContent());
        }

        [Fact]
        public void Loading_gives_the_positions_in_order_with_their_mode_and_a_new_position_goes_last()
        {
            TestDb f = new TestDb();
            PickUp_Ex pickUp = NewPickUp(f);
            Guid first = Guid.NewGuid(), second = Guid.NewGuid(), product = Guid.NewGuid();
            f.Tables["Device"] = TestDb.Table("ID,CompanyID,Code,Name", new object[] { product, Company, "A1", "Lamp" });
            // Rows are added out of order, with No 1 first. The MODE row's AppObjectID is the
            // first position, and the second position's Value is the Lamp device's ID.
            f.Tables["PmAppData"] = TestDb.Table(TestDb.PmAppDataColumns,
                PmAppDataRow(second, pickUp._ID, "POSITION", product.ToString(), pickUp._ID, Guid.NewGuid().ToString(), 1),
                PmAppDataRow(first, pickUp._ID, "POSITION", Guid.NewGuid().ToString(), pickUp._ID, "B-17", 0),
                PmAppDataRow(Guid.NewGuid(), pickUp._ID, "MODE", "BUTTON", first, "BUTTON", null));

            pickUp.LoadDataAsync();
            Wait.Until(() => pickUp._MyPositions != null && !pickUp._LoadingData);

            Assert.Equal(new[] { first, second }, pickUp._MyPositions.Select(p => p._ID.Value));
            // The first position has a BUTTON mode row. The second has none and shows "Pick Up".
            Assert.Equal("Button", pickUp._MyPositions[0]._MyMode);
            Assert.Equal("Pick Up", pickUp._MyPositions[1]._MyMode);
            // The first row's Name "B-17" becomes its button description; the second's random Name
            // gives none. The product description is "Code - Name" of the device found by Value.
            Assert.Equal("B-17", pickUp._MyPositions[0]._ButtonDescription);
            Assert.Null(pickUp._MyPositions[1]._ButtonDescription);
            Assert.Null(pickUp._MyPositions[0]._ProductDescription);
            Assert.Equal("A1 - Lamp", pickUp._MyPositions[1]._ProductDescription);

            // Two positions exist, so the new one is inserted with No 2, with the pick-up as both
            // content and object and a GUID string as its Value.
            PickUpPosition added = pickUp.AddPosition();
            Dictionary<string, object> insert = f.Sent("insert", "PmAppData").Single();
            Assert.Equal("POSITION", insert["@Type"]);
            Assert.Equal(2, insert["@No"]);
            Assert.Equal(pickUp._ID.Value, insert["@AppContentID"]);
            Assert.Equal(pickUp._ID.Value, insert["@AppObjectID"]);
            Guid noProduct;
            Assert.True(Guid.TryParse(added._Value, out noProduct));
            Assert.Same(pickUp, added._MyPickUp);
        }

        [Fact]
        public void Moved_positions_are_written_when_flagged_and_a_removal_renumbers_the_rest()
        {
            TestDb f = new TestDb();
            PickUp_Ex pickUp = NewPickUp(f);
            // Three positions, numbered 0, 1 and 2, all on the same database.
            pickUp._MyPositions = new ObservableCollection<PickUpPosition>(Enumerable.Range(0, 3).Select(i => Position(pickUp, i)));
            PickUpPosition a = pickUp._MyPositions[0], b = pickUp._MyPositions[1], c = pickUp._MyPositions[2];

            // Only the flagged ones are written.
            b._No = 0; b._HasChanged = true;
            a._No = 1; a._HasChanged = true;
            // The collection move puts b first, so b is written before a.
            pickUp._MyPositions.Move(1, 0);
            Assert.True(pickUp.UpdatePositionNos());
            Assert.Equal(new object[] { b._ID.Value, a._ID.Value }, f.Sent("update", "PmAppData").Select(w => w["@ID"]));
            // Writing a position clears its changed flag.
            Assert.False(a._HasChanged);
            // Devices show the pick-up under its ID or under its secondary ID: both hear of the change.
            Func<Guid?, bool> told = id => LocalServices.Calls("UpdatePositionsLastSyncTimestampFromAppPacket").Any(c => c.Body.Contains(id.ToString()));
            // Wait.Until polls until a call naming each of the two IDs has been recorded.
            Wait.Until(() => told(pickUp._ID) && told(pickUp._SecID));

            // Removing b deletes its objects, its row and its product's link; a and c move up.
            Guid product = Guid.NewGuid();
            b._Value = product.ToString();
            // Links the product now in b's Value to this pick-up, so deleting b must also remove
            // that link.
            f.Tables["PmAppPacketDevice"] = TestDb.Table("DeviceID,PmAppPacketID", new object[] { product, pickUp._ID.Value });
            f.Writes.Clear();
            Assert.True(pickUp.DeletePositions(new List<PickUpPosition> { b }));
            // Deleting the single position b gives two PmAppData deletes and one link delete.
            Assert.Equal(2, f.Sent("delete", "PmAppData").Count);
            Assert.Single(f.Sent("delete", "PmAppPacketDevice"));

            // With b out of the collection, a (No 1) and c (No 2) renumber to 0 and 1. Both
            // numbers change, so both rows are written.
            pickUp._MyPositions.Remove(b);
            f.Writes.Clear();
            Assert.True(pickUp.ReorderPositions());
            Assert.Equal(new int?[] { 0, 1 }, pickUp._MyPositions.Select(p => p._No));
            Assert.Equal(new object[] { a._ID.Value, c._ID.Value }, f.Sent("update", "PmAppData").Select(w => w["@ID"]));
        }

        [Fact]
        public void A_button_is_linked_only_when_its_code_is_registered()
        {
            TestDb f = new TestDb();
            PickUp_Ex pickUp = NewPickUp(f);
            PickUpPosition position = Position(pickUp, 0);
            // The position's random Name is kept to check that a refused link leaves it untouched.
            string none = position._Name;

            // No PickUpBtn row has code B-17 yet, so the link is refused without any write.
            Assert.Equal("NOT_REGISTERED", position.UpdateButton(new Device_Ex { _ID = Guid.NewGuid(), _Code = "B-17" }));
            Assert.Equal(none, position._Name);
            Assert.Empty(f.Writes);

            // Registers B-17 for Company; the next update links it and writes one row holding the
            // code.
            f.Tables["PickUpBtn"] = TestDb.Table("ButtonID,Timestamp,UsedTimestamp,CompanyID,BranchID,DeviceID", new object[] { "B-17", DateTime.Now, null, Company, null, null });
            Assert.Equal("OK", position.UpdateButton(new Device_Ex { _ID = Guid.NewGuid(), _Code = "B-17" }));
            Assert.Equal("B-17", position._ButtonDescription);
            Assert.Contains("B-17", f.Writes.Single().Values.Values);

            // A null device unlinks the button, still returns "OK", and clears the description.
            Assert.Equal("OK", position.UpdateButton(null));
            Assert.Null(position._ButtonDescription);
        }

        [Fact]
        public void The_mode_is_written_only_when_it_changes_and_the_selection_combines_media_with_device_data()
        {
            TestDb f = new TestDb();
            PickUp_Ex pickUp = NewPickUp(f);
            PickUpPosition position = Position(pickUp, 0);
            // The stored mode is PICKUP and the stored selection DEVICE_DATA, both flagged new, so
            // their first write is an insert.
            position._Mode = new PmAppData_Ex { _ID = Guid.NewGuid(), _Value = PickUp_Ex.ModeType.PICKUP, _Type = PickUp_Ex.DataObjectType.MODE, _IsNew = true };
            position._Selection = new PmAppData_Ex { _ID = Guid.NewGuid(), _Name = PickUp_Ex.SelectionType.DEVICE_DATA, _Type = PickUp_Ex.DataObjectType.SELECTION, _IsNew = true };

            // Choosing the stored mode again writes nothing.
            position._ModePickUp = true;
            Assert.True(position.UpdateMode());
            Assert.Empty(f.Writes);

            position._ModePickUp = false;
            position._ModeBtn = true;
            // Switching to button inserts the row with value BUTTON, and the display text becomes
            // "Button".
            Assert.True(position.UpdateMode());
            Assert.Equal("BUTTON", f.Sent("insert", "PmAppData").Single()["@Value"]);
            Assert.Equal("Button", position._MyMode);

            f.Writes.Clear();
            position._SelectionImage = true;
            // Image plus device data saves as the combined value IMAGE_DD, inserted because the
            // row was new.
            position._SelectionDeviceData = true;
            Assert.True(position.SaveData());
            Assert.Equal("IMAGE_DD", f.Sent("insert", "PmAppData").Single()["@Value"]);

            f.Writes.Clear();
            position._SelectionImage = false;
            position._SelectionVideo = true;
            position._SelectionDeviceData = false;
            // The row now exists, so video alone becomes an update to VIDEO.
            Assert.True(position.SaveData());
            Assert.Equal("VIDEO", f.Sent("update", "PmAppData").Single()["@Value"]);

            f.Writes.Clear();
            // Nothing has changed since the last save, so there is no write.
            Assert.True(position.SaveData());
            Assert.Empty(f.Writes);
        }

        [Fact]
        public void Removing_the_button_icon_falls_back_to_the_app_default()
        {
            TestDb f = new TestDb();
            PickUp_Ex pickUp = NewPickUp(f);
            Guid defaultIcon = Guid.NewGuid();
            // The app-wide default icon has no company and no content ID.
            f.Tables["PmAppBtnIcon"] = TestDb.Table("ID,AppID,CompanyID,AppContentID,Name,Path,Hash",
                new object[] { defaultIcon, App, null, null, "default.png", "apps/default.png", null });
            pickUp._ButtonIcon = new PmAppBtnIcon_Ex { _ID = Guid.NewGuid(), _AppID = App, _CompanyID = Company, _AppContentID = pickUp._ID, SqlFactory = f };

            // Deletes the pick-up's own icon and falls back to the app default.
            Assert.True(pickUp.RmoveButtonIcon());
            Assert.Single(f.Sent("delete", "PmAppBtnIcon"));
            Assert.Equal(defaultIcon, pickUp._ButtonIcon._ID);

            // Removing again, with the app default shown, deletes nothing.
            Assert.True(pickUp.RmoveButtonIcon());
            // The delete log wasn't cleared and still holds one entry, so the second call deleted
            // nothing.
            Assert.Single(f.Sent("delete", "PmAppBtnIcon"));
            Assert.Equal(defaultIcon, pickUp._ButtonIcon._ID);
        }
    }
}
