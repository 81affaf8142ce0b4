/*
 * Holds the pickup data for one device, identified by _ID within the app _MyPmApp, and exposes it
 * as observable properties for data binding. LoadDataAsync queries the stored records off the
 * calling thread and picks out the image, video and selection records. It then turns the
 * selection's name into three boolean flags. SaveData works the other way: it inserts or updates
 * the image and video records, rebuilds the selection name from the flags and writes it back.
 * Loading needs SqlFactory and _MyPmApp set first; every successful change ends with
 * UpdateLastChangeTimestamp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using PersistentLib;

using BririLor;
using System.Windows;

namespace PickUpLib
{
    public class PickUpCustomDataDevice : INotifyPropertyChanged
    {
        #region Fields 

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given property; the null check means that with no
        /// subscribers nothing is raised and nothing throws.
        /// </summary>
        public void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Identifies this device's records; it is passed as the app object ID when querying and
        /// stamped onto a newly created selection record.
        /// </summary>
        public Guid _ID { get; set; }

        PmApp_Ex _p_MyPmApp;
        public PmApp_Ex _MyPmApp
        {
            get { return _p_MyPmApp; }
            set
            {
                _p_MyPmApp = value;
            }
        }

        public SqlServerFactory SqlFactory { get; set; }

        ObservableCollection<LibraryMedia_Ex> _p_Library;
        public ObservableCollection<LibraryMedia_Ex> _Library
        {
            get { return _p_Library; }
            set
            {
                _p_Library = value;
                SendPropertyChanged("_Library");
            }
        }

        Boolean _p_LoadingData;
        public Boolean _LoadingData
        {
            get { return _p_LoadingData; }
            set
            {
                _p_LoadingData = value;
                SendPropertyChanged("_LoadingData");
            }
        }

        /// <summary>
        /// async void, so callers cannot await completion; they must watch _LoadingData going back
        /// to false instead.
        /// </summary>
        public async void LoadDataAsync()
        {
            // The query is started on a separate task before _LoadingData is set. Any exception
            // inside it becomes an empty list, so a failed load looks the same as a device with no
            // records.
            Task<List<PmAppData_Ex>> loadDataTask = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    // Requires SqlFactory and _MyPmApp._ID to be set; a null _MyPmApp or a null ID
                    // throws here and is turned into the empty list.
                    return PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _MyPmApp._ID.Value, _ID, false);
                }
                catch
                {
                    return new List<PmAppData_Ex>();
                }
            });

            this._LoadingData = true;
            try
            {
                // Execution resumes after the await on the caller's synchronization context, if
                // one exists, so the property setters below raise their notifications there.
                List<PmAppData_Ex> l = await loadDataTask;

                // Find PmAppData
                this._Image = l.Find(i => i._Type == PickUp_Ex.DataObjectType.IMAGE);
                // List.Find returns the first match or null, so a missing image or video leaves
                // that property null; if duplicates exist, only the first is used.
                this._Video = l.Find(i => i._Type == PickUp_Ex.DataObjectType.VIDEO);
                this._Selection = l.Find(i => i._Type == PickUp_Ex.DataObjectType.SELECTION);
                // With no stored selection, a record defaulting to DEVICE_DATA is built in memory
                // and marked _IsNew. SaveData will insert it rather than update it.
                if (this._Selection == null)
                {
                    this._Selection = new PmAppData_Ex();
                    this._Selection._ID = Guid.NewGuid();
                    this._Selection._AppContentID = this._MyPmApp._ID;
                    this._Selection._Type = PickUp_Ex.DataObjectType.SELECTION;
                    this._Selection._Value = PickUp_Ex.SelectionType.DEVICE_DATA;
                    this._Selection._AppObjectID = _ID;
                    this._Selection._IsFile = false;
                    this._Selection._Name = PickUp_Ex.SelectionType.DEVICE_DATA;
                    this._Selection._Hash = null;
                    this._Selection._No = null;
                    this._Selection._IsPacketMedia = false;
                    _Selection._IsNew = true;
                }

                // Each flag is reset before it is tested so that values from an earlier load do
                // not survive. For example, a name of IMAGE_DD gives _SelectionImage true,
                // _SelectionVideo false and _SelectionDeviceData true.
                _SelectionImage = false;
                if (this._Selection != null && (this._Selection._Name == PickUp_Ex.SelectionType.IMAGE || this._Selection._Name == PickUp_Ex.SelectionType.IMAGE_DD))
                {
                    _SelectionImage = true;
                }

                _SelectionVideo = false;
                if (this._Selection != null && (this._Selection._Name == PickUp_Ex.SelectionType.VIDEO || this._Selection._Name == PickUp_Ex.SelectionType.VIDEO_DD))
                {
                    _SelectionVideo = true;
                }

                _SelectionDeviceData = false;
                if (this._Selection != null && (this._Selection._Name == PickUp_Ex.SelectionType.DEVICE_DATA ||
                    this._Selection._Name == PickUp_Ex.SelectionType.IMAGE_DD || this._Selection._Name == PickUp_Ex.SelectionType.VIDEO_DD))
                {
                    _SelectionDeviceData = true;
                }
            }
            finally
            {
                // Runs even if the await or the flag mapping throws, so the loading indicator is
                // always cleared.
                this._LoadingData = false;
            }
        }

        PmAppData_Ex _p_Image;
        public PmAppData_Ex _Image
        {
            get { return _p_Image; }
            set
            {
                _p_Image = value;
                SendPropertyChanged("_Image");
            }
        }

        Boolean _p_DeletingImage;
        public Boolean _DeletingImage
        {
            get { return _p_DeletingImage; }
            set
            {
                _p_DeletingImage = value;
                SendPropertyChanged("_DeletingImage");
            }
        }

        /// <summary>
        /// Returns false on any exception, including a null _Image. The timestamp is only refreshed
        /// after Delete succeeds. The _Image property itself is left pointing at the deleted
        /// record.
        /// </summary>
        public Boolean DeleteImage()
        {
            try
            {
                _Image.Delete();
                this.UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        PmAppData_Ex _p_Video;
        public PmAppData_Ex _Video
        {
            get { return _p_Video; }
            set
            {
                _p_Video = value;
                SendPropertyChanged("_Video");
            }
        }

        Boolean _p_DeletingVideo;
        public Boolean _DeletingVideo
        {
            get { return _p_DeletingVideo; }
            set
            {
                _p_DeletingVideo = value;
                SendPropertyChanged("_DeletingVideo");
            }
        }

        /// <summary>
        /// Same pattern as DeleteImage: false on any exception, timestamp refreshed only after a
        /// successful Delete, _Video left as is.
        /// </summary>
        public Boolean DeleteVideo()
        {
            try
            {
                _Video.Delete();
                this.UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        PmAppData_Ex _p_Selection;
        public PmAppData_Ex _Selection
        {
            get { return _p_Selection; }
            set
            {
                _p_Selection = value;
                SendPropertyChanged("_Selection");
            }
        }

        Boolean _p_SelectionImage;
        public Boolean _SelectionImage
        {
            get { return _p_SelectionImage; }
            set
            {
                _p_SelectionImage = value;
                SendPropertyChanged("_SelectionImage");
            }
        }

        Boolean _p_SelectionVideo;
        public Boolean _SelectionVideo
        {
            get { return _p_SelectionVideo; }
            set
            {
                _p_SelectionVideo = value;
                SendPropertyChanged("_SelectionVideo");
            }
        }

        Boolean _p_SelectionDeviceData;
        public Boolean _SelectionDeviceData
        {
            get { return _p_SelectionDeviceData; }
            set
            {
                _p_SelectionDeviceData = value;
                SendPropertyChanged("_SelectionDeviceData");
            }
        }

        Boolean _p_SavingData;
        public Boolean _SavingData
        {
            get { return _p_SavingData; }
            set
            {
                _p_SavingData = value;
                SendPropertyChanged("_SavingData");
            }
        }

        /// <summary>
        /// Returns true when every step finished without an exception, whether or not anything was
        /// written. If a later step throws, records already written stay written and false is
        /// returned without refreshing the timestamp.
        /// </summary>
        public Boolean SaveData()
        {
            try
            {
                Boolean changed = false;

                // Save Image
                if (this._Image != null)
                {
                    // A new record is inserted and an existing one is updated only when it is
                    // flagged changed. The factory is assigned just before each call because
                    // records created elsewhere may not carry one. Both flags are then cleared so
                    // a second save does nothing.
                    if (this._Image._IsNew)
                    {
                        this._Image.SqlFactory = this.SqlFactory;
                        this._Image.Insert();

                        this._Image._HasChanged = false;
                        this._Image._IsNew = false;
                        changed = true;
                    }
                    else if (this._Image._HasChanged)
                    {
                        this._Image.SqlFactory = this.SqlFactory;
                        this._Image.Update();

                        this._Image._HasChanged = false;
                        this._Image._IsNew = false;
                        changed = true;
                    }
                }

                // Save Video
                if (this._Video != null)
                {
                    if (this._Video._IsNew)
                    {
                        this._Video.SqlFactory = this.SqlFactory;
                        this._Video.Insert();

                        this._Video._HasChanged = false;
                        this._Video._IsNew = false;
                        changed = true;
                    }
                    else if (this._Video._HasChanged)
                    {
                        this._Video.SqlFactory = this.SqlFactory;
                        this._Video.Update();

                        this._Video._HasChanged = false;
                        this._Video._IsNew = false;
                        changed = true;
                    }
                }

                // Find selection
                if (this._Selection != null)
                {
                    // Later checks override earlier ones. Image plus video gives IMAGE. Image plus
                    // video plus device data gives IMAGE_DD. No flag at all gives DEVICE_DATA. A
                    // name combining video and image is never produced.
                    String snSelection = PickUp_Ex.SelectionType.DEVICE_DATA;
                    if (this._SelectionVideo)
                    {
                        snSelection = PickUp_Ex.SelectionType.VIDEO;
                    }
                    if (this._SelectionImage)
                    {
                        snSelection = PickUp_Ex.SelectionType.IMAGE;
                    }
                    if (this._SelectionVideo && this._SelectionDeviceData)
                    {
                        snSelection = PickUp_Ex.SelectionType.VIDEO_DD;
                    }
                    if (this._SelectionImage && this._SelectionDeviceData)
                    {
                        snSelection = PickUp_Ex.SelectionType.IMAGE_DD;
                    }

                    // Save Selection
                    if (this._Selection._IsNew)
                    {
                        this._Selection.SqlFactory = this.SqlFactory;
                        this._Selection._Name = snSelection;
                        this._Selection._Value = snSelection;
                        this._Selection.Insert();

                        this._Selection._HasChanged = false;
                        this._Selection._IsNew = false;
                        changed = true;
                    }
                    else if (this._Selection._Name != snSelection)
                    {
                        this._Selection.SqlFactory = this.SqlFactory;
                        this._Selection._Name = snSelection;
                        this._Selection._Value = snSelection;
                        this._Selection.Update();

                        this._Selection._HasChanged = false;
                        this._Selection._IsNew = false;
                        changed = true;
                    }
                }

                // The timestamp is refreshed once per save, no matter how many records were
                // written.
                if (changed)
                {
                    this.UpdateLastChangeTimestamp();
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends this device's ID and the "Environment" app setting to the service call; a missing
        /// setting is passed as null. The result of the call is neither awaited nor inspected, so
        /// true means only that starting it did not throw.
        /// </summary>
        public Boolean UpdateLastChangeTimestamp()
        {
            try
            {
                new BririLor.MyServices.MyServices().UpdatePositionsLastSyncTimestampFromPickUpDeviceDataAsync(this._ID.ToString(), System.Configuration.ConfigurationManager.AppSettings["Environment"]);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion Fields
    }
}
