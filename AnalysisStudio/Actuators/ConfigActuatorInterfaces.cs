/*
 * Declares contracts for motion and output hardware. IActuator is the core: range, position,
 * absolute moves, stepping and stop. Optional capability interfaces add continuous jogging,
 * position reassignment, analog outputs and waveforms, velocity selection, distance-synchronised
 * pulses, flippers, initialization and home tests. Configuration interfaces describe unit scaling,
 * and ITiltMirrorConfig extends IAdjustmentAxisConfig, which extends
 * ILinearAdjustmentActuatorConfig. Each WaitStopped takes a TimeSpan timeout and an optional
 * WaitHandle defaulting to null, and several start calls take an optional callback with an
 * Exception argument.
 */
using System;
using Lorvovia.Metric;
using Lorvovia.Data;

namespace AnalysisStudio.Actuators
{
    /// <summary>
    /// Extending IMeterable and IDisposable means every actuator also supplies meter colour,
    /// metric, prefix, digits and Sample, and exposes Dispose.
    /// </summary>
    public interface IActuator : IMeterable, IDisposable
    {
        string Name { get; }
        bool IsEnabled { get; }
        object Configuration { get; } 

        DataValue RangeMin { get; }
        DataValue RangeMax { get; }
        double Position { get; }        
        bool IsMoving { get; }
        void MoveTo(double position);        
        /// <summary>
        /// Unlike the IAnalogWaveform and IFlipper versions, this WaitStopped returns nothing, so a
        /// caller cannot read from the return value whether the wait ended stopped.
        /// </summary>
        void WaitStopped(TimeSpan timeout, System.Threading.WaitHandle cxEvent = null);
        void Stop();
        IStep[] StepControl { get;  }
        void StepPos(IStep step);
        void StepNeg(IStep step);
    }

    public interface IActuatorContinuousMove
    {
        void MovePos();
        void MoveNeg();
        void Stop();
    }

    public interface IAssignableActuator
    {
        void AssignPosition(double newPosition);
    }

    public interface IAdjustmentAxisConfig : ILinearAdjustmentActuatorConfig
    {
        double AxisCorrectionDeg { get; }        
    }

    public interface IAnalogOut
    {
        double MinVolts { get; }
        double MaxVolts { get; }
        bool ExerciseOnInit { get; }
        
        double MaxStepVolts { get; set; }
        double MaxVoltsPerSec { get; set; }

        double Value { get; set; }

        /// <summary>
        /// The callback defaults to null, so a ramp can be started without any completion notice.
        /// </summary>
        void Ramp(double startVolts, double endVolts, TimeSpan duration, RampType type, Action<double, Exception> callback = null);                
    }

    public interface IAnalogWaveform
    {
        double Value { get; set; }
        bool ExerciseEnable { get; }
        void Exercise(int numCycles = 1, System.Threading.WaitHandle cxEvent = null);
        void StartWaveform(double freqHz, double baselineVolts, double ampVolts);
        void StopWaveform();
        bool WaitStopped(TimeSpan timeout, System.Threading.WaitHandle cxEvent = null);
        bool IsOscillating();
    }

    public interface IContinuousVelocity : IActuatorVelocityBase
    {
        DataValue VelocityMin { get; }
        DataValue VelocityMax { get; }
        double Velocity { get; set; }        
    }

    public interface IDiscreteVelocity : IActuatorVelocityBase
    {
        /// <summary>
        /// Items is typed as IDiscreteVelocity itself, while Velocity gets and sets an IVelocity.
        /// </summary>
        IDiscreteVelocity[] Items { get; }
        IVelocity Velocity { get; set; }
    }

    public interface IDistanceSync
    {
        /// <summary>
        /// Enable state and pulse interval are set together in one call and read back separately
        /// through IsEnabled and PulseInterval.
        /// </summary>
        void SetDistanceSync(bool isEnabled, double pulseInterval);        
        bool IsEnabled { get; }
        double PulseInterval { get; }
        void GenerateSinglePulse();
    }

    public interface IFlipper
    {
        string Name { get; }
        string Guid { get; }
        bool HasDefault { get; }
        bool IsExempt { get; }
        bool HasInit { get; }
        int State { get; }
        System.Threading.WaitHandle MoveComplete { get; }
        void Init();
        void MoveTo(int state, System.Action<Exception> callback = null);
        void MoveToDefault(System.Action<Exception> callback = null);        
        /// <summary>
        /// Returns a bool, unlike IActuator.WaitStopped, which returns nothing.
        /// </summary>
        bool WaitStopped(TimeSpan timeout, System.Threading.WaitHandle cxEvent = null);
    }

    public interface IHomeTestReinitActuator
    {
        bool IsEnabled { get; }
        void TestAndReinit(System.Threading.WaitHandle cxEvent);
    }

    public interface IInitializableActuator
    {
        void Initialize(System.Threading.WaitHandle cxEvent = null, Action<Exception> callback = null);
    }

    public interface ILinearAdjustmentActuatorConfig
    {
        double UmPerUnit { get; }
        double NominalPosition { get; set; }
        double OptimizeResolutionUm { get; }
        string Units { get; }        
    }

    public interface IPolarConfig
    {
        double MicrostepsPerStep { get; }
        double UnitsPerStep { get; }
        string Units { get; }
        double DegPerUnit { get; }        
    }

    /// <summary>
    /// Because IStep extends IComparable, the array from StepControl can be ordered with
    /// Array.Sort; IVelocity below does the same.
    /// </summary>
    public interface IStep : IComparable
    {
        string Label { get; }
    }

    public interface ITiltMirrorConfig : IAdjustmentAxisConfig
    {
        double AlignLaserPosition { get; }
        double BeamBlockPosition { get; }        
    }

    public interface IVelocity : IComparable
    {
        string Label { get; }
    }

    public enum RampType { LINEAR, SINUSOID, SIGMOID };

    /// <summary>
    /// The labels give 5000 steps/mm for Fine and 2500 for Coarse, so one step is 0.2 µm on Fine
    /// and 0.4 µm on Coarse.
    /// </summary>
    public enum ReferenceMirrorMotorScale
    {
        [Label("Fine (5000 steps/mm)")]  Fine,
        [Label("Coarse (2500 steps/mm)")]  Coarse,
        [Label("Inactive")]  Inactive
    }

}
