/*
 * Maps one DeviceCampaign row between a PersistentLib table, ADO.NET DataRows, data readers and
 * SQL parameters; the row has four nullable Guid columns. Values come in through ParseRow or
 * ReadReader and go out through ToRow or UpdateDataParameters. The insert and update texts use the
 * same @-placeholders that BuildDataParams registers, so the column names, parameter keys and
 * Fields ordinals must change together. Each setter wraps its field write in SendPropertyChanging
 * and SendPropertyChanged, so Copy(IDeviceCampaign) raises notifications while InternalCopy does
 * not.
 */
using PersistentLib;
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BririLor
{
   /// <summary>
   /// The Table attribute and PhysicalTableName both give "DeviceCampaign"; each property's Column
   /// and Parameter attributes repeat the column name, SqlDbType and placeholder used in the query
   /// strings.
   /// </summary>
   [System.Serializable]
   [PersistentLib.Table("DeviceCampaign")]
   public class DeviceCampaign:PersistentLib.PersistentTable, IDeviceCampaign
   {
      protected System.Nullable<System.Guid> _p_id;
      protected System.Nullable<System.Guid> _p_branchid;
      protected System.Nullable<System.Guid> _p_deviceid;
      protected System.Nullable<System.Guid> _p_campaignid;
      [PersistentLib.Column("ID", typeof(System.Nullable<System.Guid>), false)]
      [PersistentLib.Parameter("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID")]
      public virtual System.Nullable<System.Guid> _ID 
      { 
         get { return _p_id; }
         set {
            // SendPropertyChanging gets the incoming value while the getter still returns the old
            // one, because the field is written only between the two calls.
            SendPropertyChanging("_ID", value);
            _p_id = value;
            SendPropertyChanged("_ID");
         }
      }
      [PersistentLib.Column("BranchID", typeof(System.Nullable<System.Guid>), false)]
      [PersistentLib.Parameter("@BranchID", System.Data.SqlDbType.UniqueIdentifier, "BranchID")]
      public virtual System.Nullable<System.Guid> _BranchID 
      { 
         get { return _p_branchid; }
         set {
            SendPropertyChanging("_BranchID", value);
            _p_branchid = value;
            SendPropertyChanged("_BranchID");
         }
      }
      [PersistentLib.Column("DeviceID", typeof(System.Nullable<System.Guid>), false)]
      [PersistentLib.Parameter("@DeviceID", System.Data.SqlDbType.UniqueIdentifier, "DeviceID")]
      public virtual System.Nullable<System.Guid> _DeviceID 
      { 
         get { return _p_deviceid; }
         set {
            SendPropertyChanging("_DeviceID", value);
            _p_deviceid = value;
            SendPropertyChanged("_DeviceID");
         }
      }
      [PersistentLib.Column("CampaignID", typeof(System.Nullable<System.Guid>), false)]
      [PersistentLib.Parameter("@CampaignID", System.Data.SqlDbType.UniqueIdentifier, "CampaignID")]
      public virtual System.Nullable<System.Guid> _CampaignID 
      { 
         get { return _p_campaignid; }
         set {
            SendPropertyChanging("_CampaignID", value);
            _p_campaignid = value;
            SendPropertyChanged("_CampaignID");
         }
      }
      /// <summary>
      /// Ordinals follow the column order of DefaultInsertQuery and DefaultUpdateSetQuery: ID 0,
      /// BranchID 1, DeviceID 2, CampaignID 3.
      /// </summary>
      public enum Fields {
      _ID = 0, 
      _BranchID = 1, 
      _DeviceID = 2, 
      _CampaignID = 3, 
      }
      public override string PhysicalTableName
      { get { return "DeviceCampaign"; } }
      /// <summary>
      /// Columns and placeholders are listed in the same order, and each placeholder is a key added
      /// in BuildDataParams and filled in UpdateDataParameters.
      /// </summary>
      protected static string DefaultInsertQuery = "Insert into DeviceCampaign ( ID, BranchID, DeviceID, CampaignID) Values ( @ID, @BranchID, @DeviceID, @CampaignID )";
      public override string InsertCommandText
      {
          get
          {
               return DefaultInsertQuery;
          }
      }
      protected static string DefaultUpdateSetQuery = "ID = @ID, BranchID = @BranchID, DeviceID = @DeviceID, CampaignID = @CampaignID";
      public override string UpdateCommandSetText
      {
          get
          {
               return DefaultUpdateSetQuery;
          }
      }
      /// <summary>
      /// Assigns the four backing fields directly, so no change notifications fire; a null source
      /// leaves this object unchanged.
      /// </summary>
      protected virtual void InternalCopy(DeviceCampaign existingobject)
      {
         if (existingobject == null) return;
         _p_id = existingobject._p_id;
         _p_branchid = existingobject._p_branchid;
         _p_deviceid = existingobject._p_deviceid;
         _p_campaignid = existingobject._p_campaignid;
      }
      /// <summary>
      /// Goes through the setters, so each of the four assignments raises changing and changed
      /// notifications, even when the value is unchanged; a null source is ignored.
      /// </summary>
      public virtual void Copy(IDeviceCampaign existingobject)
      {
         if (existingobject == null) return;
         _ID = existingobject._ID;
         _BranchID = existingobject._BranchID;
         _DeviceID = existingobject._DeviceID;
         _CampaignID = existingobject._CampaignID;
      }
      /// <summary>
      /// Returns false at the first differing column, and a null argument also gives false. A
      /// column matches when it is null on both sides or holds the same Guid on both. Example: both
      /// _ID equal, this _BranchID null and the other's set, so the BranchID null-state check
      /// returns false.
      /// </summary>
      public virtual bool IsEqual(IDeviceCampaign existingobject)
      {
          if (existingobject == null) return false;
          // The null-state test runs first, so GetValueOrDefault only ever compares two real
          // values; the empty block lets the both-null case fall through to the next column.
          if ((this._ID == null) != (existingobject._ID == null)) return false;
          if (this._ID == null) {
          }
          else if (this._ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault()) return false;
          if ((this._BranchID == null) != (existingobject._BranchID == null)) return false;
          if (this._BranchID == null) {
          }
          else if (this._BranchID.GetValueOrDefault() != existingobject._BranchID.GetValueOrDefault()) return false;
          if ((this._DeviceID == null) != (existingobject._DeviceID == null)) return false;
          if (this._DeviceID == null) {
          }
          else if (this._DeviceID.GetValueOrDefault() != existingobject._DeviceID.GetValueOrDefault()) return false;
          if ((this._CampaignID == null) != (existingobject._CampaignID == null)) return false;
          if (this._CampaignID == null) {
          }
          else if (this._CampaignID.GetValueOrDefault() != existingobject._CampaignID.GetValueOrDefault()) return false;

          return true;
      }
      /// <summary>
      /// Each cast needs GetRowValue to return null or a boxed Guid; any other type throws
      /// InvalidCastException, and the properties assigned before it stay set.
      /// </summary>
      public override void ParseRow(System.Data.DataRow row)
      {
         _ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
         _BranchID = (System.Nullable<System.Guid>)GetRowValue(row, "BranchID");
         _DeviceID = (System.Nullable<System.Guid>)GetRowValue(row, "DeviceID");
         _CampaignID = (System.Nullable<System.Guid>)GetRowValue(row, "CampaignID");
      }
      /// <summary>
      /// Fills the passed item rather than this object, looking fields up by upper-case names; an
      /// item that is not a DeviceCampaign throws InvalidCastException at the first cast.
      /// </summary>
      public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
      {
          DeviceCampaign copyitem = (DeviceCampaign)item;
          copyitem._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
          copyitem._BranchID = (System.Nullable<System.Guid>)reader.GetField("BRANCHID");
          copyitem._DeviceID = (System.Nullable<System.Guid>)reader.GetField("DEVICEID");
          copyitem._CampaignID = (System.Nullable<System.Guid>)reader.GetField("CAMPAIGNID");
      }
      public override System.Data.DataRow ToRow(System.Data.DataRow row)
      {
         BeforeToRow(row);
         SetRowValue(row, "ID", _ID);
         SetRowValue(row, "BranchID", _BranchID);
         SetRowValue(row, "DeviceID", _DeviceID);
         SetRowValue(row, "CampaignID", _CampaignID);
         AfterToRow(row);
         return row;
      }
      /// <summary>
      /// Replaces DataParams with four UniqueIdentifier parameters, each keyed by its placeholder
      /// and bound to its column through SourceColumn.
      /// </summary>
      public override void BuildDataParams()
      {
         DataParams = new SqlParamDictionary();
         IDbDataParameter ID_pm;
         ID_pm = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
         ID_pm.SourceColumn = "ID";
         DataParams.Add("@ID", ID_pm);
         IDbDataParameter BranchID_pm;
         BranchID_pm = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
         BranchID_pm.SourceColumn = "BranchID";
         DataParams.Add("@BranchID", BranchID_pm);
         IDbDataParameter DeviceID_pm;
         DeviceID_pm = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
         DeviceID_pm.SourceColumn = "DeviceID";
         DataParams.Add("@DeviceID", DeviceID_pm);
         IDbDataParameter CampaignID_pm;
         CampaignID_pm = SqlFactory.CreateParam("@CampaignID", SqlDbType.UniqueIdentifier);
         CampaignID_pm.SourceColumn = "CampaignID";
         DataParams.Add("@CampaignID", CampaignID_pm);
      }
      public override void UpdateDataParameters(SqlParamDictionary paramlist)
      {
         SetParameterValue(paramlist, "@ID", _ID);
         SetParameterValue(paramlist, "@BranchID", _BranchID);
         SetParameterValue(paramlist, "@DeviceID", _DeviceID);
         SetParameterValue(paramlist, "@CampaignID", _CampaignID);
      }
      /// <summary>
      /// Runs InitializeObject with the source before the setter-based copy; Copy() and
      /// Copy&lt;T&gt;() reach this overload because they pass a DeviceCampaign.
      /// </summary>
      public virtual void Copy(DeviceCampaign existingobject)
      {
         InitializeObject(existingobject);
         Copy((IDeviceCampaign)existingobject);
      }
      public virtual DeviceCampaign Copy()
      {
         DeviceCampaign copyobject = new DeviceCampaign();
         copyobject.Copy(this);
         return copyobject;
      }
      public virtual T Copy<T>() where T:DeviceCampaign, new()
      {
         T copyobject = new T();
         copyobject.Copy(this);
         return copyobject;
      }
      private XmlSerializer GetXmlSerializer() { return new XmlSerializer(typeof(DeviceCampaign));}
      /// <summary>
      /// Throws InvalidCastException when existing does not implement IDeviceCampaign; a null casts
      /// through, and Copy then returns without changes.
      /// </summary>
      public override void CopyDataFrom(PersistentLib.PersistentObject existing)
      {
         Copy((IDeviceCampaign)existing);
      }
      /// <summary>
      /// InitializeObject runs here and again inside Copy(DeviceCampaign), the overload that
      /// copyobject.Copy(this) resolves to.
      /// </summary>
      public override PersistentLib.PersistentObject GetCopy()
      {
         DeviceCampaign copyobject = new DeviceCampaign();
         copyobject.InitializeObject(this);
         copyobject.Copy(this);
         return copyobject;
      }
      /// <summary>
      /// A PersistentObject that does not implement IDeviceCampaign throws InvalidCastException
      /// instead of returning false.
      /// </summary>
      public override bool IsEqual(PersistentLib.PersistentObject copy)
      {
         return IsEqual((IDeviceCampaign)copy);
      }
   }
}
