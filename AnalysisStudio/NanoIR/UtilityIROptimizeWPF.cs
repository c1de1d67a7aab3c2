/*
 * Sets up a window for tuning IR optimization. The constructor decides which power, polarization
 * and probe controls to show, based on the actuators the director reports. It then moves each
 * discrete selection to the entry nearest the values passed in, sets up the ringdown and
 * focus-capture charts, and fills the channel and steering-set lists. The four channel selections
 * build ChannelCollection in MainChannelSelectUpdate. CreateMap then gives each of those channels
 * a result buffer of PointsPerLine squared and an interpolated height map centred on the selected
 * coordinates. Calculate reduces a sampled trace to one map value, PlotHeightMapToAXD copies a
 * plotted map into AXD form, and StepFocus moves the focus by one signed step.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Lorvovia;
using Lorvovia.AFMAutomation;
using Lorvovia.AXD;
using Lorvovia.Config;
using static Lorvovia.Config.ConfigFileMirage;
using Lorvovia.Controls;
using static Lorvovia.Controls.ControlTAGraphWPF;
using Lorvovia.Data;
using Lorvovia.HDF5;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Stage;
using AnalysisStudio.Actuators;
using Lorvovia.Exceptions;
using Lorvovia.Logger;
using NationalInstruments.Analysis.SignalGeneration;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Graphs;
using NationalInstruments.DAQmx;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.Utilities;
using Range = NationalInstruments.Controls.Range;
using Parameter = Lorvovia.IRLaserCtrl.Parameter;

namespace AnalysisStudio.NanoIR
{
	/// <summary>
	/// Interaction logic for UtilityIROptimizeWPF.xaml
	/// </summary>
	public partial class UtilityIROptimizeWPF : Window, INotifyPropertyChanged
	{
        #region public members
        public UtilityIROptimizeWPF(DirectorOfRealtimeManagement rtDirector, double wavenumber, double power, double polarization, OptimizeConfig config)
		{
			// The DataContext is set before InitializeComponent, so the bindings created while the
			// XAML loads already resolve against this window.
			this.DataContext = this;

			InitializeComponent();
		    RegistryRestoreLocationSize();

			m_config = config;
			m_rtDirector = rtDirector;
			// The discrete lists must be built before the visibility logic and the nearest-value
			// selections below, because both read these collections.
			BuildDiscretePowerList();
			BuildDiscretePolarizationList();
			BuildDiscreteProbePowerList();
			BuildDiscreteDetectorGainList();

			// Power controls appear if the laser supports PulseFrequency, or if a wire-grid
			// polarizer or mesh attenuator is enabled.
			bool supportsPower = (m_rtDirector != null && m_rtDirector.NanoIR.IRLaser != null && m_rtDirector.NanoIR.IRLaser.SupportsParameter(Parameter.PulseFrequency)) || m_rtDirector.Actuators.IsWireGridPolarizerEnabled || m_rtDirector.Actuators.IRMeshAttenuatorEnabled;
			bool discreteSource = m_rtDirector.Actuators.IRMeshAttenuatorEnabled;
			bool supportsPolarization = m_rtDirector.Actuators.IRRotaryPolarizerEnabled;
			bool discretePolarizer = m_rtDirector.Actuators.IRRotaryPolarizerDiscretized;
            bool discreteProbePower = DiscreteProbePowerCollection.Any();

            // There are two parallel label and input sets. The second set is used when discrete
            // probe powers exist. Within a set, a combo box is shown for a discrete mesh source
            // and a text box otherwise, so at most one input of each set is visible.
            PowerLabel.Visibility = supportsPower && !discreteProbePower ? Visibility.Visible : Visibility.Collapsed;
            PowerDataTextBox.Visibility = supportsPower && !discreteProbePower && !discreteSource ? Visibility.Visible : Visibility.Collapsed;
            PowerComboBox.Visibility = supportsPower && !discreteProbePower && discreteSource ? Visibility.Visible : Visibility.Collapsed;

            PowerLabel2.Visibility = supportsPower && discreteProbePower ? Visibility.Visible : Visibility.Collapsed;
            PowerDataTextBox2.Visibility = supportsPower && discreteProbePower && !discreteSource ? Visibility.Visible : Visibility.Collapsed;
            PowerComboBox2.Visibility = supportsPower && discreteProbePower && discreteSource ? Visibility.Visible : Visibility.Collapsed;

			PolarizationLabel.Visibility = supportsPolarization ? Visibility.Visible : Visibility.Collapsed;
			PolarizationTextBox.Visibility = (supportsPolarization && !discretePolarizer) ? Visibility.Visible : Visibility.Collapsed;
			PolarizationComboBox.Visibility = (supportsPolarization && discretePolarizer) ? Visibility.Visible : Visibility.Collapsed;

			// Power arrives as a percentage and is stored as a fraction. For example, 60 becomes
			// 0.6, and with discrete values of 0.25, 0.5 and 1.0 the nearest one, 0.5, is
			// selected. On a tie, the stable OrderBy keeps the earlier list entry.
			PowerValue = power / 100.0;
            if(DiscretePowerCollection.Count > 0)
                SelectedDiscretePower = DiscretePowerCollection.OrderBy(x => Math.Abs(x.Value - (power / 100.0))).First();
			PolarizationValue = polarization;
            if(DiscretePolarizationCollection.Count > 0)
                SelectedDiscretePolarization = DiscretePolarizationCollection.OrderBy(x => Math.Abs(x.Value - polarization)).First();

            // set to current probe power
            if (DiscreteProbePowerCollection.Any())
            {
                var probepower = m_rtDirector.Actuators.ProbeAttenuator;
                if (probepower != null)
                {
                    var curPwr = probepower.GetPower();
                    // Picks the discrete probe power closest to the attenuator's current reading.
                    SelectedProbePower = DiscreteProbePowerCollection.OrderBy(item => Math.Abs(item.power - curPwr)).First();
                }
            }

            // set to current detector gain
            if (DiscreteDetectorGainCollection.Any())
            {
                // Only the first detector's gain is used to choose the nearest discrete gain.
                var detectorGain = m_rtDirector.NanoIR.IRDetector[0];
                if (detectorGain != null)
                {
                    var curGain = detectorGain.Gain_dB;
                    SelectedDetectorGain = DiscreteDetectorGainCollection.OrderBy(item => Math.Abs(item.Gain_dB - curGain)).First();
                }
            }

			LaserStage.TextRotation = -90;
			LaserStage.UnitLabel = "(cm⁻¹)";
			LaserStage.UnitLabelMargin = new Thickness(0, 30, 0, 0);

			// The handler is called once right after subscribing, so the focus display shows the
			// current value before any change event arrives.
			LaserStage.PropertyChanged += this.LaserStage_PropertyChanged;
			Map2D.PropertyChanged += this.Map2D_PropertyChanged;
			this.Loaded += this.UtilityIROptimizeWPF_Loaded;
			this.Closing += this.UtilityIROptimizeWPF_Closing;
            this.SizeChanged += UtilityIROptimizeWPF_SizeChanged;
			if (m_rtDirector.Actuators != null)
			{
				m_rtDirector.Actuators.FocusPositionChanged += Actuators_FocusPositionUpdated;
				Actuators_FocusPositionUpdated(this, new FocusPositionEventArgs(m_rtDirector.Actuators.IROAPFocusGetDisplayValue()));
			}

			LoadPaletteOptions();
			// Index 0 is read directly, so the Palette folder must contain at least one image.
			Map2D.SetColorMap(PaletteCollection[0].FileName);
            double ringdown_time_ms = 0.35;
			Chart.IsMirrorRange = true;

			// With a ringdown time of 0.35, the x range becomes 0 to 350. The y range is mirrored
			// at ±1 V.
			ringPlotSpec = new PlotSpecifier { color = Colors.DodgerBlue, xAxisUnits = "ms", xAxisLabel = "msec", xRange = Range.Create(0.0, ringdown_time_ms * 1000.0), yAxisUnits = "V", yAxisLabel = "Deflection (V)", yRange = Range.Create(-1.0, 1.0) };
			Chart.InitializeGraph(new[] { ringPlotSpec });
			fcPlotSpecs = new[] { fcWidth, fcXWidth, fcYWidth, fcPeak };
			// On Mirage systems, focus is the AFM Z axis. It is shown in base meters with a
			// default step of 1e-5, and the Z reading is converted from micro to base units. The
			// focus-capture axis labels take that unit string.
			if (m_rtDirector.NanoIR.IsMirage)
			{
			    FocusCapturePositionMetric = Metric.Meter;
			    FocusCapturePositionPrefix = Prefix.None;
                IRFocusStepSizeTextBox = 1e-5;
                var ar = DataValue.Convert(m_rtDirector.AFM.Stage.AxisZ?.GetPosition() ?? 0.0, Prefix.Micro, Prefix.None);
                IRFocusTextBox = ar;
                var posMetric = new DataUnit(FocusCapturePositionMetric, FocusCapturePositionPrefix).ToString();
                foreach (var ps in fcPlotSpecs)
                    ps.xAxisLabel = ps.xAxisUnits = posMetric;
            }
            FocusCaptureChart.InitializeGraph(fcPlotSpecs);
			// A disabled placeholder is inserted at index 0, and MainChannelSelectUpdate compares
			// each selection against it. Pulsed lasers also get an FFT-magnitude "IR Amplitude"
			// channel.
			AvailableChannels = new ObservableCollection<ChannelListView>(ConfigFile<ConfigFileDataChannels>.Config.Channels.Select(ch => new ChannelListView(ch)));
			AvailableChannels.Insert(0, new ChannelListView(DataChannel.DisabledChannel));
			if (!IsLaserCW)
				AvailableChannels.Add(new ChannelListView { OptChannel = new OptimizeChannelDefinition("IR Amplitude", OptimizeChannel.FFT_Magnitude, Metric.None, Prefix.Micro) });

			optimizeControl = m_rtDirector.NanoIR;
			irLaserControl = m_rtDirector.NanoIR;

			foreach (var steeringSet in optimizeControl.AvailableSteeringSets)
				SteeringSetCollection.Add(steeringSet);
			m_wavenumber = wavenumber;
		}

		/// <summary>
		/// Returns the configuration object passed to the constructor.
		/// </summary>
		public OptimizeConfig Config
		{
			get { return m_config; }
		}

		#endregion
		#region private methods
		/// <summary>
		/// Builds a tip-targeted steering request using the current power and polarization. The
		/// selected steering set's X and Y actuators are listed in Exclude, so SelectedSteeringSet
		/// must be set before this call.
		/// </summary>
		private BeamSteeringControl GetBeamSteeringObject(double wn)
		{
			var bs = new BeamSteeringControl();
			bs.Target = BeamTarget.Tip;
			bs.Wavenumber = wn;
			bs.Power = PowerValue;
			bs.Polarization = PolarizationValue;
			bs.UseSoftOffsets = false;
			bs.BlockBeam = false;
			bs.Exclude = new IActuator[] { SelectedSteeringSet.X, SelectedSteeringSet.Y };
			return bs;
		}

		/// <summary>
		/// Scans a Palette folder beside the executing assembly. The extension check is
		/// case-insensitive because the path is lowered first.
		/// </summary>
		private void LoadPaletteOptions()
		{
            // load color maps
            var paletteDir = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Palette");
            PaletteCollection.Clear();
            if (Directory.Exists(paletteDir))
            {
                foreach (string filenames in Directory.GetFiles(paletteDir))
                {
                    string ext = filenames.ToLower();
                    if (ext.EndsWith(".png") || ext.EndsWith(".jpg") || ext.EndsWith(".bmp") || ext.EndsWith(".gif") || ext.EndsWith(".tif"))
                    {
                        string chunkName = Path.GetFileName(filenames);
                        if (chunkName.Length > 4)
                        {
                            // Removes the last four characters, so "Rainbow.png" becomes
                            // "Rainbow". The length check keeps a bare ".png" from yielding an
                            // empty name.
                            chunkName = chunkName.Substring(0, chunkName.Length - 4);
                            PaletteCollection.Add(new PaletteListView { Name = chunkName, FileName = filenames });
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Rebuilds ChannelCollection from the four selections in slot order, skipping null and the
		/// disabled placeholder. The same channel picked in two slots is added twice.
		/// </summary>
		private void MainChannelSelectUpdate()
		{
			ChannelListView prevSelected = SelectedChannel;

			if (ChannelCollection.Count() > 0)
				ChannelCollection.Clear();

			if (Channel1Selection != AvailableChannels[0] && Channel1Selection != null)
				ChannelCollection.Add(Channel1Selection);

			if (Channel2Selection != AvailableChannels[0] && Channel2Selection != null)
				ChannelCollection.Add(Channel2Selection);

			if (Channel3Selection != AvailableChannels[0] && Channel3Selection != null)
				ChannelCollection.Add(Channel3Selection);

			if (Channel4Selection != AvailableChannels[0] && Channel4Selection != null)
				ChannelCollection.Add(Channel4Selection);

			// Keeps the previous selection if it is still listed, otherwise falls back to the
			// first channel, or to null when none remain.
			var listViewitem = ChannelCollection.FirstOrDefault(x => x == prevSelected);

			if (listViewitem == null && ChannelCollection.Count() != 0)
				SelectedChannel = ChannelCollection[0];
			else
				SelectedChannel = listViewitem;

			// The chart is shown only when at least one computed optimize channel is selected.
			if (ChannelCollection.Where(x => x.IsOptimizeChannel).Count() > 0)
				IsChartVisible = true;
			else
				IsChartVisible = false;
		}

		/// <summary>
		/// Zeroes every result buffer in place and keeps its key and size, whereas CreateMap
		/// reallocates the buffers.
		/// </summary>
		private void ClearCachedData()
		{
			foreach (double[] values in Results.Values)
				Array.Clear(values, 0, values.Length);
		}

		private void CreateMap()
		{
			Results.Clear();
            
			// Plain channels are keyed by Channel and computed ones by OptChannel. Each buffer
			// holds PointsPerLine squared values.
			foreach (var item in ChannelCollection)
                if (!item.IsOptimizeChannel)
                    Results.Add(item.Channel, new double[PointsPerLine * PointsPerLine]);
				else
					Results.Add(item.OptChannel, new double[PointsPerLine * PointsPerLine]);

			// Display resolution is ten times PointsPerLine, clamped to 200–450: 10 points gives
			// 200, 30 gives 300, and 50 gives 450. The pitch is SelectedZoom/(PointsPerLine-1), so
			// a zoom of 10 with 11 points gives 1.0. The origin is the centre minus half the zoom,
			// so a centre of 5 gives 0.
			m_heightMap = m_plotFactory.CreateHeightMapInterpolated(PointsPerLine, PointsPerLine, Math.Min(Math.Max(200, PointsPerLine * 10), 450), Math.Min(Math.Max(200, PointsPerLine * 10), 450),
				(float)(SelectedZoom / (PointsPerLine - 1)), (float)(SelectedZoom / (PointsPerLine - 1)), (float)(-SelectedZoom / 2.0 + SelectedXCoordinateLabel), (float)(-SelectedZoom / 2.0 + SelectedYCoordinateLabel), 0.0f, 0.0f, 0.0f);

			var selectedchannel = SelectedChannel;
			if (selectedchannel != null)
			{
				m_heightMap.Units = selectedchannel.Metric;
				m_heightMap.UnitPrefix = selectedchannel.Prefix;
			}
		}

		/// <summary>
		/// Unlisted channel types yield 0.0. FFT magnitude is scaled by 0.001, and rise time turns
		/// the sample index into index*80/1e9, so index 40 gives 3.2e-6.
		/// </summary>
		private double Calculate(double[] data, OptimizeChannel type)
		{
			double map = 0.0;

			switch (type)
			{
				case OptimizeChannel.FFT_Magnitude:
					map = 0.001 * CalculateFFTMagnitude(data);
					break;
				case OptimizeChannel.Peak_To_Peak:
					map = CalculatePeakToPeakAmplitude(data);
					break;
				case OptimizeChannel.RMS_Amplitude:
					map = CalculateRMSAmplitude(data);
					break;
				case OptimizeChannel.Rise_Time:
					map = CalculateRiseTime(data) * 80 / 1e9;
					break;
			}
			return map;
		}

		/// <summary>
		/// Returns the index of the first occurrence of the maximum, because equal values are
		/// skipped. For {0,2,5,5,1} it returns 2. An empty or null array gives 0.
		/// </summary>
		private static double CalculateRiseTime(double[] data)
		{
			if (data == null || data.Length == 0)
			{
				return 0;
			}
			var index = 0;
			var maxValue = data[0];
			for (var i = 1; i < data.Length; i++)
			{
				if (data[i] <= maxValue) continue;
				maxValue = data[i];
				index = i;
			}

			return index;
		}

		private static double CalculateRMSAmplitude(double[] data)
		{
			if (data == null || data.Length == 0)
			{
				return 0;
			}

			// For {3,-4}, the mean square is 12.5 and the result is about 3.54.
			return Math.Sqrt(data.Average(x => x * x));
		}

		private static double CalculatePeakToPeakAmplitude(double[] data)
		{

			if (data == null || data.Length == 0)
			{
				return 0;
			}

			// For {-1,2,0}, the result is 3.
			return Math.Abs(data.Max() - data.Min());
		}

		private static double CalculateFFTMagnitude(double[] data)
		{
			if (data == null || data.Length == 0)
			{
				return 0;
			}
			// Wraps the trace as 1D plug-in data, runs the FFT plug-in, feeds its output to
			// amplitude peak finding and returns the largest peak found.
			var sourcePlatInData = new PlugInData1D(data);
			var fftPlugIn = new PlugInFFT { Input = new PlugInDataCollection { sourcePlatInData } };
			fftPlugIn.Do();

			var peakFindPlugIn = new PlugInPeakFindAmplitude() { Input = fftPlugIn.Output };
			peakFindPlugIn.Do();
			return peakFindPlugIn.Max;
		}

		/// <summary>
		/// Copies a plotted height map into an AXD height map, together with its tags, units,
		/// rotation, timestamp and drift corrections.
		/// </summary>
		private Lorvovia.AXD.HeightMap PlotHeightMapToAXD(PlotObjectHeightMap p3dHeightMap)
		{
			float tmpWidth = p3dHeightMap.Size.X;
			float tmpHeight = p3dHeightMap.Size.Y;

			var axdHeightMap = new Lorvovia.AXD.HeightMap();

			axdHeightMap.DataChannel = p3dHeightMap.DataType;
			axdHeightMap.Label = p3dHeightMap.Label;

			axdHeightMap.Size.X = tmpWidth;
			axdHeightMap.Size.Y = tmpHeight;

			// AXD stores the map centre, while the plot stores a corner. For example, a location
			// of -5 with a width of 10 gives a position of 0. Z is fixed at 0.
			axdHeightMap.Position.X = p3dHeightMap.Location.x + (tmpWidth / 2.0f);
			axdHeightMap.Position.Y = p3dHeightMap.Location.y + (tmpHeight / 2.0f);
			axdHeightMap.Position.Z = 0;

			axdHeightMap.Resolution.X = p3dHeightMap.Columns;
			axdHeightMap.Resolution.Y = p3dHeightMap.Rows;

			axdHeightMap.Rotation.Yaw = p3dHeightMap.Yaw;
			axdHeightMap.Rotation.Pitch = p3dHeightMap.Pitch;
			axdHeightMap.Rotation.Roll = p3dHeightMap.Roll;

			axdHeightMap.Units = DataUnit.GetMetricString(p3dHeightMap.Units);
			axdHeightMap.UnitPrefix = DataUnit.GetPrefixString(p3dHeightMap.UnitPrefix);

			axdHeightMap.TimeStamp = p3dHeightMap.TimeStamp;
			axdHeightMap.DriftCorrectionX = p3dHeightMap.DriftCorrectionX;
			axdHeightMap.DriftCorrectionY = p3dHeightMap.DriftCorrectionY;

			foreach (PlotTag plotTag in p3dHeightMap.Tags)
				axdHeightMap.Tags.Add(new Lorvovia.AXD.Tag(plotTag.Name, plotTag.Value));

			// Samples are copied row by row, with index row*Columns+column.
			float[] samples = new float[p3dHeightMap.Rows * p3dHeightMap.Columns];
			for (int i = 0; i < p3dHeightMap.Rows; i++)
				for (int x = 0; x < p3dHeightMap.Columns; x++)
				{
					int index = (i * p3dHeightMap.Columns) + x;
					samples[index] = p3dHeightMap.Data[index];
				}

			axdHeightMap.Samples = samples;

			return axdHeightMap;
		}

		private void StepFocus()
		{
			try
			{
				// The lock makes concurrent callers apply their steps one at a time.
				lock (this)
				{
					var stepSize = IRFocusStepSizeTextBox;
				    if (m_stepIsNegativeWay) stepSize = -stepSize;
				    if (m_rtDirector.NanoIR.IsMirage)
				    {
				        var z = m_rtDirector.AFM.Stage.AxisZ;
                        // The step is in base meters and is converted to micro for the Z axis, so
                        // 1e-5 moves 10. The wait lasts up to 20 seconds.
                        z?.MoveRelative(DataValue.Convert(stepSize, Prefix.None, Prefix.Micro));
                        z?.WaitStopped(TimeSpan.FromSeconds(20), null);
                    }
				    else
				    {
	                    // Adds the signed step to the displayed OAP focus and moves there for the
	                    // selected wavenumber, then waits up to 20 seconds.
	                    var foc = m_rtDirector.Actuators.IROAPFocusGetDisplayValue();
	                    foc += stepSize;
	                    m_rtDirector.Actuators.IROAPFocusMoveToDisplayPosition(foc, true, SelectedWaveNumber);
	                    m_rtDirector.Actuators.IRWaitForOAPFocus(TimeSpan.FromSeconds(20), null);
			        }
				}
			}
			catch (Exception ex)
			{
				// Errors are shown to the user and not rethrown, so the caller carries on after a
				// failed step.
				Program.ShowErrorMessage(ex);
			}
		}
        #endregion
    }
}
