/*
 * Reads and writes Campaign rows extended with video-wall, device and branch data, using the
 * PersistentLib base class. Each static finder builds a throwaway Campaign_Ex, sets its SqlFactory
 * and filter fields, and hands SelectList three things: a SQL string, a parameter builder bound to
 * that instance, and ReadReader_ALL to fill each result. The builder reads the filter fields only
 * when the query runs, so they must be set first. The BuildDataParams, UpdateDataParameters,
 * ParseRow and ReadReader overrides add VideoWallID, DeviceID and BranchID to the base column
 * mapping. Update and Delete raise before and after events around the base calls.
 */
namespace BririLor
{
	using System;
    using System.Data;
    using System.Data.SqlClient;

    using System.Collections.Generic;

	using PersistentLib;
	
	public partial class Campaign_Ex : Campaign
	{	

        #region FindByBranchDeviceWhere
        /// <summary>
        /// Returns campaigns linked to the device in the branch through DeviceCampaign whose
        /// IsContent equals the flag. Only device and branch pairs that also have a Position row
        /// count.
        /// </summary>
        public static List<Campaign_Ex> FindByBranchDeviceWhere(ISqlFactory sf, Guid deviceid, Guid branchid, bool iscontent)
        {
            Campaign_Ex camp = new Campaign_Ex();
            // The factory goes on before the query because every BuildParams method calls
            // CreateParam on it.
            camp.SqlFactory = sf;
            camp._DeviceID = deviceid;
            camp._BranchID = branchid;
            camp._IsContent = iscontent;
            List<Campaign_Ex> list = camp.SelectList<Campaign_Ex>(SelectBy_DeviceID_BranchID_IsContent,
                new ParamsBuilder(camp.BuildParams__DeviceID_BranchID_IsContent),
                new ReaderHandler(ReadReader_ALL));
            // The query selects campaign columns only, so the device and branch the caller asked
            // for are copied onto each result. Each item then records the pair it was found under.
            foreach (var item in list)
            {
                item._DeviceID = deviceid;
                item._BranchID = branchid;
            }

            return list;
        }

        /// <summary>
        /// Writes this instance's device and branch into the matching entries of a prepared
        /// dictionary. UpdateParams__BranchID_DeviceID does the same in the other order.
        /// </summary>
        public virtual void UpdateParams__DeviceID_BranchID(PersistentLib.SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
            SetParameterValue(paramlist, "@BranchID", this._BranchID);
        }

        #endregion

        #region FindByDeviceBranch
        /// <summary>
        /// Unlike FindByBranchDeviceWhere, this query has no IsContent filter and no Position join.
        /// Every DeviceCampaign link for the pair counts, content and non-content alike.
        /// </summary>
        public static List<Campaign_Ex> FindByDeviceBranch(ISqlFactory sf, Guid deviceid, Guid branchid)
        {
            Campaign_Ex camp = new Campaign_Ex();
            camp.SqlFactory = sf;
            camp._DeviceID = deviceid;
            camp._BranchID = branchid;
            List<Campaign_Ex> list = camp.SelectList<Campaign_Ex>(SelectBy_DeviceID_BranchID,
                new ParamsBuilder(camp.BuildParams__DeviceID_BranchID),
                new ReaderHandler(ReadReader_ALL));
            foreach (var item in list)
            {
                item._DeviceID = deviceid;
                item._BranchID = branchid;
            }

            return list;
        }

        public virtual void UpdateParams__BranchID_DeviceID(PersistentLib.SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", this._BranchID);
            SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
        }
        #endregion

        #region FindByVideoSyncWallWhere
        //To get videowall videosync
        public static List<Campaign_Ex> FindByVideoSyncWallWhereBranchDevice(ISqlFactory sf,
            Guid branchid, Guid deviceid)
        {
            // Finds campaigns placed on a video wall in the branch, through VideoWallWhere, where
            // the wall has a tile on the device, through VideoWallTile. Nothing removes repeats,
            // so a campaign matched by several wall or tile rows comes back once per match.
            Campaign_Ex camp = new Campaign_Ex();
            camp.SqlFactory = sf;
            camp._BranchID = branchid;
            camp._DeviceID = deviceid;
            List<Campaign_Ex> list = camp.SelectList<Campaign_Ex>(SelectBy_BranchID_DeviceID,
                new ParamsBuilder(camp.BuildParams__BranchID_DeviceID),
                new ReaderHandler(ReadReader_ALL));
            // As in the other finders, only campaign columns are selected, so the requested branch
            // and device are stamped onto each item.
            foreach (var item in list)
            {
                item._BranchID = branchid;
                item._DeviceID = deviceid;
            }

            return list;
        }

        #endregion

        #region BuildDataParams
        /// <summary>
        /// Base parameters are registered first, then the three extra columns. SourceColumn ties
        /// each parameter to its column name. The keys added here are the ones UpdateDataParameters
        /// fills, so the names in both methods must stay in step.
        /// </summary>
        public override void BuildDataParams()
        {
            base.BuildDataParams();
            IDbDataParameter __VideoWallIDParam = this.SqlFactory.CreateParam("@VideoWallID", SqlDbType.Int);
            __VideoWallIDParam.SourceColumn = "VideoWallID";
            this.DataParams.Add("@VideoWallID", __VideoWallIDParam);
            IDbDataParameter __DeviceIDParam = this.SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            __DeviceIDParam.SourceColumn = "DeviceID";
            this.DataParams.Add("@DeviceID", __DeviceIDParam);
            IDbDataParameter __BranchIDParam = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            __BranchIDParam.SourceColumn = "BranchID";
            this.DataParams.Add("@BranchID", __BranchIDParam);
        }
        #endregion

        #region UpdateDataParams
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Base values go in first, then the three extra fields into the entries created by
            // BuildDataParams.
            base.UpdateDataParameters(paramlist);
            PersistentLib.PersistentObject.SetParameterValue(paramlist, "@VideoWallID", this._VideoWallID);
            PersistentLib.PersistentObject.SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
            PersistentLib.PersistentObject.SetParameterValue(paramlist, "@BranchID", this._BranchID);
        }
        #endregion

        #region ParseRow
        /// <summary>
        /// Fills the object from a DataRow by column name, after the base has read the shared
        /// Campaign columns.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);
            // If the helper returns null, the nullable casts leave the field null. A boxed value
            // of another type fails to unbox and throws.
            this._VideoWallID = (Nullable<int>)PersistentLib.PersistentObject.GetRowValue(row, "VideoWallID");
            this._DeviceID = (Nullable<Guid>)PersistentLib.PersistentObject.GetRowValue(row, "DeviceID");
            this._BranchID = (Nullable<Guid>)PersistentLib.PersistentObject.GetRowValue(row, "BranchID");
        }
        #endregion

        #region ReadReader
        /// <summary>
        /// The item passed in must be a Campaign_Ex, or the casts below throw. Fields are read by
        /// upper-case column name after the base fills the common ones.
        /// </summary>
        public override void ReadReader(PersistentLib.PersistentObject item, ReaderWrapper reader)
        {
            base.ReadReader(item, reader);
            ((Campaign_Ex)item)._VideoWallID = (Nullable<int>)reader.GetField("VIDEOWALLID");
            ((Campaign_Ex)item)._DeviceID = (Nullable<Guid>)reader.GetField("DEVICEID");
            ((Campaign_Ex)item)._BranchID = (Nullable<Guid>)reader.GetField("BRANCHID");
        }
        #endregion

        #region BuildParams_
        /// <summary>
        /// Builder for queries without placeholders; it returns a new empty list.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> _params = new List<IDbDataParameter>();

            return _params;
        }
        #endregion

        #region BuildParams__ID
        /// <summary>
        /// Reads _ID when SelectList calls it, not when the delegate is created, so the ID must
        /// already be set.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> _params = new List<IDbDataParameter>();

            IDbDataParameter idID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idID, this._ID);
            _params.Add(idID);


            return _params;
        }
        #endregion

        #region BuildParams__CountryID_IsContent
        /// <summary>
        /// Matches SelectBy_CountryID_IsContent; each builder's parameter names must match the
        /// placeholders in its query.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__CountryID_IsContent()
        {
            List<IDbDataParameter> _params = new List<IDbDataParameter>();

            IDbDataParameter idCountryID = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idCountryID, this._CountryID);
            _params.Add(idCountryID);

            IDbDataParameter idIsContent = this.SqlFactory.CreateParam("@IsContent", SqlDbType.Bit);
            PersistentLib.PersistentObject.SetParameterValue(idIsContent, this._IsContent);
            _params.Add(idIsContent);

            return _params;
        }
        #endregion

        #region BuildParams__CountryID
        public virtual List<IDbDataParameter> BuildParams__CountryID()
        {
            List<IDbDataParameter> _params = new List<IDbDataParameter>();

            IDbDataParameter idCountryID = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idCountryID, this._CountryID);
            _params.Add(idCountryID);


            return _params;
        }
        #endregion

        #region BuildParams__CountryID_Name
        /// <summary>
        /// Pairs with SelectBy_CountryID_Name, which needs an exact name match.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__CountryID_Name()
        {
            List<IDbDataParameter> _params = new List<IDbDataParameter>();

            IDbDataParameter idCountryID = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idCountryID, this._CountryID);
            _params.Add(idCountryID);

            // No size is given for the NVarChar parameter here.
            IDbDataParameter idName = this.SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            PersistentLib.PersistentObject.SetParameterValue(idName, this._Name);
            _params.Add(idName);

            return _params;
        }
        #endregion
        #region BuildParams__BranchID_VideoWallID
        /// <summary>
        /// Matches SelectBy_BranchID_VideoWallID; VideoWallID is an Int, while the other keys are
        /// UniqueIdentifier.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__BranchID_VideoWallID()
        {
            List<IDbDataParameter> _params = new List<IDbDataParameter>();

            IDbDataParameter idBranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idBranchID, this._BranchID);
            _params.Add(idBranchID);

            IDbDataParameter idVideoWallID = this.SqlFactory.CreateParam("@VideoWallID", SqlDbType.Int);
            PersistentLib.PersistentObject.SetParameterValue(idVideoWallID, this._VideoWallID);
            _params.Add(idVideoWallID);

            return _params;
        }
        #endregion

        #region BuildParams__DeviceID_IsContent
        /// <summary>
        /// Pairs with SelectBy_DeviceID_IsContent, which has no branch filter.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__DeviceID_IsContent()
        {
            List<IDbDataParameter> _params = new List<IDbDataParameter>();

            IDbDataParameter idDeviceID = this.SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idDeviceID, this._DeviceID);
            _params.Add(idDeviceID);

            IDbDataParameter idIsContent = this.SqlFactory.CreateParam("@IsContent", SqlDbType.Bit);
            PersistentLib.PersistentObject.SetParameterValue(idIsContent, this._IsContent);
            _params.Add(idIsContent);

            return _params;
        }
        #endregion

        #region BuildParams__DeviceID_BranchID_IsContent
        /// <summary>
        /// Builds the three values for SelectBy_DeviceID_BranchID_IsContent, which
        /// FindByBranchDeviceWhere uses.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__DeviceID_BranchID_IsContent()
        {
            List<IDbDataParameter> _params = new List<IDbDataParameter>();

            IDbDataParameter idDeviceID = this.SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idDeviceID, this._DeviceID);
            _params.Add(idDeviceID);

            IDbDataParameter idBranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idBranchID, this._BranchID);
            _params.Add(idBranchID);

            IDbDataParameter idIsContent = this.SqlFactory.CreateParam("@IsContent", SqlDbType.Bit);
            PersistentLib.PersistentObject.SetParameterValue(idIsContent, this._IsContent);
            _params.Add(idIsContent);

            return _params;
        }
        #endregion

        #region BuildParams__DeviceID_BranchID
        /// <summary>
        /// Used by FindByDeviceBranch with SelectBy_DeviceID_BranchID.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__DeviceID_BranchID()
        {
            List<IDbDataParameter> _params = new List<IDbDataParameter>();

            IDbDataParameter idDeviceID = this.SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idDeviceID, this._DeviceID);
            _params.Add(idDeviceID);

            IDbDataParameter idBranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idBranchID, this._BranchID);
            _params.Add(idBranchID);

            return _params;
        }
        #endregion

        #region BuildParams__BranchID_DeviceID
        /// <summary>
        /// Same two values as BuildParams__DeviceID_BranchID, in the other order.
        /// FindByVideoSyncWallWhereBranchDevice uses it.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__BranchID_DeviceID()
        {
            List<IDbDataParameter> _params = new List<IDbDataParameter>();

            IDbDataParameter idBranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idBranchID, this._BranchID);
            _params.Add(idBranchID);

            IDbDataParameter idDeviceID = this.SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            PersistentLib.PersistentObject.SetParameterValue(idDeviceID, this._DeviceID);
            _params.Add(idDeviceID);

            return _params;
        }
        #endregion

        #region Update&Delete
        /// <summary>
        /// Row must exist in Database
        /// </summary>
        public override int Update()
        {
            // Runs the handlers subscribed to On_Updating, then the base update with pk as the row
            // filter, then On_Updated. If the base call throws, On_Updated is not raised. The base
            // result is passed back unchanged.
            if (On_Updating != null)
            {
                On_Updating();
            }
            int res = base.Update(null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return res;
        }

        public override int Delete()
        {
            // Same before and after pattern as Update, around the base delete keyed by pk.
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            int res = base.Delete(pk);
            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return res;
        }
        #endregion




		#region Private fields
        /// <summary>
        /// Per-instance flags set by code elsewhere in the class. Every flag starts false except
        /// _p_LoadingContentResolved.
        /// </summary>
        private bool _p_DeletingContent = false;
        private bool _p_IsSyncing = false;
        private bool _p_LoadingContent = false;
        /// <summary>
        /// This flag starts true, unlike the rest.
        /// </summary>
        private bool _p_LoadingContentResolved = true;
        private bool _p_SavingSchedule = false;
        private bool _p_RevertingWhere = false;
        private bool _p_SavingWhere = false;
        private bool _p_AddingLabels = false;
        private bool _p_HasLabels = false;
        private bool _p_SavingLabelImages = false;
        private bool _p_RemovingLabels = false;
        private bool _p_RevertingLabelImages = false;
        private bool _p_AddingOffers = false;
        private bool _p_HasOffers = false;
        private bool _p_SavingOfferImages = false;
        private bool _p_RemovingOffers = false;
        private bool _p_RevertingOfferImages = false;
        private bool _p_AddingVideos = false;
        private bool _p_HasVideos = false;
        private bool _p_SavingVideos = false;
        private bool _p_RemovingVideos = false;
        private bool _p_RevertingVideos = false;
        private bool _p_HtmlUrlChanged = false;
        private bool _p_HasHtmlUrl = false;
        private bool _p_HasHtmlZip = false;
        private bool _p_AddingHtml = false;
        private bool _p_HasHtml = false;
        private bool _p_SavingHtml = false;
        private bool _p_RemovingHtmls = false;
        private bool _p_RevertingHtml = false;
        private bool _p_AddingSounds = false;
        private bool _p_HasSounds = false;
        private bool _p_SavingSounds = false;
        private bool _p_RemovingSounds = false;
        private bool _p_RevertingSounds = false;
        private bool _p_AddingOverlay = false;
        private bool _p_HasApps = false;
        private bool _p_SavingSettings = false;
        private bool _p_MustShowExternalAppFirstTouch = false;
        private bool _p_MustShowAppsFirstTouch = false;
        private bool _p_MustShowAppsFirstPage = false;
        #endregion


		
		#region Construtors
        public Campaign_Ex() : base()
        {
        }
        #endregion

		#region Private Variables Section
		#region Selects
        /// <summary>
        /// SelectAll and SelectBy_ID list the Campaign columns in a fixed order. The other selects
        /// use * and follow the table's own column order.
        /// </summary>
        private static string SelectAll = "Select Campaign.ID, Campaign.CountryID, Campaign.Name, Campaign.StartDay, Campaign.FinishDay, Campaign.IsContent, Campaign.LastChangeTimestamp, Campaign.Consecutive, Campaign.FinishTime, Campaign.StartTime, Campaign.WhereChangeTimestamp, Campaign.IsVideoWall from Campaign ";
        private static string SelectBy_ID = "Select Campaign.ID, Campaign.CountryID, Campaign.Name, Campaign.StartDay, Campaign.FinishDay, Campaign.IsContent, Campaign.LastChangeTimestamp, Campaign.Consecutive, Campaign.FinishTime, Campaign.StartTime, Campaign.WhereChangeTimestamp, Campaign.IsVideoWall from Campaign where ID = @ID ";
        private static string SelectBy_CountryID_IsContent = "Select * from Campaign where CountryID=@CountryID and IsContent=@IsContent";
        private static string SelectBy_CountryID = "Select * from Campaign where CountryID=@CountryID";
        private static string SelectBy_CountryID_Name = "Select * from Campaign where CountryID=@CountryID and Name=@Name";
        /// <summary>
        /// Select * over a join returns the VideoWallWhere columns as well as the campaign columns.
        /// </summary>
        private static string SelectBy_BranchID_VideoWallID = @"select * from campaign
                        join VideoWallWhere on VideoWallWhere.contentid = campaign.id
                        where VideoWallWhere.BranchID=@BranchID and VideoWallWhere.VideoWallID = @VideoWallID";
        /// <summary>
        /// Any branch where the device has a link and a Position row qualifies, so the same
        /// campaign can repeat across branches.
        /// </summary>
        private static string SelectBy_DeviceID_IsContent = @"select campaign.* from campaign 
                    join devicecampaign on devicecampaign.deviceid=@DeviceID and devicecampaign.campaignid=campaign.id
                    join position on position.branchid=devicecampaign.branchid and position.deviceid=devicecampaign.deviceid
                    where campaign.iscontent=@IsContent";
        private static string SelectBy_DeviceID_BranchID_IsContent = @"select campaign.* from campaign 
                    join devicecampaign on devicecampaign.deviceid=@DeviceID and
                    devicecampaign.branchid=@BranchID and devicecampaign.campaignid=campaign.id
                    join position on position.branchid=devicecampaign.branchid and position.deviceid=devicecampaign.deviceid
                    where campaign.iscontent=@IsContent";
        /// <summary>
        /// An inner join, so campaigns with no DeviceCampaign row for the pair are left out.
        /// </summary>
        private static string SelectBy_DeviceID_BranchID = @"Select Campaign.* from Campaign inner join DeviceCampaign on Campaign.ID=DeviceCampaign.CampaignID
                        where DeviceCampaign.DeviceID=@DeviceID and DeviceCampaign.BranchID=@BranchID";
        private static string SelectBy_BranchID_DeviceID = @"select campaign.* from campaign
                        join videowallwhere on campaign.id=videowallwhere.contentid
                        join videowalltile on videowalltile.videowallid=videowallwhere.videowallid
                        where videowallwhere.branchid=@BranchID
                        and videowalltile.deviceid=@DeviceID";
		#endregion

		private static string pk ="ID = @ID ";

		#endregion			

        #region public methods
        /// <summary>
        /// Holds a name, two IDs and an optional secondary ID. The parameterless constructor leaves
        /// the name null and both Guids empty.
        /// </summary>
        public class ContentAppPacket
        {
            public ContentAppPacket()
            {

            }

            public ContentAppPacket(string _Name, Guid _PmAppID, Guid _PmAppPacketID, Guid? _PickUpSecondaryID)
            {
                this._Name = _Name;
                this._PmAppID = _PmAppID;
                this._PmAppPacketID = _PmAppPacketID;
                this._PickUpSecondaryID = _PickUpSecondaryID;
            }
            public string _Name { get; set; }
            public Guid _PmAppID { get; set; }
            public Guid _PmAppPacketID { get; set; }
            public Guid? _PickUpSecondaryID { get; set; }
        }

 
        /// <summary>
        /// Values take the default underlying numbers 0, 1 and 2 in declared order, so reordering
        /// changes any stored number.
        /// </summary>
        public enum OverlayType
        {
            Image,
            Html,
            DefaultLabel
        }

        #endregion

        #region accessing private fields
       
        #endregion
	}
}
