/*
 * Maps one row of the HsUserPoints table to an object with eleven nullable properties, and moves
 * those values between the object, ADO.NET rows, a reader and SQL command parameters. Every
 * property setter calls SendPropertyChanging with the new value, stores it, then calls
 * SendPropertyChanged. Values come in through ParseRow from a DataRow or ReadReader from a
 * ReaderWrapper. They go out through ToRow into a DataRow, or through UpdateDataParameters into a
 * parameter dictionary. That dictionary is keyed by the same @names that BuildDataParams creates
 * and that the insert and update texts use. The Copy, GetCopy and IsEqual members copy or compare
 * all eleven values between instances.
 */
using System;
namespace HairSalonLib
{
	using System.Data ;
	using System.Xml ;

	using PersistentLib ;
	
	/// <summary>
	/// The table name given here also appears in PhysicalTableName and in both SQL texts, so
	/// renaming the table means changing all four.
	/// </summary>
	[TableAttribute( "HsUserPoints" )]
	[Serializable()]
	public class HsUserPoints : PersistentTable , IHsUserPoints
	{

		[ PersistentLib.Column( "ID", typeof( System.Nullable<System.Guid> ), false )]
		[ PersistentLib.Parameter( "@ID", System.Data.SqlDbType.UniqueIdentifier, "ID" ) ]
		public virtual System.Nullable<System.Guid> _ID { get { return _p_id ; } set { this.SendPropertyChanging( "_ID", value ) ; _p_id = value ; this.SendPropertyChanged( "_ID" ) ; } }
		/// <summary>
		/// Lists the eleven mapped properties in the same order as the insert column list and as
		/// param0 to param10 in BuildDataParams.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CompanyID,
			_HsUserID,
			_BranchID,
			_HsOfferID,
			_HsOfferName,
			_Timestamp,
			_ValidUntil,
			_Points,
			_RedeemedPoints,
			_HsOfferHasProducts
		}
		/// <summary>
		/// The backing fields are protected, so InternalCopy and subclasses can write them without
		/// going through the setters and their change calls.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id ;
		[ PersistentLib.Column( "CompanyID", typeof( System.Nullable<System.Guid> ), false )]
		[ PersistentLib.Parameter( "@CompanyID", System.Data.SqlDbType.UniqueIdentifier, "CompanyID" ) ]
		public virtual System.Nullable<System.Guid> _CompanyID { get { return _p_companyid ; } set { this.SendPropertyChanging( "_CompanyID", value ) ; _p_companyid = value ; this.SendPropertyChanged( "_CompanyID" ) ; } }
		protected System.Nullable<System.Guid> _p_companyid ;
		[ PersistentLib.Column( "HsUserID", typeof( System.Nullable<System.Guid> ), false )]
		[ PersistentLib.Parameter( "@HsUserID", System.Data.SqlDbType.UniqueIdentifier, "HsUserID" ) ]
		public virtual System.Nullable<System.Guid> _HsUserID { get { return _p_hsuserid ; } set { this.SendPropertyChanging( "_HsUserID", value ) ; _p_hsuserid = value ; this.SendPropertyChanged( "_HsUserID" ) ; } }
		protected System.Nullable<System.Guid> _p_hsuserid ;
		[ PersistentLib.Column( "BranchID", typeof( System.Nullable<System.Guid> ), false )]
		[ PersistentLib.Parameter( "@BranchID", System.Data.SqlDbType.UniqueIdentifier, "BranchID" ) ]
		public virtual System.Nullable<System.Guid> _BranchID { get { return _p_branchid ; } set { this.SendPropertyChanging( "_BranchID", value ) ; _p_branchid = value ; this.SendPropertyChanged( "_BranchID" ) ; } }
		protected System.Nullable<System.Guid> _p_branchid ;
		[ PersistentLib.Column( "HsOfferID", typeof( System.Nullable<System.Guid> ), false )]
		[ PersistentLib.Parameter( "@HsOfferID", System.Data.SqlDbType.UniqueIdentifier, "HsOfferID" ) ]
		public virtual System.Nullable<System.Guid> _HsOfferID { get { return _p_hsofferid ; } set { this.SendPropertyChanging( "_HsOfferID", value ) ; _p_hsofferid = value ; this.SendPropertyChanged( "_HsOfferID" ) ; } }
		protected System.Nullable<System.Guid> _p_hsofferid ;
		/// <summary>
		/// HsOfferName is the only string column, and both of its attributes give it a length of
		/// 200.
		/// </summary>
		[ PersistentLib.Column( "HsOfferName", typeof( string ), 200 )]
		[ PersistentLib.Parameter( "@HsOfferName", System.Data.SqlDbType.NVarChar, 200, "HsOfferName" ) ]
		public virtual string _HsOfferName { get { return _p_hsoffername ; } set { this.SendPropertyChanging( "_HsOfferName", value ) ; _p_hsoffername = value ; this.SendPropertyChanged( "_HsOfferName" ) ; } }
		protected string _p_hsoffername ;
		/// <summary>
		/// Timestamp is mapped as an ordinary SQL DateTime value, the same as ValidUntil.
		/// </summary>
		[ PersistentLib.Column( "Timestamp", typeof( System.Nullable<System.DateTime> ), false )]
		[ PersistentLib.Parameter( "@Timestamp", System.Data.SqlDbType.DateTime, "Timestamp" ) ]
		public virtual System.Nullable<System.DateTime> _Timestamp { get { return _p_timestamp ; } set { this.SendPropertyChanging( "_Timestamp", value ) ; _p_timestamp = value ; this.SendPropertyChanged( "_Timestamp" ) ; } }
		protected System.Nullable<System.DateTime> _p_timestamp ;
		[ PersistentLib.Column( "ValidUntil", typeof( System.Nullable<System.DateTime> ), false )]
		[ PersistentLib.Parameter( "@ValidUntil", System.Data.SqlDbType.DateTime, "ValidUntil" ) ]
		public virtual System.Nullable<System.DateTime> _ValidUntil { get { return _p_validuntil ; } set { this.SendPropertyChanging( "_ValidUntil", value ) ; _p_validuntil = value ; this.SendPropertyChanged( "_ValidUntil" ) ; } }
		protected System.Nullable<System.DateTime> _p_validuntil ;
		/// <summary>
		/// Points and RedeemedPoints are stored as two separate nullable ints; nothing in this
		/// class derives one from the other.
		/// </summary>
		[ PersistentLib.Column( "Points", typeof( System.Nullable<int> ), false )]
		[ PersistentLib.Parameter( "@Points", System.Data.SqlDbType.Int, "Points" ) ]
		public virtual System.Nullable<int> _Points { get { return _p_points ; } set { this.SendPropertyChanging( "_Points", value ) ; _p_points = value ; this.SendPropertyChanged( "_Points" ) ; } }
		protected System.Nullable<int> _p_points ;
		[ PersistentLib.Column( "RedeemedPoints", typeof( System.Nullable<int> ), false )]
		[ PersistentLib.Parameter( "@RedeemedPoints", System.Data.SqlDbType.Int, "RedeemedPoints" ) ]
		public virtual System.Nullable<int> _RedeemedPoints { get { return _p_redeemedpoints ; } set { this.SendPropertyChanging( "_RedeemedPoints", value ) ; _p_redeemedpoints = value ; this.SendPropertyChanged( "_RedeemedPoints" ) ; } }
		protected System.Nullable<int> _p_redeemedpoints ;
		[ PersistentLib.Column( "HsOfferHasProducts", typeof( System.Nullable<bool> ), false )]
		[ PersistentLib.Parameter( "@HsOfferHasProducts", System.Data.SqlDbType.Bit, "HsOfferHasProducts" ) ]
		public virtual System.Nullable<bool> _HsOfferHasProducts { get { return _p_hsofferhasproducts ; } set { this.SendPropertyChanging( "_HsOfferHasProducts", value ) ; _p_hsofferhasproducts = value ; this.SendPropertyChanged( "_HsOfferHasProducts" ) ; } }
		protected System.Nullable<bool> _p_hsofferhasproducts ;

		public override string PhysicalTableName
		{
			get { return "HsUserPoints" ; }
		}

		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery ;
			}
		}
		protected static string DefaultInsertQuery = "Insert into HsUserPoints ( " +
			 " ID, CompanyID, HsUserID, BranchID, HsOfferID, HsOfferName, Timestamp, ValidUntil, Points, RedeemedPoints, HsOfferHasProducts" +
			") Values ( " +
			 " @ID, @CompanyID, @HsUserID, @BranchID, @HsOfferID, @HsOfferName, @Timestamp, @ValidUntil, @Points, @RedeemedPoints, @HsOfferHasProducts" +
			" )" ; 

		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery ;
			}
		}

		protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, HsUserID = @HsUserID, BranchID = @BranchID, HsOfferID = @HsOfferID, HsOfferName = @HsOfferName, Timestamp = @Timestamp, ValidUntil = @ValidUntil, Points = @Points, RedeemedPoints = @RedeemedPoints, HsOfferHasProducts = @HsOfferHasProducts" ;

		/// <summary>
		/// Copies the backing fields directly, so no SendPropertyChanging or SendPropertyChanged
		/// calls happen. A null source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy( HsUserPoints existingobject )
		{
			if( existingobject == null ) return ;

			_p_id = existingobject._p_id ; 
			_p_companyid = existingobject._p_companyid ; 
			_p_hsuserid = existingobject._p_hsuserid ; 
			_p_branchid = existingobject._p_branchid ; 
			_p_hsofferid = existingobject._p_hsofferid ; 
			_p_hsoffername = existingobject._p_hsoffername ; 
			_p_timestamp = existingobject._p_timestamp ; 
			_p_validuntil = existingobject._p_validuntil ; 
			_p_points = existingobject._p_points ; 
			_p_redeemedpoints = existingobject._p_redeemedpoints ; 
			_p_hsofferhasproducts = existingobject._p_hsofferhasproducts ; 
		}

		/// <summary>
		/// Assigns through the property setters, so one copy makes eleven changing/changed pairs of
		/// calls, even when a value is already the same. A null source returns without changes.
		/// </summary>
		public virtual void Copy( IHsUserPoints existingobject )
		{
			if( existingobject == null ) return ;

			_ID = existingobject._ID ; 
			_CompanyID = existingobject._CompanyID ; 
			_HsUserID = existingobject._HsUserID ; 
			_BranchID = existingobject._BranchID ; 
			_HsOfferID = existingobject._HsOfferID ; 
			_HsOfferName = existingobject._HsOfferName ; 
			_Timestamp = existingobject._Timestamp ; 
			_ValidUntil = existingobject._ValidUntil ; 
			_Points = existingobject._Points ; 
			_RedeemedPoints = existingobject._RedeemedPoints ; 
			_HsOfferHasProducts = existingobject._HsOfferHasProducts ; 
		}


		/// <summary>
		/// Uses the lifted != on nullable values, so two nulls count as equal and null against a
		/// value does not. For example, _Points 5 against null returns false, and null against null
		/// moves on to the next field. HsOfferName is compared with the string operator, which
		/// compares text rather than references.
		/// </summary>
		public virtual bool IsEqual( IHsUserPoints existingobject )
		{
			if( existingobject == null ) return false ;

			if( _ID != existingobject._ID ) return false;

			if( _CompanyID != existingobject._CompanyID ) return false;

			if( _HsUserID != existingobject._HsUserID ) return false;

			if( _BranchID != existingobject._BranchID ) return false;

			if( _HsOfferID != existingobject._HsOfferID ) return false;

			if( _HsOfferName != existingobject._HsOfferName ) return false;

			if( _Timestamp != existingobject._Timestamp ) return false;

			if( _ValidUntil != existingobject._ValidUntil ) return false;

			if( _Points != existingobject._Points ) return false;

			if( _RedeemedPoints != existingobject._RedeemedPoints ) return false;

			if( _HsOfferHasProducts != existingobject._HsOfferHasProducts ) return false;
			return true ;
		}

#region ParseData
		/// <summary>
		/// Each value from GetRowValue is unboxed straight to the property's nullable type. A boxed
		/// int becomes int? without trouble, but a boxed long in the Points column would throw
		/// InvalidCastException at the cast. The values go through the setters, so each one
		/// triggers the change calls.
		/// </summary>
		public override void ParseRow( System.Data.DataRow row )
		{
			_ID = (System.Nullable<System.Guid>)GetRowValue( row, "ID" );
			_CompanyID = (System.Nullable<System.Guid>)GetRowValue( row, "CompanyID" );
			_HsUserID = (System.Nullable<System.Guid>)GetRowValue( row, "HsUserID" );
			_BranchID = (System.Nullable<System.Guid>)GetRowValue( row, "BranchID" );
			_HsOfferID = (System.Nullable<System.Guid>)GetRowValue( row, "HsOfferID" );
			_HsOfferName = (string)GetRowValue( row, "HsOfferName" );
			_Timestamp = (System.Nullable<System.DateTime>)GetRowValue( row, "Timestamp" );
			_ValidUntil = (System.Nullable<System.DateTime>)GetRowValue( row, "ValidUntil" );
			_Points = (System.Nullable<int>)GetRowValue( row, "Points" );
			_RedeemedPoints = (System.Nullable<int>)GetRowValue( row, "RedeemedPoints" );
			_HsOfferHasProducts = (System.Nullable<bool>)GetRowValue( row, "HsOfferHasProducts" );
		}

		/// <summary>
		/// Casts item to HsUserPoints, so passing any other PersistentObject type throws
		/// InvalidCastException. Field names are passed in upper case except "ID", and matching
		/// them to the reader's columns is left to ReaderWrapper.GetField.
		/// </summary>
		public override void ReadReader( PersistentObject item, ReaderWrapper reader )
		{
			((HsUserPoints)item)._ID = (System.Nullable<System.Guid>)reader.GetField( "ID" ) ;
			((HsUserPoints)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField( "COMPANYID" ) ;
			((HsUserPoints)item)._HsUserID = (System.Nullable<System.Guid>)reader.GetField( "HSUSERID" ) ;
			((HsUserPoints)item)._BranchID = (System.Nullable<System.Guid>)reader.GetField( "BRANCHID" ) ;
			((HsUserPoints)item)._HsOfferID = (System.Nullable<System.Guid>)reader.GetField( "HSOFFERID" ) ;
			((HsUserPoints)item)._HsOfferName = (string)reader.GetField( "HSOFFERNAME" ) ;
			((HsUserPoints)item)._Timestamp = (System.Nullable<System.DateTime>)reader.GetField( "TIMESTAMP" ) ;
			((HsUserPoints)item)._ValidUntil = (System.Nullable<System.DateTime>)reader.GetField( "VALIDUNTIL" ) ;
			((HsUserPoints)item)._Points = (System.Nullable<int>)reader.GetField( "POINTS" ) ;
			((HsUserPoints)item)._RedeemedPoints = (System.Nullable<int>)reader.GetField( "REDEEMEDPOINTS" ) ;
			((HsUserPoints)item)._HsOfferHasProducts = (System.Nullable<bool>)reader.GetField( "HSOFFERHASPRODUCTS" ) ;
		}
#endregion

#region ToRow

		/// <summary>
		/// Writes all eleven values between BeforeToRow and AfterToRow, then returns the same row
		/// it was given, not a new one.
		/// </summary>
		public override System.Data.DataRow ToRow( System.Data.DataRow row )
		{
			this.BeforeToRow( row );

			SetRowValue( row, "ID", _ID );
			SetRowValue( row, "CompanyID", _CompanyID );
			SetRowValue( row, "HsUserID", _HsUserID );
			SetRowValue( row, "BranchID", _BranchID );
			SetRowValue( row, "HsOfferID", _HsOfferID );
			SetRowValue( row, "HsOfferName", _HsOfferName );
			SetRowValue( row, "Timestamp", _Timestamp );
			SetRowValue( row, "ValidUntil", _ValidUntil );
			SetRowValue( row, "Points", _Points );
			SetRowValue( row, "RedeemedPoints", _RedeemedPoints );
			SetRowValue( row, "HsOfferHasProducts", _HsOfferHasProducts );

			this.AfterToRow( row );

			return row ;
		}

#endregion

		/// <summary>
		/// Each call replaces DataParams with a new dictionary. The parameters get a type and a
		/// SourceColumn but no value; UpdateDataParameters fills the values in later.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary() ;
			IDbDataParameter param0 = SqlFactory.CreateParam( "@ID", SqlDbType.UniqueIdentifier );
			param0.SourceColumn = "ID";
			DataParams.Add( "@ID", param0 );

			IDbDataParameter param1 = SqlFactory.CreateParam( "@CompanyID", SqlDbType.UniqueIdentifier );
			param1.SourceColumn = "CompanyID";
			DataParams.Add( "@CompanyID", param1 );

			IDbDataParameter param2 = SqlFactory.CreateParam( "@HsUserID", SqlDbType.UniqueIdentifier );
			param2.SourceColumn = "HsUserID";
			DataParams.Add( "@HsUserID", param2 );

			IDbDataParameter param3 = SqlFactory.CreateParam( "@BranchID", SqlDbType.UniqueIdentifier );
			param3.SourceColumn = "BranchID";
			DataParams.Add( "@BranchID", param3 );

			IDbDataParameter param4 = SqlFactory.CreateParam( "@HsOfferID", SqlDbType.UniqueIdentifier );
			param4.SourceColumn = "HsOfferID";
			DataParams.Add( "@HsOfferID", param4 );

			// This parameter is created as NVarChar with no size argument, unlike the 200 in the
			// property's Parameter attribute.
			IDbDataParameter param5 = SqlFactory.CreateParam( "@HsOfferName", SqlDbType.NVarChar );
			param5.SourceColumn = "HsOfferName";
			DataParams.Add( "@HsOfferName", param5 );

			IDbDataParameter param6 = SqlFactory.CreateParam( "@Timestamp", SqlDbType.DateTime );
			param6.SourceColumn = "Timestamp";
			DataParams.Add( "@Timestamp", param6 );

			IDbDataParameter param7 = SqlFactory.CreateParam( "@ValidUntil", SqlDbType.DateTime );
			param7.SourceColumn = "ValidUntil";
			DataParams.Add( "@ValidUntil", param7 );

			IDbDataParameter param8 = SqlFactory.CreateParam( "@Points", SqlDbType.Int );
			param8.SourceColumn = "Points";
			DataParams.Add( "@Points", param8 );

			IDbDataParameter param9 = SqlFactory.CreateParam( "@RedeemedPoints", SqlDbType.Int );
			param9.SourceColumn = "RedeemedPoints";
			DataParams.Add( "@RedeemedPoints", param9 );

			IDbDataParameter param10 = SqlFactory.CreateParam( "@HsOfferHasProducts", SqlDbType.Bit );
			param10.SourceColumn = "HsOfferHasProducts";
			DataParams.Add( "@HsOfferHasProducts", param10 );
		}

		public override void UpdateDataParameters( SqlParamDictionary paramlist )
		{
			SetParameterValue( paramlist, "@ID", _ID );
			SetParameterValue( paramlist, "@CompanyID", _CompanyID );
			SetParameterValue( paramlist, "@HsUserID", _HsUserID );
			SetParameterValue( paramlist, "@BranchID", _BranchID );
			SetParameterValue( paramlist, "@HsOfferID", _HsOfferID );
			SetParameterValue( paramlist, "@HsOfferName", _HsOfferName );
			SetParameterValue( paramlist, "@Timestamp", _Timestamp );
			SetParameterValue( paramlist, "@ValidUntil", _ValidUntil );
			SetParameterValue( paramlist, "@Points", _Points );
			SetParameterValue( paramlist, "@RedeemedPoints", _RedeemedPoints );
			SetParameterValue( paramlist, "@HsOfferHasProducts", _HsOfferHasProducts );

		}

		/// <summary>
		/// Runs InitializeObject with the source before copying the eleven values through the
		/// interface overload.
		/// </summary>
		public virtual void Copy( HsUserPoints existingobject )
		{
			this.InitializeObject( existingobject );
 
			Copy((IHsUserPoints) existingobject );
		}
		
		public virtual HsUserPoints Copy()
		{
			HsUserPoints newitem = new HsUserPoints();
			// Because this is a HsUserPoints, the call binds to Copy(HsUserPoints) rather than
			// Copy(IHsUserPoints), so InitializeObject also runs on the new item.
			newitem.Copy( this );
			return newitem ;
		}

		/// <summary>
		/// Lets a caller choose a subclass with a parameterless constructor as the result type.
		/// Only the eleven values declared here are copied, not any fields the subclass adds.
		/// </summary>
		public virtual T Copy< T >() where T : HsUserPoints , new()
		{
			T newitem = new T();
			((HsUserPoints)newitem).Copy( this );
			return newitem ;
		}

		/// <summary>
		/// Builds a new XmlSerializer for HsUserPoints on every call instead of keeping one.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof( HsUserPoints ) ) ;
		}


		#region IPersistentObject copiers
		/// <summary>
		/// Casts to IHsUserPoints, so an object that does not implement it throws
		/// InvalidCastException. A null passes the cast, and Copy then returns without changes.
		/// Unlike Copy(HsUserPoints), this path does not call InitializeObject.
		/// </summary>
		public override void CopyDataFrom( PersistentObject existing )
		{
			this.Copy( (IHsUserPoints) existing );
		}

		/// <summary>
		/// Initializes the new item from this object first, then copies the values through the
		/// HsUserPoints overload of Copy.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			var item = new HsUserPoints();
			item.InitializeObject( this );
			item.Copy( this );
			return item ;
		}

		/// <summary>
		/// A null passes the cast and IsEqual returns false. An object that does not implement
		/// IHsUserPoints throws InvalidCastException at the cast instead of returning false.
		/// </summary>
		public override bool IsEqual( PersistentObject copy )
		{
			return IsEqual( (IHsUserPoints) copy );
		}
		#endregion

	}

}
