/*
 * Exposes the subscription list, the selected subscription and a licence search text for binding.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {

        public ObservableCollection<VSubscriptions_Ex> _Subscriptions { get { return _p_Subscriptions; } set { _p_Subscriptions = value; SendPropertyChanged("_Subscriptions"); SendPropertyChanged("_SearchedSubscriptions"); } }
        /// <summary>
        /// Each read returns a new collection holding every entry of _Subscriptions; setting
        /// _Subscriptions or the search text raises a change for it.
        /// </summary>
        public ObservableCollection<VSubscriptions_Ex> _SearchedSubscriptions { get 
        {
            return new ObservableCollection<VSubscriptions_Ex>(_Subscriptions); 
        } }
        public VSubscriptions_Ex _SelectedSubscription { get { return _p_SelectedSubscription; } set { _p_SelectedSubscription = value; SendPropertyChanged("_SelectedSubscription"); } }
        public string _StoreLicensesSearchText
        {
            get { return _p_StoreLicensesSearchText; }
            set { _p_StoreLicensesSearchText = value; SendPropertyChanged("_StoreLicensesSearchText"); SendPropertyChanged("_SearchedSubscriptions"); }
        }
    }
}
