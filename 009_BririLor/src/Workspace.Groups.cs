using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BririLor
{
    /// <summary>
    /// The store and device groups of the selected country and their items.
    /// </summary>
    public partial class Workspace
    {
        /// <summary>
        /// The type of the group to create: a store group when true, a device group when false.
        /// </summary>
        public bool _NewGroupStore { get { return _p_NewGroupStore; } set { _p_NewGroupStore = value; SendPropertyChanged("_NewGroupStore"); } }
        private bool _p_NewGroupStore = true;

        /// <summary>
        /// The groups as the groups screen lists them: store groups first, each type by name.
        /// </summary>
        public ObservableCollection<PmGroup_Ex> _SearchedGroups
        {
            get
            {
                if (_Groups == null)
                    return new ObservableCollection<PmGroup_Ex>();
                return new ObservableCollection<PmGroup_Ex>(_Groups.OrderBy(i => i._Type == "Store" ? 0 : 1).ThenBy(i => i._Name));
            }
        }

        /// <summary>
        /// Inserts the group _NewGroupName of the type _NewGroupStore in the selected country. Returns the
        /// new group, an empty PmGroup_Ex when a group of that type has the name already, or null on error.
        /// </summary>
        public PmGroup_Ex SaveGroup()
        {
            try
            {
                string type = _NewGroupStore ? "Store" : "Device";
                string name = _NewGroupName.Trim();
                if (PmGroup_Ex.FindByCountry(_SqlFactory, _SelectedCountry._ID.Value).Any(i => i._Type == type && i._Name == name))
                    return new PmGroup_Ex();
                PmGroup_Ex group = new PmGroup_Ex();
                group._ID = Guid.NewGuid();
                group._CountryID = _SelectedCountry._ID;
                group._Name = name;
                group._Type = type;
                group._ForCustomerCount = false;
                group.SqlFactory = _SqlFactory;
                group.Insert();
                group._MyItems = new ObservableCollection<GroupItem_Ex>();
                return group;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes the group with its items.
        /// </summary>
        public bool DeleteGroup(PmGroup_Ex group)
        {
            try
            {
                GroupItem_Ex.DeleteByGroup(_SqlFactory, group._ID.Value);
                group.SqlFactory = _SqlFactory;
                group.Delete();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts the items of the group still marked new; an inserted item is new and saving no more, an
        /// item whose insert fails stays new. Returns false when any insert failed.
        /// </summary>
        public bool GroupAddItems(PmGroup_Ex group)
        {
            bool ok = true;
            foreach (GroupItem_Ex item in group._MyItems.ToList().FindAll(i => i._IsNew))
            {
                try
                {
                    item.SqlFactory = _SqlFactory;
                    item.Insert();
                    item._IsNew = false;
                    item._Saving = false;
                }
                catch
                {
                    ok = false;
                }
            }
            return ok;
        }

        public bool GroupRemoveItem(GroupItem_Ex item)
        {
            try
            {
                item.SqlFactory = _SqlFactory;
                item.Delete();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
