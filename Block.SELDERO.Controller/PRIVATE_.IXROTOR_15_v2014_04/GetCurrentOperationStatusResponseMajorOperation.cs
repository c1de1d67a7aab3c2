namespace PRIVATE_.IXROTOR_15_v2014_04
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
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
}
