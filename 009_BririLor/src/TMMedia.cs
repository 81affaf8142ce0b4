/*
 * Maps one row of the TMMedia table onto an object with ten nullable values, and adds
 * TMMedia_Base, which carries the same values and change notifications but has no database
 * mapping. In TMMedia, column and parameter attributes and fixed insert and update SQL text
 * describe the table. ParseRow and ReadReader fill the properties from a DataRow or a reader.
 * ToRow and UpdateDataParameters push the values back out, to a row or to the parameter dictionary
 * that BuildDataParams creates. Each property setter reports a change before it stores the value
 * and again after, while InternalCopy writes the backing fields directly and reports nothing. Copy
 * and IsEqual take an ITMMedia, so either class can copy from or compare against the other.
 */
using System;
using System.Data;
using System.Collections.Generic;
using PersistentLib;
using System.Xml.Serialization;
namespace BririLor
{
	#region TMMedia_Base Base Class
    /// <summary>
    /// Persistent mapping of the TMMedia table. The property names start with an underscore and
    /// match the names in the Fields enum; the column names have no underscore.
    /// </summary>
    [Serializable()]
    [TableAttribute("TMMedia")]
    public class TMMedia : PersistentTable , ITMMedia
    {

		#region Property Type Overrides
		#region Type <TMMedia_Base> Properties

        /// <summary>
        /// Backing field for _ID; null means the value is unset. InternalCopy assigns this field
        /// directly, so that path raises no change notifications.
        /// </summary>
        protected Guid? _p_id = null;
        [ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false)]
        [ParameterAttribute("@ID", SqlDbType.UniqueIdentifier , "ID")]
        public virtual Guid? _ID
        {
            get
            {
                return _p_id;
            }

            set
            {
                // The changing notification is sent while the field still holds the old value, so
                // a listener can read the old value from the object and the new one from the
                // argument.
                SendPropertyChanging("_ID",value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }

        protected Guid? _p_teachmeid = null;
        [ColumnAttribute("TeachMeID", typeof(System.Nullable<System.Guid>), false)]
        [ParameterAttribute("@TeachMeID", SqlDbType.UniqueIdentifier , "TeachMeID")]
        public virtual Guid? _TeachMeID
        {
            get
            {
                return _p_teachmeid;
            }

            set
            {
                SendPropertyChanging("_TeachMeID",value);
                _p_teachmeid = value;
                SendPropertyChanged("_TeachMeID");
            }
        }

        protected Guid? _p_tmcategid = null;
        [ColumnAttribute("TMCategID", typeof(System.Nullable<System.Guid>), false)]
        [ParameterAttribute("@TMCategID", SqlDbType.UniqueIdentifier , "TMCategID")]
        public virtual Guid? _TMCategID
        {
            get
            {
                return _p_tmcategid;
            }

            set
            {
                SendPropertyChanging("_TMCategID",value);
                _p_tmcategid = value;
                SendPropertyChanged("_TMCategID");
            }
        }

        protected Guid? _p_companyid = null;
        [ColumnAttribute("CompanyID", typeof(System.Nullable<System.Guid>), false)]
        [ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier , "CompanyID")]
        public virtual Guid? _CompanyID
        {
            get
            {
                return _p_companyid;
            }

            set
            {
                SendPropertyChanging("_CompanyID",value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }

        protected string _p_name = null;
        [ColumnAttribute("Name", typeof(System.String), 50)]
        [ParameterAttribute("@Name", SqlDbType.NVarChar , 50 , "Name")]
        public virtual string _Name
        {
            get
            {
                return _p_name;
            }

            set
            {
                SendPropertyChanging("_Name",value);
                _p_name = value;
                SendPropertyChanged("_Name");
            }
        }

        protected string _p_description = null;
        [ColumnAttribute("Description", typeof(System.String), 300)]
        [ParameterAttribute("@Description", SqlDbType.NVarChar , 300 , "Description")]
        public virtual string _Description
        {
            get
            {
                return _p_description;
            }

            set
            {
                SendPropertyChanging("_Description",value);
                _p_description = value;
                SendPropertyChanged("_Description");
            }
        }

        protected string _p_path = null;
        /// <summary>
        /// 2147483647 is int.MaxValue, so this column is given the largest possible length instead
        /// of a fixed width like Name or Description.
        /// </summary>
        [ColumnAttribute("Path", typeof(System.String), 2147483647)]
        [ParameterAttribute("@Path", SqlDbType.NVarChar , 2147483647 , "Path")]
        public virtual string _Path
        {
            get
            {
                return _p_path;
            }

            set
            {
                SendPropertyChanging("_Path",value);
                _p_path = value;
                SendPropertyChanged("_Path");
            }
        }

        protected string _p_hash = null;
        /// <summary>
        /// Hash is declared as NVarChar with a limit of 40 characters in both the column and the
        /// parameter attribute.
        /// </summary>
        [ColumnAttribute("Hash", typeof(System.String), 40)]
        [ParameterAttribute("@Hash", SqlDbType.NVarChar , 40 , "Hash")]
        public virtual string _Hash
        {
            get
            {
                return _p_hash;
            }

            set
            {
                SendPropertyChanging("_Hash",value);
                _p_hash = value;
                SendPropertyChanged("_Hash");
            }
        }

        protected byte? _p_type = null;
        [ColumnAttribute("Type", typeof(System.Nullable<byte>), false)]
        [ParameterAttribute("@Type", SqlDbType.TinyInt , "Type")]
        public virtual byte? _Type
        {
            get
            {
                return _p_type;
            }

            set
            {
                // The byte is widened to int? for the changing notification: a byte 7 is reported
                // as int 7, and null stays null. The changed notification carries only the name.
                SendPropertyChanging("_Type",value == null? null :new int?((int)value));
                _p_type = value;
                SendPropertyChanged("_Type");
            }
        }

        protected short? _p_no = null;
        [ColumnAttribute("No", typeof(System.Nullable<short>), false)]
        [ParameterAttribute("@No", SqlDbType.SmallInt , "No")]
        public virtual short? _No
        {
            get
            {
                return _p_no;
            }

            set
            {
                // Same widening as _Type: a short -5 is reported as int -5, and null is passed on
                // as null.
                SendPropertyChanging("_No",value == null? null :new int?((int)value));
                _p_no = value;
                SendPropertyChanged("_No");
            }
        }

        #endregion
		#endregion
    
		#region Constructors
		/// <summary>
		/// Copy() and GetCopy() build new instances with this constructor, and XmlSerializer also
		/// needs a public parameterless constructor.
		/// </summary>
		public TMMedia	( )
		{
		}
		#endregion
		#region Properties
		/// <summary>
		/// Returns the same table name that TableAttribute gives on the class.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "TMMedia";
			}
		}
		#endregion

		#region Column , Parameter , Insert and Update information
        protected static string DefaultInsertQuery = "Insert into TMMedia ( ID, TeachMeID, TMCategID, CompanyID, Name, Description, Path, Hash, Type, No) Values ( @ID, @TeachMeID, @TMCategID, @CompanyID, @Name, @Description, @Path, @Hash, @Type, @No )";
        public override string InsertCommandText => DefaultInsertQuery;
        /// <summary>
        /// Holds only the assignment list, with no WHERE condition. It assigns every column,
        /// including ID, so every parameter must hold the row's current value before it runs.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, TeachMeID = @TeachMeID, TMCategID = @TMCategID, CompanyID = @CompanyID, Name = @Name, Description = @Description, Path = @Path, Hash = @Hash, Type = @Type, No = @No";
        public override string UpdateCommandSetText => DefaultUpdateSetQuery;

		#endregion

		#region Bindings Methods
		/// <summary>
		/// Copies the backing fields and skips the setters, so no changing or changed notifications
		/// fire. A null source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(TMMedia existingobject)
		{
			if (existingobject == null)
			   return;

			_p_id = existingobject._p_id;
			_p_teachmeid = existingobject._p_teachmeid;
			_p_tmcategid = existingobject._p_tmcategid;
			_p_companyid = existingobject._p_companyid;
			_p_name = existingobject._p_name;
			_p_description = existingobject._p_description;
			_p_path = existingobject._p_path;
			_p_hash = existingobject._p_hash;
			_p_type = existingobject._p_type;
			_p_no = existingobject._p_no;
		}

		/// <summary>
		/// Goes through each setter, so one copy raises ten changing/changed pairs. It accepts any
		/// ITMMedia, including a TMMedia_Base. A null source returns with nothing changed.
		/// </summary>
		public virtual void Copy(ITMMedia existingobject)
		{
			if (existingobject == null)
			   return;

			_ID = existingobject._ID;
			_TeachMeID = existingobject._TeachMeID;
			_TMCategID = existingobject._TMCategID;
			_CompanyID = existingobject._CompanyID;
			_Name = existingobject._Name;
			_Description = existingobject._Description;
			_Path = existingobject._Path;
			_Hash = existingobject._Hash;
			_Type = existingobject._Type;
			_No = existingobject._No;
		}

		/// <summary>
		/// Two nullable values are equal when both are null or both hold the same value. Strings
		/// are compared with the string != operator, which is ordinal and case-sensitive, so "A"
		/// and "a" differ, and null and "" differ. The first mismatch returns false.
		/// </summary>
		public virtual bool IsEqual(ITMMedia existingobject)
		{
			if (existingobject == null)
				return false;

			// Example: this _ID is null and the other holds a Guid, so HasValue differs and the
			// method returns false. If both are null, the first test is false and the second needs
			// HasValue, so the check passes.
			if (_ID.HasValue != existingobject._ID.HasValue || (_ID.HasValue && _ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault()))
				return false;
			if (_TeachMeID.HasValue != existingobject._TeachMeID.HasValue || (_TeachMeID.HasValue && _TeachMeID.GetValueOrDefault() != existingobject._TeachMeID.GetValueOrDefault()))
				return false;
			if (_TMCategID.HasValue != existingobject._TMCategID.HasValue || (_TMCategID.HasValue && _TMCategID.GetValueOrDefault() != existingobject._TMCategID.GetValueOrDefault()))
				return false;
			if (_CompanyID.HasValue != existingobject._CompanyID.HasValue || (_CompanyID.HasValue && _CompanyID.GetValueOrDefault() != existingobject._CompanyID.GetValueOrDefault()))
				return false;
			if ((_Name != existingobject._Name))
				return false;
			if ((_Description != existingobject._Description))
				return false;
			if ((_Path != existingobject._Path))
				return false;
			if ((_Hash != existingobject._Hash))
				return false;
			if (_Type.HasValue != existingobject._Type.HasValue || (_Type.HasValue && _Type.GetValueOrDefault() != existingobject._Type.GetValueOrDefault()))
				return false;
			if (_No.HasValue != existingobject._No.HasValue || (_No.HasValue && _No.GetValueOrDefault() != existingobject._No.GetValueOrDefault()))
				return false;

			return true;
		}

		#endregion


		#region TableUtility interface

        /// <summary>
        /// Assigns through the setters, so each column raises notifications. The DataRow column
        /// names are in mixed case, and each cast must match the type that GetRowValue returns for
        /// that column.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            _ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
            _TeachMeID = (System.Nullable<System.Guid>)GetRowValue(row, "TeachMeID");
            _TMCategID = (System.Nullable<System.Guid>)GetRowValue(row, "TMCategID");
            _CompanyID = (System.Nullable<System.Guid>)GetRowValue(row, "CompanyID");
            _Name = (string)GetRowValue(row, "Name");
            _Description = (string)GetRowValue(row, "Description");
            _Path = (string)GetRowValue(row, "Path");
            _Hash = (string)GetRowValue(row, "Hash");
            _Type = (System.Nullable<byte>)GetRowValue(row, "Type");
            _No = (System.Nullable<short>)GetRowValue(row, "No");
        }

		/// <summary>
		/// Fills the passed item, not this object, and reads the fields by upper-case names. An
		/// item that is not a TMMedia or a subclass makes the cast throw InvalidCastException.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
			((TMMedia)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");	
			((TMMedia)item)._TeachMeID = (System.Nullable<System.Guid>)reader.GetField("TEACHMEID");	
			((TMMedia)item)._TMCategID = (System.Nullable<System.Guid>)reader.GetField("TMCATEGID");	
			((TMMedia)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField("COMPANYID");	
			((TMMedia)item)._Name = (string)reader.GetField("NAME");	
			((TMMedia)item)._Description = (string)reader.GetField("DESCRIPTION");	
			((TMMedia)item)._Path = (string)reader.GetField("PATH");	
			((TMMedia)item)._Hash = (string)reader.GetField("HASH");	
			((TMMedia)item)._Type = (System.Nullable<byte>)reader.GetField("TYPE");	
			((TMMedia)item)._No = (System.Nullable<short>)reader.GetField("NO");	
        }

		/// <summary>
		/// BeforeToRow and AfterToRow wrap the ten writes. The same row instance that was passed in
		/// is returned after it is filled.
		/// </summary>
		public override DataRow ToRow(DataRow row)
        {
            BeforeToRow(row);
            SetRowValue(row, "ID", _ID);
            SetRowValue(row, "TeachMeID", _TeachMeID);
            SetRowValue(row, "TMCategID", _TMCategID);
            SetRowValue(row, "CompanyID", _CompanyID);
            SetRowValue(row, "Name", _Name);
            SetRowValue(row, "Description", _Description);
            SetRowValue(row, "Path", _Path);
            SetRowValue(row, "Hash", _Hash);
            SetRowValue(row, "Type", _Type);
            SetRowValue(row, "No", _No);
            AfterToRow(row);

            return row;
        }

        #endregion      
		#region TableManager interface

        public override void BuildDataParams()
        {
            DataParams = new SqlParamDictionary();

            IDbDataParameter param_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            param_ID.SourceColumn ="ID";
			DataParams.Add("@ID" ,param_ID);

            IDbDataParameter param_TeachMeID = SqlFactory.CreateParam("@TeachMeID", SqlDbType.UniqueIdentifier);
            param_TeachMeID.SourceColumn ="TeachMeID";
			DataParams.Add("@TeachMeID" ,param_TeachMeID);

            IDbDataParameter param_TMCategID = SqlFactory.CreateParam("@TMCategID", SqlDbType.UniqueIdentifier);
            param_TMCategID.SourceColumn ="TMCategID";
			DataParams.Add("@TMCategID" ,param_TMCategID);

            IDbDataParameter param_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            param_CompanyID.SourceColumn ="CompanyID";
			DataParams.Add("@CompanyID" ,param_CompanyID);

            IDbDataParameter param_Name = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            param_Name.SourceColumn ="Name";
			DataParams.Add("@Name" ,param_Name);

            IDbDataParameter param_Description = SqlFactory.CreateParam("@Description", SqlDbType.NVarChar);
            param_Description.SourceColumn ="Description";
			DataParams.Add("@Description" ,param_Description);

            IDbDataParameter param_Path = SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
            param_Path.SourceColumn ="Path";
			DataParams.Add("@Path" ,param_Path);

            IDbDataParameter param_Hash = SqlFactory.CreateParam("@Hash", SqlDbType.NVarChar);
            param_Hash.SourceColumn ="Hash";
			DataParams.Add("@Hash" ,param_Hash);

            IDbDataParameter param_Type = SqlFactory.CreateParam("@Type", SqlDbType.TinyInt);
            param_Type.SourceColumn ="Type";
			DataParams.Add("@Type" ,param_Type);

            IDbDataParameter param_No = SqlFactory.CreateParam("@No", SqlDbType.SmallInt);
            param_No.SourceColumn ="No";
			DataParams.Add("@No" ,param_No);

        }
        /// <summary>
        /// Copies the current property values into the parameters by key, so paramlist needs all
        /// ten keys, as BuildDataParams creates them.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
            SetParameterValue(paramlist, "@TeachMeID", _TeachMeID);
            SetParameterValue(paramlist, "@TMCategID", _TMCategID);
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            SetParameterValue(paramlist, "@Name", _Name);
            SetParameterValue(paramlist, "@Description", _Description);
            SetParameterValue(paramlist, "@Path", _Path);
            SetParameterValue(paramlist, "@Hash", _Hash);
            SetParameterValue(paramlist, "@Type", _Type);
            SetParameterValue(paramlist, "@No", _No);
        }

		#endregion

		#region abstractDataObject interface
		/// <summary>
		/// Runs InitializeObject first, then copies the values. The cast to ITMMedia chooses the
		/// interface overload; without it the call would resolve back to this method and recurse
		/// until the stack overflows.
		/// </summary>
		public virtual void Copy(TMMedia existingobject)
		{
			InitializeObject(existingobject);
            Copy((ITMMedia)existingobject);
        }
		
		/// <summary>
		/// Because this is a TMMedia, copiedobject.Copy(this) binds to Copy(TMMedia), so the copy
		/// also goes through InitializeObject before the values are set.
		/// </summary>
		public virtual TMMedia Copy()
		{
			TMMedia copiedobject = new TMMedia();
			copiedobject.Copy(this);
			return copiedobject;
		}
		
		/// <summary>
		/// T must derive from TMMedia and have a parameterless constructor. The call binds to
		/// Copy(TMMedia), so only the ten TMMedia values are copied unless T overrides that method.
		/// </summary>
		public virtual T Copy<T>() where T : TMMedia,new()
		{
			T copiedobject = new T();
			copiedobject.Copy(this);
			return copiedobject;
		}

		/// <summary>
		/// Builds a new serializer typed to TMMedia on each call; nothing is cached between calls.
		/// </summary>
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(TMMedia));
		}
        /// <summary>
        /// The cast to ITMMedia throws InvalidCastException for an object that does not implement
        /// it. A null argument casts to null, and Copy then returns without changes.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
			Copy((ITMMedia)existing);
        }
		/// <summary>
		/// InitializeObject runs on the clone, and then Copy(this) binds to Copy(TMMedia), which
		/// calls InitializeObject again before copying the values through the setters.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			TMMedia clone = new TMMedia();
            clone.InitializeObject(this);
			clone.Copy(this);
			return clone;
		}
		/// <summary>
		/// Null casts to null, and IsEqual(ITMMedia) returns false for it; an object that does not
		/// implement ITMMedia throws InvalidCastException instead.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((ITMMedia)copy);
		}

	    /// <summary>
	    /// The members take the implicit values 0 to 9 in column order, so _ID is 0 and _No is 9.
	    /// </summary>
	    public enum Fields
	    {
	    _ID,
	    _TeachMeID,
	    _TMCategID,
	    _CompanyID,
	    _Name,
	    _Description,
	    _Path,
	    _Hash,
	    _Type,
	    _No
	    }
 		#endregion

    }

	#endregion


    /// <summary>
    /// Has the same ten properties, copy and comparison logic as TMMedia, but is built on BaseTable
    /// and has no column attributes, SQL text, row reading or parameter building.
    /// </summary>
    public class TMMedia_Base : BaseTable, ITMMedia
    {

		#region Property Type Overrides
		#region Type <TMMedia_Base> Properties

        /// <summary>
        /// These backing fields are declared separately from TMMedia's, so InternalCopy can only
        /// read them from another TMMedia_Base.
        /// </summary>
        protected Guid? _p_id = null;
		public virtual Guid? _ID
        {
            get
            {
                return _p_id;
            }

            set
            {
                // As in TMMedia, the changing notification fires before the field is overwritten
                // and the changed notification fires after it.
                SendPropertyChanging("_ID",value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }

        protected Guid? _p_teachmeid = null;
		public virtual Guid? _TeachMeID
        {
            get
            {
                return _p_teachmeid;
            }

            set
            {
                SendPropertyChanging("_TeachMeID",value);
                _p_teachmeid = value;
                SendPropertyChanged("_TeachMeID");
            }
        }

        protected Guid? _p_tmcategid = null;
		public virtual Guid? _TMCategID
        {
            get
            {
                return _p_tmcategid;
            }

            set
            {
                SendPropertyChanging("_TMCategID",value);
                _p_tmcategid = value;
                SendPropertyChanged("_TMCategID");
            }
        }

        protected Guid? _p_companyid = null;
		public virtual Guid? _CompanyID
        {
            get
            {
                return _p_companyid;
            }

            set
            {
                SendPropertyChanging("_CompanyID",value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }

        protected string _p_name = null;
		public virtual string _Name
        {
            get
            {
                return _p_name;
            }

            set
            {
                SendPropertyChanging("_Name",value);
                _p_name = value;
                SendPropertyChanged("_Name");
            }
        }

        protected string _p_description = null;
		public virtual string _Description
        {
            get
            {
                return _p_description;
            }

            set
            {
                SendPropertyChanging("_Description",value);
                _p_description = value;
                SendPropertyChanged("_Description");
            }
        }

        protected string _p_path = null;
		public virtual string _Path
        {
            get
            {
                return _p_path;
            }

            set
            {
                SendPropertyChanging("_Path",value);
                _p_path = value;
                SendPropertyChanged("_Path");
            }
        }

        protected string _p_hash = null;
		public virtual string _Hash
        {
            get
            {
                return _p_hash;
            }

            set
            {
                SendPropertyChanging("_Hash",value);
                _p_hash = value;
                SendPropertyChanged("_Hash");
            }
        }

        protected byte? _p_type = null;
		public virtual byte? _Type
        {
            get
            {
                return _p_type;
            }

            set
            {
                // Widens the byte to int? for the changing notification, in the same way as
                // TMMedia._Type.
                SendPropertyChanging("_Type",value == null? null :new int?((int)value));
                _p_type = value;
                SendPropertyChanged("_Type");
            }
        }

        protected short? _p_no = null;
		public virtual short? _No
        {
            get
            {
                return _p_no;
            }

            set
            {
                // Widens the short to int? for the changing notification; a null value is passed
                // on as null.
                SendPropertyChanging("_No",value == null? null :new int?((int)value));
                _p_no = value;
                SendPropertyChanged("_No");
            }
        }
        #endregion
		#endregion


		#region Bindings Methods
		/// <summary>
		/// Accepts only TMMedia_Base, not TMMedia, because it reads the protected fields declared
		/// on this class. A null source leaves this object unchanged, and no notifications fire.
		/// </summary>
		protected virtual void InternalCopy(TMMedia_Base existingobject)
		{
			if (existingobject == null)
			   return;

			_p_id = existingobject._p_id;
			_p_teachmeid = existingobject._p_teachmeid;
			_p_tmcategid = existingobject._p_tmcategid;
			_p_companyid = existingobject._p_companyid;
			_p_name = existingobject._p_name;
			_p_description = existingobject._p_description;
			_p_path = existingobject._p_path;
			_p_hash = existingobject._p_hash;
			_p_type = existingobject._p_type;
			_p_no = existingobject._p_no;
		}

		/// <summary>
		/// Takes the values through ITMMedia, so a TMMedia works as the source. Each setter raises
		/// its notifications, and a null source returns without changes.
		/// </summary>
		public virtual void Copy(ITMMedia existingobject)
		{
			if (existingobject == null)
			   return;

			_ID = existingobject._ID;
			_TeachMeID = existingobject._TeachMeID;
			_TMCategID = existingobject._TMCategID;
			_CompanyID = existingobject._CompanyID;
			_Name = existingobject._Name;
			_Description = existingobject._Description;
			_Path = existingobject._Path;
			_Hash = existingobject._Hash;
			_Type = existingobject._Type;
			_No = existingobject._No;
		}

		/// <summary>
		/// Same rules as TMMedia.IsEqual: nullable values match when both are null or both are
		/// equal, strings are compared ordinally and case-sensitively, and null is not equal to an
		/// empty string.
		/// </summary>
		public virtual bool IsEqual(ITMMedia existingobject)
		{
			if (existingobject == null)
				return false;

			if (_ID.HasValue != existingobject._ID.HasValue || (_ID.HasValue && _ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault()))
				return false;
			if (_TeachMeID.HasValue != existingobject._TeachMeID.HasValue || (_TeachMeID.HasValue && _TeachMeID.GetValueOrDefault() != existingobject._TeachMeID.GetValueOrDefault()))
				return false;
			if (_TMCategID.HasValue != existingobject._TMCategID.HasValue || (_TMCategID.HasValue && _TMCategID.GetValueOrDefault() != existingobject._TMCategID.GetValueOrDefault()))
				return false;
			if (_CompanyID.HasValue != existingobject._CompanyID.HasValue || (_CompanyID.HasValue && _CompanyID.GetValueOrDefault() != existingobject._CompanyID.GetValueOrDefault()))
				return false;
			if ((_Name != existingobject._Name))
				return false;
			if ((_Description != existingobject._Description))
				return false;
			if ((_Path != existingobject._Path))
				return false;
			if ((_Hash != existingobject._Hash))
				return false;
			if (_Type.HasValue != existingobject._Type.HasValue || (_Type.HasValue && _Type.GetValueOrDefault() != existingobject._Type.GetValueOrDefault()))
				return false;
			if (_No.HasValue != existingobject._No.HasValue || (_No.HasValue && _No.GetValueOrDefault() != existingobject._No.GetValueOrDefault()))
				return false;

			return true;
		}

		#endregion


	    /// <summary>
	    /// A separate enum type from TMMedia.Fields. Its names and values match, but converting
	    /// between the two needs a cast.
	    /// </summary>
	    public enum Fields
	    {
	    _ID,
	    _TeachMeID,
	    _TMCategID,
	    _CompanyID,
	    _Name,
	    _Description,
	    _Path,
	    _Hash,
	    _Type,
	    _No
	    }

    }
}
