using System;
using System.Data;
using System.Linq;
using System.Reflection;
using PersistentLib;
using System.Xml;
using System.Xml.Serialization;

namespace BririLor
{
	//=================================================================================================================
	//  This class represents the object graph for the RepEmail persistent object.
	//=================================================================================================================

	[Table("RepEmail")]
	[Serializable]
	public class RepEmail : PersistentTable, IRepEmail
	{
		/// <summary>
		/// Every column is nullable in memory even though the Column attributes mark them false; a
		/// null reaching the database depends on the table definition.
		/// </summary>
		protected System.Guid? _p_id;
		protected int? _p_type;
		/// <summary>
		/// Description maps to NVarChar(500); this class does not truncate or reject longer text
		/// before it is sent.
		/// </summary>
		protected string _p_description;
		protected bool? _p_disabled;
		protected System.Guid? _p_companyid;
		protected int? _p_statusrecipientid;


		//------------------------------------------------------------------------
		// Property accessors for  RepEmail table
		//------------------------------------------------------------------------

		//--------------------------------------------------------------
		//  Gets or sets the ID property.
		//--------------------------------------------------------------
		[Column("ID", typeof(System.Guid?), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Guid? _ID
		{
			get
			{
				return _p_id;
			}
			
			set
			{
				// Changing is raised before the assignment and changed after it, matching every
				// other setter in this class.
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}              
					
		//--------------------------------------------------------------
		//  Gets or sets the Type property.
		//--------------------------------------------------------------
		[Column("Type", typeof(int?), false)]
		[Parameter("@Type", SqlDbType.Int, "Type")]
		public virtual int? _Type
		{
			get
			{
				return _p_type;
			}
			
			set
			{
				this.SendPropertyChanging("_Type", value);
				_p_type = value;
				this.SendPropertyChanged("_Type");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the Description property.
		//--------------------------------------------------------------
		[Column("Description", typeof(string), 500)]
		[Parameter("@Description", SqlDbType.NVarChar, 500, "Description")]
		public virtual string _Description
		{
			get
			{
				return _p_description;
			}
			
			set
			{
				this.SendPropertyChanging("_Description", value);
				_p_description = value;
				this.SendPropertyChanged("_Description");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the Disabled property.
		//--------------------------------------------------------------
		[Column("Disabled", typeof(bool?), false)]
		[Parameter("@Disabled", SqlDbType.Bit, "Disabled")]
		public virtual bool? _Disabled
		{
			get
			{
				return _p_disabled;
			}
			
			set
			{
				this.SendPropertyChanging("_Disabled", value);
				_p_disabled = value;
				this.SendPropertyChanged("_Disabled");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the CompanyID property.
		//--------------------------------------------------------------
		[Column("CompanyID", typeof(System.Guid?), false)]
		[Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Guid? _CompanyID
		{
			get
			{
				return _p_companyid;
			}
			
			set
			{
				this.SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
		}
				
		//--------------------------------------------------------------
		//  Gets or sets the StatusRecipientID property.
		//--------------------------------------------------------------
		[Column("StatusRecipientID", typeof(int?), false)]
		[Parameter("@StatusRecipientID", SqlDbType.Int, "StatusRecipientID")]
		public virtual int? _StatusRecipientID
		{
			get
			{
				return _p_statusrecipientid;
			}
			
			set
			{
				this.SendPropertyChanging("_StatusRecipientID", value);
				_p_statusrecipientid = value;
				this.SendPropertyChanged("_StatusRecipientID");
			}
		}



		//================================================================================================================
		//	Methods of PersistentObject we overrideconcerning the data source table/view.
		//================================================================================================================
		//----------------------------------------------------------------
		// Override that returns the table name for the SQL object.
		//----------------------------------------------------------------
		public override string PhysicalTableName
		{
			get
			{
				// The table name is hard-coded and must match both the Table attribute and the
				// name used in the insert text below.
				return "RepEmail";
			}
		}
				
		//----------------------------------------------------------------
		// Extra SQL insert columns and values we have to publish.
		//----------------------------------------------------------------
		protected static string DefaultInsertQuery = "Insert into RepEmail ( ID, Type, Description, Disabled, CompanyID, StatusRecipientID) Values ( @ID, @Type, @Description, @Disabled, @CompanyID, @StatusRecipientID )";	
		public override string InsertCommandText
		{
			get
			{
				return RepEmail.DefaultInsertQuery;
			}
		}

		//----------------------------------------------------------------
		// Extra SQL update  desired.
		//----------------------------------------------------------------
		protected static string DefaultUpdateSetQuery = "ID = @ID, Type = @Type, Description = @Description, Disabled = @Disabled, CompanyID = @CompanyID, StatusRecipientID = @StatusRecipientID";	
		public override string UpdateCommandSetText
		{
			get
			{
				return RepEmail.DefaultUpdateSetQuery;
			}
		}

		//------------------------------------------------------------------------
		// Original locally implemented methods.
		//------------------------------------------------------------------------
		protected virtual void InternalCopy(RepEmail existingobject)
		{
			// A null source leaves this record unchanged.
			if (existingobject == null)
				return;

			// Fields are assigned without firing change notifications, unlike the public Copy.
			_p_id = existingobject._p_id;
			_p_type = existingobject._p_type;
			_p_description = existingobject._p_description;
			_p_disabled = existingobject._p_disabled;
			_p_companyid = existingobject._p_companyid;
			_p_statusrecipientid = existingobject._p_statusrecipientid;
		}

		//--------------------------------------------------------------------------------
		//  Routine to copy all properties from the passed object to this one.
		//--------------------------------------------------------------------------------
		public virtual void Copy(IRepEmail existingobject)
		{
			if (existingobject == null)
				return;
			
			// Each assignment raises property-change notices through the setters, so a copy marks
			// every field as changed.
			this._ID = existingobject._ID;
			this._Type = existingobject._Type;
			this._Description = existingobject._Description;
			this._Disabled = existingobject._Disabled;
			this._CompanyID = existingobject._CompanyID;
			this._StatusRecipientID = existingobject._StatusRecipientID;
		}
		
		//--------------------------------------------------------------------------------
		// Routine to determine if the input object is equal to this one based on 
		// properties.
		//--------------------------------------------------------------------------------
		public virtual bool IsEqual(IRepEmail existingobject)
		{
			// A null argument always compares as not equal.
			if (existingobject == null)
				return false;
			
			// Nullable comparison treats null on both sides as equal.
			if (this._ID != existingobject._ID)
				return false;
			if (this._Type != existingobject._Type)
				return false;
			if (this._Description != existingobject._Description)
				return false;
			if (this._Disabled != existingobject._Disabled)
				return false;
			if (this._CompanyID != existingobject._CompanyID)
				return false;
			if (this._StatusRecipientID != existingobject._StatusRecipientID)
				return false;

			return true;
		}
		
		
		//--------------------------------------------------------------------------------
		// Routine to initialize all property members from a given DataRow.
		// This is useful for constructing collections/arrays of objects from a dataset.
		//--------------------------------------------------------------------------------
		public override void ParseRow(DataRow row)
		{
			//  Our typical property values
			_ID = (System.Guid?)PersistentObject.GetRowValue(row, "ID");
			// Each cast assumes GetRowValue returns null or a value of exactly that boxed type; a
			// column of another numeric type, such as a bigint for Type, would throw
			// InvalidCastException.
			_Type = (int?)PersistentObject.GetRowValue(row, "Type");
			// Description is not trimmed or length-checked on read.
			_Description = (string)PersistentObject.GetRowValue(row, "Description");
			_Disabled = (bool?)PersistentObject.GetRowValue(row, "Disabled");
			_CompanyID = (System.Guid?)PersistentObject.GetRowValue(row, "CompanyID");
			_StatusRecipientID = (int?)PersistentObject.GetRowValue(row, "StatusRecipientID");
		}

		//--------------------------------------------------------------------------------
		// Routine to initialize all property members from a given ReaderWrapper.
		// This is useful for constructing collections/arrays of objects from a dataset.
		//--------------------------------------------------------------------------------
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			//  Our typical property values
			((RepEmail)item)._ID = (System.Guid?)reader.GetField("ID");
			((RepEmail)item)._Type = (int?)reader.GetField("TYPE");
			((RepEmail)item)._Description = (string)reader.GetField("DESCRIPTION");
			((RepEmail)item)._Disabled = (bool?)reader.GetField("DISABLED");
			((RepEmail)item)._CompanyID = (System.Guid?)reader.GetField("COMPANYID");
			((RepEmail)item)._StatusRecipientID = (int?)reader.GetField("STATUSRECIPIENTID");
		}

		//--------------------------------------------------------------------------------
		// Translates current object properties to a new data row.
		//--------------------------------------------------------------------------------
		public override DataRow ToRow(DataRow row)
		{
			// BeforeToRow runs before any value is written and AfterToRow after all of them, so
			// the base class can prepare and then finish the row around these assignments.
			BeforeToRow(row);

			//  Our typical property values
			PersistentObject.SetRowValue(row, "ID", (System.Guid?)_ID);
			PersistentObject.SetRowValue(row, "Type", (int?)_Type);
			PersistentObject.SetRowValue(row, "Description", (string)_Description);
			PersistentObject.SetRowValue(row, "Disabled", (bool?)_Disabled);
			PersistentObject.SetRowValue(row, "CompanyID", (System.Guid?)_CompanyID);
			PersistentObject.SetRowValue(row, "StatusRecipientID", (int?)_StatusRecipientID);

			AfterToRow(row);

			// The same row passed in is filled and returned; no new row is created here.
			return row;
		}
	
		//-------------------------------------------------------------------------------------
		// Method to build the DataParams for param/column setting to execute SQL commands.
		//-------------------------------------------------------------------------------------
		public override void BuildDataParams()
		{
			// The dictionary is replaced, so any parameters built earlier are dropped.
			DataParams = new SqlParamDictionary();
			IDbDataParameter sqlparam;

			sqlparam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			sqlparam.SourceColumn = "ID";
			DataParams.Add("@ID", sqlparam );
			sqlparam = SqlFactory.CreateParam("@Type", SqlDbType.Int);
			sqlparam.SourceColumn = "Type";
			DataParams.Add("@Type", sqlparam );
			// No size is given for @Description here, unlike the 500 in its Parameter attribute.
			sqlparam = SqlFactory.CreateParam("@Description", SqlDbType.NVarChar);
			sqlparam.SourceColumn = "Description";
			DataParams.Add("@Description", sqlparam );
			sqlparam = SqlFactory.CreateParam("@Disabled", SqlDbType.Bit);
			sqlparam.SourceColumn = "Disabled";
			DataParams.Add("@Disabled", sqlparam );
			sqlparam = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			sqlparam.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", sqlparam );
			sqlparam = SqlFactory.CreateParam("@StatusRecipientID", SqlDbType.Int);
			sqlparam.SourceColumn = "StatusRecipientID";
			DataParams.Add("@StatusRecipientID", sqlparam );
		}
	
		//-------------------------------------------------------------------------------------
		// Method to update the given parameter collection with the current object's values.
		//-------------------------------------------------------------------------------------
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Parameters are looked up by name, so each key here must match one added in
			// BuildDataParams.
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentObject.SetParameterValue(paramlist, "@Type", _Type);
			PersistentObject.SetParameterValue(paramlist, "@Description", _Description);
			PersistentObject.SetParameterValue(paramlist, "@Disabled", _Disabled);
			PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			PersistentObject.SetParameterValue(paramlist, "@StatusRecipientID", _StatusRecipientID);
		}

		//------------------------------------------------------------------------
		// Original methods...
		//------------------------------------------------------------------------
		//-----------------------------------------------------------------------
		//	Copies the object passed to the method into this object (the target).
		//-----------------------------------------------------------------------
		public virtual void Copy(RepEmail existingobject)
		{
			//  Init the persistent object
			InitializeObject(existingobject);

			//  Local copy routine
			Copy((IRepEmail)existingobject);
		}

		//--------------------------------------------------------------
		//	Copies this object into a new object.
		//--------------------------------------------------------------
		public virtual RepEmail Copy()
		{
			RepEmail copy = new RepEmail();
			// This calls the RepEmail overload, so the new object also gets the base persistent
			// state, not only the six fields.
			copy.Copy(this);
			return copy;
		}

		//--------------------------------------------------
		//	Copies the local object into a new object of the given type.
		//--------------------------------------------------
		public virtual T Copy<T>() where T : RepEmail, new()
		{
			T obj = new T();
			// The target type must have a public parameterless constructor; the result carries
			// this object's state but its own subclass fields stay at their defaults.
			obj.Copy(this);
			return obj;
		}
		
		//-----------------------------------------------------------------------------------
		// Routine to return the xml serializer to write this object to xml.
		//-----------------------------------------------------------------------------------
		 private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(RepEmail));
		}

		//-----------------------------------------------------------------------------------		
		//	Copies the given persistent object to this one.
		//-----------------------------------------------------------------------------------
		public override void CopyDataFrom(PersistentObject existing)
		{
			// The cast throws InvalidCastException if the object does not implement IRepEmail, and
			// only the six fields are copied, not base persistent state.
			Copy((IRepEmail)existing);
		}
		
		//-----------------------------------------------------------------------------------
		// This routine returns a copy of this persistent object.
		//-----------------------------------------------------------------------------------
		public override PersistentObject GetCopy()
		{
			RepEmail copy = new RepEmail();
			// Copy(RepEmail) already calls InitializeObject, so base state is initialised twice
			// for this copy.
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		//-----------------------------------------------------------------------------------
		// Standard comparison override to determine if same object.
		//-----------------------------------------------------------------------------------
		public override bool IsEqual(PersistentObject copy)
		{
			// A non-null argument that does not implement IRepEmail throws on the cast instead of
			// returning false.
			return IsEqual((IRepEmail)copy);
		}
		//================================================================================================================
		//	Enumeration of properties that map to table/database fields.
		//================================================================================================================
		public enum Fields
		{
			_ID,
			_Type,
			_Description,
			_Disabled,
			_CompanyID,
			_StatusRecipientID,
		}

		//================================================================================================================
		//	Constructor for RepEmail.
		//================================================================================================================
		public RepEmail()
		{
		}
	}
}
