using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using System.Linq;
using PersistentLib;

namespace BririLor 
{
	/// <summary>
	/// Persistent row of table TMCategTM with four nullable columns; the Table, Column and
	/// Parameter attributes repeat the names used by the query strings and mapping methods, so a
	/// renamed column must change in all of them.
	/// </summary>
	[Serializable()]
	[Table("TMCategTM")]
	public class TMCategTM : PersistentTable, ITMCategTM 
	{
	
		/// <summary>
		/// Ordinals follow the column order of the insert query and the mapping methods; keep them
		/// in step when a column is added.
		/// </summary>
		public enum Fields
		{
			_TMCategID = 0,
			_TeachMeID = 1,
			_No = 2,
			_WhoChangeTimestamp = 3,
		}
	
		#region Declare object fields
		protected System.Nullable<System.Guid>	_p_tmcategid;
		protected System.Nullable<System.Guid>	_p_teachmeid;
		protected System.Nullable<System.Int16>	_p_no;
		protected System.Nullable<System.DateTime>	_p_whochangetimestamp;
		#endregion

		#region Public properties
		[Column("TMCategID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@TMCategID", SqlDbType.UniqueIdentifier, "TMCategID")]
		public virtual System.Nullable<System.Guid> _TMCategID 
		{ 
			get { return _p_tmcategid; }
			set {
				// The change notice is raised before the field is written and the changed notice
				// after, so listeners see the old value first.
				SendPropertyChanging("_TMCategID", (value));
				_p_tmcategid = value;
				SendPropertyChanged("_TMCategID");
			}
		}
		[Column("TeachMeID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@TeachMeID", SqlDbType.UniqueIdentifier, "TeachMeID")]
		public virtual System.Nullable<System.Guid> _TeachMeID 
		{ 
			get { return _p_teachmeid; }
			set {
				SendPropertyChanging("_TeachMeID", (value));
				_p_teachmeid = value;
				SendPropertyChanged("_TeachMeID");
			}
		}
		[Column("No", typeof(System.Nullable<System.Int16>), false)]
		[Parameter("@No", SqlDbType.SmallInt, "No")]
		public virtual System.Nullable<System.Int16> _No 
		{ 
			get { return _p_no; }
			set {
				// Int16? is widened to Int32? for the change notice only; the stored value stays
				// Int16.
				SendPropertyChanging("_No", (System.Nullable<System.Int32>)(value));
				_p_no = value;
				SendPropertyChanged("_No");
			}
		}
		[Column("WhoChangeTimestamp", typeof(System.Nullable<System.DateTime>), false)]
		[Parameter("@WhoChangeTimestamp", SqlDbType.DateTime, "WhoChangeTimestamp")]
		public virtual System.Nullable<System.DateTime> _WhoChangeTimestamp 
		{ 
			get { return _p_whochangetimestamp; }
			set {
				SendPropertyChanging("_WhoChangeTimestamp", (value));
				_p_whochangetimestamp = value;
				SendPropertyChanged("_WhoChangeTimestamp");
			}
		}
		#endregion

		#region Constructor
		public TMCategTM()
		{
		}
		
		
	
	
		#endregion Constructor
	
		#region Query definitions
		/// <summary>
		/// Parameter names here must match the keys BuildDataParams and UpdateDataParameters use,
		/// or the command fails at run time.
		/// </summary>
		protected new static string DefaultInsertQuery = "Insert into TMCategTM ( TMCategID, TeachMeID, No, WhoChangeTimestamp) Values ( @TMCategID, @TeachMeID, @No, @WhoChangeTimestamp )";
		/// <summary>
		/// This SET list also assigns TMCategID and TeachMeID, so key values are written back on
		/// every update.
		/// </summary>
		protected new static string DefaultUpdateSetQuery = "TMCategID = @TMCategID, TeachMeID = @TeachMeID, No = @No, WhoChangeTimestamp = @WhoChangeTimestamp";
		#endregion Query definitions
	
		#region Table and property information
		/// <summary>
		/// Physical table name.
		/// </summary>
		public override string PhysicalTableName{ get{ return "TMCategTM"; }}

		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
		#endregion Table and property information
		
		#region Copy and Equals
		/// <summary>
		/// Copy all object properties to this instance only from baseclass. This type is not copied.
		/// </summary>
		/// <remarks>Perform only deep copy operation.</remarks>
		protected virtual void InternalCopy(TMCategTM existingobject)
		{
			// A null source leaves this instance unchanged and throws nothing.
			if (existingobject == null) return;
			
			// Writes the backing fields directly, so no change notices are raised, unlike Copy.
			_p_tmcategid = existingobject._p_tmcategid;
			_p_teachmeid = existingobject._p_teachmeid;
			_p_no = existingobject._p_no;
			_p_whochangetimestamp = existingobject._p_whochangetimestamp;
		}

		/// <summary>
		/// Copy all data from existing object to this instance (overriden to make it type safe).
		/// </summary>
		/// <remarks>Perform only deep copy operation.</remarks>
		public virtual void Copy(ITMCategTM existingobject)
		{
			// A null source is ignored; each assignment below goes through the setter and raises
			// change notices.
			if (existingobject == null) return;
			
			_TMCategID = existingobject._TMCategID;
			_TeachMeID = existingobject._TeachMeID;
			_No = existingobject._No;
			_WhoChangeTimestamp = existingobject._WhoChangeTimestamp;
		}

		/// <summary>
		/// Compares all data with data from a given object. Type must match.
		/// </summary>
		public virtual bool IsEqual(ITMCategTM existingobject)
		{
			// Null never equals, even when every field of this instance is null.
			if (existingobject == null) return false;
			
			// Lifted comparison of nullables: two nulls are equal, null against a value is not.
			if (_TMCategID != existingobject._TMCategID) return false;
			if (_TeachMeID != existingobject._TeachMeID) return false;
			if (_No != existingobject._No) return false;
			// DateTime values compare by ticks, so a timestamp that gained or lost precision on a
			// round trip counts as different.
			if (_WhoChangeTimestamp != existingobject._WhoChangeTimestamp) return false;
			return true;
		}

		#endregion Copy and Equals
		
		#region ADO.NET mapping methods
		/// <summary>
		/// Reads data from the row of a datatable into this object.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			// The direct casts throw if the row holds a value of another CLR type, such as an
			// Int32 in No.
			this._TMCategID = (System.Guid?)GetRowValue(row, "TMCategID");
			this._TeachMeID = (System.Guid?)GetRowValue(row, "TeachMeID");
			this._No = (System.Int16?)GetRowValue(row, "No");
			this._WhoChangeTimestamp = (System.DateTime?)GetRowValue(row, "WhoChangeTimestamp");
			}

		/// <summary>
		/// Column names are upper case here, unlike ParseRow; item must be a TMCategTM or the cast
		/// throws.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((TMCategTM)item)._TMCategID =  (System.Guid?)reader.GetField(  "TMCATEGID" );
			((TMCategTM)item)._TeachMeID =  (System.Guid?)reader.GetField(  "TEACHMEID" );
			((TMCategTM)item)._No =  (System.Int16?)reader.GetField(  "NO" );
			((TMCategTM)item)._WhoChangeTimestamp =  (System.DateTime?)reader.GetField(  "WHOCHANGETIMESTAMP" );

		}
		/// <summary>
		/// Puts data into the row of a datatable from this object.
		/// The data can be used later for updating.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{

			// BeforeToRow and AfterToRow bracket the writes, so base-class work in them sees the
			// row before and after all four columns are set.
			BeforeToRow(row);
			
			SetRowValue(row, "TMCategID", _TMCategID);
			SetRowValue(row, "TeachMeID", _TeachMeID);
			SetRowValue(row, "No", _No);
			SetRowValue(row, "WhoChangeTimestamp", _WhoChangeTimestamp);

			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Builds the database command parameters.
		/// </summary>
		public override void BuildDataParams()
		{
			// Replaces any earlier dictionary, so parameters built before are dropped.
			DataParams = new SqlParamDictionary();
			
			var prm_TMCategID = SqlFactory.CreateParam("@TMCategID", SqlDbType.UniqueIdentifier);
			// SourceColumn ties the parameter to the DataRow column for adapter-based updates; it
			// must match the names in ToRow.
			prm_TMCategID.SourceColumn = "TMCategID";
			DataParams.Add("@TMCategID", prm_TMCategID);
			
			var prm_TeachMeID = SqlFactory.CreateParam("@TeachMeID", SqlDbType.UniqueIdentifier);
			prm_TeachMeID.SourceColumn = "TeachMeID";
			DataParams.Add("@TeachMeID", prm_TeachMeID);
			
			var prm_No = SqlFactory.CreateParam("@No", SqlDbType.SmallInt);
			prm_No.SourceColumn = "No";
			DataParams.Add("@No", prm_No);
			
			var prm_WhoChangeTimestamp = SqlFactory.CreateParam("@WhoChangeTimestamp", SqlDbType.DateTime);
			prm_WhoChangeTimestamp.SourceColumn = "WhoChangeTimestamp";
			DataParams.Add("@WhoChangeTimestamp", prm_WhoChangeTimestamp);
			}

		/// <summary>
		/// Updates database command parameters with this object's actual data.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Keys must match those added in BuildDataParams.
			SetParameterValue(paramlist, "@TMCategID", _TMCategID);
			SetParameterValue(paramlist, "@TeachMeID", _TeachMeID);
			SetParameterValue(paramlist, "@No", _No);
			SetParameterValue(paramlist, "@WhoChangeTimestamp", _WhoChangeTimestamp);
			}

		#endregion ADO.NET mapping methods

		#region Copying support
		public virtual void Copy(TMCategTM existingobject)
		{
			// Base-class state is set up from the source before the data fields are copied.
			this.InitializeObject(existingobject);
			// Cast to the interface selects the field-copying overload and prevents recursion into
			// this method.
			Copy((ITMCategTM) existingobject);
		}

		/// <summary>
		/// Create a deep copy of the current object, based on the provided object type.
		/// </summary>
		public virtual TMCategTM Copy()
		{
			TMCategTM newitem = new TMCategTM();
			// Calls Copy(TMCategTM), so base-class state is copied as well as the fields.
			newitem.Copy(this);
			return newitem;
		}

		/// <summary>
		/// Create a deep copy of the current object, based on the provided object type.
		/// </summary>
		public virtual T Copy<T>() where T : TMCategTM, new()
		{
			// Lets a derived type be returned while the copy itself only sets the TMCategTM
			// fields.
			T newitem = new T();
			newitem.Copy(this);
			return newitem;
		}
		
		#endregion
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			// Creates a new serializer on each call.
			var serializer = new System.Xml.Serialization.XmlSerializer(typeof (TMCategTM));
			return serializer;
		}

		/// <summary>
		/// Copy all data from existing object to this instance (overriden to make it type safe).
		/// </summary>
		/// <remarks>Perform only deep copy operation.</remarks>
		public override void CopyDataFrom(PersistentObject existing)
		{
			// Throws InvalidCastException if existing does not implement ITMCategTM; base-class
			// state is not copied here.
			this.Copy((ITMCategTM)existing);
		}

		/// <summary>
		/// Create a deep copy of this object.
		/// </summary>
		/// <remarks>Perform only deep copy operation.</remarks>
		public override PersistentObject GetCopy()
		{
			// Always returns a TMCategTM, even when called on a derived type.
			var newitem = new TMCategTM();
			newitem.InitializeObject(this);
			newitem.Copy(this);
			return newitem;
		}

		/// <summary>
		/// Compares all data with data from a given object. Type must match.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			// Throws InvalidCastException when copy does not implement ITMCategTM, and compares
			// only the four data fields.
			return IsEqual((ITMCategTM)copy);
		}
	}
}
