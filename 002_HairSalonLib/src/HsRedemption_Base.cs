/*
 * Holds the same seven nullable redemption values as HsRedemption, but derives from BaseTable and
 * carries no column mapping, SQL text, or row, reader or parameter code. Both classes implement
 * IHsRedemption, so Copy and IsEqual here accept either one. Setters raise the changing and
 * changed notifications around each write, while InternalCopy copies the fields without them.
 */
using System;
using System.Xml.Serialization;
using PersistentLib;

namespace HairSalonLib
{
	public class HsRedemption_Base : PersistentLib.BaseTable, IHsRedemption	// Table: HsRedemption
	{
		#region ENUMS
		/// <summary>
		/// Ordinals match those of HsRedemption.Fields, from 0 for ID to 6 for Points.
		/// </summary>
		public enum Fields
		{
			_ID = 0,
			_CompanyID = 1,
			_HsUserID = 2,
			_BranchID = 3,
			_HsRewardID = 4,
			_Timestamp = 5,
			_Points = 6,
		}
		#endregion

	    #region PROPERTIES

		/// <summary>
		/// Same setter pattern as HsRedemption, with notification before and after each write, but
		/// without Column or Parameter attributes.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return _p_id; }
			set
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected System.Nullable<System.Guid> _p_companyid;
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			get { return _p_companyid; }
			set
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		protected System.Nullable<System.Guid> _p_hsuserid;
		public virtual System.Nullable<System.Guid> _HsUserID
		{
			get { return _p_hsuserid; }
			set
			{
				SendPropertyChanging("_HsUserID", value);
				_p_hsuserid = value;
				SendPropertyChanged("_HsUserID");
			}
		}

		protected System.Nullable<System.Guid> _p_branchid;
		public virtual System.Nullable<System.Guid> _BranchID
		{
			get { return _p_branchid; }
			set
			{
				SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}

		protected System.Nullable<System.Guid> _p_hsrewardid;
		public virtual System.Nullable<System.Guid> _HsRewardID
		{
			get { return _p_hsrewardid; }
			set
			{
				SendPropertyChanging("_HsRewardID", value);
				_p_hsrewardid = value;
				SendPropertyChanged("_HsRewardID");
			}
		}

		protected System.Nullable<System.DateTime> _p_timestamp;
		public virtual System.Nullable<System.DateTime> _Timestamp
		{
			get { return _p_timestamp; }
			set
			{
				SendPropertyChanging("_Timestamp", value);
				_p_timestamp = value;
				SendPropertyChanged("_Timestamp");
			}
		}

		protected System.Nullable<int> _p_points;
		public virtual System.Nullable<int> _Points
		{
			get { return _p_points; }
			set
			{
				SendPropertyChanging("_Points", value);
				_p_points = value;
				SendPropertyChanged("_Points");
			}
		}
		#endregion

	    #region METHODS FOR DATA
		/// <summary>
		/// Copies the backing fields directly, so no notifications fire; a null argument leaves
		/// this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(HsRedemption_Base existingobject)
		{
			if (null == existingobject)
				return;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_hsuserid = existingobject._p_hsuserid;
			_p_branchid = existingobject._p_branchid;
			_p_hsrewardid = existingobject._p_hsrewardid;
			_p_timestamp = existingobject._p_timestamp;
			_p_points = existingobject._p_points;
		}

		/// <summary>
		/// Assigns through the setters, so each field raises notifications even when unchanged; a
		/// null argument does nothing.
		/// </summary>
		public virtual void Copy(IHsRedemption existingobject)
		{
			if (null == existingobject)
				return;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_HsUserID = existingobject._HsUserID;
			_BranchID = existingobject._BranchID;
			_HsRewardID = existingobject._HsRewardID;
			_Timestamp = existingobject._Timestamp;
			_Points = existingobject._Points;
		}

		/// <summary>
		/// Compares only the interface properties, so an HsRedemption holding identical values
		/// returns true; two nulls count as equal, and null against a value as unequal.
		/// </summary>
		public virtual bool IsEqual(IHsRedemption existingobject)
		{
			if (null == existingobject)
				return false;
			if (_ID != existingobject._ID)
				return false;
			if (_CompanyID != existingobject._CompanyID)
				return false;
			if (_HsUserID != existingobject._HsUserID)
				return false;
			if (_BranchID != existingobject._BranchID)
				return false;
			if (_HsRewardID != existingobject._HsRewardID)
				return false;
			if (_Timestamp != existingobject._Timestamp)
				return false;
			if (_Points != existingobject._Points)
				return false;
			return true;
		}

		#endregion

	}
}
