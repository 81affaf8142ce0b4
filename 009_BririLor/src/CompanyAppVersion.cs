/*
 * Maps one row of the CompanyAppVersion table to four nullable properties and supplies the table
 * name, SQL insert text and update SET text that the persistence base class reads. Values enter
 * from a DataRow through ParseRow or from a reader through ReadReader, and leave through ToRow.
 * They reach SQL through the parameter dictionary built by BuildDataParams and filled by
 * UpdateDataParameters. The parameter names in those two methods must match the @names in both
 * query strings. The copy and equality overrides inherited from PersistentObject route through the
 * ICompanyAppVersion overloads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	[Serializable]
	[PersistentLib.Table("CompanyAppVersion")]
	public class CompanyAppVersion : PersistentLib.PersistentTable, ICompanyAppVersion 
	{
		/// <summary>
		/// The enum names mirror the four property names used as keys in change notifications.
		/// </summary>
		public enum Fields 
		{ 
			_CompanyID, 
			_AppVersionID, 
			_AppCode, 
			_Timestamp
		}

		protected static string DefaultInsertQuery = "Insert into CompanyAppVersion ( CompanyID, AppVersionID, AppCode, Timestamp) Values ( @CompanyID, @AppVersionID, @AppCode, @Timestamp )";
		/// <summary>
		/// Holds only the SET assignments, with no UPDATE keyword and no WHERE clause. It is
		/// exposed through UpdateCommandSetText.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "CompanyID = @CompanyID, AppVersionID = @AppVersionID, AppCode = @AppCode, Timestamp = @Timestamp";
		protected Guid? _p_companyid;
		[PersistentLib.Column("CompanyID", typeof(Guid?), false)]
		[PersistentLib.Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Guid? _CompanyID { get { return _p_companyid; } set { SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); } }


		protected Guid? _p_appversionid;
		[PersistentLib.Column("AppVersionID", typeof(Guid?), false)]
		[PersistentLib.Parameter("@AppVersionID", SqlDbType.UniqueIdentifier, "AppVersionID")]
		public virtual Guid? _AppVersionID { get { return _p_appversionid; } set { SendPropertyChanging("_AppVersionID", value); _p_appversionid = value; SendPropertyChanged("_AppVersionID"); } }


		protected Int32? _p_appcode;
		[PersistentLib.Column("AppCode", typeof(Int32?), false)]
		[PersistentLib.Parameter("@AppCode", SqlDbType.Int, "AppCode")]
		public virtual Int32? _AppCode { get { return _p_appcode; } set { SendPropertyChanging("_AppCode", value); _p_appcode = value; SendPropertyChanged("_AppCode"); } }


		protected DateTime? _p_timestamp;
		[PersistentLib.Column("Timestamp", typeof(DateTime?), false)]
		[PersistentLib.Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
		public virtual DateTime? _Timestamp { get { return _p_timestamp; } set { SendPropertyChanging("_Timestamp", value); _p_timestamp = value; SendPropertyChanged("_Timestamp"); } }


		public override string PhysicalTableName
		{ 
			get { return "CompanyAppVersion"; }
		}

		public override string InsertCommandText
		{ 
			get {
				return CompanyAppVersion.DefaultInsertQuery;
			}
		}

		public override string UpdateCommandSetText
		{ 
			get {
				return CompanyAppVersion.DefaultUpdateSetQuery;
			}
		}

		protected virtual void InternalCopy( CompanyAppVersion existingobject)
		{
			if (existingobject == null)
				return;

			this._p_companyid = existingobject._p_companyid;
			this._p_appversionid = existingobject._p_appversionid;
			this._p_appcode = existingobject._p_appcode;
			this._p_timestamp = existingobject._p_timestamp;
		}
		
		public virtual void Copy(ICompanyAppVersion existingobject)
		{
			if (existingobject == null)
				return;
			this._CompanyID = existingobject._CompanyID;
			this._AppVersionID = existingobject._AppVersionID;
			this._AppCode = existingobject._AppCode;
			this._Timestamp = existingobject._Timestamp;
		}
		
		/// <summary>
		/// All four properties must match for a true result. _Timestamp uses DateTime equality,
		/// which compares ticks only, so two values with equal ticks but different Kind count as
		/// equal.
		/// </summary>
		public virtual bool IsEqual(ICompanyAppVersion existingobject)
		{
			if (existingobject == null)
				return false;

			if (this._CompanyID != existingobject._CompanyID)
				return false;
			if (this._AppVersionID != existingobject._AppVersionID)
				return false;
			if (this._AppCode != existingobject._AppCode)
				return false;
			if (this._Timestamp != existingobject._Timestamp)
				return false;
			return true;
		}

		/// <summary>
		/// Reads each column by its mixed-case name through PersistentObject.GetRowValue and
		/// assigns through the setters, so every assignment raises change notifications.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_CompanyID = (Guid?)PersistentObject.GetRowValue(row, "CompanyID");
			_AppVersionID = (Guid?)PersistentObject.GetRowValue(row, "AppVersionID");
			_AppCode = (Int32?)PersistentObject.GetRowValue(row, "AppCode");
			_Timestamp = (DateTime?)PersistentObject.GetRowValue(row, "Timestamp");
		}

		/// <summary>
		/// Writes into the passed item rather than this object and uses upper-case column names.
		/// The item must be a CompanyAppVersion, or the cast throws InvalidCastException.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((CompanyAppVersion)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
			((CompanyAppVersion)item)._AppVersionID = (Guid?)reader.GetField("APPVERSIONID");
			((CompanyAppVersion)item)._AppCode = (Int32?)reader.GetField("APPCODE");
			((CompanyAppVersion)item)._Timestamp = (DateTime?)reader.GetField("TIMESTAMP");
		}

		/// <summary>
		/// BeforeToRow and AfterToRow bracket the four column writes, and the same row that was
		/// passed in is returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			this.BeforeToRow(row);
			PersistentObject.SetRowValue(row, "CompanyID", this._CompanyID);
			PersistentObject.SetRowValue(row, "AppVersionID", this._AppVersionID);
			PersistentObject.SetRowValue(row, "AppCode", this._AppCode);
			PersistentObject.SetRowValue(row, "Timestamp", this._Timestamp);
			this.AfterToRow(row);
			return row;

		}

		/// <summary>
		/// Replaces DataParams with a fresh dictionary on every call, which drops any parameters
		/// built earlier. SourceColumn ties each parameter to its column name.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();			
			var parampcompanyid = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			parampcompanyid.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", parampcompanyid);
			var parampappversionid = this.SqlFactory.CreateParam("@AppVersionID", SqlDbType.UniqueIdentifier);
			parampappversionid.SourceColumn = "AppVersionID";
			DataParams.Add("@AppVersionID", parampappversionid);
			var parampappcode = this.SqlFactory.CreateParam("@AppCode", SqlDbType.Int);
			parampappcode.SourceColumn = "AppCode";
			DataParams.Add("@AppCode", parampappcode);
			var parampstimestamp = this.SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
			parampstimestamp.SourceColumn = "Timestamp";
			DataParams.Add("@Timestamp", parampstimestamp);
		}

		/// <summary>
		/// Sets values on parameters that already exist in paramlist, looked up by their @ names,
		/// so the keys must be the ones BuildDataParams uses.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
			PersistentObject.SetParameterValue(paramlist, "@AppVersionID", this._AppVersionID);
			PersistentObject.SetParameterValue(paramlist, "@AppCode", this._AppCode);
			PersistentObject.SetParameterValue(paramlist, "@Timestamp", this._Timestamp);
		}


		/// <summary>
		/// InitializeObject runs with the source before the four values are copied through the
		/// setters.
		/// </summary>
		public virtual void Copy(CompanyAppVersion existingobject)
		{
			this.InitializeObject(existingobject);
			this.Copy((ICompanyAppVersion)existingobject);	

		}

		/// <summary>
		/// t.Copy(this) binds to the Copy(CompanyAppVersion) overload because this is statically a
		/// CompanyAppVersion. The new instance therefore gets InitializeObject as well as the four
		/// values.
		/// </summary>
		public virtual CompanyAppVersion Copy()
		{
			CompanyAppVersion t = new CompanyAppVersion();
			t.Copy(this);
			return t;	
		}

		/// <summary>
		/// Creates an instance of the derived type T and fills it through the same overload. Only
		/// the four columns declared here are copied.
		/// </summary>
		public virtual T Copy<T>() where T: CompanyAppVersion, new()
		{
			T t = new T();
			t.Copy(this);
			return t;	
		}
		
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer (typeof(CompanyAppVersion));
		}

		/// <summary>
		/// The cast throws InvalidCastException when existing does not implement
		/// ICompanyAppVersion. A null passes the cast, and Copy then returns without any change.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((ICompanyAppVersion)existing);
		}

		public override PersistentObject GetCopy()
		{
			var copy = new CompanyAppVersion();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Casts in the same way as CopyDataFrom, so a null argument yields false and an unrelated
		/// type throws.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((ICompanyAppVersion)copy);
		}

	}
}
