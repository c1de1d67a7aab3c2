/*
 * Drives one focus axis of the controller through relative moves and keeps a software record of
 * the assigned position. AdjustPosition moves only when the rounded change exceeds SnapSize and
 * the motor is enabled, and then records the new target. RestorePosition moves by an absolute
 * amount without keeping that record. Other members pass limit, motion, stop and current queries
 * through to the controller for this axis.
 */
using System;
using System.Threading;
using Lorvovia.Ir6455Usb;
using Lorvovia.Config;
using AnalysisStudio.Actuators;
using Lorvovia;

namespace AnalysisStudio.NanoIR
{
    public class FocusMotor
    {
        public double SnapSize { get; set; }

        /// <summary>
        /// The last requested position, not read back from hardware. It starts at 0 and is updated
        /// only by AssignPosition and by moves that AdjustPosition actually issues.
        /// </summary>
        double m_assignedPosition = 0;
        
        Ir6455Usb IR6455;
        IR6455FocusMotorParams m_motor;

        public FocusMotor(Ir6455Usb ir6455, IR6455FocusMotorParams motor)
        {
            IR6455 = ir6455;
            m_motor = motor;
            SnapSize = motor.SnapStepSize;
        }

        public bool IsAtUpperLimit
        {
            // in Ir6455Usb terms upper limit is always Limit.Limit2
            get { return !IR6455.motorIsAtLimit(m_motor.AxisId, LimitSwitch.Limit2); }
        }

        public bool IsAtLowerLimit
        {
            get
            {
                // in Ir6455Usb terms lower limit is Limit.Limit1, active low or high
                // depending on HomePolarity
                if (m_motor.HomePolarity == 0)
                    return IR6455.motorIsAtLimit(m_motor.AxisId, LimitSwitch.Limit1);
                else
                    return !IR6455.motorIsAtLimit(m_motor.AxisId, LimitSwitch.Limit1);
            }
        }

        public double HomeAndDeterminePosition()
        {
            // At the lower limit the controller position is set to 0 directly. Otherwise the
            // position comes from focusDeinit.
            if (IsAtLowerLimit)
            {
                IR6455.focusAssignPosition(0);
                return 0.0;
            }
            else
                return IR6455.focusDeinit();
        }

        public void RestorePosition(double pos)
        {
            double asgnSave = m_assignedPosition;
            // Zeroing first makes AdjustPosition move by round(pos) itself. With 50 assigned and
            // pos 30, it moves 30 and then restores 50 as the assigned value.
            m_assignedPosition = 0.0;
            AdjustPosition(pos);
            m_assignedPosition = asgnSave;
        }

        public void AssignPosition(double pos)
        {
            m_assignedPosition = pos;
        }

        public void AdjustPosition(double pos)
        {
            // round both assigned position and new position so round-off errors don't accumulate
            double r_assignd = Math.Round(m_assignedPosition);
            // Math.Round rounds halves to even by default, so 2.5 becomes 2 and 3.5 becomes 4. For
            // assigned 10.4, pos 15.6 and SnapSize 2, the delta is 16 - 10 = 6, so a move is
            // issued.
            double r_newpos = Math.Round(pos);
            double deltapos = r_newpos - r_assignd;
            // if it's less than snapsize, don't do anything
            if (Math.Abs(deltapos) > Math.Abs(SnapSize) && m_motor.enabled)
            {
                // provisionally store the new position as assigned.
                m_assignedPosition = pos;
                IR6455.motorMoveRelative(m_motor.AxisId, deltapos);
            }
        }

        public double GetPosition()
        {
            if ((IR6455 != null) && (m_motor != null) && m_motor.enabled)
            {
                return IR6455.focusGetPosition();
            }

            return 0.0;
        }

        public void WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
        {
            if ((IR6455 != null) && (m_motor != null) && m_motor.enabled)
            {
                // A null handle is replaced by one that is never signalled, so only the motion
                // state and the timeout end the wait.
                cxEvent = cxEvent ?? new ManualResetEvent(false);
                DateTime timeExpires = DateTime.Now + timeout;
                // Polls about every 5 ms, and stops when the motor halts, the deadline passes or
                // cxEvent is signalled. If the motor is still moving at the deadline, the method
                // returns with no signal of that.
                while (IR6455.motorIsMoving(m_motor.AxisId) && DateTime.Now < timeExpires && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5)))
                    ;
            }
        }

        public bool IsMoving
        {
            get { return IR6455.motorIsMoving(m_motor.AxisId); }
        }

        public void Stop()
        {
            IR6455.motorStop(m_motor.AxisId);
        }

        public void SetHoldCurrent(double hold)
        {
            IR6455.motorSetCurrents(m_motor.AxisId, m_motor.MoveCurrent, hold);
        }

        public double AdjustedPosition
        {
            get { return m_assignedPosition; }
            // Setting this may do nothing, because AdjustPosition ignores changes within SnapSize
            // and any change while the motor is disabled.
            set { AdjustPosition(value); }
        }
    }
}
