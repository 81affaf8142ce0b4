/*
 * Maps one row of the Question table to an object with five columns: an identifier, a
 * questionnaire reference, a language reference, question text of up to 300 characters and a
 * number. Column and Parameter attributes give each property its column name, type and SQL
 * parameter. The overrides move values into and out of a DataRow, a ReaderWrapper and a dictionary
 * of SQL parameters whose names match the placeholders in the stored insert and update text.
 * Setters send changing and changed notifications, and the Copy methods build duplicates that call
 * InitializeObject and then copy all five properties.
 */
using System;
using System.Data;
using PersistentLib;
using System.Xml.Serialization;

namespace BririLor
{
	/// <summary>
	/// Concrete class for Question object
	/// </summary>
	[Table("Question")]
	[Serializable]
	public class Question : PersistentLib.PersistentTable, IQuestion
	{
		#region Private data

		protected Guid? _p_id;
		protected Guid? _p_questionnarieid;
		protected Guid? _p_languageid;
		protected string _p_question;
		protected int? _p_no;

		#endregion

		#region Public Properties

		/// <summary>
		/// Each non-string column passes false as the third Column argument, while the string
		/// column passes its length 300 instead. Each Parameter name matches a placeholder in
		/// DefaultInsertQuery and DefaultUpdateSetQuery.
		/// </summary>
		[Column("ID", typeof(Guid?), false)]
		[Parameter ("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get
			{
				return _p_id;				
			}
			set
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		[Column("QuestionnarieID", typeof(Guid?), false)]
		[Parameter ("@QuestionnarieID", SqlDbType.UniqueIdentifier, "QuestionnarieID")]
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
		[Column("LanguageID", typeof(Guid?), false)]
		[Parameter ("@LanguageID", SqlDbType.UniqueIdentifier, "LanguageID")]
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
		[Column("Question", typeof(string), 300)]
		[Parameter ("@Question", SqlDbType.NVarChar, 300, "Question")]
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
		[Column("No", typeof(int?), false)]
		[Parameter ("@No", SqlDbType.Int, "No")]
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

		/// <summary>
		/// Returns the same name that the Table attribute gives.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "Question";
			}
		}
		/// <summary>
		/// Both command texts come from the static strings near the end of the class, so editing
		/// those strings changes the SQL used for every Question.
		/// </summary>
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

		#region Common Methods

		/// <summary>
		/// Moves backing fields directly, so no notifications are sent. A null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(Question existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id; 
			_p_questionnarieid = existingobject._p_questionnarieid; 
			_p_languageid = existingobject._p_languageid; 
			_p_question = existingobject._p_question; 
			_p_no = existingobject._p_no; 
		}

		/// <summary>
		/// Each assignment goes through a setter, so notifications are sent for all five
		/// properties. A null source is ignored.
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
		/// Nullable values compare with lifted operators, so two nulls are equal. _Question uses
		/// ordinal string equality.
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
		/// <summary>
		/// Reads by mixed-case column names and casts each boxed value. A null stays null in the
		/// Guid? or int? property, while a value of another type throws InvalidCastException.
		/// Because it assigns through the properties, each column sends its notifications.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (Guid?)GetRowValue(row, "ID");
			_QuestionnarieID = (Guid?)GetRowValue(row, "QuestionnarieID");
			_LanguageID = (Guid?)GetRowValue(row, "LanguageID");
			_Question = (string)GetRowValue(row, "Question");
			_No = (int?)GetRowValue(row, "No");
		}
		/// <summary>
		/// Fills the item passed in, not this object. The item must be a Question or the cast
		/// throws. Field names are passed here in upper case, unlike in ParseRow.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((Question)item)._ID = (Guid?)reader.GetField("ID");
			((Question)item)._QuestionnarieID = (Guid?)reader.GetField("QUESTIONNARIEID");
			((Question)item)._LanguageID = (Guid?)reader.GetField("LANGUAGEID");
			((Question)item)._Question = (string)reader.GetField("QUESTION");
			((Question)item)._No = (int?)reader.GetField("NO");
		}

	/// <summary>
	/// BeforeToRow and AfterToRow bracket the five writes, and the same row instance that was
	/// passed in is returned after being filled.
	/// </summary>
	public override DataRow ToRow( DataRow row )
		{
			base.BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "QuestionnarieID", _QuestionnarieID);
			SetRowValue(row, "LanguageID", _LanguageID);
			SetRowValue(row, "Question", _Question);
			SetRowValue(row, "No", _No);
			base.AfterToRow(row);
			return row;
		}
		/// <summary>
		/// Replaces DataParams with a fresh dictionary on each call, keyed by the same names
		/// UpdateDataParameters fills. SourceColumn links each parameter to the DataRow column that
		/// ToRow writes.
		/// </summary>
		public override void BuildDataParams()
		{			
			this.DataParams = new SqlParamDictionary();
			var _ID_ = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			_ID_.SourceColumn = "ID";
			DataParams.Add("@ID", _ID_);
			var _QuestionnarieID_ = SqlFactory.CreateParam("@QuestionnarieID", SqlDbType.UniqueIdentifier);
			_QuestionnarieID_.SourceColumn = "QuestionnarieID";
			DataParams.Add("@QuestionnarieID", _QuestionnarieID_);
			var _LanguageID_ = SqlFactory.CreateParam("@LanguageID", SqlDbType.UniqueIdentifier);
			_LanguageID_.SourceColumn = "LanguageID";
			DataParams.Add("@LanguageID", _LanguageID_);
			var _Question_ = SqlFactory.CreateParam("@Question", SqlDbType.NVarChar);
			_Question_.SourceColumn = "Question";
			DataParams.Add("@Question", _Question_);
			var _No_ = SqlFactory.CreateParam("@No", SqlDbType.Int);
			_No_.SourceColumn = "No";
			DataParams.Add("@No", _No_);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@QuestionnarieID", _QuestionnarieID);
			SetParameterValue(paramlist, "@LanguageID", _LanguageID);
			SetParameterValue(paramlist, "@Question", _Question);
			SetParameterValue(paramlist, "@No", _No);
		}
		/// <summary>
		/// Calls InitializeObject with the source, then copies the five properties through the
		/// IQuestion overload.
		/// </summary>
		public virtual void Copy(Question existingobject)
		{
			this.InitializeObject(existingobject);
			Copy((IQuestion)existingobject);
		}

		/// <summary>
		/// copy.Copy(this) resolves to the Question overload because this is a Question. The new
		/// object is therefore initialized from this one before its properties are copied.
		/// </summary>
		public virtual Question Copy()
		{
			Question copy = new Question();
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Works like Copy() but creates a T through its parameterless constructor. Only the five
		/// Question properties are copied, so any fields T adds keep their constructor values.
		/// </summary>
		public virtual T Copy<T>()
			where T : Question, new()
		{
			var copy = new T();
			copy.Copy(this);
			return copy;
		}
		/// <summary>
		/// The insert lists columns and placeholders in the same order. The update text is only a
		/// SET list and assigns all five columns, including ID.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into Question ( ID, QuestionnarieID, LanguageID, Question, No) Values ( @ID, @QuestionnarieID, @LanguageID, @Question, @No )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, QuestionnarieID = @QuestionnarieID, LanguageID = @LanguageID, Question = @Question, No = @No";
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(Question));			
		}
		/// <summary>
		/// A null argument casts to null and Copy returns early. An object that is not an IQuestion
		/// throws InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IQuestion)existing);
		}
		/// <summary>
		/// Calls InitializeObject directly. copy.Copy(this) then picks the Question overload, which
		/// calls InitializeObject again before copying the properties.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			Question copy = new BririLor.Question();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}
		/// <summary>
		/// The cast throws for an argument that is not an IQuestion. A null argument reaches
		/// IsEqual(IQuestion) and yields false.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IQuestion)copy);
		}
		#endregion

	}
}
