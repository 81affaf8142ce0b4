using System;

namespace BririLor
{
	/// <summary>
	/// Contract for an invoice issued to a company or, when _ForDealer is set, to a dealer. _Tax is
	/// an integer while amounts are decimals, so any after-tax total is held rather than derived
	/// here. A credit note reuses the same row with its own number and timestamp.
	/// </summary>
	public interface IInvoice
	{
		/// <summary>
		/// 
        /// SQLField:_Invoice.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.DealerID
		/// </summary>
		Guid? _DealerID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.ForDealer
		/// </summary>
		bool? _ForDealer{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.No
		/// </summary>
		string _No{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.Po
		/// </summary>
		string _Po{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.Timestamp
		/// </summary>
		DateTime? _Timestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.Tax
		/// </summary>
		int? _Tax{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.Amount
		/// </summary>
		decimal? _Amount{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.TotalAfterTax
		/// </summary>
		decimal? _TotalAfterTax{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.FromDate
		/// </summary>
		DateTime? _FromDate{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.ToDate
		/// </summary>
		DateTime? _ToDate{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.PaymentTerms
		/// </summary>
		string _PaymentTerms{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.CreditNote
		/// </summary>
		bool? _CreditNote{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.CreditNoteNo
		/// </summary>
		string _CreditNoteNo{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Invoice.CreditNoteTimestamp
		/// </summary>
		DateTime? _CreditNoteTimestamp{get;set;}
    /// <summary>
    /// Overwrites this invoice's members with those of the given invoice.
    /// </summary>
    void Copy(IInvoice existingobject);
		bool IsEqual(IInvoice existingobject);
	}
}
