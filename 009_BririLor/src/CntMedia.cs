	/*
	 * Maps one row of the CntMedia table to an object and back, pairing six change-notifying
	 * properties with the SQL plumbing that PersistentTable expects. Column and parameter
	 * attributes give each property's SQL type. The static insert text and the update SET fragment
	 * name the same @ parameters that BuildDataParams registers and UpdateDataParameters fills, so
	 * these three must stay in step. Data comes in through ParseRow from a DataRow or through
	 * ReadReader from a ReaderWrapper, and goes out through ToRow or the parameter dictionary.
	 * Every copy route reuses the interface Copy; only the routes that reach Copy(CntMedia) run
	 * InitializeObject first, and CopyDataFrom does not.
	 */
	using System;
	using System.Data;
	using System.Reflection;
	using System.Xml.Serialization;
	
	using PersistentLib;

	namespace BririLor
	{		[Serializable]	[TableAttribute("CntMedia")]
		public class CntMedia : PersistentTable, ICntMedia
		{	protected static string DefaultInsertQuery = "Insert into CntMedia ( ID, ContentID, Path, No, Type, WallMode) Values ( @ID, @ContentID, @Path, @No, @Type, @WallMode )";	protected static string DefaultUpdateSetQuery = "ID = @ID, ContentID = @ContentID, Path = @Path, No = @No, Type = @Type, WallMode = @WallMode";			public enum Fields
			{
				/// <summary>
				/// Fields lists the six properties in the order they are declared below.
				/// </summary>
				_ID,
				_ContentID,
				_Path,
				_No,
				_Type,
				_WallMode
			}

			[ColumnAttribute("ID", typeof(Guid?), false)]
			[ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]			public virtual Guid? _ID
			{
				get { return _p_id; }
				set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
			}
			protected Guid? _p_id;

			[ColumnAttribute("ContentID", typeof(Guid?), false)]
			[ParameterAttribute("@ContentID", SqlDbType.UniqueIdentifier, "ContentID")]			public virtual Guid? _ContentID
			{
				get { return _p_contentid; }
				set { SendPropertyChanging("_ContentID", value); _p_contentid = value; SendPropertyChanged("_ContentID"); }
			}
			protected Guid? _p_contentid;

			/// <summary>
			/// Path is mapped as NVarChar with Int32.MaxValue as its length, while _Type is capped
			/// at 50 in both of its attributes.
			/// </summary>
			[ColumnAttribute("Path", typeof(string), Int32.MaxValue)]
			[ParameterAttribute("@Path", SqlDbType.NVarChar, Int32.MaxValue, "Path")]			public virtual string _Path
			{
				get { return _p_path; }
				set { SendPropertyChanging("_Path", value); _p_path = value; SendPropertyChanged("_Path"); }
			}
			protected string _p_path;

			[ColumnAttribute("No", typeof(Int32?), false)]
			[ParameterAttribute("@No", SqlDbType.Int, "No")]			public virtual Int32? _No
			{
				get { return _p_no; }
				set { SendPropertyChanging("_No", value); _p_no = value; SendPropertyChanged("_No"); }
			}
			protected Int32? _p_no;

			[ColumnAttribute("Type", typeof(string), 50)]
			[ParameterAttribute("@Type", SqlDbType.NVarChar, 50, "Type")]			public virtual string _Type
			{
				get { return _p_type; }
				set { SendPropertyChanging("_Type", value); _p_type = value; SendPropertyChanged("_Type"); }
			}
			protected string _p_type;

			/// <summary>
			/// The setter passes SendPropertyChanging the value widened to Int32?, so a WallMode of
			/// 3 is reported as the int 3 rather than as a byte; null stays null.
			/// </summary>
			[ColumnAttribute("WallMode", typeof(byte?), false)]
			[ParameterAttribute("@WallMode", SqlDbType.TinyInt, "WallMode")]			public virtual byte? _WallMode
			{
				get { return _p_wallmode; }
				set { SendPropertyChanging("_WallMode", (Int32?)value); _p_wallmode = value; SendPropertyChanged("_WallMode"); }
			}
			protected byte? _p_wallmode;

			/// <summary>
			/// Matches the table named in TableAttribute and in DefaultInsertQuery; change all
			/// three together.
			/// </summary>
			public override string PhysicalTableName
			{
				get { return "CntMedia"; }
			}


			public override string InsertCommandText 
			{
				get { return DefaultInsertQuery; }
			}

			/// <summary>
			/// Returns only the column assignments of an UPDATE; the table name and WHERE clause
			/// are not part of this text.
			/// </summary>
			public override string UpdateCommandSetText 
			{
				get { return DefaultUpdateSetQuery; }
			}

			/// <summary>
			/// Copies the raw backing fields with no notifications; a null source leaves this
			/// object as it is.
			/// </summary>
			protected virtual void InternalCopy(CntMedia existingobject)
			{
				if (existingobject == null)
				{
					return;
				}

				_p_id = existingobject._p_id;
				_p_contentid = existingobject._p_contentid;
				_p_path = existingobject._p_path;
				_p_no = existingobject._p_no;
				_p_type = existingobject._p_type;
				_p_wallmode = existingobject._p_wallmode;
			}

			/// <summary>
			/// Assigns through the setters, so each of the six fields raises notifications; any
			/// ICntMedia can be the source, and a null source is ignored.
			/// </summary>
			public virtual void Copy(ICntMedia existingobject)
			{
				if (existingobject == null)
				{
					return;
				}

				_ID = existingobject._ID;
				_ContentID = existingobject._ContentID;
				_Path = existingobject._Path;
				_No = existingobject._No;
				_Type = existingobject._Type;
				_WallMode = existingobject._WallMode;
			}

			/// <summary>
			/// Nulls on both sides match, and strings compare by content. WallMode is compared
			/// after both sides are widened to Int32?, which gives the same result as comparing the
			/// bytes directly.
			/// </summary>
			public virtual bool IsEqual(ICntMedia existingobject)
			{
				if (existingobject == null)
					return false;

				if (this._ID != existingobject._ID)
					return false;
				if (this._ContentID != existingobject._ContentID)
					return false;
				if (this._Path != existingobject._Path)
					return false;
				if (this._No != existingobject._No)
					return false;
				if (this._Type != existingobject._Type)
					return false;
				if ((Int32?)this._WallMode != (Int32?)existingobject._WallMode)
					return false;

				return true;
			}

			/// <summary>
			/// Each value goes through its setter, so parsing a row raises notifications. The casts
			/// unbox, so the object returned for WallMode must be a byte or null; a boxed Int32
			/// there would throw InvalidCastException. Likewise, No must come back as an Int32 or
			/// null.
			/// </summary>
			public override void ParseRow(DataRow row)
			{
				_ID = (Guid?)PersistentObject.GetRowValue(row, "ID");
				_ContentID = (Guid?)PersistentObject.GetRowValue(row, "ContentID");
				_Path = (string)PersistentObject.GetRowValue(row, "Path");
				_No = (Int32?)PersistentObject.GetRowValue(row, "No");
				_Type = (string)PersistentObject.GetRowValue(row, "Type");
				_WallMode = (byte?)PersistentObject.GetRowValue(row, "WallMode");
			}
			/// <summary>
			/// Fills the item argument, not this instance. The item must be a CntMedia or a
			/// subclass: otherwise the as cast yields null and the first assignment throws
			/// NullReferenceException. Field names here are passed in upper case, unlike in
			/// ParseRow.
			/// </summary>
			public override void ReadReader(PersistentObject item,ReaderWrapper reader)
			{
				(item as CntMedia)._ID = (Guid?)reader.GetField("ID");
				(item as CntMedia)._ContentID = (Guid?)reader.GetField("CONTENTID");
				(item as CntMedia)._Path = (string)reader.GetField("PATH");
				(item as CntMedia)._No = (Int32?)reader.GetField("NO");
				(item as CntMedia)._Type = (string)reader.GetField("TYPE");
				(item as CntMedia)._WallMode = (byte?)reader.GetField("WALLMODE");
			}
			/// <summary>
			/// BeforeToRow and AfterToRow bracket the column writes, and the method returns the
			/// same row it was given.
			/// </summary>
			public override DataRow ToRow(DataRow row)
			{
				BeforeToRow(row);
				PersistentObject.SetRowValue(row, "ID", _ID);
				PersistentObject.SetRowValue(row, "ContentID", _ContentID);
				PersistentObject.SetRowValue(row, "Path", _Path);
				PersistentObject.SetRowValue(row, "No", _No);
				PersistentObject.SetRowValue(row, "Type", _Type);
				PersistentObject.SetRowValue(row, "WallMode", _WallMode);
				AfterToRow(row);
				return row;
			}
			/// <summary>
			/// Replaces DataParams with a fresh dictionary on every call. The locals reuse the
			/// property names and shadow them inside this method, so _ID here is the parameter
			/// object, not the Guid. Each SourceColumn matches a column name that ToRow writes.
			/// </summary>
			public override void BuildDataParams()
			{
				DataParams = new SqlParamDictionary();
			
				IDbDataParameter _ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
				_ID.SourceColumn = "ID";
				DataParams.Add("@ID", _ID);
			
				IDbDataParameter _ContentID = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
				_ContentID.SourceColumn = "ContentID";
				DataParams.Add("@ContentID", _ContentID);
			
				IDbDataParameter _Path = SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
				_Path.SourceColumn = "Path";
				DataParams.Add("@Path", _Path);
			
				IDbDataParameter _No = SqlFactory.CreateParam("@No", SqlDbType.Int);
				_No.SourceColumn = "No";
				DataParams.Add("@No", _No);
			
				IDbDataParameter _Type = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
				_Type.SourceColumn = "Type";
				DataParams.Add("@Type", _Type);
			
				IDbDataParameter _WallMode = SqlFactory.CreateParam("@WallMode", SqlDbType.TinyInt);
				_WallMode.SourceColumn = "WallMode";
				DataParams.Add("@WallMode", _WallMode);
			}

			/// <summary>
			/// Writes the current property values into paramlist; the keys must match those created
			/// in BuildDataParams and used in the query texts.
			/// </summary>
			public override void UpdateDataParameters(SqlParamDictionary paramlist)
			{
				SetParameterValue(paramlist,"@ID", _ID);
				SetParameterValue(paramlist,"@ContentID", _ContentID);
				SetParameterValue(paramlist,"@Path", _Path);
				SetParameterValue(paramlist,"@No", _No);
				SetParameterValue(paramlist,"@Type", _Type);
				SetParameterValue(paramlist,"@WallMode", _WallMode);
			}

			/// <summary>
			/// Runs InitializeObject with the source before copying the six properties, a step the
			/// ICntMedia overload does not take.
			/// </summary>
			public virtual void Copy(CntMedia existingobject)
			{
				InitializeObject(existingobject);
				Copy((ICntMedia)existingobject);
			}

			/// <summary>
			/// Because this is a CntMedia, newobject.Copy(this) binds to Copy(CntMedia), so the
			/// clone also goes through InitializeObject.
			/// </summary>
			public virtual CntMedia Copy()
			{
				CntMedia newobject = new CntMedia();
				newobject.Copy(this);
				return newobject;
			}

			/// <summary>
			/// Lets a subclass with a parameterless constructor be cloned into its own type; the
			/// copy goes through the virtual Copy(CntMedia), which a subclass may override.
			/// </summary>
			public virtual T Copy<T>() where T: CntMedia, new()
			{
				T newobject = new T();
				newobject.Copy(this);
				return newobject;
			}
			
			/// <summary>
			/// Builds a new XmlSerializer for CntMedia on each call; nothing is cached.
			/// </summary>
			private XmlSerializer GetXmlSerializer()
			{
				return new System.Xml.Serialization.XmlSerializer(typeof(CntMedia));
			}

		/// <summary>
		/// The cast to ICntMedia throws InvalidCastException for an object that does not implement
		/// it; null casts to null and Copy returns early. InitializeObject is not run on this
		/// route.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
Copy((ICntMedia)existing);
		}
		/// <summary>
		/// Returns a clone typed as PersistentObject. The Copy(this) call binds to Copy(CntMedia),
		/// which calls InitializeObject again with the same source.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			CntMedia newobject = new CntMedia();
			newobject.InitializeObject(this);
			newobject.Copy(this);
			return newobject;
		}
		/// <summary>
		/// A null argument reaches IsEqual(ICntMedia) and yields false; an object that does not
		/// implement ICntMedia throws InvalidCastException at the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((ICntMedia)copy);
		}
		}
	}
