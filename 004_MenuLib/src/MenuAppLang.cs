using System;
using System.Data;
using System.Xml.Serialization;

using PersistentLib;

namespace MenuLib
{
    #region Table Class Definition
    /// <summary>
    /// Maps to the MenuAppLang table.
    /// </summary>
    [Serializable()]
	[PersistentLib.Table( "MenuAppLang" )]
	public class MenuAppLang : PersistentTable, IMenuAppLang
	{
        #region Table Field Enumeration

        public enum Fields
        {
            _MenuAppID,
            _LanguageID,
            _IsDefault,
            _IsEnabled
        }

		#endregion

        #region private data members
		
        protected Guid? _p_menuappid;
        protected Guid? _p_languageid;
        protected bool? _p_isdefault;
        protected bool? _p_isenabled;
				
		#endregion
		#region public properties

		/// <summary>
		/// MenuAppID 
		/// </summary>
        [PersistentLib.Column("MenuAppID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@MenuAppID", SqlDbType.UniqueIdentifier, "MenuAppID")]
        public virtual Guid? _MenuAppID
        {
            get
			{
                return _p_menuappid;
			}
            set
			{
                 SendPropertyChanging("_MenuAppID", value);
                _p_menuappid = value;
                SendPropertyChanged("_MenuAppID");
			}
        }

		/// <summary>
		/// LanguageID 
		/// </summary>
        [PersistentLib.Column("LanguageID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@LanguageID", SqlDbType.UniqueIdentifier, "LanguageID")]
        public virtual Guid? _LanguageID
        {
            get
			{
                return _p_languageid;
			}
            set
			{
                 SendPropertyChanging("_LanguageID", value);
                _p_languageid = value;
                SendPropertyChanged("_LanguageID");
			}
        }

		/// <summary>
		/// IsDefault 
		/// </summary>
        [PersistentLib.Column("IsDefault", typeof(bool?), false)]
        [PersistentLib.Parameter("@IsDefault", SqlDbType.Bit, "IsDefault")]
        public virtual bool? _IsDefault
        {
            get
			{
                return _p_isdefault;
			}
            set
			{
                 SendPropertyChanging("_IsDefault", value);
                _p_isdefault = value;
                SendPropertyChanged("_IsDefault");
			}
        }

		/// <summary>
		/// IsEnabled 
		/// </summary>
        [PersistentLib.Column("IsEnabled", typeof(bool?), false)]
        [PersistentLib.Parameter("@IsEnabled", SqlDbType.Bit, "IsEnabled")]
        public virtual bool? _IsEnabled
        {
            get
			{
                return _p_isenabled;
			}
            set
			{
                 SendPropertyChanging("_IsEnabled", value);
                _p_isenabled = value;
                SendPropertyChanged("_IsEnabled");
			}
        }
		#endregion
		#region table properties

		protected static string DefaultInsertQuery = "Insert into MenuAppLang ( MenuAppID, LanguageID, IsDefault, IsEnabled) Values ( @MenuAppID, @LanguageID, @IsDefault, @IsEnabled )";
		protected static string DefaultUpdateSetQuery = "MenuAppID = @MenuAppID, LanguageID = @LanguageID, IsDefault = @IsDefault, IsEnabled = @IsEnabled";

		/// <summary>
        /// This property returns the physical table name that this object is tied to.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "MenuAppLang";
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

        protected virtual void InternalCopy( MenuAppLang existingobject )
        {
            if( existingobject == null ) return;
            _p_menuappid = existingobject._p_menuappid;
            _p_languageid = existingobject._p_languageid;
            _p_isdefault = existingobject._p_isdefault;
            _p_isenabled = existingobject._p_isenabled;
        }


        /// <summary>
        /// This method will copy values from a persistable object that inherits from this
		/// object's interface. 
        /// </summary>
		public virtual void Copy( IMenuAppLang existingobject )
        {
            if( existingobject == null ) return;
             _MenuAppID = existingobject._MenuAppID;
             _LanguageID = existingobject._LanguageID;
             _IsDefault = existingobject._IsDefault;
             _IsEnabled = existingobject._IsEnabled;
        }

		/// <summary>
		/// This method will compare the properties with the existing object and return true or false
		/// based on whether they have the same value.
		/// </summary>
		public virtual bool IsEqual( IMenuAppLang existingobject )
        {
            if( existingobject == null ) return false;

            if(_MenuAppID != existingobject._MenuAppID ) return false;
            if(_LanguageID != existingobject._LanguageID ) return false;
            if(_IsDefault != existingobject._IsDefault ) return false;
            if(_IsEnabled != existingobject._IsEnabled ) return false;
            return true;
        }

		/// <summary>
		/// This method will fill the properties from the data row.
		/// </summary>
		public override void ParseRow( DataRow row )
		{
			_MenuAppID = (Guid?)GetRowValue( row, "MenuAppID" );
			_LanguageID = (Guid?)GetRowValue( row, "LanguageID" );
			_IsDefault = (bool?)GetRowValue( row, "IsDefault" );
			_IsEnabled = (bool?)GetRowValue( row, "IsEnabled" );
         }

		/// <summary>
		/// This method will fill the properties of the item from the reader.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader )
		{
			((MenuAppLang)item)._MenuAppID = (Guid?)reader.GetField( "MENUAPPID" );
			((MenuAppLang)item)._LanguageID = (Guid?)reader.GetField( "LANGUAGEID" );
			((MenuAppLang)item)._IsDefault = (bool?)reader.GetField( "ISDEFAULT" );
			((MenuAppLang)item)._IsEnabled = (bool?)reader.GetField( "ISENABLED" );
         }

		/// <summary>
		/// This method will create the data row out of the properties, for consumption by the database routines.
		/// </summary>
		public override DataRow ToRow( DataRow row )
		{
			BeforeToRow(row);
			SetRowValue( row, "MenuAppID", _MenuAppID );
			SetRowValue( row, "LanguageID", _LanguageID );
			SetRowValue( row, "IsDefault", _IsDefault );
			SetRowValue( row, "IsEnabled", _IsEnabled );
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// This builds all the sqlparameters for the overall object.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();

            IDbDataParameter p_MenuAppID = SqlFactory.CreateParam("@MenuAppID", SqlDbType.UniqueIdentifier);
            p_MenuAppID.SourceColumn = "MenuAppID";
            DataParams.Add("@MenuAppID", p_MenuAppID);

            IDbDataParameter p_LanguageID = SqlFactory.CreateParam("@LanguageID", SqlDbType.UniqueIdentifier);
            p_LanguageID.SourceColumn = "LanguageID";
            DataParams.Add("@LanguageID", p_LanguageID);

            IDbDataParameter p_IsDefault = SqlFactory.CreateParam("@IsDefault", SqlDbType.Bit);
            p_IsDefault.SourceColumn = "IsDefault";
            DataParams.Add("@IsDefault", p_IsDefault);

            IDbDataParameter p_IsEnabled = SqlFactory.CreateParam("@IsEnabled", SqlDbType.Bit);
            p_IsEnabled.SourceColumn = "IsEnabled";
            DataParams.Add("@IsEnabled", p_IsEnabled);
        }

		/// <summary>
		/// This replaces the parameter values in the current parameter list, with the actual
        /// object properties.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue( paramlist, "@MenuAppID", _MenuAppID );
            SetParameterValue( paramlist, "@LanguageID", _LanguageID );
            SetParameterValue( paramlist, "@IsDefault", _IsDefault );
            SetParameterValue( paramlist, "@IsEnabled", _IsEnabled );
        }

		#endregion
		#region copy methods

		/// <summary>
		/// This method copies the existing object's properties to the current object.
		/// </summary>
		public virtual void Copy( MenuAppLang existingobject )
		{
			InitializeObject( existingobject );
			Copy( ( IMenuAppLang )existingobject );
		}

		/// <summary>
		/// This method creates a separate copy of this object.
		/// </summary>
		public virtual MenuAppLang Copy() {
			MenuAppLang obj = new MenuAppLang();
			obj.Copy( this );
			return obj;
		}
		/// <summary>
		/// This method creates a copy of this object, using the passed type
		/// that inherits from MenuAppLang.
		/// </summary>
        public virtual T Copy< T >() where T : MenuAppLang, new()
        {
            T obj = new T();
            obj.Copy( this );
			return obj;
        }

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer( typeof( MenuAppLang ) );
		}

		#endregion
		#region PersistObject interface

		/// <summary>
		/// This copies the specified object's properties to this object.
		/// </summary>
		public override void CopyDataFrom( PersistentObject existing )
		{
			Copy( ( IMenuAppLang )existing );
		}

		/// <summary>
		/// This creates a copy of the current object.
		/// </summary>
        public override PersistentObject GetCopy()
        {
            MenuAppLang obj = new MenuAppLang();
			obj.InitializeObject( this );
			obj.Copy( this );
			return obj;
        }

		public override bool IsEqual( PersistentObject copy )
		{
			return IsEqual( ( IMenuAppLang )copy );
		}

		#endregion
	}

	#endregion

}
