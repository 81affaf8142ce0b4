/*
 * Loads per-company settings rows from CompanyConfig into CompanyConfig_Ex objects, either in
 * full, by ID or by company, and raises events around updates and deletes keyed on ID. Every
 * finder follows one pattern: a temporary instance carries the SQL factory and the key, a delegate
 * bound to it builds the matching parameters, and ReadReader_ALL copies fifteen fields by ordinal.
 * Two cached properties sit over stored columns. The battery limit is copied from
 * _BatteryTempLimit on first read, and the state-log preferences are deserialized from
 * _DeviceStateLogJson. Neither cache writes back to its source column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;



namespace BririLor
{
    [Serializable]

    public partial class CompanyConfig_Ex : CompanyConfig
    {
        /// <summary>
        /// -1 marks the limit as not yet loaded, and null marks the preferences as not yet parsed.
        /// </summary>
        private int _p_MyBatteryTempLimit = -1;
        private DeviceStateLogPrefs _p_DeviceStateLogPref = null;


        [XmlIgnore]
        public int _MyBatteryTempLimit
        {
            // On first read the stored _BatteryTempLimit is cast to int, which throws if it is
            // null. A stored 45 is returned and kept as 45. Because -1 means "unloaded", a cached
            // -1, whether stored or assigned through the setter, makes every read copy
            // _BatteryTempLimit again.
            get
            {
                if (_p_MyBatteryTempLimit == -1)
                {
                    _p_MyBatteryTempLimit = (int)_BatteryTempLimit;
                }

                return _p_MyBatteryTempLimit;
            }
            // Changes only the cached value, so _BatteryTempLimit and the database column keep
            // their old value.
            set
            {
                _p_MyBatteryTempLimit = value;
                this.SendPropertyChanged("_MyBatteryTempLimit");
            }
        }

        [XmlIgnore]
        public DeviceStateLogPrefs _DeviceStateLogPref
        {
            get
            {
                // The JSON is parsed only when no value has been loaded or assigned through the
                // setter, so edits made to a returned instance are not persisted unless
                // _DeviceStateLogJson itself is rewritten.
                if (_p_DeviceStateLogPref == null)
                {
                    // Null or empty JSON produces a default DeviceStateLogPrefs instead of leaving
                    // the field null.
                    if (!string.IsNullOrEmpty(_DeviceStateLogJson))
                        _p_DeviceStateLogPref = ((DeviceStateLogPrefs)BriveTec.Helpers.JsonHelper.Deserialize(_DeviceStateLogJson, typeof(DeviceStateLogPrefs)));
                    else
                        _p_DeviceStateLogPref = new DeviceStateLogPrefs();
                }

                return _p_DeviceStateLogPref;
            }
            set
            {
                // Assigning null clears the cache, so the next read parses _DeviceStateLogJson
                // again.
                _p_DeviceStateLogPref = value;
                this.SendPropertyChanged("_DeviceStateLogPref");
            }
        }

        /// <summary>
        /// Reports _ID as the row identity, which is the ID column that pk matches on.
        /// </summary>
        override public object RowID
        {
            get { return _ID; }
        }
    }

    // ---------------------------------------------------
    // Extensions
    // ---------------------------------------------------

    public partial class CompanyConfig_Ex : CompanyConfig
    {

        /// <summary>
        /// Raised with no arguments just before and just after Update and Delete run their SQL; if
        /// that call throws, the after-event is skipped.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;


        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }


        /// <summary>
        /// SelectAll has no placeholders, so the empty list from BuildParams_ is enough.
        /// </summary>
        public static List<CompanyConfig_Ex> FindAll(ISqlFactory sf)
        {

            CompanyConfig_Ex temp = new CompanyConfig_Ex();
            temp.SqlFactory = sf;
            List<CompanyConfig_Ex> list = temp.SelectList<CompanyConfig_Ex>(SelectAll, new ParamsBuilder(temp.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return list;
        }



        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((CompanyConfig_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
            ((CompanyConfig_Ex)item)._CompanyID = (Guid?)PersistentObject.GetRowValue(row, 1);
            ((CompanyConfig_Ex)item)._DeviceInterval = (int?)PersistentObject.GetRowValue(row, 2);
            ((CompanyConfig_Ex)item)._ButlerChangeSp = (bool?)PersistentObject.GetRowValue(row, 3);
            ((CompanyConfig_Ex)item)._BatteryTempLimit = (int?)PersistentObject.GetRowValue(row, 4);
            ((CompanyConfig_Ex)item)._KeepImeiSimSerial = (bool?)PersistentObject.GetRowValue(row, 5);
            ((CompanyConfig_Ex)item)._DefContentID = (Guid?)PersistentObject.GetRowValue(row, 6);
            ((CompanyConfig_Ex)item)._StoreServerInterval = (int?)PersistentObject.GetRowValue(row, 7);
            ((CompanyConfig_Ex)item)._TimeZone = (int?)PersistentObject.GetRowValue(row, 8);
            ((CompanyConfig_Ex)item)._BranchDeviceDetailInterval = (long?)PersistentObject.GetRowValue(row, 9);
            ((CompanyConfig_Ex)item)._DeviceStateLogJson = (string)PersistentObject.GetRowValue(row, 10);
            ((CompanyConfig_Ex)item)._IntervalDataPrefsJson = (string)PersistentObject.GetRowValue(row, 11);
            ((CompanyConfig_Ex)item)._LogTryMeSessions = (bool?)PersistentObject.GetRowValue(row, 12);
            ((CompanyConfig_Ex)item)._IntervalScreenshot = (bool?)PersistentObject.GetRowValue(row, 13);
            ((CompanyConfig_Ex)item)._LogProofOfPlay = (bool?)PersistentObject.GetRowValue(row, 14);
        }


        /// <summary>
        /// Copies ordinals 0 to 14 in SelectAll column order, so adding or reordering a column
        /// means changing both the select strings and these indexes. Ordinal 9 is read as long,
        /// while the other interval columns are read as int.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((CompanyConfig_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((CompanyConfig_Ex)item)._CompanyID = (Guid?)reader.GetField(1);
            ((CompanyConfig_Ex)item)._DeviceInterval = (int?)reader.GetField(2);
            ((CompanyConfig_Ex)item)._ButlerChangeSp = (bool?)reader.GetField(3);
            ((CompanyConfig_Ex)item)._BatteryTempLimit = (int?)reader.GetField(4);
            ((CompanyConfig_Ex)item)._KeepImeiSimSerial = (bool?)reader.GetField(5);
            ((CompanyConfig_Ex)item)._DefContentID = (Guid?)reader.GetField(6);
            ((CompanyConfig_Ex)item)._StoreServerInterval = (int?)reader.GetField(7);
            ((CompanyConfig_Ex)item)._TimeZone = (int?)reader.GetField(8);
            ((CompanyConfig_Ex)item)._BranchDeviceDetailInterval = (long?)reader.GetField(9);
            ((CompanyConfig_Ex)item)._DeviceStateLogJson = (string)reader.GetField(10);
            ((CompanyConfig_Ex)item)._IntervalDataPrefsJson = (string)reader.GetField(11);
            ((CompanyConfig_Ex)item)._LogTryMeSessions = (bool?)reader.GetField(12);
            ((CompanyConfig_Ex)item)._IntervalScreenshot = (bool?)reader.GetField(13);
            ((CompanyConfig_Ex)item)._LogProofOfPlay = (bool?)reader.GetField(14);
        }



        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        /// <summary>
        /// The ID is stored on the temporary instance because BuildParams__ID reads it from that
        /// instance's field when the query runs.
        /// </summary>
        public static CompanyConfig_Ex Find(ISqlFactory sf, Guid id)
        {

            CompanyConfig_Ex temp = new CompanyConfig_Ex();
            temp.SqlFactory = sf;

            temp._ID = id;

            CompanyConfig_Ex item = temp.SelectSingleRow<CompanyConfig_Ex>(SelectBy_ID, new ParamsBuilder(temp.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
            return item;
        }



        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// SelectBy_CompanyID uses select *, so results are mapped by the table's own column order
        /// against ReadReader_ALL's fifteen ordinals.
        /// </summary>
        public static CompanyConfig_Ex FindByCompany(ISqlFactory sf, Guid companyid)
        {

            CompanyConfig_Ex temp = new CompanyConfig_Ex();
            temp.SqlFactory = sf;

            temp._CompanyID = companyid;

            CompanyConfig_Ex item = temp.SelectSingleRow<CompanyConfig_Ex>(SelectBy_CompanyID, new ParamsBuilder(temp.BuildParams__CompanyID), new ReaderHandler(ReadReader_ALL));
            return item;
        }




        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();


            IDbDataParameter with_1 = ((IDbDataParameter)this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier));
            SetParameterValue(with_1, _ID);
            paramlist.Add(with_1);


            return paramlist;
        }
        /// <summary>
        /// The column order here defines ordinals 0 to 14 as read by ReadReader_ALL.
        /// </summary>
        private static string SelectAll = "Select CompanyConfig.ID, CompanyConfig.CompanyID, CompanyConfig.DeviceInterval, CompanyConfig.ButlerChangeSp, CompanyConfig.BatteryTempLimit, CompanyConfig.KeepImeiSimSerial, CompanyConfig.DefContentID, CompanyConfig.StoreServerInterval, CompanyConfig.TimeZone, CompanyConfig.BranchDeviceDetailInterval, CompanyConfig.DeviceStateLogJson, CompanyConfig.IntervalDataPrefsJson, CompanyConfig.LogTryMeSessions, CompanyConfig.IntervalScreenshot, CompanyConfig.LogProofOfPlay from CompanyConfig ";
        private static string SelectBy_ID = "Select CompanyConfig.ID, CompanyConfig.CompanyID, CompanyConfig.DeviceInterval, CompanyConfig.ButlerChangeSp, CompanyConfig.BatteryTempLimit, CompanyConfig.KeepImeiSimSerial, CompanyConfig.DefContentID, CompanyConfig.StoreServerInterval, CompanyConfig.TimeZone, CompanyConfig.BranchDeviceDetailInterval, CompanyConfig.DeviceStateLogJson, CompanyConfig.IntervalDataPrefsJson, CompanyConfig.LogTryMeSessions, CompanyConfig.IntervalScreenshot, CompanyConfig.LogProofOfPlay from CompanyConfig where ID = @ID ";

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();


            IDbDataParameter with_1 = ((IDbDataParameter)this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier));
            SetParameterValue(with_1, _CompanyID);
            paramlist.Add(with_1);


            return paramlist;
        }
        /// <summary>
        /// WITH(NOLOCK) lets SQL Server read without taking shared locks, so this lookup can see
        /// rows from uncommitted transactions.
        /// </summary>
        private static string SelectBy_CompanyID = "select * from CompanyConfig WITH(NOLOCK) where CompanyID=@CompanyID";


        /// <summary>
        /// The pk clause limits the update to the row whose ID matches this object.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
                On_Updating();
            int result = Update(null, pk);
            if (On_Updated != null)
                On_Updated();
            return result;
        }

        /// <summary>
        /// The delete is also limited through pk to the single row with this object's ID.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
                On_Deleting();
            int result = Delete(pk);
            if (On_Deleted != null)
                On_Deleted();
            return result;
        }

        private static string pk = "ID = @ID ";
    }
}
