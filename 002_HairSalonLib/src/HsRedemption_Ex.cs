/*
 * Extends the redemption record with three extra strings, _UserMobile, _StoreName and _RewardName,
 * and supplies two lookups, all rows or one by ID. Both lookups read seven columns by ordinal
 * through ReadReader_ALL. The three strings are filled only by the by-name ParseRow and ReadReader
 * overrides, so these lookups return them unset. Update and Delete raise before and after events
 * around the base calls, which are keyed on the ID condition in pk.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Data.SqlClient;
using PersistentLib;
namespace HairSalonLib
{
	[Serializable]
	public class HsRedemption_Ex : HsRedemption 
	{
		/// <summary>
		/// Backing fields for the three extra strings; neither SelectAll nor SelectBy_ID returns a
		/// column for them.
		/// </summary>
		protected string _p_usermobile;
		protected string _p_storename;
		protected string _p_rewardname;

		public virtual string _UserMobile
		{
			get { return _p_usermobile; }
			set
			{
				// The changing notice carries the new value while the field still holds the old
				// one; the other two setters follow the same order.
				SendPropertyChanging("_UserMobile", value);
				_p_usermobile = value;
				SendPropertyChanged("_UserMobile");
			}
		}

		public virtual string _StoreName
		{
			get { return _p_storename; }
			set
			{
				SendPropertyChanging("_StoreName", value);
				_p_storename = value;
				SendPropertyChanged("_StoreName");
			}
		}

		public virtual string _RewardName
		{
			get { return _p_rewardname; }
			set
			{
				SendPropertyChanging("_RewardName", value);
				_p_rewardname = value;
				SendPropertyChanged("_RewardName");
			}
		}

		public override Object RowID { get { return _ID; } }

		#region Notifications
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		#endregion
		public virtual void UpdateParams_(SqlParamDictionary paramlist) {}
		public static List<HsRedemption_Ex> FindAll(ISqlFactory sf)
		{
		 HsRedemption_Ex bo = new HsRedemption_Ex(); bo.SqlFactory = sf;
		 // BuildParams_ returns an empty list, so SelectAll runs with no parameters.
		 return bo.SelectList<HsRedemption_Ex>(SelectAll, bo.BuildParams_, ReadReader_ALL); 		}
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((HsRedemption_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((HsRedemption_Ex)item)._CompanyID = (Guid?)GetRowValue(row, 1);
			((HsRedemption_Ex)item)._HsUserID = (Guid?)GetRowValue(row, 2);
			((HsRedemption_Ex)item)._BranchID = (Guid?)GetRowValue(row, 3);
			((HsRedemption_Ex)item)._HsRewardID = (Guid?)GetRowValue(row, 4);
			((HsRedemption_Ex)item)._Timestamp = (DateTime?)GetRowValue(row, 5);
			((HsRedemption_Ex)item)._Points = (int?)GetRowValue(row, 6);
		}

		/// <summary>
		/// Reads ID, CompanyID, HsUserID, BranchID, HsRewardID, Timestamp and Points by position,
		/// matching the column lists of SelectAll and SelectBy_ID. Reordering either query shifts
		/// every cast.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((HsRedemption_Ex)item)._ID = (Guid?)reader.GetField(0);
			((HsRedemption_Ex)item)._CompanyID = (Guid?)reader.GetField(1);
			((HsRedemption_Ex)item)._HsUserID = (Guid?)reader.GetField(2);
			((HsRedemption_Ex)item)._BranchID = (Guid?)reader.GetField(3);
			((HsRedemption_Ex)item)._HsRewardID = (Guid?)reader.GetField(4);
			((HsRedemption_Ex)item)._Timestamp = (DateTime?)reader.GetField(5);
			((HsRedemption_Ex)item)._Points = (int?)reader.GetField(6);
		}
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist) { SetParameterValue(paramlist, "@ID", _ID); }
		public static HsRedemption_Ex Find(ISqlFactory sf, Guid id)
		{
		 HsRedemption_Ex bo = new HsRedemption_Ex(); bo.SqlFactory = sf;
		 // _ID must be set before the select because BuildParams__ID reads it back from this
		 // instance.
		 bo._ID = id; 		 return bo.SelectSingleRow<HsRedemption_Ex>(SelectBy_ID, bo.BuildParams__ID, ReadReader_ALL);  		}
		private static string SelectAll = "Select HsRedemption.ID, HsRedemption.CompanyID, HsRedemption.HsUserID, HsRedemption.BranchID, HsRedemption.HsRewardID, HsRedemption.Timestamp, HsRedemption.Points from HsRedemption ";
		private static string SelectBy_ID = "Select HsRedemption.ID, HsRedemption.CompanyID, HsRedemption.HsUserID, HsRedemption.BranchID, HsRedemption.HsRewardID, HsRedemption.Timestamp, HsRedemption.Points from HsRedemption where ID = @ID ";
		private static string pk = "ID = @ID ";
		public override void 
BuildDataParams() 
{
base.BuildDataParams();
IDbDataParameter p;
// Each extra string gets an NVarChar parameter whose SourceColumn names the matching column, added
// after the base parameters.
p = SqlFactory.CreateParam("@UserMobile", SqlDbType.NVarChar);
p.SourceColumn = "UserMobile"; DataParams.Add("@UserMobile", p);
p = SqlFactory.CreateParam("@StoreName", SqlDbType.NVarChar);
p.SourceColumn = "StoreName"; DataParams.Add("@StoreName", p);
p = SqlFactory.CreateParam("@RewardName", SqlDbType.NVarChar);
p.SourceColumn = "RewardName"; DataParams.Add("@RewardName", p);}
		public override void 
UpdateDataParameters(SqlParamDictionary paramlist) 
{
base.UpdateDataParameters(paramlist);
// Values go into the entries BuildDataParams registered under the same names, after the base
// fields are written.
SetParameterValue(paramlist, "@UserMobile", _UserMobile);
SetParameterValue(paramlist, "@StoreName", _StoreName);
SetParameterValue(paramlist, "@RewardName", _RewardName);}
		public override void
ParseRow(DataRow row)
{
	base.ParseRow(row);
	// Looks the extra columns up by name, after the base class fills the shared fields.
	_UserMobile = (System.String)GetRowValue(row, "UserMobile");
	_StoreName = (System.String)GetRowValue(row, "StoreName");
	_RewardName = (System.String)GetRowValue(row, "RewardName");
}
		public override void 
ReadReader(PersistentObject item, ReaderWrapper reader) 
{
base.ReadReader(item, reader);
((HsRedemption_Ex)item)._UserMobile = (System.String)reader.GetField("USERMOBILE");
((HsRedemption_Ex)item)._StoreName = (System.String)reader.GetField("STORENAME");
((HsRedemption_Ex)item)._RewardName = (System.String)reader.GetField("REWARDNAME");}
		#region Parameter Builders
		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			return param;
		} 
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			// The local variable shadows the _ID property, hence this._ID for the value.
			IDbDataParameter _ID = SqlFactory.CreateParam("@ID",SqlDbType.UniqueIdentifier); SetParameterValue(_ID, this._ID);
			param.Add(_ID);
			return param;
		} 
#endregion
#region method overrides
        public override int Update()
        {
        	// Updating fires before the base update against pk and Updated after it; an exception
        	// from the base call skips Updated, and the base return value passes through.
        	if (On_Updating != null) On_Updating();
            int i = Update(null, pk);
			if (On_Updated != null) On_Updated();
			return i;
        }
        
        
        public override int Delete()
        {
        	// Handlers attached to Deleting run before the row is removed, and Deleted runs only
        	// once the base delete returns.
        	if (On_Deleting != null) On_Deleting();
            int i = Delete(pk);
			if (On_Deleted != null) On_Deleted();
			return i;
        }
#endregion
	}
}
