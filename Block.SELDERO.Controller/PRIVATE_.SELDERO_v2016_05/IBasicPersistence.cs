namespace PRIVATE_.SELDERO_v2016_05 {
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/", ConfigurationName="SELDERO_v2016_05.IBasicPersistence")]
    internal interface IBasicPersistence {
        
        [System.ServiceModel.OperationContractAttribute(Action="PersistenceClear", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PRIVATE_.SELDERO_v2016_05.PersistenceClearResponse1 PersistenceClear(PRIVATE_.SELDERO_v2016_05.PersistenceClearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="PersistenceGet", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PRIVATE_.SELDERO_v2016_05.PersistenceGetResponse PersistenceGet(PRIVATE_.SELDERO_v2016_05.PersistenceGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="PersistencePut", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PRIVATE_.SELDERO_v2016_05.PersistencePutResponse1 PersistencePut(PRIVATE_.SELDERO_v2016_05.PersistencePutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="PersistenceList", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PRIVATE_.SELDERO_v2016_05.PersistenceListResponse1 PersistenceList(PRIVATE_.SELDERO_v2016_05.PersistenceListRequest request);
    }
}
