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
    [TableAttribute("Category")]
    [Serializable()]
    public class Category : PersistentTable, ICategory
    {
        
        #region " Private members for Category "

        // all simple properties will be backed by a value
        protected System.Nullable<System.Guid> _p_id = null;
        /// <summary>
        /// The name starts as null, so a record that was never filled in or parsed holds no name
        /// rather than an empty string.
        /// </summary>
        protected string _p_name = default;
        protected System.Nullable<System.Guid> _p_companyid = null;
        #endregion

        // simple properties will be exposed using these
        #region " Public Properties for Category "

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
        #endregion

        // text to save to the database
        #region " DefaultQuery for Category "

        protected static string DefaultInsertQuery = "Insert into Category ( ID, Name, CompanyID) Values ( @ID, @Name, @CompanyID )";
        /// <summary>
        /// The SET list also rewrites ID; the WHERE part of the update comes from the base class,
        /// so this text must keep the same parameter names that BuildDataParams registers.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, Name = @Name, CompanyID = @CompanyID";
        #endregion

        // Child dictionary objects will have fields enumerated to speed functions
        #region " Enumerated Fields for Category "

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
            /// This enumeration is for the database column "CompanyID".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _CompanyID = 2,
        }
        #endregion

        // children dictionary objects
        // Simple properties will be defined, normal properties will be internalized
        #region " Public Properties for Category "

        /// <summary>
        /// PhysicalTableName property
        /// </summary>
        /// <remarks>
        /// This property returns the physical table name "Category"
        /// </remarks>
        public override string PhysicalTableName
        {
            get
            {
                return "Category";
            }
        }
        #endregion

        // save command text
        #region " Command Text for Category "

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
        #region " Copy and internalcopy methods for Category "

        protected virtual void InternalCopy(Category existingobject)
        {
            // A null source is ignored and leaves every field as it was, with no exception.
            if ((existingobject == null))
            {
                return;
            }
            // This writes the backing fields directly, so no change events are raised, unlike
            // Copy(ICategory).
            this._p_id = existingobject._p_id;
            this._p_name = existingobject._p_name;
            this._p_companyid = existingobject._p_companyid;
        }
        
        /// <summary>
        /// Copy method for ICategory объекты
        /// </summary>
        /// <remarks>
        /// This copy method allows the ICategory interface to 
        /// be swapped with the real object.
        /// </remarks>
        public virtual void Copy(ICategory existingobject)
        {
            // A null source leaves this record untouched rather than clearing it.
            if ((existingobject == null))
            {
                return;
            }
            // Each assignment goes through the property setter, so listeners see one changing and
            // changed pair per field, even when the value stays the same.
            this._ID = existingobject._ID;
            this._Name = existingobject._Name;
            this._CompanyID = existingobject._CompanyID;
        }
        #endregion

        // isequal methods
        #region " IsEqual methodss for Category "

        /// <summary>
        /// IsEqual method for ICategory
        /// </summary>
        /// <remarks>
        /// IsEqual will compare two objects to determine if all of the 
        /// simple and normal properties are equal. Child properties are
        /// not compared.
        /// </remarks>
        public virtual bool IsEqual(ICategory existingobject)
        {
            // A null argument counts as not equal, so IsEqual(null) is false even for a record
            // whose fields are all null.
            if ((existingobject == null))
            {
                return false;
            }
            // Nullable comparison treats two nulls as equal and a null against a value as unequal.
            if (this._ID != existingobject._ID)
            {
                return false;
            }
            // String != compares by value and is case-sensitive, so names differing only in case
            // are not equal.
            if (this._Name != existingobject._Name)
            {
                return false;
            }
            if (this._CompanyID != existingobject._CompanyID)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region " ParseRow/ToRow for Category "

        /// <summary>
        /// ParseRow method for DataRow
        /// </summary>
        /// <remarks>
        /// ParseRow will read from the DataRow the fields from the table. It 
        /// fills it's own fields and does not copy child objects.
        /// </remarks>
        public override void ParseRow(DataRow row)
        {
            // The casts assume GetRowValue returns null or the exact boxed type; a column of
            // another type, such as a string for ID, throws InvalidCastException.
            this._ID = ((System.Nullable<System.Guid>)(GetRowValue(row, "ID")));
            this._Name = ((string)(GetRowValue(row, "Name")));
            this._CompanyID = ((System.Nullable<System.Guid>)(GetRowValue(row, "CompanyID")));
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
            ((Category)(item))._ID = ((System.Nullable<System.Guid>)(reader.GetField("ID")));
            ((Category)(item))._Name = ((string)(reader.GetField("NAME")));
            ((Category)(item))._CompanyID = ((System.Nullable<System.Guid>)(reader.GetField("COMPANYID")));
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
            // BeforeToRow runs before any column is written and AfterToRow after the last one, so
            // overrides of either hook see the row before and after this record's values.
            this.BeforeToRow(row);
            SetRowValue(row, "ID", this._ID);
            SetRowValue(row, "Name", this._Name);
            SetRowValue(row, "CompanyID", this._CompanyID);
            this.AfterToRow(row);
            return row;
        }
        #endregion

        #region " DataParam handling for Category "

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
            // A new dictionary replaces any earlier one, so calling this again drops parameter
            // objects that were handed out before.
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter param_id = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            param_id.SourceColumn = "ID";
            this.DataParams.Add("@ID", param_id);
            // No size is given to CreateParam here, although the column attribute declares 100
            // characters for Name.
            IDbDataParameter param_name = this.SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            param_name.SourceColumn = "Name";
            this.DataParams.Add("@Name", param_name);
            IDbDataParameter param_companyid = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            param_companyid.SourceColumn = "CompanyID";
            this.DataParams.Add("@CompanyID", param_companyid);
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
            // The keys must match those added in BuildDataParams exactly, or the value has no
            // parameter to go into.
            SetParameterValue(paramlist, "@ID", this._ID);
            SetParameterValue(paramlist, "@Name", this._Name);
            SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
        }
        #endregion

        /// <summary>
        /// InitializeObject runs first so the base state is set up from the source before the field
        /// copy raises change events.
        /// </summary>
        public virtual void Copy(Category existingobject)
        {
            this.InitializeObject(existingobject);
            // The cast picks the interface overload; without it this call would resolve back to
            // this method and recurse.
            this.Copy(((ICategory)(existingobject)));
        }
        
        /// <summary>
        /// This function will return a new object with the current objects fields.
        /// </summary>
        /// <remarks>
        /// This function calls the Copy method by default, but is defined in 
        /// */* with the actual type of the object instead of as a base method.
        /// </remarks>
        public virtual Category Copy()
        {
            // Always creates a plain Category, so a subclass calling this gets a base-type copy;
            // use Copy<T>() to keep the type.
            Category copy2 = new Category();
            copy2.Copy(this);
            return copy2;
        }
        
        public virtual T Copy<T>()
            where T : Category, new()
        {
            // T must have a public parameterless constructor, and its Copy(Category) override, if
            // any, is the one that runs.
            T copy2 = new T();
            copy2.Copy(this);
            return copy2;
        }
        
        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(Category));
        }
        
        /// <summary>
        /// Unlike Copy(Category), this skips InitializeObject and copies only the field values; a
        /// source that is not an ICategory throws InvalidCastException.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            this.Copy(((ICategory)(existing)));
        }
        
        /// <summary>
        /// Equivalent to Copy() but typed as PersistentObject so the base class can clone without
        /// knowing the concrete type.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            Category copy2 = new Category();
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
            // A non-null argument that is not an ICategory throws InvalidCastException instead of
            // returning false.
            return this.IsEqual(((ICategory)(copy)));
        }
    }
}
