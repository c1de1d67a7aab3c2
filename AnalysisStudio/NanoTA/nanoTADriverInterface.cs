/*
 * Declares the nanoTA calibration and scan-image enums, the event delegates for thermal ramps and
 * calibration point edits, and the ramp settings struct that is passed to ramp update handlers.
 */
using System;
using Lorvovia.Config.Legacy;
using Lorvovia.Metric;

namespace AnalysisStudio.NanoTA
{
    public enum CalibrationType
    {
        NONE,
        LINEAR,
        QUADRATIC,
        EXPONENTIAL
    }

    public enum ScanImages
    {
        Group,
        Signal,
        Cursor
    }

    /// <summary>
    /// Each packet is one channel index plus unsigned 16-bit samples.
    /// </summary>
    public delegate void RxDataPacketHandler(int channel, UInt16[] data);
    public delegate void RxDataErrorHandler();
    public delegate void UpdateRampParametersHandler(RampParameters rampParams);
    /// <summary>
    /// This is the only point handler that also receives a sender.
    /// </summary>
    public delegate void UpdatePointHandler(Object sender, CalibrationPoint cp);
    public delegate void AddPointHandler(CalibrationPoint cp);
    public delegate void RemovePointHandler(CalibrationPoint cp);
    public delegate void ShowPointHandler(CalibrationPoint cp);
    public delegate void HidePointHandler(CalibrationPoint cp);
    public delegate void HideFitHandler();
    public delegate void ShowFitHandler();
    public delegate void UpdateFitHandler();
    public delegate void CalibrationAcceptedHandler();
    public delegate void CalibrationClearedHandler();
    public delegate void CalibrationLoadedHandler(String fileName);
    public delegate void PreRampHandler();
    public delegate void PreCoolHandler();
    public delegate void RampUpBeginHandler();
    public delegate void RampDownBeginHandler();
    public delegate void RampTriggeredHandler();
    public delegate void RampDownCompleteHandler(bool precool);
    public delegate void SthmMaxVoltageHandler(bool isSthm, double maxVal);
    public delegate void NanoTAScanStartRequestHandler();
    /// <summary>
    /// Carries a Lorvovia.Metric DataValue rather than a bare double.
    /// </summary>
    public delegate void UpdateHeatingVoltageHandler(DataValue voltage);
    public delegate void UpdateInitStatusHandler(String text);
    public delegate void RampUpCompleteHandler();

    /// <summary>
    /// As a struct, each UpdateRampParametersHandler call receives a copy, so a handler's edits do
    /// not reach the caller. In the default value, Units and TriggerInput are null, the numbers are
    /// zero, TriggerEnabled is false and RampTime is DateTime.MinValue.
    /// </summary>
    public struct RampParameters
    {
        public string Units;
        public double StartTemp;
        public double EndTemp;
        public double Delay;
        public double Hold;
        public double HeatRate;
        public double CoolingRate;
        public double DataRate;
        public bool TriggerEnabled;
        public string TriggerInput;
        public double TriggerAverageTime;
        public double TriggerMinimum;
        public double TriggerPeakDelta;
        public DateTime RampTime;
    }
}
