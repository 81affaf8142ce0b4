/*
 * View model for a sensor data import control. The user picks a file through the standard open
 * dialog, confirms, and the import then runs on a background task while the UI thread shows
 * progress. The selected path and the Space workspace feed ImportAsync. It sets NoOfEntries from a
 * prescan of the file, keeps IsImportRunning true while the import task is awaited, and receives
 * CurrEntryNo updates through a Progress<int>. All state sits in dependency properties so bindings
 * see each change, and writes from code go through SetCurrentValue so bindings already set on
 * those properties are not replaced.
 */
using BriveTec.Helpers;
using BririLor;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace BriveTec.ViewModels
{
    public class SensorDataImportCtrlVM : DependencyObject
    {
        #region Dependency Properties
        // Space Property
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register(
          "Space", typeof(Workspace), typeof(SensorDataImportCtrlVM));

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        // FilePath Property
        public static readonly DependencyProperty FilePathProperty = DependencyProperty.Register(
          "FilePath", typeof(string), typeof(SensorDataImportCtrlVM));

        public string FilePath
        {
            get { return (string)GetValue(FilePathProperty); }
            set { SetValue(FilePathProperty, value); }
        }

        // IsImportRunning Property
        public static readonly DependencyProperty IsImportRunningProperty = DependencyProperty.Register(
          "IsImportRunning", typeof(bool), typeof(SensorDataImportCtrlVM));

        public bool IsImportRunning
        {
            get { return (bool)GetValue(IsImportRunningProperty); }
            set { SetValue(IsImportRunningProperty, value); }
        }

        // NoOfEntries Property
        public static readonly DependencyProperty NoOfEntriesProperty = DependencyProperty.Register(
          "NoOfEntries", typeof(int), typeof(SensorDataImportCtrlVM));

        public int NoOfEntries
        {
            get { return (int)GetValue(NoOfEntriesProperty); }
            set { SetValue(NoOfEntriesProperty, value); }
        }

        // CurrEntryNo Property
        public static readonly DependencyProperty CurrEntryNoProperty = DependencyProperty.Register(
          "CurrEntryNo", typeof(int), typeof(SensorDataImportCtrlVM));

        public int CurrEntryNo
        {
            get { return (int)GetValue(CurrEntryNoProperty); }
            set { SetValue(CurrEntryNoProperty, value); }
        }
        #endregion Dependency Properties

        #region Commands - Methods
        // SelectFile Command
        private ICommand _SelectFileCmd;
        public ICommand SelectFileCommand {
            get {
                // The command is created on first access and cached, so every later read returns
                // the same instance.
                return _SelectFileCmd ?? (_SelectFileCmd = new CommandHandler(() => SelectFile(), true));
            }
        }
        public void SelectFile()
        {
            var dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".XML";
            // The filter alternates display text and pattern, giving two entries: XML documents
            // and all files.
            dlg.Filter = "XML documents|*.XML|All Files|*.*";
            var rslt = dlg.ShowDialog();
            // ShowDialog returns a nullable bool; false or null (cancel) leaves FilePath
            // unchanged.
            if (rslt == true)
            {
                SetCurrentValue(FilePathProperty, dlg.FileName);
            }
        }

        // Import Command
        private ICommand _ImportCmd;
        public ICommand ImportCommand {
            get {
                return _ImportCmd ?? (_ImportCmd = new CommandHandler(() => Import(), true));
            }
        }
        public void Import()
        {
            if (MessageBox.Show("Start XML file import?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The call is not awaited, so Import returns as soon as ImportAsync reaches its
                // first await.
                ImportAsync(Space, FilePath);
            }
        }

        #region Data I/O machinery
        /// <summary>
        /// async void: nothing awaits this method, so an exception from the import task is caught
        /// and reported here; the finally block still resets the running flag.
        /// </summary>
        private async void ImportAsync(Workspace space, String pathname)
        {
            var isd = new ImportSensorData(space);
            // Progress<int> captures the synchronization context of the thread that creates it,
            // here the UI thread. Each report is therefore posted back to that thread, where
            // setting a dependency property is allowed.
            var progress = new Progress<int>(value => SetCurrentValue(CurrEntryNoProperty, value));
            // StartNew begins the import at once on a thread pool thread, before the prescan
            // below. The prescan therefore runs on the UI thread while the import is already under
            // way.
            var task = Task<bool>.Factory.StartNew(() => isd.Import(pathname, progress));
            // update the UI
            try {
                // NoOfEntries comes from the prescan's return value and gives progress displays
                // the total that CurrEntryNo counts toward.
                SetCurrentValue(NoOfEntriesProperty, isd.PrescanFile(pathname));
                SetCurrentValue(IsImportRunningProperty, true);
                // Awaiting the task rethrows any exception from isd.Import here, so the catch
                // below reports it in a message box.
                var success = await task; }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Import failed", MessageBoxButton.OK, MessageBoxImage.Error); }
            finally {
                SetCurrentValue(IsImportRunningProperty, false); }
        }
        #endregion Data I/O machinery
        #endregion Commands - Methods

        public SensorDataImportCtrlVM()
        {
        }
    }
}
