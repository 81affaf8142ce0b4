/*
 * Holds the same offer/product GUID pair as HsOfferProduct, with the same change-notifying setters
 * and the same copy and equality logic, but derives from BaseTable and carries no column or
 * parameter attributes, table name, SQL text or row and reader mapping. Both types implement
 * IHsOfferProduct, so Copy and IsEqual accept either one and values can move between them.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace HairSalonLib
{
    public class HsOfferProduct_Base : BaseTable, IHsOfferProduct
    {
        protected Guid? _p_hsofferid;
        ///<summary>
        /// _HsOfferID: Property for HsOfferID, Type: Nullable&lt;Guid&gt;
        ///</summary>
        public virtual Guid? _HsOfferID
        {
            get { return _p_hsofferid; }
            set 
            {
                SendPropertyChanging("_HsOfferID", value);
		        _p_hsofferid = value;
                SendPropertyChanged("_HsOfferID");
            }
        }
        protected Guid? _p_hsproductid;
        ///<summary>
        /// _HsProductID: Property for HsProductID, Type: Nullable&lt;Guid&gt;
        ///</summary>
        public virtual Guid? _HsProductID
        {
            get { return _p_hsproductid; }
            set 
            {
                SendPropertyChanging("_HsProductID", value);
		        _p_hsproductid = value;
                SendPropertyChanged("_HsProductID");
            }
        }

        public enum Fields
        {
            _HsOfferID = 0, 
            _HsProductID = 1
        }

        /// <summary>
        /// Writes the fields directly, skipping the setters and their notifications.
        /// </summary>
        protected virtual void InternalCopy(HsOfferProduct_Base existingobject)
        {
            if ((object)existingobject == null) return;
            _p_hsofferid = existingobject._p_hsofferid;
            _p_hsproductid = existingobject._p_hsproductid;
        }

        public virtual void Copy(IHsOfferProduct existingobject)
        {
            if (existingobject == null) return;
            _HsOfferID = existingobject._HsOfferID;
            _HsProductID = existingobject._HsProductID;
        }
     
        /// <summary>
        /// Null GUIDs on both sides count as equal; null against a value does not.
        /// </summary>
        public virtual bool IsEqual(IHsOfferProduct existingobject)
        {
            if (existingobject == null) return false;
            if (_HsOfferID != existingobject._HsOfferID) return false;
            if (_HsProductID != existingobject._HsProductID) return false;
            return true;
        }

    }
}
