using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// A media file of a country's default content (Media row: a logo, a font or an svg). _Path
    /// holds the company's container and then the blob, joined by backslashes, e.g.
    /// "container\NL\DefaultContentTemplate\Logo\logo.png".
    /// </summary>
    [Serializable]
    public class Media_Ex : Media
    {
        /// <summary>
        /// The blob's name inside the container: _Path without its first part, with '/' between
        /// the parts.
        /// </summary>
        [XmlIgnore]
        public string _BlobName
        {
            get
            {
                if (_p_BlobName != null || _Path == null) return _p_BlobName;
                string path = _Path.Replace('\\', '/').TrimStart('/');
                int slash = path.IndexOf('/');
                return slash < 0 ? path : path.Substring(slash + 1);
            }
            set { _p_BlobName = value; SendPropertyChanged("_BlobName"); }
        }
        private string _p_BlobName;

        /// <summary>
        /// The container the blob is kept in: the first part of _Path unless set.
        /// </summary>
        [XmlIgnore]
        public string _ContainerName
        {
            get
            {
                if (_p_ContainerName != null || _Path == null) return _p_ContainerName;
                return _Path.Replace('\\', '/').TrimStart('/').Split('/')[0];
            }
            set { _p_ContainerName = value; SendPropertyChanged("_ContainerName"); }
        }
        private string _p_ContainerName;

        /// <summary>
        /// The local file a new media is uploaded from.
        /// </summary>
        [XmlIgnore]
        public string _FilePath
        {
            get { return _p_FilePath; }
            set { _p_FilePath = value; SendPropertyChanged("_FilePath"); }
        }
        private string _p_FilePath;

        /// <summary>
        /// The media's content, shown in the preview.
        /// </summary>
        [XmlIgnore]
        public byte[] _Blob
        {
            get { return _p_Blob; }
            set { _p_Blob = value; SendPropertyChanged("_Blob"); }
        }
        private byte[] _p_Blob;

        /// <summary>
        /// Set until a new media is uploaded and its row written.
        /// </summary>
        [XmlIgnore]
        public bool _IsNew
        {
            get { return _p_IsNew; }
            set { _p_IsNew = value; SendPropertyChanged("_IsNew"); }
        }
        private bool _p_IsNew;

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
            ((Media)item).ReadReader(item, reader);
        }

        private static string SelectBy_ID = "select * from Media where ID=@ID";
        private static string SelectBy_CountryID_Type = "select * from Media where CountryID=@CountryID and Type=@Type";

        public static Media_Ex Find(ISqlFactory sf, Guid id)
        {
            Media_Ex item = new Media_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            return item.SelectSingleRow<Media_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
        }

        /// <summary>
        /// The media of one type ("Logo", "Font", "Svg") of a country.
        /// </summary>
        public static List<Media_Ex> FindByCountryType(ISqlFactory sf, Guid countryid, string type)
        {
            Media_Ex item = new Media_Ex();
            item.SqlFactory = sf;
            item._CountryID = countryid;
            item._Type = type;
            return item.SelectList<Media_Ex>(SelectBy_CountryID_Type, item.BuildParams__CountryID_Type, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CountryID_Type()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CountryID_param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CountryID_param, _CountryID);
            paramlist.Add(CountryID_param);
            IDbDataParameter Type_param = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
            SetParameterValue(Type_param, _Type);
            paramlist.Add(Type_param);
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
