using System;
using System.Xml.Serialization;
using PersistentLib;
namespace HairSalonLib{
	/// <summary>
	/// Declaration 
	/// </summary>
	public class HsUserPointsProduct_Base: BaseTable, IHsUserPointsProduct{
		//Create Table Schema =============================
		//Table Name: HsUserPointsProduct
		//Columns
		//Name                 Key  Identity Nullable Type       Size Default
		//HsUserPointsID            0         1                   1
		//HsProductID               0         1                   1
		//HsProductName             0         1                   2    200
		public enum Fields
		{
			/// <summary>
			/// Same positions as the Fields enum in HsUserPointsProduct; the two must agree on
			/// column order.
			/// </summary>
			_HsUserPointsID=0,
			_HsProductID=1,
			_HsProductName=2,
		}
		/// <summary>
		/// Property HsUserPointsID
		/// </summary>
		protected Nullable<Guid> _p_hsuserpointsid;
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
		#region InternalCopy
		/// <summary>
		///Copies the values from one persistent object to another
		/// <param name="existingobject">Source object to copy</param>
		/// </summary>
		protected virtual void InternalCopy(HsUserPointsProduct_Base existingobject)
		{
			// A null source is ignored and the fields keep their values.
			if(existingobject == null)
				return;
			// Writes the backing fields, bypassing the setters and their change events.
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
			// Setter calls raise a changing and changed event per field even when the value is the
			// same.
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
			// Lifted nullable comparison: null equals null, null never equals a value.
			if(this._HsUserPointsID != existingobject._HsUserPointsID)
				return false;
			if(this._HsProductID != existingobject._HsProductID)
				return false;
			// Ordinal, case-sensitive string comparison.
			if(this._HsProductName != existingobject._HsProductName)
				return false;
			return true;
		}
		#endregion
	}
}
