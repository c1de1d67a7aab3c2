/*
 * Runs the s-SNOM panel's background threads and its array-acquisition hooks, and keeps several
 * controls in step with the hardware. KillThreads stops the focus monitor and signal meter loops
 * through the shared killThreadsEvent, joining each thread and interrupting it if the join times
 * out. The signal meter thread posts sample-and-display work to the UI thread until either kill
 * event is set. The IArrayController2 methods run a sequence: BeginArray clears the static abort
 * event and enters array mode, StartScan takes one spectrum per array point, and EndArray leaves
 * array mode. Other helpers rebuild the discrete polarizer, power and reference-arm lists and
 * colour-code the reference status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Utilities;
using Lorvovia.Stage;
using Lorvovia.Ir6455Usb;
using Lorvovia.Plot;
using AnalysisStudio.Actuators;
using AnalysisStudio.NanoIR;
using Lorvovia.Exceptions;
using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using EventArgs = System.EventArgs;
using AnalysisStudio.AFM;
using Aerotech.Ensemble;
using NationalInstruments;



namespace AnalysisStudio.SNOM
{
    public partial class ControlPanelSNOM : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, ISNOMInterferogramConsumer, ISNOMConsumer, IPointSpectraConsumer, ISNOMBroadbandConsumer
    {
        /// <summary>
        /// Static abort event shared by every instance. Being manual-reset, it stays set until
        /// Reset. BeginArray and StartScan poll it to abort. BeginArray, ResetAbortEvent and the
        /// cancel path of StartScan reset it. StartScan's cxEvent parameter hides this field, so
        /// that method writes ControlPanelSNOM.cxEvent for the static one.
        /// </summary>
        private static EventWaitHandle cxEvent = new ManualResetEvent(false);

        #region Disposal and Reset

        #region Public Members

        /// <summary>
        /// Cause the UI to revert to its default state.
        /// </summary>
        /// <remarks>The <see cref="ControlPanelSNOM"/> itself has no mechanism for assuring that all necessary UI updates will performed
        /// in a timely manner in response to an abort request.  This method must be invoked by a parent container to achieve the desired
        /// effect.  This function draws from the same method utilized by <see cref="DirectorOfRealtimeManagement"/>.</remarks>
        public void UiReset()
        {
            rtDirector.DoEnableControls();
            // Clear the abort request after re-enabling controls, so the next array or scan does
            // not abort straight away.
            ResetAbortEvent();
        }

        public override void KillThreads()
        {
            // The base shutdown runs first, then the kill event is set for both loops of this
            // panel.
            base.KillThreads();

            // Both MonitorThread and SignalMeterThread wait on this handle and leave their loops
            // once it is set.
            killThreadsEvent.Set();

            if (monitorThread != null)
            {
                if (!monitorThread.Join(TimeOutThreadJoin)) monitorThread.Interrupt(); // Mono raises an interrupt that finds the thread leaving at its exit, unhandled
                // The second Join's result is not checked, so the method returns after at most two
                // timeouts per thread, whether or not the thread has ended.
                monitorThread.Join(TimeOutThreadJoin);
            }
            if( signalThread != null )
            {
                if (!signalThread.Join(TimeOutThreadJoin)) signalThread.Interrupt(); // Mono raises an interrupt that finds the thread leaving at its exit, unhandled
                signalThread.Join(TimeOutThreadJoin);
            }
        }
        #endregion  // Public Members

        #region Private Members

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose (disposing true), not when
        /// called from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion  // Private Members

        #endregion  // Disposal and Reset

        #region IRegistryPersistence

        /// <summary>
        /// Plain holder for the registry-persisted state: the active and multi spectra
        /// configurations, plus the multi-enable and point-resolution flags. It has no logic of its
        /// own.
        /// </summary>
        public class SettingsPersistenceObject
        {
            #region Fields

            public SpectraConfiguration ActiveConfig;
            public SpectraConfiguration MultiConfig;
            public Boolean EnableMulti;
            public Boolean PointResPrimacy;

            #endregion
        }

        #endregion

        #region Graph Cursors

        /// <summary>
        /// Each cursor and its timer are created only while the field is null. Calling this again
        /// adds no duplicate cursors to graphInterferogram. Both cursors snap to the nearest plot
        /// point and show only a vertical line. The primary cursor starts visible and the
        /// interleave cursor starts hidden. The timers are created stopped and get no interval
        /// here.
        /// </summary>
        private void ConfigureCursors()
        {
            if (cursorPrimary == null)
            {
                cursorPrimary = new NationalInstruments.UI.XYCursor();
                graphInterferogram.Cursors.Add(cursorPrimary);
                cursorPrimary.VerticalCrosshairMode = CursorCrosshairMode.Locked;
                cursorPrimary.HorizontalCrosshairMode = CursorCrosshairMode.Hidden;
                cursorPrimary.SnapMode = CursorSnapMode.NearestPoint;
                cursorPrimary.PointStyle = PointStyle.None;
                cursorPrimary.LabelDisplay = XYCursorLabelDisplay.None;
                cursorPrimary.AfterMove += new AfterMoveXYCursorEventHandler(cursorPrimary_AfterMove);
                cursorPrimary.Color = Color.DodgerBlue;
                cursorPrimary.XPosition = 0;

                timerPrimaryCursor = new System.Windows.Forms.Timer();
                timerPrimaryCursor.Stop();
                timerPrimaryCursor.Tick += new EventHandler(timerPrimaryCursor_Tick);
            }

            if (cursorInterleave == null)
            {
                cursorInterleave = new NationalInstruments.UI.XYCursor();
                graphInterferogram.Cursors.Add(cursorInterleave);
                cursorInterleave.VerticalCrosshairMode = CursorCrosshairMode.Locked;
                cursorInterleave.HorizontalCrosshairMode = CursorCrosshairMode.Hidden;
                cursorInterleave.SnapMode = CursorSnapMode.NearestPoint;
                cursorInterleave.PointStyle = PointStyle.None;
                cursorInterleave.LabelDisplay = XYCursorLabelDisplay.None;
                cursorInterleave.AfterMove += new AfterMoveXYCursorEventHandler(cursorInterleave_AfterMove);
                cursorInterleave.Visible = false;
                cursorInterleave.Color = Color.Tomato;
                cursorInterleave.XPosition = 0;

                timerInterleaveCursor = new System.Windows.Forms.Timer();
                timerInterleaveCursor.Stop();
                timerInterleaveCursor.Tick += new EventHandler(timerInterleaveCursor_Tick);
            }
        }

        #endregion

        #region Methods

        private void NotifyRotaryPolarizerEnableChanged()
        {
          // Layout is suspended while both visibilities change and resumed in finally, so a throw
          // from the actuator properties cannot leave the panel suspended.
          flowLayoutPanel1.SuspendLayout();
          try
          {
            // At most one of the continuous and discrete polarization parameters is shown. Both
            // are hidden when the rotary polarizer is disabled.
            paramPolarization.Visible = rtDirector.Actuators.IRRotaryPolarizerEnabled && !rtDirector.Actuators.IRRotaryPolarizerDiscretized;
            paramPolarizationDiscrete.Visible = rtDirector.Actuators.IRRotaryPolarizerEnabled && rtDirector.Actuators.IRRotaryPolarizerDiscretized;
          }
          finally
          {
            flowLayoutPanel1.ResumeLayout(true);
          }
        }

        private void BuildDiscretePolarizationList()
        {
            // The list is always cleared first. If no discrete values exist or the polarizer is
            // not discretized, the combo stays empty.
            cbPolarizationDiscrete.Items.Clear();
            List<double> rp = rtDirector.Actuators.GetRotaryPolarizerDiscreteValues();
            if (rp != null && rtDirector.Actuators.IRRotaryPolarizerDiscretized)
            {
                foreach (var r in rp)
                    cbPolarizationDiscrete.Items.Add(new ManagerRealTimeActuators.DiscretePolarization(r));

                // The combo preselects the discrete value nearest the trackbar's current
                // polarization. The match below uses exact double equality, so an entry is
                // selected only if it equals the returned value exactly. Otherwise nothing is
                // selected.
                double closest = rtDirector.Actuators.GetRotaryPolarizerNearestDiscreteValue(tbPolarization.Value);
                foreach (var item in cbPolarizationDiscrete.Items)
                {
                    if ((item as ManagerRealTimeActuators.DiscretePolarization).Value == closest)
                    {
                        cbPolarizationDiscrete.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        private void BuildDiscretePowerList()
        {
            // Same scheme as the polarization list, gated on the mesh attenuator being enabled and
            // keyed on the laser power trackbar's ValueHecto.
            cbLaserPowerDiscrete.Items.Clear();
            List<double> rp = rtDirector.Actuators.GetMeshAttenuatorDiscretePowers();
            if (rp != null && rtDirector.Actuators.IRMeshAttenuatorEnabled)
            {
                foreach (var r in rp)
                    cbLaserPowerDiscrete.Items.Add(new Actuators.ManagerRealTimeActuators.DiscretePower(r));

                double closest = rtDirector.Actuators.GetMeshAttenuatorNearestPower(tbLaserPower.ValueHecto);
                foreach (var item in cbLaserPowerDiscrete.Items)
                {
                    if ((item as Actuators.ManagerRealTimeActuators.DiscretePower).Value == closest)
                    {
                        cbLaserPowerDiscrete.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        private void BuildRefArmAttenuatorList()
        {
            // Without reference-arm attenuator hardware, the combo is left exactly as it was.
            if (!rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator)
            {
                return;
            }
            // Keep the attenuator value on the reference arm from session to session.
            var oldText = cbRefArmAtten.Text;

            // On first load oldText is empty since no motor is connected, so fall back to the saved configuration.
            if (String.IsNullOrWhiteSpace(oldText))
            {
                oldText = ConfigFile<ConfigFileSNOM>.Config.General.RefArmAtten;
            }

            // The old text was captured above because clearing the items would lose the current
            // selection.
            cbRefArmAtten.Items.Clear();
            cbRefArmAtten.Items.AddRange(rtDirector.SNOM.HardwareInterface.RefArmAttens.ToArray());
            // Matching uses each item's ToString with ordinal, case-sensitive String.Equals, and
            // picks the first hit.
            var oldItem = cbRefArmAtten.Items.Cast<object>().ToList().Find(i => String.Equals(i.ToString(), oldText));
            if (oldItem != null)
            {
                cbRefArmAtten.SelectedItem = oldItem;
                return;
            }
            // if failed to re-select old item, fall back to first item.
            if (cbRefArmAtten.Items.Count > 0)
            {
                // An empty attenuator list leaves nothing selected.
                cbRefArmAtten.SelectedIndex = 0;
            }
        }

        Color GetAltColor(Color inColor)
        {
            return DataChannel.GetAltColor(inColor);
        }

        Color Lighten( Color inColor, Double factor )
        {
            return DataChannel.Lighten(inColor, factor);
        }

        /// <summary>
        /// Copies axes, colour, visibility and history capacity, then replots the data as an evenly
        /// spaced waveform. For example, x = {10, 12, 14, 16} gives start 10 and increment (16 -
        /// 10) / 3 = 2. Uneven x spacing is flattened to its mean step. With fewer than two x
        /// points, dst is just left cleared, which also avoids dividing by zero.
        /// </summary>
        private void CopyWaveform(NationalInstruments.UI.WaveformPlot src, NationalInstruments.UI.WaveformPlot dst)
        {
            dst.ClearData();
            dst.XAxis = src.XAxis;
            dst.YAxis = src.YAxis;
            dst.LineColor = src.LineColor;
            dst.Visible = src.Visible;
            dst.HistoryCapacity = src.HistoryCapacity;
            double[] xData = src.GetXData();
            if (xData != null && xData.Length > 1)
            {
                double[] yData = src.GetYData();
                double start = xData[0];
                double increment = ( xData[xData.Length-1] - xData[0] )/(xData.Length - 1);
                dst.PlotY( yData, start, increment );
            }
        }

        private void UpdateReferenceControls()
        {
            //set the reference label status
            bool bShow = rtDirector.HardwareConfig.HasSNOM && rtDirector.SNOM.IsBroadbandSpectraReady;
            // The reference group shows only with SNOM hardware in broadband-spectra mode. Its
            // status is recomputed only while shown.
            gbReference.Visible = bShow;
            if( bShow )
            {
                ReferenceStatus = GetBroadbandReferenceStatus();
            }
        }
        /// <summary>
        /// The checks run in order. Not broadband-ready gives NotLoaded. Automatic reference
        /// acquisition gives Automatic, whatever is stored. No stored reference gives NotLoaded.
        /// Otherwise the stored interferogram parameters are validated against the current ones,
        /// giving Loaded or Mismatched.
        /// </summary>
        private RefStatus GetBroadbandReferenceStatus()
        {
            if (!rtDirector.SNOM.IsBroadbandSpectraReady)
            {
                return RefStatus.NotLoaded;
            }
            if( AcqRefInterferogram )
            {
                return RefStatus.Automatic;
            }
            ManagerRealTimeSNOM.BroadbandReferenceInterferogram bri = rtDirector.SNOM.BroadbandReference;
            if ( bri == null )
            {
                return RefStatus.NotLoaded;
            }
            return ManagerRealTimeSNOM.Validate(bri.InterfParms, GetInterferogramParameters()) ? RefStatus.Loaded : RefStatus.Mismatched;
        }

        /// <summary>
        /// Routes the Enabled change through Program.AssureInvoke so worker threads can call it.
        /// </summary>
        public static void EnableControl(Control control, Boolean bEnable)
        {
            Program.AssureInvoke(control, () =>
            {
                control.Enabled = bEnable;
            });
        }

        /// <summary>
        /// Shows a modeless message form owned by this panel, centred from this panel's Location
        /// and size. It returns the form so the caller can pass it to an async preparation routine.
        /// </summary>
        private ActionFormMessage DisplayActionMessage(string msg)
        {
            // Display the dialog.
            ActionFormMessage afm = new ActionFormMessage(msg);

            afm.StartPosition = FormStartPosition.Manual;
            afm.Location = new Point(this.Location.X + this.Width / 2 - afm.Width / 2, this.Location.Y + this.Height / 2 - afm.Height / 2);

            afm.Show(this);

            return afm;
        }

        private void InitializeFocusControls()
        {
            Boolean bIsIROAPPresent = false;
            paramIRFocus.Visible = bIsIROAPPresent;
            if (bIsIROAPPresent)
            {
                // The monitor runs as a background thread so it does not hold the process open.
                // KillThreads stops it through killThreadsEvent.
                monitorThread = new System.Threading.Thread(new ThreadStart(MonitorThread));
                monitorThread.IsBackground = true;
                monitorThread.Name = "IR Focus Monitor";
                monitorThread.Start();
            }
        }

        /// <summary>
        /// Polls the IR focus position every 250 ms while the AFM is not engaging, and every 1 s
        /// while it is. Waiting on killThreadsEvent with a timeout acts as an interruptible sleep.
        /// Invoke updates the label synchronously on the UI thread before FocusPositionUpdated is
        /// raised. Errors from reading or displaying are swallowed so polling continues.
        /// </summary>
        private void MonitorThread()
        {
            try
            {
                while (!killThreadsEvent.WaitOne(0))
                {
                    if( !rtDirector.AFM.IsEngaging )
                    {
                        try
                        {
                         double dPt = rtDirector.Actuators.IROAPFocusGetDisplayValue();
                        labelIRFocusPos.Invoke(new Action<Label, string>((label, text) =>
                        {
                            label.Text = text;
                        }), labelIRFocusPos, string.Format("{0:0} pt", dPt));
                        FocusPositionUpdated?.Invoke(dPt);
                         }
                         catch
                         {
                         }
                        killThreadsEvent.WaitOne(250);
                    }
                    else
                    {
                        killThreadsEvent.WaitOne(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                // An interrupt from KillThreads counts as a normal exit. Any other exception is
                // reported to the user.
                if (ex is ThreadInterruptedException)
                {
                    return;
                }
                Program.ShowErrorMessage(new Exception("s-SNOM threading error. Please restart Analysis Studio.", ex), "Serious Error");
            }
        }
        #region Signal Meter

        /// <summary>
        /// Runs on the UI thread through the meter's BeginInvoke. With no channel selected it
        /// returns 0. After a sampling error the channel is cleared, so the error is shown once and
        /// later samples return 0 without retrying the hardware.
        /// </summary>
        private double SampleSNOMSignal()
        {
            try
            {
                if( signalChannel != null )
                {
                    return rtDirector.AFM.SampleChannel( signalChannel );
                }
            }
            catch (Exception ex)
            {
                signalChannel = null;
                Program.ShowErrorMessage(ex, "s-SNOM Error");
            }
            return 0;
        }

        private void StartSignalMeter()
        {
            // The old thread is joined before the kill event is cleared. Otherwise a thread that
            // had already seen the kill request and was leaving would still report IsAlive, no new
            // thread would start, and the meter would stop. This Join has no timeout.
            signalMeter.Reset();

            if (killSignalThreadEvent.WaitOne(0) && signalThread != null && signalThread.IsAlive)
            {
                signalThread.Join();
            }
            killSignalThreadEvent.Reset();
            if (signalThread == null || !signalThread.IsAlive)
            {
                signalThread = new Thread(SignalMeterThread);
                signalThread.IsBackground = true;
                signalThread.Name = "s-SNOM Signal Monitor";
                signalThread.Start();
            }
        }

        /// <summary>
        /// Only signals the thread. It leaves at its next WaitAny, within about 100 ms, and this
        /// call does not wait for it.
        /// </summary>
        private void StopSignalMeter()
        {
            killSignalThreadEvent.Set();
        }

        private void SignalMeterThread()
        {
            try
            {
                WaitHandle[] waitHandles = { killThreadsEvent, killSignalThreadEvent };
                IAsyncResult asyncResult = null;
                // 258 is WaitHandle.WaitTimeout, meaning neither the global nor the meter-specific
                // kill event is set.
                while (258 == WaitHandle.WaitAny(waitHandles, 0))
                {
                    // A new sample is posted only after the previous BeginInvoke has finished. A
                    // slow hardware read therefore cannot pile up work on the UI thread.
                    if (asyncResult == null || asyncResult.IsCompleted)
                    {
                        asyncResult = signalMeter.BeginInvoke(new Action(() =>
                        {
                            var signal = SampleSNOMSignal();
                            signalMeter.Value = signal;
                        }));
                    }
                    // Sleeps up to 100 ms, or less if a kill event is set. This caps sampling at
                    // about ten per second.
                    WaitHandle.WaitAny(waitHandles, 100);
                }
            }
            catch (Exception ex)
            {
                if (ex is ThreadInterruptedException)
                {
                    return;
                }
                Program.ShowErrorMessage(new Exception("s-SNOM threading error.  Please restart Analysis Studio.", ex), "SNOM Signal Error");
            }
        }
        #endregion

        // Map a record of the current status to a control.
        internal static String RefLabel(RefStatus status)
        {
            // Each of the four RefStatus values maps to a label. Any other value, such as an
            // out-of-range cast, throws.
            switch (status)
            {
                case RefStatus.NotLoaded: return "Not Loaded";
                case RefStatus.Loaded: return "Loaded";
                case RefStatus.Automatic: return "Automatic";
                case RefStatus.Mismatched: return "Mismatched";

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal static Color RefLabelColor(RefStatus status)
        {
            // Colour partner of RefLabel, with the same four cases and the same throw for anything
            // else.
            switch (status)
            {
                case RefStatus.NotLoaded: return Color.Gold;
                case RefStatus.Loaded: return Color.MediumAquamarine;
                case RefStatus.Automatic: return Color.LightSteelBlue;
                case RefStatus.Mismatched: return Color.LightCoral;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        // Sets the status control using color coding.
        internal RefStatus ReferenceStatus
        {
            get {  return referenceStatus; }
            // Load is disabled only in Automatic mode. Clear and Show are enabled only when a
            // reference is held, meaning Loaded or Mismatched. The finally block stores the value
            // even if a control update throws, so the getter still returns what was requested.
            set {
                try
                {
                    labelReferenceStatus.Text = RefLabel(value);
                    labelReferenceStatus.BackColor = RefLabelColor(value);
                    buttonLoadReference.Enabled = !RefStatus.Automatic.Equals(value);
                    buttonClearReference.Enabled = RefStatus.Loaded.Equals(value) || RefStatus.Mismatched.Equals(value);
                    buttonShowReference.Enabled = RefStatus.Loaded.Equals(value) || RefStatus.Mismatched.Equals(value);
                } finally {
                    referenceStatus = value;
                }
            }
        }

        /// <summary>
        /// Does nothing when broadband spectra are already ready. Otherwise it leaves a modeless
        /// message up while the asynchronous preparation runs.
        /// </summary>
        private void PrepareForBroadbandSpectraAcquisition()
        {
            //if imaging is ready, the system is ready for acquisition
            if (!rtDirector.SNOM.IsBroadbandSpectraReady)
            {
                //this will take a while, so put up a message dialog
                ActionFormMessage msgDlg = DisplayActionMessage("Configuring System For Spectra Acquisition...");
                //use the async method to allow for the message dialog
                rtDirector.SNOM.PrepareForSpectroscopyAsync(msgDlg);
                // We're done! The method will handle the rest.
            }
        }

        /// <summary>
        /// Imaging counterpart of the broadband preparation above, skipped when imaging is already
        /// ready.
        /// </summary>
        private void PrepareForImaging()
        {
            if (!rtDirector.SNOM.IsImagingReady)
            {
                //this will take a while, so put up a message dialog
                ActionFormMessage msgDlg = DisplayActionMessage("Configuring System For Imaging...");
                //use the async method to allow for the message dialog
                rtDirector.SNOM.PrepareForImagingAsync(msgDlg);
                // We're done! The method will handle the rest.
            }
        }
        #endregion

        #region IRealtimeComponent

        ArrayControllerResult IArrayController2.BeginArray()
        {
            // The abort event is cleared before PreAcquire runs, so only a request made during
            // PreAcquire is seen by the check below.
            cxEvent.Reset();
            rtDirector.DoDisableControls(this, true);

            try
            {
                // Runs any pre-acquisition subscribers. If one of them, or another thread, sets
                // cxEvent, controls are re-enabled and the array aborts before array mode is
                // entered.
                PreAcquire?.Invoke();

                if (cxEvent.WaitOne(0))
                {
                    rtDirector.DoEnableControls();
                    return ArrayControllerResult.Abort;
                }

                //set array mode will put up its own dialog
                rtDirector.SNOM.ArrayMode = true;
                return ArrayControllerResult.Continue;
            }
            catch (Exception ex)
            {
                //let's try to ensure that the array controller gets end called
                try
                {
                    ( (IArrayController2) this).EndArray();
                }
                catch (Exception e2)
                {
                    Program.ShowErrorMessage(e2, "Error Restoring Array Controller");
                }
                // After EndArray has tried to leave array mode and run OnAcqComplete, the original
                // exception is passed on to the caller.
                throw ex;
            }
        }

        void IArrayController2.EndArray()
        {
            try
            {
                // Errors are shown rather than thrown, so the caller's cleanup after EndArray goes
                // on.
                rtDirector.SNOM.ArrayMode = false;
                OnAcqComplete();
            }
            catch (Exception e2)
            {
                Program.ShowErrorMessage(e2, "EndArray Error");
            }
        }

        /// <summary>
        /// With a null callback it runs one scan synchronously. It returns null when the caller's
        /// cxEvent is set, Abort when the static abort event is set, and Continue otherwise. With a
        /// callback it returns null at once and reports the result from a thread-pool thread.
        /// </summary>
        ArrayControllerResult? IArrayController2.StartScan(int index, WaitHandle cxEvent, Action<ArrayControllerResult, Exception> callback)
        {
            // Checked before either mode, so a wrong system state throws to the caller even in
            // callback mode.
            if (!rtDirector.SNOM.IsSpectraReady)
            {
                throw new Exception("System is currently in improper state for spectrum acquisition.");
            }
            if (callback == null)
            {
                int wavenumbersPerScan = 1;
                if (cxEvent.WaitOne(0))
                {
                    return null;
                }

                if (ControlPanelSNOM.cxEvent.WaitOne(0))
                {
                    return ArrayControllerResult.Abort;
                }

                UpdateTC();
                // The flag is held only for the StartIR call and cleared in finally even if tuning
                // throws. StartIR receives the start wavenumber rounded to 6 decimals.
                suppressWavenumberUpdate = true;
                try
                {
                    StartIR(Math.Round(tbStartWavenumber.ValueCenti, 6), cxEvent);
                }
                finally
                {
                    suppressWavenumberUpdate = false;
                }

                if (cxEvent.WaitOne(0))
                {
                    return null;
                }
                if (IsAutoZeroSelected)
                {
                    rtDirector.SNOM.ZeroLockinPhase();
                }
                // The completion callback records any error and sets scanComplete. The wait below
                // can then tell success, failure and cancellation apart.
                ManualResetEvent scanComplete = new ManualResetEvent(false);
                Exception exObj = null;
                Action<Exception> completeCallback = (err) =>
                {
                    exObj = err;
                    scanComplete.Set();
                };

                InterferogramParameters interfParams = GetInterferogramParameters();
                // Broadband mode takes priority over point-spectrum mode. Both get one wavenumber
                // per scan and a progress reporter built from the same interferogram parameters.
                if (rtDirector.SNOM.IsBroadbandSpectraReady)
                {
                    SpectraConfigurationBroadband cfg = BroadbandConfiguration;
                    TaskProgressUpdater taskProgressUpdater = GenerateTaskProgressReporter(interfParams, cfg);
                    rtDirector.SNOM.BroadbandSpectrumStart(cfg, interfParams, Averages, CurTipLocation, AcqRefInterferogram ? RefTipLocation : null, ShowRawSpectra, SpectrumStyle, wavenumbersPerScan, taskProgressUpdater, completeCallback);
                }
                else if (rtDirector.SNOM.IsPointSpectraReady)
                {
                    SpectraConfiguration cfg = Configuration;
                    TaskProgressUpdater taskProgressUpdater = GenerateTaskProgressReporter(interfParams, cfg);
                    rtDirector.SNOM.PointSpectrumStart(cfg, interfParams, IsBiDirectional, HopParameters, CurTipLocation, RefTipLocation, SpectrumStyle, wavenumbersPerScan, taskProgressUpdater, completeCallback );
                }
                switch (WaitHandle.WaitAny(new WaitHandle[] { scanComplete, cxEvent }))
                {
                    case 0:
                        {
                            if (exObj != null)
                            {
                                throw new Exception("Spectrum acquisition failed.", exObj);
                            }
                            // Even a successful scan turns into Abort if an abort was requested
                            // while it ran.
                            return ControlPanelSNOM.cxEvent.WaitOne(0) ? ArrayControllerResult.Abort : ArrayControllerResult.Continue;
                        }

                    case 1:
                        {
                            // After cancelling, the code waits with no timeout for the completion
                            // callback so no acquisition is still running. It then clears the
                            // static abort event and returns Continue.
                            CancelAcq();
                            // Clean up any other operations that might be occuring.
                            scanComplete.WaitOne();
                            ControlPanelSNOM.cxEvent.Reset();
                            break;
                        }
                }

                return ArrayControllerResult.Continue;
            }
            // The worker calls StartScan with only index and cxEvent and requires a result. A null
            // result, as returned on cancellation, becomes an exception. The callback runs in
            // finally, so it fires exactly once, getting Abort and the exception on any failure.
            if (!ThreadPool.QueueUserWorkItem(delegate (object _)
            {
                Exception exObj = null;
                ArrayControllerResult result = ArrayControllerResult.Abort;
                try
                {
                    ArrayControllerResult? arrayControllerResult = ((IArrayController2)this).StartScan(index, cxEvent);
                    if (!arrayControllerResult.HasValue)
                    {
                        throw new Exception("'StartScan' did not return a result code as expected.");
                    }
                    result = arrayControllerResult.Value;
                }
                catch (Exception exObj2)
                {
                    exObj = exObj2;
                    result = ArrayControllerResult.Abort;
                }
                finally
                {
                    callback(result, exObj);
                }
            }))
            {
                // QueueUserWorkItem returning false means the work was not queued, so the callback
                // will not run.
                throw new Exception("Insufficient system resources.");
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Clear the abort request so the next acquisition can run.
        /// </summary>
        private void ResetAbortEvent()
        {
            cxEvent.Reset();
        }

        /// <summary>
        /// NotLoaded is 0, so a default RefStatus, like the initial referenceStatus field, reads as
        /// NotLoaded.
        /// </summary>
        internal enum RefStatus
        {
            NotLoaded = 0,
            Loaded,
            Automatic,
            Mismatched,
        }

        #region Inner Classes
        /// <summary>
        /// Meant for a using block. It holds one static monitor for its lifetime. The bool
        /// constructor also saves InCallback, sets it to the given state and restores it on
        /// Dispose. The parameterless constructor leaves InCallback untouched. Dispose must run on
        /// the thread that constructed it, because Monitor.Exit requires the owning thread. Nested
        /// use on one thread is allowed because Monitor is re-entrant.
        /// </summary>
        private class CallbackLock : IDisposable
        {
            #region Methods

            public CallbackLock()
            {
                System.Threading.Monitor.Enter(callbackLock);
            }

            public CallbackLock(Boolean bLockState) : this()
            {
                m_bCacheState = InCallback;
                InCallback = bLockState;
            }

            public void Dispose()
            {
                // A null cache means the parameterless constructor was used, so InCallback is not
                // restored.
                if (m_bCacheState != null)
                {
                    InCallback = m_bCacheState.Value;
                }
                System.Threading.Monitor.Exit(callbackLock);
            }

            #endregion

            #region Private Fields

            /// <summary>
            /// Static, so every CallbackLock in the process serializes on this one object.
            /// </summary>
            private static readonly object callbackLock = new object();
            private Boolean? m_bCacheState = null;

            #endregion
        }
        #endregion  // Inner Classes
    }
}
