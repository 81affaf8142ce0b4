using System;

namespace BririLor
{
	/// <summary>
	/// Button icon for app content, owned by a company. The image is referenced by _Path, and _Hash
	/// is a string kept alongside it.
	/// </summary>
	public interface IPmAppBtnIcon
	{
		/// <summary>
		/// 
        /// SQLField:_PmAppBtnIcon.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppBtnIcon.AppID
		/// </summary>
		Guid? _AppID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppBtnIcon.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppBtnIcon.AppContentID
		/// </summary>
		Guid? _AppContentID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppBtnIcon.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppBtnIcon.Path
		/// </summary>
		string _Path{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppBtnIcon.Hash
		/// </summary>
		string _Hash{get;set;}
    /// <summary>
    /// Overwrites this icon's members with those of the given icon.
    /// </summary>
    void Copy(IPmAppBtnIcon existingobject);
		bool IsEqual(IPmAppBtnIcon existingobject);
	}
}
