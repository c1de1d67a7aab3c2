// Data types of the SELDERO v2016_05 protocol, in the form svcutil gives them (the generated file was lost).
namespace PRIVATE_.SELDERO_v2016_05 {
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class ClearAlarms : System.ComponentModel.INotifyPropertyChanged {
        
        private object itemField;
        
        [XmlElementAttribute("All", typeof(ClearAlarmsAll), Order=0)]
        [XmlElementAttribute("Alarms", typeof(AlarmSetType), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value is System.Collections.Generic.List<AlarmType> alarms ? new AlarmSetType { Alarm = alarms.ToArray() } : value; // the Proxy hands the chosen alarms as a list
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class ClearAlarmsAll : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class ClearAlarmsResponse : AlarmSetType
    {
        private AlarmType[] remainingAlarmsField;
        
        [XmlArrayItemAttribute("Alarm", IsNullable=false)]
        [XmlArrayAttribute(Order=0)]
        public AlarmType[] RemainingAlarms {
            get {
                return this.remainingAlarmsField;
            }
            set {
                this.remainingAlarmsField = value;
                this.RaisePropertyChanged("RemainingAlarms");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class GetAlarms : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class GetBatteryStatus : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class GetCurrentOperationStatus : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public partial class GetCurrentOperationStatusResponse : System.ComponentModel.INotifyPropertyChanged {
        
        private string textSummaryField;
        
        private GetCurrentOperationStatusResponseMajorOperation majorOperationField;
        
        private bool laserFiringField;
        
        [XmlElementAttribute(Order=0)]
        public string TextSummary {
            get {
                return this.textSummaryField;
            }
            set {
                this.textSummaryField = value;
                this.RaisePropertyChanged("TextSummary");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public GetCurrentOperationStatusResponseMajorOperation MajorOperation {
            get {
                return this.majorOperationField;
            }
            set {
                this.majorOperationField = value;
                this.RaisePropertyChanged("MajorOperation");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public bool LaserFiring {
            get {
                return this.laserFiringField;
            }
            set {
                this.laserFiringField = value;
                this.RaisePropertyChanged("LaserFiring");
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
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class GetCurrentOperationStatusResponseMajorOperation : System.ComponentModel.INotifyPropertyChanged {
        
        private object itemField;
        
        [XmlElementAttribute("InitializingHardware", typeof(GetCurrentOperationStatusResponseMajorOperationInitializingHardware), Order=0)]
        [XmlElementAttribute("SweepTune", typeof(GetCurrentOperationStatusResponseMajorOperationSweepTune), Order=0)]
        [XmlElementAttribute("Delay", typeof(GetCurrentOperationStatusResponseMajorOperationDelay), Order=0)]
        [XmlElementAttribute("UpdatingFactorySettings", typeof(GetCurrentOperationStatusResponseMajorOperationUpdatingFactorySettings), Order=0)]
        [XmlElementAttribute("StepTune", typeof(GetCurrentOperationStatusResponseMajorOperationStepTune), Order=0)]
        [XmlElementAttribute("UpdatingUserSettings", typeof(GetCurrentOperationStatusResponseMajorOperationUpdatingUserSettings), Order=0)]
        [XmlElementAttribute("SweepScan", typeof(GetCurrentOperationStatusResponseMajorOperationSweepScan), Order=0)]
        [XmlElementAttribute("StepScan", typeof(GetCurrentOperationStatusResponseMajorOperationStepScan), Order=0)]
        [XmlElementAttribute("MoveTune", typeof(GetCurrentOperationStatusResponseMajorOperationMoveTune), Order=0)]
        [XmlElementAttribute("MonitorScan", typeof(GetCurrentOperationStatusResponseMajorOperationMonitorScan), Order=0)]
        [XmlElementAttribute("InterleavedScan", typeof(GetCurrentOperationStatusResponseMajorOperationInterleavedScan), Order=0)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public partial class GetCurrentOperationStatusResponseMajorOperationDelay : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class GetCurrentOperationStatusResponseMajorOperationInitializingHardware : System.ComponentModel.INotifyPropertyChanged {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class GetDeviceName : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetNetworkConfiguration : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class GetPowerState : System.ComponentModel.INotifyPropertyChanged {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Lock : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string pINField;
        
        private string reasonField;
        
        private string autoUnlockAfterField;
        
        private string autoUnlockAfterIdleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PIN {
            get {
                return this.pINField;
            }
            set {
                this.pINField = value;
                this.RaisePropertyChanged("PIN");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
                this.RaisePropertyChanged("Reason");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=2)]
        public string AutoUnlockAfter {
            get {
                return this.autoUnlockAfterField;
            }
            set {
                this.autoUnlockAfterField = value;
                this.RaisePropertyChanged("AutoUnlockAfter");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=3)]
        public string AutoUnlockAfterIdle {
            get {
                return this.autoUnlockAfterIdleField;
            }
            set {
                this.autoUnlockAfterIdleField = value;
                this.RaisePropertyChanged("AutoUnlockAfterIdle");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LockResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string lockerKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LockerKey {
            get {
                return this.lockerKeyField;
            }
            set {
                this.lockerKeyField = value;
                this.RaisePropertyChanged("LockerKey");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ScanPersistenceGetScanDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private VolumeIDType volumeField;
        
        private string folderField;
        
        private uint[] scanIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VolumeIDType Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
                this.RaisePropertyChanged("Volume");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Folder {
            get {
                return this.folderField;
            }
            set {
                this.folderField = value;
                this.RaisePropertyChanged("Folder");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ScanID", Order=2)]
        public uint[] ScanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
                this.RaisePropertyChanged("ScanID");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ScanPersistenceSubset : object, System.ComponentModel.INotifyPropertyChanged {
        
        private VolumeIDType volumeField;
        
        private string folderField;
        
        private uint lowerBound_ScanIDField;

        private bool lowerBound_ScanIDFieldSpecified;
        
        private uint upperBound_ScanIDField;

        private bool upperBound_ScanIDFieldSpecified;
        
        private System.DateTime lowerBound_DateTimeField;

        private bool lowerBound_DateTimeFieldSpecified;
        
        private System.DateTime upperBound_DateTimeField;

        private bool upperBound_DateTimeFieldSpecified;
        
        private ScanKindType onlyScanKindField;

        private bool onlyScanKindFieldSpecified;
        
        private uint maxPointsField;

        private bool maxPointsFieldSpecified;
        
        private ScanPersistenceSubsetPreferWhichPoints preferWhichPointsField;

        private bool preferWhichPointsFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VolumeIDType Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
                this.RaisePropertyChanged("Volume");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Folder {
            get {
                return this.folderField;
            }
            set {
                this.folderField = value;
                this.RaisePropertyChanged("Folder");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint LowerBound_ScanID {
            get {
                return this.lowerBound_ScanIDField;
            }
            set {
                this.lowerBound_ScanIDField = value;
                this.RaisePropertyChanged("LowerBound_ScanID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowerBound_ScanIDSpecified {
            get {
                return this.lowerBound_ScanIDFieldSpecified;
            }
            set {
                this.lowerBound_ScanIDFieldSpecified = value;
                this.RaisePropertyChanged("LowerBound_ScanIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public uint UpperBound_ScanID {
            get {
                return this.upperBound_ScanIDField;
            }
            set {
                this.upperBound_ScanIDField = value;
                this.RaisePropertyChanged("UpperBound_ScanID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpperBound_ScanIDSpecified {
            get {
                return this.upperBound_ScanIDFieldSpecified;
            }
            set {
                this.upperBound_ScanIDFieldSpecified = value;
                this.RaisePropertyChanged("UpperBound_ScanIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime LowerBound_DateTime {
            get {
                return this.lowerBound_DateTimeField;
            }
            set {
                this.lowerBound_DateTimeField = value;
                this.RaisePropertyChanged("LowerBound_DateTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowerBound_DateTimeSpecified {
            get {
                return this.lowerBound_DateTimeFieldSpecified;
            }
            set {
                this.lowerBound_DateTimeFieldSpecified = value;
                this.RaisePropertyChanged("LowerBound_DateTimeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime UpperBound_DateTime {
            get {
                return this.upperBound_DateTimeField;
            }
            set {
                this.upperBound_DateTimeField = value;
                this.RaisePropertyChanged("UpperBound_DateTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpperBound_DateTimeSpecified {
            get {
                return this.upperBound_DateTimeFieldSpecified;
            }
            set {
                this.upperBound_DateTimeFieldSpecified = value;
                this.RaisePropertyChanged("UpperBound_DateTimeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ScanKindType OnlyScanKind {
            get {
                return this.onlyScanKindField;
            }
            set {
                this.onlyScanKindField = value;
                this.RaisePropertyChanged("OnlyScanKind");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OnlyScanKindSpecified {
            get {
                return this.onlyScanKindFieldSpecified;
            }
            set {
                this.onlyScanKindFieldSpecified = value;
                this.RaisePropertyChanged("OnlyScanKindSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public uint MaxPoints {
            get {
                return this.maxPointsField;
            }
            set {
                this.maxPointsField = value;
                this.RaisePropertyChanged("MaxPoints");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxPointsSpecified {
            get {
                return this.maxPointsFieldSpecified;
            }
            set {
                this.maxPointsFieldSpecified = value;
                this.RaisePropertyChanged("MaxPointsSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public ScanPersistenceSubsetPreferWhichPoints PreferWhichPoints {
            get {
                return this.preferWhichPointsField;
            }
            set {
                this.preferWhichPointsField = value;
                this.RaisePropertyChanged("PreferWhichPoints");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreferWhichPointsSpecified {
            get {
                return this.preferWhichPointsFieldSpecified;
            }
            set {
                this.preferWhichPointsFieldSpecified = value;
                this.RaisePropertyChanged("PreferWhichPointsSpecified");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ScanPersistenceUpdate : object, System.ComponentModel.INotifyPropertyChanged {
        
        private VolumeIDType volumeField;
        
        private string folderField;
        
        private uint scanIDField;
        
        private PersistenceScanAuxDataTypeKeyValuePair[] auxDataField;
        
        private string scanLabelField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VolumeIDType Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
                this.RaisePropertyChanged("Volume");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Folder {
            get {
                return this.folderField;
            }
            set {
                this.folderField = value;
                this.RaisePropertyChanged("Folder");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint ScanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
                this.RaisePropertyChanged("ScanID");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("KeyValuePair", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public PersistenceScanAuxDataTypeKeyValuePair[] AuxData {
            get {
                return this.auxDataField;
            }
            set {
                this.auxDataField = value;
                this.RaisePropertyChanged("AuxData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ScanLabel {
            get {
                return this.scanLabelField;
            }
            set {
                this.scanLabelField = value;
                this.RaisePropertyChanged("ScanLabel");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ScanPersistenceUpdateResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SetDeviceNameResponse : System.ComponentModel.INotifyPropertyChanged {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetNetworkConfigurationResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SetPowerStateResponse : System.ComponentModel.INotifyPropertyChanged {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UnLock : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string pINField;
        
        private string lockerKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PIN {
            get {
                return this.pINField;
            }
            set {
                this.pINField = value;
                this.RaisePropertyChanged("PIN");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string LockerKey {
            get {
                return this.lockerKeyField;
            }
            set {
                this.lockerKeyField = value;
                this.RaisePropertyChanged("LockerKey");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UnLockResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
}
