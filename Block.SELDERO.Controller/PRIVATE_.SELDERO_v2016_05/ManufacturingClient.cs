namespace PRIVATE_.SELDERO_v2016_05 {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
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
