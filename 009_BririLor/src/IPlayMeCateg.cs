using System;

namespace BririLor
{
	/// <summary>
	/// Company-owned category used to group PlayMe setups.
	/// </summary>
	public interface IPlayMeCateg
	{
		/// <summary>
		/// 
        /// SQLField:_PlayMeCateg.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMeCateg.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMeCateg.Name
		/// </summary>
		string _Name{get;set;}
    /// <summary>
    /// Overwrites this category's members with those of the given category.
    /// </summary>
    void Copy(IPlayMeCateg existingobject);
		bool IsEqual(IPlayMeCateg existingobject);
	}
}
