namespace PRIVATE_.SELDERO_v2016_05
{
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/", ConfigurationName="SELDERO_v2016_05.ILaserOperation")]
    internal interface ILaserOperation {
        
        // CODEGEN: Generating message contract since the operation StopLasers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="StopLasers", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StopLasersResponse1 StopLasers(StopLasersRequest request);
        
        // CODEGEN: Generating message contract since the operation ReadSensors is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ReadSensors", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadSensorsResponse1 ReadSensors(ReadSensorsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetLaserPointerOn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetLaserPointerOn", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetLaserPointerOnResponse GetLaserPointerOn(GetLaserPointerOnRequest request);
        
        // CODEGEN: Generating message contract since the operation SetLaserPointerOn is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetLaserPointerOn", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLaserPointerOnResponse1 SetLaserPointerOn(SetLaserPointerOnRequest request);
        
        // CODEGEN: Generating message contract since the operation GetToggleSwitchState is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="GetToggleSwitchState", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetToggleSwitchStateResponse GetToggleSwitchState(GetToggleSwitchStateRequest request);
        
        // CODEGEN: Generating message contract since the operation SetToggleSwitchState is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SetToggleSwitchState", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetToggleSwitchStateResponse1 SetToggleSwitchState(SetToggleSwitchStateRequest request);
        
        // CODEGEN: Generating message contract since the operation StepScan is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="StepScan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StepScanResponse StepScan(StepScanRequest request);
        
        // CODEGEN: Generating message contract since the operation SweepScan is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SweepScan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SweepScanResponse SweepScan(SweepScanRequest request);
        
        // CODEGEN: Generating message contract since the operation InterleavedScan is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="InterleavedScan", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InterleavedScanResponse InterleavedScan(InterleavedScanRequest request);
        
        // CODEGEN: Generating message contract since the operation StepTune is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="StepTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StepTuneResponse StepTune(StepTuneRequest request);
        
        // CODEGEN: Generating message contract since the operation MoveTune is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="MoveTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MoveTuneResponse MoveTune(MoveTuneRequest request);
        
        // CODEGEN: Generating message contract since the operation SweepTune is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="SweepTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SweepTuneResponse1 SweepTune(SweepTuneRequest request);
        
        // CODEGEN: Generating message contract since the operation Delay is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="Delay", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DelayResponse1 Delay(DelayRequest request);
        
        // CODEGEN: Generating message contract since the operation ExternallyControlledTune is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ExternallyControlledTune", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ExternallyControlledTuneResponse1 ExternallyControlledTune(ExternallyControlledTuneRequest request);
    }
}
