/*
 * Holds a device state reason as a nullable byte identifier and a description, and raises change
 * notifications whenever either is set through its properties. Records are copied field by field,
 * or through the interface, and compared field by field; the class has no table, query or row
 * mapping.
 */
using System;
using System.Xml.Serialization;

namespace BririLor
{
	public class DeviceStateReason_Base : PersistentLib.BaseTable, IDeviceStateReason
	{
		public enum Fields 
		{
			_ID,
			_Description
		}

		protected byte? _p_id;
		protected string _p_description;


		public virtual byte? _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				// The byte? value is widened to int? before it is passed along, so a null
				// identifier is passed as a null int?.
				this.SendPropertyChanging("_ID", (Nullable<int>)value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

				public virtual string _Description
		{
			get
			{
				return _p_description;
			}
			set
			{
				this.SendPropertyChanging("_Description", value);
				_p_description = value;
				SendPropertyChanged("_Description");
			}
		}


		protected virtual void InternalCopy(DeviceStateReason_Base existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_description = existingobject._p_description;
		}

		public virtual void Copy(IDeviceStateReason existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_Description = existingobject._Description;
		}

		public virtual bool IsEqual(IDeviceStateReason existingobject)
		{
			int? v1, v2;

			if (existingobject == null) return false;
			// Both identifiers are widened to int? so they can be compared. A null identifier and
			// an identifier of 0 both give 0 from GetValueOrDefault, but their HasValue differs,
			// so null and 0 still count as unequal.
			v1 = (Nullable<int>)_ID;
			v2 = (Nullable<int>)existingobject._ID;
			if (v1.GetValueOrDefault() != v2.GetValueOrDefault() || v1.HasValue != v2.HasValue) return false;
			if (_Description != existingobject._Description) return false;

			return true;
		}





	}
}
