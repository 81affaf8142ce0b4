/*
 * Maps one row of the PmAppTemplate table to an object and back: three nullable Guid keys, Path
 * and Name text, and a nullable IsDefault bit. ParseRow and ReadReader fill the properties from a
 * DataRow or a reader, and ToRow writes them into a DataRow. BuildDataParams and
 * UpdateDataParameters create and fill the six @ parameters that the insert and update texts
 * reference. Copy, GetCopy and CopyDataFrom duplicate the values, and the overloads taking the
 * class also call InitializeObject for the inherited state. The column, parameter and reader names
 * of each field appear in several members and must be kept identical when one is renamed.
 */
namespace BririLor {
    using System;
    using System.Data;
    using System.Xml.Serialization;
    
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using PersistentLib;
    using System.Reflection;
    using System.Web;
    
    [Table("PmAppTemplate")]
    [Serializable()]
    public class PmAppTemplate : PersistentTable, IPmAppTemplate {
        
        
        #region Fields Definition
        
        protected static string DefaultInsertQuery = "Insert into PmAppTemplate ( ID, CompanyID, AppID, Path, Name, IsDefault) Values ( @ID" +
            ", @CompanyID, @AppID, @Path, @Name, @IsDefault )";
        
        protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, AppID = @AppID, Path = @Path, Name = @Name, IsDefault" +
            " = @IsDefault";
        
        /// <summary>
        /// The backing fields are protected so InternalCopy can read them from another instance. It
        /// writes them directly, without change notifications.
        /// </summary>
        protected System.Nullable<System.Guid> _p_id;
        
        protected System.Nullable<System.Guid> _p_companyid;
        
        protected System.Nullable<System.Guid> _p_appid;
        
        protected string _p_path;
        
        protected string _p_name;
        
        protected System.Nullable<bool> _p_isdefault;
        #endregion
        
        public enum Fields {
            
            _ID,
            
            _CompanyID,
            
            _AppID,
            
            _Path,
            
            _Name,
            
            _IsDefault,
        }
        
        /* Interface properties */
        #region ID
        [PersistentLib.ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false)]
        [PersistentLib.ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual System.Nullable<System.Guid> _ID {
            get {
                return this._p_id;
            }
            set {
                // SendPropertyChanging runs with the incoming value before the field changes, and
                // SendPropertyChanged runs after. The getter therefore still returns the old value
                // during the first call.
                this.SendPropertyChanging("_ID", value);
                this._p_id = value;
                this.SendPropertyChanged("_ID");
            }
        }
        #endregion
        #region CompanyID
        [PersistentLib.ColumnAttribute("CompanyID", typeof(System.Nullable<System.Guid>), false)]
        [PersistentLib.ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
        public virtual System.Nullable<System.Guid> _CompanyID {
            get {
                return this._p_companyid;
            }
            set {
                this.SendPropertyChanging("_CompanyID", value);
                this._p_companyid = value;
                this.SendPropertyChanged("_CompanyID");
            }
        }
        #endregion
        #region AppID
        [PersistentLib.ColumnAttribute("AppID", typeof(System.Nullable<System.Guid>), false)]
        [PersistentLib.ParameterAttribute("@AppID", SqlDbType.UniqueIdentifier, "AppID")]
        public virtual System.Nullable<System.Guid> _AppID {
            get {
                return this._p_appid;
            }
            set {
                this.SendPropertyChanging("_AppID", value);
                this._p_appid = value;
                this.SendPropertyChanged("_AppID");
            }
        }
        #endregion
        #region Path
        /// <summary>
        /// 2147483647 is Int32.MaxValue, the length declared for Path in both the column attribute
        /// and the NVarChar parameter attribute. Name declares 50 below.
        /// </summary>
        [PersistentLib.ColumnAttribute("Path", typeof(string), 2147483647)]
        [PersistentLib.ParameterAttribute("@Path", SqlDbType.NVarChar, 2147483647, "Path")]
        public virtual string _Path {
            get {
                return this._p_path;
            }
            set {
                this.SendPropertyChanging("_Path", value);
                this._p_path = value;
                this.SendPropertyChanged("_Path");
            }
        }
        #endregion
        #region Name
        [PersistentLib.ColumnAttribute("Name", typeof(string), 50)]
        [PersistentLib.ParameterAttribute("@Name", SqlDbType.NVarChar, 50, "Name")]
        public virtual string _Name {
            get {
                return this._p_name;
            }
            set {
                this.SendPropertyChanging("_Name", value);
                this._p_name = value;
                this.SendPropertyChanged("_Name");
            }
        }
        #endregion
        #region IsDefault
        /// <summary>
        /// IsDefault maps to a Bit parameter. The property itself can hold null, true or false.
        /// </summary>
        [PersistentLib.ColumnAttribute("IsDefault", typeof(System.Nullable<bool>), false)]
        [PersistentLib.ParameterAttribute("@IsDefault", SqlDbType.Bit, "IsDefault")]
        public virtual System.Nullable<bool> _IsDefault {
            get {
                return this._p_isdefault;
            }
            set {
                this.SendPropertyChanging("_IsDefault", value);
                this._p_isdefault = value;
                this.SendPropertyChanged("_IsDefault");
            }
        }
        #endregion
        
        /* Class Methods */
        public override string PhysicalTableName {
            // This literal matches the Table attribute on the class, but the two are separate
            // strings and must be kept equal by hand.
            get {
                return "PmAppTemplate";
            }
        }
        
        public override string InsertCommandText {
            get {
                return DefaultInsertQuery;
            }
        }
        
        public override string UpdateCommandSetText {
            get {
                return DefaultUpdateSetQuery;
            }
        }
        
        /// <summary>
        /// Copies all six backing fields directly, so no setter runs and no change is reported. A
        /// null source is ignored.
        /// </summary>
        protected virtual void InternalCopy(PmAppTemplate existingobject) {
            if ((existingobject == null)) {
                return;
            }
            this._p_id = existingobject._p_id;
            this._p_companyid = existingobject._p_companyid;
            this._p_appid = existingobject._p_appid;
            this._p_path = existingobject._p_path;
            this._p_name = existingobject._p_name;
            this._p_isdefault = existingobject._p_isdefault;
        }
        
        /// <summary>
        /// Assigns through the six setters in column order, so each assignment raises the changing
        /// and changed calls. Taking IPmAppTemplate lets any implementation be the source, and a
        /// null source is ignored.
        /// </summary>
        public virtual void Copy(IPmAppTemplate existingobject) {
            if ((existingobject == null)) {
                return;
            }
            this._ID = existingobject._ID;
            this._CompanyID = existingobject._CompanyID;
            this._AppID = existingobject._AppID;
            this._Path = existingobject._Path;
            this._Name = existingobject._Name;
            this._IsDefault = existingobject._IsDefault;
        }
        
        /// <summary>
        /// Stops at the first field that differs. Nullable fields match when both are null or both
        /// hold equal values. For example, _IsDefault null against false returns false.
        /// </summary>
        public virtual bool IsEqual(IPmAppTemplate existingobject) {
            if ((existingobject == null)) {
                return false;
            }
            if ((this._ID.HasValue != existingobject._ID.HasValue)) {
                return false;
            }
            else {
                if ((this._ID.HasValue && (this._ID.Value != existingobject._ID.Value))) {
                    return false;
                }
            }
            if ((this._CompanyID.HasValue != existingobject._CompanyID.HasValue)) {
                return false;
            }
            else {
                if ((this._CompanyID.HasValue && (this._CompanyID.Value != existingobject._CompanyID.Value))) {
                    return false;
                }
            }
            if ((this._AppID.HasValue != existingobject._AppID.HasValue)) {
                return false;
            }
            else {
                if ((this._AppID.HasValue && (this._AppID.Value != existingobject._AppID.Value))) {
                    return false;
                }
            }
            // Path and Name use the string == operator, which is ordinal and case-sensitive, and
            // null differs from "". So a Name of "Main" against "main" returns false.
            if ((this._Path != existingobject._Path)) {
                return false;
            }
            if ((this._Name != existingobject._Name)) {
                return false;
            }
            if ((this._IsDefault.HasValue != existingobject._IsDefault.HasValue)) {
                return false;
            }
            else {
                if ((this._IsDefault.HasValue && (this._IsDefault.Value != existingobject._IsDefault.Value))) {
                    return false;
                }
            }
            return true;
        }
        
        // From IPersistentObject With Row.
        public override void ParseRow(DataRow row) {
            // Each cast converts the object returned by GetRowValue. Null, or a value of exactly
            // the target type, succeeds; any other type throws InvalidCastException, including a
            // non-string value read for Path or Name.
            this._ID = ((System.Nullable<System.Guid>)(PersistentObject.GetRowValue(row, "ID")));
            this._CompanyID = ((System.Nullable<System.Guid>)(PersistentObject.GetRowValue(row, "CompanyID")));
            this._AppID = ((System.Nullable<System.Guid>)(PersistentObject.GetRowValue(row, "AppID")));
            this._Path = ((string)(PersistentObject.GetRowValue(row, "Path")));
            this._Name = ((string)(PersistentObject.GetRowValue(row, "Name")));
            this._IsDefault = ((System.Nullable<bool>)(PersistentObject.GetRowValue(row, "IsDefault")));
        }
        
        // From IPersistentObject with Reader.
        public override void ReadReader(PersistentObject item, ReaderWrapper reader) {
            ((PmAppTemplate)(item))._ID = ((System.Nullable<System.Guid>)(reader.GetField("ID")));
            ((PmAppTemplate)(item))._CompanyID = ((System.Nullable<System.Guid>)(reader.GetField("COMPANYID")));
            ((PmAppTemplate)(item))._AppID = ((System.Nullable<System.Guid>)(reader.GetField("APPID")));
            ((PmAppTemplate)(item))._Path = ((string)(reader.GetField("PATH")));
            ((PmAppTemplate)(item))._Name = ((string)(reader.GetField("NAME")));
            ((PmAppTemplate)(item))._IsDefault = ((System.Nullable<bool>)(reader.GetField("ISDEFAULT")));
        }
        
        // From ITable.
        public override DataRow ToRow(DataRow row) {
            // BeforeToRow runs before any column is set, and AfterToRow runs after all six. The
            // row passed in is the one returned.
            this.BeforeToRow(row);
            PersistentObject.SetRowValue(row, "ID", this._ID);
            PersistentObject.SetRowValue(row, "CompanyID", this._CompanyID);
            PersistentObject.SetRowValue(row, "AppID", this._AppID);
            PersistentObject.SetRowValue(row, "Path", this._Path);
            PersistentObject.SetRowValue(row, "Name", this._Name);
            PersistentObject.SetRowValue(row, "IsDefault", this._IsDefault);
            this.AfterToRow(row);
            return row;
        }
        
        // From IPersistentObject.
        public override void BuildDataParams() {
            // Starts a fresh dictionary on every call, discarding any earlier parameters. Each
            // entry is keyed by the same @ name used in the query texts, and its SourceColumn
            // names the DataRow column.
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter id_param = this.SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
            id_param.SourceColumn = "ID";
            this.DataParams.Add("@ID", id_param);
            IDbDataParameter companyid_param = this.SqlFactory.CreateParam("@CompanyID", System.Data.SqlDbType.UniqueIdentifier);
            companyid_param.SourceColumn = "CompanyID";
            this.DataParams.Add("@CompanyID", companyid_param);
            IDbDataParameter appid_param = this.SqlFactory.CreateParam("@AppID", System.Data.SqlDbType.UniqueIdentifier);
            appid_param.SourceColumn = "AppID";
            this.DataParams.Add("@AppID", appid_param);
            IDbDataParameter path_param = this.SqlFactory.CreateParam("@Path", System.Data.SqlDbType.NVarChar);
            path_param.SourceColumn = "Path";
            this.DataParams.Add("@Path", path_param);
            IDbDataParameter name_param = this.SqlFactory.CreateParam("@Name", System.Data.SqlDbType.NVarChar);
            name_param.SourceColumn = "Name";
            this.DataParams.Add("@Name", name_param);
            IDbDataParameter isdefault_param = this.SqlFactory.CreateParam("@IsDefault", System.Data.SqlDbType.Bit);
            isdefault_param.SourceColumn = "IsDefault";
            this.DataParams.Add("@IsDefault", isdefault_param);
        }
        
        // From IPersistentObject.
        public override void UpdateDataParameters(SqlParamDictionary paramlist) {
            // Looks up the values by the @ keys built in BuildDataParams; each key here has to
            // match one there.
            PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
            PersistentObject.SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
            PersistentObject.SetParameterValue(paramlist, "@AppID", this._AppID);
            PersistentObject.SetParameterValue(paramlist, "@Path", this._Path);
            PersistentObject.SetParameterValue(paramlist, "@Name", this._Name);
            PersistentObject.SetParameterValue(paramlist, "@IsDefault", this._IsDefault);
        }
        
        /// <summary>
        /// Copies the inherited state through InitializeObject, then the six column values through
        /// the interface overload. Copy() and Copy&lt;T&gt;() reach this overload because they pass
        /// this typed as PmAppTemplate.
        /// </summary>
        public virtual void Copy(PmAppTemplate existingobject) {
            this.InitializeObject(existingobject); // Copy Base Object's attributes
            this.Copy(((IPmAppTemplate)(existingobject)));
        }
        
        // Cloning Methods
        public virtual PmAppTemplate Copy() {
            PmAppTemplate v = new PmAppTemplate();
            v.Copy(this);
            return v;
        }
        
        /// <summary>
        /// T can be any subclass with a parameterless constructor. The new instance receives this
        /// object's inherited state and its six column values through Copy(PmAppTemplate).
        /// </summary>
        public virtual T Copy<T>() where T : PmAppTemplate, new() {
            T v = new T();
            v.Copy(this);
            return v;
        }
        
        /// <summary>
        /// Creates a new XmlSerializer for PmAppTemplate each time it is called.
        /// </summary>
        private XmlSerializer GetXmlSerializer() {
            return new XmlSerializer(typeof(PmAppTemplate));
        }
        
        public override void CopyDataFrom(PersistentObject existing) {
            // The interface cast means only the six column values are copied and InitializeObject
            // is skipped. A source that does not implement IPmAppTemplate throws
            // InvalidCastException.
            this.Copy(((IPmAppTemplate)(existing)));
        }
        
        public override PersistentObject GetCopy() {
            PmAppTemplate variable = new PmAppTemplate();
            variable.InitializeObject(this); // Copy Base Object's attributes
            // Copy(this) binds to Copy(PmAppTemplate), which calls InitializeObject once more
            // before copying the columns.
            variable.Copy(this);
            return variable;
        }
        
        /// <summary>
        /// A null copy casts to a null interface reference and yields false. A non-null object that
        /// does not implement IPmAppTemplate throws InvalidCastException.
        /// </summary>
        public override bool IsEqual(PersistentObject copy) {
            return IsEqual(((IPmAppTemplate)(copy)));
        }
    }
}
