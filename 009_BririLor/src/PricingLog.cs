/*
 * Maps one row of the PricingLog table onto nine nullable properties and moves those values
 * between the object, DataRow objects, a reader and SQL parameters. Each property setter wraps its
 * field write with SendPropertyChanging and SendPropertyChanged. ParseRow or ReadReader loads a
 * record. ToRow writes the values back to a row. For SQL, the static insert text and update SET
 * text pair with BuildDataParams, which creates the parameter dictionary, and
 * UpdateDataParameters, which fills it; all of them use the same @names. The Copy overloads,
 * GetCopy and IsEqual copy or compare the nine values, and InternalCopy writes the fields without
 * notifications.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Serializable permits binary serialization of instances; TableAttribute names the same table
	/// that PhysicalTableName returns, so renaming the table means changing both.
	/// </summary>
	[Serializable]
	[TableAttribute( "PricingLog" )]
	public class PricingLog : PersistentTable, IPricingLog
	{
		#region Private Storage
		
		/// <summary>
		/// The backing fields all start null, so a new instance has every column empty until a
		/// setter, ParseRow, ReadReader or a copy fills it.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id = null;

		protected System.Nullable<System.Guid> _p_branchid = null;

		protected System.Nullable<System.Guid> _p_deviceid = null;

		protected System.Nullable<System.Guid> _p_companyid = null;

		/// <summary>
		/// Price is held as text of up to 100 characters, matching its NVarChar parameter, so no
		/// numeric parsing or rounding happens in this class.
		/// </summary>
		protected String _p_price = null;

		protected System.Nullable<System.DateTime> _p_timestamp = null;

		protected String _p_username = null;

		/// <summary>
		/// Source and PriceType are single bytes (TinyInt), so their values run from 0 to 255.
		/// </summary>
		protected System.Nullable<System.Byte> _p_source = null;

		protected System.Nullable<System.Byte> _p_pricetype = null;

		#endregion //End Private Storage



		#region Public Properties

			[ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false)]
			[ParameterAttribute( "@ID", SqlDbType.UniqueIdentifier, "ID" )]
			public virtual System.Nullable<System.Guid> _ID
			{
				get { return _p_id; }
				set
				{
					// SendPropertyChanging receives the incoming value while _p_id still holds the
					// old one, and SendPropertyChanged runs only after the store; the other eight
					// setters follow the same order.
					SendPropertyChanging("_ID", value);
					_p_id = value;
					SendPropertyChanged("_ID");
				}
			}

			[ColumnAttribute("BranchID", typeof(System.Nullable<System.Guid>), false)]
			[ParameterAttribute( "@BranchID", SqlDbType.UniqueIdentifier, "BranchID" )]
			public virtual System.Nullable<System.Guid> _BranchID
			{
				get { return _p_branchid; }
				set
				{
					SendPropertyChanging("_BranchID", value);
					_p_branchid = value;
					SendPropertyChanged("_BranchID");
				}
			}

			[ColumnAttribute("DeviceID", typeof(System.Nullable<System.Guid>), false)]
			[ParameterAttribute( "@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID" )]
			public virtual System.Nullable<System.Guid> _DeviceID
			{
				get { return _p_deviceid; }
				set
				{
					SendPropertyChanging("_DeviceID", value);
					_p_deviceid = value;
					SendPropertyChanged("_DeviceID");
				}
			}

			[ColumnAttribute("CompanyID", typeof(System.Nullable<System.Guid>), false)]
			[ParameterAttribute( "@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID" )]
			public virtual System.Nullable<System.Guid> _CompanyID
			{
				get { return _p_companyid; }
				set
				{
					SendPropertyChanging("_CompanyID", value);
					_p_companyid = value;
					SendPropertyChanged("_CompanyID");
				}
			}

			[ColumnAttribute("Price", typeof(String), 100)]
			[ParameterAttribute( "@Price", SqlDbType.NVarChar, 100, "Price" )]
			public virtual String _Price
			{
				get { return _p_price; }
				set
				{
					SendPropertyChanging("_Price", value);
					_p_price = value;
					SendPropertyChanged("_Price");
				}
			}

			[ColumnAttribute("Timestamp", typeof(System.Nullable<System.DateTime>), false)]
			[ParameterAttribute( "@Timestamp", SqlDbType.DateTime, "Timestamp" )]
			public virtual System.Nullable<System.DateTime> _Timestamp
			{
				get { return _p_timestamp; }
				set
				{
					SendPropertyChanging("_Timestamp", value);
					_p_timestamp = value;
					SendPropertyChanged("_Timestamp");
				}
			}

			[ColumnAttribute("UserName", typeof(String), 100)]
			[ParameterAttribute( "@UserName", SqlDbType.NVarChar, 100, "UserName" )]
			public virtual String _UserName
			{
				get { return _p_username; }
				set
				{
					SendPropertyChanging("_UserName", value);
					_p_username = value;
					SendPropertyChanged("_UserName");
				}
			}

			[ColumnAttribute("Source", typeof(System.Nullable<System.Byte>), false)]
			[ParameterAttribute( "@Source", SqlDbType.TinyInt, "Source" )]
			public virtual System.Nullable<System.Byte> _Source
			{
				get { return _p_source; }
				set
				{
					SendPropertyChanging("_Source", value);
					_p_source = value;
					SendPropertyChanged("_Source");
				}
			}

			[ColumnAttribute("PriceType", typeof(System.Nullable<System.Byte>), false)]
			[ParameterAttribute( "@PriceType", SqlDbType.TinyInt, "PriceType" )]
			public virtual System.Nullable<System.Byte> _PriceType
			{
				get { return _p_pricetype; }
				set
				{
					SendPropertyChanging("_PriceType", value);
					_p_pricetype = value;
					SendPropertyChanged("_PriceType");
				}
			}

			public override string PhysicalTableName
			{
				get { return "PricingLog"; }
			}

			public override string InsertCommandText
			{
				get { return DefaultInsertQuery; }
			}

			/// <summary>
			/// Only the assignment list is returned, with no UPDATE keyword or WHERE clause, and ID
			/// is among the columns assigned.
			/// </summary>
			public override string UpdateCommandSetText
			{
				get { return DefaultUpdateSetQuery; }
			}


		#endregion //End Public Properties

		#region Public Methods

			/// <summary>
			/// Copies the nine backing fields directly, so unlike Copy(IPricingLog) it raises no
			/// change notifications; a null source leaves this object untouched.
			/// </summary>
			protected virtual void InternalCopy(PricingLog existingobject) 
			{
				if (existingobject == null)
				{
					return;
				}

				_p_id = existingobject._p_id;
				_p_branchid = existingobject._p_branchid;
				_p_deviceid = existingobject._p_deviceid;
				_p_companyid = existingobject._p_companyid;
				_p_price = existingobject._p_price;
				_p_timestamp = existingobject._p_timestamp;
				_p_username = existingobject._p_username;
				_p_source = existingobject._p_source;
				_p_pricetype = existingobject._p_pricetype;

			}

			/// <summary>
			/// Assigns through each public setter, so every property raises both notifications even
			/// when its value does not change; null input is ignored. Any IPricingLog works as the
			/// source, PricingLog_Base included.
			/// </summary>
			public virtual void Copy(IPricingLog existingobject)
			{
				if (existingobject == null)
				{
					return;
				}

				_ID = existingobject._ID;
				_BranchID = existingobject._BranchID;
				_DeviceID = existingobject._DeviceID;
				_CompanyID = existingobject._CompanyID;
				_Price = existingobject._Price;
				_Timestamp = existingobject._Timestamp;
				_UserName = existingobject._UserName;
				_Source = existingobject._Source;
				_PriceType = existingobject._PriceType;

			}

			/// <summary>
			/// Compares field by field and stops at the first difference. Nullable comparisons are
			/// lifted: two nulls count as equal, and null against a value counts as different.
			/// Strings compare ordinally and by case, so "10.0" and "10" differ, and timestamps
			/// must match to the tick.
			/// </summary>
			public virtual bool IsEqual(IPricingLog existingobject) 
			{
				if (existingobject == null)
				{
					return false;
				}

				if (_ID != existingobject._ID)
				{
					return false;
				}


				if (_BranchID != existingobject._BranchID)
				{
					return false;
				}


				if (_DeviceID != existingobject._DeviceID)
				{
					return false;
				}


				if (_CompanyID != existingobject._CompanyID)
				{
					return false;
				}


				if (_Price != existingobject._Price )
				{
					return false;
				}

				if (_Timestamp != existingobject._Timestamp)
				{
					return false;
				}


				if (_UserName != existingobject._UserName )
				{
					return false;
				}

				if (_Source != existingobject._Source)
				{
					return false;
				}


				if (_PriceType != existingobject._PriceType)
				{
					return false;
				}


				return true;
			}

			/// <summary>
			/// Fills the properties by column name through the setters, so notifications fire. Each
			/// GetRowValue result is cast directly, so the value must be of the target type; a
			/// boxed Guid casts to ID, while a string in that column would throw.
			/// </summary>
			public override void ParseRow(System.Data.DataRow row)
			{
            _ID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "ID");
            _BranchID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "BranchID");
            _DeviceID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "DeviceID");
            _CompanyID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "CompanyID");
            _Price = (String)PersistentObject.GetRowValue(row, "Price");
            _Timestamp = (System.Nullable<System.DateTime>)PersistentObject.GetRowValue(row, "Timestamp");
            _UserName = (String)PersistentObject.GetRowValue(row, "UserName");
            _Source = (System.Nullable<System.Byte>)PersistentObject.GetRowValue(row, "Source");
            _PriceType = (System.Nullable<System.Byte>)PersistentObject.GetRowValue(row, "PriceType");
			}


		/// <summary>
		/// One member per property in declaration order, numbered from 0 (_ID) to 8 (_PriceType).
		/// </summary>
		public enum Fields
		{
			_ID,
			_BranchID,
			_DeviceID,
			_CompanyID,
			_Price,
			_Timestamp,
			_UserName,
			_Source,
			_PriceType
		}

		/// <summary>
		/// Where a price change came from (the Source column).
		/// </summary>
		public enum SourceTypes
		{
			/// <summary>
			/// With no explicit values the members number from 0: Manual 0, Excel 1, Device 2,
			/// WebService 3, all within the byte range of _Source.
			/// </summary>
			Manual,
			Excel,
			Device,
			WebService
		}


			/// <summary>
			/// Reads the current reader record into item rather than into this; item is cast to
			/// PricingLog, so passing any other PersistentObject throws InvalidCastException.
			/// </summary>
			public override void ReadReader(PersistentObject item, ReaderWrapper reader) 
			{
			((PricingLog)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((PricingLog)item)._BranchID = (System.Nullable<System.Guid>)reader.GetField("BRANCHID");
			((PricingLog)item)._DeviceID = (System.Nullable<System.Guid>)reader.GetField("DEVICEID");
			((PricingLog)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField("COMPANYID");
			((PricingLog)item)._Price = (String)reader.GetField("PRICE");
			((PricingLog)item)._Timestamp = (System.Nullable<System.DateTime>)reader.GetField("TIMESTAMP");
			((PricingLog)item)._UserName = (String)reader.GetField("USERNAME");
			((PricingLog)item)._Source = (System.Nullable<System.Byte>)reader.GetField("SOURCE");
			((PricingLog)item)._PriceType = (System.Nullable<System.Byte>)reader.GetField("PRICETYPE");
			}

			/// <summary>
			/// BeforeToRow and AfterToRow run around the nine writes, and the method returns the
			/// same row it was given.
			/// </summary>
			public override DataRow ToRow(DataRow row)
			{
				BeforeToRow(row);

				SetRowValue(row,"ID", _ID);
				SetRowValue(row,"BranchID", _BranchID);
				SetRowValue(row,"DeviceID", _DeviceID);
				SetRowValue(row,"CompanyID", _CompanyID);
				SetRowValue(row,"Price", _Price);
				SetRowValue(row,"Timestamp", _Timestamp);
				SetRowValue(row,"UserName", _UserName);
				SetRowValue(row,"Source", _Source);
				SetRowValue(row,"PriceType", _PriceType);

				AfterToRow(row);
				return row;
			}


			protected static string DefaultInsertQuery = "" +
			"Insert into PricingLog ( " +
				"ID, " +
				"BranchID, " +
				"DeviceID, " +
				"CompanyID, " +
				"Price, " +
				"Timestamp, " +
				"UserName, " +
				"Source, " +
				"PriceType) " +
			"Values ( " +
				"@ID, " +
				"@BranchID, " +
				"@DeviceID, " +
				"@CompanyID, " +
				"@Price, " +
				"@Timestamp, " +
				"@UserName, " +
				"@Source, " +
				"@PriceType )" +
			"";


			protected static string DefaultUpdateSetQuery = "" +
				"ID = @ID, " +
				"BranchID = @BranchID, " +
				"DeviceID = @DeviceID, " +
				"CompanyID = @CompanyID, " +
				"Price = @Price, " +
				"Timestamp = @Timestamp, " +
				"UserName = @UserName, " +
				"Source = @Source, " +
				"PriceType = @PriceType" +
			"";

		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			var param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			DataParams.Add("@ID", param);
			param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "BranchID";
			DataParams.Add("@BranchID", param);
			param = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "DeviceID";
			DataParams.Add("@DeviceID", param);
			param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", param);
			param = SqlFactory.CreateParam("@Price", SqlDbType.NVarChar);
			param.SourceColumn = "Price";
			DataParams.Add("@Price", param);
			param = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
			param.SourceColumn = "Timestamp";
			DataParams.Add("@Timestamp", param);
			param = SqlFactory.CreateParam("@UserName", SqlDbType.NVarChar);
			param.SourceColumn = "UserName";
			DataParams.Add("@UserName", param);
			param = SqlFactory.CreateParam("@Source", SqlDbType.TinyInt);
			param.SourceColumn = "Source";
			DataParams.Add("@Source", param);
			param = SqlFactory.CreateParam("@PriceType", SqlDbType.TinyInt);
			param.SourceColumn = "PriceType";
			DataParams.Add("@PriceType", param);
		}

		/// <summary>
		/// Writes the current property values into the dictionary passed in, not into DataParams,
		/// looking each one up by the keys BuildDataParams uses.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@BranchID", _BranchID);
			SetParameterValue(paramlist, "@DeviceID", _DeviceID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@Price", _Price);
			SetParameterValue(paramlist, "@Timestamp", _Timestamp);
			SetParameterValue(paramlist, "@UserName", _UserName);
			SetParameterValue(paramlist, "@Source", _Source);
			SetParameterValue(paramlist, "@PriceType", _PriceType);
		}

		/// <summary>
		/// Runs InitializeObject with the source first, then copies the nine values through the
		/// setters via the interface overload.
		/// </summary>
		public virtual void Copy(PricingLog existingobject) 
		{
			InitializeObject(existingobject);
			Copy((IPricingLog)existingobject);

		}

		/// <summary>
		/// item.Copy(this) binds to Copy(PricingLog), the more specific overload, so the new object
		/// is initialized from this before the values are copied.
		/// </summary>
		public virtual PricingLog Copy() 
		{
			PricingLog item = new PricingLog();
			item.Copy(this);
			return item;
		}

		/// <summary>
		/// Works like Copy() but builds a T, which must derive from PricingLog and have a
		/// parameterless constructor; because Copy is virtual, an override in T is the one called.
		/// </summary>
		public virtual T Copy<T>() where T : PricingLog, new()
		{
			var item = new T();
			item.Copy(this);
			return item;
		}

		private XmlSerializer GetXmlSerializer()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(PricingLog));
			return serializer;
		}

		/// <summary>
		/// Casts to IPricingLog, so an object of another type throws InvalidCastException, while
		/// null passes the cast and leaves this unchanged.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IPricingLog)existing);
		}

		public override PersistentObject GetCopy()
		{
			var item = new PricingLog();
			item.InitializeObject(this);
			item.Copy(this);
			return item;
		}

		/// <summary>
		/// A null argument returns false; an object that does not implement IPricingLog throws
		/// InvalidCastException at the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IPricingLog)copy);
		}


		#endregion //End Public Methods
	} // End of Class
} // End of Namespace
