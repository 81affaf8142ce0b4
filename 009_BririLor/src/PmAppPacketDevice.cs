/*
 * Maps one row of the PmAppPacketDevice table, a pair of nullable Guids named DeviceID and
 * PmAppPacketID, to an object and back. ParseRow and ReadReader fill the properties from a DataRow
 * or a reader, and ToRow writes them into a DataRow. BuildDataParams creates the @DeviceID and
 * @PmAppPacketID parameters named in the insert and update texts, and UpdateDataParameters fills a
 * dictionary under those keys. The Copy overloads, GetCopy and CopyDataFrom duplicate the values;
 * the routes typed to the class also call InitializeObject for the inherited state. Column names,
 * parameter names and query texts must stay in step across all these members.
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
    
    [Table("PmAppPacketDevice")]
    [Serializable()]
    public class PmAppPacketDevice : PersistentTable, IPmAppPacketDevice {
        
        
        #region Fields Definition
        
        protected static string DefaultInsertQuery = "Insert into PmAppPacketDevice ( DeviceID, PmAppPacketID) Values ( @DeviceID, @PmAppPacketID" +
            " )";
        
        /// <summary>
        /// Holds only the SET assignments, with no table name and no WHERE clause.
        /// UpdateCommandSetText returns it unchanged.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "DeviceID = @DeviceID, PmAppPacketID = @PmAppPacketID";
        
        protected System.Nullable<System.Guid> _p_deviceid;
        
        protected System.Nullable<System.Guid> _p_pmapppacketid;
        
        #endregion
        
        public enum Fields {
            
            _DeviceID,
            
            _PmAppPacketID,
        }
        
        /* Interface properties */
        #region DeviceID
        [PersistentLib.ColumnAttribute("DeviceID", typeof(System.Nullable<System.Guid>), false)]
        [PersistentLib.ParameterAttribute("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
        public virtual System.Nullable<System.Guid> _DeviceID {
            get {
                return this._p_deviceid;
            }
            set {
                this.SendPropertyChanging("_DeviceID", value);
                this._p_deviceid = value;
                this.SendPropertyChanged("_DeviceID");
            }
        }
        #endregion
        #region PmAppPacketID
        /// <summary>
        /// The column name ties this property to ParseRow and ToRow, and the parameter name ties it
        /// to BuildDataParams, UpdateDataParameters and both query texts. Renaming either one means
        /// renaming it in all of those places.
        /// </summary>
        [PersistentLib.ColumnAttribute("PmAppPacketID", typeof(System.Nullable<System.Guid>), false)]
        [PersistentLib.ParameterAttribute("@PmAppPacketID", SqlDbType.UniqueIdentifier, "PmAppPacketID")]
        public virtual System.Nullable<System.Guid> _PmAppPacketID {
            get {
                return this._p_pmapppacketid;
            }
            set {
                this.SendPropertyChanging("_PmAppPacketID", value);
                this._p_pmapppacketid = value;
                this.SendPropertyChanged("_PmAppPacketID");
            }
        }
        #endregion
        
        /* Class Methods */
        public override string PhysicalTableName {
            // This literal matches the Table attribute on the class, but the two are separate
            // strings.
            get {
                return "PmAppPacketDevice";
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
        /// Copies the two backing fields directly, skipping the setters and their notifications. A
        /// null argument does nothing.
        /// </summary>
        protected virtual void InternalCopy(PmAppPacketDevice existingobject) {
            if ((existingobject == null)) {
                return;
            }
            this._p_deviceid = existingobject._p_deviceid;
            this._p_pmapppacketid = existingobject._p_pmapppacketid;
        }
        
        public virtual void Copy(IPmAppPacketDevice existingobject) {
            if ((existingobject == null)) {
                return;
            }
            // Goes through the setters, so each of the two assignments raises the changing and
            // changed calls.
            this._DeviceID = existingobject._DeviceID;
            this._PmAppPacketID = existingobject._PmAppPacketID;
        }
        
        /// <summary>
        /// Two nulls match, and a null against a Guid does not. For example, if both DeviceIDs are
        /// null and the PmAppPacketIDs are equal, the result is true.
        /// </summary>
        public virtual bool IsEqual(IPmAppPacketDevice existingobject) {
            if ((existingobject == null)) {
                return false;
            }
            if ((this._DeviceID.HasValue != existingobject._DeviceID.HasValue)) {
                return false;
            }
            else {
                if ((this._DeviceID.HasValue && (this._DeviceID.Value != existingobject._DeviceID.Value))) {
                    return false;
                }
            }
            if ((this._PmAppPacketID.HasValue != existingobject._PmAppPacketID.HasValue)) {
                return false;
            }
            else {
                if ((this._PmAppPacketID.HasValue && (this._PmAppPacketID.Value != existingobject._PmAppPacketID.Value))) {
                    return false;
                }
            }
            return true;
        }
        
        // From IPersistentObject With Row.
        public override void ParseRow(DataRow row) {
            // Each cast unboxes the object returned by GetRowValue. It succeeds for null or a
            // boxed Guid, and throws InvalidCastException for any other type.
            this._DeviceID = ((System.Nullable<System.Guid>)(PersistentObject.GetRowValue(row, "DeviceID")));
            this._PmAppPacketID = ((System.Nullable<System.Guid>)(PersistentObject.GetRowValue(row, "PmAppPacketID")));
        }
        
        // From IPersistentObject with Reader.
        public override void ReadReader(PersistentObject item, ReaderWrapper reader) {
            ((PmAppPacketDevice)(item))._DeviceID = ((System.Nullable<System.Guid>)(reader.GetField("DEVICEID")));
            ((PmAppPacketDevice)(item))._PmAppPacketID = ((System.Nullable<System.Guid>)(reader.GetField("PMAPPPACKETID")));
        }
        
        // From ITable.
        public override DataRow ToRow(DataRow row) {
            // BeforeToRow and AfterToRow bracket the column writes, and the same row instance that
            // was passed in is returned.
            this.BeforeToRow(row);
            PersistentObject.SetRowValue(row, "DeviceID", this._DeviceID);
            PersistentObject.SetRowValue(row, "PmAppPacketID", this._PmAppPacketID);
            this.AfterToRow(row);
            return row;
        }
        
        // From IPersistentObject.
        public override void BuildDataParams() {
            // Replaces DataParams with a fresh dictionary on each call. Each parameter is keyed by
            // its @ name, and its SourceColumn names the DataRow column that ToRow writes.
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter deviceid_param = this.SqlFactory.CreateParam("@DeviceID", System.Data.SqlDbType.UniqueIdentifier);
            deviceid_param.SourceColumn = "DeviceID";
            this.DataParams.Add("@DeviceID", deviceid_param);
            IDbDataParameter pmapppacketid_param = this.SqlFactory.CreateParam("@PmAppPacketID", System.Data.SqlDbType.UniqueIdentifier);
            pmapppacketid_param.SourceColumn = "PmAppPacketID";
            this.DataParams.Add("@PmAppPacketID", pmapppacketid_param);
        }
        
        // From IPersistentObject.
        public override void UpdateDataParameters(SqlParamDictionary paramlist) {
            // Looks up the values by these keys, which match the ones BuildDataParams adds.
            PersistentObject.SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
            PersistentObject.SetParameterValue(paramlist, "@PmAppPacketID", this._PmAppPacketID);
        }
        
        /// <summary>
        /// Copies the inherited object state through InitializeObject, then the two column values
        /// through the interface overload. Copy() and Copy&lt;T&gt;() bind to this overload because
        /// they pass this typed as PmAppPacketDevice.
        /// </summary>
        public virtual void Copy(PmAppPacketDevice existingobject) {
            this.InitializeObject(existingobject); // Copy Base Object's attributes
            this.Copy(((IPmAppPacketDevice)(existingobject)));
        }
        
        // Cloning Methods
        public virtual PmAppPacketDevice Copy() {
            PmAppPacketDevice v = new PmAppPacketDevice();
            v.Copy(this);
            return v;
        }
        
        public virtual T Copy<T>() where T : PmAppPacketDevice, new() {
            T v = new T();
            v.Copy(this);
            return v;
        }
        
        private XmlSerializer GetXmlSerializer() {
            // Builds a new XmlSerializer for this type on every call.
            return new XmlSerializer(typeof(PmAppPacketDevice));
        }
        
        public override void CopyDataFrom(PersistentObject existing) {
            // Casts to the interface, so only the two column values are copied and
            // InitializeObject is not called. An object that does not implement IPmAppPacketDevice
            // throws InvalidCastException.
            this.Copy(((IPmAppPacketDevice)(existing)));
        }
        
        public override PersistentObject GetCopy() {
            PmAppPacketDevice variable = new PmAppPacketDevice();
            variable.InitializeObject(this); // Copy Base Object's attributes
            // Copy(this) binds to Copy(PmAppPacketDevice), which calls InitializeObject a second
            // time before copying the two columns.
            variable.Copy(this);
            return variable;
        }
        
        /// <summary>
        /// A null copy casts to a null interface reference and returns false. A non-null object
        /// that does not implement IPmAppPacketDevice throws InvalidCastException.
        /// </summary>
        public override bool IsEqual(PersistentObject copy) {
            return IsEqual(((IPmAppPacketDevice)(copy)));
        }
    }
}
