/*
 * Maps rows of the PricingLog table onto PricingLog_Ex objects and adds display-only text
 * properties on top of the stored fields. Each static finder creates a throwaway instance and
 * stores the SQL factory and any key value on it. It then hands the base SelectList or
 * SelectSingleRow a query string, a BuildParams delegate bound to that instance, and
 * ReadReader_ALL to fill each result. The delegates read the instance's fields, so the key has to
 * be set before the select runs. Update and Delete wrap the base calls with before and after
 * events and use the ID predicate held in pk.
 */
using System;
using System.Collections.Generic;
using PersistentLib;
using System.Data;

namespace BririLor
{
	[Serializable()]
	public class PricingLog_Ex : PricingLog
	{
		#region constructor



		#endregion




		#region public

		private string _p_StoreName;
		private string _p_DeviceName;
		/// <summary>
		/// Backing stores for the display properties. For _MySource, _MyTimestamp and _MyPriceType
		/// the getters overwrite them on each read, so a value set through the setter lasts only
		/// until the next get that hits a matching case.
		/// </summary>
		private string _p_MySource;
		private string _p_MyTimestamp;
		private string _p_MyPriceType;



		/// <summary>
		/// Identifies the object by its ID column, the same column that pk matches in Update and
		/// Delete.
		/// </summary>
		public override object RowID
		{
			get { return _ID; }
		}
		#endregion

		#region event
		/// <summary>
		/// These events take no arguments. Each one is null-checked before it is raised, so Update
		/// and Delete work with no subscribers.
		/// </summary>
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		#endregion


		#region SELECT [].[PricingLog_Ex]

		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{ }



		/// <summary>
		/// This column order fixes the ordinals 0 to 8 that ReadReader_ALL and ParseRow_ALL read by
		/// position, so adding or reordering a column means changing both mappers.
		/// </summary>
		static string SelectAll = "Select PricingLog.ID, PricingLog.BranchID, PricingLog.DeviceID, PricingLog.CompanyID, PricingLog.Price, PricingLog.Timestamp, PricingLog.UserName, PricingLog.Source, PricingLog.PriceType from PricingLog ";

		/// <summary>
		/// The unfiltered query needs no parameters, so BuildParams_ supplies an empty list.
		/// </summary>
		public static List<PricingLog_Ex> FindAll(ISqlFactory sf)
		{
			PricingLog_Ex _this = new PricingLog_Ex();
			_this.SqlFactory = sf;
			List<PricingLog_Ex> ls = _this.SelectList<PricingLog_Ex>(SelectAll, new ParamsBuilder(_this.BuildParams_), new ReaderHandler(ReadReader_ALL));
			return ls;
		}
		/// <summary>
		/// Same positional mapping as ReadReader_ALL, but reading from a DataRow, so its ordinals
		/// must stay in step with the select lists.
		/// </summary>
		static void ParseRow_ALL(PersistentObject item, DataRow row)
		{

			((PricingLog_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
			((PricingLog_Ex)item)._BranchID = (Guid?)PersistentObject.GetRowValue(row, 1);
			((PricingLog_Ex)item)._DeviceID = (Guid?)PersistentObject.GetRowValue(row, 2);
			((PricingLog_Ex)item)._CompanyID = (Guid?)PersistentObject.GetRowValue(row, 3);
			((PricingLog_Ex)item)._Price = (string)PersistentObject.GetRowValue(row, 4);
			((PricingLog_Ex)item)._Timestamp = (DateTime?)PersistentObject.GetRowValue(row, 5);
			((PricingLog_Ex)item)._UserName = (string)PersistentObject.GetRowValue(row, 6);
			((PricingLog_Ex)item)._Source = (byte?)PersistentObject.GetRowValue(row, 7);
			((PricingLog_Ex)item)._PriceType = (byte?)PersistentObject.GetRowValue(row, 8);

		}
		/// <summary>
		/// Each cast unboxes the field directly. Source and PriceType must arrive as boxed bytes,
		/// because unboxing any other integer type to byte? throws InvalidCastException.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((PricingLog_Ex)item)._ID = (Guid?)reader.GetField(0);
			((PricingLog_Ex)item)._BranchID = (Guid?)reader.GetField(1);
			((PricingLog_Ex)item)._DeviceID = (Guid?)reader.GetField(2);
			((PricingLog_Ex)item)._CompanyID = (Guid?)reader.GetField(3);
			((PricingLog_Ex)item)._Price = (string)reader.GetField(4);
			((PricingLog_Ex)item)._Timestamp = (DateTime?)reader.GetField(5);
			((PricingLog_Ex)item)._UserName = (string)reader.GetField(6);
			((PricingLog_Ex)item)._Source = (byte?)reader.GetField(7);
			((PricingLog_Ex)item)._PriceType = (byte?)reader.GetField(8);

		}



		#endregion
		#region SELECT [].[PricingLog_Ex] BY ID

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);

		}

		static string SelectBy_ID = "Select PricingLog.ID, PricingLog.BranchID, PricingLog.DeviceID, PricingLog.CompanyID, PricingLog.Price, PricingLog.Timestamp, PricingLog.UserName, PricingLog.Source, PricingLog.PriceType from PricingLog where ID = @ID ";

		/// <summary>
		/// _ID is set before the select because BuildParams__ID reads it when the base builds the
		/// parameter list.
		/// </summary>
		public static PricingLog_Ex Find(ISqlFactory sf, Guid id)
		{
			PricingLog_Ex _this = new PricingLog_Ex();
			_this.SqlFactory = sf;
			_this._ID = id;
			PricingLog_Ex row = _this.SelectSingleRow<PricingLog_Ex>(SelectBy_ID, new ParamsBuilder(_this.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
			return row;
		}
		#endregion
		#region SELECT [].[PricingLog_Ex] BY CompanyID

		public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);

		}

		/// <summary>
		/// Because this query uses *, the positional reads in ReadReader_ALL depend on the table's
		/// own column order being ID, BranchID, DeviceID, CompanyID, Price, Timestamp, UserName,
		/// Source, PriceType.
		/// </summary>
		static string SelectBy_CompanyID = "select * from PricingLog where CompanyID=@CompanyID";

		public static List<PricingLog_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
		{
			PricingLog_Ex _this = new PricingLog_Ex();
			_this.SqlFactory = sf;
			_this._CompanyID = companyid;
			List<PricingLog_Ex> ls = _this.SelectList<PricingLog_Ex>(SelectBy_CompanyID, new ParamsBuilder(_this.BuildParams__CompanyID), new ReaderHandler(ReadReader_ALL));
			return ls;
		}
		#endregion

		#region SELECT [].[PricingLog_Ex] BY BranchID

		public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);

		}

		/// <summary>
		/// Same dependence on table column order as the company query, because of the *.
		/// </summary>
		static string SelectBy_BranchID = "select * from PricingLog where BranchID=@BranchID";

		public static List<PricingLog_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
		{
			PricingLog_Ex _this = new PricingLog_Ex();
			_this.SqlFactory = sf;
			_this._BranchID = branchid;
			List<PricingLog_Ex> ls = _this.SelectList<PricingLog_Ex>(SelectBy_BranchID, new ParamsBuilder(_this.BuildParams__BranchID), new ReaderHandler(ReadReader_ALL));
			return ls;
		}
		#endregion

		#region SELECT [].[PricingLog_Ex] BY DeviceID

		public virtual void UpdateParams__DeviceID(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@DeviceID", _DeviceID);

		}

		/// <summary>
		/// Also selects *, so the device lookup relies on the same column order as the other
		/// filtered queries.
		/// </summary>
		static string SelectBy_DeviceID = "select * from PricingLog where DeviceID=@DeviceID";

		public static List<PricingLog_Ex> FindByDevice(ISqlFactory sf, Guid deviceid)
		{
			PricingLog_Ex _this = new PricingLog_Ex();
			_this.SqlFactory = sf;
			_this._DeviceID = deviceid;
			List<PricingLog_Ex> ls = _this.SelectList<PricingLog_Ex>(SelectBy_DeviceID, new ParamsBuilder(_this.BuildParams__DeviceID), new ReaderHandler(ReadReader_ALL));
			return ls;
		}
		#endregion

		#region construct params
		
		/// <summary>
		/// Returns an empty list so the unfiltered select runs with no parameters.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> alist = new List<IDbDataParameter>();
			return alist;
		}
		/// <summary>
		/// Creates the parameter through SqlFactory, so the factory must already be assigned, as
		/// every finder does first. The value comes from the current _ID.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> alist = new List<IDbDataParameter>();
			IDbDataParameter param__ID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__ID, _ID);
			alist.Add(param__ID);

			return alist;
		}
		public virtual List<IDbDataParameter> BuildParams__CompanyID()
		{
			List<IDbDataParameter> alist = new List<IDbDataParameter>();
			IDbDataParameter param__CompanyID = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__CompanyID, _CompanyID);
			alist.Add(param__CompanyID);

			return alist;
		}
		public virtual List<IDbDataParameter> BuildParams__BranchID()
		{
			List<IDbDataParameter> alist = new List<IDbDataParameter>();
			IDbDataParameter param__BranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__BranchID, _BranchID);
			alist.Add(param__BranchID);

			return alist;
		}
		public virtual List<IDbDataParameter> BuildParams__DeviceID()
		{
			List<IDbDataParameter> alist = new List<IDbDataParameter>();
			IDbDataParameter param__DeviceID = this.SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__DeviceID, _DeviceID);
			alist.Add(param__DeviceID);

			return alist;
		}

		#endregion

		#region UPDATE

		static string pk = "ID = @ID ";
		/// <summary>
		/// On_Updating fires before the write and On_Updated after it. If the base Update throws,
		/// On_Updated is not raised. The method returns whatever int the base Update returns.
		/// </summary>
		public override int Update()
		{
			if (On_Updating != null) { On_Updating(); }
			int rtn = Update(null, pk);
			if (On_Updated != null) { On_Updated(); }
			return rtn;
		}
		#endregion
		#region DELETE
		/// <summary>
		/// Delete follows the same pattern: before-event, base Delete with the ID predicate,
		/// after-event, then the base result is passed through.
		/// </summary>
		public override int Delete()
		{
			if (On_Deleting != null) { On_Deleting(); }
			int rtn = Delete(pk);
			if (On_Deleted != null) { On_Deleted(); }
			return rtn;
		}
		#endregion


		#region StoreName
		/// <summary>
		/// XmlIgnore keeps this display value out of XmlSerializer output. None of the finders here
		/// fill it, so callers must set it.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string _StoreName
		{
			get
			{
				return _p_StoreName;
			}
			set
			{
				_p_StoreName = value;
				SendPropertyChanged("_StoreName");
			}
		}
		#endregion
		#region DeviceName
		[System.Xml.Serialization.XmlIgnore()]
		public string _DeviceName
		{
			get
			{
				return _p_DeviceName;
			}
			set
			{
				_p_DeviceName = value;
				SendPropertyChanged("_DeviceName");
			}
		}
		#endregion
		#region MySource
		/// <summary>
		/// The getter compares the byte? _Source with each enum value converted to int, so a null
		/// _Source matches no case. When nothing matches, it returns whatever _p_MySource already
		/// held, which is null if never set.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string _MySource
		{
			get
			{
				if (_Source == Convert.ToInt32(PricingLog.SourceTypes.Manual)) _p_MySource = "CentralApp-Edit";
				if (_Source == Convert.ToInt32(PricingLog.SourceTypes.Excel)) _p_MySource = "CentralApp-Import";
				if (_Source == Convert.ToInt32(PricingLog.SourceTypes.Device)) _p_MySource = "Butler";
				if (_Source == Convert.ToInt32(PricingLog.SourceTypes.WebService)) _p_MySource = "Web Service";

				return _p_MySource;
			}
			set
			{
				_p_MySource = value;
				SendPropertyChanged("_MySource");
			}
		}
		#endregion
		#region MyTimestamp
		[System.Xml.Serialization.XmlIgnore()]
		public string _MyTimestamp
		{
			get
			{
				// _Timestamp.Value throws InvalidOperationException when the timestamp is null.
				// ToLocalTime treats an Unspecified kind as UTC, and ToString formats with the
				// current culture.
				_p_MyTimestamp = (_Timestamp.Value.ToLocalTime()).ToString();
				return _p_MyTimestamp;
			}
			set
			{
				_p_MyTimestamp = value;
				SendPropertyChanged("_MyTimestamp");
			}
		}
		#endregion
		#region MyPriceType
		[System.Xml.Serialization.XmlIgnore()]
		public string _MyPriceType
		{
			get
			{
				// 0 gives "Price" and 1 gives "Butler Price". Any other value, or null, leaves the
				// previous text in place.
				if (_PriceType == 0) _p_MyPriceType = "Price";
				if (_PriceType == 1) _p_MyPriceType = "Butler Price";

				return _p_MyPriceType;
			}
			set
			{
				_p_MyPriceType = value;
				SendPropertyChanged("_MyPriceType");
			}
		}
		#endregion
	}
}
