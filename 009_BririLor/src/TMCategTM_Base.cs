using System;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor 
{
	#region Table

	/// <summary>
	/// Same four columns as TMCategTM but built on BaseTable, with no table mapping, queries or row
	/// and parameter code.
	/// </summary>
	public class TMCategTM_Base : BaseTable, ITMCategTM 
	{
		#region Fields enumeration
		/// <summary>
		/// Ordinals match TMCategTM.Fields, so values can be used across both types.
		/// </summary>
		public enum Fields
		{
			_TMCategID = 0,
			_TeachMeID = 1,
			_No = 2,
			_WhoChangeTimestamp = 3,
		}
		#endregion Fields enumeration

		#region Declare object fields
		protected System.Nullable<System.Guid>	_p_tmcategid;
		protected System.Nullable<System.Guid>	_p_teachmeid;
		protected System.Nullable<System.Int16>	_p_no;
		protected System.Nullable<System.DateTime>	_p_whochangetimestamp;
		#endregion

		#region Public properties
		public virtual System.Nullable<System.Guid> _TMCategID 
		{ 
			get { return _p_tmcategid; }
			set {
				SendPropertyChanging("_TMCategID", (value));
				_p_tmcategid = value;
				SendPropertyChanged("_TMCategID");
			}
		}
		public virtual System.Nullable<System.Guid> _TeachMeID 
		{ 
			get { return _p_teachmeid; }
			set {
				SendPropertyChanging("_TeachMeID", (value));
				_p_teachmeid = value;
				SendPropertyChanged("_TeachMeID");
			}
		}
		public virtual System.Nullable<System.Int16> _No 
		{ 
			get { return _p_no; }
			set {
				// Int16? is widened to Int32? only for the change notice.
				SendPropertyChanging("_No", (System.Nullable<System.Int32>)(value));
				_p_no = value;
				SendPropertyChanged("_No");
			}
		}
		public virtual System.Nullable<System.DateTime> _WhoChangeTimestamp 
		{ 
			get { return _p_whochangetimestamp; }
			set {
				SendPropertyChanging("_WhoChangeTimestamp", (value));
				_p_whochangetimestamp = value;
				SendPropertyChanged("_WhoChangeTimestamp");
			}
		}
		#endregion

		#region Copy and Equals
		/// <summary>
		/// Copy all object properties to this instance only from baseclass. This type is not copied.
		/// </summary>
		/// <remarks>Perform only deep copy operation.</remarks>
		protected virtual void InternalCopy(TMCategTM_Base existingobject)
		{
			// Null source is ignored; backing fields are written without change notices.
			if (existingobject == null) return;
			
			_p_tmcategid = existingobject._p_tmcategid;
			_p_teachmeid = existingobject._p_teachmeid;
			_p_no = existingobject._p_no;
			_p_whochangetimestamp = existingobject._p_whochangetimestamp;
		}

		/// <summary>
		/// Copy all data from existing object to this instance (overriden to make it type safe).
		/// </summary>
		/// <remarks>Perform only deep copy operation.</remarks>
		public virtual void Copy(ITMCategTM existingobject)
		{
			// Goes through the setters, so each field raises its change notices; a null source is
			// ignored.
			if (existingobject == null) return;
			
			_TMCategID = existingobject._TMCategID;
			_TeachMeID = existingobject._TeachMeID;
			_No = existingobject._No;
			_WhoChangeTimestamp = existingobject._WhoChangeTimestamp;
		}

		/// <summary>
		/// Compares all data with data from a given object. Type must match.
		/// </summary>
		public virtual bool IsEqual(ITMCategTM existingobject)
		{
			// Null never equals; two null fields compare equal, null against a value does not.
			if (existingobject == null) return false;
			
			if (_TMCategID != existingobject._TMCategID) return false;
			if (_TeachMeID != existingobject._TeachMeID) return false;
			if (_No != existingobject._No) return false;
			if (_WhoChangeTimestamp != existingobject._WhoChangeTimestamp) return false;
			return true;
		}

		#endregion
	}
	#endregion
}
