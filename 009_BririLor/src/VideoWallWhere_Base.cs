/*
 * Holds the same three nullable VideoWallWhere fields on a BaseTable subclass that has no table or
 * column attributes and no SQL text. It offers only notifying properties, copying and equality.
 * InternalCopy writes the fields without notifications, while Copy goes through the setters.
 */
namespace BririLor
{
	using System;
	
	
	using System.Xml.Serialization;
	using System.Data.Common;
	using System.Data.SqlClient;
	
	
	using PersistentLib;
	
	
	public class VideoWallWhere_Base : BaseTable, IVideoWallWhere
	{
		
		protected System.Nullable<int> _p_videowallid;
		protected System.Nullable<System.Guid> _p_branchid;
		protected System.Nullable<System.Guid> _p_contentid;
		
    public virtual System.Nullable<int> _VideoWallID
		{
			get { return _p_videowallid; }
			set { SendPropertyChanging("_VideoWallID", value); _p_videowallid = value; SendPropertyChanged("_VideoWallID"); }
		}
		
    public virtual System.Nullable<System.Guid> _BranchID
		{
			get { return _p_branchid; }
			set { SendPropertyChanging("_BranchID", value); _p_branchid = value; SendPropertyChanged("_BranchID"); }
		}
		
    public virtual System.Nullable<System.Guid> _ContentID
		{
			get { return _p_contentid; }
			set { SendPropertyChanging("_ContentID", value); _p_contentid = value; SendPropertyChanged("_ContentID"); }
		}
		

		/// <summary>
		/// A null source leaves the fields unchanged, and no changing or changed notification fires
		/// here.
		/// </summary>
		protected virtual void InternalCopy(VideoWallWhere_Base existingobject)
		{
			if (existingobject == null) return;
			_p_videowallid = existingobject._p_videowallid;
			_p_branchid = existingobject._p_branchid;
			_p_contentid = existingobject._p_contentid;
		}

    public virtual void Copy(IVideoWallWhere existingobject)
		{
			if (existingobject == null) return;
			_VideoWallID = existingobject._VideoWallID;
			_BranchID = existingobject._BranchID;
			_ContentID = existingobject._ContentID;
		}

		/// <summary>
		/// Compares with lifted !=, so two nulls count as equal. It stops at the first difference
		/// and returns false for a null argument.
		/// </summary>
		public virtual bool IsEqual(IVideoWallWhere existingobject)
		{
			if (existingobject == null) return false;
			if(_VideoWallID != existingobject._VideoWallID) return false;
			if(_BranchID != existingobject._BranchID) return false;
			if(_ContentID != existingobject._ContentID) return false;
			return true;
		}

		/// <summary>
		/// Declaration order gives _VideoWallID the value 0, _BranchID 1 and _ContentID 2.
		/// </summary>
		public enum Fields
		{
			_VideoWallID,
			_BranchID,
			_ContentID
		}
	}
}
