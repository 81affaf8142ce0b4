using System;
using System.Linq;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// Base record for the link between a company and an app, with no table mapping or SQL of its
    /// own; setters notify before and after each store.
    /// </summary>
    public class PmAppCompany_Base : BaseTable, IPmAppCompany
    {
        protected Guid? _p_companyid;
        protected Guid? _p_appid;

        public virtual Guid? _CompanyID
        {
            get
            {
                return _p_companyid;
            }
            set
            {
                // The changing notice runs before the store, so handlers still see the old value.
                SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }
        
        public virtual Guid? _AppID
        {
            get
            {
                return _p_appid;
            }
            set
            {
                SendPropertyChanging("_AppID", value);
                _p_appid = value;
                SendPropertyChanged("_AppID");
            }
        }
        
    
        public enum Fields
        {
            _CompanyID,
            _AppID,
        }
        ///<summary>
        ///Copy only the database independent fields ( as specified by the Fields enum )
        ///</summary>
        ///<param name="existingobject">The object to copy from.</param>
        protected virtual void InternalCopy( PmAppCompany_Base existingobject)
        {
            // A reference null test through Object; a null source leaves the fields as they are.
            if ( (Object)existingobject == null )
                return;

            // Writes the fields directly, so no change notices fire.
            _p_companyid = existingobject._p_companyid;
            _p_appid = existingobject._p_appid;
        }
        ///<summary>
        ///Copy only the database independent fields ( as specified by the Fields enum )
        ///</summary>
        ///<param name="existingobject">The object to copy from.</param>
        public virtual void Copy(IPmAppCompany existingobject)
        {
            if ( existingobject == null )
                return;

            // Goes through the setters, so notices fire for every field even when the value is
            // unchanged.
            _CompanyID = existingobject._CompanyID;
            _AppID = existingobject._AppID;
        }
        ///<summary>Checks if the object is equal to another by comparing all fields</summary>
        ///<returns>If all fields are equal</returns>
        public virtual bool IsEqual(IPmAppCompany existingobject)
        {
            if ( existingobject == null )
                return false;
            
            // Nullable comparison: null equals null, and null differs from any Guid.
            if ( this._CompanyID != existingobject._CompanyID)
                return false;
            if ( this._AppID != existingobject._AppID)
                return false;
            
            return true;
        }
    }
}
