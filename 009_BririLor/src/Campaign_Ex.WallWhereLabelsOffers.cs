/*
 * Keeps track of which branch video walls show this campaign, and stores the campaign's label and
 * offer images along with usage counters on their storage blobs. loadWallWhereData and
 * CancelWhereWallChanges reload the country, walls, branches and wall assignments from SqlFactory.
 * Assigning _WallWhereList sets each wall's _IsWhereAttached flag. Selecting a wall loads its
 * branches on first use and marks each branch as attached or not. Saving an image raises the USED
 * counter in its blob's metadata before inserting the row, and deleting lowers the counter before
 * removing the row; UpdateLastChangeTimestamp runs once a batch stores at least one change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PersistentLib;
using BririLor.MyServices;
using Microsoft.WindowsAzure.Storage.Blob;
using BririLor;
using System.Security.Cryptography;
using OfficeOpenXml;
using System.Net.NetworkInformation;
using Humanizer;
using System.Security.Principal;

namespace BririLor
{
    public partial class Campaign_Ex : Campaign
    {
        /// <summary>
        /// Builds a new collection on every read, so callers get a snapshot rather than a live
        /// view. Empty search text returns every wall, and a null _VideoWalls returns an empty
        /// collection. Otherwise the match ignores case by upper-casing both sides and trims the
        /// search text, so " lobby " matches "Main LOBBY". Walls with a null _Name are left out
        /// whenever a filter applies.
        /// </summary>
        public ObservableCollection<VideoWall_Ex> _SearchedVideoWalls
        {
            get
            {
                if(_VideoWalls != null)
                {
                    if (string.IsNullOrEmpty(_VideoWallSerachText))
                        return new ObservableCollection<VideoWall_Ex>(_VideoWalls);
                    else
                        return new ObservableCollection<VideoWall_Ex>(_VideoWalls.ToList().FindAll(c => c._Name != null && c._Name.ToUpper().Contains((_VideoWallSerachText ?? "").Trim().ToUpper())));
                }
                
                return new ObservableCollection<VideoWall_Ex>();
            }
        }
        /// <summary>
        /// Branches load only when the wall has no _MyBranches yet or the list is empty. Later
        /// selections reuse the cached list and do not recompute its attached flags, which is why
        /// CancelWhereWallChanges clears _MyBranches. _WallWhereList, _Country._CompanyID and the
        /// wall's _ID must be set before a non-null wall is assigned.
        /// </summary>
        [XmlIgnore]
        public VideoWall_Ex _SelectedVideoWall
        {
            get
            {
                return _p_SelectedVideoWall;
            }
            set
            {
                _p_SelectedVideoWall = value;
                if (_p_SelectedVideoWall != null)
                {
                    if (_p_SelectedVideoWall._MyBranches == null || (_p_SelectedVideoWall._MyBranches != null && _p_SelectedVideoWall._MyBranches.Count == 0))
                    {
                        // Fetches the company's branches that hold devices of this wall, sorted by
                        // name, so each branch can be flagged against the current assignments.
                        _p_SelectedVideoWall._MyBranches = new ObservableCollection<Branch_Ex>(Branch_Ex.FindWithAllDevicesOfVideoWall(SqlFactory, _p_SelectedVideoWall._ID.Value, _Country._CompanyID.Value).OrderBy(i => i._Name));
                        // Becomes true when any of the wall's branches has an assignment row for
                        // this wall; it then sets the wall's own _IsWhereAttached flag.
                        bool _b_atcLeastOne = false;
                        if(_p_SelectedVideoWall._MyBranches != null)
                        {
                            foreach(var b in _p_SelectedVideoWall._MyBranches)
                            {
                                if (_WallWhereList.FirstOrDefault(i => i._VideoWallID == _p_SelectedVideoWall._ID && i._BranchID == b._ID) != null)
                                {
                                    b._IsWallContentAttached = true;
                                    _b_atcLeastOne = true;
                                }
                                else
                                {
                                    b._IsWallContentAttached = false;
                                }
                            }
                        }
                        if (_b_atcLeastOne)
                            _p_SelectedVideoWall._IsWhereAttached = true;
                        else
                            _p_SelectedVideoWall._IsWhereAttached = false;
                    }
                }
                // Notification fires on every assignment, including null and unchanged values.
                SendPropertyChanged("_SelectedVideoWall");
            }
        }
        /// <summary>
        /// Holds the wall that was selected before a reload. It is looked up in _VideoWalls before
        /// that list is replaced, so it is an object from the previous list and is not the reloaded
        /// one.
        /// </summary>
        [XmlIgnore]
        public VideoWall_Ex _OldSelectedVideoWall
        {
            get
            {
                return _p_OldSelectedVideoWall;
            }
            set
            {
                _p_OldSelectedVideoWall = value;
            }
        }

        /// <summary>
        /// Walks _VideoWalls, so that list must be loaded before this is assigned. A wall counts as
        /// attached when any entry carries its _ID, and a null list clears every wall's flag.
        /// Branch flags in a wall's cached _MyBranches are not touched here.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<VideoWallWhere_Ex> _WallWhereList
        {
            get
            {
                return _p_WallWhereList;
            }
            set
            {
                _p_WallWhereList = value;
                foreach(var vw in _VideoWalls)
                {
                    if(_p_WallWhereList != null && _p_WallWhereList.FirstOrDefault(i=>i._VideoWallID == vw._ID) != null)
                    {
                        vw._IsWhereAttached = true;
                    }
                    else
                    {
                        vw._IsWhereAttached = false;
                    }
                }
                SendPropertyChanged("_WallWhereList");
            }
        }
       
        /// <summary>
        /// The order matters. The old selection is recorded and then cleared, because it belongs to
        /// the list about to be replaced. _VideoWalls must be reloaded before _WallWhereList,
        /// because that setter marks the walls.
        /// </summary>
        void loadWallWhereData()
        {
            if (_SelectedVideoWall != null)
                _OldSelectedVideoWall = _VideoWalls.FirstOrDefault(i => i._ID == _SelectedVideoWall._ID);
            else
                _OldSelectedVideoWall = null;
            _SelectedVideoWall = null;
            _Country = Country_Ex.Find(SqlFactory, _CountryID.Value);

            _VideoWalls = VideoWall_Ex.FindByCompany(SqlFactory, _Country._MyCompany._ID.Value).OrderBy(i => i._Name).ToList();
            _AllBranches = Branch_Ex.FindByCountry(SqlFactory, _Country._ID.Value).OrderBy(i => i._Name).ToList();
            _WallWhereList = new ObservableCollection<VideoWallWhere_Ex>(VideoWallWhere_Ex.FindByContent(SqlFactory, _ID.Value));
            // The campaign row is read again only to copy its current _WhereChangeTimestamp into
            // this instance.
            Campaign_Ex n = Campaign_Ex.Find(SqlFactory, _ID.Value);
            _WhereChangeTimestamp = n._WhereChangeTimestamp;
        }

        /// <summary>
        /// Returns "ok", "error", or the conflict text from the service. Checking a box first asks
        /// the service about device conflicts for the wall at the branch. Only "ok" goes on to
        /// save, any other non-null reply is passed back unchanged, and null becomes "error". Any
        /// exception also gives "error".
        /// </summary>
        public string SelectUnselectWallWhere(Branch_Ex branch, VideoWall_Ex wall, bool _checked)
        {
            try
            {
                BririLor.MyServices.MyServices _local = new BririLor.MyServices.MyServices();
                if (_checked)
                {
                    var _message = _local.getGetStoreConflictOfVideoWallDevices(wall._ID.Value, branch._ID.ToString(), _Environment);
                    if (_message != null)
                    {
                        if (_message == "ok")
                        {
                            bool _rst = _local.SaveWallWhere(this._ID.ToString(), branch._ID.ToString(), wall._ID.ToString(), _checked, _Environment);
                            // The assignments and timestamp reload even when the save reports
                            // failure, so the wall flags follow the stored state. Branch flags
                            // cached in _MyBranches are not refreshed by this.
                            _WallWhereList = new ObservableCollection<VideoWallWhere_Ex>(VideoWallWhere_Ex.FindByContent(this.SqlFactory, this._ID.Value));
                            Campaign_Ex n = Campaign_Ex.Find(SqlFactory, this._ID.Value);
                            _WhereChangeTimestamp = n._WhereChangeTimestamp;
                            if (_rst)
                                return "ok";
                            else
                                return "error";
                        }
                        else
                        {
                            return _message;
                        }
                    }
                    else
                    {
                        return "error";
                    }
                }
                else
                {
                    // Unchecking skips the conflict check and goes straight to the save.
                    bool _rst = _local.SaveWallWhere(this._ID.ToString(), branch._ID.ToString(), wall._ID.ToString(), _checked, _Environment);
                    _WallWhereList = new ObservableCollection<VideoWallWhere_Ex>(VideoWallWhere_Ex.FindByContent(this.SqlFactory, this._ID.Value));

                    Campaign_Ex n = Campaign_Ex.Find(SqlFactory, this._ID.Value);
                    _WhereChangeTimestamp = n._WhereChangeTimestamp;

                    if (_rst)
                        return "ok";
                    else
                        return "error";
                }
            }
            catch
            {
                return "error";
            }
        }
        /// <summary>
        /// Does the same reload as loadWallWhereData and returns false if any step throws, which
        /// can leave the state partly reloaded. The reload runs only after clearing _MyBranches on
        /// the current walls. That includes the instance kept in _OldSelectedVideoWall, so
        /// selecting it again refetches its branches and flags.
        /// </summary>
        public bool CancelWhereWallChanges()
        {
            try
            {
                foreach (var _v in _VideoWalls)
                {
                    _v._MyBranches = null;
                }

                if (_SelectedVideoWall != null)
                    _OldSelectedVideoWall = _VideoWalls.FirstOrDefault(i => i._ID == _SelectedVideoWall._ID);
                else
                    _OldSelectedVideoWall = null;
                _SelectedVideoWall = null;
                _Country = Country_Ex.Find(SqlFactory, _CountryID.Value);

                _Country = Country_Ex.Find(SqlFactory, _CountryID.Value);

                _VideoWalls = VideoWall_Ex.FindByCompany(SqlFactory, _Country._MyCompany._ID.Value).OrderBy(i => i._Name).ToList();
                _AllBranches = Branch_Ex.FindByCountry(SqlFactory, _Country._ID.Value).OrderBy(i => i._Name).ToList();
                _WallWhereList = new ObservableCollection<VideoWallWhere_Ex>(VideoWallWhere_Ex.FindByContent(SqlFactory, _ID.Value));

                Campaign_Ex n = Campaign_Ex.Find(SqlFactory, _ID.Value);
                _WhereChangeTimestamp = n._WhereChangeTimestamp;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Splits the files into two lists that keep the input order. Index 0 holds files whose
        /// blob is missing and index 1 holds files whose blob exists. Each file costs one Exists
        /// request, and an empty input gives two empty lists.
        /// </summary>
        public List<List<LibraryMedia_Ex>> CheckFilesExist(List<LibraryMedia_Ex> files)
        {
            List<List<LibraryMedia_Ex>> _ret = new List<List<LibraryMedia_Ex>>();
            List<LibraryMedia_Ex> _list_1 = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> _list_2 = new List<LibraryMedia_Ex>();
            foreach (var m in files)
            {
                if (m._MyBlob.Exists())
                {
                    _list_2.Add(m);
                }
                else
                {
                    _list_1.Add(m);
                }
            }

            _ret.Add(_list_1);
            _ret.Add(_list_2);
            return _ret;
        }

        /// <summary>
        /// Adds one to the blob's use counter while holding a lease, so that two writers cannot
        /// both read the same value. The path starts with the container name and one separator,
        /// which are cut off: container "media" and path "media/a/b.png" give "a/b.png". A lease
        /// already held, a missing blob or a non-numeric counter all end in false, after one
        /// attempt to break the lease.
        /// </summary>
        private bool SetFileUsed(string path, CloudBlobContainer container)
        {
            string _blob_path = path.Remove(0, container.Name.Length + 1);
            var _blob = container.GetBlockBlobReference(_blob_path);
            // A fresh GUID serves as the proposed lease ID, and the read and write below are both
            // conditioned on it.
            string _lease_id = Guid.NewGuid().ToString();
            try
            {
                _blob.AcquireLease(TimeSpan.FromSeconds(60), _lease_id);
                _blob.FetchAttributes(Microsoft.WindowsAzure.Storage.AccessCondition.GenerateLeaseCondition(_lease_id));
                // Dictionary keys are compared with case, so the two spellings are checked
                // separately. "USED" wins when both exist, and when neither exists the count
                // starts from "0".
                string _used = _blob.Metadata.ContainsKey("USED") ? _blob.Metadata["USED"] : (_blob.Metadata.ContainsKey("used") ? _blob.Metadata["used"] : "0");
                string _new_used = (Convert.ToInt32(_used) + 1).ToString();
                // The counter is written back under whichever key was found, so the spelling a
                // blob already has is kept. A blob with no counter gets "USED" set to "1".
                if (_blob.Metadata.ContainsKey("USED"))
                    _blob.Metadata["USED"] = _new_used;
                else if (_blob.Metadata.ContainsKey("used"))
                    _blob.Metadata["used"] = _new_used;
                else
                    _blob.Metadata["USED"] = _new_used;
                _blob.SetMetadata(Microsoft.WindowsAzure.Storage.AccessCondition.GenerateLeaseCondition(_lease_id));
                // Breaking with a zero period frees the blob at once, so the next caller does not
                // wait out the 60-second lease.
                _blob.BreakLease(TimeSpan.FromSeconds(0));

                return true;
            }
            catch
            {
                // If the lease was never acquired, this break can throw as well; the second catch
                // swallows it and the result is still false.
                try
                {
                    _blob.BreakLease(TimeSpan.FromSeconds(0));
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Lowers the use counter under a lease, using the same path trimming as SetFileUsed. A
        /// missing blob counts as success, so DeleteLabelImage can still remove the row.
        /// </summary>
        private bool RemoveFileUsed(string path, CloudBlobContainer container)
        {
            string _blob_path = path.Remove(0, container.Name.Length + 1);
            var _blob = container.GetBlockBlobReference(_blob_path);
            string _lease_id = Guid.NewGuid().ToString();
            try
            {
                if (_blob.Exists() == true)
                {
                    _blob.AcquireLease(TimeSpan.FromSeconds(60), _lease_id);
                    _blob.FetchAttributes(Microsoft.WindowsAzure.Storage.AccessCondition.GenerateLeaseCondition(_lease_id));
                    string _used = _blob.Metadata.ContainsKey("USED") ? _blob.Metadata["USED"] : (_blob.Metadata.ContainsKey("used") ? _blob.Metadata["used"] : "0");
                    // The counter never goes below zero. A blob with no counter key reads as "0",
                    // so nothing is written and only the lease is broken.
                    if (Convert.ToInt32(_used) > 0)
                    {
                        string _new_used = (Convert.ToInt32(_used) - 1).ToString();
                        if (_blob.Metadata.ContainsKey("USED"))
                            _blob.Metadata["USED"] = _new_used;
                        else if (_blob.Metadata.ContainsKey("used"))
                            _blob.Metadata["used"] = _new_used;
                        _blob.SetMetadata(Microsoft.WindowsAzure.Storage.AccessCondition.GenerateLeaseCondition(_lease_id));
                    }
                    _blob.BreakLease(TimeSpan.FromSeconds(0));

                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                try
                {
                    _blob.BreakLease(TimeSpan.FromSeconds(0));
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }

        // Contents Labels
        [XmlIgnore]
        public bool _AddingLabels
        {
            get
            {
                return _p_AddingLabels;
            }
            set
            {
                if (_p_AddingLabels != value)
                {
                    _p_AddingLabels = value;
                    SendPropertyChanged("_AddingLabels");
                }
            }
        }
        /// <summary>
        /// Replacing the collection also notifies _HasLabels, because that value is worked out from
        /// the collection. Adding or removing items in place does not raise it here.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<CntMedia_Ex> _LabelImages
        {
            get
            {
                return _p_LabelImages;
            }
            set
            {
                _p_LabelImages = value;
                SendPropertyChanged("_LabelImages");
                SendPropertyChanged("_HasLabels");
            }
        }
        /// <summary>
        /// A null value re-notifies even when the selection is already null, so bound views clear
        /// their selection.
        /// </summary>
        [XmlIgnore]
        public CntMedia_Ex _SelectedLabelImage
        {
            get
            {
                return _p_SelectedLabelImage;
            }
            set
            {
                if (_p_SelectedLabelImage != value || value == null)
                {
                    _p_SelectedLabelImage = value;
                    SendPropertyChanged("_SelectedLabelImage");
                }
            }
        }

        /// <summary>
        /// The getter recomputes the value from _LabelImages and overwrites the backing field on
        /// each read. A value given through the setter lasts only until the next get.
        /// </summary>
        [XmlIgnore]
        public bool _HasLabels
        {
            get
            {
                if (this._LabelImages != null && this._LabelImages.Count > 0)
                {
                    _p_HasLabels = true;
                }
                else
                {
                    _p_HasLabels = false;
                }

                return _p_HasLabels;
            }
            set
            {
                if (_p_HasLabels != value)
                {
                    _p_HasLabels = value;
                    SendPropertyChanged("_HasLabels");
                }
            }
        }

        /// <summary>
        /// Collects the items that are new or whose _No no longer equals their index. When any
        /// exist, the whole list goes through SaveLabelImage, where unchanged items return true
        /// without work. _LabelImages must not be null. Example: with [A No 0, B new, C No 1], B
        /// and C make two changes; if only B fails, 1 error &lt; 2, so the timestamp is still
        /// updated.
        /// </summary>
        public List<CntMedia_Ex> SaveLabelImages(CloudBlobContainer container)
        {
            List<CntMedia_Ex> _error_list_labels = new List<CntMedia_Ex>();
            List<CntMedia_Ex> _list_mixed = new List<CntMedia_Ex>();
            for (int i = 0; i < _LabelImages.Count; i++)
            {
                if (_LabelImages[i]._IsNew || _LabelImages[i]._No != i)
                {
                    _list_mixed.Add(_LabelImages[i]);
                }
            }

            if (_list_mixed.Count > 0)
            {
                for (int i = 0; i < _LabelImages.Count; i++)
                {
                    if (!SaveLabelImage(_LabelImages[i], i, container))
                    {
                        _error_list_labels.Add(_LabelImages[i]);
                    }
                }
            }
            // The timestamp moves only when at least one change was stored. An empty list or a
            // list with no changes leaves it alone.
            if (_error_list_labels.Count < _list_mixed.Count)
            {
                UpdateLastChangeTimestamp();
            }
            return _error_list_labels;
        }

        /// <summary>
        /// A new item's _No is taken from the position of the first item with the same _ID. The
        /// blob counter is raised before the insert, so a failed counter step means no row is
        /// inserted. An existing item whose number differs from no gets only its No column updated.
        /// Any exception gives false.
        /// </summary>
        public bool SaveLabelImage(CntMedia_Ex m, int no, CloudBlobContainer container)
        {
            try
            {

                if (m._IsNew)
                {
                    int _new_no = _LabelImages.IndexOf(_LabelImages.Where(X => X._ID == m._ID).First());
                    m._No = _new_no;
                    if (SetFileUsed(m._Path, container))
                    {
                        m.Insert();
                        m._IsNew = false;
                        m._HasChanged = false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (m._No != no && !m._IsNew)
                {
                    int _new_no = _LabelImages.IndexOf(_LabelImages.Where(X => X._ID == m._ID).First());
                    m._No = _new_no;
                    // Only the No column is written, so other edits on the item are not saved by
                    // this path.
                    m.Update(string.Format("No = @No"), pk);
                    m._HasChanged = false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        [XmlIgnore]
        public bool _SavingLabelImages
        {
            get
            {
                return _p_SavingLabelImages;
            }
            set
            {
                if (_p_SavingLabelImages != value)
                {
                    _p_SavingLabelImages = value;
                    SendPropertyChanged("_SavingLabelImages");
                }
            }
        }

        /// <summary>
        /// Items never stored (_IsNew) are skipped and never reported as errors. The timestamp is
        /// updated only when the list holds a stored item and fewer errors than items came back.
        /// Example: new X plus stored Y removed successfully gives 0 errors &lt; 2, so the
        /// timestamp is updated.
        /// </summary>
        public List<CntMedia_Ex> RemoveSelectedLabels(List<CntMedia_Ex> items, CloudBlobContainer container)
        {
            List<CntMedia_Ex> _error_list = new List<CntMedia_Ex>();
            foreach (var m in items)
            {
                if (!m._IsNew && !DeleteLabelImage(m, container))
                {
                    _error_list.Add(m);
                }
            }

            if (_error_list.Count < items.Count && items.Find(i => i._IsNew == false) != null)
            {
                UpdateLastChangeTimestamp();
            }

            return _error_list;
        }
        /// <summary>
        /// The counter is lowered first, and the row is deleted only when that step succeeds or the
        /// blob no longer exists. A counter failure or an exception from Delete returns false.
        /// </summary>
        public bool DeleteLabelImage(CntMedia_Ex media, CloudBlobContainer container)
        {
            try
            {
                if (RemoveFileUsed(media._Path, container))
                {
                    media.Delete();
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        [XmlIgnore]
        public bool _RemovingLabels
        {
            get
            {
                return _p_RemovingLabels;
            }
            set
            {
                if (_p_RemovingLabels != value)
                {
                    _p_RemovingLabels = value;
                    SendPropertyChanged("_RemovingLabels");
                }
            }
        }

        /// <summary>
        /// Throws away in-memory label edits by reloading the stored "Label" rows in _No order. The
        /// setter already notifies, so the extra notification repeats it.
        /// </summary>
        public void RevertLabelImages()
        {
            this._LabelImages = new ObservableCollection<CntMedia_Ex>(CntMedia_Ex.FindByContentType(SqlFactory, this._ID.Value, "Label").OrderBy(i => i._No));
            SendPropertyChanged("_LabelImages");
        }

        [XmlIgnore]
        public bool _RevertingLabelImages
        {
            get
            {
                return _p_RevertingLabelImages;
            }
            set
            {
                if (_p_RevertingLabelImages != value)
                {
                    _p_RevertingLabelImages = value;
                    SendPropertyChanged("_RevertingLabelImages");
                }
            }
        }

        // Content Offers


        [XmlIgnore]
        public bool _AddingOffers
        {
            get
            {
                return _p_AddingOffers;
            }
            set
            {
                if (_p_AddingOffers != value)
                {
                    _p_AddingOffers = value;
                    SendPropertyChanged("_AddingOffers");
                }
            }
        }
        /// <summary>
        /// As with labels, replacing the collection also notifies _HasOffers.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<CntMedia_Ex> _OfferImages
        {
            get
            {
                return _p_OfferImages;
            }
            set
            {
                _p_OfferImages = value;
                SendPropertyChanged("_OfferImages");
                SendPropertyChanged("_HasOffers");
            }
        }

        /// <summary>
        /// A null value re-notifies even when the selection is already null, so bound views clear
        /// their selection.
        /// </summary>
        public CntMedia_Ex _SelectedOfferImage
        {
            get
            {
                return _p_SelectedOfferImage;
            }
            set
            {
                if (_p_SelectedOfferImage != value || value == null)
                {
                    _p_SelectedOfferImage = value;
                    SendPropertyChanged("_SelectedOfferImage");
                }
            }
        }



        /// <summary>
        /// Recomputed from _OfferImages on each read, so a value given through the setter lasts
        /// only until the next get.
        /// </summary>
        [XmlIgnore]
        public bool _HasOffers
        {
            get
            {
                if (this._OfferImages != null && this._OfferImages.Count > 0)
                {
                    _p_HasOffers = true;
                }
                else
                {
                    _p_HasOffers = false;
                }

                return _p_HasOffers;
            }
            set
            {
                if (_p_HasOffers != value)
                {
                    _p_HasOffers = value;
                    SendPropertyChanged("_HasOffers");
                }
            }
        }

        /// <summary>
        /// Works like SaveLabelImages on _OfferImages. Items that are new or out of position count
        /// as changes, and when any exist every offer is passed through SaveOfferImage with its
        /// index. The timestamp is updated when fewer saves failed than there were changes, and the
        /// failed items are returned.
        /// </summary>
        public List<CntMedia_Ex> SaveOfferImages(CloudBlobContainer container)
        {
            List<CntMedia_Ex> _error_list_offer = new List<CntMedia_Ex>();
            List<CntMedia_Ex> _list_mixed = new List<CntMedia_Ex>();
            for (int i = 0; i < _OfferImages.Count; i++)
            {
                if (_OfferImages[i]._IsNew || _OfferImages[i]._No != i)
                {
                    _list_mixed.Add(_OfferImages[i]);
                }
            }

            if (_list_mixed.Count > 0)
            {
                for (int i = 0; i < _OfferImages.Count; i++)
                {
                    if (!SaveOfferImage(_OfferImages[i], i, container))
                    {
                        _error_list_offer.Add(_OfferImages[i]);
                    }
                }
            }
            if (_error_list_offer.Count < _list_mixed.Count)
            {
                UpdateLastChangeTimestamp();
            }
            return _error_list_offer;
        }

        /// <summary>
        /// Works like SaveLabelImage. A new item gets its position from the first offer with a
        /// matching _ID and has its blob counter raised before the insert. A moved item has only
        /// its No column updated, and any exception gives false.
        /// </summary>
        public bool SaveOfferImage(CntMedia_Ex m, int no, CloudBlobContainer container)
        {
            try
            {

                if (m._IsNew)
                {
                    int _new_no = _OfferImages.IndexOf(_OfferImages.Where(X => X._ID == m._ID).First());
                    m._No = _new_no;
                    if (SetFileUsed(m._Path, container))
                    {
                        m.Insert();
                        m._IsNew = false;
                        m._HasChanged = false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (m._No != no && !m._IsNew)
                {
                    int _new_no = _OfferImages.IndexOf(_OfferImages.Where(X => X._ID == m._ID).First());
                    m._No = _new_no;
                    m.Update(string.Format("No = @No"), pk);
                    m._HasChanged = false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
