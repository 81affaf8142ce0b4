/*
 * Holds one subscription record as nine nullable values: an integer key, a company Guid, start and
 * finish times, a number, a type string, two byte codes and a decimal price. Each value sits in a
 * protected backing field behind a virtual property whose setter calls SendPropertyChanging before
 * the store and SendPropertyChanged after it. Two ways of copying values in are offered:
 * InternalCopy writes the fields directly, while Copy goes through the setters. IsEqual compares
 * the same nine values across any ISubscription.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using Newtonsoft.Json;
#region USERDEFINED

#endregion


namespace BririLor
{
	// Summary description for Subscription
	
	public class Subscription_Base : global::PersistentLib.BaseTable, ISubscription
	{
		/// <summary>
		/// The numbers follow the order in which the properties are declared, from 0 for the key to
		/// 8 for the price value.
		/// </summary>
		public enum Fields {
			_ID = 0,
			_CompanyID = 1,
			_Start = 2,
			_Finish = 3,
			_No = 4,
			_Type = 5,
			_Product = 6,
			_ProductPricePeriod = 7,
			_ProductPriceValue = 8,}
		protected int? _p_id;
		public virtual int? _ID {
			get{return _p_id;}
			set{
				// The changing call gets the incoming value while the old one is still stored, and
				// the changed call runs only after the field holds the new value.
				SendPropertyChanging("_ID",value);
				_p_id = (int?)value;
				SendPropertyChanged("_ID");
			}
		} // _ID property end
		protected System.Guid? _p_companyid;
		public virtual System.Guid? _CompanyID {
			get{return _p_companyid;}
			set{
				SendPropertyChanging("_CompanyID",value);
				_p_companyid = (System.Guid?)value;
				SendPropertyChanged("_CompanyID");
			}
		} // _CompanyID property end
		protected System.DateTime? _p_start;
		public virtual System.DateTime? _Start {
			get{return _p_start;}
			set{
				SendPropertyChanging("_Start",value);
				_p_start = (System.DateTime?)value;
				SendPropertyChanged("_Start");
			}
		} // _Start property end
		protected System.DateTime? _p_finish;
		public virtual System.DateTime? _Finish {
			get{return _p_finish;}
			set{
				SendPropertyChanging("_Finish",value);
				_p_finish = (System.DateTime?)value;
				SendPropertyChanged("_Finish");
			}
		} // _Finish property end
		protected int? _p_no;
		public virtual int? _No {
			get{return _p_no;}
			set{
				SendPropertyChanging("_No",value);
				_p_no = (int?)value;
				SendPropertyChanged("_No");
			}
		} // _No property end
		protected string _p_type;
		public virtual string _Type {
			get{return _p_type;}
			set{
				SendPropertyChanging("_Type",value);
				_p_type = (string)value;
				SendPropertyChanged("_Type");
			}
		} // _Type property end
		protected byte? _p_product;
		public virtual byte? _Product {
			get{return _p_product;}
			set{
				// The byte value is widened to int? for the changing notification only; the field
				// still stores it as byte?.
				SendPropertyChanging("_Product", (int?)value);
				_p_product = (byte?)value;
				SendPropertyChanged("_Product");
			}
		} // _Product property end
		protected byte? _p_productpriceperiod;
		public virtual byte? _ProductPricePeriod {
			get{return _p_productpriceperiod;}
			set{
				SendPropertyChanging("_ProductPricePeriod", (int?)value);
				_p_productpriceperiod = (byte?)value;
				SendPropertyChanged("_ProductPricePeriod");
			}
		} // _ProductPricePeriod property end
		protected decimal? _p_productpricevalue;
		public virtual decimal? _ProductPriceValue {
			get{return _p_productpricevalue;}
			set{
				SendPropertyChanging("_ProductPriceValue",value);
				_p_productpricevalue = (decimal?)value;
				SendPropertyChanged("_ProductPriceValue");
			}
		} // _ProductPriceValue property end
		
		/// <summary>
		/// Assigns the backing fields directly, so no changing or changed notification is raised
		/// for any value; a null source returns with nothing changed.
		/// </summary>
		protected virtual void InternalCopy(Subscription_Base existingobject)
		{
			if (((Subscription_Base)existingobject) == null)
			 return;
			
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_start = existingobject._p_start;
			_p_finish = existingobject._p_finish;
			_p_no = existingobject._p_no;
			_p_type = existingobject._p_type;
			_p_product = existingobject._p_product;
			_p_productpriceperiod = existingobject._p_productpriceperiod;
			_p_productpricevalue = existingobject._p_productpricevalue;
			
			return;
					
		} // InternalCopy method end
		
		/// <summary>
		/// Each assignment goes through a property setter, so a full copy raises nine
		/// changing/changed pairs. A null source is a no-op, and the string is shared by reference.
		/// </summary>
		public virtual void Copy(ISubscription existingobject)
		{
			if (((ISubscription)existingobject) == null)
			 return;
			
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_Start = existingobject._Start;
			_Finish = existingobject._Finish;
			_No = existingobject._No;
			_Type = existingobject._Type;
			_Product = existingobject._Product;
			_ProductPricePeriod = existingobject._ProductPricePeriod;
			_ProductPriceValue = existingobject._ProductPriceValue;
			
			return;
					
		} // Copy method end
		
		/// <summary>
		/// Lifted nullable comparisons treat two nulls as equal but null and a value as different,
		/// so _No null against 0 returns false. Strings compare by content, and the first mismatch
		/// returns false.
		/// </summary>
		public virtual bool IsEqual(ISubscription existingobject)
		{
			if (((ISubscription)existingobject) == null)
			 return false;
			
			if(_ID != (int?)existingobject._ID)
				return false;
			if(_CompanyID != (System.Guid?)existingobject._CompanyID)
				return false;
			if(_Start != (System.DateTime?)existingobject._Start)
				return false;
			if(_Finish != (System.DateTime?)existingobject._Finish)
				return false;
			if(_No != (int?)existingobject._No)
				return false;
			if(_Type != (string)existingobject._Type)
				return false;
			if(_Product != existingobject._Product)
				return false;
			if(_ProductPricePeriod != existingobject._ProductPricePeriod)
				return false;
			if(_ProductPriceValue != (decimal?)existingobject._ProductPriceValue)
				return false;
			
			return true;
						
		} // IsEqual method end
		
	} // Subscription_Base class end
} // namespace end
