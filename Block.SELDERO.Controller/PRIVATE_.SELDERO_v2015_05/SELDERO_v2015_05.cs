namespace PRIVATE_.SELDERO_v2015_05 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", ConfigurationName="SELDERO_v2015_05.IDeviceManagement")]
    internal interface IDeviceManagement {

        [System.ServiceModel.OperationContractAttribute(Action="CaptureDeviceDiagnostics", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        CaptureDeviceDiagnosticsResponse1 CaptureDeviceDiagnostics(CaptureDeviceDiagnosticsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceDescription", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetDeviceDescriptionResponse GetDeviceDescription(GetDeviceDescriptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceName", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetDeviceNameResponse GetDeviceName(GetDeviceNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetDeviceName", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SetDeviceNameResponse1 SetDeviceName(SetDeviceNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetPowerState", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetPowerStateResponse GetPowerState(GetPowerStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetPowerState", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SetPowerStateResponse1 SetPowerState(SetPowerStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAlarms", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetAlarmsResponse GetAlarms(GetAlarmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ClearAlarms", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ClearAlarmsResponse1 ClearAlarms(ClearAlarmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetBatteryStatus", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetBatteryStatusResponse GetBatteryStatus(GetBatteryStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCurrentOperationStatus", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetCurrentOperationStatusResponse1 GetCurrentOperationStatus(GetCurrentOperationStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetNetworkAdaptersStatus", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetNetworkAdaptersStatusResponse GetNetworkAdaptersStatus(GetNetworkAdaptersStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAvailableUpdates", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetAvailableUpdatesResponse GetAvailableUpdates(GetAvailableUpdatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="InstallUpdate", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        InstallUpdateResponse1 InstallUpdate(InstallUpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Lock", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        LockResponse1 Lock(LockRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="UnLock", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        UnLockResponse1 UnLock(UnLockRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetNetworkConfiguration", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetNetworkConfigurationResponse GetNetworkConfiguration(GetNetworkConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetNetworkConfiguration", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SetNetworkConfigurationResponse1 SetNetworkConfiguration(SetNetworkConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ScanWIFI", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ScanWIFIResponse1 ScanWIFI(ScanWIFIRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", ConfigurationName="SELDERO_v2015_05.ILaserOperation")]
    internal interface ILaserOperation {
        
        [System.ServiceModel.OperationContractAttribute(Action="StopLasers", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        StopLasersResponse1 StopLasers(StopLasersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadSensors", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ReadSensorsResponse1 ReadSensors(ReadSensorsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetLaserPointerOn", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetLaserPointerOnResponse GetLaserPointerOn(GetLaserPointerOnRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetLaserPointerOn", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SetLaserPointerOnResponse1 SetLaserPointerOn(SetLaserPointerOnRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetToggleSwitchState", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetToggleSwitchStateResponse GetToggleSwitchState(GetToggleSwitchStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetToggleSwitchState", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SetToggleSwitchStateResponse1 SetToggleSwitchState(SetToggleSwitchStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="StepScan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        StepScanResponse StepScan(StepScanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SweepScan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SweepScanResponse SweepScan(SweepScanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="InterleavedScan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        InterleavedScanResponse InterleavedScan(InterleavedScanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="StepTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        StepTuneResponse StepTune(StepTuneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="MoveTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        MoveTuneResponse MoveTune(MoveTuneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SweepTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SweepTuneResponse1 SweepTune(SweepTuneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Delay", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        DelayResponse1 Delay(DelayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ExternallyControlledTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ExternallyControlledTuneResponse1 ExternallyControlledTune(ExternallyControlledTuneRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", ConfigurationName="SELDERO_v2015_05.ILowLevelHardwareAccess")]
    internal interface ILowLevelHardwareAccess {
        
        [System.ServiceModel.OperationContractAttribute(Action="ACUPeek", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ACUPeekResponse ACUPeek(ACUPeekRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ACUPoke", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ACUPokeResponse1 ACUPoke(ACUPokeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="CCUPeek", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        CCUPeekResponse CCUPeek(CCUPeekRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="CCUPoke", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        CCUPokeResponse1 CCUPoke(CCUPokeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="BackDoor", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        BackDoorResponse BackDoor(BackDoorRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", ConfigurationName="SELDERO_v2015_05.IManufacturing")]
    internal interface IManufacturing {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetInstalledTuners", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        GetInstalledTunersResponse GetInstalledTuners(GetInstalledTunersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetFactorySettings", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SetFactorySettingsResponse1 SetFactorySettings(SetFactorySettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetDeviceDescription", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        SetDeviceDescriptionResponse1 SetDeviceDescription(SetDeviceDescriptionRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", ConfigurationName="SELDERO_v2015_05.IScanPersistence")]
    internal interface IScanPersistence {
        
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceAdd", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ScanPersistenceAddResponse1 ScanPersistenceAdd(ScanPersistenceAddRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceAdvance", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ScanPersistenceAdvanceResponse ScanPersistenceAdvance(ScanPersistenceAdvanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceClear", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ScanPersistenceClearResponse1 ScanPersistenceClear(ScanPersistenceClearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceExport", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ScanPersistenceExportResponse1 ScanPersistenceExport(ScanPersistenceExportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceGetAuxScanData", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ScanPersistenceGetAuxScanDataResponse ScanPersistenceGetAuxScanData(ScanPersistenceGetAuxScanDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceGetFolderSummary", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ScanPersistenceGetFolderSummaryResponse1 ScanPersistenceGetFolderSummary(ScanPersistenceGetFolderSummaryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceGetScanDetails", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ScanPersistenceGetScanDetailsResponse ScanPersistenceGetScanDetails(ScanPersistenceGetScanDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceSubset", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ScanPersistenceSubsetResponse ScanPersistenceSubset(ScanPersistenceSubsetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceUpdate", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults=true)]
        ScanPersistenceUpdateResponse1 ScanPersistenceUpdate(ScanPersistenceUpdateRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO-Analyze/", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        ConcentrationPercentage,
        
        Float,
        
        PassFail,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO-Analyze/", IncludeInSchema=false)]
    public enum ItemChoiceType1 {
        
        Boolean,
        
        Float,
        
        Integer,
        
        Pressure,
        
        Spectrum,
        
        String,
        
        Temperature,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO-Analyze/", IncludeInSchema=false)]
    public enum ItemChoiceType2 {
        
        LocalExecution_CSV,
        
        LocalExecution_JSON,
        
        URL,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum LaserControlModeType {
        
        InternallyControlled,
        
        ExternallyControlled,
        
        ExternallyTriggered,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum LaserOnOffTransitionType {
        
        LaserOff,
        
        LaserOn,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum LockRestrictionType {
        
        StopLasers,
        
        SetUserSettings,
        
        ReadPersistence,
        
        UpdatePersistence,
        
        QuerySensors,
        
        DEFAULT,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO-Analyze/")]
    public enum ParameterKind {
        
        Spectrum,
        
        Float,
        
        Temperature,
        
        Pressure,
        
        String,
        
        Integer,
        
        Boolean,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO-Analyze/")]
    public enum PassFailResultType {
        
        Pass,

        Fail,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum PowerStateType {
        
        Off,
        
        Hibernate,
        
        Suspend,
        
        ReadyToAcceptCommands,
        
        ReadyToFire,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum ScanKindType {
        
        Background,
        
        Reference,
        
        Sample,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum ScanPersistenceSubsetPreferWhichPoints {
        
        EvenOverTime,
        
        MostRecent,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum SensorDataKind {
        
        Accelerometer,
        
        ActiveLaser,
        
        ActiveLaserWaveNumber,
        
        DetectorTemperature,
        
        ElectricalBoardTemperature,
        
        ExternalPressure1,
        
        ExternalPressure2,
        
        ExternalPressure3,
        
        ExternalPressure4,
        
        ExternalTemperature1,
        
        ExternalTemperature2,
        
        ExternalTemperature3,
        
        ExternalTemperature4,
        
        LaserCurrent,
        
        LaserFiringRecentWaveNumber,
        
        LaserTemperature,
        
        LaserVoltage,
        
        MirrorTemperature,
        
        OpticsTemperature,
        
        RangeFinder,
        
        SystemHumidity,
        
        SystemTemperature,
        
        TECPowerConsumptionStats,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum StepTransitionControlModeType {
        
        Internal,
        
        WAVELineTriggered,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum SupportedFeatureType {
        
        Accelerometer,
        
        ACU_FPGA_ProgramCommand,
        
        ACU_FPGA_SerialLink921600Baud,
        
        App_Acquire,
        
        App_Analyze,
        
        App_Tune,
        
        CCU_FPGA_ProgramCommand,
        
        ExternalPressureSensor1,
        
        ExternalPressureSensor2,
        
        ExternalPressureSensor3,
        
        ExternalPressureSensor4,
        
        ExternalTemperatureSensor1,
        
        ExternalTemperatureSensor2,
        
        ExternalTemperatureSensor3,
        
        ExternalTemperatureSensor4,
        
        LaserPointer,
        
        PowerState_Hibernate,
        
        RangeFinder,
        
        ScanDetector,
        
        StepWaveNumberTransitionsExternallyTriggeredViaWAVESignalSupported,
        
        TouchScreen,
        
        TriggerButton,
        
        UserControllableToggleSwitch_FanA,
        
        UserControllableToggleSwitch_FanB,
        
        UserControllableToggleSwitch_SolenoidA,
        
        UserControllableToggleSwitch_SolenoidB,
        
        WaveNumberExternallyControlledViaWAVESignalSupported,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum ToggleStateType {
        
        Off,
        
        On,
    }
}
