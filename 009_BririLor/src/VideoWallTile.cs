/*
 * Maps one row of the VideoWallTile table to an object with seven nullable columns, and moves
 * those values between the object and ADO.NET rows, readers and SQL parameters. Each column has a
 * protected backing field and a public property whose setter calls SendPropertyChanging before the
 * assignment and SendPropertyChanged after it. ParseRow and ReadReader fill the properties from a
 * DataRow or a reader, and ToRow writes them back to a DataRow. BuildDataParams creates the named
 * parameters that UpdateDataParameters later fills and that the insert and update SQL strings
 * refer to. The Copy, GetCopy, CopyDataFrom and IsEqual members clone and compare instances
 * through the IVideoWallTile interface.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace BririLor
{
    /// <summary>
	/// VideoWallTile Table Object.
	/// <para>This is the primary data object for the VideoWallTile database table.</para>
	/// </summary>    
    

    
    [System.Serializable(),PersistentLib.TableAttribute("VideoWallTile")]
    public class VideoWallTile : PersistentLib.PersistentTable, BririLor.IVideoWallTile
    {
    
          #region Base Properties
        /// <summary>
        /// Lists the seven columns in the same order as the properties, the SQL strings and the
        /// parameter list; the members take the default values 0 through 6.
        /// </summary>
        public enum Fields
        {
            _ID,
            _VideoWallID,
            _DeviceID,
            _IsMaster,
            _AxisX,
            _AxisY,
            _Resolution
            
        }
       
        /// <summary>
        /// Backing field for _ID. InternalCopy writes fields like this one directly, while
        /// ParseRow, Copy and the other copy paths go through the property setter.
        /// </summary>
        protected System.Nullable<System.Guid> _p_id;
        [PersistentLib.ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false)]
        [PersistentLib.ParameterAttribute("@ID",SqlDbType.UniqueIdentifier,"ID")]
        public virtual System.Nullable <System.Guid> _ID
        {
            get
            {
                return this._p_id;
            }
            set
            {
                // The changing notification is sent while the field still holds the old value, and
                // the changed notification after it is replaced; every property in this class
                // follows that order.
                this.SendPropertyChanging("_ID",value);			
                this._p_id = value;
                this.SendPropertyChanged("_ID");
            }
        }
        protected System.Nullable<int> _p_videowallid;
        [PersistentLib.ColumnAttribute("VideoWallID", typeof(System.Nullable<int>), false)]
        [PersistentLib.ParameterAttribute("@VideoWallID",SqlDbType.Int,"VideoWallID")]
        public virtual System.Nullable <int> _VideoWallID
        {
            get
            {
                return this._p_videowallid;
            }
            set
            {
                this.SendPropertyChanging("_VideoWallID",value);			
                this._p_videowallid = value;
                this.SendPropertyChanged("_VideoWallID");
            }
        }
        protected System.Nullable<System.Guid> _p_deviceid;
        [PersistentLib.ColumnAttribute("DeviceID", typeof(System.Nullable<System.Guid>), false)]
        [PersistentLib.ParameterAttribute("@DeviceID",SqlDbType.UniqueIdentifier,"DeviceID")]
        public virtual System.Nullable <System.Guid> _DeviceID
        {
            get
            {
                return this._p_deviceid;
            }
            set
            {
                this.SendPropertyChanging("_DeviceID",value);			
                this._p_deviceid = value;
                this.SendPropertyChanged("_DeviceID");
            }
        }
        protected System.Nullable<bool> _p_ismaster;
        [PersistentLib.ColumnAttribute("IsMaster", typeof(System.Nullable<bool>), false)]
        [PersistentLib.ParameterAttribute("@IsMaster",SqlDbType.Bit,"IsMaster")]
        public virtual System.Nullable <bool> _IsMaster
        {
            get
            {
                return this._p_ismaster;
            }
            set
            {
                this.SendPropertyChanging("_IsMaster",value);			
                this._p_ismaster = value;
                this.SendPropertyChanged("_IsMaster");
            }
        }
        protected System.Nullable<byte> _p_axisx;
        [PersistentLib.ColumnAttribute("AxisX", typeof(System.Nullable<byte>), false)]
        [PersistentLib.ParameterAttribute("@AxisX",SqlDbType.TinyInt,"AxisX")]
        public virtual System.Nullable <byte> _AxisX
        {
            get
            {
                return this._p_axisx;
            }
            set
            {
                // The byte? is widened to int? only for the changing notification, so 12 is passed
                // as 12 and null as null, while the field keeps the byte.
                this.SendPropertyChanging("_AxisX",((System.Nullable<int>)value));			
                this._p_axisx = value;
                this.SendPropertyChanged("_AxisX");
            }
        }
        protected System.Nullable<byte> _p_axisy;
        [PersistentLib.ColumnAttribute("AxisY", typeof(System.Nullable<byte>), false)]
        [PersistentLib.ParameterAttribute("@AxisY",SqlDbType.TinyInt,"AxisY")]
        public virtual System.Nullable <byte> _AxisY
        {
            get
            {
                return this._p_axisy;
            }
            set
            {
                // Same widening as _AxisX: the changing notification gets an int?, and the field
                // stores the byte?.
                this.SendPropertyChanging("_AxisY",((System.Nullable<int>)value));			
                this._p_axisy = value;
                this.SendPropertyChanged("_AxisY");
            }
        }
        /// <summary>
        /// Holds the Resolution text; the parameter attribute declares it as NVarChar with size 11.
        /// </summary>
        protected string _p_resolution;
        [PersistentLib.ColumnAttribute("Resolution", typeof(string), 11)]
        [PersistentLib.ParameterAttribute("@Resolution",SqlDbType.NVarChar,11,"Resolution")]
        public virtual string _Resolution
        {
            get
            {
                return this._p_resolution;
            }
            set
            {
                this.SendPropertyChanging("_Resolution",value);			
                this._p_resolution = value;
                this.SendPropertyChanged("_Resolution");
            }
        }
        #endregion
        #region Base Methods
    
    
         /// <summary>
        /// This function maps to the database table.
        /// </summary>
        public override string PhysicalTableName
        {
            get
            {
                // Returns the same name that TableAttribute gives on the class.
                return "VideoWallTile";
            }
        }
        
        /// <summary>
        /// property that holds the Insert Command SQL
        /// </summary>
        public override System.String InsertCommandText
        {
            get
            {
                // Reads the static DefaultInsertQuery on each get, so reassigning that field
                // changes the insert text for every instance.
                return DefaultInsertQuery; 
            }
        }
        
        /// <summary>
        /// Gets the SQL update set clause to use in auto-generate object SQL
        /// </summary>
        public override string UpdateCommandSetText
        {
            get
            {
                // Returns only the SET part of an update, taken from the shared
                // DefaultUpdateSetQuery.
                return DefaultUpdateSetQuery; 
            }
        }
        
        /// <summary>
        /// Copies the seven backing fields straight from another VideoWallTile without calling the
        /// setters, so no SendPropertyChanging or SendPropertyChanged calls happen; a null source
        /// leaves this object unchanged.
        /// </summary>
        protected virtual void InternalCopy(VideoWallTile existingobject)
        {
            if (existingobject == null)
            {
            }
            else
            {
              this._p_id = existingobject._p_id;
              this._p_videowallid = existingobject._p_videowallid;
              this._p_deviceid = existingobject._p_deviceid;
              this._p_ismaster = existingobject._p_ismaster;
              this._p_axisx = existingobject._p_axisx;
              this._p_axisy = existingobject._p_axisy;
              this._p_resolution = existingobject._p_resolution;
            }
        }
        
        /// <summary>
        /// Copies the core data object's properties from an existing object of the same type.
        /// </summary>
        /// <param name="existingobject">existing VideoWallTile</param>
        public virtual void Copy(IVideoWallTile existingobject)
        {
            // A null source returns at once and leaves every property as it was. Each assignment
            // goes through its setter, so seven changing/changed pairs are sent even when a value
            // is unchanged. Because the parameter is the interface, the source can be any
            // IVideoWallTile, such as a VideoWallTile_Base.
            if (existingobject == null) return; 
                this._ID = existingobject._ID;
                this._VideoWallID = existingobject._VideoWallID;
                this._DeviceID = existingobject._DeviceID;
                this._IsMaster = existingobject._IsMaster;
                this._AxisX = existingobject._AxisX;
                this._AxisY = existingobject._AxisY;
                this._Resolution = existingobject._Resolution;
        }
        
        /// <summary>
        /// Compares the properties of the passed object to the corresponding properties in this object.
        /// </summary>
        /// <param name="existingobject">existing VideoWallTile</param>
        /// <returns>true if equal</returns>
        public virtual bool IsEqual(IVideoWallTile existingobject)
        {
            // A null argument gives false. Nullable comparisons are lifted: two nulls count as
            // equal, and null against a value counts as unequal, so a tile with AxisX null never
            // equals one with AxisX 0. Resolution uses string inequality, which is ordinal, so
            // texts that differ only in letter case are unequal.
            if (existingobject == null) return false;
                if (this._ID != existingobject._ID) return false;
                if (this._VideoWallID != existingobject._VideoWallID) return false;
                if (this._DeviceID != existingobject._DeviceID) return false;
                if (this._IsMaster != existingobject._IsMaster) return false;
                if (this._AxisX != existingobject._AxisX) return false;
                if (this._AxisY != existingobject._AxisY) return false;
                if (this._Resolution != existingobject._Resolution) return false;
                return true;
        }
     
        
        /// <summary>
        /// Populates the object from the passed datarow.
        /// </summary>
        /// <param name="row">System.Data.DataRow</param>    
        public override void ParseRow(System.Data.DataRow row)
        {
            // Each cast unboxes the object that GetRowValue returns, so that object must be null
            // or a boxed value of exactly the column's type; a boxed int for AxisX, for example,
            // would throw InvalidCastException. The values go through the setters, so
            // notifications are sent for each column.
            this._ID = (System.Nullable<System.Guid>)VideoWallTile.GetRowValue(row, "ID");
            this._VideoWallID = (System.Nullable<int>)VideoWallTile.GetRowValue(row, "VideoWallID");
            this._DeviceID = (System.Nullable<System.Guid>)VideoWallTile.GetRowValue(row, "DeviceID");
            this._IsMaster = (System.Nullable<bool>)VideoWallTile.GetRowValue(row, "IsMaster");
            this._AxisX = (System.Nullable<byte>)VideoWallTile.GetRowValue(row, "AxisX");
            this._AxisY = (System.Nullable<byte>)VideoWallTile.GetRowValue(row, "AxisY");
            this._Resolution = (string)VideoWallTile.GetRowValue(row, "Resolution");
        }
        
        /// <summary>
        /// Populates the object from an open SqlDataReader.
        /// </summary>
        /// <param name="reader">Open SqlDataReader</param>    
        public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            
            ((VideoWallTile)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
            ((VideoWallTile)item)._VideoWallID = (System.Nullable<int>)reader.GetField("VIDEOWALLID");
            ((VideoWallTile)item)._DeviceID = (System.Nullable<System.Guid>)reader.GetField("DEVICEID");
            ((VideoWallTile)item)._IsMaster = (System.Nullable<bool>)reader.GetField("ISMASTER");
            ((VideoWallTile)item)._AxisX = (System.Nullable<byte>)reader.GetField("AXISX");
            ((VideoWallTile)item)._AxisY = (System.Nullable<byte>)reader.GetField("AXISY");
            ((VideoWallTile)item)._Resolution = (string)reader.GetField("RESOLUTION");
        }

        /// <summary>
        /// populates a datarow with the data values from this object
        /// </summary>
        /// <returns>DataRow</returns>
        public override System.Data.DataRow ToRow(System.Data.DataRow row)
        {
            // BeforeToRow runs before any column is written and AfterToRow after all seven. The
            // row passed in is the same object that is returned, and its column names match the
            // names in the ColumnAttribute declarations.
            this.BeforeToRow(row);
            VideoWallTile.SetRowValue(row, "ID", this._ID);
            VideoWallTile.SetRowValue(row, "VideoWallID", this._VideoWallID);
            VideoWallTile.SetRowValue(row, "DeviceID", this._DeviceID);
            VideoWallTile.SetRowValue(row, "IsMaster", this._IsMaster);
            VideoWallTile.SetRowValue(row, "AxisX", this._AxisX);
            VideoWallTile.SetRowValue(row, "AxisY", this._AxisY);
            VideoWallTile.SetRowValue(row, "Resolution", this._Resolution);
            this.AfterToRow(row);
            return row;
        }
        
        /// <summary>
        /// Populates the object's parameter collection array.
        /// </summary>
        public override void BuildDataParams()
        {
             
             
            // Each call replaces DataParams with a new dictionary, so parameters built by an
            // earlier call are not in it. The seven keys match the names in DefaultInsertQuery,
            // DefaultUpdateSetQuery and UpdateDataParameters. SourceColumn ties each parameter to
            // the DataRow column of the same name that ToRow writes.
            this.DataParams = new PersistentLib.SqlParamDictionary();
            IDbDataParameter tmpdataparam;
            tmpdataparam = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            tmpdataparam.SourceColumn = "ID";
            this.DataParams.Add("@ID", tmpdataparam); 
            tmpdataparam = this.SqlFactory.CreateParam("@VideoWallID", SqlDbType.Int);
            tmpdataparam.SourceColumn = "VideoWallID";
            this.DataParams.Add("@VideoWallID", tmpdataparam); 
            tmpdataparam = this.SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            tmpdataparam.SourceColumn = "DeviceID";
            this.DataParams.Add("@DeviceID", tmpdataparam); 
            tmpdataparam = this.SqlFactory.CreateParam("@IsMaster", SqlDbType.Bit);
            tmpdataparam.SourceColumn = "IsMaster";
            this.DataParams.Add("@IsMaster", tmpdataparam); 
            tmpdataparam = this.SqlFactory.CreateParam("@AxisX", SqlDbType.TinyInt);
            tmpdataparam.SourceColumn = "AxisX";
            this.DataParams.Add("@AxisX", tmpdataparam); 
            tmpdataparam = this.SqlFactory.CreateParam("@AxisY", SqlDbType.TinyInt);
            tmpdataparam.SourceColumn = "AxisY";
            this.DataParams.Add("@AxisY", tmpdataparam); 
            tmpdataparam = this.SqlFactory.CreateParam("@Resolution", SqlDbType.NVarChar);
            tmpdataparam.SourceColumn = "Resolution";
            this.DataParams.Add("@Resolution", tmpdataparam); 
        }
        
        /// <summary>
        /// Sets the values of the parameter collection array elements with this object's property values.
        /// </summary>
        public override void UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist)
        {
            // Fills the passed list, which need not be this object's DataParams, using the same
            // seven keys that BuildDataParams adds and the current property values.
            VideoWallTile.SetParameterValue(paramlist, "@ID", this._ID);
            VideoWallTile.SetParameterValue(paramlist, "@VideoWallID", this._VideoWallID);
            VideoWallTile.SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
            VideoWallTile.SetParameterValue(paramlist, "@IsMaster", this._IsMaster);
            VideoWallTile.SetParameterValue(paramlist, "@AxisX", this._AxisX);
            VideoWallTile.SetParameterValue(paramlist, "@AxisY", this._AxisY);
            VideoWallTile.SetParameterValue(paramlist, "@Resolution", this._Resolution);
        }
        
        /// <summary>
        /// Copies the core data object's properties from an existing object of the same type.
        /// </summary>
        public virtual void Copy(VideoWallTile existingobject)
        {
            ((VideoWallTile)this).InitializeObject(existingobject);
            // The cast selects the Copy(IVideoWallTile) overload; without it the call would bind
            // to this method again and recurse without end. InitializeObject runs first, and then
            // the seven properties are copied through their setters.
            this.Copy((IVideoWallTile)existingobject);
        }
        
        /// <summary>
        /// Returns a typed copy of the object.
        /// </summary>
        public virtual VideoWallTile Copy()
        {
            // newobject.Copy(this) binds to Copy(VideoWallTile), so the new tile gets
            // InitializeObject from this one followed by the seven property values.
            VideoWallTile newobject = new VideoWallTile();
                newobject.Copy(this);
            return newobject;
        }
        
        
        
        
        /// <summary>
        /// The new() constraint lets a subclass of VideoWallTile be created and filled the same way
        /// as Copy(), and the result comes back already typed as T.
        /// </summary>
        public virtual T Copy<T>() where T : VideoWallTile, new()
        {
            T newobject = new T();
                ((VideoWallTile)newobject).Copy(this);
            return newobject;
        }
        
        System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            // Builds a new serializer for the VideoWallTile type on every call.
            return new System.Xml.Serialization.XmlSerializer(typeof(VideoWallTile));
        }
        
        
        /// <summary>
        /// Copies the core data object's properties from an existing object of the same type.
        /// </summary>
        /// <param name="existing">existing VideoWallTile</param>
        public override void CopyDataFrom(PersistentLib.PersistentObject existing)
        {
            // The argument is cast to IVideoWallTile. Null passes the cast, and Copy then returns
            // without changes, while an object that does not implement the interface throws
            // InvalidCastException.
            this.Copy((IVideoWallTile)(existing));
        }
        
        /// <summary>
        /// Returns a typed copy of the object.
        /// </summary>
        public override PersistentLib.PersistentObject GetCopy()
        {
            // InitializeObject(this) is called here, and newobject.Copy(this) binds to
            // Copy(VideoWallTile), which calls InitializeObject again before copying the seven
            // properties.
            VideoWallTile newobject = new VideoWallTile();         
            ((VideoWallTile)newobject).InitializeObject(this);
            newobject.Copy(this);
            return newobject;
        }
        
        /// <summary>
        /// Compares the properties of the passed object to the corresponding properties in this object.
        /// </summary>
        /// <param name="copy">existing VideoWallTile</param>
        /// <returns>true if equal</returns>
        public override bool IsEqual(PersistentLib.PersistentObject copy)
        {
            // Follows the same cast rules as CopyDataFrom: null makes IsEqual return false, and an
            // object that is not an IVideoWallTile throws InvalidCastException.
            return this.IsEqual((IVideoWallTile)(copy));
        }
        #endregion
        /// <summary>
        /// Columns and parameter names follow the Fields order, and the parameter names must match
        /// the keys that BuildDataParams adds. The field is static and not readonly, so all
        /// instances share it.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into VideoWallTile ( ID, VideoWallID, DeviceID, IsMaster, AxisX, AxisY, Resolution) Values ( @ID, @VideoWallID, @DeviceID, @IsMaster, @AxisX, @AxisY, @Resolution )";
        /// <summary>
        /// Sets all seven columns from parameters, ID included; the text carries no WHERE
        /// condition.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, VideoWallID = @VideoWallID, DeviceID = @DeviceID, IsMaster = @IsMaster, AxisX = @AxisX, AxisY = @AxisY, Resolution = @Resolution";
        
        #region Constructors
        /// <summary>
        /// All seven fields start as null until a setter, copy or parse fills them.
        /// </summary>
        public VideoWallTile()
        {   
        
        } 
        #endregion
    
    }

}
