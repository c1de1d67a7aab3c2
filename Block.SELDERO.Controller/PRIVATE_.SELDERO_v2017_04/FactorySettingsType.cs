using System.Xml.Serialization;

namespace PRIVATE_.SELDERO_v2017_04 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.instrumentmaker.example/Schemas/2017-04/SELDERO/")]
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
        
        private double laserDutyCycleJitterAdjustmentField;
        
        private bool laserDutyCycleJitterAdjustmentFieldSpecified;
        
        private FactorySettingsTypeLaserPulseDurationLimit laserPulseDurationLimitField;
        
        private FactorySettingsTypeExplicit[] laserStitchPointsField;
        
        private double laserTemperatureVariationAllowedField;
        
        private bool laserTemperatureVariationAllowedFieldSpecified;
        
        private string laserTemperatureWarmupTimeoutField;
        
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
        public double LaserDutyCycleJitterAdjustment {
            get {
                return this.laserDutyCycleJitterAdjustmentField;
            }
            set {
                this.laserDutyCycleJitterAdjustmentField = value;
                this.RaisePropertyChanged("LaserDutyCycleJitterAdjustment");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaserDutyCycleJitterAdjustmentSpecified {
            get {
                return this.laserDutyCycleJitterAdjustmentFieldSpecified;
            }
            set {
                this.laserDutyCycleJitterAdjustmentFieldSpecified = value;
                this.RaisePropertyChanged("LaserDutyCycleJitterAdjustmentSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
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
        [System.Xml.Serialization.XmlArrayAttribute(Order=12)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public double LaserTemperatureVariationAllowed {
            get {
                return this.laserTemperatureVariationAllowedField;
            }
            set {
                this.laserTemperatureVariationAllowedField = value;
                this.RaisePropertyChanged("LaserTemperatureVariationAllowed");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaserTemperatureVariationAllowedSpecified {
            get {
                return this.laserTemperatureVariationAllowedFieldSpecified;
            }
            set {
                this.laserTemperatureVariationAllowedFieldSpecified = value;
                this.RaisePropertyChanged("LaserTemperatureVariationAllowedSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=14)]
        public string LaserTemperatureWarmupTimeout {
            get {
                return this.laserTemperatureWarmupTimeoutField;
            }
            set {
                this.laserTemperatureWarmupTimeoutField = value;
                this.RaisePropertyChanged("LaserTemperatureWarmupTimeout");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=15)]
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=16)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=18)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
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
        [System.Xml.Serialization.XmlArrayItemAttribute("SupportedFeature", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=20)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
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
        [System.Xml.Serialization.XmlArrayAttribute(Order=22)]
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
        [System.Xml.Serialization.XmlArrayAttribute(Order=23)]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrumentmaker.example/Schemas/2017-04/SELDERO/")]
    public class FactorySettingsTypeACUBoard : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint boardVersionField;
        
        private bool boardVersionFieldSpecified;
        
        private bool supportsFPGAProgramCommandField;
        
        private bool supportsFPGAProgramCommandFieldSpecified;
        
        private bool supports921600BaudSerialLinkField;
        
        private bool supports921600BaudSerialLinkFieldSpecified;
        
        private uint mirrorSPIPeriodField;
        
        private bool mirrorSPIPeriodFieldSpecified;
        
        private string targetFPGAVersionField;
        
        private bool tunerColdPlateTECField;
        
        private bool tunerColdPlateTECFieldSpecified;
        
        private double sweepLUTStepSizeInWaveNumbersField;
        
        private bool sweepLUTStepSizeInWaveNumbersFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint BoardVersion {
            get {
                return this.boardVersionField;
            }
            set {
                this.boardVersionField = value;
                this.RaisePropertyChanged("BoardVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoardVersionSpecified {
            get {
                return this.boardVersionFieldSpecified;
            }
            set {
                this.boardVersionFieldSpecified = value;
                this.RaisePropertyChanged("BoardVersionSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool SupportsFPGAProgramCommand {
            get {
                return this.supportsFPGAProgramCommandField;
            }
            set {
                this.supportsFPGAProgramCommandField = value;
                this.RaisePropertyChanged("SupportsFPGAProgramCommand");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupportsFPGAProgramCommandSpecified {
            get {
                return this.supportsFPGAProgramCommandFieldSpecified;
            }
            set {
                this.supportsFPGAProgramCommandFieldSpecified = value;
                this.RaisePropertyChanged("SupportsFPGAProgramCommandSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Supports921600BaudSerialLink {
            get {
                return this.supports921600BaudSerialLinkField;
            }
            set {
                this.supports921600BaudSerialLinkField = value;
                this.RaisePropertyChanged("Supports921600BaudSerialLink");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Supports921600BaudSerialLinkSpecified {
            get {
                return this.supports921600BaudSerialLinkFieldSpecified;
            }
            set {
                this.supports921600BaudSerialLinkFieldSpecified = value;
                this.RaisePropertyChanged("Supports921600BaudSerialLinkSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public uint MirrorSPIPeriod {
            get {
                return this.mirrorSPIPeriodField;
            }
            set {
                this.mirrorSPIPeriodField = value;
                this.RaisePropertyChanged("MirrorSPIPeriod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MirrorSPIPeriodSpecified {
            get {
                return this.mirrorSPIPeriodFieldSpecified;
            }
            set {
                this.mirrorSPIPeriodFieldSpecified = value;
                this.RaisePropertyChanged("MirrorSPIPeriodSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string TargetFPGAVersion {
            get {
                return this.targetFPGAVersionField;
            }
            set {
                this.targetFPGAVersionField = value;
                this.RaisePropertyChanged("TargetFPGAVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool TunerColdPlateTEC {
            get {
                return this.tunerColdPlateTECField;
            }
            set {
                this.tunerColdPlateTECField = value;
                this.RaisePropertyChanged("TunerColdPlateTEC");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TunerColdPlateTECSpecified {
            get {
                return this.tunerColdPlateTECFieldSpecified;
            }
            set {
                this.tunerColdPlateTECFieldSpecified = value;
                this.RaisePropertyChanged("TunerColdPlateTECSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public double SweepLUTStepSizeInWaveNumbers {
            get {
                return this.sweepLUTStepSizeInWaveNumbersField;
            }
            set {
                this.sweepLUTStepSizeInWaveNumbersField = value;
                this.RaisePropertyChanged("SweepLUTStepSizeInWaveNumbers");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SweepLUTStepSizeInWaveNumbersSpecified {
            get {
                return this.sweepLUTStepSizeInWaveNumbersFieldSpecified;
            }
            set {
                this.sweepLUTStepSizeInWaveNumbersFieldSpecified = value;
                this.RaisePropertyChanged("SweepLUTStepSizeInWaveNumbersSpecified");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrumentmaker.example/Schemas/2017-04/SELDERO/")]
    public class FactorySettingsTypeColdPlateTEC : object, System.ComponentModel.INotifyPropertyChanged {
        
        private PIDType pIDField;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private FactorySettingsTypeColdPlateTECVoltageLimits voltageLimitsField;
        
        private string pIDLoopCycleTimeField;
        
        private double setPointField;
        
        private bool setPointFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PIDType PID {
            get {
                return this.pIDField;
            }
            set {
                this.pIDField = value;
                this.RaisePropertyChanged("PID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
                this.RaisePropertyChanged("Enabled");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
                this.RaisePropertyChanged("EnabledSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public FactorySettingsTypeColdPlateTECVoltageLimits VoltageLimits {
            get {
                return this.voltageLimitsField;
            }
            set {
                this.voltageLimitsField = value;
                this.RaisePropertyChanged("VoltageLimits");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=3)]
        public string PIDLoopCycleTime {
            get {
                return this.pIDLoopCycleTimeField;
            }
            set {
                this.pIDLoopCycleTimeField = value;
                this.RaisePropertyChanged("PIDLoopCycleTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double SetPoint {
            get {
                return this.setPointField;
            }
            set {
                this.setPointField = value;
                this.RaisePropertyChanged("SetPoint");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SetPointSpecified {
            get {
                return this.setPointFieldSpecified;
            }
            set {
                this.setPointFieldSpecified = value;
                this.RaisePropertyChanged("SetPointSpecified");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrumentmaker.example/Schemas/2017-04/SELDERO/")]
    public class FactorySettingsTypeColdPlateTECVoltageLimits : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        private double upperBoundField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrumentmaker.example/Schemas/2017-04/SELDERO/")]
    public class FactorySettingsTypeCCUBoard : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool supportsFPGAProgramCommandField;
        
        private bool supportsFPGAProgramCommandFieldSpecified;
        
        private string targetFPGAVersionField;
        
        private uint tECPWMWidthMaxField;
        
        private bool tECPWMWidthMaxFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool SupportsFPGAProgramCommand {
            get {
                return this.supportsFPGAProgramCommandField;
            }
            set {
                this.supportsFPGAProgramCommandField = value;
                this.RaisePropertyChanged("SupportsFPGAProgramCommand");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SupportsFPGAProgramCommandSpecified {
            get {
                return this.supportsFPGAProgramCommandFieldSpecified;
            }
            set {
                this.supportsFPGAProgramCommandFieldSpecified = value;
                this.RaisePropertyChanged("SupportsFPGAProgramCommandSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TargetFPGAVersion {
            get {
                return this.targetFPGAVersionField;
            }
            set {
                this.targetFPGAVersionField = value;
                this.RaisePropertyChanged("TargetFPGAVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint TECPWMWidthMax {
            get {
                return this.tECPWMWidthMaxField;
            }
            set {
                this.tECPWMWidthMaxField = value;
                this.RaisePropertyChanged("TECPWMWidthMax");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TECPWMWidthMaxSpecified {
            get {
                return this.tECPWMWidthMaxFieldSpecified;
            }
            set {
                this.tECPWMWidthMaxFieldSpecified = value;
                this.RaisePropertyChanged("TECPWMWidthMaxSpecified");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrumentmaker.example/Schemas/2017-04/SELDERO/")]
    public class FactorySettingsTypeDetectorTemperatureSetPointRange : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        private double upperBoundField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrumentmaker.example/Schemas/2017-04/SELDERO/")]
    public class FactorySettingsTypeI2CConfiguration : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint interconnectBoardVersionField;
        
        private bool interconnectBoardVersionFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint InterconnectBoardVersion {
            get {
                return this.interconnectBoardVersionField;
            }
            set {
                this.interconnectBoardVersionField = value;
                this.RaisePropertyChanged("InterconnectBoardVersion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InterconnectBoardVersionSpecified {
            get {
                return this.interconnectBoardVersionFieldSpecified;
            }
            set {
                this.interconnectBoardVersionFieldSpecified = value;
                this.RaisePropertyChanged("InterconnectBoardVersionSpecified");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrumentmaker.example/Schemas/2017-04/SELDERO/")]
    public class FactorySettingsTypeLaserPulseDurationLimit : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string lowerBoundField;
        
        private string upperBoundField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.instrumentmaker.example/Schemas/2017-04/SELDERO/")]
    public class FactorySettingsTypeExplicit : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint lowerTunerField;
        
        private uint upperTunerField;
        
        private double waveNumberField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
