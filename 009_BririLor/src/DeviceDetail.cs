/*
 * Maps one DeviceDetail row between a PersistentLib table, DataRows, data readers and SQL
 * parameters; the row has seven columns: two nullable Guids, two strings, two nullable ints and a
 * nullable bool. Rows come in through ParseRow or ReadReader and go out through ToRow or
 * UpdateDataParameters. The insert and update texts use the same @-placeholders that
 * BuildDataParams registers. A renamed column therefore has to change in the attributes, both
 * query strings, both parameter methods and the Fields enum. Each setter raises notifications
 * around its write; Copy(IDeviceDetail) triggers them and InternalCopy skips them.
 */
using PersistentLib;
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BririLor
{
   /// <summary>
   /// The Table attribute and PhysicalTableName both give "DeviceDetail"; each property's Column
   /// and Parameter attributes carry the column name, SqlDbType and placeholder used in the query
   /// strings.
   /// </summary>
   [System.Serializable]
   [PersistentLib.Table("DeviceDetail")]
   public class DeviceDetail:PersistentLib.PersistentTable, IDeviceDetail
   {
      protected System.Nullable<System.Guid> _p_id;
      protected System.Nullable<System.Guid> _p_deviceid;
      protected string _p_name;
      protected string _p_description;
      protected System.Nullable<int> _p_no;
      protected System.Nullable<int> _p_contentno;
      protected System.Nullable<bool> _p_selected;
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
      /// <summary>
      /// 2147483647 is int.MaxValue, given as the size in both the Column and Parameter attributes
      /// for Name and Description.
      /// </summary>
      [PersistentLib.Column("Name", typeof(string), 2147483647)]
      [PersistentLib.Parameter("@Name", System.Data.SqlDbType.NVarChar, 2147483647, "Name")]
      public virtual string _Name 
      { 
         get { return _p_name; }
         set {
            SendPropertyChanging("_Name", value);
            _p_name = value;
            SendPropertyChanged("_Name");
         }
      }
      [PersistentLib.Column("Description", typeof(string), 2147483647)]
      [PersistentLib.Parameter("@Description", System.Data.SqlDbType.NVarChar, 2147483647, "Description")]
      public virtual string _Description 
      { 
         get { return _p_description; }
         set {
            SendPropertyChanging("_Description", value);
            _p_description = value;
            SendPropertyChanged("_Description");
         }
      }
      /// <summary>
      /// No and ContentNo map to nullable ints with SqlDbType.Int, and Selected below maps to a
      /// nullable bool with SqlDbType.Bit.
      /// </summary>
      [PersistentLib.Column("No", typeof(System.Nullable<int>), false)]
      [PersistentLib.Parameter("@No", System.Data.SqlDbType.Int, "No")]
      public virtual System.Nullable<int> _No 
      { 
         get { return _p_no; }
         set {
            SendPropertyChanging("_No", value);
            _p_no = value;
            SendPropertyChanged("_No");
         }
      }
      [PersistentLib.Column("ContentNo", typeof(System.Nullable<int>), false)]
      [PersistentLib.Parameter("@ContentNo", System.Data.SqlDbType.Int, "ContentNo")]
      public virtual System.Nullable<int> _ContentNo 
      { 
         get { return _p_contentno; }
         set {
            SendPropertyChanging("_ContentNo", value);
            _p_contentno = value;
            SendPropertyChanged("_ContentNo");
         }
      }
      [PersistentLib.Column("Selected", typeof(System.Nullable<bool>), false)]
      [PersistentLib.Parameter("@Selected", System.Data.SqlDbType.Bit, "Selected")]
      public virtual System.Nullable<bool> _Selected 
      { 
         get { return _p_selected; }
         set {
            SendPropertyChanging("_Selected", value);
            _p_selected = value;
            SendPropertyChanged("_Selected");
         }
      }
      /// <summary>
      /// Ordinals 0 to 6 follow the column order in DefaultInsertQuery and DefaultUpdateSetQuery.
      /// </summary>
      public enum Fields {
      _ID = 0, 
      _DeviceID = 1, 
      _Name = 2, 
      _Description = 3, 
      _No = 4, 
      _ContentNo = 5, 
      _Selected = 6, 
      }
      public override string PhysicalTableName
      { get { return "DeviceDetail"; } }
      /// <summary>
      /// Columns and placeholders are in the same order, and each placeholder is a key added by
      /// BuildDataParams and filled by UpdateDataParameters.
      /// </summary>
      protected static string DefaultInsertQuery = "Insert into DeviceDetail ( ID, DeviceID, Name, Description, No, ContentNo, Selected) Values ( @ID, @DeviceID, @Name, @Description, @No, @ContentNo, @Selected )";
      public override string InsertCommandText
      {
          get
          {
               return DefaultInsertQuery;
          }
      }
      protected static string DefaultUpdateSetQuery = "ID = @ID, DeviceID = @DeviceID, Name = @Name, Description = @Description, No = @No, ContentNo = @ContentNo, Selected = @Selected";
      public override string UpdateCommandSetText
      {
          get
          {
               return DefaultUpdateSetQuery;
          }
      }
      /// <summary>
      /// Assigns all seven backing fields directly, with no setter calls and so no notifications;
      /// the string fields end up referring to the source's string instances. A null source changes
      /// nothing.
      /// </summary>
      protected virtual void InternalCopy(DeviceDetail existingobject)
      {
         if (existingobject == null) return;
         _p_id = existingobject._p_id;
         _p_deviceid = existingobject._p_deviceid;
         _p_name = existingobject._p_name;
         _p_description = existingobject._p_description;
         _p_no = existingobject._p_no;
         _p_contentno = existingobject._p_contentno;
         _p_selected = existingobject._p_selected;
      }
      /// <summary>
      /// Assigns through each setter, so seven changing/changed pairs fire, even for values that
      /// did not change; a null source is ignored.
      /// </summary>
      public virtual void Copy(IDeviceDetail existingobject)
      {
         if (existingobject == null) return;
         _ID = existingobject._ID;
         _DeviceID = existingobject._DeviceID;
         _Name = existingobject._Name;
         _Description = existingobject._Description;
         _No = existingobject._No;
         _ContentNo = existingobject._ContentNo;
         _Selected = existingobject._Selected;
      }
      /// <summary>
      /// Returns false at the first differing column, and a null argument also gives false.
      /// Nullable columns compare null state first, then the value when both are present. Example:
      /// both _No are 5, this _ContentNo is null and the other's is 0. The ContentNo null-state
      /// check returns false, although GetValueOrDefault would give 0 for both.
      /// </summary>
      public virtual bool IsEqual(IDeviceDetail existingobject)
      {
          if (existingobject == null) return false;
          if ((this._ID == null) != (existingobject._ID == null)) return false;
          if (this._ID == null) {
          }
          else if (this._ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault()) return false;
          if ((this._DeviceID == null) != (existingobject._DeviceID == null)) return false;
          if (this._DeviceID == null) {
          }
          else if (this._DeviceID.GetValueOrDefault() != existingobject._DeviceID.GetValueOrDefault()) return false;
          // For strings the null-state check handles the one-null case, so null and "" differ.
          // When both are set, != compares the characters ordinally and case-sensitively, so "A"
          // and "a" differ.
          if ((this._Name == null) != (existingobject._Name == null)) return false;
          if (this._Name != existingobject._Name) return false;
          if ((this._Description == null) != (existingobject._Description == null)) return false;
          if (this._Description != existingobject._Description) return false;
          if ((this._No == null) != (existingobject._No == null)) return false;
          if (this._No == null) {
          }
          else if (this._No.GetValueOrDefault() != existingobject._No.GetValueOrDefault()) return false;
          if ((this._ContentNo == null) != (existingobject._ContentNo == null)) return false;
          if (this._ContentNo == null) {
          }
          else if (this._ContentNo.GetValueOrDefault() != existingobject._ContentNo.GetValueOrDefault()) return false;
          if ((this._Selected == null) != (existingobject._Selected == null)) return false;
          if (this._Selected == null) {
          }
          else if (this._Selected.GetValueOrDefault() != existingobject._Selected.GetValueOrDefault()) return false;

          return true;
      }
      /// <summary>
      /// Each cast needs GetRowValue to return null or a boxed value of exactly the target type. A
      /// boxed long for No, for example, throws InvalidCastException, and the properties set before
      /// it keep their new values.
      /// </summary>
      public override void ParseRow(System.Data.DataRow row)
      {
         _ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
         _DeviceID = (System.Nullable<System.Guid>)GetRowValue(row, "DeviceID");
         _Name = (string)GetRowValue(row, "Name");
         _Description = (string)GetRowValue(row, "Description");
         _No = (System.Nullable<int>)GetRowValue(row, "No");
         _ContentNo = (System.Nullable<int>)GetRowValue(row, "ContentNo");
         _Selected = (System.Nullable<bool>)GetRowValue(row, "Selected");
      }
      /// <summary>
      /// Fills the passed item rather than this object, looking fields up by upper-case names; an
      /// item that is not a DeviceDetail throws InvalidCastException at the first cast.
      /// </summary>
      public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
      {
          DeviceDetail copyitem = (DeviceDetail)item;
          copyitem._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
          copyitem._DeviceID = (System.Nullable<System.Guid>)reader.GetField("DEVICEID");
          copyitem._Name = (string)reader.GetField("NAME");
          copyitem._Description = (string)reader.GetField("DESCRIPTION");
          copyitem._No = (System.Nullable<int>)reader.GetField("NO");
          copyitem._ContentNo = (System.Nullable<int>)reader.GetField("CONTENTNO");
          copyitem._Selected = (System.Nullable<bool>)reader.GetField("SELECTED");
      }
      /// <summary>
      /// BeforeToRow and AfterToRow wrap the seven SetRowValue calls, and the row passed in is the
      /// one returned.
      /// </summary>
      public override System.Data.DataRow ToRow(System.Data.DataRow row)
      {
         BeforeToRow(row);
         SetRowValue(row, "ID", _ID);
         SetRowValue(row, "DeviceID", _DeviceID);
         SetRowValue(row, "Name", _Name);
         SetRowValue(row, "Description", _Description);
         SetRowValue(row, "No", _No);
         SetRowValue(row, "ContentNo", _ContentNo);
         SetRowValue(row, "Selected", _Selected);
         AfterToRow(row);
         return row;
      }
      /// <summary>
      /// Replaces DataParams with seven parameters, each keyed by its placeholder name and bound to
      /// its column through SourceColumn, with the SqlDbType that matches the property attributes.
      /// </summary>
      public override void BuildDataParams()
      {
         DataParams = new SqlParamDictionary();
         IDbDataParameter ID_pm;
         ID_pm = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
         ID_pm.SourceColumn = "ID";
         DataParams.Add("@ID", ID_pm);
         IDbDataParameter DeviceID_pm;
         DeviceID_pm = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
         DeviceID_pm.SourceColumn = "DeviceID";
         DataParams.Add("@DeviceID", DeviceID_pm);
         IDbDataParameter Name_pm;
         Name_pm = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
         Name_pm.SourceColumn = "Name";
         DataParams.Add("@Name", Name_pm);
         IDbDataParameter Description_pm;
         Description_pm = SqlFactory.CreateParam("@Description", SqlDbType.NVarChar);
         Description_pm.SourceColumn = "Description";
         DataParams.Add("@Description", Description_pm);
         IDbDataParameter No_pm;
         No_pm = SqlFactory.CreateParam("@No", SqlDbType.Int);
         No_pm.SourceColumn = "No";
         DataParams.Add("@No", No_pm);
         IDbDataParameter ContentNo_pm;
         ContentNo_pm = SqlFactory.CreateParam("@ContentNo", SqlDbType.Int);
         ContentNo_pm.SourceColumn = "ContentNo";
         DataParams.Add("@ContentNo", ContentNo_pm);
         IDbDataParameter Selected_pm;
         Selected_pm = SqlFactory.CreateParam("@Selected", SqlDbType.Bit);
         Selected_pm.SourceColumn = "Selected";
         DataParams.Add("@Selected", Selected_pm);
      }
      /// <summary>
      /// The keys here must match those BuildDataParams registers and the placeholders in both
      /// query strings.
      /// </summary>
      public override void UpdateDataParameters(SqlParamDictionary paramlist)
      {
         SetParameterValue(paramlist, "@ID", _ID);
         SetParameterValue(paramlist, "@DeviceID", _DeviceID);
         SetParameterValue(paramlist, "@Name", _Name);
         SetParameterValue(paramlist, "@Description", _Description);
         SetParameterValue(paramlist, "@No", _No);
         SetParameterValue(paramlist, "@ContentNo", _ContentNo);
         SetParameterValue(paramlist, "@Selected", _Selected);
      }
      /// <summary>
      /// Runs InitializeObject with the source before the setter-based copy; Copy() and
      /// Copy&lt;T&gt;() land here because they pass a DeviceDetail.
      /// </summary>
      public virtual void Copy(DeviceDetail existingobject)
      {
         InitializeObject(existingobject);
         Copy((IDeviceDetail)existingobject);
      }
      public virtual DeviceDetail Copy()
      {
         DeviceDetail copyobject = new DeviceDetail();
         copyobject.Copy(this);
         return copyobject;
      }
      public virtual T Copy<T>() where T:DeviceDetail, new()
      {
         T copyobject = new T();
         copyobject.Copy(this);
         return copyobject;
      }
      private XmlSerializer GetXmlSerializer() { return new XmlSerializer(typeof(DeviceDetail));}
      /// <summary>
      /// Input that does not implement IDeviceDetail throws InvalidCastException; a null casts
      /// through and Copy returns without changes.
      /// </summary>
      public override void CopyDataFrom(PersistentLib.PersistentObject existing)
      {
         Copy((IDeviceDetail)existing);
      }
      /// <summary>
      /// InitializeObject runs here and again inside Copy(DeviceDetail), the overload that
      /// copyobject.Copy(this) resolves to.
      /// </summary>
      public override PersistentLib.PersistentObject GetCopy()
      {
         DeviceDetail copyobject = new DeviceDetail();
         copyobject.InitializeObject(this);
         copyobject.Copy(this);
         return copyobject;
      }
      /// <summary>
      /// Any PersistentObject that does not implement IDeviceDetail throws InvalidCastException
      /// instead of returning false; null returns false.
      /// </summary>
      public override bool IsEqual(PersistentLib.PersistentObject copy)
      {
         return IsEqual((IDeviceDetail)copy);
      }
   }
}
