/*
 * Maps one BranchTestVersion table row holding two GUIDs, ID and BranchID, onto PersistentTable.
 * Rows are loaded through ParseRow or ReadReader and written back through ToRow, or through the
 * @ID and @BranchID parameters that BuildDataParams defines and UpdateDataParameters fills for the
 * insert and update texts. The copy and compare overloads all end in the interface-typed Copy and
 * IsEqual, which work through the setters and so raise the change calls for both properties.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Represents a row of the 'BranchTestVersion' table contents.
	/// </summary>
	[Serializable]
	[Table("BranchTestVersion")]
	public class BranchTestVersion : PersistentTable, IBranchTestVersion
	{
		#region Property Variables
		protected Guid? _p_id;
		protected Guid? _p_branchid;
		#endregion

		#region Property Setters and Getters
		public enum Fields
		{
			_ID,
			_BranchID
		}

		/// <summary>
		/// ID is nullable and carries the same column and parameter attributes as BranchID, with no
		/// marker of its own in this class.
		/// </summary>
		[Column("ID", typeof(Nullable<Guid>), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID 
		{
			get { return this._p_id; }
			set
			{
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		[Column("BranchID", typeof(Nullable<Guid>), false)]
		[Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual Guid? _BranchID 
		{
			get { return this._p_branchid; }
			set
			{
				this.SendPropertyChanging("_BranchID", value);
				this._p_branchid = value;
				this.SendPropertyChanged("_BranchID");
			}
		}
		#endregion

		public override string PhysicalTableName { get { return "BranchTestVersion"; } }
		#region Method Variables
		#endregion

		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}

		/// <summary>
		/// The placeholder names in this text must equal the keys added in BuildDataParams, or the
		/// values cannot be bound.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into BranchTestVersion ( ID, BranchID) Values ( @ID, @BranchID )";

		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}

		/// <summary>
		/// ID is part of the SET list, so an update rewrites ID along with BranchID.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, BranchID = @BranchID";

		#region Private Functions
		protected virtual void InternalCopy(BranchTestVersion existingobject)
		{
			if (existingobject == null) return;
			this._p_id = existingobject._p_id;
			this._p_branchid = existingobject._p_branchid;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Copy all fields of the passed object into the current one.
		/// </summary>
		/// <param name="existingobject">The object whose values will be copied from.</param>
		public virtual void Copy(IBranchTestVersion existingobject)
		{
			if (existingobject == null) return;
			this._ID = existingobject._ID;
			this._BranchID = existingobject._BranchID;
		}
		/// <summary>
		/// Compares the data of this object to the passed one. 
		/// </summary>
		/// <returns><i>true</i> if all the data in the passed object is the same in the current one, <i>false</i> otherwise.</returns>
		public virtual bool IsEqual(IBranchTestVersion existingobject)
		{
			if (existingobject == null) return false;
			if (this._ID != existingobject._ID)
				return false;
			if (this._BranchID != existingobject._BranchID)
				return false;
			return true;
		}

		public override void ParseRow(DataRow row)
		{
			this._ID = (Nullable<Guid>)PersistentObject.GetRowValue(row, "ID");
			this._BranchID = (Nullable<Guid>)PersistentObject.GetRowValue(row, "BranchID");
		}

		/// <summary>
		/// Sets the values on the passed item, which must be a BranchTestVersion or the cast
		/// throws; the reader is queried with upper-case field names.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((BranchTestVersion)item)._ID = (Nullable<Guid>)reader.GetField("ID");
			((BranchTestVersion)item)._BranchID = (Nullable<Guid>)reader.GetField("BRANCHID");
		}

		/// <summary>
		/// BeforeToRow and AfterToRow bracket the two writes, and the row passed in is returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			PersistentObject.SetRowValue(row, "ID", this._ID);
			PersistentObject.SetRowValue(row, "BranchID", this._BranchID);
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Each parameter's SourceColumn names the row column it is bound to; its value is left for
		/// UpdateDataParameters.
		/// </summary>
		public override void BuildDataParams()
		{
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter _IDParam = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			_IDParam.SourceColumn = "ID";
			this.DataParams.Add("@ID", _IDParam);
			IDbDataParameter _BranchIDParam = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			_BranchIDParam.SourceColumn = "BranchID";
			this.DataParams.Add("@BranchID", _BranchIDParam);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
			PersistentObject.SetParameterValue(paramlist, "@BranchID", this._BranchID);
		}


		/// <summary>
		/// Initializes from the source before copying the values; the interface overload returns
		/// early when the source is null.
		/// </summary>
		public virtual void Copy(BranchTestVersion existingobject)
		{
			this.InitializeObject(existingobject);
			Copy((IBranchTestVersion)existingobject);
		}

		public virtual BranchTestVersion Copy()
		{
			BranchTestVersion copy = new BranchTestVersion();
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// The cast makes the call pick Copy(BranchTestVersion), so a derived T also receives
		/// InitializeObject, not only the values.
		/// </summary>
		public virtual T Copy<T>()
		where T : BranchTestVersion, new()
		{
			T copy = new T();
			((BranchTestVersion)copy).Copy(this);
			return copy;
		}

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(BranchTestVersion));
		}

		/// <summary>
		/// Copies only the two values, without calling InitializeObject, unlike
		/// Copy(BranchTestVersion) and GetCopy.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IBranchTestVersion)existing);
		}

		public override PersistentObject GetCopy()
		{
			BranchTestVersion copy = new BranchTestVersion();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// A null argument gives false; an object that does not implement IBranchTestVersion throws
		/// InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((IBranchTestVersion)copy);
		}
		#endregion
	}
}
