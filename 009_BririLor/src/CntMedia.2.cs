/*
 * Maps one CntMedia table row onto nullable public fields and turns them into SQL parameters for
 * saving. BuildSave_Params produces the value list, while Update and Delete give the inherited
 * persistence routines a fixed key clause that matches rows on @ID. RowID exposes the ID as the
 * row key.
 */
using PersistentLib;
using System;
using System.Data;

namespace BririLor
{

 [Serializable]
  public partial class CntMedia : PersistentObject
  {

    #region Declarations
    private Guid? _Pending_ID = null;
    public Guid? _ID = null;
    private Guid? _Pending_ContentID = null;
    public Guid? _ContentID = null;
    public string _Path = null;
    public int? _No = null;
    public string _Type = null;
    public byte? _WallMode = null;


    #endregion

    #region Constructor
    public CntMedia() {}
    #endregion
    
    #region Optimistic Concurrency Members
    public virtual Guid? _PendingID
    {
      get { return _Pending_ID; }
      set { _Pending_ID = value; }
    }

    public virtual Guid? _PendingContentID
    {
      get { return _Pending_ContentID; }
      set { _Pending_ContentID = value; }
    }

    #endregion
    
    #region Public Properties

    public virtual Guid? _PID
    {
      get
      {
        return _ID;
      }
    }

    /// <summary>
    /// Returns the boxed ID through _PID, so a record that has not been given an ID yields null.
    /// </summary>
    public override object RowID
    {
      get
      {
        return _PID;
      }
    }
    public virtual int? _No_AutoInc { get; set; }
    /// <summary>
    /// Builds one typed parameter per column, in the order ID, ContentID, Path, No, Type, WallMode.
    /// Each null field becomes DBNull.Value, which is how ADO.NET parameters carry SQL NULL.
    /// </summary>
    public override System.Collections.Generic.List<IDbDataParameter> BuildSave_Params()
    {
     System.Collections.Generic.List<IDbDataParameter> paramlist = new System.Collections.Generic.List<IDbDataParameter>();
      IDbDataParameter dp = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
      if (_ID != null)
      {
      dp.Value = _ID;
      }
      else
      {
        dp.Value = DBNull.Value;
      }
      paramlist.Add(dp);


     dp = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
      if (_ContentID != null)
      {
      dp.Value = _ContentID;
      }
      else
      {
        dp.Value = DBNull.Value;
      }
      paramlist.Add(dp);


     dp = SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
      if (_Path != null)
      {
      dp.Value = _Path;
      }
      else
      {
        dp.Value = DBNull.Value;
      }
      paramlist.Add(dp);


     dp = SqlFactory.CreateParam("@No", SqlDbType.Int);
      if (_No_AutoInc != null)
      {
      dp.Value = _No_AutoInc;
      }
      else
      {
        dp.Value = DBNull.Value;
      }
      paramlist.Add(dp);


     dp = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
      if (_Type != null)
      {
      dp.Value = _Type;
      }
      else
      {
        dp.Value = DBNull.Value;
      }
      paramlist.Add(dp);


     dp = SqlFactory.CreateParam("@WallMode", SqlDbType.TinyInt);
      if (_WallMode != null)
      {
      dp.Value = _WallMode;
      }
      else
      {
        dp.Value = DBNull.Value;
      }
      paramlist.Add(dp);

      return paramlist;
    }
    #endregion

    #region Public Methods

    private static string pk = "ID = @ID ";

    public override int Update()
    {
      // The null first argument goes straight to the inherited Update, and pk supplies the WHERE
      // condition.
      return Update(null, pk);
    }

    public override int Delete()
    {
      return Delete(pk); 
    }

    #endregion

    #region Notification Interface
    public delegate void UpdateNotification();
    public event UpdateNotification On_Updating;
    public event UpdateNotification On_Updated;
    public event UpdateNotification On_Deleting;
    public event UpdateNotification On_Deleted;
    
    #endregion

  }
}
