namespace PRIVATE_.IXROTOR_15_v2014_04 {
    using System.Xml.Serialization;
    using System.ServiceModel;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", ConfigurationName="IXROTOR_15_v2014_04.IConfiguration")]
    internal interface IConfiguration {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFactorySettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetFactorySettingsResponse GetFactorySettings(GetFactorySettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetUserSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetUserSettingsResponse GetUserSettings(GetUserSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetUserSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        SetUserSettingsResponse1 SetUserSettings(SetUserSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetWaveNumberToDriveVoltageCalibrationTable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetWaveNumberToDriveVoltageCalibrationTableResponse GetWaveNumberToDriveVoltageCalibrationTable(GetWaveNumberToDriveVoltageCalibrationTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCurrentToWaveNumberCalibrationTable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetCurrentToWaveNumberCalibrationTableResponse GetCurrentToWaveNumberCalibrationTable(GetCurrentToWaveNumberCalibrationTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="NormalizeCalibration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        NormalizeCalibrationResponse NormalizeCalibration(NormalizeCalibrationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ResetToFactoryDefaults", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        ResetToFactoryDefaultsResponse1 ResetToFactoryDefaults(ResetToFactoryDefaultsRequest request);
    }
}
