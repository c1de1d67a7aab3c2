namespace PRIVATE_.IXROTOR_15_v2014_04 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class InterleavedScan : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double deltaResolutionField;
        
        private string singleSpectrumMeasurementTimeField;
        
        private uint spectrumResultCountField;

        private uint scansPerResultField;

        private string delayBetweenCoAddsField;

        private string delayBetweenSpectrumResultsField;
        
        public InterleavedScan() {
            this.spectrumResultCountField = ((uint)(1));
            this.scansPerResultField = ((uint)(1));
            this.delayBetweenCoAddsField = "PT0S";
            this.delayBetweenSpectrumResultsField = "PT0S";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double DeltaResolution {
            get {
                return this.deltaResolutionField;
            }
            set {
                this.deltaResolutionField = value;
                this.RaisePropertyChanged("DeltaResolution");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=1)]
        public string SingleSpectrumMeasurementTime {
            get {
                return this.singleSpectrumMeasurementTimeField;
            }
            set {
                this.singleSpectrumMeasurementTimeField = value;
                this.RaisePropertyChanged("SingleSpectrumMeasurementTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        public uint SpectrumResultCount {
            get {
                return this.spectrumResultCountField;
            }
            set {
                this.spectrumResultCountField = value;
                this.RaisePropertyChanged("SpectrumResultCount");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        public uint ScansPerResult {
            get {
                return this.scansPerResultField;
            }
            set {
                this.scansPerResultField = value;
                this.RaisePropertyChanged("ScansPerResult");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=4)]
        [System.ComponentModel.DefaultValueAttribute("PT0S")]
        public string DelayBetweenCoAdds {
            get {
                return this.delayBetweenCoAddsField;
            }
            set {
                this.delayBetweenCoAddsField = value;
                this.RaisePropertyChanged("DelayBetweenCoAdds");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=5)]
        [System.ComponentModel.DefaultValueAttribute("PT0S")]
        public string DelayBetweenSpectrumResults {
            get {
                return this.delayBetweenSpectrumResultsField;
            }
            set {
                this.delayBetweenSpectrumResultsField = value;
                this.RaisePropertyChanged("DelayBetweenSpectrumResults");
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
    internal class InterleavedScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.InterleavedScan InterleavedScan;
        
        public InterleavedScanRequest() {
        }
        
        public InterleavedScanRequest(PRIVATE_.IXROTOR_15_v2014_04.InterleavedScan InterleavedScan) {
            this.InterleavedScan = InterleavedScan;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class InterleavedScanResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", IsNullable=false, NestingLevel=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Spectrum", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InterleavedScanResponse", Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.SpectrumTypeMeasurement[][] InterleavedScanResponse1;
        
        public InterleavedScanResponse() {
        }
        
        public InterleavedScanResponse(PRIVATE_.IXROTOR_15_v2014_04.SpectrumTypeMeasurement[][] InterleavedScanResponse1) {
            this.InterleavedScanResponse1 = InterleavedScanResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class StepTune : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double startWaveNumberField;
        
        private double stopWaveNumberField;
        
        private double stepSizeField;
        
        private string dwellTimeField;
        
        private LaserTuneStepTypeMoveDuringTransition duringTransitionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startWaveNumber {
            get {
                return this.startWaveNumberField;
            }
            set {
                this.startWaveNumberField = value;
                this.RaisePropertyChanged("startWaveNumber");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stopWaveNumber {
            get {
                return this.stopWaveNumberField;
            }
            set {
                this.stopWaveNumberField = value;
                this.RaisePropertyChanged("stopWaveNumber");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stepSize {
            get {
                return this.stepSizeField;
            }
            set {
                this.stepSizeField = value;
                this.RaisePropertyChanged("stepSize");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LaserTuneStepTypeMoveDuringTransition duringTransition {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StepTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.StepTune StepTune;
        
        public StepTuneRequest() {
        }
        
        public StepTuneRequest(PRIVATE_.IXROTOR_15_v2014_04.StepTune StepTune) {
            this.StepTune = StepTune;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StepTuneResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StepTuneResponse", Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.LaserMoveResultsItemDetailType[] StepTuneResponse1;
        
        public StepTuneResponse() {
        }
        
        public StepTuneResponse(PRIVATE_.IXROTOR_15_v2014_04.LaserMoveResultsItemDetailType[] StepTuneResponse1) {
            this.StepTuneResponse1 = StepTuneResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class MoveTune : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double waveNumberField;
        
        private LaserTuneStepTypeMoveDuringTransition duringTransitionField;
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LaserTuneStepTypeMoveDuringTransition duringTransition {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class MoveTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.MoveTune MoveTune;
        
        public MoveTuneRequest() {
        }
        
        public MoveTuneRequest(PRIVATE_.IXROTOR_15_v2014_04.MoveTune MoveTune) {
            this.MoveTune = MoveTune;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class MoveTuneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MoveTuneResponse", Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.LaserMoveResultsItemDetailType MoveTuneResponse1;
        
        public MoveTuneResponse() {
        }
        
        public MoveTuneResponse(PRIVATE_.IXROTOR_15_v2014_04.LaserMoveResultsItemDetailType MoveTuneResponse1) {
            this.MoveTuneResponse1 = MoveTuneResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public partial class SweepTune : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double startWaveNumberField;
        
        private double stopWaveNumberField;
        
        private double sweepSpeedField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double startWaveNumber {
            get {
                return this.startWaveNumberField;
            }
            set {
                this.startWaveNumberField = value;
                this.RaisePropertyChanged("startWaveNumber");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stopWaveNumber {
            get {
                return this.stopWaveNumberField;
            }
            set {
                this.stopWaveNumberField = value;
                this.RaisePropertyChanged("stopWaveNumber");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sweepSpeed {
            get {
                return this.sweepSpeedField;
            }
            set {
                this.sweepSpeedField = value;
                this.RaisePropertyChanged("sweepSpeed");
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
    internal class SweepTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.SweepTune SweepTune;
        
        public SweepTuneRequest() {
        }
        
        public SweepTuneRequest(PRIVATE_.IXROTOR_15_v2014_04.SweepTune SweepTune) {
            this.SweepTune = SweepTune;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SweepTuneResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SweepTuneResponse", Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.LaserMoveResultsItemDetailType[] SweepTuneResponse1;
        
        public SweepTuneResponse() {
        }
        
        public SweepTuneResponse(PRIVATE_.IXROTOR_15_v2014_04.LaserMoveResultsItemDetailType[] SweepTuneResponse1) {
            this.SweepTuneResponse1 = SweepTuneResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class DelayResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    internal class DelayRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration")]
        public string Delay;
        
        public DelayRequest() {
        }
        
        public DelayRequest(string Delay) {
            this.Delay = Delay;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class DelayResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.DelayResponse DelayResponse;
        
        public DelayResponse1() {
        }
        
        public DelayResponse1(PRIVATE_.IXROTOR_15_v2014_04.DelayResponse DelayResponse) {
            this.DelayResponse = DelayResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class LaserOperationClient : System.ServiceModel.ClientBase<PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation>, PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation {
        
        public LaserOperationClient() {
        }
        
        public LaserOperationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LaserOperationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LaserOperationClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LaserOperationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.RunLasersResponse PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.RunLasers(PRIVATE_.IXROTOR_15_v2014_04.RunLasersRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.RunLasers(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.RunLasersResponseLaserOperationMeasurements[] RunLasers(PRIVATE_.IXROTOR_15_v2014_04.RunLasers RunLasers1) {
            PRIVATE_.IXROTOR_15_v2014_04.RunLasersRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.RunLasersRequest();
            inValue.RunLasers = RunLasers1;
            PRIVATE_.IXROTOR_15_v2014_04.RunLasersResponse retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).RunLasers(inValue);
            return retVal.RunLasersResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.StopLasersResponse1 PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.StopLasers(PRIVATE_.IXROTOR_15_v2014_04.StopLasersRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.StopLasers(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.StopLasersResponse StopLasers(PRIVATE_.IXROTOR_15_v2014_04.StopLasers StopLasers1) {
            PRIVATE_.IXROTOR_15_v2014_04.StopLasersRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.StopLasersRequest();
            inValue.StopLasers = StopLasers1;
            PRIVATE_.IXROTOR_15_v2014_04.StopLasersResponse1 retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).StopLasers(inValue);
            return retVal.StopLasersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.ReadSensorsResponse1 PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.ReadSensors(PRIVATE_.IXROTOR_15_v2014_04.ReadSensorsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ReadSensors(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.ReadSensorsResponse ReadSensors(PRIVATE_.IXROTOR_15_v2014_04.SensorRequestReadType ReadSensors1) {
            PRIVATE_.IXROTOR_15_v2014_04.ReadSensorsRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.ReadSensorsRequest();
            inValue.ReadSensors = ReadSensors1;
            PRIVATE_.IXROTOR_15_v2014_04.ReadSensorsResponse1 retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).ReadSensors(inValue);
            return retVal.ReadSensorsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.GetLaserPointerOnResponse PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.GetLaserPointerOn(PRIVATE_.IXROTOR_15_v2014_04.GetLaserPointerOnRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetLaserPointerOn(request));
        }
        
        public bool GetLaserPointerOn(PRIVATE_.IXROTOR_15_v2014_04.GetLaserPointerOn GetLaserPointerOn1) {
            PRIVATE_.IXROTOR_15_v2014_04.GetLaserPointerOnRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.GetLaserPointerOnRequest();
            inValue.GetLaserPointerOn = GetLaserPointerOn1;
            PRIVATE_.IXROTOR_15_v2014_04.GetLaserPointerOnResponse retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).GetLaserPointerOn(inValue);
            return retVal.GetLaserPointerOnResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.SetLaserPointerOnResponse1 PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.SetLaserPointerOn(PRIVATE_.IXROTOR_15_v2014_04.SetLaserPointerOnRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetLaserPointerOn(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.SetLaserPointerOnResponse SetLaserPointerOn(bool SetLaserPointerOn1) {
            PRIVATE_.IXROTOR_15_v2014_04.SetLaserPointerOnRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.SetLaserPointerOnRequest();
            inValue.SetLaserPointerOn = SetLaserPointerOn1;
            PRIVATE_.IXROTOR_15_v2014_04.SetLaserPointerOnResponse1 retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).SetLaserPointerOn(inValue);
            return retVal.SetLaserPointerOnResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.GetSolenoidResponse PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.GetSolenoid(PRIVATE_.IXROTOR_15_v2014_04.GetSolenoidRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetSolenoid(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.SolenoidStateType GetSolenoid(PRIVATE_.IXROTOR_15_v2014_04.GetSolenoid GetSolenoid1) {
            PRIVATE_.IXROTOR_15_v2014_04.GetSolenoidRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.GetSolenoidRequest();
            inValue.GetSolenoid = GetSolenoid1;
            PRIVATE_.IXROTOR_15_v2014_04.GetSolenoidResponse retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).GetSolenoid(inValue);
            return retVal.GetSolenoidResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.SetSolenoidResponse1 PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.SetSolenoid(PRIVATE_.IXROTOR_15_v2014_04.SetSolenoidRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetSolenoid(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.SetSolenoidResponse SetSolenoid(PRIVATE_.IXROTOR_15_v2014_04.SetSolenoid SetSolenoid1) {
            PRIVATE_.IXROTOR_15_v2014_04.SetSolenoidRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.SetSolenoidRequest();
            inValue.SetSolenoid = SetSolenoid1;
            PRIVATE_.IXROTOR_15_v2014_04.SetSolenoidResponse1 retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).SetSolenoid(inValue);
            return retVal.SetSolenoidResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.MonitorScanResponse PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.MonitorScan(PRIVATE_.IXROTOR_15_v2014_04.MonitorScanRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.MonitorScan(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.MonitorScanResponseIntensityOverTimeMap[] MonitorScan(PRIVATE_.IXROTOR_15_v2014_04.MonitorScan MonitorScan1) {
            PRIVATE_.IXROTOR_15_v2014_04.MonitorScanRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.MonitorScanRequest();
            inValue.MonitorScan = MonitorScan1;
            PRIVATE_.IXROTOR_15_v2014_04.MonitorScanResponse retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).MonitorScan(inValue);
            return retVal.MonitorScanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.StepScanResponse PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.StepScan(PRIVATE_.IXROTOR_15_v2014_04.StepScanRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.StepScan(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.SpectrumTypeMeasurement[][] StepScan(PRIVATE_.IXROTOR_15_v2014_04.StepScan StepScan1) {
            PRIVATE_.IXROTOR_15_v2014_04.StepScanRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.StepScanRequest();
            inValue.StepScan = StepScan1;
            PRIVATE_.IXROTOR_15_v2014_04.StepScanResponse retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).StepScan(inValue);
            return retVal.StepScanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.SweepScanResponse PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.SweepScan(PRIVATE_.IXROTOR_15_v2014_04.SweepScanRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SweepScan(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.SpectrumTypeMeasurement[][] SweepScan(PRIVATE_.IXROTOR_15_v2014_04.SweepScan SweepScan1) {
            PRIVATE_.IXROTOR_15_v2014_04.SweepScanRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.SweepScanRequest();
            inValue.SweepScan = SweepScan1;
            PRIVATE_.IXROTOR_15_v2014_04.SweepScanResponse retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).SweepScan(inValue);
            return retVal.SweepScanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.InterleavedScanResponse PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.InterleavedScan(PRIVATE_.IXROTOR_15_v2014_04.InterleavedScanRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.InterleavedScan(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.SpectrumTypeMeasurement[][] InterleavedScan(PRIVATE_.IXROTOR_15_v2014_04.InterleavedScan InterleavedScan1) {
            PRIVATE_.IXROTOR_15_v2014_04.InterleavedScanRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.InterleavedScanRequest();
            inValue.InterleavedScan = InterleavedScan1;
            PRIVATE_.IXROTOR_15_v2014_04.InterleavedScanResponse retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).InterleavedScan(inValue);
            return retVal.InterleavedScanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.StepTuneResponse PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.StepTune(PRIVATE_.IXROTOR_15_v2014_04.StepTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.StepTune(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.LaserMoveResultsItemDetailType[] StepTune(PRIVATE_.IXROTOR_15_v2014_04.StepTune StepTune1) {
            PRIVATE_.IXROTOR_15_v2014_04.StepTuneRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.StepTuneRequest();
            inValue.StepTune = StepTune1;
            PRIVATE_.IXROTOR_15_v2014_04.StepTuneResponse retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).StepTune(inValue);
            return retVal.StepTuneResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.MoveTuneResponse PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.MoveTune(PRIVATE_.IXROTOR_15_v2014_04.MoveTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.MoveTune(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.LaserMoveResultsItemDetailType MoveTune(PRIVATE_.IXROTOR_15_v2014_04.MoveTune MoveTune1) {
            PRIVATE_.IXROTOR_15_v2014_04.MoveTuneRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.MoveTuneRequest();
            inValue.MoveTune = MoveTune1;
            PRIVATE_.IXROTOR_15_v2014_04.MoveTuneResponse retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).MoveTune(inValue);
            return retVal.MoveTuneResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.SweepTuneResponse PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.SweepTune(PRIVATE_.IXROTOR_15_v2014_04.SweepTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SweepTune(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.LaserMoveResultsItemDetailType[] SweepTune(PRIVATE_.IXROTOR_15_v2014_04.SweepTune SweepTune1) {
            PRIVATE_.IXROTOR_15_v2014_04.SweepTuneRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.SweepTuneRequest();
            inValue.SweepTune = SweepTune1;
            PRIVATE_.IXROTOR_15_v2014_04.SweepTuneResponse retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).SweepTune(inValue);
            return retVal.SweepTuneResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.IXROTOR_15_v2014_04.DelayResponse1 PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation.Delay(PRIVATE_.IXROTOR_15_v2014_04.DelayRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.Delay(request));
        }
        
        public PRIVATE_.IXROTOR_15_v2014_04.DelayResponse Delay(string Delay1) {
            PRIVATE_.IXROTOR_15_v2014_04.DelayRequest inValue = new PRIVATE_.IXROTOR_15_v2014_04.DelayRequest();
            inValue.Delay = Delay1;
            PRIVATE_.IXROTOR_15_v2014_04.DelayResponse1 retVal = ((PRIVATE_.IXROTOR_15_v2014_04.ILaserOperation)(this)).Delay(inValue);
            return retVal.DelayResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class GetVersionDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    public class GetVersionDetailsResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private VersionInfoType versionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VersionInfoType Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
                this.RaisePropertyChanged("Version");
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
    internal class GetVersionDetailsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.GetVersionDetails GetVersionDetails;
        
        public GetVersionDetailsRequest() {
        }
        
        public GetVersionDetailsRequest(PRIVATE_.IXROTOR_15_v2014_04.GetVersionDetails GetVersionDetails) {
            this.GetVersionDetails = GetVersionDetails;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetVersionDetailsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.GetVersionDetailsResponse GetVersionDetailsResponse;
        
        public GetVersionDetailsResponse1() {
        }
        
        public GetVersionDetailsResponse1(PRIVATE_.IXROTOR_15_v2014_04.GetVersionDetailsResponse GetVersionDetailsResponse) {
            this.GetVersionDetailsResponse = GetVersionDetailsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public class GetDeviceName : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    internal class GetDeviceNameRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.GetDeviceName GetDeviceName;
        
        public GetDeviceNameRequest() {
        }
        
        public GetDeviceNameRequest(PRIVATE_.IXROTOR_15_v2014_04.GetDeviceName GetDeviceName) {
            this.GetDeviceName = GetDeviceName;
        }
    }
}
