/*
 * Maps one EmployeeTMCateg row, made of four nullable Guid columns, onto a persistent object. Each
 * property setter wraps its write in change notifications. ParseRow and ReadReader load the
 * fields, ToRow writes them to a DataRow, and BuildDataParams with UpdateDataParameters binds them
 * to the @ID, @EmployeeID, @TMCategID and @TeachMeID placeholders of the static insert and update
 * texts. The copy methods all end in Copy(IEmployeeTMCateg). IsEqual treats two fields as equal
 * only when both are null or both hold the same Guid.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{


	[Table("EmployeeTMCateg")]
	[Serializable]
	public class EmployeeTMCateg : PersistentLib.PersistentTable, IEmployeeTMCateg
	{
		/// <summary>
		/// The placeholder names here and in the update text are the keys BuildDataParams creates,
		/// so a renamed column has to be changed in all three places.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into EmployeeTMCateg ( ID, EmployeeID, TMCategID, TeachMeID) Values ( @ID, @EmployeeID, @TMCategID, @TeachMeID )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, EmployeeID = @EmployeeID, TMCategID = @TMCategID, TeachMeID = @TeachMeID";
		public enum Fields 
		{
			_ID,
			_EmployeeID,
			_TMCategID,
			_TeachMeID
		}

		/// <summary>
		/// Backing stores. InternalCopy writes these without notifications.
		/// </summary>
		protected Guid? _p_id;
		protected Guid? _p_employeeid;
		protected Guid? _p_tmcategid;
		protected Guid? _p_teachmeid;


		/// <summary>
		/// Column, parameter and source column names must stay in step with the query texts and
		/// BuildDataParams.
		/// </summary>
		[Column("ID", typeof(Guid?), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		[Column("EmployeeID", typeof(Guid?), false)]
		[Parameter("@EmployeeID", SqlDbType.UniqueIdentifier, "EmployeeID")]
		public virtual Guid? _EmployeeID
		{
			get
			{
				return _p_employeeid;
			}
			set
			{
				this.SendPropertyChanging("_EmployeeID", value);
				_p_employeeid = value;
				SendPropertyChanged("_EmployeeID");
			}
		}

		[Column("TMCategID", typeof(Guid?), false)]
		[Parameter("@TMCategID", SqlDbType.UniqueIdentifier, "TMCategID")]
		public virtual Guid? _TMCategID
		{
			get
			{
				return _p_tmcategid;
			}
			set
			{
				this.SendPropertyChanging("_TMCategID", value);
				_p_tmcategid = value;
				SendPropertyChanged("_TMCategID");
			}
		}

		[Column("TeachMeID", typeof(Guid?), false)]
		[Parameter("@TeachMeID", SqlDbType.UniqueIdentifier, "TeachMeID")]
		public virtual Guid? _TeachMeID
		{
			get
			{
				return _p_teachmeid;
			}
			set
			{
				this.SendPropertyChanging("_TeachMeID", value);
				_p_teachmeid = value;
				SendPropertyChanged("_TeachMeID");
			}
		}



		public override string PhysicalTableName
		{
			get
			{
				return "EmployeeTMCateg";
			}
		}

		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}

		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}

		/// <summary>
		/// Direct field copy with no change notifications. A null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(EmployeeTMCateg existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_employeeid = existingobject._p_employeeid;
			_p_tmcategid = existingobject._p_tmcategid;
			_p_teachmeid = existingobject._p_teachmeid;
		}

		/// <summary>
		/// Assigns through the setters, so each of the four fields raises notifications. A null
		/// source returns early.
		/// </summary>
		public virtual void Copy(IEmployeeTMCateg existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_EmployeeID = existingobject._EmployeeID;
			_TMCategID = existingobject._TMCategID;
			_TeachMeID = existingobject._TeachMeID;
		}

		public virtual bool IsEqual(IEmployeeTMCateg existingobject)
		{
			Guid? v1, v2;

			if (existingobject == null) return false;
			v1 = (Nullable<Guid>)_ID;
			v2 = (Nullable<Guid>)existingobject._ID;
			// For each Guid, null equals only null. Guid.Empty is not equal to null, because
			// HasValue is compared first.
			if (v1.HasValue != v2.HasValue || (v1.HasValue && v1.GetValueOrDefault() != v2.GetValueOrDefault())) return false;
			v1 = (Nullable<Guid>)_EmployeeID;
			v2 = (Nullable<Guid>)existingobject._EmployeeID;
			if (v1.HasValue != v2.HasValue || (v1.HasValue && v1.GetValueOrDefault() != v2.GetValueOrDefault())) return false;
			v1 = (Nullable<Guid>)_TMCategID;
			v2 = (Nullable<Guid>)existingobject._TMCategID;
			if (v1.HasValue != v2.HasValue || (v1.HasValue && v1.GetValueOrDefault() != v2.GetValueOrDefault())) return false;
			v1 = (Nullable<Guid>)_TeachMeID;
			v2 = (Nullable<Guid>)existingobject._TeachMeID;
			if (v1.HasValue != v2.HasValue || (v1.HasValue && v1.GetValueOrDefault() != v2.GetValueOrDefault())) return false;

			return true;
		}


		
		/// <summary>
		/// DataRow column names are used as they are written in the table. Each assignment goes
		/// through a setter.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._ID = (Guid?)GetRowValue(row, "ID");
			this._EmployeeID = (Guid?)GetRowValue(row, "EmployeeID");
			this._TMCategID = (Guid?)GetRowValue(row, "TMCategID");
			this._TeachMeID = (Guid?)GetRowValue(row, "TeachMeID");
		}

		/// <summary>
		/// The reader is asked for upper-case names, and item must be an EmployeeTMCateg or the
		/// cast throws.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((EmployeeTMCateg)item)._ID = (Guid?)reader.GetField("ID");
			((EmployeeTMCateg)item)._EmployeeID = (Guid?)reader.GetField("EMPLOYEEID");
			((EmployeeTMCateg)item)._TMCategID = (Guid?)reader.GetField("TMCATEGID");
			((EmployeeTMCateg)item)._TeachMeID = (Guid?)reader.GetField("TEACHMEID");
		}

		public override DataRow ToRow(DataRow row)
		{
			// Fills and returns the same row, between the base class before and after hooks.
			base.BeforeToRow(row);
			
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "EmployeeID", _EmployeeID);
			SetRowValue(row, "TMCategID", _TMCategID);
			SetRowValue(row, "TeachMeID", _TeachMeID);
			
			base.AfterToRow(row);

			return row;
		}


		public override void BuildDataParams()
		{
			// Replaces DataParams with a new dictionary holding four UniqueIdentifier parameters,
			// keyed by placeholder name.
			DataParams = new SqlParamDictionary();
			IDbDataParameter p;

			p = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			p.SourceColumn = "ID";
			DataParams.Add("@ID", p);

			p = SqlFactory.CreateParam("@EmployeeID", SqlDbType.UniqueIdentifier);
			p.SourceColumn = "EmployeeID";
			DataParams.Add("@EmployeeID", p);

			p = SqlFactory.CreateParam("@TMCategID", SqlDbType.UniqueIdentifier);
			p.SourceColumn = "TMCategID";
			DataParams.Add("@TMCategID", p);

			p = SqlFactory.CreateParam("@TeachMeID", SqlDbType.UniqueIdentifier);
			p.SourceColumn = "TeachMeID";
			DataParams.Add("@TeachMeID", p);
		}


		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Writes the current values under the keys built by BuildDataParams.
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@EmployeeID", _EmployeeID);
			SetParameterValue(paramlist, "@TMCategID", _TMCategID);
			SetParameterValue(paramlist, "@TeachMeID", _TeachMeID);
		}


		/// <summary>
		/// InitializeObject runs before the fields are copied.
		/// </summary>
		public virtual void Copy(EmployeeTMCateg existingobject)
		{
			this.InitializeObject(existingobject);
			this.Copy((IEmployeeTMCateg)existingobject);
		}

		/// <summary>
		/// this is typed EmployeeTMCateg, so the call binds to Copy(EmployeeTMCateg), not to the
		/// interface overload, and runs InitializeObject too.
		/// </summary>
		public virtual EmployeeTMCateg Copy()
		{
			EmployeeTMCateg copy = new EmployeeTMCateg();
			copy.Copy(this);
			return copy;
		}

		public virtual T Copy<T>() where T : EmployeeTMCateg, new()
		{
			T copy = new T();
			((BririLor.EmployeeTMCateg)(object)copy).Copy(this);
			return copy;
		}

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(EmployeeTMCateg));
		}


		/// <summary>
		/// Throws InvalidCastException for an object without IEmployeeTMCateg. A null argument
		/// leaves this object untouched.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IEmployeeTMCateg)existing);
		}
		
		/// <summary>
		/// InitializeObject is called here and again inside Copy(EmployeeTMCateg).
		/// </summary>
		public override PersistentObject GetCopy()
		{
			EmployeeTMCateg copy = new EmployeeTMCateg();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// A null argument gives false, and a wrong type throws at the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((IEmployeeTMCateg)copy);
		}
		


	}
}
