/*
 * Runs a broadband FTIR acquisition from a WPF control panel. It keeps the spectrum, laser,
 * co-averager, frequency-search and gain settings in its own controls and pushes them to the
 * realtime director's NanoIR, actuator and BroadbandFTIR managers. It also plots the co-averaged
 * deflection trace and its FFT as data arrives. LoadRTDirector must run before LoadRTEvents, which
 * then subscribes the handlers that keep buttons, limits and plots in step with laser, AFM and
 * actuator events. Laser start, stop, tune and acquisition all share one manual-reset event as
 * their cancel signal, while the IsUpdating flag keeps code-driven value writes from reaching the
 * hardware one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Ir6455Usb;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Utilities;
using Lorvovia.Metric.Wpf;
using AnalysisStudio.Actuators;
using AnalysisStudio.NanoIR;
using Parameter = Lorvovia.IRLaserCtrl.Parameter;
using DataTextBox = Lorvovia.Metric.Wpf.DataTextBox;
using FFTWindow = AnalysisStudio.NanoIR.FFTWindow;


namespace AnalysisStudio.BroadbandFTIR
{
	public partial class ControlPanelBroadbandFtirWpf : UserControl, IRealtimeComponent, IRegistryPersistence
	{
		#region Constructor and Member Variable Declarations

		/// <summary>
		/// Set by LoadRTDirector. Only LoadRTEvents and UpdateToolbarButtonsUI check it for null;
		/// every other member that uses it assumes LoadRTDirector has already run.
		/// </summary>
		private DirectorOfRealtimeManagement m_rtDirector = null;
		/// <summary>
		/// Shared cancel signal passed to the boxcar clear and to laser start, stop and tune.
		/// DoDisableControls and TuneIRLaser reset it, and CancelAcquisition sets it.
		/// StartIRLaser's completion handler tests it with a zero timeout, so a cancelled start
		/// never runs its follow-up action.
		/// </summary>
		private ManualResetEvent m_cxEvent = new ManualResetEvent(false);
		/// <summary>
		/// Stays true until the Loaded event fires. IsUpdating ORs it in, so value-changed events
		/// raised while XAML initializes the boxes are ignored.
		/// </summary>
		private bool m_isLoadingControl = true;
		/// <summary>
		/// Written only through the IsUpdating setter, around code-driven writes to the value
		/// boxes.
		/// </summary>
		private bool m_isUpdatingUI = false;
		/// <summary>
		/// Created here, then attached to the graphs with axes and cursors in InitGraphsAndMeters.
		/// NanoIR_RxCoAverageData then replots each new deflection trace and FFT into these two
		/// objects.
		/// </summary>
		private WaveformPlot m_plotDeflection = new WaveformPlot();
		private WaveformPlot m_plotFFT = new WaveformPlot();
		
		public ControlPanelBroadbandFtirWpf()
		{
			// Set before InitializeComponent so that XAML bindings created during initialization
			// resolve against this control.
			DataContext = this;
			InitializeComponent();
		}
		#endregion

		#region IRealtimeDirector and IRegistryPersistance Implementation

		/// <summary>
		/// Sets controls based on current realtime parameters
		/// </summary>
		public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
		{
			// LoadRTEvents depends on this assignment, since it returns at once when no director
			// is set.
			m_rtDirector = rtDirector;
			UpdateUI();
			InitGraphsAndMeters();
		}

		/// <summary>
		/// Connects this control form other control's events. Called by control panel load event
		/// </summary>
		public void LoadRTEvents()
		{
			// Without a director no subscriptions are made, and the panel then reacts to no laser,
			// AFM or actuator event.
			if (m_rtDirector == null) return;

			m_rtDirector.EnableControls += new EnableControlsHandler(RTDirector_EnableControls);
			m_rtDirector.DisableControls += new DisableControlsHandler(RTDirector_DisableControls);
			m_rtDirector.AcquisitionModeChanged += new Action<DirectorOfRealtimeManagement.AcqMode>(RTDirector_AcquisitionModeChanged);

			m_rtDirector.BroadbandFTIR.InitializeHardware += new InitializeHardwareHandler(BroadbandFTIR_InitializeHardware);

			m_rtDirector.AFM.ScanPreStartEvent += new AFM.ScanPreStartHandler(AFM_ScanPreStartEvent);
			m_rtDirector.AFM.ScanStartEvent += new AFM.ScanStartHandler(AFM_ScanStartEvent);
			m_rtDirector.AFM.ScanStopEvent += new AFM.ScanStopHandler(AFM_ScanStopEvent);
			m_rtDirector.AFM.Engaged += new AFM.EngagedHandler(AFM_Engaged);
			m_rtDirector.AFM.Withdrawn += new AFM.WithdrawnHandler(AFM_Withdrawn);

			m_rtDirector.NanoIR.IRLaserStartupStatusChanged += new EventHandler<IRLaserStartupEventArgs>(NanoIR_IRLaserStartupStatusChanged);
			m_rtDirector.NanoIR.IRLaserStarted += new IRLaserStartedHandler(NanoIR_IRLaserStarted);
			m_rtDirector.NanoIR.IRLaserStopped += new IRLaserStoppedHandler(NanoIR_IRLaserStopped);
			m_rtDirector.NanoIR.IRLaserErrorDetected += new EventHandler<IRLaserErrorEventArgs>(NanoIR_IRLaserErrorDetected);
			m_rtDirector.NanoIR.AlignmentLaserStarted += new Action(NanoIR_AlignmentLaserStarted);
			m_rtDirector.NanoIR.AlignmentLaserStopped += new Action(NanoIR_AlignmentLaserStopped);
			m_rtDirector.NanoIR.RxCoAverageData += new RxCoAverageDataHandler(NanoIR_RxCoAverageData);

			m_rtDirector.Actuators.FocusPositionChanged += new EventHandler<FocusPositionEventArgs>(Actuators_FocusPositionChanged);
		}

		/// <summary>
		/// Disconnects this control from other control's events. Called by mainform closing
		/// </summary>
		public void UnloadRTEvents()
		{
			// Each removal builds a new delegate, but .NET matches delegates by target and method,
			// so this removes the handler added in LoadRTEvents.
			m_rtDirector.EnableControls -= new EnableControlsHandler(RTDirector_EnableControls);
			m_rtDirector.DisableControls -= new DisableControlsHandler(RTDirector_DisableControls);
			m_rtDirector.AcquisitionModeChanged -= new Action<DirectorOfRealtimeManagement.AcqMode>(RTDirector_AcquisitionModeChanged);

			m_rtDirector.BroadbandFTIR.InitializeHardware -= new InitializeHardwareHandler(BroadbandFTIR_InitializeHardware);

			m_rtDirector.NanoIR.IRLaserStartupStatusChanged -= new EventHandler<IRLaserStartupEventArgs>(NanoIR_IRLaserStartupStatusChanged);
			m_rtDirector.NanoIR.IRLaserStarted -= new IRLaserStartedHandler(NanoIR_IRLaserStarted);
			m_rtDirector.NanoIR.IRLaserStopped -= new IRLaserStoppedHandler(NanoIR_IRLaserStopped);
			m_rtDirector.NanoIR.IRLaserErrorDetected -= new EventHandler<IRLaserErrorEventArgs>(NanoIR_IRLaserErrorDetected);
			m_rtDirector.NanoIR.AlignmentLaserStarted -= new Action(NanoIR_AlignmentLaserStarted);
			m_rtDirector.NanoIR.AlignmentLaserStopped -= new Action(NanoIR_AlignmentLaserStopped);
			m_rtDirector.NanoIR.RxCoAverageData -= new RxCoAverageDataHandler(NanoIR_RxCoAverageData);

			m_rtDirector.Actuators.FocusPositionChanged -= new EventHandler<FocusPositionEventArgs>(Actuators_FocusPositionChanged);
		}

		/// <summary>
		/// Saves panel state
		/// </summary>
		public void RegistrySaveState()
		{
			try
			{
				ConfigFileBroadbandFTIR config = ConfigFile<ConfigFileBroadbandFTIR>.Config;
				// A config with no parameters block gets a new one. That block then receives every
				// value below before the config file is serialized.
				if (config.ControlPanelParameters == null)
				{
					config.ControlPanelParameters = new ConfigBroadbandFTIRParams();
				}

				ConfigBroadbandFTIRParams confParams = config.ControlPanelParameters;
				confParams.SpectrumResolution_Pt_Per_Wn = SpectrumResolution_Wn_Per_Pt;
				confParams.SpectrumStart_Wn = SpectrumStart_Wn;
				confParams.SpectrumEnd_Wn = SpectrumEnd_Wn;
				confParams.NumberOfSpectra = NumberOfSpectra;
				confParams.NumberOfAverages = SpectrumNumberOfAverages;
				confParams.LaserWavenumber = Wavenumber;
				confParams.LaserPower = LaserPower_Decimal;
				confParams.LaserPulseRate = LaserPulseRate;
				confParams.LaserPolarization = LaserPolarization;
				confParams.BoxcarCoaveragesLog2 = BoxcarCoaveragesLog2;
				confParams.FrequencySearchCenter = FrequencySearchCenter;
				confParams.FrequencySearchWidth = FrequencySearchWidth;
				confParams.IsBandPassFilterEnabled = IsBandPassFilterEnabled;
				confParams.DeflectionGain = DeflectionGain;

				// Serializes the whole broadband FTIR config, including any OptimizeConfig stored
				// by BtnOptimizeIR_Click, not only these panel parameters.
				ConfigFile<ConfigFileBroadbandFTIR>.Serialize();
			}
			catch (Exception e)
			{
				Program.ShowErrorMessage(e, "Failed to Save Broadband AFM FTIR Parameter Values");
			}
		}

		/// <summary>
		/// Loads panel state
		/// </summary>
		public void RegistryRestoreState()
		{
			try
			{
				ConfigFileBroadbandFTIR config = ConfigFile<ConfigFileBroadbandFTIR>.Config;
				if (config.ControlPanelParameters == null)
				{
					config.ControlPanelParameters = new ConfigBroadbandFTIRParams();
				}

				ConfigBroadbandFTIRParams confParams = config.ControlPanelParameters;
				// Holding IsUpdating true stops the value-changed handlers from sending each
				// restored value to the laser, co-averager or frequency search one at a time.
				IsUpdating = true;
				// Reads the same config field that RegistrySaveState fills from this property, so
				// the two methods round-trip the value.
				SpectrumResolution_Wn_Per_Pt = confParams.SpectrumResolution_Pt_Per_Wn;
				SpectrumStart_Wn = confParams.SpectrumStart_Wn;
				SpectrumEnd_Wn = confParams.SpectrumEnd_Wn;
				NumberOfSpectra = confParams.NumberOfSpectra;
				SpectrumNumberOfAverages = confParams.NumberOfAverages;
				Wavenumber = confParams.LaserWavenumber;
				LaserPower_Decimal = confParams.LaserPower;
				LaserPulseRate = confParams.LaserPulseRate;
				LaserPolarization = confParams.LaserPolarization;
				BoxcarCoaveragesLog2 = confParams.BoxcarCoaveragesLog2;
				FrequencySearchCenter = confParams.FrequencySearchCenter;
				FrequencySearchWidth = confParams.FrequencySearchWidth;
				IsBandPassFilterEnabled = confParams.IsBandPassFilterEnabled;
				DeflectionGain = confParams.DeflectionGain;
				IsUpdating = false;
			}
			catch (Exception e)
			{
				Program.ShowErrorMessage(e, "Failed to Load Broadband AFM FTIR Parameter Values");
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Indicates if an update operation is currently in progress.
		/// </summary>
		private bool IsUpdating
		{
			get
			{
				// Still reports true during loading even after the setter writes false, because
				// the setter changes only m_isUpdatingUI.
				return m_isUpdatingUI || m_isLoadingControl;
			}
			set
			{
				m_isUpdatingUI = value;
			}
		}

		private bool IsAcquiring
		{
			// True when either the broadband FTIR manager or the NanoIR IR acquisition reports
			// activity. ConfigureCoAverager and the Acquire button both consult it.
			get { return m_rtDirector.BroadbandFTIR.IsAcquiring || m_rtDirector.NanoIR.IRAcquiring; }
		}

		private double SpectrumResolution_Wn_Per_Pt
		{
			get
			{
				// Reads the box in centi-prefixed units, the same prefix
				// SetLaserParamControlLimits converts the laser's wavenumber limits into.
				return m_dtbResolution.ValueCenti;
			}
			set
			{
				m_dtbResolution.ValueCenti = value;
			}
		}

		private double SpectrumStart_Wn
		{
			get
			{
				return m_dtbStart.ValueCenti;
			}
			set
			{
				m_dtbStart.ValueCenti = value;
			}
		}

		private double SpectrumEnd_Wn
		{
			get
			{
				return m_dtbEnd.ValueCenti;
			}
			set
			{
				m_dtbEnd.ValueCenti = value;
			}
		}

		private int NumberOfSpectra
		{
			get
			{
				// The cast drops any fraction, so 2.7 becomes 2. NumSpectra_TextChanged rounds the
				// box on each text change.
				return (int)m_dtbNumSpectra.Value;
			}
			set
			{
				m_dtbNumSpectra.Value = value;
			}
		}

		private int SpectrumNumberOfAverages
		{
			get
			{
				return (int)m_dtbAverages.Value;
			}
			set
			{
				m_dtbAverages.Value = value;
			}
		}

		private double Wavenumber
		{
			// Rounded to six decimal places before it reaches the laser, the beam steering
			// snapshot, the config file and the optimizer.
			get { return Math.Round(m_dtbLaserWavenumber.ValueCenti, 6); }
			set { m_dtbLaserWavenumber.ValueCenti = value; }
		}

		private int BoxcarCoaveragesLog2
		{
			// The combo's selected index is itself the log2 co-average value. StartIRLaser and
			// ConfigureCoAverager turn it into a count with CoAvgLog2ToCoAvg.
			get { return m_cbBoxcarCoaverages.SelectedIndex; }
			set { m_cbBoxcarCoaverages.SelectedIndex = value; }
		}

		private double LaserPower_Decimal
		{
			get { return m_dtbLaserPower.ValueHecto; }			// Convert [%] to [% * 1e-2]
			set 
			{ 
				// With the mesh attenuator enabled, the requested power is snapped with
				// GetMeshAttenuatorNearestPower. The combo item is then found by exact equality
				// with that result; if none matches, or the list is empty, the selection stays as
				// it was.
				if (IsLaserPowerDiscretized) 
				{
					double nearestPower = m_rtDirector.Actuators.GetMeshAttenuatorNearestPower(value);
					foreach (ManagerRealTimeActuators.DiscretePower p in m_cbLaserPowerDiscrete.Items)
					{
						if (p.Value == nearestPower)
						{
							m_cbLaserPowerDiscrete.SelectedItem = p;
							break; 
						}
					}
				}
				else 
				{
					m_dtbLaserPower.ValueHecto = value; 
				}
			}

		}

		/// <summary>
		/// Plain percent, unlike LaserPower_Decimal. AcquireSpectrum and the optimizer dialog
		/// receive this form.
		/// </summary>
		private double LaserPower_Percent
		{
			get { return m_dtbLaserPower.Value; } // [%]
		}

		private bool IsLaserPowerDiscretized
		{
			get { return m_rtDirector.Actuators.IRMeshAttenuatorEnabled; }
		}

		private double LaserPulseRate
		{
			get { return m_dtbLaserPulseRate.ValueKilo; }
			set { m_dtbLaserPulseRate.ValueKilo = value; }
		}

		private double LaserPolarization
		{
			// Reads the continuous box even in discrete mode.
			// LaserPolarizationDiscrete_SelectionChanged copies the chosen item into that box, so
			// it holds the value either way.
			get { return m_dtbLaserPolarization.Value; }  // [%]
			set 
			{
				if (IsLaserPolarizationDiscretized)
				{
					// Same snapping as LaserPower_Decimal: the nearest discrete value is matched
					// by exact equality against the combo items, and no match leaves the selection
					// unchanged.
					double nearestPol = m_rtDirector.Actuators.GetRotaryPolarizerNearestDiscreteValue(value);
					foreach (ManagerRealTimeActuators.DiscretePolarization p in m_cbLaserPolarizationDiscrete.Items)
					{
						if (p.Value == nearestPol)
						{
							m_cbLaserPolarizationDiscrete.SelectedItem = p;
							break;
						}
					}
				}
				else
				{
					m_dtbLaserPolarization.Value = value;
				}
			}
		}

		private bool IsLaserPolarizationDiscretized
		{
			get { return m_rtDirector.Actuators.IRRotaryPolarizerDiscretized; }
		}

		private double LaserDutyCyclePercent
		{
			// A fixed 50 percent duty cycle, sent by IRPulseParameters with DutyCyclePrimacy set.
			get { return 50d; }
		}

		private double DeflectionGain
		{
			get
			{
				double sliderVal = m_sliderDeflectionGain.Value;
				double sliderMin = m_sliderDeflectionGain.Minimum;
				double sliderMax = m_sliderDeflectionGain.Maximum;
				
				// Maps the slider's range linearly onto gains 1 to 20 and floors the result. For a
				// slider from 0 to 100 at 50, the gain is 1 + 50*19/100 = 10.5, floored to 10; at
				// 100 it is 20. A slider whose minimum equals its maximum returns that minimum.
				if (sliderMax - sliderMin != 0)
				{
					return Math.Max(1, Math.Floor(1 + (sliderVal - sliderMin) * 19 / (sliderMax - sliderMin)));
				}
					
				return sliderMin;
			}
			set
			{
				double sliderMin = m_sliderDeflectionGain.Minimum;
				double sliderMax = m_sliderDeflectionGain.Maximum;
				// Inverse of the getter, rounded up and then clamped to the slider range. For a
				// slider from 0 to 100, gain 10 gives ceiling(9*100/19) = ceiling(47.37) = 48. The
				// getter turns 48 back into floor(1 + 9.12) = 10.
				int sliderVal = Convert.ToInt32(Math.Ceiling(sliderMin + (value - 1) * (sliderMax - sliderMin) / 19));
				m_sliderDeflectionGain.Value = Math.Max(sliderMin, Math.Min(sliderMax, sliderVal));
			}
		}

		private double FrequencySearchCenter
		{
			// The getter converts the box's DataValue to kilo units and the setter writes
			// ValueKilo, so both sides work in kilo-prefixed units.
			get { return m_dtbFreqSearchCenter.DataValue.ConvertValue(Prefix.Kilo); }
			set { m_dtbFreqSearchCenter.ValueKilo = value; }
		}

		private double FrequencySearchWidth
		{
			get { return m_dtbFreqSearchWidth.DataValue.ConvertValue(Prefix.Kilo); }
			set { m_dtbFreqSearchWidth.ValueKilo = value; }
		}

		private bool IsBandPassFilterEnabled
		{
			// IsChecked is a nullable bool, so an indeterminate check box counts as disabled.
			get { return m_chkEnableBandPassFilter.IsChecked == true; }
			set { m_chkEnableBandPassFilter.IsChecked = value; }
		}

		private ManagerRealTimeNanoIR.PulseParams IRPulseParameters
		{
			get
			{
				// Built fresh on each read from the pulse-rate box and the fixed duty cycle.
				return new ManagerRealTimeNanoIR.PulseParams()
				{
					PulseRate_kHz = LaserPulseRate,
					DutyCyclePrimacy = true,
					DutyCycle_Percent = LaserDutyCyclePercent
				};
			}
		}

		private BeamSteeringControl BeamSteeringParams
		{
			get
			{
				// A new snapshot on each read. It aims the beam at the tip with the current
				// wavenumber, power and polarization and with soft offsets enabled.
				return new BeamSteeringControl()
				{
					Target = BeamTarget.Tip,
					Wavenumber = Wavenumber,
					Power = LaserPower_Decimal,
					Polarization = LaserPolarization,
					UseSoftOffsets = true,
					BlockBeam = false,
					Exclude = null
				};
			}
		}

		private ILaserControl LaserControl
		{
			// The as-cast yields null when the NanoIR manager does not implement ILaserControl.
			// StartIRLaser, StopIRLaser and TuneIRLaser throw in that case.
			get { return m_rtDirector.NanoIR as ILaserControl; }
		}

		public bool IsAlignmentLaserGreen
		{
			get
			{
				// Green is assumed when the hardware config has no alignment laser section or no
				// color string. Otherwise the string is parsed as a WPF color and compared with
				// Colors.Green.
				return
					ConfigFile<ConfigFileHardware>.Config.AlignmentLaserConfig == null ||
					string.IsNullOrEmpty(ConfigFile<ConfigFileHardware>.Config.AlignmentLaserConfig.Color) ||
					(Color)ColorConverter.ConvertFromString(ConfigFile<ConfigFileHardware>.Config.AlignmentLaserConfig.Color) == Colors.Green;
			}
		}
		#endregion

		#region UI State
		/// <summary>
		/// Updates all controls to match internal state.
		/// </summary>
		private void UpdateUI()
		{
			UpdateToolbarButtonsUI();
			UpdateLaserFocusControlUI();
		}

		/// <summary>
		/// Updates the toolbar buttons to match the internal state.
		/// </summary>
		private void UpdateToolbarButtonsUI()
		{
			if (m_rtDirector == null) return;
			// While controls are disabled, the buttons keep the state set by the disable
			// broadcast. They are recomputed when RTDirector_EnableControls calls UpdateUI.
			if (m_rtDirector.AreControlsDisabled) return;

			bool isAFMEngaged = m_rtDirector.AFM.IsEngaged;
			bool isAFMScanning = m_rtDirector.AFM.IsScanning;
			// The laser counts as available only when it is ready and its startup sequence has
			// completed.
			bool isIRLaserAvailable = m_rtDirector.NanoIR.IsLaserReady && m_rtDirector.NanoIR.IsIRLaserStartupComplete;
			bool isIRLaserEmitting = (m_rtDirector.NanoIR as ILaserControl).IsEmitting;
			bool isIRPulseRateSupported = m_rtDirector.NanoIR.IRSupportsPulseRate;
			bool isProbeHolderAPresent = (m_rtDirector.Actuators.OAPX2 != null && m_rtDirector.Actuators.OAPY2 != null);
			bool isAcquiring = IsAcquiring;

			// Start and Stop occupy one spot. The button that matches the emitting state is shown
			// and the other is collapsed.
			m_btnStartLaser.IsEnabled = isIRLaserAvailable && !isAFMScanning;
			m_btnStartLaser.Visibility = isIRLaserEmitting ? Visibility.Collapsed : Visibility.Visible;
			
			m_btnStopLaser.IsEnabled = isIRLaserAvailable;
			m_btnStopLaser.Visibility = isIRLaserEmitting ? Visibility.Visible : Visibility.Collapsed;
			
			// Acquire needs an available laser, no acquisition under way and no AFM scan.
			m_btnAcquire.IsEnabled = isIRLaserAvailable && !isAcquiring && !isAFMScanning;

			// Shown only when both second OAP actuators exist, the same pair
			// BtnAlignLaserToProbe_Click requires.
			m_btnAlignLaserToProbe.Visibility = isProbeHolderAPresent ? Visibility.Visible : Visibility.Collapsed;
			m_btnAlignLaserToProbe.IsEnabled = !isAFMScanning && isAFMEngaged;

			m_btnOptimizeIR.IsEnabled = !isAFMScanning && isAFMEngaged;
			
			m_btnPulseTune.Visibility = isIRPulseRateSupported ? Visibility.Visible : Visibility.Collapsed;
			m_btnPulseTune.IsEnabled = isIRLaserAvailable;
		}

		private void UpdateLaserFocusControlUI()
		{
			// The focus grid is shown only when an actuator manager exists and reports an OAP
			// focus.
			bool isOAPAvailable = (m_rtDirector.Actuators != null) && m_rtDirector.Actuators.IRHasOAPFocus;
			m_gridLaserFocus.Visibility = isOAPAvailable ? Visibility.Visible : Visibility.Collapsed;
		}
		#endregion

		#region UI Data Initialization
		private void InitDiscreteLaserPowerList()
		{
			// The combo is cleared first, so each hardware initialization rebuilds the list from
			// scratch.
			m_cbLaserPowerDiscrete.Items.Clear();

			// The continuous power box appears when the laser has a power parameter or a wire-grid
			// polarizer is enabled. The discrete combo appears when the mesh attenuator is
			// enabled. Both can be visible together, and the label hides only when neither is.
			bool isPowerContinuous = m_rtDirector.NanoIR.IRLaser.SupportsParameter(Parameter.Power) || m_rtDirector.Actuators.IsWireGridPolarizerEnabled;
			bool isPowerDiscretized = IsLaserPowerDiscretized;
			m_dtbLaserPower.Visibility = isPowerContinuous ? Visibility.Visible : Visibility.Collapsed;
			m_cbLaserPowerDiscrete.Visibility = isPowerDiscretized ? Visibility.Visible : Visibility.Collapsed;
			m_lblLaserPower.Visibility = isPowerContinuous || isPowerDiscretized ? Visibility.Visible : Visibility.Collapsed;

			if (isPowerDiscretized)
			{
				List<double> discretePowerValues = m_rtDirector.Actuators.GetMeshAttenuatorDiscretePowers();
				if ((discretePowerValues != null) && m_rtDirector.Actuators.IRMeshAttenuatorEnabled)
				{
					foreach (double v in discretePowerValues)
					{
						m_cbLaserPowerDiscrete.Items.Add(new ManagerRealTimeActuators.DiscretePower(v));
					}
				}
			}

			// Restoring the saved power must come after the list is filled, because the
			// discretized LaserPower_Decimal setter can only select an item already in the combo.
			if (ConfigFile<ConfigFileBroadbandFTIR>.Config.ControlPanelParameters != null)
			{
				LaserPower_Decimal = ConfigFile<ConfigFileBroadbandFTIR>.Config.ControlPanelParameters.LaserPower;
			}
		}

		private void InitDiscreteLaserPolarizationList()
		{
			m_cbLaserPolarizationDiscrete.Items.Clear();

			// Without the rotary polarizer no polarization control is shown. With it, exactly one
			// of the continuous box or the discrete combo is visible.
			bool isPolarizationContinuous = m_rtDirector.Actuators.IRRotaryPolarizerEnabled && !IsLaserPolarizationDiscretized;
			bool isPolarizationDiscretized = m_rtDirector.Actuators.IRRotaryPolarizerEnabled && IsLaserPolarizationDiscretized;
			m_dtbLaserPolarization.Visibility = isPolarizationContinuous ? Visibility.Visible : Visibility.Collapsed;
			m_cbLaserPolarizationDiscrete.Visibility = isPolarizationDiscretized ? Visibility.Visible : Visibility.Collapsed;
			m_lblLaserPolarization.Visibility = isPolarizationContinuous || isPolarizationDiscretized ? Visibility.Visible : Visibility.Collapsed;

			if (isPolarizationDiscretized)
			{
				List<double> discretePolValues = m_rtDirector.Actuators.GetRotaryPolarizerDiscreteValues();
				if ((discretePolValues != null) && m_rtDirector.Actuators.IRRotaryPolarizerDiscretized)
				{
					foreach (double v in discretePolValues)
					{
						m_cbLaserPolarizationDiscrete.Items.Add(new ManagerRealTimeActuators.DiscretePolarization(v));
					}
				}
			}

			// Runs after the list is filled, for the same reason as the power restore above.
			if (ConfigFile<ConfigFileBroadbandFTIR>.Config.ControlPanelParameters != null)
			{
				LaserPolarization = ConfigFile<ConfigFileBroadbandFTIR>.Config.ControlPanelParameters.LaserPolarization;
			}
		}

		private void SetLaserParamControlLimits()
		{
			// Limits are applied only while the laser is connected; otherwise the boxes keep their
			// previous ranges.
			bool enabled = m_rtDirector.NanoIR.IRLaser.IsConnected;
			double lim_min, lim_max;

			if (enabled)
			{
				// The laser reports wide-band limits in base units. Converted to centi, they
				// become the shared range of the laser wavenumber, spectrum start and spectrum end
				// boxes.
				lim_min = DataValue.Convert(m_rtDirector.NanoIR.IRLaser.LaserCtrl.GetMinWavenumber(Bandwidth.Wide), Prefix.Base, Prefix.Centi);
				lim_max = DataValue.Convert(m_rtDirector.NanoIR.IRLaser.LaserCtrl.GetMaxWavenumber(Bandwidth.Wide), Prefix.Base, Prefix.Centi);

				m_dtbLaserWavenumber.RangeMin = lim_min;
				m_dtbLaserWavenumber.RangeMax = lim_max;

				m_dtbStart.RangeMin = lim_min;
				m_dtbStart.RangeMax = lim_max;

				m_dtbEnd.RangeMin = lim_min;
				m_dtbEnd.RangeMax = lim_max;
			}

			if (enabled && m_rtDirector.NanoIR.IRLaser.SupportsParameter(Parameter.PulseRate))
			{
				// Pulse-rate limits arrive in base units and are stored in kilo units, matching
				// LaserPulseRate's ValueKilo access.
				m_rtDirector.NanoIR.IRLaser.GetParameterLimits(Parameter.PulseRate, out lim_min, out lim_max);
				m_dtbLaserPulseRate.RangeMin = DataValue.Convert(lim_min, Prefix.Base, Prefix.Kilo);
				m_dtbLaserPulseRate.RangeMax = DataValue.Convert(lim_max, Prefix.Base, Prefix.Kilo);
			}
		}

		private void InitGraphsAndMeters()
		{
			m_graphDeflection.ButtonExportToCSV.Visible = false;
			m_graphDeflection.ButtonExportToImage.Visible = false;
			
			m_graphFFT.ButtonExportToCSV.Visible = false;
			m_graphFFT.ButtonExportToImage.Visible = false;

			// The cursor has no horizontal crosshair and labels X in milliseconds. It is bound to
			// the deflection plot both here and again after it is added to the graph.
			XYCursor cursorDeflection = new XYCursor();
			cursorDeflection.BeginInit();
			cursorDeflection.Color = System.Drawing.Color.MediumSeaGreen;
			cursorDeflection.HorizontalCrosshairMode = CursorCrosshairMode.None;
			cursorDeflection.LabelDisplay = XYCursorLabelDisplay.ShowXY;
			cursorDeflection.LabelVisible = true;
			cursorDeflection.LabelXFormat = new FormatString(FormatStringMode.Numeric, "0.000 ms");
			cursorDeflection.Plot = m_plotDeflection;
			cursorDeflection.XPosition = 0;
			cursorDeflection.EndInit();

			// DefaultIncrement starts at 1 per sample. PrepGraphs replaces it with a spacing
			// derived from the sample rate each time the laser starts.
			m_plotDeflection.HistoryCapacity = 32768;
			m_plotDeflection.ClearData();
			m_plotDeflection.LineColor = System.Drawing.Color.DodgerBlue;
			m_plotDeflection.Visible = true;
			m_plotDeflection.YAxis = m_graphDeflection.YAxes[0];
			m_plotDeflection.DefaultIncrement = 1.0d;
			m_plotDeflection.DefaultStart = 0;
			m_graphDeflection.Plots.Add(m_plotDeflection);
			m_graphDeflection.Cursors.Add(cursorDeflection);
			m_graphDeflection.Cursors[0].Plot = m_plotDeflection;
			m_graphDeflection.XAxes[0].Caption = "Time (ms)";
			m_graphDeflection.YAxes[0].Caption = "Deflection";
			m_graphDeflection.AutoScale = true;


			XYCursor cursorFFT = new XYCursor();
			cursorFFT.BeginInit();
			cursorFFT.Color = System.Drawing.Color.MediumSeaGreen;
			cursorFFT.HorizontalCrosshairMode = CursorCrosshairMode.None;
			cursorFFT.LabelDisplay = XYCursorLabelDisplay.ShowXY;
			cursorFFT.LabelVisible = true;
			// The FFT cursor labels X in kHz, matching the bin spacing PrepGraphs sets.
			cursorFFT.LabelXFormat = new FormatString(FormatStringMode.Numeric, "0.00 kHz");
			cursorFFT.Plot = m_plotFFT;
			cursorFFT.XPosition = 0;
			cursorFFT.EndInit();

			m_plotFFT.HistoryCapacity = 32768;
			m_plotFFT.ClearData();
			m_plotFFT.LineColor = System.Drawing.Color.Red;
			m_plotFFT.Visible = true;
			m_plotFFT.YAxis = m_graphFFT.YAxes[0];
			m_plotFFT.DefaultIncrement = 1.0d;
			m_plotFFT.DefaultStart = 0;
			m_graphFFT.Plots.Add(m_plotFFT);
			m_graphFFT.Cursors.Add(cursorFFT);
			m_graphFFT.Cursors[0].Plot = m_plotFFT;
			m_graphFFT.XAxes[0].Caption = "Frequency (kHz)";
			m_graphFFT.YAxes[0].Caption = "IR Amplitude";
			m_graphFFT.AutoScale = true;

			ResetMeters();
		}

		private void PrepGraphs()
		{
			// fs is the sample rate divided by 1000. The deflection X step becomes 1/fs
			// milliseconds and the FFT bin spacing fs/SampleSize kHz. For example, 1,000,000
			// samples per second with 1024 samples give 0.001 ms per point and about 0.977 kHz per
			// bin.
			double fs = m_rtDirector.NanoIR.IR6455Config.SampleRateValue() / 1e3;
			m_plotDeflection.DefaultIncrement = 1.0 / fs;
			m_plotFFT.DefaultIncrement = fs / m_rtDirector.NanoIR.IR6455Config.SampleSize;
		}

		private void ResetMeters()
		{
			m_meterDeflection.Reset();
			m_meterFFT.Reset();
		}
		#endregion

		#region User Actions
		private void AcquireSpectrum()
		{
			// Disabling first resets the cancel event and marks the operation cancellable, so
			// Cancel stays usable while the laser starts and the spectrum is taken.
			DoDisableControls(true);
			UpdateIRLaser();

			// get spectrum parameters
			double start = SpectrumStart_Wn;
			// Values are copied into locals here, on the calling thread. The lambda below uses
			// this snapshot rather than reading the controls later.
			double end = SpectrumEnd_Wn;
			double resolution = SpectrumResolution_Wn_Per_Pt;
			int numSpectra = NumberOfSpectra;
			int numAverages = SpectrumNumberOfAverages;
			double laserPower_Percent = LaserPower_Percent;
			double laserPulseRate_kHz = LaserPulseRate;

			// The progress total is spectra times averages; 3 spectra with 4 averages give 12
			// steps.
			TaskProgressUpdater progressUpdater = GenerateTaskProgressUpdater(numSpectra*numAverages);

			//ensure the laser is running so we can tune to the initial wavenumber
			Action startLaserAction = () =>
				{
					try
					{
						// If launching the acquisition throws, the error is shown and controls are
						// re-enabled here. StartIRLaser's completion handler skips its own
						// re-enable whenever it runs this action.
						m_rtDirector.BroadbandFTIR.AcquireSpectrumAsync(start, end, resolution, numSpectra, numAverages, laserPower_Percent, laserPulseRate_kHz, progressUpdater, AcquisitionCompleteCallback);
					}
					catch (Exception e)
					{
						Program.ShowErrorMessage(e, "Spectrum Acquisition Failed");
						m_rtDirector.DoEnableControls();
					}
				};

			// The action runs only if the laser starts without error and no cancel arrived
			// meanwhile. Otherwise StartIRLaser's handler refreshes the UI and re-enables controls
			// instead.
			StartIRLaser(startLaserAction);
		}

		/// <summary>
		/// Re-enables controls on the control's dispatcher thread, waiting for that to finish, then
		/// tunes the laser to the wavenumber in the laser box.
		/// </summary>
		private void AcquisitionCompleteCallback()
		{
			// re-enable controls, process real time panel IR output; sets AreControlsDisabled to false
			Dispatcher.Invoke(new Action(() => m_rtDirector.DoEnableControls()));

			// spec command tunes to ptStart, but we don't want to leave it there
			TuneIRLaser(Wavenumber);
		}

		private void CancelAcquisition()
		{
			// The event is set first so that any laser start, stop or tune waiting on it sees the
			// cancel; then the broadband acquisition itself is cancelled.
			m_cxEvent.Set();
			m_rtDirector.BroadbandFTIR.CancelAcq();
		}

		/// <summary>
		/// Starts the scanning laser. If an onComplete action is provided, and starting the laser
		/// does not throw an exception, then the action is executed; otherwise the controls are updated.
		/// This prevents starting the laser in specific mode and having it update the controls when
		/// an additional step needs to be made after the laser fully starts.
		/// </summary>
		/// <param name="onCompleteCallback">The action to execute once the laser starts</param>
		private void StartIRLaser(Action onCompleteCallback = null)
		{
			try
			{
				DoDisableControls(true);
				// Start is disabled explicitly as well, on top of the general disable.
				m_btnStartLaser.IsEnabled = false;

				ILaserControl laser = LaserControl;
				if (laser == null) throw new Exception("Unable to get laser control interface.");

				// The alignment laser is switched off before the IR laser is prepared.
				m_rtDirector.NanoIR.TurnOffAlignmentLaser();

				// The boxcar is cleared first. Laser parameters, deflection gain, co-averager and
				// frequency search are then pushed in that order, before the ACQ thread starts and
				// the laser is told to start.
				laser.Boxcar.Clear(m_cxEvent);
				UpdateIRLaser();
				UpdateGain();
				ConfigureCoAverager();
				UpdateFrequencySearch();
				m_rtDirector.NanoIR.IRCoAverageStartACQThread();  // always start here, since it's supposedly safe to start twice

				// Boxcar settings come from the IR6455 config file. The trigger is HiRes1 when the
				// laser pulse source is Trig2 and External otherwise; re-arm is automatic and the
				// FFT uses a half-Gaussian window.
				BoxcarControl bc = new BoxcarControl()
				{
					Coaverages = HardwareInterfaceNanoIR6455.CoAvgLog2ToCoAvg(BoxcarCoaveragesLog2),
					SampleRateHz = ConfigFile<ConfigFileIR6455>.Config.SampleRateValue(),
					SampleSize = ConfigFile<ConfigFileIR6455>.Config.SampleSize,
					CaptureDelayUs = ConfigFile<ConfigFileIR6455>.Config.Delay,
					Trigger = (ConfigFileIR6455.LaserPulse.Trig2 == ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource ? CoAvgTrigger.HiRes1 : CoAvgTrigger.External),
					ReArm = CoAvgReArm.Automatic,
					FFTEnable = ConfigFile<ConfigFileIR6455>.Config.EnableRingFFT,
					Window = FFTWindow.HalfGaussian
				};

				Action<double, Exception> onComplete = (wn, ex) =>
				{
					// WaitOne(0) tests the cancel event without blocking. A cancel, an error or a
					// missing callback all take the else path, which shows any error and
					// re-enables controls on the UI thread.
					if ((onCompleteCallback != null) && (ex == null) && !m_cxEvent.WaitOne(0))
					{
						// On this path controls stay disabled, so the callback must re-enable them
						// itself, as AcquireSpectrum's action and AcquisitionCompleteCallback do.
						onCompleteCallback();
					}
					else
					{
						Dispatcher.Invoke(new Action(() =>
						{
							if (ex != null)
							{
								Program.ShowErrorMessage(ex, "Failed to Start IR Laser");
							}

							UpdateUI();
							DoEnableControls();
						}));
					}					
				};

				laser.Start(BeamSteeringParams, bc, m_cxEvent, onComplete);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Failed to Start IR Laser");
				m_rtDirector.DoEnableControls();
			}
		}

		/// <summary>
		/// Stops the active realtime ACQ.
		/// </summary>
		private void StopIRLaser()
		{
			try
			{
				DoDisableControls(true);
				ILaserControl laser = LaserControl;

				if (laser == null) throw new Exception("Unable to get laser control interface.");

				// The completion handler always refreshes the buttons and re-enables controls on
				// the UI thread, after showing any stop error.
				Action<Exception> onComplete = (ex) =>
				{
					Dispatcher.Invoke(new Action(() =>
					{
						if (ex != null)
						{
							Program.ShowErrorMessage(ex, "Failed to Stop IR Laser");
						}

						UpdateUI();
						DoEnableControls();
					}));
				};

				laser.Stop(m_cxEvent, onComplete);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error Stopping Laser");
			}
		}

		private void TuneIRLaser(double wn)
		{
			try
			{
				// Resetting the event before tuning keeps an earlier cancel from aborting this
				// tune. This matters when AcquisitionCompleteCallback runs after a cancelled
				// acquisition.
				m_cxEvent.Reset();

				ILaserControl laser = LaserControl;
				if (laser == null) throw new Exception("Unable to get laser control interface.");

				// No completion callback is passed.
				laser.Tune(wn, m_cxEvent, null);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error Starting Laser");
			}
			finally
			{
				// The UI refresh runs whether or not tuning threw.
				Dispatcher.Invoke(new Action(() => { UpdateUI(); }));
			}
		}

		private void SyncLaserPulseParameters()
		{
			// The guard keeps LaserPulseRate_ValueChanged from calling UpdateIRLaser again while
			// the rate read back from NanoIR is written into the box.
			IsUpdating = true;
			LaserPulseRate = m_rtDirector.NanoIR.PulseRate;
			IsUpdating = false;
		}

		private void UpdateIRLaser()
		{
			try
			{
				// Sends wavenumber, power, polarization and pulse settings in one call. It then
				// reads the pulse rate held by the NanoIR manager back into the box.
				m_rtDirector.BroadbandFTIR.UpdateLaserParameters(Wavenumber, LaserPower_Decimal, LaserPolarization, IRPulseParameters);
				SyncLaserPulseParameters();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(new Exception("Failed to update laser parameters", ex), "Laser Update Failed");
			}
		}

		private void UpdateGain()
		{
			try
			{
				// The slider position is mapped to a gain of 1 to 20 by DeflectionGain before it
				// is sent.
				m_rtDirector.NanoIR.IRDeflGain = DeflectionGain;
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Failed to Update Laser Gain");
			}
		}

		private void ConfigureCoAverager()
		{
			// Reconfiguration is skipped entirely while an acquisition runs. A boxcar change made
			// then leaves the combo at its new index without reaching the hardware.
			if (!IsAcquiring)
			{
				// The co-averager is disarmed and flushed before it is reconfigured, and re-armed
				// only if the laser is emitting.
				m_rtDirector.NanoIR.IR6455.DisarmCoAverager();
				m_rtDirector.NanoIR.IR6455.FlushCoAverager();
				
				// Same trigger rule as StartIRLaser, but read from the NanoIR manager's IR6455
				// config.
				CoAvgTrigger trigger = (ConfigFileIR6455.LaserPulse.Trig2 == m_rtDirector.NanoIR.IR6455Config.LaserPulseSource ? CoAvgTrigger.HiRes1 : CoAvgTrigger.External);
				m_rtDirector.NanoIR.IRConfigureHSCoAvg(
					ConfigFile<ConfigFileIR6455>.Config.HSSampleRate,
					BoxcarCoaveragesLog2,
					CoAvgReArm.Automatic,
					trigger,
					m_rtDirector.NanoIR.IR6455Config.Delay);
				m_rtDirector.NanoIR.IRImagingCoAverages = HardwareInterfaceNanoIR6455.CoAvgLog2ToCoAvg(BoxcarCoaveragesLog2);

				if ((m_rtDirector.NanoIR as ILaserControl).IsEmitting)
				{
					m_rtDirector.NanoIR.IR6455.ArmCoAverager();
				}
			}
		}

		private void UpdateFrequencySearch()
		{
			// Hardware frequency detection gets center and width in kilo units, together with the
			// band-pass flag and the force value from the NanoIR config.
			m_rtDirector.NanoIR.IRConfigureFreqDetect(
				FrequencySearchCenter, 
				FrequencySearchWidth, 
				IsBandPassFilterEnabled, 
				ConfigFile<ConfigFileNanoIR>.Config.BandpassFilter.Force);

			// In the three ring-frequency channels, the Gaussian peak-find and cut-segment
			// plug-ins get the boxes' plain Value instead, in the units the boxes display.
			foreach (PlugInDataChain dchain in m_rtDirector.NanoIR.IRDefaultChannels)
            {
                if (dchain.ID == "ringfreq" || dchain.ID == "ringfreqamplitude" || dchain.ID == "ringfreqrms")
                {
                    foreach (PlugIn plugin in dchain.PlugIns)
                    {
                        if (plugin is PlugInGaussianPeakFind)
                        {
                            ((PlugInGaussianPeakFind)plugin).SearchLocation = m_dtbFreqSearchCenter.Value;
                            ((PlugInGaussianPeakFind)plugin).SearchWidth = m_dtbFreqSearchWidth.Value;
                        }
                        else if (plugin is PlugInGaussianPeakFindAmplitude)
                        {
                            ((PlugInGaussianPeakFindAmplitude)plugin).SearchLocation = m_dtbFreqSearchCenter.Value;
                            ((PlugInGaussianPeakFindAmplitude)plugin).SearchWidth = m_dtbFreqSearchWidth.Value;
                        }
                        else if (plugin is PlugInCutSegment)
                        {
                            ((PlugInCutSegment)plugin).Location = m_dtbFreqSearchCenter.Value;
                            ((PlugInCutSegment)plugin).Width = m_dtbFreqSearchWidth.Value;
                        }
                    }
                }
            }
		}
		#endregion

		#region INTERNAL METHODS

		private void RoundDTBValue(DataTextBox dtb)
		{
			// Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4.
			dtb.Value = Math.Round(dtb.Value, 0);
		}

		private void DoDisableControls(bool isCancellableOperation = false)
		{
			// Clears any cancel left over from an earlier operation before the new one begins.
			m_cxEvent.Reset();
			m_rtDirector.DoDisableControls(this, isCancellableOperation);
		}

		private void DoEnableControls()
		{
			m_rtDirector.DoEnableControls();
		}

		private void SetLaserMessage(string msg, Brush brush)
		{
			m_lblLaserStatus.Content = msg;
			m_lblLaserStatus.Foreground = brush;
		}

		private TaskProgressUpdater GenerateTaskProgressUpdater(int numScans)
		{
			// With one scan or none, a single message is used and the bar is indeterminate. With 5
			// scans the messages run from "Acquiring 1 of 5" to "Acquiring 5 of 5".
			string[] messages = new string[] { "Acquiring Spectrum" };

			if (numScans > 1)
			{
				messages = new string[numScans];
				for (int i = 0; i < numScans; i++)
				{
					messages[i] = string.Format("Acquiring {0} of {1}", i + 1, numScans);
				}
			}

			return new TaskProgressUpdater(new ProgressBarAndTextWPF(m_progress), numScans)
			{
				PreloadedMessages = messages,
				IsIndeterminate = (numScans <= 1),
			};
		}
		#endregion

		#region CONTROL AND EVENT HANDLERS
		private void UserControl_Loaded(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			// From here on IsUpdating follows only m_isUpdatingUI, so value-changed handlers start
			// sending values to the hardware.
			m_isLoadingControl = false;
		}
		#region RT Realted
		/// <summary>
		/// Enables controls on this when the enable controls event is broadcast
		/// </summary>
		private void RTDirector_EnableControls()
		{
			// Re-enables every child first; UpdateUI then disables the buttons whose conditions
			// are not met.
			this.SetEnabledWithChildren(true);
			UpdateUI();
		}

		/// <summary>
		/// Disables controls on this when the disable controls event is broadcast
		/// </summary>
		private void RTDirector_DisableControls(object sender, DisableControlsEventArgs e)
		{
			// All children are disabled. For a cancellable operation, only the Cancel button and
			// its parent chain are enabled again.
			this.SetEnabledWithChildren(false);

			if (e.IsCancellableOperation)
			{
				m_btnCancel.SetEnabledWithChildren(e.IsCancellableOperation);
				m_btnCancel.SetEnabledWithParents(e.IsCancellableOperation);
			}
		}

		private void RTDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode mode)
		{
			try
			{
				// Pushes the current laser settings each time the director switches into broadband
				// FTIR mode.
				if (DirectorOfRealtimeManagement.AcqMode.BroadbandFTIR.Equals(mode))
					UpdateIRLaser();
			}
			catch (Exception e)
			{
				Program.ShowErrorMessage(e, "Broadband AFM FTIR Mode Error");
			}
		}

		private void BroadbandFTIR_InitializeHardware()
		{
			try
			{
				// The discrete lists are built only here, once hardware initialization reports
				// which attenuator and polarizer are enabled.
				InitDiscreteLaserPowerList();
				InitDiscreteLaserPolarizationList();
				UpdateUI();
			}
			catch (Exception e)
			{
				Program.ShowErrorMessage(e, "Failed To Complete Broadband AFM FTIR Hardware Initialization");
			}
		}
		#endregion
		#region AFM Realted
		/// <summary>
		/// Connected to the AFM.ScanPreStart event. This could be a result of either real-time
		/// or AFM Mode initiated scan. If this was initiated from an ACQ, we have to stop the
		/// ring down and the laser for the AFM to go into realtime-AFM mode properly.
		/// </summary>
		private void AFM_ScanPreStartEvent()
		{
			// Only an AFM scan that starts while in broadband FTIR mode stops the IR laser.
			if (m_rtDirector.AcquisitionMode == DirectorOfRealtimeManagement.AcqMode.BroadbandFTIR)
			{
				StopIRLaser();
			}
		}

		/// <summary>
		/// Connected to the AFM.ScanStart event. Controls may not have been properly updated
		/// in the previous methods.
		/// </summary>
		private void AFM_ScanStartEvent()
		{
			Dispatcher.Invoke(new Action(() => { UpdateUI(); }));
		}

		/// <summary>
		/// Connected to the AFM.ScanStop event. This could be a result of either a real-time
		/// initiated or AFM mode initiated scan.
		 /// </summary>
		private void AFM_ScanStopEvent()
		{
			Dispatcher.Invoke(new Action(() => { UpdateUI(); }));
		}

		/// <summary>
		/// Called when the IAFM.OnEngaged event is broadcast.
		/// </summary>
		private void AFM_Engaged()
		{
			Dispatcher.Invoke(new Action(() => { UpdateUI(); }));
		}

		/// <summary>
		/// Called when the IAFM.OnWithdrawn event is broadcast.
		/// </summary>
		private void AFM_Withdrawn()
		{
			Dispatcher.Invoke(new Action(() => { UpdateUI(); }));

			// A withdrawal during an acquisition cancels it, after the buttons are refreshed.
			if (IsAcquiring)
			{
				CancelAcquisition();
			}
		}
		#endregion
		#region NanoIR Related
		private void NanoIR_IRLaserStartupStatusChanged(object sender, IRLaserStartupEventArgs e)
		{
			Dispatcher.Invoke(new Action(() =>
			{  
				UpdateUI();
				// Limits are reapplied on every startup status change, but they take effect only
				// once the laser is connected.
				SetLaserParamControlLimits();
				// The label is hidden once the laser reports Ready. Any status other than
				// WarmingUp or Failed falls to the last branch.
				m_lblLaserStatus.Visibility = (e.Status == IRLaserStartupEventArgs.StartupStatus.Ready ? Visibility.Collapsed : Visibility.Visible);

				if (e.Status == IRLaserStartupEventArgs.StartupStatus.WarmingUp)
				{	
					SetLaserMessage("IR Laser Warming Up", Brushes.DarkOrange);
				}
				else if (e.Status == IRLaserStartupEventArgs.StartupStatus.Failed)
				{						
					SetLaserMessage("IR Laser Error", Brushes.Red);
				}
				else
				{						
					SetLaserMessage("Laser Not Ready", Brushes.Orange);
				}

			}));
		}

		private void NanoIR_IRLaserStarted()
		{
			Dispatcher.Invoke(new Action(() =>
			{
				UpdateToolbarButtonsUI();
				// Plot increments are recomputed from the current sample configuration each time
				// the laser starts.
				PrepGraphs();
				ResetMeters();
			}));
		}

		private void NanoIR_IRLaserStopped()
		{
			Dispatcher.Invoke(new Action(() =>
			{
				UpdateToolbarButtonsUI();
				// Both plots and meters are cleared when the laser stops, so old traces do not
				// remain on screen.
				m_plotDeflection.ClearData();
				m_plotFFT.ClearData();
				ResetMeters();
			}));
		}

		private void NanoIR_IRLaserErrorDetected(object sender, IRLaserErrorEventArgs e)
		{
			// A laser error cancels any wait on the shared event and any running acquisition.
			CancelAcquisition();
		}

		private void NanoIR_AlignmentLaserStarted()
		{
			Dispatcher.Invoke(new Action(() => { UpdateToolbarButtonsUI(); }));
		}

		private void NanoIR_AlignmentLaserStopped()
		{
			Dispatcher.Invoke(new Action(() => { UpdateToolbarButtonsUI(); }));
		}

		private void NanoIR_RxCoAverageData(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
		{
			try
			{
				// Data is ignored unless an acquisition runs or the laser is emitting.
				if (IsAcquiring || (m_rtDirector.NanoIR as ILaserControl).IsEmitting)
				{
					// Channel A carries the deflection trace and channel B the FFT; data on any
					// other channel is dropped.
					if (channel == CoAverageChannel.A)
					{
						m_graphDeflection.BeginUpdate();
						try
						{
							if (data != null && data.Length > 0)
							{
								XYCursor cursor = m_graphDeflection.Cursors[0];
								// The cursor position is saved and restored around PlotY so new
								// data does not move it.
								double prevXpos = cursor.XPosition;
								m_plotDeflection.PlotY(data);
								cursor.XPosition = prevXpos;
								// The meter height is the trace's peak-to-peak span.
								m_meterDeflection.ColorHeight = Math.Abs(data.Max() - data.Min());
							}
							else
							{
								// Null or empty data clears the plot and sets the meter to zero.
								m_plotDeflection.ClearData();
								m_meterDeflection.ColorHeight = 0;
							}
						}
						finally
						{
							m_graphDeflection.EndUpdate();
						}
					}
					else if (channel == CoAverageChannel.B)
					{
						m_graphFFT.BeginUpdate();
						try
						{
							if (data != null && data.Length > 0)
							{
								XYCursor cursor = m_graphFFT.Cursors[0];
								double prevXpos = cursor.XPosition;

                                // Set graph range based on FFT Range Scalar config
                                double rangeScalar = ConfigFile<ConfigFileNanoIR>.Config.Display.FFTRangeScalar;
                                // The scalar is clamped to 0.01..1, and only that fraction of the
                                // first half of the FFT is shown, at least 2 points and at most
                                // all of them. With 1024 points, 0.25 shows ceiling(128) = 128
                                // points and 1 shows 512. Three points with 0.01 give
                                // ceiling(0.015) = 1, which is raised to 2.
                                rangeScalar = Math.Max(0.01, Math.Min(1, rangeScalar));
                                int fullLen = (int)Math.Ceiling(0.5 * data.Length * rangeScalar);
                                fullLen = Math.Max(2, Math.Min(data.Length, fullLen));

								m_plotFFT.PlotY(data, 0, fullLen, m_plotFFT.DefaultStart, m_plotFFT.DefaultIncrement);
								cursor.XPosition = prevXpos;
								m_meterFFT.ColorHeight = Math.Abs(data.Max() - data.Min());
							}
							else
							{
								m_plotFFT.ClearData();
								m_meterFFT.ColorHeight = 0;
							}
						}
						finally
						{
							m_graphFFT.EndUpdate();
						}
					}
				}
			}
			catch (Exception e)
			{
				Program.ShowErrorMessage(e, "IR meter errror");
			}
		}
		#endregion
		#region Actuators Related
		private void Actuators_FocusPositionChanged(object sender, FocusPositionEventArgs e)
		{
			// Focus updates are ignored while the AFM is engaging.
			if (m_rtDirector.AFM.IsEngaging) return;

			Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					// The position is shown as a whole number. A formatting error shows "err" and
					// is logged without a message box.
					m_lblIRFocus.Text = string.Format("{0:0} pt", e.Position);
				}
				catch (Exception ex)
				{
					m_lblIRFocus.Text = "err";
					Program.WriteToErrorLog(ex, "Actuators_FocusPositionChanged");
				}
			}));
		}
		#endregion
		private void BtnAcquire_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			AcquireSpectrum();
		}

		private void BtnCancel_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			CancelAcquisition();
		}

		private void BtnStartLaser_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			StartIRLaser();
		}

		private void BtnStopLaser_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			StopIRLaser();
		}

		private void BtnPulseTune_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				// If the AFM needs a hot swap, it is coerced into contact mode before the
				// pulse-tune dialog opens.
				if (m_rtDirector.AFM.IsHotSwapRequired)
				{
					m_rtDirector.AFM.CoerceAFMMode(AFM.AFMMode.Contact);
				}
				
				UpdateIRLaser();
				// The acquisition mode is recorded before the dialog and restored afterwards,
				// whatever the dialog result.
				DirectorOfRealtimeManagement.AcqMode previousRTMode = m_rtDirector.AcquisitionMode;

				using (AnalysisStudio.CantileverTune.UtilityPulseTune utilPT = new AnalysisStudio.CantileverTune.UtilityPulseTune(m_rtDirector))
				{
					if (System.Windows.Forms.DialogResult.OK == utilPT.ShowDialog())
					{
						// On OK the new rate and power are written under IsUpdating, so their
						// value-changed handlers do not push them one by one.
						// SyncLaserPulseParameters then reads the rate back from NanoIR.
						IsUpdating = true;
						LaserPulseRate = utilPT.PulseRateKHz;
						LaserPower_Decimal = utilPT.IRPower;
						IsUpdating = false;
					}

					m_rtDirector.AcquisitionMode = previousRTMode;
					SyncLaserPulseParameters();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(new Exception("An error occurred tuning the laser pulse triggers.", ex), "Error");
			}
		}

		private void BtnAlignLaserToProbe_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				// Requires the same pair of actuators that controls the align button's visibility.
				if ((m_rtDirector.Actuators.OAPX2 == null) || (m_rtDirector.Actuators.OAPY2 == null))
				{
					throw new Exception("System does not define required alignment actuators.");
				}

				AFM.ControlPanelAFM controlAFM = Program.TheMainForm.GetAFMControls();
				if (controlAFM == null) throw new Exception("Unable to obtain probe control object.");
				controlAFM.ShowLoadTipWizard(true);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		private void BtnOptimizeIR_Click(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				// The ACQ thread is halted while the optimizer runs and restarted at the end of
				// the try block.
				m_rtDirector.NanoIR.HaltACQThread();

				//create config using defaults
				NanoIR.OptimizeConfig optimizeConfig = ConfigFile<ConfigFileBroadbandFTIR>.Config.OptimizeConfig;
				// A missing stored config, or one without channels, is completed from the
				// broadband FTIR defaults.
				if (optimizeConfig == null)
				{
					optimizeConfig = new NanoIR.OptimizeConfig();
					optimizeConfig.SetBroadbandFTIRDefaults();
				}
				if (optimizeConfig.channels == null)
				{
					NanoIR.OptimizeConfig defaults = new NanoIR.OptimizeConfig();
					defaults.SetBroadbandFTIRDefaults();
					optimizeConfig.channels = defaults.channels;
				}

				//create optimize window
				NanoIR.UtilityIROptimizeWPF irOptimize = new NanoIR.UtilityIROptimizeWPF(m_rtDirector, Wavenumber, LaserPower_Percent, LaserPolarization, optimizeConfig);
				if (irOptimize.ShowDialog() == true)
				{
					// On OK, a returned config is stored and serialized, and the optimizer's power
					// is applied to the panel.
					optimizeConfig = irOptimize.Config;
					if (optimizeConfig != null)
					{
						ConfigFile<ConfigFileBroadbandFTIR>.Config.OptimizeConfig = optimizeConfig;
						ConfigFile<ConfigFileBroadbandFTIR>.Serialize();
					}
					LaserPower_Decimal = irOptimize.PowerValue;
				}

				// Whatever the dialog result, the wavenumber box takes the NanoIR manager's
				// current wavenumber, and the laser parameters are pushed again.
				Wavenumber = m_rtDirector.NanoIR.Wavenumber;
				UpdateIRLaser();
				Program.TheMainForm.SetIROptimizeOffsetString(m_rtDirector.Actuators.IRFocusOffsetString);

				m_rtDirector.NanoIR.IRCoAverageStartACQThread();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Optimize Error");
			}
		}

		private void NumSpectra_TextChanged(object sender, TextChangedEventArgs e)
		{
			RoundDTBValue(m_dtbNumSpectra);
		}

		private void Averages_TextChanged(object sender, TextChangedEventArgs e)
		{
			RoundDTBValue(m_dtbAverages);
		}

		private void DtbStart_ValueChanged(object sender, RoutedEventArgs e)
		{
			// Keeps start at or below end by raising end. A start of 1500 with an end of 1200
			// moves the end to 1500.
			if (m_dtbEnd.Value < m_dtbStart.Value) m_dtbEnd.Value = m_dtbStart.Value;
		}

		private void DtbEnd_ValueChanged(object sender, RoutedEventArgs e)
		{
			// The mirror rule lowers start, so an end of 1200 with a start of 1500 moves the start
			// to 1200.
			if (m_dtbStart.Value > m_dtbEnd.Value) m_dtbStart.Value = m_dtbEnd.Value;
		}
		
		private void LaserWavenumber_ValueChanged(object sender, RoutedEventArgs e)
		{
			if (IsUpdating) return;
			UpdateIRLaser();
		}

		private void BoxcarCoaverages_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsUpdating) return;
			// While an acquisition runs, ConfigureCoAverager applies nothing.
			ConfigureCoAverager();
		}

		private void LaserPulseRate_ValueChanged(object sender, RoutedEventArgs e)
		{
			if (IsUpdating) return;
			UpdateIRLaser();
		}

		private void LaserPowerDiscrete_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The chosen discrete power is copied into the continuous power box.
			// LaserPower_Decimal and LaserPower_Percent read that box even when it is collapsed.
			ManagerRealTimeActuators.DiscretePower dp = m_cbLaserPowerDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePower;
			if (dp != null) m_dtbLaserPower.ValueHecto = dp.Value;
		}

		private void DtbLaserPower_ValueChanged(object sender, RoutedEventArgs e)
		{
			if (IsUpdating) return;
			UpdateIRLaser();
		}

		private void LaserPolarizationDiscrete_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ManagerRealTimeActuators.DiscretePolarization dp = m_cbLaserPolarizationDiscrete.SelectedItem as ManagerRealTimeActuators.DiscretePolarization;
			// Copies the chosen polarization into the continuous box that the LaserPolarization
			// getter reads.
			if (dp != null) m_dtbLaserPolarization.Value = dp.Value;
		}

		private void DtbLaserPolarization_ValueChanged(object sender, RoutedEventArgs e)
		{
			if (IsUpdating) return;
			UpdateIRLaser();
		}

		private void FreqSearchCenter_ValueChanged(object sender, RoutedEventArgs e)
		{
			if (IsUpdating) return;
			UpdateFrequencySearch();
		}

		private void FreqSearchWidth_ValueChanged(object sender, RoutedEventArgs e)
		{
			if (IsUpdating) return;
			UpdateFrequencySearch();
		}

		private void EnableBandPassFilter_CheckedChanged(object sender, RoutedEventArgs e)
		{
			if (IsUpdating) return;
			UpdateFrequencySearch();
		}

		private void BandPassFilterForce_ValueChanged(object sender, RoutedEventArgs e)
		{
			if (IsUpdating) return;
			// Resends the whole frequency search; the force value itself comes from the NanoIR
			// config, not from this control.
			UpdateFrequencySearch();
		}

		private void SliderDeflectionGain_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (IsUpdating) return;
			UpdateGain();
		}

		private void SliderDeflectionGain_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (IsUpdating) return;
			// Both meters are cleared once the user releases the gain slider.
			ResetMeters();
		}

		private void ButtonIRFocusUp_MouseDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// Motion starts on mouse down and continues until the button loses mouse capture,
				// when the matching stop handler runs.
				m_rtDirector.Actuators.IROAPFocusMoveForward();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "IR-Focus Error");
			}
		}

		private void ButtonIRFocusUp_LostMouseCapture(object sender, MouseEventArgs e)
		{
			try
			{
				m_rtDirector.Actuators.IROAPFocusStop();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "IR-Focus Error");
			}
		}

		private void ButtonIRFocusDown_MouseDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// Backward motion also continues until capture is lost and IROAPFocusStop runs.
				m_rtDirector.Actuators.IROAPFocusMoveBackward();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "IR-Focus Error");
			}
		}

		private void ButtonIRFocusDown_LostMouseCapture(object sender, MouseEventArgs e)
		{
			try
			{
				m_rtDirector.Actuators.IROAPFocusStop();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "IR-Focus Error");
			}
		}

		private void ButtonMeterReset_Click(object sender, RoutedEventArgs e)
		{
			ResetMeters();
		}
		#endregion
	}
}
