/*
 * Maps one row of the DeviceBarcode table, a nullable device GUID and a barcode string, to a
 * change-notifying object and back. Values come in through ParseRow from a DataRow or through
 * ReadReader from a reader. They go out through ToRow, or through the parameter dictionary that
 * BuildDataParams creates and UpdateDataParameters fills for the insert and update text. Each
 * setter calls SendPropertyChanging before storing and SendPropertyChanged after, so Copy and the
 * mapping methods notify per field, while InternalCopy writes the backing fields without
 * notifying.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlTypes;
using System.Reflection;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;
using PersistentLib;

namespace BririLor
{
	[System.Serializable]
	[Table( "DeviceBarcode")]
	public class DeviceBarcode : PersistentTable, IDeviceBarcode
	{
		/// <summary>
		/// Members follow declaration order, so _DeviceID is 0 and _Barcode is 1.
		/// </summary>
		public enum Fields
		{
			_DeviceID,
			_Barcode,
		};
	
		protected System.Nullable<System.Guid> _p_deviceid;
		protected string _p_barcode;

		[Column("DeviceID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
		public virtual System.Nullable<System.Guid> _DeviceID
		{
			get { return _p_deviceid; }
			set
			{
				this.SendPropertyChanging("_DeviceID", value);
				_p_deviceid = value;
				this.SendPropertyChanged("_DeviceID");

			}
		}

		[Column("Barcode", typeof(string), 100)]
		[Parameter("@Barcode", SqlDbType.NVarChar, 100, "Barcode")]
		public virtual string _Barcode
		{
			get { return _p_barcode; }
			set {
				this.SendPropertyChanging("_Barcode", value);
				_p_barcode = value;
				this.SendPropertyChanged("_Barcode");
			}
		}

		public override string PhysicalTableName { get { return "DeviceBarcode"; } }
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		/// <summary>
		/// Placeholder names must match the keys added in BuildDataParams and set in
		/// UpdateDataParameters.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into DeviceBarcode ( DeviceID, Barcode) Values ( @DeviceID, @Barcode )";

		/// <summary>
		/// Holds only the SET assignments, with no table name or WHERE clause.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "DeviceID = @DeviceID, Barcode = @Barcode";

		// constructor
		public DeviceBarcode()
		{
		}


		/// <summary>
		/// Assigns the backing fields directly, so no change notifications are raised; a null
		/// source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy( DeviceBarcode existingobject )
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
		
			// Goes through the property setters, so each copied field raises its changing and
			// changed notifications.
			_DeviceID = existingobject._DeviceID;
			_Barcode = existingobject._Barcode;
			
		}

		// interface compare
		public virtual bool IsEqual( IDeviceBarcode existingobject )
		{
			if ( existingobject == null )
				return false;

			// Nullable comparison treats two nulls as equal and a null against a set GUID as
			// different; the string check compares by ordinal value.
			if ( _DeviceID != existingobject._DeviceID )
					return false;
			if ( _Barcode != existingobject._Barcode )
					return false;

			return true;
		}
		
		// data mapping functions

		public override void ParseRow(  DataRow row  )
		{
			
			_DeviceID = (System.Nullable<System.Guid>)GetRowValue( row, "DeviceID" );
			_Barcode = (string)GetRowValue( row, "Barcode" );
			
		}

		 /// <summary>
		 /// Writes into the passed item, not this instance, and looks fields up by upper-case
		 /// names; an item that is not a DeviceBarcode throws InvalidCastException.
		 /// </summary>
		 public override void ReadReader (PersistentObject item, ReaderWrapper reader)
		{
			
			((BririLor.DeviceBarcode)item)._DeviceID = (System.Nullable<System.Guid>)reader.GetField( "DEVICEID" );
			((BririLor.DeviceBarcode)item)._Barcode = (string)reader.GetField( "BARCODE" );
			
		}

		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow( row );
			
			SetRowValue( row, "DeviceID", _DeviceID);
			SetRowValue( row, "Barcode", _Barcode);
			
			AfterToRow( row );
			
			return row;
		}

		public override void BuildDataParams() 
		{
			// Replaces any earlier dictionary, so each call starts from an empty set of
			// parameters.
			DataParams = new SqlParamDictionary();

			var param = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier );
			param.SourceColumn = "DeviceID";
			DataParams.Add( "@DeviceID", param );
			param = SqlFactory.CreateParam("@Barcode", SqlDbType.NVarChar );
			param.SourceColumn = "Barcode";
			DataParams.Add( "@Barcode", param );
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue( paramlist, "@DeviceID", _DeviceID );
			SetParameterValue( paramlist, "@Barcode", _Barcode );
		}

		public virtual void Copy( DeviceBarcode existingobject ) 
		{
			InitializeObject( existingobject );
			Copy( (IDeviceBarcode)existingobject );
		}

		public virtual DeviceBarcode Copy() 
		{
			DeviceBarcode newobject = new DeviceBarcode();
			// Because this is statically a DeviceBarcode, overload resolution picks
			// Copy(DeviceBarcode), so InitializeObject runs before the field copy.
			newobject.Copy( this );
			return newobject;
		}

		public virtual T Copy<T>() where T : DeviceBarcode, new()
		{
			T newobject = new T();
			newobject.Copy( this );
			return newobject;
		}

		XmlSerializer GetXmlSerializer() 
		{
			return  new XmlSerializer( typeof( DeviceBarcode ) );
		}

		public override void CopyDataFrom( PersistentObject existing ) 
		{
			// A null argument leaves this unchanged; an object not implementing IDeviceBarcode
			// throws InvalidCastException.
			Copy( (IDeviceBarcode)existing );
		}

		public override PersistentObject GetCopy()
		{
			DeviceBarcode copy = new DeviceBarcode();
			copy.InitializeObject( this );
			// Resolves to Copy(DeviceBarcode), which calls InitializeObject again on the same
			// source before copying the fields.
			copy.Copy( this );
			return copy;
		}

		public override bool IsEqual( PersistentObject copy )
		{
			// A null argument gives false; an object not implementing IDeviceBarcode throws
			// InvalidCastException.
			return IsEqual( (IDeviceBarcode)copy );
		}

	}


}
