/*
 * Holds the editing state for one store-hours record. The JSON Schedule column is turned into a
 * schedule object on first read, with save and cancel operations for it. The set of branches the
 * schedule applies to is loaded from BranchStoreHours_Ex into _WhereList, whose setter marks the
 * matching entries in _Branches. SaveWhere compares each branch's original and edited flags and
 * sends the additions and removals to a remote service. Set _Branches before _WhereList, because
 * the setter marks branches only when _Branches is non-null.
 */
using System;
using System.Collections.Generic;
using PersistentLib;
using BriveTec.Helpers;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Linq;
using BririLor;
using BririLor.MyServices;
using System.Configuration;

namespace BririLor
{
	[Serializable]
	public partial class StoreHours_Ex : StoreHours
	{
		#region _Environment

		/// <summary>
		/// Read from the app settings on every access and passed to the remote service in
		/// SaveWhere.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string _Environment { get { return ConfigurationManager.AppSettings["Environment"]; } }

		#endregion

		#region Load and Save

		private StoreHoursJsonDb _p_MyStoreHours;
		[System.Xml.Serialization.XmlIgnore]
		public StoreHoursJsonDb _MyStoreHours {
			// Deserializes only once, while the cache is empty and Schedule is non-empty. Later
			// changes to _Schedule are not picked up until the setter or CancelDetailChanges
			// replaces the cache.
			get {
				if (!string.IsNullOrEmpty(_Schedule) && _p_MyStoreHours == null)
				{
					_p_MyStoreHours = (StoreHoursJsonDb)JsonHelper.Deserialize(this._Schedule, typeof(StoreHoursJsonDb));
				}

				return _p_MyStoreHours;
			}
			set {
				_p_MyStoreHours = value;
				this.SendPropertyChanged("_MyStoreHours");
			}
		}

		private bool _p_SavingDetails;
		[System.Xml.Serialization.XmlIgnore]
		public bool _SavingDetails {
			get {
				return _p_SavingDetails;
			}
			set {
				_p_SavingDetails = value;
				this.SendPropertyChanged("_SavingDetails");
			}
		}
		/// <summary>
		/// Serializes the edited schedule and writes it back only when the text differs from the
		/// stored schedule. A write also bumps Version and calls Update. A null Version stays null
		/// after the +1. Any exception returns false.
		/// </summary>
		public bool SaveDetails()
		{
			try
			{

				string newSchedule = JsonHelper.Serialize(this._MyStoreHours);
				if (newSchedule != this._p_schedule) {
					this._Schedule = JsonHelper.Serialize(this._MyStoreHours);
					this._Version = this._Version + 1;
					this.Update();
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		private bool _p_CancelingDetailChanges;
		[System.Xml.Serialization.XmlIgnore]
		public bool _CancelingDetailChanges {
			get {
				return _p_CancelingDetailChanges;
			}
			set {
				_p_CancelingDetailChanges = value;
				this.SendPropertyChanged("_CancelingDetailChanges");
			}
		}
		/// <summary>
		/// Discards edits by deserializing the stored _Schedule again. The setter then raises a
		/// change notification.
		/// </summary>
		public bool CancelDetailChanges()
		{
			try
			{
				this._MyStoreHours = (StoreHoursJsonDb)JsonHelper.Deserialize(this._Schedule, typeof(StoreHoursJsonDb));
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Together with _LoadingStoreHoursResolved (initially true), this describes the idle
		/// state; LoadDataAsync flips both while loading.
		/// </summary>
		private bool _p_LoadingStoreHoursData = false;
		[System.Xml.Serialization.XmlIgnore]
		public bool _LoadingStoreHoursData {
			get {
				return this._p_LoadingStoreHoursData;
			}
			set {
				this._p_LoadingStoreHoursData = value;
				this.SendPropertyChanged("_LoadingStoreHoursData");
			}
		}

		private bool _p_LoadingStoreHoursResolved = true;
		[System.Xml.Serialization.XmlIgnore]
		public bool _LoadingStoreHoursResolved {
			get {
				return this._p_LoadingStoreHoursResolved;
			}
			set {
				this._p_LoadingStoreHoursResolved = value;
				this.SendPropertyChanged("_LoadingStoreHoursResolved");
			}
		}

		/// <summary>
		/// Runs FindBySchedule on a background task. A failed query gives null, and a null result
		/// leaves _WhereList unchanged. The finally block restores the loading flags whether or not
		/// the await succeeds.
		/// </summary>
		public async void LoadDataAsync()
		{
			Task<List<BranchStoreHours_Ex>> t = Task<List<BranchStoreHours_Ex>>.Factory.StartNew(() => {
				try
				{
					var result = BranchStoreHours_Ex.FindBySchedule(SqlFactory, this._ID.Value);
					return result;
				}
				catch
				{
					return null;
				}
			});

			try
			{
				// The flags are set after the task has already started, so the query may be
				// running before the busy state appears.
				this._LoadingStoreHoursResolved = false;
				this._LoadingStoreHoursData = true;

				var result = await t;
				if (result != null)
				{
					// Assigning through the setter, rather than the field, applies the branch
					// marking.
					this._WhereList = new List<BranchStoreHours_Ex>(result);
				}
			}
			finally
			{
				this._LoadingStoreHoursResolved = true;
				this._LoadingStoreHoursData = false;
			}
		}
		#endregion
		#region _Where

		private List<BranchStoreHours_Ex> _p_WhereList;
		[System.Xml.Serialization.XmlIgnore]
		public List<BranchStoreHours_Ex> _WhereList {
			get {
				return _p_WhereList;
			}
			// Clears both flags on every branch, then sets both for each branch whose ID matches a
			// row's BranchID. Selected keeps the loaded state and SelectedNew the edited one. For
			// example, with branches A, B, C and rows for A and C, B stays false, so
			// _AllStoresChecked becomes false. An empty _Branches makes it true.
			set
			{
				_p_WhereList = value;

				if (this._Branches != null)
				{
					foreach (Branch_Ex Store in this._Branches)
					{
						Store._IsStoreHoursSelected = false;
						Store._IsStoreHoursSelectedNew = false;
					}
					foreach (BranchStoreHours_Ex store in _p_WhereList)
					{
						Branch_Ex srch = this._Branches.FirstOrDefault(i => i._ID == store._BranchID);
						if (srch != null)
						{
							srch._IsStoreHoursSelected = true;
							srch._IsStoreHoursSelectedNew = true;
						}
					}

					if(this._Branches.ToList().Find(i => i._IsStoreHoursSelectedNew == false) == null)
					{
						_AllStoresChecked = true;
					}
					else
					{
						_AllStoresChecked = false;
					}
				}

				this.SendPropertyChanged("_WhereList");
			}
		}


		private string _p_StoreHoursStortesSearchText;
		[System.Xml.Serialization.XmlIgnore]
		public string _StoreHoursStortesSearchText {
			get {
				return _p_StoreHoursStortesSearchText;
			}
			// Also notifies _StoreHoursStores, because that list is computed from this text.
			set {
				_p_StoreHoursStortesSearchText = value;
				this.SendPropertyChanged("_StoreHoursStortesSearchText");
				this.SendPropertyChanged("_StoreHoursStores");
			}
		}

		private List<Branch_Ex> _p_Branches;
		[System.Xml.Serialization.XmlIgnore]
		public List<Branch_Ex> _Branches {
			get {
				return _p_Branches;
			}
			set
			{
				// Compares references, so assigning the same list instance raises no
				// notifications.
				if (_p_Branches != value) {
					_p_Branches = value;
					this.SendPropertyChanged("_Branches");
					this.SendPropertyChanged("_StoreHoursStores");
				}
			}
		}



		[System.Xml.Serialization.XmlIgnore]
		public ObservableCollection<Branch_Ex> _StoreHoursStores {
			// Builds a new collection on each read. Null or whitespace-only text returns every
			// branch; otherwise branches are kept whose upper-cased _Name contains the trimmed,
			// upper-cased text. For example, " mai " matches "Main St".
			get { 
				if (this._Branches != null) {

					if ((_StoreHoursStortesSearchText ?? "").Trim() == "")
						return new ObservableCollection<Branch_Ex>(this._Branches);
					else
						return new ObservableCollection<Branch_Ex>((this._Branches.ToList() ?? new List<Branch_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_StoreHoursStortesSearchText ?? "").Trim().ToUpper())));
				} else {
					return new ObservableCollection<Branch_Ex>();
				}

			}
		}


		private bool _p_SavingWhere;
		[System.Xml.Serialization.XmlIgnore]
		public bool _SavingWhere {
			get {
				return _p_SavingWhere;
			}
			set
			{
				_p_SavingWhere = value;
				this.SendPropertyChanged("_SavingWhere");
			}
		}
		/// <summary>
		/// Picks the branches whose edited flag differs from the loaded one. Newly checked IDs go
		/// to Addnew and unchecked ones to DeleteRem. The service is called only when there is a
		/// change, and its result is returned. No change returns true; any exception returns false.
		/// </summary>
		public bool SaveWhere()
		{
			try {
				List<Branch_Ex> Stores = this._Branches.FindAll(i => i._IsStoreHoursSelected != i._IsStoreHoursSelectedNew);
				List<string> Addnew = new List<string>();
				List<string> DeleteRem = new List<string>();
				foreach (Branch_Ex Store in Stores)
				{
					if (Store._IsStoreHoursSelectedNew)
						Addnew.Add(Store._ID.ToString());
					else
						DeleteRem.Add(Store._ID.ToString());
				}
				if (Addnew.Count > 0 || DeleteRem.Count > 0)
				{
					MyServices.MyServices srv = new MyServices.MyServices();
					return srv.UpdateBranchStoreHours(Addnew.ToArray(), DeleteRem.ToArray(), this._ID.ToString(), this._Environment);
				}

				return true;
			} catch {
				return false;
			}
		}

		private bool _p_CancelingWhereChanges;
		[System.Xml.Serialization.XmlIgnore]
		public bool _CancelingWhereChanges {
			get {
				return _p_CancelingWhereChanges;
			}
			set
			{
				_p_CancelingWhereChanges = value;
				this.SendPropertyChanged("_CancelingWhereChanges");
			}
		}
		/// <summary>
		/// Reloads the assignments synchronously. The _WhereList setter then resets every branch's
		/// flags to the database state.
		/// </summary>
		public bool CancelWhereChanges()
		{
			try
			{

				this._WhereList = BranchStoreHours_Ex.FindBySchedule(SqlFactory, this._ID.Value);				

				return true;
			}
			catch
			{
				return false;
			}
		}

		private bool _p_AllStoresChecked;
		[System.Xml.Serialization.XmlIgnore]
		public bool _AllStoresChecked {
			get {
				return this._p_AllStoresChecked;
			}
			set {
				this._p_AllStoresChecked = value;
				this.SendPropertyChanged("_AllStoresChecked");
			}
		}

		#endregion

		#region _Deleting

		private bool _p_Deleting;
		[System.Xml.Serialization.XmlIgnore]
		public bool _Deleting {
			get {
				return _p_Deleting;
			}
			set
			{
				_p_Deleting = value;
				this.SendPropertyChanged("_Deleting");
			}
		}

		#endregion
	}
}
