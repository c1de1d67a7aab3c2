namespace PRIVATE_.SELDERO_v2015_05 {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum CCURegisterNameType {
        
        /// <remarks/>
        SOFT_RESET,
        
        /// <remarks/>
        FPGA_REV,
        
        /// <remarks/>
        SCRATCH_REG,
        
        /// <remarks/>
        IRQ,
        
        /// <remarks/>
        MONITOR_DAC_MODE,
        
        /// <remarks/>
        MONITOR_DAC_DET_TRIG_PER_WL,
        
        /// <remarks/>
        MONITOR_DAC_DET_DATA_MIN,
        
        /// <remarks/>
        MONITOR_DAC_DET_DATA_MAX,
        
        /// <remarks/>
        MONITOR_DAC_DET_DATA_INC,
        
        /// <remarks/>
        MONITOR_DAC_DET_DATA_HOLD,
        
        /// <remarks/>
        MONITOR_DAC_LUT_ADDR,
        
        /// <remarks/>
        MONITOR_DAC_LUT_DATA,
        
        /// <remarks/>
        GAIN_DAC,
        
        /// <remarks/>
        BIAS_DAC,
        
        /// <remarks/>
        SAMPLE_ADC_PWDN,
        
        /// <remarks/>
        SAMPLE_DELAY,
        
        /// <remarks/>
        SAMPLE_WIDTH,
        
        /// <remarks/>
        PREDARK_TO_LIGHT,
        
        /// <remarks/>
        LIGHT_TO_POSTDARK,
        
        /// <remarks/>
        DARK_MODE,
        
        /// <remarks/>
        SAMPLE_PARAM_ERROR,
        
        /// <remarks/>
        SAMPLE_ENABLE,
        
        /// <remarks/>
        SAMPLE_STATUS,
        
        /// <remarks/>
        VOID_SAMPLES,
        
        /// <remarks/>
        LATEST_WL_DATA,
        
        /// <remarks/>
        DP0_U_BIN_CLEAR,
        
        /// <remarks/>
        DP1_U_BIN_CLEAR,
        
        /// <remarks/>
        DP2_U_BIN_CLEAR,
        
        /// <remarks/>
        DP3_U_BIN_CLEAR,
        
        /// <remarks/>
        DP0_U_BIN_OFFSET,
        
        /// <remarks/>
        DP1_U_BIN_OFFSET,
        
        /// <remarks/>
        DP2_U_BIN_OFFSET,
        
        /// <remarks/>
        DP3_U_BIN_OFFSET,
        
        /// <remarks/>
        DP0_STATUS,
        
        /// <remarks/>
        DP1_STATUS,
        
        /// <remarks/>
        DP2_STATUS,
        
        /// <remarks/>
        DP3_STATUS,
        
        /// <remarks/>
        DP0_U_BIN_ADDR,
        
        /// <remarks/>
        DP1_U_BIN_ADDR,
        
        /// <remarks/>
        DP2_U_BIN_ADDR,
        
        /// <remarks/>
        DP3_U_BIN_ADDR,
        
        /// <remarks/>
        DP0_U_BIN_DEBUG,
        
        /// <remarks/>
        DP1_U_BIN_DEBUG,
        
        /// <remarks/>
        DP2_U_BIN_DEBUG,
        
        /// <remarks/>
        DP3_U_BIN_DEBUG,
        
        /// <remarks/>
        DP0_U_BIN_DATA,
        
        /// <remarks/>
        DP1_U_BIN_DATA,
        
        /// <remarks/>
        DP2_U_BIN_DATA,
        
        /// <remarks/>
        DP3_U_BIN_DATA,
        
        /// <remarks/>
        TEMP_SETPOINT,
        
        /// <remarks/>
        TEMP_COEF_THRESH,
        
        /// <remarks/>
        TEMP_COEF_P_HI,
        
        /// <remarks/>
        TEMP_COEF_I_HI,
        
        /// <remarks/>
        TEMP_COEF_D_HI,
        
        /// <remarks/>
        TEMP_COEF_P_LO,
        
        /// <remarks/>
        TEMP_COEF_I_LO,
        
        /// <remarks/>
        TEMP_COEF_D_LO,
        
        /// <remarks/>
        TEMP_MAX,
        
        /// <remarks/>
        TEC_PWM_PERIOD,
        
        /// <remarks/>
        TEC_PWM_WIDTH_MAX,
        
        /// <remarks/>
        TEC_MANUAL,
        
        /// <remarks/>
        TEC_MANUAL_PWM_WIDTH,
        
        /// <remarks/>
        TEC_CURRENT_MAX,
        
        /// <remarks/>
        TEMP_CTL_MOD_EN,
        
        /// <remarks/>
        TEMP,
        
        /// <remarks/>
        TEC_CURRENT,
        
        /// <remarks/>
        THERM_STATUS,
        
        /// <remarks/>
        THERM_CLR_ERROR,
        
        /// <remarks/>
        CAPTURE_TIME,
        
        /// <remarks/>
        CAPTURE_DROP,
        
        /// <remarks/>
        CAPTURE_ENABLE,
        
        /// <remarks/>
        CAPTURE_STATUS,
        
        /// <remarks/>
        CAPTURE_DATA,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum AlarmType {
        
        /// <remarks/>
        Critical_CannotTalkToFPGA,
        
        /// <remarks/>
        Critical_ConfigurationError,
        
        /// <remarks/>
        Critical_LaserOverDriving,
        
        /// <remarks/>
        Critical_LaserOverheating,
        
        /// <remarks/>
        Critical_LowVoltageFromPowerBoard,
        
        /// <remarks/>
        Critical_MirrorOverCurrent,
        
        /// <remarks/>
        Critical_MirrorNoCurrent,
        
        /// <remarks/>
        Critical_SystemOverTemperature,
        
        /// <remarks/>
        Error_DetectorTemperatureNotLocked,
        
        /// <remarks/>
        Error_LaserTemperatureNotSettled,
        
        /// <remarks/>
        Error_PulseParameterFault,
        
        /// <remarks/>
        Error_SystemTemperatureNotSettled,
        
        /// <remarks/>
        Error_ThermalControlFault,
        
        /// <remarks/>
        Warning_AmbientTemperatureTooHigh,
        
        /// <remarks/>
        Warning_CalibrationTooHigh,
        
        /// <remarks/>
        Warning_DetectorSignalTooCloseToSaturationLevel,
        
        /// <remarks/>
        Warning_LaserImpedenceTooHigh,
        
        /// <remarks/>
        Warning_MirrorImpedenceTooHigh,
        
        /// <remarks/>
        Warning_MirrorTransitioningTooFast,
        
        /// <remarks/>
        Warning_UserDiskspaceLow,
        
        /// <remarks/>
        Warning_VibrationTooHigh,
        
        /// <remarks/>
        Information_DetectorAccumulationSaturation,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum GetCurrentOperationStatusResponseMajorOperationSoftwareUpdateUpdateStageDetails {
        
        /// <remarks/>
        DownloadingUpdate,
        
        /// <remarks/>
        PerformingUpdate,
        
        /// <remarks/>
        UpdatingACUFPGAFirmware,
        
        /// <remarks/>
        UpdatingCCUFPGAFirmware,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum FactorySettingsTypeDetectorDarkMode {
        
        /// <remarks/>
        SAMPLE_WIDTH_DIVIDED_BY_4,
        
        /// <remarks/>
        SAMPLE_WIDTH_DIVIDED_BY_2,
        
        /// <remarks/>
        SAMPLE_WIDTH,
        
        /// <remarks/>
        SAMPLE_WIDTH_TIMES_2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/", ConfigurationName="SELDERO_v2015_05.IConfiguration")]
    internal interface IConfiguration {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFactorySettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        GetFactorySettingsResponse GetFactorySettings(GetFactorySettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetUserSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        GetUserSettingsResponse GetUserSettings(GetUserSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetUserSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        SetUserSettingsResponse1 SetUserSettings(SetUserSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ResetToFactoryDefaults", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        ResetToFactoryDefaultsResponse1 ResetToFactoryDefaults(ResetToFactoryDefaultsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetVersionDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        GetVersionDetailsResponse1 GetVersionDetails(GetVersionDetailsRequest request);
    }
}
