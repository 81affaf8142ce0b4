/*
 * Holds one row of the HsUserPoints table as eleven nullable properties, one per column in the
 * schema comment below, and offers ways to copy and compare such rows. Each property setter
 * brackets the store with SendPropertyChanging and SendPropertyChanged, so listeners hear about
 * every assignment made through a property. InternalCopy copies backing fields directly and raises
 * no notifications, while Copy goes through the setters and raises a pair for every column.
 * IsEqual checks the columns in declaration order and returns false at the first one that differs.
 */
using System;
using System.Xml.Serialization;
using PersistentLib;
namespace HairSalonLib{
	/// <summary>
	/// Declaration 
	/// </summary>
	public class HsUserPoints_Base: BaseTable, IHsUserPoints{
		//Create Table Schema =============================
		//Table Name: HsUserPoints
		//Columns
		//Name                   Key  Identity Nullable Type             Size Default
		//ID                          0         1                   1
		//CompanyID                   0         1                   1
		//HsUserID                    0         1                   1
		//BranchID                    0         1                   1
		//HsOfferID                   0         1                   1
		//HsOfferName                 0         1                   2    200
		//Timestamp                   0         1                   3
		//ValidUntil                  0         1                   3
		//Points                      0         1                   4
		//RedeemedPoints              0         1                   4
		//HsOfferHasProducts          0         1                   5
		public enum Fields
		{
			/// <summary>
			/// Values run from 0 to 10 in the same order as the schema comment and the properties
			/// below, one entry per column.
			/// </summary>
			_ID=0,
			_CompanyID=1,
			_HsUserID=2,
			_BranchID=3,
			_HsOfferID=4,
			_HsOfferName=5,
			_Timestamp=6,
			_ValidUntil=7,
			_Points=8,
			_RedeemedPoints=9,
			_HsOfferHasProducts=10,
		}
		/// <summary>
		/// Property ID
		/// </summary>
		protected Nullable<Guid> _p_id;
		public virtual Nullable<Guid> _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				// Changing is raised with the incoming value while the field still holds the old
				// one, so a listener can read both; Changed follows only after the store.
				SendPropertyChanging("_ID",value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		/// <summary>
		/// Property CompanyID
		/// </summary>
		protected Nullable<Guid> _p_companyid;
		public virtual Nullable<Guid> _CompanyID
		{
			get
			{
				return _p_companyid;
			}
			set
			{
				SendPropertyChanging("_CompanyID",value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}
		/// <summary>
		/// Property HsUserID
		/// </summary>
		protected Nullable<Guid> _p_hsuserid;
		public virtual Nullable<Guid> _HsUserID
		{
			get
			{
				return _p_hsuserid;
			}
			set
			{
				SendPropertyChanging("_HsUserID",value);
				_p_hsuserid = value;
				SendPropertyChanged("_HsUserID");
			}
		}
		/// <summary>
		/// Property BranchID
		/// </summary>
		protected Nullable<Guid> _p_branchid;
		public virtual Nullable<Guid> _BranchID
		{
			get
			{
				return _p_branchid;
			}
			set
			{
				SendPropertyChanging("_BranchID",value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}
		/// <summary>
		/// Property HsOfferID
		/// </summary>
		protected Nullable<Guid> _p_hsofferid;
		public virtual Nullable<Guid> _HsOfferID
		{
			get
			{
				return _p_hsofferid;
			}
			set
			{
				SendPropertyChanging("_HsOfferID",value);
				_p_hsofferid = value;
				SendPropertyChanged("_HsOfferID");
			}
		}
		/// <summary>
		/// Property HsOfferName
		/// </summary>
		protected string _p_hsoffername;
		public virtual string _HsOfferName
		{
			get
			{
				return _p_hsoffername;
			}
			set
			{
				SendPropertyChanging("_HsOfferName",value);
				_p_hsoffername = value;
				SendPropertyChanged("_HsOfferName");
			}
		}
		/// <summary>
		/// Property Timestamp
		/// </summary>
		protected Nullable<DateTime> _p_timestamp;
		public virtual Nullable<DateTime> _Timestamp
		{
			get
			{
				return _p_timestamp;
			}
			set
			{
				SendPropertyChanging("_Timestamp",value);
				_p_timestamp = value;
				SendPropertyChanged("_Timestamp");
			}
		}
		/// <summary>
		/// Property ValidUntil
		/// </summary>
		protected Nullable<DateTime> _p_validuntil;
		public virtual Nullable<DateTime> _ValidUntil
		{
			get
			{
				return _p_validuntil;
			}
			set
			{
				SendPropertyChanging("_ValidUntil",value);
				_p_validuntil = value;
				SendPropertyChanged("_ValidUntil");
			}
		}
		/// <summary>
		/// Property Points
		/// </summary>
		protected Nullable<int> _p_points;
		/// <summary>
		/// Accepts any int or null; nothing in this class links RedeemedPoints to Points, so a
		/// caller must keep them consistent.
		/// </summary>
		public virtual Nullable<int> _Points
		{
			get
			{
				return _p_points;
			}
			set
			{
				SendPropertyChanging("_Points",value);
				_p_points = value;
				SendPropertyChanged("_Points");
			}
		}
		/// <summary>
		/// Property RedeemedPoints
		/// </summary>
		protected Nullable<int> _p_redeemedpoints;
		public virtual Nullable<int> _RedeemedPoints
		{
			get
			{
				return _p_redeemedpoints;
			}
			set
			{
				SendPropertyChanging("_RedeemedPoints",value);
				_p_redeemedpoints = value;
				SendPropertyChanged("_RedeemedPoints");
			}
		}
		/// <summary>
		/// Property HsOfferHasProducts
		/// </summary>
		protected Nullable<bool> _p_hsofferhasproducts;
		public virtual Nullable<bool> _HsOfferHasProducts
		{
			get
			{
				return _p_hsofferhasproducts;
			}
			set
			{
				SendPropertyChanging("_HsOfferHasProducts",value);
				_p_hsofferhasproducts = value;
				SendPropertyChanged("_HsOfferHasProducts");
			}
		}
		#region InternalCopy
		/// <summary>
		///Copies the values from one persistent object to another
		/// <param name="existingobject">Source object to copy</param>
		/// </summary>
		protected virtual void InternalCopy(HsUserPoints_Base existingobject)
		{
			// A null source leaves this object untouched and raises nothing.
			if(existingobject == null)
				return;
			// Writing the backing fields skips both notifications, so listeners never see these
			// changes; the string is copied by reference, which is fine because strings are
			// immutable.
			this._p_id = existingobject._p_id;
			this._p_companyid = existingobject._p_companyid;
			this._p_hsuserid = existingobject._p_hsuserid;
			this._p_branchid = existingobject._p_branchid;
			this._p_hsofferid = existingobject._p_hsofferid;
			this._p_hsoffername = existingobject._p_hsoffername;
			this._p_timestamp = existingobject._p_timestamp;
			this._p_validuntil = existingobject._p_validuntil;
			this._p_points = existingobject._p_points;
			this._p_redeemedpoints = existingobject._p_redeemedpoints;
			this._p_hsofferhasproducts = existingobject._p_hsofferhasproducts;
		}
		#endregion
		#region Copy Routine
		/// <summary>
		///Copies the values of an existing object that is derived from the same database object
		/// <param name="existingobject">Source object to copy</param>
		/// </summary>
		public virtual void Copy(IHsUserPoints existingobject)
		{
			// A null source is ignored silently, as in InternalCopy.
			if(existingobject == null)
				return ;
			// Each assignment goes through a setter, and the setters do not compare old and new
			// values, so all eleven columns raise a changing and changed pair even when the values
			// already match.
			this._ID = existingobject._ID;
			this._CompanyID = existingobject._CompanyID;
			this._HsUserID = existingobject._HsUserID;
			this._BranchID = existingobject._BranchID;
			this._HsOfferID = existingobject._HsOfferID;
			this._HsOfferName = existingobject._HsOfferName;
			this._Timestamp = existingobject._Timestamp;
			this._ValidUntil = existingobject._ValidUntil;
			this._Points = existingobject._Points;
			this._RedeemedPoints = existingobject._RedeemedPoints;
			this._HsOfferHasProducts = existingobject._HsOfferHasProducts;
		}
		#endregion
		#region Equals
		/// <summary>
		/// Compare for equality against an existing HsUserPoints type object
		/// <param name="existingobject">Source object to compare against</param>
		/// </summary>
		public virtual bool IsEqual(IHsUserPoints existingobject)
		{
			// A null argument always compares unequal, so two objects are never considered equal
			// through a null reference.
			if(existingobject == null)
				return false;
			// Lifted nullable comparison: two nulls count as equal, while null against a Guid
			// counts as different, so an unsaved row with no ID matches another unsaved row with
			// no ID.
			if(this._ID != existingobject._ID)
				return false;
			if(this._CompanyID != existingobject._CompanyID)
				return false;
			if(this._HsUserID != existingobject._HsUserID)
				return false;
			if(this._BranchID != existingobject._BranchID)
				return false;
			if(this._HsOfferID != existingobject._HsOfferID)
				return false;
			// String inequality is ordinal and case-sensitive, so "Cut" and "cut" make the rows
			// differ; null and an empty string also differ.
			if(this._HsOfferName != existingobject._HsOfferName)
				return false;
			// DateTime equality compares ticks only and ignores Kind, so the same clock value
			// marked as local and as UTC counts as equal.
			if(this._Timestamp != existingobject._Timestamp)
				return false;
			if(this._ValidUntil != existingobject._ValidUntil)
				return false;
			if(this._Points != existingobject._Points)
				return false;
			if(this._RedeemedPoints != existingobject._RedeemedPoints)
				return false;
			// For the nullable flag, null is distinct from false, so an unset flag never matches
			// an explicit false.
			if(this._HsOfferHasProducts != existingobject._HsOfferHasProducts)
				return false;
			// Reached only when all eleven columns matched.
			return true;
		}
		#endregion
	}
}
