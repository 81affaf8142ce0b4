/*
 * Maps PmAppCnt rows, keyed by the pair ContentID and AppContentID, and extends them with a
 * BranchID value plus several display and editing flags that are not part of the data parameters.
 * Static finders create a throwaway instance, set the SQL factory and the search keys on it, and
 * pass a query, a parameter builder bound to that instance and the positional reader
 * ReadReader_ALL to the inherited select helpers. FindByBranch reaches PmAppCnt rows through the
 * campaign and devicecampaign tables, then stamps each result with the requested branch. Update
 * and Delete raise before and after events around the inherited calls and match rows on both key
 * columns held in pk.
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
    public class PmAppCnt_Ex : PmAppCnt
    {
        #region Extended Functions

        // Data mapper extensions

        protected Nullable<System.Guid> _p_branchid;

        /// <summary>
        /// In-memory state behind the XmlIgnore properties at the end of the class. None of these
        /// fields is added to DataParams or filled by the readers.
        /// </summary>
        private string _p_AppName;
        private bool _p_HasChanged;
        private bool _p_IsNew;
        private bool _p_IsSelectedAsFirstPage = false;
        private bool _p_IsSelectedAsFirstTouch = false;
        private string _p_FpNameToShow;

        /// <summary>
        /// The setter calls SendPropertyChanging with the new value before storing it and
        /// SendPropertyChanged after.
        /// </summary>
        public virtual Nullable<System.Guid> _BranchID
        {
            get { return _p_branchid; }
            set
            {
                SendPropertyChanging("_BranchID", value);
                _p_branchid = value;
                SendPropertyChanged("_BranchID");
            }
        }



        #region Events delegates and handlers

        /// <summary>
        /// Update and Delete raise these without arguments and check each for null first.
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

        public static List<PmAppCnt_Ex> FindAll(ISqlFactory sf)
        {
            PmAppCnt_Ex item_finder = new PmAppCnt_Ex();
            item_finder.SqlFactory = sf;
            // SelectAll has no filter, so BuildParams_ returns an empty list, and each row is
            // filled by position through ReadReader_ALL.
            List<PmAppCnt_Ex> the_list = item_finder.SelectList<PmAppCnt_Ex>(SelectAll, item_finder.BuildParams_, ReadReader_ALL);
            return the_list;
        }


        /// <summary>
        /// DataRow counterpart of ReadReader_ALL, using the same five ordinals.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((PmAppCnt_Ex)item)._ContentID = (System.Guid?)GetRowValue(row, 0);
            ((PmAppCnt_Ex)item)._AppContentID = (System.Guid?)GetRowValue(row, 1);
            ((PmAppCnt_Ex)item)._AppID = (System.Guid?)GetRowValue(row, 2);
            ((PmAppCnt_Ex)item)._No = (System.Int32?)GetRowValue(row, 3);
            ((PmAppCnt_Ex)item)._Name = (System.String)GetRowValue(row, 4);
        }
        /// <summary>
        /// Reads five columns by ordinal: 0 ContentID, 1 AppContentID, 2 AppID, 3 No, 4 Name,
        /// matching SelectAll. BranchID and the display properties keep their defaults.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            ((PmAppCnt_Ex)item)._ContentID = (System.Guid?)reader.GetField(0);
            ((PmAppCnt_Ex)item)._AppContentID = (System.Guid?)reader.GetField(1);
            ((PmAppCnt_Ex)item)._AppID = (System.Guid?)reader.GetField(2);
            ((PmAppCnt_Ex)item)._No = (System.Int32?)reader.GetField(3);
            ((PmAppCnt_Ex)item)._Name = (System.String)reader.GetField(4);
        }
        #endregion

        #region SelectBy_ContentID_AppContentID functions

        /// <summary>
        /// Writes both key parts into an existing parameter dictionary, while
        /// BuildParams__ContentID_AppContentID builds new parameters.
        /// </summary>
        public virtual void UpdateParams__ContentID_AppContentID(PersistentLib.SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ContentID", _ContentID);
            PersistentObject.SetParameterValue(paramlist, "@AppContentID", _AppContentID);
        }

        public static PmAppCnt_Ex Find(ISqlFactory sf, System.Guid contentid, System.Guid appcontentid)
        {
            PmAppCnt_Ex item_finder = new PmAppCnt_Ex();
            item_finder.SqlFactory = sf;
            item_finder._ContentID = contentid;
            item_finder._AppContentID = appcontentid;
            PmAppCnt_Ex the_item = (PmAppCnt_Ex)item_finder.SelectSingleRow<PmAppCnt_Ex>(SelectBy_ContentID_AppContentID, item_finder.BuildParams__ContentID_AppContentID, ReadReader_ALL);
            return the_item;
        }

        #endregion


        #region SelectBy_ContentID functions

        public virtual void UpdateParams__ContentID(PersistentLib.SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ContentID", _ContentID);
        }

        public static List<PmAppCnt_Ex> FindByContent(ISqlFactory sf, System.Guid contentid)
        {
            PmAppCnt_Ex item_finder = new PmAppCnt_Ex();
            item_finder.SqlFactory = sf;
            item_finder._ContentID = contentid;

            // SelectBy_ContentID uses select *, but ReadReader_ALL reads by position, so this call
            // depends on the table's first five columns matching the order in SelectAll.
            List<PmAppCnt_Ex> the_list = item_finder.SelectList<PmAppCnt_Ex>(SelectBy_ContentID, item_finder.BuildParams__ContentID, ReadReader_ALL);
            return the_list;
        }

        #endregion

        #region SelectBy_AppContentID functions

        public virtual void UpdateParams__AppContentID(PersistentLib.SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@AppContentID", _AppContentID);
        }

        public static List<PmAppCnt_Ex> FindByAppPacket(ISqlFactory sf, System.Guid appcontentid)
        {
            PmAppCnt_Ex item_finder = new PmAppCnt_Ex();
            item_finder.SqlFactory = sf;
            item_finder._AppContentID = appcontentid;

            // Filters on AppContentID only, with the same positional reader and the same reliance
            // on the table's column order.
            List<PmAppCnt_Ex> the_list = item_finder.SelectList<PmAppCnt_Ex>(SelectBy_AppContentID, item_finder.BuildParams__AppContentID, ReadReader_ALL);
            return the_list;
        }

        #endregion

        #region SelectBy_BranchID functions

        public virtual void UpdateParams__BranchID(PersistentLib.SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
        }

        public static List<PmAppCnt_Ex> FindByBranch(ISqlFactory sf, System.Guid branchid)
        {
            PmAppCnt_Ex item_finder = new PmAppCnt_Ex();
            item_finder.SqlFactory = sf;
            // _BranchID is set before the select so that BuildParams__BranchID can turn it into
            // @BranchID.
            item_finder._BranchID = branchid;

            // A link comes back once, even when several devicecampaign rows of the branch point to
            // its campaign.
            List<PmAppCnt_Ex> the_list = item_finder.SelectList<PmAppCnt_Ex>(SelectBy_BranchID, item_finder.BuildParams__BranchID, ReadReader_ALL);
            // ReadReader_ALL never reads BranchID, so after loading, each result is given the
            // requested branch in _BranchID.
            foreach (PmAppCnt_Ex item in the_list) item._BranchID = branchid;
            return the_list;
        }

        #endregion


        #endregion extended functions

        #region BuildDataParams functions
        // Data mapper extensions
        public override void BuildDataParams()
        {
            // Builds the base parameters first, then adds @BranchID to the same DataParams
            // dictionary.
            base.BuildDataParams();

            System.Data.IDbDataParameter branchid = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            branchid.SourceColumn = "BranchID";
            this.DataParams.Add("@BranchID", branchid);

        }

        #endregion BuildDataParams functions

        #region UpdateParameters

        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Sets the base values first, then @BranchID, under the key that BuildDataParams adds.
            base.UpdateDataParameters(paramlist);

            PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
        }
        #endregion

        #region Parsing functions

        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);

            // Reads BranchID by column name after the base fields.
            _BranchID = (System.Guid?)PersistentObject.GetRowValue(row, "BranchID");
        }

        /// <summary>
        /// Fills the item passed in, not this, so one finder can fill every row in a list.
        /// </summary>
        public override void ReadReader(PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            base.ReadReader(item, reader);

            ((PmAppCnt_Ex)item)._BranchID = (System.Guid?)reader.GetField("BRANCHID");
        }

        #endregion


        #region SelectAll functions

        /// <summary>
        /// This column order fixes the ordinals used by ReadReader_ALL and ParseRow_ALL.
        /// </summary>
        private static string SelectAll =
            "Select PmAppCnt.ContentID, PmAppCnt.AppContentID, PmAppCnt.AppID, PmAppCnt.No, PmAppCnt.Name from PmAppCnt "
             ;
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }
        #endregion

        #region SelectBy_ContentID_AppContentID functions

        /// <summary>
        /// Matches on both key columns, the same pair that pk uses for Update and Delete.
        /// </summary>
        private static string SelectBy_ContentID_AppContentID =
            "Select PmAppCnt.ContentID, PmAppCnt.AppContentID, PmAppCnt.AppID, PmAppCnt.No, PmAppCnt.Name from PmAppCnt where ContentID = @ContentID  and AppContentID = @AppContentID "
             ;
        public virtual List<IDbDataParameter> BuildParams__ContentID_AppContentID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _contentid = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_contentid, _ContentID);
            paramlist.Add(_contentid);

            IDbDataParameter _appcontentid = SqlFactory.CreateParam("@AppContentID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_appcontentid, _AppContentID);
            paramlist.Add(_appcontentid);

            return paramlist;
        }
        #endregion

        #region SelectBy_ContentID functions

        private static string SelectBy_ContentID = "select * from PmAppCnt where ContentID=@ContentID";
        public virtual List<IDbDataParameter> BuildParams__ContentID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _contentid = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_contentid, _ContentID);
            paramlist.Add(_contentid);

            return paramlist;
        }
        #endregion

        #region SelectBy_AppContentID functions

        private static string SelectBy_AppContentID = "select * from PmAppCnt where AppContentID=@AppContentID";
        public virtual List<IDbDataParameter> BuildParams__AppContentID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _appcontentid = SqlFactory.CreateParam("@AppContentID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_appcontentid, _AppContentID);
            paramlist.Add(_appcontentid);

            return paramlist;
        }
        #endregion

        #region SelectBy_BranchID functions

        /// <summary>
        /// Goes from the branch to its campaigns through devicecampaign and keeps the PmAppCnt rows
        /// whose ContentID is one of those campaign IDs. For example, a branch with devicecampaign
        /// rows for campaigns A and B returns every PmAppCnt row whose ContentID is A or B.
        /// </summary>
        private static string SelectBy_BranchID =
@"SELECT PmAppCnt.* FROM PmAppCnt
                    where pmappcnt.contentid in (select campaign.id from campaign
                    join devicecampaign on devicecampaign.campaignid = campaign.id
                    where devicecampaign.branchid=@BranchID)";
        public virtual List<IDbDataParameter> BuildParams__BranchID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter _branchid = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(_branchid, _BranchID);
            paramlist.Add(_branchid);

            return paramlist;
        }
        #endregion

        #region WherePk functions

        // Data mapper extensions

        private static string pk = "ContentID = @ContentID  and AppContentID = @AppContentID ";

        #endregion

        #region Update functions

        /// <summary>
        /// On_Updating fires before the inherited Update and On_Updated after it, with pk limiting
        /// the update to the row that matches both key parts. If the inherited call throws,
        /// On_Updated is not raised.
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
        /// Raises On_Deleting, runs the inherited Delete restricted by pk, then raises On_Deleted
        /// and returns the inherited count.
        /// </summary>
        public override int Delete()
        {

            if (this.On_Deleting != null) this.On_Deleting();

            int res = Delete(pk);

            if (this.On_Deleted != null) this.On_Deleted();

            return res;

        }
        #endregion

        /// <summary>
        /// Like the other XmlIgnore properties below, this is left out of XML serialization, and
        /// its setter calls only SendPropertyChanged, not SendPropertyChanging as the mapped
        /// properties do.
        /// </summary>
        [XmlIgnore]
        public string _AppName
        {
            get { return _p_AppName; }
            set { _p_AppName = value; SendPropertyChanged("_AppName"); }
        }

        [XmlIgnore]
        public bool _HasChanged
        {
            get { return _p_HasChanged; }
            set { _p_HasChanged = value; SendPropertyChanged("_HasChanged"); }
        }

        [XmlIgnore]
        public bool _IsNew
        {
            get { return _p_IsNew; }
            set { _p_IsNew = value; SendPropertyChanged("_IsNew"); }
        }

        /// <summary>
        /// Starts false because the backing field is initialised to false.
        /// </summary>
        [XmlIgnore]
        public bool _IsSelectedAsFirstPage
        {
            get { return _p_IsSelectedAsFirstPage; }
            set { _p_IsSelectedAsFirstPage = value; SendPropertyChanged("_IsSelectedAsFirstPage"); }
        }

        [XmlIgnore]
        public bool _IsSelectedAsFirstTouch
        {
            get { return _p_IsSelectedAsFirstTouch; }
            set { _p_IsSelectedAsFirstTouch = value; SendPropertyChanged("_IsSelectedAsFirstTouch"); }
        }

        [XmlIgnore]
        public string _FpNameToShow
        {
            // The getter rebuilds the text from _AppName and _Name on every read and stores it, so
            // a value given to the setter is replaced on the next read. With _AppName "Menu" and
            // _Name "Home" it yields "Menu : Home"; a null _AppName gives " : Home", because
            // string concatenation treats null as empty.
            get { _p_FpNameToShow = _AppName + " : " + _Name; return _p_FpNameToShow; }
            set { _p_FpNameToShow = value; SendPropertyChanged("_FpNameToShow"); }
        }
    }

}
