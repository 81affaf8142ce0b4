/*
 * Loads one category's media for a PlayMe, keeps the music files as an ordered observable list
 * with busy flags for binding, and writes additions, reorders and removals back to the database
 * and blob storage. LoadDataAsync must run first, because SaveMedia, RemoveMedia and RevertMedia
 * all read _MyPlayMe. It splits the loaded items into music files ordered by _No and a single
 * icon. Saving a new item first raises the blob's USED counter and takes its HASH through
 * SetFileUsed, then inserts the row. Deleting first lowers that counter through RemoveFileUsed,
 * then deletes the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Linq;
using Microsoft.WindowsAzure.Storage;
namespace BririLor
{
	public partial class PlayMeCateg
	{
		#region Local Declarations
        private Boolean _p_LoadingData;
        private PlayMe_Ex _p_MyPlayMe;
        private Boolean _p_HasChanged;
        private Boolean _p_SavingMedia;
        private Boolean _p_RemovingMedia;
        private Boolean _p_AddingMedia;
        private Boolean _p_RevertingMedia;
        private Boolean _p_HasMedia;
        private ObservableCollection<PmAppData_Ex> _p_MyMedia;
        private PmAppData_Ex _p_SelectedMedia;
        private PmAppData_Ex _p_ButtonIcon;
        private Boolean _p_RemovingButtonIcon;
        private Boolean _p_Deleting;
		#endregion
		#region Public Properties
		[XmlIgnore]
		public Boolean _LoadingData
		{
			get { return _p_LoadingData; }
			set { 	_p_LoadingData = value;
					SendPropertyChanged("_LoadingData");
			}
		}
		[XmlIgnore]
		public PlayMe_Ex _MyPlayMe
		{
			get { return _p_MyPlayMe; }
			set { 	_p_MyPlayMe = value;
					SendPropertyChanged("_MyPlayMe");
			}
		}
		#endregion
		#region Implementation
		/// <summary>
		/// Callers cannot await this async void method. Any exception inside the worker yields an
		/// empty list, which leaves _MyMedia empty and _ButtonIcon null. _LoadingData is raised
		/// after the worker starts and always cleared in finally.
		/// </summary>
		public async void LoadDataAsync(Guid PlayMeID)
		{
			Task<List<PmAppData_Ex>> task = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
			{
				try
				{
					// _MyPlayMe is assigned on the worker thread, so its change notification is
					// raised from that thread.
					_MyPlayMe = PlayMe_Ex.Find(SqlFactory, PlayMeID);
					// Objects are queried once with the flag true and once with false, and both
					// sets are merged before filtering.
					List<PmAppData_Ex> listMusicFiles = PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _MyPlayMe._ID.Value, _ID.Value, true);
					List<PmAppData_Ex> listMusicFilesLive = PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _MyPlayMe._ID.Value, _ID.Value, false);
					List<PmAppData_Ex> list = new List<PmAppData_Ex>();
					list.AddRange(listMusicFiles);
					list.AddRange(listMusicFilesLive);
					return list;
				}
				catch
				{
					return new List<PmAppData_Ex>();
				}
			});
			_LoadingData = true;
			try
			{
				List<PmAppData_Ex> result = await task;
				// Only MUSIC_FILES items enter _MyMedia, ordered by their stored _No. Find takes
				// the first MUSIC_CATEG_ICON item, or null when there is none.
				List<PmAppData_Ex> listMusicFiles = result.FindAll(i => i._Type == PlayMe_Ex.DataObjectType.MUSIC_FILES);
				_MyMedia = new ObservableCollection<PmAppData_Ex>(listMusicFiles.OrderBy(i => i._No));
				_ButtonIcon = result.Find(i => i._Type == PlayMe_Ex.DataObjectType.MUSIC_CATEG_ICON);
			}
			finally { _LoadingData = false; }
		}
		/// <summary>
		/// Unlike the other flags, this setter raises no change notification.
		/// </summary>
		[XmlIgnore]
		public Boolean _HasChanged
		{
			get { return _p_HasChanged; }
			set
			{
				_p_HasChanged = value;
			}
		}
		[XmlIgnore]
		public Boolean _SavingMedia
		{
			get { return _p_SavingMedia; }
			set { 	_p_SavingMedia = value;
					SendPropertyChanged("_SavingMedia");
			}
		}
		[XmlIgnore]
		public Boolean _RemovingMedia
		{
			get { return _p_RemovingMedia; }
			set { 	_p_RemovingMedia = value;
					SendPropertyChanged("_RemovingMedia");
			}
		}
		[XmlIgnore]
		public Boolean _AddingMedia
		{
			get { return _p_AddingMedia; }
			set { 	_p_AddingMedia = value;
					SendPropertyChanged("_AddingMedia");
			}
		}
		[XmlIgnore]
		public Boolean _RevertingMedia
		{
			get { return _p_RevertingMedia; }
			set { 	_p_RevertingMedia = value;
					SendPropertyChanged("_RevertingMedia");
			}
		}
		/// <summary>
		/// The getter recomputes the value from _MyMedia on every read, so a set value lasts only
		/// until the next get. A null or empty collection gives false.
		/// </summary>
		[XmlIgnore]
		public Boolean _HasMedia
		{
			get 
			{
				if (_MyMedia != null && _MyMedia.Count > 0)
					_p_HasMedia = true;
				else
					_p_HasMedia = false;
				return _p_HasMedia; 
			}
			set
			{
				_p_HasMedia = value;
				SendPropertyChanged("_HasMedia");
			}
		}
		[XmlIgnore]
		public ObservableCollection<PmAppData_Ex> _MyMedia
		{
			get { return _p_MyMedia; }
			set
			{
				_p_MyMedia = value;
				SendPropertyChanged("_MyMedia");
				// Raising _HasMedia here makes bindings refresh the derived flag whenever the
				// collection is replaced.
				SendPropertyChanged("_HasMedia");
			}
		}
		[XmlIgnore]
		public PmAppData_Ex _SelectedMedia
		{
			get { return _p_SelectedMedia; }
			set { 	_p_SelectedMedia = value;
					SendPropertyChanged("_SelectedMedia");
			}
		}
		/// <summary>
		/// Calls Exists once per blob. Index 0 of the result holds the files whose blob is missing
		/// and index 1 the existing ones.
		/// </summary>
		public List<List<LibraryMedia_Ex>> CheckFilesExist(List<LibraryMedia_Ex> files)
		{
			List<List<LibraryMedia_Ex>> result = new List<List<LibraryMedia_Ex>>();
			List<LibraryMedia_Ex> invalidFileList = new List<LibraryMedia_Ex>();
			List<LibraryMedia_Ex> validFileList = new List<LibraryMedia_Ex>();
			foreach (LibraryMedia_Ex file in files)
			{
				if (file._MyBlob.Exists())
				{
					validFileList.Add(file);
				}
				else
				{
					invalidFileList.Add(file);
				}
			}
			result.Add(invalidFileList);
			result.Add(validFileList);
			return result;
		}
		/// <summary>
		/// Items count as changed when they are new or their stored _No differs from their current
		/// index. For A(_No 0), B(_No 2) and a new C, B and C count. If any item changed, every
		/// item goes through SaveMed, and unchanged ones return true without writing. With no
		/// changes, 0 &lt; 0 is false, so the timestamp stays untouched.
		/// </summary>
		public List<PmAppData_Ex> SaveMedia(CloudBlobContainer container)
		{
			List<PmAppData_Ex> errorList = new List<PmAppData_Ex>();
			List<PmAppData_Ex> newmediaList = new List<PmAppData_Ex>();
			for (int i = 0; i < _MyMedia.Count; i++)
			{
				if (!_MyMedia[i]._IsNew && _MyMedia[i]._No != i)
				{
					newmediaList.Add(_MyMedia[i]);
				}
				if (_MyMedia[i]._IsNew)
				{
					newmediaList.Add(_MyMedia[i]);
				}
			}
			if (newmediaList.Count > 0)
			{
				for (int i = 0; i < _MyMedia.Count; i++)
				{
					if (!SaveMed(_MyMedia[i], i, container))
						errorList.Add(_MyMedia[i]);
				}
			}
			if (errorList.Count < newmediaList.Count)
			{
				_MyPlayMe.UpdateLastChangeTimestamp();
			}
			return errorList;
		}
		/// <summary>
		/// Returns false when the blob gives no hash or when anything throws, so the caller
		/// collects the item as an error. For both new and moved items, the position is the index
		/// of the first list entry with the same _ID.
		/// </summary>
		public bool SaveMed(PmAppData_Ex m, int no, CloudBlobContainer container)
		{
			try
			{
				if (m._IsNew)
				{
					int newno = _MyMedia.IndexOf(_MyMedia.Where(X => X._ID == m._ID).First());
					m._No = (short)newno;
					string hash = SetFileUsed(m._Value, container);
					if (hash != null)
					{
						m._Hash = hash;
						m.Insert();
						m._IsNew = false;
						m._HasChanged = false;
						return true;
					}
					else
						return false;
				}
				else if (m._No != no && !m._IsNew)
				{
					int newno = _MyMedia.IndexOf(_MyMedia.Where(X => X._ID == m._ID).First());
					m._No = newno;
					m.Update();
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
		/// <summary>
		/// The path must start with the container name plus one separator character. For example,
		/// "media/a/b.mp3" in container "media" becomes "a/b.mp3". A 60-second lease under a fresh
		/// ID makes metadata read and write require that lease, and breaking it with a zero period
		/// frees the blob at once. The hash is read from "HASH" first, then "hash", and is null if
		/// neither exists. On any failure the lease is broken where possible and null is returned.
		/// </summary>
		private string SetFileUsed(string path, CloudBlobContainer container)
		{
			string relativePath = path.Remove(0, container.Name.Length + 1);
			CloudBlockBlob file = container.GetBlockBlobReference(relativePath);
			string LeaseID = Guid.NewGuid().ToString();
			try
			{
				file.AcquireLease(TimeSpan.FromSeconds(60), LeaseID);
				file.FetchAttributes(AccessCondition.GenerateLeaseCondition(LeaseID));
				string hash = file.Metadata.ContainsKey("HASH") ? file.Metadata["HASH"] : file.Metadata.ContainsKey("hash") ? file.Metadata["hash"] : null;
				string used = file.Metadata.ContainsKey("USED") ? file.Metadata["USED"] : file.Metadata.ContainsKey("used") ? file.Metadata["used"] : null;
				// A missing USED key converts to 0. The new value is written under the key that
				// already exists in either casing, or under "USED" when the blob has none.
				string newused = (Convert.ToInt32(used) + 1).ToString();
				if (file.Metadata.ContainsKey("USED"))
					file.Metadata["USED"] = newused;
				else if (file.Metadata.ContainsKey("used"))
					file.Metadata["used"] = newused;
				else
					file.Metadata["USED"] = newused;
				file.SetMetadata(AccessCondition.GenerateLeaseCondition(LeaseID));
				file.BreakLease(TimeSpan.FromSeconds(0));
				return hash;
			}
			catch
			{
				try
				{
					file.BreakLease(TimeSpan.FromSeconds(0));
					return null;
				}
				catch
				{
					return null;
				}
			}
		}
		/// <summary>
		/// Unsaved new items are skipped and never reported as errors. The timestamp is updated
		/// only when the error count is below the item count and at least one item was already
		/// saved.
		/// </summary>
		public List<PmAppData_Ex> RemoveMedia(List<PmAppData_Ex> items, CloudBlobContainer container)
		{
			List<PmAppData_Ex> error = new List<PmAppData_Ex>();
			foreach (var item in items)
			{
				if (!item._IsNew && !DeleteMedia(item, container))
					error.Add(item);
			}
			if (error.Count < items.Count)
			{
				if (items.Find(i => !i._IsNew) != null)
				{
					_MyPlayMe.UpdateLastChangeTimestamp();
				}
			}
			return error;
		}
		/// <summary>
		/// The database row is deleted only after the blob counter step reports success. An
		/// exception from Delete also yields false.
		/// </summary>
		public bool DeleteMedia(PmAppData_Ex media, CloudBlobContainer container)
		{
			try
			{
				if (RemoveFileUsed(media._Value, container))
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
		/// <summary>
		/// A missing blob returns true, so its row can still be deleted. The counter is lowered
		/// only when it is above zero, so it never goes negative. When neither key exists, nothing
		/// is written.
		/// </summary>
		private bool RemoveFileUsed(string path, CloudBlobContainer container)
		{
			string relativePath = path.Remove(0, container.Name.Length + 1);
			CloudBlockBlob file = container.GetBlockBlobReference(relativePath);
			string LeaseID = Guid.NewGuid().ToString();
			try
			{
                if (file.Exists())
                {
					file.AcquireLease(TimeSpan.FromSeconds(60), LeaseID);
					file.FetchAttributes(AccessCondition.GenerateLeaseCondition(LeaseID));
                    string used = file.Metadata.ContainsKey("USED") ? file.Metadata["USED"] : file.Metadata.ContainsKey("used") ? file.Metadata["used"] : null;
					if (Convert.ToInt32(used) > 0)
                    {
						string newused = (Convert.ToInt32(used) - 1).ToString();
						if (file.Metadata.ContainsKey("USED")) file.Metadata["USED"] = newused;
						else if (file.Metadata.ContainsKey("used")) file.Metadata["used"] = newused;
						file.SetMetadata(AccessCondition.GenerateLeaseCondition(LeaseID));
                    }
					file.BreakLease(TimeSpan.FromSeconds(0));
					return true;
                }
				return true;
			}
			catch
			{
				try
				{
					file.BreakLease(TimeSpan.FromSeconds(0));
					return false;
				}
				catch
				{
					return false;
				}
			}
		}
		/// <summary>
		/// Runs synchronously on the caller's thread and leaves _ButtonIcon and the loading flags
		/// untouched.
		/// </summary>
		public void RevertMedia()
		{
			// Reloads both object sets from the database and discards unsaved order
			// changes and additions.
			List<PmAppData_Ex> listItems = PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _MyPlayMe._ID.Value, _ID.Value, true);
			listItems.AddRange(PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _MyPlayMe._ID.Value, _ID.Value, false));
			_MyMedia = new ObservableCollection<PmAppData_Ex>(listItems.FindAll(i => i._Type == PlayMe_Ex.DataObjectType.MUSIC_FILES).OrderBy(i => i._No));
			SendPropertyChanged("_MyMedia");
			SendPropertyChanged("_HasMedia");
		}
		[XmlIgnore]
		public PmAppData_Ex _ButtonIcon
		{
			get { return _p_ButtonIcon; }
			set
			{
				_p_ButtonIcon = value;
				SendPropertyChanged("_ButtonIcon");
			}
		}
		[XmlIgnore]
		public Boolean _RemovingButtonIcon
		{
			get { return _p_RemovingButtonIcon; }
			set { 	_p_RemovingButtonIcon = value;
					SendPropertyChanged("_RemovingButtonIcon");
			}
		}
		[XmlIgnore]
		public Boolean _Deleting
		{
			get { return _p_Deleting; }
			set { 	_p_Deleting = value;
					SendPropertyChanged("_Deleting");
			}
		}
		/// <summary>
		/// Returns "used" when links exist or when the lookup returns null, "ok" only for an empty
		/// list, and "failed" when the query throws.
		/// </summary>
		public string CheckUsedInPlayMe()
		{
			try
			{
				List<PlayMeCategPlayMe_Ex> playMeCategPlayMeListFromDb = PlayMeCategPlayMe_Ex.FindByCategory(SqlFactory, _ID.Value);
				if (playMeCategPlayMeListFromDb == null || (playMeCategPlayMeListFromDb != null && playMeCategPlayMeListFromDb.Count > 0))
					return "used";
				return "ok";
			}
			catch
			{
				return "failed";
			}
		}
		#endregion
	}
}
