// Members of the SELDERO v2014_07 data types that the surviving generated files lack, in the
// form svcutil gives them; named and typed from their use in Proxy.
namespace PRIVATE_.SELDERO_v2014_07 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/")]
    public partial class TunerFactorySettingsTypePumpingVoltage : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    
    public partial class GetCurrentOperationStatusResponseMajorOperationInterleavedScan {
        
        private string singleSpectrumMeasurementTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string singleSpectrumMeasurementTime {
            get {
                return this.singleSpectrumMeasurementTimeField;
            }
            set {
                this.singleSpectrumMeasurementTimeField = value;
                this.RaisePropertyChanged("singleSpectrumMeasurementTime");
            }
        }
        
        private uint scansPerSpectrumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint scansPerSpectrum {
            get {
                return this.scansPerSpectrumField;
            }
            set {
                this.scansPerSpectrumField = value;
                this.RaisePropertyChanged("scansPerSpectrum");
            }
        }
        
        private bool scansPerSpectrumSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scansPerSpectrumSpecified {
            get {
                return this.scansPerSpectrumSpecifiedField;
            }
            set {
                this.scansPerSpectrumSpecifiedField = value;
                this.RaisePropertyChanged("scansPerSpectrumSpecified");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/")]
    public partial class CCUPeekResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
    
    public partial class FactorySettingsTypeSystemTemperatureRange {
        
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
    }
    
    public partial class CCUPoke {
        
        private CCURegisterNameType registerNameField;
        
        /// <remarks/>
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
        
        private uint valueField;
        
        /// <remarks/>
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
    }
    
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
        
        private TunerFactorySettingsTypePumpingVoltage[] laserVariablePumpingVoltageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LaserVariablePumpingVoltage", Order=3)]
        public TunerFactorySettingsTypePumpingVoltage[] LaserVariablePumpingVoltage {
            get {
                return this.laserVariablePumpingVoltageField;
            }
            set {
                this.laserVariablePumpingVoltageField = value;
                this.RaisePropertyChanged("LaserVariablePumpingVoltage");
            }
        }
        
        private double laserMaximumPumpingCurrentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public PIDType TunerTECControlParameters {
            get {
                return this.tunerTECControlParametersField;
            }
            set {
                this.tunerTECControlParametersField = value;
                this.RaisePropertyChanged("TunerTECControlParameters");
            }
        }
        
        private WaveNumberToDriveVoltageCalibrationTableTypeMap[] waveNumberToDriveVoltageCalibrationTableField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WaveNumberToDriveVoltageCalibrationTable", Order=10)]
        public WaveNumberToDriveVoltageCalibrationTableTypeMap[] WaveNumberToDriveVoltageCalibrationTable {
            get {
                return this.waveNumberToDriveVoltageCalibrationTableField;
            }
            set {
                this.waveNumberToDriveVoltageCalibrationTableField = value;
                this.RaisePropertyChanged("WaveNumberToDriveVoltageCalibrationTable");
            }
        }
        
        private double tECCurrentUpperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/")]
    public partial class WaveNumberToDriveVoltageCalibrationTableTypeMap : object, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        private double drivingVoltageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double drivingVoltage {
            get {
                return this.drivingVoltageField;
            }
            set {
                this.drivingVoltageField = value;
                this.RaisePropertyChanged("drivingVoltage");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/")]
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
    
    public partial class GetCurrentOperationStatusResponseMajorOperationSweepScan {
        
        private double startField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("start");
            }
        }
        
        private bool startSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startSpecified {
            get {
                return this.startSpecifiedField;
            }
            set {
                this.startSpecifiedField = value;
                this.RaisePropertyChanged("startSpecified");
            }
        }
        
        private double endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("end");
            }
        }
        
        private bool endSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endSpecified {
            get {
                return this.endSpecifiedField;
            }
            set {
                this.endSpecifiedField = value;
                this.RaisePropertyChanged("endSpecified");
            }
        }
        
        private double sweepRateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sweepRate {
            get {
                return this.sweepRateField;
            }
            set {
                this.sweepRateField = value;
                this.RaisePropertyChanged("sweepRate");
            }
        }
        
        private bool sweepRateSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sweepRateSpecified {
            get {
                return this.sweepRateSpecifiedField;
            }
            set {
                this.sweepRateSpecifiedField = value;
                this.RaisePropertyChanged("sweepRateSpecified");
            }
        }
        
        private uint scansPerSpectrumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint scansPerSpectrum {
            get {
                return this.scansPerSpectrumField;
            }
            set {
                this.scansPerSpectrumField = value;
                this.RaisePropertyChanged("scansPerSpectrum");
            }
        }
        
        private bool scansPerSpectrumSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scansPerSpectrumSpecified {
            get {
                return this.scansPerSpectrumSpecifiedField;
            }
            set {
                this.scansPerSpectrumSpecifiedField = value;
                this.RaisePropertyChanged("scansPerSpectrumSpecified");
            }
        }
    }
    
    public partial class GetCurrentOperationStatusResponseMajorOperationStepScan {
        
        private double startField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("start");
            }
        }
        
        private bool startSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startSpecified {
            get {
                return this.startSpecifiedField;
            }
            set {
                this.startSpecifiedField = value;
                this.RaisePropertyChanged("startSpecified");
            }
        }
        
        private double endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("end");
            }
        }
        
        private bool endSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endSpecified {
            get {
                return this.endSpecifiedField;
            }
            set {
                this.endSpecifiedField = value;
                this.RaisePropertyChanged("endSpecified");
            }
        }
        
        private double deltaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
                this.RaisePropertyChanged("delta");
            }
        }
        
        private bool deltaSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaSpecified {
            get {
                return this.deltaSpecifiedField;
            }
            set {
                this.deltaSpecifiedField = value;
                this.RaisePropertyChanged("deltaSpecified");
            }
        }
        
        private uint scansPerSpectrumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint scansPerSpectrum {
            get {
                return this.scansPerSpectrumField;
            }
            set {
                this.scansPerSpectrumField = value;
                this.RaisePropertyChanged("scansPerSpectrum");
            }
        }
        
        private bool scansPerSpectrumSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scansPerSpectrumSpecified {
            get {
                return this.scansPerSpectrumSpecifiedField;
            }
            set {
                this.scansPerSpectrumSpecifiedField = value;
                this.RaisePropertyChanged("scansPerSpectrumSpecified");
            }
        }
    }
    
    public partial class GetCurrentOperationStatusResponseMajorOperationStepTune {
        
        private double startField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("start");
            }
        }
        
        private bool startSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startSpecified {
            get {
                return this.startSpecifiedField;
            }
            set {
                this.startSpecifiedField = value;
                this.RaisePropertyChanged("startSpecified");
            }
        }
        
        private double endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("end");
            }
        }
        
        private bool endSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endSpecified {
            get {
                return this.endSpecifiedField;
            }
            set {
                this.endSpecifiedField = value;
                this.RaisePropertyChanged("endSpecified");
            }
        }
        
        private double deltaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
                this.RaisePropertyChanged("delta");
            }
        }
        
        private bool deltaSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaSpecified {
            get {
                return this.deltaSpecifiedField;
            }
            set {
                this.deltaSpecifiedField = value;
                this.RaisePropertyChanged("deltaSpecified");
            }
        }
        
        private StepTransitionControlModeType stepControlModeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public StepTransitionControlModeType stepControlMode {
            get {
                return this.stepControlModeField;
            }
            set {
                this.stepControlModeField = value;
                this.RaisePropertyChanged("stepControlMode");
            }
        }
        
        private bool stepControlModeSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stepControlModeSpecified {
            get {
                return this.stepControlModeSpecifiedField;
            }
            set {
                this.stepControlModeSpecifiedField = value;
                this.RaisePropertyChanged("stepControlModeSpecified");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/")]
    public partial class ACUPeekResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
    
    public partial class VersionInfoType {
        
        private string aCUFPGASoftwareVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ACUFPGASoftwareVersion {
            get {
                return this.aCUFPGASoftwareVersionField;
            }
            set {
                this.aCUFPGASoftwareVersionField = value;
                this.RaisePropertyChanged("ACUFPGASoftwareVersion");
            }
        }
        
        private string iXROTORControllerSoftwareVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string IXROTORControllerSoftwareVersion {
            get {
                return this.iXROTORControllerSoftwareVersionField;
            }
            set {
                this.iXROTORControllerSoftwareVersionField = value;
                this.RaisePropertyChanged("IXROTORControllerSoftwareVersion");
            }
        }
        
        private string cCUFPGASoftwareVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CCUFPGASoftwareVersion {
            get {
                return this.cCUFPGASoftwareVersionField;
            }
            set {
                this.cCUFPGASoftwareVersionField = value;
                this.RaisePropertyChanged("CCUFPGASoftwareVersion");
            }
        }
        
        private string factorySerialNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FactorySerialNumber {
            get {
                return this.factorySerialNumberField;
            }
            set {
                this.factorySerialNumberField = value;
                this.RaisePropertyChanged("FactorySerialNumber");
            }
        }
        
        private string modelNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ModelName {
            get {
                return this.modelNameField;
            }
            set {
                this.modelNameField = value;
                this.RaisePropertyChanged("ModelName");
            }
        }
        
        private string modelNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ModelNumber {
            get {
                return this.modelNumberField;
            }
            set {
                this.modelNumberField = value;
                this.RaisePropertyChanged("ModelNumber");
            }
        }
        
        private string oSSoftwareVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string OSSoftwareVersion {
            get {
                return this.oSSoftwareVersionField;
            }
            set {
                this.oSSoftwareVersionField = value;
                this.RaisePropertyChanged("OSSoftwareVersion");
            }
        }
    }
    
    public partial class NetworkAdapaterStatusType {
        
        private string interfaceNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string InterfaceName {
            get {
                return this.interfaceNameField;
            }
            set {
                this.interfaceNameField = value;
                this.RaisePropertyChanged("InterfaceName");
            }
        }
        
        private string interfaceTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string InterfaceType {
            get {
                return this.interfaceTypeField;
            }
            set {
                this.interfaceTypeField = value;
                this.RaisePropertyChanged("InterfaceType");
            }
        }
        
        private string mACAddressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MACAddress {
            get {
                return this.mACAddressField;
            }
            set {
                this.mACAddressField = value;
                this.RaisePropertyChanged("MACAddress");
            }
        }
        
        private string[] iPAddressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IPAddress", Order=3)]
        public string[] IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
                this.RaisePropertyChanged("IPAddress");
            }
        }
        
        private string subnetMaskField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string SubnetMask {
            get {
                return this.subnetMaskField;
            }
            set {
                this.subnetMaskField = value;
                this.RaisePropertyChanged("SubnetMask");
            }
        }
        
        private string defaultGatewayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string DefaultGateway {
            get {
                return this.defaultGatewayField;
            }
            set {
                this.defaultGatewayField = value;
                this.RaisePropertyChanged("DefaultGateway");
            }
        }
        
        private string[] flagsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Flags", Order=6)]
        public string[] Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
                this.RaisePropertyChanged("Flags");
            }
        }
    }
    
    public partial class SweepTune {
        
        private double startField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("start");
            }
        }
        
        private double endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("end");
            }
        }
        
        private double sweepRateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sweepRate {
            get {
                return this.sweepRateField;
            }
            set {
                this.sweepRateField = value;
                this.RaisePropertyChanged("sweepRate");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/")]
    public partial class GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool mayAutomaticallyRebootField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mayAutomaticallyReboot {
            get {
                return this.mayAutomaticallyRebootField;
            }
            set {
                this.mayAutomaticallyRebootField = value;
                this.RaisePropertyChanged("mayAutomaticallyReboot");
            }
        }
        
        private bool mayAutomaticallyRebootSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mayAutomaticallyRebootSpecified {
            get {
                return this.mayAutomaticallyRebootSpecifiedField;
            }
            set {
                this.mayAutomaticallyRebootSpecifiedField = value;
                this.RaisePropertyChanged("mayAutomaticallyRebootSpecified");
            }
        }
        
        private bool mayShutdownAndRequireUserPowerOnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mayShutdownAndRequireUserPowerOn {
            get {
                return this.mayShutdownAndRequireUserPowerOnField;
            }
            set {
                this.mayShutdownAndRequireUserPowerOnField = value;
                this.RaisePropertyChanged("mayShutdownAndRequireUserPowerOn");
            }
        }
        
        private bool mayShutdownAndRequireUserPowerOnSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mayShutdownAndRequireUserPowerOnSpecified {
            get {
                return this.mayShutdownAndRequireUserPowerOnSpecifiedField;
            }
            set {
                this.mayShutdownAndRequireUserPowerOnSpecifiedField = value;
                this.RaisePropertyChanged("mayShutdownAndRequireUserPowerOnSpecified");
            }
        }
        
        private GetCurrentOperationStatusResponseMajorOperationSoftwareUpdateUpdateStageDetails updateStageDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GetCurrentOperationStatusResponseMajorOperationSoftwareUpdateUpdateStageDetails updateStageDetails {
            get {
                return this.updateStageDetailsField;
            }
            set {
                this.updateStageDetailsField = value;
                this.RaisePropertyChanged("updateStageDetails");
            }
        }
        
        private bool updateStageDetailsSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool updateStageDetailsSpecified {
            get {
                return this.updateStageDetailsSpecifiedField;
            }
            set {
                this.updateStageDetailsSpecifiedField = value;
                this.RaisePropertyChanged("updateStageDetailsSpecified");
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
    
    public partial class GetCurrentOperationStatusResponseMajorOperationSweepTune {
        
        private double startField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("start");
            }
        }
        
        private bool startSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startSpecified {
            get {
                return this.startSpecifiedField;
            }
            set {
                this.startSpecifiedField = value;
                this.RaisePropertyChanged("startSpecified");
            }
        }
        
        private double endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("end");
            }
        }
        
        private bool endSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endSpecified {
            get {
                return this.endSpecifiedField;
            }
            set {
                this.endSpecifiedField = value;
                this.RaisePropertyChanged("endSpecified");
            }
        }
        
        private double sweepRateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sweepRate {
            get {
                return this.sweepRateField;
            }
            set {
                this.sweepRateField = value;
                this.RaisePropertyChanged("sweepRate");
            }
        }
        
        private bool sweepRateSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sweepRateSpecified {
            get {
                return this.sweepRateSpecifiedField;
            }
            set {
                this.sweepRateSpecifiedField = value;
                this.RaisePropertyChanged("sweepRateSpecified");
            }
        }
    }
    
    public partial class GetCurrentOperationStatusResponse {
        
        private System.DateTime majorOperationStartedAtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime MajorOperationStartedAt {
            get {
                return this.majorOperationStartedAtField;
            }
            set {
                this.majorOperationStartedAtField = value;
                this.RaisePropertyChanged("MajorOperationStartedAt");
            }
        }
        
        private bool majorOperationStartedAtSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MajorOperationStartedAtSpecified {
            get {
                return this.majorOperationStartedAtSpecifiedField;
            }
            set {
                this.majorOperationStartedAtSpecifiedField = value;
                this.RaisePropertyChanged("MajorOperationStartedAtSpecified");
            }
        }
        
        private bool wAVEControlledTuneFrequencyModeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool WAVEControlledTuneFrequencyMode {
            get {
                return this.wAVEControlledTuneFrequencyModeField;
            }
            set {
                this.wAVEControlledTuneFrequencyModeField = value;
                this.RaisePropertyChanged("WAVEControlledTuneFrequencyMode");
            }
        }
        
        private bool wAVEControlledTuneFrequencyModeSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WAVEControlledTuneFrequencyModeSpecified {
            get {
                return this.wAVEControlledTuneFrequencyModeSpecifiedField;
            }
            set {
                this.wAVEControlledTuneFrequencyModeSpecifiedField = value;
                this.RaisePropertyChanged("WAVEControlledTuneFrequencyModeSpecified");
            }
        }
        
        private bool waitingForThermalsInOperationalRangeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool WaitingForThermalsInOperationalRange {
            get {
                return this.waitingForThermalsInOperationalRangeField;
            }
            set {
                this.waitingForThermalsInOperationalRangeField = value;
                this.RaisePropertyChanged("WaitingForThermalsInOperationalRange");
            }
        }
        
        private bool waitingForThermalsInOperationalRangeSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WaitingForThermalsInOperationalRangeSpecified {
            get {
                return this.waitingForThermalsInOperationalRangeSpecifiedField;
            }
            set {
                this.waitingForThermalsInOperationalRangeSpecifiedField = value;
                this.RaisePropertyChanged("WaitingForThermalsInOperationalRangeSpecified");
            }
        }
        
        private bool waitingLaserPulse_TRIG_INField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool WaitingLaserPulse_TRIG_IN {
            get {
                return this.waitingLaserPulse_TRIG_INField;
            }
            set {
                this.waitingLaserPulse_TRIG_INField = value;
                this.RaisePropertyChanged("WaitingLaserPulse_TRIG_IN");
            }
        }
        
        private bool waitingLaserPulse_TRIG_INSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WaitingLaserPulse_TRIG_INSpecified {
            get {
                return this.waitingLaserPulse_TRIG_INSpecifiedField;
            }
            set {
                this.waitingLaserPulse_TRIG_INSpecifiedField = value;
                this.RaisePropertyChanged("WaitingLaserPulse_TRIG_INSpecified");
            }
        }
        
        private bool waitingLaserWaveNumber_WAVE_INField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool WaitingLaserWaveNumber_WAVE_IN {
            get {
                return this.waitingLaserWaveNumber_WAVE_INField;
            }
            set {
                this.waitingLaserWaveNumber_WAVE_INField = value;
                this.RaisePropertyChanged("WaitingLaserWaveNumber_WAVE_IN");
            }
        }
        
        private bool waitingLaserWaveNumber_WAVE_INSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WaitingLaserWaveNumber_WAVE_INSpecified {
            get {
                return this.waitingLaserWaveNumber_WAVE_INSpecifiedField;
            }
            set {
                this.waitingLaserWaveNumber_WAVE_INSpecifiedField = value;
                this.RaisePropertyChanged("WaitingLaserWaveNumber_WAVE_INSpecified");
            }
        }
        
        private bool thermalControlUnitsEnabledField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool ThermalControlUnitsEnabled {
            get {
                return this.thermalControlUnitsEnabledField;
            }
            set {
                this.thermalControlUnitsEnabledField = value;
                this.RaisePropertyChanged("ThermalControlUnitsEnabled");
            }
        }
        
        private GetCurrentOperationStatusResponseActiveConnections activeConnectionsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public GetCurrentOperationStatusResponseActiveConnections ActiveConnections {
            get {
                return this.activeConnectionsField;
            }
            set {
                this.activeConnectionsField = value;
                this.RaisePropertyChanged("ActiveConnections");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/")]
    public partial class GetCurrentOperationStatusResponseActiveConnections : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint hTTPConnectionsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint HTTPConnections {
            get {
                return this.hTTPConnectionsField;
            }
            set {
                this.hTTPConnectionsField = value;
                this.RaisePropertyChanged("HTTPConnections");
            }
        }
        
        private string[] distinctSourceAddressesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DistinctSourceAddresses", Order=1)]
        public string[] DistinctSourceAddresses {
            get {
                return this.distinctSourceAddressesField;
            }
            set {
                this.distinctSourceAddressesField = value;
                this.RaisePropertyChanged("DistinctSourceAddresses");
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
    
    public partial class GetCurrentOperationStatusResponseMajorOperationDelay {
        
        private string durationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
                this.RaisePropertyChanged("duration");
            }
        }
    }
    
    public partial class GetCurrentOperationStatusResponseMajorOperationMoveTune {
        
        private double targetField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double target {
            get {
                return this.targetField;
            }
            set {
                this.targetField = value;
                this.RaisePropertyChanged("target");
            }
        }
        
        private bool targetSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetSpecified {
            get {
                return this.targetSpecifiedField;
            }
            set {
                this.targetSpecifiedField = value;
                this.RaisePropertyChanged("targetSpecified");
            }
        }
    }
    
    public partial class InterleavedScan {
        
        private double scanResolutionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public double ScanResolution {
            get {
                return this.scanResolutionField;
            }
            set {
                this.scanResolutionField = value;
                this.RaisePropertyChanged("ScanResolution");
            }
        }
        
        private uint scansPerSpectrumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public uint ScansPerSpectrum {
            get {
                return this.scansPerSpectrumField;
            }
            set {
                this.scansPerSpectrumField = value;
                this.RaisePropertyChanged("ScansPerSpectrum");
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
    
    public partial class StepTune {
        
        private double startField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("start");
            }
        }
        
        private double endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("end");
            }
        }
        
        private double deltaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
                this.RaisePropertyChanged("delta");
            }
        }
    }
    
    public partial class FactorySettingsTypeOpticsTemperatureRange {
        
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
