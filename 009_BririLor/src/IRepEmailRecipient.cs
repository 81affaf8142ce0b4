using System;

namespace BririLor
{
	/// <summary>
	/// Report recipient with an integer key, as used by report targets and by _StatusRecipientID.
	/// </summary>
	public interface IRepEmailRecipient
	{
		/// <summary>
		/// 
        /// SQLField:_RepEmailRecipient.ID
		/// </summary>
		int? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmailRecipient.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmailRecipient.Description
		/// </summary>
		string _Description{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmailRecipient.Email
		/// </summary>
		string _Email{get;set;}
    /// <summary>
    /// Overwrites this recipient's members with those of the given recipient.
    /// </summary>
    void Copy(IRepEmailRecipient existingobject);
		bool IsEqual(IRepEmailRecipient existingobject);
	}
}
