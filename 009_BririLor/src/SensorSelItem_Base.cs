/*
 * Holds the four SensorSelItem values on a BaseTable with change notifications, but has no column
 * mapping, row conversion or SQL parameters. Through ISensorSelItem it can copy from, and compare
 * with, any object exposing the same values.
 */
namespace BririLor
{	
	using System; 
		
	using System.Xml.Serialization;

    using PersistentLib;
	

	
	public class SensorSelItem_Base : BaseTable , ISensorSelItem
	{ 
		#region Definition
		#region Fields
		public enum Fields
		{
			_ID = 0, 
			_SensorSelID = 1, 
			_ItemID = 2, 
			_Type = 3
		} 
		#endregion
		#region	Base Fields
		protected int? _p_id;
		protected int? _p_sensorselid;
		protected Guid? _p_itemid;
		protected short? _p_type;
		#endregion
		#region	Base Properties
		
		/// <summary>
		/// ID#
		/// </summary>
		public virtual int? _ID
		{
			get	{ return _p_id; } 
			set	{ SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); } 
		}
		/// <summary>
		/// ID of entry in SensorSel
		/// </summary>
		public virtual int? _SensorSelID
		{
			get	{ return _p_sensorselid; } 
			set	{ SendPropertyChanging("_SensorSelID", value); _p_sensorselid = value; SendPropertyChanged("_SensorSelID"); } 
		}
		public virtual Guid? _ItemID
		{
			get	{ return _p_itemid; } 
			set	{ SendPropertyChanging("_ItemID", value); _p_itemid = value; SendPropertyChanged("_ItemID"); } 
		}
		public virtual short? _Type
		{
			get	{ return _p_type; } 
			set	{ SendPropertyChanging("_Type", value); _p_type = value; SendPropertyChanged("_Type"); } 
		}
		#endregion
		#endregion
		#region Initialization
		/// <summary>
		/// Assigns the backing fields directly, so no notifications fire; a null source changes
		/// nothing.
		/// </summary>
		protected virtual void InternalCopy(SensorSelItem_Base existingobject)
		{		
			if(null==existingobject) return;
			
			_p_id			= existingobject._p_id;
			_p_sensorselid			= existingobject._p_sensorselid;
			_p_itemid			= existingobject._p_itemid;
			_p_type			= existingobject._p_type;
		}
		
        /// <summary>
        /// Each assignment goes through a setter, so all four properties raise notifications; a
        /// null source is skipped.
        /// </summary>
        public virtual void Copy(ISensorSelItem existingobject)
		{		
			if(null==existingobject) return;

			_ID			= existingobject._ID;
			_SensorSelID			= existingobject._SensorSelID;
			_ItemID			= existingobject._ItemID;
			_Type			= existingobject._Type;

		}
        /// <summary>
        /// Returns false for null; a null value on only one side counts as a difference.
        /// </summary>
        public virtual bool IsEqual(ISensorSelItem existingobject)
        {
            if (null == existingobject) return false;

            if (_ID != existingobject._ID)
                return false;
            if (_SensorSelID != existingobject._SensorSelID)
                return false;
            if (_ItemID != existingobject._ItemID)
                return false;
            if (_Type != existingobject._Type)
                return false;

            return true;
        }
        #endregion
	}
}
