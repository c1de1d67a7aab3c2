namespace PRIVATE_.SELDERO_v2017_04
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0"),System.SerializableAttribute(),System.Diagnostics.DebuggerStepThroughAttribute(),System.ComponentModel.DesignerCategoryAttribute("code"),System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(LaserOnOffTransitionType.LaserOn)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.Diagnostics.DebuggerStepThroughAttribute(), System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class MoveTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.MoveTune MoveTune;
        
        public MoveTuneRequest() {
        }

        public MoveTuneRequest(PRIVATE_.SELDERO_v2017_04.MoveTune MoveTune) {
            this.MoveTune = MoveTune;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0"),System.SerializableAttribute(),System.Diagnostics.DebuggerStepThroughAttribute(),System.ComponentModel.DesignerCategoryAttribute("code"),System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        public uint repeatCount {
            get {
                return this.repeatCountField;
            }
            set {
                this.repeatCountField = value;
                this.RaisePropertyChanged("repeatCount");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        [System.ComponentModel.DefaultValueAttribute("PT0S")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0"),System.SerializableAttribute(),System.Diagnostics.DebuggerStepThroughAttribute(),System.ComponentModel.DesignerCategoryAttribute("code"),System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    public class SweepTuneResponse : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.Diagnostics.DebuggerStepThroughAttribute(), System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SweepTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.SweepTune SweepTune;
        
        public SweepTuneRequest() {
        }
        
        public SweepTuneRequest(PRIVATE_.SELDERO_v2017_04.SweepTune SweepTune) {
            this.SweepTune = SweepTune;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.Diagnostics.DebuggerStepThroughAttribute(), System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SweepTuneResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.SweepTuneResponse SweepTuneResponse;
        
        public SweepTuneResponse1() {
        }
        
        public SweepTuneResponse1(PRIVATE_.SELDERO_v2017_04.SweepTuneResponse SweepTuneResponse) {
            this.SweepTuneResponse = SweepTuneResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0"),System.SerializableAttribute(),System.Diagnostics.DebuggerStepThroughAttribute(),System.ComponentModel.DesignerCategoryAttribute("code"),System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    public class DelayResponse : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0"),System.SerializableAttribute(),System.Diagnostics.DebuggerStepThroughAttribute(),System.ComponentModel.DesignerCategoryAttribute("code"),System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    public class ExternallyControlledTune : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0"),System.SerializableAttribute(),System.Diagnostics.DebuggerStepThroughAttribute(),System.ComponentModel.DesignerCategoryAttribute("code"),System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    public class ExternallyControlledTuneResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.Diagnostics.DebuggerStepThroughAttribute(), System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ExternallyControlledTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.ExternallyControlledTune ExternallyControlledTune;
        
        public ExternallyControlledTuneRequest() {
        }
        
        public ExternallyControlledTuneRequest(PRIVATE_.SELDERO_v2017_04.ExternallyControlledTune ExternallyControlledTune) {
            this.ExternallyControlledTune = ExternallyControlledTune;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.Diagnostics.DebuggerStepThroughAttribute(), System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ExternallyControlledTuneResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.ExternallyControlledTuneResponse ExternallyControlledTuneResponse;
        
        public ExternallyControlledTuneResponse1() {
        }
        
        public ExternallyControlledTuneResponse1(PRIVATE_.SELDERO_v2017_04.ExternallyControlledTuneResponse ExternallyControlledTuneResponse) {
            this.ExternallyControlledTuneResponse = ExternallyControlledTuneResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class LaserOperationClient : System.ServiceModel.ClientBase<PRIVATE_.SELDERO_v2017_04.ILaserOperation>, PRIVATE_.SELDERO_v2017_04.ILaserOperation {
        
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
        PRIVATE_.SELDERO_v2017_04.StopLasersResponse1 PRIVATE_.SELDERO_v2017_04.ILaserOperation.StopLasers(PRIVATE_.SELDERO_v2017_04.StopLasersRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.StopLasers(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.StopLasersResponse StopLasers(PRIVATE_.SELDERO_v2017_04.StopLasers StopLasers1) {
            PRIVATE_.SELDERO_v2017_04.StopLasersRequest inValue = new PRIVATE_.SELDERO_v2017_04.StopLasersRequest();
            inValue.StopLasers = StopLasers1;
            PRIVATE_.SELDERO_v2017_04.StopLasersResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).StopLasers(inValue);
            return retVal.StopLasersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ReadSensorsResponse1 PRIVATE_.SELDERO_v2017_04.ILaserOperation.ReadSensors(PRIVATE_.SELDERO_v2017_04.ReadSensorsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ReadSensors(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.ReadSensorsResponse ReadSensors(PRIVATE_.SELDERO_v2017_04.SensorRequestReadType ReadSensors1) {
            PRIVATE_.SELDERO_v2017_04.ReadSensorsRequest inValue = new PRIVATE_.SELDERO_v2017_04.ReadSensorsRequest();
            inValue.ReadSensors = ReadSensors1;
            PRIVATE_.SELDERO_v2017_04.ReadSensorsResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).ReadSensors(inValue);
            return retVal.ReadSensorsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.GetLaserPointerOnResponse PRIVATE_.SELDERO_v2017_04.ILaserOperation.GetLaserPointerOn(PRIVATE_.SELDERO_v2017_04.GetLaserPointerOnRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetLaserPointerOn(request));
        }
        
        public bool GetLaserPointerOn(PRIVATE_.SELDERO_v2017_04.GetLaserPointerOn GetLaserPointerOn1) {
            PRIVATE_.SELDERO_v2017_04.GetLaserPointerOnRequest inValue = new PRIVATE_.SELDERO_v2017_04.GetLaserPointerOnRequest();
            inValue.GetLaserPointerOn = GetLaserPointerOn1;
            PRIVATE_.SELDERO_v2017_04.GetLaserPointerOnResponse retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).GetLaserPointerOn(inValue);
            return retVal.GetLaserPointerOnResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.SetLaserPointerOnResponse1 PRIVATE_.SELDERO_v2017_04.ILaserOperation.SetLaserPointerOn(PRIVATE_.SELDERO_v2017_04.SetLaserPointerOnRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetLaserPointerOn(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.SetLaserPointerOnResponse SetLaserPointerOn(
                    bool SetLaserPointerOn1) {
            PRIVATE_.SELDERO_v2017_04.SetLaserPointerOnRequest inValue = new PRIVATE_.SELDERO_v2017_04.SetLaserPointerOnRequest();
            inValue.SetLaserPointerOn = SetLaserPointerOn1;
            PRIVATE_.SELDERO_v2017_04.SetLaserPointerOnResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).SetLaserPointerOn(inValue);
            return retVal.SetLaserPointerOnResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.GetToggleSwitchStateResponse PRIVATE_.SELDERO_v2017_04.ILaserOperation.GetToggleSwitchState(PRIVATE_.SELDERO_v2017_04.GetToggleSwitchStateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetToggleSwitchState(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.ToggleStateType GetToggleSwitchState(PRIVATE_.SELDERO_v2017_04.GetToggleSwitchState GetToggleSwitchState1) {
            PRIVATE_.SELDERO_v2017_04.GetToggleSwitchStateRequest inValue = new PRIVATE_.SELDERO_v2017_04.GetToggleSwitchStateRequest();
            inValue.GetToggleSwitchState = GetToggleSwitchState1;
            PRIVATE_.SELDERO_v2017_04.GetToggleSwitchStateResponse retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).GetToggleSwitchState(inValue);
            return retVal.GetToggleSwitchStateResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.SetToggleSwitchStateResponse1 PRIVATE_.SELDERO_v2017_04.ILaserOperation.SetToggleSwitchState(PRIVATE_.SELDERO_v2017_04.SetToggleSwitchStateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetToggleSwitchState(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.SetToggleSwitchStateResponse SetToggleSwitchState(PRIVATE_.SELDERO_v2017_04.SetToggleSwitchState SetToggleSwitchState1) {
            PRIVATE_.SELDERO_v2017_04.SetToggleSwitchStateRequest inValue = new PRIVATE_.SELDERO_v2017_04.SetToggleSwitchStateRequest();
            inValue.SetToggleSwitchState = SetToggleSwitchState1;
            PRIVATE_.SELDERO_v2017_04.SetToggleSwitchStateResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).SetToggleSwitchState(inValue);
            return retVal.SetToggleSwitchStateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.StepScanResponse PRIVATE_.SELDERO_v2017_04.ILaserOperation.StepScan(PRIVATE_.SELDERO_v2017_04.StepScanRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.StepScan(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.SpectrumTypeMeasurement[] StepScan(PRIVATE_.SELDERO_v2017_04.StepScan StepScan1) {
            PRIVATE_.SELDERO_v2017_04.StepScanRequest inValue = new PRIVATE_.SELDERO_v2017_04.StepScanRequest();
            inValue.StepScan = StepScan1;
            PRIVATE_.SELDERO_v2017_04.StepScanResponse retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).StepScan(inValue);
            return retVal.StepScanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.SweepScanResponse PRIVATE_.SELDERO_v2017_04.ILaserOperation.SweepScan(PRIVATE_.SELDERO_v2017_04.SweepScanRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SweepScan(request));
        }

        public PRIVATE_.SELDERO_v2017_04.SpectrumTypeMeasurement[] SweepScan(PRIVATE_.SELDERO_v2017_04.SweepScan SweepScan1) {
            PRIVATE_.SELDERO_v2017_04.SweepScanRequest inValue = new PRIVATE_.SELDERO_v2017_04.SweepScanRequest();
            inValue.SweepScan = SweepScan1;
            PRIVATE_.SELDERO_v2017_04.SweepScanResponse retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).SweepScan(inValue);
            return retVal.SweepScanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.InterleavedScanResponse PRIVATE_.SELDERO_v2017_04.ILaserOperation.InterleavedScan(PRIVATE_.SELDERO_v2017_04.InterleavedScanRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.InterleavedScan(request));
        }

        public PRIVATE_.SELDERO_v2017_04.SpectrumTypeMeasurement[] InterleavedScan(PRIVATE_.SELDERO_v2017_04.InterleavedScan InterleavedScan1) {
            PRIVATE_.SELDERO_v2017_04.InterleavedScanRequest inValue = new PRIVATE_.SELDERO_v2017_04.InterleavedScanRequest();
            inValue.InterleavedScan = InterleavedScan1;
            PRIVATE_.SELDERO_v2017_04.InterleavedScanResponse retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).InterleavedScan(inValue);
            return retVal.InterleavedScanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.StepTuneResponse PRIVATE_.SELDERO_v2017_04.ILaserOperation.StepTune(PRIVATE_.SELDERO_v2017_04.StepTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.StepTune(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.LaserMoveResultsItemDetailType[] StepTune(PRIVATE_.SELDERO_v2017_04.StepTune StepTune1) {
            PRIVATE_.SELDERO_v2017_04.StepTuneRequest inValue = new PRIVATE_.SELDERO_v2017_04.StepTuneRequest();
            inValue.StepTune = StepTune1;
            PRIVATE_.SELDERO_v2017_04.StepTuneResponse retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).StepTune(inValue);
            return retVal.StepTuneResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.MoveTuneResponse PRIVATE_.SELDERO_v2017_04.ILaserOperation.MoveTune(PRIVATE_.SELDERO_v2017_04.MoveTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.MoveTune(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.LaserMoveResultsItemDetailType[] MoveTune(PRIVATE_.SELDERO_v2017_04.MoveTune MoveTune1) {
            PRIVATE_.SELDERO_v2017_04.MoveTuneRequest inValue = new PRIVATE_.SELDERO_v2017_04.MoveTuneRequest();
            inValue.MoveTune = MoveTune1;
            PRIVATE_.SELDERO_v2017_04.MoveTuneResponse retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).MoveTune(inValue);
            return retVal.MoveTuneResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.SweepTuneResponse1 PRIVATE_.SELDERO_v2017_04.ILaserOperation.SweepTune(PRIVATE_.SELDERO_v2017_04.SweepTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SweepTune(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.SweepTuneResponse SweepTune(PRIVATE_.SELDERO_v2017_04.SweepTune SweepTune1) {
            PRIVATE_.SELDERO_v2017_04.SweepTuneRequest inValue = new PRIVATE_.SELDERO_v2017_04.SweepTuneRequest();
            inValue.SweepTune = SweepTune1;
            PRIVATE_.SELDERO_v2017_04.SweepTuneResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).SweepTune(inValue);
            return retVal.SweepTuneResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.DelayResponse1 PRIVATE_.SELDERO_v2017_04.ILaserOperation.Delay(PRIVATE_.SELDERO_v2017_04.DelayRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.Delay(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.DelayResponse Delay(string Delay1) {
            PRIVATE_.SELDERO_v2017_04.DelayRequest inValue = new PRIVATE_.SELDERO_v2017_04.DelayRequest();
            inValue.Delay = Delay1;
            PRIVATE_.SELDERO_v2017_04.DelayResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).Delay(inValue);
            return retVal.DelayResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ExternallyControlledTuneResponse1 PRIVATE_.SELDERO_v2017_04.ILaserOperation.ExternallyControlledTune(PRIVATE_.SELDERO_v2017_04.ExternallyControlledTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ExternallyControlledTune(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.ExternallyControlledTuneResponse ExternallyControlledTune(PRIVATE_.SELDERO_v2017_04.ExternallyControlledTune ExternallyControlledTune1) {
            PRIVATE_.SELDERO_v2017_04.ExternallyControlledTuneRequest inValue = new PRIVATE_.SELDERO_v2017_04.ExternallyControlledTuneRequest();
            inValue.ExternallyControlledTune = ExternallyControlledTune1;
            PRIVATE_.SELDERO_v2017_04.ExternallyControlledTuneResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.ILaserOperation)(this)).ExternallyControlledTune(inValue);
            return retVal.ExternallyControlledTuneResponse;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0"),System.SerializableAttribute(),System.Diagnostics.DebuggerStepThroughAttribute(),System.ComponentModel.DesignerCategoryAttribute("code"),System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    public class CaptureDeviceDiagnostics : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0"),System.SerializableAttribute(),System.Diagnostics.DebuggerStepThroughAttribute(),System.ComponentModel.DesignerCategoryAttribute("code"),System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    public class CaptureDeviceDiagnosticsResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CaptureDeviceDiagnosticsResponseBLOB bLOBField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CaptureDeviceDiagnosticsResponseBLOB BLOB {
            get {
                return this.bLOBField;
            }
            set {
                this.bLOBField = value;
                this.RaisePropertyChanged("BLOB");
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
    public class CaptureDeviceDiagnosticsResponseBLOB : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string internetMediaTypeField;
        
        private byte[] valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string internetMediaType {
            get {
                return this.internetMediaTypeField;
            }
            set {
                this.internetMediaTypeField = value;
                this.RaisePropertyChanged("internetMediaType");
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute(DataType="base64Binary")]
        public byte[] Value {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.Diagnostics.DebuggerStepThroughAttribute(), System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CaptureDeviceDiagnosticsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnostics CaptureDeviceDiagnostics;
        
        public CaptureDeviceDiagnosticsRequest() {
        }
        
        public CaptureDeviceDiagnosticsRequest(PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnostics CaptureDeviceDiagnostics) {
            this.CaptureDeviceDiagnostics = CaptureDeviceDiagnostics;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.Diagnostics.DebuggerStepThroughAttribute(), System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CaptureDeviceDiagnosticsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnosticsResponse CaptureDeviceDiagnosticsResponse;
        
        public CaptureDeviceDiagnosticsResponse1() {
        }
        
        public CaptureDeviceDiagnosticsResponse1(PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnosticsResponse CaptureDeviceDiagnosticsResponse) {
            this.CaptureDeviceDiagnosticsResponse = CaptureDeviceDiagnosticsResponse;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.Diagnostics.DebuggerStepThroughAttribute(), System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetDeviceDescriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.GetDeviceDescription GetDeviceDescription;
        
        public GetDeviceDescriptionRequest() {
        }
        
        public GetDeviceDescriptionRequest(PRIVATE_.SELDERO_v2017_04.GetDeviceDescription GetDeviceDescription) {
            this.GetDeviceDescription = GetDeviceDescription;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced), System.Diagnostics.DebuggerStepThroughAttribute(), System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetDeviceDescriptionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDeviceDescriptionResponse", Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.DeviceDescriptionType GetDeviceDescriptionResponse1;
        
        public GetDeviceDescriptionResponse() {
        }
        
        public GetDeviceDescriptionResponse(PRIVATE_.SELDERO_v2017_04.DeviceDescriptionType GetDeviceDescriptionResponse1) {
            this.GetDeviceDescriptionResponse1 = GetDeviceDescriptionResponse1;
        }
    }
}
