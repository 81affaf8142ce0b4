using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.WindowsAzure.Storage.Blob;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// The work a library item is going through.
    /// </summary>
    public enum Command
    {
        None,
        Uploading,
        Moving,
        Copying,
        Renaming,
        Deleting
    }

    /// <summary>
    /// A node of the content library kept in the company's blob container: a folder (a blob
    /// directory, marked by its hidden root.pme blob) or a file (a block blob). It is not a table
    /// row. A node listed from storage carries only its blob or directory; its name, paths, hash,
    /// size and type are then read from them. A value set by hand (a new upload, a renamed or
    /// moved file) takes the place of the stored one.
    /// _Path is "container/folder/sub/" for a folder and "container/folder/file.ext" for a file;
    /// _StoragePath is the same path inside the container ("folder/sub/", "" for the root).
    /// </summary>
    public class LibraryMedia_Ex : BaseTable
    {
        #region tree
        public LibraryMedia_Ex _Parent
        {
            get { return _p_Parent; }
            set { _p_Parent = value; SendPropertyChanged("_Parent"); }
        }
        private LibraryMedia_Ex _p_Parent;

        public ObservableCollection<LibraryMedia_Ex> _Files
        {
            get { return _p_Files; }
            set { _p_Files = value; SendPropertyChanged("_Files"); }
        }
        private ObservableCollection<LibraryMedia_Ex> _p_Files = new ObservableCollection<LibraryMedia_Ex>();

        public ObservableCollection<LibraryMedia_Ex> _Folders
        {
            get { return _p_Folders; }
            set { _p_Folders = value; SendPropertyChanged("_Folders"); }
        }
        private ObservableCollection<LibraryMedia_Ex> _p_Folders = new ObservableCollection<LibraryMedia_Ex>();

        /// <summary>
        /// The root.pme blob of a folder, which holds the folder's metadata.
        /// </summary>
        public LibraryMedia_Ex _HiddenFolderBlob
        {
            get { return _p_HiddenFolderBlob; }
            set { _p_HiddenFolderBlob = value; SendPropertyChanged("_HiddenFolderBlob"); }
        }
        private LibraryMedia_Ex _p_HiddenFolderBlob;
        #endregion

        #region storage
        public CloudBlockBlob _MyBlob
        {
            get { return _p_MyBlob; }
            set { _p_MyBlob = value; SendPropertyChanged("_MyBlob"); }
        }
        private CloudBlockBlob _p_MyBlob;

        public CloudBlobDirectory _MyDirectory
        {
            get { return _p_MyDirectory; }
            set { _p_MyDirectory = value; SendPropertyChanged("_MyDirectory"); }
        }
        private CloudBlobDirectory _p_MyDirectory;

        public CloudBlobContainer _MyContainer
        {
            get
            {
                if (_p_MyContainer != null) return _p_MyContainer;
                if (_MyBlob != null) return _MyBlob.Container;
                if (_MyDirectory != null) return _MyDirectory.Container;
                return _Parent != null ? _Parent._MyContainer : null;
            }
            set { _p_MyContainer = value; SendPropertyChanged("_MyContainer"); }
        }
        private CloudBlobContainer _p_MyContainer;

        public string _ContainerName
        {
            get
            {
                if (_p_ContainerName != null) return _p_ContainerName;
                CloudBlobContainer container = _MyContainer;
                return container != null ? container.Name : null;
            }
            set { _p_ContainerName = value; SendPropertyChanged("_ContainerName"); }
        }
        private string _p_ContainerName;

        /// <summary>
        /// The container name followed by the path inside it; a folder's path ends with '/'.
        /// </summary>
        public string _Path
        {
            get
            {
                if (_p_Path != null) return _p_Path;
                if (_MyBlob != null) return _MyBlob.Container.Name + "/" + _MyBlob.Name;
                if (_MyDirectory != null) return _MyDirectory.Container.Name + "/" + _MyDirectory.Prefix;
                return null;
            }
            set { _p_Path = value; SendPropertyChanged("_Path"); SendPropertyChanged("_StoragePath"); }
        }
        private string _p_Path;

        /// <summary>
        /// _Path without its first part, the container: the blob name of a file, the prefix of a
        /// folder.
        /// </summary>
        public string _StoragePath
        {
            get
            {
                string path = _Path;
                if (path == null) return null;
                path = path.TrimStart('/');
                int slash = path.IndexOf('/');
                return slash < 0 ? "" : path.Substring(slash + 1);
            }
        }

        /// <summary>
        /// The local file that is uploaded into this node.
        /// </summary>
        public string _LocalPath
        {
            get { return _p_LocalPath; }
            set { _p_LocalPath = value; SendPropertyChanged("_LocalPath"); }
        }
        private string _p_LocalPath;
        #endregion

        #region description
        /// <summary>
        /// The last part of the path: the file name with its extension, or the folder name.
        /// </summary>
        public string _Name
        {
            get
            {
                if (_p_Name != null) return _p_Name;
                string path = null;
                if (_MyBlob != null) path = _MyBlob.Name;
                else if (_MyDirectory != null) path = _MyDirectory.Prefix;
                else path = _p_Path;
                if (path == null) return null;
                return path.TrimEnd('/').Split('/').Last();
            }
            set { _p_Name = value; SendPropertyChanged("_Name"); }
        }
        private string _p_Name;

        /// <summary>
        /// The name being typed for a rename; it starts as the current name.
        /// </summary>
        public string _NewName
        {
            get
            {
                if (_p_NewName == null) _p_NewName = _Name;
                return _p_NewName;
            }
            set { _p_NewName = value; SendPropertyChanged("_NewName"); }
        }
        private string _p_NewName;

        public bool _IsFile
        {
            get { return _p_IsFile ?? _MyBlob != null; }
            set { _p_IsFile = value; SendPropertyChanged("_IsFile"); }
        }
        private bool? _p_IsFile;

        /// <summary>
        /// The extension of a file without its dot, e.g. "mp4".
        /// </summary>
        public string _Type
        {
            get
            {
                if (_p_Type != null || !_IsFile) return _p_Type;
                string extension = System.IO.Path.GetExtension(_Name ?? "");
                return extension.Length > 1 ? extension.Substring(1) : null;
            }
            set { _p_Type = value; SendPropertyChanged("_Type"); }
        }
        private string _p_Type;

        /// <summary>
        /// The file's hash as its upload stored it in the blob metadata (HASH).
        /// </summary>
        public string _Hash
        {
            get { return _p_Hash ?? BlobMetadata("HASH"); }
            set { _p_Hash = value; SendPropertyChanged("_Hash"); }
        }
        private string _p_Hash;

        /// <summary>
        /// The file's length in bytes, as text.
        /// </summary>
        public string _Size
        {
            get
            {
                if (_p_Size != null) return _p_Size;
                if (_MyBlob != null && _MyBlob.Properties.Length >= 0) return _MyBlob.Properties.Length.ToString();
                return null;
            }
            set { _p_Size = value; SendPropertyChanged("_Size"); }
        }
        private string _p_Size;

        /// <summary>
        /// How many contents use the file (the blob's USED metadata, "0" when it has none).
        /// </summary>
        public string _TimesUsedInContent
        {
            get { return _p_TimesUsedInContent ?? BlobMetadata("USED") ?? "0"; }
            set { _p_TimesUsedInContent = value; SendPropertyChanged("_TimesUsedInContent"); }
        }
        private string _p_TimesUsedInContent;

        /// <summary>
        /// "Yes" when some content uses the file, else "No".
        /// </summary>
        public string _IsUsedInContent
        {
            get
            {
                if (_p_IsUsedInContent != null) return _p_IsUsedInContent;
                int used;
                return int.TryParse(_TimesUsedInContent, out used) && used > 0 ? "Yes" : "No";
            }
            set { _p_IsUsedInContent = value; SendPropertyChanged("_IsUsedInContent"); }
        }
        private string _p_IsUsedInContent;

        public bool _IsHtml
        {
            get
            {
                string extension = System.IO.Path.GetExtension(_Name ?? "").ToLowerInvariant();
                return _IsFile && (extension == ".html" || extension == ".htm");
            }
        }

        /// <summary>
        /// The start page of an html item (the blob's HTMLPAGE metadata).
        /// </summary>
        public string _HtmlPage
        {
            get { return _p_HtmlPage ?? BlobMetadata(OverlayMetaData.HTMLPAGE.ToString()); }
            set { _p_HtmlPage = value; SendPropertyChanged("_HtmlPage"); }
        }
        private string _p_HtmlPage;

        public bool _HasStartPage
        {
            get { return !String.IsNullOrEmpty(_HtmlPage); }
            set
            {
                if (!value) _p_HtmlPage = "";
                SendPropertyChanged("_HasStartPage");
            }
        }

        public bool _IsOverlayRootFolder
        {
            get { return _p_IsOverlayRootFolder; }
            set { _p_IsOverlayRootFolder = value; SendPropertyChanged("_IsOverlayRootFolder"); }
        }
        private bool _p_IsOverlayRootFolder;

        /// <summary>
        /// The path of the overlay root folder this item belongs to, null outside overlays.
        /// </summary>
        public string _OverlayRootFolderPath
        {
            get { return _p_OverlayRootFolderPath ?? BlobMetadata(OverlayMetaData.OverlayRootFolderPath.ToString()); }
            set { _p_OverlayRootFolderPath = value; SendPropertyChanged("_OverlayRootFolderPath"); }
        }
        private string _p_OverlayRootFolderPath;

        /// <summary>
        /// A metadata value of the file's blob, looked up under the key as written and in lower
        /// case; null when the blob or the key is missing.
        /// </summary>
        private string BlobMetadata(string key)
        {
            if (_MyBlob == null || _MyBlob.Metadata == null) return null;
            string value;
            if (_MyBlob.Metadata.TryGetValue(key, out value)) return value;
            if (_MyBlob.Metadata.TryGetValue(key.ToLowerInvariant(), out value)) return value;
            return null;
        }
        #endregion

        #region UI state
        /// <summary>
        /// The content tab ("Label", "Video", "Html" …) the item is browsed from.
        /// </summary>
        public string _ContentTab
        {
            get { return _p_ContentTab; }
            set { _p_ContentTab = value; SendPropertyChanged("_ContentTab"); }
        }
        private string _p_ContentTab;

        public string _TypeToBrowse
        {
            get { return _p_TypeToBrowse; }
            set { _p_TypeToBrowse = value; SendPropertyChanged("_TypeToBrowse"); }
        }
        private string _p_TypeToBrowse;

        public Command _Command
        {
            get { return _p_Command; }
            set { _p_Command = value; SendPropertyChanged("_Command"); }
        }
        private Command _p_Command;

        public bool _IsSelected
        {
            get { return _p_IsSelected; }
            set { _p_IsSelected = value; SendPropertyChanged("_IsSelected"); }
        }
        private bool _p_IsSelected;

        public bool _IsNew
        {
            get { return _p_IsNew; }
            set { _p_IsNew = value; SendPropertyChanged("_IsNew"); }
        }
        private bool _p_IsNew;

        public bool _Working
        {
            get { return _p_Working; }
            set { _p_Working = value; SendPropertyChanged("_Working"); }
        }
        private bool _p_Working;

        public bool _Uploading
        {
            get { return _p_Uploading; }
            set { _p_Uploading = value; SendPropertyChanged("_Uploading"); }
        }
        private bool _p_Uploading;

        public bool _CancelingUpload
        {
            get { return _p_CancelingUpload; }
            set { _p_CancelingUpload = value; SendPropertyChanged("_CancelingUpload"); }
        }
        private bool _p_CancelingUpload;

        public int _UploadProg
        {
            get { return _p_UploadProg; }
            set { _p_UploadProg = value; SendPropertyChanged("_UploadProg"); }
        }
        private int _p_UploadProg;

        public string _UploadProgPerc
        {
            get { return _p_UploadProgPerc; }
            set { _p_UploadProgPerc = value; SendPropertyChanged("_UploadProgPerc"); }
        }
        private string _p_UploadProgPerc;

        public bool _Moved
        {
            get { return _p_Moved; }
            set { _p_Moved = value; SendPropertyChanged("_Moved"); }
        }
        private bool _p_Moved;

        public bool _Deleted
        {
            get { return _p_Deleted; }
            set { _p_Deleted = value; SendPropertyChanged("_Deleted"); }
        }
        private bool _p_Deleted;

        public bool _MovingRootFolder
        {
            get { return _p_MovingRootFolder; }
            set { _p_MovingRootFolder = value; SendPropertyChanged("_MovingRootFolder"); }
        }
        private bool _p_MovingRootFolder;

        public bool _CopyingRootFolder
        {
            get { return _p_CopyingRootFolder; }
            set { _p_CopyingRootFolder = value; SendPropertyChanged("_CopyingRootFolder"); }
        }
        private bool _p_CopyingRootFolder;
        #endregion
    }
}
