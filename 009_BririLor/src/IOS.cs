using System;

namespace BririLor
{
	/// <summary>
	/// Operating system lookup; _Code is an integer code held next to the GUID key.
	/// </summary>
	public interface IOS
	{
		/// <summary>
		/// 
        /// SQLField:_OS.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_OS.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_OS.Code
		/// </summary>
		int? _Code{get;set;}
    /// <summary>
    /// Overwrites this entry's members with those of the given entry.
    /// </summary>
    void Copy(IOS existingobject);
		bool IsEqual(IOS existingobject);
	}
}
