/*
 * Runs the cantilever-tune dialog: it drives the connected AFM controller through frequency sweeps
 * of the drive and detection modes, plots the amplitude and phase response, auto-tunes frequency
 * and strength, and zeroes the drive phase. The constructor puts the hardware into a tune state
 * and loads the config entry for the current AFM mode into the WPF controls. From then on, each
 * control's value-updated handler writes straight back into that live config and, for drive
 * settings, to the controller. Sweeps, auto-tune and zero phase run on thread-pool workers that
 * reach the controls through Dispatcher helpers, are cancelled through the m_cxEvent wait handle,
 * and hold m_zeroPhaseFree while zero phase runs. On close, accept serializes the config and
 * cancel restores a cloned snapshot; in both cases the previous AFM and acquisition modes are put
 * back.
 */
namespace AnalysisStudio.CantileverTune
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System.Drawing;
    using NationalInstruments.UI;
    using NationalInstruments.UI.WindowsForms;

    using Lorvovia.AXD;
    using Lorvovia.AFMAutomation.Nanoscope;
    using AnalysisStudio.AFM;
    using AnalysisStudio.NanoIR;
    using Lorvovia.Data;
    using Lorvovia.Config;
    using Lorvovia.Exceptions;
    using Lorvovia.Metric;
    using Lorvovia.Metric.Wpf;
    using Lorvovia.Utilities;
    using AnalysisStudio.Sweep;
    using Lorvovia.Controls;
    using Range = NationalInstruments.UI.Range;
    using DataTextBox = Lorvovia.Metric.Wpf.DataTextBox;
    using CantileverTuneConfig = Lorvovia.Config.CantileverTuneConfig;

    /// <summary>
    /// Interaction logic for UtilityCantileverTuneWPF.xaml
    /// </summary>
    public partial class UtilityCantileverTuneWPF : Window
    {
        # region _Private_Members_
        
        /// <summary>
        /// Gives access to the AFM, sweep, NanoIR and hardware objects. It may be null or
        /// disconnected, so nearly every controller helper below checks it before touching the
        /// hardware.
        /// </summary>
        private DirectorOfRealtimeManagement    m_rtDirector;
        /// <summary>
        /// DisableControls turns off every button in the window and then re-enables exactly these
        /// four, so a running sweep, auto-tune or the dialog itself can still be cancelled.
        /// </summary>
        private List<UIElement>                 m_cancelControls;

        /// <summary>
        /// Each cursor is created in ConstructGraphs during construction. SubscribeToEvents runs
        /// later from OnLoad and hooks its AfterMove, so it depends on the cursor already existing.
        /// </summary>
        private XYCursor                        m_cursorDriveFreq;
        private XYCursor                        m_cursorDetectionFreq;

        /// <summary>
        /// True between mouse down and mouse up on either graph. While it is true,
        /// OnGraph_MouseMove leaves the interaction mode alone, so a drag that started as a cursor
        /// move does not turn into a zoom rectangle halfway through.
        /// </summary>
        private bool                            m_isGraphMouseDragging          = false;
        /// <summary>
        /// Reentrancy guard. It is set while code moves a cursor or writes a frequency box, so the
        /// change events that follow do not write back the other way and loop. It is also held true
        /// through most of the constructor, which mutes TuningModeSelectionChanged.
        /// </summary>
        private bool                            m_doSuspendUIUpdate             = false;

        /// <summary>
        /// Every value-updated handler returns early until this is true. Events that
        /// InitializeComponent raises while it builds controls therefore never write into a config
        /// object that is not loaded yet.
        /// </summary>
        private bool                            m_initialized                   = false;

        /// <summary>
        /// Captured by SetSystemForCantileverTune and restored by ReleaseSystemFromCantileverTune.
        /// With no controller connected, neither is captured and the AFM mode keeps its Tapping
        /// default, which then also selects the config entry used.
        /// </summary>
        private DirectorOfRealtimeManagement.AcqMode m_cachedPreviousAcquisitionMode;
        private AFMMode            m_cachedPreviousAFMMode          = AFMMode.Tapping;
        /// <summary>
        /// Snapshot cloned when the window opens. On cancel, OnDialogClosing puts it back into the
        /// coordinator in place of the edited instance.
        /// </summary>
        private CantileverTuneConfig m_cachedCantileverTuneConfig;
        /// <summary>
        /// The live coordinator entry for the AFM mode. Edits made in the dialog land directly in
        /// this shared object, and nothing is copied back on accept.
        /// </summary>
        private CantileverTuneConfig m_cantileverTuneConfig;

        #endregion _Private_Members_

        #region _Properties_

        /// <summary>
        /// Builds a new list on each call, with amplitude first and phase second. Plot index 0 and
        /// plot index 1 on both graphs, and the data routing in PlotDataOnGraphAndUpdateProgress,
        /// rely on this order.
        /// </summary>
        private List<DataChannel> AcqChannels
        {
            get { return new List<DataChannel>() { AcqAmplitudeChannel, AcqPhaseChannel }; }
        }

        private DataChannel LCRImagingThresholdChannel
        {
            get { return AcqAmplitudeChannel; }
        }

        private DataChannel AcqAmplitudeChannel
        {
            get
            {
                // The channel name comes from the AFM's AC feedback input and falls back to
                // "amplitude1" when no director or AFM is present. The lookup ignores case and may
                // return null, which UpdateLCRImagingSettings handles.
                string channelName;
                if (m_rtDirector == null || m_rtDirector.AFM == null)
                    channelName                                     = "amplitude1";
                else
                    channelName                                     = m_rtDirector.AFM.ACFeedbackInput;

                return ConfigFile<ConfigFileDataChannels>.Config.GetChannel(channelName, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private DataChannel AcqPhaseChannel
        {
            get { return ConfigFile<ConfigFileDataChannels>.Config.GetChannel("phase1", StringComparison.InvariantCultureIgnoreCase); }
        }

        /// <summary>
        /// Picks the first sweep output channel whose signal matches; if none matches, the result
        /// is null. This channel is the x axis of every frequency sweep.
        /// </summary>
        private ChannelDefinition SweepChannelFreq
        {
            get { return DataChannels.SweepOutputChannels.ToList().Find(v => v.DataSignal == "TappingDriveFreq"); }
        }

        /// <summary>
        /// Strength counterpart of SweepChannelFreq. The auto-tune amplitude sweeps use it over a 0
        /// to 100 percent span.
        /// </summary>
        private ChannelDefinition SweepChannelAmp
        {
            get { return DataChannels.SweepOutputChannels.ToList().Find(v => v.DataSignal == "TappingDriveAmp"); }
        }

        /// <summary>
        /// Checkbox-backed flags go through GetCBValue and SetCBValue so the auto-tune worker
        /// thread can read them without a cross-thread exception.
        /// </summary>
        private bool DoTuneDriveMode
        {
            get { return GetCBValue(m_cbDoTuneDriveMode); }
            set { SetCBValue(m_cbDoTuneDriveMode, value); }
        }

        private bool DoTuneDetectionMode
        {
            get { return GetCBValue(m_cbDoTuneDetectionMode); }
            set { SetCBValue(m_cbDoTuneDetectionMode, value); }
        }

        /// <summary>
        /// Unlike its neighbours, this property reads and writes the checkbox directly, so it has
        /// to be called on the UI thread.
        /// </summary>
        private bool DoUseDefaultDeflectionInputParameters
        {
            get { return m_cbDoUseDeflectionDefaults.IsChecked ?? false; }
            set { m_cbDoUseDeflectionDefaults.IsChecked = value; }
        }

        private bool DoDeflection10xGain
        {
            get { return GetCBValue(m_cbDeflectionDo10xGain); }
            set { SetCBValue(m_cbDeflectionDo10xGain, value); }
        }

        private bool DoDeflectionHPF
        {
            get { return GetCBValue(m_cbDoDeflectionHPF); }
            set { SetCBValue(m_cbDoDeflectionHPF, value); }
        }

        private bool IsDetectionModeEnabled
        {
            // Reports true when no director, AFM or controller connection exists, so the offline
            // layout still shows the detection column. When connected, it is true only for the
            // dual-frequency AFM modes.
            get
            {
                if (m_rtDirector == null || m_rtDirector.AFM == null || !m_rtDirector.ControllerConnected())
                    return true;

                return CoordinatorAFMMode.DualFrequencyModes.Contains(m_rtDirector.AFM.AFMMode);
            }
        }

        /// <summary>
        /// Always false, so UpdateLCRImagingSettings always collapses the LCR group while still
        /// configuring its threshold box.
        /// </summary>
        private bool IsLCR
        {
            get { return false; }
        }

        private double DriveModePhaseOffset_Deg
        {
            get { return GetDTBValue(m_dtbDrivePhaseOffset); }
            set { SetDTBValue(m_dtbDrivePhaseOffset, value); }
        }

        /// <summary>
        /// Converts between degrees and volts using the phase channel's scale. For example, with a
        /// scale of 18 degrees per volt, an offset of 90 degrees reads as 5 V, and setting 5 V
        /// shows 90 degrees.
        /// </summary>
        private double DriveModePhaseOffset_V
        {
            get { return DriveModePhaseOffset_Deg / AcqPhaseChannel.Scale; }
            set { DriveModePhaseOffset_Deg = value * AcqPhaseChannel.Scale; }
        }

        private double SweepDriveRange_Hz
        {
            // The setter writes Value directly rather than going through SetDTBValue, so it must
            // run on the UI thread. The zoom handlers call it there.
            get { return GetDTBValue(m_dtbSweepDriveRange); }
            set { m_dtbSweepDriveRange.Value = value; }
        }

        private double SweepDetectionRange_Hz
        {
            get { return GetDTBValue(m_dtbSweepDetectionRange); }
            set { m_dtbSweepDetectionRange.Value = value; }
        }

        private int SweepDrivePointsNum
        {
            // The cast truncates. The points handlers round the box first through RoundDtbValue,
            // so the stored count is the rounded value.
            get { return (int)m_dtbSweepDrivePointsNum.Value; }
            set { m_dtbSweepDrivePointsNum.Value = value; }
        }

        private TimeSpan SweepDriveDuration_Timespan
        {
            // A wrapper that expresses the seconds box as a TimeSpan, for example 2.5 becomes
            // 00:00:02.5.
            get { return TimeSpan.FromSeconds(SweepDriveDuration_Sec); }
            set { SweepDriveDuration_Sec = value.TotalSeconds; }
        }

        private double SweepDriveDuration_Sec
        {
            get { return m_dtbSweepDriveDuration.Value; }
            set { m_dtbSweepDriveDuration.Value = value; }
        }

        private int SweepDetectionPointsNum
        {
            get { return (int)m_dtbSweepDetectionPointsNum.Value; }
            set { m_dtbSweepDetectionPointsNum.Value = value; }
        }

        private double SweepDetectionDuration_Sec
        {
            get { return m_dtbSweepDetectionDuration.Value; }
            set { m_dtbSweepDetectionDuration.Value = value; }
        }

        private TimeSpan SweepDetectionDuration_Timespan
        {
            get { return TimeSpan.FromSeconds(SweepDetectionDuration_Sec); }
            set { SweepDetectionDuration_Sec = value.TotalSeconds; }
        }

        private CantileverTuneConfig.LaserPulseRateModeType LaserPulseRateMode
        {
            get
            {
                // Turns the selected value's text back into the enum. If nothing is selected or
                // parsing fails, TryParse leaves the enum's zero value. The setter can select by
                // value because ItemsSource is the enum's own values.
                CantileverTuneConfig.LaserPulseRateModeType mode;
                object selectedValue                                = m_cbLaserPulseRateMode.SelectedValue;
                Enum.TryParse(selectedValue != null ? selectedValue.ToString() : string.Empty, out mode);
                return mode;
            }
            set { m_cbLaserPulseRateMode.SelectedItem = value; }
        }

        private int Lockin2Harmonic
        {
            get { return (int)m_dtbLockin2Harmonic.Value; }
            set { m_dtbLockin2Harmonic.Value = value; }
        }

        private double AutoTuneTargetAmplitude_V
        {
            get { return m_dtbAutoTuneTargetAmplitude.Value; }
            set { m_dtbAutoTuneTargetAmplitude.Value = value; }
        }

        private double AutoTuneDriveModeCoarseRange_Hz
        {
            get { return m_dtbAutoTuneDriveModeCoarseRange.Value; }
            set { m_dtbAutoTuneDriveModeCoarseRange.Value = value; }
        }

        private double AutoTuneDriveModeFineRange_Hz
        {
            get { return m_dtbAutoTuneDriveModeFineRange.Value; }
            set { m_dtbAutoTuneDriveModeFineRange.Value = value; }
        }

        private double AutoTuneDriveModeFineBias_Hz
        {
            get { return m_dtbAutoTuneDriveModeFineBias.Value; }
            set { m_dtbAutoTuneDriveModeFineBias.Value = value; }
        }

        private double AutoTuneDriveModeFinePeakOffset_Percent
        {
            get { return m_dtbAutoTuneDriveModeFinePeakOffset.Value; }
            set { m_dtbAutoTuneDriveModeFinePeakOffset.Value = value; }
        }

        private double AutoTuneDetectionModeCoarseRange_Hz
        {
            get { return m_dtbAutoTuneDetectionModeCoarseRange.Value; }
            set { m_dtbAutoTuneDetectionModeCoarseRange.Value = value; }
        }

        private double AutoTuneDetectionModeFineRange_Hz
        {
            get { return m_dtbAutoTuneDetectionModeFineRange.Value; }
            set { m_dtbAutoTuneDetectionModeFineRange.Value = value; }
        }

        private double AutoTuneDetectionModeFineBias_Hz
        {
            get { return m_dtbAutoTuneDetectionModeFineBias.Value; }
            set { m_dtbAutoTuneDetectionModeFineBias.Value = value; }
        }

        private double AutoTuneDetectionModeFinePeakOffset_Fraction
        {
            // Goes through the box's ValueHecto rather than Value, unlike the drive-mode peak
            // offset property.
            get { return m_dtbAutoTuneDetectionModeFinePeakOffset.ValueHecto; }
            set { m_dtbAutoTuneDetectionModeFinePeakOffset.ValueHecto = value; }
        }

        public Prefix DriveFrequencyUnits
        {
            // The prefix comes from the graph's x-axis caption, which UpdateGraphForSweep sets to
            // the sweep channel's units. Cursor positions are converted between that prefix and Hz
            // with it.
            get { return DataUnit.GetPrefix(m_graphDriveMode.Plots[0].XAxis.Caption); }
        }

        public Prefix DetectionFrequencyUnits
        {
            get { return DataUnit.GetPrefix(m_graphDetectionMode.Plots[0].XAxis.Caption); }
        }

        /// <summary>
        /// Kept public because PerformAutoTune sets it by reflection, and Type.GetProperty(name)
        /// only finds public properties. The names returned by GetFrequencyPropertyName and
        /// GetStrengthPropertyName must match these property names exactly.
        /// </summary>
        public double DriveModeFrequency_Hz
        {
            get { return GetDTBValue(m_dtbDriveFrequency); }
            set { SetDTBValue(m_dtbDriveFrequency, value); }
        }

        public double DriveModeStrength_Percent
        {
            get { return GetDTBValue(m_dtbDriveStrength); }
            set { SetDTBValue(m_dtbDriveStrength, value); }
        }

        public double DetectionModeFrequency_Hz
        {
            get { return GetDTBValue(m_dtbDetectionFrequency); }
            set { SetDTBValue(m_dtbDetectionFrequency, value); }
        }

        public double DetectionModeStrength_Percent
        {
            get { return GetDTBValue(m_dtbDetectionStrength); }
            set { SetDTBValue(m_dtbDetectionStrength, value); }
        }

        /// <summary>
        /// Written only by UpdateLaserPulseRate; it shows the computed rate.
        /// </summary>
        public double LaserPulseRateActual_Hz
        {
            get { return m_dtbLaserPulseRateActual.Value; }
            set { m_dtbLaserPulseRateActual.Value = value; }
        }

        #endregion _Properties_

        /// <summary>
        /// Constructor
        /// </summary>
        public UtilityCantileverTuneWPF(DirectorOfRealtimeManagement rtDirector)
        {
            // Reloads calibration from disk before CacheConfiguration reads the coordinator, so
            // the dialog starts from the saved values rather than earlier in-memory edits.
            ConfigFile<ConfigFileCalibration>.Reload();

            m_rtDirector = rtDirector;

            // Must run before CacheConfiguration, because it captures the AFM mode that selects
            // which config entry is loaded and cloned.
            SetSystemForCantileverTune();

            //
            // Initialize XAML content, WPF config files and graphs
            //
            m_doSuspendUIUpdate = true;
            // Building the XAML may raise value events, and those return early because
            // m_initialized is still false.
            InitializeComponent();

            // Built after InitializeComponent, since the buttons are fields that
            // InitializeComponent creates.
            m_cancelControls = new List<UIElement>()
            {
                m_buttonSweepDriveCancel,
                m_buttonSweepDetectionCancel,
                m_buttonAutoTuneCancel,
                m_buttonCancel
            };

            // From here on, value-updated handlers write through to the config that
            // CacheConfiguration fetches next.
            m_initialized = true;
            CacheConfiguration();

            // The items are the enum values themselves, which is what lets the LaserPulseRateMode
            // setter select an item by enum value.
            m_cbLaserPulseRateMode.ItemsSource          = Enum.GetValues(typeof(CantileverTuneConfig.LaserPulseRateModeType));

            // The graphs and cursors must exist before the sweep reset below configures every
            // plot, and before OnLoad subscribes to the cursor events.
            ConstructGraphs();

            // Sizes both graphs' axes and history capacity from the stored sweep settings, so they
            // are laid out before any sweep has run.
            List<OperationMode> resetGraphModeList      = new List<OperationMode>() { OperationMode.SweepDrive, OperationMode.SweepDetection };
            foreach (OperationMode mode in resetGraphModeList)
            {
                UpdateGraphForSweep(GetGraph(mode), GetSweepParameters(mode));
            }

            Program.TheMainForm.ClearAcquisitionDoc();
            // Collapses the LCR group and sizes its threshold box for the amplitude channel.
            UpdateLCRImagingSettings();

            // In single-frequency AFM modes this hides the detection column and forces drive-only
            // tuning.
            UpdateDetectionModeVisibility(IsDetectionModeEnabled);

            // Suspension is lifted before loading values, so the frequency setters below move the
            // cursors, push to the controller and recompute the pulse rate through their handlers.
            m_doSuspendUIUpdate = false;

            // Runs last. Each setter raises the control's value-updated handler, which stores the
            // value back into the same config and pushes drive settings to the controller.
            LoadValuesFromConfig();
        }

        /// <summary>
        /// Hook up all event subcriptions used by the dialog
        /// </summary>
        private void SubscribeToEvents()
        {
            //
            // Directors
            //
            m_rtDirector.Sweep.EnableControls += new EnableControlsHandler(EnableControls);
            // The sweep director raises these around its own operations, and the handlers toggle
            // the enabled state of the whole window.
            m_rtDirector.Sweep.DisableControls += new DisableControlsHandler(DisableControls);

            //
            // Drive Mode Graph
            //
            m_graphDriveMode.MouseMove          += OnGraph_MouseMove;
            m_graphDriveMode.MouseUp            += OnGraph_MouseUp;
            m_graphDriveMode.MouseDown          += OnGraph_MouseDown;
            // Zooming the x axis copies the zoomed width into the sweep range box, so the next
            // sweep covers what is shown.
            m_graphDriveMode.XZoom              += new ControlTAGraph.ZoomEventHandler(OnGraphDriveMode_XZoom);

            // Dragging the cursor sets the frequency box; the controller is updated later, on
            // mouse up.
            m_cursorDriveFreq.AfterMove         += new AfterMoveXYCursorEventHandler(OnDriveModeFreqCursor_AfterMove);

            //
            // Detection Mode Graph
            //
            m_graphDetectionMode.MouseMove      += OnGraph_MouseMove;
            m_graphDetectionMode.MouseUp        += OnGraph_MouseUp;
            m_graphDetectionMode.MouseDown      += OnGraph_MouseDown;
            m_graphDetectionMode.XZoom          += new ControlTAGraph.ZoomEventHandler(OnGraphDetectionMode_XZoom);

            m_cursorDetectionFreq.AfterMove     += new AfterMoveXYCursorEventHandler(OnCursorDetectionFreq_AfterMove);
        }

        /// <summary>
        /// Un-hook event subscriptions
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            // Unhooks in reverse order. A freshly constructed delegate compares equal when it has
            // the same target and method, so the -= calls with new instances do remove the
            // handlers.
            m_cursorDetectionFreq.AfterMove     -= new AfterMoveXYCursorEventHandler(OnCursorDetectionFreq_AfterMove);
            
            m_graphDetectionMode.XZoom          -= new ControlTAGraph.ZoomEventHandler(OnGraphDetectionMode_XZoom);
            m_graphDetectionMode.MouseDown      -= OnGraph_MouseDown;
            m_graphDetectionMode.MouseUp        -= OnGraph_MouseUp;
            m_graphDetectionMode.MouseMove      -= OnGraph_MouseMove;

            m_cursorDriveFreq.AfterMove         -= new AfterMoveXYCursorEventHandler(OnDriveModeFreqCursor_AfterMove);

            m_graphDriveMode.XZoom              -= new ControlTAGraph.ZoomEventHandler(OnGraphDriveMode_XZoom);
            m_graphDriveMode.MouseDown          -= OnGraph_MouseDown;
            m_graphDriveMode.MouseUp            -= OnGraph_MouseUp;
            m_graphDriveMode.MouseMove          -= OnGraph_MouseMove;

            // Unhooked on unload so the sweep director's events no longer reach this window.
            m_rtDirector.Sweep.EnableControls   -= new EnableControlsHandler(EnableControls);
            m_rtDirector.Sweep.DisableControls  -= new DisableControlsHandler(DisableControls);
        }

        /// <summary>
        /// Initialize all graph objects for the dialog
        /// </summary>
        private void ConstructGraphs()
        {
            // Any failure is wrapped and rethrown, which aborts the constructor.
            try
            {
                List<DataChannel> acqChannels   = AcqChannels;
                Color color1                    = Color.DodgerBlue;
                // Line colours come from the channels; if reading a colour throws, fixed fallback
                // colours are used instead.
                if (acqChannels.Count > 0)
                { try { color1 = acqChannels[0].LineColor; } catch { color1 = Color.DodgerBlue; } }
                Color color2                    = Color.IndianRed;
                if (acqChannels.Count > 1)
                { try { color2 = acqChannels[1].LineColor; } catch { color2 = Color.IndianRed; } }

                //
                // Drive Mode Graph
                //
                m_graphDriveMode.ButtonExportToCSV.Visible                                  = true;
                m_graphDriveMode.ButtonExportToImage.Visible                                = true;

                m_graphDriveMode.Plots[0].LineColor                                         = color1;
                m_graphDriveMode.Plots[0].YAxis.Caption                                     = string.Format("{0}", SweepChannelFreq.Units);
                
                // The amplitude axis caption is built from the channel label and units, in the
                // form "Label (Units)".
                m_graphDriveMode.Plots[0].YAxis.Caption                                     = string.Format("{0} ({1})", acqChannels[0].Label, acqChannels[0].Units);
                m_graphDriveMode.Plots[0].YAxis.CaptionForeColor                            = color1;
                // The second plot is added only if it is not already there. It shares plot 0's x
                // axis and gets its own y axis, which is added to the graph so the phase scale
                // shows separately.
                if (acqChannels.Count > 1 && m_graphDriveMode.Plots.Count < 2)
                {
                    m_graphDriveMode.Plots.Add(new WaveformPlot()
                    {
                        XAxis                                                               = m_graphDriveMode.Plots[0].XAxis,
                        YAxis                                                               = new YAxis()
                        {
                            Caption                                                         = string.Format("{0} ({1})", acqChannels[1].Label, acqChannels[1].Units),
                            CaptionForeColor                                                = color2
                        },
                        LineColor                                                          = color2
                    });
                    m_graphDriveMode.YAxes.Add(m_graphDriveMode.Plots[1].YAxis);
                }

                // A vertical segment cursor with floating snap, so it can sit between samples. It
                // starts at the current drive frequency converted into the axis prefix.
                m_cursorDriveFreq                                                           = new XYCursor()
                {
                    VerticalCrosshairMode                                                   = CursorCrosshairMode.Segment,
                    HorizontalCrosshairMode                                                 = CursorCrosshairMode.None,
                    SnapMode                                                                = CursorSnapMode.Floating,
                    PointStyle                                                              = NationalInstruments.UI.PointStyle.Plus,
                    XPosition                                                               = DataValue.Convert(DriveModeFrequency_Hz, DriveFrequencyUnits, Prefix.None),
                    LabelDisplay                                                            = XYCursorLabelDisplay.None,
                    Visible                                                                 = true,
                    Color                                                                   = System.Drawing.Color.MediumSeaGreen
                };
                m_graphDriveMode.Cursors.Add(m_cursorDriveFreq);
                
                //
                // Detection Mode Graph
                //
                m_graphDetectionMode.ButtonExportToCSV.Visible                              = true;
                m_graphDetectionMode.ButtonExportToImage.Visible                            = true;

                m_graphDetectionMode.Plots[0].LineColor                                     = color1;
                m_graphDetectionMode.Plots[0].YAxis.Caption                                 = string.Format("{0} ({1})", acqChannels[0].Label, acqChannels[0].Units);
                m_graphDetectionMode.Plots[0].YAxis.CaptionForeColor                        = color1;
                // Same second-plot setup as the drive graph, guarded in the same way against
                // adding a duplicate plot.
                if (acqChannels.Count > 1 && m_graphDetectionMode.Plots.Count < 2)
                {
                    m_graphDetectionMode.Plots.Add(new WaveformPlot()
                    {
                        XAxis                                                               = m_graphDetectionMode.Plots[0].XAxis,
                        YAxis                                                               = new YAxis()
                        {
                            Caption                                                         = string.Format("{0} ({1})", acqChannels[1].Label, acqChannels[1].Units),
                            CaptionForeColor                                                = color2
                        },
                        LineColor                                                          = color2
                    });
                    m_graphDetectionMode.YAxes.Add(m_graphDetectionMode.Plots[1].YAxis);
                }
                // Placed at the detection frequency converted to the detection graph's axis
                // prefix.
                m_cursorDetectionFreq                                                       = new XYCursor()
                {
                    VerticalCrosshairMode                                                   = CursorCrosshairMode.Segment,
                    HorizontalCrosshairMode                                                 = CursorCrosshairMode.None,
                    SnapMode                                                                = CursorSnapMode.Floating,
                    PointStyle                                                              = NationalInstruments.UI.PointStyle.Plus,
                    XPosition                                                               = DataValue.Convert(DetectionModeFrequency_Hz, DetectionFrequencyUnits, Prefix.None),
                    LabelDisplay                                                            = XYCursorLabelDisplay.None,
                    Visible                                                                 = true,
                    Color                                                                   = System.Drawing.Color.MediumSeaGreen
                };
                m_graphDetectionMode.Cursors.Add(m_cursorDetectionFreq);

            }
            catch (Exception ex)
            {
                // Wraps the inner error so the caller sees that graph construction failed.
                throw new Exception("Error constructing graph objects.", ex);
            }
        }

        /// <summary>
        /// Adjust the LCR settings to the current threshold channel
        /// </summary>
        private void UpdateLCRImagingSettings()
        {
            // IsLCR is false, so the group is collapsed; the threshold box below is still
            // configured.
            m_gbLCRImaging.Visibility                               = IsLCR ? Visibility.Visible : Visibility.Collapsed;

            DataChannel dataChannel                                 = LCRImagingThresholdChannel;
            // With no channel, or a disabled one, the box becomes unitless and unbounded and is
            // reset to 0.
            if (dataChannel == null || dataChannel.IsDisabled)
            {
                m_dtbLCRThreshold.Metric                            = Metric.None;
                m_dtbLCRThreshold.Prefix                            = Prefix.None;
                m_dtbLCRThreshold.RangeMin                          = double.NegativeInfinity;
                m_dtbLCRThreshold.RangeMax                          = double.PositiveInfinity;
                m_dtbLCRThreshold.Value                             = 0;
            }
            else
            {
                m_dtbLCRThreshold.Metric                            = dataChannel.Metric;
                m_dtbLCRThreshold.Prefix                            = dataChannel.Prefix;
                // Phase thresholds are limited to ±360 and frequency thresholds to 0.1 through
                // 1,000,000. Any other channel falls through to the scaled range below.
                if (dataChannel.IsPhaseChannel)
                {
                    m_dtbLCRThreshold.RangeMin                      = -360.0;
                    m_dtbLCRThreshold.RangeMax                      = 360.0;
                }
                else if (dataChannel.IsFrequencyChannel)
                {
                    m_dtbLCRThreshold.RangeMin                      = 0.1;
                    m_dtbLCRThreshold.RangeMax                      = 1000000.0;
                }
                else
                {
                    // Bounds are the channel's output at raw -10 and +10 mapped through scale and
                    // offset, then converted into the channel's prefix; amplitude channels start
                    // at 0 instead. For example, scale 2 and offset 1 give -19 through 21 before
                    // prefix conversion.
                    m_dtbLCRThreshold.RangeMin                      = dataChannel.IsAmplitudeChannel ? 0.0 : DataValue.Convert(-10.0 * dataChannel.Scale + dataChannel.Offset, Prefix.None, dataChannel.Prefix);
                    m_dtbLCRThreshold.RangeMax                      = DataValue.Convert(10.0 * dataChannel.Scale + dataChannel.Offset, Prefix.None, dataChannel.Prefix);
                }
            }
        }

        /// <summary>
        /// Given a boolean value, expands or contracts the dialog to show/not show the detection mode plot
        /// </summary>
        /// <param name="doEnableDetectionMode">If true, enables the detection mode plot. Otherwise, the detection plot is 
        /// hidden</param>
        private void UpdateDetectionModeVisibility(bool doEnableDetectionMode)
        {
            // Acts only when detection is disabled, and no branch re-expands the layout, so
            // calling this with true changes nothing.
            if (!doEnableDetectionMode)
            {
                // Zero-width grid columns and a zero-height row hide the detection graph, its
                // sweep settings and the auto-tune header.
                m_columnDetectionModeGraph.Width                    = new GridLength(0);
                m_columnDetectionModeSweepSettings.Width            = new GridLength(0);
                m_rowAutoTuneSweepSettingsHeader.Height             = new GridLength(0);

                // Forces drive-only tuning, then hides both checkboxes so the choice cannot be
                // changed.
                m_cbDoTuneDetectionMode.IsChecked                   = false;
                m_cbDoTuneDriveMode.IsChecked                       = true;

                m_cbDoTuneDetectionMode.Visibility                  = m_cbDoTuneDriveMode.Visibility = Visibility.Collapsed;

                m_gbLaserPulseRate.Visibility                       = Visibility.Collapsed;

                // Moves the deflection-input group into row 1, column 0 of its grid, taking over a
                // cell left by the collapsed layout.
                m_gbDeflectionInput.SetValue(Grid.RowProperty, 1);
                m_gbDeflectionInput.SetValue(Grid.ColumnProperty, 0);
            }
        }

        /// <summary>
        /// Resets the Drive Mode sweep button to <paramref name="doShowStart"/> - i.e. UI is
        /// either in "ready to start mode" or "sweep in progress mode."
        /// </summary>
        /// <param name="doShowStart">Boolean determining UI - if true, shows "ready to start" mode</param>
        private void SwapDriveModeSweepButtons(bool doShowStart)
        {
            // Called from worker-thread finally blocks, so it re-invokes itself synchronously on
            // the UI thread before touching visibility.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke((Action)(() => { SwapDriveModeSweepButtons(doShowStart); }));
                return;
            }

            // Start and Cancel swap visibility, so exactly one of them is visible at any time.
            m_buttonSweepDriveStart.Visibility                      = doShowStart ? Visibility.Visible : Visibility.Collapsed;
            m_buttonSweepDriveCancel.Visibility                     = doShowStart ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Resets the Sweep Mode sweep button to <paramref name="doShowStart"/> - i.e. UI is
        /// either in "ready to start mode" or "sweep in progress mode."
        /// </summary>
        /// <param name="doShowStart">Boolean determining UI - if true, shows "ready to start" mode</param>
        private void SwapDetectionModeSweepButtons(bool doShowStart)
        {
            // Same thread marshalling and swap as the drive-mode pair, applied to the
            // detection-mode buttons.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke((Action)(() => { SwapDetectionModeSweepButtons(doShowStart); }));
                return;
            }

            m_buttonSweepDetectionStart.Visibility                  = doShowStart ? Visibility.Visible : Visibility.Collapsed;
            m_buttonSweepDetectionCancel.Visibility                 = doShowStart ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Resets the Auto Tune Mode sweep button to <paramref name="doShowStart"/> - i.e. UI is
        /// either in "ready to start mode" or "sweep in progress mode."
        /// </summary>
        /// <param name="doShowStart">Boolean determining UI - if true, shows "ready to start" mode</param>
        private void SwapAutoTuneButtons(bool doShowStart)
        {
            // Same marshalling and swap, applied to the auto-tune Start and Cancel buttons.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke((Action)(() => { SwapAutoTuneButtons(doShowStart); }));
                return;
            }

            m_buttonAutoTuneStart.Visibility                        = doShowStart ? Visibility.Visible : Visibility.Collapsed;
            m_buttonAutoTuneCancel.Visibility                       = doShowStart ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Given a graph and a sweep parameter, prepare the graph channel according to the sweep
        /// </summary>
        /// <param name="graph">The graph to update</param>
        /// <param name="sweepParams">Sweep parameter description</param>
        private void UpdateGraphForSweep(ControlTAGraph graph, SweepParameters sweepParams)
        {
            // Worker threads call this during auto-tune, so it re-enters on the UI thread and
            // blocks until the graph is configured.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke((Action)(() => { UpdateGraphForSweep(graph, sweepParams); }));
                return;
            }

            // Batches the graph changes. The finally block guarantees EndUpdate even when
            // configuration fails.
            graph.BeginUpdate();

            try
            {
                graph.ResetZoomPan();

                // The sweep's Start and End are converted using the prefix of the sweep channel's
                // units, and the x axis is labelled with those same units.
                Prefix sweepUnitsPrefix                             = DataUnit.GetPrefix(sweepParams.SweepChannel.Units);
                double sweepUnitsMin                                = DataValue.Convert(sweepParams.Start, sweepUnitsPrefix, Prefix.None);
                double sweepUnitsMax                                = DataValue.Convert(sweepParams.End, sweepUnitsPrefix, Prefix.None);
                // Point spacing for Resolution points across the span. For example, 0 to 100 with
                // Resolution 101 gives 1 per point. A Resolution of 1 divides by zero, giving an
                // infinite or NaN double instead of an exception.
                double increment                                    = (sweepUnitsMax - sweepUnitsMin) / (sweepParams.Resolution - 1);

                graph.Plots[0].XAxis.Caption                        = sweepParams.SweepChannel.Units;
                graph.Plots[0].XAxis.Range                          = new Range(sweepUnitsMin, sweepUnitsMax);

                // Each plot holds exactly one sweep of points and is cleared first. Appended y
                // values then land at x = start + i × increment without any x data being sent.
                foreach (WaveformPlot wfPlot in graph.Plots)
                {
                    wfPlot.HistoryCapacity                          = sweepParams.Resolution;
                    wfPlot.ClearData();
                    wfPlot.DefaultStart                             = sweepUnitsMin;
                    wfPlot.DefaultIncrement                         = increment;
                }
            }
            catch (Exception ex)
            {
                // The error is shown but not rethrown, so the calling sweep or auto-tune continues
                // with the graph in whatever state it reached.
                Program.ShowErrorMessage(new Exception("Failed to configure graph for sweep", ex), "Graph Update Error");
            }
            finally
            {
                graph.EndUpdate();
            }
        }

        /// <summary>
        /// Given a <see cref="CantileverTuneConfig"/>, loads window size
        /// from the config file
        /// </summary>
        private void LoadSizeAndPosition()
        {
            // Only positive stored values are applied, so a zero from a fresh config keeps the
            // XAML size and position. A negative left or top position is also ignored.
            if (m_cantileverTuneConfig == null) 
                return;

            if (m_cantileverTuneConfig.WindowHeight > 0)
            {
                Height = m_cantileverTuneConfig.WindowHeight;
            }

            if (m_cantileverTuneConfig.WindowWidth > 0)
            {
                Width = m_cantileverTuneConfig.WindowWidth;
            }

            if (m_cantileverTuneConfig.WindowPosLeft > 0)
            {
                Left = m_cantileverTuneConfig.WindowPosLeft;
            }

            if (m_cantileverTuneConfig.WindowPosTop > 0)
            {
                Top = m_cantileverTuneConfig.WindowPosTop;
            }
        }

        /// <summary>
        /// Given a <see cref="CantileverTuneConfig"/>, saves window size and
        /// position to the corresponding properties
        /// </summary>
        private void SaveSizeAndPosition()
        {
            // Copies the current geometry into the live config; OnDialogClosing then serializes it
            // on accept.
            if (m_cantileverTuneConfig != null)
            {
                m_cantileverTuneConfig.WindowHeight      = this.Height;
                m_cantileverTuneConfig.WindowWidth       = this.Width;
                m_cantileverTuneConfig.WindowPosLeft     = this.Left;
                m_cantileverTuneConfig.WindowPosTop      = this.Top;
            }
        }

        /// <summary>
        /// Caches application cantilever tuning configuration
        /// </summary>
        private void CacheConfiguration()
        {
            // Creates a default entry the first time an AFM mode is tuned. The key is
            // m_cachedPreviousAFMMode, so it is Tapping when no controller was connected.
            if (!ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator.ContainsKey(m_cachedPreviousAFMMode))
            {
                ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[m_cachedPreviousAFMMode] = new CantileverTuneConfig();
            }

            m_cantileverTuneConfig = ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[m_cachedPreviousAFMMode];
            // The clone is the snapshot restored on cancel; the original instance is the one
            // edited in place.
            m_cachedCantileverTuneConfig = m_cantileverTuneConfig.Clone() as CantileverTuneConfig;
        }

        /// <summary>
        /// Helper to assign the config values to the appropriate WPF controls
        /// </summary>
        private void LoadValuesFromConfig()
        {
            // Three independent groups, each in its own try, so a failure in one does not stop the
            // others from loading. The collected errors are reported together at the end.
            List<Exception> exceptions = new List<Exception>();

            try
            {
                // Each setter raises its value-updated handler, which writes the value back into
                // this same config and, for the drive settings, pushes it to the controller.
                DoTuneDriveMode                         = m_cantileverTuneConfig.DriveModeSettings.DoAutoTune;
                DriveModeFrequency_Hz                   = m_cantileverTuneConfig.DriveModeSettings.Frequency_Hz;
                DriveModeStrength_Percent               = m_cantileverTuneConfig.DriveModeSettings.Strength_Percent;
                DriveModePhaseOffset_Deg                = m_cantileverTuneConfig.DriveModeSettings.PhaseOffset_Deg;

                SweepDriveRange_Hz                      = m_cantileverTuneConfig.DriveModeSettings.Sweep.Range;
                SweepDriveDuration_Sec                  = m_cantileverTuneConfig.DriveModeSettings.Sweep.Duration_s;
                SweepDrivePointsNum                     = m_cantileverTuneConfig.DriveModeSettings.Sweep.NumberOfPoints;

                AutoTuneDriveModeCoarseRange_Hz         = m_cantileverTuneConfig.DriveModeSettings.AutoTuneFrequencyCoarse.Range;

                AutoTuneDriveModeFineRange_Hz           = m_cantileverTuneConfig.DriveModeSettings.AutoTuneFrequencyFine.Range;
                AutoTuneDriveModeFineBias_Hz            = m_cantileverTuneConfig.DriveModeSettings.AutoTuneFrequencyFine.Bias;
                AutoTuneDriveModeFinePeakOffset_Percent = m_cantileverTuneConfig.DriveModeSettings.AutoTuneFrequencyFine.PeakOffset_Percent;
            }
            catch (Exception ex)
            {
                exceptions.Add(new Exception("Failed to load Drive mode parameters", ex));
            }

            try
            {
                DoTuneDetectionMode                     = m_cantileverTuneConfig.DetectionModeSettings.DoAutoTune;
                DetectionModeFrequency_Hz               = m_cantileverTuneConfig.DetectionModeSettings.Frequency_Hz;
                DetectionModeStrength_Percent           = m_cantileverTuneConfig.DetectionModeSettings.Strength_Percent;

                SweepDetectionRange_Hz                  = m_cantileverTuneConfig.DetectionModeSettings.Sweep.Range;
                SweepDetectionDuration_Sec              = m_cantileverTuneConfig.DetectionModeSettings.Sweep.Duration_s;
                SweepDetectionPointsNum                 = m_cantileverTuneConfig.DetectionModeSettings.Sweep.NumberOfPoints;

                AutoTuneDetectionModeCoarseRange_Hz     = m_cantileverTuneConfig.DetectionModeSettings.AutoTuneFrequencyCoarse.Range;

                AutoTuneDetectionModeFineRange_Hz       = m_cantileverTuneConfig.DetectionModeSettings.AutoTuneFrequencyFine.Range;
                AutoTuneDetectionModeFineBias_Hz        = m_cantileverTuneConfig.DetectionModeSettings.AutoTuneFrequencyFine.Bias;
                AutoTuneDetectionModeFinePeakOffset_Fraction              = m_cantileverTuneConfig.DetectionModeSettings.AutoTuneFrequencyFine.PeakOffset_Percent;
            }
            catch (Exception ex)
            {
                exceptions.Add(new Exception("Failed to load Detection mode parameters", ex));
            }

            try
            {
                LaserPulseRateMode                      = m_cantileverTuneConfig.LaserPulseRateMode;
                // The harmonic comes from the IR6455 config rather than the tune config.
                // OnDialogClosing writes it back there on accept.
                Lockin2Harmonic                         = ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2;

                AutoTuneTargetAmplitude_V               = m_cantileverTuneConfig.AutoTuneTargetAmplitude_V;

                DoUseDefaultDeflectionInputParameters   = m_cantileverTuneConfig.DoUseDeflectionInputDefaults;
                // Stored gain and filter flags are loaded only when defaults are off. When
                // defaults are on, the checked handler has already filled them from the AFM-mode
                // defaults.
                if (!DoUseDefaultDeflectionInputParameters)
                {
                    DoDeflection10xGain                 = ConfigFile<ConfigFileIR6455>.Config.HSInput1.Gain10xEnabled;
                    DoDeflectionHPF                     = ConfigFile<ConfigFileIR6455>.Config.HSInput1.HighpassEnabled;
                }
            }
            catch (Exception ex)
            {
                exceptions.Add(new Exception("Failed to load Advanced parameters", ex));
            }

            try
            {
                // A single error is rethrown unchanged and several are wrapped in an
                // AggregateException; either way the catch shows one dialog.
                if (exceptions.Count > 0)
                {
                    if (1 == exceptions.Count) { throw exceptions.First(); }
                    else { throw new AggregateException(exceptions); }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Configuration Load Error");
            }
        }

        /// <summary>
        /// Returns the sweep parameters according to the set operation mode
        /// </summary>
        /// <param name="mode">Drive or Detection mode</param>
        /// <returns>A <see cref="SweepParameters"/> object that informs on how to perform the sweep with this application</returns>
        private SweepParameters GetSweepParameters(OperationMode mode)
        {
            //
            // Get frequency limits according to mode
            //
            double freqLimitMin, freqLimitMax;
            // Limits come from the allowed range of the frequency box, so the sweep is built from
            // the mode's stored frequency and sweep settings but kept within what that box
            // accepts.
            GetFrequencyLimits(mode, out freqLimitMin, out freqLimitMax);

            //
            // Generalized mode settings structure
            //
            CantileverTuneFrequencySettings modeDependentSettings  = GetModeSettings(mode);

            //
            // Return Sweep Parameters
            //
            return modeDependentSettings.Sweep.ConvertToSweepParameters(
                modeDependentSettings.Frequency_Hz, 
                freqLimitMin, 
                freqLimitMax, 
                SweepChannelFreq, 
                AcqChannels);
        }

        /// <summary>
        /// Helper function to get the frequency limits of the <paramref name="mode"/> determined on the DTB Range min/max properites
        /// </summary>
        private void GetFrequencyLimits(OperationMode mode, out double freqLimitMin, out double freqLimitMax)
        {
            // Sweep and auto-tune variants of a mode share the same box limits. UserInteraction
            // has no case and throws.
            switch(mode)
            {
                case OperationMode.SweepDrive:
                case OperationMode.AutoTuneDrive:
                {
                    freqLimitMin                                = m_dtbDriveFrequency.RangeMin;
                    freqLimitMax                                = m_dtbDriveFrequency.RangeMax;
                    return;
                }
                
                case OperationMode.SweepDetection:
                case OperationMode.AutoTuneDetection:
                {
                    freqLimitMin                                = m_dtbDetectionFrequency.RangeMin;
                    freqLimitMax                                = m_dtbDetectionFrequency.RangeMax;
                    return;
                }
                
                default:
                    throw new NotImplementedException(string.Format("Drive Mode {0} not implemeted for <GetFrequencyLimits> callback", mode));
            }
        }

        /// <summary>
        /// Helper function to get the <see cref="CantileverTuneFrequencySettings"/> object according to the <paramref name="mode"/>
        /// </summary>
        private CantileverTuneFrequencySettings GetModeSettings(OperationMode mode)
        {
            // Returns the live settings object, so anything written into it lands in the shared
            // config.
            switch(mode)
            {
                case OperationMode.SweepDrive:
                case OperationMode.AutoTuneDrive:
                {
                    return m_cantileverTuneConfig.DriveModeSettings;
                }
                
                case OperationMode.SweepDetection:
                case OperationMode.AutoTuneDetection:
                {
                    return m_cantileverTuneConfig.DetectionModeSettings;
                }
                
                default:
                    throw new NotImplementedException(string.Format("Drive Mode {0} not implemeted for <GetModeSettings> callback", mode));
            }
        }

        /// <summary>
        /// Helper function to get the name of the <paramref name="mode"/> whether it is <see cref="OperationMode.SweepDrive"/> or <see cref="OperationMode.SweepDetection"/>
        /// </summary>
        private string GetModeName(OperationMode mode)
        {
            // Supplies the mode name used in the progress messages.
            switch (mode)
            {
                case OperationMode.SweepDrive:
                case OperationMode.AutoTuneDrive:
                {
                    return "Drive Mode";
                }

                case OperationMode.SweepDetection:
                case OperationMode.AutoTuneDetection:
                {
                    return "Detection Mode";
                }

                default:
                    throw new NotImplementedException(string.Format("Drive Mode {0} not implemeted for <GetModeName> callback", mode));
            }
        }

        /// <summary>
        /// Prepares the system for cantilever tuning while saving the interface state
        /// </summary>
        private void SetSystemForCantileverTune()
        {
            // Does nothing when offline, leaving the cached modes at their defaults for
            // ReleaseSystemFromCantileverTune to skip.
            if (m_rtDirector == null || m_rtDirector.AFM == null || m_rtDirector.AFM.Controller == null || !m_rtDirector.AFM.Controller.IsConnected())
                return;

            // Both modes are captured before anything changes, so they can be restored on close.
            m_cachedPreviousAcquisitionMode                         = m_rtDirector.AcquisitionMode;
            m_cachedPreviousAFMMode                                 = m_rtDirector.AFM.AFMMode;
            // Stops scanning and aborts a continuous NuDMA run or a force run that is in progress,
            // before the controller is reconfigured for tuning.
            m_rtDirector.AFM.ScanStop();

            if (m_rtDirector.NuDMA != null && m_rtDirector.NuDMA.IsContinuouslyRunning)
                m_rtDirector.NuDMA.Abort();

            if (m_rtDirector.Force != null && m_rtDirector.Force.IsRunning)
                m_rtDirector.Force.Abort();

            (m_rtDirector.AFM.Controller as HardwareInterfaceAFM6455).ConfigureController();
            // After the controller is reconfigured, AC drive is switched on so the drive output is
            // active for sweeps.
            m_rtDirector.AFM.Controller.DriveACEnabled              = true;
        }

        /// <summary>
        /// Releases the system from cantilever tuning, reverting back to its state before <see cref="SetSystemForCantileverTune()"/> was called
        /// </summary>
        private void ReleaseSystemFromCantileverTune()
        {
            // Restores the AFM mode first, then reconfigures the controller for it, then restores
            // the acquisition mode. Offline, it does nothing.
            if (m_rtDirector == null || m_rtDirector.AFM == null || m_rtDirector.AFM.Controller == null || !m_rtDirector.AFM.Controller.IsConnected())
                return;

            m_rtDirector.AFM.AFMMode                                = m_cachedPreviousAFMMode;
            (m_rtDirector.AFM.Controller as HardwareInterfaceAFM6455).ConfigureController();
            m_rtDirector.SetAcqMode(m_cachedPreviousAcquisitionMode);
            
        }

        /// <summary>
        /// Helper function to attempt to communicate the drive frequency to the connected AFM and IR controller
        /// </summary>
        /// <param name="driveFrequency_Hz">The drive frequency to set (in Hz)</param>
        private void ControllerUpdateDriveFrequency(double driveFrequency_Hz)
        {
            // Ignored silently when disconnected, so editing values offline changes only the
            // config.
            if (m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.AFM.Controller != null && m_rtDirector.ControllerConnected())
            {
                m_rtDirector.AFM.Controller.DriveFrequency          = driveFrequency_Hz;
            }
        }

        /// <summary>
        /// Helper to update lockin harmonic - should be called before <see cref="ControllerUpdateDriveFrequency(double)"/>
        /// </summary>
        private void ControllerUpdateLockinHarmonic()
        {
            // Runs only when the IR controller is the NanoIR 6455 type, and then reconfigures
            // lockin 2. It is called on accept after the new harmonic is stored.
            if (m_rtDirector != null && m_rtDirector.NanoIR != null && m_rtDirector.NanoIR.IRController != null && m_rtDirector.NanoIR.IRController is HardwareInterfaceNanoIR6455)
                ((HardwareInterfaceNanoIR6455)m_rtDirector.NanoIR.IRController).ConfigureLockin(HardwareInterfaceNanoIR6455.LockinCore.Lockin2);
        }

        /// <summary>
        /// Helper function to enable the AC drive on the connected AFM controller
        /// </summary>
        /// <param name="doEnableACDrive">The AC drive enabled property to be used on the connected AFM controller</param>
        private void ControllerEnableACDrive(bool doEnableACDrive)
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.AFM.Controller != null && m_rtDirector.ControllerConnected())
            {
                m_rtDirector.AFM.Controller.DriveACEnabled          = doEnableACDrive;
            }
        }

        /// <summary>
        /// Helper function to attempt to communicate the drive strength to the connected AFM and IR controller
        /// </summary>
        /// <param name="driveStrength_Percent">The drive strength to set</param>
        private void ControllerUpdateDriveStrength(double driveStrength_Percent)
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.AFM.Controller != null && m_rtDirector.ControllerConnected())
            {
                // The percent value is scaled between hecto and no prefix, a factor of 100, before
                // it is sent as the controller's drive amplitude.
                m_rtDirector.AFM.Controller.DriveAmplitude          = DataValue.Convert(driveStrength_Percent, Prefix.Hecto, Prefix.None);
            }
        }

        /// <summary>
        /// Helper function to attempt to communicate the phase offset in volts to the connected AFM
        /// </summary>
        /// <param name="phaseOffset_V">The phase offset in volts to set as the AC Phase Offset on the AFM</param>
        private void ControllerUpdatePhaseOffset_V(double phaseOffset_V)
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.AFM.Controller != null && m_rtDirector.ControllerConnected())
            {
                m_rtDirector.AFM.Controller.ACPhaseOffset           = phaseOffset_V;
            }
        }

        /// <summary>
        /// Helper function to attempt to communicate the phase offset in deg to the connected AFM
        /// </summary>
        /// <param name="phaseOffset_Deg">The phase offset in deg to set as the AC Phase Offset on the AFM, internally converted to volts based on the channel's scale</param>
        private void ControllerUpdatePhaseOffset_Deg(double phaseOffset_Deg)
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.AFM.Controller != null && m_rtDirector.ControllerConnected())
            {
                // Degrees are divided by the phase channel's scale, the same conversion
                // DriveModePhaseOffset_V uses; for example, 90 degrees at 18 degrees per volt
                // sends 5 V.
                m_rtDirector.AFM.Controller.ACPhaseOffset           = phaseOffset_Deg / AcqPhaseChannel.Scale;
            }
        }

        /// <summary>
        /// Helper function to attemp to disable Z feedback and update, so that the sample is not damaged by moving it too close 
        /// to the cantilever
        /// </summary>
        private void DisableZFeedback()
        {
            // Disables Z feedback and applies the change. Every sweep and auto-tune calls this
            // before driving the cantilever.
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {
                m_rtDirector.AFM.DoDisableZFeedback();
                m_rtDirector.AFM.DoUpdateZFeedback();
            }
        }

        /// <summary>
        /// Helper function to update the AFM controller with appropriate channels for the mode we're operating in
        /// </summary>
        /// <param name="mode">If <paramref name="mode"/> is <see cref="OperationMode.AutoTuneDrive"/>, updates drive frequency, strength, and phase offset; if set to <see cref="OperationMode.AutoTuneDetection"/>, updates only drive frequency and strength.</param>
        private void ControllerUpdateDriveSettings(OperationMode mode = OperationMode.UserInteraction)
        {
            // The default UserInteraction pushes the drive-mode values, which is how finally
            // blocks return the controller to drive settings after a detection sweep. Detection
            // modes leave the phase offset unchanged.
            switch(mode)
            {
                case OperationMode.UserInteraction:
                case OperationMode.SweepDrive:
                case OperationMode.AutoTuneDrive:
                {
                    ControllerUpdateDriveStrength(m_cantileverTuneConfig.DriveModeSettings.Strength_Percent);
                    ControllerUpdateDriveFrequency(m_cantileverTuneConfig.DriveModeSettings.Frequency_Hz);
                    ControllerUpdatePhaseOffset_Deg(m_cantileverTuneConfig.DriveModeSettings.PhaseOffset_Deg);
                    return;
                }
                
                case OperationMode.SweepDetection:
                case OperationMode.AutoTuneDetection:
                {
                    ControllerUpdateDriveStrength(m_cantileverTuneConfig.DetectionModeSettings.Strength_Percent);
                    ControllerUpdateDriveFrequency(m_cantileverTuneConfig.DetectionModeSettings.Frequency_Hz);
                    return;
                }
                
                default:
                    throw new NotImplementedException(string.Format("Drive mode {0} not implemeted for <UpdateDrive> callback", mode));
            }
        }

        /// <summary>
        /// Helper function to refresh the HS Input gain and HP filter on the connected AFM
        /// </summary>
        private void ConfigureHSInputSettings()
        {
            // Applies only when the configured controller is IR6455 and that hardware is
            // connected. It sends the current gain and high-pass checkbox states for HS input 1.
            if (ConfigFile<ConfigFileHardware>.Config.Controller == ControllerConfig.IR6455 && m_rtDirector != null && m_rtDirector.Hardware != null && m_rtDirector.Hardware.IR6455 != null && m_rtDirector.Hardware.IR6455.IsConnected())
            {
                m_rtDirector.Hardware.IR6455.ConfigureHSInput(Lorvovia.Ir6455Usb.HSInput.HSInput1, DoDeflection10xGain, DoDeflectionHPF);
            }
        }

        /// <summary>
        /// Samples the AC phase and sets the drive phase offset so that the phase reads zero
        /// </summary>
        private void PerformZeroPhase()
        {
            m_zeroPhaseFree.Reset();
            // Set phase offset to zero while sampling
            ControllerUpdatePhaseOffset_V(0);
            // Drive strength and frequency come from the UI boxes rather than the config, so zero
            // phase uses what is on screen.
            ControllerUpdateDriveStrength(DriveModeStrength_Percent);
            ControllerUpdateDriveFrequency(DriveModeFrequency_Hz);

            ControllerEnableACDrive(true);
            // Samples the AC phase for 0.3 s with drive on and the offset at zero, and can be
            // cancelled. The sample is negated and stored through DriveModePhaseOffset_V, which
            // shows it in degrees; for example, 0.5 V at 18 degrees per volt becomes -9 degrees,
            // and the box's handler sends it to the controller.
            double phaseOffset_V = m_rtDirector.AFM.SampleACPhase(TimeSpan.FromSeconds(0.3), m_cxEvent);

            // WaitOne(0) polls without blocking. A cancel during sampling throws before any offset
            // is written.
            if (m_cxEvent.WaitOne(0))
                throw new Lorvovia.Exceptions.CancelException("Phase Calculation Canceled");

            // Convert to degrees
            DriveModePhaseOffset_V                                  = -phaseOffset_V;
            m_zeroPhaseFree.Set();
        }
        /// <summary>
        /// A manual-reset event, so once OnAbort or OnDialogClosing sets it, every later check in
        /// the running operation sees it. It is reset when a sweep starts and in each worker's
        /// finally block.
        /// </summary>
        private EventWaitHandle                 m_cxEvent           = new ManualResetEvent(false); // Not signaled
        /// <summary>
        /// Starts signalled, meaning no zero phase is in progress.
        /// </summary>
        private EventWaitHandle                 m_zeroPhaseFree     = new ManualResetEvent(true); // Signaled

        /// <summary>
        /// Runs auto tune according to the set drive mode and detection mode parameters
        /// 
        /// Workflow:   1.  Sweep and coarse tune for frequency
        ///             2.  Sweep and fine-tune for frequency with small peak bias
        ///             3.  Sweep and coarse tune for amplitude
        ///             4.  Sweep and fine-time for amplitude
        ///             5.  Sweep and fine-tune for frequency again w/o peak bias
        ///             6.  Set frequency and strength
        ///             
        /// Note:   If both drive and detection mode are set to be auto-tuned, the following process will take place
        /// twice - once for each mode
        /// </summary>
        private void PerformAutoTune()
        {
            // Auto-tune needs a connected controller, so it throws immediately when offline.
            if (m_rtDirector == null || !m_rtDirector.ControllerConnected())
                throw new Exception("Cannot run Auto-Tune when not initialized");

            // Modes are tuned in a fixed order: drive first, then detection.
            List<OperationMode> tuningModes                         = new List<OperationMode>();
            //
            // Add tuning modes if applicable
            //
            if (DoTuneDriveMode)
                tuningModes.Add(OperationMode.AutoTuneDrive);
            if (DoTuneDetectionMode)
                tuningModes.Add(OperationMode.AutoTuneDetection);

            //
            // Figure out total number of data points we're collecting
            //
            int totalNumDataPtsToCollect                            = 0;
            // The progress total counts, per mode, the coarse frequency points, the fine frequency
            // points twice, and the coarse and fine strength points, multiplied by the channel
            // count of 2. For example, 100 + 2×50 + 20 + 20 = 240 per mode, or 480 for both modes.
            foreach(OperationMode tuningMode in tuningModes)
            {
                CantileverTuneFrequencySettings modeSettings        = GetModeSettings(tuningMode);
                totalNumDataPtsToCollect += (modeSettings.AutoTuneFrequencyCoarse.NumberOfPoints + (2*modeSettings.AutoTuneFrequencyFine.NumberOfPoints) + modeSettings.AutoTuneStrengthCoarse.NumberOfPoints + modeSettings.AutoTuneStrengthFine.NumberOfPoints) * AcqChannels.Count();
            }
            TaskProgressUpdater progressUpdater                     = CreateTaskProgressUpdater(totalNumDataPtsToCollect);
            progressUpdater.StartTask("");

            //
            // Execute autotune
            //
            OperationMode faultingMode                              = OperationMode.UserInteraction;
            // faultingMode tracks the mode being worked on, so a wrapped error names it.
            try
            {
                foreach(OperationMode tuningMode in tuningModes)
                {
                    faultingMode                                    = tuningMode;
                    string modeName                                 = GetModeName(tuningMode);

                    // Cancellation is checked between every stage. The resulting CancelException
                    // leaves the loop and is swallowed below.
                    CancelException.CheckForCancel(m_cxEvent);

                    ControlTAGraph graph                            = GetGraph(tuningMode);
                    CantileverTuneFrequencySettings modeSettings    = GetModeSettings(tuningMode);
                    double freqLimitMin, freqLimitMax;
                    GetFrequencyLimits(tuningMode, out freqLimitMin, out freqLimitMax);

                    // Packets are plotted on this mode's graph and advance the shared progress
                    // bar.
                    Action<uint, DataChannel, double[]> rxDataPacketCallbackForPlotAndProgress                      
                                                                    = CreateRxDataPacketCallbackPlotAndProgress(graph, progressUpdater);

                    // The mode's frequency and strength properties are set by reflection. Their
                    // setters marshal to the UI thread, and the boxes' value-updated handlers copy
                    // the results into modeSettings.
                    PropertyInfo frequencyProperty                  = typeof(UtilityCantileverTuneWPF).GetProperty(GetFrequencyPropertyName(tuningMode));
                    PropertyInfo strengthProperty                   = typeof(UtilityCantileverTuneWPF).GetProperty(GetStrengthPropertyName(tuningMode));

                    //
                    // Prep the AFM for coarse sweep of frequency
                    //
                    DisableZFeedback();
                    // Prepares the AFM for tuning: Z feedback off, this mode's stored settings
                    // pushed, and HS input configured, all before the first sweep.
                    ControllerUpdateDriveSettings(tuningMode);
                    ConfigureHSInputSettings();

                    //
                    // Sweep frequency with coarse settings
                    //
                    progressUpdater.UpdateMessage(string.Format("Sweeping {0} frequency", modeName));
                    // The coarse frequency sweep is built from the stored frequency and bounded by
                    // the frequency box limits.
                    SweepParameters sweepParams                     = modeSettings.AutoTuneFrequencyCoarse.ConvertToSweepParameters(
                                                                        modeSettings.Frequency_Hz, 
                                                                        freqLimitMin, 
                                                                        freqLimitMax, 
                                                                        SweepChannelFreq, 
                                                                        AcqChannels);

                    UpdateGraphForSweep(graph, sweepParams);

                    CancelException.CheckForCancel(m_cxEvent);

                    // The coarse sweep adjusts strength until the amplitude peak falls between the
                    // engage config's MinACAmp and 9.0 V, in 5 steps. The returned frequency goes
                    // into the mode's frequency box.
                    frequencyProperty.SetValue(this, m_rtDirector.AFM.SweepAdjustStrengthUntilPeakValueWithinLimits(sweepParams, AcqAmplitudeChannel, m_cxEvent, amplitudeMax_V: 9.0, amplitudeMin_V: ConfigFile<ConfigFileEngage>.Config.MinACAmp, steps: 5, rxDataPacketCallback: rxDataPacketCallbackForPlotAndProgress));
                    CancelException.CheckForCancel(m_cxEvent);
                    //
                    // Sweep frequency with fine settings for the given range and bias
                    //
                    sweepParams                                     = modeSettings.AutoTuneFrequencyFine.ConvertToSweepParameters(
                                                                        modeSettings.Frequency_Hz,
                                                                        freqLimitMin,
                                                                        freqLimitMax,
                                                                        SweepChannelFreq,
                                                                        AcqChannels);

                    // modeSettings.Frequency_Hz is read again to build this fine sweep. The
                    // frequency box handler has written the coarse result into it, which is how
                    // the coarse result feeds this step.
                    UpdateGraphForSweep(graph, sweepParams);

                    CancelException.CheckForCancel(m_cxEvent);
                    // The fine sweep detunes from the peak by the configured percent offset. The
                    // result is stored and sent to the controller straight away, because the
                    // detection frequency handler does not push it itself.
                    frequencyProperty.SetValue(this, m_rtDirector.AFM.SweepAndDetunePeak(sweepParams, m_cxEvent, modeSettings.AutoTuneFrequencyFine.PeakOffset_Percent, rxDataPacketCallbackForPlotAndProgress));
                    ControllerUpdateDriveFrequency((double)frequencyProperty.GetValue(this));

                    CancelException.CheckForCancel(m_cxEvent);
                    //
                    // Sweep amplitude with coarse settings
                    //
                    progressUpdater.UpdateMessage(string.Format("Sweeping {0} strength", modeName));
                    // Strength sweeps span 0 to 100 percent and acquire only the amplitude
                    // channel.
                    sweepParams                                     = modeSettings.AutoTuneStrengthCoarse.ConvertToSweepParameters(
                                                                        modeSettings.Strength_Percent,
                                                                        0,
                                                                        100,
                                                                        SweepChannelAmp,
                                                                        new List<DataChannel>(){ AcqAmplitudeChannel });

                    CancelException.CheckForCancel(m_cxEvent);
                    UpdateGraphForSweep(graph, sweepParams);

                    // The step count is 100 / Range + 1, truncated to an integer. For example,
                    // Range 20 gives 6 steps, and Range 30 gives 4 because 4.33 is truncated.
                    int steps                                       = (int)((100 / modeSettings.AutoTuneStrengthCoarse.Range) + 1);
                    // Finds the last strength whose amplitude stays below the target amplitude and
                    // stores it in the mode's strength box.
                    strengthProperty.SetValue(this, m_rtDirector.AFM.SweepAndFindLastValueBelowThreshold(sweepParams, m_cantileverTuneConfig.AutoTuneTargetAmplitude_V, m_cxEvent, steps, modeSettings.AutoTuneStrengthCoarse.Range, rxDataPacketCallbackForPlotAndProgress));
                        
                    CancelException.CheckForCancel(m_cxEvent);
                    //
                    // Sweep amplitude with fine settings
                    //
                    sweepParams                                     = modeSettings.AutoTuneStrengthFine.ConvertToSweepParameters(
                                                                        modeSettings.Strength_Percent,
                                                                        0,
                                                                        100,
                                                                        SweepChannelAmp,
                                                                        new List<DataChannel>(){ AcqAmplitudeChannel });
                    CancelException.CheckForCancel(m_cxEvent);
                    UpdateGraphForSweep(graph, sweepParams);

                    steps                                           = (int)((100 / modeSettings.AutoTuneStrengthFine.Range) + 1);
                    strengthProperty.SetValue(this, m_rtDirector.AFM.SweepAndFindLastValueBelowThreshold(sweepParams, m_cantileverTuneConfig.AutoTuneTargetAmplitude_V, m_cxEvent, steps, modeSettings.AutoTuneStrengthFine.Range, rxDataPacketCallbackForPlotAndProgress));

                    // Only the fine strength result is sent to the controller.
                    ControllerUpdateDriveStrength((double)strengthProperty.GetValue(this));

                    CancelException.CheckForCancel(m_cxEvent);
                    //
                    // Sweep frequency with fine settings for the given range and bias
                    //
                    progressUpdater.UpdateMessage(string.Format("Sweeping {0} frequency", modeName));
                    // A final fine frequency pass, run at the newly tuned strength.
                    sweepParams                                     = modeSettings.AutoTuneFrequencyFine.ConvertToSweepParameters(
                                                                        modeSettings.Frequency_Hz,
                                                                        freqLimitMin,
                                                                        freqLimitMax,
                                                                        SweepChannelFreq,
                                                                        AcqChannels);

                    UpdateGraphForSweep(graph, sweepParams);

                    CancelException.CheckForCancel(m_cxEvent);

                    frequencyProperty.SetValue(this, m_rtDirector.AFM.SweepAndDetunePeak(sweepParams, m_cxEvent, modeSettings.AutoTuneFrequencyFine.PeakOffset_Percent, rxDataPacketCallbackForPlotAndProgress));
                    ControllerUpdateDriveFrequency((double)frequencyProperty.GetValue(this));

                    // After the last mode, zero phase runs once using the drive-mode frequency and
                    // strength shown in the UI.
                    CancelException.CheckForCancel(m_cxEvent);
                }

                //
                // Perform zero phase
                //
                PerformZeroPhase();
            }
            catch (CancelException)
            {
            }
            catch (Exception ex)
            {
                // Other failures are wrapped with the mode that was running; a cancel ends
                // silently.
                throw new Exception(string.Format("Auto-Tune of mode {0} failed", faultingMode), ex);
            }
            finally
            {
                // Sets the handle in case zero phase threw after resetting it. It then restores
                // the drive-mode settings and ends the progress task, whether the run succeeded,
                // failed or was cancelled.
                m_zeroPhaseFree.Set();
                //
                // Reset the AFM to how it should be when not using cantilever tune
                //
                ControllerUpdateDriveSettings();

                //
                // Resets the UI
                //
                progressUpdater.EndTask();
            }
        }

        /// <summary>
        /// Stops AFM sweep if it is performing one
        /// </summary>
        private void ControllerStopSweep()
        {
            // Asks the sweep director to stop, and only when it is connected.
            if (m_rtDirector != null && m_rtDirector.Sweep != null && m_rtDirector.ControllerConnected())
            {
                m_rtDirector.Sweep.StopSweep();
            }
        }

        /// <summary>
        /// Performs a sweep given a <see cref="SweepParameters"/>
        /// </summary>
        /// <param name="sweepParameters">Sweeping description</param>
        /// <param name="rxDataPacketCallback">Data callback invoked when data is received</param>
        private void ControllerPerformSweep(SweepParameters sweepParameters, Action<uint, DataChannel, double[]> rxDataPacketCallback)
        {
            //
            // First check we can actually sweep
            //
            if (m_rtDirector == null || m_rtDirector.Sweep == null || !m_rtDirector.Sweep.ControllerConnected())
                return;

            // Sweep errors are shown here rather than rethrown, so SweepStart still ends its
            // progress task.
            try
            {
                // Phase is unwrapped, and the shared cancel event lets OnAbort stop the
                // acquisition.
                m_rtDirector.Sweep.SweepAcquire(
                sweepParameters.SweepChannel,
                sweepParameters.Start,
                sweepParameters.End,
                sweepParameters.Duration,
                sweepParameters.AcqChannels,
                sweepParameters.Resolution,
                bUnwrapPhase: true,
                cxEvent: m_cxEvent,
                rxDataPacketCallback: rxDataPacketCallback);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Sweep Error");
            }
            finally
            {
                // Always returns the controller to the drive-mode settings, even after a detection
                // sweep.
                ControllerUpdateDriveSettings();
            }
        }

        /// <summary>
        /// Helper function to perform a sweep according to the <paramref name="mode"/>. This is meant to be not UI-blocking
        /// </summary>
        /// <param name="mode">Operation mode, which will determine whether we are sweeping for Drive or Detection mode settings</param>
        private void SweepStart(OperationMode mode)
        {
            // Clears any earlier abort, so a stale signal does not end this sweep at once.
            m_cxEvent.Reset();
            ControlTAGraph graph                                    = GetGraph(mode);
            // The progress total is the stored sweep point count for this mode.
            int numberOfPts                                         = GetModeSettings(mode).Sweep.NumberOfPoints;

            TaskProgressUpdater progressUpdater                     = CreateTaskProgressUpdater(numberOfPts);
            Action<uint, DataChannel, double[]> rxDataPacketCallbackForPlotAndProgress                      
                                                                    = CreateRxDataPacketCallbackPlotAndProgress(graph, progressUpdater);
            
            SweepParameters sweepParameters                         = GetSweepParameters(mode);
            UpdateGraphForSweep(
                graph, 
                sweepParameters);

            // Steps run in this order: progress starts, Z feedback is disabled, this mode's drive
            // settings and HS input are applied, and then the sweep blocks the worker until it
            // finishes.
            progressUpdater.StartTask(string.Format("Sweeping {0} frequency", GetModeName(mode)));
            DisableZFeedback();
            ControllerUpdateDriveSettings(mode);
            ConfigureHSInputSettings();
            ControllerPerformSweep(sweepParameters, rxDataPacketCallbackForPlotAndProgress);

            progressUpdater.EndTask();
        }

        /// <summary>
        /// Shows Thermal Tune window
        /// </summary>
        private void LaunchThermalTune()
        {
            try
            {
                // Offline, this throws into the catch below, which shows the error.
                if (m_rtDirector == null || !m_rtDirector.ControllerConnected())
                    throw new Exception("Cannot run Thermal Tune when not initialized");

                // Only modes selected for tuning get a cursor in the thermal tune window, each
                // with its own colour and starting at that mode's frequency.
                List<UtilityThermalTune.CursorModel> cursorsForTT       = new List<UtilityThermalTune.CursorModel>();

                UtilityThermalTune.CursorModel driveModeCursor          = null;
                if (DoTuneDriveMode)
                {
                    driveModeCursor                                     = new UtilityThermalTune.CursorModel("Drive Mode", System.Drawing.Color.MediumSeaGreen, DriveModeFrequency_Hz);
                    cursorsForTT.Add(driveModeCursor);
                }
                UtilityThermalTune.CursorModel detectionModeCursor      = null;
                if (DoTuneDetectionMode)
                {
                    detectionModeCursor                                 = new UtilityThermalTune.CursorModel("Detection Mode", System.Drawing.Color.Crimson, DetectionModeFrequency_Hz);
                    cursorsForTT.Add(detectionModeCursor);
                }

                UtilityThermalTune thermalTuneWindow                    = new UtilityThermalTune(m_rtDirector, cursorsForTT);
                // Modal. The cursor models are read back after the window closes.
                thermalTuneWindow.ShowDialog();

                // The frequencies are converted using the prefix of the thermal graph's x axis.
                Prefix xPrefix                                          = thermalTuneWindow.GraphXPrefix;

                if (null != driveModeCursor)
                {
                    // X has no value if the cursor was never placed, and then the frequency is
                    // left as it was.
                    if (driveModeCursor.X.HasValue)
                    {
                        DriveModeFrequency_Hz                           = DataValue.Convert(driveModeCursor.X.Value, Prefix.None, xPrefix);
                    }
                }
                if (null != detectionModeCursor)
                {
                    if (detectionModeCursor.X.HasValue)
                    {
                        DetectionModeFrequency_Hz = DataValue.Convert(detectionModeCursor.X.Value, Prefix.None, xPrefix);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Thermal Tune Failed");
            }
        }

        /// <summary>
        /// Helper function to update the laser pulse rate according to the drive and detection mode frequencies
        /// </summary>
        private void UpdateLaserPulseRate()
        {
            // Only relevant when detection mode is available.
            if (!IsDetectionModeEnabled)
                return;

            switch (LaserPulseRateMode)
            {
                case CantileverTuneConfig.LaserPulseRateModeType.Difference:
                {
                    // The difference rate is |detection - drive| / harmonic. For example, 1.8 MHz
                    // and 300 kHz with harmonic 2 give 750 kHz. A harmonic of 0 yields infinity,
                    // since this is a double division.
                    LaserPulseRateActual_Hz                         = Math.Abs(DetectionModeFrequency_Hz - DriveModeFrequency_Hz)/Lockin2Harmonic;
                    break;
                }

                case CantileverTuneConfig.LaserPulseRateModeType.Sum:
                {
                    // The sum rate is (detection + drive) / harmonic. For example, 1.8 MHz and 300
                    // kHz with harmonic 2 give 1.05 MHz.
                    LaserPulseRateActual_Hz                         = (DetectionModeFrequency_Hz + DriveModeFrequency_Hz) / Lockin2Harmonic;
                    break;
                }

                default:
                    // Any other mode value throws.
                    throw new NotImplementedException(string.Format("Laser Pulse Rate Mode {0} not supported", LaserPulseRateMode));
            }
        }

        /// <summary>
        /// Helper function to check whether the mouse is above a cursor
        /// </summary>
        /// <param name="mouseXPos">The core's mouse's X location</param>
        /// <param name="cursorBounds">The cursor's bounds in SWF</param>
        /// <returns>True if the X location is within the bounds, inclusive</returns>
        private bool IsMouseAboveCursor(int mouseXPos, System.Drawing.Rectangle cursorBounds)
        {
            // Compares only the X coordinate, with inclusive edges, so anywhere in the cursor's
            // column counts as over it.
            return (mouseXPos >= cursorBounds.Left) && (mouseXPos <= cursorBounds.Right);
        }

        /// <summary>
        /// Helper function to plot the data <paramref name="data"/> received for <paramref name="channel"/> and update <paramref name="progressUpdater"/>
        /// </summary>
        private void PlotDataOnGraphAndUpdateProgress(ControlTAGraph graph, TaskProgressUpdater progressUpdater, uint index, DataChannel channel, double[] data)
        {
            // Invoke blocks the acquisition thread until the packet is plotted.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke((Action<ControlTAGraph, TaskProgressUpdater, uint, DataChannel, double[]>)PlotDataOnGraphAndUpdateProgress, graph, progressUpdater, index, channel, data);
                return;
            }

            graph.BeginUpdate();

            try
            {
                List<DataChannel> acqChannels                       = AcqChannels;
                // Packets are routed by data signal: amplitude to plot 0 and phase to plot 1.
                // Packets from other channels are not plotted but still advance the progress.
                if (acqChannels[0].DataSignal == channel.DataSignal)
                {
                    graph.Plots[0].PlotYAppend(data);
                }
                else if (acqChannels.Count > 1 && acqChannels[1].DataSignal == channel.DataSignal)
                {
                    graph.Plots[1].PlotYAppend(data);
                }

                // Re-fits the x axis after each packet, unless the user has zoomed.
                AutoScaleAxis(graph);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error receiving data");
            }
            finally
            {
                graph.EndUpdate();
            }

            // Progress advances outside the graph update, and also after a plotting error.
            UpdateProgress(progressUpdater, data);
        }

        /// <summary>
        /// Updates the dialog progress by <paramref name="data.Length"/> 
        /// </summary>
        private void UpdateProgress(TaskProgressUpdater progressUpdater, double[] data)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke((Action)(() => { UpdateProgress(progressUpdater, data); }));
                return;
            }

            try
            {
                 // Null guards mean a missing updater or packet is skipped silently; otherwise
                 // progress advances by the packet length.
                 if (progressUpdater != null && data != null)
                    progressUpdater.UpdateProgress(data.Length);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error updating progress bar");
            }
        }

        /// <summary>
        /// Helper method to create a progress bar callback with the given <paramref name="progressUpdater"/>
        /// for use as a data packet callback
        /// </summary>
        /// <param name="progressUpdater">Object to update dialog progress</param>
        private Action<uint, DataChannel, double[]> CreateRxDataPacketCallback_Progress(TaskProgressUpdater progressUpdater)
        {
            // Builds a callback that only advances progress by each packet's length, without
            // plotting.
            return (index, channel, data) => 
            {
                UpdateProgress(progressUpdater, data);
            };
        }

        /// <summary>
        /// Helper method to create a plot and progress bar callback with the given <paramref name="progressUpdater"/>
        /// and <paramref name="graph"/>, for use as a data packet callback
        /// </summary>
        /// <param name="graph">The graph to update</param>
        /// <param name="progressUpdater">Object to update dialog progress</param>
        private Action<uint, DataChannel, double[]> CreateRxDataPacketCallbackPlotAndProgress(ControlTAGraph graph, TaskProgressUpdater progressUpdater)
        {
            // Closes over the graph and updater, so each sweep writes only to its own graph.
            return (line, channel, data) =>
            {
                PlotDataOnGraphAndUpdateProgress(graph, progressUpdater, line, channel, data);
            };
        }

        /// <summary>
        /// Helper method to create a progress updater for the dialog progress bar
        /// </summary>
        private TaskProgressUpdater CreateTaskProgressUpdater(int totalNumDataPtsToCollect)
        {
            // Wraps the dialog's progress bar; the total is the number of data points expected.
            return new TaskProgressUpdater(new ProgressBarAndTextWPF(m_progress), totalNumDataPtsToCollect);
        }

        /// <summary>
        /// Helper function to auto-scale <paramref name="graph"/> axis when zoom is off
        /// </summary>
        private void AutoScaleAxis(ControlTAGraph graph)
        {
            // Auto-scales only while the graph has no zoom or pan history. Switching to Fixed
            // first makes setting AutoScaleExact a real mode change on each packet.
            if(graph.InteractionHistoryCount == 0)
            {
                graph.XAxes[0].Mode                                 = AxisMode.Fixed;
                graph.XAxes[0].Mode                                 = AxisMode.AutoScaleExact;
            }
        }

        /// <summary>
        /// Ensures that at least one mode can be tuned at a time, and dictates which button will be clickable
        /// </summary>
        private void TuningModeSelectionChanged()
        {
            // Muted while the constructor has the suspension flag set.
            if (m_doSuspendUIUpdate)
                return;

            int doTuneNumModes                                      = ((DoTuneDriveMode ? 1 : 0) + (DoTuneDetectionMode ? 1 : 0));
            if (doTuneNumModes > 0)
            {
                m_buttonAutoTuneStart.IsEnabled                     = true;
                m_buttonAutoTuneStart.ToolTip                       = "Start Auto-Tune";

                m_buttonThermalTune.IsEnabled                       = true;
                // The tooltip names the selected modes. Both modes give "Run Thermal Tune to
                // choose Drive and Detection mode positions", and detection only gives "Detection
                // mode position".
                m_buttonThermalTune.ToolTip                         = string.Format("Run Thermal Tune to choose {0} mode position{1}", (DoTuneDriveMode ? "Drive" : "") + (doTuneNumModes > 1 ? " and " : "") + (DoTuneDetectionMode ? "Detection" : ""), doTuneNumModes > 1 ? "s" : "");
            }
            else
            {
                m_buttonAutoTuneStart.IsEnabled                     = false;
                m_buttonAutoTuneStart.ToolTip                       = "Choose at least one mode to auto-tune";

                m_buttonThermalTune.IsEnabled                       = false;
                m_buttonThermalTune.ToolTip                         = "Choose at least one mode to run Thermal-Tune on";
            }
        }

        /// <summary>
        /// Helper function that selects a graph according to the current <paramref name="mode"/>
        /// </summary>
        /// <param name="mode">Operation mode, which will determine whether we are sweeping for Drive or Detection mode settings</param>
        /// <returns>Reference to <see cref="ControlTAGraph"/></returns>
        private ControlTAGraph GetGraph(OperationMode mode)
        {
            // Sweep and auto-tune variants of a mode share the same graph; UserInteraction throws.
            switch(mode)
            {
                case OperationMode.SweepDrive:
                case OperationMode.AutoTuneDrive:
                {
                    return m_graphDriveMode;
                }
                
                case OperationMode.SweepDetection:
                case OperationMode.AutoTuneDetection:
                {
                    return m_graphDetectionMode;
                }
                
                default:
                    throw new NotImplementedException(string.Format("Drive Mode {0} not implemeted for <SelectGraph> callback", mode));
            }
        }

        /// <summary>
        /// Helper to return the property name that deals with the current <paramref name="mode"/> drive frequency. This is to be
        /// used with auto tune methods, and that is why it excludes dealing with sweeps
        /// </summary>
        private string GetFrequencyPropertyName(OperationMode mode)
        {
            // The returned strings must match public property names for reflection. Sweep modes
            // throw, because only auto-tune uses these names.
            switch(mode)
            {
                case OperationMode.AutoTuneDrive:
                {
                    return "DriveModeFrequency_Hz";
                }
                
                case OperationMode.AutoTuneDetection:
                {
                    return "DetectionModeFrequency_Hz";
                }
                
                default:
                    throw new NotImplementedException(string.Format("Drive Mode {0} not implemeted for <GetFrequencyPropertyName> callback", mode));
            }
        }

        /// <summary>
        /// Helper to return the property name that deals with the current <paramref name="mode"/> drive strength. This is to be
        /// used with auto tune methods, and that is why it excludes dealing with sweeps
        /// </summary>
        private string GetStrengthPropertyName(OperationMode mode)
        {
            switch(mode)
            {
                case OperationMode.AutoTuneDrive:
                {
                    return "DriveModeStrength_Percent";
                }
                
                case OperationMode.AutoTuneDetection:
                {
                    return "DetectionModeStrength_Percent";
                }
                
                default:
                    throw new NotImplementedException(string.Format("Drive Mode {0} not implemeted for <GetStrengthPropertyName> callback", mode));
            }
        }

        /// <summary>
        /// Helper function to bridge threading context
        /// </summary>
        private void SetDTBValue(DataTextBox control, double value)
        {
            // Invoke is synchronous, so the value has been applied and its handlers have run
            // before this returns.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke((Action<DataTextBox, double>)SetDTBValue, control, value);
                return;
            }

            control.Value       = value;
        }

        /// <summary>
        /// Helper function to bridge threading context
        /// </summary>
        private double GetDTBValue(DataTextBox control)
        {
            if (!Dispatcher.CheckAccess())
            {
                // Dispatcher.Invoke with a Func returns the value read on the UI thread.
                return Dispatcher.Invoke(() => { return GetDTBValue(control); });
            }

            return control.Value;
        }

        /// <summary>
        /// Helper function to bridge threading context
        /// </summary>
        private void SetCBValue(CheckBox control, bool value)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => { SetCBValue(control, value); });
                return;
            }

            control.IsChecked                   = value;
        }

        /// <summary>
        /// Helper function to bridge threading context
        /// </summary>
        private bool GetCBValue(CheckBox control)
        {
            if (!Dispatcher.CheckAccess())
            {
                return Dispatcher.Invoke(() => { return GetCBValue(control); });
            }

            // An indeterminate (null) checkbox state counts as false.
            return control.IsChecked ?? false;
        }

        #region Window Actions
        /// <summary>
        /// Once the window loads, subscribe to important events
        /// and load the size from the config file
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // Subscribing here, after construction, guarantees the cursors exist. The saved
            // geometry is then applied.
            SubscribeToEvents();
            LoadSizeAndPosition();
        }

        /// <summary>
        /// Un-hook events
        /// </summary>
        private void OnUnload(object sender, EventArgs e)
        {
            UnsubscribeFromEvents();
        }

        /// <summary>
        /// Handles disabling DTBs while plotting
        /// </summary>
        private void DisableControls(object sender, DisableControlsEventArgs e)
        {
            // Disables every button, data box, checkbox and combo box in the window, plus both
            // graphs, and then re-enables only the cancel controls.
            WPF.FindAndSetControlTypesEnabled(this, new List<Type>() { typeof(Button), typeof(DataTextBox), typeof(CheckBox), typeof(ComboBox) }, false);

            m_graphDriveMode.Enabled    = false;
            m_graphDetectionMode.Enabled = false;

            foreach (UIElement control in m_cancelControls)
            {
                control.IsEnabled       = true;
            }
        }

        /// <summary>
        /// Handles enabling DTBs while plotting
        /// </summary>
        private void EnableControls()
        {
            // BeginInvoke queues the work without waiting, so worker finally blocks can call this.
            // The Start and Cancel visibility is restored separately by the swap methods.
            Dispatcher.BeginInvoke((Action)(() => 
            { 
                WPF.FindAndSetControlTypesEnabled(this, new List<Type>() { typeof(Button), typeof(DataTextBox), typeof(CheckBox), typeof(ComboBox) }, true);
                m_graphDriveMode.Enabled    = true;
                m_graphDetectionMode.Enabled = true;
            }));
        }
        #endregion Window Actions

        #region Graph Actions

        /// <summary>
        /// Handles mouse move to update cursor focus when hovering over the cursor on the graph
        /// </summary>
        private void OnGraph_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // While not dragging, hovering over the mode's cursor switches the graph to
                // cursor-drag mode; anywhere else it uses zoom rectangle.
                if (!m_isGraphMouseDragging)
                {
                    XYCursor cursor                                 = null;
                    if (sender == m_graphDriveMode)
                    { cursor                                        = m_cursorDriveFreq; }
                    else if (sender == m_graphDetectionMode)
                    { cursor                                        = m_cursorDetectionFreq; }
                    else
                    { throw new Exception("Mouse move event dispatched by unknown source.");}

                    (sender as ControlTAGraph).InteractionModeDefault   = IsMouseAboveCursor(e.X, cursor.GetBounds()) ? GraphDefaultInteractionMode.DataCursorModeX : GraphDefaultInteractionMode.ZoomRectangleModeXY;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Graph Error");
            }
        }

        /// <summary>
        /// Handles mouse down flag to indicate dragging
        /// </summary>
        private void OnGraph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Marks a drag as started, which freezes the interaction-mode switching until
                // mouse up.
                m_isGraphMouseDragging                              = true;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Handles mouse up to reset dragging flag
        /// </summary>
        private void OnGraph_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Ends the drag so hovering switches modes again.
                m_isGraphMouseDragging                              = false;

                // When a drag ends over the drive cursor, the drive frequency that AfterMove
                // already wrote to the box is sent to the controller.
                if (sender == m_graphDriveMode &&
                    IsMouseAboveCursor(e.X, m_cursorDriveFreq.GetBounds()))
                {
                    ControllerUpdateDriveFrequency(DriveModeFrequency_Hz);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }
        #endregion Graph Actions

        #region Drive Mode
        private void OnGraphDriveMode_XZoom(double min, double max)
        {
            try
            {
                m_doSuspendUIUpdate                                     = true;
                try
                {
                    // The zoomed x span is converted from axis units to Hz and becomes the sweep
                    // range; for example, a kHz axis zoomed from 290 to 310 gives 20 kHz. The
                    // range box's handler still stores it in the config.
                    SweepDriveRange_Hz                                  = DataValue.Convert(max - min, Prefix.None, DriveFrequencyUnits);
                }
                finally
                {
                    m_doSuspendUIUpdate                                 = false;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Handle cursor after move event
        /// </summary>
        private void OnDriveModeFreqCursor_AfterMove(object sender, AfterMoveXYCursorEventArgs e)
        {
            try
            {
                // Skipped when the move came from code setting XPosition, which breaks the loop
                // with OnDriveModeFreq_ValueUpdated.
                if (!m_doSuspendUIUpdate)
                {
                    m_doSuspendUIUpdate                                 = true;
                    try
                    {
                        Prefix sweepUnitsPrefix                         = DataUnit.GetPrefix(m_graphDriveMode.Plots[0].XAxis.Caption);
                        // The cursor X is converted from the axis prefix to Hz. With the flag set,
                        // the box's handler stores the config but does not move the cursor or
                        // contact the controller.
                        DriveModeFrequency_Hz                           = DataValue.Convert(e.Cursor.XPosition, Prefix.None, sweepUnitsPrefix);

                        UpdateLaserPulseRate();
                    }
                    finally
                    {
                        m_doSuspendUIUpdate                             = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Cursor Error");
            }
        }

        /// <summary>
        /// Handles drive frequency changed
        /// </summary>
        private void OnDriveModeFreq_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            // The config is updated for every change, including changes from the cursor or from
            // auto-tune.
            m_cantileverTuneConfig.DriveModeSettings.Frequency_Hz = DriveModeFrequency_Hz;

            // Cursor, controller and pulse rate are updated only for changes that did not come
            // from the cursor handler.
            if (!m_doSuspendUIUpdate)
            {
                //
                // Update cursor position
                //
                m_doSuspendUIUpdate                                         = true;
                try
                {
                    Prefix sweepUnitsPrefix                                 = DataUnit.GetPrefix(m_graphDriveMode.Plots[0].XAxis.Caption);
                    // Moving the cursor raises AfterMove, which the raised flag makes a no-op.
                    m_cursorDriveFreq.XPosition                             = DataValue.Convert(DriveModeFrequency_Hz, sweepUnitsPrefix, Prefix.None);

                    ControllerUpdateDriveFrequency(DriveModeFrequency_Hz);

                    UpdateLaserPulseRate();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Drive Frequency Error");
                }
                finally
                {
                    m_doSuspendUIUpdate                                     = false;
                }
            }
        }

        /// <summary>
        /// Handles updating the AFM's drive strength
        /// </summary>
        private void OnDriveModeStrength_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DriveModeSettings.Strength_Percent = DriveModeStrength_Percent;

            // Strength is sent to the controller immediately on every change.
            ControllerUpdateDriveStrength(DriveModeStrength_Percent);
        }

        /// <summary>
        /// Handles updating the AFM's drive phase offset
        /// </summary>
        private void OnDriveModePhaseOffset_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DriveModeSettings.PhaseOffset_Deg = DriveModePhaseOffset_Deg;

            ControllerUpdatePhaseOffset_Deg(DriveModePhaseOffset_Deg);
        }

        /// <summary>
        /// Handles caching the sweep range for drive mode sweep
        /// </summary>
        private void OnSweepDriveRange_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DriveModeSettings.Sweep.Range = SweepDriveRange_Hz;
        }

        /// <summary>
        /// Handles caching the sweep duration for drive mode sweep
        /// </summary>
        private void OnSweepDriveDuration_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DriveModeSettings.Sweep.Duration_s = SweepDriveDuration_Sec;
        }

        /// <summary>
        /// Handles rounding of the points num host's value
        /// </summary>
        private void OnSweepDrivePointsNum_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            // Rounds the box before storing. Math.Round rounds halves to even, so 250.6 becomes
            // 251 and 250.5 becomes 250.
            RoundDtbValue(sender, e as RoutedEventArgs);

            m_cantileverTuneConfig.DriveModeSettings.Sweep.NumberOfPoints = SweepDrivePointsNum;
        }
        #endregion Drive Mode

        #region Detection Mode

        private void OnGraphDetectionMode_XZoom(double min, double max)
        {
            try
            {
                m_doSuspendUIUpdate                                     = true;
                try
                {
                    // Same zoom-to-range conversion as the drive graph, using the detection axis
                    // prefix.
                    SweepDetectionRange_Hz                              = DataValue.Convert(max - min, Prefix.None, DetectionFrequencyUnits);
                }
                finally
                {
                    m_doSuspendUIUpdate                                 = false;
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// Handle cursor after move event
        /// </summary>
        private void OnCursorDetectionFreq_AfterMove(object sender, AfterMoveXYCursorEventArgs e)
        {
            try
            {
                // Same loop guard as the drive cursor. Detection changes update the box and pulse
                // rate but are not sent to the controller here.
                if (!m_doSuspendUIUpdate)
                {
                    m_doSuspendUIUpdate                                 = true;
                    try
                    {
                        Prefix sweepUnitsPrefix                         = DataUnit.GetPrefix(m_graphDetectionMode.Plots[0].XAxis.Caption);
                        DetectionModeFrequency_Hz                       = DataValue.Convert(e.Cursor.XPosition, Prefix.None, sweepUnitsPrefix);

                        UpdateLaserPulseRate();
                    }
                    finally
                    {
                        m_doSuspendUIUpdate                             = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Cursor Error");
            }
        }

        /// <summary>
        /// Handles detection frequency changed
        /// </summary>
        private void OnDetectionModeFreq_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;
            // Always stored in the config. Unlike the drive frequency handler, this one never
            // contacts the controller.
            m_cantileverTuneConfig.DetectionModeSettings.Frequency_Hz = DetectionModeFrequency_Hz;

            if (!m_doSuspendUIUpdate)
            {
                //
                // Update cursor position
                //
                m_doSuspendUIUpdate                                         = true;
                try
                {
                    Prefix sweepUnitsPrefix                                 = DataUnit.GetPrefix(m_graphDetectionMode.Plots[0].XAxis.Caption);
                    // Moves the detection cursor into the axis prefix, with the flag set so its
                    // AfterMove is ignored.
                    m_cursorDetectionFreq.XPosition                         = DataValue.Convert(DetectionModeFrequency_Hz, sweepUnitsPrefix, Prefix.None);
                    UpdateLaserPulseRate();
                }
                finally
                {
                    m_doSuspendUIUpdate                                     = false;
                }
            }
        }

        /// <summary>
        /// Handles caching the detection mode strength
        /// </summary>
        private void OnDetectionModeStrength_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            // Stored only. Auto-tune and detection sweeps send it through
            // ControllerUpdateDriveSettings.
            m_cantileverTuneConfig.DetectionModeSettings.Strength_Percent = DetectionModeStrength_Percent;
        }

        /// <summary>
        /// Handles caching the sweep range for detection mode sweep
        /// </summary>
        private void OnSweepDetectionRange_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DetectionModeSettings.Sweep.Range = SweepDetectionRange_Hz;
        }

        /// <summary>
        /// Handles rounding of the points num host's value
        /// </summary>
        private void OnSweepDetectionPointsNum_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            // Same half-to-even rounding as the drive points box.
            RoundDtbValue(sender, e as RoutedEventArgs);

            m_cantileverTuneConfig.DetectionModeSettings.Sweep.NumberOfPoints = SweepDetectionPointsNum;
        }

        /// <summary>
        /// Handles caching the sweep duration for detection mode sweep
        /// </summary>
        private void OnSweepDetectionDuration_ValueUpdated(object sender, EventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DetectionModeSettings.Sweep.Duration_s = SweepDetectionDuration_Sec;
        }

        #endregion Detection Mode

        #region Lockin

        /// <summary>
        /// Handles updating the lockin 2 multiplier and calculating the new laser pulse rate
        /// </summary>
        private void OnLockin2Harmonic_ValueUpdated(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            // Only recomputes the rate. The harmonic itself is written to the IR6455 config on
            // accept.
            UpdateLaserPulseRate();
        }

        /// <summary>
        /// Handles selecting a new laser pulse rate source and updating the laser pulse rate accordingly
        /// </summary>
        private void OnLaserPulseRateMode_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            // Recomputes the rate for the new mode, then stores the mode.
            UpdateLaserPulseRate();

            m_cantileverTuneConfig.LaserPulseRateMode = LaserPulseRateMode;
        }

        #endregion Lockin

        #region Auto Tune

        /// <summary>
        /// Handles cached auto tune target amplitude
        /// </summary>
        private void OnAutoTuneTargetAmplitude_ValueUpdated(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.AutoTuneTargetAmplitude_V = AutoTuneTargetAmplitude_V;
        }

        /// <summary>
        /// Handles updating UI, and cached drive mode autotune flag
        /// </summary>
        private void CheckboxDoTuneDriveModeCheckedChanged(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            // Stores the flag and refreshes the enabled state of the auto-tune and thermal tune
            // buttons.
            m_cantileverTuneConfig.DriveModeSettings.DoAutoTune             = DoTuneDriveMode;

            TuningModeSelectionChanged();
        }

        /// <summary>
        /// Handles cacheing drive mode range events
        /// </summary>
        private void OnAutoTuneDriveModeCoarseRange_ValueUpdated(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DriveModeSettings.AutoTuneFrequencyCoarse.Range  = AutoTuneDriveModeCoarseRange_Hz;
        }

        /// <summary>
        /// Handles cacheing drive mode range events
        /// </summary>
        private void OnAutoTuneDriveModeFineRange_ValueUpdated(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DriveModeSettings.AutoTuneFrequencyFine.Range    = AutoTuneDriveModeFineRange_Hz;
        }

        /// <summary>
        /// Handles cacheing drive mode range events
        /// </summary>
        private void OnAutoTuneDriveModeFineBias_ValueUpdated(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DriveModeSettings.AutoTuneFrequencyFine.Bias     = AutoTuneDriveModeFineBias_Hz;
        }

        /// <summary>
        /// Handles cacheing drive mode range events
        /// </summary>
        private void OnAutoTuneDriveModeFinePeakOffset_ValueUpdated(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DriveModeSettings.AutoTuneFrequencyFine.PeakOffset_Percent = AutoTuneDriveModeFinePeakOffset_Percent;
        }

        /// <summary>
        /// Handles updating UI, and cached detection mode autotune flag
        /// </summary>
        private void CheckboxDoTuneDetectionModeCheckedChanged(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DetectionModeSettings.DoAutoTune         = DoTuneDetectionMode;

            TuningModeSelectionChanged();
        }

        /// <summary>
        /// Handles cacheing detection mode range events
        /// </summary>
        private void OnAutoTuneDetectionModeCoarseRange_ValueUpdated(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DetectionModeSettings.AutoTuneFrequencyCoarse.Range  = AutoTuneDetectionModeCoarseRange_Hz;
        }

        /// <summary>
        /// Handles cacheing detection mode range events
        /// </summary>
        private void OnAutoTuneDetectionModeFineRange_ValueUpdated(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DetectionModeSettings.AutoTuneFrequencyFine.Range    = AutoTuneDetectionModeFineRange_Hz;
        }

        /// <summary>
        /// Handles cacheing detection mode range events
        /// </summary>
        private void OnAutoTuneDetectionModeFineBias_ValueUpdated(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DetectionModeSettings.AutoTuneFrequencyFine.Bias     = AutoTuneDetectionModeFineBias_Hz;
        }

        /// <summary>
        /// Handles cacheing detection mode range events
        /// </summary>
        private void OnAutoTuneDetectionModeFinePeakOffset_ValueUpdated(object sender, RoutedEventArgs e)
        {
            if (!m_initialized)
                return;

            m_cantileverTuneConfig.DetectionModeSettings.AutoTuneFrequencyFine.PeakOffset_Percent  = AutoTuneDetectionModeFinePeakOffset_Fraction;
        }

        #endregion Auto Tune

        #region WPF Advanced Params

        /// <summary>
        /// Handles pulling the AFM's default settings for HS Input. Checking it also updates the displayed value of the 10x gain
        /// and HP filters in the UI
        /// </summary>
        private void OnDefaultGainSettingsChecked(object sender, RoutedEventArgs e)
        {
            // Stores the choice, then shows the AFM-mode defaults for HS input 1 and locks both
            // checkboxes so they cannot differ from the defaults.
            m_cantileverTuneConfig.DoUseDeflectionInputDefaults         = DoUseDefaultDeflectionInputParameters;

            bool b10xGain, bHPF;
            IR6455HSInput.GetDefaultHSInputSettings(1, m_cachedPreviousAFMMode, out b10xGain, out bHPF);
            m_cbDeflectionDo10xGain.IsChecked                           = b10xGain;
            m_cbDeflectionDo10xGain.IsEnabled                           = false;
            m_cbDoDeflectionHPF.IsChecked                              = bHPF;
            m_cbDoDeflectionHPF.IsEnabled                               = false;
        }

        /// <summary>
        /// Handles updating config state so we have a better memory of what was going on before
        /// </summary>
        private void OnDefaultGainSettingsUnchecked(object sender, RoutedEventArgs e)
        {
            // Unlocks the checkboxes and keeps whatever values they currently show.
            m_cantileverTuneConfig.DoUseDeflectionInputDefaults = DoUseDefaultDeflectionInputParameters;

            m_cbDeflectionDo10xGain.IsEnabled                           = true;
            m_cbDoDeflectionHPF.IsEnabled                               = true;
        }

        /// <summary>
        /// Handles gain check changed
        /// </summary>
        private void On10xGainCheckedChanged(object sender, RoutedEventArgs e)
        {
            // Written into the in-memory IR6455 config. OnDialogClosing serializes that file only
            // on accept.
            ConfigFile<ConfigFileIR6455>.Config.HSInput1.Gain10xEnabled   = DoDeflection10xGain;
        }

        /// <summary>
        /// Handles hp filter check changed
        /// </summary>
        private void OnHPFDeflectionCheckedChanged(object sender, RoutedEventArgs e)
        {
            ConfigFile<ConfigFileIR6455>.Config.HSInput1.HighpassEnabled  = DoDeflectionHPF;
        }

        #endregion WPF Advanced Params

        #region Buttons

        /// <summary>
        /// Handles launching the Thermal Tune window
        /// </summary>
        private void ButtonThermalTune_Click(object sender, EventArgs e)
        {
            LaunchThermalTune();
        }

        /// <summary>
        /// Handles clicking button by starting or aborting move
        /// </summary>
        private void OnButtonSweepDriveStart_Click(object sender, EventArgs e)
        {
            // The order matters: the buttons are swapped and the window disabled on the UI thread
            // before the worker starts.
            SwapDriveModeSweepButtons(false);

            DisableControls(sender, new DisableControlsEventArgs() { IsCancellableOperation = true });

            // The sweep runs on the thread pool so the window stays responsive. A cancel is
            // silent. The finally block restores the buttons, re-enables the window and clears the
            // cancel signal for the next run. If queueing fails, this throws.
            if (!ThreadPool.QueueUserWorkItem((_) => 
            {
                try
                {
                    SweepStart(OperationMode.SweepDrive);
                }
                catch (CancelException)
                {

                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Drive Mode Sweep Error");
                }
                finally
                {
                    SwapDriveModeSweepButtons(true);
                    EnableControls();
                    m_cxEvent.Reset();
                }
            }))
                throw new Exception("Insufficient system resources.");
        }

        /// <summary>
        /// Handles clicking button by starting or aborting move
        /// </summary>
        private void OnButtonSweepDetectionStart_Click(object sender, EventArgs e)
        {
            SwapDetectionModeSweepButtons(false);

            // Same worker pattern as the drive sweep, including the finally that re-enables the
            // window and clears the cancel event.
            if (!ThreadPool.QueueUserWorkItem((_) =>
            {
                try
                {
                    SweepStart(OperationMode.SweepDetection);
                }
                catch (CancelException)
                {

                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Detection Mode Sweep Error");
                }
                finally
                {
                    SwapDetectionModeSweepButtons(true);
                    EnableControls();
                    m_cxEvent.Reset();
                }
            }))
                throw new Exception("Insufficient system resources.");
        }

        /// <summary>
        /// Handles performing auto tune
        /// </summary>
        private void OnButtonAutoTune_Click(object sender, EventArgs e)
        {
            SwapAutoTuneButtons(false);

            // Disabled as a cancellable operation, so the cancel buttons stay live throughout
            // auto-tune.
            DisableControls(this, new DisableControlsEventArgs() { IsCancellableOperation = true });

            // Errors wrapped by PerformAutoTune, which name the faulting mode, are shown here; a
            // cancel is silent.
            if (!ThreadPool.QueueUserWorkItem((_) =>
            {
                try
                {
                    PerformAutoTune();
                }
                catch (CancelException)
                {

                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Auto-Tune Error");
                }
                finally
                {
                    SwapAutoTuneButtons(true);
                    EnableControls();
                    m_cxEvent.Reset();
                }
            }))
                throw new Exception("Insufficient system resources.");
        }

        /// <summary>
        /// Aborts a sweep or auto tune
        /// </summary>
        private void OnAbort(object sender, EventArgs e)
        {
            // The event is set first so every pending cancel check sees it, and then any
            // controller sweep in progress is stopped.
            m_cxEvent.Set();
            ControllerStopSweep();
        }

        /// <summary>
        /// Handles clicking the perform zero phase button
        /// </summary>
        private void OnButtonZeroPhase_Click(object sender, EventArgs e)
        {
            // Needs an AFM controller; without one, the click does nothing.
            if (m_rtDirector == null || m_rtDirector.AFM == null || m_rtDirector.AFM.Controller == null)
                return;

            // Not cancellable. Abort still works through m_cxEvent if a cancel control is used.
            DisableControls(this, new DisableControlsEventArgs());

            if (!ThreadPool.QueueUserWorkItem((_) =>
            {
                try
                {
                    PerformZeroPhase();
                }
                catch(CancelException)
                {

                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("Unable to zero-phase.", ex), "Error");
                }
                finally
                {
                    EnableControls();
                    // Sets the handle because PerformZeroPhase leaves it reset when it throws.
                    m_zeroPhaseFree.Set();
                }
            }))
                throw new Exception("Insufficient system resources.");
        }

        /// <summary>
        /// Handles cancelling an operation
        /// </summary>
        private void OnButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult to false makes OnDialogClosing take the restore path.
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error canceling dialog");
            }
        }

        /// <summary>
        /// Handles accepting an operation
        /// </summary>
        private void OnButtonAccept_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult to true makes OnDialogClosing save the config.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error accepting dialog");
            }
        }
        #endregion Buttons

        #region Static form configuration

        private void OnDialogClosing(object sender, EventArgs e)
        {
            // A close with no result, such as the title-bar close, is treated as cancel.
            if (DialogResult == null)
                DialogResult = false;

            // Signals any running operation to cancel, then pumps the dispatcher until zero phase
            // finishes. Pumping is required because the zero-phase worker uses Dispatcher.Invoke
            // to reach the boxes, and a blocked UI thread would never let it finish.
            m_cxEvent.Set();
            while (!m_zeroPhaseFree.WaitOne(0))
                Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));

            if (DialogResult == true)
            {
                // Accept saves the window geometry and serializes the calibration file holding the
                // live config. It then stores the harmonic, serializes the IR6455 file and
                // reconfigures lockin 2.
                SaveSizeAndPosition();

                ConfigFile<ConfigFileCalibration>.Serialize();

                ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2 = Lockin2Harmonic;
                ConfigFile<ConfigFileIR6455>.Serialize();

                ControllerUpdateLockinHarmonic();
            }
            else
            {
                // Cancel puts the snapshot back into the coordinator and sends its drive
                // frequency, strength and phase offset to the controller.
                ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[m_cachedPreviousAFMMode] = m_cachedCantileverTuneConfig;

                ControllerUpdateDriveFrequency(m_cachedCantileverTuneConfig.DriveModeSettings.Frequency_Hz);
                ControllerUpdateDriveStrength(m_cachedCantileverTuneConfig.DriveModeSettings.Strength_Percent);
                ControllerUpdatePhaseOffset_Deg(m_cachedCantileverTuneConfig.DriveModeSettings.PhaseOffset_Deg);
            }

            // Runs on both paths and restores the AFM and acquisition modes captured when the
            // window opened.
            ReleaseSystemFromCantileverTune();
        }

        /// <summary>
        /// Round the value of the sending DTB
        /// </summary>
        private void RoundDtbValue(object sender, RoutedEventArgs e)
        {
            // Events from anything other than a DataTextBox are ignored; otherwise the value is
            // rounded half to even.
            DataTextBox dtb                                             = sender as DataTextBox;
            if (null == dtb)
                return;

            dtb.Value                                                   = Math.Round(dtb.Value);
        }
        #endregion Static form configuration

        /// <summary>
        /// UserInteraction is the default for ControllerUpdateDriveSettings and the starting value
        /// of faultingMode. The graph, settings, limits and name helpers throw for it.
        /// </summary>
        private enum OperationMode
        {
            UserInteraction,
            SweepDrive,
            SweepDetection,
            AutoTuneDrive,
            AutoTuneDetection
        }
    }
}
