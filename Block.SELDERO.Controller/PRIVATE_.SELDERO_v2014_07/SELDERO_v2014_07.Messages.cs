// WCF client layer of the SELDERO v2014_07 protocol: message contracts and clients of the
// service interfaces, in the form svcutil gives them (the generated file was lost).
namespace PRIVATE_.SELDERO_v2014_07 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetFactorySettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetFactorySettingsResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetUserSettingsResponse", Order=0)]
        public UserSetttingsType GetUserSettingsResponse1;
        
        public GetUserSettingsResponse() {
        }
        
        public GetUserSettingsResponse(UserSetttingsType GetUserSettingsResponse1) {
            this.GetUserSettingsResponse1 = GetUserSettingsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetUserSettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public UserSetttingsType SetUserSettings;
        
        public SetUserSettingsRequest() {
        }
        
        public SetUserSettingsRequest(UserSetttingsType SetUserSettings) {
            this.SetUserSettings = SetUserSettings;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetUserSettingsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public SetUserSettingsResponse SetUserSettingsResponse;
        
        public SetUserSettingsResponse1() {
        }
        
        public SetUserSettingsResponse1(SetUserSettingsResponse SetUserSettingsResponse) {
            this.SetUserSettingsResponse = SetUserSettingsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ResetToFactoryDefaultsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public ResetToFactoryDefaultsResponse ResetToFactoryDefaultsResponse;
        
        public ResetToFactoryDefaultsResponse1() {
        }
        
        public ResetToFactoryDefaultsResponse1(ResetToFactoryDefaultsResponse ResetToFactoryDefaultsResponse) {
            this.ResetToFactoryDefaultsResponse = ResetToFactoryDefaultsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetVersionDetailsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public GetVersionDetails GetVersionDetails;
        
        public GetVersionDetailsRequest() {
        }
        
        public GetVersionDetailsRequest(GetVersionDetails GetVersionDetails) {
            this.GetVersionDetails = GetVersionDetails;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetVersionDetailsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public GetVersionDetailsResponse GetVersionDetailsResponse;
        
        public GetVersionDetailsResponse1() {
        }
        
        public GetVersionDetailsResponse1(GetVersionDetailsResponse GetVersionDetailsResponse) {
            this.GetVersionDetailsResponse = GetVersionDetailsResponse;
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
        
        public UserSetttingsType GetUserSettings(GetUserSettings GetUserSettings1) {
            GetUserSettingsRequest inValue = new GetUserSettingsRequest();
            inValue.GetUserSettings = GetUserSettings1;
            GetUserSettingsResponse retVal = ((IConfiguration)(this)).GetUserSettings(inValue);
            return retVal.GetUserSettingsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetUserSettingsResponse1 IConfiguration.SetUserSettings(SetUserSettingsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetUserSettings(request));
        }
        
        public SetUserSettingsResponse SetUserSettings(UserSetttingsType SetUserSettings1) {
            SetUserSettingsRequest inValue = new SetUserSettingsRequest();
            inValue.SetUserSettings = SetUserSettings1;
            SetUserSettingsResponse1 retVal = ((IConfiguration)(this)).SetUserSettings(inValue);
            return retVal.SetUserSettingsResponse;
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
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionDetailsResponse1 IConfiguration.GetVersionDetails(GetVersionDetailsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetVersionDetails(request));
        }
        
        public GetVersionDetailsResponse GetVersionDetails(GetVersionDetails GetVersionDetails1) {
            GetVersionDetailsRequest inValue = new GetVersionDetailsRequest();
            inValue.GetVersionDetails = GetVersionDetails1;
            GetVersionDetailsResponse1 retVal = ((IConfiguration)(this)).GetVersionDetails(inValue);
            return retVal.GetVersionDetailsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CaptureDeviceDiagnosticsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public CaptureDeviceDiagnostics CaptureDeviceDiagnostics;
        
        public CaptureDeviceDiagnosticsRequest() {
        }
        
        public CaptureDeviceDiagnosticsRequest(CaptureDeviceDiagnostics CaptureDeviceDiagnostics) {
            this.CaptureDeviceDiagnostics = CaptureDeviceDiagnostics;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CaptureDeviceDiagnosticsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public CaptureDeviceDiagnosticsResponse CaptureDeviceDiagnosticsResponse;
        
        public CaptureDeviceDiagnosticsResponse1() {
        }
        
        public CaptureDeviceDiagnosticsResponse1(CaptureDeviceDiagnosticsResponse CaptureDeviceDiagnosticsResponse) {
            this.CaptureDeviceDiagnosticsResponse = CaptureDeviceDiagnosticsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetDeviceDescriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetDeviceDescriptionResponse", Order=0)]
        public DeviceDescriptionType GetDeviceDescriptionResponse1;
        
        public GetDeviceDescriptionResponse() {
        }
        
        public GetDeviceDescriptionResponse(DeviceDescriptionType GetDeviceDescriptionResponse1) {
            this.GetDeviceDescriptionResponse1 = GetDeviceDescriptionResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetDeviceNameRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public GetDeviceName GetDeviceName;
        
        public GetDeviceNameRequest() {
        }
        
        public GetDeviceNameRequest(GetDeviceName GetDeviceName) {
            this.GetDeviceName = GetDeviceName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetDeviceNameResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetDeviceNameResponse", Order=0)]
        public string GetDeviceNameResponse1;
        
        public GetDeviceNameResponse() {
        }
        
        public GetDeviceNameResponse(string GetDeviceNameResponse1) {
            this.GetDeviceNameResponse1 = GetDeviceNameResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetDeviceNameRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public string SetDeviceName;
        
        public SetDeviceNameRequest() {
        }
        
        public SetDeviceNameRequest(string SetDeviceName) {
            this.SetDeviceName = SetDeviceName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetDeviceNameResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public SetDeviceNameResponse SetDeviceNameResponse;
        
        public SetDeviceNameResponse1() {
        }
        
        public SetDeviceNameResponse1(SetDeviceNameResponse SetDeviceNameResponse) {
            this.SetDeviceNameResponse = SetDeviceNameResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetPowerStateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public GetPowerState GetPowerState;
        
        public GetPowerStateRequest() {
        }
        
        public GetPowerStateRequest(GetPowerState GetPowerState) {
            this.GetPowerState = GetPowerState;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetPowerStateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetPowerStateResponse", Order=0)]
        public PowerStateType GetPowerStateResponse1;
        
        public GetPowerStateResponse() {
        }
        
        public GetPowerStateResponse(PowerStateType GetPowerStateResponse1) {
            this.GetPowerStateResponse1 = GetPowerStateResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetPowerStateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public PowerStateType SetPowerState;
        
        public SetPowerStateRequest() {
        }
        
        public SetPowerStateRequest(PowerStateType SetPowerState) {
            this.SetPowerState = SetPowerState;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetPowerStateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public SetPowerStateResponse SetPowerStateResponse;
        
        public SetPowerStateResponse1() {
        }
        
        public SetPowerStateResponse1(SetPowerStateResponse SetPowerStateResponse) {
            this.SetPowerStateResponse = SetPowerStateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetAlarmsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public GetAlarms GetAlarms;
        
        public GetAlarmsRequest() {
        }
        
        public GetAlarmsRequest(GetAlarms GetAlarms) {
            this.GetAlarms = GetAlarms;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetAlarmsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetAlarmsResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public AlarmType[] GetAlarmsResponse1;
        
        public GetAlarmsResponse() {
        }
        
        public GetAlarmsResponse(AlarmType[] GetAlarmsResponse1) {
            this.GetAlarmsResponse1 = GetAlarmsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ClearAlarmsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public ClearAlarms ClearAlarms;
        
        public ClearAlarmsRequest() {
        }
        
        public ClearAlarmsRequest(ClearAlarms ClearAlarms) {
            this.ClearAlarms = ClearAlarms;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ClearAlarmsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public ClearAlarmsResponse ClearAlarmsResponse;
        
        public ClearAlarmsResponse1() {
        }
        
        public ClearAlarmsResponse1(ClearAlarmsResponse ClearAlarmsResponse) {
            this.ClearAlarmsResponse = ClearAlarmsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetBatteryStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public GetBatteryStatus GetBatteryStatus;
        
        public GetBatteryStatusRequest() {
        }
        
        public GetBatteryStatusRequest(GetBatteryStatus GetBatteryStatus) {
            this.GetBatteryStatus = GetBatteryStatus;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetBatteryStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetBatteryStatusResponse", Order=0)]
        public BatteryStatusType GetBatteryStatusResponse1;
        
        public GetBatteryStatusResponse() {
        }
        
        public GetBatteryStatusResponse(BatteryStatusType GetBatteryStatusResponse1) {
            this.GetBatteryStatusResponse1 = GetBatteryStatusResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetCurrentOperationStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public GetCurrentOperationStatusResponse GetCurrentOperationStatusResponse;
        
        public GetCurrentOperationStatusResponse1() {
        }
        
        public GetCurrentOperationStatusResponse1(GetCurrentOperationStatusResponse GetCurrentOperationStatusResponse) {
            this.GetCurrentOperationStatusResponse = GetCurrentOperationStatusResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetNetworkAdaptersStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public GetNetworkAdaptersStatus GetNetworkAdaptersStatus;
        
        public GetNetworkAdaptersStatusRequest() {
        }
        
        public GetNetworkAdaptersStatusRequest(GetNetworkAdaptersStatus GetNetworkAdaptersStatus) {
            this.GetNetworkAdaptersStatus = GetNetworkAdaptersStatus;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetNetworkAdaptersStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetNetworkAdaptersStatusResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public NetworkAdapaterStatusType[] GetNetworkAdaptersStatusResponse1;
        
        public GetNetworkAdaptersStatusResponse() {
        }
        
        public GetNetworkAdaptersStatusResponse(NetworkAdapaterStatusType[] GetNetworkAdaptersStatusResponse1) {
            this.GetNetworkAdaptersStatusResponse1 = GetNetworkAdaptersStatusResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetAvailableUpdatesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public GetAvailableUpdates GetAvailableUpdates;
        
        public GetAvailableUpdatesRequest() {
        }
        
        public GetAvailableUpdatesRequest(GetAvailableUpdates GetAvailableUpdates) {
            this.GetAvailableUpdates = GetAvailableUpdates;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetAvailableUpdatesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetAvailableUpdatesResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public GetAvailableUpdatesResponseAvailableUpdate[] GetAvailableUpdatesResponse1;
        
        public GetAvailableUpdatesResponse() {
        }
        
        public GetAvailableUpdatesResponse(GetAvailableUpdatesResponseAvailableUpdate[] GetAvailableUpdatesResponse1) {
            this.GetAvailableUpdatesResponse1 = GetAvailableUpdatesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class InstallUpdateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public InstallUpdate InstallUpdate;
        
        public InstallUpdateRequest() {
        }
        
        public InstallUpdateRequest(InstallUpdate InstallUpdate) {
            this.InstallUpdate = InstallUpdate;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class InstallUpdateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public InstallUpdateResponse InstallUpdateResponse;
        
        public InstallUpdateResponse1() {
        }
        
        public InstallUpdateResponse1(InstallUpdateResponse InstallUpdateResponse) {
            this.InstallUpdateResponse = InstallUpdateResponse;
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
        CaptureDeviceDiagnosticsResponse1 IDeviceManagement.CaptureDeviceDiagnostics(CaptureDeviceDiagnosticsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.CaptureDeviceDiagnostics(request));
        }
        
        public CaptureDeviceDiagnosticsResponse CaptureDeviceDiagnostics(CaptureDeviceDiagnostics CaptureDeviceDiagnostics1) {
            CaptureDeviceDiagnosticsRequest inValue = new CaptureDeviceDiagnosticsRequest();
            inValue.CaptureDeviceDiagnostics = CaptureDeviceDiagnostics1;
            CaptureDeviceDiagnosticsResponse1 retVal = ((IDeviceManagement)(this)).CaptureDeviceDiagnostics(inValue);
            return retVal.CaptureDeviceDiagnosticsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeviceDescriptionResponse IDeviceManagement.GetDeviceDescription(GetDeviceDescriptionRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetDeviceDescription(request));
        }
        
        public DeviceDescriptionType GetDeviceDescription(GetDeviceDescription GetDeviceDescription1) {
            GetDeviceDescriptionRequest inValue = new GetDeviceDescriptionRequest();
            inValue.GetDeviceDescription = GetDeviceDescription1;
            GetDeviceDescriptionResponse retVal = ((IDeviceManagement)(this)).GetDeviceDescription(inValue);
            return retVal.GetDeviceDescriptionResponse1;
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
        GetCurrentOperationStatusResponse1 IDeviceManagement.GetCurrentOperationStatus(GetCurrentOperationStatusRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetCurrentOperationStatus(request));
        }
        
        public GetCurrentOperationStatusResponse GetCurrentOperationStatus(GetCurrentOperationStatus GetCurrentOperationStatus1) {
            GetCurrentOperationStatusRequest inValue = new GetCurrentOperationStatusRequest();
            inValue.GetCurrentOperationStatus = GetCurrentOperationStatus1;
            GetCurrentOperationStatusResponse1 retVal = ((IDeviceManagement)(this)).GetCurrentOperationStatus(inValue);
            return retVal.GetCurrentOperationStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNetworkAdaptersStatusResponse IDeviceManagement.GetNetworkAdaptersStatus(GetNetworkAdaptersStatusRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetNetworkAdaptersStatus(request));
        }
        
        public NetworkAdapaterStatusType[] GetNetworkAdaptersStatus(GetNetworkAdaptersStatus GetNetworkAdaptersStatus1) {
            GetNetworkAdaptersStatusRequest inValue = new GetNetworkAdaptersStatusRequest();
            inValue.GetNetworkAdaptersStatus = GetNetworkAdaptersStatus1;
            GetNetworkAdaptersStatusResponse retVal = ((IDeviceManagement)(this)).GetNetworkAdaptersStatus(inValue);
            return retVal.GetNetworkAdaptersStatusResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAvailableUpdatesResponse IDeviceManagement.GetAvailableUpdates(GetAvailableUpdatesRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetAvailableUpdates(request));
        }
        
        public GetAvailableUpdatesResponseAvailableUpdate[] GetAvailableUpdates(GetAvailableUpdates GetAvailableUpdates1) {
            GetAvailableUpdatesRequest inValue = new GetAvailableUpdatesRequest();
            inValue.GetAvailableUpdates = GetAvailableUpdates1;
            GetAvailableUpdatesResponse retVal = ((IDeviceManagement)(this)).GetAvailableUpdates(inValue);
            return retVal.GetAvailableUpdatesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        InstallUpdateResponse1 IDeviceManagement.InstallUpdate(InstallUpdateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.InstallUpdate(request));
        }
        
        public InstallUpdateResponse InstallUpdate(InstallUpdate InstallUpdate1) {
            InstallUpdateRequest inValue = new InstallUpdateRequest();
            inValue.InstallUpdate = InstallUpdate1;
            InstallUpdateResponse1 retVal = ((IDeviceManagement)(this)).InstallUpdate(inValue);
            return retVal.InstallUpdateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StopLasersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public StopLasersResponse StopLasersResponse;
        
        public StopLasersResponse1() {
        }
        
        public StopLasersResponse1(StopLasersResponse StopLasersResponse) {
            this.StopLasersResponse = StopLasersResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ReadSensorsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public ReadSensorsResponse ReadSensorsResponse;
        
        public ReadSensorsResponse1() {
        }
        
        public ReadSensorsResponse1(ReadSensorsResponse ReadSensorsResponse) {
            this.ReadSensorsResponse = ReadSensorsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class MoveTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public MoveTune MoveTune;
        
        public MoveTuneRequest() {
        }
        
        public MoveTuneRequest(MoveTune MoveTune) {
            this.MoveTune = MoveTune;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class MoveTuneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="MoveTuneResponse", Order=0)]
        public LaserMoveResultsItemDetailType MoveTuneResponse1;
        
        public MoveTuneResponse() {
        }
        
        public MoveTuneResponse(LaserMoveResultsItemDetailType MoveTuneResponse1) {
            this.MoveTuneResponse1 = MoveTuneResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StepTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public StepTune StepTune;
        
        public StepTuneRequest() {
        }
        
        public StepTuneRequest(StepTune StepTune) {
            this.StepTune = StepTune;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StepTuneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="StepTuneResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public LaserMoveResultsItemDetailType[] StepTuneResponse1;
        
        public StepTuneResponse() {
        }
        
        public StepTuneResponse(LaserMoveResultsItemDetailType[] StepTuneResponse1) {
            this.StepTuneResponse1 = StepTuneResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SweepTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public SweepTune SweepTune;
        
        public SweepTuneRequest() {
        }
        
        public SweepTuneRequest(SweepTune SweepTune) {
            this.SweepTune = SweepTune;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SweepTuneResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public SweepTuneResponse SweepTuneResponse;
        
        public SweepTuneResponse1() {
        }
        
        public SweepTuneResponse1(SweepTuneResponse SweepTuneResponse) {
            this.SweepTuneResponse = SweepTuneResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ExternallyControlledTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public ExternallyControlledTune ExternallyControlledTune;
        
        public ExternallyControlledTuneRequest() {
        }
        
        public ExternallyControlledTuneRequest(ExternallyControlledTune ExternallyControlledTune) {
            this.ExternallyControlledTune = ExternallyControlledTune;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ExternallyControlledTuneResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public ExternallyControlledTuneResponse ExternallyControlledTuneResponse;
        
        public ExternallyControlledTuneResponse1() {
        }
        
        public ExternallyControlledTuneResponse1(ExternallyControlledTuneResponse ExternallyControlledTuneResponse) {
            this.ExternallyControlledTuneResponse = ExternallyControlledTuneResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class DelayRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public string Delay;
        
        public DelayRequest() {
        }
        
        public DelayRequest(string Delay) {
            this.Delay = Delay;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class DelayResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public DelayResponse DelayResponse;
        
        public DelayResponse1() {
        }
        
        public DelayResponse1(DelayResponse DelayResponse) {
            this.DelayResponse = DelayResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StepScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="StepScanResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SpectrumTypeMeasurement[] StepScanResponse1;
        
        public StepScanResponse() {
        }
        
        public StepScanResponse(SpectrumTypeMeasurement[] StepScanResponse1) {
            this.StepScanResponse1 = StepScanResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SweepScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="SweepScanResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SpectrumTypeMeasurement[] SweepScanResponse1;
        
        public SweepScanResponse() {
        }
        
        public SweepScanResponse(SpectrumTypeMeasurement[] SweepScanResponse1) {
            this.SweepScanResponse1 = SweepScanResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class InterleavedScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public InterleavedScan InterleavedScan;
        
        public InterleavedScanRequest() {
        }
        
        public InterleavedScanRequest(InterleavedScan InterleavedScan) {
            this.InterleavedScan = InterleavedScan;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class InterleavedScanResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="InterleavedScanResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SpectrumTypeMeasurement[] InterleavedScanResponse1;
        
        public InterleavedScanResponse() {
        }
        
        public InterleavedScanResponse(SpectrumTypeMeasurement[] InterleavedScanResponse1) {
            this.InterleavedScanResponse1 = InterleavedScanResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetLaserPointerOnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetLaserPointerOnResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public SetLaserPointerOnResponse SetLaserPointerOnResponse;
        
        public SetLaserPointerOnResponse1() {
        }
        
        public SetLaserPointerOnResponse1(SetLaserPointerOnResponse SetLaserPointerOnResponse) {
            this.SetLaserPointerOnResponse = SetLaserPointerOnResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", ConfigurationName="SELDERO_v2014_07.ILaserOperation")]
    internal interface ILaserOperation {
        
        [System.ServiceModel.OperationContractAttribute(Action="StopLasers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StopLasersResponse1 StopLasers(StopLasersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ReadSensors", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ReadSensorsResponse1 ReadSensors(ReadSensorsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="MoveTune", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        MoveTuneResponse MoveTune(MoveTuneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="StepTune", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StepTuneResponse StepTune(StepTuneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SweepTune", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SweepTuneResponse1 SweepTune(SweepTuneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ExternallyControlledTune", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ExternallyControlledTuneResponse1 ExternallyControlledTune(ExternallyControlledTuneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Delay", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DelayResponse1 Delay(DelayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="StepScan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        StepScanResponse StepScan(StepScanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SweepScan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SweepScanResponse SweepScan(SweepScanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="InterleavedScan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InterleavedScanResponse InterleavedScan(InterleavedScanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetLaserPointerOn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetLaserPointerOnResponse GetLaserPointerOn(GetLaserPointerOnRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetLaserPointerOn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLaserPointerOnResponse1 SetLaserPointerOn(SetLaserPointerOnRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class LaserOperationClient : System.ServiceModel.ClientBase<ILaserOperation>, ILaserOperation {
        
        public LaserOperationClient() {
        }
        
        public LaserOperationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LaserOperationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StopLasersResponse1 ILaserOperation.StopLasers(StopLasersRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.StopLasers(request));
        }
        
        public StopLasersResponse StopLasers(StopLasers StopLasers1) {
            StopLasersRequest inValue = new StopLasersRequest();
            inValue.StopLasers = StopLasers1;
            StopLasersResponse1 retVal = ((ILaserOperation)(this)).StopLasers(inValue);
            return retVal.StopLasersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadSensorsResponse1 ILaserOperation.ReadSensors(ReadSensorsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ReadSensors(request));
        }
        
        public ReadSensorsResponse ReadSensors(SensorRequestReadType ReadSensors1) {
            ReadSensorsRequest inValue = new ReadSensorsRequest();
            inValue.ReadSensors = ReadSensors1;
            ReadSensorsResponse1 retVal = ((ILaserOperation)(this)).ReadSensors(inValue);
            return retVal.ReadSensorsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MoveTuneResponse ILaserOperation.MoveTune(MoveTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.MoveTune(request));
        }
        
        public LaserMoveResultsItemDetailType MoveTune(MoveTune MoveTune1) {
            MoveTuneRequest inValue = new MoveTuneRequest();
            inValue.MoveTune = MoveTune1;
            MoveTuneResponse retVal = ((ILaserOperation)(this)).MoveTune(inValue);
            return retVal.MoveTuneResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StepTuneResponse ILaserOperation.StepTune(StepTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.StepTune(request));
        }
        
        public LaserMoveResultsItemDetailType[] StepTune(StepTune StepTune1) {
            StepTuneRequest inValue = new StepTuneRequest();
            inValue.StepTune = StepTune1;
            StepTuneResponse retVal = ((ILaserOperation)(this)).StepTune(inValue);
            return retVal.StepTuneResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SweepTuneResponse1 ILaserOperation.SweepTune(SweepTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SweepTune(request));
        }
        
        public SweepTuneResponse SweepTune(SweepTune SweepTune1) {
            SweepTuneRequest inValue = new SweepTuneRequest();
            inValue.SweepTune = SweepTune1;
            SweepTuneResponse1 retVal = ((ILaserOperation)(this)).SweepTune(inValue);
            return retVal.SweepTuneResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ExternallyControlledTuneResponse1 ILaserOperation.ExternallyControlledTune(ExternallyControlledTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ExternallyControlledTune(request));
        }
        
        public ExternallyControlledTuneResponse ExternallyControlledTune(ExternallyControlledTune ExternallyControlledTune1) {
            ExternallyControlledTuneRequest inValue = new ExternallyControlledTuneRequest();
            inValue.ExternallyControlledTune = ExternallyControlledTune1;
            ExternallyControlledTuneResponse1 retVal = ((ILaserOperation)(this)).ExternallyControlledTune(inValue);
            return retVal.ExternallyControlledTuneResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DelayResponse1 ILaserOperation.Delay(DelayRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.Delay(request));
        }
        
        public DelayResponse Delay(string Delay1) {
            DelayRequest inValue = new DelayRequest();
            inValue.Delay = Delay1;
            DelayResponse1 retVal = ((ILaserOperation)(this)).Delay(inValue);
            return retVal.DelayResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StepScanResponse ILaserOperation.StepScan(StepScanRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.StepScan(request));
        }
        
        public SpectrumTypeMeasurement[] StepScan(StepScan StepScan1) {
            StepScanRequest inValue = new StepScanRequest();
            inValue.StepScan = StepScan1;
            StepScanResponse retVal = ((ILaserOperation)(this)).StepScan(inValue);
            return retVal.StepScanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SweepScanResponse ILaserOperation.SweepScan(SweepScanRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SweepScan(request));
        }
        
        public SpectrumTypeMeasurement[] SweepScan(SweepScan SweepScan1) {
            SweepScanRequest inValue = new SweepScanRequest();
            inValue.SweepScan = SweepScan1;
            SweepScanResponse retVal = ((ILaserOperation)(this)).SweepScan(inValue);
            return retVal.SweepScanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        InterleavedScanResponse ILaserOperation.InterleavedScan(InterleavedScanRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.InterleavedScan(request));
        }
        
        public SpectrumTypeMeasurement[] InterleavedScan(InterleavedScan InterleavedScan1) {
            InterleavedScanRequest inValue = new InterleavedScanRequest();
            inValue.InterleavedScan = InterleavedScan1;
            InterleavedScanResponse retVal = ((ILaserOperation)(this)).InterleavedScan(inValue);
            return retVal.InterleavedScanResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLaserPointerOnResponse ILaserOperation.GetLaserPointerOn(GetLaserPointerOnRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetLaserPointerOn(request));
        }
        
        public bool GetLaserPointerOn(GetLaserPointerOn GetLaserPointerOn1) {
            GetLaserPointerOnRequest inValue = new GetLaserPointerOnRequest();
            inValue.GetLaserPointerOn = GetLaserPointerOn1;
            GetLaserPointerOnResponse retVal = ((ILaserOperation)(this)).GetLaserPointerOn(inValue);
            return retVal.GetLaserPointerOnResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetLaserPointerOnResponse1 ILaserOperation.SetLaserPointerOn(SetLaserPointerOnRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetLaserPointerOn(request));
        }
        
        public SetLaserPointerOnResponse SetLaserPointerOn(bool SetLaserPointerOn1) {
            SetLaserPointerOnRequest inValue = new SetLaserPointerOnRequest();
            inValue.SetLaserPointerOn = SetLaserPointerOn1;
            SetLaserPointerOnResponse1 retVal = ((ILaserOperation)(this)).SetLaserPointerOn(inValue);
            return retVal.SetLaserPointerOnResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPeekRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public CCUPokeResponse CCUPokeResponse;
        
        public CCUPokeResponse1() {
        }
        
        public CCUPokeResponse1(CCUPokeResponse CCUPokeResponse) {
            this.CCUPokeResponse = CCUPokeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", ConfigurationName="SELDERO_v2014_07.ILowLevelHardwareAccess")]
    internal interface ILowLevelHardwareAccess {
        
        [System.ServiceModel.OperationContractAttribute(Action="ACUPeek", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ACUPeekResponse1 ACUPeek(ACUPeekRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ACUPoke", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ACUPokeResponse1 ACUPoke(ACUPokeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="CCUPeek", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CCUPeekResponse1 CCUPeek(CCUPeekRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="CCUPoke", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CCUPokeResponse1 CCUPoke(CCUPokeRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class LowLevelHardwareAccessClient : System.ServiceModel.ClientBase<ILowLevelHardwareAccess>, ILowLevelHardwareAccess {
        
        public LowLevelHardwareAccessClient() {
        }
        
        public LowLevelHardwareAccessClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LowLevelHardwareAccessClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ACUPeekResponse1 ILowLevelHardwareAccess.ACUPeek(ACUPeekRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ACUPeek(request));
        }
        
        public ACUPeekResponse ACUPeek(ACUPeek ACUPeek1) {
            ACUPeekRequest inValue = new ACUPeekRequest();
            inValue.ACUPeek = ACUPeek1;
            ACUPeekResponse1 retVal = ((ILowLevelHardwareAccess)(this)).ACUPeek(inValue);
            return retVal.ACUPeekResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ACUPokeResponse1 ILowLevelHardwareAccess.ACUPoke(ACUPokeRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ACUPoke(request));
        }
        
        public ACUPokeResponse ACUPoke(ACUPoke ACUPoke1) {
            ACUPokeRequest inValue = new ACUPokeRequest();
            inValue.ACUPoke = ACUPoke1;
            ACUPokeResponse1 retVal = ((ILowLevelHardwareAccess)(this)).ACUPoke(inValue);
            return retVal.ACUPokeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CCUPeekResponse1 ILowLevelHardwareAccess.CCUPeek(CCUPeekRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.CCUPeek(request));
        }
        
        public CCUPeekResponse CCUPeek(CCUPeek CCUPeek1) {
            CCUPeekRequest inValue = new CCUPeekRequest();
            inValue.CCUPeek = CCUPeek1;
            CCUPeekResponse1 retVal = ((ILowLevelHardwareAccess)(this)).CCUPeek(inValue);
            return retVal.CCUPeekResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CCUPokeResponse1 ILowLevelHardwareAccess.CCUPoke(CCUPokeRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.CCUPoke(request));
        }
        
        public CCUPokeResponse CCUPoke(CCUPoke CCUPoke1) {
            CCUPokeRequest inValue = new CCUPokeRequest();
            inValue.CCUPoke = CCUPoke1;
            CCUPokeResponse1 retVal = ((ILowLevelHardwareAccess)(this)).CCUPoke(inValue);
            return retVal.CCUPokeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetInstalledTunersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Name="GetInstalledTunersResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public uint[] GetInstalledTunersResponse1;
        
        public GetInstalledTunersResponse() {
        }
        
        public GetInstalledTunersResponse(uint[] GetInstalledTunersResponse1) {
            this.GetInstalledTunersResponse1 = GetInstalledTunersResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetFactorySettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", Order=0)]
        public SetFactorySettingsResponse SetFactorySettingsResponse;
        
        public SetFactorySettingsResponse1() {
        }
        
        public SetFactorySettingsResponse1(SetFactorySettingsResponse SetFactorySettingsResponse) {
            this.SetFactorySettingsResponse = SetFactorySettingsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2014-07/SELDERO/", ConfigurationName="SELDERO_v2014_07.IManufacturing")]
    internal interface IManufacturing {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetInstalledTuners", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetInstalledTunersResponse GetInstalledTuners(GetInstalledTunersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetFactorySettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetFactorySettingsResponse1 SetFactorySettings(SetFactorySettingsRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class ManufacturingClient : System.ServiceModel.ClientBase<IManufacturing>, IManufacturing {
        
        public ManufacturingClient() {
        }
        
        public ManufacturingClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ManufacturingClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetInstalledTunersResponse IManufacturing.GetInstalledTuners(GetInstalledTunersRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetInstalledTuners(request));
        }
        
        public uint[] GetInstalledTuners(GetInstalledTuners GetInstalledTuners1) {
            GetInstalledTunersRequest inValue = new GetInstalledTunersRequest();
            inValue.GetInstalledTuners = GetInstalledTuners1;
            GetInstalledTunersResponse retVal = ((IManufacturing)(this)).GetInstalledTuners(inValue);
            return retVal.GetInstalledTunersResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetFactorySettingsResponse1 IManufacturing.SetFactorySettings(SetFactorySettingsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetFactorySettings(request));
        }
        
        public SetFactorySettingsResponse SetFactorySettings(FactorySettingsType SetFactorySettings1) {
            SetFactorySettingsRequest inValue = new SetFactorySettingsRequest();
            inValue.SetFactorySettings = SetFactorySettings1;
            SetFactorySettingsResponse1 retVal = ((IManufacturing)(this)).SetFactorySettings(inValue);
            return retVal.SetFactorySettingsResponse;
        }
    }
    
}
