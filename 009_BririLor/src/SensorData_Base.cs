/*
 * Holds one sensor reading: a sensor id, a timestamp, a direction and a count, each nullable. Each
 * setter calls SendPropertyChanging with the property name and the incoming value, stores the
 * field, then calls SendPropertyChanged, so the field still holds the old value during the first
 * call. Values move between records either straight field to field or through the setters, and
 * IsEqual compares all four through ISensorData.
 */
using System;
using System.Data.Common;

using PersistentLib;

namespace BririLor
{
	/// <summary>
	///		This class is used to provide a strongly-typed playback of SensorData records.
	/// </summary>
	public class SensorData_Base : BaseTable, ISensorData
	{

		#region Field Declaration
		protected System.Nullable<System.Guid> _p_sensorid;
		protected System.Nullable<System.DateTime> _p_timestamp;
		protected System.Nullable<short> _p_direction;
		protected System.Nullable<int> _p_count;
		#endregion

		#region Properties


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


		public virtual System.Nullable<System.DateTime> _Timestamp
		{
			set
			{
				SendPropertyChanging("_Timestamp", value);
				_p_timestamp = value;
				SendPropertyChanged("_Timestamp");
			}
			get
			{
				return _p_timestamp;
			}
		}


		public virtual System.Nullable<short> _Direction
		{
			set
			{
				// The short? is widened to int? before it is passed, so 7 arrives as the int 7 and
				// null stays null; the stored field keeps its short type.
				SendPropertyChanging("_Direction", value == null ? null : (int?)value);
				_p_direction = value;
				SendPropertyChanged("_Direction");
			}
			get
			{
				return _p_direction;
			}
		}


		public virtual System.Nullable<int> _Count
		{
			set
			{
				SendPropertyChanging("_Count", value);
				_p_count = value;
				SendPropertyChanged("_Count");
			}
			get
			{
				return _p_count;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Copies the four fields directly from another SensorData_Base, bypassing the setters, so
		/// no change notifications are raised; a null source leaves this record untouched.
		/// </summary>
		protected virtual void InternalCopy(SensorData_Base existingobject)
		{
			if (existingobject == null) return;
			//__BEGINCUSTOMCODE InternalCopy__
			_p_sensorid = existingobject._p_sensorid;
			_p_timestamp = existingobject._p_timestamp;
			_p_direction = existingobject._p_direction;
			_p_count = existingobject._p_count;
			//__ENDCUSTOMCODE__
		}

		/// <summary>
		/// Assigns through the properties, so each of the four fields raises its changing and
		/// changed notifications, even when the value does not differ; the source only needs to
		/// implement ISensorData.
		/// </summary>
		public virtual void Copy(ISensorData existingobject)
		{
			if (existingobject == null) return;
			//__BEGINCUSTOMCODE Copy__
			_SensorID = existingobject._SensorID;
			_Timestamp = existingobject._Timestamp;
			_Direction = existingobject._Direction;
			_Count = existingobject._Count;
			//__ENDCUSTOMCODE__
		}

		public virtual bool IsEqual(ISensorData existingobject)
		{
			if (existingobject == null) return false;
			//__BEGINCUSTOMCODE IsEqual__
			if (_SensorID != existingobject._SensorID) return false;
			if (_Timestamp != existingobject._Timestamp) return false;
			if (_Direction != existingobject._Direction) return false;
			if (_Count != existingobject._Count) return false;
			//__ENDCUSTOMCODE__
			return true;
		}
		#endregion

		#region Enums


		/// <summary>
		/// Numbers the properties 0 to 3 in the order they are declared above.
		/// </summary>
		public enum Fields
		{
			_SensorID = 0,
			_Timestamp = 1,
			_Direction = 2,
			_Count = 3,
		};
		#endregion
	}
}
