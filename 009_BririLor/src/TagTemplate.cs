/*
 * Maps one row of the TagTemplate table to a change-notifying object and moves its twenty values
 * between that object, DataRow instances, data readers and SQL command parameters. The insert text
 * and update SET text name each value by an @-prefixed parameter. BuildDataParams creates the
 * parameter objects under those same names, and UpdateDataParameters fills in their values from
 * the properties. Every property setter raises a changing notification before the write and a
 * changed notification after it, so row parsing, reader loading and interface copies all notify.
 * InternalCopy is the one path that writes the backing fields directly.
 */
namespace BririLor
{
	using System;
	using PersistentLib;
	using System.Data;
	using System.Web;
	using System.Reflection;
	using System.Xml.Serialization;
	using System.Runtime.Serialization.Json;

	[System.Serializable()]
	[Table("TagTemplate")]
	public partial class TagTemplate : PersistentTable, ITagTemplate
	{
		protected new static string DefaultInsertQuery = "Insert into TagTemplate ( ID, CountryID, Name, BackgroundColor, HasTitle, Subtitle, HasSubtitle, FontID, HasFont, LogoID, HasLogo, LogoRight, LogoLeft, HasPrice, CurrencyID, SvgUserID, HasUserSvg, HasAppSvg, SvgAppID, Version) Values ( @ID, @CountryID, @Name, @BackgroundColor, @HasTitle, @Subtitle, @HasSubtitle, @FontID, @HasFont, @LogoID, @HasLogo, @LogoRight, @LogoLeft, @HasPrice, @CurrencyID, @SvgUserID, @HasUserSvg, @HasAppSvg, @SvgAppID, @Version )";

		/// <summary>
		/// Holds only the SET assignment list, with no WHERE clause, so the row selection must be
		/// added by whatever builds the full UPDATE. ID is assigned here too, which writes the key
		/// back with its own value.
		/// </summary>
		protected new static string DefaultUpdateSetQuery = "ID = @ID, CountryID = @CountryID, Name = @Name, BackgroundColor = @BackgroundColor, HasTitle = @HasTitle, Subtitle = @Subtitle, HasSubtitle = @HasSubtitle, FontID = @FontID, HasFont = @HasFont, LogoID = @LogoID, HasLogo = @HasLogo, LogoRight = @LogoRight, LogoLeft = @LogoLeft, HasPrice = @HasPrice, CurrencyID = @CurrencyID, SvgUserID = @SvgUserID, HasUserSvg = @HasUserSvg, HasAppSvg = @HasAppSvg, SvgAppID = @SvgAppID, Version = @Version";

		/// <summary>
		/// One member per mapped column, in the same order as the insert column list, so the
		/// implicit values run from 0 for _ID to 19 for _Version.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CountryID,
			_Name,
			_BackgroundColor,
			_HasTitle,
			_Subtitle,
			_HasSubtitle,
			_FontID,
			_HasFont,
			_LogoID,
			_HasLogo,
			_LogoRight,
			_LogoLeft,
			_HasPrice,
			_CurrencyID,
			_SvgUserID,
			_HasUserSvg,
			_HasAppSvg,
			_SvgAppID,
			_Version
		}

		#region Declarations
		/// <summary>
		/// All value and Guid fields are nullable, so a column never loaded or stored as NULL stays
		/// null and is not confused with false or an all-zero Guid.
		/// </summary>
		protected System.Guid? _p_id;
		protected System.Guid? _p_countryid;
		protected string _p_name;
		protected string _p_backgroundcolor;
		protected bool? _p_hastitle;
		protected string _p_subtitle;
		protected bool? _p_hassubtitle;
		protected System.Guid? _p_fontid;
		protected bool? _p_hasfont;
		protected System.Guid? _p_logoid;
		protected bool? _p_haslogo;
		protected bool? _p_logoright;
		protected bool? _p_logoleft;
		protected bool? _p_hasprice;
		protected System.Guid? _p_currencyid;
		protected System.Guid? _p_svguserid;
		protected bool? _p_hasusersvg;
		protected bool? _p_hasappsvg;
		protected System.Guid? _p_svgappid;
		protected string _p_version;
		#endregion

		#region Interface Properties
		[Column("ID", typeof(System.Guid?), false)]
		[Parameter("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Guid? _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				// The changing notification is sent with the incoming value while the old value is
				// still in the field, and the changed notification only after the write, so
				// listeners can see both states.
				SendPropertyChanging("_ID", value);
				this._p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		[Column("CountryID", typeof(System.Guid?), false)]
		[Parameter("@CountryID", System.Data.SqlDbType.UniqueIdentifier, "CountryID")]
		public virtual System.Guid? _CountryID
		{
			get
			{
				return _p_countryid;
			}
			set
			{
				SendPropertyChanging("_CountryID", value);
				this._p_countryid = value;
				SendPropertyChanged("_CountryID");
			}
		}

		/// <summary>
		/// The 50 passed to Parameter matches the NVarChar length. Nothing in this setter trims or
		/// checks the length of the assigned string.
		/// </summary>
		[Column("Name", typeof(string), 50)]
		[Parameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name")]
		public virtual string _Name
		{
			get
			{
				return _p_name;
			}
			set
			{
				SendPropertyChanging("_Name", value);
				this._p_name = value;
				SendPropertyChanged("_Name");
			}
		}

		/// <summary>
		/// Sized at 20 characters in both attributes, a tighter limit than the 50 used for the
		/// other string columns.
		/// </summary>
		[Column("BackgroundColor", typeof(string), 20)]
		[Parameter("@BackgroundColor", System.Data.SqlDbType.NVarChar, 20, "BackgroundColor")]
		public virtual string _BackgroundColor
		{
			get
			{
				return _p_backgroundcolor;
			}
			set
			{
				SendPropertyChanging("_BackgroundColor", value);
				this._p_backgroundcolor = value;
				SendPropertyChanged("_BackgroundColor");
			}
		}

		/// <summary>
		/// A bool? gives three states: true, false, and null for a NULL or unloaded column.
		/// </summary>
		[Column("HasTitle", typeof(bool?), false)]
		[Parameter("@HasTitle", System.Data.SqlDbType.Bit, "HasTitle")]
		public virtual bool? _HasTitle
		{
			get
			{
				return _p_hastitle;
			}
			set
			{
				SendPropertyChanging("_HasTitle", value);
				this._p_hastitle = value;
				SendPropertyChanged("_HasTitle");
			}
		}

		[Column("Subtitle", typeof(string), 50)]
		[Parameter("@Subtitle", System.Data.SqlDbType.NVarChar, 50, "Subtitle")]
		public virtual string _Subtitle
		{
			get
			{
				return _p_subtitle;
			}
			set
			{
				SendPropertyChanging("_Subtitle", value);
				this._p_subtitle = value;
				SendPropertyChanged("_Subtitle");
			}
		}

		[Column("HasSubtitle", typeof(bool?), false)]
		[Parameter("@HasSubtitle", System.Data.SqlDbType.Bit, "HasSubtitle")]
		public virtual bool? _HasSubtitle
		{
			get
			{
				return _p_hassubtitle;
			}
			set
			{
				SendPropertyChanging("_HasSubtitle", value);
				this._p_hassubtitle = value;
				SendPropertyChanged("_HasSubtitle");
			}
		}

		[Column("FontID", typeof(System.Guid?), false)]
		[Parameter("@FontID", System.Data.SqlDbType.UniqueIdentifier, "FontID")]
		public virtual System.Guid? _FontID
		{
			get
			{
				return _p_fontid;
			}
			set
			{
				SendPropertyChanging("_FontID", value);
				this._p_fontid = value;
				SendPropertyChanged("_FontID");
			}
		}

		[Column("HasFont", typeof(bool?), false)]
		[Parameter("@HasFont", System.Data.SqlDbType.Bit, "HasFont")]
		public virtual bool? _HasFont
		{
			get
			{
				return _p_hasfont;
			}
			set
			{
				SendPropertyChanging("_HasFont", value);
				this._p_hasfont = value;
				SendPropertyChanged("_HasFont");
			}
		}

		[Column("LogoID", typeof(System.Guid?), false)]
		[Parameter("@LogoID", System.Data.SqlDbType.UniqueIdentifier, "LogoID")]
		public virtual System.Guid? _LogoID
		{
			get
			{
				return _p_logoid;
			}
			set
			{
				SendPropertyChanging("_LogoID", value);
				this._p_logoid = value;
				SendPropertyChanged("_LogoID");
			}
		}

		[Column("HasLogo", typeof(bool?), false)]
		[Parameter("@HasLogo", System.Data.SqlDbType.Bit, "HasLogo")]
		public virtual bool? _HasLogo
		{
			get
			{
				return _p_haslogo;
			}
			set
			{
				SendPropertyChanging("_HasLogo", value);
				this._p_haslogo = value;
				SendPropertyChanged("_HasLogo");
			}
		}

		/// <summary>
		/// LogoRight and LogoLeft are stored as separate flags, and this class does not check them
		/// against each other.
		/// </summary>
		[Column("LogoRight", typeof(bool?), false)]
		[Parameter("@LogoRight", System.Data.SqlDbType.Bit, "LogoRight")]
		public virtual bool? _LogoRight
		{
			get
			{
				return _p_logoright;
			}
			set
			{
				SendPropertyChanging("_LogoRight", value);
				this._p_logoright = value;
				SendPropertyChanged("_LogoRight");
			}
		}

		[Column("LogoLeft", typeof(bool?), false)]
		[Parameter("@LogoLeft", System.Data.SqlDbType.Bit, "LogoLeft")]
		public virtual bool? _LogoLeft
		{
			get
			{
				return _p_logoleft;
			}
			set
			{
				SendPropertyChanging("_LogoLeft", value);
				this._p_logoleft = value;
				SendPropertyChanged("_LogoLeft");
			}
		}

		[Column("HasPrice", typeof(bool?), false)]
		[Parameter("@HasPrice", System.Data.SqlDbType.Bit, "HasPrice")]
		public virtual bool? _HasPrice
		{
			get
			{
				return _p_hasprice;
			}
			set
			{
				SendPropertyChanging("_HasPrice", value);
				this._p_hasprice = value;
				SendPropertyChanged("_HasPrice");
			}
		}

		[Column("CurrencyID", typeof(System.Guid?), false)]
		[Parameter("@CurrencyID", System.Data.SqlDbType.UniqueIdentifier, "CurrencyID")]
		public virtual System.Guid? _CurrencyID
		{
			get
			{
				return _p_currencyid;
			}
			set
			{
				SendPropertyChanging("_CurrencyID", value);
				this._p_currencyid = value;
				SendPropertyChanged("_CurrencyID");
			}
		}

		[Column("SvgUserID", typeof(System.Guid?), false)]
		[Parameter("@SvgUserID", System.Data.SqlDbType.UniqueIdentifier, "SvgUserID")]
		public virtual System.Guid? _SvgUserID
		{
			get
			{
				return _p_svguserid;
			}
			set
			{
				SendPropertyChanging("_SvgUserID", value);
				this._p_svguserid = value;
				SendPropertyChanged("_SvgUserID");
			}
		}

		[Column("HasUserSvg", typeof(bool?), false)]
		[Parameter("@HasUserSvg", System.Data.SqlDbType.Bit, "HasUserSvg")]
		public virtual bool? _HasUserSvg
		{
			get
			{
				return _p_hasusersvg;
			}
			set
			{
				SendPropertyChanging("_HasUserSvg", value);
				this._p_hasusersvg = value;
				SendPropertyChanged("_HasUserSvg");
			}
		}

		[Column("HasAppSvg", typeof(bool?), false)]
		[Parameter("@HasAppSvg", System.Data.SqlDbType.Bit, "HasAppSvg")]
		public virtual bool? _HasAppSvg
		{
			get
			{
				return _p_hasappsvg;
			}
			set
			{
				SendPropertyChanging("_HasAppSvg", value);
				this._p_hasappsvg = value;
				SendPropertyChanged("_HasAppSvg");
			}
		}

		[Column("SvgAppID", typeof(System.Guid?), false)]
		[Parameter("@SvgAppID", System.Data.SqlDbType.UniqueIdentifier, "SvgAppID")]
		public virtual System.Guid? _SvgAppID
		{
			get
			{
				return _p_svgappid;
			}
			set
			{
				SendPropertyChanging("_SvgAppID", value);
				this._p_svgappid = value;
				SendPropertyChanged("_SvgAppID");
			}
		}

		[Column("Version", typeof(string), 50)]
		[Parameter("@Version", System.Data.SqlDbType.NVarChar, 50, "Version")]
		public virtual string _Version
		{
			get
			{
				return _p_version;
			}
			set
			{
				SendPropertyChanging("_Version", value);
				this._p_version = value;
				SendPropertyChanged("_Version");
			}
		}

		#endregion

		#region Table Metadata
		/// <summary>
		/// The table name is returned as a literal and matches both the Table attribute and the
		/// name in the insert text.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "TagTemplate";
			}
		}
		/// <summary>
		/// Returns this class's static text, which reaches base code through the virtual property
		/// rather than through the hidden static field.
		/// </summary>
		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}
		/// <summary>
		/// Returns only the assignment list; see DefaultUpdateSetQuery for what it leaves out.
		/// </summary>
		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}
		/// <summary>
		/// Copies backing fields one by one, skipping the setters, so no changing or changed
		/// notifications are raised. It reads the other object's protected fields, so it works only
		/// from a TagTemplate, not from any ITagTemplate.
		/// </summary>
		protected virtual void InternalCopy(TagTemplate existingobject)
		{
			// A null source leaves every field unchanged instead of throwing.
			if (existingobject == null)
				return;
			this._p_id = existingobject._p_id;
			this._p_countryid = existingobject._p_countryid;
			this._p_name = existingobject._p_name;
			this._p_backgroundcolor = existingobject._p_backgroundcolor;
			this._p_hastitle = existingobject._p_hastitle;
			this._p_subtitle = existingobject._p_subtitle;
			this._p_hassubtitle = existingobject._p_hassubtitle;
			this._p_fontid = existingobject._p_fontid;
			this._p_hasfont = existingobject._p_hasfont;
			this._p_logoid = existingobject._p_logoid;
			this._p_haslogo = existingobject._p_haslogo;
			this._p_logoright = existingobject._p_logoright;
			this._p_logoleft = existingobject._p_logoleft;
			this._p_hasprice = existingobject._p_hasprice;
			this._p_currencyid = existingobject._p_currencyid;
			this._p_svguserid = existingobject._p_svguserid;
			this._p_hasusersvg = existingobject._p_hasusersvg;
			this._p_hasappsvg = existingobject._p_hasappsvg;
			this._p_svgappid = existingobject._p_svgappid;
			this._p_version = existingobject._p_version;
		}
		/// <summary>
		/// Goes through the property setters on both sides. As a result, each of the twenty
		/// assignments raises a notification pair, even when the value does not change.
		/// </summary>
		public virtual void Copy(ITagTemplate existingobject)
		{
			if (existingobject == null)
				return;
			this._ID = existingobject._ID;
			this._CountryID = existingobject._CountryID;
			this._Name = existingobject._Name;
			this._BackgroundColor = existingobject._BackgroundColor;
			this._HasTitle = existingobject._HasTitle;
			this._Subtitle = existingobject._Subtitle;
			this._HasSubtitle = existingobject._HasSubtitle;
			this._FontID = existingobject._FontID;
			this._HasFont = existingobject._HasFont;
			this._LogoID = existingobject._LogoID;
			this._HasLogo = existingobject._HasLogo;
			this._LogoRight = existingobject._LogoRight;
			this._LogoLeft = existingobject._LogoLeft;
			this._HasPrice = existingobject._HasPrice;
			this._CurrencyID = existingobject._CurrencyID;
			this._SvgUserID = existingobject._SvgUserID;
			this._HasUserSvg = existingobject._HasUserSvg;
			this._HasAppSvg = existingobject._HasAppSvg;
			this._SvgAppID = existingobject._SvgAppID;
			this._Version = existingobject._Version;
		}
		/// <summary>
		/// Compares all twenty values and stops at the first difference. A null argument is never
		/// equal. Two nulls in the same slot count as equal, while null against any value counts as
		/// different.
		/// </summary>
		public virtual bool IsEqual(ITagTemplate existingobject)
		{
			if (existingobject == null)
				return false;
			if (this._ID != existingobject._ID)
				return false;
			if (this._CountryID != existingobject._CountryID)
				return false;
			// Strings are compared with the string == operator, which is ordinal and
			// case-sensitive: "Tag" and "tag" differ.
			if (this._Name != existingobject._Name)
				return false;
			if (this._BackgroundColor != existingobject._BackgroundColor)
				return false;
			if (this._HasTitle != existingobject._HasTitle)
				return false;
			if (this._Subtitle != existingobject._Subtitle)
				return false;
			if (this._HasSubtitle != existingobject._HasSubtitle)
				return false;
			if (this._FontID != existingobject._FontID)
				return false;
			if (this._HasFont != existingobject._HasFont)
				return false;
			if (this._LogoID != existingobject._LogoID)
				return false;
			if (this._HasLogo != existingobject._HasLogo)
				return false;
			if (this._LogoRight != existingobject._LogoRight)
				return false;
			if (this._LogoLeft != existingobject._LogoLeft)
				return false;
			if (this._HasPrice != existingobject._HasPrice)
				return false;
			if (this._CurrencyID != existingobject._CurrencyID)
				return false;
			if (this._SvgUserID != existingobject._SvgUserID)
				return false;
			if (this._HasUserSvg != existingobject._HasUserSvg)
				return false;
			if (this._HasAppSvg != existingobject._HasAppSvg)
				return false;
			if (this._SvgAppID != existingobject._SvgAppID)
				return false;
			if (this._Version != existingobject._Version)
				return false;

			// Reached only when every pair matched, for example two copies made by Copy() from the
			// same object.
			return true;
		}
		#endregion

		#region Parse Routines
		/// <summary>
		/// Reads each column by its mixed-case name through GetRowValue and assigns it through the
		/// setter, so loading a row raises notifications. A direct cast of a boxed Guid or bool to
		/// its nullable type works, and a null object cast gives null.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (System.Guid?)GetRowValue(row, "ID");
			_CountryID = (System.Guid?)GetRowValue(row, "CountryID");
			_Name = (string)GetRowValue(row, "Name");
			_BackgroundColor = (string)GetRowValue(row, "BackgroundColor");
			_HasTitle = (bool?)GetRowValue(row, "HasTitle");
			_Subtitle = (string)GetRowValue(row, "Subtitle");
			_HasSubtitle = (bool?)GetRowValue(row, "HasSubtitle");
			_FontID = (System.Guid?)GetRowValue(row, "FontID");
			_HasFont = (bool?)GetRowValue(row, "HasFont");
			_LogoID = (System.Guid?)GetRowValue(row, "LogoID");
			_HasLogo = (bool?)GetRowValue(row, "HasLogo");
			_LogoRight = (bool?)GetRowValue(row, "LogoRight");
			_LogoLeft = (bool?)GetRowValue(row, "LogoLeft");
			_HasPrice = (bool?)GetRowValue(row, "HasPrice");
			_CurrencyID = (System.Guid?)GetRowValue(row, "CurrencyID");
			_SvgUserID = (System.Guid?)GetRowValue(row, "SvgUserID");
			_HasUserSvg = (bool?)GetRowValue(row, "HasUserSvg");
			_HasAppSvg = (bool?)GetRowValue(row, "HasAppSvg");
			_SvgAppID = (System.Guid?)GetRowValue(row, "SvgAppID");
			_Version = (string)GetRowValue(row, "Version");
		}

		/// <summary>
		/// Looks up each field in upper case, unlike ParseRow's mixed case, and writes through the
		/// setters of the passed item, not this instance. The item must be a TagTemplate, or the
		/// first cast throws InvalidCastException.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((TagTemplate)item)._ID = (System.Guid?)(reader.GetField("ID"));
			((TagTemplate)item)._CountryID = (System.Guid?)(reader.GetField("COUNTRYID"));
			((TagTemplate)item)._Name = (string)(reader.GetField("NAME"));
			((TagTemplate)item)._BackgroundColor = (string)(reader.GetField("BACKGROUNDCOLOR"));
			((TagTemplate)item)._HasTitle = (bool?)(reader.GetField("HASTITLE"));
			((TagTemplate)item)._Subtitle = (string)(reader.GetField("SUBTITLE"));
			((TagTemplate)item)._HasSubtitle = (bool?)(reader.GetField("HASSUBTITLE"));
			((TagTemplate)item)._FontID = (System.Guid?)(reader.GetField("FONTID"));
			((TagTemplate)item)._HasFont = (bool?)(reader.GetField("HASFONT"));
			((TagTemplate)item)._LogoID = (System.Guid?)(reader.GetField("LOGOID"));
			((TagTemplate)item)._HasLogo = (bool?)(reader.GetField("HASLOGO"));
			((TagTemplate)item)._LogoRight = (bool?)(reader.GetField("LOGORIGHT"));
			((TagTemplate)item)._LogoLeft = (bool?)(reader.GetField("LOGOLEFT"));
			((TagTemplate)item)._HasPrice = (bool?)(reader.GetField("HASPRICE"));
			((TagTemplate)item)._CurrencyID = (System.Guid?)(reader.GetField("CURRENCYID"));
			((TagTemplate)item)._SvgUserID = (System.Guid?)(reader.GetField("SVGUSERID"));
			((TagTemplate)item)._HasUserSvg = (bool?)(reader.GetField("HASUSERSVG"));
			((TagTemplate)item)._HasAppSvg = (bool?)(reader.GetField("HASAPPSVG"));
			((TagTemplate)item)._SvgAppID = (System.Guid?)(reader.GetField("SVGAPPID"));
			((TagTemplate)item)._Version = (string)(reader.GetField("VERSION"));
		}

		/// <summary>
		/// Writes all twenty values into the given row between the BeforeToRow and AfterToRow
		/// hooks, then returns the same row instance it received.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			// Runs before any column is written, so a hook there sees the row as it was passed in.
			BeforeToRow(row);

			SetRowValue(row, "ID", this._ID);
			SetRowValue(row, "CountryID", this._CountryID);
			SetRowValue(row, "Name", this._Name);
			SetRowValue(row, "BackgroundColor", this._BackgroundColor);
			SetRowValue(row, "HasTitle", this._HasTitle);
			SetRowValue(row, "Subtitle", this._Subtitle);
			SetRowValue(row, "HasSubtitle", this._HasSubtitle);
			SetRowValue(row, "FontID", this._FontID);
			SetRowValue(row, "HasFont", this._HasFont);
			SetRowValue(row, "LogoID", this._LogoID);
			SetRowValue(row, "HasLogo", this._HasLogo);
			SetRowValue(row, "LogoRight", this._LogoRight);
			SetRowValue(row, "LogoLeft", this._LogoLeft);
			SetRowValue(row, "HasPrice", this._HasPrice);
			SetRowValue(row, "CurrencyID", this._CurrencyID);
			SetRowValue(row, "SvgUserID", this._SvgUserID);
			SetRowValue(row, "HasUserSvg", this._HasUserSvg);
			SetRowValue(row, "HasAppSvg", this._HasAppSvg);
			SetRowValue(row, "SvgAppID", this._SvgAppID);
			SetRowValue(row, "Version", this._Version);
			// Runs after every column is set, so a hook there sees the full new values.
			AfterToRow(row);
			return row;
		}

		#endregion

		#region Parameter Metadata
		/// <summary>
		/// Builds one parameter per column, named as in the query strings. SourceColumn links each
		/// parameter to the DataRow column of the same name, which a data adapter uses when it
		/// fills values from rows.
		/// </summary>
		public override void BuildDataParams()
		{
				// A fresh dictionary replaces any earlier one, so calling this again drops
				// parameters added before and their values. UpdateDataParameters should run after
				// it.
				DataParams = new SqlParamDictionary();
				IDbDataParameter param;
				param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "ID";
				DataParams.Add("@ID", param);
				param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "CountryID";
				DataParams.Add("@CountryID", param);
				// The NVarChar parameters here are created without the size given in the Parameter
				// attributes.
				param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
				param.SourceColumn = "Name";
				DataParams.Add("@Name", param);
				param = SqlFactory.CreateParam("@BackgroundColor", SqlDbType.NVarChar);
				param.SourceColumn = "BackgroundColor";
				DataParams.Add("@BackgroundColor", param);
				param = SqlFactory.CreateParam("@HasTitle", SqlDbType.Bit);
				param.SourceColumn = "HasTitle";
				DataParams.Add("@HasTitle", param);
				param = SqlFactory.CreateParam("@Subtitle", SqlDbType.NVarChar);
				param.SourceColumn = "Subtitle";
				DataParams.Add("@Subtitle", param);
				param = SqlFactory.CreateParam("@HasSubtitle", SqlDbType.Bit);
				param.SourceColumn = "HasSubtitle";
				DataParams.Add("@HasSubtitle", param);
				param = SqlFactory.CreateParam("@FontID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "FontID";
				DataParams.Add("@FontID", param);
				param = SqlFactory.CreateParam("@HasFont", SqlDbType.Bit);
				param.SourceColumn = "HasFont";
				DataParams.Add("@HasFont", param);
				param = SqlFactory.CreateParam("@LogoID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "LogoID";
				DataParams.Add("@LogoID", param);
				param = SqlFactory.CreateParam("@HasLogo", SqlDbType.Bit);
				param.SourceColumn = "HasLogo";
				DataParams.Add("@HasLogo", param);
				param = SqlFactory.CreateParam("@LogoRight", SqlDbType.Bit);
				param.SourceColumn = "LogoRight";
				DataParams.Add("@LogoRight", param);
				param = SqlFactory.CreateParam("@LogoLeft", SqlDbType.Bit);
				param.SourceColumn = "LogoLeft";
				DataParams.Add("@LogoLeft", param);
				param = SqlFactory.CreateParam("@HasPrice", SqlDbType.Bit);
				param.SourceColumn = "HasPrice";
				DataParams.Add("@HasPrice", param);
				param = SqlFactory.CreateParam("@CurrencyID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "CurrencyID";
				DataParams.Add("@CurrencyID", param);
				param = SqlFactory.CreateParam("@SvgUserID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "SvgUserID";
				DataParams.Add("@SvgUserID", param);
				param = SqlFactory.CreateParam("@HasUserSvg", SqlDbType.Bit);
				param.SourceColumn = "HasUserSvg";
				DataParams.Add("@HasUserSvg", param);
				param = SqlFactory.CreateParam("@HasAppSvg", SqlDbType.Bit);
				param.SourceColumn = "HasAppSvg";
				DataParams.Add("@HasAppSvg", param);
				param = SqlFactory.CreateParam("@SvgAppID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "SvgAppID";
				DataParams.Add("@SvgAppID", param);
				param = SqlFactory.CreateParam("@Version", SqlDbType.NVarChar);
				param.SourceColumn = "Version";
				DataParams.Add("@Version", param);

		}

		/// <summary>
		/// Copies the current property values into the matching parameters by key. The paramlist
		/// must already hold all twenty keys from BuildDataParams, in the same spelling.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", this._ID);
			SetParameterValue(paramlist, "@CountryID", this._CountryID);
			SetParameterValue(paramlist, "@Name", this._Name);
			SetParameterValue(paramlist, "@BackgroundColor", this._BackgroundColor);
			SetParameterValue(paramlist, "@HasTitle", this._HasTitle);
			SetParameterValue(paramlist, "@Subtitle", this._Subtitle);
			SetParameterValue(paramlist, "@HasSubtitle", this._HasSubtitle);
			SetParameterValue(paramlist, "@FontID", this._FontID);
			SetParameterValue(paramlist, "@HasFont", this._HasFont);
			SetParameterValue(paramlist, "@LogoID", this._LogoID);
			SetParameterValue(paramlist, "@HasLogo", this._HasLogo);
			SetParameterValue(paramlist, "@LogoRight", this._LogoRight);
			SetParameterValue(paramlist, "@LogoLeft", this._LogoLeft);
			SetParameterValue(paramlist, "@HasPrice", this._HasPrice);
			SetParameterValue(paramlist, "@CurrencyID", this._CurrencyID);
			SetParameterValue(paramlist, "@SvgUserID", this._SvgUserID);
			SetParameterValue(paramlist, "@HasUserSvg", this._HasUserSvg);
			SetParameterValue(paramlist, "@HasAppSvg", this._HasAppSvg);
			SetParameterValue(paramlist, "@SvgAppID", this._SvgAppID);
			SetParameterValue(paramlist, "@Version", this._Version);
		}
		#endregion

		#region Copy
		/// <summary>
		/// First runs InitializeObject with the source, then copies the twenty values through the
		/// interface overload, so notifications fire for each value.
		/// </summary>
		public virtual void Copy(TagTemplate existingobject)
		{
			InitializeObject(existingobject);
			// The cast to ITagTemplate selects the interface overload. Without it, overload
			// resolution would pick this TagTemplate overload again and recurse without end.
			Copy((ITagTemplate)existingobject);
		}

		/// <summary>
		/// Here this is typed as TagTemplate, so copy.Copy(this) resolves to the TagTemplate
		/// overload and the new object gets both InitializeObject and the values.
		/// </summary>
		public virtual TagTemplate Copy()
		{
			var copy = new TagTemplate();
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Lets a derived type with a parameterless constructor be created and filled. Only the
		/// twenty TagTemplate values and the InitializeObject state are copied, not members added
		/// by T.
		/// </summary>
		public virtual T Copy<T>() where T : TagTemplate, new()
		{
			var copy = new T();
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Creates a new XmlSerializer for TagTemplate on each call; no instance is cached.
		/// </summary>
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(TagTemplate));
		}
		#endregion

		#region IPersistentObject Implementations
		/// <summary>
		/// Copies only the twenty values through the interface overload, without calling
		/// InitializeObject. A source that does not implement ITagTemplate throws
		/// InvalidCastException at the cast.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((ITagTemplate)existing);
		}

		/// <summary>
		/// InitializeObject is called here, and copy.Copy(this) resolves to the TagTemplate
		/// overload, which calls InitializeObject again before copying the values.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			var copy = new TagTemplate();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Casting a null reference yields null, so a null argument reaches the interface overload
		/// and returns false. A non-ITagTemplate object throws InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((ITagTemplate)copy);
		}
		#endregion

	}
}
