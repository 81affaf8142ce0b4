/*
 * Maps a product record to the HsProduct table through PersistentLib, with seven nullable or
 * string properties that carry column and SQL parameter attributes. Data comes in from a DataRow
 * via ParseRow or from a reader via ReadReader. It goes out to a DataRow via ToRow, or to command
 * parameters via BuildDataParams and then UpdateDataParameters, all using the same column names
 * and @-prefixed keys as the insert and update text. Copy overloads, GetCopy and CopyDataFrom
 * duplicate objects, with the HsProduct overloads also running InitializeObject. IsEqual compares
 * values and treats null as distinct from any present value.
 */
using PersistentLib;
using System.Data;
using System.Xml;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace HairSalonLib {
  [Serializable]
  [Table("HsProduct")]
  public class HsProduct : PersistentTable, IHsProduct
  {
    public enum Fields
    {
      _ID,
      _CompanyID,
      _BranchID,
      _Name,
      _Code,
      _Points,
      _Active
    }

    /// <summary>
    /// Placeholders here match the keys BuildDataParams registers and UpdateDataParameters fills,
    /// so renaming or adding a column means changing all three together; the set clause has no
    /// WHERE condition of its own and also assigns ID.
    /// </summary>
    protected static string DefaultInsertQuery = @"Insert into HsProduct ( ID, CompanyID, BranchID, Name, Code, Points, Active) Values ( @ID, @CompanyID, @BranchID, @Name, @Code, @Points, @Active )";
    protected static string DefaultUpdateSetQuery = @"ID = @ID, CompanyID = @CompanyID, BranchID = @BranchID, Name = @Name, Code = @Code, Points = @Points, Active = @Active";
		
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_companyid;
		protected System.Nullable<System.Guid> _p_branchid;
		protected string _p_name;
		protected string _p_code;
		protected System.Nullable<int> _p_points;
		protected System.Nullable<bool> _p_active;

    /// <summary>
    /// Column gives the table column name and CLR type; Parameter gives the SQL parameter name, its
    /// SqlDbType and its source column; the string properties add a length, 200 for Name and 50 for
    /// Code.
    /// </summary>
    [Column("ID", typeof(System.Nullable<System.Guid>), false)]
    [Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID 
		{
			get
			{
					return _p_id;				
			}
			
			set {
				// The changing call gets the new value while the getter still returns the old one;
				// the changed call follows the store.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		
    [Column("CompanyID", typeof(System.Nullable<System.Guid>), false)]
    [Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Nullable<System.Guid> _CompanyID 
		{
			get
			{
					return _p_companyid;				
			}
			
			set {
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}
		
    [Column("BranchID", typeof(System.Nullable<System.Guid>), false)]
    [Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual System.Nullable<System.Guid> _BranchID 
		{
			get
			{
					return _p_branchid;				
			}
			
			set {
				SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}
		
    [Column("Name", typeof(string), 200)]
    [Parameter("@Name", SqlDbType.NVarChar, 200, "Name")]
		public virtual string _Name 
		{
			get
			{
					return _p_name;				
			}
			
			set {
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}
		
    [Column("Code", typeof(string), 50)]
    [Parameter("@Code", SqlDbType.NVarChar, 50, "Code")]
		public virtual string _Code 
		{
			get
			{
					return _p_code;				
			}
			
			set {
				SendPropertyChanging("_Code", value);
				_p_code = value;
				SendPropertyChanged("_Code");
			}
		}
		
    [Column("Points", typeof(System.Nullable<int>), false)]
    [Parameter("@Points", SqlDbType.Int, "Points")]
		public virtual System.Nullable<int> _Points 
		{
			get
			{
					return _p_points;				
			}
			
			set {
				SendPropertyChanging("_Points", value);
				_p_points = value;
				SendPropertyChanged("_Points");
			}
		}
		
    [Column("Active", typeof(System.Nullable<bool>), false)]
    [Parameter("@Active", SqlDbType.Bit, "Active")]
		public virtual System.Nullable<bool> _Active 
		{
			get
			{
					return _p_active;				
			}
			
			set {
				SendPropertyChanging("_Active", value);
				_p_active = value;
				SendPropertyChanged("_Active");
			}
		}

    /// <summary>
    /// Returned as a literal, so it does not follow the Table attribute on the class if only one of
    /// the two is changed.
    /// </summary>
    public override string PhysicalTableName
    {
      get { return @"HsProduct"; }
    }

    public override string InsertCommandText
    {
      get { return DefaultInsertQuery; }
    }

    public override string UpdateCommandSetText
    {
      get { return DefaultUpdateSetQuery; }
    }
		
		/// <summary>
		/// Writes the backing fields directly from another HsProduct, so no change notifications
		/// fire; a null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(HsProduct existingobject)
		{
			if (existingobject == null)			
			{
				return;
			}
			
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_branchid = existingobject._p_branchid;
			_p_name = existingobject._p_name;
			_p_code = existingobject._p_code;
			_p_points = existingobject._p_points;
			_p_active = existingobject._p_active;
		}

		/// <summary>
		/// Copies through the setters, raising a changing and a changed notification for each
		/// property; a null source is ignored, and unlike Copy(HsProduct) no InitializeObject runs.
		/// </summary>
		public virtual void Copy(IHsProduct existingobject)
		{
			if (existingobject == null)			
			{
				return;
			}
			
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_BranchID = existingobject._BranchID;
			_Name = existingobject._Name;
			_Code = existingobject._Code;
			_Points = existingobject._Points;
			_Active = existingobject._Active;
		}
		
		/// <summary>
		/// Returns false on null or at the first differing field; Points and Active also compare
		/// HasValue, so null against 0, or null against false, counts as different.
		/// </summary>
		public virtual bool IsEqual(IHsProduct existingobject)
		{
			if (existingobject == null)			
			{
				return false;
			}
			
			if ((_ID == null) != (existingobject._ID == null))			
			{ 
				return false;  
			}
			else if ((_ID != null) && (existingobject._ID != null))			 
			{
				if (_ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault())  
				{
					return false;  
				}
			}
			
			if ((_CompanyID == null) != (existingobject._CompanyID == null))			
			{ 
				return false;  
			}
			else if ((_CompanyID != null) && (existingobject._CompanyID != null))			 
			{
				if (_CompanyID.GetValueOrDefault() != existingobject._CompanyID.GetValueOrDefault())  
				{
					return false;  
				}
			}
			
			if ((_BranchID == null) != (existingobject._BranchID == null))			
			{ 
				return false;  
			}
			else if ((_BranchID != null) && (existingobject._BranchID != null))			 
			{
				if (_BranchID.GetValueOrDefault() != existingobject._BranchID.GetValueOrDefault())  
				{
					return false;  
				}
			}
			
			if (_Name != existingobject._Name)			{ return false; }
			if (_Code != existingobject._Code)			{ return false; }
			if (_Points.GetValueOrDefault() != existingobject._Points.GetValueOrDefault() || _Points.HasValue != existingobject._Points.HasValue)			{ return false; }
			if (_Active.GetValueOrDefault() != existingobject._Active.GetValueOrDefault() || _Active.HasValue != existingobject._Active.HasValue)			{ return false; }
			return true;
		}

    /// <summary>
    /// Each GetRowValue result is cast to the property's type, so it must be null or a boxed value
    /// of that type, or the cast throws InvalidCastException; ToRow writes back under the same
    /// column names.
    /// </summary>
    public override void ParseRow(DataRow row)
    {
      _ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
      _CompanyID = (System.Nullable<System.Guid>)GetRowValue(row, "CompanyID");
      _BranchID = (System.Nullable<System.Guid>)GetRowValue(row, "BranchID");
      _Name = (string)GetRowValue(row, "Name");
      _Code = (string)GetRowValue(row, "Code");
      _Points = (System.Nullable<int>)GetRowValue(row, "Points");
      _Active = (System.Nullable<bool>)GetRowValue(row, "Active");
    }

    /// <summary>
    /// item must be an HsProduct or subclass, or each cast throws; values land on item, not on this
    /// object, and the reader field names are upper-case forms of the column names.
    /// </summary>
    public override void ReadReader(PersistentObject item, ReaderWrapper reader)
    {
      ((HsProduct)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
      ((HsProduct)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField("COMPANYID");
      ((HsProduct)item)._BranchID = (System.Nullable<System.Guid>)reader.GetField("BRANCHID");
      ((HsProduct)item)._Name = (string)reader.GetField("NAME");
      ((HsProduct)item)._Code = (string)reader.GetField("CODE");
      ((HsProduct)item)._Points = (System.Nullable<int>)reader.GetField("POINTS");
      ((HsProduct)item)._Active = (System.Nullable<bool>)reader.GetField("ACTIVE");
    }

    /// <summary>
    /// BeforeToRow runs before the seven writes and AfterToRow after them; the same row instance
    /// that was passed in is returned, now filled.
    /// </summary>
    public override DataRow ToRow(DataRow row)
    {
        BeforeToRow(row);
 			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "BranchID", _BranchID);
			SetRowValue(row, "Name", _Name);
			SetRowValue(row, "Code", _Code);
			SetRowValue(row, "Points", _Points);
			SetRowValue(row, "Active", _Active);

      AfterToRow(row);

      return row;
    }

    /// <summary>
    /// Replaces DataParams with a new dictionary on each call, registering one parameter per column
    /// under the key used in the query text; SourceColumn links each parameter to the DataRow
    /// column that ToRow writes.
    /// </summary>
    public override void BuildDataParams()
    {
      DataParams = new PersistentLib.SqlParamDictionary();

      var idParam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
      idParam.SourceColumn = "ID";
      DataParams.Add("@ID", idParam);

      var companyidParam = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
      companyidParam.SourceColumn = "CompanyID";
      DataParams.Add("@CompanyID", companyidParam);

      var branchidParam = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
      branchidParam.SourceColumn = "BranchID";
      DataParams.Add("@BranchID", branchidParam);

      var nameParam = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
      nameParam.SourceColumn = "Name";
      DataParams.Add("@Name", nameParam);

      var codeParam = SqlFactory.CreateParam("@Code", SqlDbType.NVarChar);
      codeParam.SourceColumn = "Code";
      DataParams.Add("@Code", codeParam);

      var pointsParam = SqlFactory.CreateParam("@Points", SqlDbType.Int);
      pointsParam.SourceColumn = "Points";
      DataParams.Add("@Points", pointsParam);

      var activeParam = SqlFactory.CreateParam("@Active", SqlDbType.Bit);
      activeParam.SourceColumn = "Active";
      DataParams.Add("@Active", activeParam);
    }

    /// <summary>
    /// Writes the current property values into paramlist under the same seven keys that
    /// BuildDataParams creates.
    /// </summary>
    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@BranchID", _BranchID);
			SetParameterValue(paramlist, "@Name", _Name);
			SetParameterValue(paramlist, "@Code", _Code);
			SetParameterValue(paramlist, "@Points", _Points);
			SetParameterValue(paramlist, "@Active", _Active);
    }
    /// <summary>
    /// Runs InitializeObject with the source before copying the seven values through the setters.
    /// </summary>
    public virtual void Copy(HsProduct existingobject)
    {
      InitializeObject(existingobject);
      Copy((IHsProduct)existingobject);
    }
    /// <summary>
    /// Copy(this) binds to the Copy(HsProduct) overload as the more specific match, so the new
    /// object is initialized as well as filled.
    /// </summary>
    public virtual HsProduct Copy()
    {
      HsProduct newobject = new HsProduct();
      newobject.Copy(this);
      return newobject;
    }
    /// <summary>
    /// Works like Copy() but creates the requested subclass through its parameterless constructor;
    /// because Copy is virtual, an override in T runs.
    /// </summary>
    public virtual T Copy<T>() where T : HsProduct, new()
    {
      T newobject = new T();
      newobject.Copy(this);
      return newobject;
    }

    /// <summary>
    /// Builds a new serializer for the HsProduct type on every call.
    /// </summary>
    private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
    {
      return new System.Xml.Serialization.XmlSerializer(typeof(HsProduct));
    }
    /// <summary>
    /// Copies values only, through the setters, with no InitializeObject; existing must implement
    /// IHsProduct or the cast throws, while null passes the cast and is ignored.
    /// </summary>
    public override void CopyDataFrom(PersistentObject existing)
    {
      Copy((IHsProduct)existing);
    }

    /// <summary>
    /// Initializes the new object from this, then Copy(this) binds to Copy(HsProduct), which calls
    /// InitializeObject again before copying the values.
    /// </summary>
    public override PersistentObject GetCopy()
    {
      HsProduct newobject = new HsProduct();
      ((PersistentObject)newobject).InitializeObject(this);
      newobject.Copy(this);
      return newobject;
    }
    /// <summary>
    /// A null argument casts to null and yields false; a non-null object that does not implement
    /// IHsProduct throws instead.
    /// </summary>
    public override bool IsEqual(PersistentObject copy)
    {
      return IsEqual((IHsProduct)copy);
    }
  }
}
