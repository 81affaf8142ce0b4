/*
 * Holds one questionnaire result as eleven values, each kept in a protected backing field and
 * exposed through a virtual property. Each property's setter calls SendPropertyChanging with the
 * new value, stores it, then calls SendPropertyChanged with the same name. Copy and IsEqual work
 * only through the IQresult properties, so they accept any implementation, while InternalCopy
 * reads another Qresult_Base's backing fields directly. The Fields enum names the same eleven
 * properties in declaration order. This class declares no table name, column mapping or SQL.
 */
using System;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Base Primative class for Qresult object
	/// </summary>
	public class Qresult_Base : BaseTable, IQresult
	{
		#region Private data

		/// <summary>
		/// Backing fields are protected, so subclasses and InternalCopy can set them without going
		/// through the setters. All of them start null, and the value-type ones are nullable, so
		/// every field can hold null.
		/// </summary>
		protected Guid? _p_id;
		protected Guid? _p_questionnarieid;
		protected Guid? _p_answerid;
		protected Guid? _p_branchid;
		protected Guid? _p_positionid;
		protected Guid? _p_deviceid;
		protected string _p_freecomment;
		protected DateTime? _p_timestamp;
		protected int? _p_count;
		protected string _p_gender;
		protected string _p_age;

		#endregion

		#region Public Properties

		public virtual Guid? _ID
		{
			get
			{
				return _p_id;				
			}
			set
			{
				// The changing call comes before the store and the changed call after it. Both
				// pass the property name as a string that matches the property exactly, and the
				// same pattern repeats in every setter below.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		public virtual Guid? _QuestionnarieID
		{
			get
			{
				return _p_questionnarieid;				
			}
			set
			{
				SendPropertyChanging("_QuestionnarieID", value);
				_p_questionnarieid = value;
				SendPropertyChanged("_QuestionnarieID");
			}
		}
		public virtual Guid? _AnswerID
		{
			get
			{
				return _p_answerid;				
			}
			set
			{
				SendPropertyChanging("_AnswerID", value);
				_p_answerid = value;
				SendPropertyChanged("_AnswerID");
			}
		}
		public virtual Guid? _BranchID
		{
			get
			{
				return _p_branchid;				
			}
			set
			{
				SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}
		public virtual Guid? _PositionID
		{
			get
			{
				return _p_positionid;				
			}
			set
			{
				SendPropertyChanging("_PositionID", value);
				_p_positionid = value;
				SendPropertyChanged("_PositionID");
			}
		}
		public virtual Guid? _DeviceID
		{
			get
			{
				return _p_deviceid;				
			}
			set
			{
				SendPropertyChanging("_DeviceID", value);
				_p_deviceid = value;
				SendPropertyChanged("_DeviceID");
			}
		}
		public virtual string _FreeComment
		{
			get
			{
				return _p_freecomment;				
			}
			set
			{
				SendPropertyChanging("_FreeComment", value);
				_p_freecomment = value;
				SendPropertyChanged("_FreeComment");
			}
		}
		public virtual DateTime? _Timestamp
		{
			get
			{
				return _p_timestamp;				
			}
			set
			{
				SendPropertyChanging("_Timestamp", value);
				_p_timestamp = value;
				SendPropertyChanged("_Timestamp");
			}
		}
		public virtual int? _Count
		{
			get
			{
				return _p_count;				
			}
			set
			{
				SendPropertyChanging("_Count", value);
				_p_count = value;
				SendPropertyChanged("_Count");
			}
		}
		public virtual string _Gender
		{
			get
			{
				return _p_gender;				
			}
			set
			{
				SendPropertyChanging("_Gender", value);
				_p_gender = value;
				SendPropertyChanged("_Gender");
			}
		}
		public virtual string _Age
		{
			get
			{
				return _p_age;				
			}
			set
			{
				SendPropertyChanging("_Age", value);
				_p_age = value;
				SendPropertyChanged("_Age");
			}
		}
		/// <summary>
		/// Members mirror the properties one to one in declaration order, so _ID is 0 and _Age is
		/// 10. Renaming a property without renaming its member breaks that match.
		/// </summary>
		public enum Fields
		{
			_ID,
			_QuestionnarieID,
			_AnswerID,
			_BranchID,
			_PositionID,
			_DeviceID,
			_FreeComment,
			_Timestamp,
			_Count,
			_Gender,
			_Age,
		}

		#endregion

		#region Ancestor implementation


		#endregion

		#region Common Methods

		/// <summary>
		/// Copies backing fields straight across, so no setter runs and neither notification method
		/// is called. A null source leaves this object untouched. Strings are copied by reference,
		/// which cannot cause shared changes because strings are immutable.
		/// </summary>
		protected virtual void InternalCopy(Qresult_Base existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id; 
			_p_questionnarieid = existingobject._p_questionnarieid; 
			_p_answerid = existingobject._p_answerid; 
			_p_branchid = existingobject._p_branchid; 
			_p_positionid = existingobject._p_positionid; 
			_p_deviceid = existingobject._p_deviceid; 
			_p_freecomment = existingobject._p_freecomment; 
			_p_timestamp = existingobject._p_timestamp; 
			_p_count = existingobject._p_count; 
			_p_gender = existingobject._p_gender; 
			_p_age = existingobject._p_age; 
		}

		/// <summary>
		/// Copies through the setters, so each of the eleven assignments calls both notification
		/// methods whether or not the value differs. A null argument returns without changing
		/// anything.
		/// </summary>
		public virtual void Copy(IQresult existingobject)
		{
			if (existingobject == null) return;
			this._ID = existingobject._ID; 
			this._QuestionnarieID = existingobject._QuestionnarieID; 
			this._AnswerID = existingobject._AnswerID; 
			this._BranchID = existingobject._BranchID; 
			this._PositionID = existingobject._PositionID; 
			this._DeviceID = existingobject._DeviceID; 
			this._FreeComment = existingobject._FreeComment; 
			this._Timestamp = existingobject._Timestamp; 
			this._Count = existingobject._Count; 
			this._Gender = existingobject._Gender; 
			this._Age = existingobject._Age; 
		}

		/// <summary>
		/// Compares all eleven properties and returns false at the first mismatch. Nullable values
		/// use lifted operators, so two nulls count as equal but null against a value does not:
		/// _Count 0 against null gives false. Strings use ordinal equality. _Timestamp compares
		/// ticks only, so two times differing just in DateTimeKind are equal. A null argument is
		/// never equal.
		/// </summary>
		public virtual bool IsEqual(IQresult existingobject)
		{
			if (existingobject == null) return false;
			if (this._ID != existingobject._ID) return false;
			if (this._QuestionnarieID != existingobject._QuestionnarieID) return false;
			if (this._AnswerID != existingobject._AnswerID) return false;
			if (this._BranchID != existingobject._BranchID) return false;
			if (this._PositionID != existingobject._PositionID) return false;
			if (this._DeviceID != existingobject._DeviceID) return false;
			if (this._FreeComment != existingobject._FreeComment) return false;
			if (this._Timestamp != existingobject._Timestamp) return false;
			if (this._Count != existingobject._Count) return false;
			if (this._Gender != existingobject._Gender) return false;
			if (this._Age != existingobject._Age) return false;
			return true;
		}
		#endregion

	}
}
