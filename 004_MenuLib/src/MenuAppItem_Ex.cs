/*
 * Loads one menu item's stored rows from the database, keeps them for editing in the selected
 * language, and writes the changes back. LoadDataAsync queries the item's data rows and its child
 * price and extra-detail rows on a background task. It then assigns _SelectedLanguage last, and
 * that setter points the name, description, price and extra-detail fields at the matching
 * per-language rows, making any that are missing. SaveData gathers every row and writes each
 * changed one, while the delete and reorder methods write at once. Each database write also
 * refreshes the menu's last-change timestamp when a menu is attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using PersistentLib;
using BririLor;

namespace MenuLib
{
    /// <summary>
    /// One row of MenuAppItem: a menu item (MENU_ITEM), or a price (ITEM_PRICE) or an extra detail
    /// (ITEM_EXTRA_DETAIL) whose _ParentID is the item. The texts, the image and the related item
    /// are PmAppData rows of the menu (AppContentID) and of this row (AppObjectID); a text in a
    /// language carries the language's ID in _Name.
    /// </summary>
    [Serializable()]
    public class MenuAppItem_Ex : MenuAppItem
    {
        /// <summary>
        /// Type strings compared by value with ==: ITEM_PRICE and ITEM_EXTRA_DETAIL mark child
        /// MenuAppItem rows, and the remaining ones mark PmAppData rows; the item image type comes
        /// from MenuApp_Ex.DataObjectType.
        /// </summary>
        public class DataObjectType
        {
            public static string MENU_ITEM = "MENU_ITEM";
            public static string ITEM_PRICE = "ITEM_PRICE";
            public static string ITEM_EXTRA_DETAIL = "ITEM_EXTRA_DETAIL";
            public static string ITEM_EXTRA_DETAIL_ICON = "ITEM_EXTRA_DETAIL_ICON";
            public static string ITEM_NAME = "ITEM_NAME";
            public static string ITEM_DESC = "ITEM_DESC";
            public static string ITEM_REL_ITEM = "ITEM_REL_ITEM";
            public static string PRICE_TITLE = "PRICE_TITLE";
            public static string PRICE_DESC = "PRICE_DESC";
            public static string PRICE_VALUE = "PRICE_VALUE";
            public static string EXTRA_DETAIL_DESC = "EXTRA_DETAIL_DESC";
        }

        /// <summary>
        /// The menu that lists this item; its languages and items feed the language and the
        /// related item.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MenuApp_Ex _MyMenuApp { get; set; }

        /// <summary>
        /// The data rows of an item, other than its image; null until the item is loaded.
        /// </summary>
        private List<PmAppData_Ex> itemData;
        /// <summary>
        /// The data rows of a price.
        /// </summary>
        public List<PmAppData_Ex> priceData;
        /// <summary>
        /// The data rows of an extra detail, other than its icon.
        /// </summary>
        public List<PmAppData_Ex> extraDetailData;

        #region load

        /// <summary>
        /// Loads the item's data, prices and extra details, each list in _OrderNo order, then sets
        /// the fields of the selected language. Without revert an item already loaded keeps its
        /// edits.
        /// </summary>
        public async void LoadDataAsync(bool revert)
        {
            // itemData is assigned only after the background query returns, so this check treats
            // an item as loaded once its result has been applied, even an empty result from a
            // failed query.
            if (!revert && itemData != null) return;

            // The queries run on a thread-pool task; the code after the await then sets bindable
            // properties, and await resumes on the calling context when there is one.
            Task<LoadDataResult> StartTask = Task<LoadDataResult>.Factory.StartNew(() =>
            {
                LoadDataResult result = new LoadDataResult();
                try
                {
                    // These are the item's own rows, still including its image row, which is split
                    // off after the await.
                    result._data = PmAppData_Ex.FindByAppPacketObject(SqlFactory, _MenuAppID.Value, _ID.Value);
                    // Prices and extra details both come back here as rows whose ParentID is this
                    // item; they are told apart by _Type below.
                    List<MenuAppItem_Ex> children = FindByParent(SqlFactory, _ID.Value);
                    foreach (MenuAppItem_Ex child in children)
                    {
                        List<PmAppData_Ex> data = PmAppData_Ex.FindByAppPacketObject(SqlFactory, _MenuAppID.Value, child._ID.Value);
                        // _NewValue is the edit buffer, and SaveField writes it into _Value;
                        // copying it here makes each loaded row start out unchanged.
                        foreach (PmAppData_Ex d in data)
                            d._NewValue = d._Value;
                        // Every child that is not a price is given extra-detail data, but only
                        // children typed ITEM_EXTRA_DETAIL are listed in the result further down.
                        if (child._Type == DataObjectType.ITEM_PRICE)
                        {
                            child.priceData = data;
                        }
                        else
                        {
                            // The icon is kept out of extraDetailData. A missing icon gets a new,
                            // unsaved file row, which SaveData and DeleteExtraDetail reach through
                            // _ExtraDetailIcon.
                            child._ExtraDetailIcon = data.Find(i => i._Type == DataObjectType.ITEM_EXTRA_DETAIL_ICON) ?? NewFileField(child._MenuAppID, child._ID, DataObjectType.ITEM_EXTRA_DETAIL_ICON);
                            child.extraDetailData = data.FindAll(i => i._Type != DataObjectType.ITEM_EXTRA_DETAIL_ICON);
                        }
                    }
                    // The lists are sorted by _OrderNo with the default comparer for int?, which
                    // puts rows with a null order first.
                    result._prices = children.FindAll(i => i._Type == DataObjectType.ITEM_PRICE).OrderBy(i => i._OrderNo).ToList();
                    result._extraDetails = children.FindAll(i => i._Type == DataObjectType.ITEM_EXTRA_DETAIL).OrderBy(i => i._OrderNo).ToList();
                    return result;
                }
                catch
                {
                    // Any exception in the queries leaves the item with empty lists instead of
                    // failing the load.
                    result._data = new List<PmAppData_Ex>();
                    result._prices = new List<MenuAppItem_Ex>();
                    result._extraDetails = new List<MenuAppItem_Ex>();
                    return result;
                }
            });

            // Set after the task has started and cleared in finally, so it drops back to false
            // even if applying the result throws.
            _Working = true;
            try
            {
                LoadDataResult result = await StartTask;

                foreach (PmAppData_Ex d in result._data)
                    d._NewValue = d._Value;
                // When no image row exists, a new file row stands in so the image can be dropped
                // and then saved; it is not part of itemData, and SaveData adds it separately.
                _ImageFile = result._data.Find(i => i._Type == MenuApp_Ex.DataObjectType.ITEM_IMAGE) ?? NewFileField(_MenuAppID, _ID, MenuApp_Ex.DataObjectType.ITEM_IMAGE);
                // itemData takes every non-image row, and FindField later adds any missing text
                // rows to this same list.
                itemData = result._data.FindAll(i => i._Type != MenuApp_Ex.DataObjectType.ITEM_IMAGE);

                // A null language makes this one row shared by all languages; if none is stored,
                // FindField adds an empty new row to itemData.
                _RelItemField = FindField(itemData, _MenuAppID, _ID, DataObjectType.ITEM_REL_ITEM, null);
                Guid relItemID;
                // TryParse fails on a null or empty _Value, so an item with no stored related
                // item, or with no menu items to look in, gets no selection.
                if (_MyMenuApp != null && _MyMenuApp._MyMenuItems != null && Guid.TryParse(_RelItemField._Value, out relItemID))
                    _SelectedRelItem = _MyMenuApp._MyMenuItems.FirstOrDefault(i => i._ID == relItemID);
                else
                    _SelectedRelItem = null;

                // New collections are built from the sorted lists, so later reordering in the view
                // changes only these collections until MovePriceItem or MoveExtraDetailItem writes
                // the new order.
                _MyPrices = new ObservableCollection<MenuAppItem_Ex>(result._prices);
                _MyExtraDetails = new ObservableCollection<MenuAppItem_Ex>(result._extraDetails);

                // The language shown stays the same on a reload; the first time it is the default
                // one of the menu.
                MenuAppLang_Ex language = null;
                // Example: on a reload with a language already shown, that language is kept if the
                // menu still has it. Otherwise the default language is used, then the first one,
                // and with no languages the result is null.
                if (_MyMenuApp != null && _MyMenuApp._MyLanguages != null)
                {
                    if (_SelectedLanguage != null)
                        language = _MyMenuApp._MyLanguages.FirstOrDefault(i => i._LanguageID == _SelectedLanguage._LanguageID);
                    if (language == null)
                        language = _MyMenuApp._MyLanguages.FirstOrDefault(i => i._IsDefaultVal) ?? _MyMenuApp._MyLanguages.FirstOrDefault();
                }
                // Assigned last because the setter needs itemData, _MyPrices and _MyExtraDetails
                // already filled in to point the fields at the right rows.
                _SelectedLanguage = language;
            }
            finally
            {
                _Working = false;
            }
        }

        /// <summary>
        /// Carries the three query results out of the background task so they can be assigned after
        /// the await.
        /// </summary>
        public class LoadDataResult
        {
            public List<PmAppData_Ex> _data;
            public List<MenuAppItem_Ex> _prices;
            public List<MenuAppItem_Ex> _extraDetails;
        }

        /// <summary>
        /// The row of the given type (and language, for a text) from the list; a missing one is
        /// made, flagged new, and added to the list, so edits in each language are kept until
        /// saved.
        /// </summary>
        private static PmAppData_Ex FindField(List<PmAppData_Ex> data, Guid? menuAppID, Guid? objectID, string type, string languageID)
        {
            // Matches on _Name as well, so a language-free row is looked up with null and only
            // matches rows whose _Name is null. Switching to another language and back returns the
            // same row object, so the earlier edit is still there.
            PmAppData_Ex field = data.Find(i => i._Type == type && i._Name == languageID);
            if (field == null)
            {
                // The new row has no _Value and is unchanged, so SaveField writes it only after an
                // edit sets _HasChanged.
                field = new PmAppData_Ex();
                field._ID = Guid.NewGuid();
                field._AppContentID = menuAppID;
                field._Type = type;
                field._AppObjectID = objectID;
                field._IsFile = false;
                field._Name = languageID;
                field._No = null;
                field._IsPacketMedia = false;
                field._IsNew = true;
                field._HasChanged = false;
                data.Add(field);
            }
            return field;
        }

        /// <summary>
        /// Unlike FindField, this row goes into no list and gets no _Name; the caller keeps it in
        /// its own property.
        /// </summary>
        private static PmAppData_Ex NewFileField(Guid? menuAppID, Guid? objectID, string type)
        {
            PmAppData_Ex field = new PmAppData_Ex();
            field._ID = Guid.NewGuid();
            field._AppContentID = menuAppID;
            field._Type = type;
            field._AppObjectID = objectID;
            field._IsFile = true;
            field._No = null;
            field._IsPacketMedia = false;
            field._IsNew = true;
            field._HasChanged = false;
            return field;
        }

        #endregion

        #region language

        private MenuAppLang_Ex _p_SelectedLanguage;
        /// <summary>
        /// The language whose texts the item's fields show; with none, the text fields are null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MenuAppLang_Ex _SelectedLanguage
        {
            get { return _p_SelectedLanguage; }
            set
            {
                _p_SelectedLanguage = value;
                SendPropertyChanged("_SelectedLanguage");
                // Before the first load only the choice is stored; the load assigns the language
                // again once itemData exists, and that call sets the fields.
                if (itemData != null)
                {
                    if (value != null)
                    {
                        // Rows are keyed by the language ID's string form in _Name, so this form
                        // has to match what earlier saves stored.
                        _NameField = FindField(itemData, _MenuAppID, _ID, DataObjectType.ITEM_NAME, value._LanguageID.ToString());
                        _DescField = FindField(itemData, _MenuAppID, _ID, DataObjectType.ITEM_DESC, value._LanguageID.ToString());
                    }
                    else
                    {
                        _NameField = null;
                        _DescField = null;
                    }
                    // Each price and extra detail is pointed at its rows for the new language as
                    // well, so the whole item switches together.
                    foreach (MenuAppItem_Ex price in _MyPrices)
                        SetSelectedLanguagePriceFields(price);
                    foreach (MenuAppItem_Ex extraDetail in _MyExtraDetails)
                        SetSelectedLanguageExtraDetailFields(extraDetail);
                }
            }
        }

        /// <summary>
        /// Title and description follow the selected language; the price value is one for all
        /// languages.
        /// </summary>
        public void SetSelectedLanguagePriceFields(MenuAppItem_Ex price)
        {
            // Uses this item's language and _MenuAppID but sets the fields on the given price, so
            // it must be called on the parent item; rows that are made are added to the price's
            // priceData.
            if (_SelectedLanguage != null)
            {
                price._PriceTitleField = FindField(price.priceData, _MenuAppID, price._ID, DataObjectType.PRICE_TITLE, _SelectedLanguage._LanguageID.ToString());
                price._PriceDescField = FindField(price.priceData, _MenuAppID, price._ID, DataObjectType.PRICE_DESC, _SelectedLanguage._LanguageID.ToString());
            }
            else
            {
                price._PriceTitleField = null;
                price._PriceDescField = null;
            }
            // Gets its own row even with no language selected, since a price has one value for all
            // languages.
            price._PriceValueField = FindField(price.priceData, _MenuAppID, price._ID, DataObjectType.PRICE_VALUE, null);
        }

        public void SetSelectedLanguageExtraDetailFields(MenuAppItem_Ex extraDetail)
        {
            // Only the description depends on the language; the icon stays in _ExtraDetailIcon.
            if (_SelectedLanguage != null)
                extraDetail._ExtraDetailDescField = FindField(extraDetail.extraDetailData, _MenuAppID, extraDetail._ID, DataObjectType.EXTRA_DETAIL_DESC, _SelectedLanguage._LanguageID.ToString());
            else
                extraDetail._ExtraDetailDescField = null;
        }

        #endregion

        #region save

        /// <summary>
        /// Writes every changed row of the item, its prices and its extra details, in all
        /// languages: a new row with a value is inserted, a stored row with a value is updated and
        /// a stored row left empty is deleted.
        /// </summary>
        public bool SaveData()
        {
            // Calling this before a load returns false, because copying the null itemData throws
            // inside this try.
            try
            {
                bool updated = false;
                // Builds a copy so that adding the image, price and extra-detail rows leaves
                // itemData unchanged.
                List<PmAppData_Ex> fields = new List<PmAppData_Ex>(itemData);
                fields.Add(_ImageFile);
                foreach (MenuAppItem_Ex price in _MyPrices)
                    fields.AddRange(price.priceData);
                foreach (MenuAppItem_Ex extraDetail in _MyExtraDetails)
                {
                    fields.AddRange(extraDetail.extraDetailData);
                    fields.Add(extraDetail._ExtraDetailIcon);
                }

                foreach (PmAppData_Ex field in fields)
                {
                    // Rows that were made but never edited are skipped, so browsing through
                    // languages writes nothing.
                    if (field != null && field._HasChanged)
                    {
                        SaveField(field);
                        updated = true;
                    }
                }

                // The menu timestamp is touched only when at least one row was written.
                if (updated && _MyMenuApp != null)
                    _MyMenuApp.UpdateLastChangeTimestamp();

                return true;
            }
            catch
            {
                // Rows saved before the exception stay stored and are already marked unchanged;
                // the rest keep their pending edits.
                return false;
            }
        }

        /// <summary>
        /// A file row holds its path in _Value (the drop sets it there); a text row takes the
        /// edited _NewValue.
        /// </summary>
        private void SaveField(PmAppData_Ex field)
        {
            // File rows keep their _Value as set by the drop; text rows take the edited buffer.
            if (field._IsFile != true)
                field._Value = field._NewValue;
            field.SqlFactory = SqlFactory;

            // Example: a new row edited to a name is inserted and stops being new. A stored row
            // cleared to empty is deleted and marked new again, so a later value inserts it
            // afresh. A new row left empty writes nothing.
            if (!String.IsNullOrEmpty(field._Value))
            {
                if (field._IsNew)
                    field.Insert();
                else
                    field.Update();
                field._IsNew = false;
            }
            else if (!field._IsNew)
            {
                field.Delete();
                field._IsNew = true;
            }
            field._NewValue = field._Value;
            field._HasChanged = false;
            // Raised here so bindings see the row as unchanged once it has been written.
            field.SendPropertyChanged("_HasChanged");
        }

        private bool _p_SavingData;
        [System.Xml.Serialization.XmlIgnore]
        public bool _SavingData
        {
            get { return _p_SavingData; }
            set
            {
                _p_SavingData = value;
                SendPropertyChanged("_SavingData");
            }
        }

        /// <summary>
        /// True while LoadDataAsync waits for its query and applies the result.
        /// </summary>
        private bool _p_Working;
        [System.Xml.Serialization.XmlIgnore]
        public bool _Working
        {
            get { return _p_Working; }
            set
            {
                _p_Working = value;
                SendPropertyChanged("_Working");
            }
        }

        #endregion

        #region fields

        private PmAppData_Ex _p_NameField;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _NameField
        {
            get { return _p_NameField; }
            set
            {
                _p_NameField = value;
                SendPropertyChanged("_NameField");
            }
        }

        private PmAppData_Ex _p_DescField;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _DescField
        {
            get { return _p_DescField; }
            set
            {
                _p_DescField = value;
                SendPropertyChanged("_DescField");
            }
        }

        private PmAppData_Ex _p_ImageFile;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _ImageFile
        {
            get { return _p_ImageFile; }
            set
            {
                _p_ImageFile = value;
                SendPropertyChanged("_ImageFile");
            }
        }

        private bool _p_DeletingImageFile;
        [System.Xml.Serialization.XmlIgnore]
        public bool _DeletingImageFile
        {
            get { return _p_DeletingImageFile; }
            set
            {
                _p_DeletingImageFile = value;
                SendPropertyChanged("_DeletingImageFile");
            }
        }

        /// <summary>
        /// Deletes the stored image row at once instead of waiting for SaveData; any exception
        /// returns false.
        /// </summary>
        public bool DeleteImageFile()
        {
            try
            {
                _ImageFile.SqlFactory = SqlFactory;
                _ImageFile.Delete();
                if (_MyMenuApp != null)
                    _MyMenuApp.UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private PmAppData_Ex _p_RelItemField;
        /// <summary>
        /// Holds the ID of the related item in _Value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _RelItemField
        {
            get { return _p_RelItemField; }
            set
            {
                _p_RelItemField = value;
                SendPropertyChanged("_RelItemField");
            }
        }

        private MenuAppItem_Ex _p_SelectedRelItem;
        /// <summary>
        /// Choosing an item puts its ID into the related-item row, to be written on save.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MenuAppItem_Ex _SelectedRelItem
        {
            get { return _p_SelectedRelItem; }
            set
            {
                _p_SelectedRelItem = value;
                SendPropertyChanged("_SelectedRelItem");
                if (_RelItemField != null)
                {
                    // The ID goes in as its string form, and clearing the selection puts null in
                    // the buffer.
                    _RelItemField._NewValue = (value != null) ? value._ID.ToString() : null;
                    // Example: picking the item whose ID is already stored leaves the row
                    // unchanged, while picking another item flags it for the next SaveData.
                    _RelItemField._HasChanged = (_RelItemField._NewValue != _RelItemField._Value);
                }
            }
        }

        private bool _p_DeletingRelItem;
        [System.Xml.Serialization.XmlIgnore]
        public bool _DeletingRelItem
        {
            get { return _p_DeletingRelItem; }
            set
            {
                _p_DeletingRelItem = value;
                SendPropertyChanged("_DeletingRelItem");
            }
        }

        /// <summary>
        /// Deletes the stored related-item row and leaves a new empty one in its place.
        /// </summary>
        public bool DeleteRelItem()
        {
            try
            {
                // Removes the stored row at once; the row is then reset to empty and new, so a
                // later choice is inserted rather than updated.
                _RelItemField.SqlFactory = SqlFactory;
                _RelItemField.Delete();
                _RelItemField._Value = null;
                _RelItemField._NewValue = null;
                _RelItemField._IsNew = true;
                if (_MyMenuApp != null)
                    _MyMenuApp.UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region prices

        private ObservableCollection<MenuAppItem_Ex> _p_MyPrices;
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<MenuAppItem_Ex> _MyPrices
        {
            get { return _p_MyPrices; }
            set
            {
                _p_MyPrices = value;
                SendPropertyChanged("_MyPrices");
            }
        }

        private MenuAppItem_Ex _p_SelectedPrice;
        [System.Xml.Serialization.XmlIgnore]
        public MenuAppItem_Ex _SelectedPrice
        {
            get { return _p_SelectedPrice; }
            set
            {
                _p_SelectedPrice = value;
                SendPropertyChanged("_SelectedPrice");
            }
        }

        private bool _p_AddingPrice;
        [System.Xml.Serialization.XmlIgnore]
        public bool _AddingPrice
        {
            get { return _p_AddingPrice; }
            set
            {
                _p_AddingPrice = value;
                SendPropertyChanged("_AddingPrice");
            }
        }

        private PmAppData_Ex _p_PriceTitleField;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _PriceTitleField
        {
            get { return _p_PriceTitleField; }
            set
            {
                _p_PriceTitleField = value;
                SendPropertyChanged("_PriceTitleField");
            }
        }

        private PmAppData_Ex _p_PriceDescField;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _PriceDescField
        {
            get { return _p_PriceDescField; }
            set
            {
                _p_PriceDescField = value;
                SendPropertyChanged("_PriceDescField");
            }
        }

        private PmAppData_Ex _p_PriceValueField;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _PriceValueField
        {
            get { return _p_PriceValueField; }
            set
            {
                _p_PriceValueField = value;
                SendPropertyChanged("_PriceValueField");
            }
        }

        /// <summary>
        /// Deletes the stored rows of the price, then the price.
        /// </summary>
        public bool DeletePrice(MenuAppItem_Ex price)
        {
            try
            {
                // The price's data rows are removed before the price row itself; rows that were
                // never stored are skipped.
                DeleteStored(price.priceData);
                price.SqlFactory = SqlFactory;
                // This only deletes from the database; the price is still in _MyPrices afterwards.
                price.Delete();
                if (_MyMenuApp != null)
                    _MyMenuApp.UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the order the prices now stand in.
        /// </summary>
        public bool MovePriceItem()
        {
            // Call after the collection has been reordered; each price's position becomes its new
            // _OrderNo.
            return UpdateOrderNos(_MyPrices);
        }

        #endregion

        #region extra details

        private ObservableCollection<MenuAppItem_Ex> _p_MyExtraDetails;
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<MenuAppItem_Ex> _MyExtraDetails
        {
            get { return _p_MyExtraDetails; }
            set
            {
                _p_MyExtraDetails = value;
                SendPropertyChanged("_MyExtraDetails");
            }
        }

        private MenuAppItem_Ex _p_SelectedExtraDetail;
        [System.Xml.Serialization.XmlIgnore]
        public MenuAppItem_Ex _SelectedExtraDetail
        {
            get { return _p_SelectedExtraDetail; }
            set
            {
                _p_SelectedExtraDetail = value;
                SendPropertyChanged("_SelectedExtraDetail");
            }
        }

        private bool _p_AddingExtraDetail;
        [System.Xml.Serialization.XmlIgnore]
        public bool _AddingExtraDetail
        {
            get { return _p_AddingExtraDetail; }
            set
            {
                _p_AddingExtraDetail = value;
                SendPropertyChanged("_AddingExtraDetail");
            }
        }

        private PmAppData_Ex _p_ExtraDetailDescField;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _ExtraDetailDescField
        {
            get { return _p_ExtraDetailDescField; }
            set
            {
                _p_ExtraDetailDescField = value;
                SendPropertyChanged("_ExtraDetailDescField");
            }
        }

        private PmAppData_Ex _p_ExtraDetailIcon;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _ExtraDetailIcon
        {
            get { return _p_ExtraDetailIcon; }
            set
            {
                _p_ExtraDetailIcon = value;
                SendPropertyChanged("_ExtraDetailIcon");
            }
        }

        private bool _p_DeletingExtraDetailIcon;
        [System.Xml.Serialization.XmlIgnore]
        public bool _DeletingExtraDetailIcon
        {
            get { return _p_DeletingExtraDetailIcon; }
            set
            {
                _p_DeletingExtraDetailIcon = value;
                SendPropertyChanged("_DeletingExtraDetailIcon");
            }
        }

        /// <summary>
        /// Deletes the stored rows and icon of the extra detail, then the extra detail.
        /// </summary>
        public bool DeleteExtraDetail(MenuAppItem_Ex extraDetail)
        {
            try
            {
                DeleteStored(extraDetail.extraDetailData);
                // The icon is wrapped in a list so that DeleteStored's null and stored-only checks
                // also apply to it.
                DeleteStored(new List<PmAppData_Ex>() { extraDetail._ExtraDetailIcon });
                extraDetail.SqlFactory = SqlFactory;
                extraDetail.Delete();
                if (_MyMenuApp != null)
                    _MyMenuApp.UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool MoveExtraDetailItem()
        {
            return UpdateOrderNos(_MyExtraDetails);
        }

        public bool DeleteExtraDetailIcon(MenuAppItem_Ex extraDetail)
        {
            try
            {
                // Deletes the stored icon row at once; any exception returns false.
                extraDetail._ExtraDetailIcon.SqlFactory = SqlFactory;
                extraDetail._ExtraDetailIcon.Delete();
                if (_MyMenuApp != null)
                    _MyMenuApp.UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Gives each row its position in the list as _OrderNo, writing only the rows that move.
        /// </summary>
        private bool UpdateOrderNos(IList<MenuAppItem_Ex> list)
        {
            // Example: with A, C and B holding order numbers 0, 2 and 1, C gets 1 and B gets 2, so
            // two updates run and A is left alone. A row with a null order number always counts as
            // moved.
            try
            {
                bool updated = false;
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i]._OrderNo != i)
                    {
                        list[i]._OrderNo = i;
                        list[i].SqlFactory = SqlFactory;
                        list[i].Update();
                        updated = true;
                    }
                }
                // The menu timestamp is touched only when at least one row was written.
                if (updated && _MyMenuApp != null)
                    _MyMenuApp.UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void DeleteStored(List<PmAppData_Ex> data)
        {
            // Skips a null list, null rows and rows never stored, so deleting a price or extra
            // detail that is only partly saved does not fail on them.
            if (data == null) return;
            foreach (PmAppData_Ex d in data)
            {
                if (d != null && !d._IsNew)
                {
                    d.SqlFactory = SqlFactory;
                    d.Delete();
                }
            }
        }

        //
        // OTHER PROPERTIES
        //
        public override object RowID
        {
            // The ID is the row's key.
            get { return _ID; }
        }

        /// <summary>
        /// Returns every row of the menu with the given _Type, read with ReadReader_ALL.
        /// </summary>
        public static List<MenuAppItem_Ex> FindByMenuType(ISqlFactory sf, Guid menuappid, string type)
        {
            MenuAppItem_Ex searchparam = new MenuAppItem_Ex();
            searchparam.SqlFactory = sf;
            searchparam._MenuAppID = menuappid;
            searchparam._Type = type;
            // The search object carries the SQL factory and the two values that
            // BuildParams__MenuAppID_Type turns into parameters.
            return searchparam.SelectList<MenuAppItem_Ex>(SelectBy_MenuAppID_Type, searchparam.BuildParams__MenuAppID_Type, ReadReader_ALL);
        }

        private static string SelectBy_MenuAppID_Type = @"Select MenuAppItem.ID, MenuAppItem.OrderNo, MenuAppItem.MenuAppID, MenuAppItem.ParentID, MenuAppItem.Name, MenuAppItem.IsItem, MenuAppItem.Type from MenuAppItem where MenuAppID=@MenuAppID and Type=@Type";

        /// <summary>
        /// The statement is a DELETE: it removes every row of the menu with the given type.
        /// </summary>
        public static MenuAppItem_Ex DeleteByMenuType(ISqlFactory sf, Guid menuappid, string type)
        {
            MenuAppItem_Ex searchparam = new MenuAppItem_Ex();
            searchparam.SqlFactory = sf;
            searchparam._MenuAppID = menuappid;
            searchparam._Type = type;
            // Runs the DELETE through the single-row select call with the same menu and type
            // parameters as FindByMenuType.
            return searchparam.SelectSingleRow<MenuAppItem_Ex>(DeleteBy_MenuAppID_Type, searchparam.BuildParams__MenuAppID_Type, ReadReader_ALL);
        }

        private static string DeleteBy_MenuAppID_Type = @"Delete MenuAppItem where MenuAppID=@MenuAppID and Type=@Type";

        /// <summary>
        /// Returns the children of a row, which LoadDataAsync uses to fetch an item's prices and
        /// extra details.
        /// </summary>
        public static List<MenuAppItem_Ex> FindByParent(ISqlFactory sf, Guid parentid)
        {
            MenuAppItem_Ex searchparam = new MenuAppItem_Ex();
            searchparam.SqlFactory = sf;
            searchparam._ParentID = parentid;
            return searchparam.SelectList<MenuAppItem_Ex>(SelectBy_ParentID, searchparam.BuildParams__ParentID, ReadReader_ALL);
        }

        private static string SelectBy_ParentID = @"Select MenuAppItem.ID, MenuAppItem.OrderNo, MenuAppItem.MenuAppID, MenuAppItem.ParentID, MenuAppItem.Name, MenuAppItem.IsItem, MenuAppItem.Type from MenuAppItem where ParentID=@ParentID";

        /// <summary>
        /// Reads the fields by position, so the order here must match the columns of both SELECT
        /// statements.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            (item as MenuAppItem_Ex)._ID = (Guid?)reader.GetField(0);
            (item as MenuAppItem_Ex)._OrderNo = (int?)reader.GetField(1);
            (item as MenuAppItem_Ex)._MenuAppID = (Guid?)reader.GetField(2);
            (item as MenuAppItem_Ex)._ParentID = (Guid?)reader.GetField(3);
            (item as MenuAppItem_Ex)._Name = (string)reader.GetField(4);
            (item as MenuAppItem_Ex)._IsItem = (bool?)reader.GetField(5);
            (item as MenuAppItem_Ex)._Type = (string)reader.GetField(6);
        }

        public virtual List<IDbDataParameter> BuildParams__MenuAppID_Type()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_MenuAppID = SqlFactory.CreateParam("@MenuAppID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_MenuAppID, _MenuAppID);
            paramlist.Add(param_MenuAppID);

            IDbDataParameter param_Type = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
            SetParameterValue(param_Type, _Type);
            paramlist.Add(param_Type);

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ParentID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            // Matches @ParentID in SelectBy_ParentID.
            IDbDataParameter param_ParentID = SqlFactory.CreateParam("@ParentID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_ParentID, _ParentID);
            paramlist.Add(param_ParentID);

            return paramlist;
        }

        /// <summary>
        /// Raises the updating and updated events around the base update, which is limited to the
        /// row matched by pk; it returns the base call's count.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }
            int retint = Update(null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return retint;
        }

        /// <summary>
        /// Raises the deleting and deleted events around the base delete of the row matched by pk.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            int retint = Delete(pk);
            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return retint;
        }

        /// <summary>
        /// Where clause that limits Update and Delete to this row's ID.
        /// </summary>
        private static string pk = @"ID = @ID ";

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
    }
}
