/*
 * Maps one RepEmailSource row to and from a PersistentTable object: an int ID, a Guid RepEmailID
 * and a Source string mapped to NVarChar(200). ParseRow and ReadReader load values through the
 * setters. ToRow and the parameter methods push them back out, and the insert and update texts
 * name only RepEmailID and Source. Copy, GetCopy and IsEqual give the persistence layer clones and
 * a three-field comparison.
 */
using System;
using System.Data;
using System.Web;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// business generated class representing database table RepEmailSource
	/// generated on 11-Dec-15 2:10:41 PM
	/// </summary>
	[System.SerializableAttribute()]
	[TableAttribute("RepEmailSource")] 
	public class RepEmailSource : PersistentTable, IRepEmailSource 
	{
		#region member data

		/// <summary>
		/// Backing fields. InternalCopy reads and writes them directly, bypassing the notifications
		/// that the setters raise.
		/// </summary>
		protected Nullable<int> _p_id;
		protected Nullable<Guid> _p_repemailid;
		protected string       _p_source;

		#endregion

		#region column enumeration

		public enum Fields
		{
			_ID, _RepEmailID, _Source
		}

		#endregion

		#region properties

		/// <summary>
		/// ID carries column and parameter attributes, yet neither SQL text below names it, so
		/// inserts and updates leave it to the database side.
		/// </summary>
		[ColumnAttribute("ID", typeof(Nullable<int>), true)]
		[ParameterAttribute("@ID", SqlDbType.Int, "ID")]
		public virtual Nullable<int> _ID
		{
			get { return _p_id; }
			set
			{
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}

		/// <summary>
		/// UniqueIdentifier maps to Nullable&lt;Guid&gt;, so the field holds null until a value is
		/// loaded or assigned.
		/// </summary>
		[ColumnAttribute("RepEmailID", typeof(Nullable<Guid>), false)]
		[ParameterAttribute("@RepEmailID", SqlDbType.UniqueIdentifier, "RepEmailID")]
		public virtual Nullable<Guid> _RepEmailID
		{
			get { return _p_repemailid; }
			set
			{
				this.SendPropertyChanging("_RepEmailID", value);
				_p_repemailid = value;
				this.SendPropertyChanged("_RepEmailID");
			}
		}

		[ColumnAttribute("Source", typeof(string), 200)]
		[ParameterAttribute("@Source", SqlDbType.NVarChar, 200, "Source")]
		public virtual string _Source
		{
			get { return _p_source; }
			set
			{
				this.SendPropertyChanging("_Source", value);
				_p_source = value;
				this.SendPropertyChanged("_Source");
			}
		}

		#endregion

		#region SQL INSERT/UPDATE

		public override string PhysicalTableName { get { return "RepEmailSource"; } }
		protected static string DefaultInsertQuery = @"Insert into RepEmailSource ( RepEmailID, Source) Values ( @RepEmailID, @Source )";
		/// <summary>
		/// SET fragment only. It has no WHERE clause and does not touch ID.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"RepEmailID = @RepEmailID, Source = @Source";
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		#endregion

		#region Copy from another RepEmailSource

		/// <summary>
		/// Raw field copy with no notifications. A null source is a no-op.
		/// </summary>
		protected virtual void InternalCopy(RepEmailSource existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_repemailid = existingobject._p_repemailid;
			_p_source = existingobject._p_source;
		}
		/// <summary>
		/// Goes through the setters, so three Changing and Changed pairs fire. A null source is
		/// ignored.
		/// </summary>
		public virtual void Copy(IRepEmailSource existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_RepEmailID = existingobject._RepEmailID;
			_Source = existingobject._Source;
		}
		/// <summary>
		/// Nullable comparisons make null equal to null. Source compares case-sensitively, so "Web"
		/// against "web" returns false.
		/// </summary>
		public virtual bool IsEqual(IRepEmailSource existingobject)
		{
			if (existingobject == null) return false;
			if (_ID != existingobject._ID) return false;
			if (_RepEmailID != existingobject._RepEmailID) return false;
			if (_Source != existingobject._Source) return false;
			return true;
		}

		#endregion

		#region parse from dataset

		public override void ParseRow(DataRow row)
		{
			_ID = (Nullable<int>) GetRowValue(row, "ID");
			_RepEmailID = (Nullable<Guid>) GetRowValue(row, "RepEmailID");
			_Source = (string) GetRowValue(row, "Source");
		}

		#endregion

		#region reader

		/// <summary>
		/// Writes into the passed item, not this. It reads upper-case field names, while ParseRow
		/// uses the DataRow's mixed-case names.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((RepEmailSource) item)._ID = (Nullable<int>) reader.GetField("ID");
			((RepEmailSource) item)._RepEmailID = (Nullable<Guid>) reader.GetField("REPEMAILID");
			((RepEmailSource) item)._Source = (string) reader.GetField("SOURCE");
		}

		#endregion

		#region ToRow, BuildDataParams, UpdateDataParameters

		public override DataRow ToRow(DataRow row)
		{
			this.BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "RepEmailID", _RepEmailID);
			SetRowValue(row, "Source", _Source);
			this.AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Each call discards the earlier DataParams and builds three parameters, each tied to its
		/// DataRow column by SourceColumn.
		/// </summary>
		public override void BuildDataParams()
		{
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter p_id = SqlFactory.CreateParam("@ID", SqlDbType.Int);
			p_id.SourceColumn = "ID";
			DataParams.Add("@ID", p_id);
			IDbDataParameter p_repemailid = SqlFactory.CreateParam("@RepEmailID", SqlDbType.UniqueIdentifier);
			p_repemailid.SourceColumn = "RepEmailID";
			DataParams.Add("@RepEmailID", p_repemailid);
			IDbDataParameter p_source = SqlFactory.CreateParam("@Source", SqlDbType.NVarChar);
			p_source.SourceColumn = "Source";
			DataParams.Add("@Source", p_source);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@RepEmailID", _RepEmailID);
			SetParameterValue(paramlist, "@Source", _Source);
		}

		#endregion

		#region copy from object
		/// <summary>
		/// The interface cast picks the value-copy overload. Without it, this method would call
		/// itself.
		/// </summary>
		public virtual void Copy(RepEmailSource existingobject)
		{
			this.InitializeObject((PersistentObject) existingobject);
			Copy((IRepEmailSource) existingobject);
		}
		public virtual RepEmailSource Copy()
		{
			RepEmailSource newobject = new RepEmailSource();
			newobject.Copy(this);
			return newobject;
		}
		public virtual T Copy<T>() where T : RepEmailSource, new()
		{
			T newobject = new T();
			newobject.Copy(this);
			return newobject;
		}
		#endregion

		#region Serialization

		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(RepEmailSource));
		}

		#endregion

		#region FACTORY METHODS

		/// <summary>
		/// This is used by the Persistent Management System
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			// A null argument becomes a null interface, and Copy returns without changes. Any
			// other type throws InvalidCastException.
			Copy((IRepEmailSource)existing);
		}

		/// <summary>
		/// This is used by the Persistent Management System
		/// </summary>
		public override PersistentObject GetCopy()
		{
            // InitializeObject runs on the new item before the three values are copied into it.
            RepEmailSource item = new RepEmailSource();
            item.InitializeObject(this);
            item.Copy(this);
            return item;
		}

		/// <summary>
		/// This is used by the Persistent Management System
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			// A null copy yields false. A non-IRepEmailSource object throws at the cast.
			return IsEqual((IRepEmailSource)copy);
		}

		#endregion


	}
}
