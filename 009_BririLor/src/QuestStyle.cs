/*
 * Maps one row of the QuestStyle table to an object with sixteen nullable values: two Guids, three
 * Booleans and eleven strings. Values come in from a DataRow through ParseRow or from a
 * ReaderWrapper through ReadReader, and every write goes through a property setter that sends a
 * changing and a changed notification around the store. Values go out to a DataRow through ToRow,
 * or to SQL through the parameter dictionary that BuildDataParams creates and UpdateDataParameters
 * fills, for the insert text and the update SET text. Copy, GetCopy and IsEqual work value by
 * value over the IQuestStyle members. A new column must therefore be added to the enum, both query
 * strings, the backing fields and every one of these methods to keep them in step.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Reflection;
using System.Data;
using PersistentLib;

//----------------------------------------------------------------------------------------
//	This is auto-generated code by CodeSmith
//	
//	Changes to this file may cause incorrect behavior and will be lost if 
//	the code is regenerated.
//
//	Object: QuestStyle
//----------------------------------------------------------------------------------------

namespace BririLor
{
    #region Database Table
    /// <summary>
    /// Represents the QuestStyle database table.
    /// </summary>
    [System.Serializable()] 
    [TableAttribute("QuestStyle")]
    public class QuestStyle : PersistentTable, IQuestStyle
    {
        #region Constants and Enums

        /// <summary>
        /// Members get the default values 0 to 15 in declaration order, which is the same column
        /// order used by DefaultInsertQuery and the backing fields; inserting or reordering a
        /// member shifts the integer value of every member after it.
        /// </summary>
        public enum Fields
        {
              /// <summary>
              /// First member, so its integer value is 0; _AnswerBackgroundColor at the end is 15.
              /// </summary>
              _ID,
              _CompanyID,
              _BackgroundColor,
              _QuestionColor,
              _AnswerColor,
              _ProgBarColor,
              _LogoPath,
              _LogoLeft,
              _LogoRight,
              _HasProgBar,
              _NextIconPath,
              _PreviousIconPath,
              _FinishIconPath,
              _FontPath,
              _ProgBarBackgroundColor,
              _AnswerBackgroundColor
        }

        /// <summary>
        /// Columns and @-placeholders pair up by position: sixteen of each, each placeholder
        /// spelled as its column with @ in front, and each one a key that BuildDataParams adds. A
        /// column added to the list needs its placeholder at the same position in the Values list.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into QuestStyle ( ID, CompanyID, BackgroundColor, QuestionColor, AnswerColor, ProgBarColor, LogoPath, LogoLeft, LogoRight, HasProgBar, NextIconPath, PreviousIconPath, FinishIconPath, FontPath, ProgBarBackgroundColor, AnswerBackgroundColor) Values ( @ID, @CompanyID, @BackgroundColor, @QuestionColor, @AnswerColor, @ProgBarColor, @LogoPath, @LogoLeft, @LogoRight, @HasProgBar, @NextIconPath, @PreviousIconPath, @FinishIconPath, @FontPath, @ProgBarBackgroundColor, @AnswerBackgroundColor )";
        protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, BackgroundColor = @BackgroundColor, QuestionColor = @QuestionColor, AnswerColor = @AnswerColor, ProgBarColor = @ProgBarColor, LogoPath = @LogoPath, LogoLeft = @LogoLeft, LogoRight = @LogoRight, HasProgBar = @HasProgBar, NextIconPath = @NextIconPath, PreviousIconPath = @PreviousIconPath, FinishIconPath = @FinishIconPath, FontPath = @FontPath, ProgBarBackgroundColor = @ProgBarBackgroundColor, AnswerBackgroundColor = @AnswerBackgroundColor";
        #endregion Constants and Enums

        #region Variables

        /// <summary>
        /// Every backing field starts as null, so a new QuestStyle reads null for all sixteen
        /// values until a setter, ParseRow, ReadReader or a copy fills it. The nullable Guid and
        /// Boolean types let these fields hold a database NULL as well as a value.
        /// </summary>
        protected System.Guid? _p_id = null;
        protected System.Guid? _p_companyid = null;
        /// <summary>
        /// Declared with length 20 in the column and parameter attributes, like the other colour
        /// columns below.
        /// </summary>
        protected System.String _p_backgroundcolor = null;
        protected System.String _p_questioncolor = null;
        protected System.String _p_answercolor = null;
        protected System.String _p_progbarcolor = null;
        /// <summary>
        /// The path columns are declared with length 2147483647, which is int.MaxValue, in both
        /// attributes.
        /// </summary>
        protected System.String _p_logopath = null;
        /// <summary>
        /// Three-state value: null, false and true are all distinct, and IsEqual counts null and
        /// false as different.
        /// </summary>
        protected System.Boolean? _p_logoleft = null;
        protected System.Boolean? _p_logoright = null;
        protected System.Boolean? _p_hasprogbar = null;
        protected System.String _p_nexticonpath = null;
        protected System.String _p_previousiconpath = null;
        protected System.String _p_finishiconpath = null;
        protected System.String _p_fontpath = null;
        protected System.String _p_progbarbackgroundcolor = null;
        protected System.String _p_answerbackgroundcolor = null;
        #endregion Variables

        #region Properties

        //
        // ID field
        //
        [ColumnAttribute("ID", typeof(System.Guid?), false), ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual System.Guid? 
            _ID
        {
            // Returns the backing field with no conversion or default, so an unfilled ID reads as
            // null.
            get
            {
                return _p_id;
            }
            set
            {
                // The changing notice carries the incoming value and is sent before the field is
                // overwritten, so anything the notice calls that reads the getter still sees the
                // old value. The changed notice that follows carries only the name. The name sent
                // is the property name with its leading underscore, not the column name ID.
                this.SendPropertyChanging("_ID", value);
                _p_id = value;    
                this.SendPropertyChanged("_ID");
             }
        }        
        //
        // CompanyID field
        //
        [ColumnAttribute("CompanyID", typeof(System.Guid?), false), ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
        public virtual System.Guid? 
            _CompanyID
        {
            get
            {
                return _p_companyid;
            }
            set
            {
                // Same order as the other setters: notify changing with the new value, store it,
                // then notify changed. No check compares old and new, so assigning an equal value
                // still sends both notices.
                this.SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;    
                this.SendPropertyChanged("_CompanyID");
             }
        }        
        //
        // BackgroundColor field
        //
        [ColumnAttribute("BackgroundColor", typeof(System.String), 20), ParameterAttribute("@BackgroundColor", SqlDbType.NVarChar, 20, "BackgroundColor")]
        public virtual System.String 
            _BackgroundColor
        {
            get
            {
                return _p_backgroundcolor;
            }
            set
            {
                // The string is passed as Object here and in the other string setters; the Guid?
                // and Boolean? setters pass their value without that cast.
                this.SendPropertyChanging("_BackgroundColor", (Object)value);
                _p_backgroundcolor = value;    
                this.SendPropertyChanged("_BackgroundColor");
             }
        }        
        //
        // QuestionColor field
        //
        [ColumnAttribute("QuestionColor", typeof(System.String), 20), ParameterAttribute("@QuestionColor", SqlDbType.NVarChar, 20, "QuestionColor")]
        public virtual System.String 
            _QuestionColor
        {
            get
            {
                return _p_questioncolor;
            }
            set
            {
                this.SendPropertyChanging("_QuestionColor", (Object)value);
                _p_questioncolor = value;    
                this.SendPropertyChanged("_QuestionColor");
             }
        }        
        //
        // AnswerColor field
        //
        [ColumnAttribute("AnswerColor", typeof(System.String), 20), ParameterAttribute("@AnswerColor", SqlDbType.NVarChar, 20, "AnswerColor")]
        public virtual System.String 
            _AnswerColor
        {
            get
            {
                return _p_answercolor;
            }
            set
            {
                this.SendPropertyChanging("_AnswerColor", (Object)value);
                _p_answercolor = value;    
                this.SendPropertyChanged("_AnswerColor");
             }
        }        
        //
        // ProgBarColor field
        //
        [ColumnAttribute("ProgBarColor", typeof(System.String), 20), ParameterAttribute("@ProgBarColor", SqlDbType.NVarChar, 20, "ProgBarColor")]
        public virtual System.String 
            _ProgBarColor
        {
            get
            {
                return _p_progbarcolor;
            }
            set
            {
                this.SendPropertyChanging("_ProgBarColor", (Object)value);
                _p_progbarcolor = value;    
                this.SendPropertyChanged("_ProgBarColor");
             }
        }        
        //
        // LogoPath field
        //
        [ColumnAttribute("LogoPath", typeof(System.String), 2147483647), ParameterAttribute("@LogoPath", SqlDbType.NVarChar, 2147483647, "LogoPath")]
        public virtual System.String 
            _LogoPath
        {
            get
            {
                // Returns whatever string was stored; no length check against the declared column
                // size is made here or in the setter.
                return _p_logopath;
            }
            set
            {
                this.SendPropertyChanging("_LogoPath", (Object)value);
                _p_logopath = value;    
                this.SendPropertyChanged("_LogoPath");
             }
        }        
        //
        // LogoLeft field
        //
        [ColumnAttribute("LogoLeft", typeof(System.Boolean?), false), ParameterAttribute("@LogoLeft", SqlDbType.Bit, "LogoLeft")]
        public virtual System.Boolean? 
            _LogoLeft
        {
            get
            {
                return _p_logoleft;
            }
            set
            {
                // A null value is passed on and stored like true or false; the setter does not
                // turn null into false.
                this.SendPropertyChanging("_LogoLeft", value);
                _p_logoleft = value;    
                this.SendPropertyChanged("_LogoLeft");
             }
        }        
        //
        // LogoRight field
        //
        [ColumnAttribute("LogoRight", typeof(System.Boolean?), false), ParameterAttribute("@LogoRight", SqlDbType.Bit, "LogoRight")]
        public virtual System.Boolean? 
            _LogoRight
        {
            get
            {
                return _p_logoright;
            }
            set
            {
                this.SendPropertyChanging("_LogoRight", value);
                _p_logoright = value;    
                this.SendPropertyChanged("_LogoRight");
             }
        }        
        //
        // HasProgBar field
        //
        [ColumnAttribute("HasProgBar", typeof(System.Boolean?), false), ParameterAttribute("@HasProgBar", SqlDbType.Bit, "HasProgBar")]
        public virtual System.Boolean? 
            _HasProgBar
        {
            get
            {
                return _p_hasprogbar;
            }
            set
            {
                // Stored as given, so a row whose HasProgBar column is NULL leaves this null after
                // ParseRow or ReadReader.
                this.SendPropertyChanging("_HasProgBar", value);
                _p_hasprogbar = value;    
                this.SendPropertyChanged("_HasProgBar");
             }
        }        
        //
        // NextIconPath field
        //
        [ColumnAttribute("NextIconPath", typeof(System.String), 2147483647), ParameterAttribute("@NextIconPath", SqlDbType.NVarChar, 2147483647, "NextIconPath")]
        public virtual System.String 
            _NextIconPath
        {
            get
            {
                return _p_nexticonpath;
            }
            set
            {
                this.SendPropertyChanging("_NextIconPath", (Object)value);
                _p_nexticonpath = value;    
                this.SendPropertyChanged("_NextIconPath");
             }
        }        
        //
        // PreviousIconPath field
        //
        [ColumnAttribute("PreviousIconPath", typeof(System.String), 2147483647), ParameterAttribute("@PreviousIconPath", SqlDbType.NVarChar, 2147483647, "PreviousIconPath")]
        public virtual System.String 
            _PreviousIconPath
        {
            get
            {
                return _p_previousiconpath;
            }
            set
            {
                this.SendPropertyChanging("_PreviousIconPath", (Object)value);
                _p_previousiconpath = value;    
                this.SendPropertyChanged("_PreviousIconPath");
             }
        }        
        //
        // FinishIconPath field
        //
        [ColumnAttribute("FinishIconPath", typeof(System.String), 2147483647), ParameterAttribute("@FinishIconPath", SqlDbType.NVarChar, 2147483647, "FinishIconPath")]
        public virtual System.String 
            _FinishIconPath
        {
            get
            {
                return _p_finishiconpath;
            }
            set
            {
                this.SendPropertyChanging("_FinishIconPath", (Object)value);
                _p_finishiconpath = value;    
                this.SendPropertyChanged("_FinishIconPath");
             }
        }        
        //
        // FontPath field
        //
        [ColumnAttribute("FontPath", typeof(System.String), 2147483647), ParameterAttribute("@FontPath", SqlDbType.NVarChar, 2147483647, "FontPath")]
        public virtual System.String 
            _FontPath
        {
            get
            {
                return _p_fontpath;
            }
            set
            {
                this.SendPropertyChanging("_FontPath", (Object)value);
                _p_fontpath = value;    
                this.SendPropertyChanged("_FontPath");
             }
        }        
        //
        // ProgBarBackgroundColor field
        //
        [ColumnAttribute("ProgBarBackgroundColor", typeof(System.String), 20), ParameterAttribute("@ProgBarBackgroundColor", SqlDbType.NVarChar, 20, "ProgBarBackgroundColor")]
        public virtual System.String 
            _ProgBarBackgroundColor
        {
            get
            {
                return _p_progbarbackgroundcolor;
            }
            set
            {
                // Same notify, store, notify order; the name sent is "_ProgBarBackgroundColor",
                // matching the property and the Fields member rather than the column.
                this.SendPropertyChanging("_ProgBarBackgroundColor", (Object)value);
                _p_progbarbackgroundcolor = value;    
                this.SendPropertyChanged("_ProgBarBackgroundColor");
             }
        }        
        //
        // AnswerBackgroundColor field
        //
        [ColumnAttribute("AnswerBackgroundColor", typeof(System.String), 20), ParameterAttribute("@AnswerBackgroundColor", SqlDbType.NVarChar, 20, "AnswerBackgroundColor")]
        public virtual System.String 
            _AnswerBackgroundColor
        {
            get
            {
                return _p_answerbackgroundcolor;
            }
            set
            {
                this.SendPropertyChanging("_AnswerBackgroundColor", (Object)value);
                _p_answerbackgroundcolor = value;    
                this.SendPropertyChanged("_AnswerBackgroundColor");
             }
        }        
        #endregion Properties

        #region Overridden Properties

        /// <summary>
        /// Returns the same literal table name used in the TableAttribute on the class and in
        /// DefaultInsertQuery.
        /// </summary>
        public override string PhysicalTableName
        {
            get
            {
                return "QuestStyle";
            }
        }

        /// <summary>
        /// Returns the shared static field, so one assignment to DefaultInsertQuery changes the
        /// text returned by every instance.
        /// </summary>
        public override string InsertCommandText
        {
            get
            {
                return DefaultInsertQuery;
            }
        }

        /// <summary>
        /// Returns the shared static SET text, which names the same sixteen columns and
        /// placeholders as the insert text.
        /// </summary>
        public override string UpdateCommandSetText
        {
            get
            {
                return DefaultUpdateSetQuery;
            }
        }

        #endregion Overridden Properties

        #region Methods

        /// <summary>
        /// This method assigns properties from our source object to our local object
        /// </summary>
        /// <param name="existingobject"><see cref="QuestStyle"/> existing object to copy</param>        
        ///    
        protected virtual void InternalCopy(QuestStyle existingobject)
        {
            // A null source leaves this object unchanged rather than throwing.
            if (existingobject == null) return;

            // Assigns the backing fields directly, so unlike Copy(IQuestStyle) no changing or
            // changed notice is sent. Strings are immutable and Guid? and Boolean? are value
            // types, so after the copy neither object can alter the other through these fields.
            this._p_id  = existingobject._p_id;
            this._p_companyid  = existingobject._p_companyid;
            this._p_backgroundcolor  = existingobject._p_backgroundcolor;
            this._p_questioncolor  = existingobject._p_questioncolor;
            this._p_answercolor  = existingobject._p_answercolor;
            this._p_progbarcolor  = existingobject._p_progbarcolor;
            this._p_logopath  = existingobject._p_logopath;
            this._p_logoleft  = existingobject._p_logoleft;
            this._p_logoright  = existingobject._p_logoright;
            this._p_hasprogbar  = existingobject._p_hasprogbar;
            this._p_nexticonpath  = existingobject._p_nexticonpath;
            this._p_previousiconpath  = existingobject._p_previousiconpath;
            this._p_finishiconpath  = existingobject._p_finishiconpath;
            this._p_fontpath  = existingobject._p_fontpath;
            this._p_progbarbackgroundcolor  = existingobject._p_progbarbackgroundcolor;
            this._p_answerbackgroundcolor  = existingobject._p_answerbackgroundcolor;
        }

        /// <summary>
        /// This method assigns properties from our interface object to our local object
        /// </summary>
        /// <param name="existingobject">I<see cref="QuestStyle"/> interface object to copy</param>        
        ///    
        public virtual void Copy(IQuestStyle existingobject)
        {
            // A null source returns at once, leaving all sixteen values as they were.
            if (existingobject == null) return;

            // Each assignment goes through a setter, so one call sends sixteen changing and
            // changed pairs, one per property, including for values that are already equal.
            this._ID  = existingobject._ID;
            this._CompanyID  = existingobject._CompanyID;
            this._BackgroundColor  = existingobject._BackgroundColor;
            this._QuestionColor  = existingobject._QuestionColor;
            this._AnswerColor  = existingobject._AnswerColor;
            this._ProgBarColor  = existingobject._ProgBarColor;
            this._LogoPath  = existingobject._LogoPath;
            this._LogoLeft  = existingobject._LogoLeft;
            this._LogoRight  = existingobject._LogoRight;
            this._HasProgBar  = existingobject._HasProgBar;
            this._NextIconPath  = existingobject._NextIconPath;
            this._PreviousIconPath  = existingobject._PreviousIconPath;
            this._FinishIconPath  = existingobject._FinishIconPath;
            this._FontPath  = existingobject._FontPath;
            this._ProgBarBackgroundColor  = existingobject._ProgBarBackgroundColor;
            this._AnswerBackgroundColor  = existingobject._AnswerBackgroundColor;
        }

        /// <summary>
        /// This method compares the values with the passed in <see cref="IQuestStyle"/> object
        /// </summary>
        /// <param name="existingobject"><see cref="IQuestStyle"/> object to compare</param>
        /// <returns>bool</returns>
        /// 
        public virtual bool IsEqual(IQuestStyle existingobject)
        {
            // Null is never equal, so x.IsEqual(null) is false even when every value of x is null.
            if (existingobject == null) return false;

            // Nullable comparison: two nulls compare equal, while null against any Guid differs.
            // ID is compared first, so two objects with identical styling but different IDs are
            // not equal.
            if(this._ID != existingobject._ID)  return false;

            if(this._CompanyID != existingobject._CompanyID)  return false;

            // The string operator compares content, ordinal and case-sensitive: "abc" and "ABC"
            // differ, two nulls match, and null differs from the empty string.
            if(this._BackgroundColor != existingobject._BackgroundColor)  return false;

            if(this._QuestionColor != existingobject._QuestionColor)  return false;

            if(this._AnswerColor != existingobject._AnswerColor)  return false;

            if(this._ProgBarColor != existingobject._ProgBarColor)  return false;

            if(this._LogoPath != existingobject._LogoPath)  return false;

            // For the three Booleans, null against false returns false here, and null against null
            // passes.
            if(this._LogoLeft != existingobject._LogoLeft)  return false;

            if(this._LogoRight != existingobject._LogoRight)  return false;

            if(this._HasProgBar != existingobject._HasProgBar)  return false;

            if(this._NextIconPath != existingobject._NextIconPath)  return false;

            if(this._PreviousIconPath != existingobject._PreviousIconPath)  return false;

            if(this._FinishIconPath != existingobject._FinishIconPath)  return false;

            if(this._FontPath != existingobject._FontPath)  return false;

            if(this._ProgBarBackgroundColor != existingobject._ProgBarBackgroundColor)  return false;

            if(this._AnswerBackgroundColor != existingobject._AnswerBackgroundColor)  return false;

            // Reached only when all sixteen comparisons found matching values.
            return true;
        }

        /// <summary>
        ///This method parses a database row into variables
        /// </summary>
        /// <param name="row"><see cref="System.Data.DataRow"/> row to parse</param>
        /// 
        public override void ParseRow(System.Data.DataRow row)
        {
            // Each value goes through its setter, so parsing a row sends notices for every column.
            // The explicit casts succeed only for null or a value of the target type; any other
            // value throws InvalidCastException, and the columns assigned before it keep their new
            // values.
            this._ID = (System.Guid?)GetRowValue(row, "ID");
            this._CompanyID = (System.Guid?)GetRowValue(row, "CompanyID");
            this._BackgroundColor = (System.String)GetRowValue(row, "BackgroundColor");
            this._QuestionColor = (System.String)GetRowValue(row, "QuestionColor");
            this._AnswerColor = (System.String)GetRowValue(row, "AnswerColor");
            this._ProgBarColor = (System.String)GetRowValue(row, "ProgBarColor");
            this._LogoPath = (System.String)GetRowValue(row, "LogoPath");
            // Cast to Boolean?, so the row value for this Bit column must be null or a bool for
            // the cast to succeed.
            this._LogoLeft = (System.Boolean?)GetRowValue(row, "LogoLeft");
            this._LogoRight = (System.Boolean?)GetRowValue(row, "LogoRight");
            this._HasProgBar = (System.Boolean?)GetRowValue(row, "HasProgBar");
            this._NextIconPath = (System.String)GetRowValue(row, "NextIconPath");
            this._PreviousIconPath = (System.String)GetRowValue(row, "PreviousIconPath");
            this._FinishIconPath = (System.String)GetRowValue(row, "FinishIconPath");
            this._FontPath = (System.String)GetRowValue(row, "FontPath");
            this._ProgBarBackgroundColor = (System.String)GetRowValue(row, "ProgBarBackgroundColor");
            this._AnswerBackgroundColor = (System.String)GetRowValue(row, "AnswerBackgroundColor");
        }

        /// <summary>
        /// This method reads a db reader wrapper and assign properties
        /// </summary>
        /// <param name="item"><see cref="PersistentObject"/> to pass</param>
        /// <param name="reader"><see cref="ReaderWrapper"/> to pass</param>        
        /// 
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((QuestStyle)item)._ID = (System.Guid?)reader.GetField("ID");
            ((QuestStyle)item)._CompanyID = (System.Guid?)reader.GetField("COMPANYID");
            ((QuestStyle)item)._BackgroundColor = (System.String)reader.GetField("BACKGROUNDCOLOR");
            ((QuestStyle)item)._QuestionColor = (System.String)reader.GetField("QUESTIONCOLOR");
            ((QuestStyle)item)._AnswerColor = (System.String)reader.GetField("ANSWERCOLOR");
            ((QuestStyle)item)._ProgBarColor = (System.String)reader.GetField("PROGBARCOLOR");
            ((QuestStyle)item)._LogoPath = (System.String)reader.GetField("LOGOPATH");
            ((QuestStyle)item)._LogoLeft = (System.Boolean?)reader.GetField("LOGOLEFT");
            ((QuestStyle)item)._LogoRight = (System.Boolean?)reader.GetField("LOGORIGHT");
            ((QuestStyle)item)._HasProgBar = (System.Boolean?)reader.GetField("HASPROGBAR");
            ((QuestStyle)item)._NextIconPath = (System.String)reader.GetField("NEXTICONPATH");
            ((QuestStyle)item)._PreviousIconPath = (System.String)reader.GetField("PREVIOUSICONPATH");
            ((QuestStyle)item)._FinishIconPath = (System.String)reader.GetField("FINISHICONPATH");
            ((QuestStyle)item)._FontPath = (System.String)reader.GetField("FONTPATH");
            ((QuestStyle)item)._ProgBarBackgroundColor = (System.String)reader.GetField("PROGBARBACKGROUNDCOLOR");
            ((QuestStyle)item)._AnswerBackgroundColor = (System.String)reader.GetField("ANSWERBACKGROUNDCOLOR");
        }

        /// <summary>
        /// This method assigns properties to a database row
        /// </summary>
        /// <param name="row"><see cref="System.Data.DataRow"/> object to assign to</param>        
        ///  /// <returns><see cref="System.Data.DataRow"/> row to return</returns>
        /// 
        public override System.Data.DataRow ToRow(System.Data.DataRow row)
        {
            // BeforeToRow is passed the row before any column is written and AfterToRow after all
            // sixteen, so the first sees the row's prior values and the second sees the values set
            // here.
            BeforeToRow(row);

            // The column names must exist in the row's table; the same names are the SourceColumn
            // of each parameter in BuildDataParams.
            SetRowValue(row, "ID", this._ID);
            SetRowValue(row, "CompanyID", this._CompanyID);
            SetRowValue(row, "BackgroundColor", this._BackgroundColor);
            SetRowValue(row, "QuestionColor", this._QuestionColor);
            SetRowValue(row, "AnswerColor", this._AnswerColor);
            SetRowValue(row, "ProgBarColor", this._ProgBarColor);
            SetRowValue(row, "LogoPath", this._LogoPath);
            SetRowValue(row, "LogoLeft", this._LogoLeft);
            SetRowValue(row, "LogoRight", this._LogoRight);
            SetRowValue(row, "HasProgBar", this._HasProgBar);
            SetRowValue(row, "NextIconPath", this._NextIconPath);
            SetRowValue(row, "PreviousIconPath", this._PreviousIconPath);
            SetRowValue(row, "FinishIconPath", this._FinishIconPath);
            SetRowValue(row, "FontPath", this._FontPath);
            SetRowValue(row, "ProgBarBackgroundColor", this._ProgBarBackgroundColor);
            SetRowValue(row, "AnswerBackgroundColor", this._AnswerBackgroundColor);

            AfterToRow(row);

            // Returns the same row instance that was passed in, now holding this object's values.
            return row;
        }

        /// <summary>
        /// This method sets values based on the added parameters
        /// </summary>        
        /// 
        public override void BuildDataParams()
        {
            // Replaces DataParams with a new dictionary on every call, so parameters and values
            // held by the previous dictionary are no longer reachable through it; values must be
            // set after this call to reach the new parameters.
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter param;
            
            // Each parameter is created from its name and type; SourceColumn ties it to the
            // DataRow column ToRow writes, and the dictionary key is the same @-name used in both
            // query texts.
            param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "ID";
            DataParams.Add("@ID", param);
            

            param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "CompanyID";
            DataParams.Add("@CompanyID", param);
            

            param = SqlFactory.CreateParam("@BackgroundColor", SqlDbType.NVarChar);
            param.SourceColumn = "BackgroundColor";
            DataParams.Add("@BackgroundColor", param);
            

            param = SqlFactory.CreateParam("@QuestionColor", SqlDbType.NVarChar);
            param.SourceColumn = "QuestionColor";
            DataParams.Add("@QuestionColor", param);
            

            param = SqlFactory.CreateParam("@AnswerColor", SqlDbType.NVarChar);
            param.SourceColumn = "AnswerColor";
            DataParams.Add("@AnswerColor", param);
            

            param = SqlFactory.CreateParam("@ProgBarColor", SqlDbType.NVarChar);
            param.SourceColumn = "ProgBarColor";
            DataParams.Add("@ProgBarColor", param);
            

            param = SqlFactory.CreateParam("@LogoPath", SqlDbType.NVarChar);
            param.SourceColumn = "LogoPath";
            DataParams.Add("@LogoPath", param);
            

            // The three Boolean columns use Bit, matching their ParameterAttribute declarations.
            param = SqlFactory.CreateParam("@LogoLeft", SqlDbType.Bit);
            param.SourceColumn = "LogoLeft";
            DataParams.Add("@LogoLeft", param);
            

            param = SqlFactory.CreateParam("@LogoRight", SqlDbType.Bit);
            param.SourceColumn = "LogoRight";
            DataParams.Add("@LogoRight", param);
            

            param = SqlFactory.CreateParam("@HasProgBar", SqlDbType.Bit);
            param.SourceColumn = "HasProgBar";
            DataParams.Add("@HasProgBar", param);
            

            param = SqlFactory.CreateParam("@NextIconPath", SqlDbType.NVarChar);
            param.SourceColumn = "NextIconPath";
            DataParams.Add("@NextIconPath", param);
            

            param = SqlFactory.CreateParam("@PreviousIconPath", SqlDbType.NVarChar);
            param.SourceColumn = "PreviousIconPath";
            DataParams.Add("@PreviousIconPath", param);
            

            param = SqlFactory.CreateParam("@FinishIconPath", SqlDbType.NVarChar);
            param.SourceColumn = "FinishIconPath";
            DataParams.Add("@FinishIconPath", param);
            

            param = SqlFactory.CreateParam("@FontPath", SqlDbType.NVarChar);
            param.SourceColumn = "FontPath";
            DataParams.Add("@FontPath", param);
            

            param = SqlFactory.CreateParam("@ProgBarBackgroundColor", SqlDbType.NVarChar);
            param.SourceColumn = "ProgBarBackgroundColor";
            DataParams.Add("@ProgBarBackgroundColor", param);
            

            // Sixteenth and last parameter; the dictionary now holds one entry for each
            // placeholder in the insert and update texts.
            param = SqlFactory.CreateParam("@AnswerBackgroundColor", SqlDbType.NVarChar);
            param.SourceColumn = "AnswerBackgroundColor";
            DataParams.Add("@AnswerBackgroundColor", param);
            
        }

        /// <summary>
        /// This method sets up the parameter value based on our object's properties
        /// </summary>
        /// <param name="paramlist"><see cref="SqlParamDictionary"/> to copy</param>        
        /// 
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Uses the same sixteen keys that BuildDataParams adds, so a dictionary built there
            // has an entry for each; each value is the current property value, including null.
            SetParameterValue(paramlist, "@ID", this._ID);
            SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
            SetParameterValue(paramlist, "@BackgroundColor", this._BackgroundColor);
            SetParameterValue(paramlist, "@QuestionColor", this._QuestionColor);
            SetParameterValue(paramlist, "@AnswerColor", this._AnswerColor);
            SetParameterValue(paramlist, "@ProgBarColor", this._ProgBarColor);
            SetParameterValue(paramlist, "@LogoPath", this._LogoPath);
            SetParameterValue(paramlist, "@LogoLeft", this._LogoLeft);
            SetParameterValue(paramlist, "@LogoRight", this._LogoRight);
            SetParameterValue(paramlist, "@HasProgBar", this._HasProgBar);
            SetParameterValue(paramlist, "@NextIconPath", this._NextIconPath);
            SetParameterValue(paramlist, "@PreviousIconPath", this._PreviousIconPath);
            SetParameterValue(paramlist, "@FinishIconPath", this._FinishIconPath);
            SetParameterValue(paramlist, "@FontPath", this._FontPath);
            SetParameterValue(paramlist, "@ProgBarBackgroundColor", this._ProgBarBackgroundColor);
            SetParameterValue(paramlist, "@AnswerBackgroundColor", this._AnswerBackgroundColor);
        }

        /// <summary>
        /// This method assigns properties from our source object to this object
        /// </summary>
        /// <param name="existingobject"><see cref="QuestStyle"/> object to copy</param>        
        /// 
        public virtual void Copy(QuestStyle existingobject)
        {
            // InitializeObject is passed the source first, and the sixteen values are then copied
            // through the setters.
            this.InitializeObject(existingobject);

            // The cast selects the IQuestStyle overload; without it, the call would resolve to
            // this same method and recurse until the stack overflows.
            this.Copy((IQuestStyle)existingobject);
        }

        /// <summary>
        /// This method creates a new object based on this instance.
        /// </summary>        
        /// <returns><see cref="QuestStyle"/></returns>
        /// 
        public virtual QuestStyle Copy()
        {
            // The argument is statically a QuestStyle, so Copy(QuestStyle) is chosen and the new
            // object gets InitializeObject plus the sixteen values.
            QuestStyle copy = new QuestStyle();
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// This method creates a new object based on this instance.
        /// </summary>        
        /// <returns><see cref="QuestStyle"/></returns>
        /// 
        public virtual T Copy<T>() where T : QuestStyle, new()
        {
            // T needs a public parameterless constructor; the result is a T whose sixteen
            // QuestStyle values match this one, while members T declares beyond them keep what its
            // constructor set unless T overrides Copy(QuestStyle).
            T copy = new T();
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// This method creates an XmlSerializer for this type
        /// </summary>
        /// <returns>XmlSerializer</returns>
        /// 
        private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            // A new XmlSerializer for the QuestStyle type is built on every call; none is kept
            // between calls.
            return new System.Xml.Serialization.XmlSerializer(typeof(QuestStyle));
        }

        /// <summary>
        /// This Method copies the data from the passed in object
        /// </summary>
        /// <param name="existing"><see cref="PersistentObject"/> object to copy</param>        
        /// 
        public override void CopyDataFrom(PersistentObject existing)
        {
            // A null argument casts to null and Copy returns early; a PersistentObject that does
            // not implement IQuestStyle makes the cast throw InvalidCastException. Only the
            // sixteen values are copied, and InitializeObject is not called, unlike
            // Copy(QuestStyle).
            this.Copy((IQuestStyle)existing);
        }

        /// <summary>
        /// This method creates a copy of this object
        /// </summary>
        /// <returns><see cref="PersistentObject"/> object to return</returns>
        /// 
        public override PersistentObject GetCopy()
        {
            // InitializeObject is called here with this object, and again inside copy.Copy(this),
            // which resolves to Copy(QuestStyle) and passes it the same source.
            QuestStyle copy = new QuestStyle();
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// This method compares this object with the passed in object
        /// </summary>
        /// <param name="copy"><see cref="PersistentObject"/> to compare</param>        
        /// <returns> bool </returns>
        /// 
        public override bool IsEqual(PersistentObject copy)
        {
            // Same cast rules as CopyDataFrom: null yields false through the IQuestStyle overload,
            // and an object not implementing IQuestStyle throws InvalidCastException. Only the
            // sixteen values take part in the comparison.
            return this.IsEqual((IQuestStyle)copy);
        }
        #endregion Methods
    }
    #endregion Database Table
}
