/*
 * Extends the persisted CampaignTime row with query helpers, DateTime views of its times, and
 * update/delete events. Each static finder makes a throwaway instance that carries the ISqlFactory
 * and any key value. It then passes a SQL string, a parameter builder bound to that instance, and
 * ReadReader_ALL to the base select methods. Start and finish times are stored as "hour/minute"
 * strings, and the _My properties convert them to and from today's date. Update and Delete raise
 * their before and after events around the base call keyed on pk.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using PersistentLib;
using System.Reflection;

namespace BririLor
{
	[Serializable]
	public class CampaignTime_Ex: CampaignTime
	{
		public CampaignTime_Ex()
		:base()
		{
		}
		
		private static string SelectAll = "Select CampaignTime.ID, CampaignTime.DayID, CampaignTime.StartTime, CampaignTime.FinishTime from CampaignTime ";
		private static string SelectBy_ID = "Select CampaignTime.ID, CampaignTime.DayID, CampaignTime.StartTime, CampaignTime.FinishTime from CampaignTime where ID = @ID ";
		/// <summary>
		/// Unlike the other queries this selects *, so ReadReader_ALL's positional reads rely on
		/// the table's columns being ordered ID, DayID, StartTime, FinishTime.
		/// </summary>
		private static string SelectBy_DayID = "Select * from CampaignTime where DayID=@DayID";
		
		private bool _p_IsNew = false;
		public bool _IsNew{
			get{
				return _p_IsNew;
			}
			set{
				_p_IsNew = value;
			}

		}

		private DateTime _p_MyStartTime;
		public DateTime _MyStartTime
		{
			get
			{
				// The getter rebuilds the value from the string on every read whenever it is
				// non-null, so "9/5" yields today at 09:05:00. When the string is null, it returns
				// the last cached value, or default(DateTime) if none was set. Non-numeric parts
				// make Convert.ToInt16 throw.
				if(_StartTime != null)
				{
					_p_MyStartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
					                              Convert.ToInt16(_StartTime.Split('/')[0]), Convert.ToInt16(_StartTime.Split('/')[1]), 0);
				}

				return _p_MyStartTime;
			}
			set
			{
				_p_MyStartTime = value;
				SendPropertyChanged("_MyStartTime");

				// Hours and minutes are written without zero padding and seconds are dropped, so
				// 09:05:30 is stored as "9/5", which the getter parses back as 09:05:00.
				_StartTime = value.Hour.ToString()+"/"+value.Minute.ToString();
			}
		}

		private DateTime _p_MyFinishTime;
		public DateTime _MyFinishTime
		{
			get
			{
				if(_FinishTime != null)
				{
					_p_MyFinishTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
					                              Convert.ToInt16(_FinishTime.Split('/')[0]), Convert.ToInt16(_FinishTime.Split('/')[1]), 0);
				}
				
				return _p_MyFinishTime;
			}
			set
			{
				_p_MyFinishTime = value;
				SendPropertyChanged("_MyFinishTime");
				
				_FinishTime = value.Hour.ToString()+"/"+value.Minute.ToString();
			}
		}

		public override object RowID{
			get{
				return _ID;
			}
		}

		/// <summary>
		/// These events take no arguments and are raised only by Update and Delete below.
		/// </summary>
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{}
		
		public static List<CampaignTime_Ex> FindAll(ISqlFactory sf)
		{
			CampaignTime_Ex item = new CampaignTime_Ex();
			item.SqlFactory = sf;
			
			// BuildParams_ returns an empty list because SelectAll has no parameters.
			List<CampaignTime_Ex> ret = item.SelectList<CampaignTime_Ex>
				(SelectAll, new ParamsBuilder(item.BuildParams_), new ReaderHandler(ReadReader_ALL));

			return ret;
		}

		/// <summary>
		/// Maps a DataRow's columns 0 to 3 in the same order as ReadReader_ALL maps reader fields.
		/// </summary>
		private static void ParseRow_ALL(PersistentObject item, DataRow row)		
		{
			((CampaignTime_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((CampaignTime_Ex)item)._DayID = (Guid?)GetRowValue(row, 1);
			((CampaignTime_Ex)item)._StartTime = (string)GetRowValue(row, 2);
			((CampaignTime_Ex)item)._FinishTime = (string)GetRowValue(row, 3);
		}
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)		
		{
			((CampaignTime_Ex)item)._ID = (Guid?)reader.GetField(0);
			((CampaignTime_Ex)item)._DayID = (Guid?)reader.GetField(1);
			((CampaignTime_Ex)item)._StartTime = (string)reader.GetField(2);
			((CampaignTime_Ex)item)._FinishTime = (string)reader.GetField(3);
		}

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
		}
		public static CampaignTime_Ex Find(ISqlFactory sf, Guid id)
		{
			CampaignTime_Ex item = new CampaignTime_Ex();
			item.SqlFactory = sf;
			// _ID must be set before BuildParams__ID runs, because that builder reads it to fill
			// @ID.
			item._ID = id;
			
			CampaignTime_Ex ret = item.SelectSingleRow<CampaignTime_Ex>
				(SelectBy_ID, new ParamsBuilder(item.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
			
			return ret;
		}

		public virtual void UpdateParams__DayID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@DayID", _DayID);
		}
		
		public static List<CampaignTime_Ex> FindByDay(ISqlFactory sf, Guid dayid)
		{
			CampaignTime_Ex item = new CampaignTime_Ex();
			item.SqlFactory = sf;
			
			// _DayID is set so BuildParams__DayID can copy it into @DayID for the query.
			item._DayID = dayid;
			
			List<CampaignTime_Ex> ret = item.SelectList<CampaignTime_Ex>
				(SelectBy_DayID, new ParamsBuilder(item.BuildParams__DayID), new ReaderHandler(ReadReader_ALL));
			
			return ret;
		}

		private static string pk = "ID = @ID ";

		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> list = new List<IDbDataParameter>();
			return list;
		}
		
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> list = new List<IDbDataParameter>();
			IDbDataParameter param;
			param  = SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(param, _ID);
			list.Add(param);
			return list;
		}
		public virtual List<IDbDataParameter> BuildParams__DayID()
		{
			List<IDbDataParameter> list = new List<IDbDataParameter>();
			IDbDataParameter param;
			param  = SqlFactory.CreateParam("@DayID", System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(param, _DayID);
			list.Add(param);
			return list;
		}

		public override int Update()
		{
			if (On_Updating != null)
				On_Updating();
			
			// If the base Update throws, On_Updated is not raised, because it runs only after the
			// call returns.
			int n = this.Update(null, pk);
			
			if (On_Updated != null)
				On_Updated();
			
			return n;
		}
		
		public override int Delete()
		{
			if (On_Deleting != null)
				On_Deleting();

			// As with Update, On_Deleted fires only when the base Delete returns normally.
			int n = Delete(pk);
			
			if (On_Deleted != null)
				On_Deleted();
			
			return n;
		}
	}
}
