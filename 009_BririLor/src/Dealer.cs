/*
 * Maps one row of the Dealer table onto ten nullable properties and converts it to and from
 * DataRow objects, data readers and SQL command parameters. Each property setter wraps the field
 * write in SendPropertyChanging and SendPropertyChanged, so assignments through properties raise
 * notifications, while InternalCopy writes the backing fields without them. The insert and update
 * SQL strings, BuildDataParams and UpdateDataParameters all use the same ten @-prefixed names, so
 * a column that is added or renamed must be changed in all four places. The typed Copy overloads
 * run InitializeObject before the interface-level field copy.
 */
using System;
using System.Xml.Serialization;
using PersistentLib;
using System.Data;

namespace BririLor
{
	[Serializable()]
	[Table("Dealer")]
	public class Dealer : PersistentTable, IDealer
	{
		/// <summary>
		/// Member names match the property names one for one, in the same order as the columns in
		/// the SQL strings below.
		/// </summary>
		public enum Fields
		{
			_ID,
			_Name,
			_Phone,
			_Email,
			_Country,
			_City,
			_Address,
			_PostalCode,
			_Discount,
			_Vat		}
		#region Database Field Map
		/// <summary>
		/// Backing field for _ID; it stays null until assigned, and lifted Guid? comparison in
		/// IsEqual treats two nulls as equal.
		/// </summary>
		protected Guid? _p_id;
		[Column("ID", typeof(Guid?), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get { return _p_id; }
			set
			{
				// The changing notification gets the incoming value before the field is
				// overwritten, so anything run from that call still reads the old value through
				// the getter; the changed notification comes after the write.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		protected string _p_name;
		[Column("Name", typeof(string), 100)]
		[Parameter("@Name", SqlDbType.NVarChar, 100, "Name")]
		public virtual string _Name
		{
			get { return _p_name; }
			set
			{
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}
		protected string _p_phone;
		/// <summary>
		/// Phone is the only string column declared with length 50; every other string column here
		/// uses 100.
		/// </summary>
		[Column("Phone", typeof(string), 50)]
		[Parameter("@Phone", SqlDbType.NVarChar, 50, "Phone")]
		public virtual string _Phone
		{
			get { return _p_phone; }
			set
			{
				SendPropertyChanging("_Phone", value);
				_p_phone = value;
				SendPropertyChanged("_Phone");
			}
		}
		protected string _p_email;
		[Column("Email", typeof(string), 100)]
		[Parameter("@Email", SqlDbType.NVarChar, 100, "Email")]
		public virtual string _Email
		{
			get { return _p_email; }
			set
			{
				SendPropertyChanging("_Email", value);
				_p_email = value;
				SendPropertyChanged("_Email");
			}
		}
		protected string _p_country;
		[Column("Country", typeof(string), 100)]
		[Parameter("@Country", SqlDbType.NVarChar, 100, "Country")]
		public virtual string _Country
		{
			get { return _p_country; }
			set
			{
				SendPropertyChanging("_Country", value);
				_p_country = value;
				SendPropertyChanged("_Country");
			}
		}
		protected string _p_city;
		[Column("City", typeof(string), 100)]
		[Parameter("@City", SqlDbType.NVarChar, 100, "City")]
		public virtual string _City
		{
			get { return _p_city; }
			set
			{
				SendPropertyChanging("_City", value);
				_p_city = value;
				SendPropertyChanged("_City");
			}
		}
		protected string _p_address;
		[Column("Address", typeof(string), 100)]
		[Parameter("@Address", SqlDbType.NVarChar, 100, "Address")]
		public virtual string _Address
		{
			get { return _p_address; }
			set
			{
				SendPropertyChanging("_Address", value);
				_p_address = value;
				SendPropertyChanged("_Address");
			}
		}
		protected string _p_postalcode;
		[Column("PostalCode", typeof(string), 100)]
		[Parameter("@PostalCode", SqlDbType.NVarChar, 100, "PostalCode")]
		public virtual string _PostalCode
		{
			get { return _p_postalcode; }
			set
			{
				SendPropertyChanging("_PostalCode", value);
				_p_postalcode = value;
				SendPropertyChanged("_PostalCode");
			}
		}
		/// <summary>
		/// Discount is a nullable int mapped to SqlDbType.Int, the only column that is neither a
		/// Guid nor a string.
		/// </summary>
		protected int? _p_discount;
		[Column("Discount", typeof(int?), false)]
		[Parameter("@Discount", SqlDbType.Int, "Discount")]
		public virtual int? _Discount
		{
			get { return _p_discount; }
			set
			{
				SendPropertyChanging("_Discount", value);
				_p_discount = value;
				SendPropertyChanged("_Discount");
			}
		}
		protected string _p_vat;
		[Column("Vat", typeof(string), 100)]
		[Parameter("@Vat", SqlDbType.NVarChar, 100, "Vat")]
		public virtual string _Vat
		{
			get { return _p_vat; }
			set
			{
				SendPropertyChanging("_Vat", value);
				_p_vat = value;
				SendPropertyChanged("_Vat");
			}
		}


		/// <summary>
		/// Returns the same name as the Table attribute on the class, so both must change together
		/// if the table is renamed.
		/// </summary>
		public override string PhysicalTableName { get { return "Dealer";} }

		#endregion Database Field Map

		#region Sql Generation

		/// <summary>
		/// The column list and value list are positional: the n-th column receives the n-th
		/// parameter, so reordering one list without the other writes values into the wrong
		/// columns. Every parameter named here must exist as a key in DataParams.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into Dealer" +
			" ( ID, Name, Phone, Email, Country, City, Address, PostalCode, Discount, Vat) Values ( @ID, @Name, @Phone, @Email, @Country, @City, @Address, @PostalCode, @Discount, @Vat )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, Name = @Name, Phone = @Phone, Email = @Email, Country = @Country, City = @City, Address = @Address, PostalCode = @PostalCode, Discount = @Discount, Vat = @Vat";

		/// <summary>
		/// INSERT INTO query for this type of object
		/// </summary>
		public override string InsertCommandText { get { return DefaultInsertQuery; } }

		/// <summary>
		/// Set of fields for UPDATE ... SET query (without "UPDATE statement and "WHERE") for this type of object
		/// </summary>
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		#endregion SQL Generation

		#region Copy

		/// <summary>
		/// Writes the backing fields directly, so unlike Copy(IDealer) it raises no change
		/// notifications; a null source leaves this object untouched.
		/// </summary>
		protected virtual void InternalCopy(Dealer existingobject)
		{
			if(existingobject == null) return;
			this._p_id = existingobject._p_id;
			this._p_name = existingobject._p_name;
			this._p_phone = existingobject._p_phone;
			this._p_email = existingobject._p_email;
			this._p_country = existingobject._p_country;
			this._p_city = existingobject._p_city;
			this._p_address = existingobject._p_address;
			this._p_postalcode = existingobject._p_postalcode;
			this._p_discount = existingobject._p_discount;
			this._p_vat = existingobject._p_vat;
		}

		/// <summary>
		/// Goes through each property setter, so ten changing and changed notification pairs are
		/// raised even when a value is unchanged; a null source returns without any change.
		/// </summary>
		public virtual void Copy(IDealer existingobject)
		{
			if( existingobject == null ) return;
			this._ID = existingobject._ID;
			this._Name = existingobject._Name;
			this._Phone = existingobject._Phone;
			this._Email = existingobject._Email;
			this._Country = existingobject._Country;
			this._City = existingobject._City;
			this._Address = existingobject._Address;
			this._PostalCode = existingobject._PostalCode;
			this._Discount = existingobject._Discount;
			this._Vat = existingobject._Vat;
		}

		#endregion Copy

		#region Equal

		/// <summary>
		/// Compares field by field and stops at the first difference. String == compares content
		/// ordinally and case-sensitively, so "abc" and "ABC" differ; for Guid? and int? two nulls
		/// are equal and null against a value is not. A null argument yields false.
		/// </summary>
		public virtual bool IsEqual(IDealer existingobject)
		{
			if( existingobject == null ) return false;
			if (this._ID != existingobject._ID) return false;
			if (this._Name != existingobject._Name) return false;
			if (this._Phone != existingobject._Phone) return false;
			if (this._Email != existingobject._Email) return false;
			if (this._Country != existingobject._Country) return false;
			if (this._City != existingobject._City) return false;
			if (this._Address != existingobject._Address) return false;
			if (this._PostalCode != existingobject._PostalCode) return false;
			if (this._Discount != existingobject._Discount) return false;
			if (this._Vat != existingobject._Vat) return false;
			return true;
		}

		#endregion Equal

		#region Row Conversion

		/// <summary>
		/// Reads each column through GetRowValue and casts it; a value that is neither null nor of
		/// the property's exact type makes the cast throw InvalidCastException.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._ID = (Guid?)GetRowValue(row, "ID");
			this._Name = (string)GetRowValue(row, "Name");
			this._Phone = (string)GetRowValue(row, "Phone");
			this._Email = (string)GetRowValue(row, "Email");
			this._Country = (string)GetRowValue(row, "Country");
			this._City = (string)GetRowValue(row, "City");
			this._Address = (string)GetRowValue(row, "Address");
			this._PostalCode = (string)GetRowValue(row, "PostalCode");
			this._Discount = (int?)GetRowValue(row, "Discount");
			this._Vat = (string)GetRowValue(row, "Vat");
		}

		/// <summary>
		/// Fills the passed item, cast to Dealer, rather than this object, so an item of another
		/// type throws. Its column keys are upper-case, while ParseRow and ToRow use mixed case.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((Dealer)item)._ID = (Guid?)reader.GetField("ID");
			((Dealer)item)._Name = (string)reader.GetField("NAME");
			((Dealer)item)._Phone = (string)reader.GetField("PHONE");
			((Dealer)item)._Email = (string)reader.GetField("EMAIL");
			((Dealer)item)._Country = (string)reader.GetField("COUNTRY");
			((Dealer)item)._City = (string)reader.GetField("CITY");
			((Dealer)item)._Address = (string)reader.GetField("ADDRESS");
			((Dealer)item)._PostalCode = (string)reader.GetField("POSTALCODE");
			((Dealer)item)._Discount = (int?)reader.GetField("DISCOUNT");
			((Dealer)item)._Vat = (string)reader.GetField("VAT");
		}

		/// <summary>
		/// BeforeToRow and AfterToRow wrap the ten writes, and the row instance that was passed in
		/// is filled and returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			SetRowValue(row, "ID", this._ID);
			SetRowValue(row, "Name", this._Name);
			SetRowValue(row, "Phone", this._Phone);
			SetRowValue(row, "Email", this._Email);
			SetRowValue(row, "Country", this._Country);
			SetRowValue(row, "City", this._City);
			SetRowValue(row, "Address", this._Address);
			SetRowValue(row, "PostalCode", this._PostalCode);
			SetRowValue(row, "Discount", this._Discount);
			SetRowValue(row, "Vat", this._Vat);

			AfterToRow(row);
			return row;
		}

		#endregion Row Conversion

		#region Parameters

		/// <summary>
		/// Replaces any earlier DataParams with a new dictionary keyed by parameter name, and binds
		/// each parameter to its source column. No values are set here; UpdateDataParameters fills
		/// them later.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter fld_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			fld_ID.SourceColumn = "ID";
			DataParams.Add("@ID", fld_ID);
			IDbDataParameter fld_Name = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			fld_Name.SourceColumn = "Name";
			DataParams.Add("@Name", fld_Name);
			IDbDataParameter fld_Phone = SqlFactory.CreateParam("@Phone", SqlDbType.NVarChar);
			fld_Phone.SourceColumn = "Phone";
			DataParams.Add("@Phone", fld_Phone);
			IDbDataParameter fld_Email = SqlFactory.CreateParam("@Email", SqlDbType.NVarChar);
			fld_Email.SourceColumn = "Email";
			DataParams.Add("@Email", fld_Email);
			IDbDataParameter fld_Country = SqlFactory.CreateParam("@Country", SqlDbType.NVarChar);
			fld_Country.SourceColumn = "Country";
			DataParams.Add("@Country", fld_Country);
			IDbDataParameter fld_City = SqlFactory.CreateParam("@City", SqlDbType.NVarChar);
			fld_City.SourceColumn = "City";
			DataParams.Add("@City", fld_City);
			IDbDataParameter fld_Address = SqlFactory.CreateParam("@Address", SqlDbType.NVarChar);
			fld_Address.SourceColumn = "Address";
			DataParams.Add("@Address", fld_Address);
			IDbDataParameter fld_PostalCode = SqlFactory.CreateParam("@PostalCode", SqlDbType.NVarChar);
			fld_PostalCode.SourceColumn = "PostalCode";
			DataParams.Add("@PostalCode", fld_PostalCode);
			IDbDataParameter fld_Discount = SqlFactory.CreateParam("@Discount", SqlDbType.Int);
			fld_Discount.SourceColumn = "Discount";
			DataParams.Add("@Discount", fld_Discount);
			IDbDataParameter fld_Vat = SqlFactory.CreateParam("@Vat", SqlDbType.NVarChar);
			fld_Vat.SourceColumn = "Vat";
			DataParams.Add("@Vat", fld_Vat);
		}

		/// <summary>
		/// Passes each property's current value to SetParameterValue under the same keys that
		/// BuildDataParams uses.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", this._ID);
			SetParameterValue(paramlist, "@Name", this._Name);
			SetParameterValue(paramlist, "@Phone", this._Phone);
			SetParameterValue(paramlist, "@Email", this._Email);
			SetParameterValue(paramlist, "@Country", this._Country);
			SetParameterValue(paramlist, "@City", this._City);
			SetParameterValue(paramlist, "@Address", this._Address);
			SetParameterValue(paramlist, "@PostalCode", this._PostalCode);
			SetParameterValue(paramlist, "@Discount", this._Discount);
			SetParameterValue(paramlist, "@Vat", this._Vat);
		}


		#endregion Parameters

		#region Create and Copy Members

		/// <summary>
		/// InitializeObject runs first, then the field copy. The cast selects the Copy(IDealer)
		/// overload; without it, overload resolution would choose this method again and recurse
		/// endlessly.
		/// </summary>
		public virtual void Copy(Dealer existingobject)
		{
			this.InitializeObject(existingobject);
			this.Copy((IDealer) existingobject);
		}

		/// <summary>
		/// copy.Copy(this) binds to Copy(Dealer) because this is statically a Dealer, so the new
		/// object also goes through InitializeObject.
		/// </summary>
		public virtual Dealer Copy()
		{
			Dealer copy= new Dealer();
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Follows the same path as Copy(), but the new object is of type T, which can be any
		/// Dealer subclass with a public parameterless constructor.
		/// </summary>
		public virtual T Copy<T>()
			where T :Dealer, new()
		{
			T copy= new T();
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Builds a new serializer for the Dealer type on every call.
		/// </summary>
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(Dealer));
		}

		/// <summary>
		/// Casts the source to IDealer, so a PersistentObject that does not implement it throws
		/// InvalidCastException; a null source casts to null and Copy returns without change.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IDealer) existing);
		}

		/// <summary>
		/// InitializeObject runs here and then again inside Copy(Dealer), which is the overload
		/// copy.Copy(this) resolves to.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			Dealer copy = new Dealer();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// A null argument casts to null and yields false; an object that does not implement
		/// IDealer throws on the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IDealer)copy);
		}
		#endregion Create and Copy Members

	}
}
