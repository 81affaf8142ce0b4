/*
 * Maps a ContentQuestionnaire table row onto a PersistentTable object: three nullable Guid values
 * plus a nullable int in column No. Data comes in through ParseRow from a DataRow or ReadReader
 * from a reader wrapper, and goes out through ToRow or the SQL parameters. BuildDataParams creates
 * one parameter per column, and UpdateDataParameters fills them by the same @ keys that the insert
 * and update texts use. Copy, GetCopy and IsEqual duplicate or compare all four values, and the
 * PersistentObject overloads cast to IContentQuestionnaire before delegating.
 */
using System;
using System.Data;
using PersistentLib;
using System.Xml.Serialization;

namespace BririLor
{
    [TableAttribute("ContentQuestionnaire")]
    [Serializable()]
    public class ContentQuestionnaire : PersistentTable, IContentQuestionnaire
    {
        /// <summary>
        /// Static and shared by all instances. Each @ name must match a key that BuildDataParams
        /// adds, and the update text assigns ID along with the other three columns.
        /// </summary>
        protected static string DefaultInsertQuery = @"Insert into ContentQuestionnaire ( ID, ContentID, QuestionnaireID, No) Values ( @ID, @ContentID, @QuestionnaireID, @No )";
        protected static string DefaultUpdateSetQuery = @"ID = @ID, ContentID = @ContentID, QuestionnaireID = @QuestionnaireID, No = @No";
        
        public enum Fields
        {
            _ID, _ContentID, _QuestionnaireID, _No
        }
        
        /// <summary>
        /// All four start as null, so an unfilled object writes nulls to a row or to the
        /// parameters.
        /// </summary>
        protected Guid? _p_id = null;
        protected Guid? _p_contentid = null;
        protected Guid? _p_questionnaireid = null;
        protected int? _p_no = null;
        
        [ColumnAttribute("ID", typeof(Guid?), false)]
        [ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual Guid? _ID
        {
            get { return this._p_id; }
            set { SendPropertyChanging("_ID", value); this._p_id = value; SendPropertyChanged("_ID"); }
        }
        
        [ColumnAttribute("ContentID", typeof(Guid?), false)]
        [ParameterAttribute("@ContentID", SqlDbType.UniqueIdentifier, "ContentID")]
        public virtual Guid? _ContentID
        {
            get { return this._p_contentid; }
            set { SendPropertyChanging("_ContentID", value); this._p_contentid = value; SendPropertyChanged("_ContentID"); }
        }
        
        [ColumnAttribute("QuestionnaireID", typeof(Guid?), false)]
        [ParameterAttribute("@QuestionnaireID", SqlDbType.UniqueIdentifier, "QuestionnaireID")]
        public virtual Guid? _QuestionnaireID
        {
            get { return this._p_questionnaireid; }
            set { SendPropertyChanging("_QuestionnaireID", value); this._p_questionnaireid = value; SendPropertyChanged("_QuestionnaireID"); }
        }
        
        /// <summary>
        /// _No is the only value that is not a Guid. It maps to SqlDbType.Int, and its column,
        /// parameter and type literals recur in ParseRow, ToRow and BuildDataParams, which must
        /// change together.
        /// </summary>
        [ColumnAttribute("No", typeof(int?), false)]
        [ParameterAttribute("@No", SqlDbType.Int, "No")]
        public virtual int? _No
        {
            get { return this._p_no; }
            set { SendPropertyChanging("_No", value); this._p_no = value; SendPropertyChanged("_No"); }
        }
        
        public override string PhysicalTableName { get { return @"ContentQuestionnaire"; } }
        public override string InsertCommandText { get { return DefaultInsertQuery; } }
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
        
        /// <summary>
        /// A direct field copy that bypasses the setters and their notifications; null leaves this
        /// unchanged.
        /// </summary>
        protected virtual void InternalCopy(ContentQuestionnaire existingobject)
        {
            if (ReferenceEquals(existingobject, null))
                return;
            this._p_id = existingobject._p_id;
            this._p_contentid = existingobject._p_contentid;
            this._p_questionnaireid = existingobject._p_questionnaireid;
            this._p_no = existingobject._p_no;
        }
        
        /// <summary>
        /// Each assignment goes through a setter, so four pairs of changing and changed calls are
        /// sent even when the values already match. A null source changes nothing.
        /// </summary>
        public virtual void Copy(IContentQuestionnaire existingobject)
        {
            if (existingobject == null)
                return;
            this._ID = existingobject._ID;
            this._ContentID = existingobject._ContentID;
            this._QuestionnaireID = existingobject._QuestionnaireID;
            this._No = existingobject._No;
        }
        
        /// <summary>
        /// Lifted comparisons on Guid? and int?: null equals null, but null never equals a value.
        /// So a _No of null against 0 returns false at the fourth check.
        /// </summary>
        public virtual bool IsEqual(IContentQuestionnaire existingobject)
        {
            if (existingobject == null)
                return false;
            if (this._ID != existingobject._ID)
                return false;
            if (this._ContentID != existingobject._ContentID)
                return false;
            if (this._QuestionnaireID != existingobject._QuestionnaireID)
                return false;
            if (this._No != existingobject._No)
                return false;
            return true;
        }
        
        /// <summary>
        /// (int?) unboxes the row value, so No must come back as a boxed int or null; a boxed long
        /// or short throws InvalidCastException. The same rule holds for the three Guid columns.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            _ID = (Guid?)PersistentObject.GetRowValue(row, "ID");
            _ContentID = (Guid?)PersistentObject.GetRowValue(row, "ContentID");
            _QuestionnaireID = (Guid?)PersistentObject.GetRowValue(row, "QuestionnaireID");
            _No = (int?)PersistentObject.GetRowValue(row, "No");
        }
        
        /// <summary>
        /// Writes into item, which must be a ContentQuestionnaire or the cast throws; field names
        /// are requested here in upper case.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((ContentQuestionnaire)item)._ID = (Guid?)reader.GetField("ID");
            ((ContentQuestionnaire)item)._ContentID = (Guid?)reader.GetField("CONTENTID");
            ((ContentQuestionnaire)item)._QuestionnaireID = (Guid?)reader.GetField("QUESTIONNAIREID");
            ((ContentQuestionnaire)item)._No = (int?)reader.GetField("NO");
        }
        
        /// <summary>
        /// Returns the same row it was given, with BeforeToRow and AfterToRow around the four
        /// writes.
        /// </summary>
        public override DataRow ToRow(DataRow row)
        {
            BeforeToRow(row);
            PersistentObject.SetRowValue(row, "ID", this._ID);
            PersistentObject.SetRowValue(row, "ContentID", this._ContentID);
            PersistentObject.SetRowValue(row, "QuestionnaireID", this._QuestionnaireID);
            PersistentObject.SetRowValue(row, "No", this._No);
            AfterToRow(row);
            return row;
        }
        
        /// <summary>
        /// Rebuilds DataParams from scratch on each call. Locals named like the properties hold
        /// parameter objects and hide those properties here. SourceColumn links each parameter to
        /// the matching DataRow column.
        /// </summary>
        public override void BuildDataParams()
        {
            this.DataParams = new SqlParamDictionary();
            var _ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            _ID.SourceColumn = @"ID";
            DataParams.Add("@ID", _ID);
            var _ContentID = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
            _ContentID.SourceColumn = @"ContentID";
            DataParams.Add("@ContentID", _ContentID);
            var _QuestionnaireID = SqlFactory.CreateParam("@QuestionnaireID", SqlDbType.UniqueIdentifier);
            _QuestionnaireID.SourceColumn = @"QuestionnaireID";
            DataParams.Add("@QuestionnaireID", _QuestionnaireID);
            var _No = SqlFactory.CreateParam("@No", SqlDbType.Int);
            _No.SourceColumn = @"No";
            DataParams.Add("@No", _No);
        }
        
        /// <summary>
        /// Sets values by key, so each key must match one added by BuildDataParams. A null _No
        /// boxes to a null reference.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", (object)_ID);
            PersistentObject.SetParameterValue(paramlist, "@ContentID", (object)_ContentID);
            PersistentObject.SetParameterValue(paramlist, "@QuestionnaireID", (object)_QuestionnaireID);
            PersistentObject.SetParameterValue(paramlist, "@No", (object)_No);
        }
        
        /// <summary>
        /// Calls InitializeObject on the source first, then copies the four values through the
        /// setters.
        /// </summary>
        public virtual void Copy(ContentQuestionnaire existingobject)
        {
            this.InitializeObject(existingobject);
            Copy((IContentQuestionnaire)existingobject);
        }
        
        /// <summary>
        /// Overload resolution picks Copy(ContentQuestionnaire) for this, so the new object is
        /// initialized and then filled.
        /// </summary>
        public virtual ContentQuestionnaire Copy()
        {
            var __result = new ContentQuestionnaire();
            __result.Copy(this);
            return __result;
        }
        
        /// <summary>
        /// Creates a derived T; the four values declared here are what this class's Copy transfers
        /// into it.
        /// </summary>
        public virtual T Copy<T>() where T: ContentQuestionnaire, new()
        {
            var __result = new T();
            __result.Copy(this);
            return __result;
        }
        
        /// <summary>
        /// Builds a new serializer typed to ContentQuestionnaire on every call.
        /// </summary>
        XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(ContentQuestionnaire));
        }

        /// <summary>
        /// The cast throws InvalidCastException if existing lacks IContentQuestionnaire. Null
        /// reaches Copy and changes nothing.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            this.Copy((IContentQuestionnaire)existing);
        }

        /// <summary>
        /// result.Copy(this) binds to Copy(ContentQuestionnaire), which itself calls
        /// InitializeObject before copying the values.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            var result = new ContentQuestionnaire();
            result.InitializeObject(this);
            result.Copy(this);
            return result;
        }

        /// <summary>
        /// A null copy gives false; other types throw on the cast.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return this.IsEqual((IContentQuestionnaire)copy);
        }
    }
}
