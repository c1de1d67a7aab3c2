namespace PRIVATE_.SELDERO_v2016_05 {
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class SetToggleSwitchStateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2016_05.SetToggleSwitchState SetToggleSwitchState;
        
        public SetToggleSwitchStateRequest() {
        }
        
        public SetToggleSwitchStateRequest(PRIVATE_.SELDERO_v2016_05.SetToggleSwitchState SetToggleSwitchState) {
            this.SetToggleSwitchState = SetToggleSwitchState;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class SetToggleSwitchStateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2016_05.SetToggleSwitchStateResponse SetToggleSwitchStateResponse;
        
        public SetToggleSwitchStateResponse1() {
        }
        
        public SetToggleSwitchStateResponse1(PRIVATE_.SELDERO_v2016_05.SetToggleSwitchStateResponse SetToggleSwitchStateResponse) {
            this.SetToggleSwitchStateResponse = SetToggleSwitchStateResponse;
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
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class StepScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2016_05.StepScan StepScan;
        
        public StepScanRequest() {
        }
        
        public StepScanRequest(PRIVATE_.SELDERO_v2016_05.StepScan StepScan) {
            this.StepScan = StepScan;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class StepScanResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StepScanResponse", Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", Namespace="http://www.laser-vendor.example/Schemas/2015-05/SELDERO-Common/", IsNullable=false)]
        public PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement[] StepScanResponse1;
        
        public StepScanResponse() {
        }
        
        public StepScanResponse(PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement[] StepScanResponse1) {
            this.StepScanResponse1 = StepScanResponse1;
        }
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
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class SweepScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2016_05.SweepScan SweepScan;
        
        public SweepScanRequest() {
        }
        
        public SweepScanRequest(PRIVATE_.SELDERO_v2016_05.SweepScan SweepScan) {
            this.SweepScan = SweepScan;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class SweepScanResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SweepScanResponse", Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", Namespace="http://www.laser-vendor.example/Schemas/2015-05/SELDERO-Common/", IsNullable=false)]
        public PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement[] SweepScanResponse1;
        
        public SweepScanResponse() {
        }
        
        public SweepScanResponse(PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement[] SweepScanResponse1) {
            this.SweepScanResponse1 = SweepScanResponse1;
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    public class InterleavedScan : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string singleSpectrumMeasurementTimeField;
        
        private string scanResolutionField;
        
        private uint scansPerSpectrumField;
        
        private string delayBetweenCoAddsField;
        
        public InterleavedScan() {
            this.scanResolutionField = "10";
            this.scansPerSpectrumField = ((uint)(1));
            this.delayBetweenCoAddsField = "PT0S";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0, DataType="duration")]
        public string SingleSpectrumMeasurementTime {
            get {
                return this.singleSpectrumMeasurementTimeField;
            }
            set {
                this.singleSpectrumMeasurementTimeField = value;
                this.RaisePropertyChanged("SingleSpectrumMeasurementTime");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("10")]
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ScanResolution {
            get {
                return this.scanResolutionField;
            }
            set {
                this.scanResolutionField = value;
                this.RaisePropertyChanged("ScanResolution");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=3, DataType="duration")]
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
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class InterleavedScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2016_05.InterleavedScan InterleavedScan;
        
        public InterleavedScanRequest() {
        }
        
        public InterleavedScanRequest(PRIVATE_.SELDERO_v2016_05.InterleavedScan InterleavedScan) {
            this.InterleavedScan = InterleavedScan;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class InterleavedScanResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InterleavedScanResponse", Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", Namespace="http://www.laser-vendor.example/Schemas/2015-05/SELDERO-Common/", IsNullable=false)]
        public PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement[] InterleavedScanResponse1;
        
        public InterleavedScanResponse() {
        }
        
        public InterleavedScanResponse(PRIVATE_.SELDERO_v2016_05.SpectrumTypeMeasurement[] InterleavedScanResponse1) {
            this.InterleavedScanResponse1 = InterleavedScanResponse1;
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    public class StepTune : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double startField;
        
        private double endField;
        
        private double deltaField;
        
        private StepTransitionControlModeType stepControlModeField;
        
        private string dwellTimeField;
        
        private LaserOnOffTransitionType duringTransitionField;
        
        public StepTune() {
            this.stepControlModeField = StepTransitionControlModeType.Internal;
            this.dwellTimeField = "PT0S";
            this.duringTransitionField = LaserOnOffTransitionType.LaserOn;
        }
        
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
        
        [System.ComponentModel.DefaultValueAttribute(StepTransitionControlModeType.Internal)]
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
        
        [System.ComponentModel.DefaultValueAttribute("PT0S")]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        public string dwellTime {
            get {
                return this.dwellTimeField;
            }
            set {
                this.dwellTimeField = value;
                this.RaisePropertyChanged("dwellTime");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(LaserOnOffTransitionType.LaserOn)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LaserOnOffTransitionType duringTransition {
            get {
                return this.duringTransitionField;
            }
            set {
                this.duringTransitionField = value;
                this.RaisePropertyChanged("duringTransition");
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
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class StepTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2016_05.StepTune StepTune;
        
        public StepTuneRequest() {
        }
        
        public StepTuneRequest(PRIVATE_.SELDERO_v2016_05.StepTune StepTune) {
            this.StepTune = StepTune;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class StepTuneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StepTuneResponse", Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", IsNullable=false)]
        public PRIVATE_.SELDERO_v2016_05.LaserMoveResultsItemDetailType[] StepTuneResponse1;
        
        public StepTuneResponse() {
        }
        
        public StepTuneResponse(PRIVATE_.SELDERO_v2016_05.LaserMoveResultsItemDetailType[] StepTuneResponse1) {
            this.StepTuneResponse1 = StepTuneResponse1;
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    public class MoveTune : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double[] waveNumberField;
        
        private LaserOnOffTransitionType duringTransitionField;
        
        public MoveTune() {
            this.duringTransitionField = LaserOnOffTransitionType.LaserOn;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("WaveNumber", Order=0)]
        public double[] WaveNumber {
            get {
                return this.waveNumberField;
            }
            set {
                this.waveNumberField = value;
                this.RaisePropertyChanged("WaveNumber");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(LaserOnOffTransitionType.LaserOn)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LaserOnOffTransitionType duringTransition {
            get {
                return this.duringTransitionField;
            }
            set {
                this.duringTransitionField = value;
                this.RaisePropertyChanged("duringTransition");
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
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class MoveTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2016_05.MoveTune MoveTune;
        
        public MoveTuneRequest() {
        }
        
        public MoveTuneRequest(PRIVATE_.SELDERO_v2016_05.MoveTune MoveTune) {
            this.MoveTune = MoveTune;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class MoveTuneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MoveTuneResponse", Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", IsNullable=false)]
        public PRIVATE_.SELDERO_v2016_05.LaserMoveResultsItemDetailType[] MoveTuneResponse1;
        
        public MoveTuneResponse() {
        }
        
        public MoveTuneResponse(PRIVATE_.SELDERO_v2016_05.LaserMoveResultsItemDetailType[] MoveTuneResponse1) {
            this.MoveTuneResponse1 = MoveTuneResponse1;
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    public class SweepTune : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double startField;
        
        private double endField;
        
        private double sweepRateField;
        
        private uint repeatCountField;
        
        private string interRepeatDelayField;
        
        public SweepTune() {
            this.repeatCountField = ((uint)(1));
            this.interRepeatDelayField = "PT0S";
        }
        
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
        
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint repeatCount {
            get {
                return this.repeatCountField;
            }
            set {
                this.repeatCountField = value;
                this.RaisePropertyChanged("repeatCount");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("PT0S")]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        public string interRepeatDelay {
            get {
                return this.interRepeatDelayField;
            }
            set {
                this.interRepeatDelayField = value;
                this.RaisePropertyChanged("interRepeatDelay");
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

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    public class SweepTuneResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class SweepTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2016_05.SweepTune SweepTune;
        
        public SweepTuneRequest() {
        }
        
        public SweepTuneRequest(PRIVATE_.SELDERO_v2016_05.SweepTune SweepTune) {
            this.SweepTune = SweepTune;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class SweepTuneResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2016_05.SweepTuneResponse SweepTuneResponse;
        
        public SweepTuneResponse1() {
        }
        
        public SweepTuneResponse1(PRIVATE_.SELDERO_v2016_05.SweepTuneResponse SweepTuneResponse) {
            this.SweepTuneResponse = SweepTuneResponse;
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    public class DelayResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class DelayRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration")]
        public string Delay;
        
        public DelayRequest() {
        }
        
        public DelayRequest(string Delay) {
            this.Delay = Delay;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class DelayResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2016_05.DelayResponse DelayResponse;
        
        public DelayResponse1() {
        }
        
        public DelayResponse1(PRIVATE_.SELDERO_v2016_05.DelayResponse DelayResponse) {
            this.DelayResponse = DelayResponse;
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.laser-vendor.example/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    public class ExternallyControlledTune : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class ExternallyControlledTuneResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
