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
    [PersistentLib.Table("ButlerUserRole")]
    [Serializable]
    public class ButlerUserRole : PersistentTable, IButlerUserRole
    {
        #region "Variables"
		/// <summary>
		/// This represents the entity Guid to be persisted using an external table connector.
		/// </summary>
		protected System.Guid? _p_userid;
		
		/// <summary>
		/// This represents the entity Guid to be persisted using an external table connector.
		/// </summary>
		protected System.Guid? _p_roleid;
        #endregion
        
        #region "Sql Field Attributes"
		/// <summary>
		/// This represents the entity UserID to be persisted using an external table connector.
		/// </summary>
		[global::PersistentLib.Column("UserID", typeof(System.Guid?), false)]
		[global::PersistentLib.Parameter("@UserID", SqlDbType.UniqueIdentifier,"UserID")]
		public virtual System.Guid? _UserID
		{
			get { return _p_userid; }
			// Changing notice first, then the write, then the changed notice, as in every setter
			// of this class.
			set { SendPropertyChanging("_UserID", value); _p_userid = (System.Guid?)value; SendPropertyChanged("_UserID"); }
		}
		
		/// <summary>
		/// This represents the entity RoleID to be persisted using an external table connector.
		/// </summary>
		[global::PersistentLib.Column("RoleID", typeof(System.Guid?), false)]
		[global::PersistentLib.Parameter("@RoleID", SqlDbType.UniqueIdentifier,"RoleID")]
		public virtual System.Guid? _RoleID
		{
			get { return _p_roleid; }
			set { SendPropertyChanging("_RoleID", value); _p_roleid = (System.Guid?)value; SendPropertyChanged("_RoleID"); }
		}
        #endregion

        #region "Generic field identifiers"
        public enum Fields
        {
			_UserID,
			_RoleID
        }
        #endregion

        #region "Default insert and update queries"
        /// <summary>  
        /// Set of SQL commands required to insert a new instance onto the persistent storage.  
        /// </summary>  
        protected static string DefaultInsertQuery = "Insert into ButlerUserRole ( UserID, RoleID) Values ( @UserID, @RoleID )";
        /// <summary>  
        /// Set of SQL command fragments required to update an existing instance within the   
        /// persistent storage.  
        /// </summary>  
        protected static string DefaultUpdateSetQuery = "UserID = @UserID, RoleID = @RoleID";
        #endregion

        #region "Table and query construction properties"
        /// <summary>  
        /// This overrides the physicaltablename of PersistentObject  
        /// It indicates the name of the table to perform the operations on  
        /// on the persistent object implementation.  
        /// </summary>  
        public override string PhysicalTableName { get { return "ButlerUserRole"; } }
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
        protected virtual void InternalCopy(ButlerUserRole existingobject)
        {
            // A null source leaves both fields as they are.
            if (existingobject == null) return;
            // Direct field writes, so no property change notices are raised.
            _p_userid = existingobject._p_userid;
            _p_roleid = existingobject._p_roleid;
        }

        /// <summary>  
        /// This routine copies the object interface specified   
        /// </summary>  
        /// <param name="existingobject">Object which data will be copied from. </param>  
        public virtual void Copy(IButlerUserRole existingobject)
        {
            // A null source is ignored; otherwise both setters run and each raises its notices.
            if (existingobject == null) return;
            _UserID = existingobject._UserID;
            _RoleID = existingobject._RoleID;
        }
        /// <summary>  
        /// This routine compares the current object instance with the one specified by parameters  
        /// and returns a Boolean value indicating if the objects are identical.  
        /// </summary>  
        /// <param name="existingobject">Object which will be compared. </param>  
        public virtual bool IsEqual(IButlerUserRole existingobject)
        {
            if (existingobject == null) return false;
            // Null equals null, null differs from any Guid, and two set Guids are compared by
            // value.
            if ((_UserID.HasValue != existingobject._UserID.HasValue) || (_UserID.HasValue &&
                                                                        (_UserID.GetValueOrDefault() != existingobject._UserID.GetValueOrDefault()))) return false;
            if ((_RoleID.HasValue != existingobject._RoleID.HasValue) || (_RoleID.HasValue &&
                                                                        (_RoleID.GetValueOrDefault() != existingobject._RoleID.GetValueOrDefault()))) return false;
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
			// Both columns must be in the row, and each value must cast to a nullable Guid.
			_UserID = (System.Guid?)PersistentObject.GetRowValue(row, "UserID");
			_RoleID = (System.Guid?)PersistentObject.GetRowValue(row, "RoleID");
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
			((ButlerUserRole) item)._UserID = (System.Guid?)reader.GetField("USERID");
			((ButlerUserRole) item)._RoleID = (System.Guid?)reader.GetField("ROLEID");
        }
        /// <summary>  
        /// This implements a populate function. Any values specified within  
        /// this object instance will be used to initialize the  
        /// database row specified.  
        /// </summary>  
        /// <param name="row">DataRow to determine values for this instance.</param>  
        public override DataRow ToRow(DataRow row)
        {
            // Hook order: BeforeToRow, both columns, then AfterToRow.
            this.BeforeToRow(row);
			PersistentObject.SetRowValue(row, "UserID", _UserID);
			PersistentObject.SetRowValue(row, "RoleID", _RoleID);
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
            // Replaces any earlier DataParams; the keys must match the placeholders in the insert
            // and update texts.
            DataParams = new SqlParamDictionary();
            	IDbDataParameter param_UserID = SqlFactory.CreateParam("@UserID",SqlDbType.UniqueIdentifier);
				param_UserID.SourceColumn = "UserID";
			DataParams.Add("@UserID",param_UserID);
			IDbDataParameter param_RoleID = SqlFactory.CreateParam("@RoleID",SqlDbType.UniqueIdentifier);
				param_RoleID.SourceColumn = "RoleID";
			DataParams.Add("@RoleID",param_RoleID);
        }
        /// <summary>  
        /// Updates the data parameters values to those that are   
        /// currently defined for this object instance.  
        /// </summary>  
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
			// Both keys must already be present from BuildDataParams.
			PersistentObject.SetParameterValue(paramlist, "@UserID", _UserID);
			PersistentObject.SetParameterValue(paramlist, "@RoleID", _RoleID);
        }
        /// <summary>  
        /// Performs a copy of the data within the parameter into this object  
        /// instance. This is to only be used to implement a unique copy function.  
        /// This routine does not effect any persistent storage.  
        /// </summary>  
        /// <param name="existingobject">Object to copy current object data from.</param>  
        public virtual void Copy(ButlerUserRole existingobject)
        {
            // Base state is taken from the source first, then both values are copied through the
            // setters.
            InitializeObject((PersistentObject)existingobject);
            Copy((IButlerUserRole)existingobject);
        }
        /// <summary>  
        /// This routine will return a new instance of this object with all values  
        /// copied from the current object instance. Removes the need to do   
        /// individual casts each time a copy is needed.  
        /// </summary>  
        /// <returns>A new version of this object instantiated with all values populated.</returns>  
        public virtual ButlerUserRole Copy()
        {
            ButlerUserRole copy = new ButlerUserRole();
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
        public virtual T Copy<T>() where T : ButlerUserRole, new()
        {
            // Only UserID and RoleID and the base state are copied into T, even when T is a
            // subclass.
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
            XmlSerializer xSerial = new XmlSerializer(typeof(ButlerUserRole));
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
            // A source that is not an IButlerUserRole throws InvalidCastException.
            this.Copy((IButlerUserRole)(object)existing);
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
            ButlerUserRole copy = new ButlerUserRole();
            copy.InitializeObject(this);
            // Copy(ButlerUserRole) calls InitializeObject again, so the base state is set twice
            // from the same instance.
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
            // A source of another type throws on the cast; a null source returns false.
            return IsEqual((IButlerUserRole)(object)copy);
        }
        #endregion

    }
}
