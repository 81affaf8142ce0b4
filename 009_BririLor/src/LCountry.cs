using System;
using PersistentLib;
using System.Data;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BririLor
{
	/// <summary>
	/// The object model of "LCountry"
	/// </summary>
	[Serializable()]
	[TableAttribute("LCountry")]
	public class LCountry : PersistentLib.PersistentTable, BririLor.ILCountry
	{
		#region Primary Data for LCountry
		/// <summary>
		/// Parameter names here must match the keys added in BuildDataParams and set in
		/// UpdateDataParameters, or the statement runs with unbound parameters.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into LCountry ( ID, Code, Name) Values ( @ID, @Code, @Name )";
		/// <summary>
		/// The SET clause also writes ID, so an update that changes _ID rewrites the key column
		/// itself.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, Code = @Code, Name = @Name";
		protected Guid? _p_id;
		/// <summary>
		/// The ColumnAttribute, ParameterAttribute, ParseRow, ReadReader, ToRow and both parameter
		/// methods each name this column separately; renaming it means editing all of them.
		/// </summary>
		[ColumnAttribute("ID", typeof(Guid?), false )]
		[ParameterAttribute("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID" )]
		public virtual Guid? _ID{
			get{
				return _p_id;
			}
			set{
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}

		protected string _p_code;
		/// <summary>
		/// The 8 here and in the parameter attribute is the NVarChar column length; a longer value
		/// can fail or be cut off depending on the database.
		/// </summary>
		[ColumnAttribute("Code", typeof(string), 8 )]
		[ParameterAttribute("@Code", System.Data.SqlDbType.NVarChar, 8, "Code" )]
		public virtual string _Code{
			get{
				return _p_code;
			}
			set{
				this.SendPropertyChanging("_Code", value);
				this._p_code = value;
				this.SendPropertyChanged("_Code");
			}
		}

		protected string _p_name;
		/// <summary>
		/// Length 100 matches the NVarChar size declared in the parameter attribute below.
		/// </summary>
		[ColumnAttribute("Name", typeof(string), 100 )]
		[ParameterAttribute("@Name", System.Data.SqlDbType.NVarChar, 100, "Name" )]
		public virtual string _Name{
			get{
				return _p_name;
			}
			set{
				this.SendPropertyChanging("_Name", value);
				this._p_name = value;
				this.SendPropertyChanged("_Name");
			}
		}

		#endregion
		
		
        /// <summary>Gets a value indicating the full name of the table, including the database name.</summary>
        /// <value>Always returns "LCountry".</value>
		public override string PhysicalTableName {
			get {
				return "LCountry";
			}
		}

        /// <summary>Gets a <see cref="String">String</see> that contains default @Insert command</summary>
        /// <returns>Default SQL @Insert command</returns>
		public override string InsertCommandText{
			get {
				return DefaultInsertQuery;
			}
		}

        /// <summary>Gets an System.String that contains default UPDATE command</summary>
        /// <returns>Default @Set clause of @Update command</returns>
		public override string UpdateCommandSetText{
			get {
				return DefaultUpdateSetQuery;
			}
		}
		public enum Fields {
		_ID,
		_Code,
		_Name}


		/// <summary>
		/// Assigns backing fields directly, so listeners see no changing or changed events.
		/// </summary>
		protected virtual void InternalCopy (LCountry existingobject)
		{
			if (existingobject == null) {
				return;
			}

			this._p_id = existingobject._p_id;
			this._p_code = existingobject._p_code;
			this._p_name = existingobject._p_name;
		}

        /// <summary>Copies its member fields from the given object.</summary>
        /// <param name="existingobject">The object from where the member field values will be copied</param>
		public virtual void Copy(ILCountry existingobject)
		{
			if (existingobject == null) {
				return;
			}

			this._ID = existingobject._ID;
			this._Code = existingobject._Code;
			this._Name = existingobject._Name;
		}

        /// <summary>Checks whether the members of the objects is exactly same to another instance or not.</summary>
        /// <param name="existingobject">The object that will be compared</param>
        /// <returns>A boolean value that indicates true if the compared instance have the same data member as this object, false if not.</returns>
		public virtual bool IsEqual(ILCountry existingobject)
		{
			if (existingobject == null) {
				return false;
			}

			if (this._ID != existingobject._ID) {
				return false;
			}
			if (this._Code != existingobject._Code) {
				return false;
			}
			if (this._Name != existingobject._Name) {
				return false;
			}
			return true;
		}

		#region PersistentObject overridden method
		
		
        /// <summary>Parses the given DataRow then convert it into the PersistentItem object.</summary>
        /// <param name="row">The datarow that will be converted</param>
		public override void ParseRow (DataRow row) {
			// Casting the row value straight to Guid? and string relies on GetRowValue returning
			// null or a value of exactly that type; any other type throws InvalidCastException.
			_ID = (Guid?)PersistentObject.GetRowValue(row, "ID");
			_Code = (string)PersistentObject.GetRowValue(row, "Code");
			_Name = (string)PersistentObject.GetRowValue(row, "Name");
		}

        /// <summary>Reads the given SqlDataReader/OleDbDataReader then convert it into the PersistentItem object.</summary>
        /// <param name="item">The PersistentObject that will be hold the data</param>
        /// <param name="reader">The reader that will be read</param>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader) {
			((LCountry)item)._ID = (Guid?)reader.GetField("ID");
			((LCountry)item)._Code = (string)reader.GetField("CODE");
			((LCountry)item)._Name = (string)reader.GetField("NAME");
		}

        /// <summary>Converts its member fields into a DataRow.</summary>
        /// <param name="row">The DataRow variable that will be hold the data.</param>
        /// <returns>A DataRow contains the persistent fields of the object.</returns>
		public override DataRow ToRow(DataRow row) {
			// BeforeToRow runs before the fields are written and AfterToRow after, so the hooks
			// see the row before and after this object's values.
			BeforeToRow(row);
			
			PersistentObject.SetRowValue(row, "ID", this._ID);
			PersistentObject.SetRowValue(row, "Code", this._Code);
			PersistentObject.SetRowValue(row, "Name", this._Name);

			AfterToRow(row);
			return row;
		}

        /// <summary>Fills the <see cref="PersistentLib.IPersistentObject.DataParams">DataParams</see> member with parameters filled with appropriate data source and tablemapping.</summary>
		public override void BuildDataParams() {
			// Replaces any existing dictionary, dropping values already set; call
			// UpdateDataParameters afterwards to fill it.
			DataParams = new SqlParamDictionary();
			var mDParam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			mDParam.SourceColumn = "ID";
			DataParams.Add("@ID", mDParam);
			
			
			// No size is given here, unlike the 8 in the ParameterAttribute on _Code.
			var mDParam2 = SqlFactory.CreateParam("@Code", SqlDbType.NVarChar);
			mDParam2.SourceColumn = "Code";
			DataParams.Add("@Code", mDParam2);
			
			
			var mDParam3 = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			mDParam3.SourceColumn = "Name";
			DataParams.Add("@Name", mDParam3);
		}

        /// <summary>Updates the parameter values using the class field values.</summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist) {
			// Each key must already be in paramlist, as added by BuildDataParams.
			PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
			PersistentObject.SetParameterValue(paramlist, "@Code", this._Code);
			PersistentObject.SetParameterValue(paramlist, "@Name", this._Name);
		}
		#endregion

		/// <summary>
		/// InitializeObject runs first so the base state is taken from the source before the field
		/// setters fire their notifications. A null argument reaches InitializeObject before the
		/// null check in Copy(ILCountry) is reached.
		/// </summary>
		public virtual void Copy(LCountry existingobject)
		{
			this.InitializeObject (existingobject);
			Copy((ILCountry)existingobject);
		}

		/// <summary>
		/// Returns a new instance filled through Copy(LCountry), so base state and all three fields
		/// come from this object.
		/// </summary>
		public virtual LCountry Copy()
		{
			var i = new LCountry();
			i.Copy (this);
			return i;
		}
		/// <summary>
		/// Lets a subclass get a copy of its own type; only the fields declared here and the base
		/// state set by InitializeObject are copied.
		/// </summary>
		public virtual T Copy<T>() where T : LCountry, new()
		{
			var i = new T();
			i.Copy (this);
			return i;
		}

		// To enable xml export with XmlSeriailzer // #XSAVEOUT
		private XmlSerializer GetXmlSerializer() {
			return new XmlSerializer (typeof(LCountry));
		}

		/// <summary>
		/// The cast throws InvalidCastException when existing does not implement ILCountry; base
		/// state is not copied, unlike GetCopy.
		/// </summary>
		public override void CopyDataFrom (PersistentObject existing)
		{
			this.Copy((ILCountry)existing);
		}
		public override PersistentObject GetCopy ()
		{
			var i = new LCountry();
			i.InitializeObject (this);
			i.Copy (this);
			return i;
		}
		
		public override bool IsEqual(PersistentObject copy){
			// Throws InvalidCastException when copy does not implement ILCountry; a null copy
			// gives false.
			return this.IsEqual((ILCountry)copy);
		}
	}
	
	/* Common Digester for LCountry without characteristics */

	public class LCountry_Base : PersistentLib.BaseTable, BririLor.ILCountry 
	{

		#region Primary Data for LCountry
		protected Guid? _p_id;
		public virtual Guid? _ID{
			get{
				return _p_id;
			}
			set{
				SendPropertyChanging("_ID", value);
				this._p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected string _p_code;
		public virtual string _Code{
			get{
				return _p_code;
			}
			set{
				SendPropertyChanging("_Code", value);
				this._p_code = value;
				SendPropertyChanged("_Code");
			}
		}

		protected string _p_name;
		public virtual string _Name{
			get{
				return _p_name;
			}
			set{
				SendPropertyChanging("_Name", value);
				this._p_name = value;
				SendPropertyChanged("_Name");
			}
		}

		#endregion


		public enum Fields {
		_ID,
		_Code,
		_Name}

		protected virtual void InternalCopy (LCountry_Base existingobject)
		{
			if (existingobject == null) {
				return;
			}

			this._p_id = existingobject._p_id;
			this._p_code = existingobject._p_code;
			this._p_name = existingobject._p_name;
		}

		public virtual void Copy(ILCountry existingobject)
		{
			if (existingobject == null) {
				return;
			}

			this._ID = existingobject._ID;
			this._Code = existingobject._Code;
			this._Name = existingobject._Name;
		}

		public virtual bool IsEqual(ILCountry existingobject)
		{
			if (existingobject == null) {
				return false;
			}

			if (this._ID != existingobject._ID) {
				return false;
			}
			if (this._Code != existingobject._Code) {
				return false;
			}
			if (this._Name != existingobject._Name) {
				return false;
			}
			return true;
		}
		
	}
	
	
	
	/// <summary>
	/// The object model of "License"
	/// </summary>
	[Serializable()]
	[TableAttribute("License")]
	public class License : PersistentLib.PersistentTable, BririLor.ILicense
	{
		#region Primary Data for License
		/// <summary>
		/// The column list, parameter names and SET clause must stay in step with BuildDataParams
		/// and UpdateDataParameters.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into License ( ID, UserID, StartTime, FinishTime, SubscriptionID) Values ( @ID, @UserID, @StartTime, @FinishTime, @SubscriptionID )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, UserID = @UserID, StartTime = @StartTime, FinishTime = @FinishTime, SubscriptionID = @SubscriptionID";
		protected Guid? _p_id;
		[ColumnAttribute("ID", typeof(Guid?), false )]
		[ParameterAttribute("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID" )]
		public virtual Guid? _ID{
			get{
				return _p_id;
			}
			set{
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}

		protected Guid? _p_userid;
		[ColumnAttribute("UserID", typeof(Guid?), false )]
		[ParameterAttribute("@UserID", System.Data.SqlDbType.UniqueIdentifier, "UserID" )]
		public virtual Guid? _UserID{
			get{
				return _p_userid;
			}
			set{
				this.SendPropertyChanging("_UserID", value);
				this._p_userid = value;
				this.SendPropertyChanged("_UserID");
			}
		}

		protected DateTime? _p_starttime;
		/// <summary>
		/// SqlDbType.DateTime holds years 1753 to 9999 only, so DateTime.MinValue cannot be stored
		/// in this column.
		/// </summary>
		[ColumnAttribute("StartTime", typeof(DateTime?), false )]
		[ParameterAttribute("@StartTime", System.Data.SqlDbType.DateTime, "StartTime" )]
		public virtual DateTime? _StartTime{
			get{
				return _p_starttime;
			}
			set{
				this.SendPropertyChanging("_StartTime", value);
				this._p_starttime = value;
				this.SendPropertyChanged("_StartTime");
			}
		}

		protected DateTime? _p_finishtime;
		[ColumnAttribute("FinishTime", typeof(DateTime?), false )]
		[ParameterAttribute("@FinishTime", System.Data.SqlDbType.DateTime, "FinishTime" )]
		public virtual DateTime? _FinishTime{
			get{
				return _p_finishtime;
			}
			set{
				this.SendPropertyChanging("_FinishTime", value);
				this._p_finishtime = value;
				this.SendPropertyChanged("_FinishTime");
			}
		}

		protected Guid? _p_subscriptionid;
		[ColumnAttribute("SubscriptionID", typeof(Guid?), false )]
		[ParameterAttribute("@SubscriptionID", System.Data.SqlDbType.UniqueIdentifier, "SubscriptionID" )]
		public virtual Guid? _SubscriptionID{
			get{
				return _p_subscriptionid;
			}
			set{
				this.SendPropertyChanging("_SubscriptionID", value);
				this._p_subscriptionid = value;
				this.SendPropertyChanged("_SubscriptionID");
			}
		}

		#endregion
		
		
        /// <summary>Gets a value indicating the full name of the table, including the database name.</summary>
        /// <value>Always returns "License".</value>
		public override string PhysicalTableName {
			get {
				return "License";
			}
		}

        /// <summary>Gets a <see cref="String">String</see> that contains default @Insert command</summary>
        /// <returns>Default SQL @Insert command</returns>
		public override string InsertCommandText{
			get {
				return DefaultInsertQuery;
			}
		}

        /// <summary>Gets an System.String that contains default UPDATE command</summary>
        /// <returns>Default @Set clause of @Update command</returns>
		public override string UpdateCommandSetText{
			get {
				return DefaultUpdateSetQuery;
			}
		}
		public enum Fields {
		_ID,
		_UserID,
		_StartTime,
		_FinishTime,
		_SubscriptionID}


		protected virtual void InternalCopy (License existingobject)
		{
			if (existingobject == null) {
				return;
			}

			this._p_id = existingobject._p_id;
			this._p_userid = existingobject._p_userid;
			this._p_starttime = existingobject._p_starttime;
			this._p_finishtime = existingobject._p_finishtime;
			this._p_subscriptionid = existingobject._p_subscriptionid;
		}

        /// <summary>Copies its member fields from the given object.</summary>
        /// <param name="existingobject">The object from where the member field values will be copied</param>
		public virtual void Copy(ILicense existingobject)
		{
			if (existingobject == null) {
				return;
			}

			this._ID = existingobject._ID;
			this._UserID = existingobject._UserID;
			this._StartTime = existingobject._StartTime;
			this._FinishTime = existingobject._FinishTime;
			this._SubscriptionID = existingobject._SubscriptionID;
		}

        /// <summary>Checks whether the members of the objects is exactly same to another instance or not.</summary>
        /// <param name="existingobject">The object that will be compared</param>
        /// <returns>A boolean value that indicates true if the compared instance have the same data member as this object, false if not.</returns>
		public virtual bool IsEqual(ILicense existingobject)
		{
			if (existingobject == null) {
				return false;
			}

			if (this._ID != existingobject._ID) {
				return false;
			}
			// Nullable comparisons treat two nulls as equal and a null against a value as
			// different, so an unset time differs from any set time.
			if (this._UserID != existingobject._UserID) {
				return false;
			}
			if (this._StartTime != existingobject._StartTime) {
				return false;
			}
			if (this._FinishTime != existingobject._FinishTime) {
				return false;
			}
			if (this._SubscriptionID != existingobject._SubscriptionID) {
				return false;
			}
			return true;
		}

		#region PersistentObject overridden method
		
		
        /// <summary>Parses the given DataRow then convert it into the PersistentItem object.</summary>
        /// <param name="row">The datarow that will be converted</param>
		public override void ParseRow (DataRow row) {
			_ID = (Guid?)PersistentObject.GetRowValue(row, "ID");
			_UserID = (Guid?)PersistentObject.GetRowValue(row, "UserID");
			// Nothing checks that StartTime comes before FinishTime; values are taken from the row
			// as they are.
			_StartTime = (DateTime?)PersistentObject.GetRowValue(row, "StartTime");
			_FinishTime = (DateTime?)PersistentObject.GetRowValue(row, "FinishTime");
			_SubscriptionID = (Guid?)PersistentObject.GetRowValue(row, "SubscriptionID");
		}

        /// <summary>Reads the given SqlDataReader/OleDbDataReader then convert it into the PersistentItem object.</summary>
        /// <param name="item">The PersistentObject that will be hold the data</param>
        /// <param name="reader">The reader that will be read</param>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader) {
			((License)item)._ID = (Guid?)reader.GetField("ID");
			((License)item)._UserID = (Guid?)reader.GetField("USERID");
			((License)item)._StartTime = (DateTime?)reader.GetField("STARTTIME");
			((License)item)._FinishTime = (DateTime?)reader.GetField("FINISHTIME");
			((License)item)._SubscriptionID = (Guid?)reader.GetField("SUBSCRIPTIONID");
		}

        /// <summary>Converts its member fields into a DataRow.</summary>
        /// <param name="row">The DataRow variable that will be hold the data.</param>
        /// <returns>A DataRow contains the persistent fields of the object.</returns>
		public override DataRow ToRow(DataRow row) {
			BeforeToRow(row);
			
			PersistentObject.SetRowValue(row, "ID", this._ID);
			PersistentObject.SetRowValue(row, "UserID", this._UserID);
			PersistentObject.SetRowValue(row, "StartTime", this._StartTime);
			PersistentObject.SetRowValue(row, "FinishTime", this._FinishTime);
			PersistentObject.SetRowValue(row, "SubscriptionID", this._SubscriptionID);

			AfterToRow(row);
			return row;
		}

        /// <summary>Fills the <see cref="PersistentLib.IPersistentObject.DataParams">DataParams</see> member with parameters filled with appropriate data source and tablemapping.</summary>
		public override void BuildDataParams() {
			// Parameters are added in the same order as the columns in DefaultInsertQuery.
			DataParams = new SqlParamDictionary();
			var mDParam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			mDParam.SourceColumn = "ID";
			DataParams.Add("@ID", mDParam);
			
			
			var mDParam2 = SqlFactory.CreateParam("@UserID", SqlDbType.UniqueIdentifier);
			mDParam2.SourceColumn = "UserID";
			DataParams.Add("@UserID", mDParam2);
			
			
			var mDParam3 = SqlFactory.CreateParam("@StartTime", SqlDbType.DateTime);
			mDParam3.SourceColumn = "StartTime";
			DataParams.Add("@StartTime", mDParam3);
			
			
			var mDParam4 = SqlFactory.CreateParam("@FinishTime", SqlDbType.DateTime);
			mDParam4.SourceColumn = "FinishTime";
			DataParams.Add("@FinishTime", mDParam4);
			
			
			var mDParam5 = SqlFactory.CreateParam("@SubscriptionID", SqlDbType.UniqueIdentifier);
			mDParam5.SourceColumn = "SubscriptionID";
			DataParams.Add("@SubscriptionID", mDParam5);
		}

        /// <summary>Updates the parameter values using the class field values.</summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist) {
			PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
			PersistentObject.SetParameterValue(paramlist, "@UserID", this._UserID);
			PersistentObject.SetParameterValue(paramlist, "@StartTime", this._StartTime);
			PersistentObject.SetParameterValue(paramlist, "@FinishTime", this._FinishTime);
			PersistentObject.SetParameterValue(paramlist, "@SubscriptionID", this._SubscriptionID);
		}
		#endregion

		/// <summary>
		/// InitializeObject runs before the field copy, so the base state is set before any change
		/// notifications.
		/// </summary>
		public virtual void Copy(License existingobject)
		{
			this.InitializeObject (existingobject);
			Copy((ILicense)existingobject);
		}

		public virtual License Copy()
		{
			var i = new License();
			i.Copy (this);
			return i;
		}
		public virtual T Copy<T>() where T : License, new()
		{
			var i = new T();
			i.Copy (this);
			return i;
		}

		// To enable xml export with XmlSeriailzer // #XSAVEOUT
		private XmlSerializer GetXmlSerializer() {
			return new XmlSerializer (typeof(License));
		}

		/// <summary>
		/// Copies fields only, not base state; throws InvalidCastException when existing does not
		/// implement ILicense.
		/// </summary>
		public override void CopyDataFrom (PersistentObject existing)
		{
			this.Copy((ILicense)existing);
		}
		/// <summary>
		/// Unlike CopyDataFrom, this also copies base state through InitializeObject.
		/// </summary>
		public override PersistentObject GetCopy ()
		{
			var i = new License();
			i.InitializeObject (this);
			i.Copy (this);
			return i;
		}
		
		/// <summary>
		/// Throws InvalidCastException when copy does not implement ILicense; a null copy gives
		/// false.
		/// </summary>
		public override bool IsEqual(PersistentObject copy){
			return this.IsEqual((ILicense)copy);
		}
	}
	
	/* Common Digester for License without characteristics */

	public class License_Base : PersistentLib.BaseTable, BririLor.ILicense 
	{

		#region Primary Data for License
		protected Guid? _p_id;
		public virtual Guid? _ID{
			get{
				return _p_id;
			}
			set{
				SendPropertyChanging("_ID", value);
				this._p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected Guid? _p_userid;
		public virtual Guid? _UserID{
			get{
				return _p_userid;
			}
			set{
				SendPropertyChanging("_UserID", value);
				this._p_userid = value;
				SendPropertyChanged("_UserID");
			}
		}

		protected DateTime? _p_starttime;
		public virtual DateTime? _StartTime{
			get{
				return _p_starttime;
			}
			set{
				SendPropertyChanging("_StartTime", value);
				this._p_starttime = value;
				SendPropertyChanged("_StartTime");
			}
		}

		protected DateTime? _p_finishtime;
		public virtual DateTime? _FinishTime{
			get{
				return _p_finishtime;
			}
			set{
				SendPropertyChanging("_FinishTime", value);
				this._p_finishtime = value;
				SendPropertyChanged("_FinishTime");
			}
		}

		protected Guid? _p_subscriptionid;
		public virtual Guid? _SubscriptionID{
			get{
				return _p_subscriptionid;
			}
			set{
				SendPropertyChanging("_SubscriptionID", value);
				this._p_subscriptionid = value;
				SendPropertyChanged("_SubscriptionID");
			}
		}

		#endregion


		public enum Fields {
		_ID,
		_UserID,
		_StartTime,
		_FinishTime,
		_SubscriptionID}

		/// <summary>
		/// Writes backing fields directly, so no notifications are raised.
		/// </summary>
		protected virtual void InternalCopy (License_Base existingobject)
		{
			if (existingobject == null) {
				return;
			}

			this._p_id = existingobject._p_id;
			this._p_userid = existingobject._p_userid;
			this._p_starttime = existingobject._p_starttime;
			this._p_finishtime = existingobject._p_finishtime;
			this._p_subscriptionid = existingobject._p_subscriptionid;
		}

		public virtual void Copy(ILicense existingobject)
		{
			if (existingobject == null) {
				return;
			}

			this._ID = existingobject._ID;
			this._UserID = existingobject._UserID;
			this._StartTime = existingobject._StartTime;
			this._FinishTime = existingobject._FinishTime;
			this._SubscriptionID = existingobject._SubscriptionID;
		}

		/// <summary>
		/// Compares all five fields in declaration order and stops at the first difference.
		/// </summary>
		public virtual bool IsEqual(ILicense existingobject)
		{
			if (existingobject == null) {
				return false;
			}

			if (this._ID != existingobject._ID) {
				return false;
			}
			if (this._UserID != existingobject._UserID) {
				return false;
			}
			if (this._StartTime != existingobject._StartTime) {
				return false;
			}
			if (this._FinishTime != existingobject._FinishTime) {
				return false;
			}
			if (this._SubscriptionID != existingobject._SubscriptionID) {
				return false;
			}
			return true;
		}
		
	}
	
	
}
