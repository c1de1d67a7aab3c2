// Data types of the SELDERO v2015_05 protocol, in the form svcutil gives them (the generated file was lost).
namespace PRIVATE_.SELDERO_v2015_05 {
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public class GetDeviceName : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PersistentScanDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint scanIDField;
        
        private System.DateTime scanStartField;
        
        private System.DateTime scanEndField;
        
        private string scanLabelField;
        
        private ScanKindType scanKindField;
        
        private bool scanKindFieldSpecified;
        
        private SpectrumTypeMeasurement[] rawSpectrumField;
        
        private SpectrumTypeMeasurement[] processedSpectrumField;
        
        private PersistenceScanAuxDataTypeKeyValuePair[] auxDataField;
        
        private uint backgroundIDField;
        
        private bool backgroundIDFieldSpecified;
        
        private uint referenceIDField;
        
        private bool referenceIDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint ScanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
                this.RaisePropertyChanged("ScanID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime ScanStart {
            get {
                return this.scanStartField;
            }
            set {
                this.scanStartField = value;
                this.RaisePropertyChanged("ScanStart");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ScanEnd {
            get {
                return this.scanEndField;
            }
            set {
                this.scanEndField = value;
                this.RaisePropertyChanged("ScanEnd");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ScanLabel {
            get {
                return this.scanLabelField;
            }
            set {
                this.scanLabelField = value;
                this.RaisePropertyChanged("ScanLabel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ScanKindType ScanKind {
            get {
                return this.scanKindField;
            }
            set {
                this.scanKindField = value;
                this.RaisePropertyChanged("ScanKind");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScanKindSpecified {
            get {
                return this.scanKindFieldSpecified;
            }
            set {
                this.scanKindFieldSpecified = value;
                this.RaisePropertyChanged("ScanKindSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO-Common/", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        public SpectrumTypeMeasurement[] RawSpectrum {
            get {
                return this.rawSpectrumField;
            }
            set {
                this.rawSpectrumField = value;
                this.RaisePropertyChanged("RawSpectrum");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO-Common/", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        public SpectrumTypeMeasurement[] ProcessedSpectrum {
            get {
                return this.processedSpectrumField;
            }
            set {
                this.processedSpectrumField = value;
                this.RaisePropertyChanged("ProcessedSpectrum");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("KeyValuePair", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        public PersistenceScanAuxDataTypeKeyValuePair[] AuxData {
            get {
                return this.auxDataField;
            }
            set {
                this.auxDataField = value;
                this.RaisePropertyChanged("AuxData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public uint BackgroundID {
            get {
                return this.backgroundIDField;
            }
            set {
                this.backgroundIDField = value;
                this.RaisePropertyChanged("BackgroundID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BackgroundIDSpecified {
            get {
                return this.backgroundIDFieldSpecified;
            }
            set {
                this.backgroundIDFieldSpecified = value;
                this.RaisePropertyChanged("BackgroundIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public uint ReferenceID {
            get {
                return this.referenceIDField;
            }
            set {
                this.referenceIDField = value;
                this.RaisePropertyChanged("ReferenceID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReferenceIDSpecified {
            get {
                return this.referenceIDFieldSpecified;
            }
            set {
                this.referenceIDFieldSpecified = value;
                this.RaisePropertyChanged("ReferenceIDSpecified");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public class SetPowerStateResponse : System.ComponentModel.INotifyPropertyChanged {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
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
