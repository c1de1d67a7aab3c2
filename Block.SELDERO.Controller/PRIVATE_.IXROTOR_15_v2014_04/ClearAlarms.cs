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
}
