/*
 * Extends a PmUser row with a company and country fetched on first read, three finders, and Update
 * and Delete that raise events around the write. Each finder makes a blank item and sets its
 * SqlFactory and the key field before selecting. The select calls the matching BuildParams method,
 * which reads that field and creates the parameter through that factory. Found rows are filled by
 * ReadReader_ALL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// A user of the central application (PmUser row), with the company and country it belongs
    /// to and the state of its removal on the users screen.
    /// </summary>
    [Serializable]
    public class PmUser_Ex : PmUser
    {
        /// <summary>
        /// Set while the user is being deleted.
        /// </summary>
        [XmlIgnore]
        public bool _DeletingUser
        {
            get { return _p_DeletingUser; }
            // Raising the change notice lets a bound screen show or hide its busy state while the
            // delete runs.
            set { _p_DeletingUser = value; SendPropertyChanged("_DeletingUser"); }
        }
        private bool _p_DeletingUser;

        /// <summary>
        /// Read on first use from _CompanyID.
        /// </summary>
        [XmlIgnore]
        public Company_Ex _Company
        {
            get
            {
                // The lookup runs only when nothing is cached, the user has a company and a
                // factory is set. A user made without a factory gets null, and a lookup that
                // yields null is tried again on the next read.
                if (_p_Company == null && _CompanyID.HasValue && SqlFactory != null)
                {
                    _p_Company = Company_Ex.Find(SqlFactory, _CompanyID.Value);
                }
                return _p_Company;
            }
            // Setting null clears the cache, so the next read looks the company up again from
            // _CompanyID.
            set { _p_Company = value; SendPropertyChanged("_Company"); }
        }
        private Company_Ex _p_Company;

        /// <summary>
        /// Read on first use from _CountryID.
        /// </summary>
        [XmlIgnore]
        public Country_Ex _Country
        {
            get
            {
                // Works like _Company: no country id or no factory gives null, and an empty result
                // is looked up again on the next read.
                if (_p_Country == null && _CountryID.HasValue && SqlFactory != null)
                {
                    _p_Country = Country_Ex.Find(SqlFactory, _CountryID.Value);
                }
                return _p_Country;
            }
            set { _p_Country = value; SendPropertyChanged("_Country"); }
        }
        private Country_Ex _p_Country;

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
            ((PmUser)item).ReadReader(item, reader);
        }

        /// <summary>
        /// Each query's parameter is filled by the BuildParams method of the same name, from the
        /// probe item's field.
        /// </summary>
        private static string SelectBy_ID = "select * from PmUser where ID=@ID";
        private static string SelectBy_UserName = "select * from PmUser where UserName=@UserName";
        private static string SelectBy_CompanyID = "select * from PmUser where CompanyID=@CompanyID";

        /// <summary>
        /// BuildParams__ID reads _ID and SqlFactory, so both are set on the probe item before the
        /// select.
        /// </summary>
        public static PmUser_Ex Find(ISqlFactory sf, Guid id)
        {
            PmUser_Ex item = new PmUser_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            return item.SelectSingleRow<PmUser_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
        }

        public static PmUser_Ex FindByUserName(ISqlFactory sf, string username)
        {
            PmUser_Ex item = new PmUser_Ex();
            item.SqlFactory = sf;
            item._UserName = username;
            return item.SelectSingleRow<PmUser_Ex>(SelectBy_UserName, item.BuildParams__UserName, ReadReader_ALL);
        }

        /// <summary>
        /// CompanyID is compared with =, so users whose CompanyID is null never match.
        /// </summary>
        public static List<PmUser_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            PmUser_Ex item = new PmUser_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            return item.SelectList<PmUser_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams__UserName()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            // The user name is sent as NVarChar, while the other keys are sent as
            // UniqueIdentifier.
            IDbDataParameter UserName_param = SqlFactory.CreateParam("@UserName", SqlDbType.NVarChar);
            SetParameterValue(UserName_param, _UserName);
            paramlist.Add(UserName_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param, _CompanyID);
            paramlist.Add(CompanyID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }

        /// <summary>
        /// On_Updating fires before the write and On_Updated after it. If the write throws,
        /// On_Updated is not raised. The count comes from the base Update keyed by pk.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int count = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return count;
        }

        /// <summary>
        /// Same order as Update: On_Deleting fires before the row is removed by pk and On_Deleted
        /// after, and a failed delete raises no On_Deleted.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            int count = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return count;
        }
    }
}
