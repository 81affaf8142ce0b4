using System;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Change-tracked ID pair with no persistence. Each setter notifies before and after storing.
	/// </summary>
	public class BranchTestVersion_Base : BaseTable, IBranchTestVersion
	{
		#region Property Variables
		protected Guid?   _p_id;
		protected Guid?   _p_branchid;
		#endregion

		#region Property Setters and Getters
		public enum Fields
		{
			_ID,
			_BranchID
		}
		
		/// <summary>
		/// Notification strings must match the property names.
		/// </summary>
		public virtual Guid?  _ID
		{
			get { return this._p_id; }
			set
			{
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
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
		#endregion

		#region Method Variables
		#endregion

		#region Constructor
		public BranchTestVersion_Base()
		{
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Direct field copy with no notifications. A null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(BranchTestVersion_Base existingobject)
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
			// A null source is ignored. The setters raise a changing/changed pair for each ID.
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
			// Null is never equal. Two null IDs are equal, and null against a Guid is a
			// difference.
			if (existingobject == null) return false;
			if (this._ID != existingobject._ID)
				return false;
			if (this._BranchID != existingobject._BranchID)
				return false;
			return true;
		}
		#endregion
	}
}
