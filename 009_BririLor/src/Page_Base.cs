/*
 * Holds a Page row's ID, name and byte number as properties whose setters call
 * SendPropertyChanging with the new value before storing it and SendPropertyChanged after. It has
 * the same copy and compare members as Page, but none of its column attributes, SQL text or row
 * and parameter mapping.
 */
using System;
using PersistentLib;

namespace BririLor
{
	// table name: 	Page
	// primary key(s): 	ID
	public class Page_Base : BaseTable, IPage
	{
		protected Guid? _p_id;

		public virtual Guid? _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		
		protected String _p_name;
		
		public virtual String _Name
		{
			get
			{
				return _p_name;
			}
			set
			{
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}
		
		protected Byte? _p_no;
		
		public virtual Byte? _No
		{
			get
			{
				return _p_no;
			}
			set
			{
				// The byte is widened to Int32? for the changing call, so a value of 5 is passed
				// as the integer 5 and null stays null.
				SendPropertyChanging("_No", (Int32?)value);
				_p_no = value;
				SendPropertyChanged("_No");
			}
		}
		
        protected virtual void InternalCopy(Page_Base existingobject)
		{
            if ((object)existingobject == null) return;

			this._p_id = existingobject._p_id;
			this._p_name = existingobject._p_name;
			this._p_no = existingobject._p_no;
		}
		
        public virtual void Copy(IPage existingobject)
		{
            if (existingobject == null) return;

			this._ID = existingobject._ID;
			this._Name = existingobject._Name;
			this._No = existingobject._No;
		}

		public virtual bool IsEqual(IPage existingobject)
		{
            if (existingobject == null) return false;
            
            if (this._ID != existingobject._ID)
                return false;

			// String != compares characters ordinally and case-sensitively, so "Home" against
			// "home" makes IsEqual return false, while two null names count as equal.
			if (this._Name != existingobject._Name)
				return false;

            if (this._No != existingobject._No)
                return false;
			return true;
		}

		public enum Fields
		{
			_ID,
			_Name,
			_No,
		}
		
		
		
        #region Foreign Keys.

        #endregion

        #region Related Objects [Outward Foreign Keys (OFK), outward direct]

        #endregion

        #region Related OBjects [Inward Foreign Keys(OFK), inward direct]

        #endregion

	}
}
