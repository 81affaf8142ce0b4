using System;

namespace BririLor
{
	/// <summary>
	/// Company playback setup tied to an app, a template and a currency. Volume and idle time are
	/// plain integers with no unit stated here.
	/// </summary>
	public interface IPlayMe
	{
		/// <summary>
		/// 
        /// SQLField:_PlayMe.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMe.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMe.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMe.AppID
		/// </summary>
		Guid? _AppID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMe.TemplateID
		/// </summary>
		Guid? _TemplateID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMe.CurrencyID
		/// </summary>
		Guid? _CurrencyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMe.DefaultSoundVolume
		/// </summary>
		int? _DefaultSoundVolume{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMe.IdleTime
		/// </summary>
		int? _IdleTime{get;set;}
    /// <summary>
    /// Overwrites this setup's members with those of the given setup.
    /// </summary>
    void Copy(IPlayMe existingobject);
		bool IsEqual(IPlayMe existingobject);
	}
}
