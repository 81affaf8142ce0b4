/*
 * Extends the persisted PmApp record with SQL lookups, change events around updates and deletes,
 * and bindable display properties for a WPF view. Rows are read by column position through
 * ReadReader_ALL, using the static select strings and parameter builders further down. Two async
 * loaders fetch the app's button icon and its global and customer templates on a worker task,
 * raise a busy flag while waiting, and publish their results through SendPropertyChanged. The
 * upload methods read the container name and storage connection string from app settings and write
 * files to blob storage under paths built from the app name. UploadNewIcon also inserts or updates
 * the icon's database record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    [Serializable]
    public class PmApp_Ex : PmApp, IComparable<PmApp_Ex>
    {
        /// <summary>
        /// Backing fields for the bindable properties below; each setter stores the value and
        /// raises SendPropertyChanged with the property's name.
        /// </summary>
        private System.Windows.Media.ImageSource _p_MyLogoImage;
        private String _p_MyType;
        private String _p_IsGlobalText;
        private String _p_HasDashboardText;

        /// <summary>
        /// Filled by LoadTemplatesAsync together with the two template collections further down.
        /// </summary>
        private ObservableCollection<Company_Ex> _p_Companies;
        private Boolean _p_ResolvingButtonIcon;
        private PmAppBtnIcon_Ex _p_MyBtnIcon;
        private Boolean _p_ResolvingTemplates;
        private PmAppTemplate_Ex _p_SelectedAppTemplate;
        private ObservableCollection<PmAppTemplate_Ex> _p_MyGlobalTemplates;
        private ObservableCollection<PmAppTemplate_Ex> _p_MyCustomerTemplates;
        
        private Boolean _p_UploadingNewIcon;

        /// <summary>
        /// The key is the _ID Guid, the same column that pk and SelectBy_ID filter on.
        /// </summary>
        public override object RowID
        {
            get { return _ID; }
        }

        /// <summary>
        /// Raised only by the Update and Delete overrides below, one before and one after the base
        /// call, with no arguments.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;


        /// <summary>
        /// Has an empty body, so calling it adds nothing to paramlist.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        /// <summary>
        /// A throwaway instance carries the SqlFactory and the parameter builder; SelectAll needs
        /// no parameters, so BuildParams_ supplies an empty list and each row becomes a new
        /// PmApp_Ex through ReadReader_ALL.
        /// </summary>
        public static List<PmApp_Ex> FindAll(ISqlFactory sf)
        {
            PmApp_Ex item = new PmApp_Ex();
            item.SqlFactory = sf;
            List<PmApp_Ex> list = item.SelectList<PmApp_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
            return list;
        }

        /// <summary>
        /// Column ordinals 0 to 6 must match the select list order in SelectAll and SelectBy_ID:
        /// ID, Name, Type, Description, IsGlobal, UiID, HasDashboard.
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((PmApp_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
            ((PmApp_Ex)item)._Name = (String)GetRowValue(row, 1);
            ((PmApp_Ex)item)._Type = (Byte?)GetRowValue(row, 2);
            ((PmApp_Ex)item)._Description = (String)GetRowValue(row, 3);
            ((PmApp_Ex)item)._IsGlobal = (bool?)GetRowValue(row, 4);
            ((PmApp_Ex)item)._UiID = (Int32?)GetRowValue(row, 5);
            ((PmApp_Ex)item)._HasDashboard = (bool?)GetRowValue(row, 6);
        }

        /// <summary>
        /// Same ordinal mapping as ParseRow_ALL, but reading from an open reader; if a column is
        /// added to the select strings, both methods need the new ordinal.
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((PmApp_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((PmApp_Ex)item)._Name = (String)reader.GetField(1);
            ((PmApp_Ex)item)._Type = (Byte?)reader.GetField(2);
            ((PmApp_Ex)item)._Description = (String)reader.GetField(3);
            ((PmApp_Ex)item)._IsGlobal = (bool?)reader.GetField(4);
            ((PmApp_Ex)item)._UiID = (Int32?)reader.GetField(5);
            ((PmApp_Ex)item)._HasDashboard = (bool?)reader.GetField(6);
        }

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
        }

        public static PmApp_Ex Find(ISqlFactory sf, Guid id)
        {
            PmApp_Ex item = new PmApp_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            PmApp_Ex result = item.SelectSingleRow<PmApp_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
            return result;
        }

        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            return list;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            IDbDataParameter param0 = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param0, _ID);
            list.Add(param0);
            return list;
        }

        public override int Update()
        {
            if (this.On_Updating != null)
                this.On_Updating();
            int result = Update(null, pk);
            if (this.On_Updated != null)
                this.On_Updated();
            return result;
        }

        /// <summary>
        /// Same pattern as Update: On_Deleting fires first, and On_Deleted fires only if Delete(pk)
        /// returns without throwing.
        /// </summary>
        public override int Delete()
        {
            if (this.On_Deleting != null)
                this.On_Deleting();
            int result = Delete(pk);
            if (this.On_Deleted != null)
                this.On_Deleted();
            return result;
        }

        /// <summary>
        /// The column order here is the contract that ReadReader_ALL and ParseRow_ALL read by
        /// ordinal.
        /// </summary>
        static string SelectAll = @"Select PmApp.ID, PmApp.Name, PmApp.Type, PmApp.Description, PmApp.IsGlobal, PmApp.UiID, PmApp.HasDashboard from PmApp ";

        static string SelectBy_ID = @"Select PmApp.ID, PmApp.Name, PmApp.Type, PmApp.Description, PmApp.IsGlobal, PmApp.UiID, PmApp.HasDashboard from PmApp where ID = @ID ";

        static string pk = "ID = @ID ";
        

        /// <summary>
        /// Orders apps by _Name with string.CompareTo, which is culture-sensitive, so sorted lists
        /// follow the current culture's rules.
        /// </summary>
        public int CompareTo(PmApp_Ex that)
        {
            return this._Name.CompareTo(that._Name);
        }

        /// <summary>
        /// Loaded lazily and cached: the first read picks a packed resource image from the
        /// PmCommonUtilsWpf assembly by _UiID. If _UiID matches none of the listed ids, the field
        /// stays null and the match is tried again on every read.
        /// </summary>
        [XmlIgnore]
        public System.Windows.Media.ImageSource _MyLogoImage
        {
            get
            {
                if (_p_MyLogoImage == null)
                {
                    if (this._UiID == PmAppsHelper.PmAppsUiID.TeachMe)
                        _p_MyLogoImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;component/Images/apps/teachMeApp.png", UriKind.Relative));
                    else if (this._UiID == PmAppsHelper.PmAppsUiID.PlayMe)
                        _p_MyLogoImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;component/Images/apps/PlayMeLogo.png", UriKind.Relative));
                    else if (this._UiID == PmAppsHelper.PmAppsUiID.Menu)
                        _p_MyLogoImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;component/Images/apps/menu_logo.png", UriKind.Relative));
                    else if (this._UiID == PmAppsHelper.PmAppsUiID.TvAdvisor)
                        _p_MyLogoImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;component/Images/apps/tvAdvisor_logo.png", UriKind.Relative));
                    else if (this._UiID == PmAppsHelper.PmAppsUiID.PickUp)
                        _p_MyLogoImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;component/Images/apps/pairme-icon.png", UriKind.Relative));
                    else if (this._UiID == PmAppsHelper.PmAppsUiID.Ralleria)
                        _p_MyLogoImage = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;component/Images/apps/ralleria.png", UriKind.Relative));
                }
                return _p_MyLogoImage;
            }
            set
            {
                _p_MyLogoImage = value;
                this.SendPropertyChanged("_MyLogoImage");
            }
        }

        /// <summary>
        /// Derived from _Type on every read, so a value assigned through the setter is replaced at
        /// the next get. For example, _Type 0 gives "HTML", 1 gives "NATIVE", and 2 or null gives
        /// "" because a lifted comparison with null is false.
        /// </summary>
        [XmlIgnore]
        public String _MyType
        {
            get 
            {
                if (this._Type == 0)
                    _p_MyType = "HTML";
                else if (this._Type == 1)
                    _p_MyType = "NATIVE";
                else
                    _p_MyType = "";
                
                return _p_MyType; 
            }
            set
            {
                _p_MyType = value;
                this.SendPropertyChanged("_MyType");
            }
        }

        /// <summary>
        /// Recomputed from _IsGlobal on each read: true gives "YES" and false gives "NO". A value
        /// stored through the setter only lasts until the next read.
        /// </summary>
        [XmlIgnore]
        public String _IsGlobalText
        {
            get
            {
                if(this._IsGlobal.Value)
                    _p_IsGlobalText = "YES";
                else
                    _p_IsGlobalText = "NO";

                return _p_IsGlobalText;
            }
            set
            {
                _p_IsGlobalText = value;
                this.SendPropertyChanged("_IsGlobalText");
            }
        }

        /// <summary>
        /// Same pattern as _IsGlobalText, driven by _HasDashboard.
        /// </summary>
        [XmlIgnore]
        public String _HasDashboardText
        {
            get
            {
                if (this._HasDashboard.Value)
                    _p_HasDashboardText = "YES";
                else
                    _p_HasDashboardText = "NO";

                return _p_HasDashboardText;
            }
            set
            {
                _p_HasDashboardText = value;
                this.SendPropertyChanged("_HasDashboardText");
            }
        }

        public ObservableCollection<Company_Ex> _Companies
        {
            get { return _p_Companies; }
            set
            {
                _p_Companies = value;
                this.SendPropertyChanged("_Companies");
            }
        }

        /// <summary>
        /// True while LoadButtonIConAsync is awaiting its lookup; the finally block in that method
        /// resets it.
        /// </summary>
        public Boolean _ResolvingButtonIcon
        {
            get { return _p_ResolvingButtonIcon; }
            set
            {
                _p_ResolvingButtonIcon = value;
                this.SendPropertyChanged("_ResolvingButtonIcon");
            }
        }

        /// <summary>
        /// The lookup starts on a worker task before the busy flag is set. Any exception inside the
        /// task is swallowed and turned into null, so a failed lookup simply leaves _MyBtnIcon
        /// unchanged. Code after the await runs on the caller's synchronization context, so the
        /// property notifications reach the UI thread when the call is made from it.
        /// </summary>
        public async void LoadButtonIConAsync()
        {            
            Task<PmAppBtnIcon_Ex> t = Task<PmAppBtnIcon_Ex>.Factory.StartNew(() =>
            {
                try
                {
                    PmAppBtnIcon_Ex result = PmAppBtnIcon_Ex.FindByAppDefault(this.SqlFactory, this._ID.Value);

                    return result;               
                }
                catch (Exception ex)
                {                    
                    return null;
                }                
            }
            );

            try 
            {
                _ResolvingButtonIcon = true;
                PmAppBtnIcon_Ex result = await t;
                if (result != null)
                {                    
                    this._MyBtnIcon = result;
                    // The setter already raises this notification; raising "_Blob" on the icon as
                    // well makes bindings to the image data read it again.
                    this.SendPropertyChanged("_MyBtnIcon");
                    this._MyBtnIcon.SendPropertyChanged("_Blob");                    
                }                
            } 
            finally 
            {
                // In finally so the busy flag clears even if the await or the notifications throw.
                _ResolvingButtonIcon = false;
            }
        }

        [XmlIgnore]
        public PmAppBtnIcon_Ex _MyBtnIcon
        {
            get { return _p_MyBtnIcon; }
            set
            {                                
                _p_MyBtnIcon = value;
                this.SendPropertyChanged("_MyBtnIcon");                
            }
        }

        /// <summary>
        /// True while LoadTemplatesAsync is awaiting its worker task.
        /// </summary>
        public Boolean _ResolvingTemplates
        {
            get { return _p_ResolvingTemplates; }
            set
            {
                _p_ResolvingTemplates = value;
                this.SendPropertyChanged("_ResolvingTemplates");
            }
        }

        /// <summary>
        /// The worker returns a two-element list, index 0 holding the global templates and index 1
        /// the customer templates, and loads _Companies ordered by _Title along the way. Any
        /// exception makes the worker return null, and then neither template collection is
        /// replaced.
        /// </summary>
        public async void LoadTemplatesAsync()
        {
            Task<List<List<PmAppTemplate_Ex>>> t = Task<List<List<PmAppTemplate_Ex>>>.Factory.StartNew(() =>
            {
                try
                {
                    _Companies = new ObservableCollection<Company_Ex>(Company_Ex.FindAll(this.SqlFactory).OrderBy(i => i._Title));

                    List<List<PmAppTemplate_Ex>> result = new List<List<PmAppTemplate_Ex>>();
                    List<PmAppTemplate_Ex> _GlobalList = PmAppTemplate_Ex.FindByAppGlobalAll(this.SqlFactory, this._ID.Value);
                    List<PmAppTemplate_Ex> _CustomerList = PmAppTemplate_Ex.FindByAppCustomerAll(this.SqlFactory, this._ID.Value);

                    result.Add(_GlobalList);
                    result.Add(_CustomerList);

                    return result;
                }
                catch (Exception ex)
                {

                    return null;
                }
            }
            );

            try
            {
                _ResolvingTemplates = true;
                List<List<PmAppTemplate_Ex>> result = await t;
                if (result != null)
                {
                    // Sorting by _Name and wrapping in new ObservableCollections happens after the
                    // await, on the caller's context.
                    _MyGlobalTemplates = new ObservableCollection<PmAppTemplate_Ex>(result[0].OrderBy(i => i._Name));
                    _MyCustomerTemplates = new ObservableCollection<PmAppTemplate_Ex>(result[1].OrderBy(i => i._Name));
                    this.SendPropertyChanged("_MyGlobalTemplates");
                    this.SendPropertyChanged("_MyCustomerTemplates");
                }
            }
            finally
            {
                _ResolvingTemplates = false;
            }
        }
        
        /// <summary>
        /// Assigning a non-null template immediately starts its LoadFolderAsync with this app's
        /// name, so each selection change triggers a load.
        /// </summary>
        public PmAppTemplate_Ex _SelectedAppTemplate
        {
            get { return _p_SelectedAppTemplate; }
            set
            {
                _p_SelectedAppTemplate = value;
                this.SendPropertyChanged("_SelectedAppTemplate");
                if (_p_SelectedAppTemplate != null)
                {
                    _p_SelectedAppTemplate.LoadFolderAsync(this._Name, null, null);
                }
            }
        }

        public ObservableCollection<PmAppTemplate_Ex> _MyGlobalTemplates
        {
            get { return _p_MyGlobalTemplates; }
            set
            {
                _p_MyGlobalTemplates = value;
                this.SendPropertyChanged("_MyGlobalTemplates");
            }
        }

        public ObservableCollection<PmAppTemplate_Ex> _MyCustomerTemplates
        {
            get { return _p_MyCustomerTemplates; }
            set
            {
                _p_MyCustomerTemplates = value;
                this.SendPropertyChanged("_MyCustomerTemplates");
            }
        }

        /// <summary>
        /// Uploads every file in filePaths to the container and returns the template's root path,
        /// which begins with the container name. Files uploaded before an exception stay in
        /// storage, but the method still returns null.
        /// </summary>
        public string UploadNewTemplateFiles(string folderPath, List<string> filePaths, string name, string templateName, string companyid, Workspace space)
        {
            try
            {

                String ContainerName = System.Configuration.ConfigurationManager.AppSettings["ContainerNameApps"];
                Helpers.AzureStorageHelper helper = new Helpers.AzureStorageHelper();


                Microsoft.WindowsAzure.Storage.CloudStorageAccount storageAccount
              = Microsoft.WindowsAzure.Storage.CloudStorageAccount.Parse(System.Configuration.ConfigurationManager.AppSettings["StorageConnectionStringPmApps"]);
                Microsoft.WindowsAzure.Storage.Blob.CloudBlobClient blobClient
                = storageAccount.CreateCloudBlobClient();

                Microsoft.WindowsAzure.Storage.Blob.CloudBlobContainer container = blobClient.GetContainerReference(ContainerName);


                // With name "Quiz", companyid "1a2b-3c" and templateName "T1", the result is
                // container + "/Quiz/customer/1a2b3c/T1". A null companyid gives container +
                // "/Quiz/global/T1".
                String returnpath = "";
                if(companyid != null)
                    returnpath = ContainerName+"/"+name + "/customer/" + companyid.Replace("-", "") + "/" + templateName;
                else
                    returnpath = ContainerName + "/" + name + "/global/" + templateName;


                foreach (String filepath in filePaths)
                {
                    String filehash = BririLor.Helpers.PmHelper.GetHash(filepath);
                    // The blob name is the file path relative to folderPath. For example,
                    // "C:\src\T1\img\a.png" with folderPath "C:\src\T1" gives "img\a.png", and the
                    // backslash is kept in the blob name.
                    String target = filepath.Replace(folderPath, "").TrimStart('\\');
                    String returnfilepath = "";

                    // Blob names leave out the container name, because the container reference
                    // already scopes them; only the returned path includes it.
                    if(companyid != null)
                        returnfilepath = name + "/customer/" + companyid.Replace("-", "") + "/" + templateName + "/" + target;
                    else
                        returnfilepath = name + "/global/" + templateName + "/" + target;


                    helper.UploadBlobWithoutSaS(container, returnfilepath, filepath,
                        null, "PmApp", filehash, space);


                }



                return returnpath;
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// Replaces a template's stored files in two passes: first every block blob under the
        /// template's folder is deleted, then the new files are uploaded. An exception returns
        /// false, and deletions or uploads already done are not rolled back.
        /// </summary>
        public bool ReplaceTemplateFiles(PmAppTemplate_Ex template, string folderPath, List<string> filePaths, Workspace space)
        {
            try
            {

                String ContainerName = System.Configuration.ConfigurationManager.AppSettings["ContainerNameApps"];
                Helpers.AzureStorageHelper helper = new Helpers.AzureStorageHelper();


                Microsoft.WindowsAzure.Storage.CloudStorageAccount storageAccount
              = Microsoft.WindowsAzure.Storage.CloudStorageAccount.Parse(System.Configuration.ConfigurationManager.AppSettings["StorageConnectionStringPmApps"]);
                Microsoft.WindowsAzure.Storage.Blob.CloudBlobClient blobClient
                = storageAccount.CreateCloudBlobClient();

                Microsoft.WindowsAzure.Storage.Blob.CloudBlobContainer container = blobClient.GetContainerReference(ContainerName);



                // template._Path begins with the container name, as UploadNewTemplateFiles returns
                // it. Removing "container/" leaves the blob prefix that serves as the directory.
                String remotePath = template._Path.Replace(container.Name + "/","");
                Microsoft.WindowsAzure.Storage.Blob.CloudBlobDirectory rootDir = container.GetDirectoryReference(remotePath);

                List<Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob> blobsTodel = getTemplateFilesRecursive(container, rootDir, new List<Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob>());
                foreach (Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob i in blobsTodel)
                    i.Delete();

                foreach (String filepath in filePaths)
                {
                    String filehash = BririLor.Helpers.PmHelper.GetHash(filepath);
                    String target = filepath.Replace(folderPath, "").TrimStart('\\');
                    String returnfilepath = "";
                    // The company Guid's default string form has dashes, so removing them leaves
                    // 32 hex digits, the same form that UploadNewTemplateFiles builds from
                    // companyid.
                    if (template._CompanyID.HasValue)
                        returnfilepath = this._Name + "/customer/" + template._CompanyID.ToString().Replace("-", "") + "/" + template._Name + "/" + target;
                    else
                        returnfilepath = this._Name + "/global/" + template._Name + "/" + target;


                    helper.UploadBlobWithoutSaS(container, returnfilepath, filepath,
                        null, "PmApp", filehash, space);


                }

                return true;
            }
            catch (Exception ex)
            {

                return false;
            }
        }

        /// <summary>
        /// Collects the block blobs directly in folder, then recurses into each subdirectory and
        /// appends what that call returns. Each call builds its own output list and lists the
        /// folder twice, once for blobs and once for directories.
        /// </summary>
        public static List<Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob> getTemplateFilesRecursive(Microsoft.WindowsAzure.Storage.Blob.CloudBlobContainer container, Microsoft.WindowsAzure.Storage.Blob.CloudBlobDirectory folder, 
            List<Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob> files)
        {
            List<Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob> output = new List<Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob>();
                
            foreach (Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob i in folder.ListBlobs().Where((blobItem, type) => blobItem is Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob).ToList())
            {

                Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob file = i as Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob;

                
                output.Add(file);
            }

            foreach (var j in folder.ListBlobs().Where((blobItem, type) => blobItem is Microsoft.WindowsAzure.Storage.Blob.CloudBlobDirectory))
            {
                Microsoft.WindowsAzure.Storage.Blob.CloudBlobDirectory innerFolder = j as Microsoft.WindowsAzure.Storage.Blob.CloudBlobDirectory;
               

                output.AddRange(getTemplateFilesRecursive(container, innerFolder, output));
            }


            return output;
        }

        /// <summary>
        /// Raises a change notification on set; no method shown here assigns it.
        /// </summary>
        [XmlIgnore]
        public Boolean _UploadingNewIcon
        {
            get { return _p_UploadingNewIcon; }
            set
            {
                _p_UploadingNewIcon = value;
                this.SendPropertyChanged("_UploadingNewIcon");
            }
        }

        
        /// <summary>
        /// Stores the icon as "bi.png" directly under the app name, so a new upload overwrites the
        /// previous blob. The database record is changed only when UploadBlobWithoutSaS returns
        /// true. A false result or any exception returns null.
        /// </summary>
        public string UploadNewIcon(string filepath)
        {
            try
            {

                String ContainerName = System.Configuration.ConfigurationManager.AppSettings["ContainerNameApps"];
                Helpers.AzureStorageHelper helper = new Helpers.AzureStorageHelper();


                Microsoft.WindowsAzure.Storage.CloudStorageAccount storageAccount
              = Microsoft.WindowsAzure.Storage.CloudStorageAccount.Parse(System.Configuration.ConfigurationManager.AppSettings["StorageConnectionStringPmApps"]);
                Microsoft.WindowsAzure.Storage.Blob.CloudBlobClient blobClient
                = storageAccount.CreateCloudBlobClient();

                Microsoft.WindowsAzure.Storage.Blob.CloudBlobContainer container = blobClient.GetContainerReference(ContainerName);




                // The path saved on the icon record includes the container name; the blob name on
                // the next line does not.
                String returnpath = ContainerName+"/"+this._Name + "/" + "bi.png";

                  
                String returnfilepath = this._Name + "/" + "bi.png";

                String filehash = BririLor.Helpers.PmHelper.GetHash(filepath);

                if (helper.UploadBlobWithoutSaS(container, returnfilepath, filepath,
                    null, "PmApp", filehash, null))
                {

                    // An icon that is already loaded has its hash and path updated and saved.
                    // A new record is inserted only when no icon is loaded.
                    if (_MyBtnIcon != null)
                    {
                        _MyBtnIcon._Hash = filehash;
                        _MyBtnIcon._Path = returnpath;
                        _MyBtnIcon.Update();
                    }
                    else
                    {
                        PmAppBtnIcon_Ex icon = new PmAppBtnIcon_Ex();
                        // The new record is tied to this app and has no company or app content,
                        // matching the icon that FindByAppDefault loads.
                        icon._ID = Guid.NewGuid();
                        icon._AppID = this._ID;
                        icon._AppContentID = null;
                        icon._CompanyID = null;
                        icon._Name = "bi.png";
                        icon._Path = returnpath;
                        icon._Hash = filehash;
                        icon.SqlFactory = this.SqlFactory;

                        icon.Insert();
                        // Assigning through the property raises "_MyBtnIcon", so bound views show
                        // the new icon without calling LoadButtonIConAsync again.
                        _MyBtnIcon = icon;
                    }


                    return returnpath;

                }
                else
                    return null;

            }
            catch (Exception ex)
            {

                return null;
            }
        }


        
    }
}
