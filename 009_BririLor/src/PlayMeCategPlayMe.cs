/*
 * Maps one row of the PlayMeCategPlayMe table to an object and moves its values between DataRow,
 * data reader and SQL parameter forms; the row has two Guid columns and an integer No column. Each
 * property setter writes its field between a SendPropertyChanging call and a SendPropertyChanged
 * call, while InternalCopy writes the fields directly without either. The insert text and the SET
 * text name the same @-parameters that BuildDataParams creates and UpdateDataParameters fills, so
 * the three lists must stay in step. The copy and comparison overloads that take the concrete type
 * or PersistentObject all end in the versions that take IPlayMeCategPlayMe.
 */
namespace BririLor
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Xml;
	using System.Xml.Serialization;
	using PersistentLib;

	[Serializable]
	[Table("PlayMeCategPlayMe")]
	public class PlayMeCategPlayMe : PersistentTable, IPlayMeCategPlayMe
	{
		public enum Fields
		{
			_PlayMeID,
            _PlayMeCategID,
            _No
		}

		protected System.Nullable<System.Guid> _p_playmeid;
		[Column("PlayMeID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@PlayMeID", SqlDbType.UniqueIdentifier, "PlayMeID")]
        public virtual System.Nullable<System.Guid> _PlayMeID
		{
			get { return this._p_playmeid; }
			set 
			{
                // The changing call gets the new value before the field is written, so code
                // running inside it still reads the old value through the getter; the changed call
                // follows the write.
                this.SendPropertyChanging("_PlayMeID", value);
                this._p_playmeid = value;
                this.SendPropertyChanged("_PlayMeID");
			}
		}

		protected System.Nullable<System.Guid> _p_playmecategid;
		[Column("PlayMeCategID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@PlayMeCategID", SqlDbType.UniqueIdentifier, "PlayMeCategID")]
        public virtual System.Nullable<System.Guid> _PlayMeCategID
		{
			get { return this._p_playmecategid; }
			set 
			{
                this.SendPropertyChanging("_PlayMeCategID", value);
                this._p_playmecategid = value;
                this.SendPropertyChanged("_PlayMeCategID");
			}
		}

		protected System.Nullable<int> _p_no;
		/// <summary>
		/// No is a nullable int and maps to SqlDbType.Int, unlike the two Guid columns.
		/// </summary>
		[Column("No", typeof(System.Nullable<int>), false)]
		[Parameter("@No", SqlDbType.Int, "No")]
        public virtual System.Nullable<int> _No
		{
			get { return this._p_no; }
			set 
			{
                this.SendPropertyChanging("_No", value);
                this._p_no = value;
                this.SendPropertyChanged("_No");
			}
		}

		/// <summary>
		/// Gets the name of this table in the database.
		/// </summary>
		public override string PhysicalTableName
		{
			get { return "PlayMeCategPlayMe"; }
		}

		#region SQL SnippetS

		/// <summary>
		/// Gets the insert row sql snippet
		/// </summary>
		public override string InsertCommandText
		{
			get { return DefaultInsertQuery; }
		}


		/// <summary>
		/// Gets the set part of the update row sql snippet
		/// </summary>
		public override string UpdateCommandSetText
		{
			get { return DefaultUpdateSetQuery; }
		}

		/// <summary>
		/// The column and parameter names here must match the keys that BuildDataParams adds; both
		/// statics are shared by every instance.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into PlayMeCategPlayMe ( PlayMeID, PlayMeCategID, No) Values ( @PlayMeID, @PlayMeCategID, @No )";
		/// <summary>
		/// Holds only the SET assignments, with no WHERE clause, and every update rewrites all
		/// three columns, both Guid columns included.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "PlayMeID = @PlayMeID, PlayMeCategID = @PlayMeCategID, No = @No";

		#endregion SQL SnippetS

		/// <summary>
		/// Assigns the backing fields directly, so unlike Copy(IPlayMeCategPlayMe) it makes no
		/// SendPropertyChanging or SendPropertyChanged calls; a null source leaves this object
		/// unchanged.
		/// </summary>
		protected virtual void InternalCopy(PlayMeCategPlayMe existingobject)
		{
			if (existingobject == null) return;
            this._p_playmeid = existingobject._p_playmeid;
            this._p_playmecategid = existingobject._p_playmecategid;
            this._p_no = existingobject._p_no;
		}

		/// <summary>
		/// Copies the values of an existing PlayMeCategPlayMe object into this object.
		/// </summary>
		/// <param name="existingobject">The existing DE.BO.PlayMeCategPlayMe object that contains the values you want to copy.</param>
		public virtual void Copy(IPlayMeCategPlayMe existingobject) 
		{
			// A null source is ignored; otherwise each value goes through its setter, and each
			// assignment makes the change calls even when the value is the same.
			if (existingobject == null) return;
            this._PlayMeID = existingobject._PlayMeID;
            this._PlayMeCategID = existingobject._PlayMeCategID;
            this._No = existingobject._No;
		}

		public virtual bool IsEqual(IPlayMeCategPlayMe existingobject)
		{
			if (existingobject == null) return false;

            // The lifted != on nullable values treats two nulls as equal and a null against any
            // value as unequal, so a _No of null differs from a _No of 0.
            if (this._PlayMeID != existingobject._PlayMeID) return false;
            if (this._PlayMeCategID != existingobject._PlayMeCategID) return false;
            if (this._No != existingobject._No) return false;
			return true;
		}

		/// <summary>
		/// Parses a single DE.BO.PlayMeCategPlayMe row.
		/// </summary>
		/// <param name="row">The GYM.DE.BO.PlayMeCategPlayMe row to parse.</param>
		public override void ParseRow(System.Data.DataRow row)
		{
            // Reads by the mixed-case column names that ToRow also uses, whereas ReadReader asks
            // the reader for upper-case names.
            this._PlayMeID = (System.Nullable<System.Guid>) PersistentObject.GetRowValue(row, "PlayMeID");
            this._PlayMeCategID = (System.Nullable<System.Guid>) PersistentObject.GetRowValue(row, "PlayMeCategID");
            this._No = (System.Nullable<int>) PersistentObject.GetRowValue(row, "No");
		}

		/// <summary>
		/// Reads a reader row into a DE.BO.PlayMeCategPlayMe row.
		/// </summary>
		/// <param name="item">The PlayMeCategPlayMe row to read the reader into.</param>
		/// <param name="reader">The reader to read.</param>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
            ((PlayMeCategPlayMe)item)._PlayMeID = (System.Nullable<System.Guid>) reader.GetField("PLAYMEID");
            ((PlayMeCategPlayMe)item)._PlayMeCategID = (System.Nullable<System.Guid>) reader.GetField("PLAYMECATEGID");
            ((PlayMeCategPlayMe)item)._No = (System.Nullable<int>) reader.GetField("NO");
		}

		/// <summary>
		/// Creates a new DataRow based on this DE.BO.PlayMeCategPlayMe object.
		/// </summary>
		/// <param name="row"> The DataRow to be updated with this object's values.</param>
		/// <returns>The DataRow with this object's values.</returns>
		public override System.Data.DataRow ToRow(System.Data.DataRow row)
		{
			// BeforeToRow runs before any column is set and AfterToRow after all three are set;
			// the row passed in is filled and returned as the same instance.
			base.BeforeToRow(row);

            PersistentLib.PersistentObject.SetRowValue(row, "PlayMeID", this._PlayMeID);
            PersistentLib.PersistentObject.SetRowValue(row, "PlayMeCategID", this._PlayMeCategID);
            PersistentLib.PersistentObject.SetRowValue(row, "No", this._No);

			base.AfterToRow(row);

			return row;
		}

		public override void BuildDataParams()
		{
			// Each call replaces the dictionary with a new one, so any parameters built earlier
			// are dropped.
			this.DataParams = new SqlParamDictionary();

            IDbDataParameter objPlayMeID = this.SqlFactory.CreateParam("@PlayMeID", System.Data.SqlDbType.UniqueIdentifier);
            // SourceColumn names the DataRow column this parameter maps to, which is the same name
            // ToRow writes.
            objPlayMeID.SourceColumn = "PlayMeID";
            this.DataParams.Add("@PlayMeID", objPlayMeID);            
            IDbDataParameter objPlayMeCategID = this.SqlFactory.CreateParam("@PlayMeCategID", System.Data.SqlDbType.UniqueIdentifier);
            objPlayMeCategID.SourceColumn = "PlayMeCategID";
            this.DataParams.Add("@PlayMeCategID", objPlayMeCategID);            
            IDbDataParameter objNo = this.SqlFactory.CreateParam("@No", System.Data.SqlDbType.Int);
            objNo.SourceColumn = "No";
            this.DataParams.Add("@No", objNo);            
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
            // Uses the same three keys that BuildDataParams adds, so both methods must change
            // together.
            PersistentLib.PersistentObject.SetParameterValue(paramlist, "@PlayMeID", this._PlayMeID);
            PersistentLib.PersistentObject.SetParameterValue(paramlist, "@PlayMeCategID", this._PlayMeCategID);
            PersistentLib.PersistentObject.SetParameterValue(paramlist, "@No", this._No);
		}

		/// <summary>
		/// Copies the values of an existing DE.BO.PlayMeCategPlayMe object into this object (The DE.BO.PlayMeCategPlayMe object must inherit from DE.BO.PlayMeCategPlayMe)
		/// </summary>
		/// <param name="existingobject"></param>
        public virtual void Copy(PlayMeCategPlayMe existingobject)
		{
			// InitializeObject runs before the values are copied.
			this.InitializeObject(existingobject);
            // The cast selects the interface overload; without it, overload resolution would pick
            // this same method again and recurse without end.
            Copy((IPlayMeCategPlayMe)existingobject);
		}

		public virtual PlayMeCategPlayMe Copy()
		{
            PlayMeCategPlayMe copyobj = new PlayMeCategPlayMe();
			// Because this is a PlayMeCategPlayMe, the call binds to Copy(PlayMeCategPlayMe), so
			// the new object also passes through InitializeObject.
			copyobj.Copy(this);
			return copyobj;
		}

        public virtual T Copy<T>() where T : PlayMeCategPlayMe, new()
		{
			// T needs a public parameterless constructor, and the new object gets its values
			// through Copy(PlayMeCategPlayMe).
			T copyobj = new T();
            ((PlayMeCategPlayMe)copyobj).Copy(this);
			return copyobj;
		}

		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
            return new System.Xml.Serialization.XmlSerializer(typeof(PlayMeCategPlayMe));
		}


		public override void CopyDataFrom(PersistentObject existing)
		{
            // Skips InitializeObject, unlike Copy(PlayMeCategPlayMe). An argument that does not
            // implement IPlayMeCategPlayMe throws InvalidCastException, while a null argument
            // passes the cast and is then ignored.
            Copy((IPlayMeCategPlayMe)existing);
		}

		public override PersistentObject GetCopy()
		{
            PlayMeCategPlayMe copyobj = new PlayMeCategPlayMe();
			copyobj.InitializeObject(this);
			// Binds to Copy(PlayMeCategPlayMe), which calls InitializeObject(this) a second time
			// before it copies the three values.
			copyobj.Copy(this);
			return copyobj;
		}

		public override bool IsEqual(PersistentObject copy)
		{
            // A null argument yields false, and an object that does not implement
            // IPlayMeCategPlayMe throws InvalidCastException at the cast.
            return IsEqual((IPlayMeCategPlayMe)copy);
		}

        public PlayMeCategPlayMe() : base()
		{
		}

	}
}
