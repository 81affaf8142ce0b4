/*
 * Maps rows of the VideoWallWhere table onto a PersistentTable object holding one int and two Guid
 * columns, all nullable. Column and parameter metadata sit in attributes on each property, and
 * both the insert text and the update SET list name all three columns. Rows come in through
 * ParseRow or ReadReader and go out through ToRow, or through the parameters that BuildDataParams
 * builds and UpdateDataParameters fills. Setters raise changing and changed notifications, while
 * InternalCopy bypasses them.
 */
namespace BririLor
{
	using System;
	
	using System.Xml.Serialization;
	using System.Data.Common;
	using System.Data;
	using System.Data.SqlClient;
	
	
	using PersistentLib;
	
	
	[Serializable]
	[TableAttribute(@"VideoWallWhere")]
	public class VideoWallWhere : PersistentTable, IVideoWallWhere
	{
		/// <summary>
		/// All three columns appear in both statements, so every mapped field is written on insert
		/// and on update.
		/// </summary>
		protected static string DefaultInsertQuery = @"Insert into VideoWallWhere ( VideoWallID, BranchID, ContentID) Values ( @VideoWallID, @BranchID, @ContentID )";
		protected static string DefaultUpdateSetQuery = @"VideoWallID = @VideoWallID, BranchID = @BranchID, ContentID = @ContentID";
		
		protected System.Nullable<int> _p_videowallid;
		protected System.Nullable<System.Guid> _p_branchid;
		protected System.Nullable<System.Guid> _p_contentid;
		
		[ColumnAttribute(@"VideoWallID", typeof(System.Nullable<int>))]
		[ParameterAttribute(@"@VideoWallID", SqlDbType.Int, "VideoWallID")]
    public virtual System.Nullable<int> _VideoWallID
		{
			get { return _p_videowallid; }
			// The changing notification sees the new value while the field still holds the old
			// one. The two setters below follow the same order.
			set { this.SendPropertyChanging("_VideoWallID", value); _p_videowallid = value; this.SendPropertyChanged("_VideoWallID"); }
		}
		
		[ColumnAttribute(@"BranchID", typeof(System.Nullable<System.Guid>))]
		[ParameterAttribute(@"@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
    public virtual System.Nullable<System.Guid> _BranchID
		{
			get { return _p_branchid; }
			set { this.SendPropertyChanging("_BranchID", value); _p_branchid = value; this.SendPropertyChanged("_BranchID"); }
		}
		
		[ColumnAttribute(@"ContentID", typeof(System.Nullable<System.Guid>))]
		[ParameterAttribute(@"@ContentID", SqlDbType.UniqueIdentifier, "ContentID")]
    public virtual System.Nullable<System.Guid> _ContentID
		{
			get { return _p_contentid; }
			set { this.SendPropertyChanging("_ContentID", value); _p_contentid = value; this.SendPropertyChanged("_ContentID"); }
		}
		
		
		public override string PhysicalTableName
		{
			get { return "VideoWallWhere"; }
		}
	
		public override string InsertCommandText
		{
			get { return DefaultInsertQuery; }
		}
		
		public override string UpdateCommandSetText
		{
			get { return DefaultUpdateSetQuery; }
		}

		/// <summary>
		/// Copies the backing fields directly, so no notifications are raised. A null source leaves
		/// this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(VideoWallWhere existingobject)
		{
			if (existingobject == null) return;
			_p_videowallid = existingobject._p_videowallid;
			_p_branchid = existingobject._p_branchid;
			_p_contentid = existingobject._p_contentid;
		}

    /// <summary>
    /// Copies through the setters, so three changing and changed pairs fire. A null source returns
    /// early.
    /// </summary>
    public virtual void Copy(IVideoWallWhere existingobject)
		{
			if (existingobject == null) return;
			_VideoWallID = existingobject._VideoWallID;
			_BranchID = existingobject._BranchID;
			_ContentID = existingobject._ContentID;
		}

		/// <summary>
		/// Lifted != makes two null Guids equal and a null against a value unequal. A null argument
		/// returns false.
		/// </summary>
		public virtual bool IsEqual(IVideoWallWhere existingobject)
		{
			if (existingobject == null) return false;
			if(_VideoWallID != existingobject._VideoWallID) return false;
			if(_BranchID != existingobject._BranchID) return false;
			if(_ContentID != existingobject._ContentID) return false;
			return true;
		}

		public enum Fields
		{
			_VideoWallID,
			_BranchID,
			_ContentID
		}

		/// <summary>
		/// These are unboxing casts: a null stays null, and a value of another boxed type throws
		/// InvalidCastException.
		/// </summary>
		public override void ParseRow(System.Data.DataRow row)
		{
			_VideoWallID = (System.Nullable<int>)GetRowValue(row, "VideoWallID");
			_BranchID = (System.Nullable<System.Guid>)GetRowValue(row, "BranchID");
			_ContentID = (System.Nullable<System.Guid>)GetRowValue(row, "ContentID");
		}

		/// <summary>
		/// Writes into item rather than this instance, reading upper-case field names. Item must be
		/// a VideoWallWhere or the cast throws.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((VideoWallWhere)item)._VideoWallID = (System.Nullable<int>)reader.GetField("VIDEOWALLID");
			((VideoWallWhere)item)._BranchID = (System.Nullable<System.Guid>)reader.GetField("BRANCHID");
			((VideoWallWhere)item)._ContentID = (System.Nullable<System.Guid>)reader.GetField("CONTENTID");
		}

		/// <summary>
		/// Fills and returns the same row, with the value writes bracketed by the BeforeToRow and
		/// AfterToRow hooks.
		/// </summary>
		public override System.Data.DataRow ToRow(System.Data.DataRow row)
		{
			BeforeToRow(row);
			SetRowValue(row, "VideoWallID", _VideoWallID);
			SetRowValue(row, "BranchID", _BranchID);
			SetRowValue(row, "ContentID", _ContentID);
			AfterToRow(row);
			return row;
		}

		public override void BuildDataParams()
		{
			// Creates a fresh dictionary on every call, with keys that match the parameter names
			// in the statement texts above.
			DataParams = new SqlParamDictionary();
			System.Data.IDbDataParameter _param_videowallid = SqlFactory.CreateParam("@VideoWallID", SqlDbType.Int);
			_param_videowallid.SourceColumn = @"VideoWallID";
			DataParams.Add("@VideoWallID", _param_videowallid);
			
			System.Data.IDbDataParameter _param_branchid = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			_param_branchid.SourceColumn = @"BranchID";
			DataParams.Add("@BranchID", _param_branchid);
			
			System.Data.IDbDataParameter _param_contentid = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
			_param_contentid.SourceColumn = @"ContentID";
			DataParams.Add("@ContentID", _param_contentid);
			
		}

		/// <summary>
		/// Pushes the current values into the given dictionary under the keys that BuildDataParams
		/// uses.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@VideoWallID", _VideoWallID);
			SetParameterValue(paramlist, "@BranchID", _BranchID);
			SetParameterValue(paramlist, "@ContentID", _ContentID);
		}

		/// <summary>
		/// The interface cast selects the field-copy overload. Without it, this method would call
		/// itself forever.
		/// </summary>
		public virtual void Copy(VideoWallWhere existingobject)
		{
			this.InitializeObject(existingobject);
			Copy((IVideoWallWhere) existingobject);
		}

        /// <summary>
        /// copy.Copy(this) binds to Copy(VideoWallWhere), so InitializeObject runs on the new
        /// object too.
        /// </summary>
        public virtual VideoWallWhere Copy()
		{
			VideoWallWhere copy = new VideoWallWhere();
			copy.Copy(this);
			return copy;
		}
		
		public virtual T Copy<T>() where T: VideoWallWhere, new()
		{
			T copy = new T();
			copy.Copy(this);
			return copy;
		}
		
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(VideoWallWhere));
		}

		/// <summary>
		/// Copies the fields only, without InitializeObject. A source that is not an
		/// IVideoWallWhere throws on the cast.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IVideoWallWhere)existing);
		}

		/// <summary>
		/// InitializeObject runs here and again inside Copy(VideoWallWhere), both times with this
		/// as the source.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			VideoWallWhere copy = new VideoWallWhere();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// A null argument yields false, and an object of another type throws InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IVideoWallWhere) copy);
		}
	}
}
