/*
 * Maps one AssistantCall table row onto six nullable properties and moves them between object,
 * DataRow, data reader and SQL parameters. The insert text and the update SET text use the
 * parameter names @ID through @ServedAvg. BuildDataParams creates parameters under those same
 * keys, and UpdateDataParameters fills them from the current property values. ParseRow and
 * ReadReader load the properties, and ToRow writes them back between the BeforeToRow and
 * AfterToRow hooks. The Copy overloads, GetCopy, CopyDataFrom and IsEqual all rely on the
 * IAssistantCall-level Copy and IsEqual, so the six values are handled the same way everywhere.
 */
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System;
using PersistentLib;



namespace BririLor
{
	[TableAttribute("AssistantCall")]
	[Serializable()]
	public class AssistantCall : PersistentTable, IAssistantCall
	{

		#region Properties

		/// <summary>
		/// The column order and parameter names here must stay in step with the keys added in
		/// BuildDataParams and UpdateDataParameters, or a parameter will be missing when the
		/// command runs.
		/// </summary>
		protected static string DefaultInsertQuery =
			"Insert into AssistantCall ( " +
				"ID, " +
				"BranchID, " +
				"Timestamp, " +
				"Count, " +
				"Served, " +
				"ServedAvg" +
			") Values ( " +
				"@ID, " +
				"@BranchID, " +
				"@Timestamp, " +
				"@Count, " +
				"@Served, " +
				"@ServedAvg" +
			" )";

		/// <summary>
		/// Holds only the assignment list, with no table name or WHERE clause; UpdateCommandSetText
		/// returns it unchanged.
		/// </summary>
		protected static string DefaultUpdateSetQuery =
				"ID = @ID, " +
				"BranchID = @BranchID, " +
				"Timestamp = @Timestamp, " +
				"Count = @Count, " +
				"Served = @Served, " +
				"ServedAvg = @ServedAvg";


		protected Guid? _p_id;
		[ColumnAttribute("ID", typeof(Guid?), false)]
		[ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get
			{
				return (_p_id);
			}
			// Sends SendPropertyChanging with the incoming value before storing it and
			// SendPropertyChanged afterwards; the other five setters follow the same order.
			set
			{
				SendPropertyChanging("_ID",value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected Guid? _p_branchid;
		[ColumnAttribute("BranchID", typeof(Guid?), false)]
		[ParameterAttribute("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual Guid? _BranchID
		{
			get
			{
				return (_p_branchid);
			}
			set
			{
				SendPropertyChanging("_BranchID",value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}

		protected DateTime? _p_timestamp;
		[ColumnAttribute("Timestamp", typeof(DateTime?), false)]
		[ParameterAttribute("@Timestamp", SqlDbType.DateTime, "Timestamp")]
		public virtual DateTime? _Timestamp
		{
			get
			{
				return (_p_timestamp);
			}
			set
			{
				SendPropertyChanging("_Timestamp",value);
				_p_timestamp = value;
				SendPropertyChanged("_Timestamp");
			}
		}

		protected int? _p_count;
		[ColumnAttribute("Count", typeof(int?), false)]
		[ParameterAttribute("@Count", SqlDbType.Int, "Count")]
		public virtual int? _Count
		{
			get
			{
				return (_p_count);
			}
			set
			{
				SendPropertyChanging("_Count",value);
				_p_count = value;
				SendPropertyChanged("_Count");
			}
		}

		protected int? _p_served;
		[ColumnAttribute("Served", typeof(int?), false)]
		[ParameterAttribute("@Served", SqlDbType.Int, "Served")]
		public virtual int? _Served
		{
			get
			{
				return (_p_served);
			}
			set
			{
				SendPropertyChanging("_Served",value);
				_p_served = value;
				SendPropertyChanged("_Served");
			}
		}

		protected int? _p_servedavg;
		[ColumnAttribute("ServedAvg", typeof(int?), false)]
		[ParameterAttribute("@ServedAvg", SqlDbType.Int, "ServedAvg")]
		public virtual int? _ServedAvg
		{
			get
			{
				return (_p_servedavg);
			}
			set
			{
				SendPropertyChanging("_ServedAvg",value);
				_p_servedavg = value;
				SendPropertyChanged("_ServedAvg");
			}
		}

		/// <summary>
		/// Returns the same table name that TableAttribute and both query strings use.
		/// </summary>
		public override string PhysicalTableName {
		  get {
			return "AssistantCall";
		  }
		}

		public override string InsertCommandText {
			get{
				return DefaultInsertQuery;
			}
		}

		public override string UpdateCommandSetText {
			get{
				return DefaultUpdateSetQuery;
			}
		}
		#endregion

		#region Copy

		/// <summary>
		/// Copies backing fields directly, so no change calls are sent; a null source returns at
		/// once.
		/// </summary>
		protected virtual void InternalCopy(AssistantCall existingobject)
		{
			if (existingobject == null)
			{
				return;
			}

			_p_id = existingobject._p_id;
			_p_branchid = existingobject._p_branchid;
			_p_timestamp = existingobject._p_timestamp;
			_p_count = existingobject._p_count;
			_p_served = existingobject._p_served;
			_p_servedavg = existingobject._p_servedavg;
		}

		/// <summary>
		/// Uses the setters, so every property sends both change calls; null input is ignored.
		/// </summary>
		public virtual void Copy(IAssistantCall existingobject)
		{
			if (existingobject == null)
			{
				return;
			}

			_ID = existingobject._ID;
			_BranchID = existingobject._BranchID;
			_Timestamp = existingobject._Timestamp;
			_Count = existingobject._Count;
			_Served = existingobject._Served;
			_ServedAvg = existingobject._ServedAvg;
		} 
		#endregion


		#region Equivalancy

		/// <summary>
		/// Nullable comparisons treat two nulls as equal and null against any value as unequal; the
		/// first mismatch returns false.
		/// </summary>
		public virtual  bool IsEqual(IAssistantCall existingobject)
		{
			if (existingobject == null)
			{
				return false;
			}

			if (_ID != existingobject._ID)
			{
				return false;
			}
 

			if (_BranchID != existingobject._BranchID)
			{
				return false;
			}
 

			if (_Timestamp != existingobject._Timestamp)
			{
				return false;
			}
 

			if (_Count != existingobject._Count)
			{
				return false;
			}
 

			if (_Served != existingobject._Served)
			{
				return false;
			}
 

			if (_ServedAvg != existingobject._ServedAvg)
			{
				return false;
			}
 
			return true;
		}
		#endregion


		#region Parsing

		/// <summary>
		/// Each unboxing cast succeeds only when GetRowValue returns null or a boxed value of
		/// exactly the target type; any other type throws InvalidCastException. Assignments go
		/// through the setters, so change calls are sent.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (Guid?) GetRowValue(row, "ID");

			_BranchID = (Guid?) GetRowValue(row, "BranchID");

			_Timestamp = (DateTime?) GetRowValue(row, "Timestamp");

			_Count = (int?) GetRowValue(row, "Count");

			_Served = (int?) GetRowValue(row, "Served");

			_ServedAvg = (int?) GetRowValue(row, "ServedAvg");
		}

		/// <summary>
		/// Looks up columns by upper-case names, unlike ParseRow. The cast of item means any object
		/// that is not an AssistantCall throws InvalidCastException, and each field value must be
		/// null or the exact boxed type.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((AssistantCall)item)._ID = (Guid?) reader.GetField("ID");

			((AssistantCall)item)._BranchID = (Guid?) reader.GetField("BRANCHID");

			((AssistantCall)item)._Timestamp = (DateTime?) reader.GetField("TIMESTAMP");

			((AssistantCall)item)._Count = (int?) reader.GetField("COUNT");

			((AssistantCall)item)._Served = (int?) reader.GetField("SERVED");

			((AssistantCall)item)._ServedAvg = (int?) reader.GetField("SERVEDAVG");
		}

		/// <summary>
		/// Writes all six values into the row that was passed in and returns that same row, with
		/// the hooks running before the first value and after the last.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			SetRowValue(row, "ID", _ID);

			SetRowValue(row, "BranchID", _BranchID);

			SetRowValue(row, "Timestamp", _Timestamp);

			SetRowValue(row, "Count", _Count);

			SetRowValue(row, "Served", _Served);

			SetRowValue(row, "ServedAvg", _ServedAvg);

			AfterToRow(row);

			return row;
		}
		#endregion


		#region Data Parameters

		/// <summary>
		/// Replaces DataParams with a new dictionary on every call, so earlier parameters are
		/// dropped. Each key equals its parameter name, and each SourceColumn equals the column
		/// name used in ParseRow and ToRow.
		/// </summary>
		public override void BuildDataParams()
		{
		  DataParams = new SqlParamDictionary();

			System.Data.IDbDataParameter param_id;
			param_id = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param_id.SourceColumn = "ID";
			DataParams.Add("@ID", param_id);

			System.Data.IDbDataParameter param_branchid;
			param_branchid = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			param_branchid.SourceColumn = "BranchID";
			DataParams.Add("@BranchID", param_branchid);

			System.Data.IDbDataParameter param_timestamp;
			param_timestamp = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
			param_timestamp.SourceColumn = "Timestamp";
			DataParams.Add("@Timestamp", param_timestamp);

			System.Data.IDbDataParameter param_count;
			param_count = SqlFactory.CreateParam("@Count", SqlDbType.Int);
			param_count.SourceColumn = "Count";
			DataParams.Add("@Count", param_count);

			System.Data.IDbDataParameter param_served;
			param_served = SqlFactory.CreateParam("@Served", SqlDbType.Int);
			param_served.SourceColumn = "Served";
			DataParams.Add("@Served", param_served);

			System.Data.IDbDataParameter param_servedavg;
			param_servedavg = SqlFactory.CreateParam("@ServedAvg", SqlDbType.Int);
			param_servedavg.SourceColumn = "ServedAvg";
			DataParams.Add("@ServedAvg", param_servedavg);
		}

		/// <summary>
		/// Looks up each entry by the same keys BuildDataParams adds and sets it to the current
		/// property value, with nulls passed as they are.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@BranchID", _BranchID);
			SetParameterValue(paramlist, "@Timestamp", _Timestamp);
			SetParameterValue(paramlist, "@Count", _Count);
			SetParameterValue(paramlist, "@Served", _Served);
			SetParameterValue(paramlist, "@ServedAvg", _ServedAvg);
		}

		#endregion

		public enum Fields
		{
			_ID,
			_BranchID,
			_Timestamp,
			_Count,
			_Served,
			_ServedAvg
		}
	
	
		#region Copy

		/// <summary>
		/// Runs InitializeObject on the source first, then copies the six values through the
		/// setters.
		/// </summary>
		public virtual void Copy(AssistantCall existingobject)
		{
			InitializeObject(existingobject);
			Copy((IAssistantCall)existingobject);
		}

		
		/// <summary>
		/// Because this is an AssistantCall, copy.Copy(this) resolves to Copy(AssistantCall), so
		/// InitializeObject runs before the values are copied.
		/// </summary>
		public virtual AssistantCall Copy()
		{
			AssistantCall copy = new AssistantCall();
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Create a copy of the current class T(should be the calling class)
		/// </summary>
		/// <typeparam name="T">derived type name</typeparam>
		public virtual T Copy<T>() where T:AssistantCall, new()
		{
			// Calls the virtual Copy(AssistantCall), so fields declared only in T are copied only
			// when T overrides that method.
			T copy = new T();
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Builds a new serializer for AssistantCall on every call.
		/// </summary>
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof (AssistantCall));
		}

		#endregion
	
		/// <summary>
		/// A null argument reaches Copy, which returns without changes; a non-null object that does
		/// not implement IAssistantCall throws InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{			
			Copy((IAssistantCall)existing);
		}
		
		/// <summary>
		/// Follows the same steps as Copy(AssistantCall): InitializeObject, then the six setter
		/// assignments.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			AssistantCall item = new AssistantCall();
			item.InitializeObject(this);
			item.Copy(this);
			return item;
		}
		
		/// <summary>
		/// Null becomes false through the interface overload; an object that does not implement
		/// IAssistantCall throws InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IAssistantCall)copy);
		}

		public AssistantCall()
		{
		}
	}
}
