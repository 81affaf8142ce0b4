#pragma warning disable 1591

namespace BririLor.MyServices {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public class StoreStatusResponse {
        
        private int _OnlineField;
        
        private int _OfflineField;
        
        private int _CountField;
        
        private int _FetchCountField;
        
        private System.DateTime _TimeField;
        
        private string _IntervalField;
        
        /// <remarks/>
        public int _Online {
            get {
                return this._OnlineField;
            }
            set {
                this._OnlineField = value;
            }
        }
        
        /// <remarks/>
        public int _Offline {
            get {
                return this._OfflineField;
            }
            set {
                this._OfflineField = value;
            }
        }
        
        /// <remarks/>
        public int _Count {
            get {
                return this._CountField;
            }
            set {
                this._CountField = value;
            }
        }
        
        /// <remarks/>
        public int _FetchCount {
            get {
                return this._FetchCountField;
            }
            set {
                this._FetchCountField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime _Time {
            get {
                return this._TimeField;
            }
            set {
                this._TimeField = value;
            }
        }
        
        /// <remarks/>
        public string _Interval {
            get {
                return this._IntervalField;
            }
            set {
                this._IntervalField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WeldevikDeviceReportPersons))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public class TableEntity {
        
        private string partitionKeyField;
        
        private string rowKeyField;
        
        private System.DateTimeOffset timestampField;
        
        private string eTagField;
        
        /// <remarks/>
        public string PartitionKey {
            get {
                return this.partitionKeyField;
            }
            set {
                this.partitionKeyField = value;
            }
        }
        
        /// <remarks/>
        public string RowKey {
            get {
                return this.rowKeyField;
            }
            set {
                this.rowKeyField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTimeOffset Timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
        
        /// <remarks/>
        public string ETag {
            get {
                return this.eTagField;
            }
            set {
                this.eTagField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public class WeldevikDeviceReportPersons : TableEntity {
        
        private string emailField;
        
        private string nameField;
        
        private int typeField;
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public class StoreServerStatusChartsResponse {
        
        private int _SyncedField;
        
        private int _NoSyncedField;
        
        private int _SyncCountField;
        
        private int _AppUpdatedField;
        
        private int _AppNotUpdatedField;
        
        private int _AppUpdatedCountField;
        
        /// <remarks/>
        public int _Synced {
            get {
                return this._SyncedField;
            }
            set {
                this._SyncedField = value;
            }
        }
        
        /// <remarks/>
        public int _NoSynced {
            get {
                return this._NoSyncedField;
            }
            set {
                this._NoSyncedField = value;
            }
        }
        
        /// <remarks/>
        public int _SyncCount {
            get {
                return this._SyncCountField;
            }
            set {
                this._SyncCountField = value;
            }
        }
        
        /// <remarks/>
        public int _AppUpdated {
            get {
                return this._AppUpdatedField;
            }
            set {
                this._AppUpdatedField = value;
            }
        }
        
        /// <remarks/>
        public int _AppNotUpdated {
            get {
                return this._AppNotUpdatedField;
            }
            set {
                this._AppNotUpdatedField = value;
            }
        }
        
        /// <remarks/>
        public int _AppUpdatedCount {
            get {
                return this._AppUpdatedCountField;
            }
            set {
                this._AppUpdatedCountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public class StoreServerStatusResponse {
        
        private int _OnlineField;
        
        private int _OfflineField;
        
        private int _CountField;
        
        private int _FetchCountField;
        
        private System.DateTime _TimeField;
        
        private string _IntervalField;
        
        /// <remarks/>
        public int _Online {
            get {
                return this._OnlineField;
            }
            set {
                this._OnlineField = value;
            }
        }
        
        /// <remarks/>
        public int _Offline {
            get {
                return this._OfflineField;
            }
            set {
                this._OfflineField = value;
            }
        }
        
        /// <remarks/>
        public int _Count {
            get {
                return this._CountField;
            }
            set {
                this._CountField = value;
            }
        }
        
        /// <remarks/>
        public int _FetchCount {
            get {
                return this._FetchCountField;
            }
            set {
                this._FetchCountField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime _Time {
            get {
                return this._TimeField;
            }
            set {
                this._TimeField = value;
            }
        }
        
        /// <remarks/>
        public string _Interval {
            get {
                return this._IntervalField;
            }
            set {
                this._IntervalField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/")]
    public class StoreStatusChartsResponse {
        
        private int _ChargingField;
        
        private int _NotChargingField;
        
        private int _BatteryCountField;
        
        private int _SpAppliedField;
        
        private int _SpNotAppliedField;
        
        private int _SpCountField;
        
        private int _ClosedField;
        
        private int _UnlockedField;
        
        private int _ShowField;
        
        private int _ProtectionField;
        
        private int _SleepingField;
        
        private int _AlarmingField;
        
        private int _ModeCountField;
        
        private int _SyncedField;
        
        private int _NoSyncedField;
        
        private int _SyncCountField;
        
        private int _AppUpdatedField;
        
        private int _AppNotUpdatedField;
        
        private int _AppUpdatedCountField;
        
        /// <remarks/>
        public int _Charging {
            get {
                return this._ChargingField;
            }
            set {
                this._ChargingField = value;
            }
        }
        
        /// <remarks/>
        public int _NotCharging {
            get {
                return this._NotChargingField;
            }
            set {
                this._NotChargingField = value;
            }
        }
        
        /// <remarks/>
        public int _BatteryCount {
            get {
                return this._BatteryCountField;
            }
            set {
                this._BatteryCountField = value;
            }
        }
        
        /// <remarks/>
        public int _SpApplied {
            get {
                return this._SpAppliedField;
            }
            set {
                this._SpAppliedField = value;
            }
        }
        
        /// <remarks/>
        public int _SpNotApplied {
            get {
                return this._SpNotAppliedField;
            }
            set {
                this._SpNotAppliedField = value;
            }
        }
        
        /// <remarks/>
        public int _SpCount {
            get {
                return this._SpCountField;
            }
            set {
                this._SpCountField = value;
            }
        }
        
        /// <remarks/>
        public int _Closed {
            get {
                return this._ClosedField;
            }
            set {
                this._ClosedField = value;
            }
        }
        
        /// <remarks/>
        public int _Unlocked {
            get {
                return this._UnlockedField;
            }
            set {
                this._UnlockedField = value;
            }
        }
        
        /// <remarks/>
        public int _Show {
            get {
                return this._ShowField;
            }
            set {
                this._ShowField = value;
            }
        }
        
        /// <remarks/>
        public int _Protection {
            get {
                return this._ProtectionField;
            }
            set {
                this._ProtectionField = value;
            }
        }
        
        /// <remarks/>
        public int _Sleeping {
            get {
                return this._SleepingField;
            }
            set {
                this._SleepingField = value;
            }
        }
        
        /// <remarks/>
        public int _Alarming {
            get {
                return this._AlarmingField;
            }
            set {
                this._AlarmingField = value;
            }
        }
        
        /// <remarks/>
        public int _ModeCount {
            get {
                return this._ModeCountField;
            }
            set {
                this._ModeCountField = value;
            }
        }
        
        /// <remarks/>
        public int _Synced {
            get {
                return this._SyncedField;
            }
            set {
                this._SyncedField = value;
            }
        }
        
        /// <remarks/>
        public int _NoSynced {
            get {
                return this._NoSyncedField;
            }
            set {
                this._NoSyncedField = value;
            }
        }
        
        /// <remarks/>
        public int _SyncCount {
            get {
                return this._SyncCountField;
            }
            set {
                this._SyncCountField = value;
            }
        }
        
        /// <remarks/>
        public int _AppUpdated {
            get {
                return this._AppUpdatedField;
            }
            set {
                this._AppUpdatedField = value;
            }
        }
        
        /// <remarks/>
        public int _AppNotUpdated {
            get {
                return this._AppNotUpdatedField;
            }
            set {
                this._AppNotUpdatedField = value;
            }
        }
        
        /// <remarks/>
        public int _AppUpdatedCount {
            get {
                return this._AppUpdatedCountField;
            }
            set {
                this._AppUpdatedCountField = value;
            }
        }
    }
}

#pragma warning restore 1591
