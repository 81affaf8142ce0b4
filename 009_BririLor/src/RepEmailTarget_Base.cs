/*
 * Holds the two RepEmailTarget ints as an editable BaseTable object with no SQL, row or parameter
 * code. The class has properties that notify before and after each change, a raw copy and a
 * notifying copy, and a pairwise comparison against any IRepEmailTarget.
 */
using System;
using System.Web;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Business generated class (User Editable) representing database table RepEmailTarget
	/// generated on 11-Dec-15 2:10:42 PM
	/// </summary>
	public class RepEmailTarget_Base : BaseTable, IRepEmailTarget
	{
		#region member data

		protected Nullable<int> _p_repemailsourceid;
		protected Nullable<int> _p_repemailrecipientid;

		#endregion

		#region column enumeration

		public enum Fields
		{
			_RepEmailSourceID, _RepEmailRecipientID
		}

		#endregion

		#region properties

		public virtual Nullable<int> _RepEmailSourceID
		{
			get { return _p_repemailsourceid; }
			set 
			{
				// Changing receives the new value before the store, and Changed follows it.
				SendPropertyChanging("_RepEmailSourceID", value);
				_p_repemailsourceid = value;
				SendPropertyChanged("_RepEmailSourceID");
			}
		}

		public virtual Nullable<int> _RepEmailRecipientID
		{
			get { return _p_repemailrecipientid; }
			set 
			{
				SendPropertyChanging("_RepEmailRecipientID", value);
				_p_repemailrecipientid = value;
				SendPropertyChanged("_RepEmailRecipientID");
			}
		}

		#endregion

		#region Copy from another RepEmailTarget_Base

		/// <summary>
		/// Copies only from another RepEmailTarget_Base, writing the fields directly so no
		/// notifications fire.
		/// </summary>
		protected virtual void InternalCopy(RepEmailTarget_Base existingobject)
		{
			if (existingobject == null) return;
			_p_repemailsourceid = existingobject._p_repemailsourceid;
			_p_repemailrecipientid = existingobject._p_repemailrecipientid;
		}
		/// <summary>
		/// Accepts any IRepEmailTarget, including the persistent RepEmailTarget. A null source
		/// changes nothing.
		/// </summary>
		public virtual void Copy(IRepEmailTarget existingobject)
		{
			if (existingobject == null) return;
			_RepEmailSourceID = existingobject._RepEmailSourceID;
			_RepEmailRecipientID = existingobject._RepEmailRecipientID;
		}
		/// <summary>
		/// Both ints must match, with null equal to null, or the result is false.
		/// </summary>
		public virtual bool IsEqual(IRepEmailTarget existingobject)
		{
			if (existingobject == null) return false;
			if (_RepEmailSourceID != existingobject._RepEmailSourceID) return false;
			if (_RepEmailRecipientID != existingobject._RepEmailRecipientID) return false;
			return true;
		}
		#endregion

	}
}
