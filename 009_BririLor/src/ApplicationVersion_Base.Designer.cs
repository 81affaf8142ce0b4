namespace BririLor {
	//Generated via TableCodify 3.3.10
	using PersistentLib;
	using System;
    #pragma warning disable 1591
	/// <summary>
	/// Defines the value holder class for the ApplicationVersion_Base table.
	/// </summary>
	public class ApplicationVersion_Base : BaseTable, IApplicationVersion {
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
		public virtual System.Nullable<System.Guid> _ID {
            get { return _p_id; }
			set {
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
			}
		}


		/// <summary>
		/// Property for the Application column
		/// </summary>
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
		public virtual System.String _Path {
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
	#pragma warning restore 1591
	#endregion

	#region Copy Methods

        /// <summary>
        /// Copies the columns of the supplied existing Base object into the current object
        /// </summary>
        /// <param name="existingobject">The object to copy fields from</param>
        protected virtual void InternalCopy(ApplicationVersion_Base existingobject) {
			if (existingobject == null) {
				return;
			}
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
        public virtual void Copy(IApplicationVersion existingobject) {
            if (existingobject == null) {
                return;
            }
            _ID = existingobject._ID;
            _Application = existingobject._Application;
            _AppDescription = existingobject._AppDescription;
            _Code = existingobject._Code;
            _Version = existingobject._Version;
            _Path = existingobject._Path;
            _Timestamp = existingobject._Timestamp;
            _Comment = existingobject._Comment;
        }
		
	#endregion
    #region Comparators
        /// <summary>
        /// Compares the field values of the current and supplied objects
        /// </summary>
        /// <returns>True if the objects are considered equal, false if not</returns>
        public virtual bool IsEqual(IApplicationVersion existingobject) {
            if (existingobject == null) {
                return false;
            }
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
	}
#pragma warning restore 1591
}
