using System;

namespace BririLor
{
	/// <summary>
	/// App definition with a byte type code. _IsGlobal and _HasDashboard are nullable flags, and
	/// _UiID is an integer held alongside the GUID key.
	/// </summary>
	public interface IPmApp
	{
		/// <summary>
		/// 
        /// SQLField:_PmApp.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmApp.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmApp.Type
		/// </summary>
		byte? _Type{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmApp.Description
		/// </summary>
		string _Description{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmApp.IsGlobal
		/// </summary>
		bool? _IsGlobal{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmApp.UiID
		/// </summary>
		int? _UiID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmApp.HasDashboard
		/// </summary>
		bool? _HasDashboard{get;set;}
    /// <summary>
    /// Overwrites this app's members with those of the given app.
    /// </summary>
    void Copy(IPmApp existingobject);
		bool IsEqual(IPmApp existingobject);
	}
}
