/*
 * Holds one assistant-call record as six nullable values (ID, branch ID, timestamp, count, served,
 * served average) on a BaseTable subclass that implements IAssistantCall, with no SQL mapping of
 * its own. Each public property setter calls SendPropertyChanging with the incoming value, stores
 * it, then calls SendPropertyChanged with the property name. InternalCopy and Copy move all six
 * values from another record, and IsEqual compares the same six. Together they let any
 * IAssistantCall be copied into or compared with this type.
 */
using System.Data.SqlClient;
using System.Xml.Serialization;
using System;
using PersistentLib;




namespace BririLor
{
	public class AssistantCall_Base : BaseTable, IAssistantCall
	{

		#region Properties

		/// <summary>
		/// Each protected backing field is read by InternalCopy directly, so subclasses can set it
		/// without triggering the change calls.
		/// </summary>
		protected Guid? _p_id;
		public virtual Guid? _ID
		{
			get
			{
				return (_p_id);
			}
			set
			{
				SendPropertyChanging("_ID",value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected Guid? _p_branchid;
		public virtual Guid? _BranchID
		{
			get
			{
				return (_p_branchid);
			}
			set
			{
				SendPropertyChanging("_BranchID",value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}

		protected DateTime? _p_timestamp;
		public virtual DateTime? _Timestamp
		{
			get
			{
				return (_p_timestamp);
			}
			set
			{
				SendPropertyChanging("_Timestamp",value);
				_p_timestamp = value;
				SendPropertyChanged("_Timestamp");
			}
		}

		protected int? _p_count;
		public virtual int? _Count
		{
			get
			{
				return (_p_count);
			}
			set
			{
				SendPropertyChanging("_Count",value);
				_p_count = value;
				SendPropertyChanged("_Count");
			}
		}

		protected int? _p_served;
		public virtual int? _Served
		{
			get
			{
				return (_p_served);
			}
			set
			{
				SendPropertyChanging("_Served",value);
				_p_served = value;
				SendPropertyChanged("_Served");
			}
		}

		protected int? _p_servedavg;
		public virtual int? _ServedAvg
		{
			get
			{
				return (_p_servedavg);
			}
			set
			{
				SendPropertyChanging("_ServedAvg",value);
				_p_servedavg = value;
				SendPropertyChanged("_ServedAvg");
			}
		}
		#endregion

		#region Copy

		/// <summary>
		/// Assigns backing fields directly, so no SendPropertyChanging or SendPropertyChanged calls
		/// happen; a null source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(AssistantCall_Base existingobject)
		{
			if (existingobject == null)
			{
				return;
			}

			_p_id = existingobject._p_id;
			_p_branchid = existingobject._p_branchid;
			_p_timestamp = existingobject._p_timestamp;
			_p_count = existingobject._p_count;
			_p_served = existingobject._p_served;
			_p_servedavg = existingobject._p_servedavg;
		}

		/// <summary>
		/// Goes through the public setters, so each of the six assignments sends both change calls,
		/// even when the value is the same; a null source is ignored.
		/// </summary>
		public virtual void Copy(IAssistantCall existingobject)
		{
			if (existingobject == null)
			{
				return;
			}

			_ID = existingobject._ID;
			_BranchID = existingobject._BranchID;
			_Timestamp = existingobject._Timestamp;
			_Count = existingobject._Count;
			_Served = existingobject._Served;
			_ServedAvg = existingobject._ServedAvg;
		}
		#endregion

		#region Equivalancy

		/// <summary>
		/// Uses lifted nullable comparison: two nulls are equal, while null against any value is
		/// unequal (for example _Count null vs 5 returns false). The first differing property ends
		/// the check; null input returns false.
		/// </summary>
		public virtual  bool IsEqual(IAssistantCall existingobject)
		{
			if (existingobject == null)
			{
				return false;
			}

			if (_ID != existingobject._ID)
			{
				return false;
			}

			if (_BranchID != existingobject._BranchID)
			{
				return false;
			}

			if (_Timestamp != existingobject._Timestamp)
			{
				return false;
			}

			if (_Count != existingobject._Count)
			{
				return false;
			}

			if (_Served != existingobject._Served)
			{
				return false;
			}

			if (_ServedAvg != existingobject._ServedAvg)
			{
				return false;
			}

			return true;
		}
		#endregion

		public AssistantCall_Base()
		{
		}

		/// <summary>
		/// Names the six properties in declaration order, so their ordinal values run 0 to 5.
		/// </summary>
		public enum Fields
		{
			_ID,
			_BranchID,
			_Timestamp,
			_Count,
			_Served,
			_ServedAvg
		}
	}

}
