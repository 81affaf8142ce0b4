/*
 * Maps one row of the Answer table to an object with five nullable columns so the PersistentLib
 * base classes can load, save and compare it. Column values live in protected backing fields, and
 * each public property setter raises change events around the write so bound views see edits. Rows
 * come in through ParseRow (from a DataRow, by column name) or ReadReader (from a reader). They go
 * out through ToRow, or through the parameter dictionary that BuildDataParams creates and
 * UpdateDataParameters fills for the stored insert and update texts. Answer_Base carries the same
 * five values on a BaseTable, with copy and compare support but no SQL.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// The Table attribute and the Column and Parameter attributes on each property repeat the
    /// names used in the SQL texts, ParseRow, ToRow and BuildDataParams, so renaming a column means
    /// changing it in all of those places.
    /// </summary>
    [System.Serializable]
    [Table("Answer")]
    public class Answer : PersistentTable, IAnswer
    {
        /// <summary>
        /// Each @ name here must match a key that BuildDataParams adds to DataParams, or that
        /// placeholder has no parameter behind it when the insert runs.
        /// </summary>
        protected static String DefaultInsertQuery = "Insert into Answer ( ID, QuestionnarieID, LanguageID, Answer, No) Values ( @ID, @QuestionnarieID, @LanguageID, @Answer, @No )";
        /// <summary>
        /// Holds only the column assignments of an update; the where clause is kept apart, as in
        /// the pk text Answer_Ex passes to Update.
        /// </summary>
        protected static String DefaultUpdateSetQuery = "ID = @ID, QuestionnarieID = @QuestionnarieID, LanguageID = @LanguageID, Answer = @Answer, No = @No";
        
        [Column("ID", typeof(System.Guid?), false)]
        [Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual System.Guid? _ID
        {
            get { return _p_id; }
            // SendPropertyChanging gets the new value while the old one is still stored, then the
            // field changes, then SendPropertyChanged fires, so listeners can observe both states.
            set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
        }
        
        protected System.Guid? _p_id;
        
        [Column("QuestionnarieID", typeof(System.Guid?), false)]
        [Parameter("@QuestionnarieID", SqlDbType.UniqueIdentifier, "QuestionnarieID")]
        public virtual System.Guid? _QuestionnarieID
        {
            get { return _p_questionnarieid; }
            set { SendPropertyChanging("_QuestionnarieID", value); _p_questionnarieid = value; SendPropertyChanged("_QuestionnarieID"); }
        }
        
        protected System.Guid? _p_questionnarieid;
        
        [Column("LanguageID", typeof(System.Guid?), false)]
        [Parameter("@LanguageID", SqlDbType.UniqueIdentifier, "LanguageID")]
        public virtual System.Guid? _LanguageID
        {
            get { return _p_languageid; }
            set { SendPropertyChanging("_LanguageID", value); _p_languageid = value; SendPropertyChanged("_LanguageID"); }
        }
        
        protected System.Guid? _p_languageid;
        
        [Column("Answer", typeof(string), 200)]
        [Parameter("@Answer", SqlDbType.NVarChar, 200, "Answer")]
        public virtual string _Answer
        {
            get { return _p_answer; }
            set { SendPropertyChanging("_Answer", value); _p_answer = value; SendPropertyChanged("_Answer"); }
        }
        
        protected string _p_answer;
        
        [Column("No", typeof(System.Int32?), false)]
        [Parameter("@No", SqlDbType.Int, "No")]
        public virtual System.Int32? _No
        {
            get { return _p_no; }
            set { SendPropertyChanging("_No", value); _p_no = value; SendPropertyChanged("_No"); }
        }
        
        protected System.Int32? _p_no;
        
        #region Properties
        public override string PhysicalTableName
        {
            get
            {
                return "Answer";
            }
        }

        public override string InsertCommandText
        {
            get
            {
                return DefaultInsertQuery;
            }
        }

        public override string UpdateCommandSetText 
        {
            get
            {
                return DefaultUpdateSetQuery;
            }
        }
        #endregion

        /// <summary>
        /// Writes the five backing fields directly, so unlike Copy(IAnswer) no change events fire;
        /// a null source leaves this object unchanged.
        /// </summary>
        protected virtual void InternalCopy(Answer existingobject)
        {
            if (existingobject == null)
                return;
            _p_id = existingobject._p_id;
            _p_questionnarieid = existingobject._p_questionnarieid;
            _p_languageid = existingobject._p_languageid;
            _p_answer = existingobject._p_answer;
            _p_no = existingobject._p_no;
            return;
        }
        
        /// <summary>
        /// Copies through the public setters, so each of the five assignments raises changing and
        /// changed events. It accepts any IAnswer, including an Answer_Base, and ignores a null
        /// source.
        /// </summary>
        public virtual void Copy(IAnswer existingobject)
        {
            if (existingobject == null)
                return;
            _ID = existingobject._ID;
            _QuestionnarieID = existingobject._QuestionnarieID;
            _LanguageID = existingobject._LanguageID;
            _Answer = existingobject._Answer;
            _No = existingobject._No;
        }
        
        /// <summary>
        /// Compares field by field and stops at the first difference. Nullable values are equal
        /// when both are null or both hold the same value, and strings compare by content, so two
        /// new objects with every value null count as equal. A null argument gives false.
        /// </summary>
        public virtual bool IsEqual(IAnswer existingobject)
        {
            if (existingobject == null)
                return false; 
            if (this._ID != existingobject._ID)
                return false;
            if (this._QuestionnarieID != existingobject._QuestionnarieID)
                return false;
            if (this._LanguageID != existingobject._LanguageID)
                return false;
            if (this._Answer != existingobject._Answer)
                return false;
            if (this._No != existingobject._No)
                return false;
            return true;
        }
        
        /// <summary>
        /// The ordinals 0 to 4 follow the column order of the select lists; Answer_Ex reads reader
        /// fields by these numbers, so _Answer (3) is the fourth selected column.
        /// </summary>
        public enum Fields : int
        {
            _ID,
            _QuestionnarieID,
            _LanguageID,
            _Answer,
            _No
        }
        
        #region Serialization
        #region Generic PersistentTable implementation
        /// <summary>
        /// Reads each column by name and assigns through the setters, so loading raises change
        /// events. A cast throws InvalidCastException if a non-null column holds a different type.
        /// </summary>
        public override void ParseRow( System.Data.DataRow row)
        {
            _ID = (System.Guid?)PersistentObject.GetRowValue(row, "ID");
            _QuestionnarieID = (System.Guid?)PersistentObject.GetRowValue(row, "QuestionnarieID");
            _LanguageID = (System.Guid?)PersistentObject.GetRowValue(row, "LanguageID");
            _Answer = (string)PersistentObject.GetRowValue(row, "Answer");
            _No = (System.Int32?)PersistentObject.GetRowValue(row, "No");
        }
        
        #region Non-Generic PersistentTable Inaccessible Methods
        /// <summary>
        /// Fills the passed item rather than this object, so one instance can load many results;
        /// the item must be an Answer or a subclass, or the cast throws.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((Answer)item)._ID = (System.Guid?)reader.GetField("ID");
            ((Answer)item)._QuestionnarieID = (System.Guid?)reader.GetField("QUESTIONNARIEID");
            ((Answer)item)._LanguageID = (System.Guid?)reader.GetField("LANGUAGEID");
            ((Answer)item)._Answer = (string)reader.GetField("ANSWER");
            ((Answer)item)._No = (System.Int32?)reader.GetField("NO");
        }
        #endregion
        
        #endregion

        #region Methods
        /// <summary>
        /// Runs the BeforeToRow hook, writes the five values into the given row by column name,
        /// runs AfterToRow, and returns that same row.
        /// </summary>
        public override DataRow ToRow(System.Data.DataRow row)
        {
            BeforeToRow(row);
            PersistentObject.SetRowValue(row, "ID", _ID);
            PersistentObject.SetRowValue(row, "QuestionnarieID", _QuestionnarieID);
            PersistentObject.SetRowValue(row, "LanguageID", _LanguageID);
            PersistentObject.SetRowValue(row, "Answer", _Answer);
            PersistentObject.SetRowValue(row, "No", _No);
            AfterToRow(row);
            return row;
        }
        #endregion
        #endregion

        #region Data Parameters
        /// <summary>
        /// Replaces DataParams with a new dictionary on every call. The keys match the @ names in
        /// the insert and update texts, and SourceColumn ties each parameter to the DataRow column
        /// of the same name that ToRow writes. SqlFactory must be set first, since every parameter
        /// comes from CreateParam.
        /// </summary>
        public override void BuildDataParams()
        {
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter par;
            par = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            par.SourceColumn = "ID";
            DataParams.Add("@ID", par);
            par = this.SqlFactory.CreateParam("@QuestionnarieID", SqlDbType.UniqueIdentifier);
            par.SourceColumn = "QuestionnarieID";
            DataParams.Add("@QuestionnarieID", par);
            par = this.SqlFactory.CreateParam("@LanguageID", SqlDbType.UniqueIdentifier);
            par.SourceColumn = "LanguageID";
            DataParams.Add("@LanguageID", par);
            par = this.SqlFactory.CreateParam("@Answer", SqlDbType.NVarChar);
            par.SourceColumn = "Answer";
            DataParams.Add("@Answer", par);
            par = this.SqlFactory.CreateParam("@No", SqlDbType.Int);
            par.SourceColumn = "No";
            DataParams.Add("@No", par);
            return;
        }

        /// <summary>
        /// Puts the current property values into an existing dictionary, using the same @ keys that
        /// BuildDataParams creates.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
            PersistentObject.SetParameterValue(paramlist, "@QuestionnarieID", _QuestionnarieID);
            PersistentObject.SetParameterValue(paramlist, "@LanguageID", _LanguageID);
            PersistentObject.SetParameterValue(paramlist, "@Answer", _Answer);
            PersistentObject.SetParameterValue(paramlist, "@No", _No);
            return;
        }
        #endregion

        #region Copy Methods
        /// <summary>
        /// Runs InitializeObject with the source first, then copies the five values through the
        /// setters.
        /// </summary>
        public virtual void Copy(Answer existingobject)
        {
            InitializeObject(existingobject);
            Copy((IAnswer)existingobject);
        }
        
        /// <summary>
        /// Because this is an Answer, result.Copy(this) binds to Copy(Answer), so the new object
        /// also goes through InitializeObject.
        /// </summary>
        public virtual Answer Copy()
        {
            Answer result = new Answer();
            result.Copy(this);
            return result;
        }
        
        /// <summary>
        /// Lets a caller get the copy typed as a subclass such as Answer_Ex; only the Answer values
        /// are filled, through Copy(Answer).
        /// </summary>
        public virtual T Copy<T>() where T : Answer, new()
        {
            T result = new T();
            result.Copy(this);
            return result;
        }
        #endregion
        
        #region Persistence Methods
        #region Serialization
        private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            return new System.Xml.Serialization.XmlSerializer(typeof(Answer));
        }
        #endregion

        #endregion
        
        #region IPersistent Members
        /// <summary>
        /// The cast throws InvalidCastException for an object that is not an IAnswer; a null
        /// argument passes the cast and leaves this object unchanged.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            Copy((IAnswer)existing);
        }

        /// <summary>
        /// copy.Copy(this) binds to Copy(Answer), which calls InitializeObject again with the same
        /// source before copying the values. The result is a plain Answer even when this object is
        /// a subclass.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            Answer copy = new Answer();
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// A null argument gives false; an object that is not an IAnswer makes the cast throw.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((IAnswer)copy);
        }
        #endregion
    }

    /// <summary>
    /// Read-Only Flat table method support
    /// </summary>
    public class Answer_Base : BaseTable, IAnswer
    {
        /// <summary>
        /// Answer_Base holds the same five values as Answer on a BaseTable and raises the same
        /// change events, but has no table mapping or SQL text.
        /// </summary>
        public virtual System.Guid? _ID
        {
            get { return _p_id; }
            set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
        }
        protected System.Guid? _p_id;
        
        public virtual System.Guid? _QuestionnarieID
        {
            get { return _p_questionnarieid; }
            set { SendPropertyChanging("_QuestionnarieID", value); _p_questionnarieid = value; SendPropertyChanged("_QuestionnarieID"); }
        }
        protected System.Guid? _p_questionnarieid;
        
        public virtual System.Guid? _LanguageID
        {
            get { return _p_languageid; }
            set { SendPropertyChanging("_LanguageID", value); _p_languageid = value; SendPropertyChanged("_LanguageID"); }
        }
        protected System.Guid? _p_languageid;
        
        public virtual string _Answer
        {
            get { return _p_answer; }
            set { SendPropertyChanging("_Answer", value); _p_answer = value; SendPropertyChanged("_Answer"); }
        }
        protected string _p_answer;
        
        public virtual System.Int32? _No
        {
            get { return _p_no; }
            set { SendPropertyChanging("_No", value); _p_no = value; SendPropertyChanged("_No"); }
        }
        protected System.Int32? _p_no;
        
        /// <summary>
        /// Same direct field copy as Answer.InternalCopy, with no change events; it takes only an
        /// Answer_Base, while Copy(IAnswer) also accepts an Answer.
        /// </summary>
        protected virtual void InternalCopy(Answer_Base existingobject)
        {
            if (existingobject == null)
                return;
            _p_id = existingobject._p_id;
            _p_questionnarieid = existingobject._p_questionnarieid;
            _p_languageid = existingobject._p_languageid;
            _p_answer = existingobject._p_answer;
            _p_no = existingobject._p_no;
            return;
        }
        
        public virtual void Copy(IAnswer existingobject)
        {
            if (existingobject == null)
                return;
            _ID = existingobject._ID;
            _QuestionnarieID = existingobject._QuestionnarieID;
            _LanguageID = existingobject._LanguageID;
            _Answer = existingobject._Answer;
            _No = existingobject._No;
        }
        
        /// <summary>
        /// Follows the same rules as Answer.IsEqual; because both classes implement IAnswer, an
        /// Answer_Base can be compared with an Answer.
        /// </summary>
        public virtual bool IsEqual(IAnswer existingobject)
        {
            if (existingobject == null)
                return false; 
            if (this._ID != existingobject._ID)
                return false; 
            if (this._QuestionnarieID != existingobject._QuestionnarieID)
                return false; 
            if (this._LanguageID != existingobject._LanguageID)
                return false; 
            if (this._Answer != existingobject._Answer)
                return false; 
            if (this._No != existingobject._No)
                return false; 
            return true; 
        }
        
        /// <summary>
        /// Mirrors Answer.Fields with the same ordinals.
        /// </summary>
        public enum Fields : int
        {
            _ID,
            _QuestionnarieID,
            _LanguageID,
            _Answer,
            _No
        }
    }
}
