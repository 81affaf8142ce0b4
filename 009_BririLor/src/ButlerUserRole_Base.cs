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
    public class  ButlerUserRole_Base : BaseTable, IButlerUserRole
    {
        #region "Variables"
		protected System.Guid? _p_userid;
		
		protected System.Guid? _p_roleid;
        #endregion
        
        #region "Sql Field Attributes"
		public virtual System.Guid? _UserID
		{
			get { return _p_userid; }
			// Changing notice, then the write, then the changed notice.
			set { SendPropertyChanging("_UserID", value); _p_userid = (System.Guid?)value; SendPropertyChanged("_UserID");}
		}
		
		public virtual System.Guid? _RoleID
		{
			get { return _p_roleid; }
			set { SendPropertyChanging("_RoleID", value); _p_roleid = (System.Guid?)value; SendPropertyChanged("_RoleID");}
		}
        #endregion

        #region "Generic field identifiers"
        public enum Fields
        {
			_UserID,
			_RoleID
        }
        #endregion

        #region "Basic Data Operation Functions"
        /// <summary>  
        /// This routine copies the field values of the object implementation specified   
        /// directly, without raising property change notifications.  
        /// </summary>  
        /// <param name="existingobject">Object which data will be copied from. </param>  
        protected virtual void InternalCopy(ButlerUserRole_Base existingobject)
        {
            // A null source changes nothing.
            if (existingobject == null) return;
            // Writes the fields directly, with no change notices.
            _p_userid = existingobject._p_userid;
            _p_roleid = existingobject._p_roleid;
        }

        /// <summary>  
        /// This routine copies the object interface specified   
        /// </summary>  
        /// <param name="existingobject">Object which data will be copied from. </param>  
        public virtual void Copy(IButlerUserRole existingobject)
        {
            // A null source is ignored; otherwise each setter raises its notices.
            if (existingobject == null) return;
            _UserID = existingobject._UserID;
            _RoleID = existingobject._RoleID;
        }
        /// <summary>  
        /// This routine compares the current object instance with the one specified by parameters  
        /// and returns a Boolean value indicating if the objects are identical.  
        /// </summary>  
        /// <param name="existingobject">Object which will be compared. </param>  
        public virtual bool IsEqual(IButlerUserRole existingobject)
        {
            if (existingobject == null) return false;
            // Null matches only null, and two set Guids are compared by value.
            if ((_UserID.HasValue != existingobject._UserID.HasValue) || (_UserID.HasValue &&
                                                                        (_UserID.GetValueOrDefault() != existingobject._UserID.GetValueOrDefault()))) return false;
            if ((_RoleID.HasValue != existingobject._RoleID.HasValue) || (_RoleID.HasValue &&
                                                                        (_RoleID.GetValueOrDefault() != existingobject._RoleID.GetValueOrDefault()))) return false;
            return true;
        }
        #endregion

    }

}
