/*
 * Maps rows of the ProofOfPlay table onto ProofOfPlay_Ex objects. The class has no single ID
 * column: a row is identified by StoreID, DeviceID, Date, Time and Name together. Those five
 * columns appear in the keyed select, in its parameter builder and in the pk predicate that Update
 * and Delete use. Find fills all five on a throwaway instance before the select, because the bound
 * BuildParams delegate reads them from that instance. The store and device name and code
 * properties are display values that no query here loads.
 */
using System;
using System.Collections.Generic;
using PersistentLib;
using System.Data;
using System.Xml.Serialization;

namespace BririLor
{
	[Serializable()]
	public class ProofOfPlay_Ex : ProofOfPlay
	{
		#region constructor



		#endregion




		#region public

		/// <summary>
		/// Backing fields for the XmlIgnore display properties. They stay null unless a caller
		/// assigns them, since the finders only fill the table columns.
		/// </summary>
		private string _p_StoreName;
		private string _p_StoreCode;
		private string _p_DeviceName;
		private string _p_DeviceCode;
		#endregion

		#region event
		/// <summary>
		/// Raised with no arguments around Update and Delete, each behind a null check so a call
		/// with no subscribers still works.
		/// </summary>
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		#endregion


		#region SELECT [].[proofofplay_Ex]

		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{ }



		/// <summary>
		/// The column order fixes ordinals 0 to 6 for ReadReader_ALL and ParseRow_ALL, so any
		/// change here must be mirrored in both.
		/// </summary>
		static string SelectAll = "Select ProofOfPlay.StoreID, ProofOfPlay.DeviceID, ProofOfPlay.Date, ProofOfPlay.Time, ProofOfPlay.Name, ProofOfPlay.CompanyID, ProofOfPlay.Count from ProofOfPlay ";

		public static List<ProofOfPlay_Ex> FindAll(ISqlFactory sf)
		{
			ProofOfPlay_Ex _this = new ProofOfPlay_Ex();
			_this.SqlFactory = sf;
			List<ProofOfPlay_Ex> ls = _this.SelectList<ProofOfPlay_Ex>(SelectAll, new ParamsBuilder(_this.BuildParams_), new ReaderHandler(ReadReader_ALL));
			return ls;
		}
		static void ParseRow_ALL(PersistentObject item, DataRow row)
		{

			((ProofOfPlay_Ex)item)._StoreID = (Guid?)PersistentObject.GetRowValue(row, 0);
			((ProofOfPlay_Ex)item)._DeviceID = (Guid?)PersistentObject.GetRowValue(row, 1);
			((ProofOfPlay_Ex)item)._Date = (DateTime?)PersistentObject.GetRowValue(row, 2);
			((ProofOfPlay_Ex)item)._Time = (TimeSpan?)PersistentObject.GetRowValue(row, 3);
			((ProofOfPlay_Ex)item)._Name = (string)PersistentObject.GetRowValue(row, 4);
			((ProofOfPlay_Ex)item)._CompanyID = (Guid?)PersistentObject.GetRowValue(row, 5);
			((ProofOfPlay_Ex)item)._Count = (int?)PersistentObject.GetRowValue(row, 6);

		}
		/// <summary>
		/// Time is unboxed as TimeSpan? and Count as int?. The column types must return exactly
		/// those boxed types, or the unboxing cast throws InvalidCastException.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((ProofOfPlay_Ex)item)._StoreID = (Guid?)reader.GetField(0);
			((ProofOfPlay_Ex)item)._DeviceID = (Guid?)reader.GetField(1);
			((ProofOfPlay_Ex)item)._Date = (DateTime?)reader.GetField(2);
			((ProofOfPlay_Ex)item)._Time = (TimeSpan?)reader.GetField(3);
			((ProofOfPlay_Ex)item)._Name = (string)reader.GetField(4);
			((ProofOfPlay_Ex)item)._CompanyID = (Guid?)reader.GetField(5);
			((ProofOfPlay_Ex)item)._Count = (int?)reader.GetField(6);

		}



		#endregion
		#region SELECT [].[proofofplay_Ex] BY StoreID_DeviceID_Date_Time_Name

		/// <summary>
		/// Keeps the five key parameter names in step with the placeholders in the keyed select and
		/// in pk.
		/// </summary>
		public virtual void UpdateParams__StoreID_DeviceID_Date_Time_Name(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@StoreID", _StoreID);
			PersistentObject.SetParameterValue(paramlist, "@DeviceID", _DeviceID);
			PersistentObject.SetParameterValue(paramlist, "@Date", _Date);
			PersistentObject.SetParameterValue(paramlist, "@Time", _Time);
			PersistentObject.SetParameterValue(paramlist, "@Name", _Name);

		}

		/// <summary>
		/// All five conditions are exact equality. A Date value carrying a time part, or a Time
		/// differing by a fraction, matches no row.
		/// </summary>
		static string SelectBy_StoreID_DeviceID_Date_Time_Name = "Select ProofOfPlay.StoreID, ProofOfPlay.DeviceID, ProofOfPlay.Date, ProofOfPlay.Time, ProofOfPlay.Name, ProofOfPlay.CompanyID, ProofOfPlay.Count from ProofOfPlay where StoreID = @StoreID  and DeviceID = @DeviceID  and Date = @Date  and Time = @Time  and Name = @Name ";

		/// <summary>
		/// For example, Find(sf, s, d, date, time, "ad") sets the five key fields and selects the
		/// matching row. CompanyID and Count are only known from the result.
		/// </summary>
		public static ProofOfPlay_Ex Find(ISqlFactory sf, Guid storeid, Guid deviceid, DateTime date, TimeSpan time, string name)
		{
			ProofOfPlay_Ex _this = new ProofOfPlay_Ex();
			_this.SqlFactory = sf;
			_this._StoreID = storeid;
			_this._DeviceID = deviceid;
			_this._Date = date;
			_this._Time = time;
			_this._Name = name;
			ProofOfPlay_Ex row = _this.SelectSingleRow<ProofOfPlay_Ex>(SelectBy_StoreID_DeviceID_Date_Time_Name, new ParamsBuilder(_this.BuildParams__StoreID_DeviceID_Date_Time_Name), new ReaderHandler(ReadReader_ALL));
			return row;
		}
		#endregion

		#region construct params
		
		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> alist = new List<IDbDataParameter>();
			return alist;
		}
		/// <summary>
		/// Each key gets its own typed parameter: the ids as UniqueIdentifier, Date as DateTime,
		/// Time as Time and Name as NVarChar. Values are read from the instance fields when the
		/// list is built.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__StoreID_DeviceID_Date_Time_Name()
		{
			List<IDbDataParameter> alist = new List<IDbDataParameter>();
			IDbDataParameter param__StoreID = this.SqlFactory.CreateParam("@StoreID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__StoreID, _StoreID);
			alist.Add(param__StoreID);

			IDbDataParameter param__DeviceID = this.SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__DeviceID, _DeviceID);
			alist.Add(param__DeviceID);

			IDbDataParameter param__Date = this.SqlFactory.CreateParam("@Date", SqlDbType.DateTime);
			SetParameterValue(param__Date, _Date);
			alist.Add(param__Date);

			IDbDataParameter param__Time = this.SqlFactory.CreateParam("@Time", SqlDbType.Time);
			SetParameterValue(param__Time, _Time);
			alist.Add(param__Time);

			IDbDataParameter param__Name = this.SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			SetParameterValue(param__Name, _Name);
			alist.Add(param__Name);

			return alist;
		}

		#endregion

		#region UPDATE

		/// <summary>
		/// Composite WHERE predicate for Update and Delete. All five fields must hold the row's
		/// values at the time of the call.
		/// </summary>
		static string pk = "StoreID = @StoreID  and DeviceID = @DeviceID  and Date = @Date  and Time = @Time  and Name = @Name ";
		/// <summary>
		/// Raises On_Updating, runs the base Update against the composite key, raises On_Updated,
		/// and returns the base result. A throw from the base skips the after-event.
		/// </summary>
		public override int Update()
		{
			if (On_Updating != null) { On_Updating(); }
			int rtn = Update(null, pk);
			if (On_Updated != null) { On_Updated(); }
			return rtn;
		}
		#endregion
		#region DELETE
		/// <summary>
		/// Same before, call, after sequence as Update, but deleting by the composite key.
		/// </summary>
		public override int Delete()
		{
			if (On_Deleting != null) { On_Deleting(); }
			int rtn = Delete(pk);
			if (On_Deleted != null) { On_Deleted(); }
			return rtn;
		}
		#endregion


		#region StoreName
		/// <summary>
		/// Excluded from XmlSerializer output. Assigning it raises a change notification named
		/// after the property.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string _StoreName
		{
			get
			{
				return _p_StoreName;
			}
			set
			{
				_p_StoreName = value;
				SendPropertyChanged("_StoreName");
			}
		}
		#endregion
		#region StoreCode
		[System.Xml.Serialization.XmlIgnore()]
		public string _StoreCode
		{
			get
			{
				return _p_StoreCode;
			}
			set
			{
				_p_StoreCode = value;
				SendPropertyChanged("_StoreCode");
			}
		}
		#endregion
		#region DeviceName
		[System.Xml.Serialization.XmlIgnore()]
		public string _DeviceName
		{
			get
			{
				return _p_DeviceName;
			}
			set
			{
				_p_DeviceName = value;
				SendPropertyChanged("_DeviceName");
			}
		}
		#endregion
		#region DeviceCode
		[System.Xml.Serialization.XmlIgnore()]
		public string _DeviceCode
		{
			get
			{
				return _p_DeviceCode;
			}
			set
			{
				_p_DeviceCode = value;
				SendPropertyChanged("_DeviceCode");
			}
		}
		#endregion
	}
}
