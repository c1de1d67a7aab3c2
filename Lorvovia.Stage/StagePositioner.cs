/*
 * Presents up to three independent stage axes as one X/Y/Z positioner, and treats any null axis as
 * absent. Operations on an absent axis are skipped: they report success, or 0.0 for a position. If
 * the X axis can build a combined XY controller shared with Y, absolute, relative and velocity XY
 * moves, and stopping, go through that combined object instead of the single axes. The
 * OnXAxisMove, OnYAxisMove and OnZAxisMove events receive the requested target position before the
 * move command is sent, or the read-back position after a stop. Dispose releases the combined
 * stage and the axes, then nulls them so that later calls take the absent-axis paths.
 */
namespace Lorvovia.Stage
{
    using System;    
    public class StagePositioner : IDisposable
    {
        StageAxis m_axisX;
        StageAxis m_axisY;
        StageAxis m_axisZ;
        /// <summary>
        /// Non-null only when the constructor detected a shared X/Y controller; most XY methods
        /// branch on this field.
        /// </summary>
        IXYStage stageXY = null; // Used if the X and Y axis use a controller that implements an IXYStage.

        public StagePositioner(StageAxis axisX, StageAxis axisY, StageAxis axisZ)
        {
            m_axisX = axisX;
            m_axisY = axisY;
            m_axisZ = axisZ;

            // The combined stage is built only when X implements IXYStageFactory and
            // StageAxis.UseSharedController approves the X/Y pair; otherwise X and Y are driven
            // separately.
            if ((AxisX is IXYStageFactory) && StageAxis.UseSharedController(AxisX, AxisY))
            {
                stageXY = (AxisX as IXYStageFactory).ConstructXYStage(AxisX, AxisY);
            }
        }

        public bool HasStageXY
        {
            get
            {
                return (null != stageXY);
            }
        }

        public IXYStage StageXY
        {
            get
            {
                return stageXY;
            }
        }

        public StageAxis AxisX
        {
            get
            {
                return m_axisX;
            }
        }

        public StageAxis AxisY
        {
            get
            {
                return m_axisY;
            }
        }

        public StageAxis AxisZ
        {
            get
            {
                return m_axisZ;
            }
        }

        string m_lastError = string.Empty; // Error from Test().
        public string GetLastError()
        {
            return m_lastError;
        }

        /// <summary>
        /// An absent axis counts as initialized, so callers can run Initialize on all three axes
        /// without checking which exist.
        /// </summary>
        public bool InitializeX()
        {
            if (m_axisX == null)
                return true;
            return m_axisX.Initialize();
        }

        public bool InitializeY()
        {
            if (m_axisY == null)
                return true;
            return m_axisY.Initialize();
        }

        public bool InitializeZ()
        {
            if (m_axisZ == null)
                return true;
            return m_axisZ.Initialize();
        }

        public bool CancelInitializeX()
        {
            if (m_axisX == null)
                return true;
            return m_axisX.CancelInitialize();
        }

        public bool CancelInitializeY()
        {
            if (m_axisY == null)
                return true;
            return m_axisY.CancelInitialize();
        }

        public bool CancelInitializeZ()
        {
            if (m_axisZ == null)
                return true;
            return m_axisZ.CancelInitialize();
        }

        /// <summary>
        /// Returns false when no axis exists at all. Otherwise it configures X, Y and Z in that
        /// order and stops at the first failure, so a failing X leaves Y and Z unconfigured.
        /// </summary>
        public bool Configure()
        {
            bool everythingFine = m_axisX != null || m_axisY != null || m_axisZ != null;
            if (m_axisX != null && everythingFine)
            {
                everythingFine = everythingFine && m_axisX.Configure();
            }
            if (m_axisY != null && everythingFine)
            {
                everythingFine = everythingFine && m_axisY.Configure();
            }
            if (m_axisZ != null && everythingFine)
            {
                everythingFine = everythingFine && m_axisZ.Configure();
            }
            return everythingFine;
        }

        /// <summary>
        /// With no axes the link counts as valid. Otherwise axes are checked X, Y, Z, stopping at
        /// the first invalid one; on failure the stage is reset once and the checks repeat, and
        /// that second result is returned.
        /// </summary>
        public bool ConnectionValid()
        {
            bool isNotNull = m_axisX != null || m_axisY != null || m_axisZ != null;
            //no axes configured
            if (!isNotNull)
            {
                return true;
            }

            bool everythingFine = isNotNull;

            if (m_axisX != null && everythingFine)
            {
                everythingFine &= m_axisX.ConnectionValid();
            }

            if (m_axisY != null && everythingFine)
            {
                everythingFine &= m_axisY.ConnectionValid();
            }

            if (m_axisZ != null && everythingFine)
            {
                everythingFine &= m_axisZ.ConnectionValid();
            }

            if (isNotNull && !everythingFine)
            {
                // The Reset result is ignored here; only the re-check below decides the return
                // value.
                Reset();

                everythingFine = isNotNull;

                if (m_axisX != null && everythingFine)
                {
                    everythingFine &= m_axisX.ConnectionValid();
                }

                if (m_axisY != null && everythingFine)
                {
                    everythingFine &= m_axisY.ConnectionValid();
                }

                if (m_axisZ != null && everythingFine)
                {
                    everythingFine &= m_axisZ.ConnectionValid();
                }
            }

            return everythingFine;
        }

        /// <summary>
        /// Each |= on bool evaluates its right side, so every present axis is reset even if an
        /// earlier one fails. Because b starts true, the method always returns true.
        /// </summary>
        public bool Reset()
        {
            bool b = true;

            if (m_axisX != null)
            {
                b |= m_axisX.Reset();
            }

            if (m_axisY != null)
            {
                b |= m_axisY.Reset();
            }

            if (m_axisZ != null)
            {
                b |= m_axisZ.Reset();
                // Only the Z axis is renumbered after its reset.
                b |= m_axisZ.Renumber();
            }
            return b;
        }

        /// <summary>
        /// Tests each present axis that is not already disabled, and disables every one that fails,
        /// so later calls skip it. m_lastError is overwritten only when something fails, so after a
        /// clean run it still holds the previous message.
        /// </summary>
        public bool Test()
        {
            bool failX = (m_axisX != null) && (!m_axisX.IsDisabled) && (!m_axisX.Test());
            bool failY = (m_axisY != null) && (!m_axisY.IsDisabled) && (!m_axisY.Test());
            bool failZ = (m_axisZ != null) && (!m_axisZ.IsDisabled) && (!m_axisZ.Test());
            int numFailures = 0;

            if (failX)
            {
                m_axisX.Disable();
                numFailures++;
            }

            if (failY)
            {
                m_axisY.Disable();
                numFailures++;
            }

            if (failZ)
            {
                m_axisZ.Disable();
                numFailures++;
            }

            // Exactly one failure; the nested conditional names whichever single axis failed.
            if ((numFailures > 0) && (numFailures < 2))
            {
                m_lastError = "Stage axis " + (failX ? "X" : (failY ? "Y" : "Z")) + " could not be configured.";
            }
            else if (numFailures == 2)
            {
                // With two failures the pair is one of X+Y, X+Z or Y+Z. For example, X and Z
                // failing give axis1 "X" and axis2 "Z", so the message reads "Stage axes X and Z
                // could not be configured."
                string axis1 = failX ? "X" : "Y";
                string axis2 = failZ ? "Z" : "Y";

                m_lastError = "Stage axes " + axis1 + " and " + axis2 + " could not be configured.";
            }
            else if (numFailures > 0)
            {
                m_lastError = "Stage axes could not be configured.";
            }

            return (numFailures == 0);
        }

        // Perform a linear move.
        public void SetPosition(StagePosition sp)
        {
            // Delegates to the three-value overload, so Z moves first; a null sp throws.
            SetPosition(sp.x, sp.y, sp.z);
        }

        // Get the current position of each axis.
        public StagePosition GetPosition()
        {
            StagePosition pos = new StagePosition();
            pos.x = (m_axisX == null ? 0.0 : m_axisX.GetPosition());
            pos.y = (m_axisY == null ? 0.0 : m_axisY.GetPosition());
            pos.z = (m_axisZ == null ? 0.0 : m_axisZ.GetPosition());

            return pos;
        }

        public event Action<double> OnXAxisMove;
        public event Action<double> OnYAxisMove;
        public event Action<double> OnZAxisMove;

        /// <summary>
        /// These helpers tolerate having no subscribers, which is why some callers below invoke
        /// them without checking the event first.
        /// </summary>
        private void OnXAxisMoveNotify(double pos) => OnXAxisMove?.Invoke(pos);
        private void OnYAxisMoveNotify(double pos) => OnYAxisMove?.Invoke(pos);
        private void OnZAxisMoveNotify(double pos) => OnZAxisMove?.Invoke(pos);

        public void SetPosition(double x_um, double y_um)
        {
            // On the combined controller both events fire before one joint XY command is sent.
            // Without it, X then Y move separately and their results are discarded.
            if (null != stageXY)
            {
                OnXAxisMoveNotify(x_um);
                OnYAxisMoveNotify(y_um);
                stageXY.MoveAbsolute(x_um, y_um);
            }
            else
            {
                SetPositionX(x_um);
                SetPositionY(y_um);
            }
        }

        public void SetPosition(double x_um, double y_um, double z_um)
        {
            if (null != stageXY)
            {
                // Z is commanded before X and Y in both branches.
                SetPositionZ(z_um);
                SetPosition(x_um, y_um);
            }
            else
            {
                SetPositionZ(z_um);
                SetPositionX(x_um);
                SetPositionY(y_um);
            }
        }

        /// <summary>
        /// Returns true for an absent axis without raising the event; otherwise it raises the event
        /// with the target, then returns the axis's own MoveAbsolute result.
        /// </summary>
        public bool SetPositionX(double x)
        {
            if (m_axisX == null)
            {
                return true;
            }

            if (OnXAxisMove != null)
            {
                OnXAxisMoveNotify(x);
            }
            return m_axisX.MoveAbsolute(x);
        }

        public double GetPositionX()
        {
            if (m_axisX == null)
            {
                return 0.0;
            }

            return m_axisX.GetPosition();
        }

        public bool SetPositionY(double y)
        {
            if (m_axisY == null)
            {
                return true;
            }

            if (OnYAxisMove != null)
            {
                OnYAxisMoveNotify(y);
            }
            return m_axisY.MoveAbsolute(y);
        }

        public double GetPositionY()
        {
            if (m_axisY == null)
            {
                return 0.0;
            }

            return m_axisY.GetPosition();
        }

        public bool SetPositionZ(double z)
        {
            if (m_axisZ == null)
            {
                return true;
            }

            if (OnZAxisMove != null)
            {
                OnZAxisMoveNotify(z);
            }
            return m_axisZ.MoveAbsolute(z);
        }

        public double GetPositionZ()
        {
            if (m_axisZ == null)
            {
                return 0.0;
            }

            return m_axisZ.GetPosition();
        }

        // These move functions move at a constant velocity in the direction chosen.

        public void MoveDirection(double x_umPerSec, double y_umPerSec, double z_umPerSec)
        {
            // XY velocities go first, then Z. A zero velocity is skipped rather than sent, so zero
            // does not halt a moving axis; use Stop for that.
            MoveDirection(x_umPerSec, y_umPerSec);
            if ((0.0 != z_umPerSec) && (m_axisZ != null))
            {
                m_axisZ.MoveVelocity(z_umPerSec);
            }
        }
        
        public void MoveDirection(double x_umPerSec, double y_umPerSec)
        {
            // The combined controller receives both velocities as given, zeros included, unlike
            // the per-axis path below.
            if (null != stageXY)
            {
                stageXY.MoveVelocity(x_umPerSec, y_umPerSec);
            }
            else
            {
                if ((0.0 != x_umPerSec) && (m_axisX != null))
                {
                    m_axisX.MoveVelocity(x_umPerSec);
                }

                if ((0.0 != y_umPerSec) && (m_axisY != null))
                {
                    m_axisY.MoveVelocity(y_umPerSec);
                }
            }
        }

        public void MoveDirectionX(double x_umPerSec)
        {
            if ((0.0 != x_umPerSec) && (AxisX != null))
            {
                AxisX.MoveVelocity(x_umPerSec);
            }
        }

        public void MoveDirectionY(double y_umPerSec)
        {
            if ((0.0 != y_umPerSec) && (AxisY != null))
            {
                AxisY.MoveVelocity(y_umPerSec);
            }
        }

        public void MoveDirectionZ(double z_umPerSec)
        {
            if ((0.0 != z_umPerSec) && (AxisZ != null))
            {
                AxisZ.MoveVelocity(z_umPerSec);
            }
        }

        /// <summary>
        /// After stopping, the events report the position read back from each axis, not the last
        /// commanded target. Z is stopped last on both paths.
        /// </summary>
        public void Stop()
        {
            if (null != stageXY)
            {
                stageXY.Stop();
                if (OnXAxisMove != null)
                    OnXAxisMoveNotify(GetPositionX());
                if (OnYAxisMove != null)
                    OnYAxisMoveNotify(GetPositionY());
            }
            else
            {
                StopX();
                StopY();
            }
            StopZ();
        }

        public void StopX()
        {
            //missing axis
            if (m_axisX == null)
            {
                return;
            }

            m_axisX.Stop();
            if (OnXAxisMove != null)
            {
                OnXAxisMoveNotify(GetPositionX());
            }
        }

        public void StopY()
        {
            //missing axis
            if (m_axisY == null)
            {
                return;
            }
            m_axisY.Stop();
            if (OnYAxisMove != null)
            {
                OnYAxisMoveNotify(GetPositionY());
            }
        }

        public void StopZ()
        {           
            //missing axis
            if (AxisZ == null)
            {
                return;
            }
            AxisZ.Stop();
            if (OnZAxisMove != null)
            {
                OnZAxisMoveNotify(GetPositionZ());
            }
        }

        public void MoveRelative(StagePosition pos)
        {
            MoveRelative(pos.x, pos.y, pos.z);
        }

        /// <summary>
        /// On the combined path each event gets the current read position plus the offset, computed
        /// before the move is issued. The per-axis path calls the axes directly and skips zero
        /// offsets, so it raises no events.
        /// </summary>
        public void MoveRelative(double x_um, double y_um)
        {
            if (null != stageXY)
            {
                if (OnXAxisMove != null)
                {
                    OnXAxisMoveNotify(GetPositionX() + x_um);
                }
                if (OnYAxisMove != null)
                {
                    OnYAxisMoveNotify(GetPositionY() + y_um);
                }
                stageXY.MoveRelative(x_um, y_um);
            }
            else
            {
                if (0.0 != x_um && AxisX != null)
                {
                    AxisX.MoveRelative(x_um);
                }
                if (0.0 != y_um && AxisY != null)
                {
                    AxisY.MoveRelative(y_um);
                }
            }
        }

        /// <summary>
        /// XY moves first; MoveRelativeZ then raises its own event and sends the offset even when
        /// it is zero.
        /// </summary>
        public void MoveRelative(double x_um, double y_um, double z_um)
        {
            MoveRelative(x_um, y_um);
            MoveRelativeZ(z_um);
        }

        /// <summary>
        /// The event value is the position read now plus the offset: at 100 with offset -25,
        /// subscribers receive 75 before the axis moves.
        /// </summary>
        public bool MoveRelativeX(double offset)
        {
            if (m_axisX == null)
            {
                return true;
            }
            if (OnXAxisMove != null)
            {
                OnXAxisMoveNotify(GetPositionX() + offset);
            }

            return m_axisX.MoveRelative(offset);
        }

        public bool MoveRelativeY(double offset)
        {
            if (m_axisY == null)
            {
                return true;
            }
            if (OnYAxisMove != null)
            {
                OnYAxisMoveNotify(GetPositionY() + offset);
            }

            return m_axisY.MoveRelative(offset);
        }

        public bool MoveRelativeZ(double offset)
        {
            if (m_axisZ == null)
            {
                return true;
            }
            if (OnZAxisMove != null)
            {
                OnZAxisMoveNotify(GetPositionZ() + offset);
            }

            return m_axisZ.MoveRelative(offset);
        }

        /// <summary>
        /// An absent axis accepts any velocity and reports success.
        /// </summary>
        public bool SetVelocityX(double micronsPerSec)
        {
            if (m_axisX == null)
            {
                return true;
            }
            return m_axisX.SetVelocity(micronsPerSec);
        }

        public bool SetVelocityY(double micronsPerSec)
        {
            if (m_axisY == null)
            {
                return true;
            }
            return m_axisY.SetVelocity(micronsPerSec);
        }

        public bool SetVelocityZ(double micronsPerSec)
        {
            if (m_axisZ == null)
            {
                return true;
            }
            return m_axisZ.SetVelocity(micronsPerSec);
        }

        public bool IsMoving()
        {
            // Short-circuits at the first moving axis; absent axes count as not moving.
            return IsMovingX() || IsMovingY() || IsMovingZ();
        }

        public bool IsMovingX()
        {
            return m_axisX != null && m_axisX.IsMoving();
        }

        public bool IsMovingY()
        {
            return m_axisY != null && m_axisY.IsMoving();
        }

        public bool IsMovingZ()
        {
            return m_axisZ != null && m_axisZ.IsMoving();
        }

        /// <summary>
        /// Passes the info to the axis's SetAxisInfo; an absent axis ignores it silently.
        /// </summary>
        public void ConfigAxisX(MOTORINFO info)
        {
            if (m_axisX == null)
            {
                return;
            }
            m_axisX.SetAxisInfo(info);
        }

        public void ConfigAxisY(MOTORINFO info)
        {
            if (m_axisY == null)
            {
                return;
            }
            m_axisY.SetAxisInfo(info);
        }

        public void ConfigAxisZ(MOTORINFO info)
        {
            if (m_axisZ == null)
            {
                return;
            }
            m_axisZ.SetAxisInfo(info);
        }

        /// <summary>
        /// Joins the X, Y and Z state strings in that order with no separator, using "XNULL",
        /// "YNULL" or "ZNULL" for absent axes. Any exception discards the partial text and returns
        /// "Stage error".
        /// </summary>
        public string GetHardwareStateString()
        {
            try
            {
                string sDat = "";
                if (m_axisX == null)
                {
                    sDat += "XNULL";
                }
                else
                {
                    sDat += m_axisX.GetHardwareStateString();
                }

                if (m_axisY == null)
                {
                    sDat += "YNULL";
                }
                else
                {
                    sDat += m_axisY.GetHardwareStateString();
                }

                if (m_axisZ == null)
                {
                    sDat += "ZNULL";
                }
                else
                {
                    sDat += m_axisZ.GetHardwareStateString();
                }
                return sDat;
            }
            catch
            {
                return "Stage error";
            }
        }

        #region IDisposable Members

        /// <summary>
        /// The combined stage is disposed first, then each axis. Nulling the fields afterwards
        /// makes a second Dispose do nothing, and makes the other methods behave as if no axes were
        /// present.
        /// </summary>
        public void Dispose()
        {
            if ((null != stageXY) && (stageXY is IDisposable))
            {
                (stageXY as IDisposable).Dispose();
            }
            if (m_axisX != null)
            {
                m_axisX.Dispose();
            }
            if (m_axisY != null)
            {
                m_axisY.Dispose();
            }
            if (m_axisZ != null)
            {
                m_axisZ.Dispose();
            }
            m_axisX = null;
            m_axisY = null;
            m_axisZ = null;
            stageXY = null;
        }

        #endregion
    }

}
