/*
 * Connects the NanoIR hardware director (rtDirector.NanoIR and rtDirector.Actuators) to the IR
 * control panel's buttons, parameter fields, plots and meters. The NanoIR_ handlers respond to
 * laser, acquisition and co-averaged data callbacks, and some of them marshal to the UI thread
 * first. The click handlers start background work on the director, such as laser start/stop,
 * alignment, spectrum acquisition and optimization. They then restore button states from
 * completion callbacks. The shared cxEvent is reset before each such operation and passed in so
 * the operation can be cancelled. NanoIR_DeinitializeHardware saves lastFocusPosition and
 * NanoIR_InitializeHardware restores it, so deinitialize must run before the matching initialize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using System.Windows;
using System.Windows.Interop;


using Lorvovia;
using Lorvovia.Stage;
using NationalInstruments.UI;
using Lorvovia.Ir6455Usb;
using Lorvovia.Config;
using Aerotech.Ensemble;


using Aerotech.Ensemble;

using AnalysisStudio.Document.Calibration;

namespace AnalysisStudio.NanoIR
{
    public partial class ControlPanelIR
    {
        private void NanoIR_InitializeHardware()
        {
            // The wait cursor is set here and only put back to the arrow at the end of the method.
            Program.TheMainForm.Cursor = Cursors.WaitCursor;

            // Both lasers are switched off before the panel is rebuilt, so the hardware starts
            // from a known idle state.
            rtDirector.NanoIR.TurnOffAlignmentLaser();
            rtDirector.NanoIR.IRStopLaser(false);

            // Puts the focus back where it was before the last NanoIR_DeinitializeHardware homed
            // it.
            rtDirector.Actuators.IRFocusRestorePosition(lastFocusPosition);

            // Suspending layout batches the many visibility changes below into one relayout, and
            // the finally block resumes it even if a list builder throws.
            m_layoutGeneral.SuspendLayout();
            try
            {
                // Each parameter control is shown only when the connected laser or actuator
                // reports the matching capability. Duty cycle and pulse width are shown together
                // when either one is supported, because the radio buttons switch between them.
                m_paramPulseRate.Visible = rtDirector.NanoIR.IRSupportsPulseRate;
                m_paramDutyCycle.Visible = rtDirector.NanoIR.IRSupportsDutyCycle || rtDirector.NanoIR.IRSupportsPulseWidth;
                m_paramPulseWidth.Visible = rtDirector.NanoIR.IRSupportsPulseWidth || rtDirector.NanoIR.IRSupportsDutyCycle;
                m_rbDutyCycle.Visible = m_rbPulseWidth.Visible = true;
                btnPulseTune.Visible = rtDirector.NanoIR.IRSupportsPulseRate;
                // Laser power percent is shown when the laser takes a percent parameter, or when a
                // wire grid polarizer can attenuate the power instead.
                m_paramLaserPower.Visible = rtDirector.NanoIR.IRLaser.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.Percent) || rtDirector.Actuators.IsWireGridPolarizerEnabled;
                m_paramLaserPowerDiscrete.Visible = rtDirector.Actuators.IRMeshAttenuatorEnabled;
                m_parameterPowerMaxHysteresis.Visible = rtDirector.Actuators.IRMeshAttenuatorEnabled;

                // The discrete power list is built before the polarizer-enable notification and
                // the polarization list, so the lists match the attenuator and polarizer hardware
                // found above.
                BuildDiscretePowerList();
                NotifyRotaryPolarizerEnableChanged();
                BuildDiscretePolarizationList();

                paramProbePower.Visible = rtDirector.Actuators.IRHasProbeAttenuator;
                BuildProbeLaserPowerList();

                //Visual Cleanup
                paramMirageDetector.Visible = (rtDirector.NanoIR.IRDetector != null);
                BuildDetectorGainList();

                // Applies the current NanoIR config to the controls while layout is still
                // suspended.
                ConfigFileNanoIR_ConfigChanged();
            }
            finally
            {
                m_layoutGeneral.ResumeLayout(true);
            }


            // These updates run after layout resumes and push the panel's current values to the
            // hardware. The same sequence is repeated by NanoIR_UpdateHardware.
            UpdateSpectraParameters();

            UpdateWavenumber();

            UpdateTimeWindow();

            ConfigureCoAverager();

            UpdateFrequencySearch();

            // Moves the focus to the position the actuators give for the laser's current
            // wavenumber, which replaces the restored position used above.
            rtDirector.Actuators.IRFocusAssignPosition(rtDirector.Actuators.GetFocusValue(rtDirector.NanoIR.Wavenumber));
            BuildIRAcqModeList();

            Program.TheMainForm.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Homes the IR focus and keeps the returned position in lastFocusPosition, so the next
        /// NanoIR_InitializeHardware can restore it. A failure is reported and lastFocusPosition
        /// keeps its old value.
        /// </summary>
        private void NanoIR_DeinitializeHardware()
        {
            try
            {
                lastFocusPosition = rtDirector.Actuators.IRFocusHome();
            }
            catch (Exception ex) { Program.ShowErrorMessage(ex, "NanoIR Error"); }
        }

        /// <summary>
        /// Pushes the current wavenumber, time window, co-averager and frequency-search settings to
        /// the hardware without rebuilding any controls.
        /// </summary>
        private void NanoIR_UpdateHardware()
        {
            UpdateWavenumber();
            UpdateTimeWindow();
            ConfigureCoAverager();
            UpdateFrequencySearch();
        }

        private void NanoIR_AlignmentLaserStarted()
        {
            //	Cross thread call?

            if (InvokeRequired)
            {
                // Posts itself to the UI thread without waiting and returns, so the control
                // changes below only run on the UI thread.
                BeginInvoke((Action)NanoIR_AlignmentLaserStarted);
                return;
            }

            m_btnAlignLaser.Visible = false;
            m_btnAlignLaserComplete.Visible = false;

            m_btnAlignLaser.Enabled = true;
            m_btnAlignLaserComplete.Enabled = true;
        }

        private void NanoIR_AlignmentLaserStopped()
        {
            if (InvokeRequired)
            {
                // This one marshals through the main form with a blocking Invoke, so the calling
                // thread waits until the buttons and wavenumber have been updated.
                Program.TheMainForm.Invoke((Action)NanoIR_AlignmentLaserStopped);
                return;
            }

            m_btnAlignLaser.Visible = false;
            m_btnAlignLaserComplete.Visible = false;

            // The align buttons become usable only once the IR laser's startup sequence has
            // finished.
            m_btnAlignLaser.Enabled = rtDirector.NanoIR.IsIRLaserStartupComplete;
            m_btnAlignLaserComplete.Enabled = rtDirector.NanoIR.IsIRLaserStartupComplete;

            UpdateWavenumber();
        }

        private void NanoIR_IRLaserStarted()
        {
            // The laser counts as on only if it reports on and no stop has been requested.
            // WaitOne(0) polls the stop event without blocking.
            bool on = rtDirector.NanoIR.IRLaserOn && !rtDirector.NanoIR.LaserStopRequested.WaitOne(0);
            m_btnStartLaser.Visible = !on;
            m_btnStopLaser.Visible = on;
            btnTimeWindowConfig.Enabled = on;
            if (!rtDirector.NanoIR.IRAcquiring)
                m_btnAlignLaser.Enabled = rtDirector.NanoIR.IsIRLaserStartupComplete;

            // Plot increments are derived from the acquisition settings. For example, a 50000 Hz
            // sample rate gives 50 kHz, so deflection samples are 1/50 = 0.02 ms apart, and with a
            // SampleSize of 1024 each FFT bin is 50/1024 ≈ 0.049 kHz wide.
            var sampleRate_kHz = rtDirector.NanoIR.IR6455Config.SampleRateValue() / 1000.0;
            // Uses default background settings when the config has none, so the laser power plot
            // still gets a sample rate.
            var bgSampleRate_kHz = (ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).sampleRate.ConvertValue(Lorvovia.Metric.Prefix.kilo);
            m_deflectionPlot.DefaultIncrement = 1.0 / sampleRate_kHz;
            m_fftPlot.DefaultIncrement = sampleRate_kHz / rtDirector.NanoIR.IR6455Config.SampleSize;
            m_laserPowerPlot.DefaultIncrement = 1.0 / bgSampleRate_kHz;

            m_defMeter.Reset();
            m_fftMeter.Reset();
        }

        private void NanoIR_IRLaserStopped()
        {         
            bool on = rtDirector.NanoIR.IRLaserOn;
            // Start is allowed only when the laser is ready, startup is complete, and neither an
            // acquisition nor array mode is running.
            m_btnStartLaser.Enabled = (LaserIsReady && rtDirector.NanoIR.IsIRLaserStartupComplete && !rtDirector.NanoIR.IRAcquiring && !rtDirector.NanoIR.ArrayMode);
            m_btnStartLaser.Visible = !on;
            m_btnStopLaser.Visible = on;
            btnTimeWindowConfig.Enabled = on;

            // The live plots are hidden until new co-averaged data makes them visible again.
            m_deflectionPlot.Visible = false;
            m_fftPlot.Visible = false;

            m_defMeter.Reset();
            m_fftMeter.Reset();
        }

        /// <summary>
        /// Maps the laser startup status to the panel's status indicator. Statuses other than the
        /// three handled here leave the indicator unchanged.
        /// </summary>
        private void NanoIR_LaserReady(object sender, IRLaserStartupEventArgs e)
        {
            if (e.Status == IRLaserStartupEventArgs.StartupStatus.Ready)
            {
                SetLaserStatus(true);
            }
            else if (e.Status == IRLaserStartupEventArgs.StartupStatus.WarmingUp)
            {
                SetLaserWarning("IR Laser Warming Up");
            }
            else if (e.Status == IRLaserStartupEventArgs.StartupStatus.Failed)
            {
                SetLaserError("IR Laser Error");
            }

            // If not mirage, force sync of pulse parameters with UI
            if (LaserIsReady && (rtDirector.NanoIR.IsMirage == false))
                UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(IRPulseParameters));
        }

        private void NanoIR_Trig2LaserPulseEnabledChanged(bool bEnabled)
        {
            // Same capability-based visibility rules as in NanoIR_InitializeHardware.
            // ResumeLayout(false) followed by PerformLayout forces one explicit relayout after all
            // the changes.
            m_layoutGeneral.SuspendLayout();
            //	Update parameter panel
            m_paramPulseRate.Visible = rtDirector.NanoIR.IRSupportsPulseRate;
            m_paramDutyCycle.Visible = rtDirector.NanoIR.IRSupportsDutyCycle || rtDirector.NanoIR.IRSupportsPulseWidth;
            m_paramPulseWidth.Visible = rtDirector.NanoIR.IRSupportsPulseWidth || rtDirector.NanoIR.IRSupportsDutyCycle;
            m_rbDutyCycle.Visible = m_rbPulseWidth.Visible = true;
            btnPulseTune.Visible = rtDirector.NanoIR.IRSupportsPulseRate;
            m_layoutGeneral.ResumeLayout(false);
            m_layoutGeneral.PerformLayout();
        }

        private void NanoIR_IRBackgroundChanged(IRBackground irBackground)
        {
            // Two separate flags are computed here. The group is visible when the power maximizer
            // is enabled in config and at least one of the two polarizer types is absent. It is
            // enabled when the feature is on and a background is present.
            var enabled = ConfigFile<ConfigFileNanoIR>.Config.Enable.PowerMaximizer && ((rtDirector.Actuators.IRRotaryPolarizerEnabled == false) || (rtDirector.Actuators.IsWireGridPolarizerEnabled == false));
            var bEnabled = ConfigFile<ConfigFileNanoIR>.Config.Enable.PowerMaximizer && (rtDirector.NanoIR.IRBackground != null);
            m_gbPowerMaximizer.Enabled = bEnabled;
            m_gbPowerMaximizer.Visible = enabled;
            // If the group is hidden or disabled, its checkbox is cleared so the feature cannot
            // stay active while the user cannot reach it.
            if (enabled == false || bEnabled == false)
                m_chkPowerMaxEnabled.Checked = false;

            // refresh display
            UpdatePowerMaximizer();
        }

        private void NanoIR_IRLaserWavelengthChanged(double invCm)
        {
            // The flag is raised only while the text box is set from the laser's wavelength, and
            // the finally block always clears it, even if the setter throws.
            suppressWavenumberUpdate = true;
            try
            {
                m_tbWavenumber.ValueCenti = invCm;
            }
            finally
            {
                suppressWavenumberUpdate = false;
            }
        }

        private void NanoIR_IRLaserPulseRateChanged(double pulseRateKHz)
        {
            if (InvokeRequired)
            {
                // Blocks until the UI thread has run this same handler with the value, then
                // returns so the assignment below never runs off the UI thread.
                Invoke((Action<double>)NanoIR_IRLaserPulseRateChanged, pulseRateKHz);
                return;
            }

            m_tbPulseRate.ValueKilo = pulseRateKHz;
        }

        private void NanoIR_IRLaserBandwidthChanged(object sender, EventArgs e)
        {
            UpdateIRRangeLimits();
        }

        private void NanoIR_IRPulseParametersInvalidated()
        {
            try
            {
                // Pulse parameters are pushed again only while the director is in NanoIR
                // acquisition mode. In other modes the invalidation is ignored.
                if (rtDirector.AcquisitionMode == DirectorOfRealtimeManagement.AcqMode.NanoIR)
                {
                    UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(IRPulseParameters));
                }
            }
            catch (Exception ex) { Program.ShowErrorMessage(ex, "Error"); }
        }

        private void NanoIR_IRLaserErrorDetected(object sender, EventArgs e)
        {
            //	Cancel acquisition
            CancelACQ();
        }

        //	Callback starting acquisition
        private void NanoIR_IRACQBegin(double startWaveNum, double endWaveNum, int numPts)
        {
            // During an acquisition both laser buttons are disabled and Stop is shown, so the
            // laser cannot be toggled mid-scan. The optimize buttons are also disabled.
            m_btnStartLaser.Enabled = false;
            m_btnStopLaser.Enabled = false;
            m_btnStartLaser.Visible = false;
            m_btnStopLaser.Visible = true;
            m_btnAlignLaser.Enabled = rtDirector.NanoIR.IsIRLaserStartupComplete;
            m_btnOptimizeIRToolStripButton.Enabled = false;
            m_btnOptimizeIRToolStripButton2.Enabled = false;

            m_defMeter.Reset();
            m_fftMeter.Reset();
        }

        //	Callback from Director upon completion of acquisition
        private void NanoIR_IRACQComplete()
        {
            m_deflectionPlot.Visible = false;
            m_fftPlot.Visible = false;

            m_defMeter.Reset();
            m_fftMeter.Reset();

            // Turns the bandpass defeat off once the acquisition has ended.
            BandpassDefeat(false);

            // Re-sends the panel's wavenumber after the scan, since the acquisition may have left
            // the laser at another value.
            UpdateWavenumber();

            //	Restore the feedback signal on the trace channel out on the z channel
            rtDirector.AFM.DoUpdateZFeedback();
        }

        /// <summary>
        /// Handles one co-averaged data block. The channel decides which plot gets it, and blocks
        /// are ignored unless an acquisition is running or the laser's Stop button is showing.
        /// </summary>
        private void NanoIR_RxCoAverageData(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
        {
            //	Update plots
            try
            {
                if (rtDirector.NanoIR.IRAcquiring || m_btnStopLaser.Visible)
                {
                    if (channel == CoAverageChannel.Deflection)
                    {
                        m_graphDeflection.BeginUpdate();
                        try
                        {
                            // Null or empty data clears the plot instead of plotting, but the plot
                            // is still made visible.
                            if (data != null && data.Length != 0)
                            {
                                // PlotY can move the cursor, so its X position is saved first and
                                // put back afterwards, which keeps it where the user placed it.
                                double _xCursorValue = xyCursor2.XPosition;
                                m_deflectionPlot.PlotY(data);
                                xyCursor2.XPosition = _xCursorValue;
                            }
                            else
                            {
                                m_deflectionPlot.ClearData();
                            }
                            m_deflectionPlot.Visible = true;
                            m_laserPowerPlot.Visible = false;
                        }
                        finally
                        {
                            m_graphDeflection.EndUpdate();
                        }
                        
                        if(!Settings.IsMirage)
                        {
                            // The peak-to-peak meters are updated only on non-Mirage systems.
                            m_defMeter.Value = CalculatePeakToPeakAmplitude(data);
                        }

                    }
                    else if (channel == CoAverageChannel.FFT)
                    {
                        m_graphFFT.BeginUpdate();
                        try
                        {
                            if (data != null && data.Length != 0)
                            {
                                double _xCursorValue = xyCursor1.XPosition;

                                // get an array of the data to display eliminating negative frequencies and adjusting to our display range

                                double displayScalar = ConfigFile<ConfigFileNanoIR>.Config.Display.FFTRangeScalar;
                                // The configured scalar is clamped to [0.01, 1] and then used on
                                // the first half of the spectrum.
                                displayScalar = Math.Max(0.01, Math.Min(1.0, displayScalar));

                                // For example, 1024 points with a scalar of 0.5 give
                                // ceil(0.5*1024*0.5) = 256 points, and a scalar of 1 gives 512.
                                // The result is kept between 2 and data.Length, so 3 points with a
                                // scalar of 0.01 give ceil(0.015) = 1, which is raised to 2.
                                int displayRange = (int)Math.Ceiling(0.5 * data.Length * displayScalar);
                                displayRange = Math.Max(2, Math.Min(data.Length, displayRange)); // range between the minimum and maximum possible plot 

                                m_fftPlot.PlotY(data, 0, displayRange, m_fftPlot.DefaultStart, m_fftPlot.DefaultIncrement);

                                xyCursor1.XPosition = _xCursorValue;
                            }
                            else
                            {
                                m_fftPlot.ClearData();
                            }
                            m_fftPlot.Visible = true;
                        }
                        finally
                        {
                            m_graphFFT.EndUpdate();
                        }
                        
                        if(!Settings.IsMirage)
                        {
                            m_fftMeter.Value = CalculatePeakToPeakAmplitude(data);
                        }
                    }
                    else if (channel == CoAverageChannel.IR_Monitor && !rtDirector.NanoIR.IRPowerAcqEnabled)
                    {
                        if (data != null && data.Length != 0)
                        {
                            m_laserPowerPlot.PlotY(data);
                        }
                        else
                        {
                            m_laserPowerPlot.ClearData();
                        }
                        m_laserPowerPlot.Visible = true;
                        m_deflectionPlot.Visible = false;
                        m_fftPlot.Visible = false;
                    }
                }
            }
            catch (Exception ex) { Program.ShowErrorMessage(ex, "IR meter errror"); }
 
         }

        private void statusTimer_Tick(object sender, EventArgs e)
        {
            // Each tick flips the LED while the laser is on, which makes it blink at the timer's
            // interval. Otherwise the LED is held off.
            if (rtDirector.NanoIR.IRLaserOn)
                m_ledLaser.Enabled = !m_ledLaser.Enabled;
            else
                m_ledLaser.Enabled = false;
        }

        private void m_btnAcquire_Click(object sender, System.EventArgs e)
        {
            try
            {
                var control = (IArrayController2)this;
                if (control == null) { throw new Exception("Control interface not as expected."); }

                // Nothing is queued unless BeginArray succeeds, and each path after that ends with
                // exactly one EndArray call.
                if (ArrayControllerResult.Success != control.BeginArray())
                { return; }
                // The scans run on a thread-pool thread so the UI stays responsive. The finally
                // block calls EndArray whether the scans finish, abort or throw.
                if (!ThreadPool.QueueUserWorkItem((_) =>
                {
                    try
                    {
                        // With spectra co-averaging on, a single scan at index 0 is run. Otherwise
                        // spectraCount scans run in order, and the loop checks cxEvent before each
                        // one so a cancel stops before the next scan begins.
                        if (UseSpectraCoaveraging)
                        {
                            var res = control.StartScan(0, cxEvent);
                            if (res == ArrayControllerResult.Abort)
                            { return; }
                        }
                        else
                        {
                            for (int i = 0; i < spectraCount; ++i)
                            {
                                if (cxEvent.WaitOne(0))
                                { return; }

                                var res = control.StartScan(i, cxEvent);
                                if (res == ArrayControllerResult.Abort)
                                { return; }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Error Acquiring Spectrum");
                    }
                    finally
                    {
                        control.EndArray();
                    }
                }))
                {
                    // If the work item could not be queued, the array begun above is ended here
                    // before the error is reported.
                    control.EndArray();
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex) { Program.ShowErrorMessage(ex, "Error"); }
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            try { CancelACQ(); }
            catch (Exception ex) { Program.ShowErrorMessage(ex, "Error"); }
        }

        private void m_btnArray_Click(object sender, System.EventArgs e)
        {
            // Only one array window exists at a time, and the Array button stays disabled while it
            // does. Later clicks just show the existing window again.
            if (arrayForm == null)
            {
                arrayForm = new UtilityArray(this);
                arrayForm.Text = "IR Spectra Array";
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelIR));
                // Reuses this panel's Array button image from its own resources for the array
                // window's scan button.
                arrayForm.scanToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("m_btnArray.Image")));
                arrayForm.LoadRTManager(rtDirector);
                m_btnArray.Enabled = false;
                //this is not applicable for IR S&H and would only confuse.
                arrayForm.parameterCreateTTM.Visible = false;             
            }

            arrayForm.Show(this);
            // The closing handler is attached here on every Show, and arrayForm_FormClosing
            // detaches it.
            arrayForm.FormClosing += arrayForm_FormClosing;
            arrayForm.m_chkCreateTTM.Checked = false;   
        }

        void arrayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the director is in array mode the reference is kept and the button stays
            // disabled, so the window survives a close attempt during an array run.
            if (arrayForm != null && !rtDirector.NanoIR.ArrayMode)
            {
                arrayForm.FormClosing -= arrayForm_FormClosing;
                arrayForm = null;
                m_btnArray.Enabled = true;
            }
        }

        private void m_btnStartLaser_Click(object sender, EventArgs e)
        {
            try
            {
                // Start is disabled at once so it cannot be clicked twice. A running AFM scan is
                // stopped before the laser starts.
                m_btnStartLaser.Enabled = false;
                if (rtDirector.AFM.IsScanning)
                {
                    rtDirector.AFM.ScanStop();
                }
                // cxEvent is reset before it is passed to StartIR, so a cancel left over from an
                // earlier operation does not abort this start at once.
                cxEvent.Reset();
                StartIR(cxEvent, (ex) =>
                {
                    if (ex != null)
                    {
                        Program.ShowErrorMessage(ex, "IR Laser Error");
                    }
                    // The completion callback can run off the UI thread, so Start is re-enabled
                    // through BeginInvoke, whether the start failed or succeeded.
                    BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            m_btnStartLaser.Enabled = true;
                        }
                        catch (Exception err) { Program.ShowErrorMessage(err, "Error"); }
                    }));
                });
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
                m_btnStartLaser.Enabled = true;
            }
        }

        private void m_btnStopLaser_Click(object sender, EventArgs e)
        {
            try
            {
                // Any error reported when the laser finishes stopping is shown. This handler does
                // not change any buttons.
                StopIR((ex) =>
                {
                    if (ex != null)
                    {
                        Program.ShowErrorMessage(ex, "IR Laser Error");
                    }
                });
            }
            catch (Exception ex) { Program.ShowErrorMessage(ex, "Error Stopping Laser"); }
        }

        private void m_btnAlignLaser_Click(object sender, EventArgs e)
        {
            try
            {
                m_btnAlignLaser.Enabled = false;
                m_btnAlignLaserComplete.Enabled = false;
                cxEvent.Reset();
                // The IR laser is stopped through the ILaserControl interface first, and the
                // alignment laser is turned on only from that stop's completion callback.
                var laser = rtDirector.NanoIR as ILaserControl;
                if (laser == null) { throw new Exception("RTM does not support required laser control interface."); }
                laser.Stop(cxEvent, (err) =>
                {
                    // The on flag starts false, so if the stop or the turn-on fails the buttons
                    // fall back to Align enabled and Complete disabled.
                    bool on = false;
                    try
                    {
                        if (err != null)
                        { throw err; }
                        rtDirector.NanoIR.TurnOnAlignmentLaser(true, cxEvent, null);
                        on = rtDirector.NanoIR.AlignLaserOn;
                    }
                    catch (Exception ex) { Program.ShowErrorMessage(ex, "Align Laser Error"); }
                    finally
                    {
                        // Invoke blocks the callback thread until the UI thread has set the
                        // buttons from the final state of on.
                        Invoke((Action)(() =>
                        {
                            try
                            {
                                m_btnAlignLaser.Enabled = !on;
                                m_btnAlignLaserComplete.Enabled = on;
                            }
                            catch (Exception ex) { Program.ShowErrorMessage(ex, "Error"); }
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                // If starting the sequence throws right away, Align is re-enabled so the user can
                // try again.
                m_btnAlignLaser.Enabled = true;
                m_btnAlignLaserComplete.Enabled = false;
                Program.ShowErrorMessage(ex, "Error Starting Align Laser");
            }
        }

        private void m_btnAlignLaserComplete_Click(object sender, EventArgs e)
        {
            try
            {
                m_btnAlignLaser.Enabled = false;
                m_btnAlignLaserComplete.Enabled = false;
                cxEvent.Reset();
                // The callback may run off the UI thread. A button update error caught inside the
                // blocking Invoke is stored in exObj and rethrown afterwards. It is then merged
                // with any error from turning the laser off, using an AggregateException when both
                // exist, and shown once.
                rtDirector.NanoIR.TurnOffAlignmentLaser(cxEvent, (on, err) =>
                {
                    try
                    {
                        Exception exObj = null;
                        Invoke((Action)(()=>{
                            try
                            {
                                m_btnAlignLaser.Enabled = rtDirector.NanoIR.IsIRLaserStartupComplete;
                                m_btnAlignLaserComplete.Enabled = false;
                            }
                            catch (Exception ex2) { exObj = ex2; }
                        }));
                        if (exObj != null)
                        { throw exObj; }
                    }
                    catch (Exception ex) { err = err == null ? ex : new AggregateException(err, ex); }
                    if (err != null)
                    { Program.ShowErrorMessage(err, "Align Laser Error"); }
                });
            }
            catch (Exception ex)
            {
                m_btnAlignLaser.Enabled = rtDirector.NanoIR.IsIRLaserStartupComplete;
                m_btnAlignLaserComplete.Enabled = false;
                Program.ShowErrorMessage(ex, "Error Stopping Align Laser");
            }
        }

        private void btnAlignLaserToProbe_Click(object sender, EventArgs e)
        {
            try
            {
                // The tip wizard opens only when both OAPX2 and OAPY2 actuators are defined and
                // the AFM control object is available. Otherwise an error is shown.
                if(!(rtDirector.Actuators.OAPX2 != null && rtDirector.Actuators.OAPY2 != null))
                { throw new Exception("System does not define required alignment actuators."); }
                var ctrl = Program.TheMainForm.GetAFMControls();
                if(ctrl == null)
                { throw new Exception("Unable to obtain probe control object."); }
                ctrl.ShowLoadTipWizard(true);
            }
            catch (Exception ex) { Program.ShowErrorMessage(ex, "Error"); }
        }

        private void m_btnOptimizeIRToolStripButton_Click(object sender, EventArgs e)
        {
			UtilityIROptimizeWPF dlgOptimize = null;

            try
            {
                // The AFM mode is read before any hot-swap coercion, so the config chosen below is
                // for the mode the user was in.
                bool bAFMIRMode = AnalysisStudio.AFM.AFMMode.TapAFMIR == rtDirector.AFM.AFMMode;
                if (rtDirector.AFM.IsHotSwapRequired)
                {
                    rtDirector.AFM.CoerceAFMMode(AnalysisStudio.AFM.AFMMode.Contact);
                }

                // The acquisition thread is halted while the dialog runs and restarted after it
                // closes. If an exception skips the restart, the thread stays halted.
                rtDirector.NanoIR.HaltACQThread();

                // The wavenumber is saved before the dialog opens and written back afterwards, so
                // the laser returns to the user's value after the optimization.
                var origWavenumber = Math.Round(m_tbWavenumber.ValueCenti, 6);

				// The config is chosen in a fallback chain. Tapping AFM-IR mode first tries its
				// own config, then the general config, then new defaults. A config with no
				// channels takes the default channels.
				var config = (bAFMIRMode)
                    ? ConfigFile<ConfigFileNanoIR>.Config.OptimizeConfigTapAFMIR
                    : null;

				if (config == null)
				{
					config = ConfigFile<ConfigFileNanoIR>.Config.OptimizeConfig;
				}

				if (config == null)
                {
                    config = new OptimizeConfig();
                    config.SetAFMIRDefaults();
                }

				if (config.channels == null)
				{
					var defaultConfig = new OptimizeConfig();
					defaultConfig.SetAFMIRDefaults();

					config.channels = defaultConfig.channels;
				}

				dlgOptimize = new UtilityIROptimizeWPF(rtDirector, Math.Round(m_tbWavenumber.ValueCenti, 6), m_tbLaserPower.Value, m_tbPolarization.Value, config);
                // Sets the panel as the WPF dialog's owner window, so the modal dialog stays above
                // it.
                new WindowInteropHelper(dlgOptimize).Owner = this.Handle;

                bool? dialogResult = dlgOptimize.ShowDialog();

                // The edited config is saved and serialized only when the dialog returns true. It
                // goes to the tapping slot or the general slot, whichever matches the mode.
                if (dialogResult.HasValue && dialogResult.Value)
                {
                    config = dlgOptimize.Config;

                    if (config != null)
                    {
                        if (bAFMIRMode)
                        {
                            ConfigFile<ConfigFileNanoIR>.Config.OptimizeConfigTapAFMIR = config;
                        }
                        else
                        {
                            ConfigFile<ConfigFileNanoIR>.Config.OptimizeConfig = config;
                        }

                        ConfigFile<ConfigFileNanoIR>.Serialize();
                    }

                    PushIRPower(dlgOptimize.PowerValue);
                }

                m_tbWavenumber.ValueCenti = origWavenumber;
                UpdateWavenumber();

                Program.TheMainForm.SetIROptimizeOffsetString(rtDirector.Actuators.IRFocusOffsetString);

                rtDirector.NanoIR.IRCoAverageStartACQThread();
            }
            catch (Exception ex) { Program.ShowErrorMessage(ex, "Optimize Error"); }
			finally
            {
                // Gain and the lock-in idle time constant are restored after every optimize, each
                // with its own error handler, so a failure in one does not skip the other.
                try { UpdateGain(); }
                catch (Exception ex) { Program.ShowErrorMessage(ex, "Error"); }

                try { SetLockinIdleTimeConstant(); }
                catch (Exception ex) { Program.ShowErrorMessage(ex, "Error"); }
			}
        }

        private void m_btnOptimizeIRToolStripButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // This older optimize dialog runs with both lasers off. The hot-swap coercion to
                // contact mode happens after the dialog is created but before it is shown.
                rtDirector.NanoIR.IRStopLaser(false);
                rtDirector.NanoIR.TurnOffAlignmentLaser();

                using (UtilityIROptimize frm = new UtilityIROptimize(rtDirector, Math.Round(m_tbWavenumber.ValueCenti, 6), ImagingCoaveragesLog2, m_tbLaserPower.Value, m_tbPolarization.Value))
                {
                    if (rtDirector.AFM.IsHotSwapRequired)
                    {
                        rtDirector.AFM.CoerceAFMMode(AnalysisStudio.AFM.AFMMode.Contact);
                    }

                    frm.ShowDialog();
                    UpdateWavenumber();
                    Program.TheMainForm.SetIROptimizeOffsetString(rtDirector.Actuators.IRFocusOffsetString);
                }
            }
            catch (Exception ex) { Program.ShowErrorMessage(ex, "Optimize Error"); }
            finally { UpdateGain(); }
        }

        private void m_btnReset_Click(object sender, EventArgs e)
        {
            // Clears both peak-to-peak meters.
            m_defMeter.Reset();
            m_fftMeter.Reset();
        }
    }



}
