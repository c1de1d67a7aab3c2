namespace PRIVATE_.SELDERO_v2015_05 {

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TunerFactorySettingsTypeReferenceNormalizationParameters : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double scanningSpeedField;
        
        private uint startPositionField;
        
        private uint stopPositionField;
        
        private uint numberOfSamplesField;
        
        private double laserTemperatureField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double ScanningSpeed {
            get {
                return this.scanningSpeedField;
            }
            set {
                this.scanningSpeedField = value;
                this.RaisePropertyChanged("ScanningSpeed");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint StartPosition {
            get {
                return this.startPositionField;
            }
            set {
                this.startPositionField = value;
                this.RaisePropertyChanged("StartPosition");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint StopPosition {
            get {
                return this.stopPositionField;
            }
            set {
                this.stopPositionField = value;
                this.RaisePropertyChanged("StopPosition");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public uint NumberOfSamples {
            get {
                return this.numberOfSamplesField;
            }
            set {
                this.numberOfSamplesField = value;
                this.RaisePropertyChanged("NumberOfSamples");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double LaserTemperature {
            get {
                return this.laserTemperatureField;
            }
            set {
                this.laserTemperatureField = value;
                this.RaisePropertyChanged("LaserTemperature");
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

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserSetttingsType : object, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Tuner", IsNullable=false)]
        public UserSetttingsTypeTuner[] LaserTemperature {
            get {
                return this.laserTemperatureField;
            }
            set {
                this.laserTemperatureField = value;
                this.RaisePropertyChanged("LaserTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Tuner", IsNullable=false)]
        public UserSetttingsTypeTuner1[] LaserPumpingVoltage {
            get {
                return this.laserPumpingVoltageField;
            }
            set {
                this.laserPumpingVoltageField = value;
                this.RaisePropertyChanged("LaserPumpingVoltage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=2)]
        public string PulseDuration {
            get {
                return this.pulseDurationField;
            }
            set {
                this.pulseDurationField = value;
                this.RaisePropertyChanged("PulseDuration");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=3)]
        public string PulsePeriod {
            get {
                return this.pulsePeriodField;
            }
            set {
                this.pulsePeriodField = value;
                this.RaisePropertyChanged("PulsePeriod");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=7)]
        public string TRIG_OUTDelayTime {
            get {
                return this.tRIG_OUTDelayTimeField;
            }
            set {
                this.tRIG_OUTDelayTimeField = value;
                this.RaisePropertyChanged("TRIG_OUTDelayTime");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=11)]
        public string SampleDelay {
            get {
                return this.sampleDelayField;
            }
            set {
                this.sampleDelayField = value;
                this.RaisePropertyChanged("SampleDelay");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=12)]
        public string SampleWidth {
            get {
                return this.sampleWidthField;
            }
            set {
                this.sampleWidthField = value;
                this.RaisePropertyChanged("SampleWidth");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=15)]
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

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserSetttingsTypeTuner : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint tunerField;
        
        private double valueField;
        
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

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserSetttingsTypeTuner1 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object itemField;
        
        private uint tunerField;
        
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

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserSetttingsTypeTunerFixed : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double voltageField;
        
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

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserSetttingsTypeTunerVariable : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UserSetttingsTypeIdleAutoPowerStateChanges : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string offField;
        
        private string hibernateField;
        
        private string sleepField;
        
        private string laserNotReadyField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=0)]
        public string Off {
            get {
                return this.offField;
            }
            set {
                this.offField = value;
                this.RaisePropertyChanged("Off");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=1)]
        public string Hibernate {
            get {
                return this.hibernateField;
            }
            set {
                this.hibernateField = value;
                this.RaisePropertyChanged("Hibernate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=2)]
        public string Sleep {
            get {
                return this.sleepField;
            }
            set {
                this.sleepField = value;
                this.RaisePropertyChanged("Sleep");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=3)]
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

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FactorySettingsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint biasDACField;
        
        private bool biasDACFieldSpecified;
        
        private UserSetttingsType defaultUserSettingsField;
        
        private PIDType detectorTECPIDParametersField;
        
        private FactorySettingsTypeDetectorTemperatureSetPointRange detectorTemperatureSetPointRangeField;
        
        private FactorySettingsTypeDetectorDarkMode detectorDarkModeField;
        
        private bool detectorDarkModeFieldSpecified;
        
        private double laserDutyCycleLimitField;
        
        private bool laserDutyCycleLimitFieldSpecified;
        
        private FactorySettingsTypeLaserPulseDurationLimit laserPulseDurationLimitField;
        
        private FactorySettingsTypeExplicit[] laserStitchPointsField;
        
        private string lightToPostDarkField;
        
        private string mirrorMoveSmoothingDurationField;
        
        private FactorySettingsTypeOpticsTemperatureRange opticsTemperatureRangeField;
        
        private string preDarkToLightField;
        
        private FactorySettingsTypeSampleDelayRange sampleDelayRangeField;
        
        private SupportedFeatureType[] supportedFeaturesField;
        
        private FactorySettingsTypeServices[] systemDServicesField;
        
        private FactorySettingsTypeSystemTemperatureRange systemTemperatureRangeField;
        
        private FactorySettingsTypeSwitchAndValue[] toggleSwitchInitialValuesField;
        
        private FactorySettingsTypeTuner[] tunersField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint BiasDAC {
            get {
                return this.biasDACField;
            }
            set {
                this.biasDACField = value;
                this.RaisePropertyChanged("BiasDAC");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BiasDACSpecified {
            get {
                return this.biasDACFieldSpecified;
            }
            set {
                this.biasDACFieldSpecified = value;
                this.RaisePropertyChanged("BiasDACSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public UserSetttingsType DefaultUserSettings {
            get {
                return this.defaultUserSettingsField;
            }
            set {
                this.defaultUserSettingsField = value;
                this.RaisePropertyChanged("DefaultUserSettings");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PIDType DetectorTECPIDParameters {
            get {
                return this.detectorTECPIDParametersField;
            }
            set {
                this.detectorTECPIDParametersField = value;
                this.RaisePropertyChanged("DetectorTECPIDParameters");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public FactorySettingsTypeDetectorTemperatureSetPointRange DetectorTemperatureSetPointRange {
            get {
                return this.detectorTemperatureSetPointRangeField;
            }
            set {
                this.detectorTemperatureSetPointRangeField = value;
                this.RaisePropertyChanged("DetectorTemperatureSetPointRange");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public FactorySettingsTypeDetectorDarkMode DetectorDarkMode {
            get {
                return this.detectorDarkModeField;
            }
            set {
                this.detectorDarkModeField = value;
                this.RaisePropertyChanged("DetectorDarkMode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DetectorDarkModeSpecified {
            get {
                return this.detectorDarkModeFieldSpecified;
            }
            set {
                this.detectorDarkModeFieldSpecified = value;
                this.RaisePropertyChanged("DetectorDarkModeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double LaserDutyCycleLimit {
            get {
                return this.laserDutyCycleLimitField;
            }
            set {
                this.laserDutyCycleLimitField = value;
                this.RaisePropertyChanged("LaserDutyCycleLimit");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaserDutyCycleLimitSpecified {
            get {
                return this.laserDutyCycleLimitFieldSpecified;
            }
            set {
                this.laserDutyCycleLimitFieldSpecified = value;
                this.RaisePropertyChanged("LaserDutyCycleLimitSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public FactorySettingsTypeLaserPulseDurationLimit LaserPulseDurationLimit {
            get {
                return this.laserPulseDurationLimitField;
            }
            set {
                this.laserPulseDurationLimitField = value;
                this.RaisePropertyChanged("LaserPulseDurationLimit");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Explicit", IsNullable=false)]
        public FactorySettingsTypeExplicit[] LaserStitchPoints {
            get {
                return this.laserStitchPointsField;
            }
            set {
                this.laserStitchPointsField = value;
                this.RaisePropertyChanged("LaserStitchPoints");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=8)]
        public string LightToPostDark {
            get {
                return this.lightToPostDarkField;
            }
            set {
                this.lightToPostDarkField = value;
                this.RaisePropertyChanged("LightToPostDark");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=9)]
        public string MirrorMoveSmoothingDuration {
            get {
                return this.mirrorMoveSmoothingDurationField;
            }
            set {
                this.mirrorMoveSmoothingDurationField = value;
                this.RaisePropertyChanged("MirrorMoveSmoothingDuration");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public FactorySettingsTypeOpticsTemperatureRange OpticsTemperatureRange {
            get {
                return this.opticsTemperatureRangeField;
            }
            set {
                this.opticsTemperatureRangeField = value;
                this.RaisePropertyChanged("OpticsTemperatureRange");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=11)]
        public string PreDarkToLight {
            get {
                return this.preDarkToLightField;
            }
            set {
                this.preDarkToLightField = value;
                this.RaisePropertyChanged("PreDarkToLight");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public FactorySettingsTypeSampleDelayRange SampleDelayRange {
            get {
                return this.sampleDelayRangeField;
            }
            set {
                this.sampleDelayRangeField = value;
                this.RaisePropertyChanged("SampleDelayRange");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=13)]
        [System.Xml.Serialization.XmlArrayItemAttribute("SupportedFeature", IsNullable=false)]
        public SupportedFeatureType[] SupportedFeatures {
            get {
                return this.supportedFeaturesField;
            }
            set {
                this.supportedFeaturesField = value;
                this.RaisePropertyChanged("SupportedFeatures");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=14)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Services", IsNullable=false)]
        public FactorySettingsTypeServices[] SystemDServices {
            get {
                return this.systemDServicesField;
            }
            set {
                this.systemDServicesField = value;
                this.RaisePropertyChanged("SystemDServices");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public FactorySettingsTypeSystemTemperatureRange SystemTemperatureRange {
            get {
                return this.systemTemperatureRangeField;
            }
            set {
                this.systemTemperatureRangeField = value;
                this.RaisePropertyChanged("SystemTemperatureRange");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=16)]
        [System.Xml.Serialization.XmlArrayItemAttribute("SwitchAndValue", IsNullable=false)]
        public FactorySettingsTypeSwitchAndValue[] ToggleSwitchInitialValues {
            get {
                return this.toggleSwitchInitialValuesField;
            }
            set {
                this.toggleSwitchInitialValuesField = value;
                this.RaisePropertyChanged("ToggleSwitchInitialValues");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=17)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Tuner", IsNullable=false)]
        public FactorySettingsTypeTuner[] Tuners {
            get {
                return this.tunersField;
            }
            set {
                this.tunersField = value;
                this.RaisePropertyChanged("Tuners");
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

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FactorySettingsTypeDetectorTemperatureSetPointRange : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        private double upperBoundField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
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

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FactorySettingsTypeLaserPulseDurationLimit : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string lowerBoundField;
        
        private string upperBoundField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        public string lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        public string upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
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

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrument-vendor.example/Schemas/2015-05/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FactorySettingsTypeExplicit : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint lowerTunerField;
        
        private uint upperTunerField;
        
        private double waveNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint LowerTuner {
            get {
                return this.lowerTunerField;
            }
            set {
                this.lowerTunerField = value;
                this.RaisePropertyChanged("LowerTuner");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint UpperTuner {
            get {
                return this.upperTunerField;
            }
            set {
                this.upperTunerField = value;
                this.RaisePropertyChanged("UpperTuner");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double WaveNumber {
            get {
                return this.waveNumberField;
            }
            set {
                this.waveNumberField = value;
                this.RaisePropertyChanged("WaveNumber");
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
