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
}
