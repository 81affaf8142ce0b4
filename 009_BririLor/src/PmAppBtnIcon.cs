using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
using System.Linq.Expressions;

namespace BririLor
{
    /// <summary>
    /// Class holding data for a specific record in the PmAppBtnIcon table.
    /// </summary>  
    [Serializable]
    [TableAttribute("PmAppBtnIcon")]
    public class PmAppBtnIcon : PersistentLib.PersistentTable, IPmAppBtnIcon
    {
        /// <summary>
        ///  Prepared Insert command for faster insertions.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into PmAppBtnIcon ( ID, AppID, CompanyID, AppContentID, Name, Path, Hash) Values ( @ID, @AppID, @CompanyID, @AppContentID, @Name, @Path, @Hash )";

        /// <summary>
        ///  Prepared set clause for Update command for faster updates.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, AppID = @AppID, CompanyID = @CompanyID, AppContentID = @AppContentID, Name = @Name, Path = @Path, Hash = @Hash";

        /// <summary>
        /// This is an enumeration just to indicate the field IDs.
        /// </summary>
        public enum Fields
        {
             /// <summary>
             /// This property represents the ID column in the PmAppBtnIcon table. <br></br> &lt;b&gt;PRIMARY KEY&lt;/b&gt; 
             /// </summary>
             _ID = 0 , 
             /// <summary>
             /// This property represents the AppID column in the PmAppBtnIcon table. 
             /// </summary>
             _AppID = 1 , 
             /// <summary>
             /// This property represents the CompanyID column in the PmAppBtnIcon table. 
             /// </summary>
             _CompanyID = 2 , 
             /// <summary>
             /// This property represents the AppContentID column in the PmAppBtnIcon table. 
             /// </summary>
             _AppContentID = 3 , 
             /// <summary>
             /// This property represents the Name column in the PmAppBtnIcon table. 
             /// </summary>
             _Name = 4 , 
             /// <summary>
             /// This property represents the Path column in the PmAppBtnIcon table. 
             /// </summary>
             _Path = 5 , 
             /// <summary>
             /// This property represents the Hash column in the PmAppBtnIcon table. 
             /// </summary>
             _Hash = 6 , 
        } 


        /// <summary>
        /// This property represents the ID column in the PmAppBtnIcon table. <br></br> &lt;b&gt;PRIMARY KEY&lt;/b&gt;
        /// </summary>
        protected Nullable<Guid> _p_id;

        /// <summary>
        /// Virtual ref to _p_id. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("ID", typeof(Nullable<Guid>), false)] 
        [PersistentLib.ParameterAttribute ("@ID", SqlDbType.UniqueIdentifier, "ID")] 
        public virtual Nullable<Guid> _ID 
        { 
            get 
            { 
                return this._p_id;  
            } 
            set 
            { 
                // The changing notification is sent before the field is written, so a listener
                // still sees the old value and is handed the new one as an argument.
                this.SendPropertyChanging ("_ID", value );
                this._p_id = value; 
                // The changed notification is sent only after the field holds the new value.
                this.SendPropertyChanged ("_ID"); 
            } 
        }

        /// <summary>
        /// This property represents the AppID column in the PmAppBtnIcon table. 
        /// </summary>
        protected Nullable<Guid> _p_appid;

        /// <summary>
        /// Virtual ref to _p_appid. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("AppID", typeof(Nullable<Guid>), false)] 
        [PersistentLib.ParameterAttribute ("@AppID", SqlDbType.UniqueIdentifier, "AppID")] 
        public virtual Nullable<Guid> _AppID 
        { 
            get 
            { 
                return this._p_appid;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_AppID", value );
                this._p_appid = value; 
                this.SendPropertyChanged ("_AppID"); 
            } 
        }

        /// <summary>
        /// This property represents the CompanyID column in the PmAppBtnIcon table. 
        /// </summary>
        protected Nullable<Guid> _p_companyid;

        /// <summary>
        /// Virtual ref to _p_companyid. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("CompanyID", typeof(Nullable<Guid>), false)] 
        [PersistentLib.ParameterAttribute ("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")] 
        public virtual Nullable<Guid> _CompanyID 
        { 
            get 
            { 
                return this._p_companyid;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_CompanyID", value );
                this._p_companyid = value; 
                this.SendPropertyChanged ("_CompanyID"); 
            } 
        }

        /// <summary>
        /// This property represents the AppContentID column in the PmAppBtnIcon table. 
        /// </summary>
        protected Nullable<Guid> _p_appcontentid;

        /// <summary>
        /// Virtual ref to _p_appcontentid. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("AppContentID", typeof(Nullable<Guid>), false)] 
        [PersistentLib.ParameterAttribute ("@AppContentID", SqlDbType.UniqueIdentifier, "AppContentID")] 
        public virtual Nullable<Guid> _AppContentID 
        { 
            get 
            { 
                return this._p_appcontentid;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_AppContentID", value );
                this._p_appcontentid = value; 
                this.SendPropertyChanged ("_AppContentID"); 
            } 
        }

        /// <summary>
        /// This property represents the Name column in the PmAppBtnIcon table. 
        /// </summary>
        protected string _p_name;

        /// <summary>
        /// Virtual ref to _p_name. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("Name", typeof(string), 50)] 
        [PersistentLib.ParameterAttribute ("@Name", SqlDbType.NVarChar, 50, "Name")] 
        public virtual string _Name 
        { 
            get 
            { 
                return this._p_name;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_Name", value );
                this._p_name = value; 
                this.SendPropertyChanged ("_Name"); 
            } 
        }

        /// <summary>
        /// This property represents the Path column in the PmAppBtnIcon table. 
        /// </summary>
        protected string _p_path;

        /// <summary>
        /// Virtual ref to _p_path. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("Path", typeof(string), 2147483647)] 
        [PersistentLib.ParameterAttribute ("@Path", SqlDbType.NVarChar, 2147483647, "Path")] 
        public virtual string _Path 
        { 
            get 
            { 
                return this._p_path;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_Path", value );
                this._p_path = value; 
                this.SendPropertyChanged ("_Path"); 
            } 
        }

        /// <summary>
        /// This property represents the Hash column in the PmAppBtnIcon table. 
        /// </summary>
        protected string _p_hash;

        /// <summary>
        /// Virtual ref to _p_hash. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("Hash", typeof(string), 2147483647)] 
        [PersistentLib.ParameterAttribute ("@Hash", SqlDbType.NVarChar, 2147483647, "Hash")] 
        public virtual string _Hash 
        { 
            get 
            { 
                return this._p_hash;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_Hash", value );
                this._p_hash = value; 
                this.SendPropertyChanged ("_Hash"); 
            } 
        }

        #region PersistentTable Members

        /// <summary>
        /// Table name to which this object belongs.
        /// </summary>
        public override string PhysicalTableName 
        {
            get
            {
                // This must name the same table as the TableAttribute and the SQL text above.
                return "PmAppBtnIcon";
            }
        }

        /// <summary>
        /// Insert Query as prepared for this object
        /// </summary>
        public override string InsertCommandText 
        {
            get
            {
                // The insert statement lists all seven columns, ID included, so the key must be
                // set on the object before insert.
                return DefaultInsertQuery;
            }
        }

        /// <summary>
        /// Update Query as prepared for this object
        /// </summary>
        public override string UpdateCommandSetText 
        {
            get
            {
                // The set clause also assigns ID, so the ID parameter must carry the row's key
                // value when an update is run.
                return DefaultUpdateSetQuery;
            }
        }
        #endregion

        /// <summary>
        /// Utility function for internal copy
        /// </summary>
        protected virtual void InternalCopy (PmAppBtnIcon existingobject)
        {
			#region Trivial Checks 
			// A null source leaves every field of this object unchanged, so a caller cannot tell a
			// skipped copy from a copy of identical data.
			if (existingobject == null)
                return;
			#endregion Trivial Checks 

            // Fields are written directly, not through the properties, so no SendPropertyChanging
            // or SendPropertyChanged notification fires for these assignments.
            this._p_id = existingobject._p_id;
            this._p_appid = existingobject._p_appid;
            this._p_companyid = existingobject._p_companyid;
            this._p_appcontentid = existingobject._p_appcontentid;
            this._p_name = existingobject._p_name;
            this._p_path = existingobject._p_path;
            this._p_hash = existingobject._p_hash;


        }
        /// <summary>
        /// Copy function to copy contents from an existing object
        /// </summary>
        /// <param name="existingobject">
        /// object from copy contents. (Targetted Object is 'this')
        /// </param>
        public virtual void Copy (IPmAppBtnIcon existingobject)
        {
			#region Trivial Checks 
			// A null source is ignored silently rather than clearing this object.
			if (existingobject == null)
                return;
			#endregion Trivial Checks 

            // Unlike InternalCopy, this goes through the property setters, so each field raises a
            // changing and a changed notification, seven pairs in all.
            this._ID = existingobject._ID;
            this._AppID = existingobject._AppID;
            this._CompanyID = existingobject._CompanyID;
            this._AppContentID = existingobject._AppContentID;
            this._Name = existingobject._Name;
            this._Path = existingobject._Path;
            this._Hash = existingobject._Hash;
        }

        /// <summary>
        /// Retrieves determination if 2 objects are considered identical.
        /// </summary>
        /// <param name="existingobject">
        /// Object from which to compare
        /// </param>
        /// <returns>
        /// true/false (bool)
        /// </returns>
        public virtual bool IsEqual (IPmAppBtnIcon existingobject)
        {
			#region Trivial Checks 
			// A null argument is never equal, even when every field here is null.
			if (existingobject == null)
                return false;
			#endregion Trivial Checks 

            // Nullable comparison is lifted: two null IDs count as equal, while a null and a
            // non-null value count as different. The other Guid checks behave the same way.
            if (_ID != existingobject._ID)
                return false;

            if (_AppID != existingobject._AppID)
                return false;

            if (_CompanyID != existingobject._CompanyID)
                return false;

            if (_AppContentID != existingobject._AppContentID)
                return false;

            // String inequality compares by value, case-sensitive. A null Name and an empty Name
            // count as different.
            if (_Name != existingobject._Name)
                return false;

            if (_Path != existingobject._Path)
                return false;

            if (_Hash != existingobject._Hash)
                return false;

            return true;
        }

        /// <summary>
        /// Copies the data from a table row.
        /// </summary>
        /// <param name="row">
        /// Data source provider
        /// </param>
        public override void ParseRow(DataRow row)
        {
	        // The cast accepts only null or a boxed Guid from GetRowValue; any other boxed type
	        // throws InvalidCastException here.
	        _ID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"ID");
	        _AppID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"AppID");
	        _CompanyID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"CompanyID");
	        _AppContentID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"AppContentID");
	        // Values are assigned through the setters, so loading a row raises change
	        // notifications for every column.
	        _Name = (string)PersistentObject.GetRowValue(row,"Name");
	        _Path = (string)PersistentObject.GetRowValue(row,"Path");
	        _Hash = (string)PersistentObject.GetRowValue(row,"Hash");



            return;
        }

        /// <summary>
        /// Copies the data from a Reader
        /// </summary>
        /// <param name="item">
        /// Database object (Targetted Object is 'this')
        /// </param>
        /// <param name="reader">
        /// Reader Object
        /// </param>
        public override void ReadReader (PersistentObject item, ReaderWrapper reader)
        {
            ((PmAppBtnIcon)item)._ID = (Nullable<Guid>)reader.GetField("ID");
            ((PmAppBtnIcon)item)._AppID = (Nullable<Guid>)reader.GetField("APPID");
            ((PmAppBtnIcon)item)._CompanyID = (Nullable<Guid>)reader.GetField("COMPANYID");
            ((PmAppBtnIcon)item)._AppContentID = (Nullable<Guid>)reader.GetField("APPCONTENTID");
            ((PmAppBtnIcon)item)._Name = (string)reader.GetField("NAME");
            ((PmAppBtnIcon)item)._Path = (string)reader.GetField("PATH");
            ((PmAppBtnIcon)item)._Hash = (string)reader.GetField("HASH");


        }

        /// <summary>
        /// Copies the data into given row.
        /// </summary>
        /// <param name="row">
        /// Data row to hold the result.
        /// </param>
        /// <returns>
        /// Data row with the result in it.
        /// </returns>
        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow runs before any column is written and AfterToRow after the last one;
            // column writes added later belong between the two.
            base.BeforeToRow(row);


            // Column names here are the physical names in mixed case, matching ParseRow.
            PersistentObject.SetRowValue(row, "ID", this._ID);
           
            PersistentObject.SetRowValue(row, "AppID", this._AppID);
           
            PersistentObject.SetRowValue(row, "CompanyID", this._CompanyID);
           
            PersistentObject.SetRowValue(row, "AppContentID", this._AppContentID);
           
            PersistentObject.SetRowValue(row, "Name", this._Name);
           
            PersistentObject.SetRowValue(row, "Path", this._Path);
           
            PersistentObject.SetRowValue(row, "Hash", this._Hash);
           

            base.AfterToRow(row);

            return row;
        }

        /// <summary>
        /// Creates parameter list with the objects in this class
        /// </summary>
        public override void BuildDataParams()
        {
            // A fresh dictionary replaces any earlier one, so parameters built by a previous call
            // are dropped.
            DataParams = new SqlParamDictionary();
            // Each key added to DataParams must match a placeholder in DefaultInsertQuery and
            // DefaultUpdateSetQuery, since UpdateDataParameters looks parameters up by these same
            // names.
            var parameter = (IDbDataParameter) SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            parameter.SourceColumn = "ID";
            DataParams.Add("@ID", parameter);

            parameter = (IDbDataParameter) SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
            parameter.SourceColumn = "AppID";
            DataParams.Add("@AppID", parameter);

            parameter = (IDbDataParameter) SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            parameter.SourceColumn = "CompanyID";
            DataParams.Add("@CompanyID", parameter);

            parameter = (IDbDataParameter) SqlFactory.CreateParam("@AppContentID", SqlDbType.UniqueIdentifier);
            parameter.SourceColumn = "AppContentID";
            DataParams.Add("@AppContentID", parameter);

            // This NVarChar parameter is created without a size, whereas the Name column
            // attributes give 50.
            parameter = (IDbDataParameter) SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            parameter.SourceColumn = "Name";
            DataParams.Add("@Name", parameter);

            parameter = (IDbDataParameter) SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
            parameter.SourceColumn = "Path";
            DataParams.Add("@Path", parameter);

            parameter = (IDbDataParameter) SqlFactory.CreateParam("@Hash", SqlDbType.NVarChar);
            parameter.SourceColumn = "Hash";
            DataParams.Add("@Hash", parameter);

        }

        /// <summary>
        /// Updates the Parameter List with values from the object under consideration.
        /// </summary>
        /// <param name="paramlist">
        /// Parameter list as returned by the BuildDataParams method call, to update with object level values.
        /// </param>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // The names passed here must equal the keys added in BuildDataParams, or the value has
            // no parameter to land in.
            SetParameterValue(paramlist, "@ID", this._ID);
            SetParameterValue(paramlist, "@AppID", this._AppID);
            SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
            SetParameterValue(paramlist, "@AppContentID", this._AppContentID);
            SetParameterValue(paramlist, "@Name", this._Name);
            SetParameterValue(paramlist, "@Path", this._Path);
            SetParameterValue(paramlist, "@Hash", this._Hash);
            return;
        }

        #region Copy function overrides
        /// <summary>
        /// Copy function to copy contents from an existing object
        /// </summary>
        /// <param name="existingobject">
        /// object from copy contents. (Targetted Object is 'this')
        /// </param>
        public virtual void Copy (PmAppBtnIcon existingobject)
        {
            // Base object state is initialised from the source first; the field values are then
            // copied through the interface overload.
            base.InitializeObject ((PersistentObject)existingobject);

            // The cast selects the IPmAppBtnIcon overload; without it this call would resolve back
            // to this method and recurse without end.
            this.Copy ((IPmAppBtnIcon)existingobject);

        }
        
        /// <summary>
        /// Copy function to copy contents from this object and returns the newly created object.
        /// </summary>
        /// <returns>
        /// Copied Object.
        /// </returns>
        public virtual PmAppBtnIcon Copy ()
        {
            PmAppBtnIcon newobject = new PmAppBtnIcon();
            // The new object takes both the base state and the field values of this one, because
            // this call resolves to the PmAppBtnIcon overload.
            newobject.Copy(this);
            return newobject;
        }
        /// <summary>
        /// Copies the passed existing object to a new object of the given type.
        /// </summary>
        /// <typeparam name="_TOBJ">
        /// New Object type to copy to
        /// </typeparam>
        public virtual _TOBJ Copy<_TOBJ>() where _TOBJ : PmAppBtnIcon, new()
        {
            // The new() constraint requires _TOBJ to have a public parameterless constructor.
            _TOBJ newobject = new _TOBJ();
            ((PmAppBtnIcon)newobject).Copy(this);
            return newobject;
        }
        /// <summary>
        /// Returns an XML Serializer with proper type
        /// </summary>
        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(PmAppBtnIcon));
        }
        #endregion Copy function overrides 

        #region PersistentObject overrides for copy
        public override void CopyDataFrom(PersistentObject existing)
        {
            // The cast throws InvalidCastException when existing is some other PersistentObject
            // type; a null passes the cast and then copies nothing.
            this.Copy((IPmAppBtnIcon)existing);
        }
        public override PersistentObject GetCopy()
        {
            PmAppBtnIcon copy = new PmAppBtnIcon();
            // InitializeObject runs here and again inside Copy(PmAppBtnIcon), both times with this
            // object as the source.
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }
        public override bool IsEqual(PersistentObject copy)
        {
            // An argument of another PersistentObject type throws InvalidCastException instead of
            // returning false; a null argument returns false.
            return this.IsEqual((IPmAppBtnIcon)copy);
        }
        #endregion
    }

    #region Base Table
    /// <summary>
    /// Class holding data for a specific record in the PmAppBtnIcon table.
    /// </summary>    
    public class PmAppBtnIcon_Base : PersistentLib.BaseTable, IPmAppBtnIcon
    {
        /// <summary>
        /// This is an enumeration just to indicate the field IDs.
        /// </summary>
        public enum Fields
        {
             /// <summary>
             /// This property represents the ID column in the PmAppBtnIcon table. <br></br> &lt;b&gt;PRIMARY KEY&lt;/b&gt; 
             /// </summary>
             _ID = 0 , 
             /// <summary>
             /// This property represents the AppID column in the PmAppBtnIcon table. 
             /// </summary>
             _AppID = 1 , 
             /// <summary>
             /// This property represents the CompanyID column in the PmAppBtnIcon table. 
             /// </summary>
             _CompanyID = 2 , 
             /// <summary>
             /// This property represents the AppContentID column in the PmAppBtnIcon table. 
             /// </summary>
             _AppContentID = 3 , 
             /// <summary>
             /// This property represents the Name column in the PmAppBtnIcon table. 
             /// </summary>
             _Name = 4 , 
             /// <summary>
             /// This property represents the Path column in the PmAppBtnIcon table. 
             /// </summary>
             _Path = 5 , 
             /// <summary>
             /// This property represents the Hash column in the PmAppBtnIcon table. 
             /// </summary>
             _Hash = 6 , 
        } 


        /// <summary>
        /// This property represents the ID column in the PmAppBtnIcon table. <br></br> &lt;b&gt;PRIMARY KEY&lt;/b&gt;
        /// </summary>
        protected Nullable<Guid> _p_id;

        /// <summary>
        /// Virtual ref to _p_id. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        public virtual Nullable<Guid> _ID 
        { 
            get 
            { 
                return this._p_id;  
            } 
            set 
            { 
                // This class has no column or parameter attributes, so its properties carry values
                // without mapping them to columns.
                SendPropertyChanging ("_ID", value );
                this._p_id = value; 
                SendPropertyChanged ("_ID"); 
            } 
        }

        /// <summary>
        /// This property represents the AppID column in the PmAppBtnIcon table. 
        /// </summary>
        protected Nullable<Guid> _p_appid;

        /// <summary>
        /// Virtual ref to _p_appid. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        public virtual Nullable<Guid> _AppID 
        { 
            get 
            { 
                return this._p_appid;  
            } 
            set 
            { 
                SendPropertyChanging ("_AppID", value );
                this._p_appid = value; 
                SendPropertyChanged ("_AppID"); 
            } 
        }

        /// <summary>
        /// This property represents the CompanyID column in the PmAppBtnIcon table. 
        /// </summary>
        protected Nullable<Guid> _p_companyid;

        /// <summary>
        /// Virtual ref to _p_companyid. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        public virtual Nullable<Guid> _CompanyID 
        { 
            get 
            { 
                return this._p_companyid;  
            } 
            set 
            { 
                SendPropertyChanging ("_CompanyID", value );
                this._p_companyid = value; 
                SendPropertyChanged ("_CompanyID"); 
            } 
        }

        /// <summary>
        /// This property represents the AppContentID column in the PmAppBtnIcon table. 
        /// </summary>
        protected Nullable<Guid> _p_appcontentid;

        /// <summary>
        /// Virtual ref to _p_appcontentid. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        public virtual Nullable<Guid> _AppContentID 
        { 
            get 
            { 
                return this._p_appcontentid;  
            } 
            set 
            { 
                SendPropertyChanging ("_AppContentID", value );
                this._p_appcontentid = value; 
                SendPropertyChanged ("_AppContentID"); 
            } 
        }

        /// <summary>
        /// This property represents the Name column in the PmAppBtnIcon table. 
        /// </summary>
        protected string _p_name;

        /// <summary>
        /// Virtual ref to _p_name. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        public virtual string _Name 
        { 
            get 
            { 
                return this._p_name;  
            } 
            set 
            { 
                SendPropertyChanging ("_Name", value );
                this._p_name = value; 
                SendPropertyChanged ("_Name"); 
            } 
        }

        /// <summary>
        /// This property represents the Path column in the PmAppBtnIcon table. 
        /// </summary>
        protected string _p_path;

        /// <summary>
        /// Virtual ref to _p_path. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        public virtual string _Path 
        { 
            get 
            { 
                return this._p_path;  
            } 
            set 
            { 
                SendPropertyChanging ("_Path", value );
                this._p_path = value; 
                SendPropertyChanged ("_Path"); 
            } 
        }

        /// <summary>
        /// This property represents the Hash column in the PmAppBtnIcon table. 
        /// </summary>
        protected string _p_hash;

        /// <summary>
        /// Virtual ref to _p_hash. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        public virtual string _Hash 
        { 
            get 
            { 
                return this._p_hash;  
            } 
            set 
            { 
                SendPropertyChanging ("_Hash", value );
                this._p_hash = value; 
                SendPropertyChanged ("_Hash"); 
            } 
        }

        /// <summary>
        /// Utility function for internal copy
        /// </summary>
        protected virtual void InternalCopy (PmAppBtnIcon_Base existingobject)
        {
			#region Trivial Checks 
			if (existingobject == null)
                return;
			#endregion Trivial Checks 

            // Direct field writes skip the change notifications, as in PmAppBtnIcon.InternalCopy.
            this._p_id = existingobject._p_id;
            this._p_appid = existingobject._p_appid;
            this._p_companyid = existingobject._p_companyid;
            this._p_appcontentid = existingobject._p_appcontentid;
            this._p_name = existingobject._p_name;
            this._p_path = existingobject._p_path;
            this._p_hash = existingobject._p_hash;


        }
        /// <summary>
        /// Copy function to copy contents from an existing object
        /// </summary>
        /// <param name="existingobject">
        /// object from copy contents. (Targetted Object is 'this')
        /// </param>
        public virtual void Copy (IPmAppBtnIcon existingobject)
        {
			#region Trivial Checks 
			if (existingobject == null)
                return;
			#endregion Trivial Checks 

            // The setters are used here, so each copied field raises change notifications.
            this._ID = existingobject._ID;
            this._AppID = existingobject._AppID;
            this._CompanyID = existingobject._CompanyID;
            this._AppContentID = existingobject._AppContentID;
            this._Name = existingobject._Name;
            this._Path = existingobject._Path;
            this._Hash = existingobject._Hash;
        }

        /// <summary>
        /// Retrieves determination if 2 objects are considered identical.
        /// </summary>
        /// <param name="existingobject">
        /// Object from which to compare
        /// </param>
        /// <returns>
        /// true/false (bool)
        /// </returns>
        public virtual bool IsEqual (IPmAppBtnIcon existingobject)
        {
			#region Trivial Checks 
			// A null argument always yields false.
			if (existingobject == null)
                return false;
			#endregion Trivial Checks 

            // Null Guids compare equal to each other, and null differs from any value.
            if (_ID != existingobject._ID)
                return false;

            if (_AppID != existingobject._AppID)
                return false;

            if (_CompanyID != existingobject._CompanyID)
                return false;

            if (_AppContentID != existingobject._AppContentID)
                return false;

            // This is an ordinal, case-sensitive comparison in which null and empty differ.
            if (_Name != existingobject._Name)
                return false;

            if (_Path != existingobject._Path)
                return false;

            if (_Hash != existingobject._Hash)
                return false;

            return true;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PmAppBtnIcon_Base ()
        {

        }
    }
    #endregion Base Table
}
