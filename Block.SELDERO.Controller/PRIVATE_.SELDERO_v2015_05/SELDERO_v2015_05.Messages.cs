// WCF client layer of the SELDERO v2015_05 protocol: message contracts and clients of the
// service interfaces, in the form svcutil gives them (the generated file was lost).
namespace PRIVATE_.SELDERO_v2015_05 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class PersistenceClearRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="PersistenceGetResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetFactorySettingsResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetUserSettingsResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
    internal class GetAnalysisEnginesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public GetAnalysisEngines GetAnalysisEngines;
        
        public GetAnalysisEnginesRequest() {
        }
        
        public GetAnalysisEnginesRequest(GetAnalysisEngines GetAnalysisEngines) {
            this.GetAnalysisEngines = GetAnalysisEngines;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetAnalysisEnginesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetAnalysisEnginesResponse", Order=0)]
        public string GetAnalysisEnginesResponse1;
        
        public GetAnalysisEnginesResponse() {
        }
        
        public GetAnalysisEnginesResponse(string GetAnalysisEnginesResponse1) {
            this.GetAnalysisEnginesResponse1 = GetAnalysisEnginesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class AnalyzeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public Analyze Analyze;
        
        public AnalyzeRequest() {
        }
        
        public AnalyzeRequest(Analyze Analyze) {
            this.Analyze = Analyze;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class AnalyzeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="AnalyzeResponse", Order=0)]
        public string AnalyzeResponse1;
        
        public AnalyzeResponse() {
        }
        
        public AnalyzeResponse(string AnalyzeResponse1) {
            this.AnalyzeResponse1 = AnalyzeResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CaptureDeviceDiagnosticsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetDeviceDescriptionResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetDeviceNameResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetPowerStateResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetAlarmsResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetBatteryStatusResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetNetworkAdaptersStatusResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetAvailableUpdatesResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public InstallUpdateResponse InstallUpdateResponse;
        
        public InstallUpdateResponse1() {
        }
        
        public InstallUpdateResponse1(InstallUpdateResponse InstallUpdateResponse) {
            this.InstallUpdateResponse = InstallUpdateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class LockRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public LockResponse LockResponse;
        
        public LockResponse1() {
        }
        
        public LockResponse1(LockResponse LockResponse) {
            this.LockResponse = LockResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class UnLockRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public UnLock UnLock;
        
        public UnLockRequest() {
        }
        
        public UnLockRequest(UnLock UnLock) {
            this.UnLock = UnLock;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class UnLockResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public UnLockResponse UnLockResponse;
        
        public UnLockResponse1() {
        }
        
        public UnLockResponse1(UnLockResponse UnLockResponse) {
            this.UnLockResponse = UnLockResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetNetworkConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public GetNetworkConfiguration GetNetworkConfiguration;
        
        public GetNetworkConfigurationRequest() {
        }
        
        public GetNetworkConfigurationRequest(GetNetworkConfiguration GetNetworkConfiguration) {
            this.GetNetworkConfiguration = GetNetworkConfiguration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetNetworkConfigurationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetNetworkConfigurationResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public NetworkInterfaceConfigurationType[] GetNetworkConfigurationResponse1;
        
        public GetNetworkConfigurationResponse() {
        }
        
        public GetNetworkConfigurationResponse(NetworkInterfaceConfigurationType[] GetNetworkConfigurationResponse1) {
            this.GetNetworkConfigurationResponse1 = GetNetworkConfigurationResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetNetworkConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public NetworkInterfaceConfigurationType[] SetNetworkConfiguration;
        
        public SetNetworkConfigurationRequest() {
        }
        
        public SetNetworkConfigurationRequest(NetworkInterfaceConfigurationType[] SetNetworkConfiguration) {
            this.SetNetworkConfiguration = SetNetworkConfiguration;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetNetworkConfigurationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public SetNetworkConfigurationResponse SetNetworkConfigurationResponse;
        
        public SetNetworkConfigurationResponse1() {
        }
        
        public SetNetworkConfigurationResponse1(SetNetworkConfigurationResponse SetNetworkConfigurationResponse) {
            this.SetNetworkConfigurationResponse = SetNetworkConfigurationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanWIFIRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public ScanWIFI ScanWIFI;
        
        public ScanWIFIRequest() {
        }
        
        public ScanWIFIRequest(ScanWIFI ScanWIFI) {
            this.ScanWIFI = ScanWIFI;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanWIFIResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public ScanWIFIResponse ScanWIFIResponse;
        
        public ScanWIFIResponse1() {
        }
        
        public ScanWIFIResponse1(ScanWIFIResponse ScanWIFIResponse) {
            this.ScanWIFIResponse = ScanWIFIResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class StopLasersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetLaserPointerOnResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="GetToggleSwitchStateResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="StepScanResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="SweepScanResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="InterleavedScanResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="StepTuneResponse", Order=0)]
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
    internal class MoveTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="MoveTuneResponse", Order=0)]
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
    internal class SweepTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public SweepTuneResponse SweepTuneResponse;
        
        public SweepTuneResponse1() {
        }
        
        public SweepTuneResponse1(SweepTuneResponse SweepTuneResponse) {
            this.SweepTuneResponse = SweepTuneResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class DelayRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public DelayResponse DelayResponse;
        
        public DelayResponse1() {
        }
        
        public DelayResponse1(DelayResponse DelayResponse) {
            this.DelayResponse = DelayResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ExternallyControlledTuneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public ExternallyControlledTuneResponse ExternallyControlledTuneResponse;
        
        public ExternallyControlledTuneResponse1() {
        }
        
        public ExternallyControlledTuneResponse1(ExternallyControlledTuneResponse ExternallyControlledTuneResponse) {
            this.ExternallyControlledTuneResponse = ExternallyControlledTuneResponse;
        }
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
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetToggleSwitchStateResponse ILaserOperation.GetToggleSwitchState(GetToggleSwitchStateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetToggleSwitchState(request));
        }
        
        public ToggleStateType GetToggleSwitchState(GetToggleSwitchState GetToggleSwitchState1) {
            GetToggleSwitchStateRequest inValue = new GetToggleSwitchStateRequest();
            inValue.GetToggleSwitchState = GetToggleSwitchState1;
            GetToggleSwitchStateResponse retVal = ((ILaserOperation)(this)).GetToggleSwitchState(inValue);
            return retVal.GetToggleSwitchStateResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetToggleSwitchStateResponse1 ILaserOperation.SetToggleSwitchState(SetToggleSwitchStateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetToggleSwitchState(request));
        }
        
        public SetToggleSwitchStateResponse SetToggleSwitchState(SetToggleSwitchState SetToggleSwitchState1) {
            SetToggleSwitchStateRequest inValue = new SetToggleSwitchStateRequest();
            inValue.SetToggleSwitchState = SetToggleSwitchState1;
            SetToggleSwitchStateResponse1 retVal = ((ILaserOperation)(this)).SetToggleSwitchState(inValue);
            return retVal.SetToggleSwitchStateResponse;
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
        MoveTuneResponse ILaserOperation.MoveTune(MoveTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.MoveTune(request));
        }
        
        public LaserMoveResultsItemDetailType[] MoveTune(MoveTune MoveTune1) {
            MoveTuneRequest inValue = new MoveTuneRequest();
            inValue.MoveTune = MoveTune1;
            MoveTuneResponse retVal = ((ILaserOperation)(this)).MoveTune(inValue);
            return retVal.MoveTuneResponse1;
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
        ExternallyControlledTuneResponse1 ILaserOperation.ExternallyControlledTune(ExternallyControlledTuneRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ExternallyControlledTune(request));
        }
        
        public ExternallyControlledTuneResponse ExternallyControlledTune(ExternallyControlledTune ExternallyControlledTune1) {
            ExternallyControlledTuneRequest inValue = new ExternallyControlledTuneRequest();
            inValue.ExternallyControlledTune = ExternallyControlledTune1;
            ExternallyControlledTuneResponse1 retVal = ((ILaserOperation)(this)).ExternallyControlledTune(inValue);
            return retVal.ExternallyControlledTuneResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CCUPeekResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="CCUPeekResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="BackDoorResponse", Order=0)]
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
    internal class ScanPersistenceAddRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="ScanPersistenceAdvanceResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="ScanPersistenceGetAuxScanDataResponse", Order=0)]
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
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public ScanPersistenceGetFolderSummary ScanPersistenceGetFolderSummary;
        
        public ScanPersistenceGetFolderSummaryRequest() {
        }
        
        public ScanPersistenceGetFolderSummaryRequest(ScanPersistenceGetFolderSummary ScanPersistenceGetFolderSummary) {
            this.ScanPersistenceGetFolderSummary = ScanPersistenceGetFolderSummary;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceGetFolderSummaryResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public ScanPersistenceGetFolderSummaryResponse ScanPersistenceGetFolderSummaryResponse;
        
        public ScanPersistenceGetFolderSummaryResponse1() {
        }
        
        public ScanPersistenceGetFolderSummaryResponse1(ScanPersistenceGetFolderSummaryResponse ScanPersistenceGetFolderSummaryResponse) {
            this.ScanPersistenceGetFolderSummaryResponse = ScanPersistenceGetFolderSummaryResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceGetScanDetailsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public ScanPersistenceGetScanDetails ScanPersistenceGetScanDetails;
        
        public ScanPersistenceGetScanDetailsRequest() {
        }
        
        public ScanPersistenceGetScanDetailsRequest(ScanPersistenceGetScanDetails ScanPersistenceGetScanDetails) {
            this.ScanPersistenceGetScanDetails = ScanPersistenceGetScanDetails;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceGetScanDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="ScanPersistenceGetScanDetailsResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public PersistentScanDetailsType[] ScanPersistenceGetScanDetailsResponse1;
        
        public ScanPersistenceGetScanDetailsResponse() {
        }
        
        public ScanPersistenceGetScanDetailsResponse(PersistentScanDetailsType[] ScanPersistenceGetScanDetailsResponse1) {
            this.ScanPersistenceGetScanDetailsResponse1 = ScanPersistenceGetScanDetailsResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceSubsetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public ScanPersistenceSubset ScanPersistenceSubset;
        
        public ScanPersistenceSubsetRequest() {
        }
        
        public ScanPersistenceSubsetRequest(ScanPersistenceSubset ScanPersistenceSubset) {
            this.ScanPersistenceSubset = ScanPersistenceSubset;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceSubsetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Name="ScanPersistenceSubsetResponse", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public uint[] ScanPersistenceSubsetResponse1;
        
        public ScanPersistenceSubsetResponse() {
        }
        
        public ScanPersistenceSubsetResponse(uint[] ScanPersistenceSubsetResponse1) {
            this.ScanPersistenceSubsetResponse1 = ScanPersistenceSubsetResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceUpdateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public ScanPersistenceUpdate ScanPersistenceUpdate;
        
        public ScanPersistenceUpdateRequest() {
        }
        
        public ScanPersistenceUpdateRequest(ScanPersistenceUpdate ScanPersistenceUpdate) {
            this.ScanPersistenceUpdate = ScanPersistenceUpdate;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ScanPersistenceUpdateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public ScanPersistenceUpdateResponse ScanPersistenceUpdateResponse;
        
        public ScanPersistenceUpdateResponse1() {
        }
        
        public ScanPersistenceUpdateResponse1(ScanPersistenceUpdateResponse ScanPersistenceUpdateResponse) {
            this.ScanPersistenceUpdateResponse = ScanPersistenceUpdateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class ScanPersistenceClient : System.ServiceModel.ClientBase<IScanPersistence>, IScanPersistence {
        
        public ScanPersistenceClient() {
        }
        
        public ScanPersistenceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ScanPersistenceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ScanPersistenceAddResponse1 IScanPersistence.ScanPersistenceAdd(ScanPersistenceAddRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceAdd(request));
        }
        
        public ScanPersistenceAddResponse ScanPersistenceAdd(ScanPersistenceAdd ScanPersistenceAdd1) {
            ScanPersistenceAddRequest inValue = new ScanPersistenceAddRequest();
            inValue.ScanPersistenceAdd = ScanPersistenceAdd1;
            ScanPersistenceAddResponse1 retVal = ((IScanPersistence)(this)).ScanPersistenceAdd(inValue);
            return retVal.ScanPersistenceAddResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ScanPersistenceAdvanceResponse IScanPersistence.ScanPersistenceAdvance(ScanPersistenceAdvanceRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceAdvance(request));
        }
        
        public uint[] ScanPersistenceAdvance(ScanPersistenceAdvance ScanPersistenceAdvance1) {
            ScanPersistenceAdvanceRequest inValue = new ScanPersistenceAdvanceRequest();
            inValue.ScanPersistenceAdvance = ScanPersistenceAdvance1;
            ScanPersistenceAdvanceResponse retVal = ((IScanPersistence)(this)).ScanPersistenceAdvance(inValue);
            return retVal.ScanPersistenceAdvanceResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ScanPersistenceClearResponse1 IScanPersistence.ScanPersistenceClear(ScanPersistenceClearRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceClear(request));
        }
        
        public ScanPersistenceClearResponse ScanPersistenceClear(ScanPersistenceClear ScanPersistenceClear1) {
            ScanPersistenceClearRequest inValue = new ScanPersistenceClearRequest();
            inValue.ScanPersistenceClear = ScanPersistenceClear1;
            ScanPersistenceClearResponse1 retVal = ((IScanPersistence)(this)).ScanPersistenceClear(inValue);
            return retVal.ScanPersistenceClearResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ScanPersistenceExportResponse1 IScanPersistence.ScanPersistenceExport(ScanPersistenceExportRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceExport(request));
        }
        
        public ScanPersistenceExportResponse ScanPersistenceExport(ScanPersistenceExport ScanPersistenceExport1) {
            ScanPersistenceExportRequest inValue = new ScanPersistenceExportRequest();
            inValue.ScanPersistenceExport = ScanPersistenceExport1;
            ScanPersistenceExportResponse1 retVal = ((IScanPersistence)(this)).ScanPersistenceExport(inValue);
            return retVal.ScanPersistenceExportResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ScanPersistenceGetAuxScanDataResponse IScanPersistence.ScanPersistenceGetAuxScanData(ScanPersistenceGetAuxScanDataRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceGetAuxScanData(request));
        }
        
        public ScanPersistenceGetAuxScanDataResponseScan[] ScanPersistenceGetAuxScanData(ScanPersistenceGetAuxScanData ScanPersistenceGetAuxScanData1) {
            ScanPersistenceGetAuxScanDataRequest inValue = new ScanPersistenceGetAuxScanDataRequest();
            inValue.ScanPersistenceGetAuxScanData = ScanPersistenceGetAuxScanData1;
            ScanPersistenceGetAuxScanDataResponse retVal = ((IScanPersistence)(this)).ScanPersistenceGetAuxScanData(inValue);
            return retVal.ScanPersistenceGetAuxScanDataResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ScanPersistenceGetFolderSummaryResponse1 IScanPersistence.ScanPersistenceGetFolderSummary(ScanPersistenceGetFolderSummaryRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceGetFolderSummary(request));
        }
        
        public ScanPersistenceGetFolderSummaryResponse ScanPersistenceGetFolderSummary(ScanPersistenceGetFolderSummary ScanPersistenceGetFolderSummary1) {
            ScanPersistenceGetFolderSummaryRequest inValue = new ScanPersistenceGetFolderSummaryRequest();
            inValue.ScanPersistenceGetFolderSummary = ScanPersistenceGetFolderSummary1;
            ScanPersistenceGetFolderSummaryResponse1 retVal = ((IScanPersistence)(this)).ScanPersistenceGetFolderSummary(inValue);
            return retVal.ScanPersistenceGetFolderSummaryResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ScanPersistenceGetScanDetailsResponse IScanPersistence.ScanPersistenceGetScanDetails(ScanPersistenceGetScanDetailsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceGetScanDetails(request));
        }
        
        public PersistentScanDetailsType[] ScanPersistenceGetScanDetails(ScanPersistenceGetScanDetails ScanPersistenceGetScanDetails1) {
            ScanPersistenceGetScanDetailsRequest inValue = new ScanPersistenceGetScanDetailsRequest();
            inValue.ScanPersistenceGetScanDetails = ScanPersistenceGetScanDetails1;
            ScanPersistenceGetScanDetailsResponse retVal = ((IScanPersistence)(this)).ScanPersistenceGetScanDetails(inValue);
            return retVal.ScanPersistenceGetScanDetailsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ScanPersistenceSubsetResponse IScanPersistence.ScanPersistenceSubset(ScanPersistenceSubsetRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceSubset(request));
        }
        
        public uint[] ScanPersistenceSubset(ScanPersistenceSubset ScanPersistenceSubset1) {
            ScanPersistenceSubsetRequest inValue = new ScanPersistenceSubsetRequest();
            inValue.ScanPersistenceSubset = ScanPersistenceSubset1;
            ScanPersistenceSubsetResponse retVal = ((IScanPersistence)(this)).ScanPersistenceSubset(inValue);
            return retVal.ScanPersistenceSubsetResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ScanPersistenceUpdateResponse1 IScanPersistence.ScanPersistenceUpdate(ScanPersistenceUpdateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceUpdate(request));
        }
        
        public ScanPersistenceUpdateResponse ScanPersistenceUpdate(ScanPersistenceUpdate ScanPersistenceUpdate1) {
            ScanPersistenceUpdateRequest inValue = new ScanPersistenceUpdateRequest();
            inValue.ScanPersistenceUpdate = ScanPersistenceUpdate1;
            ScanPersistenceUpdateResponse1 retVal = ((IScanPersistence)(this)).ScanPersistenceUpdate(inValue);
            return retVal.ScanPersistenceUpdateResponse;
        }
    }
    
}
