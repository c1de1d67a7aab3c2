/*
 * Configures and retunes the IR laser pulse timing on the IR6455 controller. RetunePulseRate
 * validates hardware and laser state, stops running scans and measurements, and temporarily
 * disables the pulse-rate PLL. It then drives a controller-side hi-res trigger frequency sweep
 * around the current rate and returns the new rate and the scaled response profile.
 * ConfigLaserPulseSource pushes the current rate, width, delay, trigger route, PLL and DAC
 * settings to the hardware. It always finishes by calling ConfigHiResTriggerAutotune, so every
 * reconfiguration also re-arms or disarms autotune during imaging. The remaining members report
 * laser errors and apply laser power through the laser and any attenuators.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Lorvovia.Metric;
using Lorvovia.Ir6455Usb;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Utilities;
using static Lorvovia.Utilities.Exceptions;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.PlugIns;

namespace AnalysisStudio.NanoIR {
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, Hyperspectral.IHyperProvider {

        /// <summary>
        /// Blocks the caller until the sweep finishes or cxEvent is signalled, and on success
        /// replaces pulseRateHz with the tuned rate. The validation throws below sit outside the
        /// try, so they reach the caller unwrapped; failures inside the try are wrapped as "Auto
        /// pulse-tune error.".
        /// </summary>
        public void RetunePulseRate(System.Threading.WaitHandle cxEvent, ref double pulseRateHz, out Lorvovia.Data.DataChannel outChannel, out double[] outData, out double sweepStart, out double sweepEnd, out int freqMult) {

            if (rtDirector == null || rtDirector.Sweep == null || ConfigFile<ConfigFileHardware>.Config.Controller != Lorvovia.Config.ControllerConfig.IR6455) {
                throw new Exception("Hardware not configured for pulse-tune.");
            }

            if (!IRLaserOn && !cxEvent.WaitOne(0)) {

                throw new Exception("IR-Laser is not emitting.");

            }

            if (!IRSupportsPulseRate && !cxEvent.WaitOne(0)) {

                throw new Exception("IR-Laser does not support pulse-rate.");

            }

            bool triggerOk = false;

            // Only the Dac5 and BufferedTtlPulse pulse sources are accepted; every other source
            // rejects the tune.
            switch (rtDirector.NanoIR.IR6455Config.LaserPulseSource) {

                case ConfigFileIR6455.LaserPulse.Dac5:
                case ConfigFileIR6455.LaserPulse.BufferedTtlPulse:

                    triggerOk = true;

                    break;

                default:

                    triggerOk = false;

                    break;

            }

            if (!triggerOk && !cxEvent.WaitOne(0)) {

                throw new Exception("Pulse-tune is not supported for the current trigger configuration.");

            }

            //Halt other operations.
            if (rtDirector.AFM != null && rtDirector.AFM.IsScanning && !cxEvent.WaitOne(0)) {

                // Stopping is marshalled onto the main form's UI thread through Invoke, which
                // blocks here until ScanStop returns.
                Program.TheMainForm.Invoke(new Action(() => {

                    rtDirector.AFM.ScanStop();

                }));

            }

            if (rtDirector.NuDMA != null && rtDirector.NuDMA.IsContinuouslyRunning && !cxEvent.WaitOne(0)) {

                Program.TheMainForm.Invoke(new Action(() => {

                    rtDirector.NuDMA.Abort();

                }));

            }

            if (rtDirector.Force != null && rtDirector.Force.IsRunning && !cxEvent.WaitOne(0)) {

                Program.TheMainForm.Invoke(new Action(() => {

                    rtDirector.Force.Abort();

                }));

            }

            // On cancellation every out parameter is still assigned: a disabled channel, null
            // data, a zero sweep range and multiplier 1.
            if (cxEvent.WaitOne(0)) {

                outChannel = Lorvovia.Data.DataChannel.DisabledChannel;
                outData = null;
                sweepStart = 0;
                sweepEnd = 0;
                freqMult = 1;

                return;
            }

            // Declared outside the try so the finally block can see whether PLL settings were
            // overridden and must be put back.
            ConfigFileNanoIR.PulseTuneSettings settingsToRestore = null; 

            try {


                ConfigFileNanoIR.PulseTuneSettings settings = GetValidatedPulseTuneSettings();

                double sweepRangeHz = settings.AutoTune.Spectra.FreqRangeHz;
                double MinimumFreqHz = settings.AutoTune.FreqMinHz;
                double MaximumFreqHz = settings.AutoTune.FreqMaxHz;
                double Duration = settings.AutoTune.Spectra.DurationSec;
                int Precision = settings.AutoTune.Spectra.NumPoints;
                string ThresholdChannelName = settings.AutoTune.ThresholdDataSignal;
                double Threshold = settings.AutoTune.ThresholdValue;
                int Harmonic = settings.Harmonic;

                DataChannel thresholdChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(ThresholdChannelName, StringComparison.InvariantCultureIgnoreCase);
                ChannelDefinition sweepChannel = this.GetPulseRateSweepChannel();
                double[] trigPulseProfile = new double[0];

                // Centres the sweep on the current rate and clamps it to the sweep channel's
                // limits, e.g. 100000 Hz with a 2000 Hz range gives 99000 to 101000. If both ends
                // clamp to the same bound, the range collapses and the next check throws.
                sweepStart = pulseRateHz - Math.Abs(0.5f * sweepRangeHz);
                sweepEnd = pulseRateHz + Math.Abs(0.5f * sweepRangeHz);

                sweepStart = Math.Max(sweepChannel.Min, Math.Min(sweepChannel.Max, sweepStart));
                sweepEnd = Math.Max(sweepChannel.Min, Math.Min(sweepChannel.Max, sweepEnd));

                if (sweepStart == sweepEnd) {

                    throw new Exception("The specified frequency sweep is outside of the capabilities of the IR source.");

                }

                freqMult = Harmonic;
                // Until a sweep completes, outData is this empty array; a cancelled sweep
                // therefore returns an empty profile and leaves pulseRateHz unchanged.
                outData = trigPulseProfile;
                outChannel = thresholdChannel;

                // Time per sweep point, used as the lock-in data rate; e.g. 2 s over 201 points
                // gives 0.01 s.
                double hiResTriggerMaxDataRate = Duration / (Precision - 1);

                //START PRESERVING DEVICE CONFIG

                settingsToRestore = settings.AutoTune.PLL.Enabled ? settings : null;

                if (settingsToRestore != null) {
                    var tuneSettings = settingsToRestore.Clone() as ConfigFileNanoIR.PulseTuneSettings;
                    tuneSettings.AutoTune.PLL.Enabled = false;
                    rtDirector.NanoIR.SetPulseTuneSettings(tuneSettings);
                }

                // Preview uses the top of the sweep in kHz (101000 Hz gives 101 kHz) so the
                // derived parameters suit the fastest rate. The real rate is then set to the sweep
                // start before the parameters are applied.
                var maxPulseRate = Math.Max(sweepStart, sweepEnd) * 0.001;

                var queuedPulseParams =
                    GetPulseParameters();

                //Use maximum frequency to prevent loss of data.
                queuedPulseParams.PulseRate_kHz = maxPulseRate;

                queuedPulseParams =
                    PreviewPulseParameters(queuedPulseParams);

                queuedPulseParams.PulseRate_kHz = sweepStart * 0.001;
                
                this.SetPulseParameters(queuedPulseParams, null);

                if (IRLaser != null && IRLaser.SupportsParameter(Parameter.PulseTunedOffset)) {
                    // Passes the sweep centre in kHz, e.g. (99000 + 101000) / 2 / 1000 = 100.
                    var offset = (sweepStart + sweepEnd) / 2.0 / 1000.0;
                    IRLaser.SetParameter(Parameter.PulseTunedOffset, offset, null);
                }

                Program.WriteDebugToLog("RetunePulseRate: IR6455.lockinConfigure", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1627);
                // Lock-in 2 is referenced to the Trig2 sync at the chosen harmonic and must be
                // configured before the pulse source and start frequency are applied.
                IR6455.lockinConfigure(
                    LOCKIN.LI2,
                    ConfigFile<ConfigFileIR6455>.Config.LockinLowPassEnabled2,
                    hiResTriggerMaxDataRate,
                    LockinRefSource.Trig2SignalSync_AZ,
                    Harmonic
                    );
                Program.WriteDebugToLog("RetunePulseRate: IR6455.lockinConfigure complete", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1634);

                // Reapplies the pulse source with the new parameters; this also reconfigures PLL
                // and autotune state.
                ConfigLaserPulseSource();

                Program.WriteDebugToLog("RetunePulseRate: IR6455.lockinSetFrequencyN", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1638);
                IR6455.lockinSetFrequencyN(
                  LOCKIN.LI2,
                  sweepStart,
                  Harmonic);
                Program.WriteDebugToLog("RetunePulseRate: IR6455.lockinSetFrequencyN complete", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1643);

                // Waits one lock-in time constant so the output settles at the start frequency.
                // Signalling cxEvent cuts the wait short.
                double lockin_TC = IR6455.lockinGetTimeConstant(LOCKIN.LI2);

                if (lockin_TC > 0) {
                    cxEvent.WaitOne(TimeSpan.FromSeconds(lockin_TC));
                }

                //START AUTO PULSE-RATE

                if (cxEvent.WaitOne(0)) {

                    return;
                }

                // The controller refuses to start a new sweep while one is still running, so a
                // leftover sweep aborts the tune.
                if (!IR6455.hiResTriggerSweepIsComplete()) {

                    throw new Exception("Previous tune did not complete.");

                }

                Program.WriteDebugToLog("RetunePulseRate: IR6455.hiResTriggerSetLimits", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1661);
                IR6455.hiResTriggerSetLimits(MinimumFreqHz, MaximumFreqHz);
                Program.WriteDebugToLog("RetunePulseRate: IR6455.hiResTriggerSetLimits complete", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1665);

                Program.WriteDebugToLog("RetunePulseRate: IR6455.hiResTriggerSweepStart", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1667);
                // The threshold is converted from the channel's display prefix to unity and then
                // to raw controller units, because the controller compares raw samples.
                IR6455.hiResTriggerSweepStart(
                   pulseRateHz,
                   sweepRangeHz,
                   Harmonic,
                   Duration,
                   Precision,
                   thresholdChannel.InverseScaleAndOffset(DataValue.Convert(Threshold, thresholdChannel.Prefix, Prefix.Unity)),
                   thresholdChannel.DataSignal);
                Program.WriteDebugToLog("RetunePulseRate: IR6455.hiResTriggerSweepStart finished", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1677);




                // Polls completion every 50 ms. The wait on cxEvent doubles as the sleep and ends
                // the loop early on cancellation.
                while (!IR6455.hiResTriggerSweepIsComplete()) {

                    if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50))) {

                        break;

                    }

                }

                // On cancellation the sweep is cancelled and given up to 5 s to stop. If it is
                // still running, the TimeoutException is wrapped by the catch below.
                if (cxEvent.WaitOne(0)) {

                    Program.WriteDebugToLog("RetunePulseRate: IR6455.hiResTriggerSweepCancel", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1684);
                    IR6455.hiResTriggerSweepCancel();
                    Program.WriteDebugToLog("RetunePulseRate: IR6455.hiResTriggerSweepCancel complete", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1686);
                    var tout = DateTime.Now + TimeSpan.FromSeconds(5);

                    while (!IR6455.hiResTriggerSweepIsComplete() && DateTime.Now< tout) {

                        Thread.Sleep(TimeSpan.FromMilliseconds(50));

                    }

                    if(!IR6455.hiResTriggerSweepIsComplete()) {

                        throw new System.TimeoutException();

                    }


                } else {

                    Program.WriteDebugToLog("RetunePulseRate: IR6455.hiResTriggerSweepResult", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1703);
                    // The controller returns the tuned rate directly into the ref parameter, along
                    // with the raw response profile.
                    IR6455.hiResTriggerSweepResult(out pulseRateHz, out outData);
                    Program.WriteDebugToLog("RetunePulseRate: IR6455.hiResTriggerSweepResult complete", "RetunePulseRate", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1705);

                    this.LastAutoPulseTune = DateTime.Now;

                    //scale data for return
                    if (outData != null) {

                        for (int i = 0; i < outData.Length; i++) {
                            // Converts each raw sample to channel units in place with the
                            // threshold channel's scale and offset.
                            outData[i] = thresholdChannel.ScaleAndOffset(outData[i]);
                        }

                    }

                }

            } catch (Exception e) {

                throw new Exception("Auto pulse-tune error.", e);

            } finally {

                // Restore errors are shown to the user rather than thrown, so they cannot hide an
                // exception already propagating from the try.
                try {

                    if (settingsToRestore != null) {

                        this.SetPulseTuneSettings(settingsToRestore);
                        ConfigLaserPulseSource();
                    }

                } catch (Exception e) {

                    Program.ShowErrorMessage(e, "Error Restoring Pulse Settings");

                }

            }


        }

        /// <summary>
        /// Works in kHz: it converts PulseRate to Hz for the tune, and raises
        /// IRLaserPulseRateChanged in kHz only when the rate actually changed.
        /// </summary>
        private void RetunePulseRate(System.Threading.WaitHandle cxEvent) {

            double pulseRateHz = this.PulseRate * 1000;
            double refPulseRateHz = pulseRateHz;

            this.RetunePulseRate(cxEvent, ref pulseRateHz);

            if (pulseRateHz != refPulseRateHz) {

                if (IRLaserPulseRateChanged != null) {
                    IRLaserPulseRateChanged(pulseRateHz / 1000);
                }

            }

        }

        /// <summary>
        /// Derives the trigger route, width and delay from configuration and programs the hi-res
        /// trigger. It then sets up the PLL and an analog DAC source where the interface supports
        /// them, and reports the rate and width as applied.
        /// </summary>
        private void ConfigLaserPulseSource(out double pulseRate_kHz, out double pulseWidth_ns) {

            var config = ConfigFile<ConfigFileIR6455>.Config;

            TriggerRoute trigger;
            // Converts the configured delay from microseconds to nanoseconds, e.g. 2.5 µs gives
            // 2500 ns.
            double pulseDelay = config.Trig1DelayedLaserPulseDelayUS * 1000;

            // Route selection: Trig2 with a delayed Trig1 gives Trig1DelayToTrig2, Trig2 alone
            // gives Trig2, and with Trig2 disabled the route is Trig1.
            if (config.Trig2LaserPulseEnabled) {
                if (config.Trig1DelayedLaserPulseEnabled) {

                    trigger = TriggerRoute.Trig1DelayToTrig2;

                } else {

                    trigger = TriggerRoute.Trig2;

                }
            } else {

                trigger = TriggerRoute.Trig1;

            }

            // The trigger profile is generated only when Trig2 pulsing is enabled and the laser is
            // either on and pulsed or requires a constant pulse.
            bool pulseTriggerProfile = config.Trig2LaserPulseEnabled ? (this.IRLaserOn && this.IRLaser.LaserCtrl.IsPulsed) || this.IRLaser.LaserCtrl.RequireConstantPulse : false;
            double pulseWidth = PulseWidth;

            if (DutyCyclePrimacy) {
                //Calc pulse width from duty cycle
                pulseWidth = (DutyCycle / (PulseRate * 1000 * 100)) * 1e9;
            }

            double pulseFrequencyHz;

            if (ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseWidthEnabled) {

                Program.WriteDebugToLog("ConfigLaserPulseSource: IR6455.hiResTriggerConfigure", "ConfigLaserPulseSource", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1792);
                IR6455.hiResTriggerConfigure(
                             pulseTriggerProfile,
                             trigger,
                             PulseRate * 1000,
                             pulseWidth,
                             pulseDelay,
                             out pulseFrequencyHz,
                             out pulseWidth);
                Program.WriteDebugToLog("ConfigLaserPulseSource: IR6455.hiResTriggerConfigure complete", "ConfigLaserPulseSource", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1801);

            } else {

                // With width control disabled, the hardware gets the configured fixed width in
                // nanoseconds.
                var width = ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseFixedWidth.ConvertValue(Prefix.Nano);
                double requestedWidth = pulseWidth;

                Program.WriteDebugToLog("ConfigLaserPulseSource: IR6455.hiResTriggerConfigure", "ConfigLaserPulseSource", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1807);
                IR6455.hiResTriggerConfigure(
                            pulseTriggerProfile,
                            trigger,
                            PulseRate * 1000,
                            width,
                            pulseDelay,
                            out pulseFrequencyHz,
                            out pulseWidth);
                Program.WriteDebugToLog("ConfigLaserPulseSource: IR6455.hiResTriggerConfigure complete", "ConfigLaserPulseSource", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1816);
                // Reports the requested width rather than the fixed width the hardware returned.
                pulseWidth = requestedWidth;
            }

            if (HardwareInterface is IPulseRatePLLProvider) {

                var ifPLL = HardwareInterface as IPulseRatePLLProvider;

                var autoTune = GetValidatedPulseTuneSettings();

                // The PLL is disabled before its gains, setpoint and phase are loaded, and is
                // re-enabled only when a trigger profile is active and the tune settings enable
                // it. Otherwise it stays off.
                ifPLL.Enabled = false;
                ifPLL.Setpoint = autoTune.AutoTune.PLL.Setpoint.Value;
                ifPLL.iGain = autoTune.AutoTune.PLL.IGain;
                ifPLL.pGain = autoTune.AutoTune.PLL.PGain;
                ifPLL.PhaseOffset = autoTune.AutoTune.PLL.PhaseOffset.Value;

                if (pulseTriggerProfile && autoTune.AutoTune.PLL.Enabled) {

                    ifPLL.SetLimits(autoTune.AutoTune.FreqMinHz, autoTune.AutoTune.FreqMaxHz);
                    ifPLL.SetThreshold(
                        ConfigFile<ConfigFileDataChannels>.Config.GetChannel(autoTune.AutoTune.ThresholdDataSignal, StringComparison.InvariantCultureIgnoreCase),
                        autoTune.AutoTune.ThresholdValue);
                    ifPLL.Enabled = true;

                }
            }

            // The Dac5 source cannot be combined with a Trig2 trigger profile. When the interface
            // offers an analog pulse rate, its rate replaces the one the trigger reported.
            if (config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.Dac5)) {

                if (pulseTriggerProfile) {

                    throw new System.Exception("Laser pulse source is overconstrained.");
                }

                //Is it configured to support pulse rate.
                if (HardwareInterface is IAnalogPulseRateProvider) {
                    var ifDAC = HardwareInterface as IAnalogPulseRateProvider;

                    // The DAC is switched on only while the laser is emitting; it is never
                    // switched off here.
                    if (ifDAC.Enabled == false && this.IRLaserOn) {
                        ifDAC.Enabled = true;
                    }

                    ifDAC.PulseRateHz = PulseRate * 1000;
                    pulseFrequencyHz = ifDAC.PulseRateHz;

                }

            }

            // Rounds the rate to 4 decimals in kHz and the width to 2 decimals in ns, e.g.
            // 100123.456 Hz gives 100.1235 kHz.
            pulseRate_kHz = Math.Round(pulseFrequencyHz / 1000, 4);
            pulseWidth_ns = Math.Round(pulseWidth, 2);

            this.ConfigHiResTriggerAutotune();

        }
        /// <summary>
        /// Convenience overload that applies the configuration and discards the reported rate and
        /// width.
        /// </summary>
        public void ConfigLaserPulseSource() {

            double pulseRate_kHz, pulseWidth_us;

            ConfigLaserPulseSource(out pulseRate_kHz, out pulseWidth_us);

        }

        /// <summary>
        /// Programs the controller's background pulse-rate autotune. The limits and the autotune
        /// call are always sent, with enabled false unless every condition below holds. Any error
        /// disables autotune and is shown, never thrown.
        /// </summary>
        private void ConfigHiResTriggerAutotune() {

            try {

                //Only during imaging when it's stable
                bool tunePulseRate = this.IsIRImagingEnabled && this.rtDirector.AFM.IsScanning && this.IRLaserOn;

                var settings = GetValidatedPulseTuneSettings();

                bool enabled = (settings.AutoTune.Imaging.Enabled && ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseEnabled && this.IRLaser.LaserCtrl.IsPulsed) && tunePulseRate;
                double sweepRangeHz = settings.AutoTune.Imaging.FreqRangeHz;
                double minHz = settings.AutoTune.FreqMinHz;
                double maxHz = settings.AutoTune.FreqMaxHz;
                int harmonic = settings.Harmonic;
                double duration = settings.AutoTune.Imaging.DurationSec;
                int numSamples = settings.AutoTune.Imaging.NumPoints;

                DataChannel thresholdChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(settings.AutoTune.ThresholdDataSignal,StringComparison.InvariantCultureIgnoreCase);
                // The threshold is converted to raw controller units, which the controller
                // compares against the raw signal.
                double thresholdValue = thresholdChannel.InverseScaleAndOffset(settings.AutoTune.ThresholdValue, Prefix.Unity);

                Program.WriteDebugToLog("ConfigHiResTriggerAutotune: IR6455.hiResTriggerSetLimits", "ConfigHiResTriggerAutotune", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1916);
                IR6455.hiResTriggerSetLimits(minHz, maxHz);
                Program.WriteDebugToLog("ConfigHiResTriggerAutotune: IR6455.hiResTriggerSetLimits complete", "ConfigHiResTriggerAutotune", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1918);

                Program.WriteDebugToLog("ConfigHiResTriggerAutotune: IR6455.hiResTriggerAutotune", "ConfigHiResTriggerAutotune", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1920);
                IR6455.hiResTriggerAutotune(
                                       enabled,
                                       sweepRangeHz,
                                       harmonic,
                                       duration,
                                       numSamples,
                                       thresholdValue,
                                       thresholdChannel.IsLorvovia ? thresholdChannel.DataSignal : string.Empty);
                Program.WriteDebugToLog("ConfigHiResTriggerAutotune: IR6455.hiResTriggerAutotune complete", "ConfigHiResTriggerAutotune", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1929);

                // This check runs after the controller has been configured. Throwing here sends
                // control to the catch, which then turns autotune back off.
                if (thresholdChannel.Enabled && !thresholdChannel.IsLorvovia) {

                    throw new System.Exception("Auto-pulse-tune threshold channel must be a native controller channel.");

                }

            } catch (Exception ex) {

                // The reset sends zeros with enabled false. Its own failures are ignored so that
                // the original error still reaches the user.
                try {

                    Program.WriteDebugToLog("ConfigHiResTriggerAutotune: exception during autotune, resetting IR6455.hiResTriggerAutotune", "ConfigHiResTriggerAutotune", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1944);
                    IR6455.hiResTriggerAutotune(false, 0, 0, 0, 0, 0, string.Empty);
                    Program.WriteDebugToLog("ConfigHiResTriggerAutotune: exception during autotune, resetting IR6455.hiResTriggerAutotune complete", "ConfigHiResTriggerAutotune", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1953);

                } catch {
                }

                Program.ShowErrorMessage(ex, "Auto Pulse-rate Error");

            }

        }

        /// <summary>
        /// Routes the AC amplitude to the configured DAC output. It does this only when this IR6455
        /// is the active controller, is connected and the manager is initialized; otherwise nothing
        /// is sent.
        /// </summary>
        public void ConfigAFMIRAmpDAC() {

            if (Equals(this.rtDirector.Controller, this.IR6455) && IR6455 != null && IR6455.IsConnected() && IsInitialized()) {

                Program.WriteDebugToLog("ConfigAFMIRAmpDAC: IR6455.analogAmplitudeConfigure", "ConfigAFMIRAmpDAC", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1967);
                IR6455.analogAmplitudeConfigure(
             AnalogAmplitude.Trig2DAC_AZ_AC_Amplitude,
             ConfigFile<ConfigFileIR6455>.Config.AFMIRAmpOut.IsEnabled(),
             ConfigFile<ConfigFileIR6455>.Config.AFMIRAmpOut.GetDAC());
                Program.WriteDebugToLog("ConfigAFMIRAmpDAC: IR6455.analogAmplitudeConfigure complete", "ConfigAFMIRAmpDAC", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 1972);
            }

        }

        /// <summary>
        /// Shows an error naming the command and the current time when a laser command returns
        /// false; a true result does nothing.
        /// </summary>
        public static void VerifyLaser(bool result, string cmd, Lorvovia.IRLaserCtrl.IRLaserCtrl irlaser) {

            if (!result) {

                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(
                string.Format(
                "Laser command, '{0}' reported an error.\n{1}",
                cmd,
                DateTime.Now),
                "Laser Error");

            }

        }

        /// <summary>
        /// Builds one message from the exception and each inner exception, separated by blank
        /// lines, and shows it. A null exception shows nothing.
        /// </summary>
        public static void VerifyLaser(Exception ex, string cmd, Lorvovia.IRLaserCtrl.IRLaserCtrl irlaser) {

            if (ex != null) {

                var exString = ex.Message;
                var innerException = ex.InnerException;

                while (innerException != null) {

                    exString += "\n\n" + innerException.Message;
                    innerException = innerException.InnerException;


                }

                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(exString,"Laser Error");

            }

        }

        /// <summary>
        /// Returns the last power applied by IRSetLaserPower, which may be the value reported by
        /// the mesh attenuator rather than the one requested.
        /// </summary>
        public double GetLaserPower() {
            return m_lastLaserPower;
        }
        /// <summary>
        /// Adjusts the requested power for the wavenumber, then sends it to the laser if supported
        /// and to each fitted attenuator. The last power is recorded before the attenuators are
        /// set.
        /// </summary>
        public void IRSetLaserPower(double raw_power, double wavenumber) {

            double power = GetAdjustedAttenuation(raw_power, wavenumber);

            m_lastLaserPower = power;

            if (IRLaser.SupportsParameter(Parameter.Power)) {
                IRLaser.SetParameter(Parameter.Power, power, null);
            }

            if (rtDirector.Actuators.HasWireGridPolarizer) {

                if (rtDirector.Actuators.IsWireGridPolarizerEnabled) {

                    rtDirector.Actuators.IRSetWGPAtten(power, wavenumber);

                } else {

                    // A disabled wire-grid polarizer is set to 1 rather than the computed power.
                    rtDirector.Actuators.IRSetWGPAtten(1, wavenumber);

                }

            }

            if (rtDirector.Actuators.IRHasMeshAttenuator) {

                if (rtDirector.Actuators.IRMeshAttenuatorEnabled) {

                    // The mesh attenuator's returned power overrides the recorded value; when
                    // disabled it is set to 1 and the recorded power is kept.
                    m_lastLaserPower = rtDirector.Actuators.IRSetMeshAttenuatorPower(power);

                } else {

                    rtDirector.Actuators.IRSetMeshAttenuatorPower(1);

                }

            }
        }
    }
}
