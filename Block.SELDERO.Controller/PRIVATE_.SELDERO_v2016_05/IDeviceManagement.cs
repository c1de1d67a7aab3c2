namespace PRIVATE_.SELDERO_v2016_05
{
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Xml;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum PowerStateType {
        
        Off,
        
        Hibernate,
        
        Suspend,
        
        ReadyToAcceptCommands,
        
        ReadyToFire,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum ScanPersistenceSubsetPreferWhichPoints {

        EvenOverTime,

        MostRecent,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum UserSetttingsTypeOnDiskspaceLow {

        Stop,

        DeleteOldScanData,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum ScanKindType {
        
        Background,
        
        Reference,
        
        Sample,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum TransferEncodingType {
        
        text,
        
        [System.Xml.Serialization.XmlEnumAttribute("binary-base64")]
        binarybase64,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum ToggleStateType {
        
        Off,
        
        On,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum ToggleSwitchType {
        
        FanA,
        
        FanB,
        
        SolenoidA,
        
        SolenoidB,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum LaserControlModeType {
        
        InternallyControlled,
        
        ExternallyControlled,
        
        ExternallyTriggered,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum StepTransitionControlModeType {
        
        Internal,
        
        WAVELineTriggered,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum LockRestrictionType {
        
        StopLasers,
        
        SetUserSettings,
        
        ReadPersistence,
        
        UpdatePersistence,
        
        QuerySensors,
        
        DEFAULT,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum SupportedFeatureType {
        
        Accelerometer,
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum VolumeIDType {
        
        InternalStorage,
        
        USBDrive,
        
        SDCard,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum LaserOnOffTransitionType {
        
        LaserOff,
        
        LaserOn,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/", ConfigurationName="SELDERO_v2016_05.IDeviceManagement")]
    internal interface IDeviceManagement {
        
        // CODEGEN: Generating message contract since the operation CaptureDeviceDiagnostics is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="CaptureDeviceDiagnostics", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CaptureDeviceDiagnosticsResponse1 CaptureDeviceDiagnostics(CaptureDeviceDiagnosticsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetDeviceDescription is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceDescription", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDeviceDescriptionResponse GetDeviceDescription(GetDeviceDescriptionRequest request);
        
        // CODEGEN: Generating message contract since the operation GetDeviceName is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceName", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDeviceNameResponse GetDeviceName(GetDeviceNameRequest request);
        
        // CODEGEN: Generating message contract since the operation SetDeviceName is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetDeviceName", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetDeviceNameResponse1 SetDeviceName(SetDeviceNameRequest request);
        
        // CODEGEN: Generating message contract since the operation GetPowerState is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetPowerState", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPowerStateResponse GetPowerState(GetPowerStateRequest request);
        
        // CODEGEN: Generating message contract since the operation SetPowerState is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetPowerState", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetPowerStateResponse1 SetPowerState(SetPowerStateRequest request);
        
        // CODEGEN: Generating message contract since the operation GetAlarms is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetAlarms", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAlarmsResponse GetAlarms(GetAlarmsRequest request);
        
        // CODEGEN: Generating message contract since the operation ClearAlarms is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ClearAlarms", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClearAlarmsResponse1 ClearAlarms(ClearAlarmsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetBatteryStatus is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetBatteryStatus", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetBatteryStatusResponse GetBatteryStatus(GetBatteryStatusRequest request);
        
        // CODEGEN: Generating message contract since the operation GetCurrentOperationStatus is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetCurrentOperationStatus", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCurrentOperationStatusResponse1 GetCurrentOperationStatus(GetCurrentOperationStatusRequest request);
        
        // CODEGEN: Generating message contract since the operation GetNetworkAdaptersStatus is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetNetworkAdaptersStatus", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNetworkAdaptersStatusResponse GetNetworkAdaptersStatus(GetNetworkAdaptersStatusRequest request);
        
        // CODEGEN: Generating message contract since the operation Lock is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="Lock", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        LockResponse1 Lock(LockRequest request);
        
        // CODEGEN: Generating message contract since the operation UnLock is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="UnLock", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UnLockResponse1 UnLock(UnLockRequest request);
        
        // CODEGEN: Generating message contract since the operation GetNetworkConfiguration is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetNetworkConfiguration", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetNetworkConfigurationResponse GetNetworkConfiguration(GetNetworkConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the operation SetNetworkConfiguration is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetNetworkConfiguration", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetNetworkConfigurationResponse1 SetNetworkConfiguration(SetNetworkConfigurationRequest request);
    }
}
