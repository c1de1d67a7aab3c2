namespace PRIVATE_.SELDERO_v2016_05
{
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/", ConfigurationName="SELDERO_v2016_05.IManufacturing")]
    internal interface IManufacturing {
        
        // CODEGEN: Generating message contract since the operation GetInstalledTuners is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetInstalledTuners", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetInstalledTunersResponse GetInstalledTuners(GetInstalledTunersRequest request);
        
        // CODEGEN: Generating message contract since the operation SetFactorySettings is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetFactorySettings", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetFactorySettingsResponse1 SetFactorySettings(SetFactorySettingsRequest request);
        
        // CODEGEN: Generating message contract since the operation SetDeviceDescription is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetDeviceDescription", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetDeviceDescriptionResponse1 SetDeviceDescription(SetDeviceDescriptionRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateAppConfiguration is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="UpdateAppConfiguration", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateAppConfigurationResponse1 UpdateAppConfiguration(UpdateAppConfigurationRequest request);
    }
}
