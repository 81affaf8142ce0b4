/*
 * Maps one RepEmailRecipient row (ID, CompanyID, Description, Email) onto a PersistentTable object
 * and back. Values come in through ParseRow from a DataRow or ReadReader from a ReaderWrapper,
 * both assigning through the property setters. Values go out through ToRow, or through
 * BuildDataParams and UpdateDataParameters, whose @-names match the placeholders in the insert and
 * update texts. The copy and equality methods let the persistence layer clone a record and compare
 * it field by field.
 */
using System;
using System.Data;
using System.Web;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// business generated class representing database table RepEmailRecipient
	/// generated on 11-Dec-15 2:10:42 PM
	/// </summary>
	[System.SerializableAttribute()]
	[TableAttribute("RepEmailRecipient")] 
	public class RepEmailRecipient : PersistentTable, IRepEmailRecipient 
	{
		#region member data

		/// <summary>
		/// Backing fields for the four columns. The setters write them after raising Changing,
		/// while InternalCopy writes them directly and raises nothing.
		/// </summary>
		protected Nullable<int> _p_id;
		protected Nullable<Guid> _p_companyid;
		protected string       _p_description;
		protected string       _p_email;

		#endregion

		#region column enumeration

		public enum Fields
		{
			_ID, _CompanyID, _Description, _Email
		}

		#endregion

		#region properties

		/// <summary>
		/// ID is mapped as both a column and a parameter, but neither the insert text nor the
		/// update SET text below names it, so those two statements never write it.
		/// </summary>
		[ColumnAttribute("ID", typeof(Nullable<int>), true)]
		[ParameterAttribute("@ID", SqlDbType.Int, "ID")]
		public virtual Nullable<int> _ID
		{
			get { return _p_id; }
			set
			{
				// Changing is raised while the getter still returns the old value, and Changed is
				// raised once the field holds the new one.
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}

		/// <summary>
		/// SQL UniqueIdentifier maps to Nullable&lt;Guid&gt;, so a company id can be null here.
		/// </summary>
		[ColumnAttribute("CompanyID", typeof(Nullable<Guid>), false)]
		[ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Nullable<Guid> _CompanyID
		{
			get { return _p_companyid; }
			set
			{
				this.SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
		}

		[ColumnAttribute("Description", typeof(string), 50)]
		[ParameterAttribute("@Description", SqlDbType.NVarChar, 50, "Description")]
		public virtual string _Description
		{
			get { return _p_description; }
			set
			{
				this.SendPropertyChanging("_Description", value);
				_p_description = value;
				this.SendPropertyChanged("_Description");
			}
		}

		[ColumnAttribute("Email", typeof(string), 200)]
		[ParameterAttribute("@Email", SqlDbType.NVarChar, 200, "Email")]
		public virtual string _Email
		{
			get { return _p_email; }
			set
			{
				this.SendPropertyChanging("_Email", value);
				_p_email = value;
				this.SendPropertyChanged("_Email");
			}
		}

		#endregion

		#region SQL INSERT/UPDATE

		public override string PhysicalTableName { get { return "RepEmailRecipient"; } }
		/// <summary>
		/// Only three columns are inserted. A value held in _ID is not sent by this statement.
		/// </summary>
		protected static string DefaultInsertQuery = @"Insert into RepEmailRecipient ( CompanyID, Description, Email) Values ( @CompanyID, @Description, @Email )";
		/// <summary>
		/// Holds only the SET part of an update. No WHERE clause appears in this text.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"CompanyID = @CompanyID, Description = @Description, Email = @Email";
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		#endregion

		#region Copy from another RepEmailRecipient

		/// <summary>
		/// Copies the raw fields, so no property-change notifications fire. A null source leaves
		/// this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(RepEmailRecipient existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_description = existingobject._p_description;
			_p_email = existingobject._p_email;
		}
		/// <summary>
		/// Assigns through the properties, so each of the four setters raises its Changing and
		/// Changed pair, even when the value does not change. A null source is ignored.
		/// </summary>
		public virtual void Copy(IRepEmailRecipient existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_Description = existingobject._Description;
			_Email = existingobject._Email;
		}
		/// <summary>
		/// Nullable comparisons treat two nulls as equal and null against a value as different.
		/// String != is ordinal and case-sensitive, so a Description of "Ann" against "ann" returns
		/// false.
		/// </summary>
		public virtual bool IsEqual(IRepEmailRecipient existingobject)
		{
			if (existingobject == null) return false;
			if (_ID != existingobject._ID) return false;
			if (_CompanyID != existingobject._CompanyID) return false;
			if (_Description != existingobject._Description) return false;
			if (_Email != existingobject._Email) return false;
			return true;
		}

		#endregion

		#region parse from dataset

		/// <summary>
		/// Uses the mixed-case DataRow column names, while ReadReader below asks the reader for the
		/// same columns in upper case.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (Nullable<int>) GetRowValue(row, "ID");
			_CompanyID = (Nullable<Guid>) GetRowValue(row, "CompanyID");
			_Description = (string) GetRowValue(row, "Description");
			_Email = (string) GetRowValue(row, "Email");
		}

		#endregion

		#region reader

		/// <summary>
		/// Fills the passed item rather than this instance. An item of another class makes the cast
		/// throw InvalidCastException.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((RepEmailRecipient) item)._ID = (Nullable<int>) reader.GetField("ID");
			((RepEmailRecipient) item)._CompanyID = (Nullable<Guid>) reader.GetField("COMPANYID");
			((RepEmailRecipient) item)._Description = (string) reader.GetField("DESCRIPTION");
			((RepEmailRecipient) item)._Email = (string) reader.GetField("EMAIL");
		}

		#endregion

		#region ToRow, BuildDataParams, UpdateDataParameters

		/// <summary>
		/// BeforeToRow and AfterToRow bracket the four column writes, and the same row instance
		/// that was passed in is returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			this.BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "Description", _Description);
			SetRowValue(row, "Email", _Email);
			this.AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Replaces DataParams with a new dictionary on each call. Each parameter is keyed by its
		/// @-name and bound to its DataRow column through SourceColumn.
		/// </summary>
		public override void BuildDataParams()
		{
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter p_id = SqlFactory.CreateParam("@ID", SqlDbType.Int);
			p_id.SourceColumn = "ID";
			DataParams.Add("@ID", p_id);
			IDbDataParameter p_companyid = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			p_companyid.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", p_companyid);
			IDbDataParameter p_description = SqlFactory.CreateParam("@Description", SqlDbType.NVarChar);
			p_description.SourceColumn = "Description";
			DataParams.Add("@Description", p_description);
			IDbDataParameter p_email = SqlFactory.CreateParam("@Email", SqlDbType.NVarChar);
			p_email.SourceColumn = "Email";
			DataParams.Add("@Email", p_email);
		}

		/// <summary>
		/// Finds parameters by @-name, so paramlist needs the four keys that BuildDataParams
		/// creates.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@Description", _Description);
			SetParameterValue(paramlist, "@Email", _Email);
		}

		#endregion

		#region copy from object
		/// <summary>
		/// The cast to the interface matters: without it, the call would bind to this same overload
		/// and recurse.
		/// </summary>
		public virtual void Copy(RepEmailRecipient existingobject)
		{
			this.InitializeObject((PersistentObject) existingobject);
			Copy((IRepEmailRecipient) existingobject);
		}
		/// <summary>
		/// newobject.Copy(this) binds to Copy(RepEmailRecipient), so the clone gets the
		/// InitializeObject state as well as all four values.
		/// </summary>
		public virtual RepEmailRecipient Copy()
		{
			RepEmailRecipient newobject = new RepEmailRecipient();
			newobject.Copy(this);
			return newobject;
		}
		/// <summary>
		/// Same path as Copy(), but T lets a subclass with a parameterless constructor get a clone
		/// of its own type.
		/// </summary>
		public virtual T Copy<T>() where T : RepEmailRecipient, new()
		{
			T newobject = new T();
			newobject.Copy(this);
			return newobject;
		}
		#endregion

		#region Serialization

		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(RepEmailRecipient));
		}

		#endregion

		#region FACTORY METHODS

		/// <summary>
		/// This is used by the Persistent Management System
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			// A null argument casts to null and Copy then returns without changes. A non-null
			// object of another type throws InvalidCastException.
			Copy((IRepEmailRecipient)existing);
		}

		/// <summary>
		/// This is used by the Persistent Management System
		/// </summary>
		public override PersistentObject GetCopy()
		{
            RepEmailRecipient item = new RepEmailRecipient();
            item.InitializeObject(this);
            item.Copy(this);
            return item;
		}

		/// <summary>
		/// This is used by the Persistent Management System
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			// A null copy reaches IsEqual as null and gives false. A wrong type throws at the
			// cast.
			return IsEqual((IRepEmailRecipient)copy);
		}

		#endregion


	}
}
