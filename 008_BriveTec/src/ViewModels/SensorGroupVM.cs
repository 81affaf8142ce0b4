/*
 * Wraps one SensorGroup_Ex record as a bindable item for SensorGrpCtrlVM, which it holds as
 * Parent. LoadGroups builds one item per group found for a branch and subscribes each item to its
 * record's PropertyChanged. A change of _DoorGroup is then forwarded to the parent's
 * DoorGroupChanged. Delete removes the group's membership rows before the group itself, then asks
 * the parent to reload its list.
 */
using PersistentLib;
using BririLor;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BriveTec.ViewModels
{
    public class SensorGroupVM : DependencyObject
    {
        #region Construction
        public SensorGroupVM()
        {
        }

        /// <summary>
        /// SetCurrentValue stores the record and parent without replacing any bindings on those
        /// properties.
        /// </summary>
        public SensorGroupVM(SensorGroup_Ex sg, SensorGrpCtrlVM p)
            : this()
        {
            SetCurrentValue(SensorGroupProperty, sg);
            SetCurrentValue(ParentProperty, p);
        }
        #endregion Construction

        #region Dependency Properties
        // SensorGroup Property
        public static readonly DependencyProperty SensorGroupProperty = DependencyProperty.Register(
          "SensorGroup", typeof(SensorGroup_Ex), typeof(SensorGroupVM));

        public SensorGroup_Ex SensorGroup
        {
            get { return (SensorGroup_Ex)GetValue(SensorGroupProperty); }
            set { SetValue(SensorGroupProperty, value); }
        }

        /// <summary>
        /// Any exception from the query is swallowed, leaving the starting empty list, so a failed
        /// lookup yields no groups rather than an error.
        /// </summary>
        public static List<SensorGroupVM> LoadGroups(ISqlFactory sql, System.Guid branchid, SensorGrpCtrlVM p)
        {
            List<SensorGroup_Ex> lse = new List<SensorGroup_Ex>();
            try
            {
                lse = SensorGroup_Ex.FindByBranch(sql, branchid);
            }
            catch { }

            // convert SensorGroup_Ex's to ViewModels
            var l = lse.Select(x => new SensorGroupVM(x, p)).ToList();
            
            // The subscription is made after construction, when SensorGroup is already set,
            // because AttachListener reads it.
            l.ForEach(x => x.AttachListener()); 
            // ToList returns a second list holding the same items.
            var rl = l.ToList<SensorGroupVM>();

            return rl;
        }
        private void AttachListener()
        {
            SensorGroup.PropertyChanged += SensorGroup_PropertyChanged;
        }
        private void SensorGroup_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an exact "_DoorGroup" property name triggers the callback; changes to other
            // properties, or an item with no parent, are ignored.
            if (e.PropertyName == "_DoorGroup" && Parent != null)
            {
                // We can't directly know if the user has toggled
                // the current door group property or another group
                // so call the parent co perform validation and update as appropriate
                Parent.DoorGroupChanged(this);
            }
        }
        #endregion Dependency Properties

        // Parent Property
        public static readonly DependencyProperty ParentProperty = DependencyProperty.Register(
          "Parent", typeof(SensorGrpCtrlVM), typeof(SensorGroupVM));

        public SensorGrpCtrlVM Parent
        {
            get { return (SensorGrpCtrlVM)GetValue(ParentProperty); }
            set { SetValue(ParentProperty, value); }
        }

        #region Commands - Methods
        // Delete Command
        private ICommand _DeleteCmd;
        public ICommand DeleteCommand {
            get {
                return _DeleteCmd ?? (_DeleteCmd = new CommandHandler(() => Delete(), true));
            }
        }
        public void Delete()
        {
            if (MessageBox.Show(string.Format("Are you sure you want to delete Sensor Group '{0}'?", SensorGroup._Name),
                "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // first find and delete all member relations of this group
                var ll = SensorGroupMembership_Ex.FindByGroup(SensorGroup.SqlFactory, SensorGroup._ID.Value);
                // Membership rows are removed before the group row, so none remain pointing at a
                // deleted group.
                foreach (var sgm in ll) sgm.Delete();
                // then delete the group itself
                SensorGroup.Delete();
                // Reloading replaces the parent's Groups collection, which removes the deleted
                // item from the display.
                Parent.LoadGroups();
            }
        }
        #endregion Commands - Methods
   }
}
