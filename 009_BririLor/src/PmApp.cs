/*
 * Maps one row of the PmApp table onto seven nullable properties and moves that data between the
 * object, DataRow instances, data readers and SQL command parameters. Each property carries column
 * and parameter attributes matching its SQL type. The same seven names recur in the insert text,
 * the update SET text, ParseRow, ToRow and the parameter builders, so adding a column means
 * editing each of these places. BuildDataParams creates the parameter set, and
 * UpdateDataParameters then loads the current property values into it by parameter name. The Copy,
 * GetCopy and IsEqual overrides let the persistence base class clone and compare records through
 * PersistentObject.
 */
using System;
using System.Reflection;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Dynamic;
using System.Web.Services;
using Newtonsoft.Json;
using System.Data;
using PersistentLib;
using MySql.Data.MySqlClient;

namespace BririLor
{
	// ID 
	// Name 
	// Type 
	// Description 
	// IsGlobal 
	// UiID 
	// HasDashboard 

	[Serializable]
	[TableAttribute("PmApp")]
	public class PmApp : PersistentTable, IPmApp
	{
		protected Guid? _p_id;
		[ColumnAttribute("ID", typeof(Guid?), false)]
		[ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get { return this._p_id; }
			set { this.SendPropertyChanging("_ID", value); this._p_id = value; this.SendPropertyChanged("_ID"); }
		}

		protected string _p_name;
		/// <summary>
		/// The length 50 here matches the parameter size on the next line; the two attributes state
		/// it separately, so both must change together.
		/// </summary>
		[ColumnAttribute("Name", typeof(string), 50)]
		[ParameterAttribute("@Name", SqlDbType.NVarChar, 50, "Name")]
		public virtual string _Name
		{
			get { return this._p_name; }
			set { this.SendPropertyChanging("_Name", value); this._p_name = value; this.SendPropertyChanged("_Name"); }
		}

		protected byte? _p_type;
		[ColumnAttribute("Type", typeof(byte?), false)]
		[ParameterAttribute("@Type", SqlDbType.TinyInt, "Type")]
		public virtual byte? _Type
		{
			get { return this._p_type; }
			// The byte? value is widened to int? for the changing notice only; null stays null and
			// the field still stores a byte.
			set { this.SendPropertyChanging("_Type", (int?)value); this._p_type = value; this.SendPropertyChanged("_Type"); }
		}

		protected string _p_description;
		/// <summary>
		/// 2147483647 is Int32.MaxValue, the largest size an int can express, given to both the
		/// column and its parameter.
		/// </summary>
		[ColumnAttribute("Description", typeof(string), 2147483647)]
		[ParameterAttribute("@Description", SqlDbType.NVarChar, 2147483647, "Description")]
		public virtual string _Description
		{
			get { return this._p_description; }
			set { this.SendPropertyChanging("_Description", value); this._p_description = value; this.SendPropertyChanged("_Description"); }
		}

		protected bool? _p_isglobal;
		[ColumnAttribute("IsGlobal", typeof(bool?), false)]
		[ParameterAttribute("@IsGlobal", SqlDbType.Bit, "IsGlobal")]
		public virtual bool? _IsGlobal
		{
			get { return this._p_isglobal; }
			set { this.SendPropertyChanging("_IsGlobal", value); this._p_isglobal = value; this.SendPropertyChanged("_IsGlobal"); }
		}

		protected int? _p_uiid;
		[ColumnAttribute("UiID", typeof(int?), false)]
		[ParameterAttribute("@UiID", SqlDbType.Int, "UiID")]
		public virtual int? _UiID
		{
			get { return this._p_uiid; }
			set { this.SendPropertyChanging("_UiID", value); this._p_uiid = value; this.SendPropertyChanged("_UiID"); }
		}

		protected bool? _p_hasdashboard;
		[ColumnAttribute("HasDashboard", typeof(bool?), false)]
		[ParameterAttribute("@HasDashboard", SqlDbType.Bit, "HasDashboard")]
		public virtual bool? _HasDashboard
		{
			get { return this._p_hasdashboard; }
			set { this.SendPropertyChanging("_HasDashboard", value); this._p_hasdashboard = value; this.SendPropertyChanged("_HasDashboard"); }
		}

   		public override string PhysicalTableName { get { return "PmApp"; } }

		/// <summary>
		/// Columns and parameters appear in the same order, seven each, so a new column needs an
		/// entry in both lists at the same position.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into PmApp ( ID, Name, Type, Description, IsGlobal, UiID, HasDashboard) Values ( @ID, @Name, @Type, @Description, @IsGlobal, @UiID, @HasDashboard )";
		public override string InsertCommandText	{ get { 	return DefaultInsertQuery; } }
		/// <summary>
		/// Holds only the SET clause and contains no WHERE condition of its own.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, Name = @Name, Type = @Type, Description = @Description, IsGlobal = @IsGlobal, UiID = @UiID, HasDashboard = @HasDashboard";
		public override string UpdateCommandSetText	{ get { return DefaultUpdateSetQuery; } }

		public enum Fields
		{
			_ID,
			_Name,
			_Type,
			_Description,
			_IsGlobal,
			_UiID,
			_HasDashboard,
		}

		/// <summary>
		/// Writes the backing fields directly, so unlike Copy(IPmApp) it raises no change notices;
		/// a null source returns with nothing copied.
		/// </summary>
		protected virtual void InternalCopy(PmApp existingobject)
		{
			if( existingobject == null)
				return;
			
			this._p_id = existingobject._p_id;			
			this._p_name = existingobject._p_name;			
			this._p_type = existingobject._p_type;			
			this._p_description = existingobject._p_description;			
			this._p_isglobal = existingobject._p_isglobal;			
			this._p_uiid = existingobject._p_uiid;			
			this._p_hasdashboard = existingobject._p_hasdashboard;			
		}

		public virtual void Copy(IPmApp existingobject)
		{
			if( existingobject == null)
				return;
			
			this._ID = existingobject._ID;				
			this._Name = existingobject._Name;				
			this._Type = existingobject._Type;				
			this._Description = existingobject._Description;				
			this._IsGlobal = existingobject._IsGlobal;				
			this._UiID = existingobject._UiID;				
			this._HasDashboard = existingobject._HasDashboard;				
		}

		/// <summary>
		/// Compares the seven properties with lifted nullable equality, so two nulls count as
		/// equal; _Name and _Description compare by string value. Returns false on a null argument
		/// or at the first mismatch.
		/// </summary>
		public virtual bool IsEqual(IPmApp existingobject)
		{
			if( existingobject == null)
				return false;
			
			if( this._ID != existingobject._ID) 
				return false;
						
			if( this._Name != existingobject._Name) 
				return false;
						
			if( this._Type != existingobject._Type) 
				return false;
						
			if( this._Description != existingobject._Description) 
				return false;
						
			if( this._IsGlobal != existingobject._IsGlobal) 
				return false;
						
			if( this._UiID != existingobject._UiID) 
				return false;
						
			if( this._HasDashboard != existingobject._HasDashboard) 
				return false;
						
			return true;
		}
		
		/// <summary>
		/// Reads each column by its mixed-case name and unboxes it to the nullable property type,
		/// so a stored value of another type throws InvalidCastException. The assignments go
		/// through the setters, so each one raises change notices.
		/// </summary>
		public override void ParseRow( DataRow row )
		{
			this._ID = (Guid?)GetRowValue(row, "ID"); 
			this._Name = (string)GetRowValue(row, "Name"); 
			this._Type = (byte?)GetRowValue(row, "Type"); 
			this._Description = (string)GetRowValue(row, "Description"); 
			this._IsGlobal = (bool?)GetRowValue(row, "IsGlobal"); 
			this._UiID = (int?)GetRowValue(row, "UiID"); 
			this._HasDashboard = (bool?)GetRowValue(row, "HasDashboard"); 
		}
		
		/// <summary>
		/// Fills the passed item rather than this object; item must be a PmApp or the cast throws.
		/// Column names here are upper case.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((PmApp)item)._ID = (Guid?)reader.GetField("ID");
			((PmApp)item)._Name = (string)reader.GetField("NAME");
			((PmApp)item)._Type = (byte?)reader.GetField("TYPE");
			((PmApp)item)._Description = (string)reader.GetField("DESCRIPTION");
			((PmApp)item)._IsGlobal = (bool?)reader.GetField("ISGLOBAL");
			((PmApp)item)._UiID = (int?)reader.GetField("UIID");
			((PmApp)item)._HasDashboard = (bool?)reader.GetField("HASDASHBOARD");
		}
		
		public override DataRow ToRow(DataRow row)
		{
			// BeforeToRow and AfterToRow bracket the seven writes, and the same row instance is
			// returned once it has been filled.
			BeforeToRow(row);
			
			SetRowValue(row, "ID", this._ID);
			SetRowValue(row, "Name", this._Name);
			SetRowValue(row, "Type", this._Type);
			SetRowValue(row, "Description", this._Description);
			SetRowValue(row, "IsGlobal", this._IsGlobal);
			SetRowValue(row, "UiID", this._UiID);
			SetRowValue(row, "HasDashboard", this._HasDashboard);
			
			AfterToRow(row);
			return row;
		}

		public override void BuildDataParams()
		{
			// Replaces any earlier dictionary, so parameters built by a previous call are
			// discarded.
			DataParams = new SqlParamDictionary();

			System.Data.IDbDataParameter p_id = SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
			// SourceColumn ties the parameter to the DataRow column that ToRow writes, for example
			// @Name to "Name".
			p_id.SourceColumn = "ID";
			DataParams.Add("@ID", p_id);

			System.Data.IDbDataParameter p_name = SqlFactory.CreateParam("@Name", System.Data.SqlDbType.NVarChar);
			p_name.SourceColumn = "Name";
			DataParams.Add("@Name", p_name);

			System.Data.IDbDataParameter p_type = SqlFactory.CreateParam("@Type", System.Data.SqlDbType.TinyInt);
			p_type.SourceColumn = "Type";
			DataParams.Add("@Type", p_type);

			System.Data.IDbDataParameter p_description = SqlFactory.CreateParam("@Description", System.Data.SqlDbType.NVarChar);
			p_description.SourceColumn = "Description";
			DataParams.Add("@Description", p_description);

			System.Data.IDbDataParameter p_isglobal = SqlFactory.CreateParam("@IsGlobal", System.Data.SqlDbType.Bit);
			p_isglobal.SourceColumn = "IsGlobal";
			DataParams.Add("@IsGlobal", p_isglobal);

			System.Data.IDbDataParameter p_uiid = SqlFactory.CreateParam("@UiID", System.Data.SqlDbType.Int);
			p_uiid.SourceColumn = "UiID";
			DataParams.Add("@UiID", p_uiid);

			System.Data.IDbDataParameter p_hasdashboard = SqlFactory.CreateParam("@HasDashboard", System.Data.SqlDbType.Bit);
			p_hasdashboard.SourceColumn = "HasDashboard";
			DataParams.Add("@HasDashboard", p_hasdashboard);

		}
		
		/// <summary>
		/// Looks up each parameter by the key added in BuildDataParams, so those keys and these
		/// must stay identical.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist) {

			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@Name", _Name);
			SetParameterValue(paramlist, "@Type", _Type);
			SetParameterValue(paramlist, "@Description", _Description);
			SetParameterValue(paramlist, "@IsGlobal", _IsGlobal);
			SetParameterValue(paramlist, "@UiID", _UiID);
			SetParameterValue(paramlist, "@HasDashboard", _HasDashboard);
		}

		public virtual void Copy(PmApp existingobject)
		{
			// InitializeObject runs before the property copy. The cast to IPmApp picks the
			// interface overload; passing existingobject as a PmApp would call this same method
			// again and recurse without end.
			this.InitializeObject(existingobject);
			Copy((IPmApp)existingobject);
		}

		public virtual PmApp Copy()
		{
			PmApp item = new PmApp();
			item.Copy(this);
			return item;
		}
		
		/// <summary>
		/// Gives a derived type a copy of its own type; item.Copy(this) binds to Copy(PmApp), so
		/// the new item is initialized as well as filled.
		/// </summary>
		public virtual T Copy<T>() where T : PmApp, new()
		{
			T item = new T();
			item.Copy(this);
			return item;
		}
		
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(PmApp));
			return serializer;
		}

		/// <summary>
		/// A null argument casts to null and Copy then returns without change; an argument that is
		/// not an IPmApp throws InvalidCastException.
		/// </summary>
		public override void CopyDataFrom( PersistentObject existing )
		{
			Copy((IPmApp)existing);
		}
		
		public override PersistentObject GetCopy()
		{
			// Builds the clone from a fresh PmApp, running InitializeObject and then the Copy
			// overload that takes a PmApp.
			PmApp copy = new PmApp();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Delegates to the typed IsEqual; null yields false, and an object that is not an IPmApp
		/// throws InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IPmApp)copy);
		}
	}
}
