/*
 * Maps the TimeSetting and TMCateg database tables onto persistent objects with four columns each,
 * and defines TimeSetting_Base, which holds the same four TimeSetting values with no table
 * mapping. Values live in protected backing fields, and every property setter wraps its assignment
 * in change notifications from the base class. Rows come in through ParseRow (a DataRow) or
 * ReadReader (a reader wrapper). They go out through ToRow, or through BuildDataParams, which
 * creates the named parameter set, and UpdateDataParameters, which loads current values into such
 * a set for the fixed insert and update text. The interface Copy overloads go through the setters
 * and raise notifications, while InternalCopy writes backing fields directly.
 */
using System;
using System.Data;
namespace BririLor
{
	/// <summary>
	/// Persistent object for one TimeSetting row; the table name in the attribute and in
	/// PhysicalTableName must stay identical.
	/// </summary>
	[Serializable]
	[PersistentLib.TableAttribute("TimeSetting")]
	public class TimeSetting : PersistentLib.PersistentTable, ITimeSetting
	{
		/// <summary>
		/// Backing fields shared by the properties and InternalCopy; writing them directly raises
		/// no change notifications.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_countryid;
		protected System.Nullable<int> _p_trymetime;
		protected System.Nullable<int> _p_socialmetime;
		/// <summary>
		/// The column name, parameter name and SqlDbType here must agree with the insert text, the
		/// update text and BuildDataParams, so renaming a column means editing all four places.
		/// </summary>
		[PersistentLib.ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				// Changing is raised with the incoming value before the field is written, and
				// Changed after, so a listener on the first still reads the old value through the
				// getter.
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}


		[PersistentLib.ColumnAttribute("CountryID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
		public virtual System.Nullable<System.Guid> _CountryID
		{
			get
			{
				return _p_countryid;
			}
			set
			{
				this.SendPropertyChanging("_CountryID", value);
				_p_countryid = value;
				this.SendPropertyChanged("_CountryID");
			}
		}


		[PersistentLib.ColumnAttribute("TryMeTime", typeof(System.Nullable<int>), false)]
		[PersistentLib.ParameterAttribute("@TryMeTime", SqlDbType.Int, "TryMeTime")]
		public virtual System.Nullable<int> _TryMeTime
		{
			get
			{
				return _p_trymetime;
			}
			set
			{
				this.SendPropertyChanging("_TryMeTime", value);
				_p_trymetime = value;
				this.SendPropertyChanged("_TryMeTime");
			}
		}


		[PersistentLib.ColumnAttribute("SocialMeTime", typeof(System.Nullable<int>), false)]
		[PersistentLib.ParameterAttribute("@SocialMeTime", SqlDbType.Int, "SocialMeTime")]
		public virtual System.Nullable<int> _SocialMeTime
		{
			get
			{
				return _p_socialmetime;
			}
			set
			{
				this.SendPropertyChanging("_SocialMeTime", value);
				_p_socialmetime = value;
				this.SendPropertyChanged("_SocialMeTime");
			}
		}


		public override string PhysicalTableName
		{
			get
			{
				return "TimeSetting";
			}
		}
		protected static string DefaultInsertQuery = "Insert into TimeSetting ( ID, CountryID, TryMeTime, SocialMeTime) Values ( @ID, @CountryID, @TryMeTime, @SocialMeTime )";

		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}


		/// <summary>
		/// Holds only the SET part of an update and reassigns ID as well.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, CountryID = @CountryID, TryMeTime = @TryMeTime, SocialMeTime = @SocialMeTime";

		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}


		/// <summary>
		/// One member per mapped property, named exactly like the properties.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CountryID,
			_TryMeTime,
			_SocialMeTime,
		}
		/// <summary>
		/// Copies backing fields straight from another TimeSetting without notifications; a null
		/// source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(BririLor.TimeSetting existingobject)
		{
			if ((BririLor.TimeSetting)null == existingobject)
				return;

			_p_id = existingobject._p_id;
			_p_countryid = existingobject._p_countryid;
			_p_trymetime = existingobject._p_trymetime;
			_p_socialmetime = existingobject._p_socialmetime;
		}

		/// <summary>
		/// Goes through the setters, so copying raises eight notifications (two per property); a
		/// null source is ignored. Accepts any ITimeSetting, including TimeSetting_Base.
		/// </summary>
		public virtual void Copy(BririLor.ITimeSetting existingobject)
		{
			if ((BririLor.ITimeSetting)null == existingobject)
				return;
			else
			{
				_ID = existingobject._ID;
				_CountryID = existingobject._CountryID;
				_TryMeTime = existingobject._TryMeTime;
				_SocialMeTime = existingobject._SocialMeTime;
			}
		}

		/// <summary>
		/// Lifted nullable comparison: null against null counts as equal, null against a value does
		/// not; e.g. TryMeTime null on both sides passes, 5 against null returns false. A null
		/// argument returns false.
		/// </summary>
		public virtual bool IsEqual(BririLor.ITimeSetting existingobject)
		{
			if ((BririLor.ITimeSetting)null == existingobject)
				return false;

			if (_ID != existingobject._ID)
				return false;

			if (_CountryID != existingobject._CountryID)
				return false;

			if (_TryMeTime != existingobject._TryMeTime)
				return false;

			if (_SocialMeTime != existingobject._SocialMeTime)
				return false;

			return true;
		}

		/// <summary>
		/// Each unboxing cast needs null or a boxed value of exactly that type; a boxed long read
		/// for TryMeTime would throw InvalidCastException instead of converting.
		/// </summary>
		public override void ParseRow(System.Data.DataRow row)
		{
			_ID = (System.Nullable<System.Guid>)PersistentLib.PersistentObject.GetRowValue(row, "ID");
			_CountryID = (System.Nullable<System.Guid>)PersistentLib.PersistentObject.GetRowValue(row, "CountryID");
			_TryMeTime = (System.Nullable<int>)PersistentLib.PersistentObject.GetRowValue(row, "TryMeTime");
			_SocialMeTime = (System.Nullable<int>)PersistentLib.PersistentObject.GetRowValue(row, "SocialMeTime");
		}

		/// <summary>
		/// Fills the passed item rather than this instance; item must be a TimeSetting or the casts
		/// throw. Field names are looked up in upper case here, unlike ParseRow.
		/// </summary>
		public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
		{
			((BririLor.TimeSetting)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((BririLor.TimeSetting)item)._CountryID = (System.Nullable<System.Guid>)reader.GetField("COUNTRYID");
			((BririLor.TimeSetting)item)._TryMeTime = (System.Nullable<int>)reader.GetField("TRYMETIME");
			((BririLor.TimeSetting)item)._SocialMeTime = (System.Nullable<int>)reader.GetField("SOCIALMETIME");
		}

		/// <summary>
		/// The writes sit between the BeforeToRow and AfterToRow hooks, and the same row instance
		/// that was passed in is returned.
		/// </summary>
		public override System.Data.DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			PersistentLib.PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentLib.PersistentObject.SetRowValue(row, "CountryID", _CountryID);
			PersistentLib.PersistentObject.SetRowValue(row, "TryMeTime", _TryMeTime);
			PersistentLib.PersistentObject.SetRowValue(row, "SocialMeTime", _SocialMeTime);
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Replaces DataParams with a new dictionary each call; SourceColumn ties each parameter to
		/// the DataRow column of the same name.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new PersistentLib.SqlParamDictionary();
			System.Data.IDbDataParameter idparam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			idparam.SourceColumn = "ID";
			DataParams.Add("@ID", idparam);
			System.Data.IDbDataParameter countryidparam = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			countryidparam.SourceColumn = "CountryID";
			DataParams.Add("@CountryID", countryidparam);
			System.Data.IDbDataParameter trymetimeparam = SqlFactory.CreateParam("@TryMeTime", SqlDbType.Int);
			trymetimeparam.SourceColumn = "TryMeTime";
			DataParams.Add("@TryMeTime", trymetimeparam);
			System.Data.IDbDataParameter socialmetimeparam = SqlFactory.CreateParam("@SocialMeTime", SqlDbType.Int);
			socialmetimeparam.SourceColumn = "SocialMeTime";
			DataParams.Add("@SocialMeTime", socialmetimeparam);
		}

		/// <summary>
		/// Writes the current property values into the given dictionary under the same keys that
		/// BuildDataParams uses.
		/// </summary>
		public override void UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@CountryID", _CountryID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@TryMeTime", _TryMeTime);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@SocialMeTime", _SocialMeTime);
		}

		/// <summary>
		/// Runs InitializeObject on the source first, then copies values through the interface
		/// overload. Calls whose argument is statically a TimeSetting bind to this overload rather
		/// than Copy(ITimeSetting).
		/// </summary>
		public virtual void Copy(BririLor.TimeSetting existingobject)
		{
			InitializeObject(existingobject);
			Copy((ITimeSetting)existingobject);
		}

		/// <summary>
		/// result.Copy(this) binds to Copy(TimeSetting) because this is statically a TimeSetting,
		/// so the clone also passes through InitializeObject.
		/// </summary>
		public virtual BririLor.TimeSetting Copy()
		{
			BririLor.TimeSetting result = new BririLor.TimeSetting();
			result.Copy(this);
			return result;
		}

		/// <summary>
		/// Builds a T through its parameterless constructor and copies the four values in; state
		/// that only T declares stays as its constructor left it unless T overrides Copy.
		/// </summary>
		public virtual T Copy<T>() where T:TimeSetting, new()
		{
			T result = new T();
			result.Copy(this);
			return result;
		}

		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(BririLor.TimeSetting));
		}

		/// <summary>
		/// A null argument passes the cast and Copy ignores it; a non-ITimeSetting argument throws
		/// InvalidCastException. Unlike Copy(TimeSetting), this skips InitializeObject.
		/// </summary>
		public override void CopyDataFrom(PersistentLib.PersistentObject existing)
		{
			Copy((ITimeSetting)existing);
		}

		/// <summary>
		/// Returns the clone typed as PersistentObject for callers that only know the base class.
		/// </summary>
		public override PersistentLib.PersistentObject GetCopy()
		{
			BririLor.TimeSetting result = new BririLor.TimeSetting();
			result.InitializeObject(this);
			result.Copy(this);
			return result;
		}

		/// <summary>
		/// Same null and cast behaviour as CopyDataFrom: null gives false, a foreign type throws.
		/// </summary>
		public override bool IsEqual(PersistentLib.PersistentObject copy)
		{
			return IsEqual((ITimeSetting)copy);
		}
	}

	/// <summary>
	/// Holds the same four values on BaseTable with no table attributes, SQL text or row mapping.
	/// Because it shares ITimeSetting, Copy and IsEqual work across it and TimeSetting.
	/// </summary>
	public class TimeSetting_Base
 : PersistentLib.BaseTable, ITimeSetting
	{
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_countryid;
		protected System.Nullable<int> _p_trymetime;
		protected System.Nullable<int> _p_socialmetime;
		public virtual System.Nullable<System.Guid> _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				// Notifications here come from BaseTable, not PersistentTable.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}


		public virtual System.Nullable<System.Guid> _CountryID
		{
			get
			{
				return _p_countryid;
			}
			set
			{
				SendPropertyChanging("_CountryID", value);
				_p_countryid = value;
				SendPropertyChanged("_CountryID");
			}
		}


		public virtual System.Nullable<int> _TryMeTime
		{
			get
			{
				return _p_trymetime;
			}
			set
			{
				SendPropertyChanging("_TryMeTime", value);
				_p_trymetime = value;
				SendPropertyChanged("_TryMeTime");
			}
		}


		public virtual System.Nullable<int> _SocialMeTime
		{
			get
			{
				return _p_socialmetime;
			}
			set
			{
				SendPropertyChanging("_SocialMeTime", value);
				_p_socialmetime = value;
				SendPropertyChanged("_SocialMeTime");
			}
		}


		public enum Fields
		{
			_ID,
			_CountryID,
			_TryMeTime,
			_SocialMeTime,
		}
		/// <summary>
		/// Accepts only TimeSetting_Base. A TimeSetting source must go through Copy(ITimeSetting),
		/// since the two classes are unrelated.
		/// </summary>
		protected virtual void InternalCopy(BririLor.TimeSetting_Base existingobject)
		{
			if ((BririLor.TimeSetting_Base)null == existingobject)
				return;

			_p_id = existingobject._p_id;
			_p_countryid = existingobject._p_countryid;
			_p_trymetime = existingobject._p_trymetime;
			_p_socialmetime = existingobject._p_socialmetime;
		}

		/// <summary>
		/// Copies through the setters, raising notifications; a null source is ignored.
		/// </summary>
		public virtual void Copy(BririLor.ITimeSetting existingobject)
		{
			if ((BririLor.ITimeSetting)null == existingobject)
				return;
			else
			{
				_ID = existingobject._ID;
				_CountryID = existingobject._CountryID;
				_TryMeTime = existingobject._TryMeTime;
				_SocialMeTime = existingobject._SocialMeTime;
			}
		}

		/// <summary>
		/// Same nullable comparison rules as TimeSetting.IsEqual, so a TimeSetting_Base and a
		/// TimeSetting holding equal values compare equal.
		/// </summary>
		public virtual bool IsEqual(BririLor.ITimeSetting existingobject)
		{
			if ((BririLor.ITimeSetting)null == existingobject)
				return false;

			if (_ID != existingobject._ID)
				return false;

			if (_CountryID != existingobject._CountryID)
				return false;

			if (_TryMeTime != existingobject._TryMeTime)
				return false;

			if (_SocialMeTime != existingobject._SocialMeTime)
				return false;

			return true;
		}
	}

	/// <summary>
	/// Persistent object for one TMCateg row, built on the same pattern as TimeSetting with two
	/// string columns in place of the integers.
	/// </summary>
	[Serializable]
	[PersistentLib.TableAttribute("TMCateg")]
	public class TMCateg : PersistentLib.PersistentTable, ITMCateg
	{
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_companyid;
		protected string _p_name;
		protected string _p_description;
		[PersistentLib.ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}


		[PersistentLib.ColumnAttribute("CompanyID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			get
			{
				return _p_companyid;
			}
			set
			{
				this.SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
		}


		[PersistentLib.ColumnAttribute("Name", typeof(string), 50)]
		[PersistentLib.ParameterAttribute("@Name", SqlDbType.NVarChar, 50, "Name")]
		public virtual string _Name
		{
			get
			{
				return _p_name;
			}
			set
			{
				this.SendPropertyChanging("_Name", value);
				_p_name = value;
				this.SendPropertyChanged("_Name");
			}
		}


		/// <summary>
		/// Length 200 is declared here and in the parameter attribute only.
		/// </summary>
		[PersistentLib.ColumnAttribute("Description", typeof(string), 200)]
		[PersistentLib.ParameterAttribute("@Description", SqlDbType.NVarChar, 200, "Description")]
		public virtual string _Description
		{
			get
			{
				return _p_description;
			}
			set
			{
				this.SendPropertyChanging("_Description", value);
				_p_description = value;
				this.SendPropertyChanged("_Description");
			}
		}


		public override string PhysicalTableName
		{
			get
			{
				return "TMCateg";
			}
		}
		protected static string DefaultInsertQuery = "Insert into TMCateg ( ID, CompanyID, Name, Description) Values ( @ID, @CompanyID, @Name, @Description )";

		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}


		/// <summary>
		/// Holds only the SET part and reassigns ID as well.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, Name = @Name, Description = @Description";

		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}


		public enum Fields
		{
			_ID,
			_CompanyID,
			_Name,
			_Description,
		}
		/// <summary>
		/// Direct field copy without notifications; the strings are references, so both objects
		/// share the same string instances.
		/// </summary>
		protected virtual void InternalCopy(BririLor.TMCateg existingobject)
		{
			if ((BririLor.TMCateg)null == existingobject)
				return;

			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_name = existingobject._p_name;
			_p_description = existingobject._p_description;
		}

		public virtual void Copy(BririLor.ITMCateg existingobject)
		{
			if ((BririLor.ITMCateg)null == existingobject)
				return;
			else
			{
				_ID = existingobject._ID;
				_CompanyID = existingobject._CompanyID;
				_Name = existingobject._Name;
				_Description = existingobject._Description;
			}
		}

		/// <summary>
		/// String != compares by value, ordinal and case-sensitive: "a" against "A" is unequal, and
		/// null against "" is unequal.
		/// </summary>
		public virtual bool IsEqual(BririLor.ITMCateg existingobject)
		{
			if ((BririLor.ITMCateg)null == existingobject)
				return false;

			if (_ID != existingobject._ID)
				return false;

			if (_CompanyID != existingobject._CompanyID)
				return false;

			if (_Name != existingobject._Name)
				return false;

			if (_Description != existingobject._Description)
				return false;

			return true;
		}

		public override void ParseRow(System.Data.DataRow row)
		{
			_ID = (System.Nullable<System.Guid>)PersistentLib.PersistentObject.GetRowValue(row, "ID");
			_CompanyID = (System.Nullable<System.Guid>)PersistentLib.PersistentObject.GetRowValue(row, "CompanyID");
			// A null result is kept as null; any non-string value makes the cast throw.
			_Name = (string)PersistentLib.PersistentObject.GetRowValue(row, "Name");
			_Description = (string)PersistentLib.PersistentObject.GetRowValue(row, "Description");
		}

		/// <summary>
		/// Fills the passed item; it must be a TMCateg or the casts throw. Field names are upper
		/// case here.
		/// </summary>
		public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
		{
			((BririLor.TMCateg)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((BririLor.TMCateg)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField("COMPANYID");
			((BririLor.TMCateg)item)._Name = (string)reader.GetField("NAME");
			((BririLor.TMCateg)item)._Description = (string)reader.GetField("DESCRIPTION");
		}

		/// <summary>
		/// The writes sit between the BeforeToRow and AfterToRow hooks, and the same row is
		/// returned.
		/// </summary>
		public override System.Data.DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			PersistentLib.PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentLib.PersistentObject.SetRowValue(row, "CompanyID", _CompanyID);
			PersistentLib.PersistentObject.SetRowValue(row, "Name", _Name);
			PersistentLib.PersistentObject.SetRowValue(row, "Description", _Description);
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Replaces DataParams each call; the NVarChar parameters get no size here, unlike the 50
		/// and 200 in the attributes.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new PersistentLib.SqlParamDictionary();
			System.Data.IDbDataParameter idparam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			idparam.SourceColumn = "ID";
			DataParams.Add("@ID", idparam);
			System.Data.IDbDataParameter companyidparam = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			companyidparam.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", companyidparam);
			System.Data.IDbDataParameter nameparam = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			nameparam.SourceColumn = "Name";
			DataParams.Add("@Name", nameparam);
			System.Data.IDbDataParameter descriptionparam = SqlFactory.CreateParam("@Description", SqlDbType.NVarChar);
			descriptionparam.SourceColumn = "Description";
			DataParams.Add("@Description", descriptionparam);
		}

		/// <summary>
		/// Keys must match those added in BuildDataParams.
		/// </summary>
		public override void UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@Name", _Name);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@Description", _Description);
		}

		/// <summary>
		/// InitializeObject on the source first, then the value copy through the setters.
		/// </summary>
		public virtual void Copy(BririLor.TMCateg existingobject)
		{
			InitializeObject(existingobject);
			Copy((ITMCateg)existingobject);
		}

		/// <summary>
		/// Binds to Copy(TMCateg), so the clone passes through InitializeObject.
		/// </summary>
		public virtual BririLor.TMCateg Copy()
		{
			BririLor.TMCateg result = new BririLor.TMCateg();
			result.Copy(this);
			return result;
		}

		/// <summary>
		/// Values are copied into a new T; state that only T declares is left as constructed unless
		/// T overrides Copy.
		/// </summary>
		public virtual T Copy<T>() where T:TMCateg, new()
		{
			T result = new T();
			result.Copy(this);
			return result;
		}

		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(BririLor.TMCateg));
		}

		/// <summary>
		/// Null passes through and is ignored; a non-ITMCateg argument throws InvalidCastException.
		/// InitializeObject is not run.
		/// </summary>
		public override void CopyDataFrom(PersistentLib.PersistentObject existing)
		{
			Copy((ITMCateg)existing);
		}

		/// <summary>
		/// Returns the clone typed as PersistentObject for base-class callers.
		/// </summary>
		public override PersistentLib.PersistentObject GetCopy()
		{
			BririLor.TMCateg result = new BririLor.TMCateg();
			result.InitializeObject(this);
			result.Copy(this);
			return result;
		}

		/// <summary>
		/// Null gives false, while an object of another type throws on the cast.
		/// </summary>
		public override bool IsEqual(PersistentLib.PersistentObject copy)
		{
			return IsEqual((ITMCateg)copy);
		}
	}
}
