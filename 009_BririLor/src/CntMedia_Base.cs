/*
 * Carries the same six CntMedia values as change-notifying properties on a BaseTable, with no SQL
 * mapping, and implements ICntMedia by copying and comparing them. The property set, notification
 * order and copy rules match CntMedia in this document, so keep both in step when a column
 * changes.
 */
using System;
using System.Xml.Serialization;

using PersistentLib;

namespace BririLor
{
    public class CntMedia_Base : BaseTable, ICntMedia
    {
        protected Guid? _p_id;
        /// <summary>
        /// Lists the six properties in the order they are declared below.
        /// </summary>
        public enum Fields
        {
            _ID,
            _ContentID,
            _Path,
            _No,
            _Type,
            _WallMode
        }

        public virtual Guid? _ID
        {
            get { return _p_id; }
            set
            { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
        }

        protected Guid? _p_contentid;
        public virtual Guid? _ContentID
        {
            get { return _p_contentid; }
            set
            { SendPropertyChanging("_ContentID", value); _p_contentid = value; SendPropertyChanged("_ContentID"); }
        }

        protected string _p_path;
        public virtual string _Path
        {
            get { return _p_path; }
            set
            { SendPropertyChanging("_Path", value); _p_path = value; SendPropertyChanged("_Path"); }
        }

        protected Int32? _p_no;
        public virtual Int32? _No
        {
            get { return _p_no; }
            set
            { SendPropertyChanging("_No", value); _p_no = value; SendPropertyChanged("_No"); }
        }

        protected string _p_type;
        public virtual string _Type
        {
            get { return _p_type; }
            set
            { SendPropertyChanging("_Type", value); _p_type = value; SendPropertyChanged("_Type"); }
        }

        protected byte? _p_wallmode;
        public virtual byte? _WallMode
        {
            get { return _p_wallmode; }
            // SendPropertyChanging receives the byte widened to Int32?, so a WallMode of 3 is
            // reported as the int 3; null stays null.
            set
            { SendPropertyChanging("_WallMode", (Int32?)value); _p_wallmode = value; SendPropertyChanged("_WallMode"); }
        }

        /// <summary>
        /// Copies the raw backing fields and bypasses the setters, so no notifications are raised;
        /// a null source leaves this instance unchanged.
        /// </summary>
        protected virtual void InternalCopy(CntMedia_Base existingobject)
        {
            if (existingobject == null)
            {
                return;
            }

            _p_id = existingobject._p_id;
            _p_contentid = existingobject._p_contentid;
            _p_path = existingobject._p_path;
            _p_no = existingobject._p_no;
            _p_type = existingobject._p_type;
            _p_wallmode = existingobject._p_wallmode;
        }

        /// <summary>
        /// Assigns through the setters, so each of the six fields raises a changing/changed pair;
        /// any ICntMedia can be the source, and a null source is ignored.
        /// </summary>
        public virtual void Copy(ICntMedia existingobject)
        {
            if (existingobject == null)
            {
                return;
            }

            _ID = existingobject._ID;
            _ContentID = existingobject._ContentID;
            _Path = existingobject._Path;
            _No = existingobject._No;
            _Type = existingobject._Type;
            _WallMode = existingobject._WallMode;
        }

        /// <summary>
        /// Two nulls match, and null against a value does not; strings compare by content. WallMode
        /// is compared after both sides are widened to Int32?, which gives the same result as
        /// comparing the bytes.
        /// </summary>
        public virtual bool IsEqual(ICntMedia existingobject)
        {
            if (existingobject == null)
                return false;

            if (this._ID != existingobject._ID)
                return false;
            if (this._ContentID != existingobject._ContentID)
                return false;
            if (this._Path != existingobject._Path)
                return false;
            if (this._No != existingobject._No)
                return false;
            if (this._Type != existingobject._Type)
                return false;
            if ((Int32?)this._WallMode != (Int32?)existingobject._WallMode)
                return false;

            return true;
        }


    }
}
