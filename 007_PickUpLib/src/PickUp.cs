using System;
using System.Data;
using System.Xml.Serialization;

using PersistentLib;

namespace PickUpLib
{
    #region Table Class Definition

    /// <summary>
    /// Maps to the PickUp table. Each column appears in several places: the property attributes,
    /// both SQL strings, BuildDataParams, UpdateDataParameters, ParseRow, ReadReader, ToRow, both
    /// copy routines and IsEqual. Adding or renaming a column means updating every one of them.
    /// </summary>
    [Serializable()]
	[PersistentLib.Table( "PickUp" )]
	public class PickUp : PersistentTable, IPickUp
	{
        #region Table Field Enumeration

        /// <summary>
        /// Members are in the same order as the columns in the insert and update statements.
        /// </summary>
        public enum Fields
        {
            _ID,
            _SecID,
            _CompanyID,
            _Name,
            _AppID,
            _TemplateID,
            _CurrencyID,
            _SplitWindow,
            _VideoOnlyMode
        }

		#endregion

        #region private data members
		
		protected Guid? _p_id;
        protected Guid? _p_secid;
        protected Guid? _p_companyid;
        /// <summary>
        /// Persisted as NVarChar(50), according to the column and parameter attributes.
        /// </summary>
        protected string _p_name;
        protected Guid? _p_appid;
        protected Guid? _p_templateid;
        protected Guid? _p_currencyid;
        protected bool? _p_splitwindow;
        protected bool? _p_videoonlymode;
				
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
                 // The changing notification is raised while the old value is still in place, and
                 // the changed notification only after the assignment. Listeners can therefore see
                 // both the before and after states.
                 SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
			}
        }

		/// <summary>
		/// SecID 
		/// </summary>
        [PersistentLib.Column("SecID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@SecID", SqlDbType.UniqueIdentifier, "SecID")]
        public virtual Guid? _SecID
        {
            get
			{
                return _p_secid;
			}
            set
			{
                 SendPropertyChanging("_SecID", value);
                _p_secid = value;
                SendPropertyChanged("_SecID");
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

		/// <summary>
		/// CurrencyID 
		/// </summary>
        [PersistentLib.Column("CurrencyID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@CurrencyID", SqlDbType.UniqueIdentifier, "CurrencyID")]
        public virtual Guid? _CurrencyID
        {
            get
			{
                return _p_currencyid;
			}
            set
			{
                 SendPropertyChanging("_CurrencyID", value);
                _p_currencyid = value;
                SendPropertyChanged("_CurrencyID");
			}
        }

		/// <summary>
		/// SplitWindow 
		/// </summary>
        [PersistentLib.Column("SplitWindow", typeof(bool?), false)]
        [PersistentLib.Parameter("@SplitWindow", SqlDbType.Bit, "SplitWindow")]
        public virtual bool? _SplitWindow
        {
            get
			{
                return _p_splitwindow;
			}
            set
			{
                 SendPropertyChanging("_SplitWindow", value);
                _p_splitwindow = value;
                SendPropertyChanged("_SplitWindow");
			}
        }

		/// <summary>
		/// VideoOnlyMode 
		/// </summary>
        [PersistentLib.Column("VideoOnlyMode", typeof(bool?), false)]
        [PersistentLib.Parameter("@VideoOnlyMode", SqlDbType.Bit, "VideoOnlyMode")]
        public virtual bool? _VideoOnlyMode
        {
            get
			{
                return _p_videoonlymode;
			}
            set
			{
                 SendPropertyChanging("_VideoOnlyMode", value);
                _p_videoonlymode = value;
                SendPropertyChanged("_VideoOnlyMode");
			}
        }
		#endregion
		#region table properties

		protected static string DefaultInsertQuery = "Insert into PickUp ( ID, SecID, CompanyID, Name, AppID, TemplateID, CurrencyID, SplitWindow, VideoOnlyMode) Values ( @ID, @SecID, @CompanyID, @Name, @AppID, @TemplateID, @CurrencyID, @SplitWindow, @VideoOnlyMode )";
		/// <summary>
		/// This is only the SET clause, and it rewrites ID along with everything else. The row is
		/// chosen by criteria appended outside this class.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, SecID = @SecID, CompanyID = @CompanyID, Name = @Name, AppID = @AppID, TemplateID = @TemplateID, CurrencyID = @CurrencyID, SplitWindow = @SplitWindow, VideoOnlyMode = @VideoOnlyMode";

		/// <summary>
        /// This property returns the physical table name that this object is tied to.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "PickUp";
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

        /// <summary>
        /// Assigns the backing fields directly, so no change notifications are raised, unlike
        /// Copy(IPickUp). A null source leaves this object unchanged.
        /// </summary>
        protected virtual void InternalCopy( PickUp existingobject )
        {
            if( existingobject == null ) return;
            _p_id = existingobject._p_id;
            _p_secid = existingobject._p_secid;
            _p_companyid = existingobject._p_companyid;
            _p_name = existingobject._p_name;
            _p_appid = existingobject._p_appid;
            _p_templateid = existingobject._p_templateid;
            _p_currencyid = existingobject._p_currencyid;
            _p_splitwindow = existingobject._p_splitwindow;
            _p_videoonlymode = existingobject._p_videoonlymode;
        }


        /// <summary>
        /// This method will copy values from a persistable object that inherits from this
		/// object's interface. 
        /// </summary>
		public virtual void Copy( IPickUp existingobject )
        {
            if( existingobject == null ) return;
             // Goes through the property setters, so each field raises its changing and changed
             // notifications. A null source is ignored and nothing changes.
             _ID = existingobject._ID;
             _SecID = existingobject._SecID;
             _CompanyID = existingobject._CompanyID;
             _Name = existingobject._Name;
             _AppID = existingobject._AppID;
             _TemplateID = existingobject._TemplateID;
             _CurrencyID = existingobject._CurrencyID;
             _SplitWindow = existingobject._SplitWindow;
             _VideoOnlyMode = existingobject._VideoOnlyMode;
        }

		/// <summary>
		/// This method will compare the properties with the existing object and return true or false
		/// based on whether they have the same value.
		/// </summary>
		public virtual bool IsEqual( IPickUp existingobject )
        {
            // A null argument is never equal, even though this instance exists.
            if( existingobject == null ) return false;

            // The nullable operators treat two nulls as equal and a null against a value as
            // unequal. The comparison is per field, with no shortcut on ID.
            if(_ID != existingobject._ID ) return false;
            if(_SecID != existingobject._SecID ) return false;
            if(_CompanyID != existingobject._CompanyID ) return false;
            // String equality is ordinal and case-sensitive. A null Name and an empty Name compare
            // as different.
            if(_Name != existingobject._Name ) return false;
            if(_AppID != existingobject._AppID ) return false;
            if(_TemplateID != existingobject._TemplateID ) return false;
            if(_CurrencyID != existingobject._CurrencyID ) return false;
            if(_SplitWindow != existingobject._SplitWindow ) return false;
            if(_VideoOnlyMode != existingobject._VideoOnlyMode ) return false;
            return true;
        }

		/// <summary>
		/// This method will fill the properties from the data row.
		/// </summary>
		public override void ParseRow( DataRow row )
		{
			// Values are taken by column name through GetRowValue, so the order of columns in the
			// row does not matter.
			_ID = (Guid?)GetRowValue( row, "ID" );
			_SecID = (Guid?)GetRowValue( row, "SecID" );
			_CompanyID = (Guid?)GetRowValue( row, "CompanyID" );
			_Name = (string)GetRowValue( row, "Name" );
			_AppID = (Guid?)GetRowValue( row, "AppID" );
			_TemplateID = (Guid?)GetRowValue( row, "TemplateID" );
			_CurrencyID = (Guid?)GetRowValue( row, "CurrencyID" );
			_SplitWindow = (bool?)GetRowValue( row, "SplitWindow" );
			_VideoOnlyMode = (bool?)GetRowValue( row, "VideoOnlyMode" );
         }

		/// <summary>
		/// This method will fill the properties of the item from the reader.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader )
		{
			((PickUp)item)._ID = (Guid?)reader.GetField( "ID" );
			((PickUp)item)._SecID = (Guid?)reader.GetField( "SECID" );
			((PickUp)item)._CompanyID = (Guid?)reader.GetField( "COMPANYID" );
			((PickUp)item)._Name = (string)reader.GetField( "NAME" );
			((PickUp)item)._AppID = (Guid?)reader.GetField( "APPID" );
			((PickUp)item)._TemplateID = (Guid?)reader.GetField( "TEMPLATEID" );
			((PickUp)item)._CurrencyID = (Guid?)reader.GetField( "CURRENCYID" );
			((PickUp)item)._SplitWindow = (bool?)reader.GetField( "SPLITWINDOW" );
			((PickUp)item)._VideoOnlyMode = (bool?)reader.GetField( "VIDEOONLYMODE" );
         }

		/// <summary>
		/// This method will create the data row out of the properties, for consumption by the database routines.
		/// </summary>
		public override DataRow ToRow( DataRow row )
		{
			// BeforeToRow and AfterToRow bracket the column writes so the base class can act on
			// the row before and after the values are written.
			BeforeToRow(row);
			SetRowValue( row, "ID", _ID );
			SetRowValue( row, "SecID", _SecID );
			SetRowValue( row, "CompanyID", _CompanyID );
			SetRowValue( row, "Name", _Name );
			SetRowValue( row, "AppID", _AppID );
			SetRowValue( row, "TemplateID", _TemplateID );
			SetRowValue( row, "CurrencyID", _CurrencyID );
			SetRowValue( row, "SplitWindow", _SplitWindow );
			SetRowValue( row, "VideoOnlyMode", _VideoOnlyMode );
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// This builds all the sqlparameters for the overall object.
		/// </summary>
		public override void BuildDataParams()
		{
			// Builds a new dictionary on every call, discarding any parameters and values set
			// earlier. UpdateDataParameters has to run afterwards to supply values.
			DataParams = new SqlParamDictionary();

            IDbDataParameter p_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            p_ID.SourceColumn = "ID";
            DataParams.Add("@ID", p_ID);

            IDbDataParameter p_SecID = SqlFactory.CreateParam("@SecID", SqlDbType.UniqueIdentifier);
            p_SecID.SourceColumn = "SecID";
            DataParams.Add("@SecID", p_SecID);

            IDbDataParameter p_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            p_CompanyID.SourceColumn = "CompanyID";
            DataParams.Add("@CompanyID", p_CompanyID);

            // Unlike the Name column attribute, no size is passed here.
            IDbDataParameter p_Name = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            p_Name.SourceColumn = "Name";
            DataParams.Add("@Name", p_Name);

            IDbDataParameter p_AppID = SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
            p_AppID.SourceColumn = "AppID";
            DataParams.Add("@AppID", p_AppID);

            IDbDataParameter p_TemplateID = SqlFactory.CreateParam("@TemplateID", SqlDbType.UniqueIdentifier);
            p_TemplateID.SourceColumn = "TemplateID";
            DataParams.Add("@TemplateID", p_TemplateID);

            IDbDataParameter p_CurrencyID = SqlFactory.CreateParam("@CurrencyID", SqlDbType.UniqueIdentifier);
            p_CurrencyID.SourceColumn = "CurrencyID";
            DataParams.Add("@CurrencyID", p_CurrencyID);

            IDbDataParameter p_SplitWindow = SqlFactory.CreateParam("@SplitWindow", SqlDbType.Bit);
            p_SplitWindow.SourceColumn = "SplitWindow";
            DataParams.Add("@SplitWindow", p_SplitWindow);

            IDbDataParameter p_VideoOnlyMode = SqlFactory.CreateParam("@VideoOnlyMode", SqlDbType.Bit);
            p_VideoOnlyMode.SourceColumn = "VideoOnlyMode";
            DataParams.Add("@VideoOnlyMode", p_VideoOnlyMode);
        }

		/// <summary>
		/// This replaces the parameter values in the current parameter list, with the actual
        /// object properties.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Fills values into the parameters keyed by the same names that BuildDataParams
            // created.
            SetParameterValue( paramlist, "@ID", _ID );
            SetParameterValue( paramlist, "@SecID", _SecID );
            SetParameterValue( paramlist, "@CompanyID", _CompanyID );
            SetParameterValue( paramlist, "@Name", _Name );
            SetParameterValue( paramlist, "@AppID", _AppID );
            SetParameterValue( paramlist, "@TemplateID", _TemplateID );
            SetParameterValue( paramlist, "@CurrencyID", _CurrencyID );
            SetParameterValue( paramlist, "@SplitWindow", _SplitWindow );
            SetParameterValue( paramlist, "@VideoOnlyMode", _VideoOnlyMode );
        }

		#endregion
		#region copy methods

		/// <summary>
		/// This method copies the existing object's properties to the current object.
		/// </summary>
		public virtual void Copy( PickUp existingobject )
		{
			// InitializeObject runs before the field copy, so base-class state comes from the
			// source first and the column values are then applied through the setters.
			InitializeObject( existingobject );
			Copy( ( IPickUp )existingobject );
		}

		/// <summary>
		/// This method creates a separate copy of this object.
		/// </summary>
		public virtual PickUp Copy() {
			PickUp obj = new PickUp();
			// The argument's static type is PickUp, so overload resolution picks Copy(PickUp), and
			// InitializeObject runs as well as the field copy.
			obj.Copy( this );
			return obj;
		}
		/// <summary>
		/// This method creates a copy of this object, using the passed type
		/// that inherits from PickUp.
		/// </summary>
        public virtual T Copy< T >() where T : PickUp, new()
        {
            // The new() constraint lets a derived type be produced. The copy still transfers only
            // the PickUp columns, through Copy(PickUp).
            T obj = new T();
            obj.Copy( this );
			return obj;
        }

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer( typeof( PickUp ) );
		}

		#endregion
		#region PersistObject interface

		/// <summary>
		/// This copies the specified object's properties to this object.
		/// </summary>
		public override void CopyDataFrom( PersistentObject existing )
		{
			// Copies only the column values, with no InitializeObject step. A source that is not
			// an IPickUp throws InvalidCastException. A null source casts without error and is
			// then ignored.
			Copy( ( IPickUp )existing );
		}

		/// <summary>
		/// This creates a copy of the current object.
		/// </summary>
        public override PersistentObject GetCopy()
        {
            // This calls InitializeObject explicitly and then Copy(IPickUp), which has the same
            // effect as Copy() above.
            PickUp obj = new PickUp();
			obj.InitializeObject( this );
			obj.Copy( this );
			return obj;
        }

		public override bool IsEqual( PersistentObject copy )
		{
			// A non-IPickUp argument throws InvalidCastException rather than returning false. A
			// null argument returns false.
			return IsEqual( ( IPickUp )copy );
		}

		#endregion
	}

	#endregion

}
