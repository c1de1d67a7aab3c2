namespace PRIVATE_.SELDERO_v2014_07 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/Schemas/2014-07/SELDERO/")]
    public enum ACURegisterNameType {
        SOFT_RESET,
        FPGA_REV,
        FPGA_PROGRAM,
        SCRATCH_REG,
        ACU_ADC_EN,
        NORM_SAMPLES,
        NORM_SOLENOID,
        NORM_ACCUM_GO,
        NORM_ACCUM_LO,
        NORM_ACCUM_HI,
        FIFO_HEALTH,
        GOOD_PACKETS_LO,
        GOOD_PACKETS_HI,
        BAD_PACKETS_LO,
        BAD_PACKETS_HI,
        PACKETS_SENT_LO,
        PACKETS_SENT_HI,
        WL_STEP_SWEEP_MODE,
        WL_STEP_SWEEP_UPDATE,
        WL_SWEEP_RATE_LO,
        WL_SWEEP_RATE_HI,
        WL_SWEEP_LUT_LAST_ENTRY,
        WL_REPORT_STATIC,
        EXT_WL_REQS,
        EXT_WL_REQS_CLR,
        EXT_CURRENT_WL,
        MIRROR_STEP_ON_TARGET,
        MIRROR_CAL_SAMPLES,
        MIRROR_CAL_SELECT,
        MIRROR_CAL_GO,
        MIRROR_CAL_DATA,
        MIRROR_CAL_ERROR,
        WL_TO_DRIVE_LUT_ADDR,
        WL_TO_DRIVE_LUT_DATA,
        WL_SWEEP_LUT_ADDR,
        WL_SWEEP_LUT_DATA,
        READ_TO_WL_LUT_ADDR,
        READ_TO_WL_LUT_DATA,
        MIRROR0_SCAN_MODE,
        MIRROR1_SCAN_MODE,
        MIRROR2_SCAN_MODE,
        MIRROR3_SCAN_MODE,
        MIRROR0_SCAN_PHASE_INC_STATIC,
        MIRROR1_SCAN_PHASE_INC_STATIC,
        MIRROR2_SCAN_PHASE_INC_STATIC,
        MIRROR3_SCAN_PHASE_INC_STATIC,
        MIRROR0_SCAN_GAIN,
        MIRROR1_SCAN_GAIN,
        MIRROR2_SCAN_GAIN,
        MIRROR3_SCAN_GAIN,
        MIRROR0_SCAN_DRIVE_OFFSET,
        MIRROR1_SCAN_DRIVE_OFFSET,
        MIRROR2_SCAN_DRIVE_OFFSET,
        MIRROR3_SCAN_DRIVE_OFFSET,
        MIRROR0_SCAN_POS_REF,
        MIRROR1_SCAN_POS_REF,
        MIRROR2_SCAN_POS_REF,
        MIRROR3_SCAN_POS_REF,
        MIRROR0_SCAN_LUT_ADDR,
        MIRROR1_SCAN_LUT_ADDR,
        MIRROR2_SCAN_LUT_ADDR,
        MIRROR3_SCAN_LUT_ADDR,
        MIRROR0_SCAN_LUT_DATA,
        MIRROR1_SCAN_LUT_DATA,
        MIRROR2_SCAN_LUT_DATA,
        MIRROR3_SCAN_LUT_DATA,
        MIRROR0_STEP_LUT_RATE_LO,
        MIRROR1_STEP_LUT_RATE_LO,
        MIRROR2_STEP_LUT_RATE_LO,
        MIRROR3_STEP_LUT_RATE_LO,
        MIRROR0_STEP_LUT_RATE_HI,
        MIRROR1_STEP_LUT_RATE_HI,
        MIRROR2_STEP_LUT_RATE_HI,
        MIRROR3_STEP_LUT_RATE_HI,
        MIRROR0_STEP_LUT_LAST_ENTRY,
        MIRROR1_STEP_LUT_LAST_ENTRY,
        MIRROR2_STEP_LUT_LAST_ENTRY,
        MIRROR3_STEP_LUT_LAST_ENTRY,
        MIRROR0_STEP_LUT_ADDR,
        MIRROR1_STEP_LUT_ADDR,
        MIRROR2_STEP_LUT_ADDR,
        MIRROR3_STEP_LUT_ADDR,
        MIRROR0_STEP_LUT_DATA,
        MIRROR1_STEP_LUT_DATA,
        MIRROR2_STEP_LUT_DATA,
        MIRROR3_STEP_LUT_DATA,
        MIRROR0_CORRECTION_GAIN,
        MIRROR1_CORRECTION_GAIN,
        MIRROR2_CORRECTION_GAIN,
        MIRROR3_CORRECTION_GAIN,
        MIRROR0_CORRECTION_OFFSET,
        MIRROR1_CORRECTION_OFFSET,
        MIRROR2_CORRECTION_OFFSET,
        MIRROR3_CORRECTION_OFFSET,
        MIRROR0_SPI_PERIOD,
        MIRROR1_SPI_PERIOD,
        MIRROR2_SPI_PERIOD,
        MIRROR3_SPI_PERIOD,
        MIRROR0_MANUAL_VOLTAGE,
        MIRROR1_MANUAL_VOLTAGE,
        MIRROR2_MANUAL_VOLTAGE,
        MIRROR3_MANUAL_VOLTAGE,
        MIRROR0_VOLTAGE,
        MIRROR1_VOLTAGE,
        MIRROR2_VOLTAGE,
        MIRROR3_VOLTAGE,
        MIRROR0_CURRENT,
        MIRROR1_CURRENT,
        MIRROR2_CURRENT,
        MIRROR3_CURRENT,
        LASER_POINTER,
        TRIG_PRESENT,
        TRIG_CTL,
        PULSES_LO,
        PULSES_HI,
        PULSE_WIDTH,
        PULSE_PERIOD_FRAC,
        PULSE_PERIOD_INT_LO,
        PULSE_PERIOD_INT_HI,
        EXT_SAMPLE_TRIG_DLY,
        LASER_MASTER_EN,
        LASER_SCAN_EN,
        FIRING,
        EXT_TRIGS,
        EXT_TRIGS_CLR,
        LASER_STEP_EN,
        PULSE_PARAM_ERROR,
        LASER_CURRENT_ERROR,
        LASER_PULSE_ERROR,
        LASER_CLR_ERROR,
        LASER0_VOLTAGE_CTL_MODE,
        LASER1_VOLTAGE_CTL_MODE,
        LASER2_VOLTAGE_CTL_MODE,
        LASER3_VOLTAGE_CTL_MODE,
        LASER0_VOLTAGE_FIXED,
        LASER1_VOLTAGE_FIXED,
        LASER2_VOLTAGE_FIXED,
        LASER3_VOLTAGE_FIXED,
        LASER0_VOLTAGE_SETTLE_TIME,
        LASER1_VOLTAGE_SETTLE_TIME,
        LASER2_VOLTAGE_SETTLE_TIME,
        LASER3_VOLTAGE_SETTLE_TIME,
        LASER0_CURRENT_MAX,
        LASER1_CURRENT_MAX,
        LASER2_CURRENT_MAX,
        LASER3_CURRENT_MAX,
        LASER0_PULSE_WIDTH_PROTECT,
        LASER1_PULSE_WIDTH_PROTECT,
        LASER2_PULSE_WIDTH_PROTECT,
        LASER3_PULSE_WIDTH_PROTECT,
        LASER0_PULSE_DUTY_PROTECT1,
        LASER1_PULSE_DUTY_PROTECT1,
        LASER2_PULSE_DUTY_PROTECT1,
        LASER3_PULSE_DUTY_PROTECT1,
        LASER0_PULSE_DUTY_PROTECT2,
        LASER1_PULSE_DUTY_PROTECT2,
        LASER2_PULSE_DUTY_PROTECT2,
        LASER3_PULSE_DUTY_PROTECT2,
        LASER0_PULSE_DUTY_PROTECT3,
        LASER1_PULSE_DUTY_PROTECT3,
        LASER2_PULSE_DUTY_PROTECT3,
        LASER3_PULSE_DUTY_PROTECT3,
        LASER0_PULSE_DUTY_PROTECT4,
        LASER1_PULSE_DUTY_PROTECT4,
        LASER2_PULSE_DUTY_PROTECT4,
        LASER3_PULSE_DUTY_PROTECT4,
        LASER0_VOLTAGE_CURRENT_READ,
        LASER1_VOLTAGE_CURRENT_READ,
        LASER2_VOLTAGE_CURRENT_READ,
        LASER3_VOLTAGE_CURRENT_READ,
        LASER0_VOLTAGE,
        LASER1_VOLTAGE,
        LASER2_VOLTAGE,
        LASER3_VOLTAGE,
        LASER0_CURRENT,
        LASER1_CURRENT,
        LASER2_CURRENT,
        LASER3_CURRENT,
        LASER0_VOLTAGE_CTL_LUT_ADDR,
        LASER1_VOLTAGE_CTL_LUT_ADDR,
        LASER2_VOLTAGE_CTL_LUT_ADDR,
        LASER3_VOLTAGE_CTL_LUT_ADDR,
        LASER0_VOLTAGE_CTL_LUT_DATA,
        LASER1_VOLTAGE_CTL_LUT_DATA,
        LASER2_VOLTAGE_CTL_LUT_DATA,
        LASER3_VOLTAGE_CTL_LUT_DATA,
        TUNERS_PROM_SHIFT_LEN,
        TUNERS_PROM_SHIFT_OUT_LO,
        TUNERS_PROM_SHIFT_OUT_HI,
        TUNERS_PROM_EXECUTE,
        TUNER0_1_PROM_SHIFT_IN,
        TUNER2_3_PROM_SHIFT_IN,
        LASER0_TEMP_MAX,
        LASER1_TEMP_MAX,
        LASER2_TEMP_MAX,
        LASER3_TEMP_MAX,
        MIRROR0_TEMP_MAX,
        MIRROR1_TEMP_MAX,
        MIRROR2_TEMP_MAX,
        MIRROR3_TEMP_MAX,
        LASER0_TEC_CURRENT_MAX,
        LASER1_TEC_CURRENT_MAX,
        LASER2_TEC_CURRENT_MAX,
        LASER3_TEC_CURRENT_MAX,
        TUNERS_TEC_CURRENT_MAX,
        TEMP_CTL_MAST_EN,
        TEMP_CTL_MOD_EN,
        LASER0_TEMP,
        LASER1_TEMP,
        LASER2_TEMP,
        LASER3_TEMP,
        MIRROR0_TEMP,
        MIRROR1_TEMP,
        MIRROR2_TEMP,
        MIRROR3_TEMP,
        COLD_PLATE_TEMP,
        LASER0_TEC_CURRENT,
        LASER1_TEC_CURRENT,
        LASER2_TEC_CURRENT,
        LASER3_TEC_CURRENT,
        TUNERS_TEC_CURRENT,
        LASER0_TEC_VOLTAGE,
        LASER1_TEC_VOLTAGE,
        LASER2_TEC_VOLTAGE,
        LASER3_TEC_VOLTAGE,
        TUNERS_TEC_VOLTAGE,
        TEMP_ERROR,
        TEC_ERROR,
        THERM_CLR_ERROR,
        LASER0_TEMP_SETPOINT,
        LASER1_TEMP_SETPOINT,
        LASER2_TEMP_SETPOINT,
        LASER3_TEMP_SETPOINT,
        LASER0_TEMP_COEF_THRESH,
        LASER1_TEMP_COEF_THRESH,
        LASER2_TEMP_COEF_THRESH,
        LASER3_TEMP_COEF_THRESH,
        LASER0_TEMP_COEF_P_HI,
        LASER1_TEMP_COEF_P_HI,
        LASER2_TEMP_COEF_P_HI,
        LASER3_TEMP_COEF_P_HI,
        LASER0_TEMP_COEF_I_HI,
        LASER1_TEMP_COEF_I_HI,
        LASER2_TEMP_COEF_I_HI,
        LASER3_TEMP_COEF_I_HI,
        LASER0_TEMP_COEF_D_HI,
        LASER1_TEMP_COEF_D_HI,
        LASER2_TEMP_COEF_D_HI,
        LASER3_TEMP_COEF_D_HI,
        LASER0_TEMP_COEF_P_LO,
        LASER1_TEMP_COEF_P_LO,
        LASER2_TEMP_COEF_P_LO,
        LASER3_TEMP_COEF_P_LO,
        LASER0_TEMP_COEF_I_LO,
        LASER1_TEMP_COEF_I_LO,
        LASER2_TEMP_COEF_I_LO,
        LASER3_TEMP_COEF_I_LO,
        LASER0_TEMP_COEF_D_LO,
        LASER1_TEMP_COEF_D_LO,
        LASER2_TEMP_COEF_D_LO,
        LASER3_TEMP_COEF_D_LO,
        LASER0_TEC_PWM_PERIOD,
        LASER1_TEC_PWM_PERIOD,
        LASER2_TEC_PWM_PERIOD,
        LASER3_TEC_PWM_PERIOD,
        LASER0_TEC_PWM_WIDTH_MAX,
        LASER1_TEC_PWM_WIDTH_MAX,
        LASER2_TEC_PWM_WIDTH_MAX,
        LASER3_TEC_PWM_WIDTH_MAX,
        LASER0_TEC_MANUAL,
        LASER1_TEC_MANUAL,
        LASER2_TEC_MANUAL,
        LASER3_TEC_MANUAL,
        LASER0_TEC_MANUAL_PWM_WIDTH,
        LASER1_TEC_MANUAL_PWM_WIDTH,
        LASER2_TEC_MANUAL_PWM_WIDTH,
        LASER3_TEC_MANUAL_PWM_WIDTH,
        TUNERS_TEC_TEMP_SETPOINT,
        TUNERS_TEC_TEMP_COEF_THRESH,
        TUNERS_TEC_TEMP_COEF_P_HI,
        TUNERS_TEC_TEMP_COEF_I_HI,
        TUNERS_TEC_TEMP_COEF_D_HI,
        TUNERS_TEC_TEMP_COEF_P_LO,
        TUNERS_TEC_TEMP_COEF_I_LO,
        TUNERS_TEC_TEMP_COEF_D_LO,
        TUNERS_TEC_PWM_PERIOD,
        TUNERS_TEC_PWM_WIDTH_MAX,
        TUNERS_TEC_MANUAL,
        TUNERS_TEC_MANUAL_PWM_WIDTH,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/Schemas/2014-07/SELDERO/")]
    public enum AlarmType {
        Critical_CannotTalkToFPGA,
        Critical_LaserOverDriving,
        Critical_LaserOverheating,
        Critical_MirrorOverCurrent,
        Critical_MirrorNoCurrent,
        Critical_SystemOverTemperature,
        Critical_LowVoltageFromPowerBoard,
        Error_LaserTemperatureNotSettled,
        Error_SystemTemperatureNotSettled,
        Error_DetectorTemperatureNotLocked,
        Error_ThermalControlFault,
        Error_PulseParameterFault,
        Warning_AmbientTemperatureTooHigh,
        Warning_VibrationTooHigh,
        Warning_DetectorSignalTooCloseToSaturationLevel,
        Warning_LaserImpedenceTooHigh,
        Warning_MirrorImpedenceTooHigh,
        Warning_CalibrationTooHigh,
    }
}
namespace PRIVATE_.SELDERO_v2014_07 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/Schemas/2014-07/SELDERO/")]
    public enum CCURegisterNameType {
        SOFT_RESET,
        FPGA_REV,
        SCRATCH_REG,
        IRQ,
        MONITOR_DAC_MODE,
        MONITOR_DAC_DET_TRIG_PER_WL,
        MONITOR_DAC_DET_DATA_MIN,
        MONITOR_DAC_DET_DATA_MAX,
        MONITOR_DAC_DET_DATA_INC,
        MONITOR_DAC_DET_DATA_HOLD,
        MONITOR_DAC_LUT_ADDR,
        MONITOR_DAC_LUT_DATA,
        GAIN_DAC,
        BIAS_DAC,
        SAMPLE_ADC_PWDN,
        SAMPLE_DELAY,
        SAMPLE_WIDTH,
        PREDARK_TO_LIGHT,
        LIGHT_TO_POSTDARK,
        DARK_MODE,
        SAMPLE_PARAM_ERROR,
        SAMPLE_ENABLE,
        SAMPLE_STATUS,
        VOID_SAMPLES,
        LATEST_WL_DATA,
        DP0_U_BIN_CLEAR,
        DP1_U_BIN_CLEAR,
        DP2_U_BIN_CLEAR,
        DP3_U_BIN_CLEAR,
        DP0_U_BIN_OFFSET,
        DP1_U_BIN_OFFSET,
        DP2_U_BIN_OFFSET,
        DP3_U_BIN_OFFSET,
        DP0_STATUS,
        DP1_STATUS,
        DP2_STATUS,
        DP3_STATUS,
        DP0_U_BIN_ADDR,
        DP1_U_BIN_ADDR,
        DP2_U_BIN_ADDR,
        DP3_U_BIN_ADDR,
        DP0_U_BIN_DEBUG,
        DP1_U_BIN_DEBUG,
        DP2_U_BIN_DEBUG,
        DP3_U_BIN_DEBUG,
        DP0_U_BIN_DATA,
        DP1_U_BIN_DATA,
        DP2_U_BIN_DATA,
        DP3_U_BIN_DATA,
        TEMP_SETPOINT,
        TEMP_COEF_THRESH,
        TEMP_COEF_P_HI,
        TEMP_COEF_I_HI,
        TEMP_COEF_D_HI,
        TEMP_COEF_P_LO,
        TEMP_COEF_I_LO,
        TEMP_COEF_D_LO,
        TEMP_MAX,
        TEC_PWM_PERIOD,
        TEC_PWM_WIDTH_MAX,
        TEC_MANUAL,
        TEC_MANUAL_PWM_WIDTH,
        TEC_CURRENT_MAX,
        TEMP_CTL_MOD_EN,
        TEMP,
        TEC_CURRENT,
        THERM_STATUS,
        THERM_CLR_ERROR,
        CAPTURE_TIME,
        CAPTURE_DROP,
        CAPTURE_ENABLE,
        CAPTURE_STATUS,
        CAPTURE_DATA,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.vendor.example/Schemas/2014-07/SELDERO/")]
    public enum FactorySettingsTypeDetectorDarkMode {
        SAMPLE_WIDTH_DIVIDED_BY_4,
        SAMPLE_WIDTH_DIVIDED_BY_2,
        SAMPLE_WIDTH,
        SAMPLE_WIDTH_TIMES_2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.vendor.example/Schemas/2014-07/SELDERO/")]
    public enum GetCurrentOperationStatusResponseMajorOperationSoftwareUpdateUpdateStageDetails {
        DownloadingUpdate,
        PerformingUpdate,
        UpdatingACUFPGAFirmware,
        UpdatingCCUFPGAFirmware,
    }
}
namespace PRIVATE_.SELDERO_v2014_07 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.vendor.example/Schemas/2014-07/SELDERO/", ConfigurationName="SELDERO_v2014_07.IConfiguration")]
    internal interface IConfiguration {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFactorySettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetFactorySettingsResponse GetFactorySettings(GetFactorySettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetUserSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetUserSettingsResponse GetUserSettings(GetUserSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetUserSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        SetUserSettingsResponse1 SetUserSettings(SetUserSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ResetToFactoryDefaults", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        ResetToFactoryDefaultsResponse1 ResetToFactoryDefaults(ResetToFactoryDefaultsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetVersionDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetVersionDetailsResponse1 GetVersionDetails(GetVersionDetailsRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.vendor.example/Schemas/2014-07/SELDERO/", ConfigurationName="SELDERO_v2014_07.IDeviceManagement")]
    internal interface IDeviceManagement {
        
        [System.ServiceModel.OperationContractAttribute(Action="CaptureDeviceDiagnostics", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        CaptureDeviceDiagnosticsResponse1 CaptureDeviceDiagnostics(CaptureDeviceDiagnosticsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceDescription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetDeviceDescriptionResponse GetDeviceDescription(GetDeviceDescriptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetDeviceName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetDeviceNameResponse GetDeviceName(GetDeviceNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetDeviceName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        SetDeviceNameResponse1 SetDeviceName(SetDeviceNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetPowerState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetPowerStateResponse GetPowerState(GetPowerStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetPowerState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        SetPowerStateResponse1 SetPowerState(SetPowerStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAlarms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetAlarmsResponse GetAlarms(GetAlarmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="ClearAlarms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        ClearAlarmsResponse1 ClearAlarms(ClearAlarmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetBatteryStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetBatteryStatusResponse GetBatteryStatus(GetBatteryStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetCurrentOperationStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetCurrentOperationStatusResponse1 GetCurrentOperationStatus(GetCurrentOperationStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetNetworkAdaptersStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetNetworkAdaptersStatusResponse GetNetworkAdaptersStatus(GetNetworkAdaptersStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAvailableUpdates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        GetAvailableUpdatesResponse GetAvailableUpdates(GetAvailableUpdatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="InstallUpdate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PRIVATE_.SELDERO_v2014_07.TunerFactorySettingsType))]
        InstallUpdateResponse1 InstallUpdate(InstallUpdateRequest request);
    }
}
