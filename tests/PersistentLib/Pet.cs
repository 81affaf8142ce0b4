/*
 * Maps a three-column table named Pet onto a persistent object with nullable ID, Name (up to 50
 * characters) and Legs. Each property setter wraps the assignment in changing and changed
 * notifications. Every mapping method (row parse, reader read, row write, parameter build and
 * parameter fill) handles the same three columns by name. GetCopy, CopyDataFrom and IsEqual give a
 * field-by-field copy and comparison, which the remote-request test uses to check a round trip.
 */
using System;
using System.Data;
using PersistentLib;

namespace Enterprise.Tests.PersistentLib
{
	/// <summary>
	/// A small record in the generated style, for the tests: ID is the identity, Legs uses the
	/// named attribute forms.
	/// </summary>
	[Serializable]
	[TableAttribute("Pet")]
	public class Pet : PersistentTable
	{
		protected int? _p_id;
		[Column("ID", typeof(int?), true)]
		[Parameter("@ID", SqlDbType.Int, "ID")]
		public virtual int? _ID
		{
			get { return _p_id; }
			// The changing notification receives the new value before the field is written, and
			// the changed notification follows after.
			set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
		}

		protected string _p_name;
		[Column("Name", typeof(string), 50)]
		[Parameter("@Name", SqlDbType.NVarChar, 50, "Name")]
		public virtual string _Name
		{
			get { return _p_name; }
			set { SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); }
		}

		protected short? _p_legs;
		/// <summary>
		/// This uses the named-argument forms of the same attributes; MaxLength is given as 0 here,
		/// unlike Name's 50.
		/// </summary>
		[Column(Name = "Legs", PropertyType = typeof(short?), MaxLength = 0)]
		[Parameter(Name = "@Legs", Column = "Legs", DataType = SqlDbType.SmallInt)]
		public virtual short? _Legs
		{
			get { return _p_legs; }
			set { SendPropertyChanging("_Legs", value); _p_legs = value; SendPropertyChanged("_Legs"); }
		}

		public override string PhysicalTableName { get { return "Pet"; } }
		/// <summary>
		/// RowID is the nullable ID, so it stays null until an ID is set.
		/// </summary>
		public override object RowID { get { return _ID; } }

		public override void ParseRow(DataRow row)
		{
			this._ID = (int?)PersistentObject.GetRowValue(row, "ID");
			this._Name = (string)PersistentObject.GetRowValue(row, "Name");
			this._Legs = (short?)PersistentObject.GetRowValue(row, "Legs");
		}

		/// <summary>
		/// The upper-case names still read a column called "Name": the record test gets "Rex"
		/// through this method, so GetField matches regardless of case.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((Pet)item)._ID = (int?)reader.GetField("ID");
			((Pet)item)._Name = (string)reader.GetField("NAME");
			((Pet)item)._Legs = (short?)reader.GetField("LEGS");
		}

		public override DataRow ToRow(DataRow row)
		{
			// BeforeToRow and AfterToRow bracket the column writes, and the same row is returned.
			BeforeToRow(row);
			PersistentObject.SetRowValue(row, "ID", this._ID);
			PersistentObject.SetRowValue(row, "Name", this._Name);
			PersistentObject.SetRowValue(row, "Legs", this._Legs);
			AfterToRow(row);
			return row;
		}

		public override void BuildDataParams()
		{
			// Each call replaces DataParams with a fresh dictionary, so building twice adds no
			// duplicate keys.
			DataParams = new SqlParamDictionary();
			IDbDataParameter param = null;
			param = SqlFactory.CreateParam("@ID", SqlDbType.Int);
			param.SourceColumn = "ID";
			DataParams.Add("@ID", param);
			param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			param.SourceColumn = "Name";
			DataParams.Add("@Name", param);
			param = SqlFactory.CreateParam("@Legs", SqlDbType.SmallInt);
			param.SourceColumn = "Legs";
			DataParams.Add("@Legs", param);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Fills values under the same keys that BuildDataParams creates.
			PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
			PersistentObject.SetParameterValue(paramlist, "@Name", this._Name);
			PersistentObject.SetParameterValue(paramlist, "@Legs", this._Legs);
		}

		public override void CopyDataFrom(PersistentObject existing)
		{
			// The cast throws for anything but a Pet. Copying goes through the setters, so the
			// target raises notifications.
			Pet p = (Pet)existing;
			_ID = p._ID; _Name = p._Name; _Legs = p._Legs;
		}

		public override PersistentObject GetCopy()
		{
			Pet obj = new Pet();
			// InitializeObject(this) runs first; the field values then come from CopyDataFrom.
			obj.InitializeObject(this);
			obj.CopyDataFrom(this);
			return obj;
		}

		public override bool IsEqual(PersistentObject copy)
		{
			Pet p = (Pet)copy;
			// Null passes the cast and yields false. Nullable comparison treats two nulls as
			// equal, so pets with the same ID and Name and no Legs compare equal.
			return p != null && _ID == p._ID && _Name == p._Name && _Legs == p._Legs;
		}
	}
}
