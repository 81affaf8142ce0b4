 /*
  * Maps one row of the Subscription table to an object and back, supplying the PersistentLib base
  * class with the table name, SQL text, parameters and row or reader conversions. Each property
  * setter wraps the write to its backing field in SendPropertyChanging and SendPropertyChanged, so
  * loading, parsing and copying through properties raise notifications, while InternalCopy writes
  * the fields directly and raises none. Data comes in through ParseRow from a DataRow or
  * ReadReader from a reader. It goes out through ToRow, or through BuildDataParams and then
  * UpdateDataParameters, which use the same parameter names as the insert and update text. Copy,
  * GetCopy and IsEqual work column by column over all nine values.
  */
 using System;
 using System.Collections.Generic;
 using System.Data;
 using System.Data.Linq;
 using System.Xml;
 using System.Xml.Serialization;
 using System.Reflection;
 using PersistentLib;
 
 
 
namespace BririLor
 {
    [Serializable, Table("Subscription")]
    public  class Subscription : PersistentLib.PersistentTable, ISubscription
    {
        /// <summary>
        /// One member per mapped property, named exactly like the properties and listed in the same
        /// order as the columns.
        /// </summary>
        public enum Fields
        {
            _ID,
            _CompanyID,
            _Start,
            _Finish,
            _No,
            _Type,
            _Product,
            _ProductPricePeriod,
            _ProductPriceValue
        }

        /// <summary>
        /// Every backing field is nullable, so a database NULL can be held as null instead of a
        /// default such as 0 or DateTime.MinValue.
        /// </summary>
        protected Nullable<int> _p_id;
        protected Nullable<System.Guid> _p_companyid;
        protected Nullable<System.DateTime> _p_start;
        protected Nullable<System.DateTime> _p_finish;
        protected Nullable<int> _p_no;
        protected string _p_type;
        protected Nullable<byte> _p_product;
        protected Nullable<byte> _p_productpriceperiod;
        protected Nullable<decimal> _p_productpricevalue;

         //Attributes of the class
        [Column("ID",typeof(int?), true),
        Parameter("@ID", SqlDbType.Int, "ID")]        
        public virtual Nullable<int> _ID
		{
			get
			{
				return _p_id;
			}
			set 
			{
                // Changing is raised with the incoming value before the field is overwritten, so a
                // listener can still read the old value through the getter; Changed follows once
                // the new value is stored.
                SendPropertyChanging("_ID", value);
				_p_id = value;
                SendPropertyChanged("_ID");
			}
		}
		

         //Attributes of the class
        [Column("CompanyID",typeof(Guid?), false),
        Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]        
        public virtual Nullable<System.Guid> _CompanyID
		{
			get
			{
				return _p_companyid;
			}
			set 
			{
                SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
                SendPropertyChanged("_CompanyID");
			}
		}
		

         //Attributes of the class
        [Column("Start",typeof(DateTime?), false),
        Parameter("@Start", SqlDbType.DateTime, "Start")]        
        public virtual Nullable<System.DateTime> _Start
		{
			get
			{
				return _p_start;
			}
			set 
			{
                SendPropertyChanging("_Start", value);
				_p_start = value;
                SendPropertyChanged("_Start");
			}
		}
		

         //Attributes of the class
        [Column("Finish",typeof(DateTime?), false),
        Parameter("@Finish", SqlDbType.DateTime, "Finish")]        
        public virtual Nullable<System.DateTime> _Finish
		{
			get
			{
				return _p_finish;
			}
			set 
			{
                SendPropertyChanging("_Finish", value);
				_p_finish = value;
                SendPropertyChanged("_Finish");
			}
		}
		

         //Attributes of the class
        [Column("No",typeof(int?), false),
        Parameter("@No", SqlDbType.Int, "No")]        
        public virtual Nullable<int> _No
		{
			get
			{
				return _p_no;
			}
			set 
			{
                SendPropertyChanging("_No", value);
				_p_no = value;
                SendPropertyChanged("_No");
			}
		}
		

         //Attributes of the class
        [Column("Type",typeof(string), 20),
        Parameter("@Type", SqlDbType.NVarChar, 20, "Type")]        
        public virtual string _Type
		{
			get
			{
				return _p_type;
			}
			set 
			{
                SendPropertyChanging("_Type", value);
				_p_type = value;
                SendPropertyChanged("_Type");
			}
		}
		

         //Attributes of the class
        [Column("Product",typeof(byte?), false),
        Parameter("@Product", SqlDbType.TinyInt, "Product")]        
        public virtual Nullable<byte> _Product
		{
			get
			{
				return _p_product;
			}
			set 
			{
                // Product is a byte?, but the value handed to SendPropertyChanging is widened to
                // int?; for example 3 is reported as the int 3, and null stays null.
                SendPropertyChanging("_Product", value.HasValue ? (int?)value.GetValueOrDefault():null);
				_p_product = value;
                SendPropertyChanged("_Product");
			}
		}
		

         //Attributes of the class
        [Column("ProductPricePeriod",typeof(byte?), false),
        Parameter("@ProductPricePeriod", SqlDbType.TinyInt, "ProductPricePeriod")]        
        public virtual Nullable<byte> _ProductPricePeriod
		{
			get
			{
				return _p_productpriceperiod;
			}
			set 
			{
                // Same widening as for Product: a byte period of 12 is reported as the int 12, and
                // null passes through unchanged.
                SendPropertyChanging("_ProductPricePeriod", value.HasValue ? (int?)value.GetValueOrDefault():null);
				_p_productpriceperiod = value;
                SendPropertyChanged("_ProductPricePeriod");
			}
		}
		

         //Attributes of the class
        [Column("ProductPriceValue",typeof(decimal?), false),
        Parameter("@ProductPriceValue", SqlDbType.Decimal, "ProductPriceValue")]        
        public virtual Nullable<decimal> _ProductPriceValue
		{
			get
			{
				return _p_productpricevalue;
			}
			set 
			{
                SendPropertyChanging("_ProductPriceValue", value);
				_p_productpricevalue = value;
                SendPropertyChanged("_ProductPriceValue");
			}
		}
		


        protected static string DefaultInsertQuery =
        "Insert into Subscription ( CompanyID, Start, Finish, No, Type, Product, ProductPricePeriod, ProductPriceValue) "+
        "Values ( @CompanyID, @Start, @Finish, @No, @Type, @Product, @ProductPricePeriod, @ProductPriceValue )";
        
        /// <summary>
        /// Holds only the assignment list, without UPDATE or WHERE, and leaves ID out, so these
        /// assignments never change ID.
        /// </summary>
        protected static string DefaultUpdateSetQuery =
        "CompanyID = @CompanyID, Start = @Start, Finish = @Finish, No = @No, Type = @Type, Product = @Product, ProductPricePeriod = @ProductPricePeriod, ProductPriceValue = @ProductPriceValue";
        

        public override string PhysicalTableName
        {
            get
            {
                return "Subscription";
            }
        }//tablename

        public override string InsertCommandText
        {
            get
            {
                return DefaultInsertQuery;
            }
        }//insertcommandtext

        public override string UpdateCommandSetText
        {
            get
            {
                return DefaultUpdateSetQuery;
            }
        }//updatecommandsettext


  
        /// <summary>
        /// Copies the nine backing fields directly, so no change notifications fire; a null source
        /// returns early and leaves this object as it was.
        /// </summary>
        protected virtual void InternalCopy(Subscription existingobject)
        {
            if (existingobject == null)
            {
                return;
            }

            this._p_id = existingobject._p_id;
            this._p_companyid = existingobject._p_companyid;
 			this._p_start = existingobject._p_start;
 			this._p_finish = existingobject._p_finish;
 			this._p_no = existingobject._p_no;
 			this._p_type = existingobject._p_type;
 			this._p_product = existingobject._p_product;
 			this._p_productpriceperiod = existingobject._p_productpriceperiod;
 			this._p_productpricevalue = existingobject._p_productpricevalue;
		}//internalcopy

        /// <summary>
        /// Assigns through the property setters, so every one of the nine assignments raises a
        /// Changing/Changed pair on this object. ID is copied too, so the copy carries the same key
        /// as the source. A null source changes nothing.
        /// </summary>
        public virtual void Copy(ISubscription existingobject)
        {
            if (existingobject == null)
            {
                return;
            }

            this._ID = existingobject._ID;
            this._CompanyID = existingobject._CompanyID;
 			this._Start = existingobject._Start;
 			this._Finish = existingobject._Finish;
 			this._No = existingobject._No;
 			this._Type = existingobject._Type;
 			this._Product = existingobject._Product;
 			this._ProductPricePeriod = existingobject._ProductPricePeriod;
 			this._ProductPriceValue = existingobject._ProductPriceValue;
		}//copy

		/// <summary>
		/// Returns false at the first differing column. The lifted != on nullables treats two nulls
		/// as equal and null against a value as different.
		/// </summary>
		public virtual bool IsEqual(ISubscription existingobject)
		{
			if(existingobject == null)
			{
				return(false);
			}

            if (this._ID != existingobject._ID)
            {
                return (false);
            }

            if (this._CompanyID != existingobject._CompanyID)
            {
                return (false);
            }

			if(this._Start != existingobject._Start)
			{
				return(false);
			}

			if(this._Finish != existingobject._Finish)
			{
				return(false);
			}

			if(this._No != existingobject._No)
			{
				return(false);
			}

			// String != compares contents ordinally and case-sensitively, so "Monthly" and
			// "monthly" differ, and null differs from an empty string.
			if(this._Type != existingobject._Type)
			{
				return(false);
			}

			if(this._Product != existingobject._Product)
			{
				return(false);
			}

			if(this._ProductPricePeriod != existingobject._ProductPricePeriod)
			{
				return(false);
			}

			// Decimal comparison is numeric, so 1.0m and 1.00m count as equal even though their
			// scales differ.
			if(this._ProductPriceValue != existingobject._ProductPriceValue)
			{
				return(false);
			}

			return(true);
		}//isequal


        /// <summary>
        /// Each value goes through the property setter, so parsing raises change notifications.
        /// Each cast assumes GetRowValue yields exactly the property's type or null; a boxed value
        /// of another type fails the unboxing cast with InvalidCastException.
        /// </summary>
        public override void ParseRow(DataRow row)
        { 
            
            this._ID = (int?)GetRowValue(row, "ID");
            this._CompanyID = (Guid?)GetRowValue(row, "CompanyID");
 			this._Start = (DateTime?)GetRowValue(row, "Start");
 			this._Finish = (DateTime?)GetRowValue(row, "Finish");
 			this._No = (int?)GetRowValue(row, "No");
 			this._Type = (string)GetRowValue(row, "Type");
 			this._Product = (byte?)GetRowValue(row, "Product");
 			this._ProductPricePeriod = (byte?)GetRowValue(row, "ProductPricePeriod");
 			this._ProductPriceValue = (decimal?)GetRowValue(row, "ProductPriceValue");
        } //parserow
        
        /// <summary>
        /// Fills the item passed in, not this instance, so one object can populate others. The item
        /// must be a Subscription, or the first cast throws. Field names here are upper case apart
        /// from ID, while ParseRow uses the mixed-case column names.
        /// </summary>
        public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            
            ((Subscription)item)._ID = (int?)reader.GetField("ID");
            ((Subscription)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
 			((Subscription)item)._Start = (DateTime?)reader.GetField("START");
 			((Subscription)item)._Finish = (DateTime?)reader.GetField("FINISH");
 			((Subscription)item)._No = (int?)reader.GetField("NO");
 			((Subscription)item)._Type = (string)reader.GetField("TYPE");
 			((Subscription)item)._Product = (byte?)reader.GetField("PRODUCT");
 			((Subscription)item)._ProductPricePeriod = (byte?)reader.GetField("PRODUCTPRICEPERIOD");
 			((Subscription)item)._ProductPriceValue = (decimal?)reader.GetField("PRODUCTPRICEVALUE");
        }//readreader
        
        /// <summary>
        /// Order matters: BeforeToRow runs before any column is written and AfterToRow after all
        /// nine. The same row instance passed in is modified and returned.
        /// </summary>
        public override DataRow ToRow(DataRow row)
        {   
            this.BeforeToRow(row);
            SetRowValue(row, "ID", this._ID);
            SetRowValue(row, "CompanyID", this._CompanyID);
            SetRowValue(row, "Start", this._Start);
            SetRowValue(row, "Finish", this._Finish);
            SetRowValue(row, "No", this._No);
            SetRowValue(row, "Type", this._Type);
            SetRowValue(row, "Product", this._Product);
            SetRowValue(row, "ProductPricePeriod", this._ProductPricePeriod);
            SetRowValue(row, "ProductPriceValue", this._ProductPriceValue);
            this.AfterToRow(row);
            return row;
        }
        
        /// <summary>
        /// Replaces DataParams with a fresh dictionary on each call, dropping any parameters built
        /// earlier. SourceColumn ties each parameter to the column of the same name, and the
        /// dictionary key repeats the parameter name with its @ prefix.
        /// </summary>
        public override void BuildDataParams()
        {
            DataParams = new SqlParamDictionary();
            System.Data.IDbDataParameter param;
            
            param = this.SqlFactory.CreateParam("@ID", System.Data.SqlDbType.Int);
            param.SourceColumn = "ID";
            DataParams.Add("@ID", param);
            param = this.SqlFactory.CreateParam("@CompanyID", System.Data.SqlDbType.UniqueIdentifier);
            param.SourceColumn = "CompanyID";
            DataParams.Add("@CompanyID", param);
            param = this.SqlFactory.CreateParam("@Start", System.Data.SqlDbType.DateTime);
            param.SourceColumn = "Start";
            DataParams.Add("@Start", param);
            param = this.SqlFactory.CreateParam("@Finish", System.Data.SqlDbType.DateTime);
            param.SourceColumn = "Finish";
            DataParams.Add("@Finish", param);
            param = this.SqlFactory.CreateParam("@No", System.Data.SqlDbType.Int);
            param.SourceColumn = "No";
            DataParams.Add("@No", param);
            param = this.SqlFactory.CreateParam("@Type", System.Data.SqlDbType.NVarChar);
            param.SourceColumn = "Type";
            DataParams.Add("@Type", param);
            param = this.SqlFactory.CreateParam("@Product", System.Data.SqlDbType.TinyInt);
            param.SourceColumn = "Product";
            DataParams.Add("@Product", param);
            param = this.SqlFactory.CreateParam("@ProductPricePeriod", System.Data.SqlDbType.TinyInt);
            param.SourceColumn = "ProductPricePeriod";
            DataParams.Add("@ProductPricePeriod", param);
            param = this.SqlFactory.CreateParam("@ProductPriceValue", System.Data.SqlDbType.Decimal);
            param.SourceColumn = "ProductPriceValue";
            DataParams.Add("@ProductPriceValue", param);
        }//builddataparams

        /// <summary>
        /// Sets a value for each of the nine names on the given dictionary. The keys match those
        /// registered by BuildDataParams and used in the insert and update text.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", this._ID);
            SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
            SetParameterValue(paramlist, "@Start", this._Start);
            SetParameterValue(paramlist, "@Finish", this._Finish);
            SetParameterValue(paramlist, "@No", this._No);
            SetParameterValue(paramlist, "@Type", this._Type);
            SetParameterValue(paramlist, "@Product", this._Product);
            SetParameterValue(paramlist, "@ProductPricePeriod", this._ProductPricePeriod);
            SetParameterValue(paramlist, "@ProductPriceValue", this._ProductPriceValue);
        }//updatedataparameters

        
		/// <summary>
		/// InitializeObject runs before the values are copied, so whatever it sets up from the
		/// source is in place before the nine setters fire.
		/// </summary>
		public virtual void Copy(Subscription existingobject)
		{
            InitializeObject(existingobject);
			this.Copy((ISubscription)existingobject);
		}//copy

        /// <summary>
        /// Copy(this) binds to the Copy(Subscription) overload, the more specific match, so the new
        /// object is initialized from this one as well as given its values.
        /// </summary>
        public virtual Subscription Copy()
        {
            Subscription tmpobj = new Subscription();
            tmpobj.Copy(this);
            return (tmpobj);
        }//copy

        /// <summary>
        /// Lets a derived type be produced. Only the nine Subscription columns, plus what
        /// InitializeObject carries, are taken from this instance; members added by T keep their
        /// defaults from new T().
        /// </summary>
        public virtual T Copy<T>() where T : Subscription,new()
        {
            T tmpobj = new T();
		    tmpobj.Copy(this);
            return (tmpobj);
        }//copy

        /// <summary>
        /// Builds a new XmlSerializer for Subscription on every call rather than caching one.
        /// </summary>
        private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            return new System.Xml.Serialization.XmlSerializer(typeof(Subscription));
        }//getxmlserializer

        /// <summary>
        /// Unlike Copy(Subscription), this skips InitializeObject and copies only the nine values.
        /// A source that is not an ISubscription makes the cast throw InvalidCastException.
        /// </summary>
        public override void CopyDataFrom(PersistentLib.PersistentObject existing)
        {
            this.Copy((ISubscription)existing);
        }//copydatafrom


        /// <summary>
        /// Copy(this) here again resolves to Copy(Subscription), so InitializeObject is called once
        /// directly and once more inside that overload before the nine values are copied.
        /// </summary>
        public override PersistentLib.PersistentObject GetCopy()
        {
            Subscription copy = new Subscription();
            copy.InitializeObject(this);
            copy.Copy(this);
            return (copy);
        }//getcopy

        /// <summary>
        /// A null argument casts to a null ISubscription and yields false. A non-null object that
        /// is not an ISubscription makes the cast throw InvalidCastException.
        /// </summary>
        public override bool IsEqual(PersistentLib.PersistentObject copy)
        {
            return (this.IsEqual((ISubscription)copy));
        }//isequal

	}//end of class

}//end of namespace
