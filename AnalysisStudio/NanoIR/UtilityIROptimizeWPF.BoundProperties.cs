using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using Aerotech;

using NationalInstruments.Analysis.Math;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.Data;
using System.Resources;
using Microsoft.Win32;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Plot2D.WPF;
using AnalysisStudio.Actuators;
using System.Windows.Forms;
using Lorvovia;
using Aerotech.Common;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// IR Optimization window: macro to help users optimize
    /// the laser beam for an IR measurement.
    /// </summary>
    public partial class UtilityIROptimizeWPF : Window, INotifyPropertyChanged
    {
        #region Laser
        /// <summary>
        /// Gets or sets whether the laser is kept emitting at the selected wave number.
        /// </summary>
        public bool KeepLaserOn
        {
            get { return _keepLaserOn; }
            set
            {
                // The finally block stores the value on every path, including the early returns
                // and a failed start or stop, so the bound checkbox shows what the user chose
                // rather than the laser state.
                try
                {
                    if (!m_loaded)
                        return;

                    if (irLaserControl == null)
                        return;

                    if (value)
                    {
                        // The cancel event is shared with the scan; it is reset here so a cancel
                        // left set by an earlier Stop press is not still signalled when it is
                        // handed to Start.
                        m_cancelEvent.Reset();
                        m_rtDirector.NanoIR.HaltACQThread();
                        // Start reports its errors through this callback instead of throwing; the
                        // wave number passed to the callback is not used.
                        irLaserControl.Start(GetBeamSteeringObject(SelectedWaveNumber), null, m_cancelEvent, new Action<double, Exception>((wn, ex) =>
                        {
                            if (ex != null)
                                Program.ShowErrorMessage(ex, "Error");
                        }));

                        MoveSteeringActuators(SelectedWaveNumber, SelectedXCoordinateLabel, SelectedYCoordinateLabel);

                        // Local capture runs only while the chart is shown. IsChartVisible starts
                        // it later if the chart is opened while the laser stays on.
                        if (IsChartVisible)
                            StartLocalHSCapture();
                    }
                    else
                    {
                        irLaserControl.Stop(null, new Action<Exception>(err =>
                        {
                            if (err != null)
                                Program.ShowErrorMessage(err, "Laser Stop Error");
                        }));

                        // Capture is stopped whether or not the chart is visible. Errors from Stop
                        // arrive through its callback.
                        StopLocalHSCapture();
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error");
                }
                finally
                {
                    this.SetField(ref _keepLaserOn, value);
                }
            }
        }
        #endregion

        #region Channels
        /// <summary>
        /// Gets or sets the channels that can be displayed.
        /// </summary>
        public ObservableCollection<ChannelListView> AvailableChannels
        {
            get { return _availableChannels; }
            set { this.SetField(ref _availableChannels, value); }
        }

        /// <summary>
        /// Gets or sets the channel shown in the first plot.
        /// </summary>
        public ChannelListView Channel1Selection
        {
            get { return _channel1Selection; }
            set
            {
                // With no channels the value is dropped: the old selection is kept and no change
                // is raised.
                if (AvailableChannels == null || AvailableChannels.Count < 1)
                    return;

                // A null or unknown channel falls back to the first available one, so a value that
                // is set is always a member of AvailableChannels at that moment.
                if (value == null || !AvailableChannels.Contains(value))
                    value = AvailableChannels[0];

                this.SetField(ref _channel1Selection, value);
            }
        }

        /// <summary>
        /// Gets or sets the channel shown in the second plot.
        /// </summary>
        public ChannelListView Channel2Selection
        {
            get { return _channel2Selection; }
            set
            {
                if (AvailableChannels == null || AvailableChannels.Count < 1)
                    return;

                // Same fallback as Channel1Selection.
                if (value == null || !AvailableChannels.Contains(value))
                    value = AvailableChannels[0];

                this.SetField(ref _channel2Selection, value);
            }
        }

        /// <summary>
        /// Gets or sets the channel shown in the third plot.
        /// </summary>
        public ChannelListView Channel3Selection
        {
            get { return _channel3Selection; }
            set
            {
                if (AvailableChannels == null || AvailableChannels.Count < 1)
                    return;

                // Same fallback as Channel1Selection.
                if (value == null || !AvailableChannels.Contains(value))
                    value = AvailableChannels[0];

                this.SetField(ref _channel3Selection, value);
            }
        }

        /// <summary>
        /// Gets or sets the channel shown in the fourth plot.
        /// </summary>
        public ChannelListView Channel4Selection
        {
            get { return _channel4Selection; }
            set
            {
                if (AvailableChannels == null || AvailableChannels.Count < 1)
                    return;

                // Same fallback as Channel1Selection.
                if (value == null || !AvailableChannels.Contains(value))
                    value = AvailableChannels[0];

                this.SetField(ref _channel4Selection, value);
            }
        }
        #endregion

        #region Controls
        /// <summary>
        /// Gets or sets whether the user controls are enabled.
        /// </summary>
        public bool EnableControls
        {
            get { return _enableControls; }
            set
            {
                try
                {
                    // If the map or laser stage throws, the stored value and the context menu flag
                    // are not updated.
                    Map2D.EnableControls = value;
                    LaserStage.MouseButtonEnabled = value;
                    this.SetField(ref _enableControls, value);
                    // This is set last, so OptimizedIRPosList_SelectionChanged can later override
                    // it on its own.
                    ContextMenuEnabled = value;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error in enabling controls");
                }
            }
        }

        /// <summary>
        /// Gets or sets the label of the scan/stop button.
        /// </summary>
        public string ScanStopBtnLabel
        {
            get { return _scanStopBtnLabel; }
            set { this.SetField(ref _scanStopBtnLabel, value); }
        }

        /// <summary>
        /// Gets or sets the background of the scan/stop button.
        /// </summary>
        public Brush ScanBackgroundColor
        {
            get { return _scanBackgroundColor; }
            set { this.SetField(ref _scanBackgroundColor, value); }
        }

        /// <summary>
        /// Gets or sets whether the laser runs in continuous wave mode.
        /// </summary>
        public bool IsLaserCW
        {
            get { return _isLaserCW; }
            set { this.SetField(ref _isLaserCW, value); }
        }

        /// <summary>
        /// Gets or sets the text of the progress bar.
        /// </summary>
        public string ProgressBarLabel
        {
            get { return _progressBarLabel; }
            set { this.SetField(ref _progressBarLabel, value); }
        }
        #endregion

        #region Power and polarization
        /// <summary>
        /// Gets or sets the available discrete power levels.
        /// </summary>
        public ObservableCollection<ManagerRealTimeActuators.DiscretePower> DiscretePowerCollection
        {
            get { return _discretePowerCollection; }
            set
            {
                // The list is stored before the try, so it stays replaced even if refreshing the
                // offsets throws.
                this.SetField(ref _discretePowerCollection, value);

                try
                {
                    if (m_rtDirector.Actuators.IRRotaryPolarizerEnabled && m_rtDirector.Actuators.IsWireGridPolarizerEnabled)
                    {
                        SaveLocalFocusOffsets();
                        LoadLocalFocusOffsets();
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error setting continuous power value");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected discrete power level.
        /// </summary>
        public ManagerRealTimeActuators.DiscretePower SelectedDiscretePower
        {
            get { return _selectedDiscretePower; }
            set
            {
                try
                {
                    this.SetField(ref _selectedDiscretePower, value);
                    // Going through PowerValue makes a discrete level run the same offset and
                    // steering logic as a typed value.
                    PowerValue = value.Value;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error setting discrete power value");
                }
            }
        }

        /// <summary>
        /// Gets or sets the laser power; re-steers the beam while the laser emits.
        /// </summary>
        public double PowerValue
        {
            get { return _powerValue; }
            set
            {
                // An equal value returns before any notification, so reselecting the same level
                // does not steer the beam again.
                if (value == _powerValue)
                    return;

                this.SetField(ref _powerValue, value);

                // Before load the value is only stored; no hardware is touched.
                if (!m_loaded)
                    return;

                try
                {
                    // Offsets are saved and then reloaded, in that order, and only when both the
                    // rotary and the wire grid polarizers are enabled.
                    if (m_rtDirector.Actuators.IRRotaryPolarizerEnabled && m_rtDirector.Actuators.IsWireGridPolarizerEnabled)
                    {
                        SaveLocalFocusOffsets();
                        LoadLocalFocusOffsets();
                    }

                    // The beam is steered again only while the laser is emitting.
                    if (irLaserControl != null && irLaserControl.IsEmitting)
                    {
                        m_cancelEvent.Reset();
                        irLaserControl.SteerBeam(GetBeamSteeringObject(SelectedWaveNumber), m_cancelEvent, new Action<Exception>(ex =>
                        {
                            try
                            {
                                // The error is rethrown so that steering errors and map location
                                // errors are reported the same way.
                                if (ex != null)
                                    throw ex;

                                // The X/Y labels take the map location rounded to 2 decimals;
                                // 12.3456 becomes 12.35.
                                SelectedXCoordinateLabel = Math.Round(Map2D.XLocation, 2);
                                SelectedYCoordinateLabel = Math.Round(Map2D.YLocation, 2);
                            }
                            catch (Exception steerError)
                            {
                                Program.ShowErrorMessage(steerError, "Error");
                            }
                        }));
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error setting continuous power value");
                }
            }
        }

        /// <summary>
        /// Gets or sets the available discrete polarizations.
        /// </summary>
        public ObservableCollection<ManagerRealTimeActuators.DiscretePolarization> DiscretePolarizationCollection
        {
            get { return _discretePolarizationCollection; }
            set { this.SetField(ref _discretePolarizationCollection, value); }
        }

        /// <summary>
        /// Gets or sets the selected discrete polarization.
        /// </summary>
        public ManagerRealTimeActuators.DiscretePolarization SelectedDiscretePolarization
        {
            get { return _selectedDiscretePolarization; }
            set
            {
                try
                {
                    this.SetField(ref _selectedDiscretePolarization, value);
                    // Going through PolarizationValue makes a discrete polarization run the same
                    // offset and steering logic as a typed value.
                    PolarizationValue = value.Value;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error setting discrete polarization value");
                }
            }
        }

        /// <summary>
        /// Gets or sets the polarization; re-steers the beam while the laser emits.
        /// </summary>
        public double PolarizationValue
        {
            get { return _polarizationValue; }
            set
            {
                try
                {
                    // This follows the same flow as PowerValue, except that offsets are refreshed
                    // whenever the rotary polarizer is enabled, without the wire grid check.
                    if (value == _polarizationValue)
                        return;

                    this.SetField(ref _polarizationValue, value);

                    if (!m_loaded)
                        return;

                    if (m_rtDirector.Actuators.IRRotaryPolarizerEnabled)
                    {
                        SaveLocalFocusOffsets();
                        LoadLocalFocusOffsets();
                    }

                    if (irLaserControl != null && irLaserControl.IsEmitting)
                    {
                        m_cancelEvent.Reset();
                        irLaserControl.SteerBeam(GetBeamSteeringObject(SelectedWaveNumber), m_cancelEvent, new Action<Exception>(ex =>
                        {
                            try
                            {
                                if (ex != null)
                                    throw ex;

                                SelectedXCoordinateLabel = Math.Round(Map2D.XLocation, 2);
                                SelectedYCoordinateLabel = Math.Round(Map2D.YLocation, 2);
                            }
                            catch (Exception steerError)
                            {
                                Program.ShowErrorMessage(steerError, "Error");
                            }
                        }));
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Error setting continuous polarization value");
                }
            }
        }
        #endregion

        #region Probe power and detector gain
        /// <summary>
        /// Gets or sets the available probe power filter positions.
        /// </summary>
        public ObservableCollection<CompoundAttenuator2.FilterPosition> DiscreteProbePowerCollection
        {
            get { return _discreteProbePowerCollection; }
            set { this.SetField(ref _discreteProbePowerCollection, value); }
        }

        /// <summary>
        /// Gets or sets the selected probe power and applies it to the probe attenuator.
        /// </summary>
        public CompoundAttenuator2.FilterPosition SelectedProbePower
        {
            get { return _selectedProbePower; }
            set
            {
                try
                {
                    // This is a reference comparison. Only the same instance is skipped; an equal
                    // but distinct FilterPosition is applied again.
                    if ((object)_selectedProbePower == (object)value)
                        return;

                    this.SetField(ref _selectedProbePower, value);

                    if (!m_loaded)
                        return;

                    IAttenuator attenuator = m_rtDirector.Actuators.ProbeAttenuator;
                    if (attenuator == null)
                        return;

                    // The stored field is applied. Before load, or with no attenuator, the
                    // selection is kept but not applied.
                    attenuator.SetPower(_selectedProbePower.power);
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("Error setting discrete probe power value.", ex), "Error");
                }
            }
        }

        /// <summary>
        /// Gets or sets the available detector gains.
        /// </summary>
        public ObservableCollection<ConfigFileMirage.MirageDetectorConfig.GainDescriptor> DiscreteDetectorGainCollection
        {
            get { return _discreteDetectorGainCollection; }
            set { this.SetField(ref _discreteDetectorGainCollection, value); }
        }

        /// <summary>
        /// Gets or sets the selected detector gain and applies it to the first IR detector.
        /// </summary>
        public ConfigFileMirage.MirageDetectorConfig.GainDescriptor SelectedDetectorGain
        {
            get { return _selectedDetectorGain; }
            set
            {
                try
                {
                    // This is a reference comparison, as for SelectedProbePower.
                    if ((object)_selectedDetectorGain == (object)value)
                        return;

                    this.SetField(ref _selectedDetectorGain, value);

                    if (!m_loaded)
                        return;

                    // Only the first detector receives the gain. A null or empty detector list
                    // leaves the selection stored but unapplied.
                    if (m_rtDirector.NanoIR.IRDetector == null || !m_rtDirector.NanoIR.IRDetector.Any())
                        return;

                    IGainControl gainControl = m_rtDirector.NanoIR.IRDetector[0];
                    if (gainControl == null)
                        return;

                    gainControl.Gain_dB = _selectedDetectorGain.Gain_dB;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("Error setting detector gain.", ex), "Error");
                }
            }
        }
        #endregion

        #region Scan pattern and chart
        /// <summary>
        /// Gets or sets the available scan patterns.
        /// </summary>
        public ObservableCollection<PatternListView> PatternCollection
        {
            get { return _patternCollection; }
            set { this.SetField(ref _patternCollection, value); }
        }

        /// <summary>
        /// Gets or sets the selected scan pattern.
        /// </summary>
        public PatternListView SelectedPattern
        {
            get { return _selectedPattern; }
            set { this.SetField(ref _selectedPattern, value); }
        }

        /// <summary>
        /// Gets or sets whether the chart is shown; starts or stops the local capture accordingly.
        /// </summary>
        public bool IsChartVisible
        {
            get { return _isChartVisible; }
            set
            {
                this.SetField(ref _isChartVisible, value);
                // UpdateLayout forces a layout pass, so the ActualHeight and ActualWidth read
                // below reflect the new visibility.
                UpdateLayout();

                if (value)
                {
                    // Capture starts only when the laser is kept on and no capture thread exists
                    // yet, so a second thread is not started.
                    if (KeepLaserOn && localHSCaptureThread == null)
                        StartLocalHSCapture();
                }
                else
                {
                    StopLocalHSCapture();
                }

                // The map height is the graph row height unless that comes within 100 of the grid
                // width; then it is the width minus 100. For example, row 500 and width 700 gives
                // 500; row 650 and width 700 gives 600.
                if (GraphRow.ActualHeight + 100d < GraphGrid.ActualWidth)
                {
                    Map2DHeight = GraphRow.ActualHeight;
                    return;
                }

                Map2DHeight = GraphGrid.ActualWidth - 100d;
            }
        }

        /// <summary>
        /// Gets or sets the height of the 2D map.
        /// </summary>
        public double Map2DHeight
        {
            get { return _map2DHeight; }
            set { this.SetField(ref _map2DHeight, value); }
        }

        /// <summary>
        /// Gets or sets the settle time.
        /// </summary>
        public double SettleTime
        {
            get { return _settleTime; }
            set { this.SetField(ref _settleTime, value); }
        }

        /// <summary>
        /// Gets or sets the time constant.
        /// </summary>
        public double TimeConstant
        {
            get { return _timeConstant; }
            set { this.SetField(ref _timeConstant, value); }
        }
        #endregion

        #region Threshold
        /// <summary>
        /// Gets or sets the threshold of the selected channel and redraws the map with it.
        /// </summary>
        public double ThresholdValue
        {
            get { return _thresholdValue; }
            set
            {
                this.SetField(ref _thresholdValue, value);

                // When the value is set by a channel change, only the field is stored; the
                // thresholdValues entry and the map are left as they are.
                if (m_isFromChannelChange)
                    return;

                if (SelectedChannel != null && !string.Equals(SelectedChannel.DataSignal, DataChannel.DisabledChannel.DataSignal))
                {
                    // Thresholds are kept per data signal as the text box string, not as
                    // ThresholdValue. The disabled channel never gets an entry.
                    thresholdValues[SelectedChannel.DataSignal] = ThresholdTextBox.DataValue.String;

                    if (m_loaded && m_heightMap != null)
                    {
                        PlotObjectHeightMap2DInterpolated interpolatedMap = m_heightMap as PlotObjectHeightMap2DInterpolated;
                        int count = interpolatedMap.InterpolatedData.Count();
                        // Colours come from a copy, so the interpolated data passed alongside
                        // stays unchanged.
                        float[] colorData = new float[count];
                        Array.Copy(interpolatedMap.InterpolatedData, colorData, count);

                        // If every point is below the threshold, the first colour sample is raised
                        // to the threshold, so the colour data reaches it. For example, a maximum
                        // of 0.4 with a threshold of 1.0 sets colorData[0] to 1.0.
                        if (interpolatedMap.InterpolatedData.Max() < ThresholdValue)
                            colorData[0] = (float)ThresholdValue;

                        PlotObjectHeightMap baseMap = interpolatedMap;
                        Map2D.Canvas.ShouldLeaveCamera = true;
                        Map2D.SetData(interpolatedMap.InterpolatedData, colorData, baseMap.Size.X, baseMap.Size.Y,
                            interpolatedMap.InterpolatedRows, interpolatedMap.InterpolatedColumns,
                            SelectedSteeringSet.Units.String, SelectedChannel.DataUnits, baseMap.Center.x, baseMap.Center.y);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the metric prefix of the threshold.
        /// </summary>
        public Lorvovia.Metric.Prefix ThresholdPrefix
        {
            get { return _thresholdPrefix; }
            set
            {
                this.SetField(ref _thresholdPrefix, value);

                // A prefix change stores the text box string again for the selected channel but
                // does not redraw the map.
                if (SelectedChannel != null && !string.Equals(SelectedChannel.DataSignal, DataChannel.DisabledChannel.DataSignal))
                    thresholdValues[SelectedChannel.DataSignal] = ThresholdTextBox.DataValue.String;
            }
        }

        /// <summary>
        /// Gets or sets whether the context menu is enabled.
        /// </summary>
        public bool ContextMenuEnabled
        {
            get { return _contextMenuEnabled; }
            set { this.SetField(ref _contextMenuEnabled, value); }
        }
        #endregion

        #region Focus capture
        /// <summary>
        /// Gets or sets the captured focus points.
        /// </summary>
        public ObservableCollection<FocusCaptureListView> FocusCaptureCollection
        {
            get { return _focusCaptureCollection; }
            set { this.SetField(ref _focusCaptureCollection, value); }
        }

        /// <summary>
        /// Gets or sets the selected focus capture; moves to its focus point and shows its map.
        /// </summary>
        public FocusCaptureListView SelectedFocusCapture
        {
            get { return _selectedFocusCapture; }
            set
            {
                // A non-null selection moves the focus and shows its map before the field is
                // stored; null only clears the field.
                if (value != null)
                {
                    // Mirage systems move the AFM stage Z axis directly; other systems move the
                    // OAP focus for the selected wave number.
                    if (m_rtDirector.NanoIR.IsMirage)
                    {
                        Lorvovia.Stage.StageAxis axisZ = m_rtDirector.AFM.Stage.AxisZ;
                        if (axisZ != null)
                            axisZ.MoveAbsolute(value.FocusPoint);
                    }
                    else
                    {
                        m_rtDirector.Actuators.IROAPFocusMoveToDisplayPosition(value.FocusPoint, true, SelectedWaveNumber);
                    }

                    m_heightMap = value.Map;
                    PlotObjectHeightMap map = value.Map;
                    // The slider position indexes m_availableZoom, so the slider range must match
                    // that array.
                    double zoom = m_availableZoom[(int)ZoomSlider.Value];
                    Map2D.Pan(map.Center.x, map.Center.y, zoom, zoom, true);
                    DoUpdateImage();
                }

                this.SetField(ref _selectedFocusCapture, value);
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the focus capture panel.
        /// </summary>
        public Visibility FocusCaptureVisibility
        {
            get { return _focusCaptureVisibility; }
            set
            {
                this.SetField(ref _focusCaptureVisibility, value);

                // While the panel is visible the scan button triggers focus capture;
                // ScanStopButton_Click branches on the same visibility.
                if (FocusCaptureVisibility == Visibility.Visible)
                    ScanStopBtnLabel = "Focus Capture";
                else
                    ScanStopBtnLabel = "Scan";

                menuItemFocusCapture.IsChecked = FocusCaptureVisibility == Visibility.Visible;
                // Signalled on every change, whether shown or hidden.
                m_focusCaptureVisibleEvent.Set();
            }
        }

        /// <summary>
        /// Gets or sets the number of focus capture points.
        /// </summary>
        public int FocusCaptureNum
        {
            get { return _focusCaptureNum; }
            set { this.SetField(ref _focusCaptureNum, value); }
        }

        /// <summary>
        /// Gets or sets the focus capture start position.
        /// </summary>
        public double FocusCaptureStart
        {
            get { return _focusCaptureStart; }
            set { this.SetField(ref _focusCaptureStart, value); }
        }

        /// <summary>
        /// Gets or sets the focus capture end position.
        /// </summary>
        public double FocusCaptureEnd
        {
            get { return _focusCaptureEnd; }
            set { this.SetField(ref _focusCaptureEnd, value); }
        }

        /// <summary>
        /// Gets or sets the metric prefix of the focus capture positions.
        /// </summary>
        public Lorvovia.Metric.Prefix FocusCapturePositionPrefix
        {
            get { return _focusCapturePositionPrefix; }
            set { this.SetField(ref _focusCapturePositionPrefix, value); }
        }

        /// <summary>
        /// Gets or sets the metric of the focus capture positions.
        /// </summary>
        public Lorvovia.Metric.Metric FocusCapturePositionMetric
        {
            get { return _focusCapturePositionMetric; }
            set { this.SetField(ref _focusCapturePositionMetric, value); }
        }

        /// <summary>
        /// Gets or sets the channels available for the focus capture plots.
        /// </summary>
        public ObservableCollection<FCChannelListView> FocusCaptureChannelCollection
        {
            get { return _focusCaptureChannelCollection; }
            set { this.SetField(ref _focusCaptureChannelCollection, value); }
        }

        /// <summary>
        /// Gets or sets the channel of the first focus capture plot.
        /// </summary>
        public FCChannelListView SelectedFocusCaptureChannel1
        {
            get { return _selectedFocusCaptureChannel1; }
            set
            {
                // Every channel change redraws all of the focus capture plots.
                this.SetField(ref _selectedFocusCaptureChannel1, value);
                UpdateFocusCapturePlots();
            }
        }

        /// <summary>
        /// Gets or sets the channel of the second focus capture plot.
        /// </summary>
        public FCChannelListView SelectedFocusCaptureChannel2
        {
            get { return _selectedFocusCaptureChannel2; }
            set
            {
                this.SetField(ref _selectedFocusCaptureChannel2, value);
                UpdateFocusCapturePlots();
            }
        }

        /// <summary>
        /// Gets or sets the channel of the third focus capture plot.
        /// </summary>
        public FCChannelListView SelectedFocusCaptureChannel3
        {
            get { return _selectedFocusCaptureChannel3; }
            set
            {
                this.SetField(ref _selectedFocusCaptureChannel3, value);
                UpdateFocusCapturePlots();
            }
        }

        /// <summary>
        /// Gets or sets the channel of the fourth focus capture plot.
        /// </summary>
        public FCChannelListView SelectedFocusCaptureChannel4
        {
            get { return _selectedFocusCaptureChannel4; }
            set
            {
                this.SetField(ref _selectedFocusCaptureChannel4, value);
                UpdateFocusCapturePlots();
            }
        }

        /// <summary>
        /// Gets or sets whether the focus capture plots fit automatically.
        /// </summary>
        public bool FocusCaptureAutoFit
        {
            get { return _focusCaptureAutoFit; }
            set { this.SetField(ref _focusCaptureAutoFit, value); }
        }
        #endregion
    }
}
