namespace PRIVATE_.SELDERO_v2016_05
{
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/", ConfigurationName="SELDERO_v2016_05.IScanPersistence")]
    internal interface IScanPersistence {
        
        // CODEGEN: Generating message contract since the operation ScanPersistenceAdd is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceAdd", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceAddResponse1 ScanPersistenceAdd(ScanPersistenceAddRequest request);
        
        // CODEGEN: Generating message contract since the operation ScanPersistenceAdvance is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceAdvance", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceAdvanceResponse ScanPersistenceAdvance(ScanPersistenceAdvanceRequest request);
        
        // CODEGEN: Generating message contract since the operation ScanPersistenceClear is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceClear", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceClearResponse1 ScanPersistenceClear(ScanPersistenceClearRequest request);
        
        // CODEGEN: Generating message contract since the operation ScanPersistenceExport is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceExport", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceExportResponse1 ScanPersistenceExport(ScanPersistenceExportRequest request);
        
        // CODEGEN: Generating message contract since the operation ScanPersistenceGetAuxScanData is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceGetAuxScanData", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceGetAuxScanDataResponse ScanPersistenceGetAuxScanData(ScanPersistenceGetAuxScanDataRequest request);
        
        // CODEGEN: Generating message contract since the operation ScanPersistenceGetFolderSummary is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceGetFolderSummary", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceGetFolderSummaryResponse1 ScanPersistenceGetFolderSummary(ScanPersistenceGetFolderSummaryRequest request);
        
        // CODEGEN: Generating message contract since the operation ScanPersistenceGetScanDetails is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceGetScanDetails", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceGetScanDetailsResponse ScanPersistenceGetScanDetails(ScanPersistenceGetScanDetailsRequest request);
        
        // CODEGEN: Generating message contract since the operation ScanPersistenceSubset is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceSubset", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceSubsetResponse ScanPersistenceSubset(ScanPersistenceSubsetRequest request);
        
        // CODEGEN: Generating message contract since the operation ScanPersistenceUpdate is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceUpdate", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceUpdateResponse1 ScanPersistenceUpdate(ScanPersistenceUpdateRequest request);
    }
}
