/*
 * Maps one DeviceOperation row to a change-notifying object and back: three nullable GUIDs (ID,
 * BranchID, DeviceID), an Operation text and a Timestamp kept as a string. ParseRow and ReadReader
 * load values, and ToRow writes them to a DataRow. BuildDataParams creates the five named
 * parameters that UpdateDataParameters later fills for the insert and update text. The setters
 * wrap each store in SendPropertyChanging and SendPropertyChanged, so every path through the
 * properties notifies per field, while InternalCopy does not. Copy, GetCopy and CopyDataFrom clone
 * or transfer all five values.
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
	[Table( "DeviceOperation")]
	public class DeviceOperation : PersistentTable, IDeviceOperation
	{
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

		[Column("ID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return _p_id; }
			set
			{
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");

			}
		}

		[Column("BranchID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual System.Nullable<System.Guid> _BranchID
		{
			get { return _p_branchid; }
			set
			{
				this.SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				this.SendPropertyChanged("_BranchID");

			}
		}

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

		/// <summary>
		/// 2147483647 is Int32.MaxValue, declared here as the length for the Operation text.
		/// </summary>
		[Column("Operation", typeof(string), 2147483647)]
		[Parameter("@Operation", SqlDbType.NVarChar, 2147483647, "Operation")]
		public virtual string _Operation
		{
			get { return _p_operation; }
			set {
				this.SendPropertyChanging("_Operation", value);
				_p_operation = value;
				this.SendPropertyChanged("_Operation");
			}
		}

		/// <summary>
		/// Timestamp is text of up to 20 characters rather than a date type, so IsEqual compares it
		/// as a string.
		/// </summary>
		[Column("Timestamp", typeof(string), 20)]
		[Parameter("@Timestamp", SqlDbType.NVarChar, 20, "Timestamp")]
		public virtual string _Timestamp
		{
			get { return _p_timestamp; }
			set {
				this.SendPropertyChanging("_Timestamp", value);
				_p_timestamp = value;
				this.SendPropertyChanged("_Timestamp");
			}
		}

		public override string PhysicalTableName { get { return "DeviceOperation"; } }
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		/// <summary>
		/// The five placeholders must match the parameter keys used in BuildDataParams and
		/// UpdateDataParameters.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into DeviceOperation ( ID, BranchID, DeviceID, Operation, Timestamp) Values ( @ID, @BranchID, @DeviceID, @Operation, @Timestamp )";

		/// <summary>
		/// Also assigns ID, so an update writes every column, ID included; the text carries no
		/// WHERE clause.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, BranchID = @BranchID, DeviceID = @DeviceID, Operation = @Operation, Timestamp = @Timestamp";

		// constructor
		public DeviceOperation()
		{
		}


		/// <summary>
		/// Direct backing-field assignment raises no change notifications; a null source is
		/// ignored.
		/// </summary>
		protected virtual void InternalCopy( DeviceOperation existingobject )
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
			if ( existingobject == null )
				return;
		
			// Each assignment goes through a setter and raises its own notification pair, in
			// column order.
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

			// Returns at the first differing field. Nullable<Guid> treats two nulls as equal, and
			// string != compares by ordinal value, so a case difference in Operation or Timestamp
			// makes the objects unequal.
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
		
		// data mapping functions

		public override void ParseRow(  DataRow row  )
		{
			
			// The casts unbox straight to Nullable<Guid> or string, so each value GetRowValue
			// returns must be null, a boxed Guid or a string respectively, or the cast throws.
			_ID = (System.Nullable<System.Guid>)GetRowValue( row, "ID" );
			_BranchID = (System.Nullable<System.Guid>)GetRowValue( row, "BranchID" );
			_DeviceID = (System.Nullable<System.Guid>)GetRowValue( row, "DeviceID" );
			_Operation = (string)GetRowValue( row, "Operation" );
			_Timestamp = (string)GetRowValue( row, "Timestamp" );
			
		}

		 /// <summary>
		 /// Fills the item argument rather than this, using upper-case field keys; an item that is
		 /// not a DeviceOperation throws InvalidCastException.
		 /// </summary>
		 public override void ReadReader (PersistentObject item, ReaderWrapper reader)
		{
			
			((BririLor.DeviceOperation)item)._ID = (System.Nullable<System.Guid>)reader.GetField( "ID" );
			((BririLor.DeviceOperation)item)._BranchID = (System.Nullable<System.Guid>)reader.GetField( "BRANCHID" );
			((BririLor.DeviceOperation)item)._DeviceID = (System.Nullable<System.Guid>)reader.GetField( "DEVICEID" );
			((BririLor.DeviceOperation)item)._Operation = (string)reader.GetField( "OPERATION" );
			((BririLor.DeviceOperation)item)._Timestamp = (string)reader.GetField( "TIMESTAMP" );
			
		}

		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow( row );
			
			SetRowValue( row, "ID", _ID);
			SetRowValue( row, "BranchID", _BranchID);
			SetRowValue( row, "DeviceID", _DeviceID);
			SetRowValue( row, "Operation", _Operation);
			SetRowValue( row, "Timestamp", _Timestamp);
			
			AfterToRow( row );
			
			return row;
		}

		public override void BuildDataParams() 
		{
			// Each call discards the previous dictionary and builds a fresh one with five
			// parameters.
			DataParams = new SqlParamDictionary();

			// Parameter types follow the column attributes, UniqueIdentifier for the GUIDs and
			// NVarChar for the strings, and SourceColumn ties each parameter to its DataRow
			// column.
			var param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier );
			param.SourceColumn = "ID";
			DataParams.Add( "@ID", param );
			param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier );
			param.SourceColumn = "BranchID";
			DataParams.Add( "@BranchID", param );
			param = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier );
			param.SourceColumn = "DeviceID";
			DataParams.Add( "@DeviceID", param );
			param = SqlFactory.CreateParam("@Operation", SqlDbType.NVarChar );
			param.SourceColumn = "Operation";
			DataParams.Add( "@Operation", param );
			param = SqlFactory.CreateParam("@Timestamp", SqlDbType.NVarChar );
			param.SourceColumn = "Timestamp";
			DataParams.Add( "@Timestamp", param );
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Keys must match those added in BuildDataParams; the values are the current property
			// values.
			SetParameterValue( paramlist, "@ID", _ID );
			SetParameterValue( paramlist, "@BranchID", _BranchID );
			SetParameterValue( paramlist, "@DeviceID", _DeviceID );
			SetParameterValue( paramlist, "@Operation", _Operation );
			SetParameterValue( paramlist, "@Timestamp", _Timestamp );
		}

		public virtual void Copy( DeviceOperation existingobject ) 
		{
			InitializeObject( existingobject );
			Copy( (IDeviceOperation)existingobject );
		}

		public virtual DeviceOperation Copy() 
		{
			DeviceOperation newobject = new DeviceOperation();
			// Because this is statically a DeviceOperation, Copy(DeviceOperation) runs, which
			// calls InitializeObject before the field copy.
			newobject.Copy( this );
			return newobject;
		}

		public virtual T Copy<T>() where T : DeviceOperation, new()
		{
			// T only chooses the runtime type of the result; it is filled through the same
			// Copy(DeviceOperation) overload.
			T newobject = new T();
			newobject.Copy( this );
			return newobject;
		}

		XmlSerializer GetXmlSerializer() 
		{
			return  new XmlSerializer( typeof( DeviceOperation ) );
		}

		public override void CopyDataFrom( PersistentObject existing ) 
		{
			// A null argument leaves this unchanged; an argument not implementing IDeviceOperation
			// throws InvalidCastException.
			Copy( (IDeviceOperation)existing );
		}

		public override PersistentObject GetCopy()
		{
			DeviceOperation copy = new DeviceOperation();
			copy.InitializeObject( this );
			// Resolves to Copy(DeviceOperation), which calls InitializeObject again on the same
			// source and then copies all five fields.
			copy.Copy( this );
			return copy;
		}

		public override bool IsEqual( PersistentObject copy )
		{
			// A null argument gives false; an argument not implementing IDeviceOperation throws
			// InvalidCastException.
			return IsEqual( (IDeviceOperation)copy );
		}

	}


}
