/*
 * Shows a blob container as a tree of LibraryMedia_Ex folders and files, and uploads local HTML
 * folders as overlay folders marked by a hidden root.pme blob with metadata. It checks a blob's
 * usage counter under a lease before a file is removed, builds a proof-of-play request from
 * bindable filter values, and loads questionnaire style settings and their asset files into a
 * local work folder. LoadFolder lists one level. LoadFolderTree repeats it down the tree, and
 * ReloadFolderAsync and LoadFolderTreeAsync run that work off the calling thread while _Working is
 * set. An overlay upload runs CreateOverlayFolder, then UploadFolderFiles, then
 * uploadFolderRecirsive, and passes the root folder's path down so every root.pme and file records
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using PersistentLib;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Net.Http;
using BririLor.Helpers;
using Newtonsoft.Json;

namespace BririLor
{
    public partial class Workspace : System.ComponentModel.INotifyPropertyChanged
    {

        #region Memebers
        /// <summary>
        /// Passed on as the environment of the proof-of-play request and of the overlay timestamp
        /// service call.
        /// </summary>
        public string _Environment { get; set; }
        /// <summary>
        /// Used as a plain string prefix, so _QuestStyleLocalDir only forms a valid path when this
        /// value ends with a separator.
        /// </summary>
        public string _WorkFolder { get; set; } //local path for work dir
        public string _AppDownloadLink { get; set; }
        /// <summary>
        /// Used by LoadQuestStyle to find the company's stored questionnaire style.
        /// </summary>
        public PersistentLib.SqlServerFactory _SqlFactory { get; set; }
        /// <summary>
        /// Container used to read usage counters, to create overlay folders and their root.pme
        /// blobs, and to build SAS URIs for quest style assets.
        /// </summary>
        public CloudBlobContainer _Container { get; set; }
        public CompanyConfig_Ex _CompanyConfig { get; set; }
        public string _Name { get; set; }
        /// <summary>
        /// Supplies the container name given to new items and the ID used for the style lookup and
        /// the proof-of-play request.
        /// </summary>
        public Company_Ex _Company { get; set; }
        #endregion

        #region Other Functions

        /// <summary>
        /// This function returns a List of List. the first List is List of files inside LibraryMedia_Ex, and the second List is folders
        /// This function does not send property changed notificaitions, the reason is that another thread has been called for this purposes
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public List<List<LibraryMedia_Ex>> LoadFolder(LibraryMedia_Ex folder)
        {
            // Index 0 of the result holds files and index 1 holds folders. On an exception the
            // lists added so far are returned: an empty result if the file pass failed, or only
            // the files if the folder pass failed.
            List<LibraryMedia_Ex> lst_Files = new List<LibraryMedia_Ex>();

            List<LibraryMedia_Ex> lst_Folders = new List<LibraryMedia_Ex>();
            List<List<LibraryMedia_Ex>> x = new List<List<LibraryMedia_Ex>>();

            try
            {
                #region Files
                // A non-flat listing returns only the immediate children, both blobs and virtual
                // directories. The container is listed twice, once for files here and once for
                // folders below.
                foreach (var blobItem in folder._MyDirectory.ListBlobs(false).Where(blobItem => blobItem is CloudBlockBlob))
                {
                    var blob = blobItem as CloudBlockBlob;

                    // Split('.').Last() gives the text after the last dot, and a path with no dot
                    // yields the whole path, so such a blob counts as a normal file. ".thumb128"
                    // blobs are skipped entirely.
                    if (blob.Uri.LocalPath.Split('.').Last() != "thumb128")
                    {
                        if (blob.Uri.LocalPath.Split('.').Last() != "pme")
                        {
                            // Loads properties and metadata for listed files only. The hidden .pme
                            // blob in the else branch is stored without fetching.
                            blob.FetchAttributes();
                            LibraryMedia_Ex file = new LibraryMedia_Ex();
                            file._MyBlob = blob;
                            file._Parent = folder;
                            file._ContainerName = folder._ContainerName;
                            lst_Files.Add(file);
                        }
                        else
                        {
                            // A .pme blob is not shown as a file but is attached to the folder as
                            // its hidden blob. If several exist, the last one listed wins.
                            LibraryMedia_Ex file = new LibraryMedia_Ex();
                            file._MyBlob = blob;
                            file._Parent = folder;
                            file._ContainerName = folder._ContainerName;
                            folder._HiddenFolderBlob = file;
                        }
                    }
                }
                x.Add(lst_Files);
                #endregion
                #region Folders

                // The second pass keeps only virtual directories and turns each one into a child
                // folder item.
                foreach (var blobDirectory in folder._MyDirectory.ListBlobs(false).Where(blobDirectory => blobDirectory is CloudBlobDirectory))
                {
                    var dir = blobDirectory as CloudBlobDirectory;
                    LibraryMedia_Ex childFolder = new LibraryMedia_Ex();
                    childFolder._MyDirectory = dir;

                    childFolder._ContainerName = folder._ContainerName;


                    childFolder._Parent = folder;
                    //check if this is an overlay folder
                    CloudBlockBlob b = dir.GetBlockBlobReference("root.pme");
                    // A reference alone makes no request; Exists() asks storage, so only
                    // directories that really hold a root.pme have overlay values read.
                    if (b != null && b.Exists())
                    {
                        b.FetchAttributes();
                        try
                        {
                            // The enum name key is tried first and its lower-case form second,
                            // with false when both are missing. A value that is not "True" or
                            // "False" in any casing makes Boolean.Parse throw, and the catch turns
                            // that into false.
                            childFolder._IsOverlayRootFolder = (b.Metadata.ContainsKey(OverlayMetaData.IsOverlayFolder.ToString()) ? Boolean.Parse(b.Metadata[OverlayMetaData.IsOverlayFolder.ToString()]) : (b.Metadata.ContainsKey(OverlayMetaData.IsOverlayFolder.ToString().ToLower()) ? Boolean.Parse(b.Metadata[OverlayMetaData.IsOverlayFolder.ToString().ToLower()]) : false));
                        }
                        catch
                        {
                            childFolder._IsOverlayRootFolder = false;
                        }
                        try
                        {
                            // Read with the same two key spellings as the flag above. A missing
                            // key gives null.
                            childFolder._OverlayRootFolderPath = (b.Metadata.ContainsKey(OverlayMetaData.OverlayRootFolderPath.ToString()) ? b.Metadata[OverlayMetaData.OverlayRootFolderPath.ToString()] : (b.Metadata.ContainsKey(OverlayMetaData.OverlayRootFolderPath.ToString().ToLower()) ? b.Metadata[OverlayMetaData.OverlayRootFolderPath.ToString().ToLower()] : null));
                        }
                        catch
                        {
                            childFolder._OverlayRootFolderPath = null;
                        }
                    }
                    // Every directory is added, whether or not it has a root.pme.
                    lst_Folders.Add(childFolder);
                }
                x.Add(lst_Folders);

                #endregion

                return x;
            }
            catch
            {
                return x;
            }
        }
        /// <summary>
        /// Because this is async void, the caller cannot catch a failure, so it is caught here and
        /// leaves the folder as it was. The finally block still clears _Working.
        /// </summary>
        public async void ReloadFolderAsync(LibraryMedia_Ex folder)
        {
            // Runs on a pool thread. Each child folder gets its whole subtree from LoadFolderTree
            // before the result comes back, so those children's collections are replaced on that
            // worker thread.
            Task<List<List<LibraryMedia_Ex>>> t = Task<List<List<LibraryMedia_Ex>>>.Factory.StartNew(() =>
            {
                List<List<LibraryMedia_Ex>> listed = LoadFolder(folder);
                // The folders below are listed whole, as at login, so they keep their files.
                listed[1].ForEach(LoadFolderTree);
                return listed;
            });

            //To make sure that it is known that the folder is being loaded
            folder._Working = true;
            try
            {
                // The await resumes on the caller's context, so the top folder's collections are
                // replaced there. A failure inside the task, including a result with fewer than
                // two lists, lands in the empty catch.
                List<List<LibraryMedia_Ex>> result = await t;

                // New ObservableCollections replace the old ones instead of editing them, so
                // bindings see a single property swap.
                folder._Files = new System.Collections.ObjectModel.ObservableCollection<LibraryMedia_Ex>(result[0]);
                folder._Folders = new System.Collections.ObjectModel.ObservableCollection<LibraryMedia_Ex>(result[1]);
            }
            catch { }
            finally
            {
                folder._Working = false;
            }
        }

        /// <summary>
        /// Lists the folder and every folder below it, each with its files, on a worker thread, so that
        /// the library trees show the whole library at once. _Working is set while it runs.
        /// </summary>
        public void LoadFolderTreeAsync(LibraryMedia_Ex folder)
        {
            // Set before the task starts so the flag is already true when this method returns; the
            // finally clears it even if the listing throws.
            folder._Working = true;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    LoadFolderTree(folder);
                }
                finally
                {
                    folder._Working = false;
                }
            });
        }

        /// <summary>
        /// A folder whose listing fails keeps the files and folders it had.
        /// </summary>
        private void LoadFolderTree(LibraryMedia_Ex folder)
        {
            // Depth first: every child subtree is filled before this folder's collections are
            // replaced. For example, a folder with two subfolders lists itself, fully loads both
            // subfolders, then swaps in its own two collections.
            List<List<LibraryMedia_Ex>> result = LoadFolder(folder);
            // A result shorter than two lists comes from a partial failure in LoadFolder, so the
            // folder keeps its current contents.
            if (result.Count < 2)
                return;
            foreach (LibraryMedia_Ex child in result[1])
                LoadFolderTree(child);
            folder._Files = new System.Collections.ObjectModel.ObservableCollection<LibraryMedia_Ex>(result[0]);
            folder._Folders = new System.Collections.ObjectModel.ObservableCollection<LibraryMedia_Ex>(result[1]);
        }

        /// <summary>
        /// Bindable flag that raises a change notice on every set, even when the value is
        /// unchanged.
        /// </summary>
        public bool _RemovingFileFromContents
        {
            set
            {
                _p_RemovingFileFromContents = value;
                SendPropertyChanged("_RemovingFileFromContents");
            }
            get
            {
                return _p_RemovingFileFromContents;
            }
        }
        private bool _p_RemovingFileFromContents;
        /// <summary>
        /// When a file is being removed from the file list to check if it is being used in one playlist. if it is used in a playlist the file will not be removed
        /// from the contents file list.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public FileUsed FileUsedInContent(LibraryMedia_Ex file)
        {
            // _StoragePath is used as the blob name within _Container.
            CloudBlockBlob b = _Container.GetBlockBlobReference(file._StoragePath);
            // A fresh GUID is the proposed lease ID, used again for the conditional fetch.
            string blobLease = System.Guid.NewGuid().ToString();
            try
            {
                //This means that file is going to be removed and we need to make sure that it is not being used in any playlist

                if (b.Exists())
                {
                    // A 60-second lease is taken while the counter is read. The fetch passes the
                    // lease condition, so it needs this same lease ID.
                    b.AcquireLease(TimeSpan.FromSeconds(60), blobLease);
                    b.FetchAttributes(AccessCondition.GenerateLeaseCondition(blobLease));

                    bool containsMetaData = false;
                    // Only the exact keys "USED" and "used" count, so a key such as "Used" is
                    // treated as missing.
                    foreach (KeyValuePair<string, string> md in b.Metadata)
                    {
                        if (md.Key == "USED" || md.Key == "used")
                        {
                            containsMetaData = true;
                        }
                    }
                    int used = 0;
                    if (containsMetaData)
                    {
                        // The upper-case key is tried first and the lower-case key second.
                        string intOfUsed = b.Metadata.ContainsKey("USED") ? b.Metadata["USED"] : (b.Metadata.ContainsKey("used") ? b.Metadata["used"] : "0");
                        // Example: "3" gives 3 and returns Yes, and "0" returns No. A non-numeric
                        // value makes Convert.ToInt32 throw, which leads to Failed.
                        used = Convert.ToInt32(intOfUsed);
                    }
                    else
                    {
                        // Breaking with a zero period ends the lease at once. Each return after
                        // the lease was taken breaks it first.
                        b.BreakLease(TimeSpan.FromSeconds(0));
                        return FileUsed.No;
                    }

                    if (used > 0)
                    {
                        b.BreakLease(TimeSpan.FromSeconds(0));
                        return FileUsed.Yes;
                    }

                    b.BreakLease(TimeSpan.FromSeconds(0));
                    return FileUsed.No;
                }

                // A blob that does not exist returns No without any lease being taken.
                return FileUsed.No;
            }
            catch
            {
                // If the failure came before the lease was taken, BreakLease can also throw. The
                // inner catch makes both paths return Failed.
                try
                {
                    b.BreakLease(TimeSpan.FromSeconds(0));
                    return FileUsed.Failed;
                }
                catch
                {
                    return FileUsed.Failed;
                }
            }
        }


        /// <summary>
        /// Same as in cloud Studio
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="parent"></param>
        /// <param name="htmlStartPage"></param>
        /// <returns></returns>
        public bool UploadOverlayHtmlFolder(string folderPath, LibraryMedia_Ex parent, string htmlStartPage)
        {
            try
            {
                // The last backslash segment becomes the folder name, e.g. "C:\Html\Promo" gives
                // "Promo". A path ending in a backslash gives an empty name.
                var parts = folderPath.Split('\\');
                var folderName = parts[parts.Length - 1];
                // CreateOverlayFolder returns null on failure. Reading folder._Path then throws,
                // and the catch returns false.
                LibraryMedia_Ex folder = CreateOverlayFolder(parent, folderName, true, null, htmlStartPage);
                //First upload root directory files
                UploadFolderFiles(folder, folderPath, folder._Path);
                // The root's own path is passed as the overlay root path, so every folder and file
                // below records the same root. Anything uploaded before a failure stays in
                // storage.
                uploadFolderRecirsive(folderPath, folder, folder._Path);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Creates each subdirectory's overlay folder, uploads its files, then descends into it.
        /// Any exception propagates up to UploadOverlayHtmlFolder, which returns false.
        /// </summary>
        private void uploadFolderRecirsive(string folderPath, LibraryMedia_Ex parent, string overlayRootFolderPath)
        {
            var dirs = Directory.GetDirectories(folderPath);
            foreach (var dir in dirs)
            {
                //Create Folder
                var parts = dir.Split('\\');
                var folderName = parts[parts.Length - 1];
                // Subfolders are not marked as root and carry no start page. Their root.pme points
                // back to the top folder's path.
                LibraryMedia_Ex folder = CreateOverlayFolder(parent, folderName, false, overlayRootFolderPath, null);
                //Upload files
                UploadFolderFiles(folder, dir, overlayRootFolderPath);
                //Find files in this sub folders
                uploadFolderRecirsive(dir, folder, overlayRootFolderPath);
            }
        }
        /// <summary>
        /// Builds an upload item for each file directly in dir. Subdirectories are handled by
        /// uploadFolderRecirsive.
        /// </summary>
        private void UploadFolderFiles(LibraryMedia_Ex parent, string dir, string overlayRootFolderPath)
        {
            var files = Directory.GetFiles(dir);
            foreach (var file in files)
            {
                LibraryMedia_Ex file4Upload = new LibraryMedia_Ex();
                file4Upload._UploadProg = 0;
                file4Upload._UploadProgPerc = "0%";
                file4Upload._Uploading = true;
                file4Upload._Parent = parent;
                var parts = file.Split('\\');
                // Name is the last backslash segment. Type is the text after the last dot of that
                // name, or the whole name when there is no dot.
                file4Upload._Name = parts[parts.Length - 1];
                file4Upload._IsFile = true;
                var parts2 = file4Upload._Name.Split('.');
                file4Upload._Type = parts2[parts2.Length - 1];
                FileInfo fi = new FileInfo(file);
                file4Upload._Size = fi.Length.ToString();
                file4Upload._Hash = GetHash(file);
                // parent._Path ends with "/", so a plain join gives the item's path, e.g.
                // "cont/Promo/" plus "index.html".
                file4Upload._Path = parent._Path + file4Upload._Name;
                file4Upload._LocalPath = file;
                file4Upload._IsNew = true;
                file4Upload._IsUsedInContent = "No";
                file4Upload._ContainerName = _Company._ContainerName;
                //Upload file; a file that fails makes UploadOverlayHtmlFolder return false
                if (!UploadOverlayFile(parent, file4Upload, overlayRootFolderPath))
                    throw new IOException("Upload failed: " + file);
            }
        }

        /// <summary>
        /// same as Cloud Studio
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="folderName"></param>
        /// <param name="isRootFolder"></param>
        /// <param name="overlayRootFolderPath"></param>
        /// <param name="htmlStartPage"></param>
        /// <returns></returns>
        public LibraryMedia_Ex CreateOverlayFolder(LibraryMedia_Ex parent, string folderName, bool isRootFolder, string overlayRootFolderPath, string htmlStartPage)
        {
            try
            {
                // On any failure the catch returns null. A root.pme blob may already have been
                // written by then.
                LibraryMedia_Ex folder = new LibraryMedia_Ex();
                folder._ContainerName = _Company._ContainerName;
                // The container name and slash are stripped from parent._Path to get the blob
                // prefix, and Replace strips every occurrence. Example with container "cont":
                // parent "cont/Media/" and name " Promo " give directory "Media/Promo/" and _Path
                // "cont/Media/Promo/".
                folder._MyDirectory = _Container.GetDirectoryReference(parent._Path.Replace(_Container.Name + "/", "") + folderName.Trim() + "/");
                folder._Parent = parent;
                folder._Path = parent._Path + folderName.Trim() + "/";
                folder._IsFile = false;
                string pmePath = parent._Path.Replace(_Container.Name + "/", "") + folderName.Trim() + "/root.pme";
                CloudBlockBlob folderFile = _Container.GetBlockBlobReference(pmePath);
                // The root.pme body is just the trimmed folder name in UTF-8.
                byte[] uploadingConentsofblob = System.Text.Encoding.UTF8.GetBytes(folderName.Trim());
                using (var stream = new MemoryStream(uploadingConentsofblob))
                {
                    // The blob is written before its metadata is set, so the SetMetadata call
                    // below has a blob to update.
                    folderFile.UploadFromStream(stream);
                }
                // bool.ToString stores "True" or "False", which Boolean.Parse in LoadFolder reads
                // back.
                folderFile.Metadata[OverlayMetaData.IsOverlayFolder.ToString()] = isRootFolder.ToString();
                // A root folder records its own path and a subfolder records the root's path, so
                // every root.pme in one overlay tree names the same root.
                if (!isRootFolder)
                    folderFile.Metadata[OverlayMetaData.OverlayRootFolderPath.ToString()] = overlayRootFolderPath;
                else
                    folderFile.Metadata[OverlayMetaData.OverlayRootFolderPath.ToString()] = folder._Path;
                if (!String.IsNullOrEmpty(htmlStartPage))
                    folderFile.Metadata[OverlayMetaData.HTMLPAGE.ToString()] = htmlStartPage;
                // Properties and metadata go out as two separate requests.
                folderFile.SetProperties();
                folderFile.SetMetadata();
                // Mirrors the hidden blob item that LoadFolder builds from a listing, so a newly
                // created folder matches a listed one without listing again.
                LibraryMedia_Ex rootFolderFile = new LibraryMedia_Ex();
                rootFolderFile._MyBlob = folderFile;
                rootFolderFile._Parent = folder;
                rootFolderFile._ContainerName = _Company._ContainerName;
                folder._HiddenFolderBlob = rootFolderFile;
                return folder;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// A new client is built from MyGlobal.StorageKey for each file, and a shared access policy
        /// named after the container is created before each upload. True is returned only when the
        /// helper succeeds and the upload was not cancelled. _Uploading is cleared and announced on
        /// every path, but _IsNew is cleared only on success.
        /// </summary>
        public bool UploadOverlayFile(LibraryMedia_Ex parent, LibraryMedia_Ex file, string overlayRootFolderPath)
        {
            try
            {
                //Upload the file
                AzureStorageHelper helper = new AzureStorageHelper();
                //Upload the file now
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
                CloudBlobContainer myContainer = blobClient.GetContainerReference(_Company._ContainerName);
                string sharedPolicyName = _Company._ContainerName;
                helper.CreateSharedAccessPolicy(blobClient, myContainer, sharedPolicyName);

                if (helper.UploadOverlayFile(myContainer, _Company._ContainerName, file._StoragePath, file._LocalPath, file, false, overlayRootFolderPath))
                {
                    // Cancellation is checked after the helper returns. A cancelled file returns
                    // false, which makes UploadFolderFiles throw and stops the whole folder
                    // upload.
                    if (!file._CancelingUpload)
                    {
                        file._Uploading = false;
                        file.SendPropertyChanged("_Uploading");
                        file._IsNew = false;
                        return true;
                    }
                    //Uploading has been cancelled
                    else
                    {
                        file._Uploading = false;
                        file.SendPropertyChanged("_Uploading");
                        return false;
                    }
                }
                else
                {
                    file._Uploading = false;
                    file.SendPropertyChanged("_Uploading");
                    return false;
                }

            }
            catch
            {
                file._Uploading = false;
                file.SendPropertyChanged("_Uploading");
                return false;
            }
        }

        /// <summary>
        /// Same as Cloud Studio
        /// </summary>
        /// <param name="OverlayRottFolderPath"></param>
        public void UpdateOverlayTimestamps(string OverlayRottFolderPath)
        {
            MyServices.MyServices myServices = new MyServices.MyServices();
            // The service call is started but not awaited, and its result is not read here.
            myServices.UpdateOverlayTimestampsAsync(OverlayRottFolderPath, true, _Environment);
        }

        #endregion

        #region Proof Of Play
        /// <summary>
        /// Bindable flag that raises a change notice on every set.
        /// </summary>
        public bool _OnlyCustomerCount
        {
            get
            {
                return _p_OnlyCustomerCount;
            }
            set
            {
                _p_OnlyCustomerCount = value;
                SendPropertyChanged("_OnlyCustomerCount");
            }
        }
        /// <summary>
        /// The getter recomputes the value from _CompanyConfig on every read and overwrites the
        /// backing field, so a value given to the setter lasts only until the next read. A null
        /// config or a null _LogProofOfPlay gives false.
        /// </summary>
        public bool _ShowProofOfPlayExport
        {
            get
            {
                _p_ShowProofOfPlayExport = false;
                //from config we see if we are logging proof of play and we need to show the menu option for it.
                if (_CompanyConfig != null && _CompanyConfig._LogProofOfPlay != null && _CompanyConfig._LogProofOfPlay == true)
                {
                    _p_ShowProofOfPlayExport = true;
                }
                return _p_ShowProofOfPlayExport;
            }
            set
            {
                _p_ShowProofOfPlayExport = value;
                SendPropertyChanged("_ShowProofOfPlayExport");
            }
        }
        private bool _p_OnlyCustomerCount;

        private bool _p_ShowProofOfPlayExport;

        public Branch_Ex _PofSelectedStore
        {
            get
            {
                return _p_PofSelectedStore;
            }
            set
            {
                _p_PofSelectedStore = value;
                SendPropertyChanged("_PofSelectedStore");
            }
        }
        private Branch_Ex _p_PofSelectedStore;

        public DateTime? _PofFromDate
        {
            get
            {
                return _p_PofFromDate;
            }
            set
            {
                _p_PofFromDate = value;
                SendPropertyChanged("_PofFromDate");
            }
        }
        private DateTime? _p_PofFromDate;

        public DateTime? _PofToDate
        {
            get
            {
                return _p_PofToDate;
            }
            set
            {
                _p_PofToDate = value;
                SendPropertyChanged("_PofToDate");
            }
        }
        private DateTime? _p_PofToDate;
        /// <summary>
        /// The chosen dates are widened to whole days: the from-date starts at 00:00:00.000 and the
        /// to-date ends at 23:59:59.999. Both are written with the invariant culture, whose default
        /// format leaves out milliseconds. A date that is not set stays unset in the request.
        /// </summary>
        public GetProofOfPlaysRequest getProofOfPlaysRequest()
        {
            GetProofOfPlaysRequest req = new GetProofOfPlaysRequest();
            req.CompanyID = _Company._ID.ToString();
            if (_PofFromDate.HasValue)
                req.fromDate = new DateTime(_PofFromDate.Value.Year, _PofFromDate.Value.Month, _PofFromDate.Value.Day, 0, 0, 0, 0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (_PofToDate.HasValue)
                req.toDate = new DateTime(_PofToDate.Value.Year, _PofToDate.Value.Month, _PofToDate.Value.Day, 23, 59, 59, 999).ToString(System.Globalization.CultureInfo.InvariantCulture);
            // storeId stays null unless a store is selected.
            req.storeId = null;
            if (_PofSelectedStore != null)
            {
                req.storeId = _PofSelectedStore._ID.ToString();
            }
            req.Environment = _Environment;
            return req;
        }
        #endregion

        #region Quest Style
        /// <summary>
        /// Concatenated with no separator check, so with a work folder of "C:\Work\" this gives
        /// "C:\Work\QuestStyle/".
        /// </summary>
        public string _QuestStyleLocalDir
        {
            get { return _WorkFolder + "QuestStyle/"; }
        }
        /// <summary>
        /// Bindable flag that raises a change notice on every set.
        /// </summary>
        public bool _SavingQuestStyle
        {
            get
            {
                return _p_SavingQuestStyle;
            }
            set
            {
                _p_SavingQuestStyle = value;
                SendPropertyChanged("_SavingQuestStyle");
            }
        }
        private bool _p_SavingQuestStyle;

        /// <summary>
        /// Each set raises a change notice, including the set inside LoadQuestStyle.
        /// </summary>
        public QuestStyle_Ex _QuestionnaireStyle
        {
            get
            {
                return _p_QuestionnaireStyle;
            }
            set
            {
                _p_QuestionnaireStyle = value;
                SendPropertyChanged("_QuestionnaireStyle");
            }
        }
        private QuestStyle_Ex _p_QuestionnaireStyle;

        public bool _QuestStyleLoaded
        {
            get
            {
                return _p_QuestStyleLoaded;
            }
            set
            {
                _p_QuestStyleLoaded = value;
                SendPropertyChanged("_QuestStyleLoaded");
            }
        }
        private bool _p_QuestStyleLoaded;

        public bool _LoadingQuestStyle
        {
            get
            {
                return _p_LoadingQuestStyle;
            }
            set
            {
                _p_LoadingQuestStyle = value;
                SendPropertyChanged("_LoadingQuestStyle");
            }
        }
        private bool _p_LoadingQuestStyle;

        public bool _QuestStyleLoadingError
        {
            get
            {
                return _p_QuestStyleLoadingError;
            }
            set
            {
                _p_QuestStyleLoadingError = value;
                SendPropertyChanged("_QuestStyleLoadingError");
            }
        }
        private bool _p_QuestStyleLoadingError;

        /// <summary>
        /// Bindable flag that raises a change notice on every set.
        /// </summary>
        public bool _CnacelingQuestStyleChanges
        {
            get
            {
                return _p_CnacelingQuestStyleChanges;
            }
            set
            {
                _p_CnacelingQuestStyleChanges = value;
                SendPropertyChanged("_CnacelingQuestStyleChanges");
            }
        }
        private bool _p_CnacelingQuestStyleChanges;

        /// <summary>
        /// Returns false on any exception. The style property may already have been replaced when
        /// that happens, for example when an asset download fails after the lookup.
        /// </summary>
        public bool LoadQuestStyle()
        {
            try
            {
                //Create the local directory if it does not exists
                AzureStorageHelper helper = new AzureStorageHelper();
                if (!Directory.Exists(_QuestStyleLocalDir))
                    Directory.CreateDirectory(_QuestStyleLocalDir);
                // The (Guid) cast throws when the company ID has no value, and that ends in a
                // false return.
                _QuestionnaireStyle = QuestStyle_Ex.Find(_SqlFactory, (Guid)_Company._ID);
                if (_QuestionnaireStyle != null)
                {

                    //We need to download these files
                    //if they exist locally, we have to compare their hashcodes
                    downloadQuestStyleFile(_QuestionnaireStyle._LogoPath, "logo.png");
                    downloadQuestStyleFontFile(_QuestionnaireStyle._FontPath, "font.ttf");
                    downloadQuestStyleFile(_QuestionnaireStyle._NextIconPath, "nextIcon.png");
                    downloadQuestStyleFile(_QuestionnaireStyle._PreviousIconPath, "previousIcon.png");

                }
                else
                {
                    // The default style gets a new ID and the company's ID but is not saved here.
                    // Colors are "#AARRGGBB" strings with FF alpha, i.e. fully opaque.
                    _QuestionnaireStyle = new QuestStyle_Ex();
                    _QuestionnaireStyle._ID = Guid.NewGuid();
                    _QuestionnaireStyle._CompanyID = _Company._ID;
                    _QuestionnaireStyle._BackgroundColor = "#FFE6E6E6";
                    _QuestionnaireStyle._ProgBarColor = "#FF2F9E26";
                    _QuestionnaireStyle._ProgBarBackgroundColor = "#FFC2E1BF";
                    _QuestionnaireStyle._QuestionColor = "#FF333333";
                    _QuestionnaireStyle._AnswerColor = "#FF333333";
                    _QuestionnaireStyle._AnswerBackgroundColor = "#FFD4DED5";
                    _QuestionnaireStyle._HasProgBar = true;
                    _QuestionnaireStyle._LogoLeft = false;
                    _QuestionnaireStyle._LogoRight = true;
                    _QuestionnaireStyle._HasProgBar = true;

                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// An empty blob path skips the download. Otherwise the file is written only when it is
        /// missing locally or when the blob's "HASH" or "hash" metadata differs from GetHash of the
        /// local copy. With no hash metadata, the comparison is against null.
        /// </summary>
        public void downloadQuestStyleFile(string blobPath, string filename)
        {
            if (!String.IsNullOrEmpty(blobPath))
            {
                AzureStorageHelper helper = new AzureStorageHelper();
                // The blob is reached through a SAS URI, not through _Container, so the download
                // uses that signed address.
                string logoUri = helper.GetBlobSasUriWithPolicyOld(_Container, _Company._ContainerName, blobPath.GetBlobName4SasUri(_Company._ContainerName));
                CloudBlockBlob cb = new CloudBlockBlob(new Uri(logoUri));
                cb.FetchAttributes();
                string localPath = _QuestStyleLocalDir + filename;
                string hashVal = (cb.Metadata.ContainsKey("HASH") ? cb.Metadata["HASH"] : (cb.Metadata.ContainsKey("hash") ? cb.Metadata["hash"] : null));
                if (!System.IO.File.Exists(localPath) || (System.IO.File.Exists(localPath) && hashVal != GetHash(localPath)))
                {
                    cb.DownloadToFile(localPath, FileMode.Create);
                }
            }
        }
        /// <summary>
        /// The font is saved as the next free number rather than under filename. For example, 1.ttf
        /// and 2.ttf give 3.ttf. Any .ttf file in the folder whose name is not an integer makes
        /// Int32.Parse throw, and LoadQuestStyle then returns false.
        /// </summary>
        public void downloadQuestStyleFontFile(string blobPath, string filename)
        {
            if (!String.IsNullOrEmpty(blobPath))
            {
                AzureStorageHelper helper = new AzureStorageHelper();
                string logoUri = helper.GetBlobSasUriWithPolicyOld(_Container, _Company._ContainerName, blobPath.GetBlobName4SasUri(_Company._ContainerName));
                CloudBlockBlob cb = new CloudBlockBlob(new Uri(logoUri));
                cb.FetchAttributes();

                var fonts = System.IO.Directory.GetFiles(_QuestStyleLocalDir).ToList();
                var fontNames = fonts.FindAll(i => i.Split('.').Last() == "ttf");
                List<int> ints = new List<int>();
                foreach (var f in fontNames)
                {
                    ints.Add(Int32.Parse(System.IO.Path.GetFileNameWithoutExtension(f)));
                }
                int maxInt = 0;
                if (ints.Count > 0)
                    maxInt = ints.Max();
                // The new number is one past the largest listed, so that file is not among the
                // listed .ttf files, and a fresh copy is normally downloaded on every call.
                string localPath = _QuestStyleLocalDir + (maxInt + 1).ToString() + ".ttf";
                string hashVal = (cb.Metadata.ContainsKey("HASH") ? cb.Metadata["HASH"] : (cb.Metadata.ContainsKey("hash") ? cb.Metadata["hash"] : null));
                if (!System.IO.File.Exists(localPath) || (System.IO.File.Exists(localPath) && hashVal != GetHash(localPath)))
                {
                    cb.DownloadToFile(localPath, FileMode.Create);
                }
                try
                {
                    // Font installation errors are ignored. The downloaded file stays in the
                    // folder and raises the number used next time.
                    PmHelper.InstallFont(localPath, System.IO.Path.GetFileName(localPath));
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Bindable flag that raises a change notice on every set.
        /// </summary>
        public bool _DeletingQuestStyle
        {
            get
            {
                return _p_DeletingQuestStyle;
            }
            set
            {
                _p_DeletingQuestStyle = value;
                SendPropertyChanged("_DeletingQuestStyle");
            }
        }
        private bool _p_DeletingQuestStyle;

        #endregion
    }
}
