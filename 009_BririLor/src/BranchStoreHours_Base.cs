using System;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Plain change-tracked pair of IDs, with no table mapping or SQL. Setters notify before and
	/// after each store.
	/// </summary>
	public class BranchStoreHours_Base : BaseTable, IBranchStoreHours
	{
		#region Property Variables
		protected Guid?   _p_branchid;
		protected Guid?   _p_storehoursid;
		#endregion

		#region Property Setters and Getters
		public enum Fields
		{
			_BranchID,
			_StoreHoursID
		}
		
		/// <summary>
		/// Notification names must equal the property names, because listeners match them by
		/// string.
		/// </summary>
		public virtual Guid?  _BranchID
		{
			get { return this._p_branchid; }
			set
			{
				this.SendPropertyChanging("_BranchID", value);
				this._p_branchid = value;
				this.SendPropertyChanged("_BranchID");
			}
		}
		public virtual Guid?  _StoreHoursID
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

		#region Method Variables
		#endregion

		#region Constructor
		public BranchStoreHours_Base()
		{
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Assigns the fields directly, so no change notifications are raised. A null source
		/// changes nothing.
		/// </summary>
		protected virtual void InternalCopy(BranchStoreHours_Base existingobject)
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
			// A null source is ignored. Copying through the setters raises notifications for both
			// IDs.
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
			// Nulls on both sides count as equal. Null against a Guid counts as a difference.
			if (existingobject == null) return false;
			if (this._BranchID != existingobject._BranchID)
				return false;
			if (this._StoreHoursID != existingobject._StoreHoursID)
				return false;
			return true;
		}
		#endregion
	}
}
