using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lorvovia;
using Lorvovia.Metric;
using NationalInstruments.Analysis.Conversion;
using NationalInstruments.Analysis.SpectralMeasurements;
using System.Threading;
using Lorvovia.IRLaserCtrl;
using Lorvovia.IIC;
using System.Windows.Forms;
using Lorvovia.Utilities;
using Lorvovia.Ir6455Usb;
using Lorvovia.Config;
using AnalysisStudio.AFM;
using AnalysisStudio.Hyperspectral;
using Lorvovia.AFMAutomation.Nanoscope;
using NationalInstruments.Analysis.SignalGeneration;
using Microsoft.Win32;

namespace AnalysisStudio.NanoIR
{
	public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
	{
		/// <summary>
		/// Updates the display unit of configured "pulse width" to ns or duty cycle.
		/// </summary>
		/// <param name="pulseWidthPrimacy">True to update the display unit of the pulse width to ns, false to duty cycle.</param>
		/// <param name="callback">Leave null to call synchronously.</param>
		/// <returns>Returns a snapshot of pulse parameters after the update.</returns>
		public PulseParams SetPulseWidthPrimacy(bool pulseWidthPrimacy, Action<PulseParams, Exception> callback = null)
		{
			// Pulse width primacy is the inverse of duty cycle primacy.
			return SetDutyCyclePrimacy(!pulseWidthPrimacy, callback);
		}

		/// <summary>
		/// Finds the correct duty cycle and pulse width fields for pulse parameters, without changing the underlying configuration or affecting the laser.
		/// This can be used to ensure duty cycle and pulse width fields are never wildly invalid (which can lead to periodic cantilever motion artifacts).
		/// </summary>
		/// <param name="pulseParams">Pulse parameter context to validate, or previously validated parameters to validate again with a change to display unit or duty cycle primacy.</param>
		public PulseParams PreviewPulseParameters(PulseParams pulseParams)
		{
			// Works on a clone, so the caller's parameters and the laser configuration are never
			// changed here.
			pulseParams = pulseParams.Clone() as PulseParams;
			double? granularityPulseWidth = null;
			// These defaults apply only when no laser is connected. In that case width is bounded
			// only by the wide range below and is not checked against the rate.
			double rateMin = 1.0;
			double rateMax = 5000.0;
			double dutyMin = 0.0;
			double dutyMax = 100.0;
			double widthMin = 0.0;
			double widthMax = 1000000000000.0;
			if(IRLaser != null && IRLaser.IsConnected)
			{
				IRLaser.GetParameterLimits(Parameter.PulseRate, out rateMin, out rateMax);
				IRLaser.GetParameterLimits(Parameter.DutyCycle, out dutyMin, out dutyMax);
				IRLaser.GetParameterLimits(Parameter.PulseWidth, out widthMin, out widthMax, out granularityPulseWidth);
				switch(GetPulseWidthSource())
				{
					// An IR6455-generated pulse always uses a 20 ns step, replacing any
					// granularity the laser reported. In the Laser case the reported value is
					// kept, and if it is null the rounding below falls back to 20 ns.
					case PulseWidthSource.IR6455: granularityPulseWidth = 20.0; break;
					case PulseWidthSource.Laser: break;
				}
				// These calls take the limits by ref, so the configured limits can adjust the
				// hardware limits read above.
				IRLaser.LaserCtrl.CheckConfigPulseRateLimits(ref rateMin, ref rateMax);
				IRLaser.LaserCtrl.CheckConfigDutyCycleLimits(ref dutyMin, ref dutyMax);
				IRLaser.LaserCtrl.CheckConfigPulseWidthLimits(ref widthMin, ref widthMax);
			}
			Func<double, double> toGranularPulseWidth = (value) =>
			{
				double cutoffNsec = granularityPulseWidth ?? 20.0;
				// Snaps to the nearest multiple of the granularity, with halves rounded up in
				// magnitude. For example, at 20 ns, 47 becomes 40 and 50 becomes 60.
				return Math.Round(value / cutoffNsec, MidpointRounding.AwayFromZero) * cutoffNsec;
			};
			// Start with current values and target values, then modify them as we step through.
			double currentRateKHz = Math.Round(pulseParams.PulseRate_kHz, 5);
			double targetDutyCycle = pulseParams.DutyCycle_Percent;
			double targetPulseWidth = toGranularPulseWidth(pulseParams.PulseWidth_ns);
			ILaserPulseLimits pulseLimiter = IRLaser?.LaserCtrl as ILaserPulseLimits;
			if(pulseParams.DutyCyclePrimacy)
			{ // Start with rate and duty cycle, then recalculate width. Shrink duty cycle values if needed, then always recalc width.
				// With duty cycle primacy, the incoming width is discarded and rebuilt from rate
				// and duty cycle.
				targetPulseWidth = toGranularPulseWidth(PulseParams.CalcPulseWidthNsec(currentRateKHz, targetDutyCycle));
				if(pulseLimiter != null)
				{ // Give the #2 IR Laser's limiter a chance to adjust rate and duty cycle too.
					var laserValidated = pulseLimiter.Validate(new Lorvovia.IRLaserCtrl.PulseParams(currentRateKHz, targetPulseWidth));
					targetPulseWidth = laserValidated.Width_ns;
					targetDutyCycle = laserValidated.DutyCycle_percent;
				}
				int iterationCount = 10; // Defensive coding against bizarre recursion or mathematics issues.
				while(targetDutyCycle < dutyMin || targetDutyCycle > dutyMax || targetPulseWidth < widthMin || targetPulseWidth > widthMax)
				{
					// The post-decrement lets the body run 11 times (count 10 down to 0) before
					// breaking, and after the break the values can still lie outside the limits.
					if(iterationCount-- < 0) { break; }
					if(targetDutyCycle < dutyMin) { targetDutyCycle = dutyMin; }
					if(targetDutyCycle > dutyMax) { targetDutyCycle = dutyMax; }
					targetPulseWidth = toGranularPulseWidth(PulseParams.CalcPulseWidthNsec(currentRateKHz, targetDutyCycle));
					if(targetPulseWidth < widthMin) { targetPulseWidth = widthMin; }
					if(targetPulseWidth > widthMax) { targetPulseWidth = widthMax; }
					// Duty cycle is re-derived from the clamped width and rounded to 2 decimals,
					// so rounding can push it just past a limit again; that is why this is a loop
					// rather than a single clamp.
					targetDutyCycle = Math.Round(PulseParams.CalcDutyCycle(currentRateKHz, targetPulseWidth), 2);
				}
			}
			else
			{ // Start with rate and width, then calculate duty cycle. Shrink width values if needed, then recalc duty cycle.
				// With width primacy, the incoming duty cycle is discarded and rebuilt from rate
				// and the already snapped width.
				targetDutyCycle = Math.Round(PulseParams.CalcDutyCycle(currentRateKHz, targetPulseWidth), 2);
				if(pulseLimiter != null)
				{ // Give the #2 IR Laser's limiter a chance to adjust rate and pulse width too.
					var laserValidated = pulseLimiter.Validate(new Lorvovia.IRLaserCtrl.PulseParams(currentRateKHz, targetPulseWidth));
					targetPulseWidth = laserValidated.Width_ns;
					targetDutyCycle = laserValidated.DutyCycle_percent;
				}
				int iterationCount = 10; // Defensive coding against bizarre recursion or mathematics issues.
				// Inside the loop duty cycle is clamped first and width last, so when both limits
				// conflict the width limits win.
				while(targetDutyCycle < dutyMin || targetDutyCycle > dutyMax || targetPulseWidth < widthMin || targetPulseWidth > widthMax)
				{
					if(iterationCount-- < 0) { break; } // This can time out early if the increment is too tiny.
					if(targetDutyCycle < dutyMin) { targetDutyCycle = dutyMin; }
					if(targetDutyCycle > dutyMax) { targetDutyCycle = dutyMax; }
					targetPulseWidth = toGranularPulseWidth(PulseParams.CalcPulseWidthNsec(currentRateKHz, targetDutyCycle));
					if(targetPulseWidth < widthMin) { targetPulseWidth = widthMin; }
					if(targetPulseWidth > widthMax) { targetPulseWidth = widthMax; }
					targetDutyCycle = Math.Round(PulseParams.CalcDutyCycle(currentRateKHz, targetPulseWidth), 2);
				}
			}
			// Rate is written back unchanged apart from rounding. Only width and duty cycle are
			// taken from the limiter's result.
			pulseParams.PulseRate_kHz = currentRateKHz;
			pulseParams.DutyCycle_Percent = targetDutyCycle;
			pulseParams.PulseWidth_ns = targetPulseWidth;
			return pulseParams;
		}

		/// <summary>
		/// Only Trig2 with pulse width enabled yields IR6455. Every other source, including
		/// unrecognized values, yields Laser.
		/// </summary>
		public PulseWidthSource GetPulseWidthSource()
		{
			switch(IR6455Config.LaserPulseSource)
			{
				case ConfigFileIR6455.LaserPulse.External: return PulseWidthSource.Laser;
				case ConfigFileIR6455.LaserPulse.Trig2:
					if(IR6455Config.Trig2LaserPulseWidthEnabled)
					{
						return PulseWidthSource.IR6455;
					}
					else
					{
						return PulseWidthSource.Laser;
					}
				case ConfigFileIR6455.LaserPulse.Dac5: return PulseWidthSource.Laser;
			}
			return PulseWidthSource.Laser;
		}

		/// <summary>
		/// Called when the hardware value is changed anywhere in the program (such as the toolbar).
		/// </summary>
		/// <param name="pulseRate_kHz">Current IR Laser pulse rate, as kHz with user-visible precision.</param>
		public void SetLaserPulseRate(double pulseRate_kHz)
		{
			// SetPulseRate may adjust the requested rate, so listeners receive the applied value,
			// not the argument.
			PulseParams pp = SetPulseRate(pulseRate_kHz);
			IRLaserPulseRateChanged?.Invoke(pp.PulseRate_kHz);
		}

		/// <summary>
		/// Returns IR Laser PulseRate sweep channel definition that is compatible with whatever the current laser trigger settings are.
		/// </summary>
		/// <returns>A new instance of a ChannelDefinition that can be used for a pulse rate sweep</returns>
		public ChannelDefinition GetPulseRateSweepChannel()
		{
			// IRSweepChannels must contain a "HiResTriggerFreq" channel; if it does not, Find
			// returns null and Clone throws.
			ChannelDefinition cd = new List<ChannelDefinition>(DataChannels.IRSweepChannels).Find(v => "HiResTriggerFreq" == v.DataSignal).Clone();
			if(Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.Dac5)) { cd.DataSignal = "AnalogPulseRate"; } // Override for EMS-707.
			{
				Lorvovia.IRLaserCtrl.Range r = IRLaser.GetParameterRange(Parameter.PulseRate);
				// The laser range is unprefixed, so 250000 becomes 250 in kHz.
				cd.Min = DataValue.Convert(r.Min, Prefix.none, Prefix.kilo);
				cd.Max = DataValue.Convert(r.Max, Prefix.none, Prefix.kilo);
			}
			return cd;
		}

		/// <summary>
		/// Gets the current pulse tuner settings.
		/// </summary>
		/// <returns></returns>
		public ConfigFileNanoIR.PulseTuneSettings GetPulseTuneSettings()
		{
			// Lookup order is the entry for the current AFM mode, then the default entry, then the
			// registry. Configured entries are returned as clones, so callers cannot alter the
			// stored configuration.
			ConfigFileNanoIR.PulseTuneSettings pts = null;
			AFMMode mode = rtDirector.AFM.AFMMode;
			if(ConfigFile<ConfigFileNanoIR>.Config.PulseTuneConfig != null && ConfigFile<ConfigFileNanoIR>.Config.PulseTuneConfig.ContainsKey(mode))
			{
				return ConfigFile<ConfigFileNanoIR>.Config.PulseTuneConfig[mode].Clone() as ConfigFileNanoIR.PulseTuneSettings;
			}
			else if(ConfigFile<ConfigFileNanoIR>.Config.DefaultPulseTuneConfig != null)
			{
				return ConfigFile<ConfigFileNanoIR>.Config.DefaultPulseTuneConfig.Clone() as ConfigFileNanoIR.PulseTuneSettings;
			}
			else
			{
				pts = new ConfigFileNanoIR.PulseTuneSettings();

				string subkey = String.Format(@"{0}\PulseTune", Program.RegKeyString);
				// CreateSubKey opens the key, creating it if it is absent, so the RegGet defaults
				// apply on first run.
				using(RegistryKey key = Registry.CurrentUser.CreateSubKey(subkey))
				{
					pts.strRange = Program.RegGet(key, "Range", "50 kHz");
					pts.strPoints = Program.RegGet(key, "Points", "500 pt");
					pts.strDuration = Program.RegGet(key, "Duration", "2 s");
					// The harmonic is never read from the registry; it always comes from the
					// IR6455 lock-in multiplier.
					pts.strHarmonic = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2.ToString();
					pts.KeepLaserOn = Program.RegGetBool(key, "KeepIRLaserOn", true);
					pts.DoAcquirePhase = Program.RegGetBool(key, "AcquirePhase", false);
					pts.UnwrapPhase = Program.RegGetBool(key, "UnwrapPhase", false);
					pts.ChannelOverride = Program.RegGetBool(key, "ChannelOverride", false);

					// For multiple filenames, will have to write a custom conversion.
					pts.dataSignals = Program.RegGet(key, "Channels", String.Empty).Split(new[] { ' ' });
				}

				return pts;
			}
		}

		/// <summary>
		/// Returns the current validated pulse tuner settings.
		/// </summary>
		/// <returns></returns>
		public ConfigFileNanoIR.PulseTuneSettings GetValidatedPulseTuneSettings()
		{
			ConfigFileNanoIR.PulseTuneSettings pts = GetPulseTuneSettings();
			ValidatePulseTuneSettings(pts);
			return pts;
		}

		/// <summary>
		/// Sets the current pulse tuner settings.
		/// </summary>
		/// <param name="pts"></param>
		public void SetPulseTuneSettings(ConfigFileNanoIR.PulseTuneSettings pts)
		{
			AFMMode mode = rtDirector.AFM.AFMMode;
			if(ConfigFile<ConfigFileNanoIR>.Config.PulseTuneConfig == null)
			{
				ConfigFile<ConfigFileNanoIR>.Config.PulseTuneConfig = new Dictionary<AFMMode, ConfigFileNanoIR.PulseTuneSettings>();
			}
			// TapAFMIR always gets its own entry. Other modes update a per-mode entry only if one
			// already exists; otherwise they overwrite the shared default.
			if(AFMMode.TapAFMIR == mode || ConfigFile<ConfigFileNanoIR>.Config.PulseTuneConfig.ContainsKey(mode))
			{
				ConfigFile<ConfigFileNanoIR>.Config.PulseTuneConfig[mode] = pts.Clone() as ConfigFileNanoIR.PulseTuneSettings;
			}
			else
			{
				ConfigFile<ConfigFileNanoIR>.Config.DefaultPulseTuneConfig = pts.Clone() as ConfigFileNanoIR.PulseTuneSettings;
			}
			// Every call writes the configuration file.
			ConfigFile<ConfigFileNanoIR>.Serialize();
		}

		/// <summary>
		/// Prepares current pulse tuner settings, using defaults and system ring settings as appropriate.
		/// </summary>
		/// <param name="pts"></param>
		public static void ValidatePulseTuneSettings(ConfigFileNanoIR.PulseTuneSettings pts)
		{
			// Only null fields are filled in. Existing values, including empty strings, are kept
			// as they are.
			pts.strRange = pts.strRange ?? "50 kHz";
			pts.strPoints = pts.strPoints ?? "500 pt";
			pts.strDuration = pts.strDuration ?? "2 s";
			pts.strHarmonic = pts.strHarmonic ?? Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.LockinRefMultiplier2.ToString();
			pts.dataSignals = pts.dataSignals ?? new String[0];
			pts.AutoTune = pts.AutoTune ?? new ConfigFileNanoIR.PulseTuneSettings.AutoSettings()
			{
				strThreshold = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.ThresholdValue.ToString() + " V",
				strFreqMin = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.FrequencyMinString,
				strFreqMax = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.FrequencyMaxString
			};
			pts.AutoTune.PLL = pts.AutoTune.PLL ?? new ConfigFileNanoIR.PLLSettings()
			{
				Enabled = Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.PLL.Enabled,
				strSetpoint = Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.PLL.Setpoint.String,
				IGain = Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.PLL.IGain,
				PGain = Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.PLL.PGain,
				strPhaseOffset = Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.PLL.PhaseOffset.String
			};
			pts.AutoTune.Spectra = pts.AutoTune.Spectra ?? new ConfigFileNanoIR.AutoPulseTuneParameters()
			{
				Enabled = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.AutoRetuneEnabled,
				strRange = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.WindowWidth.String,
				strNumPoints = (Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.NumPoints).ToString() + " pt",
				strDuration = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.Duration.TotalSeconds.ToString() + " s"
			};
			pts.AutoTune.Imaging = pts.AutoTune.Imaging ?? new ConfigFileNanoIR.AutoPulseTuneParameters()
			{
				Enabled = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneImagingParameters.AutoRetuneEnabled,
				strRange = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneImagingParameters.WindowWidth.String,
				strNumPoints = (Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneImagingParameters.NumPoints).ToString() + " pt",
				strDuration = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneImagingParameters.Duration.TotalSeconds.ToString() + " s"
			};
			pts.AutoTune.strThreshold = pts.AutoTune.strThreshold ?? Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.ThresholdValue.ToString() + " V";
			pts.AutoTune.strFreqMin = pts.AutoTune.strFreqMin ?? Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.FrequencyMin.String;
			pts.AutoTune.strFreqMax = pts.AutoTune.strFreqMax ?? Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.FrequencyMax.String;
			// A blank strEnabled resets Enabled and both gains from the global PLL configuration,
			// even when a PLL block was already supplied.
			if(string.IsNullOrWhiteSpace(pts.AutoTune.PLL.strEnabled))
			{
				pts.AutoTune.PLL.Enabled = Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.PLL.Enabled;
				pts.AutoTune.PLL.IGain = Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.PLL.IGain;
				pts.AutoTune.PLL.PGain = Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.PLL.PGain;
			}
			pts.AutoTune.PLL.strSetpoint = pts.AutoTune.PLL.strSetpoint ?? Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.PLL.Setpoint.String;
			pts.AutoTune.PLL.strPhaseOffset = pts.AutoTune.PLL.strPhaseOffset ?? Lorvovia.Config.ConfigFile<ConfigFileNanoIR>.Config.PLL.PhaseOffset.String;
			// Enabled flags are stored as lowercase "true"/"false" strings.
			pts.AutoTune.Imaging.strEnabled = pts.AutoTune.Imaging.strEnabled ?? Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneImagingParameters.AutoRetuneEnabled.ToString().ToLower();
			pts.AutoTune.Imaging.strRange = pts.AutoTune.Imaging.strRange ?? Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneImagingParameters.WindowWidth.String;
			pts.AutoTune.Imaging.strNumPoints = pts.AutoTune.Imaging.strNumPoints ?? (Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneImagingParameters.NumPoints).ToString() + " pt";
			pts.AutoTune.Imaging.strDuration = pts.AutoTune.Imaging.strDuration ?? Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneImagingParameters.Duration.TotalSeconds.ToString() + " s";
			pts.AutoTune.Spectra.strEnabled = pts.AutoTune.Spectra.strEnabled ?? Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.AutoRetuneEnabled.ToString().ToLower();
			pts.AutoTune.Spectra.strRange = pts.AutoTune.Spectra.strRange ?? Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.WindowWidth.String;
			pts.AutoTune.Spectra.strNumPoints = pts.AutoTune.Spectra.strNumPoints ?? (Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.NumPoints).ToString() + " pt";
			pts.AutoTune.Spectra.strDuration = pts.AutoTune.Spectra.strDuration ?? Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.PulseRateTuneSpectrumParameters.Duration.TotalSeconds.ToString() + " s";
			// PLL and Spectra/Imaging are mutually exclusive.
			if(pts.AutoTune.PLL.Enabled)
			{
				pts.AutoTune.Spectra.Enabled = false;
				pts.AutoTune.Imaging.Enabled = false;
			}
		}

		/// <summary>
		/// Acquire laser power.
		/// The operation is safe for canceling using cxEvent.
		/// The operation terminates properly for all abnormal events, cxEvent can be set to shorten the time the caller waits for termination.
		/// </summary>
		/// <returns>An array of samples (returns null if canceled).</returns>
		/// <exception cref="Exception">Something bad happened!</exception>
		public double[] AcquireLaserPower(IRBeamConfiguration config, Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation target, WaitHandle cxEvent, TimeSpan acqDelay, Action<double[], Exception> callback = null)
		{
			try
			{
				if(callback == null)
				{
					// Focus is captured before anything else so the finally block can restore it.
					Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation targetRestore = IRLaser.LaserCtrl.Focus;
					// This stays null until read, so if a failure happens earlier the finally
					// block skips the pulse restore.
					PulseParams currPLS = null;

					ILaserControl laser = LaserController;
					if(laser == null) { throw new Exception("Laser controller not found."); }
					if(laser.Boxcar == null) { throw new Exception("Boxcar controller not found."); }
					if(!laser.ValidWavenumber(config.Wavenumber)) { throw new Exception("Wavenumber out of laser's range."); }

					try
					{
						HSCaptureChannel channel = HSCaptureChannel.LaserPower;
						var timeout = TimeSpan.FromSeconds(10);

						HaltACQThread();
						IRDeflGain = 1;
						Averager avgr = new Averager();
						// Averaging count is 2^(Oversample-8). For example, Oversample 10 gives 4
						// passes, and any value of 8 or less gives 1.
						avgr.Configure(1 << Math.Max(0, config.Oversample - 8));

						{
							// If possible, retrieve current parameters, replace with initial parameters, and restore retrieved current parameters when done.
							currPLS = IRSupportsPulseRate ? GetPulseParameters() : null;
							// The clone is modified and applied while currPLS keeps the original
							// values for the restore in the finally block.
							PulseParams initPLS = currPLS?.Clone() as PulseParams;

							if(initPLS != null)
							{
								// Null config fields keep the current laser value.
								initPLS.PulseRate_kHz = config.PulseRate ?? initPLS.PulseRate_kHz;
								initPLS.DutyCycle_Percent = config.DutyCycle ?? initPLS.DutyCycle_Percent;
								initPLS.PulseWidth_ns = config.PulseWidth ?? initPLS.PulseWidth_ns;
								SetPulseParameters(initPLS); // Invoke now, so we can retrieve the results.
							}

							BeamSteeringControl initSTR = new BeamSteeringControl()
							{
								Target = ConvertFocusLocation(target),
								Wavenumber = config.Wavenumber,
								Power = config.Power,
								Polarization = config.Polarization ?? 0,
								UseSoftOffsets = true,
								BlockBeam = false,
								Exclude = null
							};

							BoxcarControl boxcarCMD = new BoxcarControl()
							{
								Coaverages = HardwareInterfaceNanoIR6455.CoAvgLog2ToCoAvg(config.Oversample),
								SampleRateHz = (ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).sampleRate.Value,
								SampleSize = (ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).sampleSize,
								CaptureDelayUs = (ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).delay.ConvertValue(Prefix.micro),
								Trigger = ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseEnabled ? CoAvgTrigger.Trig2 : CoAvgTrigger.Polarization,
								ReArm = CoAvgReArm.Manual,
								SettleTime = acqDelay + TimeSpan.FromMilliseconds(ConfigFile<ConfigFileIR6455>.Config.SettleTime),
								FFTEnable = false
							};

							laser.Start(initSTR, null, cxEvent, null);

							laser.Boxcar.Configure(boxcarCMD, false, cxEvent);

							while(!avgr.IsReady)
							{
								{
									// Clear backlog residual data.
									int count = laser.Boxcar.DataReady(channel);
									// Any data left over before arming is treated as an error
									// rather than drained.
									if(count > 0) { throw new Exception("Boxcar FIFO is unexpectedly full."); }
								}

								laser.Boxcar.Arm();

								var waitTimeout = DateTime.Now + timeout;
								{
									// Wait for boxcar data to be ready.
									while(0 >= laser.Boxcar.DataReady(channel) && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50.0)))
									{
										// After 10 s without data the user is prompted. Retry
										// restarts the 10 s wait, while Cancel signals cxEvent so
										// the loop ends, or throws if cxEvent cannot be set.
										if(DateTime.Now > waitTimeout)
										{
											// Attempt to recover from case when & if trigger cable becomes unplugged.
											// This loop will repeat the cancel & retry, prompt the user to cancel, and wait for cxEvent if and/or while the user is unresponsive.
											string txt = "No laser power data is available.\nCheck your laser trigger connections.";
											string cap = "Laser Test Error";
											MessageBoxButtons btn = MessageBoxButtons.RetryCancel;
											MessageBoxIcon icn = MessageBoxIcon.Warning;
											switch(Lorvovia.Utilities.MessageBox.Forms.ShowMessage(txt, cap, btn, icn))
											{
												case DialogResult.Abort:
												case DialogResult.None:
												case DialogResult.No:
												case DialogResult.Cancel:
													if(cxEvent is EventWaitHandle)
													{
														((EventWaitHandle)cxEvent).Set(); // Is there any reason to care about assumed race?
													}
													else
													{
														throw new Exception("No laser power data. Trigger cable may not be connected.");
													}
													break;

												case DialogResult.OK:
												case DialogResult.Retry: // User pressed Retry (will continue the loop)
												case DialogResult.Yes:
													break;
											}
											waitTimeout = DateTime.Now + timeout; // Reset wait and retry.
										}
									}
								}
								// Returns null on cancellation, and the finally block still stops
								// the laser and restores its state.
								if(cxEvent.WaitOne(0)) { return null; }

								waitTimeout = DateTime.Now + timeout;
								{
									double[] buff = laser.Boxcar.GetData(channel);
									// A null or empty buffer aborts the whole acquisition.
									if(buff == null || buff.Count() <= 0)
									{
										throw new Exception("Invalid boxcar data received.");
									}
									avgr.Push(buff);
								}
							}
						}

						return avgr.Pull();
					}
					finally
					{
						// Each cleanup step has its own try, so a failure in one step still lets
						// the later steps run. Errors are shown, not rethrown.
						try
						{
							laser.Stop();
						}
						catch(Exception ex)
						{
							Program.ShowErrorMessage(new Exception("An error occurred while trying to clean up after background collection.", ex));
						}

						try
						{
							if(currPLS != null) { SetPulseParameters(currPLS); }
						}
						catch(Exception ex)
						{
							Program.ShowErrorMessage(new Exception("An error occurred while trying to restore IR-laser pulse parameters.", ex));
						}

						try
						{
							IRLaser.LaserCtrl.Focus = targetRestore;
						}
						catch(Exception ex)
						{
							Program.ShowErrorMessage(new Exception("An error occurred while trying to restore IR-laser target position.", ex));
						}
					}
				}
				else
				{
					// With a callback, the work runs on the thread pool by calling this method
					// again with no callback, and the caller gets null immediately.
					if(!ThreadPool.QueueUserWorkItem(_ =>
					{
						Exception exception = null;
						double[] samples = null;

						try
						{
							samples = AcquireLaserPower(config, target, cxEvent, acqDelay, null);
						}
						catch(Exception ex)
						{
							exception = ex;
						}
						finally
						{
							// The callback is always invoked once, with either samples or the
							// exception. Its own exceptions are caught because an unhandled
							// exception on a pool thread ends the process.
							try { callback(samples, exception); } catch(Exception outerEx) { Program.ShowErrorMessage(outerEx, "Inner Error"); };
						}
					}))
					{
						throw new Exception("Insufficient system resources.");
					}

					return null;
				}
			}
			catch(Exception ex)
			{
				// Every failure, including a failed queue attempt, is wrapped with this message.
				// On the async path the callback receives the inner call's wrapped exception.
				throw new Exception("Failed to acquire laser power data.", ex);
			}
		}
	}
}
