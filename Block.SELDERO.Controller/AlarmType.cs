/*
 * Lists every alarm condition the controller can report, as one plain enum whose members take
 * implicit values from zero in declaration order. The first thirteen members carry a severity
 * prefix (Critical_, Error_, Warning_, Information_), and the rest follow other naming.
 */
namespace Block.SELDERO.Controller
{
    /// <summary>
    /// This enumeration specifies the alarms used by the system.
    /// </summary>
    public enum AlarmType
    {
        /// <summary>
        /// This member has value 0, and inserting or reordering members shifts the numeric value of
        /// every member after it.
        /// </summary>
        Critical_ACUTCUCommunicationsError,
        Critical_CannotTalkToFPGA,
        Critical_ConfigurationError,
        Critical_LaserOverDriving,
        Critical_LaserOverheating,
        Critical_SystemOverTemperature,

        Error_PulseParameterFault,
        Error_SystemTemperatureNotSettled,
        Error_ThermalControlFault,

        Warning_DetectorSignalTooCloseToSaturationLevel,
        Warning_MirrorTransitioningTooFast,
        Warning_UserDiskspaceLow,

        Information_DetectorAccumulationSaturation,

        laser_emission_in_progress,

        kDGErrorAlarm,
        kJumpErrorAlarm,
        kPRStepErrorAlarm,
        kPumpStepErrorAlarm,
        kLaserTemp,
        kLaserSHG,
        kPumpTemp,
        kPumpWLock,
        kPumpSHG,
        kCommandFIFOOverflow,
        kSourceOnError,
        kESRInterlock,
        kLaserDown,
        kErrorIOError,
        kErrorNVMemory,
        kUnableToCalibrate,
        kMirrorPos,
        kAigleHelperPower,
        kExternalInterlock,
    }
}
