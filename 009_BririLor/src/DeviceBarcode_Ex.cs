/*
 * Extends the DeviceBarcode record, which pairs a device ID with a barcode, with the queries that
 * list, find, update and delete those pairs. The two fields together form the key: Find and pk
 * match on both, while GetByDevice lists every barcode of one device. Static finders build a
 * throwaway instance to carry the factory and key values, and rows are mapped by position through
 * ReadReader_ALL.
 */
using PersistentLib;
using System;
using System.Collections.Generic;using System.Collections.Specialized;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.Serialization;


namespace BririLor
{
    [Serializable]
    public class DeviceBarcode_Ex : DeviceBarcode
    {
        /// <summary>
        /// Flag a view can bind to while a barcode is being deleted; its setter notifies on every
        /// assignment.
        /// </summary>
        bool _p_DeletingBarcode;
        [XmlIgnore]
        public bool _DeletingBarcode { 
            get { return _p_DeletingBarcode; }
            set { _p_DeletingBarcode = value; SendPropertyChanged("_DeletingBarcode"); }
        }

        /// <summary>
        /// Parameterless notifications raised around Update and Delete.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        public static List<DeviceBarcode_Ex> FindAll(ISqlFactory sf)
        {
            DeviceBarcode_Ex obj = new DeviceBarcode_Ex();
            obj.SqlFactory = sf;
            
            // SelectAll has no filter, so BuildParams_ supplies an empty parameter list.
            List <DeviceBarcode_Ex> _list=obj.SelectList<DeviceBarcode_Ex>(SelectAll, obj.BuildParams_, ReadReader_ALL);
            
            return _list;
        }

        /// <summary>
        /// Position 0 is DeviceID and position 1 is Barcode, matching the column order of
        /// SelectAll.
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((DeviceBarcode_Ex)item)._DeviceID = (Guid?)GetRowValue(row, 0);
            ((DeviceBarcode_Ex)item)._Barcode = (string)GetRowValue(row, 1);
        }

        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((DeviceBarcode_Ex)item)._DeviceID = (Guid?)reader.GetField(0);
            ((DeviceBarcode_Ex)item)._Barcode = (string)reader.GetField(1);
      }

        /// <summary>
        /// Copies both key fields into their entries in a parameter dictionary.
        /// </summary>
        public virtual void UpdateParams__DeviceID_Barcode(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
            SetParameterValue(paramlist, "@Barcode", this._Barcode);
        }

        public static DeviceBarcode_Ex Find(ISqlFactory sf, Guid deviceid, string barcode)
        {
            DeviceBarcode_Ex obj = new DeviceBarcode_Ex();
            obj.SqlFactory = sf;
            obj._DeviceID = new Guid?(deviceid);
            // Both key parts are set on the probe before the query because
            // BuildParams__DeviceID_Barcode reads them when called.
            obj._Barcode = barcode;
            
            DeviceBarcode_Ex my_obj=obj.SelectSingleRow<DeviceBarcode_Ex>(SelectBy_DeviceID_Barcode, obj.BuildParams__DeviceID_Barcode, ReadReader_ALL);
            
            return my_obj;
        }

        public virtual void UpdateParams__DeviceID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
        }

        public static List<DeviceBarcode_Ex> GetByDevice(ISqlFactory sf, Guid deviceid)
        {
            DeviceBarcode_Ex obj = new DeviceBarcode_Ex();
            obj.SqlFactory = sf;
            obj._DeviceID = new Guid?(deviceid);

            // select * is read by position, so DeviceID and Barcode must stay the first two
            // columns of the table.
            List<DeviceBarcode_Ex> _list = obj.SelectList<DeviceBarcode_Ex>(SelectBy_DeviceID, obj.BuildParams__DeviceID, ReadReader_ALL);

            return _list;
         }

        static string SelectAll = "Select DeviceBarcode.DeviceID, DeviceBarcode.Barcode from DeviceBarcode ";

        static string SelectBy_DeviceID_Barcode = "Select DeviceBarcode.DeviceID, DeviceBarcode.Barcode from DeviceBarcode where DeviceID = @DeviceID  and Barcode = @Barcode ";

        static string SelectBy_DeviceID = "Select * From DeviceBarcode Where DeviceID=@DeviceID";

        /// <summary>
        /// Update and Delete match on both parts, so each affects only one device-barcode pair.
        /// </summary>
        static string pk = "DeviceID = @DeviceID  and Barcode = @Barcode ";

        public DeviceBarcode_Ex()
        {
        }

        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            return list;
        }

        public virtual List<IDbDataParameter> BuildParams__DeviceID_Barcode()
        {
            List<IDbDataParameter> list = new List<IDbDataParameter>();


            IDbDataParameter par_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            SetParameterValue(par_DeviceID, this._DeviceID);
            list.Add(par_DeviceID);

            // The barcode is sent as NVarChar, and the device ID as UniqueIdentifier.
            IDbDataParameter par_Barcode = SqlFactory.CreateParam("@Barcode", SqlDbType.NVarChar);
            SetParameterValue(par_Barcode, this._Barcode);
            list.Add(par_Barcode);

            return list;
        }

        public virtual List<IDbDataParameter> BuildParams__DeviceID()
        {
            List<IDbDataParameter> list = new List<IDbDataParameter>();


            IDbDataParameter par_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            SetParameterValue(par_DeviceID, this._DeviceID);
            list.Add(par_DeviceID);

            return list;
        }

        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }

            // Raises On_Updating, runs the update limited by pk, then raises On_Updated and
            // returns the affected row count; an exception skips On_Updated.
            int rows = Update(null, pk);

            if (On_Updated != null)
            {
                On_Updated();
            }
            return rows;
        }

        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }

            // Delete follows the same order with On_Deleting and On_Deleted.
            int rows = Delete(pk);

            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return rows;
        }

    }
}
