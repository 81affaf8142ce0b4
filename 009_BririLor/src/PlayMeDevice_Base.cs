/*
 * Carries ID, PlayMeID, DeviceID and a nullable No value on a BaseTable subclass. Each setter
 * writes its field between SendPropertyChanging and SendPropertyChanged. InternalCopy copies the
 * fields without those calls, Copy moves values from any IPlayMeDevice through the setters, and
 * IsEqual compares all four values.
 */
namespace BririLor
{
	using System;
	using System.Data.SqlClient;
	using System.Xml.Serialization;
	using PersistentLib;
    using BririLor;

	public class PlayMeDevice_Base : BaseTable, IPlayMeDevice
	{
		public enum Fields
		{
			_ID,
            _PlayMeID,
            _DeviceID,
            _No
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

		protected System.Nullable<System.Guid> _p_playmeid;
		public virtual System.Nullable<System.Guid> _PlayMeID
		{
			get { return this._p_playmeid; }
			set 
			{
                SendPropertyChanging("_PlayMeID", value);
                this._p_playmeid = value;
                SendPropertyChanged("_PlayMeID");
			}
		}

		protected System.Nullable<System.Guid> _p_deviceid;
		public virtual System.Nullable<System.Guid> _DeviceID
		{
			get { return this._p_deviceid; }
			set 
			{
                SendPropertyChanging("_DeviceID", value);
                this._p_deviceid = value;
                SendPropertyChanged("_DeviceID");
			}
		}

		/// <summary>
		/// No is a nullable int, so it can be unset separately from the three Guid values.
		/// </summary>
		protected System.Nullable<int> _p_no;
		public virtual System.Nullable<int> _No
		{
			get { return this._p_no; }
			set 
			{
                SendPropertyChanging("_No", value);
                this._p_no = value;
                SendPropertyChanged("_No");
			}
		}

		protected virtual void InternalCopy(PlayMeDevice_Base existingobject)
		{
			// Assigns the backing fields directly and makes no change calls; a null source leaves
			// this object unchanged.
			if (existingobject == null) return;
            this._p_id = existingobject._p_id;
            this._p_playmeid = existingobject._p_playmeid;
            this._p_deviceid = existingobject._p_deviceid;
            this._p_no = existingobject._p_no;
		}

		/// <summary>
		/// Copies the values of an existing PlayMeDevice object into this object.
		/// </summary>
		/// <param name="existingobject">The existing DE.BO.PlayMeDevice object that contains the values you want to copy.</param>
		public virtual void Copy(IPlayMeDevice existingobject) 
		{
			// A null source is ignored; otherwise all four setters run, _ID included, and each one
			// makes its change calls.
			if (existingobject == null) return;
            this._ID = existingobject._ID;
            this._PlayMeID = existingobject._PlayMeID;
            this._DeviceID = existingobject._DeviceID;
            this._No = existingobject._No;
		}

		public virtual bool IsEqual(IPlayMeDevice existingobject)
		{
			if (existingobject == null) return false;

            // _ID takes part in the comparison, so two objects with the same PlayMeID, DeviceID
            // and No but different IDs are unequal.
            if (this._ID != existingobject._ID) return false;
            if (this._PlayMeID != existingobject._PlayMeID) return false;
            if (this._DeviceID != existingobject._DeviceID) return false;
            // With nullable ints, a null No differs from 0 but equals another null.
            if (this._No != existingobject._No) return false;
			return true;
		}
	}
}
