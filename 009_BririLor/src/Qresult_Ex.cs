/*
 * Maps rows of the Qresult table onto objects and provides static finders, a time-window query and
 * a bulk delete over that table. Each static finder builds a throwaway prototype instance, sets
 * its SqlFactory and key fields, and hands SelectList or SelectSingleRow three things: a SQL
 * string, a parameter builder bound to that prototype, and ReadReader_ALL, which fills each result
 * by column ordinal. Branch and device references load lazily from their id properties: changing
 * an id marks the reference unresolved, and the next read fetches it through the SqlFactory. Start
 * and End are extra values that are not in the selected column list; they carry a query window
 * through the data-parameter and row-parsing overrides. Update and Delete wrap the base calls with
 * before and after events and use the ID primary-key clause.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PersistentLib;

namespace BririLor
{
  /// <summary>
  /// Concrete serializable class that maps database table 'Qresult'
  /// </summary>
  [Serializable]
  public class Qresult_Ex : Qresult
  {
    #region Accessors and Properties

    #region Branch

    // member variable
    protected Branch_Ex _p_MyBranch;

    /// <summary>
    /// True means _p_MyBranch already reflects _BranchID, so the getter will not query. It starts
    /// true, so no fetch happens until _BranchID is assigned a different value, as the row readers
    /// do when they load a row.
    /// </summary>
    private bool _MyBranchResolved = true;

    // accessors
    //
    // NOTE:  _MyBranch is set to NULL to ensure a fresh
    //        copy is fetched upon NEXT usage.
    [XmlIgnore]
    [JsonIgnore]
    public virtual Branch_Ex _MyBranch
    {
      // With no id there is nothing to load, so null is returned even if a branch object was
      // assigned earlier. When the reference is unresolved and a factory is present, the branch is
      // fetched once by id and cached. Without a factory, the cached value, possibly null, is
      // returned and the flag stays false, so a later read with a factory still fetches.
      get
      {
        if (_BranchID == null)
          return null;
        if (!_MyBranchResolved && this.SqlFactory != null)
        {
          _p_MyBranch = Branch_Ex.Find(this.SqlFactory, (Guid)_BranchID);
          _MyBranchResolved = true;
          // Raised only after a real fetch, not on reads that return the cached object.
          SendPropertyResolved("_MyBranch");
        }
        return _p_MyBranch;
      }
      // Assigning a non-null object marks it resolved, so no fetch will replace it. Assigning null
      // marks it unresolved, so the next read reloads from _BranchID. Assigning the current
      // reference again does nothing and raises no events.
      set
      {
        if (value != _p_MyBranch)
        {
          SendPropertyChanging("_MyBranch");
          if (value == null)
          {
            _MyBranchResolved = false;
          }
          else
          {
            _MyBranchResolved = true;
          }
          _p_MyBranch = value;
          SendPropertyChanged("_MyBranch");
        }
      }
    }

    #endregion

    #region Device

    // member variable
    protected Device_Ex _p_MyDevice;

    /// <summary>
    /// Same role as _MyBranchResolved, for _p_MyDevice and _DeviceID.
    /// </summary>
    private bool _MyDeviceResolved = true;

    // accessors
    //
    // NOTE:  _MyDevice is set to NULL to ensure a fresh
    //        copy is fetched upon NEXT usage.
    [XmlIgnore]
    [JsonIgnore]
    public virtual Device_Ex _MyDevice
    {
      // Mirrors the _MyBranch getter: it returns null without _DeviceID, otherwise it does a
      // one-time fetch through Device_Ex.Find when unresolved and a factory exists.
      get
      {
        if (_DeviceID == null)
          return null;
        if (!_MyDeviceResolved && this.SqlFactory != null)
        {
          _p_MyDevice = Device_Ex.Find(this.SqlFactory, (Guid)_DeviceID);
          _MyDeviceResolved = true;
          SendPropertyResolved("_MyDevice");
        }
        return _p_MyDevice;
      }
      // Mirrors the _MyBranch setter: null leaves the reference unresolved for reloading, and a
      // non-null object is kept as resolved.
      set
      {
        if (value != _p_MyDevice)
        {
          SendPropertyChanging("_MyDevice");
          if (value == null)
          {
            _MyDeviceResolved = false;
          }
          else
          {
            _MyDeviceResolved = true;
          }
          _p_MyDevice = value;
          SendPropertyChanged("_MyDevice");
        }
      }
    }

    #endregion

    #region BranchID

    // overrides
    [Column("BranchID", typeof(System.Nullable<System.Guid>), false)]
    [Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
    public override System.Nullable<System.Guid> _BranchID
    {
      get
      {
        return base._BranchID;
      }
      // On a real change, the flag is cleared before _MyBranch is nulled because the _MyBranch
      // setter does nothing when _p_MyBranch is already null; clearing it here guarantees a
      // refetch for the new id. Example: a row with no loaded branch gets _BranchID set to G.
      // _p_MyBranch stays null but the flag is false, so the next _MyBranch read calls
      // Branch_Ex.Find(sf, G).
      set
      {
        if (base._BranchID != value)
        {
          _MyBranchResolved = false;
          base._BranchID = value;
          _MyBranch = null;
          // Raised even when the _MyBranch setter raised nothing, so listeners see the reference
          // change whenever the id changes.
          SendPropertyChanged("_MyBranch");
        }
      }
    }

    #endregion

    #region DeviceID

    // overrides
    [Column("DeviceID", typeof(System.Nullable<System.Guid>), false)]
    [Parameter("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
    public override System.Nullable<System.Guid> _DeviceID
    {
      get
      {
        return base._DeviceID;
      }
      // Same sequence as the _BranchID setter: clear the flag, store the id, drop the cached
      // device, then notify, so the next _MyDevice read fetches for the new id.
      set
      {
        if (base._DeviceID != value)
        {
          _MyDeviceResolved = false;
          base._DeviceID = value;
          _MyDevice = null;
          SendPropertyChanged("_MyDevice");
        }
      }
    }

    #endregion

    #region Start

    // member variable
    protected System.Nullable<System.DateTime> _p_start;

    /// <summary>
    /// Unlike the id properties, this setter raises its events on every assignment, even when the
    /// value is unchanged. It holds the lower bound of the GetWithTimeSpan window.
    /// </summary>
    public virtual System.Nullable<System.DateTime> _Start
    {
      get
      {
        return _p_start;
      }
      set
      {
        SendPropertyChanging("_Start", value);
        _p_start = value;
        SendPropertyChanged("_Start");
      }
    }

    #endregion

    #region End

    // member variable
    protected System.Nullable<System.DateTime> _p_end;

    /// <summary>
    /// Upper bound of the GetWithTimeSpan window; the query's BETWEEN includes this value.
    /// </summary>
    public virtual System.Nullable<System.DateTime> _End
    {
      get
      {
        return _p_end;
      }
      set
      {
        SendPropertyChanging("_End", value);
        _p_end = value;
        SendPropertyChanged("_End");
      }
    }

    #endregion

    /// <summary>
    /// The row identity exposed to the persistence base is the primary-key ID, a nullable Guid.
    /// </summary>
    public override object RowID
    {
      get
      {
        return _ID;
    }
    }

    #endregion

    #region Constructor(s)

    public Qresult_Ex() : base() { }

    #endregion

    #region Event Registration

    /// <summary>
    /// These four events are raised only by the Update and Delete overrides at the end of this
    /// class, and they take no arguments.
    /// </summary>
    public event UpdateNotification On_Updating;

    public event UpdateNotification On_Updated;

    public event UpdateNotification On_Deleting;

    public event UpdateNotification On_Deleted;

    #endregion

    #region Query provider block

    #region Params_

    /// <summary>
    /// SelectAll has no parameters to fill, so this body is empty.
    /// </summary>
    public virtual void UpdateParams_(SqlParamDictionary paramlist)
    {
    }

    #endregion

    #region  FindAll

    /// <summary>
    /// The column order here defines ordinals 0 to 10, which ReadReader_ALL and ParseRow_ALL read;
    /// changing the order means changing both methods.
    /// </summary>
    private static string SelectAll =
      "Select Qresult.ID, Qresult.QuestionnarieID, Qresult.AnswerID, Qresult.BranchID, Qresult.PositionID, Qresult.DeviceID, Qresult.FreeComment, Qresult.Timestamp, Qresult.Count, Qresult.Gender, Qresult.Age from Qresult ";

    /// <summary>
    /// Loads every row with no filter; BuildParams_ supplies an empty parameter list.
    /// </summary>
    public static List<Qresult_Ex> FindAll(ISqlFactory sf)
    {
      Qresult_Ex p = new Qresult_Ex();
      p.SqlFactory = sf;
      List<Qresult_Ex> list = p.SelectList<Qresult_Ex>(SelectAll, p.BuildParams_, ReadReader_ALL);
      return list;
    }

    /// <summary>
    /// Fills a Qresult_Ex from a DataRow using the same ordinals as ReadReader_ALL. Assigning
    /// _BranchID and _DeviceID goes through their overrides, so a changed id leaves the reference
    /// unresolved for lazy loading.
    /// </summary>
    private static void ParseRow_ALL(PersistentObject item, DataRow row)
    {
      ((Qresult_Ex)item)._ID = (System.Nullable<System.Guid>)GetRowValue(row, 0);
      ((Qresult_Ex)item)._QuestionnarieID = (System.Nullable<System.Guid>)GetRowValue(row, 1);
      ((Qresult_Ex)item)._AnswerID = (System.Nullable<System.Guid>)GetRowValue(row, 2);
      ((Qresult_Ex)item)._BranchID = (System.Nullable<System.Guid>)GetRowValue(row, 3);
      ((Qresult_Ex)item)._PositionID = (System.Nullable<System.Guid>)GetRowValue(row, 4);
      ((Qresult_Ex)item)._DeviceID = (System.Nullable<System.Guid>)GetRowValue(row, 5);
      ((Qresult_Ex)item)._FreeComment = (System.String)GetRowValue(row, 6);
      ((Qresult_Ex)item)._Timestamp = (System.Nullable<System.DateTime>)GetRowValue(row, 7);
      ((Qresult_Ex)item)._Count = (System.Nullable<System.Int32>)GetRowValue(row, 8);
      ((Qresult_Ex)item)._Gender = (System.String)GetRowValue(row, 9);
      ((Qresult_Ex)item)._Age = (System.String)GetRowValue(row, 10);
    }

    /// <summary>
    /// Every finder here uses this reader. It reads by ordinal, so queries built on Select * depend
    /// on the table's column order matching SelectAll. Each cast requires the field to come back as
    /// null or the matching type. It does not set _Start or _End.
    /// </summary>
    private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
    {
      ((Qresult_Ex)item)._ID = (System.Nullable<System.Guid>)reader.GetField(0);
      ((Qresult_Ex)item)._QuestionnarieID = (System.Nullable<System.Guid>)reader.GetField(1);
      ((Qresult_Ex)item)._AnswerID = (System.Nullable<System.Guid>)reader.GetField(2);
      ((Qresult_Ex)item)._BranchID = (System.Nullable<System.Guid>)reader.GetField(3);
      ((Qresult_Ex)item)._PositionID = (System.Nullable<System.Guid>)reader.GetField(4);
      ((Qresult_Ex)item)._DeviceID = (System.Nullable<System.Guid>)reader.GetField(5);
      ((Qresult_Ex)item)._FreeComment = (System.String)reader.GetField(6);
      ((Qresult_Ex)item)._Timestamp = (System.Nullable<System.DateTime>)reader.GetField(7);
      ((Qresult_Ex)item)._Count = (System.Nullable<System.Int32>)reader.GetField(8);
      ((Qresult_Ex)item)._Gender = (System.String)reader.GetField(9);
      ((Qresult_Ex)item)._Age = (System.String)reader.GetField(10);
    }

    #endregion

    #region  FindBy_ID

    private static string SelectBy_ID =
      "Select Qresult.ID, Qresult.QuestionnarieID, Qresult.AnswerID, Qresult.BranchID, Qresult.PositionID, Qresult.DeviceID, Qresult.FreeComment, Qresult.Timestamp, Qresult.Count, Qresult.Gender, Qresult.Age from Qresult where ID = @ID ";

    public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
    {
      SetParameterValue(paramlist, "@ID", _ID);
    }

    /// <summary>
    /// Returns the row whose ID matches. The prototype's _ID must be set before SelectSingleRow
    /// because BuildParams__ID reads it when the parameters are built.
    /// </summary>
    public static Qresult_Ex Find(ISqlFactory sf, System.Guid id)
    {
      Qresult_Ex p = new Qresult_Ex();
      p.SqlFactory = sf;
      p._ID = new System.Nullable<System.Guid>(id);
      Qresult_Ex f = p.SelectSingleRow<Qresult_Ex>(SelectBy_ID, p.BuildParams__ID, ReadReader_ALL);
      return f;
    }
    #endregion

    #region  FindByQuestionnarie

    private static string SelectBy_QuestionnarieID = "Select * from Qresult Where QuestionnarieID=@QuestionnarieID";

    public virtual void UpdateParams__QuestionnarieID(SqlParamDictionary paramlist)
    {
      SetParameterValue(paramlist, "@QuestionnarieID", _QuestionnarieID);
    }

    /// <summary>
    /// Returns every result row for the questionnaire id, read by ordinal from Select *.
    /// </summary>
    public static List<Qresult_Ex> FindByQuestionnarie(ISqlFactory sf, System.Guid questionnarieid)
    {
      Qresult_Ex p = new Qresult_Ex();
      p.SqlFactory = sf;
      p._QuestionnarieID = new System.Nullable<System.Guid>(questionnarieid);
      List<Qresult_Ex> list = p.SelectList<Qresult_Ex>(SelectBy_QuestionnarieID, p.BuildParams__QuestionnarieID, ReadReader_ALL);
      return list;
    }

    #endregion

    #region  FindByAnswer

    private static string SelectBy_AnswerID = "Select * from Qresult Where AnswerID=@AnswerID";

    public virtual void UpdateParams__AnswerID(SqlParamDictionary paramlist)
    {
      SetParameterValue(paramlist, "@AnswerID", _AnswerID);
    }

    /// <summary>
    /// Same pattern as FindByQuestionnarie, filtered on AnswerID.
    /// </summary>
    public static List<Qresult_Ex> FindByAnswer(ISqlFactory sf, System.Guid answerid)
    {
      Qresult_Ex p = new Qresult_Ex();
      p.SqlFactory = sf;
      p._AnswerID = new System.Nullable<System.Guid>(answerid);
      List<Qresult_Ex> list = p.SelectList<Qresult_Ex>(SelectBy_AnswerID, p.BuildParams__AnswerID, ReadReader_ALL);
      return list;
    }

    #endregion

    #region  FindByBranch

    private static string SelectBy_BranchID = "Select * from Qresult Where BranchID=@BranchID";

    public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
    {
      SetParameterValue(paramlist, "@BranchID", _BranchID);
    }

    /// <summary>
    /// Setting _BranchID on the prototype also marks its branch reference unresolved; the prototype
    /// is only used to build the parameter.
    /// </summary>
    public static List<Qresult_Ex> FindByBranch(ISqlFactory sf, System.Guid branchid)
    {
      Qresult_Ex p = new Qresult_Ex();
      p.SqlFactory = sf;
      p._BranchID = new System.Nullable<System.Guid>(branchid);
      List<Qresult_Ex> list = p.SelectList<Qresult_Ex>(SelectBy_BranchID, p.BuildParams__BranchID, ReadReader_ALL);
      return list;
    }

    #endregion

    #region  GetExistRsult

    /// <summary>
    /// Requires an exact match on all seven columns, including Timestamp equality with the value
    /// sent as a DateTime parameter.
    /// </summary>
    private static string SelectBy_QuestionnarieID_AnswerID_BranchID_DeviceID_Timestamp_Gender_Age =
      "Select * from Qresult Where QuestionnarieID=@QuestionnarieID and AnswerID=@AnswerID and BranchID=@BranchID and\r\n                      DeviceID=@DeviceID and Timestamp=@Timestamp and Gender=@Gender and Age=@Age";

    /// <summary>
    /// Fills an existing parameter dictionary with the same seven values that the matching
    /// BuildParams method creates as new parameters.
    /// </summary>
    public virtual void UpdateParams__QuestionnarieID_AnswerID_BranchID_DeviceID_Timestamp_Gender_Age(
      SqlParamDictionary paramlist)
    {
      SetParameterValue(paramlist, "@QuestionnarieID", _QuestionnarieID);
      SetParameterValue(paramlist, "@AnswerID", _AnswerID);
      SetParameterValue(paramlist, "@BranchID", _BranchID);
      SetParameterValue(paramlist, "@DeviceID", _DeviceID);
      SetParameterValue(paramlist, "@Timestamp", _Timestamp);
      SetParameterValue(paramlist, "@Gender", _Gender);
      SetParameterValue(paramlist, "@Age", _Age);
    }

    /// <summary>
    /// Looks for a row that already records this exact combination of questionnaire, answer,
    /// branch, device, timestamp, gender and age, and returns what SelectSingleRow yields.
    /// </summary>
    public static Qresult_Ex GetExistRsult(
      ISqlFactory sf,
      System.Guid questionnarieid,
      System.Guid answerid,
      System.Guid branchid,
      System.Guid deviceid,
      System.DateTime timestamp,
      String gender, 
      String age)
    {
      Qresult_Ex p = new Qresult_Ex();
      p.SqlFactory = sf;
      p._QuestionnarieID = new System.Nullable<System.Guid>(questionnarieid);
      p._AnswerID = new System.Nullable<System.Guid>(answerid);
      p._BranchID = new System.Nullable<System.Guid>(branchid);
      p._DeviceID = new System.Nullable<System.Guid>(deviceid);
      p._Timestamp = new System.Nullable<System.DateTime>(timestamp);
      p._Gender = gender;
      p._Age = age;
      Qresult_Ex f =
        p.SelectSingleRow<Qresult_Ex>(SelectBy_QuestionnarieID_AnswerID_BranchID_DeviceID_Timestamp_Gender_Age,
          p.BuildParams__QuestionnarieID_AnswerID_BranchID_DeviceID_Timestamp_Gender_Age, ReadReader_ALL);
      return f;
    }

    #endregion

    #region  GetWithTimeSpan

    /// <summary>
    /// Selects the questionnaire's results whose TimeStamp lies between Start and End, both ends
    /// included, joined to their answer. The first EXISTS keeps answers whose LanguageID matches
    /// the language of some question in the questionnaire. The second keeps answers whose No equals
    /// the No of an answer in the language of that questionnaire's question numbered 0. The
    /// trailing a.ID AS AnswerID column comes after qr.*, beyond the ordinals ReadReader_ALL reads.
    /// </summary>
    private static string SelectBy_QuestionnarieID_Start_End =
      "SELECT qr.*, a.ID AS AnswerID\r\n                    FROM Qresult qr\r\n                        JOIN Answer a ON a.ID = qr.AnswerID\r\n                    WHERE qr.QuestionnarieID = @QuestionnarieID\r\n                        AND (qr.TimeStamp BETWEEN @Start AND @End)\r\n                        AND EXISTS (SELECT 1 FROM Question q WHERE q.QuestionnarieID = qr.QuestionnarieID AND a.LanguageID = q.LanguageID)\r\n                        AND EXISTS (SELECT 1 FROM Question qfl\r\n                            JOIN Answer afl ON afl.QuestionnarieID = qr.QuestionnarieID AND afl.LanguageID = qfl.LanguageID AND a.No = afl.No\r\n                            WHERE qfl.QuestionnarieID = qr.QuestionnarieID AND qfl.No = 0)";

    public virtual void UpdateParams__QuestionnarieID_Start_End(SqlParamDictionary paramlist)
    {
      SetParameterValue(paramlist, "@QuestionnarieID", _QuestionnarieID);
      SetParameterValue(paramlist, "@Start", _Start);
      SetParameterValue(paramlist, "@End", _End);
    }

    /// <summary>
    /// The start and end values are set on the prototype before the query so
    /// BuildParams__QuestionnarieID_Start_End can read them.
    /// </summary>
    public static List<Qresult_Ex> GetWithTimeSpan(
      ISqlFactory sf,
      System.Guid questionnarieid,
      System.DateTime start,
      System.DateTime end)
    {
      Qresult_Ex p = new Qresult_Ex();
      p.SqlFactory = sf;
      p._QuestionnarieID = new System.Nullable<System.Guid>(questionnarieid);
      p._Start = new System.Nullable<System.DateTime>(start);
      p._End = new System.Nullable<System.DateTime>(end);
      List<Qresult_Ex> list = p.SelectList<Qresult_Ex>(SelectBy_QuestionnarieID_Start_End,
        p.BuildParams__QuestionnarieID_Start_End, ReadReader_ALL);
      // ReadReader_ALL leaves _Start and _End unset, so the requested window is copied onto each
      // result; each assignment raises change events on that result.
      foreach (Qresult_Ex result in list)
      {
        result._Start = new System.Nullable<System.DateTime>(start);
        result._End = new System.Nullable<System.DateTime>(end);
      }
      return list;
    }

    #endregion

    #region ExistByQuestionnarie

    /// <summary>
    /// top 1 caps the result at one row, so the list returned by ExistByQuestionnarie holds at most
    /// one element, and a non-empty list means the questionnaire has results.
    /// </summary>
    private static string SelectBy_QuestionnarieID2 = "select top 1 * from qresult where QuestionnarieID=@QuestionnarieID";

    public static List<Qresult_Ex> ExistByQuestionnarie(ISqlFactory sf, System.Guid questionnarieid)
    {
      Qresult_Ex p = new Qresult_Ex();
      p.SqlFactory = sf;
      p._QuestionnarieID = new System.Nullable<System.Guid>(questionnarieid);
      List<Qresult_Ex> list = p.SelectList<Qresult_Ex>(SelectBy_QuestionnarieID2, p.BuildParams__QuestionnarieID, ReadReader_ALL);
      return list;
    }

    #endregion

    #region DeleteByQuestionnarie

    /// <summary>
    /// A DELETE that removes every result row of the questionnaire, despite the Select prefix in
    /// the field name.
    /// </summary>
    private static string SelectBy_QuestionnarieID3 = "delete qresult where QuestionnarieID=@QuestionnarieID";

    /// <summary>
    /// Runs the delete through SelectSingleRow, reusing BuildParams__QuestionnarieID. A DELETE
    /// returns no rows to read, so the return value is whatever SelectSingleRow gives for an empty
    /// result.
    /// </summary>
    public static Qresult_Ex DeleteByQuestionnarie(ISqlFactory sf, System.Guid questionnarieid)
    {
      Qresult_Ex p = new Qresult_Ex();
      p.SqlFactory = sf;
      p._QuestionnarieID = new System.Nullable<System.Guid>(questionnarieid);
      Qresult_Ex f = p.SelectSingleRow<Qresult_Ex>(SelectBy_QuestionnarieID3, p.BuildParams__QuestionnarieID, ReadReader_ALL);
      return f;
    }

    #endregion

    /// <summary>
    /// Builds the data params.
    /// </summary>
    public override void BuildDataParams()
    {
      // The base parameters are built first; @Start and @End are then added with source columns
      // Start and End.
      base.BuildDataParams();
      System.Data.IDbDataParameter pDataStart = SqlFactory.CreateParam("@Start", SqlDbType.DateTime);
      pDataStart.SourceColumn = "Start";
      DataParams.Add("@Start", pDataStart);
      System.Data.IDbDataParameter pDataEnd = SqlFactory.CreateParam("@End", SqlDbType.DateTime);
      pDataEnd.SourceColumn = "End";
      DataParams.Add("@End", pDataEnd);
    }

    /// <summary>
    /// Updates the data parameters.
    /// </summary>
    /// <param name="paramlist">The SQL parameter dictionary.</param>
    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
      // After the base sets its values, _Start and _End fill the two parameters added in
      // BuildDataParams.
      base.UpdateDataParameters(paramlist);
      SetParameterValue(paramlist, "@Start", _Start);
      SetParameterValue(paramlist, "@End", _End);
    }

    /// <summary>
    /// Parses a data row.
    /// </summary>
    /// <param name="row">The DataRow.</param>
    public override void ParseRow(DataRow row)
    {
      // After the base has parsed its columns, Start and End are read by column name rather than
      // by ordinal.
      base.ParseRow(row);
      this._Start = (System.Nullable<System.DateTime>)GetRowValue(row, "Start");
      this._End = (System.Nullable<System.DateTime>)GetRowValue(row, "End");
    }

    /// <summary>
    /// Reads the reader.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="reader">The reader.</param>
    public override void ReadReader(PersistentObject item, ReaderWrapper reader)
    {
      // Reads the window fields by the names START and END; the static finders pass ReadReader_ALL
      // instead of this method.
      base.ReadReader(item, reader);
      ((Qresult_Ex)item)._Start = (System.Nullable<System.DateTime>)reader.GetField("START");
      ((Qresult_Ex)item)._End = (System.Nullable<System.DateTime>)reader.GetField("END");
    }

    #region BuildParams for each query

    #region Params_

    /// <summary>
    /// SelectAll takes no parameters, so the list stays empty.
    /// </summary>
    public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams_()
    {
      List<System.Data.IDbDataParameter> param_list = new List<System.Data.IDbDataParameter>();
      return param_list;
    }

    #endregion

    #region Params__ID

    public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__ID()
    {
      List<System.Data.IDbDataParameter> param_list = new List<System.Data.IDbDataParameter>();
      // The value is read from _ID when the builder runs, so it reflects the prototype's state at
      // query time.
      System.Data.IDbDataParameter param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
      SetParameterValue(param, _ID);
      param_list.Add(param);
      return param_list;
    }

    #endregion

    #region Params__QuestionnarieID

    public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__QuestionnarieID()
    {
      List<System.Data.IDbDataParameter> param_list = new List<System.Data.IDbDataParameter>();
      // Bound to the prototype's _QuestionnarieID; FindByQuestionnarie, ExistByQuestionnarie and
      // DeleteByQuestionnarie all share this builder.
      System.Data.IDbDataParameter param = SqlFactory.CreateParam("@QuestionnarieID", SqlDbType.UniqueIdentifier);
      SetParameterValue(param, _QuestionnarieID);
      param_list.Add(param);
      return param_list;
    }

    #endregion

    #region Params__AnswerID

    public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__AnswerID()
    {
      List<System.Data.IDbDataParameter> param_list = new List<System.Data.IDbDataParameter>();
      System.Data.IDbDataParameter param = SqlFactory.CreateParam("@AnswerID", SqlDbType.UniqueIdentifier);
      SetParameterValue(param, _AnswerID);
      param_list.Add(param);
      return param_list;
    }

    #endregion

    #region Params__BranchID

    public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__BranchID()
    {
      List<System.Data.IDbDataParameter> param_list = new List<System.Data.IDbDataParameter>();
      System.Data.IDbDataParameter param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
      SetParameterValue(param, _BranchID);
      param_list.Add(param);
      return param_list;
    }

    #endregion

    #region Params__QuestionnarieID_AnswerID_BranchID_DeviceID_Timestamp_Gender_Age

    /// <summary>
    /// Creates one parameter per placeholder in the GetExistRsult query, typed UniqueIdentifier for
    /// ids, DateTime for Timestamp and NVarChar for Gender and Age.
    /// </summary>
    public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__QuestionnarieID_AnswerID_BranchID_DeviceID_Timestamp_Gender_Age()
    {
      List<System.Data.IDbDataParameter> param_list = new List<System.Data.IDbDataParameter>();
      System.Data.IDbDataParameter param = SqlFactory.CreateParam("@QuestionnarieID", SqlDbType.UniqueIdentifier);
      SetParameterValue(param, _QuestionnarieID);
      param_list.Add(param);
      System.Data.IDbDataParameter param1 = SqlFactory.CreateParam("@AnswerID", SqlDbType.UniqueIdentifier);
      SetParameterValue(param1, _AnswerID);
      param_list.Add(param1);
      System.Data.IDbDataParameter param2 = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
      SetParameterValue(param2, _BranchID);
      param_list.Add(param2);
      System.Data.IDbDataParameter param3 = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
      SetParameterValue(param3, _DeviceID);
      param_list.Add(param3);
      System.Data.IDbDataParameter param4 = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
      SetParameterValue(param4, _Timestamp);
      param_list.Add(param4);
      System.Data.IDbDataParameter param5 = SqlFactory.CreateParam("@Gender", SqlDbType.NVarChar);
      SetParameterValue(param5, _Gender);
      param_list.Add(param5);
      System.Data.IDbDataParameter param6 = SqlFactory.CreateParam("@Age", SqlDbType.NVarChar);
      SetParameterValue(param6, _Age);
      param_list.Add(param6);
      return param_list;
    }

    #endregion

    #region Params__QuestionnarieID_Start_End

    /// <summary>
    /// Builds the three parameters of the time-window query from _QuestionnarieID, _Start and _End,
    /// so they must be set before the query runs.
    /// </summary>
    public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__QuestionnarieID_Start_End()
    {
      List<System.Data.IDbDataParameter> param_list = new List<System.Data.IDbDataParameter>();
      System.Data.IDbDataParameter param = SqlFactory.CreateParam("@QuestionnarieID", SqlDbType.UniqueIdentifier);
      SetParameterValue(param, _QuestionnarieID);
      param_list.Add(param);
      System.Data.IDbDataParameter param1 = SqlFactory.CreateParam("@Start", SqlDbType.DateTime);
      SetParameterValue(param1, _Start);
      param_list.Add(param1);
      System.Data.IDbDataParameter param2 = SqlFactory.CreateParam("@End", SqlDbType.DateTime);
      SetParameterValue(param2, _End);
      param_list.Add(param2);
      return param_list;
    }

    #endregion

    #endregion

    #endregion

    #region Persistance service provider block

    private static string pk = "ID = @ID ";

    #region Update

    /// <summary>
    /// Updates `this` in _TABLE_.
    /// </summary>
    /// <returns>number of records affected</returns>
    public override int Update()
    {
      // On_Updating is raised before the write and On_Updated after it. If the base Update throws,
      // the exception propagates and On_Updated is not raised.
      if (On_Updating != null)
      {
        On_Updating();
      }
      // retval is the base result, documented above as the number of records affected.
      int retval = base.Update(null, pk);
      if (On_Updated != null)
      {
        On_Updated();
      }

      return retval;
    }

    // Update method defined in persistance superclass

    #endregion


    #region Delete

    /// <summary>
    /// Deletes from _TABLE_ given the current PK.
    /// </summary>
    /// <returns>number of records affected</returns>
    public override int Delete()
    {
      // Same bracketing as Update: On_Deleting before the base delete and On_Deleted after, with
      // no On_Deleted if the base call throws.
      if (On_Deleting != null)
      {
        On_Deleting();
      }
      int retval = base.Delete(pk);
      if (On_Deleted != null)
      {
        On_Deleted();
      }
      return retval;
    }

    // Delete method defined in persistance superclass

    #endregion

    #endregion
  }
}
