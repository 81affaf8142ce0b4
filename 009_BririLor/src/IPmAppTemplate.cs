using System;

namespace BririLor
{
	/// <summary>
	/// App template owned by a company and referenced by _Path; _IsDefault flags the default
	/// template.
	/// </summary>
	public interface IPmAppTemplate
	{
		/// <summary>
		/// 
        /// SQLField:_PmAppTemplate.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppTemplate.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppTemplate.AppID
		/// </summary>
		Guid? _AppID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppTemplate.Path
		/// </summary>
		string _Path{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppTemplate.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppTemplate.IsDefault
		/// </summary>
		bool? _IsDefault{get;set;}
    /// <summary>
    /// Overwrites this template's members with those of the given template.
    /// </summary>
    void Copy(IPmAppTemplate existingobject);
		bool IsEqual(IPmAppTemplate existingobject);
	}
}
