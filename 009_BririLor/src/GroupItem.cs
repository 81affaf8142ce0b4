#pragma warning disable 1591
namespace BririLor {
	/// <summary>
	/// There are no comments for GroupItem in the schema.
	/// </summary>
	[global::System.SerializableAttribute]
	[PersistentLib.TableAttribute("GroupItem")]
	public class GroupItem : PersistentLib.PersistentTable, IGroupItem {
		
		// member variables	
		protected System.Nullable<global::System.Guid> _p_id;
		protected System.Nullable<global::System.Guid> _p_groupid;
		protected System.Nullable<global::System.Guid> _p_itemid;
		protected string _p_type;
		protected string _p_name;
		/// <summary>
		/// Default Insert Query
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into GroupItem ( ID, GroupID, ItemID, Type, Name) Values ( @ID, @GroupID, @ItemID, @Type, @Name )";
		/// <summary>
		/// Default Update Query Set Clause
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, GroupID = @GroupID, ItemID = @ItemID, Type = @Type, Name = @Name";
		
		// property setters and getters
		[PersistentLib.ColumnAttribute("ID", typeof(System.Nullable<global::System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<global::System.Guid> _ID {
			get {
				return this._p_id;
			}
			set {
				// The new value is sent before the field changes, so handlers can still read the
				// old value from the property.
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		[PersistentLib.ColumnAttribute("GroupID", typeof(System.Nullable<global::System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@GroupID", System.Data.SqlDbType.UniqueIdentifier, "GroupID")]
		public virtual System.Nullable<global::System.Guid> _GroupID {
			get {
				return this._p_groupid;
			}
			set {
				this.SendPropertyChanging("_GroupID", value);
				this._p_groupid = value;
				this.SendPropertyChanged("_GroupID");
			}
		}
		[PersistentLib.ColumnAttribute("ItemID", typeof(System.Nullable<global::System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@ItemID", System.Data.SqlDbType.UniqueIdentifier, "ItemID")]
		public virtual System.Nullable<global::System.Guid> _ItemID {
			get {
				return this._p_itemid;
			}
			set {
				this.SendPropertyChanging("_ItemID", value);
				this._p_itemid = value;
				this.SendPropertyChanged("_ItemID");
			}
		}
		[PersistentLib.ColumnAttribute("Type", typeof(string), 50)]
		[PersistentLib.ParameterAttribute("@Type", System.Data.SqlDbType.NVarChar, 50, "Type")]
		public virtual string _Type {
			get {
				return this._p_type;
			}
			set {
				this.SendPropertyChanging("_Type", value);
				this._p_type = value;
				this.SendPropertyChanged("_Type");
			}
		}
		[PersistentLib.ColumnAttribute("Name", typeof(string), 200)]
		[PersistentLib.ParameterAttribute("@Name", System.Data.SqlDbType.NVarChar, 200, "Name")]
		public virtual string _Name {
			get {
				return this._p_name;
			}
			set {
				this.SendPropertyChanging("_Name", value);
				this._p_name = value;
				this.SendPropertyChanged("_Name");
			}
		}
		

		/// <summary>
		/// Lists all the fields in this table.
		/// </summary>
		public enum Fields {
			/// <summary>
			/// Member order matches the column order in DefaultInsertQuery and
			/// DefaultUpdateSetQuery; the implicit values run 0 to 4 as in GroupItem_Base.Fields.
			/// </summary>
			_ID,
			_GroupID,
			_ItemID,
			_Type,
			_Name
		}

		public GroupItem() { 
		}
	
		/// <summary>
		/// Read only property that tells what table this is. 
		/// </summary>
		public override string PhysicalTableName {
			get {
				// Must match the table named in TableAttribute and in DefaultInsertQuery.
				return "GroupItem";
			}
		}
	
		/// <summary>
		/// [Read Only] Returns the command text for Insert Query
		/// </summary>
		public override string InsertCommandText {
			get {
				return GroupItem.DefaultInsertQuery;
			}
		} // InsertQuery


		/// <summary>
		/// [Read Only] Returns the command text for Update Query
		/// </summary>
		public override string UpdateCommandSetText {
			get {
				return GroupItem.DefaultUpdateSetQuery;
			}
		} // UpdateQuerySet
		
		// copy and isequal operations

		/// <summary>
		/// This method assigns values from <c>existingobject</c> to <c>this</c> object and does not call base object's copy.
		/// </summary>
		/// <param name="existingobject">the object to copy</param>
		protected virtual void InternalCopy(GroupItem existingobject) {
			// Writes the backing fields directly, so no SendPropertyChanging or
			// SendPropertyChanged notifications are raised, unlike Copy(IGroupItem).
			if (existingobject == null) return;
			this._p_id = existingobject._p_id;
			this._p_groupid = existingobject._p_groupid;
			this._p_itemid = existingobject._p_itemid;
			this._p_type = existingobject._p_type;
			this._p_name = existingobject._p_name;
		}
		
		/// <summary>
		/// Copy the values in the existing object to this   	
		/// </summary>
		/// <param name="existingobject">the object to copy</param>
		public virtual void Copy(IGroupItem existingobject) {
			// A null source leaves this object unchanged rather than clearing its fields.
			if (existingobject == null) return;
			// Goes through the property setters, so each assignment raises change notifications
			// and any override of a setter in a derived class runs.
			this._ID = existingobject._ID;
			this._GroupID = existingobject._GroupID;
			this._ItemID = existingobject._ItemID;
			this._Type = existingobject._Type;
			this._Name = existingobject._Name;
		}
		
		/// <summary>
		/// Compare contents for equality
		/// </summary>
		/// <param name="existingobject">object to compare to</param>
		/// <returns>true on equality</returns>
		public virtual bool IsEqual(IGroupItem existingobject) {
			// A null argument is never equal, even when every field of this object is null.
			if (existingobject == null) return false;
			// Lifted Guid? comparison: two nulls are equal, null and a value are not.
			if ((this._ID != existingobject._ID))
				return false;
			if ((this._GroupID != existingobject._GroupID))
				return false;
			if ((this._ItemID != existingobject._ItemID))
				return false;
			// String != compares by value and ordinal, so case or trailing spaces in Type or Name
			// make the records unequal.
			if ((this._Type != existingobject._Type))
				return false;
			if ((this._Name != existingobject._Name))
				return false;
			return true;
		}
	
		/// <summary> 
		/// Parse a DataRow object and populate this object's properties.
		///  This method populates only immediate properties and does not
		/// populate objects a layer below.
		/// </summary>
		/// <param name="row">DataRow to parse</param>
		public override void ParseRow (System.Data.DataRow row) {			
			// A DBNull cell would break these casts unless GetRowValue maps it to null; a null
			// Guid? or string is what a NULL column must become here.
			this._ID = (System.Nullable<global::System.Guid>) GroupItem.GetRowValue(row, "ID");
			this._GroupID = (System.Nullable<global::System.Guid>) GroupItem.GetRowValue(row, "GroupID");
			this._ItemID = (System.Nullable<global::System.Guid>) GroupItem.GetRowValue(row, "ItemID");
			this._Type = (string) GroupItem.GetRowValue(row, "Type");
			this._Name = (string) GroupItem.GetRowValue(row, "Name");
		} // ParseRow

		/// <summary>
		/// This method reads the current row of the reader wrapper object 
		/// in to itself.
		/// </summary>
		/// <param name="item">an object instance whose values have
		///  to be filled in.</param>
		/// <param name="reader">DataReader that'll have the content</param>
		public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader) {
			((GroupItem) item)._ID = (System.Nullable<global::System.Guid>) reader.GetField("ID");
			((GroupItem) item)._GroupID = (System.Nullable<global::System.Guid>) reader.GetField("GROUPID");
			((GroupItem) item)._ItemID = (System.Nullable<global::System.Guid>) reader.GetField("ITEMID");
			((GroupItem) item)._Type = (string) reader.GetField("TYPE");
			((GroupItem) item)._Name = (string) reader.GetField("NAME");
		}				

		/// <summary>
		/// Write properties of this class in to a data row
		/// </summary>
		/// <param name="row">DataRow where we have to write</param>
		public override System.Data.DataRow ToRow (System.Data.DataRow row)
		{
			// BeforeToRow runs before any column is set and AfterToRow after all are set, so hooks
			// see the row in its original and final states respectively.
			this.BeforeToRow(row);
			GroupItem.SetRowValue(row, "ID", this._ID);
			GroupItem.SetRowValue(row, "GroupID", this._GroupID);
			GroupItem.SetRowValue(row, "ItemID", this._ItemID);
			GroupItem.SetRowValue(row, "Type", this._Type);
			GroupItem.SetRowValue(row, "Name", this._Name);
			this.AfterToRow(row);
			return row;
		} // ToRow	
	
		/// <summary>
		/// Prepare a list of parameters that will be sent to any stored procedures
		/// 
		/// Only those parameters that will appear in stored procedures, i.e., 
		/// only those properties that are mapped to a database column, will appear in
		///  DataParams list.
		/// </summary>
		public override void BuildDataParams() {
			// Replaces any earlier dictionary, so parameters built before are dropped; values are
			// filled later by UpdateDataParameters using the same "@..." keys.
			this.DataParams = new PersistentLib.SqlParamDictionary();
			System.Data.IDbDataParameter p_id = this.SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
			p_id.SourceColumn = "ID";
			this.DataParams.Add("@ID", p_id);
			System.Data.IDbDataParameter p_groupid = this.SqlFactory.CreateParam("@GroupID", System.Data.SqlDbType.UniqueIdentifier);
			p_groupid.SourceColumn = "GroupID";
			this.DataParams.Add("@GroupID", p_groupid);
			System.Data.IDbDataParameter p_itemid = this.SqlFactory.CreateParam("@ItemID", System.Data.SqlDbType.UniqueIdentifier);
			p_itemid.SourceColumn = "ItemID";
			this.DataParams.Add("@ItemID", p_itemid);
			// No size is passed here, although the column attributes declare 50 for Type and 200
			// for Name.
			System.Data.IDbDataParameter p_type = this.SqlFactory.CreateParam("@Type",System.Data.SqlDbType.NVarChar);
			p_type.SourceColumn = "Type";
			this.DataParams.Add("@Type", p_type);
			System.Data.IDbDataParameter p_name = this.SqlFactory.CreateParam("@Name",System.Data.SqlDbType.NVarChar);
			p_name.SourceColumn = "Name";
			this.DataParams.Add("@Name", p_name);
		}
	
		/// <summary>
		/// Update parameter list with current values 
		/// </summary>
		/// <param name="paramlist">Parameter List</param>
		public override void UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist) {
			// Keys must match those added in BuildDataParams and the placeholders in
			// DefaultInsertQuery and DefaultUpdateSetQuery.
			GroupItem.SetParameterValue(paramlist, "@ID", this._ID);
			GroupItem.SetParameterValue(paramlist, "@GroupID", this._GroupID);
			GroupItem.SetParameterValue(paramlist, "@ItemID", this._ItemID);
			GroupItem.SetParameterValue(paramlist, "@Type", this._Type);
			GroupItem.SetParameterValue(paramlist, "@Name", this._Name);
		}
	
		// utility operations

		/// <summary>
		/// Copy values from an existing object. Assumes that the existing object
		/// is of the same type as this object.
		/// </summary>
		/// <param name="existingobject">Object to copy</param>
		/// <remarks>This method initializes this object from the existing object
		/// and then copies the field values through the interface.</remarks>
		public virtual void Copy(GroupItem existingobject) {
			// InitializeObject runs first so the base state is set before field values are copied
			// through the interface setters.
			InitializeObject(existingobject);
			this.Copy((IGroupItem) existingobject);
		}

		/// <summary>
		/// Copy properties to a new object. 
		/// </summary>
		/// <returns>new copied object</returns>
		public virtual GroupItem Copy() {
			// Returns a plain GroupItem even when called on a derived instance; use Copy<T>() to
			// keep the derived type.
			GroupItem newObj = new GroupItem();
			newObj.Copy(this);
			return newObj;
		}
	
		/// <summary>
		/// Create a new object of type T, the call Copy method
		/// on the new object to copy all the values for this
		/// object to new object.
		/// </summary>
		/// <returns>Copied new object</returns>
		/// <remarks>You should create a derived class from GroupItem...
		/// 
		/// <code>
		/// 	GroupItem_Derived newDerived = objDerived.Copy&lt;GroupItem_Derived &gt;();
		/// </code>
		/// where objDerived is an object of type GroupItem_Derived.
		/// 
		/// 
		/// Your derived class should use type as
		/// 
		/// <code>
		/// class MyDerivedObject : GroupItem ...
		/// </code>
		/// 
		/// </remarks>
		public virtual T Copy<T>() where T: GroupItem, new()	{
			// new() constraint lets the derived type be created here; newObj.Copy(this) binds to
			// Copy(GroupItem), so InitializeObject runs too.
			T newObj = new T();
			newObj.Copy(this);
			return newObj;
		}

		
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer() {
			// Builds a new serializer on each call for the GroupItem type only; derived types are
			// not listed as known types.
			return new System.Xml.Serialization.XmlSerializer(typeof(GroupItem));
		} 
		
		/// <summary>
		/// Copy property from an existing object that supports same interface 
		/// and is type compatible
		/// </summary>
		/// <param name="existing">object to copy</param>
		public override void CopyDataFrom(PersistentLib.PersistentObject existing)	{
			// Throws InvalidCastException if existing does not implement IGroupItem; a null
			// existing is ignored by Copy.
			this.Copy((IGroupItem) existing);
		}

		/// <summary>
		/// Return a copy of this object.
		/// </summary>
		public override PersistentLib.PersistentObject GetCopy() {
			GroupItem item = new GroupItem();
			// Same steps as Copy(GroupItem): initialize from this, then copy the five fields with
			// notifications.
			item.InitializeObject(this);
			item.Copy(this);
			return item;
		}
	
		/// <summary>
		/// Compare contents of this object to other object
		/// </summary>
		/// <param name="copy">object to compare to</param>
		/// <returns>true if values are same</returns>
		public override bool IsEqual(PersistentLib.PersistentObject copy){
			// The cast throws if copy is a non-null object that does not implement IGroupItem;
			// null yields false.
			return this.IsEqual((IGroupItem)copy);
		}

	} // GroupItem



	/// <summary>
	/// Do not make any changes to this class. Instead, derive another class, override, and extend.
	/// </summary>
	public class GroupItem_Base : PersistentLib.BaseTable, IGroupItem {
		
		// members
		/// <summary>
		/// There are no comments for _ID in the schema.
		/// </summary>
		protected System.Nullable<global::System.Guid> _p_id;
		/// <summary>
		/// There are no comments for _GroupID in the schema.
		/// </summary>
		protected System.Nullable<global::System.Guid> _p_groupid;
		/// <summary>
		/// There are no comments for _ItemID in the schema.
		/// </summary>
		protected System.Nullable<global::System.Guid> _p_itemid;
		/// <summary>
		/// There are no comments for _Type in the schema.
		/// </summary>
		protected string _p_type;
		/// <summary>
		/// There are no comments for _Name in the schema.
		/// </summary>
		protected string _p_name;
		
		// property setters and getters
		public virtual System.Nullable<global::System.Guid> _ID {
			get {
				return this._p_id;
			}
			set {
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		
		public virtual System.Nullable<global::System.Guid> _GroupID {
			get {
				return this._p_groupid;
			}
			set {
				this.SendPropertyChanging("_GroupID", value);
				this._p_groupid = value;
				this.SendPropertyChanged("_GroupID");
			}
		}
		
		public virtual System.Nullable<global::System.Guid> _ItemID {
			get {
				return this._p_itemid;
			}
			set {
				this.SendPropertyChanging("_ItemID", value);
				this._p_itemid = value;
				this.SendPropertyChanged("_ItemID");
			}
		}
		
		public virtual string _Type {
			get {
				return this._p_type;
			}
			set {
				this.SendPropertyChanging("_Type", value);
				this._p_type = value;
				this.SendPropertyChanged("_Type");
			}
		}
		
		public virtual string _Name {
			get {
				return this._p_name;
			}
			set {
				this.SendPropertyChanging("_Name", value);
				this._p_name = value;
				this.SendPropertyChanged("_Name");
			}
		}
		
		/// <summary>
		/// This enum consists of a list of all the fields in this table. 
		/// It can be useful if you want to enumerate them
		/// </summary>
		public enum Fields {
			_ID = 0,
			_GroupID = 1,
			_ItemID = 2,
			_Type = 3,
			_Name = 4
		}
		
		/// <summary>
		/// Default constructor - Initializes all member variables to their default values.
		/// </summary>
		public GroupItem_Base() {
		}

		/// <summary>
		/// This method assigns values from <c>existingobject</c> to <c>this</c> object and does not call base object's copy.
		/// </summary>
		/// <param name="existingobject">the object to copy</param>
		protected virtual void InternalCopy(GroupItem_Base existingobject) {
			// Like GroupItem.InternalCopy, sets fields directly and raises no change
			// notifications.
			if (existingobject == null) return;
			this._p_id = existingobject._p_id;
			this._p_groupid = existingobject._p_groupid;
			this._p_itemid = existingobject._p_itemid;
			this._p_type = existingobject._p_type;
			this._p_name = existingobject._p_name;
		}
		
		/// <summary>
		/// Copy the values in the existing object to this   	
		/// </summary>
		/// <param name="existingobject">the object to copy</param>
		public virtual void Copy(IGroupItem existingobject) {
			if (existingobject == null) return;
			// Setter-based copy, so each field raises SendPropertyChanging and
			// SendPropertyChanged.
			this._ID = existingobject._ID;
			this._GroupID = existingobject._GroupID;
			this._ItemID = existingobject._ItemID;
			this._Type = existingobject._Type;
			this._Name = existingobject._Name;
		}
		
		/// <summary>
		/// Compare contents for equality
		/// </summary>
		/// <param name="existingobject">object to compare to</param>
		/// <returns>true on equality</returns>
		public virtual bool IsEqual(IGroupItem existingobject) {
			// Same rules as GroupItem.IsEqual: null is unequal, Guid? nulls compare equal, strings
			// compare by value.
			if (existingobject == null) return false;
			if ((this._ID != existingobject._ID))
				return false;
			if ((this._GroupID != existingobject._GroupID))
				return false;
			if ((this._ItemID != existingobject._ItemID))
				return false;
			if ((this._Type != existingobject._Type))
				return false;
			if ((this._Name != existingobject._Name))
				return false;
			return true;
		}
	} // GroupItem_Base
}
#pragma warning restore 1591
