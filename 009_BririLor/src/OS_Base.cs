/*
 * Holds one OS table row as three properties: an ID, a name and an integer code. Each setter calls
 * SendPropertyChanging with the incoming value, stores it, then calls SendPropertyChanged.
 * InternalCopy writes the backing fields directly, while Copy goes through the setters; IsEqual
 * compares all three fields.
 */
using System;
using System.Runtime.CompilerServices;
using PersistentLib;

namespace BririLor
{
	// table name: 	OS
	// primary key(s): 	ID
	public class OS_Base : BaseTable, IOS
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
		
		protected Int32? _p_code;
		
		public virtual Int32? _Code
		{
			get
			{
				return _p_code;
			}
			set
			{
				SendPropertyChanging("_Code", value);
				_p_code = value;
				SendPropertyChanged("_Code");
			}
		}
		
        protected virtual void InternalCopy(OS_Base existingobject)
		{
            // Casting to object makes this a plain reference null check that no overloaded ==
            // operator can change.
            if ((object)existingobject == null) return;

			this._p_id = existingobject._p_id;
			this._p_name = existingobject._p_name;
			this._p_code = existingobject._p_code;
		}
		
        public virtual void Copy(IOS existingobject)
		{
            // Each assignment below goes through a setter, so every copied field fires both change
            // calls, even when the value is unchanged.
            if (existingobject == null) return;

			this._ID = existingobject._ID;
			this._Name = existingobject._Name;
			this._Code = existingobject._Code;
		}

		public virtual bool IsEqual(IOS existingobject)
		{
            if (existingobject == null) return false;
            
            // Nullable comparisons are lifted, so two nulls count as equal, while null against any
            // value counts as different.
            if (this._ID != existingobject._ID)
                return false;

			if (this._Name != existingobject._Name)
				return false;

            if (this._Code != existingobject._Code)
                return false;
			return true;
		}

		public enum Fields
		{
			_ID,
			_Name,
			_Code,
		}
		
		
		
        #region Foreign Keys.

        #endregion

        #region Related Objects [Outward Foreign Keys (OFK), outward direct]

        #endregion

        #region Related OBjects [Inward Foreign Keys(OFK), inward direct]

        #endregion


	}
}
