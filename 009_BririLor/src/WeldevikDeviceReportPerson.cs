/*
 * Holds one recipient of a device report, with the stores assigned to them and all stores. Both
 * lists are filtered by one shared search text, and recipients sort by type, highest first, then
 * by e-mail.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BririLor.WeldevikReportPersons
{
    /// <summary>
    /// A person who receives the devices report, with the stores it covers and the stores still free to add.
    /// Persons sort by type, highest first, then by e-mail.
    /// </summary>
    public class WeldevikDeviceReportPerson : INotifyPropertyChanged, IComparable<WeldevikDeviceReportPerson>
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Of the properties here, only _Deleting raises a notice; the others are plain
        /// auto-properties.
        /// </summary>
        public void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public string _ID { get; set; }
        public string _Email { get; set; }
        public string _Name { get; set; }
        public int _Type { get; set; }

        private bool _p_Deleting;
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set { _p_Deleting = value; SendPropertyChanged("_Deleting"); }
        }

        public List<Branch_Ex> _Stores { get; set; } = new List<Branch_Ex>();
        public List<Branch_Ex> _AllStores { get; set; } = new List<Branch_Ex>();
        public string _SearchStoresTxt { get; set; }

        public ObservableCollection<Branch_Ex> _StoresSearched
        {
            get { return Search(_Stores); }
        }

        public ObservableCollection<Branch_Ex> _AllStoresSearched
        {
            get { return Search(_AllStores); }
        }

        private ObservableCollection<Branch_Ex> Search(List<Branch_Ex> stores)
        {
            if (stores == null)
                return new ObservableCollection<Branch_Ex>();
            // Text made only of spaces passes this check and trims to empty. It then matches every
            // store that has a name and drops only the stores whose name is null.
            if (string.IsNullOrEmpty(_SearchStoresTxt))
                return new ObservableCollection<Branch_Ex>(stores);
            // The match ignores case: the text " ab " becomes "AB" and matches a store named
            // "Cabin".
            return new ObservableCollection<Branch_Ex>(stores.FindAll(c => c._Name != null && c._Name.ToUpper().Contains(_SearchStoresTxt.Trim().ToUpper())));
        }

        public int CompareTo(WeldevikDeviceReportPerson other)
        {
            if (other == null)
                return -1;
            if (_Type != other._Type)
                return other._Type.CompareTo(_Type);
            return string.Compare(_Email, other._Email);
        }
    }
}
