/*
 * Holds the twenty values of a tag template in protected nullable fields behind properties that
 * raise change notifications, and implements ITagTemplate on top of BaseTable. Values move between
 * instances in two ways. InternalCopy writes the backing fields directly and raises no
 * notifications. Copy assigns through the public setters, so each property raises its changing and
 * changed calls. IsEqual checks the same twenty values in the same order and returns at the first
 * mismatch.
 */
using System;
using PersistentLib;

namespace BririLor
{
  public class TagTemplate_Base : BaseTable, ITagTemplate
  { 
    /// <summary>
    /// One entry per property, in the same order as the properties and the copy and compare
    /// methods; with no explicit values the entries number from 0, so _ID is 0 and _Version is 19.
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
      _Version,
    }

        /// <summary>
        /// Backing fields are protected, so InternalCopy and subclasses can write them without
        /// going through the notifying setters.
        /// </summary>
        protected Guid? _p_id;
        public virtual Guid? _ID
        {
            get { return _p_id; }
            // Pattern shared by every setter: SendPropertyChanging gets the incoming value while
            // the field still holds the old one, then the field is written, then
            // SendPropertyChanged follows; the setter does not compare values, so assigning an
            // equal value still raises both calls.
            set { SendPropertyChanging("_ID", value);
                  _p_id = value;
                  SendPropertyChanged("_ID");
            }
        }

        protected Guid? _p_countryid;
        public virtual Guid? _CountryID
        {
            get { return _p_countryid; }
            set { SendPropertyChanging("_CountryID", value);
                  _p_countryid = value;
                  SendPropertyChanged("_CountryID");
            }
        }

        protected string _p_name;
        public virtual string _Name
        {
            get { return _p_name; }
            set { SendPropertyChanging("_Name", value);
                  _p_name = value;
                  SendPropertyChanged("_Name");
            }
        }

        protected string _p_backgroundcolor;
        public virtual string _BackgroundColor
        {
            get { return _p_backgroundcolor; }
            set { SendPropertyChanging("_BackgroundColor", value);
                  _p_backgroundcolor = value;
                  SendPropertyChanged("_BackgroundColor");
            }
        }

        /// <summary>
        /// Flags like this are bool?, so each has three states, and null is a distinct state from
        /// false in IsEqual.
        /// </summary>
        protected bool? _p_hastitle;
        public virtual bool? _HasTitle
        {
            get { return _p_hastitle; }
            set { SendPropertyChanging("_HasTitle", value);
                  _p_hastitle = value;
                  SendPropertyChanged("_HasTitle");
            }
        }

        protected string _p_subtitle;
        public virtual string _Subtitle
        {
            get { return _p_subtitle; }
            set { SendPropertyChanging("_Subtitle", value);
                  _p_subtitle = value;
                  SendPropertyChanged("_Subtitle");
            }
        }

        protected bool? _p_hassubtitle;
        public virtual bool? _HasSubtitle
        {
            get { return _p_hassubtitle; }
            set { SendPropertyChanging("_HasSubtitle", value);
                  _p_hassubtitle = value;
                  SendPropertyChanged("_HasSubtitle");
            }
        }

        protected Guid? _p_fontid;
        public virtual Guid? _FontID
        {
            get { return _p_fontid; }
            set { SendPropertyChanging("_FontID", value);
                  _p_fontid = value;
                  SendPropertyChanged("_FontID");
            }
        }

        protected bool? _p_hasfont;
        public virtual bool? _HasFont
        {
            get { return _p_hasfont; }
            set { SendPropertyChanging("_HasFont", value);
                  _p_hasfont = value;
                  SendPropertyChanged("_HasFont");
            }
        }

        protected Guid? _p_logoid;
        public virtual Guid? _LogoID
        {
            get { return _p_logoid; }
            set { SendPropertyChanging("_LogoID", value);
                  _p_logoid = value;
                  SendPropertyChanged("_LogoID");
            }
        }

        protected bool? _p_haslogo;
        public virtual bool? _HasLogo
        {
            get { return _p_haslogo; }
            set { SendPropertyChanging("_HasLogo", value);
                  _p_haslogo = value;
                  SendPropertyChanged("_HasLogo");
            }
        }

        /// <summary>
        /// _LogoRight and _LogoLeft are stored as separate flags, and nothing in this class stops
        /// both from being true at once.
        /// </summary>
        protected bool? _p_logoright;
        public virtual bool? _LogoRight
        {
            get { return _p_logoright; }
            set { SendPropertyChanging("_LogoRight", value);
                  _p_logoright = value;
                  SendPropertyChanged("_LogoRight");
            }
        }

        protected bool? _p_logoleft;
        public virtual bool? _LogoLeft
        {
            get { return _p_logoleft; }
            set { SendPropertyChanging("_LogoLeft", value);
                  _p_logoleft = value;
                  SendPropertyChanged("_LogoLeft");
            }
        }

        protected bool? _p_hasprice;
        public virtual bool? _HasPrice
        {
            get { return _p_hasprice; }
            set { SendPropertyChanging("_HasPrice", value);
                  _p_hasprice = value;
                  SendPropertyChanged("_HasPrice");
            }
        }

        protected Guid? _p_currencyid;
        public virtual Guid? _CurrencyID
        {
            get { return _p_currencyid; }
            set { SendPropertyChanging("_CurrencyID", value);
                  _p_currencyid = value;
                  SendPropertyChanged("_CurrencyID");
            }
        }

        protected Guid? _p_svguserid;
        public virtual Guid? _SvgUserID
        {
            get { return _p_svguserid; }
            set { SendPropertyChanging("_SvgUserID", value);
                  _p_svguserid = value;
                  SendPropertyChanged("_SvgUserID");
            }
        }

        protected bool? _p_hasusersvg;
        public virtual bool? _HasUserSvg
        {
            get { return _p_hasusersvg; }
            set { SendPropertyChanging("_HasUserSvg", value);
                  _p_hasusersvg = value;
                  SendPropertyChanged("_HasUserSvg");
            }
        }

        protected bool? _p_hasappsvg;
        public virtual bool? _HasAppSvg
        {
            get { return _p_hasappsvg; }
            set { SendPropertyChanging("_HasAppSvg", value);
                  _p_hasappsvg = value;
                  SendPropertyChanged("_HasAppSvg");
            }
        }

        protected Guid? _p_svgappid;
        public virtual Guid? _SvgAppID
        {
            get { return _p_svgappid; }
            set { SendPropertyChanging("_SvgAppID", value);
                  _p_svgappid = value;
                  SendPropertyChanged("_SvgAppID");
            }
        }

        /// <summary>
        /// _Version is a plain string with no format enforced here, and IsEqual compares it by
        /// string equality.
        /// </summary>
        protected string _p_version;
        public virtual string _Version
        {
            get { return _p_version; }
            set { SendPropertyChanging("_Version", value);
                  _p_version = value;
                  SendPropertyChanged("_Version");
            }
        }


    #region Base Method

    /// <summary>
    /// Copies every backing field from another instance of this class, bypassing the setters, so no
    /// changing or changed notifications are raised for the copied values.
    /// </summary>
    protected virtual void InternalCopy(TagTemplate_Base existingobject)
    { 
      // A null source leaves this object unchanged.
      if (existingobject == null) { return; }

      _p_id = existingobject._p_id;
      _p_countryid = existingobject._p_countryid;
      _p_name = existingobject._p_name;
      _p_backgroundcolor = existingobject._p_backgroundcolor;
      _p_hastitle = existingobject._p_hastitle;
      _p_subtitle = existingobject._p_subtitle;
      _p_hassubtitle = existingobject._p_hassubtitle;
      _p_fontid = existingobject._p_fontid;
      _p_hasfont = existingobject._p_hasfont;
      _p_logoid = existingobject._p_logoid;
      _p_haslogo = existingobject._p_haslogo;
      _p_logoright = existingobject._p_logoright;
      _p_logoleft = existingobject._p_logoleft;
      _p_hasprice = existingobject._p_hasprice;
      _p_currencyid = existingobject._p_currencyid;
      _p_svguserid = existingobject._p_svguserid;
      _p_hasusersvg = existingobject._p_hasusersvg;
      _p_hasappsvg = existingobject._p_hasappsvg;
      _p_svgappid = existingobject._p_svgappid;
      _p_version = existingobject._p_version;
    }

    /// <summary>
    /// Accepts any ITagTemplate implementation and reads its public properties. Each assignment
    /// goes through a setter, so a full copy raises twenty changing and changed pairs, including
    /// for values that were already equal.
    /// </summary>
    public virtual void Copy(ITagTemplate existingobject)
    {
      if (existingobject == null) { return; }

      _ID = existingobject._ID;
      _CountryID = existingobject._CountryID;
      _Name = existingobject._Name;
      _BackgroundColor = existingobject._BackgroundColor;
      _HasTitle = existingobject._HasTitle;
      _Subtitle = existingobject._Subtitle;
      _HasSubtitle = existingobject._HasSubtitle;
      _FontID = existingobject._FontID;
      _HasFont = existingobject._HasFont;
      _LogoID = existingobject._LogoID;
      _HasLogo = existingobject._HasLogo;
      _LogoRight = existingobject._LogoRight;
      _LogoLeft = existingobject._LogoLeft;
      _HasPrice = existingobject._HasPrice;
      _CurrencyID = existingobject._CurrencyID;
      _SvgUserID = existingobject._SvgUserID;
      _HasUserSvg = existingobject._HasUserSvg;
      _HasAppSvg = existingobject._HasAppSvg;
      _SvgAppID = existingobject._SvgAppID;
      _Version = existingobject._Version;
    }

    /// <summary>
    /// Compares all twenty values with the != operator and returns false at the first difference; a
    /// null argument is never equal.
    /// </summary>
    public virtual bool IsEqual(ITagTemplate existingobject)
    {
      if (existingobject == null) { return false; }

      // Guid? uses the lifted operator: two nulls are equal, while null against any Guid is a
      // difference.
      if (_ID != existingobject._ID) { return false; }
      if (_CountryID != existingobject._CountryID) { return false; }
      // String != compares ordinally and is case-sensitive, so "Red" and "red" differ, and null
      // differs from an empty string.
      if (_Name != existingobject._Name) { return false; }
      if (_BackgroundColor != existingobject._BackgroundColor) { return false; }
      // For bool? flags, null against false is a difference, so an unset flag never matches an
      // explicit false.
      if (_HasTitle != existingobject._HasTitle) { return false; }
      if (_Subtitle != existingobject._Subtitle) { return false; }
      if (_HasSubtitle != existingobject._HasSubtitle) { return false; }
      if (_FontID != existingobject._FontID) { return false; }
      if (_HasFont != existingobject._HasFont) { return false; }
      if (_LogoID != existingobject._LogoID) { return false; }
      if (_HasLogo != existingobject._HasLogo) { return false; }
      if (_LogoRight != existingobject._LogoRight) { return false; }
      if (_LogoLeft != existingobject._LogoLeft) { return false; }
      if (_HasPrice != existingobject._HasPrice) { return false; }
      if (_CurrencyID != existingobject._CurrencyID) { return false; }
      if (_SvgUserID != existingobject._SvgUserID) { return false; }
      if (_HasUserSvg != existingobject._HasUserSvg) { return false; }
      if (_HasAppSvg != existingobject._HasAppSvg) { return false; }
      if (_SvgAppID != existingobject._SvgAppID) { return false; }
      if (_Version != existingobject._Version) { return false; }
      // Reached only when all twenty values matched.
      return true;
    }
    #endregion

  }
}
