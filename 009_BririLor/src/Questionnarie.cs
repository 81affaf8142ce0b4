/*
 * Maps one row of the Questionnarie table to an object with eight nullable columns: three GUID
 * keys, a name of up to 100 characters and four bit flags. Each column appears in several parallel
 * lists: a backing field and notifying property, the insert and update SQL text, ParseRow and
 * ReadReader for loading, ToRow for writing a DataRow, and BuildDataParams and
 * UpdateDataParameters for SQL parameters. Copy and IsEqual accept any IQuestionnarie, while the
 * Questionnarie overloads also run InitializeObject. Adding or renaming a column means editing
 * every one of these lists together, because parameter names such as @Name are matched only as
 * plain strings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using System.Web.ClientServices.Providers;
using PersistentLib;


namespace BririLor
{
    /// <summary>
    /// Serializable lets runtime serialization include the instance fields; the Table attribute
    /// repeats the name that PhysicalTableName returns as a literal, so a table rename has to touch
    /// both.
    /// </summary>
    [System.Serializable()]
    [Table("Questionnarie")]
    public class Questionnarie : PersistentTable, IQuestionnarie
    {
        
        protected static string DefaultInsertQuery = "Insert into Questionnarie ( " +
"ID, " +
"CompanyID, " +
"CountryID, " +
"Name, " +
"HasFreeText, " +
"IsSmiley, " +
"IsRate, " +
"IsThumb) Values ( " +
"@ID, " +
"@CompanyID, " +
"@CountryID, " +
"@Name, " +
"@HasFreeText, " +
"@IsSmiley, " +
"@IsRate, " +
"@IsThumb )";
        
        protected static string DefaultUpdateSetQuery = "ID = @ID, " +
"CompanyID = @CompanyID, " +
"CountryID = @CountryID, " +
"Name = @Name, " +
"HasFreeText = @HasFreeText, " +
"IsSmiley = @IsSmiley, " +
"IsRate = @IsRate, " +
"IsThumb = @IsThumb";
        
        #region Properties
        
        /// <summary>
        /// Backing fields start as null. InternalCopy writes them directly, which skips the change
        /// notifications that the properties send.
        /// </summary>
        protected System.Nullable<System.Guid> _p_id;
        
        protected System.Nullable<System.Guid> _p_companyid;
        
        protected System.Nullable<System.Guid> _p_countryid;
        
        protected string _p_name;
        
        protected System.Nullable<bool> _p_hasfreetext;
        
        protected System.Nullable<bool> _p_issmiley;
        
        protected System.Nullable<bool> _p_israte;
        
        protected System.Nullable<bool> _p_isthumb;
        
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
                // SendPropertyChanging receives the incoming value before the store, and
                // SendPropertyChanged follows it. This happens on every assignment, because the
                // setter never checks whether the value changed.
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }
        
        [Column("CompanyID", typeof(System.Nullable<System.Guid>), false)]
        [Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
        public virtual System.Nullable<System.Guid> _CompanyID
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
        
        [Column("CountryID", typeof(System.Nullable<System.Guid>), false)]
        [Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
        public virtual System.Nullable<System.Guid> _CountryID
        {
            get
            {
                return _p_countryid;
            }
            set
            {
                SendPropertyChanging("_CountryID", value);
                _p_countryid = value;
                SendPropertyChanged("_CountryID");
            }
        }
        
        /// <summary>
        /// The attributes give a length of 100, but the setter does not check length, so a longer
        /// string is kept as is in the object.
        /// </summary>
        [Column("Name", typeof(string), 100)]
        [Parameter("@Name", SqlDbType.NVarChar, 100, "Name")]
        public virtual string _Name
        {
            get
            {
                return _p_name;
            }
            set
            {
                SendPropertyChanging("_Name", value );
                _p_name = value;
                SendPropertyChanged("_Name");
            }
        }
        
        /// <summary>
        /// This flag and the three below are nullable bools, so each has three states: true, false
        /// and null.
        /// </summary>
        [Column("HasFreeText", typeof(System.Nullable<bool>), false)]
        [Parameter("@HasFreeText", SqlDbType.Bit, "HasFreeText")]
        public virtual System.Nullable<bool> _HasFreeText
        {
            get
            {
                return _p_hasfreetext;
            }
            set
            {
                SendPropertyChanging("_HasFreeText", value );
                _p_hasfreetext = value;
                SendPropertyChanged("_HasFreeText");
            }
        }
        
        [Column("IsSmiley", typeof(System.Nullable<bool>), false)]
        [Parameter("@IsSmiley", SqlDbType.Bit, "IsSmiley")]
        public virtual System.Nullable<bool> _IsSmiley
        {
            get
            {
                return _p_issmiley;
            }
            set
            {
                SendPropertyChanging("_IsSmiley", value );
                _p_issmiley = value;
                SendPropertyChanged("_IsSmiley");
            }
        }
        
        [Column("IsRate", typeof(System.Nullable<bool>), false)]
        [Parameter("@IsRate", SqlDbType.Bit, "IsRate")]
        public virtual System.Nullable<bool> _IsRate
        {
            get
            {
                return _p_israte;
            }
            set
            {
                SendPropertyChanging("_IsRate", value );
                _p_israte = value;
                SendPropertyChanged("_IsRate");
            }
        }
        
        [Column("IsThumb", typeof(System.Nullable<bool>), false)]
        [Parameter("@IsThumb", SqlDbType.Bit, "IsThumb")]
        public virtual System.Nullable<bool> _IsThumb
        {
            get
            {
                return _p_isthumb;
            }
            set
            {
                SendPropertyChanging("_IsThumb", value );
                _p_isthumb = value;
                SendPropertyChanged("_IsThumb");
            }
        }
        #endregion
        
        
        /// <summary>
        /// Returns the same literal table name that the insert text uses.
        /// </summary>
        public override string PhysicalTableName
        {
            get
            {
                return "Questionnarie";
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
        
        #region Interface Code
        
        	
		/// <summary>
		/// Copies the backing fields directly, so no SendPropertyChanging or SendPropertyChanged
		/// call is made. The (object) cast makes the null test a reference comparison that no ==
		/// overload can change, and a null source leaves this object as it was.
		/// </summary>
		protected virtual void InternalCopy( Questionnarie existingobject )
		{
		    if( (object)existingobject == null )
		        {
		            return;
		         }


		    _p_id = existingobject._p_id;
		    _p_companyid = existingobject._p_companyid;
		    _p_countryid = existingobject._p_countryid;
		    _p_name = existingobject._p_name;
		    _p_hasfreetext = existingobject._p_hasfreetext;
		    _p_issmiley = existingobject._p_issmiley;
		    _p_israte = existingobject._p_israte;
		    _p_isthumb = existingobject._p_isthumb;


		}

		/// <summary>
		/// Assigns through the properties, so each of the eight assignments raises its own changing
		/// and changed pair, in column order. A null source returns early with nothing changed.
		/// Unlike Copy(Questionnarie), this overload does not call InitializeObject.
		/// </summary>
		public virtual void Copy(IQuestionnarie existingobject)
		{
		   if( existingobject == null )
		       {
		           return;
		        }


		    _ID = existingobject._ID;
		    _CompanyID = existingobject._CompanyID;
		    _CountryID = existingobject._CountryID;
		    _Name = existingobject._Name;
		    _HasFreeText = existingobject._HasFreeText;
		    _IsSmiley = existingobject._IsSmiley;
		    _IsRate = existingobject._IsRate;
		    _IsThumb = existingobject._IsThumb;


		}

		/// <summary>
		/// Uses the lifted Nullable operators: two nulls count as equal and a null against a value
		/// counts as unequal. Name is compared by content with ordinal, case-sensitive rules.
		/// Example: both _ID null and Names "A" and "a" pass the ID test, then return false at the
		/// Name test. A null argument returns false.
		/// </summary>
		public virtual bool IsEqual(IQuestionnarie existingobject)
		{
		   if( existingobject == null )
		       {
		           return false;
		        }


		   if( this._ID != existingobject._ID ) return false;
		   if( this._CompanyID != existingobject._CompanyID ) return false;
		   if( this._CountryID != existingobject._CountryID ) return false;
		   if( this._Name != existingobject._Name ) return false;
		   if( this._HasFreeText != existingobject._HasFreeText ) return false;
		   if( this._IsSmiley != existingobject._IsSmiley ) return false;
		   if( this._IsRate != existingobject._IsRate ) return false;
		   if( this._IsThumb != existingobject._IsThumb ) return false;
		   return true;


		}

        

        #endregion
        

        
        /// <summary>
        /// Each cast unboxes what GetRowValue returns. It succeeds only when that value is null or
        /// exactly the target type, and otherwise throws InvalidCastException. Because values go
        /// through the setters, loading one row raises eight notification pairs.
        /// </summary>
        public override void ParseRow(System.Data.DataRow row)
        {
            this._ID = (System.Nullable<System.Guid>) PersistentObject.GetRowValue(row, "ID");
            this._CompanyID = (System.Nullable<System.Guid>) PersistentObject.GetRowValue(row, "CompanyID");
            this._CountryID = (System.Nullable<System.Guid>) PersistentObject.GetRowValue(row, "CountryID");
            this._Name = (string) PersistentObject.GetRowValue(row, "Name");
            this._HasFreeText = (System.Nullable<bool>) PersistentObject.GetRowValue(row, "HasFreeText");
            this._IsSmiley = (System.Nullable<bool>) PersistentObject.GetRowValue(row, "IsSmiley");
            this._IsRate = (System.Nullable<bool>) PersistentObject.GetRowValue(row, "IsRate");
            this._IsThumb = (System.Nullable<bool>) PersistentObject.GetRowValue(row, "IsThumb");
		}
    	 
    	/// <summary>
    	/// Fills the item argument rather than this, after casting it to Questionnarie, so any
    	/// other PersistentObject type throws InvalidCastException. The field names are given in
    	/// upper case, unlike the mixed-case names in ParseRow and ToRow.
    	/// </summary>
    	public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
          ((Questionnarie) item)._ID = (System.Nullable<System.Guid>) reader.GetField("ID");
          ((Questionnarie) item)._CompanyID = (System.Nullable<System.Guid>) reader.GetField("COMPANYID");
          ((Questionnarie) item)._CountryID = (System.Nullable<System.Guid>) reader.GetField("COUNTRYID");
          ((Questionnarie) item)._Name = (string) reader.GetField("NAME");
          ((Questionnarie) item)._HasFreeText = (System.Nullable<bool>) reader.GetField("HASFREETEXT");
          ((Questionnarie) item)._IsSmiley = (System.Nullable<bool>) reader.GetField("ISSMILEY");
          ((Questionnarie) item)._IsRate = (System.Nullable<bool>) reader.GetField("ISRATE");
          ((Questionnarie) item)._IsThumb = (System.Nullable<bool>) reader.GetField("ISTHUMB");
		}
        
        /// <summary>
        /// BeforeToRow runs before any column is set, and AfterToRow runs after all eight. The row
        /// passed in is the one returned, and null property values reach SetRowValue unchanged.
        /// </summary>
        public override System.Data.DataRow ToRow(System.Data.DataRow row)
        {
           BeforeToRow( row );
  		   PersistentObject.SetRowValue(row, "ID", _ID);
  		   PersistentObject.SetRowValue(row, "CompanyID", _CompanyID);
  		   PersistentObject.SetRowValue(row, "CountryID", _CountryID);
  		   PersistentObject.SetRowValue(row, "Name", _Name);
  		   PersistentObject.SetRowValue(row, "HasFreeText", _HasFreeText);
  		   PersistentObject.SetRowValue(row, "IsSmiley", _IsSmiley);
  		   PersistentObject.SetRowValue(row, "IsRate", _IsRate);
  		   PersistentObject.SetRowValue(row, "IsThumb", _IsThumb);

           AfterToRow( row );
		   return row;
        }
        
        
        
        /// <summary>
        /// Each call points DataParams at a fresh dictionary. Each parameter's SourceColumn names
        /// the DataRow column of the same name, which ADO.NET data adapters use to take the
        /// parameter's value from a row.
        /// </summary>
        public override void BuildDataParams()
        {
           DataParams = new SqlParamDictionary();
           IDbDataParameter p;
    		p = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier); 
    		p.SourceColumn = "ID";
    		DataParams.Add("@ID", p );
    		p = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier); 
    		p.SourceColumn = "CompanyID";
    		DataParams.Add("@CompanyID", p );
    		p = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier); 
    		p.SourceColumn = "CountryID";
    		DataParams.Add("@CountryID", p );
    		p = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar); 
    		p.SourceColumn = "Name";
    		DataParams.Add("@Name", p );
    		p = SqlFactory.CreateParam("@HasFreeText", SqlDbType.Bit); 
    		p.SourceColumn = "HasFreeText";
    		DataParams.Add("@HasFreeText", p );
    		p = SqlFactory.CreateParam("@IsSmiley", SqlDbType.Bit); 
    		p.SourceColumn = "IsSmiley";
    		DataParams.Add("@IsSmiley", p );
    		p = SqlFactory.CreateParam("@IsRate", SqlDbType.Bit); 
    		p.SourceColumn = "IsRate";
    		DataParams.Add("@IsRate", p );
    		p = SqlFactory.CreateParam("@IsThumb", SqlDbType.Bit); 
    		p.SourceColumn = "IsThumb";
    		DataParams.Add("@IsThumb", p );

        }
        
        
        
        /// <summary>
        /// Sets each parameter, keyed by the same @ names used in the SQL text and BuildDataParams,
        /// to the current property value, null included.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist )
        {
           SetParameterValue(paramlist, "@ID", _ID );
           SetParameterValue(paramlist, "@CompanyID", _CompanyID );
           SetParameterValue(paramlist, "@CountryID", _CountryID );
           SetParameterValue(paramlist, "@Name", _Name );
           SetParameterValue(paramlist, "@HasFreeText", _HasFreeText );
           SetParameterValue(paramlist, "@IsSmiley", _IsSmiley );
           SetParameterValue(paramlist, "@IsRate", _IsRate );
           SetParameterValue(paramlist, "@IsThumb", _IsThumb );

        }
        
		#region Copy Functions
		
		
		/// <summary>
		/// InitializeObject runs first with the source, then the values are copied. The explicit
		/// cast selects Copy(IQuestionnarie); without it the call would bind to this same overload
		/// and recurse.
		/// </summary>
		public virtual void Copy(Questionnarie existingobject)
		{
		   InitializeObject(existingobject);
		   Copy( (IQuestionnarie) existingobject);
		   
		}
		
		/// <summary>
		/// Always creates a plain Questionnarie, even when called on a derived type. Passing this,
		/// typed Questionnarie, binds to Copy(Questionnarie), so InitializeObject runs as well.
		/// </summary>
		public virtual Questionnarie Copy()
		{
		   Questionnarie newobject = new Questionnarie();
		   newobject.Copy( this );
		   return newobject;
		}
		
		/// <summary>
		/// Lets the caller choose a derived result type that has a public parameterless
		/// constructor. The Copy call on newobject is virtual, so an override of
		/// Copy(Questionnarie) in T takes effect.
		/// </summary>
		public virtual T Copy<T>()  where T : Questionnarie, new()
		{
		   T newobject = new T();
		   newobject.Copy( this );
		   return newobject;
		}
				
		#endregion

        #region XML Serialization
        /// <summary>
        /// Builds a new XmlSerializer for Questionnarie on every call. It is private, so only code
        /// inside this class can reach it.
        /// </summary>
        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(Questionnarie));
        }
        #endregion
        
               
        /// <summary>
        /// Copies values only and skips InitializeObject. A null argument casts to null and leaves
        /// this unchanged, while an object that is not an IQuestionnarie throws
        /// InvalidCastException.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            Copy( (IQuestionnarie ) existing );
        }
        
        /// <summary>
        /// InitializeObject runs here, then Copy(this) binds to Copy(Questionnarie), which calls
        /// InitializeObject again with the same source before copying the eight values.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            Questionnarie newitem = new Questionnarie();
            newitem.InitializeObject(this);
            newitem.Copy( this );
            return newitem;
            
        }
        
        /// <summary>
        /// A null argument casts to null and yields false. An object that does not implement
        /// IQuestionnarie throws InvalidCastException instead of returning false.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((IQuestionnarie) copy);
        }

        public Questionnarie()
        {
            
        }
        
        /// <summary>
        /// Members follow property order with implicit values 0 to 7, so inserting a member in the
        /// middle renumbers every member after it.
        /// </summary>
        public enum Fields
        {
            
            _ID,
            _CompanyID,
            _CountryID,
            _Name,
            _HasFreeText,
            _IsSmiley,
            _IsRate,
            _IsThumb,
            
        }
        
    }
}
