/*
 * Prepares the dashboard's selected questionnaire with copies of the workspace's devices, branches
 * and group lists, and announces store-search changes.
 */
using System;
using System.Windows;

namespace BririLor
{
	public partial class Workspace
	{
		public Questionnarie_Ex _DashboardSelectedQuestionnarie
		{
			get
			{
				return _p_DashboardSelectedQuestionnarie;
			}
			set
			{
				_p_DashboardSelectedQuestionnarie = value;
				// Each list is copied, so the edits below leave the workspace lists unchanged. The
				// first entry of each group list is dropped and replaced by a fresh 'None' group
				// with a new ID and no items, so _DeviceGroups and _StoreGroups must each hold at
				// least one entry or RemoveAt throws.
				if (_p_DashboardSelectedQuestionnarie != null)
				{
					_p_DashboardSelectedQuestionnarie._Devices = new System.Collections.ObjectModel.ObservableCollection<Device_Ex>(this._Devices);
					_p_DashboardSelectedQuestionnarie._Branches = new System.Collections.ObjectModel.ObservableCollection<Branch_Ex>(this._Branches);
					_p_DashboardSelectedQuestionnarie._DeviceGroups = new System.Collections.ObjectModel.ObservableCollection<PmGroup_Ex>( _DeviceGroups );
					_p_DashboardSelectedQuestionnarie._DeviceGroups.RemoveAt( 0 );
					PmGroup_Ex newGroup = new PmGroup_Ex( );
					newGroup._ID = Guid.NewGuid( );
					newGroup._CountryID = this._SelectedCountry._ID;
					newGroup._MyItems = new System.Collections.ObjectModel.ObservableCollection<GroupItem_Ex>( );
					newGroup._Type = "Device";
					newGroup._Name = "None";
					_p_DashboardSelectedQuestionnarie._DeviceGroups.Insert( 0, newGroup );

					_p_DashboardSelectedQuestionnarie._StoreGroups = new System.Collections.ObjectModel.ObservableCollection<PmGroup_Ex>( _StoreGroups );
					_p_DashboardSelectedQuestionnarie._StoreGroups.RemoveAt( 0 );
					PmGroup_Ex newGroup2 = new PmGroup_Ex( );
					newGroup2._ID = Guid.NewGuid( );
					newGroup2._CountryID = this._SelectedCountry._ID;
					newGroup2._MyItems = new System.Collections.ObjectModel.ObservableCollection<GroupItem_Ex>( );
					newGroup2._Type = "Store";
					newGroup2._Name = "None";
					_p_DashboardSelectedQuestionnarie._StoreGroups.Insert( 0, newGroup2 );  
				}
				SendPropertyChanged( "_DashboardSelectedQuestionnarie" );
			}
		}
		public string _SearchDashboardStoreText
		{
			get
			{
				return _p_SearchDashboardStoreText;
			}
			set
			{
				_p_SearchDashboardStoreText = value;
				// Only _StoreMonitorBranches is notified; the search text itself raises no change
				// notice.
				SendPropertyChanged("_StoreMonitorBranches");
			}
		}
	}
}
