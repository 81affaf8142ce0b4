using System;

namespace BririLor
{
	/// <summary>
	/// Contract for one electronic shelf label in a branch. The label and product identifiers are
	/// strings, not GUIDs; _EslGatewayID refers to the gateway's GUID _ID, not its integer
	/// _GatewayID.
	/// </summary>
	public interface IEslLabel
	{
		/// <summary>
		/// 
        /// SQLField:_EslLabel.BranchID
		/// </summary>
		Guid? _BranchID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslLabel.LableID
		/// </summary>
		string _LableID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslLabel.ProductID
		/// </summary>
		string _ProductID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslLabel.ProductCode
		/// </summary>
		string _ProductCode{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslLabel.EslGatewayID
		/// </summary>
		Guid? _EslGatewayID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslLabel.JsonDetails
		/// </summary>
		string _JsonDetails{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslLabel.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
    /// <summary>
    /// Overwrites this label's members with those of the given label.
    /// </summary>
    void Copy(IEslLabel existingobject);
		bool IsEqual(IEslLabel existingobject);
	}
}
