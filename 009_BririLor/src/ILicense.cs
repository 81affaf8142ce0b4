using System;

namespace BririLor
{
	/// <summary>
	/// License held by a user under a subscription, valid from _StartTime to _FinishTime; either
	/// end may be null.
	/// </summary>
	public interface ILicense
	{
		/// <summary>
		/// 
        /// SQLField:_License.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_License.UserID
		/// </summary>
		Guid? _UserID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_License.StartTime
		/// </summary>
		DateTime? _StartTime{get;set;}
		/// <summary>
		/// 
        /// SQLField:_License.FinishTime
		/// </summary>
		DateTime? _FinishTime{get;set;}
		/// <summary>
		/// 
        /// SQLField:_License.SubscriptionID
		/// </summary>
		Guid? _SubscriptionID{get;set;}
    /// <summary>
    /// Overwrites this license's members with those of the given license.
    /// </summary>
    void Copy(ILicense existingobject);
		bool IsEqual(ILicense existingobject);
	}
}
