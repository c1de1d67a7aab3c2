/*
 * Automatically calibrates the IR steering mirrors at one wavenumber. PerformAutoCalibrate resets
 * the AFM force and scans the beam spot. It then fits the zoom to the spot size and, under the OPD
 * strategy, tunes laser power until the ringdown amplitude lies in a target band. It keeps
 * scanning and averaging spot positions until their spread is small enough. OptimizePower
 * positions the optics, tunes the laser and searches power levels, measuring each trial with
 * AcquireRingdown, which arms the co-averager and waits for one frame from the selected detector.
 * Most waits are tied to cxEvent and many steps test CancelWasPressed, so a cancel ends the work
 * between steps.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using Lorvovia.IRLaserCtrl;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCalibrateIRMirrors : Form
    {
        /// <summary>
        /// Chooses LaserPower so that the measured ringdown amplitude falls within
        /// RingdownAmplitudeThreshold (as a fraction) of the target. It first drives the polarizer,
        /// mirrors, OAP and focus stages to their settings for Wavenumber and tunes the laser. The
        /// current power is tried first and kept if its amplitude is already in the band. Otherwise
        /// it searches the discrete mesh-attenuator powers, or runs a golden-section search with a
        /// stepped search as fallback.
        /// </summary>
        private void OptimizePower()
        {
            this.ConsoleOut(String.Format("Optimizing laser power at {0} cm⁻¹", Wavenumber));

            // The focus location is saved here and put back in the finally block, which covers
            // everything from the power search onward.
            IRLaserCtrl.FocusLocation prevFocus = m_rtManagerNanoIR.IRLaser.LaserCtrl.Focus;
            m_rtManagerNanoIR.IRLaser.LaserCtrl.Focus = m_rbtnTip.Checked ? IRLaserCtrl.FocusLocation.Tip : IRLaserCtrl.FocusLocation.Sample;

            // move to the optical alignment setting for this wavenumber
            m_rtManagerNanoIR.IRSetLaserPower(LaserPower, Wavenumber);
            // In degree units, or when the rotary polarizer is not enabled, the slider value goes
            // through the actuator manager's normal polarizer call. Otherwise it is treated as a
            // raw motor position and sent straight to the motor, after the polarization focus
            // offset is cleared.
            if (m_rbPolarizerUnitsDeg.Checked || !m_rtManagerActuators.IRRotaryPolarizerEnabled)
            {
                m_rtManagerActuators.IRSetRotaryPolarizer(m_tbPolarization.Value, LaserPower, Wavenumber);
            }
            else
            {
                m_rtManagerNanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = 0;
                if (m_rtManagerActuators.IRHasRotaryPolarizer)
                {
                    // The direct move depends on the motor type. The IR6455 axis takes the slider
                    // value as an absolute position with the configured anti-backlash flag. The
                    // EZHR17EN motor takes it after conversion from microsteps to degrees. Any
                    // other type raises an exception.
                    if (m_rtManagerActuators.RotaryPolarizer.Configuration is Actuators.IR6455RotaryPolarizer)
                    {
                        try
                        {
                            var config = (ConfigFile<ConfigFileIR6455>.Config.BeamPathAntiBacklashEnabled);
                            m_rtManagerNanoIR.IR6455.motorMoveAbsolute((m_rtManagerActuators.RotaryPolarizer.Configuration as Actuators.IR6455RotaryPolarizer).AxisId, m_tbPolarization.Value, config);
                        }
                        catch (Exception err)
                        {
                            // A failed IR6455 move is passed to VerifyMotorMove as unsuccessful,
                            // and the exception is written to the error log.
                            Actuators.ManagerRealTimeActuators.VerifyMotorMove(false, "Rotary Polarizer");
                            Program.WriteToErrorLog(err);
                        }
                    }
                    else if (m_rtManagerActuators.RotaryPolarizer.Configuration is Actuators.EZHR17ENMotor.Configuration)
                    {
                        m_rtManagerActuators.RotaryPolarizer.MoveTo(m_rtManagerActuators.ConvertRP_MicrostepsToDeg(m_tbPolarization.Value));
                    }
                    else
                        throw new Exception("Unsupported 'Rotary Polarizer' motor type.");
                }
            }
            // The steering pair that is not being calibrated is parked at its table values for
            // this wavenumber, so only the current pair moves during the search. The MREF set has
            // no handling and throws.
            switch (CurSteeringSet)
            {
                case SteeringSet.M13M14:
                    MoveM20(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM20Value(Wavenumber, false));
                    MoveM30(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM30Value(Wavenumber, false));
                    break;

                case SteeringSet.M20M30:
                    MoveM13(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM13Value(Wavenumber, false));
                    MoveM14(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM14Value(Wavenumber, false));
                    break;

                case SteeringSet.MREF:
                    throw new NotImplementedException();
            }
            // The OAP mirrors move first. Then the current pair goes to the best-known
            // OptimalX/OptimalY and M40 is positioned for the current strategy, all before the
            // laser is tuned.
            MoveOAPX();
            MoveOAPY();

            // move to current steering set's X and Y values
            MoveMirror(SteeringAxis.X, OptimalX);
            MoveMirror(SteeringAxis.Y, OptimalY);
            MoveM40(CurStrategy);

            // A manual-reset event is signalled from the SetWavelength callback, so this thread
            // can wait for tuning while the focus stages move in the meantime.
            EventWaitHandle tuneComplete = new ManualResetEvent(false);

            m_rtManagerNanoIR.IRLaser.SetParameter<DGMode>(Parameter.SelectDGMode, m_rtManagerNanoIR.IR6455Config.DGMode, null);
            // Tuning is asynchronous. The callback sets the event before passing any error it
            // received to VerifyLaser.
            m_rtManagerNanoIR.IRLaser.SetWavelength(Wavenumber, delegate(double wavenumber, Exception ex)
            {
                tuneComplete.Set();
                ManagerRealTimeNanoIR.VerifyLaser(ex, "SetWavelength", m_rtManagerNanoIR.IRLaser.LaserCtrl);
            });

            // move focus knife edge
            m_rtManagerActuators.IRFocusAdjustPosition(m_rtManagerActuators.GetFocusValue(Wavenumber));

            // move OAP focus knife edge
            m_rtManagerActuators.IROAPFocusAdjustPosition(m_rtManagerActuators.GetFocusValue(Wavenumber));

            // wait for wavelength to be set
            WaitHandle.WaitAny(new WaitHandle[] { tuneComplete, cxEvent }, m_rtManagerNanoIR.IRLaser.LaserCtrl.DefaultTimeout);
            // WaitOne(0) only tests the event without blocking. It is false when the wait above
            // ended by timeout or by cancel, and that false result is reported to VerifyLaser as a
            // timeout.
            ManagerRealTimeNanoIR.VerifyLaser(tuneComplete.WaitOne(0), "SetWavelength - timeout", m_rtManagerNanoIR.IRLaser.LaserCtrl);

            // wait for power setting and motor moves to be complete
            m_rtManagerActuators.IRWaitForAllMotors(TimeSpan.FromSeconds(20), cxEvent);

            // find peak
            Func<double, double> getRingdownPeak = delegate(double power)
            {
                LaserPower = power;
                m_rtManagerNanoIR.IRSetLaserPower(LaserPower, Wavenumber);

                // wait for power setting and motor moves to be complete
                m_rtManagerActuators.IRWaitForAllMotors(TimeSpan.FromSeconds(20), cxEvent);

                // wait for settle
                cxEvent.WaitOne(TimeSpan.FromMilliseconds(m_rtManagerNanoIR.IR6455Config.SettleTime));

                double amplitude = 0;

                if (!CancelWasPressed)
                {
                    amplitude = CalculatePeakToPeakAmplitude(this.AcquireRingdown());
                    ConsoleOut(String.Format("Laser Power = {0:0.##} %, ringdown peak-to-peak = {1:0.###} V", LaserPower * 100.0, amplitude));
                }

                return amplitude;
            };
            try
            {
                // The cache maps each power tried to its measured amplitude, so the mesh and
                // golden-section searches skip powers already measured, and the final pick can
                // compare all trials.
                Dictionary<double, double> cache = new Dictionary<double, double>();
                // The target is capped at MaxRingdownAmplitude, and the band is ±threshold around
                // it, also capped. With max 1.0, target 0.8 and threshold 0.1 the band is 0.72 to
                // 0.88. With a target of 1.2 the target becomes 1.0 and the band 0.9 to 1.0.
                double targetAmplitude = Math.Min(MaxRingdownAmplitude, TargetRingdownAmplitude);
                double prevPower = LaserPower;
                double t = RingdownAmplitudeThreshold;
                double maxAmplitude = Math.Min(MaxRingdownAmplitude, targetAmplitude * (1.0 + t));
                double minAmplitude = Math.Min(MaxRingdownAmplitude, targetAmplitude * (1.0 - t));
                cache[prevPower] = getRingdownPeak(prevPower);
                // If the current power's amplitude is already inside the band, nothing else is
                // measured and the current power stands.
                if (cache[prevPower] > maxAmplitude || cache[prevPower] < minAmplitude || cache[prevPower] > MaxRingdownAmplitude)
                {
                    // try linearly-searching other meshattenuator discrete powers to see if one is acceptable
                    if (m_rtManagerActuators.IRMeshAttenuatorEnabled)
                    {
                        List<double> meshPowers = new List<double>(m_rtManagerActuators.GetMeshAttenuatorDiscretePowers());
                        // The first measurement may have been taken between mesh steps. It is
                        // re-filed under the nearest discrete mesh power, so the step searches
                        // start from a real mesh value.
                        double nearestResult = cache[prevPower];
                        cache.Clear();
                        prevPower = m_rtManagerActuators.GetMeshAttenuatorNearestPower(prevPower);
                        cache[prevPower] = nearestResult;
                        meshPowers.Sort(); // ascending

                        // search down
                        int i = Math.Max(0, meshPowers.FindIndex((v) => v == prevPower));
                        // Steps to lower mesh powers while the amplitude is above target. A step
                        // below MinimumLaserPower is undone and ends the search. Example with mesh
                        // 0.1, 0.25, 0.5, 1.0 and minimum 0.2, starting at 1.0 too high: 0.5 and
                        // then 0.25 are measured; if 0.25 is still too high, 0.1 is below the
                        // minimum, so the search returns to 0.25.
                        while (i > 0 && cache[prevPower] > targetAmplitude)
                        {
                            prevPower = meshPowers[--i];
                            if (prevPower >= MinimumLaserPower && prevPower <= MaximumLaserPower)
                            {
                                if (!cache.ContainsKey(prevPower))
                                {
                                    cache[prevPower] = getRingdownPeak(prevPower);
                                }
                            }
                            else if (prevPower < MinimumLaserPower)
                            {
                                prevPower = meshPowers[++i];
                                break;
                            }
                        }

                        // search up
                        while (cache[prevPower] < targetAmplitude && i < meshPowers.Count - 1)
                        {
                            prevPower = meshPowers[++i];
                            if (prevPower >= MinimumLaserPower && prevPower <= MaximumLaserPower)
                            {
                                if (!cache.ContainsKey(prevPower))
                                {
                                    cache[prevPower] = getRingdownPeak(prevPower);
                                }
                            }
                            else if (prevPower > MaximumLaserPower)
                            {
                                prevPower = meshPowers[--i];
                                break;
                            }
                        }

                        // Among cached powers within the limits whose amplitude does not exceed
                        // MaxRingdownAmplitude, the one closest to the target wins. If none
                        // qualifies, prevPower keeps the last searched value.
                        double closestDistance = double.PositiveInfinity;
                        foreach (double pow in cache.Keys)
                        {
                            if (pow <= MaximumLaserPower && pow >= MinimumLaserPower)
                            {
                                double distance = Math.Abs(targetAmplitude - cache[pow]);
                                if (distance < closestDistance && cache[pow] <= MaxRingdownAmplitude)
                                {
                                    closestDistance = distance;
                                    prevPower = pow;
                                }
                            }
                        }
                        // This overwrites the value getRingdownPeak left in LaserPower from the
                        // last trial.
                        LaserPower = prevPower;
                    }
                    else
                    {
                        // perform golden section search in the vicinity of the previous setting
                        // http://en.wikipedia.org/wiki/Golden_section_search
                        ConsoleOut("Performing golden-section search for optimal power...");
                        double epsilon = 40.0 / 1000.0; // fractional tolerance
                        double prevPowerInRange;
                        double searchx1, searchx2, searchx3;
                        // Brackets the search on the side of the previous power that moves the
                        // amplitude toward the target. When below target, the range runs from the
                        // previous power (raised to at least the minimum) up to the maximum. When
                        // above target, it runs from the minimum up to the previous power (lowered
                        // to at most the maximum). searchx3 carries that clamped power as the
                        // middle argument.
                        if (cache[prevPower] < targetAmplitude)
                        {
                            prevPowerInRange = Math.Max(MinimumLaserPower, prevPower);
                            searchx1 = prevPowerInRange;
                            searchx2 = MaximumLaserPower;
                            searchx3 = prevPowerInRange;
                        }
                        else
                        {
                            prevPowerInRange = Math.Min(MaximumLaserPower, prevPower);
                            searchx1 = MinimumLaserPower;
                            searchx2 = prevPowerInRange;
                            searchx3 = prevPowerInRange;
                        }
                        // The objective is the absolute gap between the measured amplitude and the
                        // target, so the search seeks the target amplitude and not the peak: a
                        // target of 0.8 and a reading of 0.65 give 0.15. Each key is written to
                        // LaserPower and read back. If the property returns a different value,
                        // both keys share one measurement.
                        LaserPower = goldenSectionSearch(searchx1, searchx3, searchx2, epsilon, delegate(double key)
                        {
                            if (!cache.ContainsKey(key))
                            {
                                LaserPower = key;
                                double powerSetting = LaserPower;
                                if (!cache.ContainsKey(powerSetting))
                                {
                                    // make sure this value is not already cached (rounding may make this reach the same value as an exisiting target).
                                    cache[powerSetting] = getRingdownPeak(powerSetting);
                                }
                                cache[key] = cache[powerSetting];
                            }
                            return Math.Abs(cache[key] - targetAmplitude);
                        }, cxEvent);

                        // A cancel returns here, and the finally block still stops the laser and
                        // restores the focus.
                        prevPower = LaserPower;
                        if (CancelWasPressed)
                        {
                            ConsoleOut("Power optimize canceled...");
                            return;
                        }
                        // If the golden-section result is still outside the band, a coarse-to-fine
                        // stepped search follows. It halves the power or raises it by 20%, then
                        // steps 10% down or 8% up, then 2% each way, clamping every step to the
                        // power limits. Example: from 0.4 with the amplitude too high it tries
                        // 0.2, 0.1 and so on until the amplitude drops below target or the minimum
                        // is reached, then climbs by ×1.2.
                        if (cache[prevPower] > maxAmplitude || cache[prevPower] < minAmplitude || cache[prevPower] > MaxRingdownAmplitude)
                        {
                            ConsoleOut("   ***  ERROR  ***\nPower search failed... performing simple search...");
                            // try a simple search, to be safe...
                            while (cache[prevPower] > targetAmplitude && prevPower > MinimumLaserPower && !CancelWasPressed)
                            {
                                prevPower = Math.Max(prevPower * 0.5, MinimumLaserPower);
                                cache[prevPower] = getRingdownPeak(prevPower);
                            }
                            while (cache[prevPower] < targetAmplitude && prevPower < MaximumLaserPower && !CancelWasPressed)
                            {
                                prevPower = Math.Min(prevPower * 1.2, MaximumLaserPower);
                                cache[prevPower] = getRingdownPeak(prevPower);
                            }
                            while (cache[prevPower] > targetAmplitude && prevPower > MinimumLaserPower && !CancelWasPressed)
                            {
                                prevPower = Math.Max(prevPower * 0.9, MinimumLaserPower);
                                cache[prevPower] = getRingdownPeak(prevPower);
                            }
                            while (cache[prevPower] < targetAmplitude && prevPower < MaximumLaserPower && !CancelWasPressed)
                            {
                                prevPower = Math.Min(prevPower * 1.08, MaximumLaserPower);
                                cache[prevPower] = getRingdownPeak(prevPower);
                            }
                            while (cache[prevPower] > targetAmplitude && prevPower > MinimumLaserPower && !CancelWasPressed)
                            {
                                prevPower = Math.Max(prevPower * 0.98, MinimumLaserPower);
                                cache[prevPower] = getRingdownPeak(prevPower);
                            }
                            while (cache[prevPower] < targetAmplitude && prevPower < MaximumLaserPower && !CancelWasPressed)
                            {
                                prevPower = Math.Min(prevPower * 1.02, MaximumLaserPower);
                                cache[prevPower] = getRingdownPeak(prevPower);
                            }
                        }
                        // getRingdownPeak left LaserPower at the last power measured, so after a
                        // stepped search this is its final step; otherwise it is the
                        // golden-section result. A miss here is only logged.
                        prevPower = LaserPower;
                        if (cache[prevPower] > maxAmplitude || cache[prevPower] < minAmplitude || cache[prevPower] > MaxRingdownAmplitude)
                        {
                            ConsoleOut("   ***  ERROR  ***\nPower optimize failed completely.");
                        }
                    }
                }
                // The logged amplitude falls back to 0 when the chosen power has no cached
                // amplitude.
                double result = cache.ContainsKey(prevPower) ? cache[prevPower] : 0;
                ConsoleOut(String.Format("Setting laser power = {0:0.##} % (peak-to-peak = {1:0.###} V)", prevPower * 100.0, result));
            }
            catch (Exception e)
            {
                // Failures inside the search are rethrown wrapped, with the original kept as the
                // inner exception.
                throw new Exception("Error optimizing laser power.", e);
            }
            finally
            {
                // Runs on success, failure and cancel. It stops the laser, clears the background
                // flag that AcquireRingdown sets, and restores the focus location.
                m_rtManagerNanoIR.IRStopLaser(false);
                m_rtManagerNanoIR.IRCollectingBackground = false;
                m_rtManagerNanoIR.IRLaser.LaserCtrl.Focus = prevFocus;
            }
        }

        /// <summary>
        /// Tries every zoom slider level through CalculateRangeInUnits and keeps the one whose
        /// range is closest to diameter / DiameterOptimumRatio. Example: a diameter of 12 with a
        /// ratio of 3 gives a target of 4, so among ranges 2, 5 and 10 the level with range 5 wins.
        /// </summary>
        private void OptimizeZoomLevel(double diameter)
        {
            double targetRange = diameter / DiameterOptimumRatio;

            Dictionary<int, double> rangeGuess = new Dictionary<int, double>();
            for (int i = m_tbZoom.Minimum; i <= m_tbZoom.Maximum; i++)
            {
                rangeGuess[i] = CalculateRangeInUnits(i);
            }
            int result = m_tbZoom.Minimum;
            double closestDistance = double.PositiveInfinity;
            foreach (int zoom in rangeGuess.Keys)
            {
                double distance = Math.Abs(rangeGuess[zoom] - targetRange);
                // Strict less-than keeps the first level found when two are equally close.
                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    result = zoom;
                }
            }
            ZoomLevel = result;
            // RangeInUnits is read after ZoomLevel is set, so the log reports the range actually
            // applied.
            ConsoleOut(String.Format("For spot diameter {0:0.##} {1}, choosing zoom range {2:0.##} {1}", diameter, RangeUnitString, RangeInUnits));
        }

        /// <summary>
        /// Runs one scan and locates the spot. If cancel is pressed during the scan, all three
        /// outputs stay 0.
        /// </summary>
        private void ScanAndIdentifyPeak(out double xloc, out double yloc, out double diameter)
        {
            xloc = 0.0;
            yloc = 0.0;
            diameter = 0.0;
            this.ScanAndWait();
            if (!CancelWasPressed)
            {
                // After CalculateOptimalXYLocations updates OptimalX/OptimalY, panning is posted
                // to the form's thread. This thread reads the position and spot diameter
                // meanwhile, and EndInvoke then waits for the pan to finish. The posted action
                // checks cancel again because it runs later.
                CalculateOptimalXYLocations();
                var action = new Action(() =>
                {
                    if (!CancelWasPressed)
                        PanToOptimalXYLocations();
                });
                IAsyncResult asyncResult = this.BeginInvoke(action);
                xloc = OptimalX;
                yloc = OptimalY;
                diameter = GetSpotDiameter();
                this.EndInvoke(asyncResult);
                ConsoleOut(String.Format("Spot located at {0:0.###}, {1:0.###} {2}, φ = {3:0.###} {2}", xloc, yloc, RangeUnitString, diameter));
            }
        }

        /// <summary>
        /// Calibrates the current steering set and returns the offset of the averaged spot from the
        /// table entry, the spread of the repeated positions and the scan count. All outputs start
        /// at zero, so an early cancel returns zeros.
        /// </summary>
        private void PerformAutoCalibrate(out double x_delta, out double y_delta, out double x_stdDev, out double y_stdDev, out int numScans)
        {
            x_delta = 0.0;
            y_delta = 0.0;
            x_stdDev = 0.0;
            y_stdDev = 0.0;
            numScans = 0;
            ResetForce();

            // cancel was pressed
            if (CancelWasPressed)
                return;

            // The table entry is copied before any scan, so every delta is measured against the
            // values in effect when calibration began.
            MirrorCalibrationEntry SteeringSetCurrentValue = new MirrorCalibrationEntry(CurTableEntry);
            int prevZoomLevel = ZoomLevel;
            double prevPower = LaserPower;

            double xloc, yloc, diameter;
            ScanAndIdentifyPeak(out xloc, out yloc, out diameter);
            OptimizeZoomLevel(diameter);

            if (!CancelWasPressed && CurStrategy == Strategy.OPD)
            {
                OptimizePower();    // laser power
                // A rescan follows when the power changed, or when the zoom differs from the
                // starting level, which includes a change made by the first OptimizeZoomLevel.
                if (!CancelWasPressed && (prevPower != LaserPower || prevZoomLevel != ZoomLevel))
                {
                    ScanAndIdentifyPeak(out xloc, out yloc, out diameter);
                    OptimizeZoomLevel(diameter);
                }
            }

            // PeakOutOfRange is polled without blocking. adaptTries-- > 0 allows three
            // re-optimizations (3, 2, 1), each followed by a rescan, after which calibration
            // proceeds regardless. The loops below repeat the same block.
            if (!CancelWasPressed && CurStrategy == Strategy.OPD && PeakOutOfRange.WaitOne(0))
            {
                int adaptTries = 3;
                while (PeakOutOfRange.WaitOne(0) && !CancelWasPressed && adaptTries-- > 0)
                {
                    ConsoleOut("Peak ringdown out of range... re-optimizing power...");
                    prevPower = LaserPower;
                    OptimizePower();    // laser power
                    if (!CancelWasPressed)
                        ScanAndIdentifyPeak(out xloc, out yloc, out diameter);
                }
                if (!CancelWasPressed && PeakOutOfRange.WaitOne(0))
                {
                    ConsoleOut("Power still out of range... continuing anyway.");
                }
            }

            // use std deviation to determine when to stop
            var xloc_history = new List<double>();
            var yloc_history = new List<double>();  // could be an array, but this way it is more descriptive
            var recordXYHistoryData = new Action<double, double>((x, y) =>
            {
                xloc_history.Add(x);
                yloc_history.Add(y);
            });

            // The first scan is history entry one. Its deltas use OptimalX/OptimalY directly, and
            // the deviations stay 0 until a second scan exists.
            recordXYHistoryData(xloc,yloc); //Collect the first values
            numScans = 1;
            x_delta = OptimalX - SteeringSetCurrentValue.X;
            y_delta = OptimalY - SteeringSetCurrentValue.Y;
            ConsoleOut(String.Format("Iteration {0}, dx = {1:0.###} {3}, dy = {2:0.###} {3}", numScans, x_delta, y_delta, RangeUnitString));

            // Scans until MinimumScans positions are collected, replacing OptimalX/OptimalY with
            // the mean of all positions so far. Example: x positions 10.0, 10.2 and 10.4 give
            // OptimalX 10.2, and against a table X of 10.0 an x_delta of 0.2.
            while (numScans < MinimumScans && !CancelWasPressed)
            {
                // scan
                ScanAndIdentifyPeak(out xloc, out yloc, out diameter);

                // adapt?
                if (!CancelWasPressed && CurStrategy == Strategy.OPD && PeakOutOfRange.WaitOne(0))
                {
                    int adaptTries = 3;
                    while (PeakOutOfRange.WaitOne(0) && !CancelWasPressed && adaptTries-- > 0)
                    {
                        ConsoleOut("Peak ringdown out of range... re-optimizing power...");
                        prevPower = LaserPower;
                        OptimizePower();    // laser power
                        if (!CancelWasPressed)
                            ScanAndIdentifyPeak(out xloc, out yloc, out diameter);
                    }
                    if (!CancelWasPressed && PeakOutOfRange.WaitOne(0))
                    {
                        ConsoleOut("Power still out of range... continuing anyway.");
                    }
                }

                recordXYHistoryData(xloc, yloc);    // Collect the next values
                numScans++;
                OptimalX = Mean(xloc_history.ToArray());    // calculate the mean of all accumulated scans
                OptimalY = Mean(yloc_history.ToArray());
                x_delta = OptimalX - SteeringSetCurrentValue.X;
                y_delta = OptimalY - SteeringSetCurrentValue.Y;
                x_stdDev = StandDeviation(xloc_history.ToArray());
                y_stdDev = StandDeviation(yloc_history.ToArray());

                ConsoleOut(String.Format("Iteration {0}, dx = {1:0.###} {3}, dy = {2:0.###} {3}\n\tσx = {4:0.###} {3}, σy = {5:0.###} {3}", numScans, x_delta, y_delta, RangeUnitString, x_stdDev, y_stdDev));
            }
            // Continues up to MaximumScans while either spread exceeds CurSteeringSetMaxSigma,
            // refitting the zoom on each pass. With MinimumScans of 1 or less the deviations are
            // still 0 here, so this loop runs only if that limit is negative.
            while (numScans < MaximumScans && (x_stdDev > CurSteeringSetMaxSigma || y_stdDev > CurSteeringSetMaxSigma) && !CancelWasPressed)
            {
                // Zoom to adapt to the spot size
                ScanAndIdentifyPeak(out xloc, out yloc, out diameter); 
                OptimizeZoomLevel(diameter);

                // adapt?
                if (!CancelWasPressed && CurStrategy == Strategy.OPD && PeakOutOfRange.WaitOne(0))
                {
                    int adaptTries = 3;
                    while (PeakOutOfRange.WaitOne(0) && !CancelWasPressed && adaptTries-- > 0)
                    {
                        ConsoleOut("Peak ringdown out of range... re-optimizing power...");
                        prevPower = LaserPower;
                        OptimizePower();    // laser power
                        if (!CancelWasPressed)
                            ScanAndIdentifyPeak(out xloc, out yloc, out diameter);
                    }
                    if (!CancelWasPressed && PeakOutOfRange.WaitOne(0))
                    {
                        ConsoleOut("Power still out of range... continuing anyway.");
                    }
                }

                recordXYHistoryData(xloc, yloc);    // Collect the next few values
                numScans++;
                OptimalX = Mean(xloc_history.ToArray());    // calculate the mean of all accumulated scans
                OptimalY = Mean(yloc_history.ToArray());
                x_delta = OptimalX - SteeringSetCurrentValue.X;
                y_delta = OptimalY - SteeringSetCurrentValue.Y;
                x_stdDev = StandDeviation(xloc_history.ToArray());
                y_stdDev = StandDeviation(yloc_history.ToArray());

                ConsoleOut(String.Format("Iteration {0}, dx = {1:0.###} {3}, dy = {2:0.###} {3}\n\tσx = {4:0.###} {3}, σy = {5:0.###} {3}", numScans, x_delta, y_delta, RangeUnitString, x_stdDev, y_stdDev));
            }
            ConsoleOut(String.Format("Calibrated {0} at {1} cm⁻¹: {2} scans, offset = {3:0.###}, {4:0.###} {5}, σ = {6:0.###}, {7:0.###} {5}", CurSteeringSet, CurWavenumber, numScans, x_delta, y_delta, RangeUnitString, x_stdDev, y_stdDev));
        }



        /// <returns>ringdown signal</returns>
        private double[] AcquireRingdown()
        {
            // Acquires one co-averaged ringdown and blocks with no timeout until a frame arrives
            // or cxEvent is set. If cancel comes first, the returned array is still empty.
            ManualResetEvent completeEvent = new ManualResetEvent(false);
            double[] ringData = new double[0];

            Action<CoAverageChannel, int, double[], double> onCoaverageData = delegate(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
            {
                // Only the detector chosen in the dialog counts: the tip channel when the tip
                // button is checked, the sample channel when the meter button is checked. Each
                // matching frame replaces ringData and sets the event.
                bool isTipDet = (channel == CoAverageChannel.Tip && m_rbtnTip.Checked) || (channel == CoAverageChannel.Sample && m_rbtnMeter.Checked);
                if (!CancelWasPressed && isTipDet)
                {
                    ringData = data;
                    completeEvent.Set();
                }
            };

            // prepare to acquire the meter reading
            m_rtManagerNanoIR.IR6455.DisarmCoAverager();
            // The co-averager is disarmed and flushed before the handler is attached, and the
            // handler is attached before arming, so the frame from this acquisition cannot be
            // missed.
            m_rtManagerNanoIR.IR6455.FlushCoAverager();
            m_rtManagerNanoIR.IRCollectingBackground = m_rbtnMeter.Checked;
            m_rtManagerNanoIR.IRCoAverageStartACQThread();
            m_rtManagerNanoIR.RxCoAverageData += new RxCoAverageDataHandler(onCoaverageData);

            try
            {
                m_rtManagerNanoIR.IRCollectingBackground = false;
                m_rtManagerNanoIR.HRCoAvgTrigEnabled = false;
                CoAvgTrigger trigger;
                // The Trig2 pulse source maps to the HiRes1 trigger. Every other source, including
                // unlisted ones, uses the external trigger.
                switch (m_rtDirector.NanoIR.IR6455Config.LaserPulseSource)
                {
                    case ConfigFileIR6455.LaserPulse.Trig2:
                        trigger = CoAvgTrigger.HiRes1;
                        break;
                    case ConfigFileIR6455.LaserPulse.External:
                    case ConfigFileIR6455.LaserPulse.Dac5:
                    default:
                        trigger = CoAvgTrigger.External;
                        break;
                }
                // With manual re-arm the co-averager collects only after the explicit arm call
                // below.
                m_rtManagerNanoIR.IRConfigureHSCoAvg(ConfigFile<ConfigFileIR6455>.Config.HSSampleRate, CoaveragesLog2, CoAvgReArm.Manual, trigger, ConfigFile<ConfigFileIR6455>.Config.Delay);
                m_curPt = 0;
                m_rtManagerNanoIR.IRFocusLaser = true;
                m_rtManagerNanoIR.IR6455.setMode(Mode.CoAverage);
                // The laser start waits up to 3 minutes and is cut short by cancel. Arming happens
                // only if the laser reports on and cancel was not pressed.
                m_rtManagerNanoIR.IRStartLaser(TimeSpan.FromMinutes(3), cxEvent);
                if (m_rtManagerNanoIR.IRLaserOn && !CancelWasPressed)
                {
                    if (m_rtManagerNanoIR.IRCollectingBackground && m_rtManagerNanoIR.HRCoAvgTrigEnabled)
                    {
                        m_rtManagerNanoIR.HRCoAvgTrigStart();
                    }
                    else
                    {
                        m_rtManagerNanoIR.IR6455.ArmCoAverager();
                    }
                }
                WaitHandle.WaitAny(new WaitHandle[] { cxEvent, completeEvent });
                return ringData;
            }
            finally
            {
                // Removal matches the earlier subscription because both wrappers hold the same
                // Action instance, and it runs whether the wait ended normally or by exception.
                m_rtManagerNanoIR.RxCoAverageData -= new RxCoAverageDataHandler(onCoaverageData);
            }
        }

        /// <summary>
        /// Skipped when there is no AFM. Otherwise it re-runs the automatic setpoint, waits up to 5
        /// s for the feedback to settle (cut short by cancel), and logs the feedback reading and
        /// setpoint scaled as Scale × value + Offset; scale 2, offset 0.1 and a raw 0.5 log 1.1.
        /// Errors while reading or formatting are swallowed, so this report cannot stop
        /// calibration.
        /// </summary>
        private void ResetForce()
        {
            var director = m_rtDirector;
            if (director != null && director.AFM != null)
            {
                ConsoleOut("Resetting force (z-feedback setpoint)...");
                director.AFM.AutoSetpoint();
                director.AFM.WaitFeedbackStable(TimeSpan.FromSeconds(5), cxEvent);
                try
                {
                    var channel = director.AFM.FeedbackInputChannel;
                    ConsoleOut(String.Format("{0} = {1:0.###} {2}, setpoint = {3:0.###} {2}", channel.Label, (channel.Scale * director.AFM.Controller.SampleChannel(channel.DataSignal) + channel.Offset), channel.Units, (channel.Scale * director.AFM.Setpoint + channel.Offset)));
                }
                catch { }
            }
        }

        private void Calibrate(bool useLegacy)
        {
            // The legacy path queues CalibrateThread on the thread pool. Otherwise Calibrate2 runs
            // with cxEvent for cancellation and a completion callback.
            if (useLegacy)
            {
                Calibrate();
                return;
            }
            // The callback re-enables the controls and stops the laser unless KeepIRLaserOn is
            // set. It pans to the result only when neither cancel nor error occurred. A received
            // error is rethrown into the catch so ShowErrorMessage shows it, along with any
            // failure from these cleanup steps.
            Calibrate2(cxEvent, delegate(Exception err)
            {
                try
                {
                    EnableACQControls();

                    if (!KeepIRLaserOn)
                        m_rtDirector.NanoIR.IRStopLaser(false);

                    if (!cxEvent.WaitOne(0) && err == null)
                    {
                        CalculateOptimalXYLocations();
                        PanToOptimalXYLocations();
                    }

                    if (err != null)
                        throw err;
                }
                catch (Exception e)
                {
                    Program.ShowErrorMessage(e);
                }
            });
        }

        private void Calibrate()
        {
            // scanCompleteEvent is cleared before CalibrateThread is queued, so a signal left from
            // an earlier run is gone. This method returns at once.
            scanCompleteEvent.Reset();
            ThreadPool.QueueUserWorkItem(new WaitCallback(CalibrateThread));
        }
    }
}
