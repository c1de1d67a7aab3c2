/*
 * Form handlers that switch the IR and alignment lasers, tune the IR pulse settings, move and wait
 * on steering mirrors, and build the mirror calibration table automatically. Work that blocks on
 * hardware runs on a thread-pool thread, and every UI change is marshalled back with Invoke or
 * BeginInvoke. The shared cxEvent handle is reset before a run, passed to the hardware calls, and
 * polled with WaitOne(0) to detect a cancel. DisableACQControls and EnableACQControls bracket each
 * background run. MoveMirror and WaitMirrorStopped use the same axis-to-mirror mapping for the
 * active steering set, so a move can be paired with its matching wait.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ServiceModel;
using System.Runtime.InteropServices;

using Lorvovia.AFMAutomation;
using Lorvovia.AFMAutomation.Nanoscope;

using Lorvovia.Metric;

using Lorvovia.Logger;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCalibrateIRMirrors : Form
    {
        #region Nested Types


        #endregion // Nested Types

        /// <summary>
        /// Called from any thread. If the caller is off the UI thread, the handler calls itself
        /// again through lblPosition.Invoke, and that second call takes the else branch. The
        /// "{0:0}" format rounds to a whole number, so 12.6 shows as "13 pt". Exceptions are logged
        /// and not shown to the user.
        /// </summary>
        private void NanoIR_FocusPositionUpdated(object sender, FocusPositionEventArgs e)
        {
            try
            {
                if (lblPosition.InvokeRequired)
                {
                    lblPosition.Invoke(new EventHandler<FocusPositionEventArgs>(NanoIR_FocusPositionUpdated), this, e);
                }
                else
                {
                    lblPosition.Text = string.Format("{0:0} pt", e.Position);
                }
            }
            catch (Exception ex) { Logger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Follows KeepIRLaserOn. When it is true, alignment mode is cleared and the alignment
        /// laser is turned off before the IR laser starts. The start is asynchronous and uses
        /// cxEvent, and its callback shows an error only when it receives a non-null exception.
        /// When it is false, the IR laser is stopped.
        /// </summary>
        void chkIRLaserOn_Click(object sender, EventArgs e)
        {
            try
            {
                if (KeepIRLaserOn)
                {
                    UseAlignLaser = false;
                    m_rtDirector.NanoIR.TurnOffAlignmentLaser();
                    m_rtManagerNanoIR.IRStartLaser(cxEvent, new Action<Exception>(
                        delegate(Exception ex)
                        {
                            if (ex != null)
                            {
                                Program.ShowErrorMessage(ex, "IR Laser Start Error");
                            }
                        }));
                }
                else
                {
                    m_rtManagerNanoIR.IRStopLaser();
                }
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error,"IR Laser Error");
            }
        }

        /// <summary>
        /// The checkbox is disabled until the asynchronous hardware callback enables it again. The
        /// callback may run off the UI thread, so it goes through Invoke. cxEvent is reset first so
        /// that an earlier cancel does not abort these calls at once.
        /// </summary>
        private void chkAlignLaser_CheckedChanged(object sender, EventArgs e)
        {
            cxEvent.Reset();
            chkAlignLaserOn.Enabled = false;
            try
            {
                if (chkAlignLaserOn.Checked)
                {
                    // A null interface throws here. The outer catch then enables the checkbox
                    // again, because no callback will ever run to do it.
                    ILaserControl laserIntf = m_rtDirector.NanoIR;
                    if (laserIntf == null)
                        throw new Exception("RTM does not support required laser control interface.");
                    // The laser must stop before the alignment laser can be turned on, so the
                    // turn-on call is made only inside Stop's completion callback.
                    laserIntf.Stop(cxEvent, (err) =>
                    {
                        try
                        {
                            // Rethrowing sends a stop failure to the same catch as a turn-on
                            // failure, so one message path handles both, and the turn-on is
                            // skipped.
                            if (err != null)
                                throw err;
                            m_rtDirector.NanoIR.TurnOnAlignmentLaser(true, cxEvent, null);
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Align Laser Error");
                        }
                        finally
                        {
                            // Runs whether the turn-on succeeded or failed, so the checkbox is
                            // never left disabled.
                            Invoke(new Action(() =>
                            {
                                chkAlignLaserOn.Enabled = true;
                            }));
                        }
                    });
                }
                else
                {
                    // The callback shows any error and then always enables the checkbox again. Its
                    // bool argument is not used.
                    m_rtDirector.NanoIR.TurnOffAlignmentLaser(cxEvent, new Action<bool, Exception>((on, err) =>
                    {
                        if (err != null)
                        {
                            Program.ShowErrorMessage(err, "Align Laser Error");
                        }

                        Invoke(new Action(() =>
                        {
                            chkAlignLaserOn.Enabled = true;
                        }));
                    }));
                }
            }
            catch (Exception ex) { chkAlignLaserOn.Enabled = true; Program.ShowErrorMessage(ex, "Error"); }
        }

        /// <summary>
        /// Does nothing when there is no director or no AFM.
        /// </summary>
        private void buttonForceReset_Click(object sender, EventArgs e)
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {
                m_rtDirector.AFM.AutoSetpoint();
            }
        }

        /// <summary>
        /// Saves the acquisition mode before the dialog opens and puts it back afterwards, whatever
        /// mode the dialog leaves behind. On OK, the pulse settings and IR power from the dialog
        /// are copied into the control panel's pulse parameters and LaserPower. The IR laser is
        /// stopped on every exit path.
        /// </summary>
        void buttonPulseTune_Click(object sender, EventArgs e)
        {
            try
            {
                ControlPanelIR ctrlPanel = Program.TheMainForm.GetNanoIRControls();
                DirectorOfRealtimeManagement.AcqMode acqMode = m_rtDirector.AcquisitionMode;
                // pulseParams stays null when the main form has no IR control panel. The panel's
                // own check below depends on this.
                ManagerRealTimeNanoIR.PulseParams pulseParams = (ctrlPanel == null) ? null : ctrlPanel.GetPulseParams();
                using (AnalysisStudio.CantileverTune.UtilityPulseTune dlgPulseTune = new AnalysisStudio.CantileverTune.UtilityPulseTune(m_rtDirector))
                {
                    if (DialogResult.OK == dlgPulseTune.ShowDialog())
                    {
                        if (pulseParams != null)
                        {
                            pulseParams.PulseRate_kHz = dlgPulseTune.PulseRateKHz;
                            pulseParams.PulseWidth_ns = dlgPulseTune.PulseWidthNanosec;
                            pulseParams.DutyCycle_Percent = dlgPulseTune.DutyCycle;
                        }

                        LaserPower = dlgPulseTune.IRPower;
                    }
                    // Runs on both OK and cancel, so the saved mode is always restored.
                    m_rtDirector.AcquisitionMode = acqMode;
                    if (ctrlPanel != null)
                    {
                        ctrlPanel.PushPulseParams(pulseParams.PulseRate_kHz, pulseParams.PulseWidth_ns, pulseParams.DutyCycle_Percent);
                    }
                }
            }
            catch (Exception error)
            {
                // BeginInvoke posts the error message so it does not block the unwinding of this
                // handler.
                BeginInvoke(new Action(() =>
                    {
                        Program.ShowErrorMessage(error, "Error");
                    }));
            }
            finally
            {
                try
                {
                    // Any exception from stopping the laser is swallowed, so cleanup cannot hide
                    // the original error.
                    m_rtDirector.NanoIR.IRStopLaser();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Starts an auto-tune of the pulse rate on a thread-pool thread. The worker rejects an
        /// external pulse source, sets the wavelength while both mirrors move, waits for both to
        /// finish, starts the IR laser and retunes the rate in place. The finally block closes the
        /// progress dialog, pushes the new rate to the control panel on success, enables the
        /// controls, and stops the laser on failure or cancel.
        /// </summary>
        private void btnAutoRetunePulseRate_Click(object sender, EventArgs e)
        {
            try
            {
                DisableACQControls();
                cxEvent.Reset();

                ActionFormMessage msgDlg = new ActionFormMessage("Performing Auto-Tune");
                msgDlg.StartPosition = FormStartPosition.Manual;
                // Centres the dialog over this form. For example, a form at X=100 with width 800
                // and a dialog of width 300 gives 100 + 400 - 150 = 350.
                msgDlg.Location = new Point(this.Location.X + this.Width / 2 - msgDlg.Width / 2, this.Location.Y + this.Height / 2 - msgDlg.Height / 2);
                msgDlg.Show(this);

                // QueueUserWorkItem returns false when the work item could not be queued. That
                // case becomes an exception, which the catch at the end reports.
                if (!ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object _)
                {
                    bool tuneSucceeded = false;
                    double pulseRateHz = 0.0;
                    try
                    {
                        // make sure tune can proceed
                        Lorvovia.Config.ConfigFileIR6455.LaserPulse pulseSource =
                            m_rtDirector.NanoIR.IR6455Config.LaserPulseSource;
                        if (pulseSource == Lorvovia.Config.ConfigFileIR6455.LaserPulse.EXTERNAL_PULSE)
                            throw new Exception("IR Laser pulse tuning is not supported for current configuration.");

                        // set the wavelength and wait for that to complete
                        m_rtDirector.NanoIR.Wavenumber = Wavenumber;
                        EventWaitHandle tuneComplete = new ManualResetEvent(false);
                        // The callback sets tuneComplete whatever its arguments are, so a failed
                        // wavelength change still releases the wait below.
                        m_rtDirector.NanoIR.IRSetWavelength(Wavenumber, m_tbLaserPower.ValueHecto, m_rtManagerNanoIR.RotaryPolarization, new Action<double, Exception>((c, b) => { tuneComplete.Set(); }));
                        // The mirrors are told to move while the wavelength change is still
                        // running, so the two proceed at the same time. The waits below join them.
                        MoveMirror(SteeringAxis.X, OptimalX);
                        MoveMirror(SteeringAxis.Y, OptimalY);
                        // Returns when the wavelength change completes or cxEvent is set. There is
                        // no timeout.
                        WaitHandle.WaitAny(new WaitHandle[] { tuneComplete, cxEvent });

                        // Each wait allows up to 10 s. WaitMirrorStopped shows its own errors and
                        // returns normally, so a stuck mirror does not end the tune.
                        WaitMirrorStopped(SteeringAxis.X, TimeSpan.FromSeconds(10.0), cxEvent);
                        WaitMirrorStopped(SteeringAxis.Y, TimeSpan.FromSeconds(10.0), cxEvent);

                        // WaitOne(0) checks the handle without blocking. If a cancel has happened,
                        // the code returns before the laser starts, and the finally block still
                        // runs.
                        if (cxEvent.WaitOne(0)) return;

                        // start the IR laser
                        m_rtDirector.NanoIR.IRStartLaser(cxEvent);
                        // Seeds the retune with the current pulse rate. RetunePulseRate updates
                        // this value through ref.
                        pulseRateHz = m_rtDirector.NanoIR.PulseRate;
                        try
                        {
                            m_rtDirector.NanoIR.RetunePulseRate(cxEvent, ref pulseRateHz);
                            // A cancel during the retune counts as failure, which makes the
                            // finally block stop the laser.
                            tuneSucceeded = !cxEvent.WaitOne(0);
                        }
                        catch (Exception ex)
                        {
                            // Wraps the error with context. The outer catch shows it and returns,
                            // and the finally block still runs.
                            throw new Exception("Failed to tune laser pulse rate.", ex);
                        }
                    }
                    catch (Exception error)
                    {
                        Program.ShowErrorMessage(error, "Auto-Tune Error");
                        return;
                    }
                    finally
                    {
                        // Holds an exception thrown inside the UI-thread delegate, so it can be
                        // reported after Invoke returns instead of escaping from Invoke.
                        Exception iex = null;
                        Invoke(new Action(() =>
                            {
                                try
                                {
                                    msgDlg.Close();
                                    if (!(cxEvent.WaitOne(0)) && tuneSucceeded)
                                    {
                                        ControlPanelIR ctrlNanoIR = Program.TheMainForm.GetNanoIRControls();
                                        if (ctrlNanoIR != null)
                                        {
                                            // The rate is converted from Prefix.Do to Prefix.Kilo
                                            // to match the kHz parameter of PushPulseParams. For
                                            // example, 150000 becomes 150.
                                            ctrlNanoIR.PushPulseParams(
                                                DataValue.Convert(pulseRateHz, Prefix.Do, Prefix.Kilo),
                                                m_rtManagerNanoIR.PulseWidth,
                                                m_rtManagerNanoIR.DutyCycle);
                                        }
                                    }
                                    
                                    EnableACQControls();
                                }
                                catch (Exception ex)
                                {
                                    iex = ex;
                                }
                            }));
                        if (iex != null)
                        {
                            Program.ShowErrorMessage(iex,"Tune Result Error");
                        }
                        // Stops the laser after a cancel or failed tune. Errors from stopping are
                        // ignored.
                        if (cxEvent.WaitOne(0) || !tuneSucceeded)
                        {
                            try
                            {
                                m_rtManagerNanoIR.IRStopLaser();
                            }
                            catch
                            {
                            }
                        }
                    }
                })))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception error)
            {
                Program.ShowErrorMessage(error,"Pulse Rate Tune Failed");
            }
        }

        /// <summary>
        /// Maps an axis to the mirror of the active steering set: X goes to M13, M20 or MREFX, and
        /// Y goes to M14, M30 or MREFY. A steering set outside these cases moves nothing.
        /// WaitMirrorStopped uses the same mapping.
        /// </summary>
        private void MoveMirror(SteeringAxis axis, double position)
        {
            switch (axis)
            {
                case SteeringAxis.X:
                    switch (CurSteeringSet)
                    {
                        case SteeringSet.M13M14:
                            MoveM13(position);
                            break;
                        case SteeringSet.M20M30:
                            MoveM20(position);
                            break;
                        case SteeringSet.MREF:
                            MoveMREFX(position);
                            break;
                    }
                    break;
                case SteeringAxis.Y:
                    switch (CurSteeringSet)
                    {
                        case SteeringSet.M13M14:
                            MoveM14(position);
                            break;
                        case SteeringSet.M20M30:
                            MoveM30(position);
                            break;
                        case SteeringSet.MREF:
                            MoveMREFY(position);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the same axis-to-mirror mapping as MoveMirror. Inside this method, the cxEvent
        /// parameter hides the form field, so the caller chooses which handle cancels the wait. Any
        /// exception is shown and swallowed, so the caller carries on.
        /// </summary>
        private void WaitMirrorStopped(SteeringAxis axis, TimeSpan timeout, WaitHandle cxEvent)
        {
            try
            {
                switch (axis)
                {
                    case SteeringAxis.X:
                        switch (CurSteeringSet)
                        {
                            case SteeringSet.M13M14:
                                m_rtManagerActuators.IRWaitForM13(timeout, cxEvent);
                                break;
                            case SteeringSet.M20M30:
                                m_rtManagerActuators.IRWaitForM20(timeout, cxEvent);
                                break;
                            case SteeringSet.MREF:
                                m_rtManagerActuators.MREFX.WaitStopped(timeout, cxEvent);
                                break;
                        }
                        break;
                    case SteeringAxis.Y:
                        switch (CurSteeringSet)
                        {
                            case SteeringSet.M13M14:
                                m_rtManagerActuators.IRWaitForM14(timeout, cxEvent);
                                break;
                            case SteeringSet.M20M30:
                                m_rtManagerActuators.IRWaitForM30(timeout, cxEvent);
                                break;
                            case SteeringSet.MREF:
                                m_rtManagerActuators.MREFY.WaitStopped(timeout, cxEvent);
                                break;
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "Wait for Motor Error");
            }
        }

        /// <summary>
        /// Passes the position straight to the actuator manager. Unlike the M40, OAP and MREF
        /// helpers, this one does not first check that the mirror exists.
        /// </summary>
        private void MoveM13(double position)
        {
            m_rtManagerActuators.IRSetM13(position);
        }
        private void MoveM14(double position)
        {
            m_rtManagerActuators.IRSetM14(position);
        }

        private void MoveM20(double position)
        {
            m_rtManagerActuators.IRSetM20(position);
        }
        private void MoveM30(double position)
        {
            m_rtManagerActuators.IRSetM30(position);
        }
        
        /// <summary>
        /// Does nothing when no M40 is fitted. TIP and METER map to the matching focus location,
        /// and any other strategy is ignored.
        /// </summary>
        private void MoveM40(Strategy obj)
        {
            if (m_rtManagerActuators.IRHasM40)
            {
                switch (obj)
                {
                    case Strategy.TIP:
                        m_rtManagerActuators.IRSetM40(Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.TIP);
                        break;
                    case Strategy.METER:
                        m_rtManagerActuators.IRSetM40(Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.METER);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Moves to the nominal position only when the OAP X actuator is present. Otherwise it does
        /// nothing.
        /// </summary>
        private void MoveOAPX()
        {
            if (m_rtManagerActuators.IRHasOAPX)
            {
                m_rtManagerActuators.IRSetOAPXToNominalPosition();
            }
        }
        private void MoveOAPY()
        {
            if (m_rtManagerActuators.IRHasOAPY)
            {
                m_rtManagerActuators.IRSetOAPYToNominalPosition();
            }
        }

        /// <summary>
        /// MREF moves are skipped when the matching actuator is absent. WaitMirrorStopped does not
        /// make the same check.
        /// </summary>
        private void MoveMREFX(double pos)
        {
            if (m_rtManagerActuators.IRHasMREFX)
            {
                m_rtManagerActuators.MREFX.MoveTo(pos);
            }
        }

        private void MoveMREFY(double pos)
        {
            if (m_rtManagerActuators.IRHasMREFY)
            {
                m_rtManagerActuators.MREFY.MoveTo(pos);
            }
        }

        #region NIR2 "Beamsplitter Only" Auto-Point
        
        /// <summary>
        /// Builds the table automatically for each active wavenumber. A first TIP calibration is
        /// followed by up to five METER-then-TIP rounds, until both strategies' offsets are inside
        /// their limits. Wavenumbers that are not finished are retried in later passes until none
        /// remain or Cancel is pressed. Cancellation here uses CancelWasPressed, not cxEvent.
        /// PromptRequired throws before any control is disabled.
        /// </summary>
        private void PerformAutoTableBuild_NIR2_beamsplitterOnly()
        {
            if (PromptRequired) throw new InvalidOperationException();

            cxEvent.Reset();

            DisableACQControls();
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object _)
            {
                bool errEncountered = false;
                try
                {
                    // A null or empty result ends the run with an error before any hardware is
                    // touched.
                    double[] wavenumbers = GetWavenumbers(GetActiveTableEntries().ToArray());

                    if (wavenumbers == null || wavenumbers.Length == 0)
                        throw new Exception("There are no wavenumbers to calibrate.");

                    if (this.HasM20M30 == false)
                        throw new Exception("Auto-calibration requires M20/M30 fast-steering mirrors.");

                    // Each wavenumber starts with the current LaserPower when the strategy is
                    // already TIP. Otherwise it starts with the cached TIP power. Each TIP
                    // calibration then updates its value.
                    Dictionary<double, double> pwrSettings = new Dictionary<double, double>();
                    foreach (double wn in wavenumbers)
                    {
                        pwrSettings[wn] = (this.CurStrategy == Strategy.TIP) ? LaserPower : settingsCache[Strategy.TIP].power;
                    }
                    Dictionary<Strategy, Dictionary<double, int>> zoomLvlSettings = new Dictionary<Strategy, Dictionary<double, int>>();
                    zoomLvlSettings[Strategy.TIP] = new Dictionary<double, int>();
                    zoomLvlSettings[Strategy.METER] = new Dictionary<double, int>();
                    foreach (double wn in wavenumbers)
                    {
                        zoomLvlSettings[Strategy.TIP][wn] = settingsCache[Strategy.TIP].zoomLevel;
                        zoomLvlSettings[Strategy.METER][wn] = settingsCache[Strategy.METER].zoomLevel;
                    }
                    
                    // Results are stored by strategy, then by wavenumber, and only once
                    // calibrated. A wavenumber never calibrated has no entry, so its row in the
                    // final report throws and prints "<no data>".
                    Dictionary<Strategy, Dictionary<double, double>> beamsplitter_DeltaX = new Dictionary<Strategy, Dictionary<double, double>>();
                    Dictionary<Strategy, Dictionary<double, double>> beamsplitter_DeltaY = new Dictionary<Strategy, Dictionary<double, double>>();
                    beamsplitter_DeltaX[Strategy.TIP] = new Dictionary<double, double>();
                    beamsplitter_DeltaX[Strategy.METER] = new Dictionary<double, double>();
                    beamsplitter_DeltaY[Strategy.TIP] = new Dictionary<double, double>();
                    beamsplitter_DeltaY[Strategy.METER] = new Dictionary<double, double>();

                    Dictionary<Strategy, Dictionary<double, double>> beamsplitter_SigmaX_V = new Dictionary<Strategy, Dictionary<double, double>>();
                    Dictionary<Strategy, Dictionary<double, double>> beamsplitter_SigmaY_V = new Dictionary<Strategy, Dictionary<double, double>>();
                    beamsplitter_SigmaX_V[Strategy.TIP] = new Dictionary<double, double>();
                    beamsplitter_SigmaX_V[Strategy.METER] = new Dictionary<double, double>();
                    beamsplitter_SigmaY_V[Strategy.TIP] = new Dictionary<double, double>();
                    beamsplitter_SigmaY_V[Strategy.METER] = new Dictionary<double, double>();

                    // Set to zero up front because the += below reads the entry first, and reading
                    // a missing Dictionary key throws.
                    Dictionary<Strategy, Dictionary<double, double>> numScans = new Dictionary<Strategy, Dictionary<double, double>>();
                    numScans[Strategy.TIP] = new Dictionary<double, double>();
                    numScans[Strategy.METER] = new Dictionary<double, double>();
                    foreach (double wn in wavenumbers)
                    {
                        numScans[Strategy.TIP][wn] = 0.0;
                        numScans[Strategy.METER][wn] = 0.0;
                    }

                    // Each wavenumber counts for three progress units: one after its first TIP
                    // calibration and two when it finishes. With 4 wavenumbers, two first passes
                    // and one finish give (2 + 2) / 12 ≈ 0.33.
                    int notifyCount = 0;
                    Action NotifyMetProgress = new Action(delegate
                    {
                        ++notifyCount;
                    });
                    Action NotifyResultProgress = new Action(delegate
                    {
                        ++notifyCount;
                        ++notifyCount;
                    });
                    Func<double> GetProgress = new Func<double>(delegate
                    {
                        return (double)notifyCount / (3.0 * (double)wavenumbers.Length);
                    });
                    try
                    {
                        // Finished wavenumbers are collected separately and removed only after the
                        // foreach. Removing them from this list during enumeration would throw
                        // InvalidOperationException.
                        List<double> unfinishedWavenumbers = new List<double>(wavenumbers);
                        ConsoleOut(String.Format("Starting auto-table build, {0} points.", unfinishedWavenumbers.Count));

                        while ((this.CancelWasPressed == false) && (unfinishedWavenumbers.Count > 0))
                        {
                            List<double> finishedWavenumbers = new List<double>();
                            foreach (double wavenumber in unfinishedWavenumbers)
                            {
                                // Returning leaves the worker, but the finally blocks still print
                                // the results and enable the controls again.
                                if (this.CancelWasPressed)
                                    return;
                                this.CurStrategy = Strategy.TIP;
                                this.CoaveragesLog2 = 8;
                                this.CurWavenumber = wavenumber;
                                ConsoleOut(String.Format("Calibrating {0} at {1} cm⁻¹...", CurSteeringSet, wavenumber));
                                // The remaining count leaves out the wavenumbers finished in this
                                // pass. The plural "s" is dropped when exactly one remains.
                                UpdateProgressBar(GetProgress(), String.Format("Calibrating {0} at {1} cm⁻¹ ({2} point{3} remaining)", CurSteeringSet, wavenumber, unfinishedWavenumbers.Count - finishedWavenumbers.Count, (1 == unfinishedWavenumbers.Count - finishedWavenumbers.Count) ? "" : "s"));

                                // Snapshot of the table entry before calibration. Any correction
                                // is applied relative to this.
                                MirrorCalibrationEntry origEntry = new MirrorCalibrationEntry(this.CurTableEntry);
                                this.LaserPower = pwrSettings[wavenumber];
                                this.ZoomLevel = zoomLvlSettings[this.CurStrategy][wavenumber];
                                
                                double deltaX, deltaY, sigmaX, sigmaY;
                                int numScansInner;
                                // LaserPower and ZoomLevel are read back after the call and
                                // stored, so any change made during calibration carries into later
                                // passes for this wavenumber.
                                PerformAutoCalibrate(out deltaX, out deltaY, out sigmaX, out sigmaY, out numScansInner);
                                if (this.CancelWasPressed)
                                    return;

                                NotifyMetProgress();
                                beamsplitter_DeltaX  [this.CurStrategy][wavenumber] = deltaX;
                                beamsplitter_DeltaY  [this.CurStrategy][wavenumber] = deltaY;
                                beamsplitter_SigmaX_V[this.CurStrategy][wavenumber] = sigmaX;
                                beamsplitter_SigmaY_V[this.CurStrategy][wavenumber] = sigmaY;
                                numScans             [this.CurStrategy][wavenumber] += numScansInner;
                                pwrSettings          [wavenumber] = this.LaserPower;
                                zoomLvlSettings      [this.CurStrategy][wavenumber] = this.ZoomLevel;

                                // On the first TIP pass, the mirror position moves only when an
                                // offset exceeds M20M30MaxDelta, and the move is damped. For
                                // example, with X = 1.0, deltaX = 0.4 and a factor of 0.5,
                                // OptimalX becomes 1.2.
                                if ((Math.Abs(deltaX) > M20M30MaxDelta) || (Math.Abs(deltaY) > M20M30MaxDelta))
                                {
                                    this.OptimalX = origEntry.X + DeltaDampingFactor * deltaX;
                                    this.OptimalY = origEntry.Y + DeltaDampingFactor * deltaY;
                                }
                                UpdateSelectedTableValue();

                                ConsoleOut(String.Format("Starting main loop, {0} points remaining.", unfinishedWavenumbers.Count - finishedWavenumbers.Count));

                                // Post-decrement lets the body run at most five times per
                                // wavenumber per pass: the checks see 5, 4, 3, 2 and 1.
                                int numItersBeforeGivingUpOnWavenumber = 5;
                                while ((this.CancelWasPressed == false) && (unfinishedWavenumbers.Contains(wavenumber) && numItersBeforeGivingUpOnWavenumber-- > 0))
                                {
                                    // The METER step always runs at power 1.0 with CoaveragesLog2
                                    // 7. Its damped correction is applied with no threshold,
                                    // unlike the TIP steps.
                                    this.CurStrategy = Strategy.METER;
                                    this.CoaveragesLog2 = 7;
                                    this.LaserPower = 1.0;
                                    
                                    ConsoleOut(String.Format("Calibrating {0} at {1} cm⁻¹...", CurSteeringSet, wavenumber));
                                    UpdateProgressBar(GetProgress(), String.Format("Calibrating {0} at {1} cm⁻¹ ({2} point{3} remaining)", CurSteeringSet, wavenumber, unfinishedWavenumbers.Count - finishedWavenumbers.Count, (1 == unfinishedWavenumbers.Count - finishedWavenumbers.Count) ? "" : "s"));

                                    this.CurWavenumber = wavenumber;
                                    origEntry = new MirrorCalibrationEntry(this.CurTableEntry);
                                    this.ZoomLevel = zoomLvlSettings[this.CurStrategy][wavenumber];

                                    PerformAutoCalibrate(out deltaX, out deltaY, out sigmaX, out sigmaY, out numScansInner);
                                    if (this.CancelWasPressed)
                                        return;

                                    beamsplitter_DeltaX  [this.CurStrategy][wavenumber] = deltaX;
                                    beamsplitter_DeltaY  [this.CurStrategy][wavenumber] = deltaY;
                                    beamsplitter_SigmaX_V[this.CurStrategy][wavenumber] = sigmaX;
                                    beamsplitter_SigmaY_V[this.CurStrategy][wavenumber] = sigmaY;
                                    numScans             [this.CurStrategy][wavenumber] += numScansInner;
                                    zoomLvlSettings      [this.CurStrategy][wavenumber] = this.ZoomLevel;

                                    this.OptimalX = origEntry.X + DeltaDampingFactor * deltaX;
                                    this.OptimalY = origEntry.Y + DeltaDampingFactor * deltaY;

                                    UpdateSelectedTableValue();
                                    
                                    // Returns to TIP using the stored power and zoom for this
                                    // wavenumber, so the TIP offset is measured again after the
                                    // METER correction.
                                    this.CurStrategy = Strategy.TIP;
                                    this.CoaveragesLog2 = 8;
                                    
                                    ConsoleOut(String.Format("Calibrating {0} at {1} cm⁻¹...", CurSteeringSet, wavenumber));
                                    UpdateProgressBar(GetProgress(), String.Format("Calibrating {0} at {1} cm⁻¹ ({2} point{3} remaining)", CurSteeringSet, wavenumber, unfinishedWavenumbers.Count - finishedWavenumbers.Count, (1 == unfinishedWavenumbers.Count - finishedWavenumbers.Count) ? "" : "s"));

                                    this.CurWavenumber = wavenumber;
                                    origEntry = new MirrorCalibrationEntry(this.CurTableEntry);
                                    this.LaserPower = pwrSettings[wavenumber];
                                    this.ZoomLevel = zoomLvlSettings[this.CurStrategy][wavenumber];

                                    PerformAutoCalibrate(out deltaX, out deltaY, out sigmaX, out sigmaY, out numScansInner);
                                    if (this.CancelWasPressed)
                                        return;

                                    beamsplitter_DeltaX  [this.CurStrategy][wavenumber] = deltaX;
                                    beamsplitter_DeltaY  [this.CurStrategy][wavenumber] = deltaY;
                                    beamsplitter_SigmaX_V[this.CurStrategy][wavenumber] = sigmaX;
                                    beamsplitter_SigmaY_V[this.CurStrategy][wavenumber] = sigmaY;
                                    numScans             [this.CurStrategy][wavenumber] += numScansInner;
                                    pwrSettings          [wavenumber] = this.LaserPower;
                                    zoomLvlSettings      [this.CurStrategy][wavenumber] = this.ZoomLevel;

                                    if ((Math.Abs(deltaX) > M20M30MaxDelta) || (Math.Abs(deltaY) > M20M30MaxDelta))
                                    {
                                        this.OptimalX = origEntry.X + DeltaDampingFactor * deltaX;
                                        this.OptimalY = origEntry.Y + DeltaDampingFactor * deltaY;
                                    }
                                    UpdateSelectedTableValue();

                                    // Finished only when the latest offsets meet both limits: TIP
                                    // against M20M30MaxDelta and METER against M13M14MaxDelta. The
                                    // report prints METER results under the M13, M14 label and TIP
                                    // results under the M20, M30 label.
                                    if((Math.Abs(beamsplitter_DeltaX[Strategy.TIP  ][wavenumber]) < M20M30MaxDelta) &&
                                       (Math.Abs(beamsplitter_DeltaY[Strategy.TIP  ][wavenumber]) < M20M30MaxDelta) &&
                                       (Math.Abs(beamsplitter_DeltaX[Strategy.METER][wavenumber]) < M13M14MaxDelta) &&
                                       (Math.Abs(beamsplitter_DeltaY[Strategy.METER][wavenumber]) < M13M14MaxDelta))
                                    {
                                        finishedWavenumbers.Add(wavenumber);
                                        NotifyResultProgress();
                                        try
                                        {
                                            // Formatting is guarded so that a failed report does
                                            // not stop calibration.
                                            ConsoleOut(String.Format(
                                                "{0} cm⁻¹ completed:\r\n" +
                                                "  M13, M14: {1} scans, offset = {2:0.###}, {3:0.###} pts, σ = {4:0.###}, {5:0.###} pts\r\n" +
                                                "  M20, M30: {6} scans, offset = {7:0.###}, {8:0.###} V, σ = {9:0.###}, {10:0.###} V",
                                                wavenumber,
                                                numScans[Strategy.METER][wavenumber],
                                                beamsplitter_DeltaX[Strategy.METER][wavenumber],
                                                beamsplitter_DeltaY[Strategy.METER][wavenumber],
                                                beamsplitter_SigmaX_V[Strategy.METER][wavenumber],
                                                beamsplitter_SigmaY_V[Strategy.METER][wavenumber],
                                                numScans[Strategy.TIP][wavenumber],
                                                beamsplitter_DeltaX[Strategy.TIP][wavenumber],
                                                beamsplitter_DeltaY[Strategy.TIP][wavenumber],
                                                beamsplitter_SigmaX_V[Strategy.TIP][wavenumber],
                                                beamsplitter_SigmaY_V[Strategy.TIP][wavenumber]
                                                ));
                                        }
                                        catch
                                        {
                                            ConsoleOut("formatting error... could not report statistics");
                                        }
                                    }
                                }
                            }
                            // Removing the finished wavenumbers here ends the outer while once the
                            // list is empty.
                            foreach (double wavenumber in finishedWavenumbers)
                            {
                                unfinishedWavenumbers.Remove(wavenumber);
                            }
                            finishedWavenumbers.Clear();
                        }
                        // The number calibrated is the total minus those still unfinished.
                        UpdateProgressBar(1.0, String.Format("Calibrated {0} point{1}", wavenumbers.Length - unfinishedWavenumbers.Count, (1 == wavenumbers.Length - unfinishedWavenumbers.Count) ? "" : "s"));
                    }
                    catch
                    {
                        // Marks the failure for the finally block below, then rethrows so the
                        // outer catch reports it.
                        errEncountered = true;
                        throw;
                    }
                    finally
                    {
                        // Prints the summary after success, cancel or error alike. Each row has
                        // its own try, so one missing result prints "<no data>" without cutting
                        // the table short.
                        ConsoleOut("\r\n========== Final Results ==========");
                        try
                        {
                            ConsoleOut(String.Format("wavenumber, M13M14 scans, dx, dy, σx, σy, M20M30 scans, dx, dy, σx, σy"));
                            ConsoleOut(String.Format("----------------------------------------------------------------------"));
                            foreach (double wavenumber in wavenumbers)
                            {
                                try {
                                    ConsoleOut(String.Format("{0} cm⁻¹, {1}, {2:0.###}, {3:0.###}, {4:0.###}, {5:0.###} pts, {6}, {7:0.###}, {8:0.###}, {9:0.###}, {10:0.###} V",
                                        wavenumber,
                                        numScans[Strategy.METER][wavenumber],
                                        beamsplitter_DeltaX[Strategy.METER][wavenumber],
                                        beamsplitter_DeltaY[Strategy.METER][wavenumber],
                                        beamsplitter_SigmaX_V[Strategy.METER][wavenumber],
                                        beamsplitter_SigmaY_V[Strategy.METER][wavenumber],
                                        numScans[Strategy.TIP][wavenumber],
                                        beamsplitter_DeltaX[Strategy.TIP][wavenumber],
                                        beamsplitter_DeltaY[Strategy.TIP][wavenumber],
                                        beamsplitter_SigmaX_V[Strategy.TIP][wavenumber],
                                        beamsplitter_SigmaY_V[Strategy.TIP][wavenumber]
                                        ));
                                }
                                catch
                                {
                                    ConsoleOut(String.Format("{0} cm⁻¹    <no data>",
                                    wavenumber));
                                }
                            }
                            ConsoleOut(String.Format("----------------------------------------------------------------------"));
                            ConsoleOut(String.Format("=============== End ==============="));
                        }
                        catch
                        {
                            ConsoleOut("formatting error... could not report statistics");
                        }

                        // The completion message appears only when the run was neither cancelled
                        // nor failed. Otherwise the progress bar is reset to zero.
                        if ((this.CancelWasPressed == false) && (errEncountered == false))
                        {
                            Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, "The auto-table-build has successfully completed.",
                                                     "Completed", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            UpdateProgressBar(0.0);
                        }
                    }
                }
                catch (Exception error)
                {
                    // Reports both the validation errors thrown before the loop and the errors
                    // rethrown from it.
                    Program.ShowErrorMessage(error, "Auto Scan Error");
                }
                finally
                {
                    // Controls are enabled again on the UI thread whatever the outcome.
                    Invoke(new Action(() =>
                    {
                        EnableACQControls();
                    }));
                }
            }));
        }

        #endregion // NIR2 "Beamsplitter Only" Auto-Point
    }
}
