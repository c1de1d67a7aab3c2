using AnalysisStudio.AFM;
using AnalysisStudio.Force;
using API.Mountains.Version1;
using Lorvovia.AXD;
using Lorvovia.PlugIns.Analysis;
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using Point = System.Windows.Point;

namespace AnalysisStudio.Force
{
   /// <summary>
   /// Force limit control polarity. Depending on the value the bounds of the limit should adjust accordingly.
   /// </summary>
   public enum ForceLimitPolarity
   {
       Negative, // Limits are reduced to below zero.
       Positive, // Limits are increased to above zero.
   }

    /// <summary>
    /// Force limit modes of operation.
    /// </summary>
    public enum ForceLimitMode
    {
        DISABLED,           // Limit detection will be disabled.
        ABSOLUTE,           // An absolute limit will be set.
        RELATIVE,           // A relative limit of the initial line of the curve will be set.
        FEEDBACK_ABSOLUTE,  // An absolute limit will be set on the PID feedback signal.
        FEEDBACK_RELATIVE,  // Arelative limit will be set on the PID feedback signal.
        /// <summary>
        /// Alias with the same value as DISABLED, so a switch can list only one of the two names,
        /// and Convert maps ZSweep to the disabled trigger.
        /// </summary>
        ZSweep = DISABLED   // No limit: the whole Z range is swept.
    };

   /// <summary>
   /// Experiment state.
   /// </summary>
    public enum ForceState
    {
        /// <summary>
        /// Order matters: IsRunning treats every state up to RUNNING as running, and CurveAcquire
        /// stops polling on states after RUNNING other than TRIGGERED. The provider casts the
        /// controller's state number straight to this enum.
        /// </summary>
        STARTING,    // immediately after clicking Scan button, waiting for hysteresis delay, if necessary
        SUSPENDED,   // triggering curves - for triggering curves will alternate between STARTING and SUSPENDED
        RUNNING,     // triggering completes on TRIGGERED
        STOPPED,     // current line acquired instead of COMPLETED
        COMPLETE,    // finished successfully
        TRIGGERED,   // waiting for trigger
        ERROR,       // error during state transition - see Exception
    }

   /// <summary>
   /// Force line data is each line of the summary.
   /// </summary>
    public struct ForceLineInfo
    {
        /// <summary>
        /// Index of the line for which this summary is reporting.
        /// </summary>
        public uint LineNumber;
        /// <summary>
        /// Starting index within the initial deflection data array for this line.
        /// </summary>
        public uint DataStartIndex;
        /// <summary>
        /// Record length of the data for this line.
        /// </summary>
        public uint DataLength;
        /// <summary>
        /// Z position of the first sample for this line.
        /// </summary>
        public double ZStart;
        /// <summary>
        /// Z position of the last sample for this line.
        /// </summary>
        public double ZEnd;
    }
}
