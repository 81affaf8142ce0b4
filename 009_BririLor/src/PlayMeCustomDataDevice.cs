using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;

using PersistentLib;
using BririLor.Helpers;

namespace BririLor
{
    /// <summary>
    /// The PlayMe data of one device for the whole company (description, button text, button icon and media file),
    /// stored as PmAppData rows of the PlayMe app with the device as their object; a PlayMe content shows them
    /// for the device where it has no data of its own (PlayMeDevice_Ex._Description_dd and the like).
    /// </summary>
    public class PlayMeCustomDataDevice : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The device's ID, the object ID of its data rows.
        /// </summary>
        public Guid _ID { get; set; }

        /// <summary>
        /// The PlayMe app, the owner of the data rows.
        /// </summary>
        public PmApp_Ex _MyPmApp { get; set; }

        public SqlServerFactory SqlFactory { get; set; }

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

        PmAppData_Ex _p_Description;
        public PmAppData_Ex _Description
        {
            get { return _p_Description; }
            set
            {
                _p_Description = value;
                SendPropertyChanged("_Description");
            }
        }

        PmAppData_Ex _p_ButtonText;
        public PmAppData_Ex _ButtonText
        {
            get { return _p_ButtonText; }
            set
            {
                _p_ButtonText = value;
                SendPropertyChanged("_ButtonText");
            }
        }

        PmAppData_Ex _p_ButtonIcon;
        public PmAppData_Ex _ButtonIcon
        {
            get { return _p_ButtonIcon; }
            set
            {
                _p_ButtonIcon = value;
                SendPropertyChanged("_ButtonIcon");
            }
        }

        PmAppData_Ex _p_MediaFile;
        public PmAppData_Ex _MediaFile
        {
            get { return _p_MediaFile; }
            set
            {
                _p_MediaFile = value;
                SendPropertyChanged("_MediaFile");
            }
        }

        /// <summary>
        /// Reads the device's rows; description and button text get an unsaved row when there is none, so the
        /// editor has one to write into. A failed read looks like a device without data.
        /// </summary>
        public async void LoadDataAsync()
        {
            Task<List<PmAppData_Ex>> t = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    return PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _MyPmApp._ID.Value, _ID, false);
                }
                catch
                {
                    return new List<PmAppData_Ex>();
                }
            });

            _LoadingData = true;
            try
            {
                List<PmAppData_Ex> l = await t;
                _Description = l.Find(i => i._Type == PlayMe_Ex.DataObjectType.DESCRIPTION) ?? NewTextRow(PlayMe_Ex.DataObjectType.DESCRIPTION);
                _ButtonText = l.Find(i => i._Type == PlayMe_Ex.DataObjectType.BUTTON_TEXT) ?? NewTextRow(PlayMe_Ex.DataObjectType.BUTTON_TEXT);
                _ButtonIcon = l.Find(i => i._Type == PlayMe_Ex.DataObjectType.BUTTON_ICON);
                _MediaFile = l.Find(i => i._Type == PlayMe_Ex.DataObjectType.MEDIA_VIDEO || i._Type == PlayMe_Ex.DataObjectType.MEDIA_IMAGE);
            }
            finally
            {
                _LoadingData = false;
            }
        }

        private PmAppData_Ex NewTextRow(string type)
        {
            PmAppData_Ex row = new PmAppData_Ex();
            row._ID = Guid.NewGuid();
            row._AppContentID = _MyPmApp._ID;
            row._Type = type;
            row._Value = null;
            row._AppObjectID = _ID;
            row._IsFile = false;
            row._Name = type;
            row._Hash = null;
            row._No = null;
            row._IsPacketMedia = false;
            row._IsNew = true;
            return row;
        }

        /// <summary>
        /// "ok" when the icon is square, "dimensions" when it is not, "failed" when it cannot be read.
        /// </summary>
        public string CheckIconDimensions(LibraryMedia_Ex file)
        {
            try
            {
                AzureStorageHelper helper = new AzureStorageHelper();
                Byte[] picture = helper.GetBlob(file._MyContainer, file._ContainerName, file._StoragePath);
                using (Stream mystream = new MemoryStream(picture))
                using (Image image = Image.FromStream(mystream))
                {
                    if (image.Height == image.Width)
                        return "ok";
                    return "dimensions";
                }
            }
            catch
            {
                return "failed";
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
        /// Writes the changed rows: a text row takes its edited value (_NewValue) and is removed when that is
        /// empty; a file row is written when it is new or changed. The devices' timestamp is sent once when
        /// anything was written.
        /// </summary>
        public Boolean SaveData()
        {
            try
            {
                bool changed = SaveText(_Description);
                changed = SaveFile(_MediaFile) | changed;
                changed = SaveFile(_ButtonIcon) | changed;
                changed = SaveText(_ButtonText) | changed;
                if (changed)
                    UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool SaveText(PmAppData_Ex row)
        {
            if (row == null || !row._HasChanged)
                return false;
            row._Value = row._NewValue;
            row.SqlFactory = SqlFactory;
            if (row._Value != null)
            {
                if (row._IsNew)
                    row.Insert();
                else
                    row.Update();
                row._IsNew = false;
            }
            else
            {
                row.Delete();
                row._IsNew = true;
            }
            row._HasChanged = false;
            return true;
        }

        private bool SaveFile(PmAppData_Ex row)
        {
            if (row == null || !(row._IsNew || row._HasChanged))
                return false;
            row.SqlFactory = SqlFactory;
            if (row._IsNew)
                row.Insert();
            else
                row.Update();
            row._HasChanged = false;
            row._IsNew = false;
            return true;
        }

        Boolean _p_DeletingButtonIcon;
        public Boolean _DeletingButtonIcon
        {
            get { return _p_DeletingButtonIcon; }
            set
            {
                _p_DeletingButtonIcon = value;
                SendPropertyChanged("_DeletingButtonIcon");
            }
        }

        public Boolean DeleteButtonIcon()
        {
            try
            {
                _ButtonIcon.Delete();
                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        Boolean _p_DeletingMediaFile;
        public Boolean _DeletingMediaFile
        {
            get { return _p_DeletingMediaFile; }
            set
            {
                _p_DeletingMediaFile = value;
                SendPropertyChanged("_DeletingMediaFile");
            }
        }

        public Boolean DeleteMediaFile()
        {
            try
            {
                _MediaFile.Delete();
                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Tells the service that the device changed, so its players load the data again; the environment
        /// name comes from the "Environment" app setting.
        /// </summary>
        public Boolean UpdateLastChangeTimestamp()
        {
            try
            {
                new BririLor.MyServices.MyServices().UpdateDevicesLastChangeTimestamp(new string[] { _ID.ToString() }, System.Configuration.ConfigurationManager.AppSettings["Environment"]);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
