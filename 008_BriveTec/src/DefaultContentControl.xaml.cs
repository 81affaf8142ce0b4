/*
 * Backs a WPF editor for a workspace's default content template: it loads the template on a
 * background task, makes it the control's DataContext, and lets the user replace the logo, font
 * and SVG background by dragging files in, with revert and delete actions for each. Each long
 * operation follows one pattern: a Task starts on the thread pool, a busy flag on the template or
 * workspace is raised, the awaited result updates template flags back on the UI thread, and a
 * finally block lowers the flag. Before a dropped file overwrites an existing media item, a
 * field-by-field snapshot is kept in the matching _Old property so a later revert can restore it.
 * Changes to a fixed set of template properties rewrite the template HTML through SaveHtml, and
 * the preview button opens the resulting index.html in a browser.
 */
using Microsoft.WindowsAzure.Storage.Blob;
using BririLor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;

namespace BriveTec
{
  public partial class DefaultContentControl : UserControl
  {
    /// <summary>
    /// Registered without metadata, so the default is null; LoadDefaultContent and most handlers
    /// dereference Space, so it must be set (typically by a binding in the hosting XAML) before
    /// they run.
    /// </summary>
    public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(DefaultContentControl));

    public Workspace Space
    {
      get { return (Workspace)GetValue(SpaceProperty); }
      set { SetValue(SpaceProperty, value); }
    }

    /// <summary>
    /// The template currently shown, taken from DataContext; it is null whenever DataContext is not
    /// a TagTemplate_Ex, which callers that dereference it without a check assume does not happen.
    /// </summary>
    private TagTemplate_Ex tagTemplate
    {
      get { return this.DataContext as TagTemplate_Ex; }
    }

    public DefaultContentControl()
    {
      InitializeComponent();
    }
    /// <summary>
    /// Entry point for a one-time load: if the workspace has already resolved its template, or a
    /// load is still in flight, it returns without starting a second load. The reload button calls
    /// LoadDefaultContentAsync directly and skips this guard.
    /// </summary>
    public void LoadDefaultContent()
    {
      if (Space._DefaultContentTemplateResolved || Space._DefaultContentTemplateResolving)
        return;

      LoadDefaultContentAsync(Space);
    }
    private void ReloadDefaultContentBtn_Click(object sender, RoutedEventArgs e)
    {
      LoadDefaultContentAsync(Space);
    }
    /// <summary>
    /// The workspace load runs on a thread-pool task; the await resumes on the WPF dispatcher, so
    /// everything after it may touch controls directly.
    /// </summary>
    public async void LoadDefaultContentAsync(Workspace space)
    {
      var task = Task<bool>.Factory.StartNew(() =>
      {
        return space.LoadDefaultContent();
      });

      // A previous failure's error panel is hidden before the new attempt, and it is shown again
      // only if this attempt returns false.
      ErrorReloadPanel.Visibility = System.Windows.Visibility.Hidden;

      // The resolving flag is what LoadDefaultContent checks, so it is raised here and cleared in
      // finally even if the load throws, otherwise no later LoadDefaultContent call could start a
      // load.
      Space._DefaultContentTemplateResolving = true;
      LoadDefaultContentProg.Visibility = System.Windows.Visibility.Visible;
      try
      {
        var result = await task;
        // A true result marks the workspace resolved, which makes later LoadDefaultContent calls
        // return at once.
        if (result)
        {
          Space._DefaultContentTemplateResolved = true;
          TopGrid.Visibility = System.Windows.Visibility.Visible;
          // The template was set on the worker thread and its binding passes it on only later, so the
          // one just loaded is taken here.
          SetCurrentValue(DataContextProperty, space._SelectedTagTemplate);

          if (tagTemplate != null)
          {
            // Each text field style gets a back reference to its owning template; the styles come
            // from the freshly loaded template, so they are relinked on every load.
            foreach (TagTextFieldStyle_Ex style in tagTemplate._MyTextFields)
            {
              style._MyTagTemplate = tagTemplate;             
            }
            // Removing before adding keeps exactly one subscription when the same template object
            // is loaded again, so a single property change does not trigger SaveHtml twice.
            tagTemplate.PropertyChanged -= tagTemplate_PropertyChanged;
            tagTemplate.PropertyChanged += tagTemplate_PropertyChanged;

            // Applies the portrait or landscape HTML size to the newly bound template, since its
            // size fields may not match the current orientation choice.
            PreviewSizeChange();
            navigateTo();
          }
        }
        else
          ErrorReloadPanel.Visibility = System.Windows.Visibility.Visible;
      }
      finally
      {
        Space._DefaultContentTemplateResolving = false;
        LoadDefaultContentProg.Visibility = System.Windows.Visibility.Hidden;
      }
    }
    /// <summary>
    /// Reacts only to the listed property names; any one of them rewrites the template HTML and
    /// refreshes. The non-short-circuit | evaluates every comparison but gives the same true or
    /// false as ||. _HtmlHeight is not listed while _HtmlWidth is, and PreviewSizeChange assigns
    /// height first, so a save triggered by the width change sees both new sizes.
    /// </summary>
    void tagTemplate_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "_BackgroundColor" |
           e.PropertyName == "_LogoLeft" |
           e.PropertyName == "_LogoRight" |
           e.PropertyName == "_MyFont" |
           e.PropertyName == "_HasFont" |
           e.PropertyName == "_Subtitle" |
           e.PropertyName == "_HasSubtitle" |
           e.PropertyName == "_HasTitle" |
           e.PropertyName == "_HasPrice" |
           e.PropertyName == "_HasLogo" |
           e.PropertyName == "_TitleField" |
           e.PropertyName == "_SubtitleField" |
           e.PropertyName == "_DetailDescField" |
           e.PropertyName == "_DetailNameField" |
           e.PropertyName == "_PriceField" |
           e.PropertyName == "_HtmlWidth" |
           e.PropertyName == "_SelectedCurrency" |
           e.PropertyName == "_HasUserSvg")
      {
        tagTemplate.SaveHtml();
        navigateTo();
      }
    }

    private void colorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color> e)
    {
    }
    /// <summary>
    /// Sizes the buffer to the file length and fills it with a single Read call; the stream is
    /// opened read-only and closed by the using block.
    /// </summary>
    private byte[] ReadImageByte(string filepath)
    {
      using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
      {
        byte[] imgbyte = new byte[fs.Length];
        fs.Read(imgbyte, 0, (int)fs.Length);

        return imgbyte;
      }
    }
    /// <summary>
    /// Accepts only images of exactly 512 by 512 pixels; a 512 by 400 PNG returns false. The image
    /// is disposed on both paths so the file is not kept open. Image.FromFile throws for files it
    /// cannot decode, and that exception reaches the caller.
    /// </summary>
    public bool IsImageDimsValid(string path)
    {
      System.Drawing.Image img = System.Drawing.Image.FromFile(path);

      if (img.Height == 512 && img.Width == 512)
      {
        img.Dispose();
        img = null;
        return true;
      }
      else
      {
        img.Dispose();
        img = null;
        return false;
      }
    }


    private void SaveTemplateBtn_Click(object sender, RoutedEventArgs e)
    {
      // Saves to the container of the workspace's company and the workspace environment.
      SaveTemplateAsync(tagTemplate, Space._Company._ContainerName, Space._Environment);
    }
    /// <summary>
    /// The save runs on a thread-pool task while _Saving is raised on the template; the flag is
    /// lowered in finally, including on the early return after a failure message.
    /// </summary>
    public async void SaveTemplateAsync(TagTemplate_Ex template, string containerName, string Environment)
    {
      var task = Task<bool>.Factory.StartNew(() =>
      {
        return template.Save(containerName, Environment);
      });

      template._Saving = true;
      try
      {
        var result = await task;
        if (!result)
        {
          MessageBox.Show("Saving template has failed. Please try again.", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
        else
        {
          // After a successful save the new-font and new-logo markers are cleared, so the media
          // now stored count as the saved state.
          tagTemplate._HasNewFont = false;
          tagTemplate._HasNewLogo = false;
        }
      }
      finally
      {
        template._Saving = false;
      }

    }
    private void PreviewGrid_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      PreviewSizeChange();
    }
    /// <summary>
    /// Portrait gives a 432 wide by 768 high preview, landscape the same two numbers swapped;
    /// nothing happens when there is no template.
    /// </summary>
    public void PreviewSizeChange()
    {
      if (tagTemplate != null && tagTemplate._IsPortraitSelected)
      {
        tagTemplate._HtmlHeight = "768";
        tagTemplate._HtmlWidth = "432";
      }
      else if (tagTemplate != null && !tagTemplate._IsPortraitSelected)
      {
        tagTemplate._HtmlHeight = "432";
        tagTemplate._HtmlWidth = "768";
      }
    }

    private void LandscapeRadio_Checked(object sender, RoutedEventArgs e)
    {
      PreviewSizeChange();
    }

    private void PortraitRadio_Checked(object sender, RoutedEventArgs e)
    {
      PreviewSizeChange();
    }

    /// <summary>
    /// The subtitle is committed to the template only when Enter is pressed, not on each keystroke.
    /// </summary>
    private void SubtitleText_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Enter)
      {
        tagTemplate._MySubtitle = SubtitleText.Text;
      }
    }

    #region Currency

    private void PopupImageCurrency_MouseEnter(object sender, MouseEventArgs e)
    {
      CurrencyPopup.IsOpen = true;
    }

    private void PopupImageCurrency_MouseLeave(object sender, MouseEventArgs e)
    {
      CurrencyPopup.IsOpen = false;
    }
    #endregion

    private void ReloadAllBtn_Click(object sender, RoutedEventArgs e)
    {
      ReLoadDefaultContentAsync(Space);
    }
    /// <summary>
    /// Unlike LoadDefaultContentAsync, this ignores the workspace guard flags and the boolean
    /// result: it always rebinds DataContext to whatever template the workspace then holds.
    /// </summary>
    public async void ReLoadDefaultContentAsync(Workspace space)
    {
      var task = Task<bool>.Factory.StartNew(() =>
      {
        return space.LoadDefaultContent();
      });

      // The template shown before the reload is captured so that the same object gets its
      // _ReloadingData flag cleared in finally, even though DataContext is replaced in the middle.
      var reloadingTemplate = tagTemplate;
      if (reloadingTemplate != null)
        reloadingTemplate._ReloadingData = true;
      try
      {
        var result = await task;
        // SetCurrentValue, unlike SetValue, changes DataContext without removing a binding set on
        // it.
        SetCurrentValue(DataContextProperty, space._SelectedTagTemplate);

          // Same relinking, single subscription and size update as after a first load.
          if (tagTemplate != null)
          {
            foreach (TagTextFieldStyle_Ex style in tagTemplate._MyTextFields)
            {
              style._MyTagTemplate = tagTemplate;
            }
            tagTemplate.PropertyChanged -= tagTemplate_PropertyChanged;
            tagTemplate.PropertyChanged += tagTemplate_PropertyChanged;

            PreviewSizeChange();
            navigateTo();
          }
      }
      finally
      {
        if (reloadingTemplate != null)
          reloadingTemplate._ReloadingData = false;
      }
    }
    #region Logo image
    /// <summary>
    /// Only the first dropped file is used. It must have a .png extension in any letter case
    /// (ToUpperInvariant turns "logo.png" into ".PNG") and be 512 by 512 pixels; otherwise an
    /// information message is shown and nothing changes. Any exception during the handling, such as
    /// from reading the file, is caught and the handler ends without a message.
    /// </summary>
    private void LogoImage_Drop(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
      {
        try
        {
          // Note that you can have more than one file.
          string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
          string filepath = files[0];
          string fileExt = Path.GetExtension(filepath).ToUpperInvariant();
          if (fileExt == ".PNG")
          {
            if (IsImageDimsValid(filepath))
            {
              // With no logo yet, a new media record is built and linked to the template through
              // _LogoID; _IsNew marks it as not yet stored.
              if (tagTemplate._MyLogo == null)
              {
                Media_Ex newMedia = new Media_Ex();
                newMedia._ID = Guid.NewGuid();
                tagTemplate._LogoID = newMedia._ID;
                newMedia._CountryID = Space._SelectedCountry._ID;
                newMedia._CompanyID = Space._Company._ID;
                newMedia._Type = "Logo";
                newMedia._FilePath = filepath;
                newMedia._ContainerName = Space._Company._ContainerName;
                newMedia._Blob = ReadImageByte(filepath);
                // The name is the part after the last backslash, so "C:\img\logo.png" gives
                // "logo.png", and the storage path becomes container\country
                // name\DefaultContentTemplate\Logo\logo.png.
                newMedia._Name = filepath.Split(new char[] { '\\' }).Last();
                newMedia._Path = Space._Company._ContainerName + "\\" + Space._SelectedCountry._Name + "\\DefaultContentTemplate\\Logo\\" + newMedia._Name;
                newMedia._Hash = Space.GetHash(filepath);
                newMedia._IsNew = true;
                newMedia.SqlFactory = Space._SqlFactory;
                tagTemplate._MyLogo = newMedia;
                tagTemplate._HasLogo = true;
                tagTemplate._HasNewLogo = true;
                tagTemplate.LoadNewLogo();

                // The new logo is loaded into the template before the HTML is rewritten, so the
                // saved HTML refers to it.
                tagTemplate.SaveHtml();
                navigateTo();
              }
              else
              {
                // The snapshot is taken only when none exists, so after several drops a revert
                // returns to the logo that was there before the first drop, not to the previous
                // drop.
                if (tagTemplate._OldLogo == null)
                {
                  CopyLogoObject(false);
                }

                FileInfo fiFont = new FileInfo(filepath);
                // The existing media object is updated in place and keeps its _ID; only hash,
                // container, bytes, name, paths and flags change.
                tagTemplate._MyLogo._Hash = Space.GetHash(filepath);
                tagTemplate._MyLogo._ContainerName = Space._Company._ContainerName;
                tagTemplate._MyLogo._Blob = ReadImageByte(filepath);
                tagTemplate._MyLogo._Name = filepath.Split(new char[] { '\\' }).Last();
                tagTemplate._MyLogo._Path = Space._Company._ContainerName + "\\" + Space._SelectedCountry._Name + "\\DefaultContentTemplate\\Logo\\" + tagTemplate._MyLogo._Name;
                tagTemplate._MyLogo._FilePath = filepath;
                tagTemplate._HasNewLogo = true;
                tagTemplate._HasLogo = true;
                tagTemplate.LoadNewLogo();
                tagTemplate.SaveHtml();
                navigateTo();
              }
            }
            else
            {
              MessageBox.Show("Logo size must be 512 x 512 pixels.", "Logo", MessageBoxButton.OK, MessageBoxImage.Information);
              return; 
            }
          }
          else
          {
            MessageBox.Show("Valid file type of logo is PNG.", "Logo", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
          }
        }
        catch { }
      }
    }
    /// <summary>
    /// With revert false, copies the current logo's fields into a new object stored as _OldLogo;
    /// _MyLogo must not be null. With revert true, builds a new _MyLogo from _OldLogo and clears
    /// the snapshot; _OldLogo must not be null. _Blob is assigned by reference, but a later drop
    /// assigns a new array to _MyLogo._Blob, so the snapshot keeps the earlier bytes.
    /// </summary>
    public void CopyLogoObject(bool revert)
    {
      if (!revert)
      {
        Media_Ex oldLogo = new Media_Ex();
        oldLogo._ID = tagTemplate._MyLogo._ID;
        oldLogo._CountryID = tagTemplate._MyLogo._CountryID;
        oldLogo._CompanyID = tagTemplate._MyLogo._CompanyID;
        oldLogo._Type = tagTemplate._MyLogo._Type;
        oldLogo._FilePath = tagTemplate._MyLogo._FilePath;
        oldLogo._ContainerName = tagTemplate._MyLogo._ContainerName;
        oldLogo._Blob = tagTemplate._MyLogo._Blob;
        oldLogo._Name = tagTemplate._MyLogo._Name;
        oldLogo._Path = tagTemplate._MyLogo._Path;
        oldLogo._Hash = tagTemplate._MyLogo._Hash;
        oldLogo._BlobName = tagTemplate._MyLogo._BlobName;
        oldLogo.SqlFactory = tagTemplate._MyLogo.SqlFactory;
        tagTemplate._OldLogo = oldLogo;
      }
      else
      {
        Media_Ex newMedia = new Media_Ex();
        newMedia._ID = tagTemplate._OldLogo._ID;
        newMedia._CountryID = tagTemplate._OldLogo._CountryID;
        newMedia._CompanyID = tagTemplate._OldLogo._CompanyID;
        newMedia._Type = tagTemplate._OldLogo._Type;
        newMedia._FilePath = tagTemplate._OldLogo._FilePath;
        newMedia._ContainerName = tagTemplate._OldLogo._ContainerName;
        newMedia._Blob = tagTemplate._OldLogo._Blob;
        newMedia._Name = tagTemplate._OldLogo._Name;
        newMedia._Path = tagTemplate._OldLogo._Path;
        newMedia._Hash = tagTemplate._OldLogo._Hash;
        newMedia._BlobName = tagTemplate._OldLogo._BlobName;
        newMedia.SqlFactory = tagTemplate._OldLogo.SqlFactory;
        tagTemplate._MyLogo = newMedia;
        tagTemplate._OldLogo = null;
      }
    }
    private void RevertLogoBtn_Click(object sender, RoutedEventArgs e)
    {
      RevertLogoAsync(tagTemplate, Space._Container);
    }
    /// <summary>
    /// The logo is hidden while the worker reverts it; _HasLogo.Value throws if the flag is null,
    /// so the template must carry a value before a revert.
    /// </summary>
    public async void RevertLogoAsync(TagTemplate_Ex template, CloudBlobContainer container)
    {
      var task = Task<bool>.Factory.StartNew(() =>
      {
        return template.RevertLogo(container);
      });

      template._RevertingLogo = true;
      try
      {
        bool oldHasLogo = tagTemplate._HasLogo.Value;
        tagTemplate._HasLogo = false;
        var result = await task;
        // On success, a snapshot is restored into _MyLogo and the earlier visibility comes back;
        // without a snapshot there is nothing to show, so the logo stays hidden. On failure only
        // the earlier visibility is restored.
        if (result)
        {
          tagTemplate._HasNewLogo = false;
          if (tagTemplate._OldLogo != null)
          {
            CopyLogoObject(true);
            tagTemplate._HasLogo = oldHasLogo;               
          }
          else
          {
            tagTemplate._HasLogo = false;
          }
          tagTemplate.SaveHtml();
          navigateTo();
        }
        else
        {
          tagTemplate._HasLogo = oldHasLogo;
        }
      }
      finally
      {
        template._RevertingLogo = false;
      }
    }
    /// <summary>
    /// The left and right logo checks exclude each other: checking one clears the other's template
    /// flag.
    /// </summary>
    private void RightLogoCehck_Checked(object sender, RoutedEventArgs e)
    {
      tagTemplate._LogoLeft = false;
    }

    private void LeftLogoCehck_Checked(object sender, RoutedEventArgs e)
    {
      tagTemplate._LogoRight = false;
    }

    private void DeleteLogoBtn_Click(object sender, RoutedEventArgs e)
    {
      DeleteLogoAsync(tagTemplate, Space._Environment);
    }
    /// <summary>
    /// The ID and visibility are cleared before awaiting so the UI drops the logo at once; their
    /// earlier values are kept in locals and written back if the delete returns false.
    /// _LogoID.Value throws when no logo ID is set.
    /// </summary>
    public async void DeleteLogoAsync(TagTemplate_Ex template, string Environment)
    {
      var task = Task<bool>.Factory.StartNew(() =>
      {
        return template.DeleteMyLogo(Environment);
      });

      template._DeletingLogo = true;
      try
      {
        Guid Logoid = tagTemplate._LogoID.Value;
        bool hasLOGO = tagTemplate._HasLogo.Value;
        bool hasnewLogo = tagTemplate._HasNewLogo;
        tagTemplate._LogoID = null;
        tagTemplate._HasLogo = false;
        var result = await task;
        // A successful delete removes both the current logo and any revert snapshot, so nothing is
        // left to revert to.
        if (result)
        {
          tagTemplate._MyLogo = null;
          tagTemplate._OldLogo = null;
          tagTemplate._HasLogo = false;
          tagTemplate._HasNewLogo = false;
          navigateTo();
        }
        else
        {
          tagTemplate._LogoID = Logoid;
          tagTemplate._HasLogo = hasLOGO;
          tagTemplate._HasNewLogo = hasnewLogo;
          MessageBox.Show("Delete svg has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
      }
      finally
      {
        template._DeletingLogo = false;
      }

    }
    #endregion

    #region Font
    /// <summary>
    /// Only the first dropped file is used and, unlike the logo and SVG drops, its extension is not
    /// checked. Exceptions anywhere in the handling are caught and the handler ends silently.
    /// </summary>
    private void FontBox_Drop(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
      {
        try
        {
          // Note that you can have more than one file.
          string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
          string filepath = files[0];

          // With no font yet, a new media record is created, linked through _FontID and loaded
          // into the template before the HTML is rewritten.
          if (tagTemplate._MyFont == null)
          {
            Media_Ex newMedia = new Media_Ex();
            newMedia._ID = Guid.NewGuid();
            newMedia._CountryID = Space._SelectedCountry._ID;
            newMedia._CompanyID = Space._Company._ID;
            newMedia._Type = "Font";
            newMedia._FilePath = filepath;
            newMedia._ContainerName = Space._Company._ContainerName;
            newMedia._Blob = ReadImageByte(filepath);
            newMedia._Name = filepath.Split(new char[] { '\\' }).Last();
            newMedia._Path = Space._Company._ContainerName + "\\" + Space._SelectedCountry._Name + "\\DefaultContentTemplate\\Font\\" + newMedia._Name;
            newMedia._Hash = Space.GetHash(filepath);
            newMedia._IsNew = true;
            newMedia.SqlFactory = Space._SqlFactory;
            tagTemplate._FontID = newMedia._ID;
            tagTemplate._MyFont = newMedia;
            tagTemplate._HasFont = true;
            tagTemplate._HasNewFont = true;
            tagTemplate.LoadNewFont();

            tagTemplate.SaveHtml();
            navigateTo();
          }
          else
          {
            // As for the logo, the snapshot is taken only once, so a revert goes back to the font
            // present before the first replacement.
            if (tagTemplate._OldFont == null)
            {
              CopyFontObject(false);
            }

            FileInfo fiFont = new FileInfo(filepath);
            tagTemplate._MyFont._Hash = Space.GetHash(filepath);
            tagTemplate._MyFont._ContainerName = Space._Company._ContainerName;
            tagTemplate._MyFont._Blob = ReadImageByte(filepath);
            tagTemplate._MyFont._Name = filepath.Split(new char[] { '\\' }).Last();
            tagTemplate._MyFont._Path = Space._Company._ContainerName + "\\" + Space._SelectedCountry._Name + "\\DefaultContentTemplate\\Font\\" + tagTemplate._MyFont._Name;
            tagTemplate._MyFont._FilePath = filepath;
            tagTemplate._HasFont = true;
            tagTemplate._HasNewFont = true;
            tagTemplate.LoadNewFont();

            tagTemplate.SaveHtml();
            navigateTo();
          }
        }
        catch { }
      }
    }
    /// <summary>
    /// Same snapshot and restore scheme as CopyLogoObject, applied to _MyFont and _OldFont, with
    /// the same null preconditions for each direction.
    /// </summary>
    public void CopyFontObject(bool revert)
    {
      if (!revert)
      {
        Media_Ex oldFont = new Media_Ex();
        oldFont._ID = tagTemplate._MyFont._ID;
        oldFont._CountryID = tagTemplate._MyFont._CountryID;
        oldFont._CompanyID = tagTemplate._MyFont._CompanyID;
        oldFont._Type = tagTemplate._MyFont._Type;
        oldFont._FilePath = tagTemplate._MyFont._FilePath;
        oldFont._ContainerName = tagTemplate._MyFont._ContainerName;
        oldFont._Blob = tagTemplate._MyFont._Blob;
        oldFont._Name = tagTemplate._MyFont._Name;
        oldFont._Path = tagTemplate._MyFont._Path;
        oldFont._Hash = tagTemplate._MyFont._Hash;
        oldFont._BlobName = tagTemplate._MyFont._BlobName;
        oldFont.SqlFactory = tagTemplate._MyFont.SqlFactory;
        tagTemplate._OldFont = oldFont;
      }
      else
      {
        Media_Ex newMedia = new Media_Ex();
        newMedia._ID = tagTemplate._OldFont._ID;
        newMedia._CountryID = tagTemplate._OldFont._CountryID;
        newMedia._CompanyID = tagTemplate._OldFont._CompanyID;
        newMedia._Type = tagTemplate._OldFont._Type;
        newMedia._FilePath = tagTemplate._OldFont._FilePath;
        newMedia._ContainerName = tagTemplate._OldFont._ContainerName;
        newMedia._Blob = tagTemplate._OldFont._Blob;
        newMedia._Name = tagTemplate._OldFont._Name;
        newMedia._Path = tagTemplate._OldFont._Path;
        newMedia._Hash = tagTemplate._OldFont._Hash;
        newMedia._BlobName = tagTemplate._OldFont._BlobName;
        newMedia.SqlFactory = tagTemplate._OldFont.SqlFactory;
        tagTemplate._MyFont = newMedia;
        tagTemplate._OldFont = null;
      }
    }
    private void RevertFontBtn_Click(object sender, RoutedEventArgs e)
    {
      RevertFontAsync(tagTemplate, Space._Container, Space._GlobalContainer);
    }
    /// <summary>
    /// The worker returns a media record instead of a flag: null means the revert left no font, so
    /// every font field and marker is cleared; a record with an ID is made the current font.
    /// </summary>
    public async void RevertFontAsync(TagTemplate_Ex template, CloudBlobContainer container, CloudBlobContainer globalContainer)
    {
      var task = Task<Media_Ex>.Factory.StartNew(() =>
      {
        return template.RevertFont(container, globalContainer);
      });

      template._RevertingFont = true;
      try
      {
        bool oldHasFont = tagTemplate._HasFont.Value;
        tagTemplate._HasFont = false;
        var result = await task;
        if (result != null)
        {
          // The returned record is placed in _OldFont and then moved into _MyFont by
          // CopyFontObject(true), which also clears _OldFont; _FontID is set to the record's ID.
          if (result._ID != null)
          {
            tagTemplate._HasNewFont = false;
            tagTemplate._OldFont = result;
            tagTemplate._FontID = result._ID;
            if (tagTemplate._OldFont != null)
            {
              CopyFontObject(true);
              tagTemplate._HasFont = oldHasFont;
            }
          }
          else
          {
            tagTemplate._HasFont = oldHasFont;
          }
          tagTemplate.SaveHtml();
          navigateTo();
        }
        else
        {
          tagTemplate._HasFont = false;
          tagTemplate._HasNewFont = false;
          tagTemplate._OldFont = null;
          tagTemplate._MyFont = null;
          tagTemplate._FontID = null;
        }
      }
      finally
      {
        template._RevertingFont = false;
      }
    }

    /// <summary>
    /// The delete is started only when a font exists; DeleteFontAsync then reads _FontID.Value,
    /// which throws if no ID is set.
    /// </summary>
    private void DeleteFontBtn_Click(object sender, RoutedEventArgs e)
    {
      if (tagTemplate._MyFont != null)
      {
        DeleteFontAsync(Space, tagTemplate, Space._Environment);
      }
    }
    /// <summary>
    /// The Space parameter shadows the control's Space property, so inside this method Space is the
    /// workspace passed in. Font ID and visibility are cleared first and restored from locals if
    /// the delete returns false.
    /// </summary>
    public async void DeleteFontAsync(Workspace Space, TagTemplate_Ex template, string Environment)
    {
      var task = Task<bool>.Factory.StartNew(() =>
      {
        return template.DeleteMyFont(Space._Container, Space._GlobalContainer, Environment);
      });

      tagTemplate._DeletingFont = true;
      try
      {
        Guid fontid = tagTemplate._FontID.Value;
        bool hasFont = tagTemplate._HasFont.Value;
        tagTemplate._FontID = null;
        tagTemplate._HasFont = false;
        var result = await task;
        if (result)
        {
          tagTemplate._MyFont = null;
          tagTemplate._OldFont = null;
          tagTemplate._HasFont = false;
          navigateTo();
        }
        else
        {
          tagTemplate._FontID = fontid;
          tagTemplate._HasFont = hasFont;
          MessageBox.Show("Delete font has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
      }
      finally
      {
        tagTemplate._DeletingFont = false;
      }
    }

    private void PopupImageFont_MouseEnter(object sender, MouseEventArgs e)
    {
      FontPopup.IsOpen = true;
    }

    private void PopupImageFont_MouseLeave(object sender, MouseEventArgs e)
    {
      FontPopup.IsOpen = false;
    }
    #endregion

    #region SvgBackground

    /// <summary>
    /// Only the first dropped file is used and it must have a .svg extension in any letter case;
    /// other files show an information message. No size check is made. Exceptions during the
    /// handling are caught and the handler ends silently.
    /// </summary>
    private void SvgBox_Drop(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
      {
        try
        {
          // Note that you can have more than one file.
          string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
          string filepath = files[0];
          string fileExt = Path.GetExtension(filepath).ToUpperInvariant();
          if (fileExt == ".SVG")
          {

            // With no user SVG yet, a new media record is linked through _SvgUserID; otherwise the
            // existing one is updated in place after a one-time snapshot, as for logo and font.
            if (tagTemplate._MySvg == null)
            {
              Media_Ex newMedia = new Media_Ex();
              newMedia._ID = Guid.NewGuid();
              tagTemplate._SvgUserID = newMedia._ID;
              newMedia._CountryID = Space._SelectedCountry._ID;
              newMedia._CompanyID = Space._Company._ID;
              newMedia._Type = "Svg";
              newMedia._FilePath = filepath;
              newMedia._ContainerName = Space._Company._ContainerName;
              newMedia._Blob = ReadImageByte(filepath);
              newMedia._Name = filepath.Split(new char[] { '\\' }).Last();
              newMedia._Path = Space._Company._ContainerName + "\\" + Space._SelectedCountry._Name + "\\DefaultContentTemplate\\SvgBackground\\" + newMedia._Name;
              newMedia._Hash = Space.GetHash(filepath);
              newMedia._IsNew = true;
              newMedia.SqlFactory = Space._SqlFactory;
              tagTemplate._MySvg = newMedia;
              tagTemplate._HasNewSvg = true;
              tagTemplate._HasUserSvg = true;
              tagTemplate.LoadNewSvg();

              tagTemplate.SaveHtml();
              navigateTo();
            }
            else
            {
              if (tagTemplate._OldSvg == null)
              {
                CopySvgObject(false);
              }

              tagTemplate._MySvg._Hash = Space.GetHash(filepath);
              tagTemplate._MySvg._ContainerName = Space._Company._ContainerName;
              tagTemplate._MySvg._Blob = ReadImageByte(filepath);
              tagTemplate._MySvg._Name = filepath.Split(new char[] { '\\' }).Last();
              tagTemplate._MySvg._Path = Space._Company._ContainerName + "\\" + Space._SelectedCountry._Name + "\\DefaultContentTemplate\\SvgBackground\\" + tagTemplate._MySvg._Name;
              tagTemplate._MySvg._FilePath = filepath;
              tagTemplate._HasNewSvg = true;
              tagTemplate._HasUserSvg = true;
              tagTemplate.LoadNewSvg();

              tagTemplate.SaveHtml();
              navigateTo();
            }
          }
          else
          {
            MessageBox.Show("Valid file type of SVG background is .svg", "Svg background", MessageBoxButton.OK, MessageBoxImage.Information);
            return;
          }
        }
        catch { }
      }
    }
    /// <summary>
    /// Same snapshot and restore scheme as CopyLogoObject, applied to _MySvg and _OldSvg.
    /// </summary>
    public void CopySvgObject(bool revert)
    {
      if (!revert)
      {
        Media_Ex oldMedia = new Media_Ex();
        oldMedia._ID = tagTemplate._MySvg._ID;
        oldMedia._CountryID = tagTemplate._MySvg._CountryID;
        oldMedia._CompanyID = tagTemplate._MySvg._CompanyID;
        oldMedia._Type = tagTemplate._MySvg._Type;
        oldMedia._FilePath = tagTemplate._MySvg._FilePath;
        oldMedia._ContainerName = tagTemplate._MySvg._ContainerName;
        oldMedia._Blob = tagTemplate._MySvg._Blob;
        oldMedia._Name = tagTemplate._MySvg._Name;
        oldMedia._Path = tagTemplate._MySvg._Path;
        oldMedia._Hash = tagTemplate._MySvg._Hash;
        oldMedia._BlobName = tagTemplate._MySvg._BlobName;
        oldMedia.SqlFactory = tagTemplate._MySvg.SqlFactory;
        tagTemplate._OldSvg = oldMedia;
      }
      else
      {
        Media_Ex newMedia = new Media_Ex();
        newMedia._ID = tagTemplate._OldSvg._ID;
        newMedia._CountryID = tagTemplate._OldSvg._CountryID;
        newMedia._CompanyID = tagTemplate._OldSvg._CompanyID;
        newMedia._Type = tagTemplate._OldSvg._Type;
        newMedia._FilePath = tagTemplate._OldSvg._FilePath;
        newMedia._ContainerName = tagTemplate._OldSvg._ContainerName;
        newMedia._Blob = tagTemplate._OldSvg._Blob;
        newMedia._Name = tagTemplate._OldSvg._Name;
        newMedia._Path = tagTemplate._OldSvg._Path;
        newMedia._Hash = tagTemplate._OldSvg._Hash;
        newMedia._BlobName = tagTemplate._OldSvg._BlobName;
        newMedia.SqlFactory = tagTemplate._OldSvg.SqlFactory;
        tagTemplate._MySvg = newMedia;
        tagTemplate._OldSvg = null;
      }
    }
    private void RevertSvgBtn_Click(object sender, RoutedEventArgs e)
    {
      RevertSvgAsync(tagTemplate, Space._Container);
    }
    /// <summary>
    /// _HasUserSvg is turned off while the worker runs. On success the snapshot, if any, is
    /// restored with the earlier visibility, and with no snapshot the user SVG stays hidden; on
    /// failure only the earlier visibility is restored.
    /// </summary>
    public async void RevertSvgAsync(TagTemplate_Ex template, CloudBlobContainer container)
    {
      var task = Task<bool>.Factory.StartNew(() =>
      {
        return template.RevertSvg(container);
      });

      template._RevertingSvg = true;
      try
      {
        bool oldHasUserSvg = tagTemplate._HasUserSvg.Value;
        tagTemplate._HasUserSvg = false;
        var result = await task;
        if (result)
        {
          tagTemplate._HasNewSvg = false;
          if (tagTemplate._OldSvg != null)
          {
            CopySvgObject(true);
            tagTemplate._HasUserSvg = oldHasUserSvg;
          }
          else
          {
            tagTemplate._HasUserSvg = false;
          }
          tagTemplate.SaveHtml();
          navigateTo();
        }
        else
        {
          tagTemplate._HasUserSvg = oldHasUserSvg;
        }
      }
      finally
      {
        template._RevertingSvg = false;
      }
    }

    private void DeleteSvgBtn_Click(object sender, RoutedEventArgs e)
    {
      DeleteSvgAsync(Space, tagTemplate, Space._Environment);
    }
    /// <summary>
    /// As in DeleteFontAsync, the Space parameter shadows the property. _SvgUserID.Value throws
    /// when no SVG ID is set; ID and visibility are cleared at once and restored from locals if the
    /// delete returns false.
    /// </summary>
    public async void DeleteSvgAsync(Workspace Space, TagTemplate_Ex template, string Environment)
    {
      var task = Task<bool>.Factory.StartNew(() =>
      {
        return template.DeleteMySvg(Space._Container, Space._GlobalContainer, Environment);
      });

      tagTemplate._DeletingSvg = true;
      try
      {
        Guid svgid = tagTemplate._SvgUserID.Value;
        bool hassvg = tagTemplate._HasUserSvg.Value;
        tagTemplate._SvgUserID = null;
        tagTemplate._HasUserSvg = false;
        var result = await task;
        if (result)
        {
          // A successful delete clears the current SVG, its snapshot and both SVG markers.
          tagTemplate._MySvg = null;
          tagTemplate._OldSvg = null;
          tagTemplate._HasUserSvg = false;
          tagTemplate._HasNewSvg = false;
          navigateTo();
        }
        else
        {
          tagTemplate._SvgUserID = svgid;
          tagTemplate._HasUserSvg = hassvg;
          MessageBox.Show("Delete svg has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
          return;
        }
      }
      finally
      {
        tagTemplate._DeletingSvg = false;
      }
    }
    #endregion

    void navigateTo()
    {
    }

    /// <summary>
    /// Opens the generated index.html in the named browser executable; the path is wrapped in
    /// quotes so a folder with spaces stays one argument.
    /// </summary>
    private void previewBtn_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        // Path.Combine gets one already concatenated string, so _WorkFolder must end with a
        // separator for the folder and file name to join correctly.
        System.Diagnostics.Process.Start("chrome.exe", "\"" + Path.Combine(Space._WorkFolder + "DefaultContentTemplate\\" + "index.html") + "\"");
      }
      catch (Exception ex)
      {
        // A failure to start the process, such as the executable not being found, is only written
        // to the console and the user sees nothing.
        Console.WriteLine(ex.Message);
      }
    }
  }
}
