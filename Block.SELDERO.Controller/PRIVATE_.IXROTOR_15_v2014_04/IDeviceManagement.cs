namespace PRIVATE_.IXROTOR_15_v2014_04 {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", ConfigurationName="IXROTOR_15_v2014_04.IDeviceManagement")]
    internal interface IDeviceManagement {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetVersionDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetVersionDetailsResponse1 GetVersionDetails(GetVersionDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetDeviceNameResponse GetDeviceName(GetDeviceNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetDeviceName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        SetDeviceNameResponse1 SetDeviceName(SetDeviceNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetPowerStateSupported", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetPowerStateSupportedResponse GetPowerStateSupported(GetPowerStateSupportedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetPowerState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetPowerStateResponse GetPowerState(GetPowerStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetPowerState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        SetPowerStateResponse1 SetPowerState(SetPowerStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAlarms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetAlarmsResponse GetAlarms(GetAlarmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ClearAlarms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        ClearAlarmsResponse1 ClearAlarms(ClearAlarmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceHealth", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetDeviceHealthResponse GetDeviceHealth(GetDeviceHealthRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetBatteryStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetBatteryStatusResponse GetBatteryStatus(GetBatteryStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetTECPowerConsumption", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetTECPowerConsumptionResponse GetTECPowerConsumption(GetTECPowerConsumptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCurrentOperationStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [ServiceKnownType(typeof(LaserTuneStepType))]
        [ServiceKnownType(typeof(TunerFactorySettingsType))]
        GetCurrentOperationStatusResponse1 GetCurrentOperationStatus(GetCurrentOperationStatusRequest request);
    }
}
