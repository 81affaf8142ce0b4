/*
 * Maps one row of the Spot table to an object with four nullable columns: ID, Name, CategoryID and
 * CompanyID. Each property setter raises changing and changed notifications around the field
 * write. The column and parameter attributes, together with the insert and update texts, describe
 * how the object is stored. ParseRow and ReadReader fill it by column name, while ToRow and
 * UpdateDataParameters push the values back out. Copy, GetCopy and IsEqual clone and compare
 * objects field by field through the ISpot interface.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Web.UI;

using PersistentLib;

namespace BririLor
{
    [Serializable]
    [TableAttribute("Spot")]
	public class Spot : PersistentTable , ISpot
	{
		#region Protected Member Variables
		/// <summary>
		/// Backing fields. InternalCopy writes them directly and so skips the notifications that
		/// the property setters raise.
		/// </summary>
		protected System.Nullable<Guid> _p_id;
		protected string _p_name;
		protected System.Nullable<Guid> _p_categoryid;
		protected System.Nullable<Guid> _p_companyid;
		#endregion
		#region Public Properties
		[ColumnAttribute("ID", typeof(System.Nullable<Guid>), false)]
		[ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<Guid> _ID 
		{ 
			get { 
				return _p_id; 
			} 
			set {
				SendPropertyChanging("_ID", value);
				_p_id = value; 
				SendPropertyChanged("_ID");
			}
		}

		[ColumnAttribute("Name", typeof(string), 100)]
		[ParameterAttribute("@Name", SqlDbType.NVarChar, 100, "Name")]
		public virtual string _Name 
		{ 
			get { 
				return _p_name; 
			} 
			set {
				SendPropertyChanging("_Name", value);
				_p_name = value; 
				SendPropertyChanged("_Name");
			}
		}

		[ColumnAttribute("CategoryID", typeof(System.Nullable<Guid>), false)]
		[ParameterAttribute("@CategoryID", SqlDbType.UniqueIdentifier, "CategoryID")]
		public virtual System.Nullable<Guid> _CategoryID 
		{ 
			get { 
				return _p_categoryid; 
			} 
			set {
				SendPropertyChanging("_CategoryID", value);
				_p_categoryid = value; 
				SendPropertyChanged("_CategoryID");
			}
		}

		[ColumnAttribute("CompanyID", typeof(System.Nullable<Guid>), false)]
		[ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Nullable<Guid> _CompanyID 
		{ 
			get { 
				return _p_companyid; 
			} 
			set {
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value; 
				SendPropertyChanged("_CompanyID");
			}
		}

		#endregion
		
		
		#region Default Query Properties
		public enum Fields { _ID,_Name,_CategoryID,_CompanyID}
		public override string PhysicalTableName { get { return "Spot"; } }
		protected static string DefaultInsertQuery = "Insert into Spot ( ID, Name, CategoryID, CompanyID) Values ( @ID, @Name, @CategoryID, @CompanyID )";
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		/// <summary>
		/// Only a SET list, without a WHERE clause. ID appears in it, so the key column is written
		/// with the object's current _ID.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, Name = @Name, CategoryID = @CategoryID, CompanyID = @CompanyID";
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
		#endregion
		
		#region Internal Copy for copy constructor
		/// <summary>
		/// Raw field copy with no notifications; a null source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(Spot existingobject)	
		{
			if(existingobject == null) return;
			_p_id = existingobject._p_id; 
			_p_name = existingobject._p_name; 
			_p_categoryid = existingobject._p_categoryid; 
			_p_companyid = existingobject._p_companyid; 
		}
		#endregion
			

		#region ISpot Members
        /// <summary>
        /// Copies through the property setters, so each field raises changing and changed events; a
        /// null source is ignored.
        /// </summary>
        public virtual void Copy(ISpot existingobject)	
		{
			if(existingobject == null) return;
			_ID = existingobject._ID; 
			_Name = existingobject._Name; 
			_CategoryID = existingobject._CategoryID; 
			_CompanyID = existingobject._CompanyID; 


		}

		/// <summary>
		/// The Guid? comparison treats two nulls as equal and null versus a value as different.
		/// String != compares by value and is case-sensitive, so "Park" and "park" make the objects
		/// unequal.
		/// </summary>
		public virtual bool IsEqual(ISpot existingobject)
		{
			if(existingobject == null) return false;
			if(this._ID != existingobject._ID ) return false;
			if(this._Name != existingobject._Name) return false;
			if(this._CategoryID != existingobject._CategoryID ) return false;
			if(this._CompanyID != existingobject._CompanyID ) return false;
			return true;
		}
		#endregion
		
		#region BaseObject Overrides
		public override void ParseRow(DataRow row)
		{
			// Reads by column name, so the order of columns in the DataRow does not matter.
			_ID = (System.Nullable<Guid>)GetRowValue(row, "ID");
			_Name = (string)GetRowValue(row, "Name");
			_CategoryID = (System.Nullable<Guid>)GetRowValue(row, "CategoryID");
			_CompanyID = (System.Nullable<Guid>)GetRowValue(row, "CompanyID");
		}
		
		public override void ReadReader(PersistentLib.PersistentObject item, ReaderWrapper reader)
		{
			// Fills the item passed in, which need not be this object; anything that is not a Spot
			// or subclass throws InvalidCastException here.
			Spot obj = (Spot)item;
			obj._ID = (System.Nullable<Guid>)reader.GetField("ID");
			obj._Name = (string)reader.GetField("NAME");
			obj._CategoryID = (System.Nullable<Guid>)reader.GetField("CATEGORYID");
			obj._CompanyID = (System.Nullable<Guid>)reader.GetField("COMPANYID");
		}

		public override DataRow ToRow(DataRow row)
		{
			// The four column writes sit between the base hooks BeforeToRow and AfterToRow, and
			// the same row object is returned.
			BeforeToRow(row);
			SetRowValue(row, "ID",_ID ) ;
			SetRowValue(row, "Name",_Name ) ;
			SetRowValue(row, "CategoryID",_CategoryID ) ;
			SetRowValue(row, "CompanyID",_CompanyID ) ;
			AfterToRow(row);
			return row;
		}
		
		public override void BuildDataParams()
		{
			// Replaces any existing dictionary on each call. SourceColumn ties each parameter to
			// its DataRow column, and the keys are the names UpdateDataParameters looks up.
			DataParams = new SqlParamDictionary();
			IDbDataParameter p_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			p_ID.SourceColumn = "ID";
			DataParams.Add("@ID", p_ID);
			IDbDataParameter p_Name = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			p_Name.SourceColumn = "Name";
			DataParams.Add("@Name", p_Name);
			IDbDataParameter p_CategoryID = SqlFactory.CreateParam("@CategoryID", SqlDbType.UniqueIdentifier);
			p_CategoryID.SourceColumn = "CategoryID";
			DataParams.Add("@CategoryID", p_CategoryID);
			IDbDataParameter p_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			p_CompanyID.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", p_CompanyID);
		}
		
		public override void  UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID" , _ID );
			SetParameterValue(paramlist, "@Name" , _Name );
			SetParameterValue(paramlist, "@CategoryID" , _CategoryID );
			SetParameterValue(paramlist, "@CompanyID" , _CompanyID );
		}
		
		#endregion
	
		#region System Datatype Methods
		public virtual void Copy( Spot existingobject )	
		{
			// Runs the base InitializeObject with the source, then copies the four fields through
			// the ISpot overload.
			InitializeObject(existingobject);
			Copy((ISpot)existingobject);
		}
		
		public virtual Spot Copy()
		{
			Spot Spot = new Spot();
			Spot.Copy(this);
			return Spot;
		}
		
		/// <summary>
		/// Lets a subclass clone into its own type. Because this is typed as Spot, the Copy(Spot)
		/// overload is chosen over Copy(ISpot).
		/// </summary>
		public virtual T Copy<T> () where T: Spot, new()
		{
			T newSpot = new T();
			newSpot.Copy(this);
			return newSpot;
		}
		
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(Spot));
		}
		#endregion
	
		#region PersistentObject Methods
		public override void CopyDataFrom(PersistentLib.PersistentObject existing )
		{
			// The cast throws InvalidCastException when existing does not implement ISpot; a null
			// source casts to null and Copy ignores it.
			Copy((BririLor.ISpot)existing);
		}
		public override PersistentLib.PersistentObject GetCopy()
		{
			Spot Spot = new Spot();
			Spot.InitializeObject(this);
			Spot.Copy(this);
			return Spot;
		}
		
		public override bool IsEqual(PersistentLib.PersistentObject copy)
		{
			// A null argument casts to null and yields false; an object that is not an ISpot
			// throws on the cast.
			return IsEqual((BririLor.ISpot)copy);
		}
		#endregion
	}

}
