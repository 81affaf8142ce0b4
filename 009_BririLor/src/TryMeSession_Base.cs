/*
 * Holds the same four TryMeSession columns on a BaseTable, with change-notifying properties and
 * copy and equality logic but no SQL text, row parsing or command parameters.
 */
using System;
using PersistentLib;

namespace BririLor
{
  public class TryMeSession_Base : BaseTable, ITryMeSession
  {
    #region Fields class
    #region Table Column Name Constants
    /// <summary>
    /// Same ordinals as TryMeSession.Fields, BranchID at 0 through Finish at 3.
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
    /// InternalCopy writes these directly, so copies made that way raise no property notifications.
    /// </summary>
    protected Nullable<Guid> _p_branchid;
    protected Nullable<Guid> _p_deviceid;
    protected Nullable<DateTime> _p_start;
    protected Nullable<DateTime> _p_finish;

    #endregion



    #region Properties

    public virtual Nullable<Guid> _BranchID
    {
    get { 
        return _p_branchid;
    }

    // The changing notification receives the new value while the field still holds the old one.
    set { 
        this.SendPropertyChanging("_BranchID", value);
        _p_branchid = value;
        this.SendPropertyChanged("_BranchID");
    }
    }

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




    #region Copy / IsEqual methods

    /// <summary>
    /// Copies the backing fields of another base instance directly, without notifications; a null
    /// argument changes nothing.
    /// </summary>
    protected virtual void InternalCopy(TryMeSession_Base existingobject)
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
    /// Goes through the setters, so each column raises its notifications; it accepts any
    /// ITryMeSession, including a TryMeSession, and ignores null.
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


    /// <summary>
    /// The nullable comparison treats two nulls as equal and null against a value as different; a
    /// null argument returns false.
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
    /// All four columns start null.
    /// </summary>
    public TryMeSession_Base()
    {
    }
  }
}
