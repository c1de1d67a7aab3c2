namespace PRIVATE_.SELDERO_v2016_05 {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class SetDeviceDescriptionResponse1 {
        
        [MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/", Order=0)]
        public SetDeviceDescriptionResponse SetDeviceDescriptionResponse;
        
        public SetDeviceDescriptionResponse1() {
        }
        
        public SetDeviceDescriptionResponse1(SetDeviceDescriptionResponse SetDeviceDescriptionResponse) {
            this.SetDeviceDescriptionResponse = SetDeviceDescriptionResponse;
        }
    }
}
