/*
 * Holds one record of eight nullable values (ids, a name, a sound volume and an idle time) and
 * lets callers copy and compare it through the IPlayMe interface. Every public property setter
 * raises the base class's changing notice with the new value, stores it, then raises the changed
 * notice. Writes made through the properties can therefore be observed, while writes to the
 * protected fields cannot. Copy and IsEqual both walk the same eight properties in the same order.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Dynamic;
using System.Web.Services;
using Newtonsoft.Json;
using PersistentLib;
using MySql.Data.MySqlClient;

namespace BririLor
{
	// CompanyID 
	// Name 
	// AppID 
	// TemplateID 
	// CurrencyID 
	// DefaultSoundVolume 
	// IdleTime 

	public class PlayMe_Base : BaseTable, IPlayMe
	{
		/// <summary>
		/// Each protected backing field can be null, meaning the value is unset; IsEqual treats two
		/// nulls as equal.
		/// </summary>
		protected Guid? _p_id;
		public virtual Guid? _ID
		{
			get { return this._p_id; }
			// The changing notice is sent before the field is written, so a listener reading the
			// getter at that moment still sees the old value.
			set { this.SendPropertyChanging("_ID", value); this._p_id = value; this.SendPropertyChanged("_ID"); }
		}

		protected Guid? _p_companyid;
		public virtual Guid? _CompanyID
		{
			get { return this._p_companyid; }
			set { this.SendPropertyChanging("_CompanyID", value); this._p_companyid = value; this.SendPropertyChanged("_CompanyID"); }
		}

		protected string _p_name;
		public virtual string _Name
		{
			get { return this._p_name; }
			set { this.SendPropertyChanging("_Name", value); this._p_name = value; this.SendPropertyChanged("_Name"); }
		}

		protected Guid? _p_appid;
		public virtual Guid? _AppID
		{
			get { return this._p_appid; }
			set { this.SendPropertyChanging("_AppID", value); this._p_appid = value; this.SendPropertyChanged("_AppID"); }
		}

		protected Guid? _p_templateid;
		public virtual Guid? _TemplateID
		{
			get { return this._p_templateid; }
			set { this.SendPropertyChanging("_TemplateID", value); this._p_templateid = value; this.SendPropertyChanged("_TemplateID"); }
		}

		protected Guid? _p_currencyid;
		public virtual Guid? _CurrencyID
		{
			get { return this._p_currencyid; }
			set { this.SendPropertyChanging("_CurrencyID", value); this._p_currencyid = value; this.SendPropertyChanged("_CurrencyID"); }
		}

		protected int? _p_defaultsoundvolume;
		public virtual int? _DefaultSoundVolume
		{
			get { return this._p_defaultsoundvolume; }
			set { this.SendPropertyChanging("_DefaultSoundVolume", value); this._p_defaultsoundvolume = value; this.SendPropertyChanged("_DefaultSoundVolume"); }
		}

		protected int? _p_idletime;
		public virtual int? _IdleTime
		{
			get { return this._p_idletime; }
			set { this.SendPropertyChanging("_IdleTime", value); this._p_idletime = value; this.SendPropertyChanged("_IdleTime"); }
		}

		/// <summary>
		/// Names the eight properties in declaration order, so _ID is ordinal 0 and _IdleTime is
		/// ordinal 7.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CompanyID,
			_Name,
			_AppID,
			_TemplateID,
			_CurrencyID,
			_DefaultSoundVolume,
			_IdleTime,
		}

		/// <summary>
		/// Copies the backing fields directly and bypasses the setters, so no change notices are
		/// raised; a null source leaves this object untouched.
		/// </summary>
		protected virtual void InternalCopy(PlayMe_Base existingobject)
		{
			if( existingobject == null)
				return;
			
			this._p_id = existingobject._p_id;			
			this._p_companyid = existingobject._p_companyid;			
			this._p_name = existingobject._p_name;			
			this._p_appid = existingobject._p_appid;			
			this._p_templateid = existingobject._p_templateid;			
			this._p_currencyid = existingobject._p_currencyid;			
			this._p_defaultsoundvolume = existingobject._p_defaultsoundvolume;			
			this._p_idletime = existingobject._p_idletime;			
		}

		/// <summary>
		/// Assigns through the setters, so each of the eight properties raises its changing and
		/// changed notices even when the value is the same. A null source is ignored.
		/// </summary>
		public virtual void Copy(IPlayMe existingobject)
		{
			if( existingobject == null)
				return;
			
			this._ID = existingobject._ID;				
			this._CompanyID = existingobject._CompanyID;				
			this._Name = existingobject._Name;				
			this._AppID = existingobject._AppID;				
			this._TemplateID = existingobject._TemplateID;				
			this._CurrencyID = existingobject._CurrencyID;				
			this._DefaultSoundVolume = existingobject._DefaultSoundVolume;				
			this._IdleTime = existingobject._IdleTime;				
		}

		/// <summary>
		/// Compares property by property with lifted nullable operators: two nulls match, and null
		/// against a value does not. _Name uses ordinal string comparison. The first difference
		/// returns false, and a null argument is never equal.
		/// </summary>
		public virtual bool IsEqual(IPlayMe existingobject)
		{
			if( existingobject == null)
				return false;
			
			if( this._ID != existingobject._ID) 
				return false;
						
			if( this._CompanyID != existingobject._CompanyID) 
				return false;
						
			if( this._Name != existingobject._Name) 
				return false;
						
			if( this._AppID != existingobject._AppID) 
				return false;
						
			if( this._TemplateID != existingobject._TemplateID) 
				return false;
						
			if( this._CurrencyID != existingobject._CurrencyID) 
				return false;
						
			if( this._DefaultSoundVolume != existingobject._DefaultSoundVolume) 
				return false;
						
			if( this._IdleTime != existingobject._IdleTime) 
				return false;
						
			return true;
		}
		
	}
}
