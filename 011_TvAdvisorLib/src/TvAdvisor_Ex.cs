/*
 * Extends the TvAdvisor packet record with bindable editing state for its video categories and
 * their videos, plus finders by company. Most properties keep a backing field and raise
 * SendPropertyChanged on set, and XmlIgnore leaves them out of XML serialization. LoadDataAsync
 * fills _VideoCategs on a background task. Setting _SelectedVideoCateg clears the category state
 * and starts LoadVideoCategDataAsync, which fills _CategVideos, _CategIcon and _VideosSize unless
 * the selection has moved on. SaveVideos, RemoveVideos and UpdateVideoCategNos write rows and then
 * call the sync web service with this packet's ID and _Environment.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

using PersistentLib;
using BririLor;

namespace TvAdvisorLib
{
    /// <summary>
    /// A TV Advisor packet with its video categories. The categories are PmAppData rows of the
    /// packet whose object ID is the packet ID; a category's videos and icon are rows whose object
    /// ID is the category ID. The TV size and resolution of the devices are rows under the app
    /// (TvAdvisorDeviceData).
    /// </summary>
    [Serializable()]
    public class TvAdvisor_Ex : TvAdvisor, IComparable<TvAdvisor_Ex>
    {
        /// <summary>
        /// Passed with the packet ID to both sync web service calls. It is a plain auto-property,
        /// so setting it raises no change notification.
        /// </summary>
        [XmlIgnore]
        public string _Environment { get; set; }

        private ObservableCollection<LibraryMedia_Ex> _p_Library;
        [XmlIgnore]
        public ObservableCollection<LibraryMedia_Ex> _Library
        {
            get { return _p_Library; }
            set
            {
                _p_Library = value;
                SendPropertyChanged("_Library");
            }
        }

        private TvAdvisorSpace _p_tvAdvisorSpace;
        [XmlIgnore]
        public TvAdvisorSpace tvAdvisorSpace
        {
            get { return _p_tvAdvisorSpace; }
            set
            {
                _p_tvAdvisorSpace = value;
                SendPropertyChanged("tvAdvisorSpace");
            }
        }

        /// <summary>
        /// Tells the devices showing this packet to sync.
        /// </summary>
        public bool UpdateLastChangeTimestamp()
        {
            try
            {
                // A new service client is made per call. Its async result is not awaited or
                // inspected, so true only means the request was issued without throwing here.
                BririLor.MyServices.MyServices ws = new BririLor.MyServices.MyServices();
                ws.UpdatePositionsLastSyncTimestampFromAppPacketAsync(this._ID.ToString(), _Environment);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Tells only the TV Advisor devices showing this packet to sync (its videos and icons).
        /// </summary>
        public bool UpdateLastChangeTimestampOnlyAndroid()
        {
            try
            {
                // Same pattern as UpdateLastChangeTimestamp, but it uses the TV Advisor packet
                // endpoint. SaveVideos and RemoveVideos call this one, while category writes call
                // the app-wide one.
                BririLor.MyServices.MyServices ws = new BririLor.MyServices.MyServices();
                ws.UpdatePositionsLastSyncTimestampFromTvAdvisorPacketAsync(this._ID.ToString(), _Environment);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool _p_LoadingData;
        [XmlIgnore]
        public bool _LoadingData
        {
            get { return _p_LoadingData; }
            set
            {
                _p_LoadingData = value;
                SendPropertyChanged("_LoadingData");
            }
        }

        /// <summary>
        /// Loads the packet's video categories in _No order. A failed query leaves the list as it was.
        /// </summary>
        public async void LoadDataAsync()
        {
            // The query runs on a thread-pool task so the caller's thread is not blocked.
            // Exceptions become null inside the task, so the await below never throws, and null
            // means keep the current list.
            Task<List<PmAppData_Ex>> task = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    // FindByAppPacket returns every row of the packet. Only VIDEO_CATEG rows hung
                    // directly on the packet (_AppObjectID equal to _ID) are categories. For
                    // example, categories with _No 3, 1, 2 come back ordered 1, 2, 3. _ID.Value
                    // throws if the packet has no ID, and that exception is caught into null.
                    return PmAppData_Ex.FindByAppPacket(SqlFactory, _ID.Value).Where(i => i._Type == DataObjectType.VIDEO_CATEG && i._AppObjectID == _ID).OrderBy(i => i._No).ToList();
                }
                catch
                {
                    return null;
                }
            });

            // LoadVideoCategDataAsync sets and clears the same flag, so it reflects whichever load
            // last changed it. The finally block resets it even if building the collection throws.
            _LoadingData = true;
            try
            {
                List<PmAppData_Ex> categs = await task;
                if (categs != null)
                    _VideoCategs = new ObservableCollection<PmAppData_Ex>(categs);
            }
            finally
            {
                _LoadingData = false;
            }
        }

        private bool _p_Deleting;
        [XmlIgnore]
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set
            {
                _p_Deleting = value;
                SendPropertyChanged("_Deleting");
            }
        }

        /// <summary>
        /// "used" when a content or campaign shows this packet (or the lookup gives no list), "ok"
        /// when none does, "failed" on an error.
        /// </summary>
        public string CheckUsedInContent()
        {
            try
            {
                List<PmAppCnt_Ex> list = PmAppCnt_Ex.FindByAppPacket(SqlFactory, this._ID.Value);
                // A null lookup result is treated the same as a non-empty one, so the packet only
                // counts as free when an actual empty list comes back.
                if (list == null || list.Count > 0)
                    return "used";

                return "ok";
            }
            catch
            {
                return "failed";
            }
        }

        #region Video Categories

        private ObservableCollection<PmAppData_Ex> _p_VideoCategs;
        [XmlIgnore]
        public ObservableCollection<PmAppData_Ex> _VideoCategs
        {
            get { return _p_VideoCategs; }
            set
            {
                _p_VideoCategs = value;
                SendPropertyChanged("_VideoCategs");
            }
        }

        private PmAppData_Ex _p_SelectedVideoCateg;
        [XmlIgnore]
        public PmAppData_Ex _SelectedVideoCateg
        {
            get { return _p_SelectedVideoCateg; }
            set
            {
                _p_SelectedVideoCateg = value;
                SendPropertyChanged("_SelectedVideoCateg");
                // The previous category's videos and icon are cleared before the new ones load.
                _CategVideos = new ObservableCollection<PmAppData_Ex>();
                _CategIcon = null;
                _VideosSize = 0;
                // Only a non-null selection starts a load. The load is async void, so this setter
                // returns before the videos arrive. _ID.Value throws here if the category has no
                // ID.
                if (_p_SelectedVideoCateg != null)
                    LoadVideoCategDataAsync(_p_SelectedVideoCateg._ID.Value);
            }
        }

        private string _p_NewVideoCategName;
        [XmlIgnore]
        public string _NewVideoCategName
        {
            get { return _p_NewVideoCategName; }
            set
            {
                _p_NewVideoCategName = value;
                SendPropertyChanged("_NewVideoCategName");
            }
        }

        private bool _p_SavingNewVideoCateg;
        [XmlIgnore]
        public bool _SavingNewVideoCateg
        {
            get { return _p_SavingNewVideoCateg; }
            set
            {
                _p_SavingNewVideoCateg = value;
                SendPropertyChanged("_SavingNewVideoCateg");
            }
        }

        private bool _p_RenamingVideoCateg;
        [XmlIgnore]
        public bool _RenamingVideoCateg
        {
            get { return _p_RenamingVideoCateg; }
            set
            {
                _p_RenamingVideoCateg = value;
                SendPropertyChanged("_RenamingVideoCateg");
            }
        }

        /// <summary>
        /// Writes the categories flagged as changed after a move.
        /// </summary>
        public bool UpdateVideoCategNos()
        {
            try
            {
                bool updated = false;

                // This throws if _VideoCategs was never loaded, and the catch then returns false.
                // If an Update fails partway, categories already written keep their cleared flag,
                // and no sync call is made.
                foreach (PmAppData_Ex categ in this._VideoCategs)
                {
                    if (categ._HasChanged)
                    {
                        categ.Update();
                        // The flag is cleared only after Update succeeds, so a category that
                        // failed is written again on the next call.
                        categ._HasChanged = false;
                        updated = true;
                    }
                }

                // The sync call is made only when at least one category row was actually written.
                if (updated)
                    UpdateLastChangeTimestamp();

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion Video Categories

        #region Category Videos

        /// <summary>
        /// Loads the videos (in _No order) and the icon of a category. A failed query leaves both empty.
        /// </summary>
        public async void LoadVideoCategDataAsync(Guid categId)
        {
            Task<List<PmAppData_Ex>> task = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    // On failure the task yields an empty list rather than null, so the filtering
                    // below always has a list to work on.
                    return PmAppData_Ex.FindByAppPacketObject(SqlFactory, _ID.Value, categId);
                }
                catch
                {
                    return new List<PmAppData_Ex>();
                }
            });

            _LoadingData = true;
            try
            {
                List<PmAppData_Ex> objects = await task;
                // A load that ends after another category was selected is dropped.
                if (_SelectedVideoCateg == null || _SelectedVideoCateg._ID != categId)
                    return;

                // FindAll keeps the VIDEO rows in any order, and OrderBy sorts them by their
                // stored position. Find returns the first icon row, or null when the category has
                // none.
                _CategVideos = new ObservableCollection<PmAppData_Ex>(objects.FindAll(i => i._Type == DataObjectType.VIDEO).OrderBy(i => i._No));
                _CategIcon = objects.Find(i => i._Type == DataObjectType.VIDEO_CATEG_ICON);
                // For example, two videos with blob sizes 100 and 250 give _VideosSize 350. An
                // empty category gives 0.
                _VideosSize = _CategVideos.Sum(i => i._BlobSize);
            }
            finally
            {
                _LoadingData = false;
            }
        }

        private ObservableCollection<PmAppData_Ex> _p_CategVideos;
        [XmlIgnore]
        public ObservableCollection<PmAppData_Ex> _CategVideos
        {
            get { return _p_CategVideos; }
            set
            {
                _p_CategVideos = value;
                SendPropertyChanged("_CategVideos");
            }
        }

        private PmAppData_Ex _p_SelectedVideo;
        [XmlIgnore]
        public PmAppData_Ex _SelectedVideo
        {
            get { return _p_SelectedVideo; }
            set
            {
                _p_SelectedVideo = value;
                SendPropertyChanged("_SelectedVideo");
            }
        }

        private PmAppData_Ex _p_CategIcon;
        [XmlIgnore]
        public PmAppData_Ex _CategIcon
        {
            get { return _p_CategIcon; }
            set
            {
                _p_CategIcon = value;
                SendPropertyChanged("_CategIcon");
            }
        }

        private bool _p_RemovingCategIcon;
        [XmlIgnore]
        public bool _RemovingCategIcon
        {
            get { return _p_RemovingCategIcon; }
            set
            {
                _p_RemovingCategIcon = value;
                SendPropertyChanged("_RemovingCategIcon");
            }
        }

        private long _p_VideosSize;
        [XmlIgnore]
        public long _VideosSize
        {
            get { return _p_VideosSize; }
            set
            {
                _p_VideosSize = value;
                SendPropertyChanged("_VideosSize");
            }
        }

        private bool _p_AddingVideos;
        [XmlIgnore]
        public bool _AddingVideos
        {
            get { return _p_AddingVideos; }
            set
            {
                _p_AddingVideos = value;
                SendPropertyChanged("_AddingVideos");
            }
        }

        private bool _p_SavingVideos;
        [XmlIgnore]
        public bool _SavingVideos
        {
            get { return _p_SavingVideos; }
            set
            {
                _p_SavingVideos = value;
                SendPropertyChanged("_SavingVideos");
            }
        }

        private bool _p_RemovingVideos;
        [XmlIgnore]
        public bool _RemovingVideos
        {
            get { return _p_RemovingVideos; }
            set
            {
                _p_RemovingVideos = value;
                SendPropertyChanged("_RemovingVideos");
            }
        }

        private bool _p_RevertingVideos;
        [XmlIgnore]
        public bool _RevertingVideos
        {
            get { return _p_RevertingVideos; }
            set
            {
                _p_RevertingVideos = value;
                SendPropertyChanged("_RevertingVideos");
            }
        }

        /// <summary>
        /// Splits the files by whether their blob exists. Index 0 holds the missing ones and index
        /// 1 the present ones, in input order. An empty input gives two empty lists.
        /// </summary>
        public List<List<LibraryMedia_Ex>> CheckFilesExist(List<LibraryMedia_Ex> files)
        {
            List<List<LibraryMedia_Ex>> lists = new List<List<LibraryMedia_Ex>>();
            List<LibraryMedia_Ex> NotCopied = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> Copied = new List<LibraryMedia_Ex>();

            foreach (LibraryMedia_Ex file in files)
            {
                if (file._MyBlob.Exists())
                    Copied.Add(file);
                else
                    NotCopied.Add(file);
            }

            lists.Add(NotCopied);
            lists.Add(Copied);

            return lists;
        }

        /// <summary>
        /// Stores the category's videos in list order and returns those whose save failed. Once
        /// any video is new or out of place, every video is passed on, so that all _No values match
        /// the list again.
        /// </summary>
        public List<PmAppData_Ex> SaveVideos()
        {
            List<PmAppData_Ex> failed = new List<PmAppData_Ex>();
            List<PmAppData_Ex> save = new List<PmAppData_Ex>();
            // The first pass only decides whether anything needs writing. For example, with A (_No
            // 0), B (_No 2) and a new C, B sits at index 1 with _No 2, so save holds B and C.
            for (int x = 0; x < this._CategVideos.Count; x++)
            {
                if (this._CategVideos[x]._IsNew || this._CategVideos[x]._No != x)
                    save.Add(this._CategVideos[x]);
            }

            if (save.Count > 0)
            {
                // The second pass goes over the whole list with its indices. Videos already in
                // place (A above) pass through SaveVideo without a write and count as successes.
                for (int x = 0; x < this._CategVideos.Count; x++)
                {
                    if (!SaveVideo(this._CategVideos[x], x))
                        failed.Add(this._CategVideos[x]);
                }
            }

            // Devices are told to sync when at least one saved video succeeded. With nothing to
            // save both counts are 0, so no call is made. With 2 to save and 1 failure, the call
            // is made.
            if (failed.Count < save.Count)
                UpdateLastChangeTimestampOnlyAndroid();

            return failed;
        }

        /// <summary>
        /// Inserts a new video, or updates a stored one whose _No is not its place in the list.
        /// </summary>
        public bool SaveVideo(PmAppData_Ex m, int no)
        {
            try
            {
                if (m._IsNew)
                {
                    // _No is set before Insert so the row is stored with its list position. _IsNew
                    // is cleared only after Insert returns, so a failed insert is attempted as an
                    // insert again on the next save.
                    m._No = no;
                    m.Insert();
                    m._IsNew = false;
                    m._HasChanged = false;
                }
                else if (m._No != no)
                {
                    m._No = no;
                    m.Update();
                    m._HasChanged = false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the stored videos among the items and returns those whose deletion failed. An
        /// unsaved video has no row to delete. The devices are told only when a stored one went.
        /// </summary>
        public List<PmAppData_Ex> RemoveVideos(List<PmAppData_Ex> items)
        {
            List<PmAppData_Ex> failed = new List<PmAppData_Ex>();
            foreach (PmAppData_Ex med in items)
            {
                try
                {
                    // An unsaved video is never put in failed, so the caller can drop it from the
                    // list as if it were removed.
                    if (!med._IsNew)
                        med.Delete();
                }
                catch
                {
                    failed.Add(med);
                }
            }

            // This uses the failed list built above. Items that are new, or whose Delete threw, do
            // not trigger the sync.
            if (items.Exists(i => !i._IsNew && !failed.Contains(i)))
                UpdateLastChangeTimestampOnlyAndroid();

            return failed;
        }

        #endregion Category Videos

        /// <summary>
        /// These hold the _Type values that separate the rows. The TV_* values mark device
        /// settings, and VIDEO_CATEG, VIDEO_CATEG_ICON and VIDEO mark the rows loaded above.
        /// </summary>
        public class DataObjectType
        {
            public static string TV_SIZE = "TV_SIZE";
            public static string TV_RES_WIDTH = "TV_RES_WIDTH";
            public static string TV_RES_HEIGHT = "TV_RES_HEIGHT";
            public static string VIDEO_CATEG = "VIDEO_CATEG";
            public static string VIDEO_CATEG_ICON = "VIDEO_CATEG_ICON";
            public static string VIDEO = "VIDEO";
        }

        /// <summary>
        /// Orders packets by name using string.CompareTo, which is culture-sensitive. This throws
        /// if this packet's _Name is null, and a null name on the other side sorts first.
        /// </summary>
        public int CompareTo(TvAdvisor_Ex that)
        {
            return this._Name.CompareTo(that._Name);
        }

        //
        // Finders
        //
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            item.ReadReader(item, reader);
        }

        /// <summary>
        /// The search instance only carries the SqlFactory and the key values.
        /// BuildParams__CompanyID reads them when SelectList asks for parameters, and each row read
        /// comes back as a new TvAdvisor_Ex.
        /// </summary>
        public static List<TvAdvisor_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            TvAdvisor_Ex searchparam = new TvAdvisor_Ex();
            searchparam.SqlFactory = sf;
            searchparam._CompanyID = companyid;
            return searchparam.SelectList<TvAdvisor_Ex>(SelectBy_CompanyID, searchparam.BuildParams__CompanyID, ReadReader_ALL);
        }

        private static string SelectBy_CompanyID = @"select * from TvAdvisor where CompanyID=@CompanyID";

        /// <summary>
        /// Uses the same parameter pattern, but matches on both company and name and asks for a
        /// single row.
        /// </summary>
        public static TvAdvisor_Ex FindByCompanyName(ISqlFactory sf, Guid companyid, string name)
        {
            TvAdvisor_Ex searchparam = new TvAdvisor_Ex();
            searchparam.SqlFactory = sf;
            searchparam._CompanyID = companyid;
            searchparam._Name = name;
            return searchparam.SelectSingleRow<TvAdvisor_Ex>(SelectBy_CompanyID_Name, searchparam.BuildParams__CompanyID_Name, ReadReader_ALL);
        }

        private static string SelectBy_CompanyID_Name = @"select * from TvAdvisor where CompanyID=@CompanyID and Name=@Name";

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_CompanyID, _CompanyID);
            paramlist.Add(param_CompanyID);

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID_Name()
        {
            // Starts from the company parameter list, so the parameters come out in the order
            // @CompanyID, then @Name, matching the query text.
            List<IDbDataParameter> paramlist = BuildParams__CompanyID();

            // No size is given for @Name here, unlike the generated column mappings.
            IDbDataParameter param_Name = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            SetParameterValue(param_Name, _Name);
            paramlist.Add(param_Name);

            return paramlist;
        }

        public override int Delete()
        {
            return Delete(pk);
        }

        private static string pk = @"ID = @ID ";
    }
}
