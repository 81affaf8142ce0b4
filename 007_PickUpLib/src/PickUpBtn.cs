/*
 * Holds one row of the PickUpBtn table as six column values and moves them between the record and
 * ADO.NET. Values come in through ParseRow from a DataRow, through ReadReader from a
 * ReaderWrapper, or through Copy from another IPickUpBtn. They go out through ToRow into a
 * DataRow, and through UpdateDataParameters into the dictionary that BuildDataParams fills under
 * the same keys. Every setter calls SendPropertyChanging and SendPropertyChanged around its
 * assignment, so each of these paths goes through the change notifications.
 */
using System;
using System.Data;

using PersistentLib;

namespace PickUpLib
{
    /// <summary>
    /// Maps to the PickUpBtn table: one registered pick-up button, keyed by its code.
    /// </summary>
    [Serializable()]
    [PersistentLib.Table("PickUpBtn")]
    public class PickUpBtn : PersistentTable, IPickUpBtn
    {
        /// <summary>
        /// The members match the six property names one for one, in the same order as the columns
        /// below.
        /// </summary>
        public enum Fields
        {
            _ButtonID,
            _Timestamp,
            _UsedTimestamp,
            _CompanyID,
            _BranchID,
            _DeviceID
        }

        /// <summary>
        /// These backing fields are written only by the property setters, since every other method
        /// here assigns through the properties.
        /// </summary>
        protected string _p_buttonid;
        protected DateTime? _p_timestamp;
        protected DateTime? _p_usedtimestamp;
        protected Guid? _p_companyid;
        protected Guid? _p_branchid;
        protected Guid? _p_deviceid;

        [PersistentLib.Column("ButtonID", typeof(string), 50)]
        [PersistentLib.Parameter("@ButtonID", SqlDbType.NVarChar, 50, "ButtonID")]
        public virtual string _ButtonID
        {
            get { return _p_buttonid; }
            set
            {
                // The setter does not compare against the old value, so assigning the same value
                // still raises both events. PropertyChanging receives the new value while the
                // field still holds the old one.
                SendPropertyChanging("_ButtonID", value);
                _p_buttonid = value;
                SendPropertyChanged("_ButtonID");
            }
        }

        [PersistentLib.Column("Timestamp", typeof(DateTime?), false)]
        [PersistentLib.Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
        public virtual DateTime? _Timestamp
        {
            get { return _p_timestamp; }
            set
            {
                SendPropertyChanging("_Timestamp", value);
                _p_timestamp = value;
                SendPropertyChanged("_Timestamp");
            }
        }

        [PersistentLib.Column("UsedTimestamp", typeof(DateTime?), false)]
        [PersistentLib.Parameter("@UsedTimestamp", SqlDbType.DateTime, "UsedTimestamp")]
        public virtual DateTime? _UsedTimestamp
        {
            get { return _p_usedtimestamp; }
            set
            {
                SendPropertyChanging("_UsedTimestamp", value);
                _p_usedtimestamp = value;
                SendPropertyChanged("_UsedTimestamp");
            }
        }

        [PersistentLib.Column("CompanyID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
        public virtual Guid? _CompanyID
        {
            get { return _p_companyid; }
            set
            {
                SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }

        [PersistentLib.Column("BranchID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
        public virtual Guid? _BranchID
        {
            get { return _p_branchid; }
            set
            {
                SendPropertyChanging("_BranchID", value);
                _p_branchid = value;
                SendPropertyChanged("_BranchID");
            }
        }

        [PersistentLib.Column("DeviceID", typeof(Guid?), false)]
        [PersistentLib.Parameter("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
        public virtual Guid? _DeviceID
        {
            get { return _p_deviceid; }
            set
            {
                SendPropertyChanging("_DeviceID", value);
                _p_deviceid = value;
                SendPropertyChanged("_DeviceID");
            }
        }

        /// <summary>
        /// This name is the same one the Table attribute gives the class.
        /// </summary>
        public override string PhysicalTableName
        {
            get { return "PickUpBtn"; }
        }

        public virtual void Copy(IPickUpBtn existingobject)
        {
            // A null source leaves this record unchanged. Otherwise each assignment goes through a
            // setter and raises that property's events.
            if (existingobject == null) return;
            _ButtonID = existingobject._ButtonID;
            _Timestamp = existingobject._Timestamp;
            _UsedTimestamp = existingobject._UsedTimestamp;
            _CompanyID = existingobject._CompanyID;
            _BranchID = existingobject._BranchID;
            _DeviceID = existingobject._DeviceID;
        }

        public virtual bool IsEqual(IPickUpBtn existingobject)
        {
            if (existingobject == null) return false;
            // String != is ordinal and case-sensitive, so "A1" and "a1" count as different. The
            // nullable comparisons treat two nulls as equal and a null against a value as
            // different. A _Timestamp of null against null passes, while null against a date
            // returns false.
            if (_ButtonID != existingobject._ButtonID) return false;
            if (_Timestamp != existingobject._Timestamp) return false;
            if (_UsedTimestamp != existingobject._UsedTimestamp) return false;
            if (_CompanyID != existingobject._CompanyID) return false;
            if (_BranchID != existingobject._BranchID) return false;
            if (_DeviceID != existingobject._DeviceID) return false;
            return true;
        }

        public override void ParseRow(DataRow row)
        {
            // Columns are looked up in mixed case here, while ReadReader uses upper-case names.
            // Each cast needs the value to be null or of the property's type, or it throws.
            _ButtonID = (string)GetRowValue(row, "ButtonID");
            _Timestamp = (DateTime?)GetRowValue(row, "Timestamp");
            _UsedTimestamp = (DateTime?)GetRowValue(row, "UsedTimestamp");
            _CompanyID = (Guid?)GetRowValue(row, "CompanyID");
            _BranchID = (Guid?)GetRowValue(row, "BranchID");
            _DeviceID = (Guid?)GetRowValue(row, "DeviceID");
        }

        /// <summary>
        /// The values are written to item, not to this, and item is cast to PickUpBtn for every
        /// column. A PersistentObject of another type throws InvalidCastException.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((PickUpBtn)item)._ButtonID = (string)reader.GetField("BUTTONID");
            ((PickUpBtn)item)._Timestamp = (DateTime?)reader.GetField("TIMESTAMP");
            ((PickUpBtn)item)._UsedTimestamp = (DateTime?)reader.GetField("USEDTIMESTAMP");
            ((PickUpBtn)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
            ((PickUpBtn)item)._BranchID = (Guid?)reader.GetField("BRANCHID");
            ((PickUpBtn)item)._DeviceID = (Guid?)reader.GetField("DEVICEID");
        }

        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow and AfterToRow bracket the six writes, and the row passed in is returned
            // after it has been filled.
            BeforeToRow(row);
            SetRowValue(row, "ButtonID", _ButtonID);
            SetRowValue(row, "Timestamp", _Timestamp);
            SetRowValue(row, "UsedTimestamp", _UsedTimestamp);
            SetRowValue(row, "CompanyID", _CompanyID);
            SetRowValue(row, "BranchID", _BranchID);
            SetRowValue(row, "DeviceID", _DeviceID);
            AfterToRow(row);
            return row;
        }

        public override void BuildDataParams()
        {
            // Each run replaces any earlier dictionary with a new one. Every key is the parameter
            // name itself, which is also the key UpdateDataParameters uses. SourceColumn links
            // each parameter to its DataRow column.
            DataParams = new SqlParamDictionary();

            IDbDataParameter p_ButtonID = SqlFactory.CreateParam("@ButtonID", SqlDbType.NVarChar);
            p_ButtonID.SourceColumn = "ButtonID";
            DataParams.Add("@ButtonID", p_ButtonID);

            IDbDataParameter p_Timestamp = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
            p_Timestamp.SourceColumn = "Timestamp";
            DataParams.Add("@Timestamp", p_Timestamp);

            IDbDataParameter p_UsedTimestamp = SqlFactory.CreateParam("@UsedTimestamp", SqlDbType.DateTime);
            p_UsedTimestamp.SourceColumn = "UsedTimestamp";
            DataParams.Add("@UsedTimestamp", p_UsedTimestamp);

            IDbDataParameter p_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            p_CompanyID.SourceColumn = "CompanyID";
            DataParams.Add("@CompanyID", p_CompanyID);

            IDbDataParameter p_BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            p_BranchID.SourceColumn = "BranchID";
            DataParams.Add("@BranchID", p_BranchID);

            IDbDataParameter p_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            p_DeviceID.SourceColumn = "DeviceID";
            DataParams.Add("@DeviceID", p_DeviceID);
        }

        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Writes the current property values into the dictionary under the keys that
            // BuildDataParams created. The values are read at the moment of the call, so any later
            // property change is not carried into the parameters.
            SetParameterValue(paramlist, "@ButtonID", _ButtonID);
            SetParameterValue(paramlist, "@Timestamp", _Timestamp);
            SetParameterValue(paramlist, "@UsedTimestamp", _UsedTimestamp);
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        }

        public override void CopyDataFrom(PersistentObject existing)
        {
            // A null argument casts to null, and Copy then does nothing. An object that does not
            // implement IPickUpBtn throws InvalidCastException.
            Copy((IPickUpBtn)existing);
        }

        public override PersistentObject GetCopy()
        {
            PickUpBtn obj = new PickUpBtn();
            // InitializeObject runs before Copy, so whatever it sets, the six column values end up
            // matching this record.
            obj.InitializeObject(this);
            obj.Copy(this);
            return obj;
        }

        public override bool IsEqual(PersistentObject copy)
        {
            // A null copy casts to null, and the typed IsEqual then returns false.
            return IsEqual((IPickUpBtn)copy);
        }
    }
}
