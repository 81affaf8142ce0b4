/*
 * Maps one row of the PlayMeCateg table, with the columns ID, CompanyID and Name, onto a
 * PersistentLib persistent object. The base class takes the insert statement and update SET
 * fragment from the overridden text properties. It binds them to parameters that BuildDataParams
 * creates and UpdateDataParameters fills from the current property values. ParseRow and ReadReader
 * load the properties from a DataRow or a reader, and ToRow writes them back. The Copy, GetCopy
 * and IsEqual overloads duplicate or compare the three fields through the IPlayMeCateg interface.
 */
using System;
using System.Data;
using System.Xml.Serialization;
namespace BririLor
{
	[Serializable]
	[PersistentLib.TableAttribute("PlayMeCateg")]
	public partial class PlayMeCateg : PersistentLib.PersistentTable, IPlayMeCateg
	{
		#region Local Declarations
        protected System.Guid? _p_id;
        protected System.Guid? _p_companyid;
        protected System.String _p_name;
        /// <summary>
        /// The @ parameter names here must match the keys added in BuildDataParams and set in
        /// UpdateDataParameters, or the statements get no values.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into PlayMeCateg ( ID, CompanyID, Name) Values ( @ID, @CompanyID, @Name )";
        protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, Name = @Name";
		#endregion
		#region Construction and Finalization
        public PlayMeCateg()
        {
        }
        /// <summary>
        /// The member names mirror the property names, not the column names.
        /// </summary>
        public enum Fields
        {
            _ID,
            _CompanyID,
            _Name,
        }
		#endregion
		#region Public Properties
		[PersistentLib.ColumnAttribute("ID", typeof(System.Guid?), false)]
		[PersistentLib.ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Guid? _ID
		{
			get { return _p_id; }
			set
			{
				// The changing notification carries the incoming value before the field is
				// overwritten, and the changed notification follows after.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		[PersistentLib.ColumnAttribute("CompanyID", typeof(System.Guid?), false)]
		[PersistentLib.ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Guid? _CompanyID
		{
			get { return _p_companyid; }
			set
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}
		[PersistentLib.ColumnAttribute("Name", typeof(System.String), 50)]
		[PersistentLib.ParameterAttribute("@Name", SqlDbType.NVarChar, 50, "Name")]
		public virtual System.String _Name
		{
			get { return _p_name; }
			set
			{
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}
		#endregion
		#region Protected Properties
		public override string PhysicalTableName { get { return "PlayMeCateg"; } }
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
		#endregion
		#region Protected and Private Methods
		/// <summary>
		/// Writes the backing fields directly, so no change notifications fire. A null source is
		/// ignored.
		/// </summary>
		protected virtual void InternalCopy(PlayMeCateg existingobject)
        {
            if (existingobject == null) return;
            _p_id = existingobject._p_id;
            _p_companyid = existingobject._p_companyid;
            _p_name = existingobject._p_name;
		}
		#endregion
		#region Data Support
		/// <summary>
		/// Assigns through the properties, so each field raises its changing and changed
		/// notifications. A null source leaves the object unchanged.
		/// </summary>
		public virtual void Copy(IPlayMeCateg existingobject)
		{
            if (existingobject == null) return;
            this._ID = existingobject._ID;
            this._CompanyID = existingobject._CompanyID;
            this._Name = existingobject._Name;
		}
		/// <summary>
		/// Compares all three fields with ==, so two null Guids count as equal, and names are
		/// compared by exact string value.
		/// </summary>
		public virtual bool IsEqual(IPlayMeCateg existingobject)
		{
            if (existingobject == null) return false;
            if (this._ID != existingobject._ID) return false;
            if (this._CompanyID != existingobject._CompanyID) return false;
            if (this._Name != existingobject._Name) return false;
			return true;
		}
		public override void ParseRow(DataRow row)
		{
            // GetRowValue results are cast directly, so the stored values must already be a Guid
            // or null for the IDs and a string or null for Name.
            this._ID = (System.Guid?)GetRowValue(row, "ID");
            this._CompanyID = (System.Guid?)GetRowValue(row, "CompanyID");
            this._Name = (System.String)GetRowValue(row, "Name");
		}
		public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
		{
            ((PlayMeCateg)item)._ID = (System.Guid?)reader.GetField("ID");
            ((PlayMeCateg)item)._CompanyID = (System.Guid?)reader.GetField("COMPANYID");
            ((PlayMeCateg)item)._Name = (System.String)reader.GetField("NAME");
		}
		public override DataRow ToRow(DataRow row)
		{
			// The column writes are bracketed by the BeforeToRow and AfterToRow hooks, which
			// receive the same row.
			BeforeToRow(row);
            SetRowValue(row, "ID", this._ID);
            SetRowValue(row, "CompanyID", this._CompanyID);
            SetRowValue(row, "Name", this._Name);
			AfterToRow(row);
			return row;
		}
		/// <summary>
		/// Replaces any existing parameter dictionary. SourceColumn ties each parameter to its
		/// DataRow column.
		/// </summary>
		public override void BuildDataParams()
		{
			this.DataParams = new PersistentLib.SqlParamDictionary();
			System.Data.IDbDataParameter newparam =	SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			newparam.SourceColumn = "ID";
			this.DataParams.Add("@ID", newparam);
			newparam = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			newparam.SourceColumn = "CompanyID";
			this.DataParams.Add("@CompanyID", newparam);
			newparam = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			newparam.SourceColumn = "Name";
			this.DataParams.Add("@Name", newparam);
		}
		public override void UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist)
		{
            SetParameterValue(paramlist, "@ID", _ID);
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            SetParameterValue(paramlist, "@Name", _Name);
		}
		/// <summary>
		/// InitializeObject runs before the field copy, so base state is taken from the source
		/// first.
		/// </summary>
		public virtual void Copy(PlayMeCateg existingobject)
		{
			InitializeObject(existingobject);
			Copy((IPlayMeCateg)existingobject);
		}
		public virtual PlayMeCateg Copy()
	 	{
            PlayMeCateg item = new PlayMeCateg();
			item.Copy(this);
			return item;
		}
		/// <summary>
		/// Because Copy(PlayMeCateg) is virtual, an override in T runs for the new instance.
		/// </summary>
		public virtual T Copy<T>() where T : PlayMeCateg,new()
	 	{
			T item = new T();
			((PlayMeCateg)item).Copy(this);
			return item;
		}
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(PlayMeCateg));
		}
		/// <summary>
		/// Casting to IPlayMeCateg throws for objects that do not implement it. A null source
		/// passes through and changes nothing.
		/// </summary>
		public override void CopyDataFrom(PersistentLib.PersistentObject existing)
		{
            this.Copy((IPlayMeCateg)existing);
		}
		/// <summary>
		/// Builds a fresh instance, runs InitializeObject on it, then copies the fields through the
		/// virtual Copy(PlayMeCateg).
		/// </summary>
		public override PersistentLib.PersistentObject GetCopy()
		{
            PlayMeCateg item = new PlayMeCateg();
			item.InitializeObject(this);
			item.Copy(this);
			return item;
		}
		/// <summary>
		/// Uses the same interface cast as CopyDataFrom, so a copy that is not an IPlayMeCateg
		/// throws rather than returning false.
		/// </summary>
		public override bool IsEqual(PersistentLib.PersistentObject copy)
		{
            return this.IsEqual((IPlayMeCateg)copy);
		}
		#endregion
	}
}
