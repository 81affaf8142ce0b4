/*
 * Maps one row of the OverlayPositionChange table, holding a store id, a device id and a long
 * change timestamp, onto a persistent object. The Column and Parameter attributes, the insert
 * text, the update set text and BuildDataParams all use the same three column names and @-prefixed
 * parameter names. Values come in through ParseRow from a DataRow or through ReadReader from a
 * reader. They go out through ToRow into a DataRow or through UpdateDataParameters into the
 * parameter dictionary. The Copy overloads, GetCopy, CopyDataFrom and IsEqual duplicate or compare
 * the three values and, in some paths, the base object's state as well.
 */
using PersistentLib;
using System;
using System.Data;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BririLor
{
    /// <summary>
    /// This is the default class that implements the OverlayPositionChange object.
    ///This class can be inherited for any customized implementation of the methods in it, but care must be taken to
    ///choose the correct static method to be called.
    /// </summary>
    [Serializable]
    [Table("OverlayPositionChange")]
    public class OverlayPositionChange : PersistentTable, IOverlayPositionChange
    {
        /// <summary>
        /// The column list and the @ parameter names here must stay in step with the keys added in
        /// BuildDataParams and filled in UpdateDataParameters.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into OverlayPositionChange ( StoreID," +
            " DeviceID, ChangeTimestamp) Values ( @StoreID, @DeviceID, @ChangeTimestamp )";
        /// <summary>
        /// Holds only the column assignments for an update, with no table name and no condition.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "StoreID = @StoreID, DeviceID = @DeviceID, ChangeTimestamp " +
            "= @ChangeTimestamp";

        protected Guid? _p_storeid;
        protected Guid? _p_deviceid;
        /// <summary>
        /// Stored as a 64-bit integer and mapped to SqlDbType.BigInt below.
        /// </summary>
        protected long? _p_changetimestamp;

        [Column("StoreID", typeof(Guid?), false)]
        [Parameter("@StoreID", SqlDbType.UniqueIdentifier, "StoreID")]
        public virtual Guid? _StoreID
        {
            get { return _p_storeid; }
            set { SendPropertyChanging("_StoreID", value); _p_storeid = value; SendPropertyChanged("_StoreID"); }
        }

        [Column("DeviceID", typeof(Guid?), false)]
        [Parameter("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
        public virtual Guid? _DeviceID
        {
            get { return _p_deviceid; }
            set { SendPropertyChanging("_DeviceID", value); _p_deviceid = value; SendPropertyChanged("_DeviceID"); }
        }

        [Column("ChangeTimestamp", typeof(long?), false)]
        [Parameter("@ChangeTimestamp", SqlDbType.BigInt, "ChangeTimestamp")]
        public virtual long? _ChangeTimestamp
        {
            get { return _p_changetimestamp; }
            set { SendPropertyChanging("_ChangeTimestamp", (object)value); _p_changetimestamp = value; SendPropertyChanged("_ChangeTimestamp"); }
        }

        public override string PhysicalTableName
        {
            get { return "OverlayPositionChange"; }
        }

        public override string InsertCommandText
        {
            get { return DefaultInsertQuery; }
        }

        public override string UpdateCommandSetText
        {
            get { return DefaultUpdateSetQuery; }
        }

        /// <summary>
        /// Writes the three backing fields directly from another instance, so no change
        /// notification is raised; a null source leaves this object unchanged.
        /// </summary>
        protected virtual void InternalCopy(OverlayPositionChange existingobject)
        {
            if (existingobject == null)
                return;
            _p_storeid = existingobject._p_storeid;
            _p_deviceid = existingobject._p_deviceid;
            _p_changetimestamp = existingobject._p_changetimestamp;
        }

        /// <summary>
        /// Assigns through the virtual setters, so each of the three values raises its changing and
        /// changed notification. A null source returns without changes.
        /// </summary>
        public virtual void Copy(IOverlayPositionChange existingobject)
        {
            if (existingobject == null)
                return;
            _StoreID = existingobject._StoreID;
            _DeviceID = existingobject._DeviceID;
            _ChangeTimestamp = existingobject._ChangeTimestamp;
        }

        /// <summary>
        /// Compares only the three mapped values, using lifted nullable equality in which two nulls
        /// are equal.
        /// </summary>
        public virtual bool IsEqual(IOverlayPositionChange existingobject)
        {
            if (existingobject == null)
                return false;
            if (_StoreID != existingobject._StoreID)
                return false;
            if (_DeviceID != existingobject._DeviceID)
                return false;
            if (_ChangeTimestamp != existingobject._ChangeTimestamp)
                return false;
            return true;
        }

        /// <summary>
        /// The casts are unboxing conversions, so GetRowValue must return null or a boxed value of
        /// exactly Guid or long; a boxed int for ChangeTimestamp would throw InvalidCastException.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            _StoreID = (Guid?)GetRowValue(row, "StoreID");
            _DeviceID = (Guid?)GetRowValue(row, "DeviceID");
            _ChangeTimestamp = (long?)GetRowValue(row, "ChangeTimestamp");
        }

        /// <summary>
        /// Fills the item passed in rather than this instance, reading the upper-case field names;
        /// an item of another type throws InvalidCastException at the cast.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((OverlayPositionChange)item)._StoreID = (Guid?)reader.GetField("STOREID");
            ((OverlayPositionChange)item)._DeviceID = (Guid?)reader.GetField("DEVICEID");
            ((OverlayPositionChange)item)._ChangeTimestamp = (long?)reader.GetField("CHANGETIMESTAMP");
        }

        /// <summary>
        /// Runs the base BeforeToRow hook, writes the three values, then runs AfterToRow through
        /// virtual dispatch, so a subclass override of AfterToRow sees the filled row.
        /// </summary>
        public override DataRow ToRow(DataRow row)
        {
            base.BeforeToRow(row);
            SetRowValue(row, "StoreID", _StoreID);
            SetRowValue(row, "DeviceID", _DeviceID);
            SetRowValue(row, "ChangeTimestamp", _ChangeTimestamp);
            this.AfterToRow(row);
            return row;
        }

        /// <summary>
        /// Replaces any earlier DataParams with a new dictionary keyed by parameter name, and gives
        /// each parameter the SourceColumn of its table column.
        /// </summary>
        public override void BuildDataParams()
        {
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter dpStoreID = SqlFactory.CreateParam("@StoreID", SqlDbType.UniqueIdentifier);
            dpStoreID.SourceColumn = "StoreID";
            DataParams.Add("@StoreID", dpStoreID);
            IDbDataParameter dpDeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            dpDeviceID.SourceColumn = "DeviceID";
            DataParams.Add("@DeviceID", dpDeviceID);
            IDbDataParameter dpChangeTimestamp = SqlFactory.CreateParam("@ChangeTimestamp", SqlDbType.BigInt);
            dpChangeTimestamp.SourceColumn = "ChangeTimestamp";
            DataParams.Add("@ChangeTimestamp", dpChangeTimestamp);
        }

        /// <summary>
        /// Writes the current values into the dictionary passed in, under the same three keys that
        /// BuildDataParams creates.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@StoreID", _StoreID);
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
            SetParameterValue(paramlist, "@ChangeTimestamp", _ChangeTimestamp);
        }

        /// <summary>
        /// Initializes the base object's state from the source first, then copies the three values
        /// through the setters.
        /// </summary>
        public virtual void Copy(OverlayPositionChange existingobject)
        {
            base.InitializeObject(existingobject);
            Copy((IOverlayPositionChange)existingobject);
        }

        /// <summary>
        /// Because this is an OverlayPositionChange, newobject.Copy(this) resolves to the overload
        /// above, so the base state is copied as well as the three values.
        /// </summary>
        public virtual OverlayPositionChange Copy()
        {
            OverlayPositionChange newobject = new OverlayPositionChange();
            newobject.Copy(this);
            return newobject;
        }

        /// <summary>
        /// Lets a caller get a subclass instance; the call again resolves to the
        /// OverlayPositionChange overload.
        /// </summary>
        public virtual T Copy<T>() where T : OverlayPositionChange, new()
        {
            T newobject = new T();
            newobject.Copy(this);
            return newobject;
        }

        /// <summary>
        /// Builds a new serializer for OverlayPositionChange on each call; nothing is cached.
        /// </summary>
        private XmlSerializer GetXmlSerializer()
        {
            XmlSerializer serializer;
            serializer = new XmlSerializer(typeof(OverlayPositionChange));
            return serializer;
        }

        /// <summary>
        /// Copies only the three values through the interface, without InitializeObject; a source
        /// that does not implement IOverlayPositionChange throws InvalidCastException.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            this.Copy((IOverlayPositionChange)existing);
        }

        /// <summary>
        /// Both InitializeObject and Copy(this) run on the new object, and Copy(this) resolves to
        /// the overload that also calls InitializeObject.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            OverlayPositionChange copydata = new OverlayPositionChange();
            copydata.InitializeObject(this);
            copydata.Copy(this);
            return copydata;
        }

        /// <summary>
        /// Compares only the three mapped values; a null argument casts to null and yields false.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return this.IsEqual((IOverlayPositionChange)copy);
        }

        public enum Fields
        {
            _StoreID,
            _DeviceID,
            _ChangeTimestamp,
        }
    }
}
