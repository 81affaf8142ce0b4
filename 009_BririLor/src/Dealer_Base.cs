/*
 * Carries the same ten dealer values as Dealer on a BaseTable, with notifying property setters,
 * but has no table or column attributes, SQL text, parameters or row conversion. Copy and IsEqual
 * accept any IDealer, so an instance can be filled from a Dealer or compared with one, while
 * InternalCopy only reads from another Dealer_Base.
 */
using System;
using PersistentLib;

namespace BririLor
{
	public class Dealer_Base : BaseTable, IDealer
	{
		public enum Fields
		{
			_ID,
			_Name,
			_Phone,
			_Email,
			_Country,
			_City,
			_Address,
			_PostalCode,
			_Discount,
			_Vat		}
		protected Guid? _p_id;
		public virtual Guid? _ID
		{
			get { return _p_id; }
			set
			{
				// The changing notification goes out before the write, so the getter still returns
				// the old value during that call.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		protected string _p_name;
		public virtual string _Name
		{
			get { return _p_name; }
			set
			{
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}
		protected string _p_phone;
		public virtual string _Phone
		{
			get { return _p_phone; }
			set
			{
				SendPropertyChanging("_Phone", value);
				_p_phone = value;
				SendPropertyChanged("_Phone");
			}
		}
		protected string _p_email;
		public virtual string _Email
		{
			get { return _p_email; }
			set
			{
				SendPropertyChanging("_Email", value);
				_p_email = value;
				SendPropertyChanged("_Email");
			}
		}
		protected string _p_country;
		public virtual string _Country
		{
			get { return _p_country; }
			set
			{
				SendPropertyChanging("_Country", value);
				_p_country = value;
				SendPropertyChanged("_Country");
			}
		}
		protected string _p_city;
		public virtual string _City
		{
			get { return _p_city; }
			set
			{
				SendPropertyChanging("_City", value);
				_p_city = value;
				SendPropertyChanged("_City");
			}
		}
		protected string _p_address;
		public virtual string _Address
		{
			get { return _p_address; }
			set
			{
				SendPropertyChanging("_Address", value);
				_p_address = value;
				SendPropertyChanged("_Address");
			}
		}
		protected string _p_postalcode;
		public virtual string _PostalCode
		{
			get { return _p_postalcode; }
			set
			{
				SendPropertyChanging("_PostalCode", value);
				_p_postalcode = value;
				SendPropertyChanged("_PostalCode");
			}
		}
		/// <summary>
		/// Apart from _ID, Discount is the only value that is not a string, held as a nullable int.
		/// </summary>
		protected int? _p_discount;
		public virtual int? _Discount
		{
			get { return _p_discount; }
			set
			{
				SendPropertyChanging("_Discount", value);
				_p_discount = value;
				SendPropertyChanged("_Discount");
			}
		}
		protected string _p_vat;
		public virtual string _Vat
		{
			get { return _p_vat; }
			set
			{
				SendPropertyChanging("_Vat", value);
				_p_vat = value;
				SendPropertyChanged("_Vat");
			}
		}

		/// <summary>
		/// Copies the backing fields directly and raises no notifications; a null source leaves
		/// every field unchanged.
		/// </summary>
		protected virtual void InternalCopy(Dealer_Base existingobject)
		{
			if(existingobject == null) return;
			this._p_id = existingobject._p_id;
			this._p_name = existingobject._p_name;
			this._p_phone = existingobject._p_phone;
			this._p_email = existingobject._p_email;
			this._p_country = existingobject._p_country;
			this._p_city = existingobject._p_city;
			this._p_address = existingobject._p_address;
			this._p_postalcode = existingobject._p_postalcode;
			this._p_discount = existingobject._p_discount;
			this._p_vat = existingobject._p_vat;
		}

		/// <summary>
		/// Copies through the setters, so a changing and a changed notification are raised for each
		/// of the ten properties; a null source returns early.
		/// </summary>
		public virtual void Copy(IDealer existingobject)
		{
			if( existingobject == null ) return;
			this._ID = existingobject._ID;
			this._Name = existingobject._Name;
			this._Phone = existingobject._Phone;
			this._Email = existingobject._Email;
			this._Country = existingobject._Country;
			this._City = existingobject._City;
			this._Address = existingobject._Address;
			this._PostalCode = existingobject._PostalCode;
			this._Discount = existingobject._Discount;
			this._Vat = existingobject._Vat;
		}

		/// <summary>
		/// Stops at the first differing field. Strings compare ordinally and case-sensitively, so
		/// "abc" and "ABC" differ; for the nullable values two nulls are equal. A null argument
		/// returns false.
		/// </summary>
		public virtual bool IsEqual(IDealer existingobject)
		{
			if( existingobject == null ) return false;
			if (this._ID != existingobject._ID) return false;
			if (this._Name != existingobject._Name) return false;
			if (this._Phone != existingobject._Phone) return false;
			if (this._Email != existingobject._Email) return false;
			if (this._Country != existingobject._Country) return false;
			if (this._City != existingobject._City) return false;
			if (this._Address != existingobject._Address) return false;
			if (this._PostalCode != existingobject._PostalCode) return false;
			if (this._Discount != existingobject._Discount) return false;
			if (this._Vat != existingobject._Vat) return false;
			return true;
		}
	}
}
