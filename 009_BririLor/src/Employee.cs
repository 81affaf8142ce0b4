/*
 * Maps one Employee table row onto a persistent object with eight nullable fields, each set
 * through a property that sends change notifications before and after the write. Data comes in
 * from a DataRow through ParseRow or from a reader through ReadReader, and goes out to a DataRow
 * through ToRow or to SQL parameters through BuildDataParams and UpdateDataParameters. Those
 * parameters are bound by name to the insert and update texts held in static fields. Copy, GetCopy
 * and CopyDataFrom clone or overwrite records. IsEqual compares all eight fields, and
 * IsEqual(PersistentObject) adapts that check to the base class.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{


	[Table("Employee")]
	[Serializable]
	public class Employee : PersistentLib.PersistentTable, IEmployee
	{
		protected static string DefaultInsertQuery = "Insert into Employee ( ID, CompanyID, Code, FName, LName, Phone, Email, Inactive) Values ( @ID, @CompanyID, @Code, @FName, @LName, @Phone, @Email, @Inactive )";
		/// <summary>
		/// Only the SET list is held here, with the same parameter names as the insert text.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, Code = @Code, FName = @FName, LName = @LName, Phone = @Phone, Email = @Email, Inactive = @Inactive";
		public enum Fields 
		{
			_ID,
			_CompanyID,
			_Code,
			_FName,
			_LName,
			_Phone,
			_Email,
			_Inactive
		}

		/// <summary>
		/// Backing stores for the properties. Writing them directly, as InternalCopy does, skips
		/// change notifications.
		/// </summary>
		protected Guid? _p_id;
		protected Guid? _p_companyid;
		protected string _p_code;
		protected string _p_fname;
		protected string _p_lname;
		protected string _p_phone;
		protected string _p_email;
		protected bool? _p_inactive;


		[Column("ID", typeof(Guid?), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		[Column("CompanyID", typeof(Guid?), false)]
		[Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Guid? _CompanyID
		{
			get
			{
				return _p_companyid;
			}
			set
			{
				this.SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		/// <summary>
		/// The string columns declare a length of 50, or 100 for Email, in both the Column and the
		/// Parameter attribute, and the two sizes agree.
		/// </summary>
		[Column("Code", typeof(string), 50)]
		[Parameter("@Code", SqlDbType.NVarChar, 50, "Code")]
		public virtual string _Code
		{
			get
			{
				return _p_code;
			}
			set
			{
				this.SendPropertyChanging("_Code", value);
				_p_code = value;
				SendPropertyChanged("_Code");
			}
		}

		[Column("FName", typeof(string), 50)]
		[Parameter("@FName", SqlDbType.NVarChar, 50, "FName")]
		public virtual string _FName
		{
			get
			{
				return _p_fname;
			}
			set
			{
				this.SendPropertyChanging("_FName", value);
				_p_fname = value;
				SendPropertyChanged("_FName");
			}
		}

		[Column("LName", typeof(string), 50)]
		[Parameter("@LName", SqlDbType.NVarChar, 50, "LName")]
		public virtual string _LName
		{
			get
			{
				return _p_lname;
			}
			set
			{
				this.SendPropertyChanging("_LName", value);
				_p_lname = value;
				SendPropertyChanged("_LName");
			}
		}

		[Column("Phone", typeof(string), 50)]
		[Parameter("@Phone", SqlDbType.NVarChar, 50, "Phone")]
		public virtual string _Phone
		{
			get
			{
				return _p_phone;
			}
			set
			{
				this.SendPropertyChanging("_Phone", value);
				_p_phone = value;
				SendPropertyChanged("_Phone");
			}
		}

		[Column("Email", typeof(string), 100)]
		[Parameter("@Email", SqlDbType.NVarChar, 100, "Email")]
		public virtual string _Email
		{
			get
			{
				return _p_email;
			}
			set
			{
				this.SendPropertyChanging("_Email", value);
				_p_email = value;
				SendPropertyChanged("_Email");
			}
		}

		/// <summary>
		/// Maps to a Bit column. Null is kept distinct from false.
		/// </summary>
		[Column("Inactive", typeof(bool?), false)]
		[Parameter("@Inactive", SqlDbType.Bit, "Inactive")]
		public virtual bool? _Inactive
		{
			get
			{
				return _p_inactive;
			}
			set
			{
				this.SendPropertyChanging("_Inactive", value);
				_p_inactive = value;
				SendPropertyChanged("_Inactive");
			}
		}



		/// <summary>
		/// Returns the same name as the Table attribute on the class.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "Employee";
			}
		}

		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}

		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}

		/// <summary>
		/// Copies the backing fields directly, so no change notifications are raised. A null source
		/// leaves this object untouched.
		/// </summary>
		protected virtual void InternalCopy(Employee existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_code = existingobject._p_code;
			_p_fname = existingobject._p_fname;
			_p_lname = existingobject._p_lname;
			_p_phone = existingobject._p_phone;
			_p_email = existingobject._p_email;
			_p_inactive = existingobject._p_inactive;
		}

		/// <summary>
		/// Goes through each property setter, so each of the eight assignments raises its own
		/// changing and changed notifications. A null source returns before anything is written.
		/// </summary>
		public virtual void Copy(IEmployee existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_Code = existingobject._Code;
			_FName = existingobject._FName;
			_LName = existingobject._LName;
			_Phone = existingobject._Phone;
			_Email = existingobject._Email;
			_Inactive = existingobject._Inactive;
		}

		/// <summary>
		/// Returns false on a null argument, or at the first field that differs. The fields are
		/// checked in the order of the Fields enum.
		/// </summary>
		public virtual bool IsEqual(IEmployee existingobject)
		{
			Guid? v1, v2;
			bool? b1, b2;

			if (existingobject == null) return false;
			v1 = (Nullable<Guid>)_ID;
			v2 = (Nullable<Guid>)existingobject._ID;
			// Two identifiers are equal when both are null, or when both have the same Guid. A
			// null Guid never matches Guid.Empty, because HasValue is checked first.
			if (v1.HasValue != v2.HasValue || (v1.HasValue && v1.GetValueOrDefault() != v2.GetValueOrDefault())) return false;
			v1 = (Nullable<Guid>)_CompanyID;
			v2 = (Nullable<Guid>)existingobject._CompanyID;
			if (v1.HasValue != v2.HasValue || (v1.HasValue && v1.GetValueOrDefault() != v2.GetValueOrDefault())) return false;
			// String != compares values ordinally, so null and "" count as different, and so do
			// strings that differ only in case.
			if (_Code != existingobject._Code) return false;
			if (_FName != existingobject._FName) return false;
			if (_LName != existingobject._LName) return false;
			if (_Phone != existingobject._Phone) return false;
			if (_Email != existingobject._Email) return false;
			b1 = (Nullable<bool>)_Inactive;
			b2 = (Nullable<bool>)existingobject._Inactive;
			// Both checks are needed because null gives false from GetValueOrDefault. Without the
			// HasValue test, null and false would compare as equal.
			if (b1.GetValueOrDefault() != b2.GetValueOrDefault() || b1.HasValue != b2.HasValue) return false;

			return true;
		}


		
		/// <summary>
		/// Reads each column by its DataRow name and assigns it through the setters, so loading a
		/// row raises a change notification for every field.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._ID = (Guid?)GetRowValue(row, "ID");
			this._CompanyID = (Guid?)GetRowValue(row, "CompanyID");
			this._Code = (string)GetRowValue(row, "Code");
			this._FName = (string)GetRowValue(row, "FName");
			this._LName = (string)GetRowValue(row, "LName");
			this._Phone = (string)GetRowValue(row, "Phone");
			this._Email = (string)GetRowValue(row, "Email");
			this._Inactive = (bool?)GetRowValue(row, "Inactive");
		}

		/// <summary>
		/// Each value is looked up by an upper-case field name, and item is cast to Employee, so a
		/// different PersistentObject type throws InvalidCastException.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((Employee)item)._ID = (Guid?)reader.GetField("ID");
			((Employee)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
			((Employee)item)._Code = (string)reader.GetField("CODE");
			((Employee)item)._FName = (string)reader.GetField("FNAME");
			((Employee)item)._LName = (string)reader.GetField("LNAME");
			((Employee)item)._Phone = (string)reader.GetField("PHONE");
			((Employee)item)._Email = (string)reader.GetField("EMAIL");
			((Employee)item)._Inactive = (bool?)reader.GetField("INACTIVE");
		}

		public override DataRow ToRow(DataRow row)
		{
			// The eight column writes are bracketed by the base class hooks. The row passed in is
			// filled and returned, not a new one.
			base.BeforeToRow(row);
			
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "Code", _Code);
			SetRowValue(row, "FName", _FName);
			SetRowValue(row, "LName", _LName);
			SetRowValue(row, "Phone", _Phone);
			SetRowValue(row, "Email", _Email);
			SetRowValue(row, "Inactive", _Inactive);
			
			base.AfterToRow(row);

			return row;
		}


		public override void BuildDataParams()
		{
			// Replaces any earlier parameter dictionary. SourceColumn ties each parameter to its
			// DataRow column, while the dictionary key matches the placeholder in the queries.
			DataParams = new SqlParamDictionary();
			IDbDataParameter p;

			p = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			p.SourceColumn = "ID";
			DataParams.Add("@ID", p);

			p = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			p.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", p);

			p = SqlFactory.CreateParam("@Code", SqlDbType.NVarChar);
			p.SourceColumn = "Code";
			DataParams.Add("@Code", p);

			p = SqlFactory.CreateParam("@FName", SqlDbType.NVarChar);
			p.SourceColumn = "FName";
			DataParams.Add("@FName", p);

			p = SqlFactory.CreateParam("@LName", SqlDbType.NVarChar);
			p.SourceColumn = "LName";
			DataParams.Add("@LName", p);

			p = SqlFactory.CreateParam("@Phone", SqlDbType.NVarChar);
			p.SourceColumn = "Phone";
			DataParams.Add("@Phone", p);

			p = SqlFactory.CreateParam("@Email", SqlDbType.NVarChar);
			p.SourceColumn = "Email";
			DataParams.Add("@Email", p);

			p = SqlFactory.CreateParam("@Inactive", SqlDbType.Bit);
			p.SourceColumn = "Inactive";
			DataParams.Add("@Inactive", p);
		}


		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Fills values into paramlist by the same keys that BuildDataParams uses, so the list
			// must have been built with those names.
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@Code", _Code);
			SetParameterValue(paramlist, "@FName", _FName);
			SetParameterValue(paramlist, "@LName", _LName);
			SetParameterValue(paramlist, "@Phone", _Phone);
			SetParameterValue(paramlist, "@Email", _Email);
			SetParameterValue(paramlist, "@Inactive", _Inactive);
		}


		/// <summary>
		/// Runs the base class InitializeObject with the source first, then copies the eight fields
		/// through the interface overload.
		/// </summary>
		public virtual void Copy(Employee existingobject)
		{
			this.InitializeObject(existingobject);
			this.Copy((IEmployee)existingobject);
		}

		/// <summary>
		/// The argument this has the static type Employee, so copy.Copy(this) binds to
		/// Copy(Employee), which runs InitializeObject as well as the field copy. Example: a clone
		/// of an employee with _Inactive = true also gets true, with notifications raised on the
		/// clone only.
		/// </summary>
		public virtual Employee Copy()
		{
			Employee copy = new Employee();
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// T is created through its parameterless constructor and then filled by Copy(Employee), so
		/// a subclass instance receives only the Employee fields.
		/// </summary>
		public virtual T Copy<T>() where T : Employee, new()
		{
			T copy = new T();
			((BririLor.Employee)(object)copy).Copy(this);
			return copy;
		}

		/// <summary>
		/// Builds a serializer for Employee on each call.
		/// </summary>
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(Employee));
		}


		/// <summary>
		/// The cast throws InvalidCastException for an object that does not implement IEmployee. A
		/// null argument passes the cast, and Copy returns early, leaving this object unchanged.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IEmployee)existing);
		}
		
		/// <summary>
		/// Calls InitializeObject on the new object, then Copy(Employee), which calls
		/// InitializeObject again before copying the fields.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			Employee copy = new Employee();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// A null argument reaches IsEqual(IEmployee) and gives false. A non-IEmployee object
		/// throws InvalidCastException at the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((IEmployee)copy);
		}
		


	}
}
