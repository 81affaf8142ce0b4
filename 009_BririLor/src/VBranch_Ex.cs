/*
 * Maps rows of the VBranch view onto VBranch_Ex objects and wraps update and delete with
 * notification events. Each finder builds a throwaway instance and stores the ISqlFactory and the
 * lookup keys in its fields. It then hands the base class a SQL string, a ParamsBuilder bound to
 * one of the BuildParams methods, and ReadReader_ALL as the row handler. The builders read the
 * keys back from those fields, so the fields must be set before the select call runs.
 * ReadReader_ALL fills fields by column position, which ties it to the order of the select lists.
 */
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace BririLor
{
    [Serializable()]
    public class VBranch_Ex : VBranch {

        /// <summary>
        /// The row identity given to the base class is the ID key, so it is null while _ID has not
        /// been set.
        /// </summary>
        public override object RowID {
            get { return _ID; }
        }
        /// <summary>
        /// Update and Delete raise these around the base call, and skip them when nothing is
        /// subscribed.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// Empty because the unfiltered select has no parameters to refresh.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist) {}
        /// <summary>
        /// The column order here fixes positions 0 to 25 used by ReadReader_ALL and ParseRow_ALL,
        /// so adding or moving a column means changing both methods too.
        /// </summary>
        private static string SelectAll = "Select VBranch.SubscriptionID, VBranch.Start, VBranch.Finish, VBranch.No, VBranch.Type, VBranch.NextSubscriptionID, VBranch.NextFinish, VBranch.NextStart, VBranch.NextNo, VBranch.NextType, VBranch.ID, VBranch.Name, VBranch.CountryID, VBranch.CategoryID, VBranch.ManagerName, VBranch.Email, VBranch.CompanyID, VBranch.HasFP, VBranch.Phone, VBranch.Mobile, VBranch.Address, VBranch.City, VBranch.Latitude, VBranch.PostalCode, VBranch.Longitude, VBranch.Code from VBranch ";

        /// <summary>
        /// The instance only carries the factory and supplies BuildParams_, which returns an empty
        /// list because SelectAll has no placeholders.
        /// </summary>
        public static List<VBranch_Ex> FindAll(ISqlFactory sf) {
            VBranch_Ex obj = new VBranch_Ex();
            obj.SqlFactory = sf;
            List<VBranch_Ex> list = obj.SelectList<VBranch_Ex>(SelectAll, new ParamsBuilder(obj.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return list;
        }

        /// <summary>
        /// Does the same mapping as ReadReader_ALL but from a DataRow. Each value is unboxed
        /// straight into a nullable field, so the column at each position must match its cast; for
        /// example, position 1 must hold a DateTime for _Start.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row) {
            ((VBranch_Ex)item)._SubscriptionID =  (int?) GetRowValue(row, 0);
            ((VBranch_Ex)item)._Start =  (DateTime?) GetRowValue(row, 1);
            ((VBranch_Ex)item)._Finish =  (DateTime?) GetRowValue(row, 2);
            ((VBranch_Ex)item)._No =  (int?) GetRowValue(row, 3);
            ((VBranch_Ex)item)._Type =  (string) GetRowValue(row, 4);
            ((VBranch_Ex)item)._NextSubscriptionID =  (int?) GetRowValue(row, 5);
            ((VBranch_Ex)item)._NextFinish =  (DateTime?) GetRowValue(row, 6);
            ((VBranch_Ex)item)._NextStart =  (DateTime?) GetRowValue(row, 7);
            ((VBranch_Ex)item)._NextNo =  (int?) GetRowValue(row, 8);
            ((VBranch_Ex)item)._NextType =  (string) GetRowValue(row, 9);
            ((VBranch_Ex)item)._ID =  (Guid?) GetRowValue(row, 10);
            ((VBranch_Ex)item)._Name =  (string) GetRowValue(row, 11);
            ((VBranch_Ex)item)._CountryID =  (Guid?) GetRowValue(row, 12);
            ((VBranch_Ex)item)._CategoryID =  (Guid?) GetRowValue(row, 13);
            ((VBranch_Ex)item)._ManagerName =  (string) GetRowValue(row, 14);
            ((VBranch_Ex)item)._Email =  (string) GetRowValue(row, 15);
            ((VBranch_Ex)item)._CompanyID =  (Guid?) GetRowValue(row, 16);
            ((VBranch_Ex)item)._HasFP =  (bool?) GetRowValue(row, 17);
            ((VBranch_Ex)item)._Phone =  (string) GetRowValue(row, 18);
            ((VBranch_Ex)item)._Mobile =  (string) GetRowValue(row, 19);
            ((VBranch_Ex)item)._Address =  (string) GetRowValue(row, 20);
            ((VBranch_Ex)item)._City =  (string) GetRowValue(row, 21);
            ((VBranch_Ex)item)._Latitude =  (string) GetRowValue(row, 22);
            ((VBranch_Ex)item)._PostalCode =  (string) GetRowValue(row, 23);
            ((VBranch_Ex)item)._Longitude =  (string) GetRowValue(row, 24);
            ((VBranch_Ex)item)._Code =  (string) GetRowValue(row, 25);
        }

        /// <summary>
        /// This static handler receives the target item, so one delegate serves every finder in
        /// this class.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) {
            ((VBranch_Ex)item)._SubscriptionID =  (int?) reader.GetField(0);
            ((VBranch_Ex)item)._Start =  (DateTime?) reader.GetField(1);
            ((VBranch_Ex)item)._Finish =  (DateTime?) reader.GetField(2);
            ((VBranch_Ex)item)._No =  (int?) reader.GetField(3);
            ((VBranch_Ex)item)._Type =  (string) reader.GetField(4);
            ((VBranch_Ex)item)._NextSubscriptionID =  (int?) reader.GetField(5);
            ((VBranch_Ex)item)._NextFinish =  (DateTime?) reader.GetField(6);
            ((VBranch_Ex)item)._NextStart =  (DateTime?) reader.GetField(7);
            ((VBranch_Ex)item)._NextNo =  (int?) reader.GetField(8);
            ((VBranch_Ex)item)._NextType =  (string) reader.GetField(9);
            ((VBranch_Ex)item)._ID =  (Guid?) reader.GetField(10);
            ((VBranch_Ex)item)._Name =  (string) reader.GetField(11);
            ((VBranch_Ex)item)._CountryID =  (Guid?) reader.GetField(12);
            ((VBranch_Ex)item)._CategoryID =  (Guid?) reader.GetField(13);
            ((VBranch_Ex)item)._ManagerName =  (string) reader.GetField(14);
            ((VBranch_Ex)item)._Email =  (string) reader.GetField(15);
            ((VBranch_Ex)item)._CompanyID =  (Guid?) reader.GetField(16);
            ((VBranch_Ex)item)._HasFP =  (bool?) reader.GetField(17);
            ((VBranch_Ex)item)._Phone =  (string) reader.GetField(18);
            ((VBranch_Ex)item)._Mobile =  (string) reader.GetField(19);
            ((VBranch_Ex)item)._Address =  (string) reader.GetField(20);
            ((VBranch_Ex)item)._City =  (string) reader.GetField(21);
            ((VBranch_Ex)item)._Latitude =  (string) reader.GetField(22);
            ((VBranch_Ex)item)._PostalCode =  (string) reader.GetField(23);
            ((VBranch_Ex)item)._Longitude =  (string) reader.GetField(24);
            ((VBranch_Ex)item)._Code =  (string) reader.GetField(25);
        }
        /// <summary>
        /// Uses the same column list as SelectAll, filtered on the key, so the ReadReader_ALL
        /// positions still line up.
        /// </summary>
        private static string SelectBy_ID = "Select VBranch.SubscriptionID, VBranch.Start, VBranch.Finish, VBranch.No, VBranch.Type, VBranch.NextSubscriptionID, VBranch.NextFinish, VBranch.NextStart, VBranch.NextNo, VBranch.NextType, VBranch.ID, VBranch.Name, VBranch.CountryID, VBranch.CategoryID, VBranch.ManagerName, VBranch.Email, VBranch.CompanyID, VBranch.HasFP, VBranch.Phone, VBranch.Mobile, VBranch.Address, VBranch.City, VBranch.Latitude, VBranch.PostalCode, VBranch.Longitude, VBranch.Code from VBranch where ID = @ID ";

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist) {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        public static VBranch_Ex Find(ISqlFactory sf, Guid id) {
            VBranch_Ex obj = new VBranch_Ex();
            obj.SqlFactory = sf;
            obj._ID = id;
            VBranch_Ex item = obj.SelectSingleRow<VBranch_Ex>(SelectBy_ID, new ParamsBuilder(obj.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
            return item;
        }
        /// <summary>
        /// Selects every column of the view with *, so the positional reads in ReadReader_ALL rely
        /// on the view's own column order matching that of SelectAll.
        /// </summary>
        private static string SelectBy_CompanyID = "Select * from VBranch Where CompanyID=@CompanyID";

        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist) {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// The company key is held in _CompanyID only so that BuildParams__CompanyID can read it
        /// when the select runs.
        /// </summary>
        public static List<VBranch_Ex> FindByCompany(ISqlFactory sf, Guid companyid) {
            VBranch_Ex obj = new VBranch_Ex();
            obj.SqlFactory = sf;
            obj._CompanyID = companyid;
            List<VBranch_Ex> list =  obj.SelectList<VBranch_Ex>(SelectBy_CompanyID, new ParamsBuilder(obj.BuildParams__CompanyID), new ReaderHandler(ReadReader_ALL));
            return list;
        }
        /// <summary>
        /// Key condition passed to the base Update and Delete to pick the row by its ID.
        /// </summary>
        private static string pk = "ID = @ID ";
        public virtual List<IDbDataParameter> BuildParams_() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();

            return list;
        }

        public virtual List<IDbDataParameter> BuildParams__ID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();

            // The parameter is typed UniqueIdentifier to match the Guid key, and SetParameterValue
            // then copies in _ID, which Find set just before.
            IDbDataParameter p_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p_ID, _ID);
            list.Add(p_ID);

            return list;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();

            IDbDataParameter p_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p_CompanyID, _CompanyID);
            list.Add(p_CompanyID);

            return list;
        }

        /// <summary>
        /// On_Updating runs before the base write and On_Updated after it. If the base Update
        /// throws, On_Updated is not raised and the exception passes to the caller.
        /// </summary>
        public override int Update () {
            if (On_Updating != null) { On_Updating(); }
            int result = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return result;
        }

        /// <summary>
        /// Follows the same pattern as Update: On_Deleted runs only after the base Delete returns,
        /// and its count is returned unchanged.
        /// </summary>
        public override int Delete () {
            if (On_Deleting != null) { On_Deleting(); }
            int result = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return result;
        }
    }
}
