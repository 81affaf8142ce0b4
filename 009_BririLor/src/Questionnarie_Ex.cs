/*
 * Adds lookups by ID, company and country, device and country, or content to the Questionnarie
 * record, and holds editing state for two language versions: question No 0 and No 1 with their
 * language's answers. Each lookup fills a temporary instance with the search keys, then hands a
 * SQL string, a parameter builder and a positional row reader to SelectList or SelectSingleRow.
 * Language views are derived lazily from _MyQuestions and _MyAnswers and cached until reset to
 * null. Result charts load on background tasks, pass the device and branch check-box filters, and
 * are summed per answer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PersistentLib;
using System.Data;
using Microsoft.SqlServer.Server;
using System.Threading.Tasks;
using BririLor.Helpers;
using System.Xml.Serialization;

namespace BririLor
{
    /// <summary>
    /// Serializable questionnaire that adds device and content keys, save and revert logic for two
    /// languages, and filtered result charts. Most view-only members carry XmlIgnore, so XML
    /// serialization covers mainly the stored columns and the few properties without that
    /// attribute.
    /// </summary>
    [Serializable]
    public class Questionnarie_Ex:Questionnarie
    {

        /// <summary>
        /// Backing fields for keys that are not columns in SelectAll. They are filled from a search
        /// argument or from the DeviceID and ContentID columns in ParseRow and ReadReader.
        /// </summary>
        protected Guid? _p_deviceid;
        protected Guid? _p_contentid;
        
        /// <summary>
        /// Raises a changing notification with the new value before storing it and a changed
        /// notification after, so listeners can see both the old and the new state.
        /// </summary>
        public virtual Guid? _DeviceID
        {
            get { return _p_deviceid; }
            set
            {
                this.SendPropertyChanging("_DeviceID", value);
                _p_deviceid = value;
                this.SendPropertyChanged("_DeviceID");
            }
        }

        public virtual Guid? _ContentID
        {
            get { return _p_contentid; }
            set
            {
                this.SendPropertyChanging("_ContentID", value);
                _p_contentid = value;
                this.SendPropertyChanged("_ContentID");
            }
        }

        /// <summary>
        /// Gives the primary key _ID to the base class as the row identity.
        /// </summary>
        public override object RowID
        {
            get
            {
                return _ID;
            }
        }


        /// <summary>
        /// Raised by Update and Delete just before and after the database call; each is raised only
        /// if it has subscribers.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
        /// <summary>
        /// Takes no parameters; it matches the unfiltered FindAll query, which has no placeholders.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }


        /// <summary>
        /// Column order here sets the ordinals that ParseRow_ALL and ReadReader_ALL read: 0 ID
        /// through 7 IsThumb.
        /// </summary>
        private static string SelectAll = "Select Questionnarie.ID, Questionnarie.CompanyID, Questionnarie.CountryID, Questionnarie.Name, Questionnarie.HasFreeText, Questionnarie.IsSmiley, Questionnarie.IsRate, Questionnarie.IsThumb from Questionnarie ";

        /// <summary>
        /// Uses a throwaway instance only to carry the SQL factory and the empty parameter builder;
        /// each returned item is filled by ReadReader_ALL.
        /// </summary>
        public static List<Questionnarie_Ex> FindAll(ISqlFactory sf)
        {
            Questionnarie_Ex r = new Questionnarie_Ex();
            r.SqlFactory = sf;
            return r.SelectList<Questionnarie_Ex>(Questionnarie_Ex.SelectAll, r.BuildParams_, Questionnarie_Ex.ReadReader_ALL);
        }

        /// <summary>
        /// Copies the eight SelectAll columns from a DataRow by position. Nullable casts let a
        /// database null come through as null for the Guid and bool fields.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((Questionnarie_Ex)item)._ID = (System.Guid?)PersistentObject.GetRowValue(row, 0);
            ((Questionnarie_Ex)item)._CompanyID = (System.Guid?)PersistentObject.GetRowValue(row, 1);
            ((Questionnarie_Ex)item)._CountryID = (System.Guid?)PersistentObject.GetRowValue(row, 2);
            ((Questionnarie_Ex)item)._Name = (string)PersistentObject.GetRowValue(row, 3);
            ((Questionnarie_Ex)item)._HasFreeText = (bool?)PersistentObject.GetRowValue(row, 4);
            ((Questionnarie_Ex)item)._IsSmiley = (bool?)PersistentObject.GetRowValue(row, 5);
            ((Questionnarie_Ex)item)._IsRate = (bool?)PersistentObject.GetRowValue(row, 6);
            ((Questionnarie_Ex)item)._IsThumb = (bool?)PersistentObject.GetRowValue(row, 7);
        }

        /// <summary>
        /// Fills one item from the reader by position 0 to 7. It is also used for the
        /// Questionnarie.* joins, so those rows must list the table's columns in the same order as
        /// SelectAll.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((Questionnarie_Ex)item)._ID = (System.Guid?)reader.GetField(0);
            ((Questionnarie_Ex)item)._CompanyID = (System.Guid?)reader.GetField(1);
            ((Questionnarie_Ex)item)._CountryID = (System.Guid?)reader.GetField(2);
            ((Questionnarie_Ex)item)._Name = (string)reader.GetField(3);
            ((Questionnarie_Ex)item)._HasFreeText = (bool?)reader.GetField(4);
            ((Questionnarie_Ex)item)._IsSmiley = (bool?) reader.GetField(5);
            ((Questionnarie_Ex)item)._IsRate = (bool?)reader.GetField(6);
            ((Questionnarie_Ex)item)._IsThumb = (bool?)reader.GetField(7);
            
        }


        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);

        }

        /// <summary>
        /// Shares the column list of SelectAll, so ReadReader_ALL can read it, and narrows it to
        /// one row by primary key.
        /// </summary>
        private static string SelectBy_ID = "Select Questionnarie.ID, Questionnarie.CompanyID, Questionnarie.CountryID, Questionnarie.Name, Questionnarie.HasFreeText, Questionnarie.IsSmiley, Questionnarie.IsRate, Questionnarie.IsThumb from Questionnarie where ID = @ID ";


        /// <summary>
        /// Sets _ID on a temporary instance so BuildParams__ID can bind it, then reads one row. It
        /// returns whatever SelectSingleRow gives back for the ID.
        /// </summary>
        public static Questionnarie_Ex Find(ISqlFactory sf, System.Guid id)
        {
            Questionnarie_Ex p = new Questionnarie_Ex();
            p.SqlFactory = sf;
            p._ID = id;
            Questionnarie_Ex r = p.SelectSingleRow<Questionnarie_Ex>(Questionnarie_Ex.SelectBy_ID, p.BuildParams__ID, Questionnarie_Ex.ReadReader_ALL);
            return r;
        }


        /// <summary>
        /// Binds the two keys used by the device-and-country query from the current field values.
        /// </summary>
        public virtual void UpdateParams__CountryID_DeviceID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@CountryID", _CountryID);
            PersistentObject.SetParameterValue(paramlist, "@DeviceID", _DeviceID);

        }

        /// <summary>
        /// Joins through DeviceQuestionnarie so only questionnaires linked to the device in that
        /// country come back, in the link table's No order.
        /// </summary>
        private static string SelectBy_CountryID_DeviceID = @"select Questionnarie.* from Questionnarie inner join DeviceQuestionnarie on DeviceQuestionnarie.QuestionnarieID = Questionnarie.ID
                        where DeviceQuestionnarie.CountryID = @CountryID and 
                        DeviceQuestionnarie.DeviceID = @DeviceID order by DeviceQuestionnarie.No";

        /// <summary>
        /// The device ID is not among the columns ReadReader_ALL reads, so each result is stamped
        /// with the searched device ID afterwards. Later code that reads _DeviceID then sees the
        /// device it was loaded for.
        /// </summary>
        public static List<Questionnarie_Ex> FindByDeviceCountry(ISqlFactory sf, System.Guid countryid, System.Guid deviceid)
        {
            Questionnarie_Ex p = new Questionnarie_Ex();
            p.SqlFactory = sf;
            p._CountryID = countryid;
            p._DeviceID = deviceid;
            List<Questionnarie_Ex> r = p.SelectList<Questionnarie_Ex>(Questionnarie_Ex.SelectBy_CountryID_DeviceID, p.BuildParams__CountryID_DeviceID, Questionnarie_Ex.ReadReader_ALL);
            foreach (Questionnarie_Ex p2 in r)
            {
                p2._DeviceID = deviceid;
            }
            return r;
        }

        public virtual void UpdateParams__ContentID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ContentID", _ContentID);

        }

        /// <summary>
        /// Returns questionnaires linked to one content item through the ContentQuestionnaire
        /// table, ordered by that table's No.
        /// </summary>
        private static string SelectBy_ContentID = @"Select Questionnarie.* from Questionnarie inner join ContentQuestionnaire on ContentQuestionnaire.QuestionnaireID = Questionnarie.ID
                        where ContentQuestionnaire.ContentID = @ContentID order by ContentQuestionnaire.No";


        /// <summary>
        /// Like FindByDeviceCountry: the content ID is written back onto each result because the
        /// selected columns do not include it.
        /// </summary>
        public static List<Questionnarie_Ex> FindByContent(ISqlFactory sf, System.Guid contentid)
        {
            Questionnarie_Ex p = new Questionnarie_Ex();
            p.SqlFactory = sf;
            p._ContentID = contentid;
            List<Questionnarie_Ex> r = p.SelectList<Questionnarie_Ex>(Questionnarie_Ex.SelectBy_ContentID, p.BuildParams__ContentID, Questionnarie_Ex.ReadReader_ALL);
            foreach (Questionnarie_Ex p2 in r)
            {
                p2._ContentID = contentid;
            }
            return r;
        }


        /// <summary>
        /// Binds company and country, which are both real columns of Questionnarie.
        /// </summary>
        public virtual void UpdateParams__CompanyID_CountryID(SqlParamDictionary paramlist)
        {

            PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            PersistentObject.SetParameterValue(paramlist, "@CountryID", _CountryID);

        }

        /// <summary>
        /// Filters on the table's own columns, with no join. Rows come back in whatever order the
        /// database returns them.
        /// </summary>
        private static string SelectBy_CompanyID_CountryID = "Select * from Questionnarie Where CompanyID=@CompanyID and CountryID=@CountryID";

        /// <summary>
        /// Loads every questionnaire of one company in one country. The searched IDs also come back
        /// in columns 1 and 2, so nothing has to be stamped afterwards.
        /// </summary>
        public static List<Questionnarie_Ex> FindByCompanyCountry(ISqlFactory sf, System.Guid companyid, System.Guid countryid)
        {
            Questionnarie_Ex p = new Questionnarie_Ex();
            p.SqlFactory = sf;
            p._CompanyID = companyid;
            p._CountryID = countryid;
            List<Questionnarie_Ex> r = p.SelectList<Questionnarie_Ex>(Questionnarie_Ex.SelectBy_CompanyID_CountryID, p.BuildParams__CompanyID_CountryID, Questionnarie_Ex.ReadReader_ALL);
            return r;
        }



        public override void BuildDataParams()
        {
            base.BuildDataParams();
            IDbDataParameter p;
            p = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            p.SourceColumn = "DeviceID";
            DataParams.Add("@DeviceID", p);
            p = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
            p.SourceColumn = "ContentID";
            DataParams.Add("@ContentID", p);
        }


        /// <summary>
        /// Fills the two extra parameters after the base values, so the keys from BuildDataParams
        /// always get a value from the current fields.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            base.UpdateDataParameters(paramlist);
            PersistentObject.SetParameterValue(paramlist, "@DeviceID", _DeviceID);
            PersistentObject.SetParameterValue(paramlist, "@ContentID", _ContentID);
        }

        /// <summary>
        /// Reads the two extra keys by column name rather than position, after the base class has
        /// parsed the standard columns.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);
            _DeviceID = (System.Guid?)PersistentObject.GetRowValue(row, "DeviceID");
            _ContentID = (System.Guid?)PersistentObject.GetRowValue(row, "ContentID");
        }

        /// <summary>
        /// Reads the two extra keys by upper-case field name after the base reader has filled the
        /// standard fields.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            base.ReadReader(item, reader);
            ((Questionnarie_Ex)item)._DeviceID = (System.Guid?)reader.GetField("DEVICEID");
            ((Questionnarie_Ex)item)._ContentID = (System.Guid?)reader.GetField("CONTENTID");
        }


        /// <summary>
        /// Returns an empty list for queries without placeholders, such as SelectAll.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> r = new List<IDbDataParameter>();

            return r;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> r = new List<IDbDataParameter>();
            IDbDataParameter p;
            p = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(p, _ID);
            r.Add(p);
            return r;
        }

        /// <summary>
        /// Parameter order follows the placeholders in SelectBy_CountryID_DeviceID: country first,
        /// then device.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__CountryID_DeviceID()
        {
            List<IDbDataParameter> r = new List<IDbDataParameter>();
            IDbDataParameter p;
            p = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(p, _CountryID);
            r.Add(p);
            p = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(p, _DeviceID);
            r.Add(p);
            return r;
        }

        public virtual List<IDbDataParameter> BuildParams__ContentID()
        {
            List<IDbDataParameter> r = new List<IDbDataParameter>();
            IDbDataParameter p;
            p = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(p, _ContentID);
            r.Add(p);
            return r;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID_CountryID()
        {
            List<IDbDataParameter> r = new List<IDbDataParameter>();
            IDbDataParameter p;
            p = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(p, _CompanyID);
            r.Add(p);
            p = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(p, _CountryID);
            r.Add(p);
            return r;
        }	

        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }
            int r = Update(null, Questionnarie_Ex.pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return r;
        }

        /// <summary>
        /// Deletes by the same primary-key clause. Deleting and deleted events bracket the call,
        /// just as in Update.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            int r = Delete(Questionnarie_Ex.pk);
            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return r;
        }

        private static string pk = "ID = @ID ";


        /// <summary>
        /// Flag for a questionnaire not yet stored. It has no setter guard, so every assignment
        /// raises a notification.
        /// </summary>
        private bool _p_IsNew = false;
        [XmlIgnore]
        public bool _IsNew
        {
            get { return _p_IsNew; }
            set
            {
                _p_IsNew = value;
                this.SendPropertyChanged("_IsNew");
            }
        }

        private bool _p_RemovingFromContent = false;
        [XmlIgnore]
        public bool _RemovingFromContent
        {
            get { return _p_RemovingFromContent; }
            set
            {
                _p_RemovingFromContent = value;
                this.SendPropertyChanged("_RemovingFromContent");
            }
        }


        /// <summary>
        /// Answers are loaded from the database on the first read once _ID has a value, then
        /// cached. Before an ID exists the getter returns null, so callers that iterate it need an
        /// ID first.
        /// </summary>
        private ObservableCollection<Answer_Ex> _p_MyAnswers;
        public ObservableCollection<Answer_Ex> _MyAnswers
        {
            get
            {
                if (_ID.HasValue && _p_MyAnswers == null)
                {
                    _p_MyAnswers = new ObservableCollection<Answer_Ex>(Answer_Ex.FindByQuestionnarie(SqlFactory, _ID.Value));
                }
                return _p_MyAnswers;
            }
            set
            {
                _p_MyAnswers = value;
                this.SendPropertyChanged("_MyAnswers");
            }
        }

        /// <summary>
        /// Lazily loads this questionnaire's questions, one per language, told apart by _No 0 and
        /// 1. It returns null while _ID is unset.
        /// </summary>
        private ObservableCollection<Question_Ex> _p_MyQuestions;
        public ObservableCollection<Question_Ex> _MyQuestions
        {
            get
            {
                if (_ID.HasValue && _p_MyQuestions == null)
                {
                    _p_MyQuestions = new ObservableCollection<Question_Ex>(Question_Ex.FindByQuestionnarie(SqlFactory, _ID.Value));
                }
                return _p_MyQuestions;
            }
            set
            {
                _p_MyQuestions = value;
                this.SendPropertyChanged("_MyQuestions");
            }
        }

        /// <summary>
        /// The value stored by the setter lasts only until the next read, because the getter always
        /// recomputes it from the flags.
        /// </summary>
        [XmlIgnore]
        string _p_Type = null;
        [XmlIgnore]
        public string _Type
        {
            // Priority is Smiley, then Thumb, then Rate. A row with both IsThumb and IsRate set
            // reports "Thumb", and "Text" is the fallback when none is true.
            get
            {
                if (_IsSmiley == true)
                    _p_Type = "Smiley";
                else if (_IsThumb == true)
                    _p_Type = "Thumb";
                else if (_IsRate == true)
                    _p_Type = "Rate";
                else
                    _p_Type = "Text";
                return _p_Type;
            }
            set
            {
                _p_Type = value;
                this.SendPropertyChanged("_Type");
            }
        }


        /// <summary>
        /// True only when none of the three fixed-scale flags is true, meaning answers are free
        /// entries rather than a generated scale.
        /// </summary>
        private bool _p_IsAnswerType = false;
        [XmlIgnore]
        public bool _IsAnswerType
        {
            get
            {
                if (_IsSmiley == true || _IsThumb == true || _IsRate == true)
                {
                    _p_IsAnswerType = false;
                }
                else
                {
                    _p_IsAnswerType = true;
                }
                return _p_IsAnswerType;
            }
        }

        private string _p_No = null;
        [XmlIgnore]
        public string _No
        {
            get { return _p_No; }
            set { _p_No = value; }
        }

        /// <summary>
        /// Text of the first question in the collection, or an empty string when there are none.
        /// The save methods remove and re-add questions, which moves them to the end, so "first"
        /// follows collection order, not _No.
        /// </summary>
        [XmlIgnore]
        public string _MainQuestion
        {
            get
            {
                if (_MyQuestions != null && _MyQuestions.Count > 0)
                {
                    return _MyQuestions.First<Question_Ex>()._Question;
                }
                else
                {
                    return "";
                }
            }
        }


        /// <summary>
        /// Language list supplied from outside. The selected-language getters look up their values
        /// in it and return null while it is unset.
        /// </summary>
        ObservableCollection<Language_Ex> _p_Languages;
        [XmlIgnore]
        public ObservableCollection<Language_Ex> _Languages
        {
            get { return _p_Languages; }
            set
            {
                _p_Languages = value;
                this.SendPropertyChanged("_p_Languages");
            }
        }

        /// <summary>
        /// Cached first-language choice. When the cache is empty and questions exist, it is looked
        /// up in _Languages by the language of question No 0.
        /// </summary>
        Language_Ex _p_SelectedFirstLanguage;
        [XmlIgnore]
        public Language_Ex _SelectedFirstLanguage
        {
            get
            {
                if (_p_SelectedFirstLanguage == null && _MyQuestions != null && _MyQuestions.Count > 0)
                {
                    // Returns without caching, so a later read after _Languages is assigned can
                    // still resolve the selection.
                    if (_Languages == null) return null;
                    var q = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 0));
                    _p_SelectedFirstLanguage = _Languages.FirstOrDefault<Language_Ex>(i => (i._ID == q._MyLanguage._ID));
                }
                return _p_SelectedFirstLanguage;
            }
            // Assigning null always stores and notifies, even when the value is already null.
            // RevertChanges depends on this to clear the selection and force the getter to look it
            // up again.
            set
            {
                if (value != _p_SelectedFirstLanguage || value == null)
                {
                    this._p_SelectedFirstLanguage = value;
                    this.SendPropertyChanged("_SelectedFirstLanguage");
                }
            }
        }

        /// <summary>
        /// Second-language choice, looked up the same way from question No 1. It needs at least two
        /// questions before it resolves.
        /// </summary>
        Language_Ex _p_SelectedSecondLanguage;
        [XmlIgnore]
        public Language_Ex _SelectedSecondLanguage
        {
            get
            {
                if (_p_SelectedSecondLanguage == null && _MyQuestions != null && _MyQuestions.Count > 1)
                {
                    if (_Languages == null) return null;
                    var q = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 1));
                    _p_SelectedSecondLanguage = _Languages.FirstOrDefault<Language_Ex>(i => (i._ID == q._MyLanguage._ID));
                }
                return _p_SelectedSecondLanguage;
            }

            set
            {
                if (value != _p_SelectedSecondLanguage || value == null)
                {
                    this._p_SelectedSecondLanguage = value;
                    this.SendPropertyChanged("_SelectedSecondLanguage");
                }
            }
        }

        /// <summary>
        /// When questions exist, the getter ignores the stored value and returns the name of
        /// question No 0's language. The stored value is returned only when there are no questions.
        /// </summary>
        private string _p_FirstLanguage = null;
        [XmlIgnore]
        public string _FirstLanguage
        {
            get
            {
                if (_MyQuestions != null && _MyQuestions.Count > 0)
                {
                    Question_Ex q = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 0));
                    return q._MyLanguage._Name;
                }
                else
                    return _p_FirstLanguage;
            }
            set
            {
                _p_FirstLanguage = value;
                this.SendPropertyChanged("_p_FirstLanguage");
            }
        }

        /// <summary>
        /// Name of question No 1's language when at least two questions exist. Otherwise it returns
        /// the value set directly.
        /// </summary>
        private string _p_SecondLanguage = null;
        [XmlIgnore]
        public string _SecondLanguage
        {
            get
            {
                if (_MyQuestions != null && _MyQuestions.Count > 1)
                {
                    Question_Ex q = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 1));
                    return q._MyLanguage._Name;
                }
                else
                    return _p_SecondLanguage;
            }
            set
            {
                _p_SecondLanguage = value;
                this.SendPropertyChanged("_p_SecondLanguage");
            }
        }

        /// <summary>
        /// Editable text of question No 0. The stored value takes precedence once set, and the
        /// getter falls back to the database question only while it is null.
        /// </summary>
        private string _p_FirstLanguageQuestion = null;
        [XmlIgnore]
        public string _FirstLanguageQuestion
        {
            get
            {
                if (_p_FirstLanguageQuestion == null && _MyQuestions != null && _MyQuestions.Count > 0)
                {

                    Question_Ex q = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 0));
                    _p_FirstLanguageQuestion = q._Question;
                }
                return _p_FirstLanguageQuestion;
            }
            // Setting null clears the edit buffer, so the next read reloads the saved question
            // text.
            set
            {
                if (value != _p_FirstLanguageQuestion || value == null)
                {
                    _p_FirstLanguageQuestion = value;
                    this.SendPropertyChanged("_FirstLanguageQuestion");
                }
            }
        }


        /// <summary>
        /// Editable text of question No 1. It is seeded from the database only when at least two
        /// questions exist.
        /// </summary>
        private string _p_SecondLanguageQuestion = null;
        [XmlIgnore]
        public string _SecondLanguageQuestion
        {
            get
            {
                if (_p_SecondLanguageQuestion == null && _MyQuestions != null && _MyQuestions.Count > 1)
                {
                    Question_Ex q = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 1));
                    _p_SecondLanguageQuestion = q._Question;
                }
                return _p_SecondLanguageQuestion;
            }
            set
            {
                if (value != _p_SecondLanguageQuestion || value == null)
                {
                    _p_SecondLanguageQuestion = value;
                    this.SendPropertyChanged("_SecondLanguageQuestion");
                }
            }
        }

        private bool _p_SavingFirstAnswers = false;
        [XmlIgnore]
        public bool _SavingFirstAnswers
        {
            get { return _p_SavingFirstAnswers; }
            set
            {
                _p_SavingFirstAnswers = value;
                this.SendPropertyChanged("_SavingFirstAnswers");
            }
        }



        /// <summary>
        /// Answers in question No 0's language, built on first read and cached. When setting null
        /// to reset it, the next read filters _MyAnswers again.
        /// </summary>
        ObservableCollection<Answer_Ex> _p_FirstLanguageAnswers;
        [XmlIgnore]
        public ObservableCollection<Answer_Ex> _FirstLanguageAnswers
        {
            get
            {
                if (_p_FirstLanguageAnswers == null && _MyQuestions != null)
                {
                    _p_FirstLanguageAnswers = new ObservableCollection<Answer_Ex>();
                    // With two or more questions, answers are split by language ID. With exactly
                    // one question, every answer belongs to it. With none, the collection stays
                    // empty.
                    if (_MyQuestions.Count > 1)
                    {
                        var q = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 0));
                        foreach (Answer_Ex r in _MyAnswers)
                        {
                            if (r._LanguageID == q._LanguageID)
                            {
                                _p_FirstLanguageAnswers.Add(r);
                            }
                        }
                    }
                    else if (_MyQuestions.Count == 1)
                    {
                        _p_FirstLanguageAnswers = new ObservableCollection<Answer_Ex>(_MyAnswers);
                    }
                }
                return _p_FirstLanguageAnswers;
            }
            set
            {
                _p_FirstLanguageAnswers = value;
                this.SendPropertyChanged("_FirstLanguageAnswers");
            }
        }

        /// <summary>
        /// Answers in question No 1's language. It stays empty unless there are at least two
        /// questions.
        /// </summary>
        ObservableCollection<Answer_Ex> _p_SecondLanguageAnswers;
        [XmlIgnore]
        public ObservableCollection<Answer_Ex> _SecondLanguageAnswers
        {
            get
            {
                if (_p_SecondLanguageAnswers == null && _MyQuestions != null)
                {
                    _p_SecondLanguageAnswers = new ObservableCollection<Answer_Ex>();
                    if (_MyQuestions.Count > 1)
                    {
                        var q = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 1));
                        foreach (Answer_Ex r in _MyAnswers)
                        {
                            if (r._LanguageID == q._LanguageID)
                            {
                                _p_SecondLanguageAnswers.Add(r);
                            }
                        }
                    }
                }
                return _p_SecondLanguageAnswers;
            }
            set
            {
                _p_SecondLanguageAnswers = value;
                this.SendPropertyChanged("_SecondLanguageAnswers");
            }
        }

        /// <summary>
        /// Answer count entered by the user for free-text questionnaires. CreateAnswers reads it,
        /// then resets it to 0.
        /// </summary>
        private int _p_NumOfAnswers = 0;
        [XmlIgnore]
        public int _NumOfAnswers
        {
            get { return _p_NumOfAnswers; }
            set
            {
                _p_NumOfAnswers = value;
                this.SendPropertyChanged("_NumOfAnswers");
            }
        }

        /// <summary>
        /// Inserts answer rows to match the questionnaire type and returns false if any step
        /// throws. Rows inserted before the failure stay in the database.
        /// </summary>
        public bool CreateAnswers()
        {
            try
            {
                if ((_IsSmiley == true || _IsThumb == true || _IsRate == true))
                {
                    // Smiley and Rate get 5 answers and Thumb gets 2. Each selected language
                    // receives its own set numbered 1..count, with the number as the answer text.
                    int count = 0;
                    if (_IsSmiley == true) count = 5;
                    else if (_IsThumb == true) count = 2;
                    else
                        count = 5;
                    if (_SelectedFirstLanguage != null)
                    {
                        for (int i = 1; i <= count; i++)
                        {
                            Answer_Ex a = new Answer_Ex();
                            a._ID = System.Guid.NewGuid();
                            a._No = i;
                            a._Answer = i.ToString();
                            a._QuestionnarieID = this._ID;
                            a._LanguageID = _SelectedFirstLanguage._ID;
                            a.SqlFactory = this.SqlFactory;
                            a.Insert();
                            _MyAnswers.Add(a);
                        }
                    }
                    if (_SelectedSecondLanguage != null)
                    {
                        for (int i = 1; i <= count; i++)
                        {
                            Answer_Ex a = new Answer_Ex();
                            a._ID = System.Guid.NewGuid();
                            a._No = i;
                            a._Answer = i.ToString();
                            a._QuestionnarieID = this._ID;
                            a._LanguageID = _SelectedSecondLanguage._ID;
                            a.SqlFactory = this.SqlFactory;
                            a.Insert();
                            _MyAnswers.Add(a);
                        }
                    }
                }
                else
                {
                    // The requested count is captured before _NumOfAnswers is reset, so the loops
                    // below still use it.
                    int p = _NumOfAnswers;
                    int q = _FirstLanguageAnswers.Count;
                    int r = _SecondLanguageAnswers.Count;
                    _NumOfAnswers = 0;
                    if (p >= q)
                    {
                        for (int i = q + 1; i <= p; i++)
                        {
                            // No answer is added for a language with no selection, but the loop
                            // still runs to p.
                            if (_SelectedFirstLanguage != null)
                            {
                                Answer_Ex a = new Answer_Ex();
                                a._ID = System.Guid.NewGuid();
                                a._No = i;
                                a._QuestionnarieID = this._ID;
                                a._LanguageID = _SelectedFirstLanguage._ID;
                                a.SqlFactory = this.SqlFactory;
                                a.Insert();
                                _MyAnswers.Add(a);
                                _FirstLanguageAnswers.Add(a);
                            }
                        }
                    }
                    else
                    {
                        int d = _FirstLanguageAnswers.Count - p;
                        for (int i = 1; i <= d; i++)
                        {
                            if (_FirstLanguageAnswers.Count > 0)
                            {
                                // Clearing the cache makes the next read rebuild it from
                                // _MyAnswers. The answer removed in the previous pass is gone from
                                // there, so each pass picks the current highest No.
                                _FirstLanguageAnswers = null;
                                Answer_Ex a = _FirstLanguageAnswers.OrderByDescending(item => item._No).First();
                                // Deletes the row in the database before removing it from the
                                // in-memory list.
                                a.Delete();
                                _MyAnswers.Remove(a);
                            }
                        }
                    }
                    // Same grow-or-shrink step for the second language, measured against the count
                    // of that language's own answers.
                    if (p >= r)
                    {
                        for (int i = r + 1; i <= p; i++)
                        {
                            if (_SelectedSecondLanguage != null)
                            {
                                Answer_Ex a = new Answer_Ex();
                                a._ID = System.Guid.NewGuid();
                                a._No = i;
                                a._QuestionnarieID = this._ID;
                                a._LanguageID = _SelectedSecondLanguage._ID;
                                a.SqlFactory = this.SqlFactory;
                                a.Insert();
                                _MyAnswers.Add(a);
                                _SecondLanguageAnswers.Add(a);
                            }
                        }
                    }
                    else
                    {
                        int d = _SecondLanguageAnswers.Count - p;
                        for (int i = 1; i <= d; i++)
                        {
                            if (_SecondLanguageAnswers.Count > 0)
                            {
                                _SecondLanguageAnswers = null;
                                Answer_Ex a = _SecondLanguageAnswers.OrderByDescending(item => item._No).First();
                                a.Delete();
                                _MyAnswers.Remove(a);
                            }
                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Busy flag for the save step. It has no XmlIgnore attribute, unlike most view flags here.
        /// </summary>
        private bool _p_SavingQuestData = false;
        public bool _SavingQuestData
        {
            get { return _p_SavingQuestData; }
            set
            {
                _p_SavingQuestData = value;
                this.SendPropertyChanged("_SavingQuestData");
            }
        }

        /// <summary>
        /// Chooses the save path from the flags: Smiley and Rate save 5 numbered answers, Thumb
        /// saves 2, and anything else saves free-text answers. Reading .Value requires IsSmiley,
        /// IsThumb and IsRate to be non-null.
        /// </summary>
        public bool SaveQuestData()
        {
            if (_IsSmiley.Value)
            {
                if (SaveDataNoQuestionType(5)) return true;
                else return false;
            }
            else if (_IsThumb.Value)
            {
                if (SaveDataNoQuestionType(2))
                {
                    return true;
                }
                else return false;
            }
            else if (_IsRate.Value)
            {
                if (SaveDataNoQuestionType(5)) return true;
                else return false;
            }
            else
            {
                if (SaveDataQuestion()) return true;
                else return false;
            }
        }

        /// <summary>
        /// Saves the free-text layout. Question No 0 is updated or inserted, then every
        /// first-language answer gets the first language ID and is updated; the second language
        /// follows only when a language is chosen and its question text is not blank.
        /// </summary>
        public bool SaveDataQuestion()
        {
            try
            {
                if (_MyQuestions != null && _MyQuestions.Count > 0)
                {
                    Question_Ex question = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 0));
                    // Reads _SelectedFirstLanguage._ID, so a first language must be selected.
                    // Otherwise the call throws and the method returns false.
                    question._LanguageID = _SelectedFirstLanguage._ID;
                    question._Question = _FirstLanguageQuestion;
                    question.SqlFactory = this.SqlFactory;
                    question.Update();
                    // Removing and re-adding the same object raises remove and add notifications
                    // on the observable collection, and also moves the item to the end.
                    _MyQuestions.Remove(question);
                    _MyQuestions.Add(question);
                }
                else
                {
                    // With no saved question yet, a new question No 0 is inserted under this
                    // questionnaire's ID.
                    Question_Ex a = new Question_Ex();
                    a._ID = Guid.NewGuid();
                    a._LanguageID = _SelectedFirstLanguage._ID;
                    a._Question = _FirstLanguageQuestion;
                    a._QuestionnarieID = this._ID;
                    a.SqlFactory = this.SqlFactory;
                    a._No = 0;
                    a.Insert();
                    _MyQuestions.Add(a);
                }
                foreach (Answer_Ex a in _FirstLanguageAnswers)
                {
                    a._LanguageID = _SelectedFirstLanguage._ID;
                    a.SqlFactory = this.SqlFactory;
                    a.Update();
                    _MyAnswers.Remove(a);
                    _MyAnswers.Add(a);
                }

                // A blank or whitespace-only second question skips the whole second-language part,
                // including its answers.
                if (_SelectedSecondLanguage != null && _SecondLanguageQuestion != null &&
                    _SecondLanguageQuestion.Trim() != "")
                {
                    if (_MyQuestions != null && _MyQuestions.Count > 1)
                    {
                        Question_Ex question = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 1));
                        question._LanguageID = _SelectedSecondLanguage._ID;
                        question._Question = _SecondLanguageQuestion;
                        question.SqlFactory = this.SqlFactory;
                        question.Update();
                        _MyQuestions.Remove(question);
                        _MyQuestions.Add(question);
                    }
                    else
                    {
                        Question_Ex a = new Question_Ex();
                        a._ID = Guid.NewGuid();
                        a._LanguageID = _SelectedSecondLanguage._ID;
                        a._Question = _SecondLanguageQuestion;
                        a._QuestionnarieID = this._ID;
                        a._No = 1;
                        a.SqlFactory = this.SqlFactory;
                        a.Insert();
                        _MyQuestions.Add(a);
                    }
                    foreach (Answer_Ex a in _SecondLanguageAnswers)
                    {
                        a._LanguageID = _SelectedSecondLanguage._ID;
                        a.SqlFactory = this.SqlFactory;
                        a.Update();
                        _MyAnswers.Remove(a);
                        _MyAnswers.Add(a);
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Saves a fixed-scale layout of noOfAnswers answers per language. Questions are saved as
        /// in SaveDataQuestion, and for each number 1..noOfAnswers an existing answer with that _No
        /// is updated or a new one is inserted.
        /// </summary>
        public bool SaveDataNoQuestionType(int noOfAnswers)
        {
            try
            {
                if (_MyQuestions != null && _MyQuestions.Count > 0)
                {
                    Question_Ex question = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 0));
                    question._LanguageID = _SelectedFirstLanguage._ID;
                    question._Question = _FirstLanguageQuestion;
                    question.SqlFactory = this.SqlFactory;
                    question.Update();
                    _MyQuestions.Remove(question);
                    _MyQuestions.Add(question);
                }
                else
                {
                    Question_Ex a = new Question_Ex();
                    a._ID = Guid.NewGuid();
                    a._LanguageID = _SelectedFirstLanguage._ID;
                    a._Question = _FirstLanguageQuestion;
                    a._QuestionnarieID = this._ID;
                    a.SqlFactory = this.SqlFactory;
                    a._No = 0;
                    a.Insert();
                    _MyQuestions.Add(a);
                }
                // Answers are written only when the chosen language has an ID. The question above
                // is saved either way.
                if (_SelectedFirstLanguage._ID.HasValue)
                {
                    for (int i = 1; i <= noOfAnswers; i++)
                    {
                        // Matches on _No.Value, so every first-language answer must have a number.
                        // Example with noOfAnswers 5 and answers No 1 to 3 present: 1 to 3 are
                        // updated and 4 and 5 are inserted.
                        Answer_Ex answer = _FirstLanguageAnswers.FirstOrDefault<Answer_Ex>(item => item._No.Value == i);
                        if (answer != null)
                        {
                            answer._LanguageID = _SelectedFirstLanguage._ID;
                            answer.SqlFactory = this.SqlFactory;
                            answer.Update();
                        }
                        else
                        {
                            Answer_Ex a = new Answer_Ex();
                            a._ID = Guid.NewGuid();
                            a._No = i;
                            a._Answer = i.ToString();
                            a._QuestionnarieID = this._ID;
                            a._LanguageID = _SelectedFirstLanguage._ID;
                            a.SqlFactory = this.SqlFactory;
                            a.Insert();
                            _MyAnswers.Add(a);
                            _FirstLanguageAnswers.Add(a);
                        }
                    }
                }

                // The second language is saved only when it is selected and its question text is
                // non-blank, just as in SaveDataQuestion.
                if (_SelectedSecondLanguage != null && _SecondLanguageQuestion != null &&
                    _SecondLanguageQuestion.Trim() != "")
                {
                    if (_MyQuestions != null && _MyQuestions.Count > 1)
                    {
                        Question_Ex question = _MyQuestions.FirstOrDefault<Question_Ex>(i => (i._No == 1));
                        question._LanguageID = _SelectedSecondLanguage._ID;
                        question._Question = _SecondLanguageQuestion;
                        question.SqlFactory = this.SqlFactory;
                        question.Update();
                        _MyQuestions.Remove(question);
                        _MyQuestions.Add(question);
                    }
                    else
                    {
                        Question_Ex a = new Question_Ex();
                        a._ID = Guid.NewGuid();
                        a._LanguageID = _SelectedSecondLanguage._ID;
                        a._Question = _SecondLanguageQuestion;
                        a._QuestionnarieID = this._ID;
                        a._No = 1;
                        a.SqlFactory = this.SqlFactory;
                        a.Insert();
                        _MyQuestions.Add(a);
                    }
                    if (_SelectedSecondLanguage != null)
                    {
                        {
                            for (int i = 1; i <= noOfAnswers; i++)
                            {
                                // Same update-or-insert pass over numbers 1..noOfAnswers for the
                                // second language's answers.
                                Answer_Ex answer = _SecondLanguageAnswers.FirstOrDefault<Answer_Ex>(item => item._No.Value == i);
                                if (answer != null)
                                {
                                    answer._LanguageID = _SelectedSecondLanguage._ID;
                                    answer.SqlFactory = this.SqlFactory;
                                    answer.Update();
                                }
                                else
                                {
                                    Answer_Ex a = new Answer_Ex();
                                    a._ID = Guid.NewGuid();
                                    a._No = i;
                                    a._Answer = i.ToString();
                                    a._QuestionnarieID = this._ID;
                                    a._LanguageID = _SelectedSecondLanguage._ID;
                                    a.SqlFactory = this.SqlFactory;
                                    a.Insert();
                                    _MyAnswers.Add(a);
                                    _SecondLanguageAnswers.Add(a);
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool _p_RevertingChanges = false;
        public bool _RevertingChanges
        {
            get { return _p_RevertingChanges; }
            set
            {
                _p_RevertingChanges = value;
                this.SendPropertyChanged("_RevertingChanges");
            }
        }

        /// <summary>
        /// Discards unsaved edits by nulling the cached selections, question texts and filtered
        /// answer lists. Each lazy getter then rebuilds from _MyQuestions and _MyAnswers on its
        /// next read. _MyAnswers itself is not reloaded, only announced again.
        /// </summary>
        public bool RevertChanges()
        {
            try
            {
                _SelectedFirstLanguage = null;
                _SelectedSecondLanguage = null;
                _FirstLanguageQuestion = null;
                _SecondLanguageQuestion = null;
                _FirstLanguageAnswers = null;
                _SecondLanguageAnswers = null;
                this.SendPropertyChanged("_SelectedFirstLanguage");
                this.SendPropertyChanged("_SelectedSecondLanguage");
                this.SendPropertyChanged("_FirstLanguageQuestion");
                this.SendPropertyChanged("_SecondLanguageQuestion");
                this.SendPropertyChanged("_MyAnswers");
                this.SendPropertyChanged("_FirstLanguageAnswers");
                this.SendPropertyChanged("_SecondLanguageAnswers");
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool _p_DeletingQuestionnarie = false;
        [XmlIgnore]
        public bool _DeletingQuestionnarie
        {
            get { return _p_DeletingQuestionnarie; }
            set
            {
                _p_DeletingQuestionnarie = value;
                this.SendPropertyChanged("_DeletingQuestionnarie");
            }
        }

        private bool _p_UpdatingQuestionnarie = false;
        [XmlIgnore]
        public bool _UpdatingQuestionnarie
        {
            get { return _p_UpdatingQuestionnarie; }
            set
            {
                _p_UpdatingQuestionnarie = value;
                this.SendPropertyChanged("_UpdatingQuestionnarie");
            }
        }


        /// <summary>
        /// Answers removed in the editor and queued for deletion. The getter creates an empty list
        /// on demand, so setting null just resets the queue.
        /// </summary>
        List<Answer_Ex> _p_AnswersToDelete;
        [XmlIgnore]
        public List<Answer_Ex> _AnswersToDelete
        {
            get
            {
                if (_p_AnswersToDelete == null)
                {
                    _p_AnswersToDelete = new List<Answer_Ex>();
                }
                return _p_AnswersToDelete;
            }
            set
            {
                _p_AnswersToDelete = value;
            }
        }

        /// <summary>
        /// Writes the edited answers: new ones are inserted under this ID and the rest updated,
        /// then queued deletions run, then the questionnaire row is updated, raising its events.
        /// The queue is cleared only after all of this succeeds.
        /// </summary>
        public bool UpdateQuestionnarie()
        {
            try
            {
                foreach (Answer_Ex a in _MyAnswers)
                {
                    if (a._IsNew)
                    {
                        a._QuestionnarieID = this._ID;
                        a.Insert();
                    }
                    else
                    {
                        a.Update();
                    }
                }
                foreach (Answer_Ex a in _AnswersToDelete)
                {
                    a.Delete();
                }
                Update();
                _AnswersToDelete = null;
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool _p_DeletingQuestionnaries = false;
        [XmlIgnore]
        public bool _DeletingQuestionnaries
        {
            get { return _p_DeletingQuestionnaries; }
            set
            {
                _p_DeletingQuestionnaries = value;
                this.SendPropertyChanged("_DeletingQuestionnaries");
            }
        }

        /// <summary>
        /// Master check box for devices. Setting it applies the same value to every device in the
        /// currently filtered list.
        /// </summary>
        private bool _p_IsQuestDevicesSelected = false;
        [XmlIgnore]
        public bool _IsQuestDevicesSelected
        {
            get { return _p_IsQuestDevicesSelected; }
            set
            {
                _p_IsQuestDevicesSelected = value;
                this.SendPropertyChanged("_IsQuestDevicesSelected");
                SelectDiselectAllDevices();
            }
        }

        /// <summary>
        /// Works on _QuestDevices, which is a new collection on each read but holds the same device
        /// objects. The change reaches the underlying devices, but only those matching the current
        /// search text.
        /// </summary>
        public void SelectDiselectAllDevices()
        {
            if (_IsQuestDevicesSelected)
            {
                foreach (Device_Ex d in _QuestDevices)
                {
                    d._IsQuest = true;
                }
            }
            else
            {
                foreach (Device_Ex d in _QuestDevices)
                {
                    d._IsQuest = false;
                }
            }
        }

        /// <summary>
        /// Master check box for branches. Setting it ticks or clears every branch that passes the
        /// branch search.
        /// </summary>
        private bool _p_IsQuestBranchesSelected = false;
        [XmlIgnore]
        public bool _IsQuestBranchesSelected
        {
            get { return _p_IsQuestBranchesSelected; }
            set
            {
                _p_IsQuestBranchesSelected = value;
                this.SendPropertyChanged("_IsQuestBranchesSelected");
                SelectDiselectAllBranches();
            }
        }

        /// <summary>
        /// Sets _IsQuest on each branch visible under the current search text. Branches hidden by
        /// the search keep their state.
        /// </summary>
        public void SelectDiselectAllBranches()
        {
            if (_IsQuestBranchesSelected)
            {
                foreach (Branch_Ex b in _QuestBranches)
                {
                    b._IsQuest = true;
                }
            }
            else
            {
                foreach (Branch_Ex b in _QuestBranches)
                {
                    b._IsQuest = false;
                }
            }
        }


        /// <summary>
        /// Full device list. The getter never returns null, and the setter announces _QuestDevices
        /// because that is the list views display.
        /// </summary>
        private ObservableCollection<Device_Ex> _p_Devices;
        [XmlIgnore]
        public ObservableCollection<Device_Ex> _Devices
        {
            get
            {
                if (_p_Devices == null)
                {
                    _p_Devices = new ObservableCollection<Device_Ex>();
                }
                return _p_Devices;

            }
            set
            {
                _p_Devices = value;
                this.SendPropertyChanged("_QuestDevices");
            }
        }
        /// <summary>
        /// Filtered view rebuilt on every read, so the search-text setter must raise its change
        /// notification. The match is case-insensitive on trimmed text against device code or name;
        /// an empty search returns all devices.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Device_Ex> _QuestDevices
        {
            get
            {
                if (_Devices != null)
                    if (String.IsNullOrEmpty(_QuestDeviceSearchText))
                        return new ObservableCollection<Device_Ex>(_Devices);
                    else
                        return
                            new ObservableCollection<Device_Ex>(
                                (_Devices.ToList() ?? new List<Device_Ex>()).FindAll(
                                    c =>
                                        (c._Code != null && c._Code.ToUpper().Contains((_QuestDeviceSearchText ?? "").Trim().ToUpper()) ||
                                         (c._Name.ToUpper().Contains((_QuestDeviceSearchText ?? "").Trim().ToUpper()))
                                    )));
                else
                {
                    return (new ObservableCollection<Device_Ex>());
                }
            }
        }


        /// <summary>
        /// Full branch list. It is created empty on demand, and assigning it refreshes the filtered
        /// _QuestBranches.
        /// </summary>
        private ObservableCollection<Branch_Ex> _p_Branches;
        [XmlIgnore]
        public ObservableCollection<Branch_Ex> _Branches
        {
            get
            {
                if (_p_Branches == null)
                {
                    _p_Branches = new ObservableCollection<Branch_Ex>();
                }
                return _p_Branches;

            }
            set
            {
                _p_Branches = value;
                this.SendPropertyChanged("_QuestBranches");
            }
        }
        /// <summary>
        /// New collection on every read. Null or whitespace-only search text returns all branches;
        /// otherwise only branches whose name contains the trimmed text, ignoring case.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Branch_Ex> _QuestBranches
        {
            get
            {
                if ((_QuestBranchSearchText ?? "").Trim() == "")
                    return new ObservableCollection<Branch_Ex>(_Branches);
                else
                    return new ObservableCollection<Branch_Ex>((_Branches.ToList() ?? new List<Branch_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_QuestBranchSearchText ?? "").Trim().ToUpper())));
            }
        }

        private ObservableCollection<PmGroup_Ex> _p_StoreGroups;
        public ObservableCollection<PmGroup_Ex> _StoreGroups
        {
            get
            {
                return _p_StoreGroups;
            }
            set
            {
                _p_StoreGroups = value;
                this.SendPropertyChanged("_StoreGroups");
            }
        }

        private ObservableCollection<PmGroup_Ex> _p_DeviceGroups;
        public ObservableCollection<PmGroup_Ex> _DeviceGroups
        {
            get
            {
                return _p_DeviceGroups;
            }
            set
            {
                _p_DeviceGroups = value;
                this.SendPropertyChanged("_DeviceGroups");
            }
        }

        /// <summary>
        /// Setting the search text also announces _QuestDevices so bound lists re-read the filtered
        /// view.
        /// </summary>
        private string _p_QuestDeviceSearchText = null;
        [XmlIgnore]
        public string _QuestDeviceSearchText
        {
            get
            {
                return _p_QuestDeviceSearchText;
            }
            set
            {
                _p_QuestDeviceSearchText = value;
                this.SendPropertyChanged("_QuestDeviceSearchText");
                this.SendPropertyChanged("_QuestDevices");
            }
        }

        /// <summary>
        /// Also announces _QuestBranches, which is recomputed from this text on each read.
        /// </summary>
        private string _p_QuestBranchSearchText = null;
        [XmlIgnore]
        public string _QuestBranchSearchText
        {
            get
            {
                return _p_QuestBranchSearchText;
            }
            set
            {
                _p_QuestBranchSearchText = value;
                this.SendPropertyChanged("_QuestBranchSearchText");
                this.SendPropertyChanged("_QuestBranches");
            }
        }

        /// <summary>
        /// Both day fields start at the time the object was created.
        /// </summary>
        private DateTime _p_StartDay = DateTime.Now;
        [XmlIgnore]
        public DateTime _StartDay
        {
            get { return _p_StartDay; }
            set
            {
                _p_StartDay = value;
                this.SendPropertyChanged("_StartDay");
            }
        }

        private DateTime _p_FinishDay = DateTime.Now;
        [XmlIgnore]
        public DateTime _FinishDay
        {
            get { return _p_FinishDay; }
            set
            {
                _p_FinishDay = value;
                this.SendPropertyChanged("_FinishDay");
            }
        }

        private DateTime _p_StartTime;
        [XmlIgnore]
        public DateTime _StartTime
        {
            get { return _p_StartTime; }
            set
            {
                _p_StartTime = value;
                this.SendPropertyChanged("_StartTime");
            }
        }

        private DateTime _p_FinishTime;
        [XmlIgnore]
        public DateTime _FinishTime
        {
            get { return _p_FinishTime; }
            set
            {
                _p_FinishTime = value;
                this.SendPropertyChanged("_FinishTime");
            }
        }

        /// <summary>
        /// Selects which of the four period result collections a ResultPack mirrors.
        /// </summary>
        internal enum ResultPackType
        {
            Today,
            Week,
            Month,
            Year
        }

        /// <summary>
        /// Dependency object that mirrors one period's result collection in its Data property. It
        /// listens to the parent's change notifications and re-reads the matching getter when that
        /// property is announced.
        /// </summary>
        public class ResultPack : System.Windows.DependencyObject
        {
            private Questionnarie_Ex _ParentQ;
            private ResultPackType _PackType;

            [XmlIgnore]
            public Questionnarie_Ex ParentQ
            {
                get { return _ParentQ; }
            }

            [XmlIgnore]
            internal ResultPackType PackType
            {
                get { return _PackType; }
            }

            /// <summary>
            /// Registered without a change callback. Data only holds the current collection for
            /// binding.
            /// </summary>
            public static readonly System.Windows.DependencyProperty DataProperty =
                System.Windows.DependencyProperty.Register("Data", typeof(System.Collections.ObjectModel.ObservableCollection<ChartData>),
                typeof(ResultPack), new System.Windows.PropertyMetadata((System.Windows.PropertyChangedCallback)null));

            [XmlIgnore]
            public System.Collections.ObjectModel.ObservableCollection<ChartData> Data
            {
                get { return (System.Collections.ObjectModel.ObservableCollection<ChartData>)GetValue(DataProperty); }
                set { SetValue(DataProperty, value); }
            }

            /// <summary>
            /// Subscribes before the first read, so a load started by that read notifies this pack
            /// when it completes. The subscription is never removed, so the pack stays reachable
            /// from the parent.
            /// </summary>
            internal ResultPack(Questionnarie_Ex parent, ResultPackType pt)
            {
                _ParentQ = parent;
                _PackType = pt;
                parent.PropertyChanged += Result_PropChanged;

                Data = GetData(_PackType);
            }

            /// <summary>
            /// Reacts only to its own period's property name. Re-reading the getter returns the
            /// finished collection, or starts a new load after InvalidateResults has cleared the
            /// resolved flag.
            /// </summary>
            void Result_PropChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if ((_PackType == ResultPackType.Today && e.PropertyName == "_ResultsToday")
                    || (_PackType == ResultPackType.Week && e.PropertyName == "_ResultsWeek")
                    || (_PackType == ResultPackType.Month && e.PropertyName == "_ResultsMonth")
                    || (_PackType == ResultPackType.Year && e.PropertyName == "_ResultsYear"))
                {
                    Data = GetData(_PackType);
                }
            }

            /// <summary>
            /// Reads the parent's getter, which may start a background load and return the previous
            /// or null collection for now.
            /// </summary>
            System.Collections.ObjectModel.ObservableCollection<ChartData> GetData(ResultPackType pt)
            {
                switch (pt)
                {
                    case ResultPackType.Today:
                        return _ParentQ._ResultsToday;
                    case ResultPackType.Week:
                        return _ParentQ._ResultsWeek;
                    case ResultPackType.Month:
                        return _ParentQ._ResultsMonth;
                    case ResultPackType.Year:
                        return _ParentQ._ResultsYear;
                    default:
                        throw new ArgumentOutOfRangeException("pt", String.Format("Unsupported PackType: {0}", pt));
                }
            }
        }


        /// <summary>
        /// Packs are created on first access and cached, so each questionnaire has one pack per
        /// period.
        /// </summary>
        private ResultPack _PackResultsToday;
        [XmlIgnore]
        public ResultPack PackResultsToday
        {
            get
            {
                if (_PackResultsToday == null)
                    _PackResultsToday = new ResultPack(this, ResultPackType.Today);
                return _PackResultsToday;
            }
            private set
            {
                _PackResultsToday = value;
                SendPropertyChanged("PackResultsToday");
            }
        }

        private ResultPack _PackResultsWeek;
        [XmlIgnore]
        public ResultPack PackResultsWeek
        {
            get
            {
                if (_PackResultsWeek == null)
                    _PackResultsWeek = new ResultPack(this, ResultPackType.Week);
                return _PackResultsWeek;
            }
            private set
            {
                _PackResultsWeek = value;
                SendPropertyChanged("PackResultsWeek");
            }
        }

        private ResultPack _PackResultsMonth;
        [XmlIgnore]
        public ResultPack PackResultsMonth
        {
            get
            {
                if (_PackResultsMonth == null)
                    _PackResultsMonth = new ResultPack(this, ResultPackType.Month);
                return _PackResultsMonth;
            }
            private set
            {
                _PackResultsMonth = value;
                SendPropertyChanged("PackResultsMonth");
            }
        }

        private ResultPack _PackResultsYear;
        [XmlIgnore]
        public ResultPack PackResultsYear
        {
            get
            {
                if (_PackResultsYear == null)
                    _PackResultsYear = new ResultPack(this, ResultPackType.Year);
                return _PackResultsYear;
            }
            private set
            {
                _PackResultsYear = value;
                SendPropertyChanged("PackResultYear");
            }
        }

        /// <summary>
        /// Built fresh on every read: each branch that has a result for any first- or
        /// second-language answer appears once, matched by ID and sorted by name. The assigned
        /// value is replaced on the next read.
        /// </summary>
        ObservableCollection<Branch_Ex> _p_ResultBranches;
        [XmlIgnore]
        public ObservableCollection<Branch_Ex> _ResultBranches
        {
            get
            {
                List<Branch_Ex> l = new List<Branch_Ex>();
                foreach (Answer_Ex a in _FirstLanguageAnswers)
                {
                    foreach (Qresult_Ex qr in a._MyResults)
                    {
                        Branch_Ex b = l.FirstOrDefault<Branch_Ex>(i => i._ID == qr._MyBranch._ID);
                        if (b == null)
                        {
                            l.Add(qr._MyBranch);
                        }
                    }
                    if (_SecondLanguageAnswers != null && _SecondLanguageAnswers.Count > 0)
                    {
                        foreach (Answer_Ex a2 in _SecondLanguageAnswers)
                        {
                            foreach (Qresult_Ex qr in a2._MyResults)
                            {
                                Branch_Ex b = l.FirstOrDefault<Branch_Ex>(i => i._ID == qr._MyBranch._ID);
                                if (b == null)
                                {
                                    l.Add(qr._MyBranch);
                                }
                            }
                        }
                    }
                }
                _p_ResultBranches = new ObservableCollection<Branch_Ex>(l.OrderBy(i => i._Name).ToList());
                return _p_ResultBranches;
            }
            set
            {
                _p_ResultBranches = value;
                this.SendPropertyChanged("_ResultBranches");
            }
        }

        private bool _p_RefreshingQuestResults = false;
        [XmlIgnore]
        public bool _RefreshingQuestResults
        {
            get { return _p_RefreshingQuestResults; }
            set
            {
                _p_RefreshingQuestResults = value;
                this.SendPropertyChanged("_RefreshingQuestResults");
            }
        }

        /// <summary>
        /// Set once a load returns a non-empty result. An empty result leaves it false, so a later
        /// read tries again.
        /// </summary>
        private volatile bool _ResultsResolved = false;
        private ObservableCollection<ChartData> _p_Results;
        [XmlIgnore]
        public ObservableCollection<ChartData> _Results
        {
            // A read starts a background load only when none is running, no non-empty result is
            // cached, and there are first-language answers to label the chart. Until the load
            // ends, the getter returns the previous value.
            get
            {
                if (!_ResultsResolved && !_ResolvingResults
                    && (_FirstLanguageAnswers != null && _FirstLanguageAnswers.Count > 0))
                {
                    GetResultsAsync();
                }
                return _p_Results;
            }

            set
            {
                _p_Results = value;
                this.SendPropertyChanged("_Results");
            }
        }

        volatile bool _p_ResolvingResults = false;
        [XmlIgnore]
        public bool _ResolvingResults
        {
            get { return _p_ResolvingResults; }
            set
            {
                _p_ResolvingResults = value;
                this.SendPropertyChanged("_ResolvingResults");
            }
        }

        /// <summary>
        /// Loads results over all time for this questionnaire. Running on a task keeps the database
        /// and LINQ work off the calling thread; as an async void method it swallows all exceptions
        /// and always clears the busy flag in finally.
        /// </summary>
        public async void GetResultsAsync()
        {
            var taskResult =
                Task<ObservableCollection<ChartData>>.Factory.StartNew(() =>
                {
                    // Filters are read on the worker thread from the current check-box state.
                    var devices = GetDeviceFilter().Select(d => d._ID.Value).ToList();
                    var branches = GetBranchFilter().Select(b => b._ID.Value).ToList();

                    var answers = Answer_Ex.FindByQuestionnarie(SqlFactory, _ID.Value);
                    var results = FilterResults(Qresult_Ex.FindByQuestionnarie(SqlFactory, _ID.Value));

                    // Group join: each answer row, in any language, gets the sum of its result
                    // counts.
                    var ansSum = from a in answers
                                 join qr in results on a._ID equals qr._AnswerID into answerResults
                                 select new {no = a._No.Value, c = answerResults.Sum(x => x._Count)};

                    // Grouping by answer number merges the language versions of the same answer.
                    // For example, No 1 with 3 and 2 results plus No 2 with 5 gives 5 and 5 out of
                    // a total of 10, so 0.5 each.
                    var totalsum = (from a in ansSum group a by a.no
                                    into g select new {no = g.Key, count = g.Sum(x => x.c), perc = ((float) g.Sum(x => x.c).Value/(float) ansSum.Sum(y => y.c).Value)});
                    
                    // Labels come from first-language answers with the same number, and perc times
                    // 100 gives 50 in that example.
                    var chartData = from a in totalsum join
                                        tag in _FirstLanguageAnswers on a.no equals tag._No
                                    select new ChartData
                                                {
                                                    Answer = tag._Answer,
                                                    Value = a.count.Value,
                                                    Perc = (float) a.perc*100
                                                };

                    return new ObservableCollection<ChartData>(chartData);
                });

            try
            {
                _ResolvingResults = true;
                var results = await taskResult;
                if (results != null && results.Count > 0)
                {
                    _ResultsResolved = true;
                }

                // Assigned even when empty, so the view shows the empty result.
                _Results = results;
            }
            catch
            {
            }
            finally
            {
                _ResolvingResults = false;
            }
        }


        /// <summary>
        /// Tab position from the view. It gates only the automatic load of today's results.
        /// </summary>
        private int _p_SelectedTabIndex = 0;
        public int _SelectedTabIndex
        {
            get { return _p_SelectedTabIndex; }
            set
            {
                _p_SelectedTabIndex = value;
            }
        }

        /// <summary>
        /// Clears each resolved flag, then raises a notification. Listeners such as ResultPack
        /// re-read the getters, which start fresh loads.
        /// </summary>
        public void InvalidateResults()
        {
            _ResultsResolved = false;
            SendPropertyChanged("_Results");
            _ResultsTodayResolved = false;
            SendPropertyChanged("_ResultsToday");
            _ResultsWeekResolved = false;
            SendPropertyChanged("_ResultsWeek");
            _ResultsMonthResolved = false;
            SendPropertyChanged("_ResultsMonth");
            _ResultsYearResolved = false;
            SendPropertyChanged("_ResultsYear");
        }

        /// <summary>
        /// Synchronous variant: fetches results in the time range, then applies the given device
        /// and branch ID lists. An empty list means no filtering on that key.
        /// </summary>
        public List<Qresult_Ex> GetResults(DateTime from, DateTime to, List<Guid> devicefilter, List<Guid> branchfilter)
        {
            List<Qresult_Ex> l = Qresult_Ex.GetWithTimeSpan(SqlFactory, _ID.Value, from, to);
            l = FilterResultsByDevice(l, devicefilter);
            l = FilterResultsByBranch(l, branchfilter);
            
            return l;
        }

        /// <summary>
        /// Returns an empty dictionary whatever the arguments.
        /// </summary>
        public Dictionary<string, List<Qresult_Ex>> GetResultsGrp(DateTime from, DateTime to, List<Guid> devicefilter, 
            List<Guid> branchfilter, int Grouping)
        {
            
            return new Dictionary<string,List<Qresult_Ex>>();
        }


        private volatile bool _ResultsTodayResolved = false;
        private ObservableCollection<ChartData> _p_ResultsToday;
        [XmlIgnore]
        public ObservableCollection<ChartData> _ResultsToday
        {
            // Today's chart loads only while tab 0 is selected. On other tabs a read returns the
            // cached value without querying.
            get
            {
                if (!_ResultsTodayResolved && !_ResolvingTodayResults
                    && (_FirstLanguageAnswers != null && _FirstLanguageAnswers.Count > 0))
                {
                    if (_SelectedTabIndex == 0)
                        GetResultsTodayAsync();
                }
                return _p_ResultsToday;
            }

            set
            {
                _p_ResultsToday = value;
                this.SendPropertyChanged("_ResultsToday");
            }
        }

        volatile bool _p_ResolvingTodayResults = false;
        [XmlIgnore]
        public bool _ResolvingTodayResults
        {
            get { return _p_ResolvingTodayResults; }
            set
            {
                _p_ResolvingTodayResults = value;
                this.SendPropertyChanged("_ResolvingTodayResults");
            }
        }

        /// <summary>
        /// Range runs from midnight to 23:59:59 of the current local day. Results are then filtered
        /// and summed per answer.
        /// </summary>
        public async void GetResultsTodayAsync()
        {
            var taskResult =
                Task<ObservableCollection<ChartData>>.Factory.StartNew(() =>
                {
                    var d = DateTime.Now;
                    var from = new DateTime(d.Year, d.Month, d.Day);
                    var to = new DateTime(d.Year, d.Month, d.Day, 23,59,59);
                    var l = Qresult_Ex.GetWithTimeSpan(SqlFactory, _ID.Value, from, to);

                    var results = FilterResults(l);

                    var ans = SumResults(results);
                    
                    return new ObservableCollection<ChartData>(ans);
                });

            try
            {
                // Still true when the setter below notifies listeners. A ResultPack re-reading the
                // getter at that moment does not start another load, even if the result was empty.
                _ResolvingTodayResults = true;
                var results = await taskResult;
                if (results != null && results.Count > 0)
                {
                    _ResultsTodayResolved = true;
                }
                _ResultsToday = results;
            }
            catch
            {
            }
            finally
            {
                _ResolvingTodayResults = false;
            }
        }


        private volatile bool _ResultsWeekResolved = false;
        private ObservableCollection<ChartData> _p_ResultsWeek;
        [XmlIgnore]
        public ObservableCollection<ChartData> _ResultsWeek
        {
            get
            {
                if (!_ResultsWeekResolved && !_ResolvingWeekResults
                    && (_FirstLanguageAnswers != null && _FirstLanguageAnswers.Count > 0))
                {
                    GetResultsWeekAsync();
                }
                return _p_ResultsWeek;
            }

            set
            {
                _p_ResultsWeek = value;
                this.SendPropertyChanged("_ResultsWeek");
            }
        }

        volatile bool _p_ResolvingWeekResults = false;
        [XmlIgnore]
        public bool _ResolvingWeekResults
        {
            get { return _p_ResolvingWeekResults; }
            set
            {
                _p_ResolvingWeekResults = value;
                this.SendPropertyChanged("_ResolvingWeekResults");
            }
        }

        /// <summary>
        /// Current week, Monday to Sunday.
        /// </summary>
        public async void GetResultsWeekAsync()
        {
            var taskResult =
                Task<ObservableCollection<ChartData>>.Factory.StartNew(() =>
                {
                    var d = DateTime.Now;
                    // DayOfWeek counts Sunday as 0, so subtracting 1 gives days since Monday, with
                    // Sunday wrapped from -1 to 6. On a Wednesday (3), wod is 2, so the week
                    // starts two days back.
                    var wod = (int) d.DayOfWeek - 1;
                    if (wod < 0)
                        wod += 7;

                    var weekstart = d.AddDays(-1*wod).Date;
                    var from = new DateTime(weekstart.Year, weekstart.Month, weekstart.Day);
                    // End is the last second before the next Monday.
                    var to = from.AddDays(7).AddSeconds(-1);
                    
                    var l = Qresult_Ex.GetWithTimeSpan(SqlFactory, _ID.Value, from, to);

                    var results = FilterResults(l);

                    var ans = SumResults(results);

                    return new ObservableCollection<ChartData>(ans);
                });

            try
            {
                _ResolvingWeekResults = true;
                var results = await taskResult;
                if (results != null && results.Count > 0)
                {
                    _ResultsWeekResolved = true;
                }
                _ResultsWeek = results;
            }
            catch
            {
            }
            finally
            {
                _ResolvingWeekResults = false;
            }
        }


        private volatile bool _ResultsMonthResolved = false;
        private ObservableCollection<ChartData> _p_ResultsMonth;
        [XmlIgnore]
        public ObservableCollection<ChartData> _ResultsMonth
        {
            get
            {
                if (!_ResultsMonthResolved && !_ResolvingMonthResults
                    && (_FirstLanguageAnswers != null && _FirstLanguageAnswers.Count > 0))
                {
                    GetResultsMonthAsync();
                }
                return _p_ResultsMonth;
            }

            set
            {
                _p_ResultsMonth = value;
                this.SendPropertyChanged("_ResultsMonth");
            }
        }

        volatile bool _p_ResolvingMonthResults = false;
        [XmlIgnore]
        public bool _ResolvingMonthResults
        {
            get { return _p_ResolvingMonthResults; }
            set
            {
                _p_ResolvingMonthResults = value;
                this.SendPropertyChanged("_ResolvingMonthResults");
            }
        }

        /// <summary>
        /// Calendar month: from day 1 at midnight to one second before day 1 of the next month, so
        /// month length needs no special case.
        /// </summary>
        public async void GetResultsMonthAsync()
        {
            var taskResult =
                Task<ObservableCollection<ChartData>>.Factory.StartNew(() =>
                {
                    var d = DateTime.Now;
                    var from = new DateTime(d.Year, d.Month, 1);
                    var to = from.AddMonths(1).AddSeconds(-1);

                    var l = Qresult_Ex.GetWithTimeSpan(SqlFactory, _ID.Value, from, to);

                    var results = FilterResults(l);

                    var ans = SumResults(results);

                    return new ObservableCollection<ChartData>(ans);
                });
                
            try
            {
                _ResolvingMonthResults = true;
                var results = await taskResult;
                if (results != null && results.Count > 0)
                {
                    _ResultsMonthResolved = true;
                }
                _ResultsMonth = results;
            }
            catch
            {
            }
            finally
            {
                _ResolvingMonthResults = false;
            }
        }


        private volatile bool _ResultsYearResolved = false;
        private ObservableCollection<ChartData> _p_ResultsYear;
        [XmlIgnore]
        public ObservableCollection<ChartData> _ResultsYear
        {
            get
            {
                if (!_ResultsYearResolved && !_ResolvingYearResults
                    && (_FirstLanguageAnswers != null && _FirstLanguageAnswers.Count > 0))
                {
                    GetResultsYearAsync();
                }
                return _p_ResultsYear;
            }

            set
            {
                _p_ResultsYear = value;
                this.SendPropertyChanged("_ResultsYear");
            }
        }

        volatile bool _p_ResolvingYearResults = false;
        [XmlIgnore]
        public bool _ResolvingYearResults
        {
            get { return _p_ResolvingYearResults; }
            set
            {
                _p_ResolvingYearResults = value;
                this.SendPropertyChanged("_ResolvingYearResults");
            }
        }

        /// <summary>
        /// Calendar year from 1 January at midnight to one second before the next year begins.
        /// </summary>
        public async void GetResultsYearAsync()
        {
            var taskResult =
                Task<ObservableCollection<ChartData>>.Factory.StartNew(() =>
                {
                    var d = DateTime.Now;
                    var from = new DateTime(d.Year, 1, 1);
                    var to = from.AddYears(1).AddSeconds(-1);

                    var l = Qresult_Ex.GetWithTimeSpan(SqlFactory, _ID.Value, from, to);

                    var results = FilterResults(l);

                    var ans = SumResults(results);

                    return new ObservableCollection<ChartData>(ans);
                });

            try
            {
                _ResolvingYearResults = true;
                var results = await taskResult;
                if (results != null && results.Count > 0)
                {
                    _ResultsYearResolved = true;
                }
                _ResultsYear = results;
            }
            catch
            {
            }
            finally
            {
                _ResolvingYearResults = false;
            }
        }



        private volatile bool _ResultsCustomResolved = false;
        private ObservableCollection<ChartData> _p_ResultsCustom;
        [XmlIgnore]
        public ObservableCollection<ChartData> _ResultsCustom
        {
            get
            {
                // Reading never starts a load. GetResultsCustomAsync must be called with a range.
                if (!_ResultsCustomResolved && !_ResolvingCustomResults
                    && (_FirstLanguageAnswers != null && _FirstLanguageAnswers.Count > 0))
                {
                }
                return _p_ResultsCustom;
            }

            private set
            {
                _p_ResultsCustom = value;
                this.SendPropertyChanged("_ResultsCustom");
            }
        }

        volatile bool _p_ResolvingCustomResults = false;
        [XmlIgnore]
        public bool _ResolvingCustomResults
        {
            get { return _p_ResolvingCustomResults; }
            set
            {
                _p_ResolvingCustomResults = value;
                this.SendPropertyChanged("_ResolvingCustomResults");
            }
        }

        /// <summary>
        /// Custom range from the start of from up to the end of to. For example, a to of midnight
        /// on some day becomes 23:59:59 that day.
        /// </summary>
        public async void GetResultsCustomAsync(DateTime from, DateTime to)
        {
            var taskResult =
                Task<ObservableCollection<ChartData>>.Factory.StartNew(() =>
                {
                    var f = from;
                    var t = to.AddDays(1).AddSeconds(-1);

                    var l = Qresult_Ex.GetWithTimeSpan(SqlFactory, _ID.Value, f, t);

                    var results = FilterResults(l);

                    var ans = SumResults(results);

                    return new ObservableCollection<ChartData>(ans);
                });

            try
            {
                _ResolvingCustomResults = true;
                var results = await taskResult;
                if (results != null && results.Count > 0)
                {
                    _ResultsCustomResolved = true;
                }
                _ResultsCustom = results;
            }
            catch
            {
            }
            finally
            {
                _ResolvingCustomResults = false;
            }
        }


        /// <summary>
        /// Keeps results from devices and branches ticked in the filtered lists. An empty selection
        /// on either side means no filtering on that key; both filters must pass.
        /// </summary>
        private List<Qresult_Ex> FilterResults(List<Qresult_Ex> l)
        {
            var devices = GetDeviceFilter().Select(d => d._ID.Value).ToList();
            var branches = GetBranchFilter().Select(b => b._ID.Value).ToList();
            
            var results = l
                .Where(q => (devices.Count == 0 || devices.Contains(q._DeviceID.Value)))
                .Where(q => (branches.Count == 0 || branches.Contains(q._BranchID.Value)))
                .ToList();
            
            return results;
        }

        /// <summary>
        /// Returns the input list unchanged when no device IDs are given.
        /// </summary>
        private List<Qresult_Ex> FilterResultsByDevice(List<Qresult_Ex> l, List<Guid> devices)
        {
            if (devices.Count == 0)
                return l;

            var results = l
                .Where(q => (devices.Contains(q._DeviceID.Value)))
                .ToList();

            return results;
        }

        /// <summary>
        /// Same as the device filter, applied to each result's branch ID.
        /// </summary>
        private List<Qresult_Ex> FilterResultsByBranch(List<Qresult_Ex> l, List<Guid> branches)
        {
            if (branches.Count == 0)
                return l;

            var results = l
                .Where(q => (branches.Contains(q._BranchID.Value)))
                .ToList();

            return results;
        }

        /// <summary>
        /// Sums counts per answer ID, then builds one chart row per first-language answer with its
        /// count and share of the total.
        /// </summary>
        private IEnumerable<ChartData> SumResults(List<Qresult_Ex> l)
        {
            var ansSum = l
                .GroupBy(q => q._AnswerID)
                .Select(qa => new Qresult_Ex()
                {
                    _AnswerID = qa.Key,
                    _Count = qa.Sum(x => x._Count)
                });

            // Total across every answer ID, including answers outside _FirstLanguageAnswers.
            // Counts for other languages add to the total without getting their own row.
            var ssum = ansSum.Sum(x => (float)x._Count.Value);
            // With no results, each first-language answer gets a zero row. This also avoids
            // dividing by zero below.
            if (ssum == 0)
            {
                return _FirstLanguageAnswers.Select(a => new ChartData()
                                                     {
                                                         Answer = a._Answer,
                                                         Value = 0
                                                     });
            }

            // Group join keeps answers that have no results; their sum over the empty group is 0.
            // Rows are sorted by answer text, descending.
            return from a in _FirstLanguageAnswers
                   join i in ansSum on a._ID equals i._AnswerID into g
                   from i2 in g.DefaultIfEmpty(new Qresult_Ex() { _AnswerID = a._ID, _Count = 0 })
                   orderby a._Answer descending
                   select new ChartData()
                   {
                       // Perc is rounded to one decimal. For example, counts 3 and 1 give a total
                       // of 4, so 75.0 and 25.0.
                       Answer = a._Answer,
                       Value = g.Sum(x => x._Count.HasValue ? x._Count.Value : 0),
                       Perc = (float)Math.Round((float)g.Sum(x => x._Count.HasValue ? x._Count.Value : 0) / ssum * 100, 1)
                   };
        }

        /// <summary>
        /// Collects the ticked devices among those matching the current search text. Devices hidden
        /// by the search do not count even if ticked.
        /// </summary>
        private List<Device_Ex> GetDeviceFilter()
        {
            var l = new List<Device_Ex>();
            foreach (Device_Ex d in _QuestDevices)
            {
                if (d._IsQuest)
                {
                    l.Add(d);
                }
            }
            return l;
        }

        /// <summary>
        /// Collects the ticked branches visible under the branch search text.
        /// </summary>
        private List<Branch_Ex> GetBranchFilter()
        {
            var l = new List<Branch_Ex>();
            foreach (Branch_Ex b in _QuestBranches)
            {
                if (b._IsQuest)
                {
                    l.Add(b);
                }
            }
            return l;
        }

        private bool _p_ExportingExcel = false;
        [XmlIgnore]
        public bool _ExportingExcel
        {
            get { return _p_ExportingExcel; }
            set
            {
                _p_ExportingExcel = value;
                this.SendPropertyChanged("_ExportingExcel");
            }
        }

        /// <summary>
        /// Writes the all-time chart rows to a file, titled with the first question's text. It
        /// returns false if anything throws, including _Results not yet being loaded.
        /// </summary>
        [Obsolete]
        public bool ExportToExcel(string filepath)
        {
            try
            {
                List<QuestExcel> l = new List<QuestExcel>();
                foreach (ChartData c in _Results)
                {
                    QuestExcel qe = new QuestExcel();
                    qe.Answer = c.Answer;
                    qe.Count = c.Value;
                    qe.Percentage = (decimal)c.Perc;
                    l.Add(qe);
                }
                ExportExcelQuest eeq = new ExportExcelQuest();
                eeq.Export(_MyQuestions.First<Question_Ex>()._Question, l, filepath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Exports rows already prepared by the caller under the first question's text and returns
        /// false on any exception.
        /// </summary>
        public bool ExportToExcel(string filepath, List<ExcelQuestData> list)
        {
            try
            {
                ExportExcelQuest eeq = new ExportExcelQuest();
                eeq.Export(_MyQuestions.First<Question_Ex>()._Question
                    , list, filepath);
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
