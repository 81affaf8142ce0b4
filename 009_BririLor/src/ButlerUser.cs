using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Generic;
using PersistentLib;
using BririLor;

namespace BririLor
{
    /// <summary>  
    /// This is a persistent object class. It is used to store values and information  
    /// for the corresponding database table <see cref="PersistentLib.TableAttribute">TableAttribute</see>
    /// It is intended for you to define the populate and commit methods in the   
    /// corresponding persistent DB object  
    /// </summary>  
    [PersistentLib.Table("ButlerUser")]
    [Serializable]
    public class ButlerUser : PersistentTable, IButlerUser
    {
        #region "Variables"
		/// <summary>
		/// This represents the entity Guid to be persisted using an external table connector.
		/// </summary>
		protected System.Guid? _p_id;
		
		/// <summary>
		/// This represents the entity Guid to be persisted using an external table connector.
		/// </summary>
		protected System.Guid? _p_branchid;
		/// <summary>
		/// This represents the entity nvarchar to be persisted using an external table connector.
		/// </summary>
		protected string _p_email;
		/// <summary>
		/// This represents the entity nvarchar to be persisted using an external table connector.
		/// </summary>
		protected string _p_password;
		/// <summary>
		/// This represents the entity nvarchar to be persisted using an external table connector.
		/// </summary>
		protected string _p_comid;
		/// <summary>
		/// This represents the entity bit to be persisted using an external table connector.
		/// </summary>
		protected System.Boolean? _p_passchanged;
		/// <summary>
		/// This represents the entity nvarchar to be persisted using an external table connector.
		/// </summary>
		protected string _p_name;
        #endregion
        
        #region "Sql Field Attributes"
		/// <summary>
		/// This represents the entity ID to be persisted using an external table connector.
		/// </summary>
		[global::PersistentLib.Column("ID", typeof(System.Guid?), false)]
		[global::PersistentLib.Parameter("@ID", SqlDbType.UniqueIdentifier,"ID")]
		public virtual System.Guid? _ID
		{
			get { return _p_id; }
			// Raises the changing notice before the field is written and the changed notice after,
			// so listeners see the old value first and the new one second; the same order holds
			// for every setter in these classes.
			set { SendPropertyChanging("_ID", value); _p_id = (System.Guid?)value; SendPropertyChanged("_ID"); }
		}
		
		/// <summary>
		/// This represents the entity BranchID to be persisted using an external table connector.
		/// </summary>
		[global::PersistentLib.Column("BranchID", typeof(System.Guid?), false)]
		[global::PersistentLib.Parameter("@BranchID", SqlDbType.UniqueIdentifier,"BranchID")]
		public virtual System.Guid? _BranchID
		{
			get { return _p_branchid; }
			set { SendPropertyChanging("_BranchID", value); _p_branchid = (System.Guid?)value; SendPropertyChanged("_BranchID"); }
		}
		
		/// <summary>
		/// This represents the entity Email to be persisted using an external table connector.
		/// </summary>
		[global::PersistentLib.Column("Email", typeof(string), 50)]
		[global::PersistentLib.Parameter("@Email", SqlDbType.NVarChar,50,"Email")]
		public virtual string _Email
		{
			get { return _p_email; }
			set { SendPropertyChanging("_Email", value); _p_email = (string)value; SendPropertyChanged("_Email"); }
		}
		
		/// <summary>
		/// This represents the entity Password to be persisted using an external table connector.
		/// </summary>
		[global::PersistentLib.Column("Password", typeof(string), 200)]
		[global::PersistentLib.Parameter("@Password", SqlDbType.NVarChar,200,"Password")]
		public virtual string _Password
		{
			get { return _p_password; }
			set { SendPropertyChanging("_Password", value); _p_password = (string)value; SendPropertyChanged("_Password"); }
		}
		
		/// <summary>
		/// This represents the entity ComID to be persisted using an external table connector.
		/// </summary>
		[global::PersistentLib.Column("ComID", typeof(string), 300)]
		[global::PersistentLib.Parameter("@ComID", SqlDbType.NVarChar,300,"ComID")]
		public virtual string _ComID
		{
			get { return _p_comid; }
			set { SendPropertyChanging("_ComID", value); _p_comid = (string)value; SendPropertyChanged("_ComID"); }
		}
		
		/// <summary>
		/// This represents the entity PassChanged to be persisted using an external table connector.
		/// </summary>
		[global::PersistentLib.Column("PassChanged", typeof(System.Boolean?), false)]
		[global::PersistentLib.Parameter("@PassChanged", SqlDbType.Bit,"PassChanged")]
		public virtual System.Boolean? _PassChanged
		{
			get { return _p_passchanged; }
			set { SendPropertyChanging("_PassChanged", value); _p_passchanged = (System.Boolean?)value; SendPropertyChanged("_PassChanged"); }
		}
		
		/// <summary>
		/// This represents the entity Name to be persisted using an external table connector.
		/// </summary>
		[global::PersistentLib.Column("Name", typeof(string), 100)]
		[global::PersistentLib.Parameter("@Name", SqlDbType.NVarChar,100,"Name")]
		public virtual string _Name
		{
			get { return _p_name; }
			set { SendPropertyChanging("_Name", value); _p_name = (string)value; SendPropertyChanged("_Name"); }
		}
        #endregion

        #region "Generic field identifiers"
        public enum Fields
        {
			_ID,
			_BranchID,
			_Email,
			_Password,
			_ComID,
			_PassChanged,
			_Name
        }
        #endregion

        #region "Default insert and update queries"
        /// <summary>  
        /// Set of SQL commands required to insert a new instance onto the persistent storage.  
        /// </summary>  
        protected static string DefaultInsertQuery = "Insert into ButlerUser ( ID, BranchID, Email, Password, ComID, PassChanged, Name) Values ( @ID, @BranchID, @Email, @Password, @ComID, @PassChanged, @Name )";
        /// <summary>  
        /// Set of SQL command fragments required to update an existing instance within the   
        /// persistent storage.  
        /// </summary>  
        protected static string DefaultUpdateSetQuery = "ID = @ID, BranchID = @BranchID, Email = @Email, Password = @Password, ComID = @ComID, PassChanged = @PassChanged, Name = @Name";
        #endregion

        #region "Table and query construction properties"
        /// <summary>  
        /// This overrides the physicaltablename of PersistentObject  
        /// It indicates the name of the table to perform the operations on  
        /// on the persistent object implementation.  
        /// </summary>  
        public override string PhysicalTableName { get { return "ButlerUser"; } }
        /// <summary>  
        /// inserts the insert statement.  
        /// </summary>  
        public override string InsertCommandText { get { return DefaultInsertQuery; } }
        /// <summary>  
        /// sets the updatecommandset of the insert command  
        /// </summary>  
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
        #endregion

        #region "Basic Data Operation Functions"
        /// <summary>  
        /// This routine copies the field values of the object implementation specified   
        /// directly, without raising property change notifications.  
        /// </summary>  
        /// <param name="existingobject">Object which data will be copied from. </param>  
        protected virtual void InternalCopy(ButlerUser existingobject)
        {
            // A null source leaves every field untouched instead of clearing them.
            if (existingobject == null) return;
            // Writes the backing fields directly, so no SendPropertyChanging or
            // SendPropertyChanged fires for any of the seven fields.
            _p_id = existingobject._p_id;
            _p_branchid = existingobject._p_branchid;
            _p_email = existingobject._p_email;
            _p_password = existingobject._p_password;
            _p_comid = existingobject._p_comid;
            _p_passchanged = existingobject._p_passchanged;
            _p_name = existingobject._p_name;
        }

        /// <summary>  
        /// This routine copies the object interface specified   
        /// </summary>  
        /// <param name="existingobject">Object which data will be copied from. </param>  
        public virtual void Copy(IButlerUser existingobject)
        {
            // A null source is ignored, so the target keeps its current values and no change
            // notices are raised.
            if (existingobject == null) return;
            // Goes through the setters, so each of the seven fields raises a changing and a
            // changed notice even when the value is the same.
            _ID = existingobject._ID;
            _BranchID = existingobject._BranchID;
            _Email = existingobject._Email;
            _Password = existingobject._Password;
            _ComID = existingobject._ComID;
            _PassChanged = existingobject._PassChanged;
            _Name = existingobject._Name;
        }
        /// <summary>  
        /// This routine compares the current object instance with the one specified by parameters  
        /// and returns a Boolean value indicating if the objects are identical.  
        /// </summary>  
        /// <param name="existingobject">Object which will be compared. </param>  
        public virtual bool IsEqual(IButlerUser existingobject)
        {
            if (existingobject == null) return false;
            // Two null IDs count as equal; a null and a set ID differ, and two set IDs are
            // compared by Guid value.
            if ((_ID.HasValue != existingobject._ID.HasValue) || (_ID.HasValue &&
                                                                        (_ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault()))) return false;
            if ((_BranchID.HasValue != existingobject._BranchID.HasValue) || (_BranchID.HasValue &&
                                                                        (_BranchID.GetValueOrDefault() != existingobject._BranchID.GetValueOrDefault()))) return false;
            // String inequality here is by value and case-sensitive, so "A@x" and "a@x" make the
            // records differ; null equals only null.
            if ((_Email != existingobject._Email)) return false;
            if ((_Password != existingobject._Password)) return false;
            if ((_ComID != existingobject._ComID)) return false;
            // GetValueOrDefault alone would treat null as false, so the HasValue check keeps null
            // and false apart.
            if ((_PassChanged.GetValueOrDefault() != existingobject._PassChanged.GetValueOrDefault() ||
				(_PassChanged.HasValue != existingobject._PassChanged.HasValue))) return false;
            if ((_Name != existingobject._Name)) return false;
            return true;
        }
        /// <summary>    
        /// This implements a populate function. Any values specified within  
        /// the parameter row will be used to assign values to  
        /// the corresponding values on this instance  
        /// </summary>  
        /// <param name="row">DataRow to determine values for this instance.</param>  
        public override void ParseRow(System.Data.DataRow row)
        {
			// Every column named here must exist in the row, and each value is cast straight to
			// the property type, so a column of another type fails the cast.
			_ID = (System.Guid?)PersistentObject.GetRowValue(row, "ID");
			_BranchID = (System.Guid?)PersistentObject.GetRowValue(row, "BranchID");
			_Email = (string)PersistentObject.GetRowValue(row, "Email");
			_Password = (string)PersistentObject.GetRowValue(row, "Password");
			_ComID = (string)PersistentObject.GetRowValue(row, "ComID");
			_PassChanged = (System.Boolean?)PersistentObject.GetRowValue(row, "PassChanged");
			_Name = (string)PersistentObject.GetRowValue(row, "Name");
        }
        /// <summary>  
        /// This implements a populate function. Using the readerwrapper  
        /// specified, it reads the current values and assigns them to the  
        /// current object instance specified.  
        /// </summary>  
        /// <param name="item">Object instance to be updated based on reader.</param>  
        /// <param name="reader">ReaderWrapper to determine values for this instance.</param>  
        public override void ReadReader(PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
			((ButlerUser) item)._ID = (System.Guid?)reader.GetField("ID");
			((ButlerUser) item)._BranchID = (System.Guid?)reader.GetField("BRANCHID");
			((ButlerUser) item)._Email = (string)reader.GetField("EMAIL");
			((ButlerUser) item)._Password = (string)reader.GetField("PASSWORD");
			((ButlerUser) item)._ComID = (string)reader.GetField("COMID");
			((ButlerUser) item)._PassChanged = (System.Boolean?)reader.GetField("PASSCHANGED");
			((ButlerUser) item)._Name = (string)reader.GetField("NAME");
        }
        /// <summary>  
        /// This implements a populate function. Any values specified within  
        /// this object instance will be used to initialize the  
        /// database row specified.  
        /// </summary>  
        /// <param name="row">DataRow to determine values for this instance.</param>  
        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow runs before any column is written and AfterToRow after all seven, so
            // overrides of either hook see the row before and after this object's values.
            this.BeforeToRow(row);
			// Column names here match ParseRow, so a row written by ToRow can be read back by
			// ParseRow with the same values.
			PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentObject.SetRowValue(row, "BranchID", _BranchID);
			PersistentObject.SetRowValue(row, "Email", _Email);
			PersistentObject.SetRowValue(row, "Password", _Password);
			PersistentObject.SetRowValue(row, "ComID", _ComID);
			PersistentObject.SetRowValue(row, "PassChanged", _PassChanged);
			PersistentObject.SetRowValue(row, "Name", _Name);
            this.AfterToRow(row);
            return row;
        }
        /// <summary>  
        /// This routine populates the parameters/values pairs contained within  
        /// the object instance.  
        /// This is used for insert and update operations to prepare the list of  
        /// dataparameters/values that will define the Sql statement.  
        /// </summary>  
        public override void BuildDataParams()
        {
            // Replaces any earlier parameter set, so parameters built before this call are no
            // longer in DataParams.
            DataParams = new SqlParamDictionary();
            	// The keys added here must match the placeholders in DefaultInsertQuery and
            	// DefaultUpdateSetQuery and the names used in UpdateDataParameters.
            	IDbDataParameter param_ID = SqlFactory.CreateParam("@ID",SqlDbType.UniqueIdentifier);
				param_ID.SourceColumn = "ID";
			DataParams.Add("@ID",param_ID);
			IDbDataParameter param_BranchID = SqlFactory.CreateParam("@BranchID",SqlDbType.UniqueIdentifier);
				param_BranchID.SourceColumn = "BranchID";
			DataParams.Add("@BranchID",param_BranchID);
			// No size is passed here, although the column attributes give lengths of 50, 200, 300
			// and 100 for the text fields.
			IDbDataParameter param_Email = SqlFactory.CreateParam("@Email",SqlDbType.NVarChar);
				param_Email.SourceColumn = "Email";
			DataParams.Add("@Email",param_Email);
			IDbDataParameter param_Password = SqlFactory.CreateParam("@Password",SqlDbType.NVarChar);
				param_Password.SourceColumn = "Password";
			DataParams.Add("@Password",param_Password);
			IDbDataParameter param_ComID = SqlFactory.CreateParam("@ComID",SqlDbType.NVarChar);
				param_ComID.SourceColumn = "ComID";
			DataParams.Add("@ComID",param_ComID);
			IDbDataParameter param_PassChanged = SqlFactory.CreateParam("@PassChanged",SqlDbType.Bit);
				param_PassChanged.SourceColumn = "PassChanged";
			DataParams.Add("@PassChanged",param_PassChanged);
			IDbDataParameter param_Name = SqlFactory.CreateParam("@Name",SqlDbType.NVarChar);
				param_Name.SourceColumn = "Name";
			DataParams.Add("@Name",param_Name);
        }
        /// <summary>  
        /// Updates the data parameters values to those that are   
        /// currently defined for this object instance.  
        /// </summary>  
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
			// Each key must already be in paramlist from BuildDataParams.
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
			PersistentObject.SetParameterValue(paramlist, "@Email", _Email);
			PersistentObject.SetParameterValue(paramlist, "@Password", _Password);
			PersistentObject.SetParameterValue(paramlist, "@ComID", _ComID);
			PersistentObject.SetParameterValue(paramlist, "@PassChanged", _PassChanged);
			PersistentObject.SetParameterValue(paramlist, "@Name", _Name);
        }
        /// <summary>  
        /// Performs a copy of the data within the parameter into this object  
        /// instance. This is to only be used to implement a unique copy function.  
        /// This routine does not effect any persistent storage.  
        /// </summary>  
        /// <param name="existingobject">Object to copy current object data from.</param>  
        public virtual void Copy(ButlerUser existingobject)
        {
            // InitializeObject runs before the values are copied, so the values set from the
            // source are not overwritten by the initialization.
            InitializeObject((PersistentObject)existingobject);
            Copy((IButlerUser)existingobject);
        }
        /// <summary>  
        /// This routine will return a new instance of this object with all values  
        /// copied from the current object instance. Removes the need to do   
        /// individual casts each time a copy is needed.  
        /// </summary>  
        /// <returns>A new version of this object instantiated with all values populated.</returns>  
        public virtual ButlerUser Copy()
        {
            // The new instance takes both the source's base state, through InitializeObject, and
            // all seven field values.
            ButlerUser copy = new ButlerUser();
            copy.Copy(this);
            return copy;
        }
        /// <summary>  
        /// This routine will return a new instance of this object with all values  
        /// copied from the current object instance. Removes the need to do   
        /// individual casts each time a copy is needed.  
        /// </summary>  
        /// <typeparam name="T"> The type of objet to return as the copy. </typeparam>  
        /// <returns>A new version of this object instantiated with all values populated.</returns>  
        public virtual T Copy<T>() where T : ButlerUser, new()
        {
            // T may be a subclass, but only the fields declared on ButlerUser and the base state
            // are copied into it.
            T copy = new T();
            copy.Copy(this);
            return copy;
        }
        /// <summary>  
        /// This implementes the obtaining of the XML serializer for  
        /// this specific type of Persistent Class. This allows the  
        /// class values to be serialized to an XML form  
        /// </summary>  
        /// <returns>An XMLserializer specific to this type of object.</returns>  
        private XmlSerializer GetXmlSerializer()
        {
            XmlSerializer xSerial = new XmlSerializer(typeof(ButlerUser));
            return xSerial;
        }
        /// <summary>  
        /// This overrides the default copy function for copying data  
        /// from a compatible table to this table.  
        /// Under normal circumstances, this function should only be called   
        /// from Copy, or from derived functions that call it to keep the  
        /// types consistent.  
        /// </summary>  
        /// <param name="existing">Object to copy data from, must be compatible.</param>  
        public override void CopyDataFrom(PersistentObject existing)
        {
            // The cast through object throws InvalidCastException when the source does not
            // implement IButlerUser; a null source passes the cast and copies nothing.
            this.Copy((IButlerUser)(object)existing);
        }
        /// <summary>  
        /// This routine will return a new instance of this object, initialized  
        /// through the initialization method within Persistent Object and  
        /// populated with the values of the current instance.  
        /// This function is mainly used by the sorting algorithms to peform comparisons on objects   
        /// of unknown type  
        /// </summary>  
        /// <returns>A new instance of this object with all values copied.</returns>  
        public override PersistentLib.PersistentObject GetCopy()
        {
            ButlerUser copy = new ButlerUser();
            // InitializeObject runs here and again inside Copy(ButlerUser), so the base state is
            // set from this instance twice.
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }
        /// <summary>  
        /// This routine will return whether the table instance specified   
        /// will be considered equal to the current instance.  
        /// This function is mainly used by the sorting algorithms to peform comparisons on objects   
        /// of unknown type  
        /// </summary>  
        /// <returns>A value indicating whether the parameter is equal to this instance.</returns>  
        public override bool IsEqual(PersistentLib.PersistentObject copy)
        {
            // Like CopyDataFrom, a source of another persistent type throws on the cast; a null
            // source returns false.
            return IsEqual((IButlerUser)(object)copy);
        }
        #endregion

    }
}
