/*
 * Drives one axis of a four-axis stepper controller by building text commands and passing them to
 * the abstract SendCommand, which derived classes implement. Positions convert between real units
 * and encoder counts using the configuration, and every absolute move is clamped to the configured
 * range. Initialize checks the firmware and the settings, writes currents, home options, velocity
 * and acceleration, can start the anti-backlash thread and home the axis, then assigns position
 * zero. When that thread exists, a move that arrives from the wrong side overshoots by
 * AntiBacklash, and the thread, woken by moveEvent, makes the final approach once the axis is
 * idle. The wait methods poll the controller every 5 ms until it is idle, the timeout passes or
 * the cancel handle is signaled. The nested BaseConfiguration holds the serialized settings, and
 * FirmwareVersion parses the controller's version reply.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Threading;
using System.Linq;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.Config;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AnalysisStudio.Actuators
{
	public abstract class EZ4AXISMotorBase:
		ActuatorBase, IActuator,
		IMeterable, IDisposable,
		IAssignableActuator,
		IInitializableActuator,
		IHomeTestReinitActuator,
		IActuatorContinuousMove,
		IContinuousVelocity,
		IActuatorVelocityBase
	{

		#region Data Members

		/// <summary>
		/// Most members read this without a null check, so it must be set before the actuator is
		/// used.
		/// </summary>
		protected BaseConfiguration config;
		private object syncObj = new object();

		/// <summary>
		/// Holds the last target sent by a direct move, a position assignment or a stop readback.
		/// Direct relative moves add their jog to this value instead of reading the encoder.
		/// </summary>
		private int commandedPos;
		/// <summary>
		/// Set while an anti-backlash correction is pending. IsBusy ORs it with the axis status so
		/// that waits also cover the second leg, and the move thread clears it.
		/// </summary>
		private bool isMoving;
		/// <summary>
		/// A manual-reset event that ends the move thread's loop. It is never reset, so it stays
		/// signaled once set.
		/// </summary>
		private ManualResetEvent killEvent = new ManualResetEvent(false);
		private Thread moveThread;
		/// <summary>
		/// An auto-reset event, so each Set wakes the move thread for exactly one correction pass.
		/// </summary>
		private AutoResetEvent moveEvent = new AutoResetEvent(false);
		/// <summary>
		/// The correction in encoder counts that the move thread applies after the first leg stops;
		/// zero means no correction.
		/// </summary>
		private int moveOnStop = 0;

		/// <summary>
		/// GetErrorMessage checks this status value before it masks the low nibble.
		/// </summary>
		protected const int SER_NO_RESPONSE = 0x0F0F;
		protected const char STX = '\u0002';
		protected const char ETX = '\u0003';

		#endregion // Data Members

		#region Static Data/Methods

		/// <summary>
		/// CheckFirmwareRequirement throws when the controller reports a version below 7.60.
		/// </summary>
		internal static readonly FirmwareVersion MinimumFirmware = new FirmwareVersion { MajorVersion = 7, MinorVersion = 60 };
		/// <summary>
		/// The enum value is cast to int and used as an index offset in IsAtLimit: Lower is 0 and
		/// Upper is 1.
		/// </summary>
		enum LimitSwitch { Lower, Upper }

		#endregion//Static Data/Methods

		#region Abstract

		/// <summary>
		/// Sends a packet to the actuator controller.
		/// </summary>
		/// <param name="cmd">The command packet data.</param>
		/// <param name="status">The error status.</param>
		/// <returns>The controller's response.</returns>
		protected abstract string SendCommand(string cmd, out int status);
		/// <summary>
		/// Stop and the continuous-move Stop call this before they read the encoder, so the
		/// readback reflects where the motor halted.
		/// </summary>
		protected abstract void SendTerminateCommand();

		#endregion

		#region Name

		/// <summary>
		/// Gets the Actuator Name
		/// </summary>
		public string Name
		{
			get
			{
				// Falls back in this order: the configured name, then the guid, then a type name
				// string.
				if (!String.IsNullOrWhiteSpace(config.name)) { return config.name; }
				if (!String.IsNullOrWhiteSpace(config.guid)) { return config.guid; }
				return typeof(EZHR17ENMotor).ToString();
			}
		}

		#endregion Name

		#region IsEnabled

		/// <summary>
		/// Gets a value indicating whether or not the actuator is enabled.
		/// </summary>
		public bool IsEnabled
		{
			get { return config.enabled; }
		}

		#endregion IsEnabled

		#region Metering

		public Prefix UnitPrefix
		{
			get
			{
				// When no units are configured, the prefix is Prefix.Position, the prefix in which
				// real positions are kept, so the IActuator conversions become identity
				// conversions.
				return (config != null && !String.IsNullOrWhiteSpace(config.actuatorUnits))
					? DataUnit.GetPrefix(config.actuatorUnits)
					: Prefix.Position;
			}
		}

		public Metric UnitMetric
		{
			get
			{
				return (config != null && !string.IsNullOrWhiteSpace(config.actuatorUnits))
					? DataUnit.GetMetric(config.actuatorUnits)
					: Metric.None;
			}
		}

		public double RangeMin
		{
			get { return (config != null) ? config.rangeMin : 0; }
		}

		public double RangeMax
		{
			get { return (config != null) ? config.rangeMax : 0; }
		}

		public int VelocityMin
		{
			get { return (config != null) ? config.velocityMin : 0; }
		}

		public int VelocityMax
		{
			get { return (config != null) ? config.velocityMax : 0; }
		}

		#endregion // Metering

		#region Velocity

		public int Velocity
		{
			get
			{
				// The getter clamps the stored value to 1..16777216 but does not write the clamped
				// value back to config.
				const int max = 16777216;
				const int min = 1;
				return Math.Max(min, Math.Min(max, config.velocity));
			}
			set
			{
				const int max = 16777216;
				const int min = 1;
				// The clamped value is stored, so out-of-range input is kept at the bound; for
				// example, 0 is stored as 1.
				config.velocity = Math.Max(min, Math.Min(max, value));
				// Only this axis's slot is filled. With axis 2 and velocity 500 the command is
				// "V,500,,R".
				SendCommand(String.Format("V{0}R", MultiAxisFormat(config.velocity)));
			}
		}

		#endregion // Velocity

		#region Acceleration

		public int Acceleration
		{
			get
			{
				const int max = 65000;
				const int min = 0;
				// The acceleration is clamped to 0..65000 both when read and when written.
				return Math.Max(min, Math.Min(max, config.acceleration));
			}
			set
			{
				const int max = 65000;
				const int min = 0;
				config.acceleration = Math.Max(min, Math.Min(max, value));
				SendCommand(String.Format("L{0}R", MultiAxisFormat(config.acceleration)));
			}
		}

		#endregion // Acceleration

		#region Initialization

		/// <summary>
		/// Initializes the actuator optionally by polling for the cxEvent handle.
		/// </summary>
		/// <param name="cxEvent">Optional cancel handle.</param>
		/// <param name="callback">An optional callback given Exceptions, if any..</param>
		public virtual void Initialize(WaitHandle cxEvent, Action<Exception> callback)
		{
			// A handle that is never signaled lets the cancel checks below run the same way
			// whether or not a caller supplied a handle.
			if (cxEvent == null) { cxEvent = new ManualResetEvent(false); }

			// With no callback, initialization runs on the calling thread and throws on error.
			// With a callback, it requeues itself on the thread pool with a null callback.
			if (callback == null)
			{
				if (cxEvent.WaitOne(0)) { return; }

				// The firmware is checked before the settings are validated, so a controller that
				// is too old fails first.
				CheckFirmwareRequirement();

				#region Pre-Reqs
				if (config == null) { throw new Exception("No configuration is defined."); }
				if (0 > config.homeDirection || 1 < config.homeDirection)
				{ throw new ArgumentOutOfRangeException("'HomeDirection' must be 0 or 1."); }
				if (0 > config.homePolarity || 1 < config.homePolarity)
				{ throw new ArgumentOutOfRangeException("'HomePolarity' must be 0 or 1."); }
				// The value must be a power of two from 1 to 256. The configuration property
				// always returns 16.
				if (!(new int[] { 1, 2, 4, 8, 16, 32, 64, 128, 256 }.Contains(config.microstepsPerStep)))
				{ throw new ArgumentOutOfRangeException(String.Format("'MicrostepsPerStep' may not be {0}.", config.microstepsPerStep)); }
				if (0 > config.moveCurrent || 100 < config.moveCurrent)
				{ throw new ArgumentOutOfRangeException("'MoveCurrent' must be between 0 and 100."); }
				if (0 > config.holdCurrent || 50 < config.holdCurrent)
				{ throw new ArgumentOutOfRangeException("'HoldCurrent' must be between 0 and 50."); }
				#endregion

				// The lock serializes concurrent Initialize calls on the same instance; no other
				// member here takes this lock.
				lock (this)
				{
					if (cxEvent.WaitOne(0)) { return; }
					// Waits up to InitTimeout for the controller to go idle. It returns after a
					// timeout as well, and the commands that follow are then sent anyway.
					WaitHardwareNotBusy(config.InitTimeout, cxEvent);
					if (cxEvent.WaitOne(0)) { return; }

					//Set/assert controller configurations.
					SendCommand(String.Format("aM{0}F{1}f{2}R",
						config.axis, config.homeDirection, config.homePolarity));
					SendCommand(String.Format("aM{0}m{1}h{2}R",
						config.axis, config.moveCurrent, config.holdCurrent));

					// Assigning through the properties clamps both values and sends the V and L
					// commands for this axis.
					Velocity = config.velocity;
					Acceleration = config.acceleration;

					if (!String.IsNullOrWhiteSpace(config.specialCommand))
					{
						string cmd = config.specialCommand;
						// A trailing R is added if missing, so the extra setup string always
						// executes; "j4" becomes "j4R".
						if (!cmd.EndsWith("R")) { cmd += 'R'; }
						SendCommand(cmd);
					}

					//Start anti-backlash move thread.
					if (HasAntiBacklash) { StartMoveThread(); }

					if (config.homeEnable && !cxEvent.WaitOne(0))
					{
						//Commence Home.
						Home();
						// Waits up to InitTimeout for homing to finish, stopping early if
						// cancelled.
						WaitMoveComplete(config.InitTimeout, cxEvent);
					}
					((IAssignableActuator)this).AssignPosition(0);
					if (config is ILinearAdjustmentActuatorConfig)
					{
						// Starts a move to the nominal position and does not wait for it to
						// finish.
						MoveToRealPos((this.config as ILinearAdjustmentActuatorConfig).NominalPosition);
					}
				}
			}
			else if (!ThreadPool.QueueUserWorkItem((_) =>
			{
				Exception ex = null;
				// The finally block guarantees the callback runs once, with the exception or with
				// null on success.
				try { Initialize(cxEvent, null); }
				catch (Exception e) { ex = e; }
				finally { callback(ex); }
			}))
			{ throw new Exception("Insufficient system resources."); }
		}

		#endregion // Initialization

		#region Position/Movement

		/// <summary>
		/// Gets a value indicating whether or not the
		/// motor actuator is busy.
		/// </summary>
		/// <returns>True if the hardware is busy.</returns>
		public bool IsBusy()
		{
			// isMoving covers the gap between the first leg stopping and the move thread sending
			// its correction.
			return isMoving || IsAxisBusy();
		}

		/// <summary>
		/// Gets the actuator encoder's position.
		/// </summary>
		/// <returns>The position in encoder-counts.</returns>
		public int GetEncoderPosition()
		{
			// A disabled actuator reports 0 without contacting the controller.
			if (!IsEnabled) { return 0; }
			try
			{
				int status;
				// The reply must hold four comma-separated counts, one per axis, and axis N reads
				// entry N-1. For "100,2500,0,0" on axis 2 the result is 2500.
				string rsp = SendCommand("?aA", out status);
				string[] positions = rsp.Trim().Split(',');

				if (positions == null || positions.Length != 4)
				{ throw new Exception(String.Format("Unable to parse response: '{0}'", rsp ?? "<null>")); }

				try { return Int32.Parse(positions[config.axis - 1]); }
				catch (Exception ex)
				{
					throw new Exception(String.Format(
						"Non-numeric position data encountered: '{0}'", rsp), ex);
				}
			}
			catch (Exception ex)
			{
				// Every failure, including a parse error, is rethrown wrapped with the actuator
				// name.
				throw new Exception(String.Format(
					"Failed to read position of actuator {0}.", Name ?? "<none>"), ex);
			}
		}

		/// <summary>
		/// Gets the actuator's position adjusted linearly by unitsPerStep.
		/// </summary>
		public double GetRealPosition()
		{
			return EncoderPosToReal(GetEncoderPosition());
		}

		/// <summary>
		/// Assigns a new position to the motor controller
		/// that redefines the current position. This method
		/// actually reassigns encoder values.
		/// </summary>
		/// <param name="pos">The new position.</param>
		public void AssignEncoderPosition(int pos)
		{
			try
			{
				// Waits for the controller to go idle before the z command redefines the count.
				// commandedPos is then synced so that direct relative moves start from the new
				// value.
				WaitHardwareNotBusy(config.InitTimeout, null);
				SendCommand(String.Format("aM{0}z{1}R", config.axis, pos));
				commandedPos = pos;
			}
			catch (Exception ex)
			{
				throw new Exception(String.Format(
					"Failed to assign encoder position for actuator {0}.", Name ?? "<none>"), ex);
			}
		}

		/// <summary>
		/// Assigns a new position to the motor controller
		/// that redefines the current position. This method
		/// actually assigns the real position.
		/// </summary>
		/// <param name="pos">The new real position.</param>
		public void AssignRealPosition(double pos)
		{
			AssignEncoderPosition(RealPosToEncoder(pos));
		}

		/// <summary>
		/// Moves the actuator to a given encoder position.
		/// This method is thread-safe and asynchronous.
		/// </summary>
		/// <param name="pos">The position in encoder counts.</param>
		public void MoveToEncoderPos(int pos)
		{
			// With no move thread, the move is sent directly. Otherwise a target on the wrong side
			// gets an overshoot-and-return. For example, with AntiBacklash 50, position 1000 and
			// target 800, the product (800-1000)*50 is negative, so the first leg goes to 750 and
			// the thread later moves +50 to 800.
			if (moveThread == null)
				MoveToEncoderPosDirect(pos);
			else if ((pos - GetEncoderPosition()) * AntiBacklash < 0)
			{
				moveOnStop = AntiBacklash;
				// isMoving is set before the command is sent, so IsBusy is already true while the
				// first leg is under way.
				isMoving = true;
				MoveToEncoderPosDirect(pos - moveOnStop);
				moveEvent.Set();
			}
			else
			{
				// A move that already arrives from the correct side cancels any pending
				// correction.
				moveOnStop = 0;
				isMoving = false;
				MoveToEncoderPosDirect(pos);
			}
		}

		/// <summary>
		/// Moves the actuator to the requested real position.
		/// </summary>
		/// <param name="pos">The position in "real units."</param>
		public void MoveToRealPos(double pos)
		{
			MoveToEncoderPos(RealPosToEncoder(pos));
		}

		/// <summary>
		/// Moves the actuator by a relative encoder count amount.
		/// </summary>
		/// <param name="jog">The count amount.</param>
		public void MoveRelativeEncoder(int jog)
		{
			// Without the thread, the jog is added to commandedPos. With it, the encoder is read
			// and the move goes through the anti-backlash check.
			if (moveThread == null)
				MoveRelativeEncoderDirect(jog);
			else
				MoveToEncoderPos(GetEncoderPosition() + jog);
		}

		/// <summary>
		/// Moves the actuator by a relative real amount.
		/// </summary>
		/// <param name="jog">The relative amount.</param>
		public void MoveRelativeReal(double jog)
		{
			if (moveThread == null)
				MoveRelativeRealDirect(jog);
			else
				MoveToRealPos(GetRealPosition() + jog);
		}

		/// <summary>
		/// Stops motor movement if necessary.
		/// This method is thread independent/synchronous.
		/// </summary>
		public void Stop()
		{
			// Reading the encoder back after the terminate command lets later direct relative
			// moves start where the motor actually stopped. isMoving and moveOnStop are left
			// unchanged.
			SendTerminateCommand();
			commandedPos = GetEncoderPosition();
		}

		/// <summary>
		/// Waits until motor movement has completed.
		/// </summary>
		/// <param name="timeout">The wait timeout.</param>
		/// <param name="cxEvent">(Optional) The cancel signal.</param>
		public void WaitMoveComplete(TimeSpan timeout, WaitHandle cxEvent = null)
		{
			if (!IsEnabled) { return; }
			// The loop returns silently on timeout or cancel. Each 5 ms cancel wait doubles as the
			// poll delay, and each IsBusy call may query the controller.
			DateTime waitTo = DateTime.Now + timeout;
			cxEvent = cxEvent ?? new ManualResetEvent(false);
			do { } while (IsBusy()
				&& DateTime.Now < waitTo
				&& !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5)));
		}

		#endregion // Position/Movement

		#region ActuatorBase Overrides

		/// <summary>
		/// A convenience overload that discards the reply and the status.
		/// </summary>
		protected virtual void SendCommand(string inCmd)
		{
			int resultStatus;
			SendCommand(inCmd, out resultStatus);
		}

		#endregion // ActuatorBase Overrides

		#region Firmware

		internal FirmwareVersion GetFirmwareVersion()
		{
			// The reply to the "&" query is parsed by the FirmwareVersion string constructor.
			return new FirmwareVersion(this.GetFirmwareVersionString());
		}

		protected string GetFirmwareVersionString()
		{
			int status;
			return SendCommand("&", out status);
		}

		internal void CheckFirmwareRequirement()
		{
			FirmwareVersion required = MinimumFirmware;
			FirmwareVersion current = GetFirmwareVersion();

			// Versions are ordered by major, then minor, then build suffix compared as a string.
			// "V7.60a" passes against 7.60, because "a" sorts after the empty build string.
			if (current.CompareTo(required) < 0)
			{ throw new Exception(String.Format(
				"The firmware version for actuator '{0}' does not meet minimum requirements.\nCurrent version: {1}\nMinimum required version: {2}",
				Name ?? "<none>", current.ToString(), required.ToString())); }
		}

		#endregion // Firmware

		#region Status / Position

		/// <summary>
		/// Polls the controller-wide Q status, whereas WaitAxisNotBusy polls only this axis.
		/// </summary>
		public void WaitHardwareNotBusy(TimeSpan timeout, WaitHandle cxEvent = null)
		{
			if (!IsEnabled) { return; }
			DateTime waitTo = DateTime.Now + timeout;
			cxEvent = cxEvent ?? new ManualResetEvent(false);
			do { } while (IsHardwareBusy()
				&& DateTime.Now < waitTo
				&& !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5)));
		}

		public void WaitAxisNotBusy(TimeSpan timeout, WaitHandle cxEvent = null)
		{
			if (!IsEnabled) { return; }
			DateTime waitTo = DateTime.Now + timeout;
			cxEvent = cxEvent ?? new ManualResetEvent(false);
			do { } while (IsAxisBusy()
				&& DateTime.Now < waitTo
				&& !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5)));
		}

		private bool IsHardwareBusy()
		{
			if (IsEnabled)
			{
				int status;
				SendCommand("Q", out status);
				// The controller counts as busy while bit 0x20 of the status is clear.
				return 0x20 != (0x20 & status);
			}
			return false;
		}

		private bool IsAxisBusy()
		{
			if (IsEnabled)
			{
				int status;
				// The "?aQ" reply is expected to hold four per-axis fields, and a nonzero field
				// means that axis is busy. Any other reply falls back to the controller-wide
				// status.
				string[] axes = SendCommand("?aQ", out status).Split(',');
				if (axes.Length == 4 && Int32.TryParse(axes[config.axis - 1], out status))
				{ return 0 != status; }
				//The controller does not support axis-specific busy.
				else { return IsHardwareBusy(); }
			}
			return false;
		}

		private bool IsAtLimit(LimitSwitch iSwitch)
		{
			if (IsEnabled)
			{
				int status;

				// Expects eight threshold values; the entry at axis-1 plus the switch offset is
				// the threshold used.
				string tmp = SendCommand("?aat", out status);
				string[] limitsUpLo = tmp.Trim().Split(',');
				if (limitsUpLo == null || limitsUpLo.Length != 8)
				{ throw new Exception(String.Format("Unable to parse response: '{0}'", tmp ?? "<null>")); }

				int limitIndex = config.axis - 1 + ((int)iSwitch);
				int upTo = Int32.Parse(limitsUpLo[limitIndex]);
				if (upTo < 0 || upTo > 16368)
				{ throw new Exception(String.Format("Limit input threshold value, '{0}' is out of range.", upTo)); }

				// Reads the two input readings for this axis: index 0 for Upper and index 1 for
				// Lower.
				tmp = SendCommand(String.Format("?aa{0}", config.axis), out status);
				string[] channelsUpLo = tmp.Trim().Split(',');
				if (channelsUpLo == null || channelsUpLo.Length != 2)
				{ throw new Exception(String.Format("Unable to parse response: '{0}'", tmp ?? "<null>")); }

				int current = Int32.Parse(channelsUpLo[(iSwitch == LimitSwitch.Upper) ? 0 : 1]);
				if (current < 0 || current > 16368)
				{ throw new Exception(String.Format("Limit input value , '{0}' is out of rante.", current)); }

				// Both readings must lie in 0..16368. The switch counts as active when the reading
				// is at or above its threshold.
				return current >= upTo;
			}
			return false;
		}

		#endregion // Status / Position

		#region Utility Methods

		/// <summary>
		/// Homes the configured axis.
		/// </summary>
		private void Home()
		{
			// RealPosToEncoder(rangeMin) is always 0, so dist comes from rangeMax. With rangeMax
			// 25 and unitsPerStep 0.01, dist = 25*16/0.01 = 40000.
			int dist = Math.Max(	//The distance between our home position and our max/min range, whichever is farther.
				Math.Abs(RealPosToEncoder(config.rangeMin)),
				Math.Abs(RealPosToEncoder(config.rangeMax)));

			// The homing distance is at least 400000 counts. In the example above, 2*40000 =
			// 80000, so 400000 is sent.
			int asInt = Math.Max(400000, 2 * dist);
			SendCommand(String.Format("aM{0}Z{1}R", config.axis, asInt));
		}

		private string MultiAxisFormat<T>(T value)
		{
			// Builds four comma-separated slots with the value in the slot for this axis. Axis 3
			// with 500 gives ",,500,", and an axis outside 1..4 leaves all four slots empty.
			return String.Join(",",
				Enumerable.Range(1, 4).Select(i => (i == config.axis)
					? value.ToString() : String.Empty));
		}

		/// <summary>
		/// Ensures that the supplied position is never
		/// out of the configuration defined min/max range.
		/// </summary>
		/// <param name="pos">The position to check.</param>
		private double LimitRealPosition(double pos)
		{
			// Orders the bounds so that a reversed range still clamps. With range 10..0, a
			// position of 12 gives 10.
			double rangeMin = Math.Min(config.rangeMin, config.rangeMax);
			double rangeMax = Math.Max(config.rangeMin, config.rangeMax);
			double floor = Math.Min(rangeMin, rangeMax);
			return Math.Min(Math.Max(rangeMin, rangeMax), Math.Max(floor, pos));
		}

		/// <summary>
		/// Ensures that the supplied position is never
		/// out of the configuration defined min/max range.
		/// </summary>
		/// <param name="pos">The position to check.</param>
		private int LimitEncoderPosition(int pos)
		{
			int rangeMin = RealPosToEncoder(config.rangeMin);
			int rangeMax = RealPosToEncoder(config.rangeMax);
			// Converting the ends can reverse them when unitsPerStep is negative, hence the
			// min/max. With range 0..25 and unitsPerStep 0.01 the limits are 0..40000, so -50
			// becomes 0.
			int floor = Math.Min(rangeMin, rangeMax);
			return Math.Min(Math.Max(rangeMin, rangeMax), Math.Max(floor, pos));
		}

		private void MoveToEncoderPosDirect(int pos)
		{
			try
			{
				pos = LimitEncoderPosition(pos);
				// The position is clamped before it is recorded, so commandedPos matches what the
				// controller was told. Axis 1 with 750 sends "A750,,,R".
				commandedPos = pos;
				SendCommand(String.Format("A{0}R", MultiAxisFormat<int>(pos)));
			}
			catch (Exception ex)
			{
				throw new Exception(String.Format(
					"Failed to move actuator {0}.", Name ?? "<none>"), ex);
			}
		}

		private void MoveToRealPosDirect(double pos)
		{
			MoveToEncoderPosDirect(RealPosToEncoder(pos));
		}

		private void MoveRelativeEncoderDirect(int jog)
		{
			// Starts from the last commanded target rather than the measured position.
			MoveToEncoderPosDirect(commandedPos + jog);
		}

		private void MoveRelativeRealDirect(double jog)
		{
			MoveToRealPosDirect(EncoderPosToReal(commandedPos) + jog);
		}

		private double EncoderPosToReal(int pos)
		{
			if (config == null) { return 0; }
			// Encoder count 0 corresponds to rangeMin. With unitsPerStep 0.01 and rangeMin 2, 1600
			// counts give 1600*0.01/16 + 2 = 3.0.
			return pos * config.unitsPerStep / config.microstepsPerStep + config.rangeMin;
		}

		private int RealPosToEncoder(double pos)
		{
			if (config == null) { return 0; }
			// The inverse of EncoderPosToReal, rounded to the nearest count: 3.0 gives
			// (3-2)*16/0.01 = 1600.
			return (int)Math.Round((pos - config.rangeMin) * config.microstepsPerStep / config.unitsPerStep);
		}

		public double EncoderVelocityToReal(int V)
		{
			if (config == null) { return 0; }
			// Velocity uses the same scale as position but has no rangeMin offset.
			return V * config.unitsPerStep / config.microstepsPerStep;
		}

		public int RealVelocityToEncoder(double velocity)
		{
			if (config == null) { return 0; }
			return (int)Math.Round(velocity * config.microstepsPerStep / config.unitsPerStep);
		}
		#endregion // Utility Methods

		#region Anti Backlash

		private bool HasAntiBacklash
		{
			get { return this.config.HasAntiBacklash; }
		}

		private int AntiBacklash
		{
			// The cast truncates the value, so 12.7 becomes 12. The sign of the result sets the
			// direction of the final approach.
			get { return (int)this.config.AntiBacklash; }
		}

		private void StartMoveThread()
		{
			if (!HasAntiBacklash) { return; }

			moveThread = new Thread((_) =>
			{
				try
				{
					// WaitAny returns the lowest signaled index, so a kill request wins when both
					// events are set.
					WaitHandle[] evList = new WaitHandle[] { killEvent, moveEvent };
					Action waitBusy = delegate
					{
						// Polls axis busy every 50 ms for up to 30 s; setting killEvent cuts the
						// wait short.
						TimeSpan maxWait = TimeSpan.FromSeconds(30);
						DateTime start = DateTime.Now;
						do { } while ((DateTime.Now - start < maxWait)
							&& (IsAxisBusy()) && !killEvent.WaitOne(TimeSpan.FromMilliseconds(50)));
					};

					while (1 == WaitHandle.WaitAny(evList))
					{
						try
						{
							waitBusy();
							if (moveOnStop != 0 && !killEvent.WaitOne(0))
							{
								// Moves from commandedPos, which is the first leg's target, by
								// moveOnStop; for example, from 750 by +50 to 800.
								MoveRelativeEncoderDirect(moveOnStop);
								waitBusy();
							}
						}
						catch (Exception e) { Console.WriteLine(e); }
						// isMoving is cleared after every pass, even if the correction threw, so
						// IsBusy does not stay true.
						isMoving = false;
					}
				}
				catch (Exception ex) { Console.WriteLine(ex); }
				finally { isMoving = false; }
			});

			moveThread.Start();
			// Spins until the thread is running. moveThread is already assigned, so moves take the
			// anti-backlash path as soon as this returns.
			while (!moveThread.IsAlive) { Thread.Sleep(50); }
		}

		private void HaltMoveThread()
		{
			try
			{
				// Because killEvent stays set, a thread started afterwards would leave its loop at
				// once.
				killEvent.Set();
				if (moveThread != null && moveThread.IsAlive
					&& !moveThread.Join(TimeSpan.FromSeconds(1)))
				{
					// Abort is used only if the thread does not exit within one second, followed
					// by a half-second pause.
					moveThread.Abort();
					Thread.Sleep(TimeSpan.FromSeconds(0.5));
				}
			}
			catch (Exception ex) { Console.WriteLine(ex); }
		}

		#endregion // Anti Backlash

		#region Controller Communication

		// Base method to format command for known controllers, fills in board ID and command strings:
		protected void format_command(
			bool useOEMProtocol,
			string strId,
			string inCmd,
			out string outCmd,
			int sequence = 1,
			bool repeat = false)
		{
			if (useOEMProtocol)
			{
				// OEM packet formatting throws; only the other format is produced.
				throw new Exception("OEM command format is currently unsupported.");
			}
			else // not OEM mode
			{
				format_command_dt(strId, inCmd, out outCmd);
			}
		}

		// Method to format dual transmit commands for AllMotion controllers:
		protected void format_command_dt(string strId, string inCmd, out string outCmd)
		{
			// For id "1" and command "Q" this produces "/1Q\r\n".
			outCmd = string.Format("/{0}{1}\r\n", strId, inCmd);
		}

		// Parses error from status return and returns true if NO error:
		protected bool IsOk(int status)
		{
			// The status counts as OK when its low nibble is zero; the upper bits are ignored.
			return 0 == (0x0f & status);
		}

		// Uses command status to return error message string:
		protected string GetErrorMessage(int status)
		{
			// check for no response case:
			if (SER_NO_RESPONSE == status) { return "No response."; }

			// strip off upper nibble:
			switch (0x0f & status)
			{
				// No-response is checked first, because 0x0F0F has a low nibble of 15 and would
				// otherwise read as "Command overflow.".
				case 0: return "No Error.";
				case 1: return "Init error.";
				case 2: return "Bad command.";
				case 3: return "Bad operand.";
				case 5: return "Internal communications error.";
				case 7: return "Controller not initialized.";
				case 9: return "Overload error.";
				case 11: return "Move not allowed.";
				case 15: return "Command overflow.";
				default: return "Unknown error.";
			}
		}

		#endregion // Controller Communication

        #region IActuator

        string IActuator.Name
        {
            get { return Name ?? "<none>"; }
        }

        bool IActuator.IsEnabled
        {
            // This is stricter than the class's own IsEnabled, which internal methods use and
            // which reads only config.enabled. Here index and axis must also be nonzero.
            get { return (config != null && config.enabled && config.index != 0 && config.axis != 0); }
        }

        object IActuator.Configuration
        {
            get { return config; }
        }

        DataValue IActuator.RangeMin
        {
            get { return RangeValue(RangeMin, UnitPrefix, UnitMetric); }
        }

        DataValue IActuator.RangeMax
        {
            get { return RangeValue(RangeMax, UnitPrefix, UnitMetric); }
        }

        double IActuator.Position
        {
            get
            {
                if (!IsEnabled) { return 0; }
                // The real position is rounded to two decimals in the Position prefix, then
                // converted to the configured prefix.
                return DataValue.Convert(Math.Round(GetRealPosition(), 2), Prefix.Position, UnitPrefix);
            }
        }

        bool IActuator.IsMoving
        {
            get
            {
                if (!IsEnabled) { return false; }
                return IsBusy();
            }
        }

        void IActuator.MoveTo(double position)
        {
            // Converts the opposite way, from the configured prefix to Position. A disabled
            // actuator ignores the call.
            if (IsEnabled) { MoveToRealPos(DataValue.Convert(position, UnitPrefix, Prefix.Position)); }
        }

        void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
        {
            try { WaitMoveComplete(timeout, cxEvent); }
            catch (Exception ex) { throw new Exception(String.Format("Error reading state of actuator, '{0}'", Name ?? "<none>"), ex); }
        }

        void IActuator.Stop()
        {
            try { Stop(); }
            catch (Exception ex) { throw new Exception(String.Format("Unable to stop actuator, '{0}'", Name ?? "<none>"), ex); }
        }

        IStep[] IActuator.StepControl
        {
            // Step sizes are in real units and are used as relative moves by StepPos and StepNeg.
            // A new array is built on each read.
            get { return new IStep[] { new Step("1000", 1000), new Step("100", 100), new Step("10", 10), new Step("1", 1) }; }
        }

        void IActuator.StepPos(IStep obj)
        {
            try
            {
                var step = obj as Step;
                // Only this class's Step is accepted; any other IStep throws, and the error is
                // wrapped with the actuator name.
                if (step != null) { MoveRelativeReal(step.Value); }
                else { throw new ArgumentException("Parameter object does not define an actuator 'Step'."); }
            }
            catch (Exception ex) { throw new Exception(String.Format("Unable to move actuator, '{0}'", Name ?? "<none>"), ex); }
        }

        void IActuator.StepNeg(IStep obj)
        {
            try
            {
                var step = obj as Step;
                if (step != null) { MoveRelativeReal(-step.Value); }
                else { throw new ArgumentException("Parameter object does not define an actuator 'Step'."); }
            }
            catch (Exception ex) { throw new Exception(String.Format("Unable to move actuator, '{0}'", Name ?? "<none>"), ex); }
        }
        #endregion // IActuator

        #region Step

        /// <summary>
        /// Steps order by Value, and a null compares as smaller.
        /// </summary>
        public class Step : IStep, IComparable
        {
            public string Label { get; private set; }
            public double Value { get; private set; }
            public Step() { }
            public Step(string label, double value)
            {
                Label = label;
                Value = value;
            }

            string IStep.Label { get { return Label; } }

            int IComparable.CompareTo(object obj)
            {
                if (obj == null) { return 1; }
                var step = obj as Step;
                if (step != null) { return Value.CompareTo(step.Value); }
                else { throw new ArgumentException("Parameter object does not define an actuator 'Step'."); }
            }
        }

        #endregion // Step

        #region IAssignableActuator

        void IAssignableActuator.AssignPosition(double newPosition)
        {
            try { AssignRealPosition(DataValue.Convert(newPosition, UnitPrefix, Prefix.Position)); }
            catch (Exception ex) { throw new Exception(String.Format("Error assigning position to actuator, '{0}'", Name ?? "<none>"), ex); }
        }

        #endregion // IAssignableActuator

        #region IHomeTestReinit

		bool IHomeTestReinitActuator.IsEnabled
		{
			// Requires the actuator to be enabled and both homing and the home test-and-reinit
			// option to be on.
			get { return (this.IsEnabled && (this.config.homeEnable && this.config.homeTestReinit)); }
		}

		void IHomeTestReinitActuator.TestAndReinit(WaitHandle cxEvent)
		{
			cxEvent = cxEvent ?? new ManualResetEvent(false);
			if ((this as IHomeTestReinitActuator).IsEnabled && !cxEvent.WaitOne(0))
			{
				// True when the lower-limit state matches the polarity: polarity 0 expects the
				// switch active, and polarity 1 expects it inactive.
				Func<bool> checkLimit = () =>
					((this.config.homePolarity == 0) == this.IsAtLimit(LimitSwitch.Lower));
				Action homeActuator = () =>
				{
					this.Home();
					this.WaitMoveComplete(config.InitTimeout, cxEvent);
				};
				Action waitNotBusy = () =>
				{
					// Waits up to 10 s for the move to finish, then 750 ms more to settle, and
					// either wait ends early on cancel.
					this.WaitMoveComplete(TimeSpan.FromSeconds(10), cxEvent);
					cxEvent.WaitOne(TimeSpan.FromMilliseconds(750));
				};

				try
				{
					waitNotBusy();
					// Checks after the first wait, then homes at most four more times and checks
					// after each home; the line below makes the final check.
					for (int tries = 4; tries-- > 0 && !checkLimit(); ) { homeActuator(); waitNotBusy(); }
					if (!cxEvent.WaitOne(0) && !checkLimit())
					{ throw new Exception("Unable to find home position after 5 attempts."); }
				}
				catch (Exception ex)
				{
					// Errors are shown through Program.ShowErrorMessage and not thrown to the
					// caller.
					Program.ShowErrorMessage(new Exception(String.Format("Unable to initialize actuator '{0}'.", Name), ex));
				}
			}
		}
        #endregion // IHomeTestReinit

		#region IActuatorContinuousMove

		void IActuatorContinuousMove.MovePos()
		{
			try
			{
				// A continuous move runs to the range end, rangeMax here.
				int encoderPos = RealPosToEncoder(config.rangeMax);
				if (moveThread != null)
				{
					// Records the correction that a later continuous Stop applies. isMoving stays
					// false and moveEvent is not set, because the motion has no fixed end.
					moveOnStop = (encoderPos - GetEncoderPosition()) * AntiBacklash < 0 ? AntiBacklash : 0;
					isMoving = false;
				}

				int vel;
				// The manual velocity is clamped to velocityMin..velocityMax and sent only if it
				// parses. config.velocity is not changed, so the Velocity getter still returns the
				// stored value.
				if (Int32.TryParse(config.strVelocityManual, out vel))
				{
					vel = Math.Min(config.velocityMax, Math.Max(config.velocityMin, vel));
					SendCommand(String.Format("V{0}R", MultiAxisFormat(vel)));
				}
				MoveToEncoderPosDirect(encoderPos);
			}
			catch (Exception ex)
			{ throw new Exception(String.Format("Unable to move actuator, '{0}'", Name ?? "<none>"), ex); }
		}

		void IActuatorContinuousMove.MoveNeg()
		{
			try
			{
				// The same as MovePos, but toward rangeMin.
				int encoderPos = RealPosToEncoder(config.rangeMin);
				if (moveThread != null)
				{
					moveOnStop = (encoderPos - GetEncoderPosition()) * AntiBacklash < 0 ? AntiBacklash : 0;
					isMoving = false;
				}

				int vel;
				if (Int32.TryParse(config.strVelocityManual, out vel))
				{
					vel = Math.Min(config.velocityMax, Math.Max(config.velocityMin, vel));
					SendCommand(String.Format("V{0}R", MultiAxisFormat(vel)));
				}
				MoveToEncoderPosDirect(encoderPos);
			}
			catch (Exception ex)
			{ throw new Exception(String.Format("Unable to move actuator, '{0}'", Name ?? "<none>"), ex); }
		}

		void IActuatorContinuousMove.Stop()
		{
			try
			{
				// When a correction is pending, the stop becomes a two-leg move. For example, with
				// AntiBacklash 50 and a stop at 3000, the first leg goes to 2950 and the thread
				// then returns to 3000.
				if (moveThread != null && moveOnStop != 0)
				{
					isMoving = true;
					SendTerminateCommand();
					commandedPos = GetEncoderPosition();
					// Both legs run at VelocityMax, which stays in effect on the controller
					// afterwards.
					SendCommand(String.Format("V{0}R", MultiAxisFormat(VelocityMax)));
					MoveToEncoderPosDirect(commandedPos - moveOnStop);
					moveEvent.Set();
				}
				else { Stop(); }
			}
			catch (Exception ex)
			{ throw new Exception(String.Format("Unable to stop actuator, '{0}'", Name ?? "<none>"), ex); }
		}

		#endregion // IActuatorContinuousMove

		#region IContinuousVelocity

		DataValue IContinuousVelocity.VelocityMin
		{
			get
			{
				// Converts the count limit to real units and applies the prefix scale; the range
				// is left unbounded.
				return new DataValue
				{
					RangeMin = double.NegativeInfinity,
					RangeMax = double.PositiveInfinity,
					Metric = UnitMetric,
					DenomMetric = Metric.Time,
					Prefix = UnitPrefix,
					Value = EncoderVelocityToReal(config.velocityMin) * DataUnit.GetPrefixScale(UnitPrefix)
				};
			}
		}

		DataValue IContinuousVelocity.VelocityMax
		{
			get
			{
				return new DataValue
				{
					RangeMin = double.NegativeInfinity,
					RangeMax = double.PositiveInfinity,
					Metric = UnitMetric,
					DenomMetric = Metric.Time,
					Prefix = UnitPrefix,
					Value = EncoderVelocityToReal(config.velocityMax) * DataUnit.GetPrefixScale(UnitPrefix)
				};
			}
		}

		double IContinuousVelocity.Velocity
		{
			get
			{
				try
				{
					// Uses the clamped Velocity, so the reported value is never below one count
					// per unit time.
					return (IsEnabled) ? EncoderVelocityToReal(Velocity) * DataUnit.GetPrefixScale(UnitPrefix) : 0;
				}
				catch (Exception ex)
				{ throw new Exception(String.Format("Unable to get velocity of actuator, '{0}'", Name ?? "<none>"), ex); }
			}
			set
			{
				// The sign is dropped and the prefix scale removed before converting to counts.
				// The Velocity setter then clamps and sends the value; 1.0 with unitsPerStep 0.01
				// and scale 1 gives 1600.
				try { Velocity = RealVelocityToEncoder(Math.Abs(value) / DataUnit.GetPrefixScale(UnitPrefix)); }
				catch (Exception ex)
				{ throw new Exception(String.Format("Unable to set velocity of actuator, '{0}'", Name ?? "<none>"), ex); }
			}
		}

		#endregion // IContinuousVelocity

		#region IDisposable

		protected bool disposed = false;

		/// <summary>
		/// Disposes of the instance.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes of the instance.
		/// </summary>
		/// <param name="disposing">A value indicating whether or not we're running through normal dispose channels.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Runs once per instance. Its only work is stopping the move thread, and it behaves
			// the same whatever the value of disposing.
			if (!disposed)
			{
				HaltMoveThread();
				disposed = true;
			}
		}

		#endregion // IDisposable

		#region Object

		/// <summary>
		/// Returns a System.String that represents the current System.Object.
		/// </summary>
		/// <returns>A System.String that represents the current System.Object.</returns>
		public override string ToString()
		{
			if (!String.IsNullOrWhiteSpace(Name)) { return Name; }
			if (config != null)
			{
				if (!String.IsNullOrWhiteSpace(config.name)) { return config.name; }
				if (!String.IsNullOrWhiteSpace(config.guid)) { return config.guid; }
			}
			return base.ToString();
		}

		#endregion // Object

		#region Configuration

		[Serializable]
		[XmlType(TypeName = "EZ4AXISMotorBase")]
		public class BaseConfiguration : ActuatorConfig, IEquatable<BaseConfiguration>, ICloneable
		{
			/// <summary>
			/// Parsed by index; a blank or non-numeric value yields 0, which IActuator.IsEnabled
			/// treats as disabled.
			/// </summary>
			[Category("Controller"), DisplayName("Index"),
			Description("The motor controller's index.  (Set to 0 to disable.)"),
			XmlElement("index")]
			public string strIndex { get; set; }

			[Category("Controller"), DisplayName("Axis"),
			Description("The motor axis identifier for multi-axis controllers."),
			XmlElement("axis")]
			public string strAxis { get; set; }

			[Category("Controller"), DisplayName("Home Enable"),
			Description("Should the motor be 'homed' on initialize?"),
			XmlElement("homeEnable")]
			public bool homeEnable { get; set; }

			[XmlElement("homeTestReinit")]
			public string strHomeTestReinit { get; set; }

			[Category("Controller"), DisplayName("Home Direction"),
			Description("The AllMotion 'F' parameter (0 or 1).  The direction the motor will turn to find the home pulse."),
			XmlElement("homeDirection")]
			public int homeDirection { get; set; }

			[Category("Controller"), DisplayName("Home Polarity"),
			Description("The AllMotion 'f' parameter (0 or 1).  The expected polarity of the home pulse."),
			XmlElement("homePolarity")]
			public int homePolarity { get; set; }

			/// <summary>
			/// Fixed at 16. It has no setter, so XmlSerializer does not write it and Copy does not
			/// copy it.
			/// </summary>
			public int microstepsPerStep
			{
				get
				{
					return 16;
				}
			}

			[Category("Controller"), DisplayName("Acceleration"),
			Description("The AllMotion 'L' parameter.  The motor controller acceleration value."),
			XmlElement("acceleration")]
			public int acceleration { get; set; }

			[Category("Controller"), DisplayName("Velocity"),
			Description("The AllMotion 'V' parameter.  The motor controller velocity value."),
			XmlElement("velocity")]
			public int velocity { get; set; }

			[Category("Controller"), DisplayName("Min Velocity"),
			Description("The minimum allowed AllMotion 'V' parameter."),
			XmlElement("velocityMin")]
			public int velocityMin { get; set; }

			[Category("Controller"), DisplayName("Max Velocity"),
			Description("The maximum allowed AllMotion 'V' parameter."),
			XmlElement("velocityMax")]
			public int velocityMax { get; set; }

			[Category("Controller"), DisplayName("Manual Velocity"),
			Description("The velocity (AllMotion 'V' parameter) when manually controlling the actuator."),
			XmlElement("velocityManual")]
			public string strVelocityManual { get; set; }

			[Category("Controller"), DisplayName("Move Current"),
			Description("The AllMotion 'm' parameter.  The motor controller move current value."),
			XmlElement("moveCurrent")]
			public int moveCurrent { get; set; }

			[Category("Controller"), DisplayName("Hold Current"),
			Description("The AllMotion 'h' parameter.  The motor controller hold current value."),
			XmlElement("holdCurrent")]
			public int holdCurrent { get; set; }

			[Category("Controller"), DisplayName("Special Command"),
			Description("Extra setup characters to be sent to the motor controller."),
			XmlElement("special")]
			public string specialCommand { get; set; }

			[Category("Controller"), DisplayName("Use OEM-mode packets"),
			Description("Turn on \"OEM\" mode packet formatting to the AllMotion controller."),
			XmlElement("OEM")]
			public bool useOEMMode { get; set; }

			#region Linear Calibration

			[Category("Linear Calibration"), DisplayName("Range Min (Actuator Units)"),
			Description("Defines the lower limit of the actuator range (at the home position) in physical units."),
			XmlElement("rangeMin")]
			public double rangeMin { get; set; }

			[Category("Linear Calibration"), DisplayName("Range Max (Actuator Units)"),
			Description("Defines the upper limit of the actuator range in physical units."),
			XmlElement("rangeMax")]
			public double rangeMax { get; set; }

			[Category("Linear Calibration"), DisplayName("\"Units\" Per Step"),
			Description("Actuator units per full step."),
			XmlElement("unitsPerStep")]
			public double unitsPerStep { get; set; }

			[Category("Linear Calibration"), DisplayName("Actuator Units"),
			Description("Physical units used for this actuator."),
			XmlElement("actuatorUnits")]
			public string actuatorUnits { get; set; }

			[Browsable(false)]
			[XmlArray("discretized")]
			[XmlArrayItem(typeof(double), ElementName = "value")]
			public double[] discreteValues { get; set; }

			/// <summary>
			/// Follows XmlSerializer's Specified convention, so a null or empty discreteValues
			/// array is omitted from the XML.
			/// </summary>
			[XmlIgnore]
			public bool discreteValuesSpecified { get { return (this.discreteValues != null && this.discreteValues.Length > 0); } }
			#endregion // Linear Calibration

			#region Derived Members

			/// <summary>
			/// Trims and parses strIndex, returning 0 when it is blank or not an integer.
			/// </summary>
			[XmlIgnore]
			public int index
			{
				get
				{
					string tmp = strIndex;
					if (!String.IsNullOrWhiteSpace(tmp))
					{
						int result;
						if (Int32.TryParse(tmp.Trim(), out result)) { return result; }
					}
					return 0;
				}
			}

			/// <summary>
			/// Trims and parses strAxis, returning 0 when it is blank or not an integer. Commands
			/// and reply parsing treat valid axes as 1..4.
			/// </summary>
			[XmlIgnore]
			public int axis
			{
				get
				{
					string tmp = strAxis;
					if (!String.IsNullOrWhiteSpace(tmp))
					{
						int result;
						if (Int32.TryParse(tmp.Trim(), out result)) { return result; }
					}
					return 0;
				}
			}

			[XmlIgnore]
			public char indexChar
			{
				get
				{
					int index = this.index;
					// The index must be 1..16. It becomes a character by offset from '0', so 3
					// gives '3', and values above 9 give the characters after '9'.
					if (1 > index || 16 < index)
					{ throw new ArgumentOutOfRangeException("index", index, "AllMotion board index must be between 1 and 16."); }
					return (char)('0' + this.index);
				}
			}

			[XmlIgnore]
			public bool homeTestReinit
			{
				get
				{
					string value = strHomeTestReinit;
					// A blank value means off; anything else is parsed by the shared enable
					// parser.
					return (String.IsNullOrWhiteSpace(value)) ? false
						: ConfigFile<ConfigFileActuators>.ParseEnable(value);
				}
			}
			#endregion // Derived Members

			#region ctor

			public BaseConfiguration() : base()
			{
				strHomeTestReinit = String.Empty;
				// Stores the default timeout as text; the InitTimeout override below also falls
				// back to 40 s when the text is blank.
				strInitTimeout = "40 s";
				strVelocityManual = String.Empty;
			}

			public BaseConfiguration(BaseConfiguration obj) : base(obj)
			{
				Copy(obj);
			}

			#endregion // ctor

			#region IEquatable<BaseConfiguration>

			/// <summary>
			/// Compares the base settings and then each field in turn; the first difference returns
			/// false.
			/// </summary>
			public bool Equals(BaseConfiguration obj)
			{
				if (obj == null) { return false; }
				if (object.ReferenceEquals(this, obj)) { return true; }
				return (base.Equals(obj)
					&& String.Equals(strIndex, obj.strIndex)
					&& String.Equals(strAxis, obj.strAxis)
					&& homeEnable.Equals(obj.homeEnable)
					&& homeDirection.Equals(obj.homeDirection)
					&& homePolarity.Equals(obj.homePolarity)
					&& microstepsPerStep.Equals(obj.microstepsPerStep)
					&& acceleration.Equals(obj.acceleration)
					&& velocity.Equals(obj.velocity)
					&& velocityMin.Equals(obj.velocityMin)
					&& velocityMax.Equals(obj.velocityMax)
					&& String.Equals(strVelocityManual, obj.strVelocityManual)
					&& moveCurrent.Equals(obj.moveCurrent)
					&& holdCurrent.Equals(obj.holdCurrent)
					&& String.Equals(specialCommand, obj.specialCommand)
					&& useOEMMode.Equals(obj.useOEMMode)
					&& rangeMin.Equals(obj.rangeMin)
					&& rangeMax.Equals(obj.rangeMax)
					&& unitsPerStep.Equals(obj.unitsPerStep)
					&& actuatorUnits.Equals(obj.actuatorUnits)
					&& object.Equals(discreteValues, obj.discreteValues)
				);
			}

			#endregion // IEquatable

			#region ICloneable

			public override object Clone()
			{
				// The copy constructor runs the base copy and then Copy, which calls base.Copy
				// again.
				return new BaseConfiguration(this);
			}

			public void Copy(BaseConfiguration obj)
			{
				base.Copy(obj);

				this.strIndex = obj.strIndex;
				this.strAxis = obj.strAxis;
				this.homeEnable = obj.homeEnable;
				this.strHomeTestReinit = obj.strHomeTestReinit;
				this.homeDirection = obj.homeDirection;
				this.homePolarity = obj.homePolarity;
				this.acceleration = obj.acceleration;
				this.velocity = obj.velocity;
				this.velocityMin = obj.velocityMin;
				this.velocityMax = obj.velocityMax;
				this.strVelocityManual = obj.strVelocityManual;
				this.moveCurrent = obj.moveCurrent;
				this.holdCurrent = obj.holdCurrent;
				this.specialCommand = obj.specialCommand;
				this.useOEMMode = obj.useOEMMode;
				this.rangeMin = obj.rangeMin;
				this.rangeMax = obj.rangeMax;
				this.unitsPerStep = obj.unitsPerStep;
				this.actuatorUnits = obj.actuatorUnits;
				// The array is cloned so that edits to the copy's values do not change the source.
				this.discreteValues = (obj.discreteValues != null)
					? (double[])obj.discreteValues.Clone() : null;
			}
			#endregion // ICloneable

			public override TimeSpan InitTimeout
			{
				get
				{
					// A blank timeout string yields 40 s; otherwise the base class parses it.
					if (string.IsNullOrWhiteSpace(this.strInitTimeout)) { return TimeSpan.FromSeconds(40); }
					return base.InitTimeout;
				}
			}
		}

		#endregion // Configuration

		#region FirmwareVersion

		internal class FirmwareVersion : IComparable<FirmwareVersion>
		{
			public int MajorVersion = 0;
			public int MinorVersion = 0;
			private string strVersion = string.Empty;
			public string BuildString = string.Empty;
			public string DateString = string.Empty;

			public FirmwareVersion() { }

			/// <summary>
			/// Skips tokens until one starts with V in either case, then drops that token's leading
			/// non-digits and splits the rest on '.'. "EZ V7.61c abc" gives major 7, minor 61,
			/// build "c" and DateString "abc".
			/// </summary>
			public FirmwareVersion(string strVersion)
			{
				if (String.IsNullOrWhiteSpace(strVersion))
				{ throw new Exception("Version string is empty."); }

				this.strVersion = strVersion;
				string[] tokens = strVersion.Trim().Split(' ').SkipWhile(
					(token) => { return !token.StartsWith("V", StringComparison.InvariantCultureIgnoreCase); }).ToArray();
				// If no token starts with V, the major and minor versions stay 0.
				if (tokens.Length > 0)
				{
					string[] version = new String(tokens.First().SkipWhile((c) => { return !char.IsNumber(c); }).ToArray()).Split('.');

					// A part that fails to parse leaves the version number at 0.
					if (version.Length > 0) { Int32.TryParse(version.First(), out MajorVersion); }
					if (version.Length > 1)
					{
						// The minor version is the run of leading digits, and whatever follows
						// becomes the build suffix.
						string minor = new String(version[1].TakeWhile((c) => { return char.IsNumber(c); }).ToArray());
						string build = new String(version[1].Skip(minor.Length).ToArray());

						Int32.TryParse(minor, out MinorVersion);
						BuildString = build;
					}
				}
				if (tokens.Length > 1) { DateString = tokens[1]; }
			}

			public int CompareTo(FirmwareVersion other)
			{
				// Major is compared first, then minor, then the build suffix as a string; the date
				// is ignored.
				if (MajorVersion.Equals(other.MajorVersion))
				{
					if (MinorVersion.Equals(other.MinorVersion))
					{ return BuildString.CompareTo(other.BuildString); }
					return MinorVersion.CompareTo(other.MinorVersion);
				}
				return MajorVersion.CompareTo(other.MajorVersion);
			}

			public override string ToString()
			{
				// Rebuilds the version text, for example "V7.61c abc". The trim removes the
				// trailing space when there is no date.
				return string.Format("V{0}.{1}{2} {3}", MajorVersion, MinorVersion, BuildString, DateString).Trim();
			}
		}
		#endregion // FirmwareVersion
	}
}
