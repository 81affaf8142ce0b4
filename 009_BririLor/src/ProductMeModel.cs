/*
 * Maps two record types between object properties, ADO.NET DataRow and reader values, and SQL
 * command parameters: one holds an ID, a CountryID and six link strings, the other an ID and two
 * key strings. Each table class pairs setters that raise change calls with static insert text and
 * an update SET list. The @ placeholders in that text must match the parameter keys built in
 * BuildDataParams and filled in UpdateDataParameters. Rows come in through ParseRow or ReadReader
 * and go out through ToRow, all through the public properties. Each _Base class repeats the same
 * fields and copy and compare logic over BaseTable, but it has no table name, SQL text or row
 * mapping.
 */
#pragma warning disable 1591

namespace BririLor {
	using System;
	using System.Data;
	using System.Xml.Serialization;
	using PersistentLib;
	
	/// <summary>
	/// The Table attribute, PhysicalTableName and the insert text each hard-code "SocialMe", so
	/// renaming the table means changing all three.
	/// </summary>
	[Serializable]
	[PersistentLib.Table("SocialMe")]
	public class SocialMe : PersistentTable, ISocialMe	{
		/// <summary>
		/// Members follow the column order of the insert text, so _ID has value 0 and _Eshop value
		/// 7. Adding a column means keeping this list, the fields, both queries and the parameter
		/// methods in step.
		/// </summary>
		public enum Fields {
			_ID,
			_CountryID,
			_Facebook,
			_Youtube,
			_Twitter,
			_GooglePlus,
			_WebPage,
			_Eshop}


		/// <summary>
		/// Only InternalCopy writes these fields directly. Every other write in this class goes
		/// through the property setters and so makes the changing and changed calls.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_countryid;
		protected string _p_facebook;
		protected string _p_youtube;
		protected string _p_twitter;
		protected string _p_googleplus;
		protected string _p_webpage;
		protected string _p_eshop;

		/// <summary>
		/// Each setter calls SendPropertyChanging with the incoming value while the field still
		/// holds the old one, and calls SendPropertyChanged after the write. The Parameter
		/// attribute repeats the name, type and source column that BuildDataParams sets up by hand.
		/// </summary>
		[PersistentLib.Column("ID", typeof(System.Nullable<System.Guid>), false),PersistentLib.Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID{
			get {
				return _p_id;
			}
			set {
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		[PersistentLib.Column("CountryID", typeof(System.Nullable<System.Guid>), false),PersistentLib.Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
		public virtual System.Nullable<System.Guid> _CountryID{
			get {
				return _p_countryid;
			}
			set {
				this.SendPropertyChanging("_CountryID", value);
				_p_countryid = value;
				this.SendPropertyChanged("_CountryID");
			}
		}
		/// <summary>
		/// Text columns carry length 500 in both attributes, but the setter itself accepts a string
		/// of any length, or null.
		/// </summary>
		[PersistentLib.Column("Facebook", typeof(string), 500),PersistentLib.Parameter("@Facebook", SqlDbType.NVarChar, 500, "Facebook")]
		public virtual string _Facebook{
			get {
				return _p_facebook;
			}
			set {
				this.SendPropertyChanging("_Facebook", value);
				_p_facebook = value;
				this.SendPropertyChanged("_Facebook");
			}
		}
		[PersistentLib.Column("Youtube", typeof(string), 500),PersistentLib.Parameter("@Youtube", SqlDbType.NVarChar, 500, "Youtube")]
		public virtual string _Youtube{
			get {
				return _p_youtube;
			}
			set {
				this.SendPropertyChanging("_Youtube", value);
				_p_youtube = value;
				this.SendPropertyChanged("_Youtube");
			}
		}
		[PersistentLib.Column("Twitter", typeof(string), 500),PersistentLib.Parameter("@Twitter", SqlDbType.NVarChar, 500, "Twitter")]
		public virtual string _Twitter{
			get {
				return _p_twitter;
			}
			set {
				this.SendPropertyChanging("_Twitter", value);
				_p_twitter = value;
				this.SendPropertyChanged("_Twitter");
			}
		}
		[PersistentLib.Column("GooglePlus", typeof(string), 500),PersistentLib.Parameter("@GooglePlus", SqlDbType.NVarChar, 500, "GooglePlus")]
		public virtual string _GooglePlus{
			get {
				return _p_googleplus;
			}
			set {
				this.SendPropertyChanging("_GooglePlus", value);
				_p_googleplus = value;
				this.SendPropertyChanged("_GooglePlus");
			}
		}
		[PersistentLib.Column("WebPage", typeof(string), 500),PersistentLib.Parameter("@WebPage", SqlDbType.NVarChar, 500, "WebPage")]
		public virtual string _WebPage{
			get {
				return _p_webpage;
			}
			set {
				this.SendPropertyChanging("_WebPage", value);
				_p_webpage = value;
				this.SendPropertyChanged("_WebPage");
			}
		}
		[PersistentLib.Column("Eshop", typeof(string), 500),PersistentLib.Parameter("@Eshop", SqlDbType.NVarChar, 500, "Eshop")]
		public virtual string _Eshop{
			get {
				return _p_eshop;
			}
			set {
				this.SendPropertyChanging("_Eshop", value);
				_p_eshop = value;
				this.SendPropertyChanged("_Eshop");
			}
		}

		/// <summary>
		/// Must agree with the Table attribute and with the table name written into
		/// DefaultInsertQuery.
		/// </summary>
		public override string PhysicalTableName {
			get { 
				return "SocialMe";
			}
		}

        protected static string DefaultInsertQuery =  "Insert into SocialMe ( " +
							"ID, " +
							"CountryID, " +
							"Facebook, " +
							"Youtube, " +
							"Twitter, " +
							"GooglePlus, " +
							"WebPage, " +
							"Eshop" +
							") Values ( @ID, @CountryID, @Facebook, @Youtube, @Twitter, @GooglePlus, @WebPage, @Eshop )";

		public override string InsertCommandText	{
			get { 
				return DefaultInsertQuery;
			}
		}

        protected static string DefaultUpdateSetQuery =  "ID = @ID, " +
							"CountryID = @CountryID, " +
							"Facebook = @Facebook, " +
							"Youtube = @Youtube, " +
							"Twitter = @Twitter, " +
							"GooglePlus = @GooglePlus, " +
							"WebPage = @WebPage, " +
							"Eshop = @Eshop";

		public override string UpdateCommandSetText	{
			get { 
				return DefaultUpdateSetQuery;
			}
		}

		/// <summary>
		/// Copies all eight fields straight from another SocialMe without using the setters, so no
		/// change calls are made. A null source leaves this object untouched.
		/// </summary>
		protected virtual void InternalCopy(SocialMe existingobject) {
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_countryid = existingobject._p_countryid;
			_p_facebook = existingobject._p_facebook;
			_p_youtube = existingobject._p_youtube;
			_p_twitter = existingobject._p_twitter;
			_p_googleplus = existingobject._p_googleplus;
			_p_webpage = existingobject._p_webpage;
			_p_eshop = existingobject._p_eshop;

		}

		/// <summary>
		/// Copies through the setters, so each of the eight assignments makes its own changing and
		/// changed calls, and null returns without change. Unlike Copy(SocialMe), this does not
		/// call InitializeObject.
		/// </summary>
		public virtual void Copy(ISocialMe existingobject) {
			if (existingobject == null) return;
			this._ID = existingobject._ID;
			this._CountryID = existingobject._CountryID;
			this._Facebook = existingobject._Facebook;
			this._Youtube = existingobject._Youtube;
			this._Twitter = existingobject._Twitter;
			this._GooglePlus = existingobject._GooglePlus;
			this._WebPage = existingobject._WebPage;
			this._Eshop = existingobject._Eshop;
		}
		
		/// <summary>
		/// Compares property by property and stops at the first difference; a null argument gives
		/// false.
		/// </summary>
		public virtual bool IsEqual(ISocialMe existingobject) {
			if (existingobject == null) return false;
			// For Guid? the lifted != treats two nulls as equal and a null against a value as
			// different, so two objects with no _ID still match on this line.
			if (this._ID != existingobject._ID) return false;
			if (this._CountryID != existingobject._CountryID) return false;
			// String != compares content ordinally and case-sensitively, so "Abc" and "abc"
			// differ, and null differs from "" but equals null.
			if (this._Facebook != existingobject._Facebook) return false;
			if (this._Youtube != existingobject._Youtube) return false;
			if (this._Twitter != existingobject._Twitter) return false;
			if (this._GooglePlus != existingobject._GooglePlus) return false;
			if (this._WebPage != existingobject._WebPage) return false;
			if (this._Eshop != existingobject._Eshop) return false;
			return true;
		}
		
		/// <summary>
		/// Reads each column by its mixed-case DataRow name and casts the result. The cast succeeds
		/// only if GetRowValue returns a boxed Guid or null for the two Guid? columns, and a string
		/// or null for the rest.
		/// </summary>
		public override void ParseRow(DataRow row) {
			this._ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
			this._CountryID = (System.Nullable<System.Guid>)GetRowValue(row, "CountryID");
			this._Facebook = (string)GetRowValue(row, "Facebook");
			this._Youtube = (string)GetRowValue(row, "Youtube");
			this._Twitter = (string)GetRowValue(row, "Twitter");
			this._GooglePlus = (string)GetRowValue(row, "GooglePlus");
			this._WebPage = (string)GetRowValue(row, "WebPage");
			this._Eshop = (string)GetRowValue(row, "Eshop");
		}
		
		/// <summary>
		/// Fills the object passed as item, not this. Each line casts item to SocialMe, so any
		/// other type throws InvalidCastException. The field names are upper case, unlike the
		/// mixed-case names that ParseRow and ToRow use.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader) {
			((SocialMe) item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((SocialMe) item)._CountryID = (System.Nullable<System.Guid>)reader.GetField("COUNTRYID");
			((SocialMe) item)._Facebook = (string)reader.GetField("FACEBOOK");
			((SocialMe) item)._Youtube = (string)reader.GetField("YOUTUBE");
			((SocialMe) item)._Twitter = (string)reader.GetField("TWITTER");
			((SocialMe) item)._GooglePlus = (string)reader.GetField("GOOGLEPLUS");
			((SocialMe) item)._WebPage = (string)reader.GetField("WEBPAGE");
			((SocialMe) item)._Eshop = (string)reader.GetField("ESHOP");
		}

		/// <summary>
		/// Places the eight writes between BeforeToRow and AfterToRow, in that order, and returns
		/// the same row it was given.
		/// </summary>
		public override DataRow ToRow(DataRow row) {
			BeforeToRow( row);
			SetRowValue( row, "ID", _ID);
			SetRowValue( row, "CountryID", _CountryID);
			SetRowValue( row, "Facebook", _Facebook);
			SetRowValue( row, "Youtube", _Youtube);
			SetRowValue( row, "Twitter", _Twitter);
			SetRowValue( row, "GooglePlus", _GooglePlus);
			SetRowValue( row, "WebPage", _WebPage);
			SetRowValue( row, "Eshop", _Eshop);
			AfterToRow( row);
			return row;
		}
		
		/// <summary>
		/// Builds parameters keyed by the @ names used in DefaultInsertQuery and
		/// DefaultUpdateSetQuery; UpdateDataParameters looks parameters up by these same keys.
		/// </summary>
		public override void BuildDataParams () {
			// A new dictionary replaces any earlier one, so calling this again drops the old
			// parameters rather than adding duplicates.
			DataParams = new PersistentLib.SqlParamDictionary();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			DataParams.Add("@ID", param);
			param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "CountryID";
			DataParams.Add("@CountryID", param);
			// Text parameters get only a name and type here, no size. SourceColumn ties each
			// parameter to the DataRow column of the same name.
			param = SqlFactory.CreateParam("@Facebook", SqlDbType.NVarChar);
			param.SourceColumn = "Facebook";
			DataParams.Add("@Facebook", param);
			param = SqlFactory.CreateParam("@Youtube", SqlDbType.NVarChar);
			param.SourceColumn = "Youtube";
			DataParams.Add("@Youtube", param);
			param = SqlFactory.CreateParam("@Twitter", SqlDbType.NVarChar);
			param.SourceColumn = "Twitter";
			DataParams.Add("@Twitter", param);
			param = SqlFactory.CreateParam("@GooglePlus", SqlDbType.NVarChar);
			param.SourceColumn = "GooglePlus";
			DataParams.Add("@GooglePlus", param);
			param = SqlFactory.CreateParam("@WebPage", SqlDbType.NVarChar);
			param.SourceColumn = "WebPage";
			DataParams.Add("@WebPage", param);
			param = SqlFactory.CreateParam("@Eshop", SqlDbType.NVarChar);
			param.SourceColumn = "Eshop";
			DataParams.Add("@Eshop", param);
		}

		/// <summary>
		/// Writes the current property values into the given dictionary by key; every key used here
		/// is one that BuildDataParams adds, so the two lists must change together.
		/// </summary>
		public override void UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist) {
			SetParameterValue( paramlist, "@ID", _ID);
			SetParameterValue( paramlist, "@CountryID", _CountryID);
			SetParameterValue( paramlist, "@Facebook", _Facebook);
			SetParameterValue( paramlist, "@Youtube", _Youtube);
			SetParameterValue( paramlist, "@Twitter", _Twitter);
			SetParameterValue( paramlist, "@GooglePlus", _GooglePlus);
			SetParameterValue( paramlist, "@WebPage", _WebPage);
			SetParameterValue( paramlist, "@Eshop", _Eshop);
		}
		
		/// <summary>
		/// Calls InitializeObject with the source before the eight copies through the setters.
		/// </summary>
		public virtual void Copy(SocialMe existingobject) {
			this.InitializeObject(existingobject);
			Copy((ISocialMe) existingobject);
		}
		
		/// <summary>
		/// copy.Copy(this) binds to Copy(SocialMe), because this has the static type SocialMe, so
		/// the new object gets InitializeObject as well as the values.
		/// </summary>
		public virtual SocialMe Copy() {
			var copy = new SocialMe();
			copy.Copy( this);
			return copy;
		}

		/// <summary>
		/// T must derive from SocialMe and have a parameterless constructor. The call again binds
		/// to Copy(SocialMe), and any fields a subclass adds keep their defaults.
		/// </summary>
		public virtual T Copy<T>() where T : SocialMe, new() {
			var copy = new T();
			copy.Copy( this);
			return copy;
		}
		
		private XmlSerializer GetXmlSerializer() {
			return new System.Xml.Serialization.XmlSerializer(typeof(SocialMe));
		}

		/// <summary>
		/// The cast throws InvalidCastException if existing does not implement ISocialMe. A null
		/// existing casts to null, and the copy then returns without change. This path skips
		/// InitializeObject.
		/// </summary>
		public override void CopyDataFrom(PersistentLib.PersistentObject existing) {
			Copy( (ISocialMe) existing);
		}

		/// <summary>
		/// Calls InitializeObject directly, then Copy(SocialMe), which calls it again with the same
		/// source before copying the values through the setters.
		/// </summary>
		public override PersistentLib.PersistentObject GetCopy() {
			var copy = new SocialMe();
			copy.InitializeObject(this);
			copy.Copy( this);
			return copy;
		}

		/// <summary>
		/// A null argument reaches the interface overload as null and yields false. An object that
		/// does not implement ISocialMe throws InvalidCastException at the cast.
		/// </summary>
		public override bool IsEqual(PersistentLib.PersistentObject copy) {
			return IsEqual((ISocialMe) copy);
		}
	}
	
	/// <summary>
	/// Carries the same eight properties and the same copy and compare logic as SocialMe, but
	/// derives from BaseTable and has no table mapping, SQL text, or row, reader or parameter
	/// methods.
	/// </summary>
	public class SocialMe_Base : BaseTable, ISocialMe {
		public enum Fields {
			_ID,
			_CountryID,
			_Facebook,
			_Youtube,
			_Twitter,
			_GooglePlus,
			_WebPage,
			_Eshop}
			
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_countryid;
		protected string _p_facebook;
		protected string _p_youtube;
		protected string _p_twitter;
		protected string _p_googleplus;
		protected string _p_webpage;
		protected string _p_eshop;

		/// <summary>
		/// Setters keep the same order as in SocialMe: SendPropertyChanging with the new value,
		/// then the field write, then SendPropertyChanged.
		/// </summary>
		public virtual System.Nullable<System.Guid> _ID {
			get {
				return _p_id;
			}
			set {
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		public virtual System.Nullable<System.Guid> _CountryID {
			get {
				return _p_countryid;
			}
			set {
				SendPropertyChanging("_CountryID", value);
				_p_countryid = value;
				SendPropertyChanged("_CountryID");
			}
		}
		public virtual string _Facebook {
			get {
				return _p_facebook;
			}
			set {
				SendPropertyChanging("_Facebook", value);
				_p_facebook = value;
				SendPropertyChanged("_Facebook");
			}
		}
		public virtual string _Youtube {
			get {
				return _p_youtube;
			}
			set {
				SendPropertyChanging("_Youtube", value);
				_p_youtube = value;
				SendPropertyChanged("_Youtube");
			}
		}
		public virtual string _Twitter {
			get {
				return _p_twitter;
			}
			set {
				SendPropertyChanging("_Twitter", value);
				_p_twitter = value;
				SendPropertyChanged("_Twitter");
			}
		}
		public virtual string _GooglePlus {
			get {
				return _p_googleplus;
			}
			set {
				SendPropertyChanging("_GooglePlus", value);
				_p_googleplus = value;
				SendPropertyChanged("_GooglePlus");
			}
		}
		public virtual string _WebPage {
			get {
				return _p_webpage;
			}
			set {
				SendPropertyChanging("_WebPage", value);
				_p_webpage = value;
				SendPropertyChanged("_WebPage");
			}
		}
		public virtual string _Eshop {
			get {
				return _p_eshop;
			}
			set {
				SendPropertyChanging("_Eshop", value);
				_p_eshop = value;
				SendPropertyChanged("_Eshop");
			}
		}
		
		/// <summary>
		/// Takes only a SocialMe_Base, so it cannot copy from a SocialMe even though both implement
		/// ISocialMe; Copy(ISocialMe) covers that case.
		/// </summary>
		protected virtual void InternalCopy(SocialMe_Base existingobject) {
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_countryid = existingobject._p_countryid;
			_p_facebook = existingobject._p_facebook;
			_p_youtube = existingobject._p_youtube;
			_p_twitter = existingobject._p_twitter;
			_p_googleplus = existingobject._p_googleplus;
			_p_webpage = existingobject._p_webpage;
			_p_eshop = existingobject._p_eshop;
		}

		/// <summary>
		/// Accepts any ISocialMe, including a SocialMe, and makes change calls for each property. A
		/// null argument leaves this unchanged.
		/// </summary>
		public virtual void Copy(ISocialMe existingobject) {
			if (existingobject == null) return;
			this._ID = existingobject._ID;
			this._CountryID = existingobject._CountryID;
			this._Facebook = existingobject._Facebook;
			this._Youtube = existingobject._Youtube;
			this._Twitter = existingobject._Twitter;
			this._GooglePlus = existingobject._GooglePlus;
			this._WebPage = existingobject._WebPage;
			this._Eshop = existingobject._Eshop;
		}
		
		/// <summary>
		/// Follows the same rules as SocialMe.IsEqual. Because both sides are read only through the
		/// interface, a SocialMe and a SocialMe_Base with equal values compare as equal.
		/// </summary>
		public virtual bool IsEqual(ISocialMe existingobject) {
			if (existingobject == null) return false;
			if (this._ID != existingobject._ID) return false;
			if (this._CountryID != existingobject._CountryID) return false;
			if (this._Facebook != existingobject._Facebook) return false;
			if (this._Youtube != existingobject._Youtube) return false;
			if (this._Twitter != existingobject._Twitter) return false;
			if (this._GooglePlus != existingobject._GooglePlus) return false;
			if (this._WebPage != existingobject._WebPage) return false;
			if (this._Eshop != existingobject._Eshop) return false;
			return true;
		}
	}

	/// <summary>
	/// Holds one ID and two text values. The Table attribute, PhysicalTableName and
	/// DefaultInsertQuery each name "StorageKey" and must stay in step.
	/// </summary>
	[Serializable]
	[PersistentLib.Table("StorageKey")]
	public class StorageKey : PersistentTable, IStorageKey	{
		/// <summary>
		/// _ID is 0, _AzureStorageKey 1 and _PmAppsStorageKey 2, matching the column order in the
		/// insert text.
		/// </summary>
		public enum Fields {
			_ID,
			_AzureStorageKey,
			_PmAppsStorageKey}


		protected System.Nullable<System.Guid> _p_id;
		protected string _p_azurestoragekey;
		protected string _p_pmappsstoragekey;

		[PersistentLib.Column("ID", typeof(System.Nullable<System.Guid>), false),PersistentLib.Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID{
			get {
				return _p_id;
			}
			set {
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		/// <summary>
		/// 2147483647 is int.MaxValue, used as the length in both attributes in place of the 500 on
		/// SocialMe's text columns.
		/// </summary>
		[PersistentLib.Column("AzureStorageKey", typeof(string), 2147483647),PersistentLib.Parameter("@AzureStorageKey", SqlDbType.NVarChar, 2147483647, "AzureStorageKey")]
		public virtual string _AzureStorageKey{
			get {
				return _p_azurestoragekey;
			}
			set {
				this.SendPropertyChanging("_AzureStorageKey", value);
				_p_azurestoragekey = value;
				this.SendPropertyChanged("_AzureStorageKey");
			}
		}
		[PersistentLib.Column("PmAppsStorageKey", typeof(string), 2147483647),PersistentLib.Parameter("@PmAppsStorageKey", SqlDbType.NVarChar, 2147483647, "PmAppsStorageKey")]
		public virtual string _PmAppsStorageKey{
			get {
				return _p_pmappsstoragekey;
			}
			set {
				this.SendPropertyChanging("_PmAppsStorageKey", value);
				_p_pmappsstoragekey = value;
				this.SendPropertyChanged("_PmAppsStorageKey");
			}
		}

		public override string PhysicalTableName {
			get { 
				return "StorageKey";
			}
		}

        protected static string DefaultInsertQuery =  "Insert into StorageKey ( " +
							"ID, " +
							"AzureStorageKey, " +
							"PmAppsStorageKey" +
							") Values ( @ID, @AzureStorageKey, @PmAppsStorageKey )";

		public override string InsertCommandText	{
			get { 
				return DefaultInsertQuery;
			}
		}

        /// <summary>
        /// Holds only the SET assignments, ID included, with no table name or condition.
        /// </summary>
        protected static string DefaultUpdateSetQuery =  "ID = @ID, " +
							"AzureStorageKey = @AzureStorageKey, " +
							"PmAppsStorageKey = @PmAppsStorageKey";

		public override string UpdateCommandSetText	{
			get { 
				return DefaultUpdateSetQuery;
			}
		}

		/// <summary>
		/// Copies the three fields directly with no change calls; a null source leaves this
		/// untouched.
		/// </summary>
		protected virtual void InternalCopy(StorageKey existingobject) {
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_azurestoragekey = existingobject._p_azurestoragekey;
			_p_pmappsstoragekey = existingobject._p_pmappsstoragekey;

		}

		/// <summary>
		/// Goes through the setters, so three changing and changed pairs are made; null returns at
		/// once.
		/// </summary>
		public virtual void Copy(IStorageKey existingobject) {
			if (existingobject == null) return;
			this._ID = existingobject._ID;
			this._AzureStorageKey = existingobject._AzureStorageKey;
			this._PmAppsStorageKey = existingobject._PmAppsStorageKey;
		}
		
		/// <summary>
		/// Guid? nulls compare equal to each other, and the strings compare by content with case
		/// sensitivity.
		/// </summary>
		public virtual bool IsEqual(IStorageKey existingobject) {
			if (existingobject == null) return false;
			if (this._ID != existingobject._ID) return false;
			if (this._AzureStorageKey != existingobject._AzureStorageKey) return false;
			if (this._PmAppsStorageKey != existingobject._PmAppsStorageKey) return false;
			return true;
		}
		
		/// <summary>
		/// Uses mixed-case column names, as ToRow does. A value that is neither a boxed Guid, a
		/// string nor null for its column makes the matching cast throw.
		/// </summary>
		public override void ParseRow(DataRow row) {
			this._ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
			this._AzureStorageKey = (string)GetRowValue(row, "AzureStorageKey");
			this._PmAppsStorageKey = (string)GetRowValue(row, "PmAppsStorageKey");
		}
		
		/// <summary>
		/// Uses upper-case field names, and item is cast to StorageKey on each line, so any other
		/// PersistentObject type throws.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader) {
			((StorageKey) item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((StorageKey) item)._AzureStorageKey = (string)reader.GetField("AZURESTORAGEKEY");
			((StorageKey) item)._PmAppsStorageKey = (string)reader.GetField("PMAPPSSTORAGEKEY");
		}

		public override DataRow ToRow(DataRow row) {
			BeforeToRow( row);
			SetRowValue( row, "ID", _ID);
			SetRowValue( row, "AzureStorageKey", _AzureStorageKey);
			SetRowValue( row, "PmAppsStorageKey", _PmAppsStorageKey);
			AfterToRow( row);
			return row;
		}
		
		/// <summary>
		/// Replaces DataParams with three parameters keyed by the @ names in the SQL text; the two
		/// text parameters get no size here.
		/// </summary>
		public override void BuildDataParams () {
			DataParams = new PersistentLib.SqlParamDictionary();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			DataParams.Add("@ID", param);
			param = SqlFactory.CreateParam("@AzureStorageKey", SqlDbType.NVarChar);
			param.SourceColumn = "AzureStorageKey";
			DataParams.Add("@AzureStorageKey", param);
			param = SqlFactory.CreateParam("@PmAppsStorageKey", SqlDbType.NVarChar);
			param.SourceColumn = "PmAppsStorageKey";
			DataParams.Add("@PmAppsStorageKey", param);
		}

		/// <summary>
		/// Keys must match those added in BuildDataParams.
		/// </summary>
		public override void UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist) {
			SetParameterValue( paramlist, "@ID", _ID);
			SetParameterValue( paramlist, "@AzureStorageKey", _AzureStorageKey);
			SetParameterValue( paramlist, "@PmAppsStorageKey", _PmAppsStorageKey);
		}
		
		/// <summary>
		/// Calls InitializeObject first, then makes the three property copies through the
		/// interface.
		/// </summary>
		public virtual void Copy(StorageKey existingobject) {
			this.InitializeObject(existingobject);
			Copy((IStorageKey) existingobject);
		}
		
		public virtual StorageKey Copy() {
			var copy = new StorageKey();
			copy.Copy( this);
			return copy;
		}

		/// <summary>
		/// The call binds to Copy(StorageKey), so InitializeObject runs, and any fields a subclass
		/// adds stay at their defaults.
		/// </summary>
		public virtual T Copy<T>() where T : StorageKey, new() {
			var copy = new T();
			copy.Copy( this);
			return copy;
		}
		
		private XmlSerializer GetXmlSerializer() {
			return new System.Xml.Serialization.XmlSerializer(typeof(StorageKey));
		}

		/// <summary>
		/// Throws InvalidCastException unless existing implements IStorageKey; null passes through
		/// and changes nothing. InitializeObject is not called on this path.
		/// </summary>
		public override void CopyDataFrom(PersistentLib.PersistentObject existing) {
			Copy( (IStorageKey) existing);
		}

		/// <summary>
		/// InitializeObject runs twice on the copy: once here and once inside Copy(StorageKey).
		/// </summary>
		public override PersistentLib.PersistentObject GetCopy() {
			var copy = new StorageKey();
			copy.InitializeObject(this);
			copy.Copy( this);
			return copy;
		}

		/// <summary>
		/// Null yields false; a type that does not implement IStorageKey throws at the cast.
		/// </summary>
		public override bool IsEqual(PersistentLib.PersistentObject copy) {
			return IsEqual((IStorageKey) copy);
		}
	}
	
	/// <summary>
	/// Has the same three properties and the same copy and compare logic as StorageKey, over
	/// BaseTable, without table mapping or SQL.
	/// </summary>
	public class StorageKey_Base : BaseTable, IStorageKey {
		public enum Fields {
			_ID,
			_AzureStorageKey,
			_PmAppsStorageKey}
			
		protected System.Nullable<System.Guid> _p_id;
		protected string _p_azurestoragekey;
		protected string _p_pmappsstoragekey;

		public virtual System.Nullable<System.Guid> _ID {
			get {
				return _p_id;
			}
			set {
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		public virtual string _AzureStorageKey {
			get {
				return _p_azurestoragekey;
			}
			set {
				SendPropertyChanging("_AzureStorageKey", value);
				_p_azurestoragekey = value;
				SendPropertyChanged("_AzureStorageKey");
			}
		}
		public virtual string _PmAppsStorageKey {
			get {
				return _p_pmappsstoragekey;
			}
			set {
				SendPropertyChanging("_PmAppsStorageKey", value);
				_p_pmappsstoragekey = value;
				SendPropertyChanged("_PmAppsStorageKey");
			}
		}
		
		/// <summary>
		/// Accepts only another StorageKey_Base and makes no change calls.
		/// </summary>
		protected virtual void InternalCopy(StorageKey_Base existingobject) {
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_azurestoragekey = existingobject._p_azurestoragekey;
			_p_pmappsstoragekey = existingobject._p_pmappsstoragekey;
		}

		public virtual void Copy(IStorageKey existingobject) {
			if (existingobject == null) return;
			this._ID = existingobject._ID;
			this._AzureStorageKey = existingobject._AzureStorageKey;
			this._PmAppsStorageKey = existingobject._PmAppsStorageKey;
		}
		
		/// <summary>
		/// Compares only through IStorageKey, so a StorageKey with the same values also counts as
		/// equal.
		/// </summary>
		public virtual bool IsEqual(IStorageKey existingobject) {
			if (existingobject == null) return false;
			if (this._ID != existingobject._ID) return false;
			if (this._AzureStorageKey != existingobject._AzureStorageKey) return false;
			if (this._PmAppsStorageKey != existingobject._PmAppsStorageKey) return false;
			return true;
		}
	}
}
#pragma warning restore 1591
