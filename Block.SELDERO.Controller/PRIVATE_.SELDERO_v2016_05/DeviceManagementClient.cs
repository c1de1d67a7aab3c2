namespace PRIVATE_.SELDERO_v2016_05 {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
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
        LockResponse1 IDeviceManagement.Lock(LockRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.Lock(request));
        }
        
        public LockResponse Lock(Lock Lock1) {
            LockRequest inValue = new LockRequest();
            inValue.Lock = Lock1;
            LockResponse1 retVal = ((IDeviceManagement)(this)).Lock(inValue);
            return retVal.LockResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UnLockResponse1 IDeviceManagement.UnLock(UnLockRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.UnLock(request));
        }
        
        public UnLockResponse UnLock(UnLock UnLock1) {
            UnLockRequest inValue = new UnLockRequest();
            inValue.UnLock = UnLock1;
            UnLockResponse1 retVal = ((IDeviceManagement)(this)).UnLock(inValue);
            return retVal.UnLockResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetNetworkConfigurationResponse IDeviceManagement.GetNetworkConfiguration(GetNetworkConfigurationRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetNetworkConfiguration(request));
        }
        
        public NetworkInterfaceConfigurationType[] GetNetworkConfiguration(GetNetworkConfiguration GetNetworkConfiguration1) {
            GetNetworkConfigurationRequest inValue = new GetNetworkConfigurationRequest();
            inValue.GetNetworkConfiguration = GetNetworkConfiguration1;
            GetNetworkConfigurationResponse retVal = ((IDeviceManagement)(this)).GetNetworkConfiguration(inValue);
            return retVal.GetNetworkConfigurationResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetNetworkConfigurationResponse1 IDeviceManagement.SetNetworkConfiguration(SetNetworkConfigurationRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetNetworkConfiguration(request));
        }
        
        public SetNetworkConfigurationResponse SetNetworkConfiguration(NetworkInterfaceConfigurationType[] SetNetworkConfiguration1) {
            SetNetworkConfigurationRequest inValue = new SetNetworkConfigurationRequest();
            inValue.SetNetworkConfiguration = SetNetworkConfiguration1;
            SetNetworkConfigurationResponse1 retVal = ((IDeviceManagement)(this)).SetNetworkConfiguration(inValue);
            return retVal.SetNetworkConfigurationResponse;
        }
    }
}
