/*
 * Maps the TryMeSession table's four nullable columns, two Guid ids and two DateTime values, onto
 * a PersistentTable object. Values come in from a DataRow through ParseRow or from a reader
 * through ReadReader, and go out through ToRow. They reach SQL commands through parameters that
 * BuildDataParams creates and UpdateDataParameters fills. The @ names must match across the query
 * strings, the ParameterAttribute entries and the dictionary keys. Every property setter raises
 * changing and changed notifications, while InternalCopy writes the backing fields directly and
 * raises none.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Reflection;

using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// This is the C# mapping for the TryMeSession table
    /// </summary>
  [Serializable()]
  [TableAttribute("TryMeSession")]
  public class TryMeSession : PersistentTable, ITryMeSession
  {


    #region Fields

    /// <summary>
    /// The placeholders here match, one for one, the keys that BuildDataParams adds and
    /// UpdateDataParameters fills, so renaming one side alone puts the names out of step.
    /// </summary>
    protected static string DefaultInsertQuery =
        "Insert into TryMeSession ( " +
        "BranchID, " +
        "DeviceID, " +
        "Start, " +
        "Finish" +
    ") Values ( " +
        "@BranchID, " +
        "@DeviceID, " +
        "@Start, " +
        "@Finish " +
    ")";
        

    /// <summary>
    /// Holds only the column assignments, with no SET keyword or row filter, and is handed out
    /// through UpdateCommandSetText.
    /// </summary>
    protected static string DefaultUpdateSetQuery =
        "BranchID = @BranchID, " +
        "DeviceID = @DeviceID, " +
        "Start = @Start, " +
        "Finish = @Finish" 
    ;
        
    #endregion


    #region Fields class
    #region Table Column Name Constants
    /// <summary>
    /// Ordinals follow the column order used in both query strings, BranchID at 0 through Finish at
    /// 3.
    /// </summary>
    public enum Fields
    {
        _BranchID = 0,
        _DeviceID = 1,
        _Start = 2,
        _Finish = 3,
    }
    #endregion
    #endregion

#region Variables

        /// <summary>
        /// Backing fields start as null; InternalCopy writes them directly, skipping the setters
        /// and their notifications.
        /// </summary>
        protected Nullable<Guid> _p_branchid;
        protected Nullable<Guid> _p_deviceid;
        protected Nullable<DateTime> _p_start;
        protected Nullable<DateTime> _p_finish;


    #endregion

#region Fields
    [ColumnAttribute("BranchID", typeof(Nullable<Guid>), false)]
    [ParameterAttribute("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]

    public virtual Nullable<Guid> _BranchID
    {
    get { 
        return _p_branchid;
    }

    // SendPropertyChanging gets the incoming value while the field still holds the old one;
    // SendPropertyChanged runs only after the store.
    set { 
        this.SendPropertyChanging("_BranchID", value);
        _p_branchid = value;
        this.SendPropertyChanged("_BranchID");
    }
    }

    [ColumnAttribute("DeviceID", typeof(Nullable<Guid>), false)]
    [ParameterAttribute("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]

    public virtual Nullable<Guid> _DeviceID
    {
    get { 
        return _p_deviceid;
    }

    set { 
        this.SendPropertyChanging("_DeviceID", value);
        _p_deviceid = value;
        this.SendPropertyChanged("_DeviceID");
    }
    }

    [ColumnAttribute("Start", typeof(Nullable<DateTime>), false)]
    [ParameterAttribute("@Start", SqlDbType.DateTime, "Start")]

    public virtual Nullable<DateTime> _Start
    {
    get { 
        return _p_start;
    }

    set { 
        this.SendPropertyChanging("_Start", value);
        _p_start = value;
        this.SendPropertyChanged("_Start");
    }
    }

    [ColumnAttribute("Finish", typeof(Nullable<DateTime>), false)]
    [ParameterAttribute("@Finish", SqlDbType.DateTime, "Finish")]

    public virtual Nullable<DateTime> _Finish
    {
    get { 
        return _p_finish;
    }

    set { 
        this.SendPropertyChanging("_Finish", value);
        _p_finish = value;
        this.SendPropertyChanged("_Finish");
    }
    }


    #endregion


#region Properties

  public override string PhysicalTableName { get { return "TryMeSession"; } }

  public override string InsertCommandText { get { return DefaultInsertQuery; } }

  public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

#endregion
    #region Copy functions

    /// <summary>
    /// A null argument leaves this object unchanged; because it assigns the backing fields rather
    /// than the properties, no notification is raised for the copied values.
    /// </summary>
    protected virtual void InternalCopy(TryMeSession existingobject)
    {
       	if (existingobject == null) {
		    return;
		}          
        _p_branchid = existingobject._p_branchid;
        _p_deviceid = existingobject._p_deviceid;
        _p_start = existingobject._p_start;
        _p_finish = existingobject._p_finish;
    }


    /// <summary>
    /// Assigns through the properties, so each of the four columns raises its notifications even
    /// when the value does not change; a null source leaves everything as it was.
    /// </summary>
    public virtual void Copy(ITryMeSession existingobject)
    {
       	if (existingobject == null) {
		       return;
		}          
        _BranchID = existingobject._BranchID;
        _DeviceID = existingobject._DeviceID;
        _Start = existingobject._Start;
        _Finish = existingobject._Finish;
    }

    #endregion
    #region Equality function

    /// <summary>
    /// Uses the lifted != on nullable values: two nulls compare equal, but null against any value
    /// differs, so a row with Finish null and one with Finish set are not equal. A null argument
    /// gives false.
    /// </summary>
    public virtual bool IsEqual(ITryMeSession existingobject)
    {

	    if (existingobject == null) {
	        return false;
	    }
        if (_BranchID != existingobject._BranchID) {
            return false;
        }
        if (_DeviceID != existingobject._DeviceID) {
            return false;
        }
        if (_Start != existingobject._Start) {
            return false;
        }
        if (_Finish != existingobject._Finish) {
            return false;
        }
        return true;
    }

    #endregion


    /// <summary>
    /// Each cast unboxes what GetRowValue returns; it succeeds for null or a boxed value of the
    /// exact type, and any other object, such as a DBNull or a string, throws InvalidCastException.
    /// </summary>
    public override void ParseRow(DataRow row)
    {
        _BranchID = (Nullable<Guid>) GetRowValue(row, "BranchID");
        _DeviceID = (Nullable<Guid>) GetRowValue(row, "DeviceID");
        _Start = (Nullable<DateTime>) GetRowValue(row, "Start");
        _Finish = (Nullable<DateTime>) GetRowValue(row, "Finish");
    }


    /// <summary>
    /// Fills the item passed in, not this object, and reads upper-case column names; an item that
    /// is not a TryMeSession throws InvalidCastException at the cast.
    /// </summary>
    public override void ReadReader(PersistentObject item, ReaderWrapper reader)
    {
        ((TryMeSession) item)._BranchID = (Nullable<Guid>)reader.GetField("BRANCHID");
        ((TryMeSession) item)._DeviceID = (Nullable<Guid>)reader.GetField("DEVICEID");
        ((TryMeSession) item)._Start = (Nullable<DateTime>)reader.GetField("START");
        ((TryMeSession) item)._Finish = (Nullable<DateTime>)reader.GetField("FINISH");
    }

    /// <summary>
    /// The four writes sit between BeforeToRow and AfterToRow, and the same row instance that came
    /// in is returned.
    /// </summary>
    public override DataRow ToRow(DataRow row)
    {
        base.BeforeToRow(row);
        SetRowValue(row, "BranchID", _BranchID);
        SetRowValue(row, "DeviceID", _DeviceID);
        SetRowValue(row, "Start", _Start);
        SetRowValue(row, "Finish", _Finish);
        
        base.AfterToRow(row);
        return row;
    }

    /// <summary>
    /// Each call replaces DataParams with a fresh dictionary, dropping any values set earlier.
    /// SourceColumn ties each parameter to the DataRow column of the same name for ADO.NET
    /// adapters.
    /// </summary>
    public override void BuildDataParams()
    {
        this.DataParams = new SqlParamDictionary();

        IDbDataParameter branchIdParam = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
        branchIdParam.SourceColumn = "BranchID";
        this.DataParams.Add("@BranchID", branchIdParam);

        IDbDataParameter deviceIdParam = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
        deviceIdParam.SourceColumn = "DeviceID";
        this.DataParams.Add("@DeviceID", deviceIdParam);

        IDbDataParameter startParam = SqlFactory.CreateParam("@Start", SqlDbType.DateTime);
        startParam.SourceColumn = "Start";
        this.DataParams.Add("@Start", startParam);

        IDbDataParameter finishParam = SqlFactory.CreateParam("@Finish", SqlDbType.DateTime);
        finishParam.SourceColumn = "Finish";
        this.DataParams.Add("@Finish", finishParam);
    }

    /// <summary>
    /// Writes the current property values under the same keys BuildDataParams creates.
    /// </summary>
    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
        SetParameterValue(paramlist, "@BranchID", _BranchID);
        SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        SetParameterValue(paramlist, "@Start", _Start);
        SetParameterValue(paramlist, "@Finish", _Finish);
    }

    #region Copy convenience functions

        /// <summary>
        /// Runs InitializeObject on the base state before copying the four columns through the
        /// setters.
        /// </summary>
        public virtual void Copy(TryMeSession existingobject)
        {
            base.InitializeObject(existingobject);
            Copy((ITryMeSession) existingobject);
        }

        /// <summary>
        /// copy.Copy(this) binds to the TryMeSession overload because this has that static type, so
        /// the clone gets base state as well as the columns.
        /// </summary>
        public virtual TryMeSession Copy()
        {
            var copy = new TryMeSession();
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// Lets a derived type clone into its own type; T needs a parameterless constructor, and
        /// the TryMeSession overload is chosen here as well.
        /// </summary>
        public virtual T Copy<T>() where T:TryMeSession, new()
        {
            T copy = new T();
            copy.Copy(this);
            return copy;
        }

    #endregion

    #region Copy / Equality interface methods

    private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
    {
        return new System.Xml.Serialization.XmlSerializer(typeof(TryMeSession));
    }

    /// <summary>
    /// The cast routes the call to the interface overload, so only the four columns are copied and
    /// base state is left alone; an object not implementing ITryMeSession throws
    /// InvalidCastException.
    /// </summary>
    public override void CopyDataFrom(PersistentObject existing)
    {
        this.Copy((ITryMeSession) existing);
    }

    public override PersistentObject GetCopy()
    {
        var copy = new TryMeSession();
        copy.InitializeObject(this);
        copy.Copy(this);
        return copy;
    }

    /// <summary>
    /// A null argument passes the cast and yields false; an object not implementing ITryMeSession
    /// throws InvalidCastException.
    /// </summary>
    public override bool IsEqual(PersistentObject copy)
    {
        return this.IsEqual((ITryMeSession)copy);
    }

    #endregion


    public TryMeSession()
    {
    }
  }

}
