using System;
using System.Web;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Business generated class (User Editable) representing database table RepEmailSource
	/// generated on 11-Dec-15 2:10:42 PM
	/// </summary>
	public class RepEmailSource_Base : BaseTable, IRepEmailSource
	{
		#region member data

		protected Nullable<int> _p_id;
		protected Nullable<Guid> _p_repemailid;
		protected string       _p_source;

		#endregion

		#region column enumeration

		public enum Fields
		{
			_ID, _RepEmailID, _Source
		}

		#endregion

		#region properties

		public virtual Nullable<int> _ID
		{
			get { return _p_id; }
			set 
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		public virtual Nullable<Guid> _RepEmailID
		{
			get { return _p_repemailid; }
			set 
			{
				SendPropertyChanging("_RepEmailID", value);
				_p_repemailid = value;
				SendPropertyChanged("_RepEmailID");
			}
		}

		public virtual string _Source
		{
			get { return _p_source; }
			set 
			{
				SendPropertyChanging("_Source", value);
				_p_source = value;
				SendPropertyChanged("_Source");
			}
		}

		#endregion

		#region Copy from another RepEmailSource_Base

		/// <summary>
		/// Raises no change notices; a null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(RepEmailSource_Base existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_repemailid = existingobject._p_repemailid;
			_p_source = existingobject._p_source;
		}
		public virtual void Copy(IRepEmailSource existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_RepEmailID = existingobject._RepEmailID;
			_Source = existingobject._Source;
		}
		/// <summary>
		/// Null fields compare equal to null; a null argument gives false.
		/// </summary>
		public virtual bool IsEqual(IRepEmailSource existingobject)
		{
			if (existingobject == null) return false;
			if (_ID != existingobject._ID) return false;
			if (_RepEmailID != existingobject._RepEmailID) return false;
			if (_Source != existingobject._Source) return false;
			return true;
		}
		#endregion

	}
}
