/*
 * Maps DevicePrefs rows, each holding two GUID keys and 22 nullable boolean device settings, to
 * DevicePrefs_Ex objects, and raises events around update and delete. Each static finder sets
 * SqlFactory and the lookup key on a fresh instance. It then hands the inherited SelectList or
 * SelectSingleRow a SQL string, a ParamsBuilder bound to a BuildParams method that reads that key
 * back, and ReadReader_ALL, which fills fields by column position 0 to 23. Those positions must
 * stay aligned with the explicit column lists in SelectAll and SelectBy_ID. Update and Delete both
 * use pk as their key condition and fire the Updating/Updated or Deleting/Deleted events on either
 * side of the inherited call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PersistentLib;
using System.Data.SqlClient;
using System.Reflection;
using System.Web;
using System.IO.Compression;

namespace BririLor
{
    [Serializable()]
    public class DevicePrefs_Ex : DevicePrefs
    {

        public override object RowID
        {
            get
            {
                return this._ID;
            }
        }
        #region Implement
        /// <summary>
        /// Raised only by the Update and Delete overrides; the null checks there make subscribing
        /// optional.
        /// </summary>
        public  event UpdateNotification On_Updating;
        public  event UpdateNotification On_Updated;
        public  event UpdateNotification On_Deleting;
        public  event UpdateNotification On_Deleted;

        /// <summary>
        /// Intentionally empty counterpart for the parameterless SelectAll.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        { 
        }

        /// <summary>
        /// Loads every row with no parameters, each mapped by ReadReader_ALL.
        /// </summary>
        public static List<DevicePrefs_Ex> FindAll(ISqlFactory sf)
        {
            DevicePrefs_Ex item = new DevicePrefs_Ex();
            item.SqlFactory = sf;
            List<DevicePrefs_Ex> itemes = item.SelectList<DevicePrefs_Ex>(DevicePrefs_Ex.SelectAll,
                new ParamsBuilder(item.BuildParams_), DevicePrefs_Ex.ReadReader_ALL);
            return itemes;

        }

        /// <summary>
        /// DataRow mapper with the same 24 ordinals as ReadReader_ALL: 0 ID and 1 CompanyID as
        /// Guid?, 2 through 23 as bool? flags; null cells stay null through the nullable casts.
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((DevicePrefs_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0) ;
            ((DevicePrefs_Ex)item)._CompanyID = (Guid?)PersistentObject.GetRowValue(row, 1) ;
            ((DevicePrefs_Ex)item)._Portrait = (bool?)PersistentObject.GetRowValue(row, 2) ;
            ((DevicePrefs_Ex)item)._Landscape = (bool?)PersistentObject.GetRowValue(row, 3) ;
            ((DevicePrefs_Ex)item)._AutoRotate = (bool?)PersistentObject.GetRowValue(row, 4) ;
            ((DevicePrefs_Ex)item)._StretchImages = (bool?)PersistentObject.GetRowValue(row, 5) ;
            ((DevicePrefs_Ex)item)._WiFiAutoConnect = (bool?)PersistentObject.GetRowValue(row, 6) ;
            ((DevicePrefs_Ex)item)._ChargerAlarm = (bool?)PersistentObject.GetRowValue(row, 7) ;
            ((DevicePrefs_Ex)item)._EarphonesAlarm = (bool?)PersistentObject.GetRowValue(row, 8) ;
            ((DevicePrefs_Ex)item)._AutoHideButtons = (bool?)PersistentObject.GetRowValue(row, 9) ;
            ((DevicePrefs_Ex)item)._AutoHideButtonsOnVideo = (bool?)PersistentObject.GetRowValue(row, 10) ;
            ((DevicePrefs_Ex)item)._HideVideoControls = (bool?)PersistentObject.GetRowValue(row, 11) ;
            ((DevicePrefs_Ex)item)._BlockSettings = (bool?)PersistentObject.GetRowValue(row, 12) ;
            ((DevicePrefs_Ex)item)._BlockCamera = (bool?)PersistentObject.GetRowValue(row, 13) ;
            ((DevicePrefs_Ex)item)._BlockPlayStore = (bool?)PersistentObject.GetRowValue(row, 14) ;
            ((DevicePrefs_Ex)item)._BlockBrowsers = (bool?)PersistentObject.GetRowValue(row, 15) ;
            ((DevicePrefs_Ex)item)._SimCardAlarm = (bool?)PersistentObject.GetRowValue(row, 16) ;
            ((DevicePrefs_Ex)item)._EnableStoreHours = (bool?)PersistentObject.GetRowValue(row, 17) ;
            ((DevicePrefs_Ex)item)._TextureViewVideo = (bool?)PersistentObject.GetRowValue(row, 18) ;
            ((DevicePrefs_Ex)item)._FullDeviceLock = (bool?)PersistentObject.GetRowValue(row, 19) ;
            ((DevicePrefs_Ex)item)._ClearDevice = (bool?)PersistentObject.GetRowValue(row, 20) ;
            ((DevicePrefs_Ex)item)._DataAutoConnect = (bool?)PersistentObject.GetRowValue(row, 21) ;
            ((DevicePrefs_Ex)item)._LockDropDown = (bool?)PersistentObject.GetRowValue(row, 22) ;
            ((DevicePrefs_Ex)item)._KioskMode = (bool?)PersistentObject.GetRowValue(row, 23) ;
        }
      

        /// <summary>
        /// Positional mapping: for example, index 12 lands in _BlockSettings only because
        /// BlockSettings is the thirteenth column of SelectAll and SelectBy_ID. Inserting a column
        /// into those strings shifts every later index here.
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((DevicePrefs_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((DevicePrefs_Ex)item)._CompanyID = (Guid?)reader.GetField(1);
            ((DevicePrefs_Ex)item)._Portrait = (bool?)reader.GetField(2);
            ((DevicePrefs_Ex)item)._Landscape = (bool?)reader.GetField(3);
            ((DevicePrefs_Ex)item)._AutoRotate = (bool?)reader.GetField(4);
            ((DevicePrefs_Ex)item)._StretchImages = (bool?)reader.GetField(5);
            ((DevicePrefs_Ex)item)._WiFiAutoConnect = (bool?)reader.GetField(6);
            ((DevicePrefs_Ex)item)._ChargerAlarm = (bool?)reader.GetField(7);
            ((DevicePrefs_Ex)item)._EarphonesAlarm = (bool?)reader.GetField(8);
            ((DevicePrefs_Ex)item)._AutoHideButtons = (bool?)reader.GetField(9);
            ((DevicePrefs_Ex)item)._AutoHideButtonsOnVideo = (bool?)reader.GetField(10);
            ((DevicePrefs_Ex)item)._HideVideoControls = (bool?)reader.GetField(11);
            ((DevicePrefs_Ex)item)._BlockSettings = (bool?)reader.GetField(12);
            ((DevicePrefs_Ex)item)._BlockCamera = (bool?)reader.GetField(13);
            ((DevicePrefs_Ex)item)._BlockPlayStore = (bool?)reader.GetField(14);
            ((DevicePrefs_Ex)item)._BlockBrowsers = (bool?)reader.GetField(15);
            ((DevicePrefs_Ex)item)._SimCardAlarm = (bool?)reader.GetField(16);
            ((DevicePrefs_Ex)item)._EnableStoreHours = (bool?)reader.GetField(17);
            ((DevicePrefs_Ex)item)._TextureViewVideo = (bool?)reader.GetField(18);
            ((DevicePrefs_Ex)item)._FullDeviceLock = (bool?)reader.GetField(19);
            ((DevicePrefs_Ex)item)._ClearDevice = (bool?)reader.GetField(20);
            ((DevicePrefs_Ex)item)._DataAutoConnect = (bool?)reader.GetField(21);
            ((DevicePrefs_Ex)item)._LockDropDown = (bool?)reader.GetField(22);
            ((DevicePrefs_Ex)item)._KioskMode = (bool?)reader.GetField(23);
        }
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
        }

        /// <summary>
        /// Stores id in _ID before selecting, because BuildParams__ID reads the field rather than
        /// the argument.
        /// </summary>
        public static DevicePrefs_Ex Find(ISqlFactory sf, Guid id)
        {
            DevicePrefs_Ex item = new DevicePrefs_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            DevicePrefs_Ex itemInst = item.SelectSingleRow<DevicePrefs_Ex>(DevicePrefs_Ex.SelectBy_ID,
                new ParamsBuilder(item.BuildParams__ID), DevicePrefs_Ex.ReadReader_ALL);
            return itemInst;

        }
        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
        }

        /// <summary>
        /// Uses SelectSingleRow, so the caller gets one DevicePrefs_Ex for the company rather than
        /// a list.
        /// </summary>
        public static DevicePrefs_Ex FindByCompany(ISqlFactory sf, Guid companyid)
        {
            DevicePrefs_Ex item = new DevicePrefs_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            DevicePrefs_Ex itemInst = item.SelectSingleRow<DevicePrefs_Ex>(DevicePrefs_Ex.SelectBy_CompanyID,
                new ParamsBuilder(item.BuildParams__CompanyID), DevicePrefs_Ex.ReadReader_ALL);
            return itemInst;

        }

        /// <summary>
        /// Empty parameter list for SelectAll.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist;
            paramlist = new List<IDbDataParameter>();
          

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist; paramlist = new List<IDbDataParameter>();
            IDbDataParameter paramID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(paramID, this._ID);
            paramlist.Add(paramID);
          

            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist; paramlist = new List<IDbDataParameter>();
            IDbDataParameter paramCompanyID = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(paramCompanyID, this._CompanyID);
            paramlist.Add(paramCompanyID);
          

            return paramlist;
        }
        /// <summary>
        /// Raises On_Updating, calls the inherited Update with pk, then raises On_Updated and
        /// returns the inner result; an exception from the inner call leaves On_Updated unraised.
        /// </summary>
        public override int Update()
        {

            if (this.On_Updating != null)
            {
                this.On_Updating();
            }
            int ret = this.Update(null, pk);
            if (this.On_Updated != null)
            {
                this.On_Updated();
            }
            return ret;
        }

        /// <summary>
        /// Mirrors Update: On_Deleting, inherited Delete with pk, On_Deleted, then the inner
        /// result.
        /// </summary>
        public override int Delete()
        {
            if (this.On_Deleting != null)
            {
                this.On_Deleting();
            }
            int ret = this.Delete(pk);
            if (this.On_Deleted != null)
            {
                On_Deleted();
            }

            return ret;
        }

        #endregion


        #region SQL
        /// <summary>
        /// Fixes the 24-column order that ReadReader_ALL and ParseRow_ALL index by number.
        /// </summary>
        static string SelectAll = "Select DevicePrefs.ID, DevicePrefs.CompanyID, DevicePrefs.Portrait, DevicePrefs.Landscape, DevicePrefs.AutoRotate, DevicePrefs.StretchImages, DevicePrefs.WiFiAutoConnect, DevicePrefs.ChargerAlarm, DevicePrefs.EarphonesAlarm, DevicePrefs.AutoHideButtons, DevicePrefs.AutoHideButtonsOnVideo, DevicePrefs.HideVideoControls, DevicePrefs.BlockSettings, DevicePrefs.BlockCamera, DevicePrefs.BlockPlayStore, DevicePrefs.BlockBrowsers, DevicePrefs.SimCardAlarm, DevicePrefs.EnableStoreHours, DevicePrefs.TextureViewVideo, DevicePrefs.FullDeviceLock, DevicePrefs.ClearDevice, DevicePrefs.DataAutoConnect, DevicePrefs.LockDropDown, DevicePrefs.KioskMode from DevicePrefs ";

        static string SelectBy_ID = "Select DevicePrefs.ID, DevicePrefs.CompanyID, DevicePrefs.Portrait, DevicePrefs.Landscape, DevicePrefs.AutoRotate, DevicePrefs.StretchImages, DevicePrefs.WiFiAutoConnect, DevicePrefs.ChargerAlarm, DevicePrefs.EarphonesAlarm, DevicePrefs.AutoHideButtons, DevicePrefs.AutoHideButtonsOnVideo, DevicePrefs.HideVideoControls, DevicePrefs.BlockSettings, DevicePrefs.BlockCamera, DevicePrefs.BlockPlayStore, DevicePrefs.BlockBrowsers, DevicePrefs.SimCardAlarm, DevicePrefs.EnableStoreHours, DevicePrefs.TextureViewVideo, DevicePrefs.FullDeviceLock, DevicePrefs.ClearDevice, DevicePrefs.DataAutoConnect, DevicePrefs.LockDropDown, DevicePrefs.KioskMode from DevicePrefs where ID = @ID ";
        /// <summary>
        /// Uses select *, so the positional mapper depends on the table's physical column order
        /// matching the explicit lists above.
        /// </summary>
        static string SelectBy_CompanyID =
"select * from DevicePrefs where CompanyID=@CompanyID";

        static string pk = "ID = @ID ";

        #endregion
    }

}
