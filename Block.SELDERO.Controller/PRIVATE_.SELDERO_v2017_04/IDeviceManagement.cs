namespace PRIVATE_.SELDERO_v2017_04 {
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System;
    using System.ServiceModel;
    
    
    // CODEGEN: Generating message contract since the operation GetNetworkAdaptersStatus is neither RPC nor document wrapped.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetNetworkAdaptersStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNetworkAdaptersStatusResponse", Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("NetworkAdapter", IsNullable=false)]
        public PRIVATE_.SELDERO_v2017_04.NetworkAdapaterStatusType[] GetNetworkAdaptersStatusResponse1;
        
        public GetNetworkAdaptersStatusResponse() {
        }
        
        public GetNetworkAdaptersStatusResponse(PRIVATE_.SELDERO_v2017_04.NetworkAdapaterStatusType[] GetNetworkAdaptersStatusResponse1) {
            this.GetNetworkAdaptersStatusResponse1 = GetNetworkAdaptersStatusResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Lock : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string pINField;
        
        private string reasonField;
        
        private string autoUnlockAfterField;
        
        private string autoUnlockAfterIdleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PIN {
            get {
                return this.pINField;
            }
            set {
                this.pINField = value;
                this.RaisePropertyChanged("PIN");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
                this.RaisePropertyChanged("Reason");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=2)]
        public string AutoUnlockAfter {
            get {
                return this.autoUnlockAfterField;
            }
            set {
                this.autoUnlockAfterField = value;
                this.RaisePropertyChanged("AutoUnlockAfter");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=3)]
        public string AutoUnlockAfterIdle {
            get {
                return this.autoUnlockAfterIdleField;
            }
            set {
                this.autoUnlockAfterIdleField = value;
                this.RaisePropertyChanged("AutoUnlockAfterIdle");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LockResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string lockerKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LockerKey {
            get {
                return this.lockerKeyField;
            }
            set {
                this.lockerKeyField = value;
                this.RaisePropertyChanged("LockerKey");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UnLock : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string pINField;
        
        private string lockerKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PIN {
            get {
                return this.pINField;
            }
            set {
                this.pINField = value;
                this.RaisePropertyChanged("PIN");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string LockerKey {
            get {
                return this.lockerKeyField;
            }
            set {
                this.lockerKeyField = value;
                this.RaisePropertyChanged("LockerKey");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UnLockResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation UnLock is neither RPC nor document wrapped.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class UnLockRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.UnLock UnLock;
        
        public UnLockRequest() {
        }
        
        public UnLockRequest(PRIVATE_.SELDERO_v2017_04.UnLock UnLock) {
            this.UnLock = UnLock;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RecoverLock : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string pINField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PIN {
            get {
                return this.pINField;
            }
            set {
                this.pINField = value;
                this.RaisePropertyChanged("PIN");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RecoverLockResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string lockerKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LockerKey {
            get {
                return this.lockerKeyField;
            }
            set {
                this.lockerKeyField = value;
                this.RaisePropertyChanged("LockerKey");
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
    
    // CODEGEN: Generating message contract since the operation RecoverLock is neither RPC nor document wrapped.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class RecoverLockRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.RecoverLock RecoverLock;
        
        public RecoverLockRequest() {
        }
        
        public RecoverLockRequest(PRIVATE_.SELDERO_v2017_04.RecoverLock RecoverLock) {
            this.RecoverLock = RecoverLock;
        }
    }
    
    // CODEGEN: Generating message contract since the wrapper name (RecoverLockResponse) of message RecoverLockResponse does not match the default value (RecoverLockResponse1)
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class RecoverLockResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.RecoverLockResponse RecoverLockResponse;
        
        public RecoverLockResponse1() {
        }
        
        public RecoverLockResponse1(PRIVATE_.SELDERO_v2017_04.RecoverLockResponse RecoverLockResponse) {
            this.RecoverLockResponse = RecoverLockResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetNetworkConfiguration : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation GetNetworkConfiguration is neither RPC nor document wrapped.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetNetworkConfigurationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.GetNetworkConfiguration GetNetworkConfiguration;
        
        public GetNetworkConfigurationRequest() {
        }
        
        public GetNetworkConfigurationRequest(PRIVATE_.SELDERO_v2017_04.GetNetworkConfiguration GetNetworkConfiguration) {
            this.GetNetworkConfiguration = GetNetworkConfiguration;
        }
    }
    
    // CODEGEN: Generating message contract since the operation GetNetworkConfiguration is neither RPC nor document wrapped.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetNetworkConfigurationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNetworkConfigurationResponse", Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Interface", IsNullable=false)]
        public PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType[] GetNetworkConfigurationResponse1;
        
        public GetNetworkConfigurationResponse() {
        }
        
        public GetNetworkConfigurationResponse(PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType[] GetNetworkConfigurationResponse1) {
            this.GetNetworkConfigurationResponse1 = GetNetworkConfigurationResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetNetworkConfigurationResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation SetNetworkConfiguration is neither RPC nor document wrapped.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetNetworkConfigurationRequest {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Interface", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType[] SetNetworkConfiguration;
        
        public SetNetworkConfigurationRequest() {
        }
        
        public SetNetworkConfigurationRequest(PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType[] SetNetworkConfiguration) {
            this.SetNetworkConfiguration = SetNetworkConfiguration;
        }
    }
    
    // CODEGEN: Generating message contract since the operation SetNetworkConfiguration is neither RPC nor document wrapped.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class SetNetworkConfigurationResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.SetNetworkConfigurationResponse SetNetworkConfigurationResponse;
        
        public SetNetworkConfigurationResponse1() {
        }
        
        public SetNetworkConfigurationResponse1(PRIVATE_.SELDERO_v2017_04.SetNetworkConfigurationResponse SetNetworkConfigurationResponse) {
            this.SetNetworkConfigurationResponse = SetNetworkConfigurationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class DeviceManagementClient : System.ServiceModel.ClientBase<PRIVATE_.SELDERO_v2017_04.IDeviceManagement>, PRIVATE_.SELDERO_v2017_04.IDeviceManagement {
        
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
        PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnosticsResponse1 PRIVATE_.SELDERO_v2017_04.IDeviceManagement.CaptureDeviceDiagnostics(PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnosticsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.CaptureDeviceDiagnostics(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnosticsResponse CaptureDeviceDiagnostics(PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnostics CaptureDeviceDiagnostics1) {
            PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnosticsRequest inValue = new PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnosticsRequest();
            inValue.CaptureDeviceDiagnostics = CaptureDeviceDiagnostics1;
            PRIVATE_.SELDERO_v2017_04.CaptureDeviceDiagnosticsResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).CaptureDeviceDiagnostics(inValue);
            return retVal.CaptureDeviceDiagnosticsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.GetDeviceDescriptionResponse PRIVATE_.SELDERO_v2017_04.IDeviceManagement.GetDeviceDescription(PRIVATE_.SELDERO_v2017_04.GetDeviceDescriptionRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetDeviceDescription(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.DeviceDescriptionType GetDeviceDescription(PRIVATE_.SELDERO_v2017_04.GetDeviceDescription GetDeviceDescription1) {
            PRIVATE_.SELDERO_v2017_04.GetDeviceDescriptionRequest inValue = new PRIVATE_.SELDERO_v2017_04.GetDeviceDescriptionRequest();
            inValue.GetDeviceDescription = GetDeviceDescription1;
            PRIVATE_.SELDERO_v2017_04.GetDeviceDescriptionResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).GetDeviceDescription(inValue);
            return retVal.GetDeviceDescriptionResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.GetDeviceNameResponse PRIVATE_.SELDERO_v2017_04.IDeviceManagement.GetDeviceName(PRIVATE_.SELDERO_v2017_04.GetDeviceNameRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetDeviceName(request));
        }
        
        public string GetDeviceName(PRIVATE_.SELDERO_v2017_04.GetDeviceName GetDeviceName1) {
            PRIVATE_.SELDERO_v2017_04.GetDeviceNameRequest inValue = new PRIVATE_.SELDERO_v2017_04.GetDeviceNameRequest();
            inValue.GetDeviceName = GetDeviceName1;
            PRIVATE_.SELDERO_v2017_04.GetDeviceNameResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).GetDeviceName(inValue);
            return retVal.GetDeviceNameResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.SetDeviceNameResponse1 PRIVATE_.SELDERO_v2017_04.IDeviceManagement.SetDeviceName(PRIVATE_.SELDERO_v2017_04.SetDeviceNameRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetDeviceName(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.SetDeviceNameResponse SetDeviceName(string SetDeviceName1) {
            PRIVATE_.SELDERO_v2017_04.SetDeviceNameRequest inValue = new PRIVATE_.SELDERO_v2017_04.SetDeviceNameRequest();
            inValue.SetDeviceName = SetDeviceName1;
            PRIVATE_.SELDERO_v2017_04.SetDeviceNameResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).SetDeviceName(inValue);
            return retVal.SetDeviceNameResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.GetPowerStateResponse PRIVATE_.SELDERO_v2017_04.IDeviceManagement.GetPowerState(PRIVATE_.SELDERO_v2017_04.GetPowerStateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetPowerState(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.PowerStateType GetPowerState(PRIVATE_.SELDERO_v2017_04.GetPowerState GetPowerState1) {
            PRIVATE_.SELDERO_v2017_04.GetPowerStateRequest inValue = new PRIVATE_.SELDERO_v2017_04.GetPowerStateRequest();
            inValue.GetPowerState = GetPowerState1;
            PRIVATE_.SELDERO_v2017_04.GetPowerStateResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).GetPowerState(inValue);
            return retVal.GetPowerStateResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.SetPowerStateResponse1 PRIVATE_.SELDERO_v2017_04.IDeviceManagement.SetPowerState(PRIVATE_.SELDERO_v2017_04.SetPowerStateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetPowerState(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.SetPowerStateResponse SetPowerState(PRIVATE_.SELDERO_v2017_04.PowerStateType SetPowerState1) {
            PRIVATE_.SELDERO_v2017_04.SetPowerStateRequest inValue = new PRIVATE_.SELDERO_v2017_04.SetPowerStateRequest();
            inValue.SetPowerState = SetPowerState1;
            PRIVATE_.SELDERO_v2017_04.SetPowerStateResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).SetPowerState(inValue);
            return retVal.SetPowerStateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.GetAlarmsResponse PRIVATE_.SELDERO_v2017_04.IDeviceManagement.GetAlarms(PRIVATE_.SELDERO_v2017_04.GetAlarmsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetAlarms(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.AlarmType[] GetAlarms(PRIVATE_.SELDERO_v2017_04.GetAlarms GetAlarms1) {
            PRIVATE_.SELDERO_v2017_04.GetAlarmsRequest inValue = new PRIVATE_.SELDERO_v2017_04.GetAlarmsRequest();
            inValue.GetAlarms = GetAlarms1;
            PRIVATE_.SELDERO_v2017_04.GetAlarmsResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).GetAlarms(inValue);
            return retVal.GetAlarmsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ClearAlarmsResponse1 PRIVATE_.SELDERO_v2017_04.IDeviceManagement.ClearAlarms(PRIVATE_.SELDERO_v2017_04.ClearAlarmsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ClearAlarms(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.ClearAlarmsResponse ClearAlarms(PRIVATE_.SELDERO_v2017_04.ClearAlarms ClearAlarms1) {
            PRIVATE_.SELDERO_v2017_04.ClearAlarmsRequest inValue = new PRIVATE_.SELDERO_v2017_04.ClearAlarmsRequest();
            inValue.ClearAlarms = ClearAlarms1;
            PRIVATE_.SELDERO_v2017_04.ClearAlarmsResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).ClearAlarms(inValue);
            return retVal.ClearAlarmsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.GetBatteryStatusResponse PRIVATE_.SELDERO_v2017_04.IDeviceManagement.GetBatteryStatus(PRIVATE_.SELDERO_v2017_04.GetBatteryStatusRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetBatteryStatus(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.BatteryStatusType GetBatteryStatus(PRIVATE_.SELDERO_v2017_04.GetBatteryStatus GetBatteryStatus1) {
            PRIVATE_.SELDERO_v2017_04.GetBatteryStatusRequest inValue = new PRIVATE_.SELDERO_v2017_04.GetBatteryStatusRequest();
            inValue.GetBatteryStatus = GetBatteryStatus1;
            PRIVATE_.SELDERO_v2017_04.GetBatteryStatusResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).GetBatteryStatus(inValue);
            return retVal.GetBatteryStatusResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponse1 PRIVATE_.SELDERO_v2017_04.IDeviceManagement.GetCurrentOperationStatus(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetCurrentOperationStatus(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponse GetCurrentOperationStatus(PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatus GetCurrentOperationStatus1) {
            PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusRequest inValue = new PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusRequest();
            inValue.GetCurrentOperationStatus = GetCurrentOperationStatus1;
            PRIVATE_.SELDERO_v2017_04.GetCurrentOperationStatusResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).GetCurrentOperationStatus(inValue);
            return retVal.GetCurrentOperationStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.GetNetworkAdaptersStatusResponse PRIVATE_.SELDERO_v2017_04.IDeviceManagement.GetNetworkAdaptersStatus(PRIVATE_.SELDERO_v2017_04.GetNetworkAdaptersStatusRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetNetworkAdaptersStatus(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.NetworkAdapaterStatusType[] GetNetworkAdaptersStatus(PRIVATE_.SELDERO_v2017_04.GetNetworkAdaptersStatus GetNetworkAdaptersStatus1) {
            PRIVATE_.SELDERO_v2017_04.GetNetworkAdaptersStatusRequest inValue = new PRIVATE_.SELDERO_v2017_04.GetNetworkAdaptersStatusRequest();
            inValue.GetNetworkAdaptersStatus = GetNetworkAdaptersStatus1;
            PRIVATE_.SELDERO_v2017_04.GetNetworkAdaptersStatusResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).GetNetworkAdaptersStatus(inValue);
            return retVal.GetNetworkAdaptersStatusResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.LockResponse1 PRIVATE_.SELDERO_v2017_04.IDeviceManagement.Lock(PRIVATE_.SELDERO_v2017_04.LockRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.Lock(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.LockResponse Lock(PRIVATE_.SELDERO_v2017_04.Lock Lock1) {
            PRIVATE_.SELDERO_v2017_04.LockRequest inValue = new PRIVATE_.SELDERO_v2017_04.LockRequest();
            inValue.Lock = Lock1;
            PRIVATE_.SELDERO_v2017_04.LockResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).Lock(inValue);
            return retVal.LockResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.UnLockResponse1 PRIVATE_.SELDERO_v2017_04.IDeviceManagement.UnLock(PRIVATE_.SELDERO_v2017_04.UnLockRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.UnLock(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.UnLockResponse UnLock(PRIVATE_.SELDERO_v2017_04.UnLock UnLock1) {
            PRIVATE_.SELDERO_v2017_04.UnLockRequest inValue = new PRIVATE_.SELDERO_v2017_04.UnLockRequest();
            inValue.UnLock = UnLock1;
            PRIVATE_.SELDERO_v2017_04.UnLockResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).UnLock(inValue);
            return retVal.UnLockResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.RecoverLockResponse1 PRIVATE_.SELDERO_v2017_04.IDeviceManagement.RecoverLock(PRIVATE_.SELDERO_v2017_04.RecoverLockRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.RecoverLock(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.RecoverLockResponse RecoverLock(PRIVATE_.SELDERO_v2017_04.RecoverLock RecoverLock1) {
            PRIVATE_.SELDERO_v2017_04.RecoverLockRequest inValue = new PRIVATE_.SELDERO_v2017_04.RecoverLockRequest();
            inValue.RecoverLock = RecoverLock1;
            PRIVATE_.SELDERO_v2017_04.RecoverLockResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).RecoverLock(inValue);
            return retVal.RecoverLockResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.GetNetworkConfigurationResponse PRIVATE_.SELDERO_v2017_04.IDeviceManagement.GetNetworkConfiguration(PRIVATE_.SELDERO_v2017_04.GetNetworkConfigurationRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.GetNetworkConfiguration(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType[] GetNetworkConfiguration(PRIVATE_.SELDERO_v2017_04.GetNetworkConfiguration GetNetworkConfiguration1) {
            PRIVATE_.SELDERO_v2017_04.GetNetworkConfigurationRequest inValue = new PRIVATE_.SELDERO_v2017_04.GetNetworkConfigurationRequest();
            inValue.GetNetworkConfiguration = GetNetworkConfiguration1;
            PRIVATE_.SELDERO_v2017_04.GetNetworkConfigurationResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).GetNetworkConfiguration(inValue);
            return retVal.GetNetworkConfigurationResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.SetNetworkConfigurationResponse1 PRIVATE_.SELDERO_v2017_04.IDeviceManagement.SetNetworkConfiguration(PRIVATE_.SELDERO_v2017_04.SetNetworkConfigurationRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.SetNetworkConfiguration(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.SetNetworkConfigurationResponse SetNetworkConfiguration(PRIVATE_.SELDERO_v2017_04.NetworkInterfaceConfigurationType[] SetNetworkConfiguration1) {
            PRIVATE_.SELDERO_v2017_04.SetNetworkConfigurationRequest inValue = new PRIVATE_.SELDERO_v2017_04.SetNetworkConfigurationRequest();
            inValue.SetNetworkConfiguration = SetNetworkConfiguration1;
            PRIVATE_.SELDERO_v2017_04.SetNetworkConfigurationResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IDeviceManagement)(this)).SetNetworkConfiguration(inValue);
            return retVal.SetNetworkConfigurationResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetInstalledTuners : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    // CODEGEN: Generating message contract since the operation GetInstalledTuners is neither RPC nor document wrapped.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class GetInstalledTunersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInstalledTunersResponse", Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Tuner", IsNullable=false)]
        public uint[] GetInstalledTunersResponse1;
        
        public GetInstalledTunersResponse() {
        }
        
        public GetInstalledTunersResponse(uint[] GetInstalledTunersResponse1) {
            this.GetInstalledTunersResponse1 = GetInstalledTunersResponse1;
        }
    }
}
