/*
 * Holds eight nullable values for an ISensor record on a BaseTable. Each property setter raises a
 * changing notification before it writes its backing field and a changed notification after. The
 * class copies these values from any ISensor, either silently through the fields or with
 * notifications through the setters, and compares them field by field. There is no row mapping or
 * SQL here, and the ID is a Guid rather than the int used by the SensorSel types.
 */
namespace BririLor
{
    using PersistentLib;
    using System;
	using System.Xml.Serialization;



    public class Sensor_Base : BaseTable, ISensor
    {
        #region Definition
        #region Fields
        /// <summary>
        /// Numbers the eight values in the order they are declared, copied and compared below.
        /// </summary>
        public enum Fields
        {
            _ID = 0,
            _BranchID = 1,
            _Name = 2,
            _DeviceId = 3,
            _Bidirectional = 4,
            _ReverseInOut = 5,
            _IntervalLength = 6,
            _Notes = 7
        }
        #endregion
        #region	Base Fields
        protected Guid? _p_id;
        protected Guid? _p_branchid;
        protected string _p_name;
        protected string _p_deviceid;
        /// <summary>
        /// Both flags are bool?, so each has three states, and null is distinct from false in
        /// IsEqual.
        /// </summary>
        protected bool? _p_bidirectional;
        protected bool? _p_reverseinout;
        protected int? _p_intervallength;
        protected string _p_notes;
        #endregion
        #region	Base Properties

        public virtual Guid? _ID
        {
            get { return _p_id; }
            set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
        }
        public virtual Guid? _BranchID
        {
            get { return _p_branchid; }
            set { SendPropertyChanging("_BranchID", value); _p_branchid = value; SendPropertyChanged("_BranchID"); }
        }
        public virtual string _Name
        {
            get { return _p_name; }
            set { SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); }
        }
        public virtual string _DeviceId
        {
            get { return _p_deviceid; }
            set { SendPropertyChanging("_DeviceId", value); _p_deviceid = value; SendPropertyChanged("_DeviceId"); }
        }
        public virtual bool? _Bidirectional
        {
            get { return _p_bidirectional; }
            set { SendPropertyChanging("_Bidirectional", value); _p_bidirectional = value; SendPropertyChanged("_Bidirectional"); }
        }
        public virtual bool? _ReverseInOut
        {
            get { return _p_reverseinout; }
            set { SendPropertyChanging("_ReverseInOut", value); _p_reverseinout = value; SendPropertyChanged("_ReverseInOut"); }
        }
        public virtual int? _IntervalLength
        {
            get { return _p_intervallength; }
            set { SendPropertyChanging("_IntervalLength", value); _p_intervallength = value; SendPropertyChanged("_IntervalLength"); }
        }
        public virtual string _Notes
        {
            get { return _p_notes; }
            set { SendPropertyChanging("_Notes", value); _p_notes = value; SendPropertyChanged("_Notes"); }
        }
        #endregion
        #endregion
        #region Initialization
        /// <summary>
        /// Copies all eight backing fields without notifications; a null source leaves every field
        /// as it was.
        /// </summary>
        protected virtual void InternalCopy(Sensor_Base existingobject)
        {
            if (null == existingobject) return;

            _p_id = existingobject._p_id;
            _p_branchid = existingobject._p_branchid;
            _p_name = existingobject._p_name;
            _p_deviceid = existingobject._p_deviceid;
            _p_bidirectional = existingobject._p_bidirectional;
            _p_reverseinout = existingobject._p_reverseinout;
            _p_intervallength = existingobject._p_intervallength;
            _p_notes = existingobject._p_notes;
        }

        /// <summary>
        /// Raises eight pairs of notifications, one per setter, even for values that match; a null
        /// source is ignored.
        /// </summary>
        public virtual void Copy(ISensor existingobject)
        {
            if (null == existingobject) return;

            _ID = existingobject._ID;
            _BranchID = existingobject._BranchID;
            _Name = existingobject._Name;
            _DeviceId = existingobject._DeviceId;
            _Bidirectional = existingobject._Bidirectional;
            _ReverseInOut = existingobject._ReverseInOut;
            _IntervalLength = existingobject._IntervalLength;
            _Notes = existingobject._Notes;

        }
        /// <summary>
        /// Returns false at the first difference and false for a null argument. For example, two
        /// sensors that are the same except that _Bidirectional is false on one and null on the
        /// other compare unequal, because a lifted != treats null and false as different.
        /// </summary>
        public virtual bool IsEqual(ISensor existingobject)
        {
            if (null == existingobject) return false;

            if (_ID != existingobject._ID)
                return false;
            if (_BranchID != existingobject._BranchID)
                return false;
            if (_Name != existingobject._Name)
                return false;
            if (_DeviceId != existingobject._DeviceId)
                return false;
            if (_Bidirectional != existingobject._Bidirectional)
                return false;
            if (_ReverseInOut != existingobject._ReverseInOut)
                return false;
            if (_IntervalLength != existingobject._IntervalLength)
                return false;
            // String == is ordinal and case-sensitive, and a null note differs from an empty one.
            if (_Notes != existingobject._Notes)
                return false;

            return true;
        }
        #endregion
    }
}
