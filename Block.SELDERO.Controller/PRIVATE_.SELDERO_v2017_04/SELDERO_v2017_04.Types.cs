// Data types of the SELDERO v2017_04 protocol, in the form svcutil gives them (the generated file was lost).
namespace PRIVATE_.SELDERO_v2017_04 {
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
        
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public class ACUPokeResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO-App/")]
    public class AppConfigurationType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private AppConfigurationTypeLocalService localServiceField;
        
        private string installationRootField;
        
        private string hTMLRootField;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private AppConfigurationTypeFeature[] featuresField;
        
        private string appShortNameField;
        
        private string appDisplayNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AppConfigurationTypeLocalService LocalService {
            get {
                return this.localServiceField;
            }
            set {
                this.localServiceField = value;
                this.RaisePropertyChanged("LocalService");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string InstallationRoot {
            get {
                return this.installationRootField;
            }
            set {
                this.installationRootField = value;
                this.RaisePropertyChanged("InstallationRoot");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string HTMLRoot {
            get {
                return this.hTMLRootField;
            }
            set {
                this.hTMLRootField = value;
                this.RaisePropertyChanged("HTMLRoot");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
                this.RaisePropertyChanged("Enabled");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Feature", IsNullable=false)]
        public AppConfigurationTypeFeature[] Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
                this.RaisePropertyChanged("Features");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="NCName", Order=5)]
        public string AppShortName {
            get {
                return this.appShortNameField;
            }
            set {
                this.appShortNameField = value;
                this.RaisePropertyChanged("AppShortName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string AppDisplayName {
            get {
                return this.appDisplayNameField;
            }
            set {
                this.appDisplayNameField = value;
                this.RaisePropertyChanged("AppDisplayName");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public class GetCurrentOperationStatusResponseMajorOperationInitializingHardware : System.ComponentModel.INotifyPropertyChanged {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public class SetDeviceDescriptionResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public class SetDeviceNameResponse : System.ComponentModel.INotifyPropertyChanged {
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public class SetFactorySettingsResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public class UpdateAppConfiguration : object, System.ComponentModel.INotifyPropertyChanged {
        
        private AppConfigurationType appField;
        
        private byte[] tarFileField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AppConfigurationType App {
            get {
                return this.appField;
            }
            set {
                this.appField = value;
                this.RaisePropertyChanged("App");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
        public byte[] TarFile {
            get {
                return this.tarFileField;
            }
            set {
                this.tarFileField = value;
                this.RaisePropertyChanged("TarFile");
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public class UpdateAppConfigurationResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class UserSetttingsType : object, System.ComponentModel.INotifyPropertyChanged {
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
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Tuner", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public UserSetttingsTypeTuner[] LaserTemperature {
            get {
                return this.laserTemperatureField;
            }
            set {
                this.laserTemperatureField = value;
                this.RaisePropertyChanged("LaserTemperature");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Tuner", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public UserSetttingsTypeTuner1[] LaserPumpingVoltage {
            get {
                return this.laserPumpingVoltageField;
            }
            set {
                this.laserPumpingVoltageField = value;
                this.RaisePropertyChanged("LaserPumpingVoltage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2, DataType="duration")]
        public string PulseDuration {
            get {
                return this.pulseDurationField;
            }
            set {
                this.pulseDurationField = value;
                this.RaisePropertyChanged("PulseDuration");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3, DataType="duration")]
        public string PulsePeriod {
            get {
                return this.pulsePeriodField;
            }
            set {
                this.pulsePeriodField = value;
                this.RaisePropertyChanged("PulsePeriod");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7, DataType="duration")]
        public string TRIG_OUTDelayTime {
            get {
                return this.tRIG_OUTDelayTimeField;
            }
            set {
                this.tRIG_OUTDelayTimeField = value;
                this.RaisePropertyChanged("TRIG_OUTDelayTime");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11, DataType="duration")]
        public string SampleDelay {
            get {
                return this.sampleDelayField;
            }
            set {
                this.sampleDelayField = value;
                this.RaisePropertyChanged("SampleDelay");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12, DataType="duration")]
        public string SampleWidth {
            get {
                return this.sampleWidthField;
            }
            set {
                this.sampleWidthField = value;
                this.RaisePropertyChanged("SampleWidth");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15, DataType="duration")]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class UserSetttingsTypeIdleAutoPowerStateChanges : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string offField;
        
        private string hibernateField;
        
        private string sleepField;
        
        private string laserNotReadyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0, DataType="duration")]
        public string Off {
            get {
                return this.offField;
            }
            set {
                this.offField = value;
                this.RaisePropertyChanged("Off");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1, DataType="duration")]
        public string Hibernate {
            get {
                return this.hibernateField;
            }
            set {
                this.hibernateField = value;
                this.RaisePropertyChanged("Hibernate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2, DataType="duration")]
        public string Sleep {
            get {
                return this.sleepField;
            }
            set {
                this.sleepField = value;
                this.RaisePropertyChanged("Sleep");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3, DataType="duration")]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class UserSetttingsTypeTuner : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint tunerField;
        
        private double valueField;
        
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class UserSetttingsTypeTuner1 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object itemField;
        
        private uint tunerField;
        
        /// <remarks/>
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class UserSetttingsTypeTunerFixed : object, System.ComponentModel.INotifyPropertyChanged {
        private double voltageField;
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class UserSetttingsTypeTunerVariable : object, System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
}
