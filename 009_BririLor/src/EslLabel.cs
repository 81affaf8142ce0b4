/*
 * Maps rows of the EslLabel table, which carry branch, product, gateway and company values plus a
 * JsonDetails text, to objects and back. EslLabel fills itself from a DataRow or fills a given
 * item from a reader, and writes its values to a DataRow. For commands, BuildDataParams must run
 * first to create the named parameters; UpdateDataParameters then copies the seven property values
 * into them. The copy and compare methods move data between any two IEslLabel objects, with or
 * without the setters' SendPropertyChanging and SendPropertyChanged calls.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Numerics;
using PersistentLib;
 
namespace BririLor
{
    /// <summary>
    /// Persisted label row. The seven column names are repeated as literal strings in the queries
    /// and every mapping method below, so they must be kept in step.
    /// </summary>
    [TableAttribute("EslLabel")]
	[Serializable]
	public class EslLabel: PersistentLib.PersistentTable, IEslLabel
	{		
		/// <summary>
		/// The insert lists exactly the seven mapped columns and has no separate key column; the
		/// update SET text below covers the same seven.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into EslLabel ( BranchID, LableID, ProductID, ProductCode, EslGatewayID, JsonDetails, CompanyID) Values ( @BranchID, @LableID, @ProductID, @ProductCode, @EslGatewayID, @JsonDetails, @CompanyID )";
		protected static string DefaultUpdateSetQuery = "BranchID = @BranchID, LableID = @LableID, ProductID = @ProductID, ProductCode = @ProductCode, EslGatewayID = @EslGatewayID, JsonDetails = @JsonDetails, CompanyID = @CompanyID";

		/// <summary>
		/// One entry per property, in declaration order.
		/// </summary>
		public enum Fields
		{
			_BranchID,
			_LableID,
			_ProductID,
			_ProductCode,
			_EslGatewayID,
			_JsonDetails,
			_CompanyID,
		}


#region Class Data
		protected Guid? _p_branchid;
		protected string _p_lableid;
		protected string _p_productid;
		protected string _p_productcode;
		protected Guid? _p_eslgatewayid;
		protected string _p_jsondetails;
		protected Guid? _p_companyid;
#endregion

#region Public Properties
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

		/// <summary>
		/// The column is declared as NVarChar with size 20; ProductID and ProductCode below are
		/// declared with size 50.
		/// </summary>
		[ColumnAttribute("LableID", typeof(string), 20)]
		[ParameterAttribute("@LableID", SqlDbType.NVarChar, 20, "LableID")]
		public virtual string _LableID
		{
			get {
				return _p_lableid;
			}
			set {
				this.SendPropertyChanging("_LableID", value);
				_p_lableid = value;
				this.SendPropertyChanged("_LableID");
			}
		}

		[ColumnAttribute("ProductID", typeof(string), 50)]
		[ParameterAttribute("@ProductID", SqlDbType.NVarChar, 50, "ProductID")]
		public virtual string _ProductID
		{
			get {
				return _p_productid;
			}
			set {
				this.SendPropertyChanging("_ProductID", value);
				_p_productid = value;
				this.SendPropertyChanged("_ProductID");
			}
		}

		[ColumnAttribute("ProductCode", typeof(string), 50)]
		[ParameterAttribute("@ProductCode", SqlDbType.NVarChar, 50, "ProductCode")]
		public virtual string _ProductCode
		{
			get {
				return _p_productcode;
			}
			set {
				this.SendPropertyChanging("_ProductCode", value);
				_p_productcode = value;
				this.SendPropertyChanged("_ProductCode");
			}
		}

		/// <summary>
		/// Guid-typed, unlike EslGateway._GatewayID, which is an int.
		/// </summary>
		[ColumnAttribute("EslGatewayID", typeof(Guid?), false)]
		[ParameterAttribute("@EslGatewayID", SqlDbType.UniqueIdentifier, "EslGatewayID")]
		public virtual Guid? _EslGatewayID
		{
			get {
				return _p_eslgatewayid;
			}
			set {
				this.SendPropertyChanging("_EslGatewayID", value);
				_p_eslgatewayid = value;
				this.SendPropertyChanged("_EslGatewayID");
			}
		}

		/// <summary>
		/// The length 2147483647 is int.MaxValue.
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

		
		public override string PhysicalTableName { 
			get {
                return "EslLabel";
            }
		}
		
		public override string InsertCommandText {
			get {
				return EslLabel.DefaultInsertQuery;
			}
		}

		public override string UpdateCommandSetText {
			get {
				return EslLabel.DefaultUpdateSetQuery;
			}
		}
#endregion

#region Methods
		/// <summary>
		/// Writes the fields directly, so no change calls are made. A null source returns with
		/// nothing changed.
		/// </summary>
		protected virtual void InternalCopy(EslLabel existingobject)
		{
			if ( null == existingobject )
			{
				return;
			}
			_p_branchid = existingobject._p_branchid;
			_p_lableid = existingobject._p_lableid;
			_p_productid = existingobject._p_productid;
			_p_productcode = existingobject._p_productcode;
			_p_eslgatewayid = existingobject._p_eslgatewayid;
			_p_jsondetails = existingobject._p_jsondetails;
			_p_companyid = existingobject._p_companyid;
		}

		/// <summary>
		/// Each setter makes the change calls, seven pairs in all. Any IEslLabel can be the source,
		/// and null is ignored.
		/// </summary>
		public virtual void Copy(IEslLabel existingobject)
		{
			if ( null == existingobject )
			{
				return;
			}
			this._BranchID = existingobject._BranchID;
			this._LableID = existingobject._LableID;
			this._ProductID = existingobject._ProductID;
			this._ProductCode = existingobject._ProductCode;
			this._EslGatewayID = existingobject._EslGatewayID;
			this._JsonDetails = existingobject._JsonDetails;
			this._CompanyID = existingobject._CompanyID;
		}
		
		/// <summary>
		/// Returns false at the first differing value. Guid? values compare by lifted equality, so
		/// two nulls match. Strings compare case-sensitively, so a _LableID of "A1" against "a1"
		/// returns false. A null argument returns false.
		/// </summary>
		public virtual bool IsEqual(IEslLabel existingobject)
		{
			if ( null == existingobject )
			{
				return false;
			}
			if ( this._BranchID != existingobject._BranchID )
				return false;
			if ( this._LableID != existingobject._LableID )
				return false;
			if ( this._ProductID != existingobject._ProductID )
				return false;
			if ( this._ProductCode != existingobject._ProductCode )
				return false;
			if ( this._EslGatewayID != existingobject._EslGatewayID )
				return false;
			if ( this._JsonDetails != existingobject._JsonDetails )
				return false;
			if ( this._CompanyID != existingobject._CompanyID )
				return false;
			return true;
		}

		/// <summary>
		/// Columns are read by mixed-case names; each cast unboxes the value and throws
		/// InvalidCastException on a value of the wrong type.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._BranchID = (Guid?) GetRowValue(row, "BranchID");
			this._LableID = (string) GetRowValue(row, "LableID");
			this._ProductID = (string) GetRowValue(row, "ProductID");
			this._ProductCode = (string) GetRowValue(row, "ProductCode");
			this._EslGatewayID = (Guid?) GetRowValue(row, "EslGatewayID");
			this._JsonDetails = (string) GetRowValue(row, "JsonDetails");
			this._CompanyID = (Guid?) GetRowValue(row, "CompanyID");
		}

		/// <summary>
		/// Sets values on item, not on this, using upper-case column names. Passing anything other
		/// than an EslLabel makes the cast throw.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((EslLabel) item)._BranchID = (Guid?) reader.GetField("BRANCHID");
			((EslLabel) item)._LableID = (string) reader.GetField("LABLEID");
			((EslLabel) item)._ProductID = (string) reader.GetField("PRODUCTID");
			((EslLabel) item)._ProductCode = (string) reader.GetField("PRODUCTCODE");
			((EslLabel) item)._EslGatewayID = (Guid?) reader.GetField("ESLGATEWAYID");
			((EslLabel) item)._JsonDetails = (string) reader.GetField("JSONDETAILS");
			((EslLabel) item)._CompanyID = (Guid?) reader.GetField("COMPANYID");
		}

		/// <summary>
		/// The BeforeToRow and AfterToRow hooks run around the seven writes, and the filled row is
		/// returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			this.BeforeToRow(row);
			SetRowValue(row, "BranchID", this._BranchID);
			SetRowValue(row, "LableID", this._LableID);
			SetRowValue(row, "ProductID", this._ProductID);
			SetRowValue(row, "ProductCode", this._ProductCode);
			SetRowValue(row, "EslGatewayID", this._EslGatewayID);
			SetRowValue(row, "JsonDetails", this._JsonDetails);
			SetRowValue(row, "CompanyID", this._CompanyID);
			this.AfterToRow(row);
			return row;
		}

		/// <summary>
		/// A new dictionary replaces DataParams on each call. The keys here must match both the
		/// query placeholders and the names UpdateDataParameters looks up.
		/// </summary>
		public override void BuildDataParams()
		{
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter _pBranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			_pBranchID.SourceColumn = "BranchID";
			this.DataParams.Add("@BranchID", _pBranchID);
			IDbDataParameter _pLableID = this.SqlFactory.CreateParam("@LableID", SqlDbType.NVarChar);
			_pLableID.SourceColumn = "LableID";
			this.DataParams.Add("@LableID", _pLableID);
			IDbDataParameter _pProductID = this.SqlFactory.CreateParam("@ProductID", SqlDbType.NVarChar);
			_pProductID.SourceColumn = "ProductID";
			this.DataParams.Add("@ProductID", _pProductID);
			IDbDataParameter _pProductCode = this.SqlFactory.CreateParam("@ProductCode", SqlDbType.NVarChar);
			_pProductCode.SourceColumn = "ProductCode";
			this.DataParams.Add("@ProductCode", _pProductCode);
			IDbDataParameter _pEslGatewayID = this.SqlFactory.CreateParam("@EslGatewayID", SqlDbType.UniqueIdentifier);
			_pEslGatewayID.SourceColumn = "EslGatewayID";
			this.DataParams.Add("@EslGatewayID", _pEslGatewayID);
			IDbDataParameter _pJsonDetails = this.SqlFactory.CreateParam("@JsonDetails", SqlDbType.NVarChar);
			_pJsonDetails.SourceColumn = "JsonDetails";
			this.DataParams.Add("@JsonDetails", _pJsonDetails);
			IDbDataParameter _pCompanyID = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			_pCompanyID.SourceColumn = "CompanyID";
			this.DataParams.Add("@CompanyID", _pCompanyID);
		}

		/// <summary>
		/// Must run after BuildDataParams, since it fills the parameters that method created.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@BranchID", this._BranchID);
			SetParameterValue(paramlist, "@LableID", this._LableID);
			SetParameterValue(paramlist, "@ProductID", this._ProductID);
			SetParameterValue(paramlist, "@ProductCode", this._ProductCode);
			SetParameterValue(paramlist, "@EslGatewayID", this._EslGatewayID);
			SetParameterValue(paramlist, "@JsonDetails", this._JsonDetails);
			SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
		}

		/// <summary>
		/// Casting to IEslLabel keeps this call from binding back to itself. InitializeObject runs
		/// before the values are copied.
		/// </summary>
		public virtual void Copy(EslLabel existingobject)
		{
			this.InitializeObject(existingobject);
			this.Copy((IEslLabel) existingobject);
		}

		/// <summary>
		/// The result is always a plain EslLabel; Copy&lt;T&gt; lets the caller choose a derived
		/// type.
		/// </summary>
		public virtual EslLabel Copy()
		{
			EslLabel obj = new EslLabel();
			obj.Copy(this);
			return obj;
		}

		/// <summary>
		/// T needs a parameterless constructor and must derive from EslLabel.
		/// </summary>
		public virtual T Copy<T>() where T: EslLabel, new()
		{
			T copy_obj = new T();
			copy_obj.Copy(this);
			return copy_obj;
		}

		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(EslLabel));
		}
#endregion

#region ICopy Members
		/// <summary>
		/// A non-IEslLabel argument throws at the cast; null is ignored by Copy.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IEslLabel) existing);
		}

		/// <summary>
		/// InitializeObject runs on the new object before Copy(EslLabel) copies this object's
		/// values into it.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			EslLabel copy_object = new EslLabel();
			copy_object.InitializeObject(this);
			copy_object.Copy(this);
			return copy_object;
		}
#endregion

#region IEquatable Members
		/// <summary>
		/// Null yields false; an object that does not implement IEslLabel throws at the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((IEslLabel) copy);
		}
#endregion
	}

}
