using System;

namespace BririLor
{
	/// <summary>
	/// One billed line of an invoice covering _Start to _Finish for a product code. _PeriodValue
	/// and _UnitPrice are decimals and _Discount is an integer. _Price and _FinalPrice are stored
	/// values, so changing a unit price does not update them.
	/// </summary>
	public interface IInvoiceRow
	{
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.InvoiceID
		/// </summary>
		Guid? _InvoiceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.Start
		/// </summary>
		DateTime? _Start{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.Finish
		/// </summary>
		DateTime? _Finish{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.Product
		/// </summary>
		byte? _Product{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.PeriodType
		/// </summary>
		byte? _PeriodType{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.PeriodValue
		/// </summary>
		decimal? _PeriodValue{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.Stores
		/// </summary>
		int? _Stores{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.UnitPrice
		/// </summary>
		decimal? _UnitPrice{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.Price
		/// </summary>
		decimal? _Price{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.Discount
		/// </summary>
		int? _Discount{get;set;}
		/// <summary>
		/// 
        /// SQLField:_InvoiceRow.FinalPrice
		/// </summary>
		decimal? _FinalPrice{get;set;}
    /// <summary>
    /// Overwrites this row's members with those of the given row.
    /// </summary>
    void Copy(IInvoiceRow existingobject);
		bool IsEqual(IInvoiceRow existingobject);
	}
}
