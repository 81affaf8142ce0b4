using System;

namespace BririLor
{
	/// <summary>
	/// Role lookup referenced by users through _RoleID.
	/// </summary>
	public interface IRole
	{
		/// <summary>
		/// 
        /// SQLField:_Role.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Role.Name
		/// </summary>
		string _Name{get;set;}
    /// <summary>
    /// Overwrites this role's members with those of the given role.
    /// </summary>
    void Copy(IRole existingobject);
		bool IsEqual(IRole existingobject);
	}
}
