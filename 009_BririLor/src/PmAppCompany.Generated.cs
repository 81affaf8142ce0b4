using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// Maps to the PmAppCompany table; the Table attribute, PhysicalTableName and both SQL texts
    /// name the same table and must be renamed together.
    /// </summary>
    [Table("PmAppCompany")]
    [System.SerializableAttribute()]
    public class PmAppCompany : PersistentTable, IPmAppCompany
    {
        protected  Guid? _p_companyid;
        protected  Guid? _p_appid;

        /// <summary>
        /// The column name, the parameter name and the source column must agree with
        /// DefaultInsertQuery, DefaultUpdateSetQuery, BuildDataParams and ParseRow.
        /// </summary>
        [Column("CompanyID", typeof(Guid?), false)]
        [Parameter( "@CompanyID",  SqlDbType.UniqueIdentifier, "CompanyID" )]
        public virtual Guid? _CompanyID
        {
            get{ return _p_companyid; }
            set
            {
                SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }
        
        [Column("AppID", typeof(Guid?), false)]
        [Parameter( "@AppID",  SqlDbType.UniqueIdentifier, "AppID" )]
        public virtual Guid? _AppID
        {
            get{ return _p_appid; }
            set
            {
                SendPropertyChanging("_AppID", value);
                _p_appid = value;
                SendPropertyChanged("_AppID");
            }
        }
        
        
        /// <summary>
        /// Overriden method for getting the table name ( as listed in the table attribute ) of the object.
        /// </summary>
        /// <returns>Table Name</returns>
        public override string PhysicalTableName
        {
            get { return "PmAppCompany"; }
        }
        
        /// <summary>
        /// Overriden method for getting the insert command.
        /// </summary>
        /// <returns>Insert command</returns>
        public override string  InsertCommandText
        {
            get { return PmAppCompany.DefaultInsertQuery; }
        }
        
        /// <summary>
        /// Overriden method for getting the Update command.
        /// </summary>
        /// <returns>Set command</returns>
        public override string UpdateCommandSetText
        {
            get { return PmAppCompany.DefaultUpdateSetQuery; }
        }
        
        public enum Fields
        {
            _CompanyID,
            _AppID,
        }
        
        /// <summary>
        /// Column order here has no need to match the Fields enum, because parameters are bound by
        /// name.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into PmAppCompany ( CompanyID, AppID) Values ( @CompanyID, @AppID )";
        /// <summary>
        /// Only the SET clause; the WHERE part is not built in this class. Both columns, key ones
        /// included, are rewritten on every update.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "CompanyID = @CompanyID, AppID = @AppID";
        ///<summary>
        ///Copy only the database independent fields ( as specified by the Fields enum )
        ///</summary>
        ///<param name="existingobject">The object to copy from.</param>
        protected virtual void InternalCopy( PmAppCompany existingobject)
        {
            // The cast to Object makes this a reference null test; a null source is a no-op.
            if ( (Object)existingobject == null )
                return;

            // Field-level copy with no change notices, unlike Copy(IPmAppCompany).
            _p_companyid = existingobject._p_companyid;
            _p_appid = existingobject._p_appid;
        }
        ///<summary>
        ///Copy only the database independent fields ( as specified by the Fields enum )
        ///</summary>
        ///<param name="existingobject">The object to copy from.</param>
        public virtual void Copy(IPmAppCompany existingobject)
        {
            if ( existingobject == null )
                return;

            _CompanyID = existingobject._CompanyID;
            _AppID = existingobject._AppID;
        }
        ///<summary>Checks if the object is equal to another by comparing all fields</summary>
        ///<returns>If all fields are equal</returns>
        public virtual bool IsEqual(IPmAppCompany existingobject)
        {
            if ( existingobject == null )
                return false;
            
            // Two null IDs compare equal; a null against any Guid compares different.
            if ( this._CompanyID != existingobject._CompanyID)
                return false;
            if ( this._AppID != existingobject._AppID)
                return false;
            
            return true;
        }
        
        
        /// <summary>
        /// Overriden method for parsing a db row into the this object fields.
        /// </summary>
        /// <param name="row">DataRow to parse.</param>
        public override void ParseRow(System.Data.DataRow row)
        {
            // GetRowValue must yield null or a Guid for these columns, or the cast throws
            // InvalidCastException.
            _CompanyID = (Guid?)GetRowValue(row, "CompanyID");
            _AppID = (Guid?)GetRowValue(row, "AppID");
        }
        
        /// <summary>
        /// Overriden Method for Reading a database row from a data reader.
        /// </summary>
        /// <param name="item">DBObject to read into.</param>
        /// <param name="reader">the reader to read the data from.</param>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((PmAppCompany)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
            ((PmAppCompany)item)._AppID = (Guid?)reader.GetField("APPID");
        }
        
        /// <summary>
        /// Overriden Method for preparing this object to be inserted into a DBTable.
        /// </summary>
        /// <param name="row">DataRow to convert data into.</param>
        /// <returns>DataRow of the DBObject</returns>
        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow runs before and AfterToRow after the values are written, so the base
            // class can prepare and then finish the row around them.
            this.BeforeToRow(row);

            SetRowValue(row, "CompanyID", (Guid?)_CompanyID);
            SetRowValue(row, "AppID", (Guid?)_AppID);
            this.AfterToRow(row);
            return row;
        }

        public override void BuildDataParams()
        {
            // Replaces any earlier dictionary, so parameter objects from a previous build are no
            // longer reachable through DataParams.
            this.DataParams = new SqlParamDictionary();
            
            // The parameter keys must match the @ names in DefaultInsertQuery and
            // DefaultUpdateSetQuery, or the commands run with unbound parameters.
            DataParams.Add("@CompanyID", SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier));
            DataParams["@CompanyID"].SourceColumn = "CompanyID";
            DataParams.Add("@AppID", SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier));
            DataParams["@AppID"].SourceColumn = "AppID";
        }

        /// <summary>
        /// Fills in values only; the parameters must already exist in paramlist, as BuildDataParams
        /// creates them.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", (Guid?)_CompanyID);
            SetParameterValue(paramlist, "@AppID", (Guid?)_AppID);
        }

        /// <summary>
        /// Copy all the field of the object into this instance.
        /// </summary>
        /// <param name="existingobject">The object to copy from.</param>
        public virtual void Copy(PmAppCompany existingobject)
        {
            // InitializeObject runs before the field copy, so any state it resets cannot overwrite
            // the copied values.
            this.InitializeObject(existingobject);
            this.Copy((IPmAppCompany)existingobject);
        }

        public virtual PmAppCompany Copy()
        {
             PmAppCompany copy = new PmAppCompany();
            // Resolves to Copy(PmAppCompany), so the new object gets both base state and fields.
            copy.Copy(this);
            return copy;
        }

        public virtual T Copy<T>() where T : PmAppCompany, new()
        {
            T copy = new T();
            copy.Copy(this);
            return copy;
        }
        
        private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            return new System.Xml.Serialization.XmlSerializer(typeof(PmAppCompany));
        }

        /// <summary>
        /// Implimented PersistentObject method for Copying all the field of the object into this instance.
        /// </summary>
        /// <param name="existing">The object to copy from.</param>
        public override void CopyDataFrom(PersistentObject existing)
        {
            // Copies fields only and skips InitializeObject; a source that is not IPmAppCompany
            // throws InvalidCastException.
            this.Copy((IPmAppCompany)existing);
        }

        public override PersistentObject GetCopy()
        {
            PmAppCompany copy = new PmAppCompany();
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        ///<summary>Checks if the object is equal to another by comparing all fields</summary>
        ///<returns>If all fields are equal</returns>
        public override bool IsEqual(PersistentObject copy)
        {
            // A non-null argument of another type throws on the cast; null reaches the typed
            // overload and returns false.
            return this.IsEqual((IPmAppCompany)copy);
        }

    
    }
}
