/*
 * Extends the TagTemplate record with the editing workflow for one country's tag template. Related
 * records (text field styles, logo, font and SVG media, currency) load lazily through resolved
 * flags that the ID setters clear. Media are copied into a local preview folder (_WorkFolder) and
 * stored as Azure blobs paired with database rows, using the _Old* properties to know what a new
 * file replaces. _MyHtml builds the preview script by token replacement over defaultdata.js, and
 * SaveHtml writes it to data.js. Save compares the object with the stored row, persists what
 * differs, saves the three media kinds, and reports the country as changed to a remote service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PersistentLib;
using System.Data;
using System.Xml.Serialization;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Collections.ObjectModel;
using System.IO;
using BririLor.MyServices;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using BririLor.Helpers;

namespace BririLor
{
	/// <summary>
	/// Persists as TagTemplate rows through the PersistentLib base methods; the navigation and
	/// editing properties carry XmlIgnore (and JsonIgnore on the lazy ones), so those serializers
	/// emit only the column properties.
	/// </summary>
	[System.Serializable]
	public class TagTemplate_Ex : TagTemplate 
	{
		
		/// <summary>
		/// Backing list for _MyTextFields; stays null until the getter loads it or a caller assigns
		/// a list.
		/// </summary>
		protected System.Collections.Generic.List<TagTextFieldStyle_Ex> _p_MyTextFields = null;

		/// <summary>
		/// With no _ID it returns null. Otherwise, when the flag says unresolved and a SqlFactory
		/// exists, it queries the styles belonging to this template's ID once, marks them resolved
		/// and raises a resolved notice. The flags start true, so a query only happens after the
		/// _ID setter below has cleared the flag. Without a SqlFactory it returns whatever is
		/// cached, possibly null.
		/// </summary>
		[XmlIgnore]
		[Newtonsoft.Json.JsonIgnore]
		public virtual System.Collections.Generic.List<TagTextFieldStyle_Ex> _MyTextFields
		{
			get
			{ 
				if (!_ID.HasValue)
				{
					return null; 
				}
				else
				{
					if (!_MyTextFieldsResolved && SqlFactory != null) 
					{ 
						_p_MyTextFields = TagTextFieldStyle_Ex.FindByTagTemplate(this.SqlFactory , _ID.Value);
						_MyTextFieldsResolved = true;
						SendPropertyResolved("_MyTextFields");
					} 
					return _p_MyTextFields;
				}
			}
			set
			{ 
				// Reference comparison: assigning the same list instance raises no notices.
				// Assigning null clears the flag so the next read queries again; a non-null list
				// marks it resolved so the given list is kept instead of reloaded.
				if (value != _p_MyTextFields)
				{
					SendPropertyChanging("_MyTextFields");
					if (value == null)
					{ 
						_MyTextFieldsResolved = false; 
					}
					else
					{ 
						_MyTextFieldsResolved = true;
					} 
					_p_MyTextFields = value; 
					SendPropertyChanged("_MyTextFields");					
				}
			}
		}


		protected Media_Ex _p_MyLogo = null;

		/// <summary>
		/// Same lazy pattern as _MyTextFields, keyed by _LogoID and loaded with Media_Ex.Find;
		/// _MyFont, _MySvg and _MyCurrency below repeat it with _FontID, _SvgUserID and
		/// _CurrencyID.
		/// </summary>
		[XmlIgnore]
		[Newtonsoft.Json.JsonIgnore]
		public virtual Media_Ex _MyLogo
		{
			get
			{ 
				if (!_LogoID.HasValue)
				{
					return null; 
				}
				else
				{
					if (!_MyLogoResolved && SqlFactory != null) 
					{ 
						_p_MyLogo = Media_Ex.Find(this.SqlFactory , _LogoID.Value);
						_MyLogoResolved = true;
						SendPropertyResolved("_MyLogo");
					} 
					return _p_MyLogo;
				}
			}
			set
			{ 
				if (value != _p_MyLogo)
				{
					SendPropertyChanging("_MyLogo");
					if (value == null)
					{ 
						_MyLogoResolved = false; 
					}
					else
					{ 
						_MyLogoResolved = true;
					} 
					_p_MyLogo = value; 
					SendPropertyChanged("_MyLogo");					
				}
			}
		}


		protected Media_Ex _p_MyFont = null;

		[XmlIgnore]
		[Newtonsoft.Json.JsonIgnore]
		public virtual Media_Ex _MyFont
		{
			get
			{ 
				if (!_FontID.HasValue)
				{
					return null; 
				}
				else
				{
					if (!_MyFontResolved && SqlFactory != null) 
					{ 
						_p_MyFont = Media_Ex.Find(this.SqlFactory , _FontID.Value);
						_MyFontResolved = true;
						SendPropertyResolved("_MyFont");
					} 
					return _p_MyFont;
				}
			}
			set
			{ 
				if (value != _p_MyFont)
				{
					SendPropertyChanging("_MyFont");
					if (value == null)
					{ 
						_MyFontResolved = false; 
					}
					else
					{ 
						_MyFontResolved = true;
					} 
					_p_MyFont = value; 
					SendPropertyChanged("_MyFont");					
				}
			}
		}


		protected Media_Ex _p_MySvg = null;

		/// <summary>
		/// Only the user SVG is resolved as an object; _SvgAppID is used as a bare ID in visibility
		/// and change checks.
		/// </summary>
		[XmlIgnore]
		[Newtonsoft.Json.JsonIgnore]
		public virtual Media_Ex _MySvg
		{
			get
			{ 
				if (!_SvgUserID.HasValue)
				{
					return null; 
				}
				else
				{
					if (!_MySvgResolved && SqlFactory != null) 
					{ 
						_p_MySvg = Media_Ex.Find(this.SqlFactory , _SvgUserID.Value);
						_MySvgResolved = true;
						SendPropertyResolved("_MySvg");
					} 
					return _p_MySvg;
				}
			}
			set
			{ 
				if (value != _p_MySvg)
				{
					SendPropertyChanging("_MySvg");
					if (value == null)
					{ 
						_MySvgResolved = false; 
					}
					else
					{ 
						_MySvgResolved = true;
					} 
					_p_MySvg = value; 
					SendPropertyChanged("_MySvg");					
				}
			}
		}


		protected Currency_Ex _p_MyCurrency = null;

		[XmlIgnore]
		[Newtonsoft.Json.JsonIgnore]
		public virtual Currency_Ex _MyCurrency
		{
			get
			{ 
				if (!_CurrencyID.HasValue)
				{
					return null; 
				}
				else
				{
					if (!_MyCurrencyResolved && SqlFactory != null) 
					{ 
						_p_MyCurrency = Currency_Ex.Find(this.SqlFactory , _CurrencyID.Value);
						_MyCurrencyResolved = true;
						SendPropertyResolved("_MyCurrency");
					} 
					return _p_MyCurrency;
				}
			}
			set
			{ 
				if (value != _p_MyCurrency)
				{
					SendPropertyChanging("_MyCurrency");
					if (value == null)
					{ 
						_MyCurrencyResolved = false; 
					}
					else
					{ 
						_MyCurrencyResolved = true;
					} 
					_p_MyCurrency = value; 
					SendPropertyChanged("_MyCurrency");					
				}
			}
		}

		/// <summary>
		/// Changing the ID invalidates the cached styles: the flag is cleared before base._ID is
		/// set, then the list is nulled so the next read queries by the new ID. Example: a row read
		/// with ID X moves _ID from null to X, which clears the flag that started true, so the
		/// first read of _MyTextFields loads X's styles.
		/// </summary>
		[Column("ID", typeof(System.Guid?), false)]
		[Parameter("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID")]
		public override System.Guid?  _ID
		{ 
			get 
			{ 
				return base._ID; 
			}
			set
			{
				if( _ID != value)
				{		
					_MyTextFieldsResolved = false;
					base._ID = value;
					// Nulling through the property raises changing and changed only when a list
					// was cached; the notice on the next line fires for every actual ID change.
					_MyTextFields = null;
					SendPropertyChanged("_MyTextFields");
				}
			}
		}

		/// <summary>
		/// Same invalidation for the logo. After a change, _MyLogo is re-read from the database by
		/// the new ID, which also discards any Media_Ex that was assigned to _MyLogo before the ID
		/// was set.
		/// </summary>
		[Column("LogoID", typeof(System.Guid?), false)]
		[Parameter("@LogoID", System.Data.SqlDbType.UniqueIdentifier, "LogoID")]
		public override System.Guid?  _LogoID
		{ 
			get 
			{ 
				return base._LogoID; 
			}
			set
			{
				if( _LogoID != value)
				{		
					_MyLogoResolved = false;
					base._LogoID = value;
					_MyLogo = null;
					SendPropertyChanged("_MyLogo");
				}
			}
		}

		/// <summary>
		/// Same invalidation for the font: a changed _FontID makes the next read of _MyFont query
		/// Media_Ex by the new ID.
		/// </summary>
		[Column("FontID", typeof(System.Guid?), false)]
		[Parameter("@FontID", System.Data.SqlDbType.UniqueIdentifier, "FontID")]
		public override System.Guid?  _FontID
		{ 
			get 
			{ 
				return base._FontID; 
			}
			set
			{
				if( _FontID != value)
				{		
					_MyFontResolved = false;
					base._FontID = value;
					_MyFont = null;
					SendPropertyChanged("_MyFont");
				}
			}
		}

		/// <summary>
		/// Same invalidation for the user SVG, feeding _MySvg.
		/// </summary>
		[Column("SvgUserID", typeof(System.Guid?), false)]
		[Parameter("@SvgUserID", System.Data.SqlDbType.UniqueIdentifier, "SvgUserID")]
		public override System.Guid?  _SvgUserID
		{ 
			get 
			{ 
				return base._SvgUserID; 
			}
			set
			{
				if( _SvgUserID != value)
				{		
					_MySvgResolved = false;
					base._SvgUserID = value;
					_MySvg = null;
					SendPropertyChanged("_MySvg");
				}
			}
		}

		/// <summary>
		/// Same invalidation for the currency, feeding _MyCurrency; _SelectedCurrency keeps its own
		/// separate cache.
		/// </summary>
		[Column("CurrencyID", typeof(System.Guid?), false)]
		[Parameter("@CurrencyID", System.Data.SqlDbType.UniqueIdentifier, "CurrencyID")]
		public override System.Guid?  _CurrencyID
		{ 
			get 
			{ 
				return base._CurrencyID; 
			}
			set
			{
				if( _CurrencyID != value)
				{		
					_MyCurrencyResolved = false;
					base._CurrencyID = value;
					_MyCurrency = null;
					SendPropertyChanged("_MyCurrency");
				}
			}
		}

		/// <summary>
		/// Defaults to true. Like most flags here, every assignment raises a change notice, even
		/// when the value is unchanged.
		/// </summary>
		[XmlIgnore]
		public bool _IsPortraitSelected
		{
			get { return _p_IsPortraitSelected; }
			set 
			{
				_p_IsPortraitSelected = value; 
				SendPropertyChanged("_IsPortraitSelected");
			}
		}
		private bool _p_IsPortraitSelected = true;

		/// <summary>
		/// Notifying flag with no logic of its own; each assignment raises a notice.
		/// </summary>
		[XmlIgnore]
		public bool _Saving
		{
			get { return _p_Saving; }
			set 
			{
				_p_Saving = value; 
				SendPropertyChanged("_Saving");
			}
		}
		private bool _p_Saving = false;

		[XmlIgnore]
		public bool _ReloadingData
		{
			get { return _p_ReloadingData; }
			set 
			{
				_p_ReloadingData = value; 
				SendPropertyChanged("_ReloadingData");
			}
		}
		private bool _p_ReloadingData = false;

		/// <summary>
		/// Root of the local preview folder. Paths are built by plain concatenation with
		/// "DefaultContentTemplate/...", so the value must end with a directory separator; a null
		/// value makes those paths relative to the process's current directory.
		/// </summary>
		[XmlIgnore]
		public string _WorkFolder
		{
			get { return _p_WorkFolder; }
			set 
			{
				_p_WorkFolder = value; 
				SendPropertyChanged("_WorkFolder");
			}
		}
		private string _p_WorkFolder = null;

		/// <summary>
		/// Container DeleteMyLogo deletes from, so it must be set before that call; setting it
		/// raises no change notice.
		/// </summary>
		[XmlIgnore]
		public CloudBlobContainer _Container
		{
			get { return _p_Container; }
			set 
			{
				_p_Container = value;
			}
		}
		private CloudBlobContainer _p_Container = null;

		/// <summary>
		/// Raises no change notice; the font and SVG delete and revert methods take their
		/// containers as parameters.
		/// </summary>
		[XmlIgnore]
		public CloudBlobContainer _GlobalContainer
		{
			get { return _p_GlobalContainer; }
			set 
			{
				_p_GlobalContainer = value;
			}
		}
		private CloudBlobContainer _p_GlobalContainer = null;

		/// <summary>
		/// The logo being replaced. SaveLogo treats a non-null value as a stored logo whose blob
		/// and row must go when its hash differs from _MyLogo, and clears it after a successful
		/// swap.
		/// </summary>
		[XmlIgnore]
		public Media_Ex _OldLogo
		{
			get { return _p_OldLogo; }
			set 
			{
				_p_OldLogo = value; 
				SendPropertyChanged("_OldLogo");
			}
		}
		private Media_Ex _p_OldLogo = null;

		/// <summary>
		/// Cleared by SaveLogo once a new logo has been uploaded.
		/// </summary>
		[XmlIgnore]
		public bool _HasNewLogo
		{
			get { return _p_HasNewLogo; }
			set 
			{
				_p_HasNewLogo = value; 
				SendPropertyChanged("_HasNewLogo");
			}
		}
		private bool _p_HasNewLogo = false;

		/// <summary>
		/// Copies the chosen logo's local file into the preview folder as logo.png, overwriting an
		/// earlier copy; does nothing without a logo or without a file path. Reading _MyLogo here
		/// can trigger a database lookup by _LogoID.
		/// </summary>
		public void LoadNewLogo()
		{
			if (_MyLogo != null && _MyLogo._FilePath != null)
			{
				File.Copy(_MyLogo._FilePath, _WorkFolder + "DefaultContentTemplate/logo.png", true);
			}
		}

		/// <summary>
		/// Returns a three-way status string: "saved" when a blob was uploaded, "true" when nothing
		/// needed saving, "false" when a storage step failed; Save counts only "saved" as a change
		/// and fails on "false". No logo gives "true"; an old logo with the same _Hash gives "true"
		/// and is kept; differing hashes delete the old blob and row, then upload; with no old
		/// logo, only a logo marked _IsNew is uploaded.
		/// </summary>
		public string SaveLogo(string containerName)
		{
			if(_MyLogo != null)
			{
				if(_OldLogo != null)
				{
					if(_MyLogo._Hash != _OldLogo._Hash)
					{
						// The old blob and row are removed before the upload; if the upload then
						// fails the method returns "false" and _OldLogo is left set.
						if(DeleteLogo(containerName))
						{
							if(UploadLogo(containerName))
							{
								_OldLogo = null;
								_MyLogo._IsNew = false;
								_HasNewLogo = false;
								return "saved";
							}
							else
							{
								return "false";
							}
						}
						else
						{
							return "false";
						}
					}
					else
						return "true";
				}
				else
				{
					if(_MyLogo._IsNew)
					{	
						if (!UploadLogo(containerName))
						{
							return "false";
						}
						else
						{
							_MyLogo._IsNew = false;
							_HasNewLogo = false;
							return "saved";
						}
					}
					else
						return "true";
				}
			}
			else
			{
				return "true";
			}
		}

		/// <summary>
		/// Opens the container named by containerName in the account parsed from the connection
		/// string in MyGlobal.StorageKey. The container is usable when it already existed or this
		/// call created it; if CreateIfNotExists reports false, nothing is uploaded and false is
		/// returned. The blob is written first and the media row inserted only after the upload
		/// succeeds, so a failed upload adds no row.
		/// </summary>
		public bool UploadLogo(string containerName)
		{
			bool containerIsValid = false;
			AzureStorageHelper helper = new AzureStorageHelper();
			CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
			CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
			CloudBlobContainer blobContainer = blobClient.GetContainerReference(containerName);

			if (!blobContainer.Exists())
			{
				if(blobContainer.CreateIfNotExists())
				{
					containerIsValid = true;
				}
			}
			else
			{
				containerIsValid = true;
			}
			
			// The shared access policy is set up whether or not the container turned out usable.
			helper.CreateSharedAccessPolicy(blobClient, blobContainer, containerName);
			if(containerIsValid)
			{
				// Uploads the file at _MyLogo._FilePath under _MyLogo._BlobName with the "Logo"
				// label; _MyLogo must be non-null, which SaveLogo checks before calling.
				if (helper.UploadBlob(blobContainer, containerName, _MyLogo._BlobName, _MyLogo._FilePath, null, "Logo"))
				{
					_MyLogo.Insert();
					_MyLogo._IsNew = false;
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Same container setup as UploadLogo, but removes the blob of _OldLogo and then its
		/// database row, so _OldLogo must be non-null. When the container is unusable or the blob
		/// delete fails it returns false and the row stays.
		/// </summary>
		public bool DeleteLogo(string containerName)
		{
			bool containerIsValid = false;
			AzureStorageHelper helper = new AzureStorageHelper();
			CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
			CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
			CloudBlobContainer blobContainer = blobClient.GetContainerReference(containerName);

			if (!blobContainer.Exists())
			{
				if(blobContainer.CreateIfNotExists())
				{
					containerIsValid = true;
				}
			}
			else
			{
				containerIsValid = true;
			}
			
			helper.CreateSharedAccessPolicy(blobClient, blobContainer, containerName);
			if(containerIsValid)
			{
				if(helper.DeleteBlobSimple(blobContainer, containerName, _OldLogo._BlobName))
				{
					_OldLogo.Delete();
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		[XmlIgnore]
		public bool _RevertingLogo
		{
			get { return _p_RevertingLogo; }
			set 
			{
				_p_RevertingLogo = value; 
				SendPropertyChanged("_RevertingLogo");
			}
		}
		private bool _p_RevertingLogo = false;

		/// <summary>
		/// Restores the preview to the logo stored for this country: the first Logo media found by
		/// _CountryID is downloaded from container over the local logo.png and made current. With
		/// no stored logo the local file is removed and all logo references are cleared. Any
		/// exception, including a null _CountryID, yields false, and files already changed stay
		/// changed.
		/// </summary>
		public bool RevertLogo(CloudBlobContainer container)
		{
			try
			{
				Media_Ex CurrentLogo = null;
				var logoList = Media_Ex.FindByCountryType(this.SqlFactory , _CountryID.Value, "Logo");

				if (logoList != null && logoList.Count > 0)
                {
					CurrentLogo = logoList.First();
                }

                if (CurrentLogo != null)
                {
					CloudBlockBlob blob = container.GetBlockBlobReference(CurrentLogo._BlobName);
					// The same file LoadNewLogo writes and the preview reads.
					blob.DownloadToFile(_WorkFolder + "DefaultContentTemplate/logo.png",
														FileMode.Create);
					// Assigning _LogoID after _MyLogo matters: when the ID differs from the
					// previous one its setter nulls _MyLogo again, so the next read reloads the
					// same media from the database by ID.
					_MyLogo = CurrentLogo;
					_LogoID = CurrentLogo._ID;	
				}
                else
                {
					if (File.Exists(_WorkFolder + "DefaultContentTemplate/logo.png"))
					{
						File.Delete(_WorkFolder + "DefaultContentTemplate/logo.png");
					}
					// Clearing _LogoID also leaves the logo unresolved with no ID, so _MyLogo
					// reads as null from then on.
					_OldLogo = null;
					_MyLogo = null;
					_LogoID = null;
				}
				
				return true;
			}
			catch
			{
				return false;
			}
		}

		[XmlIgnore]
		public bool _DeletingLogo
		{
			get { return _p_DeletingLogo; }
			set 
			{
				_p_DeletingLogo = value; 
				SendPropertyChanged("_DeletingLogo");
			}
		}
		private bool _p_DeletingLogo = false;

		/// <summary>
		/// Deletes the stored logo for this country from _Container. The media row is deleted, the
		/// template updated and the sync service told only when the blob delete succeeds; with no
		/// stored logo the template is still updated. The local logo.png is removed in either case,
		/// and true is returned unless something throws.
		/// </summary>
		public bool DeleteMyLogo(string Environment)
		{
			try
			{
				Media_Ex CurrentLogo = null;

				var logoList = Media_Ex.FindByCountryType(this.SqlFactory, _CountryID.Value, "Logo");

				if (logoList != null && logoList.Count > 0)
				{
					CurrentLogo = logoList.First();
				}

				if (CurrentLogo != null)
				{
					AzureStorageHelper helper = new AzureStorageHelper();

					if (helper.DeleteBlobSimple(_Container, _Container.Name, CurrentLogo._BlobName))
					{
						CurrentLogo.Delete();
						// Update persists the template's fields as they currently stand; this
						// method does not change _LogoID itself.
						Update();
						UpdateSyncStatus(Environment);
					}
				}
				else
                {
					Update();
				}

				if (File.Exists(_WorkFolder + "DefaultContentTemplate/logo.png"))
				{
					File.Delete(_WorkFolder + "DefaultContentTemplate/logo.png");
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Font counterpart of _OldLogo, read by SaveFont and DeleteFont in the same way.
		/// </summary>
		[XmlIgnore]
		public Media_Ex _OldFont
		{
			get { return _p_OldFont; }
			set 
			{
				_p_OldFont = value; 
				SendPropertyChanged("_OldFont");
			}
		}
		private Media_Ex _p_OldFont = null;

		[XmlIgnore]
		public bool _HasNewFont
		{
			get { return _p_HasNewFont; }
			set 
			{
				_p_HasNewFont = value; 
				SendPropertyChanged("_HasNewFont");
			}
		}
		private bool _p_HasNewFont = false;

		/// <summary>
		/// Copies the chosen font file into the preview folder as font.otf, overwriting; skipped
		/// without a font or a file path.
		/// </summary>
		public void LoadNewFont()
		{
			if (_MyFont != null && _MyFont._FilePath != null)
			{
				File.Copy(_MyFont._FilePath, _WorkFolder + "DefaultContentTemplate/font.otf", true);
			}
		}

		/// <summary>
		/// Same decision table and status strings as SaveLogo, applied to _MyFont and _OldFont.
		/// </summary>
		public string SaveFont(string containerName)
		{
			if(_MyFont != null)
			{
				if(_OldFont != null)
				{
					if(_MyFont._Hash != _OldFont._Hash)
					{
						if(DeleteFont(containerName))
						{
							if(UploadFont(containerName))
							{
								_OldFont = null;
								_MyFont._IsNew = false;
								_HasNewFont = false;
								return "saved";
							}
							else
							{
								return "false";
							}
						}
						else
						{
							return "false";
						}
					}
					else
						return "true";
				}
				else
				{
					if(_MyFont._IsNew)
					{	
						if (!UploadFont(containerName))
						{
							return "false";
						}
						else
						{
							_MyFont._IsNew = false;
							_HasNewFont = false;
							return "saved";
						}
					}
					else
						return "true";
				}
			}
			else
			{
				return "true";
			}
		}

		/// <summary>
		/// Same steps as UploadLogo, uploading _MyFont with the "Font" label and inserting its row
		/// only after the blob is written.
		/// </summary>
		public bool UploadFont(string containerName)
		{
			bool containerIsValid = false;
			AzureStorageHelper helper = new AzureStorageHelper();
			CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
			CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
			CloudBlobContainer blobContainer = blobClient.GetContainerReference(containerName);

			if (!blobContainer.Exists())
			{
				if(blobContainer.CreateIfNotExists())
				{
					containerIsValid = true;
				}
			}
			else
			{
				containerIsValid = true;
			}
			
			helper.CreateSharedAccessPolicy(blobClient, blobContainer, containerName);
			if(containerIsValid)
			{
				if (helper.UploadBlob(blobContainer, containerName, _MyFont._BlobName, _MyFont._FilePath, null, "Font"))
				{
					_MyFont.Insert();
					_MyFont._IsNew = false;
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Same as DeleteLogo for _OldFont, which must be non-null.
		/// </summary>
		public bool DeleteFont(string containerName)
		{
			bool containerIsValid = false;
			AzureStorageHelper helper = new AzureStorageHelper();
			CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
			CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
			CloudBlobContainer blobContainer = blobClient.GetContainerReference(containerName);

			if (!blobContainer.Exists())
			{
				if(blobContainer.CreateIfNotExists())
				{
					containerIsValid = true;
				}
			}
			else
			{
				containerIsValid = true;
			}
			
			helper.CreateSharedAccessPolicy(blobClient, blobContainer, containerName);
			if(containerIsValid)
			{
				if(helper.DeleteBlobSimple(blobContainer, containerName, _OldFont._BlobName))
				{
					_OldFont.Delete();
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		[XmlIgnore]
		public bool _DeletingFont
		{
			get { return _p_DeletingFont; }
			set 
			{
				_p_DeletingFont = value; 
				SendPropertyChanged("_DeletingFont");
			}
		}
		private bool _p_DeletingFont = false;

		/// <summary>
		/// Deletes the first Font media stored for this country from container; row delete, Update
		/// and sync run only after the blob delete succeeds. It then restores the default preview
		/// font: if the global container holds DefaultContentTemplate/font.otf, that blob is
		/// downloaded over the local font.otf; otherwise the local file is left as it was.
		/// </summary>
		public bool DeleteMyFont(CloudBlobContainer container, CloudBlobContainer globalContainer, string Environment)
		{
			try
			{
				Media_Ex CurrentFont = null;

				var fontList = Media_Ex.FindByCountryType(this.SqlFactory, _CountryID.Value, "Font");

				if (fontList != null && fontList.Count > 0)
				{
					CurrentFont = fontList.First();
				}

				if (CurrentFont != null)
				{
					AzureStorageHelper helper = new AzureStorageHelper();

					if (helper.DeleteBlobSimple(container, container.Name, CurrentFont._BlobName))
					{
						CurrentFont.Delete();
						Update();
						UpdateSyncStatus(Environment);
					}
				}
				else
				{
					Update();
				}
	
				CloudBlockBlob blob = globalContainer.GetBlockBlobReference("DefaultContentTemplate/font.otf");

				if(blob.Exists())
				{
					// Path.Combine receives one already joined string, so the target is exactly
					// _WorkFolder followed by "/DefaultContentTemplate/font.otf".
					blob.DownloadToFile(Path.Combine(_WorkFolder + "/DefaultContentTemplate/font.otf"),
														FileMode.Create);
				}

				
				return true;
			}
			catch
			{
				return false;
			}
		}

		[XmlIgnore]
		public bool _RevertingFont
		{
			get { return _p_RevertingFont; }
			set 
			{
				_p_RevertingFont = value; 
				SendPropertyChanged("_RevertingFont");
			}
		}
		private bool _p_RevertingFont = false;

		/// <summary>
		/// Unlike RevertLogo and RevertSvg, it returns the stored media instead of assigning
		/// _MyFont or _FontID, leaving that to the caller. Returns null when the country has no
		/// stored font (after deleting the local font.otf), the stored Media_Ex after downloading
		/// it, and a fresh Media_Ex when any step throws, so a caller can tell failure from
		/// absence.
		/// </summary>
		public Media_Ex RevertFont(CloudBlobContainer container, CloudBlobContainer globalContainer)
		{
			try
			{
				Media_Ex CurrentFont = null;
				var fontList = Media_Ex.FindByCountryType(this.SqlFactory, _CountryID.Value, "Font");

				if (fontList != null && fontList.Count > 0)
				{
					CurrentFont = fontList.First();
				}

				if (CurrentFont != null)
				{
					CloudBlockBlob blob = container.GetBlockBlobReference(CurrentFont._BlobName);
					blob.DownloadToFile(_WorkFolder + "DefaultContentTemplate/font.otf",
														FileMode.Create);
				}
				else
				{
					if (File.Exists(_WorkFolder + "DefaultContentTemplate/font.otf"))
					{
						File.Delete(_WorkFolder + "DefaultContentTemplate/font.otf");
					}
				}
				return CurrentFont;
			}
			catch
			{
				return new Media_Ex();
			}
		}

		/// <summary>
		/// SVG counterpart of _OldLogo, read by SaveSvg and DeleteSvg.
		/// </summary>
		[XmlIgnore]
		public Media_Ex _OldSvg
		{
			get { return _p_OldSvg; }
			set 
			{
				_p_OldSvg = value; 
				SendPropertyChanged("_OldSvg");
			}
		}
		private Media_Ex _p_OldSvg = null;

		[XmlIgnore]
		public bool _HasNewSvg
		{
			get { return _p_HasNewSvg; }
			set 
			{
				_p_HasNewSvg = value; 
				SendPropertyChanged("_HasNewSvg");
			}
		}
		private bool _p_HasNewSvg = false;

		/// <summary>
		/// Copies the chosen SVG into the preview folder as background.svg, overwriting; skipped
		/// without an SVG or a file path.
		/// </summary>
		public void LoadNewSvg()
		{
			if (_MySvg != null && _MySvg._FilePath != null)
			{
				File.Copy(_MySvg._FilePath, _WorkFolder + "DefaultContentTemplate/background.svg", true);
			}
		}

		/// <summary>
		/// Same decision table and status strings as SaveLogo, applied to _MySvg and _OldSvg.
		/// </summary>
		public string SaveSvg(string containerName)
		{
			if(_MySvg != null)
			{
				if(_OldSvg != null)
				{
					if(_MySvg._Hash != _OldSvg._Hash)
					{
						if(DeleteSvg(containerName))
						{
							if(UploadSvg(containerName))
							{
								_OldSvg = null;
								_MySvg._IsNew = false;
								_HasNewSvg = false;
								return "saved";
							}
							else
							{
								return "false";
							}
						}
						else
						{
							return "false";
						}
					}
					else
						return "true";
				}
				else
				{
					if(_MySvg._IsNew)
					{	
						if (!UploadSvg(containerName))
						{
							return "false";
						}
						else
						{
							_MySvg._IsNew = false;
							_HasNewSvg = false;
							return "saved";
						}
					}
					else
						return "true";
				}
			}
			else
			{
				return "true";
			}
		}

		/// <summary>
		/// Same steps as UploadLogo, uploading _MySvg with the "Svg" label.
		/// </summary>
		public bool UploadSvg(string containerName)
		{
			bool containerIsValid = false;
			AzureStorageHelper helper = new AzureStorageHelper();
			CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
			CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
			CloudBlobContainer blobContainer = blobClient.GetContainerReference(containerName);

			if (!blobContainer.Exists())
			{
				if(blobContainer.CreateIfNotExists())
				{
					containerIsValid = true;
				}
			}
			else
			{
				containerIsValid = true;
			}
			
			helper.CreateSharedAccessPolicy(blobClient, blobContainer, containerName);
			if(containerIsValid)
			{
				if (helper.UploadBlob(blobContainer, containerName, _MySvg._BlobName, _MySvg._FilePath, null, "Svg"))
				{
					_MySvg.Insert();
					_MySvg._IsNew = false;
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Same as DeleteLogo for _OldSvg, which must be non-null.
		/// </summary>
		public bool DeleteSvg(string containerName)
		{
			bool containerIsValid = false;
			AzureStorageHelper helper = new AzureStorageHelper();
			CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
			CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
			CloudBlobContainer blobContainer = blobClient.GetContainerReference(containerName);

			if (!blobContainer.Exists())
			{
				if(blobContainer.CreateIfNotExists())
				{
					containerIsValid = true;
				}
			}
			else
			{
				containerIsValid = true;
			}
			
			helper.CreateSharedAccessPolicy(blobClient, blobContainer, containerName);
			if(containerIsValid)
			{
				if(helper.DeleteBlobSimple(blobContainer, containerName, _OldSvg._BlobName))
				{
					_OldSvg.Delete();
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		[XmlIgnore]
		public bool _RevertingSvg
		{
			get { return _p_RevertingSvg; }
			set 
			{
				_p_RevertingSvg = value; 
				SendPropertyChanged("_RevertingSvg");
			}
		}
		private bool _p_RevertingSvg = false;

		/// <summary>
		/// Mirrors RevertLogo for the background SVG, using the first Svg media of the country and
		/// _SvgUserID; the same reload by ID follows when the assigned ID differs from the previous
		/// one.
		/// </summary>
		public bool RevertSvg(CloudBlobContainer container)
		{
			try
			{
				Media_Ex CurrentSvg = null;
				var svgList = Media_Ex.FindByCountryType(this.SqlFactory, _CountryID.Value, "Svg");

				if (svgList != null && svgList.Count > 0)
				{
					CurrentSvg = svgList.First();
				}

				if (CurrentSvg != null)
				{
					CloudBlockBlob blob = container.GetBlockBlobReference(CurrentSvg._BlobName);
					blob.DownloadToFile(_WorkFolder + "DefaultContentTemplate/background.svg",
														FileMode.Create);
					_MySvg = CurrentSvg;
					_SvgUserID = CurrentSvg._ID;	
				}
				else
				{
					if (File.Exists(_WorkFolder + "DefaultContentTemplate/background.svg"))
					{
						File.Delete(_WorkFolder + "DefaultContentTemplate/background.svg");
					}
					_OldSvg = null;
					_MySvg = null;
					_SvgUserID = null;
				}
				
				return true;
			}
			catch
			{
				return false;
			}
		}

		[XmlIgnore]
		public bool _DeletingSvg
		{
			get { return _p_DeletingSvg; }
			set 
			{
				_p_DeletingSvg = value; 
				SendPropertyChanged("_DeletingSvg");
			}
		}
		private bool _p_DeletingSvg = false;

		/// <summary>
		/// Mirrors DeleteMyLogo for the SVG with the container passed in; the local background.svg
		/// is always removed and, unlike DeleteMyFont, no default file is downloaded in its place.
		/// </summary>
		public bool DeleteMySvg(CloudBlobContainer container, CloudBlobContainer globalContainer, string Environment)
		{
			try
			{
				Media_Ex CurrentSvg = null;

				var svgList = Media_Ex.FindByCountryType(this.SqlFactory, _CountryID.Value, "Svg");

				if (svgList != null && svgList.Count > 0)
				{
					CurrentSvg = svgList.First();
				}

				if (CurrentSvg != null)
				{
					AzureStorageHelper helper = new AzureStorageHelper();

					if (helper.DeleteBlobSimple(container, container.Name, CurrentSvg._BlobName))
					{
						CurrentSvg.Delete();
						Update();
						UpdateSyncStatus(Environment);
					}
				}
				else
				{
					Update();
				}
	
				if (File.Exists(_WorkFolder + "DefaultContentTemplate/background.svg"))
				{
					File.Delete(_WorkFolder + "DefaultContentTemplate/background.svg");
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Caches the first style whose linked text field has _Code 0; the subtitle, detail name,
		/// detail description and price properties use codes 1 to 4. The search runs only while the
		/// cache is null, so a null result is retried on the next read and a later reload of
		/// _MyTextFields does not replace a found style.
		/// </summary>
		[XmlIgnore]
		public TagTextFieldStyle_Ex _TitleField
		{
			get 
			{ 
				if (_MyTextFields != null && _p_TitleField == null)
				{
					// Each style's _MyTextField must be non-null, or the lambda throws.
					_p_TitleField = _MyTextFields.FirstOrDefault(i => i._MyTextField._Code == 0);
				}
				return _p_TitleField;
			}
			set
			{
				_p_TitleField = value;
				SendPropertyChanged("_TitleField");
			}	   
		}
		private TagTextFieldStyle_Ex _p_TitleField = null;

		[XmlIgnore]
		public TagTextFieldStyle_Ex _SubtitleField
		{
			get 
			{ 
				if (_MyTextFields != null && _p_SubtitleField == null)
				{
					// Code 1 marks the subtitle style that _MySubtitle writes its text into.
					_p_SubtitleField = _MyTextFields.FirstOrDefault(i => i._MyTextField._Code == 1);
				}
				return _p_SubtitleField;
			}
			set
			{
				_p_SubtitleField = value;
				SendPropertyChanged("_SubtitleField");
			}	   
		}
		private TagTextFieldStyle_Ex _p_SubtitleField = null;

		/// <summary>
		/// The getter takes _Subtitle on first read when nothing has been set. The setter writes
		/// the value into its cache, the template's _Subtitle column and the subtitle style's
		/// _MyText, in that order, and raises a notice on the style so views bound to it refresh.
		/// _SubtitleField must resolve to a non-null style for the setter to finish.
		/// </summary>
		[XmlIgnore]
		public string _MySubtitle
        {
			get 
			{ 
				if (_p_MySubtitle == null)
                {
					_p_MySubtitle = _Subtitle;
                }
				return _p_MySubtitle;
			}
			set
			{
				_p_MySubtitle = value;
				SendPropertyChanged("_MySubtitle");

				_Subtitle = _p_MySubtitle;
				_SubtitleField._MyText = _p_MySubtitle;
				_SubtitleField.SendPropertyChanged("_MyText");
			}	   
		}
		private string _p_MySubtitle = null;

		[XmlIgnore]
		public TagTextFieldStyle_Ex _DetailNameField
		{
			get 
			{ 
				if (_MyTextFields != null && _p_DetailNameField == null)
				{
					// Code 2: detail name style.
					_p_DetailNameField = _MyTextFields.FirstOrDefault(i => i._MyTextField._Code == 2);
				}
				return _p_DetailNameField;
			}
			set
			{
				_p_DetailNameField = value;
				SendPropertyChanged("_DetailNameField");
			}	   
		}
		private TagTextFieldStyle_Ex _p_DetailNameField = null;

		[XmlIgnore]
		public TagTextFieldStyle_Ex _DetailDescField
		{
			get 
			{ 
				if (_MyTextFields != null && _p_DetailDescField == null)
				{
					// Code 3: detail description style.
					_p_DetailDescField = _MyTextFields.FirstOrDefault(i => i._MyTextField._Code == 3);
				}
				return _p_DetailDescField;
			}
			set
			{
				_p_DetailDescField = value;
				SendPropertyChanged("_DetailDescField");
			}	   
		}
		private TagTextFieldStyle_Ex _p_DetailDescField = null;

		[XmlIgnore]
		public TagTextFieldStyle_Ex _PriceField
		{
			get 
			{ 
				if (_MyTextFields != null && _p_PriceField == null)
				{
					// Code 4: price style.
					_p_PriceField = _MyTextFields.FirstOrDefault(i => i._MyTextField._Code == 4);
				}
				return _p_PriceField;
			}
			set
			{
				_p_PriceField = value;
				SendPropertyChanged("_PriceField");
			}	   
		}
		private TagTextFieldStyle_Ex _p_PriceField = null;

		/// <summary>
		/// On first read it replaces _MyTextFields with a new list sorted by _Code, through the
		/// setter, so change notices fire and the list stays marked resolved; then it selects the
		/// code-0 style. Example: styles with codes 3, 0, 1 become 0, 1, 3 and the first is
		/// selected. OrderBy is stable, so styles sharing a code keep their order.
		/// </summary>
		[XmlIgnore]
		public TagTextFieldStyle_Ex _SelectedTextField
		{
			get 
			{ 
				if(_p_SelectedTextField == null && _MyTextFields != null)
				{
					var temp = _MyTextFields.OrderBy(i => i._MyTextField._Code).ToList<TagTextFieldStyle_Ex>();
					_MyTextFields = new List<TagTextFieldStyle_Ex>(temp.OrderBy(i => i._MyTextField._Code));
					_p_SelectedTextField = _MyTextFields.FirstOrDefault(i => i._MyTextField._Code == 0);
				}
				return _p_SelectedTextField;
			}
			set 
			{
				_p_SelectedTextField = value;
				SendPropertyChanged("_SelectedTextField");
			}
		}
		private TagTextFieldStyle_Ex _p_SelectedTextField = null;

		/// <summary>
		/// Built once when a SqlFactory exists: every currency sorted by _Country, plus an unsaved
		/// entry whose _Country is "None" inserted at index 0 so a list can offer no currency.
		/// Without a SqlFactory it returns null.
		/// </summary>
		public ObservableCollection<Currency_Ex> _Currencies
		{
			get
			{
				if(_p_Currencies == null && SqlFactory != null)
				{
					_p_Currencies = new ObservableCollection<Currency_Ex>(Currency_Ex.FindAll(SqlFactory).OrderBy(i => i._Country));
					var none = new Currency_Ex();
					none._Country = "None";
					_p_Currencies.Insert(0, none);
				}
				return _p_Currencies;
			}
			set
			{
				_p_Currencies = value;
				SendPropertyChanged("_TagTextFileds");
			}
		}
		private ObservableCollection<Currency_Ex> _p_Currencies = null;

		/// <summary>
		/// Looked up once from _Currencies by matching _ID to _CurrencyID; with no _CurrencyID it
		/// stays null, and with one set _Currencies must be non-null. Save copies the selection's
		/// _ID back into _CurrencyID, or null when nothing is selected.
		/// </summary>
		[XmlIgnore]
		public Currency_Ex _SelectedCurrency
		{
			get 
			{ 
				if(_p_SelectedCurrency == null && _CurrencyID != null)
				{
					_p_SelectedCurrency = _Currencies.FirstOrDefault(i => i._ID == _CurrencyID);
				}
				return _p_SelectedCurrency;
			}
			set 
			{
				_p_SelectedCurrency = value;
				SendPropertyChanged("_SelectedCurrency");
			}
		}
		private Currency_Ex _p_SelectedCurrency = null;

		/// <summary>
		/// Writes the preview script to data.js in the work folder. Reading _MyHtml rebuilds the
		/// text from defaultdata.js each time, so this always writes the current state; the file is
		/// created first when it does not yet exist.
		/// </summary>
		public void SaveHtml()
		{
			string HtmlPath = Path.Combine(_WorkFolder + "DefaultContentTemplate/data.js");

			string HtmlFinalString = _MyHtml;
            // _MyHtml is already text (File.ReadAllText decodes defaultdata.js as UTF-8), and
            // WriteAllText below writes it back as UTF-8 without a byte order mark.

			if (!File.Exists(Path.Combine(_WorkFolder + "DefaultContentTemplate/data.js")))
			{
				File.Create(Path.Combine(_WorkFolder + "DefaultContentTemplate/data.js")).Close();
			}

			File.WriteAllText(HtmlPath, string.Empty);
			File.WriteAllText(HtmlPath, HtmlFinalString);
		}

		/// <summary>
		/// Passes "bold" and "normal" through unchanged; any other value, including null or another
		/// case such as "Bold", becomes an empty string.
		/// </summary>
		public string GetFontWeightForHtml(string weight)
		{
			string newWeight = "";
			switch(weight)
			{
				case "bold":
				newWeight = "bold";
				break;
				case "normal":
				newWeight = "normal";
				break;
			}
			return newWeight;
		}

		/// <summary>
		/// Left wins when both flags are set. With neither set it returns "left" and also sets
		/// _LogoLeft to true, so building _MyHtml can change a persisted column that Save later
		/// compares with the stored row.
		/// </summary>
		public string GetLogoAlignment(bool isleft, bool isright)
		{
			if (isleft == true)
				return "left";
			else if (isright == true)
				return "right";
			else
			{
				_LogoLeft = true;
				return "left";
			}
		}

		/// <summary>
		/// Ignores its two parameters: "collapsed" when _HasLogo is false, otherwise "visible" only
		/// when a _LogoID is set. _HasLogo must have a value, as .Value throws on null.
		/// </summary>
		public string GetLogoVisibility(bool isleft, bool isright)
		{
			if (!_HasLogo.Value)
				return "collapsed";
			else
			{
				if (_LogoID != null)
					return "visible";
				else
					return "collapsed";
			}
		}

		/// <summary>
		/// Visible when the app SVG is enabled with an ID, or the user SVG is enabled with an ID.
		/// The single | evaluates both sides, so both flags must be non-null for the casts.
		/// Example: _HasAppSvg false and _HasUserSvg true with _SvgUserID set gives "visible".
		/// </summary>
		public string GetSvgVisibility()
		{
			if (((bool)_HasAppSvg && _SvgAppID != null) | ((bool)_HasUserSvg && _SvgUserID != null))
				return "visible";
			else
				return "collapsed";
		}

		/// <summary>
		/// Inserted verbatim for the _HtmlHeight_ token; setting it raises no notice, unlike
		/// _HtmlWidth. While null, String.Replace removes the token from the output.
		/// </summary>
		[XmlIgnore]
		public string _HtmlHeight
		{
			get { return _p_HtmlHeight; }
			set
			{
				_p_HtmlHeight = value;
			}
		}
		private string _p_HtmlHeight = null;

		[XmlIgnore]
		public string _HtmlWidth
		{
			get { return _p_HtmlWidth; }
			set
			{
				_p_HtmlWidth = value;
				SendPropertyChanged("_HtmlWidth");
			}
		}
		private string _p_HtmlWidth = null;

		/// <summary>
		/// Drops dashes, then reads the rest two characters at a time as base-16 bytes. Example:
		/// "0A-FF" becomes "0AFF", giving bytes 10 and 255. With an odd length the last character
		/// is not read, and a pair that is not hex makes Convert.ToByte throw.
		/// </summary>
		public byte[] FromHex(string hex)
		{
			hex = hex.Replace("-", "");
			byte[] raw = new byte[hex.Length / 2];
			for (int i = 0; i < raw.Length; i++)
			{
				raw[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			}
			return raw;
		}

		public string GetVisibility(bool value)
		{
			if (value == true)
				return "visible";
			else
				return "collapsed";
		}

		/// <summary>
		/// Null becomes "#000000". Strings longer than seven characters lose the two characters
		/// after the first before lower-casing; shorter ones are only lower-cased. Example:
		/// "#FF1A2B3C" gives "#1a2b3c", and "#1A2B3C" gives the same.
		/// </summary>
		public string GetColor(string color)
		{
			if(color != null)
			{
				if (color.Length > 7)
				{
					return color.Remove(1, 2).ToLower();
				}
				else
				{
					return color.ToLower();
				}
			}
			else
				return "#000000";
		}


		/// <summary>
		/// The getter rebuilds the preview script on every read: it gathers style values from the
		/// five text field styles and the template's flags, reads defaultdata.js from the work
		/// folder and swaps each placeholder token for its value, caching the text before returning
		/// it. All five styles must resolve to non-null objects and each flag it casts must have a
		/// value, or the read throws. A value given to the setter is replaced on the next read.
		/// </summary>
		[XmlIgnore]
		public string _MyHtml
		{
			get
			{ 
				string TitleFontSize = _TitleField._FontSize.ToString();
				string TitleFontColor = GetColor(_TitleField._FontColor);
				string TitleFontWeight = GetFontWeightForHtml(_TitleField._Weight);
				string TitleVisibility = GetVisibility((bool)_HasTitle);

				string SubtitleFontSize = _SubtitleField._FontSize.ToString();
				string SubtitleFontColor = GetColor(_SubtitleField._FontColor);
				string SubtitleFontWeight = GetFontWeightForHtml(_SubtitleField._Weight);
				string SubtitleVisibility = GetVisibility((bool)_HasSubtitle);

				string DetailNameFontSize = _DetailNameField._FontSize.ToString();            
				string DetailNameFontColor = GetColor(_DetailNameField._FontColor);            
				string DetailNameFontWeight = GetFontWeightForHtml(_DetailNameField._Weight); 

				string DetailDescFontSize = _DetailDescField._FontSize.ToString();            
				string DetailDescFontColor = GetColor(_DetailDescField._FontColor);            
				string DetailDescFontWeight = GetFontWeightForHtml(_DetailDescField._Weight); 

				string PriceFontSize = _PriceField._FontSize.ToString();            
				string PriceFontColor = GetColor(_PriceField._FontColor);            
				string PriceFontWeight = GetFontWeightForHtml(_PriceField._Weight);            
				string PriceVisibility = GetVisibility((bool)_HasPrice);

				// GetLogoAlignment can set _LogoLeft as a side effect here.
				string LogoAlignment = GetLogoAlignment((bool)_LogoLeft, (bool)_LogoRight);
				string LogoVisibility = GetLogoVisibility((bool)_LogoLeft, (bool)_LogoRight);

				
				string BackColor = GetColor(_BackgroundColor);

				string Currency = "";
				if(_SelectedCurrency != null)
					Currency = _SelectedCurrency._Symbol;

				string LogoName = "defaultlogo.png";
				// The visibility from GetLogoVisibility is replaced in both branches below, so the
				// emitted value follows _HasLogo alone; _MyLogo only decides between the default
				// file name and logo.png.
				if (_MyLogo == null)
				{
					if ((bool)_HasLogo == false)
					{
						LogoVisibility = "collapsed";
					}
					else
					{
						LogoVisibility = "visible";
					}
				}
				else
				{
					LogoName = "logo.png";
					if ((bool)_HasLogo == false)
					{
						LogoVisibility = "collapsed";
					}
					else
					{
						LogoVisibility = "visible";
					}
				}

				string FontName = "defaultfont.otf";

				// The uploaded font is named only when a font is set and _HasFont is true;
				// otherwise the default file name is kept.
				if (_MyFont != null && (bool)_HasFont)
				{
					FontName = "font.otf";
				}

				string BackgroundSvgVisibility = GetSvgVisibility();

				string SvgFileName = "defaultsvg.svg";

				// As with the logo, both branches replace the visibility from GetSvgVisibility, so
				// it follows _HasUserSvg alone. When the user SVG is shown, BackColor is emptied
				// so the background color token becomes empty text; with no _MySvg the default SVG
				// file name is kept.
				if (_MySvg == null)
				{
					if ((bool)_HasUserSvg == false)
					{
						BackgroundSvgVisibility = "collapsed";
					}
					else
					{
						BackColor = "";
						BackgroundSvgVisibility = "visible";
					}
				}
				else
				{
					SvgFileName = "background.svg";
					if ((bool)_HasUserSvg == false)
					{
						BackgroundSvgVisibility = "collapsed";
					}
					else
					{
						BackColor = "";
						BackgroundSvgVisibility = "visible";
					}
				}

				string sPath =   Path.Combine(_WorkFolder + "DefaultContentTemplate/defaultdata.js");
				string fileToEdit = File.ReadAllText(sPath);

				// Fixed sample detail rows, a fixed title text and a price of 100 followed by the
				// currency symbol fill the preview; the subtitle is the only text taken from the
				// template. Example: with symbol "$" the price token becomes "100$".
				string details = @"{ detail: ""Cpu"", description: ""QuadCore 1.2Ghz"", no: ""0"" },{ detail: ""Display"", description: ""5 inches"", no: ""1"" },{ detail: ""Camera"", description: ""5 MP"", no: ""2"" },{ detail: ""NFC"", description: ""Yes"", no: ""3"" }";
				// Replacements are plain, case-sensitive substring swaps applied in sequence, so
				// every occurrence of a token changes, and text inserted earlier is searched by
				// later tokens as well.
				fileToEdit = fileToEdit.Replace("AllDetailsDataArray", details);
				fileToEdit = fileToEdit.Replace("CustomDetailsArray", "");
				fileToEdit = fileToEdit.Replace("TitleValue", "I am a title");
				fileToEdit = fileToEdit.Replace("TitleFontSize", TitleFontSize);
				fileToEdit = fileToEdit.Replace("TitleFontColor", TitleFontColor);
				fileToEdit = fileToEdit.Replace("TitleFontWeight", TitleFontWeight);
				fileToEdit = fileToEdit.Replace("TitleVisibility", TitleVisibility);

				// The subtitle and the three file names, which can hold arbitrary text, go through
				// Extensions.JavaScriptEncode before insertion; sizes, colors and visibility words
				// are inserted as they are.
				fileToEdit = fileToEdit.Replace("SubValue", Extensions.JavaScriptEncode(_Subtitle));
				fileToEdit = fileToEdit.Replace("SubFontSize", SubtitleFontSize);
				fileToEdit = fileToEdit.Replace("SubFontColor", SubtitleFontColor);
				fileToEdit = fileToEdit.Replace("SubFontWeight", SubtitleFontWeight);
				fileToEdit = fileToEdit.Replace("SubVisibility", SubtitleVisibility);

				fileToEdit = fileToEdit.Replace("DetailNameFontSize", DetailNameFontSize);
				fileToEdit = fileToEdit.Replace("DetailNameFontColor", DetailNameFontColor);
				fileToEdit = fileToEdit.Replace("DetailNameFontWeight", DetailNameFontWeight);

				fileToEdit = fileToEdit.Replace("DetailDescFontSize", DetailDescFontSize);
				fileToEdit = fileToEdit.Replace("DetailDescFontColor", DetailDescFontColor);
				fileToEdit = fileToEdit.Replace("DetailDescFontWeight", DetailDescFontWeight);

				fileToEdit = fileToEdit.Replace("PriceValue", "100"+Currency);
				fileToEdit = fileToEdit.Replace("PriceFontSize", PriceFontSize);
				fileToEdit = fileToEdit.Replace("PriceFontColor", PriceFontColor);
				fileToEdit = fileToEdit.Replace("PriceFontWeight", PriceFontWeight);
				fileToEdit = fileToEdit.Replace("PriceVisibility", PriceVisibility);

				fileToEdit = fileToEdit.Replace("logoname", Extensions.JavaScriptEncode(LogoName));
				fileToEdit = fileToEdit.Replace("LogoAlignment", LogoAlignment);
				fileToEdit = fileToEdit.Replace("LogoVisibility", LogoVisibility);

				fileToEdit = fileToEdit.Replace("BackColor", BackColor);
				fileToEdit = fileToEdit.Replace("fontname", Extensions.JavaScriptEncode(FontName));

				fileToEdit = fileToEdit.Replace("_HtmlHeight_", _HtmlHeight);
				fileToEdit = fileToEdit.Replace("_HtmlWidth_", _HtmlWidth);

				fileToEdit = fileToEdit.Replace("BackgroundSvgVisibility", BackgroundSvgVisibility);
				fileToEdit = fileToEdit.Replace("SvgFileName", Extensions.JavaScriptEncode(SvgFileName));
				_p_MyHtml = fileToEdit;
				return _p_MyHtml;
			}
			set
			{
				_p_MyHtml = value;
			}
		}
		private string _p_MyHtml = null;

		/// <summary>
		/// Persists edits in order: template columns, text field styles, then logo, font and SVG,
		/// and informs the sync service once if anything changed. The baseline is the first
		/// template found for _CountryID; Update runs only when one of the 16 compared columns
		/// differs, and Name and Version are not compared. Returns false when any media step
		/// reports "false" or anything throws; steps finished before that stay persisted.
		/// </summary>
		public bool Save(string containerName, string Environment)
		{
			try
			{
				bool HasChanges = false;

				var tagTemplatesForCountry = TagTemplate_Ex.FindByCountry(SqlFactory, (Guid)_CountryID);
				var oldTagTemplate = tagTemplatesForCountry.First();

				// The currency chosen in the list is copied into _CurrencyID before the
				// comparison, so a new selection counts as a change.
				if (_SelectedCurrency != null)
					_CurrencyID = _SelectedCurrency._ID;
				else
					_CurrencyID = null;

				if (oldTagTemplate._BackgroundColor != _BackgroundColor ||
					oldTagTemplate._HasTitle != _HasTitle ||
					oldTagTemplate._Subtitle != _Subtitle ||
					oldTagTemplate._HasSubtitle != _HasSubtitle ||
					oldTagTemplate._HasFont != _HasFont ||
					oldTagTemplate._HasLogo != _HasLogo ||
					oldTagTemplate._LogoRight != _LogoRight ||
					oldTagTemplate._LogoLeft != _LogoLeft ||
					oldTagTemplate._HasPrice != _HasPrice ||
					oldTagTemplate._HasUserSvg != _HasUserSvg ||
					oldTagTemplate._HasAppSvg != _HasAppSvg ||
					oldTagTemplate._CurrencyID != _CurrencyID ||
					oldTagTemplate._SvgUserID != _SvgUserID ||
					oldTagTemplate._SvgAppID != _SvgAppID ||
					oldTagTemplate._FontID != _FontID ||
					oldTagTemplate._LogoID != _LogoID)
				{
					Update();
					HasChanges = true;
				}

				// Each style is compared against its stored row by ID on color, size and weight
				// only; _MyTextFields must be non-null and every style needs an ID with a stored
				// row.
				foreach (TagTextFieldStyle_Ex Field in _MyTextFields)
				{
					var oldTextfield = TagTextFieldStyle_Ex.Find(SqlFactory, (Guid)Field._ID);
					
					if (oldTextfield._FontColor != Field._FontColor ||
						oldTextfield._FontSize != Field._FontSize ||
						oldTextfield._Weight != Field._Weight)
					{
						Field.Update();
						HasChanges = true;
					}
				}

				string LogoResult = SaveLogo(containerName);
				if (LogoResult == "saved")
					HasChanges = true;

				string FontResult = SaveFont(containerName);
				if (FontResult == "saved")
					HasChanges = true;

				string SvgResult = SaveSvg(containerName);
				if (SvgResult == "saved")
					HasChanges = true;

				if (HasChanges)
				{
					UpdateSyncStatus(Environment);
				}

				// The sync call above happens before this check, so a partial save that changed
				// something is still reported.
				if (LogoResult == "false" || FontResult == "false" || SvgResult == "false")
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

		/// <summary>
		/// Calls the service's UpdateCountryLastChangeAsync with this template's country ID as a
		/// string and the environment name; nothing is read back from the call here.
		/// </summary>
		public void UpdateSyncStatus(string Environment)
		{
			var m_Service = new MyServices.MyServices();
			m_Service.UpdateCountryLastChangeAsync(this._CountryID.ToString(), Environment);
		}

		/// <summary>
		/// All start true, so a fresh object never queries until an ID setter clears the matching
		/// flag; assigning a non-null related object sets it back to true.
		/// </summary>
		private bool _MyTextFieldsResolved = true;
		private bool _MyLogoResolved = true;
		private bool _MyFontResolved = true;
		private bool _MySvgResolved = true;
		private bool _MyCurrencyResolved = true;

		public TagTemplate_Ex()
		{
		}

		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}

		/// <summary>
		/// A throwaway instance carries the SqlFactory so the instance query helper can run;
		/// BuildParams_ supplies no parameters and each row is read by ReadReader_ALL. The new
		/// modifier hides the base FindAll so the list holds TagTemplate_Ex items.
		/// </summary>
		public static new System.Collections.Generic.List<TagTemplate_Ex> FindAll (ISqlFactory sf )
		{
			
			TagTemplate_Ex temp = new TagTemplate_Ex();
			temp.SqlFactory = sf;
			
			System.Collections.Generic.List<TagTemplate_Ex> list = temp.SelectList<TagTemplate_Ex>(SelectAll, temp.BuildParams_, ReadReader_ALL);
			return list;
		}
		
		
		
		/// <summary>
		/// Maps a DataRow by position 0 to 19 in the order of the SelectAll column list.
		/// Assignments go through the property setters, so the ID setters clear the resolved flags
		/// and related objects load on first access.
		/// </summary>
		static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
        			
			((TagTemplate_Ex)item)._ID = (System.Guid?)GetRowValue(row, 0);
			((TagTemplate_Ex)item)._CountryID = (System.Guid?)GetRowValue(row, 1);
			((TagTemplate_Ex)item)._Name = (string)GetRowValue(row, 2);
			((TagTemplate_Ex)item)._BackgroundColor = (string)GetRowValue(row, 3);
			((TagTemplate_Ex)item)._HasTitle = (System.Boolean?)GetRowValue(row, 4);
			((TagTemplate_Ex)item)._Subtitle = (string)GetRowValue(row, 5);
			((TagTemplate_Ex)item)._HasSubtitle = (System.Boolean?)GetRowValue(row, 6);
			((TagTemplate_Ex)item)._FontID = (System.Guid?)GetRowValue(row, 7);
			((TagTemplate_Ex)item)._HasFont = (System.Boolean?)GetRowValue(row, 8);
			((TagTemplate_Ex)item)._LogoID = (System.Guid?)GetRowValue(row, 9);
			((TagTemplate_Ex)item)._HasLogo = (System.Boolean?)GetRowValue(row, 10);
			((TagTemplate_Ex)item)._LogoRight = (System.Boolean?)GetRowValue(row, 11);
			((TagTemplate_Ex)item)._LogoLeft = (System.Boolean?)GetRowValue(row, 12);
			((TagTemplate_Ex)item)._HasPrice = (System.Boolean?)GetRowValue(row, 13);
			((TagTemplate_Ex)item)._CurrencyID = (System.Guid?)GetRowValue(row, 14);
			((TagTemplate_Ex)item)._SvgUserID = (System.Guid?)GetRowValue(row, 15);
			((TagTemplate_Ex)item)._HasUserSvg = (System.Boolean?)GetRowValue(row, 16);
			((TagTemplate_Ex)item)._HasAppSvg = (System.Boolean?)GetRowValue(row, 17);
			((TagTemplate_Ex)item)._SvgAppID = (System.Guid?)GetRowValue(row, 18);
			((TagTemplate_Ex)item)._Version = (string)GetRowValue(row, 19);
		}
		
		/// <summary>
		/// Same positional mapping from a live reader. SelectBy_CountryID selects *, so its rows
		/// are read correctly only while the table's own column order matches this list.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
        			
			((TagTemplate_Ex)item)._ID = (System.Guid?)reader.GetField(0);
			((TagTemplate_Ex)item)._CountryID = (System.Guid?)reader.GetField(1);
			((TagTemplate_Ex)item)._Name = (string)reader.GetField(2);
			((TagTemplate_Ex)item)._BackgroundColor = (string)reader.GetField(3);
			((TagTemplate_Ex)item)._HasTitle = (System.Boolean?)reader.GetField(4);
			((TagTemplate_Ex)item)._Subtitle = (string)reader.GetField(5);
			((TagTemplate_Ex)item)._HasSubtitle = (System.Boolean?)reader.GetField(6);
			((TagTemplate_Ex)item)._FontID = (System.Guid?)reader.GetField(7);
			((TagTemplate_Ex)item)._HasFont = (System.Boolean?)reader.GetField(8);
			((TagTemplate_Ex)item)._LogoID = (System.Guid?)reader.GetField(9);
			((TagTemplate_Ex)item)._HasLogo = (System.Boolean?)reader.GetField(10);
			((TagTemplate_Ex)item)._LogoRight = (System.Boolean?)reader.GetField(11);
			((TagTemplate_Ex)item)._LogoLeft = (System.Boolean?)reader.GetField(12);
			((TagTemplate_Ex)item)._HasPrice = (System.Boolean?)reader.GetField(13);
			((TagTemplate_Ex)item)._CurrencyID = (System.Guid?)reader.GetField(14);
			((TagTemplate_Ex)item)._SvgUserID = (System.Guid?)reader.GetField(15);
			((TagTemplate_Ex)item)._HasUserSvg = (System.Boolean?)reader.GetField(16);
			((TagTemplate_Ex)item)._HasAppSvg = (System.Boolean?)reader.GetField(17);
			((TagTemplate_Ex)item)._SvgAppID = (System.Guid?)reader.GetField(18);
			((TagTemplate_Ex)item)._Version = (string)reader.GetField(19);
		}

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
		}
		
		
		public static TagTemplate_Ex Find (ISqlFactory sf, System.Guid id )
		{
		
			TagTemplate_Ex temp = new TagTemplate_Ex();
			temp.SqlFactory = sf;
			
			temp._ID = id;			
			
			TagTemplate_Ex item = temp.SelectSingleRow<TagTemplate_Ex>(SelectBy_ID, temp.BuildParams__ID, ReadReader_ALL);
			return item;
		}

		public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@CountryID", _CountryID);
		}
		
		
		/// <summary>
		/// Lists every template of a country; Save takes the first as its baseline, so the query's
		/// row order decides which one when a country has several.
		/// </summary>
		public static System.Collections.Generic.List<TagTemplate_Ex> FindByCountry (ISqlFactory sf, System.Guid countryid )
		{
		
			TagTemplate_Ex temp = new TagTemplate_Ex();
			temp.SqlFactory = sf;
			
			temp._CountryID = countryid;			
			
			System.Collections.Generic.List<TagTemplate_Ex> list = temp.SelectList<TagTemplate_Ex>(SelectBy_CountryID, temp.BuildParams__CountryID, ReadReader_ALL);
			return list;
		}

		/// <summary>
		/// Links a child style to its parent by copying the parent's _ID into the child's
		/// _TagTemplateID; the casts through object let the PersistentTable arguments be treated as
		/// these concrete types.
		/// </summary>
		public virtual void _MyTextFields_Relation(PersistentTable  parent, PersistentTable child)
		{
			((TagTextFieldStyle_Ex)(object)child)._TagTemplateID = ((TagTemplate_Ex)(object)parent)._ID;
		}

		public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams_()
		{
			System.Collections.Generic.List<System.Data.IDbDataParameter> paramList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
			return paramList;
		}
		
		public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__ID()
		{
			System.Collections.Generic.List<System.Data.IDbDataParameter> paramList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
			
			System.Data.IDbDataParameter prm = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(prm, _ID);
			paramList.Add(prm);
			
			return paramList;
		}
		
		public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__CountryID()
		{
			System.Collections.Generic.List<System.Data.IDbDataParameter> paramList = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
			
			System.Data.IDbDataParameter prm = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			SetParameterValue(prm, _CountryID);
			paramList.Add(prm);
			
			return paramList;
		}
		/// <summary>
		/// Raised around the base Update and Delete calls below, and only when a handler is
		/// attached; the queries raise none of them.
		/// </summary>
		public event UpdateNotification On_Updating;			
		public event UpdateNotification On_Updated;			
		public event UpdateNotification On_Deleting;			
		public event UpdateNotification On_Deleted;
		
		/// <summary>
		/// This column order defines the positions read by ParseRow_ALL and ReadReader_ALL.
		/// </summary>
		private const string SelectAll = @"Select TagTemplate.ID, TagTemplate.CountryID, TagTemplate.Name, TagTemplate.BackgroundColor, TagTemplate.HasTitle, TagTemplate.Subtitle, TagTemplate.HasSubtitle, TagTemplate.FontID, TagTemplate.HasFont, TagTemplate.LogoID, TagTemplate.HasLogo, TagTemplate.LogoRight, TagTemplate.LogoLeft, TagTemplate.HasPrice, TagTemplate.CurrencyID, TagTemplate.SvgUserID, TagTemplate.HasUserSvg, TagTemplate.HasAppSvg, TagTemplate.SvgAppID, TagTemplate.Version from TagTemplate ";
		private const string SelectBy_ID = @"Select TagTemplate.ID, TagTemplate.CountryID, TagTemplate.Name, TagTemplate.BackgroundColor, TagTemplate.HasTitle, TagTemplate.Subtitle, TagTemplate.HasSubtitle, TagTemplate.FontID, TagTemplate.HasFont, TagTemplate.LogoID, TagTemplate.HasLogo, TagTemplate.LogoRight, TagTemplate.LogoLeft, TagTemplate.HasPrice, TagTemplate.CurrencyID, TagTemplate.SvgUserID, TagTemplate.HasUserSvg, TagTemplate.HasAppSvg, TagTemplate.SvgAppID, TagTemplate.Version from TagTemplate where ID = @ID ";
		private const string SelectBy_CountryID = @"Select * from TagTemplate Where CountryID=@CountryID";
		/// <summary>
		/// Where-clause passed to the base Update and Delete to target this row by its ID.
		/// </summary>
		private const string pk = @"ID = @ID ";
		/// <summary>
		/// Returns _ID boxed as the row's key; null when no ID is set.
		/// </summary>
		public override object RowID
		{
			get
			{
				return _ID;
			}
		}
		/// <summary>
		/// Raises On_Updating, runs the base update restricted by pk, raises On_Updated and returns
		/// the base's integer result.
		/// </summary>
		public override int Update()
		{
			if(On_Updating != null)
				On_Updating();
			
			int ret = Update(null, pk);
			
			if(On_Updated != null)
				On_Updated();
				
			return ret;
		}
		/// <summary>
		/// Raises On_Deleting, runs the base delete restricted by pk, raises On_Deleted and returns
		/// the base's integer result.
		/// </summary>
		public override int Delete()
		{
			if(On_Deleting != null)
				On_Deleting();
			
			int ret = Delete(pk);
			
			if(On_Deleted != null)
				On_Deleted();
				
			return ret;
		}
	}
}
