/*
 * Maps one row of the DeviceStateLog table onto an object with 28 nullable column properties, and
 * moves those values between the object, a DataRow, a reader and SQL command parameters. Each
 * property setter routes its assignment through the inherited SendPropertyChanging and
 * SendPropertyChanged calls, while InternalCopy writes the backing fields directly and skips them.
 * Values come in through ParseRow or ReadReader and go out through ToRow and UpdateDataParameters;
 * UpdateDataParameters fills the parameters that BuildDataParams created, and DefaultInsertQuery
 * and DefaultUpdateSetQuery refer to those parameters by name. Copy, GetCopy and CopyDataFrom
 * duplicate state through the properties, and IsEqual compares the columns one by one. Column
 * names must stay in step across the attributes, the Fields enum, the row and reader methods, the
 * parameter dictionary and both SQL strings.
 */
namespace BririLor {
	using System;
	using System.Xml.Serialization;
	using System.Data;
	using PersistentLib;

	#region PersistentTable definition.

	/// <summary>
	/// The Table attribute and PhysicalTableName both name DeviceStateLog, and both SQL strings
	/// near the end use the same table and column list, so a rename has to be made in all of them.
	/// [Serializable] marks the type for runtime serialization of its fields.
	/// </summary>
	[Serializable]
	[PersistentLib.TableAttribute("DeviceStateLog"  )]
	public class DeviceStateLog: PersistentTable, IDeviceStateLog {
	#endregion

	#region bound Dataset column properties.
		/// <summary>
		/// Backing field for the ID column. Because it is protected, a subclass can set it without
		/// the notifications the setter sends, and InternalCopy writes it directly in the same way.
		/// </summary>
		protected Nullable<System.Guid> _p_id ;
		/// <summary>
		/// Every column property below follows this pattern. A Column attribute gives the column
		/// name and CLR type, a Parameter attribute pairs the @-prefixed parameter with its
		/// SqlDbType and source column, and a virtual property wraps a protected backing field. The
		/// types line up as Guid with UniqueIdentifier, DateTime with DateTime, bool with Bit, byte
		/// with TinyInt, short with SmallInt and string with NVarChar.
		/// </summary>
		[PersistentLib.ColumnAttribute("ID", typeof(Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute( "@ID" , SqlDbType.UniqueIdentifier, "ID" )]
		public virtual Nullable<System.Guid> _ID {
			// The getter returns the backing field as it is and sends no notification, so reading
			// a property never triggers the change hooks.
			get { return _p_id; }
			set {
				// SendPropertyChanging runs before the field changes and receives the incoming
				// value, so at that point the getter still returns the old value;
				// SendPropertyChanged runs after the assignment. Both calls receive the property
				// name ("_ID"), not the column name ("ID"). Nothing compares old and new values,
				// so assigning the same value still sends both calls.
				this.SendPropertyChanging( "_ID", value ); 
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		/// <summary>
		/// BranchID, DeviceID and CompanyID are separate nullable Guid columns; this class does not
		/// check them against each other or look them up anywhere.
		/// </summary>
		protected Nullable<System.Guid> _p_branchid ;
		[PersistentLib.ColumnAttribute("BranchID", typeof(Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute( "@BranchID" , SqlDbType.UniqueIdentifier, "BranchID" )]
		public virtual Nullable<System.Guid> _BranchID {
			get { return _p_branchid; }
			set {
				this.SendPropertyChanging( "_BranchID", value ); 
				_p_branchid = value;
				this.SendPropertyChanged("_BranchID");
			}
		}
		protected Nullable<System.Guid> _p_deviceid ;
		[PersistentLib.ColumnAttribute("DeviceID", typeof(Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute( "@DeviceID" , SqlDbType.UniqueIdentifier, "DeviceID" )]
		public virtual Nullable<System.Guid> _DeviceID {
			get { return _p_deviceid; }
			set {
				this.SendPropertyChanging( "_DeviceID", value ); 
				_p_deviceid = value;
				this.SendPropertyChanged("_DeviceID");
			}
		}
		protected Nullable<System.Guid> _p_companyid ;
		[PersistentLib.ColumnAttribute("CompanyID", typeof(Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute( "@CompanyID" , SqlDbType.UniqueIdentifier, "CompanyID" )]
		public virtual Nullable<System.Guid> _CompanyID {
			get { return _p_companyid; }
			set {
				this.SendPropertyChanging( "_CompanyID", value ); 
				_p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
		}
		/// <summary>
		/// FromDate and ToDate are independent nullable columns. Nothing in this class requires
		/// either one to be set, or requires FromDate to come before ToDate.
		/// </summary>
		protected Nullable<System.DateTime> _p_fromdate ;
		[PersistentLib.ColumnAttribute("FromDate", typeof(Nullable<System.DateTime>), false)]
		[PersistentLib.ParameterAttribute( "@FromDate" , SqlDbType.DateTime, "FromDate" )]
		public virtual Nullable<System.DateTime> _FromDate {
			get { return _p_fromdate; }
			set {
				this.SendPropertyChanging( "_FromDate", value ); 
				_p_fromdate = value;
				this.SendPropertyChanged("_FromDate");
			}
		}
		protected Nullable<System.DateTime> _p_todate ;
		[PersistentLib.ColumnAttribute("ToDate", typeof(Nullable<System.DateTime>), false)]
		[PersistentLib.ParameterAttribute( "@ToDate" , SqlDbType.DateTime, "ToDate" )]
		public virtual Nullable<System.DateTime> _ToDate {
			get { return _p_todate; }
			set {
				this.SendPropertyChanging( "_ToDate", value ); 
				_p_todate = value;
				this.SendPropertyChanged("_ToDate");
			}
		}
		/// <summary>
		/// Each Bit-mapped flag is a Nullable&lt;bool&gt;, so it has three states: true, false and
		/// null. IsEqual treats null as different from false.
		/// </summary>
		protected Nullable<bool> _p_show ;
		[PersistentLib.ColumnAttribute("Show", typeof(Nullable<bool>), false)]
		[PersistentLib.ParameterAttribute( "@Show" , SqlDbType.Bit, "Show" )]
		public virtual Nullable<bool> _Show {
			get { return _p_show; }
			set {
				this.SendPropertyChanging( "_Show", value ); 
				_p_show = value;
				this.SendPropertyChanged("_Show");
			}
		}
		protected Nullable<bool> _p_hasinternet ;
		[PersistentLib.ColumnAttribute("HasInternet", typeof(Nullable<bool>), false)]
		[PersistentLib.ParameterAttribute( "@HasInternet" , SqlDbType.Bit, "HasInternet" )]
		public virtual Nullable<bool> _HasInternet {
			get { return _p_hasinternet; }
			set {
				this.SendPropertyChanging( "_HasInternet", value ); 
				_p_hasinternet = value;
				this.SendPropertyChanged("_HasInternet");
			}
		}
		protected Nullable<bool> _p_poweron ;
		[PersistentLib.ColumnAttribute("PowerOn", typeof(Nullable<bool>), false)]
		[PersistentLib.ParameterAttribute( "@PowerOn" , SqlDbType.Bit, "PowerOn" )]
		public virtual Nullable<bool> _PowerOn {
			get { return _p_poweron; }
			set {
				this.SendPropertyChanging( "_PowerOn", value ); 
				_p_poweron = value;
				this.SendPropertyChanged("_PowerOn");
			}
		}
		protected Nullable<bool> _p_logrunning ;
		[PersistentLib.ColumnAttribute("LogRunning", typeof(Nullable<bool>), false)]
		[PersistentLib.ParameterAttribute( "@LogRunning" , SqlDbType.Bit, "LogRunning" )]
		public virtual Nullable<bool> _LogRunning {
			get { return _p_logrunning; }
			set {
				this.SendPropertyChanging( "_LogRunning", value ); 
				_p_logrunning = value;
				this.SendPropertyChanged("_LogRunning");
			}
		}
		protected Nullable<bool> _p_instorehours ;
		[PersistentLib.ColumnAttribute("InStoreHours", typeof(Nullable<bool>), false)]
		[PersistentLib.ParameterAttribute( "@InStoreHours" , SqlDbType.Bit, "InStoreHours" )]
		public virtual Nullable<bool> _InStoreHours {
			get { return _p_instorehours; }
			set {
				this.SendPropertyChanging( "_InStoreHours", value ); 
				_p_instorehours = value;
				this.SendPropertyChanged("_InStoreHours");
			}
		}
		protected Nullable<bool> _p_sleepfrombattery ;
		[PersistentLib.ColumnAttribute("SleepFromBattery", typeof(Nullable<bool>), false)]
		[PersistentLib.ParameterAttribute( "@SleepFromBattery" , SqlDbType.Bit, "SleepFromBattery" )]
		public virtual Nullable<bool> _SleepFromBattery {
			get { return _p_sleepfrombattery; }
			set {
				this.SendPropertyChanging( "_SleepFromBattery", value ); 
				_p_sleepfrombattery = value;
				this.SendPropertyChanged("_SleepFromBattery");
			}
		}
		/// <summary>
		/// BatteryState is a separate Bit flag, and nothing here ties it to BatteryLevel or
		/// BatteryTemp.
		/// </summary>
		protected Nullable<bool> _p_batterystate ;
		[PersistentLib.ColumnAttribute("BatteryState", typeof(Nullable<bool>), false)]
		[PersistentLib.ParameterAttribute( "@BatteryState" , SqlDbType.Bit, "BatteryState" )]
		public virtual Nullable<bool> _BatteryState {
			get { return _p_batterystate; }
			set {
				this.SendPropertyChanging( "_BatteryState", value ); 
				_p_batterystate = value;
				this.SendPropertyChanged("_BatteryState");
			}
		}
		/// <summary>
		/// BatteryLevel is a byte mapped to TinyInt, so it holds 0 to 255. A wider integer needs an
		/// explicit cast to be assigned; in an unchecked context (byte)300 wraps to 44, and in a
		/// checked context the same cast throws OverflowException.
		/// </summary>
		protected Nullable<byte> _p_batterylevel ;
		[PersistentLib.ColumnAttribute("BatteryLevel", typeof(Nullable<byte>), false)]
		[PersistentLib.ParameterAttribute( "@BatteryLevel" , SqlDbType.TinyInt, "BatteryLevel" )]
		public virtual Nullable<byte> _BatteryLevel {
			get { return _p_batterylevel; }
			set {
				this.SendPropertyChanging( "_BatteryLevel", value ); 
				_p_batterylevel = value;
				this.SendPropertyChanged("_BatteryLevel");
			}
		}
		/// <summary>
		/// BatteryTemp is a short mapped to SmallInt, so it covers -32768 to 32767, and negative
		/// values fit.
		/// </summary>
		protected Nullable<short> _p_batterytemp ;
		[PersistentLib.ColumnAttribute("BatteryTemp", typeof(Nullable<short>), false)]
		[PersistentLib.ParameterAttribute( "@BatteryTemp" , SqlDbType.SmallInt, "BatteryTemp" )]
		public virtual Nullable<short> _BatteryTemp {
			get { return _p_batterytemp; }
			set {
				this.SendPropertyChanging( "_BatteryTemp", value ); 
				_p_batterytemp = value;
				this.SendPropertyChanged("_BatteryTemp");
			}
		}
		/// <summary>
		/// Comment is the only reference-type column, and null means it has no value. The
		/// 500-character limit appears only in the attributes; the setter stores a string of any
		/// length.
		/// </summary>
		protected string _p_comment ;
		/// <summary>
		/// The 500 here and in the Parameter attribute is the only place a length is declared for
		/// any column in this class.
		/// </summary>
		[PersistentLib.ColumnAttribute("Comment", typeof(string), 500)]
		[PersistentLib.ParameterAttribute( "@Comment" , SqlDbType.NVarChar, 500, "Comment" )]
		public virtual string _Comment {
			get { return _p_comment; }
			set {
				this.SendPropertyChanging( "_Comment", value ); 
				_p_comment = value;
				this.SendPropertyChanged("_Comment");
			}
		}
		/// <summary>
		/// The Comment, StateReason, Resolved and OverrideShow groups each pair a value with a
		/// timestamp column and a user ID column. Every setter is independent, so nothing here
		/// keeps a group's three values in step.
		/// </summary>
		protected Nullable<System.DateTime> _p_commenttimestamp ;
		[PersistentLib.ColumnAttribute("CommentTimestamp", typeof(Nullable<System.DateTime>), false)]
		[PersistentLib.ParameterAttribute( "@CommentTimestamp" , SqlDbType.DateTime, "CommentTimestamp" )]
		public virtual Nullable<System.DateTime> _CommentTimestamp {
			get { return _p_commenttimestamp; }
			set {
				this.SendPropertyChanging( "_CommentTimestamp", value ); 
				_p_commenttimestamp = value;
				this.SendPropertyChanged("_CommentTimestamp");
			}
		}
		protected Nullable<System.Guid> _p_commentuserid ;
		[PersistentLib.ColumnAttribute("CommentUserID", typeof(Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute( "@CommentUserID" , SqlDbType.UniqueIdentifier, "CommentUserID" )]
		public virtual Nullable<System.Guid> _CommentUserID {
			get { return _p_commentuserid; }
			set {
				this.SendPropertyChanging( "_CommentUserID", value ); 
				_p_commentuserid = value;
				this.SendPropertyChanged("_CommentUserID");
			}
		}
		/// <summary>
		/// StateReason is a byte code mapped to TinyInt; the class stores whatever value it is
		/// given, without checking it against a set of allowed codes.
		/// </summary>
		protected Nullable<byte> _p_statereason ;
		[PersistentLib.ColumnAttribute("StateReason", typeof(Nullable<byte>), false)]
		[PersistentLib.ParameterAttribute( "@StateReason" , SqlDbType.TinyInt, "StateReason" )]
		public virtual Nullable<byte> _StateReason {
			get { return _p_statereason; }
			set {
				this.SendPropertyChanging( "_StateReason", value ); 
				_p_statereason = value;
				this.SendPropertyChanged("_StateReason");
			}
		}
		protected Nullable<System.DateTime> _p_statereasontimestamp ;
		[PersistentLib.ColumnAttribute("StateReasonTimestamp", typeof(Nullable<System.DateTime>), false)]
		[PersistentLib.ParameterAttribute( "@StateReasonTimestamp" , SqlDbType.DateTime, "StateReasonTimestamp" )]
		public virtual Nullable<System.DateTime> _StateReasonTimestamp {
			get { return _p_statereasontimestamp; }
			set {
				this.SendPropertyChanging( "_StateReasonTimestamp", value ); 
				_p_statereasontimestamp = value;
				this.SendPropertyChanged("_StateReasonTimestamp");
			}
		}
		protected Nullable<System.Guid> _p_statereasonuserid ;
		[PersistentLib.ColumnAttribute("StateReasonUserID", typeof(Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute( "@StateReasonUserID" , SqlDbType.UniqueIdentifier, "StateReasonUserID" )]
		public virtual Nullable<System.Guid> _StateReasonUserID {
			get { return _p_statereasonuserid; }
			set {
				this.SendPropertyChanging( "_StateReasonUserID", value ); 
				_p_statereasonuserid = value;
				this.SendPropertyChanged("_StateReasonUserID");
			}
		}
		/// <summary>
		/// Setting Resolved does not fill in ResolvedUserID or ResolvedTimestamp; a caller has to
		/// set each of them separately.
		/// </summary>
		protected Nullable<bool> _p_resolved ;
		[PersistentLib.ColumnAttribute("Resolved", typeof(Nullable<bool>), false)]
		[PersistentLib.ParameterAttribute( "@Resolved" , SqlDbType.Bit, "Resolved" )]
		public virtual Nullable<bool> _Resolved {
			get { return _p_resolved; }
			set {
				this.SendPropertyChanging( "_Resolved", value ); 
				_p_resolved = value;
				this.SendPropertyChanged("_Resolved");
			}
		}
		protected Nullable<System.Guid> _p_resolveduserid ;
		[PersistentLib.ColumnAttribute("ResolvedUserID", typeof(Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute( "@ResolvedUserID" , SqlDbType.UniqueIdentifier, "ResolvedUserID" )]
		public virtual Nullable<System.Guid> _ResolvedUserID {
			get { return _p_resolveduserid; }
			set {
				this.SendPropertyChanging( "_ResolvedUserID", value ); 
				_p_resolveduserid = value;
				this.SendPropertyChanged("_ResolvedUserID");
			}
		}
		protected Nullable<System.DateTime> _p_resolvedtimestamp ;
		[PersistentLib.ColumnAttribute("ResolvedTimestamp", typeof(Nullable<System.DateTime>), false)]
		[PersistentLib.ParameterAttribute( "@ResolvedTimestamp" , SqlDbType.DateTime, "ResolvedTimestamp" )]
		public virtual Nullable<System.DateTime> _ResolvedTimestamp {
			get { return _p_resolvedtimestamp; }
			set {
				this.SendPropertyChanging( "_ResolvedTimestamp", value ); 
				_p_resolvedtimestamp = value;
				this.SendPropertyChanged("_ResolvedTimestamp");
			}
		}
		/// <summary>
		/// OverrideShow is kept in its own column, and setting it does not change Show. Any
		/// combination of the two is stored as given.
		/// </summary>
		protected Nullable<bool> _p_overrideshow ;
		[PersistentLib.ColumnAttribute("OverrideShow", typeof(Nullable<bool>), false)]
		[PersistentLib.ParameterAttribute( "@OverrideShow" , SqlDbType.Bit, "OverrideShow" )]
		public virtual Nullable<bool> _OverrideShow {
			get { return _p_overrideshow; }
			set {
				this.SendPropertyChanging( "_OverrideShow", value ); 
				_p_overrideshow = value;
				this.SendPropertyChanged("_OverrideShow");
			}
		}
		protected Nullable<System.Guid> _p_overrideshowuserid ;
		[PersistentLib.ColumnAttribute("OverrideShowUserID", typeof(Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute( "@OverrideShowUserID" , SqlDbType.UniqueIdentifier, "OverrideShowUserID" )]
		public virtual Nullable<System.Guid> _OverrideShowUserID {
			get { return _p_overrideshowuserid; }
			set {
				this.SendPropertyChanging( "_OverrideShowUserID", value ); 
				_p_overrideshowuserid = value;
				this.SendPropertyChanged("_OverrideShowUserID");
			}
		}
		protected Nullable<System.DateTime> _p_overrideshowtimestamp ;
		[PersistentLib.ColumnAttribute("OverrideShowTimestamp", typeof(Nullable<System.DateTime>), false)]
		[PersistentLib.ParameterAttribute( "@OverrideShowTimestamp" , SqlDbType.DateTime, "OverrideShowTimestamp" )]
		public virtual Nullable<System.DateTime> _OverrideShowTimestamp {
			get { return _p_overrideshowtimestamp; }
			set {
				this.SendPropertyChanging( "_OverrideShowTimestamp", value ); 
				_p_overrideshowtimestamp = value;
				this.SendPropertyChanged("_OverrideShowTimestamp");
			}
		}
		/// <summary>
		/// CecStatus is another byte code mapped to TinyInt and is stored without any check on its
		/// value.
		/// </summary>
		protected Nullable<byte> _p_cecstatus ;
		[PersistentLib.ColumnAttribute("CecStatus", typeof(Nullable<byte>), false)]
		[PersistentLib.ParameterAttribute( "@CecStatus" , SqlDbType.TinyInt, "CecStatus" )]
		public virtual Nullable<byte> _CecStatus {
			get { return _p_cecstatus; }
			set {
				this.SendPropertyChanging( "_CecStatus", value ); 
				_p_cecstatus = value;
				this.SendPropertyChanged("_CecStatus");
			}
		}
	#endregion

	#region ITableDefinition methods

		/// <summary>
		/// Fields lists the columns in declaration order, so the implicit int values run from 0 for
		/// _ID to 27 for _CecStatus. Inserting or reordering a member shifts the value of every
		/// member after it, which matters wherever these numbers are stored or compared.
		/// </summary>
		public enum Fields: int{
			_ID,
			_BranchID,
			_DeviceID,
			_CompanyID,
			_FromDate,
			_ToDate,
			_Show,
			_HasInternet,
			_PowerOn,
			_LogRunning,
			_InStoreHours,
			_SleepFromBattery,
			_BatteryState,
			_BatteryLevel,
			_BatteryTemp,
			_Comment,
			_CommentTimestamp,
			_CommentUserID,
			_StateReason,
			_StateReasonTimestamp,
			_StateReasonUserID,
			_Resolved,
			_ResolvedUserID,
			_ResolvedTimestamp,
			_OverrideShow,
			_OverrideShowUserID,
			_OverrideShowTimestamp,
			_CecStatus,
		}

		/// <summary>
		/// Returns the same literal as the Table attribute on the class; the two must name the same
		/// table.
		/// </summary>
		public override string PhysicalTableName { get { return "DeviceStateLog"; } }
		/// <summary>
		/// The insert text comes from the shared static string declared after the ITableDefinition
		/// methods region.
		/// </summary>
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		/// <summary>
		/// Only the SET assignment list is provided here; the rest of the UPDATE statement is not
		/// built in this class.
		/// </summary>
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

        /// <summary>
        /// Copies the protected backing fields directly, so, unlike Copy, it sends no
        /// SendPropertyChanging or SendPropertyChanged calls and ignores any property overrides. It
        /// is virtual and protected, so a subclass can override it.
        /// </summary>
        protected virtual void InternalCopy(DeviceStateLog existingobject){
			// A null source leaves every field as it was instead of clearing it.
			if (existingobject == null)
				return;
			// Nullable<T> is a value type, so each plain assignment copies the value itself.
			_p_id	=	existingobject._p_id;
			_p_branchid	=	existingobject._p_branchid;
			_p_deviceid	=	existingobject._p_deviceid;
			_p_companyid	=	existingobject._p_companyid;
			_p_fromdate	=	existingobject._p_fromdate;
			_p_todate	=	existingobject._p_todate;
			_p_show	=	existingobject._p_show;
			_p_hasinternet	=	existingobject._p_hasinternet;
			_p_poweron	=	existingobject._p_poweron;
			_p_logrunning	=	existingobject._p_logrunning;
			_p_instorehours	=	existingobject._p_instorehours;
			_p_sleepfrombattery	=	existingobject._p_sleepfrombattery;
			_p_batterystate	=	existingobject._p_batterystate;
			_p_batterylevel	=	existingobject._p_batterylevel;
			_p_batterytemp	=	existingobject._p_batterytemp;
			// Only the string reference is copied, but strings are immutable, so neither object
			// can change the other's Comment through it.
			_p_comment	=	existingobject._p_comment;
			_p_commenttimestamp	=	existingobject._p_commenttimestamp;
			_p_commentuserid	=	existingobject._p_commentuserid;
			_p_statereason	=	existingobject._p_statereason;
			_p_statereasontimestamp	=	existingobject._p_statereasontimestamp;
			_p_statereasonuserid	=	existingobject._p_statereasonuserid;
			_p_resolved	=	existingobject._p_resolved;
			_p_resolveduserid	=	existingobject._p_resolveduserid;
			_p_resolvedtimestamp	=	existingobject._p_resolvedtimestamp;
			_p_overrideshow	=	existingobject._p_overrideshow;
			_p_overrideshowuserid	=	existingobject._p_overrideshowuserid;
			_p_overrideshowtimestamp	=	existingobject._p_overrideshowtimestamp;
			_p_cecstatus	=	existingobject._p_cecstatus;
		}

		/// <summary>
		/// Reads each column through the IDeviceStateLog interface and writes it through this
		/// object's setters. As a result, each of the 28 assignments sends change notifications,
		/// and virtual overrides in a subclass take part on both the read side and the write side.
		/// </summary>
		public virtual void Copy(IDeviceStateLog existingobject){
			// Passing null is a no-op: this object keeps its values, and no error is raised.
			if (existingobject == null)
				return;
			// Assignments follow declaration order, so a notification handler that runs during the
			// copy sees a partly copied object. For example, when _ID changes, _CecStatus still
			// holds the old value.
			_ID	=	existingobject._ID;
			_BranchID	=	existingobject._BranchID;
			_DeviceID	=	existingobject._DeviceID;
			_CompanyID	=	existingobject._CompanyID;
			_FromDate	=	existingobject._FromDate;
			_ToDate	=	existingobject._ToDate;
			_Show	=	existingobject._Show;
			_HasInternet	=	existingobject._HasInternet;
			_PowerOn	=	existingobject._PowerOn;
			_LogRunning	=	existingobject._LogRunning;
			_InStoreHours	=	existingobject._InStoreHours;
			_SleepFromBattery	=	existingobject._SleepFromBattery;
			_BatteryState	=	existingobject._BatteryState;
			_BatteryLevel	=	existingobject._BatteryLevel;
			_BatteryTemp	=	existingobject._BatteryTemp;
			_Comment	=	existingobject._Comment;
			_CommentTimestamp	=	existingobject._CommentTimestamp;
			_CommentUserID	=	existingobject._CommentUserID;
			_StateReason	=	existingobject._StateReason;
			_StateReasonTimestamp	=	existingobject._StateReasonTimestamp;
			_StateReasonUserID	=	existingobject._StateReasonUserID;
			_Resolved	=	existingobject._Resolved;
			_ResolvedUserID	=	existingobject._ResolvedUserID;
			_ResolvedTimestamp	=	existingobject._ResolvedTimestamp;
			_OverrideShow	=	existingobject._OverrideShow;
			_OverrideShowUserID	=	existingobject._OverrideShowUserID;
			_OverrideShowTimestamp	=	existingobject._OverrideShowTimestamp;
			_CecStatus	=	existingobject._CecStatus;
		}

		/// <summary>
		/// Compares the 28 columns in declaration order and returns false at the first difference.
		/// The lifted != on Nullable&lt;T&gt; treats two nulls as equal and a null against any
		/// value as unequal. For example, two logs that differ only in BatteryLevel, 80 against 81,
		/// pass every earlier check and return false at the BatteryLevel comparison.
		/// </summary>
		public virtual bool IsEqual(IDeviceStateLog existingobject){
			// A null argument is never equal to this object.
			if (existingobject == null)
				return false;

			if( _ID != existingobject._ID )
				return false;
			if( _BranchID != existingobject._BranchID )
				return false;
			if( _DeviceID != existingobject._DeviceID )
				return false;
			if( _CompanyID != existingobject._CompanyID )
				return false;
			// DateTime equality compares ticks only, so the same clock time with a different
			// DateTimeKind counts as equal; no time-zone conversion happens first.
			if( _FromDate != existingobject._FromDate )
				return false;
			if( _ToDate != existingobject._ToDate )
				return false;
			if( _Show != existingobject._Show )
				return false;
			if( _HasInternet != existingobject._HasInternet )
				return false;
			if( _PowerOn != existingobject._PowerOn )
				return false;
			if( _LogRunning != existingobject._LogRunning )
				return false;
			if( _InStoreHours != existingobject._InStoreHours )
				return false;
			if( _SleepFromBattery != existingobject._SleepFromBattery )
				return false;
			if( _BatteryState != existingobject._BatteryState )
				return false;
			if( _BatteryLevel != existingobject._BatteryLevel )
				return false;
			if( _BatteryTemp != existingobject._BatteryTemp )
				return false;
			// String != compares contents ordinally and case-sensitively, so "Ok" and "ok" differ,
			// while two null comments are equal.
			if( _Comment != existingobject._Comment )
				return false;
			if( _CommentTimestamp != existingobject._CommentTimestamp )
				return false;
			if( _CommentUserID != existingobject._CommentUserID )
				return false;
			if( _StateReason != existingobject._StateReason )
				return false;
			if( _StateReasonTimestamp != existingobject._StateReasonTimestamp )
				return false;
			if( _StateReasonUserID != existingobject._StateReasonUserID )
				return false;
			if( _Resolved != existingobject._Resolved )
				return false;
			if( _ResolvedUserID != existingobject._ResolvedUserID )
				return false;
			if( _ResolvedTimestamp != existingobject._ResolvedTimestamp )
				return false;
			if( _OverrideShow != existingobject._OverrideShow )
				return false;
			if( _OverrideShowUserID != existingobject._OverrideShowUserID )
				return false;
			if( _OverrideShowTimestamp != existingobject._OverrideShowTimestamp )
				return false;
			if( _CecStatus != existingobject._CecStatus )
				return false;

			return true;
		}

		/// <summary>
		/// Fills this object from a DataRow by column name, going through the setters, so each
		/// assignment sends notifications. Each cast unboxes the object that GetRowValue returns. A
		/// null result becomes a null Nullable&lt;T&gt;, but a boxed value must be of exactly the
		/// target type, because unboxing does no numeric conversion.
		/// </summary>
		public override void ParseRow(DataRow row) {
			// The names passed here are the plain column names from the Column attributes, not the
			// property names with the leading underscore.
			_ID	= (Nullable<System.Guid>)GetRowValue( row, "ID" ) ;
			_BranchID	= (Nullable<System.Guid>)GetRowValue( row, "BranchID" ) ;
			_DeviceID	= (Nullable<System.Guid>)GetRowValue( row, "DeviceID" ) ;
			_CompanyID	= (Nullable<System.Guid>)GetRowValue( row, "CompanyID" ) ;
			_FromDate	= (Nullable<System.DateTime>)GetRowValue( row, "FromDate" ) ;
			_ToDate	= (Nullable<System.DateTime>)GetRowValue( row, "ToDate" ) ;
			_Show	= (Nullable<bool>)GetRowValue( row, "Show" ) ;
			_HasInternet	= (Nullable<bool>)GetRowValue( row, "HasInternet" ) ;
			_PowerOn	= (Nullable<bool>)GetRowValue( row, "PowerOn" ) ;
			_LogRunning	= (Nullable<bool>)GetRowValue( row, "LogRunning" ) ;
			_InStoreHours	= (Nullable<bool>)GetRowValue( row, "InStoreHours" ) ;
			_SleepFromBattery	= (Nullable<bool>)GetRowValue( row, "SleepFromBattery" ) ;
			_BatteryState	= (Nullable<bool>)GetRowValue( row, "BatteryState" ) ;
			// For example, a boxed byte 80 becomes 80, but a boxed int 80 throws
			// InvalidCastException, because unboxing to Nullable<byte> needs a byte.
			_BatteryLevel	= (Nullable<byte>)GetRowValue( row, "BatteryLevel" ) ;
			_BatteryTemp	= (Nullable<short>)GetRowValue( row, "BatteryTemp" ) ;
			// The string cast accepts null or a string; any other boxed type throws
			// InvalidCastException.
			_Comment	= (string)GetRowValue( row, "Comment" ) ;
			_CommentTimestamp	= (Nullable<System.DateTime>)GetRowValue( row, "CommentTimestamp" ) ;
			_CommentUserID	= (Nullable<System.Guid>)GetRowValue( row, "CommentUserID" ) ;
			_StateReason	= (Nullable<byte>)GetRowValue( row, "StateReason" ) ;
			_StateReasonTimestamp	= (Nullable<System.DateTime>)GetRowValue( row, "StateReasonTimestamp" ) ;
			_StateReasonUserID	= (Nullable<System.Guid>)GetRowValue( row, "StateReasonUserID" ) ;
			_Resolved	= (Nullable<bool>)GetRowValue( row, "Resolved" ) ;
			_ResolvedUserID	= (Nullable<System.Guid>)GetRowValue( row, "ResolvedUserID" ) ;
			_ResolvedTimestamp	= (Nullable<System.DateTime>)GetRowValue( row, "ResolvedTimestamp" ) ;
			_OverrideShow	= (Nullable<bool>)GetRowValue( row, "OverrideShow" ) ;
			_OverrideShowUserID	= (Nullable<System.Guid>)GetRowValue( row, "OverrideShowUserID" ) ;
			_OverrideShowTimestamp	= (Nullable<System.DateTime>)GetRowValue( row, "OverrideShowTimestamp" ) ;
			_CecStatus	= (Nullable<byte>)GetRowValue( row, "CecStatus" ) ;
		}

        /// <summary>
        /// The reader counterpart of ParseRow, except that it writes into the item argument instead
        /// of this object. The cast to DeviceStateLog throws InvalidCastException for any other
        /// type. The field names here are upper case while ParseRow uses the mixed-case column
        /// names, so each lookup relies on how reader.GetField matches names. The exact-type
        /// unboxing rule applies to every cast, and each assignment goes through a setter and sends
        /// its notifications.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader) {
			((DeviceStateLog)item)._ID	= (Nullable<System.Guid>)reader.GetField("ID") ;
			((DeviceStateLog)item)._BranchID	= (Nullable<System.Guid>)reader.GetField("BRANCHID") ;
			((DeviceStateLog)item)._DeviceID	= (Nullable<System.Guid>)reader.GetField("DEVICEID") ;
			((DeviceStateLog)item)._CompanyID	= (Nullable<System.Guid>)reader.GetField("COMPANYID") ;
			((DeviceStateLog)item)._FromDate	= (Nullable<System.DateTime>)reader.GetField("FROMDATE") ;
			((DeviceStateLog)item)._ToDate	= (Nullable<System.DateTime>)reader.GetField("TODATE") ;
			((DeviceStateLog)item)._Show	= (Nullable<bool>)reader.GetField("SHOW") ;
			((DeviceStateLog)item)._HasInternet	= (Nullable<bool>)reader.GetField("HASINTERNET") ;
			((DeviceStateLog)item)._PowerOn	= (Nullable<bool>)reader.GetField("POWERON") ;
			((DeviceStateLog)item)._LogRunning	= (Nullable<bool>)reader.GetField("LOGRUNNING") ;
			((DeviceStateLog)item)._InStoreHours	= (Nullable<bool>)reader.GetField("INSTOREHOURS") ;
			((DeviceStateLog)item)._SleepFromBattery	= (Nullable<bool>)reader.GetField("SLEEPFROMBATTERY") ;
			((DeviceStateLog)item)._BatteryState	= (Nullable<bool>)reader.GetField("BATTERYSTATE") ;
			((DeviceStateLog)item)._BatteryLevel	= (Nullable<byte>)reader.GetField("BATTERYLEVEL") ;
			((DeviceStateLog)item)._BatteryTemp	= (Nullable<short>)reader.GetField("BATTERYTEMP") ;
			((DeviceStateLog)item)._Comment	= (string)reader.GetField("COMMENT") ;
			((DeviceStateLog)item)._CommentTimestamp	= (Nullable<System.DateTime>)reader.GetField("COMMENTTIMESTAMP") ;
			((DeviceStateLog)item)._CommentUserID	= (Nullable<System.Guid>)reader.GetField("COMMENTUSERID") ;
			((DeviceStateLog)item)._StateReason	= (Nullable<byte>)reader.GetField("STATEREASON") ;
			((DeviceStateLog)item)._StateReasonTimestamp	= (Nullable<System.DateTime>)reader.GetField("STATEREASONTIMESTAMP") ;
			((DeviceStateLog)item)._StateReasonUserID	= (Nullable<System.Guid>)reader.GetField("STATEREASONUSERID") ;
			((DeviceStateLog)item)._Resolved	= (Nullable<bool>)reader.GetField("RESOLVED") ;
			((DeviceStateLog)item)._ResolvedUserID	= (Nullable<System.Guid>)reader.GetField("RESOLVEDUSERID") ;
			((DeviceStateLog)item)._ResolvedTimestamp	= (Nullable<System.DateTime>)reader.GetField("RESOLVEDTIMESTAMP") ;
			((DeviceStateLog)item)._OverrideShow	= (Nullable<bool>)reader.GetField("OVERRIDESHOW") ;
			((DeviceStateLog)item)._OverrideShowUserID	= (Nullable<System.Guid>)reader.GetField("OVERRIDESHOWUSERID") ;
			((DeviceStateLog)item)._OverrideShowTimestamp	= (Nullable<System.DateTime>)reader.GetField("OVERRIDESHOWTIMESTAMP") ;
			((DeviceStateLog)item)._CecStatus	= (Nullable<byte>)reader.GetField("CECSTATUS") ;
		}

		/// <summary>
		/// Writes every column into the given row and returns that same row instance, not a new
		/// one. A caller can therefore use the result directly or keep its own reference; both
		/// point to one row.
		/// </summary>
		public override DataRow ToRow( DataRow row ) {
			// BeforeToRow runs before any column is written and AfterToRow after the last one, so
			// whatever those hooks do with the row sees it first untouched and then fully written.
			BeforeToRow(row);
			SetRowValue( row, "ID", _ID);
			SetRowValue( row, "BranchID", _BranchID);
			SetRowValue( row, "DeviceID", _DeviceID);
			SetRowValue( row, "CompanyID", _CompanyID);
			SetRowValue( row, "FromDate", _FromDate);
			SetRowValue( row, "ToDate", _ToDate);
			SetRowValue( row, "Show", _Show);
			SetRowValue( row, "HasInternet", _HasInternet);
			SetRowValue( row, "PowerOn", _PowerOn);
			SetRowValue( row, "LogRunning", _LogRunning);
			SetRowValue( row, "InStoreHours", _InStoreHours);
			SetRowValue( row, "SleepFromBattery", _SleepFromBattery);
			SetRowValue( row, "BatteryState", _BatteryState);
			SetRowValue( row, "BatteryLevel", _BatteryLevel);
			SetRowValue( row, "BatteryTemp", _BatteryTemp);
			SetRowValue( row, "Comment", _Comment);
			SetRowValue( row, "CommentTimestamp", _CommentTimestamp);
			SetRowValue( row, "CommentUserID", _CommentUserID);
			SetRowValue( row, "StateReason", _StateReason);
			SetRowValue( row, "StateReasonTimestamp", _StateReasonTimestamp);
			SetRowValue( row, "StateReasonUserID", _StateReasonUserID);
			SetRowValue( row, "Resolved", _Resolved);
			SetRowValue( row, "ResolvedUserID", _ResolvedUserID);
			SetRowValue( row, "ResolvedTimestamp", _ResolvedTimestamp);
			SetRowValue( row, "OverrideShow", _OverrideShow);
			SetRowValue( row, "OverrideShowUserID", _OverrideShowUserID);
			SetRowValue( row, "OverrideShowTimestamp", _OverrideShowTimestamp);
			SetRowValue( row, "CecStatus", _CecStatus);
			// This runs after every SetRowValue call, so it sees all 28 columns already written.
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Replaces DataParams with a new dictionary on each call and adds one parameter per
		/// column, keyed by the same @-names used in both SQL strings. Each parameter's
		/// SourceColumn names the DataRow column it maps to, which is the link ADO.NET data
		/// adapters use to take values from rows. No values are set here; UpdateDataParameters
		/// fills them in.
		/// </summary>
		public override void BuildDataParams() {
			// The previous dictionary is dropped, so parameters added to it earlier can no longer
			// be reached through DataParams after this call.
			DataParams = new SqlParamDictionary();
			// The dictionary key and the parameter name are the same string, and
			// UpdateDataParameters relies on that key to find the parameter.
			IDbDataParameter p_id = SqlFactory.CreateParam( "@ID", SqlDbType.UniqueIdentifier );
			p_id.SourceColumn = "ID";
			DataParams.Add( "@ID", p_id );
			IDbDataParameter p_branchid = SqlFactory.CreateParam( "@BranchID", SqlDbType.UniqueIdentifier );
			p_branchid.SourceColumn = "BranchID";
			DataParams.Add( "@BranchID", p_branchid );
			IDbDataParameter p_deviceid = SqlFactory.CreateParam( "@DeviceID", SqlDbType.UniqueIdentifier );
			p_deviceid.SourceColumn = "DeviceID";
			DataParams.Add( "@DeviceID", p_deviceid );
			IDbDataParameter p_companyid = SqlFactory.CreateParam( "@CompanyID", SqlDbType.UniqueIdentifier );
			p_companyid.SourceColumn = "CompanyID";
			DataParams.Add( "@CompanyID", p_companyid );
			IDbDataParameter p_fromdate = SqlFactory.CreateParam( "@FromDate", SqlDbType.DateTime );
			p_fromdate.SourceColumn = "FromDate";
			DataParams.Add( "@FromDate", p_fromdate );
			IDbDataParameter p_todate = SqlFactory.CreateParam( "@ToDate", SqlDbType.DateTime );
			p_todate.SourceColumn = "ToDate";
			DataParams.Add( "@ToDate", p_todate );
			IDbDataParameter p_show = SqlFactory.CreateParam( "@Show", SqlDbType.Bit );
			p_show.SourceColumn = "Show";
			DataParams.Add( "@Show", p_show );
			IDbDataParameter p_hasinternet = SqlFactory.CreateParam( "@HasInternet", SqlDbType.Bit );
			p_hasinternet.SourceColumn = "HasInternet";
			DataParams.Add( "@HasInternet", p_hasinternet );
			IDbDataParameter p_poweron = SqlFactory.CreateParam( "@PowerOn", SqlDbType.Bit );
			p_poweron.SourceColumn = "PowerOn";
			DataParams.Add( "@PowerOn", p_poweron );
			IDbDataParameter p_logrunning = SqlFactory.CreateParam( "@LogRunning", SqlDbType.Bit );
			p_logrunning.SourceColumn = "LogRunning";
			DataParams.Add( "@LogRunning", p_logrunning );
			IDbDataParameter p_instorehours = SqlFactory.CreateParam( "@InStoreHours", SqlDbType.Bit );
			p_instorehours.SourceColumn = "InStoreHours";
			DataParams.Add( "@InStoreHours", p_instorehours );
			IDbDataParameter p_sleepfrombattery = SqlFactory.CreateParam( "@SleepFromBattery", SqlDbType.Bit );
			p_sleepfrombattery.SourceColumn = "SleepFromBattery";
			DataParams.Add( "@SleepFromBattery", p_sleepfrombattery );
			IDbDataParameter p_batterystate = SqlFactory.CreateParam( "@BatteryState", SqlDbType.Bit );
			p_batterystate.SourceColumn = "BatteryState";
			DataParams.Add( "@BatteryState", p_batterystate );
			IDbDataParameter p_batterylevel = SqlFactory.CreateParam( "@BatteryLevel", SqlDbType.TinyInt );
			p_batterylevel.SourceColumn = "BatteryLevel";
			DataParams.Add( "@BatteryLevel", p_batterylevel );
			IDbDataParameter p_batterytemp = SqlFactory.CreateParam( "@BatteryTemp", SqlDbType.SmallInt );
			p_batterytemp.SourceColumn = "BatteryTemp";
			DataParams.Add( "@BatteryTemp", p_batterytemp );
			// Only the name and the NVarChar type are passed for @Comment; the 500 length is not
			// given to this parameter.
			IDbDataParameter p_comment = SqlFactory.CreateParam( "@Comment", SqlDbType.NVarChar );
			p_comment.SourceColumn = "Comment";
			DataParams.Add( "@Comment", p_comment );
			IDbDataParameter p_commenttimestamp = SqlFactory.CreateParam( "@CommentTimestamp", SqlDbType.DateTime );
			p_commenttimestamp.SourceColumn = "CommentTimestamp";
			DataParams.Add( "@CommentTimestamp", p_commenttimestamp );
			IDbDataParameter p_commentuserid = SqlFactory.CreateParam( "@CommentUserID", SqlDbType.UniqueIdentifier );
			p_commentuserid.SourceColumn = "CommentUserID";
			DataParams.Add( "@CommentUserID", p_commentuserid );
			IDbDataParameter p_statereason = SqlFactory.CreateParam( "@StateReason", SqlDbType.TinyInt );
			p_statereason.SourceColumn = "StateReason";
			DataParams.Add( "@StateReason", p_statereason );
			IDbDataParameter p_statereasontimestamp = SqlFactory.CreateParam( "@StateReasonTimestamp", SqlDbType.DateTime );
			p_statereasontimestamp.SourceColumn = "StateReasonTimestamp";
			DataParams.Add( "@StateReasonTimestamp", p_statereasontimestamp );
			IDbDataParameter p_statereasonuserid = SqlFactory.CreateParam( "@StateReasonUserID", SqlDbType.UniqueIdentifier );
			p_statereasonuserid.SourceColumn = "StateReasonUserID";
			DataParams.Add( "@StateReasonUserID", p_statereasonuserid );
			IDbDataParameter p_resolved = SqlFactory.CreateParam( "@Resolved", SqlDbType.Bit );
			p_resolved.SourceColumn = "Resolved";
			DataParams.Add( "@Resolved", p_resolved );
			IDbDataParameter p_resolveduserid = SqlFactory.CreateParam( "@ResolvedUserID", SqlDbType.UniqueIdentifier );
			p_resolveduserid.SourceColumn = "ResolvedUserID";
			DataParams.Add( "@ResolvedUserID", p_resolveduserid );
			IDbDataParameter p_resolvedtimestamp = SqlFactory.CreateParam( "@ResolvedTimestamp", SqlDbType.DateTime );
			p_resolvedtimestamp.SourceColumn = "ResolvedTimestamp";
			DataParams.Add( "@ResolvedTimestamp", p_resolvedtimestamp );
			IDbDataParameter p_overrideshow = SqlFactory.CreateParam( "@OverrideShow", SqlDbType.Bit );
			p_overrideshow.SourceColumn = "OverrideShow";
			DataParams.Add( "@OverrideShow", p_overrideshow );
			IDbDataParameter p_overrideshowuserid = SqlFactory.CreateParam( "@OverrideShowUserID", SqlDbType.UniqueIdentifier );
			p_overrideshowuserid.SourceColumn = "OverrideShowUserID";
			DataParams.Add( "@OverrideShowUserID", p_overrideshowuserid );
			IDbDataParameter p_overrideshowtimestamp = SqlFactory.CreateParam( "@OverrideShowTimestamp", SqlDbType.DateTime );
			p_overrideshowtimestamp.SourceColumn = "OverrideShowTimestamp";
			DataParams.Add( "@OverrideShowTimestamp", p_overrideshowtimestamp );
			IDbDataParameter p_cecstatus = SqlFactory.CreateParam( "@CecStatus", SqlDbType.TinyInt );
			p_cecstatus.SourceColumn = "CecStatus";
			DataParams.Add( "@CecStatus", p_cecstatus );
		}

        /// <summary>
        /// Copies the current property values into the parameters of paramlist by name, in the same
        /// order as BuildDataParams. Each name must match a key that BuildDataParams adds, since
        /// the name is the only link between a property and its parameter.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist) {
			// Values are read through the virtual getters, so a subclass that overrides a property
			// decides the value sent to SQL.
			SetParameterValue( paramlist, "@ID", _ID);
			SetParameterValue( paramlist, "@BranchID", _BranchID);
			SetParameterValue( paramlist, "@DeviceID", _DeviceID);
			SetParameterValue( paramlist, "@CompanyID", _CompanyID);
			SetParameterValue( paramlist, "@FromDate", _FromDate);
			SetParameterValue( paramlist, "@ToDate", _ToDate);
			SetParameterValue( paramlist, "@Show", _Show);
			SetParameterValue( paramlist, "@HasInternet", _HasInternet);
			SetParameterValue( paramlist, "@PowerOn", _PowerOn);
			SetParameterValue( paramlist, "@LogRunning", _LogRunning);
			SetParameterValue( paramlist, "@InStoreHours", _InStoreHours);
			SetParameterValue( paramlist, "@SleepFromBattery", _SleepFromBattery);
			SetParameterValue( paramlist, "@BatteryState", _BatteryState);
			SetParameterValue( paramlist, "@BatteryLevel", _BatteryLevel);
			SetParameterValue( paramlist, "@BatteryTemp", _BatteryTemp);
			SetParameterValue( paramlist, "@Comment", _Comment);
			SetParameterValue( paramlist, "@CommentTimestamp", _CommentTimestamp);
			SetParameterValue( paramlist, "@CommentUserID", _CommentUserID);
			SetParameterValue( paramlist, "@StateReason", _StateReason);
			SetParameterValue( paramlist, "@StateReasonTimestamp", _StateReasonTimestamp);
			SetParameterValue( paramlist, "@StateReasonUserID", _StateReasonUserID);
			SetParameterValue( paramlist, "@Resolved", _Resolved);
			SetParameterValue( paramlist, "@ResolvedUserID", _ResolvedUserID);
			SetParameterValue( paramlist, "@ResolvedTimestamp", _ResolvedTimestamp);
			SetParameterValue( paramlist, "@OverrideShow", _OverrideShow);
			SetParameterValue( paramlist, "@OverrideShowUserID", _OverrideShowUserID);
			SetParameterValue( paramlist, "@OverrideShowTimestamp", _OverrideShowTimestamp);
			SetParameterValue( paramlist, "@CecStatus", _CecStatus);
		}
	#endregion

		/// <summary>
		/// Lists the 28 columns and the 28 parameters in the same order. Adding a column means
		/// adding it to both lists at matching positions, and also adding a parameter in
		/// BuildDataParams and a value in UpdateDataParameters. The field is static and not
		/// readonly, so one assignment changes InsertCommandText for every instance.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into DeviceStateLog ( ID, BranchID, DeviceID, CompanyID, FromDate, ToDate, Show, HasInternet, PowerOn, LogRunning, InStoreHours, SleepFromBattery, BatteryState, BatteryLevel, BatteryTemp, Comment, CommentTimestamp, CommentUserID, StateReason, StateReasonTimestamp, StateReasonUserID, Resolved, ResolvedUserID, ResolvedTimestamp, OverrideShow, OverrideShowUserID, OverrideShowTimestamp, CecStatus) Values ( @ID, @BranchID, @DeviceID, @CompanyID, @FromDate, @ToDate, @Show, @HasInternet, @PowerOn, @LogRunning, @InStoreHours, @SleepFromBattery, @BatteryState, @BatteryLevel, @BatteryTemp, @Comment, @CommentTimestamp, @CommentUserID, @StateReason, @StateReasonTimestamp, @StateReasonUserID, @Resolved, @ResolvedUserID, @ResolvedTimestamp, @OverrideShow, @OverrideShowUserID, @OverrideShowTimestamp, @CecStatus )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, BranchID = @BranchID, DeviceID = @DeviceID, CompanyID = @CompanyID, FromDate = @FromDate, ToDate = @ToDate, Show = @Show, HasInternet = @HasInternet, PowerOn = @PowerOn, LogRunning = @LogRunning, InStoreHours = @InStoreHours, SleepFromBattery = @SleepFromBattery, BatteryState = @BatteryState, BatteryLevel = @BatteryLevel, BatteryTemp = @BatteryTemp, Comment = @Comment, CommentTimestamp = @CommentTimestamp, CommentUserID = @CommentUserID, StateReason = @StateReason, StateReasonTimestamp = @StateReasonTimestamp, StateReasonUserID = @StateReasonUserID, Resolved = @Resolved, ResolvedUserID = @ResolvedUserID, ResolvedTimestamp = @ResolvedTimestamp, OverrideShow = @OverrideShow, OverrideShowUserID = @OverrideShowUserID, OverrideShowTimestamp = @OverrideShowTimestamp, CecStatus = @CecStatus";

		/// <summary>
		/// Runs InitializeObject with the source and then copies the columns through the interface
		/// overload, so the inherited setup comes before the setters send their notifications.
		/// Because the parameter is statically a DeviceStateLog, calls such as retval.Copy(this)
		/// bind to this overload rather than to the interface one.
		/// </summary>
		public virtual void Copy(DeviceStateLog existingobject){
			InitializeObject(existingobject);
			// The cast is required: without it, the call would bind to this same overload and
			// recurse until the stack overflows.
			Copy( (IDeviceStateLog) existingobject);
		}

		/// <summary>
		/// Always returns a plain DeviceStateLog, even when called on a subclass; Copy&lt;T&gt;()
		/// keeps a derived type.
		/// </summary>
		public virtual DeviceStateLog Copy(){
			DeviceStateLog retval = new DeviceStateLog();
			// The argument is a DeviceStateLog, so this call runs InitializeObject on the new
			// object before the column copy.
			retval.Copy(this);
			return retval;
		}

		/// <summary>
		/// Creates T through the parameterless constructor that the new() constraint requires, then
		/// fills it from this object. Calling it with a subclass type therefore gives an instance
		/// of that subclass carrying the same column values.
		/// </summary>
		public virtual T Copy<T>() where T:DeviceStateLog, new() {
			T typedclass = new T();
			// The call binds to Copy(DeviceStateLog), so InitializeObject runs here too before the
			// columns are copied.
			typedclass.Copy(this);
			return typedclass;
		}

		/// <summary>
		/// Creates a new XmlSerializer for DeviceStateLog on every call. XmlSerializer handles only
		/// public fields and properties, so it works with the underscore-named column properties
		/// and not with the protected backing fields.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer() {
			return new System.Xml.Serialization.XmlSerializer(typeof(BririLor.DeviceStateLog));
		}



		/// <summary>
		/// Copies only the column values, through the interface overload, and does not call
		/// InitializeObject, unlike GetCopy and Copy(DeviceStateLog). A null argument casts to null
		/// and is then ignored.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing){
			// A PersistentObject that does not implement IDeviceStateLog throws
			// InvalidCastException at this cast.
			Copy( (IDeviceStateLog) existing);
		}

		/// <summary>
		/// Returns a new DeviceStateLog typed as PersistentObject. InitializeObject is called with
		/// this object first; the following Copy(this) binds to the DeviceStateLog overload, which
		/// calls InitializeObject again and then copies the columns through the setters.
		/// </summary>
		public override PersistentObject GetCopy(){
			PersistentObject retval = new BririLor.DeviceStateLog();
			retval.InitializeObject( this );
			((DeviceStateLog) retval).Copy( this );
			// The result is always a plain DeviceStateLog, whatever the runtime type of this
			// object.
			return retval;
		}

		/// <summary>
		/// Forwards to the interface comparison, where a null argument gives false. A
		/// PersistentObject that does not implement IDeviceStateLog throws InvalidCastException at
		/// the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy) {
			return IsEqual((IDeviceStateLog) copy);
		}
	}
}
