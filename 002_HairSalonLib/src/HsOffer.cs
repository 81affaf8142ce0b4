/*
 * Maps one row of the HsOffer table to an object with ten properties and moves those values
 * between the object, DataRow instances, a data reader and SQL command parameters. Each setter
 * wraps the field write in change notifications from the PersistentTable base, so loading through
 * ParseRow, ReadReader or Copy(IHsOffer) goes through the setters, while InternalCopy writes the
 * fields directly. Column names, parameter names and Fields ordinals must stay aligned across the
 * insert text, the update set text, BuildDataParams and UpdateDataParameters, because parameters
 * are looked up by name string. BuildDataParams creates the parameter set, and
 * UpdateDataParameters fills a dictionary keyed the same way with the current values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace HairSalonLib
{
    [Serializable()]
    [Table("HsOffer")]
    public class HsOffer : PersistentTable, IHsOffer
    {
        /// <summary>
        /// Backing field for _ID; within this class only the setter and InternalCopy write it.
        /// </summary>
        protected Guid? _p_id;
        ///<summary>
        /// _ID: Property for ID, Type: Nullable&lt;Guid&gt;
        ///</summary>
        [Column("ID", typeof(Nullable<Guid>), false)]
        [Parameter("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID")]
        public virtual Guid? _ID
        {
            get { return _p_id; }
            set 
            {
                // The changing notice is sent with the incoming value before the field is
                // overwritten and the changed notice after, so a handler on the first still sees
                // the old value through the getter; every property in the class keeps this order.
                SendPropertyChanging("_ID", value);
		        _p_id = value;
                SendPropertyChanged("_ID");
            }
        }
        protected Guid? _p_companyid;
        ///<summary>
        /// _CompanyID: Property for CompanyID, Type: Nullable&lt;Guid&gt;
        ///</summary>
        [Column("CompanyID", typeof(Nullable<Guid>), false)]
        [Parameter("@CompanyID", System.Data.SqlDbType.UniqueIdentifier, "CompanyID")]
        public virtual Guid? _CompanyID
        {
            get { return _p_companyid; }
            set 
            {
                SendPropertyChanging("_CompanyID", value);
		        _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }
        protected Guid? _p_branchid;
        ///<summary>
        /// _BranchID: Property for BranchID, Type: Nullable&lt;Guid&gt;
        ///</summary>
        [Column("BranchID", typeof(Nullable<Guid>), false)]
        [Parameter("@BranchID", System.Data.SqlDbType.UniqueIdentifier, "BranchID")]
        public virtual Guid? _BranchID
        {
            get { return _p_branchid; }
            set 
            {
                SendPropertyChanging("_BranchID", value);
		        _p_branchid = value;
                SendPropertyChanged("_BranchID");
            }
        }
        /// <summary>
        /// The attributes give Name a size of 200, but the setter neither trims nor checks length,
        /// so longer text is stored as is.
        /// </summary>
        protected String _p_name;
        ///<summary>
        /// _Name: Property for Name, Type: String, Size: 200
        ///</summary>
        [Column("Name", typeof(String), 200)]
        [Parameter("@Name", System.Data.SqlDbType.NVarChar, 200, "Name")]
        public virtual String _Name
        {
            get { return _p_name; }
            set 
            {
                SendPropertyChanging("_Name", value);
		        _p_name = value;
                SendPropertyChanged("_Name");
            }
        }
        protected String _p_description;
        ///<summary>
        /// _Description: Property for Description, Type: String, Size: int.MaxValue
        ///</summary>
        [Column("Description", typeof(String), int.MaxValue)]
        [Parameter("@Description", System.Data.SqlDbType.NVarChar, int.MaxValue, "Description")]
        public virtual String _Description
        {
            get { return _p_description; }
            set 
            {
                SendPropertyChanging("_Description", value);
		        _p_description = value;
                SendPropertyChanged("_Description");
            }
        }
        /// <summary>
        /// Nullable, so an offer with no points value holds null rather than 0; IsEqual treats null
        /// and 0 as different.
        /// </summary>
        protected Int32? _p_points;
        ///<summary>
        /// _Points: Property for Points, Type: Nullable&lt;Int32&gt;
        ///</summary>
        [Column("Points", typeof(Nullable<Int32>), false)]
        [Parameter("@Points", System.Data.SqlDbType.Int, "Points")]
        public virtual Int32? _Points
        {
            get { return _p_points; }
            set 
            {
                SendPropertyChanging("_Points", value);
		        _p_points = value;
                SendPropertyChanged("_Points");
            }
        }
        protected String _p_imagepath;
        ///<summary>
        /// _ImagePath: Property for ImagePath, Type: String, Size: int.MaxValue
        ///</summary>
        [Column("ImagePath", typeof(String), int.MaxValue)]
        [Parameter("@ImagePath", System.Data.SqlDbType.NVarChar, int.MaxValue, "ImagePath")]
        public virtual String _ImagePath
        {
            get { return _p_imagepath; }
            set 
            {
                SendPropertyChanging("_ImagePath", value);
		        _p_imagepath = value;
                SendPropertyChanged("_ImagePath");
            }
        }
        protected Boolean? _p_active;
        ///<summary>
        /// _Active: Property for Active, Type: Nullable&lt;Boolean&gt;
        ///</summary>
        [Column("Active", typeof(Nullable<Boolean>), false)]
        [Parameter("@Active", System.Data.SqlDbType.Bit, "Active")]
        public virtual Boolean? _Active
        {
            get { return _p_active; }
            set 
            {
                SendPropertyChanging("_Active", value);
		        _p_active = value;
                SendPropertyChanged("_Active");
            }
        }
        protected DateTime? _p_created;
        ///<summary>
        /// _Created: Property for Created, Type: Nullable&lt;DateTime&gt;
        ///</summary>
        [Column("Created", typeof(Nullable<DateTime>), false)]
        [Parameter("@Created", System.Data.SqlDbType.DateTime, "Created")]
        public virtual DateTime? _Created
        {
            get { return _p_created; }
            set 
            {
                SendPropertyChanging("_Created", value);
		        _p_created = value;
                SendPropertyChanged("_Created");
            }
        }
        protected Boolean? _p_hasproducts;
        ///<summary>
        /// _HasProducts: Property for HasProducts, Type: Nullable&lt;Boolean&gt;
        ///</summary>
        [Column("HasProducts", typeof(Nullable<Boolean>), false)]
        [Parameter("@HasProducts", System.Data.SqlDbType.Bit, "HasProducts")]
        public virtual Boolean? _HasProducts
        {
            get { return _p_hasproducts; }
            set 
            {
                SendPropertyChanging("_HasProducts", value);
		        _p_hasproducts = value;
                SendPropertyChanged("_HasProducts");
            }
        }

        /// <summary>
        /// The same table name appears in this literal and in both query strings, so renaming the
        /// table means changing all three.
        /// </summary>
        public override string PhysicalTableName { get { return "HsOffer"; } }
	    /// <summary>
	    /// Insert and update text come from the protected static strings below, which are shared by
	    /// every HsOffer instance; reassigning one changes it for all of them.
	    /// </summary>
	    public override string InsertCommandText { get { return DefaultInsertQuery; } }
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

        /// <summary>
        /// Ordinals follow the column order used in the insert text, the parameter list and
        /// ParseRow, from ID at 0 to HasProducts at 9.
        /// </summary>
        public enum Fields
        {
            _ID = 0, 
            _CompanyID = 1, 
            _BranchID = 2, 
            _Name = 3, 
            _Description = 4, 
            _Points = 5, 
            _ImagePath = 6, 
            _Active = 7, 
            _Created = 8, 
            _HasProducts = 9
        }

        /// <summary>
        /// Ten columns paired one-to-one with the ten @-parameters built in BuildDataParams; a
        /// column added here needs a matching parameter there and in UpdateDataParameters, or the
        /// statement refers to a parameter that is never supplied.
        /// </summary>
        protected static string DefaultInsertQuery = @"Insert into HsOffer ( ID, CompanyID, BranchID, Name, Description, Points, ImagePath, Active, Created, HasProducts) Values ( @ID, @CompanyID, @BranchID, @Name, @Description, @Points, @ImagePath, @Active, @Created, @HasProducts )";
        /// <summary>
        /// Holds only the SET assignments with no WHERE clause, and it assigns ID as well, so the
        /// key column is written with the object's current _ID value.
        /// </summary>
        protected static string DefaultUpdateSetQuery = @"ID = @ID, CompanyID = @CompanyID, BranchID = @BranchID, Name = @Name, Description = @Description, Points = @Points, ImagePath = @ImagePath, Active = @Active, Created = @Created, HasProducts = @HasProducts";

        /// <summary>
        /// Copies raw field values without the setters, so no change notifications are raised; the
        /// (object) cast makes the null check a plain reference test instead of any overloaded
        /// operator.
        /// </summary>
        protected virtual void InternalCopy(HsOffer existingobject)
        {
            if ((object)existingobject == null) return;
            _p_id = existingobject._p_id;
            _p_companyid = existingobject._p_companyid;
            _p_branchid = existingobject._p_branchid;
            _p_name = existingobject._p_name;
            _p_description = existingobject._p_description;
            _p_points = existingobject._p_points;
            _p_imagepath = existingobject._p_imagepath;
            _p_active = existingobject._p_active;
            _p_created = existingobject._p_created;
            _p_hasproducts = existingobject._p_hasproducts;
        }

        /// <summary>
        /// Goes through every setter, so ten changing/changed notice pairs fire even for values
        /// that do not change; a null source leaves this object untouched. Strings are copied by
        /// reference, which is harmless because String is immutable.
        /// </summary>
        public virtual void Copy(IHsOffer existingobject)
        {
            if (existingobject == null) return;
            _ID = existingobject._ID;
            _CompanyID = existingobject._CompanyID;
            _BranchID = existingobject._BranchID;
            _Name = existingobject._Name;
            _Description = existingobject._Description;
            _Points = existingobject._Points;
            _ImagePath = existingobject._ImagePath;
            _Active = existingobject._Active;
            _Created = existingobject._Created;
            _HasProducts = existingobject._HasProducts;
        }
     
        /// <summary>
        /// Compares all ten properties with lifted operators: two nulls count as equal and null
        /// against a value as unequal, so _Points null against 0 returns false. Strings compare by
        /// content, not by reference.
        /// </summary>
        public virtual bool IsEqual(IHsOffer existingobject)
        {
            if (existingobject == null) return false;
            if (_ID != existingobject._ID) return false;
            if (_CompanyID != existingobject._CompanyID) return false;
            if (_BranchID != existingobject._BranchID) return false;
            if (_Name != existingobject._Name) return false;
            if (_Description != existingobject._Description) return false;
            if (_Points != existingobject._Points) return false;
            if (_ImagePath != existingobject._ImagePath) return false;
            if (_Active != existingobject._Active) return false;
            // DateTime equality checks ticks only, so two Created values with the same ticks but a
            // different Kind still count as equal.
            if (_Created != existingobject._Created) return false;
            if (_HasProducts != existingobject._HasProducts) return false;
            return true;
        }

        /// <summary>
        /// Each cast is an unbox, so the value must be boxed as exactly the target type or be a
        /// null reference; for example, an Int64 in Points throws InvalidCastException instead of
        /// converting.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            _ID = (Guid?)GetRowValue(row, "ID");
            _CompanyID = (Guid?)GetRowValue(row, "CompanyID");
            _BranchID = (Guid?)GetRowValue(row, "BranchID");
            _Name = (String)GetRowValue(row, "Name");
            _Description = (String)GetRowValue(row, "Description");
            _Points = (Int32?)GetRowValue(row, "Points");
            _ImagePath = (String)GetRowValue(row, "ImagePath");
            _Active = (Boolean?)GetRowValue(row, "Active");
            _Created = (DateTime?)GetRowValue(row, "Created");
            _HasProducts = (Boolean?)GetRowValue(row, "HasProducts");
        }

        /// <summary>
        /// Writes into the item passed in, not into this instance, and the item must be an HsOffer
        /// or the cast throws. Column names are requested here in upper case, unlike the mixed-case
        /// names used with DataRow.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((HsOffer)item)._ID = (Guid?)reader.GetField("ID");
            ((HsOffer)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
            ((HsOffer)item)._BranchID = (Guid?)reader.GetField("BRANCHID");
            ((HsOffer)item)._Name = (String)reader.GetField("NAME");
            ((HsOffer)item)._Description = (String)reader.GetField("DESCRIPTION");
            ((HsOffer)item)._Points = (Int32?)reader.GetField("POINTS");
            ((HsOffer)item)._ImagePath = (String)reader.GetField("IMAGEPATH");
            ((HsOffer)item)._Active = (Boolean?)reader.GetField("ACTIVE");
            ((HsOffer)item)._Created = (DateTime?)reader.GetField("CREATED");
            ((HsOffer)item)._HasProducts = (Boolean?)reader.GetField("HASPRODUCTS");
        }

        /// <summary>
        /// BeforeToRow runs before the ten writes and AfterToRow after them; the same row is
        /// returned so calls can be chained.
        /// </summary>
        public override DataRow ToRow(DataRow row)
        {
            BeforeToRow(row);
            SetRowValue(row, "ID", _ID);
            SetRowValue(row, "CompanyID", _CompanyID);
            SetRowValue(row, "BranchID", _BranchID);
            SetRowValue(row, "Name", _Name);
            SetRowValue(row, "Description", _Description);
            SetRowValue(row, "Points", _Points);
            SetRowValue(row, "ImagePath", _ImagePath);
            SetRowValue(row, "Active", _Active);
            SetRowValue(row, "Created", _Created);
            SetRowValue(row, "HasProducts", _HasProducts);
            AfterToRow(row);
            return row;
        }

        /// <summary>
        /// Each call replaces DataParams with a new dictionary, dropping earlier parameters and
        /// their values. Each parameter's SourceColumn names the DataRow column it maps to, and the
        /// dictionary key repeats the parameter name so UpdateDataParameters can find it.
        /// </summary>
        public override void BuildDataParams()
        {
            DataParams = new SqlParamDictionary();
		    IDbDataParameter paramID = SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
            paramID.SourceColumn = "ID";
            DataParams.Add("@ID", paramID);
		    IDbDataParameter paramCompanyID = SqlFactory.CreateParam("@CompanyID", System.Data.SqlDbType.UniqueIdentifier);
            paramCompanyID.SourceColumn = "CompanyID";
            DataParams.Add("@CompanyID", paramCompanyID);
		    IDbDataParameter paramBranchID = SqlFactory.CreateParam("@BranchID", System.Data.SqlDbType.UniqueIdentifier);
            paramBranchID.SourceColumn = "BranchID";
            DataParams.Add("@BranchID", paramBranchID);
		    IDbDataParameter paramName = SqlFactory.CreateParam("@Name", System.Data.SqlDbType.NVarChar);
            paramName.SourceColumn = "Name";
            DataParams.Add("@Name", paramName);
		    IDbDataParameter paramDescription = SqlFactory.CreateParam("@Description", System.Data.SqlDbType.NVarChar);
            paramDescription.SourceColumn = "Description";
            DataParams.Add("@Description", paramDescription);
		    IDbDataParameter paramPoints = SqlFactory.CreateParam("@Points", System.Data.SqlDbType.Int);
            paramPoints.SourceColumn = "Points";
            DataParams.Add("@Points", paramPoints);
		    IDbDataParameter paramImagePath = SqlFactory.CreateParam("@ImagePath", System.Data.SqlDbType.NVarChar);
            paramImagePath.SourceColumn = "ImagePath";
            DataParams.Add("@ImagePath", paramImagePath);
		    IDbDataParameter paramActive = SqlFactory.CreateParam("@Active", System.Data.SqlDbType.Bit);
            paramActive.SourceColumn = "Active";
            DataParams.Add("@Active", paramActive);
		    IDbDataParameter paramCreated = SqlFactory.CreateParam("@Created", System.Data.SqlDbType.DateTime);
            paramCreated.SourceColumn = "Created";
            DataParams.Add("@Created", paramCreated);
		    IDbDataParameter paramHasProducts = SqlFactory.CreateParam("@HasProducts", System.Data.SqlDbType.Bit);
            paramHasProducts.SourceColumn = "HasProducts";
            DataParams.Add("@HasProducts", paramHasProducts);
        }

        /// <summary>
        /// Writes the current property values into the given dictionary by key; the keys must match
        /// those added in BuildDataParams.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
		    SetParameterValue(paramlist, "@ID", _ID);
		    SetParameterValue(paramlist, "@CompanyID", _CompanyID);
		    SetParameterValue(paramlist, "@BranchID", _BranchID);
		    SetParameterValue(paramlist, "@Name", _Name);
		    SetParameterValue(paramlist, "@Description", _Description);
		    SetParameterValue(paramlist, "@Points", _Points);
		    SetParameterValue(paramlist, "@ImagePath", _ImagePath);
		    SetParameterValue(paramlist, "@Active", _Active);
		    SetParameterValue(paramlist, "@Created", _Created);
		    SetParameterValue(paramlist, "@HasProducts", _HasProducts);
        }

        /// <summary>
        /// Runs InitializeObject on the source first and then the field copy through the setters; a
        /// call with an argument typed as HsOffer picks this overload over Copy(IHsOffer).
        /// </summary>
        public virtual void Copy(HsOffer existingobject)
        {
			InitializeObject(existingobject);
            Copy((IHsOffer)existingobject);
        }

        /// <summary>
        /// this is statically an HsOffer, so the call picks Copy(HsOffer) and the new object also
        /// goes through InitializeObject.
        /// </summary>
        public virtual HsOffer Copy()
        {
            HsOffer newobject = new HsOffer();
            newobject.Copy(this);
            return newobject;
        }

        /// <summary>
        /// Creates T with its parameterless constructor and copies only the HsOffer fields into it;
        /// anything T adds keeps its default values.
        /// </summary>
        public virtual T Copy<T>()
            where T:HsOffer, new()
        {
            T newobject = new T();
            newobject.Copy(this);
            return newobject;
        }

        /// <summary>
        /// Builds a new serializer for the HsOffer type on every call.
        /// </summary>
        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(HsOffer));
        }

        /// <summary>
        /// A non-null object that does not implement IHsOffer makes the cast throw
        /// InvalidCastException; null passes the cast and leaves this object unchanged.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            Copy((IHsOffer)existing);
        }

        /// <summary>
        /// Calls InitializeObject directly before Copy(HsOffer); the result is always a plain
        /// HsOffer, even when this is a subclass.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            HsOffer copy = new HsOffer();
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// Null yields false through IsEqual(IHsOffer), while an object of another type makes the
        /// cast throw instead of returning false.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((IHsOffer)copy);
        }
    }
}
