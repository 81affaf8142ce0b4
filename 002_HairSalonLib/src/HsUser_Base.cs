using System;
using System.Xml.Serialization;
using PersistentLib;
namespace HairSalonLib{
	/// <summary>
	/// Declaration 
	/// </summary>
	public class HsUser_Base: BaseTable, IHsUser{
		//Create Table Schema =============================
		//Table Name: HsUser
		//Columns
		//Name             Key  Identity Nullable Type             Size Default
		//ID                    0         1                   1
		//Mobile                0         1                   2    20
		//CompanyID             0         1                   1
		//BranchID              0         1                   1
		//RegTimestamp          0         1                   3
		//TermsAccepted         0         1                   5
		public enum Fields
		{
			/// <summary>
			/// Values follow the schema column order, 0 to 5.
			/// </summary>
			_ID=0,
			_Mobile=1,
			_CompanyID=2,
			_BranchID=3,
			_RegTimestamp=4,
			_TermsAccepted=5,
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
				SendPropertyChanging("_ID",value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		/// <summary>
		/// Property Mobile
		/// </summary>
		protected string _p_mobile;
		/// <summary>
		/// The schema limits Mobile to 20 characters; the setter itself does not check length.
		/// </summary>
		public virtual string _Mobile
		{
			get
			{
				return _p_mobile;
			}
			set
			{
				SendPropertyChanging("_Mobile",value);
				_p_mobile = value;
				SendPropertyChanged("_Mobile");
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
		/// Property RegTimestamp
		/// </summary>
		protected Nullable<DateTime> _p_regtimestamp;
		public virtual Nullable<DateTime> _RegTimestamp
		{
			get
			{
				return _p_regtimestamp;
			}
			set
			{
				SendPropertyChanging("_RegTimestamp",value);
				_p_regtimestamp = value;
				SendPropertyChanged("_RegTimestamp");
			}
		}
		/// <summary>
		/// Property TermsAccepted
		/// </summary>
		protected Nullable<bool> _p_termsaccepted;
		public virtual Nullable<bool> _TermsAccepted
		{
			get
			{
				return _p_termsaccepted;
			}
			set
			{
				SendPropertyChanging("_TermsAccepted",value);
				_p_termsaccepted = value;
				SendPropertyChanged("_TermsAccepted");
			}
		}
		#region InternalCopy
		/// <summary>
		///Copies the values from one persistent object to another
		/// <param name="existingobject">Source object to copy</param>
		/// </summary>
		protected virtual void InternalCopy(HsUser_Base existingobject)
		{
			// Null source is ignored.
			if(existingobject == null)
				return;
			// Backing fields are set directly, so no change events fire.
			this._p_id = existingobject._p_id;
			this._p_mobile = existingobject._p_mobile;
			this._p_companyid = existingobject._p_companyid;
			this._p_branchid = existingobject._p_branchid;
			this._p_regtimestamp = existingobject._p_regtimestamp;
			this._p_termsaccepted = existingobject._p_termsaccepted;
		}
		#endregion
		#region Copy Routine
		/// <summary>
		///Copies the values of an existing object that is derived from the same database object
		/// <param name="existingobject">Source object to copy</param>
		/// </summary>
		public virtual void Copy(IHsUser existingobject)
		{
			if(existingobject == null)
				return ;
			// Each setter raises its changing and changed notifications.
			this._ID = existingobject._ID;
			this._Mobile = existingobject._Mobile;
			this._CompanyID = existingobject._CompanyID;
			this._BranchID = existingobject._BranchID;
			this._RegTimestamp = existingobject._RegTimestamp;
			this._TermsAccepted = existingobject._TermsAccepted;
		}
		#endregion
		#region Equals
		/// <summary>
		/// Compare for equality against an existing HsUser type object
		/// <param name="existingobject">Source object to compare against</param>
		/// </summary>
		public virtual bool IsEqual(IHsUser existingobject)
		{
			if(existingobject == null)
				return false;
			if(this._ID != existingobject._ID)
				return false;
			// Mobile numbers compare ordinally, so the same number written with different spacing
			// or prefix is not equal.
			if(this._Mobile != existingobject._Mobile)
				return false;
			if(this._CompanyID != existingobject._CompanyID)
				return false;
			if(this._BranchID != existingobject._BranchID)
				return false;
			// Compares ticks only, ignoring DateTime Kind.
			if(this._RegTimestamp != existingobject._RegTimestamp)
				return false;
			// A null TermsAccepted is not equal to false.
			if(this._TermsAccepted != existingobject._TermsAccepted)
				return false;
			return true;
		}
		#endregion
	}
}
