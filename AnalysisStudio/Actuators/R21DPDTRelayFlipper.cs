/*
 * Drives a two-position flipper through a relay board on a shared serial port and exposes it
 * through the actuator and flipper interfaces. The nested Configuration holds the port settings,
 * the command bytes and two timings, which are serialized to XML as duration strings. SetValue
 * builds one action that handshakes with the board, writes the position byte, waits the latch
 * time, writes the move byte, waits the dwell time and switches the relays off. That action runs
 * inline or on the thread pool. The ready event is reset before each action and set when it ends,
 * and WaitStopped, IsMoving and MoveComplete all read it.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Xml.Serialization;
using Lorvovia.Config;
using Lorvovia.Metric;

namespace AnalysisStudio.Actuators
{
	using System.Threading;
	using System.Xml;

	/// <summary>
	/// R21DPDTRelayFlipper
	///
	/// Description
	///     This is a custom actuator object for a relay board used to
	///     control flippers. The relay board is driven over a serial port.
	/// </summary>
	/// <remarks></remarks>
	public class R21DPDTRelayFlipper : ActuatorBase, IActuator, IMeterable, IDisposable, IFlipper
	{
		#region Classes

		/// <summary>
		/// Serializable settings for one flipper; Create builds the actuator from this instance.
		/// </summary>
		[Serializable]
		[XmlType(TypeName = "R21DPDTRelayFlipper")]
		public class Configuration : ActuatorConfig, IEquatable<Configuration>
		{
			#region Public Fields

			[XmlElement("serial")]
			public SerialPortConfig Port = new SerialPortConfig();

			public byte address = 0xFE;
			/// <summary>
			/// Written after CommandMode when SetValue gets zero or a negative value; pos1 is
			/// written for any value above zero.
			/// </summary>
			public byte pos0 = 0x02;
			public byte pos1 = 0x03;
			/// <summary>
			/// Written after the latch wait to trigger the switch.
			/// </summary>
			public byte move = 0x01;

			/// <summary>
			/// Kept out of XML directly; latchString and dwellString carry these values as
			/// xs:duration text instead.
			/// </summary>
			[XmlIgnore]
			public TimeSpan latch = TimeSpan.FromMilliseconds(60);
			[XmlIgnore]
			public TimeSpan dwell = TimeSpan.FromMilliseconds(420);

			#endregion

			#region Public Properties

			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[XmlElement(DataType = "duration", ElementName = "latch")]
			public string latchString
			{
				get
				{
					try
					{
						// XmlConvert writes an ISO 8601 duration, so the default 60 ms becomes
						// "PT0.06S".
						return XmlConvert.ToString(latch);
					}
					catch
					{
						return XmlConvert.ToString(TimeSpan.FromMilliseconds(60));
					}
				}
				set
				{
					try
					{
						// Null or empty text gives zero, so no latch wait. Text that cannot be
						// parsed falls back to the 60 ms default in the catch.
						latch = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
					}
					catch
					{
						latch = TimeSpan.FromMilliseconds(60);
					}
				}
			}

			[Browsable(false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[XmlElement(DataType = "duration", ElementName = "dwell")]
			public string dwellString
			{
				get
				{
					try
					{
						return XmlConvert.ToString(dwell);
					}
					catch
					{
						return XmlConvert.ToString(TimeSpan.FromMilliseconds(420));
					}
				}
				set
				{
					try
					{
						// Same rules as latch: empty text gives zero, and bad text gives the 420
						// ms default ("PT0.42S").
						dwell = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
					}
					catch
					{
						dwell = TimeSpan.FromMilliseconds(420);
					}
				}
			}

			#endregion

			#region Public Constructors

			public Configuration()
				: base()
			{
			}

			public Configuration(Configuration obj)
				: base(obj)
			{
				this.Copy(obj);

				return;
			}

			#endregion

			#region Public Methods

			public void Copy(Configuration obj)
			{
				base.Copy(obj);
				this.address = obj.address;
				this.pos0 = obj.pos0;
				this.pos1 = obj.pos1;
				this.move = obj.move;
				this.latch = obj.latch;
				this.dwell = obj.dwell;
				// Fills this instance's own Port object from obj's rather than replacing the
				// reference.
				this.Port.Copy(obj.Port);

				return;
			}

			public bool Equals(Configuration obj)
			{
				if (obj == null) return false;
				// The same instance is equal without checking fields.
				if (this == obj) return true;

				return base.Equals(obj)
					&& this.address.Equals(obj.address)
					&& this.pos0.Equals(obj.pos0)
					&& this.pos1.Equals(obj.pos1)
					&& this.move.Equals(obj.move)
					&& this.latch.Equals(obj.latch)
					&& this.dwell.Equals(obj.dwell)
					&& this.Port.Equals(obj.Port);
			}

			public override object Clone()
			{
				return new Configuration(this);
			}

			public override IActuator Create(HardwareContainer hardware)
			{
				return new R21DPDTRelayFlipper(this);
			}

			#endregion
		}

		/// <see cref="Lorvovia.AXD.AxisDriver.Modules.Piezo.PositionStep"/>
		public class Step : IStep, IComparable
		{
			/// <inheritdoc/>
			string IStep.Label { get { return Label; } }

			/// <summary>
			///     Name of the step.
			/// </summary>
			/// <remarks></remarks>
			public string Label { get; private set; }

			/// <summary>
			///     Integer value of the step position, nomalized to voltage.
			/// </summary>
			/// <remarks></remarks>
			public int Value { get; private set; }

			public Step()
			{
				return;
			}

			public Step(string label, int value)
			{
				Label = label;
				Value = value;
			}

			/// <inheritdoc/>
			int IComparable.CompareTo(object obj)
			{
				// Any step sorts after null. A non-Step argument throws instead of comparing.
				if (obj == null) return 1;

				var step = obj as Step;

				if (step != null)
				{
					return this.Value.CompareTo(step.Value);
				}
				else
				{
					throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
				}
			}
		}

		#endregion Classes

		#region Classes
		
		/// <summary>
		/// EController 3X+ man pages
		/// </summary>
		private class E3C
		{
			#region Classes

			/// <summary>
			/// Command bytes for the relay board; CommandMode prefixes every write in SetValue.
			/// </summary>
			public const
				byte CommandMode = 0xFE, // 254,

				ReadDeviceNumber = 0xF7, // 247,

				EnableAllDevices = 0xF8, // 248,
				DisableAllDevices = 0xF9, // 249,

				EnableSelectedDevice = 0xFA, // 250,
				DisableSelectedDevice = 0xFB, // 251,

				EnableSelectedDeviceOnly = 0xFC, // 252,
				DisableSelectedDeviceOnly = 0xFD; // 253

			#endregion Handling
		}

		#endregion Classes

		#region Private Fields

		private static object syncObj = new object();

		private Configuration config;

		/// <summary>
		/// Null until the first successful write, so the first SetValue always reaches the board,
		/// even for 0.
		/// </summary>
		private int? lastValue = null;

		/// <summary>
		/// Starts signaled, so waiting before any move returns at once.
		/// </summary>
		private ManualResetEvent ready = new ManualResetEvent(true);

		#endregion Private Fields

		#region Public Constructors

		public R21DPDTRelayFlipper(Configuration config)
		{
			this.config = config;

			return;
		}

		#endregion Public Constructors

		#region Public Properties

		public int Value
		{
			get
			{
				return lastValue ?? 0;
			}
			set
			{
				// No callback is passed, so assigning Value blocks until the board sequence
				// finishes.
				SetValue(value, null);
			}
		}

		#endregion Public Properties

		#region Public Events


		public event Action<int> ValueChanged;

		#endregion Public Events

		#region Public Methods
		
		/// <summary>
		/// Set the shutter state.
		/// </summary>
		/// <param name="callback">
		/// Asynchronous callback.
		/// </param>
		/// <remarks>
		/// If <paramref name="callback"/> is <c>null</c>, this method will block the 
		/// program until the shutter state has been established.
		/// </remarks>
		public void SetValue(int value, Action<Exception> callback = null)
		{
			try
			{
				Action action = new Action(
					() =>
					{
						try
						{
							// Skips the board only when the value equals the last successful
							// write; the finally below still signals ready.
							if (value == lastValue) return;

							var hardware = HardwareContainer.GetInstance();
							// Opens the port with this as owner; the finally below releases it
							// even when the handshake throws.
							var serPort = hardware.OpenSharedPort(config.Port, this);

							try
							{
								// Holding the port object's lock keeps other code that locks the
								// same port from interleaving bytes with this sequence.
								lock (serPort)
								{
									// Bounds the ReadByte in the handshake to 800 ms; a timeout
									// surfaces as the communication error.
									serPort.ReadTimeout = 800;

									Action handshake = new Action(
										() =>
										{										
											// Discarding input after the enable write leaves only
											// the reply to ReadDeviceNumber for the read below.
											serPort.Write(new byte[] { E3C.CommandMode, E3C.EnableAllDevices, 0x00 }, 0, 3);
											serPort.DiscardInBuffer();

											serPort.Write(new byte[] { E3C.CommandMode, E3C.ReadDeviceNumber }, 0, 2);
											try
											{
												// The reply byte is discarded; only its arrival
												// within the timeout matters.
												serPort.ReadByte();
											}
											catch (Exception ex)
											{
												throw new Exception("Relay board communication error.", ex);
											}
										});

									try
									{
										handshake();
									}
									catch
									{
										//
										//	If we fail for some reason (insufficient wait, etc.), try to
										//	clear the buffer and handshake again.
										//
										serPort.DiscardOutBuffer();
										// One retry after clearing both buffers. A second failure
										// propagates, releases the port and signals ready.
										serPort.DiscardInBuffer();

										handshake();
									}

									// position was 0x02, pos1 is 0x03 which should turn on relay
									serPort.Write(new byte[] { E3C.CommandMode, value > 0 ? config.pos1 : config.pos0 }, 0, 2);
											
									// this is the state change so wait before toggling
									Thread.Sleep(config.latch);

									// Sent after the latch sleep so the position selection is set
									// before the move.
									serPort.Write(new byte[] { E3C.CommandMode, config.move }, 0, 2); // move 0x01

									// don't know if maintaining voltage matters so this is optional
									Thread.Sleep(config.dwell);

									// turn off relay
									serPort.Write(new byte[] { E3C.CommandMode, 0x06, 0x00 }, 0, 3); // reset pos0 for relay 1
									// Disables all devices so no relay stays energized after the
									// dwell.
									serPort.Write(new byte[] { E3C.CommandMode, E3C.DisableAllDevices, 0 }, 0, 3);
								}
							}
							finally
							{
								if (serPort != null)
								{
									hardware.ReleaseSharedPort(this);
								}
							}

							// Updated only after every write succeeded, so after a failure a retry
							// with the same value is sent again rather than skipped.
							lastValue = value;

							var handler1 = ValueChanged;
							if (handler1 != null)
							{
								handler1(lastValue ?? value);
							}
						}
						finally
						{
							// Signals completion whether the sequence succeeded, failed or was
							// skipped.
							ready.Set();
						}
					});

				// Reset before dispatch, so a caller waiting right after an asynchronous SetValue
				// blocks even if the pool thread has not started.
				ready.Reset();

				if (callback != null)
				{
					// Asynchronous path: any exception from the action is caught and passed to the
					// callback, which gets null on success.
					var success = System.Threading.ThreadPool.QueueUserWorkItem(
						(_) =>
						{
							Exception ex = null;

							try
							{
								action();
							}
							catch (Exception _ex)
							{
								ex = _ex;
							}
							finally
							{
								callback(ex);
							}
						});

					if (!success)
						throw new Exception("Insufficient system resources.");
				}
				else
					action();
			}
			catch
			{
				// Restores ready if dispatch itself fails, such as when queueing returns false, so
				// waiters are not left blocked.
				ready.Set();

				throw;
			}

			return;
		}

		/// <summary>
		/// Blocks the current thread till a state change (if any) is completed.
		/// </summary>
		/// <remarks>
		/// If state change is pending, for a specified <paramref name="timeout"/> or
		/// until the state change is completed or a specified wait handle is signalled.
		/// </remarks>
		public bool WaitStopped(TimeSpan timeout, WaitHandle cxEvent = null)
		{
			if (cxEvent != null)
			{
				// True when the move completes or cxEvent fires; false only on timeout.
				return WaitHandle.WaitAny(new WaitHandle[] { ready, cxEvent }, timeout) != WaitHandle.WaitTimeout;
			}
			else
			{
				return ready.WaitOne(timeout);
			}
		}

		#endregion Public Methods

		#region Private IFlipper Properties

		string IFlipper.Name
		{
			get
			{
				return config.name;
			}
		}

		string IFlipper.Guid
		{
			get
			{
				return config.guid;
			}
		}

		bool IFlipper.HasDefault
		{
			get
			{
				return config.HasDefault;
			}
		}

		bool IFlipper.IsExempt
		{
			get
			{
				return config.IsExempt;
			}
		}

		bool IFlipper.HasInit
		{
			get
			{
				// Always false, so Init never takes the Initialize branch.
				return false;
			}
		}

		int IFlipper.State
		{
			get
			{
				return Value;
			}
		}

		WaitHandle IFlipper.MoveComplete
		{
			get
			{
				return ready;
			}
		}

		#endregion Private IFlipper Properties

		#region Private IFlipper Methods

		void IFlipper.MoveTo(int state, Action<Exception> callback)
		{
			SetValue(state, callback);

			return;
		}

		void IFlipper.MoveToDefault(Action<Exception> callback)
		{
			((IFlipper)this).MoveTo(config.DefaultPos, callback);

			return;
		}

		bool IFlipper.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
		{
			return WaitStopped(timeout, cxEvent);
		}

		/// <summary>
		/// Toggles the flipper once, then settles it. For example, with State 0, not exempt and no
		/// default: MoveTo(1), a wait of up to 3 s, then MoveTo(0) to restore the captured state.
		/// </summary>
		void IFlipper.Init()
		{
			IFlipper flipper = (IFlipper)this;

			// Captured before the toggle so the original state can be restored when there is no
			// default.
			int state = flipper.State;

			if (flipper is IInitializableActuator && flipper.HasInit)
			{
				var initializable = flipper as IInitializableActuator;

				initializable.Initialize();

				flipper.WaitStopped(TimeSpan.FromSeconds(3));
			}

			if (!flipper.IsExempt)
			{
				// Nonzero goes to 0, and 0 goes to 1, so the relay always switches at least once.
				flipper.MoveTo(flipper.State != 0 ? 0 : 1);

				flipper.WaitStopped(TimeSpan.FromSeconds(3));
			}

			if (flipper.HasDefault)
			{
				flipper.MoveToDefault();

				flipper.WaitStopped(TimeSpan.FromSeconds(3));
			}
			else if (!flipper.IsExempt)
			{
				flipper.MoveTo(state);

				flipper.WaitStopped(TimeSpan.FromSeconds(3));
			}

			return;
		}

		#endregion Private IFlipper Methods

		#region Private IActuator Properties

		string IActuator.Name
		{
			get
			{
				return config.name;
			}
		}

		bool IActuator.IsEnabled
		{
			get
			{
				// After Dispose clears config, this reports false instead of throwing.
				return config != null && config.enabled;
			}
		}

		object IActuator.Configuration
		{
			get
			{
				return config;
			}
		}

		DataValue IActuator.RangeMin
		{
			get
			{
				return RangeValue(0);
			}
		}

		DataValue IActuator.RangeMax
		{
			get
			{
				return RangeValue(1);
			}
		}

		double IActuator.Position
		{
			get
			{
				return Value;
			}
		}

		bool IActuator.IsMoving
		{
			get
			{
				if (!((IActuator)this).IsEnabled)
				{
					return false;
				}
				else
				{
					// A zero-timeout poll; it is false while a sequence is pending.
					return !ready.WaitOne(0);
				}
			}
		}

		#endregion Private IActuator Properties

		#region Private IActuator Methods

		void IActuator.MoveTo(double position)
		{
			// Convert.ToInt32 rounds halves to even, so 0.5 gives 0 (pos0) and 1.5 gives 2 (pos1).
			// Errors are shown in a message box instead of being thrown.
			SetValue(Convert.ToInt32(position),
				ex => { if (ex != null) Program.ShowErrorMessage(ex, "Flipper Error"); });

			return;
		}

		void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
		{
			// The wait result is discarded; callers cannot tell a timeout from completion.
			WaitStopped(timeout, cxEvent);

			return;
		}

		void IActuator.Stop()
		{
			// Returns at once; a relay sequence already started runs to completion.
			return;
		}

		IStep[] IActuator.StepControl
		{
			get
			{
				return new Step[] { new Step("1", 1) };
			}
		}

		/// <summary>
		/// Moves to 1 whatever the step holds; StepNeg likewise always moves to 0.
		/// </summary>
		void IActuator.StepPos(IStep obj)
		{
			var step = obj as Step;

			if (step != null)
			{
				((IActuator)this).MoveTo(1);
			}
			else
			{
				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
			}

			return;
		}

		void IActuator.StepNeg(IStep obj)
		{
			var step = obj as Step;

			if (step != null)
			{
				((IActuator)this).MoveTo(0);
			}
			else
			{
				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
			}

			return;
		}

		#endregion Private IActuatre Methods

		#region Public Overrides

		/// <summary>
		/// Prefers the configured name, then the guid, then the default type name.
		/// </summary>
		public override string ToString()
		{
			if (config != null)
			{
				if (!string.IsNullOrWhiteSpace(config.name))
					return config.name;
				else if (!string.IsNullOrWhiteSpace(config.guid))
					return config.guid;
			}

			return base.ToString();
		}

		#endregion Public Overrides

		#region IDisposable

		public void Dispose()
		{
			config = null;

			return;
		}

		#endregion IDisposable
	}
}
