using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// A user of the Butler store application (ButlerUser row), with the outcome of its creation
    /// and the state of its removal on the users screen.
    /// </summary>
    [Serializable]
    public class ButlerUser_Ex : ButlerUser
    {
        /// <summary>
        /// Set while the user is being deleted.
        /// </summary>
        [XmlIgnore]
        public bool _DeletingUser
        {
            get { return _p_DeletingUser; }
            set { _p_DeletingUser = value; SendPropertyChanged("_DeletingUser"); }
        }
        private bool _p_DeletingUser;

        /// <summary>
        /// The outcome of creating the user: "storeexist" when its store has a Butler user already,
        /// "exist" when the user name is taken, else the user was created.
        /// </summary>
        [XmlIgnore]
        public string _CreateMessage
        {
            get { return _p_CreateMessage; }
            set { _p_CreateMessage = value; SendPropertyChanged("_CreateMessage"); }
        }
        private string _p_CreateMessage;

        public override object RowID { get { return _ID; } }
    }
}
