/*
 * Holds the DeviceID and PmAppPacketID pair as nullable Guids with notifying setters and no SQL
 * mapping of its own. InternalCopy copies the backing fields without notifications, and Copy
 * copies through the setters. IsEqual treats two nulls as equal and a null against a value as
 * different.
 */
namespace BririLor {
    using System;
    
    
    public class PmAppPacketDevice_Base : PersistentLib.BaseTable, IPmAppPacketDevice {
        
        protected System.Nullable<System.Guid> _p_deviceid;
        
        protected System.Nullable<System.Guid> _p_pmapppacketid;
        
        public virtual System.Nullable<System.Guid> _DeviceID {
            get {
                return _p_deviceid;
            }
            set {
                // SendPropertyChanging is called before the store and SendPropertyChanged after
                // it, in both setters of this class.
                SendPropertyChanging("_DeviceID", value);
                _p_deviceid = value;
                SendPropertyChanged("_DeviceID");
            }
        }
        
        public virtual System.Nullable<System.Guid> _PmAppPacketID {
            get {
                return _p_pmapppacketid;
            }
            set {
                SendPropertyChanging("_PmAppPacketID", value);
                _p_pmapppacketid = value;
                SendPropertyChanged("_PmAppPacketID");
            }
        }
        
        /// <summary>
        /// Direct field copy that skips the setters, so no change is reported. A null argument does
        /// nothing.
        /// </summary>
        protected virtual void InternalCopy(PmAppPacketDevice_Base existingobject) {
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
            this._DeviceID = existingobject._DeviceID;
            this._PmAppPacketID = existingobject._PmAppPacketID;
        }
        
        /// <summary>
        /// Returns false for a null argument or at the first mismatch. For example, a DeviceID that
        /// is set on one side and null on the other fails the HasValue check.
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
        
        /// <summary>
        /// The members take the values 0 and 1, following property declaration order.
        /// </summary>
        public enum Fields {
            
            _DeviceID,
            
            _PmAppPacketID,
        }
    }
}
