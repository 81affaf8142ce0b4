/*
 * Holds the six template values (three nullable Guids, two strings and a nullable bool) with no
 * SQL mapping. Each setter calls SendPropertyChanging before the store and SendPropertyChanged
 * after it. InternalCopy moves the backing fields without notifications, Copy moves them through
 * the setters, and IsEqual compares all six in declaration order. The Fields enum lists the same
 * six names.
 */
namespace BririLor {
    using System;
    
    
    public class PmAppTemplate_Base : PersistentLib.BaseTable, IPmAppTemplate {
        
        /// <summary>
        /// The protected backing fields let InternalCopy read another instance's values directly.
        /// </summary>
        protected System.Nullable<System.Guid> _p_id;
        
        protected System.Nullable<System.Guid> _p_companyid;
        
        protected System.Nullable<System.Guid> _p_appid;
        
        protected string _p_path;
        
        protected string _p_name;
        
        protected System.Nullable<bool> _p_isdefault;
        
        public virtual System.Nullable<System.Guid> _ID {
            get {
                return _p_id;
            }
            set {
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }
        
        public virtual System.Nullable<System.Guid> _CompanyID {
            get {
                return _p_companyid;
            }
            set {
                SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }
        
        public virtual System.Nullable<System.Guid> _AppID {
            get {
                return _p_appid;
            }
            set {
                SendPropertyChanging("_AppID", value);
                _p_appid = value;
                SendPropertyChanged("_AppID");
            }
        }
        
        public virtual string _Path {
            get {
                return _p_path;
            }
            set {
                // The string is passed to SendPropertyChanging cast to object, and the field is
                // still unchanged during that call.
                SendPropertyChanging("_Path", ((object)(value)));
                _p_path = value;
                SendPropertyChanged("_Path");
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
        
        public virtual System.Nullable<bool> _IsDefault {
            get {
                return _p_isdefault;
            }
            set {
                SendPropertyChanging("_IsDefault", ((object)(value)));
                _p_isdefault = value;
                SendPropertyChanged("_IsDefault");
            }
        }
        
        /// <summary>
        /// Copies field by field and bypasses the setters, so no change is reported. A null
        /// argument leaves this instance as it was. A new field must be added here, in Copy and in
        /// IsEqual.
        /// </summary>
        protected virtual void InternalCopy(PmAppTemplate_Base existingobject) {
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
        /// Each value goes through its setter. The setters here do not compare old and new values,
        /// so all six changing/changed pairs run even when values already match. A null source is
        /// ignored.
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
        /// Returns false for a null argument. Nullable values match when both are empty or both are
        /// equal, and strings use the ordinal, case-sensitive == operator. So Path null against ""
        /// returns false.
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
        
        /// <summary>
        /// The members take the values 0 to 5, following property declaration order.
        /// </summary>
        public enum Fields {
            
            _ID,
            
            _CompanyID,
            
            _AppID,
            
            _Path,
            
            _Name,
            
            _IsDefault,
        }
    }
}
