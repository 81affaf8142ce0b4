/*
 * Maps one row of the TeachMe table, with nine columns, onto typed nullable properties. Each
 * property setter raises change notifications through the PersistentTable base. Values come in
 * from a DataRow through ParseRow or from a reader through ReadReader, and go out through ToRow or
 * into SQL parameters. BuildDataParams creates the parameter set keyed by the same @names that
 * DefaultInsertQuery and DefaultUpdateSetQuery use, and UpdateDataParameters fills those
 * parameters with the current values. The copy and compare methods move or check all nine values
 * at once, either through the setters or directly on the backing fields.
 */
#pragma warning disable 1591

namespace BririLor
{
	using System;
	
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.Data;
	using System.Data.Common;
	using System.Data.SqlClient;

	using PersistentLib;

	/// <summary>
	/// The table name here, the string PhysicalTableName returns and the table named in
	/// DefaultInsertQuery must stay the same, so renaming the table means changing all three.
	/// </summary>
	[TableAttribute("TeachMe")]
	[System.SerializableAttribute()]
	public class TeachMe : PersistentTable, ITeachMe
	{
		#region Member Variables
		/// <summary>
		/// Each field backs one property below; InternalCopy reads and writes these fields
		/// directly, so it skips the notifications that the setters raise.
		/// </summary>
		protected Guid? _p_id;
		protected Guid? _p_companyid;
		protected String _p_name;
		protected String _p_description;
		protected Byte? _p_type;
		protected Boolean? _p_identifyuser;
		protected Boolean? _p_askforack;
		protected Guid? _p_templateid;
		protected Guid? _p_appid;
		#endregion
		#region Properties
		[ColumnAttribute("ID", typeof(Guid?), false)]
		[ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get { return this._p_id; }
			// SendPropertyChanging receives the incoming value while the field still holds the old
			// one, and SendPropertyChanged fires only after the store; every setter in this class
			// follows this order.
			set
			{
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		[ColumnAttribute("CompanyID", typeof(Guid?), false)]
		[ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Guid? _CompanyID
		{
			get { return this._p_companyid; }
			set
			{
				this.SendPropertyChanging("_CompanyID", value);
				this._p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		/// <summary>
		/// The length of 50 appears in both the column and the parameter attribute, and the two
		/// must be kept equal; Description does the same with 200.
		/// </summary>
		[ColumnAttribute("Name", typeof(String), 50)]
		[ParameterAttribute("@Name", SqlDbType.NVarChar, 50, "Name")]
		public virtual String _Name
		{
			get { return this._p_name; }
			set
			{
				this.SendPropertyChanging("_Name", value);
				this._p_name = value;
				SendPropertyChanged("_Name");
			}
		}

		[ColumnAttribute("Description", typeof(String), 200)]
		[ParameterAttribute("@Description", SqlDbType.NVarChar, 200, "Description")]
		public virtual String _Description
		{
			get { return this._p_description; }
			set
			{
				this.SendPropertyChanging("_Description", value);
				this._p_description = value;
				SendPropertyChanged("_Description");
			}
		}

		[ColumnAttribute("Type", typeof(Byte?), false)]
		[ParameterAttribute("@Type", SqlDbType.TinyInt, "Type")]
		public virtual Byte? _Type
		{
			get { return this._p_type; }
			set
			{
				// The byte is widened to int? only for the changing notification, so a new value
				// of 7 is reported as the int 7 while the field keeps Byte?; null stays null.
				this.SendPropertyChanging("_Type", (int?)value);
				this._p_type = value;
				SendPropertyChanged("_Type");
			}
		}

		[ColumnAttribute("IdentifyUser", typeof(Boolean?), false)]
		[ParameterAttribute("@IdentifyUser", SqlDbType.Bit, "IdentifyUser")]
		public virtual Boolean? _IdentifyUser
		{
			get { return this._p_identifyuser; }
			set
			{
				this.SendPropertyChanging("_IdentifyUser", value);
				this._p_identifyuser = value;
				SendPropertyChanged("_IdentifyUser");
			}
		}

		[ColumnAttribute("AskForAck", typeof(Boolean?), false)]
		[ParameterAttribute("@AskForAck", SqlDbType.Bit, "AskForAck")]
		public virtual Boolean? _AskForAck
		{
			get { return this._p_askforack; }
			set
			{
				this.SendPropertyChanging("_AskForAck", value);
				this._p_askforack = value;
				SendPropertyChanged("_AskForAck");
			}
		}

		[ColumnAttribute("TemplateID", typeof(Guid?), false)]
		[ParameterAttribute("@TemplateID", SqlDbType.UniqueIdentifier, "TemplateID")]
		public virtual Guid? _TemplateID
		{
			get { return this._p_templateid; }
			set
			{
				this.SendPropertyChanging("_TemplateID", value);
				this._p_templateid = value;
				SendPropertyChanged("_TemplateID");
			}
		}

		[ColumnAttribute("AppID", typeof(Guid?), false)]
		[ParameterAttribute("@AppID", SqlDbType.UniqueIdentifier, "AppID")]
		public virtual Guid? _AppID
		{
			get { return this._p_appid; }
			set
			{
				this.SendPropertyChanging("_AppID", value);
				this._p_appid = value;
				SendPropertyChanged("_AppID");
			}
		}

		#endregion
		#region Quickhand Properties to props
		public override string PhysicalTableName
		{
			get
			{
                return "TeachMe";
			}
		}

		/// <summary>
		/// This property and UpdateCommandSetText hand the base class the static query strings
		/// declared near the end of this class.
		/// </summary>
		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}

		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}

		#endregion
		#region Copy Methods
        /// <summary>
        /// Assigns the backing fields directly, so no changing or changed notification fires; a
        /// null source returns early and leaves this object untouched.
        /// </summary>
        protected virtual void InternalCopy(TeachMe existingobject)
        {
            if (existingobject == null) return;

                this._p_id = existingobject._p_id;
                this._p_companyid = existingobject._p_companyid;
                this._p_name = existingobject._p_name;
                this._p_description = existingobject._p_description;
                this._p_type = existingobject._p_type;
                this._p_identifyuser = existingobject._p_identifyuser;
                this._p_askforack = existingobject._p_askforack;
                this._p_templateid = existingobject._p_templateid;
                this._p_appid = existingobject._p_appid;
        }

		/// <summary>
		/// Goes through the setters, so each of the nine fields raises a changing and changed pair,
		/// even when the value does not change; a null source does nothing.
		/// </summary>
		public virtual void Copy(ITeachMe existingobject)
		{
			if (existingobject == null) return;

			this._ID = existingobject._ID;
			this._CompanyID = existingobject._CompanyID;
			this._Name = existingobject._Name;
			this._Description = existingobject._Description;
			this._Type = existingobject._Type;
			this._IdentifyUser = existingobject._IdentifyUser;
			this._AskForAck = existingobject._AskForAck;
			this._TemplateID = existingobject._TemplateID;
			this._AppID = existingobject._AppID;
		}

		/// <summary>
		/// Compare Contents to another object of a similar type.  Does not compare pending properties
		/// </summary>
		/// <param name="existingobject"></param>
		/// <returns></returns>
		public virtual bool IsEqual(ITeachMe existingobject)
		{

			// With nullable ==, two nulls are equal and a null against a value is unequal; strings
			// compare by value and case, so "A" and "a" differ; the first mismatch returns false
			// at once.
			if (existingobject == null) return false;
			if (!(this._ID == existingobject._ID)) return false;
			if (!(this._CompanyID == existingobject._CompanyID)) return false;
			if (!(this._Name == existingobject._Name)) return false;
			if (!(this._Description == existingobject._Description)) return false;
			if (!(this._Type == existingobject._Type)) return false;
			if (!(this._IdentifyUser == existingobject._IdentifyUser)) return false;
			if (!(this._AskForAck == existingobject._AskForAck)) return false;
			if (!(this._TemplateID == existingobject._TemplateID)) return false;
			if (!(this._AppID == existingobject._AppID)) return false;
			return true;
		}

		#endregion

		#region Parse Methods
		/// <summary>
		/// Parse a dataset row result into the object.  ToList should have already been called on the dataset
		/// </summary>
		/// <param name="row"></param>
		public override void ParseRow(DataRow row)
		{
			// Each cast unboxes whatever GetRowValue returns, so the column types must match: a
			// Type column that holds an int rather than a byte would throw InvalidCastException at
			// the Byte? cast. Every assignment goes through a setter and raises notifications.
			this._ID = (Guid?)GetRowValue(row, "ID");
			this._CompanyID = (Guid?)GetRowValue(row, "CompanyID");
			this._Name = (String)GetRowValue(row, "Name");
			this._Description = (String)GetRowValue(row, "Description");
			this._Type = (Byte?)GetRowValue(row, "Type");
			this._IdentifyUser = (Boolean?)GetRowValue(row, "IdentifyUser");
			this._AskForAck = (Boolean?)GetRowValue(row, "AskForAck");
			this._TemplateID = (Guid?)GetRowValue(row, "TemplateID");
			this._AppID = (Guid?)GetRowValue(row, "AppID");
		}

		/// <summary>
		/// Load a SQL result set into the object.  MoveToFirstRow should have already been called on the reader
		/// </summary>
		/// <param name="item">Record(this) to be loaded</param>
		/// <param name="reader">Reader used as the input for loading the object</param>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((TeachMe)item)._ID = (Guid?)reader.GetField("ID");
			((TeachMe)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
			((TeachMe)item)._Name = (String)reader.GetField("NAME");
			((TeachMe)item)._Description = (String)reader.GetField("DESCRIPTION");
			((TeachMe)item)._Type = (Byte?)reader.GetField("TYPE");
			((TeachMe)item)._IdentifyUser = (Boolean?)reader.GetField("IDENTIFYUSER");
			((TeachMe)item)._AskForAck = (Boolean?)reader.GetField("ASKFORACK");
			((TeachMe)item)._TemplateID = (Guid?)reader.GetField("TEMPLATEID");
			((TeachMe)item)._AppID = (Guid?)reader.GetField("APPID");
		}

		/// <summary>
		///Convert the current record into a Row that can be used with inline queries
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public override System.Data.DataRow ToRow(DataRow row)
		{
			// BeforeToRow runs before any column is written and AfterToRow runs after all nine,
			// and the same row instance is filled and returned.
			this.BeforeToRow(row);

			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "Name", _Name);
			SetRowValue(row, "Description", _Description);
			SetRowValue(row, "Type", _Type);
			SetRowValue(row, "IdentifyUser", _IdentifyUser);
			SetRowValue(row, "AskForAck", _AskForAck);
			SetRowValue(row, "TemplateID", _TemplateID);
			SetRowValue(row, "AppID", _AppID);

			this.AfterToRow(row);

			return row;
		}
		#endregion

		#region Data Methods
		public override void BuildDataParams()
		{
			// Each call replaces DataParams with a new dictionary, dropping earlier parameters and
			// their values; the keys include the @ so that UpdateDataParameters and the query
			// strings can refer to them.
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter param;

				// SourceColumn links each parameter to the DataRow column of the same name that
				// ParseRow and ToRow use.
				param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "ID";
				DataParams.Add("@ID", param);

				param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "CompanyID";
				DataParams.Add("@CompanyID", param);

				param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
				param.SourceColumn = "Name";
				DataParams.Add("@Name", param);

				param = SqlFactory.CreateParam("@Description", SqlDbType.NVarChar);
				param.SourceColumn = "Description";
				DataParams.Add("@Description", param);

				param = SqlFactory.CreateParam("@Type", SqlDbType.TinyInt);
				param.SourceColumn = "Type";
				DataParams.Add("@Type", param);

				param = SqlFactory.CreateParam("@IdentifyUser", SqlDbType.Bit);
				param.SourceColumn = "IdentifyUser";
				DataParams.Add("@IdentifyUser", param);

				param = SqlFactory.CreateParam("@AskForAck", SqlDbType.Bit);
				param.SourceColumn = "AskForAck";
				DataParams.Add("@AskForAck", param);

				param = SqlFactory.CreateParam("@TemplateID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "TemplateID";
				DataParams.Add("@TemplateID", param);

				param = SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
				param.SourceColumn = "AppID";
				DataParams.Add("@AppID", param);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Writes the current values into the given list by key; each key must match one that
			// BuildDataParams registers.
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@Name", _Name);
			SetParameterValue(paramlist, "@Description", _Description);
			SetParameterValue(paramlist, "@Type", _Type);
			SetParameterValue(paramlist, "@IdentifyUser", _IdentifyUser);
			SetParameterValue(paramlist, "@AskForAck", _AskForAck);
			SetParameterValue(paramlist, "@TemplateID", _TemplateID);
			SetParameterValue(paramlist, "@AppID", _AppID);
		}

		#endregion
		#region Querys
		protected static string DefaultInsertQuery = @"Insert into TeachMe ( ID, CompanyID, Name, Description, Type, IdentifyUser, AskForAck, TemplateID, AppID) Values ( @ID, @CompanyID, @Name, @Description, @Type, @IdentifyUser, @AskForAck, @TemplateID, @AppID )";

		/// <summary>
		/// Holds only the SET assignments, with no table name or WHERE clause; ID is among them, so
		/// an update also reassigns ID.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"ID = @ID, CompanyID = @CompanyID, Name = @Name, Description = @Description, Type = @Type, IdentifyUser = @IdentifyUser, AskForAck = @AskForAck, TemplateID = @TemplateID, AppID = @AppID";
		#endregion
		#region FieldNameConstants
        /// <summary>
        /// Member names mirror the property names in column order, so their ordinal values run from
        /// _ID = 0 to _AppID = 8.
        /// </summary>
        public enum Fields
        {
			_ID,
			_CompanyID,
			_Name,
			_Description,
			_Type,
			_IdentifyUser,
			_AskForAck,
			_TemplateID,
			_AppID
        }
		#endregion
		#region Public Convienence function
		public virtual void Copy(TeachMe existingobject)
		{
			// InitializeObject runs before the values are copied. The cast picks the ITeachMe
			// overload; without it, overload resolution would choose this same method and recurse
			// without end.
			this.InitializeObject(existingobject);
			this.Copy((ITeachMe)existingobject);
		}

		public virtual TeachMe Copy()
		{
			// result.Copy(this) binds to Copy(TeachMe) because this is statically a TeachMe, so
			// the clone is initialized from this object before the nine values are copied.
			TeachMe result = new TeachMe();
			result.Copy(this);
			return result;
		}

		public virtual T Copy<T>() where T : TeachMe, new()
		{
			// T receives only the TeachMe values; members added by a subclass keep whatever new
			// T() gave them.
			T result = new T();
			result.Copy(this);
			return result;
		}
		#endregion
		#region serialize
		private XmlSerializer GetXmlSerializer()
		{
			// Builds a new serializer for TeachMe on each call.
			return new XmlSerializer(typeof (TeachMe));
		}
		#endregion
		#region IPersistentInterface Implementation
		public override void CopyDataFrom(PersistentObject existing)
		{
			// The cast throws InvalidCastException for an object that does not implement ITeachMe;
			// unlike GetCopy, this path never calls InitializeObject.
			this.Copy((ITeachMe)existing);
		}

		public override PersistentObject GetCopy()
		{
			TeachMe result = new TeachMe();
			// InitializeObject runs before Copy, so the clone carries this object's base-level
			// state as well as its nine column values.
			result.InitializeObject( this);
			result.Copy(this);
			return result;
		}

		public override bool IsEqual(PersistentObject copy)
		{
			// A null argument casts to null, and IsEqual then returns false; an argument that does
			// not implement ITeachMe throws InvalidCastException.
			return this.IsEqual((ITeachMe)copy);
		}

		#endregion

	}
}
#pragma warning restore 1591
