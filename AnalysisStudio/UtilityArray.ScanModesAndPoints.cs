/*
 * Runs the array acquisitions of the UtilityArray form. It builds scan positions from a point
 * list, a line or a grid, pairs each position with a step-output value, and drives an array
 * controller through them on a thread-pool worker. The IAC2 path sets the step output and moves
 * the tip for each item, and waits on the shared cancel, skip and resume handles. It can
 * interleave AFM images, feed them to drift correction, and call EndArray/BeginArray around
 * pauses. The hyperspectral path hands the whole grid to a controller in one Acquire call and does
 * its cleanup in a completion callback. Both paths reset iac2ThreadComplete before work starts and
 * set it when the work ends, which is what the IsAcquiring methods test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Plot;
using AnalysisStudio.AFM;

namespace AnalysisStudio
{
    public partial class UtilityArray : Form
    {
        /// <summary>
        /// Forwards the scan-start request only when arrayController implements IArrayController;
        /// otherwise the call does nothing.
        /// </summary>
        private void ScanStartRequestNotify()
        {
            if (arrayController is IArrayController controller)
            {
                controller.ScanStartRequestNotify();
            }
        }

        /// <summary>
        /// Same forwarding as above, for abort requests; a controller without IArrayController gets
        /// no notice.
        /// </summary>
        private void AbortRequestNotify()
        {
            if (arrayController is IArrayController controller)
            {
                controller.AbortRequestNotify();
            }
        }

        /// <summary>
        /// Passes the map parameters on only to an IArrayController; other controllers never see
        /// them.
        /// </summary>
        private void DoUpdateMapParameters(MapParameters mapParams)
        {
            if (arrayController is IArrayController controller)
            {
                controller.UpdateMapParametersNotify(mapParams);
            }
        }

        /// <summary>
        /// Throws before any control is disabled unless arrayController implements
        /// IArrayController2.
        /// </summary>
        private void StartScan_IAC2()
        {
            if (!(arrayController is IArrayController2 actx))
            {
                throw new Exception("IAC2 Scan requires a version 2 array controller.");
            }

            // Wrap in a disable/enable statement
            // All controls are disable then enabled when complete
            DataChannel referenceChannel = SelectedDataChannel;
            // The reference image is the first height map whose DataType matches the selected
            // channel's signal, or null when none matches. CalculateDriftCorrection then skips the
            // steps that need it. driftImages keeps every image taken in this run for the same
            // use.
            PlotObjectHeightMap referenceImage = m_map.HeightMaps.FirstOrDefault(x => string.Equals(x.DataType, referenceChannel.DataSignal));
            List<PlotObjectHeightMap> driftImages = new List<PlotObjectHeightMap>();

            try
            {
                // Controls are disabled before BeginArray; every exit path below re-enables them,
                // either directly or from the worker's finally.
                DisableControls_IAC2();

                // Clears a cancel or skip left signaled by an earlier run; otherwise the worker
                // would stop at its first check.
                iac2CancelEvent.Reset();
                iac2SkipEvent.Reset();

                // An Abort from BeginArray ends the run before any worker exists, so only the
                // controls need restoring.
                if (ArrayControllerResult.Abort == actx.BeginArray())
                {
                    EnableControls_IAC2();
                    return;
                }

                // Marked incomplete before the worker is queued, so IsAcquiring_IAC2 reports true
                // from here until the worker's last finally sets it.
                iac2ThreadComplete.Reset();

                // wasPaused is captured by the worker lambda and records whether EndArray has
                // already been called because of a pause; the worker's cleanup reads it so the
                // array is not ended twice.
                bool wasPaused = false;
                // A false return means the worker never ran. The block below sets the completion
                // event itself and throws into the outer catch, which ends the array and
                // re-enables controls.
                if (false == ThreadPool.QueueUserWorkItem(_ =>
                {
                    // Errors from the scan and from each cleanup step are collected here, so one
                    // failing cleanup step does not stop the others.
                    List<Exception> errors = new List<Exception>();
                    try
                    {
                        InitStepOutput();

                        // A cancel that arrives before the first item returns here; the finally
                        // still runs the full cleanup.
                        if (iac2CancelEvent.WaitOne(0))
                        {
                            UpdateStatusText("Aborted");
                            return;
                        }
                        
                        // If ImageEvery, track points until count is reached
                        int imgCount = 0;

                        // Loop through scan items
                        int scanIndex = 0;
                        // GetScanItems is lazy, so points and step values are computed on this
                        // worker thread as the loop advances. This is why GetArrayPoints marshals
                        // its list read to the UI thread.
                        foreach (ScanItem scanItem in GetScanItems())
                        {
                            // Set up step output and tip position
                            try
                            {
                                // Setup uses the skip handle as its stop signal. Cancel sets skip
                                // too, so either one stops setup between its stages.
                                SetupScanItem(scanItem, iac2SkipEvent, null);

                                // On the first pause the step output is cleared and the array
                                // ended, once. Later passes through here while still paused only
                                // update the status.
                                if (IsPaused)
                                {
                                    UpdateStatusText("Paused", scanItem);
                                    if (!wasPaused)
                                    {
                                        try
                                        {
                                            ClearStepOutput();
                                        }
                                        catch (Exception exStep)
                                        {
                                            Program.ShowErrorMessage(exStep, "Error Restoring Step Value");
                                        }
                                        actx.EndArray();
                                        wasPaused = true;
                                    }
                                }

                                // Wait for cancel, skip or resume
                                bool skipItem = false;
                                bool resumed = false;
                                // WaitAny returns the lowest index among signaled handles, so
                                // cancel wins over skip and skip wins over resume when several are
                                // set.
                                while (!resumed)
                                {
                                    int iPause = WaitHandle.WaitAny(new WaitHandle[] { iac2CancelEvent, iac2SkipEvent, resumeEvent });
                                    switch (iPause)
                                    {
                                        case 0:
                                            UpdateStatusText("Aborted");
                                            return;
                                        case 1:
                                            skipItem = true;
                                            resumed = true;
                                            break;
                                        case 2:
                                            // If the array was ended for a pause, BeginArray must
                                            // succeed again and the item is set up again, because
                                            // its step output was cleared. If BeginArray aborts,
                                            // IsPaused is set and the loop waits for another
                                            // signal.
                                            if (!wasPaused)
                                            {
                                                resumed = true;
                                            }
                                            else if (ArrayControllerResult.Abort != actx.BeginArray())
                                            {
                                                wasPaused = false;
                                                SetupScanItem(scanItem, iac2SkipEvent, null);
                                                resumed = true;
                                            }
                                            else
                                            {
                                                IsPaused = true;
                                            }
                                            break;
                                        default:
                                            throw new Exception("No handler installed for specified event.");
                                    }
                                }

                                // A skipped item goes straight to the finally below, so neither
                                // scanIndex nor imgCount advances for it.
                                if (skipItem)
                                {
                                    continue;
                                }

                                /////////////////////////
                                // Handle image every n
                                /////////////////////////
                                if (ImageEveryN && imgCount % ImageEveryNCount == 0)
                                {
                                    // imgCount starts at 0, so an image is taken before the first
                                    // scan. With ImageEveryNCount 3 and every image succeeding,
                                    // images come before scans 1, 4, 7 and so on. A null image,
                                    // from a skip or cancel during imaging, does not reset
                                    // imgCount.
                                    PlotObjectHeightMap currImage = Syncronous_AcquireAFMImage(referenceChannel, ref wasPaused);
                                    if (null != currImage)
                                    {
                                        driftImages.Add(currImage);
                                        imgCount = 0;
                                        // Each successful image is kept; with AutoDriftCorrect the
                                        // drift vector and position are recomputed from the whole
                                        // list after each one.
                                        if (AutoDriftCorrect)
                                        {
                                            CalculateDriftCorrection(referenceImage, driftImages);
                                        }
                                    }
                                    // Imaging drove the AFM through a frame, so this item's step
                                    // output and tip position are applied again before its scan.
                                    SetupScanItem(scanItem, iac2SkipEvent, null);

                                    // Repeats the cancel/skip/resume wait, because imaging can
                                    // itself be paused and the item may need setting up again
                                    // after a resume.
                                    resumed = false;
                                    while (!resumed)
                                    {
                                        int iPause = WaitHandle.WaitAny(new WaitHandle[] { iac2CancelEvent, iac2SkipEvent, resumeEvent });
                                        switch (iPause)
                                        {
                                            case 0:
                                                UpdateStatusText("Aborted");
                                                return;
                                            case 1:
                                                skipItem = true;
                                                resumed = true;
                                                break;
                                            case 2:
                                                if (!wasPaused)
                                                {
                                                    resumed = true;
                                                }
                                                else if (ArrayControllerResult.Abort != actx.BeginArray())
                                                {
                                                    wasPaused = false;
                                                    SetupScanItem(scanItem, iac2SkipEvent, null);
                                                    resumed = true;
                                                }
                                                else
                                                {
                                                    IsPaused = true;
                                                }
                                                break;
                                            default:
                                                throw new Exception("No handler installed for specified event.");
                                        }
                                    }

                                    if (skipItem)
                                    {
                                        continue;
                                    }
                                }

                                // Status update
                                UpdateStatusText("Acquiring", scanItem);

                                // Start scan
                                if (ArrayControllerResult.Abort == actx.StartScan(scanIndex++, iac2SkipEvent, null))
                                {
                                    // An Abort from StartScan ends the whole run, not just this
                                    // item; the finally still performs cleanup.
                                    UpdateStatusText("Aborted");
                                    return;
                                }

                                // imgCount counts only scans that StartScan finished without
                                // Abort.
                                ++imgCount;
                            }
                            finally
                            {
                                // Resetting skip after every item, whether it was scanned, skipped
                                // or failed, limits a skip request to the current item. The
                                // progress bar advances for skipped items too.
                                iac2SkipEvent.Reset();
                                StepProgressBar();
                            }
                        }

                        UpdateStatusText("Completed");
                        return;
                    }
                    catch (Exception ex)
                    {
                        // An exception from any item ends the run; it is reported from the finally
                        // together with any cleanup errors.
                        errors.Add(ex);
                        return;
                    }
                    finally
                    {
                        try
                        {
                            // Restore step value
                            if (!wasPaused)
                            {
                                // When the run ended while paused, ClearStepOutput and EndArray
                                // already ran at pause time, so here they run only for an unpaused
                                // ending.
                                try
                                {
                                    ClearStepOutput();
                                }
                                catch (Exception exStep)
                                {
                                    errors.Add(new Exception("Error restoring step value.", exStep));
                                }

                                try
                                {
                                    actx.EndArray();
                                }
                                catch (Exception exEnd)
                                {
                                    errors.Add(new Exception("'End-Array' error.", exEnd));
                                }
                            }

                            try
                            {
                                // Withdraw and the laser stop run after every outcome, including
                                // abort and error, whenever their options are set.
                                if (WithdrawOnComplete)
                                {
                                    rtDirector.AFM.Withdraw(null);
                                }
                            }
                            catch (Exception exWd)
                            {
                                errors.Add(new Exception("AFM withdraw error.", exWd));
                            }

                            try
                            {
                                if (StopIROnComplete)
                                {
                                    rtDirector.NanoIR.IRStopLaser(false);
                                }
                            }
                            catch (Exception exWd)
                            {
                                errors.Add(new Exception("Stop IR laser error.", exWd));
                            }

                            try
                            {
                                EnableControls_IAC2();
                            }
                            catch (Exception exEnable)
                            {
                                errors.Add(new Exception("'Enable Control' error.", exEnable));
                            }

                            // A single error is rethrown unchanged, and two or more are combined
                            // into an AggregateException. Either way the catch below shows one
                            // message.
                            if (errors.Any())
                            {
                                if (errors.First() == errors.Last())
                                {
                                    throw errors.First();
                                }
                                else
                                {
                                    throw new AggregateException(errors);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Array Error");
                        }
                        finally
                        {
                            // Set last, so IsAcquiring_IAC2 turns false only after all cleanup and
                            // error reporting have finished.
                            iac2ThreadComplete.Set();
                        }
                    }
                }))
                {
                    iac2ThreadComplete.Set();
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                // Reached when setup, BeginArray or queueing fails on the calling thread. The
                // array is ended and controls restored before the failure is rethrown, wrapped.
                try
                {
                    actx.EndArray();
                }
                catch (Exception exEnd)
                {
                    Program.ShowErrorMessage(exEnd, "End Array Error");
                }

                try
                {
                    EnableControls_IAC2();
                }
                catch (Exception exEnable)
                {
                    Program.ShowErrorMessage(exEnable, "Enable Controls Error");
                }

                throw new Exception("IAC2 'StartScan' failure.", ex);
            }
        }

        /// <summary>
        /// Cancel also sets skip, because setup, imaging and StartScan watch only the skip handle.
        /// Setting both stops the current stage, and the next wait returns the cancel index.
        /// </summary>
        private void CancelScan_IAC2()
        {
            iac2CancelEvent.Set();
            iac2SkipEvent.Set();
        }

        /// <summary>
        /// The worker resets skip in its per-item finally, so this affects only the item in
        /// progress.
        /// </summary>
        private void SkipScan_IAC2()
        {
            iac2SkipEvent.Set();
        }

        private bool IsAcquiring_IAC2()
        {
            // A zero timeout tests the event without blocking: unset means a worker is still
            // running.
            return !iac2ThreadComplete.WaitOne(0);
        }

        /// <summary>
        /// Called from both the UI thread and the worker. Off the UI thread it re-posts itself with
        /// BeginInvoke and returns without waiting for the update.
        /// </summary>
        private void DisableControls_IAC2()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(DisableControls_IAC2));
                return;
            }

            iac2IsDisabled = true;

            // Toolbar
            scanToolStripButton.Enabled = false;
            // During a scan only abort, skip, pause and the two view radio buttons stay usable.
            // The pattern, order, point-mode and repeat settings are locked while the worker
            // enumerates points from them.
            abortToolStripButton.Enabled = true;

            // Buttons
            btnSkip.Enabled = true;
            btnPause.Enabled = true;

            // Controls
            parameterGridPattern.Enabled = false;
            parameterGridOrder.Enabled = false;
            layoutPanelPointModes.Enabled = false;
            m_rbOptical.Enabled = true;
            m_rbAFMView.Enabled = true;
            ((Control)m_gbRepeat).Enabled = false;

            InitProgressBar();

            m_map.CursorType = PlotCursorType.None;

            // Clears any pause left from a previous run, so the first item is not held at the
            // pause check.
            IsPaused = false;
        }

        /// <summary>
        /// Reverses DisableControls_IAC2 with the same thread marshaling; it also clears the
        /// progress bar, restores the pointer cursor and clears IsPaused.
        /// </summary>
        private void EnableControls_IAC2()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(EnableControls_IAC2));
                return;
            }

            iac2IsDisabled = false;

            // Toolbar
            scanToolStripButton.Enabled = true;
            abortToolStripButton.Enabled = false;

            // Buttons
            btnSkip.Enabled = false;
            btnPause.Enabled = false;

            // Controls
            parameterGridPattern.Enabled = true;
            parameterGridOrder.Enabled = true;
            layoutPanelPointModes.Enabled = true;
            m_rbOptical.Enabled = true;
            m_rbAFMView.Enabled = true;
            ((Control)m_gbRepeat).Enabled = true;

            ClearProgressBar();

            m_map.CursorType = PlotCursorType.Pointer;

            IsPaused = false;
        }

        private IEnumerable<Point> GetArrayPoints()
        {
            // Reads each list item's target, using Invoke when called off the UI thread. The
            // result is an array snapshot, so editing the list later does not change a running
            // scan.
            Func<Point[]> getPt = () => (from ArrayPointListItem p in m_lvPoints.Items select new Point(p.Target.X, p.Target.Y)).ToArray();
            return InvokeRequired ? (Point[])Invoke(getPt) : getPt();
        }

        private IEnumerable<Point> GetLinePoints()
        {
            // At least two points are used, so the divisor nPts - 1 is never zero. With m_pt1
            // (0,0), m_pt2 (10,5) and 3 points, the positions are (0,0), (5,2.5) and (10,5).
            int nPts = Math.Max(2, (int)m_tbLinePts.Value);
            float xInc = (m_pt2.x - m_pt1.x) / (nPts - 1);
            float yInc = (m_pt2.y - m_pt1.y) / (nPts - 1);

            for (int i = 0; i < nPts; i++)
            {
                yield return new Point(m_pt1.x + (xInc * i), m_pt1.y + (yInc * i));
            }
        }

        /// <summary>
        /// An iterator: nothing here, including the range check, runs until the sequence is first
        /// enumerated. X starts at the left edge and Y at the bottom edge.
        /// </summary>
        private IEnumerable<Point> GetGridPoints()
        {
            // Both patterns start from the same corner
            Point pt = new Point(m_topLeft.x, m_bottomRight.y);

            // Calculate nRows and nCols
            int nRows = Rows;
            int nCols = Columns;
            // Zero rows or columns throws on first enumeration, not when the method is called.
            if (0 == nRows || 0 == nCols)
                throw new ArgumentOutOfRangeException("No grid points defined.");

            // Figure out xInc and yInc
            float xIncr = 1 == nCols ? 0 : (m_bottomRight.x - m_topLeft.x) / (nCols - 1);
            // A single row or column gets a zero increment, which avoids dividing by zero. Y
            // climbs from m_bottomRight.y: 3 rows from y 0 to y 10 give yIncr 5 and rows at 0, 5
            // and 10.
            float yIncr = 1 == nRows ? 0 : (m_topLeft.y - m_bottomRight.y) / (nRows - 1);

            // Direction of travel on alternate rows
            int altDir = 1;
            // altDir is the step sign used on odd rows. Raster keeps the same direction and jumps
            // back to the first column; serpentine reverses.
            switch (GridPattern)
            {
                case Pattern.Raster:
                    altDir = 1;
                    break;
                case Pattern.Serpentine:
                    altDir = -1;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("GridPattern");
            }

            if (ByRow)
            {
                for (int row = 0; row < nRows; ++row)
                {
                    for (int col = 0; col < nCols; ++col)
                    {
                        yield return pt;
                        // Even rows step +xIncr and odd rows step altDir*xIncr. The step after a
                        // row's last point overshoots by one increment, and serpentine undoes it
                        // below. With 3 columns and xIncr 1, row 0 yields x 0, 1, 2 and ends at 3,
                        // which is pulled back to 2, so row 1 yields 2, 1, 0.
                        pt.X += (1 & row) == 0 ? 1 * xIncr : altDir * xIncr;
                    }

                    pt.Y += yIncr;
                    switch (GridPattern)
                    {
                        case Pattern.Raster:
                            pt.X = m_topLeft.x;
                            break;
                        case Pattern.Serpentine:
                            pt.X -= (1 & row) == 0 ? 1 * xIncr : altDir * xIncr;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("GridPattern");
                    }
                }
            }
            else
            {
                // Column-major order: the outer loop walks columns along X and the inner loop
                // walks rows along Y. The same raster/serpentine handling is applied to Y,
                // resetting to m_bottomRight.y for raster.
                for (int row = 0; row < nCols; ++row)
                {
                    for (int col = 0; col < nRows; ++col)
                    {
                        yield return pt;
                        pt.Y += (1 & row) == 0 ? 1 * yIncr : altDir * yIncr;
                    }

                    pt.X += xIncr;
                    switch (GridPattern)
                    {
                        case Pattern.Raster:
                            pt.Y = m_bottomRight.y;
                            break;
                        case Pattern.Serpentine:
                            pt.Y -= (1 & row) == 0 ? 1 * yIncr : altDir * yIncr;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("GridPattern");
                    }
                }
            }
        }

        /// <summary>
        /// Picks the point source from m_mode; any other mode throws.
        /// </summary>
        private IEnumerable<Point> GetPoints()
        {
            switch (m_mode)
            {
                case ArrayType.POINT:
                    return GetArrayPoints();
                case ArrayType.LINE:
                    return GetLinePoints();
                case ArrayType.GRID:
                    return GetGridPoints();
                default:
                    throw new ArgumentOutOfRangeException("pointMode");
            }
        }

        /// <summary>
        /// Also lazy: GetPoints is called only when enumeration starts, and each item pairs a
        /// position with a step-output value.
        /// </summary>
        private IEnumerable<ScanItem> GetScanItems()
        {
            IEnumerable<Point> points = GetPoints();

            switch (IterateBy)
            {
                case Iterate.Array:
                    // Array iteration repeats the whole point set RepeatCount times, with one step
                    // value per pass. For example, 2 points with RepeatCount 3, StepStart 0 and
                    // StepEnd 10 give values 0, 0, 5, 5, 10, 10. A RepeatCount of 0 yields
                    // nothing.
                    for (int i = 0; i < RepeatCount; ++i)
                    {
                        foreach (Point pt in points)
                        {
                            yield return new ScanItem()
                            {
                                X = pt.X,
                                Y = pt.Y,
                                Value = RepeatCount < 2 ? StepStart : StepStart + i * (StepEnd - StepStart) / (RepeatCount - 1)
                            };
                        }
                    }
                    break;
                case Iterate.Point:
                case Iterate.Coaverage:
                default:
                    // Point, Coaverage and any other value repeat each point RepeatCount times
                    // before moving on, so the same example gives 0, 5, 10, 0, 5, 10. With
                    // RepeatCount below 2, every item uses StepStart.
                    foreach (Point pt in points)
                    {
                        for (int i = 0; i < RepeatCount; ++i)
                        {
                            yield return new ScanItem()
                            {
                                X = pt.X,
                                Y = pt.Y,
                                Value = RepeatCount < 2 ? StepStart : StepStart + i * (StepEnd - StepStart) / (RepeatCount - 1)
                            };
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// With a callback, the synchronous form runs on a pool thread and the callback always
        /// receives its exception or null. Without a callback, the stages run on the caller's
        /// thread.
        /// </summary>
        private void SetupScanItem(ScanItem item, WaitHandle cxEvent, Action<Exception> callback)
        {
            if (null != callback)
            {
                // Asynchronous setup case.
                if (false == ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception ex = null;

                    try
                    {
                        SetupScanItem(item, cxEvent, null);
                    }
                    catch (Exception exSetup)
                    {
                        ex = exSetup;
                    }
                    finally
                    {
                        callback(ex);
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
            else
            {
                // Synchronous setup case.

                // Setup step channel. Read heat after write.
                if (cxEvent.WaitOne(0))
                {
                    return;
                }

                // cxEvent is tested before each stage, so a signaled handle ends setup silently
                // between stages and nothing reports the partial setup. The step output is written
                // first, and the heating voltage is read after that write when the step channel is
                // thermal.
                if (StepOutputEnabled)
                {
                    SetStepChannelOutput(item.Value);

                    if (IsStepChannelThermal)
                    {
                        ReadHeatingVoltage();
                    }
                }

                // Then move the AFM
                if (cxEvent.WaitOne(0))
                {
                    return;
                }

                // The tip moves only after the step output is set; MoveTip gets the same stop
                // handle and no callback.
                MoveTip(item, cxEvent, null);

                // Then reset force if checked
                if (cxEvent.WaitOne(0))
                {
                    return;
                }

                if (ForceResetEnabled)
                {
                    // Force is reset last, and only if enabled; ResetForce also watches the stop
                    // handle.
                    ResetForce(cxEvent);
                }
            }
        }

        // Awaits AFM acquire opportunity, then starts the AFM image acquire.
        private Lorvovia.Plot.PlotObjectHeightMap Syncronous_AcquireAFMImage(DataChannel dataChannel, ref bool wasPaused)
        {
            // Stays null unless both the frame and the capture complete; a skip or cancel during
            // imaging returns null.
            Lorvovia.Plot.PlotObjectHeightMap currImage = null;

            // Throws if this is not defined properly
            AFM.ControlPanelScanThumbnail thumb;
            // Any failure from GetAFMInput, or a null thumbnail, is replaced by one message about
            // the channel configuration.
            try
            {
                thumb = GetAFMInput(dataChannel);
                if (null == thumb)
                {
                    throw new Exception();
                }
            }
            catch
            {
                throw new Exception("Selected AFM image channel is not configured for image acquisition.");
            }

            if (!(arrayController is IArrayController2 actx))
            {
                throw new Exception("IAC2 Scan requires a version 2 array controller.");
            }

            // Set-up imaging thumbnail and request scan start
            UpdateStatusText("Imaging", null);
            // wasPaused is passed by reference, so the caller learns whether this method ended the
            // array for a pause.
            wasPaused = false;

            rtDirector.AFM.ScanFrameUp();
            rtDirector.AFM.NotifyRequestScanStart(true);

            // frameComplete is signaled through this handler on the AFM's ScanFrameComplete event;
            // the handler is removed in the finally.
            ManualResetEvent frameComplete = new ManualResetEvent(false);
            ScanFrameCompleteHandler doFrameHandler = delegate { frameComplete.Set(); };
            rtDirector.AFM.ScanFrameComplete += doFrameHandler;

            try
            {
                int nRes;
                // The 80 ms timeout lets the loop check IsPaused while it waits, and a timeout
                // with no pause just waits again. The loop exits on cancel (0), skip (1) or frame
                // completion (2).
                while (WaitHandle.WaitTimeout == (nRes = WaitHandle.WaitAny(new WaitHandle[] { iac2CancelEvent, iac2SkipEvent, frameComplete }, TimeSpan.FromMilliseconds(80))))
                {
                    // Wait a bit for frame to complete
                    if (!IsPaused)
                    {
                        continue;
                    }

                    UpdateStatusText("Paused", null);
                    // The step output is cleared and the array ended only on the first pause.
                    if (!wasPaused)
                    {
                        try
                        {
                            ClearStepOutput();
                        }
                        catch (Exception exStep)
                        {
                            Program.ShowErrorMessage(exStep, "Error Restoring Step Value");
                        }

                        actx.EndArray();
                    }

                    wasPaused = true;
                    bool resumed = false;
                    // Waits for cancel, skip or resume. A resume whose BeginArray aborts keeps the
                    // form paused and waits again.
                    while (true)
                    {
                        int iPause = WaitHandle.WaitAny(new WaitHandle[] { iac2CancelEvent, iac2SkipEvent, resumeEvent });
                        if (2 != iPause)
                        {
                            break;
                        }

                        if (ArrayControllerResult.Abort != actx.BeginArray())
                        {
                            resumed = true;
                            break;
                        }

                        IsPaused = true;
                    }

                    // On cancel or skip the loop goes back to the timed wait without restarting
                    // the scan.
                    if (!resumed)
                    {
                        continue;
                    }

                    // After a successful resume the frame is restarted and frameComplete cleared,
                    // so only a completion of the new frame ends the wait.
                    wasPaused = false;
                    UpdateStatusText("Imaging", null);
                    rtDirector.AFM.NotifyRequestScanStart(true);
                    rtDirector.AFM.ScanFrameUp();
                    frameComplete.Reset();

                    // Continue the while loop and wait for the frame to complete
                }

                // Only a completed frame leads to a capture. The capture wait can still be ended
                // by cancel or skip, which leaves currImage null.
                if (2 == nRes)
                {
                    rtDirector.AFM.DoRequestAFMCapture(true);
                    nRes = WaitHandle.WaitAny(new WaitHandle[] { iac2CancelEvent, iac2SkipEvent, AFMCaptureCompleteEvent });
                    if (2 == nRes)
                    {
                        // Import data
                        currImage = AFMCaptureChannel(dataChannel);
                    }
                }

                // The AFM scan is stopped on every exit from the wait that is not an exception,
                // including cancel and skip.
                rtDirector.AFM.ScanStop();
            }
            finally
            {
                rtDirector.AFM.ScanFrameComplete -= doFrameHandler;
                // Resetting skip here limits a skip during imaging to the image; the scan item
                // that follows still runs.
                iac2SkipEvent.Reset();
            }

            return currImage;
        }

        /// <summary>
        /// Exposes the main form's AFMCaptureComplete handle for the capture wait above.
        /// </summary>
        private WaitHandle AFMCaptureCompleteEvent
        {
            get
            {
                return Program.TheMainForm.AFMCaptureComplete;
            }
        }

        // Cross-correlates the last two drift images to set the drift velocity,
        // then the last image against refImage to set the drift position.
        private void CalculateDriftCorrection(PlotObjectHeightMap refImage, IEnumerable<PlotObjectHeightMap> images)
        {
            // Prepend the reference image when only one drift image exists
            if (null != refImage && 1 == images.Count())
            {
                // With a reference image and exactly one drift image, the reference is prepended
                // so a velocity can be estimated from the pair. With no reference and one image,
                // neither step below runs.
                images = new PlotObjectHeightMap[] { refImage }.Concat(images).ToArray();
            }

            // Apply flatten and cross-correlation on the last two images in the collection
            if (images.Count() > 1)
            {
                // Dig last two
                PlotObjectHeightMap lastImage = images.Last();
                // The two images are line-flattened and cross-correlated with the earlier one
                // first. ControlCalcDrift turns the correlation into a velocity and a bearing.
                PlotObjectHeightMap prevImage = images.ElementAt(images.Count() - 2);

                // Make plugin images
                PlugInData2D lastFlat = PlugInFlatten.Flatten_Line(new PlugInData2D(lastImage, false));
                PlugInData2D prevFlat = PlugInFlatten.Flatten_Line(new PlugInData2D(prevImage, false));

                // Cross-correlate them
                PlugInCrossCorrelate plugInCorr = new PlugInCrossCorrelate();
                plugInCorr.Input = new PlugInDataCollection(new PlugInData[] { prevFlat, lastFlat });
                plugInCorr.Do();

                // Calc drift on the correlation data
                ControlCalcDrift calcControl = new ControlCalcDrift();
                calcControl.SetCorrelateData(plugInCorr);

                // Convert velocity to nm / s
                double v = DataValue.Convert(calcControl.Velocity.Value, Prefix.micro, Prefix.nano);
                // The velocity value is treated as micro-units and scaled to nano (times 1000),
                // then divided by 60 when it is per minute. For example, 0.006 per minute becomes
                // 6 nm per minute, then 0.1 nm/s. Any other denominator unit throws.
                switch (calcControl.Velocity.DenomUnits.Metric)
                {
                    case Metric.seconds:
                        break;
                    case Metric.minutes:
                        v = v / 60.0;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Incorrect velocity units.");
                }

                // Convert bearing to radians
                double bear = calcControl.Bearing.Value;
                // Degrees are converted to radians: 90° gives π/2, which puts all of the velocity
                // into y.
                switch (calcControl.Bearing.Units.Metric)
                {
                    case Metric.deg:
                        bear = bear * (Math.PI / 180);
                        break;
                    case Metric.rad:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Incorrect bearing units.");
                }

                // x = v cos theta, y = v sin theta
                double x = v * Math.Cos(bear);
                // Worked example: v 0.1 nm/s at bearing 0 gives x 0.1 and y 0, and the vector sent
                // is (-0.1, 0).
                double y = v * Math.Sin(bear);

                // Update drift correction (Negate the drift correction)
                rtDirector.AFM.SetDriftCorrectionVector(-x, -y);
            }
            // Apply image cross correlation on the last image and refImage
            if (null != refImage && images.Count() > 0)
            {
                // This step always correlates the latest image against the reference, whether or
                // not the velocity step above ran.
                PlotObjectHeightMap lastImage = images.Last();

                // Make plugin images
                PlugInData2D refFlat = PlugInFlatten.Flatten_Line(new PlugInData2D(refImage, false));
                PlugInData2D lastFlat = PlugInFlatten.Flatten_Line(new PlugInData2D(lastImage, false));

                // Cross-correlate them
                PlugInCrossCorrelate plugInCorr = new PlugInCrossCorrelate();
                plugInCorr.Input = new PlugInDataCollection(new PlugInData[] { refFlat, lastFlat });
                plugInCorr.Do();

                double dc_x = plugInCorr.OffsetX;
                double dc_y = plugInCorr.OffsetY;

                // Set the drift position from the correlation offset
                double x = dc_x + lastFlat.DriftCorrectionX;
                double y = dc_y + lastFlat.DriftCorrectionY;
                // The position passed on is the correlation offset plus the drift correction
                // carried by the flattened latest image.
                rtDirector.AFM.SetDriftPosition(x, y);
            }
        }

        /// <summary>
        /// Requires an IArrayControllerHyper that reports Enabled; both checks throw before any
        /// control is touched.
        /// </summary>
        private void StartScan_Hyperspectral()
        {
            if (!(arrayController is IArrayControllerHyper controller))
            {
                throw new Exception("Hyperspectral scan controller not present.");
            }

            if (!controller.Enabled)
            {
                throw new Exception("Hyperspectral scans are not available.");
            }


            try
            {
                InitProgressBar();
                UpdateStatusText("Acquiring");
                // Holds the last posted progress update; it is shared with the progress callback
                // below.
                IAsyncResult asyncProgRes = null;

                DisableControls_Hyperspectral();

                // There is no skip here: cancel is the only handle passed to the controller.
                iac2CancelEvent.Reset();
                iac2ThreadComplete.Reset();

                int nCols = Columns;
                int nRows = Rows;

                // Zero or negative counts throw into the catch below, which restores the controls.
                if (nCols <= 0 || nRows <= 0)
                {
                    throw new Exception("No points.");
                }

                float x0 = m_topLeft.x;
                float y0 = m_bottomRight.y;

                // Same geometry as GetGridPoints: X from the left edge, Y upward from the bottom
                // edge, and zero increments for a single column or row. For example, left 0, right
                // 20 and 5 columns give dx 5.
                float dx = 1 == nCols ? 0 : (m_bottomRight.x - m_topLeft.x) / (nCols - 1);
                float dy = 1 == nRows ? 0 : (m_topLeft.y - m_bottomRight.y) / (nRows - 1);

                // The grid is passed as two sampled ranges in micrometres, along with the pattern,
                // the cancel handle and two callbacks. Cleanup for a started run happens in the
                // completion callback, not here.
                controller.Acquire(
                    new Hyperspectral.SampledRange()
                    {
                        Start = x0,
                        Increment = dx,
                        NumPoints = nCols,
                        Units = "um"
                    },
                    new Hyperspectral.SampledRange()
                    {
                        Start = y0,
                        Increment = dy,
                        NumPoints = nRows,
                        Units = "um"
                    },
                    ConvertPattern(GridPattern),
                    iac2CancelEvent,
                    (index, fraction) =>
                    {
                        // A new UI update is posted only when none is pending, so fast progress
                        // reports do not pile up on the UI thread; reports arriving while one is
                        // pending are dropped. A fraction of 0.456 shows as "46 %".
                        if (null == asyncProgRes || asyncProgRes.IsCompleted)
                        {
                            asyncProgRes = BeginInvoke(new Action(() =>
                            {
                                SetProgressBarValue(index);
                                UpdateStatusText(string.Format("{0:0.} %", Math.Round(fraction * 100)));
                            }));
                        }
                    },
                    (axRes, err) =>
                    {
                        // This may occur on a different thread
                        try
                        {
                            try
                            {
                                if (WithdrawOnComplete)
                                {
                                    rtDirector.AFM.Withdraw(null);
                                }
                            }
                            catch (Exception exWd)
                            {
                                // Cleanup errors are chained onto err: the first one becomes err,
                                // and a later one wraps it together with the earlier error in an
                                // AggregateException.
                                if (null == err)
                                    err = new Exception("AFM withdraw error.", exWd);
                                else
                                    err = new AggregateException(err, new Exception("AFM withdraw error.", exWd));
                            }

                            try
                            {
                                if (StopIROnComplete)
                                {
                                    rtDirector.NanoIR.IRStopLaser(false);
                                }
                            }
                            catch (Exception exIR)
                            {
                                if (null == err)
                                    err = new Exception("Stop IR laser error.", exIR);
                                else
                                    err = new AggregateException(err, new Exception("Stop IR laser error.", exIR));
                            }

                            // Controls are re-enabled before err is thrown, so an error does not
                            // leave the form locked.
                            EnableControls_Hyperspectral();

                            if (null != err)
                            {
                                throw err;
                            }

                            // Reports Canceled when the controller's result is Abort, and Complete
                            // otherwise.
                            UpdateStatusText(ArrayControllerResult.Abort == axRes ? "Canceled" : "Complete");
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Hyperspectral acquisition error");
                            UpdateStatusText("Error");
                        }
                        finally
                        {
                            // Set after reporting, so IsAcquiring_Hyperspectral stays true until
                            // the completion callback has finished.
                            iac2ThreadComplete.Set();
                        }
                    });
            }
            catch (Exception ex)
            {
                // Covers setup failures before Acquire and exceptions thrown by the Acquire call
                // itself. The completion event is set and controls are restored here before the
                // exception is rethrown.
                try
                {
                    iac2ThreadComplete.Set();
                    EnableControls_Hyperspectral();
                    UpdateStatusText("Error");
                }
                catch (Exception exInner)
                {
                    Program.ShowErrorMessage(exInner, "Inner Error");
                }

                throw ex;
            }
        }

        private void CancelScan_Hyperspectral()
        {
            // Sets only the cancel handle given to Acquire; hyperspectral scans have no per-item
            // skip.
            iac2CancelEvent.Set();
        }

        private bool IsAcquiring_Hyperspectral()
        {
            // Same non-blocking test as the IAC2 path, on the shared completion event.
            return !iac2ThreadComplete.WaitOne(0);
        }

        /// <summary>
        /// After marshaling to the UI thread, the IAC2 disable runs directly, and the hyperspectral
        /// checkbox is also locked for the run.
        /// </summary>
        private void DisableControls_Hyperspectral()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(DisableControls_Hyperspectral));
                return;
            }

            DisableControls_IAC2();

            chkHyperspectral.Enabled = false;
        }

        /// <summary>
        /// Mirrors the disable, unlocking the hyperspectral checkbox after the IAC2 controls.
        /// </summary>
        private void EnableControls_Hyperspectral()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(EnableControls_Hyperspectral));
                return;
            }

            EnableControls_IAC2();

            chkHyperspectral.Enabled = true;
        }

        /// <summary>
        /// Forces the four tiled panels to lay out again whenever the client area changes size.
        /// </summary>
        private void UtilityArray_ClientSizeChanged(object sender, EventArgs e)
        {
            // Re-format pattern option group
            tiledLayoutPanelGridResolution.PerformLayout();
            tiledLayoutPanelGridSize.PerformLayout();
            tiledLayoutPanelLine.PerformLayout();
            tiledLayoutPanelOptions.PerformLayout();
        }
    }
}
