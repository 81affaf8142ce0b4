/*
 * Loads and saves rows of the Question table on top of the Question base class and the
 * PersistentLib query helpers. Each static finder builds a throwaway instance, gives it the
 * caller's ISqlFactory and copies the search key into the matching field. It then hands a SQL
 * string, a parameter builder bound to that instance and ReadReader_ALL to SelectList or
 * SelectSingleRow. The builder reads the key back from the instance to create typed parameters,
 * and the reader fills each result row's fields by column position. Update and Delete wrap the
 * base calls with before and after events, and _MyLanguage loads the related language on first
 * read.
 */
using System;
using PersistentLib;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Serialization;

namespace BririLor
{
    // This source file is a custom class definition. It is split from the base class definition- so as to enable regeneration of the base, when required, 
    // without affecting the inherited class definition or other customizations.  

    [Serializable]
    public class Question_Ex : Question
    {
        /// <summary>
        /// Boxed Guid key of the row; it is null until _ID is set or read from a row.
        /// </summary>
        public override object RowID { get { return _ID; } }
        
        /// <summary>
        /// Raised with no arguments around Update and Delete; nothing catches an exception from
        /// On_Updating or On_Deleting, so a throwing handler stops the database call.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

	    public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{

		}


        /// <summary>
        /// SelectAll has no placeholders, so BuildParams_ adds no parameters.
        /// </summary>
        public static List<Question_Ex> FindAll(ISqlFactory sf)
		{
			Question_Ex t = new Question_Ex();
            t.SqlFactory = sf;

			List<Question_Ex> list = t.SelectList<Question_Ex>(SelectAll, t.BuildParams_, ReadReader_ALL);
            return list;
        }
		
		/// <summary>
		/// Copies DataRow columns 0 to 4 into the fields by position, in the column order of
		/// SelectAll; a column holding a different type makes the cast throw InvalidCastException.
		/// </summary>
		static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((Question_Ex)item)._ID = (System.Nullable<System.Guid>)GetRowValue(row, 0);
            ((Question_Ex)item)._QuestionnarieID = (System.Nullable<System.Guid>)GetRowValue(row, 1);
            ((Question_Ex)item)._LanguageID = (System.Nullable<System.Guid>)GetRowValue(row, 2);
            ((Question_Ex)item)._Question = (string)GetRowValue(row, 3);
            ((Question_Ex)item)._No = (System.Nullable<System.Int32>)GetRowValue(row, 4);

        }
		/// <summary>
		/// Reads by ordinal, so every query used with it must return ID, QuestionnarieID,
		/// LanguageID, Question and No in that order; the explicit column lists do, and the Select
		/// * query does only while the table keeps that column order.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((Question_Ex)item)._ID = (System.Nullable<System.Guid>)reader.GetField(0);
            ((Question_Ex)item)._QuestionnarieID = (System.Nullable<System.Guid>)reader.GetField(1);
            ((Question_Ex)item)._LanguageID = (System.Nullable<System.Guid>)reader.GetField(2);
            ((Question_Ex)item)._Question = (string)reader.GetField(3);
            ((Question_Ex)item)._No = (System.Nullable<System.Int32>)reader.GetField(4);
        }

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
				}
		
		/// <summary>
		/// _ID must be stored on t before the query because BuildParams__ID is called on t and
		/// reads the key from it.
		/// </summary>
		public static Question_Ex Find(ISqlFactory sf, Guid id)
		{
			Question_Ex t = new Question_Ex();
            t.SqlFactory = sf;

            t._ID = id;


	    	Question_Ex r = t.SelectSingleRow<Question_Ex>(SelectBy_ID, t.BuildParams__ID, ReadReader_ALL);
		    return r;
		}

		
        public virtual void UpdateParams__QuestionnarieID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@QuestionnarieID", _QuestionnarieID);
				}
		
		/// <summary>
		/// Rows come back sorted by No, so the questions of one questionnaire arrive in their
		/// numbered order.
		/// </summary>
		public static List<Question_Ex> FindByQuestionnarie(ISqlFactory sf, Guid questionnarieid)
		{
			Question_Ex t = new Question_Ex();
            t.SqlFactory = sf;

            t._QuestionnarieID = questionnarieid;


			List<Question_Ex> list = t.SelectList<Question_Ex>(SelectBy_QuestionnarieID, t.BuildParams__QuestionnarieID, ReadReader_ALL);
            return list;
        }
		
        /// <summary>
        /// Runs the delete statement held in SelectBy_QuestionnarieID2 against every Question row
        /// with the given questionnaire id, using the same parameter builder as
        /// FindByQuestionnarie.
        /// </summary>
        public static Question_Ex DeleteByQuestionnarie(ISqlFactory sf, Guid questionnarieid)
		{
			Question_Ex t = new Question_Ex();
            t.SqlFactory = sf;

            t._QuestionnarieID = questionnarieid;


	    	Question_Ex r = t.SelectSingleRow<Question_Ex>(SelectBy_QuestionnarieID2, t.BuildParams__QuestionnarieID, ReadReader_ALL);
		    return r;
		}
		

        #region Parameter builders

		/// <summary>
		/// Returns a new empty list on each call, for queries without placeholders.
		/// </summary>
		public virtual List<System.Data.IDbDataParameter> BuildParams_()
		{
			var paramlist = new List<System.Data.IDbDataParameter>();
			
			return paramlist;
		}
				
		public virtual List<System.Data.IDbDataParameter> BuildParams__ID()
		{
			var paramlist = new List<System.Data.IDbDataParameter>();
			
			var param_ID = SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(param_ID, _ID);
			paramlist.Add(param_ID);
			
			return paramlist;
		}
					
		public virtual List<System.Data.IDbDataParameter> BuildParams__QuestionnarieID()
		{
			var paramlist = new List<System.Data.IDbDataParameter>();
			
			var param_QuestionnarieID = SqlFactory.CreateParam("@QuestionnarieID", System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(param_QuestionnarieID, _QuestionnarieID);
			paramlist.Add(param_QuestionnarieID);
			
			return paramlist;
		}
					
        #endregion
		#region Update/Delete/Insert

		override public int Update()
		{
			if (On_Updating!=null)
				On_Updating();

            int res = Update(null, pk);

			if (On_Updated!=null)
				On_Updated();

			return res;
		}

        /// <summary>
        /// Uses the same event order as Update, and deletes through pk so only the row with this
        /// instance's ID is targeted.
        /// </summary>
        override public int Delete()
		{
			if (On_Deleting!=null)
				On_Deleting();

            int res = Delete(pk);

			if (On_Deleted!=null)
				On_Deleted();

			return res;
		}

		#endregion

/// <summary>
/// Cached related Language_Ex; null means it has not been loaded or was not found.
/// </summary>
Language_Ex _p_MyLanguage;
		public Language_Ex _MyLanguage
		{
			get
			{
                // The load runs only when a language id exists and nothing is cached. If Find
                // returns null, the lookup repeats on the next read, and with _LanguageID null the
                // getter returns only what the setter stored.
                if (_LanguageID != null && _p_MyLanguage == null)
					_p_MyLanguage = Language_Ex.Find(SqlFactory, _LanguageID.Value);
				return _p_MyLanguage;
			}
			// Replaces the cached object without changing _LanguageID, so the two can disagree.
			set
			{
				_p_MyLanguage = value;
				SendPropertyChanged("_MyLanguage");
			}
		}
		
		private static string SelectAll =
		    @"Select Question.ID, Question.QuestionnarieID, Question.LanguageID, Question.Question, Question.No from Question ";
		private static string SelectBy_ID =
		    @"Select Question.ID, Question.QuestionnarieID, Question.LanguageID, Question.Question, Question.No from Question where ID = @ID ";
		private static string SelectBy_QuestionnarieID =
		    @"Select * from Question Where QuestionnarieID=@QuestionnarieID order by No";
		private static string SelectBy_QuestionnarieID2 =
		    @"delete Question Where QuestionnarieID=@QuestionnarieID";
		

		private static string pk = "ID = @ID ";
	}
}
