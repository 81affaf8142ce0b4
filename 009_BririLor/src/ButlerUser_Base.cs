using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using PersistentLib;

namespace BririLor
{
    /// <summary>  
    /// This is a simple object extension of the existing Persistent Table  
    /// The existing members listed below can be overridden, or the interface   
    /// does not need to be used at all.  
    /// </summary>  
    public class  ButlerUser_Base : BaseTable, IButlerUser
    {
        #region "Variables"
		protected System.Guid? _p_id;
		
		protected System.Guid? _p_branchid;
		protected string _p_email;
		protected string _p_password;
		protected string _p_comid;
		protected System.Boolean? _p_passchanged;
		protected string _p_name;
        #endregion
        
        #region "Sql Field Attributes"
		public virtual System.Guid? _ID
		{
			get { return _p_id; }
			// Changing notice, then the write, then the changed notice, as in the other setters
			// here.
			set { SendPropertyChanging("_ID", value); _p_id = (System.Guid?)value; SendPropertyChanged("_ID");}
		}
		
		public virtual System.Guid? _BranchID
		{
			get { return _p_branchid; }
			set { SendPropertyChanging("_BranchID", value); _p_branchid = (System.Guid?)value; SendPropertyChanged("_BranchID");}
		}
		
		public virtual string _Email
		{
			get { return _p_email; }
			set { SendPropertyChanging("_Email", value); _p_email = (string)value; SendPropertyChanged("_Email");}
		}
		
		public virtual string _Password
		{
			get { return _p_password; }
			set { SendPropertyChanging("_Password", value); _p_password = (string)value; SendPropertyChanged("_Password");}
		}
		
		public virtual string _ComID
		{
			get { return _p_comid; }
			set { SendPropertyChanging("_ComID", value); _p_comid = (string)value; SendPropertyChanged("_ComID");}
		}
		
		public virtual System.Boolean? _PassChanged
		{
			get { return _p_passchanged; }
			set { SendPropertyChanging("_PassChanged", value); _p_passchanged = (System.Boolean?)value; SendPropertyChanged("_PassChanged");}
		}
		
		public virtual string _Name
		{
			get { return _p_name; }
			set { SendPropertyChanging("_Name", value); _p_name = (string)value; SendPropertyChanged("_Name");}
		}
        #endregion

        #region "Generic field identifiers"
        public enum Fields
        {
			_ID,
			_BranchID,
			_Email,
			_Password,
			_ComID,
			_PassChanged,
			_Name
        }
        #endregion

        #region "Basic Data Operation Functions"
        /// <summary>  
        /// This routine copies the field values of the object implementation specified   
        /// directly, without raising property change notifications.  
        /// </summary>  
        /// <param name="existingobject">Object which data will be copied from. </param>  
        protected virtual void InternalCopy(ButlerUser_Base existingobject)
        {
            // A null source leaves every field unchanged.
            if (existingobject == null) return;
            // Direct writes, so none of the seven fields raises a change notice.
            _p_id = existingobject._p_id;
            _p_branchid = existingobject._p_branchid;
            _p_email = existingobject._p_email;
            _p_password = existingobject._p_password;
            _p_comid = existingobject._p_comid;
            _p_passchanged = existingobject._p_passchanged;
            _p_name = existingobject._p_name;
        }

        /// <summary>  
        /// This routine copies the object interface specified   
        /// </summary>  
        /// <param name="existingobject">Object which data will be copied from. </param>  
        public virtual void Copy(IButlerUser existingobject)
        {
            // A null source is ignored; otherwise all seven setters run and each raises notices,
            // even for unchanged values.
            if (existingobject == null) return;
            _ID = existingobject._ID;
            _BranchID = existingobject._BranchID;
            _Email = existingobject._Email;
            _Password = existingobject._Password;
            _ComID = existingobject._ComID;
            _PassChanged = existingobject._PassChanged;
            _Name = existingobject._Name;
        }
        /// <summary>  
        /// This routine compares the current object instance with the one specified by parameters  
        /// and returns a Boolean value indicating if the objects are identical.  
        /// </summary>  
        /// <param name="existingobject">Object which will be compared. </param>  
        public virtual bool IsEqual(IButlerUser existingobject)
        {
            if (existingobject == null) return false;
            // Two null IDs are equal; a null and a set ID differ.
            if ((_ID.HasValue != existingobject._ID.HasValue) || (_ID.HasValue &&
                                                                        (_ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault()))) return false;
            if ((_BranchID.HasValue != existingobject._BranchID.HasValue) || (_BranchID.HasValue &&
                                                                        (_BranchID.GetValueOrDefault() != existingobject._BranchID.GetValueOrDefault()))) return false;
            // Case-sensitive value comparison; null equals only null.
            if ((_Email != existingobject._Email)) return false;
            if ((_Password != existingobject._Password)) return false;
            if ((_ComID != existingobject._ComID)) return false;
            // The HasValue check keeps a null flag apart from false, which GetValueOrDefault alone
            // would treat as the same.
            if ((_PassChanged.GetValueOrDefault() != existingobject._PassChanged.GetValueOrDefault() ||
				(_PassChanged.HasValue != existingobject._PassChanged.HasValue))) return false;
            if ((_Name != existingobject._Name)) return false;
            return true;
        }
        #endregion

    }

}
