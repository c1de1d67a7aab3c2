using System.IO.Ports;

namespace nanoTA6711Serial
{
    #region Electrical Control Enumerations
    public enum Feature
    {
        STHM = 1,
        NANOTA = 1 << 1
    }

    public enum FeedbackModes
    {
        NONE = 0,
        RESISTANCE,
        POWER,
        DUAL,
        DEFLECTION,
        FBOUT,
        FBOUT2
    }

    public enum RampState
    {
        ERROR = 0,
        RUNNING,
        CONTINUOUS,
        STOPPED,
        COMPLETE,
        TRIGGERED
    }

    public enum BoardRev
    {
        REVA = 0,
        REVB = 1,
        REVC = 2
    }

    public enum ControlBits
    {
        HIGHPWR = 0,
        VSMPHIGH,
        DACVSMPHIGH,
        SMPENA,
        REFENA,
        GAINA,
        GAINB,
        DUALMODE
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
        DAC4
    }

    public enum Trigger
    {
        TRIGGER1,
        TRIGGER2
    }

    public enum Feedback
    {
        FEEDBACK1,
        FEEDBACK2
    }

    public enum Instrument
    {
        NANOTA,
        VESTA
    }

    delegate string CMD_FUNCTION(string args);
}
