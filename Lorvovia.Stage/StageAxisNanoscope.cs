/*
 * Treats the NanoScope scan offset as a stage axis in microns. Position reads and moves go
 * straight through the Offset property to the X or Y offset of the shared StageComNanoscope, so
 * two axes on the same connection each drive their own offset. A move sets the offset at once, so
 * the axis never reports moving, and Stop, velocity moves and motor settings do nothing. Configure
 * and Initialize only make sure the connection is open.
 */
using System;

namespace Lorvovia.Stage
{
    /// <summary>
    /// An X or Y axis carried by the NanoScope scan offset: axis index 2 is the Y offset, any other index the X offset.
    /// A move sets the offset at once, so the axis is never seen moving.
    /// </summary>
    public class StageAxisNanoscope : StageAxis
    {
        private readonly StageComNanoscope m_stageCom;

        public StageAxisNanoscope(StageComNanoscope stageCom)
        {
            m_stageCom = stageCom;
        }

        private bool IsYAxis { get { return m_info != null && m_info.Index == 2; } }

        private double Offset
        {
            get { return IsYAxis ? m_stageCom.YOffset : m_stageCom.XOffset; }
            set
            {
                if (m_info != null)
                {
                    // Every write is clamped to the range while axis info is set. For example,
                    // with a range of -50..50, a relative move of +30 from 40 gives 70, which is
                    // stored as 50.
                    value = Math.Max(m_info.RangeMin, Math.Min(m_info.RangeMax, value));
                }
                if (IsYAxis) { m_stageCom.YOffset = value; } else { m_stageCom.XOffset = value; }
            }
        }

        public override void Dispose() { }

        public override bool Initialize()
        {
            if (IsDisabled)
            {
                Status = "Disabled";
                return true;
            }
            if (!Configure())
            {
                Status = "NanoScope not available";
                return false;
            }
            Status = "Initialized and ready";
            return true;
        }

        public override bool CancelInitialize() { return true; }
        /// <summary>
        /// Connects only when not already connected.
        /// </summary>
        public override bool Configure() { return m_stageCom.IsConnected() || m_stageCom.Connect(); }
        public override bool ConnectionValid() { return m_stageCom.IsConnected(); }
        public override void Disable() { if (m_info != null) { m_info.IsEnabled = false; } }
        public override bool IsDisabled { get { return m_info == null || !m_info.IsEnabled; } }
        /// <summary>
        /// Home is simply an absolute move to the configured home offset.
        /// </summary>
        public override bool Home() { return MoveAbsolute(m_info.Home); }
        public override bool Stop() { return true; }
        public override bool MoveVelocity(double micronsPerSec) { return true; }

        public override bool MoveRelative(double microns)
        {
            if (IsDisabled) { return true; }
            Offset = Offset + microns;
            return true;
        }

        public override bool MoveAbsolute(double micron)
        {
            if (IsDisabled) { return true; }
            Offset = micron;
            return true;
        }

        public override bool SetAcceleration(double micronsPerSec2) { return true; }
        public override bool SetDeceleration(double micronsPerSec2) { return true; }
        public override bool SetCurrents(double move, double hold) { return true; }
        public override bool SetRange(double min, double max) { m_info.RangeMin = min; m_info.RangeMax = max; return true; }
        public override bool SetRangeOffset(double offset) { m_info.RangeOffset = offset; return true; }
        public override bool SetAxisInfo(MOTORINFO info) { m_info = info; return Configure(); }
        public override double GetPosition() { return IsDisabled ? 0.0 : Offset; }
        public override bool IsMoving() { return false; }
        public override bool IsStopped() { return true; }
        /// <summary>
        /// Assigning a position moves the offset there rather than relabelling the current offset.
        /// </summary>
        public override void AssignPosition(double pos) { MoveAbsolute(pos); }
        internal override StageCom StageCom { get { return m_stageCom; } }
    }
}
