/*
 * Maps one row of the DeviceSelectedPrefs table onto an object holding three nullable Guid keys
 * and eighteen nullable bool flags. It moves those values between the object, DataRow instances,
 * data readers and SQL parameters for the PersistentLib base class. Every column appears in the
 * same order in the insert text, the update set text, the Fields enum, the properties and every
 * copy, compare, read and write method, so a column change has to be repeated in each of them.
 * Property setters wrap each assignment in SendPropertyChanging and SendPropertyChanged calls, so
 * paths that go through the properties notify, while InternalCopy writes the backing fields
 * without any notification. UpdateDataParameters fills values into a parameter dictionary keyed by
 * the same @-names that BuildDataParams creates in DataParams.
 */
using System;
using System.Linq;
using System.Data;
using System.Xml.Serialization;

using System.Reflection;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Object which represents the physical database table 
	/// <br/> <b>DeviceSelectedPrefs</b>
	/// </summary>
	[Serializable()]
	[Table("DeviceSelectedPrefs")]
	public class DeviceSelectedPrefs : PersistentLib.PersistentTable, IDeviceSelectedPrefs
	{
		/// <summary>
		/// Default insert query text for DeviceSelectedPrefs table
		/// </summary>
		protected static string DefaultInsertQuery =  "Insert into DeviceSelectedPrefs ( ID, BranchID, DeviceID, Portrait, Landscape, AutoRotate, StretchImages, WiFiAutoConnect, ChargerAlarm, EarphonesAlarm, AutoHideButtons, AutoHideButtonsOnVideo, HideVideoControls, BlockSettings, BlockCamera, BlockPlayStore, BlockBrowsers, SimCardAlarm, EnableStoreHours, TextureViewVideo, FullDeviceLock) Values ( @ID, @BranchID, @DeviceID, @Portrait, @Landscape, @AutoRotate, @StretchImages, @WiFiAutoConnect, @ChargerAlarm, @EarphonesAlarm, @AutoHideButtons, @AutoHideButtonsOnVideo, @HideVideoControls, @BlockSettings, @BlockCamera, @BlockPlayStore, @BlockBrowsers, @SimCardAlarm, @EnableStoreHours, @TextureViewVideo, @FullDeviceLock )";

		/// <summary>
		/// Default Update Set query text for DeviceSelectedPrefs table
		/// </summary>
		protected static string DefaultUpdateSetQuery =  "ID = @ID, BranchID = @BranchID, DeviceID = @DeviceID, Portrait = @Portrait, Landscape = @Landscape, AutoRotate = @AutoRotate, StretchImages = @StretchImages, WiFiAutoConnect = @WiFiAutoConnect, ChargerAlarm = @ChargerAlarm, EarphonesAlarm = @EarphonesAlarm, AutoHideButtons = @AutoHideButtons, AutoHideButtonsOnVideo = @AutoHideButtonsOnVideo, HideVideoControls = @HideVideoControls, BlockSettings = @BlockSettings, BlockCamera = @BlockCamera, BlockPlayStore = @BlockPlayStore, BlockBrowsers = @BlockBrowsers, SimCardAlarm = @SimCardAlarm, EnableStoreHours = @EnableStoreHours, TextureViewVideo = @TextureViewVideo, FullDeviceLock = @FullDeviceLock";

		/// <summary>
		/// Data field for the db-column <b>ID</b>.
		/// </summary>
		protected Guid? _p_id;
		/// <summary>
		/// Data field for the db-column <b>BranchID</b>.
		/// </summary>
		protected Guid? _p_branchid;
		/// <summary>
		/// Data field for the db-column <b>DeviceID</b>.
		/// </summary>
		protected Guid? _p_deviceid;
		/// <summary>
		/// Data field for the db-column <b>Portrait</b>.
		/// </summary>
		protected bool? _p_portrait;
		/// <summary>
		/// Data field for the db-column <b>Landscape</b>.
		/// </summary>
		protected bool? _p_landscape;
		/// <summary>
		/// Data field for the db-column <b>AutoRotate</b>.
		/// </summary>
		protected bool? _p_autorotate;
		/// <summary>
		/// Data field for the db-column <b>StretchImages</b>.
		/// </summary>
		protected bool? _p_stretchimages;
		/// <summary>
		/// Data field for the db-column <b>WiFiAutoConnect</b>.
		/// </summary>
		protected bool? _p_wifiautoconnect;
		/// <summary>
		/// Data field for the db-column <b>ChargerAlarm</b>.
		/// </summary>
		protected bool? _p_chargeralarm;
		/// <summary>
		/// Data field for the db-column <b>EarphonesAlarm</b>.
		/// </summary>
		protected bool? _p_earphonesalarm;
		/// <summary>
		/// Data field for the db-column <b>AutoHideButtons</b>.
		/// </summary>
		protected bool? _p_autohidebuttons;
		/// <summary>
		/// Data field for the db-column <b>AutoHideButtonsOnVideo</b>.
		/// </summary>
		protected bool? _p_autohidebuttonsonvideo;
		/// <summary>
		/// Data field for the db-column <b>HideVideoControls</b>.
		/// </summary>
		protected bool? _p_hidevideocontrols;
		/// <summary>
		/// Data field for the db-column <b>BlockSettings</b>.
		/// </summary>
		protected bool? _p_blocksettings;
		/// <summary>
		/// Data field for the db-column <b>BlockCamera</b>.
		/// </summary>
		protected bool? _p_blockcamera;
		/// <summary>
		/// Data field for the db-column <b>BlockPlayStore</b>.
		/// </summary>
		protected bool? _p_blockplaystore;
		/// <summary>
		/// Data field for the db-column <b>BlockBrowsers</b>.
		/// </summary>
		protected bool? _p_blockbrowsers;
		/// <summary>
		/// Data field for the db-column <b>SimCardAlarm</b>.
		/// </summary>
		protected bool? _p_simcardalarm;
		/// <summary>
		/// Data field for the db-column <b>EnableStoreHours</b>.
		/// </summary>
		protected bool? _p_enablestorehours;
		/// <summary>
		/// Data field for the db-column <b>TextureViewVideo</b>.
		/// </summary>
		protected bool? _p_textureviewvideo;
		/// <summary>
		/// Data field for the db-column <b>FullDeviceLock</b>.
		/// </summary>
		protected bool? _p_fulldevicelock;


		/// <summary>
		/// Enum representing the various fields of the table.
		/// </summary>
		public enum Fields
		{
			/// <summary>
			/// Members are declared in column order and take default ordinal values, so _ID is 0
			/// and _FullDeviceLock is 20. Each name equals the property it stands for, and
			/// inserting a member in the middle shifts every later ordinal.
			/// </summary>
			_ID,
			_BranchID,
			_DeviceID,
			_Portrait,
			_Landscape,
			_AutoRotate,
			_StretchImages,
			_WiFiAutoConnect,
			_ChargerAlarm,
			_EarphonesAlarm,
			_AutoHideButtons,
			_AutoHideButtonsOnVideo,
			_HideVideoControls,
			_BlockSettings,
			_BlockCamera,
			_BlockPlayStore,
			_BlockBrowsers,
			_SimCardAlarm,
			_EnableStoreHours,
			_TextureViewVideo,
			_FullDeviceLock
		}


		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("ID", typeof(System.Guid?), false)]
		[Parameter("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Guid? _ID
		{
			// Getters return the backing field directly, so a value that was never set reads as
			// null rather than Guid.Empty.
			get { return _p_id;  }
			set 
			{
				// SendPropertyChanging receives the incoming value while the field still holds the
				// old one, and SendPropertyChanged runs only after the assignment. This before,
				// assign, after order is repeated in every setter below. No equality check is
				// made, so assigning the value already held still raises both calls.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("BranchID", typeof(System.Guid?), false)]
		[Parameter("@BranchID", System.Data.SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual System.Guid? _BranchID
		{
			// BranchID and DeviceID are kept in the same Guid? form as ID and map to
			// UniqueIdentifier parameters. Nothing in this class checks them against other rows or
			// against each other.
			get { return _p_branchid;  }
			set 
			{
				SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("DeviceID", typeof(System.Guid?), false)]
		[Parameter("@DeviceID", System.Data.SqlDbType.UniqueIdentifier, "DeviceID")]
		public virtual System.Guid? _DeviceID
		{
			get { return _p_deviceid;  }
			set 
			{
				SendPropertyChanging("_DeviceID", value);
				_p_deviceid = value;
				SendPropertyChanged("_DeviceID");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("Portrait", typeof(System.Boolean?), false)]
		[Parameter("@Portrait", System.Data.SqlDbType.Bit, "Portrait")]
		public virtual System.Boolean? _Portrait
		{
			// The flag columns are bool? and map to SQL Bit, so each flag has three states: true,
			// false and null. Null is carried unchanged through the copy and compare paths in this
			// class.
			get { return _p_portrait;  }
			set 
			{
				SendPropertyChanging("_Portrait", value);
				_p_portrait = value;
				SendPropertyChanged("_Portrait");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("Landscape", typeof(System.Boolean?), false)]
		[Parameter("@Landscape", System.Data.SqlDbType.Bit, "Landscape")]
		public virtual System.Boolean? _Landscape
		{
			// No code here ties Landscape to Portrait or AutoRotate; each setter stores only its
			// own value, so combinations such as both Portrait and Landscape true are held exactly
			// as given.
			get { return _p_landscape;  }
			set 
			{
				SendPropertyChanging("_Landscape", value);
				_p_landscape = value;
				SendPropertyChanged("_Landscape");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("AutoRotate", typeof(System.Boolean?), false)]
		[Parameter("@AutoRotate", System.Data.SqlDbType.Bit, "AutoRotate")]
		public virtual System.Boolean? _AutoRotate
		{
			get { return _p_autorotate;  }
			set 
			{
				SendPropertyChanging("_AutoRotate", value);
				_p_autorotate = value;
				SendPropertyChanged("_AutoRotate");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("StretchImages", typeof(System.Boolean?), false)]
		[Parameter("@StretchImages", System.Data.SqlDbType.Bit, "StretchImages")]
		public virtual System.Boolean? _StretchImages
		{
			get { return _p_stretchimages;  }
			set 
			{
				SendPropertyChanging("_StretchImages", value);
				_p_stretchimages = value;
				SendPropertyChanged("_StretchImages");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("WiFiAutoConnect", typeof(System.Boolean?), false)]
		[Parameter("@WiFiAutoConnect", System.Data.SqlDbType.Bit, "WiFiAutoConnect")]
		public virtual System.Boolean? _WiFiAutoConnect
		{
			get { return _p_wifiautoconnect;  }
			set 
			{
				SendPropertyChanging("_WiFiAutoConnect", value);
				_p_wifiautoconnect = value;
				SendPropertyChanged("_WiFiAutoConnect");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("ChargerAlarm", typeof(System.Boolean?), false)]
		[Parameter("@ChargerAlarm", System.Data.SqlDbType.Bit, "ChargerAlarm")]
		public virtual System.Boolean? _ChargerAlarm
		{
			get { return _p_chargeralarm;  }
			set 
			{
				// The notification name is the property name with its leading underscore, as in
				// every setter, so "_ChargerAlarm" is raised here while the Column attribute and
				// row methods use "ChargerAlarm".
				SendPropertyChanging("_ChargerAlarm", value);
				_p_chargeralarm = value;
				SendPropertyChanged("_ChargerAlarm");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("EarphonesAlarm", typeof(System.Boolean?), false)]
		[Parameter("@EarphonesAlarm", System.Data.SqlDbType.Bit, "EarphonesAlarm")]
		public virtual System.Boolean? _EarphonesAlarm
		{
			get { return _p_earphonesalarm;  }
			set 
			{
				SendPropertyChanging("_EarphonesAlarm", value);
				_p_earphonesalarm = value;
				SendPropertyChanged("_EarphonesAlarm");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("AutoHideButtons", typeof(System.Boolean?), false)]
		[Parameter("@AutoHideButtons", System.Data.SqlDbType.Bit, "AutoHideButtons")]
		public virtual System.Boolean? _AutoHideButtons
		{
			get { return _p_autohidebuttons;  }
			set 
			{
				SendPropertyChanging("_AutoHideButtons", value);
				_p_autohidebuttons = value;
				SendPropertyChanged("_AutoHideButtons");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("AutoHideButtonsOnVideo", typeof(System.Boolean?), false)]
		[Parameter("@AutoHideButtonsOnVideo", System.Data.SqlDbType.Bit, "AutoHideButtonsOnVideo")]
		public virtual System.Boolean? _AutoHideButtonsOnVideo
		{
			get { return _p_autohidebuttonsonvideo;  }
			set 
			{
				// AutoHideButtonsOnVideo is stored separately from AutoHideButtons; neither setter
				// reads or changes the other.
				SendPropertyChanging("_AutoHideButtonsOnVideo", value);
				_p_autohidebuttonsonvideo = value;
				SendPropertyChanged("_AutoHideButtonsOnVideo");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("HideVideoControls", typeof(System.Boolean?), false)]
		[Parameter("@HideVideoControls", System.Data.SqlDbType.Bit, "HideVideoControls")]
		public virtual System.Boolean? _HideVideoControls
		{
			get { return _p_hidevideocontrols;  }
			set 
			{
				SendPropertyChanging("_HideVideoControls", value);
				_p_hidevideocontrols = value;
				SendPropertyChanged("_HideVideoControls");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("BlockSettings", typeof(System.Boolean?), false)]
		[Parameter("@BlockSettings", System.Data.SqlDbType.Bit, "BlockSettings")]
		public virtual System.Boolean? _BlockSettings
		{
			get { return _p_blocksettings;  }
			set 
			{
				SendPropertyChanging("_BlockSettings", value);
				_p_blocksettings = value;
				SendPropertyChanged("_BlockSettings");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("BlockCamera", typeof(System.Boolean?), false)]
		[Parameter("@BlockCamera", System.Data.SqlDbType.Bit, "BlockCamera")]
		public virtual System.Boolean? _BlockCamera
		{
			// Properties are virtual, so a derived class may override them. The Copy, IsEqual,
			// ParseRow, ToRow and UpdateDataParameters methods here go through the properties and
			// would use such an override, while InternalCopy reads and writes the backing fields
			// directly.
			get { return _p_blockcamera;  }
			set 
			{
				SendPropertyChanging("_BlockCamera", value);
				_p_blockcamera = value;
				SendPropertyChanged("_BlockCamera");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("BlockPlayStore", typeof(System.Boolean?), false)]
		[Parameter("@BlockPlayStore", System.Data.SqlDbType.Bit, "BlockPlayStore")]
		public virtual System.Boolean? _BlockPlayStore
		{
			get { return _p_blockplaystore;  }
			set 
			{
				SendPropertyChanging("_BlockPlayStore", value);
				_p_blockplaystore = value;
				SendPropertyChanged("_BlockPlayStore");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("BlockBrowsers", typeof(System.Boolean?), false)]
		[Parameter("@BlockBrowsers", System.Data.SqlDbType.Bit, "BlockBrowsers")]
		public virtual System.Boolean? _BlockBrowsers
		{
			get { return _p_blockbrowsers;  }
			set 
			{
				SendPropertyChanging("_BlockBrowsers", value);
				_p_blockbrowsers = value;
				SendPropertyChanged("_BlockBrowsers");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("SimCardAlarm", typeof(System.Boolean?), false)]
		[Parameter("@SimCardAlarm", System.Data.SqlDbType.Bit, "SimCardAlarm")]
		public virtual System.Boolean? _SimCardAlarm
		{
			get { return _p_simcardalarm;  }
			set 
			{
				SendPropertyChanging("_SimCardAlarm", value);
				_p_simcardalarm = value;
				SendPropertyChanged("_SimCardAlarm");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("EnableStoreHours", typeof(System.Boolean?), false)]
		[Parameter("@EnableStoreHours", System.Data.SqlDbType.Bit, "EnableStoreHours")]
		public virtual System.Boolean? _EnableStoreHours
		{
			get { return _p_enablestorehours;  }
			set 
			{
				SendPropertyChanging("_EnableStoreHours", value);
				_p_enablestorehours = value;
				SendPropertyChanged("_EnableStoreHours");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("TextureViewVideo", typeof(System.Boolean?), false)]
		[Parameter("@TextureViewVideo", System.Data.SqlDbType.Bit, "TextureViewVideo")]
		public virtual System.Boolean? _TextureViewVideo
		{
			get { return _p_textureviewvideo;  }
			set 
			{
				SendPropertyChanging("_TextureViewVideo", value);
				_p_textureviewvideo = value;
				SendPropertyChanged("_TextureViewVideo");
			}
		}
		

		/// <summary>
		/// Sets and Gets the data fields for individual members.
		/// </summary>
		[Column("FullDeviceLock", typeof(System.Boolean?), false)]
		[Parameter("@FullDeviceLock", System.Data.SqlDbType.Bit, "FullDeviceLock")]
		public virtual System.Boolean? _FullDeviceLock
		{
			get { return _p_fulldevicelock;  }
			set 
			{
				// FullDeviceLock is the last column in the insert text, the update set text, the
				// Fields enum and every mapping method, so a new column added after it needs the
				// same placement in each of those.
				SendPropertyChanging("_FullDeviceLock", value);
				_p_fulldevicelock = value;
				SendPropertyChanged("_FullDeviceLock");
			}
		}
		

        /// <summary>
        /// The name returned here matches the Table attribute on the class and the table named in
        /// DefaultInsertQuery; all three must change together if the table is renamed.
        /// </summary>
        public override string PhysicalTableName { get { return "DeviceSelectedPrefs"; } }

		/// <summary>
		/// The insert text lists all 21 columns, each with a matching @-prefixed placeholder, so
		/// the parameters built in BuildDataParams must cover every placeholder by name.
		/// </summary>
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		/// <summary>
		/// Only the SET part is supplied here. It assigns all 21 columns, ID included, from
		/// parameters of the same names, so an update writes every column from the object's current
		/// values.
		/// </summary>
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		#region Copy Function
		/// <summary>
		/// Copies the 21 backing fields straight across without going through the properties, so no
		/// SendPropertyChanging or SendPropertyChanged call happens and no derived property
		/// override runs. A null source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(DeviceSelectedPrefs existingobject)
		{			
			if(existingobject == null)
				return;

            // Guid? and bool? are value types, so each assignment copies the value itself and the
            // two objects hold no shared state afterwards.
            this._p_id = existingobject._p_id;
            this._p_branchid = existingobject._p_branchid;
            this._p_deviceid = existingobject._p_deviceid;
            this._p_portrait = existingobject._p_portrait;
            this._p_landscape = existingobject._p_landscape;
            this._p_autorotate = existingobject._p_autorotate;
            this._p_stretchimages = existingobject._p_stretchimages;
            this._p_wifiautoconnect = existingobject._p_wifiautoconnect;
            this._p_chargeralarm = existingobject._p_chargeralarm;
            this._p_earphonesalarm = existingobject._p_earphonesalarm;
            this._p_autohidebuttons = existingobject._p_autohidebuttons;
            this._p_autohidebuttonsonvideo = existingobject._p_autohidebuttonsonvideo;
            this._p_hidevideocontrols = existingobject._p_hidevideocontrols;
            this._p_blocksettings = existingobject._p_blocksettings;
            this._p_blockcamera = existingobject._p_blockcamera;
            this._p_blockplaystore = existingobject._p_blockplaystore;
            this._p_blockbrowsers = existingobject._p_blockbrowsers;
            this._p_simcardalarm = existingobject._p_simcardalarm;
            this._p_enablestorehours = existingobject._p_enablestorehours;
            this._p_textureviewvideo = existingobject._p_textureviewvideo;
            this._p_fulldevicelock = existingobject._p_fulldevicelock;
		}

		/// <summary>
		/// Copies the data from the specified IDeviceSelectedPrefs object into this one.
		/// </summary>
		public virtual void Copy(IDeviceSelectedPrefs existingobject)
		{			
			// A null source returns before any property is touched, so this object keeps all its
			// current values.
			if(existingobject == null)
				return;

            // Each assignment goes through the property setter, so a copy raises a
            // changing/changed pair for all 21 properties in column order, including properties
            // whose value does not change.
            this._ID = existingobject._ID;
            this._BranchID = existingobject._BranchID;
            this._DeviceID = existingobject._DeviceID;
            this._Portrait = existingobject._Portrait;
            this._Landscape = existingobject._Landscape;
            this._AutoRotate = existingobject._AutoRotate;
            this._StretchImages = existingobject._StretchImages;
            this._WiFiAutoConnect = existingobject._WiFiAutoConnect;
            this._ChargerAlarm = existingobject._ChargerAlarm;
            this._EarphonesAlarm = existingobject._EarphonesAlarm;
            this._AutoHideButtons = existingobject._AutoHideButtons;
            this._AutoHideButtonsOnVideo = existingobject._AutoHideButtonsOnVideo;
            this._HideVideoControls = existingobject._HideVideoControls;
            this._BlockSettings = existingobject._BlockSettings;
            this._BlockCamera = existingobject._BlockCamera;
            this._BlockPlayStore = existingobject._BlockPlayStore;
            this._BlockBrowsers = existingobject._BlockBrowsers;
            this._SimCardAlarm = existingobject._SimCardAlarm;
            this._EnableStoreHours = existingobject._EnableStoreHours;
            this._TextureViewVideo = existingobject._TextureViewVideo;
            this._FullDeviceLock = existingobject._FullDeviceLock;
		}

		/// <summary>
		/// Returns true only if the input object contains identical data to 'this' object
		/// </summary>
		public virtual bool IsEqual(IDeviceSelectedPrefs existingobject)
		{
			// A null argument gives false rather than an exception.
			if(existingobject == null)
				return false;

			// Comparisons use the lifted == on nullable types: two nulls are equal, but null
			// against false or against any Guid is not. For example, Portrait null here and false
			// there returns false. The checks stop at the first column that differs.
			if(!(this._ID == existingobject._ID))
				return false;

			if(!(this._BranchID == existingobject._BranchID))
				return false;

			if(!(this._DeviceID == existingobject._DeviceID))
				return false;

			if(!(this._Portrait == existingobject._Portrait))
				return false;

			if(!(this._Landscape == existingobject._Landscape))
				return false;

			if(!(this._AutoRotate == existingobject._AutoRotate))
				return false;

			if(!(this._StretchImages == existingobject._StretchImages))
				return false;

			if(!(this._WiFiAutoConnect == existingobject._WiFiAutoConnect))
				return false;

			if(!(this._ChargerAlarm == existingobject._ChargerAlarm))
				return false;

			if(!(this._EarphonesAlarm == existingobject._EarphonesAlarm))
				return false;

			if(!(this._AutoHideButtons == existingobject._AutoHideButtons))
				return false;

			if(!(this._AutoHideButtonsOnVideo == existingobject._AutoHideButtonsOnVideo))
				return false;

			if(!(this._HideVideoControls == existingobject._HideVideoControls))
				return false;

			if(!(this._BlockSettings == existingobject._BlockSettings))
				return false;

			if(!(this._BlockCamera == existingobject._BlockCamera))
				return false;

			if(!(this._BlockPlayStore == existingobject._BlockPlayStore))
				return false;

			if(!(this._BlockBrowsers == existingobject._BlockBrowsers))
				return false;

			if(!(this._SimCardAlarm == existingobject._SimCardAlarm))
				return false;

			if(!(this._EnableStoreHours == existingobject._EnableStoreHours))
				return false;

			if(!(this._TextureViewVideo == existingobject._TextureViewVideo))
				return false;

			if(!(this._FullDeviceLock == existingobject._FullDeviceLock))
				return false;

			return true;
		}
		#endregion Copy Function

		#region old ParseRow

		/// <summary>
		/// Fills members of the object from the specified datarow.
		/// </summary>
		/// <param name="row">DataSource for the data object.</param>
		public override void ParseRow(DataRow row)
		{
            // Each GetRowValue result goes through an unboxing cast, which succeeds only when the
            // boxed value is exactly a Guid or bool, or is null. A column value of another type,
            // such as a boxed int for a flag, throws InvalidCastException.
            this._ID = (Guid?) GetRowValue( row, "ID");
            this._BranchID = (Guid?) GetRowValue( row, "BranchID");
            this._DeviceID = (Guid?) GetRowValue( row, "DeviceID");
            this._Portrait = (bool?) GetRowValue( row, "Portrait");
            this._Landscape = (bool?) GetRowValue( row, "Landscape");
            this._AutoRotate = (bool?) GetRowValue( row, "AutoRotate");
            this._StretchImages = (bool?) GetRowValue( row, "StretchImages");
            this._WiFiAutoConnect = (bool?) GetRowValue( row, "WiFiAutoConnect");
            this._ChargerAlarm = (bool?) GetRowValue( row, "ChargerAlarm");
            this._EarphonesAlarm = (bool?) GetRowValue( row, "EarphonesAlarm");
            this._AutoHideButtons = (bool?) GetRowValue( row, "AutoHideButtons");
            this._AutoHideButtonsOnVideo = (bool?) GetRowValue( row, "AutoHideButtonsOnVideo");
            this._HideVideoControls = (bool?) GetRowValue( row, "HideVideoControls");
            this._BlockSettings = (bool?) GetRowValue( row, "BlockSettings");
            this._BlockCamera = (bool?) GetRowValue( row, "BlockCamera");
            this._BlockPlayStore = (bool?) GetRowValue( row, "BlockPlayStore");
            this._BlockBrowsers = (bool?) GetRowValue( row, "BlockBrowsers");
            this._SimCardAlarm = (bool?) GetRowValue( row, "SimCardAlarm");
            this._EnableStoreHours = (bool?) GetRowValue( row, "EnableStoreHours");
            this._TextureViewVideo = (bool?) GetRowValue( row, "TextureViewVideo");
            this._FullDeviceLock = (bool?) GetRowValue( row, "FullDeviceLock");

		}
		#endregion

		#region new ReadReader
		/// <summary>
		/// Fills the specified DeviceSelectedPrefs with the data from the specified IDataReader
		/// </summary>
		/// <param name="item">Item to be filled with data</param>
		/// <param name="reader">Datasource for the data object</param>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
            ((DeviceSelectedPrefs)item)._ID = (Guid?) reader.GetField("ID");
            ((DeviceSelectedPrefs)item)._BranchID = (Guid?) reader.GetField("BRANCHID");
            ((DeviceSelectedPrefs)item)._DeviceID = (Guid?) reader.GetField("DEVICEID");
            ((DeviceSelectedPrefs)item)._Portrait = (bool?) reader.GetField("PORTRAIT");
            ((DeviceSelectedPrefs)item)._Landscape = (bool?) reader.GetField("LANDSCAPE");
            ((DeviceSelectedPrefs)item)._AutoRotate = (bool?) reader.GetField("AUTOROTATE");
            ((DeviceSelectedPrefs)item)._StretchImages = (bool?) reader.GetField("STRETCHIMAGES");
            ((DeviceSelectedPrefs)item)._WiFiAutoConnect = (bool?) reader.GetField("WIFIAUTOCONNECT");
            ((DeviceSelectedPrefs)item)._ChargerAlarm = (bool?) reader.GetField("CHARGERALARM");
            ((DeviceSelectedPrefs)item)._EarphonesAlarm = (bool?) reader.GetField("EARPHONESALARM");
            ((DeviceSelectedPrefs)item)._AutoHideButtons = (bool?) reader.GetField("AUTOHIDEBUTTONS");
            ((DeviceSelectedPrefs)item)._AutoHideButtonsOnVideo = (bool?) reader.GetField("AUTOHIDEBUTTONSONVIDEO");
            ((DeviceSelectedPrefs)item)._HideVideoControls = (bool?) reader.GetField("HIDEVIDEOCONTROLS");
            ((DeviceSelectedPrefs)item)._BlockSettings = (bool?) reader.GetField("BLOCKSETTINGS");
            ((DeviceSelectedPrefs)item)._BlockCamera = (bool?) reader.GetField("BLOCKCAMERA");
            ((DeviceSelectedPrefs)item)._BlockPlayStore = (bool?) reader.GetField("BLOCKPLAYSTORE");
            ((DeviceSelectedPrefs)item)._BlockBrowsers = (bool?) reader.GetField("BLOCKBROWSERS");
            ((DeviceSelectedPrefs)item)._SimCardAlarm = (bool?) reader.GetField("SIMCARDALARM");
            ((DeviceSelectedPrefs)item)._EnableStoreHours = (bool?) reader.GetField("ENABLESTOREHOURS");
            ((DeviceSelectedPrefs)item)._TextureViewVideo = (bool?) reader.GetField("TEXTUREVIEWVIDEO");
            ((DeviceSelectedPrefs)item)._FullDeviceLock = (bool?) reader.GetField("FULLDEVICELOCK");

		}
		#endregion

		#region new ToRow
		/// <summary>
		/// Copies the data from the object to the specified DataRow.
		/// </summary>
		/// <param name="row"> Destination(DataRow)</param>
		public override DataRow ToRow( DataRow row )
		{		
			// BeforeToRow and AfterToRow are base-class hooks run around the 21 column writes.
			// Whatever they do sees the row before and after this object's values are applied.
			BeforeToRow(row);

            // The column names passed to SetRowValue are the same ones ParseRow reads and the
            // Column attributes declare, in the table's own casing.
            SetRowValue( row, "ID", this._ID);
            SetRowValue( row, "BranchID", this._BranchID);
            SetRowValue( row, "DeviceID", this._DeviceID);
            SetRowValue( row, "Portrait", this._Portrait);
            SetRowValue( row, "Landscape", this._Landscape);
            SetRowValue( row, "AutoRotate", this._AutoRotate);
            SetRowValue( row, "StretchImages", this._StretchImages);
            SetRowValue( row, "WiFiAutoConnect", this._WiFiAutoConnect);
            SetRowValue( row, "ChargerAlarm", this._ChargerAlarm);
            SetRowValue( row, "EarphonesAlarm", this._EarphonesAlarm);
            SetRowValue( row, "AutoHideButtons", this._AutoHideButtons);
            SetRowValue( row, "AutoHideButtonsOnVideo", this._AutoHideButtonsOnVideo);
            SetRowValue( row, "HideVideoControls", this._HideVideoControls);
            SetRowValue( row, "BlockSettings", this._BlockSettings);
            SetRowValue( row, "BlockCamera", this._BlockCamera);
            SetRowValue( row, "BlockPlayStore", this._BlockPlayStore);
            SetRowValue( row, "BlockBrowsers", this._BlockBrowsers);
            SetRowValue( row, "SimCardAlarm", this._SimCardAlarm);
            SetRowValue( row, "EnableStoreHours", this._EnableStoreHours);
            SetRowValue( row, "TextureViewVideo", this._TextureViewVideo);
            SetRowValue( row, "FullDeviceLock", this._FullDeviceLock);

			AfterToRow(row);
			// The same row instance that was passed in is returned, so the call can be chained.
			return row;
		}
		#endregion

		#region new BuildDataParams
		/// <summary>
		/// Populates the DataParams collection with System.Data.IDbDataParameter objects
		/// </summary>
		public override void BuildDataParams()
		{
			// A new SqlParamDictionary replaces any earlier one on every call, so parameter
			// objects from a previous call are no longer reachable through DataParams.
			this.DataParams = new SqlParamDictionary();

 			// Each parameter is created without a value, gets a SourceColumn equal to its column
 			// name, and is stored under its @-name, the same key UpdateDataParameters later uses
 			// to set its value. These names must match the placeholders in DefaultInsertQuery and
 			// DefaultUpdateSetQuery and the Parameter attributes on the properties.
 			IDbDataParameter ID = this.SqlFactory.CreateParam( "@ID", System.Data.SqlDbType.UniqueIdentifier);
			ID.SourceColumn = "ID";
			this.DataParams.Add( "@ID", ID );
 
 			IDbDataParameter BranchID = this.SqlFactory.CreateParam( "@BranchID", System.Data.SqlDbType.UniqueIdentifier);
			BranchID.SourceColumn = "BranchID";
			this.DataParams.Add( "@BranchID", BranchID );
 
 			IDbDataParameter DeviceID = this.SqlFactory.CreateParam( "@DeviceID", System.Data.SqlDbType.UniqueIdentifier);
			DeviceID.SourceColumn = "DeviceID";
			this.DataParams.Add( "@DeviceID", DeviceID );
 
 			// Flag parameters are typed Bit, matching the SqlDbType in each flag property's
 			// Parameter attribute.
 			IDbDataParameter Portrait = this.SqlFactory.CreateParam( "@Portrait", System.Data.SqlDbType.Bit);
			Portrait.SourceColumn = "Portrait";
			this.DataParams.Add( "@Portrait", Portrait );
 
 			IDbDataParameter Landscape = this.SqlFactory.CreateParam( "@Landscape", System.Data.SqlDbType.Bit);
			Landscape.SourceColumn = "Landscape";
			this.DataParams.Add( "@Landscape", Landscape );
 
 			IDbDataParameter AutoRotate = this.SqlFactory.CreateParam( "@AutoRotate", System.Data.SqlDbType.Bit);
			AutoRotate.SourceColumn = "AutoRotate";
			this.DataParams.Add( "@AutoRotate", AutoRotate );
 
 			IDbDataParameter StretchImages = this.SqlFactory.CreateParam( "@StretchImages", System.Data.SqlDbType.Bit);
			StretchImages.SourceColumn = "StretchImages";
			this.DataParams.Add( "@StretchImages", StretchImages );
 
 			IDbDataParameter WiFiAutoConnect = this.SqlFactory.CreateParam( "@WiFiAutoConnect", System.Data.SqlDbType.Bit);
			WiFiAutoConnect.SourceColumn = "WiFiAutoConnect";
			this.DataParams.Add( "@WiFiAutoConnect", WiFiAutoConnect );
 
 			IDbDataParameter ChargerAlarm = this.SqlFactory.CreateParam( "@ChargerAlarm", System.Data.SqlDbType.Bit);
			ChargerAlarm.SourceColumn = "ChargerAlarm";
			this.DataParams.Add( "@ChargerAlarm", ChargerAlarm );
 
 			IDbDataParameter EarphonesAlarm = this.SqlFactory.CreateParam( "@EarphonesAlarm", System.Data.SqlDbType.Bit);
			EarphonesAlarm.SourceColumn = "EarphonesAlarm";
			this.DataParams.Add( "@EarphonesAlarm", EarphonesAlarm );
 
 			IDbDataParameter AutoHideButtons = this.SqlFactory.CreateParam( "@AutoHideButtons", System.Data.SqlDbType.Bit);
			AutoHideButtons.SourceColumn = "AutoHideButtons";
			this.DataParams.Add( "@AutoHideButtons", AutoHideButtons );
 
 			IDbDataParameter AutoHideButtonsOnVideo = this.SqlFactory.CreateParam( "@AutoHideButtonsOnVideo", System.Data.SqlDbType.Bit);
			AutoHideButtonsOnVideo.SourceColumn = "AutoHideButtonsOnVideo";
			this.DataParams.Add( "@AutoHideButtonsOnVideo", AutoHideButtonsOnVideo );
 
 			IDbDataParameter HideVideoControls = this.SqlFactory.CreateParam( "@HideVideoControls", System.Data.SqlDbType.Bit);
			HideVideoControls.SourceColumn = "HideVideoControls";
			this.DataParams.Add( "@HideVideoControls", HideVideoControls );
 
 			IDbDataParameter BlockSettings = this.SqlFactory.CreateParam( "@BlockSettings", System.Data.SqlDbType.Bit);
			BlockSettings.SourceColumn = "BlockSettings";
			this.DataParams.Add( "@BlockSettings", BlockSettings );
 
 			IDbDataParameter BlockCamera = this.SqlFactory.CreateParam( "@BlockCamera", System.Data.SqlDbType.Bit);
			BlockCamera.SourceColumn = "BlockCamera";
			this.DataParams.Add( "@BlockCamera", BlockCamera );
 
 			IDbDataParameter BlockPlayStore = this.SqlFactory.CreateParam( "@BlockPlayStore", System.Data.SqlDbType.Bit);
			BlockPlayStore.SourceColumn = "BlockPlayStore";
			this.DataParams.Add( "@BlockPlayStore", BlockPlayStore );
 
 			IDbDataParameter BlockBrowsers = this.SqlFactory.CreateParam( "@BlockBrowsers", System.Data.SqlDbType.Bit);
			BlockBrowsers.SourceColumn = "BlockBrowsers";
			this.DataParams.Add( "@BlockBrowsers", BlockBrowsers );
 
 			IDbDataParameter SimCardAlarm = this.SqlFactory.CreateParam( "@SimCardAlarm", System.Data.SqlDbType.Bit);
			SimCardAlarm.SourceColumn = "SimCardAlarm";
			this.DataParams.Add( "@SimCardAlarm", SimCardAlarm );
 
 			IDbDataParameter EnableStoreHours = this.SqlFactory.CreateParam( "@EnableStoreHours", System.Data.SqlDbType.Bit);
			EnableStoreHours.SourceColumn = "EnableStoreHours";
			this.DataParams.Add( "@EnableStoreHours", EnableStoreHours );
 
 			IDbDataParameter TextureViewVideo = this.SqlFactory.CreateParam( "@TextureViewVideo", System.Data.SqlDbType.Bit);
			TextureViewVideo.SourceColumn = "TextureViewVideo";
			this.DataParams.Add( "@TextureViewVideo", TextureViewVideo );
 
 			IDbDataParameter FullDeviceLock = this.SqlFactory.CreateParam( "@FullDeviceLock", System.Data.SqlDbType.Bit);
			FullDeviceLock.SourceColumn = "FullDeviceLock";
			// FullDeviceLock is the twenty-first and last parameter added, one for each column in
			// the insert and update texts.
			this.DataParams.Add( "@FullDeviceLock", FullDeviceLock );

 		}
		#endregion

		#region new UpdateDataParameters
		/// <summary>
		/// Sets the values of the parameters in the specified collection from this object
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
            // Each value is written under its @-name into the dictionary passed in, which need not
            // be DataParams. The names match those BuildDataParams adds, so a dictionary built
            // there holds a parameter for every call here.
            SetParameterValue(paramlist,  "@ID", this._ID );
            SetParameterValue(paramlist,  "@BranchID", this._BranchID );
            SetParameterValue(paramlist,  "@DeviceID", this._DeviceID );
            SetParameterValue(paramlist,  "@Portrait", this._Portrait );
            SetParameterValue(paramlist,  "@Landscape", this._Landscape );
            SetParameterValue(paramlist,  "@AutoRotate", this._AutoRotate );
            SetParameterValue(paramlist,  "@StretchImages", this._StretchImages );
            SetParameterValue(paramlist,  "@WiFiAutoConnect", this._WiFiAutoConnect );
            SetParameterValue(paramlist,  "@ChargerAlarm", this._ChargerAlarm );
            SetParameterValue(paramlist,  "@EarphonesAlarm", this._EarphonesAlarm );
            SetParameterValue(paramlist,  "@AutoHideButtons", this._AutoHideButtons );
            SetParameterValue(paramlist,  "@AutoHideButtonsOnVideo", this._AutoHideButtonsOnVideo );
            SetParameterValue(paramlist,  "@HideVideoControls", this._HideVideoControls );
            SetParameterValue(paramlist,  "@BlockSettings", this._BlockSettings );
            SetParameterValue(paramlist,  "@BlockCamera", this._BlockCamera );
            SetParameterValue(paramlist,  "@BlockPlayStore", this._BlockPlayStore );
            SetParameterValue(paramlist,  "@BlockBrowsers", this._BlockBrowsers );
            SetParameterValue(paramlist,  "@SimCardAlarm", this._SimCardAlarm );
            SetParameterValue(paramlist,  "@EnableStoreHours", this._EnableStoreHours );
            SetParameterValue(paramlist,  "@TextureViewVideo", this._TextureViewVideo );
            SetParameterValue(paramlist,  "@FullDeviceLock", this._FullDeviceLock );
		}
		#endregion

		#region Copy function
		/// <summary>
		/// Fill 'this' by copying from the specified 'DeviceSelectedPrefs' instance 
		/// </summary>
		public virtual void Copy(DeviceSelectedPrefs existingobject)
		{
				// InitializeObject is a base-class step that runs with the source object before
				// any column value is copied.
				InitializeObject(existingobject);

                // The cast selects the Copy(IDeviceSelectedPrefs) overload. Without it, overload
                // resolution would pick this same method again and recurse until the stack
                // overflows.
                Copy((IDeviceSelectedPrefs)existingobject);

		}
		/// <summary>
		/// Returns a new DeviceSelectedPrefs object filled with the values of this object.
		/// </summary>
		/// <returns>The copied object</returns>
		public virtual DeviceSelectedPrefs Copy()
		{
			// Because this has static type DeviceSelectedPrefs, copy.Copy(this) binds to the class
			// overload. The new object therefore gets InitializeObject from this one, then all 21
			// values through the setters.
			DeviceSelectedPrefs copy= new DeviceSelectedPrefs();
		    copy.Copy(this);
		    return copy;
		}
		/// <summary>
		/// Returns a generic version of DeviceSelectedPrefs class which is filled with the values of this object.
		/// <br/> Copy<DeviceSelectedPrefs>() returns DeviceSelectedPrefs class
		/// </summary>
		/// <returns>The copied object</returns>
		public virtual T Copy<T>() where T : DeviceSelectedPrefs, new()
		{
			// T needs a public parameterless constructor. Because Copy is virtual, a derived T
			// that overrides Copy(DeviceSelectedPrefs) runs its own version, and the result comes
			// back typed as T without a cast; for example, Copy<DeviceSelectedPrefs>() behaves
			// like Copy().
			T copy = new T();
		    copy.Copy(this);
		    return copy;
		}
		#endregion

		#region XmlSerializer
		private XmlSerializer GetXmlSerializer()
		{
			// A new XmlSerializer for this type is built on every call, and the method is private,
			// so only code inside this class can reach it.
			return new XmlSerializer(typeof(DeviceSelectedPrefs));
		}		
		#endregion

		public override void CopyDataFrom(PersistentObject existing)
		{
			// The explicit cast throws InvalidCastException when existing does not implement
			// IDeviceSelectedPrefs. A null argument passes the cast as null, and the interface
			// Copy then returns without changes. Unlike Copy(DeviceSelectedPrefs), this path does
			// not call InitializeObject.
			Copy((IDeviceSelectedPrefs)existing);
		}

		public override PersistentObject GetCopy()
		{
			DeviceSelectedPrefs copy = new DeviceSelectedPrefs();
			// InitializeObject is called here and again inside copy.Copy(this), which binds to the
			// class overload. The new object is therefore initialized from this one twice before
			// the 21 values are copied through the setters.
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		public override bool IsEqual(PersistentObject copy)
		{
			// The cast follows the same rule as CopyDataFrom: an argument whose type does not
			// implement IDeviceSelectedPrefs throws InvalidCastException, while null becomes a
			// null interface reference and the result is false.
			return IsEqual( (IDeviceSelectedPrefs)copy);
		}
	}//end of class
}//end of namespace
