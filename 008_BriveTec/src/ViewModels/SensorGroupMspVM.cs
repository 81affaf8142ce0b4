/*
 * Wraps one sensor and one sensor group as a bindable row whose IsMember flag inserts or deletes
 * the membership record between them. LoadSensors left-joins every sensor of a branch to the
 * group's memberships, so each sensor yields a row and member is null where no record exists.
 * Setting IsMember fires IsMember_Changed, which compares the new value with the held record and
 * acts only on a real mismatch. Because the constructor assigns member before setting IsMember,
 * building rows never touches the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BriveTec.ViewModels
{
    public class SensorGroupMspVM : DependencyObject
    {
        /// <summary>
        /// Handed to each new membership record so its Insert uses the same database access.
        /// </summary>
        private PersistentLib.ISqlFactory sqlf;
        /// <summary>
        /// Current membership record for this sensor and group, or null; IsMember_Changed compares
        /// against whether this is null.
        /// </summary>
        private BririLor.SensorGroupMembership_Ex member;

        public SensorGroupMspVM(PersistentLib.ISqlFactory sql, BririLor.Sensor_Ex s, BririLor.SensorGroup_Ex g, BririLor.SensorGroupMembership_Ex m)
        {
            sqlf = sql;
            SetCurrentValue(SensorProperty, s);
            SetCurrentValue(GroupProperty, g);
            // Must precede the IsMember assignment below, so the change callback finds the record
            // already matching the value and does nothing.
            member = m;
            SetCurrentValue(IsMemberProperty, m != null);
        }

        /// <summary>
        /// Left join: a sensor with no membership row in the group still gets a row, with item null
        /// so IsMember starts false.
        /// </summary>
        public static List<SensorGroupMspVM> LoadSensors(PersistentLib.ISqlFactory sql, Guid branchID, Guid groupID)
        {
            var group = BririLor.SensorGroup_Ex.Find(sql, groupID);
            var sensors = BririLor.Sensor_Ex.FindByBranch(sql, branchID);
            var members = BririLor.SensorGroupMembership_Ex.FindByGroup(sql, groupID);
            var rows = from s in sensors
                         join sgrp in members on s._ID equals sgrp._SensorID into outer
                         from item in outer.DefaultIfEmpty()
                         select new SensorGroupMspVM(sql, s, @group,item);
            return rows.ToList();
        }

        public static readonly DependencyProperty SensorProperty =
            DependencyProperty.Register("Sensor", typeof(BririLor.Sensor_Ex), typeof(SensorGroupMspVM));

        public static readonly DependencyProperty GroupProperty =
            DependencyProperty.Register("Group", typeof(BririLor.SensorGroup_Ex), typeof(SensorGroupMspVM));

        /// <summary>
        /// Default false, so a row built with no membership raises no change callback at
        /// construction.
        /// </summary>
        public static readonly DependencyProperty IsMemberProperty =
            DependencyProperty.Register("IsMember", typeof(bool), typeof(SensorGroupMspVM),new PropertyMetadata(false,IsMember_Changed));

        public BririLor.Sensor_Ex Sensor
        {
            get { return (BririLor.Sensor_Ex)GetValue(SensorProperty); }
            set { SetValue(SensorProperty, value); }
        }

        public BririLor.SensorGroup_Ex Group
        {
            get { return (BririLor.SensorGroup_Ex)GetValue(GroupProperty); }
            set { SetValue(GroupProperty, value); }
        }

        public bool IsMember
        {
            get { return (bool)GetValue(IsMemberProperty); }
            set { SetValue(IsMemberProperty, value); }
        }

        /// <summary>
        /// True with no record inserts one; false with a record deletes it; setting a value the
        /// record already agrees with does nothing.
        /// </summary>
        private static void IsMember_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null) return;

            var vm = d as SensorGroupMspVM;

            if ((bool)e.NewValue && vm.member == null)
                (d as SensorGroupMspVM).RegisterMembership();
            else if (!(bool)e.NewValue && vm.member != null)
                (d as SensorGroupMspVM).UnRegisterMembership();
        }

        private void RegisterMembership()
        {
            // New record with a fresh Guid and the current Group and Sensor ids, so both
            // properties must already be set.
            BririLor.SensorGroupMembership_Ex nu = new BririLor.SensorGroupMembership_Ex { SqlFactory = this.sqlf, _ID = System.Guid.NewGuid(), _SensorGroupID = Group._ID, _SensorID = Sensor._ID };
            nu.Insert();
            // Kept so a later uncheck deletes exactly this inserted row.
            member = nu;
            return;
        }

        private void UnRegisterMembership()
        {
            member.Delete();
            // Cleared so a later check inserts a new record.
            member = null;
        }

    }
}
