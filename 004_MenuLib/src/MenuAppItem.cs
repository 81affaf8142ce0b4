using System;
using System.Data;
using System.Xml.Serialization;

using PersistentLib;

namespace MenuLib
{
    #region Table Class Definition
    /// <summary>
    /// Maps to the MenuAppItem table.
    /// </summary>
    [Serializable()]
	[PersistentLib.Table( "MenuAppItem" )]
	public class MenuAppItem : PersistentTable, IMenuAppItem
	{
        #region Table Field Enumeration

        public enum Fields
        {
            _ID,
            _OrderNo,
            _MenuAppID,
            _ParentID,
            _Name,
            _IsItem,
            _Type
        }

		#endregion

        #region private data members
		
        protected Guid? _p_id;
        protected int? _p_orderno;
        protected Guid? _p_menuappid;
        protected Guid? _p_parentid;
        protected string _p_name;
        protected bool? _p_isitem;
        protected string _p_type;
				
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
		/// OrderNo 
		/// </summary>
        [PersistentLib.Column("OrderNo", typeof(int?), false)]
        [PersistentLib.Parameter("@OrderNo", SqlDbType.Int, "OrderNo")]
        public virtual int? _OrderNo
        {
            get
			{
                return _p_orderno;
			}
            set
			{
                 SendPropertyChanging("_OrderNo", value);
                _p_orderno = value;
                SendPropertyChanged("_OrderNo");
			}
        }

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
		/// Name 
		/// </summary>
        [PersistentLib.Column("Name", typeof(string), 100)]
        [PersistentLib.Parameter("@Name", SqlDbType.NVarChar, 100, "Name")]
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
		/// IsItem 
		/// </summary>
        [PersistentLib.Column("IsItem", typeof(bool?), false)]
        [PersistentLib.Parameter("@IsItem", SqlDbType.Bit, "IsItem")]
        public virtual bool? _IsItem
        {
            get
			{
                return _p_isitem;
			}
            set
			{
                 SendPropertyChanging("_IsItem", value);
                _p_isitem = value;
                SendPropertyChanged("_IsItem");
			}
        }

		/// <summary>
		/// Type 
		/// </summary>
        [PersistentLib.Column("Type", typeof(string), 50)]
        [PersistentLib.Parameter("@Type", SqlDbType.NVarChar, 50, "Type")]
        public virtual string _Type
        {
            get
			{
                return _p_type;
			}
            set
			{
                 SendPropertyChanging("_Type", value);
                _p_type = value;
                SendPropertyChanged("_Type");
			}
        }
		#endregion
		#region table properties

		protected static string DefaultInsertQuery = "Insert into MenuAppItem ( ID, OrderNo, MenuAppID, ParentID, Name, IsItem, Type) Values ( @ID, @OrderNo, @MenuAppID, @ParentID, @Name, @IsItem, @Type )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, OrderNo = @OrderNo, MenuAppID = @MenuAppID, ParentID = @ParentID, Name = @Name, IsItem = @IsItem, Type = @Type";

		/// <summary>
        /// This property returns the physical table name that this object is tied to.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "MenuAppItem";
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

        protected virtual void InternalCopy( MenuAppItem existingobject )
        {
            if( existingobject == null ) return;
            _p_id = existingobject._p_id;
            _p_orderno = existingobject._p_orderno;
            _p_menuappid = existingobject._p_menuappid;
            _p_parentid = existingobject._p_parentid;
            _p_name = existingobject._p_name;
            _p_isitem = existingobject._p_isitem;
            _p_type = existingobject._p_type;
        }


        /// <summary>
        /// This method will copy values from a persistable object that inherits from this
		/// object's interface. 
        /// </summary>
		public virtual void Copy( IMenuAppItem existingobject )
        {
            if( existingobject == null ) return;
             _ID = existingobject._ID;
             _OrderNo = existingobject._OrderNo;
             _MenuAppID = existingobject._MenuAppID;
             _ParentID = existingobject._ParentID;
             _Name = existingobject._Name;
             _IsItem = existingobject._IsItem;
             _Type = existingobject._Type;
        }

		/// <summary>
		/// This method will compare the properties with the existing object and return true or false
		/// based on whether they have the same value.
		/// </summary>
		public virtual bool IsEqual( IMenuAppItem existingobject )
        {
            if( existingobject == null ) return false;

            if(_ID != existingobject._ID ) return false;
            if(_OrderNo != existingobject._OrderNo ) return false;
            if(_MenuAppID != existingobject._MenuAppID ) return false;
            if(_ParentID != existingobject._ParentID ) return false;
            if(_Name != existingobject._Name ) return false;
            if(_IsItem != existingobject._IsItem ) return false;
            if(_Type != existingobject._Type ) return false;
            return true;
        }

		/// <summary>
		/// This method will fill the properties from the data row.
		/// </summary>
		public override void ParseRow( DataRow row )
		{
			_ID = (Guid?)GetRowValue( row, "ID" );
			_OrderNo = (int?)GetRowValue( row, "OrderNo" );
			_MenuAppID = (Guid?)GetRowValue( row, "MenuAppID" );
			_ParentID = (Guid?)GetRowValue( row, "ParentID" );
			_Name = (string)GetRowValue( row, "Name" );
			_IsItem = (bool?)GetRowValue( row, "IsItem" );
			_Type = (string)GetRowValue( row, "Type" );
         }

		/// <summary>
		/// This method will fill the properties of the item from the reader.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader )
		{
			((MenuAppItem)item)._ID = (Guid?)reader.GetField( "ID" );
			((MenuAppItem)item)._OrderNo = (int?)reader.GetField( "ORDERNO" );
			((MenuAppItem)item)._MenuAppID = (Guid?)reader.GetField( "MENUAPPID" );
			((MenuAppItem)item)._ParentID = (Guid?)reader.GetField( "PARENTID" );
			((MenuAppItem)item)._Name = (string)reader.GetField( "NAME" );
			((MenuAppItem)item)._IsItem = (bool?)reader.GetField( "ISITEM" );
			((MenuAppItem)item)._Type = (string)reader.GetField( "TYPE" );
         }

		/// <summary>
		/// This method will create the data row out of the properties, for consumption by the database routines.
		/// </summary>
		public override DataRow ToRow( DataRow row )
		{
			BeforeToRow(row);
			SetRowValue( row, "ID", _ID );
			SetRowValue( row, "OrderNo", _OrderNo );
			SetRowValue( row, "MenuAppID", _MenuAppID );
			SetRowValue( row, "ParentID", _ParentID );
			SetRowValue( row, "Name", _Name );
			SetRowValue( row, "IsItem", _IsItem );
			SetRowValue( row, "Type", _Type );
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

            IDbDataParameter p_OrderNo = SqlFactory.CreateParam("@OrderNo", SqlDbType.Int);
            p_OrderNo.SourceColumn = "OrderNo";
            DataParams.Add("@OrderNo", p_OrderNo);

            IDbDataParameter p_MenuAppID = SqlFactory.CreateParam("@MenuAppID", SqlDbType.UniqueIdentifier);
            p_MenuAppID.SourceColumn = "MenuAppID";
            DataParams.Add("@MenuAppID", p_MenuAppID);

            IDbDataParameter p_ParentID = SqlFactory.CreateParam("@ParentID", SqlDbType.UniqueIdentifier);
            p_ParentID.SourceColumn = "ParentID";
            DataParams.Add("@ParentID", p_ParentID);

            IDbDataParameter p_Name = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            p_Name.SourceColumn = "Name";
            DataParams.Add("@Name", p_Name);

            IDbDataParameter p_IsItem = SqlFactory.CreateParam("@IsItem", SqlDbType.Bit);
            p_IsItem.SourceColumn = "IsItem";
            DataParams.Add("@IsItem", p_IsItem);

            IDbDataParameter p_Type = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
            p_Type.SourceColumn = "Type";
            DataParams.Add("@Type", p_Type);
        }

		/// <summary>
		/// This replaces the parameter values in the current parameter list, with the actual
        /// object properties.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue( paramlist, "@ID", _ID );
            SetParameterValue( paramlist, "@OrderNo", _OrderNo );
            SetParameterValue( paramlist, "@MenuAppID", _MenuAppID );
            SetParameterValue( paramlist, "@ParentID", _ParentID );
            SetParameterValue( paramlist, "@Name", _Name );
            SetParameterValue( paramlist, "@IsItem", _IsItem );
            SetParameterValue( paramlist, "@Type", _Type );
        }

		#endregion
		#region copy methods

		/// <summary>
		/// This method copies the existing object's properties to the current object.
		/// </summary>
		public virtual void Copy( MenuAppItem existingobject )
		{
			InitializeObject( existingobject );
			Copy( ( IMenuAppItem )existingobject );
		}

		/// <summary>
		/// This method creates a separate copy of this object.
		/// </summary>
		public virtual MenuAppItem Copy() {
			MenuAppItem obj = new MenuAppItem();
			obj.Copy( this );
			return obj;
		}
		/// <summary>
		/// This method creates a copy of this object, using the passed type
		/// that inherits from MenuAppItem.
		/// </summary>
        public virtual T Copy< T >() where T : MenuAppItem, new()
        {
            T obj = new T();
            obj.Copy( this );
			return obj;
        }

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer( typeof( MenuAppItem ) );
		}

		#endregion
		#region PersistObject interface

		/// <summary>
		/// This copies the specified object's properties to this object.
		/// </summary>
		public override void CopyDataFrom( PersistentObject existing )
		{
			Copy( ( IMenuAppItem )existing );
		}

		/// <summary>
		/// This creates a copy of the current object.
		/// </summary>
        public override PersistentObject GetCopy()
        {
            MenuAppItem obj = new MenuAppItem();
			obj.InitializeObject( this );
			obj.Copy( this );
			return obj;
        }

		public override bool IsEqual( PersistentObject copy )
		{
			return IsEqual( ( IMenuAppItem )copy );
		}

		#endregion
	}

	#endregion

}
