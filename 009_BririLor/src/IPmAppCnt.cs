using System;

namespace BririLor
{
	/// <summary>
	/// Orders content within app content at position _No; it has no own ID.
	/// </summary>
	public interface IPmAppCnt
	{
		/// <summary>
		/// 
        /// SQLField:_PmAppCnt.ContentID
		/// </summary>
		Guid? _ContentID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppCnt.AppContentID
		/// </summary>
		Guid? _AppContentID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppCnt.AppID
		/// </summary>
		Guid? _AppID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppCnt.No
		/// </summary>
		int? _No{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppCnt.Name
		/// </summary>
		string _Name{get;set;}
    /// <summary>
    /// Overwrites this row's members with those of the given row.
    /// </summary>
    void Copy(IPmAppCnt existingobject);
		bool IsEqual(IPmAppCnt existingobject);
	}
}
