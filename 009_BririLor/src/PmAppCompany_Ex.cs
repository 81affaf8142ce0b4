/*
 * Maps PmAppCompany rows, whose queries here read only the pair CompanyID and AppID. Find looks up
 * one row by both IDs, FindByCompany lists the rows for one company and FindAll lists every row.
 * Each finder sets the search keys on a throwaway instance, whose parameter builder reads them
 * back, and fills results through the positional reader ReadReader_ALL. Update and Delete raise
 * before and after events around the inherited calls and match on both columns through pk.
 */
#region using directives

using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;

using PersistentLib;

#endregion using directives

namespace BririLor
{

    [Serializable]
    public class PmAppCompany_Ex : PmAppCompany
    {
        #region Extended Functions

        // Data mapper extensions

        #region Events delegates and handlers

        public event PersistentLib.UpdateNotification On_Updating;
        /// <summary>
        /// Update and Delete raise these, together with On_Updating, each after a null check.
        /// </summary>
        public event PersistentLib.UpdateNotification On_Updated;
        public event PersistentLib.UpdateNotification On_Deleting;
        public event PersistentLib.UpdateNotification On_Deleted;

        #endregion

        #region SelectAll functions



        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

        public static List<PmAppCompany_Ex> FindAll(ISqlFactory sf)
        {
            PmAppCompany_Ex item_finder = new PmAppCompany_Ex();
            item_finder.SqlFactory = sf;
            // SelectAll has no filter, so BuildParams_ returns an empty list, and each row is
            // filled by position.
            List<PmAppCompany_Ex> the_list = item_finder.SelectList<PmAppCompany_Ex>(SelectAll, item_finder.BuildParams_, ReadReader_ALL);
            return the_list;
        }


        /// <summary>
        /// DataRow counterpart of ReadReader_ALL, reading the same two columns by position.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((PmAppCompany_Ex)item)._CompanyID = (System.Guid?)GetRowValue(row, 0);
            ((PmAppCompany_Ex)item)._AppID = (System.Guid?)GetRowValue(row, 1);
        }
        /// <summary>
        /// Reads ordinal 0 as CompanyID and ordinal 1 as AppID, the order SelectAll lists them in.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            ((PmAppCompany_Ex)item)._CompanyID = (System.Guid?)reader.GetField(0);
            ((PmAppCompany_Ex)item)._AppID = (System.Guid?)reader.GetField(1);
        }
        #endregion

        #region SelectBy_CompanyID_AppID functions

        public virtual void UpdateParams__CompanyID_AppID(PersistentLib.SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            PersistentObject.SetParameterValue(paramlist, "@AppID", _AppID);
        }

        public static PmAppCompany_Ex Find(ISqlFactory sf, System.Guid companyid, System.Guid appid)
        {
            PmAppCompany_Ex item_finder = new PmAppCompany_Ex();
            item_finder.SqlFactory = sf;
            item_finder._CompanyID = companyid;
            item_finder._AppID = appid;
            PmAppCompany_Ex the_item = (PmAppCompany_Ex)item_finder.SelectSingleRow<PmAppCompany_Ex>(SelectBy_CompanyID_AppID, item_finder.BuildParams__CompanyID_AppID, ReadReader_ALL);
            return the_item;
        }

        #endregion


        #region SelectBy_CompanyID functions

        public virtual void UpdateParams__CompanyID(PersistentLib.SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        public static List<PmAppCompany_Ex> FindByCompany(ISqlFactory sf, System.Guid companyid)
        {
            PmAppCompany_Ex item_finder = new PmAppCompany_Ex();
            item_finder.SqlFactory = sf;
            item_finder._CompanyID = companyid;

            // SelectBy_CompanyID uses select *, but ReadReader_ALL reads by position, so this call
            // depends on CompanyID and AppID being the table's first two columns.
            List<PmAppCompany_Ex> the_list = item_finder.SelectList<PmAppCompany_Ex>(SelectBy_CompanyID, item_finder.BuildParams__CompanyID, ReadReader_ALL);
            return the_list;
        }

        #endregion


        #endregion extended functions

        #region SelectAll functions

        /// <summary>
        /// This column order fixes the ordinals ReadReader_ALL uses.
        /// </summary>
        private static string SelectAll =
            "Select PmAppCompany.CompanyID, PmAppCompany.AppID from PmAppCompany "
             ;
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }
        #endregion

        #region SelectBy_CompanyID_AppID functions

        private static string SelectBy_CompanyID_AppID =
            "Select PmAppCompany.CompanyID, PmAppCompany.AppID from PmAppCompany where CompanyID = @CompanyID  and AppID = @AppID "
             ;
        /// <summary>
        /// Builds the two UniqueIdentifier parameters from the instance's _CompanyID and _AppID.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__CompanyID_AppID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _companyid = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_companyid, _CompanyID);
            paramlist.Add(_companyid);

            IDbDataParameter _appid = SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_appid, _AppID);
            paramlist.Add(_appid);

            return paramlist;
        }
        #endregion

        #region SelectBy_CompanyID functions

        private static string SelectBy_CompanyID = "select * from PmAppCompany where CompanyID=@CompanyID";
        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _companyid = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_companyid, _CompanyID);
            paramlist.Add(_companyid);

            return paramlist;
        }
        #endregion

        #region WherePk functions

        // Data mapper extensions

        private static string pk = "CompanyID = @CompanyID  and AppID = @AppID ";

        #endregion

        #region Update functions

        /// <summary>
        /// On_Updating fires before the inherited Update and On_Updated after it, with pk matching
        /// both CompanyID and AppID. If the inherited call throws, On_Updated is not raised.
        /// </summary>
        public override int Update()
        {
            if (this.On_Updating != null) this.On_Updating();

            int res = Update(null, pk);

            if (this.On_Updated != null) this.On_Updated();

            return res;
        }

        #endregion

        #region Delete functions

        /// <summary>
        /// Raises On_Deleting, deletes through the inherited call restricted by pk, raises
        /// On_Deleted, then returns the inherited count.
        /// </summary>
        public override int Delete()
        {

            if (this.On_Deleting != null) this.On_Deleting();

            int res = Delete(pk);

            if (this.On_Deleted != null) this.On_Deleted();

            return res;

        }
        #endregion

    }

}
