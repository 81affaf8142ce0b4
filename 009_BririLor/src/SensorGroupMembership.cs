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
	[Table("SensorGroupMembership")]
	public class SensorGroupMembership : PersistentTable, ISensorGroupMembership
	{
		#region Field Declaration
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_sensorid;
		protected System.Nullable<System.Guid> _p_sensorgroupid;
		#endregion

		#region Properties

		/// <summary>
		/// 	 - Table: SensorGroupMembership(This Property)ID, Type: UniqueIdentifier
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
		/// 	 - Table: SensorGroupMembership(This Property)SensorID, Type: UniqueIdentifier
		/// </summary>
		[Column("SensorID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@SensorID", SqlDbType.UniqueIdentifier, "SensorID")]
		public virtual System.Nullable<System.Guid> _SensorID
		{
			set
			{
				this.SendPropertyChanging("_SensorID", value);
				this._p_sensorid = value;
				this.SendPropertyChanged("_SensorID");
			}
			get
			{
				return this._p_sensorid;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroupMembership(This Property)SensorGroupID, Type: UniqueIdentifier
		/// </summary>
		[Column("SensorGroupID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@SensorGroupID", SqlDbType.UniqueIdentifier, "SensorGroupID")]
		public virtual System.Nullable<System.Guid> _SensorGroupID
		{
			set
			{
				this.SendPropertyChanging("_SensorGroupID", value);
				this._p_sensorgroupid = value;
				this.SendPropertyChanged("_SensorGroupID");
			}
			get
			{
				return this._p_sensorgroupid;
			}
		}
		#endregion

		#region Overriden Behavioral Methods

		public override string PhysicalTableName { get { return "SensorGroupMembership"; } }
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		protected static string DefaultInsertQuery =
			"Insert into SensorGroupMembership ( ID, SensorID, SensorGroupID) Values ( @ID, @SensorID, @SensorGroupID )";

		protected static string DefaultUpdateSetQuery =
			"ID = @ID, SensorID = @SensorID, SensorGroupID = @SensorGroupID";

		/// <summary>
		/// Assigns the backing fields directly, so unlike Copy no PropertyChanging or
		/// PropertyChanged notifications are raised. A null source leaves this instance unchanged.
		/// </summary>
		protected virtual void InternalCopy(SensorGroupMembership existingobject)
		{
			if (existingobject == null) return;
			//__BEGINCUSTOMCODE InternalCopy__
			_p_id = existingobject._p_id;
			_p_sensorid = existingobject._p_sensorid;
			_p_sensorgroupid = existingobject._p_sensorgroupid;
			//__ENDCUSTOMCODE__
		}

		/// <summary>
		/// Copies through the property setters, so each field raises its change notifications. A
		/// null source is ignored and leaves every field as it was.
		/// </summary>
		public virtual void Copy(ISensorGroupMembership existingobject)
		{
			if (existingobject == null) return;
			//__BEGINCUSTOMCODE Copy__
			_ID = existingobject._ID;
			_SensorID = existingobject._SensorID;
			_SensorGroupID = existingobject._SensorGroupID;
			//__ENDCUSTOMCODE__
		}

		/// <summary>
		/// Nullable comparison is lifted: two nulls count as equal, and null against a value counts
		/// as different. A null argument always returns false.
		/// </summary>
		public virtual bool IsEqual(ISensorGroupMembership existingobject)
		{
			if (existingobject == null) return false;
			//__BEGINCUSTOMCODE IsEqual__
			if (_ID != existingobject._ID) return false;
			if (_SensorID != existingobject._SensorID) return false;
			if (_SensorGroupID != existingobject._SensorGroupID) return false;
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
			// Column names here must match the names ToRow writes ("ID", "SensorID",
			// "SensorGroupID"), so a row produced by ToRow can be read back.
			_SensorID = (System.Nullable<System.Guid>) GetRowValue(row, "SensorID");
			_SensorGroupID = (System.Nullable<System.Guid>) GetRowValue(row, "SensorGroupID");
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
			((SensorGroupMembership) item)._ID = (System.Nullable<System.Guid>) reader.GetField("ID");
			((SensorGroupMembership) item)._SensorID = (System.Nullable<System.Guid>) reader.GetField("SENSORID");
			((SensorGroupMembership) item)._SensorGroupID = (System.Nullable<System.Guid>) reader.GetField("SENSORGROUPID");
			//__ENDCUSTOMCODE__
		}

		/// <summary>
		///  This method is used to save the properties to a datarow.
		/// </summary>
		/// <param name="row">The datarow which contains the property values.</param>
		/// <returns>DataRow : the resulting datarow</returns>
		public override DataRow ToRow(DataRow row)
		{
			// BeforeToRow and AfterToRow bracket the field writes, so any work they do sees the
			// row before and after all three values are set.
			BeforeToRow(row);
			//__BEGINCUSTOMCODE ToRow__
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "SensorID", _SensorID);
			SetRowValue(row, "SensorGroupID", _SensorGroupID);
			//__ENDCUSTOMCODE__
			AfterToRow(row);
			return row;
		}


		/// <summary>
		/// This methods is used to generate the DataParams which will be used in the instance Query prepared statements.
		/// </summary>
		public override void BuildDataParams()
		{
			// Replaces any previous dictionary. The keys must equal the placeholders in
			// DefaultInsertQuery and DefaultUpdateSetQuery, because UpdateDataParameters looks
			// them up by those keys.
			DataParams = new SqlParamDictionary();
			var p0 = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			// SourceColumn ties the parameter to the row column of the same name that ToRow fills.
			p0.SourceColumn = "ID";
			DataParams.Add("@ID", p0);

			var p1 = SqlFactory.CreateParam("@SensorID", SqlDbType.UniqueIdentifier);
			p1.SourceColumn = "SensorID";
			DataParams.Add("@SensorID", p1);

			var p2 = SqlFactory.CreateParam("@SensorGroupID", SqlDbType.UniqueIdentifier);
			p2.SourceColumn = "SensorGroupID";
			DataParams.Add("@SensorGroupID", p2);
		}

		/// <summary>
		/// This methods is used to set the values of the parameters in the DataParams which will be used in the instance Query prepared statements.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			//__BEGINCUSTOMCODE UpdateDataParameters__
			SetParameterValue(paramlist, "@ID", _ID);
			// Keys must match the ones added in BuildDataParams.
			SetParameterValue(paramlist, "@SensorID", _SensorID);
			SetParameterValue(paramlist, "@SensorGroupID", _SensorGroupID);
			//__ENDCUSTOMCODE__
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Runs InitializeObject from the source before the field copy, so the base object state is
		/// taken over as well as the three values.
		/// </summary>
		public virtual void Copy(SensorGroupMembership existingobject)
		{
			InitializeObject(existingobject);
			Copy((ISensorGroupMembership) existingobject);
		}

		/// <summary>
		/// This method is used to create a deep copy of the existing instance of SensorGroupMembership
		/// </summary>
		public virtual SensorGroupMembership Copy()
		{
			var newtable = new SensorGroupMembership();
			// Because this is statically a SensorGroupMembership, overload resolution picks
			// Copy(SensorGroupMembership), not the interface overload, so InitializeObject also
			// runs.
			newtable.Copy(this);
			return newtable;
		}


		/// <summary>
		/// T may be a subclass. Only the members declared here are copied; fields the subclass adds
		/// keep their defaults.
		/// </summary>
		public virtual T Copy<T>() where T : SensorGroupMembership, new()
		{
			var newtable = new T();
			newtable.Copy(this);
			return newtable;
		}

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(SensorGroupMembership));
		}
		
		public override void CopyDataFrom(PersistentObject existing)
		{
			// Throws InvalidCastException if the object does not implement ISensorGroupMembership.
			// A null passes the cast, and Copy then returns without change.
			Copy((ISensorGroupMembership) existing);
		}

		public override PersistentObject GetCopy()
		{
			var copy = new SensorGroupMembership();
			// InitializeObject runs here and again inside Copy(SensorGroupMembership), since
			// copy.Copy(this) resolves to that overload.
			copy.InitializeObject(this);
		  copy.Copy(this);
			return copy;
		}

		public override bool IsEqual(PersistentObject copy)
		{
			// Any other PersistentObject type throws InvalidCastException rather than returning
			// false. A null argument returns false.
			return IsEqual((ISensorGroupMembership) copy);
		}

		#endregion

    #region Enums

    /// <summary>
    /// Ordinals follow the column order of DefaultInsertQuery and BuildDataParams (ID=0,
    /// SensorID=1, SensorGroupID=2). Keep them aligned when adding a column.
    /// </summary>
    public enum Fields
		{
			_ID = 0,
			_SensorID = 1,
			_SensorGroupID = 2,
		};

		#endregion
	}
}
