/*
 * Extends a stored VideoWallWhere row, which links a video wall, a branch and a content campaign,
 * with a lazily loaded campaign, two values that are not read by the plain queries (country and
 * content name), and static finders. Each finder makes a throwaway instance holding the SqlFactory
 * and the filter values. It then hands a SQL string, a parameter builder bound to that instance
 * and a row reader to the base SelectList or SelectSingleRow. Most finders read three columns by
 * position through ReadReader_ALL; the country finder joins Campaign and reads by column name.
 * Update and Delete raise before and after events around base calls keyed by the three-column pk
 * clause.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml.Serialization;
using PersistentLib;
using System.Dynamic;
using System.Data.Common;
using System.Data;

namespace BririLor
{
	[Serializable]
	public class VideoWallWhere_Ex : VideoWallWhere
	{
		/// <summary>
		/// Cache for the campaign whose ID is _ContentID; it is filled on the first read of
		/// _MyContent after the ID changes.
		/// </summary>
		protected Campaign_Ex _p_MyContent;
		protected Guid? _p_countryid;
		protected string _p_contentname;
		/// <summary>
		/// Starts true so that a new object with no content never queries; any change to _ContentID
		/// sets it to false.
		/// </summary>
		private bool _MyContentResolved = true;
				
		// Campaign class links to this object by:
		// this.ContentID = f.ID	
		
		[XmlIgnore]
		[JsonIgnore]		
		public virtual Campaign_Ex _MyContent
		{
			// Returns null while there is no ContentID. The campaign is looked up at most once per
			// ID. Without a SqlFactory it returns the cached value and stays unresolved, so a
			// later read that has a factory still loads it.
			get
			{
				if (this._ContentID == null)
				{
					return null;
				}
				
				if ((!_MyContentResolved) && (this.SqlFactory != null))
				{
					// The result is cached and marked resolved whatever Find returns, so a missing
					// campaign is not queried again until the ID changes.
					_p_MyContent = Campaign_Ex.Find(this.SqlFactory,(Guid)this._ContentID);
					_MyContentResolved = true;
					SendPropertyResolved("_MyContent");
				}
				
				return _p_MyContent;
			}
			
			// Assigning null marks the link unresolved so the next read reloads from _ContentID.
			// Assigning a campaign marks it resolved and leaves _ContentID as it is.
			set
			{
				// This is a reference comparison, so assigning the same instance raises no events.
				if (value != _p_MyContent)
				{
					SendPropertyChanging("_MyContent");
					
					if (value == null)
					{
						_MyContentResolved = false;				
					}
					else
					{
						_MyContentResolved = true;				
					}
					_p_MyContent = value;					
					
					SendPropertyChanged("_MyContent");					
				}				
			}
		}				
				
		[Column("ContentID", typeof(Guid?), false)]
		[Parameter("@ContentID", SqlDbType.UniqueIdentifier, "ContentID")]
		public override Guid? _ContentID
		{
			get 
			{
				return base._ContentID;
			}
			
			set
			{
				// The steps run in this order: flag the link unresolved, store the ID, then drop
				// the cached campaign. For example, changing the ID from A to B while campaign A
				// is cached clears the cache, and the next read of _MyContent loads B.
				if (this._ContentID != value)
				{
					this._MyContentResolved = false;
					base._ContentID = value;
					this._MyContent = null;
					// When the cache was already null, the _MyContent setter raises nothing, so
					// the change is announced here.
					this.SendPropertyChanged("_MyContent");
				}
			}
		}
		
		
		/// <summary>
		/// Not part of SelectAll. FindByCompanyIsContent fills it. There is no equality check, so
		/// every assignment raises both notifications, and the changing notification carries the
		/// new value.
		/// </summary>
		public virtual Guid? _CountryID
        {
            get
            {
                return this._p_countryid;
            }
            set
            {
                this.SendPropertyChanging("_CountryID", value);
                this._p_countryid = value;
                this.SendPropertyChanged("_CountryID");
            }
        }
        public virtual string _ContentName
        {
            get
            {
                return this._p_contentname;
            }
            set
            {
                this.SendPropertyChanging("_ContentName", value);
                this._p_contentname = value;
                this.SendPropertyChanged("_ContentName");
            }
        }
        /// <summary>
        /// These are raised with no arguments by Update and Delete around the base calls.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
				
		
		/// <summary>
		/// Fills nothing, which matches the parameterless SelectAll query.
		/// </summary>
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{	        
		}
		
		
		public static List<VideoWallWhere_Ex> FindAll(ISqlFactory sf)
		{		
			VideoWallWhere_Ex item = new VideoWallWhere_Ex();
			item.SqlFactory = sf;
			// BuildParams_ is bound to item, so its parameters come from item's fields when the
			// query runs.
			List<VideoWallWhere_Ex> listResult = item.SelectList<VideoWallWhere_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);			
			return listResult;
		}
		
		
		/// <summary>
		/// Maps DataRow positions 0, 1 and 2 to VideoWallID, BranchID and ContentID.
		/// </summary>
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((VideoWallWhere_Ex) item)._VideoWallID = (int?) GetRowValue(row, 0);
			((VideoWallWhere_Ex) item)._BranchID = (Guid?) GetRowValue(row, 1);
			((VideoWallWhere_Ex) item)._ContentID = (Guid?) GetRowValue(row, 2);
		}		
		
		/// <summary>
		/// Positional counterpart for data readers. Because ContentID goes through its override,
		/// each loaded row gets an unresolved campaign that loads on first access. With "select *"
		/// queries the table's first three columns must be in this order.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((VideoWallWhere_Ex) item)._VideoWallID = (int?) reader.GetField(0);
			((VideoWallWhere_Ex) item)._BranchID = (Guid?) reader.GetField(1);
			((VideoWallWhere_Ex) item)._ContentID = (Guid?) reader.GetField(2);
		}
		
		private static string SelectAll = "Select VideoWallWhere.VideoWallID, VideoWallWhere.BranchID, VideoWallWhere.ContentID from VideoWallWhere ";		
		
		public virtual void UpdateParams__VideoWallID_BranchID_ContentID(SqlParamDictionary paramlist)
		{	        
			PersistentObject.SetParameterValue(paramlist, "@VideoWallID", _VideoWallID);
			PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
			PersistentObject.SetParameterValue(paramlist, "@ContentID", _ContentID);
		}
		
		
		public static VideoWallWhere_Ex Find(ISqlFactory sf, int videowallid, Guid branchid, Guid contentid)
		{		
			VideoWallWhere_Ex item = new VideoWallWhere_Ex();
			item.SqlFactory = sf;
			item._VideoWallID = videowallid;
			item._BranchID = branchid;
			item._ContentID = contentid;
			VideoWallWhere_Ex itemResult = item.SelectSingleRow<VideoWallWhere_Ex>(SelectBy_VideoWallID_BranchID_ContentID, item.BuildParams__VideoWallID_BranchID_ContentID, ReadReader_ALL);			
			return itemResult;
		}
		
		private static string SelectBy_VideoWallID_BranchID_ContentID = "Select VideoWallWhere.VideoWallID, VideoWallWhere.BranchID, VideoWallWhere.ContentID from VideoWallWhere where VideoWallID = @VideoWallID  and BranchID = @BranchID  and ContentID = @ContentID ";		
		
		public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
		{	        
			PersistentObject.SetParameterValue(paramlist, "@CountryID", _CountryID);
		}
		
		
		/// <summary>
		/// Returns links whose campaign is content (IsContent=1) in the given country; rows are
		/// read with ReadReader, by column name.
		/// </summary>
		public static List<VideoWallWhere_Ex> FindByCompanyIsContent(ISqlFactory sf, Guid countryid)
		{		
			VideoWallWhere_Ex item = new VideoWallWhere_Ex();
			item.SqlFactory = sf;
			item._CountryID = countryid;
			List<VideoWallWhere_Ex> listResult = item.SelectList<VideoWallWhere_Ex>(SelectBy_CountryID, item.BuildParams__CountryID, item.ReadReader);
			// Every returned row gets the queried country, whatever the reader set for CountryID.
			foreach (VideoWallWhere_Ex data in listResult) data._CountryID = countryid;
			return listResult;
		}
		
		/// <summary>
		/// The join keeps only links whose campaign has IsContent=1 in the given country. The
		/// ContentName alias is what ReadReader picks up by name.
		/// </summary>
		private static string SelectBy_CountryID = " SELECT VideoWallWhere.*, Campaign.Name AS ContentName FROM VideoWallWhere\r\n                        JOIN Campaign ON Campaign.ID=VideoWallWhere.ContentID\r\n                         WHERE Campaign.IsContent=1 AND Campaign.CountryID=@CountryID";
		
		public virtual void UpdateParams__ContentID(SqlParamDictionary paramlist)
		{	        
			PersistentObject.SetParameterValue(paramlist, "@ContentID", _ContentID);
		}
		
		
		/// <summary>
		/// Returns every wall and branch link for one campaign, read positionally.
		/// </summary>
		public static List<VideoWallWhere_Ex> FindByContent(ISqlFactory sf, Guid contentid)
		{		
			VideoWallWhere_Ex item = new VideoWallWhere_Ex();
			item.SqlFactory = sf;
			item._ContentID = contentid;
			List<VideoWallWhere_Ex> listResult = item.SelectList<VideoWallWhere_Ex>(SelectBy_ContentID, item.BuildParams__ContentID, ReadReader_ALL);			
			return listResult;
		}
		
		private static string SelectBy_ContentID = "select * from VideoWallWhere where ContentID=@ContentID";
		
		public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
		{	        
			PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
		}
		
		
		/// <summary>
		/// Returns every link for one branch, read positionally.
		/// </summary>
		public static List<VideoWallWhere_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
		{		
			VideoWallWhere_Ex item = new VideoWallWhere_Ex();
			item.SqlFactory = sf;
			item._BranchID = branchid;
			List<VideoWallWhere_Ex> listResult = item.SelectList<VideoWallWhere_Ex>(SelectBy_BranchID, item.BuildParams__BranchID, ReadReader_ALL);			
			return listResult;
		}
		
		private static string SelectBy_BranchID = "select * from VideoWallWhere where BranchID=@BranchID";
		
		public virtual void UpdateParams__VideoWallID(SqlParamDictionary paramlist)
		{	        
			PersistentObject.SetParameterValue(paramlist, "@VideoWallID", _VideoWallID);
		}
		
		
		/// <summary>
		/// Returns every link for one wall, read positionally.
		/// </summary>
		public static List<VideoWallWhere_Ex> FindByWall(ISqlFactory sf, int videowallid)
		{		
			VideoWallWhere_Ex item = new VideoWallWhere_Ex();
			item.SqlFactory = sf;
			item._VideoWallID = videowallid;
			List<VideoWallWhere_Ex> listResult = item.SelectList<VideoWallWhere_Ex>(SelectBy_VideoWallID, item.BuildParams__VideoWallID, ReadReader_ALL);			
			return listResult;
		}
		
		private static string SelectBy_VideoWallID = "select * from VideoWallWhere where VideoWallID=@VideoWallID";
		
		public virtual void UpdateParams__BranchID_VideoWallID(SqlParamDictionary paramlist)
		{	        
			PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
			PersistentObject.SetParameterValue(paramlist, "@VideoWallID", _VideoWallID);
		}
		
		
		/// <summary>
		/// The branch comes first in the arguments here, before the wall ID.
		/// </summary>
		public static List<VideoWallWhere_Ex> FindByWallBranch(ISqlFactory sf, Guid branchid, int videowallid)
		{		
			VideoWallWhere_Ex item = new VideoWallWhere_Ex();
			item.SqlFactory = sf;
			item._BranchID = branchid;
			item._VideoWallID = videowallid;
			List<VideoWallWhere_Ex> listResult = item.SelectList<VideoWallWhere_Ex>(SelectBy_BranchID_VideoWallID, item.BuildParams__BranchID_VideoWallID, ReadReader_ALL);			
			return listResult;
		}
		
		private static string SelectBy_BranchID_VideoWallID = "select * from VideoWallWhere where BranchID=@BranchID and VideoWallID=@VideoWallID";
		
		/// <summary>
		/// WHERE clause used by Update and Delete. A row is identified only by all three columns
		/// together.
		/// </summary>
		private static string pk = "VideoWallID = @VideoWallID  and BranchID = @BranchID  and ContentID = @ContentID ";
		
		
		/// <summary>
		/// Adds the country and content-name parameters after those the base builds, with
		/// SourceColumn names that match the row columns.
		/// </summary>
		public override void BuildDataParams()
		{
			base.BuildDataParams();
			var p0 = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            p0.SourceColumn = "CountryID";
            this.DataParams.Add("@CountryID", p0);
            var p1 = this.SqlFactory.CreateParam("@ContentName", SqlDbType.NVarChar);
            p1.SourceColumn = "ContentName";
            this.DataParams.Add("@ContentName", p1);
		}
		
		
		/// <summary>
		/// The base fills its own parameters first, then this adds the two extra values.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			base.UpdateDataParameters(paramlist);
			SetParameterValue(paramlist, "@CountryID", this._CountryID);
			SetParameterValue(paramlist, "@ContentName", this._ContentName);
		}
		
		
		/// <summary>
		/// Reads the two extra values by column name, so a row missing them depends on how
		/// GetRowValue handles absent names.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			base.ParseRow(row);
			this._CountryID = (Guid?) GetRowValue(row, "CountryID");
			this._ContentName = (string) GetRowValue(row, "ContentName");
        }
		
		
		/// <summary>
		/// Writes into the item argument rather than this, so the finder's throwaway instance can
		/// fill each new list element.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			base.ReadReader(item, reader);
			((VideoWallWhere_Ex) item)._CountryID = (Guid?) reader.GetField("COUNTRYID");
			((VideoWallWhere_Ex) item)._ContentName = (string) reader.GetField("CONTENTNAME");
		}
		
		
		/// <summary>
		/// Returns an empty list because SelectAll takes no parameters.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams_()
		{
			var list = new List<IDbDataParameter>();
			return list;
		}
		
		
		/// <summary>
		/// The wall ID is sent as Int and the two GUIDs as UniqueIdentifier, matching the names in
		/// SelectBy_VideoWallID_BranchID_ContentID.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__VideoWallID_BranchID_ContentID()
		{
			var list = new List<IDbDataParameter>();
			IDbDataParameter param_0 = this.SqlFactory.CreateParam("@VideoWallID", SqlDbType.Int);
			SetParameterValue(param_0, _VideoWallID);
			list.Add(param_0);
			IDbDataParameter param_1 = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param_1, _BranchID);
			list.Add(param_1);
			IDbDataParameter param_2 = this.SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param_2, _ContentID);
			list.Add(param_2);
			return list;
		}
		
		
		public virtual List<IDbDataParameter> BuildParams__CountryID()
		{
			var list = new List<IDbDataParameter>();
			IDbDataParameter param_0 = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param_0, _CountryID);
			list.Add(param_0);
			return list;
		}
		
		
		public virtual List<IDbDataParameter> BuildParams__ContentID()
		{
			var list = new List<IDbDataParameter>();
			IDbDataParameter param_0 = this.SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param_0, _ContentID);
			list.Add(param_0);
			return list;
		}
		
		
		public virtual List<IDbDataParameter> BuildParams__BranchID()
		{
			var list = new List<IDbDataParameter>();
			IDbDataParameter param_0 = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param_0, _BranchID);
			list.Add(param_0);
			return list;
		}
		
		
		public virtual List<IDbDataParameter> BuildParams__VideoWallID()
		{
			var list = new List<IDbDataParameter>();
			IDbDataParameter param_0 = this.SqlFactory.CreateParam("@VideoWallID", SqlDbType.Int);
			SetParameterValue(param_0, _VideoWallID);
			list.Add(param_0);
			return list;
		}
		
		
		/// <summary>
		/// The parameter order follows the clause in SelectBy_BranchID_VideoWallID.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__BranchID_VideoWallID()
		{
			var list = new List<IDbDataParameter>();
			IDbDataParameter param_0 = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param_0, _BranchID);
			list.Add(param_0);
			IDbDataParameter param_1 = this.SqlFactory.CreateParam("@VideoWallID", SqlDbType.Int);
			SetParameterValue(param_1, _VideoWallID);
			list.Add(param_1);
			return list;
		}
		
		
        /// <summary>
        /// On_Updating fires before the write. On_Updated fires only if the base Update returns
        /// without throwing. The result is the row count the base reports.
        /// </summary>
        public override int Update()
        {
            if (this.On_Updating!=null)
                this.On_Updating();
            int newrows = this.Update(null,pk);
            if (this.On_Updated!=null)
                this.On_Updated();
            return newrows;
        }
        /// <summary>
        /// Same event pattern as Update, with the row matched by the same three-column pk clause.
        /// </summary>
        public override int Delete()
        {
            if (this.On_Deleting != null)
                this.On_Deleting();
            int rows=this.Delete(pk);
            if (this.On_Deleted != null)
                this.On_Deleted();
            return rows;
        }
	}
}
