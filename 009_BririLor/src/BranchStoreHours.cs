/*
 * Maps one row of the BranchStoreHours table, pairing a branch GUID with a store-hours GUID, onto
 * the persistence base class PersistentTable. Values come in through ParseRow from a DataRow or
 * through ReadReader from a reader, and they go out through ToRow, or through BuildDataParams
 * followed by UpdateDataParameters, which fill the @BranchID and @StoreHoursID placeholders used
 * by the insert and update texts. The column names, the parameter names and the SQL strings must
 * stay in step for those paths to line up. The Copy, GetCopy and IsEqual overloads all end in the
 * interface-typed Copy and IsEqual, which go through the property setters.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Represents a row of the 'BranchStoreHours' table contents.
	/// </summary>
	[Serializable]
	[Table("BranchStoreHours")]
	public class BranchStoreHours : PersistentTable, IBranchStoreHours
	{
		#region Property Variables
		protected Guid? _p_branchid;
		protected Guid? _p_storehoursid;
		#endregion

		#region Property Setters and Getters
		public enum Fields
		{
			_BranchID,
			_StoreHoursID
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
		[Column("StoreHoursID", typeof(Nullable<Guid>), false)]
		[Parameter("@StoreHoursID", SqlDbType.UniqueIdentifier, "StoreHoursID")]
		public virtual Guid? _StoreHoursID 
		{
			get { return this._p_storehoursid; }
			set
			{
				this.SendPropertyChanging("_StoreHoursID", value);
				this._p_storehoursid = value;
				this.SendPropertyChanged("_StoreHoursID");
			}
		}
		#endregion

		public override string PhysicalTableName { get { return "BranchStoreHours"; } }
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
		/// Columns and placeholders are listed in the same order; the placeholder names must equal
		/// the keys that BuildDataParams adds.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into BranchStoreHours ( BranchID, StoreHoursID) Values ( @BranchID, @StoreHoursID )";

		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}

		/// <summary>
		/// Only the SET list is provided here; both columns are rewritten on every update.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "BranchID = @BranchID, StoreHoursID = @StoreHoursID";

		#region Private Functions
		protected virtual void InternalCopy(BranchStoreHours existingobject)
		{
			if (existingobject == null) return;
			this._p_branchid = existingobject._p_branchid;
			this._p_storehoursid = existingobject._p_storehoursid;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Copy all fields of the passed object into the current one.
		/// </summary>
		/// <param name="existingobject">The object whose values will be copied from.</param>
		public virtual void Copy(IBranchStoreHours existingobject)
		{
			if (existingobject == null) return;
			this._BranchID = existingobject._BranchID;
			this._StoreHoursID = existingobject._StoreHoursID;
		}
		/// <summary>
		/// Compares the data of this object to the passed one. 
		/// </summary>
		/// <returns><i>true</i> if all the data in the passed object is the same in the current one, <i>false</i> otherwise.</returns>
		public virtual bool IsEqual(IBranchStoreHours existingobject)
		{
			if (existingobject == null) return false;
			if (this._BranchID != existingobject._BranchID)
				return false;
			if (this._StoreHoursID != existingobject._StoreHoursID)
				return false;
			return true;
		}

		/// <summary>
		/// Reads columns by their exact names; each value is unboxed to Guid?, so a null from
		/// GetRowValue gives a null property.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._BranchID = (Nullable<Guid>)PersistentObject.GetRowValue(row, "BranchID");
			this._StoreHoursID = (Nullable<Guid>)PersistentObject.GetRowValue(row, "StoreHoursID");
		}

		/// <summary>
		/// Fills the passed item rather than this instance, casting it to BranchStoreHours, so a
		/// different type throws InvalidCastException; field names are upper-case here, unlike
		/// ParseRow.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((BranchStoreHours)item)._BranchID = (Nullable<Guid>)reader.GetField("BRANCHID");
			((BranchStoreHours)item)._StoreHoursID = (Nullable<Guid>)reader.GetField("STOREHOURSID");
		}

		/// <summary>
		/// Values are written between BeforeToRow and AfterToRow, and the same row is returned for
		/// chaining.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			PersistentObject.SetRowValue(row, "BranchID", this._BranchID);
			PersistentObject.SetRowValue(row, "StoreHoursID", this._StoreHoursID);
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Replaces any earlier DataParams with a fresh dictionary; it holds parameter definitions
		/// only, and UpdateDataParameters supplies their values.
		/// </summary>
		public override void BuildDataParams()
		{
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter _BranchIDParam = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			_BranchIDParam.SourceColumn = "BranchID";
			this.DataParams.Add("@BranchID", _BranchIDParam);
			IDbDataParameter _StoreHoursIDParam = this.SqlFactory.CreateParam("@StoreHoursID", SqlDbType.UniqueIdentifier);
			_StoreHoursIDParam.SourceColumn = "StoreHoursID";
			this.DataParams.Add("@StoreHoursID", _StoreHoursIDParam);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@BranchID", this._BranchID);
			PersistentObject.SetParameterValue(paramlist, "@StoreHoursID", this._StoreHoursID);
		}


		/// <summary>
		/// Calls InitializeObject from the source first, then copies the column values through the
		/// interface overload.
		/// </summary>
		public virtual void Copy(BranchStoreHours existingobject)
		{
			this.InitializeObject(existingobject);
			Copy((IBranchStoreHours)existingobject);
		}

		/// <summary>
		/// Passing this resolves to Copy(BranchStoreHours), so the new instance is initialized from
		/// this one as well as given its values.
		/// </summary>
		public virtual BranchStoreHours Copy()
		{
			BranchStoreHours copy = new BranchStoreHours();
			copy.Copy(this);
			return copy;
		}

		public virtual T Copy<T>()
		where T : BranchStoreHours, new()
		{
			T copy = new T();
			((BranchStoreHours)copy).Copy(this);
			return copy;
		}

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(BranchStoreHours));
		}

		/// <summary>
		/// The cast throws InvalidCastException for objects that do not implement
		/// IBranchStoreHours; a null passes the cast and copies nothing.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IBranchStoreHours)existing);
		}

		/// <summary>
		/// Copy(this) again resolves to the class overload, so InitializeObject runs a second time
		/// there.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			BranchStoreHours copy = new BranchStoreHours();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// A null argument reaches the interface overload and gives false.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((IBranchStoreHours)copy);
		}
		#endregion
	}
}
