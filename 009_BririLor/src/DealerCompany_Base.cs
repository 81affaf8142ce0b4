/*
 * Holds the same CompanyID and DealerID pair as DealerCompany on a BaseTable, with notifying
 * setters, a field copy without notifications, a notifying interface copy and field-by-field
 * equality, but with no table attributes, SQL text or row conversion.
 */
using System;
using PersistentLib;

namespace BririLor
{
	public class DealerCompany_Base : BaseTable, IDealerCompany
	{
		public enum Fields
		{
			_CompanyID,
			_DealerID		}
		protected Guid? _p_companyid;
		public virtual Guid? _CompanyID
		{
			get { return _p_companyid; }
			set
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}
		protected Guid? _p_dealerid;
		public virtual Guid? _DealerID
		{
			get { return _p_dealerid; }
			set
			{
				SendPropertyChanging("_DealerID", value);
				_p_dealerid = value;
				SendPropertyChanged("_DealerID");
			}
		}

		protected virtual void InternalCopy(DealerCompany_Base existingobject)
		{
			if(existingobject == null) return;
			this._p_companyid = existingobject._p_companyid;
			this._p_dealerid = existingobject._p_dealerid;
		}

		public virtual void Copy(IDealerCompany existingobject)
		{
			if( existingobject == null ) return;
			this._CompanyID = existingobject._CompanyID;
			this._DealerID = existingobject._DealerID;
		}

		/// <summary>
		/// Two null IDs compare equal, and a null argument returns false.
		/// </summary>
		public virtual bool IsEqual(IDealerCompany existingobject)
		{
			if( existingobject == null ) return false;
			if (this._CompanyID != existingobject._CompanyID) return false;
			if (this._DealerID != existingobject._DealerID) return false;
			return true;
		}
	}
}
