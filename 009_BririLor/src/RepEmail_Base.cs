namespace BririLor
{
    //*********************************************************************************************
    // Persistent ab2
    // Table name: RepEmail
    //*********************************************************************************************

    using PersistentLib;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Holds the RepEmail columns and raises change notifications, but unlike Sensor it carries no
    /// table attribute, SQL text or row mapping, so persistence is left to whatever derives from
    /// it.
    /// </summary>
    public class RepEmail_Base  : BaseTable, IRepEmail
    {
        //---------------------------------------------------------------------------------------
        // Local variables, one for each column in the table.

        // ID
        protected Nullable<Guid> _p_id;

        // Type
        protected Nullable<Int32> _p_type;

        // Description
        protected String _p_description;

        // Disabled
        protected Nullable<Boolean> _p_disabled;

        // CompanyID
        protected Nullable<Guid> _p_companyid;

        // StatusRecipientID
        protected Nullable<Int32> _p_statusrecipientid;


        /// <summary>
        /// Allowable fields.  Holds the          English name used by users to access
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// The member names match the property names exactly, so renaming a property without
            /// renaming its member breaks any lookup that goes by field name.
            /// </summary>
            _ID, _Type, _Description, _Disabled, _CompanyID, _StatusRecipientID
        }

        //---------------------------------------------------------------------------------------
        // Data elements - one for each column in the database table

        // ID    Key
        /// <summary>
        /// ID:  

        /// Type, varchar(36)
        /// </summary>
        public virtual Nullable<Guid> _ID
        {
            get { return ( _p_id); }
            set
            {
                // Changing is raised before the field is written and changed after, so listeners
                // see the old value first and the new one second; keep that order in every setter.
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }

          
        // Type
        /// <summary>
        /// Type:  

        /// Type, varchar(30)
        /// </summary>
        public virtual Nullable<Int32> _Type
        {
            get { return ( _p_type); }
            set
            {
                SendPropertyChanging("_Type", value);
                _p_type = value;
                SendPropertyChanged("_Type");
            }
        }

          
        // Description
        /// <summary>
        /// Description:  

        /// Type, varchar(50)
        /// </summary>
        public virtual String _Description
        {
            get { return ( _p_description); }
            set
            {
                SendPropertyChanging("_Description", value);
                _p_description = value;
                SendPropertyChanged("_Description");
            }
        }

          
        // Disabled
        /// <summary>
        /// Disabled:  

        /// Type, varchar(3)
        /// </summary>
        public virtual Nullable<Boolean> _Disabled
        {
            get { return ( _p_disabled); }
            set
            {
                SendPropertyChanging("_Disabled", value);
                _p_disabled = value;
                SendPropertyChanged("_Disabled");
            }
        }

          
        // CompanyID
        /// <summary>
        /// CompanyID:  

        /// Type, varchar(36)
        /// </summary>
        public virtual Nullable<Guid> _CompanyID
        {
            get { return ( _p_companyid); }
            set
            {
                SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }

          
        // StatusRecipientID
        /// <summary>
        /// StatusRecipientID:  

        /// Type, int
        /// </summary>
        public virtual Nullable<Int32> _StatusRecipientID
        {
            get { return ( _p_statusrecipientid); }
            set
            {
                SendPropertyChanging("_StatusRecipientID", value);
                _p_statusrecipientid = value;
                SendPropertyChanged("_StatusRecipientID");
            }
        }

          
        /// <summary>
        /// This method will just copy the data elements, not the lists
        /// </summary>
        /// <param name="existingobject"></param>
        protected virtual void InternalCopy(RepEmail_Base existingobject)
        {
            // A null source leaves this object untouched rather than clearing it.
            if (existingobject == null) return;

            // Writes the backing fields directly, so no change notifications are raised, unlike
            // Copy, which goes through the setters.
            _p_id = existingobject._p_id;
            _p_type = existingobject._p_type;
            _p_description = existingobject._p_description;
            _p_disabled = existingobject._p_disabled;
            _p_companyid = existingobject._p_companyid;
            _p_statusrecipientid = existingobject._p_statusrecipientid;
        }

        /// <summary>
        /// This method will copy only the data elements, not the lists
        /// </summary>
        /// <param name="existingobject"></param>
        public virtual void Copy(IRepEmail existingobject)
        {
            // A null source is ignored and every current value is kept.
            if (existingobject == null) return;

            // Copy all the attributes
            _ID = existingobject._ID;
            // Each assignment goes through its setter, so a full copy raises six changing and
            // changed pairs even when a value is the same.
            _Type = existingobject._Type;
            _Description = existingobject._Description;
            _Disabled = existingobject._Disabled;
            _CompanyID = existingobject._CompanyID;
            _StatusRecipientID = existingobject._StatusRecipientID;
        }

        /// <summary>
        /// This method will compare only the data elements, not the lists
        /// </summary>
        /// <param name="existingobject"></param>
        /// <returns></returns>
        public virtual bool IsEqual(IRepEmail existingobject)
        {
            // Null never equals a record, even one whose fields are all null.
            if (existingobject == null) return false;

            // Test all the attributes
            if (_ID != existingobject._ID) return false;
            // Nullable comparison treats two nulls as equal and null against a value as unequal.
            if (_Type != existingobject._Type) return false;
            // String inequality compares by ordinal content, so case and trailing spaces count as
            // differences.
            if (_Description != existingobject._Description) return false;
            if (_Disabled != existingobject._Disabled) return false;
            if (_CompanyID != existingobject._CompanyID) return false;
            if (_StatusRecipientID != existingobject._StatusRecipientID) return false;

            // Equal means all six columns match; the key alone is not enough.
            return true;
        }
    }
}
