using System;

namespace BririLor
{
	/// <summary>
	/// Report e-mail definition for a company with an integer type. _Disabled turns it off without
	/// deleting it, and _StatusRecipientID is an integer recipient key.
	/// </summary>
	public interface IRepEmail
	{
		/// <summary>
		/// 
        /// SQLField:_RepEmail.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmail.Type
		/// </summary>
		int? _Type{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmail.Description
		/// </summary>
		string _Description{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmail.Disabled
		/// </summary>
		bool? _Disabled{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmail.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmail.StatusRecipientID
		/// </summary>
		int? _StatusRecipientID{get;set;}
    /// <summary>
    /// Overwrites this definition's members with those of the given definition.
    /// </summary>
    void Copy(IRepEmail existingobject);
		bool IsEqual(IRepEmail existingobject);
	}
}
