using System;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	///		This class is used to provide a strongly-typed persistable class.
	/// </summary>
	[Serializable]
	[Table("SensorGroup")]
	public class SensorGroup : PersistentTable, ISensorGroup
	{
		#region Field Declaration
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_companyid;
		protected System.Nullable<System.Guid> _p_branchid;
		protected string _p_name;
		protected System.Nullable<bool> _p_doorgroup;
		#endregion

		#region Properties

		/// <summary>
		/// 	 - Table: SensorGroup(This Property)ID, Type: UniqueIdentifier
		/// </summary>
		[Column("ID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID
		{
			set
			{
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				this.SendPropertyChanged("_ID");
			}
			get
			{
				return this._p_id;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroup(This Property)CompanyID, Type: UniqueIdentifier
		/// </summary>
		[Column("CompanyID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			set
			{
				this.SendPropertyChanging("_CompanyID", value);
				this._p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
			get
			{
				return this._p_companyid;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroup(This Property)BranchID, Type: UniqueIdentifier
		/// </summary>
		[Column("BranchID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual System.Nullable<System.Guid> _BranchID
		{
			set
			{
				this.SendPropertyChanging("_BranchID", value);
				this._p_branchid = value;
				this.SendPropertyChanged("_BranchID");
			}
			get
			{
				return this._p_branchid;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroup(This Property)Name, Type: NVarChar
		/// </summary>
		[Column("Name", typeof(string), 50)]
		[Parameter("@Name", SqlDbType.NVarChar, 50, "Name")]
		public virtual string _Name
		{
			set
			{
				this.SendPropertyChanging("_Name", value);
				this._p_name = value;
				this.SendPropertyChanged("_Name");
			}
			get
			{
				return this._p_name;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroup(This Property)DoorGroup, Type: Bit
		/// </summary>
		[Column("DoorGroup", typeof(System.Nullable<bool>), false)]
		[Parameter("@DoorGroup", SqlDbType.Bit, "DoorGroup")]
		public virtual System.Nullable<bool> _DoorGroup
		{
			set
			{
				this.SendPropertyChanging("_DoorGroup", value);
				this._p_doorgroup = value;
				this.SendPropertyChanged("_DoorGroup");
			}
			get
			{
				return this._p_doorgroup;
			}
		}
		#endregion

		#region Overriden Behavioral Methods

		public override string PhysicalTableName { get { return "SensorGroup"; } }
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		protected static string DefaultInsertQuery =
			"Insert into SensorGroup ( ID, CompanyID, BranchID, Name, DoorGroup) Values ( @ID, @CompanyID, @BranchID, @Name, @DoorGroup )";

		protected static string DefaultUpdateSetQuery =
			"ID = @ID, CompanyID = @CompanyID, BranchID = @BranchID, Name = @Name, DoorGroup = @DoorGroup";

		/// <summary>
		/// Writes the backing fields directly, so unlike Copy no change notifications fire. A null
		/// source leaves this instance untouched.
		/// </summary>
		protected virtual void InternalCopy(SensorGroup existingobject)
		{
			if (existingobject == null) return;
			//__BEGINCUSTOMCODE InternalCopy__
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_branchid = existingobject._p_branchid;
			_p_name = existingobject._p_name;
			_p_doorgroup = existingobject._p_doorgroup;
			//__ENDCUSTOMCODE__
		}

		/// <summary>
		/// Uses the setters, so each of the five fields raises PropertyChanging and
		/// PropertyChanged. A null source is ignored.
		/// </summary>
		public virtual void Copy(ISensorGroup existingobject)
		{
			if (existingobject == null) return;
			//__BEGINCUSTOMCODE Copy__
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_BranchID = existingobject._BranchID;
			_Name = existingobject._Name;
			_DoorGroup = existingobject._DoorGroup;
			//__ENDCUSTOMCODE__
		}

		/// <summary>
		/// Nullable fields compare as lifted values, so null equals null, and a null DoorGroup
		/// differs from false.
		/// </summary>
		public virtual bool IsEqual(ISensorGroup existingobject)
		{
			if (existingobject == null) return false;
			//__BEGINCUSTOMCODE IsEqual__
			if (_ID != existingobject._ID) return false;
			if (_CompanyID != existingobject._CompanyID) return false;
			if (_BranchID != existingobject._BranchID) return false;
			// String != compares by value with ordinal, case-sensitive rules: "Door" and "door"
			// differ, and null differs from "".
			if (_Name != existingobject._Name) return false;
			if (_DoorGroup != existingobject._DoorGroup) return false;
			//__ENDCUSTOMCODE__
			return true;
		}

		/// <summary>
		///  This method is used to load the properties from a datarow.
		/// </summary>
		/// <param name="row">The datarow which contains the property values.</param>
		public override void ParseRow(DataRow row)
		{
			//__BEGINCUSTOMCODE ParseRow__
			_ID = (System.Nullable<System.Guid>) GetRowValue(row, "ID");
			_CompanyID = (System.Nullable<System.Guid>) GetRowValue(row, "CompanyID");
			_BranchID = (System.Nullable<System.Guid>) GetRowValue(row, "BranchID");
			// Column names must match those written by ToRow so that a round trip through a
			// DataRow preserves all five values.
			_Name = (string) GetRowValue(row, "Name");
			_DoorGroup = (System.Nullable<bool>) GetRowValue(row, "DoorGroup");
			//__ENDCUSTOMCODE__
		}
		
		/// <summary>
		///  This method is used to load the properties from a Reader.
		/// </summary>
		/// <param name="item">The object which values are loaded from the reader.</param>
		/// <param name="reader">The SQLReader which contains the property values.</param>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			//__BEGINCUSTOMCODE ReadReader__
			((SensorGroup) item)._ID = (System.Nullable<System.Guid>) reader.GetField("ID");
			((SensorGroup) item)._CompanyID = (System.Nullable<System.Guid>) reader.GetField("COMPANYID");
			((SensorGroup) item)._BranchID = (System.Nullable<System.Guid>) reader.GetField("BRANCHID");
			((SensorGroup) item)._Name = (string) reader.GetField("NAME");
			((SensorGroup) item)._DoorGroup = (System.Nullable<bool>) reader.GetField("DOORGROUP");
			//__ENDCUSTOMCODE__
		}

		/// <summary>
		///  This method is used to save the properties to a datarow.
		/// </summary>
		/// <param name="row">The datarow which contains the property values.</param>
		/// <returns>DataRow : the resulting datarow</returns>
		public override DataRow ToRow(DataRow row)
		{
			// The hooks run before and after the five SetRowValue calls, so they see the row
			// unchanged and then fully filled.
			BeforeToRow(row);
			//__BEGINCUSTOMCODE ToRow__
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "BranchID", _BranchID);
			SetRowValue(row, "Name", _Name);
			SetRowValue(row, "DoorGroup", _DoorGroup);
			//__ENDCUSTOMCODE__
			AfterToRow(row);
			return row;
		}


		/// <summary>
		/// This methods is used to generate the DataParams which will be used in the instance Query prepared statements.
		/// </summary>
		public override void BuildDataParams()
		{
			// Replaces any previous dictionary. Keys must equal the placeholders in
			// DefaultInsertQuery and DefaultUpdateSetQuery, which UpdateDataParameters looks up by
			// name.
			DataParams = new SqlParamDictionary();
			var p0 = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			p0.SourceColumn = "ID";
			DataParams.Add("@ID", p0);

			var p1 = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			p1.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", p1);

			var p2 = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			p2.SourceColumn = "BranchID";
			DataParams.Add("@BranchID", p2);

			// Created without the size of 50 that the Parameter attribute on _Name declares.
			var p3 = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			p3.SourceColumn = "Name";
			DataParams.Add("@Name", p3);

			var p4 = SqlFactory.CreateParam("@DoorGroup", SqlDbType.Bit);
			p4.SourceColumn = "DoorGroup";
			DataParams.Add("@DoorGroup", p4);
		}

		/// <summary>
		/// This methods is used to set the values of the parameters in the DataParams which will be used in the instance Query prepared statements.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			//__BEGINCUSTOMCODE UpdateDataParameters__
			SetParameterValue(paramlist, "@ID", _ID);
			// Keys must match those added in BuildDataParams.
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@BranchID", _BranchID);
			SetParameterValue(paramlist, "@Name", _Name);
			SetParameterValue(paramlist, "@DoorGroup", _DoorGroup);
			//__ENDCUSTOMCODE__
		}

		#endregion

		#region Public Methods

		public virtual void Copy(SensorGroup existingobject)
		{
			// Takes over the base object state from the source first, then the five field values
			// through the setters.
			InitializeObject(existingobject);
			Copy((ISensorGroup) existingobject);
		}

		/// <summary>
		/// This method is used to create a deep copy of the existing instance of SensorGroup
		/// </summary>
		public virtual SensorGroup Copy()
		{
			var newtable = new SensorGroup();
			// Overload resolution picks Copy(SensorGroup), since this is statically a SensorGroup,
			// so InitializeObject also runs.
			newtable.Copy(this);
			return newtable;
		}


		/// <summary>
		/// T may derive from SensorGroup. Only the five fields declared here are copied; members
		/// the subclass adds keep their defaults.
		/// </summary>
		public virtual T Copy<T>() where T : SensorGroup, new()
		{
			var newtable = new T();
			newtable.Copy(this);
			return newtable;
		}

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(SensorGroup));
		}
		
		public override void CopyDataFrom(PersistentObject existing)
		{
			// Throws InvalidCastException for an object not implementing ISensorGroup. A null
			// passes the cast, and Copy then does nothing.
			Copy((ISensorGroup) existing);
		}

		public override PersistentObject GetCopy()
		{
			var copy = new SensorGroup();
			copy.InitializeObject(this);
		  // copy.Copy(this) resolves to Copy(SensorGroup), which calls InitializeObject again
		  // after the call above.
		  copy.Copy(this);
			return copy;
		}

		public override bool IsEqual(PersistentObject copy)
		{
			// A PersistentObject of another type throws InvalidCastException instead of returning
			// false. A null argument returns false.
			return IsEqual((ISensorGroup) copy);
		}

		#endregion

    #region Enums

    /// <summary>
    /// Ordinals follow the column order of DefaultInsertQuery and BuildDataParams, from ID=0 to
    /// DoorGroup=4. Keep them aligned when changing columns.
    /// </summary>
    public enum Fields
		{
			_ID = 0,
			_CompanyID = 1,
			_BranchID = 2,
			_Name = 3,
			_DoorGroup = 4,
		};

		#endregion
	}
}
