/*
 * Carries the five DeviceOperation values, three nullable GUIDs and two strings, on a BaseTable
 * with notifying setters, field-wise copy and equality, but without the row, reader or SQL
 * parameter mapping. Copy moves values through the setters so each one notifies. InternalCopy
 * assigns the backing fields silently and takes only another DeviceOperation_Base.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using Newtonsoft.Json;

using PersistentLib;
using MySql.Data.MySqlClient;

namespace BririLor {
	public class DeviceOperation_Base : BaseTable, IDeviceOperation {

		/// <summary>
		/// Declaration order gives _ID the value 0 through _Timestamp the value 4.
		/// </summary>
		public enum Fields
		{
			_ID,
			_BranchID,
			_DeviceID,
			_Operation,
			_Timestamp,
		};
	
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_branchid;
		protected System.Nullable<System.Guid> _p_deviceid;
		protected string _p_operation;
		protected string _p_timestamp;

		public virtual System.Nullable<System.Guid> _ID {
			get { return _p_id; }
			set { 
				SendPropertyChanging("_ID", value ); 
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		public virtual System.Nullable<System.Guid> _BranchID {
			get { return _p_branchid; }
			set { 
				SendPropertyChanging("_BranchID", value ); 
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}

		public virtual System.Nullable<System.Guid> _DeviceID {
			get { return _p_deviceid; }
			set { 
				SendPropertyChanging("_DeviceID", value ); 
				_p_deviceid = value;
				SendPropertyChanged("_DeviceID");
			}
		}

		public virtual string _Operation {
			get { return _p_operation; }
			set { 
				SendPropertyChanging("_Operation", value ); 
				_p_operation = value;
				SendPropertyChanged("_Operation");
			}
		}

		/// <summary>
		/// The timestamp is held as plain text, so the setter does no date parsing or checking.
		/// </summary>
		public virtual string _Timestamp {
			get { return _p_timestamp; }
			set { 
				SendPropertyChanging("_Timestamp", value ); 
				_p_timestamp = value;
				SendPropertyChanged("_Timestamp");
			}
		}

		// constructor
		public DeviceOperation_Base()
		{
		}


		protected virtual void InternalCopy( DeviceOperation_Base existingobject )
		{
			if ( existingobject == null )
				return;

			_p_id = existingobject._p_id;
			_p_branchid = existingobject._p_branchid;
			_p_deviceid = existingobject._p_deviceid;
			_p_operation = existingobject._p_operation;
			_p_timestamp = existingobject._p_timestamp;
			
		}

		public virtual void Copy( IDeviceOperation existingobject )
		{
			// A null source is ignored and leaves all five fields as they were.
			if ( existingobject == null )
				return;
		
			_ID = existingobject._ID;
			_BranchID = existingobject._BranchID;
			_DeviceID = existingobject._DeviceID;
			_Operation = existingobject._Operation;
			_Timestamp = existingobject._Timestamp;
			
		}

		// interface compare
		public virtual bool IsEqual( IDeviceOperation existingobject )
		{
			if ( existingobject == null )
				return false;

			// Checks run in field order and return at the first mismatch; null ids equal each
			// other, and the string fields compare by ordinal value.
			if ( _ID != existingobject._ID )
					return false;
			if ( _BranchID != existingobject._BranchID )
					return false;
			if ( _DeviceID != existingobject._DeviceID )
					return false;
			if ( _Operation != existingobject._Operation )
					return false;
			if ( _Timestamp != existingobject._Timestamp )
					return false;

			return true;
		}
		
	}


	
	
}
