using System;

namespace BririLor
{
	/// <summary>
	/// Country lookup row with a GUID key, a string code and a display name.
	/// </summary>
	public interface ILCountry
	{
		/// <summary>
		/// 
        /// SQLField:_LCountry.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_LCountry.Code
		/// </summary>
		string _Code{get;set;}
		/// <summary>
		/// 
        /// SQLField:_LCountry.Name
		/// </summary>
		string _Name{get;set;}
    /// <summary>
    /// Overwrites this country's members with those of the given country.
    /// </summary>
    void Copy(ILCountry existingobject);
		bool IsEqual(ILCountry existingobject);
	}
}
