/*
 * Drives a two-axis motorised stage over one shared serial connection, using comma-joined text
 * commands for moves, queries, trigger setup and point-by-point array stepping. Each move first
 * checks that both axes are enabled, sends "I" to halt any motion in progress, converts
 * micrometres to microsteps per axis, and maps the system X/Y values onto whichever hardware axis
 * each config names. A background thread, started in the constructor and stopped by Dispose, runs
 * the raster scan: it sleeps on two ManualResetEvents and, while the scan event stays set, runs
 * one line per loop: a fast move to the overscan start, a triggered trace, and an optional
 * triggered retrace. Scan geometry, rates and the current line index are shared with that thread
 * through fields that Update, SetRate and the Up/Down/Frame methods change, stopping and
 * restarting the scan around the change where they need to.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Collections.Generic;

namespace Lorvovia.Stage
{
    /// <summary>
    /// Implements the XY stage, array controller and scan controller interfaces on one object, so
    /// all three send through the same serial link and axis objects and can interleave moves on the
    /// hardware.
    /// </summary>
    public class StageXYPrior : IDisposable, IXYStage, IArrayController, IScanController
    {
        /// <summary>
        /// Serial link that every command and query in this class is sent through, by way of the
        /// static helpers on StageAxisPrior.
        /// </summary>
        StageComSerial serCom = null;
        StageAxisPrior axisX = null;
        StageAxisPrior axisY = null;

        /// <summary>
        /// Results of an "as" cast in the constructor, so they are null when an axis's AxisInfo is
        /// another type; Initialize checks for that, but the other members read Config without a
        /// null check.
        /// </summary>
        MOTORINFO_PRIOR infoX = null;
        MOTORINFO_PRIOR infoY = null;

        /// <summary>
        /// Array settings stored by Setup and read by MoveTo(int) and CurPointNum; Clear puts them
        /// back to defaults, with acx_trigger at 0 and no ranges.
        /// </summary>
        ArrayPattern acx_pattern;
        SampledRange acx_xRange = null;
        SampledRange acx_yRange = null;
        double acx_velocity;
        /// <summary>
        /// Holds the 1-based TTL trigger number (the caller's 0-based argument plus one), which is
        /// the form sent with the TTL commands.
        /// </summary>
        int acx_trigger;
        TTLEdge acx_trigEdge;
        int acx_firstIndex;

        /// <summary>
        /// Starts the scan thread straight away; it stays blocked on its events until
        /// IScanController.Start sets the scan event, so no hardware traffic comes from it at
        /// construction.
        /// </summary>
        public StageXYPrior(StageComSerial comObj, StageAxisPrior axisX, StageAxisPrior axisY)
        {
            this.serCom = comObj;

            this.axisX = axisX;
            this.axisY = axisY;

            this.infoX = axisX.AxisInfo as MOTORINFO_PRIOR;
            this.infoY = axisY.AxisInfo as MOTORINFO_PRIOR;

            this.StartScanThread();

            // initialized
            this.Status = "Idle";
            return;
        }
        
        /// <summary>
        /// Reads the status from the X axis, or from the Y axis when X is null, and writes it to
        /// every axis that exists, so both axis objects show the same text.
        /// </summary>
        public string Status
        {
            get
            {
                return (axisX ?? axisY).Status;
            }
            private set
            {   
                if (axisX != null) axisX.Status = value;
                if (axisY != null) axisY.Status = value;
                return;
            }
        }

        /// <summary>
        /// Only stops the background scan thread; the serial link and axis objects are not disposed
        /// here.
        /// </summary>
        public void Dispose()
        {
            this.HaltScanThread();
            return;
        }

        #region IXYStage

        /// <summary>
        /// Sends the "$","S" query and treats any non-zero integer reply as motion; errors are
        /// wrapped so the caller sees which operation failed.
        /// </summary>
        bool IXYStage.IsMoving
        {
            get
            {
                try
                {
                    return (CommandQuery<int>("$", "S") != 0);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error sending 'IsMoving' command.", ex);
                }
            }
        }

        /// <summary>
        /// Homing sequence: drive both axes toward the low end, zero the controller counters,
        /// re-seed them with each axis's minimum in microsteps, then move to the saved or home
        /// position. Cancellation is checked after each wait, and any exception sets Status to its
        /// message before it is wrapped and rethrown.
        /// </summary>
        void IXYStage.Initialize()
        {
            try
            {
                if ((infoX == null) || (infoY == null) || (infoX.Config == null) || (infoY.Config == null))
                    throw new Exception("Missing X/Y stage configuration information.");

                // If not enabled, just ignore the initialize command...
                if (!infoX.Config.Enabled || !infoY.Config.Enabled)
                {
                    this.Status = "Disabled";
                    return;
                }

                this.Status = "Initializing";

                // set speed to maximum value
                axisX.SetVelocity(infoX.SpeedMax);
                axisY.SetVelocity(infoY.SpeedMax);

                // move slightly in the "negative" direction
                {
                    // The relative distance is the full width of each axis's range, negated; from
                    // anywhere inside the range the target is at or past the minimum. Example:
                    // RangeMin 0 and RangeMax 25000 give -25000 um.
                    var tX = -Math.Abs(axisX.RangeMax - axisX.RangeMin);
                    var tY = -Math.Abs(axisY.RangeMax - axisY.RangeMin);
                    ((IXYStage)this).MoveRelative(tX, tY);
                    this.WaitStopped();
                    if (this.InitCanceled)
                    {
                        this.Status = "Initialize canceled";
                        ((IXYStage)this).Stop();
                        return;
                    }
                }

                // One-second pause after the axes stop, before the position is read and zeroed.
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1.0));

                // set the current position to be saved to re-seed the encoder count after 
                // moving to the negative direction, motion encoder points are lost with a zero
                // command, so we want to bring them back after zero is moved to the edge of the
                // range...
                double? posZ = null;
                // A failed Z query is ignored; posZ then stays null and Z is written back as 0.0
                // by the "P" command below.
                try { posZ = CommandQuery<double>("PZ"); }
                catch { }

                // zero the position of the axis
                SendCommand("Z");

                // reset the axis position (for encoders)
                {
                    // Each axis's minimum is converted to microsteps and written as the current
                    // position, so after the zero the counters read as if the stage sits at the
                    // low end of its range.
                    double tX = axisX.ConvertUmToUstep(axisX.RangeMin);
                    double tY = axisY.ConvertUmToUstep(axisY.RangeMin);
                    // GetHardwareX/Y choose the value for the hardware X and Y slots from the
                    // configured axis names; the third value puts back the Z position read before
                    // the zero.
                    SendCommand("P", this.GetHardwareX(tX, tY), this.GetHardwareY(tX, tY), posZ ?? 0.0);
                }

                // move to either the saved position or the home position
                if ((axisX.OverrideHomePosition || axisY.OverrideHomePosition) &&
                    (!double.IsNaN(axisX.SavedPosition) && !double.IsNaN(axisY.SavedPosition)))
                {
                    // The saved position is used only when at least one axis overrides home and
                    // neither saved coordinate is NaN; otherwise both axes go to the configured
                    // home values.
                    this.Status = "Move to saved position";
                    ((IXYStage)this).MoveAbsolute(axisX.SavedPosition, axisY.SavedPosition);
                }
                else
                {
                    this.Status = "Move to home position";
                    ((IXYStage)this).MoveAbsolute(infoX.Home, infoY.Home);
                }

                // wait for motion to complete...
                this.WaitStopped();
                if (this.InitCanceled)
                {
                    this.Status = "Initialize canceled";
                    ((IXYStage)this).Stop();
                    return;
                }

                // return to idle
                this.Status = "Initialized and ready";
                return;
            }
            catch (Exception ex)
            {
                // Leaves the failure text visible through Status for callers that only poll it.
                this.Status = ex.Message;
                throw new Exception("Error sending 'Initialize' command.", ex);
            }
        }

        /// <summary>
        /// Does nothing unless both axes are enabled; "I" does not wait for the stage to come to
        /// rest, so call WaitStopped or poll IsMoving if that is needed.
        /// </summary>
        void IXYStage.Stop()
        {
            try
            {
                // If not enabled, just ignore the stop command...
                if (!infoX.Config.Enabled || !infoY.Config.Enabled)
                    return;

                // stops the motion without waiting for completion
                SendCommand("I");
            }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'Stop' command.", ex);
            }
        }

        /// <summary>
        /// Halts current motion, then sends the two rates with "VS" in hardware axis order; the
        /// rates go out as given, without the microstep conversion the position moves apply.
        /// </summary>
        void IXYStage.MoveVelocity(double x_umPerSec, double y_umPerSec)
        {
            try
            {
                // If not enabled, just ignore the move command...
                if (!infoX.Config.Enabled || !infoY.Config.Enabled)
                    return;

                SendCommand("I");
                SendCommand("VS", GetHardwareX(x_umPerSec, y_umPerSec), GetHardwareY(x_umPerSec, y_umPerSec));
            }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'MoveVelocity' command.", ex);
            }
        }

        /// <summary>
        /// Distances are converted per axis to microsteps and rounded before sending, e.g. 10.4 um
        /// at 10 microsteps per um becomes 104.
        /// </summary>
        void IXYStage.MoveRelative(double x_um, double y_um)
        {
            try
            {
                // If not enabled, just ignore the move command...
                if (!infoX.Config.Enabled || !infoY.Config.Enabled)
                    return;
                
                var x_ustep = Math.Round(axisX.ConvertUmToUstep(x_um));
                var y_ustep = Math.Round(axisY.ConvertUmToUstep(y_um));
                // Halting first means a new relative move replaces any motion in progress rather
                // than queuing behind it.
                SendCommand("I");
                SendCommand("GR", GetHardwareX(x_ustep, y_ustep), GetHardwareY(x_ustep, y_ustep));
            }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'MoveRelative' command.", ex);
            }
        }

        /// <summary>
        /// Same conversion and halt-then-move order as MoveRelative, but with "G", so the target is
        /// measured from the zero that Initialize set up.
        /// </summary>
        void IXYStage.MoveAbsolute(double x_um, double y_um)
        {
            try
            {
                // If not enabled, just ignore the move command...
                if (!infoX.Config.Enabled || !infoY.Config.Enabled)
                    return;

                var x_ustep = Math.Round(axisX.ConvertUmToUstep(x_um));
                var y_ustep = Math.Round(axisY.ConvertUmToUstep(y_um));
                SendCommand("I");
                SendCommand("G", GetHardwareX(x_ustep, y_ustep), GetHardwareY(x_ustep, y_ustep));
            }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'MoveAbsolute' command.", ex);
            }
        }

        #endregion

        #region IArrayController

        /// <summary>
        /// Checks the trigger number and edge, moves to the start of both ranges and waits there,
        /// then deletes and rebuilds the TTL trigger and loads the step counts and increments for
        /// the pattern. Only Raster and Serpentine get through the pattern switch; Disc throws. On
        /// any failure Clear is run before the original exception is rethrown.
        /// </summary>
        void IArrayController.Setup(
            ArrayPattern pattern, SampledRange xRange, SampledRange yRange, double moveVelocity, int trigger,
            TTLEdge trigEdge, int firstIndex)
        {
            try
            {
                acx_pattern = pattern;
                // The stored ranges are the Clone results, so this object keeps its own range
                // references apart from the caller's.
                acx_xRange = (xRange.Clone() as SampledRange);
                acx_yRange = (yRange.Clone() as SampledRange);
                acx_velocity = moveVelocity;
                // The caller passes a 0-based trigger, so valid inputs are 0 to 3; for example 2
                // is stored and sent as trigger 3.
                acx_trigger = trigger + 1;
                acx_trigEdge = trigEdge;
                acx_firstIndex = firstIndex;

                // check input criteria
                switch (acx_trigger)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(
                            "trigger", "The TTL trigger must be one of [1, 2, 3, 4].");
                }

                switch (acx_trigEdge)
                {
                    case TTLEdge.Rising:
                    case TTLEdge.Falling:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(
                            "trigEdge", "The TTL trigger only supports 'Rising' or 'Falling'.");
                }

                // move to the start of the range
                var x = acx_xRange.Start;
                var y = acx_yRange.Start;

                ((IArrayController)this).MoveTo(x, y);
                // Blocks until the stage stops at the first point or an axis reports cancellation;
                // there is no timeout.
                this.WaitStopped();

                // reset the trigger used to start the array
                this.SendCommand("TTLDEL", acx_trigger);

                // configure the trigger output
                this.SendCommand("TTLTP", acx_trigger, (acx_trigEdge == TTLEdge.Rising) ? 1 : 0);

                // configure motion pattern and pixel dwell time
                switch (acx_pattern)
                {
                    case ArrayPattern.Raster:
                        // The Raster and Serpentine branches differ only in the code sent with
                        // "TTLACT"; the same trigger number is used for both.
                        this.SendCommand("TTLACT", acx_trigger, 91, 0, 0, 0);
                        break;
                    case ArrayPattern.Serpentine:
                        this.SendCommand("TTLACT", acx_trigger, 90, 0, 0, 0);
                        break;
                    default:
                        throw new Exception(string.Format("The array pattern '{0}' is not supported by the X/Y stage.", pattern));
                }

                // clear sub-scan buffer
                this.SendCommand("E");

                // setup sub scan buffer
                this.SendCommand("N", acx_xRange.NumPoints - 1, acx_yRange.NumPoints - 1);

                // setup normal series
                this.SendCommand("X", acx_xRange.Increment, acx_yRange.Increment);
            }
            catch (Exception ex)
            {
                // Clear's own errors are swallowed so that the original setup exception is the one
                // that reaches the caller.
                try { ((IArrayController)this).Clear(); }
                catch { }
                throw ex;
            }
        }

        /// <summary>
        /// Turns triggering on with 1 and off with 0; this only takes effect after Setup has
        /// configured a trigger.
        /// </summary>
        void IArrayController.Arm(bool bArm)
        {
            this.SendCommand("TTLTRG", (bArm ? 1 : 0));
        }

        /// <summary>
        /// Disarms, halts and deletes the trigger. The finally block resets every array field even
        /// when one of those commands throws, so a later MoveTo(int) without a new Setup fails on
        /// the null range.
        /// </summary>
        void IArrayController.Clear()
        {
            try
            {
                ((IArrayController)this).Arm(false);
                ((IArrayController)this).Stop();
                this.SendCommand("TTLDEL", acx_trigger);
            }
            finally
            {
                // Default values after a clear: Raster pattern, no ranges, velocity 1, trigger 0,
                // rising edge, first index 0.
                acx_pattern = ArrayPattern.Raster;
                acx_xRange = null;
                acx_yRange = null;
                acx_velocity = 1;
                acx_trigger = 0;
                acx_trigEdge = TTLEdge.Rising;
                acx_firstIndex = 0;
            }
        }

        void IArrayController.MoveTo(double x_um, double y_um)
        {
            ((IXYStage)this).MoveAbsolute(x_um, y_um);
        }

        /// <summary>
        /// Splits a linear point index into column and row using the X point count, then sends the
        /// pair with the command for the stored pattern. Needs Setup to have run first so that
        /// acx_xRange is set.
        /// </summary>
        void IArrayController.MoveTo(int index)
        {
            // Example: with 4 X points, index 9 gives iX = 9 % 4 = 1 and iY = 9 / 4 = 2.
            var iX = index % acx_xRange.NumPoints;
            var iY = index / acx_xRange.NumPoints;

            switch (acx_pattern)
            {
                case ArrayPattern.Raster:
                    this.SendCommand("S", iX, iY);
                    return;
                case ArrayPattern.Serpentine:
                    this.SendCommand("Y", iX, iY);
                    return;
                default:
                    throw new Exception(string.Format("The array pattern '{0}' is not supported by the X/Y stage.", acx_pattern));
            }
        }

        void IArrayController.Stop()
        {
            ((IXYStage)this).Stop();
        }

        bool IArrayController.IsMoving
        {
            get { return ((IXYStage)this).IsMoving; }
        }

        /// <summary>
        /// Asks the controller for its current point with the query that matches the stored
        /// pattern; this getter is the only array member that has a Disc branch.
        /// </summary>
        int IArrayController.CurPointNum
        {
            get 
            {
                switch (acx_pattern)
                {
                    case ArrayPattern.Raster:
                        return this.CommandQuery<int>("S", "?");
                    case ArrayPattern.Serpentine:
                        return this.CommandQuery<int>("Y", "?");
                    case ArrayPattern.Disc:
                        return this.CommandQuery<int>("T", "?");
                    default:
                        throw new Exception(string.Format("The array pattern '{0}' is not supported by the X/Y stage.", acx_pattern));
                }
            }
        }

        /// <summary>
        /// Lists Disc as supported, although Setup and MoveTo(int) throw for it.
        /// </summary>
        IEnumerable<ArrayPattern> IArrayController.SupportedPatterns
        {
            get
            {
                yield return ArrayPattern.Raster;
                yield return ArrayPattern.Serpentine;
                yield return ArrayPattern.Disc;
            }
        }

        #endregion

        #region Local definitions and functions

        /// <summary>
        /// Sends a relative move in raw counts, without the enabled check, without the "I" halt and
        /// without the um conversion used by MoveRelative.
        /// </summary>
        private void MoveRelativeEncoderCounts(int x_enc, int y_enc)
        {
            try
            {
                SendCommand("GR", GetHardwareX(x_enc, y_enc), GetHardwareY(x_enc, y_enc));
            }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'MoveRelativeEncoderCounts' command.", ex);
            }
        }

        /// <summary>
        /// Joins the parts with commas into one command line, e.g. ("G", 100, 200) becomes
        /// "G,100,200", and returns the reply read from the shared serial link.
        /// </summary>
        private string SendAndReceive(params object[] parms)
        {
            return StageAxisPrior.SendAndReceive(serCom, string.Join(",", parms));
        }

        /// <summary>
        /// Hands the reply to StageAxisPrior.TryError, which decides what a failed reply does; the
        /// reply itself is discarded.
        /// </summary>
        private void SendCommand(params object[] parms)
        {
            StageAxisPrior.TryError(this.SendAndReceive(parms));
            return;
        }

        /// <summary>
        /// Sends the comma-joined query and lets StageAxisPrior parse the reply as T.
        /// </summary>
        private T CommandQuery<T>(params object[] parms)
        {
            return StageAxisPrior.CommandQuery<T>(serCom, string.Join(",", parms));
        }

        private bool IsMoving
        {
            get
            {
                return (this.CommandQuery<int>("$", "S") != 0);
            }
        }

        /// <summary>
        /// Polls every 100 ms until the stage reports no motion or either axis is cancelled; a
        /// stuck motion flag keeps the caller blocked.
        /// </summary>
        private void WaitStopped()
        {
            while (this.IsMoving && !this.InitCanceled)
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(100.0));
            }
            return;
        }

        /// <summary>
        /// True when either axis reports it was cancelled; both Initialize and WaitStopped check
        /// this.
        /// </summary>
        private bool InitCanceled
        {
            get
            {
                return axisX.WasCanceled || axisY.WasCanceled;
            }
        }

        /// <summary>
        /// Returns whichever system value belongs to the axis whose config names "X", compared
        /// without regard to case. Example: if the X axis object is configured as "Y" and the Y
        /// axis object as "X", this returns sysY. Throws when neither axis is named "X".
        /// </summary>
        private double GetHardwareX(double sysX, double sysY)
        {
            if (string.Equals("X", infoX.Config.Axis, StringComparison.InvariantCultureIgnoreCase))
                return sysX;
            if (string.Equals("X", infoY.Config.Axis, StringComparison.InvariantCultureIgnoreCase))
                return sysY;
            throw new Exception("No 'X' axis is defined.");

        }

        /// <summary>
        /// Mirror of GetHardwareX for the hardware "Y" slot; with normal naming it returns sysY,
        /// with swapped naming sysX.
        /// </summary>
        private double GetHardwareY(double sysX, double sysY)
        {
            if (string.Equals("Y", infoX.Config.Axis, StringComparison.InvariantCultureIgnoreCase))
                return sysX;
            if (string.Equals("Y", infoY.Config.Axis, StringComparison.InvariantCultureIgnoreCase))
                return sysY;
            throw new Exception("No 'Y' axis is defined.");
        }
                
        #endregion

        #region IScanController

        /// <summary>
        /// Extra X travel added past each end of a line so the stage can reach line speed before
        /// the first trigger and slow down after the last. It uses the faster of the trace and
        /// retrace speeds (retrace only when enabled) and the ramp distance v squared over 2a.
        /// </summary>
        private float OverscanDistance
        {   // overscan distance in X in um...
            get
            {
                float tWidth =  Math.Abs(scanCtrl_Range.Width);   //X in um
                float tMaxVel = 2 * tWidth * this.scanCtrl_Timing.RateTraceHz;
                if (this.scanCtrl_Timing.HasRetrace)
                    tMaxVel = Math.Max(tMaxVel, 2 * tWidth * this.scanCtrl_Timing.RateRetraceHz);
                var accel = Math.Abs(axisX.Acceleration);
                // Example: width 100 um at 10 Hz gives 2000 um/s; with acceleration 100000 the
                // result is ceiling(0.5 * 2000 * 2000 / 100000) = 20.
                return Convert.ToSingle(Math.Ceiling(0.5 * tMaxVel * tMaxVel / accel));
            }
        }
        /// <summary>
        /// Line speed is twice the scan width times the trace rate, e.g. 100 um at 10 Hz gives 2000
        /// um/s.
        /// </summary>
        private float ScanTraceVelocity
        {
            get
            {
                float tWidth =  Math.Abs(scanCtrl_Range.Width);   //X in um
                float tRateH =  this.scanCtrl_Timing.RateTraceHz;
                return Convert.ToSingle(2.0 * tWidth * tRateH);
            }

        }
        private float ScanRetraceVelocity
        {
            get
            {
                float tWidth = Math.Abs(scanCtrl_Range.Width);   //X in um
                float tRateH = this.scanCtrl_Timing.RateRetraceHz;
                return Convert.ToSingle(2.0 * tWidth * tRateH);
            }
        }
        /// <summary>
        /// Takes the larger of the trace and retrace rates whether or not retrace is enabled; used
        /// for the repositioning moves between lines and as the default speed in Move.
        /// </summary>
        private float ScanMaxVelocity
        {
            get
            {
                float tWidth = Math.Abs(scanCtrl_Range.Width);   //X in um
                float tRateH = Math.Max(this.scanCtrl_Timing.RateTraceHz, this.scanCtrl_Timing.RateRetraceHz);
                return Convert.ToSingle(2.0 * tWidth * tRateH);
            }
        }

        /// <summary>
        /// A trace starts at the high X edge plus the overscan and ends at the low X edge minus it.
        /// Example: X from 0 to 100 with 20 um of overscan gives start 120 and end -20.
        /// </summary>
        private Line GetLineMotionXLimits()
        {
            StageRange tRange = this.scanCtrl_Range;
            return new Line()
            { //overscan to both ends of X
                start = Math.Max(tRange.xMin, tRange.xMax) + this.OverscanDistance,
                end = Math.Min(tRange.xMin, tRange.xMax) - this.OverscanDistance
            };
        }

        private float GetYByLine(int lineIndex)
        {
            StageRange tRange = this.scanCtrl_Range;
            int resY = this.scanCtrl_resY;
            //unit: um
            float tMaxY = Math.Max(tRange.yMin, tRange.yMax);
            float tMinY = Math.Min(tRange.yMin, tRange.yMax);

            //convert lineIndex to 0-(resY-1) if it's a retrace
            lineIndex = lineIndex % (2 * (resY - 1));
            float tFragY = Math.Abs((tMaxY - tMinY) / (resY - 1));

            if (lineIndex < resY)
            {
                var tTraceLine = lineIndex;
                return tMaxY - tTraceLine * tFragY;
            }
            else
            {
                // Line resY maps to one row above the bottom, so the bottom row is visited only
                // once per cycle.
                var tRetraceLine = lineIndex - resY + 1;
                return tMinY + tRetraceLine * tFragY;
            }

        }

        /// <summary>
        /// Inverse of GetYByLine: clamps y into the range, rounds it to the nearest row counting
        /// down from the top, then returns the mirrored retrace index when the current line is
        /// already in the upward half.
        /// </summary>
        private Int32 GetLineByY(double y)
        {
            StageRange tRange = this.scanCtrl_Range;
            int resY = this.scanCtrl_resY;
            //unit: um
            float tMaxY = Math.Max(tRange.yMin, tRange.yMax);
            float tMinY = Math.Min(tRange.yMin, tRange.yMax);
            float tRangeY = tMaxY-tMinY;

            int tLine = 0;
            if(y >= tMaxY)      //out of upper limit
            {
                tLine = 0;
            }
            else if(y <= tMinY) //out of lower limit
            {
                tLine = resY - 1;
            }
            else                //convert y to lineIndex and round off
            {
                // Example: Y from 0 to 100 with resY 5 and y = 60 gives (100 - 60) / 100 * 4 =
                // 1.6, which rounds to row 2; Math.Round rounds exact halves to the even value.
                tLine = Convert.ToInt32(Math.Round(Math.Min(1.0,Math.Max(0.0,(tMaxY-y)/tRangeY))*(resY-1)));
            }

            //If it's retrace..
            if (scanCtrl_curLine >= (scanCtrl_resY-1))
            {
                // Mirroring keeps the same Y but continues upward, e.g. row 2 becomes 2 * 4 - 2 =
                // 6, which GetYByLine also places at 50.
                return 2 * (scanCtrl_resY - 1) - tLine;
            }
            else  return tLine;  
        }

        /// <summary>
        /// Sets both axes to the same speed; scan moves are along X, but the repositioning moves
        /// also change Y.
        /// </summary>
        private void SetVelocity(double v)
        {
            axisX.SetVelocity(v);
            axisY.SetVelocity(v);
        }

        /// <summary>
        /// Sets up resX evenly spaced trigger points along the trace, which runs from high X to low
        /// X. The controller's trigger resolution converts micrometres to trigger units, so the
        /// step is negative. Example: X from 0 to 100, resolution 10 and resX 11 give a start of
        /// 1000 and a step of round(-1000 / 10) = -100.
        /// </summary>
        private void SetTraceTrigger()
        {
            const int index = 1;

            StageRange tRange = this.scanCtrl_Range;//y
            int resX = this.scanCtrl_resX;
            float tMaxX = Math.Max(tRange.xMin, tRange.xMax);
            float tMinX = Math.Min(tRange.xMin, tRange.xMax);

            string szAxisName = infoX.Config.Axis;
            double triggerRes = this.CommandQuery<double>("TRIGGERRES", szAxisName);
            double triggerValue = Math.Round(tMaxX * triggerRes);
            double xTriggerStepSize = Math.Round((Math.Round(tMinX * triggerRes) - triggerValue) / (resX - 1));
            int triggerWidth = 10; //unit: 1 micro second
            // index is the constant 1, so positive polarity is the one sent.
            string triggerPolarity = (index == 1) ? "P" : "N";
            SendCommand("TRIGGER", triggerValue, xTriggerStepSize, szAxisName, resX, triggerPolarity, triggerWidth);
        }

        /// <summary>
        /// Same as SetTraceTrigger, but the first trigger is at the low X edge and the step is
        /// positive, matching the retrace back toward high X; with the same example the start is 0
        /// and the step +100.
        /// </summary>
        private void SetRetraceTrigger()
        {
            const int index = 1;

            StageRange tRange = this.scanCtrl_Range;
            int resX = this.scanCtrl_resX;
            float tMaxX = Math.Max(tRange.xMin, tRange.xMax);
            float tMinX = Math.Min(tRange.xMin, tRange.xMax);

            string szAxisName = infoX.Config.Axis;
            double triggerRes = this.CommandQuery<double>("TRIGGERRES", szAxisName);
            double triggerValue = Math.Round(tMinX * triggerRes);
            double xTriggerStepSize = Math.Round((Math.Round(tMaxX * triggerRes) - triggerValue) / (resX - 1));
            int triggerWidth = 10; //unit: 1 micro second
            string triggerPolarity = (index == 1) ? "P" : "N";
            SendCommand("TRIGGER", triggerValue, xTriggerStepSize, szAxisName, resX, triggerPolarity, triggerWidth);
        }

        /// <summary>
        /// Called when a line is abandoned after its trigger was loaded, so no trigger setup is
        /// left in place on the controller.
        /// </summary>
        private void DisarmTrigger()
        {
            //arm trigger == false
            SendCommand("TRIGGER", 0, 0, "X", 0, "P", 0);
        }


        /// <summary>
        /// Clears the scan event, then polls every 50 ms until the thread reports that no line is
        /// in progress or the timeout passes; a line still running at the timeout is not waited
        /// for.
        /// </summary>
        private void ScanStopAndWait(TimeSpan timeout)
        {
            this.scanCtrl_scan.Reset();
            var t = DateTime.Now + timeout;
            while (this.scanCtrl_inProgress && DateTime.Now < t)
            {
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Creates at most one background thread; the end event is reset first so a thread started
        /// after HaltScanThread does not exit at once.
        /// </summary>
        private void StartScanThread()
        {
            try
            {
                if (this.scanCtrl_thread == null)
                {
                    this.scanCtrl_endThread.Reset();
                    this.scanCtrl_thread = new Thread(this.ScanThreadProc);
                    this.scanCtrl_thread.IsBackground = true;
                    this.scanCtrl_thread.Start();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error starting ProScanIII scan thread.", ex);
            }
            return;
        }
        /// <summary>
        /// Signals the end event, gives the thread one second to leave its loop, and aborts it if
        /// it is still running; the field is cleared in finally so StartScanThread can create a new
        /// thread later.
        /// </summary>
        private void HaltScanThread()
        {
            try
            {
                this.scanCtrl_endThread.Set();
                if (this.scanCtrl_thread != null && this.scanCtrl_thread.IsAlive)
                {
                    if (!this.scanCtrl_thread.Join(TimeSpan.FromSeconds(1.0)))
                    {
                        this.scanCtrl_thread.Abort();
                        Thread.Sleep(TimeSpan.FromSeconds(0.5));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error halting ProScanIII scan thread.", ex);
            }
            finally
            {
                this.scanCtrl_thread = null;
            }
        }

        /// <summary>
        /// Worker loop that scans one line per pass while the scan event is set. Each pass moves at
        /// full speed to the line start, traces with triggers, optionally retraces, and only then
        /// advances scanCtrl_curLine modulo 2 * resY - 2. A pass cut short by Stop or by the end
        /// event halts the stage and leaves the line index alone, so the same line is scanned again
        /// on restart. An exception inside a pass clears the scan event and halts the stage.
        /// </summary>
        private void ScanThreadProc()
        {
            try
            {
                // wait handles to monitor
                WaitHandle[] threadWaitHandle = new WaitHandle[]
                {
                    scanCtrl_endThread,
                    scanCtrl_scan
                };

                // wait function test for abort scanning
                Func<bool> isScanStopped = () => { return this.scanCtrl_scan.WaitOne(0) == false; };

                // wait function test for abort thread
                Func<bool> isThreadHalted = () => { return this.scanCtrl_endThread.WaitOne(0) == true; };

                // wait function wait for axis to stop moving
                Action waitStopped = () =>
                {
                    // Returns as soon as motion stops, the scan event is cleared or the end event
                    // is set; WaitOne(50) also serves as the 50 ms poll delay.
                    while (this.IsMoving && !isScanStopped() && !scanCtrl_endThread.WaitOne(50))
                    {
                    }
                    return;
                };

                // check thread status and wait
                while (true)
                {
                    // Cleared before each wait so ScanStopAndWait sees that the thread is idle.
                    this.scanCtrl_inProgress = false;

                    // Wait for an event to be signaled
                    switch (WaitHandle.WaitAny(threadWaitHandle))
                    {
                        // WaitAny returns the lowest signalled index, so the end event takes
                        // priority over a scan event that is still set.
                        case 0:
                            return;     // thread is exiting
                        case 1:
                            try
                            {
                                // The scan event is manual-reset and stays set, so after this pass
                                // the loop returns here straight away for the next line.
                                this.scanCtrl_inProgress = true;

                                // set velocity to maximum
                                this.SetVelocity(ScanMaxVelocity);

                                // The range, the X limits and the line's Y are taken once per
                                // pass, so an Update during a pass only affects the next pass.
                                StageRange tRange = this.scanCtrl_Range;    //y
                                StageXYPrior.Line tLine = this.GetLineMotionXLimits();
                                float tY = GetYByLine(this.scanCtrl_curLine);       //unit: um

                                // get to the start X position of the line
                                ((IXYStage)this).MoveAbsolute(tLine.start, tY);
                                waitStopped();

                                // check if timeout / aborting...
                                if (isScanStopped() || isThreadHalted())
                                {
                                    ((IXYStage)this).Stop();
                                    // Only the pre-positioning move has happened, and no trigger
                                    // was loaded yet, so halting is enough.
                                    continue;
                                }

                                // set trace speed and trigger
                                this.SetVelocity(ScanTraceVelocity);
                                this.SetTraceTrigger();

                                // move to the end X position of the line
                                ((IXYStage)this).MoveAbsolute(tLine.end, tY);
                                waitStopped();

                                // check if timeout / aborting...
                                if (isScanStopped() || isThreadHalted())
                                {
                                    ((IXYStage)this).Stop();
                                    this.DisarmTrigger();
                                    continue;
                                }

                                // if not bidirectional, skip the retrace...
                                if (this.scanCtrl_Timing.HasRetrace)
                                {
                                    // set retrace speed and trigger
                                    this.SetVelocity(ScanRetraceVelocity);
                                    this.SetRetraceTrigger();

                                    // back to the begining of the X position
                                    ((IXYStage)this).MoveAbsolute(tLine.start, tY);
                                    waitStopped();

                                    // check if timeout / aborting...
                                    if (isScanStopped() || isThreadHalted())
                                    {
                                        ((IXYStage)this).Stop();
                                        this.DisarmTrigger();
                                        continue;
                                    }
                                }

                                // success: update latest complete line index
                                this.scanCtrl_curLine = (this.scanCtrl_curLine + 1) % (this.scanCtrl_resY * 2 - 2);
                            }
                            catch (Exception)
                            {
                                //halt scanning
                                this.scanCtrl_scan.Reset();
                                ((IXYStage)this).Stop();
                            }
                            finally
                            {
                                this.scanCtrl_inProgress = false;
                            }
                            break;
                        // WaitAny with no timeout returns only 0 or 1 here; this branch just
                        // loops.
                        default:
                            continue;
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                this.scanCtrl_inProgress = false;
            }
        }

        /// <summary>
        /// Line counter for the scan cycle; the thread keeps it in 0 to 2 * resY - 3, the Up/Down
        /// mirror can set 2 * resY - 2, and readers reduce it with a modulus.
        /// </summary>
        private int scanCtrl_curLine = 0;
        private Thread scanCtrl_thread = null;
        /// <summary>
        /// Signalled only by HaltScanThread, to end the worker thread.
        /// </summary>
        private ManualResetEvent scanCtrl_endThread = new ManualResetEvent(false);
        /// <summary>
        /// Set while scanning is requested; the worker reads it between moves, and IsScanning
        /// reports its state.
        /// </summary>
        private ManualResetEvent scanCtrl_scan = new ManualResetEvent(false);
        /// <summary>
        /// Written by the worker thread and read by ScanStopAndWait from another thread without any
        /// lock.
        /// </summary>
        private bool scanCtrl_inProgress = false;

        /// <summary>
        /// Scan rates, range and resolutions stay null or zero until Update; the velocity and line
        /// helpers read them and fail before that.
        /// </summary>
        StageScanTiming scanCtrl_Timing = null;
        StageScanTiming IScanController.Timing
        {
            get { return scanCtrl_Timing.Clone() as StageScanTiming; }
        }

        StageRange scanCtrl_Range = null;
        StageRange IScanController.Range
        {
            get { return scanCtrl_Range.Clone() as StageRange; }
        }

        int scanCtrl_resX;
        int scanCtrl_resY;
        int IScanController.ResolutionX
        {
            get { return scanCtrl_resX; }
        }
        int IScanController.ResolutionY
        {
            get { return scanCtrl_resY; }
        }

        /// <summary>
        /// Reads each axis position separately, so the two values come from two separate axis
        /// reads.
        /// </summary>
        StagePosition IScanController.Position
        {
            get { return new StagePosition() { x = axisX.GetPosition(), y = axisY.GetPosition() }; }
        }

        int IScanController.LineIndex
        {
            get { return scanCtrl_curLine % (scanCtrl_resY * 2 - 2); }
        }

        /// <summary>
        /// Builds the limits from the configured minimum and maximum of each axis, not from the
        /// current scan range.
        /// </summary>
        StageRange IScanController.RangeLimit
        {
            get
            {
                return new StageRange(
                    Convert.ToSingle(infoX.RangeMin), Convert.ToSingle(infoX.RangeMax),
                    Convert.ToSingle(infoY.RangeMin), Convert.ToSingle(infoY.RangeMax));
            }
        }

        /// <summary>
        /// WaitOne(0) checks the event without blocking; it shows whether scanning is requested,
        /// not whether a line is moving right now.
        /// </summary>
        bool IScanController.IsScanning
        {
            get { return this.scanCtrl_scan.WaitOne(0); }
        }

        /// <summary>
        /// Setting the event wakes the worker, which starts from scanCtrl_curLine; Update must have
        /// run first so the range and timing exist.
        /// </summary>
        void IScanController.Start()
        {
            this.scanCtrl_scan.Set();
            return;
        }

        /// <summary>
        /// Returns without waiting; the worker notices at its next check, halts the axes and
        /// disarms the trigger if one was loaded.
        /// </summary>
        void IScanController.Stop()
        {
            this.scanCtrl_scan.Reset();
            return;
        }

        void IScanController.Up()
        {
            try
            {
                StageXYPrior obj = this;
                int curLine = ((IScanController)obj).LineIndex;
                int resY = ((IScanController)obj).ResolutionY;
                if(curLine < (resY-1))
                    this.scanCtrl_curLine = 2 * (resY - 1) - curLine;
                return;
            }
            catch
            {
                throw;
            }

        }

        void IScanController.Down()
        {
            try
            {
                StageXYPrior obj = this;
                int curLine = ((IScanController)obj).LineIndex;
                int resY = ((IScanController)obj).ResolutionY;
                if (curLine >= resY)
                    this.scanCtrl_curLine = 2 * (resY - 1) - curLine;
                return;
            }
            catch
            {
                throw;
            }
        }

        void IScanController.FrameUp()
        {
            IScanController obj = this;
            bool wasScanning = obj.IsScanning;
            if (wasScanning) this.ScanStopAndWait(TimeSpan.FromSeconds(1.0));
            this.scanCtrl_curLine = 0;
            if (wasScanning) obj.Start();
        }

        /// <summary>
        /// Like FrameUp but jumps to line resY - 1, the bottom row, from which the next line heads
        /// back up.
        /// </summary>
        void IScanController.FrameDown()
        {
            IScanController obj = this;
            bool wasScanning = obj.IsScanning;
            int resY = obj.ResolutionY;
            if (wasScanning) this.ScanStopAndWait(TimeSpan.FromSeconds(1.0));
            this.scanCtrl_curLine = resY - 1;
            if (wasScanning) obj.Start();
        }

        /// <summary>
        /// A null speed falls back to ScanMaxVelocity, which needs Update to have set the range and
        /// timing; the given speed is applied to both axes before the absolute move.
        /// </summary>
        void IScanController.Move(double x, double y, double? speed)
        {
            try
            {
                StageXYPrior obj = this;
                if(speed != null)   this.SetVelocity((double)speed);
                else   this.SetVelocity(ScanMaxVelocity);
                ((IXYStage)obj).MoveAbsolute(x, y);
                return;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces only the timing; the worker reads it again when it computes the speeds for its
        /// next line.
        /// </summary>
        void IScanController.SetRate(StageScanTiming timing)
        {
            this.scanCtrl_Timing = timing.Clone() as StageScanTiming;
            var objScan = ((IScanController)this).IsScanning;
            return;
        }

        /// <summary>
        /// Stops any running scan, stores the timing, range and resolutions, then picks the line
        /// nearest to the current Y so a restarted scan continues from where the stage is. The
        /// direction chosen by GetLineByY comes from the line index held before this update.
        /// </summary>
        void IScanController.Update(StageScanTiming timing, StageRange range, int resolutionX, int resolutionY)
        {
            IScanController obj = this;
            bool wasScanning = obj.IsScanning;
            if (wasScanning) ScanStopAndWait(TimeSpan.FromSeconds(1.0));
            this.scanCtrl_Timing = timing.Clone() as StageScanTiming;
            this.scanCtrl_Range = range.Clone() as StageRange;
            this.scanCtrl_resX = resolutionX;
            this.scanCtrl_resY = resolutionY;
            this.scanCtrl_curLine = GetLineByY(axisY.GetPosition());
            if (wasScanning)  obj.Start();
        }

        /// <summary>
        /// X end points of one line in micrometres; start is the high-X end plus overscan and end
        /// is the low-X end minus overscan.
        /// </summary>
        private class Line
        {
            public float start;
            public float end;
        }
        #endregion
    }
}
