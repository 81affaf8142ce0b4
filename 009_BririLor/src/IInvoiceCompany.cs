using System;

namespace BririLor
{
	/// <summary>
	/// Per-company billing settings keyed by _CompanyID. Each period value is an integer paired
	/// with a byte period type. The Cc and Pm prices each hold a decimal amount with a byte period.
	/// _PaymentTerms is an integer here, whereas the invoice holds it as a string.
	/// </summary>
	public interface IInvoiceCompany
	{
		/// <summary>
		/// 
        /// SQLField:_InvoiceCompany.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceCompany.InvoicePeriod
		/// </summary>
		int? _InvoicePeriod{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceCompany.InvoicePeriodType
		/// </summary>
		byte? _InvoicePeriodType{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceCompany.CcPriceValue
		/// </summary>
		decimal? _CcPriceValue{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceCompany.CcPricePeriod
		/// </summary>
		byte? _CcPricePeriod{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceCompany.PmPriceValue
		/// </summary>
		decimal? _PmPriceValue{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceCompany.PmPricePeriod
		/// </summary>
		byte? _PmPricePeriod{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceCompany.Tax
		/// </summary>
		int? _Tax{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceCompany.PaymentTerms
		/// </summary>
		int? _PaymentTerms{get;set;}
    /// <summary>
    /// Overwrites these settings with those of the given company row.
    /// </summary>
    void Copy(IInvoiceCompany existingobject);
		bool IsEqual(IInvoiceCompany existingobject);
	}
}
