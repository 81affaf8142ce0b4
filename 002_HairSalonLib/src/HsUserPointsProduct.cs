using System;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
namespace HairSalonLib
{
	/// <summary>
	/// Declaration 
	/// </summary>
	[TableAttribute("HsUserPointsProduct")]
	[Serializable]
	public class HsUserPointsProduct : PersistentLib.PersistentTable, IHsUserPointsProduct
	{
		#region Table Constants
		//Create Table Schema =============================
		//Table Name: HsUserPointsProduct
		//Columns
		//Name                 Key  Identity Nullable Type       Size Default
		//HsUserPointsID            0         1                   1
		//HsProductID               0         1                   1
		//HsProductName             0         1                   2    200
		protected static string DefaultInsertQuery = "Insert into HsUserPointsProduct ("+
			" HsUserPointsID,"+
			" HsProductID,"+
			" HsProductName) Values ("+
			" @HsUserPointsID,"+
			" @HsProductID,"+
			" @HsProductName )";
		/// <summary>
		/// Column order here matches the insert list; every column is overwritten on update,
		/// including HsUserPointsID and HsProductID, so the WHERE part supplied elsewhere decides
		/// which row changes.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "HsUserPointsID = @HsUserPointsID, "+
			" HsProductID = @HsProductID, "+
			" HsProductName = @HsProductName";
		/// <summary>
		/// The values follow the column order in the schema above, 0 to 2; keep them in step if a
		/// column is added or moved.
		/// </summary>
		public enum Fields
		{
			_HsUserPointsID = 0 ,
			_HsProductID = 1 ,
			_HsProductName = 2 ,
		}
		#endregion
		/// <summary>
		/// Property HsUserPointsID
		/// </summary>
		protected Nullable<Guid> _p_hsuserpointsid;
		/// <summary>
		/// The trailing false is passed to ColumnAttribute for both ID columns while the schema
		/// comment lists them as nullable.
		/// </summary>
		[ColumnAttribute("HsUserPointsID", typeof(Nullable<Guid>), false)]
		[ParameterAttribute("@HsUserPointsID", System.Data.SqlDbType.UniqueIdentifier, "HsUserPointsID")]
		public virtual Nullable<Guid> _HsUserPointsID
		{
			get
			{
				return _p_hsuserpointsid;
			}
			set
			{
				SendPropertyChanging("_HsUserPointsID",value);
				_p_hsuserpointsid = value;
				SendPropertyChanged("_HsUserPointsID");
			}
		}
		/// <summary>
		/// Property HsProductID
		/// </summary>
		protected Nullable<Guid> _p_hsproductid;
		[ColumnAttribute("HsProductID", typeof(Nullable<Guid>), false)]
		[ParameterAttribute("@HsProductID", System.Data.SqlDbType.UniqueIdentifier, "HsProductID")]
		public virtual Nullable<Guid> _HsProductID
		{
			get
			{
				return _p_hsproductid;
			}
			set
			{
				SendPropertyChanging("_HsProductID",value);
				_p_hsproductid = value;
				SendPropertyChanged("_HsProductID");
			}
		}
		/// <summary>
		/// Property HsProductName
		/// </summary>
		protected string _p_hsproductname;
		/// <summary>
		/// 200 matches the NVarChar size on the parameter and the schema; a longer name will not
		/// fit the column.
		/// </summary>
		[ColumnAttribute("HsProductName", typeof(string), 200)]
		[ParameterAttribute("@HsProductName", System.Data.SqlDbType.NVarChar, 200, "HsProductName")]
		public virtual string _HsProductName
		{
			get
			{
				return _p_hsproductname;
			}
			set
			{
				SendPropertyChanging("_HsProductName",value);
				_p_hsproductname = value;
				SendPropertyChanged("_HsProductName");
			}
		}
		#region Override Routines
		public override string PhysicalTableName
		{
			get
			{
				return "HsUserPointsProduct";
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
		#region InternalCopy
		/// <summary>
		///Copies the values from one persistent object to another
		/// <param name="existingobject">Source object to copy</param>
		/// </summary>
		protected virtual void InternalCopy(HsUserPointsProduct existingobject)
		{
			// A null source leaves this object unchanged rather than clearing it.
			if(existingobject == null)
				return;
			// Assigns the backing fields directly, so no change notifications are raised, unlike
			// Copy.
			this._p_hsuserpointsid = existingobject._p_hsuserpointsid;
			this._p_hsproductid = existingobject._p_hsproductid;
			this._p_hsproductname = existingobject._p_hsproductname;
		}
		#endregion
		#region Copy Routine
		/// <summary>
		///Copies the values of an existing object that is derived from the same database object
		/// <param name="existingobject">Source object to copy</param>
		/// </summary>
		public virtual void Copy(IHsUserPointsProduct existingobject)
		{
			if(existingobject == null)
				return ;
			// Goes through the property setters, so each field raises SendPropertyChanging and
			// SendPropertyChanged.
			this._HsUserPointsID = existingobject._HsUserPointsID;
			this._HsProductID = existingobject._HsProductID;
			this._HsProductName = existingobject._HsProductName;
		}
		#endregion
		#region Equals
		/// <summary>
		/// Compare for equality against an existing HsUserPointsProduct type object
		/// <param name="existingobject">Source object to compare against</param>
		/// </summary>
		public virtual bool IsEqual(IHsUserPointsProduct existingobject)
		{
			if(existingobject == null)
				return false;
			// Nullable comparisons are lifted: two nulls count as equal, and null against a value
			// counts as different.
			if(this._HsUserPointsID != existingobject._HsUserPointsID)
				return false;
			if(this._HsProductID != existingobject._HsProductID)
				return false;
			// String comparison is ordinal and case-sensitive; "Gel" and "gel" differ.
			if(this._HsProductName != existingobject._HsProductName)
				return false;
			return true;
		}
		#endregion
		#region ParseRow
		/// <summary>
		/// Reads the Table Fields from a DataRow
		/// <param name="row">DataRow to read</param>
		/// </summary>
		public override void ParseRow(System.Data.DataRow row)
		{
			// The casts assume GetRowValue returns null or a value of the exact column type; any
			// other type throws InvalidCastException.
			_HsUserPointsID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"HsUserPointsID");
			_HsProductID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"HsProductID");
			_HsProductName = (string)PersistentObject.GetRowValue(row,"HsProductName");
		}
		/// <summary>
		/// Reads the Table Fields from an SqlDataReader Object
		/// <param name="reader">An ReaderWrapper with the datareader to load from</param>
		/// <param name="item">Table record to load the data to</param>
		/// </summary>
		public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
		{
			((HsUserPointsProduct)item)._HsUserPointsID = (Nullable<Guid>)reader.GetField("HSUSERPOINTSID");
			((HsUserPointsProduct)item)._HsProductID = (Nullable<Guid>)reader.GetField("HSPRODUCTID");
			((HsUserPointsProduct)item)._HsProductName = (string)reader.GetField("HSPRODUCTNAME");
		}
		#endregion
		#region ToRow
		/// <summary>
		/// BeforeToRow runs before any column is written and AfterToRow after all three, so hooks
		/// see the row before and after filling.
		/// </summary>
		public override System.Data.DataRow ToRow(System.Data.DataRow row)
		{
			BeforeToRow(row);
			PersistentObject.SetRowValue(row,"HsUserPointsID",this._HsUserPointsID);
			PersistentObject.SetRowValue(row,"HsProductID",this._HsProductID);
			PersistentObject.SetRowValue(row,"HsProductName",this._HsProductName);
			AfterToRow(row);
			return row;
		}
		#endregion
		#region BuildDataParams
		/// <summary>
		/// Builds the SQL DataParams for inserting objects into the database
		/// </summary>
		public override void BuildDataParams()
		{
			// Replaces any earlier parameter set, so parameters built before this call are dropped
			// from DataParams.
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter paramHsUserPointsID = this.SqlFactory.CreateParam("@HsUserPointsID", System.Data.SqlDbType.UniqueIdentifier);
			paramHsUserPointsID.SourceColumn = "HsUserPointsID";
			this.DataParams.Add("@HsUserPointsID",paramHsUserPointsID);
			IDbDataParameter paramHsProductID = this.SqlFactory.CreateParam("@HsProductID", System.Data.SqlDbType.UniqueIdentifier);
			paramHsProductID.SourceColumn = "HsProductID";
			this.DataParams.Add("@HsProductID",paramHsProductID);
			// No size is given here, unlike the 200 on the ParameterAttribute.
			IDbDataParameter paramHsProductName = this.SqlFactory.CreateParam("@HsProductName", System.Data.SqlDbType.NVarChar);
			paramHsProductName.SourceColumn = "HsProductName";
			this.DataParams.Add("@HsProductName",paramHsProductName);
		}
		#endregion
		#region UpdateDataParameters
		/// <summary>
		/// Update the SQL DataParams from an existing table object
		/// <param name="paramlist">A SqlParamDictionary object with datarows to update the values to</param>
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Keys must match the names used in BuildDataParams and in the insert and update text.
			PersistentObject.SetParameterValue(paramlist,"@HsUserPointsID",this._HsUserPointsID);
			PersistentObject.SetParameterValue(paramlist,"@HsProductID",this._HsProductID);
			PersistentObject.SetParameterValue(paramlist,"@HsProductName",this._HsProductName);
		}
		#endregion
		#region Copy Routine
		/// <summary>
		///Copies the values of an existing object that is derived from the same database object
		/// <param name="existingobject">Source object to copy</param>
		/// </summary>
		public virtual void Copy(HsUserPointsProduct existingobject)
		{
			// InitializeObject runs before the field copy, so the field values taken from
			// existingobject are the last ones written.
			this.InitializeObject(existingobject);
			// The cast picks the interface overload; without it the call would resolve back to
			// this method and recurse without end.
			Copy((IHsUserPointsProduct)existingobject);
		}
		#endregion
		/// <summary>
		///Returns a shallow-copy of the existing object
		/// </summary>
		public virtual HsUserPointsProduct Copy()
		{
			// Built as the base type, so a derived instance copied this way loses its derived
			// type; Copy<T> keeps it.
			HsUserPointsProduct newobject = new HsUserPointsProduct();
			newobject.Copy(this);
			return (HsUserPointsProduct)newobject;
		}
		/// <summary>
		///Returns a copy of the derived type
		/// </summary>
		public virtual T Copy<T>() where T : HsUserPointsProduct, new()
		{
			T newobject = new T();
			((HsUserPointsProduct)newobject).Copy(this);
			return (T)newobject;
		}
		#region XmlSerializer
		/// <summary>
		/// Gets an XmlSerializer object for this object type
		/// </summary>
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(HsUserPointsProduct));
		}
		#endregion
		#region CopyDataFrom 
		/// <summary>
		///Copies the values of an existing object that is derived from the same database object
		/// <param name="existing">Source object to copy</param>
		/// </summary>
		public override void CopyDataFrom(PersistentLib.PersistentObject existing)
		{
			// Throws InvalidCastException if existing does not implement IHsUserPointsProduct.
			Copy((IHsUserPointsProduct)existing);
		}
		#endregion
		#region GetCopy
		public override PersistentLib.PersistentObject GetCopy()
		{
			HsUserPointsProduct newobject = new HsUserPointsProduct();
			// This step repeats the InitializeObject that Copy(HsUserPointsProduct) also performs
			// on the next line.
			newobject.InitializeObject(this);	//from PersistentObject
			newobject.Copy(this);
			return (PersistentLib.PersistentObject)newobject;
		}
		#endregion
		#region IsEqual 
		/// <summary>
		/// Compare for equality against an existing HsUserPointsProduct type object
		/// <param name="copy">Source object to compare against</param>
		/// </summary>
		public override bool IsEqual(PersistentLib.PersistentObject copy)
		{
			// A copy that does not implement IHsUserPointsProduct throws here instead of returning
			// false.
			return IsEqual((IHsUserPointsProduct)copy);
		}
		#endregion
		public HsUserPointsProduct()
		{
		}
	}
}
