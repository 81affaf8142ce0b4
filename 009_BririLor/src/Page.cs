/*
 * Maps one row of the Page table to an object and back, with the column attributes, the SQL text
 * and BuildDataParams all using the names ID, Name and No. Rows come in through ParseRow or
 * ReadReader and go out through ToRow or the parameter dictionary. The Copy, GetCopy and IsEqual
 * members duplicate or compare an instance field by field.
 */
using System;
using System.Data;
using PersistentLib;
using System.Xml.Serialization;

namespace BririLor
{
	// table name: 	Page
	// primary key(s): 	ID
    [TableAttribute("Page")]
	[Serializable]
	public class Page : PersistentTable, IPage
	{
        /// <summary>
        /// The parameter names here must match the keys that BuildDataParams adds and
        /// UpdateDataParameters fills.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into Page ( ID, Name, No) Values ( @ID, @Name, @No )";
        protected static string DefaultUpdateSetQuery = "ID = @ID, Name = @Name, No = @No";

		protected Guid? _p_id;

        [ColumnAttribute("ID", typeof(Guid?), false)]
        [ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		
		protected String _p_name;
		
        [ColumnAttribute("Name", typeof(String), 100)]
        [ParameterAttribute("@Name", SqlDbType.NVarChar, 100, "Name")]
		public virtual String _Name
		{
			get
			{
				return _p_name;
			}
			set
			{
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}
		
		protected Byte? _p_no;
		
        /// <summary>
        /// Byte? matches SQL Server TinyInt, whose range is 0 to 255.
        /// </summary>
        [ColumnAttribute("No", typeof(Byte?), false)]
        [ParameterAttribute("@No", SqlDbType.TinyInt, "No")]
		public virtual Byte? _No
		{
			get
			{
				return _p_no;
			}
			set
			{
				SendPropertyChanging("_No", (Int32?)value);
				_p_no = value;
				SendPropertyChanged("_No");
			}
		}
		
        #region Properties
        public override string PhysicalTableName
        {
            get {
                return "Page";
            }
        }
        public override string InsertCommandText
        {
            get { return DefaultInsertQuery; }
        }
        public override string UpdateCommandSetText
        {
            get { return DefaultUpdateSetQuery; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Writes the backing fields directly, so none of the property change calls fire, and the
        /// cast to object keeps the null test a reference check.
        /// </summary>
        protected virtual void InternalCopy(Page existingobject)
		{
            if ((object)existingobject == null) return;

			this._p_id = existingobject._p_id;
			this._p_name = existingobject._p_name;
			this._p_no = existingobject._p_no;
		}
		
        public virtual void Copy(IPage existingobject)
		{
            if (existingobject == null) return;

			this._ID = existingobject._ID;
			this._Name = existingobject._Name;
			this._No = existingobject._No;
		}

		public virtual bool IsEqual(IPage existingobject)
		{
            if (existingobject == null) return false;
            
            if (this._ID != existingobject._ID)
                return false;

			if (this._Name != existingobject._Name)
				return false;

            if (this._No != existingobject._No)
                return false;
			return true;
		}
        #region Persistence Implementation.
	    public override void ParseRow(DataRow row)
	    {
			this._ID = (Guid?)PersistentLib.PersistentObject.GetRowValue(row, "ID");
			this._Name = (String)PersistentLib.PersistentObject.GetRowValue(row, "Name");
			this._No = (Byte?)PersistentLib.PersistentObject.GetRowValue(row, "No");
	    }

        /// <summary>
        /// Fills the item passed in rather than this instance, and an item that is not a Page makes
        /// the cast throw InvalidCastException.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((Page)item)._ID =  (Guid?) reader.GetField("ID");
            ((Page)item)._Name =  (String) reader.GetField("NAME");
            ((Page)item)._No =  (Byte?) reader.GetField("NO");
        }

        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow and AfterToRow bracket the three column writes, and the same row
            // instance is returned.
            this.BeforeToRow(row);
			PersistentLib.PersistentObject.SetRowValue(row, "ID", (Guid?) this._ID);
			PersistentLib.PersistentObject.SetRowValue(row, "Name", (String) this._Name);
			PersistentLib.PersistentObject.SetRowValue(row, "No", (Byte?) this._No);
            this.AfterToRow(row);
            return row;
        }

		public override void BuildDataParams(){
            // Each call replaces DataParams with a fresh dictionary, dropping any values set
            // earlier, and SourceColumn ties each parameter to its DataRow column.
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter param;
			param = SqlFactory.CreateParam(@"@ID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			DataParams.Add(@"@ID", param);
			param = SqlFactory.CreateParam(@"@Name", SqlDbType.NVarChar);
			param.SourceColumn = "Name";
			DataParams.Add(@"@Name", param);
			param = SqlFactory.CreateParam(@"@No", SqlDbType.TinyInt);
			param.SourceColumn = "No";
			DataParams.Add(@"@No", param);
		}
		
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            PersistentLib.PersistentObject.SetParameterValue(paramlist, @"@ID", this._ID);
            PersistentLib.PersistentObject.SetParameterValue(paramlist, @"@Name", this._Name);
            PersistentLib.PersistentObject.SetParameterValue(paramlist, @"@No", this._No);
        }
        #endregion
        #region Copy
        public virtual void Copy(Page existingobject)
		{
            this.InitializeObject(existingobject);
			Copy((IPage) existingobject);
        }

        public virtual Page Copy ()
		{
            var copy = new Page();
			// Because this is a Page, the call resolves to Copy(Page), so the new object is
			// initialized from this one before its fields are set.
			copy.Copy(this);
			return copy;
        }

        public virtual T Copy<T>() where T : Page, new()
        {
            var copy = new T();
			// T derives from Page, so this also resolves to Copy(Page), and the result has the
			// requested subtype rather than being a plain Page.
			copy.Copy(this);
			return copy;
        }

        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(Page));
        }
        
	    public override void CopyDataFrom(PersistentObject existing)
	    {
	        // Unlike GetCopy, this makes no InitializeObject call. A null argument casts to a null
	        // IPage, and Copy then returns without changes.
	        Copy((IPage) existing);
	    }
	    
        public override PersistentObject GetCopy()
        {
            var copy = new Page();
            // copy.Copy(this) below resolves to Copy(Page), which calls InitializeObject again, so
            // it runs twice on the new object.
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        public override bool IsEqual(PersistentObject copy)
        {
            // A null argument casts to a null IPage, so this returns false, while an argument that
            // is not an IPage throws InvalidCastException.
            return IsEqual((IPage) copy);
        }

        #endregion
        #endregion
        /// <summary>
        /// Member names match the property names, with values 0, 1 and 2 in declaration order.
        /// </summary>
        public enum Fields
		{
			_ID,
			_Name,
			_No,
		}
		
        #region Foreign Keys.

        #endregion

        #region Related Objects [Outward Foreign Keys (OFK), outward direct]

        #endregion

        #region Related OBjects [Inward Foreign Keys(OFK), inward direct]

        #endregion

	}
}
