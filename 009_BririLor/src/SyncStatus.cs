/*
 * Maps one row of the SyncStatus table to five nullable values: three Guids, a flag and a long
 * version. Values come in from a DataRow through ParseRow or from a reader through ReadReader, and
 * go out to a DataRow through ToRow or to SQL parameters through BuildDataParams and
 * UpdateDataParameters. The parameter names in the two static query texts, the attributes and the
 * dictionary keys must all agree. The copy methods run InitializeObject before copying values
 * through the property setters, and IsEqual compares the five values field by field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PersistentLib;
#region USERDEFINED

#endregion

namespace BririLor
{
	// Summary description for SyncStatus
	[global::PersistentLib.Table(Name = "SyncStatus")]
	[Serializable]
	public class SyncStatus : global::PersistentLib.PersistentTable, ISyncStatus
	{
		/// <summary>
		/// Being static and not readonly, this text is shared by every instance, and a change to it
		/// reaches all of them; each @ name must match a key added in BuildDataParams.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into SyncStatus ( ID, PositionID, Updated, CountryID, Version) Values ( @ID, @PositionID, @Updated, @CountryID, @Version )";
		/// <summary>
		/// Holds only the SET clause, and it also assigns ID.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, PositionID = @PositionID, Updated = @Updated, CountryID = @CountryID, Version = @Version";
		public enum Fields {
			_ID = 0,
			_PositionID = 1,
			_Updated = 2,
			_CountryID = 3,
			_Version = 4,}
		protected System.Guid? _p_id;
		/// <summary>
		/// These names and SQL types repeat the ones BuildDataParams creates, so a change to a
		/// column must be made in both places.
		/// </summary>
		[global::PersistentLib.Column(Name="ID", DbType=typeof(System.Guid?),PrimaryKey=false)]
		[global::PersistentLib.Parameter(ParameterName = "@ID", DbType=System.Data.SqlDbType.UniqueIdentifier, SourceColumn = "ID")]
		public virtual System.Guid? _ID {
			get{return _p_id;}
			set{
				// Notification order: changing gets the new value before the store, and changed
				// runs after it.
				SendPropertyChanging("_ID",value);
				_p_id = (System.Guid?)value;
				SendPropertyChanged("_ID");
			}
		} // _ID property end
		protected System.Guid? _p_positionid;
		[global::PersistentLib.Column(Name="PositionID", DbType=typeof(System.Guid?),PrimaryKey=false)]
		[global::PersistentLib.Parameter(ParameterName = "@PositionID", DbType=System.Data.SqlDbType.UniqueIdentifier, SourceColumn = "PositionID")]
		public virtual System.Guid? _PositionID {
			get{return _p_positionid;}
			set{
				SendPropertyChanging("_PositionID",value);
				_p_positionid = (System.Guid?)value;
				SendPropertyChanged("_PositionID");
			}
		} // _PositionID property end
		protected bool? _p_updated;
		[global::PersistentLib.Column(Name="Updated", DbType=typeof(bool?),PrimaryKey=false)]
		[global::PersistentLib.Parameter(ParameterName = "@Updated", DbType=System.Data.SqlDbType.Bit, SourceColumn = "Updated")]
		public virtual bool? _Updated {
			get{return _p_updated;}
			set{
				SendPropertyChanging("_Updated", (bool?)value);
				_p_updated = (bool?)value;
				SendPropertyChanged("_Updated");
			}
		} // _Updated property end
		protected System.Guid? _p_countryid;
		[global::PersistentLib.Column(Name="CountryID", DbType=typeof(System.Guid?),PrimaryKey=false)]
		[global::PersistentLib.Parameter(ParameterName = "@CountryID", DbType=System.Data.SqlDbType.UniqueIdentifier, SourceColumn = "CountryID")]
		public virtual System.Guid? _CountryID {
			get{return _p_countryid;}
			set{
				SendPropertyChanging("_CountryID",value);
				_p_countryid = (System.Guid?)value;
				SendPropertyChanged("_CountryID");
			}
		} // _CountryID property end
		protected long? _p_version;
		[global::PersistentLib.Column(Name="Version", DbType=typeof(long?),PrimaryKey=false)]
		[global::PersistentLib.Parameter(ParameterName = "@Version", DbType=System.Data.SqlDbType.BigInt, SourceColumn = "Version")]
		public virtual long? _Version {
			get{return _p_version;}
			set{
				SendPropertyChanging("_Version", (long?)value);
				_p_version = (long?)value;
				SendPropertyChanged("_Version");
			}
		} // _Version property end
		/// <summary>
		/// Returns the same name that the Table attribute on the class gives.
		/// </summary>
		public override string PhysicalTableName {
			get {
				return "SyncStatus";}
		} // PhysicalTableName property end 
		
		public override string InsertCommandText {
			get {
				return DefaultInsertQuery;}
		} // InsertCommandText property end 
		
		public override string UpdateCommandSetText {
			get {
				return DefaultUpdateSetQuery;}
		} // UpdateCommandSetText property end 
		
		/// <summary>
		/// Writes the backing fields directly, so none of the five values raises a notification; a
		/// null source changes nothing.
		/// </summary>
		protected virtual void InternalCopy(SyncStatus existingobject)
		{
			if (((SyncStatus)existingobject) == null)
			 return;
			
			_p_id = existingobject._p_id;
			_p_positionid = existingobject._p_positionid;
			_p_updated = existingobject._p_updated;
			_p_countryid = existingobject._p_countryid;
			_p_version = existingobject._p_version;
			
			return;
					
		} // InternalCopy method end
		
		/// <summary>
		/// Copies through the setters, so each value raises its changing/changed pair; a null
		/// source is a no-op.
		/// </summary>
		public virtual void Copy(ISyncStatus existingobject)
		{
			if (((ISyncStatus)existingobject) == null)
			 return;
			
			_ID = existingobject._ID;
			_PositionID = existingobject._PositionID;
			_Updated = existingobject._Updated;
			_CountryID = existingobject._CountryID;
			_Version = existingobject._Version;
			
			return;
					
		} // Copy method end
		
		/// <summary>
		/// Two nulls count as equal and null against a value does not, so _Version null against 0
		/// gives false; the first mismatch returns false.
		/// </summary>
		public virtual bool IsEqual(ISyncStatus existingobject)
		{
			if (((ISyncStatus)existingobject) == null)
			 return false;
			
			if(_ID != (System.Guid?)existingobject._ID)
				return false;
			if(_PositionID != (System.Guid?)existingobject._PositionID)
				return false;
			if(_Updated != (bool?)existingobject._Updated)
				return false;
			if(_CountryID != (System.Guid?)existingobject._CountryID)
				return false;
			if(_Version != (long?)existingobject._Version)
				return false;
			
			return true;
						
		} // IsEqual method end
		
		/// <summary>
		/// Each value is cast to its nullable type and goes through the setter, so parsing a row
		/// raises a notification per column; a stored value of another type makes the cast throw.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._ID = (System.Guid?) PersistentObject.GetRowValue(row, "ID");
			this._PositionID = (System.Guid?) PersistentObject.GetRowValue(row, "PositionID");
			this._Updated = (bool?) PersistentObject.GetRowValue(row, "Updated");
			this._CountryID = (System.Guid?) PersistentObject.GetRowValue(row, "CountryID");
			this._Version = (long?) PersistentObject.GetRowValue(row, "Version");
	
			
		} // ParseRow method end
				
		/// <summary>
		/// Fills the supplied item rather than this instance; an item that is not a SyncStatus
		/// throws InvalidCastException at the first cast.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{ 
			((SyncStatus)item)._ID = (System.Guid?)reader.GetField("ID");
			((SyncStatus)item)._PositionID = (System.Guid?)reader.GetField("POSITIONID");
			((SyncStatus)item)._Updated = (bool?)reader.GetField("UPDATED");
			((SyncStatus)item)._CountryID = (System.Guid?)reader.GetField("COUNTRYID");
			((SyncStatus)item)._Version = (long?)reader.GetField("VERSION");
			
		} // ReadReader method end
		
		/// <summary>
		/// BeforeToRow runs before any column is written and AfterToRow after all five, and the
		/// same row object that was passed in is returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			PersistentObject.SetRowValue(row, "ID", this._ID);
			PersistentObject.SetRowValue(row, "PositionID", this._PositionID);
			PersistentObject.SetRowValue(row, "Updated", this._Updated);
			PersistentObject.SetRowValue(row, "CountryID", this._CountryID);
			PersistentObject.SetRowValue(row, "Version", this._Version);
	
			AfterToRow(row);
			return row;
		} // ToRow method end
		
		/// <summary>
		/// Replaces DataParams with a new dictionary on every call, with one parameter per column,
		/// keyed by the same @ names used in the query texts.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter param = null;
			
			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);			
			param.SourceColumn = "ID";
			DataParams.Add("@ID", param);
			
			param = SqlFactory.CreateParam("@PositionID", SqlDbType.UniqueIdentifier);			
			param.SourceColumn = "PositionID";
			DataParams.Add("@PositionID", param);
			
			param = SqlFactory.CreateParam("@Updated", SqlDbType.Bit);			
			param.SourceColumn = "Updated";
			DataParams.Add("@Updated", param);
			
			param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);			
			param.SourceColumn = "CountryID";
			DataParams.Add("@CountryID", param);
			
			param = SqlFactory.CreateParam("@Version", SqlDbType.BigInt);			
			param.SourceColumn = "Version";
			DataParams.Add("@Version", param);
			
		} // BuildDataParams method end
		
		/// <summary>
		/// Fills values by key into the given dictionary, so its keys must match those
		/// BuildDataParams creates.
		/// </summary>
		public override void UpdateDataParameters(global::PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
			PersistentObject.SetParameterValue(paramlist, "@PositionID", this._PositionID);
			PersistentObject.SetParameterValue(paramlist, "@Updated", this._Updated);
			PersistentObject.SetParameterValue(paramlist, "@CountryID", this._CountryID);
			PersistentObject.SetParameterValue(paramlist, "@Version", this._Version);
	
		} // UpdateDataParameters method end
		
		/// <summary>
		/// InitializeObject runs on the source first, and only then are the five values copied
		/// through the setters.
		/// </summary>
		public virtual void Copy(SyncStatus existingobject)
		{
			this.InitializeObject(existingobject);
			Copy((ISyncStatus)existingobject);
			return;
		} // Copy method end
		
		/// <summary>
		/// The call resolves to Copy(SyncStatus), because this is more specific than ISyncStatus,
		/// so the new object is initialized as well as filled.
		/// </summary>
		public virtual SyncStatus Copy()
		{
			SyncStatus newobject = new SyncStatus();
			newobject.Copy(this);
			return newobject;
		} // Copy method end
		
		/// <summary>
		/// T must derive from SyncStatus, so newobject.Copy(this) also binds to Copy(SyncStatus); a
		/// subclass gets the same five values and initialization.
		/// </summary>
		public virtual T Copy<T>() where T : SyncStatus , new()
		{
			T newobject = new T();
			newobject.Copy(this);
			return newobject;
		} // Copy method end
		
		
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(SyncStatus));
		}
		
		
		/// <summary>
		/// A null source reaches Copy as null and changes nothing; a non-null object that does not
		/// implement ISyncStatus throws InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((ISyncStatus)existing);
		} // CopyDataFrom method end
		
		/// <summary>
		/// Same order as Copy(SyncStatus): initialization first, then the values.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			SyncStatus obj = new SyncStatus();
			obj.InitializeObject(this);
			obj.Copy(this);
			return obj;
		} // GetCopy method end
		
		/// <summary>
		/// A null copy gives false; a non-null object without ISyncStatus throws on the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((ISyncStatus)copy);
		} // IsEqual method end
		
	} // SyncStatus class end
} // namespace end
