/*
 * Maps PlayMeCateg rows to objects and adds two values, PlayMeID and No, that the
 * SelectBy_PlayMeID query takes from the PlayMeCategPlayMe link table. Each static finder creates
 * a throwaway instance, gives it the ISqlFactory and the key to search on, then passes a SQL
 * string, a parameter builder bound to that instance and a row reader to the inherited SelectList
 * or SelectSingleRow. The parameter builders read the key back from the instance fields, so the
 * finder must set the key before the select runs. Update and Delete raise a before event and an
 * after event around the inherited call, and both use the ID-only where clause kept in pk.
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
    public class PlayMeCateg_Ex : PlayMeCateg
    {
        #region Extended Functions

        // Data mapper extensions
        protected Nullable<System.Guid> _p_playmeid;
        /// <summary>
        /// Backing stores for the two link-table values. Both are nullable, and ReadReader_ALL
        /// never sets them, so a category loaded by FindAll, Find or FindByCompany leaves them
        /// null.
        /// </summary>
        protected Nullable<System.Int32> _p_no;

        /// <summary>
        /// The setter calls SendPropertyChanging with the new value before storing it and
        /// SendPropertyChanged after, so listeners see both the pending change and the completed
        /// one.
        /// </summary>
        public virtual Nullable<System.Guid> _PlayMeID
        {
            get { return _p_playmeid; }
            set
            {
                SendPropertyChanging("_PlayMeID", value);
                _p_playmeid = value;
                SendPropertyChanged("_PlayMeID");
            }
        }

        public virtual Nullable<System.Int32> _No
        {
            get { return _p_no; }
            set
            {
                SendPropertyChanging("_No", value);
                _p_no = value;
                SendPropertyChanged("_No");
            }
        }


        /// <summary>
        /// Gives _ID as the row's identity, the same column that the pk where clause matches in
        /// Update and Delete.
        /// </summary>
        public override object RowID
        {
            get { return _ID; }
        }

        #region Events delegates and handlers

        /// <summary>
        /// Update and Delete raise these without arguments and check each for null first, so having
        /// no subscribers is allowed.
        /// </summary>
        public event PersistentLib.UpdateNotification On_Updating;
        public event PersistentLib.UpdateNotification On_Updated;
        public event PersistentLib.UpdateNotification On_Deleting;
        public event PersistentLib.UpdateNotification On_Deleted;


        #endregion

        #region SelectAll functions



        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

        /// <summary>
        /// SelectAll has no filter, so BuildParams_ returns an empty list. Each row is filled by
        /// ReadReader_ALL, which reads columns by position in the order SelectAll lists them.
        /// </summary>
        public static List<PlayMeCateg_Ex> FindAll(ISqlFactory sf)
        {
            PlayMeCateg_Ex item_finder = new PlayMeCateg_Ex();
            item_finder.SqlFactory = sf;
            List<PlayMeCateg_Ex> the_list = item_finder.SelectList<PlayMeCateg_Ex>(SelectAll, item_finder.BuildParams_, ReadReader_ALL);
            return the_list;
        }


        /// <summary>
        /// DataRow counterpart of ReadReader_ALL, reading the same three columns by position: 0 ID,
        /// 1 CompanyID, 2 Name.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((PlayMeCateg_Ex)item)._ID = (System.Guid?)GetRowValue(row, 0);
            ((PlayMeCateg_Ex)item)._CompanyID = (System.Guid?)GetRowValue(row, 1);
            ((PlayMeCateg_Ex)item)._Name = (System.String)GetRowValue(row, 2);
        }
        /// <summary>
        /// Reads by ordinal, so the query must list ID, CompanyID and Name first and in that order.
        /// PlayMeID and No are left untouched.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            ((PlayMeCateg_Ex)item)._ID = (System.Guid?)reader.GetField(0);
            ((PlayMeCateg_Ex)item)._CompanyID = (System.Guid?)reader.GetField(1);
            ((PlayMeCateg_Ex)item)._Name = (System.String)reader.GetField(2);
        }
        #endregion

        #region SelectBy_ID functions

        public virtual void UpdateParams__ID(PersistentLib.SqlParamDictionary paramlist)
        {
            // Writes the current _ID into an existing parameter dictionary under @ID, whereas
            // BuildParams__ID creates a fresh parameter.
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
        }

        /// <summary>
        /// _ID is set on the finder before the select because BuildParams__ID reads it when
        /// SelectSingleRow asks for parameters. The result is cast back to PlayMeCateg_Ex.
        /// </summary>
        public static PlayMeCateg_Ex Find(ISqlFactory sf, System.Guid id)
        {
            PlayMeCateg_Ex item_finder = new PlayMeCateg_Ex();
            item_finder.SqlFactory = sf;
            item_finder._ID = id;
            PlayMeCateg_Ex the_item = (PlayMeCateg_Ex)item_finder.SelectSingleRow<PlayMeCateg_Ex>(SelectBy_ID, item_finder.BuildParams__ID, ReadReader_ALL);
            return the_item;
        }

        #endregion


        #region SelectBy_CompanyID functions

        public virtual void UpdateParams__CompanyID(PersistentLib.SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        public static List<PlayMeCateg_Ex> FindByCompany(ISqlFactory sf, System.Guid companyid)
        {
            PlayMeCateg_Ex item_finder = new PlayMeCateg_Ex();
            item_finder.SqlFactory = sf;
            item_finder._CompanyID = companyid;

            // SelectBy_CompanyID uses Select *, but ReadReader_ALL reads by position, so this call
            // depends on the PlayMeCateg table having ID, CompanyID and Name as its first three
            // columns.
            List<PlayMeCateg_Ex> the_list = item_finder.SelectList<PlayMeCateg_Ex>(SelectBy_CompanyID, item_finder.BuildParams__CompanyID, ReadReader_ALL);
            return the_list;
        }

        #endregion

        #region SelectBy_PlayMeID functions

        public virtual void UpdateParams__PlayMeID(PersistentLib.SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@PlayMeID", _PlayMeID);
        }

        public static List<PlayMeCateg_Ex> FindByPlayMe(ISqlFactory sf, System.Guid playmeid)
        {
            PlayMeCateg_Ex item_finder = new PlayMeCateg_Ex();
            item_finder.SqlFactory = sf;
            item_finder._PlayMeID = playmeid;

            // _PlayMeID has to be set on the finder first, because BuildParams__PlayMeID takes the
            // @PlayMeID value from it.
            List<PlayMeCateg_Ex> the_list = item_finder.SelectList<PlayMeCateg_Ex>(SelectBy_PlayMeID, item_finder.BuildParams__PlayMeID, item_finder.ReadReader);
            // The query does not select PlayMeID, so the requested ID is copied onto each
            // result to mark which PlayMe the list belongs to.
            foreach (PlayMeCateg_Ex item in the_list) item._PlayMeID = playmeid;
            return the_list;
        }

        #endregion


        #endregion extended functions

        #region BuildDataParams functions
        // Data mapper extensions
        public override void BuildDataParams()
        {
            // The base parameters are built first. The two added here go into the same DataParams
            // dictionary under the keys that UpdateDataParameters later fills.
            base.BuildDataParams();

            System.Data.IDbDataParameter playmeid = SqlFactory.CreateParam("@PlayMeID", SqlDbType.UniqueIdentifier);
            playmeid.SourceColumn = "PlayMeID";
            this.DataParams.Add("@PlayMeID", playmeid);

            System.Data.IDbDataParameter no = SqlFactory.CreateParam("@No", SqlDbType.Int);
            no.SourceColumn = "No";
            this.DataParams.Add("@No", no);

        }

        #endregion BuildDataParams functions

        #region UpdateParameters

        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Base values are set first, then @PlayMeID and @No, under the same keys
            // BuildDataParams adds.
            base.UpdateDataParameters(paramlist);

            PersistentObject.SetParameterValue(paramlist, "@PlayMeID", _PlayMeID);
            PersistentObject.SetParameterValue(paramlist, "@No", _No);

        }
        #endregion

        #region Parsing functions

        public override void ParseRow(DataRow row)
        {
            // After the base fields, the extra values are read by column name, so their position
            // in the row does not matter here, unlike in ParseRow_ALL.
            base.ParseRow(row);

            _PlayMeID = (System.Guid?)PersistentObject.GetRowValue(row, "PlayMeID");
            _No = (System.Int32?)PersistentObject.GetRowValue(row, "No");

        }

        /// <summary>
        /// Fills the item passed in rather than this, so one finder instance can populate every row
        /// of a list.
        /// </summary>
        public override void ReadReader(PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            base.ReadReader(item, reader);

            ((PlayMeCateg_Ex)item)._PlayMeID = (System.Guid?)reader.GetField("PLAYMEID");
            ((PlayMeCateg_Ex)item)._No = (System.Int32?)reader.GetField("NO");
        }

        #endregion


        #region SelectAll functions

        /// <summary>
        /// This column order fixes the ordinals that ReadReader_ALL uses: 0 ID, 1 CompanyID, 2
        /// Name.
        /// </summary>
        private static string SelectAll =
            "Select PlayMeCateg.ID, PlayMeCateg.CompanyID, PlayMeCateg.Name from PlayMeCateg "
             ;
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }
        #endregion

        #region SelectBy_ID functions

        private static string SelectBy_ID =
            "Select PlayMeCateg.ID, PlayMeCateg.CompanyID, PlayMeCateg.Name from PlayMeCateg where ID = @ID "
             ;
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _id = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_id, _ID);
            paramlist.Add(_id);

            return paramlist;
        }
        #endregion

        #region SelectBy_CompanyID functions

        private static string SelectBy_CompanyID = "Select * from PlayMeCateg where CompanyID=@CompanyID";
        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _companyid = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_companyid, _CompanyID);
            paramlist.Add(_companyid);

            return paramlist;
        }
        #endregion

        #region SelectBy_PlayMeID functions

        /// <summary>
        /// The No value comes from the link table; FindByPlayMe reads it by name with ReadReader.
        /// </summary>
        private static string SelectBy_PlayMeID =
@"SELECT PlayMeCateg.*, PlayMeCategPlayMe.No as No FROM PlayMeCateg
                    JOIN PlayMeCategPlayMe on PlayMeCategPlayMe.PlayMeCategID=PlayMeCateg.ID
                    where PlayMeCategPlayMe.PlayMeID=@PlayMeID";
        public virtual List<IDbDataParameter> BuildParams__PlayMeID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter _playmeid = SqlFactory.CreateParam("@PlayMeID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_playmeid, _PlayMeID);
            paramlist.Add(_playmeid);

            return paramlist;
        }
        #endregion

        #region WherePk functions

        // Data mapper extensions

        private static string pk = "ID = @ID ";

        #endregion

        #region Update functions

        /// <summary>
        /// On_Updating fires before the inherited Update and On_Updated fires after it; the
        /// inherited call receives null and the pk clause. If the inherited call throws, On_Updated
        /// is not raised.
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
        /// Same bracketing as Update: On_Deleting, then the inherited Delete restricted by pk, then
        /// On_Deleted. The count from the inherited call is returned.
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
