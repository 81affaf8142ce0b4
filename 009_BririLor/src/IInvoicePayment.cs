using System;

namespace BririLor
{
	/// <summary>
	/// One payment against an invoice, joined by _InvoiceID. The byte _Method holds the payment
	/// method code, and an invoice may have several payments.
	/// </summary>
	public interface IInvoicePayment
	{
		/// <summary>
		/// 
        /// SQLField:_InvoicePayment.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoicePayment.InvoiceID
		/// </summary>
		Guid? _InvoiceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoicePayment.Timestamp
		/// </summary>
		DateTime? _Timestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoicePayment.Amount
		/// </summary>
		decimal? _Amount{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoicePayment.No
		/// </summary>
		string _No{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoicePayment.Method
		/// </summary>
		byte? _Method{get;set;}
    /// <summary>
    /// Overwrites this payment's members with those of the given payment.
    /// </summary>
    void Copy(IInvoicePayment existingobject);
		bool IsEqual(IInvoicePayment existingobject);
	}
}
