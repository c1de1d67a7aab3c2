namespace PRIVATE_.SELDERO_v2016_05 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public partial class UserSetttingsType : object, System.ComponentModel.INotifyPropertyChanged {
        private UserSetttingsTypeTuner[] laserTemperatureField;
        private UserSetttingsTypeTuner1[] laserPumpingVoltageField;
        private string pulseDurationField;
        private string pulsePeriodField;
        private LaserControlModeType laserControlModeField;
        private bool laserControlModeFieldSpecified;
        private bool continueFiringAfterInterleavedScansField;
        private bool continueFiringAfterInterleavedScansFieldSpecified;
        private bool automaticallyAdjustInterleavedScanLagField;
        private bool automaticallyAdjustInterleavedScanLagFieldSpecified;
        private string tRIG_OUTDelayTimeField;
        private UserSetttingsTypeIdleAutoPowerStateChanges idleAutoPowerStateChangesField;
        private bool monitorDACEnableField;
        private bool monitorDACEnableFieldSpecified;
        private uint gainDACField;
        private bool gainDACFieldSpecified;
        private string sampleDelayField;
        private string sampleWidthField;
        private double detectorTemperatureSetPointField;
        private bool detectorTemperatureSetPointFieldSpecified;
        private UserSetttingsTypeOnDiskspaceLow onDiskspaceLowField;
        private bool onDiskspaceLowFieldSpecified;
        private string deleteScansOlderThanField;
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Tuner", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public UserSetttingsTypeTuner[] LaserTemperature {
            get {
                return this.laserTemperatureField;
            }
            set {
                this.laserTemperatureField = value;
                this.RaisePropertyChanged("LaserTemperature");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Tuner", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public UserSetttingsTypeTuner1[] LaserPumpingVoltage {
            get {
                return this.laserPumpingVoltageField;
            }
            set {
                this.laserPumpingVoltageField = value;
                this.RaisePropertyChanged("LaserPumpingVoltage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2, DataType="duration")]
        public string PulseDuration {
            get {
                return this.pulseDurationField;
            }
            set {
                this.pulseDurationField = value;
                this.RaisePropertyChanged("PulseDuration");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3, DataType="duration")]
        public string PulsePeriod {
            get {
                return this.pulsePeriodField;
            }
            set {
                this.pulsePeriodField = value;
                this.RaisePropertyChanged("PulsePeriod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public LaserControlModeType LaserControlMode {
            get {
                return this.laserControlModeField;
            }
            set {
                this.laserControlModeField = value;
                this.RaisePropertyChanged("LaserControlMode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaserControlModeSpecified {
            get {
                return this.laserControlModeFieldSpecified;
            }
            set {
                this.laserControlModeFieldSpecified = value;
                this.RaisePropertyChanged("LaserControlModeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool ContinueFiringAfterInterleavedScans {
            get {
                return this.continueFiringAfterInterleavedScansField;
            }
            set {
                this.continueFiringAfterInterleavedScansField = value;
                this.RaisePropertyChanged("ContinueFiringAfterInterleavedScans");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContinueFiringAfterInterleavedScansSpecified {
            get {
                return this.continueFiringAfterInterleavedScansFieldSpecified;
            }
            set {
                this.continueFiringAfterInterleavedScansFieldSpecified = value;
                this.RaisePropertyChanged("ContinueFiringAfterInterleavedScansSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool AutomaticallyAdjustInterleavedScanLag {
            get {
                return this.automaticallyAdjustInterleavedScanLagField;
            }
            set {
                this.automaticallyAdjustInterleavedScanLagField = value;
                this.RaisePropertyChanged("AutomaticallyAdjustInterleavedScanLag");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutomaticallyAdjustInterleavedScanLagSpecified {
            get {
                return this.automaticallyAdjustInterleavedScanLagFieldSpecified;
            }
            set {
                this.automaticallyAdjustInterleavedScanLagFieldSpecified = value;
                this.RaisePropertyChanged("AutomaticallyAdjustInterleavedScanLagSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7, DataType="duration")]
        public string TRIG_OUTDelayTime {
            get {
                return this.tRIG_OUTDelayTimeField;
            }
            set {
                this.tRIG_OUTDelayTimeField = value;
                this.RaisePropertyChanged("TRIG_OUTDelayTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public UserSetttingsTypeIdleAutoPowerStateChanges IdleAutoPowerStateChanges {
            get {
                return this.idleAutoPowerStateChangesField;
            }
            set {
                this.idleAutoPowerStateChangesField = value;
                this.RaisePropertyChanged("IdleAutoPowerStateChanges");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool MonitorDACEnable {
            get {
                return this.monitorDACEnableField;
            }
            set {
                this.monitorDACEnableField = value;
                this.RaisePropertyChanged("MonitorDACEnable");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MonitorDACEnableSpecified {
            get {
                return this.monitorDACEnableFieldSpecified;
            }
            set {
                this.monitorDACEnableFieldSpecified = value;
                this.RaisePropertyChanged("MonitorDACEnableSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public uint GainDAC {
            get {
                return this.gainDACField;
            }
            set {
                this.gainDACField = value;
                this.RaisePropertyChanged("GainDAC");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GainDACSpecified {
            get {
                return this.gainDACFieldSpecified;
            }
            set {
                this.gainDACFieldSpecified = value;
                this.RaisePropertyChanged("GainDACSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11, DataType="duration")]
        public string SampleDelay {
            get {
                return this.sampleDelayField;
            }
            set {
                this.sampleDelayField = value;
                this.RaisePropertyChanged("SampleDelay");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12, DataType="duration")]
        public string SampleWidth {
            get {
                return this.sampleWidthField;
            }
            set {
                this.sampleWidthField = value;
                this.RaisePropertyChanged("SampleWidth");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public double DetectorTemperatureSetPoint {
            get {
                return this.detectorTemperatureSetPointField;
            }
            set {
                this.detectorTemperatureSetPointField = value;
                this.RaisePropertyChanged("DetectorTemperatureSetPoint");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DetectorTemperatureSetPointSpecified {
            get {
                return this.detectorTemperatureSetPointFieldSpecified;
            }
            set {
                this.detectorTemperatureSetPointFieldSpecified = value;
                this.RaisePropertyChanged("DetectorTemperatureSetPointSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public UserSetttingsTypeOnDiskspaceLow OnDiskspaceLow {
            get {
                return this.onDiskspaceLowField;
            }
            set {
                this.onDiskspaceLowField = value;
                this.RaisePropertyChanged("OnDiskspaceLow");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OnDiskspaceLowSpecified {
            get {
                return this.onDiskspaceLowFieldSpecified;
            }
            set {
                this.onDiskspaceLowFieldSpecified = value;
                this.RaisePropertyChanged("OnDiskspaceLowSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15, DataType="duration")]
        public string DeleteScansOlderThan {
            get {
                return this.deleteScansOlderThanField;
            }
            set {
                this.deleteScansOlderThanField = value;
                this.RaisePropertyChanged("DeleteScansOlderThan");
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
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public partial class UserSetttingsTypeTuner : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint tunerField;
        
        private double valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint Tuner {
            get {
                return this.tunerField;
            }
            set {
                this.tunerField = value;
                this.RaisePropertyChanged("Tuner");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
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
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public partial class UserSetttingsTypeTuner1 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object itemField;
        
        private uint tunerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Fixed", typeof(UserSetttingsTypeTunerFixed), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Variable", typeof(UserSetttingsTypeTunerVariable), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint Tuner {
            get {
                return this.tunerField;
            }
            set {
                this.tunerField = value;
                this.RaisePropertyChanged("Tuner");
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
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public partial class UserSetttingsTypeTunerFixed : object, System.ComponentModel.INotifyPropertyChanged {
        private double voltageField;
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Voltage {
            get {
                return this.voltageField;
            }
            set {
                this.voltageField = value;
                this.RaisePropertyChanged("Voltage");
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
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public partial class UserSetttingsTypeTunerVariable : object, System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public partial class UserSetttingsTypeIdleAutoPowerStateChanges : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string offField;
        
        private string hibernateField;
        
        private string sleepField;
        
        private string laserNotReadyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0, DataType="duration")]
        public string Off {
            get {
                return this.offField;
            }
            set {
                this.offField = value;
                this.RaisePropertyChanged("Off");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1, DataType="duration")]
        public string Hibernate {
            get {
                return this.hibernateField;
            }
            set {
                this.hibernateField = value;
                this.RaisePropertyChanged("Hibernate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2, DataType="duration")]
        public string Sleep {
            get {
                return this.sleepField;
            }
            set {
                this.sleepField = value;
                this.RaisePropertyChanged("Sleep");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3, DataType="duration")]
        public string LaserNotReady {
            get {
                return this.laserNotReadyField;
            }
            set {
                this.laserNotReadyField = value;
                this.RaisePropertyChanged("LaserNotReady");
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
