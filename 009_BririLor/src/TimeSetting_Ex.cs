/*
 * Maps rows of the TimeSetting table, which hold two integer times per country, to objects and
 * writes them back. Static finders use a temporary instance carrying the SqlFactory and key, then
 * read rows by column position. _MyTryMeTime and _MySocialMeTime are editable copies that are
 * filled from the stored values on first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using PersistentLib;
using System.Xml.Serialization;

namespace BririLor
{
    [Serializable]
    public class TimeSetting_Ex : TimeSetting
    {
        public override object RowID
        {
            get { return _ID; }
        }

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        public static List<TimeSetting_Ex> FindAll(ISqlFactory sf)
        {
            TimeSetting_Ex item = new TimeSetting_Ex();
            item.SqlFactory = sf;
            List<TimeSetting_Ex> list = item.SelectList<TimeSetting_Ex>(SelectAll, new ParamsBuilder(item.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return list;
        }

        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            TimeSetting_Ex obj = (TimeSetting_Ex)item;
            obj._ID = (Guid?)GetRowValue(row, 0);
            obj._CountryID = (Guid?)GetRowValue(row, 1);
            obj._TryMeTime = (int?)GetRowValue(row, 2);
            obj._SocialMeTime = (int?)GetRowValue(row, 3);
        }

        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            TimeSetting_Ex obj = (TimeSetting_Ex)item;
            obj._ID = (Guid?)reader.GetField(0);
            obj._CountryID = (Guid?)reader.GetField(1);
            obj._TryMeTime = (int?)reader.GetField(2);
            obj._SocialMeTime = (int?)reader.GetField(3);
        }

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        public static TimeSetting_Ex Find(ISqlFactory sf, Guid id)
        {
            TimeSetting_Ex item = new TimeSetting_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            TimeSetting_Ex found = item.SelectSingleRow<TimeSetting_Ex>(SelectBy_ID, new ParamsBuilder(item.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
            return found;
        }

        public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CountryID", _CountryID);
        }

        /// <summary>
        /// Returns a single row for the country, found through SelectSingleRow, rather than a list.
        /// </summary>
        public static TimeSetting_Ex FindByCountry(ISqlFactory sf, Guid countryid)
        {
            TimeSetting_Ex item = new TimeSetting_Ex();
            item.SqlFactory = sf;
            item._CountryID = countryid;
            TimeSetting_Ex found = item.SelectSingleRow<TimeSetting_Ex>(SelectBy_CountryID, new ParamsBuilder(item.BuildParams__CountryID), new ReaderHandler(ReadReader_ALL));
            return found;
        }

        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _ID);
            parameters.Add(param);
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__CountryID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _CountryID);
            parameters.Add(param);
            return parameters;
        }

        /// <summary>
        /// The update is limited to this row by pk; the Updated event is raised only if the base
        /// Update returns without throwing.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
                On_Updating();
            int result = Update((string)null, pk);
            if (On_Updated != null)
                On_Updated();
            return result;
        }

        public override int Delete()
        {
            if (On_Deleting != null)
                On_Deleting();
            int result = Delete(pk);
            if (On_Deleted != null)
                On_Deleted();
            return result;
        }

        /// <summary>
        /// -1 means the copy has not been read yet.
        /// </summary>
        private int _p_MyTryMeTime = -1;

        [XmlIgnore]
        public int _MyTryMeTime
        {
            get
            {
                // On the first read, the stored _TryMeTime is copied; it must have a value for the
                // int cast. For example, a stored 30 is returned as 30 from then on, even after
                // _TryMeTime changes. If the stored value is itself -1, it is copied again on
                // every read.
                if (_p_MyTryMeTime == -1)
                {
                    _p_MyTryMeTime = (int)_TryMeTime;
                }
                return _p_MyTryMeTime;
            }
            // The setter changes only the copy, not _TryMeTime. Assigning -1 makes the next read
            // copy the stored value again.
            set { _p_MyTryMeTime = value; SendPropertyChanged("_MyTryMeTime"); }
        }
        private int _p_MySocialMeTime = -1;

        [XmlIgnore]
        public int _MySocialMeTime
        {
            get
            {
                // Follows the same first-read copy rule as _MyTryMeTime, using _SocialMeTime.
                if (_p_MySocialMeTime == -1)
                {
                    _p_MySocialMeTime = (int)_SocialMeTime;
                }
                return _p_MySocialMeTime;
            }
            set { _p_MySocialMeTime = value; SendPropertyChanged("_MySocialMeTime"); }
        }

        private static string SelectAll = "Select TimeSetting.ID, TimeSetting.CountryID, TimeSetting.TryMeTime, TimeSetting.SocialMeTime from TimeSetting ";
        private static string SelectBy_ID = "Select TimeSetting.ID, TimeSetting.CountryID, TimeSetting.TryMeTime, TimeSetting.SocialMeTime from TimeSetting where ID = @ID ";
        /// <summary>
        /// Selects with "*", so FindByCountry relies on the table's own column order matching
        /// ReadReader_ALL's positions: ID, CountryID, TryMeTime, SocialMeTime.
        /// </summary>
        private static string SelectBy_CountryID = "Select * from TimeSetting Where CountryID=@CountryID";
        private static string pk = "ID = @ID ";
    }

}
