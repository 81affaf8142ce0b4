using System;
using System.Data;

using PersistentLib;

namespace TvAdvisorLib
{
    #region Table Class Definition

    /// <summary>
    /// Maps to the TvAdvisorGroup table. A row with no ParentID heads a group with its device (the
    /// parent TV); a row with a ParentID puts its device into that group as a child TV. DataJson
    /// holds the device's size and resolution (TvAdvisorDeviceDataJson).
    /// </summary>
    [Serializable()]
	[PersistentLib.Table( "TvAdvisorGroup" )]
	public class TvAdvisorGroup : PersistentTable, ITvAdvisorGroup
	{
        #region Table Field Enumeration

        public enum Fields
        {
            _ID,
            _CompanyID,
            _ParentID,
            _DeviceID,
            _DataJson
        }

		#endregion

        #region private data members
		
		protected Guid? _p_id;
        protected Guid? _p_companyid;
        protected Guid? _p_parentid;
        protected Guid? _p_deviceid;
        protected string _p_datajson;
				
		#endregion
		#region public properties

        /// <summary>
		/// ID 
		/// </summary>
        [PersistentLib.Column("ID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual Guid? _ID
        {
            get
			{
                return _p_id;
			}
            set
			{
                 SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
			}
        }

		/// <summary>
		/// CompanyID 
		/// </summary>
        [PersistentLib.Column("CompanyID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
        public virtual Guid? _CompanyID
        {
            get
			{
                return _p_companyid;
			}
            set
			{
                 SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
			}
        }

		/// <summary>
		/// ParentID 
		/// </summary>
        [PersistentLib.Column("ParentID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@ParentID", SqlDbType.UniqueIdentifier, "ParentID")]
        public virtual Guid? _ParentID
        {
            get
			{
                return _p_parentid;
			}
            set
			{
                 SendPropertyChanging("_ParentID", value);
                _p_parentid = value;
                SendPropertyChanged("_ParentID");
			}
        }

		/// <summary>
		/// DeviceID 
		/// </summary>
        [PersistentLib.Column("DeviceID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
        public virtual Guid? _DeviceID
        {
            get
			{
                return _p_deviceid;
			}
            set
			{
                 SendPropertyChanging("_DeviceID", value);
                _p_deviceid = value;
                SendPropertyChanged("_DeviceID");
			}
        }

		/// <summary>
		/// DataJson 
		/// </summary>
        [PersistentLib.Column("DataJson", typeof(string), 2147483647)]
        [PersistentLib.Parameter("@DataJson", SqlDbType.NVarChar, 2147483647, "DataJson")]
        public virtual string _DataJson
        {
            get
			{
                return _p_datajson;
			}
            set
			{
                 SendPropertyChanging("_DataJson", value);
                _p_datajson = value;
                SendPropertyChanged("_DataJson");
			}
        }
		#endregion
		#region table properties

		protected static string DefaultInsertQuery = "Insert into TvAdvisorGroup ( ID, CompanyID, ParentID, DeviceID, DataJson) Values ( @ID, @CompanyID, @ParentID, @DeviceID, @DataJson )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, ParentID = @ParentID, DeviceID = @DeviceID, DataJson = @DataJson";

		/// <summary>
        /// This property returns the physical table name that this object is tied to.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "TvAdvisorGroup";
			}
		}
		/// <summary>
		/// InsertCommandText is the Insert query we will use to happily do our
		/// inserting - based on the initial user input data.
		/// </summary>
		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}

		/// <summary>
		/// UpdateCommandSetText is the Sql we run when this record is being saved to the
		/// database AFTER the initial insert - and presumably AFTER some changes have been
		/// made to the object. This is the first part (the set values) part - user criteria
		/// is not included.
		/// </summary>
		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}

	    #endregion
        #region work methods

        protected virtual void InternalCopy( TvAdvisorGroup existingobject )
        {
            if( existingobject == null ) return;
            _p_id = existingobject._p_id;
            _p_companyid = existingobject._p_companyid;
            _p_parentid = existingobject._p_parentid;
            _p_deviceid = existingobject._p_deviceid;
            _p_datajson = existingobject._p_datajson;
        }

        /// <summary>
        /// This method will copy values from a persistable object that inherits from this
		/// object's interface. 
        /// </summary>
		public virtual void Copy( ITvAdvisorGroup existingobject )
        {
            if( existingobject == null ) return;
             _ID = existingobject._ID;
             _CompanyID = existingobject._CompanyID;
             _ParentID = existingobject._ParentID;
             _DeviceID = existingobject._DeviceID;
             _DataJson = existingobject._DataJson;
        }

		/// <summary>
		/// This method will compare the properties with the existing object and return true or false
		/// based on whether they have the same value.
		/// </summary>
		public virtual bool IsEqual( ITvAdvisorGroup existingobject )
        {
            if( existingobject == null ) return false;

            if(_ID != existingobject._ID ) return false;
            if(_CompanyID != existingobject._CompanyID ) return false;
            if(_ParentID != existingobject._ParentID ) return false;
            if(_DeviceID != existingobject._DeviceID ) return false;
            if(_DataJson != existingobject._DataJson ) return false;
            return true;
        }

		/// <summary>
		/// This method will fill the properties from the data row.
		/// </summary>
		public override void ParseRow( DataRow row )
		{
			_ID = (Guid?)GetRowValue( row, "ID" );
			_CompanyID = (Guid?)GetRowValue( row, "CompanyID" );
			_ParentID = (Guid?)GetRowValue( row, "ParentID" );
			_DeviceID = (Guid?)GetRowValue( row, "DeviceID" );
			_DataJson = (string)GetRowValue( row, "DataJson" );
         }

		/// <summary>
		/// This method will fill the properties of the item from the reader.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader )
		{
			((TvAdvisorGroup)item)._ID = (Guid?)reader.GetField( "ID" );
			((TvAdvisorGroup)item)._CompanyID = (Guid?)reader.GetField( "COMPANYID" );
			((TvAdvisorGroup)item)._ParentID = (Guid?)reader.GetField( "PARENTID" );
			((TvAdvisorGroup)item)._DeviceID = (Guid?)reader.GetField( "DEVICEID" );
			((TvAdvisorGroup)item)._DataJson = (string)reader.GetField( "DATAJSON" );
         }

		/// <summary>
		/// This method will create the data row out of the properties, for consumption by the database routines.
		/// </summary>
		public override DataRow ToRow( DataRow row )
		{
			BeforeToRow(row);
			SetRowValue( row, "ID", _ID );
			SetRowValue( row, "CompanyID", _CompanyID );
			SetRowValue( row, "ParentID", _ParentID );
			SetRowValue( row, "DeviceID", _DeviceID );
			SetRowValue( row, "DataJson", _DataJson );
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// This builds all the sqlparameters for the overall object.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();

            IDbDataParameter p_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            p_ID.SourceColumn = "ID";
            DataParams.Add("@ID", p_ID);

            IDbDataParameter p_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            p_CompanyID.SourceColumn = "CompanyID";
            DataParams.Add("@CompanyID", p_CompanyID);

            IDbDataParameter p_ParentID = SqlFactory.CreateParam("@ParentID", SqlDbType.UniqueIdentifier);
            p_ParentID.SourceColumn = "ParentID";
            DataParams.Add("@ParentID", p_ParentID);

            IDbDataParameter p_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            p_DeviceID.SourceColumn = "DeviceID";
            DataParams.Add("@DeviceID", p_DeviceID);

            IDbDataParameter p_DataJson = SqlFactory.CreateParam("@DataJson", SqlDbType.NVarChar);
            p_DataJson.SourceColumn = "DataJson";
            DataParams.Add("@DataJson", p_DataJson);
        }

		/// <summary>
		/// This replaces the parameter values in the current parameter list, with the actual
        /// object properties.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue( paramlist, "@ID", _ID );
            SetParameterValue( paramlist, "@CompanyID", _CompanyID );
            SetParameterValue( paramlist, "@ParentID", _ParentID );
            SetParameterValue( paramlist, "@DeviceID", _DeviceID );
            SetParameterValue( paramlist, "@DataJson", _DataJson );
        }

		#endregion
		#region copy methods

		/// <summary>
		/// This method copies the existing object's properties to the current object.
		/// </summary>
		public virtual void Copy( TvAdvisorGroup existingobject )
		{
			InitializeObject( existingobject );
			Copy( ( ITvAdvisorGroup )existingobject );
		}

		/// <summary>
		/// This method creates a separate copy of this object.
		/// </summary>
		public virtual TvAdvisorGroup Copy() {
			TvAdvisorGroup obj = new TvAdvisorGroup();
			obj.Copy( this );
			return obj;
		}

		#endregion
		#region PersistObject interface

		/// <summary>
		/// This copies the specified object's properties to this object.
		/// </summary>
		public override void CopyDataFrom( PersistentObject existing )
		{
			Copy( ( ITvAdvisorGroup )existing );
		}

		/// <summary>
		/// This creates a copy of the current object.
		/// </summary>
        public override PersistentObject GetCopy()
        {
            TvAdvisorGroup obj = new TvAdvisorGroup();
			obj.InitializeObject( this );
			obj.Copy( this );
			return obj;
        }

		public override bool IsEqual( PersistentObject copy )
		{
			return IsEqual( ( ITvAdvisorGroup )copy );
		}

		#endregion
	}

	#endregion

}
