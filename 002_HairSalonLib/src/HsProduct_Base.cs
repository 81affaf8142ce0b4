/*
 * Holds the same seven product values as HsProduct, with the same setters, InternalCopy, Copy and
 * IsEqual. It derives from PersistentLib.BaseTable and carries no table mapping, query text or row
 * and parameter conversion.
 */
using System;

namespace HairSalonLib
{
	public class HsProduct_Base: PersistentLib.BaseTable, IHsProduct
	{
		/// <summary>
		/// Ordinals run from 0 for _ID to 6 for _Active, following property order.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CompanyID,
			_BranchID,
			_Name,
			_Code,
			_Points,
			_Active
		}

		/// <summary>
		/// Protected backing stores; writing them directly, as InternalCopy does, skips the
		/// notifications the setters raise.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_companyid;
		protected System.Nullable<System.Guid> _p_branchid;
		protected string _p_name;
		protected string _p_code;
		protected System.Nullable<int> _p_points;
		protected System.Nullable<bool> _p_active;

		public virtual System.Nullable<System.Guid> _ID 
		{
			get
			{
					return _p_id;				
			}
			
			set {
				// The changing call sees the new value while the getter still returns the old one;
				// the changed call follows the store.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		
		public virtual System.Nullable<System.Guid> _CompanyID 
		{
			get
			{
					return _p_companyid;				
			}
			
			set {
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}
		
		public virtual System.Nullable<System.Guid> _BranchID 
		{
			get
			{
					return _p_branchid;				
			}
			
			set {
				SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}
		
		public virtual string _Name 
		{
			get
			{
					return _p_name;				
			}
			
			set {
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}
		
		public virtual string _Code 
		{
			get
			{
					return _p_code;				
			}
			
			set {
				SendPropertyChanging("_Code", value);
				_p_code = value;
				SendPropertyChanged("_Code");
			}
		}
		
		public virtual System.Nullable<int> _Points 
		{
			get
			{
					return _p_points;				
			}
			
			set {
				SendPropertyChanging("_Points", value);
				_p_points = value;
				SendPropertyChanged("_Points");
			}
		}
		
		public virtual System.Nullable<bool> _Active 
		{
			get
			{
					return _p_active;				
			}
			
			set {
				SendPropertyChanging("_Active", value);
				_p_active = value;
				SendPropertyChanged("_Active");
			}
		}
		
		/// <summary>
		/// Field-level copy from another HsProduct_Base that announces nothing; a null source
		/// leaves this object as it is.
		/// </summary>
		protected virtual void InternalCopy(HsProduct_Base existingobject)
		{
			if (existingobject == null)			
			{
				return;
			}
			
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_branchid = existingobject._p_branchid;
			_p_name = existingobject._p_name;
			_p_code = existingobject._p_code;
			_p_points = existingobject._p_points;
			_p_active = existingobject._p_active;
		}

		/// <summary>
		/// Setter-level copy from any IHsProduct, so an HsProduct can be the source; every property
		/// raises notifications even if its value is unchanged.
		/// </summary>
		public virtual void Copy(IHsProduct existingobject)
		{
			if (existingobject == null)			
			{
				return;
			}
			
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_BranchID = existingobject._BranchID;
			_Name = existingobject._Name;
			_Code = existingobject._Code;
			_Points = existingobject._Points;
			_Active = existingobject._Active;
		}
		
		/// <summary>
		/// Returns false on null or at the first mismatch; a missing Guid, Points or Active value
		/// never equals a present one, so null Points against 0 returns false.
		/// </summary>
		public virtual bool IsEqual(IHsProduct existingobject)
		{
			if (existingobject == null)			
			{
				return false;
			}
			
			// Both null counts as a match and exactly one null as a mismatch; otherwise the two
			// Guid values decide.
			if ((_ID == null) != (existingobject._ID == null))			
			{ 
				return false;  
			}
			else if ((_ID != null) && (existingobject._ID != null))			 
			{
				if (_ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault())  
				{
					return false;  
				}
			}
			
			if ((_CompanyID == null) != (existingobject._CompanyID == null))			
			{ 
				return false;  
			}
			else if ((_CompanyID != null) && (existingobject._CompanyID != null))			 
			{
				if (_CompanyID.GetValueOrDefault() != existingobject._CompanyID.GetValueOrDefault())  
				{
					return false;  
				}
			}
			
			if ((_BranchID == null) != (existingobject._BranchID == null))			
			{ 
				return false;  
			}
			else if ((_BranchID != null) && (existingobject._BranchID != null))			 
			{
				if (_BranchID.GetValueOrDefault() != existingobject._BranchID.GetValueOrDefault())  
				{
					return false;  
				}
			}
			
			// String == compares content, so null matches only null and never an empty string.
			if (_Name != existingobject._Name)			{ return false; }
			if (_Code != existingobject._Code)			{ return false; }
			if (_Points.GetValueOrDefault() != existingobject._Points.GetValueOrDefault() || _Points.HasValue != existingobject._Points.HasValue)			{ return false; }
			if (_Active.GetValueOrDefault() != existingobject._Active.GetValueOrDefault() || _Active.HasValue != existingobject._Active.HasValue)			{ return false; }
			return true;
		}
	}
}
