/*
 * TagTextFieldStyle_Ex holds the font color, size and weight of one text field on a tag template,
 * loaded from the TagTextFieldStyle table through the same finder, reader and pk pattern as the
 * other _Ex classes, and adds properties for data binding. The referenced TagTextField_Ex is
 * loaded lazily through _MyTextField, and its _Code picks per-field defaults for display text,
 * alignment and maximum font size. Setters of _SelectedWeight, _MyFontSize and _MyFontColor write
 * through to the persisted columns and then raise a change on _MyTagTemplate for the matching
 * field, so both _MyTextField and _MyTagTemplate must be available before those members are used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PersistentLib;

namespace BririLor
{
    [Serializable]
    public class TagTextFieldStyle_Ex : TagTextFieldStyle
    {
        protected TagTextField_Ex _p_MyTextField;

        /// <summary>
        /// Starts true, so a new object does not query; the _TagTextFieldID setter and assigning
        /// null to _MyTextField set it false, which lets the getter load the field once.
        /// </summary>
        private bool _MyTextFieldResolved = true;

        private TagTemplate_Ex _p_MyTagTemplate;

        private string _p_MyText,_p_Alignment;

        private System.Collections.ObjectModel.ObservableCollection<string> _p_Weights;

        private string _p_SelectedWeight;

        /// <summary>
        /// Keeps the last size, starting at 0, for reads while _FontSize has no value.
        /// </summary>
        private int _p_MyFontSize;

        private string _p_MyFontColor;

	    /// <summary>
	    /// 0 means the maximum has not been chosen yet; see _FontSizeMaximum.
	    /// </summary>
	    private int _p_FontSizeMaximum;

        private int _p_FontSizeMinimum;

        [XmlIgnore]
        [JsonIgnore]
        public virtual TagTextField_Ex _MyTextField
        {
            // Returns null without a query when there is no _TagTextFieldID. The database is
            // queried only when the field is unresolved and a SqlFactory is set; the flag is then
            // set true even if Find returned null, so a missing row is not looked up again until
            // the ID changes.
            get
            {
                if ((_TagTextFieldID == null))
                {
                    return null;
                }
                else
                {
                    if (((!_MyTextFieldResolved) && (SqlFactory != null)))
                    {
                        _p_MyTextField = TagTextField_Ex.Find(SqlFactory, _TagTextFieldID.Value);
                        _MyTextFieldResolved = true;
                        SendPropertyResolved("_MyTextField");
                    }

                    return _p_MyTextField;
                }
            }

            set
            {
                // Only a different reference changes anything; assigning null marks the field
                // unresolved so the next read reloads it from _TagTextFieldID, while a non-null
                // value is taken as already loaded.
                if ((value != _p_MyTextField))
                {
                    SendPropertyChanging("_MyTextField");
                    if ((value == null))
                    {
                        _MyTextFieldResolved = false;
                    }
                    else
                    {
                        _MyTextFieldResolved = true;
                    }

                    _p_MyTextField = value;
                    SendPropertyChanged("_MyTextField");
                }
            }
        }

        [ColumnAttribute("TagTextFieldID", typeof(Nullable<Guid>), false)]
        [ParameterAttribute("@TagTextFieldID", SqlDbType.UniqueIdentifier, "TagTextFieldID")]
        public override Nullable<Guid> _TagTextFieldID
        {
            get
            {
                return base._TagTextFieldID;
            }

            set
            {
                // On a real change the flag is cleared here because the _MyTextField = null below
                // does nothing when the cache is already null; together they make the next read of
                // _MyTextField fetch the field for the new ID.
                if ((base._TagTextFieldID != value))
                {
                    _MyTextFieldResolved = false;
                    base._TagTextFieldID = value;
                    _MyTextField = null;
                    SendPropertyChanged("_MyTextField");
                }
            }
        }

        public override object RowID { get { return _ID; } }

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        public static new List<TagTextFieldStyle_Ex> FindAll(ISqlFactory sf)
        {
            TagTextFieldStyle_Ex item = new TagTextFieldStyle_Ex();
            item.SqlFactory = sf;
            List<TagTextFieldStyle_Ex> results = item.SelectList<TagTextFieldStyle_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
            return results;
        }

        /// <summary>
        /// Columns by position: 0 ID, 1 TagTemplateID, 2 TagTextFieldID, 3 FontColor, 4 FontSize, 5
        /// Weight. Assigning _TagTextFieldID goes through the overriding setter, so loading a row
        /// clears any cached text field and defers its lookup to the first read.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            (item as TagTextFieldStyle_Ex)._ID = (Nullable<Guid>)PersistentObject.GetRowValue(row, 0);
            (item as TagTextFieldStyle_Ex)._TagTemplateID = (Nullable<Guid>)PersistentObject.GetRowValue(row, 1);
            (item as TagTextFieldStyle_Ex)._TagTextFieldID = (Nullable<Guid>)PersistentObject.GetRowValue(row, 2);
            (item as TagTextFieldStyle_Ex)._FontColor = (String)PersistentObject.GetRowValue(row, 3);
            (item as TagTextFieldStyle_Ex)._FontSize = (Nullable<Int32>)PersistentObject.GetRowValue(row, 4);
            (item as TagTextFieldStyle_Ex)._Weight = (String)PersistentObject.GetRowValue(row, 5);
        }

        /// <summary>
        /// Same positions as ParseRow_ALL, read from a live reader; this is the mapper every finder
        /// in this class passes to the base.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            (item as TagTextFieldStyle_Ex)._ID = (Nullable<Guid>)reader.GetField(0);
            (item as TagTextFieldStyle_Ex)._TagTemplateID = (Nullable<Guid>)reader.GetField(1);
            (item as TagTextFieldStyle_Ex)._TagTextFieldID = (Nullable<Guid>)reader.GetField(2);
            (item as TagTextFieldStyle_Ex)._FontColor = (String)reader.GetField(3);
            (item as TagTextFieldStyle_Ex)._FontSize = (Nullable<Int32>)reader.GetField(4);
            (item as TagTextFieldStyle_Ex)._Weight = (String)reader.GetField(5);
        }

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        public static TagTextFieldStyle_Ex Find(ISqlFactory sf, System.Guid id)
        {
            TagTextFieldStyle_Ex item = new TagTextFieldStyle_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            TagTextFieldStyle_Ex tagTextFieldStyle_Ex = item.SelectSingleRow<TagTextFieldStyle_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
            return tagTextFieldStyle_Ex;
        }

        public virtual void UpdateParams__TagTemplateID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@TagTemplateID", _TagTemplateID);
        }

        /// <summary>
        /// Returns every style row for one template. The loaded styles have _TagTemplateID set but
        /// not _MyTagTemplate, which callers must assign before using the setters that call
        /// NotifyMyTemplate.
        /// </summary>
        public static List<TagTextFieldStyle_Ex> FindByTagTemplate(ISqlFactory sf, System.Guid tagtemplateid)
        {
            TagTextFieldStyle_Ex item = new TagTextFieldStyle_Ex();
            item.SqlFactory = sf;
            item._TagTemplateID = tagtemplateid;
            List<TagTextFieldStyle_Ex> results = item.SelectList<TagTextFieldStyle_Ex>(SelectBy_TagTemplateID, item.BuildParams__TagTemplateID, ReadReader_ALL);
            return results;
        }

        public virtual List<System.Data.IDbDataParameter> BuildParams_()
        {
            List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
            return paramlist;
        }

        public virtual List<System.Data.IDbDataParameter> BuildParams__ID()
        {
            List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
            System.Data.IDbDataParameter paramID = this.SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(paramID, _ID);
            paramlist.Add(paramID);
            return paramlist;
        }

        public virtual List<System.Data.IDbDataParameter> BuildParams__TagTemplateID()
        {
            List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
            System.Data.IDbDataParameter paramID = this.SqlFactory.CreateParam("@TagTemplateID", System.Data.SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(paramID, _TagTemplateID);
            paramlist.Add(paramID);
            return paramlist;
        }

        /// <summary>
        /// Events with no subscribers are skipped, and an exception from the base Update stops
        /// On_Updated from firing.
        /// </summary>
        public override int Update()
        {
            if ((On_Updating != null))
            {
                this.On_Updating();
            }

            int rowsaffected = base.Update(null, pk);
            if ((On_Updated != null))
            {
                this.On_Updated();
            }

            return rowsaffected;
        }

        /// <summary>
        /// Same before/after event pattern as Update, deleting the row matched by pk.
        /// </summary>
        public override int Delete()
        {
            if ((On_Deleting != null))
            {
                this.On_Deleting();
            }

            int rowsaffected = base.Delete(pk);
            if ((On_Deleted != null))
            {
                this.On_Deleted();
            }

            return rowsaffected;
        }

        public event UpdateNotification On_Updating;

        public event UpdateNotification On_Updated;

        public event UpdateNotification On_Deleting;

        public event UpdateNotification On_Deleted;

        /// <summary>
        /// A plain reference that is neither persisted nor loaded from _TagTemplateID; it stays
        /// null until assigned.
        /// </summary>
        [XmlIgnore]
        public TagTemplate_Ex _MyTagTemplate
        {
            get
            {
                return _p_MyTagTemplate;
            }

            set
            {
                _p_MyTagTemplate = value;
                SendPropertyChanged("_MyTagTemplate");
            }
        }

        /// <summary>
        /// For MyDevice, Name, Description and Price the getter overwrites the cache with fixed
        /// text on every read, so a value given to the setter does not survive the next read; for
        /// Price it always returns "100". For Subtitle it copies the template's _MySubtitle only
        /// while nothing is cached and the template has a _Subtitle, so a set value sticks. Other
        /// codes, or a null _Code, return whatever was last set.
        /// </summary>
        [XmlIgnore]
        public string _MyText
        {
            get
            {
                switch (_MyTextField._Code)
                {
                    case (int)TagEnums.TextFields.MyDevice:
                        _p_MyText = "My device";
                        break;

                    case (int)TagEnums.TextFields.Subtitle:
                        if (_MyTagTemplate != null && _MyTagTemplate._Subtitle != null && _p_MyText == null)
                            _p_MyText = _MyTagTemplate._MySubtitle;
                        break;

                    case (int)TagEnums.TextFields.Name:
                        _p_MyText = "Name";
                        break;

                    case (int)TagEnums.TextFields.Description:
                        _p_MyText = "Description";
                        break;

                    case (int)TagEnums.TextFields.Price:
                        _p_MyText = "100";
                        break;
                }
                return _p_MyText;
            }

            set
            {
                _p_MyText = value;
                SendPropertyChanged("_MyText");
            }
        }

        [XmlIgnore]
        public string _Alignment
        {
            // Same pattern as _MyText: the five known codes always return their fixed alignment,
            // Center for MyDevice, Subtitle and Price and Left for Name and Description, and only
            // other codes return the value last set.
            get
            {
                switch (_MyTextField._Code)
                {
                    case (int)TagEnums.TextFields.MyDevice:
                        _p_Alignment = "Center";
                        break;

                    case (int)TagEnums.TextFields.Subtitle:
                        _p_Alignment = "Center";
                        break;

                    case (int)TagEnums.TextFields.Name:
                        _p_Alignment = "Left";
                        break;

                    case (int)TagEnums.TextFields.Description:
                        _p_Alignment = "Left";
                        break;

                    case (int)TagEnums.TextFields.Price:
                        _p_Alignment = "Center";
                        break;
                }
                return _p_Alignment;
            }

            set
            {
                _p_Alignment = value;
                SendPropertyChanged("_Alignment");
            }
        }

        [XmlIgnore]
        public System.Collections.ObjectModel.ObservableCollection<string> _Weights
        {
            // Built on first read with the two choices "bold" and "normal"; a collection given to
            // the setter replaces them.
            get
            {
                if (_p_Weights == null)
                {
                    _p_Weights = new System.Collections.ObjectModel.ObservableCollection<string>();
                    _p_Weights.Add("bold");
                    _p_Weights.Add("normal");
                }
                return _p_Weights;
            }

            set
            {
                _p_Weights = value;
                SendPropertyChanged("_Weights");
            }
        }

        [XmlIgnore]
        public string _SelectedWeight
        {
            // Seeded once from the persisted _Weight; while _Weight is null the field stays null
            // and the seed is tried again on the next read.
            get
            {
                if (_p_SelectedWeight == null)
                {
                    _p_SelectedWeight = _Weight;
                }
                return _p_SelectedWeight;
            }

            // Writes through to _Weight so the choice is kept on the row, then tells the template
            // to refresh the matching field.
            set
            {
                _p_SelectedWeight = value;
                _Weight = _p_SelectedWeight;
                SendPropertyChanged("_SelectedWeight");
                NotifyMyTemplate();
            }
        }

        [XmlIgnore]
        public int _MyFontSize
        {
            // The persisted _FontSize wins whenever it has a value; otherwise the last cached size
            // is returned, 0 on a new object.
            get
            {
                if (_FontSize.HasValue)
                {
                    _p_MyFontSize = _FontSize.Value;
                }
                return _p_MyFontSize;
            }

            set
            {
                _p_MyFontSize = value;
                _FontSize = _p_MyFontSize;
                SendPropertyChanged("_MyFontSize");
                NotifyMyTemplate();
            }
        }

        [XmlIgnore]
        public string _MyFontColor
        {
            // Copied from _FontColor only while the cache is empty, so a later change made
            // straight to _FontColor is not seen here; the setter keeps both in step.
            get
            {
                if (_FontColor != null && _p_MyFontColor == null)
                {
                    _p_MyFontColor = _FontColor;
                }
                return _p_MyFontColor;
            }

            set
            {
                _p_MyFontColor = value;
                _FontColor = _p_MyFontColor;
                SendPropertyChanged("_MyFontColor");
                NotifyMyTemplate();
            }
        }

        /// <summary>
        /// Maps the text field's code to the template property that shows it, e.g. Subtitle raises
        /// _SubtitleField on the template. For the five known codes _MyTagTemplate must not be
        /// null; other codes raise nothing.
        /// </summary>
        void NotifyMyTemplate()
        {
            switch (_MyTextField._Code)
            {
                case (int)TagEnums.TextFields.MyDevice:
                    _MyTagTemplate.SendPropertyChanged("_TitleField");
                    break;

                case (int)TagEnums.TextFields.Subtitle:
                    _MyTagTemplate.SendPropertyChanged("_SubtitleField");
                    break;

                case (int)TagEnums.TextFields.Name:
                    _MyTagTemplate.SendPropertyChanged("_DetailNameField");
                    break;

                case (int)TagEnums.TextFields.Description:
                    _MyTagTemplate.SendPropertyChanged("_DetailDescField");
                    break;

                case (int)TagEnums.TextFields.Price:
                    _MyTagTemplate.SendPropertyChanged("_PriceField");
                    break;
            }
        }

        /// <summary>
        /// Chosen from the field code on the first read while the cache is 0, e.g. Price gives 140
        /// and Subtitle 41. An unknown code leaves 0, so the switch runs again on each read, and
        /// setting 0 brings back the default.
        /// </summary>
        [XmlIgnore]
        public int _FontSizeMaximum
        {
            get
            {
                if (_p_FontSizeMaximum == 0)
                {
                    switch (_MyTextField._Code)
                    {
                        case (int)TagEnums.TextFields.MyDevice:
                            _p_FontSizeMaximum = 101;
                            break;

                        case (int)TagEnums.TextFields.Subtitle:
                            _p_FontSizeMaximum = 41;
                            break;

                        case (int)TagEnums.TextFields.Name:
                            _p_FontSizeMaximum = 100;
                            break;

                        case (int)TagEnums.TextFields.Description:
                            _p_FontSizeMaximum = 100;
                            break;

                        case (int)TagEnums.TextFields.Price:
                            _p_FontSizeMaximum = 140;
                            break;
                    }
                }
                return _p_FontSizeMaximum;
            }

            set
            {
                _p_FontSizeMaximum = value;
                SendPropertyChanged("_FontSizeMaximum");
            }
        }

        [XmlIgnore]
        public int _FontSizeMinimum
        {
            // 0 counts as unset, so a new object or a set value of 0 reads as 10.
            get
            {
                if (_p_FontSizeMinimum == 0)
                    _p_FontSizeMinimum = 10;

                return _p_FontSizeMinimum;
            }

            set
            {
                _p_FontSizeMinimum = value;
                SendPropertyChanged("_FontSizeMinimum");
            }
        }

        /// <summary>
        /// Column order here must match the positions in ReadReader_ALL.
        /// </summary>
        private static string SelectAll = "Select TagTextFieldStyle.ID, TagTextFieldStyle.TagTemplateID, TagTextFieldStyle.TagTextFieldID, TagTextFieldStyle.FontColor, TagTextFieldStyle.FontSize, TagTextFieldStyle.Weight from TagTextFieldStyle ";

        private static string SelectBy_ID = "Select TagTextFieldStyle.ID, TagTextFieldStyle.TagTemplateID, TagTextFieldStyle.TagTextFieldID, TagTextFieldStyle.FontColor, TagTextFieldStyle.FontSize, TagTextFieldStyle.Weight from TagTextFieldStyle where ID = @ID ";

        /// <summary>
        /// Uses *, so the reader's positions depend on the table's own column order.
        /// </summary>
        private static string SelectBy_TagTemplateID = "Select * from TagTextFieldStyle Where TagTemplateID=@TagTemplateID";

        private static string pk = "ID = @ID ";

    }
}
