/*
 * Holds one quest style record as sixteen values: two Guid? keys, eleven color and path strings,
 * and three bool? flags, each kept in a protected backing field behind a virtual property. Each
 * property setter wraps its assignment in SendPropertyChanging and SendPropertyChanged calls
 * inherited from BaseTable, so observers hear about every write. Copy pulls values from any
 * IQuestStyle through those setters, while InternalCopy writes another QuestStyle_Base's backing
 * fields directly and raises nothing. IsEqual compares the same sixteen values one by one, and the
 * Fields enum names them in declaration order.
 */
using System;
using System.Linq;
using PersistentLib;
using System.Xml.Serialization;

namespace BririLor
{
	//=================================================================================================================
	//  This class represents the object graph for the QuestStyle object (V2).
	//=================================================================================================================

	public class QuestStyle_Base : BaseTable, IQuestStyle
	{
		//------------------------------------------------------------------------
		// Property member variable declarations...
		//------------------------------------------------------------------------
		protected System.Guid? _p_id;
		/// <summary>
		/// No field is given an initial value and the constructor sets nothing, so every property
		/// of a new instance reads as null until it is assigned or copied.
		/// </summary>
		protected System.Guid? _p_companyid;
		protected string _p_backgroundcolor;
		protected string _p_questioncolor;
		protected string _p_answercolor;
		protected string _p_progbarcolor;
		protected string _p_logopath;
		/// <summary>
		/// The flags are bool? rather than bool, so each has a third, unset state. LogoLeft and
		/// LogoRight are stored independently of each other, and nothing here relates their values.
		/// </summary>
		protected bool? _p_logoleft;
		protected bool? _p_logoright;
		protected bool? _p_hasprogbar;
		protected string _p_nexticonpath;
		protected string _p_previousiconpath;
		protected string _p_finishiconpath;
		protected string _p_fontpath;
		protected string _p_progbarbackgroundcolor;
		protected string _p_answerbackgroundcolor;

		//------------------------------------------------------------------------
		// Property accessors for  QuestStyle table
		//------------------------------------------------------------------------

		//--------------------------------------------------------------
		//  Gets or sets the ID property.
		//--------------------------------------------------------------
		public virtual System.Guid? _ID
		{
			get
			{
				return _p_id;
			}
			
			set
			{
				// The changing notice goes out before the field is written and carries the
				// incoming value, so a listener can still read the old value through the getter.
				// The changed notice follows the write and carries only the name. The name string
				// is the property's own name, spelled as in the Fields enum, so renaming a
				// property means changing these strings too.
				this.SendPropertyChanging("_ID", value);
				// There is no check against the current value, so both notices fire on every
				// assignment, even when the value does not change.
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}              
					
		//--------------------------------------------------------------
		//  Gets or sets the CompanyID property.
		//--------------------------------------------------------------
		public virtual System.Guid? _CompanyID
		{
			get
			{
				return _p_companyid;
			}
			
			set
			{
				this.SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the BackgroundColor property.
		//--------------------------------------------------------------
		public virtual string _BackgroundColor
		{
			get
			{
				return _p_backgroundcolor;
			}
			
			set
			{
				// No trimming or format check is applied: any text, including null or empty, is
				// stored and later reported exactly as given.
				this.SendPropertyChanging("_BackgroundColor", value);
				_p_backgroundcolor = value;
				this.SendPropertyChanged("_BackgroundColor");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the QuestionColor property.
		//--------------------------------------------------------------
		public virtual string _QuestionColor
		{
			get
			{
				return _p_questioncolor;
			}
			
			set
			{
				this.SendPropertyChanging("_QuestionColor", value);
				_p_questioncolor = value;
				this.SendPropertyChanged("_QuestionColor");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the AnswerColor property.
		//--------------------------------------------------------------
		public virtual string _AnswerColor
		{
			get
			{
				return _p_answercolor;
			}
			
			set
			{
				this.SendPropertyChanging("_AnswerColor", value);
				_p_answercolor = value;
				this.SendPropertyChanged("_AnswerColor");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the ProgBarColor property.
		//--------------------------------------------------------------
		public virtual string _ProgBarColor
		{
			get
			{
				return _p_progbarcolor;
			}
			
			set
			{
				this.SendPropertyChanging("_ProgBarColor", value);
				_p_progbarcolor = value;
				this.SendPropertyChanged("_ProgBarColor");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the LogoPath property.
		//--------------------------------------------------------------
		public virtual string _LogoPath
		{
			get
			{
				return _p_logopath;
			}
			
			set
			{
				this.SendPropertyChanging("_LogoPath", value);
				_p_logopath = value;
				this.SendPropertyChanged("_LogoPath");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the LogoLeft property.
		//--------------------------------------------------------------
		public virtual bool? _LogoLeft
		{
			get
			{
				return _p_logoleft;
			}
			
			set
			{
				this.SendPropertyChanging("_LogoLeft", value);
				// The same changing, write, changed sequence is used as in every other setter; a
				// null assignment is accepted and still raises both notices.
				_p_logoleft = value;
				this.SendPropertyChanged("_LogoLeft");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the LogoRight property.
		//--------------------------------------------------------------
		public virtual bool? _LogoRight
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
				
		//--------------------------------------------------------------
		//  Gets or sets the HasProgBar property.
		//--------------------------------------------------------------
		public virtual bool? _HasProgBar
		{
			get
			{
				return _p_hasprogbar;
			}
			
			set
			{
				// Setting this flag only stores it; this class does not touch the progress bar
				// color properties in response.
				this.SendPropertyChanging("_HasProgBar", value);
				_p_hasprogbar = value;
				this.SendPropertyChanged("_HasProgBar");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the NextIconPath property.
		//--------------------------------------------------------------
		public virtual string _NextIconPath
		{
			get
			{
				return _p_nexticonpath;
			}
			
			set
			{
				this.SendPropertyChanging("_NextIconPath", value);
				_p_nexticonpath = value;
				this.SendPropertyChanged("_NextIconPath");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the PreviousIconPath property.
		//--------------------------------------------------------------
		public virtual string _PreviousIconPath
		{
			get
			{
				return _p_previousiconpath;
			}
			
			set
			{
				this.SendPropertyChanging("_PreviousIconPath", value);
				_p_previousiconpath = value;
				this.SendPropertyChanged("_PreviousIconPath");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the FinishIconPath property.
		//--------------------------------------------------------------
		public virtual string _FinishIconPath
		{
			get
			{
				return _p_finishiconpath;
			}
			
			set
			{
				this.SendPropertyChanging("_FinishIconPath", value);
				_p_finishiconpath = value;
				this.SendPropertyChanged("_FinishIconPath");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the FontPath property.
		//--------------------------------------------------------------
		public virtual string _FontPath
		{
			get
			{
				return _p_fontpath;
			}
			
			set
			{
				this.SendPropertyChanging("_FontPath", value);
				_p_fontpath = value;
				this.SendPropertyChanged("_FontPath");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the ProgBarBackgroundColor property.
		//--------------------------------------------------------------
		public virtual string _ProgBarBackgroundColor
		{
			get
			{
				return _p_progbarbackgroundcolor;
			}
			
			set
			{
				// This property has its own backing field and notice name, separate from
				// _ProgBarColor, so the two colors change independently.
				this.SendPropertyChanging("_ProgBarBackgroundColor", value);
				_p_progbarbackgroundcolor = value;
				this.SendPropertyChanged("_ProgBarBackgroundColor");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the AnswerBackgroundColor property.
		//--------------------------------------------------------------
		public virtual string _AnswerBackgroundColor
		{
			get
			{
				return _p_answerbackgroundcolor;
			}
			
			set
			{
				this.SendPropertyChanging("_AnswerBackgroundColor", value);
				_p_answerbackgroundcolor = value;
				this.SendPropertyChanged("_AnswerBackgroundColor");
			}
		}

		//------------------------------------------------------------------------
		// Original locally implemented methods...
		//------------------------------------------------------------------------
		//--------------------------------------------------------------------------------
		//  This method populates the current object with the input objects  data based 
		//  on passed existing object.
		//--------------------------------------------------------------------------------
		protected virtual void InternalCopy(QuestStyle_Base existingobject)
		{
			// A null source leaves this object untouched rather than throwing.
			if (existingobject == null)
				return;

			// Backing fields are assigned directly and the setters are bypassed, so no change
			// notifications are raised. Strings are immutable and Guid? and bool? are values, so
			// after this call the two objects share no state that a later write could change.
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_backgroundcolor = existingobject._p_backgroundcolor;
			_p_questioncolor = existingobject._p_questioncolor;
			_p_answercolor = existingobject._p_answercolor;
			_p_progbarcolor = existingobject._p_progbarcolor;
			_p_logopath = existingobject._p_logopath;
			_p_logoleft = existingobject._p_logoleft;
			_p_logoright = existingobject._p_logoright;
			_p_hasprogbar = existingobject._p_hasprogbar;
			_p_nexticonpath = existingobject._p_nexticonpath;
			_p_previousiconpath = existingobject._p_previousiconpath;
			_p_finishiconpath = existingobject._p_finishiconpath;
			_p_fontpath = existingobject._p_fontpath;
			_p_progbarbackgroundcolor = existingobject._p_progbarbackgroundcolor;
			// Every backing field declared above is listed here; a field added to the class but
			// not here would keep its previous value after InternalCopy.
			_p_answerbackgroundcolor = existingobject._p_answerbackgroundcolor;
		}

		//--------------------------------------------------------------------------------
		//  Routine to copy all properties from the passed object to this one.
		//--------------------------------------------------------------------------------
		public virtual void Copy(IQuestStyle existingobject)
		{
			// A null source is ignored silently, as in InternalCopy.
			if (existingobject == null)
				return;
			
			// Each assignment goes through the property setter, so a full copy raises sixteen
			// changing/changed pairs in this order, including for values that already match.
			// Because the parameter is the interface, any IQuestStyle implementation can be the
			// source.
			this._ID = existingobject._ID;
			this._CompanyID = existingobject._CompanyID;
			this._BackgroundColor = existingobject._BackgroundColor;
			this._QuestionColor = existingobject._QuestionColor;
			this._AnswerColor = existingobject._AnswerColor;
			this._ProgBarColor = existingobject._ProgBarColor;
			this._LogoPath = existingobject._LogoPath;
			this._LogoLeft = existingobject._LogoLeft;
			this._LogoRight = existingobject._LogoRight;
			this._HasProgBar = existingobject._HasProgBar;
			this._NextIconPath = existingobject._NextIconPath;
			this._PreviousIconPath = existingobject._PreviousIconPath;
			this._FinishIconPath = existingobject._FinishIconPath;
			this._FontPath = existingobject._FontPath;
			this._ProgBarBackgroundColor = existingobject._ProgBarBackgroundColor;
			this._AnswerBackgroundColor = existingobject._AnswerBackgroundColor;
		}
		
		//--------------------------------------------------------------------------------
		// Routine to determine if the input object is equal to this one based on 
		// properties.
		//--------------------------------------------------------------------------------
		public virtual bool IsEqual(IQuestStyle existingobject)
		{
			// A null argument is never equal, even when every value on this object is itself null.
			if (existingobject == null)
				return false;
			
			// Checks stop at the first mismatch, starting with the two Guid? keys. Comparisons on
			// nullable types are lifted: two nulls count as equal, and null against any value
			// counts as unequal.
			if (this._ID != existingobject._ID)
				return false;
			if (this._CompanyID != existingobject._CompanyID)
				return false;
			// String != compares contents ordinally and case-sensitively, so two distinct string
			// instances with the same text are equal, but values differing only in letter case
			// make the objects unequal.
			if (this._BackgroundColor != existingobject._BackgroundColor)
				return false;
			if (this._QuestionColor != existingobject._QuestionColor)
				return false;
			if (this._AnswerColor != existingobject._AnswerColor)
				return false;
			if (this._ProgBarColor != existingobject._ProgBarColor)
				return false;
			if (this._LogoPath != existingobject._LogoPath)
				return false;
			// For example, a null _LogoLeft on one side and false on the other makes this method
			// return false, because null and false are different bool? values.
			if (this._LogoLeft != existingobject._LogoLeft)
				return false;
			if (this._LogoRight != existingobject._LogoRight)
				return false;
			if (this._HasProgBar != existingobject._HasProgBar)
				return false;
			if (this._NextIconPath != existingobject._NextIconPath)
				return false;
			if (this._PreviousIconPath != existingobject._PreviousIconPath)
				return false;
			if (this._FinishIconPath != existingobject._FinishIconPath)
				return false;
			if (this._FontPath != existingobject._FontPath)
				return false;
			if (this._ProgBarBackgroundColor != existingobject._ProgBarBackgroundColor)
				return false;
			if (this._AnswerBackgroundColor != existingobject._AnswerBackgroundColor)
				return false;

			// Reached only when all sixteen values match.
			return true;
		}

		//================================================================================================================
		//	Enumeration of properties that map to table/database fields.
		//================================================================================================================
		public enum Fields
		{
			/// <summary>
			/// Members take the values 0 through 15 in declaration order, so _ID is 0 and
			/// _AnswerBackgroundColor is 15; inserting a member in the middle shifts the value of
			/// every member after it.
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
			_AnswerBackgroundColor,
		}

		//================================================================================================================
		//	Constructor for QuestStyle.
		//================================================================================================================
		public QuestStyle_Base()
		{
		}
	}
}
