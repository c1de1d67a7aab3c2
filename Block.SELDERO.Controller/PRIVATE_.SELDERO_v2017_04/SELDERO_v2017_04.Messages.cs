// WCF client layer of the SELDERO v2017_04 protocol: message contracts and clients of the
// service interfaces, in the form svcutil gives them (the generated file was lost).
namespace PRIVATE_.SELDERO_v2017_04 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class PersistenceClearRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PersistenceClear PersistenceClear;
        
        public PersistenceClearRequest() {
        }
        
        public PersistenceClearRequest(PersistenceClear PersistenceClear) {
            this.PersistenceClear = PersistenceClear;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class PersistenceClearResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PersistenceClearResponse PersistenceClearResponse;
        
        public PersistenceClearResponse1() {
        }
        
        public PersistenceClearResponse1(PersistenceClearResponse PersistenceClearResponse) {
            this.PersistenceClearResponse = PersistenceClearResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class PersistenceGetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PersistenceGet PersistenceGet;
        
        public PersistenceGetRequest() {
        }
        
        public PersistenceGetRequest(PersistenceGet PersistenceGet) {
            this.PersistenceGet = PersistenceGet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class PersistenceGetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="PersistenceGetResponse", Order=0)]
        public string PersistenceGetResponse1;
        
        public PersistenceGetResponse() {
        }
        
        public PersistenceGetResponse(string PersistenceGetResponse1) {
            this.PersistenceGetResponse1 = PersistenceGetResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class PersistencePutRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PersistencePut PersistencePut;
        
        public PersistencePutRequest() {
        }
        
        public PersistencePutRequest(PersistencePut PersistencePut) {
            this.PersistencePut = PersistencePut;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class PersistencePutResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PersistencePutResponse PersistencePutResponse;
        
        public PersistencePutResponse1() {
        }
        
        public PersistencePutResponse1(PersistencePutResponse PersistencePutResponse) {
            this.PersistencePutResponse = PersistencePutResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class PersistenceListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PersistenceList PersistenceList;
        
        public PersistenceListRequest() {
        }
        
        public PersistenceListRequest(PersistenceList PersistenceList) {
            this.PersistenceList = PersistenceList;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class PersistenceListResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PersistenceListResponse PersistenceListResponse;
        
        public PersistenceListResponse1() {
        }
        
        public PersistenceListResponse1(PersistenceListResponse PersistenceListResponse) {
            this.PersistenceListResponse = PersistenceListResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class BasicPersistenceClient : System.ServiceModel.ClientBase<IBasicPersistence>, IBasicPersistence {
        
        public BasicPersistenceClient() {
        }
        
        public BasicPersistenceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BasicPersistenceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PersistenceClearResponse1 IBasicPersistence.PersistenceClear(PersistenceClearRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.PersistenceClear(request));
        }
        
        public PersistenceClearResponse PersistenceClear(PersistenceClear PersistenceClear1) {
            PersistenceClearRequest inValue = new PersistenceClearRequest();
            inValue.PersistenceClear = PersistenceClear1;
            PersistenceClearResponse1 retVal = ((IBasicPersistence)(this)).PersistenceClear(inValue);
            return retVal.PersistenceClearResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PersistenceGetResponse IBasicPersistence.PersistenceGet(PersistenceGetRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.PersistenceGet(request));
        }
        
        public string PersistenceGet(PersistenceGet PersistenceGet1) {
            PersistenceGetRequest inValue = new PersistenceGetRequest();
            inValue.PersistenceGet = PersistenceGet1;
            PersistenceGetResponse retVal = ((IBasicPersistence)(this)).PersistenceGet(inValue);
            return retVal.PersistenceGetResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PersistencePutResponse1 IBasicPersistence.PersistencePut(PersistencePutRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.PersistencePut(request));
        }
        
        public PersistencePutResponse PersistencePut(PersistencePut PersistencePut1) {
            PersistencePutRequest inValue = new PersistencePutRequest();
            inValue.PersistencePut = PersistencePut1;
            PersistencePutResponse1 retVal = ((IBasicPersistence)(this)).PersistencePut(inValue);
            return retVal.PersistencePutResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PersistenceListResponse1 IBasicPersistence.PersistenceList(PersistenceListRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.PersistenceList(request));
        }
        
        public PersistenceListResponse PersistenceList(PersistenceList PersistenceList1) {
            PersistenceListRequest inValue = new PersistenceListRequest();
            inValue.PersistenceList = PersistenceList1;
            PersistenceListResponse1 retVal = ((IBasicPersistence)(this)).PersistenceList(inValue);
            return retVal.PersistenceListResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetFactorySettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="GetFactorySettingsResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="GetUserSettingsResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public GetVersionDetailsResponse GetVersionDetailsResponse;
        
        public GetVersionDetailsResponse1() {
        }
        
        public GetVersionDetailsResponse1(GetVersionDetailsResponse GetVersionDetailsResponse) {
            this.GetVersionDetailsResponse = GetVersionDetailsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetAppConfigurationsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public GetAppConfigurations GetAppConfigurations;
        
        public GetAppConfigurationsRequest() {
        }
        
        public GetAppConfigurationsRequest(GetAppConfigurations GetAppConfigurations) {
            this.GetAppConfigurations = GetAppConfigurations;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetAppConfigurationsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="GetAppConfigurationsResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public AppConfigurationType[] GetAppConfigurationsResponse1;
        
        public GetAppConfigurationsResponse() {
        }
        
        public GetAppConfigurationsResponse(AppConfigurationType[] GetAppConfigurationsResponse1) {
            this.GetAppConfigurationsResponse1 = GetAppConfigurationsResponse1;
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
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAppConfigurationsResponse IConfiguration.GetAppConfigurations(GetAppConfigurationsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetAppConfigurations(request));
        }
        
        public AppConfigurationType[] GetAppConfigurations(GetAppConfigurations GetAppConfigurations1) {
            GetAppConfigurationsRequest inValue = new GetAppConfigurationsRequest();
            inValue.GetAppConfigurations = GetAppConfigurations1;
            GetAppConfigurationsResponse retVal = ((IConfiguration)(this)).GetAppConfigurations(inValue);
            return retVal.GetAppConfigurationsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetDeviceNameRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="GetDeviceNameResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="GetPowerStateResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="GetAlarmsResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="GetBatteryStatusResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public GetNetworkAdaptersStatus GetNetworkAdaptersStatus;
        
        public GetNetworkAdaptersStatusRequest() {
        }
        
        public GetNetworkAdaptersStatusRequest(GetNetworkAdaptersStatus GetNetworkAdaptersStatus) {
            this.GetNetworkAdaptersStatus = GetNetworkAdaptersStatus;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class LockRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public Lock Lock;
        
        public LockRequest() {
        }
        
        public LockRequest(Lock Lock) {
            this.Lock = Lock;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class LockResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public LockResponse LockResponse;
        
        public LockResponse1() {
        }
        
        public LockResponse1(LockResponse LockResponse) {
            this.LockResponse = LockResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class UnLockResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public UnLockResponse UnLockResponse;
        
        public UnLockResponse1() {
        }
        
        public UnLockResponse1(UnLockResponse UnLockResponse) {
            this.UnLockResponse = UnLockResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StopLasersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ReadSensorsResponse ReadSensorsResponse;
        
        public ReadSensorsResponse1() {
        }
        
        public ReadSensorsResponse1(ReadSensorsResponse ReadSensorsResponse) {
            this.ReadSensorsResponse = ReadSensorsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetLaserPointerOnRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="GetLaserPointerOnResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public SetLaserPointerOnResponse SetLaserPointerOnResponse;
        
        public SetLaserPointerOnResponse1() {
        }
        
        public SetLaserPointerOnResponse1(SetLaserPointerOnResponse SetLaserPointerOnResponse) {
            this.SetLaserPointerOnResponse = SetLaserPointerOnResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetToggleSwitchStateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public GetToggleSwitchState GetToggleSwitchState;
        
        public GetToggleSwitchStateRequest() {
        }
        
        public GetToggleSwitchStateRequest(GetToggleSwitchState GetToggleSwitchState) {
            this.GetToggleSwitchState = GetToggleSwitchState;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetToggleSwitchStateResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="GetToggleSwitchStateResponse", Order=0)]
        public ToggleStateType GetToggleSwitchStateResponse1;
        
        public GetToggleSwitchStateResponse() {
        }
        
        public GetToggleSwitchStateResponse(ToggleStateType GetToggleSwitchStateResponse1) {
            this.GetToggleSwitchStateResponse1 = GetToggleSwitchStateResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetToggleSwitchStateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public SetToggleSwitchState SetToggleSwitchState;
        
        public SetToggleSwitchStateRequest() {
        }
        
        public SetToggleSwitchStateRequest(SetToggleSwitchState SetToggleSwitchState) {
            this.SetToggleSwitchState = SetToggleSwitchState;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetToggleSwitchStateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public SetToggleSwitchStateResponse SetToggleSwitchStateResponse;
        
        public SetToggleSwitchStateResponse1() {
        }
        
        public SetToggleSwitchStateResponse1(SetToggleSwitchStateResponse SetToggleSwitchStateResponse) {
            this.SetToggleSwitchStateResponse = SetToggleSwitchStateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StepScanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="StepScanResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="SweepScanResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="InterleavedScanResponse", Order=0)]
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
    internal class StepTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="StepTuneResponse", Order=0)]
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
    internal class MoveTuneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="MoveTuneResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public LaserMoveResultsItemDetailType[] MoveTuneResponse1;
        
        public MoveTuneResponse() {
        }
        
        public MoveTuneResponse(LaserMoveResultsItemDetailType[] MoveTuneResponse1) {
            this.MoveTuneResponse1 = MoveTuneResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class DelayRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public DelayResponse DelayResponse;
        
        public DelayResponse1() {
        }
        
        public DelayResponse1(DelayResponse DelayResponse) {
            this.DelayResponse = DelayResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceAddRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ScanPersistenceAdd ScanPersistenceAdd;
        
        public ScanPersistenceAddRequest() {
        }
        
        public ScanPersistenceAddRequest(ScanPersistenceAdd ScanPersistenceAdd) {
            this.ScanPersistenceAdd = ScanPersistenceAdd;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceAddResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ScanPersistenceAddResponse ScanPersistenceAddResponse;
        
        public ScanPersistenceAddResponse1() {
        }
        
        public ScanPersistenceAddResponse1(ScanPersistenceAddResponse ScanPersistenceAddResponse) {
            this.ScanPersistenceAddResponse = ScanPersistenceAddResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceAdvanceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ScanPersistenceAdvance ScanPersistenceAdvance;
        
        public ScanPersistenceAdvanceRequest() {
        }
        
        public ScanPersistenceAdvanceRequest(ScanPersistenceAdvance ScanPersistenceAdvance) {
            this.ScanPersistenceAdvance = ScanPersistenceAdvance;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceAdvanceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="ScanPersistenceAdvanceResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public uint[] ScanPersistenceAdvanceResponse1;
        
        public ScanPersistenceAdvanceResponse() {
        }
        
        public ScanPersistenceAdvanceResponse(uint[] ScanPersistenceAdvanceResponse1) {
            this.ScanPersistenceAdvanceResponse1 = ScanPersistenceAdvanceResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceClearRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ScanPersistenceClear ScanPersistenceClear;
        
        public ScanPersistenceClearRequest() {
        }
        
        public ScanPersistenceClearRequest(ScanPersistenceClear ScanPersistenceClear) {
            this.ScanPersistenceClear = ScanPersistenceClear;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceClearResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ScanPersistenceClearResponse ScanPersistenceClearResponse;
        
        public ScanPersistenceClearResponse1() {
        }
        
        public ScanPersistenceClearResponse1(ScanPersistenceClearResponse ScanPersistenceClearResponse) {
            this.ScanPersistenceClearResponse = ScanPersistenceClearResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceExportRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ScanPersistenceExport ScanPersistenceExport;
        
        public ScanPersistenceExportRequest() {
        }
        
        public ScanPersistenceExportRequest(ScanPersistenceExport ScanPersistenceExport) {
            this.ScanPersistenceExport = ScanPersistenceExport;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceExportResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ScanPersistenceExportResponse ScanPersistenceExportResponse;
        
        public ScanPersistenceExportResponse1() {
        }
        
        public ScanPersistenceExportResponse1(ScanPersistenceExportResponse ScanPersistenceExportResponse) {
            this.ScanPersistenceExportResponse = ScanPersistenceExportResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceGetAuxScanDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ScanPersistenceGetAuxScanData ScanPersistenceGetAuxScanData;
        
        public ScanPersistenceGetAuxScanDataRequest() {
        }
        
        public ScanPersistenceGetAuxScanDataRequest(ScanPersistenceGetAuxScanData ScanPersistenceGetAuxScanData) {
            this.ScanPersistenceGetAuxScanData = ScanPersistenceGetAuxScanData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceGetAuxScanDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="ScanPersistenceGetAuxScanDataResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ScanPersistenceGetAuxScanDataResponseScan[] ScanPersistenceGetAuxScanDataResponse1;
        
        public ScanPersistenceGetAuxScanDataResponse() {
        }
        
        public ScanPersistenceGetAuxScanDataResponse(ScanPersistenceGetAuxScanDataResponseScan[] ScanPersistenceGetAuxScanDataResponse1) {
            this.ScanPersistenceGetAuxScanDataResponse1 = ScanPersistenceGetAuxScanDataResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceGetFolderSummaryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ScanPersistenceGetFolderSummary ScanPersistenceGetFolderSummary;
        
        public ScanPersistenceGetFolderSummaryRequest() {
        }
        
        public ScanPersistenceGetFolderSummaryRequest(ScanPersistenceGetFolderSummary ScanPersistenceGetFolderSummary) {
            this.ScanPersistenceGetFolderSummary = ScanPersistenceGetFolderSummary;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPeekRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public ACUPeek ACUPeek;
        
        public ACUPeekRequest() {
        }
        
        public ACUPeekRequest(ACUPeek ACUPeek) {
            this.ACUPeek = ACUPeek;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPeekResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="ACUPeekResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public uint[] ACUPeekResponse1;
        
        public ACUPeekResponse() {
        }
        
        public ACUPeekResponse(uint[] ACUPeekResponse1) {
            this.ACUPeekResponse1 = ACUPeekResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPokeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public CCUPeek CCUPeek;
        
        public CCUPeekRequest() {
        }
        
        public CCUPeekRequest(CCUPeek CCUPeek) {
            this.CCUPeek = CCUPeek;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CCUPeekResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="CCUPeekResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public uint[] CCUPeekResponse1;
        
        public CCUPeekResponse() {
        }
        
        public CCUPeekResponse(uint[] CCUPeekResponse1) {
            this.CCUPeekResponse1 = CCUPeekResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CCUPokeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public CCUPokeResponse CCUPokeResponse;
        
        public CCUPokeResponse1() {
        }
        
        public CCUPokeResponse1(CCUPokeResponse CCUPokeResponse) {
            this.CCUPokeResponse = CCUPokeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class BackDoorRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public string[] BackDoor;
        
        public BackDoorRequest() {
        }
        
        public BackDoorRequest(string[] BackDoor) {
            this.BackDoor = BackDoor;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class BackDoorResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Name="BackDoorResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public string[] BackDoorResponse1;
        
        public BackDoorResponse() {
        }
        
        public BackDoorResponse(string[] BackDoorResponse1) {
            this.BackDoorResponse1 = BackDoorResponse1;
        }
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
        ACUPeekResponse ILowLevelHardwareAccess.ACUPeek(ACUPeekRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ACUPeek(request));
        }
        
        public uint[] ACUPeek(ACUPeek ACUPeek1) {
            ACUPeekRequest inValue = new ACUPeekRequest();
            inValue.ACUPeek = ACUPeek1;
            ACUPeekResponse retVal = ((ILowLevelHardwareAccess)(this)).ACUPeek(inValue);
            return retVal.ACUPeekResponse1;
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
        CCUPeekResponse ILowLevelHardwareAccess.CCUPeek(CCUPeekRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.CCUPeek(request));
        }
        
        public uint[] CCUPeek(CCUPeek CCUPeek1) {
            CCUPeekRequest inValue = new CCUPeekRequest();
            inValue.CCUPeek = CCUPeek1;
            CCUPeekResponse retVal = ((ILowLevelHardwareAccess)(this)).CCUPeek(inValue);
            return retVal.CCUPeekResponse1;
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
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BackDoorResponse ILowLevelHardwareAccess.BackDoor(BackDoorRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.BackDoor(request));
        }
        
        public string[] BackDoor(string[] BackDoor1) {
            BackDoorRequest inValue = new BackDoorRequest();
            inValue.BackDoor = BackDoor1;
            BackDoorResponse retVal = ((ILowLevelHardwareAccess)(this)).BackDoor(inValue);
            return retVal.BackDoorResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetInstalledTunersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public GetInstalledTuners GetInstalledTuners;
        
        public GetInstalledTunersRequest() {
        }
        
        public GetInstalledTunersRequest(GetInstalledTuners GetInstalledTuners) {
            this.GetInstalledTuners = GetInstalledTuners;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetFactorySettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public SetFactorySettingsResponse SetFactorySettingsResponse;
        
        public SetFactorySettingsResponse1() {
        }
        
        public SetFactorySettingsResponse1(SetFactorySettingsResponse SetFactorySettingsResponse) {
            this.SetFactorySettingsResponse = SetFactorySettingsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetDeviceDescriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public SetDeviceDescriptionResponse SetDeviceDescriptionResponse;
        
        public SetDeviceDescriptionResponse1() {
        }
        
        public SetDeviceDescriptionResponse1(SetDeviceDescriptionResponse SetDeviceDescriptionResponse) {
            this.SetDeviceDescriptionResponse = SetDeviceDescriptionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class UpdateAppConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public UpdateAppConfiguration UpdateAppConfiguration;
        
        public UpdateAppConfigurationRequest() {
        }
        
        public UpdateAppConfigurationRequest(UpdateAppConfiguration UpdateAppConfiguration) {
            this.UpdateAppConfiguration = UpdateAppConfiguration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class UpdateAppConfigurationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public UpdateAppConfigurationResponse UpdateAppConfigurationResponse;
        
        public UpdateAppConfigurationResponse1() {
        }
        
        public UpdateAppConfigurationResponse1(UpdateAppConfigurationResponse UpdateAppConfigurationResponse) {
            this.UpdateAppConfigurationResponse = UpdateAppConfigurationResponse;
        }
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
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetDeviceDescriptionResponse1 IManufacturing.SetDeviceDescription(SetDeviceDescriptionRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetDeviceDescription(request));
        }
        
        public SetDeviceDescriptionResponse SetDeviceDescription(DeviceDescriptionType SetDeviceDescription1) {
            SetDeviceDescriptionRequest inValue = new SetDeviceDescriptionRequest();
            inValue.SetDeviceDescription = SetDeviceDescription1;
            SetDeviceDescriptionResponse1 retVal = ((IManufacturing)(this)).SetDeviceDescription(inValue);
            return retVal.SetDeviceDescriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateAppConfigurationResponse1 IManufacturing.UpdateAppConfiguration(UpdateAppConfigurationRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.UpdateAppConfiguration(request));
        }
        
        public UpdateAppConfigurationResponse UpdateAppConfiguration(UpdateAppConfiguration UpdateAppConfiguration1) {
            UpdateAppConfigurationRequest inValue = new UpdateAppConfigurationRequest();
            inValue.UpdateAppConfiguration = UpdateAppConfiguration1;
            UpdateAppConfigurationResponse1 retVal = ((IManufacturing)(this)).UpdateAppConfiguration(inValue);
            return retVal.UpdateAppConfigurationResponse;
        }
    }
    
}
