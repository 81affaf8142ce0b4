using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BririLor;
using Microsoft.WindowsAzure.Storage.Blob;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The content library (ContentDataLibrary and the apps' library control) over the company's blob
    /// container, in the blob storage started on this machine.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void The_library_is_listed_at_login_and_an_uploaded_html_page_takes_the_start_page_set_for_it()
        {
            Workspace space = new Workspace { _SqlFactory = WorkspaceLoginTests.Tables(DateTime.Now.AddDays(30)), _Name = "anna@shop.example", _Passsword = "s3cret" };
            Assert.True(space.Login(), space._LoginMessage);
            Wait.Until(() => !space._LibraryRootItem._Working);
            space._Container.CreateIfNotExists();

            // A folder and an html page put in the library by its own calls.
            string local = Path.Combine(Directory.CreateDirectory(TestFiles.New("/")).FullName, "page.html");
            File.WriteAllText(local, "<html></html>");
            space._NewFolderName = "Shop";
            LibraryMedia_Ex shop = space.CreateFolder(space._LibraryRootItem);
            LibraryMedia_Ex upload = new LibraryMedia_Ex { _Parent = shop, _Name = "page.html", _IsFile = true, _Path = shop._Path + "page.html", _LocalPath = local, _Hash = space.GetHash(local) };
            Assert.Empty(space.UploadFiles(shop, new List<LibraryMedia_Ex> { upload }, new List<LibraryMedia_Ex>())[0]);

            // At the next login the trees show the folder and, once it is selected, its page.
            Assert.True(space.Login(), space._LoginMessage);
            LibraryMedia_Ex root = space._Library.Single();
            Wait.Until(() => !root._Working);
            space._LibrarySelectedItem = root._Folders.Single();
            Assert.Equal("Shop", space._LibrarySelectedItem._Name);
            LibraryMedia_Ex page = space._LibrarySelectedItem._Files.Single();
            Assert.Equal("page.html", page._HtmlPage);

            Assert.Equal("start.html#top", space.UpdateHtmlStartPage(page, "start.html#top"));
            Assert.Equal("start.html#top", space.LoadFolder(space._LibrarySelectedItem)[0].Single()._HtmlPage);

            // A use count kept under the lower-case key counts too.
            page._MyBlob.FetchAttributes();
            page._MyBlob.Metadata.Remove("USED");
            page._MyBlob.Metadata["used"] = "1";
            page._MyBlob.SetMetadata();
            Assert.Equal(FileUsed.Yes, space.FileUsedInContent(page));

            // A folder uploaded as an html overlay: each folder in it, however deep, names the uploaded folder as its root.
            string site = Directory.CreateDirectory(TestFiles.New("/")).FullName.TrimEnd('/');
            Directory.CreateDirectory(Path.Combine(site, "css", "fonts"));
            Assert.True(space.UploadOverlayHtmlFolder(site, shop, "index.html"));
            List<CloudBlockBlob> marks = space._Container.ListBlobs(shop._StoragePath, true).OfType<CloudBlockBlob>().Where(b => b.Name.EndsWith("/root.pme") && b.Name != shop._StoragePath + "root.pme").ToList();
            marks.ForEach(b => b.FetchAttributes());
            Assert.Equal(3, marks.Count);
            Assert.Single(marks.Select(b => b.Metadata["OverlayRootFolderPath"]).Distinct());

            // The folder uploaded again while one of its files is leased (as while its uses are counted) fails.
            File.WriteAllText(Path.Combine(site, "index.html"), "<html></html>");
            Assert.True(space.UploadOverlayHtmlFolder(site, shop, "index.html"));
            space._Container.ListBlobs(shop._StoragePath, true).OfType<CloudBlockBlob>().Single(b => b.Name.EndsWith("/index.html")).AcquireLease(TimeSpan.FromSeconds(60), null);
            Assert.False(space.UploadOverlayHtmlFolder(site, shop, "index.html"));
        }

        /// <summary>
        /// ContentDataLibrary's menus and drops, in the order they call the Workspace: New folder, Upload files
        /// (a file then replaced), a file moved and one copied (Ctrl) onto a folder, a folder moved in part, Delete.
        /// </summary>
        [Fact]
        public void Folders_are_made_files_uploaded_moved_copied_and_deleted_as_the_library_menus_and_drops_call_them()
        {
            // A company of its own, so that its library holds only what this test puts in it.
            TestDb db = WorkspaceLoginTests.Tables(DateTime.Now.AddDays(30));
            db.Tables["PmUser"].Rows[0]["CompanyID"] = db.Tables["Country"].Rows[0]["CompanyID"] = db.Tables["Company"].Rows[0]["ID"] = Guid.NewGuid();
            Workspace space = new Workspace { _SqlFactory = db, _Name = "anna@shop.example", _Passsword = "s3cret" };
            Assert.True(space.Login(), space._LoginMessage);
            LibraryMedia_Ex root = space._LibraryRootItem;
            Wait.Until(() => !root._Working);
            space._Container.CreateIfNotExists();
            Func<LibraryMedia_Ex, string[]> stored = f => space.LoadFolder(f)[0].Select(i => i._Name).OrderBy(n => n).ToArray();
            Action<LibraryMedia_Ex> reload = f => { space.ReloadFolderAsync(f); Wait.Until(() => !f._Working); };

            space._NewFolderName = "Summer";
            LibraryMedia_Ex summer = space.CreateFolder(root);
            space._NewFolderName = "Archive";
            LibraryMedia_Ex archive = space.CreateFolder(root);
            Assert.Equal(new[] { "Archive", "Summer" }, space.LoadFolder(root)[1].Select(i => i._Name).OrderBy(n => n));

            // Upload files on Summer (right-clicked, so selected), the files as the menu makes them; then a.png
            // again, which the user agrees to replace.
            space._LibrarySelectedItem = summer;
            string dir = Directory.CreateDirectory(TestFiles.New("/")).FullName;
            Func<string, string, LibraryMedia_Ex> pick = (name, text) =>
            {
                File.WriteAllText(Path.Combine(dir, name), text);
                return new LibraryMedia_Ex { _Parent = summer, _Name = name, _IsFile = true, _Path = summer._Path + name, _LocalPath = Path.Combine(dir, name), _Hash = space.GetHash(Path.Combine(dir, name)) };
            };
            Assert.Empty(space.UploadFiles(summer, new List<LibraryMedia_Ex> { pick("a.png", "a"), pick("b.png", "b"), pick("c.png", "c") }, new List<LibraryMedia_Ex>())[0]);
            reload(summer);
            Assert.Empty(space.UploadFiles(summer, new List<LibraryMedia_Ex>(), new List<LibraryMedia_Ex> { pick("a.png", "a2") }).SelectMany(l => l));
            Assert.Equal("a2", space._Container.GetBlockBlobReference("Summer/a.png").DownloadText());

            // a.png dropped on Archive moves there (and leaves Summer's list), b.png dropped with Ctrl is copied.
            LibraryMedia_Ex a = summer._Files.Single(i => i._Name == "a.png"), b = summer._Files.Single(i => i._Name == "b.png");
            Assert.Equal(new[] { a }, space.MoveItems(new List<LibraryMedia_Ex>(), new List<LibraryMedia_Ex> { a }, archive, false)[0]);
            summer._Files.Remove(a);
            Assert.Single(space.CopyItems(new List<LibraryMedia_Ex>(), new List<LibraryMedia_Ex> { b }, archive, false)[0]);
            Assert.Equal(new[] { "b.png", "c.png" }, stored(summer));
            Assert.Equal("a2", space._Container.GetBlockBlobReference("Archive/a.png").DownloadText());

            // c.png is used by a content, so the Summer folder dragged onto Archive moves b.png alone and stays; the drop
            // reloads Summer's parent and Archive: b.png is listed in Archive/Summer only, c.png in Summer.
            LibraryMedia_Ex c = summer._Files.Single(i => i._Name == "c.png");
            c._MyBlob.FetchAttributes();
            c._MyBlob.Metadata["USED"] = "1";
            c._MyBlob.SetMetadata();
            archive._MovingRootFolder = true;
            Assert.True(space.MoveFolderToFolder(summer, archive) != null && space.DeleteMovedFolders(summer) && !summer._Moved);
            reload(root);
            reload(archive);
            Func<LibraryMedia_Ex, IEnumerable<string>> tree = null;
            tree = f => f._Files.Select(i => f._StoragePath + i._Name).Concat(f._Folders.SelectMany(tree));
            Assert.Equal(new[] { "Archive/a.png", "Archive/b.png", "Archive/Summer/b.png", "Summer/c.png" }, tree(root).OrderBy(n => n));

            // Delete: a file in Archive (it leaves the list), then the Archive folder with all it holds.
            LibraryMedia_Ex deleted = archive._Files.Single(i => i._Name == "a.png");
            Assert.Equal(new[] { deleted }, space.DeleteFiles(new List<LibraryMedia_Ex> { deleted })[0]);
            archive._Files.Remove(deleted);
            Assert.Equal(new[] { "b.png" }, stored(archive));
            Assert.Empty(space.DeleteFolder(archive).SelectMany(l => l));
            Assert.True(archive._Deleted);
            Assert.Equal("Summer", space.LoadFolder(root).SelectMany(l => l).Single()._Name);
        }
    }
}
