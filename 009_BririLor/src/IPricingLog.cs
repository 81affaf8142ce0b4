using System;

namespace BririLor
{
	/// <summary>
	/// Audit row for a price set on a device. _Price is stored as text, not a number, and _Source
	/// and _PriceType are byte codes.
	/// </summary>
	public interface IPricingLog
	{
		/// <summary>
		/// 
        /// SQLField:_PricingLog.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PricingLog.BranchID
		/// </summary>
		Guid? _BranchID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PricingLog.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PricingLog.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PricingLog.Price
		/// </summary>
		string _Price{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PricingLog.Timestamp
		/// </summary>
		DateTime? _Timestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PricingLog.UserName
		/// </summary>
		string _UserName{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PricingLog.Source
		/// </summary>
		byte? _Source{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PricingLog.PriceType
		/// </summary>
		byte? _PriceType{get;set;}
    /// <summary>
    /// Overwrites this log row's members with those of the given row.
    /// </summary>
    void Copy(IPricingLog existingobject);
		bool IsEqual(IPricingLog existingobject);
	}
}
