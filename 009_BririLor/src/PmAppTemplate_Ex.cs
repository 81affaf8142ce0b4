using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

namespace BririLor
{
    /// <summary>
    /// A template of a device application (PmAppTemplate row): a folder of files in the apps
    /// container, global ("App/global/Name", no company) or a customer's own
    /// ("App/customer/companyid/Name"). _Path holds the folder with the container in front.
    /// </summary>
    [Serializable]
    public class PmAppTemplate_Ex : PmAppTemplate
    {
        /// <summary>
        /// The template's folder as loaded by LoadFolderAsync, with its files and sub folders.
        /// </summary>
        [XmlIgnore]
        public LibraryMedia_Ex _MyFolder
        {
            get { return _p_MyFolder; }
            set { _p_MyFolder = value; SendPropertyChanged("_MyFolder"); }
        }
        private LibraryMedia_Ex _p_MyFolder;

        /// <summary>
        /// Set while the folder is being listed.
        /// </summary>
        [XmlIgnore]
        public bool _LoadingFolder
        {
            get { return _p_LoadingFolder; }
            set { _p_LoadingFolder = value; SendPropertyChanged("_LoadingFolder"); }
        }
        private bool _p_LoadingFolder;

        /// <summary>
        /// Lists the template's folder in the apps storage into _MyFolder. A null container name
        /// or connection string takes the application's settings (ContainerNameApps,
        /// StorageConnectionStringPmApps); a template without a stored path is looked for at the
        /// place the upload gives it under appName. On a failure _MyFolder is left as it was.
        /// </summary>
        public async void LoadFolderAsync(string appName, string containerName, string connectionString)
        {
            Task<LibraryMedia_Ex> t = Task<LibraryMedia_Ex>.Factory.StartNew(() =>
            {
                try
                {
                    string name = containerName ?? ConfigurationManager.AppSettings["ContainerNameApps"];
                    CloudStorageAccount account = CloudStorageAccount.Parse(connectionString ?? ConfigurationManager.AppSettings["StorageConnectionStringPmApps"]);
                    CloudBlobContainer container = account.CreateCloudBlobClient().GetContainerReference(name);
                    string folderPath = _Path != null
                        ? _Path.Replace(container.Name + "/", "")
                        : (_CompanyID.HasValue
                            ? appName + "/customer/" + _CompanyID.Value.ToString("N") + "/" + _Name
                            : appName + "/global/" + _Name);
                    LibraryMedia_Ex folder = new LibraryMedia_Ex();
                    folder._ContainerName = container.Name;
                    folder._MyDirectory = container.GetDirectoryReference(folderPath.TrimEnd('/') + "/");
                    LoadFolder(folder);
                    return folder;
                }
                catch
                {
                    return null;
                }
            });
            _LoadingFolder = true;
            try
            {
                LibraryMedia_Ex folder = await t;
                if (folder != null)
                {
                    _MyFolder = folder;
                }
            }
            finally
            {
                _LoadingFolder = false;
            }
        }

        private static void LoadFolder(LibraryMedia_Ex folder)
        {
            foreach (IListBlobItem item in folder._MyDirectory.ListBlobs(false, BlobListingDetails.Metadata))
            {
                if (item is CloudBlockBlob)
                {
                    LibraryMedia_Ex file = new LibraryMedia_Ex();
                    file._MyBlob = (CloudBlockBlob)item;
                    file._Parent = folder;
                    file._ContainerName = folder._ContainerName;
                    folder._Files.Add(file);
                }
                else if (item is CloudBlobDirectory)
                {
                    LibraryMedia_Ex child = new LibraryMedia_Ex();
                    child._MyDirectory = (CloudBlobDirectory)item;
                    child._Parent = folder;
                    child._ContainerName = folder._ContainerName;
                    LoadFolder(child);
                    folder._Folders.Add(child);
                }
            }
        }

        public override object RowID { get { return _ID; } }

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// Key condition for Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";

        /// <summary>
        /// The finders select every column of the table, so the row is read by column name
        /// through the record's own reader.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((PmAppTemplate)item).ReadReader(item, reader);
        }

        private static string SelectBy_AppID_Global = "select * from PmAppTemplate where AppID=@AppID and CompanyID is null";
        private static string SelectBy_AppID_Customers = "select * from PmAppTemplate where AppID=@AppID and CompanyID is not null";
        private static string SelectBy_AppID_CompanyID = "select * from PmAppTemplate where AppID=@AppID and CompanyID=@CompanyID";

        /// <summary>
        /// The global templates of the application, the ones no company owns.
        /// </summary>
        public static List<PmAppTemplate_Ex> FindByAppGlobalAll(ISqlFactory sf, Guid appid)
        {
            PmAppTemplate_Ex item = new PmAppTemplate_Ex();
            item.SqlFactory = sf;
            item._AppID = appid;
            return item.SelectList<PmAppTemplate_Ex>(SelectBy_AppID_Global, item.BuildParams__AppID, ReadReader_ALL);
        }

        /// <summary>
        /// The templates of the application that companies own, of every company.
        /// </summary>
        public static List<PmAppTemplate_Ex> FindByAppCustomerAll(ISqlFactory sf, Guid appid)
        {
            PmAppTemplate_Ex item = new PmAppTemplate_Ex();
            item.SqlFactory = sf;
            item._AppID = appid;
            return item.SelectList<PmAppTemplate_Ex>(SelectBy_AppID_Customers, item.BuildParams__AppID, ReadReader_ALL);
        }

        /// <summary>
        /// The templates of the application that one company owns.
        /// </summary>
        public static List<PmAppTemplate_Ex> FindByAppCustomer(ISqlFactory sf, Guid appid, Guid companyid)
        {
            PmAppTemplate_Ex item = new PmAppTemplate_Ex();
            item.SqlFactory = sf;
            item._AppID = appid;
            item._CompanyID = companyid;
            return item.SelectList<PmAppTemplate_Ex>(SelectBy_AppID_CompanyID, item.BuildParams__AppID_CompanyID, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams__AppID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter AppID_param = SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
            SetParameterValue(AppID_param, _AppID);
            paramlist.Add(AppID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__AppID_CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter AppID_param = SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
            SetParameterValue(AppID_param, _AppID);
            paramlist.Add(AppID_param);
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param, _CompanyID);
            paramlist.Add(CompanyID_param);
            return paramlist;
        }

        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int count = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return count;
        }

        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            int count = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return count;
        }
    }
}
