/*
 * Maps rows of the VSubscriptions table onto a PersistentTable object with seven fields, and each
 * property carries its column name, SQL type and parameter name in attributes. Data comes in from
 * a DataRow through ParseRow or from a reader through ReadReader. It goes out through ToRow, or
 * through the parameter dictionary that BuildDataParams creates and UpdateDataParameters fills.
 * Every setter raises changing and changed notifications, so loads and Copy calls notify, while
 * InternalCopy writes the backing fields without any notification.
 */
namespace BririLor
{
	using System;
	
	using System.Xml.Serialization;
	using System.Data.Common;
	using System.Data;
	using System.Data.SqlClient;
	
	
	using PersistentLib;
	
	
	[Serializable]
	[TableAttribute(@"VSubscriptions")]
	public class VSubscriptions : PersistentTable, IVSubscriptions
	{
		/// <summary>
		/// Only five columns appear here and in the update SET list below, so these statements
		/// never write UsedCount or ID.
		/// </summary>
		protected static string DefaultInsertQuery = @"Insert into VSubscriptions ( CompanyID, Start, Finish, No, Type) Values ( @CompanyID, @Start, @Finish, @No, @Type )";
		protected static string DefaultUpdateSetQuery = @"CompanyID = @CompanyID, Start = @Start, Finish = @Finish, No = @No, Type = @Type";
		
		protected System.Nullable<int> _p_usedcount;
		protected System.Nullable<int> _p_id;
		protected System.Nullable<System.Guid> _p_companyid;
		protected System.Nullable<System.DateTime> _p_start;
		protected System.Nullable<System.DateTime> _p_finish;
		protected System.Nullable<int> _p_no;
		protected string _p_type;
		
		[ColumnAttribute(@"UsedCount", typeof(System.Nullable<int>))]
		[ParameterAttribute(@"@UsedCount", SqlDbType.Int, "UsedCount")]
    public virtual System.Nullable<int> _UsedCount
		{
			get { return _p_usedcount; }
			// The changing notification receives the new value while _p_usedcount still holds the
			// old one, and the changed notification fires only after the store. The other six
			// setters follow the same order.
			set { this.SendPropertyChanging("_UsedCount", value); _p_usedcount = value; this.SendPropertyChanged("_UsedCount"); }
		}
		
		[ColumnAttribute(@"ID", typeof(System.Nullable<int>), true)]
		[ParameterAttribute(@"@ID", SqlDbType.Int, "ID")]
    public virtual System.Nullable<int> _ID
		{
			get { return _p_id; }
			set { this.SendPropertyChanging("_ID", value); _p_id = value; this.SendPropertyChanged("_ID"); }
		}
		
		[ColumnAttribute(@"CompanyID", typeof(System.Nullable<System.Guid>))]
		[ParameterAttribute(@"@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
    public virtual System.Nullable<System.Guid> _CompanyID
		{
			get { return _p_companyid; }
			set { this.SendPropertyChanging("_CompanyID", value); _p_companyid = value; this.SendPropertyChanged("_CompanyID"); }
		}
		
		[ColumnAttribute(@"Start", typeof(System.Nullable<System.DateTime>))]
		[ParameterAttribute(@"@Start", SqlDbType.DateTime, "Start")]
    public virtual System.Nullable<System.DateTime> _Start
		{
			get { return _p_start; }
			set { this.SendPropertyChanging("_Start", value); _p_start = value; this.SendPropertyChanged("_Start"); }
		}
		
		[ColumnAttribute(@"Finish", typeof(System.Nullable<System.DateTime>))]
		[ParameterAttribute(@"@Finish", SqlDbType.DateTime, "Finish")]
    public virtual System.Nullable<System.DateTime> _Finish
		{
			get { return _p_finish; }
			set { this.SendPropertyChanging("_Finish", value); _p_finish = value; this.SendPropertyChanged("_Finish"); }
		}
		
		[ColumnAttribute(@"No", typeof(System.Nullable<int>))]
		[ParameterAttribute(@"@No", SqlDbType.Int, "No")]
    public virtual System.Nullable<int> _No
		{
			get { return _p_no; }
			set { this.SendPropertyChanging("_No", value); _p_no = value; this.SendPropertyChanged("_No"); }
		}
		
		[ColumnAttribute(@"Type", typeof(string), 20)]
		[ParameterAttribute(@"@Type", SqlDbType.NVarChar, 20, "Type")]
    public virtual string _Type
		{
			get { return _p_type; }
			set { this.SendPropertyChanging("_Type", value); _p_type = value; this.SendPropertyChanged("_Type"); }
		}
		
		
		public override string PhysicalTableName
		{
			get { return "VSubscriptions"; }
		}
	
		public override string InsertCommandText
		{
			get { return DefaultInsertQuery; }
		}
		
		public override string UpdateCommandSetText
		{
			get { return DefaultUpdateSetQuery; }
		}

		/// <summary>
		/// Copies the seven backing fields directly and bypasses the setters, so no notification
		/// fires. A null source leaves this object untouched.
		/// </summary>
		protected virtual void InternalCopy(VSubscriptions existingobject)
		{
			if (existingobject == null) return;
			_p_usedcount = existingobject._p_usedcount;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_start = existingobject._p_start;
			_p_finish = existingobject._p_finish;
			_p_no = existingobject._p_no;
			_p_type = existingobject._p_type;
		}

    /// <summary>
    /// Copies through the properties, so each of the seven assignments raises its own changing and
    /// changed pair. A null source returns with nothing changed.
    /// </summary>
    public virtual void Copy(IVSubscriptions existingobject)
		{
			if (existingobject == null) return;
			_UsedCount = existingobject._UsedCount;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_Start = existingobject._Start;
			_Finish = existingobject._Finish;
			_No = existingobject._No;
			_Type = existingobject._Type;
		}

		/// <summary>
		/// Stops at the first differing property. Lifted != on nullables treats two nulls as equal
		/// and a null against a value as different, so _No null versus 3 returns false, and strings
		/// compare by value. A null argument returns false.
		/// </summary>
		public virtual bool IsEqual(IVSubscriptions existingobject)
		{
			if (existingobject == null) return false;
			if(_UsedCount != existingobject._UsedCount) return false;
			if(_ID != existingobject._ID) return false;
			if(_CompanyID != existingobject._CompanyID) return false;
			if(_Start != existingobject._Start) return false;
			if(_Finish != existingobject._Finish) return false;
			if(_No != existingobject._No) return false;
			if(_Type != existingobject._Type) return false;
			return true;
		}

		/// <summary>
		/// Members follow property declaration order, so _UsedCount is 0 and _Type is 6.
		/// </summary>
		public enum Fields
		{
			_UsedCount,
			_ID,
			_CompanyID,
			_Start,
			_Finish,
			_No,
			_Type
		}

		/// <summary>
		/// Each cast unboxes whatever GetRowValue returns. A null becomes an empty nullable, while
		/// a boxed value of another type, such as a long for _No, throws InvalidCastException.
		/// Assigning through the properties raises notifications for every column.
		/// </summary>
		public override void ParseRow(System.Data.DataRow row)
		{
			_UsedCount = (System.Nullable<int>)GetRowValue(row, "UsedCount");
			_ID = (System.Nullable<int>)GetRowValue(row, "ID");
			_CompanyID = (System.Nullable<System.Guid>)GetRowValue(row, "CompanyID");
			_Start = (System.Nullable<System.DateTime>)GetRowValue(row, "Start");
			_Finish = (System.Nullable<System.DateTime>)GetRowValue(row, "Finish");
			_No = (System.Nullable<int>)GetRowValue(row, "No");
			_Type = (string)GetRowValue(row, "Type");
		}

		/// <summary>
		/// Fills the item passed in, not this instance, so item must be a VSubscriptions or the
		/// cast throws. Field names here are upper case, unlike the mixed-case names in ParseRow
		/// and ToRow.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((VSubscriptions)item)._UsedCount = (System.Nullable<int>)reader.GetField("USEDCOUNT");
			((VSubscriptions)item)._ID = (System.Nullable<int>)reader.GetField("ID");
			((VSubscriptions)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField("COMPANYID");
			((VSubscriptions)item)._Start = (System.Nullable<System.DateTime>)reader.GetField("START");
			((VSubscriptions)item)._Finish = (System.Nullable<System.DateTime>)reader.GetField("FINISH");
			((VSubscriptions)item)._No = (System.Nullable<int>)reader.GetField("NO");
			((VSubscriptions)item)._Type = (string)reader.GetField("TYPE");
		}

		/// <summary>
		/// Writes the seven values into the supplied row between the BeforeToRow and AfterToRow
		/// hooks, then returns that same row rather than a new one.
		/// </summary>
		public override System.Data.DataRow ToRow(System.Data.DataRow row)
		{
			BeforeToRow(row);
			SetRowValue(row, "UsedCount", _UsedCount);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "Start", _Start);
			SetRowValue(row, "Finish", _Finish);
			SetRowValue(row, "No", _No);
			SetRowValue(row, "Type", _Type);
			AfterToRow(row);
			return row;
		}

		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			System.Data.IDbDataParameter _param_usedcount = SqlFactory.CreateParam("@UsedCount", SqlDbType.Int);
			_param_usedcount.SourceColumn = @"UsedCount";
			DataParams.Add("@UsedCount", _param_usedcount);
			
			System.Data.IDbDataParameter _param_id = SqlFactory.CreateParam("@ID", SqlDbType.Int);
			_param_id.SourceColumn = @"ID";
			DataParams.Add("@ID", _param_id);
			
			System.Data.IDbDataParameter _param_companyid = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			_param_companyid.SourceColumn = @"CompanyID";
			DataParams.Add("@CompanyID", _param_companyid);
			
			System.Data.IDbDataParameter _param_start = SqlFactory.CreateParam("@Start", SqlDbType.DateTime);
			_param_start.SourceColumn = @"Start";
			DataParams.Add("@Start", _param_start);
			
			System.Data.IDbDataParameter _param_finish = SqlFactory.CreateParam("@Finish", SqlDbType.DateTime);
			_param_finish.SourceColumn = @"Finish";
			DataParams.Add("@Finish", _param_finish);
			
			System.Data.IDbDataParameter _param_no = SqlFactory.CreateParam("@No", SqlDbType.Int);
			_param_no.SourceColumn = @"No";
			DataParams.Add("@No", _param_no);
			
			System.Data.IDbDataParameter _param_type = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
			_param_type.SourceColumn = @"Type";
			DataParams.Add("@Type", _param_type);
			
		}

		/// <summary>
		/// Writes the current property values into the given dictionary under the same seven keys
		/// that BuildDataParams uses.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@UsedCount", _UsedCount);
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@Start", _Start);
			SetParameterValue(paramlist, "@Finish", _Finish);
			SetParameterValue(paramlist, "@No", _No);
			SetParameterValue(paramlist, "@Type", _Type);
		}

		/// <summary>
		/// InitializeObject runs first, then the field copy. The cast to IVSubscriptions is
		/// required: without it, overload resolution would pick this same method and it would
		/// recurse without end.
		/// </summary>
		public virtual void Copy(VSubscriptions existingobject)
		{
			this.InitializeObject(existingobject);
			Copy((IVSubscriptions) existingobject);
		}

        /// <summary>
        /// Because this is a VSubscriptions, copy.Copy(this) binds to Copy(VSubscriptions), so the
        /// new object also goes through InitializeObject.
        /// </summary>
        public virtual VSubscriptions Copy()
		{
			VSubscriptions copy = new VSubscriptions();
			copy.Copy(this);
			return copy;
		}
		
		/// <summary>
		/// Works like Copy(), but first creates an instance of the requested subtype T through its
		/// parameterless constructor and copies into that.
		/// </summary>
		public virtual T Copy<T>() where T: VSubscriptions, new()
		{
			T copy = new T();
			copy.Copy(this);
			return copy;
		}
		
		/// <summary>
		/// Builds a new XmlSerializer for VSubscriptions on each call, with nothing cached.
		/// </summary>
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(VSubscriptions));
		}

		/// <summary>
		/// Copies only the seven data fields and skips InitializeObject. A source that is not an
		/// IVSubscriptions throws InvalidCastException, while null passes the cast and changes
		/// nothing.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IVSubscriptions)existing);
		}

		/// <summary>
		/// InitializeObject runs here and again inside Copy(VSubscriptions), both times with this
		/// as the source, before the fields are copied.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			VSubscriptions copy = new VSubscriptions();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// A null argument casts cleanly and yields false, while an object of another type throws
		/// InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IVSubscriptions) copy);
		}
	}
}
