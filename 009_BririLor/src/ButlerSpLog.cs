/*
 * Maps one row of the ButlerSpLog table onto ten nullable properties and holds the SQL text and
 * parameters used to write that row. Data comes in from a DataRow through ParseRow or from a
 * reader through ReadReader. It goes out through ToRow, or through BuildDataParams followed by
 * UpdateDataParameters, which fills the parameters named in the insert and update text. The
 * backing fields are the only state: each property setter raises a changing notification with the
 * new value, stores it, then raises a changed notification. The copy methods either go through
 * those setters or, in InternalCopy, write the backing fields directly.
 */
namespace BririLor
{
	using System;
	using System.Data;
	using System.Xml.Serialization;
	using PersistentLib;

#region ButlerSpLog_DATA
	[Serializable]
	[Table("ButlerSpLog")]
	public class ButlerSpLog : PersistentTable, IButlerSpLog
	{
		/// <summary>
		/// Backing field for _ID. The protected _p_ fields are what InternalCopy assigns, so that
		/// path raises none of the change notifications the properties raise.
		/// </summary>
		protected Nullable<System.Guid> _p_id;
		[Column("ID", typeof(Nullable<System.Guid>), false)]
		[Parameter("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID")]
		public virtual Nullable<System.Guid> _ID 
		{
			get { return _p_id ;}

			set
			{
				// Notifies before the store and passes the incoming value, so during this call the
				// getter still returns the old value.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected Nullable<System.Guid> _p_countryid;
		[Column("CountryID", typeof(Nullable<System.Guid>), false)]
		[Parameter("@CountryID", System.Data.SqlDbType.UniqueIdentifier, "CountryID")]
		public virtual Nullable<System.Guid> _CountryID 
		{
			get { return _p_countryid ;}

			set
			{
				SendPropertyChanging("_CountryID", value);
				_p_countryid = value;
				SendPropertyChanged("_CountryID");
			}
		}

		protected string _p_username;
		/// <summary>
		/// The 100 in both attributes is the text length declared for the column and its parameter;
		/// BuildDataParams itself sets no size.
		/// </summary>
		[Column("UserName", typeof(string), 100)]
		[Parameter("@UserName", System.Data.SqlDbType.NVarChar, 100, "UserName")]
		public virtual string _UserName 
		{
			get { return _p_username ;}

			set
			{
				SendPropertyChanging("_UserName", value);
				_p_username = value;
				SendPropertyChanged("_UserName");
			}
		}

		protected string _p_operation;
		[Column("Operation", typeof(string), 50)]
		[Parameter("@Operation", System.Data.SqlDbType.NVarChar, 50, "Operation")]
		public virtual string _Operation 
		{
			get { return _p_operation ;}

			set
			{
				SendPropertyChanging("_Operation", value);
				_p_operation = value;
				SendPropertyChanged("_Operation");
			}
		}

		protected string _p_storename;
		[Column("StoreName", typeof(string), 100)]
		[Parameter("@StoreName", System.Data.SqlDbType.NVarChar, 100, "StoreName")]
		public virtual string _StoreName 
		{
			get { return _p_storename ;}

			set
			{
				SendPropertyChanging("_StoreName", value);
				_p_storename = value;
				SendPropertyChanged("_StoreName");
			}
		}

		protected string _p_spot;
		[Column("Spot", typeof(string), 100)]
		[Parameter("@Spot", System.Data.SqlDbType.NVarChar, 100, "Spot")]
		public virtual string _Spot 
		{
			get { return _p_spot ;}

			set
			{
				SendPropertyChanging("_Spot", value);
				_p_spot = value;
				SendPropertyChanged("_Spot");
			}
		}

		protected Nullable<int> _p_position;
		[Column("Position", typeof(Nullable<int>), false)]
		[Parameter("@Position", System.Data.SqlDbType.Int, "Position")]
		public virtual Nullable<int> _Position 
		{
			get { return _p_position ;}

			set
			{
				SendPropertyChanging("_Position", value);
				_p_position = value;
				SendPropertyChanged("_Position");
			}
		}

		protected string _p_devicename;
		[Column("DeviceName", typeof(string), 2147483647)]
		[Parameter("@DeviceName", System.Data.SqlDbType.NVarChar, 2147483647, "DeviceName")]
		public virtual string _DeviceName 
		{
			get { return _p_devicename ;}

			set
			{
				SendPropertyChanging("_DeviceName", value);
				_p_devicename = value;
				SendPropertyChanged("_DeviceName");
			}
		}

		protected string _p_devicecode;
		[Column("DeviceCode", typeof(string), 2147483647)]
		[Parameter("@DeviceCode", System.Data.SqlDbType.NVarChar, 2147483647, "DeviceCode")]
		public virtual string _DeviceCode 
		{
			get { return _p_devicecode ;}

			set
			{
				SendPropertyChanging("_DeviceCode", value);
				_p_devicecode = value;
				SendPropertyChanged("_DeviceCode");
			}
		}

		protected Nullable<System.DateTime> _p_timestamp;
		[Column("Timestamp", typeof(Nullable<System.DateTime>), false)]
		[Parameter("@Timestamp", System.Data.SqlDbType.DateTime, "Timestamp")]
		public virtual Nullable<System.DateTime> _Timestamp 
		{
			get { return _p_timestamp ;}

			set
			{
				SendPropertyChanging("_Timestamp", value);
				_p_timestamp = value;
				SendPropertyChanged("_Timestamp");
			}
		}

		/// <summary>
		/// The parameter names in this text must match the keys added in BuildDataParams. The
		/// column order here is the same as the order of the Fields enum.
		/// </summary>
		protected static String DefaultInsertQuery = "Insert into ButlerSpLog ( ID, CountryID, UserName, Operation, StoreName, Spot, Position, DeviceName, DeviceCode, Timestamp) Values ( @ID, @CountryID, @UserName, @Operation, @StoreName, @Spot, @Position, @DeviceName, @DeviceCode, @Timestamp )";
		public override string PhysicalTableName { get { return "ButlerSpLog" ; }}

		/// <summary>
		/// Holds only the SET part of an update. It assigns all ten columns, ID included, from the
		/// same parameters the insert uses.
		/// </summary>
		protected static String DefaultUpdateSetQuery = "ID = @ID, CountryID = @CountryID, UserName = @UserName, Operation = @Operation, StoreName = @StoreName, Spot = @Spot, Position = @Position, DeviceName = @DeviceName, DeviceCode = @DeviceCode, Timestamp = @Timestamp";

		public override string InsertCommandText 
		{
			get { return DefaultInsertQuery ; }
		}

		public override string UpdateCommandSetText 
		{ 
			get { return DefaultUpdateSetQuery ; }
		}

		/// <summary>
		/// Copies all ten backing fields straight across, so neither SendPropertyChanging nor
		/// SendPropertyChanged is called. A null source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(ButlerSpLog existingobject)
		{
			if (existingobject == null)
				return;

			_p_id = existingobject._p_id; 
			_p_countryid = existingobject._p_countryid; 
			_p_username = existingobject._p_username; 
			_p_operation = existingobject._p_operation; 
			_p_storename = existingobject._p_storename; 
			_p_spot = existingobject._p_spot; 
			_p_position = existingobject._p_position; 
			_p_devicename = existingobject._p_devicename; 
			_p_devicecode = existingobject._p_devicecode; 
			_p_timestamp = existingobject._p_timestamp; 
		}

		/// <summary>
		/// Copies through the public setters, so each of the ten assignments raises both
		/// notifications. Because the parameter is the interface, the source can be a
		/// ButlerSpLog_Base as well as a ButlerSpLog. A null source is ignored.
		/// </summary>
		public virtual void Copy(IButlerSpLog existingobject)
		{
			if (existingobject == null)
				return;

			_ID = existingobject._ID;
			_CountryID = existingobject._CountryID;
			_UserName = existingobject._UserName;
			_Operation = existingobject._Operation;
			_StoreName = existingobject._StoreName;
			_Spot = existingobject._Spot;
			_Position = existingobject._Position;
			_DeviceName = existingobject._DeviceName;
			_DeviceCode = existingobject._DeviceCode;
			_Timestamp = existingobject._Timestamp;
		}

		/// <summary>
		/// Compares the ten values in order and returns false at the first difference. Two nulls
		/// count as equal, and null against a value counts as different. Strings compare by exact,
		/// case-sensitive content. Timestamps compare by ticks, so two times that differ only in
		/// DateTimeKind count as equal. A null argument gives false.
		/// </summary>
		public virtual bool IsEqual(IButlerSpLog existingobject)
		{
			if (existingobject == null)
				return false;

			if (_ID != existingobject._ID)
				return false;
			if (_CountryID != existingobject._CountryID)
				return false;
			if (_UserName != existingobject._UserName)
				return false;
			if (_Operation != existingobject._Operation)
				return false;
			if (_StoreName != existingobject._StoreName)
				return false;
			if (_Spot != existingobject._Spot)
				return false;
			if (_Position != existingobject._Position)
				return false;
			if (_DeviceName != existingobject._DeviceName)
				return false;
			if (_DeviceCode != existingobject._DeviceCode)
				return false;
			if (_Timestamp != existingobject._Timestamp)
				return false;
			return true;
		}

		/// <summary>
		/// Parse input DataRow and read fields into this object
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			// Each cast unboxes whatever GetRowValue returns. The Nullable casts accept null, but
			// a value of another type, such as a long for Position, throws InvalidCastException.
			// Every assignment goes through a setter, so parsing one row raises notifications for
			// all ten columns.
			_ID = (Nullable<System.Guid>)GetRowValue(row,"ID");
			_CountryID = (Nullable<System.Guid>)GetRowValue(row,"CountryID");
			_UserName = (string)GetRowValue(row,"UserName");
			_Operation = (string)GetRowValue(row,"Operation");
			_StoreName = (string)GetRowValue(row,"StoreName");
			_Spot = (string)GetRowValue(row,"Spot");
			_Position = (Nullable<int>)GetRowValue(row,"Position");
			_DeviceName = (string)GetRowValue(row,"DeviceName");
			_DeviceCode = (string)GetRowValue(row,"DeviceCode");
			_Timestamp = (Nullable<System.DateTime>)GetRowValue(row,"Timestamp");
		}

		/// <summary>
		/// Read a single row
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((ButlerSpLog)item)._ID = (Nullable<System.Guid>)reader.GetField("ID");
			((ButlerSpLog)item)._CountryID = (Nullable<System.Guid>)reader.GetField("COUNTRYID");
			((ButlerSpLog)item)._UserName = (string)reader.GetField("USERNAME");
			((ButlerSpLog)item)._Operation = (string)reader.GetField("OPERATION");
			((ButlerSpLog)item)._StoreName = (string)reader.GetField("STORENAME");
			((ButlerSpLog)item)._Spot = (string)reader.GetField("SPOT");
			((ButlerSpLog)item)._Position = (Nullable<int>)reader.GetField("POSITION");
			((ButlerSpLog)item)._DeviceName = (string)reader.GetField("DEVICENAME");
			((ButlerSpLog)item)._DeviceCode = (string)reader.GetField("DEVICECODE");
			((ButlerSpLog)item)._Timestamp = (Nullable<System.DateTime>)reader.GetField("TIMESTAMP");
		}

		/// <summary>
		/// Return an updated DataRow with current object's state
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			// BeforeToRow runs before any column is written and AfterToRow after all ten, and the
			// same row instance that was passed in is returned.
			BeforeToRow(row);

			// These as casts are identity conversions; they only fix the static type passed to
			// SetRowValue.
			SetRowValue(row, "ID", _ID as Nullable<System.Guid>);
			SetRowValue(row, "CountryID", _CountryID as Nullable<System.Guid>);
			SetRowValue(row, "UserName", _UserName as string);
			SetRowValue(row, "Operation", _Operation as string);
			SetRowValue(row, "StoreName", _StoreName as string);
			SetRowValue(row, "Spot", _Spot as string);
			SetRowValue(row, "Position", _Position as Nullable<int>);
			SetRowValue(row, "DeviceName", _DeviceName as string);
			SetRowValue(row, "DeviceCode", _DeviceCode as string);
			SetRowValue(row, "Timestamp", _Timestamp as Nullable<System.DateTime>);

			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Set up all the sql  parameters for this table, and their
		///		association with class members
		/// </summary>
		public override void BuildDataParams()
		{
			// Replaces any earlier dictionary with a fresh one holding one parameter per column,
			// keyed by the names used in the insert and update text. SourceColumn ties each
			// parameter to its column. Values are filled in later by UpdateDataParameters.
			DataParams = new SqlParamDictionary();
			IDbDataParameter p0 = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			p0.SourceColumn = "ID";
			DataParams.Add("@ID", p0);
			IDbDataParameter p1 = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			p1.SourceColumn = "CountryID";
			DataParams.Add("@CountryID", p1);
			IDbDataParameter p2 = SqlFactory.CreateParam("@UserName", SqlDbType.NVarChar);
			p2.SourceColumn = "UserName";
			DataParams.Add("@UserName", p2);
			IDbDataParameter p3 = SqlFactory.CreateParam("@Operation", SqlDbType.NVarChar);
			p3.SourceColumn = "Operation";
			DataParams.Add("@Operation", p3);
			IDbDataParameter p4 = SqlFactory.CreateParam("@StoreName", SqlDbType.NVarChar);
			p4.SourceColumn = "StoreName";
			DataParams.Add("@StoreName", p4);
			IDbDataParameter p5 = SqlFactory.CreateParam("@Spot", SqlDbType.NVarChar);
			p5.SourceColumn = "Spot";
			DataParams.Add("@Spot", p5);
			IDbDataParameter p6 = SqlFactory.CreateParam("@Position", SqlDbType.Int);
			p6.SourceColumn = "Position";
			DataParams.Add("@Position", p6);
			IDbDataParameter p7 = SqlFactory.CreateParam("@DeviceName", SqlDbType.NVarChar);
			p7.SourceColumn = "DeviceName";
			DataParams.Add("@DeviceName", p7);
			IDbDataParameter p8 = SqlFactory.CreateParam("@DeviceCode", SqlDbType.NVarChar);
			p8.SourceColumn = "DeviceCode";
			DataParams.Add("@DeviceCode", p8);
			IDbDataParameter p9 = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
			p9.SourceColumn = "Timestamp";
			DataParams.Add("@Timestamp", p9);
		}

		/// <summary>
		/// Set parameter values from class members
		/// </summary>
		public override void UpdateDataParameters( SqlParamDictionary paramlist)
		{
			// Writes the current property values into the given dictionary by parameter name. It
			// expects a dictionary holding these ten keys, such as DataParams after
			// BuildDataParams.
			SetParameterValue( paramlist, "@ID", _ID as Nullable<System.Guid>);
			SetParameterValue( paramlist, "@CountryID", _CountryID as Nullable<System.Guid>);
			SetParameterValue( paramlist, "@UserName", _UserName as string);
			SetParameterValue( paramlist, "@Operation", _Operation as string);
			SetParameterValue( paramlist, "@StoreName", _StoreName as string);
			SetParameterValue( paramlist, "@Spot", _Spot as string);
			SetParameterValue( paramlist, "@Position", _Position as Nullable<int>);
			SetParameterValue( paramlist, "@DeviceName", _DeviceName as string);
			SetParameterValue( paramlist, "@DeviceCode", _DeviceCode as string);
			SetParameterValue( paramlist, "@Timestamp", _Timestamp as Nullable<System.DateTime>);
		}
#endregion ButlerSpLog_DATA

		/// <summary>
		/// Calls InitializeObject with the source first, then the interface overload. The cast is
		/// what selects Copy(IButlerSpLog): passing a ButlerSpLog unchanged would choose this
		/// overload again and recurse without end.
		/// </summary>
		public virtual void Copy(ButlerSpLog existingobject)
		{
			InitializeObject(existingobject);
			Copy((IButlerSpLog) existingobject);
		}

		/// <summary>
		/// Because this is a ButlerSpLog, newobj.Copy(this) binds to Copy(ButlerSpLog), so the new
		/// object gets InitializeObject as well as the ten values.
		/// </summary>
		public virtual ButlerSpLog Copy()
		{
			ButlerSpLog newobj = new ButlerSpLog();
			newobj.Copy(this);
			return newobj;
		}

		/// <summary>
		/// Works like Copy() but constructs T, so a subclass can get a copy of its own type. The
		/// values are copied by the Copy(ButlerSpLog) overload, which T may override.
		/// </summary>
		public virtual T Copy<T>() where T: ButlerSpLog, new()
		{
			T newobj = new T();
			newobj.Copy(this);
			return newobj;
		}

		/// <summary>
		/// Obtain an XmlSerializer for this class
		/// </summary>
		private XmlSerializer GetXmlSerializer()
		{
			// Builds a new serializer for ButlerSpLog on each call.
			return new XmlSerializer(typeof(ButlerSpLog));
		}

		/// <summary>
		/// Copies through the interface only, with no InitializeObject call. A source that is not
		/// an IButlerSpLog throws InvalidCastException at the cast.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IButlerSpLog) existing);
		}

		/// <summary>
		/// Creates the copy and runs InitializeObject from this. It then calls Copy(this), which
		/// binds to Copy(ButlerSpLog) and calls InitializeObject again before copying the values.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			ButlerSpLog newobj = new ButlerSpLog();
			newobj.InitializeObject(this);
			newobj.Copy(this);
			return newobj;
		}

		/// <summary>
		/// A null argument passes the cast and yields false. A non-null object that is not an
		/// IButlerSpLog throws InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IButlerSpLog) copy);
		}
			
		public ButlerSpLog()
		{
		}

		/// <summary>
		/// Ordinals 0 to 9 follow the column order of the insert text; for example, _Position is 6.
		/// </summary>
		public enum Fields : int
		{
			_ID,
			_CountryID,
			_UserName,
			_Operation,
			_StoreName,
			_Spot,
			_Position,
			_DeviceName,
			_DeviceCode,
			_Timestamp
		}
	}
}
