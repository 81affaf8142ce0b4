/*
 * Code-behind for a control that saves new video walls or sync groups into the Workspace held in
 * its DataContext. On load it subscribes to the workspace's property changes. When the selected
 * wall changes, it resets that wall's flags, starts its data load and re-enables the data
 * control's listener. A save starts from the button or from Enter in the name box: the name is
 * checked, SaveVideoWall runs on a worker task, and the result is added to the list and selected
 * while _SavingVideoWall is raised.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.Threading.Tasks;
using BririLor;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for VideoWallControl.xaml
    /// </summary>
    public partial class VideoWallControl : UserControl
    {
        /// <summary>
        /// Null when the DataContext is not a Workspace.
        /// </summary>
        private Workspace Space
        {
            get
            {
                return DataContext as Workspace;
            }
        }

        public VideoWallControl()
        {
            InitializeComponent();
            Loaded += VideoWallControl_Loaded;
    
        }

        private void VideoWallControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Space != null)
            {
                // Removing the handler before adding it stops a repeated Loaded event from
                // attaching it twice, which would load data twice per selection.
                Space.PropertyChanged -= Space_PropertyChanged;
                Space.PropertyChanged += Space_PropertyChanged;
            }
        }

        private void Space_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "_SelectedVideoWall")
            {
                if (Space._SelectedVideoWall != null) {

                    // Both flags are cleared before LoadDataAsync, so the newly selected wall
                    // starts as unresolved and not yet drawn.
                    Space._SelectedVideoWall._TilesDrawnFirstTime = false;
                    Space._SelectedVideoWall._VideoWallDataResolved = false;
                    Space._SelectedVideoWall.LoadDataAsync(false);

                    videoWallDataControl.enablePropertyListener();
                }
            }
        }

        private void SaveNewVwBtn_Click(object sender, RoutedEventArgs e)
        {
            saveVideoWall();
        }

        private void saveVideoWall()
        {
            if (!string.IsNullOrEmpty(Space._NewVideoWallName))
            {
                // The radio button's checked state is passed on as isVideoWall.
                SaveVideoWallAsync(Space, (bool)IsWallRadio.IsChecked);
            }
            else
            {
                MessageBox.Show("Please first fill the name for the new VideoWall-VideoSync.", "VideoWall - VideoSync", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }


        public async void SaveVideoWallAsync( Workspace Space, bool isVideoWall )
        {
            
            // SaveVideoWall runs off the UI thread; the await below resumes on the UI thread,
            // where the collection and selection are changed.
            Task<VideoWall_Ex> t = Task<VideoWall_Ex>.Factory.StartNew(() =>
            {

                return Space.SaveVideoWall(isVideoWall);
                 
            });

            Space._SavingVideoWall = true;
            try
            {
                VideoWall_Ex result = await t;

                // A null result means the save failed, while a result with a null _Name means the
                // name is already taken.
                if (result == null)
                {
                    Space._SavingVideoWall = false;
                    MessageBox.Show("Save has failed. Please try again.", "VideoWall - VideoSync", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                else
                {

                    if (result._Name != null)
                    {
                        Space._VideoWalls.Add(result);
                        Space._VideoWalls.OrderBy(i => i._Name);
                        // These notifications let bindings on the three lists refresh after the
                        // Add.
                        Space.SendPropertyChanged("_VideoWalls");
                        Space.SendPropertyChanged("_VideoWallsSearched");
                        Space.SendPropertyChanged("_WhereAddVideoWallSyncList");
                        Space._SelectedVideoWall = result;
                        Space._NewVideoWallName = "";
                    }
                    else
                    {
                        MessageBox.Show("VideoWall - VideoSync with same name already exist.", "Warning", MessageBoxButton.OK);
                    }
                }

            }
            finally
            {
                // Runs on every path, including when the save task throws.
                Space._SavingVideoWall = false;
            }
        }

        private void VideoWallNewName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Moving focus off the text box first lets a binding that updates on lost focus
                // write the typed name before it is checked.
                SaveNewVwBtn.Focus();
                saveVideoWall();
            }
        }

    }

}
