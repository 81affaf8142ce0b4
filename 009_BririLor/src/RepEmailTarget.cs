/*
 * Maps one RepEmailTarget row, which has no ID of its own: it holds only two nullable ints,
 * RepEmailSourceID and RepEmailRecipientID. Their type matches the int ID columns of
 * RepEmailSource and RepEmailRecipient. Values load through ParseRow or ReadReader and leave
 * through ToRow or the parameter methods. Both SQL texts name both columns, and copy and equality
 * work on that pair alone.
 */
using System;
using System.Data;
using System.Web;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// business generated class representing database table RepEmailTarget
	/// generated on 11-Dec-15 2:10:42 PM
	/// </summary>
	[System.SerializableAttribute()]
	[TableAttribute("RepEmailTarget")] 
	public class RepEmailTarget : PersistentTable, IRepEmailTarget 
	{
		#region member data

		/// <summary>
		/// The two stored ints. There is no separate key field, so the pair is all that tells one
		/// target from another.
		/// </summary>
		protected Nullable<int> _p_repemailsourceid;
		protected Nullable<int> _p_repemailrecipientid;

		#endregion

		#region column enumeration

		public enum Fields
		{
			_RepEmailSourceID, _RepEmailRecipientID
		}

		#endregion

		#region properties

		/// <summary>
		/// Neither column is flagged true in ColumnAttribute, unlike the ID columns of the other
		/// tables.
		/// </summary>
		[ColumnAttribute("RepEmailSourceID", typeof(Nullable<int>), false)]
		[ParameterAttribute("@RepEmailSourceID", SqlDbType.Int, "RepEmailSourceID")]
		public virtual Nullable<int> _RepEmailSourceID
		{
			get { return _p_repemailsourceid; }
			set
			{
				this.SendPropertyChanging("_RepEmailSourceID", value);
				_p_repemailsourceid = value;
				this.SendPropertyChanged("_RepEmailSourceID");
			}
		}

		[ColumnAttribute("RepEmailRecipientID", typeof(Nullable<int>), false)]
		[ParameterAttribute("@RepEmailRecipientID", SqlDbType.Int, "RepEmailRecipientID")]
		public virtual Nullable<int> _RepEmailRecipientID
		{
			get { return _p_repemailrecipientid; }
			set
			{
				this.SendPropertyChanging("_RepEmailRecipientID", value);
				_p_repemailrecipientid = value;
				this.SendPropertyChanged("_RepEmailRecipientID");
			}
		}

		#endregion

		#region SQL INSERT/UPDATE

		public override string PhysicalTableName { get { return "RepEmailTarget"; } }
		/// <summary>
		/// Both columns go into the insert, so the values must be set before saving. Null fields
		/// are passed to SetParameterValue as null.
		/// </summary>
		protected static string DefaultInsertQuery = @"Insert into RepEmailTarget ( RepEmailSourceID, RepEmailRecipientID) Values ( @RepEmailSourceID, @RepEmailRecipientID )";
		/// <summary>
		/// The update rewrites both columns, and no WHERE clause appears in this text.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"RepEmailSourceID = @RepEmailSourceID, RepEmailRecipientID = @RepEmailRecipientID";
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		#endregion

		#region Copy from another RepEmailTarget

		/// <summary>
		/// Copies both fields raw, with no change notifications. A null source does nothing.
		/// </summary>
		protected virtual void InternalCopy(RepEmailTarget existingobject)
		{
			if (existingobject == null) return;
			_p_repemailsourceid = existingobject._p_repemailsourceid;
			_p_repemailrecipientid = existingobject._p_repemailrecipientid;
		}
		/// <summary>
		/// Uses the setters, so two Changing and Changed pairs fire. A null source is skipped.
		/// </summary>
		public virtual void Copy(IRepEmailTarget existingobject)
		{
			if (existingobject == null) return;
			_RepEmailSourceID = existingobject._RepEmailSourceID;
			_RepEmailRecipientID = existingobject._RepEmailRecipientID;
		}
		/// <summary>
		/// Equal only when both ints match or are both null. For example, (3, 7) against (3, null)
		/// returns false at the second check.
		/// </summary>
		public virtual bool IsEqual(IRepEmailTarget existingobject)
		{
			if (existingobject == null) return false;
			if (_RepEmailSourceID != existingobject._RepEmailSourceID) return false;
			if (_RepEmailRecipientID != existingobject._RepEmailRecipientID) return false;
			return true;
		}

		#endregion

		#region parse from dataset

		public override void ParseRow(DataRow row)
		{
			_RepEmailSourceID = (Nullable<int>) GetRowValue(row, "RepEmailSourceID");
			_RepEmailRecipientID = (Nullable<int>) GetRowValue(row, "RepEmailRecipientID");
		}

		#endregion

		#region reader

		/// <summary>
		/// Reads the upper-case field names into the passed item. Any item that is not a
		/// RepEmailTarget makes the cast throw.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((RepEmailTarget) item)._RepEmailSourceID = (Nullable<int>) reader.GetField("REPEMAILSOURCEID");
			((RepEmailTarget) item)._RepEmailRecipientID = (Nullable<int>) reader.GetField("REPEMAILRECIPIENTID");
		}

		#endregion

		#region ToRow, BuildDataParams, UpdateDataParameters

		/// <summary>
		/// The hooks run before and after the two writes, and the caller's row is returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			this.BeforeToRow(row);
			SetRowValue(row, "RepEmailSourceID", _RepEmailSourceID);
			SetRowValue(row, "RepEmailRecipientID", _RepEmailRecipientID);
			this.AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Rebuilds DataParams on every call with two Int parameters, each bound to its DataRow
		/// column through SourceColumn.
		/// </summary>
		public override void BuildDataParams()
		{
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter p_repemailsourceid = SqlFactory.CreateParam("@RepEmailSourceID", SqlDbType.Int);
			p_repemailsourceid.SourceColumn = "RepEmailSourceID";
			DataParams.Add("@RepEmailSourceID", p_repemailsourceid);
			IDbDataParameter p_repemailrecipientid = SqlFactory.CreateParam("@RepEmailRecipientID", SqlDbType.Int);
			p_repemailrecipientid.SourceColumn = "RepEmailRecipientID";
			DataParams.Add("@RepEmailRecipientID", p_repemailrecipientid);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@RepEmailSourceID", _RepEmailSourceID);
			SetParameterValue(paramlist, "@RepEmailRecipientID", _RepEmailRecipientID);
		}

		#endregion

		#region copy from object
		/// <summary>
		/// Without the interface cast, overload resolution would pick this method again and
		/// recurse.
		/// </summary>
		public virtual void Copy(RepEmailTarget existingobject)
		{
			this.InitializeObject((PersistentObject) existingobject);
			Copy((IRepEmailTarget) existingobject);
		}
		public virtual RepEmailTarget Copy()
		{
			RepEmailTarget newobject = new RepEmailTarget();
			newobject.Copy(this);
			return newobject;
		}
		public virtual T Copy<T>() where T : RepEmailTarget, new()
		{
			T newobject = new T();
			newobject.Copy(this);
			return newobject;
		}
		#endregion

		#region Serialization

		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(RepEmailTarget));
		}

		#endregion

		#region FACTORY METHODS

		/// <summary>
		/// This is used by the Persistent Management System
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			// A null argument ends in Copy's null check. A non-IRepEmailTarget object throws
			// InvalidCastException.
			Copy((IRepEmailTarget)existing);
		}

		/// <summary>
		/// This is used by the Persistent Management System
		/// </summary>
		public override PersistentObject GetCopy()
		{
            // The clone is initialised from this object, then Copy(this) fills both ids.
            RepEmailTarget item = new RepEmailTarget();
            item.InitializeObject(this);
            item.Copy(this);
            return item;
		}

		/// <summary>
		/// This is used by the Persistent Management System
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			// A null copy returns false, and a wrong type throws at the cast.
			return IsEqual((IRepEmailTarget)copy);
		}

		#endregion


	}
}
