/*
 * Holds seven values describing one device detail on BaseTable: two Guid keys, two strings, two
 * integers and a flag. Each property setter raises a changing and a changed notification. Copy
 * moves values through those setters, InternalCopy writes the backing fields without
 * notifications, and IsEqual compares all seven values.
 */
using System;
using System.Data.SqlClient;

using PersistentLib;


namespace BririLor
{
/// <summary>
/// Has no table or SQL mapping of its own; only the IDeviceDetail values, copying and comparison
/// are defined here.
/// </summary>
public class DeviceDetail_Base : BaseTable, IDeviceDetail
	{
		public enum Fields
		{
			_ID,
			_DeviceID,
			_Name,
			_Description,
			_No,
			_ContentNo,
			_Selected
		}
		
		
		/// <summary>
		/// Nullable fields and strings keep null distinct from Guid.Empty, 0, false or an empty
		/// string, and IsEqual treats null as a value of its own.
		/// </summary>
		protected Nullable<Guid> _p_id;
		protected Nullable<Guid> _p_deviceid;
		protected string _p_name;
		protected string _p_description;
		protected Nullable<int> _p_no;
		protected Nullable<int> _p_contentno;
		protected Nullable<bool> _p_selected;

		
        public virtual Nullable<Guid> _ID {
            get {
				return _p_id;
			}
            // The changing notification gets the incoming value before the store and the changed
            // notification follows it; both fire even when the value is unchanged.
            set {
				this.SendPropertyChanging("_ID",value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		
        public virtual Nullable<Guid> _DeviceID {
            get {
				return _p_deviceid;
			}
            set {
				this.SendPropertyChanging("_DeviceID",value);
				_p_deviceid = value;
				this.SendPropertyChanged("_DeviceID");
			}
		}
		
        public virtual string _Name {
            get {
				return _p_name;
			}
            set {
				this.SendPropertyChanging("_Name",value);
				_p_name = value;
				this.SendPropertyChanged("_Name");
			}
		}
		
        public virtual string _Description {
            get {
				return _p_description;
			}
            set {
				this.SendPropertyChanging("_Description",value);
				_p_description = value;
				this.SendPropertyChanged("_Description");
			}
		}
		
        public virtual Nullable<int> _No {
            get {
				return _p_no;
			}
            set {
				this.SendPropertyChanging("_No",value);
				_p_no = value;
				this.SendPropertyChanged("_No");
			}
		}
		
        public virtual Nullable<int> _ContentNo {
            get {
				return _p_contentno;
			}
            set {
				this.SendPropertyChanging("_ContentNo",value);
				_p_contentno = value;
				this.SendPropertyChanged("_ContentNo");
			}
		}
		
        public virtual Nullable<bool> _Selected {
            get {
				return _p_selected;
			}
            set {
				this.SendPropertyChanging("_Selected",value);
				_p_selected = value;
				this.SendPropertyChanged("_Selected");
			}
		}
		

		/// <summary>
		/// A null source leaves this object unchanged; strings are copied by reference.
		/// </summary>
		protected virtual void InternalCopy(DeviceDetail_Base existingobject)
        {
            if (existingobject == null)
            {
                return;
            }
		
			this._p_id = existingobject._p_id;
			this._p_deviceid = existingobject._p_deviceid;
			this._p_name = existingobject._p_name;
			this._p_description = existingobject._p_description;
			this._p_no = existingobject._p_no;
			this._p_contentno = existingobject._p_contentno;
			this._p_selected = existingobject._p_selected;
	
        }

        /// <summary>
        /// The seven setters run in declaration order, each raising its own pair of notifications;
        /// a null source is ignored.
        /// </summary>
        public virtual void Copy(IDeviceDetail existingobject)
        {
            if (existingobject == null)
            {
                return ;
            }
		
			this._ID = existingobject._ID;
			this._DeviceID = existingobject._DeviceID;
			this._Name = existingobject._Name;
			this._Description = existingobject._Description;
			this._No = existingobject._No;
			this._ContentNo = existingobject._ContentNo;
			this._Selected = existingobject._Selected;
	
        }
        /// <summary>
        /// Strings are compared by content through the string != operator, so two separate "a"
        /// instances count as equal, but null against "" does not. Nullable values compare lifted,
        /// so null equals only null. The method returns false at the first difference and for a
        /// null argument.
        /// </summary>
        public virtual bool IsEqual(IDeviceDetail existingobject)
        {
            if (existingobject == null)
            {
                return false;
            }
			
			if ( this._ID != existingobject._ID)
			{
				return false;
			}
			
			if ( this._DeviceID != existingobject._DeviceID)
			{
				return false;
			}
			
			if ( this._Name != existingobject._Name)
			{
				return false;
			}
			
			if ( this._Description != existingobject._Description)
			{
				return false;
			}
			
			if ( this._No != existingobject._No)
			{
				return false;
			}
			
			if ( this._ContentNo != existingobject._ContentNo)
			{
				return false;
			}
			
			if ( this._Selected != existingobject._Selected)
			{
				return false;
			}
			
			return true;
        }
	}
}
