/*
 * Contract for an _EslBranch row holding only a company ID and a branch ID, both nullable Guids.
 */
using System;

namespace BririLor
{
	public interface IEslBranch
	{
		/// <summary>
		/// 
        /// SQLField:_EslBranch.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslBranch.BranchID
		/// </summary>
		Guid? _BranchID{get;set;}
    void Copy(IEslBranch existingobject);
		bool IsEqual(IEslBranch existingobject);
	}
}
