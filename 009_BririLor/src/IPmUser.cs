using System;

namespace BririLor
{
	/// <summary>
	/// Platform user account tied to a role, a company, a branch and a country. It holds credential
	/// material (_Password, _SaltedPassword and _TOTPSecret) next to profile data, so copies and
	/// comparisons carry those members too.
	/// </summary>
	public interface IPmUser
	{
		/// <summary>
		/// 
        /// SQLField:_PmUser.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.UserName
		/// </summary>
		string _UserName{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.Password
		/// </summary>
		string _Password{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.RoleID
		/// </summary>
		Guid? _RoleID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.BranchID
		/// </summary>
		Guid? _BranchID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.CountryID
		/// </summary>
		Guid? _CountryID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.Email
		/// </summary>
		string _Email{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.FirstName
		/// </summary>
		string _FirstName{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.LastName
		/// </summary>
		string _LastName{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.LastLogin
		/// </summary>
		DateTime? _LastLogin{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.SaltedPassword
		/// </summary>
		string _SaltedPassword{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.PasswordLastChanged
		/// </summary>
		DateTime? _PasswordLastChanged{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.EmailVerified
		/// </summary>
		bool? _EmailVerified{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmUser.TOTPSecret
		/// </summary>
		string _TOTPSecret{get;set;}
    /// <summary>
    /// Overwrites this user's members with those of the given user, including its credential
    /// members.
    /// </summary>
    void Copy(IPmUser existingobject);
		bool IsEqual(IPmUser existingobject);
	}
}
