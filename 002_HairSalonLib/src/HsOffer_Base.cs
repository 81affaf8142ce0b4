/*
 * Holds one offer record as ten nullable or string properties, each backed by a protected _p_
 * field, on top of PersistentLib.BaseTable and the IHsOffer contract. Every setter wraps the store
 * in SendPropertyChanging and SendPropertyChanged, so assigning through a property raises
 * notifications while writing a _p_ field does not. InternalCopy and Copy both transfer all ten
 * values but differ in exactly that respect. IsEqual compares the same ten values and treats a
 * missing value as different from any present one.
 */
using System;

namespace HairSalonLib
{
	public class HsOffer_Base: PersistentLib.BaseTable, IHsOffer
	{
		/// <summary>
		/// Members follow the property order, so their ordinal values run from 0 for _ID to 9 for
		/// _HasProducts.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CompanyID,
			_BranchID,
			_Name,
			_Description,
			_Points,
			_ImagePath,
			_Active,
			_Created,
			_HasProducts
		}

		/// <summary>
		/// Backing stores for the properties below; being protected, subclasses can set them
		/// without raising change notifications, as InternalCopy does.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_companyid;
		protected System.Nullable<System.Guid> _p_branchid;
		protected string _p_name;
		protected string _p_description;
		protected System.Nullable<int> _p_points;
		protected string _p_imagepath;
		protected System.Nullable<bool> _p_active;
		protected System.Nullable<System.DateTime> _p_created;
		protected System.Nullable<bool> _p_hasproducts;

		public virtual System.Nullable<System.Guid> _ID 
		{
			get
			{
					return _p_id;				
			}
			
			set {
				// The changing call receives the incoming value while the getter still returns the
				// old one; the changed call follows only after the store.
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
		
		public virtual string _Description 
		{
			get
			{
					return _p_description;				
			}
			
			set {
				SendPropertyChanging("_Description", value);
				_p_description = value;
				SendPropertyChanged("_Description");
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
		
		public virtual string _ImagePath 
		{
			get
			{
					return _p_imagepath;				
			}
			
			set {
				SendPropertyChanging("_ImagePath", value);
				_p_imagepath = value;
				SendPropertyChanged("_ImagePath");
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
		
		public virtual System.Nullable<System.DateTime> _Created 
		{
			get
			{
					return _p_created;				
			}
			
			set {
				SendPropertyChanging("_Created", value);
				_p_created = value;
				SendPropertyChanged("_Created");
			}
		}
		
		public virtual System.Nullable<bool> _HasProducts 
		{
			get
			{
					return _p_hasproducts;				
			}
			
			set {
				SendPropertyChanging("_HasProducts", value);
				_p_hasproducts = value;
				SendPropertyChanged("_HasProducts");
			}
		}
		
		/// <summary>
		/// Copies all ten fields straight from another HsOffer_Base, bypassing the setters so no
		/// notifications fire; a null source leaves this object untouched.
		/// </summary>
		protected virtual void InternalCopy(HsOffer_Base existingobject)
		{
			if (existingobject == null)			
			{
				return;
			}
			
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_branchid = existingobject._p_branchid;
			_p_name = existingobject._p_name;
			_p_description = existingobject._p_description;
			_p_points = existingobject._p_points;
			_p_imagepath = existingobject._p_imagepath;
			_p_active = existingobject._p_active;
			_p_created = existingobject._p_created;
			_p_hasproducts = existingobject._p_hasproducts;
		}

		/// <summary>
		/// Assigns through the setters, so each of the ten properties raises its changing and
		/// changed notifications even when its value does not change; accepts any IHsOffer, and a
		/// null source is ignored.
		/// </summary>
		public virtual void Copy(IHsOffer existingobject)
		{
			if (existingobject == null)			
			{
				return;
			}
			
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_BranchID = existingobject._BranchID;
			_Name = existingobject._Name;
			_Description = existingobject._Description;
			_Points = existingobject._Points;
			_ImagePath = existingobject._ImagePath;
			_Active = existingobject._Active;
			_Created = existingobject._Created;
			_HasProducts = existingobject._HasProducts;
		}
		
		/// <summary>
		/// Returns false for a null argument and at the first field that differs, in declaration
		/// order; returns true only when all ten match.
		/// </summary>
		public virtual bool IsEqual(IHsOffer existingobject)
		{
			if (existingobject == null)			
			{
				return false;
			}
			
			// A null on one side only counts as a difference; when both are null the field matches
			// and checking moves on to the next field.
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
			
			// Strings use C# value equality, so two nulls match but null and an empty string do
			// not.
			if (_Name != existingobject._Name)			{ return false; }
			if (_Description != existingobject._Description)			{ return false; }
			// GetValueOrDefault alone would treat null and 0 as equal; the extra HasValue check
			// separates them, so null against 0 returns false while 5 against 5 passes.
			if (_Points.GetValueOrDefault() != existingobject._Points.GetValueOrDefault() || _Points.HasValue != existingobject._Points.HasValue)			{ return false; }
			if (_ImagePath != existingobject._ImagePath)			{ return false; }
			if (_Active.GetValueOrDefault() != existingobject._Active.GetValueOrDefault() || _Active.HasValue != existingobject._Active.HasValue)			{ return false; }
			if ((_Created == null) != (existingobject._Created == null))			
			{ 
				return false;  
			}
			else if ((_Created != null) && (existingobject._Created != null))			 
			{
				if (_Created.GetValueOrDefault() != existingobject._Created.GetValueOrDefault())  
				{
					return false;  
				}
			}
			
			if (_HasProducts.GetValueOrDefault() != existingobject._HasProducts.GetValueOrDefault() || _HasProducts.HasValue != existingobject._HasProducts.HasValue)			{ return false; }
			return true;
		}
	}
}
