/*
 * Holds one row of the ApplicationVersionTest table as eight properties and moves it between
 * forms. A DataRow is read by ParseRow and written by ToRow, and a ReaderWrapper is read by
 * ReadReader. SQL parameters are registered by BuildDataParams and filled by UpdateDataParameters,
 * and the Copy overloads and IsEqual work against other instances. The query texts, the parameter
 * keys and the row column names must agree, because each path looks values up by those strings.
 * Setters send a changing notice before storing and a changed notice after, while InternalCopy
 * writes the backing fields with no notice.
 */
namespace BririLor {
	//Generated via TableCodify 3.3.10
	using PersistentLib;
	using System.Data;
	using System;
    #pragma warning disable 1591
    /// <summary>
    /// Defines the value holder class for the ApplicationVersionTest table.
    /// </summary>
    [PersistentLib.Table("ApplicationVersionTest")]
	//Generated via TableCodify 3.3.10
	[Serializable]
	public class ApplicationVersionTest: PersistentTable, IApplicationVersionTest {
        /// <summary>
        /// Each field is a string or a Nullable&lt;T&gt;, so every column, ID included, can hold
        /// null.
        /// </summary>
        protected System.Nullable<System.Guid> _p_id;
        protected System.Nullable<int> _p_application;
        protected string _p_appdescription;
        protected System.Nullable<int> _p_code;
        protected string _p_version;
        protected string _p_path;
        protected System.Nullable<System.DateTime> _p_timestamp;
        protected string _p_comment;
		#region Column Declarations

		/// <summary>
		/// Property for the ID column
		/// </summary>
		[PersistentLib.Column("ID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID {
            get { return _p_id; }
			set {
                // The changing notice carries the new value while the getter still returns the old
                // one. Neither notice is skipped when the value is unchanged.
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
			}
		}


		/// <summary>
		/// Property for the Application column
		/// </summary>
		[PersistentLib.Column("Application", typeof(System.Nullable<int>), false)]
		[PersistentLib.Parameter("@Application", SqlDbType.Int, "Application")]
		public virtual System.Nullable<int> _Application {
            get { return _p_application; }
			set {
                SendPropertyChanging("_Application", value);
                _p_application = value;
                SendPropertyChanged("_Application");
			}
		}


		/// <summary>
		/// Property for the AppDescription column
		/// </summary>
		[PersistentLib.Column("AppDescription", typeof(string), 50)]
		[PersistentLib.Parameter("@AppDescription", SqlDbType.NVarChar, 50, "AppDescription")]
		public virtual System.String _AppDescription {
            get { return _p_appdescription; }
			set {
                SendPropertyChanging("_AppDescription", value);
                _p_appdescription = value;
                SendPropertyChanged("_AppDescription");
			}
		}


		/// <summary>
		/// Property for the Code column
		/// </summary>
		[PersistentLib.Column("Code", typeof(System.Nullable<int>), false)]
		[PersistentLib.Parameter("@Code", SqlDbType.Int, "Code")]
		public virtual System.Nullable<int> _Code {
            get { return _p_code; }
			set {
                SendPropertyChanging("_Code", value);
                _p_code = value;
                SendPropertyChanged("_Code");
			}
		}


		/// <summary>
		/// Property for the Version column
		/// </summary>
		[PersistentLib.Column("Version", typeof(string), 50)]
		[PersistentLib.Parameter("@Version", SqlDbType.NVarChar, 50, "Version")]
		public virtual System.String _Version {
            get { return _p_version; }
			set {
                SendPropertyChanging("_Version", value);
                _p_version = value;
                SendPropertyChanged("_Version");
			}
		}


		/// <summary>
		/// Property for the Path column
		/// </summary>
		[PersistentLib.Column("Path", typeof(string), 2147483647)]
		[PersistentLib.Parameter("@Path", SqlDbType.NVarChar, 2147483647, "Path")]
		public virtual System.String _Path {
            // The attributes above give Path and Comment a length of 2147483647, which equals
            // int.MaxValue, against 50 for AppDescription and Version.
            get { return _p_path; }
			set {
                SendPropertyChanging("_Path", value);
                _p_path = value;
                SendPropertyChanged("_Path");
			}
		}


		/// <summary>
		/// Property for the Timestamp column
		/// </summary>
		[PersistentLib.Column("Timestamp", typeof(System.Nullable<System.DateTime>), false)]
		[PersistentLib.Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
		public virtual System.Nullable<System.DateTime> _Timestamp {
            get { return _p_timestamp; }
			set {
                SendPropertyChanging("_Timestamp", value);
                _p_timestamp = value;
                SendPropertyChanged("_Timestamp");
			}
		}


		/// <summary>
		/// Property for the Comment column
		/// </summary>
		[PersistentLib.Column("Comment", typeof(string), 2147483647)]
		[PersistentLib.Parameter("@Comment", SqlDbType.NVarChar, 2147483647, "Comment")]
		public virtual System.String _Comment {
            get { return _p_comment; }
			set {
                SendPropertyChanging("_Comment", value);
                _p_comment = value;
                SendPropertyChanged("_Comment");
			}
		}


	#region Enums
		/// <summary>
		/// Enumerates column properties of the referenced table
		/// </summary>
		public enum Fields {
			/// <summary>
			/// Members follow the column order used by the properties and by both query texts.
			/// </summary>
			_ID,
			_Application,
			_AppDescription,
			_Code,
			_Version,
			_Path,
			_Timestamp,
			_Comment,	
		}
	#endregion
	#endregion
    /// <summary>
    /// This name matches the table in the Table attribute and in the insert text.
    /// </summary>
    public override string PhysicalTableName { get { return "ApplicationVersionTest"; } }
		protected static string DefaultInsertQuery = ""
        + "Insert into ApplicationVersionTest ("
        + " ID, "
        + "Application, "
        + "AppDescription, "
        + "Code, "
        + "Version, "
        + "Path, "
        + "Timestamp, "
        + "Comment) "
        + "Values ( @ID, "
        + "@Application, "
        + "@AppDescription, "
        + "@Code, "
        + "@Version, "
        + "@Path, "
        + "@Timestamp, "
        + "@Comment )";
        /// <summary>
        /// This holds only the SET clause, and it assigns ID along with the other seven columns.
        /// </summary>
        protected static string DefaultUpdateSetQuery = ""
        + "ID = @ID, "
        + "Application = @Application, "
        + "AppDescription = @AppDescription, "
        + "Code = @Code, "
        + "Version = @Version, "
        + "Path = @Path, "
        + "Timestamp = @Timestamp, "
        + "Comment = @Comment";

        /// <inheritdoc/>
		public override string InsertCommandText { get { return DefaultInsertQuery; } }

        /// <inheritdoc/>
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

        /// <summary>
        /// Copies the columns of the supplied existing Base object into the current object
        /// </summary>
        /// <param name="existingobject">The object to copy fields from</param>
        protected virtual void InternalCopy(ApplicationVersionTest existingobject) {
			if (existingobject == null) {
				return;
			}
            // Copying the backing fields raises no changing or changed notice, unlike
            // Copy(IApplicationVersionTest).
            _p_id = existingobject._p_id;
            _p_application = existingobject._p_application;
            _p_appdescription = existingobject._p_appdescription;
            _p_code = existingobject._p_code;
            _p_version = existingobject._p_version;
            _p_path = existingobject._p_path;
            _p_timestamp = existingobject._p_timestamp;
            _p_comment = existingobject._p_comment;
		}

        /// <inheritdoc/>
        public virtual void Copy(IApplicationVersionTest existingobject) {
            if (existingobject == null) {
                return;
            }
            // Going through the setters makes each of the eight columns raise its changing and
            // changed notices on this object. A null argument changes nothing.
            _ID = existingobject._ID;
            _Application = existingobject._Application;
            _AppDescription = existingobject._AppDescription;
            _Code = existingobject._Code;
            _Version = existingobject._Version;
            _Path = existingobject._Path;
            _Timestamp = existingobject._Timestamp;
            _Comment = existingobject._Comment;
        }
		
#region Comparators
        /// <summary>
        /// Compares the field values of the current and supplied objects
        /// </summary>
        /// <returns>True if the objects are considered equal, false if not</returns>
        public virtual bool IsEqual(IApplicationVersionTest existingobject) {
            // A null argument is never equal, not even to an object whose columns are all null.
            if (existingobject == null) {
                return false;
            }
			// Nullable comparison is lifted, so two nulls are equal and null against a value is
			// not. Strings compare ordinally and case-sensitively, and _Timestamp must match to
			// the tick.
			if (_ID != existingobject._ID) {
				return false;
			}
			if (_Application != existingobject._Application) {
				return false;
			}
			if (_AppDescription != existingobject._AppDescription) {
				return false;
			}
			if (_Code != existingobject._Code) {
				return false;
			}
			if (_Version != existingobject._Version) {
				return false;
			}
			if (_Path != existingobject._Path) {
				return false;
			}
			if (_Timestamp != existingobject._Timestamp) {
				return false;
			}
			if (_Comment != existingobject._Comment) {
				return false;
			}
			return true;
        }
#endregion
    public override void ParseRow(System.Data.DataRow row) {
            // These casts unbox, so a boxed value of another type, such as a long for Application,
            // throws InvalidCastException, while a null reference becomes null. The assignments go
            // through the setters, so every column raises its notices.
            _ID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "ID");
            _Application = (System.Nullable<int>)PersistentObject.GetRowValue(row, "Application");
            _AppDescription = (string)PersistentObject.GetRowValue(row, "AppDescription");
            _Code = (System.Nullable<int>)PersistentObject.GetRowValue(row, "Code");
            _Version = (string)PersistentObject.GetRowValue(row, "Version");
            _Path = (string)PersistentObject.GetRowValue(row, "Path");
            _Timestamp = (System.Nullable<System.DateTime>)PersistentObject.GetRowValue(row, "Timestamp");
            _Comment = (string)PersistentObject.GetRowValue(row, "Comment");
        }

        /// <inheritdoc/>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader) {
            ((ApplicationVersionTest)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
            ((ApplicationVersionTest)item)._Application = (System.Nullable<int>)reader.GetField("APPLICATION");
            ((ApplicationVersionTest)item)._AppDescription = (string)reader.GetField("APPDESCRIPTION");
            ((ApplicationVersionTest)item)._Code = (System.Nullable<int>)reader.GetField("CODE");
            ((ApplicationVersionTest)item)._Version = (string)reader.GetField("VERSION");
            ((ApplicationVersionTest)item)._Path = (string)reader.GetField("PATH");
            ((ApplicationVersionTest)item)._Timestamp = (System.Nullable<System.DateTime>)reader.GetField("TIMESTAMP");
            ((ApplicationVersionTest)item)._Comment = (string)reader.GetField("COMMENT");
        }
        public override System.Data.DataRow ToRow(System.Data.DataRow row) {
            // BeforeToRow and AfterToRow wrap the eight writes, and the same row instance is
            // returned.
            BeforeToRow(row);
            PersistentObject.SetRowValue(row, "ID", _ID);
            PersistentObject.SetRowValue(row, "Application", _Application);
            PersistentObject.SetRowValue(row, "AppDescription", _AppDescription);
            PersistentObject.SetRowValue(row, "Code", _Code);
            PersistentObject.SetRowValue(row, "Version", _Version);
            PersistentObject.SetRowValue(row, "Path", _Path);
            PersistentObject.SetRowValue(row, "Timestamp", _Timestamp);
            PersistentObject.SetRowValue(row, "Comment", _Comment);
            AfterToRow(row);
            return row;
        }
        public override void BuildDataParams() {
			// Each call replaces DataParams with a new dictionary. This method sets only names,
			// types and source columns, and values come from UpdateDataParameters.
			DataParams = new SqlParamDictionary();
			IDbDataParameter otherparam;

			// The @ prefix is kept both in the dictionary key and in the parameter name.
			otherparam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			// SourceColumn ties the parameter to the DataRow column of the same name that ToRow
			// and ParseRow use.
			otherparam.SourceColumn = "ID";
			DataParams.Add("@ID", otherparam);

			otherparam = SqlFactory.CreateParam("@Application", SqlDbType.Int);
			otherparam.SourceColumn = "Application";
			DataParams.Add("@Application", otherparam);

			otherparam = SqlFactory.CreateParam("@AppDescription", SqlDbType.NVarChar);
			otherparam.SourceColumn = "AppDescription";
			DataParams.Add("@AppDescription", otherparam);

			otherparam = SqlFactory.CreateParam("@Code", SqlDbType.Int);
			otherparam.SourceColumn = "Code";
			DataParams.Add("@Code", otherparam);

			otherparam = SqlFactory.CreateParam("@Version", SqlDbType.NVarChar);
			otherparam.SourceColumn = "Version";
			DataParams.Add("@Version", otherparam);

			otherparam = SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
			otherparam.SourceColumn = "Path";
			DataParams.Add("@Path", otherparam);

			otherparam = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
			otherparam.SourceColumn = "Timestamp";
			DataParams.Add("@Timestamp", otherparam);

			otherparam = SqlFactory.CreateParam("@Comment", SqlDbType.NVarChar);
			otherparam.SourceColumn = "Comment";
			DataParams.Add("@Comment", otherparam);
        }
        public override void UpdateDataParameters(SqlParamDictionary paramlist) {
			// Values are written under the keys BuildDataParams registers, so a renamed key must
			// change here, there and in the query texts.
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentObject.SetParameterValue(paramlist, "@Application", _Application);
			PersistentObject.SetParameterValue(paramlist, "@AppDescription", _AppDescription);
			PersistentObject.SetParameterValue(paramlist, "@Code", _Code);
			PersistentObject.SetParameterValue(paramlist, "@Version", _Version);
			PersistentObject.SetParameterValue(paramlist, "@Path", _Path);
			PersistentObject.SetParameterValue(paramlist, "@Timestamp", _Timestamp);
			PersistentObject.SetParameterValue(paramlist, "@Comment", _Comment);
        }

		#region Copy Methods
        /// <summary>
        /// Copies the columns of the supplied existing object into the current object
        /// </summary>
        /// <param name="existingobject">The object to copy fields from</param>
        public virtual void Copy(ApplicationVersionTest existingobject) {
            // InitializeObject runs before the column copy. The cast on the next line selects the
            // interface overload, because without it overload resolution would pick this method
            // again and recurse without end.
            InitializeObject(existingobject);
            Copy((IApplicationVersionTest)existingobject);
        }
		
        /// <summary>
        /// Creates a new copy of the current object
        /// </summary>
        /// <returns></returns>
        public virtual ApplicationVersionTest Copy() {
            // The new instance is filled through Copy(ApplicationVersionTest), so it passes
            // through InitializeObject and the setters.
            var retVal = new ApplicationVersionTest();
            retVal.Copy(this);
            return retVal;
        }

        /// <summary>
        /// Creates a new copy of the current object and casts it to the requested type
        /// </summary>
        /// <returns>The casted copy of this object</returns>
        public virtual T Copy<T>() where T : ApplicationVersionTest, new() {
            var retVal = new T();
            // Because this is an ApplicationVersionTest, only the base columns are copied into T.
            // Members that T adds keep their defaults unless T overrides Copy.
            retVal.Copy(this);
            return retVal;
        }
		#endregion
        /// <summary>
        /// Builds an XML Serializer for this object
        /// </summary>
        /// <returns>An XML serializer for this object</returns>
        private System.Xml.Serialization.XmlSerializer GetXmlSerializer() {
            // Each call builds a new serializer, and it is for the base type even when this is a
            // derived instance.
            return new System.Xml.Serialization.XmlSerializer(typeof(ApplicationVersionTest));
        }
        public override void CopyDataFrom(PersistentObject existing) {
            // Unlike Copy(ApplicationVersionTest), this skips InitializeObject. A PersistentObject
            // that does not implement IApplicationVersionTest throws InvalidCastException at the
            // cast.
            Copy((IApplicationVersionTest)existing);
        }
        public override PersistentObject GetCopy() {
            var xthisobj = new ApplicationVersionTest();
            // Copy(this) resolves to the class overload, which calls InitializeObject again before
            // copying through the setters.
            xthisobj.InitializeObject(this);
            xthisobj.Copy(this);
            return xthisobj;
        }
        public override bool IsEqual(PersistentObject copy) {
            // A null argument reaches the interface overload as null and yields false, while an
            // object of another type throws InvalidCastException.
            return IsEqual((IApplicationVersionTest)copy);
        }
	}
#pragma warning restore 1591
}
