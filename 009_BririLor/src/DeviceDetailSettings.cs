/*
 * Maps a four-column DeviceDetailSettings record (two Guid keys and two integer counts) between
 * object properties, DataRow cells, data-reader fields and SQL command parameters. Property
 * setters send every change through SendPropertyChanging and SendPropertyChanged, while
 * InternalCopy writes the backing fields directly and bypasses them. The insert text, the update
 * SET text, BuildDataParams and UpdateDataParameters all use the same @-names: BuildDataParams
 * creates the parameter objects and UpdateDataParameters fills their values from the current
 * properties. DeviceDetailSettings_Base repeats the same properties, copying and comparison on
 * BaseTable without any table or SQL mapping.
 */
using System;
using PersistentLib;
using System.Data.Common;
using System.Data;
using System.Xml.Serialization;
using System.Xml;


namespace BririLor
{
/// <summary>
/// The Table attribute names the same table that PhysicalTableName returns, so keep both in step if
/// the table is renamed.
/// </summary>
[Serializable, Table("DeviceDetailSettings")]
public class DeviceDetailSettings : PersistentTable, IDeviceDetailSettings
	{
		/// <summary>
		/// Members follow the column order used in the insert query: ID, CountryID, DetailsNo,
		/// DetailsToShow.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CountryID,
			_DetailsNo,
			_DetailsToShow
		}

		/// <summary>
		/// Placeholders here must match the keys added in BuildDataParams and set in
		/// UpdateDataParameters; a name present in one but not the other leaves a command parameter
		/// without a value.
		/// </summary>
		protected static string  DefaultInsertQuery = "Insert into DeviceDetailSettings ( ID, CountryID, DetailsNo, DetailsToShow) Values ( @ID, @CountryID, @DetailsNo, @DetailsToShow )";
		/// <summary>
		/// Only the SET part of an update is held here; UpdateCommandSetText returns it as it
		/// stands.
		/// </summary>
		protected static string  DefaultUpdateSetQuery = "ID = @ID, CountryID = @CountryID, DetailsNo = @DetailsNo, DetailsToShow = @DetailsToShow";

		/// <summary>
		/// Null is a state of its own, distinct from Guid.Empty or 0, and IsEqual treats it that
		/// way.
		/// </summary>
		protected Nullable<Guid> _p_id;
		protected Nullable<Guid> _p_countryid;
		protected Nullable<int> _p_detailsno;
		protected Nullable<int> _p_detailstoshow;

		
		[Column("ID", typeof(Nullable<Guid>),false),Parameter("@ID",SqlDbType.UniqueIdentifier, "ID")]
        public virtual Nullable<Guid> _ID {
            get {
				return _p_id;
			}
            // The changing notification receives the incoming value before the field is
            // overwritten, and the changed notification follows the store; both fire even when the
            // new value equals the old one.
            set {
				this.SendPropertyChanging("_ID",value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		
		[Column("CountryID", typeof(Nullable<Guid>),false),Parameter("@CountryID",SqlDbType.UniqueIdentifier, "CountryID")]
        public virtual Nullable<Guid> _CountryID {
            get {
				return _p_countryid;
			}
            set {
				this.SendPropertyChanging("_CountryID",value);
				_p_countryid = value;
				this.SendPropertyChanged("_CountryID");
			}
		}
		
		[Column("DetailsNo", typeof(Nullable<int>),false),Parameter("@DetailsNo",SqlDbType.Int, "DetailsNo")]
        public virtual Nullable<int> _DetailsNo {
            get {
				return _p_detailsno;
			}
            set {
				this.SendPropertyChanging("_DetailsNo",value);
				_p_detailsno = value;
				this.SendPropertyChanged("_DetailsNo");
			}
		}
		
		[Column("DetailsToShow", typeof(Nullable<int>),false),Parameter("@DetailsToShow",SqlDbType.Int, "DetailsToShow")]
        public virtual Nullable<int> _DetailsToShow {
            get {
				return _p_detailstoshow;
			}
            set {
				this.SendPropertyChanging("_DetailsToShow",value);
				_p_detailstoshow = value;
				this.SendPropertyChanged("_DetailsToShow");
			}
		}
		
		public override string PhysicalTableName {
			get {
				return "DeviceDetailSettings";
			}
		}
		
		public override string InsertCommandText {
			get {
				return DeviceDetailSettings.DefaultInsertQuery;
			}
		}
		public override string UpdateCommandSetText {
			get {
				return DeviceDetailSettings.DefaultUpdateSetQuery;
			}
		}
		


		/// <summary>
		/// Copies the backing fields directly, so unlike Copy it raises no change notifications; a
		/// null source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(DeviceDetailSettings existingobject)
        {
            if (existingobject == null)
            {
                return;
            }
		
			this._p_id = existingobject._p_id;
			this._p_countryid = existingobject._p_countryid;
			this._p_detailsno = existingobject._p_detailsno;
			this._p_detailstoshow = existingobject._p_detailstoshow;
	
        }

        /// <summary>
        /// Assigns through the setters, raising a changing and a changed notification for each of
        /// the four properties in turn; a null source is ignored.
        /// </summary>
        public virtual void Copy(IDeviceDetailSettings existingobject)
        {
            if (existingobject == null)
            {
                return;
            }
		
			this._ID = existingobject._ID;
			this._CountryID = existingobject._CountryID;
			this._DetailsNo = existingobject._DetailsNo;
			this._DetailsToShow = existingobject._DetailsToShow;
	
        }
        /// <summary>
        /// Nullable comparisons are lifted: two nulls are equal, while null and a value are not, so
        /// a _DetailsNo of null against 0 returns false. A null argument also returns false, and
        /// the checks stop at the first differing property.
        /// </summary>
        public virtual bool IsEqual(IDeviceDetailSettings existingobject)
        {
            if (existingobject == null)
            {
                return false;
            }
			
			if ( this._ID != existingobject._ID)
			{
				return false;
			}
			
			if ( this._CountryID != existingobject._CountryID)
			{
				return false;
			}
			
			if ( this._DetailsNo != existingobject._DetailsNo)
			{
				return false;
			}
			
			if ( this._DetailsToShow != existingobject._DetailsToShow)
			{
				return false;
			}
			
			return true;
        }

		/// <summary>
		/// Each cast from object succeeds only for null or a boxed value of exactly that type; a
		/// boxed long in DetailsNo, for example, throws InvalidCastException. Values go through the
		/// setters, so parsing raises change notifications.
		/// </summary>
		public override void ParseRow(DataRow row)
        {
			 this._ID = (Nullable<Guid>)PersistentObject.GetRowValue(row, "ID");
			 this._CountryID = (Nullable<Guid>)PersistentObject.GetRowValue(row, "CountryID");
			 this._DetailsNo = (Nullable<int>)PersistentObject.GetRowValue(row, "DetailsNo");
			 this._DetailsToShow = (Nullable<int>)PersistentObject.GetRowValue(row, "DetailsToShow");
	
        }

        /// <summary>
        /// Writes into the passed item rather than into this instance, and item must be a
        /// DeviceDetailSettings or the cast throws. Field names here are upper case, unlike the
        /// mixed-case names used in ParseRow and ToRow.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
			((DeviceDetailSettings)item)._ID = (Nullable<Guid>)reader.GetField("ID");
			((DeviceDetailSettings)item)._CountryID = (Nullable<Guid>)reader.GetField("COUNTRYID");
			((DeviceDetailSettings)item)._DetailsNo = (Nullable<int>)reader.GetField("DETAILSNO");
			((DeviceDetailSettings)item)._DetailsToShow = (Nullable<int>)reader.GetField("DETAILSTOSHOW");
	
        }

        public override DataRow ToRow(DataRow row)
        {
			// BeforeToRow runs ahead of the four writes and AfterToRow after them, and the same
			// row instance is returned.
			this.BeforeToRow(row); 
			
			PersistentObject.SetRowValue ( row, "ID", this._ID ) ;        
			PersistentObject.SetRowValue ( row, "CountryID", this._CountryID ) ;        
			PersistentObject.SetRowValue ( row, "DetailsNo", this._DetailsNo ) ;        
			PersistentObject.SetRowValue ( row, "DetailsToShow", this._DetailsToShow ) ;        
			
			this.AfterToRow(row); 
	
            return row;
        }

        public override void BuildDataParams()
        {
            // Each call replaces the dictionary, so parameters from an earlier call are dropped
            // rather than duplicated.
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter parameter;
 
			parameter = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier );
            // SourceColumn links the parameter to the DataRow column of the same name that ToRow
            // writes.
            parameter.SourceColumn = "ID";
            this.DataParams.Add("@ID", parameter); 
			
			parameter = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier );
            parameter.SourceColumn = "CountryID";
            this.DataParams.Add("@CountryID", parameter); 
			
			parameter = this.SqlFactory.CreateParam("@DetailsNo", SqlDbType.Int );
            parameter.SourceColumn = "DetailsNo";
            this.DataParams.Add("@DetailsNo", parameter); 
			
			parameter = this.SqlFactory.CreateParam("@DetailsToShow", SqlDbType.Int );
            parameter.SourceColumn = "DetailsToShow";
            this.DataParams.Add("@DetailsToShow", parameter); 
	
        }

		/// <summary>
		/// Values are looked up by the same @-keys BuildDataParams uses, so the dictionary passed
		/// in needs entries under those keys, such as the one BuildDataParams creates.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
 
			PersistentObject.SetParameterValue ( paramlist,"@ID",this._ID); 
			PersistentObject.SetParameterValue ( paramlist,"@CountryID",this._CountryID); 
			PersistentObject.SetParameterValue ( paramlist,"@DetailsNo",this._DetailsNo); 
			PersistentObject.SetParameterValue ( paramlist,"@DetailsToShow",this._DetailsToShow); 
	
        }

		/// <summary>
		/// InitializeObject runs first with the source, then the values are copied through the
		/// setters. Because this overload takes the concrete type, calls with a
		/// DeviceDetailSettings argument, as in the two parameterless Copy methods and GetCopy,
		/// resolve here rather than to the interface overload.
		/// </summary>
		public virtual void Copy(DeviceDetailSettings existingobject)
        {
			this.InitializeObject(existingobject);
			this.Copy((IDeviceDetailSettings)existingobject); 
        }
		
		/// <summary>
		/// Returns a separate instance holding the same four values, so later changes to one do not
		/// reach the other.
		/// </summary>
		public virtual DeviceDetailSettings Copy()
        {
            DeviceDetailSettings NewObject = new DeviceDetailSettings ();
			NewObject.Copy(this);
			return NewObject;
        }
		
		/// <summary>
		/// T lets a subclass get a copy of its own type; the object is made with T's parameterless
		/// constructor and only the four values declared here are copied.
		/// </summary>
		public virtual T Copy<T>() where T : DeviceDetailSettings, new()
        {
            T NewObject = new T ();
			NewObject.Copy(this);
			return NewObject;
        }
		
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            return new System.Xml.Serialization.XmlSerializer(typeof(DeviceDetailSettings));
        }
		
		/// <summary>
		/// A null passes the cast and Copy then ignores it, but any object not implementing
		/// IDeviceDetailSettings throws InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
        {
           Copy((IDeviceDetailSettings)existing);  
        }
        /// <summary>
        /// The result is a plain DeviceDetailSettings even when this instance is a subclass.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            DeviceDetailSettings obj = new DeviceDetailSettings();
            
            obj.InitializeObject(this); 
            obj.Copy(this); 
            
            return obj; 
        }
		
		/// <summary>
		/// A null argument passes the cast and yields false; an object of another type throws
		/// InvalidCastException instead of returning false.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((IDeviceDetailSettings) copy);
        }
}






/// <summary>
/// Carries the same four values, copying and equality on BaseTable, without the table, column and
/// parameter mapping or the row, reader and parameter methods of DeviceDetailSettings.
/// </summary>
public class DeviceDetailSettings_Base : BaseTable, IDeviceDetailSettings
	{
		public enum Fields
		{
			_ID,
			_CountryID,
			_DetailsNo,
			_DetailsToShow
		}
		
		
		protected Nullable<Guid> _p_id;
		protected Nullable<Guid> _p_countryid;
		protected Nullable<int> _p_detailsno;
		protected Nullable<int> _p_detailstoshow;

		
        public virtual Nullable<Guid> _ID {
            get {
				return _p_id;
			}
            set {
				this.SendPropertyChanging("_ID",value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		
        public virtual Nullable<Guid> _CountryID {
            get {
				return _p_countryid;
			}
            set {
				this.SendPropertyChanging("_CountryID",value);
				_p_countryid = value;
				this.SendPropertyChanged("_CountryID");
			}
		}
		
        public virtual Nullable<int> _DetailsNo {
            get {
				return _p_detailsno;
			}
            set {
				this.SendPropertyChanging("_DetailsNo",value);
				_p_detailsno = value;
				this.SendPropertyChanged("_DetailsNo");
			}
		}
		
        public virtual Nullable<int> _DetailsToShow {
            get {
				return _p_detailstoshow;
			}
            set {
				this.SendPropertyChanging("_DetailsToShow",value);
				_p_detailstoshow = value;
				this.SendPropertyChanged("_DetailsToShow");
			}
		}
		

		/// <summary>
		/// Direct field copy without notifications, matching InternalCopy in DeviceDetailSettings.
		/// </summary>
		protected virtual void InternalCopy(DeviceDetailSettings_Base existingobject)
        {
            if (existingobject == null)
            {
                return;
            }
		
			this._p_id = existingobject._p_id;
			this._p_countryid = existingobject._p_countryid;
			this._p_detailsno = existingobject._p_detailsno;
			this._p_detailstoshow = existingobject._p_detailstoshow;
	
        }

        public virtual void Copy(IDeviceDetailSettings existingobject)
        {
            if (existingobject == null)
            {
                return ;
            }
		
			this._ID = existingobject._ID;
			this._CountryID = existingobject._CountryID;
			this._DetailsNo = existingobject._DetailsNo;
			this._DetailsToShow = existingobject._DetailsToShow;
	
        }
        public virtual bool IsEqual(IDeviceDetailSettings existingobject)
        {
            if (existingobject == null)
            {
                return false;
            }
			
			if ( this._ID != existingobject._ID)
			{
				return false;
			}
			
			if ( this._CountryID != existingobject._CountryID)
			{
				return false;
			}
			
			if ( this._DetailsNo != existingobject._DetailsNo)
			{
				return false;
			}
			
			if ( this._DetailsToShow != existingobject._DetailsToShow)
			{
				return false;
			}
			
			return true;
        }
	}
}
