/*
 * Maps ButtonIcon rows to ButtonIcon_Ex objects and adds lazily loaded data on top of them.
 * Reading _Blob before it is resolved starts DownloadImageAsync, which fetches the image from
 * Azure Blob Storage and later stores it back through the _Blob setter. That setter raises a
 * change notification. _MyCountry loads the related Country_Ex through Country_Ex.Find on first
 * read, and changing _CountryID clears it so the next read queries again. DeleteIcon removes the
 * icon blob and then the database row, and the finders, parsers and event-raising Update and
 * Delete follow the same pattern as the other mapped tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using System.Data;
using PersistentLib;
using Newtonsoft.Json;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using BririLor.Helpers;

namespace BririLor
{
    [Serializable()]
    public class ButtonIcon_Ex : ButtonIcon
    {
        /// <summary>
        /// This flag is true only while a download started by DownloadImageAsync is in progress.
        /// </summary>
        bool _p_ResolvingBlob;
        byte[] _p_Blob;
        [System.Xml.Serialization.XmlIgnore]
        public bool _ResolvingBlob
        {
            get { return _p_ResolvingBlob; }
            set
            {
                _p_ResolvingBlob = value;
                SendPropertyChanged("_ResolvingBlob");
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public byte[] _Blob
        {
            // The read never waits: while unresolved it starts a download and returns the current
            // value, which is usually null. The image arrives later through the setter. Each read
            // while unresolved starts another download, and _ResolvingBlob is not checked here.
            get
            {
                if (!_BlobeResolved)
                {
                    DownloadImageAsync();
                }
                return _p_Blob;
            }
            set
            {
                // The check compares references. Setting null marks the image unresolved, so the
                // next read downloads again; any non-null array marks it resolved.
                if (_p_Blob != value)
                {
                    _p_Blob = value;
                    _BlobeResolved = value != null;
                    SendPropertyChanged("_Blob");
                }
            }
        }

        /// <summary>
        /// async void: callers cannot await it; an exception from the task is caught here and the
        /// image stays unresolved.
        /// </summary>
        public async void DownloadImageAsync()
        {
            // The storage calls run inside the started task, and any exception there surfaces at
            // the await below.
            var t = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                CloudStorageAccount sa = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                CloudBlobClient blobClient = sa.CreateCloudBlobClient();
                // _Path is split on backslashes and the first segment is the container name. For
                // example, "icons\a\b.png" gives container "icons".
                CloudBlobContainer container = blobClient.GetContainerReference(_Path.Split('\\')[0]);

                string containerName = _Path.Split('\\')[0];
                //Create a new shared access policy and define its constraints.
                AzureStorageHelper s = new AzureStorageHelper();
                s.CreateSharedAccessPolicy(blobClient, container, containerName);

                // The blob name is everything after the first backslash, so "icons\a\b.png" yields
                // "a\b.png". A _Path with no backslash makes Substring throw
                // ArgumentOutOfRangeException, and a null _Path throws NullReferenceException;
                // both are caught below.
                byte[] blob = s.GetBlob(container, _Path.Split('\\')[0], _Path.Substring(_Path.Split('\\')[0].Length + 1));
                
                // An empty download is turned into null so the setter leaves the image unresolved.
                if (blob != null && blob.Length != 0)
                {
                    return blob;
                }
                else
                    return null;

            });

            // This is set after the task has started, on the caller's side, and the finally clears
            // it whether the await succeeds or throws.
            _ResolvingBlob = true;

            try
            {
                byte[] data = await t;

                // If data is null while _p_Blob is already null, the setter changes nothing and
                // _BlobeResolved stays false.
                _Blob = data;
            }
            catch (Exception)
            {
                // The image stays unresolved, so a later read tries again.
            }
            finally
            {
                _ResolvingBlob = false;
            }
        }

        /// <summary>
        /// Returns true without touching storage or the database when _IsNew or _IsChanged is set.
        /// Otherwise it deletes the blob and then the row. It returns false if the blob delete
        /// reports failure or anything throws.
        /// </summary>
        public bool DeleteIcon(string ContainerName, string CountryName)
        {
            try
            {
                if (!_IsNew && !_IsChanged)
                {
                    AzureStorageHelper ash = new AzureStorageHelper();

                    CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                    //Create a blob client for interacting with the blob service.
                    CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                    CloudBlobContainer container = blobClient.GetContainerReference(ContainerName);

                    string containerName = ContainerName;

                    //Create a new shared access policy and define its constraints.
                    ash.CreateSharedAccessPolicy(blobClient, container, containerName);

                    // The blob name is built from the arguments and _Name. For example,
                    // CountryName "X" and _Name "Home" give "X/ButtonIcons/HomeIcon.png", with
                    // forward slashes.
                    if (ash.DeleteBlobSimple(container, ContainerName, CountryName + "/" + "ButtonIcons" + "/" + _Name + "Icon.png"))
                    {
                            // DELETE Record
                            this.Delete();

                    }
                    else
                    {
                        // The database row is kept when the blob could not be deleted.
                        return false;
                    }


                }
                // This is reached after a successful row delete and also when the flags skipped
                // the whole delete; the int that Delete returns is not checked.
                return true;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This starts false, so the first read of _Blob downloads the image.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        bool _BlobeResolved = false;

        string _p_FilePath;
        [System.Xml.Serialization.XmlIgnore]
        public string _FilePath
        {
            get
            {
                return _p_FilePath;
            }
            set
            {
                _p_FilePath = value;
            }
        }

        /// <summary>
        /// DeleteIcon reads this flag, together with _IsChanged, to decide whether to delete
        /// anything.
        /// </summary>
        bool _p_IsNew = false;
        [System.Xml.Serialization.XmlIgnore]
        public bool _IsNew
        {
            get
            {
                return _p_IsNew;
            }
            set
            {
                _p_IsNew = value;
            }
        }


        bool _p_IsChanged = false;
        [System.Xml.Serialization.XmlIgnore]
        public bool _IsChanged
        {
            get
            {
                return _p_IsChanged;
            }
            set
            {
                _p_IsChanged = value;
            }
        }


    
#region Country FK
        protected Country_Ex _p_MyCountry;
        [System.Xml.Serialization.XmlIgnore]
        [JsonIgnore]
        public virtual Country_Ex _MyCountry
        {
            get
            {
                // With no CountryID there is nothing to load, and this returns null without
                // querying.
                if (!_CountryID.HasValue)
                    return null;
                // This loads at most once. The flag is set even when Find returns null, so a
                // missing country is not queried again, and nothing loads until SqlFactory is set.
                if (!_MyCountryResolved && SqlFactory!=null)
                {
                    _p_MyCountry = Country_Ex.Find(SqlFactory, _CountryID.Value);
                    _MyCountryResolved = true;
                    SendPropertyResolved("_MyCountry");
                }
                return _p_MyCountry;
            }
            set
            {
                if (value != _p_MyCountry)
                {
                    SendPropertyChanging("_MyCountry");
                    // Assigning null clears the resolved flag, so the next read reloads from
                    // _CountryID; a non-null value is used as the cached country.
                    if (value == null)
                        _MyCountryResolved = false;
                    else
                        _MyCountryResolved = true;

                    _p_MyCountry = value;
                    SendPropertyChanged("_MyCountry");
                }
            }
        }

        [Column("CountryID", typeof(Guid?), false), Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
        public override Guid? _CountryID
        {
            get
            {
                return base._CountryID;
            }
            set
            {
                // The flag is cleared before the new value is stored. Then the cached country is
                // dropped, so the next _MyCountry read calls Find with the new ID; ReadReader_ALL
                // setting CountryID on a fresh object goes through this same path.
                if (base._CountryID != value)
                {
                    _MyCountryResolved = false;
                    base._CountryID = value;
                    _MyCountry = null;
                    SendPropertyChanged("_MyCountry");
                }
            }
        }
        #endregion

        #region <Auto Generated>

        /// <summary>
        /// This starts true so that a new object with no CountryID does not query; setting
        /// _CountryID to a new value clears it.
        /// </summary>
        bool _MyCountryResolved = true;



        public override object RowID { get { return this._ID; } }

        #region Events
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        public static List<ButtonIcon_Ex> FindAll(ISqlFactory sf)
        {
            ButtonIcon_Ex selectObj = new ButtonIcon_Ex();
            selectObj.SqlFactory = sf;
            // BuildParams_ yields no parameters, so SelectAll runs with no WHERE filter.
            List<ButtonIcon_Ex> resultArray = selectObj.SelectList<ButtonIcon_Ex>(SelectAll, selectObj.BuildParams_, ReadReader_ALL);
            return resultArray;
        }
        #endregion

        #region Static Parsers

        /// <summary>
        /// Fills fields by ordinal in SelectAll order. Assigning _CountryID goes through the
        /// override, so the country loads lazily on the first read of _MyCountry.
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, System.Data.DataRow row)
        {
            ButtonIcon_Ex _item = (ButtonIcon_Ex)item;
            _item._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
            _item._CountryID = (Guid?)PersistentObject.GetRowValue(row, 1);
            _item._Name = (String)PersistentObject.GetRowValue(row, 2);
            _item._Path = (String)PersistentObject.GetRowValue(row, 3);
            _item._Hash = (String)PersistentObject.GetRowValue(row, 4);
        }

        /// <summary>
        /// Does the same mapping from a ReaderWrapper; a column of the wrong type makes its cast
        /// throw InvalidCastException.
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ButtonIcon_Ex _item = (ButtonIcon_Ex)item;
            _item._ID = (Guid?)reader.GetField(0);
            _item._CountryID = (Guid?)reader.GetField(1);
            _item._Name = (String)reader.GetField(2);
            _item._Path = (String)reader.GetField(3);
            _item._Hash = (String)reader.GetField(4);
        }
        #endregion

        #region SELECT BY PK Methods
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
        }
        public static ButtonIcon_Ex Find(ISqlFactory sf, Guid id)
        {
            ButtonIcon_Ex selectObj = new ButtonIcon_Ex();
            selectObj.SqlFactory = sf;
            // _ID must be set before the select because BuildParams__ID reads it from this
            // instance.
            selectObj._ID = id;

            ButtonIcon_Ex result = selectObj.SelectSingleRow<ButtonIcon_Ex>(SelectBy_ID, selectObj.BuildParams__ID, ReadReader_ALL);
            return result;
        }
        #endregion

        #region SELECT BY INDEX Methods

        public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@CountryID", this._CountryID);
        }

        /// <summary>
        /// Returns every icon for one country.
        /// </summary>
        public static List<ButtonIcon_Ex> FindByCountry(ISqlFactory sf, Guid countryid)
        {
            ButtonIcon_Ex selectObj = new ButtonIcon_Ex();
            selectObj.SqlFactory = sf;
            selectObj._CountryID = countryid;

            // SelectBy_CountryID selects *, but ReadReader_ALL reads by position, so the table's
            // column order must be ID, CountryID, Name, Path, Hash.
            List<ButtonIcon_Ex> resultArray = selectObj.SelectList<ButtonIcon_Ex>(SelectBy_CountryID, selectObj.BuildParams__CountryID, ReadReader_ALL);
            return resultArray;
        }
        #endregion

        #region Bind Parameters
        
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();
#region Param
#endregion

            return result;
        }
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();

            IDbDataParameter param_ID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_ID, this._ID);
            result.Add(param_ID);
            return result;
        }
        public virtual List<IDbDataParameter> BuildParams__CountryID()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();

            IDbDataParameter param_CountryID = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_CountryID, this._CountryID);
            result.Add(param_CountryID);
            return result;
        }
        #endregion

        #region CRUD
        static string SelectAll = "Select ButtonIcon.ID, ButtonIcon.CountryID, ButtonIcon.Name, ButtonIcon.Path, ButtonIcon.Hash from ButtonIcon ";
        static string SelectBy_ID = "Select ButtonIcon.ID, ButtonIcon.CountryID, ButtonIcon.Name, ButtonIcon.Path, ButtonIcon.Hash from ButtonIcon where ID = @ID ";
        static string SelectBy_CountryID = "Select * from ButtonIcon Where CountryID=@CountryID";
        /// <summary>
        /// This is the key condition handed to the base Update and Delete, so each targets only the
        /// row with this object's _ID.
        /// </summary>
        static string pk = "ID = @ID ";

        /// <summary>
        /// On_Updating is raised before the base update and On_Updated after it; an exception from
        /// the base call skips the after-event.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
                On_Updating.Invoke();
            int retVal = Update(null, pk);
            if (On_Updated != null)
                On_Updated.Invoke();
            return retVal;
        }

        /// <summary>
        /// DeleteIcon calls this after it deletes the blob, so the delete events are raised there
        /// as well.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
                On_Deleting.Invoke();
            int retVal = Delete(pk);
            if (On_Deleted != null)
                On_Deleted.Invoke();
            return retVal;
        }
        #endregion

        #endregion
    }
}
