// Members of the IXROTOR-15 v2014_04 data types that the surviving generated files lack, in the
// form svcutil gives them; named and typed from their use in Proxy.
namespace PRIVATE_.IXROTOR_15_v2014_04 {
    
    
    public partial class SpectrumTypeMeasurement {
        
        private double waveNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double waveNumber {
            get {
                return this.waveNumberField;
            }
            set {
                this.waveNumberField = value;
                this.RaisePropertyChanged("waveNumber");
            }
        }
        
        private double intensityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double intensity {
            get {
                return this.intensityField;
            }
            set {
                this.intensityField = value;
                this.RaisePropertyChanged("intensity");
            }
        }
    }
    
    public partial class TunerFactorySettingsType {
        
        private TunerFactorySettingsTypeLaserOperationTemperatures laserOperationTemperaturesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TunerFactorySettingsTypeLaserOperationTemperatures LaserOperationTemperatures {
            get {
                return this.laserOperationTemperaturesField;
            }
            set {
                this.laserOperationTemperaturesField = value;
                this.RaisePropertyChanged("LaserOperationTemperatures");
            }
        }
        
        private TunerFactorySettingsTypeLaserWaveNumberRanges laserWaveNumberRangesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TunerFactorySettingsTypeLaserWaveNumberRanges LaserWaveNumberRanges {
            get {
                return this.laserWaveNumberRangesField;
            }
            set {
                this.laserWaveNumberRangesField = value;
                this.RaisePropertyChanged("LaserWaveNumberRanges");
            }
        }
        
        private TunerFactorySettingsTypeLaserPumpingVoltageBounds laserPumpingVoltageBoundsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TunerFactorySettingsTypeLaserPumpingVoltageBounds LaserPumpingVoltageBounds {
            get {
                return this.laserPumpingVoltageBoundsField;
            }
            set {
                this.laserPumpingVoltageBoundsField = value;
                this.RaisePropertyChanged("LaserPumpingVoltageBounds");
            }
        }
        
        private double laserMaximumPumpingCurrentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double LaserMaximumPumpingCurrent {
            get {
                return this.laserMaximumPumpingCurrentField;
            }
            set {
                this.laserMaximumPumpingCurrentField = value;
                this.RaisePropertyChanged("LaserMaximumPumpingCurrent");
            }
        }
        
        private bool laserMaximumPumpingCurrentSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaserMaximumPumpingCurrentSpecified {
            get {
                return this.laserMaximumPumpingCurrentSpecifiedField;
            }
            set {
                this.laserMaximumPumpingCurrentSpecifiedField = value;
                this.RaisePropertyChanged("LaserMaximumPumpingCurrentSpecified");
            }
        }
        
        private string laserVoltageSettleTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string LaserVoltageSettleTime {
            get {
                return this.laserVoltageSettleTimeField;
            }
            set {
                this.laserVoltageSettleTimeField = value;
                this.RaisePropertyChanged("LaserVoltageSettleTime");
            }
        }
        
        private TunerFactorySettingsTypeMirrorMovementRange mirrorMovementRangeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public TunerFactorySettingsTypeMirrorMovementRange MirrorMovementRange {
            get {
                return this.mirrorMovementRangeField;
            }
            set {
                this.mirrorMovementRangeField = value;
                this.RaisePropertyChanged("MirrorMovementRange");
            }
        }
        
        private double mirrorOperationFrequencyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public double MirrorOperationFrequency {
            get {
                return this.mirrorOperationFrequencyField;
            }
            set {
                this.mirrorOperationFrequencyField = value;
                this.RaisePropertyChanged("MirrorOperationFrequency");
            }
        }
        
        private bool mirrorOperationFrequencySpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MirrorOperationFrequencySpecified {
            get {
                return this.mirrorOperationFrequencySpecifiedField;
            }
            set {
                this.mirrorOperationFrequencySpecifiedField = value;
                this.RaisePropertyChanged("MirrorOperationFrequencySpecified");
            }
        }
        
        private double mirrorResonantFrequencyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public double MirrorResonantFrequency {
            get {
                return this.mirrorResonantFrequencyField;
            }
            set {
                this.mirrorResonantFrequencyField = value;
                this.RaisePropertyChanged("MirrorResonantFrequency");
            }
        }
        
        private bool mirrorResonantFrequencySpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MirrorResonantFrequencySpecified {
            get {
                return this.mirrorResonantFrequencySpecifiedField;
            }
            set {
                this.mirrorResonantFrequencySpecifiedField = value;
                this.RaisePropertyChanged("MirrorResonantFrequencySpecified");
            }
        }
        
        private PIDType tunerTECControlParametersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public PIDType TunerTECControlParameters {
            get {
                return this.tunerTECControlParametersField;
            }
            set {
                this.tunerTECControlParametersField = value;
                this.RaisePropertyChanged("TunerTECControlParameters");
            }
        }
        
        private double tECCurrentUpperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double TECCurrentUpperBound {
            get {
                return this.tECCurrentUpperBoundField;
            }
            set {
                this.tECCurrentUpperBoundField = value;
                this.RaisePropertyChanged("TECCurrentUpperBound");
            }
        }
        
        private bool tECCurrentUpperBoundSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TECCurrentUpperBoundSpecified {
            get {
                return this.tECCurrentUpperBoundSpecifiedField;
            }
            set {
                this.tECCurrentUpperBoundSpecifiedField = value;
                this.RaisePropertyChanged("TECCurrentUpperBoundSpecified");
            }
        }
    }
    
    public partial class PIDType {
        
        private ushort pField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ushort P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
                this.RaisePropertyChanged("P");
            }
        }
        
        private ushort iField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ushort I {
            get {
                return this.iField;
            }
            set {
                this.iField = value;
                this.RaisePropertyChanged("I");
            }
        }
        
        private ushort dField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ushort D {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
                this.RaisePropertyChanged("D");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class TunerFactorySettingsTypeMirrorMovementRange : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ushort lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ushort lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private ushort upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ushort upperBound {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class TunerFactorySettingsTypeLaserPumpingVoltageBounds : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private double upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class TunerFactorySettingsTypeLaserWaveNumberRanges : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private double upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class TunerFactorySettingsTypeLaserOperationTemperatures : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private double upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class PerDeviceUserSetttingsTypeLaserPumpingVoltageFixed : object, System.ComponentModel.INotifyPropertyChanged {
        
        private PerDeviceUserSetttingsTypeLaserPumpingVoltageFixedTuner[] tunerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Tuner", Order=0)]
        public PerDeviceUserSetttingsTypeLaserPumpingVoltageFixedTuner[] Tuner {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class PerDeviceUserSetttingsTypeLaserPumpingVoltageFixedTuner : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint tunerField;
        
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
        
        private double valueField;
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class PerDeviceUserSetttingsTypeTuner : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint tunerField;
        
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
        
        private double valueField;
        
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
    
    public partial class ReadSensorsResponse {
        
        private SensorDataType sensorsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SensorDataType Sensors {
            get {
                return this.sensorsField;
            }
            set {
                this.sensorsField = value;
                this.RaisePropertyChanged("Sensors");
            }
        }
    }
    
    public partial class FactorySettingsType {
        
        private PerDeviceUserSetttingsType factoryDefaultsForUserSettingsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public PerDeviceUserSetttingsType FactoryDefaultsForUserSettings {
            get {
                return this.factoryDefaultsForUserSettingsField;
            }
            set {
                this.factoryDefaultsForUserSettingsField = value;
                this.RaisePropertyChanged("FactoryDefaultsForUserSettings");
            }
        }
        
        private FactorySettingsTypeCCUTemperatureSetPointRange cCUTemperatureSetPointRangeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public FactorySettingsTypeCCUTemperatureSetPointRange CCUTemperatureSetPointRange {
            get {
                return this.cCUTemperatureSetPointRangeField;
            }
            set {
                this.cCUTemperatureSetPointRangeField = value;
                this.RaisePropertyChanged("CCUTemperatureSetPointRange");
            }
        }
        
        private PIDType cCUTECPIDParametersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public PIDType CCUTECPIDParameters {
            get {
                return this.cCUTECPIDParametersField;
            }
            set {
                this.cCUTECPIDParametersField = value;
                this.RaisePropertyChanged("CCUTECPIDParameters");
            }
        }
        
        private FactorySettingsTypeEnvironmentalOperationTemperatures environmentalOperationTemperaturesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public FactorySettingsTypeEnvironmentalOperationTemperatures EnvironmentalOperationTemperatures {
            get {
                return this.environmentalOperationTemperaturesField;
            }
            set {
                this.environmentalOperationTemperaturesField = value;
                this.RaisePropertyChanged("EnvironmentalOperationTemperatures");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class FactorySettingsTypeEnvironmentalOperationTemperatures : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private double upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class FactorySettingsTypeCCUTemperatureSetPointRange : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private double upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    
    public partial class PerDeviceUserSetttingsType {
        
        private PerDeviceUserSetttingsTypeTuner[] laserTemperatureField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LaserTemperature", Order=0)]
        public PerDeviceUserSetttingsTypeTuner[] LaserTemperature {
            get {
                return this.laserTemperatureField;
            }
            set {
                this.laserTemperatureField = value;
                this.RaisePropertyChanged("LaserTemperature");
            }
        }
        
        private PerDeviceUserSetttingsTypeLaserPumpingVoltage laserPumpingVoltageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PerDeviceUserSetttingsTypeLaserPumpingVoltage LaserPumpingVoltage {
            get {
                return this.laserPumpingVoltageField;
            }
            set {
                this.laserPumpingVoltageField = value;
                this.RaisePropertyChanged("LaserPumpingVoltage");
            }
        }
        
        private string pulseDurationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PulseDuration {
            get {
                return this.pulseDurationField;
            }
            set {
                this.pulseDurationField = value;
                this.RaisePropertyChanged("PulseDuration");
            }
        }
        
        private string pulsePeriodField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string PulsePeriod {
            get {
                return this.pulsePeriodField;
            }
            set {
                this.pulsePeriodField = value;
                this.RaisePropertyChanged("PulsePeriod");
            }
        }
        
        private string triggerOutDelayTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string TriggerOutDelayTime {
            get {
                return this.triggerOutDelayTimeField;
            }
            set {
                this.triggerOutDelayTimeField = value;
                this.RaisePropertyChanged("TriggerOutDelayTime");
            }
        }
        
        private bool monitorDACEnableField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool MonitorDACEnable {
            get {
                return this.monitorDACEnableField;
            }
            set {
                this.monitorDACEnableField = value;
                this.RaisePropertyChanged("MonitorDACEnable");
            }
        }
        
        private uint gainDACField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public uint GainDAC {
            get {
                return this.gainDACField;
            }
            set {
                this.gainDACField = value;
                this.RaisePropertyChanged("GainDAC");
            }
        }
        
        private bool gainDACSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GainDACSpecified {
            get {
                return this.gainDACSpecifiedField;
            }
            set {
                this.gainDACSpecifiedField = value;
                this.RaisePropertyChanged("GainDACSpecified");
            }
        }
        
        private string sampleDelayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SampleDelay {
            get {
                return this.sampleDelayField;
            }
            set {
                this.sampleDelayField = value;
                this.RaisePropertyChanged("SampleDelay");
            }
        }
        
        private string sampleWidthField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string SampleWidth {
            get {
                return this.sampleWidthField;
            }
            set {
                this.sampleWidthField = value;
                this.RaisePropertyChanged("SampleWidth");
            }
        }
        
        private double cCUTemperatureSetPointField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double CCUTemperatureSetPoint {
            get {
                return this.cCUTemperatureSetPointField;
            }
            set {
                this.cCUTemperatureSetPointField = value;
                this.RaisePropertyChanged("CCUTemperatureSetPoint");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class PerDeviceUserSetttingsTypeLaserPumpingVoltage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Fixed", typeof(PerDeviceUserSetttingsTypeLaserPumpingVoltageFixed), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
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
    
    public partial class FactorySettingsTypeTuner {
        
        private uint tunerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint Tuner {
            get {
                return this.tunerField;
            }
            set {
                this.tunerField = value;
                this.RaisePropertyChanged("Tuner");
            }
        }
    }
    
    public partial class FactorySettingsTypeSampleDelayRange {
        
        private string lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private string upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
            }
        }
    }
    
}
