using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BririLor;
using Microsoft.WindowsAzure.Storage.Blob;
using Xunit;

namespace Enterprise.Tests.BririLor
{
    public class ExTests
    {
        static readonly CloudBlobContainer Container = new CloudBlobContainer(new Uri("http://127.0.0.1:10000/devstoreaccount1/cont"));

        [Fact]
        public void Library_nodes_take_their_paths_from_storage_until_set()
        {
            LibraryMedia_Ex folder = new LibraryMedia_Ex { _MyDirectory = Container.GetDirectoryReference("NL/videos/") };
            CloudBlockBlob blob = Container.GetBlockBlobReference("NL/videos/clip.MP4");
            blob.Metadata["HASH"] = "h1";
            blob.Metadata["USED"] = "2";
            LibraryMedia_Ex file = new LibraryMedia_Ex { _MyBlob = blob, _Parent = folder };

            Assert.Equal("cont/NL/videos/", folder._Path);
            Assert.Equal("NL/videos/", folder._StoragePath);
            Assert.Equal("videos", folder._Name);
            Assert.False(folder._IsFile);
            Assert.Equal("cont", folder._ContainerName);

            Assert.Equal("cont/NL/videos/clip.MP4", file._Path);
            Assert.Equal("NL/videos/clip.MP4", file._StoragePath);
            Assert.Equal("clip.MP4", file._Name);
            Assert.Equal("MP4", file._Type);
            Assert.True(file._IsFile);
            Assert.Equal("h1", file._Hash);
            Assert.Equal("Yes", file._IsUsedInContent);

            // A new upload under the folder, built as the upload builds it.
            LibraryMedia_Ex upload = new LibraryMedia_Ex { _Name = "logo.png", _IsFile = true, _Parent = folder };
            upload._Path = folder._Path + upload._Name;
            Assert.Equal("NL/videos/logo.png", upload._StoragePath);
            Assert.Equal("png", upload._Type);
            Assert.Equal("0", upload._TimesUsedInContent);
            Assert.Equal("No", upload._IsUsedInContent);

            // A move sets the new path; the storage path follows it, the renamed name wins.
            file._Path = "cont/NL/" + file._Name;
            file._Name = file._NewName = "clip2.MP4";
            Assert.Equal("NL/clip.MP4", file._StoragePath);
            Assert.Equal("clip2.MP4", file._Name);
            Assert.Equal("", new LibraryMedia_Ex { _Path = "cont/" }._StoragePath);
        }

        [Fact]
        public void Teachme_categories_carry_their_link_row_and_store_their_place_in_it()
        {
            Guid id = Guid.NewGuid(), teachMe = Guid.NewGuid();
            DateTime changed = new DateTime(2021, 3, 4, 5, 6, 7);
            RecordsFactory f = new RecordsFactory();
            f.Tables["TMCateg"] = RecordsFactory.Table("ID,CompanyID,Name,Description,TeachMeID,No,WhoChangeTimestamp",
                new object[] { id, Guid.NewGuid(), "Safety", null, teachMe, (short)2, changed });

            TMCateg_Ex categ = TMCateg_Ex.FindByTeachMe(f, teachMe).Single();

            Assert.Equal(teachMe, f.Selects[0].Values["@TeachMeID"]);
            Assert.Contains("join TMCategTM", f.Selects[0].Query);
            Assert.Equal("Safety", categ._Name);
            Assert.Equal(teachMe, categ._TeachMeID);
            Assert.Equal((short?)2, categ._No);
            Assert.Equal(changed, categ._WhoChangeTimestamp);

            categ._No = 0;
            categ.Update();

            RecordsFactory.Command link = f.Writes.Single(w => w.Query.StartsWith("update TMCategTM"));
            Assert.Equal((short)0, link.Values["@No"]);
            Assert.Equal(id, link.Values["@ID"]);
            Assert.Equal(teachMe, link.Values["@TeachMeID"]);
        }

        static Position_Ex Position(Guid spot, int code)
        {
            return new Position_Ex { _ID = Guid.NewGuid(), _SpotID = spot, _Code = code, _IsPaired = false };
        }

        [Fact]
        public void Store_plan_positions_are_added_numbered_and_deleted_with_their_pairs()
        {
            Guid spotID = Guid.NewGuid();
            RecordsFactory f = new RecordsFactory();
            Position_Ex first = Position(spotID, 1), third = Position(spotID, 3), other = Position(Guid.NewGuid(), 1);
            Position_Ex paired = Position(spotID, 1);
            paired._IsPaired = true;
            first._PairPositionID = paired._ID;
            Branch_Ex store = new Branch_Ex { _ID = Guid.NewGuid(), _CountryID = Guid.NewGuid(), SqlFactory = f };
            store._MyPositions = new List<Position_Ex> { third, first, paired, other };

            store._SelectedSpot = new Spot_Ex { _ID = spotID };
            Assert.Equal(new[] { first, third }, store._Positions);

            store._NumOfPositions = 2;
            List<Position_Ex> added = store.AddPositions(DateTime.UtcNow, f);
            Assert.Equal(new int?[] { 4, 5 }, added.Select(i => i._Code));
            Assert.All(added, i => Assert.Equal(spotID, i._SpotID));

            store._Positions.Move(0, 1);
            f.Writes.Clear();
            Assert.True(store.UpdatePositionsNo());
            Assert.Equal(new int?[] { 1, 2, 2 }, new[] { third._Code, first._Code, paired._Code });
            Assert.Equal(3, f.Writes.Count);

            f.Writes.Clear();
            Assert.Empty(store.DeletePositions(new List<Position_Ex> { first }, DateTime.UtcNow, "company", "env"));
            List<object> deleted = f.Writes.Where(w => w.Query.StartsWith("Delete", StringComparison.OrdinalIgnoreCase)).Select(w => w.Values["@ID"]).ToList();
            Assert.Equal(new object[] { first._ID, paired._ID }, deleted);
        }

        [Fact]
        public void A_store_edit_is_saved_and_logged_for_the_user()
        {
            Guid user = Guid.NewGuid();
            RecordsFactory f = new RecordsFactory();
            Branch_Ex store = new Branch_Ex { _ID = Guid.NewGuid(), _Name = "Old", _City = "Athens", SqlFactory = f };
            store._NewName = " New ";

            Assert.True(store.Save(user));

            Assert.Equal("New", f.Writes[0].Values["@Name"]);
            Assert.Equal("Athens", f.Writes[0].Values["@City"]);
            RecordsFactory.Command log = f.Writes.Single(w => w.Query.StartsWith("Insert into BranchLog"));
            Assert.Equal(store._ID, log.Values["@BranchID"]);
            Assert.Equal(user, log.Values["@UserID"]);
            Assert.Equal("Update|CentralApp", log.Values["@Source"]);
            Assert.Equal("New", log.Values["@Name"]);
        }

        [Fact]
        public void Packet_values_are_found_and_deleted_by_their_packet_media_flag()
        {
            Guid packet = Guid.NewGuid(), device = Guid.NewGuid();
            RecordsFactory f = new RecordsFactory();

            PmAppData_Ex.FindByAppPacketObjects(f, packet, device, false);
            PmAppData_Ex.DeleteByAppPacketObjects(f, packet, device, true);

            foreach (RecordsFactory.Command c in new[] { f.Selects[0], f.Writes[0] })
            {
                Assert.Contains("IsPacketMedia=@IsPacketMedia", c.Query);
                Assert.Equal(packet, c.Values["@AppContentID"]);
                Assert.Equal(device, c.Values["@AppObjectID"]);
            }
            Assert.Equal(false, f.Selects[0].Values["@IsPacketMedia"]);
            Assert.Equal(true, f.Writes[0].Values["@IsPacketMedia"]);
        }

        [Fact]
        public void Storage_names_come_from_the_company_and_the_media_path()
        {
            Guid company = Guid.NewGuid();
            Assert.Equal(company.ToString().Replace("-", "").ToLower(), new Company_Ex { _ID = company }._ContainerName);

            Media_Ex logo = new Media_Ex { _Path = "c1\\NL\\DefaultContentTemplate\\Logo\\logo.png" };
            Assert.Equal("c1", logo._ContainerName);
            Assert.Equal("NL/DefaultContentTemplate/Logo/logo.png", logo._BlobName);
        }

        [Fact]
        public void Added_rows_keep_the_lists_in_name_order()
        {
            ObservableCollection<Device_Ex> devices = new ObservableCollection<Device_Ex> { new Device_Ex { _Name = "Alpha" }, new Device_Ex { _Name = "Charlie" } };
            devices.AddSorted(new Device_Ex { _Name = "Bravo" });
            List<Branch_Ex> stores = new List<Branch_Ex> { new Branch_Ex { _Name = "A" }, new Branch_Ex { _Name = "C" } };
            stores.AddSorted(new Branch_Ex { _Name = "B" });
            ObservableCollection<Collector_Ex> collectors = new ObservableCollection<Collector_Ex> { new Collector_Ex { _Name = "x1" } };
            collectors.AddSorted(new Collector_Ex { _Name = "x0" });

            Assert.Equal(new[] { "Alpha", "Bravo", "Charlie" }, devices.Select(i => i._Name));
            Assert.Equal(new[] { "A", "B", "C" }, stores.Select(i => i._Name));
            Assert.Equal(new[] { "x0", "x1" }, collectors.Select(i => i._Name));
        }
    }
}
