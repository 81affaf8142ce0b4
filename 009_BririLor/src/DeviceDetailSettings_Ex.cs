/*
 * Extends DeviceDetailSettings with cached copies of DetailsNo and DetailsToShow and with static
 * finders over the DeviceDetailSettings table. Each finder makes a throwaway instance, gives it
 * the SQL factory and any key value, and then calls an inherited select helper. That call gets the
 * query text, a parameter builder bound to that instance, and ReadReader_ALL, which maps columns 0
 * to 3 onto ID, CountryID, DetailsNo and DetailsToShow. Update and Delete run the inherited writes
 * with the ID key clause and raise the matching events before and after.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PersistentLib;
using System.Runtime.Serialization.Json;

namespace BririLor
{
    [Serializable]
    public class DeviceDetailSettings_Ex :DeviceDetailSettings
    {
        #region Variables
        /// <summary>
        /// -1 means not yet read, so a stored value of -1 is read again from the base property on
        /// every get.
        /// </summary>
        int _p_MyDetailsNo = -1;
        int _p_MyDetailsToShow = -1;
        #endregion

        #region Variables
        [XmlIgnore]
        public int _MyDetailsNo
        {
            get
            {
                // Lazy copy: if _DetailsNo holds 5, the first get stores 5 here, and later changes
                // to _DetailsNo are not seen. Reading this while _DetailsNo is null throws,
                // because .Value is taken.
                if (_p_MyDetailsNo == -1)
                {
                    _p_MyDetailsNo = _DetailsNo.Value;
                }
                return _p_MyDetailsNo;
            }
            set
            {
                // Setting this changes only the cached copy and leaves _DetailsNo as it was.
                _p_MyDetailsNo = value;
                SendPropertyChanged("_MyDetailsNo");
            }
        }
        [XmlIgnore]
        public int _MyDetailsToShow
        {
            get
            {
                if (_p_MyDetailsToShow == -1)
                {
                    // Same lazy copy as _MyDetailsNo, and it throws in the same way if
                    // _DetailsToShow is null.
                    _p_MyDetailsToShow = _DetailsToShow.Value;
                }
                return _p_MyDetailsToShow;
            }
            set
            {
                _p_MyDetailsToShow = value;
                SendPropertyChanged("_MyDetailsToShow");
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns the row's Guid key as the object's identity.
        /// </summary>
        public override object RowID
        {
            get
            { 
                return this._ID; 
            }
        }
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {}
        #region GenericSelect
        #region SelectAll
        /// <summary>
        /// The column order here must match the indexes 0 to 3 used by ReadReader_ALL and
        /// ParseRow_ALL.
        /// </summary>
        static String SelectAll =
        @"Select DeviceDetailSettings.ID, DeviceDetailSettings.CountryID, DeviceDetailSettings.DetailsNo, DeviceDetailSettings.DetailsToShow from DeviceDetailSettings "
            ;
        public static List<DeviceDetailSettings_Ex> FindAll(ISqlFactory sf)
        {
            DeviceDetailSettings_Ex item = new DeviceDetailSettings_Ex();
            item.SqlFactory = sf;
            // BuildParams_ returns an empty list, because this query has no parameters.
            List<DeviceDetailSettings_Ex> result = item.SelectList<DeviceDetailSettings_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
            return result;
        }
        /// <summary>
        /// Maps a DataRow onto the item with the same column indexes that ReadReader_ALL uses.
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ( (DeviceDetailSettings_Ex)item )._ID = ( Guid? )GetRowValue( row, 0 );
            ((DeviceDetailSettings_Ex)item)._CountryID = (Guid?)GetRowValue(row, 1);
            ( (DeviceDetailSettings_Ex)item )._DetailsNo = ( System.Int32? )GetRowValue( row, 2 );
            ( (DeviceDetailSettings_Ex)item )._DetailsToShow = ( System.Int32? )GetRowValue( row, 3 );
        }
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((DeviceDetailSettings_Ex)item)._ID = ( Guid? )reader.GetField( 0 );
            ((DeviceDetailSettings_Ex)item)._CountryID = (Guid?)reader.GetField(1);
            ( (DeviceDetailSettings_Ex)item )._DetailsNo = ( System.Int32? )reader.GetField( 2 );
            ( (DeviceDetailSettings_Ex)item )._DetailsToShow = ( System.Int32? )reader.GetField( 3 );
        }
        #endregion

        #region SelectBy_ID
        static String SelectBy_ID = @"Select DeviceDetailSettings.ID, DeviceDetailSettings.CountryID, DeviceDetailSettings.DetailsNo, DeviceDetailSettings.DetailsToShow from DeviceDetailSettings where ID = @ID ";
        /// <summary>
        /// This WHERE clause is passed to Update and Delete, so a write touches the row whose ID
        /// matches _ID.
        /// </summary>
        static string pk = "ID = @ID "; 
        public virtual void UpdateParams__ID( SqlParamDictionary paramlist )
        {
            SetParameterValue( paramlist, "@ID", _ID );
        }
        public static DeviceDetailSettings_Ex Find(ISqlFactory sf, Guid id)
        {
            DeviceDetailSettings_Ex item = new DeviceDetailSettings_Ex();
            item.SqlFactory = sf;
            // _ID must be set before the select, because BuildParams__ID reads it when binding
            // @ID.
            item._ID = id;
            DeviceDetailSettings_Ex result = item.SelectSingleRow<DeviceDetailSettings_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
            return result;
        }
        #endregion 
        #region SelectBy_CountryID
        /// <summary>
        /// SELECT * depends on the table's column order matching the positional reads in
        /// ReadReader_ALL.
        /// </summary>
        static String SelectBy_CountryID =
        @"SELECT * from DeviceDetailSettings where CountryID=@CountryID";
        public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CountryID", _CountryID);
        }
        public static DeviceDetailSettings_Ex FindByCountry(ISqlFactory sf, Guid countryid)
        {
            DeviceDetailSettings_Ex item = new DeviceDetailSettings_Ex();
            item.SqlFactory = sf;
            // The country id is stored on the probe item so that BuildParams__CountryID can bind
            // it as @CountryID.
            item._CountryID = countryid;
            DeviceDetailSettings_Ex result = item.SelectSingleRow<DeviceDetailSettings_Ex>(SelectBy_CountryID, item.BuildParams__CountryID, ReadReader_ALL);
            return result;
        }
        #endregion 
        #endregion 
        #region Build Params

        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter param;
            // UniqueIdentifier is the SQL type that matches the Guid? key.
            param = SqlFactory.CreateParam( "@ID", SqlDbType.UniqueIdentifier );
            SetParameterValue( param, _ID );
            paramlist.Add( param );
            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__CountryID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter param;
            param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _CountryID);
            paramlist.Add(param);
            return paramlist;
        }
        #endregion
        #region Update Method

                public override int Update()
        {
            // An event with no subscribers is null, so each event is checked before it is raised.
            if ( On_Updating != null )
            {
                On_Updating();
            }
            // The result of the inherited update is returned after On_Updated has run.
            int result = Update( null, pk );
            if ( On_Updated != null )
            {
                On_Updated();
            }
            return result;
        }
                public override int Delete()
        {
            if ( On_Deleting != null )
            {
                On_Deleting();
            }
            // Deletes by the same ID clause, with On_Deleting raised before and On_Deleted raised
            // after.
            int result = Delete( pk );
            if ( On_Deleted != null )
            {
                On_Deleted();
            }
            return result;
        }
                #endregion
        #endregion
    }

}
