/*
 * Holds the same seven nullable tile values as VideoWallTile, but derives from BaseTable and has
 * no table, column or parameter attributes and no row, reader or SQL members. Its properties use
 * the same setter pattern, sending a changing notification before each field assignment and a
 * changed notification after it. Copy and IsEqual take IVideoWallTile, so values can move between
 * this class and VideoWallTile, which also implements that interface.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace BririLor
{
    /// <summary>
    /// VideoWallTile derives from PersistentTable, not from this class; the two share only the
    /// IVideoWallTile interface.
    /// </summary>
    public class VideoWallTile_Base : PersistentLib.BaseTable, BririLor.IVideoWallTile
    {
        #region Base Properties
        /// <summary>
        /// Has the same seven members in the same order as VideoWallTile.Fields, but is a separate
        /// enum type, so values of the two cannot be used for each other without a cast.
        /// </summary>
        public enum Fields
        {
            _ID,
            _VideoWallID,
            _DeviceID,
            _IsMaster,
            _AxisX,
            _AxisY,
            _Resolution
            
        }
       
        protected System.Nullable<System.Guid> _p_id;
       
        public virtual System.Nullable <System.Guid> _ID
        {
            get
            {
                return this._p_id;
            }
            set
            {
                // SendPropertyChanging runs while the field still holds the old value, and
                // SendPropertyChanged runs after the value is replaced; every property here
                // follows that order.
                this.SendPropertyChanging("_ID",value);			
                this._p_id = value;
                this.SendPropertyChanged("_ID");
            }
        }
        protected System.Nullable<int> _p_videowallid;
       
        public virtual System.Nullable <int> _VideoWallID
        {
            get
            {
                return this._p_videowallid;
            }
            set
            {
                this.SendPropertyChanging("_VideoWallID",value);			
                this._p_videowallid = value;
                this.SendPropertyChanged("_VideoWallID");
            }
        }
        protected System.Nullable<System.Guid> _p_deviceid;
       
        public virtual System.Nullable <System.Guid> _DeviceID
        {
            get
            {
                return this._p_deviceid;
            }
            set
            {
                this.SendPropertyChanging("_DeviceID",value);			
                this._p_deviceid = value;
                this.SendPropertyChanged("_DeviceID");
            }
        }
        protected System.Nullable<bool> _p_ismaster;
       
        public virtual System.Nullable <bool> _IsMaster
        {
            get
            {
                return this._p_ismaster;
            }
            set
            {
                this.SendPropertyChanging("_IsMaster",value);			
                this._p_ismaster = value;
                this.SendPropertyChanged("_IsMaster");
            }
        }
        protected System.Nullable<byte> _p_axisx;
       
        public virtual System.Nullable <byte> _AxisX
        {
            get
            {
                return this._p_axisx;
            }
            set
            {
                // The byte? goes to the changing notification widened to int?, so 7 is passed as 7
                // and null as null; the field keeps the byte.
                this.SendPropertyChanging("_AxisX",((System.Nullable<int>)value));			
                this._p_axisx = value;
                this.SendPropertyChanged("_AxisX");
            }
        }
        protected System.Nullable<byte> _p_axisy;
       
        public virtual System.Nullable <byte> _AxisY
        {
            get
            {
                return this._p_axisy;
            }
            set
            {
                // Same widening as _AxisX: the notification gets an int?, and the field stores the
                // byte?.
                this.SendPropertyChanging("_AxisY",((System.Nullable<int>)value));			
                this._p_axisy = value;
                this.SendPropertyChanged("_AxisY");
            }
        }
        protected string _p_resolution;
       
        public virtual string _Resolution
        {
            get
            {
                return this._p_resolution;
            }
            set
            {
                this.SendPropertyChanging("_Resolution",value);			
                this._p_resolution = value;
                this.SendPropertyChanged("_Resolution");
            }
        }
        #endregion
        #region Base Methods
       
		/// <summary>
		/// Copies the backing fields directly from another VideoWallTile_Base, skipping the setters
		/// and their notifications. A null source is ignored, and a VideoWallTile cannot be passed
		/// here.
		/// </summary>
		protected virtual void InternalCopy(VideoWallTile_Base existingobject)
        {
            if (existingobject == null)
            {
            }
            else
            {
              this._p_id = existingobject._p_id;
              this._p_videowallid = existingobject._p_videowallid;
              this._p_deviceid = existingobject._p_deviceid;
              this._p_ismaster = existingobject._p_ismaster;
              this._p_axisx = existingobject._p_axisx;
              this._p_axisy = existingobject._p_axisy;
              this._p_resolution = existingobject._p_resolution;
            }
        }
        
        /// <summary>
        /// Copies the core data object's properties from an existing object of the same type.
        /// </summary>
        /// <param name="existingobject">existing VideoWallTile</param>
        public virtual void Copy(BririLor.IVideoWallTile existingobject)
        {
            // A null source returns without changes. Otherwise each value goes through its setter,
            // so the source may be a VideoWallTile and a notification pair is sent for each
            // property.
            if (existingobject == null) return; 
                this._ID = existingobject._ID;
                this._VideoWallID = existingobject._VideoWallID;
                this._DeviceID = existingobject._DeviceID;
                this._IsMaster = existingobject._IsMaster;
                this._AxisX = existingobject._AxisX;
                this._AxisY = existingobject._AxisY;
                this._Resolution = existingobject._Resolution;
        }
        
        /// <summary>
        /// Compares the properties of the passed object to the corresponding properties in this object.
        /// </summary>
        /// <param name="existingobject">existing VideoWallTile</param>
        /// <returns>true if equal</returns>
        public virtual bool IsEqual(BririLor.IVideoWallTile existingobject)
        {
            // A null argument gives false. Nullable values compare lifted, so two nulls are equal,
            // and Resolution compares ordinally, so letter case matters.
            if (existingobject == null) return false;
                if (this._ID != existingobject._ID) return false;
                if (this._VideoWallID != existingobject._VideoWallID) return false;
                if (this._DeviceID != existingobject._DeviceID) return false;
                if (this._IsMaster != existingobject._IsMaster) return false;
                if (this._AxisX != existingobject._AxisX) return false;
                if (this._AxisY != existingobject._AxisY) return false;
                if (this._Resolution != existingobject._Resolution) return false;
                return true;
        }
    
        #endregion
    }
}
