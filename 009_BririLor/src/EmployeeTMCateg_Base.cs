/*
 * Holds the same four nullable Guid fields as EmployeeTMCateg on a BaseTable, with change
 * notifications raised by each property setter. It has no table, query, row or parameter mapping,
 * only field access, copying and equality. InternalCopy copies the backing fields silently.
 * Copy(IEmployeeTMCateg) goes through the setters, and IsEqual compares the four Guids.
 */
using System;
using System.Xml.Serialization;

namespace BririLor
{
	public class EmployeeTMCateg_Base : PersistentLib.BaseTable, IEmployeeTMCateg
	{
		public enum Fields 
		{
			_ID,
			_EmployeeID,
			_TMCategID,
			_TeachMeID
		}

		protected Guid? _p_id;
		protected Guid? _p_employeeid;
		protected Guid? _p_tmcategid;
		protected Guid? _p_teachmeid;


		public virtual Guid? _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		public virtual Guid? _EmployeeID
		{
			get
			{
				return _p_employeeid;
			}
			set
			{
				this.SendPropertyChanging("_EmployeeID", value);
				_p_employeeid = value;
				SendPropertyChanged("_EmployeeID");
			}
		}

		public virtual Guid? _TMCategID
		{
			get
			{
				return _p_tmcategid;
			}
			set
			{
				this.SendPropertyChanging("_TMCategID", value);
				_p_tmcategid = value;
				SendPropertyChanged("_TMCategID");
			}
		}

		public virtual Guid? _TeachMeID
		{
			get
			{
				return _p_teachmeid;
			}
			set
			{
				this.SendPropertyChanging("_TeachMeID", value);
				_p_teachmeid = value;
				SendPropertyChanged("_TeachMeID");
			}
		}


		/// <summary>
		/// Accepts only another EmployeeTMCateg_Base and writes fields directly, so no
		/// notifications fire. A null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(EmployeeTMCateg_Base existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_employeeid = existingobject._p_employeeid;
			_p_tmcategid = existingobject._p_tmcategid;
			_p_teachmeid = existingobject._p_teachmeid;
		}

		/// <summary>
		/// Each property assignment raises changing and changed notifications. A null source
		/// returns before any field changes.
		/// </summary>
		public virtual void Copy(IEmployeeTMCateg existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_EmployeeID = existingobject._EmployeeID;
			_TMCategID = existingobject._TMCategID;
			_TeachMeID = existingobject._TeachMeID;
		}

		public virtual bool IsEqual(IEmployeeTMCateg existingobject)
		{
			Guid? v1, v2;

			if (existingobject == null) return false;
			v1 = (Nullable<Guid>)_ID;
			v2 = (Nullable<Guid>)existingobject._ID;
			// Unequal when exactly one side is null, or when both hold different Guids. The first
			// mismatch returns false without checking the rest.
			if (v1.HasValue != v2.HasValue || (v1.HasValue && v1.GetValueOrDefault() != v2.GetValueOrDefault())) return false;
			v1 = (Nullable<Guid>)_EmployeeID;
			v2 = (Nullable<Guid>)existingobject._EmployeeID;
			if (v1.HasValue != v2.HasValue || (v1.HasValue && v1.GetValueOrDefault() != v2.GetValueOrDefault())) return false;
			v1 = (Nullable<Guid>)_TMCategID;
			v2 = (Nullable<Guid>)existingobject._TMCategID;
			if (v1.HasValue != v2.HasValue || (v1.HasValue && v1.GetValueOrDefault() != v2.GetValueOrDefault())) return false;
			v1 = (Nullable<Guid>)_TeachMeID;
			v2 = (Nullable<Guid>)existingobject._TeachMeID;
			if (v1.HasValue != v2.HasValue || (v1.HasValue && v1.GetValueOrDefault() != v2.GetValueOrDefault())) return false;

			return true;
		}





	}
}
