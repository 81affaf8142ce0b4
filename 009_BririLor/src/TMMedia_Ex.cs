/*
 * Extends the TMMedia record with static lookups and deletes against the TMMedia table, built on
 * the base class's SelectList and SelectSingleRow helpers. Each static method creates a temporary
 * instance and gives it the ISqlFactory. It copies the key values into that instance's fields,
 * then passes a SQL string, one of the instance's BuildParams methods and ReadReader_ALL. The
 * builder reads the fields back into typed parameters, and ReadReader_ALL fills each result by
 * column position. DeleteByTeachMeCateg and DeleteByTeachMe pass Delete statements to
 * SelectSingleRow and return whatever it yields. Update and Delete wrap the base calls with the pk
 * clause and raise events before and after.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;
using PersistentLib;


namespace BririLor
{
    [Serializable]
    public class TMMedia_Ex : TMMedia
    {


        /// <summary>
        /// Backing field for _FileName; the getter overwrites it on every read, so a value assigned
        /// through the setter lasts only until the next get.
        /// </summary>
        private string _p_FileName = null;
        private bool _p_IsNew = false;
        /// <summary>
        /// Excluded from XML serialization; the setter raises SendPropertyChanged on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        [XmlIgnore]
        public bool _IsNew { get { return _p_IsNew; } set { _p_IsNew = value; SendPropertyChanged("_IsNew"); } }
        private bool _p_HasChanged = false;
        [XmlIgnore]
        public bool _HasChanged { get { return _p_HasChanged; } set { _p_HasChanged = value; SendPropertyChanged("_HasChanged"); } }
        /// <summary>
        /// Exposes the Guid primary key as the row identity used by the base persistence class.
        /// </summary>
        public override object RowID { get { return _ID; } }

        /// <summary>
        /// Raised only when a handler is attached; Update raises the first pair and Delete the
        /// second, one before and one after the base call.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;


        #region FindAll

        /// <summary>
        /// Empty because SelectAll takes no parameters.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        public static List<TMMedia_Ex> FindAll(ISqlFactory sf)
        {

            TMMedia_Ex x = new TMMedia_Ex();
            x.SqlFactory = sf;

            // BuildParams_ returns an empty list, so the query runs unfiltered and returns every
            // row.
            List<TMMedia_Ex> items = x.SelectList<TMMedia_Ex>(SelectAll, x.BuildParams_, ReadReader_ALL);

            return items;
        }



        /// <summary>
        /// Positions 0 to 9 follow the column order of SelectAll and SelectBy_ID, so a reordered
        /// column list must be mirrored here.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((TMMedia_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
            ((TMMedia_Ex)item)._TeachMeID = (Guid?)GetRowValue(row, 1);
            ((TMMedia_Ex)item)._TMCategID = (Guid?)GetRowValue(row, 2);
            ((TMMedia_Ex)item)._CompanyID = (Guid?)GetRowValue(row, 3);
            ((TMMedia_Ex)item)._Name = (String)GetRowValue(row, 4);
            ((TMMedia_Ex)item)._Description = (String)GetRowValue(row, 5);
            ((TMMedia_Ex)item)._Path = (String)GetRowValue(row, 6);
            ((TMMedia_Ex)item)._Hash = (String)GetRowValue(row, 7);
            ((TMMedia_Ex)item)._Type = (Byte?)GetRowValue(row, 8);
            ((TMMedia_Ex)item)._No = (Int16?)GetRowValue(row, 9);
        }



        /// <summary>
        /// Every finder here uses this reader. For the Select * statements, the positions rely on
        /// the table's own column order matching the order listed in SelectAll.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((TMMedia_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((TMMedia_Ex)item)._TeachMeID = (Guid?)reader.GetField(1);
            ((TMMedia_Ex)item)._TMCategID = (Guid?)reader.GetField(2);
            ((TMMedia_Ex)item)._CompanyID = (Guid?)reader.GetField(3);
            ((TMMedia_Ex)item)._Name = (String)reader.GetField(4);
            ((TMMedia_Ex)item)._Description = (String)reader.GetField(5);
            ((TMMedia_Ex)item)._Path = (String)reader.GetField(6);
            ((TMMedia_Ex)item)._Hash = (String)reader.GetField(7);
            ((TMMedia_Ex)item)._Type = (Byte?)reader.GetField(8);
            ((TMMedia_Ex)item)._No = (Int16?)reader.GetField(9);
        }



        #endregion


        #region Find_ID

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {

            SetParameterValue(paramlist, "@ID", this._ID);
        }


        public static TMMedia_Ex Find(ISqlFactory sf, Guid id)
        {

            TMMedia_Ex x = new TMMedia_Ex();
            x.SqlFactory = sf;
            x._ID = id;
            TMMedia_Ex item = x.SelectSingleRow<TMMedia_Ex>(SelectBy_ID, x.BuildParams__ID, ReadReader_ALL);
            return item;
        }


        #endregion


        #region DeleteByTeachMeCateg_TeachMeID_TMCategID

        public virtual void UpdateParams__TeachMeID_TMCategID(SqlParamDictionary paramlist)
        {

            SetParameterValue(paramlist, "@TeachMeID", this._TeachMeID);
            SetParameterValue(paramlist, "@TMCategID", this._TMCategID);
        }


        /// <summary>
        /// Runs SelectBy_TeachMeID_TMCategID, which is a Delete statement, through SelectSingleRow,
        /// and returns that helper's result.
        /// </summary>
        public static TMMedia_Ex DeleteByTeachMeCateg(ISqlFactory sf, Guid teachmeid, Guid tmcategid)
        {

            TMMedia_Ex x = new TMMedia_Ex();
            x.SqlFactory = sf;
            x._TeachMeID = teachmeid;
            x._TMCategID = tmcategid;
            TMMedia_Ex item = x.SelectSingleRow<TMMedia_Ex>(SelectBy_TeachMeID_TMCategID, x.BuildParams__TeachMeID_TMCategID, ReadReader_ALL);
            return item;
        }


        #endregion


        #region DeleteByTeachMe_TeachMeID

        public virtual void UpdateParams__TeachMeID(SqlParamDictionary paramlist)
        {

            SetParameterValue(paramlist, "@TeachMeID", this._TeachMeID);
        }


        public static List<TMMedia_Ex> FindByTeachMe(ISqlFactory sf, Guid teachmeid)
        {

            TMMedia_Ex x = new TMMedia_Ex();
            x.SqlFactory = sf;
            x._TeachMeID = teachmeid;
            List<TMMedia_Ex> items = x.SelectList<TMMedia_Ex>(SelectBy_TeachMeID, x.BuildParams__TeachMeID, ReadReader_ALL);
            return items;
        }


        /// <summary>
        /// Uses the Select form of the two-key query (SelectBy_TeachMeID_TMCategID2), not the
        /// Delete form used by DeleteByTeachMeCateg, while sharing its parameter builder.
        /// </summary>
        public static List<TMMedia_Ex> FindByTeachMeCateg(ISqlFactory sf, Guid teachmeid, Guid tmcategid)
        {

            TMMedia_Ex x = new TMMedia_Ex();
            x.SqlFactory = sf;
            x._TeachMeID = teachmeid;
            x._TMCategID = tmcategid;

            List<TMMedia_Ex> items = x.SelectList<TMMedia_Ex>(SelectBy_TeachMeID_TMCategID2, x.BuildParams__TeachMeID_TMCategID, ReadReader_ALL);
            return items;
        }


        public static TMMedia_Ex DeleteByTeachMe(ISqlFactory sf, Guid teachmeid)
        {

            TMMedia_Ex x = new TMMedia_Ex();
            x.SqlFactory = sf;
            x._TeachMeID = teachmeid;
            TMMedia_Ex item = x.SelectSingleRow<TMMedia_Ex>(SelectBy_TeachMeID2, x.BuildParams__TeachMeID, ReadReader_ALL);
            return item;
        }


        #endregion


        /// <summary>
        /// Returns a fresh empty list on each call, for queries without placeholders.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {

            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {

            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter p = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, this._ID);
            paramlist.Add(p);

            return paramlist;
        }

        /// <summary>
        /// Shared by DeleteByTeachMeCateg and FindByTeachMeCateg; both placeholders in their SQL
        /// must match these names.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__TeachMeID_TMCategID()
        {

            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter p = SqlFactory.CreateParam("@TeachMeID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, this._TeachMeID);
            paramlist.Add(p);
            IDbDataParameter _TMCategID = SqlFactory.CreateParam("@TMCategID", SqlDbType.UniqueIdentifier);
            SetParameterValue(_TMCategID, this._TMCategID);
            paramlist.Add(_TMCategID);

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__TeachMeID()
        {

            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter p = SqlFactory.CreateParam("@TeachMeID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, this._TeachMeID);
            paramlist.Add(p);

            return paramlist;
        }



        #region Update

        public override int Update()
        {

            if (On_Updating != null)
            {

                On_Updating();
            }

            // Base update restricted by the pk clause, so only the row whose ID equals @ID is
            // targeted.
            int result = Update(null, pk);


            // If the base call throws, On_Updated is not raised.
            if (On_Updated != null)
            {
                On_Updated();
            }

            return result;
        }
        #endregion


        #region Delete

        public override int Delete()
        {

            if (On_Deleting != null)
            {

                On_Deleting();
            }

            // If the base call throws, On_Deleted is not raised.
            int result = Delete(pk);

            if (On_Deleted != null)
            {

                On_Deleted();
            }

            return result;
        }
        #endregion


        #region INTERNAL Properties
        [XmlIgnore]
        public string _FileName
        {
            get
            {
                // Takes the text after the last '/', for example "media/video/intro.mp4" gives
                // "intro.mp4". A path without '/' is returned whole, and a null _Path throws.
                _p_FileName = _Path.Split('/').Last();
                return _p_FileName;
            }
            set
            {
                _p_FileName = value;
            }
        }
        #endregion


        #region Master Detail


        #endregion


        #region SQL Statements

        /// <summary>
        /// The explicit column list fixes the ten positions that ReadReader_ALL and ParseRow_ALL
        /// read.
        /// </summary>
        static string SelectAll = "Select TMMedia.ID, TMMedia.TeachMeID, TMMedia.TMCategID, TMMedia.CompanyID, TMMedia.Name, TMMedia.Description, TMMedia.Path, TMMedia.Hash, TMMedia.Type, TMMedia.No from TMMedia ";

        static string SelectBy_ID = "Select TMMedia.ID, TMMedia.TeachMeID, TMMedia.TMCategID, TMMedia.CompanyID, TMMedia.Name, TMMedia.Description, TMMedia.Path, TMMedia.Hash, TMMedia.Type, TMMedia.No from TMMedia where ID = @ID ";


        /// <summary>
        /// Despite the Select prefix in its name, this text deletes every row matching both keys.
        /// </summary>
        static string SelectBy_TeachMeID_TMCategID = "Delete TMMedia where TeachMeID=@TeachMeID and TMCategID=@TMCategID";

        static string SelectBy_TeachMeID = "Select * from TMMedia where TeachMeID=@TeachMeID";

        static string SelectBy_TeachMeID_TMCategID2 = "Select * from TMMedia where TeachMeID=@TeachMeID and TMCategID=@TMCategID";

        /// <summary>
        /// Deletes every row for the given TeachMeID.
        /// </summary>
        static string SelectBy_TeachMeID2 = "Delete TMMedia where TeachMeID=@TeachMeID";

        #endregion


        #region PK

        static string pk = "ID = @ID ";

        #endregion
    }
}
