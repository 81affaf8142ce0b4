/*
 * Code-behind for a WPF user control that edits one menu item, which it takes from its
 * DataContext. It also edits the item's ordered lists of prices and extra details, and the image
 * files attached to the item and to each extra detail. Text handlers compare each field's
 * _NewValue with its stored _Value and set _HasChanged, so bindings can show what is unsaved.
 * Dropped library media fills or creates a file data record, and delete buttons either reset a
 * not-yet-stored record locally or hand the stored delete to a background task. Each background
 * operation starts a blocking call with Task.Factory.StartNew, raises a busy flag on the affected
 * object, awaits the result back on the UI thread and lowers the flag in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Threading.Tasks;
using System.IO;

using BririLor;
using MenuLib;
using PersistentLib;
using PmCommonUtilsWpf;

namespace Menu
{
    /// <summary>
    /// Interaction logic for ItemDataControl.xaml
    /// </summary>
    public partial class ItemDataControl : UserControl
    {
        /// <summary>
        /// Registered under the name "menuApp" with no metadata, so it reads null until a value is
        /// set or bound. Every method that builds a new image or icon record reads its _ID.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty =
           DependencyProperty.Register("menuApp", typeof(MenuApp_Ex), typeof(ItemDataControl));

        /// <summary>
        /// Resolved from DataContext on each access; it is null when the context is unset or of
        /// another type, and several handlers return early on that null.
        /// </summary>
        private MenuAppItem_Ex appItem
        {
            get { return DataContext as MenuAppItem_Ex; }
        }

        /// <summary>
        /// CLR wrapper over SpaceProperty. Its _ID is written as _AppContentID into each new file
        /// record and as _MenuAppID into each new price or extra detail, so it must be set before
        /// those actions run.
        /// </summary>
        public MenuApp_Ex menuApp
        {
            get { return (MenuApp_Ex)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        /// <summary>
        /// Loads the XAML element tree; the handlers below are attached to it by name.
        /// </summary>
        public ItemDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the name field's _HasChanged in step with what is typed, reading _NewValue as it
        /// stands when the event fires.
        /// </summary>
        private void NameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.appItem == null) return;

            if (this.appItem._NameField != null)
            {
                // An emptied box is stored as null, so clearing a field that was null to begin
                // with counts as unchanged. Example: _Value is null, the user types "A" and then
                // deletes it; _NewValue goes from "" to null and _HasChanged ends false.
                if (this.appItem._NameField._NewValue == "") this.appItem._NameField._NewValue = null;

                // String != compares by value, so typing the stored text back clears the flag
                // again. Example: _Value "Soup", typed "Soupe" sets true, and back to "Soup" sets
                // false.
                if (this.appItem._NameField._Value != this.appItem._NameField._NewValue) this.appItem._NameField._HasChanged = true;
                else this.appItem._NameField._HasChanged = false;

                // Bindings are notified of _HasChanged explicitly after either branch.
                this.appItem._NameField.SendPropertyChanged("_HasChanged");
            }
        }

        /// <summary>
        /// Applies the same normalise-and-compare rule to the bound item's description field.
        /// </summary>
        private void DescTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.appItem == null) return;

            if (this.appItem._DescField != null)
            {
                if (this.appItem._DescField._NewValue == "") this.appItem._DescField._NewValue = null;

                if (this.appItem._DescField._Value != this.appItem._DescField._NewValue) this.appItem._DescField._HasChanged = true;
                else this.appItem._DescField._HasChanged = false;

                this.appItem._DescField.SendPropertyChanged("_HasChanged");
            }
        }

        /// <summary>
        /// Only a list of library media objects under FileDrop is taken; the string[] that a drop
        /// from the shell would carry is ignored. Only the first dropped entry is used,
        /// and anything whose name does not end in .png (in any letter case) is refused before the
        /// item is touched.
        /// </summary>
        private void ImageFileBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The as cast turns any other payload type into null, so the Count check ends the
                // handler without a message.
                List<LibraryMedia_Ex> droppedFiles = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (droppedFiles != null && droppedFiles.Count > 0)
                {
                    LibraryMedia_Ex file = droppedFiles.First();
                    // GetExtension returns the last dot and what follows, so "photo.Png" passes,
                    // while "photo.png.bak" or a name with no dot is refused.
                    if (System.IO.Path.GetExtension(file._Name).ToUpper() != ".PNG")
                    {
                        MessageBox.Show("You can add only .png file", "Image File", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }

                    // AddMediaFile does its own null check on appItem, so a valid drop onto a
                    // control with no bound item does nothing.
                    this.AddMediaFile(file);
                }
            }
        }

        /// <summary>
        /// Points the item's image record at the dropped media. An existing record is updated in
        /// place; a missing one is created with a fresh ID and linked to both the app and the item.
        /// </summary>
        private void AddMediaFile(LibraryMedia_Ex file)
        {
            if (this.appItem == null) return;

            if (this.appItem._ImageFile != null)
            {
                // The leading '/' is trimmed from the library path, so "/img/a.png" becomes
                // "img/a.png". Both _Value and _NewValue receive it.
                this.appItem._ImageFile._Value = file._Path.TrimStart('/');
                this.appItem._ImageFile._NewValue = file._Path.TrimStart('/');
                // GetFileName keeps only the last path segment of the media name.
                this.appItem._ImageFile._Name = System.IO.Path.GetFileName(file._Name);
                this.appItem._ImageFile._Hash = file._Hash;
                this.appItem._ImageFile._Type = MenuApp_Ex.DataObjectType.ITEM_IMAGE;
                // _HasChanged is set true even when the same file is dropped again.
                this.appItem._ImageFile._HasChanged = true;

                // _AllPath and _NewValue are both announced so bindings on either refresh. The
                // item then announces _ImageFile for bindings that go through the item.
                this.appItem._ImageFile.SendPropertyChanged("_AllPath");
                this.appItem._ImageFile.SendPropertyChanged("_NewValue");

                this.appItem.SendPropertyChanged("_ImageFile");
            }
            else
            {
                // The new record gets _IsNew true, and DeleteImageFileBtn_Click checks that flag
                // to choose between a local reset and a stored delete. Only _Value is set here;
                // _NewValue is not assigned in this branch.
                this.appItem._ImageFile = new PmAppData_Ex();
                this.appItem._ImageFile._ID = Guid.NewGuid();
                this.appItem._ImageFile._AppContentID = this.menuApp._ID;
                this.appItem._ImageFile._Type = MenuApp_Ex.DataObjectType.ITEM_IMAGE;
                this.appItem._ImageFile._Value = file._Path.TrimStart('/');
                this.appItem._ImageFile._AppObjectID = this.appItem._ID;
                this.appItem._ImageFile._IsFile = true;
                this.appItem._ImageFile._Name = System.IO.Path.GetFileName(file._Name);
                this.appItem._ImageFile._Hash = file._Hash;
                this.appItem._ImageFile._No = null;
                this.appItem._ImageFile._IsPacketMedia = false;

                this.appItem._ImageFile._IsNew = true;
                this.appItem._ImageFile._HasChanged = true;

                this.appItem._ImageFile.SendPropertyChanged("_AllPath");
                this.appItem._ImageFile.SendPropertyChanged("_NewValue");

                this.appItem.SendPropertyChanged("_ImageFile");
            }
        }

        /// <summary>
        /// Asks for confirmation first. A not-yet-stored image is replaced by an empty record
        /// locally, while a stored one is removed through DeleteImageFileAsync.
        /// </summary>
        private void DeleteImageFileBtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.appItem == null) return;

            MessageBoxResult result = MessageBox.Show("Are you sure you want to remove Image File?", "Image File", MessageBoxButton.YesNo, MessageBoxImage.Question);
            // A No answer, or an item with no image record, leaves everything untouched.
            if (result == MessageBoxResult.Yes && this.appItem._ImageFile != null)
            {
                if (this.appItem._ImageFile._IsNew)
                {
                    // The replacement keeps the app link, item link and type but has no path, name
                    // or hash. With _IsNew true and _HasChanged false it reads as an empty,
                    // unsaved slot ready for the next drop.
                    this.appItem._ImageFile = new PmAppData_Ex();
                    this.appItem._ImageFile._ID = Guid.NewGuid();
                    this.appItem._ImageFile._AppContentID = this.menuApp._ID;
                    this.appItem._ImageFile._Type = MenuApp_Ex.DataObjectType.ITEM_IMAGE;
                    this.appItem._ImageFile._AppObjectID = this.appItem._ID;
                    this.appItem._ImageFile._IsFile = true;
                    this.appItem._ImageFile._No = null;
                    this.appItem._ImageFile._IsPacketMedia = false;

                    this.appItem._ImageFile._IsNew = true;
                    this.appItem._ImageFile._HasChanged = false;

                    this.appItem.SendPropertyChanged("_ImageFile");
                    this.appItem._ImageFile.SendPropertyChanged("_NewValue");
                }
                else
                {
                    // The current appItem is passed in, so the background delete and its follow-up
                    // stay tied to this item even if the DataContext changes.
                    this.DeleteImageFileAsync(this.appItem);
                }
            }
        }

        /// <summary>
        /// Runs DeleteImageFile off the UI thread. Code after the await resumes on the captured UI
        /// context, so the property writes and the MessageBox run on the dispatcher thread.
        /// </summary>
        public async void DeleteImageFileAsync(MenuAppItem_Ex _appItem)
        {
            Task<Boolean> task1 = Task<Boolean>.Factory.StartNew(() =>
            {
                return _appItem.DeleteImageFile();
            });

            // The busy flag is raised after the task starts, and the finally block lowers it
            // whether the delete returns false or throws. It is set on _appItem, which may differ
            // from the current DataContext if the selection changed meanwhile.
            _appItem._DeletingImageFile = true;
            try
            {
                // Only a true result replaces the record. The new record is an empty placeholder
                // built the same way as the local branch of DeleteImageFileBtn_Click.
                if (await task1)
                {
                    _appItem._ImageFile = new PmAppData_Ex();
                    _appItem._ImageFile._ID = Guid.NewGuid();
                    _appItem._ImageFile._AppContentID = this.menuApp._ID;
                    _appItem._ImageFile._Type = MenuApp_Ex.DataObjectType.ITEM_IMAGE;
                    _appItem._ImageFile._AppObjectID = _appItem._ID;
                    _appItem._ImageFile._IsFile = true;
                    _appItem._ImageFile._No = null;
                    _appItem._ImageFile._IsPacketMedia = false;

                    _appItem._ImageFile._IsNew = true;
                    _appItem._ImageFile._HasChanged = false;

                    _appItem._ImageFile.SendPropertyChanged("_NewValue");
                    _appItem.SendPropertyChanged("_ImageFile");
                }
                else
                {
                    MessageBox.Show("Delete Image File failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                _appItem._DeletingImageFile = false;
            }
        }

        /// <summary>
        /// Splits the related-item delete the same two ways as the image delete. A new link is
        /// cleared locally, and a stored one goes through DeleteRelItemAsync.
        /// </summary>
        private void DeleteRelItemBtn_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to delete Image File?", "Image File", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes && this.appItem._RelItemField != null)
            {
                if (this.appItem._RelItemField._IsNew)
                {
                    // Clearing _SelectedRelItem and resetting _HasChanged leaves the field as if
                    // it had never been edited.
                    this.appItem._SelectedRelItem = null;
                    this.appItem.SendPropertyChanged("_SelectedRelItem");

                    this.appItem._RelItemField._HasChanged = false;
                    this.appItem._RelItemField.SendPropertyChanged("_HasChanged");
                }
                else
                {
                    this.DeleteRelItemAsync(this.appItem);
                }
            }
        }

        /// <summary>
        /// Same pattern as the image delete. The flag and the cleared selection both go to the
        /// _appItem passed in.
        /// </summary>
        public async void DeleteRelItemAsync(MenuAppItem_Ex _appItem)
        {
            Task<Boolean> task1 = Task<Boolean>.Factory.StartNew(() =>
            {
                return _appItem.DeleteRelItem();
            });

            _appItem._DeletingRelItem = true;
            try
            {
                // On success the selection is cleared and the field is marked unchanged, matching
                // the local branch of DeleteRelItemBtn_Click.
                if (await task1)
                {
                    _appItem._SelectedRelItem = null;
                    _appItem.SendPropertyChanged("_SelectedRelItem");

                    _appItem._RelItemField._HasChanged = false;
                    _appItem._RelItemField.SendPropertyChanged("_HasChanged");
                }
                else
                {
                    MessageBox.Show("Delete Related Item failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                _appItem._DeletingRelItem = false;
            }
        }

        /// <summary>
        /// The confirmation guards the reload, because LoadDataAsync(true) is called on the bound
        /// item with no further check.
        /// </summary>
        private void RevertDataBtn_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to revert your changes?", "Revert", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                this.appItem.LoadDataAsync(true);
            }
        }

        private void SaveDataBtn_Click(object sender, RoutedEventArgs e)
        {
            // The item is captured at click time, so a save that is still running after a
            // selection change keeps working on the item it began with.
            this.SaveDataAsync(this.appItem);
        }

        /// <summary>
        /// Runs SaveData in the background under the _SavingData flag. Only a false result is
        /// reported; a successful save shows nothing.
        /// </summary>
        public async void SaveDataAsync(MenuAppItem_Ex _appItem)
        {
            Task<Boolean> task1 = Task<Boolean>.Factory.StartNew(() =>
            {
                return _appItem.SaveData();
            });

            _appItem._SavingData = true;
            try
            {
                if (!await task1)
                {
                    MessageBox.Show("Save failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                _appItem._SavingData = false;
            }
        }
        
        /// <summary>
        /// Opens a non-modal preview window bound to the image record. It opens only when that
        /// record has a non-empty _NewValue, so the empty placeholder opens nothing.
        /// </summary>
        private void OpenImagePreviewBtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.appItem != null && this.appItem._ImageFile != null && !string.IsNullOrEmpty(this.appItem._ImageFile._NewValue))
            {
                ImagePreview com = new ImagePreview();

                com.DataContext = this.appItem._ImageFile;
                com.Show();
            }
        }

        /// <summary>
        /// Builds the next price as a child of the bound item. Its name is the current count as
        /// text and its order number is the count, so with three prices the new one is named "3"
        /// with _OrderNo 3.
        /// </summary>
        private void AddPriceBtn_Click(object sender, RoutedEventArgs e)
        {
            MenuAppItem_Ex price = new MenuAppItem_Ex();
            price._ID = Guid.NewGuid();
            price._MenuAppID = this.menuApp._ID;
            price._ParentID = this.appItem._ID;
            price._Name = this.appItem._MyPrices.Count.ToString();
            price._OrderNo = this.appItem._MyPrices.Count;
            price._IsItem = false;
            price._Type = MenuAppItem_Ex.DataObjectType.ITEM_PRICE;
            // The new price is given the item's SqlFactory before Insert is called on it.
            price.SqlFactory = this.appItem.SqlFactory;

            this.AddPriceAsync(this.appItem, price);
        }

        /// <summary>
        /// Inserts the price off the UI thread. Only after the await is it added to _MyPrices and
        /// given its language fields, so the list never shows a price whose insert has not
        /// completed.
        /// </summary>
        public async void AddPriceAsync(MenuAppItem_Ex _appItem, MenuAppItem_Ex price)
        {
            Task<Boolean> task1 = Task<Boolean>.Factory.StartNew(() =>
            {
                price.Insert();
                return true;
            });

            _appItem._AddingPrice = true;
            try
            {
                // If Insert throws, the exception surfaces at this await and the price is never
                // added; finally still clears _AddingPrice.
                if (await task1)
                {
                    // priceData starts as an empty list before SetSelectedLanguagePriceFields runs
                    // on the new price.
                    price.priceData = new List<PmAppData_Ex>();
                    _appItem._MyPrices.Add(price);

                    _appItem.SetSelectedLanguagePriceFields(price);
                }
                else
                {
                    MessageBox.Show("Add Price failed. Please try again", "New Price", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                _appItem._AddingPrice = false;
            }
        }

        /// <summary>
        /// Context-menu entry. The price to delete comes from the menu item's DataContext, not from
        /// _SelectedPrice.
        /// </summary>
        private void DeletePriceCntx_Click(object sender, RoutedEventArgs e)
        {
            MenuAppItem_Ex item = (sender as MenuItem).DataContext as MenuAppItem_Ex;

            MessageBoxResult result = MessageBox.Show("Are you sure you wnat to delete this Price?", "Delete", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                this.DeleteItemPriceAsync(this.appItem, item);
            }
        }

        /// <summary>
        /// The busy state here is per price (_Working), not on the item. The price leaves _MyPrices
        /// only after DeletePrice returns true.
        /// </summary>
        public async void DeleteItemPriceAsync(MenuAppItem_Ex _appItem, MenuAppItem_Ex price)
        {
            Task<Boolean> task1 = Task<Boolean>.Factory.StartNew(() =>
            {
                return _appItem.DeletePrice(price);
            });

            price._Working = true;
            try
            {
                if (await task1)
                {
                    _appItem._MyPrices.Remove(price);
                }
                else
                {
                    MessageBox.Show("Delete failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                price._Working = false;
            }
        }

        private void MoveUpPriceBtn_Click(object sender, RoutedEventArgs e)
        {
            this.MoveItemPrice(true, this.appItem._SelectedPrice);
        }

        private void MoveDownPriceBtn_Click(object sender, RoutedEventArgs e)
        {
            this.MoveItemPrice(false, this.appItem._SelectedPrice);
        }

        /// <summary>
        /// Reorders the collection on the UI thread first, with the Move extension and the price's
        /// current index, then saves the new order in the background.
        /// </summary>
        private void MoveItemPrice(Boolean up, MenuAppItem_Ex item2Move)
        {
            if (up)
                this.appItem._MyPrices.Move(this.appItem._MyPrices.IndexOf(item2Move), Extensions.MoveDirection.Up);
            else
                this.appItem._MyPrices.Move(this.appItem._MyPrices.IndexOf(item2Move), Extensions.MoveDirection.Down);

            // Called without await, so the click returns at once while the store update runs.
            MoveItemPriceAsync(this.appItem, item2Move, up);
        }

        /// <summary>
        /// Marks the moved price _Working while MovePriceItem runs on the thread pool. The result
        /// is awaited but not checked, so no message follows a move.
        /// </summary>
        public async void MoveItemPriceAsync(MenuAppItem_Ex _appItem, MenuAppItem_Ex price, Boolean up)
        {
            Task<Boolean> task1 = Task<Boolean>.Factory.StartNew(() =>
            {
                return _appItem.MovePriceItem();
            });

            price._Working = true;
            try
            {
                await task1;
            }
            finally
            {
                price._Working = false;
            }
        }

        /// <summary>
        /// Price fields belong to each price row, so the price is taken from the TextBox's
        /// DataContext rather than from appItem. The null-for-empty and compare rule matches the
        /// name field.
        /// </summary>
        private void PriceTitleTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            MenuAppItem_Ex item = (sender as TextBox).DataContext as MenuAppItem_Ex;
            if (item == null) return;

            if (item._PriceTitleField != null)
            {
                if (item._PriceTitleField._NewValue == "") item._PriceTitleField._NewValue = null;

                if (item._PriceTitleField._Value != item._PriceTitleField._NewValue) item._PriceTitleField._HasChanged = true;
                else item._PriceTitleField._HasChanged = false;

                item._PriceTitleField.SendPropertyChanged("_HasChanged");
            }
        }

        /// <summary>
        /// Applies the same per-row rule to the price description field.
        /// </summary>
        private void PriceDescTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            MenuAppItem_Ex item = (sender as TextBox).DataContext as MenuAppItem_Ex;
            if (item == null) return;

            if (item._PriceDescField != null)
            {
                if (item._PriceDescField._NewValue == "") item._PriceDescField._NewValue = null;

                if (item._PriceDescField._Value != item._PriceDescField._NewValue) item._PriceDescField._HasChanged = true;
                else item._PriceDescField._HasChanged = false;

                item._PriceDescField.SendPropertyChanged("_HasChanged");
            }
        }

        /// <summary>
        /// Applies the same per-row rule to the price value field, comparing the text as strings.
        /// </summary>
        private void PriceValueTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            MenuAppItem_Ex item = (sender as TextBox).DataContext as MenuAppItem_Ex;
            if (item == null) return;

            if (item._PriceValueField != null)
            {
                if (item._PriceValueField._NewValue == "") item._PriceValueField._NewValue = null;

                if (item._PriceValueField._Value != item._PriceValueField._NewValue) item._PriceValueField._HasChanged = true;
                else item._PriceValueField._HasChanged = false;

                item._PriceValueField.SendPropertyChanged("_HasChanged");
            }
        }
        
        /// <summary>
        /// Extra details are built like prices: named and ordered by the current count and given
        /// the item's SqlFactory, but typed ITEM_EXTRA_DETAIL and kept in _MyExtraDetails.
        /// </summary>
        private void AddExtraDetailBtn_Click(object sender, RoutedEventArgs e)
        {
            MenuAppItem_Ex extraDetail = new MenuAppItem_Ex();
            extraDetail._ID = Guid.NewGuid();
            extraDetail._MenuAppID = this.menuApp._ID;
            extraDetail._ParentID = this.appItem._ID;
            extraDetail._Name = this.appItem._MyExtraDetails.Count.ToString();
            extraDetail._OrderNo = this.appItem._MyExtraDetails.Count;
            extraDetail._IsItem = false;
            extraDetail._Type = MenuAppItem_Ex.DataObjectType.ITEM_EXTRA_DETAIL;
            extraDetail.SqlFactory = this.appItem.SqlFactory;

            this.AddExtraDetailAsync(this.appItem, extraDetail);
        }

        /// <summary>
        /// Follows the same insert-then-add order as AddPriceAsync, under the _AddingExtraDetail
        /// flag. extraDetailData is seeded empty before SetSelectedLanguageExtraDetailFields runs.
        /// </summary>
        public async void AddExtraDetailAsync(MenuAppItem_Ex _appItem, MenuAppItem_Ex extraDetail)
        {
            Task<Boolean> task1 = Task<Boolean>.Factory.StartNew(() =>
            {
                extraDetail.Insert();
                return true;
            });

            _appItem._AddingExtraDetail = true;
            try
            {
                if (await task1)
                {
                    extraDetail.extraDetailData = new List<PmAppData_Ex>();
                    _appItem._MyExtraDetails.Add(extraDetail);

                    _appItem.SetSelectedLanguageExtraDetailFields(extraDetail);
                }
                else
                {
                    MessageBox.Show("Add Extra Detail failed. Please try again", "New Detail", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                _appItem._AddingExtraDetail = false;
            }
        }

        private void MoveUpExtraDetailBtn_Click(object sender, RoutedEventArgs e)
        {
            this.MoveItemExtraDetail(true, this.appItem._SelectedExtraDetail);
        }

        private void MoveDownExtraDetailBtn_Click(object sender, RoutedEventArgs e)
        {
            this.MoveItemExtraDetail(false, this.appItem._SelectedExtraDetail);
        }

        /// <summary>
        /// Follows the same move-locally-then-save flow as MoveItemPrice, saving the order with
        /// MoveExtraDetailItem on the bound item.
        /// </summary>
        private void MoveItemExtraDetail(Boolean up, MenuAppItem_Ex item2Move)
        {
            if (up)
                this.appItem._MyExtraDetails.Move(this.appItem._MyExtraDetails.IndexOf(item2Move), Extensions.MoveDirection.Up);
            else
                this.appItem._MyExtraDetails.Move(this.appItem._MyExtraDetails.IndexOf(item2Move), Extensions.MoveDirection.Down);

            MoveItemExtraDetailAsync(this.appItem, item2Move, up);
        }

        /// <summary>
        /// Holds the detail's _Working flag while the order is saved; the result is awaited but not
        /// checked.
        /// </summary>
        public async void MoveItemExtraDetailAsync(MenuAppItem_Ex _appItem, MenuAppItem_Ex extraDetail, Boolean up)
        {
            Task<Boolean> task1 = Task<Boolean>.Factory.StartNew(() =>
            {
                return _appItem.MoveExtraDetailItem();
            });

            extraDetail._Working = true;
            try
            {
                await task1;
            }
            finally
            {
                extraDetail._Working = false;
            }
        }

        /// <summary>
        /// The extra detail to delete comes from the context menu item's DataContext.
        /// </summary>
        private void DeleteExtraDetailCntx_Click(object sender, RoutedEventArgs e)
        {
            MenuAppItem_Ex item = (sender as MenuItem).DataContext as MenuAppItem_Ex;

            MessageBoxResult result = MessageBox.Show("Are you sure you wnat to delete this Extra Detail?", "Delete", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                this.DeleteExtraDetailAsync(this.appItem, item);
            }
        }

        /// <summary>
        /// Deletes under the detail's own _Working flag. The detail is removed from _MyExtraDetails
        /// only on a true result.
        /// </summary>
        public async void DeleteExtraDetailAsync(MenuAppItem_Ex _appItem, MenuAppItem_Ex extraDetail)
        {
            Task<Boolean> task1 = Task<Boolean>.Factory.StartNew(() =>
            {
                return _appItem.DeleteExtraDetail(extraDetail);
            });

            extraDetail._Working = true;
            try
            {
                if (await task1)
                {
                    _appItem._MyExtraDetails.Remove(extraDetail);
                }
                else
                {
                    MessageBox.Show("Delete failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                extraDetail._Working = false;
            }
        }
        
        /// <summary>
        /// Applies the same normalise-and-compare rule to each extra detail's description, with the
        /// detail taken from the TextBox's DataContext.
        /// </summary>
        private void ExtraDetailDescTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            MenuAppItem_Ex item = (sender as TextBox).DataContext as MenuAppItem_Ex;
            if (item == null) return;

            if (item._ExtraDetailDescField != null)
            {
                if (item._ExtraDetailDescField._NewValue == "") item._ExtraDetailDescField._NewValue = null;

                if (item._ExtraDetailDescField._Value != item._ExtraDetailDescField._NewValue) item._ExtraDetailDescField._HasChanged = true;
                else item._ExtraDetailDescField._HasChanged = false;

                item._ExtraDetailDescField.SendPropertyChanged("_HasChanged");
            }
        }

        /// <summary>
        /// The detail is read from the Border's DataContext and checked before the payload, so
        /// drops on a row with no bound detail are ignored. The media checks match
        /// ImageFileBorder_Drop.
        /// </summary>
        private void ExtraDetailIconBorder_Drop(object sender, DragEventArgs e)
        {
            MenuAppItem_Ex item = (sender as Border).DataContext as MenuAppItem_Ex;
            if (item == null) return;

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> droppedFiles = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (droppedFiles != null && droppedFiles.Count > 0)
                {
                    LibraryMedia_Ex file = droppedFiles.First();
                    if (System.IO.Path.GetExtension(file._Name).ToUpper() != ".PNG")
                    {
                        MessageBox.Show("You can add only .png file", "Image File", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }

                    this.AddExtraDetailIconFile(item, file);
                }
            }
        }

        /// <summary>
        /// Uses the same update-or-create logic as AddMediaFile, but the record is typed
        /// ITEM_EXTRA_DETAIL_ICON and linked through _AppObjectID to the extra detail rather than
        /// to the item.
        /// </summary>
        private void AddExtraDetailIconFile(MenuAppItem_Ex extraDetail, LibraryMedia_Ex file)
        {
            if (extraDetail._ExtraDetailIcon != null)
            {
                extraDetail._ExtraDetailIcon._Value = file._Path.TrimStart('/');
                extraDetail._ExtraDetailIcon._NewValue = file._Path.TrimStart('/');
                extraDetail._ExtraDetailIcon._Name = System.IO.Path.GetFileName(file._Name);
                extraDetail._ExtraDetailIcon._Hash = file._Hash;
                extraDetail._ExtraDetailIcon._Type = MenuAppItem_Ex.DataObjectType.ITEM_EXTRA_DETAIL_ICON;
                extraDetail._ExtraDetailIcon._HasChanged = true;

                extraDetail._ExtraDetailIcon.SendPropertyChanged("_AllPath");
                extraDetail._ExtraDetailIcon.SendPropertyChanged("_NewValue");
                extraDetail.SendPropertyChanged("_ExtraDetailIcon");
            }
            else
            {
                extraDetail._ExtraDetailIcon = new PmAppData_Ex();
                extraDetail._ExtraDetailIcon._ID = Guid.NewGuid();
                extraDetail._ExtraDetailIcon._AppContentID = this.menuApp._ID;
                extraDetail._ExtraDetailIcon._Type = MenuAppItem_Ex.DataObjectType.ITEM_EXTRA_DETAIL_ICON;
                extraDetail._ExtraDetailIcon._Value = file._Path.TrimStart('/');
                extraDetail._ExtraDetailIcon._AppObjectID = extraDetail._ID;
                extraDetail._ExtraDetailIcon._IsFile = true;
                extraDetail._ExtraDetailIcon._Name = System.IO.Path.GetFileName(file._Name);
                extraDetail._ExtraDetailIcon._Hash = file._Hash;
                extraDetail._ExtraDetailIcon._No = null;
                extraDetail._ExtraDetailIcon._IsPacketMedia = false;

                extraDetail._ExtraDetailIcon._IsNew = true;
                extraDetail._ExtraDetailIcon._HasChanged = true;

                extraDetail._ExtraDetailIcon.SendPropertyChanged("_AllPath");
                extraDetail._ExtraDetailIcon.SendPropertyChanged("_NewValue");
                extraDetail.SendPropertyChanged("_ExtraDetailIcon");
            }
        }

        /// <summary>
        /// The detail comes from the Button's DataContext. A new icon is reset locally; a stored
        /// one goes to DeleteExtraDetailIconAsync, which also gets the bound item because
        /// DeleteExtraDetailIcon is called on the item.
        /// </summary>
        private void DeleteExtraDetailIconBtn_Click(object sender, RoutedEventArgs e)
        {
            MenuAppItem_Ex ed = (sender as Button).DataContext as MenuAppItem_Ex;
            if (ed == null) return;

            MessageBoxResult result = MessageBox.Show("Are you sure you want to delete Detail Icon?", "Detail Icon", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes && ed._ExtraDetailIcon != null)
            {
                if (ed._ExtraDetailIcon._IsNew)
                {
                    ed._ExtraDetailIcon = new PmAppData_Ex();
                    ed._ExtraDetailIcon._ID = Guid.NewGuid();
                    ed._ExtraDetailIcon._AppContentID = this.menuApp._ID;
                    ed._ExtraDetailIcon._Type = MenuAppItem_Ex.DataObjectType.ITEM_EXTRA_DETAIL_ICON;
                    ed._ExtraDetailIcon._AppObjectID = ed._ID;
                    ed._ExtraDetailIcon._IsFile = true;
                    ed._ExtraDetailIcon._No = null;
                    ed._ExtraDetailIcon._IsPacketMedia = false;

                    ed._ExtraDetailIcon._IsNew = true;
                    ed._ExtraDetailIcon._HasChanged = false;

                    ed._ExtraDetailIcon.SendPropertyChanged("_NewValue");
                    ed.SendPropertyChanged("_ExtraDetailIcon");
                }
                else
                {
                    this.DeleteExtraDetailIconAsync(this.appItem, ed);
                }
            }
        }

        /// <summary>
        /// The _DeletingExtraDetailIcon flag is on the detail, so only that row shows the delete in
        /// progress. On success the detail gets an empty placeholder icon record.
        /// </summary>
        public async void DeleteExtraDetailIconAsync(MenuAppItem_Ex _appItem, MenuAppItem_Ex ed)
        {
            Task<Boolean> task1 = Task<Boolean>.Factory.StartNew(() =>
            {
                return _appItem.DeleteExtraDetailIcon(ed);
            });

            ed._DeletingExtraDetailIcon = true;
            try
            {
                if (await task1)
                {
                    ed._ExtraDetailIcon = new PmAppData_Ex();
                    ed._ExtraDetailIcon._ID = Guid.NewGuid();
                    ed._ExtraDetailIcon._AppContentID = this.menuApp._ID;
                    ed._ExtraDetailIcon._Type = MenuAppItem_Ex.DataObjectType.ITEM_EXTRA_DETAIL_ICON;
                    ed._ExtraDetailIcon._AppObjectID = ed._ID;
                    ed._ExtraDetailIcon._IsFile = true;
                    ed._ExtraDetailIcon._No = null;
                    ed._ExtraDetailIcon._IsPacketMedia = false;

                    ed._ExtraDetailIcon._IsNew = true;
                    ed._ExtraDetailIcon._HasChanged = false;

                    ed.SendPropertyChanged("_ExtraDetailIcon");
                }
                else
                {
                    MessageBox.Show("Delete Detail Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                ed._DeletingExtraDetailIcon = false;
            }
        }
        
        /// <summary>
        /// Follows the same preview rule as the item image: the detail's icon record must have a
        /// non-empty _NewValue.
        /// </summary>
        private void OpenExtraDetailIconPreviewBtn_Click(object sender, RoutedEventArgs e)
        {
            MenuAppItem_Ex ed = (sender as Button).DataContext as MenuAppItem_Ex;
            if (ed != null && ed._ExtraDetailIcon != null && !string.IsNullOrEmpty(ed._ExtraDetailIcon._NewValue))
            {
                ImagePreview com = new ImagePreview();

                com.DataContext = ed._ExtraDetailIcon;
                com.Show();
            }
        }
    }
}
