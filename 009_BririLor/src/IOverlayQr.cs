using System;

namespace BririLor
{
	/// <summary>
	/// QR token shown on a device overlay for a campaign. _FirstScan stays null until the token is
	/// first scanned.
	/// </summary>
	public interface IOverlayQr
	{
		/// <summary>
		/// 
        /// SQLField:_OverlayQR.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_OverlayQR.StoreID
		/// </summary>
		Guid? _StoreID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_OverlayQR.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_OverlayQR.Token
		/// </summary>
		string _Token{get;set;}
		/// <summary>
		/// 
        /// SQLField:_OverlayQR.CampaignID
		/// </summary>
		Guid? _CampaignID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_OverlayQR.Created
		/// </summary>
		DateTime? _Created{get;set;}
		/// <summary>
		/// 
        /// SQLField:_OverlayQR.FirstScan
		/// </summary>
		DateTime? _FirstScan{get;set;}
    /// <summary>
    /// Overwrites this QR record's members with those of the given record.
    /// </summary>
    void Copy(IOverlayQr existingobject);
		bool IsEqual(IOverlayQr existingobject);
	}
}
