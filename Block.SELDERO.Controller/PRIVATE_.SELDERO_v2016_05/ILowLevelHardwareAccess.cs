namespace PRIVATE_.SELDERO_v2016_05
{
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/", ConfigurationName="SELDERO_v2016_05.ILowLevelHardwareAccess")]
    internal interface ILowLevelHardwareAccess {
        
        // CODEGEN: Generating message contract since the operation ACUPeek is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ACUPeek", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ACUPeekResponse ACUPeek(ACUPeekRequest request);
        
        // CODEGEN: Generating message contract since the operation ACUPoke is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ACUPoke", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ACUPokeResponse1 ACUPoke(ACUPokeRequest request);
        
        // CODEGEN: Generating message contract since the operation CCUPeek is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="CCUPeek", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CCUPeekResponse CCUPeek(CCUPeekRequest request);
        
        // CODEGEN: Generating message contract since the operation CCUPoke is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="CCUPoke", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CCUPokeResponse1 CCUPoke(CCUPokeRequest request);
        
        // CODEGEN: Generating message contract since the operation BackDoor is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="BackDoor", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BackDoorResponse BackDoor(BackDoorRequest request);
    }
}
