/*
 * Carries ID, CompanyID and Name values on a BaseTable subclass. Its setters make change calls
 * around each field write, InternalCopy copies the fields without those calls, Copy takes values
 * from any IPlayMeCateg through the setters, and IsEqual compares all three values.
 */
namespace BririLor
{
	using System;
	using System.Data.SqlClient;
	using System.Xml.Serialization;
	using PersistentLib;
    using BririLor;

	public class PlayMeCateg_Base : BaseTable, IPlayMeCateg
	{
		public enum Fields
		{
			_ID,
            _CompanyID,
            _Name
		}

		protected System.Nullable<System.Guid> _p_id;
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return this._p_id; }
			set 
			{
                SendPropertyChanging("_ID", value);
                this._p_id = value;
                SendPropertyChanged("_ID");
			}
		}

		protected System.Nullable<System.Guid> _p_companyid;
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			get { return this._p_companyid; }
			set 
			{
                SendPropertyChanging("_CompanyID", value);
                this._p_companyid = value;
                SendPropertyChanged("_CompanyID");
			}
		}

		/// <summary>
		/// Name is a plain string reference and may be null.
		/// </summary>
		protected string _p_name;
		public virtual string _Name
		{
			get { return this._p_name; }
			set 
			{
                SendPropertyChanging("_Name", value);
                this._p_name = value;
                SendPropertyChanged("_Name");
			}
		}

		/// <summary>
		/// Writes the fields directly, so no change calls are made; a null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(PlayMeCateg_Base existingobject)
		{
			if (existingobject == null) return;
            this._p_id = existingobject._p_id;
            this._p_companyid = existingobject._p_companyid;
            this._p_name = existingobject._p_name;
		}

		/// <summary>
		/// Copies the values of an existing PlayMeCateg object into this object.
		/// </summary>
		/// <param name="existingobject">The existing DE.BO.PlayMeCateg object that contains the values you want to copy.</param>
		public virtual void Copy(IPlayMeCateg existingobject) 
		{
			// A null source is ignored; otherwise each setter runs and makes its change calls.
			if (existingobject == null) return;
            this._ID = existingobject._ID;
            this._CompanyID = existingobject._CompanyID;
            this._Name = existingobject._Name;
		}

		public virtual bool IsEqual(IPlayMeCateg existingobject)
		{
			if (existingobject == null) return false;

            if (this._ID != existingobject._ID) return false;
            if (this._CompanyID != existingobject._CompanyID) return false;
            // String != compares by value and ordinally, so names that differ only in case are
            // unequal, and a null name differs from an empty one.
            if (this._Name != existingobject._Name) return false;
			return true;
		}
	}
}
