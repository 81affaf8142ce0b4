/*
 * Holds the same five sync values as SyncStatus, with the same backing fields and the same
 * notifying setters, but has no table mapping, query text or row and parameter handling. Copy
 * moves values in through the setters, InternalCopy writes the fields directly, and IsEqual
 * compares any two ISyncStatus objects value by value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using Newtonsoft.Json;
#region USERDEFINED

#endregion


namespace BririLor
{
	// Summary description for SyncStatus
	
	public class SyncStatus_Base : global::PersistentLib.BaseTable, ISyncStatus
	{
		/// <summary>
		/// The numbers follow the order in which the properties are declared, from 0 for the key to
		/// 4 for the version.
		/// </summary>
		public enum Fields {
			_ID = 0,
			_PositionID = 1,
			_Updated = 2,
			_CountryID = 3,
			_Version = 4,}
		protected System.Guid? _p_id;
		public virtual System.Guid? _ID {
			get{return _p_id;}
			set{
				SendPropertyChanging("_ID",value);
				_p_id = (System.Guid?)value;
				SendPropertyChanged("_ID");
			}
		} // _ID property end
		protected System.Guid? _p_positionid;
		public virtual System.Guid? _PositionID {
			get{return _p_positionid;}
			set{
				SendPropertyChanging("_PositionID",value);
				_p_positionid = (System.Guid?)value;
				SendPropertyChanged("_PositionID");
			}
		} // _PositionID property end
		protected bool? _p_updated;
		public virtual bool? _Updated {
			get{return _p_updated;}
			set{
				// The value is passed explicitly as bool? before the store, so listeners see the
				// incoming flag while the old one is still in place.
				SendPropertyChanging("_Updated", (bool?)value);
				_p_updated = (bool?)value;
				SendPropertyChanged("_Updated");
			}
		} // _Updated property end
		protected System.Guid? _p_countryid;
		public virtual System.Guid? _CountryID {
			get{return _p_countryid;}
			set{
				SendPropertyChanging("_CountryID",value);
				_p_countryid = (System.Guid?)value;
				SendPropertyChanged("_CountryID");
			}
		} // _CountryID property end
		protected long? _p_version;
		public virtual long? _Version {
			get{return _p_version;}
			set{
				SendPropertyChanging("_Version", (long?)value);
				_p_version = (long?)value;
				SendPropertyChanged("_Version");
			}
		} // _Version property end
		
		/// <summary>
		/// No notifications are raised, because only the backing fields are assigned; a null source
		/// changes nothing.
		/// </summary>
		protected virtual void InternalCopy(SyncStatus_Base existingobject)
		{
			if (((SyncStatus_Base)existingobject) == null)
			 return;
			
			_p_id = existingobject._p_id;
			_p_positionid = existingobject._p_positionid;
			_p_updated = existingobject._p_updated;
			_p_countryid = existingobject._p_countryid;
			_p_version = existingobject._p_version;
			
			return;
					
		} // InternalCopy method end
		
		/// <summary>
		/// Each setter raises its own changing/changed pair, so copying all five values produces
		/// five pairs; a null source is a no-op.
		/// </summary>
		public virtual void Copy(ISyncStatus existingobject)
		{
			if (((ISyncStatus)existingobject) == null)
			 return;
			
			_ID = existingobject._ID;
			_PositionID = existingobject._PositionID;
			_Updated = existingobject._Updated;
			_CountryID = existingobject._CountryID;
			_Version = existingobject._Version;
			
			return;
					
		} // Copy method end
		
		/// <summary>
		/// A null argument returns false. Nullable comparisons count two nulls as equal, so two
		/// objects whose values are all null compare equal.
		/// </summary>
		public virtual bool IsEqual(ISyncStatus existingobject)
		{
			if (((ISyncStatus)existingobject) == null)
			 return false;
			
			if(_ID != (System.Guid?)existingobject._ID)
				return false;
			if(_PositionID != (System.Guid?)existingobject._PositionID)
				return false;
			if(_Updated != (bool?)existingobject._Updated)
				return false;
			if(_CountryID != (System.Guid?)existingobject._CountryID)
				return false;
			if(_Version != (long?)existingobject._Version)
				return false;
			
			return true;
						
		} // IsEqual method end
		
	} // SyncStatus_Base class end
} // namespace end
