/*
 * Maps one row of the DateTimeTestTable database table onto an object with eight nullable columns,
 * each held in a protected backing field and exposed through a property whose setter raises change
 * calls around the write. Rows come in from a DataRow through ParseRow or from a ReaderWrapper
 * through ReadReader, and go out through ToRow or through SQL parameters that BuildDataParams
 * creates and UpdateDataParameters fills. The insert and update text leave out id, so those
 * statements write only the other seven columns. Copy, GetCopy and IsEqual let callers clone and
 * compare instances field by field.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using PersistentLib;
namespace BririLor
{
/// <summary>
/// Implements IDateTimeTestTable, as DateTimeTestTable_Base does, so the interface-typed Copy and
/// IsEqual accept an instance of either class.
/// </summary>
[TableAttribute("DateTimeTestTable")]
[SerializableAttribute]
public class DateTimeTestTable : PersistentLib.PersistentTable, IDateTimeTestTable
	{
		/// <summary>
		/// Names the eight properties in the same order as the backing fields and the columns.
		/// </summary>
		public enum Fields
		{
		 _id,
	 _date,
	 _time,
	 _storeId,
	 _groupId,
	 _adult,
	 _in_count,
	 _out_count}
	/// <summary>
	/// The seven column names and the seven parameters match one to one, and id is absent, so an
	/// insert never supplies it. The field is static and not readonly, so assigning a new value
	/// changes InsertCommandText for every instance.
	/// </summary>
	protected static string DefaultInsertQuery = "Insert into DateTimeTestTable ( date, time, storeId, groupId, adult, in_count, out_count) Values ( @date, @time, @storeId, @groupId, @adult, @in_count, @out_count )";
	/// <summary>
	/// Holds only the assignment list of an update, without id, and uses the same seven parameter
	/// names as the insert.
	/// </summary>
	protected static string DefaultUpdateSetQuery = "date = @date, time = @time, storeId = @storeId, groupId = @groupId, adult = @adult, in_count = @in_count, out_count = @out_count";
	/// <summary>
	/// Backing fields. Writing them directly, as InternalCopy does, skips the change calls that the
	/// properties raise.
	/// </summary>
	protected System.Nullable<int> _p_id;
	protected System.Nullable<System.DateTime> _p_date;
	protected System.Nullable<System.TimeSpan> _p_time;
	protected System.Nullable<System.Guid> _p_storeid;
	protected System.Nullable<System.Guid> _p_groupid;
	protected System.Nullable<bool> _p_adult;
	protected System.Nullable<int> _p_in_count;
	protected System.Nullable<int> _p_out_count;
	/// <summary>
	/// The column attribute's third argument is true only for id, and id is also the one column
	/// left out of both the insert text and the update text.
	/// </summary>
	[ColumnAttribute("id", typeof(System.Nullable<int>), true)]
	[ParameterAttribute("@id",System.Data.SqlDbType.Int,"id")]
	public virtual System.Nullable<int> _id
		{
			get
			{
				return this._p_id;
			}
			set
			{
				// The new value is announced before it is stored, and the name is announced after.
				// A listener on the changing call therefore still reads the old value through the
				// getter.
				this.SendPropertyChanging("_id", value);
				this._p_id = value;
				this.SendPropertyChanged("_id");
			}
		}
	[ColumnAttribute("date", typeof(System.Nullable<System.DateTime>), false)]
	[ParameterAttribute("@date",System.Data.SqlDbType.DateTime,"date")]
	public virtual System.Nullable<System.DateTime> _date
		{
			get
			{
				return this._p_date;
			}
			set
			{
				this.SendPropertyChanging("_date", value);
				this._p_date = value;
				this.SendPropertyChanged("_date");
			}
		}
	[ColumnAttribute("time", typeof(System.Nullable<System.TimeSpan>), false)]
	[ParameterAttribute("@time",System.Data.SqlDbType.Time,"time")]
	public virtual System.Nullable<System.TimeSpan> _time
		{
			get
			{
				return this._p_time;
			}
			set
			{
				this.SendPropertyChanging("_time", (System.Object)value);
				this._p_time = value;
				this.SendPropertyChanged("_time");
			}
		}
	[ColumnAttribute("storeId", typeof(System.Nullable<System.Guid>), false)]
	[ParameterAttribute("@storeId",System.Data.SqlDbType.UniqueIdentifier,"storeId")]
	public virtual System.Nullable<System.Guid> _storeId
		{
			get
			{
				return this._p_storeid;
			}
			set
			{
				this.SendPropertyChanging("_storeId", value);
				this._p_storeid = value;
				this.SendPropertyChanged("_storeId");
			}
		}
	[ColumnAttribute("groupId", typeof(System.Nullable<System.Guid>), false)]
	[ParameterAttribute("@groupId",System.Data.SqlDbType.UniqueIdentifier,"groupId")]
	public virtual System.Nullable<System.Guid> _groupId
		{
			get
			{
				return this._p_groupid;
			}
			set
			{
				this.SendPropertyChanging("_groupId", value);
				this._p_groupid = value;
				this.SendPropertyChanged("_groupId");
			}
		}
	[ColumnAttribute("adult", typeof(System.Nullable<bool>), false)]
	[ParameterAttribute("@adult",System.Data.SqlDbType.Bit,"adult")]
	public virtual System.Nullable<bool> _adult
		{
			get
			{
				return this._p_adult;
			}
			set
			{
				this.SendPropertyChanging("_adult", (System.Object)value);
				this._p_adult = value;
				this.SendPropertyChanged("_adult");
			}
		}
	[ColumnAttribute("in_count", typeof(System.Nullable<int>), false)]
	[ParameterAttribute("@in_count",System.Data.SqlDbType.Int,"in_count")]
	public virtual System.Nullable<int> _in_count
		{
			get
			{
				return this._p_in_count;
			}
			set
			{
				this.SendPropertyChanging("_in_count", value);
				this._p_in_count = value;
				this.SendPropertyChanged("_in_count");
			}
		}
	[ColumnAttribute("out_count", typeof(System.Nullable<int>), false)]
	[ParameterAttribute("@out_count",System.Data.SqlDbType.Int,"out_count")]
	public virtual System.Nullable<int> _out_count
		{
			get
			{
				return this._p_out_count;
			}
			set
			{
				this.SendPropertyChanging("_out_count", value);
				this._p_out_count = value;
				this.SendPropertyChanged("_out_count");
			}
		}
		/// <summary>
		/// Returns the same table name that the TableAttribute and both query strings use.
		/// </summary>
		public override string PhysicalTableName
		{
			get { return "DateTimeTestTable"; }
		}
		/// <summary>
		/// Both properties read the static query fields on every call, so a replaced field value
		/// shows up here at once.
		/// </summary>
		public override string InsertCommandText { get { return (DefaultInsertQuery); } }
		public override string UpdateCommandSetText { get { return (DefaultUpdateSetQuery); } }
		/// <summary>
		/// Copies the eight backing fields straight across with no change calls. A null source
		/// leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(DateTimeTestTable existingobject)
			{
			if (existingobject == null)
				return;
			this._p_id = existingobject._p_id;
			this._p_date = existingobject._p_date;
			this._p_time = existingobject._p_time;
			this._p_storeid = existingobject._p_storeid;
			this._p_groupid = existingobject._p_groupid;
			this._p_adult = existingobject._p_adult;
			this._p_in_count = existingobject._p_in_count;
			this._p_out_count = existingobject._p_out_count;
			}
			
		/// <summary>
		/// Assigns through the properties, so each of the eight writes raises the changing and
		/// changed calls. This happens even when the value is already equal, because the setters
		/// make no check. A null source is ignored.
		/// </summary>
		public virtual void Copy(IDateTimeTestTable existingobject)
			{
			if (existingobject == null)
				return;
			this._id = existingobject._id;
			this._date = existingobject._date;
			this._time = existingobject._time;
			this._storeId = existingobject._storeId;
			this._groupId = existingobject._groupId;
			this._adult = existingobject._adult;
			this._in_count = existingobject._in_count;
			this._out_count = existingobject._out_count;
			}
		   
		/// <summary>
		/// Compares field by field and stops at the first difference. The lifted nullable != treats
		/// two nulls as equal and a null against a value as different. For example, _in_count null
		/// on both sides passes, while 3 against null returns false.
		/// </summary>
		public virtual bool IsEqual(IDateTimeTestTable existingobject)
			{
			if (existingobject == null)
				return(false);

			if ((this._id != existingobject._id))
				return false;
			if ((this._date != existingobject._date))
				return false;
			if ((this._time != existingobject._time))
				return false;
			if ((this._storeId != existingobject._storeId))
				return false;
			if ((this._groupId != existingobject._groupId))
				return false;
			if ((this._adult != existingobject._adult))
				return false;
			if ((this._in_count != existingobject._in_count))
				return false;
			if ((this._out_count != existingobject._out_count))
				return false;
			return true;
			}

		/// <summary>
		/// Uses the ColumnAttribute column names. Each value is unboxed straight to its nullable
		/// type, so GetRowValue has to return either null or a boxed value of exactly that type. A
		/// boxed long going into int? would throw.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
		_id = (int?) GetRowValue(row, "id");
     _date = (DateTime?) GetRowValue(row, "date");
     _time = (TimeSpan?) GetRowValue(row, "time");
     _storeId = (Guid?) GetRowValue(row, "storeId");
     _groupId = (Guid?) GetRowValue(row, "groupId");
     _adult = (bool?) GetRowValue(row, "adult");
     _in_count = (int?) GetRowValue(row, "in_count");
     _out_count = (int?) GetRowValue(row, "out_count");
     
		}
		/// <summary>
		/// Fills the item passed in, not this instance. It reads fields by upper-case names rather
		/// than the mixed-case names that ParseRow uses. The cast throws InvalidCastException if
		/// item is some other PersistentObject type.
		/// </summary>
		public override void ReadReader(PersistentLib.PersistentObject item, ReaderWrapper reader)
			{
			((DateTimeTestTable) item)._id = (int?) reader.GetField("ID");
	 ((DateTimeTestTable) item)._date = (DateTime?) reader.GetField("DATE");
	 ((DateTimeTestTable) item)._time = (TimeSpan?) reader.GetField("TIME");
	 ((DateTimeTestTable) item)._storeId = (Guid?) reader.GetField("STOREID");
	 ((DateTimeTestTable) item)._groupId = (Guid?) reader.GetField("GROUPID");
	 ((DateTimeTestTable) item)._adult = (bool?) reader.GetField("ADULT");
	 ((DateTimeTestTable) item)._in_count = (int?) reader.GetField("IN_COUNT");
	 ((DateTimeTestTable) item)._out_count = (int?) reader.GetField("OUT_COUNT");
	 }
		/// <summary>
		/// Writes all eight columns, id included, into the row it is given and returns that same
		/// row.
		/// </summary>
		public override DataRow ToRow(DataRow row)
        {
        // BeforeToRow sees the row before any column is set, and AfterToRow sees it after all
        // eight are written.
        BeforeToRow(row);
            SetRowValue(row,"id", _id);
			 SetRowValue(row,"date", _date);
			 SetRowValue(row,"time", _time);
			 SetRowValue(row,"storeId", _storeId);
			 SetRowValue(row,"groupId", _groupId);
			 SetRowValue(row,"adult", _adult);
			 SetRowValue(row,"in_count", _in_count);
			 SetRowValue(row,"out_count", _out_count);
			 
        AfterToRow(row);
            return (row);
        }
		public override void BuildDataParams()
        {
        DataParams = new SqlParamDictionary();
        IDbDataParameter param;
            param = SqlFactory.CreateParam("@id", (SqlDbType.Int));
                  param.SourceColumn = "id";
                  DataParams.Add("@id", param);
             
            param = SqlFactory.CreateParam("@date", (SqlDbType.DateTime));
                  param.SourceColumn = "date";
                  DataParams.Add("@date", param);
             
            param = SqlFactory.CreateParam("@time", (SqlDbType.Time));
                  param.SourceColumn = "time";
                  DataParams.Add("@time", param);
             
            param = SqlFactory.CreateParam("@storeId", (SqlDbType.UniqueIdentifier));
                  param.SourceColumn = "storeId";
                  DataParams.Add("@storeId", param);
             
            param = SqlFactory.CreateParam("@groupId", (SqlDbType.UniqueIdentifier));
                  param.SourceColumn = "groupId";
                  DataParams.Add("@groupId", param);
             
            param = SqlFactory.CreateParam("@adult", (SqlDbType.Bit));
                  param.SourceColumn = "adult";
                  DataParams.Add("@adult", param);
             
            param = SqlFactory.CreateParam("@in_count", (SqlDbType.Int));
                  param.SourceColumn = "in_count";
                  DataParams.Add("@in_count", param);
             
            param = SqlFactory.CreateParam("@out_count", (SqlDbType.Int));
                  param.SourceColumn = "out_count";
                  DataParams.Add("@out_count", param);

        }
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
            {
            SetParameterValue(paramlist, "@id",_id);
            SetParameterValue(paramlist, "@date",_date);
            SetParameterValue(paramlist, "@time",_time);
            SetParameterValue(paramlist, "@storeId",_storeId);
            SetParameterValue(paramlist, "@groupId",_groupId);
            SetParameterValue(paramlist, "@adult",_adult);
            SetParameterValue(paramlist, "@in_count",_in_count);
            SetParameterValue(paramlist, "@out_count",_out_count);

            }

		
  
		/// <summary>
		/// Runs InitializeObject with the source first, then copies the eight values through the
		/// properties.
		/// </summary>
		public virtual void Copy(DateTimeTestTable existingobject)
			{
			this.InitializeObject(existingobject);
			Copy((IDateTimeTestTable)existingobject); 
			}

		/// <summary>
		/// Copy(this) binds to the DateTimeTestTable overload because this has that static type, so
		/// the clone also goes through InitializeObject.
		/// </summary>
		public virtual DateTimeTestTable Copy()
			{
			DateTimeTestTable newobject = new DateTimeTestTable();
			newobject.Copy(this);
			return(newobject);
			}

		/// <summary>
		/// Lets a subclass with a parameterless constructor get a clone of its own type.
		/// newobject.Copy(this) again binds to the DateTimeTestTable overload.
		/// </summary>
		public virtual T Copy<T>() where T : DateTimeTestTable, new() 
			{
			T newobject = new T();
			newobject.Copy(this);
			return(newobject);
			}
		/// <summary>
		/// Builds a new XmlSerializer for this type on every call.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
			{
			return new System.Xml.Serialization.XmlSerializer(typeof(DateTimeTestTable));
			}

		/// <summary>
		/// Casts to the interface, so a source that does not implement IDateTimeTestTable throws
		/// InvalidCastException. A null source passes the cast and leaves this object unchanged.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
		Copy((IDateTimeTestTable)existing);
		}

		/// <summary>
		/// InitializeObject runs here and then again inside Copy(this), which binds to the
		/// DateTimeTestTable overload.
		/// </summary>
		public override PersistentObject GetCopy()
		{
		DateTimeTestTable newobject = new DateTimeTestTable();
		newobject.InitializeObject(this);
		newobject.Copy(this);
		return(newobject);
		}

		/// <summary>
		/// A null copy casts to a null interface reference and so returns false. A copy of a type
		/// that does not implement the interface throws InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
		return(IsEqual((IDateTimeTestTable)copy));
		}
	
}	// End of DateTimeTestTable class definition

}	// End of Namespace
