/*
 * Maps rows of the AppUpdateStatus table to objects and saves them back through the PersistentLib
 * base class. Each static finder creates a throwaway instance, gives it the ISqlFactory and the
 * filter values, then hands SelectList or SelectSingleRow three things: a SQL text, the
 * BuildParams method that turns those fields into typed parameters, and ReadReader_ALL to fill
 * each result. Several queries join device, keep only active devices, and compare each row's
 * Version with the newest ApplicationVersion code or with a version the caller passes in. Update
 * and Delete match on ID and raise events before and after the write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PersistentLib;
namespace BririLor
{
	[System.SerializableAttribute()]
	public class AppUpdateStatus_Ex : AppUpdateStatus
	{
		#region SQL
		/// <summary>
		/// ReadReader_ALL reads columns by position, 0 to 6, in the order listed here, so the
		/// SELECT * queries below also depend on the table's column order being ID, BranchID,
		/// DeviceID, CountryID, Version, Timestamp, ApplicationCode.
		/// </summary>
		static string SelectAll = "Select AppUpdateStatus.ID, AppUpdateStatus.BranchID, AppUpdateStatus.DeviceID, AppUpdateStatus.CountryID, AppUpdateStatus.Version, AppUpdateStatus.Timestamp, AppUpdateStatus.ApplicationCode from AppUpdateStatus ";
		static string SelectBy_ID = "Select AppUpdateStatus.ID, AppUpdateStatus.BranchID, AppUpdateStatus.DeviceID, AppUpdateStatus.CountryID, AppUpdateStatus.Version, AppUpdateStatus.Timestamp, AppUpdateStatus.ApplicationCode from AppUpdateStatus where ID = @ID ";
		static string SelectBy_BranchID_DeviceID = @"SELECT * from AppUpdateStatus where BranchID=@BranchID and DeviceID=@DeviceID";
		static string SelectBy_BranchID = @"SELECT * from AppUpdateStatus where BranchID=@BranchID";
		/// <summary>
		/// WHERE fragment handed to the base Update and Delete, so both act only on the row whose
		/// ID equals this object's _ID.
		/// </summary>
		static string pk = "ID = @ID ";
		#endregion

		#region getter/setter for XmlSerializer
		string _p_StoreName;
		/// <summary>
		/// These display properties are not filled by ReadReader_ALL, are left out of XML output,
		/// and raise SendPropertyChanged on every set so bound views refresh.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string _StoreName
		{
			set { _p_StoreName = value; SendPropertyChanged("_StoreName"); }
			get { return _p_StoreName; }
		}
		string _p_DeviceName;
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string _DeviceName
		{
			set { _p_DeviceName = value; SendPropertyChanged("_DeviceName"); }
			get { return _p_DeviceName; }
		}
		string _p_DeviceCode;
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string _DeviceCode
		{
			set { _p_DeviceCode = value; SendPropertyChanged("_DeviceCode"); }
			get { return _p_DeviceCode; }
		}
		string _p_CurrentVersion;
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string _CurrentVersion
		{
			set { _p_CurrentVersion = value; SendPropertyChanged("_CurrentVersion"); }
			get { return _p_CurrentVersion; }
		}

		string _p_DayOfUpdate;
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string _DayOfUpdate
		{
			set { _p_DayOfUpdate = value; SendPropertyChanged("_DayOfUpdate"); }
			get
			{
				// When nothing has been assigned, the text is built from _Timestamp and cached, so
				// later changes to _Timestamp are not reflected; day 5 of month 3 gives "5/3/"
				// followed by the year, with no zero padding, and a null _Timestamp makes .Value
				// throw InvalidOperationException.
				if (_p_DayOfUpdate == null)
				{
					_p_DayOfUpdate = (_Timestamp.Value.Day + "/" + _Timestamp.Value.Month + "/" + _Timestamp.Value.Year);
				}
				return _p_DayOfUpdate;
			}
		}

		#endregion

		//For XMLSerializer

		public AppUpdateStatus_Ex() { }


		#region Collection Manager
		/// <summary>
		/// The collection manager identifies an instance by its primary key, so two objects with
		/// the same _ID count as the same row.
		/// </summary>
		public override object RowID
		{
			get { return _ID; }
		}
		#endregion

		#region Events
		/// <summary>
		/// Raised by Update and Delete below; they take no arguments, so handlers must read any
		/// state they need from this object.
		/// </summary>
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		#endregion

		public virtual void UpdateParams_(SqlParamDictionary paramlist) { }

		/// <summary>
		/// BuildParams_ adds no parameters, so this returns every row in the table, with no filter
		/// on device state.
		/// </summary>
		public static List<AppUpdateStatus_Ex> FindAll(ISqlFactory sf)
		{
			AppUpdateStatus_Ex o = new AppUpdateStatus_Ex();
			o.SqlFactory = sf;
			//Specify parameter values
			List<AppUpdateStatus_Ex> ret = o.SelectList<AppUpdateStatus_Ex>(SelectAll, o.BuildParams_, ReadReader_ALL);
			return ret;
		}

		#region Create SQL Parameters from object

		#region ParseRow
		/// <summary>
		/// Same positional mapping as ReadReader_ALL, but it reads from a DataRow; the casts to
		/// Guid?, int? and DateTime? require the stored types to match exactly.
		/// </summary>
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((AppUpdateStatus_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((AppUpdateStatus_Ex)item)._BranchID = (Guid?)GetRowValue(row, 1);
			((AppUpdateStatus_Ex)item)._DeviceID = (Guid?)GetRowValue(row, 2);
			((AppUpdateStatus_Ex)item)._CountryID = (Guid?)GetRowValue(row, 3);
			((AppUpdateStatus_Ex)item)._Version = (int?)GetRowValue(row, 4);
			((AppUpdateStatus_Ex)item)._Timestamp = (DateTime?)GetRowValue(row, 5);
			((AppUpdateStatus_Ex)item)._ApplicationCode = (int?)GetRowValue(row, 6);
		}
		/// <summary>
		/// Fills an instance created by the select helpers; index i here must match column i of the
		/// query, or the unboxing cast throws.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((AppUpdateStatus_Ex)item)._ID = (Guid?)reader.GetField(0);
			((AppUpdateStatus_Ex)item)._BranchID = (Guid?)reader.GetField(1);
			((AppUpdateStatus_Ex)item)._DeviceID = (Guid?)reader.GetField(2);
			((AppUpdateStatus_Ex)item)._CountryID = (Guid?)reader.GetField(3);
			((AppUpdateStatus_Ex)item)._Version = (int?)reader.GetField(4);
			((AppUpdateStatus_Ex)item)._Timestamp = (DateTime?)reader.GetField(5);
			((AppUpdateStatus_Ex)item)._ApplicationCode = (int?)reader.GetField(6);
		}
		#endregion
		#region BuildParams
		//Params From Type: Guid?
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			// Fills an existing parameter dictionary; the finders use the BuildParams methods
			// instead, and those create new parameter lists.
			SetParameterValue(paramlist, "@ID", _ID);
		}

		public static AppUpdateStatus_Ex Find(ISqlFactory sf, Guid id)
		{
			AppUpdateStatus_Ex o = new AppUpdateStatus_Ex();
			o.SqlFactory = sf;
			o._ID = id;
			// The instance exists only to carry SqlFactory and _ID into BuildParams__ID; the row
			// that is read comes back as a separate object.
			AppUpdateStatus_Ex ret = o.SelectSingleRow<AppUpdateStatus_Ex>(SelectBy_ID, o.BuildParams__ID, ReadReader_ALL);
			return ret;
		}

		//Params From Type: Guid?
		public virtual void UpdateParams__BranchID_DeviceID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@BranchID", _BranchID);
			SetParameterValue(paramlist, "@DeviceID", _DeviceID);
		}

		public static AppUpdateStatus_Ex FindByBranchDevice(ISqlFactory sf, Guid branchid, Guid deviceid)
		{
			AppUpdateStatus_Ex o = new AppUpdateStatus_Ex();
			o.SqlFactory = sf;
			o._BranchID = branchid;
			o._DeviceID = deviceid;
			// Both values must match, so this finds the status of one device within one branch.
			AppUpdateStatus_Ex ret = o.SelectSingleRow<AppUpdateStatus_Ex>(SelectBy_BranchID_DeviceID, o.BuildParams__BranchID_DeviceID, ReadReader_ALL);
			return ret;
		}

		//Params From Type: Guid?
		public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@BranchID", _BranchID);
		}

		public static List<AppUpdateStatus_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
		{
			AppUpdateStatus_Ex o = new AppUpdateStatus_Ex();
			o.SqlFactory = sf;
			o._BranchID = branchid;
			List<AppUpdateStatus_Ex> ret = o.SelectList<AppUpdateStatus_Ex>(SelectBy_BranchID, o.BuildParams__BranchID, ReadReader_ALL);
			return ret;
		}

		/// <summary>
		/// The s2 subquery yields one value, the highest ApplicationVersion code for the
		/// application, and the join keeps status rows below it; with a latest code of 12, rows at
		/// versions 10 and 12 give only the 10. If the application has no versions, MAX is NULL,
		/// the comparison is never true and no rows return.
		/// </summary>
		static string SelectBy_CountryID_ApplicationCode = @"SELECT s1.* FROM AppUpdateStatus as s1
                      JOIN device on device.id=s1.deviceid
                      JOIN (SELECT MAX(Code) AS dt FROM ApplicationVersion WITH(NOLOCK) where Application=@ApplicationCode) 
                      AS s2 ON s1.Version < dt 
                      where s1.CountryID=@CountryID and s1.ApplicationCode=@ApplicationCode and device.active=1";



		//Params From Type: Guid?int?
		public virtual void UpdateParams__CountryID_ApplicationCode(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@CountryID", _CountryID);
			SetParameterValue(paramlist, "@ApplicationCode", _ApplicationCode);
		}

		/// <summary>
		/// Returns active devices in the country that are behind the newest version of the given
		/// application.
		/// </summary>
		public static List<AppUpdateStatus_Ex> FindNoUpdatedByApp(ISqlFactory sf, Guid countryid, int applicationcode)
		{
			AppUpdateStatus_Ex o = new AppUpdateStatus_Ex();
			o.SqlFactory = sf;
			o._CountryID = countryid;
			o._ApplicationCode = applicationcode;
			List<AppUpdateStatus_Ex> ret = o.SelectList<AppUpdateStatus_Ex>(SelectBy_CountryID_ApplicationCode, o.BuildParams__CountryID_ApplicationCode, ReadReader_ALL);
			return ret;
		}

		/// <summary>
		/// Same as the query above except that it uses equality, so it matches rows already on the
		/// newest code; rows above that code or with a NULL Version appear in neither list.
		/// </summary>
		static string SelectBy_CountryID_ApplicationCode2=@"SELECT s1.* FROM AppUpdateStatus as s1
                      JOIN device on device.id=s1.deviceid
                      JOIN (SELECT MAX(Code) AS dt FROM ApplicationVersion WITH(NOLOCK) where Application=@ApplicationCode)
                      AS s2 ON s1.Version = dt 
                      where s1.CountryID=@CountryID and s1.ApplicationCode=@ApplicationCode and device.active=1";

		/// <summary>
		/// Uses the same two parameters as FindNoUpdatedByApp, so it reuses
		/// BuildParams__CountryID_ApplicationCode.
		/// </summary>
		public static List<AppUpdateStatus_Ex> FindUpdatedByApp(ISqlFactory sf, Guid countryid, int applicationcode)
		{
			AppUpdateStatus_Ex o = new AppUpdateStatus_Ex();
			o.SqlFactory = sf;
			o._CountryID = countryid;
			o._ApplicationCode = applicationcode;
			List<AppUpdateStatus_Ex> ret = o.SelectList<AppUpdateStatus_Ex>(SelectBy_CountryID_ApplicationCode2, o.BuildParams__CountryID_ApplicationCode, ReadReader_ALL);
			return ret;
		}

		/// <summary>
		/// The caller supplies the version to compare against, instead of the newest one taken from
		/// ApplicationVersion; the unqualified column names resolve to AppUpdateStatus.
		/// </summary>
		static string SelectBy_CountryID_ApplicationCode_Version = @"select AppUpdateStatus.* from AppUpdateStatus
                        JOIN device on device.id=AppUpdateStatus.deviceid
                        where CountryID=@CountryID
                        and ApplicationCode=@ApplicationCode and Version<@Version and device.active=1";

		//Params From Type: Guid?int?int?
		public virtual void UpdateParams__CountryID_ApplicationCode_Version(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@CountryID", _CountryID);
			SetParameterValue(paramlist, "@ApplicationCode", _ApplicationCode);
			SetParameterValue(paramlist, "@Version", _Version);
		}

		/// <summary>
		/// Lists active devices whose Version is strictly lower than the given version.
		/// </summary>
		public static List<AppUpdateStatus_Ex> FindNoUpdatedByAppCompany(ISqlFactory sf, Guid countryid, int applicationcode, int version)
		{
			AppUpdateStatus_Ex o = new AppUpdateStatus_Ex();
			o.SqlFactory = sf;
			o._CountryID = countryid;
			o._ApplicationCode = applicationcode;
			o._Version = version;
			List<AppUpdateStatus_Ex> ret = o.SelectList<AppUpdateStatus_Ex>(SelectBy_CountryID_ApplicationCode_Version, o.BuildParams__CountryID_ApplicationCode_Version, ReadReader_ALL);
			return ret;
		}

		static string SelectBy_CountryID_ApplicationCode_Version2 = @"select AppUpdateStatus.* from AppUpdateStatus
                        JOIN device on device.id=AppUpdateStatus.deviceid
                        where CountryID=@CountryID
                        and ApplicationCode=@ApplicationCode and Version=@Version and device.active=1";

		/// <summary>
		/// Lists active devices whose Version equals the given version exactly.
		/// </summary>
		public static List<AppUpdateStatus_Ex> FindUpdatedByAppCompany(ISqlFactory sf, Guid countryid, int applicationcode, int version)
		{
			AppUpdateStatus_Ex o = new AppUpdateStatus_Ex();
			o.SqlFactory = sf;
			o._CountryID = countryid;
			o._ApplicationCode = applicationcode;
			o._Version = version;
			List<AppUpdateStatus_Ex> ret = o.SelectList<AppUpdateStatus_Ex>(SelectBy_CountryID_ApplicationCode_Version2, o.BuildParams__CountryID_ApplicationCode_Version, ReadReader_ALL);
			return ret;
		}

		#endregion
		//build no parameter

		public virtual List<IDbDataParameter> BuildParams_()
		{
			// An empty list, so the select helper runs SelectAll with no parameters.
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

			return paramlist;
		}
		//Build for filter @ID
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			// Each parameter's name and SqlDbType must match a placeholder in the query that uses
			// it; Guid keys map to UniqueIdentifier.
			IDbDataParameter p = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p, _ID);
			paramlist.Add(p);
			return paramlist;
		}
		//Build for filter @BranchID, @DeviceID
		public virtual List<IDbDataParameter> BuildParams__BranchID_DeviceID()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p, _BranchID);
			paramlist.Add(p);
			// p is reused for the second parameter, which works because the first has already been
			// added to the list.
			p = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p, _DeviceID);
			paramlist.Add(p);
			return paramlist;
		}
		//Build for filter @BranchID
		public virtual List<IDbDataParameter> BuildParams__BranchID()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p, _BranchID);
			paramlist.Add(p);
			return paramlist;
		}
		//Build for filter @CountryID, @ApplicationCode
		public virtual List<IDbDataParameter> BuildParams__CountryID_ApplicationCode()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p, _CountryID);
			paramlist.Add(p);
			// ApplicationCode and Version are int columns, so these parameters are created as
			// SqlDbType.Int.
			p = SqlFactory.CreateParam("@ApplicationCode", SqlDbType.Int);
			SetParameterValue(p, _ApplicationCode);
			paramlist.Add(p);
			return paramlist;
		}
		//Build for filter @CountryID, @ApplicationCode, @Version
		public virtual List<IDbDataParameter> BuildParams__CountryID_ApplicationCode_Version()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p, _CountryID);
			paramlist.Add(p);
			p = SqlFactory.CreateParam("@ApplicationCode", SqlDbType.Int);
			SetParameterValue(p, _ApplicationCode);
			paramlist.Add(p);
			p = SqlFactory.CreateParam("@Version", SqlDbType.Int);
			SetParameterValue(p, _Version);
			paramlist.Add(p);
			return paramlist;
		}
		#endregion

		#region CRUD
		/// <summary>
		/// On_Updating is raised before the row keyed by pk is written and On_Updated after it; if
		/// the base Update throws, On_Updated is not raised. The null checks let the method run
		/// when no handlers are attached.
		/// </summary>
		public override int Update()
		{
			//Call this method to do Save button
			if (On_Updating != null) On_Updating();
			int ret = Update(null, pk);
			if (On_Updated != null) On_Updated();
			return ret;
		}

		/// <summary>
		/// Runs in the same order as Update: On_Deleting, then the delete by ID, then On_Deleted,
		/// which is raised only if the base Delete returns.
		/// </summary>
		public override int Delete()
		{
			//Call this method to do Delete button
			if (On_Deleting != null) On_Deleting();
			int ret = Delete(pk);
			if (On_Deleted != null) On_Deleted();
			return ret;
		}

		#endregion
	}
}
