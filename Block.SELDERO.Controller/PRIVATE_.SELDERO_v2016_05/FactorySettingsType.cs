namespace PRIVATE_.SELDERO_v2016_05 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public partial class FactorySettingsType : object, System.ComponentModel.INotifyPropertyChanged {
        private FactorySettingsTypeACUBoard aCUBoardField;

        private uint biasDACField;

        private bool biasDACFieldSpecified;

        private FactorySettingsTypeColdPlateTEC coldPlateTECField;

        private FactorySettingsTypeCCUBoard cCUBoardField;

        private UserSetttingsType defaultUserSettingsField;

        private PIDType detectorTECPIDParametersField;

        private FactorySettingsTypeDetectorTemperatureSetPointRange detectorTemperatureSetPointRangeField;

        private FactorySettingsTypeDetectorDarkMode detectorDarkModeField;

        private bool detectorDarkModeFieldSpecified;

        private FactorySettingsTypeI2CConfiguration i2CConfigurationField;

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

        private FactorySettingsTypeSystemTemperatureRange systemTemperatureRangeField;

        private FactorySettingsTypeSwitchAndValue[] toggleSwitchInitialValuesField;

        private FactorySettingsTypeTuner[] tunersField;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public FactorySettingsTypeACUBoard ACUBoard {
            get {
                return this.aCUBoardField;
            }
            set {
                this.aCUBoardField = value;
                this.RaisePropertyChanged("ACUBoard");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint BiasDAC {
            get {
                return this.biasDACField;
            }
            set {
                this.biasDACField = value;
                this.RaisePropertyChanged("BiasDAC");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public FactorySettingsTypeColdPlateTEC ColdPlateTEC {
            get {
                return this.coldPlateTECField;
            }
            set {
                this.coldPlateTECField = value;
                this.RaisePropertyChanged("ColdPlateTEC");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public FactorySettingsTypeCCUBoard CCUBoard {
            get {
                return this.cCUBoardField;
            }
            set {
                this.cCUBoardField = value;
                this.RaisePropertyChanged("CCUBoard");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public UserSetttingsType DefaultUserSettings {
            get {
                return this.defaultUserSettingsField;
            }
            set {
                this.defaultUserSettingsField = value;
                this.RaisePropertyChanged("DefaultUserSettings");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public PIDType DetectorTECPIDParameters {
            get {
                return this.detectorTECPIDParametersField;
            }
            set {
                this.detectorTECPIDParametersField = value;
                this.RaisePropertyChanged("DetectorTECPIDParameters");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public FactorySettingsTypeDetectorTemperatureSetPointRange DetectorTemperatureSetPointRange {
            get {
                return this.detectorTemperatureSetPointRangeField;
            }
            set {
                this.detectorTemperatureSetPointRangeField = value;
                this.RaisePropertyChanged("DetectorTemperatureSetPointRange");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public FactorySettingsTypeDetectorDarkMode DetectorDarkMode {
            get {
                return this.detectorDarkModeField;
            }
            set {
                this.detectorDarkModeField = value;
                this.RaisePropertyChanged("DetectorDarkMode");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public FactorySettingsTypeI2CConfiguration I2CConfiguration {
            get {
                return this.i2CConfigurationField;
            }
            set {
                this.i2CConfigurationField = value;
                this.RaisePropertyChanged("I2CConfiguration");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double LaserDutyCycleLimit {
            get {
                return this.laserDutyCycleLimitField;
            }
            set {
                this.laserDutyCycleLimitField = value;
                this.RaisePropertyChanged("LaserDutyCycleLimit");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public FactorySettingsTypeLaserPulseDurationLimit LaserPulseDurationLimit {
            get {
                return this.laserPulseDurationLimitField;
            }
            set {
                this.laserPulseDurationLimitField = value;
                this.RaisePropertyChanged("LaserPulseDurationLimit");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Explicit", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=11)]
        public FactorySettingsTypeExplicit[] LaserStitchPoints {
            get {
                return this.laserStitchPointsField;
            }
            set {
                this.laserStitchPointsField = value;
                this.RaisePropertyChanged("LaserStitchPoints");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12, DataType="duration")]
        public string LightToPostDark {
            get {
                return this.lightToPostDarkField;
            }
            set {
                this.lightToPostDarkField = value;
                this.RaisePropertyChanged("LightToPostDark");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13, DataType="duration")]
        public string MirrorMoveSmoothingDuration {
            get {
                return this.mirrorMoveSmoothingDurationField;
            }
            set {
                this.mirrorMoveSmoothingDurationField = value;
                this.RaisePropertyChanged("MirrorMoveSmoothingDuration");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public FactorySettingsTypeOpticsTemperatureRange OpticsTemperatureRange {
            get {
                return this.opticsTemperatureRangeField;
            }
            set {
                this.opticsTemperatureRangeField = value;
                this.RaisePropertyChanged("OpticsTemperatureRange");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15, DataType="duration")]
        public string PreDarkToLight {
            get {
                return this.preDarkToLightField;
            }
            set {
                this.preDarkToLightField = value;
                this.RaisePropertyChanged("PreDarkToLight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public FactorySettingsTypeSampleDelayRange SampleDelayRange {
            get {
                return this.sampleDelayRangeField;
            }
            set {
                this.sampleDelayRangeField = value;
                this.RaisePropertyChanged("SampleDelayRange");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=17)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public FactorySettingsTypeSystemTemperatureRange SystemTemperatureRange {
            get {
                return this.systemTemperatureRangeField;
            }
            set {
                this.systemTemperatureRangeField = value;
                this.RaisePropertyChanged("SystemTemperatureRange");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("SwitchAndValue", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=19)]
        public FactorySettingsTypeSwitchAndValue[] ToggleSwitchInitialValues {
            get {
                return this.toggleSwitchInitialValuesField;
            }
            set {
                this.toggleSwitchInitialValuesField = value;
                this.RaisePropertyChanged("ToggleSwitchInitialValues");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=20)]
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
}
