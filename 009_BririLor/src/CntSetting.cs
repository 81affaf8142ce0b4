/*
 * Maps one row of the CntSetting table onto an object with sixteen nullable columns. Each column
 * is held in a protected field and exposed through a virtual property whose setter calls
 * SendPropertyChanging before storing the value and SendPropertyChanged after it. Values come in
 * from a DataRow through ParseRow or from a ReaderWrapper through ReadReader, and both paths go
 * through the property setters. Values go out through ToRow, or through BuildDataParams followed
 * by UpdateDataParameters, which fill the named parameters used by the static insert text and
 * update SET text. The copy, compare, row, reader and parameter members each list the same sixteen
 * columns by name, so a column added or renamed in one list has to change in all of them.
 */
using System;
using System.Data;
using PersistentLib;

using System.Xml.Serialization;

namespace BririLor
{
  /// <summary>
  /// CntSetting PersistentObject.
  /// </summary>
  [System.Serializable]
  [Table("CntSetting")]
  public class CntSetting : PersistentTable, ICntSetting
  {
    #region protected member variables declarations

    /// <summary>
    /// Backing fields for the column properties. All are nullable, so null means no value rather
    /// than a default such as false or zero. Within this class, only the property setters and
    /// InternalCopy assign them.
    /// </summary>
    protected Guid? _p_id;
    protected Guid? _p_contentid;
    protected bool? _p_defaultcontent;
    protected bool? _p_tryme;
    protected bool? _p_socialme;
    protected bool? _p_animation;
    protected bool? _p_callassistant;
    protected bool? _p_hidebuttons;
    protected int? _p_firsttouch;
    protected Guid? _p_firsttouchapppacketid;
    protected int? _p_firstpagetimeout;
    protected bool? _p_hdmiinputselected;
    /// <summary>
    /// The Column attribute on its property declares a length of 200, but nothing in this class
    /// checks the length before storing a string here.
    /// </summary>
    protected string _p_firsttouchexternalapp;
    protected bool? _p_isstreamserver;
    protected bool? _p_isstreamslave;
    protected bool? _p_ntpvideosync;

    #endregion

    /// <summary>
    /// PersistentObject Constructor.
    /// </summary>
    public CntSetting()
    {
    }

    #region public properties (columns)

    /// <summary>
    /// Each column property follows the same pattern shown here. The setter does not compare the
    /// old and new values, so assigning the value already held still makes both the changing and
    /// the changed call.
    /// </summary>
    [Column("ID", typeof(Guid?), false)]
    [Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
    public virtual Guid? _ID
    {
      get
      {
        return _p_id;
      }
      set
      {
        // The changing call runs while _p_id still holds the old value, so anything it reaches can
        // see both the old value in the field and the incoming one in the argument. Moving this
        // line below the assignment would lose the old value.
        SendPropertyChanging("_ID", value);

        _p_id = value;
        SendPropertyChanged("_ID");
      }
    }

    [Column("ContentID", typeof(Guid?), false)]
    [Parameter("@ContentID", SqlDbType.UniqueIdentifier, "ContentID")]
    public virtual Guid? _ContentID
    {
      get
      {
        return _p_contentid;
      }
      set
      {
        SendPropertyChanging("_ContentID", value);

        _p_contentid = value;
        SendPropertyChanged("_ContentID");
      }
    }

    [Column("DefaultContent", typeof(bool?), false)]
    [Parameter("@DefaultContent", SqlDbType.Bit, "DefaultContent")]
    public virtual bool? _DefaultContent
    {
      get
      {
        return _p_defaultcontent;
      }
      set
      {
        SendPropertyChanging("_DefaultContent", value);

        _p_defaultcontent = value;
        SendPropertyChanged("_DefaultContent");
      }
    }

    [Column("TryMe", typeof(bool?), false)]
    [Parameter("@TryMe", SqlDbType.Bit, "TryMe")]
    public virtual bool? _TryMe
    {
      get
      {
        return _p_tryme;
      }
      set
      {
        SendPropertyChanging("_TryMe", value);

        _p_tryme = value;
        SendPropertyChanged("_TryMe");
      }
    }

    [Column("SocialMe", typeof(bool?), false)]
    [Parameter("@SocialMe", SqlDbType.Bit, "SocialMe")]
    public virtual bool? _SocialMe
    {
      get
      {
        return _p_socialme;
      }
      set
      {
        SendPropertyChanging("_SocialMe", value);

        _p_socialme = value;
        SendPropertyChanged("_SocialMe");
      }
    }

    [Column("Animation", typeof(bool?), false)]
    [Parameter("@Animation", SqlDbType.Bit, "Animation")]
    public virtual bool? _Animation
    {
      get
      {
        return _p_animation;
      }
      set
      {
        SendPropertyChanging("_Animation", value);

        _p_animation = value;
        SendPropertyChanged("_Animation");
      }
    }

    [Column("CallAssistant", typeof(bool?), false)]
    [Parameter("@CallAssistant", SqlDbType.Bit, "CallAssistant")]
    public virtual bool? _CallAssistant
    {
      get
      {
        return _p_callassistant;
      }
      set
      {
        SendPropertyChanging("_CallAssistant", value);

        _p_callassistant = value;
        SendPropertyChanged("_CallAssistant");
      }
    }

    [Column("HideButtons", typeof(bool?), false)]
    [Parameter("@HideButtons", SqlDbType.Bit, "HideButtons")]
    public virtual bool? _HideButtons
    {
      get
      {
        return _p_hidebuttons;
      }
      set
      {
        SendPropertyChanging("_HideButtons", value);

        _p_hidebuttons = value;
        SendPropertyChanged("_HideButtons");
      }
    }

    /// <summary>
    /// Any int or null is stored as given; the setter applies no range check.
    /// </summary>
    [Column("FirstTouch", typeof(int?), false)]
    [Parameter("@FirstTouch", SqlDbType.Int, "FirstTouch")]
    public virtual int? _FirstTouch
    {
      get
      {
        return _p_firsttouch;
      }
      set
      {
        SendPropertyChanging("_FirstTouch", value);

        _p_firsttouch = value;
        SendPropertyChanged("_FirstTouch");
      }
    }

    [Column("FirstTouchAppPacketID", typeof(Guid?), false)]
    [Parameter("@FirstTouchAppPacketID", SqlDbType.UniqueIdentifier, "FirstTouchAppPacketID")]
    public virtual Guid? _FirstTouchAppPacketID
    {
      get
      {
        return _p_firsttouchapppacketid;
      }
      set
      {
        SendPropertyChanging("_FirstTouchAppPacketID", value);

        _p_firsttouchapppacketid = value;
        SendPropertyChanged("_FirstTouchAppPacketID");
      }
    }

    /// <summary>
    /// The setter accepts any int, including zero or negative numbers, as well as null; no bounds
    /// are enforced here.
    /// </summary>
    [Column("FirstPageTimeout", typeof(int?), false)]
    [Parameter("@FirstPageTimeout", SqlDbType.Int, "FirstPageTimeout")]
    public virtual int? _FirstPageTimeout
    {
      get
      {
        return _p_firstpagetimeout;
      }
      set
      {
        SendPropertyChanging("_FirstPageTimeout", value);

        _p_firstpagetimeout = value;
        SendPropertyChanged("_FirstPageTimeout");
      }
    }

    [Column("HdmiInputSelected", typeof(bool?), false)]
    [Parameter("@HdmiInputSelected", SqlDbType.Bit, "HdmiInputSelected")]
    public virtual bool? _HdmiInputSelected
    {
      get
      {
        return _p_hdmiinputselected;
      }
      set
      {
        SendPropertyChanging("_HdmiInputSelected", value);

        _p_hdmiinputselected = value;
        SendPropertyChanged("_HdmiInputSelected");
      }
    }

    /// <summary>
    /// Strings longer than the declared 200 characters pass through the setter unchanged.
    /// </summary>
    [Column("FirstTouchExternalApp", typeof(string), 200)]
    [Parameter("@FirstTouchExternalApp", SqlDbType.NVarChar, 200, "FirstTouchExternalApp")]
    public virtual string _FirstTouchExternalApp
    {
      get
      {
        return _p_firsttouchexternalapp;
      }
      set
      {
        SendPropertyChanging("_FirstTouchExternalApp", value);

        _p_firsttouchexternalapp = value;
        SendPropertyChanged("_FirstTouchExternalApp");
      }
    }

    [Column("IsStreamServer", typeof(bool?), false)]
    [Parameter("@IsStreamServer", SqlDbType.Bit, "IsStreamServer")]
    public virtual bool? _IsStreamServer
    {
      get
      {
        return _p_isstreamserver;
      }
      set
      {
        SendPropertyChanging("_IsStreamServer", value);

        _p_isstreamserver = value;
        SendPropertyChanged("_IsStreamServer");
      }
    }

    [Column("IsStreamSlave", typeof(bool?), false)]
    [Parameter("@IsStreamSlave", SqlDbType.Bit, "IsStreamSlave")]
    public virtual bool? _IsStreamSlave
    {
      get
      {
        return _p_isstreamslave;
      }
      set
      {
        SendPropertyChanging("_IsStreamSlave", value);

        _p_isstreamslave = value;
        SendPropertyChanged("_IsStreamSlave");
      }
    }

    [Column("NtpVideoSync", typeof(bool?), false)]
    [Parameter("@NtpVideoSync", SqlDbType.Bit, "NtpVideoSync")]
    public virtual bool? _NtpVideoSync
    {
      get
      {
        return _p_ntpvideosync;
      }
      set
      {
        SendPropertyChanging("_NtpVideoSync", value);

        _p_ntpvideosync = value;
        SendPropertyChanged("_NtpVideoSync");
      }
    }

    #endregion

    #region public properties

    /// <summary>
    /// Returns the same name as the Table attribute on the class, so a rename has to change both,
    /// as well as the table name inside DefaultInsertQuery.
    /// </summary>
    public override string PhysicalTableName
    {
      get { return "CntSetting"; }
    }

    /// <summary>
    /// Every instance returns the one static DefaultInsertQuery text; the values come only from the
    /// parameters.
    /// </summary>
    public override string InsertCommandText
    {
      get { return DefaultInsertQuery; }
    }

    /// <summary>
    /// Holds only the comma-separated column assignments, with no UPDATE keyword and no WHERE
    /// clause.
    /// </summary>
    public override string UpdateCommandSetText
    {
      get { return DefaultUpdateSetQuery; }
    }

    #endregion

    #region InternalCopy Methods

    /// <summary>
    /// Copies the sixteen fields directly, so unlike Copy(ICntSetting) it triggers no
    /// SendPropertyChanging or SendPropertyChanged calls. A null source returns at once and leaves
    /// every field as it was.
    /// </summary>
    protected virtual void InternalCopy(CntSetting existingobject)
    {
      if (existingobject == null)
        return;

      _p_id = existingobject._p_id;
      _p_contentid = existingobject._p_contentid;
      _p_defaultcontent = existingobject._p_defaultcontent;
      _p_tryme = existingobject._p_tryme;
      _p_socialme = existingobject._p_socialme;
      _p_animation = existingobject._p_animation;
      _p_callassistant = existingobject._p_callassistant;
      _p_hidebuttons = existingobject._p_hidebuttons;
      _p_firsttouch = existingobject._p_firsttouch;
      _p_firsttouchapppacketid = existingobject._p_firsttouchapppacketid;
      _p_firstpagetimeout = existingobject._p_firstpagetimeout;
      _p_hdmiinputselected = existingobject._p_hdmiinputselected;
      _p_firsttouchexternalapp = existingobject._p_firsttouchexternalapp;
      _p_isstreamserver = existingobject._p_isstreamserver;
      _p_isstreamslave = existingobject._p_isstreamslave;
      _p_ntpvideosync = existingobject._p_ntpvideosync;
    }

    /// <summary>
    /// Copy Method.
    /// </summary>
    public virtual void Copy(ICntSetting existingobject)
    {
      // Assigns through the property setters, so each of the sixteen properties makes its change
      // calls even when the value is the same. A null source returns without touching anything.
      if (existingobject == null)
        return;
      _ID = existingobject._ID;
      _ContentID = existingobject._ContentID;
      _DefaultContent = existingobject._DefaultContent;
      _TryMe = existingobject._TryMe;
      _SocialMe = existingobject._SocialMe;
      _Animation = existingobject._Animation;
      _CallAssistant = existingobject._CallAssistant;
      _HideButtons = existingobject._HideButtons;
      _FirstTouch = existingobject._FirstTouch;
      _FirstTouchAppPacketID = existingobject._FirstTouchAppPacketID;
      _FirstPageTimeout = existingobject._FirstPageTimeout;
      _HdmiInputSelected = existingobject._HdmiInputSelected;
      _FirstTouchExternalApp = existingobject._FirstTouchExternalApp;
      _IsStreamServer = existingobject._IsStreamServer;
      _IsStreamSlave = existingobject._IsStreamSlave;
      _NtpVideoSync = existingobject._NtpVideoSync;

    }

    /// <summary>
    /// Compares the properties in declaration order and returns false at the first difference. The
    /// nullable operators treat two nulls as equal and null as different from any value: both
    /// _FirstTouch null gives equal, while null against 0 gives not equal. A null argument returns
    /// false.
    /// </summary>
    public virtual bool IsEqual(ICntSetting existingobject)
    {
      if (existingobject == null)
        return false;
      if (this._ID != existingobject._ID)
        return false;

      if (this._ContentID != existingobject._ContentID)
        return false;

      if (this._DefaultContent != existingobject._DefaultContent)
        return false;

      if (this._TryMe != existingobject._TryMe)
        return false;

      if (this._SocialMe != existingobject._SocialMe)
        return false;

      if (this._Animation != existingobject._Animation)
        return false;

      if (this._CallAssistant != existingobject._CallAssistant)
        return false;

      if (this._HideButtons != existingobject._HideButtons)
        return false;

      if (this._FirstTouch != existingobject._FirstTouch)
        return false;

      if (this._FirstTouchAppPacketID != existingobject._FirstTouchAppPacketID)
        return false;

      if (this._FirstPageTimeout != existingobject._FirstPageTimeout)
        return false;

      if (this._HdmiInputSelected != existingobject._HdmiInputSelected)
        return false;

      // String inequality here compares contents ordinally and is case-sensitive, so "abc" against
      // "ABC" returns false, and null against an empty string also returns false.
      if (this._FirstTouchExternalApp != existingobject._FirstTouchExternalApp)
        return false;

      if (this._IsStreamServer != existingobject._IsStreamServer)
        return false;

      if (this._IsStreamSlave != existingobject._IsStreamSlave)
        return false;

      if (this._NtpVideoSync != existingobject._NtpVideoSync)
        return false;

      return true;

    }

    #endregion

    #region ParseRow Method

    /// <summary>
    /// Reads each column by its mixed-case name through GetRowValue and assigns it through the
    /// setters. Each cast succeeds only if GetRowValue returns null or a boxed value of exactly
    /// that type. For example, a boxed int works for _FirstTouch, but a boxed long would throw
    /// InvalidCastException.
    /// </summary>
    public override void ParseRow(DataRow row)
    {
      _ID = (Guid?)GetRowValue(row, "ID");
      _ContentID = (Guid?)GetRowValue(row, "ContentID");
      _DefaultContent = (bool?)GetRowValue(row, "DefaultContent");
      _TryMe = (bool?)GetRowValue(row, "TryMe");
      _SocialMe = (bool?)GetRowValue(row, "SocialMe");
      _Animation = (bool?)GetRowValue(row, "Animation");
      _CallAssistant = (bool?)GetRowValue(row, "CallAssistant");
      _HideButtons = (bool?)GetRowValue(row, "HideButtons");
      _FirstTouch = (int?)GetRowValue(row, "FirstTouch");
      _FirstTouchAppPacketID = (Guid?)GetRowValue(row, "FirstTouchAppPacketID");
      _FirstPageTimeout = (int?)GetRowValue(row, "FirstPageTimeout");
      _HdmiInputSelected = (bool?)GetRowValue(row, "HdmiInputSelected");
      _FirstTouchExternalApp = (string)GetRowValue(row, "FirstTouchExternalApp");
      _IsStreamServer = (bool?)GetRowValue(row, "IsStreamServer");
      _IsStreamSlave = (bool?)GetRowValue(row, "IsStreamSlave");
      _NtpVideoSync = (bool?)GetRowValue(row, "NtpVideoSync");

    }

    #endregion

    #region ReadReader Method

    /// <summary>
    /// Fills the item argument, not this instance, so item must be a CntSetting or the first cast
    /// throws InvalidCastException. The field keys are upper-case forms of the column names, unlike
    /// the mixed-case names used in ParseRow. The same exact-type rule applies to each cast.
    /// </summary>
    public override void ReadReader(PersistentObject item, ReaderWrapper reader)
    {
      ((CntSetting)item)._ID = (Guid?)reader.GetField("ID");
      ((CntSetting)item)._ContentID = (Guid?)reader.GetField("CONTENTID");
      ((CntSetting)item)._DefaultContent = (bool?)reader.GetField("DEFAULTCONTENT");
      ((CntSetting)item)._TryMe = (bool?)reader.GetField("TRYME");
      ((CntSetting)item)._SocialMe = (bool?)reader.GetField("SOCIALME");
      ((CntSetting)item)._Animation = (bool?)reader.GetField("ANIMATION");
      ((CntSetting)item)._CallAssistant = (bool?)reader.GetField("CALLASSISTANT");
      ((CntSetting)item)._HideButtons = (bool?)reader.GetField("HIDEBUTTONS");
      ((CntSetting)item)._FirstTouch = (int?)reader.GetField("FIRSTTOUCH");
      ((CntSetting)item)._FirstTouchAppPacketID = (Guid?)reader.GetField("FIRSTTOUCHAPPPACKETID");
      ((CntSetting)item)._FirstPageTimeout = (int?)reader.GetField("FIRSTPAGETIMEOUT");
      ((CntSetting)item)._HdmiInputSelected = (bool?)reader.GetField("HDMIINPUTSELECTED");
      ((CntSetting)item)._FirstTouchExternalApp = (string)reader.GetField("FIRSTTOUCHEXTERNALAPP");
      ((CntSetting)item)._IsStreamServer = (bool?)reader.GetField("ISSTREAMSERVER");
      ((CntSetting)item)._IsStreamSlave = (bool?)reader.GetField("ISSTREAMSLAVE");
      ((CntSetting)item)._NtpVideoSync = (bool?)reader.GetField("NTPVIDEOSYNC");

    }

    #endregion

    #region ToRow Method

    /// <summary>
    /// BeforeToRow runs before any column is written and AfterToRow after all sixteen, so those
    /// hooks bracket the writes. The same row object that was passed in is returned.
    /// </summary>
    public override DataRow ToRow(DataRow row)
    {
      BeforeToRow(row);

      SetRowValue(row, "ID", _ID);
      SetRowValue(row, "ContentID", _ContentID);
      SetRowValue(row, "DefaultContent", _DefaultContent);
      SetRowValue(row, "TryMe", _TryMe);
      SetRowValue(row, "SocialMe", _SocialMe);
      SetRowValue(row, "Animation", _Animation);
      SetRowValue(row, "CallAssistant", _CallAssistant);
      SetRowValue(row, "HideButtons", _HideButtons);
      SetRowValue(row, "FirstTouch", _FirstTouch);
      SetRowValue(row, "FirstTouchAppPacketID", _FirstTouchAppPacketID);
      SetRowValue(row, "FirstPageTimeout", _FirstPageTimeout);
      SetRowValue(row, "HdmiInputSelected", _HdmiInputSelected);
      SetRowValue(row, "FirstTouchExternalApp", _FirstTouchExternalApp);
      SetRowValue(row, "IsStreamServer", _IsStreamServer);
      SetRowValue(row, "IsStreamSlave", _IsStreamSlave);
      SetRowValue(row, "NtpVideoSync", _NtpVideoSync);

      AfterToRow(row);

      return row;
    }

    #endregion

    #region BuildDataParams and UpdateDataParams

    /// <summary>
    /// Replaces DataParams with a new dictionary on every call, so parameters added earlier are
    /// discarded. Each parameter gets only its name, SQL type and SourceColumn here. Values are set
    /// separately by UpdateDataParameters under the same keys.
    /// </summary>
    public override void BuildDataParams()
    {
      DataParams = new SqlParamDictionary();

      IDbDataParameter paramID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
      paramID.SourceColumn = "ID";
      DataParams.Add("@ID", paramID);

      IDbDataParameter paramContentID = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
      paramContentID.SourceColumn = "ContentID";
      DataParams.Add("@ContentID", paramContentID);

      IDbDataParameter paramDefaultContent = SqlFactory.CreateParam("@DefaultContent", SqlDbType.Bit);
      paramDefaultContent.SourceColumn = "DefaultContent";
      DataParams.Add("@DefaultContent", paramDefaultContent);

      IDbDataParameter paramTryMe = SqlFactory.CreateParam("@TryMe", SqlDbType.Bit);
      paramTryMe.SourceColumn = "TryMe";
      DataParams.Add("@TryMe", paramTryMe);

      IDbDataParameter paramSocialMe = SqlFactory.CreateParam("@SocialMe", SqlDbType.Bit);
      paramSocialMe.SourceColumn = "SocialMe";
      DataParams.Add("@SocialMe", paramSocialMe);

      IDbDataParameter paramAnimation = SqlFactory.CreateParam("@Animation", SqlDbType.Bit);
      paramAnimation.SourceColumn = "Animation";
      DataParams.Add("@Animation", paramAnimation);

      IDbDataParameter paramCallAssistant = SqlFactory.CreateParam("@CallAssistant", SqlDbType.Bit);
      paramCallAssistant.SourceColumn = "CallAssistant";
      DataParams.Add("@CallAssistant", paramCallAssistant);

      IDbDataParameter paramHideButtons = SqlFactory.CreateParam("@HideButtons", SqlDbType.Bit);
      paramHideButtons.SourceColumn = "HideButtons";
      DataParams.Add("@HideButtons", paramHideButtons);

      IDbDataParameter paramFirstTouch = SqlFactory.CreateParam("@FirstTouch", SqlDbType.Int);
      paramFirstTouch.SourceColumn = "FirstTouch";
      DataParams.Add("@FirstTouch", paramFirstTouch);

      IDbDataParameter paramFirstTouchAppPacketID = SqlFactory.CreateParam("@FirstTouchAppPacketID", SqlDbType.UniqueIdentifier);
      paramFirstTouchAppPacketID.SourceColumn = "FirstTouchAppPacketID";
      DataParams.Add("@FirstTouchAppPacketID", paramFirstTouchAppPacketID);

      IDbDataParameter paramFirstPageTimeout = SqlFactory.CreateParam("@FirstPageTimeout", SqlDbType.Int);
      paramFirstPageTimeout.SourceColumn = "FirstPageTimeout";
      DataParams.Add("@FirstPageTimeout", paramFirstPageTimeout);

      IDbDataParameter paramHdmiInputSelected = SqlFactory.CreateParam("@HdmiInputSelected", SqlDbType.Bit);
      paramHdmiInputSelected.SourceColumn = "HdmiInputSelected";
      DataParams.Add("@HdmiInputSelected", paramHdmiInputSelected);

      IDbDataParameter paramFirstTouchExternalApp = SqlFactory.CreateParam("@FirstTouchExternalApp", SqlDbType.NVarChar);
      paramFirstTouchExternalApp.SourceColumn = "FirstTouchExternalApp";
      DataParams.Add("@FirstTouchExternalApp", paramFirstTouchExternalApp);

      IDbDataParameter paramIsStreamServer = SqlFactory.CreateParam("@IsStreamServer", SqlDbType.Bit);
      paramIsStreamServer.SourceColumn = "IsStreamServer";
      DataParams.Add("@IsStreamServer", paramIsStreamServer);

      IDbDataParameter paramIsStreamSlave = SqlFactory.CreateParam("@IsStreamSlave", SqlDbType.Bit);
      paramIsStreamSlave.SourceColumn = "IsStreamSlave";
      DataParams.Add("@IsStreamSlave", paramIsStreamSlave);

      IDbDataParameter paramNtpVideoSync = SqlFactory.CreateParam("@NtpVideoSync", SqlDbType.Bit);
      paramNtpVideoSync.SourceColumn = "NtpVideoSync";
      DataParams.Add("@NtpVideoSync", paramNtpVideoSync);

    }

    /// <summary>
    /// Writes the current property values into the given list under the sixteen keys that
    /// BuildDataParams adds. The list is a parameter, so it need not be DataParams itself. The keys
    /// must match the placeholders in DefaultInsertQuery and DefaultUpdateSetQuery.
    /// </summary>
    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
      SetParameterValue(paramlist, "@ID", _ID);
      SetParameterValue(paramlist, "@ContentID", _ContentID);
      SetParameterValue(paramlist, "@DefaultContent", _DefaultContent);
      SetParameterValue(paramlist, "@TryMe", _TryMe);
      SetParameterValue(paramlist, "@SocialMe", _SocialMe);
      SetParameterValue(paramlist, "@Animation", _Animation);
      SetParameterValue(paramlist, "@CallAssistant", _CallAssistant);
      SetParameterValue(paramlist, "@HideButtons", _HideButtons);
      SetParameterValue(paramlist, "@FirstTouch", _FirstTouch);
      SetParameterValue(paramlist, "@FirstTouchAppPacketID", _FirstTouchAppPacketID);
      SetParameterValue(paramlist, "@FirstPageTimeout", _FirstPageTimeout);
      SetParameterValue(paramlist, "@HdmiInputSelected", _HdmiInputSelected);
      SetParameterValue(paramlist, "@FirstTouchExternalApp", _FirstTouchExternalApp);
      SetParameterValue(paramlist, "@IsStreamServer", _IsStreamServer);
      SetParameterValue(paramlist, "@IsStreamSlave", _IsStreamSlave);
      SetParameterValue(paramlist, "@NtpVideoSync", _NtpVideoSync);

    }

    #endregion

    #region Static Fields

    /// <summary>
    /// The column list and the placeholder list appear in the same order, one placeholder per
    /// column. Each placeholder name matches a key added in BuildDataParams.
    /// </summary>
    protected static string DefaultInsertQuery =
"Insert into CntSetting (" +
" ID, ContentID, DefaultContent, TryMe, SocialMe, Animation, CallAssistant, HideButtons, FirstTouch, FirstTouchAppPacketID, FirstPageTimeout, HdmiInputSelected, FirstTouchExternalApp, IsStreamServer, IsStreamSlave, NtpVideoSync" +
") Values (" +
" @ID, @ContentID, @DefaultContent, @TryMe, @SocialMe, @Animation, @CallAssistant, @HideButtons, @FirstTouch, @FirstTouchAppPacketID, @FirstPageTimeout, @HdmiInputSelected, @FirstTouchExternalApp, @IsStreamServer, @IsStreamSlave, @NtpVideoSync"+
" )";

    protected static string DefaultUpdateSetQuery =
          "ID = @ID, ContentID = @ContentID, DefaultContent = @DefaultContent, TryMe = @TryMe, SocialMe = @SocialMe, Animation = @Animation, CallAssistant = @CallAssistant, HideButtons = @HideButtons, FirstTouch = @FirstTouch, FirstTouchAppPacketID = @FirstTouchAppPacketID, FirstPageTimeout = @FirstPageTimeout, HdmiInputSelected = @HdmiInputSelected, FirstTouchExternalApp = @FirstTouchExternalApp, IsStreamServer = @IsStreamServer, IsStreamSlave = @IsStreamSlave, NtpVideoSync = @NtpVideoSync" +
"";

    /// <summary>
    /// Names mirror the sixteen column properties in declaration order, so the underlying values
    /// run from 0 for _ID to 15 for _NtpVideoSync. Inserting a member shifts the values of every
    /// member after it.
    /// </summary>
    public enum Fields
    {
      _ID,
      _ContentID,
      _DefaultContent,
      _TryMe,
      _SocialMe,
      _Animation,
      _CallAssistant,
      _HideButtons,
      _FirstTouch,
      _FirstTouchAppPacketID,
      _FirstPageTimeout,
      _HdmiInputSelected,
      _FirstTouchExternalApp,
      _IsStreamServer,
      _IsStreamSlave,
      _NtpVideoSync,
    }
    #endregion


    #region Public Clone Methods

    /// <summary>
    /// Copy Method.
    /// </summary>
    public virtual void Copy(CntSetting existingobject)
    {
      // InitializeObject receives the source first, and only then are the column values copied.
      // The cast is needed to select the ICntSetting overload: without it, the call would resolve
      // to this same overload and recurse until the stack overflows.
      InitializeObject(existingobject);
      Copy((ICntSetting)existingobject);
    }

    /// <summary>
    /// Copy Method.
    /// </summary>
    public virtual CntSetting Copy()
    {
      // Because this is a CntSetting, Copy(this) resolves to Copy(CntSetting), so the new instance
      // gets both InitializeObject and the sixteen column values.
      CntSetting copiedobject = new CntSetting();
      copiedobject.Copy(this);
      return copiedobject;
    }

    /// <summary>
    /// Copy Method.
    /// </summary>
    public virtual T Copy<T>() where T : CntSetting, new()
    {
      // Copy(this) calls the virtual Copy(CntSetting) on the new T. Fields declared only in T are
      // therefore copied only if T overrides that overload; otherwise they keep whatever the
      // parameterless constructor set.
      T copiedobject = new T();
      copiedobject.Copy(this);
      return copiedobject;
    }
    #endregion

    #region XML Methods

    /// <summary>
    /// Builds a new XmlSerializer for the CntSetting type on every call, and has no access
    /// modifier, so it is private to this class.
    /// </summary>
    XmlSerializer GetXmlSerializer()
    {
      return new XmlSerializer(typeof(CntSetting));
    }
    #endregion

    #region GenCode2015 Compliance

    /// <summary>
    /// Copies the column values only, without the InitializeObject call that Copy(CntSetting)
    /// makes. A null argument passes through the cast and Copy then returns early. An object that
    /// does not implement ICntSetting throws InvalidCastException.
    /// </summary>
    public override void CopyDataFrom(PersistentObject existing)
    {
      Copy((ICntSetting)existing);
    }
    /// <summary>
    /// InitializeObject(this) runs here, and existing.Copy(this) then resolves to Copy(CntSetting),
    /// which calls InitializeObject with the same source again before copying the sixteen values.
    /// </summary>
    public override PersistentObject GetCopy()
    {
      var existing = new CntSetting();
      existing.InitializeObject(this);
      existing.Copy(this);
      return existing;
    }
    /// <summary>
    /// A null argument casts to null and the overload returns false. An object that does not
    /// implement ICntSetting throws InvalidCastException from the cast.
    /// </summary>
    public override bool IsEqual(PersistentObject copy)
    {
      return IsEqual((ICntSetting)copy);
    }

    #endregion
  }
}
