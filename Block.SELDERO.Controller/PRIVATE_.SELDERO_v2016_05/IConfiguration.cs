namespace PRIVATE_.SELDERO_v2016_05 {
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/", ConfigurationName="SELDERO_v2016_05.IConfiguration")]
    internal interface IConfiguration {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFactorySettings", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PRIVATE_.SELDERO_v2016_05.GetFactorySettingsResponse GetFactorySettings(PRIVATE_.SELDERO_v2016_05.GetFactorySettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetUserSettings", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PRIVATE_.SELDERO_v2016_05.GetUserSettingsResponse GetUserSettings(PRIVATE_.SELDERO_v2016_05.GetUserSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetUserSettings", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PRIVATE_.SELDERO_v2016_05.SetUserSettingsResponse1 SetUserSettings(PRIVATE_.SELDERO_v2016_05.SetUserSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ResetToFactoryDefaults", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PRIVATE_.SELDERO_v2016_05.ResetToFactoryDefaultsResponse1 ResetToFactoryDefaults(PRIVATE_.SELDERO_v2016_05.ResetToFactoryDefaultsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetVersionDetails", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PRIVATE_.SELDERO_v2016_05.GetVersionDetailsResponse1 GetVersionDetails(PRIVATE_.SELDERO_v2016_05.GetVersionDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAppConfigurations", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PRIVATE_.SELDERO_v2016_05.GetAppConfigurationsResponse GetAppConfigurations(PRIVATE_.SELDERO_v2016_05.GetAppConfigurationsRequest request);
    }
}
