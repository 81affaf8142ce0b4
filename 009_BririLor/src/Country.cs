namespace BririLor
{
    using System.Xml.Serialization;
    using System;
    using System.Collections;
    using PersistentLib;
    using System.Data;
    
    
    /// <remarks>
    /// User can add business logic to this class.
    /// </remarks>
    [TableAttribute("Country")]
    [Serializable()]
    public class Country : PersistentTable, ICountry
    {
        
        #region " Private members for Country "

        // all simple properties will be backed by a value
        protected System.Nullable<System.Guid> _p_id = null;
        /// <summary>
        /// Name and Code start as null, while the nullable numbers default to null, so a fresh
        /// record has no values at all.
        /// </summary>
        protected string _p_name = default;
        protected string _p_code = default;
        protected System.Nullable<System.Guid> _p_companyid = null;
        /// <summary>
        /// Branches and LastChangeTimestamp are nullable, so an unset count stays null rather than
        /// becoming zero.
        /// </summary>
        protected System.Nullable<int> _p_branches = default;
        protected System.Nullable<long> _p_lastchangetimestamp = default;
        #endregion

        // simple properties will be exposed using these
        #region " Public Properties for Country "

        /// <summary>
        /// ID property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        [ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false)]
        [ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual System.Nullable<System.Guid> _ID
        {
            get
            {
                return this._p_id;
            }
            set
            {
                this.SendPropertyChanging("_ID", value);
                this._p_id = value;
                this.SendPropertyChanged("_ID");
            }
        }

        /// <summary>
        /// Name property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        [ColumnAttribute("Name", typeof(string), 100)]
        [ParameterAttribute("@Name", SqlDbType.NVarChar, 100, "Name")]
        public virtual string _Name
        {
            get
            {
                return this._p_name;
            }
            set
            {
                this.SendPropertyChanging("_Name", value);
                this._p_name = value;
                this.SendPropertyChanged("_Name");
            }
        }

        /// <summary>
        /// Code property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        [ColumnAttribute("Code", typeof(string), 8)]
        [ParameterAttribute("@Code", SqlDbType.NVarChar, 8, "Code")]
        public virtual string _Code
        {
            get
            {
                return this._p_code;
            }
            set
            {
                this.SendPropertyChanging("_Code", value);
                this._p_code = value;
                this.SendPropertyChanged("_Code");
            }
        }

        /// <summary>
        /// CompanyID property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        [ColumnAttribute("CompanyID", typeof(System.Nullable<System.Guid>), false)]
        [ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
        public virtual System.Nullable<System.Guid> _CompanyID
        {
            get
            {
                return this._p_companyid;
            }
            set
            {
                this.SendPropertyChanging("_CompanyID", value);
                this._p_companyid = value;
                this.SendPropertyChanged("_CompanyID");
            }
        }

        /// <summary>
        /// Branches property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        [ColumnAttribute("Branches", typeof(System.Nullable<int>), false)]
        [ParameterAttribute("@Branches", SqlDbType.Int, "Branches")]
        public virtual System.Nullable<int> _Branches
        {
            get
            {
                return this._p_branches;
            }
            // No range check is made, so negative branch counts are stored and saved as given.
            set
            {
                this.SendPropertyChanging("_Branches", value);
                this._p_branches = value;
                this.SendPropertyChanged("_Branches");
            }
        }

        /// <summary>
        /// LastChangeTimestamp property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        [ColumnAttribute("LastChangeTimestamp", typeof(System.Nullable<long>), false)]
        [ParameterAttribute("@LastChangeTimestamp", SqlDbType.BigInt, "LastChangeTimestamp")]
        public virtual System.Nullable<long> _LastChangeTimestamp
        {
            get
            {
                return this._p_lastchangetimestamp;
            }
            set
            {
                this.SendPropertyChanging("_LastChangeTimestamp", value);
                this._p_lastchangetimestamp = value;
                this.SendPropertyChanged("_LastChangeTimestamp");
            }
        }
        #endregion

        // text to save to the database
        #region " DefaultQuery for Country "

        protected static string DefaultInsertQuery = "Insert into Country ( ID, Name, Code, CompanyID, Branches, LastChangeTimestamp) Values ( @ID, @Name, @Code, @CompanyID, @Branches, @LastChangeTimestamp )";
        /// <summary>
        /// The SET list rewrites every column, LastChangeTimestamp included, so the timestamp is
        /// only as current as the value held in this object.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, Name = @Name, Code = @Code, CompanyID = @CompanyID, Branches = @Branches, LastChangeTimestamp = @LastChangeTimestamp";
        #endregion

        // Child dictionary objects will have fields enumerated to speed functions
        #region " Enumerated Fields for Country "

        /// <summary>
        /// An enumerated class used to access the fields of this class
        /// </summary>
        /// <remarks>
        /// This class may be modified by the user code without losing changes.
        /// </remarks>
        public enum Fields
        {
            
            /// <summary>
            /// This enumeration is for the database column "ID".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _ID = 0,
            
            /// <summary>
            /// This enumeration is for the database column "Name".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _Name = 1,
            
            /// <summary>
            /// This enumeration is for the database column "Code".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _Code = 2,
            
            /// <summary>
            /// This enumeration is for the database column "CompanyID".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _CompanyID = 3,
            
            /// <summary>
            /// This enumeration is for the database column "Branches".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _Branches = 4,
            
            /// <summary>
            /// This enumeration is for the database column "LastChangeTimestamp".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _LastChangeTimestamp = 5,
        }
        #endregion

        // children dictionary objects
        // Simple properties will be defined, normal properties will be internalized
        #region " Public Properties for Country "

        /// <summary>
        /// PhysicalTableName property
        /// </summary>
        /// <remarks>
        /// This property returns the physical table name "Country"
        /// </remarks>
        public override string PhysicalTableName
        {
            get
            {
                return "Country";
            }
        }
        #endregion

        // save command text
        #region " Command Text for Country "

        /// <summary>
        /// InsertCommandText property
        /// </summary>
        /// <remarks>
        /// This property may be customized by developers.
        /// </remarks>
        public override string InsertCommandText
        {
            get
            {
                return DefaultInsertQuery;
            }
        }

        /// <summary>
        /// UpdateCommandSetText property
        /// </summary>
        /// <remarks>
        /// This property may be customized by developers.
        /// </remarks>
        public override string UpdateCommandSetText
        {
            get
            {
                return DefaultUpdateSetQuery;
            }
        }
        #endregion

        // copy methods
        #region " Copy and internalcopy methods for Country "

        protected virtual void InternalCopy(Country existingobject)
        {
            // A null source is ignored; the backing fields are copied directly and no change
            // events fire.
            if ((existingobject == null))
            {
                return;
            }
            this._p_id = existingobject._p_id;
            this._p_name = existingobject._p_name;
            this._p_code = existingobject._p_code;
            this._p_companyid = existingobject._p_companyid;
            this._p_branches = existingobject._p_branches;
            this._p_lastchangetimestamp = existingobject._p_lastchangetimestamp;
        }
        
        /// <summary>
        /// Copy method for ICountry объекты
        /// </summary>
        /// <remarks>
        /// This copy method allows the ICountry interface to 
        /// be swapped with the real object.
        /// </remarks>
        public virtual void Copy(ICountry existingobject)
        {
            // A null source leaves this record untouched rather than clearing it.
            if ((existingobject == null))
            {
                return;
            }
            // Each field goes through its setter, so six changing and changed pairs fire even for
            // unchanged values.
            this._ID = existingobject._ID;
            this._Name = existingobject._Name;
            this._Code = existingobject._Code;
            this._CompanyID = existingobject._CompanyID;
            this._Branches = existingobject._Branches;
            this._LastChangeTimestamp = existingobject._LastChangeTimestamp;
        }
        #endregion

        // isequal methods
        #region " IsEqual methodss for Country "

        /// <summary>
        /// IsEqual method for ICountry
        /// </summary>
        /// <remarks>
        /// IsEqual will compare two objects to determine if all of the 
        /// simple and normal properties are equal. Child properties are
        /// not compared.
        /// </remarks>
        public virtual bool IsEqual(ICountry existingobject)
        {
            // Null counts as not equal; two null nullable fields compare equal.
            if ((existingobject == null))
            {
                return false;
            }
            if (this._ID != existingobject._ID)
            {
                return false;
            }
            if (this._Name != existingobject._Name)
            {
                return false;
            }
            // Codes are compared by ordinal value, so differences in case or padding make records
            // unequal.
            if (this._Code != existingobject._Code)
            {
                return false;
            }
            if (this._CompanyID != existingobject._CompanyID)
            {
                return false;
            }
            if (this._Branches != existingobject._Branches)
            {
                return false;
            }
            // The timestamp is compared too, so two records with the same data but different
            // timestamps are not equal.
            if (this._LastChangeTimestamp != existingobject._LastChangeTimestamp)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region " ParseRow/ToRow for Country "

        /// <summary>
        /// ParseRow method for DataRow
        /// </summary>
        /// <remarks>
        /// ParseRow will read from the DataRow the fields from the table. It 
        /// fills it's own fields and does not copy child objects.
        /// </remarks>
        public override void ParseRow(DataRow row)
        {
            // The casts assume each column holds null or the exact boxed type; an Int16 or Int64
            // in Branches, for example, throws InvalidCastException.
            this._ID = ((System.Nullable<System.Guid>)(GetRowValue(row, "ID")));
            this._Name = ((string)(GetRowValue(row, "Name")));
            this._Code = ((string)(GetRowValue(row, "Code")));
            this._CompanyID = ((System.Nullable<System.Guid>)(GetRowValue(row, "CompanyID")));
            this._Branches = ((System.Nullable<int>)(GetRowValue(row, "Branches")));
            this._LastChangeTimestamp = ((System.Nullable<long>)(GetRowValue(row, "LastChangeTimestamp")));
        }
        
        /// <summary>
        /// ReadReader method for DataRow
        /// </summary>
        /// <remarks>
        /// ReadReader will read the values from the database and parse them into the current 
        /// object based on the name of the field. This function will also retrieve all of the subobjects
        /// attached to this object.
        /// </remarks>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((Country)(item))._ID = ((System.Nullable<System.Guid>)(reader.GetField("ID")));
            ((Country)(item))._Name = ((string)(reader.GetField("NAME")));
            ((Country)(item))._Code = ((string)(reader.GetField("CODE")));
            ((Country)(item))._CompanyID = ((System.Nullable<System.Guid>)(reader.GetField("COMPANYID")));
            ((Country)(item))._Branches = ((System.Nullable<int>)(reader.GetField("BRANCHES")));
            ((Country)(item))._LastChangeTimestamp = ((System.Nullable<long>)(reader.GetField("LASTCHANGETIMESTAMP")));
        }
        
        /// <summary>
        /// ToRow method for DataRow
        /// </summary>
        /// <remarks>
        /// ToRow will take the current objects fields and copy them into the 
        /// row passed in to the function.
        /// </remarks>
        public override System.Data.DataRow ToRow(System.Data.DataRow row)
        {
            // The hooks bracket the six column writes, so AfterToRow sees the row fully filled.
            this.BeforeToRow(row);
            SetRowValue(row, "ID", this._ID);
            SetRowValue(row, "Name", this._Name);
            SetRowValue(row, "Code", this._Code);
            SetRowValue(row, "CompanyID", this._CompanyID);
            SetRowValue(row, "Branches", this._Branches);
            SetRowValue(row, "LastChangeTimestamp", this._LastChangeTimestamp);
            this.AfterToRow(row);
            return row;
        }
        #endregion

        #region " DataParam handling for Country "

        /// <summary>
        /// BuildDataParams method to define the datatype of each datafield. 
        /// </summary>
        /// <remarks>
        /// This method is used by command objects to determine how to persist each query
        /// The result objects become part of an IDictionary and this method is called internally
        /// the first time the object's Parameters collections accessed.
        /// </remarks>
        public override void BuildDataParams()
        {
            // A new dictionary replaces any earlier one; no sizes are set for the NVarChar
            // parameters although the columns declare 100 and 8.
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter param_id = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            param_id.SourceColumn = "ID";
            this.DataParams.Add("@ID", param_id);
            IDbDataParameter param_name = this.SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            param_name.SourceColumn = "Name";
            this.DataParams.Add("@Name", param_name);
            IDbDataParameter param_code = this.SqlFactory.CreateParam("@Code", SqlDbType.NVarChar);
            param_code.SourceColumn = "Code";
            this.DataParams.Add("@Code", param_code);
            IDbDataParameter param_companyid = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            param_companyid.SourceColumn = "CompanyID";
            this.DataParams.Add("@CompanyID", param_companyid);
            IDbDataParameter param_branches = this.SqlFactory.CreateParam("@Branches", SqlDbType.Int);
            param_branches.SourceColumn = "Branches";
            this.DataParams.Add("@Branches", param_branches);
            IDbDataParameter param_lastchangetimestamp = this.SqlFactory.CreateParam("@LastChangeTimestamp", SqlDbType.BigInt);
            param_lastchangetimestamp.SourceColumn = "LastChangeTimestamp";
            this.DataParams.Add("@LastChangeTimestamp", param_lastchangetimestamp);
        }
        
        /// <summary>
        /// UpdateDataParameters method to fill the IDataParameter array.
        /// </summary>
        /// <remarks>
        /// This method is defined as a delegate and the command objects will call 
        /// this function with a dataparameter array in order to send parameter objects
        /// to the database. It will only update the dataparameter array if the 
        /// InvalidateParamCollection flag is set to true.
        /// </remarks>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // The keys must match those in BuildDataParams and the insert and update texts
            // exactly.
            SetParameterValue(paramlist, "@ID", this._ID);
            SetParameterValue(paramlist, "@Name", this._Name);
            SetParameterValue(paramlist, "@Code", this._Code);
            SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
            SetParameterValue(paramlist, "@Branches", this._Branches);
            SetParameterValue(paramlist, "@LastChangeTimestamp", this._LastChangeTimestamp);
        }
        #endregion

        /// <summary>
        /// InitializeObject runs before the field copy, so base state is taken from the source
        /// first.
        /// </summary>
        public virtual void Copy(Country existingobject)
        {
            this.InitializeObject(existingobject);
            // The cast selects the interface overload; without it the call would recurse into this
            // method.
            this.Copy(((ICountry)(existingobject)));
        }
        
        /// <summary>
        /// This function will return a new object with the current objects fields.
        /// </summary>
        /// <remarks>
        /// This function calls the Copy method by default, but is defined in 
        /// */* with the actual type of the object instead of as a base method.
        /// </remarks>
        public virtual Country Copy()
        {
            // Always creates a plain Country; Copy<T>() keeps a subclass type.
            Country copy2 = new Country();
            copy2.Copy(this);
            return copy2;
        }
        
        public virtual T Copy<T>()
            where T : Country, new()
        {
            // T needs a public parameterless constructor; the field copy then runs through
            // Copy(Country).
            T copy2 = new T();
            copy2.Copy(this);
            return copy2;
        }
        
        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(Country));
        }
        
        /// <summary>
        /// This skips InitializeObject and copies only field values; a non-ICountry source throws
        /// InvalidCastException.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            this.Copy(((ICountry)(existing)));
        }
        
        public override PersistentObject GetCopy()
        {
            // Same result as Copy() but returned as PersistentObject for callers that work on the
            // base type.
            Country copy2 = new Country();
            copy2.InitializeObject(this);
            copy2.Copy(this);
            return copy2;
        }
        
        /// <summary>
        /// IsEqual method for PersistentObject
        /// </summary>
        /// <remarks>
        /// IsEqual is a simple version of the IsEqual function that 
        /// casts the direct and indirect types to their interfaces.
        /// </remarks>
        public override bool IsEqual(PersistentObject copy)
        {
            // A non-null argument that is not an ICountry throws InvalidCastException instead of
            // returning false.
            return this.IsEqual(((ICountry)(copy)));
        }
    }
}
