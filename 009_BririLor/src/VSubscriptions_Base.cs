/*
 * Base record type for a VSubscriptions row. It has seven nullable or string properties, and each
 * setter raises PropertyChanging with the new value before writing the backing field and
 * PropertyChanged after. InternalCopy assigns the backing fields directly, so it raises no
 * notifications. Copy goes through the setters, so it raises both notifications for each property.
 * IsEqual compares all seven properties.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using PersistentLib;

#pragma warning disable 1591

namespace BririLor
{
	public class VSubscriptions_Base : BaseTable, IVSubscriptions
	{
		protected int? _p_usedcount;
		public virtual int? _UsedCount
		{
			get
			{
				return _p_usedcount;
			}
			set
			{
				// At this call the backing field still holds the old value.
				SendPropertyChanging("_UsedCount", value);
				_p_usedcount = value;
				SendPropertyChanged("_UsedCount");
			}
		}

		protected int? _p_id;
		public virtual int? _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected Guid? _p_companyid;
		public virtual Guid? _CompanyID
		{
			get
			{
				return _p_companyid;
			}
			set
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		protected DateTime? _p_start;
		public virtual DateTime? _Start
		{
			get
			{
				return _p_start;
			}
			set
			{
				SendPropertyChanging("_Start", value);
				_p_start = value;
				SendPropertyChanged("_Start");
			}
		}

		protected DateTime? _p_finish;
		public virtual DateTime? _Finish
		{
			get
			{
				return _p_finish;
			}
			set
			{
				SendPropertyChanging("_Finish", value);
				_p_finish = value;
				SendPropertyChanged("_Finish");
			}
		}

		protected int? _p_no;
		public virtual int? _No
		{
			get
			{
				return _p_no;
			}
			set
			{
				SendPropertyChanging("_No", value);
				_p_no = value;
				SendPropertyChanged("_No");
			}
		}

		protected string _p_type;
		public virtual string _Type
		{
			get
			{
				return _p_type;
			}
			set
			{
				SendPropertyChanging("_Type", value);
				_p_type = value;
				SendPropertyChanged("_Type");
			}
		}

		protected virtual void InternalCopy(VSubscriptions_Base existingobject)
		{
			// Copying from null does nothing. Direct field assignment keeps listeners from seeing
			// seven separate changes.
			if (existingobject == null) return;
			_p_usedcount = existingobject._p_usedcount;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_start = existingobject._p_start;
			_p_finish = existingobject._p_finish;
			_p_no = existingobject._p_no;
			_p_type = existingobject._p_type;
		}

		public virtual void Copy(IVSubscriptions existingobject)
		{
			// Copying from null does nothing. Otherwise each property is assigned through its
			// setter, even when the value is unchanged.
			if (existingobject == null) return;
			_UsedCount = existingobject._UsedCount;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_Start = existingobject._Start;
			_Finish = existingobject._Finish;
			_No = existingobject._No;
			_Type = existingobject._Type;
		}

		public virtual bool IsEqual(IVSubscriptions existingobject)
		{
			// A null argument is never equal. Nullable values compare lifted, so two nulls are
			// equal, while null and 0 are not. Strings compare by value with ==.
			if (existingobject == null) return false;
			if (_UsedCount != existingobject._UsedCount) return false;
			if (_ID != existingobject._ID) return false;
			if (_CompanyID != existingobject._CompanyID) return false;
			if (_Start != existingobject._Start) return false;
			if (_Finish != existingobject._Finish) return false;
			if (_No != existingobject._No) return false;
			if (_Type != existingobject._Type) return false;
			return true;
		}

		/// <summary>
		/// Members follow the property declaration order, so casting to int gives 0 for _UsedCount
		/// up to 6 for _Type.
		/// </summary>
		public enum Fields
		{
			_UsedCount,
			_ID,
			_CompanyID,
			_Start,
			_Finish,
			_No,
			_Type
		}

	}

}
#pragma warning restore 1591
