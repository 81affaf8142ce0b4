/*
 * Holds the editing state for one reward on a screen. Each property keeps a backing field and
 * raises a change notification. The _New* values are edited copies of the stored _Name,
 * _Description, _Points and _ImagePath, and each _New* setter sets its matching *Changed flag by
 * comparing against the stored value. LoadDataAsync seeds the copies from the stored values, then
 * starts DownloadImageAsync, which fetches the image bytes from Azure blob storage into
 * _ImageBlob. Save copies the edits back, turning empty input into null, and inserts or updates
 * the row depending on _IsNew.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Web;

using PersistentLib;
using BririLor;

using OfficeOpenXml;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using BririLor.Helpers;

namespace HairSalonLib
{
	public partial class HsReward_Ex : HsReward
	{
		public HsReward_Ex()
		{}

		private bool _p_ActivateDeactivate;
		/// <summary>
		/// XmlIgnore keeps this and the other editing-state properties out of XML serialization, so
		/// only the persisted reward fields are written.
		/// </summary>
		[XmlIgnore()]
		public bool _ActivateDeactivate
		{
			get { return this._p_ActivateDeactivate; }
			set
			{
				this._p_ActivateDeactivate = value;
				this.SendPropertyChanged("_ActivateDeactivate");
			}
		}

		private bool _p_FilterSel;
		[XmlIgnore()]
		public bool _FilterSel
		{
			get { return this._p_FilterSel; }
			set
			{ 
				this._p_FilterSel = value;

				this.SendPropertyChanged("_FilterSel");
			}
		}

		private ObservableCollection<LibraryMedia_Ex> _p_Library;
		[XmlIgnore()]
		public ObservableCollection<LibraryMedia_Ex> _Library
		{
			get { return this._p_Library; }
			set
			{
				this._p_Library = value;

				this.SendPropertyChanged("_Library");
			}
		}

		private bool _p_NameChanged;
		[XmlIgnore()]
		public bool _NameChanged
		{
			get { return this._p_NameChanged; }
			set
			{
				this._p_NameChanged = value;

				this.SendPropertyChanged("_NameChanged");
			}
		}

		private bool _p_PointsChanged;
		[XmlIgnore()]
		public bool _PointsChanged
		{
			get { return this._p_PointsChanged; }
			set
			{
				this._p_PointsChanged = value;

				this.SendPropertyChanged("_PointsChanged");
			}
		}

		private bool _p_DescriptionChanged;
		[XmlIgnore()]
		public bool _DescriptionChanged
		{
			get { return this._p_DescriptionChanged; }
			set
			{
				this._p_DescriptionChanged = value;

				this.SendPropertyChanged("_DescriptionChanged");
			}
		}

		private bool _p_ProductsChanged;
		[XmlIgnore()]
		public bool _ProductsChanged
		{
			get { return this._p_ProductsChanged; }
			set
			{
				this._p_ProductsChanged = value;

				this.SendPropertyChanged("_ProductsChanged");
			}
		}

		private bool _p_ImageChanged;
		[XmlIgnore()]
		public bool _ImageChanged
		{
			get { return this._p_ImageChanged; }
			set
			{
				this._p_ImageChanged = value;

				this.SendPropertyChanged("_ImageChanged");
			}
		}

		private string _p_NewName;
		[XmlIgnore()]
		public string _NewName
		{
			get { return this._p_NewName; }
			set
			{
				this._p_NewName = value;

				this.SendPropertyChanged("_NewName");
				// The flag is recomputed on every assignment, so typing back the original name
				// clears it. The comparison is ordinal string equality, so a change of case alone
				// counts as a change.
				if (this._p_NewName != this._Name) _NameChanged = true;
				else _NameChanged = false;
			}
		}

		private int? _p_NewPoints;
		[XmlIgnore()]
		public int? _NewPoints
		{
			get { return this._p_NewPoints; }
			set
			{
				this._p_NewPoints = value;

				this.SendPropertyChanged("_NewPoints");
				// This is a lifted nullable comparison: null against null is equal and leaves the
				// flag false, while null against 5 sets it.
				if (this._p_NewPoints != this._Points) _PointsChanged = true;
				else _PointsChanged = false;
			}
		}

		private string _p_NewDescription;
		[XmlIgnore()]
		public string _NewDescription
		{
			get { return this._p_NewDescription; }
			set
			{
				this._p_NewDescription = value;

				this.SendPropertyChanged("_NewDescription");
				if (this._p_NewDescription != this._Description) _DescriptionChanged = true;
				else _DescriptionChanged = false;
			}
		}

		private string _p_NewImagePath;
		[XmlIgnore()]
		public string _NewImagePath
		{
			get { return this._p_NewImagePath; }
			set
			{
				this._p_NewImagePath = value;

				this.SendPropertyChanged("_NewImagePath");
				if (_p_NewImagePath != _ImagePath) _ImageChanged = true;
				else _ImageChanged = false;

			}
		}

		private bool _p_IsNew = false;
		[XmlIgnore()]
		public bool _IsNew
		{
			get { return this._p_IsNew; }
			set
			{
				_p_IsNew = value;

				this.SendPropertyChanged("_IsNew");
			}
		}

		private bool _p_LoadingData;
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
		/// Because this is async void, callers cannot await it. _LoadingData is the only signal
		/// that it is still running.
		/// </summary>
		public async void LoadDataAsync()
		{
			var t = Task<bool>.Factory.StartNew(() =>
			{
				try
				{
					return true;
				}
				catch
				{
					return false;
				}
			});

			_LoadingData = true;
			try
			{
				bool result = await t;

				// The _New* setters below recompute the name, description, points and image flags,
				// and each copy equals its stored value, so those flags end false anyway.
				// _ProductsChanged has no such setter, so only this line resets it.
				_NameChanged = false;
				_DescriptionChanged = false;
				_PointsChanged = false;
				_ProductsChanged = false;
				_ImageChanged = false;

				_NewName = _Name;
				_NewDescription = _Description;
				_NewPoints = _Points;
				_NewImagePath = _ImagePath;

				if (!string.IsNullOrEmpty(this._NewImagePath)) _HasImage = true;
				else _HasImage = false;

				// The download is not awaited: it keeps running after _LoadingData drops back to
				// false, and _ResolvingImage tracks it instead.
				if (!string.IsNullOrEmpty(this._ImagePath)) DownloadImageAsync();
			}
			finally
			{
				_LoadingData = false;
			}
		}

		private bool _p_HasImage;
		[XmlIgnore()]
		public bool _HasImage
		{
			get
			{
				// The value is derived from _NewImagePath on every read and overrides whatever the
				// setter stored, so setting it only matters for raising the notification.
				if (!string.IsNullOrEmpty(this._NewImagePath)) this._p_HasImage = true;
				else this._p_HasImage = false;
				return _p_HasImage;
			}
			set
			{
				_p_HasImage = value;
				SendPropertyChanged("_HasImage");
			}
		}


		private bool _p_ResolvingImage;
		[XmlIgnore()]
		public bool _ResolvingImage
		{
			get { return _p_ResolvingImage; }
			set
			{
				_p_ResolvingImage = value;
				SendPropertyChanged("_ResolvingImage");
			}
		}

		private byte[] _p_ImageBlob;
		[XmlIgnore()]
		public byte[] _ImageBlob
		{
			get { return _p_ImageBlob; }
			set
			{
				_p_ImageBlob = value;
				SendPropertyChanged("_ImageBlob");
			}
		}

		/// <summary>
		/// The blob calls run in a thread-pool task so they do not block the caller.
		/// _ResolvingImage is true until the task finishes, whether it succeeds or fails.
		/// </summary>
		public async void DownloadImageAsync()
		{
			var t = Task<byte[]>.Factory.StartNew(() =>
			{
				CloudStorageAccount account = CloudStorageAccount.Parse(MyGlobal.StorageKey);
				CloudBlobClient blobClient = account.CreateCloudBlobClient();
				// _NewImagePath is read as "container/blob name": the first segment names both the
				// container and the shared access policy, and the rest is the blob name. For
				// example, "rewards/spa/a.png" gives container "rewards" and blob "spa/a.png". A
				// path with no '/' makes the Substring below throw, which is caught at the await.
				CloudBlobContainer container = blobClient.GetContainerReference(this._NewImagePath.Split('/')[0]);
				string accesspolicy = this._NewImagePath.Split('/')[0];
				AzureStorageHelper helper = new AzureStorageHelper();
				helper.CreateSharedAccessPolicy(blobClient, container, accesspolicy);

				byte[] bytes = helper.GetBlob(container, this._NewImagePath.Split('/')[0], this._NewImagePath.Substring(this._NewImagePath.Split('/')[0].Length + 1));
				// An empty download is turned into null, so _ImageBlob never receives a
				// zero-length array from this method.
				if (bytes != null && bytes.Length > 0) return bytes;
				else return null;
			});

			_ResolvingImage = true;
			try
			{
				// Exceptions from the task are rethrown here. On failure _ImageBlob keeps its
				// previous value and only the message goes to the console.
				byte[] data = await t;
				_ImageBlob = data;
			}
			catch (Exception x)
			{
				System.Console.WriteLine(x.Message);
			}
			finally
			{
				_ResolvingImage = false;
			}

		}


		/// <summary>
		/// Returns true when any of the name, description, points or image flags is set; the _New*
		/// setters keep these flags current.
		/// </summary>
		public bool HasChanges()
		{
			if (this._NameChanged || this._DescriptionChanged || this._PointsChanged || this._ImageChanged) return true;
			else return false;
		}

		public bool Save()
		{
			try
			{
				_Name = _NewName;
				// Empty description and image path are stored as null. Points that are null, zero
				// or negative also become null: _NewPoints 0 saves null, and 25 saves 25.
				if (!string.IsNullOrEmpty(_NewDescription)) _Description = _NewDescription;
				else _Description = null;
				if ((_NewPoints != null) && (_NewPoints > 0)) _Points = _NewPoints;
				else _Points = null;
				if (!string.IsNullOrEmpty(_NewImagePath)) _ImagePath = _NewImagePath;
				else _ImagePath = null;

				// A new row gets its Created stamp here. Existing rows go through the Update
				// override, which raises the update events.
				if (_IsNew)
				{
					this._Created = DateTime.Now;
					Insert();
				}
				else
				{
					Update();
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
