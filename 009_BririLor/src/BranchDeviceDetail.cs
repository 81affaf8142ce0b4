/*
 * Maps one row of the BranchDeviceDetail table to thirteen nullable properties, and moves those
 * values between the object, DataRow instances, a data reader and SQL parameters. The same column
 * names and @-prefixed parameter names appear in several places: the Column and Parameter
 * attributes, the insert and update-set SQL text, BuildDataParams, UpdateDataParameters, ParseRow,
 * ReadReader and ToRow. A column added or renamed must therefore be changed in every one of them.
 * BuildDataParams creates parameter objects without values, and UpdateDataParameters later writes
 * the current property values into a parameter dictionary by those same keys. The copy and
 * equality members come in typed and PersistentObject-typed forms, and the base-class overrides
 * route into the typed ones.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Marked serializable and bound by the Table attribute to the BranchDeviceDetail table, the
	/// same name that PhysicalTableName returns.
	/// </summary>
	[Serializable()]
	[Table("BranchDeviceDetail")]
    public class BranchDeviceDetail : PersistentTable, IBranchDeviceDetail
    {
		/// <summary>
		/// One entry per mapped property, in the same order as the columns in the insert statement.
		/// </summary>
		public enum Fields
		{
			_CompanyID
			,_BranchID
			,_DeviceID
			,_EmailTimestamp
			,_EmailSent
			,_ChangeTimestamp
			,_ButlerPrice
			,_Price
			,_Detail1
			,_Detail2
			,_Detail3
			,_Detail4
			,_Detail5
		}
    	protected static string DefaultInsertQuery = "Insert into BranchDeviceDetail ( CompanyID, BranchID, DeviceID, EmailTimestamp, EmailSent, ChangeTimestamp, ButlerPrice, Price, Detail1, Detail2, Detail3, Detail4, Detail5) Values ( @CompanyID, @BranchID, @DeviceID, @EmailTimestamp, @EmailSent, @ChangeTimestamp, @ButlerPrice, @Price, @Detail1, @Detail2, @Detail3, @Detail4, @Detail5 )" ;
    	/// <summary>
    	/// Holds only the SET list of an UPDATE; it contains no table name or WHERE condition.
    	/// Every column, including CompanyID, BranchID and DeviceID, is rewritten.
    	/// </summary>
    	protected static string DefaultUpdateSetQuery = "CompanyID = @CompanyID, BranchID = @BranchID, DeviceID = @DeviceID, EmailTimestamp = @EmailTimestamp, EmailSent = @EmailSent, ChangeTimestamp = @ChangeTimestamp, ButlerPrice = @ButlerPrice, Price = @Price, Detail1 = @Detail1, Detail2 = @Detail2, Detail3 = @Detail3, Detail4 = @Detail4, Detail5 = @Detail5" ;
		protected Guid? _p_companyid;
		/// <summary>
		/// The Column and Parameter attributes repeat the name and SQL type that BuildDataParams
		/// uses; the three Guid columns map to UniqueIdentifier.
		/// </summary>
		[Column("CompanyID", typeof(Guid?), false)]
		[Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Guid? _CompanyID
		{
			get
			{
				return _p_companyid;
			}
			set
			{
				this.SendPropertyChanging("_CompanyID", value);
				this._p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
		}
		protected Guid? _p_branchid;
		[Column("BranchID", typeof(Guid?), false)]
		[Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual Guid? _BranchID
		{
			get
			{
				return _p_branchid;
			}
			set
			{
				this.SendPropertyChanging("_BranchID", value);
				this._p_branchid = value;
				this.SendPropertyChanged("_BranchID");
			}
		}
		protected Guid? _p_deviceid;
		[Column("DeviceID", typeof(Guid?), false)]
		[Parameter("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
		public virtual Guid? _DeviceID
		{
			get
			{
				return _p_deviceid;
			}
			set
			{
				this.SendPropertyChanging("_DeviceID", value);
				this._p_deviceid = value;
				this.SendPropertyChanged("_DeviceID");
			}
		}
		/// <summary>
		/// Both timestamp columns are stored as BIGINT and held as long?, not as DateTime, so
		/// whatever scale they use is kept as a plain number.
		/// </summary>
		protected long? _p_emailtimestamp;
		[Column("EmailTimestamp", typeof(long?), false)]
		[Parameter("@EmailTimestamp", SqlDbType.BigInt, "EmailTimestamp")]
		public virtual long? _EmailTimestamp
		{
			get
			{
				return _p_emailtimestamp;
			}
			set
			{
				this.SendPropertyChanging("_EmailTimestamp", value);
				this._p_emailtimestamp = value;
				this.SendPropertyChanged("_EmailTimestamp");
			}
		}
		protected bool? _p_emailsent;
		[Column("EmailSent", typeof(bool?), false)]
		[Parameter("@EmailSent", SqlDbType.Bit, "EmailSent")]
		public virtual bool? _EmailSent
		{
			get
			{
				return _p_emailsent;
			}
			set
			{
				this.SendPropertyChanging("_EmailSent", value);
				this._p_emailsent = value;
				this.SendPropertyChanged("_EmailSent");
			}
		}
		protected long? _p_changetimestamp;
		[Column("ChangeTimestamp", typeof(long?), false)]
		[Parameter("@ChangeTimestamp", SqlDbType.BigInt, "ChangeTimestamp")]
		public virtual long? _ChangeTimestamp
		{
			get
			{
				return _p_changetimestamp;
			}
			set
			{
				this.SendPropertyChanging("_ChangeTimestamp", value);
				this._p_changetimestamp = value;
				this.SendPropertyChanged("_ChangeTimestamp");
			}
		}
		protected string _p_butlerprice;
		/// <summary>
		/// ButlerPrice is declared with length 50, while Price and the five Detail columns use 100;
		/// both price values are kept as strings rather than numbers.
		/// </summary>
		[Column("ButlerPrice", typeof(string), 50)]
		[Parameter("@ButlerPrice", SqlDbType.NVarChar, 50, "ButlerPrice")]
		public virtual string _ButlerPrice
		{
			get
			{
				return _p_butlerprice;
			}
			set
			{
				this.SendPropertyChanging("_ButlerPrice", value);
				this._p_butlerprice = value;
				this.SendPropertyChanged("_ButlerPrice");
			}
		}
		protected string _p_price;
		[Column("Price", typeof(string), 100)]
		[Parameter("@Price", SqlDbType.NVarChar, 100, "Price")]
		public virtual string _Price
		{
			get
			{
				return _p_price;
			}
			set
			{
				this.SendPropertyChanging("_Price", value);
				this._p_price = value;
				this.SendPropertyChanged("_Price");
			}
		}
		protected string _p_detail1;
		[Column("Detail1", typeof(string), 100)]
		[Parameter("@Detail1", SqlDbType.NVarChar, 100, "Detail1")]
		public virtual string _Detail1
		{
			get
			{
				return _p_detail1;
			}
			set
			{
				this.SendPropertyChanging("_Detail1", value);
				this._p_detail1 = value;
				this.SendPropertyChanged("_Detail1");
			}
		}
		protected string _p_detail2;
		[Column("Detail2", typeof(string), 100)]
		[Parameter("@Detail2", SqlDbType.NVarChar, 100, "Detail2")]
		public virtual string _Detail2
		{
			get
			{
				return _p_detail2;
			}
			set
			{
				this.SendPropertyChanging("_Detail2", value);
				this._p_detail2 = value;
				this.SendPropertyChanged("_Detail2");
			}
		}
		protected string _p_detail3;
		[Column("Detail3", typeof(string), 100)]
		[Parameter("@Detail3", SqlDbType.NVarChar, 100, "Detail3")]
		public virtual string _Detail3
		{
			get
			{
				return _p_detail3;
			}
			set
			{
				this.SendPropertyChanging("_Detail3", value);
				this._p_detail3 = value;
				this.SendPropertyChanged("_Detail3");
			}
		}
		protected string _p_detail4;
		[Column("Detail4", typeof(string), 100)]
		[Parameter("@Detail4", SqlDbType.NVarChar, 100, "Detail4")]
		public virtual string _Detail4
		{
			get
			{
				return _p_detail4;
			}
			set
			{
				this.SendPropertyChanging("_Detail4", value);
				this._p_detail4 = value;
				this.SendPropertyChanged("_Detail4");
			}
		}
		protected string _p_detail5;
		[Column("Detail5", typeof(string), 100)]
		[Parameter("@Detail5", SqlDbType.NVarChar, 100, "Detail5")]
		public virtual string _Detail5
		{
			get
			{
				return _p_detail5;
			}
			set
			{
				this.SendPropertyChanging("_Detail5", value);
				this._p_detail5 = value;
				this.SendPropertyChanged("_Detail5");
			}
		}
		
		/// <summary>
		/// Returns a constant; the same table name is also written inside DefaultInsertQuery, so
		/// the two must be changed together.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "BranchDeviceDetail";
			}
		}
		
		/// <summary>
		/// Returns the shared static string. DefaultInsertQuery is protected and not readonly, so
		/// reassigning it changes this text for every instance.
		/// </summary>
		public override string InsertCommandText
		{
			get
			{
				return BranchDeviceDetail.DefaultInsertQuery;
			}
		}
		
		public override string UpdateCommandSetText
		{
			get
			{
				return BranchDeviceDetail.DefaultUpdateSetQuery;
			}
		}

		/// <summary>
		/// Writes the backing fields directly, so no change notifications are raised; a null source
		/// leaves the object as it was.
		/// </summary>
		protected virtual void InternalCopy(BranchDeviceDetail existingobject)
		{
			if (existingobject == null)
				return;
			
			this._p_companyid = existingobject._p_companyid;
			this._p_branchid = existingobject._p_branchid;
			this._p_deviceid = existingobject._p_deviceid;
			this._p_emailtimestamp = existingobject._p_emailtimestamp;
			this._p_emailsent = existingobject._p_emailsent;
			this._p_changetimestamp = existingobject._p_changetimestamp;
			this._p_butlerprice = existingobject._p_butlerprice;
			this._p_price = existingobject._p_price;
			this._p_detail1 = existingobject._p_detail1;
			this._p_detail2 = existingobject._p_detail2;
			this._p_detail3 = existingobject._p_detail3;
			this._p_detail4 = existingobject._p_detail4;
			this._p_detail5 = existingobject._p_detail5;
		}
		
		/// <summary>
		/// Goes through the public setters, so each of the 13 assignments raises its changing and
		/// changed notifications, even for unchanged values. Only interface members are read, so
		/// the source may be any IBranchDeviceDetail, not just this class.
		/// </summary>
		public virtual void Copy(IBranchDeviceDetail existingobject)
		{
			if (existingobject == null)
				return;
			
			this._CompanyID = existingobject._CompanyID;
			this._BranchID = existingobject._BranchID;
			this._DeviceID = existingobject._DeviceID;
			this._EmailTimestamp = existingobject._EmailTimestamp;
			this._EmailSent = existingobject._EmailSent;
			this._ChangeTimestamp = existingobject._ChangeTimestamp;
			this._ButlerPrice = existingobject._ButlerPrice;
			this._Price = existingobject._Price;
			this._Detail1 = existingobject._Detail1;
			this._Detail2 = existingobject._Detail2;
			this._Detail3 = existingobject._Detail3;
			this._Detail4 = existingobject._Detail4;
			this._Detail5 = existingobject._Detail5;
		}
		
	    /// <summary>
	    /// Lifted comparisons: null equals null but not a value. Strings compare by content and
	    /// case-sensitively, so price text that differs only in letter case counts as a difference.
	    /// Returns false at the first mismatch.
	    /// </summary>
	    public virtual bool IsEqual(IBranchDeviceDetail existingobject)
		{
			if (existingobject == null)
				return false;
			
			if (this._CompanyID != existingobject._CompanyID)
				return false;
			if (this._BranchID != existingobject._BranchID)
				return false;
			if (this._DeviceID != existingobject._DeviceID)
				return false;
			if (this._EmailTimestamp != existingobject._EmailTimestamp)
				return false;
			if (this._EmailSent != existingobject._EmailSent)
				return false;
			if (this._ChangeTimestamp != existingobject._ChangeTimestamp)
				return false;
			if (this._ButlerPrice != existingobject._ButlerPrice)
				return false;
			if (this._Price != existingobject._Price)
				return false;
			if (this._Detail1 != existingobject._Detail1)
				return false;
			if (this._Detail2 != existingobject._Detail2)
				return false;
			if (this._Detail3 != existingobject._Detail3)
				return false;
			if (this._Detail4 != existingobject._Detail4)
				return false;
			if (this._Detail5 != existingobject._Detail5)
				return false;
			
			return true;
		}		
		#region ORM Mapping

		/// <summary>
		/// Each cast unboxes what GetRowValue returns, so that value must be null or that exact
		/// boxed type. A boxed int for EmailTimestamp, for example, would throw
		/// InvalidCastException rather than widen to long. Assigning through the setters raises
		/// notifications for all 13 properties.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_CompanyID = (Guid?)PersistentObject.GetRowValue(row, "CompanyID");
			_BranchID = (Guid?)PersistentObject.GetRowValue(row, "BranchID");
			_DeviceID = (Guid?)PersistentObject.GetRowValue(row, "DeviceID");
			_EmailTimestamp = (long?)PersistentObject.GetRowValue(row, "EmailTimestamp");
			_EmailSent = (bool?)PersistentObject.GetRowValue(row, "EmailSent");
			_ChangeTimestamp = (long?)PersistentObject.GetRowValue(row, "ChangeTimestamp");
			_ButlerPrice = (string)PersistentObject.GetRowValue(row, "ButlerPrice");
			_Price = (string)PersistentObject.GetRowValue(row, "Price");
			_Detail1 = (string)PersistentObject.GetRowValue(row, "Detail1");
			_Detail2 = (string)PersistentObject.GetRowValue(row, "Detail2");
			_Detail3 = (string)PersistentObject.GetRowValue(row, "Detail3");
			_Detail4 = (string)PersistentObject.GetRowValue(row, "Detail4");
			_Detail5 = (string)PersistentObject.GetRowValue(row, "Detail5");
		}

		/// <summary>
		/// Fills the item passed in, not this instance; each cast throws InvalidCastException if
		/// item is some other PersistentObject type. Field names are given upper-case here, while
		/// ParseRow uses mixed case.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader) 
		{
			((BranchDeviceDetail)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
			((BranchDeviceDetail)item)._BranchID = (Guid?)reader.GetField("BRANCHID");
			((BranchDeviceDetail)item)._DeviceID = (Guid?)reader.GetField("DEVICEID");
			((BranchDeviceDetail)item)._EmailTimestamp = (long?)reader.GetField("EMAILTIMESTAMP");
			((BranchDeviceDetail)item)._EmailSent = (bool?)reader.GetField("EMAILSENT");
			((BranchDeviceDetail)item)._ChangeTimestamp = (long?)reader.GetField("CHANGETIMESTAMP");
			((BranchDeviceDetail)item)._ButlerPrice = (string)reader.GetField("BUTLERPRICE");
			((BranchDeviceDetail)item)._Price = (string)reader.GetField("PRICE");
			((BranchDeviceDetail)item)._Detail1 = (string)reader.GetField("DETAIL1");
			((BranchDeviceDetail)item)._Detail2 = (string)reader.GetField("DETAIL2");
			((BranchDeviceDetail)item)._Detail3 = (string)reader.GetField("DETAIL3");
			((BranchDeviceDetail)item)._Detail4 = (string)reader.GetField("DETAIL4");
			((BranchDeviceDetail)item)._Detail5 = (string)reader.GetField("DETAIL5");
		}

		public override DataRow ToRow(DataRow row)
		{
			// BeforeToRow runs before any column is written and AfterToRow after all thirteen, so
			// the hooks see the row first untouched and then fully filled. The same row object is
			// returned.
			BeforeToRow(row);
			PersistentObject.SetRowValue(row, "CompanyID", this._CompanyID);
			PersistentObject.SetRowValue(row, "BranchID", this._BranchID);
			PersistentObject.SetRowValue(row, "DeviceID", this._DeviceID);
			PersistentObject.SetRowValue(row, "EmailTimestamp", this._EmailTimestamp);
			PersistentObject.SetRowValue(row, "EmailSent", this._EmailSent);
			PersistentObject.SetRowValue(row, "ChangeTimestamp", this._ChangeTimestamp);
			PersistentObject.SetRowValue(row, "ButlerPrice", this._ButlerPrice);
			PersistentObject.SetRowValue(row, "Price", this._Price);
			PersistentObject.SetRowValue(row, "Detail1", this._Detail1);
			PersistentObject.SetRowValue(row, "Detail2", this._Detail2);
			PersistentObject.SetRowValue(row, "Detail3", this._Detail3);
			PersistentObject.SetRowValue(row, "Detail4", this._Detail4);
			PersistentObject.SetRowValue(row, "Detail5", this._Detail5);
			AfterToRow(row);
			return row;
		}

		public override void BuildDataParams()
		{
			// Replaces any previous dictionary, so calling this again discards earlier parameter
			// objects and any values they held. Each parameter gets a name, SQL type and
			// SourceColumn but no value.
			this.DataParams = new SqlParamDictionary();
					IDbDataParameter _p_as_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
					// SourceColumn ties the parameter to the DataRow column of the same name;
					// ADO.NET data adapters use that link to take the parameter value from a row.
					_p_as_CompanyID.SourceColumn = "CompanyID";
					DataParams.Add("@CompanyID", _p_as_CompanyID);
					IDbDataParameter _p_as_BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
					_p_as_BranchID.SourceColumn = "BranchID";
					DataParams.Add("@BranchID", _p_as_BranchID);
					IDbDataParameter _p_as_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
					_p_as_DeviceID.SourceColumn = "DeviceID";
					DataParams.Add("@DeviceID", _p_as_DeviceID);
					IDbDataParameter _p_as_EmailTimestamp = SqlFactory.CreateParam("@EmailTimestamp", SqlDbType.BigInt);
					_p_as_EmailTimestamp.SourceColumn = "EmailTimestamp";
					DataParams.Add("@EmailTimestamp", _p_as_EmailTimestamp);
					// EmailSent maps to SQL Bit, carrying true, false or null from the bool?
					// property.
					IDbDataParameter _p_as_EmailSent = SqlFactory.CreateParam("@EmailSent", SqlDbType.Bit);
					_p_as_EmailSent.SourceColumn = "EmailSent";
					DataParams.Add("@EmailSent", _p_as_EmailSent);
					IDbDataParameter _p_as_ChangeTimestamp = SqlFactory.CreateParam("@ChangeTimestamp", SqlDbType.BigInt);
					_p_as_ChangeTimestamp.SourceColumn = "ChangeTimestamp";
					DataParams.Add("@ChangeTimestamp", _p_as_ChangeTimestamp);
					IDbDataParameter _p_as_ButlerPrice = SqlFactory.CreateParam("@ButlerPrice", SqlDbType.NVarChar);
					_p_as_ButlerPrice.SourceColumn = "ButlerPrice";
					DataParams.Add("@ButlerPrice", _p_as_ButlerPrice);
					IDbDataParameter _p_as_Price = SqlFactory.CreateParam("@Price", SqlDbType.NVarChar);
					_p_as_Price.SourceColumn = "Price";
					DataParams.Add("@Price", _p_as_Price);
					IDbDataParameter _p_as_Detail1 = SqlFactory.CreateParam("@Detail1", SqlDbType.NVarChar);
					_p_as_Detail1.SourceColumn = "Detail1";
					DataParams.Add("@Detail1", _p_as_Detail1);
					IDbDataParameter _p_as_Detail2 = SqlFactory.CreateParam("@Detail2", SqlDbType.NVarChar);
					_p_as_Detail2.SourceColumn = "Detail2";
					DataParams.Add("@Detail2", _p_as_Detail2);
					IDbDataParameter _p_as_Detail3 = SqlFactory.CreateParam("@Detail3", SqlDbType.NVarChar);
					_p_as_Detail3.SourceColumn = "Detail3";
					DataParams.Add("@Detail3", _p_as_Detail3);
					IDbDataParameter _p_as_Detail4 = SqlFactory.CreateParam("@Detail4", SqlDbType.NVarChar);
					_p_as_Detail4.SourceColumn = "Detail4";
					DataParams.Add("@Detail4", _p_as_Detail4);
					IDbDataParameter _p_as_Detail5 = SqlFactory.CreateParam("@Detail5", SqlDbType.NVarChar);
					_p_as_Detail5.SourceColumn = "Detail5";
					DataParams.Add("@Detail5", _p_as_Detail5);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
					// Looks up each parameter by the same @ key that BuildDataParams and the SQL
					// text use. Values are read from the properties at the moment of the call, so
					// later property changes need another call.
					PersistentObject.SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
					PersistentObject.SetParameterValue(paramlist, "@BranchID", this._BranchID);
					PersistentObject.SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
					PersistentObject.SetParameterValue(paramlist, "@EmailTimestamp", this._EmailTimestamp);
					PersistentObject.SetParameterValue(paramlist, "@EmailSent", this._EmailSent);
					PersistentObject.SetParameterValue(paramlist, "@ChangeTimestamp", this._ChangeTimestamp);
					PersistentObject.SetParameterValue(paramlist, "@ButlerPrice", this._ButlerPrice);
					PersistentObject.SetParameterValue(paramlist, "@Price", this._Price);
					PersistentObject.SetParameterValue(paramlist, "@Detail1", this._Detail1);
					PersistentObject.SetParameterValue(paramlist, "@Detail2", this._Detail2);
					PersistentObject.SetParameterValue(paramlist, "@Detail3", this._Detail3);
					PersistentObject.SetParameterValue(paramlist, "@Detail4", this._Detail4);
					PersistentObject.SetParameterValue(paramlist, "@Detail5", this._Detail5);
		}
		#endregion

		#region Copy Constructors
		
        /// <summary>
        /// InitializeObject runs first with the source object, then the interface overload copies
        /// the 13 values through the setters.
        /// </summary>
        public virtual void Copy(BranchDeviceDetail existingobject)
        {
           this.InitializeObject(existingobject);
           this.Copy((IBranchDeviceDetail)existingobject);
        }

	
        /// <summary>
        /// Creates a fresh BranchDeviceDetail and fills it through Copy(BranchDeviceDetail), so the
        /// new object gets both the InitializeObject step and the property values.
        /// </summary>
        public virtual BranchDeviceDetail Copy()
        {
            BranchDeviceDetail newBranchDeviceDetail = new BranchDeviceDetail();
            newBranchDeviceDetail.Copy(this);
            return newBranchDeviceDetail;
        }

        /// <summary>
        /// T must be BranchDeviceDetail or a subclass with a parameterless constructor.
        /// newT.Copy(this) binds to the BranchDeviceDetail overload, and because it is virtual, a
        /// subclass override of it runs instead.
        /// </summary>
        public virtual T Copy<T>() where T : BranchDeviceDetail, new()
        {
            var newT = new T();
            newT.Copy(this);
            return newT;
        }
		#endregion

		#region XML Serialization
		/// <summary>
		/// Builds a new XmlSerializer for this type on each call.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(BranchDeviceDetail));
		}
		#endregion

		#region Base Object Overrides

		/// <summary>
		/// Unlike GetCopy, this skips InitializeObject and copies only the 13 property values. A
		/// source that does not implement IBranchDeviceDetail makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IBranchDeviceDetail)existing);
		}
		
		/// <summary>
		/// Takes the same two steps as Copy(BranchDeviceDetail), InitializeObject first and then
		/// the property values, but returns the result typed as PersistentObject.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			BranchDeviceDetail item = new BranchDeviceDetail();
			item.InitializeObject(this);
			item.Copy(this);
			return item;
		}
		
	    /// <summary>
	    /// A null copy casts to null, and IsEqual then returns false. A non-null object that does
	    /// not implement IBranchDeviceDetail makes the cast throw InvalidCastException.
	    /// </summary>
	    public override bool IsEqual(PersistentObject copy)
	    {
			return this.IsEqual((IBranchDeviceDetail)copy);
	    }
		#endregion
	}
	

}
