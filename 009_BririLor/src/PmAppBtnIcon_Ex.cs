/*
 * Extends the mapped PmAppBtnIcon row with lazy loading of its image bytes from Azure blob
 * storage, plus finders, a delete helper and parameter builders for the PmAppBtnIcon table. The
 * first read of _Blob starts DownloadImageAsync. That method picks a storage account by whether
 * _CompanyID is null, fetches the blob named by _Path on a thread-pool task, and stores the bytes
 * back through the _Blob setter, which calls SendPropertyChanged. Each finder creates a throwaway
 * instance, sets its key fields, and hands a SQL string, a BuildParams method reading those
 * fields, and ReadReader_ALL to the base SelectList or SelectSingleRow. Update and Delete wrap the
 * base calls in before and after events and filter on the ID clause in pk.
 */
#pragma warning disable 1591

namespace BririLor
{
	using System;
	using System.Data;
	using System.Reflection;
	using System.Collections.Generic;
    using PersistentLib;
    using System.Xml;
    using System.Data.SqlClient;
    using MySql.Data.MySqlClient;
    using System.Threading.Tasks;
    using BririLor.Helpers;
    using System.Configuration;
    using Microsoft.WindowsAzure.Storage;
    using Microsoft.WindowsAzure.Storage.Auth;
    using Microsoft.WindowsAzure.Storage.Blob;
    using System.IO;
    using Newtonsoft.Json;


    // Object to Table Mapping: PmAppBtnIcon

    [Serializable]
    public partial class PmAppBtnIcon_Ex : PmAppBtnIcon
    {
        /// <summary>
        /// Set true by the _Blob getter before the download starts, so later reads return _p_Blob
        /// without starting another download. The _Blob setter sets it to whether the assigned
        /// value is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool _BlobeResolved = false;




        bool _p_ResolvingBlob;
        byte[] _p_Blob;
        [System.Xml.Serialization.XmlIgnore]
        public bool _ResolvingBlob { 
            get 
            { 
                return this._p_ResolvingBlob; 
            } 
            set 
            { 
                this._p_ResolvingBlob = value; 
                SendPropertyChanged("_ResolvingBlob"); 
            } 
        }
          

        [System.Xml.Serialization.XmlIgnore]
        public byte[] _Blob { 
            // The first read returns whatever _p_Blob holds, usually null, at once; the download
            // runs in the background and its bytes arrive later through the setter. So a caller
            // reading twice in a row gets null both times until the task finishes.
            get 
            {
                if (!this._BlobeResolved)
                {
                    this._BlobeResolved = true;
                    this.DownloadImageAsync();
                }
                return this._p_Blob; 
                

            } 
            set 
            { 
                // This compares array references. Assigning the same instance does nothing, while
                // a different array with equal content still notifies. Assigning null clears
                // _BlobeResolved, so the next read starts a new download.
                if (this._p_Blob != value) 
                { 
                    this._p_Blob = value; 
                    this._BlobeResolved = (value != null);
                    SendPropertyChanged("_Blob"); 
                } 
            } 
        }

        /// <summary>
        /// async void means callers cannot await this method; an exception thrown by the download
        /// task is caught here and the image stays unresolved.
        /// </summary>
        public async void DownloadImageAsync()
        {
            // The lambda runs on the thread pool and reads _CompanyID and _Path when it runs, not
            // when the method is called.
            var t = Task<byte[]>.Factory.StartNew(() =>
            {
                // A null CompanyID selects the apps account, with its container name taken from
                // configuration. A company row instead uses the general account, with the
                // container taken from the first segment of _Path.
                if (_CompanyID == null)
                {
                    string containerName = ConfigurationManager.AppSettings["ContainerNameApps"];

                    // Create the blob client

                    CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.AppsStorageKey);
                    CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                    // Retrieve reference to a container. 
                    CloudBlobContainer container = blobClient.GetContainerReference(containerName);

                    // The policy grants read, write, delete and list for ten hours from now in
                    // UTC.
                    SharedAccessBlobPolicy sasConstraints = new SharedAccessBlobPolicy();
                    sasConstraints.SharedAccessExpiryTime = DateTime.UtcNow.AddHours(10);
                    sasConstraints.Permissions = SharedAccessBlobPermissions.Read | SharedAccessBlobPermissions.Write | SharedAccessBlobPermissions.Delete | SharedAccessBlobPermissions.List;

                    BlobContainerPermissions containerPermissions = new BlobContainerPermissions();

                    // Clear then Add replaces every stored access policy on the container with
                    // this single one, named after the container. SetPermissions sends that change
                    // to storage before the blob is read.
                    containerPermissions.SharedAccessPolicies.Clear();
                    containerPermissions.SharedAccessPolicies.Add(containerName, sasConstraints);
                    container.SetPermissions(containerPermissions);

                    AzureStorageHelper azstore = new AzureStorageHelper();
                    azstore.CreateSharedAccessPolicy(blobClient, container, containerName);

                    // The container name plus a slash is removed from _Path to get the blob name.
                    // For example, with container "icons", "icons/app/a.png" becomes "app/a.png".
                    // Replace removes every occurrence, not only the leading one.
                    byte[] blob = azstore.GetBlob(container, containerName, _Path.Replace(container.Name + "/", ""));
                    // Both a missing blob and a zero-length blob come back as null.
                    if (blob != null && blob.Length != 0)
                    {
                        return blob;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                    CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                    // Retrieve reference to a container. 
                    CloudBlobContainer container = blobClient.GetContainerReference(_Path.Split('/')[0]);
                    string containerName = _Path.Split('/')[0];

                    AzureStorageHelper azstore = new AzureStorageHelper();
                    azstore.CreateSharedAccessPolicy(blobClient, container, containerName);

                    // A _Path without any '/' makes this Substring throw. That exception surfaces
                    // at the await below.
                    byte[] blob = azstore.GetBlob(container, _Path.Split('/')[0], _Path.Substring(_Path.Split('/')[0].Length + 1));

                    if (blob != null && blob.Length != 0)
                    {
                        return blob;
                    }
                    else
                    {
                        return null;
                    }
                }
            });
            // Set after the task is already started, so the task may in principle finish before
            // the flag becomes true.
            this._ResolvingBlob = true;
            try
            {
                // Awaiting rethrows any exception from the task. When that happens, the assignment
                // to _Blob is skipped.
                byte[] data = await t;
                this._Blob = data;
            }
            catch (Exception)
            {
                // The image stays unresolved, so a later read tries again.
            }
            finally
            {
                // Runs on both success and failure, so _ResolvingBlob never stays true after the
                // await ends.
                this._ResolvingBlob = false;
            }
        }






        /// <summary>
        /// Flag with change notification; it is not read or set anywhere else in this class.
        /// </summary>
        bool _p_IsNew;
        [System.Xml.Serialization.XmlIgnore]
        public bool _IsNew { 
            get 
            { 
                return this._p_IsNew; 
            } 
            set 
            { 
                this._p_IsNew = value; 
                SendPropertyChanged("_IsNew"); 
            } 
        }

        /// <summary>
        /// Flag with change notification; it is not read or set anywhere else in this class.
        /// </summary>
        bool _p_HasChanged;
        [System.Xml.Serialization.XmlIgnore]
        public bool _HasChanged { 
            get 
            { 
                return this._p_HasChanged; 
            } 
            set 
            { 
                this._p_HasChanged = value; 
                SendPropertyChanged("_HasChanged"); 
            } 
        }


        /// <summary>
        /// Exposes the primary key, a nullable Guid, as the row identity for the base class.
        /// </summary>
        public override object RowID
        {
            get { return this._ID; }
        }

        

        //Events

        // UpdateParams - Function does not return a value and is used to update parameters

        public event UpdateNotification On_Updating;
        /// <summary>
        /// Raised by Update; On_Updating fires before the base call and On_Updated after it.
        /// </summary>
        public event UpdateNotification On_Updated;

        /// <summary>
        /// Raised by Delete around the base delete, in the same before and after order as the
        /// update events.
        /// </summary>
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;





        /// <summary>
        /// Empty hook for the unfiltered case; it adds no parameters.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist){}



        // FindAll - Function returns all values

        static string SelectAll = "Select PmAppBtnIcon.ID, PmAppBtnIcon.AppID, PmAppBtnIcon.CompanyID, PmAppBtnIcon.AppContentID, PmAppBtnIcon.Name, PmAppBtnIcon.Path, PmAppBtnIcon.Hash from PmAppBtnIcon ";

        /// <summary>   
        /// Find all the PmAppBtnIcons in the database. 
        /// </summary> 
        public static List<PmAppBtnIcon_Ex> FindAll(ISqlFactory sf)
        {
            // The throwaway instance only carries the SqlFactory. BuildParams_ supplies an empty
            // parameter list, because SelectAll has no WHERE clause.
            PmAppBtnIcon_Ex t = new PmAppBtnIcon_Ex();
            t.SqlFactory = sf;
            List<PmAppBtnIcon_Ex> coll = t.SelectList<PmAppBtnIcon_Ex>(SelectAll, t.BuildParams_, ReadReader_ALL);

            return coll;
        }

        /// <summary>
        /// Maps a DataRow by ordinal in SelectAll column order. Columns 0 to 3 are cast to Guid?
        /// and columns 4 to 6 to string.
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((PmAppBtnIcon_Ex)item)._ID = (System.Guid?)GetRowValue(row, 0);
            ((PmAppBtnIcon_Ex)item)._AppID = (System.Guid?)GetRowValue(row, 1);
            ((PmAppBtnIcon_Ex)item)._CompanyID = (System.Guid?)GetRowValue(row, 2);
            ((PmAppBtnIcon_Ex)item)._AppContentID = (System.Guid?)GetRowValue(row, 3);
            ((PmAppBtnIcon_Ex)item)._Name = (string)GetRowValue(row, 4);
            ((PmAppBtnIcon_Ex)item)._Path = (string)GetRowValue(row, 5);
            ((PmAppBtnIcon_Ex)item)._Hash = (string)GetRowValue(row, 6);

        }

        /// <summary>
        /// Uses the same ordinals as ParseRow_ALL. The finders that use select * are read through
        /// this too, so they rely on the table's own column order matching SelectAll.
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((PmAppBtnIcon_Ex)item)._ID = (System.Guid?)reader.GetField(0);
            ((PmAppBtnIcon_Ex)item)._AppID = (System.Guid?)reader.GetField(1);
            ((PmAppBtnIcon_Ex)item)._CompanyID = (System.Guid?)reader.GetField(2);
            ((PmAppBtnIcon_Ex)item)._AppContentID = (System.Guid?)reader.GetField(3);
            ((PmAppBtnIcon_Ex)item)._Name = (string)reader.GetField(4);
            ((PmAppBtnIcon_Ex)item)._Path = (string)reader.GetField(5);
            ((PmAppBtnIcon_Ex)item)._Hash = (string)reader.GetField(6);

        }

        /// <summary>
        /// Dictionary-based counterpart of BuildParams__ID; Find uses the list builder instead.
        /// </summary>
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", this._ID);
        }

        // FindBy - Function returns values based on single or combined primary keys

        static string SelectBy_ID = "Select PmAppBtnIcon.ID, PmAppBtnIcon.AppID, PmAppBtnIcon.CompanyID, PmAppBtnIcon.AppContentID, PmAppBtnIcon.Name, PmAppBtnIcon.Path, PmAppBtnIcon.Hash from PmAppBtnIcon where ID = @ID ";

        public static PmAppBtnIcon_Ex Find(ISqlFactory sf, Guid id)
        {
            PmAppBtnIcon_Ex obj = new PmAppBtnIcon_Ex();
            obj.SqlFactory = sf;
            obj._ID = id;
            PmAppBtnIcon_Ex item = obj.SelectSingleRow<PmAppBtnIcon_Ex>(SelectBy_ID, obj.BuildParams__ID, ReadReader_ALL);

            return item;

        }

        /// <summary>
        /// Dictionary-based counterpart of BuildParams__AppID_CompanyID.
        /// </summary>
        public virtual void UpdateParams__AppID_CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@AppID", this._AppID);
            SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
        }

        // FindBy - Function returns values based on single or combined primary keys

        static string SelectBy_AppID_CompanyID = @"select * from PmAppBtnIcon
                                                    where AppID=@AppID and CompanyID=@CompanyID and AppContentID is null";

        /// <summary>
        /// Finds a company's icon for an app. Only rows with AppContentID null match, so
        /// content-specific icons are excluded.
        /// </summary>
        public static PmAppBtnIcon_Ex FindByCompanyApp(ISqlFactory sf, Guid appid, Guid companyid)
        {
            PmAppBtnIcon_Ex obj = new PmAppBtnIcon_Ex();
            obj.SqlFactory = sf;
            obj._AppID = appid;
            obj._CompanyID = companyid;
            PmAppBtnIcon_Ex item = obj.SelectSingleRow<PmAppBtnIcon_Ex>(SelectBy_AppID_CompanyID, obj.BuildParams__AppID_CompanyID, ReadReader_ALL);

            return item;

        }

        /// <summary>
        /// Dictionary-based counterpart of BuildParams__AppContentID.
        /// </summary>
        public virtual void UpdateParams__AppContentID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@AppContentID", this._AppContentID);
        }

        // FindBy - Function returns values based on single or combined primary keys

        static string SelectBy_AppContentID = @"select * from PmAppBtnIcon
                                                    where AppContentID=@AppContentID";

        /// <summary>
        /// Finds the icon tied to one app content ID, whatever its AppID or CompanyID.
        /// </summary>
        public static PmAppBtnIcon_Ex FindByAppPacket(ISqlFactory sf, Guid appcontentid)
        {
            PmAppBtnIcon_Ex obj = new PmAppBtnIcon_Ex();
            obj.SqlFactory = sf;
            obj._AppContentID = appcontentid;
            PmAppBtnIcon_Ex item = obj.SelectSingleRow<PmAppBtnIcon_Ex>(SelectBy_AppContentID, obj.BuildParams__AppContentID, ReadReader_ALL);

            return item;

        }
        /// <summary>
        /// Dictionary-based counterpart of BuildParams__AppID.
        /// </summary>
        public virtual void UpdateParams__AppID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@AppID", this._AppID);
        }

        // FindBy - Function returns values based on single or combined primary keys

        static string SelectBy_AppID = @"select * from PmAppBtnIcon
                                                    where AppID=@AppID and AppContentID is null and CompanyID is null";

        /// <summary>
        /// Finds the app-wide icon, the row with both CompanyID and AppContentID null. That keeps
        /// it apart from the rows matched by FindByCompanyApp and FindByAppPacket.
        /// </summary>
        public static PmAppBtnIcon_Ex FindByAppDefault(ISqlFactory sf, Guid appid)
        {
            PmAppBtnIcon_Ex obj = new PmAppBtnIcon_Ex();
            obj.SqlFactory = sf;
            obj._AppID = appid;
            PmAppBtnIcon_Ex item = obj.SelectSingleRow<PmAppBtnIcon_Ex>(SelectBy_AppID, obj.BuildParams__AppID, ReadReader_ALL);

            return item;

        }











        /// <summary>
        /// Despite its name, this is a DELETE statement, removing every row with the given
        /// AppContentID.
        /// </summary>
        static string SelectBy_AppContentID2 = @"delete PmAppBtnIcon
                                                    where AppContentID=@AppContentID";

        /// <summary> 
        /// Deletes the rows of the given app content from the PmAppBtnIcon table. 
        /// </summary> 
        public static PmAppBtnIcon_Ex DeleteByAppPacket(ISqlFactory sf, Guid appcontentid)
        {
            // Runs the DELETE through SelectSingleRow with the @AppContentID parameter. The
            // statement returns no result set.
            PmAppBtnIcon_Ex obj = new PmAppBtnIcon_Ex();
            obj.SqlFactory = sf;
            obj._AppContentID = appcontentid;
            PmAppBtnIcon_Ex item = obj.SelectSingleRow<PmAppBtnIcon_Ex>(SelectBy_AppContentID2, obj.BuildParams__AppContentID, ReadReader_ALL);

            return item;

        }



        /// <summary>
        /// Returns an empty list for queries without parameters.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();
            

            return result;
        }


        /// <summary>
        /// WHERE clause that the base Update and Delete use to target this row by ID.
        /// </summary>
        static string pk="ID = @ID ";

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();
            // Builds the @ID parameter as a uniqueidentifier from the current _ID; the other
            // builders follow the same pattern for their key fields.
            IDbDataParameter param_id = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_id, this._ID);
            result.Add(param_id);


            return result;
        }

        /// <summary>
        /// Both parameters are always added, and the query compares each with "=".
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__AppID_CompanyID()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();
            IDbDataParameter param_appid = SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_appid, this._AppID);
            result.Add(param_appid);
            IDbDataParameter param_companyid = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_companyid, this._CompanyID);
            result.Add(param_companyid);


            return result;
        }

        public virtual List<IDbDataParameter> BuildParams__AppContentID()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();
            IDbDataParameter param_appcontentid = SqlFactory.CreateParam("@AppContentID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_appcontentid, this._AppContentID);
            result.Add(param_appcontentid);


            return result;
        }

        public virtual List<IDbDataParameter> BuildParams__AppID()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();
            IDbDataParameter param_appid = SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_appid, this._AppID);
            result.Add(param_appid);


            return result;
        }

        /// <summary>
        /// If the base Update throws, On_Updated is not raised and the exception propagates.
        /// </summary>
        public override int Update()
        {
            if (this.On_Updating != null)
            {
                this.On_Updating();
            }
            // Passes null as the first argument together with the pk clause, so the row is matched
            // by its ID.
            int ret = Update(null, pk);
            if (this.On_Updated != null)
            {
                this.On_Updated();
            }
            return ret;
        }

        /// <summary>
        /// If the base Delete throws, On_Deleted is not raised. Handlers for both events run on the
        /// calling thread.
        /// </summary>
        public override int Delete()
        {
            if (this.On_Deleting != null)
            {
                this.On_Deleting();
            }
            int ret = Delete(pk);
            if (this.On_Deleted != null)
            {
                this.On_Deleted();
            }
            return ret;
        }

    }
}

#pragma warning restore 1591
