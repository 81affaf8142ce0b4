/*
 * Holds one link record of three nullable GUIDs: its own ID, a sensor ID and a sensor-group ID. It
 * carries the same values as the persistable SensorGroupMembership, but with no column mapping or
 * SQL text. Each setter announces the change with SendPropertyChanging before storing and with
 * SendPropertyChanged after. Records are copied either field to field through InternalCopy, which
 * raises no notifications, or through Copy, which goes through the setters; IsEqual compares all
 * three values.
 */
using System;
using System.Data.Common;

using PersistentLib;

namespace BririLor
{
	/// <summary>
	///		This class is used to provide a strongly-typed playback of SensorGroupMembership records.
	/// </summary>
	public class SensorGroupMembership_Base : BaseTable, ISensorGroupMembership
	{

		#region Field Declaration
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_sensorid;
		protected System.Nullable<System.Guid> _p_sensorgroupid;
		#endregion

		#region Properties
		/// <summary>
		/// 	 - Table: SensorGroupMembership(This Property)ID, Type: UniqueIdentifier
		/// </summary>
		public virtual System.Nullable<System.Guid> _ID
		{
			set
			{
				// The field still holds the old value while this call runs, so the assignment sits
				// between the two notifications.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
			get
			{
				return _p_id;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroupMembership(This Property)SensorID, Type: UniqueIdentifier
		/// </summary>
		public virtual System.Nullable<System.Guid> _SensorID
		{
			set
			{
				SendPropertyChanging("_SensorID", value);
				_p_sensorid = value;
				SendPropertyChanged("_SensorID");
			}
			get
			{
				return _p_sensorid;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroupMembership(This Property)SensorGroupID, Type: UniqueIdentifier
		/// </summary>
		public virtual System.Nullable<System.Guid> _SensorGroupID
		{
			set
			{
				SendPropertyChanging("_SensorGroupID", value);
				_p_sensorgroupid = value;
				SendPropertyChanged("_SensorGroupID");
			}
			get
			{
				return _p_sensorgroupid;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Writes the backing fields directly, so listeners are not told of these changes; a null
		/// source is ignored.
		/// </summary>
		protected virtual void InternalCopy(SensorGroupMembership_Base existingobject)
		{
			if (existingobject == null) return;
			//__BEGINCUSTOMCODE InternalCopy__
			_p_id = existingobject._p_id;
			_p_sensorid = existingobject._p_sensorid;
			_p_sensorgroupid = existingobject._p_sensorgroupid;
			//__ENDCUSTOMCODE__
		}

		/// <summary>
		/// Goes through the setters, so three changing/changed pairs are raised, one per property;
		/// a null source is ignored.
		/// </summary>
		public virtual void Copy(ISensorGroupMembership existingobject)
		{
			if (existingobject == null) return;
			//__BEGINCUSTOMCODE Copy__
			_ID = existingobject._ID;
			_SensorID = existingobject._SensorID;
			_SensorGroupID = existingobject._SensorGroupID;
			//__ENDCUSTOMCODE__
		}

		public virtual bool IsEqual(ISensorGroupMembership existingobject)
		{
			if (existingobject == null) return false;
			//__BEGINCUSTOMCODE IsEqual__
			if (_ID != existingobject._ID) return false;
			if (_SensorID != existingobject._SensorID) return false;
			if (_SensorGroupID != existingobject._SensorGroupID) return false;
			//__ENDCUSTOMCODE__
			return true;
		}
		#endregion

		#region Enums


		/// <summary>
		/// Ordinals follow the declaration order of the three properties.
		/// </summary>
		public enum Fields
		{
			_ID = 0,
			_SensorID = 1,
			_SensorGroupID = 2,
		};
		#endregion
	}
}
