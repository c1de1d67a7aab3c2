using System;
using Lorvovia.IRLaserCtrl;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// The laser's pulse rate (Hz) and pulse width (ns) read and set through its parameters (held in kHz and ns).
    /// </summary>
    internal static class LaserPulseExtensions
    {
        public static double GetPulseRate(this ILaser laser)
        {
            // The laser holds the rate in kHz, so 5 kHz reads back as 5000 Hz.
            return Convert.ToDouble(laser.GetParameter(Parameter.PulseRate)) * 1E3;
        }

        public static void SetPulseRate(this ILaser laser, uint pulseRateHz)
        {
            // 5000 Hz is sent as 5.0 kHz, and a rate below 1000 Hz is sent as a fraction.
            laser.SetParameter(Parameter.PulseRate, pulseRateHz / 1E3);
        }

        public static double GetPulseWidth(this ILaser laser)
        {
            return Convert.ToDouble(laser.GetParameter(Parameter.PulseWidth));
        }

        public static void SetPulseWidth(this ILaser laser, uint pulseWidthNs)
        {
            // Width is already in ns, so it passes through unchanged.
            laser.SetParameter(Parameter.PulseWidth, (double)pulseWidthNs);
        }
    }
}
