/*
 * Holds one record's ten values (three nullable Guids, four strings, a nullable int and two
 * nullable bools) in protected backing fields. Each value is exposed through a virtual property
 * whose setter calls SendPropertyChanging with the new value, stores it, then calls
 * SendPropertyChanged. Values move between instances by two routes: InternalCopy writes the
 * backing fields directly, while Copy goes through the setters so each field raises the
 * changing/changed pair. IsEqual compares all ten values in declaration order and stops at the
 * first difference. The nested Fields enum lists the same ten names in that order.
 */
namespace BririLor {
    using System;
    
    
    public class PmAppData_Base : PersistentLib.BaseTable, IPmAppData {
        
        /// <summary>
        /// The backing fields are protected so that InternalCopy can read another instance's
        /// values, and so that subclasses can set them without going through the notifying setters.
        /// </summary>
        protected System.Nullable<System.Guid> _p_id;
        
        protected System.Nullable<System.Guid> _p_appcontentid;
        
        protected string _p_type;
        
        protected string _p_value;
        
        protected System.Nullable<System.Guid> _p_appobjectid;
        
        protected System.Nullable<bool> _p_isfile;
        
        protected string _p_name;
        
        protected string _p_hash;
        
        protected System.Nullable<int> _p_no;
        
        protected System.Nullable<bool> _p_ispacketmedia;
        
        public virtual System.Nullable<System.Guid> _ID {
            get {
                return _p_id;
            }
            set {
                // SendPropertyChanging runs before the field changes and SendPropertyChanged runs
                // after. During the first call the getter still returns the old value. Every
                // setter in this class keeps this order.
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }
        
        public virtual System.Nullable<System.Guid> _AppContentID {
            get {
                return _p_appcontentid;
            }
            set {
                SendPropertyChanging("_AppContentID", value);
                _p_appcontentid = value;
                SendPropertyChanged("_AppContentID");
            }
        }
        
        public virtual string _Type {
            get {
                return _p_type;
            }
            set {
                SendPropertyChanging("_Type", ((object)(value)));
                _p_type = value;
                SendPropertyChanged("_Type");
            }
        }
        
        public virtual string _Value {
            get {
                return _p_value;
            }
            set {
                SendPropertyChanging("_Value", ((object)(value)));
                _p_value = value;
                SendPropertyChanged("_Value");
            }
        }
        
        public virtual System.Nullable<System.Guid> _AppObjectID {
            get {
                return _p_appobjectid;
            }
            set {
                SendPropertyChanging("_AppObjectID", value);
                _p_appobjectid = value;
                SendPropertyChanged("_AppObjectID");
            }
        }
        
        public virtual System.Nullable<bool> _IsFile {
            get {
                return _p_isfile;
            }
            set {
                SendPropertyChanging("_IsFile", ((object)(value)));
                _p_isfile = value;
                SendPropertyChanged("_IsFile");
            }
        }
        
        public virtual string _Name {
            get {
                return _p_name;
            }
            set {
                SendPropertyChanging("_Name", ((object)(value)));
                _p_name = value;
                SendPropertyChanged("_Name");
            }
        }
        
        public virtual string _Hash {
            get {
                return _p_hash;
            }
            set {
                SendPropertyChanging("_Hash", ((object)(value)));
                _p_hash = value;
                SendPropertyChanged("_Hash");
            }
        }
        
        public virtual System.Nullable<int> _No {
            get {
                return _p_no;
            }
            set {
                SendPropertyChanging("_No", value);
                _p_no = value;
                SendPropertyChanged("_No");
            }
        }
        
        public virtual System.Nullable<bool> _IsPacketMedia {
            get {
                return _p_ispacketmedia;
            }
            set {
                SendPropertyChanging("_IsPacketMedia", ((object)(value)));
                _p_ispacketmedia = value;
                SendPropertyChanged("_IsPacketMedia");
            }
        }
       
        /// <summary>
        /// Copies the ten backing fields straight from existingobject, bypassing the setters, so no
        /// change notifications fire. A null argument leaves this instance unchanged. A new field
        /// must be added here as well as in Copy and IsEqual.
        /// </summary>
        protected virtual void InternalCopy(PmAppData_Base existingobject) {
            if ((existingobject == null)) {
                return;
            }
            this._p_id = existingobject._p_id;
            this._p_appcontentid = existingobject._p_appcontentid;
            this._p_type = existingobject._p_type;
            this._p_value = existingobject._p_value;
            this._p_appobjectid = existingobject._p_appobjectid;
            this._p_isfile = existingobject._p_isfile;
            this._p_name = existingobject._p_name;
            this._p_hash = existingobject._p_hash;
            this._p_no = existingobject._p_no;
            this._p_ispacketmedia = existingobject._p_ispacketmedia;
        }
        
        /// <summary>
        /// Assigns each value through its property setter, so each of the ten assignments raises
        /// SendPropertyChanging and SendPropertyChanged. The setters shown here do not compare old
        /// and new values, so this happens even when a value is unchanged. A null source is
        /// ignored, and taking the interface lets any IPmAppData implementation be the source.
        /// </summary>
        public virtual void Copy(IPmAppData existingobject) {
            if ((existingobject == null)) {
                return;
            }
            this._ID = existingobject._ID;
            this._AppContentID = existingobject._AppContentID;
            this._Type = existingobject._Type;
            this._Value = existingobject._Value;
            this._AppObjectID = existingobject._AppObjectID;
            this._IsFile = existingobject._IsFile;
            this._Name = existingobject._Name;
            this._Hash = existingobject._Hash;
            this._No = existingobject._No;
            this._IsPacketMedia = existingobject._IsPacketMedia;
        }
        
        /// <summary>
        /// Returns false for null, then checks the fields in declaration order and returns false at
        /// the first mismatch. For each nullable field, two nulls count as equal and a null against
        /// any value does not. For example, _IsFile null against false returns false at the
        /// HasValue check.
        /// </summary>
        public virtual bool IsEqual(IPmAppData existingobject) {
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
            if ((this._AppContentID.HasValue != existingobject._AppContentID.HasValue)) {
                return false;
            }
            else {
                if ((this._AppContentID.HasValue && (this._AppContentID.Value != existingobject._AppContentID.Value))) {
                    return false;
                }
            }
            // Strings are compared with the string == operator, which is ordinal and
            // case-sensitive, and it treats null as different from the empty string. So a _Type of
            // "a" against "A", or null against "", returns false.
            if ((this._Type != existingobject._Type)) {
                return false;
            }
            if ((this._Value != existingobject._Value)) {
                return false;
            }
            if ((this._AppObjectID.HasValue != existingobject._AppObjectID.HasValue)) {
                return false;
            }
            else {
                if ((this._AppObjectID.HasValue && (this._AppObjectID.Value != existingobject._AppObjectID.Value))) {
                    return false;
                }
            }
            if ((this._IsFile.HasValue != existingobject._IsFile.HasValue)) {
                return false;
            }
            else {
                if ((this._IsFile.HasValue && (this._IsFile.Value != existingobject._IsFile.Value))) {
                    return false;
                }
            }
            if ((this._Name != existingobject._Name)) {
                return false;
            }
            if ((this._Hash != existingobject._Hash)) {
                return false;
            }
            if ((this._No.HasValue != existingobject._No.HasValue)) {
                return false;
            }
            else {
                if ((this._No.HasValue && (this._No.Value != existingobject._No.Value))) {
                    return false;
                }
            }
            if ((this._IsPacketMedia.HasValue != existingobject._IsPacketMedia.HasValue)) {
                return false;
            }
            else {
                if ((this._IsPacketMedia.HasValue && (this._IsPacketMedia.Value != existingobject._IsPacketMedia.Value))) {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Names the ten properties in the order they are declared. The members take the values 0
        /// to 9 in that order, so inserting one in the middle renumbers every member after it.
        /// </summary>
        public enum Fields {
            
            _ID,
            
            _AppContentID,
            
            _Type,
            
            _Value,
            
            _AppObjectID,
            
            _IsFile,
            
            _Name,
            
            _Hash,
            
            _No,
            
            _IsPacketMedia,
        }
    }
}
