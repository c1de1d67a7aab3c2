namespace PRIVATE_.IXROTOR_15_v2014_04
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class GetAlarmsResponse {
        
        [XmlArrayItemAttribute("Alarm", IsNullable=false)]
        [MessageBodyMemberAttribute(Name="GetAlarmsResponse", Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.AlarmType[] GetAlarmsResponse1;
        
        public GetAlarmsResponse() {
        }
        
        public GetAlarmsResponse(PRIVATE_.IXROTOR_15_v2014_04.AlarmType[] GetAlarmsResponse1) {
            this.GetAlarmsResponse1 = GetAlarmsResponse1;
        }
    }
}
