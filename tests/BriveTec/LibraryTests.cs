using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BririLor;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The content library (ContentDataLibrary and the apps' library control) over the company's blob
    /// container, in the blob storage started on this machine.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// The user, licence and company of the login test, with the storage keys of this machine's blob storage.
        /// </summary>
        static TestDb Tables()
        {
            TestDb f = WorkspaceLoginTests.Tables(DateTime.Now.AddDays(30));
            f.Tables["StorageKey"] = TestDb.Table("ID,AzureStorageKey,PmAppsStorageKey",
                new object[] { Guid.NewGuid(), LocalBlobStorage.ConnectionString, LocalBlobStorage.ConnectionString });
            return f;
        }

        [Fact]
        public void The_library_is_listed_at_login_and_an_uploaded_html_page_takes_the_start_page_set_for_it()
        {
            Workspace space = new Workspace { _SqlFactory = Tables(), _Name = "anna@shop.example", _Passsword = "s3cret" };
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
        }
    }
}
