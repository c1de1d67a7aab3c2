/*
 * Adapts a 6455 USB controller to the SNOM hardware interface. It connects, picks the command
 * format from the firmware and FPGA versions, drives an optional reference-arm attenuator built
 * from configuration, and runs a soft-triggered acquisition on up to four slots. SetupTriggeredAcq
 * fills chanIndex with each channel's slot, and PullData uses that map with dataCounts to return
 * only samples it has not yet returned. Setup must therefore come before PullData, and
 * ClearTriggeredAcq or a new setup empties both maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using AnalysisStudio.NanoIR;

namespace AnalysisStudio.SNOM
{
	/// <summary>Interface for 6455a-based SNOM hardware.</summary>
	class HardwareInterfaceSNOM6455 : IHardwareInterfaceSNOM, ISNOMProvider
	{
		/// <summary>
		/// Supplied by the constructor; the constructor does not connect it, Connect does.
		/// </summary>
		Ir6455Usb Controller;
		/// <summary>
		/// Null whenever configuration lists no motors or initialization failed, which makes
		/// HasRefArmAttenuator false.
		/// </summary>
		CompoundAttenuator refArmAttenuator;
		List<AttenPosition> refArmPositions;

		// Index corresponding to each of the available channels. [0-3]
		Dictionary<DataChannel, int> chanIndex = new Dictionary<DataChannel, int>();

		// Latest sample count for each channel.
		Dictionary<DataChannel, uint> dataCounts = new Dictionary<DataChannel, uint>();

		/// <summary>
		/// Only stores the controller; no hardware calls happen until Connect.
		/// </summary>
		public HardwareInterfaceSNOM6455(Ir6455Usb irUsb)
		{
			Controller = irUsb;
		}

		public ConfigFileSNOM Config { get { return ConfigFileSNOM.Config; } }

		#region Reference-Arm Attenuator

		// Builds the attenuator positions from the configuration and initializes the attenuator.
		void InitializeRefArmAttenuator()
		{
			try
			{
				// Same motor test as Connect, so a direct call still falls back to no attenuator.
				bool hasSteppers = Config.RefArmAttenuator != null
					&& Config.RefArmAttenuator.Motors != null
					&& Config.RefArmAttenuator.Motors.Length > 0;

				if (hasSteppers)
				{
					// Each configured power position becomes a selectable AttenPosition, keeping
					// its label and power.
					refArmPositions = Config.RefArmAttenuator.PowerPositions.Select(p => new AttenPosition() { name = p.Label, value = p.Power }).ToList();
					refArmAttenuator = new CompoundAttenuator();
					refArmAttenuator.Initialize(Controller, Config.RefArmAttenuator, true);
				}
				else
				{
					refArmPositions = null;
					refArmAttenuator = null;
				}
			}
			catch (Exception ex)
			{
				// The failure is reported but not rethrown, so Connect still succeeds without an
				// attenuator.
				Program.ShowErrorMessage(new Exception("Unable to initialize SNOM ref-arm attenuator.", ex));
				refArmPositions = null;
				refArmAttenuator = null;
			}
		}

		#endregion

		#region Local-Member Implementations

		/// <summary>
		/// Maps the interface trigger option to the controller's option; any unlisted value throws.
		/// </summary>
		AcqTriggerOption Convert(AcqTrigger value)
		{
			switch (value)
			{
				case AcqTrigger.AcqStart:
					return AcqTriggerOption.AcqStart;
				case AcqTrigger.DataPoint:
					return AcqTriggerOption.DataPoint;
				case AcqTrigger.None:
					return AcqTriggerOption.None;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Values cast from acqGetState; any number outside this set reaches the throw in
		/// IsAcqComplete.
		/// </summary>
		enum IR6455AcqState : int
		{
			STARTING = 0,
			SUSPENDED = 1,
			RUNNING = 2,
			STOPPED = 3,
			COMPLETE = 4,
			TRIGGERED = 5,
			ERROR = 6
		}

		#endregion

		#region IHardwareInterfaceSNOM Implementation

		public void Connect()
		{
			if (!Controller.IsConnected())
			{
				if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId)
				{
					Controller.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
				}
				else
				{
					Controller.Connect();
				}
			}

			// The integer command format is used only when both firmware and FPGA versions equal
			// the required ones exactly.
			Controller.UseIntCmdFormat(IR6455Info.GetFirmwareVersion(Controller) == IR6455Info.RequiredFirmwareVersion
				&& IR6455Info.GetFpgaVersion(Controller) == IR6455Info.RequiredFpgaVersion);

			if (Config.RefArmAttenuator != null
				&& Config.RefArmAttenuator.Motors != null
				&& Config.RefArmAttenuator.Motors.Length > 0)
			{
				InitializeRefArmAttenuator();
			}
			else
			{
				// refArmPositions is left as is, but a null attenuator alone makes
				// HasRefArmAttenuator false.
				refArmAttenuator = null;
			}
		}

		/// <summary>
		/// Leaves the controller connection untouched.
		/// </summary>
		public void Disconnect()
		{
		}

		public bool IsConnected
		{
			get { return Controller.IsConnected(); }
		}

		public bool HasRefArmAttenuator
		{
			get
			{
				return refArmAttenuator != null
					&& refArmAttenuator.HasCapability
					&& refArmPositions != null
					&& refArmPositions.Count > 0;
			}
		}

		public class AttenPosition
		{
			public string name;
			public double value;

			/// <summary>
			/// An unnamed position shows its value as a percentage, e.g. 0.5 gives "50 %".
			/// </summary>
			public override string ToString()
			{
				if (string.IsNullOrWhiteSpace(name))
					return string.Format("{0:0.##} %", 100 * value);
				return name;
			}
		}

		public IEnumerable<object> RefArmAttens
		{
			get
			{
				if (!HasRefArmAttenuator)
					throw new Exception("No reference-arm attenuator is defined.");
				return refArmPositions.Cast<object>();
			}
		}

		public object RefArmBlockedAtten
		{
			get
			{
				if (!HasRefArmAttenuator)
					throw new Exception("No reference-arm attenuator is defined.");
				// Picks the position with the smallest absolute power; with powers 1, 0.1 and 0 it
				// returns the 0 entry, and ties keep configuration order.
				return refArmPositions.OrderBy(i => Math.Abs(i.value)).First();
			}
		}

		AttenPosition refArmPos;

		/// <summary>
		/// Requires an AttenPosition from RefArmAttens; other objects throw ArgumentException.
		/// </summary>
		public void SetRefArmAtten(object value, TimeSpan timeout, Action<Exception> callback)
		{
			if (!HasRefArmAttenuator)
				throw new Exception("No reference-arm attenuator is defined.");

			AttenPosition atten = value as AttenPosition;
			if (atten == null)
				throw new ArgumentException();

			// Update local cache independent of execution and possible failure.
			refArmPos = atten;

			// Sets the power, then blocks until the motors stop or the timeout passes.
			Action act = () =>
				{
					refArmAttenuator.SetPower(atten.value);
					refArmAttenuator.WaitStopped(timeout);
				};

			if (callback == null)
			{
				// Execute synchronously and simply propagate failiures to caller.
				act();
			}
			else
			{
				// The callback runs once either way, with null on success or the caught exception.
				WaitCallback wcb = _ =>
					{
						Exception exception = null;

						try
						{
							act();
						}
						catch (Exception ex)
						{
							exception = ex;
						}
						finally
						{
							callback(exception);
						}
					};

				// Attempt to queue thread and throw newly-raised exception to caller.
				if (!ThreadPool.QueueUserWorkItem(wcb))
					throw new Exception("Insufficient system resources.");
			}
		}

		/// <summary>
		/// Returns the last requested position, which need not match the hardware if the move
		/// failed.
		/// </summary>
		public object RefArmAtten { get { return refArmPos; } }

		public double? RefArmAttenValue
		{
			get { return refArmPos == null ? null : (double?)refArmPos.value; }
		}

		#region Synchronous Trigger Mode

		/// <summary>Sets up the controller for a synchronous data acquisition.</summary>
		/// <param name="dataRate">The data acquisition rate in Hertz.</param>
		/// <param name="acqPoints">The number of samples to collect.</param>
		/// <param name="acqChannels">The streams of data to collect (4 maximum).</param>
		/// <param name="triggerOpt">The desired trigger option.</param>
		public void SetupTriggeredAcq(double dataRate, int acqPoints, IEnumerable<DataChannel> acqChannels, AcqTrigger triggerOpt)
		{
			try
			{
				dataCounts.Clear();
				chanIndex.Clear();

				// Validation failures are wrapped by the catch below, with the ArgumentException
				// as inner exception.
				if (acqChannels.Where(ch => !ch.IsLorvovia).Count() > 0)
					throw new ArgumentException("Only hardware-native data channels may be specified.");

				if (acqChannels.Where(ch => ch.IsDisabled).Count() > 0)
					throw new ArgumentException("Disabled channels may not be specified.");

				// Assign the requested channels first, then disable the remaining slots.
				int i = 0;
				// Slots are assigned in enumeration order, so the first channel gets slot 0.
				foreach (DataChannel ch in acqChannels)
				{
					Controller.acqSetChannel(i, ch.DataSignal, true);
					chanIndex[ch] = i;
					++i;
				}
				// Unused slots are disabled; with two channels, slots 2 and 3 get "zero".
				while (i < 4)
				{
					Controller.acqSetChannel(i, "zero", false);
					++i;
				}

				// Both interval arguments are the sample period, e.g. 1000 Hz gives 0.001; a zero
				// rate yields infinity rather than throwing.
				Controller.acqSetup(acqPoints, 1 / dataRate, 1 / dataRate,
					Convert(triggerOpt), TriggerSource.Soft,
					TriggerEdge.Rising, 1);
				// Started at once; samples arrive after the soft trigger.
				Controller.acqStart(1);
			}
			catch (Exception ex)
			{
				throw new Exception("Unable to configure triggered acquisition on controller.", ex);
			}
		}

		/// <summary>Invalidates any currently configured acquisition on the controller.</summary>
		public void ClearTriggeredAcq()
		{
			// Resetting both maps makes later PullData calls restart from zero and require a new
			// setup.
			Controller.acqStop();
			dataCounts.Clear();
			chanIndex.Clear();
		}

		/// <returns>True if acquisition is known to have completed or stopped. False if controller is still waiting
		/// for either timeout or points to complete.</returns>
		public bool IsAcqComplete
		{
			get
			{
				// Recall that the controller attempts to autonomously stop after reaching final sample.
				IR6455AcqState state = (IR6455AcqState)Controller.acqGetState();
				// Error counts as complete so pollers stop waiting.
				switch (state)
				{
					case IR6455AcqState.STARTING:
					case IR6455AcqState.SUSPENDED:
					case IR6455AcqState.RUNNING:
					case IR6455AcqState.TRIGGERED:
						// Still in progress.
						return false;
					case IR6455AcqState.STOPPED:
					case IR6455AcqState.COMPLETE:
					case IR6455AcqState.ERROR:
						// Stopped or timed out.
						return true;
				}
				throw new Exception("Unknown controller state.");
			}
		}

		/// <summary>Retrieves any unsaved data for the given acquisition channel.</summary>
		public double[] PullData(DataChannel acqChannel)
		{
			// Samples already returned for this channel; zero after setup or clear.
			uint startIndex = dataCounts.ContainsKey(acqChannel) ? dataCounts[acqChannel] : 0;
			uint sampleStart, sampleNum;
			Controller.acqGetLineInfo(0, out sampleStart, out sampleNum);

			// With sampleNum 150 and startIndex 100, 50 samples are read from sampleStart + 100,
			// and 150 becomes the new count.
			if (sampleNum > startIndex)
			{
				// Throws KeyNotFoundException if the channel was not part of the current setup.
				double[] buffer = Controller.acqGetData(chanIndex[acqChannel], (uint)sampleStart + startIndex,
					(uint)(sampleNum - startIndex));
				dataCounts[acqChannel] = sampleNum;

				// Height and holdz samples are negated before scale and offset are applied.
				if ("height" == acqChannel.DataSignal)
					for (int i = 0; i < buffer.Length; ++i)
						buffer[i] = acqChannel.ScaleAndOffset(-1 * buffer[i]);

				else if ("holdz" == acqChannel.DataSignal)
					for (int i = 0; i < buffer.Length; ++i)
						buffer[i] = acqChannel.ScaleAndOffset(-1 * buffer[i]);

				else
					for (int i = 0; i < buffer.Length; ++i)
						buffer[i] = acqChannel.ScaleAndOffset(buffer[i]);

				// Returns an empty array instead when no new samples exist.
				return buffer;
			}

			else return new double[0];
		}

		#endregion Synchronous Trigger Mode

		#endregion IHardwareInterfaceSNOM Implementation
	}
}
