/*
 * Maps one row of the CompanyParams table (a name, a value, a company Guid and a byte type) to an
 * object and back. Data comes in from a DataRow through ParseRow or from a reader through
 * ReadReader. It goes out through ToRow, or through the named SQL parameters that BuildDataParams
 * creates and UpdateDataParameters fills for the insert and update texts. The PersistentObject
 * overrides cast to ICompanyParams and route into the same Copy and IsEqual.
 */
using System;
using System.Reflection;
using System.Data;

using System.Data.SqlClient;

using System.Xml.Serialization;
using System.Xml.Schema;

using PersistentLib;

namespace BririLor
{
	[Serializable()]
	[Table("CompanyParams")]
	public class CompanyParams : PersistentTable, ICompanyParams
	{        	
		#region Initialization
		protected string _p_name;
		protected string _p_value;
		protected System.Nullable<Guid> _p_companyid;
		protected System.Nullable<byte> _p_type;
        		
		/// <summary>
		/// The column length of 20 matches the NVarChar size in the parameter attribute. The setter
		/// itself neither trims nor rejects longer text.
		/// </summary>
		[Column("Name", typeof(string), 20)]
        [Parameter("@Name", SqlDbType.NVarChar, 20, "Name")]
		public virtual string _Name
		{
			set 
			{ 
				SendPropertyChanging("_Name", value); 
				_p_name = value;
				SendPropertyChanged("_Name");
			}
			get { return _p_name; }
		}
		
		[Column("Value", typeof(string), 100)]
        [Parameter("@Value", SqlDbType.NVarChar, 100, "Value")]
		public virtual string _Value
		{
			set 
			{ 
				SendPropertyChanging("_Value", value); 
				_p_value = value;
				SendPropertyChanged("_Value");
			}
			get { return _p_value; }
		}
		
		[Column("CompanyID", typeof(System.Nullable<Guid>), false)]
        [Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Nullable<Guid> _CompanyID
		{
			set 
			{ 
				SendPropertyChanging("_CompanyID", value); 
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
			get { return _p_companyid; }
		}				
		
		[Column("Type", typeof(System.Nullable<byte>), false)]
        [Parameter("@Type", SqlDbType.TinyInt, "Type")]
		public virtual System.Nullable<byte> _Type
		{
			set 
			{ 
				SendPropertyChanging("_Type", value); 
				_p_type = value;
				SendPropertyChanged("_Type");
			}
			get { return _p_type; }
		}					
		
        #endregion

        public override string PhysicalTableName
        {
            get { return "CompanyParams"; }
        }
        
        /// <summary>
        /// These column and @ parameter names must match the keys that BuildDataParams adds and
        /// UpdateDataParameters sets. Renaming or adding a column means changing all three places
        /// together with the attribute pairs.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into CompanyParams ( Name, Value, CompanyID, Type) Values ( @Name, @Value, @CompanyID, @Type )";

		public override string InsertCommandText
		{
			get { return DefaultInsertQuery; }
		}
		
		/// <summary>
		/// Holds only the assignment list of an update. It sets all four columns from the same
		/// parameters that the insert uses.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "Name = @Name, Value = @Value, CompanyID = @CompanyID, Type = @Type";

		public override string UpdateCommandSetText
		{
			get { return DefaultUpdateSetQuery; }
		}
		
		protected virtual void InternalCopy(CompanyParams existingobject)
		{
			if (existingobject == null)
            {
                return;
            }
            
			_p_name = existingobject._p_name;
			_p_value = existingobject._p_value;
			_p_companyid = existingobject._p_companyid;
			_p_type = existingobject._p_type;
		}


        public virtual void Copy(ICompanyParams existingobject)
        {
            if (existingobject == null)
            {
                return;
            }
            
            this._Name = existingobject._Name;            
            this._Value = existingobject._Value;            
            this._CompanyID = existingobject._CompanyID;            
            this._Type = existingobject._Type;
        }

        
        public virtual bool IsEqual(ICompanyParams existingobject)
        {
            if (existingobject == null)
                return false;
            
            if (this._Name != existingobject._Name) return false;            
            if (this._Value != existingobject._Value) return false;            
            if (this._CompanyID != existingobject._CompanyID) return false;            
            if(this._Type != existingobject._Type) return false;				           
                
            return true;
        } 

        
        #region Column Definitions
        
        public enum Fields
        {
			_Name = 0,
			_Value = 1,
			_CompanyID = 2,
			_Type = 3
                    
        }
        #endregion

        #region ITable Members

        /// <summary>
        /// Reads each column by name and casts the returned object. A null gives a null property,
        /// but a boxed value of another type, such as an int for Type, throws InvalidCastException.
        /// </summary>
        public override void ParseRow(System.Data.DataRow row)
        {
            this._Name = (string)PersistentObject.GetRowValue(row, "Name");            

            this._Value = (string)PersistentObject.GetRowValue(row, "Value");            

            this._CompanyID = (System.Nullable<Guid>)PersistentObject.GetRowValue(row, "CompanyID");            

			this._Type = (System.Nullable<byte>)PersistentObject.GetRowValue(row, "Type");		

		}
        
        /// <summary>
        /// Fills the given item rather than this object. The item must be a CompanyParams, or the
        /// cast throws.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((CompanyParams)item)._Name = (string)reader.GetField("NAME" );

            ((CompanyParams)item)._Value = (string)reader.GetField("VALUE" );

            ((CompanyParams)item)._CompanyID = (Guid?)reader.GetField("COMPANYID" );

            ((CompanyParams)item)._Type = (System.Nullable<byte>)reader.GetField("TYPE" );
        }

        /// <summary>
        /// BeforeToRow runs before any column is written and AfterToRow runs after all four, and
        /// the same row instance is returned.
        /// </summary>
        public override System.Data.DataRow ToRow(System.Data.DataRow row)
        {
            BeforeToRow(row);

            PersistentObject.SetRowValue(row, "Name", _Name);
			
            PersistentObject.SetRowValue(row, "Value", _Value);
			
            PersistentObject.SetRowValue(row, "CompanyID", _CompanyID);
			
            PersistentObject.SetRowValue(row, "Type", _Type);
			
            AfterToRow(row);

            return row;
        }

        /// <summary>
        /// Replaces any earlier DataParams with a fresh dictionary, so calling it again discards
        /// values set before. Each SourceColumn names the DataRow column the parameter is bound to,
        /// and each key is the same @ name used in the query texts.
        /// </summary>
        public override void BuildDataParams() 
        {
            this.DataParams = new SqlParamDictionary();
            
            var _Namep = this.SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            _Namep.SourceColumn = "Name";
            this.DataParams.Add("@Name", _Namep);
            var _Valuep = this.SqlFactory.CreateParam("@Value", SqlDbType.NVarChar);
            _Valuep.SourceColumn = "Value";
            this.DataParams.Add("@Value", _Valuep);
            var _CompanyIDp = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            _CompanyIDp.SourceColumn = "CompanyID";
            this.DataParams.Add("@CompanyID", _CompanyIDp);
            var _Typep = this.SqlFactory.CreateParam("@Type", SqlDbType.TinyInt);
            _Typep.SourceColumn = "Type";
            this.DataParams.Add("@Type", _Typep);
        }

        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@Name", _Name);            

            PersistentObject.SetParameterValue(paramlist, "@Value", _Value);            

            PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);            

            PersistentObject.SetParameterValue(paramlist, "@Type", _Type);			

        }
        
        #endregion

        /// <summary>
        /// InitializeObject runs first. The cast then selects the interface overload; without it,
        /// overload resolution would pick this same method again and recurse without end.
        /// </summary>
        public virtual void Copy(CompanyParams existingobject)
        {            
            InitializeObject(existingobject);

            this.Copy((ICompanyParams)existingobject);
        }

        /// <summary>
        /// Because this is a CompanyParams, copy.Copy(this) binds to Copy(CompanyParams), so the
        /// new object receives InitializeObject as well as the four values.
        /// </summary>
        public virtual CompanyParams Copy()
        {            
            CompanyParams copy = new CompanyParams();

            copy.Copy(this);

            return copy;
        }
		
		/// <summary>
		/// Lets a caller get a subclass instance. The new T is filled through the virtual
		/// Copy(CompanyParams), so a subclass override decides what else is copied.
		/// </summary>
		public virtual T Copy<T>() where T: CompanyParams, new()
		{
			T copy = new T();
			
			copy.Copy(this);
			
			return copy;
		}	
		
		#region IO

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(CompanyParams));
		}

		#endregion
		
		#region IPersistentObject Members

		/// <summary>
		/// The cast throws InvalidCastException if existing does not implement ICompanyParams. A
		/// null passes the cast, and Copy then leaves this object unchanged.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((ICompanyParams)existing);
		}

		public override PersistentObject GetCopy()
		{
            CompanyParams copy = new CompanyParams();

            copy.InitializeObject(this);

			copy.Copy(this);

			return copy;
		}

		/// <summary>
		/// A null copy reaches IsEqual(ICompanyParams) and yields false. An argument that does not
		/// implement ICompanyParams throws on the cast instead of returning false.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((ICompanyParams)copy);
		}

		#endregion
	}
}
