/*
 * Shows a video wall as a WPF Grid of tile borders built from the VideoWall_Ex in DataContext, and
 * lets the user resize it, drop devices from a list onto tiles, pick a master tile and remove
 * devices. Each edit starts in CheckWallChangesAsync, which compares the wall's change timestamp
 * with the stored row on a background task and either reloads or dispatches to the matching
 * operation. Those operations run their data call on a background task, hold wall._SavingChanges
 * true around the await, and then patch one tile in place or rebuild the grid. myTiles mirrors the
 * borders in wallGrid and is the lookup used by the drop, master and remove handlers.
 * _TilesDrawnFirstTime decides whether createWallGrid draws stored tiles or saves a size change,
 * and enablePropertyListener must run so that _VideoWallDataResolved becoming true triggers
 * InitWallGridData.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for VideoWallDataControl.xaml
    /// </summary>
    public partial class VideoWallDataControl : UserControl
    {

        #region Data

        /// <summary>
        /// Re-reads DataContext on every access; it is null when DataContext is not a VideoWall_Ex,
        /// so callers expect the wall to be bound before any handler runs.
        /// </summary>
        private VideoWall_Ex wall
        {
            get
            {
                return this.DataContext as VideoWall_Ex;
            }
        }

        /// <summary>
        /// Workspace supplying the SQL factory, the environment passed to every data call, and the
        /// device list used to name tiles.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(VideoWallDataControl));
        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        /// <summary>
        /// Set by MasterCheckBox_Unchecked when it re-checks a box, so the Checked event raised by
        /// that re-check is swallowed instead of starting a master edit.
        /// </summary>
        bool revertingMasterUnchecked = false;
        /// <summary>
        /// True only while UpdateMasterAsync unchecks the other tiles, which lets
        /// MasterCheckBox_Unchecked accept those unchecks.
        /// </summary>
        bool editMasters = false;
        /// <summary>
        /// Tile objects currently placed in wallGrid; handlers find a cell here by its AxisX/AxisY.
        /// </summary>
        List<TileContent> myTiles = new List<TileContent>();
        /// <summary>
        /// Mouse position of the last left press in DevicesList, used to measure the drag
        /// threshold.
        /// </summary>
        Point startPoint;

        #endregion

        #region Constructors

        public VideoWallDataControl()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Removing before adding leaves exactly one Wall_PropertyChanged subscription however many
        /// times this is called.
        /// </summary>
        public void enablePropertyListener()
        {
            //other wall info listener
            wall.PropertyChanged -= Wall_PropertyChanged;
            wall.PropertyChanged += Wall_PropertyChanged;
        }

        /// <summary>
        /// Rebuilds only when _VideoWallDataResolved is raised and is now true; setting it false,
        /// as the reload path does, changes nothing here.
        /// </summary>
        private void Wall_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "_VideoWallDataResolved")
            {
                if (wall._VideoWallDataResolved)
                    InitWallGridData();
            }
        }

        #region Wall Grid

        /// <summary>
        /// Returns to the caller at the first await, so callers never wait for it. The timestamp
        /// check runs on a thread-pool task and can only yield Ok, DifferentTimestamp or Error. The
        /// follow-up operations receive the control's own wall and Space properties, not the _wall
        /// and _Space arguments.
        /// </summary>
        public async void CheckWallChangesAsync(WallGridAction action, VideoWall_Ex _wall, Workspace _Space, AddDeviceData addDeviceData, EditMasterData editMasterData, TileContent tile2RemoveDevice)
        {
            Task<CheckChangesResult> validate = Task<CheckChangesResult>.Factory.StartNew(() =>
            {
                try
                {
                    // The local timestamp is passed through SqlDateTime, which rounds it to SQL
                    // datetime precision, before comparison with the fresh row; a null local
                    // timestamp skips the comparison and counts as Ok.
                    VideoWall_Ex wallInDb = VideoWall_Ex.Find(_Space._SqlFactory, _wall._ID.Value);
                    //check if there are new editions in wall or if there was an simutaneously edition
                    if (_wall._ChangeTimestamp != null && new System.Data.SqlTypes.SqlDateTime(_wall._ChangeTimestamp.Value).Value != wallInDb._ChangeTimestamp)
                        return CheckChangesResult.DifferentTimestamp;
                    return CheckChangesResult.Ok;
                }
                catch (Exception ex)
                {
                    // Any exception, from the lookup or the comparison, is written to the console
                    // and mapped to Error so the UI shows a retry message.
                    Console.WriteLine(ex.Message);
                    return CheckChangesResult.Error;
                }
            });
            try
            {
                // Set before awaiting; each result branch, or in the Ok case the dispatched
                // operation, clears it again.
                wall._SavingChanges = true;
                CheckChangesResult result = await validate;
                switch (result)
                {
                    // Stored data differs: both flags are cleared so the reloaded data is drawn
                    // fresh rather than treated as a resize, and the listener is re-armed so the
                    // grid rebuilds once the wall raises _VideoWallDataResolved as true.
                    // LoadDataAsync is not awaited, so the message box appears while loading
                    // proceeds.
                    case CheckChangesResult.DifferentTimestamp:
                        wall._SavingChanges = false;
                        Space._SelectedVideoWall._TilesDrawnFirstTime = false;
                        Space._SelectedVideoWall._VideoWallDataResolved = false;
                        enablePropertyListener();
                        _wall.LoadDataAsync(true);
                        MessageBox.Show("Another user has made a changes. Changes will be reloaded.", "Edit", MessageBoxButton.OK, MessageBoxImage.Hand);
                        break;

                    case CheckChangesResult.Error:
                        MessageBox.Show("Edit has failed. Please try again.", "Edit", MessageBoxButton.OK, MessageBoxImage.Hand);
                        wall._SavingChanges = false;
                        break;

                    case CheckChangesResult.Ok:
                        // Each action uses only its own data argument; the others arrive as null.
                        switch (action)
                        {
                            case WallGridAction.CreateGrid:
                                createWallGrid();
                                break;

                            case WallGridAction.AddDevice:
                                UpdateTileDeviceAsync(wall, addDeviceData, Space);
                                break;

                            case WallGridAction.EditMaster:
                                UpdateMasterAsync(wall, editMasterData, Space);
                                break;

                            case WallGridAction.RemoveDevice:
                                RemoveDeviceAsync(wall, Space, tile2RemoveDevice);
                                break;
                        }
                        break;
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Configures labels and alignment for the wall kind, tears down every drawn tile, then
        /// syncs the spin boxes to the stored extents and redraws. When _MyTiles is null or empty
        /// the grid is left cleared and nothing is drawn.
        /// </summary>
        public void InitWallGridData()
        {
            editMasters = false;

            // _IsWall is read with .Value, so it must be non-null here; wall mode shows both axes,
            // while list mode hides X and labels the Y count as the number of devices.
            if (wall._IsWall.Value)
            {
                wallSizeX.Visibility = Visibility.Visible; //x-axis
                wallSizeXText.Visibility = Visibility.Visible;

                wallSizeY.Visibility = Visibility.Visible; //y-axis
                wallSizeYText.Text = "Rows";

                wallGrid.HorizontalAlignment = HorizontalAlignment.Center;
                wallGrid.VerticalAlignment = VerticalAlignment.Center;

                wallGrid.Margin = new Thickness(0, 0, 0, 0);
            }
            else
            {
                wallSizeX.Visibility = Visibility.Collapsed; //x-axis
                wallSizeXText.Visibility = Visibility.Collapsed;

                wallSizeY.Visibility = Visibility.Visible; //y-axis
                wallSizeYText.Text = "Number of devices";

                wallGrid.HorizontalAlignment = HorizontalAlignment.Left;
                wallGrid.VerticalAlignment = VerticalAlignment.Top;

                wallGrid.Margin = new Thickness(20, 20, 0, 0);
            }

            //clear tiles if it already exist grid created
            if (myTiles != null)
            {
                // Handlers are detached before each border is removed, matching the set attached
                // in drawTile, so discarded tiles stop calling into this control.
                foreach (TileContent tlContent in myTiles)
                {
                    tlContent.MasterCheckBox.Checked -= MasterCheckBox_Checked;
                    tlContent.MasterCheckBox.Unchecked -= MasterCheckBox_Unchecked;
                    tlContent.TileBorder.Drop -= TileBorder_Drop;
                    tlContent.TileBorder.DragEnter -= TileBorder_DragEnter;
                    tlContent.removeDeviceMenuItem.Click -= RemoveDeviceMenuItem_Click;
                    wallGrid.Children.Remove(tlContent.TileBorder);
                }
                myTiles.Clear();
                wallGrid.RowDefinitions.Clear();
                wallGrid.ColumnDefinitions.Clear();
            }

            //draw wall grid
            if (wall != null && wall._MyTiles != null && wall._MyTiles.Count > 0)
            {
                // Sizes are counts, one more than the highest index; for example stored tiles with
                // _AxisX 0..2 and _AxisY 0..1 set X to 3 and Y to 2.
                if (wallSizeX.Value != ((wall._MyTiles.Max(i => i._AxisX)) + 1))
                    wallSizeX.Value = (wall._MyTiles.Max(i => i._AxisX)) + 1; //x-axis

                if (wallSizeY.Value != ((wall._MyTiles.Max(i => i._AxisY)) + 1))
                    wallSizeY.Value = (wall._MyTiles.Max(i => i._AxisY)) + 1; //y-axis

                // The reload and insert/delete paths clear _TilesDrawnFirstTime before arriving
                // here, so in those cases this draws the grid from stored tiles.
                reloadSizeValue();
            }
        }

        /// <summary>
        /// After confirmation, compares the requested counts with the stored extents; only a
        /// difference moves on, and with tiles already drawn that runs the timestamp check and then
        /// createWallGrid's saving branch.
        /// </summary>
        private void AddTilesBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("If the selected number is different from the current the extra positions will be deleted. Continue?", "Positions", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                bool sizeChanged = wallSizeX.Value != ((wall._MyTiles.Max(i => i._AxisX)) + 1) //x-axis
                    || wallSizeY.Value != ((wall._MyTiles.Max(i => i._AxisY)) + 1); //y-axis

                if (sizeChanged)
                    reloadSizeValue();
            }
        }

        /// <summary>
        /// A drawn grid being resized is an edit, so it goes through the concurrency check; a first
        /// draw needs no check and builds the grid directly.
        /// </summary>
        private void reloadSizeValue()
        {
            if (wall._TilesDrawnFirstTime)
            {
                CheckWallChangesAsync(WallGridAction.CreateGrid, wall, Space, null, null, null);
            }
            else
            {
                createWallGrid();
            }
        }

        #region Wall Create and Update

        /// <summary>
        /// Plain coordinate pair; the LINQ below compares x and y fields, since separate instances
        /// never match by reference.
        /// </summary>
        class tilePoint { public int x; public int y; };

        /// <summary>
        /// Works in two modes chosen by _TilesDrawnFirstTime: saving the difference between
        /// requested and stored sizes, or drawing the stored rectangle. Both modes compute full
        /// rectangles from maximum indices and use set differences between them.
        /// </summary>
        private void createWallGrid()
        {

            // Spin values are counts, so subtracting 1 gives the last index for the inclusive
            // loops below; a null spin value throws.
            int rowsX = wallSizeX.Value.Value - 1; //axis X
            int rowsY = wallSizeY.Value.Value - 1;         //axis Y

            //get new grid values
            List<tilePoint> newTilePoints = new List<tilePoint>();
            for (int x = 0; x <= rowsX; x++)
            {
                for (int y = 0; y <= rowsY; y++)
                    newTilePoints.Add(new tilePoint { x = x, y = y });
            }

            //get exist values
            int existingRowsX = wall._MyTiles.Max(i => i._AxisX).Value; //axis X
            int existingRowsY = wall._MyTiles.Max(i => i._AxisY).Value; //axis Y
            // Existing rectangle from the stored maximum axes, which requires _MyTiles to hold at
            // least one tile, as InitWallGridData checks before drawing.
            List<tilePoint> oldTilePoints = new List<tilePoint>();
            for (int x = 0; x <= existingRowsX; x++)
            {
                for (int y = 0; y <= existingRowsY; y++)
                    oldTilePoints.Add(new tilePoint { x = x, y = y });
            }

            //get inserted and removed points
            List<tilePoint> insertedPoints = newTilePoints.Where(p => !oldTilePoints.Any(p2 => p2.x == p.x && p2.y == p.y)).ToList(); ;
            // Example: stored 2x2 (max 1,1) resized to 3 columns by 1 row gives new points
            // (0,0),(1,0),(2,0); inserted is (2,0) and removed is (0,1),(1,1).
            List<tilePoint> removedPoints = oldTilePoints.Where(p => !newTilePoints.Any(p2 => p2.x == p.x && p2.y == p.y)).ToList();


            // Saving branch: builds insert and delete lists and hands them to the database instead
            // of touching the grid.
            if (wall._TilesDrawnFirstTime)
            {
                //get tiles to create
                List<VideoWallTile_Ex> tiles2Create = new List<VideoWallTile_Ex>();
                foreach (tilePoint tp in insertedPoints)
                {
                    // Each inserted position gets a new Guid, no device and no master flag.
                    VideoWallTile_Ex tileEx = new VideoWallTile_Ex
                    {
                        _ID = Guid.NewGuid(),
                        _VideoWallID = wall._ID,
                        _DeviceID = null,
                        _IsMaster = false,
                        _AxisX = (byte?)tp.x,
                        _AxisY = (byte?)tp.y,
                        _Resolution = null
                    };
                    if (tp.x == 0 && tp.y == 0) tileEx._IsMaster = true;
                    // Resolution is stored as "X,Y" only when both boxes have text, e.g. 1920 and
                    // 1080 give "1920,1080"; otherwise it stays null.
                    if (ResXTextBox.Text != null && ResXTextBox.Text != "" && ResYTextBox.Text != null && ResYTextBox.Text != "")
                        tileEx._Resolution = ResXTextBox.Text + "," + ResYTextBox.Text;
                    tiles2Create.Add(tileEx);
                }

                //get tiles positions to delete
                List<VideoWallTile_Ex> tiles2Delete = new List<VideoWallTile_Ex>();
                foreach (tilePoint tp in removedPoints)
                {
                    // Removed positions are mapped to stored tiles; positions with no stored tile
                    // are skipped.
                    VideoWallTile_Ex tileFounded = wall._MyTiles.FirstOrDefault(i => i._AxisX == tp.x && i._AxisY == tp.y);
                    if (tileFounded != null)
                        tiles2Delete.Add(tileFounded);
                }

                //call db
                if (tiles2Create.Count > 0 || tiles2Delete.Count > 0)
                {
                    // Only a real change goes to the database; otherwise the saving flag set by
                    // CheckWallChangesAsync is cleared right away.
                    InsertDeleteTilesAsync(wall, Space, tiles2Create, tiles2Delete);
                }
                else
                {
                    //do nothing
                    wall._SavingChanges = false;
                }
            }
            else
            {
                //draw wall grid
                wall._SavingChanges = false;

                // Drawing branch: one star column per X index and one star row per Y index, all
                // weighted 10, so cells share the space evenly.
                for (int j = 0; j <= (oldTilePoints.Max(k => k.x)); j++)
                {
                    ColumnDefinition gridCol = new ColumnDefinition();
                    gridCol.Width = new GridLength(10, GridUnitType.Star);
                    wallGrid.ColumnDefinitions.Add(gridCol);
                }
                for (int i = 0; i <= (oldTilePoints.Max(k => k.y)); i++)
                {
                    RowDefinition rowDef = new RowDefinition();
                    rowDef.Height = new GridLength(10, GridUnitType.Star);
                    wallGrid.RowDefinitions.Add(rowDef);
                }

                // Every point of the stored rectangle gets a tile, including positions without a
                // stored tile, which show the placeholder text.
                foreach (tilePoint tp in oldTilePoints)
                {
                    TileContent tlCnt = drawTile(tp.x, tp.y, wall, Space);
                    wallGrid.Children.Add(tlCnt.TileBorder);
                    myTiles.Add(tlCnt);
                }

                // From now on, size changes take the saving branch; UpdateLayout forces each
                // border to measure and arrange immediately.
                wall._TilesDrawnFirstTime = true;
                foreach (TileContent tlCnt in myTiles)
                {
                    tlCnt.TileBorder.UpdateLayout();
                }
            }
        }

        /// <summary>
        /// Parses the cell from the checkbox Tag "x,y", finds the current master (null if none),
        /// and sends an EditMaster through the timestamp check. A Checked event caused by the
        /// Unchecked handler's re-check only clears the flag.
        /// </summary>
        private void MasterCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (revertingMasterUnchecked == false)
            {
                //set checkbox to checked
                CheckBox chkbx = sender as CheckBox;
                if ((bool)chkbx.IsChecked)
                {
                    //check if we change the master - Uncheck old master
                    int myAxisX = Int32.Parse(chkbx.Tag.ToString().Split(',')[0]);
                    int myAxisY = Int32.Parse(chkbx.Tag.ToString().Split(',')[1]);
                    VideoWallTile_Ex odlMaster = wall._MyTiles.FirstOrDefault(i => i._IsMaster.Value == true);

                    EditMasterData editMasterData = new EditMasterData(myAxisX, myAxisY, odlMaster, sender as CheckBox);
                    CheckWallChangesAsync(WallGridAction.EditMaster, wall, Space, null, editMasterData, null);
                }
            }
            else
            {
                revertingMasterUnchecked = false;
            }
        }

        /// <summary>
        /// Outside an UpdateMasterAsync pass a box cannot be cleared by the user: it is re-checked,
        /// and the flag marks the resulting Checked event to be ignored.
        /// </summary>
        private void MasterCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (editMasters == false)
            {
                revertingMasterUnchecked = true;
                (sender as CheckBox).IsChecked = true;
            }
        }

        /// <summary>
        /// Carries the target cell, the previous master tile and the clicked box through
        /// CheckWallChangesAsync to UpdateMasterAsync.
        /// </summary>
        public class EditMasterData
        {
            public int myAxisX;
            public int myAxisY;
            public VideoWallTile_Ex odlMaster;
            public CheckBox checkbox;

            public EditMasterData(int myAxisX, int myAxisY, VideoWallTile_Ex odlMaster, CheckBox checkbox)
            {
                this.myAxisX = myAxisX;
                this.myAxisY = myAxisY;
                this.odlMaster = odlMaster;
                this.checkbox = checkbox;
            }
        }

        /// <summary>
        /// Calls UpdateMaster on a background task; on success it shows the new master at full
        /// opacity and, with editMasters true, dims and unchecks every other tile so
        /// MasterCheckBox_Unchecked lets those changes stand.
        /// </summary>
        public async void UpdateMasterAsync(VideoWall_Ex _wall, EditMasterData editMasterData, Workspace _Space)
        {
            Task<bool> updateMaster = Task<bool>.Factory.StartNew(() =>
            {
                return _wall.UpdateMaster(editMasterData.myAxisX, editMasterData.myAxisY, editMasterData.odlMaster, _Space._Environment);
            });
            // Already true from CheckWallChangesAsync; the finally clears it whether the call
            // succeeds, fails or throws.
            wall._SavingChanges = true;
            try
            {
                bool result = await updateMaster;
                if (!result)
                    MessageBox.Show("Edit master has failed. Please try again.", "Master", MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                {
                    editMasterData.checkbox.Opacity = 1;
                    editMasters = true;
                    foreach (TileContent tile in myTiles)
                    {
                        if (tile.AxisX != editMasterData.myAxisX || tile.AxisY != editMasterData.myAxisY)
                        {
                            tile.MasterCheckBox.Opacity = 0.5;
                            tile.MasterCheckBox.IsChecked = false;
                        }
                    }
                    editMasters = false;
                }
            }
            finally
            {
                wall._SavingChanges = false;
            }
        }

        /// <summary>
        /// Builds the visual for one grid cell and keeps its device id and display name. The same
        /// "x,y" Tag on the border, checkbox and menu item lets the handlers map an event back to
        /// the cell.
        /// </summary>
        public class TileContent
        {
            public TileContent(int AxisX, int AxisY, VideoWall_Ex wall, Workspace Space)
            {
                VideoWallTile_Ex videoWallTEx = null;
                if (wall._MyTiles != null)
                {
                    // Matches the stored tile by coordinates; no match leaves an empty placeholder
                    // cell.
                    videoWallTEx = wall._MyTiles.Find(i => ((int?)i._AxisX) == AxisX && ((int?)i._AxisY) == AxisY);
                }
                Device_Ex device = null;
                this.DeviceID = null;
                this.DeviceName = "Drop device";
                if (videoWallTEx != null)
                {
                    this.DeviceID = videoWallTEx._DeviceID;

                    // Display name is "code - name" when a code exists, e.g. code A1 and name Left
                    // give "A1 - Left"; if the id is absent from Space._Devices the name stays the
                    // placeholder while DeviceID is still set.
                    device = Space._Devices.FirstOrDefault(i => i._ID == this.DeviceID);
                    if (device != null)
                    {
                        this.DeviceName = device._Name;
                        if (!string.IsNullOrEmpty(device._Code))
                        {
                            this.DeviceName = device._Code + " - " + this.DeviceName;
                        }
                    }
                }

                //border
                this.TileBorder = new Border();
                // Wall tiles get minimum sizes and stretch in star cells; list entries have a
                // fixed 400 by 32 size.
                if ((bool)wall._IsWall)
                {
                    this.TileBorder.MinWidth = 177;
                    this.TileBorder.MinHeight = 100;
                }
                else
                {
                    this.TileBorder.Width = 400;
                    this.TileBorder.Height = 32;
                }
                this.TileBorder.BorderThickness = new Thickness(1);
                this.TileBorder.BorderBrush = Brushes.Black;
                this.TileBorder.Margin = new Thickness(2);
                this.TileBorder.Tag = AxisX.ToString() + "," + AxisY.ToString();
                this.TileBorder.AllowDrop = true;
                // Rows follow the Y axis and columns follow the X axis.
                Grid.SetRow(this.TileBorder, AxisY); //y-axis
                Grid.SetColumn(this.TileBorder, AxisX); //x-axis

                //grid inside border
                Grid innerGrid = new Grid();
                // Wall mode stacks the master checkbox above the device label; list mode puts it
                // in an Auto column to the label's left.
                if ((bool)wall._IsWall)
                {
                    //rows
                    RowDefinition masterRow = new RowDefinition();
                    masterRow.Height = new GridLength(1, GridUnitType.Auto);
                    RowDefinition devRow = new RowDefinition();
                    devRow.Height = new GridLength(1, GridUnitType.Star);
                    innerGrid.RowDefinitions.Add(masterRow);
                    innerGrid.RowDefinitions.Add(devRow);
                }
                else
                {
                    //cols
                    ColumnDefinition mastercol = new ColumnDefinition();
                    mastercol.Width = new GridLength(1, GridUnitType.Auto);
                    ColumnDefinition devcol = new ColumnDefinition();
                    devcol.Width = new GridLength(1, GridUnitType.Star);
                    innerGrid.ColumnDefinitions.Add(mastercol);
                    innerGrid.ColumnDefinitions.Add(devcol);
                }
                this.TileBorder.Child = innerGrid;

                //textblock - device
                this.DeviceTextBlock = new Label();
                this.DeviceTextBlock.Content = this.DeviceName;
                this.DeviceTextBlock.HorizontalAlignment = HorizontalAlignment.Stretch;
                this.DeviceTextBlock.VerticalAlignment = VerticalAlignment.Stretch;
                this.DeviceTextBlock.HorizontalContentAlignment = HorizontalAlignment.Left;
                this.DeviceTextBlock.Tag = AxisX.ToString() + "," + AxisY.ToString();

                ContextMenu contextMenu = new ContextMenu();

                //remove
                removeDeviceMenuItem = new MenuItem();
                removeDeviceMenuItem.Header = "Remove device";
                removeDeviceMenuItem.Tag = AxisX.ToString() + "," + AxisY.ToString();
                // Removal is offered only when the cell has a device; RemoveDeviceAsync and
                // UpdateTileDeviceAsync toggle this later.
                if (this.DeviceID == null)
                    removeDeviceMenuItem.IsEnabled = false;
                contextMenu.Items.Add(removeDeviceMenuItem);

                TileBorder.ContextMenu = contextMenu;

                // Styling is chosen by comparing with the placeholder text: empty cells are
                // dimmed, occupied ones are semi-bold.
                if (this.DeviceName == "Drop device")
                    this.DeviceTextBlock.Opacity = 0.5;
                else
                    this.DeviceTextBlock.FontWeight = FontWeights.SemiBold;

                if (wall._IsWall.Value)
                {
                    Grid.SetRow(this.DeviceTextBlock, 1); //row
                    Grid.SetColumn(this.DeviceTextBlock, 0); //column
                }
                else
                {
                    Grid.SetRow(this.DeviceTextBlock, 0); //row
                    Grid.SetColumn(this.DeviceTextBlock, 1); //column
                }
                innerGrid.Children.Add(this.DeviceTextBlock);

                //master
                this.MasterCheckBox = new CheckBox();
                this.MasterCheckBox.Tag = AxisX.ToString() + "," + AxisY.ToString();
                if (videoWallTEx != null)
                    this.MasterCheckBox.IsChecked = videoWallTEx._IsMaster;
                else
                    this.MasterCheckBox.IsChecked = false;

                if (!(bool)this.MasterCheckBox.IsChecked)
                {
                    this.MasterCheckBox.Opacity = 0.5;
                }
                this.MasterCheckBox.HorizontalAlignment = HorizontalAlignment.Right;
                this.MasterCheckBox.Content = " Master";
                this.MasterCheckBox.Margin = new Thickness(1, 1, 5, 1); //must be visible
                // Both branches give row 0, column 0, which in list mode is the Auto column.
                if (wall._IsWall.Value)
                {
                    Grid.SetRow(this.MasterCheckBox, 0); //row
                    Grid.SetColumn(this.MasterCheckBox, 0); //column
                }
                else
                {
                    Grid.SetRow(this.MasterCheckBox, 0); //row
                    Grid.SetColumn(this.MasterCheckBox, 0); //column
                }
                innerGrid.Children.Add(this.MasterCheckBox);

                // In wall mode only the origin cell shows its checkbox, disabled, so the master
                // stays at (0,0); other cells use Hidden, which keeps the layout space. In list
                // mode every box stays usable.
                if (wall._IsWall.Value)
                {
                    if (AxisX == 0 && AxisY == 0) //master
                        MasterCheckBox.IsEnabled = false;
                    else
                        MasterCheckBox.Visibility = Visibility.Hidden;
                }

                // Set last; myTiles lookups in the handlers match on these values.
                this.AxisX = AxisX;
                this.AxisY = AxisY;
            }

            public Guid? DeviceID { get; set; }
            public int AxisX { get; set; }
            public int AxisY { get; set; }
            public string DeviceName { get; set; }

            public Label DeviceTextBlock { get; set; }
            public Border TileBorder { get; set; }
            public CheckBox MasterCheckBox { get; set; }
            public MenuItem removeDeviceMenuItem { get; set; }
        }

        #endregion

        #region tile creation

        /// <summary>
        /// Wraps TileContent and attaches the control's handlers, the same set InitWallGridData
        /// detaches; removing the click handler first keeps a single subscription.
        /// </summary>
        private TileContent drawTile(int x, int y, VideoWall_Ex wall, Workspace Space)
        {
            TileContent tileContent = new TileContent(x, y, wall, Space);
            tileContent.MasterCheckBox.Checked += MasterCheckBox_Checked;
            tileContent.MasterCheckBox.Unchecked += MasterCheckBox_Unchecked;
            tileContent.TileBorder.Drop += TileBorder_Drop;
            tileContent.TileBorder.DragEnter += TileBorder_DragEnter; ;
            tileContent.removeDeviceMenuItem.Click -= RemoveDeviceMenuItem_Click;
            tileContent.removeDeviceMenuItem.Click += RemoveDeviceMenuItem_Click;



            return tileContent;
        }

        /// <summary>
        /// Saves the tile inserts and deletes on a background task; on success it clears
        /// _TilesDrawnFirstTime so that InitWallGridData, through reloadSizeValue, draws from
        /// wall._MyTiles instead of saving again.
        /// </summary>
        public async void InsertDeleteTilesAsync(VideoWall_Ex _wall, Workspace _Space, List<VideoWallTile_Ex> tiles2Create, List<VideoWallTile_Ex> tiles2Delete)
        {
            Task<bool> insertDeleteTiles = Task<bool>.Factory.StartNew(() =>
            {
                return _wall.InsertDeleteTiles(tiles2Create, tiles2Delete, _Space._Environment);
            });
            wall._SavingChanges = true;
            try
            {
                bool result = await insertDeleteTiles;
                if (!result)
                    MessageBox.Show("Edit has failed. Please try again.", "Edit", MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                {
                    //updated
                    wall._TilesDrawnFirstTime = false;
                    InitWallGridData();
                }
            }
            finally
            {
                wall._SavingChanges = false;
            }
        }

        #endregion

        #endregion

        #region Video Devices

        /// <summary>
        /// Toggles the device list and swaps the icon and caption to match the new state.
        /// </summary>
        private void ExpandDevicesBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DevicesList.Visibility == Visibility.Collapsed)
            {
                DevicesList.Visibility = Visibility.Visible;
                ExpandDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                ExpandCollapseText.Text = "Collapse Devices";
            }
            else
            {
                DevicesList.Visibility = Visibility.Collapsed;
                ExpandDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                ExpandCollapseText.Text = "Expand Devices ";
            }
        }

        #region Drag and Drop

        /// <summary>
        /// Recorded in window coordinates, the same frame PreviewMouseMove uses for its comparison.
        /// </summary>
        private void DevicesList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startPoint = e.GetPosition(null);
        }

        /// <summary>
        /// A drag starts only while the left button is held and the pointer has moved past the
        /// system minimum drag distance on either axis.
        /// </summary>
        private void DevicesList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Get the current mouse position
            if (e.LeftButton == MouseButtonState.Released)
                return;
            Point mousePos = e.GetPosition(null);
            Vector diff = startPoint - mousePos;

            if (e.LeftButton == MouseButtonState.Pressed &&
                ((Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance) || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                // Get the dragged ListViewItem
                ListViewItem listViewItem = FindAnchestor<ListViewItem>((DependencyObject)e.OriginalSource);
                // The press must land inside a ListViewItem, whose DataContext is taken as the
                // Device_Ex; it travels under the "Device" format that the tile handlers check.
                if (listViewItem != null)
                {
                    Device_Ex drag_device = (Device_Ex)listViewItem.DataContext;
                    DataObject dragData = new DataObject("Device", drag_device);
                    DragDrop.DoDragDrop(listViewItem, dragData, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Parses the target cell from the border Tag. Dropping the tile's own device again does
        /// nothing, and a device already on another tile is rejected. Otherwise an AddDevice goes
        /// through the timestamp check.
        /// </summary>
        private void TileBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Device"))
            {
                Device_Ex device = e.Data.GetData("Device") as Device_Ex;

                Border _myTile = sender as Border;
                int myAxisX = Int32.Parse(_myTile.Tag.ToString().Split(',')[0]);
                int myAxisY = Int32.Parse(_myTile.Tag.ToString().Split(',')[1]);

                TileContent tc = myTiles.Find(i => i.AxisX == myAxisX && i.AxisY == myAxisY);
                if (tc.DeviceID != device._ID)
                {
                    if (myTiles.FirstOrDefault(i => i.DeviceID == device._ID) != null)
                    {
                        MessageBox.Show("This device is already used.", "Add device", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        CheckWallChangesAsync(WallGridAction.AddDevice, wall, Space, new AddDeviceData(device, tc), null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs the dropped device with the target tile for UpdateTileDeviceAsync.
        /// </summary>
        public class AddDeviceData
        {
            public Device_Ex device;
            public TileContent tc;

            public AddDeviceData(Device_Ex device, TileContent tc)
            {
                this.device = device;
                this.tc = tc;
            }
        }

        /// <summary>
        /// The background step runs two service checks, each returning a count or -1. Any negative
        /// count yields "error", a positive count yields a named warning, and only two zeros reach
        /// UpdateTileDevice. For example, 2 missing positions return "missingDevicesFromStorePlan"
        /// and the tile is left unchanged.
        /// </summary>
        public async void UpdateTileDeviceAsync(VideoWall_Ex _wall, AddDeviceData addDeviceData, Workspace _Space)
        {
            Task<string> updateTileDevice = Task<string>.Factory.StartNew(() =>
            {
                int myAxisX = addDeviceData.tc.AxisX;
                int myAxisY = addDeviceData.tc.AxisY;

                BririLor.MyServices.MyServices _MyServices = new BririLor.MyServices.MyServices();
                int missingDevices = _MyServices.getFindVwMissingPositions(_wall._ID.Value, addDeviceData.device._ID.ToString(), _Space._Environment);
                if(missingDevices == -1)
                {
                    return "error";
                }
                else if(missingDevices > 0)
                {
                    return "missingDevicesFromStorePlan";                    
                }
                else if(missingDevices == 0)
                {
                    int conflictDevices = _MyServices.getFindConflictDevicesOfOtherWallsInSameStores(_wall._ID.Value, addDeviceData.device._ID.ToString(), _Space._Environment);
                    if(conflictDevices == -1)
                    {
                        return "error";
                    }
                    else if(conflictDevices > 0)
                    {
                        return "conflictDevicesWithOther";
                    }
                    else if(conflictDevices == 0)
                    {
                        VideoWall_Ex.AddDeviceResult addResult = _wall.UpdateTileDevice(addDeviceData.device._ID.Value, myAxisX, myAxisY, _Space._Environment);
                        if (addResult == VideoWall_Ex.AddDeviceResult.OK)
                            return "ok";
                        else
                            return "error";
                    }
                    else
                    {
                        return "error";
                    }
                }
                else
                {
                    return "error";
                }                
            });

            wall._SavingChanges = true;
            try
            {
                string result = await updateTileDevice;
                if (result == "error")
                {
                    MessageBox.Show("Add device has failed. Please try again.", "Add device", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if(result == "ok")
                {
                    // On success the cached tile and its label are updated in place, with the same
                    // "code - name" format TileContent uses, rather than rebuilding the grid.
                    addDeviceData.tc.DeviceID = addDeviceData.device._ID;
                    addDeviceData.tc.DeviceName = addDeviceData.device._Name;
                    if (!string.IsNullOrEmpty(addDeviceData.device._Code))
                    {
                        addDeviceData.tc.DeviceName = addDeviceData.device._Code + " - " + addDeviceData.tc.DeviceName;
                    }

                    addDeviceData.tc.DeviceTextBlock.Content = addDeviceData.tc.DeviceName;
                    addDeviceData.tc.DeviceTextBlock.Opacity = 1;
                    addDeviceData.tc.DeviceTextBlock.FontWeight = FontWeights.SemiBold;
                    addDeviceData.tc.removeDeviceMenuItem.IsEnabled = true;

                    //update wall with searched
                    wall.SendPropertyChanged("_WallVideoSearchedDevices");
                }
                else 
                {
                    // Only the two named reasons reach here; each shows a warning and the tile
                    // keeps its previous device.
                    if (result == "missingDevicesFromStorePlan")
                    {
                        MessageBox.Show("Device is missing from StorePlan of some Stores with this VideoSync.", "Add device", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else if(result == "conflictDevicesWithOther")
                    {
                        MessageBox.Show("This device cannot be shared between VideoSyncs in the same store.", "Add device", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            finally
            {
                wall._SavingChanges = false;
            }
        }

        /// <summary>
        /// Climbs visual parents from the given element until one is a T; returns null when the
        /// root is passed without a match.
        /// </summary>
        private static T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
        {
            do
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            while (current != null);
            return null;
        }

        /// <summary>
        /// Matches the Tag's coordinate strings against each tile's AxisX/AxisY as text; only a
        /// found tile that holds a device goes on to the removal check.
        /// </summary>
        private void RemoveDeviceMenuItem_Click(object sender, RoutedEventArgs e)
        {
            string strAxisX = (sender as MenuItem).Tag.ToString().Split(',')[0];
            string strAxisY = (sender as MenuItem).Tag.ToString().Split(',')[1];

            TileContent tc = myTiles.Find(i => i.AxisX.ToString() == strAxisX && i.AxisY.ToString() == strAxisY);
            if (tc != null && tc.DeviceID != null)
            {
                CheckWallChangesAsync(WallGridAction.RemoveDevice, wall, Space, null, null, tc);
            }
        }

        /// <summary>
        /// Clears the tile's device on a background task; on success it restores the placeholder
        /// look that TileContent gives empty cells and disables the menu item.
        /// </summary>
        public async void RemoveDeviceAsync(VideoWall_Ex _wall, Workspace _Space, TileContent tc)
        {
            Task<bool> removeDevice = Task<bool>.Factory.StartNew(() =>
            {
                return _wall.RemoveTileDevice(tc.AxisX, tc.AxisY, _Space._Environment);

            });

            wall._SavingChanges = true;
            try
            {
                bool result = await removeDevice;
                if (!result)
                {
                    MessageBox.Show("Remove device has failed. Please try again.", "Remove device", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    tc.DeviceID = null;
                    tc.DeviceName = "Drop device";
                    tc.DeviceTextBlock.Content = tc.DeviceName;
                    tc.DeviceTextBlock.Opacity = 0.5;
                    tc.DeviceTextBlock.FontWeight = FontWeights.Normal;
                    tc.removeDeviceMenuItem.IsEnabled = false;

                    //update wall with searched
                    wall.SendPropertyChanged("_WallVideoSearchedDevices");                   
                }
            }
            finally
            {
                wall._SavingChanges = false;
            }
        }

        /// <summary>
        /// Refuses drops without "Device" data or where the border is itself the event source;
        /// otherwise the effect from the drag source is kept.
        /// </summary>
        private void TileBorder_DragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("Device") || sender == e.Source)
            {
                e.Effects = DragDropEffects.None;
            }
        }

        #endregion

        #endregion

        #region Only numbers

        /// <summary>
        /// Blocks any typed text that contains a character other than a digit, '.' or '-'.
        /// </summary>
        private void ResXTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !IsTextAllowed(e.Text);
        }

        private void ResYTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !IsTextAllowed(e.Text);
        }

        /// <summary>
        /// Cancels pastes that carry no string or whose string fails the same character filter.
        /// </summary>
        private void ResXTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(System.String)))
            {
                String text = (String)e.DataObject.GetData(typeof(System.String));
                if (!IsTextAllowed(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        private void ResYTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(System.String)))
            {
                String text = (String)e.DataObject.GetData(typeof(System.String));
                if (!IsTextAllowed(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// The pattern matches any run of disallowed characters, so text is allowed when nothing
        /// matches: "1920" passes, "19a0" fails, and an empty string passes.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            Regex regex = new Regex("[^0-9.-]+"); //regex that matches disallowed text
            return !regex.IsMatch(text);
        }
        #endregion

        /// <summary>
        /// Outcome of the timestamp comparison in CheckWallChangesAsync.
        /// </summary>
        public enum CheckChangesResult
        {
            DifferentTimestamp,
            Ok,
            Error
        }

        /// <summary>
        /// Chooses which operation CheckWallChangesAsync runs after an Ok check.
        /// </summary>
        public enum WallGridAction
        {
            CreateGrid,
            AddDevice,
            EditMaster,
            RemoveDevice
        }
    }
}
