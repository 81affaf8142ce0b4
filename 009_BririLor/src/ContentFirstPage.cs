/*
 * Maps a ContentFirstPage table row, made of three nullable Guid values, onto a PersistentTable
 * object. Values come in through ParseRow from a DataRow or through ReadReader from a reader
 * wrapper. They go out through ToRow, or through the SQL parameters that BuildDataParams creates
 * and UpdateDataParameters fills for the insert and update texts. UpdateDataParameters writes to
 * keys named exactly as BuildDataParams creates them, so the two must stay in step. The Copy,
 * GetCopy and IsEqual members duplicate or compare the three values, and the PersistentObject
 * overloads cast to IContentFirstPage before delegating.
 */
using System;
using System.Data;
using PersistentLib;
using System.Xml.Serialization;

namespace BririLor
{
    [TableAttribute("ContentFirstPage")]
    [Serializable()]
    public class ContentFirstPage : PersistentTable, IContentFirstPage
    {
        /// <summary>
        /// Shared by every instance. Each @ name here must match a key that BuildDataParams adds
        /// and UpdateDataParameters fills. The update text holds only the assignments, ID included.
        /// </summary>
        protected static string DefaultInsertQuery = @"Insert into ContentFirstPage ( ID, ContentID, PageID) Values ( @ID, @ContentID, @PageID )";
        protected static string DefaultUpdateSetQuery = @"ID = @ID, ContentID = @ContentID, PageID = @PageID";
        
        public enum Fields
        {
            _ID, _ContentID, _PageID
        }
        
        protected Guid? _p_id = null;
        protected Guid? _p_contentid = null;
        protected Guid? _p_pageid = null;
        
        /// <summary>
        /// The column name, parameter name and SqlDbType in these attributes repeat the literals
        /// used in ParseRow, ToRow and BuildDataParams, so a renamed column has to be changed in
        /// all of them.
        /// </summary>
        [ColumnAttribute("ID", typeof(Guid?), false)]
        [ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual Guid? _ID
        {
            get { return this._p_id; }
            set { SendPropertyChanging("_ID", value); this._p_id = value; SendPropertyChanged("_ID"); }
        }
        
        [ColumnAttribute("ContentID", typeof(Guid?), false)]
        [ParameterAttribute("@ContentID", SqlDbType.UniqueIdentifier, "ContentID")]
        public virtual Guid? _ContentID
        {
            get { return this._p_contentid; }
            set { SendPropertyChanging("_ContentID", value); this._p_contentid = value; SendPropertyChanged("_ContentID"); }
        }
        
        [ColumnAttribute("PageID", typeof(Guid?), false)]
        [ParameterAttribute("@PageID", SqlDbType.UniqueIdentifier, "PageID")]
        public virtual Guid? _PageID
        {
            get { return this._p_pageid; }
            set { SendPropertyChanging("_PageID", value); this._p_pageid = value; SendPropertyChanged("_PageID"); }
        }
        
        public override string PhysicalTableName { get { return @"ContentFirstPage"; } }
        public override string InsertCommandText { get { return DefaultInsertQuery; } }
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
        
        /// <summary>
        /// Writes backing fields directly and skips the notification calls the setters make; a null
        /// source leaves this unchanged.
        /// </summary>
        protected virtual void InternalCopy(ContentFirstPage existingobject)
        {
            if (ReferenceEquals(existingobject, null))
                return;
            this._p_id = existingobject._p_id;
            this._p_contentid = existingobject._p_contentid;
            this._p_pageid = existingobject._p_pageid;
        }
        
        public virtual void Copy(IContentFirstPage existingobject)
        {
            if (existingobject == null)
                return;
            this._ID = existingobject._ID;
            this._ContentID = existingobject._ContentID;
            this._PageID = existingobject._PageID;
        }
        
        /// <summary>
        /// Lifted Guid? comparison: two nulls count as equal, but a null against a value does not.
        /// </summary>
        public virtual bool IsEqual(IContentFirstPage existingobject)
        {
            if (existingobject == null)
                return false;
            if (this._ID != existingobject._ID)
                return false;
            if (this._ContentID != existingobject._ContentID)
                return false;
            if (this._PageID != existingobject._PageID)
                return false;
            return true;
        }
        
        /// <summary>
        /// Each cast unboxes what GetRowValue returns, so a column must yield a boxed Guid or null,
        /// and any other type throws InvalidCastException. Assigning through the properties sends
        /// change notifications for each field.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            _ID = (Guid?)PersistentObject.GetRowValue(row, "ID");
            _ContentID = (Guid?)PersistentObject.GetRowValue(row, "ContentID");
            _PageID = (Guid?)PersistentObject.GetRowValue(row, "PageID");
        }
        
        /// <summary>
        /// Fills the passed item rather than this object and casts it to ContentFirstPage, so
        /// another item type throws. Field names are looked up here in upper case.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((ContentFirstPage)item)._ID = (Guid?)reader.GetField("ID");
            ((ContentFirstPage)item)._ContentID = (Guid?)reader.GetField("CONTENTID");
            ((ContentFirstPage)item)._PageID = (Guid?)reader.GetField("PAGEID");
        }
        
        /// <summary>
        /// BeforeToRow and AfterToRow wrap the three writes, and the same row that was passed in is
        /// returned.
        /// </summary>
        public override DataRow ToRow(DataRow row)
        {
            BeforeToRow(row);
            PersistentObject.SetRowValue(row, "ID", this._ID);
            PersistentObject.SetRowValue(row, "ContentID", this._ContentID);
            PersistentObject.SetRowValue(row, "PageID", this._PageID);
            AfterToRow(row);
            return row;
        }
        
        /// <summary>
        /// Replaces DataParams with a fresh dictionary on every call. The locals named like the
        /// properties hide them inside this method and hold parameter objects, not values.
        /// SourceColumn ties each parameter to its DataRow column.
        /// </summary>
        public override void BuildDataParams()
        {
            this.DataParams = new SqlParamDictionary();
            var _ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            _ID.SourceColumn = @"ID";
            DataParams.Add("@ID", _ID);
            var _ContentID = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
            _ContentID.SourceColumn = @"ContentID";
            DataParams.Add("@ContentID", _ContentID);
            var _PageID = SqlFactory.CreateParam("@PageID", SqlDbType.UniqueIdentifier);
            _PageID.SourceColumn = @"PageID";
            DataParams.Add("@PageID", _PageID);
        }
        
        /// <summary>
        /// Casting to object boxes a null Guid? into a null reference; the keys must match those
        /// added by BuildDataParams.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", (object)_ID);
            PersistentObject.SetParameterValue(paramlist, "@ContentID", (object)_ContentID);
            PersistentObject.SetParameterValue(paramlist, "@PageID", (object)_PageID);
        }
        
        /// <summary>
        /// InitializeObject runs before the three values are copied through the setters.
        /// </summary>
        public virtual void Copy(ContentFirstPage existingobject)
        {
            this.InitializeObject(existingobject);
            Copy((IContentFirstPage)existingobject);
        }
        
        /// <summary>
        /// __result.Copy(this) binds to the ContentFirstPage overload, the most specific match, so
        /// the new object is initialized from this and then given the three values.
        /// </summary>
        public virtual ContentFirstPage Copy()
        {
            var __result = new ContentFirstPage();
            __result.Copy(this);
            return __result;
        }
        
        /// <summary>
        /// Same as Copy() but creates a derived type T; only the three values declared here are
        /// copied by this class's Copy.
        /// </summary>
        public virtual T Copy<T>() where T: ContentFirstPage, new()
        {
            var __result = new T();
            __result.Copy(this);
            return __result;
        }
        
        /// <summary>
        /// Creates a new serializer for this type on each call.
        /// </summary>
        XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(ContentFirstPage));
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException for an object without IContentFirstPage.
        /// Null passes through the cast, and Copy then leaves this unchanged.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            this.Copy((IContentFirstPage)existing);
        }

        /// <summary>
        /// result.Copy(this) selects the ContentFirstPage overload, which itself calls
        /// InitializeObject before copying the values.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            var result = new ContentFirstPage();
            result.InitializeObject(this);
            result.Copy(this);
            return result;
        }

        /// <summary>
        /// A null copy casts to null and yields false; a type without IContentFirstPage throws
        /// InvalidCastException.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return this.IsEqual((IContentFirstPage)copy);
        }
    }
}
