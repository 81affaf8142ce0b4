/*
 * Holds five nullable values of an IPmAppCnt record on top of BaseTable, with no column or
 * parameter mapping of its own. Each public setter raises SendPropertyChanging with the incoming
 * value before storing it and SendPropertyChanged after. InternalCopy writes the backing fields
 * directly, so copying through it raises neither notification. Copy pulls values through the
 * interface into those setters, and IsEqual compares the same five properties in turn.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    public class PmAppCnt_Base : BaseTable, IPmAppCnt
    {
        protected Guid? _p_contentid;
        protected Guid? _p_appcontentid;
        protected Guid? _p_appid;
        protected int? _p_no;
        protected string _p_name;

        public virtual Guid? _ContentID
        {
            get
            {
                return _p_contentid;
            }
            set
            {
                // The changing call gets the new value while the field still holds the old one, so
                // both are available to it; every setter below follows this order.
                SendPropertyChanging("_ContentID", value);
                _p_contentid = value;
                SendPropertyChanged("_ContentID");
            }
        }
        
        public virtual Guid? _AppContentID
        {
            get
            {
                return _p_appcontentid;
            }
            set
            {
                SendPropertyChanging("_AppContentID", value);
                _p_appcontentid = value;
                SendPropertyChanged("_AppContentID");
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
        
        public virtual int? _No
        {
            get
            {
                return _p_no;
            }
            set
            {
                SendPropertyChanging("_No", value);
                _p_no = value;
                SendPropertyChanged("_No");
            }
        }
        
        public virtual string _Name
        {
            get
            {
                return _p_name;
            }
            set
            {
                SendPropertyChanging("_Name", value);
                _p_name = value;
                SendPropertyChanged("_Name");
            }
        }
        
    
        /// <summary>
        /// Lists the five properties in declaration order; the members take the default values 0 to
        /// 4.
        /// </summary>
        public enum Fields
        {
            _ContentID,
            _AppContentID,
            _AppID,
            _No,
            _Name,
        }
        ///<summary>
        ///Copy only the database independent fields ( as specified by the Fields enum )
        ///</summary>
        ///<param name="existingobject">The object to copy from.</param>
        protected virtual void InternalCopy( PmAppCnt_Base existingobject)
        {
            // Casting to Object makes this a reference null check that ignores any == operator
            // defined for the type; a null source leaves every field unchanged.
            if ( (Object)existingobject == null )
                return;

            _p_contentid = existingobject._p_contentid;
            _p_appcontentid = existingobject._p_appcontentid;
            _p_appid = existingobject._p_appid;
            _p_no = existingobject._p_no;
            _p_name = existingobject._p_name;
        }
        ///<summary>
        ///Copy only the database independent fields ( as specified by the Fields enum )
        ///</summary>
        ///<param name="existingobject">The object to copy from.</param>
        public virtual void Copy(IPmAppCnt existingobject)
        {
            // A null source is a silent no-op. Otherwise each assignment goes through a setter, so
            // five change notifications fire even when a value is already the same.
            if ( existingobject == null )
                return;

            _ContentID = existingobject._ContentID;
            _AppContentID = existingobject._AppContentID;
            _AppID = existingobject._AppID;
            _No = existingobject._No;
            _Name = existingobject._Name;
        }
        ///<summary>Checks if the object is equal to another by comparing all fields</summary>
        ///<returns>If all fields are equal</returns>
        public virtual bool IsEqual(IPmAppCnt existingobject)
        {
            if ( existingobject == null )
                return false;
            
            // Nullable Guid and int comparisons are lifted: two nulls count as equal, and null
            // against a value counts as unequal. The string check on _Name is ordinal and
            // case-sensitive, so "a" and "A" make the objects differ.
            if ( this._ContentID != existingobject._ContentID)
                return false;
            if ( this._AppContentID != existingobject._AppContentID)
                return false;
            if ( this._AppID != existingobject._AppID)
                return false;
            if ( this._No != existingobject._No)
                return false;
            if ( this._Name != existingobject._Name)
                return false;
            
            return true;
        }
    }
}
