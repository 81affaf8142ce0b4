/*
 * Holds a TeachMe category together with the fields of its link to one TeachMe, and drives the
 * screen that edits the category's media and the employees allowed to view it. LoadDataAsync reads
 * the TeachMe and the media in the background, then starts LoadWhoDataAsync, which marks the
 * attached employees. Both need SqlFactory and _ID set first, and the second also needs
 * _CompanyID. SaveMedia and RemoveMedia write media rows and, through ChangeFileUsed, keep a use
 * count in each library file's blob metadata under a short lease, then stamp the TeachMe's last
 * change. Update also writes the category's place in the link row when the category was read
 * within a TeachMe.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// A TeachMe category (TMCateg row). Within one TeachMe it also carries the fields of its
    /// TMCategTM link row: the TeachMe, its place (_No) and the time its "who" (the employees
    /// allowed to view it) last changed. Only FindByTeachMe fills them. The category's media are
    /// TMMedia rows of that TeachMe; the library files they point at count their users in the
    /// blob metadata USED.
    /// </summary>
    [Serializable]
    public class TMCateg_Ex : TMCateg
    {
        #region link row
        /// <summary>
        /// Set by ReadReader_ALL from a join, by FindByTeachMe as the query key and by
        /// LoadDataAsync; while it has a value, Update also rewrites _No in the TMCategTM row of
        /// this TeachMe.
        /// </summary>
        [XmlIgnore]
        public Guid? _TeachMeID
        {
            get { return _p_TeachMeID; }
            set { _p_TeachMeID = value; SendPropertyChanged("_TeachMeID"); }
        }
        private Guid? _p_TeachMeID;

        /// <summary>
        /// The category's place in the TeachMe, written back only through the UpdateNo statement in
        /// Update.
        /// </summary>
        [XmlIgnore]
        public short? _No
        {
            get { return _p_No; }
            set { _p_No = value; SendPropertyChanged("_No"); }
        }
        private short? _p_No;

        /// <summary>
        /// Copied from the link row by LoadWhoDataAsync and set to the UTC time stored by
        /// SelectUnselectWho.
        /// </summary>
        [XmlIgnore]
        public DateTime? _WhoChangeTimestamp
        {
            get { return _p_WhoChangeTimestamp; }
            set { _p_WhoChangeTimestamp = value; SendPropertyChanged("_WhoChangeTimestamp"); }
        }
        private DateTime? _p_WhoChangeTimestamp;
        #endregion

        #region UI state
        /// <summary>
        /// Filled by LoadDataAsync; SaveMedia and RemoveMedia stamp its last-change time only when
        /// it is set.
        /// </summary>
        [XmlIgnore]
        public TeachMe_Ex _MyTeachMe
        {
            get { return _p_MyTeachMe; }
            set { _p_MyTeachMe = value; SendPropertyChanged("_MyTeachMe"); }
        }
        private TeachMe_Ex _p_MyTeachMe;

        /// <summary>
        /// Kept in _No order; SaveMedia treats each list index as the new place of the medium at
        /// it.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<TMMedia_Ex> _MyMedia
        {
            get { return _p_MyMedia; }
            set { _p_MyMedia = value; SendPropertyChanged("_MyMedia"); }
        }
        private ObservableCollection<TMMedia_Ex> _p_MyMedia;

        [XmlIgnore]
        public TMMedia_Ex _SelectedMedia
        {
            get { return _p_SelectedMedia; }
            set { _p_SelectedMedia = value; SendPropertyChanged("_SelectedMedia"); }
        }
        private TMMedia_Ex _p_SelectedMedia;

        /// <summary>
        /// The company's employees; _IsAttached marks those who may view the category.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Employee_Ex> _AllEmployees
        {
            get { return _p_AllEmployees; }
            set { _p_AllEmployees = value; SendPropertyChanged("_AllEmployees"); }
        }
        private ObservableCollection<Employee_Ex> _p_AllEmployees;

        /// <summary>
        /// The loaders set their flag only around the await and clear it in finally, so a failed
        /// load still clears it.
        /// </summary>
        [XmlIgnore]
        public bool _LoadingData
        {
            get { return _p_LoadingData; }
            set { _p_LoadingData = value; SendPropertyChanged("_LoadingData"); }
        }
        private bool _p_LoadingData;

        [XmlIgnore]
        public bool _LoadingWhoData
        {
            get { return _p_LoadingWhoData; }
            set { _p_LoadingWhoData = value; SendPropertyChanged("_LoadingWhoData"); }
        }
        private bool _p_LoadingWhoData;

        [XmlIgnore]
        public bool _SelectingWho
        {
            get { return _p_SelectingWho; }
            set { _p_SelectingWho = value; SendPropertyChanged("_SelectingWho"); }
        }
        private bool _p_SelectingWho;

        [XmlIgnore]
        public bool _AddingMedia
        {
            get { return _p_AddingMedia; }
            set { _p_AddingMedia = value; SendPropertyChanged("_AddingMedia"); }
        }
        private bool _p_AddingMedia;

        [XmlIgnore]
        public bool _SavingMedia
        {
            get { return _p_SavingMedia; }
            set { _p_SavingMedia = value; SendPropertyChanged("_SavingMedia"); }
        }
        private bool _p_SavingMedia;

        [XmlIgnore]
        public bool _RemovingMedia
        {
            get { return _p_RemovingMedia; }
            set { _p_RemovingMedia = value; SendPropertyChanged("_RemovingMedia"); }
        }
        private bool _p_RemovingMedia;

        [XmlIgnore]
        public bool _RevertingMedia
        {
            get { return _p_RevertingMedia; }
            set { _p_RevertingMedia = value; SendPropertyChanged("_RevertingMedia"); }
        }
        private bool _p_RevertingMedia;
        #endregion

        #region media
        /// <summary>
        /// Loads the category's media of the TeachMe, in their order, and then its "who".
        /// </summary>
        public async void LoadDataAsync(Guid teachMeID)
        {
            // Stored first so that LoadWhoDataAsync, started at the end, reads the links of this
            // TeachMe.
            _TeachMeID = teachMeID;
            // The task starts before the loading flag is set; any failure in either read, a null
            // _ID included, yields an empty list, so the screen shows no media rather than an
            // error.
            Task<List<TMMedia_Ex>> task = Task<List<TMMedia_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    _MyTeachMe = TeachMe_Ex.Find(SqlFactory, teachMeID);
                    return TMMedia_Ex.FindByTeachMeCateg(SqlFactory, teachMeID, _ID.Value);
                }
                catch
                {
                    return new List<TMMedia_Ex>();
                }
            });
            _LoadingData = true;
            try
            {
                List<TMMedia_Ex> media = await task;
                // Sorting by _No makes list index match stored place, which lets SaveMedia skip
                // media that did not move.
                _MyMedia = new ObservableCollection<TMMedia_Ex>(media.OrderBy(i => i._No));
            }
            finally
            {
                _LoadingData = false;
            }
            // Not awaited: this returns at once while the employee list loads in the background.
            LoadWhoDataAsync();
        }

        /// <summary>
        /// Reads the company's employees, marks those attached to the category in this TeachMe
        /// and takes the current "who" change time of the link row.
        /// </summary>
        public async void LoadWhoDataAsync()
        {
            // Needs _CompanyID and _TeachMeID; a null one throws inside the task, the task returns
            // null and _AllEmployees keeps its old value.
            Task<List<Employee_Ex>> task = Task<List<Employee_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    List<Employee_Ex> employees = Employee_Ex.FindByCompany(SqlFactory, _CompanyID.Value);
                    List<EmployeeTMCateg_Ex> attached = EmployeeTMCateg_Ex.FindByTeachMeCateg(SqlFactory, _TeachMeID.Value, _ID.Value);
                    foreach (Employee_Ex employee in employees)
                    {
                        // An employee is attached when any EmployeeTMCateg row of this TeachMe and
                        // category names them; with rows for A and C out of A, B and C, only B
                        // stays unmarked.
                        employee._IsAttached = attached.Exists(i => i._EmployeeID == employee._ID);
                    }
                    TMCategTM_Ex link = TMCategTM_Ex.Find(SqlFactory, _ID.Value, _TeachMeID.Value);
                    // Without a link row the change time keeps its old value.
                    if (link != null)
                    {
                        _WhoChangeTimestamp = link._WhoChangeTimestamp;
                    }
                    // Sorted by Employee_Ex's own comparison before the screen gets the list.
                    employees.Sort();
                    return employees;
                }
                catch
                {
                    return null;
                }
            });
            _LoadingWhoData = true;
            try
            {
                List<Employee_Ex> employees = await task;
                if (employees != null)
                {
                    _AllEmployees = new ObservableCollection<Employee_Ex>(employees);
                }
            }
            finally
            {
                _LoadingWhoData = false;
            }
        }

        /// <summary>
        /// Gives the employee the category (checked) or takes it away, and stamps the link row's
        /// "who" change time so that other users see the change. Returns false on a failure.
        /// </summary>
        public bool SelectUnselectWho(Employee_Ex employee, bool check)
        {
            try
            {
                // Only this employee's rows are read; there may be more than one, and unchecking
                // deletes them all.
                List<EmployeeTMCateg_Ex> attached = EmployeeTMCateg_Ex.FindByTeachMeCateg(SqlFactory, _TeachMeID.Value, _ID.Value)
                    .FindAll(i => i._EmployeeID == employee._ID);
                // Checking an employee who is already attached inserts nothing, so no second row
                // is made; the change time is still stamped below.
                if (check && attached.Count == 0)
                {
                    EmployeeTMCateg_Ex row = new EmployeeTMCateg_Ex();
                    row.SqlFactory = SqlFactory;
                    row._ID = Guid.NewGuid();
                    row._EmployeeID = employee._ID;
                    row._TMCategID = _ID;
                    row._TeachMeID = _TeachMeID;
                    row.Insert();
                }
                if (!check)
                {
                    foreach (EmployeeTMCateg_Ex row in attached)
                    {
                        row.SqlFactory = SqlFactory;
                        row.Delete();
                    }
                }
                // Runs after the employee rows have changed, so a failure from here on returns
                // false with those rows already written.
                TMCategTM_Ex link = TMCategTM_Ex.Find(SqlFactory, _ID.Value, _TeachMeID.Value);
                link.SqlFactory = SqlFactory;
                link._WhoChangeTimestamp = DateTime.UtcNow;
                link.Update();
                _WhoChangeTimestamp = link._WhoChangeTimestamp;
                // The in-memory flag changes only after every write has succeeded.
                employee._IsAttached = check;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Splits library files into those whose blob is missing (index 0) and those that exist
        /// (index 1). Each check is a blob request.
        /// </summary>
        public List<List<LibraryMedia_Ex>> CheckFilesExist(List<LibraryMedia_Ex> files)
        {
            // A file without a blob reference counts as missing; files X (blob exists) and Y (null
            // blob) give [[Y], [X]].
            List<LibraryMedia_Ex> missing = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> existing = new List<LibraryMedia_Ex>();
            foreach (LibraryMedia_Ex file in files)
            {
                if (file._MyBlob != null && file._MyBlob.Exists())
                    existing.Add(file);
                else
                    missing.Add(file);
            }
            return new List<List<LibraryMedia_Ex>> { missing, existing };
        }

        /// <summary>
        /// Writes new media and the new places of moved ones, in list order. A new medium raises
        /// its file's use count first. Returns the media that could not be saved.
        /// </summary>
        public List<TMMedia_Ex> SaveMedia(CloudBlobContainer container)
        {
            // For stored media at places 0 and 2 plus one new medium, the first is skipped, the
            // second is updated to 1 and the new one is inserted at 2.
            List<TMMedia_Ex> failed = new List<TMMedia_Ex>();
            int saved = 0;
            for (int i = 0; i < _MyMedia.Count; i++)
            {
                TMMedia_Ex media = _MyMedia[i];
                // A null _No never equals i, so such a medium is always written.
                if (!media._IsNew && media._No == i) continue;
                try
                {
                    media.SqlFactory = SqlFactory;
                    // The place is set before the count change, so a new medium that fails keeps
                    // its index in memory without being inserted.
                    media._No = (short)i;
                    if (media._IsNew)
                    {
                        // The count is raised before the insert; if the insert then throws, the
                        // raised count stays and the medium is listed as failed.
                        string hash = ChangeFileUsed(media._Path, container, 1);
                        // For a positive delta a missing blob also gives null, so a medium whose
                        // file is gone is not inserted.
                        if (hash == null)
                        {
                            failed.Add(media);
                            continue;
                        }
                        // The hash comes from the file's metadata and is "" when the file has
                        // none.
                        media._Hash = hash;
                        media.Insert();
                        media._IsNew = false;
                    }
                    else
                    {
                        media.Update();
                    }
                    media._HasChanged = false;
                    saved++;
                }
                catch
                {
                    failed.Add(media);
                }
            }
            // The TeachMe's last change is stamped once, and only when at least one medium was
            // written.
            if (saved > 0 && _MyTeachMe != null)
            {
                _MyTeachMe.UpdateLastChangeTimestamp();
            }
            return failed;
        }

        /// <summary>
        /// Deletes stored media and lowers their files' use counts; media not yet saved are only
        /// dropped. Returns the media that could not be removed.
        /// </summary>
        public List<TMMedia_Ex> RemoveMedia(List<TMMedia_Ex> items, CloudBlobContainer container)
        {
            List<TMMedia_Ex> failed = new List<TMMedia_Ex>();
            int removed = 0;
            foreach (TMMedia_Ex media in items)
            {
                // New media have no row and no count yet, so they are skipped and never reported
                // as failed.
                if (media._IsNew) continue;
                try
                {
                    // A missing blob gives "" for a negative delta, so its row is still deleted;
                    // only a failure keeps the medium.
                    if (ChangeFileUsed(media._Path, container, -1) == null)
                    {
                        failed.Add(media);
                        continue;
                    }
                    media.SqlFactory = SqlFactory;
                    media.Delete();
                    removed++;
                }
                catch
                {
                    failed.Add(media);
                }
            }
            if (removed > 0 && _MyTeachMe != null)
            {
                _MyTeachMe.UpdateLastChangeTimestamp();
            }
            return failed;
        }

        /// <summary>
        /// Drops unsaved additions and moves by reading the media again.
        /// </summary>
        public void RevertMedia()
        {
            // Unsaved new media and changed places are lost; blob counts are untouched, since new
            // media never raised one.
            List<TMMedia_Ex> media = TMMedia_Ex.FindByTeachMeCateg(SqlFactory, _TeachMeID.Value, _ID.Value);
            _MyMedia = new ObservableCollection<TMMedia_Ex>(media.OrderBy(i => i._No));
        }

        /// <summary>
        /// Adds delta to the USED count of the file at path ("container/blob") under a short
        /// lease, never going below zero, and returns the file's HASH; "" when the blob is gone
        /// and nothing is counted, null on a failure.
        /// </summary>
        private static string ChangeFileUsed(string path, CloudBlobContainer container, int delta)
        {
            // path must begin with the container name and a slash; container "media" and path
            // "media/a/b.mp4" give the blob name "a/b.mp4".
            CloudBlockBlob file = container.GetBlockBlobReference(path.Remove(0, container.Name.Length + 1));
            // A fresh lease id for this change; the lease keeps the metadata from being set
            // elsewhere for up to 60 seconds while the count is read and rewritten.
            string lease = Guid.NewGuid().ToString();
            try
            {
                // Removing a use of a file that is gone counts as done (""), while adding one
                // fails (null).
                if (!file.Exists()) return delta < 0 ? "" : null;
                file.AcquireLease(TimeSpan.FromSeconds(60), lease);
                AccessCondition condition = AccessCondition.GenerateLeaseCondition(lease);
                file.FetchAttributes(condition);
                // The lower-case "used" key is kept only when no upper-case one exists; otherwise
                // "USED" is written, so a file tagged either way keeps a single count.
                string key = file.Metadata.ContainsKey("used") && !file.Metadata.ContainsKey("USED") ? "used" : "USED";
                string used;
                file.Metadata.TryGetValue(key, out used);
                // A missing count reads as 0: "3" with -1 gives "2", an absent count with -1 gives
                // "0", and an absent count with +1 gives "1".
                file.Metadata[key] = Math.Max(0, Convert.ToInt32(used) + delta).ToString();
                file.SetMetadata(condition);
                // The lease is broken at once rather than left to run out its 60 seconds.
                file.BreakLease(TimeSpan.FromSeconds(0));
                string hash;
                // HASH is looked up in upper case first, then in lower case; an absent hash comes
                // back as "", which callers take as success.
                if (!file.Metadata.TryGetValue("HASH", out hash)) file.Metadata.TryGetValue("hash", out hash);
                return hash ?? "";
            }
            catch
            {
                // On any failure the lease is broken so the file is not held for the rest of the
                // 60 seconds; a failure of the break itself is ignored.
                try { file.BreakLease(TimeSpan.FromSeconds(0)); } catch { }
                return null;
            }
        }
        #endregion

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
        /// The link row's fields are read when the query joins TMCategTM; a plain TMCateg row
        /// leaves them null.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            TMCateg_Ex categ = (TMCateg_Ex)item;
            categ.ReadReader(item, reader);
            categ._TeachMeID = (Guid?)reader.GetField("TEACHMEID");
            categ._No = (short?)reader.GetField("NO");
            categ._WhoChangeTimestamp = (DateTime?)reader.GetField("WHOCHANGETIMESTAMP");
        }

        private static string SelectBy_CompanyID = "select * from TMCateg where CompanyID=@CompanyID";
        /// <summary>
        /// The join puts the link row's columns after TMCateg.*, where ReadReader_ALL reads them
        /// into the link fields.
        /// </summary>
        private static string SelectBy_TeachMeID =
            "select TMCateg.*, TMCategTM.TeachMeID, TMCategTM.No, TMCategTM.WhoChangeTimestamp from TMCateg " +
            "join TMCategTM on TMCategTM.TMCategID=TMCateg.ID where TMCategTM.TeachMeID=@TeachMeID";
        /// <summary>
        /// Only the place in this TeachMe's link row changes; other TeachMes holding the same
        /// category keep theirs.
        /// </summary>
        private static string UpdateNo = "update TMCategTM set No=@No where TMCategID=@ID and TeachMeID=@TeachMeID";
        /// <summary>
        /// Matches every link row of the category whatever its TeachMe; CheckUsedInTeachMe only
        /// looks at whether there are any.
        /// </summary>
        private static string SelectLinksBy_ID =
            "select TMCateg.*, TMCategTM.TeachMeID, TMCategTM.No, TMCategTM.WhoChangeTimestamp from TMCateg " +
            "join TMCategTM on TMCategTM.TMCategID=TMCateg.ID where TMCateg.ID=@ID";

        /// <summary>
        /// "used" while a TeachMe holds the category, "ok" when none does, "failed" when the check
        /// fails.
        /// </summary>
        public string CheckUsedInTeachMe()
        {
            try
            {
                List<TMCateg_Ex> links = SelectList<TMCateg_Ex>(SelectLinksBy_ID, BuildParams__ID, ReadReader_ALL);
                // A null result is answered as "used", the same as one or more link rows.
                if (links == null || links.Count > 0)
                    return "used";
                return "ok";
            }
            catch
            {
                return "failed";
            }
        }

        public static List<TMCateg_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            TMCateg_Ex item = new TMCateg_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            return item.SelectList<TMCateg_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
        }

        /// <summary>
        /// The categories of a TeachMe with the fields of their link rows.
        /// </summary>
        public static List<TMCateg_Ex> FindByTeachMe(ISqlFactory sf, Guid teachmeid)
        {
            // The TeachMe id set here is only the query key; the rows read back take theirs from
            // the join.
            TMCateg_Ex item = new TMCateg_Ex();
            item.SqlFactory = sf;
            item._TeachMeID = teachmeid;
            return item.SelectList<TMCateg_Ex>(SelectBy_TeachMeID, item.BuildParams__TeachMeID, ReadReader_ALL);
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

        public virtual List<IDbDataParameter> BuildParams__TeachMeID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter TeachMeID_param = SqlFactory.CreateParam("@TeachMeID", SqlDbType.UniqueIdentifier);
            SetParameterValue(TeachMeID_param, _TeachMeID);
            paramlist.Add(TeachMeID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__No_ID_TeachMeID()
        {
            // Starts from the TeachMe parameter and adds @No and @ID, the three parameters that
            // UpdateNo names.
            List<IDbDataParameter> paramlist = BuildParams__TeachMeID();
            IDbDataParameter No_param = SqlFactory.CreateParam("@No", SqlDbType.SmallInt);
            SetParameterValue(No_param, _No);
            paramlist.Add(No_param);
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }

        /// <summary>
        /// Writes the category and, for a category read within a TeachMe, its place in the link
        /// row.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int count = Update(null, pk);
            // Only a category read within a TeachMe has its place written; the link update's row
            // count is not added to the returned count.
            if (_TeachMeID.HasValue)
            {
                SqlFactory.ExecuteNonQuery(UpdateNo, BuildParams__No_ID_TeachMeID());
            }
            if (On_Updated != null) { On_Updated(); }
            return count;
        }

        /// <summary>
        /// Deletes the TMCateg row alone; its link rows, media and employee rows are not touched
        /// here.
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
