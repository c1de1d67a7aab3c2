/*
 * Runs a serpentine raster scan of the IR spot steering hardware over a square grid, sampling
 * every selected data channel at each grid point, and turns the result into an optimal X/Y
 * position and a beam-shape factor. Each call to AcquireDataChannelIterate handles one grid point
 * on a background thread: it waits for settling, stores the samples in Results and the height map,
 * then moves the steering axes for the next call, keeping its place in m_index, m_curPt,
 * m_rowCount, m_curX and m_curY. MoveMirror and WaitMirrorStopped route each X or Y move to the
 * mirror pair, parabolic mirror axes or probe-tip actuators chosen by CurSteeringSet. After the
 * last point, CalculateOptimalXYLocations resamples the selected channel to 50 by 50, finds its
 * centroid and integrates it. The scan then sets scanComplete and clears m_quiet, which releases
 * DoSingleScanAndWait during auto-optimization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Controls;
using Lorvovia.IRLaserCtrl;
using Lorvovia.IIC;
using NationalInstruments.Analysis.Dsp;
using AnalysisStudio.Actuators;
using AnalysisStudio.Controls;

using Lorvovia.Exceptions;
using Lorvovia.Utilities;

namespace AnalysisStudio.NanoIR
{
	public partial class UtilityIROptimize : System.Windows.Forms.Form, IRegistryPersistence
    {
        #region Listing 60 - UtilityIROptimize.AcquireDataChannelIterate
        /// <summary>
        /// On background thread.  Call notify to update UI thread
        /// </summary>
        private void AcquireDataChannelIterate()
        {
            // One call processes one grid point; any failure runs the cleanup in the catch block
            // and is then rethrown to the caller.
            try
            {
                #region Wait for settling, if necessary
                // The settling time is the larger of the configured SettleTime (milliseconds) and
                // the longest lock-in time constant among the listed channels, so every lock-in
                // output has caught up with the last move before sampling. For example, a 50 ms
                // SettleTime and a 0.1 s lock-in time constant give a 100 ms wait.
                var waitTime = TimeSpan.FromMilliseconds(ConfigFile<ConfigFileIR6455>.Config.SettleTime);
                // Items that are not DataChannel objects are skipped, and channels that are
                // neither lock-in nor ZI add no settling time.
                foreach (var o in m_cbOptimizeChannels.Items)
                {
                    var channel = o as DataChannel;
                    if (channel == null)
                        continue;
                    var settleTime = TimeSpan.Zero;
                    if (channel.IsLorvoviaLockin1Channel)
                    {
                        settleTime = TimeSpan.FromSeconds(
                            m_rtDirector.NanoIR.IR6455.lockinGetTimeConstant(
                                Lorvovia.Ir6455Usb.LOCKIN.LOCKIN_1));

                    }
                    else if (channel.IsLorvoviaLockin2Channel)
                    {
                        settleTime = TimeSpan.FromSeconds(
                            m_rtDirector.NanoIR.IR6455.lockinGetTimeConstant(
                                Lorvovia.Ir6455Usb.LOCKIN.LOCKIN_2));
                    }
                    else if (channel.IsZI)
                    {
                        // A ZI channel adds no time when no SNOM lock-in is present.
                        if (m_rtDirector.SNOM.Lockin != null)
                            settleTime = TimeSpan.FromSeconds(
                                m_rtDirector.SNOM.Lockin.TimeConstant);
                    }
                    if (settleTime > waitTime)
                        waitTime = settleTime;
                }
                // WaitOne returns true only if the cancel event is signalled during the wait; the
                // point is then abandoned with no sample taken and no scan state advanced.
                if (m_cancelEvent.WaitOne(waitTime))
                    return;
                #endregion
                #region Capture data point
                // Results is always filled row-major with X increasing within each row, whatever
                // the scan direction. On even rows m_index is the slot itself; on odd rows m_index
                // runs one row ahead, so m_index - Resolution is the slot.
                if (m_rowCount % 2 == 0) // even rows going left to right (increasing X)
                {
                    foreach (var objChannel in m_cbOptimizeChannels.Items)
                    {
                        if (objChannel is DataChannel)
                            Results[objChannel][m_index] = SampleDataChannel(objChannel as DataChannel);
            }

                    // The height map is flipped vertically, so the first scan row lands in the
                    // bottom texture row. With Resolution 4 and m_index 5, col is 1 and row is 4 -
                    // 1 - 1 = 2, giving texel 9.
                    int col = (int)(m_index % Resolution);
                    int row = Resolution - (int)(m_index / Resolution) - 1;
                    m_heightMap.Data[Resolution * row + col] = 
                        System.Convert.ToSingle(Results[SelectedChannel][m_index]);
            }
                else // odd rows going right to left (decreasing X)
            {
                    // On odd rows X travels from m_xEnd toward m_xStart, so slots are written from
                    // the end of the row back to its start.
                    foreach (var objChannel in m_cbOptimizeChannels.Items)
                    {
                        if (objChannel is DataChannel)
                            Results[objChannel][m_index-Resolution] = SampleDataChannel(objChannel as DataChannel);
                    }
                    int col = ((int)m_index-Resolution) % Resolution;
                    int row = Resolution - ((int)m_index - Resolution) / Resolution - 1;
                    m_heightMap.Data[Resolution * row + col] = 
                        System.Convert.ToSingle(Results[SelectedChannel][m_index-Resolution]);

                    // Together with the increment further down, this gives a net step of -1 per
                    // odd-row point. With Resolution 3, the row change sets m_index to 3 + 6 - 1 =
                    // 8, so points land in slots 5, 4, 3 while m_index goes 8, 7, 6 and ends at 5;
                    // the next even-row change adds 1 and reaches slot 6.
                    m_index = m_index - 2; //we track the index ourselves because texture index math on odd rows is unintuitive
                }
                // At the very first point every texel is set to that first sample, so the map
                // starts uniform instead of showing whatever it held before; later points
                // overwrite only their own texel.
                if (m_curPt == 0)
                {
                    for (var i = 0; i < m_heightMap.Data.Length; i++)
                        m_heightMap.Data[i] = System.Convert.ToSingle(Results[SelectedChannel][m_curPt]);
                }
                #endregion
                #region Update progress bar
                // In quiet mode, used by auto-optimization, the progress bar is left untouched.
                if (!m_quiet)
                    UpdateProgressBar();
                #endregion
                #region Prepare for the next iteration, if necessary
                // m_curPt counts the points taken and decides when a row and the scan end; m_index
                // is only the slot bookkeeping described above.
                m_index++;
                m_curPt++;

                // Update plot
                if (asyncEx != null)
                {
                    // An exception stored in asyncEx is raised here on the scan thread; the field
                    // is cleared first so the same exception is not thrown a second time.
                    Exception ex = asyncEx;
                    asyncEx = null;
                    throw ex;
                }
                // The image is refreshed after every point, before the next move starts.
                NotifyUpdateImage();
                #endregion
                // A scan has Resolution squared points; after the last one the else branch
                // finishes the scan instead of moving.
                if (m_curPt < Resolution * Resolution)
                {
                    // Move to the next acquisition point
                    if (m_curPt % Resolution == 0)
                    {
                        // A row change steps Y by the Y resolution, clamped at m_yEnd, and puts X
                        // at the start of the new row: m_xStart on even rows, m_xEnd on odd rows,
                        // so the path snakes instead of flying back.
                        m_rowCount++; //We always go up a row, this is independent of locations 
                        m_curY = Math.Min(m_curY + m_tbYResolution.ValueMicro, m_yEnd);
                        if (m_rowCount % 2 == 0)
                        {
                            m_curX = m_xStart;
                            m_index++;
                        }
                        else
                        {
                            // Jumps m_index ahead by two rows less one, so that m_index -
                            // Resolution points at the last slot of the new row.
                            m_index = m_index + Resolution * 2 - 1;
                            m_curX = m_xEnd;
                        }
                        // Both axes are commanded on a row change because X jumps to the row's
                        // start as well as Y stepping.
                        MoveMirror(SteeringAxis.X, m_curX);
                        MoveMirror(SteeringAxis.Y, m_curY);
                        // Only when the probe tip itself is moved: both tip axes must stop before
                        // ResetForce, and the thread then blocks until ResetForce signals its
                        // callback or cancel is pressed. As ResetForce is written it calls back at
                        // once with true, so this wait returns immediately.
                        if (!CancelWasPressed && ConfigFileIR6455.SteeringSet.MOVETIP == CurSteeringSet)
                        {
                            // Wait for the Y-axis motor to stop before checking force (which can affect both channels).
                            WaitMirrorStopped(SteeringAxis.X, TimeSpan.FromSeconds(20.0), m_cancelEvent);
                            WaitMirrorStopped(SteeringAxis.Y, TimeSpan.FromSeconds(20.0), m_cancelEvent);
                            var checkEvent = new ManualResetEvent(false);
                            ResetForce(m_cancelEvent, 
                                delegate(bool bOk) { 
                                    checkEvent.Set(); 
                                });

                            WaitHandle.WaitAny(new WaitHandle[] { checkEvent, m_cancelEvent });
                        }
                    }
                    else
                    {
                        // Within a row X steps by the X resolution, clamped to the scan range in
                        // the direction of travel.
                        if (m_rowCount % 2 == 0)
                        {
                            m_curX = Math.Min(m_curX + m_tbXResolution.ValueMicro, m_xEnd);
                        }
                        else
                        {
                            m_curX = Math.Max(m_curX - m_tbXResolution.ValueMicro, m_xStart);
                        }
                        MoveMirror(SteeringAxis.X, m_curX);
                    }
                    // With WaitForMotors off, the settling wait at the start of the next call is
                    // the only delay between the move and the next sample.
                    if (m_rtmNanoIR.IR6455Config.WaitForMotors)
                    {
                        // Wait for the X-axis motor to stop before acquiring new data
                        WaitMirrorStopped(SteeringAxis.X, TimeSpan.FromSeconds(20.0), m_cancelEvent);
                        WaitMirrorStopped(SteeringAxis.Y, TimeSpan.FromSeconds(20.0), m_cancelEvent);
                    }
                }
                else
                {
                    // The laser is left running only when KeepIRLaserOn is set; background
                    // collection is switched off in either case.
                    if (!KeepIRLaserOn)
                    {
                        m_rtmNanoIR.IRStopLaser(false);
                    }
                    m_rtmNanoIR.IRCollectingBackground = false;
                    // The optimum must be computed before m_quiet is cleared below, because
                    // DoSingleScanAndWait reads OptimalX and OptimalY as soon as m_quiet goes
                    // false.
                    CalculateOptimalXYLocations();
	                if (!m_quiet)
	                {
		                // Controls are re-enabled through BeginInvoke because this method runs on
		                // a background thread; in quiet mode they are left as they are.
		                BeginInvoke((MethodInvoker)delegate
		                {
		                    m_map.InputEnabled = true;
		                    EnableACQControls();
		                });
	                }
                    if (asyncEx != null)
                    {
                        Exception ex = asyncEx;
                        asyncEx = null;
                        throw ex;
                    }
                    NotifyUpdateImage();
                    if (!m_quiet)
                    {
                        BeginInvoke((MethodInvoker)delegate
                        {
                            m_btnOK.Enabled = true;
                            m_btnCancel.Enabled = true;
                        });
                    }

		            // scanComplete and m_quiet are the two completion signals; m_quiet is reset
		            // last so the next scan starts in normal mode unless a caller sets it again.
		            scanComplete.Set();
                    m_quiet = false;
                }
            }
            catch (Exception ex)
            {
                // Each cleanup step has its own try so that one failing, for example BeginInvoke
                // on a form whose handle is gone, does not skip the others; waiters on
                // scanComplete or m_quiet are released even when the scan fails.
                try
                {
                    scanComplete.Set();
                }
                catch { }

                try
                {
                    m_quiet = false;
                }
                catch { }

                try
                {
                    BeginInvoke((MethodInvoker)delegate { m_btnCancel.Enabled = true; });
                }
                catch { }

                throw ex;
            }
        }
        #endregion
        #region Optimization routines
        /// <summary>
        /// Optimizes one wavenumber offset: sets the wavenumber, converts the stored offset from
        /// table units to µm, seeds OptimalX and OptimalY with it, runs one quiet scan and then
        /// records the result through the Add button handler. The while body runs at most once.
        /// Returns false only when cancel is pressed during the scan; if cancel is already pressed
        /// on entry, the body is skipped and true is returned.
        /// </summary>
        private bool AutoOptimizeOnePoint(IRLaserOffset cur, ModalProgressWindow mpw, List<IRLaserOffset> completedPoints)
        {
            m_tbWavenumber.ValueCenti = cur.Wavenumber;

            // Example: an X of 2 table units with UmPerUnitX of 5 gives a start of 10 µm.
            var thisX = cur.X * UmPerUnitX;
            var thisY = cur.Y * UmPerUnitY;

            // Select current pair being optimized in UI
            m_lbOptimizationPoints.SelectedItem = cur;

            // Start finding the optimal location from the current offset
            OptimalX = thisX;
            OptimalY = thisY;
            while (false == CancelWasPressed)
            {
                DoSingleScanAndWait(cur);
                if (CancelWasPressed)
                    return false;

                // Press "Add" button, which updates completed points list
                m_btnAdd_Click(null, null);
                return true;
            }
            return true;
        }
        /// <summary>
        /// Starts a quiet scan through the calibrate handler and blocks until the scan clears
        /// m_quiet, which happens after the optimum is computed or when the scan fails. It then
        /// writes the optimum back into the offset in table units, the inverse of the conversion in
        /// AutoOptimizeOnePoint, together with the beam-shape factor.
        /// </summary>
        private void DoSingleScanAndWait(IRLaserOffset offset)
        {
            if (CancelWasPressed)
                return;
            // Do a single scan 
            m_quiet = true;
            m_btnCalibrate_Click(null, null);
            // Application.DoEvents keeps processing window messages during the wait, and the 10 ms
            // sleep limits the polling rate. There is no timeout, so the loop ends only when
            // m_quiet is cleared.
            while (m_quiet)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }

            offset.X = OptimalX / UmPerUnitX;
            offset.Y = OptimalY / UmPerUnitY;
            offset.BeamShapeFactor = BeamShapeIntegralFactor;
        }
        /// <summary>
        /// Reports success through the callback right away without touching any hardware, and
        /// cxEvent is not consulted. A null callback is allowed.
        /// </summary>
        private void ResetForce(WaitHandle cxEvent, Action<bool> callback = null)
        {
            //Assume  OK for now. If not OK, call callback with false value to trigger error in DoCalibration
            callback?.Invoke(true);
        }
        /// <summary>
        /// Expects position in µm
        /// </summary>
        /// <param name="dxDeg"></param>
        /// <param name="dyDeg"></param>
        /// <param name="cxEvent"></param>
        private void TranslateTipAndSample(double dxDeg, double dyDeg, WaitHandle cxEvent)
        {
            // Transform turns the optimum in µm into the command frame using the axes' correction
            // angles; with both angles zero the values pass through unchanged.
            var transformed = Transform(new Coord(OptimalX, OptimalY), dxDeg, dyDeg);
            double xForCmd = transformed.x;
            double yForCmd = transformed.y;

            // The crosshair offset is shifted by the same amount and the video configuration is
            // saved before any motion, so the change persists even if the move is then cancelled.
            ConfigFile<ConfigFileVideo>.Config.CrosshairOffsetX_um += xForCmd;
            ConfigFile<ConfigFileVideo>.Config.CrosshairOffsetY_um += yForCmd;
            Program.TheMainForm.VideoCtrl.UpdateZoomedInPan();
            ConfigFile<ConfigFileVideo>.Serialize();

            // WaitOne(0) only polls the handle: if cancel is already signalled, nothing moves.
            if (!cxEvent.WaitOne(0)) // move to calibrate position
            {
                // The sample stage moves by the negative amount and the head stage by the positive
                // amount, so the two travel in opposite directions by equal steps.
                m_rtDirector.AFM.Stage.MoveRelative(-xForCmd, -yForCmd);
                m_rtDirector.AFM.HeadStage.MoveRelative(xForCmd, yForCmd);
                // Each loop checks one axis and, while it is moving, waits up to 50 ms on the
                // cancel handle; it exits when the axis stops or cancel is signalled. The four
                // axes are waited on in turn.
                do
                {
                } while (m_rtDirector.AFM.Stage.IsMovingX() && !cxEvent.WaitOne(50));
                do
                {
                } while (m_rtDirector.AFM.Stage.IsMovingY() && !cxEvent.WaitOne(50));
                do
                {
                } while (m_rtDirector.AFM.HeadStage.IsMovingX() && !cxEvent.WaitOne(50));
                do
                {
                } while (m_rtDirector.AFM.HeadStage.IsMovingY() && !cxEvent.WaitOne(50));
                // On cancel both stages are stopped, leaving them wherever the motion had reached.
                if (cxEvent.WaitOne(0))
                {
                    m_rtDirector.AFM.Stage.Stop();
                    m_rtDirector.AFM.HeadStage.Stop();
                }
            }
        }

        /// <summary>
        /// Picks the correction angles for the active steering set and performs the move. M13/M14
        /// uses zero angles, while the M20/M30 and OAP sets read AxisCorrectionDeg from the two
        /// actuators' configurations, which must implement IAdjustmentAxisConfig or the property
        /// access throws. MOVETIP and unknown sets throw.
        /// </summary>
        private void TranslateTipAndSample(WaitHandle cxEvent)
        {
            double dxDeg;
            double dyDeg;

            switch (CurSteeringSet)
            {
                case ConfigFileIR6455.SteeringSet.M13M14:
                    dxDeg = 0.0;
                    dyDeg = 0.0;
                    break;

                case ConfigFileIR6455.SteeringSet.M20M30:
                    var m20 = m_rtmActuators.M20.Configuration as IAdjustmentAxisConfig;
                    var m30 = m_rtmActuators.M30.Configuration as IAdjustmentAxisConfig;
                    dxDeg = m20.AxisCorrectionDeg;
                    dyDeg = m30.AxisCorrectionDeg;
                    break;

                case ConfigFileIR6455.SteeringSet.MOVETIP:
                    throw new Exception("That doesn't make sense.");

                case ConfigFileIR6455.SteeringSet.OAPXY:
                    var oapx = m_rtmActuators.OAPX.Configuration as IAdjustmentAxisConfig;
                    var oapy = m_rtmActuators.OAPY.Configuration as IAdjustmentAxisConfig;
                    dxDeg = oapx.AxisCorrectionDeg;
                    dyDeg = oapy.AxisCorrectionDeg;
                    break;

                default:
                    throw new ArgumentException("CurSteeringSet");
            }

            TranslateTipAndSample(dxDeg, dyDeg, cxEvent);
        }
        /// <summary>
        /// Moves steering mirror for auto-optimization.  For M13/M14 and M20/M30 use offsetUm as Table value to add to tables in Reset and OnTest.
        /// For OAP and MoveTip mode, use um as relative step along probe or steering axis.
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="offsetUm"></param>
        private void MoveMirror(SteeringAxis axis, double offsetUm)
        {
            // Unknown steering sets fall through with no move. For mirror and OAP sets the
            // position is the table value plus offsetUm in table units; for MOVETIP it is the tip
            // zero plus offsetUm. In neither case is it a step from the last position.
            switch (CurSteeringSet)
            {
                case ConfigFileIR6455.SteeringSet.M13M14:
                    switch (axis)
                    {
                        case SteeringAxis.X:
                            MoveM13(offsetUm);
                            break;

                        case SteeringAxis.Y:
                            MoveM14(offsetUm);
                            break;
                    }
                    break;

                case ConfigFileIR6455.SteeringSet.M20M30:
                    switch (axis)
                    {
                        case SteeringAxis.X:
                            MoveM20(offsetUm);
                            break;

                        case SteeringAxis.Y:
                            MoveM30(offsetUm);
                            break;
                    }
                    break;

                case ConfigFileIR6455.SteeringSet.MOVETIP:
                    switch (axis)
                    {
                        case SteeringAxis.X:
                            MoveTipX(offsetUm);
                            break;

                        case SteeringAxis.Y:
                            MoveTipY(offsetUm);
                            break;
                    }
                    break;

                case ConfigFileIR6455.SteeringSet.OAPXY:
                    switch (axis)
                    {
                        case SteeringAxis.X:
                            MoveOAPX(offsetUm);
                            break;

                        case SteeringAxis.Y:
                            MoveOAPY(offsetUm);
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Waits on the motor picked by the same dispatch as MoveMirror, passing the timeout and
        /// cxEvent through. Any exception is shown in an error dialog and swallowed, so the scan
        /// carries on with its next step.
        /// </summary>
        private void WaitMirrorStopped(SteeringAxis axis, TimeSpan timeout, WaitHandle cxEvent)
        {
            try
            {
                switch (CurSteeringSet)
                {
                    case ConfigFileIR6455.SteeringSet.M13M14:
                        switch (axis)
                        {
                            case SteeringAxis.X:
                                m_rtmActuators.IRWaitForM13(timeout, cxEvent);
                                break;

                            case SteeringAxis.Y:
                                m_rtmActuators.IRWaitForM14(timeout, cxEvent);
                                break;
                        }
                        break;

                    case ConfigFileIR6455.SteeringSet.M20M30:
                        switch (axis)
                        {
                            case SteeringAxis.X:
                                m_rtmActuators.IRWaitForM20(timeout, cxEvent);
                                break;

                            case SteeringAxis.Y:
                                m_rtmActuators.IRWaitForM30(timeout, cxEvent);
                                break;
                        }
                        break;

                    case ConfigFileIR6455.SteeringSet.MOVETIP:
                        switch (axis)
                        {
                            case SteeringAxis.X:
                                WaitForTipX(timeout, cxEvent);
                                break;

                            case SteeringAxis.Y:
                                WaitForTipY(timeout, cxEvent);
                                break;
                        }
                        break;

                    case ConfigFileIR6455.SteeringSet.OAPXY:
                        switch (axis)
                        {
                            case SteeringAxis.X:
                                m_rtmActuators.IRWaitForOAPX(timeout, cxEvent);
                                break;

                            case SteeringAxis.Y:
                                m_rtmActuators.IRWaitForOAPY(timeout, cxEvent);
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Wait for Motor Error");
            }
        }
        /// <summary>
        /// Mirror positions are absolute: the table value for the current wavenumber plus the µm
        /// offset converted to table units. For example, a table value of 2.0, an offset of 10 µm
        /// and UmPerUnitX of 5 give 4.0.
        /// </summary>
        private void MoveM13(double umOffset)
        {
            m_rtmActuators.IRSetM13(GetM13TableValue() + umOffset / UmPerUnitX);
        }
        private void MoveM14(double umOffset)
        {
            m_rtmActuators.IRSetM14(GetM14TableValue() + umOffset / UmPerUnitY);
        }
        /// <summary>
        /// Waits up to 1 s, with no cancel handle, for any earlier M20 move to finish before
        /// commanding the new position.
        /// </summary>
        private void MoveM20(double umOffset)
        {
            m_rtmActuators.IRWaitForM20(TimeSpan.FromSeconds(1.0), null);
            m_rtmActuators.IRSetM20(GetM20TableValue() + umOffset / UmPerUnitX);
        }
        private void MoveM30(double umOffset)
        {
            m_rtmActuators.IRWaitForM30(TimeSpan.FromSeconds(1.0), null);
            m_rtmActuators.IRSetM30(GetM30TableValue() + umOffset / UmPerUnitY);
        }
        /// <summary>
        /// True only when an enabled actuator is found whose Configuration is the same object as
        /// StageConfig.HeadX; the object cast makes this a reference comparison. Any exception
        /// counts as false.
        /// </summary>
        private bool HasTipX
        {
            get
            {
                try
                {
            IActuator actuator = new List<IActuator>(m_rtDirector.AFM.GetActuators()).Find(item =>
                        item.Configuration == (object)m_rtDirector.AFM.StageConfig.HeadX);
                    if (actuator != null)
                    {
                        if (actuator.IsEnabled)
                    {
                            return true;
                        }
                    }
                }
                catch { }
                return false;
            }
        }
        /// <summary>
        /// Same test as HasTipX, applied to the HeadY configuration.
        /// </summary>
        private bool HasTipY
        {
            get
            {
                try
                {
                    IActuator actuator = new List<IActuator>(m_rtDirector.AFM.GetActuators()).Find(item =>
                        item.Configuration == (object)m_rtDirector.AFM.StageConfig.HeadY);
                    if (actuator != null)
                    {
                        if (actuator.IsEnabled)
                    {
                            return true;
                        }
                    }
                }
                catch { }
                return false;
            }
        }
        /// <summary>
        /// Move in µm
        /// </summary>
        /// <param name="umOffset"></param>
        private void MoveTipX(double umOffset)
        {
            // Looks up the enabled actuator assigned the name Tip X-Axis. Every failure, including
            // no actuator being found, is rethrown wrapped as Tip Move Error with the cause as the
            // inner exception.
            try
            {
            IActuator actuator = m_rtDirector.GetAssignedActuator(new ActuatorAssignment()
            {
                Enabled = true,
                Name = "Tip X-Axis"

                }, m_rtDirector.AFM.GetActuators());
                if (actuator != null && actuator.IsEnabled)
                {
                    // Support changing velocity on actuator if available.
                    IContinuousVelocity ca = actuator as IContinuousVelocity;
                    if (ca != null)
                {
                        // The velocity is a fifth of the maximum but never below the minimum: a
                        // maximum of 100 and a minimum of 5 give 20, while a maximum of 10 and a
                        // minimum of 5 give 5.
                        ca.Velocity = Math.Max(ca.VelocityMin.Value, ca.VelocityMax.Value / 5.0);
                }

                // The target is absolute, m_xZero plus the offset, converted from micro units to
                // unprefixed units before MoveTo.
                actuator.MoveTo(DataValue.Convert(m_xZero + umOffset, Prefix.Micro, Prefix.None));
            }
            else
                {
                    throw new Exception("No actuator available to move probe tip along X-axis.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Tip Move Error", ex);
            }
        }
        /// <summary>
        /// Move in µm
        /// </summary>
        /// <param name="umOffset"></param>
        private void MoveTipY(double umOffset)
        {
            // Same steps as MoveTipX, applied to the Tip Y-Axis actuator and measured from
            // m_yZero.
            try
            {
            IActuator actuator = m_rtDirector.GetAssignedActuator(new ActuatorAssignment()
            {
                Enabled = true,
                Name = "Tip Y-Axis"

                }, m_rtDirector.AFM.GetActuators());
                if (actuator != null && actuator.IsEnabled)
                {
                    // Support changing velocity on actuator if available.
                    IContinuousVelocity ca = actuator as IContinuousVelocity;
                    if (ca != null)
                    {
                        ca.Velocity = Math.Max(ca.VelocityMin.Value, ca.VelocityMax.Value / 5.0);
                    }

                    actuator.MoveTo(DataValue.Convert(m_yZero + umOffset, Prefix.Micro, Prefix.None));
                }
                else
                {
                    throw new Exception("No actuator available to move probe tip along Y-axis.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Tip Move Error", ex);
            }
        }
        /// <summary>
        /// Wait for the tip X-axis actuator to stop.
        /// </summary>
        /// <param name="timeout"></param>
        /// <param name="cxEvent"></param>
        private void WaitForTipX(TimeSpan timeout, WaitHandle cxEvent)
        {
            // Hands the timeout and cxEvent to the Tip X-Axis actuator's WaitStopped. A missing or
            // disabled actuator and any failure during the wait are rethrown as Tip Move Error.
            try
            {
            IActuator actuator = m_rtDirector.GetAssignedActuator(new ActuatorAssignment()
            {
                Enabled = true,
                Name = "Tip X-Axis"

                }, m_rtDirector.AFM.GetActuators());
                if (actuator != null && actuator.IsEnabled)
                {
                    actuator.WaitStopped(timeout, cxEvent);
            }
            else
                {
                    throw new Exception("No actuator available to move probe tip along X-axis.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Tip Move Error", ex);
            }
        }
        /// <summary>
        /// Wait for the tip Y-axis actuator to stop.
        /// </summary>
        /// <param name="timeout"></param>
        /// <param name="cxEvent"></param>
        private void WaitForTipY(TimeSpan timeout, WaitHandle cxEvent)
        {
            // Same as WaitForTipX, applied to the Tip Y-Axis actuator.
            try
            {
            IActuator actuator = m_rtDirector.GetAssignedActuator(new ActuatorAssignment()
            {
                Enabled = true,
                Name = "Tip Y-Axis"

                }, m_rtDirector.AFM.GetActuators());

                if (actuator != null && actuator.IsEnabled)
                {
                    actuator.WaitStopped(timeout, cxEvent);
                }
                else
                {
                    throw new Exception("No actuator available to move probe tip along Y-axis.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Tip Move Error", ex);
            }
        }
        /// <summary>
        /// Waits up to 1 s for the previous OAPX move, then sets the nominal voltage plus the
        /// offset in table units.
        /// </summary>
        private void MoveOAPX(double umOffset)
        {
            m_rtmActuators.IRWaitForOAPX(TimeSpan.FromSeconds(1.0), null);
            m_rtmActuators.IRSetOAPX(GetOAPXTableValue() + umOffset / UmPerUnitX);
        }
        private void MoveOAPY(double umOffset)
        {
            m_rtmActuators.IRWaitForOAPY(TimeSpan.FromSeconds(1.0), null);
            m_rtmActuators.IRSetOAPY(GetOAPYTableValue() + umOffset / UmPerUnitY);
        }
        #endregion
        #region Table getters
        /// <summary>
        /// The table getters give the base position of each axis at the current Wavenumber; the
        /// mirror scan offsets are added to these.
        /// </summary>
        private double GetM13TableValue()
        {
            return m_rtmNanoIR.IRLaser.LaserCtrl.GetM13Value(
                            this.Wavenumber, false, null);
        }
        private double GetM14TableValue()
        {
            return m_rtmNanoIR.IRLaser.LaserCtrl.GetM14Value(
                            this.Wavenumber, false, null);
        }
        private double GetM20TableValue()
        {
            return m_rtmNanoIR.IRLaser.LaserCtrl.GetM20Value(
                            this.Wavenumber, false);
        }
        private double GetM30TableValue()
        {
            return m_rtmNanoIR.IRLaser.LaserCtrl.GetM30Value(
                            this.Wavenumber, false);
        }
        /// <summary>
        /// Without an OAPX axis the base is 0.0, so the offset alone sets the position.
        /// </summary>
        private double GetOAPXTableValue()
        {
            return m_rtmActuators.IRHasOAPX ? m_rtmActuators.IRGetOAPXNominalVolts() : 0.0;
        }
        private double GetOAPYTableValue()
        {
            return m_rtmActuators.IRHasOAPY ? m_rtmActuators.IRGetOAPYNominalVolts() : 0.0;
        }
        #endregion
        /// <summary>
        /// Runs at the end of a scan. The selected channel's grid is resampled to 50 by 50; when
        /// autoMoveToPeak is set the centroid becomes the new optimum, otherwise the optimum stays
        /// where it was. The map is then panned to the optimum, the beam-shape factor is recomputed
        /// from the resampled grid and the form is marked dirty.
        /// </summary>
        private void CalculateOptimalXYLocations()
        {
            var resampled = Resample(GetData2D(SelectedChannel), 50, 50);

            if (autoMoveToPeak)
            {
                // centroid works better for bond-selective AFM-IR images
                var centroid = AnalysisStudio.Controls.BeamProfileForm.FindCentroid(resampled);
                // save centroid value
                var xVal = m_heightMap.MinX + (centroid.X * (m_heightMap.MaxX - m_heightMap.MinX) / (resampled.Length - 1));
                // Centroid indices from 0 to 49 map linearly onto the height-map extent: with MinX
                // -10, MaxX 10 and a centroid X of 24.5, xVal is -10 + 24.5 × 20 / 49 = 0 µm.
                var yVal = m_heightMap.MinY + (centroid.Y * (m_heightMap.MaxY - m_heightMap.MinY) / (resampled[0].Length - 1));
                UpdateOptimalX(xVal);
                UpdateOptimalY(yVal);
            }
            // pan image to the current optimum values
            m_map.Pan((float)OptimalX, (float)OptimalY);

            // update beam shape factor
            BeamShapeIntegralFactor = CalculateBeamShapeIntegral(resampled, m_heightMap.MaxX - m_heightMap.MinX, m_heightMap.MaxY - m_heightMap.MinY);

            m_dirty = true;
        }
        #region Data optimization
        /// <summary>
        /// Wraps a grid as 2-D plug-in data whose axes span the height map's extents in µm and
        /// whose value unit is the height map's prefix and unit.
        /// </summary>
        private PlugInDataCollection GetPlugInData(double[][] data)
        {
            var e = new PlugInDataCollection();
            e.Add(new PlugInData2D(
                data,
                "μm", m_heightMap.MinX, m_heightMap.MaxX,
                "μm", m_heightMap.MinY, m_heightMap.MaxY,
                DataUnit.GetPrefixString(m_heightMap.UnitPrefix) + DataUnit.GetMetricString(m_heightMap.Units)));
            return e;
        }
        /// <summary>
        /// Turns the row-major Results list into a grid indexed [x][y], so slot j + i × Resolution
        /// goes to data[j][i]. With Resolution 3, slot 5 (row 1, column 2) lands in data[2][1].
        /// </summary>
        private double[][] GetData2D(object channel)
        {
            var data = new double[Resolution][];
            for (int i = 0; i < Resolution; i++)
            {
                data[i] = new double[Resolution];
            }
            for (int i = 0; i < Resolution; i++)
            {
                for (int j = 0; j < Resolution; j++)
                {
                    data[j][i] = Results[channel][j + (i * Resolution)];
                }
            }
            return data;
        }
        /// <summary>
        /// Drives the resolution plug-in without showing it: the size and cubic mode are set on its
        /// view control, Do runs it, and the data of the first output is returned.
        /// </summary>
        private double[][] Resample(double[][] data, int xRes, int yRes)
        {
            var plugIn = new PlugInResolution();
            plugIn.Input = GetPlugInData(data);
            var control = (plugIn.View as ControlResolution);
            control.X = xRes;
            control.Y = yRes;
            control.Mode = ControlResolution.InterpolationMode.Cubic;
            plugIn.Do();
            return (plugIn.Output[0] as PlugInData2D).Data;
        }
        /// <summary>
        /// Reduces one sample array to a scalar for the chosen OptimizeChannel, and types not
        /// listed give 0. The FFT figure becomes 1 plus a thousandth of the peak magnitude, so a
        /// peak of 500 gives 1.5. The rise-time figure is the index of the maximum scaled by 80e-9.
        /// </summary>
        private double Calculate(double[] data, OptimizeChannel type)
        {
            var retval = 0.0;
            switch (type)
            {
                case OptimizeChannel.FFT_Magnitude:
                    retval = 1.0 + 0.001 * CalculateFFTMagnitude(data);
                    break;
                case OptimizeChannel.Peak_To_Peak:
                    retval = CalculatePeakToPeakAmplitude(data);
                    break;
                case OptimizeChannel.RMS_Amplitude:
                    retval = CalculateRMSAmplitude(data);
                    break;
                case OptimizeChannel.Rise_Time:
                    retval = CalculateRiseTime(data) * 80e-9;
                    break;
            }
            return retval;
        }
        #region Data Utilities
        /// <summary>
        /// The spread between the largest and smallest sample: [1, -2, 3] gives 5. Null or empty
        /// input gives 0, as in the other helpers here.
        /// </summary>
        private static double CalculatePeakToPeakAmplitude(double[] data)
        {
            if (data == null || data.Length == 0)
                return 0.0;

            return Math.Abs(data.Max() - data.Min());
        }
        /// <summary>
        /// Root mean square about zero: [3, 4] gives √12.5 ≈ 3.54.
        /// </summary>
        private static double CalculateRMSAmplitude(double[] data)
        {
            if (data == null || data.Length == 0)
                return 0.0;

            return Math.Sqrt(data.Average(x => x * x));
        }
        private static double CalculateAverageAmplitude(double[] data)
        {
            if (data == null || data.Length == 0)
                return 0.0;

            return data.Average();
        }
        /// <summary>
        /// Takes the third moment about the mean and divides it by the cube of the RMS amplitude
        /// about zero. Data that is all zero gives 0 / 0, which is NaN.
        /// </summary>
        private static double CalculateSkewness(double[] data)
        {
            if (data == null || data.Length == 0)
                return 0.0;

            var sigma = CalculateRMSAmplitude(data);
            var avg = CalculateAverageAmplitude(data);
            double integral = 0.0;
            for (var i = 0; i < data.Length; i++)
            {
                integral += Math.Pow(data[i] - avg, 3);
            }
            integral /= data.Length;
            integral /= (sigma * sigma * sigma);
            return integral;
        }
        /// <summary>
        /// Sums the products of f with g shifted by (dx, dy), over the overlap only; both grids
        /// must be rectangular. With rows of length 4 and dx of 1, i runs from 1 to 3 and g is read
        /// at 0 to 2.
        /// </summary>
        private static double CalculateCorrelation(double[][] f, double[][] g, int dx, int dy)
        {
            double sum = 0.0;

            for (var i = Math.Max(0, dx); i < Math.Min(g.Length + dx, f.Length); i++)
            {
                for (var j = Math.Max(0, dy); j < Math.Min(g[0].Length + dy, f[0].Length); j++)
                {
                    sum += f[i][j] * g[i-dx][j-dy];
                }
            }
            return sum;
        }
        /// <summary>
        /// Runs the FFT plug-in on the samples and returns the largest amplitude that the
        /// peak-finding plug-in reports for the spectrum.
        /// </summary>
        private static double CalculateFFTMagnitude(double[] data)
        {
            if (data == null || data.Length == 0)
                return 0.0;

            var inData = new PlugInData1D(data);
            var fft = new PlugInFFT();
            fft.Input = new PlugInDataCollection();
            fft.Input.Add(inData);
            fft.Do();

            var findAmp = new PlugInPeakFindAmplitude();
            findAmp.Input = fft.Output;
            findAmp.Do();
            return findAmp.Max;
        }
        /// <summary>
        /// Returns the index of the largest sample, not a time; ties keep the earliest, so [1, 5,
        /// 5, 2] gives 1.
        /// </summary>
        private static double CalculateRiseTime(double[] data)
        {
            if (data == null || data.Length == 0)
                return 0.0;

            var max = data[0];
            var idx = 0;
            for (var i = 1; i < data.Length; i++)
            {
                if (data[i] > max)
                {
                    max = data[i];
                    idx = i;
                }
            }
            return idx;
        }
        /// <summary>
        /// Divides the integral of the grid by its maximum, giving the area a flat top at the peak
        /// height would need to match the beam's volume. A grid whose maximum is zero divides by
        /// zero.
        /// </summary>
        public static double CalculateBeamShapeIntegral(double[][] data, double xSideLength, double ySideLength)
        {
            var max = AnalysisStudio.Controls.BeamProfileForm.FindMaximum(data);
            return integrate2d_trapezoidal(data, xSideLength, ySideLength) / max;
        }
        /// <summary>
        /// Applies the trapezoidal rule to a grid indexed [x][y]: corners weigh 1, edge points 2
        /// and interior points 4, and the sum is divided by 4. The cell size is the side length
        /// over the point count. For a 50 by 50 grid of ones spanning 20 by 20 µm, the weights sum
        /// to 4 × 49², giving 49² × 0.4 × 0.4 = 384.16.
        /// </summary>
        private static double integrate2d_trapezoidal(double[][] data, double xSideLength, double ySideLength)
        {
            var xres = data.Length;
            var yres = data[0].Length;
            // Zero indexed
            const int first = 0;
            var lastX = xres - 1;
            const int firstY = 0;
            var lastY = yres - 1;
            // Beginning
            double sum = 0;
            sum += data[first][firstY];
            sum += data[lastX][firstY];
            sum += data[first][lastY];
            sum += data[lastX][lastY];

            for (var u = first + 1; u < lastX; u++)
            {
                sum += 2 * (data[u][firstY] + data[u][lastY]);
            }
            for (var v = firstY + 1; v < lastY; v++)
            {
                sum += 2 * (data[first][v] + data[lastX][v]);
            }
            for (var u = first + 1; u < lastX; u++)
            {
                for (var v = firstY + 1; v < lastY; v++)
                {
                    sum += 4 * data[u][v];
                }
            }
            sum /= 4;

            var xUnit = xSideLength / xres;
            var yUnit = ySideLength / yres;

            return xUnit * yUnit * sum;
        }
        private static double integrate2d_simpson(double[][] data)
        {
            return 0;
        }
        /// <summary>
        /// Integrates each row with integrate1d, then integrates the row results the same way.
        /// </summary>
        private static double integrate2d(double[][] data)
        {
            var xres = data.Length;
            var yres = data[0].Length;
            var projectedOnY = new double[xres];

            for (var i = 0; i < xres; i++)
            {
                projectedOnY[i] = integrate1d(data[i]);
            }

            return integrate1d(projectedOnY);

        }
        /// <summary>
        /// Calls SignalProcessing.Integrate with a step of 1 / length and the first and last
        /// samples as boundary conditions, and takes the last element of the returned array as the
        /// integral over the whole array.
        /// </summary>
        private static double integrate1d(double[] data)
        {
            var integration = SignalProcessing.Integrate(data, 1.0 / data.Length, data[0], data[data.Length - 1]);
            return integration[integration.Length - 1];
        }
        #endregion
        // Rotation here is transformation where input coordinate system is 
        // rotated clockwise by the specified amount.  
        // Rotation of steering table indices positively (CCW) affects spot coords negatively
        // so playing both into ends increases chance of not misnomering
        private class Coord
        {
            /// <summary>
            /// A mutable point: RotateDeg changes it in place, which is why Transform copies the
            /// input before rotating it.
            /// </summary>
            public double x, y;
            public Coord()
            {
                x = 0.0;
                y = 0.0;
            }
            public Coord(double xin, double yin)
            {
                x = xin;
                y = yin;
            }
            public Coord(Coord input)
            {
                x = input.x;
                y = input.y;
            }
            /// <summary>
            /// The angle is negated, so a positive rotDeg turns the point clockwise: (1, 0) rotated
            /// by 90 becomes (0, -1).
            /// </summary>
            public void RotateDeg(double rotDeg)
            {
                double rotRad = -rotDeg * Math.PI / 180d;
                double xout = x * Math.Cos(rotRad) - y * Math.Sin(rotRad);
                double yout = x * Math.Sin(rotRad) + y * Math.Cos(rotRad);
                x = xout;
                y = yout;
            }
        }

        /// <summary>
        /// Maps a point through the two axis correction angles. When the angles differ by a
        /// multiple of 180, the point is copied, Y is mirrored if they differ by an odd multiple of
        /// 180, and the point is rotated by xDeg. The test is an exact floating-point comparison,
        /// so nearly matching angles take the general branch.
        /// </summary>
        private static Coord Transform(Coord input, double xDeg, double yDeg)
        {
            Coord result;
            if (0.0 == Math.Abs(xDeg - yDeg) % 180.0)
            {
                result = new Coord(input);
                if (0.0 != Math.Abs(xDeg - yDeg) % 360.0)
                    result.y = -result.y;
                result.RotateDeg(xDeg);
            }
            else
            {
                // In the general case the Y unit vector is placed at 90° − xDeg − yDeg from X, and
                // the result is then turned clockwise by xDeg. For example, with xDeg 0 and yDeg
                // 10, (0, 1) becomes (cos 80°, sin 80°) ≈ (0.174, 0.985).
                var x0 = input.x;
                var y0 = input.y;

                var xrad = xDeg * Math.PI / 180;
                var yrad = yDeg * Math.PI / 180;
                var x90Rad = Math.PI / 2 - xrad - yrad;
                var cosFromAngle = Math.Cos(x90Rad);
                var sinFromAngle = Math.Sin(x90Rad);
                var cosToAngle = Math.Cos(-xrad);
                var sinToAngle = Math.Sin(-xrad);
                var newX = x0 + y0 * cosFromAngle;
                var newY = y0 * sinFromAngle;
                var newXRotated = newX * cosToAngle - newY * sinToAngle;
                var newYRotated = newX * sinToAngle + newY * cosToAngle;

                result = new Coord(newXRotated, newYRotated);
            }

            return result;
        }
        /// <summary>
        /// Reports m_curPt, the number of points taken so far, to the progress overload.
        /// </summary>
        private void UpdateProgressBar()
        {
            UpdateProgressBar(m_curPt);
        }
        #endregion
    }
}
