/*
 * Maps one row of the PmAppData table to ten nullable properties and moves their values between
 * the object, DataRow instances, a ReaderWrapper and SQL parameters. The attributes, the static
 * insert and update texts, ParseRow, ReadReader, ToRow, BuildDataParams and UpdateDataParameters
 * each name all ten columns, so renaming or adding one means changing every such place. Property
 * setters raise SendPropertyChanging and SendPropertyChanged, so loading through ParseRow,
 * ReadReader or the interface Copy fires notifications, while InternalCopy writes fields silently.
 * The copy methods pair InitializeObject with the field copy.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    [Table("PmAppData")]
    [System.SerializableAttribute()]
    public class PmAppData : PersistentTable, IPmAppData
    {
        /// <summary>
        /// These are the backing fields for the properties below. They are nullable so that an
        /// absent value is kept apart from zero, false or an empty Guid.
        /// </summary>
        protected  Guid? _p_id;
        protected  Guid? _p_appcontentid;
        protected  string _p_type;
        protected  string _p_value;
        protected  Guid? _p_appobjectid;
        protected  bool? _p_isfile;
        protected  string _p_name;
        protected  string _p_hash;
        protected  int? _p_no;
        protected  bool? _p_ispacketmedia;

        [Column("ID", typeof(Guid?), false)]
        [Parameter( "@ID",  SqlDbType.UniqueIdentifier, "ID" )]
        public virtual Guid? _ID
        {
            get{ return _p_id; }
            set
            {
                // The new value reaches the changing notification before the field is overwritten;
                // the changed notification follows with only the property name.
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }
        
        [Column("AppContentID", typeof(Guid?), false)]
        [Parameter( "@AppContentID",  SqlDbType.UniqueIdentifier, "AppContentID" )]
        public virtual Guid? _AppContentID
        {
            get{ return _p_appcontentid; }
            set
            {
                SendPropertyChanging("_AppContentID", value);
                _p_appcontentid = value;
                SendPropertyChanged("_AppContentID");
            }
        }
        
        [Column("Type", typeof(string), 100)]
        [Parameter( "@Type",  SqlDbType.NVarChar, 100, "Type" )]
        public virtual string _Type
        {
            get{ return _p_type; }
            set
            {
                SendPropertyChanging("_Type", value);
                _p_type = value;
                SendPropertyChanged("_Type");
            }
        }
        
        /// <summary>
        /// 2147483647 equals int.MaxValue; Hash below is declared with the same length.
        /// </summary>
        [Column("Value", typeof(string), 2147483647)]
        [Parameter( "@Value",  SqlDbType.NVarChar, 2147483647, "Value" )]
        public virtual string _Value
        {
            get{ return _p_value; }
            set
            {
                SendPropertyChanging("_Value", value);
                _p_value = value;
                SendPropertyChanged("_Value");
            }
        }
        
        [Column("AppObjectID", typeof(Guid?), false)]
        [Parameter( "@AppObjectID",  SqlDbType.UniqueIdentifier, "AppObjectID" )]
        public virtual Guid? _AppObjectID
        {
            get{ return _p_appobjectid; }
            set
            {
                SendPropertyChanging("_AppObjectID", value);
                _p_appobjectid = value;
                SendPropertyChanged("_AppObjectID");
            }
        }
        
        [Column("IsFile", typeof(bool?), false)]
        [Parameter( "@IsFile",  SqlDbType.Bit, "IsFile" )]
        public virtual bool? _IsFile
        {
            get{ return _p_isfile; }
            set
            {
                SendPropertyChanging("_IsFile", value);
                _p_isfile = value;
                SendPropertyChanged("_IsFile");
            }
        }
        
        [Column("Name", typeof(string), 100)]
        [Parameter( "@Name",  SqlDbType.NVarChar, 100, "Name" )]
        public virtual string _Name
        {
            get{ return _p_name; }
            set
            {
                SendPropertyChanging("_Name", value);
                _p_name = value;
                SendPropertyChanged("_Name");
            }
        }
        
        [Column("Hash", typeof(string), 2147483647)]
        [Parameter( "@Hash",  SqlDbType.NVarChar, 2147483647, "Hash" )]
        public virtual string _Hash
        {
            get{ return _p_hash; }
            set
            {
                SendPropertyChanging("_Hash", value);
                _p_hash = value;
                SendPropertyChanged("_Hash");
            }
        }
        
        [Column("No", typeof(int?), false)]
        [Parameter( "@No",  SqlDbType.Int, "No" )]
        public virtual int? _No
        {
            get{ return _p_no; }
            set
            {
                SendPropertyChanging("_No", value);
                _p_no = value;
                SendPropertyChanged("_No");
            }
        }
        
        [Column("IsPacketMedia", typeof(bool?), false)]
        [Parameter( "@IsPacketMedia",  SqlDbType.Bit, "IsPacketMedia" )]
        public virtual bool? _IsPacketMedia
        {
            get{ return _p_ispacketmedia; }
            set
            {
                SendPropertyChanging("_IsPacketMedia", value);
                _p_ispacketmedia = value;
                SendPropertyChanged("_IsPacketMedia");
            }
        }
        
        
        /// <summary>
        /// Overriden method for getting the table name ( as listed in the table attribute ) of the object.
        /// </summary>
        /// <returns>Table Name</returns>
        public override string PhysicalTableName
        {
            // Returns a literal that repeats the name in the Table attribute, so both need to
            // change together if the table is renamed.
            get { return "PmAppData"; }
        }
        
        /// <summary>
        /// Overriden method for getting the insert command.
        /// </summary>
        /// <returns>Insert command</returns>
        public override string  InsertCommandText
        {
            // Reads the shared static text on each access, so every instance inserts all ten
            // columns unless that static field is reassigned.
            get { return PmAppData.DefaultInsertQuery; }
        }
        
        /// <summary>
        /// Overriden method for getting the Update command.
        /// </summary>
        /// <returns>Set command</returns>
        public override string UpdateCommandSetText
        {
            get { return PmAppData.DefaultUpdateSetQuery; }
        }
        
        /// <summary>
        /// Names the ten properties in declaration order, with default values 0 to 9;
        /// _IsPacketMedia is 9.
        /// </summary>
        public enum Fields
        {
            _ID,
            _AppContentID,
            _Type,
            _Value,
            _AppObjectID,
            _IsFile,
            _Name,
            _Hash,
            _No,
            _IsPacketMedia,
        }
        
        protected static string DefaultInsertQuery = "Insert into PmAppData ( ID, AppContentID, Type, Value, AppObjectID, IsFile, Name, Hash, No, IsPacketMedia) Values ( @ID, @AppContentID, @Type, @Value, @AppObjectID, @IsFile, @Name, @Hash, @No, @IsPacketMedia )";
        protected static string DefaultUpdateSetQuery = "ID = @ID, AppContentID = @AppContentID, Type = @Type, Value = @Value, AppObjectID = @AppObjectID, IsFile = @IsFile, Name = @Name, Hash = @Hash, No = @No, IsPacketMedia = @IsPacketMedia";
        ///<summary>
        ///Copy only the database independent fields ( as specified by the Fields enum )
        ///</summary>
        ///<param name="existingobject">The object to copy from.</param>
        protected virtual void InternalCopy( PmAppData existingobject)
        {
            // This is a reference check through Object, and a null source returns without touching
            // any field. Fields are then written directly, so no change notifications are raised.
            if ( (Object)existingobject == null )
                return;

            _p_id = existingobject._p_id;
            _p_appcontentid = existingobject._p_appcontentid;
            _p_type = existingobject._p_type;
            _p_value = existingobject._p_value;
            _p_appobjectid = existingobject._p_appobjectid;
            _p_isfile = existingobject._p_isfile;
            _p_name = existingobject._p_name;
            _p_hash = existingobject._p_hash;
            _p_no = existingobject._p_no;
            _p_ispacketmedia = existingobject._p_ispacketmedia;
        }
        ///<summary>
        ///Copy only the database independent fields ( as specified by the Fields enum )
        ///</summary>
        ///<param name="existingobject">The object to copy from.</param>
        public virtual void Copy(IPmAppData existingobject)
        {
            // Unlike InternalCopy, each assignment runs a setter and raises its two notifications,
            // ten pairs in all for a non-null source.
            if ( existingobject == null )
                return;

            _ID = existingobject._ID;
            _AppContentID = existingobject._AppContentID;
            _Type = existingobject._Type;
            _Value = existingobject._Value;
            _AppObjectID = existingobject._AppObjectID;
            _IsFile = existingobject._IsFile;
            _Name = existingobject._Name;
            _Hash = existingobject._Hash;
            _No = existingobject._No;
            _IsPacketMedia = existingobject._IsPacketMedia;
        }
        ///<summary>Checks if the object is equal to another by comparing all fields</summary>
        ///<returns>If all fields are equal</returns>
        public virtual bool IsEqual(IPmAppData existingobject)
        {
            // Returns false for null, then stops at the first property that differs. Nullable
            // comparisons treat two nulls as equal, and string fields compare ordinally, so a
            // _Value of "x" against "X" makes the objects unequal.
            if ( existingobject == null )
                return false;
            
            if ( this._ID != existingobject._ID)
                return false;
            if ( this._AppContentID != existingobject._AppContentID)
                return false;
            if ( this._Type != existingobject._Type)
                return false;
            if ( this._Value != existingobject._Value)
                return false;
            if ( this._AppObjectID != existingobject._AppObjectID)
                return false;
            if ( this._IsFile != existingobject._IsFile)
                return false;
            if ( this._Name != existingobject._Name)
                return false;
            if ( this._Hash != existingobject._Hash)
                return false;
            if ( this._No != existingobject._No)
                return false;
            if ( this._IsPacketMedia != existingobject._IsPacketMedia)
                return false;
            
            return true;
        }
        
        
        /// <summary>
        /// Overriden method for parsing a db row into the this object fields.
        /// </summary>
        /// <param name="row">DataRow to parse.</param>
        public override void ParseRow(System.Data.DataRow row)
        {
            // Each value is cast to its property type, so GetRowValue must yield null or a boxed
            // value of exactly that type. For example, a boxed long in the No column would make
            // the (int?) cast throw InvalidCastException.
            _ID = (Guid?)GetRowValue(row, "ID");
            _AppContentID = (Guid?)GetRowValue(row, "AppContentID");
            _Type = (string)GetRowValue(row, "Type");
            _Value = (string)GetRowValue(row, "Value");
            _AppObjectID = (Guid?)GetRowValue(row, "AppObjectID");
            _IsFile = (bool?)GetRowValue(row, "IsFile");
            _Name = (string)GetRowValue(row, "Name");
            _Hash = (string)GetRowValue(row, "Hash");
            _No = (int?)GetRowValue(row, "No");
            _IsPacketMedia = (bool?)GetRowValue(row, "IsPacketMedia");
        }
        
        /// <summary>
        /// Overriden Method for Reading a database row from a data reader.
        /// </summary>
        /// <param name="item">DBObject to read into.</param>
        /// <param name="reader">the reader to read the data from.</param>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((PmAppData)item)._ID = (Guid?)reader.GetField("ID");
            ((PmAppData)item)._AppContentID = (Guid?)reader.GetField("APPCONTENTID");
            ((PmAppData)item)._Type = (string)reader.GetField("TYPE");
            ((PmAppData)item)._Value = (string)reader.GetField("VALUE");
            ((PmAppData)item)._AppObjectID = (Guid?)reader.GetField("APPOBJECTID");
            ((PmAppData)item)._IsFile = (bool?)reader.GetField("ISFILE");
            ((PmAppData)item)._Name = (string)reader.GetField("NAME");
            ((PmAppData)item)._Hash = (string)reader.GetField("HASH");
            ((PmAppData)item)._No = (int?)reader.GetField("NO");
            ((PmAppData)item)._IsPacketMedia = (bool?)reader.GetField("ISPACKETMEDIA");
        }
        
        /// <summary>
        /// Overriden Method for preparing this object to be inserted into a DBTable.
        /// </summary>
        /// <param name="row">DataRow to convert data into.</param>
        /// <returns>DataRow of the DBObject</returns>
        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow runs before any column is set and AfterToRow after the last one. The row
            // passed in is the one filled and returned; no new row is created.
            this.BeforeToRow(row);

            SetRowValue(row, "ID", (Guid?)_ID);
            SetRowValue(row, "AppContentID", (Guid?)_AppContentID);
            SetRowValue(row, "Type", (string)_Type);
            SetRowValue(row, "Value", (string)_Value);
            SetRowValue(row, "AppObjectID", (Guid?)_AppObjectID);
            SetRowValue(row, "IsFile", (bool?)_IsFile);
            SetRowValue(row, "Name", (string)_Name);
            SetRowValue(row, "Hash", (string)_Hash);
            SetRowValue(row, "No", (int?)_No);
            SetRowValue(row, "IsPacketMedia", (bool?)_IsPacketMedia);
            this.AfterToRow(row);
            return row;
        }

        /// <summary>
        /// Replaces DataParams with a new dictionary on each call, so any earlier parameters and
        /// values on it are dropped. Each parameter gets only a name and SqlDbType, with no size
        /// even for the NVarChar ones. SourceColumn links each parameter to the matching DataRow
        /// column.
        /// </summary>
        public override void BuildDataParams()
        {
            this.DataParams = new SqlParamDictionary();
            
            DataParams.Add("@ID", SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier));
            DataParams["@ID"].SourceColumn = "ID";
            DataParams.Add("@AppContentID", SqlFactory.CreateParam("@AppContentID", SqlDbType.UniqueIdentifier));
            DataParams["@AppContentID"].SourceColumn = "AppContentID";
            DataParams.Add("@Type", SqlFactory.CreateParam("@Type", SqlDbType.NVarChar));
            DataParams["@Type"].SourceColumn = "Type";
            DataParams.Add("@Value", SqlFactory.CreateParam("@Value", SqlDbType.NVarChar));
            DataParams["@Value"].SourceColumn = "Value";
            DataParams.Add("@AppObjectID", SqlFactory.CreateParam("@AppObjectID", SqlDbType.UniqueIdentifier));
            DataParams["@AppObjectID"].SourceColumn = "AppObjectID";
            DataParams.Add("@IsFile", SqlFactory.CreateParam("@IsFile", SqlDbType.Bit));
            DataParams["@IsFile"].SourceColumn = "IsFile";
            DataParams.Add("@Name", SqlFactory.CreateParam("@Name", SqlDbType.NVarChar));
            DataParams["@Name"].SourceColumn = "Name";
            DataParams.Add("@Hash", SqlFactory.CreateParam("@Hash", SqlDbType.NVarChar));
            DataParams["@Hash"].SourceColumn = "Hash";
            DataParams.Add("@No", SqlFactory.CreateParam("@No", SqlDbType.Int));
            DataParams["@No"].SourceColumn = "No";
            DataParams.Add("@IsPacketMedia", SqlFactory.CreateParam("@IsPacketMedia", SqlDbType.Bit));
            DataParams["@IsPacketMedia"].SourceColumn = "IsPacketMedia";
        }

        /// <summary>
        /// Fills the passed list rather than DataParams, taking the current property values and
        /// using the same ten keys that BuildDataParams adds.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", (Guid?)_ID);
            SetParameterValue(paramlist, "@AppContentID", (Guid?)_AppContentID);
            SetParameterValue(paramlist, "@Type", (string)_Type);
            SetParameterValue(paramlist, "@Value", (string)_Value);
            SetParameterValue(paramlist, "@AppObjectID", (Guid?)_AppObjectID);
            SetParameterValue(paramlist, "@IsFile", (bool?)_IsFile);
            SetParameterValue(paramlist, "@Name", (string)_Name);
            SetParameterValue(paramlist, "@Hash", (string)_Hash);
            SetParameterValue(paramlist, "@No", (int?)_No);
            SetParameterValue(paramlist, "@IsPacketMedia", (bool?)_IsPacketMedia);
        }

        /// <summary>
        /// Copy all the field of the object into this instance.
        /// </summary>
        /// <param name="existingobject">The object to copy from.</param>
        public virtual void Copy(PmAppData existingobject)
        {
            // InitializeObject runs first with the source. The cast then picks the IPmAppData
            // overload; without it, overload resolution would choose this same method and recurse
            // without end.
            this.InitializeObject(existingobject);
            this.Copy((IPmAppData)existingobject);
        }

        public virtual PmAppData Copy()
        {
             // Because this is a PmAppData here, Copy(PmAppData) runs, and the new object gets
             // both InitializeObject and the ten values.
             PmAppData copy = new PmAppData();
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// Lets a caller get a copy typed as a subclass. new T() builds it and Copy(PmAppData)
        /// fills it, called virtually so that a subclass override of that method takes part.
        /// </summary>
        public virtual T Copy<T>() where T : PmAppData, new()
        {
            T copy = new T();
            copy.Copy(this);
            return copy;
        }
        
        private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            return new System.Xml.Serialization.XmlSerializer(typeof(PmAppData));
        }

        /// <summary>
        /// Implimented PersistentObject method for Copying all the field of the object into this instance.
        /// </summary>
        /// <param name="existing">The object to copy from.</param>
        public override void CopyDataFrom(PersistentObject existing)
        {
            // The cast throws InvalidCastException when existing does not implement IPmAppData,
            // while a null passes the cast and leaves this object unchanged. Only the ten values
            // are copied, without the InitializeObject step.
            this.Copy((IPmAppData)existing);
        }

        public override PersistentObject GetCopy()
        {
            // Builds a separate PmAppData from this one and returns it typed as PersistentObject.
            PmAppData copy = new PmAppData();
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        ///<summary>Checks if the object is equal to another by comparing all fields</summary>
        ///<returns>If all fields are equal</returns>
        public override bool IsEqual(PersistentObject copy)
        {
            // A non-null argument that is not an IPmAppData throws InvalidCastException rather
            // than returning false; a null argument returns false.
            return this.IsEqual((IPmAppData)copy);
        }

    
    }
}
