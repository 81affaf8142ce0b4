/*
 * Maps one row of the Qresult table to an object and back. Eleven nullable or string properties
 * carry column and parameter attributes and raise change notifications around each assignment.
 * ParseRow and ReadReader fill them from a DataRow or a reader, and ToRow writes them into a
 * DataRow. BuildDataParams creates the SQL parameters that the insert and update command texts
 * reference, and UpdateDataParameters fills them, so the @ names in the texts, the dictionary keys
 * and the names passed to SetParameterValue must all match. Copy, GetCopy, CopyDataFrom and
 * IsEqual give the persistence base class typed copying and comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions; 
using SIS=PersistentLib;
using PersistentLib;
using System.Data.SqlClient;
using System.Data;
using System.Drawing.Imaging;

using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace BririLor
{
	// this is the table source file
	[SIS.TableAttribute("Qresult")]
	[System.Serializable]
	public class Qresult : PersistentLib.PersistentTable, BririLor.IQresult
    {
        // Column Property Declarations 
			[SIS.ColumnAttribute( "ID", typeof(System.Nullable<System.Guid>), false )]
			[SIS.ParameterAttribute("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID")]
			public virtual System.Nullable<System.Guid> _ID 
			{
				get {
					return _p_id;
				}
				// Every property in this class uses this setter order. The changing notification
				// gets the new value while the old one is still in the field, then the field is
				// written, then the changed notification fires. No equality check is made, so
				// assigning the current value again still raises both.
				set {
					// Send event
					SendPropertyChanging("_ID",value);
					// Change value
					_p_id = value;
					// Send event
					SendPropertyChanged("_ID");
				}
			}//end property
			/// <summary>
			/// Both attributes name the column "QuestionnarieID" spelled as shown. The property,
			/// the parameter and the column must keep this exact spelling to match the command
			/// texts, ParseRow and ToRow.
			/// </summary>
			[SIS.ColumnAttribute( "QuestionnarieID", typeof(System.Nullable<System.Guid>), false )]
			[SIS.ParameterAttribute("@QuestionnarieID", System.Data.SqlDbType.UniqueIdentifier, "QuestionnarieID")]
			public virtual System.Nullable<System.Guid> _QuestionnarieID 
			{
				get {
					return _p_questionnarieid;
				}
				set {
					// Send event
					SendPropertyChanging("_QuestionnarieID",value);
					// Change value
					_p_questionnarieid = value;
					// Send event
					SendPropertyChanged("_QuestionnarieID");
				}
			}//end property
			[SIS.ColumnAttribute( "AnswerID", typeof(System.Nullable<System.Guid>), false )]
			[SIS.ParameterAttribute("@AnswerID", System.Data.SqlDbType.UniqueIdentifier, "AnswerID")]
			public virtual System.Nullable<System.Guid> _AnswerID 
			{
				get {
					return _p_answerid;
				}
				set {
					// Send event
					SendPropertyChanging("_AnswerID",value);
					// Change value
					_p_answerid = value;
					// Send event
					SendPropertyChanged("_AnswerID");
				}
			}//end property
			[SIS.ColumnAttribute( "BranchID", typeof(System.Nullable<System.Guid>), false )]
			[SIS.ParameterAttribute("@BranchID", System.Data.SqlDbType.UniqueIdentifier, "BranchID")]
			public virtual System.Nullable<System.Guid> _BranchID 
			{
				get {
					return _p_branchid;
				}
				set {
					// Send event
					SendPropertyChanging("_BranchID",value);
					// Change value
					_p_branchid = value;
					// Send event
					SendPropertyChanged("_BranchID");
				}
			}//end property
			[SIS.ColumnAttribute( "PositionID", typeof(System.Nullable<System.Guid>), false )]
			[SIS.ParameterAttribute("@PositionID", System.Data.SqlDbType.UniqueIdentifier, "PositionID")]
			public virtual System.Nullable<System.Guid> _PositionID 
			{
				get {
					return _p_positionid;
				}
				set {
					// Send event
					SendPropertyChanging("_PositionID",value);
					// Change value
					_p_positionid = value;
					// Send event
					SendPropertyChanged("_PositionID");
				}
			}//end property
			[SIS.ColumnAttribute( "DeviceID", typeof(System.Nullable<System.Guid>), false )]
			[SIS.ParameterAttribute("@DeviceID", System.Data.SqlDbType.UniqueIdentifier, "DeviceID")]
			public virtual System.Nullable<System.Guid> _DeviceID 
			{
				get {
					return _p_deviceid;
				}
				set {
					// Send event
					SendPropertyChanging("_DeviceID",value);
					// Change value
					_p_deviceid = value;
					// Send event
					SendPropertyChanged("_DeviceID");
				}
			}//end property
			/// <summary>
			/// FreeComment is the only column whose attributes give int.MaxValue as the size;
			/// Gender and Age give 50.
			/// </summary>
			[SIS.ColumnAttribute( "FreeComment", typeof(string), int.MaxValue )]
			[SIS.ParameterAttribute("@FreeComment", System.Data.SqlDbType.NVarChar, int.MaxValue, "FreeComment")]
			public virtual string _FreeComment 
			{
				get {
					return _p_freecomment;
				}
				set {
					// Send event
					SendPropertyChanging("_FreeComment",value);
					// Change value
					_p_freecomment = value;
					// Send event
					SendPropertyChanged("_FreeComment");
				}
			}//end property
			/// <summary>
			/// Timestamp is bound as SqlDbType.DateTime, whose range is narrower than
			/// System.DateTime; SQL Server's datetime type starts at the year 1753.
			/// </summary>
			[SIS.ColumnAttribute( "Timestamp", typeof(System.Nullable<System.DateTime>), false )]
			[SIS.ParameterAttribute("@Timestamp", System.Data.SqlDbType.DateTime, "Timestamp")]
			public virtual System.Nullable<System.DateTime> _Timestamp 
			{
				get {
					return _p_timestamp;
				}
				set {
					// Send event
					SendPropertyChanging("_Timestamp",value);
					// Change value
					_p_timestamp = value;
					// Send event
					SendPropertyChanged("_Timestamp");
				}
			}//end property
			/// <summary>
			/// Count is an int? bound as SqlDbType.Int, so every Int32 value fits. IsEqual treats
			/// null and 0 as different.
			/// </summary>
			[SIS.ColumnAttribute( "Count", typeof(System.Nullable<System.Int32>), false )]
			[SIS.ParameterAttribute("@Count", System.Data.SqlDbType.Int, "Count")]
			public virtual System.Nullable<System.Int32> _Count 
			{
				get {
					return _p_count;
				}
				set {
					// Send event
					SendPropertyChanging("_Count",value);
					// Change value
					_p_count = value;
					// Send event
					SendPropertyChanged("_Count");
				}
			}//end property
			[SIS.ColumnAttribute( "Gender", typeof(string), (int) 50 )]
			[SIS.ParameterAttribute("@Gender", System.Data.SqlDbType.NVarChar, (int) 50, "Gender")]
			public virtual string _Gender 
			{
				get {
					return _p_gender;
				}
				set {
					// Send event
					SendPropertyChanging("_Gender",value);
					// Change value
					_p_gender = value;
					// Send event
					SendPropertyChanged("_Gender");
				}
			}//end property
			/// <summary>
			/// Age is stored as text of up to 50 characters, not as a number, so IsEqual compares
			/// it as a string.
			/// </summary>
			[SIS.ColumnAttribute( "Age", typeof(string), 50 )]
			[SIS.ParameterAttribute("@Age", System.Data.SqlDbType.NVarChar, 50, "Age")]
			public virtual string _Age 
			{
				get {
					return _p_age;
				}
				set {
					// Send event
					SendPropertyChanging("_Age",value);
					// Change value
					_p_age = value;
					// Send event
					SendPropertyChanged("_Age");
				}
			}//end property
		
		// Global to this class
		protected static string DefaultInsertQuery = "Insert into Qresult ( ID, QuestionnarieID, AnswerID, BranchID, PositionID, DeviceID, FreeComment, Timestamp, Count, Gender, Age) Values ( @ID, @QuestionnarieID, @AnswerID, @BranchID, @PositionID, @DeviceID, @FreeComment, @Timestamp, @Count, @Gender, @Age )";
		/// <summary>
		/// Both command texts are static and shared by every instance. The insert statement lists
		/// all eleven columns with matching @ parameters. This update text is only the SET list,
		/// with ID itself among the assigned columns; it contains no row filter.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, QuestionnarieID = @QuestionnarieID, AnswerID = @AnswerID, BranchID = @BranchID, PositionID = @PositionID, DeviceID = @DeviceID, FreeComment = @FreeComment, Timestamp = @Timestamp, Count = @Count, Gender = @Gender, Age = @Age";
			
		/// <summary>
		/// These overrides give the persistence base class the table name and the two command
		/// texts. Adding or renaming a column means editing the texts, the attributes,
		/// BuildDataParams, UpdateDataParameters, ParseRow, ReadReader and ToRow together.
		/// </summary>
		public override string PhysicalTableName { get { return "Qresult"; }}//end property PhysicalTableName
		public override string InsertCommandText { get { return DefaultInsertQuery; }}//end property InsertCommandText
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; }}//end property UpdateCommandSetText
		/// <summary>
		/// Writes the eleven backing fields straight from another Qresult without raising change
		/// notifications. A null argument leaves this object as it was.
		/// </summary>
		protected virtual void InternalCopy(Qresult existingobject)
		{
			if(existingobject == null)
				return;
			_p_id = existingobject._p_id;
			_p_questionnarieid = existingobject._p_questionnarieid;
			_p_answerid = existingobject._p_answerid;
			_p_branchid = existingobject._p_branchid;
			_p_positionid = existingobject._p_positionid;
			_p_deviceid = existingobject._p_deviceid;
			_p_freecomment = existingobject._p_freecomment;
			_p_timestamp = existingobject._p_timestamp;
			_p_count = existingobject._p_count;
			_p_gender = existingobject._p_gender;
			_p_age = existingobject._p_age;
		}//end method InternalCopy

		/// <summary>
		/// Copies through the property setters, so each of the eleven fields raises a
		/// changing/changed pair, and a null argument returns early. Only the IQresult members are
		/// copied here; base-class state is handled by Copy(Qresult).
		/// </summary>
		public virtual void Copy(IQresult existingobject) 
		{
			if(existingobject == null)
				return;
			_ID = existingobject._ID;
			_QuestionnarieID = existingobject._QuestionnarieID;
			_AnswerID = existingobject._AnswerID;
			_BranchID = existingobject._BranchID;
			_PositionID = existingobject._PositionID;
			_DeviceID = existingobject._DeviceID;
			_FreeComment = existingobject._FreeComment;
			_Timestamp = existingobject._Timestamp;
			_Count = existingobject._Count;
			_Gender = existingobject._Gender;
			_Age = existingobject._Age;
			}//end method Copy
		
		/// <summary>
		/// Returns false on null and at the first field that differs. Nullable Guid and DateTime
		/// fields are equal when both are null or both hold the same value, and unequal when one is
		/// null and the other set. Strings compare with ==, which is ordinal and case-sensitive.
		/// </summary>
		public virtual bool IsEqual(IQresult existingobject)
		{
			if(existingobject == null)
				return false;
	        if((((System.Nullable<System.Guid> )_ID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._ID).HasValue == true && ((System.Nullable<System.Guid> )_ID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._ID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_ID).HasValue != ((System.Nullable<System.Guid> )existingobject._ID).HasValue)) return false; 
	        if((((System.Nullable<System.Guid> )_QuestionnarieID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._QuestionnarieID).HasValue == true && ((System.Nullable<System.Guid> )_QuestionnarieID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._QuestionnarieID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_QuestionnarieID).HasValue != ((System.Nullable<System.Guid> )existingobject._QuestionnarieID).HasValue)) return false; 
	        if((((System.Nullable<System.Guid> )_AnswerID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._AnswerID).HasValue == true && ((System.Nullable<System.Guid> )_AnswerID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._AnswerID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_AnswerID).HasValue != ((System.Nullable<System.Guid> )existingobject._AnswerID).HasValue)) return false; 
	        if((((System.Nullable<System.Guid> )_BranchID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._BranchID).HasValue == true && ((System.Nullable<System.Guid> )_BranchID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._BranchID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_BranchID).HasValue != ((System.Nullable<System.Guid> )existingobject._BranchID).HasValue)) return false; 
	        if((((System.Nullable<System.Guid> )_PositionID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._PositionID).HasValue == true && ((System.Nullable<System.Guid> )_PositionID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._PositionID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_PositionID).HasValue != ((System.Nullable<System.Guid> )existingobject._PositionID).HasValue)) return false; 
	        if((((System.Nullable<System.Guid> )_DeviceID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._DeviceID).HasValue == true && ((System.Nullable<System.Guid> )_DeviceID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._DeviceID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_DeviceID).HasValue != ((System.Nullable<System.Guid> )existingobject._DeviceID).HasValue)) return false; 
	        if(_FreeComment != existingobject._FreeComment) return false;
	        if((((System.Nullable<System.DateTime> )_Timestamp).HasValue == true && ((System.Nullable<System.DateTime> )existingobject._Timestamp).HasValue == true && ((System.Nullable<System.DateTime> )_Timestamp).GetValueOrDefault() != ((System.Nullable<System.DateTime> )existingobject._Timestamp).GetValueOrDefault())
				|| (((System.Nullable<System.DateTime> )_Timestamp).HasValue != ((System.Nullable<System.DateTime> )existingobject._Timestamp).HasValue)) return false; 
	         // For Count, GetValueOrDefault turns null into 0, so null against 0 passes the first
	         // test and is caught by the HasValue test; 5 against 5 passes both.
	         if(
					(((System.Nullable<System.Int32>) _Count).GetValueOrDefault() != (((System.Nullable<System.Int32>) existingobject._Count).GetValueOrDefault())) 
					|| (((System.Nullable<System.Int32>) _Count).HasValue != (((System.Nullable<System.Int32>) existingobject._Count).HasValue))
					) return false; 
	        if(_Gender != existingobject._Gender) return false;
	        if(_Age != existingobject._Age) return false;
			return true;
			}//end method IsEqual
		
		/// <summary>
		/// Reads each column by its mixed-case name through PersistentObject.GetRowValue and
		/// unboxes the result. An unboxing cast to a nullable type succeeds for null or for a boxed
		/// value of exactly that type, and otherwise throws InvalidCastException. Values go through
		/// the setters, so parsing a row raises change notifications.
		/// </summary>
		public override void  ParseRow(System.Data.DataRow row)
		{
			_ID = (System.Nullable<System.Guid> ) PersistentObject.GetRowValue(row, "ID");
			_QuestionnarieID = (System.Nullable<System.Guid> ) PersistentObject.GetRowValue(row, "QuestionnarieID");
			_AnswerID = (System.Nullable<System.Guid> ) PersistentObject.GetRowValue(row, "AnswerID");
			_BranchID = (System.Nullable<System.Guid> ) PersistentObject.GetRowValue(row, "BranchID");
			_PositionID = (System.Nullable<System.Guid> ) PersistentObject.GetRowValue(row, "PositionID");
			_DeviceID = (System.Nullable<System.Guid> ) PersistentObject.GetRowValue(row, "DeviceID");
			_FreeComment = (string) PersistentObject.GetRowValue(row, "FreeComment");
			_Timestamp = (System.Nullable<System.DateTime> ) PersistentObject.GetRowValue(row, "Timestamp");
			_Count = (System.Nullable<System.Int32> ) PersistentObject.GetRowValue(row, "Count");
			_Gender = (string) PersistentObject.GetRowValue(row, "Gender");
			_Age = (string) PersistentObject.GetRowValue(row, "Age");
		}//end method ParseRow
		
			/// <summary>
			/// Fills the item passed in, not this object, so one instance can populate another. The
			/// item must be a Qresult or the cast throws. Column names are passed in upper case
			/// here, unlike ParseRow, so how names match depends on ReaderWrapper.GetField.
			/// </summary>
			public override void  ReadReader( PersistentObject item, ReaderWrapper reader)
			{
				((Qresult)item)._ID = (System.Nullable<System.Guid> ) reader.GetField( "ID" );
				((Qresult)item)._QuestionnarieID = (System.Nullable<System.Guid> ) reader.GetField( "QUESTIONNARIEID" );
				((Qresult)item)._AnswerID = (System.Nullable<System.Guid> ) reader.GetField( "ANSWERID" );
				((Qresult)item)._BranchID = (System.Nullable<System.Guid> ) reader.GetField( "BRANCHID" );
				((Qresult)item)._PositionID = (System.Nullable<System.Guid> ) reader.GetField( "POSITIONID" );
				((Qresult)item)._DeviceID = (System.Nullable<System.Guid> ) reader.GetField( "DEVICEID" );
				((Qresult)item)._FreeComment = (string) reader.GetField( "FREECOMMENT" );
				((Qresult)item)._Timestamp = (System.Nullable<System.DateTime> ) reader.GetField( "TIMESTAMP" );
				((Qresult)item)._Count = (System.Nullable<System.Int32> ) reader.GetField( "COUNT" );
				((Qresult)item)._Gender = (string) reader.GetField( "GENDER" );
				((Qresult)item)._Age = (string) reader.GetField( "AGE" );
			}//end method ReadReader		
		
		// converts the data to a data row
		public override System.Data.DataRow ToRow(System.Data.DataRow row)
		{
			// BeforeToRow runs before any column is written and AfterToRow after all eleven. Code
			// in those hooks therefore sees the row before and after this object's values are
			// applied. The same row instance is returned.
			BeforeToRow(row);
			PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentObject.SetRowValue(row, "QuestionnarieID", _QuestionnarieID);
			PersistentObject.SetRowValue(row, "AnswerID", _AnswerID);
			PersistentObject.SetRowValue(row, "BranchID", _BranchID);
			PersistentObject.SetRowValue(row, "PositionID", _PositionID);
			PersistentObject.SetRowValue(row, "DeviceID", _DeviceID);
			PersistentObject.SetRowValue(row, "FreeComment", _FreeComment);
			PersistentObject.SetRowValue(row, "Timestamp", _Timestamp);
			PersistentObject.SetRowValue(row, "Count", _Count);
			PersistentObject.SetRowValue(row, "Gender", _Gender);
			PersistentObject.SetRowValue(row, "Age", _Age);
			AfterToRow(row);
			return row;
		}//end method ToRow

		
		/// <summary>
		/// Replaces DataParams with a new dictionary on every call, dropping any earlier
		/// parameters. Each parameter is keyed by the same @ name used in the command texts and
		/// gets a SourceColumn naming its column. No values are set here; UpdateDataParameters does
		/// that.
		/// </summary>
		public override void  BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
 			System.Data.IDbDataParameter param1 = SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
 			param1.SourceColumn =  "ID";
			DataParams.Add( "@ID", param1); 			
 			System.Data.IDbDataParameter param2 = SqlFactory.CreateParam("@QuestionnarieID", System.Data.SqlDbType.UniqueIdentifier);
 			param2.SourceColumn =  "QuestionnarieID";
			DataParams.Add( "@QuestionnarieID", param2); 			
 			System.Data.IDbDataParameter param3 = SqlFactory.CreateParam("@AnswerID", System.Data.SqlDbType.UniqueIdentifier);
 			param3.SourceColumn =  "AnswerID";
			DataParams.Add( "@AnswerID", param3); 			
 			System.Data.IDbDataParameter param4 = SqlFactory.CreateParam("@BranchID", System.Data.SqlDbType.UniqueIdentifier);
 			param4.SourceColumn =  "BranchID";
			DataParams.Add( "@BranchID", param4); 			
 			System.Data.IDbDataParameter param5 = SqlFactory.CreateParam("@PositionID", System.Data.SqlDbType.UniqueIdentifier);
 			param5.SourceColumn =  "PositionID";
			DataParams.Add( "@PositionID", param5); 			
 			System.Data.IDbDataParameter param6 = SqlFactory.CreateParam("@DeviceID", System.Data.SqlDbType.UniqueIdentifier);
 			param6.SourceColumn =  "DeviceID";
			DataParams.Add( "@DeviceID", param6); 			
 			System.Data.IDbDataParameter param7 = SqlFactory.CreateParam("@FreeComment", System.Data.SqlDbType.NVarChar);
 			param7.SourceColumn =  "FreeComment";
			DataParams.Add( "@FreeComment", param7); 			
 			System.Data.IDbDataParameter param8 = SqlFactory.CreateParam("@Timestamp", System.Data.SqlDbType.DateTime);
 			param8.SourceColumn =  "Timestamp";
			DataParams.Add( "@Timestamp", param8); 			
 			System.Data.IDbDataParameter param9 = SqlFactory.CreateParam("@Count", System.Data.SqlDbType.Int);
 			param9.SourceColumn =  "Count";
			DataParams.Add( "@Count", param9); 			
 			System.Data.IDbDataParameter param10 = SqlFactory.CreateParam("@Gender", System.Data.SqlDbType.NVarChar);
 			param10.SourceColumn =  "Gender";
			DataParams.Add( "@Gender", param10); 			
 			System.Data.IDbDataParameter param11 = SqlFactory.CreateParam("@Age", System.Data.SqlDbType.NVarChar);
 			param11.SourceColumn =  "Age";
			DataParams.Add( "@Age", param11); 			
		}//end method BuildDataParams 
		/// <summary>
		/// Writes the current property values into the given dictionary by @ key, so paramlist is
		/// expected to hold the keys that BuildDataParams creates.
		/// </summary>
		public override void  UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentObject.SetParameterValue(paramlist, "@QuestionnarieID", _QuestionnarieID);
			PersistentObject.SetParameterValue(paramlist, "@AnswerID", _AnswerID);
			PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
			PersistentObject.SetParameterValue(paramlist, "@PositionID", _PositionID);
			PersistentObject.SetParameterValue(paramlist, "@DeviceID", _DeviceID);
			PersistentObject.SetParameterValue(paramlist, "@FreeComment", _FreeComment);
			PersistentObject.SetParameterValue(paramlist, "@Timestamp", _Timestamp);
			PersistentObject.SetParameterValue(paramlist, "@Count", _Count);
			PersistentObject.SetParameterValue(paramlist, "@Gender", _Gender);
			PersistentObject.SetParameterValue(paramlist, "@Age", _Age);
		}//end method UpdateDataParameters
		
        /// <summary>
        /// Calls InitializeObject first, so base-class state is copied before the eleven column
        /// values. The second call casts to IQresult so it reaches the interface overload instead
        /// of recursing into this one.
        /// </summary>
        public virtual void Copy(Qresult existingobject)
        {
        	// Copy upper level
			InitializeObject(existingobject);
			// Copy current level
        	Copy((IQresult)existingobject);
        }//end method Copy
        /// <summary>
        /// newobject.Copy(this) binds to Copy(Qresult) because this is statically a Qresult, so the
        /// copy includes InitializeObject as well as the column values.
        /// </summary>
        public virtual Qresult Copy() {
           var newobject = new Qresult();
           newobject.Copy(this);
           return newobject;
		}//end method Copy
        /// <summary>
        /// Lets a subclass get a copy of its own type. The cast to Qresult selects the virtual
        /// Copy(Qresult), so an override in T runs.
        /// </summary>
        public virtual T Copy<T>() where T: Qresult, new() {
			T newobject = new T();
           ((Qresult) newobject).Copy(this);
          return newobject;
		}//end method Copy
        
        /// <summary>
        /// Builds a new XmlSerializer for the Qresult type on each call.
        /// </summary>
        private XmlSerializer GetXmlSerializer()
        {
        	XmlSerializer ser = new XmlSerializer(typeof(Qresult));
        	return ser;
        }//end method GetXmlSerializer

		/// <summary>
		/// The persistence base class calls this to copy column values from another object. The
		/// argument must implement IQresult or the cast throws, and a null argument leaves this
		/// object unchanged.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IQresult)existing);
		}//end method CopyDataFrom
        /// <summary>
        /// InitializeObject is applied to the new object first. Copy(this) then resolves to
        /// Copy(Qresult), which calls InitializeObject once more before copying the columns.
        /// </summary>
        public override PersistentObject GetCopy()
        {
           var newobject = new Qresult();
			newobject.InitializeObject(this);
           newobject.Copy(this);
           return newobject;
		}//end method Copy
		/// <summary>
		/// A null argument gives false through IsEqual(IQresult); an argument that is not an
		/// IQresult throws InvalidCastException at the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IQresult)copy);
		}//end method IsEqual
		#region CutList 
		/// <summary>
		/// Lists the eleven properties in the same order as the backing fields and the command
		/// texts.
		/// </summary>
		public enum Fields
		{
				_ID, 
				_QuestionnarieID, 
				_AnswerID, 
				_BranchID, 
				_PositionID, 
				_DeviceID, 
				_FreeComment, 
				_Timestamp, 
				_Count, 
				_Gender, 
				_Age
			}//end enum
		#endregion //cutlist
        /// <summary>
        /// Copy() and Copy&lt;T&gt; create new instances through a parameterless constructor; every
        /// field starts null.
        /// </summary>
        public Qresult() {}


        #region private data members
         /// <summary>
         /// Backing fields are protected, so subclasses and InternalCopy can set them without
         /// raising change notifications.
         /// </summary>
         protected System.Nullable<System.Guid> _p_id;
         protected System.Nullable<System.Guid> _p_questionnarieid;
         protected System.Nullable<System.Guid> _p_answerid;
         protected System.Nullable<System.Guid> _p_branchid;
         protected System.Nullable<System.Guid> _p_positionid;
         protected System.Nullable<System.Guid> _p_deviceid;
         protected string _p_freecomment;
         protected System.Nullable<System.DateTime> _p_timestamp;
         protected System.Nullable<System.Int32> _p_count;
         protected string _p_gender;
         protected string _p_age;
        #endregion
    }//end class Qresult
} //end namespace BririLor
