/*
 * Holds one application-version record as eight nullable properties, and lets callers copy and
 * compare records through the IApplicationVersionTest interface. Each setter calls
 * SendPropertyChanging with the incoming value before storing it, and SendPropertyChanged after.
 * Copy goes through those setters, so it raises notifications for every property. InternalCopy
 * writes the backing fields directly and raises none. IsEqual compares the same eight values in
 * turn and stops at the first difference.
 */
using System;
using System.Web.Security;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    public class ApplicationVersionTest_Base : BaseTable, IApplicationVersionTest
    {
		/// <summary>
		/// Names match the eight properties below, in declaration order; nothing in this class
		/// reads the enum itself.
		/// </summary>
		public enum Fields
		{
			_ID
			,_Application
			,_AppDescription
			,_Code
			,_Version
			,_Path
			,_Timestamp
			,_Comment
		}
   		protected Guid? _p_id;
		public virtual Guid? _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				// The changing notification is sent before the field is written, so at that point
				// the getter still returns the old value; every setter in the class follows this
				// order.
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
   		protected int? _p_application;
		public virtual int? _Application
		{
			get
			{
				return _p_application;
			}
			set
			{
				this.SendPropertyChanging("_Application", value);
				this._p_application = value;
				this.SendPropertyChanged("_Application");
			}
		}
   		protected string _p_appdescription;
		public virtual string _AppDescription
		{
			get
			{
				return _p_appdescription;
			}
			set
			{
				this.SendPropertyChanging("_AppDescription", value);
				this._p_appdescription = value;
				this.SendPropertyChanged("_AppDescription");
			}
		}
   		protected int? _p_code;
		public virtual int? _Code
		{
			get
			{
				return _p_code;
			}
			set
			{
				this.SendPropertyChanging("_Code", value);
				this._p_code = value;
				this.SendPropertyChanged("_Code");
			}
		}
   		protected string _p_version;
		public virtual string _Version
		{
			get
			{
				return _p_version;
			}
			set
			{
				this.SendPropertyChanging("_Version", value);
				this._p_version = value;
				this.SendPropertyChanged("_Version");
			}
		}
   		protected string _p_path;
		public virtual string _Path
		{
			get
			{
				return _p_path;
			}
			set
			{
				this.SendPropertyChanging("_Path", value);
				this._p_path = value;
				this.SendPropertyChanged("_Path");
			}
		}
   		protected DateTime? _p_timestamp;
		public virtual DateTime? _Timestamp
		{
			get
			{
				return _p_timestamp;
			}
			set
			{
				this.SendPropertyChanging("_Timestamp", value);
				this._p_timestamp = value;
				this.SendPropertyChanged("_Timestamp");
			}
		}
   		protected string _p_comment;
		public virtual string _Comment
		{
			get
			{
				return _p_comment;
			}
			set
			{
				this.SendPropertyChanging("_Comment", value);
				this._p_comment = value;
				this.SendPropertyChanged("_Comment");
			}
		}

		/// <summary>
		/// Field-level copy that bypasses the setters, so no change notifications fire; a null
		/// source leaves this object exactly as it was.
		/// </summary>
		protected virtual void InternalCopy(ApplicationVersionTest_Base existingobject)
		{
			if (existingobject == null)
				return;
			
			this._p_id = existingobject._p_id;
			this._p_application = existingobject._p_application;
			this._p_appdescription = existingobject._p_appdescription;
			this._p_code = existingobject._p_code;
			this._p_version = existingobject._p_version;
			this._p_path = existingobject._p_path;
			this._p_timestamp = existingobject._p_timestamp;
			this._p_comment = existingobject._p_comment;
		}
		
		/// <summary>
		/// Copies through the public setters, so each of the eight assignments raises its changing
		/// and changed notifications, even when the value is already the same; a null source is
		/// ignored silently.
		/// </summary>
		public virtual void Copy(IApplicationVersionTest existingobject)
		{
			if (existingobject == null)
				return;
			
			this._ID = existingobject._ID;
			this._Application = existingobject._Application;
			this._AppDescription = existingobject._AppDescription;
			this._Code = existingobject._Code;
			this._Version = existingobject._Version;
			this._Path = existingobject._Path;
			this._Timestamp = existingobject._Timestamp;
			this._Comment = existingobject._Comment;
		}
		
	    /// <summary>
	    /// Nullable comparisons are lifted: two nulls count as equal, and null against a value
	    /// counts as different. Strings compare by content and case-sensitively. DateTime values
	    /// compare by ticks only, so two timestamps differing only in DateTimeKind count as equal.
	    /// </summary>
	    public virtual bool IsEqual(IApplicationVersionTest existingobject)
		{
			if (existingobject == null)
				return false;
			
			if (this._ID != existingobject._ID)
				return false;
			if (this._Application != existingobject._Application)
				return false;
			if (this._AppDescription != existingobject._AppDescription)
				return false;
			if (this._Code != existingobject._Code)
				return false;
			if (this._Version != existingobject._Version)
				return false;
			if (this._Path != existingobject._Path)
				return false;
			if (this._Timestamp != existingobject._Timestamp)
				return false;
			if (this._Comment != existingobject._Comment)
				return false;
			
			return true;
		}		
	}
}
