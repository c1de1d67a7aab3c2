/*
 * Drives one stage axis through motor commands on the IR6455 board, where positions, ranges and
 * speeds are all in microns. The board does the stepping and holds the calibration; this class
 * sends it from the MOTORINFO_IR6455 object in m_info and forwards each command under the axis id.
 * Setters that keep a value store it in m_info first, so a later Configure resends it. Initialize
 * configures the board, homes the axis to its limit, then moves to the saved or home position,
 * polling IsMoving every 100 ms and checking the flag that CancelInitialize sets from another
 * thread. While the axis is disabled, commands send nothing and report success.
 */
using System;
using System.Threading;

namespace Lorvovia.Stage
{
    /// <summary>
    /// An AllMotion axis driven by the IR6455 board's motor commands: the board keeps the calibration
    /// (microsteps, microns per step, range and offset) and works in microns.
    /// </summary>
    public class StageAxisIR6455 : StageAxis
    {
        private readonly StageComIR6455 m_stageCom;

        public StageAxisIR6455(StageComIR6455 stageCom)
        {
            m_stageCom = stageCom;
        }

        private Lorvovia.Ir6455Usb.Ir6455Usb IR6455 { get { return m_stageCom.IR6455; } }
        /// <summary>
        /// Null when m_info is missing or is not the IR6455 calibration type; the methods that need
        /// its fields check for this.
        /// </summary>
        private MOTORINFO_IR6455 Info { get { return m_info as MOTORINFO_IR6455; } }
        private string Id { get { return m_info.AxisId; } }

        // The AllMotion controller model behind the board's motor channels (as IR6455MotorParams defaults).
        private const string MotorType = "EZHR17EN";

        public override void Dispose() { }

        public override bool Initialize()
        {
            try
            {
                if (IsDisabled)
                {
                    Status = "Disabled";
                    return true;
                }
                // The flag is cleared first, so a cancel left over from an earlier run does not
                // stop this one.
                m_cancelInitialize = false;
                if (!Configure())
                {
                    throw new Exception("Stage configure failed");
                }
                // Homing and the move that follows both run at the maximum speed. The slower
                // configured Velocity is not restored here.
                SetVelocity(m_info.SpeedMax);
                Status = "Drive to limit";
                // Drives the axis to its home limit. The loop below polls every 100 ms until the
                // board reports that the axis has stopped, and it stops the motor if a cancel
                // arrives.
                IR6455.motorHome(Id);
                while (IsMoving())
                {
                    if (m_cancelInitialize)
                    {
                        Stop();
                        Status = "Initialize canceled";
                        return false;
                    }
                    Thread.Sleep(100);
                }
                Status = (m_bOverrideHomePosition && !double.IsNaN(m_savedPosition)) ? "Move to saved position" : "Move to home position";
                // A saved position is used only when override is on and the saved value is not
                // NaN. MoveAbsolute clamps the target to the range.
                MoveAbsolute((m_bOverrideHomePosition && !double.IsNaN(m_savedPosition)) ? m_savedPosition : m_info.Home);
                while (IsMoving())
                {
                    if (m_cancelInitialize)
                    {
                        Stop();
                        Status = "Initialize canceled";
                        return false;
                    }
                    Thread.Sleep(100);
                }
                Status = "Initialized and ready";
                return true;
            }
            catch (Exception ex)
            {
                Status = ex.Message;
                // Stop may throw too, for example when the board is gone. That is ignored so the
                // first error stays in Status.
                try { Stop(); }
                catch { }
                return false;
            }
        }

        public override bool CancelInitialize()
        {
            m_cancelInitialize = true;
            return true;
        }

        public override bool Configure()
        {
            if (IsDisabled)
            {
                return true;
            }
            var info = Info;
            if (info == null)
            {
                return false;
            }
            // The setup call goes first and motorConfigure last, with every other setting in
            // between. A null SpecialCommand is sent as an empty string.
            IR6455.motorSetup(Id, MotorType, info.HomeDirection, info.HomePolarity, info.MicrostepsPerStep, info.UmPerStep, info.SpecialCommand ?? string.Empty);
            IR6455.motorSetVelocity(Id, info.Velocity);
            IR6455.motorSetAcceleration(Id, info.Acceleration);
            IR6455.motorSetRange(Id, info.RangeMin, info.RangeMax);
            IR6455.motorSetRangeOffset(Id, info.RangeOffset);
            IR6455.motorSetDirection(Id, info.Direction);
            IR6455.motorSetCurrents(Id, info.MoveCurrent, info.HoldCurrent);
            IR6455.motorConfigure(Id);
            return true;
        }

        public override bool ConnectionValid()
        {
            return m_stageCom != null && m_stageCom.IsConnected();
        }

        public override void Disable()
        {
            if (m_info != null)
            {
                m_info.IsEnabled = false;
            }
        }

        public override bool IsDisabled { get { return m_info == null || !m_info.IsEnabled; } }

        public override bool IsEngaging
        {
            set
            {
                var info = Info;
                if (info == null || IsDisabled)
                {
                    return;
                }
                // Only the hold current changes: EngageHoldCurrent while engaging, the normal
                // HoldCurrent otherwise. m_info is left as it is, unlike in SetCurrents.
                IR6455.motorSetCurrents(Id, info.MoveCurrent, value ? info.EngageHoldCurrent : info.HoldCurrent);
            }
        }

        public override bool Home()
        {
            if (!IsDisabled) { IR6455.motorHome(Id); }
            return true;
        }

        public override bool Stop()
        {
            if (!IsDisabled) { IR6455.motorStop(Id); }
            return true;
        }

        public override bool MoveVelocity(double micronsPerSec)
        {
            if (IsDisabled) { return true; }
            // A zero speed returns without stopping a move already in progress.
            if (micronsPerSec == 0.0) { return true; }
            SetVelocity(Math.Abs(micronsPerSec));
            // A velocity move becomes a move to the end of the range at |speed|. For example, -50
            // sets velocity 50 and targets RangeMin.
            return MoveAbsolute(micronsPerSec > 0.0 ? m_info.RangeMax : m_info.RangeMin);
        }

        public override bool MoveRelative(double microns)
        {
            if (IsDisabled) { return true; }
            var target = GetPosition() + microns;
            // A target beyond the range becomes a clamped absolute move. For example, at 990 with
            // RangeMax 1000, +20 gives 1010, so the axis moves to 1000. Targets inside the range
            // use the board's relative move.
            if (target > m_info.RangeMax || target < m_info.RangeMin)
            {
                return MoveAbsolute(Math.Max(m_info.RangeMin, Math.Min(m_info.RangeMax, target)));
            }
            IR6455.motorMoveRelative(Id, microns);
            return true;
        }

        public override bool MoveAbsolute(double micron)
        {
            if (IsDisabled) { return true; }
            var info = Info;
            micron = Math.Max(m_info.RangeMin, Math.Min(m_info.RangeMax, micron));
            // Only whether AntiBacklash is nonzero is sent, not its value. Without IR6455 info,
            // anti-backlash is off.
            IR6455.motorMoveAbsolute(Id, micron, info != null && info.AntiBacklash != 0.0);
            return true;
        }

        public override bool SetVelocity(double micronsPerSec)
        {
            base.SetVelocity(micronsPerSec);
            // The board gets the value GetVelocity returns after the base call, not micronsPerSec
            // itself.
            if (!IsDisabled) { IR6455.motorSetVelocity(Id, GetVelocity()); }
            return true;
        }

        public override bool SetAcceleration(double micronsPerSec2)
        {
            if (!IsDisabled) { IR6455.motorSetAcceleration(Id, micronsPerSec2); }
            return true;
        }

        public override bool SetDeceleration(double micronsPerSec2)
        {
            // The board has one acceleration setting, so this also changes acceleration.
            return SetAcceleration(micronsPerSec2);
        }

        public override bool SetCurrents(double move, double hold)
        {
            var info = Info;
            if (info == null)
            {
                // Nothing is stored or sent when m_info is not IR6455 calibration.
                return false;
            }
            info.MoveCurrent = move;
            info.HoldCurrent = hold;
            if (!IsDisabled) { IR6455.motorSetCurrents(Id, move, hold); }
            return true;
        }

        public override bool SetRange(double min, double max)
        {
            m_info.RangeMin = min;
            m_info.RangeMax = max;
            if (!IsDisabled) { IR6455.motorSetRange(Id, min, max); }
            return true;
        }

        public override bool SetRangeOffset(double offset)
        {
            m_info.RangeOffset = offset;
            if (!IsDisabled) { IR6455.motorSetRangeOffset(Id, offset); }
            return true;
        }

        public override bool SetAxisInfo(MOTORINFO info)
        {
            m_info = info;
            // The new calibration is sent to the board at once. The result is false when it is not
            // IR6455 info.
            return Configure();
        }

        public override double GetPosition()
        {
            return IsDisabled ? 0.0 : IR6455.motorGetPosition(Id);
        }

        public override bool IsMoving()
        {
            return !IsDisabled && IR6455.motorIsMoving(Id);
        }

        public override bool IsStopped()
        {
            return !IsMoving();
        }

        internal override StageCom StageCom { get { return m_stageCom; } }
    }
}
