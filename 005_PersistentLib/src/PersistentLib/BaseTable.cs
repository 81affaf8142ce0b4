using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PersistentLib
{
    /// <summary>
    /// Root of every record: the plain *_Base records and, through PersistentObject, the table
    /// classes. It raises the property change notifications, which the two switches turn off while
    /// a record is being filled from a reader.
    /// </summary>
    [Serializable()]
    public abstract class BaseTable : ISendPropertyChanged, INotifyPropertyChanging
    {
        protected BaseTable()
        {
            IsSendPropertyChangedEnabled = true;
            IsSendPropertyChangingEnabled = true;
        }

        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        [field: NonSerialized()]
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Indicates if the record sends the PropertyChanged event.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [IgnoreDataMember]
        [Newtonsoft.Json.JsonIgnore]
        public bool IsSendPropertyChangedEnabled { get; set; }

        /// <summary>
        /// Indicates if the record sends the PropertyChanging event.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        [IgnoreDataMember]
        [Newtonsoft.Json.JsonIgnore]
        public bool IsSendPropertyChangingEnabled { get; set; }

        /// <summary>
        /// Raises PropertyChanging before the property takes the new value.
        /// </summary>
        public virtual void SendPropertyChanging(string propertyName, object value)
        {
            SendPropertyChanging(propertyName);
        }

        public virtual void SendPropertyChanging(string propertyName)
        {
            if (IsSendPropertyChangingEnabled && PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged; a null name tells the listeners that every property changed.
        /// </summary>
        public virtual void SendPropertyChanged(string propertyName)
        {
            if (IsSendPropertyChangedEnabled && PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
