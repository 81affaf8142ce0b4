/*
 * Checks single behaviours of the BririLor entity classes against a TestDb. Its Tables feed the
 * reads, and its Selects and Writes lists hold each query's text and @-named values for the
 * assertions. Each test builds the entities directly, with SqlFactory pointing at that TestDb. The
 * label test also writes a blob through LocalBlobStorage and reads its metadata back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BririLor;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Xunit;

namespace Enterprise.Tests.BririLor
{
    public class ExTests
    {
        [Fact]
        public void Teachme_categories_carry_their_link_row_and_store_their_place_in_it()
        {
            Guid id = Guid.NewGuid(), teachMe = Guid.NewGuid();
            DateTime changed = new DateTime(2021, 3, 4, 5, 6, 7);
            TestDb f = new TestDb();
            // The row has TMCateg's own columns plus TeachMeID and No, which the category takes
            // from its link row; No is given as a short to match the short? field.
            f.Tables["TMCateg"] = TestDb.Table("ID,CompanyID,Name,Description,TeachMeID,No,WhoChangeTimestamp",
                new object[] { id, Guid.NewGuid(), "Safety", null, teachMe, (short)2, changed });

            TMCateg_Ex categ = TMCateg_Ex.FindByTeachMe(f, teachMe).Single();

            // FindByTeachMe must filter through a join with the link table TMCategTM and pass the
            // TeachMe id as @TeachMeID.
            Assert.Equal(teachMe, f.Selects[0].Values["@TeachMeID"]);
            Assert.Contains("join TMCategTM", f.Selects[0].Query);
            Assert.Equal("Safety", categ._Name);
            Assert.Equal(teachMe, categ._TeachMeID);
            Assert.Equal((short?)2, categ._No);
            Assert.Equal(changed, categ._WhoChangeTimestamp);

            // The new place must be written to the link row for this category and TeachMe. Boxed
            // values are compared with Equals, so @No has to be a short, and an int 0 would not
            // match.
            categ._No = 0;
            categ.Update();

            TestDb.Command link = f.Writes.Single(w => w.Query.StartsWith("update TMCategTM"));
            Assert.Equal((short)0, link.Values["@No"]);
            Assert.Equal(id, link.Values["@ID"]);
            Assert.Equal(teachMe, link.Values["@TeachMeID"]);
        }

        /// <summary>
        /// Builds an unpaired position on the given spot with a fresh id and the given code.
        /// </summary>
        static Position_Ex Position(Guid spot, int code)
        {
            return new Position_Ex { _ID = Guid.NewGuid(), _SpotID = spot, _Code = code, _IsPaired = false };
        }

        [Fact]
        public void Store_plan_positions_are_added_numbered_and_deleted_with_their_pairs()
        {
            Guid spotID = Guid.NewGuid();
            TestDb f = new TestDb();
            // first (code 1) and third (code 3) are on the spot. paired is first's pair on the
            // same spot, and other sits on another spot.
            Position_Ex first = Position(spotID, 1), third = Position(spotID, 3), other = Position(Guid.NewGuid(), 1);
            Position_Ex paired = Position(spotID, 1);
            paired._IsPaired = true;
            first._PairPositionID = paired._ID;
            Branch_Ex store = new Branch_Ex { _ID = Guid.NewGuid(), _CountryID = Guid.NewGuid(), SqlFactory = f };
            store._MyPositions = new List<Position_Ex> { third, first, paired, other };

            store._SelectedSpot = new Spot_Ex { _ID = spotID };
            // _Positions must hold only the spot's unpaired positions, ordered by code. third was
            // listed before first, other is on another spot, and paired is left out.
            Assert.Equal(new[] { first, third }, store._Positions);

            store._NumOfPositions = 2;
            // With codes 1 and 3 taken, the two new positions must get 4 and 5, the next codes
            // after the highest, and be placed on the selected spot.
            List<Position_Ex> added = store.AddPositions(DateTime.UtcNow, f);
            Assert.Equal(new int?[] { 4, 5 }, added.Select(i => i._Code));
            Assert.All(added, i => Assert.Equal(spotID, i._SpotID));

            // Moving first below third makes third 1 and first 2. paired must follow its partner
            // to 2, and the three renumbered rows give three writes.
            store._Positions.Move(0, 1);
            f.Writes.Clear();
            Assert.True(store.UpdatePositionsNo());
            Assert.Equal(new int?[] { 1, 2, 2 }, new[] { third._Code, first._Code, paired._Code });
            Assert.Equal(3, f.Writes.Count);

            f.Writes.Clear();
            // Deleting first must give an empty result and delete first and then its pair, in that
            // order.
            Assert.Empty(store.DeletePositions(new List<Position_Ex> { first }, DateTime.UtcNow, "company", "env"));
            List<object> deleted = f.Writes.Where(w => w.Query.StartsWith("Delete", StringComparison.OrdinalIgnoreCase)).Select(w => w.Values["@ID"]).ToList();
            Assert.Equal(new object[] { first._ID, paired._ID }, deleted);
        }

        [Fact]
        public void A_store_edit_is_saved_and_logged_for_the_user()
        {
            Guid user = Guid.NewGuid();
            TestDb f = new TestDb();
            Branch_Ex store = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "Old", _City = "Athens", SqlFactory = f };
            store._NewName = " New ";

            // Save must trim the new name, keep the unchanged city, and add a BranchLog row with
            // the store, the user, the source Update|CentralApp and the new name.
            Assert.True(store.Save(user));

            Assert.Equal("New", f.Writes[0].Values["@Name"]);
            Assert.Equal("Athens", f.Writes[0].Values["@City"]);
            TestDb.Command log = f.Writes.Single(w => w.Query.StartsWith("Insert into BranchLog"));
            Assert.Equal(store._ID, log.Values["@BranchID"]);
            Assert.Equal(user, log.Values["@UserID"]);
            Assert.Equal("Update|CentralApp", log.Values["@Source"]);
            Assert.Equal("New", log.Values["@Name"]);
        }

        [Fact]
        public void Packet_values_are_found_and_deleted_by_their_packet_media_flag()
        {
            Guid packet = Guid.NewGuid(), device = Guid.NewGuid();
            TestDb f = new TestDb();

            // Find passes false and Delete passes true, so the checks below show that each sends
            // its own flag, not a fixed one.
            PmAppData_Ex.FindByAppPacketObjects(f, packet, device, false);
            PmAppData_Ex.DeleteByAppPacketObjects(f, packet, device, true);

            foreach (TestDb.Command c in new[] { f.Selects[0], f.Writes[0] })
            {
                Assert.Contains("IsPacketMedia=@IsPacketMedia", c.Query);
                Assert.Equal(packet, c.Values["@AppContentID"]);
                Assert.Equal(device, c.Values["@AppObjectID"]);
            }
            Assert.Equal(false, f.Selects[0].Values["@IsPacketMedia"]);
            Assert.Equal(true, f.Writes[0].Values["@IsPacketMedia"]);
        }

        [Fact]
        public void A_label_from_a_file_not_counted_yet_counts_it_once()
        {
            TestDb f = new TestDb();
            // A fresh container named by a GUID in N format, 32 lowercase hex digits, which fits
            // blob container naming and is not shared with any other run.
            CloudBlobContainer container = CloudStorageAccount.Parse(LocalBlobStorage.ConnectionString).CreateCloudBlobClient().GetContainerReference(Guid.NewGuid().ToString("N"));
            container.CreateIfNotExists();
            CloudBlockBlob blob = container.GetBlockBlobReference("Labels/sale.png");
            blob.UploadText("png");
            Campaign_Ex summer = new Campaign_Ex { _ID = Guid.NewGuid(), SqlFactory = f };
            // The label is new, and its path is the container name followed by the blob name, so
            // saving must reach that blob.
            summer._LabelImages = new ObservableCollection<CntMedia_Ex> { new CntMedia_Ex { _ID = Guid.NewGuid(), _ContentID = summer._ID,
                _Path = container.Name + "/Labels/sale.png", _Type = "Label", _IsNew = true, SqlFactory = f } };

            Assert.Empty(summer.SaveLabelImages(container));

            // FetchAttributes reloads the blob's metadata from storage; without it, Metadata would
            // still be the local copy, which holds no USED entry.
            blob.FetchAttributes();
            Assert.Equal("1", blob.Metadata["USED"]);
        }
    }
}
