/*
 * Maps rows of the SubscriptionState table to SubscriptionState_Ex objects and queries them by
 * company, branch and device, or by date range. Every static finder follows the same path. It sets
 * the filter values on a throwaway instance that also holds the ISqlFactory, and the matching
 * BuildParams method turns those fields into typed parameters. ReadReader_ALL then fills each
 * result by column position. Extra display properties raise change notifications when set. Update
 * and Delete raise events around the inherited writes, and CompareTo orders subscriptions by their
 * Finish date.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Web;
using PersistentLib;
using System.Data;
namespace BririLor
{
        using System.Data;
	
	[Serializable]
	public class SubscriptionState_Ex : SubscriptionState, IComparable<SubscriptionState_Ex>
	{
		public override object RowID
		{
			get { return this._ID; }
		}
		
		/// <summary>
		/// These backing fields serve the display properties below. ReadReader_ALL and the queries
		/// here never fill them, so they hold only what callers assign.
		/// </summary>
		private string _p_StoreName;
		private string _p_StoreCode;
		private string _p_DeviceName;
		private string _p_DeviceCode;
		/// <summary>
		/// Each setter stores the value and then calls SendPropertyChanged with the property's own
		/// name. The string passed must match the property name exactly.
		/// </summary>
		[XmlIngore]
		public string _StoreName 
		{
			get
			{ 
				return(_p_StoreName);
			}
			set
			{
				this._p_StoreName = value;
				this.SendPropertyChanged("_StoreName");
			}
		}
		[XmlIngore]
		public string _StoreCode 
		{
			get
			{ 
				return(_p_StoreCode);
			}
			set
			{
				this._p_StoreCode = value;
				this.SendPropertyChanged("_StoreCode");
			}
		}
		[XmlIngore]
		public string _DeviceName 
		{
			get
			{ 
				return(_p_DeviceName);
			}
			set
			{
				this._p_DeviceName = value;
				this.SendPropertyChanged("_DeviceName");
			}
		}
		[XmlIngore]
		public string _DeviceCode 
		{
			get
			{ 
				return(_p_DeviceCode);
			}
			set
			{
				this._p_DeviceCode = value;
				this.SendPropertyChanged("_DeviceCode");
			}
		}
		/// <summary>
		/// Backing field for _Deleting, which follows the same notify-on-set pattern as the name
		/// and code properties.
		/// </summary>
		bool _p_Deleting;
		[XmlIngore]
		public bool _Deleting 
		{
			get
			{ 
				return(_p_Deleting);
			}
			set
			{
				this._p_Deleting = value;
				this.SendPropertyChanged("_Deleting");
			}
		}
		
		#region - Notification Events -
			/// <summary>
			/// Each event is raised only when it has subscribers, because every raise is guarded by
			/// a null check.
			/// </summary>
			public event UpdateNotification On_Updating;
			public event UpdateNotification On_Updated;
			
			public event UpdateNotification On_Deleting;
			public event UpdateNotification On_Deleted;
		#endregion
		
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}
		
		/// <summary>
		/// SelectAll has no placeholders, so the empty list from BuildParams_ is enough.
		/// </summary>
		public static List<SubscriptionState_Ex> FindAll(ISqlFactory sf)
		{
			var st_ins = new SubscriptionState_Ex();
			st_ins.SqlFactory = sf;
			var res = st_ins.SelectList<SubscriptionState_Ex>(SelectAll, st_ins.BuildParams_, ReadReader_ALL);
			return(res);
		}
		
		static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((SubscriptionState_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((SubscriptionState_Ex)item)._CompanyID = (Guid?)GetRowValue(row, 1);
			((SubscriptionState_Ex)item)._SubscriptionID = (int?)GetRowValue(row, 2);
			((SubscriptionState_Ex)item)._BranchID = (Guid?)GetRowValue(row, 3);
			((SubscriptionState_Ex)item)._DeviceID = (Guid?)GetRowValue(row, 4);
			((SubscriptionState_Ex)item)._Start = (DateTime?)GetRowValue(row, 5);
			((SubscriptionState_Ex)item)._Finish = (DateTime?)GetRowValue(row, 6);
			((SubscriptionState_Ex)item)._Price = (string)GetRowValue(row, 7);
		}
		
		/// <summary>
		/// Values are read by position, so every query given to this reader must return ID,
		/// CompanyID, SubscriptionID, BranchID, DeviceID, Start, Finish and Price in that order.
		/// The Select * queries below depend on the table's column order matching this.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((SubscriptionState_Ex)item)._ID = (Guid?)reader.GetField(0);
			((SubscriptionState_Ex)item)._CompanyID = (Guid?)reader.GetField(1);
			((SubscriptionState_Ex)item)._SubscriptionID = (int?)reader.GetField(2);
			((SubscriptionState_Ex)item)._BranchID = (Guid?)reader.GetField(3);
			((SubscriptionState_Ex)item)._DeviceID = (Guid?)reader.GetField(4);
			((SubscriptionState_Ex)item)._Start = (DateTime?)reader.GetField(5);
			((SubscriptionState_Ex)item)._Finish = (DateTime?)reader.GetField(6);
			((SubscriptionState_Ex)item)._Price = (string)reader.GetField(7);
		}
		
		static string SelectAll = "Select " 
			            + "SubscriptionState.ID, "
			            + "SubscriptionState.CompanyID, "
			            + "SubscriptionState.SubscriptionID, "
			            + "SubscriptionState.BranchID, "
			            + "SubscriptionState.DeviceID, "
			            + "SubscriptionState.Start, "
			            + "SubscriptionState.Finish, "
			            + "SubscriptionState.Price "
		+ "from "
			+ "SubscriptionState "
		;
		
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
		  SetParameterValue(paramlist, "@ID", this._ID);
		}
		
		static string SelectBy_ID = "Select " 
			            + "SubscriptionState.ID, "
			            + "SubscriptionState.CompanyID, "
			            + "SubscriptionState.SubscriptionID, "
			            + "SubscriptionState.BranchID, "
			            + "SubscriptionState.DeviceID, "
			            + "SubscriptionState.Start, "
			            + "SubscriptionState.Finish, "
			            + "SubscriptionState.Price "
		+ "from "
			+ "SubscriptionState "
		+ "where "
		+ $"ID = @ID "
		;
		
		public static SubscriptionState_Ex Find(ISqlFactory sf, Guid id)
		{
			var st_ins = new SubscriptionState_Ex();
			st_ins.SqlFactory = sf;
			
			// BuildParams__ID reads _ID, so the key is set on the instance before the select runs.
			st_ins._ID = id;
			var res = st_ins.SelectSingleRow<SubscriptionState_Ex>(SubscriptionState_Ex.SelectBy_ID, st_ins.BuildParams__ID, SubscriptionState_Ex.ReadReader_ALL);
			return(res);
		}
		
		public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
		{
		  SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
		}
		
		/// <summary>
		/// Select * relies on the table column order matching ReadReader_ALL.
		/// </summary>
		static string SelectBy_CompanyID = "SELECT * FROM SubscriptionState WHERE CompanyID=@CompanyID";
		
		public static List<SubscriptionState_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
		{
			var st_ins = new SubscriptionState_Ex();
			st_ins.SqlFactory = sf;
			
			// BuildParams__CompanyID reads this field when it builds @CompanyID.
			st_ins._CompanyID = companyid;
			var res = st_ins.SelectList<SubscriptionState_Ex>(SelectBy_CompanyID, st_ins.BuildParams__CompanyID, ReadReader_ALL);
			return(res);
		}
		
		public virtual void UpdateParams__CompanyID_Finish(SqlParamDictionary paramlist)
		{
		  SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
		  SetParameterValue(paramlist, "@Finish", this._Finish);
		}
		
		/// <summary>
		/// The comparison is inclusive. With finish at day 15, a row finishing on day 15 counts as
		/// active, and one finishing on day 14 does not.
		/// </summary>
		static string SelectBy_CompanyID_Finish = "SELECT * FROM SubscriptionState WHERE CompanyID=@CompanyID AND Finish>=@Finish";
		
		public static List<SubscriptionState_Ex> FindByCompanyActive(ISqlFactory sf, Guid companyid, DateTime finish)
		{
			var st_ins = new SubscriptionState_Ex();
			st_ins.SqlFactory = sf;
			
			st_ins._CompanyID = companyid;
			// _Finish is set alongside _CompanyID because BuildParams__CompanyID_Finish reads both
			// fields.
			st_ins._Finish = finish;
			var res = st_ins.SelectList<SubscriptionState_Ex>(SelectBy_CompanyID_Finish, st_ins.BuildParams__CompanyID_Finish, ReadReader_ALL);
			return(res);
		}
		
		/// <summary>
		/// This is the strict complement of the active query, so the two never return the same row
		/// for the same cutoff. Rows whose Finish is NULL match neither query, since any comparison
		/// with NULL is not true in SQL.
		/// </summary>
		static string SelectBy_CompanyID_Finish2 = "SELECT * FROM SubscriptionState WHERE CompanyID=@CompanyID AND Finish<@Finish";
		
		public static List<SubscriptionState_Ex> FindByCompanyExpired(ISqlFactory sf, Guid companyid, DateTime finish)
		{
			var st_ins = new SubscriptionState_Ex();
			st_ins.SqlFactory = sf;
			
			st_ins._CompanyID = companyid;
			st_ins._Finish = finish;
			// It reuses the parameter builder of the active query, because both SQL strings use
			// the same @CompanyID and @Finish placeholders.
			var res = st_ins.SelectList<SubscriptionState_Ex>(SelectBy_CompanyID_Finish2, st_ins.BuildParams__CompanyID_Finish, ReadReader_ALL);
			return(res);
		}
		
		public virtual void UpdateParams__BranchID_DeviceID(SqlParamDictionary paramlist)
		{
		  SetParameterValue(paramlist, "@BranchID", this._BranchID);
		  SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
		}
		
		/// <summary>
		/// Both conditions must hold. A row with the right branch but a different device is
		/// excluded.
		/// </summary>
		static string SelectBy_BranchID_DeviceID = "SELECT * FROM SubscriptionState WHERE BranchID=@BranchID AND DeviceID=@DeviceID";
		
		public static List<SubscriptionState_Ex> FindByBranchDevice(ISqlFactory sf, Guid branchid, Guid deviceid)
		{
			var st_ins = new SubscriptionState_Ex();
			st_ins.SqlFactory = sf;
			
			st_ins._BranchID = branchid;
			st_ins._DeviceID = deviceid;
			var res = st_ins.SelectList<SubscriptionState_Ex>(SelectBy_BranchID_DeviceID, st_ins.BuildParams__BranchID_DeviceID, ReadReader_ALL);
			return(res);
		}
		
		public virtual void UpdateParams__BranchID_DeviceID_Start_Finish(SqlParamDictionary paramlist)
		{
		  SetParameterValue(paramlist, "@BranchID", this._BranchID);
		  SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
		  SetParameterValue(paramlist, "@Start", this._Start);
		  SetParameterValue(paramlist, "@Finish", this._Finish);
		}
		
		/// <summary>
		/// Interval overlap test with inclusive ends. For a row covering days 10 to 20 and a query
		/// for days 15 to 31, Start 10 &lt;= 31 and Finish 20 &gt;= 15 both hold, so it matches. A
		/// row covering days 1 to 14 fails Finish &gt;= 15.
		/// </summary>
		static string SelectBy_BranchID_DeviceID_Start_Finish = "SELECT * FROM SubscriptionState WHERE BranchID=@BranchID AND DeviceID=@DeviceID AND Start<=@Finish AND Finish>=@Start";
		
		public static List<SubscriptionState_Ex> FindByBranchDeviceInPeriod(ISqlFactory sf, Guid branchid, Guid deviceid, DateTime start, DateTime finish)
		{
			var st_ins = new SubscriptionState_Ex();
			st_ins.SqlFactory = sf;
			
			st_ins._BranchID = branchid;
			st_ins._DeviceID = deviceid;
			st_ins._Start = start;
			st_ins._Finish = finish;
			// All four filter fields are assigned above because the builder reads each of them
			// into its parameter.
			var res = st_ins.SelectList<SubscriptionState_Ex>(SelectBy_BranchID_DeviceID_Start_Finish, st_ins.BuildParams__BranchID_DeviceID_Start_Finish, ReadReader_ALL);
			return(res);
		}
		
		public virtual void UpdateParams__CompanyID_Start_Finish(SqlParamDictionary paramlist)
		{
		  SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
		  SetParameterValue(paramlist, "@Start", this._Start);
		  SetParameterValue(paramlist, "@Finish", this._Finish);
		}
		
		/// <summary>
		/// The verbatim string keeps its line break and indentation. SQL treats them as whitespace,
		/// so the overlap condition works as in the branch and device version.
		/// </summary>
		static string SelectBy_CompanyID_Start_Finish = @"SELECT * FROM SubscriptionState 
                      WHERE CompanyID=@CompanyID AND Start<=@Finish AND Finish>=@Start";
		
		public static List<SubscriptionState_Ex> FindByCompanyInPeriod(ISqlFactory sf, Guid companyid, DateTime start, DateTime finish)
		{
			var st_ins = new SubscriptionState_Ex();
			st_ins.SqlFactory = sf;
			
			st_ins._CompanyID = companyid;
			st_ins._Start = start;
			st_ins._Finish = finish;
			// Returns every subscription of the company that overlaps the period, whatever its
			// branch or device.
			var res = st_ins.SelectList<SubscriptionState_Ex>(SelectBy_CompanyID_Start_Finish, st_ins.BuildParams__CompanyID_Start_Finish, ReadReader_ALL);
			return(res);
		}
		
		public virtual List<IDbDataParameter> BuildParams_()
		{
			var res = new List<IDbDataParameter>();
			return(res);
		}
		
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			var res = new List<IDbDataParameter>();
		
			var p_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p_ID, this._ID);
			res.Add(p_ID);
			return(res);
		}
		
		public virtual List<IDbDataParameter> BuildParams__CompanyID()
		{
			var res = new List<IDbDataParameter>();
		
			var p_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p_CompanyID, this._CompanyID);
			res.Add(p_CompanyID);
			return(res);
		}
		
		/// <summary>
		/// Parameter names must match the placeholders exactly. This builder serves both the active
		/// and the expired queries.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__CompanyID_Finish()
		{
			var res = new List<IDbDataParameter>();
		
			var p_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p_CompanyID, this._CompanyID);
			res.Add(p_CompanyID);
		
			// Finish is sent as SqlDbType.DateTime, so the comparison runs at that type's
			// precision.
			var p_Finish = SqlFactory.CreateParam("@Finish", SqlDbType.DateTime);
			SetParameterValue(p_Finish, this._Finish);
			res.Add(p_Finish);
			return(res);
		}
		
		public virtual List<IDbDataParameter> BuildParams__BranchID_DeviceID()
		{
			var res = new List<IDbDataParameter>();
		
			var p_BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p_BranchID, this._BranchID);
			res.Add(p_BranchID);
		
			var p_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p_DeviceID, this._DeviceID);
			res.Add(p_DeviceID);
			return(res);
		}
		
		/// <summary>
		/// Four parameters are built, one for each placeholder in the period query. Each value is
		/// taken from the instance fields set by FindByBranchDeviceInPeriod.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__BranchID_DeviceID_Start_Finish()
		{
			var res = new List<IDbDataParameter>();
		
			var p_BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p_BranchID, this._BranchID);
			res.Add(p_BranchID);
		
			var p_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p_DeviceID, this._DeviceID);
			res.Add(p_DeviceID);
		
			var p_Start = SqlFactory.CreateParam("@Start", SqlDbType.DateTime);
			SetParameterValue(p_Start, this._Start);
			res.Add(p_Start);
		
			var p_Finish = SqlFactory.CreateParam("@Finish", SqlDbType.DateTime);
			SetParameterValue(p_Finish, this._Finish);
			res.Add(p_Finish);
			return(res);
		}
		
		public virtual List<IDbDataParameter> BuildParams__CompanyID_Start_Finish()
		{
			var res = new List<IDbDataParameter>();
		
			var p_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p_CompanyID, this._CompanyID);
			res.Add(p_CompanyID);
		
			var p_Start = SqlFactory.CreateParam("@Start", SqlDbType.DateTime);
			SetParameterValue(p_Start, this._Start);
			res.Add(p_Start);
		
			var p_Finish = SqlFactory.CreateParam("@Finish", SqlDbType.DateTime);
			SetParameterValue(p_Finish, this._Finish);
			res.Add(p_Finish);
			return(res);
		}
		
		/// <summary>
		/// Key condition shared by Update and Delete, so each of them touches only the row whose ID
		/// matches.
		/// </summary>
		static string pk = "ID = @ID ";
		
		public override int Update()
		{
		
			// On_Updating fires before the write. If Update throws, On_Updated is not raised.
			if(On_Updating != null) On_Updating();
			
			
			var res = Update(null, pk);
			
			if(On_Updated != null) On_Updated();
			
			return(res);
		}
		
		public override int Delete()
		{
		
			// On_Deleting fires first, and On_Deleted runs only after Delete returns normally.
			if(On_Deleting != null) On_Deleting();
			
			
			var res = Delete(pk);
			
			if(On_Deleted != null) On_Deleted();
			
			return(res);
		}
		
		/// <summary>
		/// Orders by Finish ascending, so sorting a list puts the earliest ending subscription
		/// first. If either Finish is null, .Value throws InvalidOperationException, and a null
		/// that throws NullReferenceException.
		/// </summary>
		public int CompareTo(SubscriptionState_Ex that)
		{
			return(this._Finish.Value.CompareTo(that._Finish.Value));
		}
	}
}
