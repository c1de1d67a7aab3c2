using System;
using System.Linq.Expressions;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Ir6455Usb;
using Lorvovia.Exceptions;
using AnalysisStudio.Hyperspectral;
using Lorvovia.Metric;
using Lorvovia.Stage;
using System.Xml.XPath;
using System.Collections.Concurrent;

namespace AnalysisStudio.NanoIR
{

	public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
	{
		//######################################################################

		// Trigger source used when high resolution coaverage triggering is enabled
		private const TriggerSource HRCoAvgDefaultTriggerSource = (TriggerSource)(-1);

		#region ...properties...

		// Is Mirage focus offset data available?
		public bool HasMirageFocusOffset
		{
			// All conditions must hold: the offset is enabled and nonzero, and a Z axis exists and
			// is not disabled.
			get
			{
			    // Get configuration
				return (Lorvovia.Config.ConfigFile<ConfigFileMirage>.Config.Settings.signalFocusOffset is ConfigFileMirage.OptionalValue settings &&
						settings.IsEnabled &&
						settings.Value != 0 &&
						rtDirector.AFM.Stage.AxisZ is Lorvovia.Stage.StageAxis axisZ &&
						!axisZ.IsDisabled);
			}
		}
		#endregion /* properties */

		/////**************************************************/
		/// <summary>
		/// Connects the power meter or creates the IR detector controls,
		/// depending on the system type.
		/// </summary>
		private void IRInitializePowerMeters()
		{
			bool bCoherentPowerMeter, bMeanStarPowerMeter;
			// Only systems not listed below use the power meter, and only Mirage builds the IR
			// detector controls.
			switch (Hardware.System)
			{
				default:
					bCoherentPowerMeter = IR6455Config.PowerMeter != null && IR6455Config.PowerMeter.Enabled;
					bMeanStarPowerMeter = false;
					break;
				case SystemConfig.NANOTA2:
				case SystemConfig.VESTA:
				case SystemConfig.AFMPLUS:
					bCoherentPowerMeter = false;
					bMeanStarPowerMeter = false;
					break;
				case SystemConfig.Mirage:
					bCoherentPowerMeter = false;
					bMeanStarPowerMeter = true;
					break;
			}
			if (bCoherentPowerMeter)
			{
				try
				{
					// Retries every 200 ms until the USB init delay expires. The IsConnected check
					// below then turns a failed connect into an exception.
					while (!IRPowerMeter.Connect())
					{
						// Bail loop if we're launching
						if (HardwareContainer.USBInitDelayExpired)
							break;
						// Wait before trying again
						IRPowerMeter.ClearLastError();
						Thread.Sleep(TimeSpan.FromSeconds(0.2));
					}

					if (!IRPowerMeter.IsConnected())
						IRPowerMeter.ThrowLastError();

					// Disable auto range if supported - test operating within current range
					if (IRPowerMeter.SupportsAutoRanging)
						IRPowerMeter.AutoRanging = false;

					// Set energy range
					IRPowerMeter.EnergyRange = IR6455Config.PowerMeter.EnergyRange;

					// Set baseline if provided - will offset all calculated values by baseline before applying scale factor
					if (IR6455Config.PowerMeter.HasBaseline && IRPowerMeter.SupportsBaseline)
						IRPowerMeter.Baseline = IR6455Config.PowerMeter.Baseline_ADC;
				}
				catch (Exception ex)
				{
					// Errors are shown and not rethrown, so initialization goes on without the
					// power meter. The new exception keeps ex's inner exception, not ex itself.
					Program.ShowErrorMessage(new Lorvovia.Exceptions.HardwareException(ex.Message, ex.InnerException), "Power Meter Error");
				}
			}
			if (bMeanStarPowerMeter)
			{
				try
				{
					var hardware = Lorvovia.Config.ConfigFile<ConfigFileMirage>.Config.Hardware;
					if (hardware != null && hardware.DetectorDescriptors != null)
					{
						if (HardwareInterface as IDigitalOutProvider is IDigitalOutProvider DOProv)
						{
							// One control is built per descriptor, all sharing the same digital
							// out provider. With no descriptors, IRDetector is left as it was.
							IRDetector = hardware.DetectorDescriptors.Select(conf => new IRDetectorControl(conf, DOProv)).ToArray();
						}
						else
						{
							throw new Exception("Hardware does not support required digital out interface.");
						}
					}
				}
				catch (Exception ex)
                {
					Program.ShowErrorMessage(ex, "IR Detector Error");
				}
			}
		}

		/////**************************************************/
		/// <summary>
		/// Base-2 logarithm of the number of coaverages.
		/// </summary>
		public int CoaveragesLog2 { get; private set; } = 0;

		/// <summary>
		/// This function will configure the detector for acquisition of the hiRes data and
		/// create the options object which will be stored on the IR data object that is
		/// returned when the data is acquired.
		/// </summary>
		/// <param name="sampleRate">sampleRate coveraging.</param>
		/// <param name="coaveragesLog2">Base-2 logarithm of the coaverages to use in the acquisition.</param>
		/// <param name="arm">Coaveraging re-arm method (optical/electronic).</param>
		/// <param name="trig">Coaveraging trigger source.</param>
		/// <param name="delay">Coaveraging trigger delay.</param>
		public void IRConfigureHSCoAvg(HSSampleRate sampleRate, int coaveragesLog2, CoAvgReArm arm, CoAvgTrigger trig, double delay)
		{
			Program.WriteDebugToLog("IRConfigureHSCoAvg: commencing");

			CoaveragesLog2 = coaveragesLog2;
			// A coaveragesLog2 of 0 gives 1 coaverage.
			IRCoAverages = (int)Math.Pow(2, coaveragesLog2);

			// Each averager gets 2^(log2 - 8) with a floor of 1, so log2 = 10 gives 4 and any log2
			// of 8 or less gives 1. IRCoAverages above holds the full count, e.g. 1024 for log2 =
			// 10.
			foreach (var cur in averager)
				cur.Configure(1 << Math.Max(0, coaveragesLog2 - 8));

			// Determine if in backgorund collect mode
			var bgSettings = IRCollectingBackground ? (Lorvovia.Config.ConfigFileNanoIR.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()) : null;
			// Background collection uses the background sample size, falling back to default
			// BackgroundSettings when the config has none.
			var sampleSize = IRCollectingBackground ? bgSettings.sampleSize : Lorvovia.Config.ConfigFileIR6455.Config.SampleSize;

			Program.WriteDebugToLog("IRConfigureHSCoAvg: ConfigureHSCapture");
			// Configure the IR based on the settings calculated.
			IR6455.ConfigureHSCapture(sampleRate, coaveragesLog2, sampleSize, Lorvovia.Config.ConfigFileIR6455.Config.EnableRingFFT, Lorvovia.Ir6455Usb.FFTWindow.Gaussian); // the controller has no Hanning window: its nearest

			Program.WriteDebugToLog("IRConfigureHSCoAvg: ConfigureHSTrigger");
			// In point sensing mode, control whether we trigger on Data Ready or
			// the laser pulse.
			IR6455.ConfigureHSTrigger(HardwareInterfaceNanoIR6455.Convert(trig), HardwareInterfaceNanoIR6455.Convert(arm), delay);

			Program.WriteDebugToLog("IRConfigureHSCoAvg: SetRingInput");
			IR6455.SetRingInput(IR6455Config.RingInput);

			if (HRCoAvgTrigEnabled)
			{
				Program.WriteDebugToLog("IRConfigureHSCoAvg: HRCoAvgTrigConfigure");
				// The HR trigger always uses the class default source, not the trig argument, and
				// is set up after the HS trigger and ring input.
				HRCoAvgTrigConfigure(HRCoAvgDefaultTriggerSource);
			}

			Program.WriteDebugToLog("IRConfigureHSCoAvg: finished");
		}

		public void IRConfigureFreqDetect(double searchLoc,
										  double searchWidth,
										  bool bandPassEn,
										  double filterForce)
		{
			Program.WriteDebugToLog("IRConfigureFreqDetect: commencing");

			//We want >0.5 to be gentler. We want >=1 to be high frequency only
			//folding isn't supported so just go low
			filterForce = (1 - filterForce)*2;

			Program.WriteDebugToLog("IRConfigureFreqDetect: ConfigureFreqDetect");
			//Configure frequency detection
			IR6455.ConfigureFreqDetect(		searchLoc, 
											searchWidth, 
											bandPassEn,
											filterForce);

			SearchLocation = searchLoc;
			SearchWidth = searchWidth;
			BandPassEnabled = bandPassEn;

			Program.WriteDebugToLog("IRConfigureFreqDetect: commencing");
		}

		/////**************************************************/
		/// <summary>
		/// This function will configure the high resolution
		/// trigger coaverage protocol
		/// </summary>
		/// <param name="trigSource">The source of the coaverage trigger.</param>
		public void HRCoAvgTrigConfigure(TriggerSource trigSource)
		{
			Program.WriteDebugToLog("HRCoAvgTrigConfigure: commencing");

			IR6455.hiResTriggerCoAvgConfigure(
							trigSource,
							Lorvovia.Config.ConfigFileIR6455.Config.Trig2LaserPulseDelayUS,
							Lorvovia.Config.ConfigFileIR6455.Config.Trig2LaserPulseHoldUS,
							Lorvovia.Config.ConfigFileIR6455.Config.Trig2LaserPulseRestUS,
							1);

			Program.WriteDebugToLog("HRCoAvgTrigConfigure: finished");
		}

		/////**************************************************/
		/// <summary>
		/// This function will start the HiResCoAvg triggering system to trigger
		/// the coavergaes
		/// </summary>
		public void HRCoAvgTrigStart()
		{
			Program.WriteDebugToLog("HRCoAvgTrigStart: commencing");

			IR6455.hiResTriggerCoAvgStart();

			Program.WriteDebugToLog("HRCoAvgTrigStart: finished");
		}
		
		/// <summary>
		/// Signal focus offset state
		/// </summary>
		public void MoveMirageFocusOffset(bool bLaserOn, WaitHandle cxEvent, Action<Exception> callback)
		{
			// Get configuration
			var config = Lorvovia.Config.ConfigFile<ConfigFileMirage>.Config.Settings.signalFocusOffset;
			var axisZ = rtDirector.AFM.Stage.AxisZ;

			lock (mirageLaserFocusLockObject)
			{
				if (callback == null)
				{
					// If no change, or no focus offset specified, return
					if (mirageLaserFocusOffsetState == bLaserOn ||
						!HasMirageFocusOffset)
						return;

					// Update state
					try
                    {
                        // With no event given, a never-set event is used, so the wait below ends
                        // only when the axis stops or after 10 s.
                        cxEvent = cxEvent ?? new ManualResetEvent(false);

                        double offset;
                        // Laser on moves by +offset and laser off by -offset. Because calls with
                        // an unchanged state return early, on/off pairs cancel out.
                        if (bLaserOn)
						{
							offset = config.DataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro);
						}
						else
						{
							offset = -config.DataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro);
						}

						// Move
						axisZ.SetVelocity(axisZ.SpeedMax);
						axisZ.MoveRelative(offset);
						axisZ.WaitStopped(TimeSpan.FromSeconds(10), cxEvent);
						if (IsCanceled(cxEvent))
							axisZ.Stop();
					}
					finally
					{
						// The state is recorded even when the move throws or is canceled, so a
						// repeat call with the same bLaserOn returns without moving.
						mirageLaserFocusOffsetState = bLaserOn;
					}
				}
				else
				{
					// If no change, or no focus offset specified, return
					if (mirageLaserFocusOffsetState == bLaserOn ||
						config == null ||
						!config.IsEnabled ||
						config.Value == 0 ||
						axisZ == null ||
						axisZ.IsDisabled)
					{ 
						// The callback still runs when nothing has to move, so callers always get
						// a completion.
						callback.Invoke(null);
						return;
					}

					// The queued work calls this method again with a null callback, so the move
					// runs on a pool thread under the same lock. The callback always runs, with
					// the exception or null.
					if (!ThreadPool.QueueUserWorkItem((_) =>
					{
						Exception ex = null;
						try
						{
							MoveMirageFocusOffset(bLaserOn, cxEvent, null);
						}
						catch (Exception _ex)
						{
							ex = _ex;
						}
						finally
						{
							callback(ex);
						}
					}))
						throw new Exception("Insufficient system resources.");
				}
			}
		}
		public bool MirageAutoFocusOptimize { get; set; }
		public double MirageAutoFocusWavenumber { get; set; }

		public void IRSetWavelength()
		{
			IRSetWavelength(Wavenumber, Power, RotaryPolarization);
		}

		public void IRSetWavelength(double wavenumber)
		{
			IRSetWavelength(wavenumber, Power, RotaryPolarization);
			// Only this overload raises the wavelength changed event.
			FireIRLaserWavelengthChangedEvent(wavenumber);
		}

		/// <summary>
		/// Set IR wavelength.
		/// </summary>
		/// <param name="wavenumber">IR wavenumber [cm-1].</param>
		/// <param name="power">IR power [encoder steps].</param>
		/// <param name="polarization">IR Polarization [deg].</param>
		public void IRSetWavelength(double wavenumber, double power, double polarization, Action<double, Exception> callback = null)
		{
			if (callback == null)
			{
				try
				{
					// Store
					Wavenumber = wavenumber;
					Power = power;
					RotaryPolarization = polarization;


					IRLaser.SetParameter(Parameter.DGMode, IR6455Config.DGMode);

					var isBeamPathMovementBlocking = Lorvovia.Config.ConfigFile<ConfigFileIR6455>.Config.WaitForMotors;
					// When moves are non-blocking the event starts signaled. Otherwise the wait
					// below returns on a stop request or when the beam path callback sets it.
					ManualResetEvent beamPathComplete = new ManualResetEvent(!isBeamPathMovementBlocking);
					
					IRMoveBeamPath2(Wavenumber, Power, RotaryPolarization, true, false, null, LaserStopRequested, (Exception ex) =>
					{
						try
						{
							if (ex != null)
								throw ex;
						}
						catch (Exception _ex)
						{
							Program.ShowErrorMessage(new Exception("'IRMoveBeamPath' error.", _ex));
							return;
						}
						finally
						{
							// Set in finally, so the waiter is released even when the move reports
							// an error.
							beamPathComplete.Set();
						}
					
					});
					// The wavelength is sent to the laser after the beam path move is requested.
					// Any blocking wait happens only after both.
					IRLaser.SetWavelength(wavenumber);

					if (isBeamPathMovementBlocking)
					{
						WaitHandle.WaitAny(new WaitHandle[] { LaserStopRequested, beamPathComplete } );
					}
				}
				catch (Exception ex)
				{
					throw new Exception("'IRSetWavelength' error.", ex);
				}
			}
			else
			{
				if (!ThreadPool.QueueUserWorkItem((_) =>
				{
					Exception ex = null;
					// This starts as the value before the call, so on failure the callback gets
					// the old wavenumber.
					double _wavenumber = Wavenumber;
					try
					{
						IRSetWavelength(wavenumber, power, polarization);
						_wavenumber = Wavenumber;
					}
					catch (Exception __ex)
					{
						ex = __ex;
					}
					finally
					{
						callback(_wavenumber, ex);
					}
				}))
					throw new Exception("Insufficient system resources.");
			}
		}

		public void UpdateLaserParametersFromControlPanel(
			double wavenumber,
			double power,
			double polarization,
			DirectorOfRealtimeManagement.AcqMode ctrlPanelMode,
			PulseParams laserPulseParams,
			bool doForceUpdate = false,
			bool doOverrideAcqMode = false
		)
		{
			// Updates from a control panel whose mode differs from the current acquisition mode
			// are ignored unless doOverrideAcqMode is set.
			if (!rtDirector.AcquisitionMode.Equals(ctrlPanelMode) && !doOverrideAcqMode)
				return;
			ILaserControl laserControl = this;

			// All but a handful of lasers will ignore the change unless the laser emitter or acquisition is busy
			bool bIsLaserBusy = IRAcquiring || rtDirector.BroadbandFTIR.IsAcquiring;

			var IRLaserCon = IRLaser != null ? IRLaser.LaserCtrl : null;
			// Lasers that need a constant pulse are updated whenever the system is idle, even if
			// the caller did not force it.
			bool bRequireConstPulse = !bIsLaserBusy && IRLaserCon != null && IRLaser.IsConnected &&
				IRLaserCon.RequireConstantPulse;
			doForceUpdate |= bRequireConstPulse;

			// Normally setting laser parameters is the responsibility of the laser controller page while NOT acquiring
			if (doForceUpdate || (!bIsLaserBusy && IRLaser != null && laserControl.IsEmitting))
			{
				// Passing an empty callback runs the update on a pool thread. Its result and any
				// exception are not used here.
				rtDirector.NanoIR.IRSetWavelength(wavenumber, power, polarization, (_wavenumber, _ex) => { });

				if (IsLaserReady)
					SetPulseParameters(laserPulseParams, doForceUpdate);
			}
			else
			{
				// When the laser is not updated, only the focus offset keys are pushed.
				// Attenuation keying needs both polarizers enabled, and polarization is sent as 0
				// without the rotary polarizer.
				if (rtDirector.NanoIR.IRLaser?.LaserCtrl != null)
				{
					rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization =
					rtDirector.Actuators.IRRotaryPolarizerEnabled;

					rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation =
					rtDirector.Actuators.IRRotaryPolarizerEnabled &&
					rtDirector.Actuators.IsWireGridPolarizerEnabled;

					rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetAttenuation = power;
					rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization =
						rtDirector.Actuators.IRRotaryPolarizerEnabled ? polarization : 0;
				}

				// An invalid wavenumber snaps to the nearest range end of the active stages. With
				// stages 900–1800 and 1900–2300, 1870 becomes 1900. Ties go to the first endpoint
				// listed, and with no active stages the result is 0.
				if (rtDirector.NanoIR.IRLaser != null && !rtDirector.NanoIR.LaserController.ValidWavenumber(wavenumber))
					wavenumber = rtDirector.NanoIR.IRLaser
									.ActiveStages.SelectMany(item => new[]
									{
										item.WavenumberRange.Min,
										item.WavenumberRange.Max
									})
									.OrderBy(item => Math.Abs(wavenumber - item))
									.FirstOrDefault();

				// Store wavenumber etc. so it doesn't try and chase it
				rtDirector.NanoIR.Wavenumber = wavenumber;
				rtDirector.NanoIR.Power = power;
				rtDirector.NanoIR.RotaryPolarization = polarization;

				rtDirector.NanoIR.PulseRate = laserPulseParams.PulseRate_kHz;

				// Note: avoid updating on dependency chain to allow app to keep pulse width or duty cycle independent
				double dutyCycle = 0d, pulseWidth_ns = 0d;
				// Whichever of pulse width or duty cycle has primacy is kept as given, and the
				// other is derived from it and the pulse rate.
				if (laserPulseParams.PulseWidthPrimacy)
				{
					pulseWidth_ns = laserPulseParams.PulseWidth_ns;
					dutyCycle = PulseParams.CalcDutyCycle(laserPulseParams.PulseRate_kHz, pulseWidth_ns);
				}
				else
				{
					dutyCycle = laserPulseParams.DutyCycle_Percent;
					pulseWidth_ns = PulseParams.CalcPulseWidthNsec(laserPulseParams.PulseRate_kHz, dutyCycle);
				}
				rtDirector.NanoIR.DutyCycle = dutyCycle;
				rtDirector.NanoIR.PulseWidth = pulseWidth_ns;
			}
		}

		public void Trig2LaserPulseEnabledChangedNotify(bool bEnabled)
		{
			// Reconfigure laser
			ConfigLaserPulseSource();
			// Broadcast
			Trig2LaserPulseEnabledChanged?.Invoke(bEnabled);
		}

		public void Trig1DelayedLaserPulseEnableChangedNotify(bool bEnabled)
		{
			// Reconfigure laser
			ConfigLaserPulseSource();
			// Broadcast
			Trig1DelayedLaserPulseEnableChanged?.Invoke(bEnabled);
		}

		public bool IRSupportsPulseRate
		{
			get
			{
				switch (rtDirector.NanoIR.IR6455Config.LaserPulseSource)
				{
					// Trig2 and Dac5 pulse sources report pulse rate support whatever the laser
					// supports.
					case ConfigFileIR6455.LaserPulse.Trig2:
					case ConfigFileIR6455.LaserPulse.Dac5:
						return true;
					default:
						return IRLaser != null && IRLaser.SupportsParameter(Parameter.PulseRate);
				}
			}
		}
		public bool IRSupportsDutyCycle
		{
			get
			{
				switch (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.LaserPulseSource)
				{
					case ConfigFileIR6455.LaserPulse.Trig2:
						// Driven from AUX 1. DutyCycle is unsupported
						return !Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.Trig2LaserPulseWidthEnabled &&
							IRLaser != null && IRLaser.SupportsParameter(Parameter.DutyCycle);
					case ConfigFileIR6455.LaserPulse.Dac5:
						// No idea if there's a laser connected for this
						return false;
					default:
						// External
						return IRLaser != null && IRLaser.SupportsParameter(Parameter.DutyCycle);
				}
			}
		}
		public bool IRSupportsPulseWidth
		{
			get
			{
				switch (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.LaserPulseSource)
				{
					case ConfigFileIR6455.LaserPulse.Trig2:
						// Driven from AUX 1. You can request an externally-emitted trigger.
						return (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.Trig2LaserPulseWidthEnabled &&
								IRLaser != null && IRLaser.SupportedEmitModes.Contains(EmitMode.Deferred)) ||
							(IRLaser != null && IRLaser.SupportsParameter(Parameter.PulseWidth));
					case ConfigFileIR6455.LaserPulse.Dac5:
						// No idea if there's a laser connected for this
						return false;
					default:
						// External
						return IRLaser != null && IRLaser.SupportsParameter(Parameter.PulseWidth);
				}
			}
		}

		/// <summary>
		/// Retuning before the <see cref="cxEvent.WaitOne(int)"/> accomplishes three things: (a) waits long enough
		/// for the pulse rate to settle. (b) delays when pulse rate called pulse rate callback, and (c) delays and 
		/// gives time for low pass filter to settle before resuming acquisition. Cancellation is not supported for
		/// the time being since the application can proble further quickly.
		/// </summary>
		public void RetunePulseRate(WaitHandle cxEvent, ref double pulseRateHz)
		{
			RetunePulseRate(cxEvent, ref pulseRateHz, out var _, out var _, out var _, out var _, out var _);
			// WaitOne(0) only checks for cancellation. A signaled event skips both the rate change
			// and the settle wait.
			if (!cxEvent.WaitOne(0))
			{
				// Wait for IR6455 settle time (longer than lockin time constant)
				SetPulseRate(pulseRateHz / 1000d, null);
				// With auto time constant the settle wait is 10 ms. Otherwise it is the configured
				// lock-in time constant in seconds, and a signal on cxEvent ends it early.
				var cxTimeout = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.LockinAutoTimeConstant2
					? TimeSpan.FromMilliseconds(10)
					: TimeSpan.FromSeconds(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.LockinTimeConstant2);
				cxEvent.WaitOne(cxTimeout);
			}
		}
    }
}
