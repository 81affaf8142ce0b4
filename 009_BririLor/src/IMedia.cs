using System;

namespace BririLor
{
	/// <summary>
	/// Media item whose content may be held inline in _Data as raw bytes or referenced by _Path.
	/// _Hash is a string kept with the content, and _No is an integer ordering value.
	/// </summary>
	public interface IMedia
	{
		/// <summary>
		/// 
        /// SQLField:_Media.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Media.Type
		/// </summary>
		string _Type{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Media.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Media.CountryID
		/// </summary>
		Guid? _CountryID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Media.Data
		/// </summary>
		byte[] _Data{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Media.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Media.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Media.No
		/// </summary>
		int? _No{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Media.Path
		/// </summary>
		string _Path{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Media.Hash
		/// </summary>
		string _Hash{get;set;}
    /// <summary>
    /// Overwrites this media item's members with those of the given item; _Data is an array, so a
    /// plain member copy would share the same array.
    /// </summary>
    void Copy(IMedia existingobject);
		bool IsEqual(IMedia existingobject);
	}
}
