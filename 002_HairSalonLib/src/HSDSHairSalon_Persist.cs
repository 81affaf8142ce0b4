/*
 * Maps the HsHairSalon table to a PersistentLib object with five nullable columns and supplies
 * what the base class needs to read, write and compare rows. Values come in through ParseRow from
 * a DataRow or ReadReader from a reader, and go out through ToRow. They reach SQL through the
 * parameter set that BuildDataParams creates and UpdateDataParameters fills, keyed by the same @
 * names that the insert and update texts use. Each property setter raises change events around the
 * store, while InternalCopy writes backing fields directly and bypasses them. HsHairSalon_Base
 * repeats the same properties, copy and comparison on BaseTable, without any table mapping or SQL.
 */
using System;
using System.Reflection;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Xml.Serialization;

using PersistentLib;

namespace HairSalonLib
{	
	[Serializable]
	[Table("HsHairSalon")]
	public class HsHairSalon : PersistentTable, IHsHairSalon
	{	
		/// <summary>
		/// Lists the columns in declaration order, named after the properties; C# allows the
		/// trailing comma.
		/// </summary>
		public enum Fields
		{
			_ID,_CompanyID,_Name,_AppID,_TemplateID,		}
		
		#region PersistentObject Members
		/// <summary>
		/// Every backing field starts null, so a freshly built object has no ID or company until
		/// one is assigned.
		/// </summary>
		protected Nullable<System.Guid> _p_id = null;
		[Column("ID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@ID",  SqlDbType.UniqueIdentifier, "ID")]
		public virtual Nullable<System.Guid> _ID
		{
			get { return _p_id; }
			// The setter raises SendPropertyChanging with the new value before storing it and
			// SendPropertyChanged after. Assigning the same value still raises both events.
			set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
		}
		protected Nullable<System.Guid> _p_companyid = null;
		[Column("CompanyID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@CompanyID",  SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Nullable<System.Guid> _CompanyID
		{
			get { return _p_companyid; }
			set { SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); }
		}
		protected string _p_name = null;
		/// <summary>
		/// Name is the only text column and is declared with length 50 for both the column and the
		/// parameter.
		/// </summary>
		[Column("Name", typeof(string), 50)]
		[Parameter("@Name",  SqlDbType.NVarChar, 50, "Name")]
		public virtual string _Name
		{
			get { return _p_name; }
			set { SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); }
		}
		protected Nullable<System.Guid> _p_appid = null;
		[Column("AppID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@AppID",  SqlDbType.UniqueIdentifier, "AppID")]
		public virtual Nullable<System.Guid> _AppID
		{
			get { return _p_appid; }
			set { SendPropertyChanging("_AppID", value); _p_appid = value; SendPropertyChanged("_AppID"); }
		}
		protected Nullable<System.Guid> _p_templateid = null;
		[Column("TemplateID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@TemplateID",  SqlDbType.UniqueIdentifier, "TemplateID")]
		public virtual Nullable<System.Guid> _TemplateID
		{
			get { return _p_templateid; }
			set { SendPropertyChanging("_TemplateID", value); _p_templateid = value; SendPropertyChanged("_TemplateID"); }
		}
		#endregion
		/// <summary>
		/// Matches the name in the Table attribute and in the SQL texts below.
		/// </summary>
		public override string PhysicalTableName {
			 get { return "HsHairSalon";  }
		}
		#region Persistence
		/// <summary>
		/// Each placeholder must match a key that BuildDataParams adds. Renaming a column means
		/// changing this query, the update text, the parameters and both row mappings together.
		/// </summary>
		protected static string DefaultInsertQuery = @"Insert into HsHairSalon ( ID, CompanyID, Name, AppID, TemplateID) Values ( @ID, @CompanyID, @Name, @AppID, @TemplateID )";
		/// <summary>
		/// Holds only the assignments of an UPDATE SET clause, with no table name or WHERE
		/// condition, and includes ID among the columns written.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"ID = @ID, CompanyID = @CompanyID, Name = @Name, AppID = @AppID, TemplateID = @TemplateID";
		
		public override String InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;	
			}
		}

		public override String UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;	
			}
		}

		#region Copy
		/// <summary>
		/// Copies backing fields directly, so unlike Copy no change events fire; a null source
		/// leaves the object untouched.
		/// </summary>
		protected virtual void InternalCopy(HsHairSalon existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_name = existingobject._p_name;
			_p_appid = existingobject._p_appid;
			_p_templateid = existingobject._p_templateid;
		}
		/// <summary>
		/// Goes through the property setters, so each of the five assignments raises its change
		/// events. It accepts any IHsHairSalon, including HsHairSalon_Base.
		/// </summary>
		public virtual void Copy(IHsHairSalon existingobject)
		{			
			if (existingobject == null) 
				return;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_Name = existingobject._Name;
			_AppID = existingobject._AppID;
			_TemplateID = existingobject._TemplateID;
		}
		                
		/// <summary>
		/// Returns false on null or on the first differing column. Nullable.Equals treats two nulls
		/// as equal. The Name check uses case-sensitive ordinal string equality, so "A" and "a"
		/// differ.
		/// </summary>
		public virtual bool IsEqual(IHsHairSalon existingobject)
		{
			if (existingobject == null) 
                return false;
			if (!Nullable.Equals(_ID, existingobject._ID))
				return false;
			if (!Nullable.Equals(_CompanyID, existingobject._CompanyID))
				return false;
			if (_Name != existingobject._Name)
				return false;
			if (!Nullable.Equals(_AppID, existingobject._AppID))
				return false;
			if (!Nullable.Equals(_TemplateID, existingobject._TemplateID))
				return false;
			return true;
		}
		#endregion
		
		/// <summary>
		/// Reads columns by their mixed-case names; each cast needs GetRowValue to return null, a
		/// Guid or a string for these columns.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (Nullable<System.Guid>)GetRowValue(row,"ID");
			_CompanyID = (Nullable<System.Guid>)GetRowValue(row,"CompanyID");
			_Name = (string)GetRowValue(row,"Name");
			_AppID = (Nullable<System.Guid>)GetRowValue(row,"AppID");
			_TemplateID = (Nullable<System.Guid>)GetRowValue(row,"TemplateID");
		}

		/// <summary>
		/// Writes into the item argument rather than this, casting it to HsHairSalon, so passing
		/// another PersistentObject type throws InvalidCastException. The field keys here are upper
		/// case, unlike ParseRow's.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((HsHairSalon)item)._ID = (Nullable<System.Guid>)reader.GetField("ID");
			((HsHairSalon)item)._CompanyID = (Nullable<System.Guid>)reader.GetField("COMPANYID");
			((HsHairSalon)item)._Name = (string)reader.GetField("NAME");
			((HsHairSalon)item)._AppID = (Nullable<System.Guid>)reader.GetField("APPID");
			((HsHairSalon)item)._TemplateID = (Nullable<System.Guid>)reader.GetField("TEMPLATEID");
		}

		/// <summary>
		/// BeforeToRow and AfterToRow wrap the five writes so the base class can act before and
		/// after them; the same row is returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			SetRowValue(row,"ID", _ID);
			SetRowValue(row,"CompanyID", _CompanyID);
			SetRowValue(row,"Name", _Name);
			SetRowValue(row,"AppID", _AppID);
			SetRowValue(row,"TemplateID", _TemplateID);
			AfterToRow(row);
			return row;
		}
		/// <summary>
		/// Replaces DataParams with a fresh dictionary on each call. SourceColumn ties each
		/// parameter to the DataRow column of the same name, and the @ keys are the ones
		/// UpdateDataParameters looks up.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter pID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			pID.SourceColumn = "ID";
			DataParams.Add("@ID", pID);
			IDbDataParameter pCompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			pCompanyID.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", pCompanyID);
			IDbDataParameter pName = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			pName.SourceColumn = "Name";
			DataParams.Add("@Name", pName);
			IDbDataParameter pAppID = SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
			pAppID.SourceColumn = "AppID";
			DataParams.Add("@AppID", pAppID);
			IDbDataParameter pTemplateID = SqlFactory.CreateParam("@TemplateID", SqlDbType.UniqueIdentifier);
			pTemplateID.SourceColumn = "TemplateID";
			DataParams.Add("@TemplateID", pTemplateID);
		}
		/// <summary>
		/// Fills values into a dictionary built like the one from BuildDataParams, so its keys must
		/// match exactly.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@Name", _Name);
			SetParameterValue(paramlist, "@AppID", _AppID);
			SetParameterValue(paramlist, "@TemplateID", _TemplateID);
		}
		#endregion

		/// <summary>
		/// The cast to IHsHairSalon selects the interface overload; without it, overload resolution
		/// would pick this method again and recurse without end. InitializeObject runs first, then
		/// the five values are copied through the setters.
		/// </summary>
		public virtual void Copy(HsHairSalon existingobject)
		{						
			InitializeObject(existingobject);			
			Copy((IHsHairSalon)existingobject);
		}
		
		/// <summary>
		/// copy.Copy(this) binds to Copy(HsHairSalon) because this is statically an HsHairSalon, so
		/// the clone gets InitializeObject plus all five values.
		/// </summary>
		public virtual HsHairSalon Copy()
		{
			HsHairSalon copy = new HsHairSalon();
			copy.Copy(this);
			return copy;
		}
		/// <summary>
		/// Performs a Copy of the same type of object, and returns the result as the generic, passed in, type which asserts that the type
		/// is going to be a HairSalonLib.HsHairSalon no matter what.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public virtual T Copy<T>() where T: HsHairSalon, new()
		{
			// T must derive from HsHairSalon and have a parameterless constructor. A subclass
			// instance receives the same initialization and five values, while any fields added by
			// the subclass keep their defaults.
			T copy = new T();
			copy.Copy(this);
			return copy;
		}
		#region Serializing
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(HsHairSalon));
		}
		#endregion
		/// <summary>
		/// A non-null argument that does not implement IHsHairSalon throws InvalidCastException;
		/// null passes the cast, and Copy then returns without change.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IHsHairSalon)existing);
		}
		/// <summary>
		/// Builds a new HsHairSalon, initializes it from this object and copies its values, giving
		/// a separate object that IsEqual reports as equal.
		/// </summary>
		public override PersistentObject GetCopy()
	    {
		    HsHairSalon ret = new HsHairSalon();
		    ret.InitializeObject(this);
		    ret.Copy(this);
		    return ret;
	    }
	    /// <summary>
	    /// Same cast rule as CopyDataFrom; a null argument yields false.
	    /// </summary>
	    public override bool IsEqual(PersistentObject copy)
	    {
		    return IsEqual((IHsHairSalon)copy);
	    }
	}

	/// <summary>
	/// Base class containing all properties that have backing fields and a Copy function
	/// </summary>
	public class HsHairSalon_Base : BaseTable, IHsHairSalon
	{	
		/// <summary>
		/// Mirrors the column list of HsHairSalon.Fields.
		/// </summary>
		public enum Fields
		{
			_ID,_CompanyID,_Name,_AppID,_TemplateID,		}
		
		#region PersistentObject Members
		/// <summary>
		/// Same backing fields and notifying setters as HsHairSalon, but with no Column or
		/// Parameter attributes, so nothing here ties the properties to the table.
		/// </summary>
		protected Nullable<System.Guid> _p_id = null;
		public virtual Nullable<System.Guid> _ID
		{
			get { return _p_id; }
			set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
		}
		protected Nullable<System.Guid> _p_companyid = null;
		public virtual Nullable<System.Guid> _CompanyID
		{
			get { return _p_companyid; }
			set { SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); }
		}
		protected string _p_name = null;
		public virtual string _Name
		{
			get { return _p_name; }
			set { SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); }
		}
		protected Nullable<System.Guid> _p_appid = null;
		public virtual Nullable<System.Guid> _AppID
		{
			get { return _p_appid; }
			set { SendPropertyChanging("_AppID", value); _p_appid = value; SendPropertyChanged("_AppID"); }
		}
		protected Nullable<System.Guid> _p_templateid = null;
		public virtual Nullable<System.Guid> _TemplateID
		{
			get { return _p_templateid; }
			set { SendPropertyChanging("_TemplateID", value); _p_templateid = value; SendPropertyChanged("_TemplateID"); }
		}
		#endregion
		#region Copy
		/// <summary>
		/// Field-level copy without change events, limited to HsHairSalon_Base sources; null leaves
		/// the object untouched.
		/// </summary>
		protected virtual void InternalCopy(HsHairSalon_Base existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_name = existingobject._p_name;
			_p_appid = existingobject._p_appid;
			_p_templateid = existingobject._p_templateid;
		}
		/// <summary>
		/// Setter-based copy from any IHsHairSalon, so values can move between HsHairSalon and
		/// HsHairSalon_Base in either direction.
		/// </summary>
		public virtual void Copy(IHsHairSalon existingobject)
		{			
			if (existingobject == null) 
				return;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_Name = existingobject._Name;
			_AppID = existingobject._AppID;
			_TemplateID = existingobject._TemplateID;
		}
		                
		/// <summary>
		/// Same column-by-column comparison as in HsHairSalon, so objects of the two classes
		/// compare equal when all five values match.
		/// </summary>
		public virtual bool IsEqual(IHsHairSalon existingobject)
		{
			if (existingobject == null) 
                return false;
			if (!Nullable.Equals(_ID, existingobject._ID))
				return false;
			if (!Nullable.Equals(_CompanyID, existingobject._CompanyID))
				return false;
			if (_Name != existingobject._Name)
				return false;
			if (!Nullable.Equals(_AppID, existingobject._AppID))
				return false;
			if (!Nullable.Equals(_TemplateID, existingobject._TemplateID))
				return false;
			return true;
		}
		#endregion
	}

}
