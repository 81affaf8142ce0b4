/*
 * Maps one row of the HsRedemption table to an object holding seven nullable values. It moves
 * those values between the object, ADO.NET DataRows, a reader wrapper and SQL command parameters.
 * Each property setter raises change notifications around its field write, so every path that
 * assigns through properties reports each field, while InternalCopy writes the backing fields
 * silently. BuildDataParams creates parameters keyed by the same @-names that appear in the insert
 * and update SQL text and that UpdateDataParameters uses to set values. The Copy, GetCopy and
 * IsEqual overloads funnel into the IHsRedemption versions, so a new column has to be added to
 * each of them, to the enum and to both SQL strings.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace HairSalonLib
{
	/// <summary>
	/// The table name in this attribute, PhysicalTableName and both SQL strings all name
	/// HsRedemption and have to change together.
	/// </summary>
	[PersistentLib.Table("HsRedemption")]
	[Serializable]
	public class HsRedemption : PersistentLib.PersistentTable, IHsRedemption	// Table: HsRedemption
	{
		#region ENUMS
		/// <summary>
		/// Ordinals follow the column order used in the insert statement, ParseRow and ToRow, from
		/// 0 for ID to 6 for Points.
		/// </summary>
		public enum Fields
		{
			_ID = 0,
			_CompanyID = 1,
			_HsUserID = 2,
			_BranchID = 3,
			_HsRewardID = 4,
			_Timestamp = 5,
			_Points = 6,
		}
		#endregion

	    #region PROPERTIES

		/// <summary>
		/// Every property below follows one pattern: a protected backing field, a Column attribute
		/// giving the column name and CLR type, a Parameter attribute giving the placeholder and
		/// SqlDbType, and a setter that passes the new value to SendPropertyChanging before the
		/// write and calls SendPropertyChanged after it.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		[PersistentLib.Column("ID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return _p_id; }
			set
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected System.Nullable<System.Guid> _p_companyid;
		[PersistentLib.Column("CompanyID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			get { return _p_companyid; }
			set
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		protected System.Nullable<System.Guid> _p_hsuserid;
		[PersistentLib.Column("HsUserID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.Parameter("@HsUserID", SqlDbType.UniqueIdentifier, "HsUserID")]
		public virtual System.Nullable<System.Guid> _HsUserID
		{
			get { return _p_hsuserid; }
			set
			{
				SendPropertyChanging("_HsUserID", value);
				_p_hsuserid = value;
				SendPropertyChanged("_HsUserID");
			}
		}

		protected System.Nullable<System.Guid> _p_branchid;
		[PersistentLib.Column("BranchID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual System.Nullable<System.Guid> _BranchID
		{
			get { return _p_branchid; }
			set
			{
				SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}

		protected System.Nullable<System.Guid> _p_hsrewardid;
		[PersistentLib.Column("HsRewardID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.Parameter("@HsRewardID", SqlDbType.UniqueIdentifier, "HsRewardID")]
		public virtual System.Nullable<System.Guid> _HsRewardID
		{
			get { return _p_hsrewardid; }
			set
			{
				SendPropertyChanging("_HsRewardID", value);
				_p_hsrewardid = value;
				SendPropertyChanged("_HsRewardID");
			}
		}

		protected System.Nullable<System.DateTime> _p_timestamp;
		/// <summary>
		/// Maps to SqlDbType.DateTime here and in BuildDataParams, so a change of column type has
		/// to be made in both places.
		/// </summary>
		[PersistentLib.Column("Timestamp", typeof(System.Nullable<System.DateTime>), false)]
		[PersistentLib.Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
		public virtual System.Nullable<System.DateTime> _Timestamp
		{
			get { return _p_timestamp; }
			set
			{
				SendPropertyChanging("_Timestamp", value);
				_p_timestamp = value;
				SendPropertyChanged("_Timestamp");
			}
		}

		protected System.Nullable<int> _p_points;
		/// <summary>
		/// Nullable, so a redemption can carry no points value at all, which is distinct from zero
		/// points.
		/// </summary>
		[PersistentLib.Column("Points", typeof(System.Nullable<int>), false)]
		[PersistentLib.Parameter("@Points", SqlDbType.Int, "Points")]
		public virtual System.Nullable<int> _Points
		{
			get { return _p_points; }
			set
			{
				SendPropertyChanging("_Points", value);
				_p_points = value;
				SendPropertyChanged("_Points");
			}
		}
		#endregion

	    public override string PhysicalTableName { get { return "HsRedemption"; } }

	    #region SQL DECLARATIONS
		protected static string DefaultInsertQuery = "Insert into HsRedemption ( ID, CompanyID, HsUserID, BranchID, HsRewardID, Timestamp, Points) Values ( @ID, @CompanyID, @HsUserID, @BranchID, @HsRewardID, @Timestamp, @Points )";
		public override string InsertCommandText { get { return DefaultInsertQuery; } }

		/// <summary>
		/// Holds only the SET list, and ID is assigned too, so an update rewrites all seven columns
		/// from the current property values.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, HsUserID = @HsUserID, BranchID = @BranchID, HsRewardID = @HsRewardID, Timestamp = @Timestamp, Points = @Points";
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
		#endregion

	    #region METHODS FOR DATA
		/// <summary>
		/// Copies the backing fields directly, so no change notifications fire; a null argument
		/// leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(HsRedemption existingobject)
		{
			if (null == existingobject)
				return;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_hsuserid = existingobject._p_hsuserid;
			_p_branchid = existingobject._p_branchid;
			_p_hsrewardid = existingobject._p_hsrewardid;
			_p_timestamp = existingobject._p_timestamp;
			_p_points = existingobject._p_points;
		}

		/// <summary>
		/// Assigns through the setters, so each of the seven fields raises changing and changed
		/// notifications even when the value is the same; a null argument does nothing.
		/// </summary>
		public virtual void Copy(IHsRedemption existingobject)
		{
			if (null == existingobject)
				return;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_HsUserID = existingobject._HsUserID;
			_BranchID = existingobject._BranchID;
			_HsRewardID = existingobject._HsRewardID;
			_Timestamp = existingobject._Timestamp;
			_Points = existingobject._Points;
		}

		/// <summary>
		/// Uses lifted nullable comparison, so two nulls count as equal and a null against a value
		/// as unequal; for example, _Points 5 against null returns false at the Points check.
		/// Timestamps have to match exactly.
		/// </summary>
		public virtual bool IsEqual(IHsRedemption existingobject)
		{
			if (null == existingobject)
				return false;
			if (_ID != existingobject._ID)
				return false;
			if (_CompanyID != existingobject._CompanyID)
				return false;
			if (_HsUserID != existingobject._HsUserID)
				return false;
			if (_BranchID != existingobject._BranchID)
				return false;
			if (_HsRewardID != existingobject._HsRewardID)
				return false;
			if (_Timestamp != existingobject._Timestamp)
				return false;
			if (_Points != existingobject._Points)
				return false;
			return true;
		}

		/// <summary>
		/// Goes through the setters, so parsing a row raises notifications; each cast unboxes, so a
		/// boxed value of another type, such as a long for Points, throws InvalidCastException.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (System.Nullable<System.Guid>) GetRowValue(row, "ID");
			_CompanyID = (System.Nullable<System.Guid>) GetRowValue(row, "CompanyID");
			_HsUserID = (System.Nullable<System.Guid>) GetRowValue(row, "HsUserID");
			_BranchID = (System.Nullable<System.Guid>) GetRowValue(row, "BranchID");
			_HsRewardID = (System.Nullable<System.Guid>) GetRowValue(row, "HsRewardID");
			_Timestamp = (System.Nullable<System.DateTime>) GetRowValue(row, "Timestamp");
			_Points = (System.Nullable<System.Int32>) GetRowValue(row, "Points");
		}

		/// <summary>
		/// Fills item, not this; the cast throws if item is not an HsRedemption, and fields are
		/// looked up by upper-case column names.
		/// </summary>
		public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
		{
			((HsRedemption)item)._ID = (System.Nullable<System.Guid>) reader.GetField("ID");
			((HsRedemption)item)._CompanyID = (System.Nullable<System.Guid>) reader.GetField("COMPANYID");
			((HsRedemption)item)._HsUserID = (System.Nullable<System.Guid>) reader.GetField("HSUSERID");
			((HsRedemption)item)._BranchID = (System.Nullable<System.Guid>) reader.GetField("BRANCHID");
			((HsRedemption)item)._HsRewardID = (System.Nullable<System.Guid>) reader.GetField("HSREWARDID");
			((HsRedemption)item)._Timestamp = (System.Nullable<System.DateTime>) reader.GetField("TIMESTAMP");
			((HsRedemption)item)._Points = (System.Nullable<System.Int32>) reader.GetField("POINTS");
		}

		/// <summary>
		/// BeforeToRow and AfterToRow bracket the seven writes, and the same row that was passed in
		/// is returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "HsUserID", _HsUserID);
			SetRowValue(row, "BranchID", _BranchID);
			SetRowValue(row, "HsRewardID", _HsRewardID);
			SetRowValue(row, "Timestamp", _Timestamp);
			SetRowValue(row, "Points", _Points);
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Replaces DataParams with a new dictionary on each call, so earlier parameters and their
		/// values are dropped; SourceColumn ties each parameter to the DataRow column that ToRow
		/// fills.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new PersistentLib.SqlParamDictionary();
			System.Data.IDbDataParameter p_id = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			p_id.SourceColumn = "ID";
			DataParams.Add("@ID", p_id);
			System.Data.IDbDataParameter p_companyid = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			p_companyid.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", p_companyid);
			System.Data.IDbDataParameter p_hsuserid = SqlFactory.CreateParam("@HsUserID", SqlDbType.UniqueIdentifier);
			p_hsuserid.SourceColumn = "HsUserID";
			DataParams.Add("@HsUserID", p_hsuserid);
			System.Data.IDbDataParameter p_branchid = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			p_branchid.SourceColumn = "BranchID";
			DataParams.Add("@BranchID", p_branchid);
			System.Data.IDbDataParameter p_hsrewardid = SqlFactory.CreateParam("@HsRewardID", SqlDbType.UniqueIdentifier);
			p_hsrewardid.SourceColumn = "HsRewardID";
			DataParams.Add("@HsRewardID", p_hsrewardid);
			System.Data.IDbDataParameter p_timestamp = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
			p_timestamp.SourceColumn = "Timestamp";
			DataParams.Add("@Timestamp", p_timestamp);
			System.Data.IDbDataParameter p_points = SqlFactory.CreateParam("@Points", SqlDbType.Int);
			p_points.SourceColumn = "Points";
			DataParams.Add("@Points", p_points);
		}

		/// <summary>
		/// Writes the current property values into the given list under the same keys that
		/// BuildDataParams uses.
		/// </summary>
		public override void UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@HsUserID", _HsUserID);
			SetParameterValue(paramlist, "@BranchID", _BranchID);
			SetParameterValue(paramlist, "@HsRewardID", _HsRewardID);
			SetParameterValue(paramlist, "@Timestamp", _Timestamp);
			SetParameterValue(paramlist, "@Points", _Points);
		}

		/// <summary>
		/// InitializeObject runs first, and then the seven values are copied through the setters.
		/// </summary>
		public virtual void Copy(HsRedemption existingobject)
		{
			InitializeObject(existingobject);
			Copy((IHsRedemption)existingobject);
		}

		/// <summary>
		/// Because this is statically an HsRedemption, item.Copy(this) resolves to
		/// Copy(HsRedemption), so the new item goes through InitializeObject and then the field
		/// copy.
		/// </summary>
		public virtual HsRedemption Copy()
		{
			var item = new HsRedemption();
			item.Copy(this);
			return item;
		}

		/// <summary>
		/// Resolves to the same Copy(HsRedemption) overload; T lets a caller get back a subclass
		/// instance, and that virtual method does the copying unless T overrides it.
		/// </summary>
		public virtual T Copy<T>() where T : HsRedemption, new()
		{
			T item = new T();
			item.Copy(this);
			return item;
		}

		/// <summary>
		/// Builds a new serializer for the HsRedemption type on every call.
		/// </summary>
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(HsRedemption));
		}

		/// <summary>
		/// The cast throws for any type that does not implement IHsRedemption, while null passes
		/// the cast and leaves the fields unchanged; unlike Copy(HsRedemption), it does not call
		/// InitializeObject.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IHsRedemption)existing);
		}

		/// <summary>
		/// Calls InitializeObject(this) and then Copy(this), which resolves to Copy(HsRedemption)
		/// and so calls InitializeObject again before copying the values.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			var item = new HsRedemption();
			item.InitializeObject(this);
			item.Copy(this);
			return item;
		}

		/// <summary>
		/// A null argument yields false through IsEqual(IHsRedemption), and a non-null object that
		/// does not implement IHsRedemption throws InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IHsRedemption)copy);
		}

		#endregion

	}
}
