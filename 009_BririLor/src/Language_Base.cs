/*
 * Holds the two ILanguage values on a BaseTable without any database mapping. Setters announce a
 * change with the new value before storing and confirm it after. InternalCopy assigns fields
 * silently, Copy goes through the setters, and IsEqual compares ID, then Name.
 */
using System;

namespace BririLor
{
	public class Language_Base : PersistentLib.BaseTable, BririLor.ILanguage 
	{

		#region Primary Data for Language
		protected Guid? _p_id;
		public virtual Guid? _ID{
			get{
				return _p_id;
			}
			set{
				SendPropertyChanging("_ID", value);
				this._p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected string _p_name;
		public virtual string _Name{
			get{
				return _p_name;
			}
			set{
				SendPropertyChanging("_Name", value);
				this._p_name = value;
				SendPropertyChanged("_Name");
			}
		}

		#endregion


		public enum Fields {
		_ID,
		_Name}

		protected virtual void InternalCopy (Language_Base existingobject)
		{
			if (existingobject == null) {
				return;
			}

			this._p_id = existingobject._p_id;
			this._p_name = existingobject._p_name;
		}

		public virtual void Copy(ILanguage existingobject)
		{
			if (existingobject == null) {
				return;
			}

			this._ID = existingobject._ID;
			this._Name = existingobject._Name;
		}

		public virtual bool IsEqual(ILanguage existingobject)
		{
			if (existingobject == null) {
				return false;
			}

			if (this._ID != existingobject._ID) {
				return false;
			}
			// Case-sensitive content comparison; two null names are equal.
			if (this._Name != existingobject._Name) {
				return false;
			}
			return true;
		}
	}
}
