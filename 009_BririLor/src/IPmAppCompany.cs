/*
 * Contract for a _PmAppCompany row that pairs a company ID with an app ID, both nullable Guids.
 */
using System;

namespace BririLor
{
	public interface IPmAppCompany
	{
		/// <summary>
		/// 
        /// SQLField:_PmAppCompany.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppCompany.AppID
		/// </summary>
		Guid? _AppID{get;set;}
    void Copy(IPmAppCompany existingobject);
		bool IsEqual(IPmAppCompany existingobject);
	}
}
