namespace PRIVATE_.SELDERO_v2016_05 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum AlarmType {
        
        Critical_ACUTCUCommunicationsError,
        
        Critical_CannotTalkToFPGA,
        
        Critical_ConfigurationError,
        
        Critical_LaserOverDriving,
        
        Critical_LaserOverheating,
        
        Critical_LowVoltageFromPowerBoard,
        
        Critical_MirrorOverCurrent,
        
        Critical_MirrorNoCurrent,
        
        Critical_SystemOverTemperature,
        
        Error_DetectorTemperatureNotLocked,
        
        Error_LaserTemperatureNotSettled,
        
        Error_PulseParameterFault,
        
        Error_SystemTemperatureNotSettled,
        
        Error_ThermalControlFault,
        
        Warning_AmbientTemperatureTooHigh,
        
        Warning_CalibrationTooHigh,
        
        Warning_DetectorSignalTooCloseToSaturationLevel,
        
        Warning_LaserImpedenceTooHigh,
        
        Warning_MirrorImpedenceTooHigh,
        
        Warning_MirrorTransitioningTooFast,
        
        Warning_UserDiskspaceLow,
        
        Warning_VibrationTooHigh,
        
        Information_DetectorAccumulationSaturation,
    }
}
