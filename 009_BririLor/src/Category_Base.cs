namespace BririLor
{
    using System;
    using PersistentLib;
    
    
    /// <remarks>
    /// User can add business logic to this class.
    /// </remarks>
    public class Category_Base : BaseTable, ICategory
    {
        
        #region " Private members for Category "

        // all simple properties will be backed by a value
        protected System.Nullable<System.Guid> _p_id = null;
        /// <summary>
        /// The name starts as null, matching Category, so both types report an unset name the same
        /// way.
        /// </summary>
        protected string _p_name = default;
        protected System.Nullable<System.Guid> _p_companyid = null;
        #endregion

        // simple properties will be exposed using these
        #region " Public Properties for Category "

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
                // The changing notice goes out before the field is written and the changed notice
                // after it, so handlers can read the old value in the first and the new one in the
                // second.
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
        #endregion

        // Enumerated 'Fields' classes for children
        #region " Enumerated Fields for Category "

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
            /// This enumeration is for the database column "CompanyID".
            /// </summary>
            /// <remarks>
            /// This enumeration may be modified by the user code prior to compilation 
            /// without losing changes.
            /// </remarks>
            _CompanyID = 2,
        }
        #endregion

        // copy methods
        #region " Copy and internalcopy methods for Category "

        protected virtual void InternalCopy(Category_Base existingobject)
        {
            // A null source is ignored; the fields are written directly and no change events are
            // raised.
            if ((existingobject == null))
            {
                return;
            }
            this._p_id = existingobject._p_id;
            this._p_name = existingobject._p_name;
            this._p_companyid = existingobject._p_companyid;
        }
        
        /// <summary>
        /// Copy method for ICategory объекты
        /// </summary>
        /// <remarks>
        /// This copy method allows the ICategory interface to 
        /// be swapped with the real object.
        /// </remarks>
        public virtual void Copy(ICategory existingobject)
        {
            // A null source leaves this record untouched; each field is set through its property,
            // so change events fire for every field.
            if ((existingobject == null))
            {
                return;
            }
            // This accepts any ICategory, including a Category, so values move between the
            // table-backed and base forms.
            this._ID = existingobject._ID;
            this._Name = existingobject._Name;
            this._CompanyID = existingobject._CompanyID;
        }
        #endregion

        // isequal methods
        #region " IsEqual methodss for Category "

        /// <summary>
        /// IsEqual method for ICategory
        /// </summary>
        /// <remarks>
        /// IsEqual will compare two objects to determine if all of the 
        /// simple and normal properties are equal. Child properties are
        /// not compared.
        /// </remarks>
        public virtual bool IsEqual(ICategory existingobject)
        {
            // Null counts as not equal; nullable fields compare null equal to null, and names are
            // compared case-sensitively.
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
            if (this._CompanyID != existingobject._CompanyID)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
