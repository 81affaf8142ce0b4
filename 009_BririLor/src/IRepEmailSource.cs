/*
 * Contract for a _RepEmailSource row keyed by a nullable int ID, unlike the Guid RepEmailID it
 * carries, plus a string Source.
 */
using System;

namespace BririLor
{
	public interface IRepEmailSource
	{
		/// <summary>
		/// 
        /// SQLField:_RepEmailSource.ID
		/// </summary>
		int? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmailSource.RepEmailID
		/// </summary>
		Guid? _RepEmailID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_RepEmailSource.Source
		/// </summary>
		string _Source{get;set;}
    void Copy(IRepEmailSource existingobject);
		bool IsEqual(IRepEmailSource existingobject);
	}
}
