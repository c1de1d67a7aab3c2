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
}
