/*
 * Extends the UserCount record with lazily loaded Branch_Ex and Device_Ex links, four extra string
 * values used only as query inputs (a time window and two ID lists), and a set of static finders
 * over the UserCount table. Each finder builds a throwaway UserCount_Ex and stores its search
 * values in that object's properties. It then hands SelectList or SelectSingleRow a SQL string, a
 * BuildParams__ method bound to that object, and ReadReader_ALL, which fills each result by column
 * position. Changing _BranchID or _DeviceID clears the cached link, so the next read of _MyBranch
 * or _MyDevice fetches it through SqlFactory. Update and Delete raise before and after events
 * around base calls that use the ID where clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Both link properties carry XmlIgnore and JsonIgnore, so the XML and Json.NET serializers
	/// write only _BranchID and _DeviceID, not the loaded objects.
	/// </summary>
	[Serializable]
	public class UserCount_Ex : UserCount
	{
		#region BusinessLogic

		#endregion

		#region Business Properties and Methods
		
		/// <summary>
		/// Cached Branch_Ex for the current _BranchID; it stays null until the getter loads it or a
		/// caller assigns it.
		/// </summary>
		protected Branch_Ex _p_MyBranch;
		/// <summary>
		/// Starts true, so the getter does not query on its own; only the _BranchID setter or a
		/// null assignment to _MyBranch sets it false and enables a fetch.
		/// </summary>
		private bool _MyBranchResolved = true;
		[System.Xml.Serialization.XmlIgnore]
		[Newtonsoft.Json.JsonIgnoreAttribute]
		public virtual Branch_Ex _MyBranch
		{
			// Example: ReadReader_ALL sets _BranchID, which clears the flag. The first read calls
			// Branch_Ex.Find once and sets the flag, and later reads return the cached object.
			// With no _BranchID the getter returns null without looking at the cache.
			get
			{
				if(!this._BranchID.HasValue) { return null; }
				if(!this._MyBranchResolved)
				{
					// Without a SqlFactory nothing is fetched and the flag stays false, so a read
					// after a factory is attached still loads the branch.
					if(this.SqlFactory != null)
					{
						this._p_MyBranch = Branch_Ex.Find(this.SqlFactory, this._BranchID.Value);
						this._MyBranchResolved = true;
						// Raised only on an actual fetch, never on a cached read.
						this.SendPropertyResolved("_MyBranch");
					}
				}
				return this._p_MyBranch;
			}
			// Assigning null clears the flag, so if _BranchID still has a value the next read
			// queries again instead of returning null. A non-null value is taken as resolved, with
			// no check that its ID equals _BranchID.
			set
			{
				if(value != _p_MyBranch)
				{
					this.SendPropertyChanging("_MyBranch");
					if(value == null)
						this._MyBranchResolved = false;
					else
						this._MyBranchResolved = true;
					this._p_MyBranch = value;
					this.SendPropertyChanged("_MyBranch");
				}
			}
		}
		
		/// <summary>
		/// Cached Device_Ex for _DeviceID; it follows the same load and flag rules as _p_MyBranch.
		/// </summary>
		protected Device_Ex _p_MyDevice;
		/// <summary>
		/// True until the _DeviceID setter or a null assignment to _MyDevice clears it.
		/// </summary>
		private bool _MyDeviceResolved = true;
		[System.Xml.Serialization.XmlIgnore]
		[Newtonsoft.Json.JsonIgnoreAttribute]
		public virtual Device_Ex _MyDevice
		{
			// Same steps as _MyBranch: no _DeviceID gives null, an unresolved flag with a factory
			// gives one Device_Ex.Find call, and otherwise the cached object is returned.
			get
			{
				if(!this._DeviceID.HasValue) { return null; }
				if(!this._MyDeviceResolved)
				{
					if(this.SqlFactory != null)
					{
						this._p_MyDevice = Device_Ex.Find(this.SqlFactory, this._DeviceID.Value);
						this._MyDeviceResolved = true;
						this.SendPropertyResolved("_MyDevice");
					}
				}
				return this._p_MyDevice;
			}
			// A null write leaves the link unresolved so a later read reloads it. A non-null write
			// is trusted as the device for the current ID.
			set
			{
				if(value != _p_MyDevice)
				{
					this.SendPropertyChanging("_MyDevice");
					if(value == null)
						this._MyDeviceResolved = false;
					else
						this._MyDeviceResolved = true;
					this._p_MyDevice = value;
					this.SendPropertyChanged("_MyDevice");
				}
			}
		}
		
		/// <summary>
		/// Overrides the base column so that a changed ID drops the stale branch; an equal value
		/// changes nothing.
		/// </summary>
		[PersistentLib.Column("BranchID", typeof(System.Guid?), false)]
		[PersistentLib.Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public override System.Guid? _BranchID
		{
			get
			{
				return base._BranchID;
			}
			set
			{
				// The flag is cleared before the base write so a read triggered by the base change
				// events already sees the link as unresolved. The null assignment passes through
				// the _MyBranch setter only when a branch was cached, so the last line raises the
				// change notice in every case.
				if(base._BranchID != value)
				{
					this._MyBranchResolved = false;
					base._BranchID = value;
					this._MyBranch = null;
					this.SendPropertyChanged("_MyBranch");
				}
			}
		}
		/// <summary>
		/// Device counterpart of _BranchID: a changed value clears the cached device and marks it
		/// unresolved.
		/// </summary>
		[PersistentLib.Column("DeviceID", typeof(System.Guid?), false)]
		[PersistentLib.Parameter("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
		public override System.Guid? _DeviceID
		{
			get
			{
				return base._DeviceID;
			}
			set
			{
				// If a device was cached, the null assignment raises _MyDevice changing and
				// changed events, and the following line raises changed once more. With nothing
				// cached, only the final notice fires.
				if(base._DeviceID != value)
				{
					this._MyDeviceResolved = false;
					base._DeviceID = value;
					this._MyDevice = null;
					this.SendPropertyChanged("_MyDevice");
				}
			}
		}
		/// <summary>
		/// Start of a time window as text. ReadReader_ALL does not read it, and the finders bind it
		/// as NVarChar against the datetime Timestamp column.
		/// </summary>
		protected string _p_fromtime;
		public virtual string _FromTime
		{
			get
			{
				return this._p_fromtime;
			}
			set
			{
				// Unlike the link setters there is no equality check, so both events fire even
				// when the same value is assigned again.
				this.SendPropertyChanging("_FromTime", value);
				this._p_fromtime = value;
				this.SendPropertyChanged("_FromTime");
			}
		}
		/// <summary>
		/// End of the time window; bound the same way as _FromTime.
		/// </summary>
		protected string _p_totime;
		public virtual string _ToTime
		{
			get
			{
				return this._p_totime;
			}
			set
			{
				this.SendPropertyChanging("_ToTime", value);
				this._p_totime = value;
				this.SendPropertyChanged("_ToTime");
			}
		}
		/// <summary>
		/// Text that the CHARINDEX query searches for each row's DeviceID; any separator works
		/// because the test is a substring match.
		/// </summary>
		protected string _p_deviceparameters;
		public virtual string _DeviceParameters
		{
			get
			{
				return this._p_deviceparameters;
			}
			set
			{
				this.SendPropertyChanging("_DeviceParameters", value);
				this._p_deviceparameters = value;
				this.SendPropertyChanged("_DeviceParameters");
			}
		}
		/// <summary>
		/// Bound the same way as _DeviceParameters, as one NVarChar list of IDs matched against BranchID.
		/// </summary>
		protected string _p_branchparemeters;
		public virtual string _BranchParemeters
		{
			get
			{
				return this._p_branchparemeters;
			}
			set
			{
				this.SendPropertyChanging("_BranchParemeters", value);
				this._p_branchparemeters = value;
				this.SendPropertyChanged("_BranchParemeters");
			}
		}
		
		/// <summary>
		/// Exposes _ID as the row identity, the same column the pk clause targets in Update and
		/// Delete.
		/// </summary>
		public override Object RowID
		{ 
			get { return this._ID; }
		}

		// events
		public event UpdateNotification On_Updating;
		/// <summary>
		/// Raised after Update finishes; not raised if the update throws.
		/// </summary>
		public event UpdateNotification On_Updated;
		/// <summary>
		/// Raised by Delete before the base delete runs.
		/// </summary>
		public event UpdateNotification On_Deleting;
		/// <summary>
		/// Raised after the base delete returns.
		/// </summary>
		public event UpdateNotification On_Deleted;

		/// <summary>
		/// Holds no parameters, matching the unfiltered SelectAll.
		/// </summary>
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}

		/// <summary>
		/// Columns are listed in the order ReadReader_ALL reads them, 0 through 7; reordering this
		/// list shifts every value into the wrong property.
		/// </summary>
		static string SelectAll = "Select UserCount.ID, UserCount.DeviceID, UserCount.BranchID, UserCount.CountryID, UserCount.Timestamp, UserCount.Count, UserCount.Gender, UserCount.Age from UserCount ";
		/// <summary>
		/// The temporary item only carries the factory; BuildParams_ returns an empty list, so
		/// every UserCount row is read.
		/// </summary>
		public static List<UserCount_Ex> FindAll(ISqlFactory sf)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			List<UserCount_Ex> vals = item.SelectList<UserCount_Ex>(UserCount_Ex.SelectAll, new PersistentLib.ParamsBuilder(item.BuildParams_), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			return vals;
		}
		/// <summary>
		/// Reads by position like ReadReader_ALL but from a DataRow. Each cast unboxes, so a value
		/// of another type, such as DBNull, throws InvalidCastException, while null becomes an
		/// empty nullable.
		/// </summary>
		static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((UserCount_Ex)item)._ID = (System.Guid?)GetRowValue(row, 0);
			((UserCount_Ex)item)._DeviceID = (System.Guid?)GetRowValue(row, 1);
			((UserCount_Ex)item)._BranchID = (System.Guid?)GetRowValue(row, 2);
			((UserCount_Ex)item)._CountryID = (System.Guid?)GetRowValue(row, 3);
			((UserCount_Ex)item)._Timestamp = (System.DateTime?)GetRowValue(row, 4);
			((UserCount_Ex)item)._Count = (int?)GetRowValue(row, 5);
			((UserCount_Ex)item)._Gender = (System.String)GetRowValue(row, 6);
			((UserCount_Ex)item)._Age = (System.String)GetRowValue(row, 7);
		}
		/// <summary>
		/// Setting _DeviceID and _BranchID goes through the overridden setters, so every loaded row
		/// starts with both links unresolved and loads them on first access.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((UserCount_Ex)item)._ID = (System.Guid?)reader.GetField(0);
			((UserCount_Ex)item)._DeviceID = (System.Guid?)reader.GetField(1);
			((UserCount_Ex)item)._BranchID = (System.Guid?)reader.GetField(2);
			((UserCount_Ex)item)._CountryID = (System.Guid?)reader.GetField(3);
			((UserCount_Ex)item)._Timestamp = (System.DateTime?)reader.GetField(4);
			((UserCount_Ex)item)._Count = (int?)reader.GetField(5);
			((UserCount_Ex)item)._Gender = (System.String)reader.GetField(6);
			((UserCount_Ex)item)._Age = (System.String)reader.GetField(7);
		}

		/// <summary>
		/// Same column list as SelectAll, filtered on the primary key.
		/// </summary>
		static string SelectBy_ID = "Select UserCount.ID, UserCount.DeviceID, UserCount.BranchID, UserCount.CountryID, UserCount.Timestamp, UserCount.Count, UserCount.Gender, UserCount.Age from UserCount where ID = @ID ";
		/// <summary>
		/// Writes the current _ID into an existing SqlParamDictionary entry. The UpdateParams__
		/// methods mirror the BuildParams__ methods but fill a shared dictionary instead of
		/// creating new parameters.
		/// </summary>
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", this._ID);
		}
		/// <summary>
		/// Sets _ID before the query runs because BuildParams__ID reads it when SelectSingleRow
		/// calls the bound delegate.
		/// </summary>
		public static UserCount_Ex Find(ISqlFactory sf, System.Guid id)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			item._ID = id;
			UserCount_Ex val = item.SelectSingleRow<UserCount_Ex>(SelectBy_ID, new PersistentLib.ParamsBuilder(item.BuildParams__ID), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			return val;
		}

		/// <summary>
		/// Matches Timestamp exactly. The query uses Select *, yet results are read by position, so
		/// the table's column order must match the ordinals in ReadReader_ALL.
		/// </summary>
		static string SelectBy_DeviceID_BranchID_Timestamp = "Select * from UserCount Where BranchID=@BranchID and DeviceID=@DeviceID and Timestamp=@Timestamp";
		public virtual void UpdateParams__DeviceID_BranchID_Timestamp(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
			SetParameterValue(paramlist, "@BranchID", this._BranchID);
			SetParameterValue(paramlist, "@Timestamp", this._Timestamp);
		}
		/// <summary>
		/// Looks up the one row for a device, branch and exact timestamp, with the timestamp sent
		/// as a DateTime parameter.
		/// </summary>
		public static UserCount_Ex GetExistCount(ISqlFactory sf, System.Guid deviceid, System.Guid branchid, System.DateTime timestamp)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			item._DeviceID = deviceid;
			item._BranchID = branchid;
			item._Timestamp = timestamp;
			UserCount_Ex val = item.SelectSingleRow<UserCount_Ex>(SelectBy_DeviceID_BranchID_Timestamp, new PersistentLib.ParamsBuilder(item.BuildParams__DeviceID_BranchID_Timestamp), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			return val;
		}

		/// <summary>
		/// SQL Server converts the NVarChar bounds to datetime, so the strings must parse under the
		/// session's date settings. Both bounds are inclusive, and a bound with no time part means
		/// midnight.
		/// </summary>
		static string SelectBy_DeviceID_FromTime_ToTime_Gender_Age = "Select * from UserCount Where DeviceID=@DeviceID\r\n                        and Timestamp>=@FromTime and Timestamp<=@ToTime\r\n                        and Gender=@Gender and Age=@Age";
		public virtual void UpdateParams__DeviceID_FromTime_ToTime_Gender_Age(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
			SetParameterValue(paramlist, "@FromTime", this._FromTime);
			SetParameterValue(paramlist, "@ToTime", this._ToTime);
			SetParameterValue(paramlist, "@Gender", this._Gender);
			SetParameterValue(paramlist, "@Age", this._Age);
		}
		/// <summary>
		/// All criteria are stored on the probe item first, because the bound BuildParams__
		/// delegate reads them only when SelectList invokes it.
		/// </summary>
		public static List<UserCount_Ex> FindResultsByGenderAge(ISqlFactory sf, System.Guid deviceid, string fromtime, string totime, string gender, string age)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			item._DeviceID = deviceid;
			item._FromTime = fromtime;
			item._ToTime = totime;
			item._Gender = gender;
			item._Age = age;
			List<UserCount_Ex> list = item.SelectList<UserCount_Ex>(SelectBy_DeviceID_FromTime_ToTime_Gender_Age, new PersistentLib.ParamsBuilder(item.BuildParams__DeviceID_FromTime_ToTime_Gender_Age), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			// The window is not a table column, so it is copied onto every result to let callers
			// see which range produced it; Gender and Age already come from the row.
			foreach (UserCount_Ex ucount in list)
			{
			    ucount._FromTime = fromtime;
			    ucount._ToTime = totime;
			}
			return list;
		}


		/// <summary>
		/// Same inclusive window as the gender and age query, without those two filters.
		/// </summary>
		static string SelectBy_DeviceID_FromTime_ToTime = "Select * from UserCount Where DeviceID=@DeviceID\r\n                        and Timestamp>=@FromTime and Timestamp<=@ToTime";
		public virtual void UpdateParams__DeviceID_FromTime_ToTime(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
			SetParameterValue(paramlist, "@FromTime", this._FromTime);
			SetParameterValue(paramlist, "@ToTime", this._ToTime);
		}
		/// <summary>
		/// Device-only overload; results get the window copied back as in the other finders.
		/// </summary>
		public static List<UserCount_Ex> FindResults(ISqlFactory sf, System.Guid deviceid, string fromtime, string totime)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			item._DeviceID = deviceid;
			item._FromTime = fromtime;
			item._ToTime = totime;
			List<UserCount_Ex> list = item.SelectList<UserCount_Ex>(SelectBy_DeviceID_FromTime_ToTime, new PersistentLib.ParamsBuilder(item.BuildParams__DeviceID_FromTime_ToTime), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			foreach (UserCount_Ex ucount in list)
			{
			    ucount._FromTime = fromtime;
			    ucount._ToTime = totime;
			}
			return list;
		}

		/// <summary>
		/// Adds a BranchID filter to the inclusive device and time window.
		/// </summary>
		static string SelectBy_DeviceID_BranchID_FromTime_ToTime = "SELECT * FROM UserCount WHERE DeviceID=@DeviceID AND BranchID=@BranchID AND Timestamp>=@FromTime AND Timestamp<=@ToTime";
		public virtual void UpdateParams__DeviceID_BranchID_FromTime_ToTime(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
			SetParameterValue(paramlist, "@BranchID", this._BranchID);
			SetParameterValue(paramlist, "@FromTime", this._FromTime);
			SetParameterValue(paramlist, "@ToTime", this._ToTime);
		}
		/// <summary>
		/// Overload that also requires the branch; the probe carries four criteria for
		/// BuildParams__DeviceID_BranchID_FromTime_ToTime.
		/// </summary>
		public static List<UserCount_Ex> FindResults(ISqlFactory sf, System.Guid deviceid, System.Guid branchid, string fromtime, string totime)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			item._DeviceID = deviceid;
			item._BranchID = branchid;
			item._FromTime = fromtime;
			item._ToTime = totime;
			List<UserCount_Ex> list = item.SelectList<UserCount_Ex>(SelectBy_DeviceID_BranchID_FromTime_ToTime, new PersistentLib.ParamsBuilder(item.BuildParams__DeviceID_BranchID_FromTime_ToTime), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			foreach (UserCount_Ex ucount in list)
			{
			    ucount._FromTime = fromtime;
			    ucount._ToTime = totime;
			}
			return list;
		}

		/// <summary>
		/// Device, country, inclusive window and gender must all match; the embedded line breaks
		/// and spaces are only whitespace to SQL.
		/// </summary>
		static string SelectBy_DeviceID_CountryID_FromTime_ToTime_Gender = "Select * from UserCount Where DeviceID=@DeviceID and CountryID=@CountryID \r\n                        and Timestamp>=@FromTime and Timestamp<=@ToTime\r\n                        and Gender=@Gender";
		public virtual void UpdateParams__DeviceID_CountryID_FromTime_ToTime_Gender(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
			SetParameterValue(paramlist, "@CountryID", this._CountryID);
			SetParameterValue(paramlist, "@FromTime", this._FromTime);
			SetParameterValue(paramlist, "@ToTime", this._ToTime);
			SetParameterValue(paramlist, "@Gender", this._Gender);
		}
		/// <summary>
		/// Results carry the window afterward; Gender and CountryID come from the rows themselves.
		/// </summary>
		public static List<UserCount_Ex> FindResultsByGender(ISqlFactory sf, System.Guid deviceid, System.Guid countryid, string fromtime, string totime, string gender)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			item._DeviceID = deviceid;
			item._CountryID = countryid;
			item._FromTime = fromtime;
			item._ToTime = totime;
			item._Gender = gender;
			List<UserCount_Ex> list = item.SelectList<UserCount_Ex>(SelectBy_DeviceID_CountryID_FromTime_ToTime_Gender, new PersistentLib.ParamsBuilder(item.BuildParams__DeviceID_CountryID_FromTime_ToTime_Gender), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			foreach (UserCount_Ex ucount in list)
			{
			    ucount._FromTime = fromtime;
			    ucount._ToTime = totime;
			}
			return list;
		}

		/// <summary>
		/// Same as the gender query, filtering on Age instead.
		/// </summary>
		static string SelectBy_DeviceID_CountryID_FromTime_ToTime_Age = "Select * from UserCount Where DeviceID=@DeviceID and CountryID=@CountryID \r\n                        and Timestamp>=@FromTime and Timestamp<=@ToTime\r\n                        and Age=@Age";
		public virtual void UpdateParams__DeviceID_CountryID_FromTime_ToTime_Age(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
			SetParameterValue(paramlist, "@CountryID", this._CountryID);
			SetParameterValue(paramlist, "@FromTime", this._FromTime);
			SetParameterValue(paramlist, "@ToTime", this._ToTime);
			SetParameterValue(paramlist, "@Age", this._Age);
		}
		/// <summary>
		/// Age counterpart of FindResultsByGender with the same copy-back of the window.
		/// </summary>
		public static List<UserCount_Ex> FindResultsByAge(ISqlFactory sf, System.Guid deviceid, System.Guid countryid, string fromtime, string totime, string age)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			item._DeviceID = deviceid;
			item._CountryID = countryid;
			item._FromTime = fromtime;
			item._ToTime = totime;
			item._Age = age;
			List<UserCount_Ex> list = item.SelectList<UserCount_Ex>(SelectBy_DeviceID_CountryID_FromTime_ToTime_Age, new PersistentLib.ParamsBuilder(item.BuildParams__DeviceID_CountryID_FromTime_ToTime_Age), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			foreach (UserCount_Ex ucount in list)
			{
			    ucount._FromTime = fromtime;
			    ucount._ToTime = totime;
			}
			return list;
		}

		/// <summary>
		/// Casting a uniqueidentifier to nvarchar gives 36 upper-case characters, and UPPER on the
		/// list lets lower-case IDs match too. An empty list gives 0 and a NULL list gives NULL, so
		/// both return no rows. The bounds here are exclusive, unlike the other window queries.
		/// </summary>
		static string SelectBy_CountryID_DeviceParameters_BranchParemeters_FromTime_ToTime = "Select * from UserCount Where CountryID=@CountryID and CHARINDEX(CAST(DeviceID AS nvarchar(36)), UPPER(@DeviceParameters)) > 0 \r\n                    and CHARINDEX(CAST(BranchID AS nvarchar(36)), UPPER(@BranchParemeters)) > 0\r\n                    and Timestamp>@FromTime and Timestamp<@ToTime";
		public virtual void UpdateParams__CountryID_DeviceParameters_BranchParemeters_FromTime_ToTime(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@CountryID", this._CountryID);
			SetParameterValue(paramlist, "@DeviceParameters", this._DeviceParameters);
			SetParameterValue(paramlist, "@BranchParemeters", this._BranchParemeters);
			SetParameterValue(paramlist, "@FromTime", this._FromTime);
			SetParameterValue(paramlist, "@ToTime", this._ToTime);
		}
		/// <summary>
		/// Besides the window, both ID lists are copied onto each result, since none of the four
		/// are read from the row.
		/// </summary>
		public static List<UserCount_Ex> FindResultsWithParam(ISqlFactory sf, System.Guid countryid, string deviceparameters, string branchparemeters, string fromtime, string totime)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			item._CountryID = countryid;
			item._DeviceParameters = deviceparameters;
			item._BranchParemeters = branchparemeters;
			item._FromTime = fromtime;
			item._ToTime = totime;
			// The list strings travel as single NVarChar parameters, so SQL never parses them, and
			// the list length is limited only by the parameter size.
			List<UserCount_Ex> list = item.SelectList<UserCount_Ex>(SelectBy_CountryID_DeviceParameters_BranchParemeters_FromTime_ToTime, new PersistentLib.ParamsBuilder(item.BuildParams__CountryID_DeviceParameters_BranchParemeters_FromTime_ToTime), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			foreach (UserCount_Ex ucount in list)
			{
			    ucount._DeviceParameters = deviceparameters;
			    ucount._BranchParemeters = branchparemeters;
			    ucount._FromTime = fromtime;
			    ucount._ToTime = totime;
			}
			return list;
		}

		/// <summary>
		/// TOP caps the result at 100000 rows, and without ORDER BY SQL Server may return any rows
		/// that match.
		/// </summary>
		static string SelectBy_CountryID = "Select TOP 100000 * from UserCount Where CountryID=@CountryID";
		public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@CountryID", this._CountryID);
		}
		/// <summary>
		/// The probe carries only _CountryID, read by BuildParams__CountryID.
		/// </summary>
		public static List<UserCount_Ex> FindByCountry(ISqlFactory sf, System.Guid countryid)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			item._CountryID = countryid;
			List<UserCount_Ex> list = item.SelectList<UserCount_Ex>(SelectBy_CountryID, new PersistentLib.ParamsBuilder(item.BuildParams__CountryID), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			return list;
		}

		/// <summary>
		/// No row cap, unlike the country query.
		/// </summary>
		static string SelectBy_BranchID = "Select * from UserCount Where BranchID=@BranchID";
		public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@BranchID", this._BranchID);
		}
		/// <summary>
		/// Every row for the branch, read positionally by ReadReader_ALL.
		/// </summary>
		public static List<UserCount_Ex> FindByBranch(ISqlFactory sf, System.Guid branchid)
		{
			UserCount_Ex item = new UserCount_Ex();
			item.SqlFactory = sf;
			item._BranchID = branchid;
			List<UserCount_Ex> list = item.SelectList<UserCount_Ex>(SelectBy_BranchID, new PersistentLib.ParamsBuilder(item.BuildParams__BranchID), new ReaderHandler(UserCount_Ex.ReadReader_ALL));
			return list;
		}
		/// <summary>
		/// Adds NVarChar parameters for the four query-only values after the base set, keyed by the
		/// same names UpdateDataParameters fills. SqlFactory must be set first.
		/// </summary>
		public override void BuildDataParams()
		{
			base.BuildDataParams();
			IDbDataParameter fromTimeParam = this.SqlFactory.CreateParam("@FromTime", SqlDbType.NVarChar);
			fromTimeParam.SourceColumn = "FromTime";
			this.DataParams.Add("@FromTime", fromTimeParam);
			IDbDataParameter toTimeParam = this.SqlFactory.CreateParam("@ToTime", SqlDbType.NVarChar);
			toTimeParam.SourceColumn = "ToTime";
			this.DataParams.Add("@ToTime", toTimeParam);
			IDbDataParameter deviceParametersParam = this.SqlFactory.CreateParam("@DeviceParameters", SqlDbType.NVarChar);
			deviceParametersParam.SourceColumn = "DeviceParameters";
			this.DataParams.Add("@DeviceParameters", deviceParametersParam);
			IDbDataParameter branchParemetersParam = this.SqlFactory.CreateParam("@BranchParemeters", SqlDbType.NVarChar);
			branchParemetersParam.SourceColumn = "BranchParemeters";
			this.DataParams.Add("@BranchParemeters", branchParemetersParam);
		}
		
		/// <summary>
		/// Base values are written first, then the four extra values, so the extra keys must
		/// already exist in the dictionary.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			base.UpdateDataParameters(paramlist);
			SetParameterValue(paramlist, "@FromTime", this._FromTime);
			SetParameterValue(paramlist, "@ToTime", this._ToTime);
			SetParameterValue(paramlist, "@DeviceParameters", this._DeviceParameters);
			SetParameterValue(paramlist, "@BranchParemeters", this._BranchParemeters);
		}
		/// <summary>
		/// Reads the extra values by column name after the base fields; it depends on the row
		/// having FromTime, ToTime, DeviceParameters and BranchParemeters columns.
		/// </summary>
		public override void ParseRow (DataRow row)
		{
			base.ParseRow(row);
			this._FromTime = (string)GetRowValue(row, "FromTime");
			this._ToTime = (string)GetRowValue(row, "ToTime");
			this._DeviceParameters = (string)GetRowValue(row, "DeviceParameters");
			this._BranchParemeters = (string)GetRowValue(row, "BranchParemeters");
		}
		/// <summary>
		/// Same as ParseRow for a reader, with upper-case field names; item is cast to
		/// UserCount_Ex, so it must be one.
		/// </summary>
		public override void ReadReader (PersistentObject item, ReaderWrapper reader)
		{
			base.ReadReader(item, reader);
			((UserCount_Ex)item)._FromTime = (string)reader.GetField("FROMTIME");
			((UserCount_Ex)item)._ToTime = (string)reader.GetField("TOTIME");
			((UserCount_Ex)item)._DeviceParameters = (string)reader.GetField("DEVICEPARAMETERS");
			((UserCount_Ex)item)._BranchParemeters = (string)reader.GetField("BRANCHPAREMETERS");
		}

		/// <summary>
		/// Empty list for FindAll, whose SQL has no placeholders.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams_() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			return paramlist;
		}
		/// <summary>
		/// Each BuildParams__ call creates fresh parameters through SqlFactory and reads the
		/// object's current values. A null SqlFactory throws NullReferenceException here.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__ID() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p__ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__ID, this._ID);
			paramlist.Add(p__ID);
			return paramlist;
		}
		/// <summary>
		/// Timestamp is bound as DateTime, so the equality in the SQL compares datetimes; the range
		/// queries bind the window as NVarChar instead.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__DeviceID_BranchID_Timestamp() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p__DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__DeviceID, this._DeviceID);
			paramlist.Add(p__DeviceID);
			IDbDataParameter p__BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__BranchID, this._BranchID);
			paramlist.Add(p__BranchID);
			IDbDataParameter p__Timestamp = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
			SetParameterValue(p__Timestamp, this._Timestamp);
			paramlist.Add(p__Timestamp);
			return paramlist;
		}
		/// <summary>
		/// Five parameters, one per placeholder in the gender and age query: the device as
		/// UniqueIdentifier and the other four as NVarChar.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__DeviceID_FromTime_ToTime_Gender_Age() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p__DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__DeviceID, this._DeviceID);
			paramlist.Add(p__DeviceID);
			IDbDataParameter p__FromTime = SqlFactory.CreateParam("@FromTime", SqlDbType.NVarChar);
			SetParameterValue(p__FromTime, this._FromTime);
			paramlist.Add(p__FromTime);
			IDbDataParameter p__ToTime = SqlFactory.CreateParam("@ToTime", SqlDbType.NVarChar);
			SetParameterValue(p__ToTime, this._ToTime);
			paramlist.Add(p__ToTime);
			IDbDataParameter p__Gender = SqlFactory.CreateParam("@Gender", SqlDbType.NVarChar);
			SetParameterValue(p__Gender, this._Gender);
			paramlist.Add(p__Gender);
			IDbDataParameter p__Age = SqlFactory.CreateParam("@Age", SqlDbType.NVarChar);
			SetParameterValue(p__Age, this._Age);
			paramlist.Add(p__Age);
			return paramlist;
		}
		/// <summary>
		/// Same device and window parameters as above, without Gender and Age.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__DeviceID_FromTime_ToTime() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p__DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__DeviceID, this._DeviceID);
			paramlist.Add(p__DeviceID);
			IDbDataParameter p__FromTime = SqlFactory.CreateParam("@FromTime", SqlDbType.NVarChar);
			SetParameterValue(p__FromTime, this._FromTime);
			paramlist.Add(p__FromTime);
			IDbDataParameter p__ToTime = SqlFactory.CreateParam("@ToTime", SqlDbType.NVarChar);
			SetParameterValue(p__ToTime, this._ToTime);
			paramlist.Add(p__ToTime);
			return paramlist;
		}
		/// <summary>
		/// Adds the branch as UniqueIdentifier between the device and the window.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__DeviceID_BranchID_FromTime_ToTime() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p__DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__DeviceID, this._DeviceID);
			paramlist.Add(p__DeviceID);
			IDbDataParameter p__BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__BranchID, this._BranchID);
			paramlist.Add(p__BranchID);
			IDbDataParameter p__FromTime = SqlFactory.CreateParam("@FromTime", SqlDbType.NVarChar);
			SetParameterValue(p__FromTime, this._FromTime);
			paramlist.Add(p__FromTime);
			IDbDataParameter p__ToTime = SqlFactory.CreateParam("@ToTime", SqlDbType.NVarChar);
			SetParameterValue(p__ToTime, this._ToTime);
			paramlist.Add(p__ToTime);
			return paramlist;
		}
		/// <summary>
		/// Country is bound as UniqueIdentifier; only Gender is added after the window.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__DeviceID_CountryID_FromTime_ToTime_Gender() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p__DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__DeviceID, this._DeviceID);
			paramlist.Add(p__DeviceID);
			IDbDataParameter p__CountryID = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__CountryID, this._CountryID);
			paramlist.Add(p__CountryID);
			IDbDataParameter p__FromTime = SqlFactory.CreateParam("@FromTime", SqlDbType.NVarChar);
			SetParameterValue(p__FromTime, this._FromTime);
			paramlist.Add(p__FromTime);
			IDbDataParameter p__ToTime = SqlFactory.CreateParam("@ToTime", SqlDbType.NVarChar);
			SetParameterValue(p__ToTime, this._ToTime);
			paramlist.Add(p__ToTime);
			IDbDataParameter p__Gender = SqlFactory.CreateParam("@Gender", SqlDbType.NVarChar);
			SetParameterValue(p__Gender, this._Gender);
			paramlist.Add(p__Gender);
			return paramlist;
		}
		/// <summary>
		/// Same as the gender builder with Age as the last parameter.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__DeviceID_CountryID_FromTime_ToTime_Age() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p__DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__DeviceID, this._DeviceID);
			paramlist.Add(p__DeviceID);
			IDbDataParameter p__CountryID = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__CountryID, this._CountryID);
			paramlist.Add(p__CountryID);
			IDbDataParameter p__FromTime = SqlFactory.CreateParam("@FromTime", SqlDbType.NVarChar);
			SetParameterValue(p__FromTime, this._FromTime);
			paramlist.Add(p__FromTime);
			IDbDataParameter p__ToTime = SqlFactory.CreateParam("@ToTime", SqlDbType.NVarChar);
			SetParameterValue(p__ToTime, this._ToTime);
			paramlist.Add(p__ToTime);
			IDbDataParameter p__Age = SqlFactory.CreateParam("@Age", SqlDbType.NVarChar);
			SetParameterValue(p__Age, this._Age);
			paramlist.Add(p__Age);
			return paramlist;
		}
		/// <summary>
		/// Both ID lists go out as plain NVarChar strings, matching the CHARINDEX placeholders.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__CountryID_DeviceParameters_BranchParemeters_FromTime_ToTime() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p__CountryID = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__CountryID, this._CountryID);
			paramlist.Add(p__CountryID);
			IDbDataParameter p__DeviceParameters = SqlFactory.CreateParam("@DeviceParameters", SqlDbType.NVarChar);
			SetParameterValue(p__DeviceParameters, this._DeviceParameters);
			paramlist.Add(p__DeviceParameters);
			IDbDataParameter p__BranchParemeters = SqlFactory.CreateParam("@BranchParemeters", SqlDbType.NVarChar);
			SetParameterValue(p__BranchParemeters, this._BranchParemeters);
			paramlist.Add(p__BranchParemeters);
			IDbDataParameter p__FromTime = SqlFactory.CreateParam("@FromTime", SqlDbType.NVarChar);
			SetParameterValue(p__FromTime, this._FromTime);
			paramlist.Add(p__FromTime);
			IDbDataParameter p__ToTime = SqlFactory.CreateParam("@ToTime", SqlDbType.NVarChar);
			SetParameterValue(p__ToTime, this._ToTime);
			paramlist.Add(p__ToTime);
			return paramlist;
		}
		/// <summary>
		/// Single-parameter builders like this one serve FindByCountry and, below, FindByBranch.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__CountryID() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p__CountryID = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__CountryID, this._CountryID);
			paramlist.Add(p__CountryID);
			return paramlist;
		}
		public virtual List<IDbDataParameter> BuildParams__BranchID() {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter p__BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p__BranchID, this._BranchID);
			paramlist.Add(p__BranchID);
			return paramlist;
		}

			#endregion
		
			/// <summary>
			/// On_Updating fires before the write and On_Updated after it returns. An exception in
			/// between skips On_Updated.
			/// </summary>
			public override int Update()
			{
				if (this.On_Updating != null) { On_Updating(); }
				// Calls the overload that takes a where clause, passing pk so the row is located
				// by @ID.
				int val = this.Update((string)null, pk);
				if (this.On_Updated != null) { On_Updated(); }
				return val;
			}
		
			/// <summary>
			/// Same event order as Update, around the base delete that uses the pk clause.
			/// </summary>
			public override int Delete()
			{
				if (this.On_Deleting != null) { On_Deleting(); }
				int ret = base.Delete(pk);
				if (this.On_Deleted != null) { On_Deleted(); }
				return ret;
			}
		
		/// <summary>
		/// Parameterless constructor that the static finders use to build their probe items.
		/// </summary>
		public UserCount_Ex() {}
		/// <summary>
		/// Where-clause fragment that Update and Delete pass to the base so they act on the row
		/// with the current _ID.
		/// </summary>
		private static string pk = "ID = @ID ";
	}
}
