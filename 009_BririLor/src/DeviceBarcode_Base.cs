/*
 * Holds the same two DeviceBarcode values, a nullable device GUID and a barcode string, on a
 * BaseTable. It provides change-notifying setters, field-wise copy and equality, but no row,
 * reader or SQL parameter mapping.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using Newtonsoft.Json;

using PersistentLib;
using MySql.Data.MySqlClient;

namespace BririLor {
	public class DeviceBarcode_Base : BaseTable, IDeviceBarcode {

		public enum Fields
		{
			_DeviceID,
			_Barcode,
		};
	
		protected System.Nullable<System.Guid> _p_deviceid;
		protected string _p_barcode;

		public virtual System.Nullable<System.Guid> _DeviceID {
			get { return _p_deviceid; }
			set { 
				SendPropertyChanging("_DeviceID", value ); 
				_p_deviceid = value;
				SendPropertyChanged("_DeviceID");
			}
		}

		public virtual string _Barcode {
			get { return _p_barcode; }
			set { 
				SendPropertyChanging("_Barcode", value ); 
				_p_barcode = value;
				SendPropertyChanged("_Barcode");
			}
		}

		// constructor
		public DeviceBarcode_Base()
		{
		}


		/// <summary>
		/// Accepts only a DeviceBarcode_Base, not a DeviceBarcode, and writes the backing fields
		/// without raising notifications.
		/// </summary>
		protected virtual void InternalCopy( DeviceBarcode_Base existingobject )
		{
			if ( existingobject == null )
				return;

			_p_deviceid = existingobject._p_deviceid;
			_p_barcode = existingobject._p_barcode;
			
		}

		public virtual void Copy( IDeviceBarcode existingobject )
		{
			if ( existingobject == null )
				return;
		
			// Setters run here, so each copied field raises its notification pair.
			_DeviceID = existingobject._DeviceID;
			_Barcode = existingobject._Barcode;
			
		}

		// interface compare
		public virtual bool IsEqual( IDeviceBarcode existingobject )
		{
			if ( existingobject == null )
				return false;

			// Two null ids compare equal; a null against a set id does not.
			if ( _DeviceID != existingobject._DeviceID )
					return false;
			if ( _Barcode != existingobject._Barcode )
					return false;

			return true;
		}
		
	}


	
	
}
