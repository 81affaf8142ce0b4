/*
 * Maps one row of the CntOverlay table onto an object with nineteen nullable properties, and back
 * again. Rows come in through ParseRow from a DataRow or through ReadReader from a reader wrapper.
 * They go out through ToRow, or through command parameters: BuildDataParams creates typed, empty
 * parameters, UpdateDataParameters fills them from the current properties, and InsertCommandText
 * and UpdateCommandSetText supply SQL that names those same placeholders. Every property setter
 * wraps its assignment in change notifications. The Copy overloads, GetCopy and IsEqual clone and
 * compare instances through the ICntOverlay interface or the concrete type.
 */
using PersistentLib;
using System;
using System.Data;
using System.Xml.Serialization;

namespace BririLor
{
	/// <summary>
	/// The table name here and the literal returned by PhysicalTableName are separate strings, so
	/// renaming the table means changing both.
	/// </summary>
	[Table("CntOverlay")]
	[Serializable]
	public class CntOverlay : PersistentTable, ICntOverlay
	{
		#region Constants
		/// <summary>
		/// Lists nineteen columns and nineteen placeholders in the same order. Each placeholder
		/// must also be a key in the dictionary that BuildDataParams builds. Adding a column
		/// therefore touches this text, the update text, the enum, a backing field, a property,
		/// ParseRow, ReadReader, ToRow, both parameter methods, both copy methods and IsEqual.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into CntOverlay ( ID, ContentID, Type, Path, OverlayInterval, CornerChangeInterval, DisplayPercentageWidth, DisplayPercentageHeight, Distance, MaxXMove, MaxYMove, ChangeTimestamp, Transparency, TopLeft, TopRight, BottomLeft, BottomRight, MovementInCorner, CornersAndMovement) Values ( @ID, @ContentID, @Type, @Path, @OverlayInterval, @CornerChangeInterval, @DisplayPercentageWidth, @DisplayPercentageHeight, @Distance, @MaxXMove, @MaxYMove, @ChangeTimestamp, @Transparency, @TopLeft, @TopRight, @BottomLeft, @BottomRight, @MovementInCorner, @CornersAndMovement )";
		/// <summary>
		/// Holds only the assignments that follow SET, with no WHERE clause, so the row filter has
		/// to come from whatever builds the full UPDATE. ID is itself among the assigned columns.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, ContentID = @ContentID, Type = @Type, Path = @Path, OverlayInterval = @OverlayInterval, CornerChangeInterval = @CornerChangeInterval, DisplayPercentageWidth = @DisplayPercentageWidth, DisplayPercentageHeight = @DisplayPercentageHeight, Distance = @Distance, MaxXMove = @MaxXMove, MaxYMove = @MaxYMove, ChangeTimestamp = @ChangeTimestamp, Transparency = @Transparency, TopLeft = @TopLeft, TopRight = @TopRight, BottomLeft = @BottomLeft, BottomRight = @BottomRight, MovementInCorner = @MovementInCorner, CornersAndMovement = @CornersAndMovement";
		#endregion
		#region Fields Enum
		/// <summary>
		/// One member per column, in the same order as the insert column list, so the ordinals run
		/// from 0 for _ID to 18 for _CornersAndMovement. Each member is spelled like its property.
		/// </summary>
		public enum Fields
		{
			_ID,
			_ContentID,
			_Type,
			_Path,
			_OverlayInterval,
			_CornerChangeInterval,
			_DisplayPercentageWidth,
			_DisplayPercentageHeight,
			_Distance,
			_MaxXMove,
			_MaxYMove,
			_ChangeTimestamp,
			_Transparency,
			_TopLeft,
			_TopRight,
			_BottomLeft,
			_BottomRight,
			_MovementInCorner,
			_CornersAndMovement		}
		#endregion
		#region Properies
		#region Protected members
		
		/// <summary>
		/// Every backing field starts as null, so a new instance has all nineteen columns unset
		/// until a setter, a copy or a row read assigns them.
		/// </summary>
		protected Guid? _p_id = null;
		protected Guid? _p_contentid = null;
		protected byte? _p_type = null;
		protected string _p_path = null;
		protected long? _p_overlayinterval = null;
		protected long? _p_cornerchangeinterval = null;
		protected byte? _p_displaypercentagewidth = null;
		protected byte? _p_displaypercentageheight = null;
		protected short? _p_distance = null;
		protected short? _p_maxxmove = null;
		protected short? _p_maxymove = null;
		protected long? _p_changetimestamp = null;
		protected byte? _p_transparency = null;
		protected bool? _p_topleft = null;
		protected bool? _p_topright = null;
		protected bool? _p_bottomleft = null;
		protected bool? _p_bottomright = null;
		protected bool? _p_movementincorner = null;
		protected bool? _p_cornersandmovement = null;

		#endregion

		/// <summary>
		/// Sets the pattern for all properties. Column gives the column name, the CLR type and a
		/// flag, and Parameter gives the placeholder, the SQL type and the source column. The
		/// setter raises SendPropertyChanging with the incoming value before storing it and
		/// SendPropertyChanged after. Nothing compares old and new values, so assigning the same
		/// value still raises both.
		/// </summary>
		[Column("ID", typeof(Guid?), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get { return _p_id; }
			set
			{
				SendPropertyChanging("_ID",value);
				_p_id = value;
				   SendPropertyChanged("_ID");
			}
		}
		[Column("ContentID", typeof(Guid?), false)]
		[Parameter("@ContentID", SqlDbType.UniqueIdentifier, "ContentID")]
		public virtual Guid? _ContentID
		{
			get { return _p_contentid; }
			set
			{
				SendPropertyChanging("_ContentID",value);
				_p_contentid = value;
				   SendPropertyChanged("_ContentID");
			}
		}
		[Column("Type", typeof(byte?), false)]
		[Parameter("@Type", SqlDbType.TinyInt, "Type")]
		public virtual byte? _Type
		{
			get { return _p_type; }
			set
			{
				SendPropertyChanging("_Type",value);
				_p_type = value;
				   SendPropertyChanged("_Type");
			}
		}
		/// <summary>
		/// Path is the only reference-type property. The size 2147483647 in both attributes equals
		/// int.MaxValue.
		/// </summary>
		[Column("Path", typeof(string), 2147483647)]
		[Parameter("@Path", SqlDbType.NVarChar, 2147483647, "Path")]
		public virtual string _Path
		{
			get { return _p_path; }
			set
			{
				SendPropertyChanging("_Path",value);
				_p_path = value;
				   SendPropertyChanged("_Path");
			}
		}
		[Column("OverlayInterval", typeof(long?), false)]
		[Parameter("@OverlayInterval", SqlDbType.BigInt, "OverlayInterval")]
		public virtual long? _OverlayInterval
		{
			get { return _p_overlayinterval; }
			set
			{
				SendPropertyChanging("_OverlayInterval",value);
				_p_overlayinterval = value;
				   SendPropertyChanged("_OverlayInterval");
			}
		}
		[Column("CornerChangeInterval", typeof(long?), false)]
		[Parameter("@CornerChangeInterval", SqlDbType.BigInt, "CornerChangeInterval")]
		public virtual long? _CornerChangeInterval
		{
			get { return _p_cornerchangeinterval; }
			set
			{
				SendPropertyChanging("_CornerChangeInterval",value);
				_p_cornerchangeinterval = value;
				   SendPropertyChanged("_CornerChangeInterval");
			}
		}
		[Column("DisplayPercentageWidth", typeof(byte?), false)]
		[Parameter("@DisplayPercentageWidth", SqlDbType.TinyInt, "DisplayPercentageWidth")]
		public virtual byte? _DisplayPercentageWidth
		{
			get { return _p_displaypercentagewidth; }
			set
			{
				SendPropertyChanging("_DisplayPercentageWidth",value);
				_p_displaypercentagewidth = value;
				   SendPropertyChanged("_DisplayPercentageWidth");
			}
		}
		[Column("DisplayPercentageHeight", typeof(byte?), false)]
		[Parameter("@DisplayPercentageHeight", SqlDbType.TinyInt, "DisplayPercentageHeight")]
		public virtual byte? _DisplayPercentageHeight
		{
			get { return _p_displaypercentageheight; }
			set
			{
				SendPropertyChanging("_DisplayPercentageHeight",value);
				_p_displaypercentageheight = value;
				   SendPropertyChanged("_DisplayPercentageHeight");
			}
		}
		[Column("Distance", typeof(short?), false)]
		[Parameter("@Distance", SqlDbType.SmallInt, "Distance")]
		public virtual short? _Distance
		{
			get { return _p_distance; }
			set
			{
				SendPropertyChanging("_Distance",value);
				_p_distance = value;
				   SendPropertyChanged("_Distance");
			}
		}
		[Column("MaxXMove", typeof(short?), false)]
		[Parameter("@MaxXMove", SqlDbType.SmallInt, "MaxXMove")]
		public virtual short? _MaxXMove
		{
			get { return _p_maxxmove; }
			set
			{
				SendPropertyChanging("_MaxXMove",value);
				_p_maxxmove = value;
				   SendPropertyChanged("_MaxXMove");
			}
		}
		[Column("MaxYMove", typeof(short?), false)]
		[Parameter("@MaxYMove", SqlDbType.SmallInt, "MaxYMove")]
		public virtual short? _MaxYMove
		{
			get { return _p_maxymove; }
			set
			{
				SendPropertyChanging("_MaxYMove",value);
				_p_maxymove = value;
				   SendPropertyChanged("_MaxYMove");
			}
		}
		/// <summary>
		/// No code in this class sets ChangeTimestamp by itself. Copy, ParseRow, ReadReader and the
		/// parameter methods only carry the stored value across.
		/// </summary>
		[Column("ChangeTimestamp", typeof(long?), false)]
		[Parameter("@ChangeTimestamp", SqlDbType.BigInt, "ChangeTimestamp")]
		public virtual long? _ChangeTimestamp
		{
			get { return _p_changetimestamp; }
			set
			{
				SendPropertyChanging("_ChangeTimestamp",value);
				_p_changetimestamp = value;
				   SendPropertyChanged("_ChangeTimestamp");
			}
		}
		[Column("Transparency", typeof(byte?), false)]
		[Parameter("@Transparency", SqlDbType.TinyInt, "Transparency")]
		public virtual byte? _Transparency
		{
			get { return _p_transparency; }
			set
			{
				SendPropertyChanging("_Transparency",value);
				_p_transparency = value;
				   SendPropertyChanged("_Transparency");
			}
		}
		/// <summary>
		/// The six flag properties map to SqlDbType.Bit. Because they are bool?, null is a third
		/// state: IsEqual treats it as different from false, and it is passed as it stands to
		/// SetRowValue and SetParameterValue.
		/// </summary>
		[Column("TopLeft", typeof(bool?), false)]
		[Parameter("@TopLeft", SqlDbType.Bit, "TopLeft")]
		public virtual bool? _TopLeft
		{
			get { return _p_topleft; }
			set
			{
				SendPropertyChanging("_TopLeft",value);
				_p_topleft = value;
				   SendPropertyChanged("_TopLeft");
			}
		}
		[Column("TopRight", typeof(bool?), false)]
		[Parameter("@TopRight", SqlDbType.Bit, "TopRight")]
		public virtual bool? _TopRight
		{
			get { return _p_topright; }
			set
			{
				SendPropertyChanging("_TopRight",value);
				_p_topright = value;
				   SendPropertyChanged("_TopRight");
			}
		}
		[Column("BottomLeft", typeof(bool?), false)]
		[Parameter("@BottomLeft", SqlDbType.Bit, "BottomLeft")]
		public virtual bool? _BottomLeft
		{
			get { return _p_bottomleft; }
			set
			{
				SendPropertyChanging("_BottomLeft",value);
				_p_bottomleft = value;
				   SendPropertyChanged("_BottomLeft");
			}
		}
		[Column("BottomRight", typeof(bool?), false)]
		[Parameter("@BottomRight", SqlDbType.Bit, "BottomRight")]
		public virtual bool? _BottomRight
		{
			get { return _p_bottomright; }
			set
			{
				SendPropertyChanging("_BottomRight",value);
				_p_bottomright = value;
				   SendPropertyChanged("_BottomRight");
			}
		}
		[Column("MovementInCorner", typeof(bool?), false)]
		[Parameter("@MovementInCorner", SqlDbType.Bit, "MovementInCorner")]
		public virtual bool? _MovementInCorner
		{
			get { return _p_movementincorner; }
			set
			{
				SendPropertyChanging("_MovementInCorner",value);
				_p_movementincorner = value;
				   SendPropertyChanged("_MovementInCorner");
			}
		}
		[Column("CornersAndMovement", typeof(bool?), false)]
		[Parameter("@CornersAndMovement", SqlDbType.Bit, "CornersAndMovement")]
		public virtual bool? _CornersAndMovement
		{
			get { return _p_cornersandmovement; }
			set
			{
				SendPropertyChanging("_CornersAndMovement",value);
				_p_cornersandmovement = value;
				   SendPropertyChanged("_CornersAndMovement");
			}
		}
		#endregion
		#region Functions

		#region Clone
		#region InternalCopy
		/// <summary>
		/// Assigns the backing fields directly, so no change notification is raised. This is why
		/// the parameter must be the concrete type, whose protected fields it reads. A null source
		/// leaves this object unchanged. The Path string reference is shared, which is harmless
		/// because strings are immutable.
		/// </summary>
		protected virtual void InternalCopy(CntOverlay existingobject)
		{
			if(existingobject == null)
			{
				return;
			}
			_p_id  = existingobject._p_id;
			_p_contentid  = existingobject._p_contentid;
			_p_type  = existingobject._p_type;
			_p_path  = existingobject._p_path;
			_p_overlayinterval  = existingobject._p_overlayinterval;
			_p_cornerchangeinterval  = existingobject._p_cornerchangeinterval;
			_p_displaypercentagewidth  = existingobject._p_displaypercentagewidth;
			_p_displaypercentageheight  = existingobject._p_displaypercentageheight;
			_p_distance  = existingobject._p_distance;
			_p_maxxmove  = existingobject._p_maxxmove;
			_p_maxymove  = existingobject._p_maxymove;
			_p_changetimestamp  = existingobject._p_changetimestamp;
			_p_transparency  = existingobject._p_transparency;
			_p_topleft  = existingobject._p_topleft;
			_p_topright  = existingobject._p_topright;
			_p_bottomleft  = existingobject._p_bottomleft;
			_p_bottomright  = existingobject._p_bottomright;
			_p_movementincorner  = existingobject._p_movementincorner;
			_p_cornersandmovement  = existingobject._p_cornersandmovement;
		}
		#endregion
		#region Copy
		/// <summary>
		/// Goes through the public setters, so each of the nineteen assignments raises both
		/// notifications on this object. Any ICntOverlay implementation is accepted as a source,
		/// and a null source is a no-op.
		/// </summary>
		public virtual void Copy(ICntOverlay existingobject)
		{
			if(existingobject == null)
			{
				return;
			}
			_ID = existingobject._ID;
			_ContentID = existingobject._ContentID;
			_Type = existingobject._Type;
			_Path = existingobject._Path;
			_OverlayInterval = existingobject._OverlayInterval;
			_CornerChangeInterval = existingobject._CornerChangeInterval;
			_DisplayPercentageWidth = existingobject._DisplayPercentageWidth;
			_DisplayPercentageHeight = existingobject._DisplayPercentageHeight;
			_Distance = existingobject._Distance;
			_MaxXMove = existingobject._MaxXMove;
			_MaxYMove = existingobject._MaxYMove;
			_ChangeTimestamp = existingobject._ChangeTimestamp;
			_Transparency = existingobject._Transparency;
			_TopLeft = existingobject._TopLeft;
			_TopRight = existingobject._TopRight;
			_BottomLeft = existingobject._BottomLeft;
			_BottomRight = existingobject._BottomRight;
			_MovementInCorner = existingobject._MovementInCorner;
			_CornersAndMovement = existingobject._CornersAndMovement;
		}
		#endregion

		#endregion
		#region Copy and Equal

		/// <summary>
		/// Runs InitializeObject with the source before copying its property values. This extra
		/// step is what separates this overload from the interface one.
		/// </summary>
		public virtual void Copy(CntOverlay existingobject)
		{
			InitializeObject(existingobject);
			// The cast is needed: without it, overload resolution picks Copy(CntOverlay) again and
			// the method recurses until the stack overflows.
			Copy((ICntOverlay)existingobject);
		}
		/// <summary>
		/// Because this is statically a CntOverlay, newCntOverlay.Copy(this) binds to
		/// Copy(CntOverlay). The clone therefore gets InitializeObject and then every property.
		/// </summary>
		public virtual CntOverlay Copy()
		{
			CntOverlay newCntOverlay = new CntOverlay();
			newCntOverlay.Copy(this);
			return newCntOverlay;
		}

		/// <summary>
		/// Lets a subclass get a clone of its own type through its parameterless constructor. The
		/// call binds to Copy(CntOverlay), which is virtual, so an override in T runs if one
		/// exists. The code in this class copies only the nineteen properties declared here.
		/// </summary>
		public virtual T Copy<T>() where T : CntOverlay, new()
		{
			T newCntOverlay = new T();
			newCntOverlay.Copy(this);
			return newCntOverlay;
		}
		#endregion
		#region IsEqual
		/// <summary>
		/// Uses lifted operators on the nullable values, so two nulls count as equal and null
		/// against a value counts as different. For example, _Distance of 5 against null returns
		/// false, while null against null moves on to the next check. Path is compared by content.
		/// The checks stop at the first difference, and a null argument gives false.
		/// </summary>
		public virtual bool IsEqual( ICntOverlay existingobject)
		{
			if(existingobject == null)
			{
				return false;
			}
			if(this._ID != existingobject._ID)
			{
				return false;
			}
			if(this._ContentID != existingobject._ContentID)
			{
				return false;
			}
			if(this._Type != existingobject._Type)
			{
				return false;
			}
			if(this._Path != existingobject._Path)
			{
				return false;
			}
			if(this._OverlayInterval != existingobject._OverlayInterval)
			{
				return false;
			}
			if(this._CornerChangeInterval != existingobject._CornerChangeInterval)
			{
				return false;
			}
			if(this._DisplayPercentageWidth != existingobject._DisplayPercentageWidth)
			{
				return false;
			}
			if(this._DisplayPercentageHeight != existingobject._DisplayPercentageHeight)
			{
				return false;
			}
			if(this._Distance != existingobject._Distance)
			{
				return false;
			}
			if(this._MaxXMove != existingobject._MaxXMove)
			{
				return false;
			}
			if(this._MaxYMove != existingobject._MaxYMove)
			{
				return false;
			}
			if(this._ChangeTimestamp != existingobject._ChangeTimestamp)
			{
				return false;
			}
			if(this._Transparency != existingobject._Transparency)
			{
				return false;
			}
			if(this._TopLeft != existingobject._TopLeft)
			{
				return false;
			}
			if(this._TopRight != existingobject._TopRight)
			{
				return false;
			}
			if(this._BottomLeft != existingobject._BottomLeft)
			{
				return false;
			}
			if(this._BottomRight != existingobject._BottomRight)
			{
				return false;
			}
			if(this._MovementInCorner != existingobject._MovementInCorner)
			{
				return false;
			}
			if(this._CornersAndMovement != existingobject._CornersAndMovement)
			{
				return false;
			}
			return true;
		}
		#endregion
		#region ORM Methods

		/// <summary>
		/// Each cast is an unboxing conversion, so the row value must be boxed as exactly that type
		/// or be null. For example, a boxed int in the Type column throws InvalidCastException
		/// rather than narrowing to byte. The values go through the setters, so each column raises
		/// notifications.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._ID = (Guid?)GetRowValue(row, "ID");
			this._ContentID = (Guid?)GetRowValue(row, "ContentID");
			this._Type = (byte?)GetRowValue(row, "Type");
			this._Path = (string)GetRowValue(row, "Path");
			this._OverlayInterval = (long?)GetRowValue(row, "OverlayInterval");
			this._CornerChangeInterval = (long?)GetRowValue(row, "CornerChangeInterval");
			this._DisplayPercentageWidth = (byte?)GetRowValue(row, "DisplayPercentageWidth");
			this._DisplayPercentageHeight = (byte?)GetRowValue(row, "DisplayPercentageHeight");
			this._Distance = (short?)GetRowValue(row, "Distance");
			this._MaxXMove = (short?)GetRowValue(row, "MaxXMove");
			this._MaxYMove = (short?)GetRowValue(row, "MaxYMove");
			this._ChangeTimestamp = (long?)GetRowValue(row, "ChangeTimestamp");
			this._Transparency = (byte?)GetRowValue(row, "Transparency");
			this._TopLeft = (bool?)GetRowValue(row, "TopLeft");
			this._TopRight = (bool?)GetRowValue(row, "TopRight");
			this._BottomLeft = (bool?)GetRowValue(row, "BottomLeft");
			this._BottomRight = (bool?)GetRowValue(row, "BottomRight");
			this._MovementInCorner = (bool?)GetRowValue(row, "MovementInCorner");
			this._CornersAndMovement = (bool?)GetRowValue(row, "CornersAndMovement");
		}

		/// <summary>
		/// Fills the object passed in as item, not this. The cast throws InvalidCastException if
		/// item is not a CntOverlay. The field names are upper-case here, unlike the mixed-case
		/// names in ParseRow. The same exact-type unboxing rule applies to every value.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((CntOverlay)item)._ID= (Guid?)reader.GetField("ID");
			((CntOverlay)item)._ContentID= (Guid?)reader.GetField("CONTENTID");
			((CntOverlay)item)._Type= (byte?)reader.GetField("TYPE");
			((CntOverlay)item)._Path= (string)reader.GetField("PATH");
			((CntOverlay)item)._OverlayInterval= (long?)reader.GetField("OVERLAYINTERVAL");
			((CntOverlay)item)._CornerChangeInterval= (long?)reader.GetField("CORNERCHANGEINTERVAL");
			((CntOverlay)item)._DisplayPercentageWidth= (byte?)reader.GetField("DISPLAYPERCENTAGEWIDTH");
			((CntOverlay)item)._DisplayPercentageHeight= (byte?)reader.GetField("DISPLAYPERCENTAGEHEIGHT");
			((CntOverlay)item)._Distance= (short?)reader.GetField("DISTANCE");
			((CntOverlay)item)._MaxXMove= (short?)reader.GetField("MAXXMOVE");
			((CntOverlay)item)._MaxYMove= (short?)reader.GetField("MAXYMOVE");
			((CntOverlay)item)._ChangeTimestamp= (long?)reader.GetField("CHANGETIMESTAMP");
			((CntOverlay)item)._Transparency= (byte?)reader.GetField("TRANSPARENCY");
			((CntOverlay)item)._TopLeft= (bool?)reader.GetField("TOPLEFT");
			((CntOverlay)item)._TopRight= (bool?)reader.GetField("TOPRIGHT");
			((CntOverlay)item)._BottomLeft= (bool?)reader.GetField("BOTTOMLEFT");
			((CntOverlay)item)._BottomRight= (bool?)reader.GetField("BOTTOMRIGHT");
			((CntOverlay)item)._MovementInCorner= (bool?)reader.GetField("MOVEMENTINCORNER");
			((CntOverlay)item)._CornersAndMovement= (bool?)reader.GetField("CORNERSANDMOVEMENT");
		}

		/// <summary>
		/// Writes into the row passed in and returns that same row, bracketing the nineteen writes
		/// with BeforeToRow and AfterToRow. The column names match the ones ParseRow reads.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "ContentID", _ContentID);
			SetRowValue(row, "Type", _Type);
			SetRowValue(row, "Path", _Path);
			SetRowValue(row, "OverlayInterval", _OverlayInterval);
			SetRowValue(row, "CornerChangeInterval", _CornerChangeInterval);
			SetRowValue(row, "DisplayPercentageWidth", _DisplayPercentageWidth);
			SetRowValue(row, "DisplayPercentageHeight", _DisplayPercentageHeight);
			SetRowValue(row, "Distance", _Distance);
			SetRowValue(row, "MaxXMove", _MaxXMove);
			SetRowValue(row, "MaxYMove", _MaxYMove);
			SetRowValue(row, "ChangeTimestamp", _ChangeTimestamp);
			SetRowValue(row, "Transparency", _Transparency);
			SetRowValue(row, "TopLeft", _TopLeft);
			SetRowValue(row, "TopRight", _TopRight);
			SetRowValue(row, "BottomLeft", _BottomLeft);
			SetRowValue(row, "BottomRight", _BottomRight);
			SetRowValue(row, "MovementInCorner", _MovementInCorner);
			SetRowValue(row, "CornersAndMovement", _CornersAndMovement);
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Replaces DataParams with a new dictionary on every call, dropping any earlier parameters
		/// and their values. Each parameter gets only a name, a SQL type and a SourceColumn, and no
		/// value. The SourceColumn names match the column names used by ToRow.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter paramID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			paramID.SourceColumn = "ID";
			DataParams.Add("@ID", paramID);
			IDbDataParameter paramContentID = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
			paramContentID.SourceColumn = "ContentID";
			DataParams.Add("@ContentID", paramContentID);
			IDbDataParameter paramType = SqlFactory.CreateParam("@Type", SqlDbType.TinyInt);
			paramType.SourceColumn = "Type";
			DataParams.Add("@Type", paramType);
			IDbDataParameter paramPath = SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
			paramPath.SourceColumn = "Path";
			DataParams.Add("@Path", paramPath);
			IDbDataParameter paramOverlayInterval = SqlFactory.CreateParam("@OverlayInterval", SqlDbType.BigInt);
			paramOverlayInterval.SourceColumn = "OverlayInterval";
			DataParams.Add("@OverlayInterval", paramOverlayInterval);
			IDbDataParameter paramCornerChangeInterval = SqlFactory.CreateParam("@CornerChangeInterval", SqlDbType.BigInt);
			paramCornerChangeInterval.SourceColumn = "CornerChangeInterval";
			DataParams.Add("@CornerChangeInterval", paramCornerChangeInterval);
			IDbDataParameter paramDisplayPercentageWidth = SqlFactory.CreateParam("@DisplayPercentageWidth", SqlDbType.TinyInt);
			paramDisplayPercentageWidth.SourceColumn = "DisplayPercentageWidth";
			DataParams.Add("@DisplayPercentageWidth", paramDisplayPercentageWidth);
			IDbDataParameter paramDisplayPercentageHeight = SqlFactory.CreateParam("@DisplayPercentageHeight", SqlDbType.TinyInt);
			paramDisplayPercentageHeight.SourceColumn = "DisplayPercentageHeight";
			DataParams.Add("@DisplayPercentageHeight", paramDisplayPercentageHeight);
			IDbDataParameter paramDistance = SqlFactory.CreateParam("@Distance", SqlDbType.SmallInt);
			paramDistance.SourceColumn = "Distance";
			DataParams.Add("@Distance", paramDistance);
			IDbDataParameter paramMaxXMove = SqlFactory.CreateParam("@MaxXMove", SqlDbType.SmallInt);
			paramMaxXMove.SourceColumn = "MaxXMove";
			DataParams.Add("@MaxXMove", paramMaxXMove);
			IDbDataParameter paramMaxYMove = SqlFactory.CreateParam("@MaxYMove", SqlDbType.SmallInt);
			paramMaxYMove.SourceColumn = "MaxYMove";
			DataParams.Add("@MaxYMove", paramMaxYMove);
			IDbDataParameter paramChangeTimestamp = SqlFactory.CreateParam("@ChangeTimestamp", SqlDbType.BigInt);
			paramChangeTimestamp.SourceColumn = "ChangeTimestamp";
			DataParams.Add("@ChangeTimestamp", paramChangeTimestamp);
			IDbDataParameter paramTransparency = SqlFactory.CreateParam("@Transparency", SqlDbType.TinyInt);
			paramTransparency.SourceColumn = "Transparency";
			DataParams.Add("@Transparency", paramTransparency);
			IDbDataParameter paramTopLeft = SqlFactory.CreateParam("@TopLeft", SqlDbType.Bit);
			paramTopLeft.SourceColumn = "TopLeft";
			DataParams.Add("@TopLeft", paramTopLeft);
			IDbDataParameter paramTopRight = SqlFactory.CreateParam("@TopRight", SqlDbType.Bit);
			paramTopRight.SourceColumn = "TopRight";
			DataParams.Add("@TopRight", paramTopRight);
			IDbDataParameter paramBottomLeft = SqlFactory.CreateParam("@BottomLeft", SqlDbType.Bit);
			paramBottomLeft.SourceColumn = "BottomLeft";
			DataParams.Add("@BottomLeft", paramBottomLeft);
			IDbDataParameter paramBottomRight = SqlFactory.CreateParam("@BottomRight", SqlDbType.Bit);
			paramBottomRight.SourceColumn = "BottomRight";
			DataParams.Add("@BottomRight", paramBottomRight);
			IDbDataParameter paramMovementInCorner = SqlFactory.CreateParam("@MovementInCorner", SqlDbType.Bit);
			paramMovementInCorner.SourceColumn = "MovementInCorner";
			DataParams.Add("@MovementInCorner", paramMovementInCorner);
			IDbDataParameter paramCornersAndMovement = SqlFactory.CreateParam("@CornersAndMovement", SqlDbType.Bit);
			paramCornersAndMovement.SourceColumn = "CornersAndMovement";
			DataParams.Add("@CornersAndMovement", paramCornersAndMovement);
		}

		/// <summary>
		/// Copies the current property values into the given dictionary by placeholder name. Those
		/// keys must match the ones BuildDataParams adds. Unset properties are passed as null, and
		/// how null is stored is left to SetParameterValue.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@ContentID", _ContentID);
			SetParameterValue(paramlist, "@Type", _Type);
			SetParameterValue(paramlist, "@Path", _Path);
			SetParameterValue(paramlist, "@OverlayInterval", _OverlayInterval);
			SetParameterValue(paramlist, "@CornerChangeInterval", _CornerChangeInterval);
			SetParameterValue(paramlist, "@DisplayPercentageWidth", _DisplayPercentageWidth);
			SetParameterValue(paramlist, "@DisplayPercentageHeight", _DisplayPercentageHeight);
			SetParameterValue(paramlist, "@Distance", _Distance);
			SetParameterValue(paramlist, "@MaxXMove", _MaxXMove);
			SetParameterValue(paramlist, "@MaxYMove", _MaxYMove);
			SetParameterValue(paramlist, "@ChangeTimestamp", _ChangeTimestamp);
			SetParameterValue(paramlist, "@Transparency", _Transparency);
			SetParameterValue(paramlist, "@TopLeft", _TopLeft);
			SetParameterValue(paramlist, "@TopRight", _TopRight);
			SetParameterValue(paramlist, "@BottomLeft", _BottomLeft);
			SetParameterValue(paramlist, "@BottomRight", _BottomRight);
			SetParameterValue(paramlist, "@MovementInCorner", _MovementInCorner);
			SetParameterValue(paramlist, "@CornersAndMovement", _CornersAndMovement);
		}

		/// <summary>
		/// Returns the shared static insert text, so every instance gives the same SQL, which
		/// depends on the parameter names above.
		/// </summary>
		public override string InsertCommandText
		{
			get { return DefaultInsertQuery; }
		}
		public override string UpdateCommandSetText
		{
			get { return DefaultUpdateSetQuery; }
		}

		/// <summary>
		/// A plain literal that has to stay equal to the name in the Table attribute and in both
		/// query strings.
		/// </summary>
		public override string PhysicalTableName
		{
			get { return "CntOverlay"; }
		}
		#endregion
		
		#region XML
		/// <summary>
		/// Builds a new serializer bound to CntOverlay on each call rather than keeping one.
		/// </summary>
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(CntOverlay));
		}
		#endregion

		#region IPersistent Interface

		/// <summary>
		/// A null argument passes through the interface cast, and Copy then returns without
		/// changes. An object that does not implement ICntOverlay throws InvalidCastException. This
		/// path skips InitializeObject, unlike Copy(CntOverlay).
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy( (ICntOverlay)existing);
		}
		/// <summary>
		/// Always creates a plain CntOverlay, even when called on a subclass instance. It calls
		/// InitializeObject, and copy.Copy(this) then binds to Copy(CntOverlay), which calls
		/// InitializeObject again before copying the properties.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			CntOverlay copy = new CntOverlay();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}
		/// <summary>
		/// A null argument reaches IsEqual(ICntOverlay) and gives false. A PersistentObject that
		/// does not implement ICntOverlay throws InvalidCastException at the cast.
		/// </summary>
		public override bool IsEqual( PersistentObject copy)
		{
			return IsEqual( (ICntOverlay)copy);
		}
		#endregion
		#endregion
	}
}
