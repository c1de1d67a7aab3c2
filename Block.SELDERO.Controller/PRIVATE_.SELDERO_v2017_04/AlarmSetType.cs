namespace PRIVATE_.SELDERO_v2017_04 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
}
