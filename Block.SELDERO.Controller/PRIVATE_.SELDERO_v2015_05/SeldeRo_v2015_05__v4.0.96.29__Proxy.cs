namespace PRIVATE_.SELDERO_v2015_05 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class DeviceManagementClient : System.ServiceModel.ClientBase<IDeviceManagement>, IDeviceManagement {
        
        public DeviceManagementClient() {
        }
        
        public DeviceManagementClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DeviceManagementClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DeviceManagementClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DeviceManagementClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.CaptureDeviceDiagnosticsResponse1 PRIVATE_.SELDERO_v2015_05.IDeviceManagement.CaptureDeviceDiagnostics(PRIVATE_.SELDERO_v2015_05.CaptureDeviceDiagnosticsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.CaptureDeviceDiagnostics(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.CaptureDeviceDiagnosticsResponse CaptureDeviceDiagnostics(PRIVATE_.SELDERO_v2015_05.CaptureDeviceDiagnostics CaptureDeviceDiagnostics1) {
            PRIVATE_.SELDERO_v2015_05.CaptureDeviceDiagnosticsRequest inValue = new PRIVATE_.SELDERO_v2015_05.CaptureDeviceDiagnosticsRequest();
            inValue.CaptureDeviceDiagnostics = CaptureDeviceDiagnostics1;
            PRIVATE_.SELDERO_v2015_05.CaptureDeviceDiagnosticsResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).CaptureDeviceDiagnostics(inValue);
            return retVal.CaptureDeviceDiagnosticsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.GetDeviceDescriptionResponse PRIVATE_.SELDERO_v2015_05.IDeviceManagement.GetDeviceDescription(PRIVATE_.SELDERO_v2015_05.GetDeviceDescriptionRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetDeviceDescription(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.DeviceDescriptionType GetDeviceDescription(PRIVATE_.SELDERO_v2015_05.GetDeviceDescription GetDeviceDescription1) {
            PRIVATE_.SELDERO_v2015_05.GetDeviceDescriptionRequest inValue = new PRIVATE_.SELDERO_v2015_05.GetDeviceDescriptionRequest();
            inValue.GetDeviceDescription = GetDeviceDescription1;
            PRIVATE_.SELDERO_v2015_05.GetDeviceDescriptionResponse retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).GetDeviceDescription(inValue);
            return retVal.GetDeviceDescriptionResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.GetDeviceNameResponse PRIVATE_.SELDERO_v2015_05.IDeviceManagement.GetDeviceName(PRIVATE_.SELDERO_v2015_05.GetDeviceNameRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetDeviceName(request));
        }
        
        public string GetDeviceName(PRIVATE_.SELDERO_v2015_05.GetDeviceName GetDeviceName1) {
            PRIVATE_.SELDERO_v2015_05.GetDeviceNameRequest inValue = new PRIVATE_.SELDERO_v2015_05.GetDeviceNameRequest();
            inValue.GetDeviceName = GetDeviceName1;
            PRIVATE_.SELDERO_v2015_05.GetDeviceNameResponse retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).GetDeviceName(inValue);
            return retVal.GetDeviceNameResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.SetDeviceNameResponse1 PRIVATE_.SELDERO_v2015_05.IDeviceManagement.SetDeviceName(PRIVATE_.SELDERO_v2015_05.SetDeviceNameRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetDeviceName(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.SetDeviceNameResponse SetDeviceName(string SetDeviceName1) {
            PRIVATE_.SELDERO_v2015_05.SetDeviceNameRequest inValue = new PRIVATE_.SELDERO_v2015_05.SetDeviceNameRequest();
            inValue.SetDeviceName = SetDeviceName1;
            PRIVATE_.SELDERO_v2015_05.SetDeviceNameResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).SetDeviceName(inValue);
            return retVal.SetDeviceNameResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.GetPowerStateResponse PRIVATE_.SELDERO_v2015_05.IDeviceManagement.GetPowerState(PRIVATE_.SELDERO_v2015_05.GetPowerStateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetPowerState(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.PowerStateType GetPowerState(PRIVATE_.SELDERO_v2015_05.GetPowerState GetPowerState1) {
            PRIVATE_.SELDERO_v2015_05.GetPowerStateRequest inValue = new PRIVATE_.SELDERO_v2015_05.GetPowerStateRequest();
            inValue.GetPowerState = GetPowerState1;
            PRIVATE_.SELDERO_v2015_05.GetPowerStateResponse retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).GetPowerState(inValue);
            return retVal.GetPowerStateResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.SetPowerStateResponse1 PRIVATE_.SELDERO_v2015_05.IDeviceManagement.SetPowerState(PRIVATE_.SELDERO_v2015_05.SetPowerStateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetPowerState(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.SetPowerStateResponse SetPowerState(PRIVATE_.SELDERO_v2015_05.PowerStateType SetPowerState1) {
            PRIVATE_.SELDERO_v2015_05.SetPowerStateRequest inValue = new PRIVATE_.SELDERO_v2015_05.SetPowerStateRequest();
            inValue.SetPowerState = SetPowerState1;
            PRIVATE_.SELDERO_v2015_05.SetPowerStateResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).SetPowerState(inValue);
            return retVal.SetPowerStateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.GetAlarmsResponse PRIVATE_.SELDERO_v2015_05.IDeviceManagement.GetAlarms(PRIVATE_.SELDERO_v2015_05.GetAlarmsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetAlarms(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.AlarmType[] GetAlarms(PRIVATE_.SELDERO_v2015_05.GetAlarms GetAlarms1) {
            PRIVATE_.SELDERO_v2015_05.GetAlarmsRequest inValue = new PRIVATE_.SELDERO_v2015_05.GetAlarmsRequest();
            inValue.GetAlarms = GetAlarms1;
            PRIVATE_.SELDERO_v2015_05.GetAlarmsResponse retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).GetAlarms(inValue);
            return retVal.GetAlarmsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.ClearAlarmsResponse1 PRIVATE_.SELDERO_v2015_05.IDeviceManagement.ClearAlarms(PRIVATE_.SELDERO_v2015_05.ClearAlarmsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ClearAlarms(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.ClearAlarmsResponse ClearAlarms(PRIVATE_.SELDERO_v2015_05.ClearAlarms ClearAlarms1) {
            PRIVATE_.SELDERO_v2015_05.ClearAlarmsRequest inValue = new PRIVATE_.SELDERO_v2015_05.ClearAlarmsRequest();
            inValue.ClearAlarms = ClearAlarms1;
            PRIVATE_.SELDERO_v2015_05.ClearAlarmsResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).ClearAlarms(inValue);
            return retVal.ClearAlarmsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.GetBatteryStatusResponse PRIVATE_.SELDERO_v2015_05.IDeviceManagement.GetBatteryStatus(PRIVATE_.SELDERO_v2015_05.GetBatteryStatusRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetBatteryStatus(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.BatteryStatusType GetBatteryStatus(PRIVATE_.SELDERO_v2015_05.GetBatteryStatus GetBatteryStatus1) {
            PRIVATE_.SELDERO_v2015_05.GetBatteryStatusRequest inValue = new PRIVATE_.SELDERO_v2015_05.GetBatteryStatusRequest();
            inValue.GetBatteryStatus = GetBatteryStatus1;
            PRIVATE_.SELDERO_v2015_05.GetBatteryStatusResponse retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).GetBatteryStatus(inValue);
            return retVal.GetBatteryStatusResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponse1 PRIVATE_.SELDERO_v2015_05.IDeviceManagement.GetCurrentOperationStatus(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetCurrentOperationStatus(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponse GetCurrentOperationStatus(PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatus GetCurrentOperationStatus1) {
            PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusRequest inValue = new PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusRequest();
            inValue.GetCurrentOperationStatus = GetCurrentOperationStatus1;
            PRIVATE_.SELDERO_v2015_05.GetCurrentOperationStatusResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).GetCurrentOperationStatus(inValue);
            return retVal.GetCurrentOperationStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.GetNetworkAdaptersStatusResponse PRIVATE_.SELDERO_v2015_05.IDeviceManagement.GetNetworkAdaptersStatus(PRIVATE_.SELDERO_v2015_05.GetNetworkAdaptersStatusRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetNetworkAdaptersStatus(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.NetworkAdapaterStatusType[] GetNetworkAdaptersStatus(PRIVATE_.SELDERO_v2015_05.GetNetworkAdaptersStatus GetNetworkAdaptersStatus1) {
            PRIVATE_.SELDERO_v2015_05.GetNetworkAdaptersStatusRequest inValue = new PRIVATE_.SELDERO_v2015_05.GetNetworkAdaptersStatusRequest();
            inValue.GetNetworkAdaptersStatus = GetNetworkAdaptersStatus1;
            PRIVATE_.SELDERO_v2015_05.GetNetworkAdaptersStatusResponse retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).GetNetworkAdaptersStatus(inValue);
            return retVal.GetNetworkAdaptersStatusResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.GetAvailableUpdatesResponse PRIVATE_.SELDERO_v2015_05.IDeviceManagement.GetAvailableUpdates(PRIVATE_.SELDERO_v2015_05.GetAvailableUpdatesRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetAvailableUpdates(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.GetAvailableUpdatesResponseAvailableUpdate[] GetAvailableUpdates(PRIVATE_.SELDERO_v2015_05.GetAvailableUpdates GetAvailableUpdates1) {
            PRIVATE_.SELDERO_v2015_05.GetAvailableUpdatesRequest inValue = new PRIVATE_.SELDERO_v2015_05.GetAvailableUpdatesRequest();
            inValue.GetAvailableUpdates = GetAvailableUpdates1;
            PRIVATE_.SELDERO_v2015_05.GetAvailableUpdatesResponse retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).GetAvailableUpdates(inValue);
            return retVal.GetAvailableUpdatesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.InstallUpdateResponse1 PRIVATE_.SELDERO_v2015_05.IDeviceManagement.InstallUpdate(PRIVATE_.SELDERO_v2015_05.InstallUpdateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.InstallUpdate(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.InstallUpdateResponse InstallUpdate(PRIVATE_.SELDERO_v2015_05.InstallUpdate InstallUpdate1) {
            PRIVATE_.SELDERO_v2015_05.InstallUpdateRequest inValue = new PRIVATE_.SELDERO_v2015_05.InstallUpdateRequest();
            inValue.InstallUpdate = InstallUpdate1;
            PRIVATE_.SELDERO_v2015_05.InstallUpdateResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).InstallUpdate(inValue);
            return retVal.InstallUpdateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.LockResponse1 PRIVATE_.SELDERO_v2015_05.IDeviceManagement.Lock(PRIVATE_.SELDERO_v2015_05.LockRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.Lock(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.LockResponse Lock(PRIVATE_.SELDERO_v2015_05.Lock Lock1) {
            PRIVATE_.SELDERO_v2015_05.LockRequest inValue = new PRIVATE_.SELDERO_v2015_05.LockRequest();
            inValue.Lock = Lock1;
            PRIVATE_.SELDERO_v2015_05.LockResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).Lock(inValue);
            return retVal.LockResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.UnLockResponse1 PRIVATE_.SELDERO_v2015_05.IDeviceManagement.UnLock(PRIVATE_.SELDERO_v2015_05.UnLockRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.UnLock(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.UnLockResponse UnLock(PRIVATE_.SELDERO_v2015_05.UnLock UnLock1) {
            PRIVATE_.SELDERO_v2015_05.UnLockRequest inValue = new PRIVATE_.SELDERO_v2015_05.UnLockRequest();
            inValue.UnLock = UnLock1;
            PRIVATE_.SELDERO_v2015_05.UnLockResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).UnLock(inValue);
            return retVal.UnLockResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.GetNetworkConfigurationResponse PRIVATE_.SELDERO_v2015_05.IDeviceManagement.GetNetworkConfiguration(PRIVATE_.SELDERO_v2015_05.GetNetworkConfigurationRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetNetworkConfiguration(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationType[] GetNetworkConfiguration(PRIVATE_.SELDERO_v2015_05.GetNetworkConfiguration GetNetworkConfiguration1) {
            PRIVATE_.SELDERO_v2015_05.GetNetworkConfigurationRequest inValue = new PRIVATE_.SELDERO_v2015_05.GetNetworkConfigurationRequest();
            inValue.GetNetworkConfiguration = GetNetworkConfiguration1;
            PRIVATE_.SELDERO_v2015_05.GetNetworkConfigurationResponse retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).GetNetworkConfiguration(inValue);
            return retVal.GetNetworkConfigurationResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.SetNetworkConfigurationResponse1 PRIVATE_.SELDERO_v2015_05.IDeviceManagement.SetNetworkConfiguration(PRIVATE_.SELDERO_v2015_05.SetNetworkConfigurationRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetNetworkConfiguration(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.SetNetworkConfigurationResponse SetNetworkConfiguration(PRIVATE_.SELDERO_v2015_05.NetworkInterfaceConfigurationType[] SetNetworkConfiguration1) {
            PRIVATE_.SELDERO_v2015_05.SetNetworkConfigurationRequest inValue = new PRIVATE_.SELDERO_v2015_05.SetNetworkConfigurationRequest();
            inValue.SetNetworkConfiguration = SetNetworkConfiguration1;
            PRIVATE_.SELDERO_v2015_05.SetNetworkConfigurationResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).SetNetworkConfiguration(inValue);
            return retVal.SetNetworkConfigurationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.ScanWIFIResponse1 PRIVATE_.SELDERO_v2015_05.IDeviceManagement.ScanWIFI(PRIVATE_.SELDERO_v2015_05.ScanWIFIRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanWIFI(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.ScanWIFIResponse ScanWIFI(PRIVATE_.SELDERO_v2015_05.ScanWIFI ScanWIFI1) {
            PRIVATE_.SELDERO_v2015_05.ScanWIFIRequest inValue = new PRIVATE_.SELDERO_v2015_05.ScanWIFIRequest();
            inValue.ScanWIFI = ScanWIFI1;
            PRIVATE_.SELDERO_v2015_05.ScanWIFIResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IDeviceManagement)(this)).ScanWIFI(inValue);
            return retVal.ScanWIFIResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public class GetInstalledTuners : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetInstalledTunersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2015_05.GetInstalledTuners GetInstalledTuners;
        
        public GetInstalledTunersRequest() {
        }
        
        public GetInstalledTunersRequest(PRIVATE_.SELDERO_v2015_05.GetInstalledTuners GetInstalledTuners) {
            this.GetInstalledTuners = GetInstalledTuners;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetInstalledTunersResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Tuner", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstalledTunersResponse", Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public uint[] GetInstalledTunersResponse1;
        
        public GetInstalledTunersResponse() {
        }
        
        public GetInstalledTunersResponse(uint[] GetInstalledTunersResponse1) {
            this.GetInstalledTunersResponse1 = GetInstalledTunersResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public class SetFactorySettingsResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetFactorySettingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2015_05.FactorySettingsType SetFactorySettings;
        
        public SetFactorySettingsRequest() {
        }
        
        public SetFactorySettingsRequest(PRIVATE_.SELDERO_v2015_05.FactorySettingsType SetFactorySettings) {
            this.SetFactorySettings = SetFactorySettings;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetFactorySettingsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2015_05.SetFactorySettingsResponse SetFactorySettingsResponse;
        
        public SetFactorySettingsResponse1() {
        }
        
        public SetFactorySettingsResponse1(PRIVATE_.SELDERO_v2015_05.SetFactorySettingsResponse SetFactorySettingsResponse) {
            this.SetFactorySettingsResponse = SetFactorySettingsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public class SetDeviceDescriptionResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetDeviceDescriptionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2015_05.DeviceDescriptionType SetDeviceDescription;
        
        public SetDeviceDescriptionRequest() {
        }
        
        public SetDeviceDescriptionRequest(PRIVATE_.SELDERO_v2015_05.DeviceDescriptionType SetDeviceDescription) {
            this.SetDeviceDescription = SetDeviceDescription;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetDeviceDescriptionResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2015_05.SetDeviceDescriptionResponse SetDeviceDescriptionResponse;
        
        public SetDeviceDescriptionResponse1() {
        }
        
        public SetDeviceDescriptionResponse1(PRIVATE_.SELDERO_v2015_05.SetDeviceDescriptionResponse SetDeviceDescriptionResponse) {
            this.SetDeviceDescriptionResponse = SetDeviceDescriptionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class ManufacturingClient : System.ServiceModel.ClientBase<IManufacturing>, IManufacturing {
        
        public ManufacturingClient() {
        }
        
        public ManufacturingClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ManufacturingClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ManufacturingClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ManufacturingClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.GetInstalledTunersResponse PRIVATE_.SELDERO_v2015_05.IManufacturing.GetInstalledTuners(PRIVATE_.SELDERO_v2015_05.GetInstalledTunersRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetInstalledTuners(request));
        }
        
        public uint[] GetInstalledTuners(PRIVATE_.SELDERO_v2015_05.GetInstalledTuners GetInstalledTuners1) {
            PRIVATE_.SELDERO_v2015_05.GetInstalledTunersRequest inValue = new PRIVATE_.SELDERO_v2015_05.GetInstalledTunersRequest();
            inValue.GetInstalledTuners = GetInstalledTuners1;
            PRIVATE_.SELDERO_v2015_05.GetInstalledTunersResponse retVal = ((PRIVATE_.SELDERO_v2015_05.IManufacturing)(this)).GetInstalledTuners(inValue);
            return retVal.GetInstalledTunersResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.SetFactorySettingsResponse1 PRIVATE_.SELDERO_v2015_05.IManufacturing.SetFactorySettings(PRIVATE_.SELDERO_v2015_05.SetFactorySettingsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetFactorySettings(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.SetFactorySettingsResponse SetFactorySettings(PRIVATE_.SELDERO_v2015_05.FactorySettingsType SetFactorySettings1) {
            PRIVATE_.SELDERO_v2015_05.SetFactorySettingsRequest inValue = new PRIVATE_.SELDERO_v2015_05.SetFactorySettingsRequest();
            inValue.SetFactorySettings = SetFactorySettings1;
            PRIVATE_.SELDERO_v2015_05.SetFactorySettingsResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IManufacturing)(this)).SetFactorySettings(inValue);
            return retVal.SetFactorySettingsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2015_05.SetDeviceDescriptionResponse1 PRIVATE_.SELDERO_v2015_05.IManufacturing.SetDeviceDescription(PRIVATE_.SELDERO_v2015_05.SetDeviceDescriptionRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetDeviceDescription(request));
        }
        
        public PRIVATE_.SELDERO_v2015_05.SetDeviceDescriptionResponse SetDeviceDescription(PRIVATE_.SELDERO_v2015_05.DeviceDescriptionType SetDeviceDescription1) {
            PRIVATE_.SELDERO_v2015_05.SetDeviceDescriptionRequest inValue = new PRIVATE_.SELDERO_v2015_05.SetDeviceDescriptionRequest();
            inValue.SetDeviceDescription = SetDeviceDescription1;
            PRIVATE_.SELDERO_v2015_05.SetDeviceDescriptionResponse1 retVal = ((PRIVATE_.SELDERO_v2015_05.IManufacturing)(this)).SetDeviceDescription(inValue);
            return retVal.SetDeviceDescriptionResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public class ACUPeek : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ACURegisterNameType registerNameField;
        
        private uint repeatCountField;
        
        public ACUPeek() {
            this.repeatCountField = ((uint)(1));
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ACURegisterNameType RegisterName {
            get {
                return this.registerNameField;
            }
            set {
                this.registerNameField = value;
                this.RaisePropertyChanged("RegisterName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        public uint RepeatCount {
            get {
                return this.repeatCountField;
            }
            set {
                this.repeatCountField = value;
                this.RaisePropertyChanged("RepeatCount");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPeekRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2015_05.ACUPeek ACUPeek;
        
        public ACUPeekRequest() {
        }
        
        public ACUPeekRequest(PRIVATE_.SELDERO_v2015_05.ACUPeek ACUPeek) {
            this.ACUPeek = ACUPeek;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPeekResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Value", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ACUPeekResponse", Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public uint[] ACUPeekResponse1;
        
        public ACUPeekResponse() {
        }
        
        public ACUPeekResponse(uint[] ACUPeekResponse1) {
            this.ACUPeekResponse1 = ACUPeekResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public class ACUPoke : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ACURegisterNameType registerNameField;
        
        private uint valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ACURegisterNameType RegisterName {
            get {
                return this.registerNameField;
            }
            set {
                this.registerNameField = value;
                this.RaisePropertyChanged("RegisterName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public class ACUPokeResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPokeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2015_05.ACUPoke ACUPoke;
        
        public ACUPokeRequest() {
        }
        
        public ACUPokeRequest(PRIVATE_.SELDERO_v2015_05.ACUPoke ACUPoke) {
            this.ACUPoke = ACUPoke;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class ACUPokeResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2015_05.ACUPokeResponse ACUPokeResponse;
        
        public ACUPokeResponse1() {
        }
        
        public ACUPokeResponse1(PRIVATE_.SELDERO_v2015_05.ACUPokeResponse ACUPokeResponse) {
            this.ACUPokeResponse = ACUPokeResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public class CCUPeek : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CCURegisterNameType registerNameField;
        
        private uint repeatCountField;
        
        public CCUPeek() {
            this.repeatCountField = ((uint)(1));
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CCURegisterNameType RegisterName {
            get {
                return this.registerNameField;
            }
            set {
                this.registerNameField = value;
                this.RaisePropertyChanged("RegisterName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        public uint RepeatCount {
            get {
                return this.repeatCountField;
            }
            set {
                this.repeatCountField = value;
                this.RaisePropertyChanged("RepeatCount");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class CCUPeekRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2015_05.CCUPeek CCUPeek;
        
        public CCUPeekRequest() {
        }
        
        public CCUPeekRequest(PRIVATE_.SELDERO_v2015_05.CCUPeek CCUPeek) {
            this.CCUPeek = CCUPeek;
        }
    }
}
