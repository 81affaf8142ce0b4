using System;

namespace BririLor
{
	/// <summary>
	/// Contract for a shelf label gateway: _ID is the row key, while _GatewayID is a separate
	/// integer held alongside it. _JsonDetails carries free-form JSON text.
	/// </summary>
	public interface IEslGateway
	{
		/// <summary>
		/// 
        /// SQLField:_EslGateway.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslGateway.GatewayID
		/// </summary>
		int? _GatewayID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslGateway.BranchID
		/// </summary>
		Guid? _BranchID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslGateway.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslGateway.JsonDetails
		/// </summary>
		string _JsonDetails{get;set;}
    /// <summary>
    /// Overwrites this gateway's members with those of the given gateway.
    /// </summary>
    void Copy(IEslGateway existingobject);
		bool IsEqual(IEslGateway existingobject);
	}
}
