/*
 * Runs a window that repeatedly sweeps the interferometer's reference mirror and shows the results
 * live. For each channel it draws trace and retrace lines on a graph, plots selected channels on a
 * history strip chart, and shows the peak-to-peak of a meter channel on a bar meter. Every
 * settings change only sets a restart event. The Continuous button starts a pool-thread loop that
 * notices the event, cancels the running acquisition and starts a new one with rebuilt plots and
 * parameters. A second thread polls the reference mirror axes into labels, mouse handlers jog
 * those axes, and closing halts both threads while pumping messages before unhooking events and
 * saving settings.
 */
namespace AnalysisStudio.SNOM
{
    using AnalysisStudio.Actuators;
    using Lorvovia;
    using Lorvovia.Config;
    using Lorvovia.Data;
    using Lorvovia.IRLaserCtrl;
    using Lorvovia.Metric;
    using Lorvovia.Utilities;
    using Microsoft.Win32;
    using NationalInstruments.UI;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Interop;
    using Range = NationalInstruments.UI.Range;

    public partial class UtilityAlignInterferometer : Form, IRealtimeComponent, IRegistryPersistence
    {
        #region Fields

        /// <summary>
        /// Set by LoadRTDirector. The Load handler, the close handler and most methods use it
        /// without a null check, so the form depends on the two-argument constructor having
        /// supplied it.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Separate window holding one control per reference-arm actuator. The Actuators toolbar
        /// button that shows it becomes visible only once InsertActuatorCtrl has added a control.
        /// </summary>
        private UtilityActuatorControl utilityActuators = new UtilityActuatorControl();
        /// <summary>
        /// Settings window whose change events are all hooked in the constructor. Every
        /// interferogram-related change ends in UpdateInterferogramParameters, and its abort
        /// request goes to the Stop handler.
        /// </summary>
        private AlignInterferometerSettings utilitySettings = new AlignInterferometerSettings();
        private ControlPanelSNOM parentSNOM;
        /// <summary>
        /// Axis positions captured when the director is loaded; the Reset button drives each axis
        /// back to them. They stay null for an axis the hardware lacks, which makes Reset skip that
        /// axis.
        /// </summary>
        private double? refMREFX;
        private double? refMREFY;

        private ManualResetEvent meterCancelEvent = new ManualResetEvent(true);
        private ManualResetEvent meterCompleteEvent = new ManualResetEvent(true);
        private Thread refPosThread;
        /// <summary>
        /// Both start set, so the position thread counts as finished before it ever runs.
        /// StartRefPosThread resets both, and the thread sets the complete event in its finally
        /// block.
        /// </summary>
        private ManualResetEvent refPosCancelEvent = new ManualResetEvent(true);
        private ManualResetEvent refPosCompleteEvent = new ManualResetEvent(true);

        /// <summary>
        /// Holds the meter channel's units and prefix and turns the raw meter number into label
        /// text. It is replaced each time the meter channel changes.
        /// </summary>
        private DataValue meterDataValue = new DataValue();
        /// <summary>
        /// Channel records keyed by channel. UpdateMeterChannelsCache reuses an existing record for
        /// a channel instead of creating a new one.
        /// </summary>
        private Dictionary<DataChannel, object> acqChannels = new Dictionary<DataChannel, object>();
        /// <summary>
        /// Rolling sample window per meter channel. The acquisition callback adds every block for a
        /// listed channel and then updates the meter from that window's peak-to-peak.
        /// </summary>
        private Dictionary<DataChannel, DataBucket> meterBuckets = new Dictionary<DataChannel, DataBucket>();

        /// <summary>
        /// The cancel event stops the whole worker loop, and the complete event is set once that
        /// loop has finished its cleanup. Both start set, so a halt before any sweep returns at
        /// once.
        /// </summary>
        private ManualResetEvent interferogramCancelEvent = new ManualResetEvent(true);
        private ManualResetEvent interferogramCompleteEvent = new ManualResetEvent(true);
        /// <summary>
        /// Starts reset and is set by every settings change and at sweep start. The worker loop
        /// treats it as a request to cancel the current acquisition and begin a new one, and the
        /// data callback drops blocks while it is set.
        /// </summary>
        private ManualResetEvent interferogramRestartEvent = new ManualResetEvent(false);
        /// <summary>
        /// Set by the Capture button during a sweep. The data callback performs the capture at the
        /// next trace start and then resets it.
        /// </summary>
        private ManualResetEvent captureRequested = new ManualResetEvent(false);
        private bool suppressUpdate;
        private Dictionary<DataChannel, object> meterChannel = new Dictionary<DataChannel, object>();
        /// <summary>
        /// Per-channel plots, one for even (trace) line indexes and one for odd (retrace) ones.
        /// UpdateInterferogramTargets rebuilds them, and both the data callback and CaptureData
        /// read them.
        /// </summary>
        private Dictionary<DataChannel, NationalInstruments.UI.WaveformPlot> traceTargets = new Dictionary<DataChannel, NationalInstruments.UI.WaveformPlot>();
        private Dictionary<DataChannel, NationalInstruments.UI.WaveformPlot> retraceTargets = new Dictionary<DataChannel, NationalInstruments.UI.WaveformPlot>();
        /// <summary>
        /// Channel lists copied in by the settings window's change events. The worker reads them
        /// when it rebuilds targets and assembles the acquisition channel list.
        /// </summary>
        private DataChannel[] interferogramChannel;
        private DataChannel[] stripChartChannel;

        #endregion

        /// <summary>
        /// Hooks every settings event before any director is loaded. The meter is reset and Capture
        /// is disabled because no sweep parameters exist yet.
        /// </summary>
        public UtilityAlignInterferometer()
        {
            InitializeComponent();

            utilitySettings.InterferogramChannelChanged += utilitySettings_InterferogramChannelChanged;
            utilitySettings.StripChartChannelChanged += utilitySettings_StripChartChannelChanged;

            utilitySettings.MeterChannelChanged += utilitySettings_MeterChannelChanged;
            utilitySettings.MeterRange.ValueUpdated += MeterRange_ValueUpdated;

            utilitySettings.ReferenceStageChanged += utilitySettings_ReferenceStageChanged;
            utilitySettings.SweepStartValueChanged += InterferogramSweepStart_ValueUpdated;
            utilitySettings.SweepEndValueChanged += InterferogramSweepEnd_ValueUpdated;
            utilitySettings.PosSyncDistanceValueChanged += InterferogramPosSyncDistance_ValueUpdated;
            utilitySettings.AbortRequested += toolStripButtonAbort_Click;

            m_MeterSignal.Reset();
            m_ToolStripButtonCapture.Enabled = false;
        }
        /// <summary>
        /// Chains to the parameterless constructor, so the controls and settings hooks exist before
        /// the director is stored, the reference positions are recorded and the mirror controls are
        /// built.
        /// </summary>
        public UtilityAlignInterferometer(DirectorOfRealtimeManagement rtDirector, ControlPanelSNOM parent) : this()
        {
            parentSNOM = parent;

            LoadRTDirector(rtDirector);
            BuildActuatorControls();
        }
        #region Properties

        /// <summary>
        /// Converts between the history text box, whose value is in seconds, and a TimeSpan; a box
        /// value of 5 gives five seconds.
        /// </summary>
        private TimeSpan StripChartSpan
        {
            get { return TimeSpan.FromSeconds(m_TextBoxTimeSpan.Value); }
            set { m_TextBoxTimeSpan.Value = value.TotalSeconds; }
        }

        private ChannelDefinition SweepChannel { get { return rtDirector.SNOM.GetRefMirrorSweepChannelDef(); } }
        /// <summary>
        /// Each sweep value is cloned, so code here can read or change it without touching the
        /// settings window's copy; a null setting stays null.
        /// </summary>
        private DataValue SweepStart { get { var result = utilitySettings.SweepStart; return result == null ? null : result.Clone(); } }
        private DataValue SweepEnd { get { var result = utilitySettings.SweepEnd; return result == null ? null : result.Clone(); } }
        private DataValue SweepRate { get { var result = utilitySettings.SweepRate; return result == null ? null : result.Clone(); } }
        private DataValue DataRate { get { var result = utilitySettings.SweepDataRate; return result == null ? null : result.Clone(); } }
        private AnalysisStudio.Sweep.SweepParameters AcqParameters { get; set; }

        private bool PosSyncEnabled { get { return utilitySettings.PosSyncEnabled; } }
        private double PosSyncDistance { get { return utilitySettings.PosSyncDistance; } }
        /// <summary>
        /// Null when there is no reference mirror motor manager. InitializeInterferogramTargets
        /// then falls back to a -1 to 1 axis with an [au] caption.
        /// </summary>
        private IActuator Actuator { get { return rtDirector.Actuators.ReferenceMirrorMotorManager == null ? null : rtDirector.Actuators.ReferenceMirrorMotorManager.Actuator; } }

        /// <summary>
        /// True from StartInterferogramSweep until the acquisition reports completion or the worker
        /// cleans up. It decides whether Capture is handed to the running sweep and whether
        /// Continuous may be re-enabled.
        /// </summary>
        private bool IsSweeping { get; set; }

        #endregion

        /// <summary>
        /// Runs the action on the UI thread and blocks until it returns. An exception raised inside
        /// the marshalled delegate is caught there and rethrown on the calling thread, so worker
        /// threads see UI failures in their own try blocks.
        /// </summary>
        private void TryInvoke(Action action)
        {
            if (InvokeRequired)
            {
                Exception locEx = null;
                Invoke(new Action(() =>
                {
                    try { action(); }
                    catch (Exception ex) { locEx = ex; }
                }));
                if (locEx != null)
                {
                    throw locEx;
                }
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Used for retrace lines so each channel's retrace stands out from its trace. For example,
        /// DodgerBlue (30,144,255) becomes (225,111,0), while black inverts to white and is then
        /// pulled back to (225,225,225).
        /// </summary>
        private Color GetAltColor(Color inColor)
        {
            // Create an ARGB, which is the inverse (bitwise) of RGB
            Color outColor = Color.FromArgb(inColor.A, 255 - inColor.R, 255 - inColor.G, 255 - inColor.B);

            // To avoid really light Alt colors, make any really light (> 225) converted color to the same value
            if (outColor.R > 225 && outColor.G > 225 && outColor.B > 225)
                outColor = Color.FromArgb(inColor.A, 225, 225, 225);

            return outColor;
        }

        #region Meter

        /// <summary>
        /// When called off the UI thread it posts itself and returns before any control changes.
        /// After re-enabling everything it narrows the toolbar: Continuous only when the AFM is not
        /// scanning and no sweep runs, Stop always off, and Capture only once sweep parameters
        /// exist.
        /// </summary>
        private void EnableControls()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(EnableControls));
                return;
            }

            this.EnableWithChildren();
            this.m_ToolStripButtonContinuous.Enabled = !rtDirector.AFM.IsScanning && !IsSweeping;
            this.m_ToolStripButtonAbort.Enabled = false;
            this.m_ToolStripButtonCapture.Enabled = AcqParameters != null;
        }

        /// <summary>
        /// A disable request raised by this form itself, as StartInterferogramSweep raises, only
        /// blocks Continuous, so Stop and the other controls stay usable. A request from any other
        /// sender disables the whole form but keeps the Close button and its parents enabled.
        /// </summary>
        private void DisableControls(object sender)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<object>(DisableControls), sender);
                return;
            }

            if (sender is UtilityAlignInterferometer)
            {
                this.m_ToolStripButtonContinuous.Enabled = false;
            }
            else
            {
                this.DisableWithChildren();
                this.m_ButtonCancel.EnableWithParents();
            }
        }

        private void StartMeterThread()
        {
        }

        private void HaltMeterThread()
        {
        }

        /// <summary>
        /// Must run on the UI thread because it writes controls. The DataValue supplies the label's
        /// units and formatting.
        /// </summary>
        private void SetMeterValue(double value)
        {
            meterDataValue.Value = value;
            m_MeterSignal.Value = value;
            m_LabelSignal1Value.Text = meterDataValue.String;
        }

        /// <summary>
        /// Converts the bucket's peak-to-peak from base units (no prefix) into the channel's own
        /// prefix, then hands it to the UI thread with a blocking call.
        /// </summary>
        private void SetMeterValue(DataChannel key, DataBucket bucket)
        {
            double meterVal = DataValue.Convert(bucket.PeakToPeak, Prefix.none, key.Prefix);
            TryInvoke(() => { SetMeterValue(meterVal); });
        }


        /// <summary>
        /// Rebuilds the channel caches from the settings' meter channel. New dictionaries are
        /// filled first and then swapped in whole, so a reader never sees half-filled ones.
        /// </summary>
        private void UpdateMeterChannelsCache()
        {
            // The list holds only the settings' meter channel, so at most one channel survives the
            // null and disabled filter.
            var meterChannels = new List<DataChannel>() { utilitySettings.MeterChannel }.FindAll(x => (x != null) && (!x.IsDisabled)).Distinct().ToList();

            var oldAcqChannels = acqChannels;
            var newAcqChannels = new Dictionary<DataChannel, object>();
            var newMeterChannel = new Dictionary<DataChannel, object>();

            var oldMeterBuckets = meterBuckets;
            var newMeterBuckets = new Dictionary<DataChannel, DataBucket>();

            foreach (var ch in meterChannels)
            {
                if ((oldAcqChannels != null) && (oldAcqChannels.ContainsKey(ch)))
                {
                    // Preserve records from AFM to improve performace
                    newAcqChannels[ch] = oldAcqChannels[ch];
                }
                else
                {
                    // Create a new AFM record
                    newAcqChannels[ch] = ch.CreateChannel();
                }
            }

            // The old bucket and its samples carry over to the new channel; when there is no old
            // bucket, a fresh one with a fill length of 1 is made. If the channel is null or
            // disabled, both caches end up empty and the callback stops feeding the meter.
            if ((utilitySettings.MeterChannel != null) && (newAcqChannels.ContainsKey(utilitySettings.MeterChannel)))
            {
                newMeterChannel[utilitySettings.MeterChannel] = newAcqChannels[utilitySettings.MeterChannel];
                newMeterBuckets[utilitySettings.MeterChannel] = oldMeterBuckets.Values.FirstOrDefault() ?? new DataBucket();
            }

            acqChannels = newAcqChannels;
            meterChannel = newMeterChannel;
            meterBuckets = newMeterBuckets;
        }

        #endregion

        #region RefPos

        /// <summary>
        /// Starts a dedicated thread that reads both mirror axis positions every 100 ms and writes
        /// them to the labels on the UI thread. The timed wait on the cancel event doubles as the
        /// sleep, so a halt takes effect within one interval.
        /// </summary>
        private void StartRefPosThread()
        {
            try
            {
                refPosCancelEvent.Reset();
                refPosCompleteEvent.Reset();

                refPosThread = new Thread(() =>
                {
                    try
                    {
                        TimeSpan thdInterval = TimeSpan.FromSeconds(0.1);

                        do
                        {
                            TryInvoke(() =>
                            {
                                SetRefPosValue(rtDirector.Actuators.MREFX.Position, rtDirector.Actuators.MREFY.Position);
                            });
                        }
                        while (!refPosCancelEvent.WaitOne(thdInterval));
                    }
                    catch (Exception ex)
                    {
                        // Any read or display error is shown and ends the loop. The finally block
                        // still sets the complete event that HaltRefPosThread waits on.
                        Program.ShowErrorMessage(ex, "Error");
                    }
                    finally
                    {
                        refPosCompleteEvent.Set();
                    }
                });

                refPosThread.Start();
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to start position label update.", ex);
            }
        }


        /// <summary>
        /// Pumps the message loop while waiting instead of blocking. The polling thread marshals
        /// each update with Invoke and would wait forever on a blocked UI thread.
        /// </summary>
        private void HaltRefPosThread()
        {
            try
            {
                refPosCancelEvent.Set();

                while (!refPosCompleteEvent.WaitOne(0))
                {
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Process synchronization error.", ex);
            }
        }

        /// <summary>
        /// For each label, clones a range value from the MREFX actuator to borrow its units and
        /// formatting, then replaces only the number.
        /// </summary>
        private void SetRefPosValue(double xValue, double yValue)
        {
            DataValue metricX = this.rtDirector.Actuators.MREFX.RangeMin.Clone();
            metricX.Value = xValue;
            this.m_LabelMREFXValue.Text = metricX.String;


            DataValue metricY = this.rtDirector.Actuators.MREFX.RangeMin.Clone();
            metricY.Value = yValue;
            this.m_LabelMREFYValue.Text = metricY.String;
        }

        #endregion

        #region Interferogram
        /// <summary>
        /// Only signals the worker. While a sweep runs, this cancels the current acquisition and
        /// rebuilds targets and parameters from the new settings. With no sweep running the event
        /// simply stays set, and StartInterferogramSweep sets it anyway.
        /// </summary>
        private void UpdateInterferogramParameters()
        {
            interferogramRestartEvent.Set();
        }


        //This is where we set up the sweep start/span/trace
        private void InitializeInterferogramTargets()
        {
            // Builds the single X axis that UpdateInterferogramTargets later reuses as XAxes[0],
            // so it must run before any sweep; the Load handler calls it first. The axis spans the
            // actuator's range converted to base units. BeginUpdate and EndUpdate in try/finally
            // stop the graph from redrawing mid-rebuild.
            m_GraphInterferogram.BeginUpdate();
            try
            {
                var act = this.Actuator;

                this.m_GraphInterferogram.XAxes.Clear();
                this.m_GraphInterferogram.YAxes.Clear();
                this.m_GraphInterferogram.Plots.Clear();

                this.m_GraphInterferogram.XAxes.Add(new XAxis());

                this.m_GraphInterferogram.XAxes[0].Caption = act == null ? "[au]" : "OPD (" + act.RangeMin.Units.ToString() + ")";
                this.m_GraphInterferogram.XAxes[0].Range = act == null ? new Range(-1, 1) :
                    new Range(DataValue.Convert(act.RangeMin.Value, act.RangeMin.Prefix, Prefix.none), DataValue.Convert(act.RangeMax.Value, act.RangeMax.Prefix, Prefix.none));

                // A single cursor with only a vertical line, snapping to the nearest data point.
                // Its start position of -20 is moved to the range minimum by
                // UpdateInterferogramTargets if it falls outside the sweep.
                var cursor = new XYCursor();
                cursor.VerticalCrosshairMode = CursorCrosshairMode.Always;
                cursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
                cursor.SnapMode = CursorSnapMode.NearestPoint;
                // Set the style of the point shape corresponding to the cursor.
                cursor.PointStyle = PointStyle.None;
                cursor.XPosition = -20;
                cursor.YPosition = 0;
                cursor.LabelVisible = true;
                cursor.LabelDisplay = XYCursorLabelDisplay.Both;
                cursor.Visible = true;
                cursor.Color = Color.MediumSeaGreen;
                this.m_GraphInterferogram.Cursors.Clear();
                this.m_GraphInterferogram.Cursors.Add(cursor);
            }
            finally
            {
                this.m_GraphInterferogram.EndUpdate();
            }
        }


        /// <summary>
        /// Called on the worker thread at each restart. It clamps the sweep to the sweep channel's
        /// limits and derives the duration and point count. Example: start -10, end 10 and rate 5
        /// per second give 4 s. A data rate of 100 then gives 1 + round(400) = 401 points. Position
        /// sync at distance 0.5 instead gives 1 + (int)(20 / 0.5) = 41 points and an effective rate
        /// of 40 / 4 = 10 per second.
        /// </summary>
        private void UpdateInterferogramTargets()
        {
            //Determine sweep range, duration and points
            ChannelDefinition sweepChannel = this.SweepChannel;
            double sweepStart = Math.Max(sweepChannel.Min, SweepStart.Value);
            double sweepEnd = Math.Min(sweepChannel.Max, SweepEnd.Value);
            TimeSpan duration = TimeSpan.FromSeconds(Math.Abs((sweepEnd - sweepStart) / SweepRate.Value));
            // The count includes both ends, hence the 1 +; the position-sync count is truncated
            // while the time-based count is rounded.
            int acqPoints = (PosSyncEnabled ? 1 + (int)(Math.Abs(sweepEnd - sweepStart) / PosSyncDistance) : 1 + (int)Math.Round(DataRate.Value * duration.TotalSeconds));
            double resultantDataRate = PosSyncEnabled ? (acqPoints - 1) / duration.TotalSeconds : DataRate.Value;

            //Setup the strip chart
            var addChannels = this.stripChartChannel.GroupBy(ch => ch.DataSignal.ToLowerInvariant()).Select(i => i.First()).Distinct().ToArray();
            // Channels are matched by case-insensitive DataSignal, keeping the first channel for
            // each name. Existing strip targets missing from the wanted set are removed and wanted
            // ones not yet present are added. ClearAllData then empties all traces.
            var removeChannels = this.m_StripChartHistory.Targets.Keys.Where(k => k is DataChannel).Cast<DataChannel>()
                                                       .GroupBy(ch => ch.DataSignal.ToLowerInvariant()).Select(i => i.First()).Distinct().ToArray();

            foreach (var ch in removeChannels)
            {
                if (!addChannels.Contains(ch))
                {
                    m_StripChartHistory.RemoveTargetChannel(ch);
                }
            }

            foreach (var ch in addChannels)
            {
                if (!removeChannels.Contains(ch))
                {
                    m_StripChartHistory.AddTargetChannel(ch, ch.GetLabel(true), ch.LineColor);
                }
            }

            // Samples are spaced at the sweep's effective data rate; at 10 per second the interval
            // is 0.1 s.
            m_StripChartHistory.TimeIntervalSec = 1.0 / resultantDataRate;
            m_StripChartHistory.ClearAllData();

            // The strip chart is changed directly on this thread, but the graph rebuild is
            // marshalled to the UI thread and waited for.
            TryInvoke(() =>
            {
                m_GraphInterferogram.BeginUpdate();
                try
                {
                    //Setup the interferogram graph
                    m_GraphInterferogram.Plots.Clear();
                    m_GraphInterferogram.YAxes.Clear();
                    traceTargets.Clear();
                    retraceTargets.Clear();

                    var xAxis = m_GraphInterferogram.XAxes[0];
                    // Each channel gets a trace plot with its own Y axis and a retrace plot
                    // sharing that axis. They are drawn in the channel colour and its GetAltColor
                    // contrast.
                    foreach (var ch in interferogramChannel)
                    {
                        var traceTarget = new WaveformPlot(xAxis, new YAxis());
                        var retraceTarget = new WaveformPlot(xAxis, traceTarget.YAxis);

                        traceTarget.YAxis.Caption = ch.GetLabel(true);
                        traceTarget.YAxis.CaptionForeColor = ch.LineColor;
                        traceTarget.LineColor = ch.LineColor;
                        retraceTarget.LineColor = GetAltColor(ch.LineColor);

                        m_GraphInterferogram.Plots.Add(traceTarget);
                        m_GraphInterferogram.Plots.Add(retraceTarget);
                        m_GraphInterferogram.YAxes.Add(traceTarget.YAxis);
                        traceTargets[ch] = traceTarget;
                        retraceTargets[ch] = retraceTarget;
                    }

                    //X Axis and data scaling
                    Prefix prefix = this.SweepStart.Prefix; //easy use of single prefix
                    // The start value's prefix is applied to both ends and to the increments
                    // below, so start and end are treated as sharing one prefix.
                    m_GraphInterferogram.XAxes[0].Range = new Range(DataValue.Convert(sweepStart, prefix, Prefix.none), DataValue.Convert(sweepEnd, prefix, Prefix.none));

                    // Target cursor to trace plot + reasonable location.
                    if (m_GraphInterferogram.Plots.Count > 0 && m_GraphInterferogram.Cursors.Count > 0)
                    {
                        // The cursor attaches to the first plot, which is the first channel's
                        // trace, because plots are added as trace then retrace for each channel.
                        m_GraphInterferogram.Cursors[0].Plot = m_GraphInterferogram.Plots[0];
                        var cursorValue = m_GraphInterferogram.Cursors[0].XPosition;
                        var xMin = m_GraphInterferogram.XAxes[0].Range.Minimum;
                        var xMax = m_GraphInterferogram.XAxes[0].Range.Maximum;

                        if ((cursorValue < xMin) || (cursorValue > xMax))
                        {
                            // Reposition X cursor to avoid error
                            m_GraphInterferogram.Cursors[0].XPosition = xMin;
                        }
                    }

                    // Trace plots run from start to end and retrace plots from end to start with a
                    // negative step. With start -10, end 10 and 41 points, the trace steps +0.5
                    // from -10 and the retrace steps -0.5 from 10, before unit conversion.
                    // HistoryCapacity is set to one sweep's point count.
                    foreach (var target in traceTargets.Values)
                    {
                        target.ClearData();
                        target.DefaultStart = DataValue.Convert(sweepStart, prefix, Prefix.none);
                        target.DefaultIncrement = DataValue.Convert((sweepEnd - sweepStart) / (acqPoints - 1), prefix, Prefix.none);
                        target.HistoryCapacity = acqPoints;
                    }

                    foreach (var target in retraceTargets.Values)
                    {
                        target.ClearData();
                        target.DefaultStart = DataValue.Convert(sweepEnd, prefix, Prefix.none);
                        target.DefaultIncrement = DataValue.Convert((sweepStart - sweepEnd) / (acqPoints - 1), prefix, Prefix.none);
                        target.HistoryCapacity = acqPoints;
                    }

                    m_GraphInterferogram.ResetZoomPan();
                }
                finally
                {
                    m_GraphInterferogram.EndUpdate();
                }
            });
        }


        /// <summary>
        /// Builds the acquisition parameters from the same clamped range and duration as
        /// UpdateInterferogramTargets, but always uses the time-based resolution, even with
        /// position sync on. It throws when start and end are within 1e-6, when fewer than 2 points
        /// result, or when the duration is under 1 ms. In the worker, that exception ends the
        /// sweep.
        /// </summary>
        private Sweep.SweepParameters GetSweepParameters()
        {
            ChannelDefinition sweepChannel = this.SweepChannel;
            double sweepStart = Math.Max(sweepChannel.Min, SweepStart.Value);
            double sweepEnd = Math.Min(sweepChannel.Max, SweepEnd.Value);
            TimeSpan duration = TimeSpan.FromSeconds(Math.Abs((sweepEnd - sweepStart) / SweepRate.Value));
            int resolution = 1 + (int)Math.Round(DataRate.Value * duration.TotalSeconds);

            Sweep.SweepParameters result = new Sweep.SweepParameters()
            {
                SweepChannel = sweepChannel,
                Start = sweepStart,
                End = sweepEnd,
                Duration = duration,
                AcqChannels = interferogramChannel.ToList(),
                Resolution = resolution,
                IsBiDirectional = true,
                NumIterations = 1,
                TimeStamp = DateTime.Now
            };

            if ((Math.Abs(result.Start - result.End) < 1e-6) || (result.Resolution < 2) || (result.Duration < TimeSpan.FromMilliseconds(1)))
            {
                throw new Exception("bad sweep parameters");
            }

            return result;
        }


        /// <summary>
        /// Runs on the UI thread. It marks the sweep active, arms the cancel and complete events,
        /// and sets the restart event so the worker's first poll starts an acquisition. The worker
        /// loops on a pool thread. Each restart cancels the previous acquisition, waits up to 2 s
        /// for it, then sets up and starts a new one. The worker's finally block always cleans up
        /// and sets interferogramCompleteEvent last.
        /// </summary>
        private void StartInterferogramSweep()
        {
            try
            {
                IsSweeping = true;
                interferogramCancelEvent.Reset();
                interferogramCompleteEvent.Reset();
                interferogramRestartEvent.Set();

                //must use the sweep controls as "sender" to be able to stop the sweep
                rtDirector.DoDisableControls(this, false);
                // The settings window is re-enabled after the director-wide disable, so parameters
                // can still change mid-sweep and trigger restarts.
                utilitySettings.Enabled = true;
                m_ToolStripButtonContinuous.Enabled = false;
                m_ToolStripButtonAbort.Enabled = true;

                if (!ThreadPool.QueueUserWorkItem((object data) =>
                {
                    // This pair belongs to one acquisition at a time and is reused across
                    // restarts. completeEvent starts set so the first restart does not wait.
                    ManualResetEvent cancelEvent = new ManualResetEvent(false);     // Events of the currently running acquisition
                    ManualResetEvent completeEvent = new ManualResetEvent(true);
                    ManualResetEvent restartEvent = interferogramRestartEvent;
                    ManualResetEvent captReq = captureRequested;

                    try
                    {
                        //Halt connection to scanner controller to prevent dropped data during acquisitions
                        if (rtDirector.NuDMA != null && rtDirector.NuDMA.IsContinuouslyRunning)
                        {
                            rtDirector.NuDMA.Abort();
                        }
                        if (rtDirector.Force != null && rtDirector.Force.IsRunning)
                        {
                            rtDirector.Force.Abort();
                        }

                        // The 50 ms timeout sets the polling period. Setting
                        // interferogramCancelEvent, from Stop, a laser error, a callback error or
                        // closing, leaves the loop within one period and falls into the finally
                        // block.
                        while (!interferogramCancelEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                        {
                            if (restartEvent.WaitOne(0))
                            {
                                //Wait for interferogram acquisition to stop
                                cancelEvent.Set();
                                // If the previous acquisition does not report completion within 2
                                // s, the whole sweep ends with a timeout error.
                                if (!completeEvent.WaitOne(TimeSpan.FromSeconds(2)))
                                {
                                    throw new TimeoutException();
                                }

                                //make sure the IR laser light stays on (we know hardware module support exists. otherwise we wouldn't be here
                                restartEvent.Reset();
                                // restartEvent is reset before the laser is started, so any
                                // settings change after this point sets it again and causes
                                // another restart on the next poll.
                                rtDirector.NanoIR.IRStartLaser(TimeSpan.FromSeconds(20), restartEvent);

                                //zero lockin phase before starting sweep
                                if (rtDirector.SNOM.Lockin != null && ConfigFile<ConfigFileSNOM>.Config.AutoZeroLockinPhase)
                                {
                                    rtDirector.SNOM.ZeroLockinPhase();
                                }

                                //Update Sweep Settings
                                UpdateInterferogramTargets();
                                // Targets are rebuilt before the parameters. If GetSweepParameters
                                // throws, the plots are already reset but AcqParameters keeps its
                                // previous value.
                                AcqParameters = GetSweepParameters();

                                //Clear buckets
                                foreach (var bucket in meterBuckets.Values)
                                {
                                    bucket.Clear();
                                }

                                // Union of interferogram, strip chart and meter channels without
                                // duplicates, so each channel is acquired once and the callback
                                // routes its data to every consumer that lists it.
                                var allChannels = new List<DataChannel>(
                                    AcqParameters.AcqChannels.Concat(stripChartChannel).Concat(meterChannel.Keys).Distinct());

                                //Actually start the sweep measurements
                                Dictionary<DataChannel, uint> lineCache = new Dictionary<DataChannel, uint>();

                                // Reset only after setup has succeeded, so a failure above leaves
                                // completeEvent set and the finally block does not wait out its 2
                                // s timeout.
                                cancelEvent.Reset();
                                completeEvent.Reset();

                                var ip = new InterferogramParameters(AcqParameters, allChannels, PosSyncEnabled, PosSyncDistance, false);
                                int acqPointCount = 0;
                                // Without broadband spectra ready, the bucket length comes from
                                // the resolution divided by the sweep span scaled by the laser
                                // wavenumber. Math.Max applied before rounding keeps it at least
                                // 1.
                                if (rtDirector.SNOM.IsBroadbandSpectraReady)
                                {
                                    acqPointCount = ip.AcquisitionPointCount;
                                }
                                else
                                {
                                    double resWn = 0.01 / rtDirector.NanoIR.Wavenumber;
                                    double halfRange = Math.Abs(AcqParameters.End - AcqParameters.Start);
                                    double rangeWn = 2 * halfRange / resWn;
                                    double numPoints = (AcqParameters.Resolution / rangeWn);
                                    acqPointCount = (int)Math.Round(Math.Max(1, 2 * numPoints));
                                }

                                // Every meter bucket is sized to one acquisition's point count, so
                                // the meter reports peak-to-peak over at most that many latest
                                // samples.
                                foreach (var buffer in meterBuckets.Values)
                                {
                                    buffer.FillLength = acqPointCount;
                                }

                                // The data callback receives a line index, a channel and a data
                                // block; even indexes are trace lines and odd ones are retrace
                                // lines. The completion callback sets completeEvent, clears
                                // IsSweeping and shows any error.
                                rtDirector.SNOM.AcquireInterferogram(ip,
                                    cancelEvent,
                                    (ix, ch, rxData) =>
                                    {
                                        try
                                        {
                                            // lineCache keeps the last index seen for each
                                            // channel. A channel not seen before counts as index
                                            // 0, so its first block at index 0 is appended instead
                                            // of starting a new line. The cache is updated before
                                            // the restart and cancel check, so dropped blocks
                                            // still advance it.
                                            uint lineIx = (uint)(lineCache.ContainsKey(ch) ? lineCache[ch] : 0);
                                            bool isNewLine = (ix != lineIx);
                                            lineCache[ch] = ix;

                                            // Blocks arriving after a restart or cancel request
                                            // are discarded, so stale data never reaches the
                                            // rebuilt plots.
                                            if (restartEvent.WaitOne(0) || cancelEvent.WaitOne(0))
                                            {
                                                return;
                                            }

                                            // Only capture complete sets of data: a capture request will occur between an even scan line and
                                            // the next scan line starting (index 0 and the ix % 2 == 0 conditions ensure this is true). The
                                            // combined isNewLine and index conditions ensure that this says true once and only once per request.
                                            if (captReq.WaitOne(0) && isNewLine && (ix > 0 && ix % 2 == 0))
                                            {
                                                try
                                                {
                                                    // The capture runs on the UI thread and blocks this
                                                    // callback until it is done. The finally re-enables
                                                    // Capture and clears the request even if CaptureData
                                                    // throws; that exception then reaches the catch
                                                    // below and cancels the sweep.
                                                    this.TryInvoke(() => this.CaptureData());
                                                }
                                                finally
                                                {
                                                    this.TryInvoke(() => { try { m_ToolStripButtonCapture.Enabled = true; } catch { } });
                                                    captReq.Reset();
                                                }
                                            }

                                            // Even indexes go to trace plots and odd ones to
                                            // retrace plots. Channels acquired only for the strip
                                            // chart or meter have no plot and skip this step.
                                            var targets = ix % 2 == 0 ? traceTargets : retraceTargets;
                                            if (targets.ContainsKey(ch))
                                            {
                                                var plot = targets[ch];
                                                // Removing and re-adding the plot puts it last in
                                                // the collection, so the line being written draws
                                                // over the others. A new line clears the old points
                                                // before plotting.
                                                TryInvoke(() =>
                                                {
                                                    m_GraphInterferogram.BeginUpdate();

                                                    // Bring in front
                                                    m_GraphInterferogram.Plots.Remove(plot);
                                                    m_GraphInterferogram.Plots.Add(plot);

                                                    try
                                                    {
                                                        if (isNewLine)
                                                        {
                                                            plot.ClearData();
                                                            plot.PlotY(rxData);
                                                        }
                                                        else
                                                        {
                                                            plot.PlotYAppend(rxData);
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        m_GraphInterferogram.EndUpdate();
                                                    }
                                                });
                                            }

                                            if (m_StripChartHistory.ContainsTarget(ch))
                                            {
                                                m_StripChartHistory.AddData(ch, rxData);
                                            }

                                            // Meter channels feed a bucket, and the bucket's
                                            // peak-to-peak over its fill length is pushed to the
                                            // meter through a blocking UI call.
                                            if (meterBuckets.ContainsKey(ch))
                                            {
                                                var bucket = meterBuckets[ch];
                                                bucket.Add(rxData);
                                                SetMeterValue(ch, bucket);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any processing error stops the whole worker loop,
                                            // not just this acquisition.
                                            interferogramCancelEvent.Set();
                                            Program.ShowErrorMessage(ex, "Interferogram processing error");
                                        }
                                    },
                                    (err) =>
                                    {
                                        // The restart path and the worker's finally both wait on
                                        // completeEvent. IsSweeping also drops here, so between a
                                        // finished acquisition and the next restart, Capture acts
                                        // directly on the plots.
                                        completeEvent.Set();
                                        IsSweeping = false;

                                        if (err != null)
                                        {
                                            Program.ShowErrorMessage(err, "Error");
                                        }
                                    }, true, 1);

                                // Posted instead of invoked, so the worker resumes polling at
                                // once; Capture becomes available as soon as parameters exist.
                                this.BeginInvoke(new Action(() => { m_ToolStripButtonCapture.Enabled = AcqParameters != null; }));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Error");
                    }
                    finally
                    {
                        // Cleanup order: cancel the current acquisition and wait up to 2 s for it,
                        // return the mirror through the parent panel, re-enable director controls,
                        // then restore the toolbar on the UI thread. interferogramCompleteEvent is
                        // set only after all of that, so HaltInterferogramSweep returns after the
                        // whole cleanup.
                        cancelEvent.Set();
                        if (!completeEvent.WaitOne(TimeSpan.FromSeconds(2)))
                        {
                            Program.ShowErrorMessage(new TimeoutException(), "Error");
                        }
                        IsSweeping = false;

                        try
                        {
                            if (this.parentSNOM != null)
                            {
                                this.parentSNOM.UpdateRefMirrorPosition();
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(new Exception("Error setting reference mirror back to primary position.", ex));
                        }

                        rtDirector.DoEnableControls();
                        // Invoke blocks this pool thread until the UI thread runs the delegate,
                        // which is why HaltInterferogramSweep pumps messages while it waits.
                        this.Invoke(new Action(() =>
                        {
                            try
                            {
                                m_ToolStripButtonContinuous.Enabled = true;
                                m_ToolStripButtonAbort.Enabled = false;
                                m_ToolStripButtonCapture.Enabled = AcqParameters != null;
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Inner Error");
                            }
                        }));
                        interferogramCompleteEvent.Set();
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                // Handles failures before the worker starts, including a refused queue request.
                // The sweep is marked inactive and the toolbar restored, and any error from that
                // recovery is shown after the original one.
                IsSweeping = false;

                Exception inner = null;

                try
                {
                    interferogramCancelEvent.Set();
                    TryInvoke(() =>
                    {
                        m_ToolStripButtonContinuous.Enabled = true;
                        m_ToolStripButtonAbort.Enabled = false;
                    });
                }
                catch (Exception innerEx)
                {
                    inner = innerEx;
                }

                Program.ShowErrorMessage(ex, "Error");
                if (inner != null)
                {
                    Program.ShowErrorMessage(inner, "Inner Error");
                }
            }
        }

        /// <summary>
        /// Non-blocking stop used by the Stop button, the settings abort request and laser errors.
        /// A pending capture request is cleared before the loop is told to cancel.
        /// </summary>
        private void AbortInterferogramSweep()
        {
            try
            {
                captureRequested.Reset();
                interferogramCancelEvent.Set();
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to halt interferogram sweep.", ex);
            }
        }

        /// <summary>
        /// Blocking stop used on closing. It signals the worker, then pumps messages until the
        /// worker's finally block completes, because that block marshals to the UI thread with
        /// Invoke.
        /// </summary>
        private void HaltInterferogramSweep()
        {
            try
            {
                captureRequested.Reset();
                interferogramCancelEvent.Set();

                while (!interferogramCompleteEvent.WaitOne(0))
                {
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Process synchronization error.", ex);
            }
        }
        /// <summary>
        /// Wraps every trace and retrace plot as sweep data for the current parameters and hands
        /// both sets to the director's sweep capture. It runs on the UI thread, either from the
        /// data callback at a trace start or from the Capture button when no sweep is running.
        /// </summary>
        private void CaptureData()
        {
            // The plot targets are used directly, handling trace and retrace separately
            var p = AcqParameters;
            var traceDatas = traceTargets.Select(kvp => new AnalysisStudio.Sweep.SweepData(p.SweepChannel, kvp.Key, kvp.Value)).ToArray();
            var retraceDatas = retraceTargets.Select(kvp => new AnalysisStudio.Sweep.SweepData(p.SweepChannel, kvp.Key, kvp.Value)).ToArray();
            rtDirector.Sweep.CaptureData(p, traceDatas, retraceDatas);
        }

        #endregion

        #region Actuators
        /// <summary>
        /// Shows the X jog buttons only when an MREFX axis exists and the Y buttons only for MREFY,
        /// and hides the whole pad when neither exists. Each reference-arm actuator then gets a
        /// control in the actuator window; one that fails to build is reported and skipped, and the
        /// rest are still built.
        /// </summary>
        private void BuildActuatorControls()
        {
            try
            {
                bool xExist = rtDirector.Actuators.IRHasMREFX;
                bool yExist = rtDirector.Actuators.IRHasMREFY;

                this.m_ButtonLeftFast.Visible = xExist;
                this.m_ButtonLeft.Visible = xExist;
                this.m_ButtonRight.Visible = xExist;
                this.m_ButtonRightFast.Visible = xExist;

                this.m_ButtonUpFast.Visible = yExist;
                this.m_ButtonUp.Visible = yExist;
                this.m_ButtonDown.Visible = yExist;
                this.m_ButtonDownFast.Visible = yExist;

                this.m_LayoutPanelMREF.Visible = xExist | yExist;

                foreach (var iact in rtDirector.SNOM.RefArmActuators)
                {
                    try
                    {
                        var ctrl = BuildActuatorControl(iact);
                        InsertActuatorCtrl(ctrl);
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(new Exception(
                            string.Format("Error constructing actuator extension control for '{0}'.", iact), ex));

                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("Error constructing actuator extension controls.", ex));
            }
        }

        /// <summary>
        /// Revealing the toolbar button here means it stays hidden when no actuator control was
        /// added.
        /// </summary>
        private void InsertActuatorCtrl(Control ctrl)
        {
            this.utilityActuators.InsertControl(ctrl);

            this.m_ButtonActuators.Visible = true;
        }


        /// <summary>
        /// Continuous-move actuators are checked first, so an actuator implementing both interfaces
        /// gets the adjust control. Any other kind throws NotSupportedException, which
        /// BuildActuatorControls reports.
        /// </summary>
        private Control BuildActuatorControl(IActuator iact)
        {
            if (iact is IActuatorContinuousMove)
            {
                return (Control)new ActuatorAdjustControl(iact as IActuatorContinuousMove);
            }
            else if (iact is IFlipper)
            {
                return (Control)new FlipperAdjustControl(iact as IFlipper);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the actuator's position to the actuator config only when its configuration is a
        /// linear-adjustment config; a null actuator or any other config is ignored.
        /// </summary>
        private void ProcessPersistableActuator(IActuator actuator)
        {
            var actCfg = actuator == null ? null : actuator.Configuration as ILinearAdjustmentActuatorConfig;
            if (actCfg != null)
            {
                ConfigFile<ConfigFileActuators>.Config.WritePersistentPosition(actuator);
            }
        }
        /// <summary>
        /// Without a reference-arm attenuator, the label and combo box are hidden and left empty.
        /// Otherwise the list is refilled from the hardware, so the later UpdateRefArmAtten
        /// selection can match an item.
        /// </summary>
        private void BuildRefArmAttenuatorList()
        {
            if (!this.rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator)
            {
                m_ComboBoxRefArmAtten.Visible = false;
                m_LabelRefArm.Visible = false;
                return;
            }

            m_ComboBoxRefArmAtten.Items.Clear();
            m_ComboBoxRefArmAtten.Items.AddRange(this.rtDirector.SNOM.HardwareInterface.RefArmAttens.ToArray());
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Order matters here. The X axis must exist before any target rebuild, and the attenuator
        /// list must be filled before the parent's value is selected. Director events are hooked
        /// before controls are enabled and the laser indicator is read. Subscribing to the parent's
        /// updates keeps the time constant and attenuator in step in both directions.
        /// </summary>
        private void UtilityAlignInterferometer_Load(object sender, EventArgs e)
        {
            InitializeInterferogramTargets();

            RegistryRestoreState();
            BuildRefArmAttenuatorList();
            if (parentSNOM != null)
            {
                UpdateTimeConstant(parentSNOM.TimeConstant);
                parentSNOM.TimeConstantUpdated += UpdateTimeConstant;

                UpdateRefArmAtten(parentSNOM.RefArmAtten);
                parentSNOM.RefArmAttenUpdated += UpdateRefArmAtten;
            }

            LoadRTEvents();
            EnableControls();
            // Update controls and monitors
            MeterRange_ValueUpdated();

            NanoIR_IRLaserEmitChanged();

            StartMeterThread();

            if (rtDirector.Actuators.IRHasMREFX)
            {
                m_LabelMREFXLabel.Visible = true;
                m_LabelMREFXValue.Visible = true;
            }
            if (rtDirector.Actuators.IRHasMREFY)
            {
                m_LabelMREFYLabel.Visible = true;
                m_LabelMREFYValue.Visible = true;
            }
            if (rtDirector.Actuators.IRHasMREFX || rtDirector.Actuators.IRHasMREFX)
            {
                // The position thread started here is stopped by the close handler, which waits
                // for it.
                StartRefPosThread();
                this.m_ButtonResetPosition.Visible = true;
            }
        }

        private void UpdateTimeConstant(double timeConstant)
        {
            m_TextBoxTimeConstant.Value = timeConstant;
        }

        /// <summary>
        /// When the selection changes, this raises SelectedIndexChanged, whose handler writes the
        /// value back to the parent panel.
        /// </summary>
        private void UpdateRefArmAtten(object refArmAtten)
        {
            m_ComboBoxRefArmAtten.SelectedItem = refArmAtten;
        }

        /// <summary>
        /// Stops the sweep worker and the position thread, each while pumping messages, before
        /// unhooking director events and saving the strip chart span and settings.
        /// </summary>
        private void UtilityAlignInterferometer_FormClosing(object sender, FormClosingEventArgs e)
        {
            HaltInterferogramSweep();
            HaltMeterThread();
            if (rtDirector.Actuators.IRHasMREFX || rtDirector.Actuators.IRHasMREFY)
            {
                HaltRefPosThread();
            }
            UnloadRTEvents();
            RegistrySaveState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Application Events
        /// <summary>
        /// Scan start and stop both rerun EnableControls, which recomputes from the AFM scanning
        /// state whether Continuous is allowed.
        /// </summary>
        private void AFM_ScanStartEvent()
        {
            try
            {
                EnableControls();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "AFM Scan Start Error");
            }
        }

        private void AFM_ScanStopEvent()
        {
            try
            {
                EnableControls();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "AFM Scan Stop Error");
            }
        }

        private void NanoIR_IRLaserEmitChanged()
        {
            m_IndicatorLaserOn.Visible = rtDirector.NanoIR.IRLaserOn;
        }

        /// <summary>
        /// A laser error requests a stop without waiting for the worker to finish.
        /// </summary>
        private void NanoIR_IRLaserErrorDetected(object sender, IRLaserErrorEventArgs e)
        {
            AbortInterferogramSweep();
        }

        private void rtDirector_EnableControls()
        {
            EnableControls();
        }

        /// <summary>
        /// Passes on the original sender from the event args, so DisableControls can tell this
        /// form's own requests from others.
        /// </summary>
        private void rtDirector_DisableControls(object sender, DisableControlsEventArgs e)
        {
            DisableControls(e.Sender);
        }
        #endregion

        #region Utility Settings Events
        /// <summary>
        /// The meter always starts at zero because it shows a peak-to-peak, which is never
        /// negative; its top follows the configured range.
        /// </summary>
        private void MeterRange_ValueUpdated()
        {
            m_MeterSignal.Minimum = 0;
            m_MeterSignal.Maximum = utilitySettings.MeterRange.Value;
        }

        /// <summary>
        /// Channel changes only store the new list and request a restart; the worker rebuilds the
        /// targets on its next poll.
        /// </summary>
        private void utilitySettings_InterferogramChannelChanged(object sender, EventArgs e)
        {
            try
            {
                interferogramChannel = utilitySettings.InterferogramChannels;
                UpdateInterferogramParameters();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void utilitySettings_StripChartChannelChanged(object sender, EventArgs e)
        {
            try
            {
                stripChartChannel = utilitySettings.StripChartChannels;
                UpdateInterferogramParameters();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Runs on the UI thread. It refreshes the caches, builds a DataValue with the new
        /// channel's prefix, and resets the label to "-" until data arrives. The value label is
        /// hidden when the channel is disabled and so left out of the cache.
        /// </summary>
        private void utilitySettings_MeterChannelChanged(object sender, EventArgs e)
        {
            try
            {
                TryInvoke(() =>
                {
                    UpdateMeterChannelsCache();

                    DataChannel meterCh = utilitySettings.MeterChannel;

                    meterDataValue = meterCh.CreateDataValue(); //create prefix appropriate data value to show inband meter value

                    m_LabelSignal1Value.Visible = meterChannel.ContainsKey(meterCh);
                    m_LabelSignal1Name.Text = string.Format("P2P( {0} )", meterCh.GetLabel(false));
                    m_LabelSignal1Value.ForeColor = meterCh.LineColor;
                    m_LabelSignal1Value.Text = "-";
                });
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void InterferogramSweepEnd_ValueUpdated()
        {
            try
            {
                UpdateInterferogramParameters();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void InterferogramSweepStart_ValueUpdated()
        {
            try
            {
                UpdateInterferogramParameters();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Distance changes are ignored without position sync, because the point count then depends
        /// only on the data rate.
        /// </summary>
        private void InterferogramPosSyncDistance_ValueUpdated()
        {
            try
            {
                if (!PosSyncEnabled)
                {
                    return;
                }
                UpdateInterferogramParameters();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void utilitySettings_ReferenceStageChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateInterferogramParameters();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        #endregion

        #region General Events
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosing, which halts the sweep and position threads before
                // the form goes away.
                Close();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Drives each axis back at full speed to the position recorded by LoadRTDirector; an axis
        /// with no recorded position is left alone.
        /// </summary>
        private void btnResetPosition_Click(object sender, EventArgs e)
        {
            if (this.refMREFX.HasValue)
            {
                var rngCont = this.rtDirector.Actuators.MREFX as IContinuousVelocity;
                rngCont.Velocity = rngCont.VelocityMax.Value;
                this.rtDirector.Actuators.MREFX.MoveTo(this.refMREFX.Value);
            }

            if (this.refMREFY.HasValue)
            {
                var rngCont = this.rtDirector.Actuators.MREFY as IContinuousVelocity;
                rngCont.Velocity = rngCont.VelocityMax.Value;
                this.rtDirector.Actuators.MREFY.MoveTo(this.refMREFY.Value);
            }
        }

        /// <summary>
        /// Opens a modal WPF dialog seeded with both axes' current positions and owned by this
        /// form's window handle. On OK each axis moves to the chosen preset voltage and then has
        /// its position reset, X before Y.
        /// </summary>
        private void m_ButtonPresetRefPoints_Click(object sender, EventArgs e)
        {
            var refWindow = new SetRefXYPositionsWPF(rtDirector.Actuators.MREFX.Position, rtDirector.Actuators.MREFY.Position, ConfigFile<ConfigFileHardware>.Config.AdminMode);
            var helper = new WindowInteropHelper(refWindow);

            helper.Owner = this.Handle;
            refWindow.ShowDialog();
            if (refWindow.DialogResult ?? false)
            {
                ConfigFileSNOM.RefXYPosition refPos = refWindow.SelectedPosition;

                this.rtDirector.Actuators.MREFX.MoveTo(refPos.RefXPosInVolts);
                this.rtDirector.Actuators.IRMREFXResetPosition();

                this.rtDirector.Actuators.MREFY.MoveTo(refPos.RefYPosInVolts);
                this.rtDirector.Actuators.IRMREFYResetPosition();
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// If the settings window is already visible, it is shown again. Otherwise it opens owned
        /// by this form, enabled just for the Show call, and its previous enabled state is restored
        /// afterwards.
        /// </summary>
        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.utilitySettings.Visible)
                {
                    this.utilitySettings.Show();
                }
                else
                {
                    bool wasEnabled = this.utilitySettings.Enabled;
                    this.utilitySettings.Enabled = true;
                    try
                    {
                        this.utilitySettings.Show(this);
                    }
                    finally
                    {
                        this.utilitySettings.Enabled = wasEnabled;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void toolStripButtonContinuous_Click(object sender, EventArgs e)
        {
            try
            {
                StartInterferogramSweep();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void toolStripButtonAbort_Click(object sender, EventArgs e)
        {
            try
            {
                AbortInterferogramSweep();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// During a sweep the request is handed to the data callback, which captures a whole trace
        /// and retrace pair at the next trace start; Capture stays disabled until then. With no
        /// sweep running, the current plots are captured at once.
        /// </summary>
        private void toolStripButtonCapture_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsSweeping)
                {
                    m_ToolStripButtonCapture.Enabled = false;
                    captureRequested.Set();
                }
                else
                {
                    CaptureData();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void buttonSignalMeterReset_Click(object sender, EventArgs e)
        {
            try
            {
                m_MeterSignal.Reset();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void buttonActuators_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.utilityActuators.Visible)
                {
                    this.utilityActuators.Show();
                }
                else
                {
                    this.utilityActuators.Show(this);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Fast buttons use the axis's maximum velocity and plain ones its minimum, and each step
        /// is skipped when the actuator lacks that interface. Up and right move in the positive
        /// direction, down and left in the negative.
        /// </summary>
        private void buttonUpFast_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var actCont = this.rtDirector.Actuators.MREFY as IActuatorContinuousMove;
                var rngCont = this.rtDirector.Actuators.MREFY as IContinuousVelocity;
                if (rngCont != null)
                {
                    rngCont.Velocity = rngCont.VelocityMax.Value;
                }
                if (actCont != null)
                {
                    actCont.MovePos();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        private void buttonUp_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var actCont = this.rtDirector.Actuators.MREFY as IActuatorContinuousMove;
                var rngCont = this.rtDirector.Actuators.MREFY as IContinuousVelocity;
                if (rngCont != null)
                {
                    rngCont.Velocity = rngCont.VelocityMin.Value;
                }
                if (actCont != null)
                {
                    actCont.MovePos();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        private void buttonDown_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var actCont = this.rtDirector.Actuators.MREFY as IActuatorContinuousMove;
                var rngCont = this.rtDirector.Actuators.MREFY as IContinuousVelocity;
                if (rngCont != null)
                {
                    rngCont.Velocity = rngCont.VelocityMin.Value;
                }
                if (actCont != null)
                {
                    actCont.MoveNeg();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        private void buttonDownFast_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var actCont = this.rtDirector.Actuators.MREFY as IActuatorContinuousMove;
                var rngCont = this.rtDirector.Actuators.MREFY as IContinuousVelocity;
                if (rngCont != null)
                {
                    rngCont.Velocity = rngCont.VelocityMax.Value;
                }
                if (actCont != null)
                {
                    actCont.MoveNeg();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        /// <summary>
        /// Fires when the pressed button releases mouse capture, ending the jog. The axis is
        /// stopped at once. Saving its position, waiting up to 5 s for it to stop and resetting its
        /// position run on a pool thread, so the UI stays responsive.
        /// </summary>
        private void buttonVert_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                var actCont = this.rtDirector.Actuators.MREFY as IActuatorContinuousMove;
                if (actCont != null)
                {
                    actCont.Stop();


                    if (!ThreadPool.QueueUserWorkItem((object _) =>
                    {
                        try
                        {
                            this.ProcessPersistableActuator(this.rtDirector.Actuators.MREFY);
                            this.rtDirector.Actuators.MREFY.WaitStopped(TimeSpan.FromSeconds(5), null);
                            this.rtDirector.Actuators.IRMREFYResetPosition();
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "MREFY Error");
                        }
                    }))
                    {
                        throw new Exception("Insufficient system resources.");
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        private void buttonLeftFast_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var actCont = this.rtDirector.Actuators.MREFX as IActuatorContinuousMove;
                var rngCont = this.rtDirector.Actuators.MREFX as IContinuousVelocity;
                if (rngCont != null)
                {
                    rngCont.Velocity = rngCont.VelocityMax.Value;
                }
                if (actCont != null)
                {
                    actCont.MoveNeg();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        private void buttonLeft_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var actCont = this.rtDirector.Actuators.MREFX as IActuatorContinuousMove;
                var rngCont = this.rtDirector.Actuators.MREFX as IContinuousVelocity;
                if (rngCont != null)
                {
                    rngCont.Velocity = rngCont.VelocityMin.Value;
                }
                if (actCont != null)
                {
                    actCont.MoveNeg();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        private void buttonRight_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var actCont = this.rtDirector.Actuators.MREFX as IActuatorContinuousMove;
                var rngCont = this.rtDirector.Actuators.MREFX as IContinuousVelocity;
                if (rngCont != null)
                {
                    rngCont.Velocity = rngCont.VelocityMin.Value;
                }
                if (actCont != null)
                {
                    actCont.MovePos();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        private void buttonRightFast_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var actCont = this.rtDirector.Actuators.MREFX as IActuatorContinuousMove;
                var rngCont = this.rtDirector.Actuators.MREFX as IContinuousVelocity;
                if (rngCont != null)
                {
                    rngCont.Velocity = rngCont.VelocityMax.Value;
                }
                if (actCont != null)
                {
                    actCont.MovePos();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        /// <summary>
        /// Same release handling as the vertical buttons, applied to MREFX.
        /// </summary>
        private void buttonHorz_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                var actCont = this.rtDirector.Actuators.MREFX as IActuatorContinuousMove;
                if (actCont != null)
                {
                    actCont.Stop();

                    if (!ThreadPool.QueueUserWorkItem((object _) =>
                    {
                        try
                        {
                            this.ProcessPersistableActuator(this.rtDirector.Actuators.MREFX);
                            this.rtDirector.Actuators.MREFX.WaitStopped(TimeSpan.FromSeconds(5), null);
                            this.rtDirector.Actuators.IRMREFXResetPosition();
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "MREFX Error");
                        }
                    }))
                    {
                        throw new Exception("Insufficient system resources.");
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Actuator Error");
            }
        }

        /// <summary>
        /// Pushes the edited time constant to the parent panel; the parent's TimeConstantUpdated
        /// event carries values the other way.
        /// </summary>
        private void tbTimeConstant_ValueUpdated()
        {
            try
            {
                if (parentSNOM != null)
                {
                    parentSNOM.TimeConstant = m_TextBoxTimeConstant.Value;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void tbTimeSpan_ValueUpdated()
        {
            try
            {
                // Changes only how much history the strip chart shows; its samples stay in place.
                m_StripChartHistory.DisplaySpan = StripChartSpan;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void cbRefArmAtten_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (parentSNOM != null)
                {
                    // The selected attenuator object goes to the parent unchanged;
                    // RefArmAttenUpdated sends the parent's changes back into this box.
                    parentSNOM.RefArmAtten = m_ComboBoxRefArmAtten.SelectedItem;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        #endregion
        /// <summary>
        /// Stores the director, passes it to the settings window, and records the current mirror
        /// positions as the Reset targets. It is called from the two-argument constructor before
        /// the form loads.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            utilitySettings.LoadRTDirector(rtDirector);

            if (this.rtDirector.Actuators.IRHasMREFX)
            {
                this.refMREFX = this.rtDirector.Actuators.MREFX.Position;
            }
            if (this.rtDirector.Actuators.IRHasMREFY)
            {
                this.refMREFY = this.rtDirector.Actuators.MREFY.Position;
            }
        }

        /// <summary>
        /// Every handler added here is removed in UnloadRTEvents, which the close handler calls;
        /// the settings window hooks and unhooks its own events alongside.
        /// </summary>
        public void LoadRTEvents()
        {
            if (rtDirector != null)
            {
                rtDirector.NanoIR.IRLaserStarted += NanoIR_IRLaserEmitChanged;
                rtDirector.NanoIR.IRLaserStopped += NanoIR_IRLaserEmitChanged;
                rtDirector.NanoIR.IRLaserErrorDetected += NanoIR_IRLaserErrorDetected;
                rtDirector.EnableControls += rtDirector_EnableControls;
                rtDirector.DisableControls += rtDirector_DisableControls;
                rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
                rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;
            }
            utilitySettings.LoadRTEvents();
        }

        public void UnloadRTEvents()
        {
            if (rtDirector != null)
            {
                rtDirector.NanoIR.IRLaserStarted -= NanoIR_IRLaserEmitChanged;
                rtDirector.NanoIR.IRLaserStopped -= NanoIR_IRLaserEmitChanged;
                rtDirector.NanoIR.IRLaserErrorDetected -= NanoIR_IRLaserErrorDetected;
                rtDirector.EnableControls -= rtDirector_EnableControls;
                rtDirector.DisableControls -= rtDirector_DisableControls;
                rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
                rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;
            }
            utilitySettings.UnloadRTEvents();
        }

        /// <summary>
        /// Rolling window of samples in which every member except the FillLength getter takes one
        /// lock. Add appends and then drops the oldest values beyond FillLength. Example: with a
        /// fill length of 3, adding 1, 4, 2, 5 keeps 4, 2, 5, whose peak-to-peak is 3.
        /// </summary>
        public class DataBucket
        {
            private object syncObj = new object();
            private int fillLength = 1;
            private List<double> list = new List<double>();

            /// <summary>
            /// Shrinking trims the oldest samples at once; growing keeps the current samples until
            /// more arrive.
            /// </summary>
            public int FillLength
            {
                get
                {
                    return fillLength;
                }
                set
                {
                    try
                    {
                        lock (syncObj)
                        {
                            fillLength = value;
                            if (list.Count > fillLength)
                            {
                                int deltaLength = list.Count - fillLength;
                                list.RemoveRange(0, deltaLength);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("DataBucket unable to set fill length.", ex);
                    }
                }
            }

            public int CurrentLength
            {
                get
                {
                    try
                    {
                        lock (syncObj)
                        {
                            return list.Count;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("DataBucket unable to get current length.", ex);
                    }
                }
            }

            public void Clear()
            {
                try
                {
                    lock (syncObj)
                    {
                        list.Clear();
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("DataBucket unable to clear data.", ex);
                }
            }

            public void Add(IEnumerable<double> data)
            {
                try
                {
                    lock (syncObj)
                    {
                        list.AddRange(data);
                        if (list.Count > fillLength)
                        {
                            int deltaLength = list.Count - fillLength;
                            list.RemoveRange(0, deltaLength);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("DataBucket unable to add data.", ex);
                }
            }

            /// <summary>
            /// Returns a copy, so callers can read it while the acquisition keeps adding samples.
            /// </summary>
            public double[] Data
            {
                get
                {
                    try
                    {
                        lock (syncObj)
                        {
                            return list.ToArray();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("DataBucket unable to access data.", ex);
                    }
                }
            }

            /// <summary>
            /// Square root of the mean of the squares; for example 3 and -3 give 3. An empty window
            /// gives 0.
            /// </summary>
            public double RMS
            {
                get
                {
                    try
                    {
                        lock (syncObj)
                        {
                            if (list.Count < 1)
                            {
                                return 0.0;
                            }
                            else
                            {
                                return Math.Sqrt(list.Average(v => v * v));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("DataBucket unable to calculate RMS.", ex);
                    }
                }
            }

            /// <summary>
            /// Maximum minus minimum over the window; for example 4, 2, 5 gives 3. An empty window
            /// gives 0.
            /// </summary>
            public double PeakToPeak
            {
                get
                {
                    try
                    {
                        lock (syncObj)
                        {
                            if (list.Count < 1)
                            {
                                return 0.0;
                            }
                            else
                            {
                                return list.Max() - list.Min();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("DataBucket unable to calculate peak to peak.", ex);
                    }
                }
            }
        }

        #region Settings and Registry Methods

        /// <summary>
        /// Creates any missing config sections, writes the strip chart span, lets the settings
        /// window store its own state, then writes the config file. A write failure is shown
        /// instead of thrown, so closing carries on.
        /// </summary>
        public void RegistrySaveState()
        {
            ConfigFileSNOM.InterferometerySettings settings = null;
            if (ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings == null)
            {
                ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings = new ConfigFileSNOM.InterferometerySettings();
            }
            settings = ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings;
            if (settings.AlignSettings == null)
            {
                settings.AlignSettings = new ConfigFileSNOM.AlignToolSettings();
            }

            settings.AlignSettings.stripChartSpan = StripChartSpan;
            utilitySettings.RegistrySaveState();

            try
            {
                ConfigFile<ConfigFileSNOM>.Serialize();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Configuration Save Error");
            }
        }

        /// <summary>
        /// Prefers the saved config. Only when no align section exists does it fall back to the
        /// registry value under the program's key, defaulting to the current span; CreateSubKey
        /// creates that key if it is absent.
        /// </summary>
        public void RegistryRestoreState()
        {
            ConfigFileSNOM.AlignToolSettings settings = null;
            if (ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings != null)
            {
                settings = ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings.AlignSettings;
            }

            if (settings != null)
            {
                StripChartSpan = settings.stripChartSpan;
            }
            else
            {
                using (RegistryKey utilityKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\SNOMControl\Align"))
                {
                    StripChartSpan = TimeSpan.FromSeconds(Program.RegGetDouble(utilityKey, "StripChartSpan", StripChartSpan.TotalSeconds));
                }
            }

            utilitySettings.RegistryRestoreState();
        }
        #endregion
    }
}
