/*
 * Holds the three SensorSel values on a BaseTable with change notifications, and copies or
 * compares them through ISensorSel without any database mapping.
 */
namespace BririLor
{	
	using System; 
		
	using System.Xml.Serialization;

    using PersistentLib;
	

	
	public class SensorSel_Base : BaseTable , ISensorSel
	{ 
		#region Definition
		#region Fields
		public enum Fields
		{
			_ID = 0, 
			_CompanyID = 1, 
			_Name = 2
		} 
		#endregion
		#region	Base Fields
		protected int? _p_id;
		protected Guid? _p_companyid;
		protected string _p_name;
		#endregion
		#region	Base Properties
		
		public virtual int? _ID
		{
			get	{ return _p_id; } 
			set	{ SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); } 
		}
		public virtual Guid? _CompanyID
		{
			get	{ return _p_companyid; } 
			set	{ SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); } 
		}
		public virtual string _Name
		{
			get	{ return _p_name; } 
			set	{ SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); } 
		}
		#endregion
		#endregion
		#region Initialization
		/// <summary>
		/// Silent field copy that does not raise notifications; a null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(SensorSel_Base existingobject)
		{		
			if(null==existingobject) return;
			
			_p_id			= existingobject._p_id;
			_p_companyid			= existingobject._p_companyid;
			_p_name			= existingobject._p_name;
		}
		
        public virtual void Copy(ISensorSel existingobject)
		{		
			if(null==existingobject) return;

			_ID			= existingobject._ID;
			_CompanyID			= existingobject._CompanyID;
			_Name			= existingobject._Name;

		}
        /// <summary>
        /// Null fields on both sides count as equal, and names compare case-sensitively.
        /// </summary>
        public virtual bool IsEqual(ISensorSel existingobject)
        {
            if (null == existingobject) return false;

            if (_ID != existingobject._ID)
                return false;
            if (_CompanyID != existingobject._CompanyID)
                return false;
            if (_Name != existingobject._Name)
                return false;

            return true;
        }
        #endregion
	}
}
