using System;

namespace BririLor
{
	/// <summary>
	/// Member of a group: _ItemID points to the grouped record and _Type is a string naming what
	/// kind of record it is.
	/// </summary>
	public interface IGroupItem
	{
		/// <summary>
		/// 
        /// SQLField:_GroupItem.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_GroupItem.GroupID
		/// </summary>
		Guid? _GroupID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_GroupItem.ItemID
		/// </summary>
		Guid? _ItemID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_GroupItem.Type
		/// </summary>
		string _Type{get;set;}
		/// <summary>
		/// 
        /// SQLField:_GroupItem.Name
		/// </summary>
		string _Name{get;set;}
    /// <summary>
    /// Overwrites this group item's members with those of the given item.
    /// </summary>
    void Copy(IGroupItem existingobject);
		bool IsEqual(IGroupItem existingobject);
	}
}
