/*
 * Reads rows of the CompanyAppVersion table into CompanyAppVersion_Ex objects, keyed by company ID
 * plus app code, and raises notification events around updates and deletes. Each static finder
 * builds a throwaway instance that carries the SQL factory and the key values. It then hands the
 * base SelectList or SelectSingleRow a query string, a parameter-building delegate bound to that
 * instance, and ReadReader_ALL to fill each result. The parameter names built here and the pk
 * clause must stay in step with the @CompanyID and @AppCode placeholders in the queries.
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

    public partial class CompanyAppVersion_Ex : CompanyAppVersion
    {
        /// <summary>
        /// Backing fields for two values that ReadReader_ALL does not fill, so they stay null until
        /// something assigns them.
        /// </summary>
        private ApplicationVersion_Ex _p_MyAndroidAppVersion;
        private string _p_CompanyTitle;
        
        /// <summary>
        /// XmlIgnore keeps both extra properties out of XmlSerializer output, and each setter
        /// raises a change notification named after its property.
        /// </summary>
        [XmlIgnore]
        public ApplicationVersion_Ex _MyAndroidAppVersion
        {
            get
            {
                return _p_MyAndroidAppVersion;
            }
            set
            {
                _p_MyAndroidAppVersion = value;
                this.SendPropertyChanged("_MyAndroidAppVersion");
            }
        }


        [XmlIgnore]
        public string _CompanyTitle
        {
            get
            {
                return _p_CompanyTitle;
            }
            set
            {
                _p_CompanyTitle = value;
                this.SendPropertyChanged("_CompanyTitle");
            }
        }
    }

    // ---------------------------------------------------
    // Extensions
    // ---------------------------------------------------

    public partial class CompanyAppVersion_Ex : CompanyAppVersion
    {

        /// <summary>
        /// Raised with no arguments just before and just after the overridden Update and Delete run
        /// their SQL; if that call throws, the matching after-event is not raised.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;


        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }


        /// <summary>
        /// BuildParams_ returns an empty list, which suits SelectAll because it has no
        /// placeholders; ReadReader_ALL fills each returned item.
        /// </summary>
        public static List<CompanyAppVersion_Ex> FindAll(ISqlFactory sf)
        {

            CompanyAppVersion_Ex temp = new CompanyAppVersion_Ex();
            temp.SqlFactory = sf;
            List<CompanyAppVersion_Ex> list = temp.SelectList<CompanyAppVersion_Ex>(SelectAll, new ParamsBuilder(temp.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return list;
        }



        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((CompanyAppVersion_Ex)item)._CompanyID = (Guid?)PersistentObject.GetRowValue(row, 0);
            ((CompanyAppVersion_Ex)item)._AppVersionID = (Guid?)PersistentObject.GetRowValue(row, 1);
            ((CompanyAppVersion_Ex)item)._AppCode = (int?)PersistentObject.GetRowValue(row, 2);
            ((CompanyAppVersion_Ex)item)._Timestamp = (DateTime?)PersistentObject.GetRowValue(row, 3);
        }


        /// <summary>
        /// Fields are mapped by ordinal, so the select strings must keep the column order
        /// CompanyID, AppVersionID, AppCode, Timestamp.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((CompanyAppVersion_Ex)item)._CompanyID = (Guid?)reader.GetField(0);
            ((CompanyAppVersion_Ex)item)._AppVersionID = (Guid?)reader.GetField(1);
            ((CompanyAppVersion_Ex)item)._AppCode = (int?)reader.GetField(2);
            ((CompanyAppVersion_Ex)item)._Timestamp = (DateTime?)reader.GetField(3);
        }

        

        /// <summary>
        /// Writes the two key values into an existing parameter dictionary by name, using the same
        /// names as the pk clause.
        /// </summary>
        public virtual void UpdateParams__CompanyID_AppCode(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            SetParameterValue(paramlist, "@AppCode", _AppCode);
        }

        /// <summary>
        /// The keys are stored on the temporary instance before the query because
        /// BuildParams__CompanyID_AppCode reads them from that instance's fields when it builds the
        /// parameters.
        /// </summary>
        public static CompanyAppVersion_Ex Find(ISqlFactory sf, Guid companyid, int appcode)
        {

            CompanyAppVersion_Ex temp = new CompanyAppVersion_Ex();
            temp.SqlFactory = sf;

            temp._CompanyID = companyid;
            temp._AppCode = appcode;

            CompanyAppVersion_Ex item = temp.SelectSingleRow<CompanyAppVersion_Ex>(SelectBy_CompanyID_AppCode, new ParamsBuilder(temp.BuildParams__CompanyID_AppCode), new ReaderHandler(ReadReader_ALL));
            return item;
        }



        /// <summary>
        /// Columns are listed in the order ReadReader_ALL expects.
        /// </summary>
        private static string SelectAll = "Select CompanyAppVersion.CompanyID, CompanyAppVersion.AppVersionID, CompanyAppVersion.AppCode, CompanyAppVersion.Timestamp from CompanyAppVersion ";
        private static string SelectBy_CompanyID_AppCode = "Select CompanyAppVersion.CompanyID, CompanyAppVersion.AppVersionID, CompanyAppVersion.AppCode, CompanyAppVersion.Timestamp from CompanyAppVersion where CompanyID = @CompanyID  and AppCode = @AppCode ";
        /// <summary>
        /// Select * is read by position through ReadReader_ALL, so the table's own column order
        /// must match the four fields.
        /// </summary>
        private static string SelectBy_CompanyID_AppCode2 = "Select * from CompanyAppVersion Where CompanyID=@CompanyID and AppCode=@AppCode";


        /// <summary>
        /// Uses the same keys and parameters as Find, but runs the Select * variant of the query.
        /// </summary>
        public static CompanyAppVersion_Ex FindByCompanyApp(ISqlFactory sf, Guid companyid, int appcode)
        {

            CompanyAppVersion_Ex temp = new CompanyAppVersion_Ex();
            temp.SqlFactory = sf;

            temp._CompanyID = companyid;
            temp._AppCode = appcode;

            CompanyAppVersion_Ex item = temp.SelectSingleRow<CompanyAppVersion_Ex>(SelectBy_CompanyID_AppCode2, new ParamsBuilder(temp.BuildParams__CompanyID_AppCode), new ReaderHandler(ReadReader_ALL));
            return item;
        }


        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            return paramlist;
        }
        

        public virtual List<IDbDataParameter> BuildParams__CompanyID_AppCode()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();


            IDbDataParameter with_1 = ((IDbDataParameter)this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier));
            SetParameterValue(with_1, _CompanyID);
            paramlist.Add(with_1);


            IDbDataParameter with_2 = ((IDbDataParameter)this.SqlFactory.CreateParam("@AppCode", SqlDbType.Int));
            SetParameterValue(with_2, _AppCode);
            paramlist.Add(with_2);


            return paramlist;
        }


        /// <summary>
        /// The pk clause limits the update to the row whose CompanyID and AppCode match this
        /// object.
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
        /// This where clause is shared by Update and Delete, and its placeholder names match those
        /// built by BuildParams__CompanyID_AppCode.
        /// </summary>
        private static string pk = "CompanyID = @CompanyID  and AppCode = @AppCode ";
    }
}
