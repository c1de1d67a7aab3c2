/*
 * Stands in for an axis with no actuator and for its connection. IsDisabled is always true, every
 * command returns success without effect, and the position is always 0. The connection class
 * likewise reports itself connected without doing anything.
 */
using System;

namespace Lorvovia.Stage
{
    /// <summary>
    /// A configured axis without an actuator: always disabled, it accepts every command and stays at 0.
    /// </summary>
    public class StageAxisNone : StageAxis
    {
        private readonly StageCom m_stageCom;

        public StageAxisNone(StageCom stageCom)
        {
            m_stageCom = stageCom;
        }

        public override void Dispose() { }
        public override bool Initialize() { Status = "Disabled"; return true; }
        public override bool CancelInitialize() { return true; }
        public override bool Configure() { return true; }
        public override bool ConnectionValid() { return true; }
        public override void Disable() { }
        public override bool Home() { return true; }
        public override bool Stop() { return true; }
        public override bool MoveVelocity(double micronsPerSec) { return true; }
        public override bool MoveRelative(double microns) { return true; }
        public override bool MoveAbsolute(double micron) { return true; }
        public override bool SetAcceleration(double micronsPerSec2) { return true; }
        public override bool SetDeceleration(double micronsPerSec2) { return true; }
        public override bool SetCurrents(double move, double hold) { return true; }
        public override bool SetRange(double min, double max) { return true; }
        public override bool SetRangeOffset(double offset) { return true; }
        /// <summary>
        /// The info is kept so that callers reading m_info through the base class still see it.
        /// Nothing is configured.
        /// </summary>
        public override bool SetAxisInfo(MOTORINFO info) { m_info = info; return true; }
        public override double GetPosition() { return 0.0; }
        public override bool IsMoving() { return false; }
        public override bool IsStopped() { return true; }
        public override void AssignPosition(double pos) { }
        /// <summary>
        /// Fixed to true, so callers that check IsDisabled skip this axis even if the info marks it
        /// enabled.
        /// </summary>
        public override bool IsDisabled { get { return true; } }
        internal override StageCom StageCom { get { return m_stageCom; } }
    }

    /// <summary>
    /// The connection of an axis configured as 'none': there is nothing to connect to.
    /// </summary>
    public class StageComNone : StageCom
    {
        public override void Dispose() { }
        public override bool Connect() { return true; }
        public override bool Disconnect() { return true; }
        /// <summary>
        /// Reports connected so an axis set to 'none' never fails a connection check.
        /// </summary>
        public override bool IsConnected() { return true; }
    }
}
