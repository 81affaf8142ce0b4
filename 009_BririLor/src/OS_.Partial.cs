/*
 * Maps an OS record, made of an ID, a name of up to 100 characters and an integer code, onto the
 * OS table. It works the same way as Media: attributes describe the three columns, and fixed SQL
 * text covers inserts and update SET clauses. ParseRow and ReadReader load values, while ToRow,
 * BuildDataParams and UpdateDataParameters write them out under literal names that must match the
 * query text. Setters raise changing and changed notifications, and InternalCopy bypasses them.
 * The Copy overloads, GetCopy and CopyDataFrom differ in whether InitializeObject also runs.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
namespace BririLor
{
	[Serializable]
	[Table("OS")]
	public class OS : PersistentTable, IOS
	{
		/// <summary>
		/// Backing fields. InternalCopy assigns them directly, which bypasses the notifications.
		/// </summary>
		protected System.Nullable<Guid> _p_id;
		protected string _p_name;
		protected System.Nullable<Int32> _p_code;

		#region SQL Command Text Queries
		protected static string DefaultInsertQuery = @"Insert into OS ( ID, Name, Code) Values ( @ID, @Name, @Code )";
		/// <summary>
		/// Holds only the column assignments for an update, ID included, with no table name or
		/// WHERE clause.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"ID = @ID, Name = @Name, Code = @Code";
		#endregion
		#region Public Properties
		[Column("ID", typeof(System.Nullable<Guid>), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<Guid> _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				// The changing call receives the new value while _p_id still holds the old one,
				// and the changed call follows the store. _Name and _Code keep the same order.
				SendPropertyChanging(@"_ID", value);
				_p_id = value;
				SendPropertyChanged(@"_ID");
			}
		}
		[Column("Name", typeof(string), 100)]
		[Parameter("@Name", SqlDbType.NVarChar, 100, "Name")]
		public virtual string _Name
		{
			get
			{
				return _p_name;
			}
			set
			{
				SendPropertyChanging(@"_Name", value);
				_p_name = value;
				SendPropertyChanged(@"_Name");
			}
		}
		/// <summary>
		/// Code maps to an Int column, so ParseRow and ReadReader need it back as null or a boxed
		/// Int32.
		/// </summary>
		[Column("Code", typeof(System.Nullable<Int32>), false)]
		[Parameter("@Code", SqlDbType.Int, "Code")]
		public virtual System.Nullable<Int32> _Code
		{
			get
			{
				return _p_code;
			}
			set
			{
				SendPropertyChanging(@"_Code", value);
				_p_code = value;
				SendPropertyChanged(@"_Code");
			}
		}
		#endregion
		#region SQL Command Text String If Available
		public override string PhysicalTableName
		{
			get
			{
				return "OS";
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
		#endregion
		#region Protected Members
		/// <summary>
		/// Field copy without notifications. A null source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(OS existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_name = existingobject._p_name;
			_p_code = existingobject._p_code;
		}
		#endregion
		/// <summary>
		/// Copies through the setters, so each of the three values raises its notifications. A null
		/// source is ignored.
		/// </summary>
		public virtual void Copy(IOS existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_Name = existingobject._Name;
			_Code = existingobject._Code;
		}

		/// <summary>
		/// Two null IDs or Codes count as equal, Name compares by content, and a null argument
		/// returns false.
		/// </summary>
		public virtual bool IsEqual(IOS existingobject)
		{
			if (existingobject == null) return false;
			if (_ID != existingobject._ID) return false;
			if (_Name != existingobject._Name) return false;
			if (_Code != existingobject._Code) return false;
			return true;
		}
		#region ParseRow
		/// <summary>
		/// The casts unbox what GetRowValue returns, so a Code that comes back as a boxed Int16,
		/// for example, throws InvalidCastException.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (System.Nullable<Guid>)GetRowValue(row, "ID");
			_Name = (string)GetRowValue(row, "Name");
			_Code = (Nullable<Int32>)GetRowValue(row, "Code");
		}
		#endregion
		#region Read Reader
		/// <summary>
		/// Fills item, which must be an OS or the cast throws, using upper-case field names.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((OS)item)._ID = (System.Nullable<Guid>)reader.GetField("ID");
			((OS)item)._Name = (string)reader.GetField("NAME");
			((OS)item)._Code = (Nullable<Int32>)reader.GetField("CODE");
		}
		#endregion
		#region ToDataRow

		/// <summary>
		/// BeforeToRow runs, then the three columns are set, then AfterToRow runs, and the same row
		/// is returned.
		/// </summary>
		public override System.Data.DataRow ToRow(System.Data.DataRow row)
		{
			base.BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "Name", _Name);
			SetRowValue(row, "Code", _Code);
			AfterToRow(row);
			return (row);
		}
		#endregion
		#region BuildDataParams

		/// <summary>
		/// Rebuilds DataParams from scratch with three parameters keyed as in the query texts,
		/// dropping any earlier ones.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			this.DataParams.Add("@ID", param);
			param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			param.SourceColumn = "Name";
			this.DataParams.Add("@Name", param);
			param = SqlFactory.CreateParam("@Code", SqlDbType.Int);
			param.SourceColumn = "Code";
			this.DataParams.Add("@Code", param);
		}
		#endregion
		#region UpdateDataParameters

		/// <summary>
		/// Writes the values under the keys BuildDataParams creates; a key spelled differently in
		/// either method would leave a parameter without its value.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@Name", _Name);
			SetParameterValue(paramlist, "@Code", _Code);
		}
		#endregion
		public enum Fields { _ID, _Name, _Code }
		/// <summary>
		/// The cast to IOS selects the interface overload; without it this overload would call
		/// itself until the stack overflows.
		/// </summary>
		public virtual void Copy(OS existingobject)
		{
			base.InitializeObject(existingobject);
			Copy((IOS)existingobject);
		}
		/// <summary>
		/// Copy(this) binds to Copy(OS), so InitializeObject runs along with the value copy.
		/// </summary>
		public virtual OS Copy()
		{
			OS objCopy = new OS();
			objCopy.Copy(this);
			return objCopy;
		}
		public virtual T Copy<T>() where T : OS, new()
		{
			T objCopy = new T();
			objCopy.Copy(this);
			return objCopy;
		}
		private XmlSerializer GetXmlSerializer()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(OS));
			return serializer;
		}
		/// <summary>
		/// A null argument is ignored by Copy, and an argument that is not an IOS throws
		/// InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IOS)existing);
		}
		public override PersistentObject GetCopy()
		{
			OS objCopy = new OS();
			objCopy.InitializeObject(this);
			objCopy.Copy(this);
			return objCopy;
		}

		/// <summary>
		/// A null argument yields false, and one that is not an IOS throws InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IOS)copy);
		}
		public OS()
		{
		}
	}
}
