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
    internal class GetTECPowerConsumptionResponse {
        
        [MessageBodyMemberAttribute(Name="GetTECPowerConsumptionResponse", Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.TECPowerConsumptionStatsType GetTECPowerConsumptionResponse1;
        
        public GetTECPowerConsumptionResponse() {
        }
        
        public GetTECPowerConsumptionResponse(PRIVATE_.IXROTOR_15_v2014_04.TECPowerConsumptionStatsType GetTECPowerConsumptionResponse1) {
            this.GetTECPowerConsumptionResponse1 = GetTECPowerConsumptionResponse1;
        }
    }
}
