/*
 * Maps one row of the OverlayQr table onto an object derived from PersistentTable: identifier,
 * store, device, a token of up to 100 characters, campaign and two timestamps. Values come in from
 * a DataRow through ParseRow or from a ReaderWrapper through ReadReader, and go out through ToRow
 * or through SQL parameters. BuildDataParams creates one parameter per column keyed by its @ name,
 * UpdateDataParameters fills those values, and the insert and update texts refer to the same
 * names. Setters call SendPropertyChanging and SendPropertyChanged around each store, and the Copy
 * overloads and GetCopy duplicate instances for the PersistentObject contract.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using PersistentLib;
using System.Xml.Serialization; 
using Newtonsoft.Json;

namespace BririLor
{ 
	[Table("OverlayQr")]
	[Serializable()]
	public class OverlayQr : PersistentTable, IOverlayQr
	{
		#region Constructors		
		public OverlayQr(){}	
		#endregion
									
		#region Static default query string	
		/// <summary>
		/// The column list and the @ list are in the same order, and each @ name matches a key
		/// added in BuildDataParams.
		/// </summary>
		protected static string DefaultInsertQuery =  "Insert into OverlayQr" + 
			" (" +
					" ID, StoreID, DeviceID, Token, CampaignID, Created, FirstScan" + 
			") Values (" +
					" @ID, @StoreID, @DeviceID, @Token, @CampaignID, @Created, @FirstScan " + 
				")";
				
		/// <summary>
		/// Holds only the SET part of an update; every column, ID included, is assigned from the
		/// parameter of the same name.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, StoreID = @StoreID, DeviceID = @DeviceID, Token = @Token, CampaignID = @CampaignID, Created = @Created, FirstScan = @FirstScan";
		#endregion

		#region Members

		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_storeid;
		protected System.Nullable<System.Guid> _p_deviceid;
		protected string _p_token;
		protected System.Nullable<System.Guid> _p_campaignid;
		protected System.Nullable<System.DateTime> _p_created;
		protected System.Nullable<System.DateTime> _p_firstscan;
#endregion


		#region Table property overrides
		public override string PhysicalTableName
		{
			get	{
				return  "OverlayQr";
			}
		}
		public override string InsertCommandText 
		{
			get
			{  
				return DefaultInsertQuery;  
			}
		}
		public override string UpdateCommandSetText
		{ 
			get
			{
				return DefaultUpdateSetQuery;
			}
		}
#endregion

		#region Property declarations 
		[Column("ID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID 
		{
			get
			{
				return _p_id;
			}
			set
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		[Column("StoreID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@StoreID", SqlDbType.UniqueIdentifier, "StoreID")]
		public virtual System.Nullable<System.Guid> _StoreID 
		{
			get
			{
				return _p_storeid;
			}
			set
			{
				SendPropertyChanging("_StoreID", value);
				_p_storeid = value;
				SendPropertyChanged("_StoreID");
			}
		}
		[Column("DeviceID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
		public virtual System.Nullable<System.Guid> _DeviceID 
		{
			get
			{
				return _p_deviceid;
			}
			set
			{
				SendPropertyChanging("_DeviceID", value);
				_p_deviceid = value;
				SendPropertyChanged("_DeviceID");
			}
		}
		/// <summary>
		/// Token is declared as a 100-character nvarchar column and parameter; the setter itself
		/// does not check the length.
		/// </summary>
		[Column("Token", typeof(System.String), 100)]
		[Parameter("@Token", SqlDbType.NVarChar, 100, "Token")]
		public virtual string _Token 
		{
			get
			{
				return _p_token;
			}
			set
			{
				SendPropertyChanging("_Token", value);
				_p_token = value;
				SendPropertyChanged("_Token");
			}
		}
		[Column("CampaignID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@CampaignID", SqlDbType.UniqueIdentifier, "CampaignID")]
		public virtual System.Nullable<System.Guid> _CampaignID 
		{
			get
			{
				return _p_campaignid;
			}
			set
			{
				SendPropertyChanging("_CampaignID", value);
				_p_campaignid = value;
				SendPropertyChanged("_CampaignID");
			}
		}
		[Column("Created", typeof(System.Nullable<System.DateTime>), false)]
		[Parameter("@Created", SqlDbType.DateTime, "Created")]
		public virtual System.Nullable<System.DateTime> _Created 
		{
			get
			{
				return _p_created;
			}
			set
			{
				SendPropertyChanging("_Created", value);
				_p_created = value;
				SendPropertyChanged("_Created");
			}
		}
		[Column("FirstScan", typeof(System.Nullable<System.DateTime>), false)]
		[Parameter("@FirstScan", SqlDbType.DateTime, "FirstScan")]
		public virtual System.Nullable<System.DateTime> _FirstScan 
		{
			get
			{
				return _p_firstscan;
			}
			set
			{
				SendPropertyChanging("_FirstScan", value);
				_p_firstscan = value;
				SendPropertyChanged("_FirstScan");
			}
		}
#endregion

		#region Object initalizers
		/// <summary>
		/// Copies all seven backing fields directly, skipping the calls the setters make; a null
		/// source is ignored.
		/// </summary>
		protected virtual void InternalCopy(OverlayQr existingobject) 
		{
			if (existingobject == null) 
			{
				return ;
			}
			_p_id = existingobject._p_id;
			_p_storeid = existingobject._p_storeid;
			_p_deviceid = existingobject._p_deviceid;
			_p_token = existingobject._p_token;
			_p_campaignid = existingobject._p_campaignid;
			_p_created = existingobject._p_created;
			_p_firstscan = existingobject._p_firstscan;
		}
		/// <summary>
		/// Assigns through the setters, so each of the seven properties sends SendPropertyChanging
		/// and SendPropertyChanged even when its value is unchanged. A null source returns without
		/// any change.
		/// </summary>
		public virtual void Copy(IOverlayQr existingobject)
		{
			if (existingobject == null) 
			{
				return ;
			}
			this._ID = existingobject.@_ID;
			this._StoreID = existingobject.@_StoreID;
			this._DeviceID = existingobject.@_DeviceID;
			this._Token = existingobject.@_Token;
			this._CampaignID = existingobject.@_CampaignID;
			this._Created = existingobject.@_Created;
			this._FirstScan = existingobject.@_FirstScan;
		}
#endregion
		
		#region IsEqual
		/// <summary>
		/// Compares all seven values, key included. Nullable fields use lifted comparison, so two
		/// nulls match. _Token uses string equality, which is ordinal and case-sensitive, so "ab"
		/// and "AB" differ.
		/// </summary>
		public virtual bool IsEqual(IOverlayQr existingobject)
		{
			if (existingobject == null) 
			{
				return false;
			}
			if (this._ID != existingobject._ID)
			{
				return false;
			}
			if (this._StoreID != existingobject._StoreID)
			{
				return false;
			}
			if (this._DeviceID != existingobject._DeviceID)
			{
				return false;
			}
			if (this._Token != existingobject._Token)
			{
				return false;
			}
			if (this._CampaignID != existingobject._CampaignID)
			{
				return false;
			}
			if (this._Created != existingobject._Created)
			{
				return false;
			}
			if (this._FirstScan != existingobject._FirstScan)
			{
				return false;
			}
			return true;
		}
#endregion // end IsEqual key + all properties

		#region Data Loader methods
		/// <summary>
		/// Each value goes through its setter, so loading a row sends change calls for all seven
		/// properties. Each cast needs GetRowValue to return null or a boxed value of the
		/// property's own type.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID		= (System.Nullable<System.Guid>) PersistentObject.GetRowValue(row, "ID");
			_StoreID		= (System.Nullable<System.Guid>) PersistentObject.GetRowValue(row, "StoreID");
			_DeviceID		= (System.Nullable<System.Guid>) PersistentObject.GetRowValue(row, "DeviceID");
			_Token		= (System.String) PersistentObject.GetRowValue(row, "Token");
			_CampaignID		= (System.Nullable<System.Guid>) PersistentObject.GetRowValue(row, "CampaignID");
			_Created		= (System.Nullable<System.DateTime>) PersistentObject.GetRowValue(row, "Created");
			_FirstScan		= (System.Nullable<System.DateTime>) PersistentObject.GetRowValue(row, "FirstScan");
		}
		/// <summary>
		/// Fills the item passed in rather than this instance, and the cast requires item to be an
		/// OverlayQr or a subclass. Fields are looked up by upper-case names, unlike the mixed-case
		/// names ParseRow uses.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader) 
		{
			((OverlayQr)item)._ID		= (System.Nullable<System.Guid>) reader.GetField("ID");
			((OverlayQr)item)._StoreID		= (System.Nullable<System.Guid>) reader.GetField("STOREID");
			((OverlayQr)item)._DeviceID		= (System.Nullable<System.Guid>) reader.GetField("DEVICEID");
			((OverlayQr)item)._Token		= (System.String) reader.GetField("TOKEN");
			((OverlayQr)item)._CampaignID		= (System.Nullable<System.Guid>) reader.GetField("CAMPAIGNID");
			((OverlayQr)item)._Created		= (System.Nullable<System.DateTime>) reader.GetField("CREATED");
			((OverlayQr)item)._FirstScan		= (System.Nullable<System.DateTime>) reader.GetField("FIRSTSCAN");
		}
		/// <summary>
		/// Runs BeforeToRow, writes all seven columns by name, then runs AfterToRow, and returns
		/// the same row object it was given.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "StoreID", _StoreID);
			SetRowValue(row, "DeviceID", _DeviceID);
			SetRowValue(row, "Token", _Token);
			SetRowValue(row, "CampaignID", _CampaignID);
			SetRowValue(row, "Created", _Created);
			SetRowValue(row, "FirstScan", _FirstScan);
			AfterToRow(row);
			return row;
		}
		/// <summary>
		/// Replaces DataParams with a fresh dictionary on each call, so values put into the earlier
		/// dictionary are not carried over. Each SourceColumn names the table column its parameter
		/// maps to, and each key equals the parameter name used in the insert and update texts.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter paramID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			paramID.SourceColumn = "ID";
			DataParams.Add("@ID", paramID);
			IDbDataParameter paramStoreID = SqlFactory.CreateParam("@StoreID", SqlDbType.UniqueIdentifier);
			paramStoreID.SourceColumn = "StoreID";
			DataParams.Add("@StoreID", paramStoreID);
			IDbDataParameter paramDeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			paramDeviceID.SourceColumn = "DeviceID";
			DataParams.Add("@DeviceID", paramDeviceID);
			IDbDataParameter paramToken = SqlFactory.CreateParam("@Token", SqlDbType.NVarChar);
			paramToken.SourceColumn = "Token";
			DataParams.Add("@Token", paramToken);
			IDbDataParameter paramCampaignID = SqlFactory.CreateParam("@CampaignID", SqlDbType.UniqueIdentifier);
			paramCampaignID.SourceColumn = "CampaignID";
			DataParams.Add("@CampaignID", paramCampaignID);
			IDbDataParameter paramCreated = SqlFactory.CreateParam("@Created", SqlDbType.DateTime);
			paramCreated.SourceColumn = "Created";
			DataParams.Add("@Created", paramCreated);
			IDbDataParameter paramFirstScan = SqlFactory.CreateParam("@FirstScan", SqlDbType.DateTime);
			paramFirstScan.SourceColumn = "FirstScan";
			DataParams.Add("@FirstScan", paramFirstScan);
		}
		/// <summary>
		/// Looks up each of the seven parameters in the given dictionary by the same @ keys that
		/// BuildDataParams adds, and sets its value from the matching property.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@StoreID", _StoreID);
			SetParameterValue(paramlist, "@DeviceID", _DeviceID);
			SetParameterValue(paramlist, "@Token", _Token);
			SetParameterValue(paramlist, "@CampaignID", _CampaignID);
			SetParameterValue(paramlist, "@Created", _Created);
			SetParameterValue(paramlist, "@FirstScan", _FirstScan);
		}		private XmlSerializer GetXmlSerializer() 
		{
			return new XmlSerializer(typeof(OverlayQr));
		}
#endregion

		#region Copy
		/// <summary>
		/// Runs the base InitializeObject with the source first, then copies the seven values
		/// through the setters.
		/// </summary>
		public virtual void Copy(OverlayQr existingobject)
		{
			base.InitializeObject(existingobject);
			this.Copy((IOverlayQr)existingobject);
		}
		/// <summary>
		/// Inside this method this is statically an OverlayQr, so newobject.Copy(this) resolves to
		/// the Copy(OverlayQr) overload. The clone therefore gets InitializeObject as well as the
		/// property values.
		/// </summary>
		public virtual OverlayQr Copy()		
		{
			OverlayQr newobject = new OverlayQr();
			newobject.Copy(this);
			return newobject;
		}
		/// <summary>
		/// Gives the caller an instance of subclass T filled with this object's values. The same
		/// Copy(OverlayQr) overload is called, so an override of it in T takes effect.
		/// </summary>
		public virtual T Copy<T>() where T : OverlayQr, new()
		{
			T newobject = new T();
			newobject.Copy(this);
			return newobject;
		}
		
		/// <summary>
		/// The cast throws InvalidCastException for an object that is not an IOverlayQr. A null
		/// argument reaches Copy(IOverlayQr) and leaves this object unchanged.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing) { Copy((IOverlayQr)existing); }
		public override PersistentObject GetCopy() 
		{ 
			OverlayQr newobject = new OverlayQr();	
			newobject.InitializeObject((PersistentObject)this);
			newobject.Copy(this);
			return newobject;
		}
		/// <summary>
		/// A null copy yields false through IsEqual(IOverlayQr); an object that is not an
		/// IOverlayQr makes the cast throw.
		/// </summary>
		public override bool IsEqual(PersistentObject copy) { return IsEqual((IOverlayQr)copy); }
#endregion Copy

		public enum Fields
		{
			_ID, _StoreID, _DeviceID, _Token, _CampaignID, _Created, _FirstScan
		}// Property enum 
	}
}
