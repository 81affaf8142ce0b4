using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Web;
using PersistentLib;
using System.Xml.Serialization;
using static PersistentLib.PersistentObject;


namespace BririLor
{
    public partial class Campaign_Ex : Campaign
    {
        #region Offers Images

        // Saving offer images
        [XmlIgnore()]
        public new bool _SavingOfferImages
        {
            get { return _p_SavingOfferImages; }
            set
            {
                // Notifies only on an actual change, so repeated assignments of the same value
                // cause no redundant UI updates.
                if (_p_SavingOfferImages != value)
                {
                    _p_SavingOfferImages = value;
                    SendPropertyChanged("_SavingOfferImages");
                }
            }
        }

        // Attempts to remove selected OFFER images and return images, which could not be removed
        public List<CntMedia_Ex> RemoveSelectedOffers(List<CntMedia_Ex> items, CloudBlobContainer container)
        {
            List<CntMedia_Ex> failedList = new List<CntMedia_Ex>();

            // Tries to remove chosen items and add them to failed list if fails
            foreach (CntMedia_Ex m in items)
                if (!DeleteOfferImage(m, container))
                    failedList.Add(m);

            // If some pictures where successfully removed and campaign is not new, update changetimestamp
            if (failedList.Count < items.Count && items.Find(i => !i._IsNew) != null)
                UpdateLastChangeTimestamp();

            // Returns failed list
            return failedList;
        }


        // Attempts to remove offer image.
        // First ckecks if it is not used in other campaigns. If not then trys to remove file from container.
        // If this is possible, DB row is deleted
        public bool DeleteOfferImage(CntMedia_Ex media, CloudBlobContainer container)
        {
            try
            {
                // The file is removed first, and the row is deleted only if that removal reports
                // success. When removal fails, the row stays, so the item can be retried. Any
                // exception, including one from Delete after the file is already gone, gives
                // false.
                if (RemoveFileUsed(media._Path, container))
                    media.Delete();
                else
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }


        // Removing selected items
        [XmlIgnore()]
        public new bool _RemovingOffers
        {
            get { return _p_RemovingOffers; }
            set
            {
                if (_p_RemovingOffers != value)
                {
                    _p_RemovingOffers = value;
                    SendPropertyChanged("_RemovingOffers");
                }
            }
        }



        // Reverts offer images to state after last save
        public void RevertOfferImages()
        {
            // Replaces the collection with the saved rows in stored order. Unsaved additions and
            // reorderings are lost.
            _OfferImages = new ObservableCollection<CntMedia_Ex>(CntMedia_Ex.FindByContentType(SqlFactory, (Guid)_ID, "Offer").OrderBy(i => i._No));
            SendPropertyChanged("_OfferImages");
        }


        [XmlIgnore()]
        public new bool _RevertingOfferImages
        {
            get { return _p_RevertingOfferImages; }
            set
            {
                if (_p_RevertingOfferImages != value)
                {
                    _p_RevertingOfferImages = value;
                    SendPropertyChanged("_RevertingOfferImages");
                }
            }
        }


        #endregion


        #region Videos


        // Adding Video
        [XmlIgnore()]
        public new bool _AddingVideos
        {
            get { return _p_AddingVideos; }
            set
            {
                if (_p_AddingVideos != value)
                {
                    _p_AddingVideos = value;
                    SendPropertyChanged("_AddingVideos");
                }
            }
        }


        // LIST of videos relatet to current campaign
        [XmlIgnore()]
        public new ObservableCollection<CntMedia_Ex> _Videos
        {
            get { return _p_Videos; }
            set
            {
                // Always notifies, even for the same instance. It also raises _HasVideos, because
                // that flag is derived from this list.
                _p_Videos = value;
                SendPropertyChanged("_Videos");
                SendPropertyChanged("_HasVideos");
            }
        }


        [XmlIgnore()]
        public new CntMedia_Ex _SelectedVideo
        {
            get { return _p_SelectedVideo; }
            set
            {
                // Assigning null always raises the notification, even when the selection is
                // already null. This lets bound views reset.
                if (_p_SelectedVideo != value || value == null)
                {
                    _p_SelectedVideo = value;
                    SendPropertyChanged("_SelectedVideo");
                }
            }
        }


        // Checks if current campaign has Videos
        [XmlIgnore()]
        public new bool _HasVideos
        {
            get
            {
                // The getter recomputes the flag from _Videos on every read, so a value set
                // through the setter lasts only until the next read.
                if (_Videos != null && _Videos.Count > 0)
                    _p_HasVideos = true;
                else
                    _p_HasVideos = false;

                return _p_HasVideos;
            }
            set
            {
                if (_p_HasVideos != value)
                {
                    _p_HasVideos = value;
                    SendPropertyChanged("_HasVideos");
                }
            }
        }

        // Attempts to save selected videos. Returns list of videos, whichI failed to save
        public List<CntMedia_Ex> SaveVideos(CloudBlobContainer container)
        {
            // An item counts as modified when it is new or its stored _No differs from its current
            // index. For example, swapping the first two of three saved videos marks two items. If
            // nothing is marked, no save runs at all.
            List<CntMedia_Ex> failedList = new List<CntMedia_Ex>();
            List<CntMedia_Ex> modifiedOrRemovedList = new List<CntMedia_Ex>();

            // Finding modified or removed items
            for (int i = 0; i < _Videos.Count; i++)
                if (_Videos[i]._IsNew || _Videos[i]._No != i)
                    modifiedOrRemovedList.Add(_Videos[i]);

            // If at least one modified, than trying to save
            if (modifiedOrRemovedList.Count > 0)
            {
                // Tries to save all videos and adds all videos, which fail to save to failed list
                for (int i = 0; i < _Videos.Count; i++)
                    if (!(SaveVideo(_Videos[i], i, container)))
                        failedList.Add(_Videos[i]);
            }

            // If some pictures where successfully saved, update changetimestamp
            if (failedList.Count < modifiedOrRemovedList.Count)
                UpdateLastChangeTimestamp();

            return failedList;
        }

        // Attemps to save individual video to container and if succesful saves it to DB.
        // If already in proces of saving media, skips this new media
        public bool SaveVideo(CntMedia_Ex m, int no, CloudBlobContainer container)
        {
            try
            {
                if (m._IsNew)
                {
                    // The stored position comes from where the item sits in _Videos, found by ID,
                    // not from the loop index. If no item has that ID, First throws, the catch
                    // below turns that into false, and nothing is written.
                    m._No = _Videos.IndexOf(_Videos.Where(X => X._ID == m._ID).First());

                    // Moves image to permanent container
                    if (SetFileUsed(m._Path, container))
                    {
                        m.Insert();
                        m._IsNew = false;
                        m._HasChanged = false;
                        return true;
                    }
                    else return false;
                }
                else if (m._No != no && !m._IsNew)
                {
                    // An already-saved item whose position changed only gets its No column
                    // rewritten by primary key. The row's other columns are left as they are.
                    m._No = _Videos.IndexOf(_Videos.Where(X => X._ID == m._ID).First());
                    string userdefined1 = "No = @No";
                    m.Update(userdefined1, pk);
                    m._HasChanged = false;

                    return true;
                }

                // An already-saved item whose position did not change counts as success without
                // any write.
                return true;
            }
            catch
            {
                return false;
            }
        }

        // Saving videos
        [XmlIgnore()]
        public new bool _SavingVideos
        {
            get { return _p_SavingVideos; }
            set
            {
                if (_p_SavingVideos != value)
                {
                    _p_SavingVideos = value;
                    SendPropertyChanged("_SavingVideos");
                }
            }
        }

        // Attempts to remove selected images and return images, which could not be removed
        public List<CntMedia_Ex> RemoveSelectedVideos(List<CntMedia_Ex> items, CloudBlobContainer container)
        {
            List<CntMedia_Ex> failedList = new List<CntMedia_Ex>();

            // Tries to remove chosen items and add them to failed list if fails
            foreach (CntMedia_Ex m in items)
                if (!DeleteVideo(m, container))
                    failedList.Add(m);

            // If some pictures where successfully removed and campaign is not new, update changetimestamp
            if (failedList.Count < items.Count && items.Find(i => !i._IsNew) != null)
                UpdateLastChangeTimestamp();

            // Returns failed list
            return failedList;
        }


        // Attempts to remove image.
        // First ckecks if it is not used in other campaigns. If not then trys to remove file from container.
        // If this is possible, DB row is deleted
        public bool DeleteVideo(CntMedia_Ex media, CloudBlobContainer container)
        {
            try
            {
                // The row is deleted only after its file was removed, so a failed removal leaves
                // the database row in place.
                if (RemoveFileUsed(media._Path, container))
                    media.Delete();
                else
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }



        // Removing selected items
        [XmlIgnore()]
        public new bool _RemovingVideos
        {
            get { return _p_RemovingVideos; }
            set
            {
                if (_p_RemovingVideos != value)
                {
                    _p_RemovingVideos = value;
                    SendPropertyChanged("_RemovingVideos");
                }
            }
        }



        // Reverts videos to state after last save. If new campaign, creates empty list
        public void RevertVideos(CloudBlobContainer container)
        {
            // The cast to Guid throws when _ID has no value. Unlike the save methods, this is not
            // caught. Rows are ordered by their stored _No.
            _Videos = new ObservableCollection<CntMedia_Ex>(CntMedia_Ex.FindByContentType(SqlFactory, (Guid)_ID, "Video").OrderBy(i => i._No));
            SendPropertyChanged("_Videos");

            // The sizes are loaded from a copy of the list made by ToList, so replacing _Videos
            // afterwards does not change what is being loaded.
            LoadVideosSizeAsync(_Videos.ToList(), container);
        }


        [XmlIgnore()]
        public new bool _RevertingVideos
        {
            get { return _p_RevertingVideos; }
            set
            {
                if (_p_RevertingVideos != value)
                {
                    _p_RevertingVideos = value;
                    SendPropertyChanged("_RevertingVideos");
                }
            }
        }

        #endregion


        #region Htmls


        // Flag indocating if TextBox contained Url to website when content was loading
        [XmlIgnore()]
        public new bool _HtmlUrlChanged
        {
            get { return _p_HtmlUrlChanged; }
            set
            {
                if (_p_HtmlUrlChanged != value)
                {
                    _p_HtmlUrlChanged = value;
                    SendPropertyChanged("_HtmlUrlChanged");
                }
            }
        }


        // Url webpage loaded into Html media
        [XmlIgnore()]
        public new CntMedia_Ex _HtmlUrl
        {
            get { return _p_HtmlUrl; }
            // No change notification is sent from this setter. Whoever assigns it must raise
            // "_HtmlUrl", as RevertHtml does.
            set { _p_HtmlUrl = value; }
        }


        [XmlIgnore()]
        public new bool _HasHtmlUrl
        {
            get { return _p_HasHtmlUrl; }
            set
            {
                if (_p_HasHtmlUrl != value)
                {
                    _p_HasHtmlUrl = value;
                    SendPropertyChanged("_HasHtmlUrl");
                }
            }
        }


        // Internal Url path  
        [XmlIgnore()]
        public new string _HtmlUrlPath
        {
            get { return _p_HtmlUrlPath; }
            set
            {
                if (_p_HtmlUrlPath != value)
                {
                    _p_HtmlUrlPath = value;
                    SendPropertyChanged("_HtmlUrlPath");
                }
            }
        }


        // Saves URL XML path into DB. If fails, returns null
        public CntMedia_Ex SaveUrlHtml(string myUrl)
        {
            // Finds medias related to this content
            try
            {
                // Loads all media of this content to look for the web-address source among them.
                List<CntMedia_Ex> medias = CntMedia_Ex.FindByContent(SqlFactory, (Guid)_ID);

                // Finds HTML web browser source
                CntMedia_Ex _htmlMedia = medias.FirstOrDefault(i => i._Type == "UrlMedia");

                // If there is not one, creates and saves new one
                if (_htmlMedia == null)
                {
                    // The row is inserted right away, so the object is marked not new and
                    // unchanged. Otherwise a later media save would try to insert it a second
                    // time.
                    CntMedia_Ex _m = new CntMedia_Ex();
                    _m._ID = Guid.NewGuid();
                    _m._IsNew = false;
                    _m._HasChanged = false;
                    _m._ContentID = _ID;
                    _m._Path = myUrl;
                    // There is only one UrlMedia row per content, so its position is fixed at 0.
                    _m._No = 0;
                    _m._Type = "UrlMedia";
                    _m.SqlFactory = SqlFactory;
                    _m.Insert();

                    UpdateLastChangeTimestamp();
                    return _m;
                }
                else // Actualizes its properties
                {
                    _htmlMedia._Path = myUrl;
                    _htmlMedia.Update();

                    UpdateLastChangeTimestamp();
                    return _htmlMedia;
                }
            }
            catch
            {
                // Any failure, including a null _ID cast or a database error, gives null instead
                // of throwing. Callers must check for null.
                return null;
            }
        }


        // Removes HTML URL
        public bool RemoveHtmlUrl()
        {
            try
            {
                // Removes html source from DB
                _HtmlUrl.Delete();

                UpdateLastChangeTimestamp();

                return true;
            }
            catch
            {
                return false;
            }
        }


        [XmlIgnore()]
        public new bool _HasHtmlZip
        {
            get { return _p_HasHtmlZip; }
            set
            {
                if (_p_HasHtmlZip != value)
                {
                    _p_HasHtmlZip = value;
                    SendPropertyChanged("_HasHtmlZip");
                }
            }
        }


        // Adding Html
        [XmlIgnore()]
        public new bool _AddingHtml
        {
            get { return _p_AddingHtml; }
            set
            {
                if (_p_AddingHtml != value)
                {
                    _p_AddingHtml = value;
                    SendPropertyChanged("_AddingHtml");
                }
            }
        }


        // LIST of Htmls relatet to current campaign
        [XmlIgnore()]
        public new ObservableCollection<CntMedia_Ex> _HtmlList
        {
            get { return _p_HtmlList; }
            set
            {
                _p_HtmlList = value;
                SendPropertyChanged("_HtmlList");
                SendPropertyChanged("_HasHtml");
            }
        }


        // Checks if current campaign has Htmls
        [XmlIgnore()]
        public new bool _HasHtml
        {
            get
            {
                if (_HtmlList != null && _HtmlList.Count > 0)
                    _p_HasHtml = true;
                else
                    _p_HasHtml = false;

                return _p_HasHtml;
            }
            set
            {
                if (_p_HasHtml != value)
                {
                    _p_HasHtml = value;
                    SendPropertyChanged("_HasHtml");
                }
            }
        }


        [XmlIgnore()]
        public new CntMedia_Ex _SelectedHtml
        {
            get { return _p_SelectedHtml; }
            set
            {
                if (_p_SelectedHtml != value || value == null)
                {
                    _p_SelectedHtml = value;
                    SendPropertyChanged("_SelectedHtml");
                }
            }
        }


        // Attempts to save selected Htmls. Returns list of Htmls, whichI failed to save
        public List<CntMedia_Ex> SaveHtmls(CloudBlobContainer container)
        {
            List<CntMedia_Ex> failedList = new List<CntMedia_Ex>();
            List<CntMedia_Ex> modifiedOrRemovedList = new List<CntMedia_Ex>();

            // Finding modified or removed items
            for (int i = 0; i < _HtmlList.Count; i++)
                if (_HtmlList[i]._IsNew || _HtmlList[i]._No != i)
                    modifiedOrRemovedList.Add(_HtmlList[i]);

            // If at least one modified, than trying to save
            if (modifiedOrRemovedList.Count > 0)
            {
                // Tries to save all HtmlList and adds all HtmlList, which fail to save to failed list
                for (int i = 0; i < _HtmlList.Count; i++)
                    if (!(SaveHtml(_HtmlList[i], i, container)))
                        failedList.Add(_HtmlList[i]);
            }

            // If some pictures where successfully saved, update changetimestamp
            if (failedList.Count < modifiedOrRemovedList.Count)
                UpdateLastChangeTimestamp();

            return failedList;
        }

        // Attemps to save individual Html file to container and if succesful saves it to DB.
        // If already in proces of saving media, skips this new media
        public bool SaveHtml(CntMedia_Ex m, int no, CloudBlobContainer container)
        {
            try
            {
                if (m._IsNew)
                {
                    // As in SaveVideo, the position comes from the item's place in _HtmlList. Only
                    // new items are written here. Already-saved items return true without touching
                    // the database.
                    m._No = _HtmlList.IndexOf(_HtmlList.Where(X => X._ID == m._ID).First());

                    // Moves image to permanent container
                    if (SetFileUsed(m._Path, container))
                    {
                        // Removes previous html files
                        List<CntMedia_Ex> medias = CntMedia_Ex.FindByContentType(SqlFactory, (Guid)_ID, "Html");
                        if (medias != null && medias.Count > 0)
                            DeleteHtml(medias.First(), container);

                        // Inserts new html file
                        m.Insert();
                        m._IsNew = false;
                        m._HasChanged = false;
                        return true;
                    }
                    else return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        // Saving Htmls
        [XmlIgnore()]
        public new bool _SavingHtml
        {
            get { return _p_SavingHtml; }
            set
            {
                if (_p_SavingHtml != value)
                {
                    _p_SavingHtml = value;
                    SendPropertyChanged("_SavingHtml");
                }
            }
        }

        // Attempts to remove selected Htmls and return Htmls, which could not be removed
        public List<CntMedia_Ex> RemoveSelectedHtmls(List<CntMedia_Ex> items, CloudBlobContainer container)
        {
            List<CntMedia_Ex> failedList = new List<CntMedia_Ex>();

            // Tries to remove chosen items and add them to failed list if fails
            foreach (CntMedia_Ex m in items)
                if (!DeleteHtml(m, container))
                    failedList.Add(m);

            // If some pictures where successfully removed and campaign is not new, update changetimestamp
            if (failedList.Count < items.Count && items.Find(i => !i._IsNew) != null)
                UpdateLastChangeTimestamp();

            // Returns failed list
            return failedList;
        }


        // Attempts to remove Html file.
        // First ckecks if it is not used in other campaigns. If not then trys to remove file from container.
        // If this is possible, DB row is deleted
        public bool DeleteHtml(CntMedia_Ex media, CloudBlobContainer container)
        {
            try
            {
                // The same order applies here: file first, then row. The result is false on
                // failure or exception.
                if (RemoveFileUsed(media._Path, container))
                    media.Delete();
                else
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }



        // Removing selected items
        [XmlIgnore()]
        public new bool _RemovingHtmls
        {
            get { return _p_RemovingHtmls; }
            set
            {
                if (_p_RemovingHtmls != value)
                {
                    _p_RemovingHtmls = value;
                    SendPropertyChanged("_RemovingHtmls");
                }
            }
        }



        // Reverts Htmls to state after last save. If new campaign, creates empty list
        public void RevertHtml()
        {
            // Both the Html list and the URL source are reloaded from the database. Unsaved
            // additions and reorderings are discarded.
            _HtmlList = new ObservableCollection<CntMedia_Ex>(CntMedia_Ex.FindByContentType(SqlFactory, (Guid)_ID, "Html").OrderBy(i => i._No));

            // Finds medias related to this content
            List<CntMedia_Ex> medias = CntMedia_Ex.FindByContent(SqlFactory, (Guid)_ID);

            // Finds HTML web browser source
            _HtmlUrl = medias.FirstOrDefault(i => i._Type == "UrlMedia");

            SendPropertyChanged("_HtmlList");
            // The _HtmlUrl setter does not raise a notification, so it is raised here explicitly.
            SendPropertyChanged("_HtmlUrl");
        }


        [XmlIgnore()]
        public new bool _RevertingHtml
        {
            get { return _p_RevertingHtml; }
            set
            {
                if (_p_RevertingHtml != value)
                {
                    _p_RevertingHtml = value;
                    SendPropertyChanged("_RevertingHtml");
                }
            }
        }


        #endregion


        #region Sounds


        // Adding Sound
        [XmlIgnore()]
        public new bool _AddingSounds
        {
            get { return _p_AddingSounds; }
            set
            {
                if (_p_AddingSounds != value)
                {
                    _p_AddingSounds = value;
                    SendPropertyChanged("_AddingSounds");
                }
            }
        }


        // LIST of Sounds relatet to current campaign
        [XmlIgnore()]
        public new ObservableCollection<CntMedia_Ex> _Sounds
        {
            get { return _p_Sounds; }
            set
            {
                _p_Sounds = value;
                SendPropertyChanged("_Sounds");
                SendPropertyChanged("_HasSounds");
            }
        }


        [XmlIgnore()]
        public new CntMedia_Ex _SelectedSound
        {
            get { return _p_SelectedSound; }
            set
            {
                if (_p_SelectedSound != value || value == null)
                {
                    _p_SelectedSound = value;
                    SendPropertyChanged("_SelectedSound");
                }
            }
        }


        // Checks if current campaign has Sounds
        [XmlIgnore()]
        public new bool _HasSounds
        {
            get
            {
                if (_Sounds != null && _Sounds.Count > 0)
                    _p_HasSounds = true;
                else
                    _p_HasSounds = false;

                return _p_HasSounds;
            }
            set
            {
                if (_p_HasSounds != value)
                {
                    _p_HasSounds = value;
                    SendPropertyChanged("_HasSounds");
                }
            }
        }


        // Attempts to save selected Sounds. Returns list of Sounds, whichI failed to save
        public List<CntMedia_Ex> SaveSounds(CloudBlobContainer container)
        {
            List<CntMedia_Ex> failedList = new List<CntMedia_Ex>();
            List<CntMedia_Ex> modifiedOrRemovedList = new List<CntMedia_Ex>();

            // Finding modified or removed items
            for (int i = 0; i < _Sounds.Count; i++)
                if (_Sounds[i]._IsNew || _Sounds[i]._No != i)
                    modifiedOrRemovedList.Add(_Sounds[i]);

            // If at least one modified, than trying to save
            if (modifiedOrRemovedList.Count > 0)
            {
                // Tries to save all Sounds and adds all Sounds, which fail to save to failed list
                for (int i = 0; i < _Sounds.Count; i++)
                    if (!(SaveSound(_Sounds[i], i, container)))
                        failedList.Add(_Sounds[i]);
            }

            // If some pictures where successfully saved, update changetimestamp
            if (failedList.Count < modifiedOrRemovedList.Count)
                UpdateLastChangeTimestamp();

            return failedList;
        }

        // Attemps to save individual Sound to container and if succesful saves it to DB.
        // If already in proces of saving media, skips this new media
        public bool SaveSound(CntMedia_Ex m, int no, CloudBlobContainer container)
        {
            try
            {
                if (m._IsNew)
                {
                    m._No = _Sounds.IndexOf(_Sounds.Where(X => X._ID == m._ID).First());

                    // Moves image to permanent container
                    if (SetFileUsed(m._Path, container))
                    {
                        m.Insert();
                        m._IsNew = false;
                        m._HasChanged = false;
                        return true;
                    }
                    else return false;
                }
                else if (m._No != no && !m._IsNew)
                {
                    // The position is recomputed by ID, the same way as in SaveVideo. Only the No
                    // column is written, by primary key.
                    m._No = _Sounds.IndexOf(_Sounds.Where(X => X._ID == m._ID).First());
                    string userdefined1 = "No = @No";
                    m.Update(userdefined1, pk);
                    m._HasChanged = false;

                    return true;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        // Saving Sounds
        [XmlIgnore()]
        public new bool _SavingSounds
        {
            get { return _p_SavingSounds; }
            set
            {
                if (_p_SavingSounds != value)
                {
                    _p_SavingSounds = value;
                    SendPropertyChanged("_SavingSounds");
                }
            }
        }

        // Attempts to remove selected images and return images, which could not be removed
        public List<CntMedia_Ex> RemoveSelectedSounds(List<CntMedia_Ex> items, CloudBlobContainer container)
        {
            List<CntMedia_Ex> failedList = new List<CntMedia_Ex>();

            // Tries to remove chosen items and add them to failed list if fails
            foreach (CntMedia_Ex m in items)
                if (!DeleteSound(m, container))
                    failedList.Add(m);

            // If some pictures where successfully removed and campaign is not new, update changetimestamp
            if (failedList.Count < items.Count && items.Find(i => !i._IsNew) != null)
                UpdateLastChangeTimestamp();

            // Returns failed list
            return failedList;
        }


        // Attempts to remove image.
        // First ckecks if it is not used in other campaigns. If not then trys to remove file from container.
        // If this is possible, DB row is deleted
        public bool DeleteSound(CntMedia_Ex media, CloudBlobContainer container)
        {
            try
            {
                // The file is removed before the row. If removal fails, the row is kept, and
                // exceptions give false.
                if (RemoveFileUsed(media._Path, container))
                    media.Delete();
                else
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }



        // Removing selected items
        [XmlIgnore()]
        public new bool _RemovingSounds
        {
            get { return _p_RemovingSounds; }
            set
            {
                if (_p_RemovingSounds != value)
                {
                    _p_RemovingSounds = value;
                    SendPropertyChanged("_RemovingSounds");
                }
            }
        }



        // Reverts Sounds to state after last save. If new campaign, creates empty list
        public void RevertSounds()
        {
            // Reloads the saved sounds in stored order and drops unsaved edits. The cast throws
            // when _ID has no value.
            _Sounds = new ObservableCollection<CntMedia_Ex>(CntMedia_Ex.FindByContentType(SqlFactory, (Guid)_ID, "Sound").OrderBy(i => i._No));
            SendPropertyChanged("_Sounds");
        }


        [XmlIgnore()]
        public new bool _RevertingSounds
        {
            get { return _p_RevertingSounds; }
            set
            {
                if (_p_RevertingSounds != value)
                {
                    _p_RevertingSounds = value;
                    SendPropertyChanged("_RevertingSounds");
                }
            }
        }

        #endregion


        #region Questionnarie

        // LIST of Questionnaries relatet to current campaign and their answers
        [XmlIgnore()]
        public new ObservableCollection<ContentQuestionnaire_Ex> _Questionnaries
        {
            get { return _p_Questionnaries; }
            set
            {
                _p_Questionnaries = value;
                SendPropertyChanged("_Questionnaries");
            }
        }


        // LIST of Questionnaries relatet to current campaign
        [XmlIgnore()]
        public new ObservableCollection<Questionnarie_Ex> _MyQuestionnaries
        {
            get { return _p_MyQuestionnaries; }
            set
            {
                _p_MyQuestionnaries = value;
                SendPropertyChanged("_MyQuestionnaries");
            }
        }

        /// <summary>
        /// Sorts the list by _No, then overwrites each item's _No with the _No of the matching
        /// entry in _Questionnaries, converted to a string. Because the new value is a string, a
        /// later sort orders it as text, so "10" comes before "2". If an item has no matching
        /// entry, FirstOrDefault returns null and the loop throws a NullReferenceException, leaving
        /// the items after it unchanged.
        /// </summary>
        private void OrderQuest()
        {
            // A new collection is assigned, not sorted in place, so the property setter fires and
            // bound views pick up the new order.
            _MyQuestionnaries = new ObservableCollection<Questionnarie_Ex>(_MyQuestionnaries.ToList().OrderBy(i => i._No));

            // Each item must have a matching entry in _Questionnaries, or the loop stops with an
            // exception.
            foreach (Questionnarie_Ex q in _MyQuestionnaries)
                q._No = _Questionnaries.FirstOrDefault(i => i._QuestionnaireID == q._ID)._No.ToString();
        }


        [XmlIgnore()]
        public new ObservableCollection<Questionnarie_Ex> _QuestionnariesToDelete
        {
            get
            {
                // Created lazily so readers never get null. The first creation sends no
                // notification.
                if (_p_QuestionnariesToDelete == null)
                    _p_QuestionnariesToDelete = new ObservableCollection<Questionnarie_Ex>();

                return _p_QuestionnariesToDelete;
            }
            set
            {
                _p_QuestionnariesToDelete = value;
                SendPropertyChanged("_QuestionnariesToDelete");
            }
        }

        [XmlIgnore()]
        public new bool _SavingQuestionnaries
        {
            get { return _p_SavingQuestionnaries; }
            set
            {
                // Unlike the other flags, this one notifies even when the value is unchanged.
                _p_SavingQuestionnaries = value;
                SendPropertyChanged("_SavingQuestionnaries");
            }
        }


        #endregion
    }
}
