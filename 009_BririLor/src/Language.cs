// THIS IS GENERATED CODE - you should NEVER modify this code
using System;
using System.Data;
using System.Xml;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Maps the two-column Language table in the same way as Device: attributed properties with
	/// change notifications, row and reader mapping, parameter building, and static insert and
	/// update SQL, whose names must all agree.
	/// </summary>
	[Serializable()]
	[TableAttribute("Language")]
	public class Language : PersistentTable,ILanguage
	{
	// constructors
		public Language()
		{
		}

	// instance fields
		protected Nullable<Guid>                     _p_id                       ;
		[ColumnAttribute("ID",typeof(Nullable<Guid>),false)] // EDGuid
		[ParameterAttribute("@ID",SqlDbType.UniqueIdentifier,"ID")]
		public virtual Nullable<Guid>    _ID
		{
			get { return _p_id;}
			// Changing fires with the new value before the store and changed after it; "_ID"
			// equals Fields._ID.ToString().
			set { this.SendPropertyChanging("_ID",value);
				  _p_id = value;
			      this.SendPropertyChanged("_ID");}
		}

		protected String                      _p_name                     ;
		/// <summary>
		/// Name is limited to 100 characters in both the column and the parameter attribute.
		/// </summary>
		[ColumnAttribute("Name",typeof(String),100)] // EDAscii
		[ParameterAttribute("@Name",SqlDbType.NVarChar,100,"Name")]
		public virtual String    _Name
		{
			get { return _p_name;}
			set { this.SendPropertyChanging("_Name",value);
				  _p_name = value;
			      this.SendPropertyChanged("_Name");}
		}

		public enum Fields
		{
			_ID,
			_Name
		}

	// instance property
		public override string          PhysicalTableName {  get {return "Language"; } }

	// instance property
		public override string             InsertCommandText {  get {return DefaultInsertQuery; } }

	// instance property
		public override string             UpdateCommandSetText {  get {return DefaultUpdateSetQuery; } }

	// instance methods
		protected virtual void   InternalCopy(Language existingobject)
		{
			// Copies the backing fields without raising notifications; null is a no-op.
			if (existingobject == null) return;

			_p_id                       = existingobject._p_id                      ;
			_p_name                     = existingobject._p_name                    ;
		}

		/// <summary>
		/// Goes through the setters, so both properties raise notifications; null is a no-op.
		/// </summary>
		public virtual void Copy(ILanguage existingobject)
		{
			if (existingobject == null) return;

			_ID                         = existingobject._ID                        ;
			_Name                       = existingobject._Name                      ;
		}

		/// <summary>
		/// Null gives false. The Guid? != treats two nulls as equal, and Name is compared by string
		/// content, case-sensitively.
		/// </summary>
		public virtual bool IsEqual(ILanguage existingobject)
		{
			if (existingobject == null) return false;
			if (_ID                        != existingobject._ID                       ) return false;
			if (_Name                      != existingobject._Name                     ) return false;

			return true;
		}

		/// <summary>
		/// Values are unboxed to the exact property type: null yields null, and a value of another
		/// type throws.
		/// </summary>
		public override  void          ParseRow(DataRow row)
		{
			_ID                         = (Nullable<Guid>)                     GetRowValue(row,"ID"                       );
			_Name                       = (String)                     GetRowValue(row,"Name"                     );
		}

		/// <summary>
		/// Writes into item, which must be a Language, and reads the name column as upper-case
		/// "NAME".
		/// </summary>
		public override  void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((Language)item)._ID                    = (Nullable<Guid>)                      reader.GetField("ID"                        );
			((Language)item)._Name                  = (String)                      reader.GetField("NAME"                      );
		}

		/// <summary>
		/// BeforeToRow and AfterToRow bracket the two writes, and the passed row is returned.
		/// </summary>
		public override  DataRow       ToRow(DataRow row) 
		{
			BeforeToRow(row);

			SetRowValue(row,"ID"                        , _ID                       );
			SetRowValue(row,"Name"                      , _Name                     );

			AfterToRow(row);
			return row;
		}

		public override  void BuildDataParams()
		{
			// Each call replaces DataParams; values are filled later by UpdateDataParameters under
			// the same @ID and @Name keys.
			DataParams = new SqlParamDictionary();
			IDbDataParameter idparam_ID;
			IDbDataParameter idparam_Name;

			idparam_ID                     = SqlFactory.CreateParam("@ID"                       , SqlDbType.UniqueIdentifier);
			idparam_ID.SourceColumn        = "ID"                       ;
			DataParams.Add("@ID"                       , idparam_ID                       );
			idparam_Name                   = SqlFactory.CreateParam("@Name"                     , SqlDbType.NVarChar        );
			idparam_Name.SourceColumn      = "Name"                     ;
			DataParams.Add("@Name"                     , idparam_Name                     );
		}

		public override  void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist,"@ID"                       , _ID                       );
			SetParameterValue(paramlist,"@Name"                     , _Name                     );
		}

		public virtual void Copy(Language existingobject)
		{
			// InitializeObject runs before the values are copied.
			InitializeObject(existingobject);
			// The cast picks Copy(ILanguage); without it the call would bind to this method again
			// and recurse.
			Copy((ILanguage) existingobject);
		}

		public virtual Language Copy()
		{
			Language copy = new Language();
			// Binds to Copy(Language), so the copy is both initialized and filled.
			copy.Copy(this);

			return copy;
		}

		public virtual T Copy<T>() where T : Language,new()
		{
			T copy = new T();
			copy.Copy(this);

			return copy;
		}

	// wrap custom serializer since field name and property name may not be the same
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(Language));
		}

		/// <summary>
		/// An argument that is not an ILanguage throws InvalidCastException; null leaves this
		/// object unchanged.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((ILanguage) existing);
		}

		public override PersistentObject GetCopy()
		{
			Language copy = new Language();
			copy.InitializeObject(this);
			copy.Copy(this);

			return copy;
		}

		public override bool IsEqual(PersistentObject copy)
		{
			// Null returns false through IsEqual(ILanguage).
			return IsEqual((ILanguage) copy);
		}

		protected static string DefaultInsertQuery = @"Insert into " + 
			@"Language ( ID, Name)" + 
		 @" Values ( @ID, @Name )";

		/// <summary>
		/// Only the SET part of an update, including ID itself.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"ID = @ID, Name = @Name";
	}
}
