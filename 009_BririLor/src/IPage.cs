using System;

namespace BririLor
{
	/// <summary>
	/// Named page whose order is held in the byte _No, which allows values 0 to 255.
	/// </summary>
	public interface IPage
	{
		/// <summary>
		/// 
        /// SQLField:_Page.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Page.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Page.No
		/// </summary>
		byte? _No{get;set;}
    /// <summary>
    /// Overwrites this page's members with those of the given page.
    /// </summary>
    void Copy(IPage existingobject);
		bool IsEqual(IPage existingobject);
	}
}
