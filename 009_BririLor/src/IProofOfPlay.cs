using System;

namespace BririLor
{
	/// <summary>
	/// Play count of a named item on a device for one date and time of day. _Time is a TimeSpan
	/// held apart from _Date.
	/// </summary>
	public interface IProofOfPlay
	{
		/// <summary>
		/// 
        /// SQLField:_ProofOfPlay.StoreID
		/// </summary>
		Guid? _StoreID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_ProofOfPlay.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_ProofOfPlay.Date
		/// </summary>
		DateTime? _Date{get;set;}
		/// <summary>
		/// 
        /// SQLField:_ProofOfPlay.Time
		/// </summary>
		TimeSpan? _Time{get;set;}
		/// <summary>
		/// 
        /// SQLField:_ProofOfPlay.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_ProofOfPlay.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_ProofOfPlay.Count
		/// </summary>
		int? _Count{get;set;}
    /// <summary>
    /// Overwrites this record's members with those of the given record.
    /// </summary>
    void Copy(IProofOfPlay existingobject);
		bool IsEqual(IProofOfPlay existingobject);
	}
}
