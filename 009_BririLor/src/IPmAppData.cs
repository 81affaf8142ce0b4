using System;

namespace BririLor
{
	/// <summary>
	/// One data value of app content, held as a string with a string type. _IsFile marks the value
	/// as a file reference, and _IsPacketMedia flags packet media. Order is given by _No.
	/// </summary>
	public interface IPmAppData
	{
		/// <summary>
		/// 
        /// SQLField:_PmAppData.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppData.AppContentID
		/// </summary>
		Guid? _AppContentID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppData.Type
		/// </summary>
		string _Type{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppData.Value
		/// </summary>
		string _Value{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppData.AppObjectID
		/// </summary>
		Guid? _AppObjectID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppData.IsFile
		/// </summary>
		bool? _IsFile{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppData.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppData.Hash
		/// </summary>
		string _Hash{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppData.No
		/// </summary>
		int? _No{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppData.IsPacketMedia
		/// </summary>
		bool? _IsPacketMedia{get;set;}
    /// <summary>
    /// Overwrites this value's members with those of the given value.
    /// </summary>
    void Copy(IPmAppData existingobject);
		bool IsEqual(IPmAppData existingobject);
	}
}
