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
    internal class GetTECPowerConsumptionRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PRIVATE_.IXROTOR_15_v2014_04.GetTECPowerConsumption GetTECPowerConsumption;
        
        public GetTECPowerConsumptionRequest() {
        }
        
        public GetTECPowerConsumptionRequest(PRIVATE_.IXROTOR_15_v2014_04.GetTECPowerConsumption GetTECPowerConsumption) {
            this.GetTECPowerConsumption = GetTECPowerConsumption;
        }
    }
}
