/*
 * License_Ex extends License with database lookups of license rows and a lazily loaded
 * subscription. Each static finder builds a throwaway instance, gives it the ISqlFactory and the
 * key value, then passes a SELECT text, a matching BuildParams method and ReadReader_ALL to the
 * base SelectList or SelectSingleRow. ReadReader_ALL reads columns by position, so every SELECT
 * must return ID, UserID, StartTime, FinishTime and SubscriptionID in that order. Update and
 * Delete pass the pk clause to the base methods and raise optional events before and after.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
namespace BririLor
{
	[Serializable]
	public class License_Ex : License
	{
		/// <summary>
		/// Cache behind _MySubscription; null until the first lookup that finds a row.
		/// </summary>
		private SubscriptionType_Ex _p_MySubscritpion;

		public SubscriptionType_Ex _MySubscription
		{
			get
			{
				// The lookup runs only while the cache is empty and _SubscriptionID has a value;
				// if Find returns null the query is repeated on the next read, and with no
				// _SubscriptionID the getter returns null.
				if ((_p_MySubscritpion == null)  && _SubscriptionID != null)
				{
                    _p_MySubscritpion = SubscriptionType_Ex.Find(SqlFactory, (Guid)_SubscriptionID);
				}
				
				return _p_MySubscritpion;
			}
			set { _p_MySubscritpion = value; }
		}

        string _p_SubscriptionType;
        [XmlIgnore]
        public string _SubscriptionType
        {
            get
            {
				// The getter recomputes the value on every read, so a value given to the setter is
				// replaced by the subscription's _Type, or by an empty string when there is no
				// subscription, the next time it is read.
				if (_MySubscription != null)
				{
					_p_SubscriptionType = _MySubscription._Type;
				}
				else
				{
					_p_SubscriptionType = "";
				}
				return _p_SubscriptionType;
            }

            set
            {
                _p_SubscriptionType = value;
                SendPropertyChanged("_SubscriptionType");
            }
        }

        public override object RowID { get { return _ID; } }

		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}

		/// <summary>
		/// Hides the base FindAll with a typed version; BuildParams_ returns an empty list because
		/// SelectAll has no placeholders.
		/// </summary>
		public static new List<License_Ex> FindAll(ISqlFactory sf)
		{
			License_Ex item = new License_Ex();
			item.SqlFactory = sf;
			List<License_Ex> results = item.SelectList<License_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
			return results;

		}

		/// <summary>
		/// Same column positions as ReadReader_ALL, taken from a DataRow instead of a live reader.
		/// </summary>
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			(item as License_Ex)._ID = (Nullable<Guid>)PersistentObject.GetRowValue(row, 0);
			(item as License_Ex)._UserID = (Nullable<Guid>)PersistentObject.GetRowValue(row, 1);
			(item as License_Ex)._StartTime = (Nullable<DateTime>)PersistentObject.GetRowValue(row, 2);
			(item as License_Ex)._FinishTime = (Nullable<DateTime>)PersistentObject.GetRowValue(row, 3);
            (item as License_Ex)._SubscriptionID = (Nullable<Guid>)PersistentObject.GetRowValue(row, 4);
        }

		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			(item as License_Ex)._ID = (Nullable<Guid>)reader.GetField(0);
			(item as License_Ex)._UserID = (Nullable<Guid>)reader.GetField(1);
			(item as License_Ex)._StartTime = (Nullable<DateTime>)reader.GetField(2);
			(item as License_Ex)._FinishTime = (Nullable<DateTime>)reader.GetField(3);
            (item as License_Ex)._SubscriptionID = (Nullable<Guid>)reader.GetField(4);
        }

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
		}

		public static License_Ex Find(ISqlFactory sf, System.Guid id)
		{
			License_Ex item = new License_Ex();
			item.SqlFactory = sf;
			item._ID = id;
			License_Ex results = item.SelectSingleRow<License_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
			return results;
		}

		public virtual void UpdateParams__UserID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@UserID", _UserID);
		}

		/// <summary>
		/// Looks up by UserID rather than by the primary key, and goes through SelectSingleRow, so
		/// it yields one License_Ex per call.
		/// </summary>
		public static License_Ex FindByUser(ISqlFactory sf, System.Guid userid)
		{
			License_Ex item = new License_Ex();
			item.SqlFactory = sf;
            item._UserID = userid;
			License_Ex results = item.SelectSingleRow<License_Ex>(SelectBy_UserID, item.BuildParams__UserID, ReadReader_ALL);
			return results;
		}


		public virtual List<System.Data.IDbDataParameter> BuildParams_()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			return paramlist;
		}

		public virtual List<System.Data.IDbDataParameter> BuildParams__ID()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			// The parameter name must match the @ID placeholder in SelectBy_ID and pk.
			System.Data.IDbDataParameter paramID = this.SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(paramID, _ID);
			paramlist.Add(paramID);
			return paramlist;
		}

		public virtual List<System.Data.IDbDataParameter> BuildParams__UserID()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			System.Data.IDbDataParameter paramID = this.SqlFactory.CreateParam("@UserID", System.Data.SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(paramID, _UserID);
			paramlist.Add(paramID);
			return paramlist;
		}


		/// <summary>
		/// On_Updating fires before the database write and On_Updated after it; if the base Update
		/// throws, On_Updated is not raised. Events with no subscribers are skipped.
		/// </summary>
		public override int Update()
		{
			if ((On_Updating != null))
			{
				this.On_Updating();
			}

			int rowsaffected = base.Update(null, pk);
			if ((On_Updated != null))
			{
				this.On_Updated();
			}

			return rowsaffected;
		}

		public override int Delete()
		{
			if ((On_Deleting != null))
			{
				this.On_Deleting();
			}

			int rowsaffected = base.Delete(pk);
			if ((On_Deleted != null))
			{
				this.On_Deleted();
			}

			return rowsaffected;
		}

		public event UpdateNotification On_Updating;

		public event UpdateNotification On_Updated;

		public event UpdateNotification On_Deleting;

		public event UpdateNotification On_Deleted;

		private static string SelectAll = "Select License.ID, License.UserID, License.StartTime, License.FinishTime, License.SubscriptionID from License ";

		private static string SelectBy_ID = "Select License.ID, License.UserID, License.StartTime, License.FinishTime, License.SubscriptionID from License where ID = @ID ";

		/// <summary>
		/// Unlike the other SELECTs this one uses *, so ReadReader_ALL's positions rely on the
		/// License table's own column order.
		/// </summary>
		private static string SelectBy_UserID = "Select * from License Where UserID=@UserID";

		private static string pk = "ID = @ID ";

	}
}
