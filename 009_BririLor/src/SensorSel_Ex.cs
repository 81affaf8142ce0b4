using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// A saved preset of sensor and group selections of one company (SensorSel row); its items
    /// are SensorSelItem rows. The name is unique per company.
    /// </summary>
    [Serializable]
    public class SensorSel_Ex : SensorSel
    {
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
            ((SensorSel)item).ReadReader(item, reader);
        }

        private static string SelectBy_CompanyID = "select * from SensorSel where CompanyID=@CompanyID";
        private static string SelectBy_CompanyID_Name = "select * from SensorSel where CompanyID=@CompanyID and Name=@Name";

        public static List<SensorSel_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            SensorSel_Ex item = new SensorSel_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            return item.SelectList<SensorSel_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
        }

        /// <summary>
        /// The preset of the company with this name, or null.
        /// </summary>
        public static SensorSel_Ex FindByName(ISqlFactory sf, Guid companyid, string name)
        {
            SensorSel_Ex item = new SensorSel_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            item._Name = name;
            return item.SelectSingleRow<SensorSel_Ex>(SelectBy_CompanyID_Name, item.BuildParams__CompanyID_Name, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param, _CompanyID);
            paramlist.Add(CompanyID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID_Name()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param, _CompanyID);
            paramlist.Add(CompanyID_param);
            IDbDataParameter Name_param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            SetParameterValue(Name_param, _Name);
            paramlist.Add(Name_param);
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
