namespace PRIVATE_.SELDERO_v2017_04 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum UserSetttingsTypeOnDiskspaceLow {
        
        /// <remarks/>
        Stop,
        
        /// <remarks/>
        DeleteOldScanData,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum PowerStateType {
        
        /// <remarks/>
        Off,
        
        /// <remarks/>
        Hibernate,
        
        /// <remarks/>
        Suspend,
        
        /// <remarks/>
        ReadyToAcceptCommands,
        
        /// <remarks/>
        ReadyToFire,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum VolumeIDType {
        
        /// <remarks/>
        InternalStorage,
        
        /// <remarks/>
        USBDrive,
        
        /// <remarks/>
        SDCard,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum TransferEncodingType {
        
        /// <remarks/>
        text,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("binary-base64")]
        binarybase64,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum ScanKindType {
        
        /// <remarks/>
        Background,
        
        /// <remarks/>
        Reference,
        
        /// <remarks/>
        Sample,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum ScanPersistenceSubsetPreferWhichPoints {
        
        /// <remarks/>
        EvenOverTime,
        
        /// <remarks/>
        MostRecent,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum LaserControlModeType {
        
        /// <remarks/>
        InternallyControlled,
        
        /// <remarks/>
        ExternallyControlled,
        
        /// <remarks/>
        ExternallyTriggered,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum StepTransitionControlModeType {
        
        /// <remarks/>
        Internal,
        
        /// <remarks/>
        WAVELineTriggered,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum SensorDataKind {
        
        /// <remarks/>
        Accelerometer,
        
        /// <remarks/>
        ActiveLaser,
        
        /// <remarks/>
        ActiveLaserWaveNumber,
        
        /// <remarks/>
        DetectorTemperature,
        
        /// <remarks/>
        ElectricalBoardTemperature,
        
        /// <remarks/>
        ExternalPressure1,
        
        /// <remarks/>
        ExternalPressure2,
        
        /// <remarks/>
        ExternalPressure3,
        
        /// <remarks/>
        ExternalPressure4,
        
        /// <remarks/>
        ExternalTemperature1,
        
        /// <remarks/>
        ExternalTemperature2,
        
        /// <remarks/>
        ExternalTemperature3,
        
        /// <remarks/>
        ExternalTemperature4,
        
        /// <remarks/>
        LaserCurrent,
        
        /// <remarks/>
        LaserFiringRecentWaveNumber,
        
        /// <remarks/>
        LaserTemperature,
        
        /// <remarks/>
        LaserVoltage,
        
        /// <remarks/>
        MirrorTemperature,
        
        /// <remarks/>
        OpticsTemperature,
        
        /// <remarks/>
        RangeFinder,
        
        /// <remarks/>
        SystemHumidity,
        
        /// <remarks/>
        SystemTemperature,
        
        /// <remarks/>
        TECPowerConsumptionStats,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum ToggleStateType {
        
        /// <remarks/>
        Off,
        
        /// <remarks/>
        On,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum LaserOnOffTransitionType {
        
        /// <remarks/>
        LaserOff,
        
        /// <remarks/>
        LaserOn,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum SupportedFeatureType {
        
        /// <remarks/>
        Accelerometer,
        
        /// <remarks/>
        ExternalPressureSensor1,
        
        /// <remarks/>
        ExternalPressureSensor2,
        
        /// <remarks/>
        ExternalPressureSensor3,
        
        /// <remarks/>
        ExternalPressureSensor4,
        
        /// <remarks/>
        ExternalTemperatureSensor1,
        
        /// <remarks/>
        ExternalTemperatureSensor2,
        
        /// <remarks/>
        ExternalTemperatureSensor3,
        
        /// <remarks/>
        ExternalTemperatureSensor4,
        
        /// <remarks/>
        LaserPointer,
        
        /// <remarks/>
        PowerState_Hibernate,
        
        /// <remarks/>
        RangeFinder,
        
        /// <remarks/>
        ScanDetector,
        
        /// <remarks/>
        StepWaveNumberTransitionsExternallyTriggeredViaWAVESignalSupported,
        
        /// <remarks/>
        TouchScreen,
        
        /// <remarks/>
        TriggerButton,
        
        /// <remarks/>
        UserControllableToggleSwitch_FanA,
        
        /// <remarks/>
        UserControllableToggleSwitch_FanB,
        
        /// <remarks/>
        UserControllableToggleSwitch_SolenoidA,
        
        /// <remarks/>
        UserControllableToggleSwitch_SolenoidB,
        
        /// <remarks/>
        WaveNumberExternallyControlledViaWAVESignalSupported,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public enum ToggleSwitchType {
        
        /// <remarks/>
        FanA,
        
        /// <remarks/>
        FanB,
        
        /// <remarks/>
        SolenoidA,
        
        /// <remarks/>
        SolenoidB,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", ConfigurationName="SELDERO_v2017_04.IDeviceManagement")]
    internal interface IDeviceManagement {

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="CaptureDeviceDiagnostics", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CaptureDeviceDiagnosticsResponse1 CaptureDeviceDiagnostics(CaptureDeviceDiagnosticsRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceDescription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDeviceDescriptionResponse GetDeviceDescription(GetDeviceDescriptionRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDeviceNameResponse GetDeviceName(GetDeviceNameRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="SetDeviceName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetDeviceNameResponse1 SetDeviceName(SetDeviceNameRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetPowerState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPowerStateResponse GetPowerState(GetPowerStateRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="SetPowerState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetPowerStateResponse1 SetPowerState(SetPowerStateRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetAlarms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAlarmsResponse GetAlarms(GetAlarmsRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ClearAlarms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClearAlarmsResponse1 ClearAlarms(ClearAlarmsRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetBatteryStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetBatteryStatusResponse GetBatteryStatus(GetBatteryStatusRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetCurrentOperationStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCurrentOperationStatusResponse1 GetCurrentOperationStatus(GetCurrentOperationStatusRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetNetworkAdaptersStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNetworkAdaptersStatusResponse GetNetworkAdaptersStatus(GetNetworkAdaptersStatusRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="Lock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LockResponse1 Lock(LockRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="UnLock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UnLockResponse1 UnLock(UnLockRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="urn:#RecoverLock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RecoverLockResponse1 RecoverLock(RecoverLockRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetNetworkConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNetworkConfigurationResponse GetNetworkConfiguration(GetNetworkConfigurationRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="SetNetworkConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetNetworkConfigurationResponse1 SetNetworkConfiguration(SetNetworkConfigurationRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", ConfigurationName="SELDERO_v2017_04.ILaserOperation")]
    internal interface ILaserOperation {

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="StopLasers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StopLasersResponse1 StopLasers(StopLasersRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ReadSensors", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadSensorsResponse1 ReadSensors(ReadSensorsRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetLaserPointerOn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetLaserPointerOnResponse GetLaserPointerOn(GetLaserPointerOnRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="SetLaserPointerOn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLaserPointerOnResponse1 SetLaserPointerOn(SetLaserPointerOnRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetToggleSwitchState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetToggleSwitchStateResponse GetToggleSwitchState(GetToggleSwitchStateRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="SetToggleSwitchState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetToggleSwitchStateResponse1 SetToggleSwitchState(SetToggleSwitchStateRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="StepScan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StepScanResponse StepScan(StepScanRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="SweepScan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SweepScanResponse SweepScan(SweepScanRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="InterleavedScan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InterleavedScanResponse InterleavedScan(InterleavedScanRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="StepTune", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StepTuneResponse StepTune(StepTuneRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="MoveTune", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MoveTuneResponse MoveTune(MoveTuneRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="SweepTune", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SweepTuneResponse1 SweepTune(SweepTuneRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="Delay", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DelayResponse1 Delay(DelayRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ExternallyControlledTune", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ExternallyControlledTuneResponse1 ExternallyControlledTune(ExternallyControlledTuneRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", ConfigurationName="SELDERO_v2017_04.IScanPersistence")]
    internal interface IScanPersistence {

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceAdd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceAddResponse1 ScanPersistenceAdd(ScanPersistenceAddRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceAdvance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceAdvanceResponse ScanPersistenceAdvance(ScanPersistenceAdvanceRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceClear", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceClearResponse1 ScanPersistenceClear(ScanPersistenceClearRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceExport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceExportResponse1 ScanPersistenceExport(ScanPersistenceExportRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceGetAuxScanData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceGetAuxScanDataResponse ScanPersistenceGetAuxScanData(ScanPersistenceGetAuxScanDataRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceGetFolderSummary", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceGetFolderSummaryResponse1 ScanPersistenceGetFolderSummary(ScanPersistenceGetFolderSummaryRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceGetScanDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceGetScanDetailsResponse ScanPersistenceGetScanDetails(ScanPersistenceGetScanDetailsRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceSubset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceSubsetResponse ScanPersistenceSubset(ScanPersistenceSubsetRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ScanPersistenceUpdate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ScanPersistenceUpdateResponse1 ScanPersistenceUpdate(ScanPersistenceUpdateRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", ConfigurationName="SELDERO_v2017_04.ILowLevelHardwareAccess")]
    internal interface ILowLevelHardwareAccess {

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ACUPeek", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ACUPeekResponse ACUPeek(ACUPeekRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="ACUPoke", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ACUPokeResponse1 ACUPoke(ACUPokeRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="CCUPeek", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CCUPeekResponse CCUPeek(CCUPeekRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="CCUPoke", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CCUPokeResponse1 CCUPoke(CCUPokeRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="BackDoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BackDoorResponse BackDoor(BackDoorRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", ConfigurationName="SELDERO_v2017_04.IManufacturing")]
    internal interface IManufacturing {

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="GetInstalledTuners", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetInstalledTunersResponse GetInstalledTuners(GetInstalledTunersRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="SetFactorySettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetFactorySettingsResponse1 SetFactorySettings(SetFactorySettingsRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="SetDeviceDescription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetDeviceDescriptionResponse1 SetDeviceDescription(SetDeviceDescriptionRequest request);

        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.OperationContractAttribute(Action="UpdateAppConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateAppConfigurationResponse1 UpdateAppConfiguration(UpdateAppConfigurationRequest request);
    }
}
