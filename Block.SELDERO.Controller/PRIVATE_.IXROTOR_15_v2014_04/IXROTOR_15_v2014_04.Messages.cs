// WCF client layer of the IXROTOR-15 v2014_04 protocol: message contracts and clients of the
// service interfaces, in the form svcutil gives them (the generated file was lost).
namespace PRIVATE_.IXROTOR_15_v2014_04 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetFactorySettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetFactorySettings GetFactorySettings;
        
        public GetFactorySettingsRequest() {
        }
        
        public GetFactorySettingsRequest(GetFactorySettings GetFactorySettings) {
            this.GetFactorySettings = GetFactorySettings;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetFactorySettingsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetFactorySettingsResponse", Order=0)]
        public FactorySettingsType GetFactorySettingsResponse1;
        
        public GetFactorySettingsResponse() {
        }
        
        public GetFactorySettingsResponse(FactorySettingsType GetFactorySettingsResponse1) {
            this.GetFactorySettingsResponse1 = GetFactorySettingsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetUserSettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetUserSettings GetUserSettings;
        
        public GetUserSettingsRequest() {
        }
        
        public GetUserSettingsRequest(GetUserSettings GetUserSettings) {
            this.GetUserSettings = GetUserSettings;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetUserSettingsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetUserSettingsResponse", Order=0)]
        public PerDeviceUserSetttingsType GetUserSettingsResponse1;
        
        public GetUserSettingsResponse() {
        }
        
        public GetUserSettingsResponse(PerDeviceUserSetttingsType GetUserSettingsResponse1) {
            this.GetUserSettingsResponse1 = GetUserSettingsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetUserSettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public PerDeviceUserSetttingsType SetUserSettings;
        
        public SetUserSettingsRequest() {
        }
        
        public SetUserSettingsRequest(PerDeviceUserSetttingsType SetUserSettings) {
            this.SetUserSettings = SetUserSettings;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetUserSettingsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetUserSettingsResponse SetUserSettingsResponse;
        
        public SetUserSettingsResponse1() {
        }
        
        public SetUserSettingsResponse1(SetUserSettingsResponse SetUserSettingsResponse) {
            this.SetUserSettingsResponse = SetUserSettingsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetWaveNumberToDriveVoltageCalibrationTableRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetWaveNumberToDriveVoltageCalibrationTable GetWaveNumberToDriveVoltageCalibrationTable;
        
        public GetWaveNumberToDriveVoltageCalibrationTableRequest() {
        }
        
        public GetWaveNumberToDriveVoltageCalibrationTableRequest(GetWaveNumberToDriveVoltageCalibrationTable GetWaveNumberToDriveVoltageCalibrationTable) {
            this.GetWaveNumberToDriveVoltageCalibrationTable = GetWaveNumberToDriveVoltageCalibrationTable;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetWaveNumberToDriveVoltageCalibrationTableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetWaveNumberToDriveVoltageCalibrationTableResponse", Order=0)]
        public string GetWaveNumberToDriveVoltageCalibrationTableResponse1;
        
        public GetWaveNumberToDriveVoltageCalibrationTableResponse() {
        }
        
        public GetWaveNumberToDriveVoltageCalibrationTableResponse(string GetWaveNumberToDriveVoltageCalibrationTableResponse1) {
            this.GetWaveNumberToDriveVoltageCalibrationTableResponse1 = GetWaveNumberToDriveVoltageCalibrationTableResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetCurrentToWaveNumberCalibrationTableRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetCurrentToWaveNumberCalibrationTable GetCurrentToWaveNumberCalibrationTable;
        
        public GetCurrentToWaveNumberCalibrationTableRequest() {
        }
        
        public GetCurrentToWaveNumberCalibrationTableRequest(GetCurrentToWaveNumberCalibrationTable GetCurrentToWaveNumberCalibrationTable) {
            this.GetCurrentToWaveNumberCalibrationTable = GetCurrentToWaveNumberCalibrationTable;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetCurrentToWaveNumberCalibrationTableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetCurrentToWaveNumberCalibrationTableResponse", Order=0)]
        public string GetCurrentToWaveNumberCalibrationTableResponse1;
        
        public GetCurrentToWaveNumberCalibrationTableResponse() {
        }
        
        public GetCurrentToWaveNumberCalibrationTableResponse(string GetCurrentToWaveNumberCalibrationTableResponse1) {
            this.GetCurrentToWaveNumberCalibrationTableResponse1 = GetCurrentToWaveNumberCalibrationTableResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class NormalizeCalibrationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public NormalizeCalibration NormalizeCalibration;
        
        public NormalizeCalibrationRequest() {
        }
        
        public NormalizeCalibrationRequest(NormalizeCalibration NormalizeCalibration) {
            this.NormalizeCalibration = NormalizeCalibration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class NormalizeCalibrationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="NormalizeCalibrationResponse", Order=0)]
        public string NormalizeCalibrationResponse1;
        
        public NormalizeCalibrationResponse() {
        }
        
        public NormalizeCalibrationResponse(string NormalizeCalibrationResponse1) {
            this.NormalizeCalibrationResponse1 = NormalizeCalibrationResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ResetToFactoryDefaultsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ResetToFactoryDefaults ResetToFactoryDefaults;
        
        public ResetToFactoryDefaultsRequest() {
        }
        
        public ResetToFactoryDefaultsRequest(ResetToFactoryDefaults ResetToFactoryDefaults) {
            this.ResetToFactoryDefaults = ResetToFactoryDefaults;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ResetToFactoryDefaultsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ResetToFactoryDefaultsResponse ResetToFactoryDefaultsResponse;
        
        public ResetToFactoryDefaultsResponse1() {
        }
        
        public ResetToFactoryDefaultsResponse1(ResetToFactoryDefaultsResponse ResetToFactoryDefaultsResponse) {
            this.ResetToFactoryDefaultsResponse = ResetToFactoryDefaultsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class ConfigurationClient : System.ServiceModel.ClientBase<IConfiguration>, IConfiguration {
        
        public ConfigurationClient() {
        }
        
        public ConfigurationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ConfigurationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFactorySettingsResponse IConfiguration.GetFactorySettings(GetFactorySettingsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetFactorySettings(request));
        }
        
        public FactorySettingsType GetFactorySettings(GetFactorySettings GetFactorySettings1) {
            GetFactorySettingsRequest inValue = new GetFactorySettingsRequest();
            inValue.GetFactorySettings = GetFactorySettings1;
            GetFactorySettingsResponse retVal = ((IConfiguration)(this)).GetFactorySettings(inValue);
            return retVal.GetFactorySettingsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserSettingsResponse IConfiguration.GetUserSettings(GetUserSettingsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetUserSettings(request));
        }
        
        public PerDeviceUserSetttingsType GetUserSettings(GetUserSettings GetUserSettings1) {
            GetUserSettingsRequest inValue = new GetUserSettingsRequest();
            inValue.GetUserSettings = GetUserSettings1;
            GetUserSettingsResponse retVal = ((IConfiguration)(this)).GetUserSettings(inValue);
            return retVal.GetUserSettingsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetUserSettingsResponse1 IConfiguration.SetUserSettings(SetUserSettingsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetUserSettings(request));
        }
        
        public SetUserSettingsResponse SetUserSettings(PerDeviceUserSetttingsType SetUserSettings1) {
            SetUserSettingsRequest inValue = new SetUserSettingsRequest();
            inValue.SetUserSettings = SetUserSettings1;
            SetUserSettingsResponse1 retVal = ((IConfiguration)(this)).SetUserSettings(inValue);
            return retVal.SetUserSettingsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWaveNumberToDriveVoltageCalibrationTableResponse IConfiguration.GetWaveNumberToDriveVoltageCalibrationTable(GetWaveNumberToDriveVoltageCalibrationTableRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetWaveNumberToDriveVoltageCalibrationTable(request));
        }
        
        public string GetWaveNumberToDriveVoltageCalibrationTable(GetWaveNumberToDriveVoltageCalibrationTable GetWaveNumberToDriveVoltageCalibrationTable1) {
            GetWaveNumberToDriveVoltageCalibrationTableRequest inValue = new GetWaveNumberToDriveVoltageCalibrationTableRequest();
            inValue.GetWaveNumberToDriveVoltageCalibrationTable = GetWaveNumberToDriveVoltageCalibrationTable1;
            GetWaveNumberToDriveVoltageCalibrationTableResponse retVal = ((IConfiguration)(this)).GetWaveNumberToDriveVoltageCalibrationTable(inValue);
            return retVal.GetWaveNumberToDriveVoltageCalibrationTableResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCurrentToWaveNumberCalibrationTableResponse IConfiguration.GetCurrentToWaveNumberCalibrationTable(GetCurrentToWaveNumberCalibrationTableRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetCurrentToWaveNumberCalibrationTable(request));
        }
        
        public string GetCurrentToWaveNumberCalibrationTable(GetCurrentToWaveNumberCalibrationTable GetCurrentToWaveNumberCalibrationTable1) {
            GetCurrentToWaveNumberCalibrationTableRequest inValue = new GetCurrentToWaveNumberCalibrationTableRequest();
            inValue.GetCurrentToWaveNumberCalibrationTable = GetCurrentToWaveNumberCalibrationTable1;
            GetCurrentToWaveNumberCalibrationTableResponse retVal = ((IConfiguration)(this)).GetCurrentToWaveNumberCalibrationTable(inValue);
            return retVal.GetCurrentToWaveNumberCalibrationTableResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NormalizeCalibrationResponse IConfiguration.NormalizeCalibration(NormalizeCalibrationRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.NormalizeCalibration(request));
        }
        
        public string NormalizeCalibration(NormalizeCalibration NormalizeCalibration1) {
            NormalizeCalibrationRequest inValue = new NormalizeCalibrationRequest();
            inValue.NormalizeCalibration = NormalizeCalibration1;
            NormalizeCalibrationResponse retVal = ((IConfiguration)(this)).NormalizeCalibration(inValue);
            return retVal.NormalizeCalibrationResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResetToFactoryDefaultsResponse1 IConfiguration.ResetToFactoryDefaults(ResetToFactoryDefaultsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ResetToFactoryDefaults(request));
        }
        
        public ResetToFactoryDefaultsResponse ResetToFactoryDefaults(ResetToFactoryDefaults ResetToFactoryDefaults1) {
            ResetToFactoryDefaultsRequest inValue = new ResetToFactoryDefaultsRequest();
            inValue.ResetToFactoryDefaults = ResetToFactoryDefaults1;
            ResetToFactoryDefaultsResponse1 retVal = ((IConfiguration)(this)).ResetToFactoryDefaults(inValue);
            return retVal.ResetToFactoryDefaultsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetCurrentOperationStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetCurrentOperationStatus GetCurrentOperationStatus;
        
        public GetCurrentOperationStatusRequest() {
        }
        
        public GetCurrentOperationStatusRequest(GetCurrentOperationStatus GetCurrentOperationStatus) {
            this.GetCurrentOperationStatus = GetCurrentOperationStatus;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetCurrentOperationStatusResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetCurrentOperationStatusResponse GetCurrentOperationStatusResponse;
        
        public GetCurrentOperationStatusResponse1() {
        }
        
        public GetCurrentOperationStatusResponse1(GetCurrentOperationStatusResponse GetCurrentOperationStatusResponse) {
            this.GetCurrentOperationStatusResponse = GetCurrentOperationStatusResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class DeviceManagementClient : System.ServiceModel.ClientBase<IDeviceManagement>, IDeviceManagement {
        
        public DeviceManagementClient() {
        }
        
        public DeviceManagementClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DeviceManagementClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionDetailsResponse1 IDeviceManagement.GetVersionDetails(GetVersionDetailsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetVersionDetails(request));
        }
        
        public GetVersionDetailsResponse GetVersionDetails(GetVersionDetails GetVersionDetails1) {
            GetVersionDetailsRequest inValue = new GetVersionDetailsRequest();
            inValue.GetVersionDetails = GetVersionDetails1;
            GetVersionDetailsResponse1 retVal = ((IDeviceManagement)(this)).GetVersionDetails(inValue);
            return retVal.GetVersionDetailsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeviceNameResponse IDeviceManagement.GetDeviceName(GetDeviceNameRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetDeviceName(request));
        }
        
        public string GetDeviceName(GetDeviceName GetDeviceName1) {
            GetDeviceNameRequest inValue = new GetDeviceNameRequest();
            inValue.GetDeviceName = GetDeviceName1;
            GetDeviceNameResponse retVal = ((IDeviceManagement)(this)).GetDeviceName(inValue);
            return retVal.GetDeviceNameResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetDeviceNameResponse1 IDeviceManagement.SetDeviceName(SetDeviceNameRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetDeviceName(request));
        }
        
        public SetDeviceNameResponse SetDeviceName(string SetDeviceName1) {
            SetDeviceNameRequest inValue = new SetDeviceNameRequest();
            inValue.SetDeviceName = SetDeviceName1;
            SetDeviceNameResponse1 retVal = ((IDeviceManagement)(this)).SetDeviceName(inValue);
            return retVal.SetDeviceNameResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPowerStateSupportedResponse IDeviceManagement.GetPowerStateSupported(GetPowerStateSupportedRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetPowerStateSupported(request));
        }
        
        public bool GetPowerStateSupported(PowerStateType GetPowerStateSupported1) {
            GetPowerStateSupportedRequest inValue = new GetPowerStateSupportedRequest();
            inValue.GetPowerStateSupported = GetPowerStateSupported1;
            GetPowerStateSupportedResponse retVal = ((IDeviceManagement)(this)).GetPowerStateSupported(inValue);
            return retVal.GetPowerStateSupportedResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPowerStateResponse IDeviceManagement.GetPowerState(GetPowerStateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetPowerState(request));
        }
        
        public PowerStateType GetPowerState(GetPowerState GetPowerState1) {
            GetPowerStateRequest inValue = new GetPowerStateRequest();
            inValue.GetPowerState = GetPowerState1;
            GetPowerStateResponse retVal = ((IDeviceManagement)(this)).GetPowerState(inValue);
            return retVal.GetPowerStateResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetPowerStateResponse1 IDeviceManagement.SetPowerState(SetPowerStateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetPowerState(request));
        }
        
        public SetPowerStateResponse SetPowerState(PowerStateType SetPowerState1) {
            SetPowerStateRequest inValue = new SetPowerStateRequest();
            inValue.SetPowerState = SetPowerState1;
            SetPowerStateResponse1 retVal = ((IDeviceManagement)(this)).SetPowerState(inValue);
            return retVal.SetPowerStateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAlarmsResponse IDeviceManagement.GetAlarms(GetAlarmsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetAlarms(request));
        }
        
        public AlarmType[] GetAlarms(GetAlarms GetAlarms1) {
            GetAlarmsRequest inValue = new GetAlarmsRequest();
            inValue.GetAlarms = GetAlarms1;
            GetAlarmsResponse retVal = ((IDeviceManagement)(this)).GetAlarms(inValue);
            return retVal.GetAlarmsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ClearAlarmsResponse1 IDeviceManagement.ClearAlarms(ClearAlarmsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ClearAlarms(request));
        }
        
        public ClearAlarmsResponse ClearAlarms(ClearAlarms ClearAlarms1) {
            ClearAlarmsRequest inValue = new ClearAlarmsRequest();
            inValue.ClearAlarms = ClearAlarms1;
            ClearAlarmsResponse1 retVal = ((IDeviceManagement)(this)).ClearAlarms(inValue);
            return retVal.ClearAlarmsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeviceHealthResponse IDeviceManagement.GetDeviceHealth(GetDeviceHealthRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetDeviceHealth(request));
        }
        
        public DeviceHealthType GetDeviceHealth(GetDeviceHealth GetDeviceHealth1) {
            GetDeviceHealthRequest inValue = new GetDeviceHealthRequest();
            inValue.GetDeviceHealth = GetDeviceHealth1;
            GetDeviceHealthResponse retVal = ((IDeviceManagement)(this)).GetDeviceHealth(inValue);
            return retVal.GetDeviceHealthResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBatteryStatusResponse IDeviceManagement.GetBatteryStatus(GetBatteryStatusRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetBatteryStatus(request));
        }
        
        public BatteryStatusType GetBatteryStatus(GetBatteryStatus GetBatteryStatus1) {
            GetBatteryStatusRequest inValue = new GetBatteryStatusRequest();
            inValue.GetBatteryStatus = GetBatteryStatus1;
            GetBatteryStatusResponse retVal = ((IDeviceManagement)(this)).GetBatteryStatus(inValue);
            return retVal.GetBatteryStatusResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTECPowerConsumptionResponse IDeviceManagement.GetTECPowerConsumption(GetTECPowerConsumptionRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetTECPowerConsumption(request));
        }
        
        public TECPowerConsumptionStatsType GetTECPowerConsumption(GetTECPowerConsumption GetTECPowerConsumption1) {
            GetTECPowerConsumptionRequest inValue = new GetTECPowerConsumptionRequest();
            inValue.GetTECPowerConsumption = GetTECPowerConsumption1;
            GetTECPowerConsumptionResponse retVal = ((IDeviceManagement)(this)).GetTECPowerConsumption(inValue);
            return retVal.GetTECPowerConsumptionResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCurrentOperationStatusResponse1 IDeviceManagement.GetCurrentOperationStatus(GetCurrentOperationStatusRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetCurrentOperationStatus(request));
        }
        
        public GetCurrentOperationStatusResponse GetCurrentOperationStatus(GetCurrentOperationStatus GetCurrentOperationStatus1) {
            GetCurrentOperationStatusRequest inValue = new GetCurrentOperationStatusRequest();
            inValue.GetCurrentOperationStatus = GetCurrentOperationStatus1;
            GetCurrentOperationStatusResponse1 retVal = ((IDeviceManagement)(this)).GetCurrentOperationStatus(inValue);
            return retVal.GetCurrentOperationStatusResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class RunLasersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public RunLasers RunLasers;
        
        public RunLasersRequest() {
        }
        
        public RunLasersRequest(RunLasers RunLasers) {
            this.RunLasers = RunLasers;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class RunLasersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="RunLasersResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public RunLasersResponseLaserOperationMeasurements[] RunLasersResponse1;
        
        public RunLasersResponse() {
        }
        
        public RunLasersResponse(RunLasersResponseLaserOperationMeasurements[] RunLasersResponse1) {
            this.RunLasersResponse1 = RunLasersResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetLaserPointerOnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetLaserPointerOn GetLaserPointerOn;
        
        public GetLaserPointerOnRequest() {
        }
        
        public GetLaserPointerOnRequest(GetLaserPointerOn GetLaserPointerOn) {
            this.GetLaserPointerOn = GetLaserPointerOn;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetLaserPointerOnResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetLaserPointerOnResponse", Order=0)]
        public bool GetLaserPointerOnResponse1;
        
        public GetLaserPointerOnResponse() {
        }
        
        public GetLaserPointerOnResponse(bool GetLaserPointerOnResponse1) {
            this.GetLaserPointerOnResponse1 = GetLaserPointerOnResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLaserPointerOnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public bool SetLaserPointerOn;
        
        public SetLaserPointerOnRequest() {
        }
        
        public SetLaserPointerOnRequest(bool SetLaserPointerOn) {
            this.SetLaserPointerOn = SetLaserPointerOn;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLaserPointerOnResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetLaserPointerOnResponse SetLaserPointerOnResponse;
        
        public SetLaserPointerOnResponse1() {
        }
        
        public SetLaserPointerOnResponse1(SetLaserPointerOnResponse SetLaserPointerOnResponse) {
            this.SetLaserPointerOnResponse = SetLaserPointerOnResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ReadSensorsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SensorRequestReadType ReadSensors;
        
        public ReadSensorsRequest() {
        }
        
        public ReadSensorsRequest(SensorRequestReadType ReadSensors) {
            this.ReadSensors = ReadSensors;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ReadSensorsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ReadSensorsResponse ReadSensorsResponse;
        
        public ReadSensorsResponse1() {
        }
        
        public ReadSensorsResponse1(ReadSensorsResponse ReadSensorsResponse) {
            this.ReadSensorsResponse = ReadSensorsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetSolenoidRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetSolenoid SetSolenoid;
        
        public SetSolenoidRequest() {
        }
        
        public SetSolenoidRequest(SetSolenoid SetSolenoid) {
            this.SetSolenoid = SetSolenoid;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetSolenoidResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetSolenoidResponse SetSolenoidResponse;
        
        public SetSolenoidResponse1() {
        }
        
        public SetSolenoidResponse1(SetSolenoidResponse SetSolenoidResponse) {
            this.SetSolenoidResponse = SetSolenoidResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetSolenoidRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetSolenoid GetSolenoid;
        
        public GetSolenoidRequest() {
        }
        
        public GetSolenoidRequest(GetSolenoid GetSolenoid) {
            this.GetSolenoid = GetSolenoid;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetSolenoidResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetSolenoidResponse", Order=0)]
        public SolenoidStateType GetSolenoidResponse1;
        
        public GetSolenoidResponse() {
        }
        
        public GetSolenoidResponse(SolenoidStateType GetSolenoidResponse1) {
            this.GetSolenoidResponse1 = GetSolenoidResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StopLasersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public StopLasers StopLasers;
        
        public StopLasersRequest() {
        }
        
        public StopLasersRequest(StopLasers StopLasers) {
            this.StopLasers = StopLasers;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StopLasersResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public StopLasersResponse StopLasersResponse;
        
        public StopLasersResponse1() {
        }
        
        public StopLasersResponse1(StopLasersResponse StopLasersResponse) {
            this.StopLasersResponse = StopLasersResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SweepScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SweepScan SweepScan;
        
        public SweepScanRequest() {
        }
        
        public SweepScanRequest(SweepScan SweepScan) {
            this.SweepScan = SweepScan;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SweepScanResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="SweepScanResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SpectrumTypeMeasurement[][] SweepScanResponse1;
        
        public SweepScanResponse() {
        }
        
        public SweepScanResponse(SpectrumTypeMeasurement[][] SweepScanResponse1) {
            this.SweepScanResponse1 = SweepScanResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StepScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public StepScan StepScan;
        
        public StepScanRequest() {
        }
        
        public StepScanRequest(StepScan StepScan) {
            this.StepScan = StepScan;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StepScanResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="StepScanResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SpectrumTypeMeasurement[][] StepScanResponse1;
        
        public StepScanResponse() {
        }
        
        public StepScanResponse(SpectrumTypeMeasurement[][] StepScanResponse1) {
            this.StepScanResponse1 = StepScanResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class MonitorScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public MonitorScan MonitorScan;
        
        public MonitorScanRequest() {
        }
        
        public MonitorScanRequest(MonitorScan MonitorScan) {
            this.MonitorScan = MonitorScan;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class MonitorScanResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="MonitorScanResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public MonitorScanResponseIntensityOverTimeMap[] MonitorScanResponse1;
        
        public MonitorScanResponse() {
        }
        
        public MonitorScanResponse(MonitorScanResponseIntensityOverTimeMap[] MonitorScanResponse1) {
            this.MonitorScanResponse1 = MonitorScanResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPeekRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ACUPeek ACUPeek;
        
        public ACUPeekRequest() {
        }
        
        public ACUPeekRequest(ACUPeek ACUPeek) {
            this.ACUPeek = ACUPeek;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPeekResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ACUPeekResponse ACUPeekResponse;
        
        public ACUPeekResponse1() {
        }
        
        public ACUPeekResponse1(ACUPeekResponse ACUPeekResponse) {
            this.ACUPeekResponse = ACUPeekResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPokeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ACUPoke ACUPoke;
        
        public ACUPokeRequest() {
        }
        
        public ACUPokeRequest(ACUPoke ACUPoke) {
            this.ACUPoke = ACUPoke;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPokeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ACUPokeResponse ACUPokeResponse;
        
        public ACUPokeResponse1() {
        }
        
        public ACUPokeResponse1(ACUPokeResponse ACUPokeResponse) {
            this.ACUPokeResponse = ACUPokeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CCUPeekRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public CCUPeek CCUPeek;
        
        public CCUPeekRequest() {
        }
        
        public CCUPeekRequest(CCUPeek CCUPeek) {
            this.CCUPeek = CCUPeek;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CCUPeekResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public CCUPeekResponse CCUPeekResponse;
        
        public CCUPeekResponse1() {
        }
        
        public CCUPeekResponse1(CCUPeekResponse CCUPeekResponse) {
            this.CCUPeekResponse = CCUPeekResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CCUPokeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public CCUPoke CCUPoke;
        
        public CCUPokeRequest() {
        }
        
        public CCUPokeRequest(CCUPoke CCUPoke) {
            this.CCUPoke = CCUPoke;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CCUPokeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public CCUPokeResponse CCUPokeResponse;
        
        public CCUPokeResponse1() {
        }
        
        public CCUPokeResponse1(CCUPokeResponse CCUPokeResponse) {
            this.CCUPokeResponse = CCUPokeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetLogLevelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetLogLevel GetLogLevel;
        
        public GetLogLevelRequest() {
        }
        
        public GetLogLevelRequest(GetLogLevel GetLogLevel) {
            this.GetLogLevel = GetLogLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetLogLevelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetLogLevelResponse", Order=0)]
        public string GetLogLevelResponse1;
        
        public GetLogLevelResponse() {
        }
        
        public GetLogLevelResponse(string GetLogLevelResponse1) {
            this.GetLogLevelResponse1 = GetLogLevelResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLogLevelRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetLogLevel SetLogLevel;
        
        public SetLogLevelRequest() {
        }
        
        public SetLogLevelRequest(SetLogLevel SetLogLevel) {
            this.SetLogLevel = SetLogLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLogLevelResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetLogLevelResponse SetLogLevelResponse;
        
        public SetLogLevelResponse1() {
        }
        
        public SetLogLevelResponse1(SetLogLevelResponse SetLogLevelResponse) {
            this.SetLogLevelResponse = SetLogLevelResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetLogHistoryLengthRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetLogHistoryLength GetLogHistoryLength;
        
        public GetLogHistoryLengthRequest() {
        }
        
        public GetLogHistoryLengthRequest(GetLogHistoryLength GetLogHistoryLength) {
            this.GetLogHistoryLength = GetLogHistoryLength;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetLogHistoryLengthResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetLogHistoryLengthResponse", Order=0)]
        public string GetLogHistoryLengthResponse1;
        
        public GetLogHistoryLengthResponse() {
        }
        
        public GetLogHistoryLengthResponse(string GetLogHistoryLengthResponse1) {
            this.GetLogHistoryLengthResponse1 = GetLogHistoryLengthResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLogHistoryLengthRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetLogHistoryLength SetLogHistoryLength;
        
        public SetLogHistoryLengthRequest() {
        }
        
        public SetLogHistoryLengthRequest(SetLogHistoryLength SetLogHistoryLength) {
            this.SetLogHistoryLength = SetLogHistoryLength;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLogHistoryLengthResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetLogHistoryLengthResponse SetLogHistoryLengthResponse;
        
        public SetLogHistoryLengthResponse1() {
        }
        
        public SetLogHistoryLengthResponse1(SetLogHistoryLengthResponse SetLogHistoryLengthResponse) {
            this.SetLogHistoryLengthResponse = SetLogHistoryLengthResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ClearLogsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ClearLogs ClearLogs;
        
        public ClearLogsRequest() {
        }
        
        public ClearLogsRequest(ClearLogs ClearLogs) {
            this.ClearLogs = ClearLogs;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ClearLogsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ClearLogsResponse ClearLogsResponse;
        
        public ClearLogsResponse1() {
        }
        
        public ClearLogsResponse1(ClearLogsResponse ClearLogsResponse) {
            this.ClearLogsResponse = ClearLogsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetLogsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetLogs GetLogs;
        
        public GetLogsRequest() {
        }
        
        public GetLogsRequest(GetLogs GetLogs) {
            this.GetLogs = GetLogs;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetLogsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetLogsResponse", Order=0)]
        public string GetLogsResponse1;
        
        public GetLogsResponse() {
        }
        
        public GetLogsResponse(string GetLogsResponse1) {
            this.GetLogsResponse1 = GetLogsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ReadMirrorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ReadMirror ReadMirror;
        
        public ReadMirrorRequest() {
        }
        
        public ReadMirrorRequest(ReadMirror ReadMirror) {
            this.ReadMirror = ReadMirror;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ReadMirrorResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public ReadMirrorResponse ReadMirrorResponse;
        
        public ReadMirrorResponse1() {
        }
        
        public ReadMirrorResponse1(ReadMirrorResponse ReadMirrorResponse) {
            this.ReadMirrorResponse = ReadMirrorResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLaserTemperatureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetLaserTemperature SetLaserTemperature;
        
        public SetLaserTemperatureRequest() {
        }
        
        public SetLaserTemperatureRequest(SetLaserTemperature SetLaserTemperature) {
            this.SetLaserTemperature = SetLaserTemperature;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLaserTemperatureResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetLaserTemperatureResponse SetLaserTemperatureResponse;
        
        public SetLaserTemperatureResponse1() {
        }
        
        public SetLaserTemperatureResponse1(SetLaserTemperatureResponse SetLaserTemperatureResponse) {
            this.SetLaserTemperatureResponse = SetLaserTemperatureResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetDeviceDescriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetDeviceDescription GetDeviceDescription;
        
        public GetDeviceDescriptionRequest() {
        }
        
        public GetDeviceDescriptionRequest(GetDeviceDescription GetDeviceDescription) {
            this.GetDeviceDescription = GetDeviceDescription;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetDeviceDescriptionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetDeviceDescriptionResponse", Order=0)]
        public DeviceDescriptionType GetDeviceDescriptionResponse1;
        
        public GetDeviceDescriptionResponse() {
        }
        
        public GetDeviceDescriptionResponse(DeviceDescriptionType GetDeviceDescriptionResponse1) {
            this.GetDeviceDescriptionResponse1 = GetDeviceDescriptionResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetDeviceDescriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public DeviceDescriptionType SetDeviceDescription;
        
        public SetDeviceDescriptionRequest() {
        }
        
        public SetDeviceDescriptionRequest(DeviceDescriptionType SetDeviceDescription) {
            this.SetDeviceDescription = SetDeviceDescription;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetDeviceDescriptionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetDeviceDescriptionResponse SetDeviceDescriptionResponse;
        
        public SetDeviceDescriptionResponse1() {
        }
        
        public SetDeviceDescriptionResponse1(SetDeviceDescriptionResponse SetDeviceDescriptionResponse) {
            this.SetDeviceDescriptionResponse = SetDeviceDescriptionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetFactorySettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public FactorySettingsType SetFactorySettings;
        
        public SetFactorySettingsRequest() {
        }
        
        public SetFactorySettingsRequest(FactorySettingsType SetFactorySettings) {
            this.SetFactorySettings = SetFactorySettings;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetFactorySettingsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetFactorySettingsResponse SetFactorySettingsResponse;
        
        public SetFactorySettingsResponse1() {
        }
        
        public SetFactorySettingsResponse1(SetFactorySettingsResponse SetFactorySettingsResponse) {
            this.SetFactorySettingsResponse = SetFactorySettingsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLaserOnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetLaserOn SetLaserOn;
        
        public SetLaserOnRequest() {
        }
        
        public SetLaserOnRequest(SetLaserOn SetLaserOn) {
            this.SetLaserOn = SetLaserOn;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLaserOnResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetLaserOnResponse SetLaserOnResponse;
        
        public SetLaserOnResponse1() {
        }
        
        public SetLaserOnResponse1(SetLaserOnResponse SetLaserOnResponse) {
            this.SetLaserOnResponse = SetLaserOnResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLaserOffRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public SetLaserOff SetLaserOff;
        
        public SetLaserOffRequest() {
        }
        
        public SetLaserOffRequest(SetLaserOff SetLaserOff) {
            this.SetLaserOff = SetLaserOff;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetLaserOffResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="SetLaserOffResponse", Order=0)]
        public string SetLaserOffResponse1;
        
        public SetLaserOffResponse() {
        }
        
        public SetLaserOffResponse(string SetLaserOffResponse1) {
            this.SetLaserOffResponse1 = SetLaserOffResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class RunMirrorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public RunMirror RunMirror;
        
        public RunMirrorRequest() {
        }
        
        public RunMirrorRequest(RunMirror RunMirror) {
            this.RunMirror = RunMirror;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class RunMirrorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="RunMirrorResponse", Order=0)]
        public string RunMirrorResponse1;
        
        public RunMirrorResponse() {
        }
        
        public RunMirrorResponse(string RunMirrorResponse1) {
            this.RunMirrorResponse1 = RunMirrorResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StopMirrorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public StopMirror StopMirror;
        
        public StopMirrorRequest() {
        }
        
        public StopMirrorRequest(StopMirror StopMirror) {
            this.StopMirror = StopMirror;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StopMirrorResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public StopMirrorResponse StopMirrorResponse;
        
        public StopMirrorResponse1() {
        }
        
        public StopMirrorResponse1(StopMirrorResponse StopMirrorResponse) {
            this.StopMirrorResponse = StopMirrorResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class MirrorMoveRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public MirrorMove MirrorMove;
        
        public MirrorMoveRequest() {
        }
        
        public MirrorMoveRequest(MirrorMove MirrorMove) {
            this.MirrorMove = MirrorMove;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class MirrorMoveResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="MirrorMoveResponse", Order=0)]
        public string MirrorMoveResponse1;
        
        public MirrorMoveResponse() {
        }
        
        public MirrorMoveResponse(string MirrorMoveResponse1) {
            this.MirrorMoveResponse1 = MirrorMoveResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetInstalledTunersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Order=0)]
        public GetInstalledTuners GetInstalledTuners;
        
        public GetInstalledTunersRequest() {
        }
        
        public GetInstalledTunersRequest(GetInstalledTuners GetInstalledTuners) {
            this.GetInstalledTuners = GetInstalledTuners;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetInstalledTunersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/", Name="GetInstalledTunersResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public uint[] GetInstalledTunersResponse1;
        
        public GetInstalledTunersResponse() {
        }
        
        public GetInstalledTunersResponse(uint[] GetInstalledTunersResponse1) {
            this.GetInstalledTunersResponse1 = GetInstalledTunersResponse1;
        }
    }
    
}
