/*
 * Carries the six values of an invoice payment as change-notifying nullable properties on a
 * BaseTable. It has the same copy and equality logic as InvoicePayment but no column mappings, SQL
 * text or row handling. Setters call SendPropertyChanging before storing a value and
 * SendPropertyChanged after. Copy goes through those setters, InternalCopy bypasses them, and
 * IsEqual compares all six properties, returning at the first mismatch.
 */
using System;

using PersistentLib;

namespace BririLor

  {
     public class InvoicePayment_Base : BaseTable, IInvoicePayment
       {
        protected Guid? _p_id;
        public virtual Guid? _ID
          {
           get
                {
                        return _p_id;
                 }
             set {
                     SendPropertyChanging("_ID",value);
                     _p_id = value;

                     SendPropertyChanged("_ID");
                 }
          
          }
        protected Guid? _p_invoiceid;
        public virtual Guid? _InvoiceID
          {
           get
                {
                        return _p_invoiceid;
                 }
             set {
                     SendPropertyChanging("_InvoiceID",value);
                     _p_invoiceid = value;

                     SendPropertyChanged("_InvoiceID");
                 }
          
          }
        protected DateTime? _p_timestamp;
        public virtual DateTime? _Timestamp
          {
           get
                {
                        return _p_timestamp;
                 }
             set {
                     SendPropertyChanging("_Timestamp",value);
                     _p_timestamp = value;

                     SendPropertyChanged("_Timestamp");
                 }
          
          }
        protected decimal? _p_amount;
        public virtual decimal? _Amount
          {
           get
                {
                        return _p_amount;
                 }
             set {
                     SendPropertyChanging("_Amount", value);
                     _p_amount = value;

                     SendPropertyChanged("_Amount");
                 }
          
          }
        /// <summary>
        /// Null is a valid stored value; IsEqual treats two nulls as equal and otherwise compares
        /// string content case-sensitively.
        /// </summary>
        protected string _p_no;
        public virtual string _No
          {
           get
                {
                        return _p_no;
                 }
             set {
                     SendPropertyChanging("_No",value);
                     _p_no = value;

                     SendPropertyChanged("_No");
                 }
          
          }
        protected byte? _p_method;
        public virtual byte? _Method
          {
           get
                {
                        return _p_method;
                 }
             set {
                     // The byte? is passed as int? to the changing notification, so 200 is
                     // reported as 200 and null as null.
                     SendPropertyChanging("_Method",(int?) value);
                     _p_method = value;

                     SendPropertyChanged("_Method");
                 }
          
          }

          /// <summary>
          /// Values follow declaration order, from 0 for _ID through 5 for _Method.
          /// </summary>
          public enum Fields
           {
            _ID,
            _InvoiceID,
            _Timestamp,
            _Amount,
            _No,
            _Method
           }//EOF enum
          
         #region Copy and Compare Methods
        /// <summary>
        /// Writes the fields directly from another InvoicePayment_Base, so no notifications fire;
        /// unlike Copy, it does not accept an arbitrary IInvoicePayment.
        /// </summary>
        protected virtual void InternalCopy(InvoicePayment_Base existingobject)
          {
           if (existingobject == null)
                   { return; }
         
          _p_id = existingobject._p_id;
          _p_invoiceid = existingobject._p_invoiceid;
          _p_timestamp = existingobject._p_timestamp;
          _p_amount = existingobject._p_amount;
          _p_no = existingobject._p_no;
          _p_method = existingobject._p_method;
          }

         /// <summary>
         /// Each of the six assignments runs a setter and so raises both notifications, even where
         /// the value is unchanged; a null source is ignored.
         /// </summary>
         public virtual void Copy(IInvoicePayment existingobject)
          {
           if (existingobject == null)
                   { return; }
         
          _ID = existingobject._ID;
          _InvoiceID = existingobject._InvoiceID;
          _Timestamp = existingobject._Timestamp;
          _Amount = existingobject._Amount;
          _No = existingobject._No;
          _Method = existingobject._Method;
          }
        
         /// <summary>
         /// Lifted comparisons make null against 0 a mismatch, and _Amount compares decimal values
         /// regardless of scale, so 10 and 10.00 match.
         /// </summary>
         public virtual bool IsEqual(IInvoicePayment existingobject)
          {
           if (existingobject == null) {return false;}
          
           if( _ID != existingobject._ID) return false;
          
           if( _InvoiceID != existingobject._InvoiceID) return false;
          
           if( _Timestamp != existingobject._Timestamp) return false;
          
           if( _Amount != existingobject._Amount) return false;
          
           if( _No != existingobject._No) return false;
          
           if( _Method != existingobject._Method) return false;
           return true;
          }
         #endregion

      }
  }
