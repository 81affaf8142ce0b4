using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// One selection of a preset (SensorSelItem row): _ItemID is a sensor or a sensor group,
    /// as _Type tells.
    /// </summary>
    [Serializable]
    public class SensorSelItem_Ex : SensorSelItem
    {
        /// <summary>
        /// The values stored in _Type.
        /// </summary>
        public enum ItemType : short
        {
            sensor = 0,
            group = 1
        }

        public override object RowID { get { return _ID; } }

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// Key condition for Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";

        /// <summary>
        /// The finders select every column of the table, so the row is read by column name
        /// through the record's own reader.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((SensorSelItem)item).ReadReader(item, reader);
        }

        private static string SelectBy_SensorSelID = "select * from SensorSelItem where SensorSelID=@SensorSelID";

        public static List<SensorSelItem_Ex> FindBySel(ISqlFactory sf, int sensorselid)
        {
            SensorSelItem_Ex item = new SensorSelItem_Ex();
            item.SqlFactory = sf;
            item._SensorSelID = sensorselid;
            return item.SelectList<SensorSelItem_Ex>(SelectBy_SensorSelID, item.BuildParams__SensorSelID, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams__SensorSelID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter SensorSelID_param = SqlFactory.CreateParam("@SensorSelID", SqlDbType.Int);
            SetParameterValue(SensorSelID_param, _SensorSelID);
            paramlist.Add(SensorSelID_param);
            return paramlist;
        }

        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int count = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return count;
        }

        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            int count = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return count;
        }
    }
}
