/*
 * Extends the CntMedia row with query methods, Azure blob access and display state that raises
 * change notifications. Each static finder builds a blank instance and sets on it the key fields
 * its query needs. It then passes a SQL string, a parameter builder bound to that instance and a
 * row reader to the inherited SelectList or SelectSingleRow. Path doubles as the blob address: its
 * first '/' segment is the storage container and the rest is the blob name, and the file-name,
 * folder, download and link members all split it that way. Update and Delete run the key clause
 * between before and after events.
 */
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using PersistentLib;
using BririLor.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace BririLor
{
    [Serializable]
    public class CntMedia_Ex : CntMedia
    {
        /// <summary>
        /// Blob size in bytes. When it is set, _BlobSizeTxt formats it instead of returning its own
        /// stored text.
        /// </summary>
        private Int64? _p_BlobSize;
        [XmlIgnore]
        public Int64? _BlobSize
        {
            get { return _p_BlobSize; }
            set { _p_BlobSize = value; }
        }

        private string _p_BlobSizeTxt;
        [System.Xml.Serialization.XmlIgnore]
        public string _BlobSizeTxt
        {
            get
            {
                // A set size wins: the text is recomputed from _BlobSize on every read, so a value
                // assigned through the setter lasts only while _BlobSize is null.
                if (_BlobSize != null)
                    _p_BlobSizeTxt = BririLor.Helpers.PmHelper.BytesToString(_BlobSize.Value);
                return _p_BlobSizeTxt;
            }
            set
            {
                _p_BlobSizeTxt = value;
                this.SendPropertyChanged("_BlobSizeTxt");
            }
        }

        /// <summary>
        /// Like _Deleting below, a plain flag that raises PropertyChanged on every set, even when
        /// the value does not change.
        /// </summary>
        [XmlIgnore]
        public bool _IsNew
        {
            get { return _p_IsNew; }
            set
            {
                _p_IsNew = value;
                this.SendPropertyChanged("_IsNew");
            }
        }
        private bool _p_IsNew = false;
        [XmlIgnore]
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set
            {
                _p_Deleting = value;
                this.SendPropertyChanged("_Deleting");
            }
        }
        private bool _p_Deleting = false;

        
        private string _p_FileName;
        [XmlIgnore]
        public string _FileName
        {
            get
            {
                // Takes the segment after the last '/', so "media/lib/a/pic.jpg" gives "pic.jpg",
                // and a path with no '/' returns itself. _Path must be non-null or Split throws.
                // Each read overwrites whatever the setter stored.
                _p_FileName = this._Path.Split('/').Last();
                return _p_FileName;
            }
            set
            {
                _p_FileName = value;
                this.SendPropertyChanged("_FileName");
            }
        }
        private string _p_FolderPath;
        [XmlIgnore]
        public string _FolderPath
        {
            get
            {
                // Drops the first two segments and the file name. "media/lib/a/b/pic.jpg" splits
                // into five parts, i runs from 2 to 3, and the result is "a/b/". A path with fewer
                // than four segments yields an empty string.
                var arr = this._Path.Split('/');
                string path = "";
                for(int i=2; i < arr.Length - 1; i++)
                {
                    path += arr[i] + "/";
                }
                _p_FolderPath = path;
                return _p_FolderPath;
            }
            // The stored value is replaced on the next read, because the getter rebuilds it from
            // _Path.
            set
            {
                _p_FolderPath = value;
                this.SendPropertyChanged("_FolderPath");
            }
        }
        

        private bool _p_ResolvingBlob;
        [XmlIgnore]
        public bool _ResolvingBlob
        {
            get { return _p_ResolvingBlob; }
            set
            {
                // Notifies only on an actual change, unlike the plain flags above.
                if (!Object.Equals(_p_ResolvingBlob, value))
                {
                    _p_ResolvingBlob = value;
                    this.SendPropertyChanged("_ResolvingBlob");
                }
            }
        }
        /// <summary>
        /// Maintained by the _Blob setter: true after a non-null assignment, false after null.
        /// </summary>
        [XmlIgnore]
        public bool _BlobResolved = false;
        byte[] _p_Blob;
        [XmlIgnore]
        public byte[] _Blob
        {
            get
            {
                // Reading an unresolved blob starts a download without waiting for it and returns
                // the current value, which may be null. The bytes arrive later through the setter,
                // which raises PropertyChanged. Each read made while the blob is still unresolved
                // starts another download.
                if (!_BlobResolved)
                {
                    DownloadImageAsync();
                }

                return _p_Blob;
            }
            set
            {
                // Object.Equals on arrays compares references, so assigning a different array with
                // the same bytes still notifies.
                if (!Object.Equals(_p_Blob, value))
                {
                    _p_Blob = value;
                    _BlobResolved = value == null ? false : true;
                    this.SendPropertyChanged("_Blob");
                }
            }
        }

        private bool _p_HasChanged;
        [XmlIgnore]
        public bool _HasChanged
        {
            get { return _p_HasChanged; }
            set
            {
                _p_HasChanged = value;
                this.SendPropertyChanged("_HasChanged");
            }
        }


        /// <summary>
        /// Fetches the bytes on a thread-pool task and assigns them to _Blob, with _ResolvingBlob
        /// raised for the duration. As an async void method it returns to its caller at the first
        /// await, so callers get no task to wait on.
        /// </summary>
        public async void DownloadImageAsync()
        {
            var t = Task.Factory.StartNew(() =>
            {
                // FOR DOWNLOADING FROM AZURE
                CloudStorageAccount account = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                var blobClient = account.CreateCloudBlobClient();
                // The first '/' segment of _Path names the container; "media/a/pic.jpg" gives
                // container "media".
                var blobContainer = blobClient.GetContainerReference(_Path.Split('/')[0]);
                string containerName = _Path.Split('/')[0];

                var helper = new AzureStorageHelper();
                // The container's shared access policy is set up before the blob is read.
                helper.CreateSharedAccessPolicy(blobClient, blobContainer, containerName);
                // The blob name is everything after the first '/', so "media/a/pic.jpg" reads blob
                // "a/pic.jpg" from container "media".
                var blobBytes = helper.GetBlob(blobContainer, _Path.Split('/')[0], _Path.Substring(_Path.Split('/')[0].Length + 1));
                // A missing or empty result becomes null. Assigning null to _Blob keeps the blob
                // unresolved, so a later read tries again.
                if (blobBytes != null && blobBytes.Length > 0)
                    return blobBytes;

                return null;
            });
            // Set after the task has started, so the flag is true while the await is pending. The
            // finally block clears it whether or not the download failed.
            _ResolvingBlob = true;
            try
            {
                byte[] data = await t;
                _Blob = data;
            }
            catch (Exception)
            {
                // A failed download leaves the blob unresolved, so the next read tries again.
            }
            finally
            {
                _ResolvingBlob = false;
            }
        }

        /// <summary>
        /// Returns a link that reads the media's blob for ten hours. The rights are signed into the link
        /// itself: a link bound to the container's stored policy would get whatever that policy is next
        /// set to (read, write, list and delete for the library's blob jobs).
        /// </summary>
        public string GetBlobSasPath()
        {
            try
            {
                CloudStorageAccount account = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                var blobClient = account.CreateCloudBlobClient();
                // The container and blob name come from _Path the same way as in
                // DownloadImageAsync.
                var blobContainer = blobClient.GetContainerReference(_Path.Split('/')[0]);
                SharedAccessBlobPolicy blobSharedPolicy = new SharedAccessBlobPolicy()
                {
                    SharedAccessExpiryTime = DateTime.UtcNow.AddHours(10),
                    Permissions = SharedAccessBlobPermissions.Read
                };

                var blob = blobContainer.GetBlockBlobReference(_Path.Substring(_Path.Split('/')[0].Length + 1));
                // The signature token is appended to the blob's plain URI to form the link.
                string blobSasUri = blob.Uri + blob.GetSharedAccessSignature(blobSharedPolicy);
                return blobSasUri;
            }
            catch
            {
                // Any failure, such as a malformed storage key or a null _Path, yields an empty
                // string instead of an exception.
                return "";
            }

        }

        protected Guid? _p_branchid;

        public virtual Guid? _BranchID
        {
            get
            {
                return _p_branchid;
            }
            set
            {
                // SendPropertyChanging receives the new value before it is stored, and
                // SendPropertyChanged follows the store.
                this.SendPropertyChanging("_BranchID", value);
                _p_branchid = value;
                this.SendPropertyChanged("_BranchID");
            }
        }

        /// <summary>
        /// Holds the count(*) result loaded by CountByLibraryItem.
        /// </summary>
        protected int? _p_mycount;

        public virtual int? _myCount
        {
            get
            {
                return _p_mycount;
            }
            set
            {
                this.SendPropertyChanging("_myCount", value);
                _p_mycount = value;
                this.SendPropertyChanged("_myCount");
            }
        }

        #region Persistent Methods

        /// <summary>
        /// Same value as the base RowID, read straight from _ID.
        /// </summary>
        public override object RowID
        {
            get { return this._ID; }
        }
        

        /// <summary>
        /// Raised by this class's Update and Delete overrides around the base calls.
        /// </summary>
        public event PersistentLib.UpdateNotification On_Updating;
        public event PersistentLib.UpdateNotification On_Updated;
        public event PersistentLib.UpdateNotification On_Deleting;
        public event PersistentLib.UpdateNotification On_Deleted;

        /// <summary>
        /// Empty hook that adds no parameters.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

        /// <summary>
        /// Runs SelectAll with no parameters and loads each row with ReadReader_ALL.
        /// </summary>
        public static List<CntMedia_Ex> FindAll(ISqlFactory sf)
        {
            CntMedia_Ex blank = new CntMedia_Ex();
            // The blank instance only carries the connection factory and the parameter values. It
            // is not part of the result.
            blank.SqlFactory = sf;
            var results = blank.SelectList<CntMedia_Ex>(SelectAll, blank.BuildParams_, ReadReader_ALL);
            return results;
        }

        /// <summary>
        /// Reads columns by position in the order SelectAll lists them: ID, ContentID, Path, No,
        /// Type, WallMode.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((CntMedia_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
            ((CntMedia_Ex)item)._ContentID = (Guid?)GetRowValue(row, 1);
            ((CntMedia_Ex)item)._Path = (string)GetRowValue(row, 2);
            ((CntMedia_Ex)item)._No = (int?)GetRowValue(row, 3);
            ((CntMedia_Ex)item)._Type = (string)GetRowValue(row, 4);
            ((CntMedia_Ex)item)._WallMode = (byte?)GetRowValue(row, 5);
        }

        /// <summary>
        /// Reader counterpart of ParseRow_ALL with the same positional order. Queries written as
        /// Select * must return the table's columns in that same order.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            ((CntMedia_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((CntMedia_Ex)item)._ContentID = (Guid?)reader.GetField(1);
            ((CntMedia_Ex)item)._Path = (string)reader.GetField(2);
            ((CntMedia_Ex)item)._No = (int?)reader.GetField(3);
            ((CntMedia_Ex)item)._Type = (string)reader.GetField(4);
            ((CntMedia_Ex)item)._WallMode = (byte?)reader.GetField(5);
        }


        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        /// <summary>
        /// Returns the single row whose ID matches, using SelectBy_ID and BuildParams__ID.
        /// </summary>
        public static CntMedia_Ex Find(ISqlFactory sf
                        , Guid id
                        )
        {
            CntMedia_Ex blank = new CntMedia_Ex();
            blank.SqlFactory = sf;
            blank._ID = id;
            CntMedia_Ex item = blank.SelectSingleRow<CntMedia_Ex>(SelectBy_ID, blank.BuildParams__ID, ReadReader_ALL);
            return item;
        }



        public virtual void UpdateParams__ContentID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ContentID", _ContentID);
        }

        /// <summary>
        /// Lists every media row of one content ID.
        /// </summary>
        public static List<CntMedia_Ex> FindByContent(ISqlFactory sf
                        , Guid contentid
                        )
        {
            CntMedia_Ex blank = new CntMedia_Ex();
            blank.SqlFactory = sf;
            blank._ContentID = contentid;
            var results = blank.SelectList<CntMedia_Ex>(SelectBy_ContentID, blank.BuildParams__ContentID, ReadReader_ALL);



            return results;
        }


        public virtual void UpdateParams__ContentID_Type(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ContentID", _ContentID);
            SetParameterValue(paramlist, "@Type", _Type);
        }

        /// <summary>
        /// Narrows FindByContent to one Type as well. Both values go in as parameters, not into the
        /// SQL text.
        /// </summary>
        public static List<CntMedia_Ex> FindByContentType(ISqlFactory sf
                        , Guid contentid
                        , string type
                        )
        {
            CntMedia_Ex blank = new CntMedia_Ex();
            blank.SqlFactory = sf;
            blank._ContentID = contentid;
            blank._Type = type;
            var results = blank.SelectList<CntMedia_Ex>(SelectBy_ContentID_Type, blank.BuildParams__ContentID_Type, ReadReader_ALL);



            return results;
        }

        public virtual void UpdateParams__Path(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@Path", _Path);
        }

        /// <summary>
        /// Returns an instance whose only loaded field is _myCount, the number of rows with exactly
        /// this Path. ID, Path and the other columns stay unset.
        /// </summary>
        public static CntMedia_Ex CountByLibraryItem(ISqlFactory sf
                        , string path
                        )
        {
            CntMedia_Ex blank = new CntMedia_Ex();
            blank.SqlFactory = sf;
            blank._Path = path;
            CntMedia_Ex item = blank.SelectSingleRow<CntMedia_Ex>(SelectBy_Path, blank.BuildParams__Path, ReadReader_INCLUDE_myCount);
            return item;
        }

        private static void ParseRow_INCLUDE_myCount(PersistentObject item, DataRow row)
        {
            ((CntMedia_Ex)item)._myCount = (int?)GetRowValue(row, 0);
        }

        /// <summary>
        /// Reads column 0, the myCount alias produced by SelectBy_Path.
        /// </summary>
        private static void ReadReader_INCLUDE_myCount(PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            ((CntMedia_Ex)item)._myCount = (int?)reader.GetField(0);
        }

        public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
        }

        public static List<CntMedia_Ex> FindByBranch(ISqlFactory sf
                        , Guid branchid
                        )
        {
            CntMedia_Ex blank = new CntMedia_Ex();
            blank.SqlFactory = sf;
            blank._BranchID = branchid;
            var results = blank.SelectList<CntMedia_Ex>(SelectBy_BranchID, blank.BuildParams__BranchID, ReadReader_ALL);
            // The query returns no BranchID, so the requested branch ID is copied onto each result
            // after loading.
            foreach (var item in results)
            {
                item._BranchID = branchid;
            }
            return results;
        }
        /// <summary>
        /// Lists the full rows whose Path equals the argument exactly.
        /// </summary>
        public static List<CntMedia_Ex> FindByLibraryItem(ISqlFactory sf
            , string path
            )
        {
            CntMedia_Ex blank = new CntMedia_Ex();
            blank.SqlFactory = sf;
            blank._Path = path;
            var results = blank.SelectList<CntMedia_Ex>(SelectBy_Path2, blank.BuildParams__Path, ReadReader_ALL);

            return results;
        }

        /// <summary>
        /// Runs SelectBy_Path3, a DELETE of every row with this Path, through SelectSingleRow. The
        /// rows are removed as the statement executes, and the returned value comes from that call.
        /// </summary>
        public static CntMedia_Ex DeleteByLibraryItem(ISqlFactory sf
            , string path
            )
        {
            CntMedia_Ex blank = new CntMedia_Ex();
            blank.SqlFactory = sf;
            blank._Path = path;
            CntMedia_Ex item = blank.SelectSingleRow<CntMedia_Ex>(SelectBy_Path3, blank.BuildParams__Path, ReadReader_ALL);

            return item;
        }

        public override void BuildDataParams()
        {
            base.BuildDataParams();

            IDbDataParameter dp = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            dp.SourceColumn = "BranchID";
            this.DataParams.Add("@BranchID", dp);

            dp = this.SqlFactory.CreateParam("@myCount", SqlDbType.Int);
            dp.SourceColumn = "myCount";
            this.DataParams.Add("@myCount", dp);
        }

        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Base values are set first, then the two extra parameters that BuildDataParams
            // registers.
            base.UpdateDataParameters(paramlist);
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@myCount", _myCount);
        }

        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);
            // Reads the two extra columns by name after the base fields.
            _BranchID = (Guid?)GetRowValue(row, "BranchID");
            _myCount = (int?)GetRowValue(row, "myCount");
        }

        public override void ReadReader(PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            base.ReadReader(item, reader);
            ((CntMedia_Ex)item)._BranchID = (Guid?)reader.GetField("BRANCHID");
            ((CntMedia_Ex)item)._myCount = (int?)reader.GetField("MYCOUNT");
        }

        /// <summary>
        /// The column order here fixes the indexes used by ParseRow_ALL and ReadReader_ALL.
        /// </summary>
        private static string SelectAll
            = "Select CntMedia.ID, CntMedia.ContentID, CntMedia.Path, CntMedia.No, CntMedia.Type, CntMedia.WallMode from CntMedia ";

        private static string SelectBy_ID
            = SelectAll + "where ID = @ID ";

        /// <summary>
        /// Parameter builder for SelectAll, which takes none.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter dp = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(dp, _ID);
            paramlist.Add(dp);

            return paramlist;

        }

        /// <summary>
        /// WHERE condition for Update and Delete below. It limits both to the row with this
        /// instance's ID.
        /// </summary>
        private static string pk = "ID = @ID ";

        private static string SelectBy_ContentID
            = "Select * from CntMedia Where ContentID=@ContentID";

        public virtual List<IDbDataParameter> BuildParams__ContentID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter dp = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
            SetParameterValue(dp, _ContentID);
            paramlist.Add(dp);
            return paramlist;
        }

        private static string SelectBy_ContentID_Type
            = "Select * from CntMedia Where ContentID=@ContentID and Type=@Type";

        public virtual List<IDbDataParameter> BuildParams__ContentID_Type()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter dp = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
            SetParameterValue(dp, _ContentID);
            paramlist.Add(dp);

            dp = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
            SetParameterValue(dp, _Type);
            paramlist.Add(dp);
            return paramlist;
        }


        private static string SelectBy_Path
            = "Select count(*) as myCount from CntMedia Where Path=@Path";

        public virtual List<IDbDataParameter> BuildParams__Path()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter dp = SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
            SetParameterValue(dp, _Path);
            paramlist.Add(dp);
            return paramlist;
        }

        /// <summary>
        /// Groups by path, so each distinct path used by a campaign linked to the branch through
        /// devicecampaign appears once.
        /// </summary>
        private static string SelectBy_BranchID
          = @"SELECT m.path from cntmedia m
                    join campaign on m.contentid = campaign.id
                    join devicecampaign on devicecampaign.campaignid = campaign.id
                    where devicecampaign.branchid = @BranchID
                    group by m.path";

        public virtual List<IDbDataParameter> BuildParams__BranchID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter dp = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            SetParameterValue(dp, _BranchID);
            paramlist.Add(dp);
            return paramlist;
        }

        private static string SelectBy_Path2
            = "Select * from CntMedia Where Path=@Path";

        /// <summary>
        /// A DELETE statement, which DeleteByLibraryItem runs through SelectSingleRow.
        /// </summary>
        private static string SelectBy_Path3
            = "Delete CntMedia Where Path=@Path";

        /// <summary>
        /// Raises On_Updating, runs the keyed base update, then raises On_Updated and returns the
        /// base result. If the update throws, On_Updated is not raised.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }

            int result = Update(null, pk);

            if (On_Updated != null)
            {
                On_Updated();
            }
            return result;
        }

        /// <summary>
        /// Follows the same pattern as Update: On_Deleting is raised before the keyed base delete
        /// and On_Deleted after it.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            int result = Delete(pk);

            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return result;
        }
        #endregion
    }
}
