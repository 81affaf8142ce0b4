/*
 * Holds a company's questionnaire style (colors, logo, font and icon paths, logo position and
 * progress bar flag) and loads and stores it in the QuestStyle table through the PersistentLib
 * base class. Find and FindAll fill instances from SQL rows via ReadReader_ALL. An editor then
 * works on the _My* properties, which copy the stored fields on first read and keep edits apart
 * from them. hasChanges compares those edits with the stored fields. Save copies the edits back,
 * uploads or deletes logo, font and previous-icon blobs in Azure Blob Storage, then writes the row
 * and reports the change to a service. The _New*LocalPath properties carry files picked for
 * upload, and the *FileName properties return fixed file names derived from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using PersistentLib;
using Newtonsoft.Json;
using System.Xml.Serialization;

using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using BririLor.Helpers;
using BririLor.MyServices;



namespace BririLor
{
    /// <summary>
    /// Every edit property below is marked XmlIgnore, so XML serialization skips them; the four
    /// public resolved flags at the end of the class are fields without that attribute.
    /// </summary>
    [Serializable]
    public class QuestStyle_Ex : QuestStyle
    {
        /// <summary>
        /// Backing stores for the color edit copies; null means not read yet, so the getter copies
        /// the stored column value in.
        /// </summary>
        private string _p_MyBackgroundColor;
        private string _p_MyQuestionColor;
        private string _p_MyAnswerColor;
        private string _p_MyAnswerBackgroundColor;
        private string _p_MyProgBarColor;
        private string _p_MyProgBarBackgroundColor;
        /// <summary>
        /// Flags recording that a bool edit copy has taken its stored value; a bool has no null
        /// state to mark "not read yet", so each needs its own flag.
        /// </summary>
        private bool _p_MyHasProgBarResolved;
        private bool _p_MyHasProgBar;
        private bool _p_LogoPositionLeftResolved;
        private bool _p_MyLogoPositionLeft;
        private bool _p_LogoPositionRightResolved;
        private bool _p_MyLogoPositionRight;
        /// <summary>
        /// Path edit copies; unlike the color ones they use the public *Resolved fields at the end
        /// of the class, so a null assigned here stays null.
        /// </summary>
        private string _p_MyLogoPath;
        private string _p_MyFontPath;
        private string _p_MyNextIconPath;
        private string _p_MyPreviousIconPath;
        /// <summary>
        /// Cached blob names derived from the path edit copies on the first read that finds a
        /// non-empty path.
        /// </summary>
        private string _p_MyFontName;
        private string _p_MyLogoName;
        private string _p_MyNextIconName;
        private string _p_MyPreviousIconName;
        /// <summary>
        /// Local file paths picked for upload, each paired with the backing store of a fixed-name
        /// property that its setter also notifies.
        /// </summary>
        private string _p_NewLogoLocalPath;
        private string _p_LogoFileName;
        private string _p_NewFontLocalPath;
        private string _p_FontFileName;
        private string _p_NewNextIconLocalPath;
        private string _p_NextIconFileName;
        private string _p_NewPreviousIconLocalPath;
        private string _p_NewFontLocalPathToUpload;
        private string _p_PreviousIconFileName;

        /// <summary>
        /// Column order here must match the indexes 0 to 15 used by ParseRow_ALL and
        /// ReadReader_ALL; adding or moving a column means changing all three together.
        /// </summary>
        private static string SelectAll = "Select QuestStyle.ID, QuestStyle.CompanyID, QuestStyle.BackgroundColor, QuestStyle.QuestionColor, QuestStyle.AnswerColor, QuestStyle.ProgBarColor, QuestStyle.LogoPath, QuestStyle.LogoLeft, QuestStyle.LogoRight, QuestStyle.HasProgBar, QuestStyle.NextIconPath, QuestStyle.PreviousIconPath, QuestStyle.FinishIconPath, QuestStyle.FontPath, QuestStyle.ProgBarBackgroundColor, QuestStyle.AnswerBackgroundColor from QuestStyle ";
        private static string SelectBy_CompanyID = "Select QuestStyle.ID, QuestStyle.CompanyID, QuestStyle.BackgroundColor, QuestStyle.QuestionColor, QuestStyle.AnswerColor, QuestStyle.ProgBarColor, QuestStyle.LogoPath, QuestStyle.LogoLeft, QuestStyle.LogoRight, QuestStyle.HasProgBar, QuestStyle.NextIconPath, QuestStyle.PreviousIconPath, QuestStyle.FinishIconPath, QuestStyle.FontPath, QuestStyle.ProgBarBackgroundColor, QuestStyle.AnswerBackgroundColor from QuestStyle where CompanyID = @CompanyID ";
        /// <summary>
        /// Key clause handed to the base Update and Delete, so both act on the rows with this
        /// instance's CompanyID.
        /// </summary>
        private static string pk = "CompanyID = @CompanyID ";

        /// <summary>
        /// Row identity is the company ID, not the ID column, in line with the pk clause.
        /// </summary>
        public override object RowID
        {
            get { return _CompanyID; }
        }

        /// <summary>
        /// Raised with no arguments just before and just after the base Update or Delete call; a
        /// handler that throws stops the operation at that point.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;


        /// <summary>
        /// Does nothing, since the unfiltered query has no parameters to set.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        /// <summary>
        /// Loads every row; the finder instance only carries the SQL factory and supplies the empty
        /// parameter list, and results are filled through ReadReader_ALL.
        /// </summary>
        public static List<QuestStyle_Ex> FindAll(ISqlFactory sf)
        {
            QuestStyle_Ex finder = new QuestStyle_Ex();
            finder.SqlFactory = sf;
            List<QuestStyle_Ex> count = finder.SelectList<QuestStyle_Ex>(SelectAll, finder.BuildParams_, ReadReader_ALL);

            return count;
        }

        /// <summary>
        /// Copies the 16 columns of a DataRow into the stored fields by position; a value of
        /// another type than the cast expects makes that cast throw.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((QuestStyle_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
            ((QuestStyle_Ex)item)._CompanyID = (Guid?)PersistentObject.GetRowValue(row, 1);
            ((QuestStyle_Ex)item)._BackgroundColor = (string)PersistentObject.GetRowValue(row, 2);
            ((QuestStyle_Ex)item)._QuestionColor = (string)PersistentObject.GetRowValue(row, 3);
            ((QuestStyle_Ex)item)._AnswerColor = (string)PersistentObject.GetRowValue(row, 4);
            ((QuestStyle_Ex)item)._ProgBarColor = (string)PersistentObject.GetRowValue(row, 5);
            ((QuestStyle_Ex)item)._LogoPath = (string)PersistentObject.GetRowValue(row, 6);
            ((QuestStyle_Ex)item)._LogoLeft = (Boolean?)PersistentObject.GetRowValue(row, 7);
            ((QuestStyle_Ex)item)._LogoRight = (Boolean?)PersistentObject.GetRowValue(row, 8);
            ((QuestStyle_Ex)item)._HasProgBar = (Boolean?)PersistentObject.GetRowValue(row, 9);
            ((QuestStyle_Ex)item)._NextIconPath = (string)PersistentObject.GetRowValue(row, 10);
            ((QuestStyle_Ex)item)._PreviousIconPath = (string)PersistentObject.GetRowValue(row, 11);
            ((QuestStyle_Ex)item)._FinishIconPath = (string)PersistentObject.GetRowValue(row, 12);
            ((QuestStyle_Ex)item)._FontPath = (string)PersistentObject.GetRowValue(row, 13);
            ((QuestStyle_Ex)item)._ProgBarBackgroundColor = (string)PersistentObject.GetRowValue(row, 14);
            ((QuestStyle_Ex)item)._AnswerBackgroundColor = (string)PersistentObject.GetRowValue(row, 15);
        }

        /// <summary>
        /// Same positional mapping as ParseRow_ALL but from a reader; this is the callback Find and
        /// FindAll pass, so it fills the instances they return.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((QuestStyle_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((QuestStyle_Ex)item)._CompanyID = (Guid?)reader.GetField(1);
            ((QuestStyle_Ex)item)._BackgroundColor = (string)reader.GetField(2);
            ((QuestStyle_Ex)item)._QuestionColor = (string)reader.GetField(3);
            ((QuestStyle_Ex)item)._AnswerColor = (string)reader.GetField(4);
            ((QuestStyle_Ex)item)._ProgBarColor = (string)reader.GetField(5);
            ((QuestStyle_Ex)item)._LogoPath = (string)reader.GetField(6);
            ((QuestStyle_Ex)item)._LogoLeft = (Boolean?)reader.GetField(7);
            ((QuestStyle_Ex)item)._LogoRight = (Boolean?)reader.GetField(8);
            ((QuestStyle_Ex)item)._HasProgBar = (Boolean?)reader.GetField(9);
            ((QuestStyle_Ex)item)._NextIconPath = (string)reader.GetField(10);
            ((QuestStyle_Ex)item)._PreviousIconPath = (string)reader.GetField(11);
            ((QuestStyle_Ex)item)._FinishIconPath = (string)reader.GetField(12);
            ((QuestStyle_Ex)item)._FontPath = (string)reader.GetField(13);
            ((QuestStyle_Ex)item)._ProgBarBackgroundColor = (string)reader.GetField(14);
            ((QuestStyle_Ex)item)._AnswerBackgroundColor = (string)reader.GetField(15);
        }

        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// Loads the style row for one company: the finder's _CompanyID feeds
        /// BuildParams__CompanyID, and the matching row is read by ReadReader_ALL.
        /// </summary>
        public static QuestStyle_Ex Find(ISqlFactory sf, Guid companyid)
        {
            QuestStyle_Ex finder = new QuestStyle_Ex();
            finder.SqlFactory = sf;
            finder._CompanyID = companyid;
            QuestStyle_Ex count = finder.SelectSingleRow<QuestStyle_Ex>(SelectBy_CompanyID, finder.BuildParams__CompanyID, ReadReader_ALL);

            return count;
        }

        /// <summary>
        /// Returns an empty list because SelectAll has no parameters.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> pars = new List<IDbDataParameter>();
            return pars;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> pars = new List<IDbDataParameter>();
            IDbDataParameter par;

            par = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(par, _CompanyID);
            pars.Add(par);
            return pars;
        }

        /// <summary>
        /// Wraps the base update keyed by pk with the On_Updating and On_Updated events and passes
        /// the base call's return value back unchanged.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }

            int retv = Update(null, pk);

            if (On_Updated != null)
            {
                On_Updated();
            }

            return retv;
        }

        /// <summary>
        /// Same event wrapping as Update, around the base delete keyed by CompanyID.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }

            int retv = Delete(pk);

            if (On_Deleted != null)
            {
                On_Deleted();
            }

            return retv;
        }

        /// <summary>
        /// Edit copy of the background color: a read while the backing store is null copies
        /// _BackgroundColor, later reads return the edit, and the setter raises a change
        /// notification. Assigning null makes the next read copy the stored value again, so a color
        /// cannot be cleared through this property.
        /// </summary>
        [XmlIgnore]
        public string _MyBackgroundColor
        {
            get
            {
                if (_p_MyBackgroundColor == null)
                {
                    _p_MyBackgroundColor = _BackgroundColor;
                }
                return _p_MyBackgroundColor;
            }
            set
            {
                _p_MyBackgroundColor = value;
                this.SendPropertyChanged("_MyBackgroundColor");
            }
        }

        /// <summary>
        /// Same lazy copy and null rule as _MyBackgroundColor, for _QuestionColor.
        /// </summary>
        [XmlIgnore]
        public string _MyQuestionColor
        {
            get
            {
                if (_p_MyQuestionColor == null)
                {
                    _p_MyQuestionColor = _QuestionColor;
                }
                return _p_MyQuestionColor;
            }
            set
            {
                _p_MyQuestionColor = value;
                this.SendPropertyChanged("_MyQuestionColor");
            }
        }



        /// <summary>
        /// Same lazy copy and null rule as _MyBackgroundColor, for _AnswerColor.
        /// </summary>
        [XmlIgnore]
        public string _MyAnswerColor
        {
            get
            {
                if (_p_MyAnswerColor == null)
                {
                    _p_MyAnswerColor = _AnswerColor;
                }
                return _p_MyAnswerColor;
            }
            set
            {
                _p_MyAnswerColor = value;
                this.SendPropertyChanged("_MyAnswerColor");
            }
        }

        /// <summary>
        /// Same lazy copy and null rule as _MyBackgroundColor, for _AnswerBackgroundColor.
        /// </summary>
        [XmlIgnore]
        public string _MyAnswerBackgroundColor
        {
            get
            {
                if (_p_MyAnswerBackgroundColor == null)
                {
                    _p_MyAnswerBackgroundColor = _AnswerBackgroundColor;
                }
                return _p_MyAnswerBackgroundColor;
            }
            set
            {
                _p_MyAnswerBackgroundColor = value;
                this.SendPropertyChanged("_MyAnswerBackgroundColor");
            }
        }

        /// <summary>
        /// Same lazy copy and null rule as _MyBackgroundColor, for _ProgBarColor.
        /// </summary>
        [XmlIgnore]
        public string _MyProgBarColor
        {
            get
            {
                if (_p_MyProgBarColor == null)
                {
                    _p_MyProgBarColor = _ProgBarColor;
                }
                return _p_MyProgBarColor;
            }
            set
            {
                _p_MyProgBarColor = value;
                this.SendPropertyChanged("_MyProgBarColor");
            }
        }

        /// <summary>
        /// Same lazy copy and null rule as _MyBackgroundColor, for _ProgBarBackgroundColor.
        /// </summary>
        [XmlIgnore]
        public string _MyProgBarBackgroundColor
        {
            get
            {
                if (_p_MyProgBarBackgroundColor == null)
                {
                    _p_MyProgBarBackgroundColor = _ProgBarBackgroundColor;
                }
                return _p_MyProgBarBackgroundColor;
            }
            set
            {
                _p_MyProgBarBackgroundColor = value;
                this.SendPropertyChanged("_MyProgBarBackgroundColor");
            }
        }


        /// <summary>
        /// Set once _MyHasProgBar has copied a non-null stored _HasProgBar; setting it back to
        /// false makes the next read of _MyHasProgBar copy the stored value again.
        /// </summary>
        [XmlIgnore]
        public bool _MyHasProgBarResolved
        {
            get
            {
                return _p_MyHasProgBarResolved;
            }
            set
            {
                _p_MyHasProgBarResolved = value;
            }
        }

        /// <summary>
        /// Edit copy of the progress bar flag. The first read with a stored value copies it and
        /// marks it resolved; while _HasProgBar is null it returns false without resolving. The
        /// setter leaves the flag alone, so when _HasProgBar has a value, a value assigned before
        /// the first read is overwritten by that read; read once before assigning.
        /// </summary>
        [XmlIgnore]
        public bool _MyHasProgBar
        {
            get
            {
                if (!_MyHasProgBarResolved && _HasProgBar.HasValue)
                {
                    _p_MyHasProgBar = _HasProgBar.Value;
                    _MyHasProgBarResolved = true;
                }
                return _p_MyHasProgBar;
            }
            set
            {
                _p_MyHasProgBar = value;
                this.SendPropertyChanged("_MyHasProgBar");
            }
        }

        /// <summary>
        /// Resolved flag for _MyLogoPositionLeft, playing the same role as _MyHasProgBarResolved.
        /// </summary>
        [XmlIgnore]
        public bool _LogoPositionLeftResolved
        {
            get
            {
                return _p_LogoPositionLeftResolved;
            }
            set
            {
                _p_LogoPositionLeftResolved = value;
            }
        }

        /// <summary>
        /// Edit copy of _LogoLeft with the same lazy rule as _MyHasProgBar: a null stored value
        /// reads as false, and a value assigned before the first read is replaced when _LogoLeft
        /// has a value.
        /// </summary>
        [XmlIgnore]
        public bool _MyLogoPositionLeft
        {
            get
            {
                if (!_LogoPositionLeftResolved && _LogoLeft.HasValue)
                {
                    _LogoPositionLeftResolved = true;
                    _p_MyLogoPositionLeft = _LogoLeft.Value;
                }
                return _p_MyLogoPositionLeft;
            }
            set
            {
                _p_MyLogoPositionLeft = value;
                this.SendPropertyChanged("_MyLogoPositionLeft");
            }
        }

        /// <summary>
        /// Resolved flag for _MyLogoPositionRight, playing the same role as _MyHasProgBarResolved.
        /// </summary>
        [XmlIgnore]
        public bool _LogoPositionRightResolved
        {
            get
            {
                return _p_LogoPositionRightResolved;
            }
            set
            {
                _p_LogoPositionRightResolved = value;
            }
        }

        /// <summary>
        /// Edit copy of _LogoRight with the same lazy rule as _MyLogoPositionLeft.
        /// </summary>
        [XmlIgnore]
        public bool _MyLogoPositionRight
        {
            get
            {
                if (!_LogoPositionRightResolved && _LogoRight.HasValue)
                {
                    _LogoPositionRightResolved = true;
                    _p_MyLogoPositionRight = _LogoRight.Value;
                }
                return _p_MyLogoPositionRight;
            }
            set
            {
                _p_MyLogoPositionRight = value;
                this.SendPropertyChanged("_MyLogoPositionRight");
            }
        }
        
        /// <summary>
        /// Edit copy of _LogoPath. _LogoPathResolved is set on the first read and by the setter, so
        /// null is a real edited value here: assigned null stays null, and hasChanges and Save
        /// treat a stored path with a null edit as a request to delete the logo blob.
        /// </summary>
        [XmlIgnore]
        public string _MyLogoPath
        {
            get
            {
                if (!_LogoPathResolved)
                {
                    _LogoPathResolved = true;
                    _p_MyLogoPath = _LogoPath;
                }
                return _p_MyLogoPath;
            }
            set
            {
                _p_MyLogoPath = value;
                _LogoPathResolved = true;
                this.SendPropertyChanged("_MyLogoPath");
            }
        }

        /// <summary>
        /// Same rule as _MyLogoPath for the font; a null edit over a stored _FontPath makes Save
        /// call DeleteFont.
        /// </summary>
        [XmlIgnore]
        public string _MyFontPath
        {
            get
            {
                if (!_FontPathResolved)
                {
                    _FontPathResolved = true;
                    _p_MyFontPath = _FontPath;
                }
                return _p_MyFontPath;
            }
            set
            {
                _p_MyFontPath = value;
                _FontPathResolved = true;
                this.SendPropertyChanged("_MyFontPath");
            }
        }

        /// <summary>
        /// Edit copy of _NextIconPath: until the setter runs, each read returns the stored
        /// _NextIconPath, and after it the assigned value is returned.
        /// </summary>
        [XmlIgnore]
        public string _MyNextIconPath
        {
            get
            {
                if (!_NextIconPathResolved)
                {
                    _NextIconPathResolved = false;
                    _p_MyNextIconPath = _NextIconPath;
                }
                return _p_MyNextIconPath;
            }
            set
            {
                _p_MyNextIconPath = value;
                _NextIconPathResolved = true;
                this.SendPropertyChanged("_MyNextIconPath");
            }
        }

        /// <summary>
        /// Same rule as _MyLogoPath for the previous icon; a null edit over a stored path makes
        /// Save call DeletePreviousIcon.
        /// </summary>
        [XmlIgnore]
        public string _MyPreviousIconPath
        {
            get
            {
                if (!_PreviousIconPathResolved)
                {
                    _PreviousIconPathResolved = true;
                    _p_MyPreviousIconPath = _PreviousIconPath;
                }
                return _p_MyPreviousIconPath;
            }
            set
            {
                _p_MyPreviousIconPath = value;
                _PreviousIconPathResolved = true;
                this.SendPropertyChanged("_MyPreviousIconPath");
            }
        }

        /// <summary>
        /// Blob name for the font, computed once from _MyFontPath and the company ID with its
        /// hyphens removed (the default Guid text form minus "-", 32 hex digits), then cached. It
        /// stays null while the path is null or empty, and a later path change does not refresh it
        /// unless the setter is used.
        /// </summary>
        [XmlIgnore]
        public string _MyFontName
        {
            get
            {
                if (_p_MyFontName == null && !string.IsNullOrEmpty(_MyFontPath))
                {
                    _p_MyFontName = BririLor.Extensions.GetBlobName4SasUri(_MyFontPath, _CompanyID.ToString().Replace("-", ""));
                }
                return _p_MyFontName;
            }
            set
            {
                _p_MyFontName = value;
                this.SendPropertyChanged("_MyFontName");
            }
        }

        /// <summary>
        /// Same cached derivation as _MyFontName, from _MyLogoPath.
        /// </summary>
        [XmlIgnore]
        public string _MyLogoName
        {
            get
            {
                if (_p_MyLogoName == null && !string.IsNullOrEmpty(_MyLogoPath))
                {
                    _p_MyLogoName = BririLor.Extensions.GetBlobName4SasUri(_MyLogoPath, _CompanyID.ToString().Replace("-", ""));
                }
                return _p_MyLogoName;
            }
            set
            {
                _p_MyLogoName = value;
                this.SendPropertyChanged("_MyLogoName");
            }
        }

        /// <summary>
        /// Same cached derivation as _MyFontName, from _MyNextIconPath.
        /// </summary>
        [XmlIgnore]
        public string _MyNextIconName
        {
            get
            {
                if (_p_MyNextIconName == null && !string.IsNullOrEmpty(_MyNextIconPath))
                {
                    _p_MyNextIconName = BririLor.Extensions.GetBlobName4SasUri(_MyNextIconPath, _CompanyID.ToString().Replace("-", ""));
                }
                return _p_MyNextIconName;
            }
            set
            {
                _p_MyNextIconName = value;
                this.SendPropertyChanged("_MyNextIconName");
            }
        }

        /// <summary>
        /// Same cached derivation as _MyFontName, from _MyPreviousIconPath.
        /// </summary>
        [XmlIgnore]
        public string _MyPreviousIconName
        {
            get
            {
                if (_p_MyPreviousIconName == null && !string.IsNullOrEmpty(_MyPreviousIconPath))
                {
                    _p_MyPreviousIconName = BririLor.Extensions.GetBlobName4SasUri(_MyPreviousIconPath, _CompanyID.ToString().Replace("-", ""));
                }
                return _p_MyPreviousIconName;
            }
            set
            {
                _p_MyPreviousIconName = value;
                this.SendPropertyChanged("_MyPreviousIconName");
            }
        }

        /// <summary>
        /// Local file chosen as the new logo; a non-empty value makes Save call SaveLogo. The
        /// setter also notifies _LogoFileName, whose value depends on this path.
        /// </summary>
        [XmlIgnore]
        public string _NewLogoLocalPath
        {
            get
            {
                return _p_NewLogoLocalPath;
            }
            set
            {
                _p_NewLogoLocalPath = value;
                this.SendPropertyChanged("_NewLogoLocalPath");
                this.SendPropertyChanged("_LogoFileName");
            }
        }

        /// <summary>
        /// Computed on every read: "logo.png" when a new local logo or an edited path exists, else
        /// null. Example: _NewLogoLocalPath null and _MyLogoPath "c1/Spain/QuestStyle/logo.png"
        /// give "logo.png". A value assigned through the setter is replaced on the next read.
        /// </summary>
        [XmlIgnore]
        public string _LogoFileName
        {
            get
            {
                if (_NewLogoLocalPath != null || _MyLogoPath != null)
                {
                    _p_LogoFileName = "logo.png";
                }
                else
                {
                    _p_LogoFileName = null;
                }

                return _p_LogoFileName;
            }
            set
            {
                _p_LogoFileName = value;
                this.SendPropertyChanged("_LogoFileName");
            }
        }

        /// <summary>
        /// Local font file; a non-empty value makes Save call SaveFont, which uploads from
        /// _NewFontLocalPathToUpload rather than from this path.
        /// </summary>
        [XmlIgnore]
        public string _NewFontLocalPath
        {
            get
            {
                return _p_NewFontLocalPath;
            }
            set
            {
                _p_NewFontLocalPath = value;
                this.SendPropertyChanged("_NewFontLocalPath");
                this.SendPropertyChanged("_FontFileName");
            }
        }

        /// <summary>
        /// Same rule as _LogoFileName, returning "font.ttf" when a new local font or an edited font
        /// path exists.
        /// </summary>
        [XmlIgnore]
        public string _FontFileName
        {
            get
            {
                if (_NewFontLocalPath != null || _MyFontPath != null)
                {
                    _p_FontFileName = "font.ttf";
                }
                else
                {
                    _p_FontFileName = null;
                }

                return _p_FontFileName;
            }
            set
            {
                _p_FontFileName = value;
                this.SendPropertyChanged("_FontFileName");
            }
        }

        /// <summary>
        /// Local next-icon file; the setter also notifies _NextIconFileName.
        /// </summary>
        [XmlIgnore]
        public string _NewNextIconLocalPath
        {
            get
            {
                return _p_NewNextIconLocalPath;
            }
            set
            {
                _p_NewNextIconLocalPath = value;
                this.SendPropertyChanged("_NewNextIconLocalPath");
                this.SendPropertyChanged("_NextIconFileName");
            }
        }

        /// <summary>
        /// Same rule as _LogoFileName, returning "nextIcon.png".
        /// </summary>
        [XmlIgnore]
        public string _NextIconFileName
        {
            get
            {
                if (_NewNextIconLocalPath != null || _MyNextIconPath != null)
                {
                    _p_NextIconFileName = "nextIcon.png";
                }
                else
                {
                    _p_NextIconFileName = null;
                }

                return _p_NextIconFileName;
            }
            set
            {
                _p_NextIconFileName = value;
                this.SendPropertyChanged("_NextIconFileName");
            }
        }

        /// <summary>
        /// Local previous-icon file; a non-empty value makes Save call SavePreviousIcon, and the
        /// setter also notifies _PreviousIconFileName.
        /// </summary>
        [XmlIgnore]
        public string _NewPreviousIconLocalPath
        {
            get
            {
                return _p_NewPreviousIconLocalPath;
            }
            set
            {
                _p_NewPreviousIconLocalPath = value;
                this.SendPropertyChanged("_NewPreviousIconLocalPath");
                this.SendPropertyChanged("_PreviousIconFileName");
            }
        }

        /// <summary>
        /// File that SaveFont hashes and uploads; it must be set together with _NewFontLocalPath,
        /// since Save checks only the latter before calling SaveFont.
        /// </summary>
        [XmlIgnore]
        public string _NewFontLocalPathToUpload
        {
            get
            {
                return _p_NewFontLocalPathToUpload;
            }
            set
            {
                _p_NewFontLocalPathToUpload = value;
                this.SendPropertyChanged("_NewFontLocalPathToUpload");
            }
        }

        /// <summary>
        /// Same rule as _LogoFileName, returning "previousIcon.png".
        /// </summary>
        [XmlIgnore]
        public string _PreviousIconFileName
        {
            get
            {
                if (_NewPreviousIconLocalPath != null || _MyPreviousIconPath != null)
                {
                    _p_PreviousIconFileName = "previousIcon.png";
                }
                else
                {
                    _p_PreviousIconFileName = null;
                }
                return _p_PreviousIconFileName;
            }
            set
            {
                _p_PreviousIconFileName = value;
                this.SendPropertyChanged("_PreviousIconFileName");
            }
        }

        /// <summary>
        /// Reports whether Save has anything to write, in three groups: edited values differing
        /// from stored ones, a new local logo, font or previous-icon file, or a stored path cleared
        /// in its edit copy. Reading the _My* properties here also triggers their first-read copy.
        /// </summary>
        public bool hasChanges()
        {
            bool _result = false;

            // The bool comparisons lift to bool?: a null stored _LogoLeft against the false
            // returned by _MyLogoPositionLeft is unequal, so a row with null flags reports a
            // change even without edits.
            if (_BackgroundColor != _MyBackgroundColor
                || _QuestionColor != _MyQuestionColor
                || _AnswerColor != _MyAnswerColor
                || _ProgBarColor != _MyProgBarColor
                || _ProgBarBackgroundColor != _MyProgBarBackgroundColor
                || _AnswerBackgroundColor != _MyAnswerBackgroundColor
                || _LogoLeft != _MyLogoPositionLeft
                || _LogoRight != _MyLogoPositionRight
                || _HasProgBar != _MyHasProgBar)
            {
                _result = true;
            }

            // Empty strings count as no new file, matching the checks Save makes.
            if (!string.IsNullOrEmpty(_NewLogoLocalPath) || !string.IsNullOrEmpty(_NewFontLocalPath) || !string.IsNullOrEmpty(_NewPreviousIconLocalPath))
            {
                _result = true;
            }

            // A stored path present while its edit copy is null means a blob delete is pending.
            if ((_LogoPath != null && _MyLogoPath == null)
                || (_FontPath != null && _MyFontPath == null)
                || (_PreviousIconPath != null && _MyPreviousIconPath == null))
            {
                _result = true;
            }

            return _result;
        }

        /// <summary>
        /// Commits the edits: copies the _My* values into the stored fields, prepares the company's
        /// blob container, applies logo, font and previous-icon uploads or deletions, then inserts
        /// or updates the row and reports the change. Any false step or exception returns false at
        /// once; earlier steps are not undone, so blobs may change without the row being written.
        /// </summary>
        public bool Save(Workspace space)
        {
            try
            {
                // Edits are copied first so the Update or Insert below writes them; the bool
                // copies turn null stored flags into false.
                _BackgroundColor = _MyBackgroundColor;
                _QuestionColor = _MyQuestionColor;
                _AnswerColor = _MyAnswerColor;
                _ProgBarColor = _MyProgBarColor;
                _ProgBarBackgroundColor = _MyProgBarBackgroundColor;
                _AnswerBackgroundColor = _MyAnswerBackgroundColor;
                _LogoLeft = _MyLogoPositionLeft;
                _LogoRight = _MyLogoPositionRight;
                _HasProgBar = _MyHasProgBar;

                // Container named by the company; space._Company and its country must be non-null,
                // or the resulting exception makes Save return false.
                String containerName = space._Company._ContainerName;

                AzureStorageHelper storeHelper = new AzureStorageHelper();

                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
                CloudBlobContainer container = blobClient.GetContainerReference(containerName);
                // Creates the container the first time a company's style is saved.
                container.CreateIfNotExists();

                // The shared access policy is named after the container itself.
                string signature = containerName;
                storeHelper.CreateSharedAccessPolicy(blobClient, container, signature);

                //**********
                //Logo
                //**********
                if (!string.IsNullOrEmpty(_NewLogoLocalPath))
                {
                    // Upload wins over delete: a new local file replaces the blob and sets
                    // _LogoPath; otherwise a cleared edit path deletes the blob and nulls
                    // _LogoPath.
                    if (!SaveLogo(container, space._Company._ContainerName, space._Company._MyCountry._Name))
                        return false;
                }
                else
                    if (_LogoPath != null && _MyLogoPath == null)
                    {
                        if (!DeleteLogo(container, space._Company._ContainerName, space._Company._MyCountry._Name))
                            return false;
                    }

                //**********
                //Font
                //**********
                if (!string.IsNullOrEmpty(_NewFontLocalPath))
                {
                    // Same upload-or-delete choice for the font blob and _FontPath.
                    if (!SaveFont(container, space._Company._ContainerName, space._Company._MyCountry._Name))
                        return false;
                }
                else
                    if (_FontPath != null && _MyFontPath == null)
                    {
                        if (!DeleteFont(container, space._Company._ContainerName, space._Company._MyCountry._Name))
                            return false;
                    }

                //**********
                //Previous Icon
                //**********
                if (!string.IsNullOrEmpty(_NewPreviousIconLocalPath))
                {
                    // Same upload-or-delete choice for the previous-icon blob and
                    // _PreviousIconPath.
                    if (!SavePreviousIcon(container, space._Company._ContainerName, space._Company._MyCountry._Name))
                        return false;
                }
                else
                    if (_PreviousIconPath != null && _MyPreviousIconPath == null)
                    {
                        if (!DeletePreviousIcon(container, space._Company._ContainerName, space._Company._MyCountry._Name))
                            return false;
                    }

                //**********
                //DB
                //**********
                if (SqlFactory != null)
                    Update();
                else
                {
                    // Without a SQL factory the object takes the workspace's factory and is
                    // inserted as a new row; with one it updates its row by CompanyID. The Update
                    // result is not checked.
                    SqlFactory = space._SqlFactory;
                    Insert();
                }

                // Reports the save for the selected country and environment through the service;
                // an exception here makes Save return false even though the row is already
                // written.
                MyServices.MyServices myService = new MyServices.MyServices();
                myService.UpdateCountryLastChange(space._SelectedCountry._ID.ToString(), space._Environment);

                return true;
            }
            catch
            {
                // Any exception, from storage, SQL or the service, ends as false with no detail
                // kept.
                return false;
            }
        }

        /// <summary>
        /// Hashes the new local logo with PmHelper.GetHash, uploads it under the fixed name
        /// "&lt;country&gt;/QuestStyle/logo.png", and on success sets _LogoPath to the
        /// container-prefixed path. Example: container "c1" and country "Spain" give blob
        /// "Spain/QuestStyle/logo.png" and _LogoPath "c1/Spain/QuestStyle/logo.png". _MyLogoPath
        /// keeps its earlier value.
        /// </summary>
        public bool SaveLogo(CloudBlobContainer container, String containerName, String countryName)
        {
            try
            {
                AzureStorageHelper storeHelper = new AzureStorageHelper();
                string md5 = PmHelper.GetHash(_NewLogoLocalPath);
                if (storeHelper.UploadQuestStyleBlob(container, containerName, countryName + "/QuestStyle/logo.png", _NewLogoLocalPath, md5))
                {
                    _LogoPath = containerName + "/" + countryName + "/QuestStyle/logo.png";
                    return true;
                }
                else return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same upload as SaveLogo for "font.ttf", but hashing and reading the file named by
        /// _NewFontLocalPathToUpload; on success _FontPath becomes
        /// "&lt;container&gt;/&lt;country&gt;/QuestStyle/font.ttf".
        /// </summary>
        public bool SaveFont(CloudBlobContainer container, String containerName, String countryName)
        {
            try
            {
                AzureStorageHelper storeHelper = new AzureStorageHelper();
                string md5 = PmHelper.GetHash(_NewFontLocalPathToUpload);
                if (storeHelper.UploadQuestStyleBlob(container, containerName, countryName + "/QuestStyle/font.ttf", _NewFontLocalPathToUpload, md5))
                {
                    _FontPath = containerName + "/" + countryName + "/QuestStyle/font.ttf";
                    return true;
                }
                else return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same upload as SaveLogo for "previousIcon.png" from _NewPreviousIconLocalPath, setting
        /// _PreviousIconPath on success.
        /// </summary>
        public bool SavePreviousIcon(CloudBlobContainer container, String containerName, String countryName)
        {
            try
            {
                AzureStorageHelper storeHelper = new AzureStorageHelper();
                string md5 = PmHelper.GetHash(_NewPreviousIconLocalPath);
                if (storeHelper.UploadQuestStyleBlob(container, containerName, countryName + "/QuestStyle/previousIcon.png", _NewPreviousIconLocalPath, md5))
                {
                    _PreviousIconPath = containerName + "/" + countryName + "/QuestStyle/previousIcon.png";
                    return true;
                }
                else return false;
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Deletes the fixed-name logo blob and, only when the helper reports success, clears
        /// _LogoPath so the row written next carries no logo.
        /// </summary>
        public bool DeleteLogo(CloudBlobContainer container, String containerName, String countryName)
        {
            try
            {
                AzureStorageHelper storeHelper = new AzureStorageHelper();
                if (storeHelper.DeleteBlobSimple(container, containerName, countryName + "/QuestStyle/logo.png"))
                {
                    _LogoPath = null;
                    return true;
                }
                else return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same as DeleteLogo for "font.ttf", clearing _FontPath only on success.
        /// </summary>
        public bool DeleteFont(CloudBlobContainer container, String containerName, String countryName)
        {
            try
            {
                AzureStorageHelper storeHelper = new AzureStorageHelper();
                if (storeHelper.DeleteBlobSimple(container, containerName, countryName + "/QuestStyle/font.ttf"))
                {
                    _FontPath = null;
                    return true;
                }
                else return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same as DeleteLogo for "previousIcon.png", clearing _PreviousIconPath only on success.
        /// </summary>
        public bool DeletePreviousIcon(CloudBlobContainer container, String containerName, String countryName)
        {
            try
            {
                AzureStorageHelper storeHelper = new AzureStorageHelper();
                if (storeHelper.DeleteBlobSimple(container, containerName, countryName + "/QuestStyle/previousIcon.png"))
                {
                    _PreviousIconPath = null;
                    return true;
                }
                else return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Resolved flags for the path edit copies; once true, the getters stop copying the stored
        /// path. Unlike the bool flags above they are plain public fields.
        /// </summary>
        public bool _LogoPathResolved = false;

        public bool _FontPathResolved = false;

        public bool _NextIconPathResolved = false;

        public bool _PreviousIconPathResolved = false;


    }
}
