namespace BririLor
{
    using System;
    using PersistentLib;
    
    
    /// <remarks>
    /// User can add business logic to this class.
    /// </remarks>
    public class Country_Base : BaseTable, ICountry
    {
        
        #region " Private members for Country "

        // all simple properties will be backed by a value
        protected System.Nullable<System.Guid> _p_id = null;
        /// <summary>
        /// Name and Code start as null, matching Country, so both forms show unset text the same
        /// way.
        /// </summary>
        protected string _p_name = default;
        protected string _p_code = default;
        protected System.Nullable<System.Guid> _p_companyid = null;
        /// <summary>
        /// The nullable numbers default to null, so an unset branch count or timestamp is not zero.
        /// </summary>
        protected System.Nullable<int> _p_branches = default;
        protected System.Nullable<long> _p_lastchangetimestamp = default;
        #endregion

        // simple properties will be exposed using these
        #region " Public Properties for Country "

        /// <summary>
        /// ID property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        public virtual System.Nullable<System.Guid> _ID
        {
            get
            {
                return this._p_id;
            }
            set
            {
                this.SendPropertyChanging("_ID", value);
                this._p_id = value;
                this.SendPropertyChanged("_ID");
            }
        }

        /// <summary>
        /// Name property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        public virtual string _Name
        {
            get
            {
                return this._p_name;
            }
            set
            {
                this.SendPropertyChanging("_Name", value);
                this._p_name = value;
                this.SendPropertyChanged("_Name");
            }
        }

        /// <summary>
        /// Code property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        public virtual string _Code
        {
            get
            {
                return this._p_code;
            }
            set
            {
                this.SendPropertyChanging("_Code", value);
                this._p_code = value;
                this.SendPropertyChanged("_Code");
            }
        }

        /// <summary>
        /// CompanyID property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        public virtual System.Nullable<System.Guid> _CompanyID
        {
            get
            {
                return this._p_companyid;
            }
            set
            {
                this.SendPropertyChanging("_CompanyID", value);
                this._p_companyid = value;
                this.SendPropertyChanged("_CompanyID");
            }
        }

        /// <summary>
        /// Branches property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        public virtual System.Nullable<int> _Branches
        {
            get
            {
                return this._p_branches;
            }
            set
            {
                this.SendPropertyChanging("_Branches", value);
                this._p_branches = value;
                this.SendPropertyChanged("_Branches");
            }
        }

        /// <summary>
        /// LastChangeTimestamp property
        /// </summary>
        /// <remarks>
        /// Developers may customize this property by making changes to the partial class.
        /// </remarks>
        public virtual System.Nullable<long> _LastChangeTimestamp
        {
            get
            {
                return this._p_lastchangetimestamp;
            }
            set
            {
                // The changing notice carries the new value before the field is written, so
                // handlers still see the old timestamp.
                this.SendPropertyChanging("_LastChangeTimestamp", value);
                this._p_lastchangetimestamp = value;
                this.SendPropertyChanged("_LastChangeTimestamp");
            }
        }
        #endregion

        // Enumerated 'Fields' classes for children
        #region " Enumerated Fields for Country "

        /// <summary>
        /// An enumerated class used to access the fields of this class
        /// </summary>
        /// <remarks>
        /// This class may be modified by the user code without losing changes.
        /// </remarks>
        public enum Fields
        {
            
            /// <summary>
            /// This enumeration is for the database column "ID".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _ID = 0,
            
            /// <summary>
            /// This enumeration is for the database column "Name".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _Name = 1,
            
            /// <summary>
            /// This enumeration is for the database column "Code".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _Code = 2,
            
            /// <summary>
            /// This enumeration is for the database column "CompanyID".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _CompanyID = 3,
            
            /// <summary>
            /// This enumeration is for the database column "Branches".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _Branches = 4,
            
            /// <summary>
            /// This enumeration is for the database column "LastChangeTimestamp".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _LastChangeTimestamp = 5,
        }
        #endregion

        // copy methods
        #region " Copy and internalcopy methods for Country "

        protected virtual void InternalCopy(Country_Base existingobject)
        {
            // A null source is ignored; the fields are written directly with no change events.
            if ((existingobject == null))
            {
                return;
            }
            this._p_id = existingobject._p_id;
            this._p_name = existingobject._p_name;
            this._p_code = existingobject._p_code;
            this._p_companyid = existingobject._p_companyid;
            this._p_branches = existingobject._p_branches;
            this._p_lastchangetimestamp = existingobject._p_lastchangetimestamp;
        }
        
        /// <summary>
        /// Copy method for ICountry объекты
        /// </summary>
        /// <remarks>
        /// This copy method allows the ICountry interface to 
        /// be swapped with the real object.
        /// </remarks>
        public virtual void Copy(ICountry existingobject)
        {
            // A null source leaves this record untouched; each setter raises its own change
            // events.
            if ((existingobject == null))
            {
                return;
            }
            // This accepts any ICountry, so values move between Country and this base form.
            this._ID = existingobject._ID;
            this._Name = existingobject._Name;
            this._Code = existingobject._Code;
            this._CompanyID = existingobject._CompanyID;
            this._Branches = existingobject._Branches;
            this._LastChangeTimestamp = existingobject._LastChangeTimestamp;
        }
        #endregion

        // isequal methods
        #region " IsEqual methodss for Country "

        /// <summary>
        /// IsEqual method for ICountry
        /// </summary>
        /// <remarks>
        /// IsEqual will compare two objects to determine if all of the 
        /// simple and normal properties are equal. Child properties are
        /// not compared.
        /// </remarks>
        public virtual bool IsEqual(ICountry existingobject)
        {
            // Null counts as not equal; nullable fields treat two nulls as equal.
            if ((existingobject == null))
            {
                return false;
            }
            if (this._ID != existingobject._ID)
            {
                return false;
            }
            if (this._Name != existingobject._Name)
            {
                return false;
            }
            // Code is compared case-sensitively by value.
            if (this._Code != existingobject._Code)
            {
                return false;
            }
            if (this._CompanyID != existingobject._CompanyID)
            {
                return false;
            }
            if (this._Branches != existingobject._Branches)
            {
                return false;
            }
            // The timestamp is part of equality, so otherwise identical records with different
            // timestamps are not equal.
            if (this._LastChangeTimestamp != existingobject._LastChangeTimestamp)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
