/*
 * HsUser maps one row of the HsUser table onto a PersistentLib object with six nullable columns.
 * Each column has a backing field and a property whose setter raises changing and changed
 * notifications around the write, and attributes tie it to its column and SQL parameter. Values
 * come in from a DataRow through ParseRow or from a reader through ReadReader. They go out through
 * ToRow, or through BuildDataParams, which creates the parameter dictionary that
 * UpdateDataParameters fills with current values. The copy methods duplicate values either through
 * the notifying properties or straight into the fields.
 */
namespace HairSalonLib
{
	using System;
	using System.Data;
	using System.Xml;
	using PersistentLib;
    
	[Serializable]
	[TableAttribute("HsUser")]
	public class HsUser : PersistentTable, IHsUser
	{
		/// <summary>
		/// One ordinal per column, in property order, so _ID is 0 and _TermsAccepted is 5.
		/// </summary>
		public enum Fields : int
		{
			_ID,
			_Mobile,
			_CompanyID,
			_BranchID,
			_RegTimestamp,
			_TermsAccepted,
		}

		/// <summary>
		/// Nullable backing fields let every column, the Guid, date and bit ones included, hold no
		/// value at all.
		/// </summary>
		protected Guid? _p_id;
		protected string _p_mobile;
		protected Guid? _p_companyid;
		protected Guid? _p_branchid;
		protected DateTime? _p_regtimestamp;
		protected bool? _p_termsaccepted;


        #region Columns
		
		/// <summary>
		/// The setter calls SendPropertyChanging while the field still holds the old value, passing
		/// the new one, and calls SendPropertyChanged only after the write.
		/// </summary>
		[Column("ID", typeof(Guid?), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{ 
			get { return _p_id; }
			set
			{
				SendPropertyChanging("_ID", value);
				this._p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		
		/// <summary>
		/// Both attributes declare a width of 20 for Mobile, matching the NVarChar parameter.
		/// </summary>
		[Column("Mobile", typeof(string), 20)]
		[Parameter("@Mobile", SqlDbType.NVarChar, 20, "Mobile")]
		public virtual string _Mobile
		{ 
			get { return _p_mobile; }
			set
			{
				SendPropertyChanging("_Mobile", value);
				this._p_mobile = value;
				SendPropertyChanged("_Mobile");
			}
		}

		[Column("CompanyID", typeof(Guid?), false)]
		[Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Guid? _CompanyID
		{ 
			get { return _p_companyid; }
			set
			{
				SendPropertyChanging("_CompanyID", value);
				this._p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		[Column("BranchID", typeof(Guid?), false)]
		[Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual Guid? _BranchID
		{ 
			get { return _p_branchid; }
			set
			{
				SendPropertyChanging("_BranchID", value);
				this._p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}

		[Column("RegTimestamp", typeof(DateTime?), false)]
		[Parameter("@RegTimestamp", SqlDbType.DateTime, "RegTimestamp")]
		public virtual DateTime? _RegTimestamp
		{ 
			get { return _p_regtimestamp; }
			set
			{
				SendPropertyChanging("_RegTimestamp", value);
				this._p_regtimestamp = value;
				SendPropertyChanged("_RegTimestamp");
			}
		}

		[Column("TermsAccepted", typeof(bool?), false)]
		[Parameter("@TermsAccepted", SqlDbType.Bit, "TermsAccepted")]
		public virtual bool? _TermsAccepted
		{ 
			get { return _p_termsaccepted; }
			set
			{
				SendPropertyChanging("_TermsAccepted", value);
				this._p_termsaccepted = value;
				SendPropertyChanged("_TermsAccepted");
			}
		}

        #endregion

		// Constructor
		public HsUser() { }
		
        #region Properties
		public override string PhysicalTableName { get { return "HsUser"; } }

        /// <summary>
        /// The placeholders here are the same names used as keys in BuildDataParams, one per
        /// column.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into HsUser ( ID, Mobile, CompanyID, BranchID, RegTimestamp, TermsAccepted) Values ( @ID, @Mobile, @CompanyID, @BranchID, @RegTimestamp, @TermsAccepted )";
        public override string InsertCommandText { get { return DefaultInsertQuery; } }
        /// <summary>
        /// Only the SET assignment list, with no WHERE clause, and ID is assigned like any other
        /// column.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, Mobile = @Mobile, CompanyID = @CompanyID, BranchID = @BranchID, RegTimestamp = @RegTimestamp, TermsAccepted = @TermsAccepted";
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
        #endregion

        #region Copy
        /// <summary>
        /// Writes the fields directly, so no changing or changed notification is raised; a null
        /// source leaves this object untouched.
        /// </summary>
        protected virtual void InternalCopy(HsUser existingobject)
        {
            if (existingobject == null)
                return;
        
            this._p_id = existingobject._p_id;
            this._p_mobile = existingobject._p_mobile;
            this._p_companyid = existingobject._p_companyid;
            this._p_branchid = existingobject._p_branchid;
            this._p_regtimestamp = existingobject._p_regtimestamp;
            this._p_termsaccepted = existingobject._p_termsaccepted;
        }

        /// <summary>
        /// Goes through the properties, so each of the six assignments raises its own pair of
        /// notifications; null is a no-op.
        /// </summary>
        public virtual void Copy(IHsUser existingobject)
        {
            if (existingobject == null)
                return;
        
            this._ID = existingobject._ID;
            this._Mobile = existingobject._Mobile;
            this._CompanyID = existingobject._CompanyID;
            this._BranchID = existingobject._BranchID;
            this._RegTimestamp = existingobject._RegTimestamp;
            this._TermsAccepted = existingobject._TermsAccepted;
        }

        /// <summary>
        /// Nullable comparisons are lifted, so two nulls count as equal while null against a value
        /// does not; for example, both Mobile values null and everything else equal returns true.
        /// Strings compare by content.
        /// </summary>
        public virtual bool IsEqual(IHsUser existingobject)
        {
            if (existingobject == null)
                return false;
        
            if (this._ID != existingobject._ID)
                return false;
            if (this._Mobile != existingobject._Mobile)
                return false;
            if (this._CompanyID != existingobject._CompanyID)
                return false;
            if (this._BranchID != existingobject._BranchID)
                return false;
            if (this._RegTimestamp != existingobject._RegTimestamp)
                return false;
            if (this._TermsAccepted != existingobject._TermsAccepted)
                return false;
        
            return true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each cast succeeds for null or a value of exactly that type and throws
        /// InvalidCastException otherwise, so a column of the wrong type stops the parse partway
        /// through.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            _ID = (Guid?)GetRowValue(row, "ID");
            _Mobile = (string)GetRowValue(row, "Mobile");
            _CompanyID = (Guid?)GetRowValue(row, "CompanyID");
            _BranchID = (Guid?)GetRowValue(row, "BranchID");
            _RegTimestamp = (DateTime?)GetRowValue(row, "RegTimestamp");
            _TermsAccepted = (bool?)GetRowValue(row, "TermsAccepted");
        }

        /// <summary>
        /// Fills the item passed in, not this instance, and throws if that item is not an HsUser.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            HsUser obj = (HsUser)item;
            obj._ID = (Guid?)reader.GetField("ID");
            obj._Mobile = (string)reader.GetField("MOBILE");
            obj._CompanyID = (Guid?)reader.GetField("COMPANYID");
            obj._BranchID = (Guid?)reader.GetField("BRANCHID");
            obj._RegTimestamp = (DateTime?)reader.GetField("REGTIMESTAMP");
            obj._TermsAccepted = (bool?)reader.GetField("TERMSACCEPTED");
        }

        /// <summary>
        /// Hooks run before and after the six writes, and the same row object is returned for
        /// chaining.
        /// </summary>
        public override System.Data.DataRow ToRow(System.Data.DataRow row)
        {
            BeforeToRow(row);
            SetRowValue(row, "ID", _ID);
            SetRowValue(row, "Mobile", _Mobile);
            SetRowValue(row, "CompanyID", _CompanyID);
            SetRowValue(row, "BranchID", _BranchID);
            SetRowValue(row, "RegTimestamp", _RegTimestamp);
            SetRowValue(row, "TermsAccepted", _TermsAccepted);
            AfterToRow(row);
            return row;
        }

        /// <summary>
        /// Replaces DataParams on each call, so any values set earlier are lost. SourceColumn links
        /// each parameter to its DataRow column.
        /// </summary>
        public override void BuildDataParams()
        {
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "ID";
            this.DataParams.Add("@ID", param);
            param = SqlFactory.CreateParam("@Mobile", SqlDbType.NVarChar);
            param.SourceColumn = "Mobile";
            this.DataParams.Add("@Mobile", param);
            param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "CompanyID";
            this.DataParams.Add("@CompanyID", param);
            param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "BranchID";
            this.DataParams.Add("@BranchID", param);
            param = SqlFactory.CreateParam("@RegTimestamp", SqlDbType.DateTime);
            param.SourceColumn = "RegTimestamp";
            this.DataParams.Add("@RegTimestamp", param);
            param = SqlFactory.CreateParam("@TermsAccepted", SqlDbType.Bit);
            param.SourceColumn = "TermsAccepted";
            this.DataParams.Add("@TermsAccepted", param);
        }

        /// <summary>
        /// Pushes the current property values into the entries keyed by parameter name.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
            SetParameterValue(paramlist, "@Mobile", _Mobile);
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@RegTimestamp", _RegTimestamp);
            SetParameterValue(paramlist, "@TermsAccepted", _TermsAccepted);
        }
        
        /// <summary>
        /// The cast to IHsUser selects the interface overload. Without it this call would bind to
        /// itself and recurse without end.
        /// </summary>
        public virtual void Copy(HsUser existingobject)
        {
            this.InitializeObject(existingobject);
            Copy((IHsUser)existingobject);
        }

        /// <summary>
        /// Because this is typed HsUser, newobj.Copy(this) binds to Copy(HsUser), so the new object
        /// is initialised from this one before its values are copied.
        /// </summary>
        public virtual HsUser Copy()
        {
            HsUser newobj = new HsUser();
            newobj.Copy(this);
            return newobj;
        }


        /// <summary>
        /// Lets a subclass with a parameterless constructor get a copy of its own type. The copy
        /// still goes through Copy(HsUser), so only the HsUser columns are carried over unless T
        /// overrides it.
        /// </summary>
        public virtual T Copy<T>() where T : HsUser, new()
        {
            T newobj = new T();
            newobj.Copy(this);
            return newobj;
        }

        /// <summary>
        /// Builds a new serializer for HsUser on each call.
        /// </summary>
        private System.Xml.Serialization.XmlSerializer GetXmlSerializer() { return new System.Xml.Serialization.XmlSerializer(typeof(HsUser)); }

        /// <summary>
        /// A null argument passes the cast and is ignored by Copy; an object that does not
        /// implement IHsUser throws InvalidCastException.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            Copy((IHsUser)existing);
        }
        /// <summary>
        /// Returns the copy typed as PersistentObject, initialised from this object and then given
        /// its column values.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            HsUser newobj = new HsUser();
            newobj.InitializeObject(this);
            newobj.Copy(this);
            return newobj;
        }
        /// <summary>
        /// A null argument yields false; a non-IHsUser argument throws on the cast.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((IHsUser)copy);
        }
        #endregion
	}
}
