/*
 * Holds the same nine TeachMe values as plain nullable properties on a BaseTable, with no table or
 * column attributes, row parsing or SQL parameter code. Setters raise changing and changed
 * notifications through the base class. The copy methods fill one object from another, either
 * through the setters or directly on the fields, and IsEqual compares all nine values.
 */
#pragma warning disable 1591

namespace BririLor
{
	using System;
	
	using System.Xml.Serialization;
	using System.ComponentModel.DataAnnotations;
	using System.Data.Common;
	using System.Data.SqlClient;

	using PersistentLib;

	public class TeachMe_Base : BaseTable, ITeachMe
	{

		#region Member Variables
		/// <summary>
		/// Backing fields for the properties below; InternalCopy copies them directly and skips
		/// notifications.
		/// </summary>
		protected Guid? _p_id;
		protected Guid? _p_companyid;
		protected String _p_name;
		protected String _p_description;
		protected Byte? _p_type;
		protected Boolean? _p_identifyuser;
		protected Boolean? _p_askforack;
		protected Guid? _p_templateid;
		protected Guid? _p_appid;
		#endregion

		#region Properties
		public virtual Guid? _ID
		{
			get { return this._p_id; }
			set
			{
				// The changing notification sees the new value before the field is overwritten,
				// and the changed notification follows the store; every setter here keeps this
				// order.
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		public virtual Guid? _CompanyID
		{
			get { return this._p_companyid; }
			set
			{
				this.SendPropertyChanging("_CompanyID", value);
				this._p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		public virtual String _Name
		{
			get { return this._p_name; }
			set
			{
				this.SendPropertyChanging("_Name", value);
				this._p_name = value;
				SendPropertyChanged("_Name");
			}
		}

		public virtual String _Description
		{
			get { return this._p_description; }
			set
			{
				this.SendPropertyChanging("_Description", value);
				this._p_description = value;
				SendPropertyChanged("_Description");
			}
		}

		public virtual Byte? _Type
		{
			get { return this._p_type; }
			set
			{
				// The byte is widened to int? for the notification only, so 7 is reported as the
				// int 7.
				this.SendPropertyChanging("_Type", (int?)value);
				this._p_type = value;
				SendPropertyChanged("_Type");
			}
		}

		public virtual Boolean? _IdentifyUser
		{
			get { return this._p_identifyuser; }
			set
			{
				this.SendPropertyChanging("_IdentifyUser", value);
				this._p_identifyuser = value;
				SendPropertyChanged("_IdentifyUser");
			}
		}

		public virtual Boolean? _AskForAck
		{
			get { return this._p_askforack; }
			set
			{
				this.SendPropertyChanging("_AskForAck", value);
				this._p_askforack = value;
				SendPropertyChanged("_AskForAck");
			}
		}

		public virtual Guid? _TemplateID
		{
			get { return this._p_templateid; }
			set
			{
				this.SendPropertyChanging("_TemplateID", value);
				this._p_templateid = value;
				SendPropertyChanged("_TemplateID");
			}
		}

		public virtual Guid? _AppID
		{
			get { return this._p_appid; }
			set
			{
				this.SendPropertyChanging("_AppID", value);
				this._p_appid = value;
				SendPropertyChanged("_AppID");
			}
		}

		#endregion
		#region Copy Methods
        /// <summary>
        /// A null source returns early; otherwise all nine fields are overwritten with no
        /// notification raised.
        /// </summary>
        protected virtual void InternalCopy(TeachMe_Base existingobject)
        {
            if (existingobject == null) return;

                this._p_id = existingobject._p_id;
                this._p_companyid = existingobject._p_companyid;
                this._p_name = existingobject._p_name;
                this._p_description = existingobject._p_description;
                this._p_type = existingobject._p_type;
                this._p_identifyuser = existingobject._p_identifyuser;
                this._p_askforack = existingobject._p_askforack;
                this._p_templateid = existingobject._p_templateid;
                this._p_appid = existingobject._p_appid;
        }

		/// <summary>
		/// Accepts any ITeachMe, including a TeachMe, and copies through the setters, so each field
		/// raises a notification pair; null is ignored.
		/// </summary>
		public virtual void Copy(ITeachMe existingobject)
		{
			if (existingobject == null) return;

			this._ID = existingobject._ID;
			this._CompanyID = existingobject._CompanyID;
			this._Name = existingobject._Name;
			this._Description = existingobject._Description;
			this._Type = existingobject._Type;
			this._IdentifyUser = existingobject._IdentifyUser;
			this._AskForAck = existingobject._AskForAck;
			this._TemplateID = existingobject._TemplateID;
			this._AppID = existingobject._AppID;
		}

		/// <summary>
		/// Compare Contents to another object of a similar type.  Does not compare pending properties
		/// </summary>
		/// <param name="existingobject"></param>
		/// <returns></returns>
		public virtual bool IsEqual(ITeachMe existingobject)
		{

			// Returns false for null or at the first differing value; two null values count as
			// equal, and strings compare by value and case.
			if (existingobject == null) return false;
			if (!(this._ID == existingobject._ID)) return false;
			if (!(this._CompanyID == existingobject._CompanyID)) return false;
			if (!(this._Name == existingobject._Name)) return false;
			if (!(this._Description == existingobject._Description)) return false;
			if (!(this._Type == existingobject._Type)) return false;
			if (!(this._IdentifyUser == existingobject._IdentifyUser)) return false;
			if (!(this._AskForAck == existingobject._AskForAck)) return false;
			if (!(this._TemplateID == existingobject._TemplateID)) return false;
			if (!(this._AppID == existingobject._AppID)) return false;
			return true;
		}

		#endregion

		#region FieldNameConstants
        /// <summary>
        /// Names and order match the properties, so the ordinals run from _ID = 0 to _AppID = 8,
        /// the same as in TeachMe.Fields.
        /// </summary>
        public enum Fields
        {
			_ID,
			_CompanyID,
			_Name,
			_Description,
			_Type,
			_IdentifyUser,
			_AskForAck,
			_TemplateID,
			_AppID
        }
		#endregion
	}
}
#pragma warning restore 1591
