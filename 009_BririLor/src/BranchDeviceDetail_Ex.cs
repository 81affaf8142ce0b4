/*
 * Extends the BranchDeviceDetail entity, whose rows are keyed by BranchID and DeviceID. It adds
 * XmlIgnore properties for display and import checks: names, codes, an index, error flags, an edit
 * flag and a timestamp derived from ChangeTimestamp. Static finders load all rows, one row by
 * branch and device, or lists by branch or by company. Each finder puts the key values on a new
 * instance, which then supplies the SqlFactory and the parameters to the base select helpers.
 * ReadReader_ALL maps columns by position. Update and Delete raise before and after events around
 * the base calls and use the BranchID and DeviceID key clause.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Entity class generated from DDL script
	/// </summary>	
    [Serializable]
    public class BranchDeviceDetail_Ex : BranchDeviceDetail
    {
        #region Own defined property
        /// <summary>
        /// A plain flag with no change notification, unlike the other added properties.
        /// </summary>
        bool _p_HasChanges;
        [XmlIgnore]
        public bool _HasChanges
        {
            get { return _p_HasChanges; }
            set { _p_HasChanges = value; }
        }

        /// <summary>
        /// Store name, device name and device code are only held in memory. They are set from
        /// outside and raise PropertyChanged when set.
        /// </summary>
        string _p_StoreName;
        [XmlIgnore]
        public string _StoreName
        {
            get { return _p_StoreName; }
            set
            {
                _p_StoreName = value;
                SendPropertyChanged("_StoreName");
            }
        }

        string _p_DeviceName;
        [XmlIgnore]
        public string _DeviceName
        {
            get { return _p_DeviceName; }
            set
            {
                _p_DeviceName = value;
                SendPropertyChanged("_DeviceName");
            }
        }

        string _p_DeviceCode;
        [XmlIgnore]
        public string _DeviceCode
        {
            get { return _p_DeviceCode; }
            set
            {
                _p_DeviceCode = value;
                SendPropertyChanged("_DeviceCode");
            }
        }

        string _p_DeviceNameCode;
        [XmlIgnore]
        public string _DeviceNameCode
        {
            // The getter recomputes the value on every read, so a value set through the setter is
            // replaced on the next read. For example, code "D7" and name "Printer" give "D7 -
            // Printer", while a null or empty code gives just the name.
            get
            {
                _p_DeviceNameCode = _DeviceName;
                if (string.IsNullOrEmpty(_DeviceCode) == false)
                    _p_DeviceNameCode = _DeviceCode + " - " + _DeviceName;

                return _p_DeviceNameCode;
            }
            set
            {
                _p_DeviceNameCode = value;
                SendPropertyChanged("_DeviceNameCode");
            }
        }

        /// <summary>
        /// Kept as a string, with change notification.
        /// </summary>
        string _p_Index;
        [XmlIgnore]
        public string _Index
        {
            get { return _p_Index; }
            set
            {
                _p_Index = value;
                SendPropertyChanged("_Index");
            }
        }

        /// <summary>
        /// Four import error flags follow, each a bool that only stores its value and raises
        /// PropertyChanged when set.
        /// </summary>
        bool _p_ImportStoreNameError;
        [XmlIgnore]
        public bool _ImportStoreNameError
        {
            get { return _p_ImportStoreNameError; }
            set
            {
                _p_ImportStoreNameError = value;
                SendPropertyChanged("_ImportStoreNameError");
            }
        }

        bool _p_ImportDeviceNameError;
        [XmlIgnore]
        public bool _ImportDeviceNameError
        {
            get { return _p_ImportDeviceNameError; }
            set
            {
                _p_ImportDeviceNameError = value;
                SendPropertyChanged("_ImportDeviceNameError");
            }
        }

        bool _p_ImportPriceValueError;
        [XmlIgnore]
        public bool _ImportPriceValueError
        {
            get { return _p_ImportPriceValueError; }
            set
            {
                _p_ImportPriceValueError = value;
                SendPropertyChanged("_ImportPriceValueError");
            }
        }

        bool _p_ImportButlerPriceValueError;
        [XmlIgnore]
        public bool _ImportButlerPriceValueError
        {
            get { return _p_ImportButlerPriceValueError; }
            set
            {
                _p_ImportButlerPriceValueError = value;
                SendPropertyChanged("_ImportButlerPriceValueError");
            }
        }

        /// <summary>
        /// `new` hides the base _CanEdit, so code holding a BranchDeviceDetail reference reads the
        /// base member and not this one. It starts as false.
        /// </summary>
        bool _p_CanEdit = false;
        [XmlIgnore]
        public new bool _CanEdit
        {
            get { return _p_CanEdit; }
            set
            {
                _p_CanEdit = value;
                SendPropertyChanged("_CanEdit");
            }
        }

        DateTime? _p_MyTimestamp;
        [XmlIgnore]
        public DateTime? _MyTimestamp
        {
            get
            {
                // Whenever _ChangeTimestamp has a value, the getter replaces the cached value with
                // the result of TimeHelper.FromMillisecondsSinceUnixEpoch on that Int64. A value
                // assigned through the setter therefore survives only while _ChangeTimestamp is
                // null.
                if (_ChangeTimestamp != null)
                {
                    _p_MyTimestamp = TimeHelper.FromMillisecondsSinceUnixEpoch((Int64)_ChangeTimestamp);
                }

                return _p_MyTimestamp;
            }
            set
            {
                _p_MyTimestamp = value;
                SendPropertyChanged("_MyTimestamp");
            }
        }
        #endregion

		#region Event Delegate
		/// <summary>
		/// Update raises the Updating and Updated events and Delete raises the Deleting and Deleted
		/// events, each only when handlers are attached.
		/// </summary>
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		#endregion

		//=== SelectAll===
        static string SelectAll = "Select BranchDeviceDetail.CompanyID, BranchDeviceDetail.BranchID, BranchDeviceDetail.DeviceID, BranchDeviceDetail.EmailTimestamp, BranchDeviceDetail.EmailSent, BranchDeviceDetail.ChangeTimestamp, BranchDeviceDetail.ButlerPrice, BranchDeviceDetail.Price, BranchDeviceDetail.Detail1, BranchDeviceDetail.Detail2, BranchDeviceDetail.Detail3, BranchDeviceDetail.Detail4, BranchDeviceDetail.Detail5 from BranchDeviceDetail "
        ;

        /// <summary>
        /// Update parameter for select method: SelectAll
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        /// <summary>
        /// Search for all items
        ///  
        /// </summary>
        public static List<BranchDeviceDetail_Ex> FindAll(ISqlFactory sf)
        {
            // This instance carries only the SqlFactory. SelectAll has no WHERE clause, so no key
            // fields are needed.
            BranchDeviceDetail_Ex pThis = new BranchDeviceDetail_Ex();
            pThis.SqlFactory = sf;

            // SelectList runs the SQL with the parameters from the builder delegate and fills each
            // new item through ReadReader_ALL. That method reads positions 0 to 12 in the order
            // CompanyID, BranchID, DeviceID, EmailTimestamp, EmailSent, ChangeTimestamp,
            // ButlerPrice, Price, Detail1 to Detail5.
            List<BranchDeviceDetail_Ex> result = pThis.SelectList<BranchDeviceDetail_Ex>(SelectAll,
                new ParamsBuilder(pThis.BuildParams_),
                new ReaderHandler(ReadReader_ALL));

            return result;
        }

        /// <summary>
        /// Parse DataRow into Entity Object
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((BranchDeviceDetail_Ex)item)._CompanyID = (Guid?)GetRowValue(row, 0);
            ((BranchDeviceDetail_Ex)item)._BranchID = (Guid?)GetRowValue(row, 1);
            ((BranchDeviceDetail_Ex)item)._DeviceID = (Guid?)GetRowValue(row, 2);
            ((BranchDeviceDetail_Ex)item)._EmailTimestamp = (Int64?)GetRowValue(row, 3);
            ((BranchDeviceDetail_Ex)item)._EmailSent = (bool?)GetRowValue(row, 4);
            ((BranchDeviceDetail_Ex)item)._ChangeTimestamp = (Int64?)GetRowValue(row, 5);
            ((BranchDeviceDetail_Ex)item)._ButlerPrice = (string)GetRowValue(row, 6);
            ((BranchDeviceDetail_Ex)item)._Price = (string)GetRowValue(row, 7);
            ((BranchDeviceDetail_Ex)item)._Detail1 = (string)GetRowValue(row, 8);
            ((BranchDeviceDetail_Ex)item)._Detail2 = (string)GetRowValue(row, 9);
            ((BranchDeviceDetail_Ex)item)._Detail3 = (string)GetRowValue(row, 10);
            ((BranchDeviceDetail_Ex)item)._Detail4 = (string)GetRowValue(row, 11);
            ((BranchDeviceDetail_Ex)item)._Detail5 = (string)GetRowValue(row, 12);
        }

        /// <summary>
        /// Parse ReaderWrapper into Entity Object
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((BranchDeviceDetail_Ex)item)._CompanyID = (Guid?)reader.GetField(0);
            ((BranchDeviceDetail_Ex)item)._BranchID = (Guid?)reader.GetField(1);
            ((BranchDeviceDetail_Ex)item)._DeviceID = (Guid?)reader.GetField(2);
            ((BranchDeviceDetail_Ex)item)._EmailTimestamp = (Int64?)reader.GetField(3);
            ((BranchDeviceDetail_Ex)item)._EmailSent = (bool?)reader.GetField(4);
            ((BranchDeviceDetail_Ex)item)._ChangeTimestamp = (Int64?)reader.GetField(5);
            ((BranchDeviceDetail_Ex)item)._ButlerPrice = (string)reader.GetField(6);
            ((BranchDeviceDetail_Ex)item)._Price = (string)reader.GetField(7);
            ((BranchDeviceDetail_Ex)item)._Detail1 = (string)reader.GetField(8);
            ((BranchDeviceDetail_Ex)item)._Detail2 = (string)reader.GetField(9);
            ((BranchDeviceDetail_Ex)item)._Detail3 = (string)reader.GetField(10);
            ((BranchDeviceDetail_Ex)item)._Detail4 = (string)reader.GetField(11);
            ((BranchDeviceDetail_Ex)item)._Detail5 = (string)reader.GetField(12);
        }

		//=== SelectBy_BranchID_DeviceID===
        static string SelectBy_BranchID_DeviceID = "Select BranchDeviceDetail.CompanyID, BranchDeviceDetail.BranchID, BranchDeviceDetail.DeviceID, BranchDeviceDetail.EmailTimestamp, BranchDeviceDetail.EmailSent, BranchDeviceDetail.ChangeTimestamp, BranchDeviceDetail.ButlerPrice, BranchDeviceDetail.Price, BranchDeviceDetail.Detail1, BranchDeviceDetail.Detail2, BranchDeviceDetail.Detail3, BranchDeviceDetail.Detail4, BranchDeviceDetail.Detail5 from BranchDeviceDetail where BranchID = @BranchID  and DeviceID = @DeviceID "
        ;

        /// <summary>
        /// Update parameter for select method: SelectBy_BranchID_DeviceID
        /// </summary>
        public virtual void UpdateParams__BranchID_DeviceID(SqlParamDictionary paramlist)
        {
            // Writes the current key values into the dictionary entries named like the
            // placeholders in SelectBy_BranchID_DeviceID and pk.
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        }

        /// <summary>
        /// Find with primary key(s)
        /// </summary> 
		/// <param name="branchid"></param>
		/// <param name="deviceid"></param>
        public static BranchDeviceDetail_Ex Find(ISqlFactory sf, Guid branchid, Guid deviceid)
        {
            BranchDeviceDetail_Ex pThis = new BranchDeviceDetail_Ex();
            // The factory must be set first, because BuildParams__BranchID_DeviceID calls
            // SqlFactory.CreateParam.
            pThis.SqlFactory = sf;
			// Both keys are set before the select because the builder reads them from this
			// instance. CompanyID is not part of the lookup.
			pThis._BranchID = branchid;
			pThis._DeviceID = deviceid;

            // This query lists its columns in the same order ReadReader_ALL expects.
            BranchDeviceDetail_Ex result = pThis.SelectSingleRow<BranchDeviceDetail_Ex>(SelectBy_BranchID_DeviceID,
                new ParamsBuilder(pThis.BuildParams__BranchID_DeviceID),
                new ReaderHandler(ReadReader_ALL));

            return result;
        }

		//=== SelectBy_BranchID===
        static string SelectBy_BranchID = "select * from BranchDeviceDetail where BranchID=@BranchID"
        ;

        /// <summary>
        /// Update parameter for select method: SelectBy_BranchID
        /// </summary>
        public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
        }

        /// <summary>
        /// Search with field(s)
        /// </summary>
		/// <param name="branchid"></param>
        public static List<BranchDeviceDetail_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
        {
            BranchDeviceDetail_Ex pThis = new BranchDeviceDetail_Ex();
            pThis.SqlFactory = sf;
			// BuildParams__BranchID reads this value when the select runs.
			pThis._BranchID = branchid;

            // SelectBy_BranchID uses select *, so the positional mapping holds only while the
            // table's column order matches ReadReader_ALL.
            List<BranchDeviceDetail_Ex> result = pThis.SelectList<BranchDeviceDetail_Ex>(SelectBy_BranchID,
                new ParamsBuilder(pThis.BuildParams__BranchID),
                new ReaderHandler(ReadReader_ALL));

            return result;
        }

		//=== SelectBy_CompanyID===
        static string SelectBy_CompanyID = "select * from BranchDeviceDetail where CompanyID=@CompanyID"
        ;

        /// <summary>
        /// Update parameter for select method: SelectBy_CompanyID
        /// </summary>
        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            // Fills the @CompanyID entry from the current _CompanyID.
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// Search with field(s)
        /// </summary>
		/// <param name="companyid"></param>
        public static List<BranchDeviceDetail_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            BranchDeviceDetail_Ex pThis = new BranchDeviceDetail_Ex();
            pThis.SqlFactory = sf;
			// The company key is set before the select, because BuildParams__CompanyID reads it
			// from this instance.
			pThis._CompanyID = companyid;

            // Like the branch query, SelectBy_CompanyID uses select * and relies on the table's
            // column order.
            List<BranchDeviceDetail_Ex> result = pThis.SelectList<BranchDeviceDetail_Ex>(SelectBy_CompanyID,
                new ParamsBuilder(pThis.BuildParams__CompanyID),
                new ReaderHandler(ReadReader_ALL));

            return result;
        }

        /// <summary>
        /// Build parameters from entity object for select method: SelectAll
        /// </summary>
		/// <returns>List of IDbDataParameter</returns>
        public virtual List<IDbDataParameter> BuildParams_()
        {
			// Returns an empty list, matching the parameter-free SelectAll.
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            return paramlist;
        }

        /// <summary>
        /// Build parameters from entity object for select method: SelectBy_BranchID_DeviceID
        /// </summary>
		/// <returns>List of IDbDataParameter</returns>
        public virtual List<IDbDataParameter> BuildParams__BranchID_DeviceID()
        {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            
			// Both keys are typed UniqueIdentifier, and their names must match @BranchID and
			// @DeviceID in the SQL text.
			IDbDataParameter param__BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__BranchID, _BranchID);
			paramlist.Add(param__BranchID);
			 
			IDbDataParameter param__DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__DeviceID, _DeviceID);
			paramlist.Add(param__DeviceID);
			
            return paramlist;
        }

        /// <summary>
        /// Build parameters from entity object for select method: SelectBy_BranchID
        /// </summary>
		/// <returns>List of IDbDataParameter</returns>
        public virtual List<IDbDataParameter> BuildParams__BranchID()
        {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            
			// Builds the single @BranchID parameter for SelectBy_BranchID from the current
			// _BranchID.
			IDbDataParameter param__BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__BranchID, _BranchID);
			paramlist.Add(param__BranchID);
			
            return paramlist;
        }

        /// <summary>
        /// Build parameters from entity object for select method: SelectBy_CompanyID
        /// </summary>
		/// <returns>List of IDbDataParameter</returns>
        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            
			// Builds the single @CompanyID parameter for SelectBy_CompanyID from the current
			// _CompanyID.
			IDbDataParameter param__CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__CompanyID, _CompanyID);
			paramlist.Add(param__CompanyID);
			
            return paramlist;
        }

		//=== Primary key ===
		static string pk = "BranchID = @BranchID  and DeviceID = @DeviceID "
		;

        /// <summary>
        /// Update the object
        /// </summary> 
        public override int Update()
        {
            // On_Updating runs before any database work; an exception from a handler propagates
            // and stops the update.
            if (On_Updating != null)
            {
                On_Updating();
            }

            // Calls the base overload with a null first argument and the pk WHERE clause. Rows are
            // matched on BranchID and DeviceID only, so both must be set.
            int result = Update(null, pk);

            // Runs only after Update returns normally; if the database call throws, On_Updated is
            // not raised.
            if (On_Updated != null)
            {
                On_Updated();
            }

            return result;
        }

        /// <summary>
        /// Delete the object
        /// </summary> 
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }

            // Deletes with the same BranchID and DeviceID clause as Update.
            int result = Delete(pk);

            if (On_Deleted != null)
            {
                On_Deleted();
            }

            return result;
        }

        /// <summary>
        /// Create a new instance of BranchDeviceDetail_Ex
        /// </summary>
        public BranchDeviceDetail_Ex()
        {
        }
    }
}
