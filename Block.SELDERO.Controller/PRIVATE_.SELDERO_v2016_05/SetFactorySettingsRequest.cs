namespace PRIVATE_.SELDERO_v2016_05 {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class SetFactorySettingsRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/", Order=0)]
        public FactorySettingsType SetFactorySettings;
        
        public SetFactorySettingsRequest() {
        }
        
        public SetFactorySettingsRequest(FactorySettingsType SetFactorySettings) {
            this.SetFactorySettings = SetFactorySettings;
        }
    }
}
