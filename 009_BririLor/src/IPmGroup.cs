using System;

namespace BririLor
{
	/// <summary>
	/// Country-scoped group with a string type; _ForCustomerCount flags groups used for customer
	/// counting.
	/// </summary>
	public interface IPmGroup
	{
		/// <summary>
		/// 
        /// SQLField:_PmGroup.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmGroup.CountryID
		/// </summary>
		Guid? _CountryID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmGroup.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmGroup.Type
		/// </summary>
		string _Type{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmGroup.ForCustomerCount
		/// </summary>
		bool? _ForCustomerCount{get;set;}
    /// <summary>
    /// Overwrites this group's members with those of the given group.
    /// </summary>
    void Copy(IPmGroup existingobject);
		bool IsEqual(IPmGroup existingobject);
	}
}
