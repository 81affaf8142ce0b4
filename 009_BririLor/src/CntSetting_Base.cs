/*
 * Holds one settings record as sixteen nullable values, each exposed through a virtual property
 * whose setter raises SendPropertyChanging before the assignment and SendPropertyChanged after it.
 * Values move between instances in two ways: InternalCopy writes the backing fields directly and
 * raises no notifications, while Copy goes through the setters and raises a changing/changed pair
 * for every property. IsEqual compares the same sixteen values through the ICntSetting interface,
 * so any implementation of that interface can be copied from or compared. The enum, the fields,
 * the properties, both copy methods and IsEqual all list the same sixteen values in the same
 * order, so a new setting has to be added to each of them.
 */
namespace BririLor
{
    using System;
    using PersistentLib;

    public class CntSetting_Base : BaseTable, ICntSetting
    {
        /// <summary>
        /// Member names repeat the property names in declaration order, so their implicit values
        /// run from 0 for _ID to 15 for _NtpVideoSync.
        /// </summary>
        public enum Fields
        {
            _ID,
            _ContentID,
            _DefaultContent,
            _TryMe,
            _SocialMe,
            _Animation,
            _CallAssistant,
            _HideButtons,
            _FirstTouch,
            _FirstTouchAppPacketID,
            _FirstPageTimeout,
            _HdmiInputSelected,
            _FirstTouchExternalApp,
            _IsStreamServer,
            _IsStreamSlave,
            _NtpVideoSync
        }

        #region Data_Members
        /// <summary>
        /// Backing stores for the properties below; being nullable, an unset value stays null
        /// instead of taking false, zero or an empty Guid.
        /// </summary>
        protected Guid? _p_id;
        protected Guid? _p_contentid;
        protected bool? _p_defaultcontent;
        protected bool? _p_tryme;
        protected bool? _p_socialme;
        protected bool? _p_animation;
        protected bool? _p_callassistant;
        protected bool? _p_hidebuttons;
        protected int? _p_firsttouch;
        protected Guid? _p_firsttouchapppacketid;
        protected int? _p_firstpagetimeout;
        protected bool? _p_hdmiinputselected;
        /// <summary>
        /// The only reference-typed value; it is null until assigned, and both copy paths share the
        /// same string reference instead of cloning it.
        /// </summary>
        protected string _p_firsttouchexternalapp;
        protected bool? _p_isstreamserver;
        protected bool? _p_isstreamslave;
        protected bool? _p_ntpvideosync;
        #endregion

        #region Public_Properties

        public virtual Guid? _ID
        {
            get { return _p_id; }
            // SendPropertyChanging receives the incoming value while the field still holds the old
            // one, and SendPropertyChanged runs after the store. No equality check is made, so
            // assigning the current value still raises both notifications.
            set
            {
                SendPropertyChanging("_ID", value);
                this._p_id = value;
                SendPropertyChanged("_ID");
            }
        }

        public virtual Guid? _ContentID
        {
            get { return _p_contentid; }
            set
            {
                SendPropertyChanging("_ContentID", value);
                this._p_contentid = value;
                SendPropertyChanged("_ContentID");
            }
        }

        public virtual bool? _DefaultContent
        {
            get { return _p_defaultcontent; }
            set
            {
                SendPropertyChanging("_DefaultContent", value);
                this._p_defaultcontent = value;
                SendPropertyChanged("_DefaultContent");
            }
        }

        public virtual bool? _TryMe
        {
            get { return _p_tryme; }
            set
            {
                SendPropertyChanging("_TryMe", value);
                this._p_tryme = value;
                SendPropertyChanged("_TryMe");
            }
        }

        public virtual bool? _SocialMe
        {
            get { return _p_socialme; }
            set
            {
                SendPropertyChanging("_SocialMe", value);
                this._p_socialme = value;
                SendPropertyChanged("_SocialMe");
            }
        }

        public virtual bool? _Animation
        {
            get { return _p_animation; }
            set
            {
                SendPropertyChanging("_Animation", value);
                this._p_animation = value;
                SendPropertyChanged("_Animation");
            }
        }

        public virtual bool? _CallAssistant
        {
            get { return _p_callassistant; }
            set
            {
                SendPropertyChanging("_CallAssistant", value);
                this._p_callassistant = value;
                SendPropertyChanged("_CallAssistant");
            }
        }

        public virtual bool? _HideButtons
        {
            get { return _p_hidebuttons; }
            set
            {
                SendPropertyChanging("_HideButtons", value);
                this._p_hidebuttons = value;
                SendPropertyChanged("_HideButtons");
            }
        }

        public virtual int? _FirstTouch
        {
            get { return _p_firsttouch; }
            set
            {
                SendPropertyChanging("_FirstTouch", value);
                this._p_firsttouch = value;
                SendPropertyChanged("_FirstTouch");
            }
        }

        public virtual Guid? _FirstTouchAppPacketID
        {
            get { return _p_firsttouchapppacketid; }
            set
            {
                SendPropertyChanging("_FirstTouchAppPacketID", value);
                this._p_firsttouchapppacketid = value;
                SendPropertyChanged("_FirstTouchAppPacketID");
            }
        }

        public virtual int? _FirstPageTimeout
        {
            get { return _p_firstpagetimeout; }
            set
            {
                SendPropertyChanging("_FirstPageTimeout", value);
                this._p_firstpagetimeout = value;
                SendPropertyChanged("_FirstPageTimeout");
            }
        }

        public virtual bool? _HdmiInputSelected
        {
            get { return _p_hdmiinputselected; }
            set
            {
                SendPropertyChanging("_HdmiInputSelected", value);
                this._p_hdmiinputselected = value;
                SendPropertyChanged("_HdmiInputSelected");
            }
        }

        public virtual string _FirstTouchExternalApp
        {
            get { return _p_firsttouchexternalapp; }
            set
            {
                SendPropertyChanging("_FirstTouchExternalApp", value);
                this._p_firsttouchexternalapp = value;
                SendPropertyChanged("_FirstTouchExternalApp");
            }
        }

        public virtual bool? _IsStreamServer
        {
            get { return _p_isstreamserver; }
            set
            {
                SendPropertyChanging("_IsStreamServer", value);
                this._p_isstreamserver = value;
                SendPropertyChanged("_IsStreamServer");
            }
        }

        public virtual bool? _IsStreamSlave
        {
            get { return _p_isstreamslave; }
            set
            {
                SendPropertyChanging("_IsStreamSlave", value);
                this._p_isstreamslave = value;
                SendPropertyChanged("_IsStreamSlave");
            }
        }

        public virtual bool? _NtpVideoSync
        {
            get { return _p_ntpvideosync; }
            set
            {
                SendPropertyChanging("_NtpVideoSync", value);
                this._p_ntpvideosync = value;
                SendPropertyChanged("_NtpVideoSync");
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every value null; instances are filled through the setters, Copy or InternalCopy.
        /// </summary>
        public CntSetting_Base()
        {
        }

        /// <summary>
        /// Copies all sixteen backing fields from another instance without calling the setters, so
        /// neither notification fires; a null source leaves this instance unchanged. Being
        /// protected and typed to CntSetting_Base, it can read the source's protected fields
        /// directly.
        /// </summary>
        protected virtual void InternalCopy(CntSetting_Base existingobject)
        {
            // The casts to object force a reference comparison, so any == operator a subclass
            // might declare plays no part in the null check.
            if ((object) existingobject == (object) null)
                return;
            this._p_id = existingobject._p_id;
            this._p_contentid = existingobject._p_contentid;
            this._p_defaultcontent = existingobject._p_defaultcontent;
            this._p_tryme = existingobject._p_tryme;
            this._p_socialme = existingobject._p_socialme;
            this._p_animation = existingobject._p_animation;
            this._p_callassistant = existingobject._p_callassistant;
            this._p_hidebuttons = existingobject._p_hidebuttons;
            this._p_firsttouch = existingobject._p_firsttouch;
            this._p_firsttouchapppacketid = existingobject._p_firsttouchapppacketid;
            this._p_firstpagetimeout = existingobject._p_firstpagetimeout;
            this._p_hdmiinputselected = existingobject._p_hdmiinputselected;
            this._p_firsttouchexternalapp = existingobject._p_firsttouchexternalapp;
            this._p_isstreamserver = existingobject._p_isstreamserver;
            this._p_isstreamslave = existingobject._p_isstreamslave;
            this._p_ntpvideosync = existingobject._p_ntpvideosync;
        }

        #endregion

        #region Public_Methods

        /// <summary>
        /// Copies through the public setters, so each of the sixteen assignments raises its own
        /// changing and changed notification even when the value is the same; a null source returns
        /// before anything changes. Because it takes the interface, the source need not derive from
        /// BaseTable.
        /// </summary>
        public virtual void Copy(ICntSetting existingobject)
        {
            if (existingobject == null)
                return;
                // The ID is assigned like any other value, so the target also takes on the
                // source's identity.
                _ID = existingobject._ID;
                _ContentID = existingobject._ContentID;
                _DefaultContent = existingobject._DefaultContent;
                _TryMe = existingobject._TryMe;
                _SocialMe = existingobject._SocialMe;
                _Animation = existingobject._Animation;
                _CallAssistant = existingobject._CallAssistant;
                _HideButtons = existingobject._HideButtons;
                _FirstTouch = existingobject._FirstTouch;
                _FirstTouchAppPacketID = existingobject._FirstTouchAppPacketID;
                _FirstPageTimeout = existingobject._FirstPageTimeout;
                _HdmiInputSelected = existingobject._HdmiInputSelected;
                _FirstTouchExternalApp = existingobject._FirstTouchExternalApp;
                _IsStreamServer = existingobject._IsStreamServer;
                _IsStreamSlave = existingobject._IsStreamSlave;
                _NtpVideoSync = existingobject._NtpVideoSync;

        }

        /// <summary>
        /// Returns true only when all sixteen values match. For the nullable Guid, bool and int
        /// values the lifted != treats two nulls as equal and a null against a value as different,
        /// so _TryMe null against false returns false. The string value is compared by content, not
        /// by reference. A null argument returns false.
        /// </summary>
        public virtual bool IsEqual(ICntSetting existingobject)
        {
            if (existingobject == null)
                return false;

            {
                // Comparison stops at the first differing value, so the order of the checks
                // affects only how many properties are read, not the result.
                if(_ID != existingobject._ID) return false;
            }
            if (_ContentID != existingobject._ContentID) return false;
            if (_DefaultContent != existingobject._DefaultContent) return false;
            if (_TryMe != existingobject._TryMe) return false;
            if (_SocialMe != existingobject._SocialMe) return false;
            if (_Animation != existingobject._Animation) return false;
            if (_CallAssistant != existingobject._CallAssistant) return false;
            if (_HideButtons != existingobject._HideButtons) return false;
            if (_FirstTouch != existingobject._FirstTouch) return false;
            if (_FirstTouchAppPacketID != existingobject._FirstTouchAppPacketID) return false;
            if (_FirstPageTimeout != existingobject._FirstPageTimeout) return false;
            if (_HdmiInputSelected != existingobject._HdmiInputSelected) return false;
            if (_FirstTouchExternalApp != existingobject._FirstTouchExternalApp) return false;
            if (_IsStreamServer != existingobject._IsStreamServer) return false;
            if (_IsStreamSlave != existingobject._IsStreamSlave) return false;
            if (_NtpVideoSync != existingobject._NtpVideoSync) return false;

            return true;
        }

        #endregion

    }
}
