/*
 * Maps one row of the UserServedCall table to an object for the PersistentLib layer: a GUID key,
 * two GUID links and an int count. Values come in through ParseRow from a DataRow or ReadReader
 * from a reader. They go out through ToRow, or through the parameter dictionary that
 * BuildDataParams creates and UpdateDataParameters fills for the insert and update texts. Every
 * column write goes through its property, so each one raises the changing and changed notices.
 * Copy, GetCopy and IsEqual work column by column over the same four values.
 */
namespace BririLor {
	using PersistentLib;
	using System.Data;
	using System;
    /// <summary>
    /// Defines the value holder class for the UserServedCall table.
    /// </summary>
    [PersistentLib.Table("UserServedCall")]
	[Serializable]
	public class UserServedCall: PersistentTable {
        /// <summary>
        /// Backing values of the four columns, where null means the column holds no value. Writing
        /// them directly skips the change notices that the properties send.
        /// </summary>
        protected System.Nullable<System.Guid> _p_id;
        protected System.Nullable<System.Guid> _p_userid;
        protected System.Nullable<System.Guid> _p_assistantcallid;
        protected System.Nullable<int> _p_count;
		#region Column Declarations

		/// <summary>
		/// Property for the ID column
		/// </summary>
		[PersistentLib.Column("ID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID {
            get { return _p_id; }
			set {
                // The changing notice carries the incoming value and goes out before the store, so
                // a listener can still read the old value from the getter; the changed notice
                // follows. The other three columns use the same order.
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
			}
		}


		/// <summary>
		/// Property for the UserID column
		/// </summary>
		[PersistentLib.Column("UserID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.Parameter("@UserID", SqlDbType.UniqueIdentifier, "UserID")]
		public virtual System.Nullable<System.Guid> _UserID {
            get { return _p_userid; }
			set {
                SendPropertyChanging("_UserID", value);
                _p_userid = value;
                SendPropertyChanged("_UserID");
			}
		}


		/// <summary>
		/// Property for the AssistantCallID column
		/// </summary>
		[PersistentLib.Column("AssistantCallID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.Parameter("@AssistantCallID", SqlDbType.UniqueIdentifier, "AssistantCallID")]
		public virtual System.Nullable<System.Guid> _AssistantCallID {
            get { return _p_assistantcallid; }
			set {
                SendPropertyChanging("_AssistantCallID", value);
                _p_assistantcallid = value;
                SendPropertyChanged("_AssistantCallID");
			}
		}


		/// <summary>
		/// Property for the Count column
		/// </summary>
		[PersistentLib.Column("Count", typeof(System.Nullable<int>), false)]
		[PersistentLib.Parameter("@Count", SqlDbType.Int, "Count")]
		public virtual System.Nullable<int> _Count {
            get { return _p_count; }
			set {
                SendPropertyChanging("_Count", value);
                _p_count = value;
                SendPropertyChanged("_Count");
			}
		}


	#region Enums
		/// <summary>
		/// Enumerates column properties of the referenced table
		/// </summary>
		public enum Fields {
			/// <summary>
			/// The names match the property names, not the column names; for example _UserID stands
			/// for the UserID column.
			/// </summary>
			_ID,
			_UserID,
			_AssistantCallID,
			_Count,
		}
	#endregion
	#endregion
    public override string PhysicalTableName { get { return "UserServedCall"; } }
		/// <summary>
		/// The @-placeholders here and in the update text are the keys that BuildDataParams adds
		/// and UpdateDataParameters fills, so a name must change in all three places together.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into UserServedCall (ID, UserID, AssistantCallID, Count) Values (@ID, @UserID, @AssistantCallID, @Count)";
        /// <summary>
        /// Only the SET part: it writes all four columns, ID included, and has no WHERE part of its
        /// own.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, UserID = @UserID, AssistantCallID = @AssistantCallID, Count = @Count";

        /// <inheritdoc/>
		public override string InsertCommandText { get { return DefaultInsertQuery; } }

        /// <inheritdoc/>
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

        /// <summary>
        /// Copies the columns of the supplied existing object into the current object
        /// </summary>
        /// <param name="existingobject">The object to copy fields from</param>
        public virtual void Copy(UserServedCall existingobject) {
            // A null source leaves the current values untouched and raises no notices.
            if (existingobject == null) {
                return;
            }
            // Each assignment goes through the property, so copying the four columns raises four
            // changing/changed pairs on this object.
            _ID = existingobject._ID;
            _UserID = existingobject._UserID;
            _AssistantCallID = existingobject._AssistantCallID;
            _Count = existingobject._Count;
        }

        /// <summary>
        /// Compares the field values of the current and supplied objects
        /// </summary>
        /// <returns>True if the objects are considered equal, false if not</returns>
        public virtual bool IsEqual(UserServedCall existingobject) {
            if (existingobject == null) {
                return false;
            }
			// Nullable comparison: two nulls count as equal, and null against a value counts as
			// unequal. For example, _Count null against 0 returns false.
			if (_ID != existingobject._ID) {
				return false;
			}
			if (_UserID != existingobject._UserID) {
				return false;
			}
			if (_AssistantCallID != existingobject._AssistantCallID) {
				return false;
			}
			if (_Count != existingobject._Count) {
				return false;
			}
			return true;
        }
    public override void ParseRow(System.Data.DataRow row) {
            // GetRowValue's result is unboxed straight to the nullable type, so a cell holding
            // another type, such as a long in Count, throws InvalidCastException.
            _ID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "ID");
            _UserID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "UserID");
            _AssistantCallID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "AssistantCallID");
            _Count = (System.Nullable<int>)PersistentObject.GetRowValue(row, "Count");
        }

        /// <inheritdoc/>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader) {
            ((UserServedCall)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
            ((UserServedCall)item)._UserID = (System.Nullable<System.Guid>)reader.GetField("USERID");
            ((UserServedCall)item)._AssistantCallID = (System.Nullable<System.Guid>)reader.GetField("ASSISTANTCALLID");
            ((UserServedCall)item)._Count = (System.Nullable<int>)reader.GetField("COUNT");
        }
        public override System.Data.DataRow ToRow(System.Data.DataRow row) {
            // BeforeToRow and AfterToRow bracket the four writes. The row passed in is filled and
            // returned, not a new row.
            BeforeToRow(row);
            PersistentObject.SetRowValue(row, "ID", _ID);
            PersistentObject.SetRowValue(row, "UserID", _UserID);
            PersistentObject.SetRowValue(row, "AssistantCallID", _AssistantCallID);
            PersistentObject.SetRowValue(row, "Count", _Count);
            AfterToRow(row);
            return row;
        }
        public override void BuildDataParams() {
			// Each call replaces DataParams with a new dictionary, so parameters from an earlier
			// call are dropped.
			DataParams = new SqlParamDictionary();
			IDbDataParameter otherparam;

			otherparam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			// SourceColumn ties the parameter to the DataRow column of the same name.
			otherparam.SourceColumn = "ID";
			DataParams.Add("@ID", otherparam);

			otherparam = SqlFactory.CreateParam("@UserID", SqlDbType.UniqueIdentifier);
			otherparam.SourceColumn = "UserID";
			DataParams.Add("@UserID", otherparam);

			otherparam = SqlFactory.CreateParam("@AssistantCallID", SqlDbType.UniqueIdentifier);
			otherparam.SourceColumn = "AssistantCallID";
			DataParams.Add("@AssistantCallID", otherparam);

			otherparam = SqlFactory.CreateParam("@Count", SqlDbType.Int);
			otherparam.SourceColumn = "Count";
			DataParams.Add("@Count", otherparam);

        }
        public override void UpdateDataParameters(SqlParamDictionary paramlist) {
			// These keys must match the ones BuildDataParams adds.
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentObject.SetParameterValue(paramlist, "@UserID", _UserID);
			PersistentObject.SetParameterValue(paramlist, "@AssistantCallID", _AssistantCallID);
			PersistentObject.SetParameterValue(paramlist, "@Count", _Count);
        }
        public override void CopyDataFrom(PersistentObject existing) {
            // The cast throws InvalidCastException for any other PersistentObject type. A null
            // passes the cast, and Copy then returns without change.
            Copy((UserServedCall)existing);
        }
        public override PersistentObject GetCopy() {
            var xthisobj = new UserServedCall();
            // InitializeObject(this) runs first and Copy second. The new object's four columns
            // come from Copy, which raises change notices on that new object.
            xthisobj.InitializeObject(this);
            xthisobj.Copy(this);
            return xthisobj;
        }
        public override bool IsEqual(PersistentObject copy) {
            // As in CopyDataFrom, another type throws InvalidCastException, while null reaches
            // IsEqual(UserServedCall) and returns false.
            return IsEqual((UserServedCall)copy);
        }
	}
}
