/*
 * Contract for a _PlayMeCategPlayMe row that pairs a PlayMe ID with a PlayMeCateg ID and a
 * nullable int No; it declares no separate ID field.
 */
using System;

namespace BririLor
{
	public interface IPlayMeCategPlayMe
	{
		/// <summary>
		/// 
        /// SQLField:_PlayMeCategPlayMe.PlayMeID
		/// </summary>
		Guid? _PlayMeID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMeCategPlayMe.PlayMeCategID
		/// </summary>
		Guid? _PlayMeCategID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMeCategPlayMe.No
		/// </summary>
		int? _No{get;set;}
    void Copy(IPlayMeCategPlayMe existingobject);
		bool IsEqual(IPlayMeCategPlayMe existingobject);
	}
}
