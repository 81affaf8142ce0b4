/*
 * Maps one row of the HsOfferProduct table, which pairs an offer GUID with a product GUID, to an
 * object and moves the pair between the object, DataRow instances, a data reader and SQL command
 * parameters. Setters wrap each write in change notifications, BuildDataParams creates the two
 * named parameters, UpdateDataParameters fills them, and the insert and update texts use the same
 * parameter names. No separate ID column exists, so the two GUIDs are the only values describing a
 * row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace HairSalonLib
{
    [Serializable()]
    [Table("HsOfferProduct")]
    public class HsOfferProduct : PersistentTable, IHsOfferProduct
    {
        protected Guid? _p_hsofferid;
        ///<summary>
        /// _HsOfferID: Property for HsOfferID, Type: Nullable&lt;Guid&gt;
        ///</summary>
        [Column("HsOfferID", typeof(Nullable<Guid>), false)]
        [Parameter("@HsOfferID", System.Data.SqlDbType.UniqueIdentifier, "HsOfferID")]
        public virtual Guid? _HsOfferID
        {
            get { return _p_hsofferid; }
            set 
            {
                // The changing notice goes out with the new value before the write and the changed
                // notice after it, the same order the other setter uses.
                SendPropertyChanging("_HsOfferID", value);
		        _p_hsofferid = value;
                SendPropertyChanged("_HsOfferID");
            }
        }
        protected Guid? _p_hsproductid;
        ///<summary>
        /// _HsProductID: Property for HsProductID, Type: Nullable&lt;Guid&gt;
        ///</summary>
        [Column("HsProductID", typeof(Nullable<Guid>), false)]
        [Parameter("@HsProductID", System.Data.SqlDbType.UniqueIdentifier, "HsProductID")]
        public virtual Guid? _HsProductID
        {
            get { return _p_hsproductid; }
            set 
            {
                SendPropertyChanging("_HsProductID", value);
		        _p_hsproductid = value;
                SendPropertyChanged("_HsProductID");
            }
        }

        public override string PhysicalTableName { get { return "HsOfferProduct"; } }
	    public override string InsertCommandText { get { return DefaultInsertQuery; } }
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

        public enum Fields
        {
            _HsOfferID = 0, 
            _HsProductID = 1
        }

        /// <summary>
        /// Two columns paired with the two parameters built in BuildDataParams; both names must
        /// change together.
        /// </summary>
        protected static string DefaultInsertQuery = @"Insert into HsOfferProduct ( HsOfferID, HsProductID) Values ( @HsOfferID, @HsProductID )";
        /// <summary>
        /// No WHERE clause here and both columns are assigned, so an update writes the whole pair
        /// from the object's current values.
        /// </summary>
        protected static string DefaultUpdateSetQuery = @"HsOfferID = @HsOfferID, HsProductID = @HsProductID";

        protected virtual void InternalCopy(HsOfferProduct existingobject)
        {
            if ((object)existingobject == null) return;
            _p_hsofferid = existingobject._p_hsofferid;
            _p_hsproductid = existingobject._p_hsproductid;
        }

        public virtual void Copy(IHsOfferProduct existingobject)
        {
            if (existingobject == null) return;
            _HsOfferID = existingobject._HsOfferID;
            _HsProductID = existingobject._HsProductID;
        }
     
        /// <summary>
        /// Two nulls compare equal and null against a GUID unequal, so two new objects with nothing
        /// set are equal.
        /// </summary>
        public virtual bool IsEqual(IHsOfferProduct existingobject)
        {
            if (existingobject == null) return false;
            if (_HsOfferID != existingobject._HsOfferID) return false;
            if (_HsProductID != existingobject._HsProductID) return false;
            return true;
        }

        /// <summary>
        /// Each cast unboxes, so the row value must be a boxed Guid or a null reference.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            _HsOfferID = (Guid?)GetRowValue(row, "HsOfferID");
            _HsProductID = (Guid?)GetRowValue(row, "HsProductID");
        }

        /// <summary>
        /// item must be an HsOfferProduct or the cast throws; column names are requested in upper
        /// case.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((HsOfferProduct)item)._HsOfferID = (Guid?)reader.GetField("HSOFFERID");
            ((HsOfferProduct)item)._HsProductID = (Guid?)reader.GetField("HSPRODUCTID");
        }

        public override DataRow ToRow(DataRow row)
        {
            BeforeToRow(row);
            SetRowValue(row, "HsOfferID", _HsOfferID);
            SetRowValue(row, "HsProductID", _HsProductID);
            AfterToRow(row);
            return row;
        }

        /// <summary>
        /// Replaces DataParams with a new dictionary on every call, dropping earlier parameters.
        /// </summary>
        public override void BuildDataParams()
        {
            DataParams = new SqlParamDictionary();
		    IDbDataParameter paramHsOfferID = SqlFactory.CreateParam("@HsOfferID", System.Data.SqlDbType.UniqueIdentifier);
            paramHsOfferID.SourceColumn = "HsOfferID";
            DataParams.Add("@HsOfferID", paramHsOfferID);
		    IDbDataParameter paramHsProductID = SqlFactory.CreateParam("@HsProductID", System.Data.SqlDbType.UniqueIdentifier);
            paramHsProductID.SourceColumn = "HsProductID";
            DataParams.Add("@HsProductID", paramHsProductID);
        }

        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
		    SetParameterValue(paramlist, "@HsOfferID", _HsOfferID);
		    SetParameterValue(paramlist, "@HsProductID", _HsProductID);
        }

        /// <summary>
        /// InitializeObject on the source runs before the setters copy the two GUIDs.
        /// </summary>
        public virtual void Copy(HsOfferProduct existingobject)
        {
			InitializeObject(existingobject);
            Copy((IHsOfferProduct)existingobject);
        }

        public virtual HsOfferProduct Copy()
        {
            HsOfferProduct newobject = new HsOfferProduct();
            newobject.Copy(this);
            return newobject;
        }

        /// <summary>
        /// Only the two GUIDs are copied into the new T; anything T adds keeps its defaults.
        /// </summary>
        public virtual T Copy<T>()
            where T:HsOfferProduct, new()
        {
            T newobject = new T();
            newobject.Copy(this);
            return newobject;
        }

        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(HsOfferProduct));
        }

        /// <summary>
        /// Input that does not implement IHsOfferProduct throws on the cast; null leaves this
        /// object unchanged.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            Copy((IHsOfferProduct)existing);
        }

        /// <summary>
        /// The result is always a plain HsOfferProduct, even if this is a subclass.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            HsOfferProduct copy = new HsOfferProduct();
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((IHsOfferProduct)copy);
        }
    }
}
