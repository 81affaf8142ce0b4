/*
 * Maps a Role table row with two columns, a nullable GUID ID and a Name of up to 100 characters,
 * using the same layout as Questionnarie. It has notifying properties, insert and update-set SQL
 * text, row loading in ParseRow and ReadReader, row writing in ToRow, and parameter setup in
 * BuildDataParams and UpdateDataParameters. Copy and IsEqual work through IRole. The strings @ID
 * and @Name must match in the SQL text and in both parameter methods, because they are looked up
 * by name.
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
    [System.Serializable()]
    [Table("Role")]
    public class Role : PersistentTable, IRole
    {
        
        protected static string DefaultInsertQuery = "Insert into Role ( " +
"ID, " +
"Name) Values ( " +
"@ID, " +
"@Name )";
        
        protected static string DefaultUpdateSetQuery = "ID = @ID, " +
"Name = @Name";
        
        #region Properties
        
        protected System.Nullable<System.Guid> _p_id;
        
        protected string _p_name;
        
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
                // Changing is sent with the new value before the store and changed after it, on
                // every assignment.
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }
        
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
        #endregion
        
        
        public override string PhysicalTableName
        {
            get
            {
                return "Role";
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
		/// Copies both fields without going through the setters, so no notifications are sent. A
		/// null source, tested by reference, is ignored.
		/// </summary>
		protected virtual void InternalCopy( Role existingobject )
		{
		    if( (object)existingobject == null )
		        {
		            return;
		         }


		    _p_id = existingobject._p_id;
		    _p_name = existingobject._p_name;


		}

		/// <summary>
		/// Assigns through the setters, so two notification pairs fire, for ID first and then Name.
		/// A null source returns with nothing changed.
		/// </summary>
		public virtual void Copy(IRole existingobject)
		{
		   if( existingobject == null )
		       {
		           return;
		        }


		    _ID = existingobject._ID;
		    _Name = existingobject._Name;


		}

		/// <summary>
		/// Two null IDs count as equal, and Name is compared ordinally. Example: equal IDs with
		/// Names "Admin" and "admin" return false. A null argument returns false.
		/// </summary>
		public virtual bool IsEqual(IRole existingobject)
		{
		   if( existingobject == null )
		       {
		           return false;
		        }


		   if( this._ID != existingobject._ID ) return false;
		   if( this._Name != existingobject._Name ) return false;
		   return true;


		}

        

        #endregion
        

        
        /// <summary>
        /// Each unboxing cast throws InvalidCastException if GetRowValue returns something other
        /// than null or the exact type.
        /// </summary>
        public override void ParseRow(System.Data.DataRow row)
        {
            this._ID = (System.Nullable<System.Guid>) PersistentObject.GetRowValue(row, "ID");
            this._Name = (string) PersistentObject.GetRowValue(row, "Name");
		}
    	 
    	/// <summary>
    	/// Casts item to Role, so any other PersistentObject type throws InvalidCastException.
    	/// Field names are passed in upper case.
    	/// </summary>
    	public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
          ((Role) item)._ID = (System.Nullable<System.Guid>) reader.GetField("ID");
          ((Role) item)._Name = (string) reader.GetField("NAME");
		}
        
        /// <summary>
        /// Sets both columns between BeforeToRow and AfterToRow, then returns the same row it was
        /// given.
        /// </summary>
        public override System.Data.DataRow ToRow(System.Data.DataRow row)
        {
           BeforeToRow( row );
  		   PersistentObject.SetRowValue(row, "ID", _ID);
  		   PersistentObject.SetRowValue(row, "Name", _Name);

           AfterToRow( row );
		   return row;
        }
        
        
        
        /// <summary>
        /// Each call points DataParams at a new dictionary. SourceColumn links each parameter to
        /// the DataRow column of the same name.
        /// </summary>
        public override void BuildDataParams()
        {
           DataParams = new SqlParamDictionary();
           IDbDataParameter p;
    		p = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier); 
    		p.SourceColumn = "ID";
    		DataParams.Add("@ID", p );
    		p = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar); 
    		p.SourceColumn = "Name";
    		DataParams.Add("@Name", p );

        }
        
        
        
        public override void UpdateDataParameters(SqlParamDictionary paramlist )
        {
           SetParameterValue(paramlist, "@ID", _ID );
           SetParameterValue(paramlist, "@Name", _Name );

        }
        
		#region Copy Functions
		
		
		/// <summary>
		/// The cast to IRole selects the value-copy overload; without it this call would bind to
		/// itself and recurse.
		/// </summary>
		public virtual void Copy(Role existingobject)
		{
		   InitializeObject(existingobject);
		   Copy( (IRole) existingobject);
		   
		}
		
		/// <summary>
		/// Always returns a plain Role. Because this is typed Role, Copy binds to Copy(Role), so
		/// InitializeObject also runs.
		/// </summary>
		public virtual Role Copy()
		{
		   Role newobject = new Role();
		   newobject.Copy( this );
		   return newobject;
		}
		
		public virtual T Copy<T>()  where T : Role, new()
		{
		   T newobject = new T();
		   newobject.Copy( this );
		   return newobject;
		}
				
		#endregion

        #region XML Serialization
        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(Role));
        }
        #endregion
        
               
        public override void CopyDataFrom(PersistentObject existing)
        {
            Copy( (IRole ) existing );
        }
        
        /// <summary>
        /// Calls InitializeObject, then Copy(this) binds to Copy(Role), which calls
        /// InitializeObject again with the same source.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            Role newitem = new Role();
            newitem.InitializeObject(this);
            newitem.Copy( this );
            return newitem;
            
        }
        
        /// <summary>
        /// A null argument yields false, while an object that is not an IRole throws
        /// InvalidCastException.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((IRole) copy);
        }

        public Role()
        {
            
        }
        
        /// <summary>
        /// Implicit values are 0 for _ID and 1 for _Name.
        /// </summary>
        public enum Fields
        {
            
            _ID,
            _Name,
            
        }
        
    }
}
