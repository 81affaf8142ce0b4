/*
 * Holds three nullable Guid values on top of BaseTable behind IContentFirstPage. It has setters
 * that send change notifications, a direct field copy, a setter-based copy and an equality check.
 * It has none of the row, reader or SQL mapping that ContentFirstPage carries.
 */
using System;
using PersistentLib;

namespace BririLor
{
	public class ContentFirstPage_Base : BaseTable, IContentFirstPage
	{
		public enum Fields
		{
			_ID, _ContentID, _PageID
		}
		
		protected Guid? _p_id = null;
		protected Guid? _p_contentid = null;
		protected Guid? _p_pageid = null;
		
		public virtual Guid? _ID
		{
			get{ return this._p_id; }
			set{ SendPropertyChanging( "_ID", value); this._p_id = value; SendPropertyChanged("_ID");}
		}
		
		public virtual Guid? _ContentID
		{
			get{ return this._p_contentid; }
			set{ SendPropertyChanging( "_ContentID", value); this._p_contentid = value; SendPropertyChanged("_ContentID");}
		}
		
		public virtual Guid? _PageID
		{
			get{ return this._p_pageid; }
			set{ SendPropertyChanging( "_PageID", value); this._p_pageid = value; SendPropertyChanged("_PageID");}
		}
		
		/// <summary>
		/// Copies the backing fields directly, so no change notifications are sent; null leaves
		/// this unchanged.
		/// </summary>
		protected virtual void InternalCopy(ContentFirstPage_Base existingobject)
		{
			if (ReferenceEquals(existingobject, null)) return;
			this._p_id = existingobject._p_id;
			this._p_contentid = existingobject._p_contentid;
			this._p_pageid = existingobject._p_pageid;
		}
		
		/// <summary>
		/// Each assignment goes through a setter and sends both notification calls.
		/// </summary>
		public virtual void Copy(IContentFirstPage existingobject)
		{
			if(existingobject == null) return;
			this._ID = existingobject._ID;
			this._ContentID = existingobject._ContentID;
			this._PageID = existingobject._PageID;
		}
		
		/// <summary>
		/// Two null Guid? values compare equal; null against a value does not.
		/// </summary>
		public virtual bool IsEqual(IContentFirstPage existingobject)
		{
			if(existingobject == null) return false;
			if(this._ID != existingobject._ID) return false;
			if(this._ContentID != existingobject._ContentID) return false;
			if(this._PageID != existingobject._PageID) return false;
			return true;
		}
	}
}
