/*
 * Keeps the workspace's bindable state for contents, campaigns and video walls, and the actions
 * that create, check, copy, delete and sync them. Lists are loaded from the database through
 * Campaign_Ex and VideoWall_Ex queries, either on a background task in the LoadAsync methods or
 * lazily on first read, and are held in backing fields shared with the rest of the Workspace
 * class. Search and filter properties never change the stored lists; their getters build a new
 * filtered collection on each read, and the setters raise SendPropertyChanged for the derived
 * property so bound views read it again. Remote actions such as delete, copy and sync go through
 * MyServices with the current _Environment.
 */
using PersistentLib;
using BririLor.MyServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;

namespace BririLor
{
	public partial class Workspace
	{
		/// <summary>
		/// Once a value is assigned, reading it back gives that same value.
		/// </summary>
		public string _SearchDeviceName
		{
			get
			{
				return _p_SearchDeviceName;
			}
			set
			{
				// The guard lets null through even when the field already holds null, so assigning
				// null always raises the notification.
				if ( _p_SearchDeviceName != value || value == null )
				{
					_p_SearchDeviceName = value;
					SendPropertyChanged( "_SearchDeviceName" );
				}
			}
		}
		/// <summary>
		/// Unfiltered contents, sorted by name, filled by SaveContent and LoadAsyncContents.
		/// Replacing this list does not reset _ContentsByFilter; callers set that to null so its
		/// getter copies the new list.
		/// </summary>
		public ObservableCollection<Campaign_Ex> _AllContents
		{
			get
			{
				return _p_AllContents;
			}
			set
			{
				_p_AllContents = value;
				SendPropertyChanged("_AllContents");
			}
		}
		public ObservableCollection<Campaign_Ex> _ContentsByFilter
		{
			get
			{
				// Copies _AllContents lazily when no filter list is stored, so assigning null
				// means no filter; if _AllContents is also null the getter returns null.
				if (_p_ContentsByFilter == null && this._AllContents != null)
				{
					_p_ContentsByFilter = new ObservableCollection<Campaign_Ex>( this._AllContents );
				}
				return _p_ContentsByFilter;
			}
			set
			{
				_p_ContentsByFilter = value;
				SendPropertyChanged("_ContentsByFilter");
				// _Contents is computed from this list, so its binding must be told to read again.
				SendPropertyChanged("_Contents");
			}
		}
		public ObservableCollection<Campaign_Ex> _Contents
		{
			get
			{
				// Each read builds a new collection, so edits to the returned collection are not
				// kept. A blank or whitespace-only search returns every filtered item; otherwise
				// names are matched by case-insensitive substring, e.g. the search ' spr ' becomes
				// 'SPR' and matches 'Spring Promo'.
				if (this._ContentsByFilter != null)
				{
					if ((this._SearchContentText ?? "").Trim() == "")
						return new ObservableCollection<Campaign_Ex>(this._ContentsByFilter);
					else
					{
						return new ObservableCollection<Campaign_Ex>( ( this._ContentsByFilter.ToList( ) ?? new List<Campaign_Ex>( ) ).FindAll( c => c._Name.ToUpper( ).Contains( ( this._SearchContentText ?? "" ).Trim( ).ToUpper( ) ) ) );
					}
				}
				else
				{
					return new ObservableCollection<Campaign_Ex>();
				}
			}
		}
		public string _SearchContentText
		{
			get
			{
				return _p_SearchContentText;
			}
			set
			{
				_p_SearchContentText = value;
				SendPropertyChanged( "_SearchContentText" );
				// _Contents depends on this text, so it is notified too; no filtering happens
				// until a binding reads it.
				SendPropertyChanged( "_Contents" );
			}
		}
		public string _NewContentName
		{
			get
			{
				return _p_NewContentName;
			}
			set
			{
				_p_NewContentName = value;
				SendPropertyChanged( "_NewContentName" );
			}
		}
		public bool _SavingContent
		{
			get
			{
				return _p_SavingContent;
			}
			set
			{
				_p_SavingContent = value;
				SendPropertyChanged( "_SavingContent" );
			}
		}
		/// <summary>
		/// Reloads _AllContents from the country's records as a side effect, then inserts a new
		/// content named by the trimmed _NewContentName unless a record with that exact name
		/// exists. Returns the inserted record, an empty Campaign_Ex on a name clash, or null on
		/// any exception, so the three cases are told apart by null and by an unset _ID.
		/// </summary>
		public Campaign_Ex SaveContent(bool isVideoWall)
		{
			try
			{
				List<Campaign_Ex> AllContents = Campaign_Ex.FindByCountryAll( this._SqlFactory, this._Company._CountryID.Value );
				this._AllContents = new ObservableCollection<Campaign_Ex>( AllContents.FindAll( i => i._IsContent.Value == true ).OrderBy( i => i._Name ) );
				// The comparison is exact and case-sensitive against the trimmed new name: 'Promo
				// ' clashes with an existing 'Promo', but 'promo' does not.
				if (AllContents.FirstOrDefault( i => i._Name == this._NewContentName.Trim() ) == null)//If there isn't already a content with the same name
				{
					Campaign_Ex newContent = new Campaign_Ex( );
					// The ID is made here, before Insert, so the returned object already carries
					// its _ID.
					newContent._ID = Guid.NewGuid( );
					newContent._CountryID = this._SelectedCountry._ID;
					newContent._IsContent = true;
					newContent._Name = this._NewContentName.Trim( );
					newContent._IsVideoWall = isVideoWall;
					newContent._WhereChangeTimestamp = DateTime.UtcNow;
					newContent.SqlFactory = this._SqlFactory;
					newContent.Insert( );
					return newContent;
				}
				else
					return new Campaign_Ex( );
			}
			catch
			{
				return null;
			}
			
		}
		/// <summary>
		/// The contents of the company's country, sorted by name; the filtered list is built again from them.
		/// </summary>
		public async void LoadAsyncContents()
		{
			// The query runs on a thread-pool task; after the await the rest of the method resumes
			// on the caller's synchronization context, so the collection assignments raise their
			// notifications there. Being async void, the method returns to its caller at the first
			// await, and exceptions from the query are caught and ignored below.
			var loadTask = System.Threading.Tasks.Task<List<Campaign_Ex>>.Factory.StartNew(() =>
			{
				return Campaign_Ex.FindByCountry(this._SqlFactory, this._Company._CountryID.Value, true);
			});
			_p_LoadingContents = true;
			try
			{
				var result = await loadTask;
				_AllContents = new ObservableCollection<Campaign_Ex>(result.OrderBy(i => i._Name));
				// Clearing the filter list raises _ContentsByFilter and _Contents; the next read
				// of _ContentsByFilter copies the new _AllContents.
				_ContentsByFilter = null;
			}
			catch { }
			finally
			{
				_p_LoadingContents = false;
				// Set in finally, so the resolved flag is true even when the load failed and
				// _AllContents kept its old value.
				_p_ContentsResolved = true;
			}
		}

		public bool _CampaignsResolved { get { return _p_CampaignsResolved; } set { _p_CampaignsResolved = value; SendPropertyChanged("_CampaignsResolved"); } }
		/// <summary>
		/// The campaigns of the company's country, sorted by name; the filtered list is dropped, so
		/// _Campaigns shows them all.
		/// </summary>
		public async void LoadAsyncCampaigns()
		{
			var loadTask = System.Threading.Tasks.Task<List<Campaign_Ex>>.Factory.StartNew(() =>
			{
				return Campaign_Ex.FindByCountry(this._SqlFactory, this._Company._CountryID.Value, false);
			});
			_p_LoadingCampaigns = true;
			try
			{
				var result = await loadTask;
				_AllCampaigns = new ObservableCollection<Campaign_Ex>(result.OrderBy(i => i._Name));
				_CampaignsByFilter = null;
				// _Campaigns has no setter, so its change is announced by hand after both lists it
				// reads have been replaced.
				SendPropertyChanged("_Campaigns");
			}
			catch { }
			finally
			{
				_p_LoadingCampaigns = false;
				_CampaignsResolved = true;
			}
		}
		/// <summary>
		/// The campaigns shown: those of the device/store filter, else all of them.
		/// </summary>
		public ObservableCollection<Campaign_Ex> _Campaigns
		{
			// Returns the stored collection instance itself, not a copy, unlike _Contents.
			get { return _CampaignsByFilter ?? _AllCampaigns; }
		}
		public bool _SavingCampaign { get { return _p_SavingCampaign; } set { _p_SavingCampaign = value; SendPropertyChanged("_SavingCampaign"); } }
		private bool _p_SavingCampaign;
		/// <summary>
		/// Like SaveContent, for a campaign named _NewCampaignName: returns the inserted campaign, an empty
		/// Campaign_Ex when a content or campaign has that name already, or null on error.
		/// </summary>
		public Campaign_Ex SaveCampaign(bool isVideoWall)
		{
			try
			{
				List<Campaign_Ex> AllContents = Campaign_Ex.FindByCountryAll(this._SqlFactory, this._Company._CountryID.Value);
				// Unlike SaveContent this does not refresh _AllContents; the same exact,
				// case-sensitive match on the trimmed name applies.
				if (AllContents.FirstOrDefault(i => i._Name == this._NewCampaignName.Trim()) == null)
				{
					Campaign_Ex newCampaign = new Campaign_Ex();
					newCampaign._ID = Guid.NewGuid();
					newCampaign._CountryID = this._SelectedCountry._ID;
					newCampaign._IsContent = false;
					newCampaign._Name = this._NewCampaignName.Trim();
					newCampaign._IsVideoWall = isVideoWall;
					newCampaign._WhereChangeTimestamp = DateTime.UtcNow;
					newCampaign.SqlFactory = this._SqlFactory;
					newCampaign.Insert();
					return newCampaign;
				}
				else
					return new Campaign_Ex();
			}
			catch
			{
				return null;
			}
		}
		public Campaign_Ex _SelectedContent
		{
			get
			{
				return _p_SelectedContent;
			}
			set
			{
				_p_SelectedContent = value;
				SendPropertyChanged( "_SelectedContent" );
			}
		}
		public Device_Ex _ContentFilterSelectedDevice
		{
			get
			{
				return _p_ContentFilterSelectedDevice;
			}
			set
			{
				_p_ContentFilterSelectedDevice = value;
				SendPropertyChanged( "_ContentFilterSelectedDevice" );
			}
		}
		public Branch_Ex _ContentFilterSelectedBranch
		{
			get
			{
				return _p_ContentFilterSelectedBranch;
			}
			set
			{
				_p_ContentFilterSelectedBranch = value;
				SendPropertyChanged( "_ContentFilterSelectedBranch" );
			}
		}
		public enum ContentUsed
		{
			Yes,
			No,
			Failed
		}
		/// <summary>
		/// Returns three states so a failed query can be told from an unused content: video-wall
		/// contents are looked up in video wall wheres, others in device campaigns by store plan,
		/// and any exception, including one from a null _IsVideoWall or _ID, gives Failed.
		/// </summary>
		public ContentUsed ContentIsUsed(Campaign_Ex content)
		{
			try
			{
				List<DeviceCampaign_Ex> devicesContent = new List<DeviceCampaign_Ex>( );
                List<VideoWallWhere_Ex> videoWallsWhereContent = new List<VideoWallWhere_Ex>( );
                if (content._IsVideoWall.Value)
                    videoWallsWhereContent = VideoWallWhere_Ex.FindByContent( this._SqlFactory, content._ID.Value );
                else
                    devicesContent = DeviceCampaign_Ex.FindByContentAndStorePlan( this._SqlFactory, content._ID.Value );
                // Only one of the two lists is ever queried and the other stays empty, so this
                // test reflects the branch taken.
                if (devicesContent.Count > 0 || videoWallsWhereContent.Count > 0)
                    return ContentUsed.Yes;
                else
                    return ContentUsed.No;
            }
            catch
			{
				return ContentUsed.Failed;
			}
		}
		/// <summary>
		/// Selects the record first, as content or campaign by its _IsContent flag, then asks the
		/// services to delete it by ID. The service's string is returned as is; an exception gives
		/// 'Failed', which differs in case from the 'FAILED' of CopyContentCampaign.
		/// </summary>
		public string DeleteContent(Campaign_Ex content)
		{
			try
			{
                if (content._IsContent.Value)
                    this._SelectedContent = content;
                else
                    this._SelectedCampaign = content;
                MyServices.MyServices services = new MyServices.MyServices( );
                string deleteResult = services.DeleteContent( content._ID.ToString( ), this._Environment );
                return deleteResult;
            }
			catch
			{
				return "Failed";
			}
		}
		public string _ContentWhatSelectedTab
		{
			get
			{
				return _p_ContentWhatSelectedTab;
			}
			set
			{
				_p_ContentWhatSelectedTab = value;
				SendPropertyChanged( "_ContentWhatSelectedTab" );
				// Mirrors the tab onto the selected library item when there is one; with none
				// selected, only the workspace value changes.
				if (_LibrarySelectedItem != null)
					_LibrarySelectedItem._ContentTab = _p_ContentWhatSelectedTab;
			}
		}
		public string _DeviceNameSearch
		{
			get
			{
				return _p_DeviceNameSearch;
			}
			set
			{
				_p_DeviceNameSearch = value;
				SendPropertyChanged("_DeviceNameSearch");
				SendPropertyChanged("_ContentMapDevices");
			}
		}

		public ObservableCollection<Device_Ex> _ContentMapDevices
		{
			get
			{
				// Only devices whose _Active is true are listed. The search matches code or name
				// case-insensitively: 'ab' finds code 'AB-12' as well as name 'Lab TV'. A
				// whitespace-only search passes the IsNullOrEmpty test but trims to '', and every
				// string contains '', so all active devices are returned.
				if (this._Devices != null)
				{
                    ObservableCollection<Device_Ex> activeDevices = new ObservableCollection<Device_Ex>(this._Devices.ToList().FindAll(i => i._Active.Value));
                    if (string.IsNullOrEmpty(this._DeviceNameSearch))
                        return new ObservableCollection<Device_Ex>(activeDevices);
                    else
                    {
                        return new ObservableCollection<Device_Ex>((activeDevices.ToList() ?? new List<Device_Ex>()).FindAll(delegate (Device_Ex c) //The list is filtered by the search text
                        {
                            bool searched;
                            // A device with no code is matched on its name only.
                            if (c._Code != null && c._Code.ToUpper().Contains((this._DeviceNameSearch ?? "").Trim().ToUpper()))
                                searched = true;
                            else
                                searched = c._Name.ToUpper().Contains((this._DeviceNameSearch ?? "").Trim().ToUpper());
                            return searched;
                        }));
                    }
                }
				else
				{
					return new ObservableCollection<Device_Ex>( );
				}
			}
		}
		public string _StoreNameSearch
		{
			get
			{
				return _p_StoreNameSearch;
			}
			set
			{
				_p_StoreNameSearch = value;
				SendPropertyChanged("_StoreNameSearch");
				SendPropertyChanged("_ContentMapStores");
			}
		}

		public ObservableCollection<Branch_Ex> _ContentMapStores
		{
			get
			{
				// Every branch is listed, with no active filter; as with devices, a
				// whitespace-only search matches all branches.
				if (this._Branches != null)
				{
					if (string.IsNullOrEmpty(this._StoreNameSearch))
						return new ObservableCollection<Branch_Ex>(this._Branches);
					else
					{
						return new ObservableCollection<Branch_Ex>((this._Branches.ToList() ?? new List<Branch_Ex>()).FindAll(c => c._Name.ToUpper().Contains((this._StoreNameSearch ?? "").Trim().ToUpper())));
					}
				}
				else
				{
					return new ObservableCollection<Branch_Ex>();
				}
			}
		}
		public bool _CopyingContent
		{
			get
			{
				return _p_CopyingContent;
			}
			set
			{
				_p_CopyingContent = value;
				SendPropertyChanged("_CopyingContent");
			}
		}
		/// <summary>
		/// Returns 'EXIST' when the lookup by the company's country and the name finds a record.
		/// Otherwise it returns the services' answer for a copy made as content or as campaign, per
		/// copyToContent. An exception gives 'FAILED'. The clash check runs here, before the
		/// service is called.
		/// </summary>
		public string CopyContentCampaign(Campaign_Ex contentToCopy, bool copyToContent, string name)
		{
			try
			{
				Campaign_Ex tryContent = Campaign_Ex.FindByCompanyName( this._SqlFactory, this._Company._CountryID.Value, name );
				if (tryContent != null)
				{
					return "EXIST";
				}
				else
				{
					MyServices.MyServices services = new MyServices.MyServices( );
					return services.CopyContentCampaign( this._Company._ID.ToString(), contentToCopy._ID.ToString( ), name, copyToContent, this._Environment );
				}
			}
			catch
			{
				return "FAILED";
			}
		}
		/// <summary>
		/// Passes the services' result through; exceptions are not caught here and reach the
		/// caller, as in SyncBranch and SyncPosition.
		/// </summary>
		public bool SyncContent(Campaign_Ex content)
		{
			MyServices.MyServices services = new MyServices.MyServices( );
			if (services.SyncContentCampaign( content._ID.ToString( ), this._Environment ))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        public bool SyncBranch(string branchid)
        {
            MyServices.MyServices services = new MyServices.MyServices();
            if (services.SyncStore(branchid, this._Environment))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool SyncPosition(string PositionID)
        {
            MyServices.MyServices services = new MyServices.MyServices();
            if (services.SyncPosition(PositionID, this._Environment))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region Video Wall
        /// <summary>
        /// The company's video walls, sorted by name; read from the database on first read, since the where
        /// wizards need them before Management › Video walls loads them.
        /// </summary>
        public ObservableCollection<VideoWall_Ex> _VideoWalls
		{
			get
			{
				// Loads only when nothing is stored and a company is set; without a company the
				// getter returns null, and a later read tries again.
				if (_p_VideoWalls == null && _Company != null)
					_p_VideoWalls = new ObservableCollection<VideoWall_Ex>(VideoWall_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Name));
				return _p_VideoWalls;
			}
			set
			{
				_p_VideoWalls = value;
				SendPropertyChanged( "_VideoWalls" );
				SendPropertyChanged( "_VideoWallsSearched" );
				// Bindings on the searched list and on _WhereAddVideoWallSyncList are notified
				// along with the stored collection.
				SendPropertyChanged( "_WhereAddVideoWallSyncList" );
			}
		}
		public string _VideoWallsSearchNameTxt
		{
			get
			{
				return _p_VideoWallsSearchNameTxt;
			}
			set
			{
				_p_VideoWallsSearchNameTxt = value;
				SendPropertyChanged( "_VideoWallsSearchNameTxt" );
				SendPropertyChanged( "_VideoWallsSearched" );
			}
		}

		public ObservableCollection<VideoWall_Ex> _VideoWallsSearched
		{
			get
			{
				// Follows the same rules as _Contents: a new collection on each read, a blank
				// search returns all walls, and otherwise names are matched by case-insensitive
				// substring.
				if (this._VideoWalls != null)
				{
					if ((this._VideoWallsSearchNameTxt ?? "").Trim() == "")
						return new ObservableCollection<VideoWall_Ex>(this._VideoWalls);
					else
					{
						return new ObservableCollection<VideoWall_Ex>( ( this._VideoWalls.ToList( ) ?? new List<VideoWall_Ex>( ) ).FindAll( c => c._Name.ToUpper( ).Contains( ( this._VideoWallsSearchNameTxt ?? "" ).Trim( ).ToUpper( ) ) ) );
					}
				}
				else
				{
					return new ObservableCollection<VideoWall_Ex>();
				}
			}
		}
		public string _NewVideoWallName
		{
			get
			{
				return _p_NewVideoWallName;
			}
			set
			{
				_p_NewVideoWallName = value;
				SendPropertyChanged( "_NewVideoWallName" );
			}
		}
		public bool _SavingVideoWall
		{
			get
			{
				return _p_SavingVideoWall;
			}
			set
			{
				_p_SavingVideoWall = value;
				SendPropertyChanged( "_SavingVideoWall" );
			}
		}
		public VideoWall_Ex SaveVideoWall(bool isVideoWall)
		{
			try
			{
				// Reloading through the setter refreshes the bindings, and it lets the port and
				// name checks below see the current database rows.
				this._VideoWalls = new ObservableCollection<VideoWall_Ex>( VideoWall_Ex.FindByCompany( this._SqlFactory, this._Company._ID.Value ).OrderBy(i=>i._Name) );

				// The next port is one above the highest stored port. Null ports are skipped; a
				// non-numeric one makes int.Parse throw, which ends in the catch with a null
				// result.
				int Updport = 0;
				if (this._VideoWalls != null && this._VideoWalls.Count > 0)
				{
					foreach (VideoWall_Ex v in this._VideoWalls)
					{
						if (v._Port != null && int.Parse(v._Port) > Updport)
							Updport = int.Parse(v._Port);
					}
				}
                #region Port
				// With no walls or no positive port, the first port is 1666; otherwise it is
				// max+1, and a result in 4500–4520 jumps to 4521. So max 1700 gives 1701, and max
				// 4499 gives 4500 and then 4521.
				if (Updport == 0)
					Updport = 1666;
				else
				{
					Updport = Updport + 1;
					if (Updport >= 4500 & Updport <= 4520)
						Updport = 4521;
				}
				#endregion
                // The name check is exact and untrimmed, unlike SaveContent; on a clash an empty
                // VideoWall_Ex is returned and the computed port is not used.
                if (this._VideoWalls != null && this._VideoWalls.Count > 0 && this._VideoWalls.FirstOrDefault( i => i._Name == this._NewVideoWallName ) != null)
					return new VideoWall_Ex( );
				else
				{
					VideoWall_Ex n_videowall = new VideoWall_Ex( );
					n_videowall._CompanyID = _Company._ID;
					n_videowall._Name = this._NewVideoWallName;
					n_videowall._ChangeTimestamp = DateTime.UtcNow;
					n_videowall._IsWall = isVideoWall;
					n_videowall._Port = Updport.ToString();
					n_videowall.SqlFactory = this._SqlFactory;
					n_videowall.Insert( );

					// No _ID is assigned before Insert, so the stored row is read back by company
					// and name to learn it.
					VideoWall_Ex temp = VideoWall_Ex.FindByCompanyName( this._SqlFactory, n_videowall._Name, this._Company._ID.Value );
					n_videowall._ID = temp._ID;

					// Each new wall gets one master tile at 0,0 with no device and no resolution.
					VideoWallTile_Ex tw = new VideoWallTile_Ex( );
					tw._ID = Guid.NewGuid( );
					tw._VideoWallID = temp._ID;
					tw._DeviceID = null;
					tw._IsMaster = true;
					tw._AxisX = 0;
					tw._AxisY = 0;
					tw._Resolution = null;
					tw.SqlFactory = this._SqlFactory;
					tw.Insert( );

					return n_videowall;
				}
			}
			catch ( Exception e )
			{
                // The message goes only to the console, and the caller sees null.
                Console.WriteLine(e.Message);
				return null;
			}
			
		}
		/// <summary>
		/// The video walls of the company, sorted by name; failures are caught, and resolved is set even on failure.
		/// </summary>
		public async void LoadAsyncVideoWalls()
		{
			var loadTask = System.Threading.Tasks.Task<List<VideoWall_Ex>>.Factory.StartNew(() =>
			{
				return VideoWall_Ex.FindByCompany(this._SqlFactory, this._Company._ID.Value);
			});
			// Unlike the content and campaign loaders, this sets the _LoadingVideoWalls property
			// rather than a backing field.
			_LoadingVideoWalls = true;
			try
			{
				var result = await loadTask;
				_VideoWalls = new ObservableCollection<VideoWall_Ex>(result.OrderBy(i => i._Name));
			}
			catch { }
			finally
			{
				_LoadingVideoWalls = false;
				// Set in finally, so callers see resolved even after a failed load, with
				// _VideoWalls unchanged.
				_VideoWallsResolved = true;
			}
		}
		public VideoWall_Ex _SelectedVideoWall
		{
			get
			{
				return _p_SelectedVideoWall;
			}
			set
			{
				_p_SelectedVideoWall = value;
				SendPropertyChanged( "_SelectedVideoWall" );
			}
		}
		#endregion
	}
}
