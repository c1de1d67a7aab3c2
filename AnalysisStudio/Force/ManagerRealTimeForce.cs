/*
 * Runs force-distance curve acquisitions on the configured force controller and hands the sampled
 * data to registered consumers. Start resets the shared cancel event, pushes trigger and TTL
 * settings, and calls CurveAcquire with CompleteSweep as its completion callback, so the work is
 * queued on the thread pool. The worker polls the provider line by line and pulls samples both
 * from the controller and from the Zurich stream. It forwards each packet to the consumers and to
 * any compound channels. Stop and Abort end the run through the provider; Abort also signals the
 * cancel event the loop polls. CompleteSweep then finishes the run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Zurich;

namespace AnalysisStudio.Force
{
	public class ManagerRealTimeForce : ManagerRealTime
	{
		private DirectorOfRealtimeManagement rtDirector;
		public event Action SweepBegin;
		public event Action IterationComplete;
		private List<IForceDistanceConsumer> dataTargets = new List<IForceDistanceConsumer>();
		/// <summary>
		/// Cancel signal shared between Start, Abort and the acquisition loop: Start resets it,
		/// Abort sets it, and the loop checks it between packets and polls.
		/// </summary>
		private System.Threading.ManualResetEvent cxEvent = new System.Threading.ManualResetEvent(false);

		public ManagerRealTimeForce(DirectorOfRealtimeManagement rtDirector)
		{
			this.AcquisitionTitle = "Force Curve";

			this.rtDirector = rtDirector;
			this.ZIStream = new Sweep.ZurichDataStream();

			RegistryRestoreState();
		}

		~ManagerRealTimeForce()
		{
			RegistrySaveState();
		}

		private Sweep.ZurichDataStream ZIStream
		{
			get;
			set;
		}
		private Lorvovia.Zurich.ZurichAPI ZI
		{
			get;
			set;
		}
		private HardwareInterfaceForce HardwareInterface
		{
			get;
			set;
		}
		/// <summary>
		/// Null when the hardware interface does not implement IForceDistanceProvider; IsRunning
		/// checks for that, while the other callers here use it directly.
		/// </summary>
		private IForceDistanceProvider ForceProvider
		{
			get
			{
				return this.HardwareInterface as IForceDistanceProvider;
			}
		}

		public override void Initialize()
		{
			if(!this.ControllerConnect())
				throw new Exception("Error establishing connection to Force RTM.");
		}
		public override void LoadHardwareConfig()
		{
			// Force
			try
			{
				// Only the IR6455 controller is supported; any other setting throws
				// NotSupportedException, which the catch below wraps.
				if(ConfigFile<ConfigFileHardware>.Config.Controller.Equals(ControllerConfig.IR6455))
					this.HardwareInterface = new HardwareInterfaceForce6455(this.rtDirector.Hardware.IR6455);
				else
					throw new NotSupportedException();

				this.HardwareInterface.Configure(ConfigFile<ConfigFileHardware>.Config);
				// Hardware settings are pushed only when the interface is already connected.
				if(this.IsInitialized())
				{
					this.DoUpdateHardware();
				}
			}
			catch(Exception inner)
			{
				throw new Exception("Error initializing force-curve module.", inner);
			}
		}
		public override void Connect()
		{
			if(!this.ControllerConnect())
				throw new Exception("Error establishing connection to Force RTM.");
		}
		public override void Disconnect()
		{
			try
			{
				if(!this.ControllerDisconnect())
					throw new Exception("Controller is not responding.");
			}
			catch(Exception ex)
			{
				Program.ShowErrorMessage(ex, "Controller Error");
			}
			finally
			{
				// Runs whether or not the disconnect succeeded, so the controls are disabled
				// either way.
				this.DoDisableControls(true);
			}
		}

		public override bool IsInitialized()
		{
			if(null == this.HardwareInterface)
				return false;

			return this.HardwareInterface.IsConnected();
		}
		public override bool ControllerConnected()
		{
			if(null == this.HardwareInterface)
				return false;

			return this.HardwareInterface.IsConnected();
		}
		/// <summary>
		/// Requires LoadHardwareConfig to have created HardwareInterface first.
		/// </summary>
		public override bool ControllerConnect()
		{
			return this.HardwareInterface.Connect();
		}
		public override bool ControllerDisconnect()
		{
			return this.HardwareInterface.Disconnect();
		}

		/// <summary>
		/// Duplicates are ignored, and consumers are notified in the order they registered.
		/// </summary>
		public void RegisterDataTarget(IForceDistanceConsumer obj)
		{
			if(!this.dataTargets.Contains(obj))
				this.dataTargets.Add(obj);
		}
		public void UnregisterDataTarget(IForceDistanceConsumer obj)
		{
			if(this.dataTargets.Contains(obj))
				this.dataTargets.Remove(obj);
		}
		private void ClearAllDataTargets()
		{
			this.dataTargets.Clear();
		}
		private void DataTargetsBeginNotify(ForceCurveParameters sweepParameters)
		{
			foreach(IForceDistanceConsumer obj in this.dataTargets)
				obj.DataBegin(sweepParameters);
		}
		private void DataTargetsReceiveNotify(uint lineNumber, Lorvovia.Data.DataChannel acqChannel, double[] data, double lineZStart, double lineZEnd)
		{
			foreach(IForceDistanceConsumer obj in this.dataTargets)
				obj.ReceiveData(lineNumber, acqChannel, data, lineZStart, lineZEnd);
		}
		private void DataTargetsCompleteNotify()
		{
			foreach(IForceDistanceConsumer obj in this.dataTargets)
				obj.DataComplete();
		}

		public void LoadHardware(ZurichAPI zi)
		{
			this.ZIStream.LoadHardware(this.ZI = zi);
		}

		public bool IsRunning
		{
			get
			{
				// Relies on the ForceState enum order: any state whose value is not greater than
				// RUNNING counts as running.
				return (null != this.ForceProvider) && (ForceState.RUNNING >= this.ForceProvider.State);
			}
		}
		public bool IsContinuouslyRunning
		{
			get;
			private set;
		}

		public void SetMaxDeflection(double maxDeflection, double maxFreeAirDeflection)
		{
			this.ForceProvider.SetSafetyLimits(maxDeflection, maxFreeAirDeflection);
		}
		public void ConfigTTLSync()
		{
			this.HardwareInterface.UpdateTTLPulse();
		}
		public void UpdateForceLimit(Lorvovia.Data.DataChannel triggerChannel, ForceLimitMode triggerMode, ForceLimitPolarity triggerPol, double triggerValue)
		{
			this.ForceProvider.ConfigureTrigger(triggerChannel, triggerMode, triggerPol, triggerValue);
		}
		public void Start(ForceCurveParameters forceParams)
		{
			try
			{
				this.cxEvent.Reset();

				this.ConfigTTLSync();

				// A negative iteration count means the run repeats until it is stopped.
				this.IsContinuouslyRunning = (0 > forceParams.NumIterations);

				this.DoDisableControls(true);
				this.DataTargetsBeginNotify(forceParams);
				this.BeginNotify();

				this.UpdateForceLimit(forceParams.TriggerChannel, forceParams.TriggerMode, forceParams.TriggerPolarity, forceParams.TriggerValue);
				// Because CompleteSweep is passed as the completion callback, CurveAcquire queues
				// the work on the thread pool and returns at once.
				this.CurveAcquire(forceParams.ZStart, forceParams.ZRange, forceParams.FreqHz, forceParams.AcqChannels, forceParams.Resolution, this.cxEvent, this.DataTargetsReceiveNotify, this.IterationCompleteNotify, this.CompleteSweep, forceParams.NumIterations);
			}
			catch(Exception ex)
			{
				throw new Exception("Failed to start force-curve data acquisition.", ex);
			}
		}
		public void Stop()
		{
			this.ForceProvider.Stop(false);
		}
		public void Abort()
		{
			this.cxEvent.Set();
			this.ForceProvider.Stop(true);
		}

		/// <summary>
		/// With a null acqCompleteCallback this runs the whole acquisition on the calling thread
		/// and throws on failure. Otherwise it queues a call to itself with a null callback and
		/// reports the result through acqCompleteCallback.
		/// </summary>
		public void CurveAcquire(double zStart, double zRange, double freqHz, List<DataChannel> acqChannels, int resolution, System.Threading.WaitHandle cxEvent, Action<uint/*lineNumber*/, DataChannel/*acqChannel*/, double[]/*data*/, double/*lineZStart*/, double/*lineZEnd*/> rxDataPacketCallback, Action iterationCompleteCallback, Action<Exception> acqCompleteCallback, int numIterations = 1)
		{
			if(null == rxDataPacketCallback)
				throw new ArgumentNullException();

			if(null == acqCompleteCallback)
			{
				try
				{
					// A null cancel handle is replaced with an unsignalled event, so the loop then
					// ends only when the provider leaves its running states.
					cxEvent = cxEvent ?? new System.Threading.ManualResetEvent(false);
					if(cxEvent.WaitOne(0))
						return;

					List<Exception> errors = new List<Exception>();

					IForceDistanceProvider provider = this.ForceProvider;
					bool isUnwrapping = true;
					// Splits the requested channels into controller-sourced, Zurich-sourced and
					// compound channels, each handled separately below.
					DataChannel[] lorvoviaChannels = DataChannel.LorvoviaSourceChannels(acqChannels).ToArray();
					DataChannel[] ziChannels = DataChannel.ZISourceChannels(acqChannels).ToArray();
					CompoundChannel[] compoundChannels = ((DataChannel.CompoundChannels(acqChannels).Select(ch => ch.CreateChannel())).Cast<CompoundChannel>()).ToArray();

					try
					{
						this.ZIStream.UnregisterAllChannels();
						if(this.ZIStream.IsActive)
						{
							this.ZIStream.RegisterChannels(ziChannels);
							this.ZIStream.StreamStart();
						}

						provider.Start(freqHz, resolution, zStart, zRange, lorvoviaChannels, numIterations);
					}
					catch(Exception ex)
					{
						// Stream cleanup on a failed start is best effort; its own errors are
						// dropped so the start error is the one reported.
						try
						{
							if(this.ZIStream.IsActive)
							{
								this.ZIStream.StreamStop();
								this.ZIStream.UnregisterAllChannels();
							}
						}
						catch {}

						throw new Exception("Failed to start force curve.", ex);
					}

					uint currentLineNumber = 0;
					// Number of samples already delivered for each line, so each poll only fetches
					// what is new.
					Dictionary<uint/*lineNumber*/, uint> dataCount = new Dictionary<uint, uint>()
					{
						[currentLineNumber] = 0u
					};
					Dictionary<DataChannel, double> unwrapPreviousVal = new Dictionary<DataChannel, double>();
					ForceState state;
					bool newLine;
					ForceLineInfo curLineInfo;
					try
					{
						do
						{
							state = provider.State;
							// Captured before the data is read, so the rest of the current line is
							// drained before the loop moves to the next one.
							newLine = (provider.CurrentLineNumber != currentLineNumber);

							curLineInfo = provider.GetLineInfo(currentLineNumber);
							if(curLineInfo.DataLength > dataCount[currentLineNumber])
							{
								foreach(DataChannel ch in lorvoviaChannels)
								{
									uint j = dataCount[currentLineNumber];

									while(!cxEvent.WaitOne(0) && (j < curLineInfo.DataLength))
									{
										// Asks for everything still undelivered on this line. For
										// example, DataLength 100 with 40 already delivered
										// requests 60 samples from DataStartIndex + 40; j then
										// grows by however many come back.
										double[] chData = provider.GetData(ch, (curLineInfo.DataStartIndex + j), (curLineInfo.DataLength - j));
										if(string.Equals("cafm", ch.DataSignal, StringComparison.InvariantCultureIgnoreCase))
										{
											for(int i = 0; i < chData.Length; i++)
												chData[i] *= this.rtDirector.AFM.CAFMSampleScalar;
										}

										// The last unwrapped value is kept per channel so phase
										// stays continuous across packets; the first packet is
										// seeded with its own first sample.
										if(isUnwrapping && ch.IsPhaseChannel)
										{
											double prevVal = (unwrapPreviousVal.ContainsKey(ch) ? unwrapPreviousVal[ch] : chData[0]);
											Sweep.ManagerRealTimeSweep.UnwrapPhase(chData, ref prevVal);
											unwrapPreviousVal[ch] = prevVal;
										}

										j += (uint)Math.Max(0, chData.Length);

										// Source channels that were not requested themselves are
										// not forwarded directly; they only feed compound
										// channels.
										if(acqChannels.Contains(ch))
											rxDataPacketCallback(curLineInfo.LineNumber, ch, chData, curLineInfo.ZStart, curLineInfo.ZEnd);

										foreach(CompoundChannel compCh in compoundChannels)
										{
											// A null result means the compound channel cannot yet
											// produce output from the data it has.
											double[] compData = compCh.AddData(currentLineNumber, ch, chData);

											if(null != compData)
												rxDataPacketCallback(curLineInfo.LineNumber, compCh.DataChannel, compData, curLineInfo.ZStart, curLineInfo.ZEnd);
										}
									}
								}
								foreach(DataChannel ch in ziChannels)
								{
									uint j = dataCount[currentLineNumber];

									while(!cxEvent.WaitOne(0) && (j < curLineInfo.DataLength))
									{
										// Zurich data is pulled only once the whole rest of the
										// line is buffered. Until then the loop waits up to 50 ms,
										// or less if cancelled, and checks again.
										if(this.ZIStream.DataCount(ch) >= (curLineInfo.DataLength - j))
										{
											double[] data = this.ZIStream.PullData(ch, ((int)(curLineInfo.DataLength - j)));
											if(isUnwrapping && ch.IsPhaseChannel)
											{
												double prevVal = (unwrapPreviousVal.ContainsKey(ch) ? unwrapPreviousVal[ch] : data[0]);
												Sweep.ManagerRealTimeSweep.UnwrapPhase(data, ref prevVal);
												unwrapPreviousVal[ch] = prevVal;
											}

											j += (uint)Math.Max(0, data.Length);

											if(acqChannels.Contains(ch))
												rxDataPacketCallback(curLineInfo.LineNumber, ch, data, curLineInfo.ZStart, curLineInfo.ZEnd);

											foreach(CompoundChannel compCh in compoundChannels)
											{
												double[] compData = compCh.AddData(currentLineNumber, ch, data);

												if(null != compData)
													rxDataPacketCallback(curLineInfo.LineNumber, compCh.DataChannel, compData, curLineInfo.ZStart, curLineInfo.ZEnd);
											}
										}
										else
											cxEvent.WaitOne(TimeSpan.FromMilliseconds(50.0)); // Wait for samples
									}
								}
								// Marks the line as delivered up to the length seen in this poll,
								// even if cancellation cut the channel loops short.
								dataCount[currentLineNumber] = curLineInfo.DataLength;
							}

							if(newLine)
							{
								// Lines come in pairs, and an odd line ends an iteration. Jumping
								// to the provider's line with its low bit cleared realigns to an
								// even line: if the provider reports 5, tracking resumes at 4.
								if(1 == (currentLineNumber % 2))
								{
									if(null != iterationCompleteCallback)
										iterationCompleteCallback();

									// Ignore updates to line number that are beyond the current iteration.
									// There may be differences in state transition times that result in line number running ahead.
									currentLineNumber = provider.CurrentLineNumber & 0xfffffffe;
								}
								else
									currentLineNumber++;
								dataCount[currentLineNumber] = 0; // Initialize counter for new line.
							}

							// Ends once the provider has left the running states (TRIGGERED
							// excepted), but only after any pending line change is handled, so the
							// last line's data is delivered.
							if(!newLine && (ForceState.RUNNING < state) && (ForceState.TRIGGERED != state)) // State.Failed, State.Aborted, etc.
								break;
						} while(!cxEvent.WaitOne(TimeSpan.FromMilliseconds(50.0)));
					}
					catch(Exception ex)
					{
						errors.Add(new Exception("Data acquisisiton error.", ex));
					}
					finally
					{
						try
						{
							// The provider is stopped on every exit path, including normal
							// completion and cancellation.
							provider.Stop(true);
						}
						catch(Exception ex)
						{
							errors.Add(new Exception("Controller sweep error.", ex));
						}

						try
						{
							if(this.ZIStream.IsActive)
							{
								this.ZIStream.StreamStop();
								this.ZIStream.UnregisterAllChannels();
							}
						}
						catch(Exception ex)
						{
							errors.Add(new Exception("Zurich Instruments device error.", ex));
						}

						// Cleanup errors and loop errors are collected so none is lost: one error
						// is rethrown as it is, and several are rethrown together as an
						// AggregateException.
						switch(errors.Count)
						{
							case 0:
								break;
							case 1:
								throw errors[0];
							default:
								throw new AggregateException(errors);
						}
					}
				}
				catch(Exception ex)
				{
					throw new Exception("Force-curve 'Acquire' error.", ex);
				}
			}
			else if(!System.Threading.ThreadPool.QueueUserWorkItem(_ =>
			{
				Exception error = null;
				try
				{
					this.CurveAcquire(zStart, zRange, freqHz, acqChannels, resolution, cxEvent, rxDataPacketCallback, iterationCompleteCallback, null, numIterations);
				}
				catch(Exception ex)
				{
					error = ex;
				}
				finally
				{
					try
					{
						acqCompleteCallback(error);
					}
					catch(Exception ex)
					{
						Program.ShowErrorMessage(ex, "Error");
					}
				}
			}))
			{
				// QueueUserWorkItem returning false means the work was never queued, so no
				// completion callback will follow.
				throw new Exception("Insufficient system resources.");
			}
		}

		private void BeginNotify()
		{
			// Copying the delegate to a local first means a handler removed after the null check
			// cannot cause a null call.
			var handler = this.SweepBegin;
			if(null != handler)
				handler.Invoke();
		}
		private void IterationCompleteNotify()
		{
			var handler = this.IterationComplete;
			if(null != handler)
				handler.Invoke();
		}
		/// <summary>
		/// Called from the worker thread, so it re-enters itself on the UI thread through a
		/// blocking Invoke. It then clears the continuous flag and notifies the consumers. In array
		/// mode it requests the next scan instead of re-enabling the controls, and shows any error
		/// last.
		/// </summary>
		private void CompleteSweep(Exception err)
		{
			if(Program.TheMainForm.InvokeRequired)
			{
				Program.TheMainForm.Invoke((Action<Exception>)CompleteSweep, err);
				return;
			}

			this.IsContinuouslyRunning = false;

			this.DataTargetsCompleteNotify();

			this.ScanCompleteNotify();

			if(this.ArrayMode)
				this.ArrayNextScanRequestNotify();
			else
				this.DoEnableControls();

			if(null != err)
				Program.ShowErrorMessage(err, "Error");
		}

	}

	/// <summary>
	/// Settings for one force-curve run, passed to Start and to the consumers' DataBegin.
	/// </summary>
	public class ForceCurveParameters : ICloneable
	{
		public double ZStart;
		public double ZRange;
		public double FreqHz;
		public List<DataChannel> AcqChannels;
		public int Resolution;
		public int NumIterations;
		public Lorvovia.Data.DataChannel TriggerChannel;
		public ForceLimitMode TriggerMode;
		public ForceLimitPolarity TriggerPolarity;
		public double TriggerValue;
		public System.DateTime TimeStamp;

		public ForceCurveParameters()
		{
		}
		public ForceCurveParameters(ForceCurveParameters obj)
			: this()
		{
			this.Copy(obj);
		}

		public double SweepRate
		{
			get
			{
				// Time for one half cycle, i.e. one stroke through ZRange. With FreqHz 2 and
				// ZRange 10, T_s is 0.25 s and the rate is 40 Z units per second.
				double T_s = (0.5 / FreqHz); // [s]
				return Math.Abs(ZRange / T_s);
			}
		}
		public double DataRate
		{
			get
			{
				double T_s = (0.5 / FreqHz); // [s]
				// Sample intervals per stroke divided by its duration. With Resolution 101 and
				// FreqHz 2: 100 / 0.25 = 400 samples per second.
				return ((Resolution - 1) / T_s);
			}
		}
		public bool IsContinuous
		{
			get
			{
				return (0 > NumIterations);
			}
		}

		public void Copy(ForceCurveParameters obj)
		{
			ZStart = obj.ZStart;
			ZRange = obj.ZRange;
			FreqHz = obj.FreqHz;
			// A new list is built so the copy's channel list is separate from the source's; the
			// channels themselves are added as they are. A null AcqChannels in the source throws
			// here.
			AcqChannels = new List<DataChannel>();
			AcqChannels.AddRange(obj.AcqChannels.ToArray());
			Resolution = obj.Resolution;
			NumIterations = obj.NumIterations;
			TriggerChannel = obj.TriggerChannel;
			TriggerMode = obj.TriggerMode;
			TriggerPolarity = obj.TriggerPolarity;
			TriggerValue = obj.TriggerValue;
			TimeStamp = obj.TimeStamp;
		}
		public object Clone()
		{
			// Cloning goes through the copy constructor, so it follows the same rules as Copy.
			return new ForceCurveParameters(this);
		}
	}

}
