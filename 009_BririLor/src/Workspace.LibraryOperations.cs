/*
 * Renames, deletes, moves, copies and replaces library entries (LibraryMedia_Ex) and the blobs
 * behind them in the company's Azure blob container, and holds the clipboard-style copy/cut state.
 * The batch methods DeleteFiles, MoveItems and CopyItems sort each entry with FileUsedInContent
 * and pass it to a per-item method. They return three lists in a fixed order: succeeded, failed,
 * and dependent (still used in content). Most per-item methods build a blob client from
 * MyGlobal.StorageKey and _Company._ContainerName and set a shared access policy before calling
 * AzureStorageHelper. When a step fails they put the entry's changed in-memory fields back. Folder
 * moves and copies recurse through CreateFolderCopy, which writes a root.pme marker blob per
 * folder; DeleteMovedFolders later removes the markers of folders flagged _Moved.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using BririLor.Helpers;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns three lists at fixed indexes: 0 holds deleted entries, 1 failed ones, 2 entries
        /// left alone because content still uses them. Callers read the outcome by position, so the
        /// order of the Add calls at the end must not change.
        /// </summary>
        public List<List<LibraryMedia_Ex>> DeleteFiles(List<LibraryMedia_Ex> files)
        {
            List<LibraryMedia_Ex> successful_files = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> failed_files = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> dependant_filenames = new List<LibraryMedia_Ex>();
            List<List<LibraryMedia_Ex>> _files = new List<List<LibraryMedia_Ex>>();
            FileUsed usedInContent;
            // Below code check if library items are used in any of the content before deletion. 
            foreach (LibraryMedia_Ex file in files)
            {
                usedInContent = FileUsedInContent(file);
                // FileUsedInContent has three outcomes here: Yes keeps the entry as dependent, No
                // attempts the delete, and any other value counts as a failure without touching
                // storage.
                if (usedInContent == FileUsed.Yes)
                {
                    dependant_filenames.Add(file);                    
                }
                else if (usedInContent == FileUsed.No)
                {
                    // DeleteLibraryItem returns true for folder entries without any storage call,
                    // so a folder always lands in the successful list.
                    if (!DeleteLibraryItem(file))
                    {
                        failed_files.Add(file);
                        
                    }
                    else
                    {
                        successful_files.Add(file);
                    }
                }
                else
                {
                    failed_files.Add(file);
                }
            }
            // True when at least one entry was deleted, because every non-dependent entry is
            // either failed or successful. Example: 5 entries, 2 dependent, 2 failed gives 5 - 2 =
            // 3, which differs from 2, so one deletion happened and the overlay is refreshed. With
            // 3 failed, 3 equals 3 and nothing is refreshed.
            if (files.Count - dependant_filenames.Count != failed_files.Count)
            {
                //File has been deleted
                //If file is associated with overlay then update the overlay
                var overlayfile = files.Find(i => i._Parent._OverlayRootFolderPath != null);
                // Only the overlay root of the first entry in the input whose parent has an
                // overlay path is refreshed, even when the entries come from several folders.
                if (overlayfile != null)
                {
                    UpdateOverlayTimestamps(overlayfile._Parent._OverlayRootFolderPath);
                }
            }
            // Fixed result order: successful, failed, dependent.
            _files.Add(successful_files);
            _files.Add(failed_files);
            _files.Add(dependant_filenames);
            return _files;
        }

        /// <summary>
        /// Returns false on any exception, including a connection string that cannot be parsed, so
        /// a caller sees a storage fault as a plain failed delete.
        /// </summary>
        public bool DeleteLibraryItem(LibraryMedia_Ex item)
        {
            try
            {
                
                AzureStorageHelper myHelper = new AzureStorageHelper();
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
                //Retrieve reference to a previously created container
                CloudBlobContainer container = blobClient.GetContainerReference(_Company._ContainerName);
                string containerName = _Company._ContainerName;
                //Create Shared Access policy for the container
                myHelper.CreateSharedAccessPolicy(blobClient, container, containerName);

                // Only file entries have a blob to delete; a folder entry reports success at once.
                if (item._IsFile)
                {
                    // The entry is passed along with its storage path, and the helper's boolean
                    // result becomes this method's result.
                    if (myHelper.DeleteBlob(container, containerName, item._StoragePath, item))
                    {
                        return true;
                    }
                    else
                    { return false; }
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Created lazily, so a read never returns null, even after the setter has stored null; the
        /// next read makes a new empty dictionary.
        /// </summary>
        public Dictionary<string, List<LibraryMedia_Ex>> _DeletedFoldersToRemove
        {
            get
            {
                if (this._p_DeletedFoldersToRemove == null)
                {
                    this._p_DeletedFoldersToRemove =
                        new Dictionary<string, List<LibraryMedia_Ex>>();
                }
                return this._p_DeletedFoldersToRemove;
            }
            set
            {
                this._p_DeletedFoldersToRemove = value;
            }
        }

        /// <summary>
        /// Same lazy creation as _DeletedFoldersToRemove: a null stored through the setter is
        /// replaced by an empty dictionary on the next read.
        /// </summary>
        public Dictionary<string, List<LibraryMedia_Ex>> _MovedFoldersToRemove
        {
            get
            {
                if (this._p_MovedFoldersToRemove == null)
                {
                    this._p_MovedFoldersToRemove =
                        new Dictionary<string, List<LibraryMedia_Ex>>();
                }
                return this._p_MovedFoldersToRemove;
            }
            set
            {
                this._p_MovedFoldersToRemove = value;
            }
        }

        /// <summary>
        /// existFiles are entries whose name also exists in the target folder; they are handled
        /// only when replace is true, otherwise they appear in none of the three result lists.
        /// newFiles are moved without renaming. The result uses the same three-list order as
        /// DeleteFiles.
        /// </summary>
        public List<List<LibraryMedia_Ex>> MoveItems(List<LibraryMedia_Ex> existFiles, List<LibraryMedia_Ex> newFiles, LibraryMedia_Ex folder, bool replace)
        {
            List<List<LibraryMedia_Ex>> _files = new List<List<LibraryMedia_Ex>>();
            List<LibraryMedia_Ex> successful_files = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> failed_files = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> dependant_filenames = new List<LibraryMedia_Ex>();
            FileUsed usedInContent;
            if (replace)
            {
                if (existFiles.Count > 0)
                {
                    foreach (LibraryMedia_Ex item in existFiles)
                    {
                        usedInContent = FileUsedInContent(item);
                        // Both ends must be free before a replace: the source is checked here and
                        // the same-named target entry just below. A source that is in use goes
                        // straight to the dependent list.
                        if (usedInContent == FileUsed.No)
                        {
                            // The target entry is matched by an exact, case-sensitive name
                            // comparison; the first match wins.
                            LibraryMedia_Ex attachment = folder._Files.FirstOrDefault(i => i._Name == item._Name);
                            usedInContent = FileUsedInContent(attachment);
                            if (usedInContent == FileUsed.No)
                            {
                                // ReplaceFile writes the source's content over the target's blob
                                // and then removes the source blob.
                                if (!ReplaceFile(item, attachment))
                                {

                                    failed_files.Add(item);
                                }
                                else
                                {
                                    successful_files.Add(item);
                                }
                            }
                            else if (usedInContent == FileUsed.Yes)
                            {
                                // Here the target entry is the one still in use, but the source
                                // entry is what gets reported as dependent.
                                dependant_filenames.Add(item);
                            }
                            else
                            {
                                failed_files.Add(item);
                            }
                        }
                        else
                        {
                            dependant_filenames.Add(item);
                        }
                    }

                }
            }
            // A separate variable for the new-file pass; the replace pass above does not affect
            // it.
            FileUsed usedInCont;
            if (newFiles.Count > 0)
            {
                foreach (LibraryMedia_Ex item in newFiles)
                {
                    usedInCont = FileUsedInContent(item);
                    if (usedInCont == FileUsed.No)
                    {
                        // extraName 0 keeps the file's own name, with no " - Copy" suffix.
                        if (!MoveFileToFolder(item, folder, 0))
                        {
                            failed_files.Add(item);
                        }
                        else
                        {
                            successful_files.Add(item);
                        }
                    }
                    else if (usedInCont == FileUsed.Yes)
                    {
                        dependant_filenames.Add(item);
                    }
                    else
                    {
                        failed_files.Add(item);
                    }
                }
            }
            // Same fixed order as the other batch methods: successful, failed, dependent.
            _files.Add(successful_files);
            _files.Add(failed_files);
            _files.Add(dependant_filenames);

            return _files;
        }

        /// <summary>
        /// Builds the in-memory entry for a new folder named like folder under target and creates
        /// its root.pme marker blob. Example: target._Path "media/photos/", container name "media",
        /// folder "trips" gives _Path "media/photos/trips/", directory "photos/trips/" and marker
        /// blob "photos/trips/root.pme". Returns null if any step throws.
        /// </summary>
        public LibraryMedia_Ex CreateFolderCopy(LibraryMedia_Ex folder, LibraryMedia_Ex target)
        {
            try
            {
                LibraryMedia_Ex copy_folder = new LibraryMedia_Ex();
                copy_folder._Folders = new ObservableCollection<LibraryMedia_Ex>();
                copy_folder._Files = new ObservableCollection<LibraryMedia_Ex>();
                copy_folder._Name = folder._Name;
                copy_folder._Parent = target;
                copy_folder._IsFile = false;
                // The entry path keeps the container prefix, while the directory and blob names
                // below have the container name and slash removed.
                copy_folder._Path = target._Path + folder._Name + "/";
                copy_folder._ContainerName = _Company._ContainerName;
                copy_folder._MyDirectory = _Container.GetDirectoryReference(
                    target._Path.Replace(_Container.Name + "/", "") + folder._Name + "/");
                String blobname = target._Path.Replace(_Container.Name + "/", "") + folder._Name + "/" +
                                  "root.pme";
                CloudBlockBlob blockBlob = _Container.GetBlockBlobReference(blobname);
                // The marker blob's content is the folder name in UTF-8; writing it is what makes
                // the folder exist in storage.
                Byte[] textAsBytes = System.Text.Encoding.UTF8.GetBytes(folder._Name);
                using (MemoryStream memoryStream = new MemoryStream(textAsBytes))
                {
                    blockBlob.UploadFromStream(memoryStream);
                }
                // Inside an overlay the marker records that it is not itself an overlay root and
                // stores the inherited root path. The metadata is written after the upload, so a
                // separate SetMetadata call is needed.
                if (!String.IsNullOrEmpty(target._OverlayRootFolderPath))
                {
                    blockBlob.Metadata[OverlayMetaData.IsOverlayFolder.ToString()] = false.ToString();
                    blockBlob.Metadata[OverlayMetaData.OverlayRootFolderPath.ToString()] = target._OverlayRootFolderPath;
                    blockBlob.SetMetadata();
                }

                // This entry wraps the marker blob; DeleteMovedFolders uses _HiddenFolderBlob to
                // delete the marker of a folder that has been moved away.
                LibraryMedia_Ex libraryMediaBlob = new LibraryMedia_Ex();
                libraryMediaBlob._MyBlob = blockBlob;
                copy_folder._IsOverlayRootFolder = false;
                copy_folder._OverlayRootFolderPath = target._OverlayRootFolderPath;
                libraryMediaBlob._Parent = copy_folder;
                libraryMediaBlob._ContainerName = _Company._ContainerName;
                copy_folder._HiddenFolderBlob = libraryMediaBlob;
                return copy_folder;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Recursively recreates folder under target, moves each file that content does not use,
        /// and then does the same for every subfolder. Returns the new folder entry, or null if
        /// creation fails or an exception escapes.
        /// </summary>
        public LibraryMedia_Ex MoveFolderToFolder(LibraryMedia_Ex folder, LibraryMedia_Ex target)
        {
            try
            {
                LibraryMedia_Ex copy_folder = CreateFolderCopy(folder, target);
                if (copy_folder != null)
                {
                    // Copy all files copy to new destination.                    
                    if (!target._MovingRootFolder)
                    {
                        target._Folders.Add(copy_folder);
                    }
                    foreach (LibraryMedia_Ex item in folder._Files)
                    {
                        // Files still used in content are skipped and stay behind, so their folder
                        // is not flagged _Moved.
                        FileUsed usedInContent2 = FileUsedInContent(item);
                        if (usedInContent2 == FileUsed.No)
                        {
                            if (MoveFileToFolder(item, copy_folder, 0))
                            {
                                // The _Moved flag on each file is what the check after the loops
                                // reads.
                                item._Moved = true;
                                // MoveFileToFolder has already changed item's _Path and _Parent,
                                // so the copied entry points into the new folder.
                                copy_folder._Files.Add(
                                    CreateObjectFileCopy(item));
                            }
                        }
                    }
                    foreach (LibraryMedia_Ex subFolder in folder._Folders)
                    {
                        // Each subfolder gets copy_folder as its target, so it adds itself to
                        // copy_folder._Folders unless _MovingRootFolder is set on copy_folder. The
                        // returned value is not used.
                        MoveFolderToFolder(subFolder, copy_folder);
                    }
                    // Flags the folder as moved only when none of its files still has _Moved
                    // false; an empty folder qualifies, and subfolder state does not count.
                    if (folder._Files.FirstOrDefault(i => i._Moved == false) == null)
                    {
                        folder._Moved = true;
                    }
                }
                return copy_folder;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Makes a new entry that takes most fields from file, including _Parent and _Path, and
        /// shares the same _MyBlob object rather than copying the blob. _IsNew is forced to false;
        /// _IsUsedInContent is not copied.
        /// </summary>
        public LibraryMedia_Ex CreateObjectFileCopy(LibraryMedia_Ex file)
        {
            LibraryMedia_Ex newFile = new LibraryMedia_Ex();
            newFile._ContainerName = _Company._ContainerName;
            newFile._Parent = file._Parent;
            newFile._Name = file._Name;
            newFile._IsFile = true;
            newFile._MyBlob = file._MyBlob;
            newFile._Type = file._Type;
            newFile._Size = file._Size;
            newFile._Hash = file._Hash;
            newFile._Path = file._Path;
            newFile._IsOverlayRootFolder = file._IsOverlayRootFolder;
            newFile._OverlayRootFolderPath = file._OverlayRootFolderPath;
            newFile._TimesUsedInContent = file._TimesUsedInContent;
            newFile._IsNew = false;
            return newFile;
        }

        /// <summary>
        /// Works post-order: children are handled before root, and each one whose _Moved flag is
        /// set loses its marker blob. Each recursive call catches its own exceptions and its result
        /// is ignored, so only a failure at this level makes the method return false.
        /// </summary>
        public bool DeleteMovedFolders(LibraryMedia_Ex root)
        {
            try
            {
                foreach (LibraryMedia_Ex item in root._Folders)
                {
                    DeleteMovedFolders(item);
                }
                if (root._Moved)
                {
                    // If a moved folder's _HiddenFolderBlob is null, this line throws, the
                    // exception is caught, and the method returns false.
                    root._HiddenFolderBlob._MyBlob.DeleteIfExists();
                    root._HiddenFolderBlob = null;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Moves one blob into folder and updates the entry to match. extraName 0 keeps the name, 1
        /// adds " - Copy", and n &gt; 1 adds " - Copy (n)". The new path and parent are set before
        /// the storage calls and put back if the copy fails or throws.
        /// </summary>
        public bool MoveFileToFolder(LibraryMedia_Ex file, LibraryMedia_Ex folder, int extraName)
        {
            bool ret = false;
            // The original path, parent and storage paths are captured first, so the entry can be
            // restored and the old blob can still be addressed after the entry changes.
            string storedpath = file._Path;
            var storedParent = file._Parent;
            var oldfilepath = file._StoragePath;
            var newfolderpath = folder._StoragePath;

            file._Path = _Company._ContainerName + "/" + newfolderpath + file._Name;
            file._Parent = folder;

            string fileExtension = Path.GetExtension(file._Name);
            // Strips the extension to build the renamed form. Example: "clip.mp4" with extraName 1
            // becomes "clip - Copy.mp4", and with extraName 3 becomes "clip - Copy (3).mp4". A
            // name with no extension is used as it is.
            string fileToRename = String.IsNullOrEmpty(fileExtension) ? file._Name : file._Name.Replace(fileExtension, "");
            if (extraName == 1)
            {
                file._Name = fileToRename + " - Copy" + Path.GetExtension(file._Name);
                file._Path = _Company._ContainerName + "\\" + newfolderpath + "\\" + file._Name;
            }
            else if (extraName > 1)
            {
                file._Name = fileToRename + " - Copy (" + extraName + ")" + Path.GetExtension(file._Name);
                file._Path = _Company._ContainerName + "\\" + newfolderpath + "\\" + file._Name;
            }

            AzureStorageHelper myHelper = new AzureStorageHelper();
            CloudBlobContainer container = null;
            string containerName = _Company._ContainerName;
            try
            {
                //Retrieve storage account from connection-string
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                //Create the blob client
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
                //Retrieve reference to a previously created container
                container = blobClient.GetContainerReference(_Company._ContainerName);
                //Create Shared Access policy for the container
                myHelper.CreateSharedAccessPolicy(blobClient, container, containerName);

                // The destination is the new folder's storage path plus the possibly renamed file
                // name; a false result restores the entry.
                if (!myHelper.CopyBlob(container, oldfilepath, newfolderpath + file._Name, file))
                {
                    file._Path = storedpath;
                    file._Parent = storedParent;
                    ret = false;
                }
                else
                {
                    // The old blob is removed only after a successful copy. The delete result is
                    // not checked, so the move reports success once the copy has worked.
                    myHelper.DeleteBlobSimple(container, containerName, oldfilepath);
                    ret = true;
                }
            }
            catch
            {
                file._Path = storedpath;
                file._Parent = storedParent;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Renames a file entry to item._NewName. It returns "ok" on success, or a message for the
        /// user when the old blob is missing or the copy fails. Folder entries get "ok" without any
        /// storage change. The storage setup runs before the try, so an exception there reaches the
        /// caller.
        /// </summary>
        public string RenameItem(LibraryMedia_Ex item)
        {
            string result = "Renaming file has failed. Try again.";
            bool ret = false;
            string oldname = item._Name;
            string oldpath = item._Path;
            AzureStorageHelper myHelper = new AzureStorageHelper();
            CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
            CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
            //Retrieve reference to a previously created container
            CloudBlobContainer container = blobClient.GetContainerReference(_Company._ContainerName);
            string containerName = _Company._ContainerName;
            //Create Shared Access policy for the container
            myHelper.CreateSharedAccessPolicy(blobClient, container, containerName);
            String oldBlobname = "";
            // An entry with no parent uses just its name as the old blob name.
            if (item._Parent != null) oldBlobname = item._Parent._StoragePath;
            try
            {
                if (item._IsFile)
                {

                    // The existence check goes through the _Container field, while the copy and
                    // delete below use the container reference built in this method.
                    if (!_Container.GetBlockBlobReference(oldBlobname + oldname).Exists())
                    {
                        return "File " + oldname + " is moved or deleted.";
                    }
                    // The name and path are changed before the copy, because CopyBlob receives the
                    // entry; they are put back if the copy fails or throws.
                    item._Name = item._NewName;
                    item._Path = item._Parent._Path + item._NewName;
                    ret = myHelper.CopyBlob(container, oldBlobname + oldname, oldBlobname + item._NewName, item);

                    if (!ret)
                    {
                        item._Name = oldname;
                        item._Path = oldpath;
                        result = "Renaming file " + oldname + " has failed. Try again.";
                    }
                    else
                    {
                        // Copy-then-delete is how the rename happens; the old blob is removed only
                        // after the copy has succeeded.
                        myHelper.DeleteBlobSimple(container, containerName, oldBlobname + oldname);
                        result = "ok";
                    }
                }
                else
                {
                    result = "ok";
                }

            }
            catch
            {
                item._Name = oldname;
                item._Path = oldpath;
                result = "Renaming file " + oldname + " has failed. Try again.";
            }

            return result;
        }

        /// <summary>
        /// Writes the incoming file's blob over oldfile's blob location. On success it copies the
        /// hash and size into oldfile and deletes the incoming blob, so only the target entry
        /// remains.
        /// </summary>
        public bool ReplaceFile(LibraryMedia_Ex file, LibraryMedia_Ex oldfile)
        {
            AzureStorageHelper myHelper = new AzureStorageHelper();
            //Retrieve storage account from connection-string
            CloudBlobContainer container = null;
            string containerName = _Company._ContainerName;
            string newpath = file._StoragePath;
            string oldpath = oldfile._StoragePath;
            // Hash and size are kept so the catch block can restore them.
            string oldHash = oldfile._Hash;
            string oldSize = oldfile._Size;
            try
            {
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                //Create the blob client
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
                //Retrieve reference to a previously created container
                container = blobClient.GetContainerReference(_Company._ContainerName);
                //Create Shared Access policy for the container
                myHelper.CreateSharedAccessPolicy(blobClient, container, containerName);
                // CopyBlob gets the incoming path first and the existing path second, and receives
                // oldfile as the entry that is being overwritten.
                bool ret = myHelper.CopyBlob(container, newpath, oldpath, oldfile);

                if (ret)
                {
                    oldfile._Hash = file._Hash;
                    oldfile._Size = file._Size;
                    // The result of this delete is ignored; once the copy has succeeded the
                    // replace counts as done.
                    myHelper.DeleteBlob(container, containerName, newpath, oldfile);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // On an exception, the old hash and size are put back on the entry.
                oldfile._Hash = oldHash;
                oldfile._Size = oldSize;
                return false;
            }

        }

        /// <summary>
        /// Like MoveItems, but the sources stay where they are. For replacements only the target
        /// entry's usage is checked, and new files are copied without any usage check. On success
        /// the list holds destination entries (the overwritten target or the new copy); failed and
        /// dependent lists hold the source entries.
        /// </summary>
        public List<List<LibraryMedia_Ex>> CopyItems(List<LibraryMedia_Ex> existFiles, List<LibraryMedia_Ex> newFiles, LibraryMedia_Ex folder, bool replace)
        {
            List<LibraryMedia_Ex> failed_files = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> successful_files = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> dependant_files = new List<LibraryMedia_Ex>();
            if (replace)
            {
                if (existFiles.Count > 0)
                {
                    foreach (LibraryMedia_Ex item in existFiles)
                    {
                        LibraryMedia_Ex attachment = folder._Files.FirstOrDefault(i => i._Name == item._Name);
                        FileUsed usedInContent = FileUsedInContent(attachment);
                        if (usedInContent == FileUsed.No)
                        {
                            // ReplaceFileNKeepOld overwrites the target blob but does not delete
                            // the source.
                            if (!ReplaceFileNKeepOld(item, attachment))
                            {
                                failed_files.Add(item);
                            }
                            else
                            { successful_files.Add(attachment); }
                        }
                        else if (usedInContent == FileUsed.Yes)
                        {
                            dependant_files.Add(item);
                        }
                        else
                        {
                            failed_files.Add(item);
                        }
                    }
                }
            }
            LibraryMedia_Ex tempfile;
            if (newFiles.Count > 0)
            {
                foreach (LibraryMedia_Ex item in newFiles)
                {
                    // extraName 0 with an empty new_name keeps the source name.
                    tempfile = CopyFileToFolder(item, folder, 0, "");
                    if (tempfile == null)
                        failed_files.Add(item);
                    else
                        successful_files.Add(tempfile);
                }
            }
            // True when at least one item succeeded. Example with replace true: 2 new and 1
            // existing, 0 dependent and 2 failed gives 3, which differs from 2, so the overlay
            // timestamps are refreshed.
            if ((newFiles.Count + existFiles.Count - dependant_files.Count) != failed_files.Count)
            {
                //File has been replaced
                if (!String.IsNullOrEmpty(folder._OverlayRootFolderPath))
                    UpdateOverlayTimestamps(folder._OverlayRootFolderPath);
            }

            // Fixed result order: successful, failed, dependent.
            List<List<LibraryMedia_Ex>> _files = new List<List<LibraryMedia_Ex>>();
            _files.Add(successful_files);
            _files.Add(failed_files);
            _files.Add(dependant_files);

            return _files;
        }

        /// <summary>
        /// Same copy as ReplaceFile without deleting the source blob. When the target lies in an
        /// overlay, it also rewrites the overlay root path in the target blob's metadata. Returns
        /// false on a failed copy or on any exception.
        /// </summary>
        public bool ReplaceFileNKeepOld(LibraryMedia_Ex file, LibraryMedia_Ex oldfile)
        {
            AzureStorageHelper myHelper = new AzureStorageHelper();
            //Retrieve storage account from connection-string
            CloudBlobContainer container = null;
            string containerName = _Company._ContainerName;
            string newpath = "";
            string oldpath = "";
            string oldSize = "";
            string oldhash = "";
            try
            {
                // The paths and the old hash and size are read inside the try, so a failure here
                // is also reported as false.
                newpath = file._StoragePath;
                oldpath = oldfile._StoragePath;
                oldSize = oldfile._Size;
                oldhash = oldfile._Hash;
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                //Create the blob client
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
                //Retrieve reference to a previously created container
                container = blobClient.GetContainerReference(_Company._ContainerName);
                //Create Shared Access policy for the container
                myHelper.CreateSharedAccessPolicy(blobClient, container, containerName);
                bool ret = myHelper.CopyBlob(container, newpath, oldpath, oldfile);

                if (ret)
                {
                    //Update the metadata of the blob so that the overlay webrole is updated. 
                    if (oldfile._OverlayRootFolderPath != null)
                    {
                        // The same metadata key can be stored in lower case (the browser uploader
                        // lowers it), so the existing casing is reused to avoid a second key. The
                        // metadata is written on the replaced target blob (oldfile._MyBlob), read
                        // again first so the metadata the copy brought is kept.
                        oldfile._MyBlob.FetchAttributes();
                        if (oldfile._MyBlob.Metadata.ContainsKey(OverlayMetaData.OverlayRootFolderPath.ToString().ToLower())) //when using webrowser uploader it converts all letters to lower case
                        {
                            oldfile._MyBlob.Metadata[OverlayMetaData.OverlayRootFolderPath.ToString().ToLower()] = oldfile._OverlayRootFolderPath;
                        }
                        else
                        {
                            oldfile._MyBlob.Metadata[OverlayMetaData.OverlayRootFolderPath.ToString()] = oldfile._OverlayRootFolderPath;
                        }
                        oldfile._MyBlob.SetMetadata();
                    } 
                    // Hash and size are updated last. If the metadata write throws, they keep
                    // their old values and the method returns false, even though the copy has
                    // already happened.
                    oldfile._Hash = file._Hash;
                    oldfile._Size = file._Size;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                oldfile._Hash = oldhash;
                oldfile._Size = oldSize;
                return false;
            }
        }

        /// <summary>
        /// Creates a new entry for file under folder and copies the blob to that entry's storage
        /// path. Returns the new entry, or null when the copy fails or throws. new_name is used
        /// only when extraName is 1 or more.
        /// </summary>
        public LibraryMedia_Ex CopyFileToFolder(LibraryMedia_Ex file, LibraryMedia_Ex folder, int extraName, string new_name)
        {
            LibraryMedia_Ex newfile = new LibraryMedia_Ex();
            AzureStorageHelper myHelper = new AzureStorageHelper();
            //Retrieve storage account from connection-string
            CloudBlobContainer container = null;
            string containerName = _Company._ContainerName;
            string newpath = "";
            string oldpath = "";
            try
            {
                newfile._Parent = folder;
                newfile._Name = file._Name;
                newfile._ContainerName = file._ContainerName;

                if (extraName >= 1)
                {
                    newfile._Name = new_name;
                }
                newfile._IsFile = true;
                // The new entry shares the source's _MyBlob object; the usage counters are reset,
                // because the copy is not yet used by any content.
                newfile._MyBlob = file._MyBlob;
                newfile._Type = file._Type;
                newfile._Size = file._Size;
                newfile._Hash = file._Hash;
                // _Path is set before newpath is read below, so the destination storage path
                // reflects the new folder and name.
                newfile._Path = folder._Path + newfile._Name;
                newfile._TimesUsedInContent = "0";
                newfile._IsUsedInContent = "No";
                newfile._IsNew = false;
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                //Create the blob client
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
                //Retrieve reference to a previously created container
                container = blobClient.GetContainerReference(_Company._ContainerName);
                //Create Shared Access policy for the container
                myHelper.CreateSharedAccessPolicy(blobClient, container, containerName);
                oldpath = file._StoragePath;
                newpath = newfile._StoragePath;                

                bool ret = myHelper.CopyBlob(container, oldpath, newpath, file);
                if (ret)
                {                     
                    //Update the metadata of the blob so that the overlay webrole is updated.                   
                    if (folder._OverlayRootFolderPath != null)
                    { 
                        if (file._MyBlob.Metadata.ContainsKey(OverlayMetaData.OverlayRootFolderPath.ToString().ToLower())) //when using webrowser uploader it converts all letters to lower case
                        {
                            file._MyBlob.Metadata[OverlayMetaData.OverlayRootFolderPath.ToString().ToLower()] = folder._OverlayRootFolderPath;
                        }
                        else
                        {
                            file._MyBlob.Metadata[OverlayMetaData.OverlayRootFolderPath.ToString()] = folder._OverlayRootFolderPath;
                        }
                        file._MyBlob.SetMetadata();
                        newfile._OverlayRootFolderPath = folder._OverlayRootFolderPath;
                        
                    }
                    return newfile;
                }
                else
                {                    
                    return null;
                }
            }
            catch
            {                
                return null;
            }
        }

        /// <summary>
        /// Recursively copies folder and its files into destination. Unlike MoveFolderToFolder, it
        /// checks no usage and sets no _Moved flags. Files that fail to copy are skipped. Returns
        /// the new folder entry, or null on an exception.
        /// </summary>
        public LibraryMedia_Ex CopyFolderToFolder(LibraryMedia_Ex folder, LibraryMedia_Ex destination)
        {
            try
            {
                LibraryMedia_Ex copy_folder = CreateFolderCopy(folder, destination);

                if (copy_folder != null)
                {
                    // Copy all files copy to new destination. 
                   
                    if (!destination._CopyingRootFolder)
                    {
                        destination._Folders.Add(copy_folder);
                    }
                    foreach (LibraryMedia_Ex file in folder._Files)
                    {
                        LibraryMedia_Ex newfile = CopyFileToFolder(file, copy_folder, 0, "");
                        if (newfile != null)
                        {
                            // A second entry is built from the one CopyFileToFolder returned, and
                            // only that second entry is added to the folder.
                            copy_folder._Files.Add(
                                CreateObjectFileCopy(newfile));
                        }
                    }
                    foreach (LibraryMedia_Ex subFolder in folder._Folders)
                    {
                        // Each subfolder gets copy_folder as its destination and adds itself there
                        // unless _CopyingRootFolder is set on copy_folder.
                        CopyFolderToFolder(subFolder, copy_folder);
                    }
                }

                return copy_folder;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// The setter raises a change notification on every assignment, even when the value does
        /// not change.
        /// </summary>
        public bool _CopyOrCut
        {
            get
            {
                return this._p_CopyOrCut;
            }
            set
            {
                this._p_CopyOrCut = value;
                this.SendPropertyChanged("_CopyOrCut");
            }
        }

        /// <summary>
        /// Raises a change notification on every assignment, like _CopyOrCut.
        /// </summary>
        public bool _StartCopy
        {
            get
            {
                return this._p_StartCopy;
            }
            set
            {
                this._p_StartCopy = value;
                this.SendPropertyChanged("_StartCopy");
            }
        }

        /// <summary>
        /// Raises a change notification on every assignment, like _CopyOrCut.
        /// </summary>
        public bool _StartCut
        {
            get
            {
                return this._p_StartCut;
            }
            set
            {
                this._p_StartCut = value;
                this.SendPropertyChanged("_StartCut");
            }
        }

        /// <summary>
        /// Keyed by Guid and created lazily, so a read never returns null.
        /// </summary>
        public Dictionary<Guid, List<LibraryMedia_Ex>> _CCSelectedItems
        {
            get
            {
                if (this._p_CCSelectedItems == null)
                {
                    this._p_CCSelectedItems =
                        new Dictionary<Guid, List<LibraryMedia_Ex>>();
                }
                return this._p_CCSelectedItems;
            }
            set
            {
                this._p_CCSelectedItems = value;
            }
        }

        /// <summary>
        /// Created lazily; a null stored through the setter becomes a new empty list on the next
        /// read.
        /// </summary>
        public List<Guid> _ActivePastes
        {
            get
            {
                if (this._p_ActivePastes == null)
                {
                    this._p_ActivePastes = new List<Guid>();
                }
                return this._p_ActivePastes;
            }
            set
            {
                this._p_ActivePastes = value;
            }
        }

        /// <summary>
        /// Created lazily; a null stored through the setter becomes a new empty collection on the
        /// next read.
        /// </summary>
        public NameValueCollection _CopyDestination
        {
            get
            {
                if (this._p_CopyDestination == null)
                {
                    this._p_CopyDestination =
                        new NameValueCollection();
                }
                return this._p_CopyDestination;
            }
            set
            {
                this._p_CopyDestination = value;
            }
        }

        /// <summary>
        /// Sets the start page stored in a blob's metadata and returns startpage, or null on an
        /// exception. The attributes are fetched first so the existing keys are visible. Only a key
        /// that already exists, upper-case first and then lower-case, is updated; if neither
        /// exists, SetMetadata still runs with the metadata unchanged.
        /// </summary>
        public string UpdateHtmlStartPage(LibraryMedia_Ex item, string startpage)
        {
            try
            {
                CloudBlockBlob blob = _Container.GetBlockBlobReference(item._StoragePath);
                blob.FetchAttributes();

                if (blob.Metadata.ContainsKey("HTMLPAGE"))
                    blob.Metadata["HTMLPAGE"] = startpage;
                else if (blob.Metadata.ContainsKey("htmlpage"))
                    blob.Metadata["htmlpage"] = startpage;

                blob.SetMetadata();
                // The entry takes the freshly fetched blob reference, with the updated metadata,
                // in place of its old one.
                item._MyBlob = blob;
                return startpage;

            }
            catch
            {
                return null;
            }
        }
    }
}
