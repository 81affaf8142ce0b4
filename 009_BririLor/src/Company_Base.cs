/*
 * Holds nine nullable values, two Guid? identifiers and seven strings, on top of BaseTable and
 * exposes them through the ICompany interface. Each property setter calls SendPropertyChanging
 * with the incoming value before storing it, then calls SendPropertyChanged. Values move between
 * objects in one of two ways. The public Copy goes through those setters, while the protected
 * InternalCopy writes the backing fields directly. IsEqual compares the same nine values in a
 * fixed order and stops at the first difference.
 */
using System;
using PersistentLib;

namespace BririLor
{
    public class Company_Base : BaseTable, ICompany
    {
        /// <summary>
        /// Backing fields start as null, so a new object reports every value as unset until a
        /// setter, InternalCopy or Copy assigns it.
        /// </summary>
        protected Guid? _p_id = null;
        protected string _p_title = null;
        protected Guid? _p_countryid = null;
        protected string _p_vat = null;
        protected string _p_city = null;
        protected string _p_address = null;
        protected string _p_state = null;
        protected string _p_postalcode = null;
        protected string _p_color = null;
        
        /// <summary>
        /// Lists the nine properties in the order they are declared, copied and compared; nothing
        /// in this class reads it.
        /// </summary>
        public enum Fields
        {
            _ID, _Title, _CountryID, _Vat, _City, _Address, _State, _PostalCode, _Color
        }
        
        /// <summary>
        /// Every setter takes the same three steps. SendPropertyChanging gets the name and the new
        /// value while the old value is still stored, then the field is written, then
        /// SendPropertyChanged gets only the name. Assigning an unchanged value still runs all
        /// three steps, since no check for equality is made.
        /// </summary>
        public virtual Guid? _ID
        {
            get { return this._p_id; }
            set { SendPropertyChanging("_ID", value); this._p_id = value; SendPropertyChanged("_ID"); }
        }
        
        public virtual string _Title
        {
            get { return this._p_title; }
            set { SendPropertyChanging("_Title", value); this._p_title = value; SendPropertyChanged("_Title"); }
        }
        
        public virtual Guid? _CountryID
        {
            get { return this._p_countryid; }
            set { SendPropertyChanging("_CountryID", value); this._p_countryid = value; SendPropertyChanged("_CountryID"); }
        }
        
        public virtual string _Vat
        {
            get { return this._p_vat; }
            set { SendPropertyChanging("_Vat", value); this._p_vat = value; SendPropertyChanged("_Vat"); }
        }
        
        public virtual string _City
        {
            get { return this._p_city; }
            set { SendPropertyChanging("_City", value); this._p_city = value; SendPropertyChanged("_City"); }
        }
        
        public virtual string _Address
        {
            get { return this._p_address; }
            set { SendPropertyChanging("_Address", value); this._p_address = value; SendPropertyChanged("_Address"); }
        }
        
        public virtual string _State
        {
            get { return this._p_state; }
            set { SendPropertyChanging("_State", value); this._p_state = value; SendPropertyChanged("_State"); }
        }
        
        public virtual string _PostalCode
        {
            get { return this._p_postalcode; }
            set { SendPropertyChanging("_PostalCode", value); this._p_postalcode = value; SendPropertyChanged("_PostalCode"); }
        }
        
        public virtual string _Color
        {
            get { return this._p_color; }
            set { SendPropertyChanging("_Color", value); this._p_color = value; SendPropertyChanged("_Color"); }
        }
        
        /// <summary>
        /// Copies the nine backing fields straight from another Company_Base, so neither
        /// notification call is made; a null source leaves this object untouched. Because it is
        /// protected and takes the concrete type, only derived classes can reach it.
        /// </summary>
        protected virtual void InternalCopy(Company_Base existingobject)
        {
            if (ReferenceEquals(existingobject, null))
                return;
            this._p_id = existingobject._p_id;
            this._p_title = existingobject._p_title;
            this._p_countryid = existingobject._p_countryid;
            this._p_vat = existingobject._p_vat;
            this._p_city = existingobject._p_city;
            this._p_address = existingobject._p_address;
            this._p_state = existingobject._p_state;
            this._p_postalcode = existingobject._p_postalcode;
            this._p_color = existingobject._p_color;
        }
        
        /// <summary>
        /// Copies through the property setters, so each of the nine assignments sends a changing
        /// and a changed call, even for values that already match. A null source returns early with
        /// nothing changed.
        /// </summary>
        public virtual void Copy(ICompany existingobject)
        {
            if (existingobject == null)
                return;
            this._ID = existingobject._ID;
            this._Title = existingobject._Title;
            this._CountryID = existingobject._CountryID;
            this._Vat = existingobject._Vat;
            this._City = existingobject._City;
            this._Address = existingobject._Address;
            this._State = existingobject._State;
            this._PostalCode = existingobject._PostalCode;
            this._Color = existingobject._Color;
        }
        
        /// <summary>
        /// Guid? values compare with lifted equality, so two nulls are equal and null against a
        /// value is not. Strings compare by content and case matters, so a _Title of "abc" against
        /// "ABC" returns false at the second check. A null argument gives false rather than
        /// throwing.
        /// </summary>
        public virtual bool IsEqual(ICompany existingobject)
        {
            if (existingobject == null)
                return false;
            if (this._ID != existingobject._ID)
                return false;
            if (this._Title != existingobject._Title)
                return false;
            if (this._CountryID != existingobject._CountryID)
                return false;
            if (this._Vat != existingobject._Vat)
                return false;
            if (this._City != existingobject._City)
                return false;
            if (this._Address != existingobject._Address)
                return false;
            if (this._State != existingobject._State)
                return false;
            if (this._PostalCode != existingobject._PostalCode)
                return false;
            if (this._Color != existingobject._Color)
                return false;
            return true;
        }
    }
}
