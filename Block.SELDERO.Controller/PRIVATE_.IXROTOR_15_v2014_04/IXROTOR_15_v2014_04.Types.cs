// Data types of the IXROTOR-15 v2014_04 protocol, in the form svcutil gives them (the generated file was lost).
namespace PRIVATE_.IXROTOR_15_v2014_04 {
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class ACUPeek : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ACURegisterNameType registerNameField;
        
        private uint repeatCountField;
        
        public ACUPeek() {
            this.repeatCountField = ((uint)(1));
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ACURegisterNameType RegisterName {
            get {
                return this.registerNameField;
            }
            set {
                this.registerNameField = value;
                this.RaisePropertyChanged("RegisterName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        public uint RepeatCount {
            get {
                return this.repeatCountField;
            }
            set {
                this.repeatCountField = value;
                this.RaisePropertyChanged("RepeatCount");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPeekResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Value", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ACUPeekResponse", Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public uint[] ACUPeekResponse1;
        
        public ACUPeekResponse() {
        }
        
        public ACUPeekResponse(uint[] ACUPeekResponse1) {
            this.ACUPeekResponse1 = ACUPeekResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class ACUPoke : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ACURegisterNameType registerNameField;
        
        private uint valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ACURegisterNameType RegisterName {
            get {
                return this.registerNameField;
            }
            set {
                this.registerNameField = value;
                this.RaisePropertyChanged("RegisterName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint Value {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class ACUPokeResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class AlarmSetType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private AlarmType[] alarmField;

        [System.Xml.Serialization.XmlElementAttribute("Alarm", Order=0)]
        public AlarmType[] Alarm {
            get {
                return this.alarmField;
            }
            set {
                this.alarmField = value;
                this.RaisePropertyChanged("Alarm");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class CCUPeek : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CCURegisterNameType registerNameField;
        
        private uint repeatCountField;
        
        public CCUPeek() {
            this.repeatCountField = ((uint)(1));
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CCURegisterNameType RegisterName {
            get {
                return this.registerNameField;
            }
            set {
                this.registerNameField = value;
                this.RaisePropertyChanged("RegisterName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        public uint RepeatCount {
            get {
                return this.repeatCountField;
            }
            set {
                this.repeatCountField = value;
                this.RaisePropertyChanged("RepeatCount");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class DeviceDescriptionType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string deviceFriendlyNameField;
        
        private string modelNameField;
        
        private string modelNumberField;
        
        private string serialNumberField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DeviceFriendlyName {
            get {
                return this.deviceFriendlyNameField;
            }
            set {
                this.deviceFriendlyNameField = value;
                this.RaisePropertyChanged("DeviceFriendlyName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ModelName {
            get {
                return this.modelNameField;
            }
            set {
                this.modelNameField = value;
                this.RaisePropertyChanged("ModelName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ModelNumber {
            get {
                return this.modelNumberField;
            }
            set {
                this.modelNumberField = value;
                this.RaisePropertyChanged("ModelNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
                this.RaisePropertyChanged("SerialNumber");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.vendor.example/Schemas/2014-07/SELDERO/")]
    public enum FactorySettingsTypeDetectorDarkMode {
        SAMPLE_WIDTH_DIVIDED_BY_4,
        SAMPLE_WIDTH_DIVIDED_BY_2,
        SAMPLE_WIDTH,
        SAMPLE_WIDTH_TIMES_2,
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0"),System.SerializableAttribute(),System.Diagnostics.DebuggerStepThroughAttribute(),System.ComponentModel.DesignerCategoryAttribute("code"),System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    public class GetDeviceDescription : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetFactorySettings : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class GetInstalledTuners : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum LaserControlModeType {
        
        InternallyControlled,
        
        ExternallyControlled,
        
        ExternallyTriggered,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class LaserMoveResultsItemDetailType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double waveNumberField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum LaserOnOffTransitionType {
        
        LaserOff,
        
        LaserOn,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class SensorDataType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double detectorTemperatureField;
        
        private bool detectorTemperatureFieldSpecified;
        
        private double opticsTemperatureField;
        
        private bool opticsTemperatureFieldSpecified;
        
        private double systemTemperatureField;
        
        private bool systemTemperatureFieldSpecified;
        
        private double electricalBoardTemperatureField;
        
        private bool electricalBoardTemperatureFieldSpecified;
        
        private double systemHumidityField;
        
        private bool systemHumidityFieldSpecified;
        
        private SensorDataTypeTemperature[] laserTemperatureField;
        
        private SensorDataTypeCurrent[] laserCurrentField;
        
        private SensorDataTypeVoltage[] laserVoltageField;
        
        private SensorDataTypeTemperature1[] mirrorTemperatureField;
        
        private SensorDataTypeAccelerometer accelerometerField;
        
        private uint activeLaserField;
        
        private bool activeLaserFieldSpecified;
        
        private double activeLaserWaveNumberField;
        
        private bool activeLaserWaveNumberFieldSpecified;
        
        private double laserFiringRecentWaveNumberField;
        
        private bool laserFiringRecentWaveNumberFieldSpecified;
        
        private double rangeFinderField;
        
        private bool rangeFinderFieldSpecified;
        
        private TECPowerConsumptionStatsTypeTunerTECCurrent[] tECPowerConsumptionStatsField;
        
        private double externalPressure1Field;
        
        private bool externalPressure1FieldSpecified;
        
        private double externalPressure2Field;
        
        private bool externalPressure2FieldSpecified;
        
        private double externalPressure3Field;
        
        private bool externalPressure3FieldSpecified;
        
        private double externalPressure4Field;
        
        private bool externalPressure4FieldSpecified;
        
        private double externalTemperature1Field;
        
        private bool externalTemperature1FieldSpecified;
        
        private double externalTemperature2Field;
        
        private bool externalTemperature2FieldSpecified;
        
        private double externalTemperature3Field;
        
        private bool externalTemperature3FieldSpecified;
        
        private double externalTemperature4Field;
        
        private bool externalTemperature4FieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double DetectorTemperature {
            get {
                return this.detectorTemperatureField;
            }
            set {
                this.detectorTemperatureField = value;
                this.RaisePropertyChanged("DetectorTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DetectorTemperatureSpecified {
            get {
                return this.detectorTemperatureFieldSpecified;
            }
            set {
                this.detectorTemperatureFieldSpecified = value;
                this.RaisePropertyChanged("DetectorTemperatureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double OpticsTemperature {
            get {
                return this.opticsTemperatureField;
            }
            set {
                this.opticsTemperatureField = value;
                this.RaisePropertyChanged("OpticsTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OpticsTemperatureSpecified {
            get {
                return this.opticsTemperatureFieldSpecified;
            }
            set {
                this.opticsTemperatureFieldSpecified = value;
                this.RaisePropertyChanged("OpticsTemperatureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double SystemTemperature {
            get {
                return this.systemTemperatureField;
            }
            set {
                this.systemTemperatureField = value;
                this.RaisePropertyChanged("SystemTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SystemTemperatureSpecified {
            get {
                return this.systemTemperatureFieldSpecified;
            }
            set {
                this.systemTemperatureFieldSpecified = value;
                this.RaisePropertyChanged("SystemTemperatureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double ElectricalBoardTemperature {
            get {
                return this.electricalBoardTemperatureField;
            }
            set {
                this.electricalBoardTemperatureField = value;
                this.RaisePropertyChanged("ElectricalBoardTemperature");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ElectricalBoardTemperatureSpecified {
            get {
                return this.electricalBoardTemperatureFieldSpecified;
            }
            set {
                this.electricalBoardTemperatureFieldSpecified = value;
                this.RaisePropertyChanged("ElectricalBoardTemperatureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double SystemHumidity {
            get {
                return this.systemHumidityField;
            }
            set {
                this.systemHumidityField = value;
                this.RaisePropertyChanged("SystemHumidity");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SystemHumiditySpecified {
            get {
                return this.systemHumidityFieldSpecified;
            }
            set {
                this.systemHumidityFieldSpecified = value;
                this.RaisePropertyChanged("SystemHumiditySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Temperature", IsNullable=false)]
        public SensorDataTypeTemperature[] LaserTemperature {
            get {
                return this.laserTemperatureField;
            }
            set {
                this.laserTemperatureField = value;
                this.RaisePropertyChanged("LaserTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Current", IsNullable=false)]
        public SensorDataTypeCurrent[] LaserCurrent {
            get {
                return this.laserCurrentField;
            }
            set {
                this.laserCurrentField = value;
                this.RaisePropertyChanged("LaserCurrent");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Voltage", IsNullable=false)]
        public SensorDataTypeVoltage[] LaserVoltage {
            get {
                return this.laserVoltageField;
            }
            set {
                this.laserVoltageField = value;
                this.RaisePropertyChanged("LaserVoltage");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Temperature", IsNullable=false)]
        public SensorDataTypeTemperature1[] MirrorTemperature {
            get {
                return this.mirrorTemperatureField;
            }
            set {
                this.mirrorTemperatureField = value;
                this.RaisePropertyChanged("MirrorTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public SensorDataTypeAccelerometer Accelerometer {
            get {
                return this.accelerometerField;
            }
            set {
                this.accelerometerField = value;
                this.RaisePropertyChanged("Accelerometer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public uint ActiveLaser {
            get {
                return this.activeLaserField;
            }
            set {
                this.activeLaserField = value;
                this.RaisePropertyChanged("ActiveLaser");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveLaserSpecified {
            get {
                return this.activeLaserFieldSpecified;
            }
            set {
                this.activeLaserFieldSpecified = value;
                this.RaisePropertyChanged("ActiveLaserSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public double ActiveLaserWaveNumber {
            get {
                return this.activeLaserWaveNumberField;
            }
            set {
                this.activeLaserWaveNumberField = value;
                this.RaisePropertyChanged("ActiveLaserWaveNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveLaserWaveNumberSpecified {
            get {
                return this.activeLaserWaveNumberFieldSpecified;
            }
            set {
                this.activeLaserWaveNumberFieldSpecified = value;
                this.RaisePropertyChanged("ActiveLaserWaveNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public double LaserFiringRecentWaveNumber {
            get {
                return this.laserFiringRecentWaveNumberField;
            }
            set {
                this.laserFiringRecentWaveNumberField = value;
                this.RaisePropertyChanged("LaserFiringRecentWaveNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaserFiringRecentWaveNumberSpecified {
            get {
                return this.laserFiringRecentWaveNumberFieldSpecified;
            }
            set {
                this.laserFiringRecentWaveNumberFieldSpecified = value;
                this.RaisePropertyChanged("LaserFiringRecentWaveNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public double RangeFinder {
            get {
                return this.rangeFinderField;
            }
            set {
                this.rangeFinderField = value;
                this.RaisePropertyChanged("RangeFinder");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RangeFinderSpecified {
            get {
                return this.rangeFinderFieldSpecified;
            }
            set {
                this.rangeFinderFieldSpecified = value;
                this.RaisePropertyChanged("RangeFinderSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=14)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TunerTECCurrent", IsNullable=false)]
        public TECPowerConsumptionStatsTypeTunerTECCurrent[] TECPowerConsumptionStats {
            get {
                return this.tECPowerConsumptionStatsField;
            }
            set {
                this.tECPowerConsumptionStatsField = value;
                this.RaisePropertyChanged("TECPowerConsumptionStats");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public double ExternalPressure1 {
            get {
                return this.externalPressure1Field;
            }
            set {
                this.externalPressure1Field = value;
                this.RaisePropertyChanged("ExternalPressure1");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalPressure1Specified {
            get {
                return this.externalPressure1FieldSpecified;
            }
            set {
                this.externalPressure1FieldSpecified = value;
                this.RaisePropertyChanged("ExternalPressure1Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public double ExternalPressure2 {
            get {
                return this.externalPressure2Field;
            }
            set {
                this.externalPressure2Field = value;
                this.RaisePropertyChanged("ExternalPressure2");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalPressure2Specified {
            get {
                return this.externalPressure2FieldSpecified;
            }
            set {
                this.externalPressure2FieldSpecified = value;
                this.RaisePropertyChanged("ExternalPressure2Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public double ExternalPressure3 {
            get {
                return this.externalPressure3Field;
            }
            set {
                this.externalPressure3Field = value;
                this.RaisePropertyChanged("ExternalPressure3");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalPressure3Specified {
            get {
                return this.externalPressure3FieldSpecified;
            }
            set {
                this.externalPressure3FieldSpecified = value;
                this.RaisePropertyChanged("ExternalPressure3Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public double ExternalPressure4 {
            get {
                return this.externalPressure4Field;
            }
            set {
                this.externalPressure4Field = value;
                this.RaisePropertyChanged("ExternalPressure4");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalPressure4Specified {
            get {
                return this.externalPressure4FieldSpecified;
            }
            set {
                this.externalPressure4FieldSpecified = value;
                this.RaisePropertyChanged("ExternalPressure4Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public double ExternalTemperature1 {
            get {
                return this.externalTemperature1Field;
            }
            set {
                this.externalTemperature1Field = value;
                this.RaisePropertyChanged("ExternalTemperature1");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalTemperature1Specified {
            get {
                return this.externalTemperature1FieldSpecified;
            }
            set {
                this.externalTemperature1FieldSpecified = value;
                this.RaisePropertyChanged("ExternalTemperature1Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public double ExternalTemperature2 {
            get {
                return this.externalTemperature2Field;
            }
            set {
                this.externalTemperature2Field = value;
                this.RaisePropertyChanged("ExternalTemperature2");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalTemperature2Specified {
            get {
                return this.externalTemperature2FieldSpecified;
            }
            set {
                this.externalTemperature2FieldSpecified = value;
                this.RaisePropertyChanged("ExternalTemperature2Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public double ExternalTemperature3 {
            get {
                return this.externalTemperature3Field;
            }
            set {
                this.externalTemperature3Field = value;
                this.RaisePropertyChanged("ExternalTemperature3");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalTemperature3Specified {
            get {
                return this.externalTemperature3FieldSpecified;
            }
            set {
                this.externalTemperature3FieldSpecified = value;
                this.RaisePropertyChanged("ExternalTemperature3Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public double ExternalTemperature4 {
            get {
                return this.externalTemperature4Field;
            }
            set {
                this.externalTemperature4Field = value;
                this.RaisePropertyChanged("ExternalTemperature4");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalTemperature4Specified {
            get {
                return this.externalTemperature4FieldSpecified;
            }
            set {
                this.externalTemperature4FieldSpecified = value;
                this.RaisePropertyChanged("ExternalTemperature4Specified");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class SensorDataTypeAccelerometer : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double angularVelocityXField;
        
        private double angularVelocityYField;
        
        private double angularVelocityZField;
        
        private double accelerationXField;
        
        private double accelerationYField;
        
        private double accelerationZField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double AngularVelocityX {
            get {
                return this.angularVelocityXField;
            }
            set {
                this.angularVelocityXField = value;
                this.RaisePropertyChanged("AngularVelocityX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double AngularVelocityY {
            get {
                return this.angularVelocityYField;
            }
            set {
                this.angularVelocityYField = value;
                this.RaisePropertyChanged("AngularVelocityY");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double AngularVelocityZ {
            get {
                return this.angularVelocityZField;
            }
            set {
                this.angularVelocityZField = value;
                this.RaisePropertyChanged("AngularVelocityZ");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double AccelerationX {
            get {
                return this.accelerationXField;
            }
            set {
                this.accelerationXField = value;
                this.RaisePropertyChanged("AccelerationX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double AccelerationY {
            get {
                return this.accelerationYField;
            }
            set {
                this.accelerationYField = value;
                this.RaisePropertyChanged("AccelerationY");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double AccelerationZ {
            get {
                return this.accelerationZField;
            }
            set {
                this.accelerationZField = value;
                this.RaisePropertyChanged("AccelerationZ");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class SensorDataTypeCurrent : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class SensorDataTypeTemperature : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class SensorDataTypeTemperature1 : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class SensorDataTypeVoltage : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class SensorRequestReadType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("All", typeof(SensorRequestReadTypeAll), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Sensor", typeof(SensorRequestReadTypeSensor), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
                this.RaisePropertyChanged("Items");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class SensorRequestReadTypeAll : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string staleDataToleranceField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        public string staleDataTolerance {
            get {
                return this.staleDataToleranceField;
            }
            set {
                this.staleDataToleranceField = value;
                this.RaisePropertyChanged("staleDataTolerance");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class SensorRequestReadTypeSensor : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string staleDataToleranceField;
        
        private SensorDataKind valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        public string staleDataTolerance {
            get {
                return this.staleDataToleranceField;
            }
            set {
                this.staleDataToleranceField = value;
                this.RaisePropertyChanged("staleDataTolerance");
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public SensorDataKind Value {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class SetDeviceDescriptionResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    public class StepScan : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double startField;
        
        private double endField;
        
        private double deltaField;
        
        private string dwellTimeField;
        
        private LaserOnOffTransitionType duringTransitionField;
        
        private uint scansPerSpectrumField;
        
        private string delayBetweenCoAddsField;
        
        public StepScan() {
            this.duringTransitionField = LaserOnOffTransitionType.LaserOn;
            this.scansPerSpectrumField = ((uint)(1));
            this.delayBetweenCoAddsField = "PT0S";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("Start");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("End");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double Delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
                this.RaisePropertyChanged("Delta");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3, DataType="duration")]
        public string DwellTime {
            get {
                return this.dwellTimeField;
            }
            set {
                this.dwellTimeField = value;
                this.RaisePropertyChanged("DwellTime");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(LaserOnOffTransitionType.LaserOn)]
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public LaserOnOffTransitionType DuringTransition {
            get {
                return this.duringTransitionField;
            }
            set {
                this.duringTransitionField = value;
                this.RaisePropertyChanged("DuringTransition");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public uint ScansPerSpectrum {
            get {
                return this.scansPerSpectrumField;
            }
            set {
                this.scansPerSpectrumField = value;
                this.RaisePropertyChanged("ScansPerSpectrum");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("PT0S")]
        [System.Xml.Serialization.XmlElementAttribute(Order=6, DataType="duration")]
        public string DelayBetweenCoAdds {
            get {
                return this.delayBetweenCoAddsField;
            }
            set {
                this.delayBetweenCoAddsField = value;
                this.RaisePropertyChanged("DelayBetweenCoAdds");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum SupportedFeatureType {
        
        Accelerometer,
        
        ACU_FPGA_ProgramCommand,
        
        ACU_FPGA_SerialLink921600Baud,
        
        App_Acquire,
        
        App_Analyze,
        
        App_Tune,
        
        CCU_FPGA_ProgramCommand,
        
        ExternalPressureSensor1,
        
        ExternalPressureSensor2,
        
        ExternalPressureSensor3,
        
        ExternalPressureSensor4,
        
        ExternalTemperatureSensor1,
        
        ExternalTemperatureSensor2,
        
        ExternalTemperatureSensor3,
        
        ExternalTemperatureSensor4,
        
        LaserPointer,
        
        PowerState_Hibernate,
        
        RangeFinder,
        
        ScanDetector,
        
        StepWaveNumberTransitionsExternallyTriggeredViaWAVESignalSupported,
        
        TouchScreen,
        
        TriggerButton,
        
        UserControllableToggleSwitch_FanA,
        
        UserControllableToggleSwitch_FanB,
        
        UserControllableToggleSwitch_SolenoidA,
        
        UserControllableToggleSwitch_SolenoidB,
        
        WaveNumberExternallyControlledViaWAVESignalSupported,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    public class SweepScan : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double startField;
        
        private double endField;
        
        private double sweepRateField;
        
        private double scanResolutionField;
        
        private uint scansPerSpectrumField;
        
        private string delayBetweenCoAddsField;
        
        public SweepScan() {
            this.scanResolutionField = 10;
            this.scansPerSpectrumField = ((uint)(1));
            this.delayBetweenCoAddsField = "PT0S";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("Start");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("End");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double SweepRate {
            get {
                return this.sweepRateField;
            }
            set {
                this.sweepRateField = value;
                this.RaisePropertyChanged("SweepRate");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(10D)]
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double ScanResolution {
            get {
                return this.scanResolutionField;
            }
            set {
                this.scanResolutionField = value;
                this.RaisePropertyChanged("ScanResolution");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public uint ScansPerSpectrum {
            get {
                return this.scansPerSpectrumField;
            }
            set {
                this.scansPerSpectrumField = value;
                this.RaisePropertyChanged("ScansPerSpectrum");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("PT0S")]
        [System.Xml.Serialization.XmlElementAttribute(Order=5, DataType="duration")]
        public string DelayBetweenCoAdds {
            get {
                return this.delayBetweenCoAddsField;
            }
            set {
                this.delayBetweenCoAddsField = value;
                this.RaisePropertyChanged("DelayBetweenCoAdds");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class TECPowerConsumptionStatsTypeTunerTECCurrent : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum UserSetttingsTypeOnDiskspaceLow {
        
        Stop,
        
        DeleteOldScanData,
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
    
}
