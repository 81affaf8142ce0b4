/*
 * Holds the five Question values without any table, column or SQL mapping: an identifier,
 * questionnaire and language references, text and a number. Setters send changing and changed
 * notifications around each store. Copy and IsEqual use only IQuestion properties, while
 * InternalCopy moves backing fields directly from another Question_Base without notifications.
 */
using System;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Base Primative class for Question object
	/// </summary>
	public class Question_Base : BaseTable, IQuestion
	{
		#region Private data

		protected Guid? _p_id;
		protected Guid? _p_questionnarieid;
		protected Guid? _p_languageid;
		protected string _p_question;
		protected int? _p_no;

		#endregion

		#region Public Properties

		public virtual Guid? _ID
		{
			get
			{
				return _p_id;				
			}
			set
			{
				// The changing call receives the new value before it is stored, and the changed
				// call follows the store. The same pattern repeats in every setter below.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		public virtual Guid? _QuestionnarieID
		{
			get
			{
				return _p_questionnarieid;				
			}
			set
			{
				SendPropertyChanging("_QuestionnarieID", value);
				_p_questionnarieid = value;
				SendPropertyChanged("_QuestionnarieID");
			}
		}
		public virtual Guid? _LanguageID
		{
			get
			{
				return _p_languageid;				
			}
			set
			{
				SendPropertyChanging("_LanguageID", value);
				_p_languageid = value;
				SendPropertyChanged("_LanguageID");
			}
		}
		public virtual string _Question
		{
			get
			{
				return _p_question;				
			}
			set
			{
				SendPropertyChanging("_Question", value);
				_p_question = value;
				SendPropertyChanged("_Question");
			}
		}
		public virtual int? _No
		{
			get
			{
				return _p_no;				
			}
			set
			{
				SendPropertyChanging("_No", value);
				_p_no = value;
				SendPropertyChanged("_No");
			}
		}
		/// <summary>
		/// Members follow property order, so _ID is 0 and _No is 4.
		/// </summary>
		public enum Fields
		{
			_ID,
			_QuestionnarieID,
			_LanguageID,
			_Question,
			_No,
		}

		#endregion

		#region Ancestor implementation


		#endregion

		#region Common Methods

		/// <summary>
		/// A null source leaves this object unchanged, and no setter runs, so no notifications are
		/// sent.
		/// </summary>
		protected virtual void InternalCopy(Question_Base existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id; 
			_p_questionnarieid = existingobject._p_questionnarieid; 
			_p_languageid = existingobject._p_languageid; 
			_p_question = existingobject._p_question; 
			_p_no = existingobject._p_no; 
		}

		/// <summary>
		/// Setters run for all five properties, so each sends its notifications. A null argument
		/// changes nothing.
		/// </summary>
		public virtual void Copy(IQuestion existingobject)
		{
			if (existingobject == null) return;
			this._ID = existingobject._ID; 
			this._QuestionnarieID = existingobject._QuestionnarieID; 
			this._LanguageID = existingobject._LanguageID; 
			this._Question = existingobject._Question; 
			this._No = existingobject._No; 
		}

		/// <summary>
		/// Returns false at the first differing property. Two null _No values are equal, but 0
		/// against null is not.
		/// </summary>
		public virtual bool IsEqual(IQuestion existingobject)
		{
			if (existingobject == null) return false;
			if (this._ID != existingobject._ID) return false;
			if (this._QuestionnarieID != existingobject._QuestionnarieID) return false;
			if (this._LanguageID != existingobject._LanguageID) return false;
			if (this._Question != existingobject._Question) return false;
			if (this._No != existingobject._No) return false;
			return true;
		}
		#endregion

	}
}
