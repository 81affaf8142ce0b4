/*
 * Maps one row of the SensorSelItem table onto a change-notifying PersistentLib object. The row
 * holds an int ID, an int SensorSelID of the same type as SensorSel's ID, an item Guid and a short
 * type code. Data enters from a DataRow or a reader and leaves through ToRow or through four named
 * SQL parameters. The parameter keys set up in BuildDataParams, filled in UpdateDataParameters and
 * quoted in the insert and update text must all stay identical. Copy, GetCopy and IsEqual work on
 * the same four values, either through the interface or by direct field access.
 */
namespace BririLor
{	
	using System; 
		
	using System.Data;
	using System.Xml.Serialization;
	
	using Newtonsoft.Json;
    using PersistentLib;
	
	using Newtonsoft.Json.Linq;

    [PersistentLib.Table("SensorSelItem")]
	[Serializable]
	public class SensorSelItem : PersistentTable , ISensorSelItem
	{ 
		#region Definition
		#region Fields
		/// <summary>
		/// Numbers the four columns in the same order used by the properties, ParseRow and ToRow.
		/// </summary>
		public enum Fields
		{
			_ID = 0, 
			_SensorSelID = 1, 
			_ItemID = 2, 
			_Type = 3
		} 
		#endregion
		#region	Base Fields
		protected int? _p_id;
		protected int? _p_sensorselid;
		protected Guid? _p_itemid;
		/// <summary>
		/// Stored as short to match SqlDbType.SmallInt, so the type code is limited to -32768
		/// through 32767.
		/// </summary>
		protected short? _p_type;
		#endregion
		#region	Base Properties
		
		/// <summary>
		/// ID#
		/// </summary>
		[PersistentLib.Column("ID", typeof(int?), true)]
		[PersistentLib.Parameter("@ID", SqlDbType.Int, "ID")]
		public virtual int? _ID
		{
			get	{ return _p_id; } 
			// SendPropertyChanging runs before the field is overwritten, so during that call the
			// getter still returns the old value.
			set	{ SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); } 
		}
		/// <summary>
		/// ID of entry in SensorSel
		/// </summary>
		[PersistentLib.Column("SensorSelID", typeof(int?), false)]
		[PersistentLib.Parameter("@SensorSelID", SqlDbType.Int, "SensorSelID")]
		public virtual int? _SensorSelID
		{
			get	{ return _p_sensorselid; } 
			set	{ SendPropertyChanging("_SensorSelID", value); _p_sensorselid = value; SendPropertyChanged("_SensorSelID"); } 
		}
		[PersistentLib.Column("ItemID", typeof(Guid?), false)]
		[PersistentLib.Parameter("@ItemID", SqlDbType.UniqueIdentifier, "ItemID")]
		public virtual Guid? _ItemID
		{
			get	{ return _p_itemid; } 
			set	{ SendPropertyChanging("_ItemID", value); _p_itemid = value; SendPropertyChanged("_ItemID"); } 
		}
		[PersistentLib.Column("Type", typeof(short?), false)]
		[PersistentLib.Parameter("@Type", SqlDbType.SmallInt, "Type")]
		public virtual short? _Type
		{
			get	{ return _p_type; } 
			set	{ SendPropertyChanging("_Type", value); _p_type = value; SendPropertyChanged("_Type"); } 
		}
		#endregion
		#endregion
		#region Initialization
        public override string PhysicalTableName { get { return "SensorSelItem"; } }			
        public override string InsertCommandText { get { return DefaultInsertQuery; } }
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
		/// <summary>
		/// Field-level copy that skips the setters, so listeners are not told about the change; a
		/// null source is a no-op.
		/// </summary>
		protected virtual void InternalCopy(SensorSelItem existingobject)
		{		
			if(null==existingobject) return;
			
			_p_id			= existingobject._p_id;
			_p_sensorselid			= existingobject._p_sensorselid;
			_p_itemid			= existingobject._p_itemid;
			_p_type			= existingobject._p_type;
		}
		
        public virtual void Copy(ISensorSelItem existingobject)
		{		
			if(null==existingobject) return;

			_ID			= existingobject._ID;
			_SensorSelID			= existingobject._SensorSelID;
			_ItemID			= existingobject._ItemID;
			_Type			= existingobject._Type;

		}
        /// <summary>
        /// For example, two items that match on ID, SensorSelID and ItemID but have Type 1 and Type
        /// null give false, because a lifted != treats null and 1 as different.
        /// </summary>
        public virtual bool IsEqual(ISensorSelItem existingobject)
        {
            if (null == existingobject) return false;

            if (_ID != existingobject._ID)
                return false;
            if (_SensorSelID != existingobject._SensorSelID)
                return false;
            if (_ItemID != existingobject._ItemID)
                return false;
            if (_Type != existingobject._Type)
                return false;

            return true;
        }

        /// <summary>
        /// Unboxing casts require the exact stored type: a Type column holding a boxed int instead
        /// of a short throws InvalidCastException.
        /// </summary>
        public override void ParseRow(DataRow row)
		{
			_ID	=	(int?)GetRowValue(row, "ID");
			_SensorSelID	=	(int?)GetRowValue(row, "SensorSelID");
			_ItemID	=	(Guid?)GetRowValue(row, "ItemID");
			_Type	=	(short?)GetRowValue(row, "Type");
		}
		/// <summary>
		/// Fills the item argument rather than this instance, reading fields by the upper-case
		/// names shown here.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((SensorSelItem)item)._ID	=	(int?)reader.GetField("ID");
			((SensorSelItem)item)._SensorSelID	=	(int?)reader.GetField("SENSORSELID");
			((SensorSelItem)item)._ItemID	=	(Guid?)reader.GetField("ITEMID");
			((SensorSelItem)item)._Type	=	(short?)reader.GetField("TYPE");
		}
		/// <summary>
		/// Writes into the caller's row between the BeforeToRow and AfterToRow hooks and returns
		/// that same row.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "SensorSelID", _SensorSelID);
			SetRowValue(row, "ItemID", _ItemID);
			SetRowValue(row, "Type", _Type);

			AfterToRow(row);
			
			return row;
		}
		/// <summary>
		/// Recreates DataParams on each call, so any earlier parameter objects are dropped from it.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();

			IDbDataParameter paramID = SqlFactory.CreateParam("@ID",SqlDbType.Int);

			paramID.SourceColumn = "ID";
			DataParams.Add("@ID",paramID);

			IDbDataParameter paramSensorSelID = SqlFactory.CreateParam("@SensorSelID",SqlDbType.Int);

			paramSensorSelID.SourceColumn = "SensorSelID";
			DataParams.Add("@SensorSelID",paramSensorSelID);

			IDbDataParameter paramItemID = SqlFactory.CreateParam("@ItemID",SqlDbType.UniqueIdentifier);

			paramItemID.SourceColumn = "ItemID";
			DataParams.Add("@ItemID",paramItemID);

			IDbDataParameter paramType = SqlFactory.CreateParam("@Type",SqlDbType.SmallInt);

			paramType.SourceColumn = "Type";
			DataParams.Add("@Type",paramType);

		}
		/// <summary>
		/// Finds parameters by the keys BuildDataParams registers; renaming a key means changing it
		/// here, there and in the query text.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@SensorSelID", _SensorSelID);
			SetParameterValue(paramlist, "@ItemID", _ItemID);
			SetParameterValue(paramlist, "@Type", _Type);

		}
		#endregion
		
		/// <summary>
		/// ID is absent from both the insert and the SET list, so neither statement writes that
		/// column.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into SensorSelItem ( SensorSelID, ItemID, Type) Values ( @SensorSelID, @ItemID, @Type )";
		protected static string DefaultUpdateSetQuery = "SensorSelID = @SensorSelID, ItemID = @ItemID, Type = @Type";

		#region Method Extensions
		#region Copy
		public virtual void Copy(SensorSelItem existingobject)
		{
			InitializeObject(existingobject);
			Copy((ISensorSelItem)existingobject);
		}
		
		/// <summary>
		/// Calls the Copy(SensorSelItem) overload, so the new instance is initialised from this one
		/// and then gets all four values through its setters.
		/// </summary>
		public virtual SensorSelItem Copy()
		{	
            SensorSelItem newinstance = new SensorSelItem();
			newinstance.Copy(this);
			return newinstance;
		}
		public virtual T Copy<T>() where T : SensorSelItem, new()
		{	
			T newinstance = new T();
			newinstance.Copy(this);
			
			return newinstance;
		}
		#endregion
		#region Serialization
		XmlSerializer GetXmlSerializer()
		{
            return new XmlSerializer(typeof(SensorSelItem));
		}

        #endregion
		#endregion
        #region	 IPersistentObject Implemenmentation
        public override void CopyDataFrom(PersistentObject existing)
        {
            Copy((ISensorSelItem)existing);
        }

        /// <summary>
        /// Returns a fresh SensorSelItem after InitializeObject and Copy have been run against this
        /// instance.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            SensorSelItem copy = new SensorSelItem();
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// A null argument reaches IsEqual and yields false; an object that does not implement
        /// ISensorSelItem throws InvalidCastException.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((ISensorSelItem)copy);
        }
        #endregion
	}
}
