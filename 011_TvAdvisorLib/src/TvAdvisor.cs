using System;
using System.Data;

using PersistentLib;

namespace TvAdvisorLib
{
    #region Table Class Definition

    /// <summary>
    /// Maps to the TvAdvisor table: one TV Advisor packet of a company under the TvAdvisor app.
    /// </summary>
    [Serializable()]
	[PersistentLib.Table( "TvAdvisor" )]
	public class TvAdvisor : PersistentTable, ITvAdvisor
	{
        #region Table Field Enumeration

        public enum Fields
        {
            _ID,
            _CompanyID,
            _Name,
            _AppID,
            _TemplateID
        }

		#endregion

        #region private data members
		
		protected Guid? _p_id;
        protected Guid? _p_companyid;
        protected string _p_name;
        protected Guid? _p_appid;
        protected Guid? _p_templateid;
				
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
		/// Name 
		/// </summary>
        [PersistentLib.Column("Name", typeof(string), 50)]
        [PersistentLib.Parameter("@Name", SqlDbType.NVarChar, 50, "Name")]
        public virtual string _Name
        {
            get
			{
                return _p_name;
			}
            set
			{
                 SendPropertyChanging("_Name", value);
                _p_name = value;
                SendPropertyChanged("_Name");
			}
        }

		/// <summary>
		/// AppID 
		/// </summary>
        [PersistentLib.Column("AppID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@AppID", SqlDbType.UniqueIdentifier, "AppID")]
        public virtual Guid? _AppID
        {
            get
			{
                return _p_appid;
			}
            set
			{
                 SendPropertyChanging("_AppID", value);
                _p_appid = value;
                SendPropertyChanged("_AppID");
			}
        }

		/// <summary>
		/// TemplateID 
		/// </summary>
        [PersistentLib.Column("TemplateID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@TemplateID", SqlDbType.UniqueIdentifier, "TemplateID")]
        public virtual Guid? _TemplateID
        {
            get
			{
                return _p_templateid;
			}
            set
			{
                 SendPropertyChanging("_TemplateID", value);
                _p_templateid = value;
                SendPropertyChanged("_TemplateID");
			}
        }
		#endregion
		#region table properties

		protected static string DefaultInsertQuery = "Insert into TvAdvisor ( ID, CompanyID, Name, AppID, TemplateID) Values ( @ID, @CompanyID, @Name, @AppID, @TemplateID )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, Name = @Name, AppID = @AppID, TemplateID = @TemplateID";

		/// <summary>
        /// This property returns the physical table name that this object is tied to.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "TvAdvisor";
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

        protected virtual void InternalCopy( TvAdvisor existingobject )
        {
            if( existingobject == null ) return;
            _p_id = existingobject._p_id;
            _p_companyid = existingobject._p_companyid;
            _p_name = existingobject._p_name;
            _p_appid = existingobject._p_appid;
            _p_templateid = existingobject._p_templateid;
        }

        /// <summary>
        /// This method will copy values from a persistable object that inherits from this
		/// object's interface. 
        /// </summary>
		public virtual void Copy( ITvAdvisor existingobject )
        {
            if( existingobject == null ) return;
             _ID = existingobject._ID;
             _CompanyID = existingobject._CompanyID;
             _Name = existingobject._Name;
             _AppID = existingobject._AppID;
             _TemplateID = existingobject._TemplateID;
        }

		/// <summary>
		/// This method will compare the properties with the existing object and return true or false
		/// based on whether they have the same value.
		/// </summary>
		public virtual bool IsEqual( ITvAdvisor existingobject )
        {
            if( existingobject == null ) return false;

            if(_ID != existingobject._ID ) return false;
            if(_CompanyID != existingobject._CompanyID ) return false;
            if(_Name != existingobject._Name ) return false;
            if(_AppID != existingobject._AppID ) return false;
            if(_TemplateID != existingobject._TemplateID ) return false;
            return true;
        }

		/// <summary>
		/// This method will fill the properties from the data row.
		/// </summary>
		public override void ParseRow( DataRow row )
		{
			_ID = (Guid?)GetRowValue( row, "ID" );
			_CompanyID = (Guid?)GetRowValue( row, "CompanyID" );
			_Name = (string)GetRowValue( row, "Name" );
			_AppID = (Guid?)GetRowValue( row, "AppID" );
			_TemplateID = (Guid?)GetRowValue( row, "TemplateID" );
         }

		/// <summary>
		/// This method will fill the properties of the item from the reader.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader )
		{
			((TvAdvisor)item)._ID = (Guid?)reader.GetField( "ID" );
			((TvAdvisor)item)._CompanyID = (Guid?)reader.GetField( "COMPANYID" );
			((TvAdvisor)item)._Name = (string)reader.GetField( "NAME" );
			((TvAdvisor)item)._AppID = (Guid?)reader.GetField( "APPID" );
			((TvAdvisor)item)._TemplateID = (Guid?)reader.GetField( "TEMPLATEID" );
         }

		/// <summary>
		/// This method will create the data row out of the properties, for consumption by the database routines.
		/// </summary>
		public override DataRow ToRow( DataRow row )
		{
			BeforeToRow(row);
			SetRowValue( row, "ID", _ID );
			SetRowValue( row, "CompanyID", _CompanyID );
			SetRowValue( row, "Name", _Name );
			SetRowValue( row, "AppID", _AppID );
			SetRowValue( row, "TemplateID", _TemplateID );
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

            IDbDataParameter p_Name = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            p_Name.SourceColumn = "Name";
            DataParams.Add("@Name", p_Name);

            IDbDataParameter p_AppID = SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
            p_AppID.SourceColumn = "AppID";
            DataParams.Add("@AppID", p_AppID);

            IDbDataParameter p_TemplateID = SqlFactory.CreateParam("@TemplateID", SqlDbType.UniqueIdentifier);
            p_TemplateID.SourceColumn = "TemplateID";
            DataParams.Add("@TemplateID", p_TemplateID);
        }

		/// <summary>
		/// This replaces the parameter values in the current parameter list, with the actual
        /// object properties.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue( paramlist, "@ID", _ID );
            SetParameterValue( paramlist, "@CompanyID", _CompanyID );
            SetParameterValue( paramlist, "@Name", _Name );
            SetParameterValue( paramlist, "@AppID", _AppID );
            SetParameterValue( paramlist, "@TemplateID", _TemplateID );
        }

		#endregion
		#region copy methods

		/// <summary>
		/// This method copies the existing object's properties to the current object.
		/// </summary>
		public virtual void Copy( TvAdvisor existingobject )
		{
			InitializeObject( existingobject );
			Copy( ( ITvAdvisor )existingobject );
		}

		/// <summary>
		/// This method creates a separate copy of this object.
		/// </summary>
		public virtual TvAdvisor Copy() {
			TvAdvisor obj = new TvAdvisor();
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
			Copy( ( ITvAdvisor )existing );
		}

		/// <summary>
		/// This creates a copy of the current object.
		/// </summary>
        public override PersistentObject GetCopy()
        {
            TvAdvisor obj = new TvAdvisor();
			obj.InitializeObject( this );
			obj.Copy( this );
			return obj;
        }

		public override bool IsEqual( PersistentObject copy )
		{
			return IsEqual( ( ITvAdvisor )copy );
		}

		#endregion
	}

	#endregion

}
