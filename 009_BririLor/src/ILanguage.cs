/*
 * Contract for a _Language row: a nullable Guid ID and a name, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ILanguage
	{
		/// <summary>
		/// 
        /// SQLField:_Language.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Language.Name
		/// </summary>
		string _Name{get;set;}
    void Copy(ILanguage existingobject);
		bool IsEqual(ILanguage existingobject);
	}
}
