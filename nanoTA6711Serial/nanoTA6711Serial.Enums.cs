/*
 * Defines the enumerations for feature flags, feedback modes, ramp states, board revisions,
 * control-bit positions and channel selectors, plus a delegate from an argument string to a result
 * string. Many members are aliases that share a value with an earlier member, so each value can
 * have several names.
 */
using System.IO.Ports;

namespace nanoTA6711Serial
{
    #region Electrical Control Enumerations
    /// <summary>
    /// Values are distinct powers of two, so they can be OR-ed together: STHM | RealTimeImaging is
    /// 1 | 4 = 5.
    /// </summary>
    public enum Feature
    {
        STHM = 1,
        NANOTA = 1 << 1,
        RealTimeImaging = 1 << 2,
        NanoTA = NANOTA
    }

    /// <summary>
    /// Values count up from NONE = 0 to ac = 7, and the aliases add no new values: TEMP is
    /// RESISTANCE (1), Contact is DEFLECTION (4).
    /// </summary>
    public enum FeedbackModes
    {
        NONE = 0,
        RESISTANCE,
        POWER,
        DUAL,
        DEFLECTION,
        FBOUT,
        FBOUT2,
        ac,
        FEEDBACK_NONE = NONE, FEEDBACK_OFF = NONE, MODE_OFF = NONE, NoFeedback = NONE, Off = NONE, off = NONE, Controller_Off = NONE,
        FEEDBACK_RESISTANCE = RESISTANCE, MODE_R = RESISTANCE, ResistanceFeedback = RESISTANCE, TEMP = RESISTANCE,
        FEEDBACK_POWER = POWER, MODE_POWER = POWER, PowerFeedback = POWER, Power = POWER,
        FEEDBACK_DUAL = DUAL, MODE_DUAL = DUAL, DualFeedback = DUAL, POWER_RES = DUAL,
        Contact = DEFLECTION
    }

    public enum RampState
    {
        ERROR = 0,
        RUNNING,
        CONTINUOUS,
        STOPPED,
        COMPLETE,
        TRIGGERED,
        /// <summary>
        /// This member is 6, after TRIGGERED (5).
        /// </summary>
        VestaArmingExceptionAKAStartPending,    // set by the host only, never sent by the firmware
        Continue = RUNNING, Start_Pending = TRIGGERED
    }

    public enum BoardRev
    {
        REVA = 0,
        REVB = 1,
        REVC = 2,
        /// <summary>
        /// X6 is 2, the same value as REVC.
        /// </summary>
        X6 = REVC
    }

    /// <summary>
    /// Values run from 0 to 23 and are bit indexes, as the InitController note reads DACVSMPHIGH
    /// (2) as bit 2.
    /// </summary>
    public enum ControlBits
    {
        HIGHPWR = 0,
        VSMPHIGH,
        DACVSMPHIGH,
        SMPENA,
        REFENA,
        GAINA,
        GAINB,
        DUALMODE,
        VR_POWER_MODE, CAPACITOR_MODE, ZTC, ENABLE, MODE_MSB, MODE_LSB, DC_LOAD, DC_MODE,
        DC_OFFSET_1, DC_OFFSET_2, DISABLE_INT_OFFSET_1, DISABLE_INT_OFFSET_2, Z0Boost, Z1Boost, Z2Boost, Z3Boost,
        /// <summary>
        /// VMUX, MODE and A48_CNTL_SEL_B1 all equal DUALMODE (7).
        /// </summary>
        VMUX = DUALMODE, MODE = DUALMODE, A48_CNTL_SEL_B1 = DUALMODE, POWER_MODE = HIGHPWR, POWER = HIGHPWR, HIGH_POWER_4X = HIGHPWR,
        PGA_LOW_GAIN = VSMPHIGH, PGA_HIGH_GAIN = DACVSMPHIGH, VR_GAIN1 = GAINA, VR_GAIN2 = GAINB,
        InitController = DACVSMPHIGH    // bit 2, also XY motor enable on the TA400
    }
    #endregion


    public enum ADC
    {
        ADC1,
        ADC2,
        ADC3,
        ADC4
    }

    public enum DAC
    {
        DAC1,
        DAC2,
        DAC3,
        DAC4,
        Dac1 = DAC1, Dac2 = DAC2
    }

    public enum Trigger
    {
        TRIGGER1,
        TRIGGER2,
        Trigger1 = TRIGGER1, Trigger2 = TRIGGER2
    }

    public enum Feedback
    {
        FEEDBACK1,
        FEEDBACK2,
        /// <summary>
        /// AFM is 1, the same as FEEDBACK2.
        /// </summary>
        Loop1 = FEEDBACK1, Primary = FEEDBACK1, AFM = FEEDBACK2
    }

    public enum Instrument
    {
        NANOTA,
        VESTA,
        NanoTAX6 = NANOTA   // VESTA runs the standard microbeam nanoTA
    }

    /// <summary>
    /// It has no access modifier, so it is internal to the assembly.
    /// </summary>
    delegate string CMD_FUNCTION(string args);
}
