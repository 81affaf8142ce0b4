/*
 * Maps rows of the EslGateway table to objects and back, and copies and compares those objects
 * field by field. EslGateway reads values from a DataRow (ParseRow) or from a reader (ReadReader),
 * and writes them to a DataRow (ToRow). It feeds insert and update commands in two steps:
 * BuildDataParams creates the named parameters, and UpdateDataParameters then fills in their
 * values from the properties. Every property setter calls SendPropertyChanging before storing its
 * value and SendPropertyChanged after. EslGateway_Base holds the same five values with no table
 * mapping, and both classes implement IEslGateway so data can be copied or compared between them.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Numerics;
using PersistentLib;
 
namespace BririLor
{
    /// <summary>
    /// Persisted gateway row. Each column name appears in the attributes and again as a literal
    /// string in the queries, ParseRow, ReadReader, ToRow and both parameter methods, so renaming a
    /// column means changing all of them.
    /// </summary>
    [TableAttribute("EslGateway")]
	[Serializable]
	public class EslGateway: PersistentLib.PersistentTable, IEslGateway
	{		
		/// <summary>
		/// The placeholders must match the keys that BuildDataParams adds and UpdateDataParameters
		/// fills. ID is listed here, so the insert writes whatever _ID holds.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into EslGateway ( ID, GatewayID, BranchID, CompanyID, JsonDetails) Values ( @ID, @GatewayID, @BranchID, @CompanyID, @JsonDetails )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, GatewayID = @GatewayID, BranchID = @BranchID, CompanyID = @CompanyID, JsonDetails = @JsonDetails";

		/// <summary>
		/// Names mirror the five properties in declaration order.
		/// </summary>
		public enum Fields
		{
			_ID,
			_GatewayID,
			_BranchID,
			_CompanyID,
			_JsonDetails,
		}


#region Class Data
		protected Guid? _p_id;
		protected int? _p_gatewayid;
		protected Guid? _p_branchid;
		protected Guid? _p_companyid;
		protected string _p_jsondetails;
#endregion

#region Public Properties
		[ColumnAttribute("ID", typeof(Guid?), false)]
		[ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get {
				return _p_id;
			}
			set {
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}

		[ColumnAttribute("GatewayID", typeof(int?), false)]
		[ParameterAttribute("@GatewayID", SqlDbType.Int, "GatewayID")]
		public virtual int? _GatewayID
		{
			get {
				return _p_gatewayid;
			}
			set {
				this.SendPropertyChanging("_GatewayID", value);
				_p_gatewayid = value;
				this.SendPropertyChanged("_GatewayID");
			}
		}

		[ColumnAttribute("BranchID", typeof(Guid?), false)]
		[ParameterAttribute("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual Guid? _BranchID
		{
			get {
				return _p_branchid;
			}
			set {
				this.SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				this.SendPropertyChanged("_BranchID");
			}
		}

		[ColumnAttribute("CompanyID", typeof(Guid?), false)]
		[ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Guid? _CompanyID
		{
			get {
				return _p_companyid;
			}
			set {
				this.SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
		}

		/// <summary>
		/// 2147483647 is int.MaxValue, used here as the declared length of JsonDetails.
		/// </summary>
		[ColumnAttribute("JsonDetails", typeof(string), 2147483647)]
		[ParameterAttribute("@JsonDetails", SqlDbType.NVarChar, 2147483647, "JsonDetails")]
		public virtual string _JsonDetails
		{
			get {
				return _p_jsondetails;
			}
			set {
				this.SendPropertyChanging("_JsonDetails", value);
				_p_jsondetails = value;
				this.SendPropertyChanged("_JsonDetails");
			}
		}

		
		public override string PhysicalTableName { 
			get {
                return "EslGateway";
            }
		}
		
		public override string InsertCommandText {
			get {
				return EslGateway.DefaultInsertQuery;
			}
		}

		public override string UpdateCommandSetText {
			get {
				return EslGateway.DefaultUpdateSetQuery;
			}
		}
#endregion

#region Methods
		/// <summary>
		/// Assigns the backing fields directly, so it skips the SendPropertyChanging and
		/// SendPropertyChanged calls that the setters make. A null source leaves this object
		/// unchanged.
		/// </summary>
		protected virtual void InternalCopy(EslGateway existingobject)
		{
			if ( null == existingobject )
			{
				return;
			}
			_p_id = existingobject._p_id;
			_p_gatewayid = existingobject._p_gatewayid;
			_p_branchid = existingobject._p_branchid;
			_p_companyid = existingobject._p_companyid;
			_p_jsondetails = existingobject._p_jsondetails;
		}

		/// <summary>
		/// Copies through the setters, so each assignment makes the change calls even when the
		/// value is the same. Because it takes the interface, an EslGateway_Base can be the source.
		/// A null source is ignored.
		/// </summary>
		public virtual void Copy(IEslGateway existingobject)
		{
			if ( null == existingobject )
			{
				return;
			}
			this._ID = existingobject._ID;
			this._GatewayID = existingobject._GatewayID;
			this._BranchID = existingobject._BranchID;
			this._CompanyID = existingobject._CompanyID;
			this._JsonDetails = existingobject._JsonDetails;
		}
		
		/// <summary>
		/// Uses lifted nullable comparison and string equality: two nulls match, but null against a
		/// value does not, so a _GatewayID of null against 5 returns false. Strings compare
		/// ordinally and case-sensitively. A null argument returns false.
		/// </summary>
		public virtual bool IsEqual(IEslGateway existingobject)
		{
			if ( null == existingobject )
			{
				return false;
			}
			if ( this._ID != existingobject._ID )
				return false;
			if ( this._GatewayID != existingobject._GatewayID )
				return false;
			if ( this._BranchID != existingobject._BranchID )
				return false;
			if ( this._CompanyID != existingobject._CompanyID )
				return false;
			if ( this._JsonDetails != existingobject._JsonDetails )
				return false;
			return true;
		}

		/// <summary>
		/// Each cast unboxes the value that GetRowValue returns; a boxed value of any other type
		/// throws InvalidCastException.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._ID = (Guid?) GetRowValue(row, "ID");
			this._GatewayID = (int?) GetRowValue(row, "GatewayID");
			this._BranchID = (Guid?) GetRowValue(row, "BranchID");
			this._CompanyID = (Guid?) GetRowValue(row, "CompanyID");
			this._JsonDetails = (string) GetRowValue(row, "JsonDetails");
		}

		/// <summary>
		/// Fills the passed item rather than this instance, looking columns up by upper-case names.
		/// The item must be an EslGateway, or the cast throws.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((EslGateway) item)._ID = (Guid?) reader.GetField("ID");
			((EslGateway) item)._GatewayID = (int?) reader.GetField("GATEWAYID");
			((EslGateway) item)._BranchID = (Guid?) reader.GetField("BRANCHID");
			((EslGateway) item)._CompanyID = (Guid?) reader.GetField("COMPANYID");
			((EslGateway) item)._JsonDetails = (string) reader.GetField("JSONDETAILS");
		}

		/// <summary>
		/// Field writes sit between the BeforeToRow and AfterToRow hooks, and the same row instance
		/// is returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			this.BeforeToRow(row);
			SetRowValue(row, "ID", this._ID);
			SetRowValue(row, "GatewayID", this._GatewayID);
			SetRowValue(row, "BranchID", this._BranchID);
			SetRowValue(row, "CompanyID", this._CompanyID);
			SetRowValue(row, "JsonDetails", this._JsonDetails);
			this.AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Replaces DataParams on every call. Parameters get a name, a type and a source column but
		/// no value; UpdateDataParameters sets the values later, using these same keys.
		/// </summary>
		public override void BuildDataParams()
		{
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter _pID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			_pID.SourceColumn = "ID";
			this.DataParams.Add("@ID", _pID);
			IDbDataParameter _pGatewayID = this.SqlFactory.CreateParam("@GatewayID", SqlDbType.Int);
			_pGatewayID.SourceColumn = "GatewayID";
			this.DataParams.Add("@GatewayID", _pGatewayID);
			IDbDataParameter _pBranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			_pBranchID.SourceColumn = "BranchID";
			this.DataParams.Add("@BranchID", _pBranchID);
			IDbDataParameter _pCompanyID = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			_pCompanyID.SourceColumn = "CompanyID";
			this.DataParams.Add("@CompanyID", _pCompanyID);
			IDbDataParameter _pJsonDetails = this.SqlFactory.CreateParam("@JsonDetails", SqlDbType.NVarChar);
			_pJsonDetails.SourceColumn = "JsonDetails";
			this.DataParams.Add("@JsonDetails", _pJsonDetails);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", this._ID);
			SetParameterValue(paramlist, "@GatewayID", this._GatewayID);
			SetParameterValue(paramlist, "@BranchID", this._BranchID);
			SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
			SetParameterValue(paramlist, "@JsonDetails", this._JsonDetails);
		}

		/// <summary>
		/// The cast selects the interface overload; without it, overload resolution would pick this
		/// method again and recurse without end. InitializeObject runs before the values are
		/// copied.
		/// </summary>
		public virtual void Copy(EslGateway existingobject)
		{
			this.InitializeObject(existingobject);
			this.Copy((IEslGateway) existingobject);
		}

		/// <summary>
		/// Always builds a plain EslGateway, even if this object is a subclass; Copy&lt;T&gt;
		/// returns a derived type instead. obj.Copy(this) binds to Copy(EslGateway).
		/// </summary>
		public virtual EslGateway Copy()
		{
			EslGateway obj = new EslGateway();
			obj.Copy(this);
			return obj;
		}

		public virtual T Copy<T>() where T: EslGateway, new()
		{
			T copy_obj = new T();
			copy_obj.Copy(this);
			return copy_obj;
		}

		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(EslGateway));
		}
#endregion

#region ICopy Members
		/// <summary>
		/// A null source passes the cast and Copy then ignores it; an object that does not
		/// implement IEslGateway makes the cast throw.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IEslGateway) existing);
		}

		public override PersistentObject GetCopy()
		{
			EslGateway copy_object = new EslGateway();
			copy_object.InitializeObject(this);
			copy_object.Copy(this);
			return copy_object;
		}
#endregion

#region IEquatable Members
		/// <summary>
		/// A null argument returns false; an object that does not implement IEslGateway makes the
		/// cast throw.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((IEslGateway) copy);
		}
#endregion
	}

	/// <summary>
	/// Has the same values and copy/compare logic as EslGateway but derives from BaseTable, with no
	/// attributes, queries or row and parameter mapping.
	/// </summary>
	public class EslGateway_Base: BaseTable, IEslGateway
	{		
		public enum Fields
		{
			_ID,
			_GatewayID,
			_BranchID,
			_CompanyID,
			_JsonDetails,
		}


#region Class Data
		protected Guid? _p_id;
		protected int? _p_gatewayid;
		protected Guid? _p_branchid;
		protected Guid? _p_companyid;
		protected string _p_jsondetails;
#endregion

#region Public Properties
		public virtual Guid? _ID
		{
			get {
				return _p_id;
			}
			set {
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}

		public virtual int? _GatewayID
		{
			get {
				return _p_gatewayid;
			}
			set {
				this.SendPropertyChanging("_GatewayID", value);
				_p_gatewayid = value;
				this.SendPropertyChanged("_GatewayID");
			}
		}

		public virtual Guid? _BranchID
		{
			get {
				return _p_branchid;
			}
			set {
				this.SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				this.SendPropertyChanged("_BranchID");
			}
		}

		public virtual Guid? _CompanyID
		{
			get {
				return _p_companyid;
			}
			set {
				this.SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
		}

		public virtual string _JsonDetails
		{
			get {
				return _p_jsondetails;
			}
			set {
				this.SendPropertyChanging("_JsonDetails", value);
				_p_jsondetails = value;
				this.SendPropertyChanged("_JsonDetails");
			}
		}
#endregion

#region Methods
		/// <summary>
		/// Accepts only EslGateway_Base, so copying from an EslGateway has to go through
		/// Copy(IEslGateway) and its setters.
		/// </summary>
		protected virtual void InternalCopy(EslGateway_Base existingobject)
		{
			if ( null == existingobject )
			{
				return;
			}
			_p_id = existingobject._p_id;
			_p_gatewayid = existingobject._p_gatewayid;
			_p_branchid = existingobject._p_branchid;
			_p_companyid = existingobject._p_companyid;
			_p_jsondetails = existingobject._p_jsondetails;
		}

		public virtual void Copy(IEslGateway existingobject)
		{
			if ( null == existingobject )
			{
				return;
			}
			this._ID = existingobject._ID;
			this._GatewayID = existingobject._GatewayID;
			this._BranchID = existingobject._BranchID;
			this._CompanyID = existingobject._CompanyID;
			this._JsonDetails = existingobject._JsonDetails;
		}
		
		public virtual bool IsEqual(IEslGateway existingobject)
		{
			if ( null == existingobject )
			{
				return false;
			}
			if ( this._ID != existingobject._ID )
				return false;
			if ( this._GatewayID != existingobject._GatewayID )
				return false;
			if ( this._BranchID != existingobject._BranchID )
				return false;
			if ( this._CompanyID != existingobject._CompanyID )
				return false;
			if ( this._JsonDetails != existingobject._JsonDetails )
				return false;
			return true;
		}
#endregion
	}

}
