/*
 * Defines two record types, a filter owned by a user and a currency row, each in two forms: a
 * plain model deriving BaseTable and a PersistentTable mapped to a database table of the same
 * name. Every property setter raises a changing notice, stores the value, then raises a changed
 * notice, while InternalCopy writes backing fields directly and so raises none. The persistent
 * forms move values between the properties and a DataRow (ParseRow, ToRow), a ReaderWrapper
 * (ReadReader) and a SqlParamDictionary whose keys are the @ names used in the insert and update
 * SQL text. BuildDataParams must create those parameters before UpdateDataParameters can fill them
 * by key.
 */
using System;
using PersistentLib;
using System.Data;
using System.Xml.Serialization;
namespace BririLor
{
	#region IInterface Definition
	#endregion
	#region Exist Base Class Definition
	/// <summary>
	/// Holds the four filter columns with no database mapping; ICountMeFilter is the shared shape
	/// that lets Copy and IsEqual work across this class and the persistent CountMeFilter.
	/// </summary>
	public class CountMeFilter_Base : BaseTable, ICountMeFilter
	{
		#region Table Schema
		/// <summary>
		/// Ordinals follow column order: ID 0, UserID 1, Name 2, FilterXml 3, the same order the
		/// persistent class uses in its insert statement.
		/// </summary>
		public enum Fields
		{
			_ID = 0,
			_UserID = 1,
			_Name = 2,
			_FilterXml = 3,
		}
		#endregion
		#region Basic column fields
		/// <summary>
		/// Backing fields start null, so a new instance has no ID or owner until one is assigned.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id = null;
		protected System.Nullable<System.Guid> _p_userid = null;
		protected string _p_name = null;
		protected string _p_filterxml = null;
		#endregion
		#region Basic column properties
		public virtual System.Nullable<System.Guid> _ID
		{ 
			get
			{
				return _p_id;
			}
			set
			{
				// The changing notice goes out before the field is written and the changed notice
				// after it, so handlers of the first still see the old value; every setter below
				// repeats this order.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		public virtual System.Nullable<System.Guid> _UserID
		{ 
			get
			{
				return _p_userid;
			}
			set
			{
				SendPropertyChanging("_UserID", value);
				_p_userid = value;
				SendPropertyChanged("_UserID");
			}
		}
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
		public virtual string _FilterXml
		{ 
			get
			{
				return _p_filterxml;
			}
			set
			{
				SendPropertyChanging("_FilterXml", value);
				_p_filterxml = value;
				SendPropertyChanged("_FilterXml");
			}
		}
		#endregion
		#region Support Method
		/// <summary>
		/// Copies backing fields straight across, bypassing the setters, so no change notices fire;
		/// a null source leaves this object untouched.
		/// </summary>
		protected virtual void InternalCopy( CountMeFilter_Base existingobject )
		{
			if( existingobject == null ) return ;
			_p_id = existingobject._p_id;
			_p_userid = existingobject._p_userid;
			_p_name = existingobject._p_name;
			_p_filterxml = existingobject._p_filterxml;
		}
		#endregion
		#region IInterface Support method
		/// <summary>
		/// Goes through the public setters, unlike InternalCopy, so each assignment raises changing
		/// and changed notices; a null source is ignored.
		/// </summary>
		public virtual void Copy( ICountMeFilter existingobject )
		{
			if( existingobject == null ) return ;
			_ID = existingobject._ID;
			_UserID = existingobject._UserID;
			_Name = existingobject._Name;
			_FilterXml = existingobject._FilterXml;
		}
		/// <summary>
		/// Nullable Guid comparison treats two nulls as equal and null against a value as
		/// different; string != compares by ordinal value, so "abc" and "ABC" differ. A null
		/// argument returns false, and the first mismatching column ends the check.
		/// </summary>
		public virtual bool IsEqual( ICountMeFilter existingobject )
		{
			if( existingobject == null ) return false;
			if( _ID != existingobject._ID ) return false;
			if( _UserID != existingobject._UserID ) return false;
			if( _Name != existingobject._Name ) return false;
			if( _FilterXml != existingobject._FilterXml ) return false;
			return true;
		}
		#endregion
	}
	/// <summary>
	/// Plain currency record with five columns; the same copy and compare rules as
	/// CountMeFilter_Base apply to ID, Country, Currency, Code and Symbol.
	/// </summary>
	public class Currency_Base : BaseTable, ICurrency
	{
		#region Table Schema
		public enum Fields
		{
			_ID = 0,
			_Country = 1,
			_Currency = 2,
			_Code = 3,
			_Symbol = 4,
		}
		#endregion
		#region Basic column fields
		protected System.Nullable<System.Guid> _p_id = null;
		protected string _p_country = null;
		protected string _p_currency = null;
		protected string _p_code = null;
		protected string _p_symbol = null;
		#endregion
		#region Basic column properties
		public virtual System.Nullable<System.Guid> _ID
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
		public virtual string _Country
		{ 
			get
			{
				return _p_country;
			}
			set
			{
				SendPropertyChanging("_Country", value);
				_p_country = value;
				SendPropertyChanged("_Country");
			}
		}
		public virtual string _Currency
		{ 
			get
			{
				return _p_currency;
			}
			set
			{
				SendPropertyChanging("_Currency", value);
				_p_currency = value;
				SendPropertyChanged("_Currency");
			}
		}
		public virtual string _Code
		{ 
			get
			{
				return _p_code;
			}
			set
			{
				SendPropertyChanging("_Code", value);
				_p_code = value;
				SendPropertyChanged("_Code");
			}
		}
		public virtual string _Symbol
		{ 
			get
			{
				return _p_symbol;
			}
			set
			{
				SendPropertyChanging("_Symbol", value);
				_p_symbol = value;
				SendPropertyChanged("_Symbol");
			}
		}
		#endregion
		#region Support Method
		/// <summary>
		/// Direct field copy with no notifications; a null source is ignored.
		/// </summary>
		protected virtual void InternalCopy( Currency_Base existingobject )
		{
			if( existingobject == null ) return ;
			_p_id = existingobject._p_id;
			_p_country = existingobject._p_country;
			_p_currency = existingobject._p_currency;
			_p_code = existingobject._p_code;
			_p_symbol = existingobject._p_symbol;
		}
		#endregion
		#region IInterface Support method
		public virtual void Copy( ICurrency existingobject )
		{
			if( existingobject == null ) return ;
			_ID = existingobject._ID;
			_Country = existingobject._Country;
			_Currency = existingobject._Currency;
			_Code = existingobject._Code;
			_Symbol = existingobject._Symbol;
		}
		/// <summary>
		/// Compares column by column and returns false at the first mismatch; two null values in
		/// the same column count as a match.
		/// </summary>
		public virtual bool IsEqual( ICurrency existingobject )
		{
			if( existingobject == null ) return false;
			if( _ID != existingobject._ID ) return false;
			if( _Country != existingobject._Country ) return false;
			if( _Currency != existingobject._Currency ) return false;
			if( _Code != existingobject._Code ) return false;
			if( _Symbol != existingobject._Symbol ) return false;
			return true;
		}
		#endregion
	}
	#endregion
	#region Persistent Table Definition
	/// <summary>
	/// The Table attribute names the table CountMeFilter; each property's Column and Parameter
	/// attributes tie it to a column and to an @ parameter with its SQL type.
	/// </summary>
	[Serializable()]
	[Table("CountMeFilter")]
	public class CountMeFilter : PersistentTable, ICountMeFilter
	{	
		/// <summary>
		/// The @ names here must match the keys BuildDataParams adds and UpdateDataParameters
		/// fills; a name used here but absent from the dictionary gets no value.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into CountMeFilter ( ID, UserID, Name, FilterXml) Values ( @ID, @UserID, @Name, @FilterXml )";
		/// <summary>
		/// Only the SET list is supplied; it names every column, ID included, with the same @
		/// parameters as the insert.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, UserID = @UserID, Name = @Name, FilterXml = @FilterXml";
		#region Table Schema
		public enum Fields
		{
			_ID = 0,
			_UserID = 1,
			_Name = 2,
			_FilterXml = 3,
		}
		#endregion
		#region Basic column fields
		protected System.Nullable<System.Guid> _p_id = null;
		protected System.Nullable<System.Guid> _p_userid = null;
		protected string _p_name = null;
		protected string _p_filterxml = null;
		#endregion
		#region Basic column properties
		[Column("ID", typeof( System.Nullable<System.Guid> ), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID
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
		[Column("UserID", typeof( System.Nullable<System.Guid> ), false)]
		[Parameter("@UserID", SqlDbType.UniqueIdentifier, "UserID")]
		public virtual System.Nullable<System.Guid> _UserID
		{ 
			get
			{
				return _p_userid;
			}
			set
			{
				SendPropertyChanging("_UserID", value);
				_p_userid = value;
				SendPropertyChanged("_UserID");
			}
		}
		/// <summary>
		/// Name is NVarChar with length 200, while FilterXml below uses 2147483647, which is
		/// Int32.MaxValue.
		/// </summary>
		[Column("Name", typeof( string ), 200)]
		[Parameter("@Name", SqlDbType.NVarChar, 200, "Name")]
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
		[Column("FilterXml", typeof( string ), 2147483647)]
		[Parameter("@FilterXml", SqlDbType.NVarChar, 2147483647, "FilterXml")]
		public virtual string _FilterXml
		{ 
			get
			{
				return _p_filterxml;
			}
			set
			{
				SendPropertyChanging("_FilterXml", value);
				_p_filterxml = value;
				SendPropertyChanged("_FilterXml");
			}
		}
		#endregion
		#region Query Support Method
		public override string PhysicalTableName { get { return "CountMeFilter"; } }
		public override string InsertCommandText { get {  return CountMeFilter.DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get {  return CountMeFilter.DefaultUpdateSetQuery; } }
		#endregion
		#region Support Method
		protected virtual void InternalCopy( CountMeFilter existingobject )
		{
			if( existingobject == null ) return ;
			_p_id = existingobject._p_id;
			_p_userid = existingobject._p_userid;
			_p_name = existingobject._p_name;
			_p_filterxml = existingobject._p_filterxml;
		}
		#endregion
		#region IInterface Support method
		public virtual void Copy( ICountMeFilter existingobject )
		{
			if( existingobject == null ) return ;
			_ID = existingobject._ID;
			_UserID = existingobject._UserID;
			_Name = existingobject._Name;
			_FilterXml = existingobject._FilterXml;
		}
		public virtual bool IsEqual( ICountMeFilter existingobject )
		{
			if( existingobject == null ) return false;
			if( _ID != existingobject._ID ) return false;
			if( _UserID != existingobject._UserID ) return false;
			if( _Name != existingobject._Name ) return false;
			if( _FilterXml != existingobject._FilterXml ) return false;
			return true;
		}
		#endregion
		/// <summary>
		/// Reads each column through GetRowValue by its schema name and assigns through the
		/// setters, so loading a row raises change notices for all four properties; the casts throw
		/// if a column holds a value of another type.
		/// </summary>
		public override void ParseRow( DataRow row )
		{
			_ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
			_UserID = (System.Nullable<System.Guid>)GetRowValue(row, "UserID");
			_Name = (string)GetRowValue(row, "Name");
			_FilterXml = (string)GetRowValue(row, "FilterXml");
		}
		/// <summary>
		/// Writes into the passed item, not into this instance, so item must be a CountMeFilter or
		/// the cast throws InvalidCastException; every field name except ID is passed to the reader
		/// in upper case.
		/// </summary>
		public override void ReadReader( PersistentObject item, ReaderWrapper reader )
		{
			((CountMeFilter)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((CountMeFilter)item)._UserID = (System.Nullable<System.Guid>)reader.GetField("USERID");
			((CountMeFilter)item)._Name = (string)reader.GetField("NAME");
			((CountMeFilter)item)._FilterXml = (string)reader.GetField("FILTERXML");
		}
		/// <summary>
		/// BeforeToRow and AfterToRow bracket the four writes as hooks; the same row that was
		/// passed in is returned once filled.
		/// </summary>
		public override DataRow ToRow( DataRow row )
		{
			BeforeToRow( row );
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "UserID", _UserID);
			SetRowValue(row, "Name", _Name);
			SetRowValue(row, "FilterXml", _FilterXml);
			
			AfterToRow( row );
			return row;
		}
		/// <summary>
		/// Replaces DataParams with a new dictionary on each call, making one parameter per column
		/// keyed by its @ name and linked to its DataRow column through SourceColumn.
		/// </summary>
		public override void BuildDataParams()
		{
				DataParams = new SqlParamDictionary();
				IDbDataParameter pID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
				pID.SourceColumn = "ID";
				DataParams.Add("@ID",  pID );
				IDbDataParameter pUserID = this.SqlFactory.CreateParam("@UserID", SqlDbType.UniqueIdentifier);
				pUserID.SourceColumn = "UserID";
				DataParams.Add("@UserID",  pUserID );
				IDbDataParameter pName = this.SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
				pName.SourceColumn = "Name";
				DataParams.Add("@Name",  pName );
				IDbDataParameter pFilterXml = this.SqlFactory.CreateParam("@FilterXml", SqlDbType.NVarChar);
				pFilterXml.SourceColumn = "FilterXml";
				DataParams.Add("@FilterXml",  pFilterXml );
		}
		/// <summary>
		/// Sets values in an existing dictionary by key, so the dictionary passed in needs the four
		/// @ keys that BuildDataParams adds.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
				SetParameterValue(paramlist, "@ID", _ID);
				SetParameterValue(paramlist, "@UserID", _UserID);
				SetParameterValue(paramlist, "@Name", _Name);
				SetParameterValue(paramlist, "@FilterXml", _FilterXml);
		}
		/// <summary>
		/// InitializeObject is applied with the source first, then the four column values are
		/// copied through the interface overload and its setters.
		/// </summary>
		public virtual void Copy( CountMeFilter existingobject )
		{
			base.InitializeObject( existingobject );
			this.Copy((ICountMeFilter)existingobject );
		}
		/// <summary>
		/// Returns a fresh CountMeFilter filled through Copy(CountMeFilter), so later changes to
		/// either object do not touch the other's fields.
		/// </summary>
		public virtual CountMeFilter Copy()
		{
			CountMeFilter newobj = new CountMeFilter();
			newobj.Copy( this );
			return newobj;
		}
		/// <summary>
		/// Lets a caller get a copy typed as a subclass: new T() builds the instance, and since
		/// this is a CountMeFilter the Copy(CountMeFilter) overload is the one chosen.
		/// </summary>
		public virtual T Copy<T>() where T : CountMeFilter, new()
		{
			T newobj = new T();
			newobj.Copy( this );
			return newobj;
		}
		/// <summary>
		/// Builds a new XmlSerializer for the CountMeFilter type on each call; it is private to
		/// this class.
		/// </summary>
		XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(CountMeFilter));
		}
		/// <summary>
		/// Copies only the four column values through the setters, without InitializeObject;
		/// existing must implement ICountMeFilter or the cast throws.
		/// </summary>
		public override void CopyDataFrom( PersistentObject existing)
		{
			this.Copy( (ICountMeFilter)existing );
		}

		/// <summary>
		/// Initializes the new object from this one, then copies the columns through
		/// Copy(CountMeFilter); the result is returned typed as PersistentObject.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			CountMeFilter newobj = new CountMeFilter(); newobj.InitializeObject( this );
			newobj.Copy( this );
			return newobj;
		}

		/// <summary>
		/// A null argument casts to null and yields false; an object that does not implement
		/// ICountMeFilter throws InvalidCastException.
		/// </summary>
		public override bool IsEqual( PersistentObject copy )
		{
			return IsEqual( (ICountMeFilter)copy );
		}
	}
	/// <summary>
	/// Maps to the Currency table; one column is also named Currency, the same as the table and the
	/// class, and its property is _Currency.
	/// </summary>
	[Serializable()]
	[Table("Currency")]
	public class Currency : PersistentTable, ICurrency
	{	
		/// <summary>
		/// The five @ parameters here line up with the keys built in BuildDataParams and set in
		/// UpdateDataParameters.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into Currency ( ID, Country, Currency, Code, Symbol) Values ( @ID, @Country, @Currency, @Code, @Symbol )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, Country = @Country, Currency = @Currency, Code = @Code, Symbol = @Symbol";
		#region Table Schema
		public enum Fields
		{
			_ID = 0,
			_Country = 1,
			_Currency = 2,
			_Code = 3,
			_Symbol = 4,
		}
		#endregion
		#region Basic column fields
		protected System.Nullable<System.Guid> _p_id = null;
		protected string _p_country = null;
		protected string _p_currency = null;
		protected string _p_code = null;
		protected string _p_symbol = null;
		#endregion
		#region Basic column properties
		[Column("ID", typeof( System.Nullable<System.Guid> ), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID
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
		/// All four text columns of this table are NVarChar with length 100.
		/// </summary>
		[Column("Country", typeof( string ), 100)]
		[Parameter("@Country", SqlDbType.NVarChar, 100, "Country")]
		public virtual string _Country
		{ 
			get
			{
				return _p_country;
			}
			set
			{
				SendPropertyChanging("_Country", value);
				_p_country = value;
				SendPropertyChanged("_Country");
			}
		}
		[Column("Currency", typeof( string ), 100)]
		[Parameter("@Currency", SqlDbType.NVarChar, 100, "Currency")]
		public virtual string _Currency
		{ 
			get
			{
				return _p_currency;
			}
			set
			{
				SendPropertyChanging("_Currency", value);
				_p_currency = value;
				SendPropertyChanged("_Currency");
			}
		}
		[Column("Code", typeof( string ), 100)]
		[Parameter("@Code", SqlDbType.NVarChar, 100, "Code")]
		public virtual string _Code
		{ 
			get
			{
				return _p_code;
			}
			set
			{
				SendPropertyChanging("_Code", value);
				_p_code = value;
				SendPropertyChanged("_Code");
			}
		}
		[Column("Symbol", typeof( string ), 100)]
		[Parameter("@Symbol", SqlDbType.NVarChar, 100, "Symbol")]
		public virtual string _Symbol
		{ 
			get
			{
				return _p_symbol;
			}
			set
			{
				SendPropertyChanging("_Symbol", value);
				_p_symbol = value;
				SendPropertyChanged("_Symbol");
			}
		}
		#endregion
		#region Query Support Method
		public override string PhysicalTableName { get { return "Currency"; } }
		public override string InsertCommandText { get {  return Currency.DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get {  return Currency.DefaultUpdateSetQuery; } }
		#endregion
		#region Support Method
		protected virtual void InternalCopy( Currency existingobject )
		{
			if( existingobject == null ) return ;
			_p_id = existingobject._p_id;
			_p_country = existingobject._p_country;
			_p_currency = existingobject._p_currency;
			_p_code = existingobject._p_code;
			_p_symbol = existingobject._p_symbol;
		}
		#endregion
		#region IInterface Support method
		public virtual void Copy( ICurrency existingobject )
		{
			if( existingobject == null ) return ;
			_ID = existingobject._ID;
			_Country = existingobject._Country;
			_Currency = existingobject._Currency;
			_Code = existingobject._Code;
			_Symbol = existingobject._Symbol;
		}
		public virtual bool IsEqual( ICurrency existingobject )
		{
			if( existingobject == null ) return false;
			if( _ID != existingobject._ID ) return false;
			if( _Country != existingobject._Country ) return false;
			if( _Currency != existingobject._Currency ) return false;
			if( _Code != existingobject._Code ) return false;
			if( _Symbol != existingobject._Symbol ) return false;
			return true;
		}
		#endregion
		/// <summary>
		/// Loads five columns through the setters, raising a changing and a changed notice for
		/// each; a value of the wrong type makes its cast throw.
		/// </summary>
		public override void ParseRow( DataRow row )
		{
			_ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
			_Country = (string)GetRowValue(row, "Country");
			_Currency = (string)GetRowValue(row, "Currency");
			_Code = (string)GetRowValue(row, "Code");
			_Symbol = (string)GetRowValue(row, "Symbol");
		}
		/// <summary>
		/// item must be a Currency or the cast throws; each value is written into item rather than
		/// into this instance.
		/// </summary>
		public override void ReadReader( PersistentObject item, ReaderWrapper reader )
		{
			((Currency)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((Currency)item)._Country = (string)reader.GetField("COUNTRY");
			((Currency)item)._Currency = (string)reader.GetField("CURRENCY");
			((Currency)item)._Code = (string)reader.GetField("CODE");
			((Currency)item)._Symbol = (string)reader.GetField("SYMBOL");
		}
		/// <summary>
		/// Same hook order as CountMeFilter.ToRow: BeforeToRow, five writes, AfterToRow, then the
		/// passed row is returned.
		/// </summary>
		public override DataRow ToRow( DataRow row )
		{
			BeforeToRow( row );
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "Country", _Country);
			SetRowValue(row, "Currency", _Currency);
			SetRowValue(row, "Code", _Code);
			SetRowValue(row, "Symbol", _Symbol);
			
			AfterToRow( row );
			return row;
		}
		/// <summary>
		/// Discards any earlier DataParams and builds five parameters, ID as UniqueIdentifier and
		/// the rest as NVarChar, each keyed by its @ name.
		/// </summary>
		public override void BuildDataParams()
		{
				DataParams = new SqlParamDictionary();
				IDbDataParameter pID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
				pID.SourceColumn = "ID";
				DataParams.Add("@ID",  pID );
				IDbDataParameter pCountry = this.SqlFactory.CreateParam("@Country", SqlDbType.NVarChar);
				pCountry.SourceColumn = "Country";
				DataParams.Add("@Country",  pCountry );
				IDbDataParameter pCurrency = this.SqlFactory.CreateParam("@Currency", SqlDbType.NVarChar);
				pCurrency.SourceColumn = "Currency";
				DataParams.Add("@Currency",  pCurrency );
				IDbDataParameter pCode = this.SqlFactory.CreateParam("@Code", SqlDbType.NVarChar);
				pCode.SourceColumn = "Code";
				DataParams.Add("@Code",  pCode );
				IDbDataParameter pSymbol = this.SqlFactory.CreateParam("@Symbol", SqlDbType.NVarChar);
				pSymbol.SourceColumn = "Symbol";
				DataParams.Add("@Symbol",  pSymbol );
		}
		/// <summary>
		/// Looks up each of the five @ keys in paramlist and sets it from the matching property.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
				SetParameterValue(paramlist, "@ID", _ID);
				SetParameterValue(paramlist, "@Country", _Country);
				SetParameterValue(paramlist, "@Currency", _Currency);
				SetParameterValue(paramlist, "@Code", _Code);
				SetParameterValue(paramlist, "@Symbol", _Symbol);
		}
		public virtual void Copy( Currency existingobject )
		{
			base.InitializeObject( existingobject );
			this.Copy((ICurrency)existingobject );
		}
		/// <summary>
		/// new Currency() plus Copy(Currency) gives a separate object with the same column values.
		/// </summary>
		public virtual Currency Copy()
		{
			Currency newobj = new Currency();
			newobj.Copy( this );
			return newobj;
		}
		public virtual T Copy<T>() where T : Currency, new()
		{
			T newobj = new T();
			newobj.Copy( this );
			return newobj;
		}
		XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(Currency));
		}
		/// <summary>
		/// existing must implement ICurrency or the cast throws; only column values are copied,
		/// without InitializeObject.
		/// </summary>
		public override void CopyDataFrom( PersistentObject existing)
		{
			this.Copy( (ICurrency)existing );
		}

		public override PersistentObject GetCopy()
		{
			Currency newobj = new Currency(); newobj.InitializeObject( this );
			newobj.Copy( this );
			return newobj;
		}

		/// <summary>
		/// A null argument gives false; an argument that does not implement ICurrency throws on the
		/// cast.
		/// </summary>
		public override bool IsEqual( PersistentObject copy )
		{
			return IsEqual( (ICurrency)copy );
		}
	}
	#endregion
}
