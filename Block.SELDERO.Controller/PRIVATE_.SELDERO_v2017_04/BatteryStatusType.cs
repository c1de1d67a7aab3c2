namespace PRIVATE_.SELDERO_v2017_04 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public class BatteryStatusType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool batteryCapableField;
        
        private bool batteryPresentField;

        private bool batteryPresentFieldSpecified;
        
        private float batteryPercentChargedField;

        private bool batteryPercentChargedFieldSpecified;
        
        private bool externalPowerPresentField;
        
        private bool chargingField;

        private bool chargingFieldSpecified;
        
        private object[] statusStatesField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool BatteryCapable {
            get {
                return this.batteryCapableField;
            }
            set {
                this.batteryCapableField = value;
                this.RaisePropertyChanged("BatteryCapable");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool BatteryPresent {
            get {
                return this.batteryPresentField;
            }
            set {
                this.batteryPresentField = value;
                this.RaisePropertyChanged("BatteryPresent");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BatteryPresentSpecified {
            get {
                return this.batteryPresentFieldSpecified;
            }
            set {
                this.batteryPresentFieldSpecified = value;
                this.RaisePropertyChanged("BatteryPresentSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public float BatteryPercentCharged {
            get {
                return this.batteryPercentChargedField;
            }
            set {
                this.batteryPercentChargedField = value;
                this.RaisePropertyChanged("BatteryPercentCharged");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BatteryPercentChargedSpecified {
            get {
                return this.batteryPercentChargedFieldSpecified;
            }
            set {
                this.batteryPercentChargedFieldSpecified = value;
                this.RaisePropertyChanged("BatteryPercentChargedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool ExternalPowerPresent {
            get {
                return this.externalPowerPresentField;
            }
            set {
                this.externalPowerPresentField = value;
                this.RaisePropertyChanged("ExternalPowerPresent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool Charging {
            get {
                return this.chargingField;
            }
            set {
                this.chargingField = value;
                this.RaisePropertyChanged("Charging");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargingSpecified {
            get {
                return this.chargingFieldSpecified;
            }
            set {
                this.chargingFieldSpecified = value;
                this.RaisePropertyChanged("ChargingSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("State", IsNullable=false)]
        public object[] StatusStates {
            get {
                return this.statusStatesField;
            }
            set {
                this.statusStatesField = value;
                this.RaisePropertyChanged("StatusStates");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
