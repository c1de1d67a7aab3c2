// Event arguments the realtime managers raise and the panels read (no copy of them was found).
using System;

namespace AnalysisStudio
{
    public class DisableControlsEventArgs : EventArgs
    {
        public object Sender { get; set; }
        public bool IsCancellableOperation { get; set; }
    }

    /// <summary>
    /// Handlers can veto by setting the inherited Cancel flag. How the raiser responds is up to the
    /// raiser.
    /// </summary>
    public class PreAcquisitionEventArgs : System.ComponentModel.CancelEventArgs
    {
    }

    public class FocusPositionEventArgs : EventArgs
    {
        /// <summary>
        /// Position is fixed at construction, and handlers can only read it.
        /// </summary>
        public FocusPositionEventArgs(double position) { Position = position; }
        public double Position { get; private set; }
    }
}


namespace AnalysisStudio.NanoIR
{
    public class IRLaserStartupEventArgs : EventArgs
    {
        /// <summary>
        /// Uninitialized is the default value (0) of an unassigned StartupStatus.
        /// </summary>
        public enum StartupStatus { Uninitialized, WarmingUp, Ready, Failed }

        public IRLaserStartupEventArgs(StartupStatus status) { Status = status; }
        public StartupStatus Status { get; private set; }
    }

    public class BeamSteeringStartupEventArgs : EventArgs
    {
        /// <summary>
        /// This is false until the raiser sets it, so an args object that was never filled reads as
        /// a failed startup.
        /// </summary>
        public bool StartupSuccessful { get; set; }
    }

    /// <summary>
    /// This interface only combines the two provider interfaces and adds no members of its own.
    /// </summary>
    public interface INanoIRProvider : INanoIRProviderLS, INanoIRProviderHS
    {
    }
}

namespace AnalysisStudio.SNOM
{
    /// <summary>Common base of the s-SNOM data consumers.</summary>
    public interface ISNOMConsumer
    {
    }

    /// <summary>Hardware interface that provides s-SNOM acquisition.</summary>
    public interface ISNOMProvider
    {
    }
}

namespace AnalysisStudio
{
    /// <summary>Common base of the array (grid) acquisition controllers.</summary>
    public interface IArrayControllerBase
    {
    }
}

namespace AnalysisStudio.Actuators
{
    /// <summary>Common base of the velocity interfaces.</summary>
    public interface IActuatorVelocityBase
    {
    }
}

namespace Lorvovia.Data
{
    /// <summary>A line fit type with the name shown in the scan panels.</summary>
    public class LineFitMethod
    {
        /// <summary>
        /// ToString returns Name, so list and combo controls that show the object display Name.
        /// </summary>
        public LineFitMethod(LineFitType type, string name) { Type = type; Name = name; }
        public LineFitType Type { get; private set; }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }
}
