/*
 * Adds queries, related-object lookups and update and delete events on top of the Answer row
 * mapping. Each static finder builds a throwaway Answer_Ex, gives it the ISqlFactory, and sets the
 * property the query filters on. It then passes a SQL text, a BuildParams method that turns that
 * property into parameters, and ReadReader_ALL, which fills each result by column position. Update
 * and Delete wrap the base calls with the ID where clause and raise an event before and after.
 * _MyResults and _MyLanguage load related Qresult_Ex and Language_Ex objects through the same
 * factory.
 */
using System;

using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Xml.Serialization;

using ICSharpCode.SharpZipLib.Zip;

using PersistentLib;
using System.Reflection;
using BririLor;

namespace BririLor
{
    /// <summary>
    /// Answer_Ex class implementation
    /// </summary>
    [System.Serializable]
    public class Answer_Ex : Answer
    {
        #region Sql Statements
        private static String SelectAll = "Select Answer.ID, Answer.QuestionnarieID, Answer.LanguageID, Answer.Answer, Answer.No from Answer ";
        private static String SelectBy_ID = "Select Answer.ID, Answer.QuestionnarieID, Answer.LanguageID, Answer.Answer, Answer.No from Answer where ID = @ID ";
        /// <summary>
        /// Unlike the other texts this selects every column with *, so ReadReader_ALL's positional
        /// reads line up only when the table's own column order is ID, QuestionnarieID, LanguageID,
        /// Answer, No.
        /// </summary>
        private static String SelectBy_QuestionnarieID = "Select * from Answer Where QuestionnarieID=@QuestionnarieID order by No";
        private static String SelectBy_QuestionnarieID2 = "delete Answer Where QuestionnarieID=@QuestionnarieID";
        /// <summary>
        /// The where clause that Update and Delete pass to the base methods, matching one row by
        /// its ID.
        /// </summary>
        private static String pk = "ID = @ID ";
        #endregion

        #region Properties
        /// <summary>
        /// Shows the answer number as text; for example, a _No of 3 gives "3".
        /// </summary>
        public string _Title
        { get { return _No.ToString(); } }

        
        //Created for binding purposes
        private bool _p_IsNew = false;
        /// <summary>
        /// Not a table column and excluded from XML; the setter raises only the changed event,
        /// unlike the column properties.
        /// </summary>
        [XmlIgnore]
        public bool _IsNew
        {
            get { return _p_IsNew; }
            set
            {
                _p_IsNew = value;
                SendPropertyChanged("_IsNew");
            }
        }

        /// <summary>
        /// Every read runs a new FindByAnswer query and replaces the stored collection, so a value
        /// assigned through the setter is not what the next read returns. _ID must hold a value, or
        /// .Value throws InvalidOperationException.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Qresult_Ex> _MyResults
        {
            get
            {
                _p_MyResults = new ObservableCollection<Qresult_Ex>(Qresult_Ex.FindByAnswer(SqlFactory, _ID.Value));
                return _p_MyResults;
            }

            set
            {
                _p_MyResults = value;
                SendPropertyChanged("_MyResults");
            }
        }
        private ObservableCollection<Qresult_Ex> _p_MyResults;
        
        /// <summary>
        /// Loads the language once, when _LanguageID has a value and nothing is cached yet; later
        /// changes to _LanguageID do not clear the cache, but the setter replaces it directly.
        /// </summary>
        public Language_Ex _MyLanguage
        {
            get
            {
                if (_LanguageID.HasValue && _p_MyLanguage == null)
                {
                    _p_MyLanguage = Language_Ex.Find(SqlFactory, _LanguageID.Value);                    
                }
                return _p_MyLanguage;
            }

            set
            {
                _p_MyLanguage = value;
                SendPropertyChanged("_MyLanguage");
            }
        }
        private Language_Ex _p_MyLanguage;

        /// <summary>
        /// Returns the primary key value, which is null until _ID is set.
        /// </summary>
        public override object RowID { get { return _ID; } }
        #endregion
        #region Events
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
        #endregion
        #region Methods
        /// <summary>
        /// Has no body, so it sets no parameters.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }
        
        /// <summary>
        /// Selects every row; BuildParams_ supplies an empty parameter list because SelectAll has
        /// no placeholders.
        /// </summary>
        public static List<Answer_Ex> FindAll(ISqlFactory sf)
        {
            Answer_Ex temp = new Answer_Ex();
            temp.SqlFactory = sf;
            List<Answer_Ex> result = temp.SelectList<Answer_Ex>(SelectAll, temp.BuildParams_, ReadReader_ALL);
            return result;
        }

        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((Answer_Ex)item)._ID = (System.Guid?)GetRowValue(row, 0);
            ((Answer_Ex)item)._QuestionnarieID = (System.Guid?)GetRowValue(row, 1);
            ((Answer_Ex)item)._LanguageID = (System.Guid?)GetRowValue(row, 2);
            ((Answer_Ex)item)._Answer = (System.String)GetRowValue(row, 3);
            ((Answer_Ex)item)._No = (System.Int32?)GetRowValue(row, 4);
        }
        /// <summary>
        /// Reads by ordinal using Answer.Fields, so the select list order must match: _ID is column
        /// 0 and _No is column 4.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((Answer_Ex)item)._ID = (System.Guid?)reader.GetField((int)Answer.Fields._ID);
            ((Answer_Ex)item)._QuestionnarieID = (System.Guid?)reader.GetField((int)Answer.Fields._QuestionnarieID);
            ((Answer_Ex)item)._LanguageID = (System.Guid?)reader.GetField((int)Answer.Fields._LanguageID);
            ((Answer_Ex)item)._Answer = (System.String)reader.GetField((int)Answer.Fields._Answer);
            ((Answer_Ex)item)._No = (System.Int32?)reader.GetField((int)Answer.Fields._No);
        }

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
        }
        public static Answer_Ex Find(ISqlFactory sf, System.Guid id)
        {
            Answer_Ex temp = new Answer_Ex();
            temp.SqlFactory = sf;
            
            temp._ID = id;
            
            Answer_Ex result = temp.SelectSingleRow<Answer_Ex>(SelectBy_ID, temp.BuildParams__ID, ReadReader_ALL);
            return result;
        }

        public virtual void UpdateParams__QuestionnarieID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@QuestionnarieID", _QuestionnarieID);
        }
        /// <summary>
        /// Results come back ordered by the No column.
        /// </summary>
        public static List<Answer_Ex> FindByQuestionnarie(ISqlFactory sf, System.Guid questionnarieid)
        {
            Answer_Ex temp = new Answer_Ex();
            temp.SqlFactory = sf;
            
            temp._QuestionnarieID = questionnarieid;
            
            List<Answer_Ex> result = temp.SelectList<Answer_Ex>(SelectBy_QuestionnarieID, temp.BuildParams__QuestionnarieID, ReadReader_ALL);
            return result;
        }
        /// <summary>
        /// Binds the questionnaire id and runs the delete text through SelectSingleRow with
        /// ReadReader_ALL, returning whatever that call gives.
        /// </summary>
        public static Answer_Ex DeleteByQuestionnarie(ISqlFactory sf, System.Guid questionnarieid)
        {
            Answer_Ex temp = new Answer_Ex();
            temp.SqlFactory = sf;
            
            temp._QuestionnarieID = questionnarieid;
            
            Answer_Ex result = temp.SelectSingleRow<Answer_Ex>(SelectBy_QuestionnarieID2, temp.BuildParams__QuestionnarieID, ReadReader_ALL);
            return result;
        }

        public virtual List<System.Data.IDbDataParameter> BuildParams_()
        {
            List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
            return paramlist;
        }
        

        public virtual List<System.Data.IDbDataParameter> BuildParams__ID()
        {
            List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
            IDbDataParameter par;            
            par = this.SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(par, _ID);
            paramlist.Add(par);
            return paramlist;
        }
        public virtual List<System.Data.IDbDataParameter> BuildParams__QuestionnarieID()
        {
            List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
            IDbDataParameter par;            
            par = this.SqlFactory.CreateParam("@QuestionnarieID", System.Data.SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(par, _QuestionnarieID);
            paramlist.Add(par);
            return paramlist;
        }
        //Override the base updates so we can inject pre/post event declarations
        public override int Update()
        {
            // Raises On_Updating, runs the base update limited by pk, then raises On_Updated; each
            // event fires only when a handler is attached, and if the update throws, On_Updated is
            // not raised.
            if (On_Updating != null)
                On_Updating();
            int retval = Update(null, pk);
            if (On_Updated != null)
                On_Updated();
            return retval;
        }
        public override int Delete()
        {
            // Same pattern for deletes: On_Deleting, the base delete limited by pk, then
            // On_Deleted, which is skipped if the delete throws.
            if (On_Deleting != null)
                On_Deleting();
            int retval = Delete(pk);
            if (On_Deleted != null)
                On_Deleted();
            return retval;
        }
        #endregion
    }
}
