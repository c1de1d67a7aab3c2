/*
 * Runs infrared background collections for the real-time manager, in three routines: two that
 * sweep the laser continuously through SweepIR and one that steps it point by point while reading
 * a boxcar averager. Each routine either runs on the calling thread or, when a completion callback
 * is supplied, queues the same work on the thread pool and reports the outcome through that
 * callback. The sweeping routines set IRCollectingBackground and retarget the laser focus before
 * acquiring. Afterwards they clear the acquisition flags and restore the previous focus. Data goes
 * to the caller packet by packet through rxDataPacketCallback.
 */
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.DAQmx;
using Lorvovia.Data;
using Lorvovia.IIC;
using Lorvovia.Metric;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Stage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio.NanoIR
{
	public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, Hyperspectral.IHyperProvider
	{
		/// <summary>
		/// Passed to HRCoAvgTrigConfigure in the first overload's cleanup; the unchecked cast lets
		/// -1 be stored in the enum type even though no named member may hold it.
		/// </summary>
		private const Lorvovia.Ir6455Usb.TriggerSource BackgroundTriggerOff = unchecked((Lorvovia.Ir6455Usb.TriggerSource)(-1));

		/// <summary>
		/// Returns the mean time in seconds between received data packets when run synchronously,
		/// or 0.0 when the work is queued or canceled at once.
		/// </summary>
		public double FastCollectBackground(SpectraConfiguration config, int baselineNoiseSamples, double sweepRate, Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation target, System.Threading.WaitHandle cxEvent, Action<uint, double, double[]> rxDataPacketCallback, Action<Exception, double> acqCompleteCallback, bool biDirectional = false, int iterations = 1, Actuators.IActuator osc = null, double oscFreq = 0.0, double oscAmp = 0.0)
		{
			if (biDirectional)
			{
				throw new NotSupportedException("Bi-directional background option is not yet supported.");
			}
			if (iterations < 1)
			{
				throw new ArgumentOutOfRangeException("The 'iterations' parameter must be >= 1 when collecting backgrounds.");
			}
			// osc is optional, but when given it must support analog waveforms; the cast result is
			// checked here so a bad actuator fails before any hardware is touched.
			Actuators.IAnalogWaveform waveform = osc as Actuators.IAnalogWaveform;
			if (osc != null && waveform == null)
			{
				throw new ArgumentException(string.Format("Actuator '{0}' can not be oscillated.", osc.Name), "osc");
			}
			// A fresh, never-signaled event stands in when the caller passes none, so the later
			// WaitOne checks need no null handling.
			cxEvent = (cxEvent ?? new System.Threading.ManualResetEvent(false));
			if (IsCanceled(cxEvent, 0))
			{
				return 0.0;
			}
			// The whole acquisition sits in one delegate so it can run either inline or on a pool
			// thread unchanged.
			Func<double> action = delegate()
			{
				// Captured before the focus is changed so the finally block can put the laser back
				// where it was.
				Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation oldIRFocusLocation = IRLaser.LaserCtrl.Focus;
				double result;
				try
				{
					// Start and end are rounded to 0.1, and the step is re-derived and rounded
					// too, so every swept wavenumber lies on a 0.1 grid; end is then recomputed
					// from the rounded step and may drift past config.End.
					double start = Math.Round(config.Start, 1);
					double end = Math.Round(config.End, 1);
					int count = config.Size;
					double step = Math.Round(Math.Round(end - start, 1) / (double)(count - 1), 1);
					end = start + (double)(count - 1) * step;
					// Trims points until the last one no longer overshoots config.End in the sweep
					// direction. Example: Start 1000, End 1000.28, Size 2 gives end 1000.3 and
					// step 0.3; 1000.3 exceeds 1000.28, so count drops to 1 and end becomes
					// 1000.0.
					if (start < end)
					{
						while (end > config.End && count > 1)
						{
							count--;
							end = start + (double)(count - 1) * step;
						}
					}
					else if (start > end)
					{
						while (end < config.End && count > 1)
						{
							count--;
							end = start + (double)(count - 1) * step;
						}
					}
					// Timing state is shared with the packet delegate below and feeds the returned
					// mean packet interval.
					DateTime? timestampFirst = null;
					DateTime? timestampLast = null;
					int tsCount = 0;
					// The acquisition thread is halted before the flags and focus change, so the
					// sweep has the hardware to itself.
					this.HaltACQThread();
					this.IRCollectingBackground = true;
					IRLaser.LaserCtrl.Focus = target;
					HSDataChannel[] channels = new HSDataChannel[]
					{
						new HSDataChannel(HSCaptureChannel.LaserPower)
					};
					// Each pass runs a complete sweep; rxDataPacketCallback receives the pass
					// number so callers can keep iterations apart.
					for (uint curIteration = 0u; curIteration < iterations; curIteration += 1u)
					{
						// A canceled pass is skipped rather than breaking out, so the loop
						// finishes quickly and the cleanup still runs.
						if (!cxEvent.WaitOne(0))
						{
							// Settings are reread on every pass, so config file changes made
							// between iterations take effect on the next sweep.
							this.RotaryPolarization = config.Polarization.GetValueOrDefault(this.RotaryPolarization);
							timestampFirst = null;
							timestampLast = null;
							tsCount = 0;
							bool isMirage = this.IsMirage;
							ConfigFileNanoIR.FastSpectraSettings fastSpectraSettings = ConfigFile<ConfigFileNanoIR>.Config.FastSpectra ?? new ConfigFileNanoIR.FastSpectraSettings();
							ConfigFileNanoIR.BackgroundSettings backgroundSettings = ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings();
							bool waitForMotors = ConfigFile<ConfigFileIR6455>.Config.WaitForMotors;
							// The inline delegate is invoked per data packet; it stamps arrival
							// times and forwards the pass number, wavenumber and samples to the
							// caller.
							this.SweepIR(start, end, count, sweepRate, baselineNoiseSamples, false, isMirage, fastSpectraSettings.PerStageBeamSteering, waitForMotors, new Func<double, double>(config.Power), config.Oversample, backgroundSettings.sampleRate.Value, backgroundSettings.sampleSize, backgroundSettings.delay.ConvertValue(Prefix.micro), cxEvent, channels, delegate(int index, double wn, HSDataChannel hschan, double[] data)
							{
								DateTime now = DateTime.Now;
								if (timestampFirst == null)
								{
									timestampFirst = new DateTime?(now);
								}
								timestampLast = new DateTime?(now);
								tsCount++;
								rxDataPacketCallback(curIteration, wn, data);
							}, null, 1, osc, oscFreq, oscAmp);
						}
					}
					// Needs at least two packets to form an interval. Example: five packets, first
					// at 0 s and last at 2 s, give 2 / 4 = 0.5 s. Timestamps are reset at each
					// pass, so the figure covers only the last pass that ran.
					if (tsCount > 1)
					{
						DateTime last = timestampLast.GetValueOrDefault(DateTime.Now);
						TimeSpan timeSpan = last - timestampFirst.GetValueOrDefault(DateTime.Now);
						result = timeSpan.TotalSeconds / (double)(tsCount - 1);
					}
					else
					{
						result = 0.0;
					}
				}
				catch (Exception ex)
				{
					// Every failure is wrapped, so callers see one message with the hardware error
					// as the inner exception.
					throw new Exception("Error collecting background.", ex);
				}
				finally
				{
					// Cleanup and focus restore are in separate try blocks so a failure in one
					// does not skip the other; errors here are shown rather than thrown, keeping
					// any original exception.
					try
					{
						this.IRAcquiring = false;
						this.IRCollectingBackground = false;
						this.IRUseStaticPolarizerPosition = false;
						this.HRCoAvgTrigConfigure(BackgroundTriggerOff);
					}
					catch (Exception ex2)
					{
						Program.ShowErrorMessage(new Exception("An error occurred while trying to clean up after background collection.", ex2), "Internal Error", null, "FastCollectBackground", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 6057);
					}
					try
					{
						IRLaser.LaserCtrl.Focus = oldIRFocusLocation;
					}
					catch (Exception ex3)
					{
						Program.ShowErrorMessage(new Exception("An error occurred while trying to restore IR-laser target position.", ex3), "Internal Error", null, "FastCollectBackground", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 6068);
					}
				}
				return result;
			};

			// With a completion callback the method returns at once and the result is delivered as
			// (exception, seconds) on a pool thread.
			if (acqCompleteCallback != null)
			{
				WaitCallback callBack = delegate(object _)
				{
					Exception exception = null;
					double result = 0.0;
					try
					{
						result = action();
					}
					catch (Exception ex)
					{
						exception = ex;
					}
					finally
					{
						try
						{
							// acqCompleteCallback is captured from the outer scope, where it has
							// already been checked, so the error-dialog branch below runs only if
							// that check changes.
							if (acqCompleteCallback != null)
							{
								acqCompleteCallback(exception, result);
							}
							else if (exception != null)
							{
								Program.ShowErrorMessage(exception, "Background Collection Error", null, "FastCollectBackground", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 6103);
							}
						}
						catch (Exception ex2)
						{
							// An exception thrown by the caller's own callback is shown instead of
							// escaping the pool thread.
							Program.ShowErrorMessage(ex2, "Serious Error", null, "FastCollectBackground", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 6108);
						}
					}
				};

				// QueueUserWorkItem returning false means nothing was scheduled and the callback
				// will never fire, so the caller is told by an exception instead.
				if (!ThreadPool.QueueUserWorkItem(callBack))
				{
					throw new Exception("Insufficient system resources.");
				}
				return 0.0;
			}
			return action();
		}

		/// <summary>
		/// Multi-channel variant: timing and delay are passed straight through, cancellation may
		/// come from any of several handles, and SweepIR handles the iterations itself instead of
		/// this method looping.
		/// </summary>
		public void FastCollectBackground(SpectraConfiguration config, int baselineNoiseSamples, double sweepRate, double timeConstantSec, double delaySec, Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation target, IEnumerable<Lorvovia.Data.DataChannel> acqChannels, IEnumerable<System.Threading.WaitHandle> cxEvents, Action<int, Lorvovia.Data.DataChannel, double[], double[], double[]> rxDataPacketCallback, Action<Exception> acqCompleteCallback, bool biDirectional = false, int iterations = 1, INanoIRProviderLS hwProvider = null)
		{
			if (biDirectional)
			{
				throw new NotSupportedException("Bi-directional background option is not yet supported.");
			}
			if (iterations < 1)
			{
				throw new ArgumentOutOfRangeException("The 'iterations' parameter must be >= 1 when collecting backgrounds.");
			}
			// The synchronous path holds the real work; the asynchronous path below just re-enters
			// this method on a pool thread with a null callback.
			if (acqCompleteCallback == null)
			{
				Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation oldIRFocusLocation = IRLaser.LaserCtrl.Focus;
				try
				{
					double start = Math.Round(config.Start, 1);
					double end = Math.Round(config.End, 1);
					int count = config.Size;
					double step = Math.Round(Math.Round(end - start, 1) / (double)(count - 1), 1);
					end = start + (double)(count - 1) * step;
					if (start < end)
					{
						while (end > config.End && count > 1)
						{
							count--;
							end = start + (double)(count - 1) * step;
						}
					}
					else if (start > end)
					{
						while (end < config.End && count > 1)
						{
							count--;
							end = start + (double)(count - 1) * step;
						}
					}
					// The flag and focus are set before the cancel check, so even an early return
					// passes through the finally block that clears them.
					this.IRCollectingBackground = true;
					IRLaser.LaserCtrl.Focus = target;
					if (IsCanceled(cxEvents, 0))
					{
						return;
					}
					this.RotaryPolarization = config.Polarization.GetValueOrDefault(this.RotaryPolarization);
					bool isMirage = this.IsMirage;
					ConfigFileNanoIR.FastSpectraSettings fastSpectraSettings = ConfigFile<ConfigFileNanoIR>.Config.FastSpectra ?? new ConfigFileNanoIR.FastSpectraSettings();
					bool waitForMotors = ConfigFile<ConfigFileIR6455>.Config.WaitForMotors;
					// Unlike the first overload, iterations, channels and the packet callback go
					// straight to SweepIR, and no trigger reset follows in the cleanup.
					this.SweepIR(start, end, count, sweepRate, baselineNoiseSamples, false, timeConstantSec, delaySec, isMirage, fastSpectraSettings.PerStageBeamSteering, waitForMotors, new Func<double, double>(config.Power), iterations, cxEvents, acqChannels, rxDataPacketCallback, null, hwProvider, 0);
				}
				catch (Exception ex)
				{
					throw new Exception("Error collecting background.", ex);
				}
				finally
				{
					try
					{
						this.IRAcquiring = false;
						this.IRCollectingBackground = false;
						this.IRUseStaticPolarizerPosition = false;
					}
					catch (Exception ex2)
					{
						Program.ShowErrorMessage(new Exception("An error occurred while trying to clean up after background collection.", ex2), "Internal Error", null, "FastCollectBackground", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 6240);
					}
					try
					{
						IRLaser.LaserCtrl.Focus = oldIRFocusLocation;
					}
					catch (Exception ex3)
					{
						Program.ShowErrorMessage(new Exception("An error occurred while trying to restore IR-laser target position.", ex3), "Internal Error", null, "FastCollectBackground", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 6251);
					}
				}
				return;
			}
			// Exceptions from the inner call, including argument errors, reach the caller only
			// through acqCompleteCallback(exception); a null argument means success.
			WaitCallback callBack = delegate(object _)
			{
				Exception exception = null;
				try
				{
					this.FastCollectBackground(config, baselineNoiseSamples, sweepRate, timeConstantSec, delaySec, target, acqChannels, cxEvents, rxDataPacketCallback, null, biDirectional, iterations, hwProvider);
				}
				catch (Exception ex)
				{
					exception = ex;
				}
				finally
				{
					try
					{
						acqCompleteCallback(exception);
					}
					catch (Exception ex2)
					{
						Program.ShowErrorMessage(ex2, "Error", null, "FastCollectBackground", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 6292);
					}
				}
			};
			if (!ThreadPool.QueueUserWorkItem(callBack))
			{
				throw new Exception("Insufficient system resources.");
			}
		}

		/// <summary>
		/// Steps the laser to each included wavenumber, lets it settle, then arms the boxcar and
		/// averages captured blocks before handing one averaged array per point to the caller; an
		/// optional actuator oscillates only while each point is measured.
		/// </summary>
		public void CollectSteppedBackground(SpectraConfiguration config, Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation target, System.Threading.WaitHandle cxEvent, Action<uint, double, double[]> rxDataPacketCallback, Action<Exception> acqCompleteCallback, bool biDirectional = false, int iterations = 1, Actuators.IActuator osc = null, double oscFreq = 0.0, double oscAmp = 0.0)
		{
			if (acqCompleteCallback == null)
			{
				Actuators.IAnalogWaveform waveform = osc as Actuators.IAnalogWaveform;
				if (osc != null && waveform == null)
				{
					throw new ArgumentException(string.Format("Actuator '{0}' can not be oscillated.", osc.Name), "osc");
				}
				try
				{
					// Every exception raised in this block, validation included, is rethrown
					// wrapped as "Failed to start background collection."
					cxEvent = (cxEvent ?? new System.Threading.ManualResetEvent(false));
					if (!IsCanceled(cxEvent, 0))
					{
						if (biDirectional)
						{
							throw new NotSupportedException("Bi-directional background option is not yet supported.");
						}
						if (config.Increment == 0.0)
						{
							throw new ArgumentOutOfRangeException("increment");
						}
						// The ratio must be positive, so the increment's sign has to match the
						// sweep direction; a zero or reversed range is rejected.
						if ((config.End - config.Start) / config.Increment <= 0.0)
						{
							throw new ArgumentOutOfRangeException("numPoints");
						}
						ILaserControl laserController = LaserController;
						if (laserController == null)
						{
							throw new Exception("Laser controller not found.");
						}
						if (laserController.Boxcar == null)
						{
							throw new Exception("Boxcar controller not found.");
						}
						List<Exception> errors = new List<Exception>();
						try
						{
							HSCaptureChannel hschannel = HSCaptureChannel.LaserPower;
							// Acquisition is halted and the deflection gain set to 1.0 before the
							// laser and boxcar are configured.
							this.HaltACQThread();
							this.IRDeflGain = 1.0;
							Averager averager = new Averager();
							// Oversample values up to 8 give Configure(1); above that the count
							// doubles per step, so Oversample 10 gives Configure(4).
							averager.Configure(1 << Math.Max(0, config.Oversample - 8));
							// Pulse settings are changed only on lasers that report pulse-rate
							// support; each value left null in the config keeps the laser's
							// current setting.
							ManagerRealTimeNanoIR.PulseParams pulseParams = this.IRSupportsPulseRate ? this.GetPulseParameters() : null;
							if (pulseParams != null)
							{
								pulseParams.PulseRate_kHz = config.PulseRate.GetValueOrDefault(pulseParams.PulseRate_kHz);
								pulseParams.DutyCycle_Percent = config.DutyCycle.GetValueOrDefault(pulseParams.DutyCycle_Percent);
								pulseParams.PulseWidth_ns = config.PulseWidth.GetValueOrDefault(pulseParams.PulseWidth_ns);
								this.SetPulseParameters(pulseParams, null);
							}
							BeamSteeringControl beamSteeringControl = new BeamSteeringControl
							{
								Target = ConvertFocusLocation(target),
								Wavenumber = config.Start,
								Power = config.StartPower,
								Polarization = config.Polarization.GetValueOrDefault(0.0),
								UseSoftOffsets = true,
								BlockBeam = false,
								Exclude = null
							};
							ConfigFileNanoIR.BackgroundSettings backgroundSettings = ConfigFile<ConfigFileNanoIR>.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings();
							// The boxcar trigger follows the IR6455 config: laser pulses when
							// Trig2LaserPulseEnabled is set, otherwise the trigger box; manual
							// re-arm means each capture must be armed by Arm below.
							BoxcarControl boxcarControl = new BoxcarControl
							{
								Coaverages = HardwareInterfaceNanoIR6455.CoAvgLog2ToCoAvg(config.Oversample),
								SampleRateHz = backgroundSettings.sampleRate.Value,
								SampleSize = backgroundSettings.sampleSize,
								CaptureDelayUs = backgroundSettings.delay.ConvertValue(Prefix.micro),
								Trigger = ((!ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseEnabled) ? CoAvgTrigger.CoAvgTrigSrcTrigBox : CoAvgTrigger.CoAvgTrigSrcLaser),
								ReArm = CoAvgReArm.Manual,
								SettleTime = TimeSpan.FromMilliseconds((double)ConfigFile<ConfigFileIR6455>.Config.SettleTime),
								FFTEnable = false
							};
							laserController.Start(beamSteeringControl, null, cxEvent, null);
							laserController.Boxcar.Configure(boxcarControl, false, cxEvent, null);
							// The oscillator is stopped and, if enabled, exercised once before the
							// sweep, then stopped again so each point starts from rest.
							if (waveform != null)
							{
								waveform.StopWaveform();
								waveform.WaitStopped(TimeSpan.FromSeconds(6.0), cxEvent);
								if (waveform.ExerciseEnable)
								{
									waveform.Exercise(1, cxEvent);
									waveform.WaitStopped(TimeSpan.FromSeconds(6.0), cxEvent);
								}
								waveform.StopWaveform();
							}
							for (uint iteration = 0u; iteration < iterations; iteration += 1u)
							{
								int numPoints = config.NumPoints;
								for (int i = 0; i < numPoints; i++)
								{
									double wavenumberByIndex = config.GetWavenumberByIndex(i);
									// A wavenumber excluded by the config or rejected by the laser
									// is not measured; the else branch still sends an empty array,
									// so callers get one packet per index.
									if (config.IsWavenumberIncluded(wavenumberByIndex) && laserController.ValidWavenumber(wavenumberByIndex))
									{
										beamSteeringControl.Wavenumber = wavenumberByIndex;
										beamSteeringControl.Power = config.Power(wavenumberByIndex);
										laserController.TuneTo(beamSteeringControl, cxEvent, null);
										if (waveform != null)
										{
											waveform.WaitStopped(TimeSpan.FromSeconds(6.0), cxEvent);
											waveform.StartWaveform(oscFreq, waveform.Value, oscAmp);
										}
										// The settle time is spent waiting on the cancel event, so
										// a cancel during settling returns at once.
										if (IsCanceled(cxEvent, boxcarControl.SettleTime))
										{
											return;
										}
										averager.Reset();
										while (!averager.IsReady)
										{
											// Data already waiting before arming would be stale,
											// so it is treated as an error instead of being
											// averaged.
											if (laserController.Boxcar.DataReady(hschannel) > 0)
											{
												throw new Exception("Boxcar FIFO is unexpectedly full.");
											}
											// After arming, readiness is polled in 50 ms cancel
											// waits until the boxcar reports data or the event is
											// signaled.
											laserController.Boxcar.Arm();
											do
											{
											}
											while (0 >= laserController.Boxcar.DataReady(hschannel) && !IsCanceled(cxEvent, TimeSpan.FromMilliseconds(50.0)));
											if (IsCanceled(cxEvent, 0))
											{
												return;
											}
											double[] data = laserController.Boxcar.GetData(hschannel);
											// A null or empty block is rejected so the averager
											// never receives empty data.
											if (data == null || data.Count<double>() <= 0)
											{
												throw new Exception("Invalid boxcar data received.");
											}
											averager.Push(data);
										}
										// The oscillator runs only during the capture; it is
										// stopped before the averaged result is reported.
										if (waveform != null)
										{
											waveform.StopWaveform();
											waveform.WaitStopped(TimeSpan.FromSeconds(6.0), cxEvent);
										}
										if (rxDataPacketCallback != null)
										{
											rxDataPacketCallback(iteration, wavenumberByIndex, averager.Pull());
										}
									}
									else if (rxDataPacketCallback != null)
									{
										rxDataPacketCallback(iteration, wavenumberByIndex, new double[0]);
									}
								}
							}
						}
						catch (Exception error)
						{
							errors.Add(error);
						}
						// Errors are collected and rethrown after the try, so the outer catch
						// wraps them and the finally still stops the waveform.
						if (errors.Any<Exception>())
						{
							throw (errors.Count > 1) ? new AggregateException(errors) : errors.First<Exception>();
						}
					}
				}
				catch (Exception ex)
				{
					throw new Exception("Failed to start background collection.", ex);
				}
				finally
				{
					// This runs on every exit, including cancel returns and errors, so the
					// actuator is always left stopped; failures here are shown instead of thrown.
					try
					{
						if (waveform != null)
						{
							waveform.StopWaveform();
							waveform.WaitStopped(TimeSpan.FromSeconds(6.0), cxEvent);
							if (waveform.ExerciseEnable)
							{
								waveform.Exercise(1, cxEvent);
								waveform.WaitStopped(TimeSpan.FromSeconds(6.0), cxEvent);
							}
							waveform.StopWaveform();
						}
					}
					catch (Exception ex2)
					{
						Program.ShowErrorMessage(new Exception("An error occurred while trying halt oscillator waveform.", ex2), "Actuator Error", null, "CollectSteppedBackground", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 6532);
					}
				}
				return;
			}
			// As with the other routines, the pool thread re-enters this method synchronously and
			// passes any exception, or null on success, to acqCompleteCallback.
			WaitCallback callBack = delegate(object _)
			{
				Exception exception = null;
				try
				{
					this.CollectSteppedBackground(config, target, cxEvent, rxDataPacketCallback, null, biDirectional, iterations, osc, oscFreq, oscAmp);
				}
				catch (Exception ex)
				{
					exception = ex;
				}
				finally
				{
					try
					{
						acqCompleteCallback(exception);
					}
					catch (Exception ex2)
					{
						Program.ShowErrorMessage(ex2, "Error", null, "CollectSteppedBackground", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\NanoIR\\ManagerRealTimeNanoIR.cs", 6570);
					}
				}
			};
			// If queuing fails, the method throws and acqCompleteCallback is never invoked.
			if (!ThreadPool.QueueUserWorkItem(callBack))
			{
				throw new Exception("Insufficient system resources.");
			}
		}
	}
}
