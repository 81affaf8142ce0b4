/*
 * Maps one row of the CampaignDay table to an object holding six nullable values: two GUIDs, a
 * byte, a string of up to ten characters and two flags. Rows come in through ParseRow (from a
 * DataRow) or ReadReader (from a reader). They go out through ToRow, or through BuildDataParams
 * followed by UpdateDataParameters, which fill the named parameters used by the insert and update
 * SQL. Every property setter sends a report before and after storing its value, so the Copy paths
 * that use setters send those reports while InternalCopy does not. CampaignDay_Base keeps the same
 * values and the same copy and compare logic, with no table or SQL mapping.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Reflection;

using PersistentLib;

// This is a class used to store objects from the database

namespace BririLor
{
	[Serializable()]
	[TableAttribute("CampaignDay")]
	public class CampaignDay : PersistentTable, ICampaignDay
	{
		/// <summary>
		/// Members list the six columns in the same order as the properties and the SQL below.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CampaignID,
			_Day,
			_Name,
			_Active,
			_AllDay,
		}

		/// <summary>
		/// Parameter names here must match the keys added in BuildDataParams and set in
		/// UpdateDataParameters, so renaming a column means changing all three places along with
		/// the Column and Parameter attributes.
		/// </summary>
		protected static string DefaultInsertQuery = @"Insert into CampaignDay (
			ID,
			CampaignID,
			Day,
			Name,
			Active,
			AllDay)
			Values (
			@ID,
			@CampaignID,
			@Day,
			@Name,
			@Active,
			@AllDay
			)";
		protected static string DefaultUpdateSetQuery = @"
			ID = @ID,
			CampaignID = @CampaignID,
			Day = @Day,
			Name = @Name,
			Active = @Active,
			AllDay = @AllDay";
	
		/// <summary>
		/// Backing fields start null, so a new object reads as all-null until a setter, a copy or a
		/// parse fills it.
		/// </summary>
		protected Guid? _p_id = null;
		protected Guid? _p_campaignid = null;
		protected byte? _p_day = null;
		protected String _p_name = null;
		protected bool? _p_active = null;
		protected bool? _p_allday = null;

		[Column("ID", typeof(Guid?), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get { return _p_id; }
			set { SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}	
		[Column("CampaignID", typeof(Guid?), false)]
		[Parameter("@CampaignID", SqlDbType.UniqueIdentifier, "CampaignID")]
		public virtual Guid? _CampaignID
		{
			get { return _p_campaignid; }
			set { SendPropertyChanging("_CampaignID", value);
				_p_campaignid = value;
				SendPropertyChanged("_CampaignID");
			}
		}	
		/// <summary>
		/// TinyInt and byte both hold 0 to 255, so no day value outside that range can be stored.
		/// </summary>
		[Column("Day", typeof(byte?), false)]
		[Parameter("@Day", SqlDbType.TinyInt, "Day")]
		public virtual byte? _Day
		{
			get { return _p_day; }
			set { SendPropertyChanging("_Day", value);
				_p_day = value;
				SendPropertyChanged("_Day");
			}
		}	
		[Column("Name", typeof(String), 10)]
		[Parameter("@Name", SqlDbType.NVarChar, 10, "Name")]
		public virtual String _Name
		{
			get { return _p_name; }
			set { SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}	
		[Column("Active", typeof(bool?), false)]
		[Parameter("@Active", SqlDbType.Bit, "Active")]
		public virtual bool? _Active
		{
			get { return _p_active; }
			set { SendPropertyChanging("_Active", value);
				_p_active = value;
				SendPropertyChanged("_Active");
			}
		}	
		[Column("AllDay", typeof(bool?), false)]
		[Parameter("@AllDay", SqlDbType.Bit, "AllDay")]
		public virtual bool? _AllDay
		{
			get { return _p_allday; }
			set { SendPropertyChanging("_AllDay", value);
				_p_allday = value;
				SendPropertyChanged("_AllDay");
			}
		}	


#region Persistent Overrides

		public override string PhysicalTableName { get { return "CampaignDay"; } }
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		/// <summary>
		/// Writes the backing fields directly and skips the setters, so no change reports are sent;
		/// a null source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(CampaignDay existingobject)
		{
			if (null == existingobject) return;
			
			_p_id = existingobject._p_id;
			_p_campaignid = existingobject._p_campaignid;
			_p_day = existingobject._p_day;
			_p_name = existingobject._p_name;
			_p_active = existingobject._p_active;
			_p_allday = existingobject._p_allday;
		}

		/// <summary>
		/// Goes through each setter, so six changing and changed report pairs are sent even when a
		/// value is the same; a null source does nothing.
		/// </summary>
		public virtual void Copy(ICampaignDay existingobject)
		{
			if (null == existingobject) return;
			
			this._ID = existingobject._ID;
			this._CampaignID = existingobject._CampaignID;
			this._Day = existingobject._Day;
			this._Name = existingobject._Name;
			this._Active = existingobject._Active;
			this._AllDay = existingobject._AllDay;
		}
			
		/// <summary>
		/// Uses lifted != on the nullables, so two nulls count as equal while null against a value
		/// does not, and Name compares by string content. A null argument gives false, and the
		/// first differing value ends the check.
		/// </summary>
		public virtual bool IsEqual(ICampaignDay existingobject)
		{
			if (null == existingobject) return false;
			
			if (_ID != existingobject._ID) return false;
			if (_CampaignID != existingobject._CampaignID) return false;
			if (_Day != existingobject._Day) return false;
			if (_Name != existingobject._Name) return false;
			if (_Active != existingobject._Active) return false;
			if (_AllDay != existingobject._AllDay) return false;
			return true;
		}
		
		/// <summary>
		/// Each cast unboxes the returned object, so a null result stays null, while a boxed value
		/// of another type, for example an int for Day, throws InvalidCastException.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (Guid?)PersistentObject.GetRowValue(row, "ID");
			_CampaignID = (Guid?)PersistentObject.GetRowValue(row, "CampaignID");
			_Day = (byte?)PersistentObject.GetRowValue(row, "Day");
			_Name = (String)PersistentObject.GetRowValue(row, "Name");
			_Active = (bool?)PersistentObject.GetRowValue(row, "Active");
			_AllDay = (bool?)PersistentObject.GetRowValue(row, "AllDay");
		}
		
		/// <summary>
		/// Writes into the item argument rather than this, and passing anything that is not a
		/// CampaignDay throws on the cast; column names are given in upper case here.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((CampaignDay)item)._ID = (Guid?)reader.GetField("ID");
			((CampaignDay)item)._CampaignID = (Guid?)reader.GetField("CAMPAIGNID");
			((CampaignDay)item)._Day = (byte?)reader.GetField("DAY");
			((CampaignDay)item)._Name = (String)reader.GetField("NAME");
			((CampaignDay)item)._Active = (bool?)reader.GetField("ACTIVE");
			((CampaignDay)item)._AllDay = (bool?)reader.GetField("ALLDAY");
		}

		/// <summary>
		/// The six writes sit between the BeforeToRow and AfterToRow hooks, and the same row
		/// instance that was passed in is returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			
			PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentObject.SetRowValue(row, "CampaignID", _CampaignID);
			PersistentObject.SetRowValue(row, "Day", _Day);
			PersistentObject.SetRowValue(row, "Name", _Name);
			PersistentObject.SetRowValue(row, "Active", _Active);
			PersistentObject.SetRowValue(row, "AllDay", _AllDay);

			AfterToRow(row);
            return row;
        }
		
		/// <summary>
		/// Replaces DataParams with a new dictionary on each call, so any values set earlier by
		/// UpdateDataParameters are lost and must be set again.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();

			IDbDataParameter idparam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			idparam.SourceColumn = "ID";
			DataParams.Add("@ID", idparam);
			IDbDataParameter campaignidparam = SqlFactory.CreateParam("@CampaignID", SqlDbType.UniqueIdentifier);
			campaignidparam.SourceColumn = "CampaignID";
			DataParams.Add("@CampaignID", campaignidparam);
			IDbDataParameter dayparam = SqlFactory.CreateParam("@Day", SqlDbType.TinyInt);
			dayparam.SourceColumn = "Day";
			DataParams.Add("@Day", dayparam);
			IDbDataParameter nameparam = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			nameparam.SourceColumn = "Name";
			DataParams.Add("@Name", nameparam);
			IDbDataParameter activeparam = SqlFactory.CreateParam("@Active", SqlDbType.Bit);
			activeparam.SourceColumn = "Active";
			DataParams.Add("@Active", activeparam);
			IDbDataParameter alldayparam = SqlFactory.CreateParam("@AllDay", SqlDbType.Bit);
			alldayparam.SourceColumn = "AllDay";
			DataParams.Add("@AllDay", alldayparam);
		}
		
		
		/// <summary>
		/// Fills values under the same keys BuildDataParams adds, but works on the list passed in,
		/// not on DataParams.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentObject.SetParameterValue(paramlist, "@CampaignID", _CampaignID);
			PersistentObject.SetParameterValue(paramlist, "@Day", _Day);
			PersistentObject.SetParameterValue(paramlist, "@Name", _Name);
			PersistentObject.SetParameterValue(paramlist, "@Active", _Active);
			PersistentObject.SetParameterValue(paramlist, "@AllDay", _AllDay);
		}
						
		/// <summary>
		/// This overload is chosen when the source is statically a CampaignDay; it runs
		/// InitializeObject on the source before copying the six values through the setters.
		/// </summary>
		public virtual void Copy(CampaignDay existingobject)
		{
			InitializeObject(existingobject);
			Copy((ICampaignDay)existingobject);
		}

		/// <summary>
		/// Because this is a CampaignDay, item.Copy(this) binds to Copy(CampaignDay) rather than to
		/// the interface overload.
		/// </summary>
		public virtual CampaignDay Copy()
		{
			CampaignDay item = new CampaignDay();
			item.Copy(this);
			return item;
		}

 		/// <summary>
 		/// Lets a subclass with a parameterless constructor receive the values through
 		/// Copy(CampaignDay), so only CampaignDay-level state is carried over.
 		/// </summary>
 		public virtual T Copy<T>()
 			where T : CampaignDay, new()
		{
			T item = new T();
			item.Copy(this);
			return item;
		}
			
 		private XmlSerializer GetXmlSerializer()
 		{
			return new XmlSerializer(typeof(CampaignDay));
 		}
 		
		/// <summary>
		/// A null argument copies nothing, and an object that does not implement ICampaignDay
		/// throws InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((ICampaignDay)existing);
		}
		
		/// <summary>
		/// InitializeObject runs here and again inside Copy(CampaignDay), both times with this as
		/// the source.
		/// </summary>
		public override PersistentObject GetCopy()
		{
 			CampaignDay item = new CampaignDay();
			item.InitializeObject(this);
			item.Copy(this);
			return item;
		}
		
		/// <summary>
		/// A null argument returns false through the interface overload, and an object that is not
		/// an ICampaignDay throws on the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((ICampaignDay)copy);
		}
		
#endregion
	}

	/// <summary>
	/// Holds the same six values as CampaignDay on a BaseTable, with no column attributes, SQL or
	/// row mapping; because Copy and IsEqual take ICampaignDay, values pass between the two classes
	/// in either direction.
	/// </summary>
	public class CampaignDay_Base : BaseTable, ICampaignDay
	{
		public enum Fields
		{
			_ID,
			_CampaignID,
			_Day,
			_Name,
			_Active,
			_AllDay,
		}
	
		protected Guid? _p_id = null;
		protected Guid? _p_campaignid = null;
		protected byte? _p_day = null;
		protected String _p_name = null;
		protected bool? _p_active = null;
		protected bool? _p_allday = null;

		public virtual Guid? _ID
		{
			get { return _p_id; }
			set { SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}	
		public virtual Guid? _CampaignID
		{
			get { return _p_campaignid; }
			set { SendPropertyChanging("_CampaignID", value);
				_p_campaignid = value;
				SendPropertyChanged("_CampaignID");
			}
		}	
		public virtual byte? _Day
		{
			get { return _p_day; }
			set { SendPropertyChanging("_Day", value);
				_p_day = value;
				SendPropertyChanged("_Day");
			}
		}	
		public virtual String _Name
		{
			get { return _p_name; }
			set { SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}	
		public virtual bool? _Active
		{
			get { return _p_active; }
			set { SendPropertyChanging("_Active", value);
				_p_active = value;
				SendPropertyChanged("_Active");
			}
		}	
		public virtual bool? _AllDay
		{
			get { return _p_allday; }
			set { SendPropertyChanging("_AllDay", value);
				_p_allday = value;
				SendPropertyChanged("_AllDay");
			}
		}	

		/// <summary>
		/// Accepts only CampaignDay_Base, so it cannot take fields from a CampaignDay, and like the
		/// other InternalCopy it sends no change reports.
		/// </summary>
		protected virtual void InternalCopy(CampaignDay_Base existingobject)
		{
			if (null == existingobject) return;
				
			_p_id = existingobject._p_id;
			_p_campaignid = existingobject._p_campaignid;
			_p_day = existingobject._p_day;
			_p_name = existingobject._p_name;
			_p_active = existingobject._p_active;
			_p_allday = existingobject._p_allday;
		}

		public virtual void Copy(ICampaignDay existingobject)
		{
			if (null == existingobject) return;
			
			this._ID = existingobject._ID;
			this._CampaignID = existingobject._CampaignID;
			this._Day = existingobject._Day;
			this._Name = existingobject._Name;
			this._Active = existingobject._Active;
			this._AllDay = existingobject._AllDay;
		}
			
		public virtual bool IsEqual(ICampaignDay existingobject)
		{
			if (null == existingobject) return false;
			
			if (_ID != existingobject._ID) return false;
			if (_CampaignID != existingobject._CampaignID) return false;
			if (_Day != existingobject._Day) return false;
			if (_Name != existingobject._Name) return false;
			if (_Active != existingobject._Active) return false;
			if (_AllDay != existingobject._AllDay) return false;
			return true;
		}
	}

}
