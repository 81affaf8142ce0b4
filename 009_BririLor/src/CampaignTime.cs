/*
 * Maps one row of the CampaignTime table to an object: an ID, the GUID of a day, and start and
 * finish times kept as strings of up to twelve characters. Data comes in through ParseRow or
 * ReadReader and goes out through ToRow, or through BuildDataParams and then UpdateDataParameters,
 * whose parameter names must match the insert and update SQL. Setters send a changing report
 * before storing and a changed report after; Copy triggers these reports and InternalCopy skips
 * them. CampaignTime_Base repeats the values and the copy and compare logic without table mapping.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Reflection;

using PersistentLib;

// This is a class used to store objects from the database

namespace BririLor
{
	[Serializable()]
	[TableAttribute("CampaignTime")]
	public class CampaignTime : PersistentTable, ICampaignTime
	{
		public enum Fields
		{
			_ID,
			_DayID,
			_StartTime,
			_FinishTime,
		}

		/// <summary>
		/// The four @ names here, in the update text and in BuildDataParams must stay identical,
		/// since UpdateDataParameters looks values up by these keys.
		/// </summary>
		protected static string DefaultInsertQuery = @"Insert into CampaignTime (
			ID,
			DayID,
			StartTime,
			FinishTime)
			Values (
			@ID,
			@DayID,
			@StartTime,
			@FinishTime
			)";
		/// <summary>
		/// Only the SET list; it carries no table name or WHERE clause and rewrites ID along with
		/// the other columns.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"
			ID = @ID,
			DayID = @DayID,
			StartTime = @StartTime,
			FinishTime = @FinishTime";
	
		/// <summary>
		/// StartTime and FinishTime are plain strings, so nothing here checks their format or that
		/// the start comes before the finish.
		/// </summary>
		protected Guid? _p_id = null;
		protected Guid? _p_dayid = null;
		protected String _p_starttime = null;
		protected String _p_finishtime = null;

		[Column("ID", typeof(Guid?), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get { return _p_id; }
			set { SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}	
		[Column("DayID", typeof(Guid?), false)]
		[Parameter("@DayID", SqlDbType.UniqueIdentifier, "DayID")]
		public virtual Guid? _DayID
		{
			get { return _p_dayid; }
			set { SendPropertyChanging("_DayID", value);
				_p_dayid = value;
				SendPropertyChanged("_DayID");
			}
		}	
		/// <summary>
		/// Both attributes give a length of 12, but BuildDataParams passes no size.
		/// </summary>
		[Column("StartTime", typeof(String), 12)]
		[Parameter("@StartTime", SqlDbType.NVarChar, 12, "StartTime")]
		public virtual String _StartTime
		{
			get { return _p_starttime; }
			set { SendPropertyChanging("_StartTime", value);
				_p_starttime = value;
				SendPropertyChanged("_StartTime");
			}
		}	
		[Column("FinishTime", typeof(String), 12)]
		[Parameter("@FinishTime", SqlDbType.NVarChar, 12, "FinishTime")]
		public virtual String _FinishTime
		{
			get { return _p_finishtime; }
			set { SendPropertyChanging("_FinishTime", value);
				_p_finishtime = value;
				SendPropertyChanged("_FinishTime");
			}
		}	


#region Persistent Overrides

		public override string PhysicalTableName { get { return "CampaignTime"; } }
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		/// <summary>
		/// Assigns fields directly with no change reports; a null source leaves the fields as they
		/// were.
		/// </summary>
		protected virtual void InternalCopy(CampaignTime existingobject)
		{
			if (null == existingobject) return;
			
			_p_id = existingobject._p_id;
			_p_dayid = existingobject._p_dayid;
			_p_starttime = existingobject._p_starttime;
			_p_finishtime = existingobject._p_finishtime;
		}

		/// <summary>
		/// Each setter runs, sending four report pairs whether or not a value changed.
		/// </summary>
		public virtual void Copy(ICampaignTime existingobject)
		{
			if (null == existingobject) return;
			
			this._ID = existingobject._ID;
			this._DayID = existingobject._DayID;
			this._StartTime = existingobject._StartTime;
			this._FinishTime = existingobject._FinishTime;
		}
			
		/// <summary>
		/// Lifted != treats two null GUIDs as equal, and the time strings compare by content, so
		/// "9:00" and "09:00" count as different.
		/// </summary>
		public virtual bool IsEqual(ICampaignTime existingobject)
		{
			if (null == existingobject) return false;
			
			if (_ID != existingobject._ID) return false;
			if (_DayID != existingobject._DayID) return false;
			if (_StartTime != existingobject._StartTime) return false;
			if (_FinishTime != existingobject._FinishTime) return false;
			return true;
		}
		
		/// <summary>
		/// Casts unbox exactly, so a null stays null while a value of another boxed type throws
		/// InvalidCastException.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (Guid?)PersistentObject.GetRowValue(row, "ID");
			_DayID = (Guid?)PersistentObject.GetRowValue(row, "DayID");
			_StartTime = (String)PersistentObject.GetRowValue(row, "StartTime");
			_FinishTime = (String)PersistentObject.GetRowValue(row, "FinishTime");
		}
		
		/// <summary>
		/// Fills item, not this, and throws if item is not a CampaignTime.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((CampaignTime)item)._ID = (Guid?)reader.GetField("ID");
			((CampaignTime)item)._DayID = (Guid?)reader.GetField("DAYID");
			((CampaignTime)item)._StartTime = (String)reader.GetField("STARTTIME");
			((CampaignTime)item)._FinishTime = (String)reader.GetField("FINISHTIME");
		}

		/// <summary>
		/// Writes the four values between the BeforeToRow and AfterToRow hooks and returns the row
		/// it was given.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			
			PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentObject.SetRowValue(row, "DayID", _DayID);
			PersistentObject.SetRowValue(row, "StartTime", _StartTime);
			PersistentObject.SetRowValue(row, "FinishTime", _FinishTime);

			AfterToRow(row);
            return row;
        }
		
		/// <summary>
		/// Each call replaces DataParams with a fresh dictionary of parameters that have no values
		/// yet.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();

			IDbDataParameter idparam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			idparam.SourceColumn = "ID";
			DataParams.Add("@ID", idparam);
			IDbDataParameter dayidparam = SqlFactory.CreateParam("@DayID", SqlDbType.UniqueIdentifier);
			dayidparam.SourceColumn = "DayID";
			DataParams.Add("@DayID", dayidparam);
			IDbDataParameter starttimeparam = SqlFactory.CreateParam("@StartTime", SqlDbType.NVarChar);
			starttimeparam.SourceColumn = "StartTime";
			DataParams.Add("@StartTime", starttimeparam);
			IDbDataParameter finishtimeparam = SqlFactory.CreateParam("@FinishTime", SqlDbType.NVarChar);
			finishtimeparam.SourceColumn = "FinishTime";
			DataParams.Add("@FinishTime", finishtimeparam);
		}
		
		
		/// <summary>
		/// Keys must be exactly those added by BuildDataParams.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentObject.SetParameterValue(paramlist, "@DayID", _DayID);
			PersistentObject.SetParameterValue(paramlist, "@StartTime", _StartTime);
			PersistentObject.SetParameterValue(paramlist, "@FinishTime", _FinishTime);
		}
						
		/// <summary>
		/// Runs InitializeObject on the source before the interface copy, so both steps apply
		/// whenever a CampaignTime is copied through this overload.
		/// </summary>
		public virtual void Copy(CampaignTime existingobject)
		{
			InitializeObject(existingobject);
			Copy((ICampaignTime)existingobject);
		}

		/// <summary>
		/// item.Copy(this) resolves to Copy(CampaignTime), the more specific overload.
		/// </summary>
		public virtual CampaignTime Copy()
		{
			CampaignTime item = new CampaignTime();
			item.Copy(this);
			return item;
		}

 		public virtual T Copy<T>()
 			where T : CampaignTime, new()
		{
			T item = new T();
			item.Copy(this);
			return item;
		}
			
 		private XmlSerializer GetXmlSerializer()
 		{
			return new XmlSerializer(typeof(CampaignTime));
 		}
 		
		/// <summary>
		/// A null argument copies nothing, and a PersistentObject without ICampaignTime throws on
		/// the cast.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((ICampaignTime)existing);
		}
		
		/// <summary>
		/// The source is initialized once here and once more inside Copy(CampaignTime).
		/// </summary>
		public override PersistentObject GetCopy()
		{
 			CampaignTime item = new CampaignTime();
			item.InitializeObject(this);
			item.Copy(this);
			return item;
		}
		
		/// <summary>
		/// Returns false for null and throws for an object that is not an ICampaignTime.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((ICampaignTime)copy);
		}
		
#endregion
	}

	/// <summary>
	/// Holds the same four values as CampaignTime on a BaseTable, without attributes, SQL or row
	/// handling; the ICampaignTime overloads let values move between the two classes.
	/// </summary>
	public class CampaignTime_Base : BaseTable, ICampaignTime
	{
		public enum Fields
		{
			_ID,
			_DayID,
			_StartTime,
			_FinishTime,
		}
	
		protected Guid? _p_id = null;
		protected Guid? _p_dayid = null;
		protected String _p_starttime = null;
		protected String _p_finishtime = null;

		public virtual Guid? _ID
		{
			get { return _p_id; }
			set { SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}	
		public virtual Guid? _DayID
		{
			get { return _p_dayid; }
			set { SendPropertyChanging("_DayID", value);
				_p_dayid = value;
				SendPropertyChanged("_DayID");
			}
		}	
		public virtual String _StartTime
		{
			get { return _p_starttime; }
			set { SendPropertyChanging("_StartTime", value);
				_p_starttime = value;
				SendPropertyChanged("_StartTime");
			}
		}	
		public virtual String _FinishTime
		{
			get { return _p_finishtime; }
			set { SendPropertyChanging("_FinishTime", value);
				_p_finishtime = value;
				SendPropertyChanged("_FinishTime");
			}
		}	

		/// <summary>
		/// Takes only CampaignTime_Base and copies fields without change reports.
		/// </summary>
		protected virtual void InternalCopy(CampaignTime_Base existingobject)
		{
			if (null == existingobject) return;
				
			_p_id = existingobject._p_id;
			_p_dayid = existingobject._p_dayid;
			_p_starttime = existingobject._p_starttime;
			_p_finishtime = existingobject._p_finishtime;
		}

		public virtual void Copy(ICampaignTime existingobject)
		{
			if (null == existingobject) return;
			
			this._ID = existingobject._ID;
			this._DayID = existingobject._DayID;
			this._StartTime = existingobject._StartTime;
			this._FinishTime = existingobject._FinishTime;
		}
			
		public virtual bool IsEqual(ICampaignTime existingobject)
		{
			if (null == existingobject) return false;
			
			if (_ID != existingobject._ID) return false;
			if (_DayID != existingobject._DayID) return false;
			if (_StartTime != existingobject._StartTime) return false;
			if (_FinishTime != existingobject._FinishTime) return false;
			return true;
		}
	}

}
