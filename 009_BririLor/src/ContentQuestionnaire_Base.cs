/*
 * Keeps three nullable Guid values and a nullable int on top of BaseTable behind
 * IContentQuestionnaire. It has setters that send change notifications, a direct field copy, a
 * setter-based copy and an equality check, and no row, reader or SQL mapping.
 */
using System;
using PersistentLib;

namespace BririLor
{
	public class ContentQuestionnaire_Base : BaseTable, IContentQuestionnaire
	{
		public enum Fields
		{
			_ID, _ContentID, _QuestionnaireID, _No
		}
		
		protected Guid? _p_id = null;
		protected Guid? _p_contentid = null;
		protected Guid? _p_questionnaireid = null;
		protected int? _p_no = null;
		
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
		
		public virtual Guid? _QuestionnaireID
		{
			get{ return this._p_questionnaireid; }
			set{ SendPropertyChanging( "_QuestionnaireID", value); this._p_questionnaireid = value; SendPropertyChanged("_QuestionnaireID");}
		}
		
		public virtual int? _No
		{
			get{ return this._p_no; }
			set{ SendPropertyChanging( "_No", value); this._p_no = value; SendPropertyChanged("_No");}
		}
		
		/// <summary>
		/// Writes the backing fields directly, so no notifications are sent; null leaves this
		/// unchanged.
		/// </summary>
		protected virtual void InternalCopy(ContentQuestionnaire_Base existingobject)
		{
			if (ReferenceEquals(existingobject, null)) return;
			this._p_id = existingobject._p_id;
			this._p_contentid = existingobject._p_contentid;
			this._p_questionnaireid = existingobject._p_questionnaireid;
			this._p_no = existingobject._p_no;
		}
		
		/// <summary>
		/// Goes through the setters, so every field sends its changing and changed calls; a null
		/// source returns early.
		/// </summary>
		public virtual void Copy(IContentQuestionnaire existingobject)
		{
			if(existingobject == null) return;
			this._ID = existingobject._ID;
			this._ContentID = existingobject._ContentID;
			this._QuestionnaireID = existingobject._QuestionnaireID;
			this._No = existingobject._No;
		}
		
		/// <summary>
		/// Lifted comparisons: a _No of 5 against 5 passes, null against 0 fails, and null against
		/// null passes.
		/// </summary>
		public virtual bool IsEqual(IContentQuestionnaire existingobject)
		{
			if(existingobject == null) return false;
			if(this._ID != existingobject._ID) return false;
			if(this._ContentID != existingobject._ContentID) return false;
			if(this._QuestionnaireID != existingobject._QuestionnaireID) return false;
			if(this._No != existingobject._No) return false;
			return true;
		}
	}
}
