/*
 * Maps one row of the DealerCompany table, a pair of nullable Guid columns CompanyID and DealerID,
 * onto properties, and converts it to and from DataRow objects, data readers and SQL parameters.
 * It follows the same pattern as Dealer: setters raise changing and changed notifications,
 * InternalCopy writes fields without them, and the typed Copy overloads run InitializeObject
 * before copying through the interface. The SQL strings, BuildDataParams and UpdateDataParameters
 * share the names @CompanyID and @DealerID and must be kept in step.
 */
using System;
using System.Xml.Serialization;
using PersistentLib;
using System.Data;

namespace BririLor
{
	[Serializable()]
	[Table("DealerCompany")]
	public class DealerCompany : PersistentTable, IDealerCompany
	{
		public enum Fields
		{
			_CompanyID,
			_DealerID		}
		#region Database Field Map
		protected Guid? _p_companyid;
		[Column("CompanyID", typeof(Guid?), false)]
		[Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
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
		protected Guid? _p_dealerid;
		[Column("DealerID", typeof(Guid?), false)]
		[Parameter("@DealerID", SqlDbType.UniqueIdentifier, "DealerID")]
		public virtual Guid? _DealerID
		{
			get { return _p_dealerid; }
			set
			{
				SendPropertyChanging("_DealerID", value);
				_p_dealerid = value;
				SendPropertyChanged("_DealerID");
			}
		}

		public override string PhysicalTableName { get { return "DealerCompany";} }

		#endregion Database Field Map

		#region Sql Generation

		protected static string DefaultInsertQuery = "Insert into DealerCompany" +
			" ( CompanyID, DealerID) Values ( @CompanyID, @DealerID )";
		/// <summary>
		/// The SET list rewrites both columns, so an update writes the whole current pair back.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "CompanyID = @CompanyID, DealerID = @DealerID";

		/// <summary>
		/// INSERT INTO query for this type of object
		/// </summary>
		public override string InsertCommandText { get { return DefaultInsertQuery; } }

		/// <summary>
		/// Set of fields for UPDATE ... SET query (without "UPDATE statement and "WHERE") for this type of object
		/// </summary>
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		#endregion SQL Generation

		#region Copy

		/// <summary>
		/// Copies the two backing fields without raising notifications; a null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(DealerCompany existingobject)
		{
			if(existingobject == null) return;
			this._p_companyid = existingobject._p_companyid;
			this._p_dealerid = existingobject._p_dealerid;
		}

		/// <summary>
		/// Uses the setters, so each call raises two notification pairs; a null source returns
		/// without change.
		/// </summary>
		public virtual void Copy(IDealerCompany existingobject)
		{
			if( existingobject == null ) return;
			this._CompanyID = existingobject._CompanyID;
			this._DealerID = existingobject._DealerID;
		}

		#endregion Copy

		#region Equal

		/// <summary>
		/// Uses lifted Guid? equality, so two null IDs compare equal and a null against a value
		/// does not; a null argument returns false.
		/// </summary>
		public virtual bool IsEqual(IDealerCompany existingobject)
		{
			if( existingobject == null ) return false;
			if (this._CompanyID != existingobject._CompanyID) return false;
			if (this._DealerID != existingobject._DealerID) return false;
			return true;
		}

		#endregion Equal

		#region Row Conversion

		/// <summary>
		/// Each cast accepts null or a boxed Guid; any other stored type throws
		/// InvalidCastException.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._CompanyID = (Guid?)GetRowValue(row, "CompanyID");
			this._DealerID = (Guid?)GetRowValue(row, "DealerID");
		}

		/// <summary>
		/// Casts item to DealerCompany and fills it from upper-case column keys; this object itself
		/// is not changed.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((DealerCompany)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
			((DealerCompany)item)._DealerID = (Guid?)reader.GetField("DEALERID");
		}

		/// <summary>
		/// The row passed in is filled between BeforeToRow and AfterToRow and then returned.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			SetRowValue(row, "CompanyID", this._CompanyID);
			SetRowValue(row, "DealerID", this._DealerID);

			AfterToRow(row);
			return row;
		}

		#endregion Row Conversion

		#region Parameters

		/// <summary>
		/// Creates a new dictionary on each call holding two UniqueIdentifier parameters keyed by
		/// name; their values are set later by UpdateDataParameters.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter fld_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			fld_CompanyID.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", fld_CompanyID);
			IDbDataParameter fld_DealerID = SqlFactory.CreateParam("@DealerID", SqlDbType.UniqueIdentifier);
			fld_DealerID.SourceColumn = "DealerID";
			DataParams.Add("@DealerID", fld_DealerID);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
			SetParameterValue(paramlist, "@DealerID", this._DealerID);
		}


		#endregion Parameters

		#region Create and Copy Members

		/// <summary>
		/// The cast selects the interface overload; without it, this method would call itself
		/// endlessly.
		/// </summary>
		public virtual void Copy(DealerCompany existingobject)
		{
			this.InitializeObject(existingobject);
			this.Copy((IDealerCompany) existingobject);
		}

		public virtual DealerCompany Copy()
		{
			DealerCompany copy= new DealerCompany();
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Creates a T, any DealerCompany subclass with a public parameterless constructor, and
		/// copies through Copy(DealerCompany).
		/// </summary>
		public virtual T Copy<T>()
			where T :DealerCompany, new()
		{
			T copy= new T();
			copy.Copy(this);
			return copy;
		}

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(DealerCompany));
		}

		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IDealerCompany) existing);
		}

		/// <summary>
		/// InitializeObject runs here and again through Copy(DealerCompany).
		/// </summary>
		public override PersistentObject GetCopy()
		{
			DealerCompany copy = new DealerCompany();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// A null argument gives false; an object that does not implement IDealerCompany throws on
		/// the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IDealerCompany)copy);
		}
		#endregion Create and Copy Members

	}
}
