/*
 * Models one position of a pick-up as a data row that raises change notifications. LoadDataAsync
 * reads the owning pick-up record and two sets of related data rows on a worker thread, then
 * derives the image, video, selection and mode properties and flags from them. LoadDataAsync must
 * run first, because _MyPickUp, _Selection and _Mode, which the update and save methods use, are
 * filled there. The Update, Delete and Save methods write single rows through SqlFactory and
 * report the outcome as a Boolean or a status string instead of throwing. Each successful change
 * ends in UpdateLastChangeTimestamp, which stamps the owning pick-up record.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using System.Data;

using System.Data.SqlClient;
using System.Data.Common;
using System.Xml.Serialization;

namespace PickUpLib
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Extends the generic data row, so _ID, _Value and _Name of this position come from the base
    /// row. _Value holds the linked device ID as a string, and _Name holds the linked button code.
    /// </summary>
    public class PickUpPosition :  BririLor.PmAppData_Ex
    {

        public PickUpPosition()
            : base()
        {
        }


        /// <summary>
        /// Copies every public property that c's runtime type can both read and write onto this
        /// instance. Any exception ends the copy silently, so properties copied before it keep
        /// their values and the rest keep their defaults.
        /// </summary>
        public PickUpPosition(BririLor.PmAppData_Ex c)
        {
            try
            {
                foreach (System.Reflection.PropertyInfo property in c.GetType().GetProperties())
                {
                    System.Reflection.PropertyInfo p = c.GetType().GetProperty(property.Name);

                    if (p != null && p.CanWrite && p.CanRead)
                    {
                        p.SetValue(this, property.GetValue(c, null), null);
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Only replacing the whole collection raises _Library here; adding or removing items is
        /// reported by the ObservableCollection itself.
        /// </summary>
        ObservableCollection<BririLor.LibraryMedia_Ex> _p_Library;

        public ObservableCollection<BririLor.LibraryMedia_Ex> _Library
        {
            get { return _p_Library; }
            set
            {
                _p_Library = value;

                SendPropertyChanged("_Library");
            }
        }



        PickUp_Ex _p_MyPickUp;

        /// <summary>
        /// XmlIgnore keeps the loaded pick-up record out of XmlSerializer output for this position.
        /// </summary>
        [XmlIgnore]
        public PickUp_Ex _MyPickUp
        {
            get { return _p_MyPickUp; }
            set
            {
                _p_MyPickUp = value;

                SendPropertyChanged("_MyPickUp");
            }
        }


        /// <summary>
        /// Has no change notification. LoadDataAsync copies it into _MyPickUp right after loading,
        /// so it must be set before that call to reach the record.
        /// </summary>
        public String _Environment { get; set; }


        bool _p_LoadingData;

        /// <summary>
        /// Set to true while LoadDataAsync awaits its worker task, and cleared in its finally block
        /// on every exit path.
        /// </summary>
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
        /// Being async void, the caller cannot await completion; it can watch _LoadingData instead.
        /// The worker task is started before the flag is raised, and the code after the await reads
        /// the result.
        /// </summary>
        public async void LoadDataAsync(Guid PickUpID)
        {
            Task<List<List<BririLor.PmAppData_Ex>>> task = Task<List<List<BririLor.PmAppData_Ex>>>
                .Factory
                .StartNew(() =>
                {
                    try
                    {
                        // Assigns _MyPickUp from the worker thread, so its change notification is
                        // raised off the caller's thread.
                        this._MyPickUp = PickUp_Ex.Find(SqlFactory, PickUpID);

                        this._MyPickUp._Environment = this._Environment;

                        List<List<BririLor.PmAppData_Ex>> l = new List<List<BririLor.PmAppData_Ex>>();

                        // Rows stored under the app, keyed by the device whose ID this position
                        // holds in _Value. The Guid constructor throws if _Value is not a Guid,
                        // and the catch below then returns the empty list.
                        List<BririLor.PmAppData_Ex> l_dd  = BririLor.PmAppData_Ex.FindByAppPacketObjects(this.SqlFactory, this._MyPickUp._AppID.Value, new Guid(this._Value), false);
                        // Rows stored under this pick-up and this position. The same two keys are
                        // written into the default Selection and Mode rows created below, so those
                        // rows are found here on the next load once they are saved.
                        List<BririLor.PmAppData_Ex> l_pud = BririLor.PmAppData_Ex.FindByAppPacketObjects(this.SqlFactory, this._MyPickUp._ID.Value, this._ID.Value, false);

                        // The order matters: index 0 holds this position's rows and index 1 the
                        // device rows, and the await side reads them back by those indexes.
                        l.Add(l_pud);
                        l.Add(l_dd);

                        return l;
                    }
                    catch
                    {
                        // If this empty list is returned, the load below stops without reading
                        // it, and the finally block still clears the loading flag.
                        return new List<List<BririLor.PmAppData_Ex>>();
                    }
                });            

            this._LoadingData = true;

            try
            {
                List<List<BririLor.PmAppData_Ex>> ldata = await task;

                if (ldata.Count < 2)
                    return;

                List<BririLor.PmAppData_Ex> l_pud = ldata[0];
                List<BririLor.PmAppData_Ex> l_dd = ldata[1];

                // Find returns null when no row of the type exists, so _Image and _Video can stay
                // null after loading.
                this._Image = l_pud.Find(delegate (BririLor.PmAppData_Ex i) { return i._Type == PickUp_Ex.DataObjectType.IMAGE; });
                this._Video = l_pud.Find(delegate (BririLor.PmAppData_Ex i) { return i._Type == PickUp_Ex.DataObjectType.VIDEO; });

                this._Selection = l_pud.Find(delegate (BririLor.PmAppData_Ex i) { return i._Type == PickUp_Ex.DataObjectType.SELECTION; });

                // Without a stored selection, a default DEVICE_DATA row is built in memory and
                // marked new. SaveData inserts it later.
                if (this._Selection == null)
                {
                    this._Selection = new BririLor.PmAppData_Ex();
                    this._Selection._ID = Guid.NewGuid();
                    this._Selection._AppContentID = this._MyPickUp._ID;
                    this._Selection._Type = PickUp_Ex.DataObjectType.SELECTION;
                    this._Selection._Value = PickUp_Ex.SelectionType.DEVICE_DATA;
                    this._Selection._AppObjectID = this._ID;
                    this._Selection._IsFile = false;
                    this._Selection._Name = PickUp_Ex.SelectionType.DEVICE_DATA;
                    this._Selection._Hash = null;
                    this._Selection._No = null;
                    this._Selection._IsPacketMedia = false;
                    this._Selection._IsNew = true;
                }

                // The stored name encodes the selection. IMAGE_DD sets both _SelectionImage and
                // _SelectionDeviceData, VIDEO_DD sets both _SelectionVideo and
                // _SelectionDeviceData, and plain IMAGE, VIDEO or DEVICE_DATA set one flag each.
                // SaveData builds the same names from these flags.
                this._SelectionImage = false;

                if (this._Selection != null && this._Selection._Name == PickUp_Ex.SelectionType.IMAGE || this._Selection._Name == PickUp_Ex.SelectionType.IMAGE_DD)
                    this._SelectionImage = true;

                this._SelectionVideo = false;

                if (this._Selection != null && this._Selection._Name == PickUp_Ex.SelectionType.VIDEO || this._Selection._Name == PickUp_Ex.SelectionType.VIDEO_DD)
                    this._SelectionVideo = true;

                this._SelectionDeviceData = false;

                if (this._Selection != null && 
                    this._Selection._Name == PickUp_Ex.SelectionType.DEVICE_DATA ||
                    this._Selection._Name == PickUp_Ex.SelectionType.IMAGE_DD ||
                    this._Selection._Name == PickUp_Ex.SelectionType.VIDEO_DD)

                    this._SelectionDeviceData = true;


                this._Mode = l_pud.Find(delegate (BririLor.PmAppData_Ex i) { return i._Type == PickUp_Ex.DataObjectType.MODE; });

                // A missing mode row defaults to PICKUP in memory and is marked new. UpdateMode
                // inserts it only when the chosen mode differs from PICKUP.
                if (this._Mode == null)
                {
                    this._Mode = new BririLor.PmAppData_Ex();
                    this._Mode._ID = Guid.NewGuid();
                    this._Mode._AppContentID = this._MyPickUp._ID;
                    this._Mode._Type = PickUp_Ex.DataObjectType.MODE;
                    this._Mode._Value = PickUp_Ex.ModeType.PICKUP;
                    this._Mode._AppObjectID = this._ID;
                    this._Mode._IsFile = false;
                    this._Mode._Name = PickUp_Ex.ModeType.PICKUP;
                    this._Mode._Hash = null;
                    this._Mode._No = null;
                    this._Mode._IsPacketMedia = false;
                    this._Mode._IsNew = true;
                }

                this._ModePickUp = false;

                if (this._Mode != null && this._Mode._Value == PickUp_Ex.ModeType.PICKUP)
                    this._ModePickUp = true;

                this._ModeBtn = false;

                if (this._Mode != null && this._Mode._Value == PickUp_Ex.ModeType.BUTTON)
                    this._ModeBtn = true;


                // The device rows are optional. When no selection row exists among them, all three
                // _dd flags stay false.
                this._Image_dd = l_dd.Find(delegate (BririLor.PmAppData_Ex i) { return i._Type == PickUp_Ex.DataObjectType.IMAGE; });
                this._Video_dd = l_dd.Find(delegate (BririLor.PmAppData_Ex i) { return i._Type == PickUp_Ex.DataObjectType.VIDEO; });

                this._Selection_dd = l_dd.Find(delegate (BririLor.PmAppData_Ex i) { return i._Type == PickUp_Ex.DataObjectType.SELECTION; });

                // Unlike this position's own selection, the device flags match only the plain
                // IMAGE, VIDEO and DEVICE_DATA names, never the combined _DD names.
                this._SelectionImage_dd = false;

                if (this._Selection_dd != null && this._Selection_dd._Name == PickUp_Ex.SelectionType.IMAGE)
                    this._SelectionImage_dd = true;

                this._SelectionVideo_dd = false;

                if (this._Selection_dd != null && this._Selection_dd._Name == PickUp_Ex.SelectionType.VIDEO)
                    this._SelectionVideo_dd = true;

                this._SelectionDeviceData_dd = false;

                if (this._Selection_dd != null && this._Selection_dd._Name == PickUp_Ex.SelectionType.DEVICE_DATA)
                    this._SelectionDeviceData_dd = true;
            }
            finally
            {
                this._LoadingData = false;
            }
        }       
       

        String _p_MyMode;

        /// <summary>
        /// The getter ignores the stored field and recomputes it on each read: "Button" when
        /// _PairMode equals ModeType.BUTTON, otherwise "Pick Up". A value given to the setter is
        /// only raised as a notification and is replaced on the next read.
        /// </summary>
        public String _MyMode
        {
            get
            {
                this._p_MyMode ="Pick Up";

                if (this._PairMode == PickUp_Ex.ModeType.BUTTON)
                    this._p_MyMode ="Button";
                
                return this._p_MyMode;
            }
            set
            {
                this._p_MyMode = value;
                SendPropertyChanged("_MyMode");
            }
        }


        String _p_PairMode;

        /// <summary>
        /// The stored trigger mode of this position (a PickUp_Ex.ModeType value).
        /// </summary>
        public String _PairMode
        {
            get { return _p_PairMode; }
            set
            {
                _p_PairMode = value;

                SendPropertyChanged("_PairMode");
            }
        }


        String _p_DeviceCode;

        public String _DeviceCode
        {
            get { return _p_DeviceCode; }
            set
            {
                _p_DeviceCode = value;

                SendPropertyChanged("_DeviceCode");
            }
        }


        String _p_DeviceName;

        public String _DeviceName
        {
            get { return _p_DeviceName; }
            set
            {
                _p_DeviceName = value;

                SendPropertyChanged("_DeviceName");
            }
        }


        /// <summary>
        /// The linked button's code, kept in _Name. An unlinked position holds a random Guid there,
        /// which gives null.
        /// </summary>
        public String _ButtonDescription
        {
            // Example: a _Name of a button code such as "B12" is returned as is, while the random
            // Guid that UpdateButton writes on unlinking parses as a Guid and yields null.
            get
            {
                Guid noButton;

                if (String.IsNullOrEmpty(this._Name) || Guid.TryParse(this._Name, out noButton))
                    return null;

                return this._Name;
            }
        }


        String _p_ProductDescription;

        public String _ProductDescription
        {
            // Rebuilt from _DeviceCode and _DeviceName on every read. For example, "A1" and "Lamp"
            // give "A1 - Lamp", a code alone gives "A1 - ", a name alone gives "Lamp", and neither
            // gives null. A value passed to the setter is overwritten on the next read.
            get {
                this._p_ProductDescription = null;

                if (!String.IsNullOrEmpty(this._DeviceCode) || !String.IsNullOrEmpty(this._DeviceName))
                {
                this._p_ProductDescription =
                    (!String.IsNullOrEmpty(this._DeviceCode) ? this._DeviceCode + " - " : "") +
                    (!String.IsNullOrEmpty(this._DeviceName) ? this._DeviceName : "");
                }

                return this._p_ProductDescription;
            }

            set {
                this._p_ProductDescription = value;

                SendPropertyChanged("_ProductDescription");
            }
        }


        bool _p_DeletingProduct;

        /// <summary>
        /// Like the other _Deleting and _SavingData flags, this class never sets it itself; it only
        /// carries the value and raises the notification.
        /// </summary>
        public bool _DeletingProduct
        {
            get { return _p_DeletingProduct; }
            set
            {
                _p_DeletingProduct = value;

                SendPropertyChanged("_DeletingProduct");
            }
        }


        /// <summary>
        /// A non-null device links this position to it; null unlinks the current device. Returns
        /// false on any exception, including a missing _MyPickUp or a non-Guid _Value when
        /// unlinking.
        /// </summary>
        public bool UpdateProduct(BririLor.Device_Ex device)
        {
            try
            {
                if (device != null)
                {
                    // Actualiza Producto
                    this._Value = device._ID.ToString();

                    // Persists the new _Value to the database row keyed by this position's _ID.
                    BririLor.PmAppData_Ex.UpdateValue(this.SqlFactory, this._Value, this._ID.Value);

                    // Controla Copia Producto Paquete 
                    if (BririLor.PmAppPacketDevice_Ex.Find (this.SqlFactory, device._ID.Value, this._MyPickUp._ID.Value) == null)
                    {
                        BririLor.PmAppPacketDevice_Ex paDevice = new BririLor.PmAppPacketDevice_Ex();

                        paDevice._DeviceID      = device._ID;
                        paDevice._PmAppPacketID = _MyPickUp._ID;

                        paDevice.SqlFactory = this.SqlFactory;
                        paDevice.Insert();
                    }
                }
                else
                {
                    // The current _Value must still be the previously linked device ID here,
                    // because it is used to find and delete the link before it is overwritten.
                    BririLor.PmAppPacketDevice_Ex paDevice = BririLor.PmAppPacketDevice_Ex.Find(this.SqlFactory, new Guid(this._Value), _MyPickUp._ID.Value);

                    if (paDevice != null)
                        paDevice.Delete();

                    // A fresh random Guid replaces the device ID, so _Value stays parseable as a
                    // Guid but no longer names a device.
                    this._Value = Guid.NewGuid().ToString();

                    BririLor.PmAppData_Ex.UpdateValue(this.SqlFactory, this._Value, this._ID.Value);
                }

                UpdateLastChangeTimestamp();

                return true;
            }
            catch (Exception) { return false; }
        }


        bool _p_DeletingButton;

        public bool _DeletingButton
        {
            get { return _p_DeletingButton; }
            set
            {
                _p_DeletingButton = value;

                SendPropertyChanged("_DeletingButton");
            }
        }


        /// <summary>
        /// Returns "OK" after saving, "NOT_REGISTERED" when no PickUpBtn_Ex exists for the device's
        /// code (nothing is changed or written in that case), and "FAILED" on any exception.
        /// </summary>
        public String UpdateButton(BririLor.Device_Ex device)
        {
            try
            {
                if (device != null)
                {
                    // Control Botón
                    if (PickUpBtn_Ex.Find(this.SqlFactory,device._Code) != null)
                        this._Name = device._Code.ToString();
                    else
                    {
                        return "NOT_REGISTERED";
                    }
                }
                else
                {
                    // Unlinking stores a random Guid in _Name, which _ButtonDescription treats as
                    // no button.
                    this._Name = Guid.NewGuid().ToString();
                }

                // Only the name column of this position's row is written; _Value is left as it is.
                BririLor.PmAppData_Ex.UpdateName(this.SqlFactory, this._Name, this._ID.Value);

                UpdateLastChangeTimestamp();

                return "OK";
            }
            catch { return "FAILED"; }
        }


        BririLor.PmAppData_Ex _p_Image_dd;

        public BririLor.PmAppData_Ex _Image_dd
        {
            get { return _p_Image_dd; }
            set
            {
                _p_Image_dd = value;

                SendPropertyChanged("_Image_dd");
            }
        }


        BririLor.PmAppData_Ex _p_Video_dd;

        public BririLor.PmAppData_Ex _Video_dd
        {
            get { return _p_Video_dd; }
            set
            {
                _p_Video_dd = value;

                SendPropertyChanged("_Video_dd");
            }
        }


        BririLor.PmAppData_Ex _p_Selection_dd;

        public BririLor.PmAppData_Ex _Selection_dd
        {
            get { return _p_Selection_dd; }
            set
            {
                _p_Selection_dd = value;

                SendPropertyChanged("_Selection_dd");
            }
        }


        bool _p_SelectionImage_dd;

        public bool _SelectionImage_dd
        {
            get { return _p_SelectionImage_dd; }
            set
            {
                _p_SelectionImage_dd = value;

                SendPropertyChanged("_SelectionImage_dd");
            }
        }


        bool _p_SelectionVideo_dd;

        public bool _SelectionVideo_dd
        {
            get { return _p_SelectionVideo_dd; }
            set
            {
                _p_SelectionVideo_dd = value;

                SendPropertyChanged("_SelectionVideo_dd");
            }
        }


        bool _p_SelectionDeviceData_dd;

        public bool _SelectionDeviceData_dd
        {
            get { return _p_SelectionDeviceData_dd; }
            set
            {
                _p_SelectionDeviceData_dd = value;

                SendPropertyChanged("_SelectionDeviceData_dd");
            }
        }


        BririLor.PmAppData_Ex _p_Image;

        public BririLor.PmAppData_Ex _Image
        {
            get { return _p_Image; }
            set
            {
                _p_Image = value;

                SendPropertyChanged("_Image");                
            }
        }


        bool _p_DeletingImage;

        public bool _DeletingImage
        {
            get { return _p_DeletingImage; }
            set
            {
                _p_DeletingImage = value;

                SendPropertyChanged("_DeletingImage");
            }
        }


        /// <summary>
        /// Deletes the image row but leaves _Image pointing at it. A null _Image throws inside the
        /// try and gives false.
        /// </summary>
        public bool DeleteImage()
        {
            try
            {
                _Image.Delete();

                UpdateLastChangeTimestamp();

                return true;
            }
            catch { return false; }
        }
        

        BririLor.PmAppData_Ex _p_Video;

        public BririLor.PmAppData_Ex _Video
        {
            get { return _p_Video; }
            set
            {
                _p_Video = value;

                SendPropertyChanged("_Video");
            }
        }


        bool _p_DeletingVideo;

        public bool _DeletingVideo
        {
            get { return _p_DeletingVideo; }
            set
            {
                _p_DeletingVideo = value;

                SendPropertyChanged("_DeletingVideo");
            }
        }


        /// <summary>
        /// Inserts a new video row or updates a changed one, then clears both flags so a second
        /// call writes nothing. Returns true even when there was nothing to save; the timestamp
        /// moves only if a write happened.
        /// </summary>
        public bool SaveVideo()
        {
            try
            {
                bool modificado = false;

                if (this._Video != null)
                {
                    if (this._Video._IsNew)
                    {
                        this._Video.SqlFactory = this.SqlFactory;

                        this._Video.Insert();

                        this._Video._HasChanged = false;
                        this._Video._IsNew      = false;

                        modificado = true;
                    }
                    else
                        if (this._Video._HasChanged)
                    {
                        this._Video.SqlFactory = this.SqlFactory;

                        this._Video.Update();

                        this._Video._HasChanged = false;
                        this._Video._IsNew      = false;

                        modificado = true;
                    }
                }

                if (modificado) UpdateLastChangeTimestamp();

                return true;
            }
            catch { return false; }
        }


        /// <summary>
        /// Same pattern as DeleteImage: _Video keeps the deleted object, and a null _Video gives
        /// false.
        /// </summary>
        public bool DeleteVideo()
        {
            try
            {
                _Video.Delete();

                UpdateLastChangeTimestamp();

                return true;
            }
            catch { return false; }
        }


        BririLor.PmAppData_Ex _p_Selection;

        public BririLor.PmAppData_Ex _Selection
        {
            get { return _p_Selection; }
            set
            {
                _p_Selection = value;

                SendPropertyChanged("_Selection");
            }
        }


        bool _p_SelectionImage;

        public bool _SelectionImage
        {
            get { return _p_SelectionImage; }
            set
            {
                _p_SelectionImage = value;

                SendPropertyChanged("_SelectionImage");
            }
        }


        bool _p_SelectionVideo;

        public bool _SelectionVideo
        {
            get { return _p_SelectionVideo; }
            set
            {
                _p_SelectionVideo = value;

                SendPropertyChanged("_SelectionVideo");
            }
        }


        bool _p_SelectionDeviceData;

        public bool _SelectionDeviceData
        {
            get { return _p_SelectionDeviceData; }
            set
            {
                _p_SelectionDeviceData = value;

                SendPropertyChanged("_SelectionDeviceData");
            }
        }


        BririLor.PmAppData_Ex _p_Mode;

        public BririLor.PmAppData_Ex _Mode
        {
            get { return _p_Mode; }
            set
            {
                _p_Mode = value;

                SendPropertyChanged("_Mode");
            }
        }


        bool _p_ModePickUp;

        public bool _ModePickUp
        {
            get { return _p_ModePickUp; }
            set
            {
                _p_ModePickUp = value;

                SendPropertyChanged("_ModePickUp");
            }
        }


        bool _p_ModeBtn;

        public bool _ModeBtn
        {
            get { return _p_ModeBtn; }
            set
            {
                _p_ModeBtn = value;

                SendPropertyChanged("_ModeBtn");
            }
        }


        /// <summary>
        /// The bound _ModePickUp flag alone picks the mode: true gives PICKUP, false gives BUTTON;
        /// _ModeBtn is not read. Nothing is written when the result equals the stored value.
        /// </summary>
        public bool UpdateMode()
        {
            try
            {
                String pairmode = PickUp_Ex.ModeType.BUTTON;

                if (this._ModePickUp) pairmode = PickUp_Ex.ModeType.PICKUP;

                if (pairmode != this._Mode._Value)
                {
                    this._Mode._Value = pairmode;
                    this._Mode._Name  = pairmode;

                    if (this._Mode._IsNew)
                    {
                        // _IsNew is cleared before the insert, so if Insert throws, the row stays
                        // marked as not new and the next call will try Update instead.
                        this._Mode._IsNew = false;

                        this._Mode.SqlFactory = this.SqlFactory;

                        this._Mode.Insert();
                    }
                    else
                        this._Mode.Update();

                    // Keeping _PairMode in step lets _MyMode report the new mode without a reload.
                    this._PairMode = pairmode;

                    UpdateLastChangeTimestamp();                    
                }

                return true;
            }
            catch { return false; }
        }


        bool _p_SavingData;

        public bool _SavingData
        {
            get { return _p_SavingData; }
            set
            {
                _p_SavingData = value;

                SendPropertyChanged("_SavingData");
            }
        }


        /// <summary>
        /// Saves the image, video and selection rows in that order, each only if new or changed.
        /// Any exception stops the remaining steps, returns false and skips the timestamp, even
        /// when earlier rows were already written.
        /// </summary>
        public bool SaveData()
        {
            try
            {
                bool modificado = false;

                #region Save Image

                if (this._Image != null)
                {
                    if (this._Image._IsNew)
                    {
                        this._Image.SqlFactory = this.SqlFactory;

                        this._Image.Insert();

                        this._Image._HasChanged = false;
                        this._Image._IsNew = false;

                        modificado = true;
                    }
                    else
                    if (this._Image._HasChanged)
                    {
                        this._Image.SqlFactory = this.SqlFactory;

                        this._Image.Update();

                        this._Image._HasChanged = false;
                        this._Image._IsNew = false;

                        modificado = true;
                    }
                }

                #endregion

                #region Save Video

                if (this._Video != null)
                {
                    if (this._Video._IsNew)
                    {
                        this._Video.SqlFactory = this.SqlFactory;

                        this._Video.Insert();

                        this._Video._HasChanged = false;
                        this._Video._IsNew = false;

                        modificado = true;
                    }
                    else
                        if (this._Video._HasChanged)
                    {
                        this._Video.SqlFactory = this.SqlFactory;

                        this._Video.Update();

                        this._Video._HasChanged = false;
                        this._Video._IsNew = false;

                        modificado = true;
                    }
                }

                #endregion

                #region Save Selection

                if (this._Selection != null)
                {
                    // Later assignments win. For example, image plus device data gives IMAGE_DD,
                    // video alone gives VIDEO, image and video without device data gives IMAGE,
                    // and no flag at all gives DEVICE_DATA.
                    String selection = PickUp_Ex.SelectionType.DEVICE_DATA;

                    if (_SelectionVideo) selection = PickUp_Ex.SelectionType.VIDEO;
                    if (_SelectionImage) selection = PickUp_Ex.SelectionType.IMAGE;

                    if (_SelectionVideo && _SelectionDeviceData) selection = PickUp_Ex.SelectionType.VIDEO_DD;
                    if (_SelectionImage && _SelectionDeviceData) selection = PickUp_Ex.SelectionType.IMAGE_DD;

                    if (this._Selection._IsNew)
                    {
                        this._Selection.SqlFactory = this.SqlFactory;

                        this._Selection._Name  = selection;
                        this._Selection._Value = selection;

                        this._Selection.Insert();

                        this._Selection._HasChanged = false;
                        this._Selection._IsNew      = false;

                        modificado = true;
                    }
                    else
                    if (this._Selection._Name != selection)
                    {
                        this._Selection.SqlFactory = this.SqlFactory;

                        this._Selection._Name  = selection;
                        this._Selection._Value = selection;

                        this._Selection.Update();

                        this._Selection._HasChanged = false;
                        this._Selection._IsNew      = false;

                        modificado = true;
                    }
                }

                #endregion

                if (modificado) UpdateLastChangeTimestamp();
              
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Needs _MyPickUp to be loaded; each save and delete method calls this after a successful
        /// write, so all of them depend on LoadDataAsync having run.
        /// </summary>
        public void UpdateLastChangeTimestamp()
        {
            this._MyPickUp.UpdateLastChangeTimestamp(_MyPickUp._ID.ToString(), _MyPickUp._SecID.ToString());            
        }
    }
    }
