namespace PRIVATE_.IXROTOR_15_v2014_04 {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Xml.Schema;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum LaserTuneStepTypeMoveDuringTransition {
        
        /// <remarks/>
        LaserOff,
        
        /// <remarks/>
        LaserOn,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum PerDeviceUserSetttingsTypePositionInputSelection {
        
        /// <remarks/>
        Internal,
        
        /// <remarks/>
        External,
        
        /// <remarks/>
        ExternalSync,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum PerDeviceUserSetttingsTypePositionOut {
        
        /// <remarks/>
        Analog,
        
        /// <remarks/>
        Digital,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum PerDeviceUserSetttingsTypeTriggerMode {
        
        /// <remarks/>
        ExternalPulseControl,
        
        /// <remarks/>
        Internal,
        
        /// <remarks/>
        External,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum SolenoidType {
        
        /// <remarks/>
        PowerCal,
        
        /// <remarks/>
        WavelengthCal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum SolenoidStateType {
        
        /// <remarks/>
        Internal,
        
        /// <remarks/>
        External,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
    public enum SensorDataKind {
        
        /// <remarks/>
        Accelerometer,
        
        /// <remarks/>
        ActiveLaser,
        
        /// <remarks/>
        ActiveLaserWaveNumber,
        
        /// <remarks/>
        AmbientTemperature,
        
        /// <remarks/>
        DetectorTemperature,
        
        /// <remarks/>
        ElectricalBoardTemperature,
        
        /// <remarks/>
        LaserCurrent,
        
        /// <remarks/>
        LaserTemperature,
        
        /// <remarks/>
        LaserVoltage,
        
        /// <remarks/>
        MirrorTemperature,
        
        /// <remarks/>
        SystemHumidity,
        
        /// <remarks/>
        SystemTemperature,
        
        /// <remarks/>
        RangeFinder,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/")]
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", ConfigurationName="IXROTOR_15_v2014_04.ILaserOperation")]
    internal interface ILaserOperation {
        
        // CODEGEN: Generating message contract since the operation MoveTune is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="MoveTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MoveTuneResponse MoveTune(MoveTuneRequest request);
        
        // CODEGEN: Generating message contract since the operation RunLasers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="RunLasers", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RunLasersResponse RunLasers(RunLasersRequest request);
        
        // CODEGEN: Generating message contract since the operation GetLaserPointerOn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetLaserPointerOn", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetLaserPointerOnResponse GetLaserPointerOn(GetLaserPointerOnRequest request);
        
        // CODEGEN: Generating message contract since the operation SetLaserPointerOn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetLaserPointerOn", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLaserPointerOnResponse1 SetLaserPointerOn(SetLaserPointerOnRequest request);
        
        // CODEGEN: Generating message contract since the operation Delay is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="Delay", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DelayResponse1 Delay(DelayRequest request);
        
        // CODEGEN: Generating message contract since the operation ReadSensors is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ReadSensors", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadSensorsResponse1 ReadSensors(ReadSensorsRequest request);
        
        // CODEGEN: Generating message contract since the operation SetSolenoid is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetSolenoid", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetSolenoidResponse1 SetSolenoid(SetSolenoidRequest request);
        
        // CODEGEN: Generating message contract since the operation GetSolenoid is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetSolenoid", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSolenoidResponse GetSolenoid(GetSolenoidRequest request);
        
        // CODEGEN: Generating message contract since the operation SweepTune is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SweepTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SweepTuneResponse SweepTune(SweepTuneRequest request);
        
        // CODEGEN: Generating message contract since the operation StepTune is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="StepTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StepTuneResponse StepTune(StepTuneRequest request);
        
        // CODEGEN: Generating message contract since the operation StopLasers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="StopLasers", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StopLasersResponse1 StopLasers(StopLasersRequest request);
        
        // CODEGEN: Generating message contract since the operation SweepScan is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SweepScan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SweepScanResponse SweepScan(SweepScanRequest request);
        
        // CODEGEN: Generating message contract since the operation StepScan is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="StepScan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StepScanResponse StepScan(StepScanRequest request);
        
        // CODEGEN: Generating message contract since the operation InterleavedScan is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="InterleavedScan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InterleavedScanResponse InterleavedScan(InterleavedScanRequest request);
        
        // CODEGEN: Generating message contract since the operation MonitorScan is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="MonitorScan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MonitorScanResponse MonitorScan(MonitorScanRequest request);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", ConfigurationName="IXROTOR_15_v2014_04.ILowLevelHardwareAccess")]
    internal interface ILowLevelHardwareAccess {
        
        // CODEGEN: Generating message contract since the operation ACUPeek is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ACUPeek", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ACUPeekResponse1 ACUPeek(ACUPeekRequest request);
        
        // CODEGEN: Generating message contract since the operation ACUPoke is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ACUPoke", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ACUPokeResponse1 ACUPoke(ACUPokeRequest request);
        
        // CODEGEN: Generating message contract since the operation CCUPeek is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="CCUPeek", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CCUPeekResponse1 CCUPeek(CCUPeekRequest request);
        
        // CODEGEN: Generating message contract since the operation CCUPoke is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="CCUPoke", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CCUPokeResponse1 CCUPoke(CCUPokeRequest request);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", ConfigurationName="IXROTOR_15_v2014_04.ILogging")]
    internal interface ILogging {
        
        // CODEGEN: Generating message contract since the operation GetLogLevel is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetLogLevel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetLogLevelResponse GetLogLevel(GetLogLevelRequest request);
        
        // CODEGEN: Generating message contract since the operation SetLogLevel is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetLogLevel", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLogLevelResponse1 SetLogLevel(SetLogLevelRequest request);
        
        // CODEGEN: Generating message contract since the operation GetLogHistoryLength is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetLogHistoryLength", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetLogHistoryLengthResponse GetLogHistoryLength(GetLogHistoryLengthRequest request);
        
        // CODEGEN: Generating message contract since the operation SetLogHistoryLength is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetLogHistoryLength", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLogHistoryLengthResponse1 SetLogHistoryLength(SetLogHistoryLengthRequest request);
        
        // CODEGEN: Generating message contract since the operation ClearLogs is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ClearLogs", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClearLogsResponse1 ClearLogs(ClearLogsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetLogs is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetLogs", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetLogsResponse GetLogs(GetLogsRequest request);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", ConfigurationName="IXROTOR_15_v2014_04.IManufacturing")]
    internal interface IManufacturing {
        
        // CODEGEN: Generating message contract since the operation ReadMirror is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ReadMirror", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadMirrorResponse1 ReadMirror(ReadMirrorRequest request);
        
        // CODEGEN: Generating message contract since the operation SetLaserTemperature is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetLaserTemperature", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLaserTemperatureResponse1 SetLaserTemperature(SetLaserTemperatureRequest request);
        
        // CODEGEN: Generating message contract since the operation GetDeviceDescription is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceDescription", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDeviceDescriptionResponse GetDeviceDescription(GetDeviceDescriptionRequest request);
        
        // CODEGEN: Generating message contract since the operation SetDeviceDescription is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetDeviceDescription", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetDeviceDescriptionResponse1 SetDeviceDescription(SetDeviceDescriptionRequest request);
        
        // CODEGEN: Generating message contract since the operation SetFactorySettings is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetFactorySettings", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetFactorySettingsResponse SetFactorySettings(SetFactorySettingsRequest request);
        
        // CODEGEN: Generating message contract since the operation SetLaserOn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetLaserOn", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLaserOnResponse1 SetLaserOn(SetLaserOnRequest request);
        
        // CODEGEN: Generating message contract since the operation SetLaserOff is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetLaserOff", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLaserOffResponse SetLaserOff(SetLaserOffRequest request);
        
        // CODEGEN: Generating message contract since the operation RunMirror is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="RunMirror", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RunMirrorResponse RunMirror(RunMirrorRequest request);
        
        // CODEGEN: Generating message contract since the operation StopMirror is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="StopMirror", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StopMirrorResponse1 StopMirror(StopMirrorRequest request);
        
        // CODEGEN: Generating message contract since the operation MirrorMove is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="MirrorMove", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MirrorMoveResponse MirrorMove(MirrorMoveRequest request);
        
        // CODEGEN: Generating message contract since the operation GetInstalledTuners is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="urn:#NewOperation", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetInstalledTunersResponse GetInstalledTuners(GetInstalledTunersRequest request);
    }
}
