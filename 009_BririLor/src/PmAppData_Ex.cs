using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
using System.Linq;
using System.Threading.Tasks;
using BririLor.Helpers;
using Microsoft.WindowsAzure.Storage;

namespace BririLor
{
    /// <summary>
    /// One value of a device application packet (PmAppData row): a text or a file of the packet
    /// (_AppContentID) that belongs to one of its objects (_AppObjectID: the packet itself, a
    /// category, a device …). Packet media (_IsPacketMedia) is shared by all devices of the
    /// packet; the rest belongs to a single object.
    /// </summary>
    [Serializable]
    public class PmAppData_Ex : PmAppData
    {
        /// <summary>
        /// Set until the row is first written.
        /// </summary>
        [XmlIgnore]
        public bool _IsNew
        {
            get { return _p_IsNew; }
            set { _p_IsNew = value; SendPropertyChanged("_IsNew"); }
        }
        private bool _p_IsNew;

        /// <summary>
        /// Set when the value was edited and must be saved.
        /// </summary>
        [XmlIgnore]
        public bool _HasChanged
        {
            get { return _p_HasChanged; }
            set { _p_HasChanged = value; SendPropertyChanged("_HasChanged"); }
        }
        private bool _p_HasChanged;

        /// <summary>
        /// The value being edited; it is copied into _Value on save.
        /// </summary>
        [XmlIgnore]
        public string _NewValue
        {
            get { return _p_NewValue; }
            set { _p_NewValue = value; SendPropertyChanged("_NewValue"); }
        }
        private string _p_NewValue;

        /// <summary>
        /// Set while the file is being downloaded for its preview.
        /// </summary>
        [XmlIgnore]
        public bool _ResolvingBlob
        {
            get { return _p_ResolvingBlob; }
            set { _p_ResolvingBlob = value; SendPropertyChanged("_ResolvingBlob"); }
        }
        private bool _p_ResolvingBlob;

        /// <summary>
        /// Set once the file was downloaded.
        /// </summary>
        [XmlIgnore]
        public bool _BlobeResolved
        {
            get { return _p_BlobeResolved; }
            set { _p_BlobeResolved = value; SendPropertyChanged("_BlobeResolved"); }
        }
        private bool _p_BlobeResolved;

        /// <summary>
        /// The file's length in bytes, counted into the packet's size.
        /// </summary>
        [XmlIgnore]
        public long _BlobSize
        {
            get { return _p_BlobSize; }
            set { _p_BlobSize = value; SendPropertyChanged("_BlobSize"); }
        }
        private long _p_BlobSize;

        /// <summary>
        /// Set while the value is being deleted.
        /// </summary>
        [XmlIgnore]
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set { _p_Deleting = value; SendPropertyChanged("_Deleting"); }
        }
        private bool _p_Deleting;

        /// <summary>
        /// The file's name: _Name, or else the last part of the stored path.
        /// </summary>
        [XmlIgnore]
        public string _FileName
        {
            get
            {
                if (!String.IsNullOrEmpty(_Name) || _Value == null) return _Name;
                return _Value.Split('/', '\\').Last();
            }
        }

        /// <summary>
        /// The file's content for the image previews. The first read starts a background download
        /// from the company's blob storage and returns the current value at once (null until the
        /// download ends). Clearing _BlobeResolved and raising "_Blob" fetches it again.
        /// </summary>
        [XmlIgnore]
        public byte[] _Blob
        {
            get
            {
                if (!_BlobeResolved)
                {
                    _BlobeResolved = true;
                    DownloadImageAsync();
                }
                return _p_Blob;
            }
            set
            {
                if (_p_Blob != value)
                {
                    _p_Blob = value;
                    // A null result leaves the file unresolved, so the next read downloads again.
                    _BlobeResolved = (value != null);
                    SendPropertyChanged("_Blob");
                }
            }
        }
        private byte[] _p_Blob;

        /// <summary>
        /// _Value is "container/folder/file.ext": the first part names the company's container,
        /// the rest is the blob name. A value with no blob name gives null; an empty blob too.
        /// </summary>
        public async void DownloadImageAsync()
        {
            string path = _Value;
            var t = Task<byte[]>.Factory.StartNew(() =>
            {
                if (String.IsNullOrEmpty(path) || path.IndexOf('/') < 0)
                    return null;
                string containerName = path.Split('/')[0];
                CloudStorageAccount account = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                var blobClient = account.CreateCloudBlobClient();
                var container = blobClient.GetContainerReference(containerName);

                AzureStorageHelper helper = new AzureStorageHelper();
                helper.CreateSharedAccessPolicy(blobClient, container, containerName);
                byte[] blob = helper.GetBlob(container, containerName, path.Substring(containerName.Length + 1));
                if (blob != null && blob.Length != 0)
                    return blob;
                return null;
            });
            // _ResolvingBlob stays set while the download runs and is cleared even if it fails.
            _ResolvingBlob = true;
            try
            {
                _Blob = await t;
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
        /// The file's full address in the company's blob storage, readable through the container's
        /// shared access policy (named after the container): what the image previews load. Null
        /// when the record holds no file path.
        /// </summary>
        [XmlIgnore]
        public string _AllPath
        {
            get
            {
                if (String.IsNullOrEmpty(_Value) || _Value.IndexOf('/') < 0)
                    return null;
                try
                {
                    string containerName = _Value.Split('/')[0];
                    CloudStorageAccount account = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                    var container = account.CreateCloudBlobClient().GetContainerReference(containerName);
                    return new AzureStorageHelper().GetBlobSasUriWithPolicy(container, containerName, _Value.Substring(containerName.Length + 1));
                }
                catch
                {
                    // No storage account yet (not signed in) or a bad key: no address.
                    return null;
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
            ((PmAppData)item).ReadReader(item, reader);
            // The edit boxes bind _NewValue and compare it with _Value to tell a change.
            ((PmAppData_Ex)item)._NewValue = ((PmAppData_Ex)item)._Value;
        }

        private static string SelectBy_AppContentID = "select * from PmAppData where AppContentID=@AppContentID";
        private static string SelectBy_AppContentID_IsFile = "select * from PmAppData where AppContentID=@AppContentID and IsFile=@IsFile";
        private static string SelectBy_AppContentID_AppObjectID = "select * from PmAppData where AppContentID=@AppContentID and AppObjectID=@AppObjectID";
        private static string SelectBy_AppContentID_AppObjectID_IsPacketMedia = "select * from PmAppData where AppContentID=@AppContentID and AppObjectID=@AppObjectID and IsPacketMedia=@IsPacketMedia";
        private static string DeleteBy_AppContentID = "delete from PmAppData where AppContentID=@AppContentID";
        private static string DeleteBy_AppContentID_AppObjectID_IsPacketMedia = "delete from PmAppData where AppContentID=@AppContentID and AppObjectID=@AppObjectID and IsPacketMedia=@IsPacketMedia";
        private static string UpdateValue_ID = "update PmAppData set Value=@Value where ID=@ID";
        private static string UpdateName_ID = "update PmAppData set Name=@Name where ID=@ID";

        /// <summary>
        /// Every value of a packet.
        /// </summary>
        public static List<PmAppData_Ex> FindByAppPacket(ISqlFactory sf, Guid appcontentid)
        {
            PmAppData_Ex item = new PmAppData_Ex();
            item.SqlFactory = sf;
            item._AppContentID = appcontentid;
            return item.SelectList<PmAppData_Ex>(SelectBy_AppContentID, item.BuildParams__AppContentID, ReadReader_ALL);
        }

        /// <summary>
        /// The file values of a packet.
        /// </summary>
        public static List<PmAppData_Ex> FindByAppPacketFiles(ISqlFactory sf, Guid appcontentid)
        {
            PmAppData_Ex item = new PmAppData_Ex();
            item.SqlFactory = sf;
            item._AppContentID = appcontentid;
            item._IsFile = true;
            return item.SelectList<PmAppData_Ex>(SelectBy_AppContentID_IsFile, item.BuildParams__AppContentID_IsFile, ReadReader_ALL);
        }

        /// <summary>
        /// The values of one object of a packet.
        /// </summary>
        public static List<PmAppData_Ex> FindByAppPacketObject(ISqlFactory sf, Guid appcontentid, Guid appobjectid)
        {
            PmAppData_Ex item = new PmAppData_Ex();
            item.SqlFactory = sf;
            item._AppContentID = appcontentid;
            item._AppObjectID = appobjectid;
            return item.SelectList<PmAppData_Ex>(SelectBy_AppContentID_AppObjectID, item.BuildParams__AppContentID_AppObjectID, ReadReader_ALL);
        }

        /// <summary>
        /// The values of one object of a packet that are (or are not) packet media.
        /// </summary>
        public static List<PmAppData_Ex> FindByAppPacketObjects(ISqlFactory sf, Guid appcontentid, Guid appobjectid, bool ispacketmedia)
        {
            PmAppData_Ex item = new PmAppData_Ex();
            item.SqlFactory = sf;
            item._AppContentID = appcontentid;
            item._AppObjectID = appobjectid;
            item._IsPacketMedia = ispacketmedia;
            return item.SelectList<PmAppData_Ex>(SelectBy_AppContentID_AppObjectID_IsPacketMedia, item.BuildParams__AppContentID_AppObjectID_IsPacketMedia, ReadReader_ALL);
        }

        /// <summary>
        /// Deletes every value of a packet; returns the number of rows deleted.
        /// </summary>
        public static int DeleteByAppPacket(ISqlFactory sf, Guid appcontentid)
        {
            PmAppData_Ex item = new PmAppData_Ex();
            item.SqlFactory = sf;
            item._AppContentID = appcontentid;
            return sf.ExecuteNonQuery(DeleteBy_AppContentID, item.BuildParams__AppContentID());
        }

        /// <summary>
        /// Deletes the values of one object of a packet that are (or are not) packet media.
        /// </summary>
        public static int DeleteByAppPacketObjects(ISqlFactory sf, Guid appcontentid, Guid appobjectid, bool ispacketmedia)
        {
            PmAppData_Ex item = new PmAppData_Ex();
            item.SqlFactory = sf;
            item._AppContentID = appcontentid;
            item._AppObjectID = appobjectid;
            item._IsPacketMedia = ispacketmedia;
            return sf.ExecuteNonQuery(DeleteBy_AppContentID_AppObjectID_IsPacketMedia, item.BuildParams__AppContentID_AppObjectID_IsPacketMedia());
        }

        /// <summary>
        /// Writes only the value of one row.
        /// </summary>
        public static int UpdateValue(ISqlFactory sf, string value, Guid id)
        {
            PmAppData_Ex item = new PmAppData_Ex();
            item.SqlFactory = sf;
            item._Value = value;
            item._ID = id;
            return sf.ExecuteNonQuery(UpdateValue_ID, item.BuildParams__Value_ID());
        }

        /// <summary>
        /// Writes only the name of one row.
        /// </summary>
        public static int UpdateName(ISqlFactory sf, string name, Guid id)
        {
            PmAppData_Ex item = new PmAppData_Ex();
            item.SqlFactory = sf;
            item._Name = name;
            item._ID = id;
            return sf.ExecuteNonQuery(UpdateName_ID, item.BuildParams__Name_ID());
        }

        public virtual List<IDbDataParameter> BuildParams__AppContentID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter AppContentID_param = SqlFactory.CreateParam("@AppContentID", SqlDbType.UniqueIdentifier);
            SetParameterValue(AppContentID_param, _AppContentID);
            paramlist.Add(AppContentID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__AppContentID_IsFile()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter AppContentID_param = SqlFactory.CreateParam("@AppContentID", SqlDbType.UniqueIdentifier);
            SetParameterValue(AppContentID_param, _AppContentID);
            paramlist.Add(AppContentID_param);
            IDbDataParameter IsFile_param = SqlFactory.CreateParam("@IsFile", SqlDbType.Bit);
            SetParameterValue(IsFile_param, _IsFile);
            paramlist.Add(IsFile_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__AppContentID_AppObjectID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter AppContentID_param = SqlFactory.CreateParam("@AppContentID", SqlDbType.UniqueIdentifier);
            SetParameterValue(AppContentID_param, _AppContentID);
            paramlist.Add(AppContentID_param);
            IDbDataParameter AppObjectID_param = SqlFactory.CreateParam("@AppObjectID", SqlDbType.UniqueIdentifier);
            SetParameterValue(AppObjectID_param, _AppObjectID);
            paramlist.Add(AppObjectID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__AppContentID_AppObjectID_IsPacketMedia()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter AppContentID_param = SqlFactory.CreateParam("@AppContentID", SqlDbType.UniqueIdentifier);
            SetParameterValue(AppContentID_param, _AppContentID);
            paramlist.Add(AppContentID_param);
            IDbDataParameter AppObjectID_param = SqlFactory.CreateParam("@AppObjectID", SqlDbType.UniqueIdentifier);
            SetParameterValue(AppObjectID_param, _AppObjectID);
            paramlist.Add(AppObjectID_param);
            IDbDataParameter IsPacketMedia_param = SqlFactory.CreateParam("@IsPacketMedia", SqlDbType.Bit);
            SetParameterValue(IsPacketMedia_param, _IsPacketMedia);
            paramlist.Add(IsPacketMedia_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__Value_ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter Value_param = SqlFactory.CreateParam("@Value", SqlDbType.NVarChar);
            SetParameterValue(Value_param, _Value);
            paramlist.Add(Value_param);
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__Name_ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter Name_param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            SetParameterValue(Name_param, _Name);
            paramlist.Add(Name_param);
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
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
