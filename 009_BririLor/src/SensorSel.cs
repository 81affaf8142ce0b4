/*
 * Maps one row of the SensorSel table, holding an int ID, a company Guid and a name, onto a
 * change-notifying object for the PersistentLib data layer. Values come in from a DataRow through
 * ParseRow or from a reader through ReadReader. They go out through ToRow, or through SQL
 * parameters that BuildDataParams creates and UpdateDataParameters fills, keyed by the names used
 * in the insert and update text. Setters raise change notifications, so the property-based Copy
 * methods report every field, while InternalCopy writes the backing fields silently.
 */
namespace BririLor
{	
	using System; 
		
	using System.Data;
	using System.Xml.Serialization;
	
	using Newtonsoft.Json;
    using PersistentLib;
	
	using Newtonsoft.Json.Linq;

    [PersistentLib.Table("SensorSel")]
	[Serializable]
	public class SensorSel : PersistentTable , ISensorSel
	{ 
		#region Definition
		#region Fields
		public enum Fields
		{
			_ID = 0, 
			_CompanyID = 1, 
			_Name = 2
		} 
		#endregion
		#region	Base Fields
		protected int? _p_id;
		protected Guid? _p_companyid;
		protected string _p_name;
		#endregion
		#region	Base Properties
		
		[PersistentLib.Column("ID", typeof(int?), true)]
		[PersistentLib.Parameter("@ID", SqlDbType.Int, "ID")]
		public virtual int? _ID
		{
			get	{ return _p_id; } 
			set	{ SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); } 
		}
		[PersistentLib.Column("CompanyID", typeof(Guid?), false)]
		[PersistentLib.Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Guid? _CompanyID
		{
			get	{ return _p_companyid; } 
			set	{ SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); } 
		}
		[PersistentLib.Column("Name", typeof(string), 50)]
		[PersistentLib.Parameter("@Name", SqlDbType.NVarChar, 50, "Name")]
        public virtual string _Name
		{
			get	{ return _p_name; } 
			set	{ SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); } 
		}
		#endregion
		#endregion
		#region Initialization
        public override string PhysicalTableName { get { return "SensorSel"; } }			
        public override string InsertCommandText { get { return DefaultInsertQuery; } }
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
		/// <summary>
		/// Copies the three backing fields directly, bypassing the setters, so no notifications
		/// fire; a null source leaves this object untouched.
		/// </summary>
		protected virtual void InternalCopy(SensorSel existingobject)
		{		
			if(null==existingobject) return;
			
			_p_id			= existingobject._p_id;
			_p_companyid			= existingobject._p_companyid;
			_p_name			= existingobject._p_name;
		}
		
        /// <summary>
        /// Goes through the setters, so each field raises its notifications even when the value
        /// does not change; a null source is ignored rather than clearing anything.
        /// </summary>
        public virtual void Copy(ISensorSel existingobject)
		{		
			if(null==existingobject) return;

			_ID			= existingobject._ID;
			_CompanyID			= existingobject._CompanyID;
			_Name			= existingobject._Name;

		}
        /// <summary>
        /// Nullable comparisons are lifted, so two null IDs count as equal but null against 5 does
        /// not; names compare case-sensitively, so "Hall" and "hall" give false. A null argument
        /// gives false.
        /// </summary>
        public virtual bool IsEqual(ISensorSel existingobject)
        {
            if (null == existingobject) return false;

            if (_ID != existingobject._ID)
                return false;
            if (_CompanyID != existingobject._CompanyID)
                return false;
            if (_Name != existingobject._Name)
                return false;

            return true;
        }

        public override void ParseRow(DataRow row)
		{
			// Each cast unboxes the stored value, so a column holding a different boxed type, such
			// as a long in ID, throws InvalidCastException.
			_ID	=	(int?)GetRowValue(row, "ID");
			_CompanyID	=	(Guid?)GetRowValue(row, "CompanyID");
			_Name	=	(string)GetRowValue(row, "Name");
		}
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((SensorSel)item)._ID	=	(int?)reader.GetField("ID");
			((SensorSel)item)._CompanyID	=	(Guid?)reader.GetField("COMPANYID");
			((SensorSel)item)._Name	=	(string)reader.GetField("NAME");
		}
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "Name", _Name);

			AfterToRow(row);
			
			return row;
		}
		/// <summary>
		/// Builds a new dictionary on every call; each SourceColumn names the DataRow column that
		/// ToRow writes for that value.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();

			IDbDataParameter paramID = SqlFactory.CreateParam("@ID",SqlDbType.Int);

			paramID.SourceColumn = "ID";
			DataParams.Add("@ID",paramID);

			IDbDataParameter paramCompanyID = SqlFactory.CreateParam("@CompanyID",SqlDbType.UniqueIdentifier);

			paramCompanyID.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID",paramCompanyID);

			IDbDataParameter paramName = SqlFactory.CreateParam("@Name",SqlDbType.NVarChar);

			paramName.SourceColumn = "Name";
			DataParams.Add("@Name",paramName);

		}
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@Name", _Name);

		}
		#endregion
		
		/// <summary>
		/// Neither statement includes ID: the insert sends only CompanyID and Name, and the SET
		/// list leaves ID out as well.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into SensorSel ( CompanyID, Name) Values ( @CompanyID, @Name )";
		protected static string DefaultUpdateSetQuery = "CompanyID = @CompanyID, Name = @Name";

		#region Method Extensions
		#region Copy
		public virtual void Copy(SensorSel existingobject)
		{
			InitializeObject(existingobject);
			Copy((ISensorSel)existingobject);
		}
		
		public virtual SensorSel Copy()
		{	
            SensorSel newinstance = new SensorSel();
			newinstance.Copy(this);
			return newinstance;
		}
		/// <summary>
		/// With T constrained to SensorSel, newinstance.Copy(this) binds to the Copy(SensorSel)
		/// overload, so a subclass instance is returned with InitializeObject applied and the three
		/// values set.
		/// </summary>
		public virtual T Copy<T>() where T : SensorSel, new()
		{	
			T newinstance = new T();
			newinstance.Copy(this);
			
			return newinstance;
		}
		#endregion
		#region Serialization
		XmlSerializer GetXmlSerializer()
		{
            return new XmlSerializer(typeof(SensorSel));
		}

        #endregion
		#endregion
        #region	 IPersistentObject Implemenmentation
        /// <summary>
        /// Throws InvalidCastException when existing does not implement ISensorSel; a null passes
        /// the cast and Copy then does nothing.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            Copy((ISensorSel)existing);
        }

        public override PersistentObject GetCopy()
        {
            SensorSel copy = new SensorSel();
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((ISensorSel)copy);
        }
        #endregion
	}
}
