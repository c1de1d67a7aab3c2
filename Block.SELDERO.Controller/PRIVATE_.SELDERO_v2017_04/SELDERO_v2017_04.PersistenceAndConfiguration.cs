using System.Xml.Serialization;

namespace PRIVATE_.SELDERO_v2017_04 {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", ConfigurationName="SELDERO_v2017_04.IBasicPersistence")]
    internal interface IBasicPersistence {
        
        [System.ServiceModel.OperationContractAttribute(Action="PersistenceClear", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        PersistenceClearResponse1 PersistenceClear(PersistenceClearRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="PersistenceGet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        PersistenceGetResponse PersistenceGet(PersistenceGetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="PersistencePut", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        PersistencePutResponse1 PersistencePut(PersistencePutRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="PersistenceList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        PersistenceListResponse1 PersistenceList(PersistenceListRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/", ConfigurationName="SELDERO_v2017_04.IConfiguration")]
    internal interface IConfiguration {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetFactorySettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        GetFactorySettingsResponse GetFactorySettings(GetFactorySettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GetUserSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        GetUserSettingsResponse GetUserSettings(GetUserSettingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="SetUserSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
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
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAppConfigurations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        GetAppConfigurationsResponse GetAppConfigurations(GetAppConfigurationsRequest request);
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    public enum AlarmType {
        
        /// <remarks/>
        Critical_ACUTCUCommunicationsError,
        
        /// <remarks/>
        Critical_CannotTalkToFPGA,
        
        /// <remarks/>
        Critical_ConfigurationError,
        
        /// <remarks/>
        Critical_LaserOverDriving,
        
        /// <remarks/>
        Critical_LaserOverheating,
        
        /// <remarks/>
        Critical_SystemOverTemperature,
        
        /// <remarks/>
        Error_PulseParameterFault,
        
        /// <remarks/>
        Error_SystemTemperatureNotSettled,
        
        /// <remarks/>
        Error_ThermalControlFault,
        
        /// <remarks/>
        Warning_DetectorSignalTooCloseToSaturationLevel,
        
        /// <remarks/>
        Warning_MirrorTransitioningTooFast,
        
        /// <remarks/>
        Warning_UserDiskspaceLow,
        
        /// <remarks/>
        Information_DetectorAccumulationSaturation,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    public enum ACURegisterNameType {
        
        /// <remarks/>
        SOFT_RESET,
        
        /// <remarks/>
        FPGA_REV,
        
        /// <remarks/>
        FPGA_PROGRAM,
        
        /// <remarks/>
        SCRATCH_REG,
        
        /// <remarks/>
        ACU_ADC_EN,
        
        /// <remarks/>
        NORM_SAMPLES,
        
        /// <remarks/>
        NORM_SOLENOID,
        
        /// <remarks/>
        NORM_ACCUM_GO,
        
        /// <remarks/>
        NORM_ACCUM_LO,
        
        /// <remarks/>
        NORM_ACCUM_HI,
        
        /// <remarks/>
        WATCHDOG_TIME,
        
        /// <remarks/>
        FIFO_HEALTH,
        
        /// <remarks/>
        GOOD_PACKETS_LO,
        
        /// <remarks/>
        GOOD_PACKETS_HI,
        
        /// <remarks/>
        BAD_PACKETS_LO,
        
        /// <remarks/>
        BAD_PACKETS_HI,
        
        /// <remarks/>
        PACKETS_SENT_LO,
        
        /// <remarks/>
        PACKETS_SENT_HI,
        
        /// <remarks/>
        WL_STEP_SWEEP_MODE,
        
        /// <remarks/>
        WL_STEP_SWEEP_UPDATE,
        
        /// <remarks/>
        WL_SWEEP_RATE_LO,
        
        /// <remarks/>
        WL_SWEEP_RATE_HI,
        
        /// <remarks/>
        WL_SWEEP_LUT_LAST_ENTRY,
        
        /// <remarks/>
        WL_REPORT_STATIC,
        
        /// <remarks/>
        WL_SWEEP_ITERATIONS,
        
        /// <remarks/>
        WL_SWEEP_ITERATION_GAP_LO,
        
        /// <remarks/>
        WL_SWEEP_ITERATION_GAP_HI,
        
        /// <remarks/>
        HOMING_ENABLE,
        
        /// <remarks/>
        EXT_WL_REQS,
        
        /// <remarks/>
        EXT_WL_REQS_CLR,
        
        /// <remarks/>
        EXT_CURRENT_WL,
        
        /// <remarks/>
        MIRROR_STEP_ON_TARGET,
        
        /// <remarks/>
        MIRROR_CAL_SAMPLES,
        
        /// <remarks/>
        MIRROR_CAL_SELECT,
        
        /// <remarks/>
        MIRROR_CAL_GO,
        
        /// <remarks/>
        MIRROR_CAL_DATA,
        
        /// <remarks/>
        MIRROR_CAL_ERROR,
        
        /// <remarks/>
        WL_TO_DRIVE_LUT_ADDR,
        
        /// <remarks/>
        WL_TO_DRIVE_LUT_DATA,
        
        /// <remarks/>
        WL_SWEEP_LUT_ADDR,
        
        /// <remarks/>
        WL_SWEEP_LUT_DATA,
        
        /// <remarks/>
        READ_TO_WL_LUT_ADDR,
        
        /// <remarks/>
        READ_TO_WL_LUT_DATA,
        
        /// <remarks/>
        MIRROR0_SCAN_MODE,
        
        /// <remarks/>
        MIRROR1_SCAN_MODE,
        
        /// <remarks/>
        MIRROR2_SCAN_MODE,
        
        /// <remarks/>
        MIRROR3_SCAN_MODE,
        
        /// <remarks/>
        MIRROR0_SCAN_PHASE_INC_STATIC,
        
        /// <remarks/>
        MIRROR1_SCAN_PHASE_INC_STATIC,
        
        /// <remarks/>
        MIRROR2_SCAN_PHASE_INC_STATIC,
        
        /// <remarks/>
        MIRROR3_SCAN_PHASE_INC_STATIC,
        
        /// <remarks/>
        MIRROR0_SCAN_GAIN,
        
        /// <remarks/>
        MIRROR1_SCAN_GAIN,
        
        /// <remarks/>
        MIRROR2_SCAN_GAIN,
        
        /// <remarks/>
        MIRROR3_SCAN_GAIN,
        
        /// <remarks/>
        MIRROR0_SCAN_DRIVE_OFFSET,
        
        /// <remarks/>
        MIRROR1_SCAN_DRIVE_OFFSET,
        
        /// <remarks/>
        MIRROR2_SCAN_DRIVE_OFFSET,
        
        /// <remarks/>
        MIRROR3_SCAN_DRIVE_OFFSET,
        
        /// <remarks/>
        MIRROR0_SCAN_POS_REF,
        
        /// <remarks/>
        MIRROR1_SCAN_POS_REF,
        
        /// <remarks/>
        MIRROR2_SCAN_POS_REF,
        
        /// <remarks/>
        MIRROR3_SCAN_POS_REF,
        
        /// <remarks/>
        MIRROR0_SCAN_LUT_ADDR,
        
        /// <remarks/>
        MIRROR1_SCAN_LUT_ADDR,
        
        /// <remarks/>
        MIRROR2_SCAN_LUT_ADDR,
        
        /// <remarks/>
        MIRROR3_SCAN_LUT_ADDR,
        
        /// <remarks/>
        MIRROR0_SCAN_LUT_DATA,
        
        /// <remarks/>
        MIRROR1_SCAN_LUT_DATA,
        
        /// <remarks/>
        MIRROR2_SCAN_LUT_DATA,
        
        /// <remarks/>
        MIRROR3_SCAN_LUT_DATA,
        
        /// <remarks/>
        MIRROR0_STEP_HOME_DRIVE,
        
        /// <remarks/>
        MIRROR1_STEP_HOME_DRIVE,
        
        /// <remarks/>
        MIRROR2_STEP_HOME_DRIVE,
        
        /// <remarks/>
        MIRROR3_STEP_HOME_DRIVE,
        
        /// <remarks/>
        MIRROR0_STEP_LUT_DISABLE,
        
        /// <remarks/>
        MIRROR1_STEP_LUT_DISABLE,
        
        /// <remarks/>
        MIRROR2_STEP_LUT_DISABLE,
        
        /// <remarks/>
        MIRROR3_STEP_LUT_DISABLE,
        
        /// <remarks/>
        MIRROR0_STEP_LUT_RATE_LO,
        
        /// <remarks/>
        MIRROR1_STEP_LUT_RATE_LO,
        
        /// <remarks/>
        MIRROR2_STEP_LUT_RATE_LO,
        
        /// <remarks/>
        MIRROR3_STEP_LUT_RATE_LO,
        
        /// <remarks/>
        MIRROR0_STEP_LUT_RATE_HI,
        
        /// <remarks/>
        MIRROR1_STEP_LUT_RATE_HI,
        
        /// <remarks/>
        MIRROR2_STEP_LUT_RATE_HI,
        
        /// <remarks/>
        MIRROR3_STEP_LUT_RATE_HI,
        
        /// <remarks/>
        MIRROR0_STEP_LUT_LAST_ENTRY,
        
        /// <remarks/>
        MIRROR1_STEP_LUT_LAST_ENTRY,
        
        /// <remarks/>
        MIRROR2_STEP_LUT_LAST_ENTRY,
        
        /// <remarks/>
        MIRROR3_STEP_LUT_LAST_ENTRY,
        
        /// <remarks/>
        MIRROR0_STEP_LUT_ADDR,
        
        /// <remarks/>
        MIRROR1_STEP_LUT_ADDR,
        
        /// <remarks/>
        MIRROR2_STEP_LUT_ADDR,
        
        /// <remarks/>
        MIRROR3_STEP_LUT_ADDR,
        
        /// <remarks/>
        MIRROR0_STEP_LUT_DATA,
        
        /// <remarks/>
        MIRROR1_STEP_LUT_DATA,
        
        /// <remarks/>
        MIRROR2_STEP_LUT_DATA,
        
        /// <remarks/>
        MIRROR3_STEP_LUT_DATA,
        
        /// <remarks/>
        MIRROR0_CORRECTION_GAIN,
        
        /// <remarks/>
        MIRROR1_CORRECTION_GAIN,
        
        /// <remarks/>
        MIRROR2_CORRECTION_GAIN,
        
        /// <remarks/>
        MIRROR3_CORRECTION_GAIN,
        
        /// <remarks/>
        MIRROR0_CORRECTION_OFFSET,
        
        /// <remarks/>
        MIRROR1_CORRECTION_OFFSET,
        
        /// <remarks/>
        MIRROR2_CORRECTION_OFFSET,
        
        /// <remarks/>
        MIRROR3_CORRECTION_OFFSET,
        
        /// <remarks/>
        MIRROR0_READ_SUB_DRIVE,
        
        /// <remarks/>
        MIRROR1_READ_SUB_DRIVE,
        
        /// <remarks/>
        MIRROR2_READ_SUB_DRIVE,
        
        /// <remarks/>
        MIRROR3_READ_SUB_DRIVE,
        
        /// <remarks/>
        MIRROR0_READ_SUB_DRIVE_OFFSET,
        
        /// <remarks/>
        MIRROR1_READ_SUB_DRIVE_OFFSET,
        
        /// <remarks/>
        MIRROR2_READ_SUB_DRIVE_OFFSET,
        
        /// <remarks/>
        MIRROR3_READ_SUB_DRIVE_OFFSET,
        
        /// <remarks/>
        MIRROR0_READ_SUB_DRIVE_BIT_SEL,
        
        /// <remarks/>
        MIRROR1_READ_SUB_DRIVE_BIT_SEL,
        
        /// <remarks/>
        MIRROR2_READ_SUB_DRIVE_BIT_SEL,
        
        /// <remarks/>
        MIRROR3_READ_SUB_DRIVE_BIT_SEL,
        
        /// <remarks/>
        MIRROR0_SPI_PERIOD,
        
        /// <remarks/>
        MIRROR1_SPI_PERIOD,
        
        /// <remarks/>
        MIRROR2_SPI_PERIOD,
        
        /// <remarks/>
        MIRROR3_SPI_PERIOD,
        
        /// <remarks/>
        MIRROR0_MANUAL_VOLTAGE,
        
        /// <remarks/>
        MIRROR1_MANUAL_VOLTAGE,
        
        /// <remarks/>
        MIRROR2_MANUAL_VOLTAGE,
        
        /// <remarks/>
        MIRROR3_MANUAL_VOLTAGE,
        
        /// <remarks/>
        MIRROR0_VOLTAGE,
        
        /// <remarks/>
        MIRROR1_VOLTAGE,
        
        /// <remarks/>
        MIRROR2_VOLTAGE,
        
        /// <remarks/>
        MIRROR3_VOLTAGE,
        
        /// <remarks/>
        MIRROR0_CURRENT,
        
        /// <remarks/>
        MIRROR1_CURRENT,
        
        /// <remarks/>
        MIRROR2_CURRENT,
        
        /// <remarks/>
        MIRROR3_CURRENT,
        
        /// <remarks/>
        LASER_POINTER,
        
        /// <remarks/>
        TRIG_PRESENT,
        
        /// <remarks/>
        TRIG_CTL,
        
        /// <remarks/>
        PULSES_LO,
        
        /// <remarks/>
        PULSES_HI,
        
        /// <remarks/>
        PULSE_WIDTH,
        
        /// <remarks/>
        PULSE_PERIOD_FRAC,
        
        /// <remarks/>
        PULSE_PERIOD_INT_LO,
        
        /// <remarks/>
        PULSE_PERIOD_INT_HI,
        
        /// <remarks/>
        EXT_SAMPLE_TRIG_DLY,
        
        /// <remarks/>
        LASER_MASTER_EN,
        
        /// <remarks/>
        LASER_SCAN_EN,
        
        /// <remarks/>
        FIRING,
        
        /// <remarks/>
        EXT_TRIGS,
        
        /// <remarks/>
        EXT_TRIGS_CLR,
        
        /// <remarks/>
        WL_ON_TARGET_ALERT_DISABLE,
        
        /// <remarks/>
        LASER_STEP_EN,
        
        /// <remarks/>
        PULSE_PARAM_ERROR,
        
        /// <remarks/>
        LASER_CURRENT_ERROR,
        
        /// <remarks/>
        LASER_PULSE_ERROR,
        
        /// <remarks/>
        LASER_CLR_ERROR,
        
        /// <remarks/>
        LASER0_VOLTAGE_CTL_MODE,
        
        /// <remarks/>
        LASER1_VOLTAGE_CTL_MODE,
        
        /// <remarks/>
        LASER2_VOLTAGE_CTL_MODE,
        
        /// <remarks/>
        LASER3_VOLTAGE_CTL_MODE,
        
        /// <remarks/>
        LASER0_VOLTAGE_FIXED,
        
        /// <remarks/>
        LASER1_VOLTAGE_FIXED,
        
        /// <remarks/>
        LASER2_VOLTAGE_FIXED,
        
        /// <remarks/>
        LASER3_VOLTAGE_FIXED,
        
        /// <remarks/>
        LASER0_VOLTAGE_SETTLE_TIME,
        
        /// <remarks/>
        LASER1_VOLTAGE_SETTLE_TIME,
        
        /// <remarks/>
        LASER2_VOLTAGE_SETTLE_TIME,
        
        /// <remarks/>
        LASER3_VOLTAGE_SETTLE_TIME,
        
        /// <remarks/>
        LASER0_CURRENT_MAX,
        
        /// <remarks/>
        LASER1_CURRENT_MAX,
        
        /// <remarks/>
        LASER2_CURRENT_MAX,
        
        /// <remarks/>
        LASER3_CURRENT_MAX,
        
        /// <remarks/>
        LASER0_PULSE_WIDTH_PROTECT,
        
        /// <remarks/>
        LASER1_PULSE_WIDTH_PROTECT,
        
        /// <remarks/>
        LASER2_PULSE_WIDTH_PROTECT,
        
        /// <remarks/>
        LASER3_PULSE_WIDTH_PROTECT,
        
        /// <remarks/>
        LASER0_PULSE_DUTY_PROTECT1,
        
        /// <remarks/>
        LASER1_PULSE_DUTY_PROTECT1,
        
        /// <remarks/>
        LASER2_PULSE_DUTY_PROTECT1,
        
        /// <remarks/>
        LASER3_PULSE_DUTY_PROTECT1,
        
        /// <remarks/>
        LASER0_PULSE_DUTY_PROTECT2,
        
        /// <remarks/>
        LASER1_PULSE_DUTY_PROTECT2,
        
        /// <remarks/>
        LASER2_PULSE_DUTY_PROTECT2,
        
        /// <remarks/>
        LASER3_PULSE_DUTY_PROTECT2,
        
        /// <remarks/>
        LASER0_PULSE_DUTY_PROTECT3,
        
        /// <remarks/>
        LASER1_PULSE_DUTY_PROTECT3,
        
        /// <remarks/>
        LASER2_PULSE_DUTY_PROTECT3,
        
        /// <remarks/>
        LASER3_PULSE_DUTY_PROTECT3,
        
        /// <remarks/>
        LASER0_PULSE_DUTY_PROTECT4,
        
        /// <remarks/>
        LASER1_PULSE_DUTY_PROTECT4,
        
        /// <remarks/>
        LASER2_PULSE_DUTY_PROTECT4,
        
        /// <remarks/>
        LASER3_PULSE_DUTY_PROTECT4,
        
        /// <remarks/>
        LASER0_VOLTAGE_CURRENT_READ,
        
        /// <remarks/>
        LASER1_VOLTAGE_CURRENT_READ,
        
        /// <remarks/>
        LASER2_VOLTAGE_CURRENT_READ,
        
        /// <remarks/>
        LASER3_VOLTAGE_CURRENT_READ,
        
        /// <remarks/>
        LASER0_VOLTAGE,
        
        /// <remarks/>
        LASER1_VOLTAGE,
        
        /// <remarks/>
        LASER2_VOLTAGE,
        
        /// <remarks/>
        LASER3_VOLTAGE,
        
        /// <remarks/>
        LASER0_CURRENT,
        
        /// <remarks/>
        LASER1_CURRENT,
        
        /// <remarks/>
        LASER2_CURRENT,
        
        /// <remarks/>
        LASER3_CURRENT,
        
        /// <remarks/>
        LASER0_VOLTAGE_CTL_LUT_ADDR,
        
        /// <remarks/>
        LASER1_VOLTAGE_CTL_LUT_ADDR,
        
        /// <remarks/>
        LASER2_VOLTAGE_CTL_LUT_ADDR,
        
        /// <remarks/>
        LASER3_VOLTAGE_CTL_LUT_ADDR,
        
        /// <remarks/>
        LASER0_VOLTAGE_CTL_LUT_DATA,
        
        /// <remarks/>
        LASER1_VOLTAGE_CTL_LUT_DATA,
        
        /// <remarks/>
        LASER2_VOLTAGE_CTL_LUT_DATA,
        
        /// <remarks/>
        LASER3_VOLTAGE_CTL_LUT_DATA,
        
        /// <remarks/>
        TUNERS_PROM_SHIFT_LEN,
        
        /// <remarks/>
        TUNERS_PROM_SHIFT_OUT_LO,
        
        /// <remarks/>
        TUNERS_PROM_SHIFT_OUT_HI,
        
        /// <remarks/>
        TUNERS_PROM_EXECUTE,
        
        /// <remarks/>
        TUNER0_1_PROM_SHIFT_IN,
        
        /// <remarks/>
        TUNER2_3_PROM_SHIFT_IN,
        
        /// <remarks/>
        LASER0_TEMP_MAX,
        
        /// <remarks/>
        LASER1_TEMP_MAX,
        
        /// <remarks/>
        LASER2_TEMP_MAX,
        
        /// <remarks/>
        LASER3_TEMP_MAX,
        
        /// <remarks/>
        MIRROR0_TEMP_MAX,
        
        /// <remarks/>
        MIRROR1_TEMP_MAX,
        
        /// <remarks/>
        MIRROR2_TEMP_MAX,
        
        /// <remarks/>
        MIRROR3_TEMP_MAX,
        
        /// <remarks/>
        LASER0_TEC_CURRENT_MAX,
        
        /// <remarks/>
        LASER1_TEC_CURRENT_MAX,
        
        /// <remarks/>
        LASER2_TEC_CURRENT_MAX,
        
        /// <remarks/>
        LASER3_TEC_CURRENT_MAX,
        
        /// <remarks/>
        TUNERS_TEC_CURRENT_MAX,
        
        /// <remarks/>
        TEMP_CTL_MAST_EN,
        
        /// <remarks/>
        TEMP_CTL_MOD_EN,
        
        /// <remarks/>
        MIRROR_TEMP_AVG,
        
        /// <remarks/>
        LASER0_TEMP,
        
        /// <remarks/>
        LASER1_TEMP,
        
        /// <remarks/>
        LASER2_TEMP,
        
        /// <remarks/>
        LASER3_TEMP,
        
        /// <remarks/>
        MIRROR0_TEMP,
        
        /// <remarks/>
        MIRROR1_TEMP,
        
        /// <remarks/>
        MIRROR2_TEMP,
        
        /// <remarks/>
        MIRROR3_TEMP,
        
        /// <remarks/>
        COLD_PLATE_TEMP,
        
        /// <remarks/>
        LASER0_TEC_CURRENT,
        
        /// <remarks/>
        LASER1_TEC_CURRENT,
        
        /// <remarks/>
        LASER2_TEC_CURRENT,
        
        /// <remarks/>
        LASER3_TEC_CURRENT,
        
        /// <remarks/>
        TUNERS_TEC_CURRENT,
        
        /// <remarks/>
        LASER0_TEC_VOLTAGE,
        
        /// <remarks/>
        LASER1_TEC_VOLTAGE,
        
        /// <remarks/>
        LASER2_TEC_VOLTAGE,
        
        /// <remarks/>
        LASER3_TEC_VOLTAGE,
        
        /// <remarks/>
        TUNERS_TEC_VOLTAGE,
        
        /// <remarks/>
        TEMP_ERROR,
        
        /// <remarks/>
        TEC_ERROR,
        
        /// <remarks/>
        THERM_CLR_ERROR,
        
        /// <remarks/>
        LASER0_TEMP_SETPOINT,
        
        /// <remarks/>
        LASER1_TEMP_SETPOINT,
        
        /// <remarks/>
        LASER2_TEMP_SETPOINT,
        
        /// <remarks/>
        LASER3_TEMP_SETPOINT,
        
        /// <remarks/>
        LASER0_TEMP_COEF_THRESH,
        
        /// <remarks/>
        LASER1_TEMP_COEF_THRESH,
        
        /// <remarks/>
        LASER2_TEMP_COEF_THRESH,
        
        /// <remarks/>
        LASER3_TEMP_COEF_THRESH,
        
        /// <remarks/>
        LASER0_TEMP_COEF_P_HI,
        
        /// <remarks/>
        LASER1_TEMP_COEF_P_HI,
        
        /// <remarks/>
        LASER2_TEMP_COEF_P_HI,
        
        /// <remarks/>
        LASER3_TEMP_COEF_P_HI,
        
        /// <remarks/>
        LASER0_TEMP_COEF_I_HI,
        
        /// <remarks/>
        LASER1_TEMP_COEF_I_HI,
        
        /// <remarks/>
        LASER2_TEMP_COEF_I_HI,
        
        /// <remarks/>
        LASER3_TEMP_COEF_I_HI,
        
        /// <remarks/>
        LASER0_TEMP_COEF_D_HI,
        
        /// <remarks/>
        LASER1_TEMP_COEF_D_HI,
        
        /// <remarks/>
        LASER2_TEMP_COEF_D_HI,
        
        /// <remarks/>
        LASER3_TEMP_COEF_D_HI,
        
        /// <remarks/>
        LASER0_TEMP_COEF_P_LO,
        
        /// <remarks/>
        LASER1_TEMP_COEF_P_LO,
        
        /// <remarks/>
        LASER2_TEMP_COEF_P_LO,
        
        /// <remarks/>
        LASER3_TEMP_COEF_P_LO,
        
        /// <remarks/>
        LASER0_TEMP_COEF_I_LO,
        
        /// <remarks/>
        LASER1_TEMP_COEF_I_LO,
        
        /// <remarks/>
        LASER2_TEMP_COEF_I_LO,
        
        /// <remarks/>
        LASER3_TEMP_COEF_I_LO,
        
        /// <remarks/>
        LASER0_TEMP_COEF_D_LO,
        
        /// <remarks/>
        LASER1_TEMP_COEF_D_LO,
        
        /// <remarks/>
        LASER2_TEMP_COEF_D_LO,
        
        /// <remarks/>
        LASER3_TEMP_COEF_D_LO,
        
        /// <remarks/>
        LASER0_TEC_PWM_PERIOD,
        
        /// <remarks/>
        LASER1_TEC_PWM_PERIOD,
        
        /// <remarks/>
        LASER2_TEC_PWM_PERIOD,
        
        /// <remarks/>
        LASER3_TEC_PWM_PERIOD,
        
        /// <remarks/>
        LASER0_TEC_PWM_WIDTH_MAX,
        
        /// <remarks/>
        LASER1_TEC_PWM_WIDTH_MAX,
        
        /// <remarks/>
        LASER2_TEC_PWM_WIDTH_MAX,
        
        /// <remarks/>
        LASER3_TEC_PWM_WIDTH_MAX,
        
        /// <remarks/>
        LASER0_TEC_MANUAL,
        
        /// <remarks/>
        LASER1_TEC_MANUAL,
        
        /// <remarks/>
        LASER2_TEC_MANUAL,
        
        /// <remarks/>
        LASER3_TEC_MANUAL,
        
        /// <remarks/>
        LASER0_TEC_MANUAL_PWM_WIDTH,
        
        /// <remarks/>
        LASER1_TEC_MANUAL_PWM_WIDTH,
        
        /// <remarks/>
        LASER2_TEC_MANUAL_PWM_WIDTH,
        
        /// <remarks/>
        LASER3_TEC_MANUAL_PWM_WIDTH,
        
        /// <remarks/>
        TUNERS_TEC_TEMP_SETPOINT,
        
        /// <remarks/>
        TUNERS_TEC_TEMP_COEF_THRESH,
        
        /// <remarks/>
        TUNERS_TEC_TEMP_COEF_P_HI,
        
        /// <remarks/>
        TUNERS_TEC_TEMP_COEF_I_HI,
        
        /// <remarks/>
        TUNERS_TEC_TEMP_COEF_D_HI,
        
        /// <remarks/>
        TUNERS_TEC_TEMP_COEF_P_LO,
        
        /// <remarks/>
        TUNERS_TEC_TEMP_COEF_I_LO,
        
        /// <remarks/>
        TUNERS_TEC_TEMP_COEF_D_LO,
        
        /// <remarks/>
        TUNERS_TEC_PWM_PERIOD,
        
        /// <remarks/>
        TUNERS_TEC_PWM_WIDTH_MAX,
        
        /// <remarks/>
        TUNERS_TEC_MANUAL,
        
        /// <remarks/>
        TUNERS_TEC_MANUAL_PWM_WIDTH,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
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

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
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

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/Schemas/2017-04/SELDERO/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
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
}
