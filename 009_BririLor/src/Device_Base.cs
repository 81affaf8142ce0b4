// THIS IS GENERATED CODE - you should NEVER modify this code

using System;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Carries the same ten IDevice properties as Device on a BaseTable base, without column or
	/// parameter attributes, row parsing or SQL. Values move between it and a Device through Copy
	/// and IsEqual, which accept any IDevice.
	/// </summary>
	public class Device_Base : BaseTable,IDevice
	{
		public Device_Base() : base()
		{
		}

	// instance fields
		protected Nullable<Guid>       _p_id                       ;
		public virtual Nullable<Guid>    _ID
		{
			get { return _p_id;}
			// The notification name comes from Device.Fields, not from this class's own Fields
			// enum. ToString on an enum member returns its name, so this yields "_ID", the same
			// string Device passes literally, and renaming that Device.Fields member changes it.
			set { this.SendPropertyChanging(Device.Fields._ID.ToString(),value);
				  _p_id = value;
			      this.SendPropertyChanged(Device.Fields._ID.ToString());}
		}

		protected String              _p_name                     ;
		public virtual String    _Name
		{
			get { return _p_name;}
			set { this.SendPropertyChanging(Device.Fields._Name.ToString(),value);
				  _p_name = value;
			      this.SendPropertyChanged(Device.Fields._Name.ToString());}
		}

		protected Nullable<Guid>       _p_osid                     ;
		public virtual Nullable<Guid>    _OsID
		{
			get { return _p_osid;}
			set { this.SendPropertyChanging(Device.Fields._OsID.ToString(),value);
				  _p_osid = value;
			      this.SendPropertyChanged(Device.Fields._OsID.ToString());}
		}

		protected Nullable<Guid>       _p_brandid                  ;
		public virtual Nullable<Guid>    _BrandID
		{
			get { return _p_brandid;}
			set { this.SendPropertyChanging(Device.Fields._BrandID.ToString(),value);
				  _p_brandid = value;
			      this.SendPropertyChanged(Device.Fields._BrandID.ToString());}
		}

		protected Nullable<bool>                 _p_active                   ;
		public virtual Nullable<bool>    _Active
		{
			get { return _p_active;}
			// As with every setter here, the changing notification gets the new value while
			// _p_active still holds the old one.
			set { this.SendPropertyChanging(Device.Fields._Active.ToString(),value);
				  _p_active = value;
			      this.SendPropertyChanged(Device.Fields._Active.ToString());}
		}

		protected Nullable<Guid>       _p_companyid                ;
		public virtual Nullable<Guid>    _CompanyID
		{
			get { return _p_companyid;}
			set { this.SendPropertyChanging(Device.Fields._CompanyID.ToString(),value);
				  _p_companyid = value;
			      this.SendPropertyChanged(Device.Fields._CompanyID.ToString());}
		}

		protected String              _p_code                     ;
		public virtual String    _Code
		{
			get { return _p_code;}
			set { this.SendPropertyChanging(Device.Fields._Code.ToString(),value);
				  _p_code = value;
			      this.SendPropertyChanged(Device.Fields._Code.ToString());}
		}

		protected String              _p_description              ;
		public virtual String    _Description
		{
			get { return _p_description;}
			set { this.SendPropertyChanging(Device.Fields._Description.ToString(),value);
				  _p_description = value;
			      this.SendPropertyChanged(Device.Fields._Description.ToString());}
		}

		protected String              _p_price                    ;
		public virtual String    _Price
		{
			get { return _p_price;}
			set { this.SendPropertyChanging(Device.Fields._Price.ToString(),value);
				  _p_price = value;
			      this.SendPropertyChanged(Device.Fields._Price.ToString());}
		}

		protected Nullable<Int64>              _p_lastchangetimestamp      ;
		public virtual Nullable<Int64>    _LastChangeTimestamp
		{
			get { return _p_lastchangetimestamp;}
			set { this.SendPropertyChanging(Device.Fields._LastChangeTimestamp.ToString(),value);
				  _p_lastchangetimestamp = value;
			      this.SendPropertyChanged(Device.Fields._LastChangeTimestamp.ToString());}
		}

		/// <summary>
		/// Same members and order as Device.Fields; the setters above read Device.Fields, not this
		/// enum.
		/// </summary>
		public enum Fields
		{
			_ID,
			_Name,
			_OsID,
			_BrandID,
			_Active,
			_CompanyID,
			_Code,
			_Description,
			_Price,
			_LastChangeTimestamp
		}

		protected virtual void InternalCopy(Device_Base existingobject)
		{
			// Direct field assignment raises no notifications, and null leaves the object
			// unchanged.
			if (existingobject == null) return;

			_p_id                       = existingobject._p_id                      ;
			_p_name                     = existingobject._p_name                    ;
			_p_osid                     = existingobject._p_osid                    ;
			_p_brandid                  = existingobject._p_brandid                 ;
			_p_active                   = existingobject._p_active                  ;
			_p_companyid                = existingobject._p_companyid               ;
			_p_code                     = existingobject._p_code                    ;
			_p_description              = existingobject._p_description             ;
			_p_price                    = existingobject._p_price                   ;
			_p_lastchangetimestamp      = existingobject._p_lastchangetimestamp     ;
		}

		/// <summary>
		/// Each assignment goes through a setter, so ten changing/changed pairs fire even for equal
		/// values. A Device can be passed, since it implements IDevice; null is a no-op.
		/// </summary>
		public virtual void Copy(IDevice existingobject)
		{
			if (existingobject == null) return;

			_ID                         = existingobject._ID                        ;
			_Name                       = existingobject._Name                      ;
			_OsID                       = existingobject._OsID                      ;
			_BrandID                    = existingobject._BrandID                   ;
			_Active                     = existingobject._Active                    ;
			_CompanyID                  = existingobject._CompanyID                 ;
			_Code                       = existingobject._Code                      ;
			_Description                = existingobject._Description               ;
			_Price                      = existingobject._Price                     ;
			_LastChangeTimestamp        = existingobject._LastChangeTimestamp       ;

		}

		public virtual bool IsEqual(IDevice existingobject)
		{
			// Null gives false; otherwise the columns are compared in order and the first
			// difference returns false.
			if (existingobject == null) return false;
			// Guid? comparison is lifted: two nulls are equal, and null against a Guid is not.
			if (_ID                        != existingobject._ID                       ) return false;
			if (_Name                      != existingobject._Name                     ) return false;
			if (_OsID                      != existingobject._OsID                     ) return false;
			if (_BrandID                   != existingobject._BrandID                  ) return false;
			if (_Active                    != existingobject._Active                   ) return false;
			if (_CompanyID                 != existingobject._CompanyID                ) return false;
			if (_Code                      != existingobject._Code                     ) return false;
			// String != compares content with case, so "Phone" and "phone" are different.
			if (_Description               != existingobject._Description              ) return false;
			if (_Price                     != existingobject._Price                    ) return false;
			// The timestamp is compared too, so records differing only here are unequal.
			if (_LastChangeTimestamp       != existingobject._LastChangeTimestamp      ) return false;

			return true;
	   }		
	}
}
