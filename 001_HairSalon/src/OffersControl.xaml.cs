/*
 * A WPF control for the offers of the salon's selected store: it activates and inactivates offers,
 * guards selection changes against unsaved edits, creates new offers, edits an offer's products
 * and image, and discards or saves changes. All handlers reach shared state through the
 * HsHairSalon_Ex taken from DataContext, mainly its _SelectedDataStore and that store's
 * _SelectedOffer. Slow work (store calls, blob download, save) runs on a Task.Factory task and is
 * awaited from the UI thread. A busy flag on the offer (_ActivateDeactivate, _ResolvingImage or
 * _LoadingData) is raised while the task runs. After the await, the store's offer lists and the
 * offer's properties are updated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using HairSalonLib;
using BririLor;
using BririLor.Helpers;
using System.Collections.ObjectModel;

namespace HairSalon
{
    public partial class OffersControl : UserControl
    {
        /// <summary>
        /// Resolves to null whenever DataContext is not an HsHairSalon_Ex; every handler below
        /// dereferences it without a check, so the control needs that context before any user
        /// action.
        /// </summary>
        private HsHairSalon_Ex hairSalon { get { return DataContext as HsHairSalon_Ex; } }
        public OffersControl()
        {
            InitializeComponent();
        }

        

        private void ActivateOffer_Click(object sender, RoutedEventArgs e)
        {
            // The context menu item inherits the row's DataContext, which is how the clicked offer
            // is found; a non-offer context makes the handler do nothing.
            HsOffer_Ex offer = (sender as MenuItem).DataContext as HsOffer_Ex;
            if (offer != null)
            {
                if (MessageBox.Show("Are you sure you wnat to activate selected Offer?", "Activate Offer", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ActivateInactivateOfferAsync(hairSalon._SelectedDataStore, offer, true);
                }
            }
        }

        private void InactivateOffer_Click(object sender, RoutedEventArgs e)
        {
            HsOffer_Ex offer = (sender as MenuItem).DataContext as HsOffer_Ex;
            if (offer != null)
            {
                if (MessageBox.Show("Are you sure you wnat to inactivate selected Offer?", "Inactivate Offer", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ActivateInactivateOfferAsync(hairSalon._SelectedDataStore, offer, false);
                }
            }
        }

        /// <summary>
        /// ACtivae/Inactivate Offer Async
        /// </summary>
        private async void ActivateInactivateOfferAsync(HairSalonStore store, HsOffer_Ex offer, bool activate)
        {
            // The store call is started on a background task before the busy flag is raised; the
            // collections are touched only after the await, back on the UI thread.
            var t = Task.Factory.StartNew<bool>(() => { return store.ActivateInactivateOffer(offer, activate); });
            offer._ActivateDeactivate=true;
            try
            {
                var result = await t;
                if (result)
                {
                    if (activate)
                    {
                        // On success the offer moves between the active and inactive lists,
                        // inserted through AddSorted, so each offer sits in exactly one of the
                        // two.
                        store._MyOffersInactive.Remove(offer);
                        store._MyOffersActive.AddSorted(offer);
                    }
                    else
                    {
                        store._MyOffersActive.Remove(offer);
                        store._MyOffersInactive.AddSorted(offer);
                    }
                    // _MyOffers is replaced with a new collection copied from whichever list is
                    // currently shown, rather than edited in place, so the displayed list picks up
                    // the move.
                    if (store._ShowActiveOffers)
                        store._MyOffers = new ObservableCollection<HsOffer_Ex>(store._MyOffersActive);
                    else
                        store._MyOffers = new ObservableCollection<HsOffer_Ex>(store._MyOffersInactive);
                }
                else
                {
                    // A false result leaves both lists untouched and only reports the failure.
                    if (activate)
                        MessageBox.Show("Activate Offer has failed. Please try again.", "Activate Offer", MessageBoxButton.OK, MessageBoxImage.Hand);
                    else
                        MessageBox.Show("Inactivate Offer has failed. Please try again.", "Inactivate Offer", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                // Runs whether the task succeeded, returned false or threw, so the offer never
                // stays marked busy.
                offer._ActivateDeactivate = false;
            }
        }

        /// <summary>
        /// Handle New Points textBox PreviewTextInput 
        /// </summary>
        private void NewPointsTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("^[0-9]+$");
            // Checks the text the box would hold after this input: the typed text is inserted at
            // the caret. With "12" and the caret at 1, typing "5" gives "152" and is allowed,
            // while typing "a" gives "1a2" and is blocked by Handled. Selected text is not removed
            // from the candidate string.
            e.Handled = !regex.IsMatch((sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.Text));
        }

        /// <summary>
        /// offersList PreviewMouseDown
        /// </summary>
        private void offersList_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The clicked element inherits the row's DataContext, so any click inside an offer row
            // yields that offer.
            FrameworkElement fe = (FrameworkElement)e.OriginalSource;
            HsOffer_Ex offer = fe.DataContext as HsOffer_Ex;
            if (offer != null)
            {
                if (hairSalon._SelectedDataStore._SelectedOffer != null)
                {
                    // A prompt appears only when the current selection is new or edited and
                    // differs from the clicked offer; otherwise the event goes on to the list
                    // untouched.
                    if ((hairSalon._SelectedDataStore._SelectedOffer._IsNew) ||
                        (hairSalon._SelectedDataStore._SelectedOffer.HasChanges()))
                    {
                        if (hairSalon._SelectedDataStore._SelectedOffer != offer)
                        {
                            if (hairSalon._SelectedDataStore._SelectedOffer._IsNew)
                            {
                                // Answering No marks the mouse-down handled so the list keeps its
                                // current selection; Yes assigns the clicked offer directly,
                                // dropping the unsaved work.
                                if (MessageBox.Show("You haven't saved new Offer. You want to change selection and lose changes?", "Select Offer", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                                    e.Handled = true;
                                else
                                    hairSalon._SelectedDataStore._SelectedOffer = offer;
                            }
                            else
                            {
                                if (MessageBox.Show("You haven't saved Offer changes. You want to change selection and lose changes?", "Select Offer", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                                    e.Handled = true;
                                else
                                    hairSalon._SelectedDataStore._SelectedOffer = offer;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Handle New Offer click add new Offer
        /// </summary>
        private void NewOfferBtn_Click(object sender, RoutedEventArgs e)
        {
            // Stays true unless the user declines one of the prompts below; with no selected
            // offer, or a clean one, creation goes ahead without asking.
            Boolean yesNo = true;
            if (hairSalon._SelectedDataStore._SelectedOffer != null)
            {
                if (hairSalon._SelectedDataStore._SelectedOffer._IsNew)
                {
                    if (MessageBox.Show("Continue with creation?\nCreation of new Offer will be lost", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                        yesNo = false;
                }
                else if (hairSalon._SelectedDataStore._SelectedOffer.HasChanges())
                {
                    if (MessageBox.Show("Continue with creation?\nAny changes you have made to selected Offer will be lost", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                        yesNo = false;
                }
            }
            if (yesNo)
            {
                // The selection passes through null before the new offer is assigned.
                hairSalon._SelectedDataStore._SelectedOffer = null;
                HsOffer_Ex offer = new HsOffer_Ex();
                // The new offer gets a fresh Guid, the salon's company ID, the selected store's ID
                // as branch, active state and the shared SqlFactory. _IsNew marks it unsaved, so
                // the selection, discard and save handlers treat it as pending creation. It is not
                // put in any list until SaveOfferAsync succeeds.
                offer._ID = Guid.NewGuid();
                offer._CompanyID = hairSalon._CompanyID;
                offer._BranchID = hairSalon._SelectedDataStore._ID;
                offer._Active = true;
                offer.SqlFactory = hairSalon.SqlFactory;
                offer._IsNew = true;
                hairSalon._SelectedDataStore._SelectedOffer = offer;
                // Enables the discard and save actions for the pending creation.
                hairSalon._SelectedDataStore._CanDiscardChnagesOffer = true;
                hairSalon._SelectedDataStore._CanSaveOffer = true;
            }
        }

        /// <summary>
        /// DoubleClick on offerProducts ListView
        /// </summary>
        protected void HandleOfferProductDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Expects a selected offer; a product is added only if no product with the same _ID is
            // already in the offer.
            HsProduct_Ex product = (sender as ListViewItem).DataContext as HsProduct_Ex;
            if (product != null)
            {
                if (hairSalon._SelectedDataStore._SelectedOffer._MyProducts.FirstOrDefault(i => i._ID == product._ID) == null)
                {
                    hairSalon._SelectedDataStore._SelectedOffer._MyProducts.AddSorted(product);
                    // _ProductsChanged is recomputed after each add or remove instead of being set
                    // to true, so adding and then removing the same product can clear it again.
                    hairSalon._SelectedDataStore._SelectedOffer._ProductsChanged = hairSalon._SelectedDataStore._SelectedOffer.productsHasChanged();
                }
                else
                    MessageBox.Show("Product has already been added.", "Add Product", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Remove Product
        /// </summary>
        private void RemoveProductCntx_Click(object sender, RoutedEventArgs e)
        {
            HsProduct_Ex product = (sender as MenuItem).DataContext as HsProduct_Ex;
            if (product != null)
            {
                // Removal is by reference, and _ProductsChanged is recomputed from the resulting
                // list.
                hairSalon._SelectedDataStore._SelectedOffer._MyProducts.Remove(product);
                hairSalon._SelectedDataStore._SelectedOffer._ProductsChanged = hairSalon._SelectedDataStore._SelectedOffer.productsHasChanged();
            }
        }

        /// <summary>
        /// Drop to add Image
        /// </summary>
        private void ImageBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only the first dropped item is used; anything that is not a non-empty
                // List<LibraryMedia_Ex> is ignored.
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();
                    // The extension is upper-cased before comparison, so "a.Png" passes as ".PNG"
                    // and "a.jpeg" as ".JPEG", while "a.jpg" gives ".JPG" and is rejected.
                    if (System.IO.Path.GetExtension(file._Name).ToUpper() != ".PNG" && System.IO.Path.GetExtension(file._Name).ToUpper() != ".JPEG")
                        MessageBox.Show("You can add only .png for Image", "Add Image", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                        CheckImageDimensionsAsync(file);
                }
            }
        }

        /// <summary>
        /// Check Image if has right dimensions
        /// </summary>
        public async void CheckImageDimensionsAsync(LibraryMedia_Ex file)
        {
            // The background task downloads the blob through AzureStorageHelper, decodes it with
            // System.Drawing and reports one of three strings. "ok" means exactly 560 wide by 620
            // high, "dimensions" means any other size, and "failed" means any exception during
            // download or decoding.
            var t = Task.Factory.StartNew<String>(() =>
            {
                try
                {
                    AzureStorageHelper helper = new AzureStorageHelper();
                    Byte[] bytes = helper.GetBlob(file._MyContainer, file._ContainerName, file._StoragePath);
                    using (Stream strm = new MemoryStream(bytes))
                    {
                        System.Drawing.Image dImage = System.Drawing.Image.FromStream(strm);
                        if (dImage.Height == 620 && dImage.Width == 560)
                            return "ok";
                        else
                            return "dimensions";
                    }
                }
                catch
                {
                    return "failed";
                }
            });
            // The offer selected at drop time is captured so the busy flag is raised and cleared
            // on that same offer, even if the selection changes during the download.
            HsOffer_Ex offer = hairSalon._SelectedDataStore._SelectedOffer;
            offer._ResolvingImage = true;
            try
            {
                var result = await t;
                if (result == "ok")
                {
                    offer._ResolvingImage = false;
                    // The image is attached only if that offer is still selected after the await;
                    // otherwise a checked image is dropped silently instead of landing on another
                    // offer.
                    if (offer == hairSalon._SelectedDataStore._SelectedOffer)
                        AddImage(file);
                }
                else if (result == "dimensions")
                {
                    offer._ResolvingImage=false;
                    MessageBox.Show("Image size must be width:560px, height:620px.", "Image", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    offer._ResolvingImage=false;
                    MessageBox.Show("Add Image failed. Please try again", "Image", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            catch
            {
                // Clears the flag if the await itself throws, so the offer does not stay marked as
                // resolving.
                offer._ResolvingImage = false;
            }
        }

        /// <summary>
        /// Add Image
        /// </summary>
        private void AddImage(LibraryMedia_Ex file)
        {
            // The pending path is kept apart from the saved _ImagePath, with leading slashes
            // stripped: "/offers/a.png" becomes "offers/a.png". The image is then downloaded from
            // the pending path and _HasImage is set.
            hairSalon._SelectedDataStore._SelectedOffer._NewImagePath = file._Path.TrimStart(new Char[] { '/' });
            hairSalon._SelectedDataStore._SelectedOffer.DownloadImageAsync();
            hairSalon._SelectedDataStore._SelectedOffer._HasImage = true;
        }

        /// <summary>
        /// Remove Offer Image
        /// </summary>
        private void RemoveOfferImageBtn_Click(object sender, RoutedEventArgs e)
        {
            // There are three cases. With a saved image and a different pending one, the pending
            // path reverts to the saved path and the saved image is downloaded again, undoing the
            // replacement. With the pending path equal to the saved one, the image is cleared
            // entirely. With no saved image, any pending image is dropped.
            if (!String.IsNullOrEmpty(hairSalon._SelectedDataStore._SelectedOffer._ImagePath))
            {
                if (hairSalon._SelectedDataStore._SelectedOffer._ImagePath != hairSalon._SelectedDataStore._SelectedOffer._NewImagePath)
                {
                    hairSalon._SelectedDataStore._SelectedOffer._ImageBlob = null;
                    hairSalon._SelectedDataStore._SelectedOffer._NewImagePath = hairSalon._SelectedDataStore._SelectedOffer._ImagePath;
                    hairSalon._SelectedDataStore._SelectedOffer.DownloadImageAsync();
                }
                else
                {
                    hairSalon._SelectedDataStore._SelectedOffer._ImageBlob = null;
                    hairSalon._SelectedDataStore._SelectedOffer._NewImagePath=null;
                    hairSalon._SelectedDataStore._SelectedOffer._HasImage = false;
                }
            }
            else
            {
                // The pending path is reset to the saved path, here null or empty, so a dropped
                // but unsaved image is forgotten.
                hairSalon._SelectedDataStore._SelectedOffer._NewImagePath = hairSalon._SelectedDataStore._SelectedOffer._ImagePath;
                hairSalon._SelectedDataStore._SelectedOffer._HasImage = false;
                hairSalon._SelectedDataStore._SelectedOffer._ImageBlob = null;
            }
        }


        #region Discard/Save

        /// <summary>
        /// Click to Discard changes to Offer
        /// </summary>
        private void DiscardChnagesOfferBtn_Click(object sender, RoutedEventArgs e)
        {
            // An unsaved new offer is cancelled by clearing the selection and disabling save and
            // discard. An edited existing offer is reloaded through LoadDataAsync. An unchanged
            // offer is left alone.
            if (hairSalon._SelectedDataStore._SelectedOffer != null)
            {
                if (hairSalon._SelectedDataStore._SelectedOffer._IsNew)
                {
                    if (MessageBox.Show("Are you sure you want to cancel creation?", "Cancel Creation", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        hairSalon._SelectedDataStore._CanDiscardChnagesOffer = false;
                        hairSalon._SelectedDataStore._CanSaveOffer = false;
                        hairSalon._SelectedDataStore._SelectedOffer = null;
                    }
                }
                else if (hairSalon._SelectedDataStore._SelectedOffer.HasChanges())
                {
                    if (MessageBox.Show("Are you sure you want to discard changes?", "Discard Changes", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        hairSalon._SelectedDataStore._SelectedOffer.LoadDataAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Save Offer
        /// </summary>
        private void SaveOfferBtn_Click(object sender, RoutedEventArgs e)
        {
            HsOffer_Ex offer = hairSalon._SelectedDataStore._SelectedOffer;
            if (offer != null)
            {
                // A save needs a name plus positive points or at least one product. Name "Spring"
                // with null points and two products passes; "Spring" with 0 points and no products
                // shows the message.
                if ((!String.IsNullOrEmpty(offer._NewName)) &&
                    ((offer._NewPoints!=null && offer._NewPoints>0) || 
                    (offer._MyProducts != null && offer._MyProducts.Count>0)))
                {
                    // A valid offer with no changes that is not new is not saved again.
                    if (offer._IsNew || offer.HasChanges())
                        SaveOfferAsync(offer);
                }
                else
                    MessageBox.Show("You must fill a Name for the Offer and fill Points or/and add Products", "Save Offer", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                
            }
        }

        /// <summary>
        /// Save Offer
        /// </summary>
        public async void SaveOfferAsync(HsOffer_Ex offer)
        {
            // Save runs on a background task while _LoadingData marks the offer busy.
            var t = Task.Factory.StartNew<Boolean>(() => { return offer.Save(); });
            offer._LoadingData = true;
            try
            {
                bool result = await t;
                if (result)
                {
                    // A newly created offer joins the active list only after its first successful
                    // save, since new offers start active. _MyOffers is rebuilt only when the
                    // active list is the one shown.
                    if (offer._IsNew)
                    {
                        offer._IsNew = false;
                        hairSalon._SelectedDataStore._MyOffersActive.AddSorted(offer);
                        if (hairSalon._SelectedDataStore._ShowActiveOffers)
                            hairSalon._SelectedDataStore._MyOffers = new ObservableCollection<HsOffer_Ex>(hairSalon._SelectedDataStore._MyOffersActive);
                    }
                    // _MyProductsPoints takes _Points when set, otherwise the sum of the products'
                    // points. For example, products worth 10 and 15 give 25. _PointsToShow is then
                    // raised so bindings refresh, and the offer reloads its data.
                    if (offer._Points != null)
                        offer._MyProductsPoints = offer._Points;
                    else if(offer._MyProducts!=null && offer._MyProducts.Count>0)
                        offer._MyProductsPoints = offer._MyProducts.Sum(i => i._Points);
                    offer.SendPropertyChanged("_PointsToShow");
                    offer.LoadDataAsync();
                }
                else
                {
                    // On a false result only the flag is cleared here; the offer keeps its unsaved
                    // state so the user can retry.
                    MessageBox.Show("Save Offer failed. Please try again", "Save Offer", MessageBoxButton.OK, MessageBoxImage.Hand);
                    offer._LoadingData=false;
                }
            }
            catch
            {
                // An exception from the save task only clears the busy flag; no message is shown.
                offer._LoadingData = false;
            }
        }

        #endregion
    }
}
