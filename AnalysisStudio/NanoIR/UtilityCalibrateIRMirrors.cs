/*
 * Builds the mirror calibration table automatically on a thread-pool worker. It calls
 * PerformAutoCalibrate for every active table wavenumber under the TIP and METER strategies and
 * saves corrected X/Y values. PerformAutoTableBuild_NIR2 repeats METER and TIP passes with damped
 * corrections until each point's offsets fall below set limits, while
 * PerformAutoTableBuildByTarget calibrates only the chosen strategies once per point. Both disable
 * acquisition controls first, stop on CancelWasPressed, keep results in local per-strategy
 * dictionaries, print a final table from a finally block and re-enable controls on the UI thread.
 * ScanAndWait starts a scan and blocks until it completes or cxEvent is signaled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio.NanoIR
{

    public partial class UtilityCalibrateIRMirrors : Form
    {
        /// <summary>
        /// Iterative TIP/METER build that requires M20/M30 mirrors. It runs one TIP pass first,
        /// then repeated METER-then-TIP rounds, and retires a wavenumber only once its latest TIP
        /// offsets are below M20M30MaxDelta and its latest METER offsets below M13M14MaxDelta. The
        /// method returns at once; the work runs on a pool thread.
        /// </summary>
        private void PerformAutoTableBuild_NIR2()
        {
            // Clearing cxEvent first keeps a signal left from an earlier run from releasing a wait
            // on it, such as the one in ScanAndWait, as soon as this run starts.
            this.cxEvent.Reset();

            // Controls are disabled on the calling thread before the work is queued. Only the
            // worker's outer finally turns them back on, so every exit path, including the early
            // throws, re-enables them.
            DisableACQControls();
            System.Threading.ThreadPool.QueueUserWorkItem(dummyState =>
            {
                // This outer try covers the precondition checks. Those throw before the inner try,
                // so they skip the final results table, and their message reaches the user through
                // Program.ShowErrorMessage.
                try
                {
                    // Set only by the inner catch, which runs before the inner finally, so the
                    // finally can tell a failure apart from a normal or cancelled end.
                    bool errored = false;
                    double[] wavenumbers = GetWavenumbers(GetActiveTableEntries().ToArray());

                    // A null or empty list is rejected here, so the progress divisor below (3 ×
                    // count) is never zero.
                    if (wavenumbers == null || wavenumbers.Length == 0)
                    {
                        throw new Exception("There are no wavenumbers to calibrate.");
                    }
                    if (!HasM20M30)
                    {
                        throw new Exception("Auto-calibration requires M20/M30 fast-steering mirrors.");
                    }

                    Dictionary<double, double> wavenumberPowers = new Dictionary<double, double>();
                    foreach (var wn in wavenumbers)
                    {
                        // Starting TIP power per wavenumber: the live LaserPower when the form is
                        // already in TIP, otherwise the TIP power held in settingsCache. Each TIP
                        // pass restores this value, because METER passes force LaserPower to 1.0.
                        wavenumberPowers[wn] = (this.CurStrategy == Strategy.TIP) ? this.LaserPower : this.settingsCache[Strategy.TIP].power;
                    }

                    var wavenumberZoomLevels = new Dictionary<Strategy, Dictionary<double, int>>();
                    wavenumberZoomLevels[Strategy.TIP] = new Dictionary<double, int>();
                    wavenumberZoomLevels[Strategy.METER] = new Dictionary<double, int>();
                    foreach (var wn in wavenumbers)
                    {
                        // Zoom levels are seeded per strategy from settingsCache and then updated
                        // with whatever ZoomLevel each calibration leaves. Every pass therefore
                        // starts from the zoom that the previous pass of the same strategy ended
                        // at.
                        wavenumberZoomLevels[Strategy.TIP][wn] = this.settingsCache[Strategy.TIP].zoomLevel;
                        wavenumberZoomLevels[Strategy.METER][wn] = this.settingsCache[Strategy.METER].zoomLevel;
                    }

                    // Latest results per strategy and wavenumber. m2mLSlopes and m2mPSlopes hold
                    // the X and Y offsets from PerformAutoCalibrate; the StdDev maps hold its
                    // slopeXd and slopeYd. Each pass overwrites them, so the convergence test sees
                    // the most recent round. They start empty, so a point never calibrated under a
                    // strategy has no key there.
                    var m2mLSlopes = new Dictionary<Strategy, Dictionary<double, double>>();
                    var m2mPSlopes = new Dictionary<Strategy, Dictionary<double, double>>();
                    m2mLSlopes[Strategy.TIP] = new Dictionary<double, double>();
                    m2mLSlopes[Strategy.METER] = new Dictionary<double, double>();
                    m2mPSlopes[Strategy.TIP] = new Dictionary<double, double>();
                    m2mPSlopes[Strategy.METER] = new Dictionary<double, double>();
                    var m2mLSlopeStdDevs = new Dictionary<Strategy, Dictionary<double, double>>();
                    var m2mPSlopeStdDevs = new Dictionary<Strategy, Dictionary<double, double>>();
                    m2mLSlopeStdDevs[Strategy.TIP] = new Dictionary<double, double>();
                    m2mLSlopeStdDevs[Strategy.METER] = new Dictionary<double, double>();
                    m2mPSlopeStdDevs[Strategy.TIP] = new Dictionary<double, double>();
                    m2mPSlopeStdDevs[Strategy.METER] = new Dictionary<double, double>();

                    // Unlike the offset maps, scan counts are pre-filled with 0 for both
                    // strategies. This means += never meets a missing key and the final table can
                    // always print them. Counts accumulate across all rounds.
                    var numScans = new Dictionary<Strategy, Dictionary<double, double>>();
                    numScans[Strategy.TIP] = new Dictionary<double, double>();
                    numScans[Strategy.METER] = new Dictionary<double, double>();
                    foreach (var wn in wavenumbers)
                    {
                        numScans[Strategy.TIP][wn] = 0;
                        numScans[Strategy.METER][wn] = 0;
                    }

                    // Progress is weighted as 3 units per wavenumber: 1 when the initial TIP pass
                    // finishes a point and 2 when the point converges. Example: 4 wavenumbers give
                    // 12 units; after the first TIP pass progress is 4/12 ≈ 0.33, and after all
                    // converge it is 12/12 = 1.0. TIP passes inside the main loop add nothing.
                    double num_Step1 = 3.0 * wavenumbers.Length;
                    int notifyCount = 0;

                    Action notifyM13M14Completed = () =>
                    {
                        notifyCount += 2;
                    };
                    Action notifyM20M30Completed = () =>
                    {
                        notifyCount++;
                    };
                    Func<double> percentCalibrated = () =>
                    {
                        return notifyCount / (double)(num_Step1);
                    };

                    try
                    {
                        // Working copy of the points still to converge; wavenumbers itself stays
                        // whole for the final results table.
                        List<double> pointsToCalibrate = new List<double>(wavenumbers);

                        this.ConsoleOut($"Starting auto-table build, {pointsToCalibrate.Count} points.");

                        // START STEP # 1
                        if (PromptRequired)
                        {
                            this.PromptUser(
                                "We are about to perform calibration to the 'Tip' position for M20/M30" +
                                Environment.NewLine +
                                "Click 'OK' when ready."
                                , "Replace Fixed Mirror");
                        }

                        // Checked after the prompt so a cancel made while it was shown stops
                        // before the strategy is switched. A return inside the inner try still
                        // runs its finally, which prints the results gathered so far.
                        if (this.CancelWasPressed)
                        {
                            return;
                        }
                        // TIP passes use CoaveragesLog2 8 and METER passes use 7. CurStrategy is
                        // set first because the result maps and zoom table below are indexed by
                        // it.
                        this.CurStrategy = Strategy.TIP;
                        this.CoaveragesLog2 = 8;

                        foreach (var wn in pointsToCalibrate)
                        {
                            if (this.CancelWasPressed)
                            {
                                return;
                            }

                            this.ConsoleOut($"Calibrating {this.CurSteeringSet} at {wn} cm⁻¹...");
                            this.UpdateProgressBar(percentCalibrated(), $"Calibrating {this.CurSteeringSet} at {wn} cm⁻¹ ({pointsToCalibrate.Count} point{(1 == pointsToCalibrate.Count ? "" : "s")} remaining)");


                            this.CurWavenumber = wn;

                            // Built from CurTableEntry before PerformAutoCalibrate runs, so the
                            // correction below is added to the X and Y as they stood before this
                            // calibration.
                            MirrorCalibrationEntry originalbeforeTable = new MirrorCalibrationEntry(this.CurTableEntry);

                            // Restores this point's remembered TIP power and this strategy's zoom
                            // for the point before calibrating.
                            this.LaserPower = wavenumberPowers[wn];
                            this.ZoomLevel = wavenumberZoomLevels[this.CurStrategy][wn];

                            double offsetX, offsetY, slopeXd, slopeYd;
                            int noOfscans;
                            // Outputs the X/Y offsets, their spreads and the scan count. These
                            // results are kept only if no cancel was seen once the call returns.
                            PerformAutoCalibrate(out offsetX, out offsetY, out slopeXd, out slopeYd, out noOfscans); //M20, M30

                            if (!this.CancelWasPressed)
                            {
                                // Only this first TIP pass counts toward progress per point; TIP
                                // passes in the main loop do not notify.
                                notifyM20M30Completed();
                                m2mLSlopes[this.CurStrategy][wn] = offsetX;
                                m2mPSlopes[this.CurStrategy][wn] = offsetY;
                                m2mLSlopeStdDevs[this.CurStrategy][wn] = slopeXd;
                                m2mPSlopeStdDevs[this.CurStrategy][wn] = slopeYd;
                                numScans[this.CurStrategy][wn] += noOfscans;

                                // LaserPower and ZoomLevel are read back after the call, so any
                                // change made during calibration carries into the next TIP pass
                                // for this point.
                                wavenumberPowers[wn] = this.LaserPower;
                                wavenumberZoomLevels[this.CurStrategy][wn] = this.ZoomLevel;

                                // TIP moves only when an offset exceeds M20M30MaxDelta, and then
                                // by DeltaDampingFactor times the offset. Example: X = 10, offsetX
                                // = 2, damping 0.5 and limit 1 give OptimalX = 11. With both
                                // offsets within the limit, OptimalX/OptimalY are not assigned
                                // here before the table value is saved.
                                if (
                                    Math.Abs(offsetX) > this.M20M30MaxDelta
                                    ||
                                    Math.Abs(offsetY) > this.M20M30MaxDelta
                                )
                                {
                                    this.OptimalX = originalbeforeTable.X + this.DeltaDampingFactor * offsetX;
                                    this.OptimalY = originalbeforeTable.Y + this.DeltaDampingFactor * offsetY;
                                }

                                //save result here.
                                UpdateSelectedTableValue();
                            }
                        }

                        // START MAIN LOOP
                        while (!this.CancelWasPressed && pointsToCalibrate.Count > 0)
                        {
                            if (this.CancelWasPressed)
                            {
                                return;
                            }

                            // Each round runs METER over all remaining points, then TIP over them,
                            // then tests convergence. There is no iteration limit: the loop ends
                            // only when every point converges, on cancel, or when a step throws.
                            this.ConsoleOut($"Starting main loop, {pointsToCalibrate.Count} points remaining.");

                            if (PromptRequired)
                            {
                                this.PromptUser(
                                    "We are about to perform calibration to the 'Meter' position for M13/M14" +
                                    Environment.NewLine +
                                    "Click 'OK' when ready."
                                    , "Remove Fixed Mirror");
                            }

                            if (this.CancelWasPressed)
                            {
                                return;
                            }
                            // METER passes force LaserPower to 1.0 and leave wavenumberPowers
                            // untouched, which is why TIP powers are kept per point and restored
                            // later.
                            this.CurStrategy = Strategy.METER;
                            this.CoaveragesLog2 = 7;
                            this.LaserPower = 1.0;

                            foreach (var wn in pointsToCalibrate)
                            {
                                if (this.CancelWasPressed)
                                {
                                    return;
                                }

                                this.ConsoleOut($"Calibrating {this.CurSteeringSet} at {wn} cm⁻¹...");
                                this.UpdateProgressBar(percentCalibrated(), $"Calibrating {this.CurSteeringSet} at {wn} cm⁻¹ ({pointsToCalibrate.Count} point{(1 == pointsToCalibrate.Count ? "" : "s")} remaining)");

                                this.CurWavenumber = wn;

                                MirrorCalibrationEntry originalbeforeTable = new MirrorCalibrationEntry(this.CurTableEntry);

                                // Only zoom is set per point here; power stays at the 1.0 set for
                                // the whole METER pass.
                                this.ZoomLevel = wavenumberZoomLevels[this.CurStrategy][wn];

                                double offsetX, offsetY;
                                double slopeXd, slopeYd;
                                int noOfscans;
                                PerformAutoCalibrate(out offsetX, out offsetY, out slopeXd, out slopeYd, out noOfscans);

                                if (!this.CancelWasPressed)
                                {
                                    m2mLSlopes[this.CurStrategy][wn] = offsetX;
                                    m2mPSlopes[this.CurStrategy][wn] = offsetY;
                                    m2mLSlopeStdDevs[this.CurStrategy][wn] = slopeXd;
                                    m2mPSlopeStdDevs[this.CurStrategy][wn] = slopeYd;
                                    numScans[this.CurStrategy][wn] += noOfscans;
                                    wavenumberZoomLevels[this.CurStrategy][wn] = this.ZoomLevel;


                                    // Unlike TIP, METER always applies the damped correction
                                    // regardless of size. Example: X = 5, offsetX = −0.4 and
                                    // damping 0.5 give OptimalX = 4.8.
                                    this.OptimalX = originalbeforeTable.X + this.DeltaDampingFactor * offsetX;
                                    this.OptimalY = originalbeforeTable.Y + this.DeltaDampingFactor * offsetY;
                                    UpdateSelectedTableValue();
                                }
                            }

                            // Checked again before prompting to switch back, so a cancel during
                            // the METER pass doesn't prompt the user.
                            if (this.CancelWasPressed)
                            {
                                return;
                            }

                            //go back to M20 M30
                            if (PromptRequired)
                            {
                                this.PromptUser(
                                    "We are about to perform calibration to the 'Tip' position for M20/M30" +
                                    Environment.NewLine +
                                    "Click 'OK' when ready."
                                    , "Replace Fixed Mirror");
                            }

                            if (this.CancelWasPressed)
                            {
                                return;
                            }
                            // Second TIP pass of the round. It works like the first but does not
                            // notify progress, and it lets the convergence test below see TIP
                            // offsets measured after this round's METER pass.
                            this.CurStrategy = Strategy.TIP;
                            this.CoaveragesLog2 = 8;

                            foreach (var wn in pointsToCalibrate)
                            {
                                if (this.CancelWasPressed)
                                {
                                    return;
                                }

                                this.ConsoleOut($"Calibrating {this.CurSteeringSet} at {wn} cm⁻¹...");
                                this.UpdateProgressBar(percentCalibrated(), $"Calibrating {this.CurSteeringSet} at {wn} cm⁻¹ ({pointsToCalibrate.Count} point{(1 == pointsToCalibrate.Count ? "" : "s")} remaining)");


                                this.CurWavenumber = wn;

                                MirrorCalibrationEntry originalbeforeTable = new MirrorCalibrationEntry(this.CurTableEntry);

                                this.LaserPower = wavenumberPowers[wn];
                                this.ZoomLevel = wavenumberZoomLevels[this.CurStrategy][wn];

                                double offsetX, offsetY, slopeXd, slopeYd;
                                int noOfscans;
                                PerformAutoCalibrate(out offsetX, out offsetY, out slopeXd, out slopeYd, out noOfscans); //M20, M30

                                if (!this.CancelWasPressed)
                                {
                                    m2mLSlopes[this.CurStrategy][wn] = offsetX;
                                    m2mPSlopes[this.CurStrategy][wn] = offsetY;
                                    m2mLSlopeStdDevs[this.CurStrategy][wn] = slopeXd;
                                    m2mPSlopeStdDevs[this.CurStrategy][wn] = slopeYd;
                                    numScans[this.CurStrategy][wn] += noOfscans;

                                    wavenumberPowers[wn] = this.LaserPower;
                                    wavenumberZoomLevels[this.CurStrategy][wn] = this.ZoomLevel;

                                    if (
                                        Math.Abs(offsetX) > this.M20M30MaxDelta
                                        ||
                                        Math.Abs(offsetY) > this.M20M30MaxDelta
                                    )
                                    {
                                        this.OptimalX = originalbeforeTable.X + this.DeltaDampingFactor * offsetX;
                                        this.OptimalY = originalbeforeTable.Y + this.DeltaDampingFactor * offsetY;
                                    }

                                    //save result here.
                                    UpdateSelectedTableValue();
                                }
                            }

                            // A point is retired only when all four latest offsets are strictly
                            // below their limits: the TIP offsets against M20M30MaxDelta and the
                            // METER offsets against M13M14MaxDelta. Example: with both limits at
                            // 0.1, TIP offsets 0.05/0.02 and METER offsets 0.08/0.12 keep the
                            // point for another round.
                            List<double> completedWNs = new List<double>();
                            foreach (var wn in pointsToCalibrate)
                            {
                                if
                                (
                                    Math.Abs(m2mLSlopes[Strategy.TIP][wn]) < this.M20M30MaxDelta
                                    && Math.Abs(m2mPSlopes[Strategy.TIP][wn]) < this.M20M30MaxDelta
                                    && Math.Abs(m2mLSlopes[Strategy.METER][wn]) < this.M13M14MaxDelta
                                    && Math.Abs(m2mPSlopes[Strategy.METER][wn]) < this.M13M14MaxDelta
                                )
                                {
                                    completedWNs.Add(wn);
                                    // Adds the remaining 2 progress units for this point.
                                    notifyM13M14Completed();
                                    // The report sits in its own try, so a formatting failure only
                                    // logs a notice and never stops the point from being retired.
                                    try
                                    {
                                        this.ConsoleOut($"{wn} cm⁻¹ completed:\r\n  M13, M14: {numScans[Strategy.METER][wn]} scans, offset = {m2mLSlopes[Strategy.METER][wn]:0.###}, {m2mPSlopes[Strategy.METER][wn]:0.###} pts, σ = {m2mLSlopeStdDevs[Strategy.METER][wn]:0.###}, {m2mPSlopeStdDevs[Strategy.METER][wn]:0.###} pts" +
                                            Environment.NewLine +
                                            $"  M20, M30: {numScans[Strategy.TIP][wn]} scans, offset = {m2mLSlopes[Strategy.TIP][wn]:0.###}, {m2mPSlopes[Strategy.TIP][wn]:0.###} V, σ = {m2mLSlopeStdDevs[Strategy.TIP][wn]:0.###}, {m2mPSlopeStdDevs[Strategy.TIP][wn]:0.###} V");
                                    }
                                    catch
                                    {
                                        this.ConsoleOut($"formatting error... could not report statistics");
                                    }
                                }
                            }
                            // Removal happens after the scan because removing from a List while a
                            // foreach enumerates it throws InvalidOperationException.
                            foreach (var wn in completedWNs)
                            {
                                pointsToCalibrate.Remove(wn);
                            }
                        }
                        // Reached when all points converge, or when the while condition is the
                        // first to see a cancel. Example: 5 points with 3 retired reports
                        // "Calibrated 3 points". In the cancel case the finally then clears the
                        // bar anyway.
                        this.UpdateProgressBar(1, $"Calibrated {(wavenumbers.Length - pointsToCalibrate.Count)} point{(1 == (wavenumbers.Length - pointsToCalibrate.Count) ? "" : "s")}");

                    }
                    catch
                    {
                        // Flags the failure and rethrows, so the finally still prints results and
                        // the outer catch shows the error.
                        errored = true;
                        throw;
                    }
                    finally
                    {
                        // Runs on every exit from the inner try: a normal end, a cancel return or
                        // an exception.
                        ConsoleOut($"\r\n========== Final Results ==========");
                        try
                        {
                            ConsoleOut($"wavenumber, M13M14 scans, dx, dy, σx, σy, M20M30 scans, dx, dy, σx, σy");
                            ConsoleOut($"----------------------------------------------------------------------");
                            foreach (var wn in wavenumbers)
                            {
                                // Offsets for a strategy exist only once a point was calibrated
                                // under it. A missing key throws KeyNotFoundException here, which
                                // prints "<no data>" for just that row while the other rows still
                                // print.
                                try
                                {
                                    ConsoleOut($"{wn} cm⁻¹, {numScans[Strategy.METER][wn]}, {m2mLSlopes[Strategy.METER][wn]:0.###}, {m2mPSlopes[Strategy.METER][wn]:0.###}, {m2mLSlopeStdDevs[Strategy.METER][wn]:0.###}, {m2mPSlopeStdDevs[Strategy.METER][wn]:0.###} pts, {numScans[Strategy.TIP][wn]}, {m2mLSlopes[Strategy.TIP][wn]:0.###}, {m2mPSlopes[Strategy.TIP][wn]:0.###}, {m2mLSlopeStdDevs[Strategy.TIP][wn]:0.###}, {m2mPSlopeStdDevs[Strategy.TIP][wn]:0.###} V");
                                }
                                catch
                                {
                                    ConsoleOut($"{wn} cm⁻¹    <no data>");
                                }
                            }
                            ConsoleOut($"----------------------------------------------------------------------");
                            ConsoleOut($"=============== End ===============");
                        }
                        catch
                        {
                            ConsoleOut($"formatting error... could not report statistics");
                        }
                        // The success box appears only for an uncancelled, error-free run;
                        // otherwise the progress bar is cleared.
                        if (!this.CancelWasPressed && !errored)
                        {
                            Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                                this,
                                "The auto-table-build has successfully completed.",
                                "Completed", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Asterisk,
                                System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            this.UpdateProgressBar(0, "");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches the precondition exceptions and anything rethrown from the inner
                    // catch.
                    Program.ShowErrorMessage(ex, "Auto Scan Error");
                }
                finally
                {
                    // Invoke runs EnableACQControls on the form's UI thread and blocks this worker
                    // until it returns.
                    this.Invoke(new Action(() => this.EnableACQControls()));
                }
            });

        }

        /// <summary>
        /// Single-pass build for the strategies listed in targets, with no M20/M30 requirement and
        /// no convergence test. Each point is calibrated once per selected strategy, and its full
        /// undamped offset is applied. The method returns at once; the work runs on a pool thread.
        /// </summary>
        private void PerformAutoTableBuildByTarget(List<Strategy> targets)
        {
            // Same reset and control disabling as PerformAutoTableBuild_NIR2, with controls
            // re-enabled only by the worker's outer finally.
            this.cxEvent.Reset();

            DisableACQControls();
            System.Threading.ThreadPool.QueueUserWorkItem(dummyState =>
            {
                try
                {
                    bool errored = false;
                    // Only membership of TIP and METER matters; any other value in targets is
                    // ignored, and duplicates have no effect.
                    bool calibrateM20M30 = targets.Contains(Strategy.TIP);
                    bool calibrateM13M14 = targets.Contains(Strategy.METER);
                    double[] wavenumbers = GetWavenumbers(GetActiveTableEntries().ToArray());

                    if (wavenumbers == null || wavenumbers.Length == 0)
                    {
                        throw new Exception("There are no wavenumbers to calibrate.");
                    }

                    Dictionary<double, double> wavenumberPowers = new Dictionary<double, double>();
                    foreach (var wn in wavenumbers)
                    {
                        // Same seeding of per-point TIP power and per-strategy zoom as the
                        // iterative build; METER passes again force LaserPower to 1.0.
                        wavenumberPowers[wn] = (this.CurStrategy == Strategy.TIP) ? this.LaserPower : this.settingsCache[Strategy.TIP].power;
                    }

                    var wavenumberZoomLevels = new Dictionary<Strategy, Dictionary<double, int>>();
                    wavenumberZoomLevels[Strategy.TIP] = new Dictionary<double, int>();
                    wavenumberZoomLevels[Strategy.METER] = new Dictionary<double, int>();
                    foreach (var wn in wavenumbers)
                    {
                        wavenumberZoomLevels[Strategy.TIP][wn] = this.settingsCache[Strategy.TIP].zoomLevel;
                        wavenumberZoomLevels[Strategy.METER][wn] = this.settingsCache[Strategy.METER].zoomLevel;
                    }

                    var m2mLSlopes = new Dictionary<Strategy, Dictionary<double, double>>();
                    var m2mPSlopes = new Dictionary<Strategy, Dictionary<double, double>>();
                    m2mLSlopes[Strategy.TIP] = new Dictionary<double, double>();
                    m2mLSlopes[Strategy.METER] = new Dictionary<double, double>();
                    m2mPSlopes[Strategy.TIP] = new Dictionary<double, double>();
                    m2mPSlopes[Strategy.METER] = new Dictionary<double, double>();
                    var m2mLSlopeStdDevs = new Dictionary<Strategy, Dictionary<double, double>>();
                    var m2mPSlopeStdDevs = new Dictionary<Strategy, Dictionary<double, double>>();
                    m2mLSlopeStdDevs[Strategy.TIP] = new Dictionary<double, double>();
                    m2mLSlopeStdDevs[Strategy.METER] = new Dictionary<double, double>();
                    m2mPSlopeStdDevs[Strategy.TIP] = new Dictionary<double, double>();
                    m2mPSlopeStdDevs[Strategy.METER] = new Dictionary<double, double>();

                    var numScans = new Dictionary<Strategy, Dictionary<double, double>>();
                    numScans[Strategy.TIP] = new Dictionary<double, double>();
                    numScans[Strategy.METER] = new Dictionary<double, double>();
                    foreach (var wn in wavenumbers)
                    {
                        numScans[Strategy.TIP][wn] = 0;
                        numScans[Strategy.METER][wn] = 0;
                    }

                    // One progress unit per point per selected strategy. Example: 4 wavenumbers
                    // with both targets give 8 units, so progress reads 4/8 = 0.5 after the METER
                    // pass. With no target selected, both lists are emptied, the loop never runs
                    // and percentCalibrated is never evaluated with the zero divisor.
                    int totalPointsToCalibrate = (wavenumbers.Length * ((calibrateM20M30 ? 1 : 0) + (calibrateM13M14 ? 1 : 0)));
                    int notifyCount = 0;

                    Action notifyMirrorCalibrationCompleted = () =>
                    {
                        notifyCount++;
                    };
                    Func<double> percentCalibrated = () =>
                    {
                        return notifyCount / (double)totalPointsToCalibrate;
                    };

                    try
                    {
                        // Each strategy keeps its own list, and an unselected strategy's list is
                        // emptied so its pass iterates nothing. currentCalibrating collects the
                        // points finished in the current pass for removal afterwards.
                        List<double> toCalibrateTip = new List<double>(wavenumbers);
                        List<double> toCalibrateMeter = new List<double>(wavenumbers);
                        List<double> currentCalibrating = new List<double>();

                        if (!calibrateM20M30)
                        {
                            toCalibrateTip.Clear();
                        }
                        if (!calibrateM13M14)
                        {
                            toCalibrateMeter.Clear();
                        }

                        this.ConsoleOut($"Starting auto-table build, {toCalibrateTip.Count + toCalibrateMeter.Count} points.");

                        // START MAIN LOOP
                        while (!this.CancelWasPressed && (toCalibrateTip.Count > 0 || toCalibrateMeter.Count > 0))
                        {
                            // METER runs before TIP in each round. Every point that finishes is
                            // removed, and a point is skipped only when a cancel is seen, which
                            // ends the run. In practice, one METER pass and one TIP pass complete
                            // the build.
                            if (this.CancelWasPressed)
                            {
                                return;
                            }

                            this.ConsoleOut($"Starting main loop, {toCalibrateTip.Count + toCalibrateMeter.Count - currentCalibrating.Count} points remaining.");

                            this.CurStrategy = Strategy.METER;
                            this.CoaveragesLog2 = 7;
                            this.LaserPower = 1.0;
                            // Cleared per pass because it holds only the points to remove from
                            // that pass's own list.
                            currentCalibrating.Clear();

                            foreach (var wn in toCalibrateMeter)
                            {
                                if (this.CancelWasPressed)
                                {
                                    return;
                                }

                                this.ConsoleOut($"Calibrating {this.CurStrategy} at {wn} cm⁻¹...");
                                this.UpdateProgressBar(percentCalibrated(), $"Calibrating {this.CurStrategy} at {wn} cm⁻¹ ({toCalibrateMeter.Count - currentCalibrating.Count} point{(1 == (toCalibrateMeter.Count - currentCalibrating.Count) ? "" : "s")} remaining)");

                                this.CurWavenumber = wn;

                                MirrorCalibrationEntry originalbeforeTable = new MirrorCalibrationEntry(this.CurTableEntry);

                                // METER passes do not set LaserPower per point; it stays at the
                                // 1.0 set above.
                                this.ZoomLevel = wavenumberZoomLevels[this.CurStrategy][wn];

                                double offsetX, offsetY;
                                double slopeXd, slopeYd;
                                int noOfscans;
                                PerformAutoCalibrate(out offsetX, out offsetY, out slopeXd, out slopeYd, out noOfscans);

                                if (!this.CancelWasPressed)
                                {
                                    m2mLSlopes[this.CurStrategy][wn] = offsetX;
                                    m2mPSlopes[this.CurStrategy][wn] = offsetY;
                                    m2mLSlopeStdDevs[this.CurStrategy][wn] = slopeXd;
                                    m2mPSlopeStdDevs[this.CurStrategy][wn] = slopeYd;
                                    numScans[this.CurStrategy][wn] += noOfscans;
                                    wavenumberZoomLevels[this.CurStrategy][wn] = this.ZoomLevel;

                                    // Full offset with no damping and no threshold. Example: X =
                                    // 10 and offsetX = 2 give OptimalX = 12.
                                    this.OptimalX = originalbeforeTable.X + offsetX;
                                    this.OptimalY = originalbeforeTable.Y + offsetY;
                                    UpdateSelectedTableValue();

                                    // Recorded for removal after the foreach, because removing
                                    // from toCalibrateMeter during its enumeration would throw
                                    // InvalidOperationException.
                                    currentCalibrating.Add(wn);
                                    notifyMirrorCalibrationCompleted();
                                    // The report is guarded, so a formatting failure logs the
                                    // exception message without stopping the pass.
                                    try
                                    {
                                        this.ConsoleOut($"{wn} cm⁻¹ completed:\r\n  {this.CurSteeringSet} {this.CurStrategy}: {numScans[this.CurStrategy][wn]} scans, offset = {m2mLSlopes[this.CurStrategy][wn]:0.###}, {m2mPSlopes[this.CurStrategy][wn]:0.###} {RangeUnitString}, σ = {m2mLSlopeStdDevs[this.CurStrategy][wn]:0.###}, {m2mPSlopeStdDevs[this.CurStrategy][wn]:0.###} {RangeUnitString}");
                                    }
                                    catch (Exception ex)
                                    {
                                        this.ConsoleOut($"formatting error... could not report statistics:\n{ex.Message}");
                                    }
                                }
                            }
                            foreach (var wn in currentCalibrating)
                            {
                                toCalibrateMeter.Remove(wn);
                            }

                            if (this.CancelWasPressed)
                            {
                                return;
                            }
                            this.CurStrategy = Strategy.TIP;
                            this.CoaveragesLog2 = 8;
                            currentCalibrating.Clear();

                            foreach (var wn in toCalibrateTip)
                            {
                                if (this.CancelWasPressed)
                                {
                                    return;
                                }

                                this.ConsoleOut($"Calibrating {this.CurStrategy} at {wn} cm⁻¹...");
                                this.UpdateProgressBar(percentCalibrated(), $"Calibrating {this.CurStrategy} at {wn} cm⁻¹ ({toCalibrateTip.Count + toCalibrateMeter.Count - currentCalibrating.Count} point{(1 == ((toCalibrateTip.Count + toCalibrateMeter.Count) - currentCalibrating.Count) ? "" : "s")} remaining)");


                                this.CurWavenumber = wn;

                                MirrorCalibrationEntry originalbeforeTable = new MirrorCalibrationEntry(this.CurTableEntry);

                                // Restores this point's remembered TIP power, since the METER pass
                                // just before set LaserPower to 1.0.
                                this.LaserPower = wavenumberPowers[wn];
                                this.ZoomLevel = wavenumberZoomLevels[this.CurStrategy][wn];

                                double offsetX, offsetY, slopeXd, slopeYd;
                                int noOfscans;
                                PerformAutoCalibrate(out offsetX, out offsetY, out slopeXd, out slopeYd, out noOfscans);

                                if (!this.CancelWasPressed)
                                {
                                    m2mLSlopes[this.CurStrategy][wn] = offsetX;
                                    m2mPSlopes[this.CurStrategy][wn] = offsetY;
                                    m2mLSlopeStdDevs[this.CurStrategy][wn] = slopeXd;
                                    m2mPSlopeStdDevs[this.CurStrategy][wn] = slopeYd;
                                    numScans[this.CurStrategy][wn] += noOfscans;

                                    // Keeps the power and zoom the call ended with for this point.
                                    wavenumberPowers[wn] = this.LaserPower;
                                    wavenumberZoomLevels[this.CurStrategy][wn] = this.ZoomLevel;

                                    // TIP corrections here are applied in full and
                                    // unconditionally, unlike the thresholded, damped TIP step of
                                    // the iterative build.
                                    this.OptimalX = originalbeforeTable.X + offsetX;
                                    this.OptimalY = originalbeforeTable.Y + offsetY;
                                    UpdateSelectedTableValue();

                                    currentCalibrating.Add(wn);
                                    notifyMirrorCalibrationCompleted();
                                    try
                                    {
                                        this.ConsoleOut($"{wn} cm⁻¹ completed:\r\n  {this.CurSteeringSet} {this.CurStrategy}: {numScans[this.CurStrategy][wn]} scans, offset = {m2mLSlopes[this.CurStrategy][wn]:0.###}, {m2mPSlopes[this.CurStrategy][wn]:0.###} {RangeUnitString}, σ = {m2mLSlopeStdDevs[this.CurStrategy][wn]:0.###}, {m2mPSlopeStdDevs[this.CurStrategy][wn]:0.###} {RangeUnitString}");
                                    }
                                    catch (Exception ex)
                                    {
                                        this.ConsoleOut($"formatting error... could not report statistics:\n{ex.Message}");
                                    }
                                }
                            }
                            // Same deferred removal as for METER, for the same enumeration reason.
                            foreach (var wn in currentCalibrating)
                            {
                                toCalibrateTip.Remove(wn);
                            }
                        }
                        // Counts retired points as total units minus the points still listed.
                        // Example: 4 wavenumbers, METER only, all done gives 4 − 0 − 0 = 4.
                        this.UpdateProgressBar(1, $"Calibrated {(totalPointsToCalibrate - toCalibrateTip.Count - toCalibrateMeter.Count)} point{(1 == (totalPointsToCalibrate - toCalibrateTip.Count - toCalibrateMeter.Count) ? "" : "s")}");
                    }
                    catch
                    {
                        errored = true;
                        throw;
                    }
                    finally
                    {
                        ConsoleOut($"\r\n========== Final Results ==========");
                        try
                        {
                            ConsoleOut($"wavenumber, M13M14 Tip scans, dx, dy, σx, σy, M13M14 Meter scans, dx, dy, σx, σy");
                            ConsoleOut($"----------------------------------------------------------------------");
                            foreach (var wn in wavenumbers)
                            {
                                try
                                {
                                    // Every offset and spread is checked with ContainsKey and
                                    // printed as " - " when absent, since an unselected strategy
                                    // never fills its maps. Scan counts were pre-filled with 0 and
                                    // need no check.
                                    ConsoleOut($"{wn} cm⁻¹, {numScans[Strategy.TIP][wn]}, {(m2mLSlopes[Strategy.TIP].ContainsKey(wn) ? $"{m2mLSlopes[Strategy.TIP][wn]:0.###}" : " - ")}, {(m2mPSlopes[Strategy.TIP].ContainsKey(wn) ? $"{m2mPSlopes[Strategy.TIP][wn]:0.###}" : " - ")}, {(m2mLSlopeStdDevs[Strategy.TIP].ContainsKey(wn) ? $"{m2mLSlopeStdDevs[Strategy.TIP][wn]:0.###}" : " - ")}, {(m2mPSlopeStdDevs[Strategy.TIP].ContainsKey(wn) ? $"{m2mPSlopeStdDevs[Strategy.TIP][wn]:0.###}" : " - ")} {RangeUnitString}, {numScans[Strategy.METER][wn]}, {(m2mLSlopes[Strategy.METER].ContainsKey(wn) ? $"{m2mLSlopes[Strategy.METER][wn]:0.###}" : " - ")}, {(m2mPSlopes[Strategy.METER].ContainsKey(wn) ? $"{m2mPSlopes[Strategy.METER][wn]:0.###}" : " - ")}, {(m2mLSlopeStdDevs[Strategy.METER].ContainsKey(wn) ? $"{m2mLSlopeStdDevs[Strategy.METER][wn]:0.###}" : " - ")}, {(m2mPSlopeStdDevs[Strategy.METER].ContainsKey(wn) ? $"{m2mPSlopeStdDevs[Strategy.METER][wn]:0.###}" : " - ")} {RangeUnitString}");
                                }
                                catch
                                {
                                    ConsoleOut($"{wn} cm⁻¹    <no data>");
                                }
                            }
                            ConsoleOut($"----------------------------------------------------------------------");
                            ConsoleOut($"=============== End ===============");
                        }
                        catch (Exception ex)
                        {
                            ConsoleOut($"formatting error... could not report statistics:\n{ex.Message}");
                        }
                        // As in the iterative build, the success box appears only for an
                        // uncancelled, error-free run; otherwise the bar is cleared.
                        if (!this.CancelWasPressed && !errored)
                        {
                            Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                                this,
                                "The auto-table-build has successfully completed.",
                                "Completed", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Asterisk,
                                System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            this.UpdateProgressBar(0, "");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Auto Scan Error");
                }
                finally
                {
                    this.Invoke(new Action(() => this.EnableACQControls()));
                }
            });

        }

        /// <summary>
        /// Starts a scan with singleScan cleared and blocks the calling thread, with no timeout,
        /// until scanCompleteEvent or cxEvent is signaled, whichever comes first. The index WaitAny
        /// returns is dropped, so callers can't tell which event ended the wait.
        /// </summary>
        private void ScanAndWait()
        {
            singleScan = false;
            Calibrate();
            WaitHandle.WaitAny(new WaitHandle[] { this.cxEvent, this.scanCompleteEvent });
        }
    }
}
